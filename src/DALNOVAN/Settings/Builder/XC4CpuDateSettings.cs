/*
 * Produces the command that sets the CPU date and wraps it with a configurable delay. The date is
 * either fixed at construction or read from the clock at the moment Generate runs.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using System.Windows.Forms;
using DALNOVAN.IO;

namespace DALNOVAN.Settings.Builder
{
    internal class XC4CpuDateSettings : IXC4SettingsGenerator
    {
        private DateTime _date;
        private bool _extDate;
        private int _delay;
        List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public XC4CpuDateSettings(DateTime date)
        {
            _date = date;
            _extDate = true;
        }

        /// <summary>
        /// Leaves _extDate false, so each Generate call reads DateTime.Now instead of keeping a
        /// fixed date.
        /// </summary>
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
                // Rejects negative delays; zero is allowed and is the value
                // XC4CpuSettingsGenerator assigns.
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

            if (!_extDate)
            {
                _date = DateTime.Now;
            }

            XC4UserParamBuilder.SetDate(XC4CpuCmdList.FormatDate(_date), cmdList);
            // The Delay value travels with the items into ComSourceItemBuilder, so it has to be
            // set before Generate runs.
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList, Delay));
        }
        #endregion //public methods
    }
}
