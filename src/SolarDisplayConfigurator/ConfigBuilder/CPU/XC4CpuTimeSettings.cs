/*
 * Builds the commands that set the CPU time. The time constructor fixes the time to send. With the
 * parameterless constructor, each Generate reads the current clock. The configured offset in
 * seconds is added before formatting, and Delay, which must not be negative, goes with every
 * produced item.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.IO;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using SolarDisplayConfigurator.Properties;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU
{
    class XC4CpuTimeSettings : IXC4SettingsGenerator
    {
        private DateTime _time;
        /// <summary>
        /// True only through the time constructor. It stays false with the parameterless one, and
        /// then the current clock is read.
        /// </summary>
        private bool _extTime;
        private int _delay;

        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public XC4CpuTimeSettings(DateTime time)
        {
            _time = time;
            _extTime = true;
        }
        public XC4CpuTimeSettings()
        {
        }

        #region Properties
        public int Delay
        {
            get
            {
                return _delay;
            }
            set
            {
                // Zero is allowed and negative values throw.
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
        #endregion

        #region IXC4SettingsGenerator Members

        public void Generate()
        {
            _cmdList.Clear();

            List<string> cmdList = new List<string>();

            if (!_extTime)
            {
                // The clock is read again on every Generate, so repeated calls send the time of
                // each call.
                _time = DateTime.Now;
            }

            int timeOffset = (int)Settings.Default.timeOffset;
            // The offset is added to a copy of _time, so each call of Generate with a fixed time
            // sends the same shifted time. With an offset of 2 seconds, a fixed 12:00:00 yields
            // 12:00:02 each time.
            DateTime time = _time + new TimeSpan(0, 0, timeOffset);

            // The shifted time, not _time, is formatted into the set command.
            XC4UserParamBuilder.SetTime(XC4CpuCmdList.FormatTime(time), cmdList);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList, Delay));
        }

        #endregion
    }
}
