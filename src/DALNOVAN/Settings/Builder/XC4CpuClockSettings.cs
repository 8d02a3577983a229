/*
 * Produces the CPU clock commands. Generate empties the stored list, then ClockSettings turns the
 * RTC parameters and the RTC time-span parameters into set commands and wraps them as
 * communication items. The first RtcSettings argument is true here, while
 * XC4CpuModuleDisabler.DisableRTC passes false with otherwise identical arguments.
 */
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO;
using System.Windows.Forms;

namespace DALNOVAN.Settings.Builder
{
    /// <summary>
    /// Cpu clock settings.
    /// </summary>
    internal class XC4CpuClockSettings : IXC4SettingsGenerator
    {
        #region member

        /// <summary>
        /// Cleared at the start of each Generate, so CmdList hands out this same list instance
        /// holding only the latest run's items.
        /// </summary>
        List<ComSourceItem> _cmdList = new List<ComSourceItem>();
        #endregion //member

        #region constructor
        public XC4CpuClockSettings()
        {
        }
        #endregion //constructor

        #region properties
        public List<ComSourceItem> CmdList
        {
            get
            {
                return _cmdList;
            }
        }
        #endregion //properties

        #region methods
        //inherited
        public void Generate()
        {
            _cmdList.Clear();
            ClockSettings();
        }
        #endregion //methods

        #region private Methods

        #region ClockSettings

        private void ClockSettings()
        {
            List<string> cmdList = new List<string>();

            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilder.RtcSettings(true, 3600, 3600, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilder.RtcTimeSpanSettings(0, 0, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
        #endregion //ClockSettings
        #endregion //private Methods
    }
}
