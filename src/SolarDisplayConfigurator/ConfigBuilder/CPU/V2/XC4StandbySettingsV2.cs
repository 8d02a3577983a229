/*
 * Builds the single command that sets the XC4 standby window from the wizard's standby start and
 * end times, both in seconds. Generate clears CmdList first, so each call leaves exactly this one
 * batch.
 */
namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    using System;
    using System.Collections.Generic;
    using DALNOVAN.CmdInterface.CPU;
    using DALNOVAN.Config.Builder;
    using DALNOVAN.IO;

    internal class XC4StandbySettingsV2 : IXC4SettingsGenerator
    {
        private WizardData _wizardData;
        private XC4UserParamHandlerV2 _userParams;
        private List<ComSourceItem> _cmdList;

        public XC4StandbySettingsV2(WizardData wizardData, XC4UserParamHandlerV2 userParams)
        {
            if (wizardData == null) { throw new ArgumentNullException("wizardData"); }
            if (userParams == null) { throw new ArgumentNullException("userParams"); }
            this._cmdList = new List<ComSourceItem>();
            this._wizardData = wizardData;
            this._userParams = userParams;
            XC4UserParamBuilderV2.UserParams = this._userParams;
        }

        public List<ComSourceItem> CmdList
        {
            get { return this._cmdList; }
        }

        public void Generate()
        {
            this._cmdList.Clear();
            List<String> strlist = new List<String>();
            int beginTime = this._wizardData.StandbyParameter.StartTimeSec;
            int endTime = this._wizardData.StandbyParameter.EndTimeSec;
            if (!this._wizardData.StandbyParameter.Enabled)
            {
                // When standby is disabled, both times become 24 * 3600 = 86400 s, one full day,
                // and the stored start and end times are ignored.
                beginTime = 24 * 3600;
                endTime = 24 * 3600;
            }
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.StandbySettings(beginTime, endTime).ToArray(), strlist, XC4CpuCmdList.cmdSet);
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(strlist));
        }
    }
}
