/*
 * Builds the commands that set the CPU date. The date constructor fixes the date to send. With the
 * parameterless constructor, each Generate takes the current clock. Delay, which must not be
 * negative, goes with every produced item.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.IO;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU
{
    class XC4CpuDateSettings : IXC4SettingsGenerator
    {
        private DateTime _date;
        /// <summary>
        /// True only through the date constructor. Otherwise it stays false and the current date is
        /// used.
        /// </summary>
        private bool _extDate;
        private int _delay;

        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public XC4CpuDateSettings(DateTime date)
        {
            _date = date;
            _extDate = true;
        }
        public XC4CpuDateSettings()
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
                // Zero is allowed and negative values throw.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value < 0");
                }
                _delay = value;
            }
        }

        #region Properties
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

            if (!_extDate)
            {
                // The clock is read on each Generate, so two calls can send different dates.
                _date = DateTime.Now;
            }

            XC4UserParamBuilder.SetDate(XC4CpuCmdList.FormatDate(_date), cmdList);

            // The same Delay is passed with the whole item list.
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList, Delay));
        }

        #endregion
    }
}
