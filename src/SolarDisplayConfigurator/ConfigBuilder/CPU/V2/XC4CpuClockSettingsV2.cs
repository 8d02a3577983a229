/*
 * Produces fixed real-time-clock commands that do not depend on any wizard input. These are one
 * RTC settings block and one RTC time-span block, converted to set-command strings and wrapped as
 * ComSourceItems. Generate clears the list first, so each call yields the same commands exactly
 * once.
 */
using System;
using System.Collections.Generic;

using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    internal class XC4CpuClockSettingsV2 : IXC4SettingsGenerator
    {
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        /// <summary>
        /// Takes no wizard data or handler and never sets XC4UserParamBuilderV2.UserParams;
        /// whatever the builder needs from it comes from a handler another generator's constructor
        /// assigned.
        /// </summary>
        public XC4CpuClockSettingsV2()
        {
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

            ClockSettings();
        }

        private void ClockSettings()
        {
            List<String> cmdList = new List<String>();

            // These arguments match the RTC block in XC4CpuModuleDisablerV2.DisableRTC except for
            // the leading true, so this enables the clock with the same values that method writes
            // when disabling it.
            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilderV2.RtcSettings(
                                            true,
                                            3600,
                                            3600,
                                            -1,
                                            -1,
                                            -1,
                                            -1,
                                            -1,
                                            -1,
                                            -1,
                                            -1,
                                            -1,
                                            -1).ToArray(),
                cmdList,
                XC4CpuCmdList.cmdSet);

            // The time-span block is identical to the one DisableRTC writes.
            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilderV2.RtcTimeSpanSettings(
                                                  0,
                                                  0,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1).ToArray(),
                cmdList,
                XC4CpuCmdList.cmdSet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
    }
}
