/*
 * Produces the CPU commands for display brightness from the wizard's brightness parameters.
 * Generate clears the list, has XC4UserParamBuilderV2 build the parameters, converts them to
 * set-command strings and wraps them as ComSourceItems, so a repeated call replaces the previous
 * output.
 */
using System;
using System.Collections.Generic;

using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    internal class XC4BrightnessSettingsV2 : IXC4SettingsGenerator
    {
        private WizardData _wizardData = null;

        private XC4UserParamHandlerV2 _userParams = null;

        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public XC4BrightnessSettingsV2(WizardData wizardData, XC4UserParamHandlerV2 userParams)
        {
            if (wizardData == null)
                throw new ArgumentNullException("wizardData");

            if (userParams == null)
                throw new ArgumentNullException("userParams");

            _wizardData = wizardData;
            _userParams = userParams;

            // The handler goes into a static builder property, so the value assigned by the most
            // recently constructed generator is the one in place when Generate calls the builder.
            XC4UserParamBuilderV2.UserParams = _userParams;
        }

        public List<ComSourceItem> CmdList
        {
            get
            {
                return _cmdList;
            }
        }

        public void Generate()
        {
            _cmdList.Clear();

            List<String> cmdList = new List<String>();
            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilderV2.BrightnessSettings(_wizardData.BrightnessParameter).ToArray(),
                cmdList,
                XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
    }
}
