/*
 * Produces the command that sets the CPU time and wraps it with a configurable delay. The time is
 * either fixed or read from the current clock, then shifted by the application's timeOffset
 * setting.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO;
using System.Windows.Forms;

namespace DALNOVAN.Settings.Builder
{
    /// <summary>
    /// Cpu time settings.
    /// </summary>
    internal class XC4CpuTimeSettings : IXC4SettingsGenerator
    {
        private DateTime _time;
        private bool _extTime;
        private int _delay;
        List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public XC4CpuTimeSettings(DateTime time)
        {
            _time = time;
            _extTime = true;
        }

        /// <summary>
        /// Leaves _extTime false, so Generate reads DateTime.Now on each call.
        /// </summary>
        public XC4CpuTimeSettings()
        {
        }

        public int Delay
        {
            get
            {
                return _delay;
            }

            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value < 0");
                }
                _delay = value;
            }
        }

        public List<ComSourceItem> CmdList
        {
            get
            {
                return _cmdList;
            }
        }

        #region public methods
        //inherited
        public void Generate()
        {
            _cmdList.Clear();

            List<string> cmdList = new List<string>();

            if (!_extTime)
            {
                _time = DateTime.Now;
            }

            // The setting is converted to int and applied as seconds. For example, an offset of 5
            // turns 12:00:00 into 12:00:05, and a negative offset moves the time back. The shifted
            // value is local, so _time itself is not changed.
            int offset = (int)SolarDisplayConfigurator.Properties.Settings.Default.timeOffset;
            DateTime time = _time + new TimeSpan(0, 0, offset);

            XC4UserParamBuilder.SetTime(XC4CpuCmdList.FormatTime(time), cmdList);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList, Delay));
        }
        #endregion //public methods
    }
}
