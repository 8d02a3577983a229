/*
 * Collects the error reports of all invalid configurations in a list and shows them together in
 * one message box. Nothing is shown when every entry is valid.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using DALNOVAN.CmdInterface;
using System.IO.Ports;


namespace SolarDisplayConfigurator
{
	public class SysNumDispConfigErrReporter 
    {
        #region Properties
        #endregion //*** Properties ***

        #region Vars
        private List<SysNumDispConfig> _sysConfigList;
        #endregion //*** Vars ***

        #region Methods

        public SysNumDispConfigErrReporter(List<SysNumDispConfig> sysConfigList)
        {
            if (sysConfigList == null) { throw new ArgumentNullException("sysConfigList"); }
            _sysConfigList = sysConfigList;
        }


        public void ReportError()
        {
            string message = "";
            foreach (SysNumDispConfig cfg in _sysConfigList)
            {
                string errReport = GenerateErrReport(cfg);
                // The line break goes in only between two non-empty reports, so the message never
                // starts with a blank line.
                if (errReport != "" && message != "")
                {
                    message += "\r\n";
                }
                if (errReport != "")
                {
                    message += errReport;
                }
                
            }
            if (message != "")
            {
                MessageBox.Show(message, "SafetyDisplayConfigurator",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            
        }

        /// <summary>
        /// Valid configs yield an empty string. Invalid ones give a header line, a field line with
        /// NumCellIndex (index 3 gives "Fehler D-Field 3"), then ErrMsg.
        /// </summary>
        private string GenerateErrReport(SysNumDispConfig config)
        {
            if (config.Valid)
            {
                return "";
            }
            string header = GetErrHeader(config) + "\r\n";
            string errHeader = string.Format("Fehler D-Field {0}\r\n", config.NumCellIndex);
            return (header + errHeader + config.ErrMsg);
        }
        private string GetErrHeader(SysNumDispConfig config)
        {
            // DateTimeValue gets the date/time header; any other subtype gets the generic one.
            if (config is DateTimeValue)
            {
               return "Fehler Konfiguration Datum, Uhrzeit!";
            }
            return "Fehler Konfiguration Sys.Generic.Txt.Nx!";
        }

        #endregion //*** Methods ***
    }
}
