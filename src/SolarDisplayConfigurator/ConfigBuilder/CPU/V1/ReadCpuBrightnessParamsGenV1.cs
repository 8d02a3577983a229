/*
 * Builds get commands that read every brightness parameter of a V1 CPU. Generate walks all values
 * of the BrightnessParams enum, resolves each to a parameter through the user handler, and
 * converts them in one call.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Config.Builder;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    class ReadCpuBrightnessParamsGenV1 : IXC4SettingsGenerator
    {
        public ReadCpuBrightnessParamsGenV1(XC4UserParamHandlerV1 cpuUserParams)
        {
            if (cpuUserParams == null)
            {
                throw new ArgumentNullException("cpuUserParams");
            }
            CpuUserParams = cpuUserParams;
        }

        #region Properties
        public XC4UserParamHandlerV1 CpuUserParams { get; private set; }

        public List<ComSourceItem> CmdList
        {
            get
            {
                return _cmdList;
            }
        }
        #endregion

        #region Private
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();
        #endregion

        #region IXC4SettingsGenerator Members
        public void Generate()
        {
            _cmdList.Clear();

            List<XC4Parameter> paramList = new List<XC4Parameter>();

            // Enum.GetValues returns every member, sorted by underlying value. A member added to
            // BrightnessParams is therefore read here with no change to this code.
            foreach (XC4UserParamHandlerV1.BrightnessParams param in Enum.GetValues(typeof(XC4UserParamHandlerV1.BrightnessParams)))
            {
                paramList.Add(CpuUserParams.GetBrightnessParam(param));
            }

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToGetCmdList(paramList, cmdList, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
        #endregion
    }
}
