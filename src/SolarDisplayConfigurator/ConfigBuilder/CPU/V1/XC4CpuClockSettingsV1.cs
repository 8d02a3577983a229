/*
 * Emits a fixed real-time-clock configuration. Every call uses the same RtcSettings and
 * RtcTimeSpanSettings arguments and takes no wizard input, so every Generate yields the same
 * commands.
 */
using System.Collections.Generic;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    /// <summary>
    /// Uhr konfigurieren.
    /// </summary>
    internal class XC4CpuClockSettingsV1 : IXC4SettingsGenerator
    {
        #region Felder

        List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public XC4CpuClockSettingsV1()
        {
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// List with source items.
        /// </summary>
        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        #endregion

        #region Öffentliche Methoden

        public void Generate()
        {
            // Cleared first, so CmdList holds exactly one clock configuration per run.
            _cmdList.Clear();
            ClockSettings();
        }

        #endregion

        #region private Methoden

        /// <summary>
        /// Uhrzeit konfigurieren.
        /// </summary>
        private void ClockSettings()
        {
            List<string> cmdList = new List<string>();
            // These are the same arguments XC4CpuModuleDisablerV1.DisableRTC uses, except that the
            // first flag here is true instead of false.
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.RtcSettings(true, 3600, 3600, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.RtcTimeSpanSettings(0, 0, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        #endregion
    }
}
