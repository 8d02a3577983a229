/*
 * Reads the current parameters from a display over its CPU and Ethernet channels. A configurator
 * is built with the reader command names and the caller's command-list generators, then run inside
 * a modal TransmitDialog. Afterwards get and sys responses are written into the matching parameter
 * handlers, and all other responses are kept in ReadCpuCommandsResult and ReadEthCommandsResult.
 * Read calls Reset first, so each call starts with empty lists. Channels, handlers and generators
 * must be set before Read is called.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Collections.Generic;
using System.Threading;

using DALNOVAN.IO;
using DALNOVAN.IO.Evaluation;
using DALNOVAN.CmdInterface;
using DALNOVAN.Settings.Builder;

namespace SolarDisplayConfigurator
{
    internal class CpuEthParamReader 
    {
        #region Properties

        public string DlgTitle { get; set; }
        public XC4ParamHandler CpuUserParams { get; set; }
        public XC4ParamHandler CpuAdminParams { get; set; }
        public XC4ParamHandler EthUserParams { get; set; }
        public IComChannel ComChannelCpu { get; set; }
        public IComChannel ComChannelEth { get; set; }
        /// <summary>
        /// Passed to the configurator as its receive timeout; the constructor sets 10000.
        /// </summary>
        public int RxTimeoutMSec { get; set; }

        private IXC4SettingsGenerator _readCpuParamsGen;
        public IXC4SettingsGenerator ReadCpuParamsGen
        {
            get { return _readCpuParamsGen; }
            set { _readCpuParamsGen = value; }
        }
        private IXC4SettingsGenerator _readEthParamsGen;
        public IXC4SettingsGenerator ReadEthParamsGen
        {
            get { return _readEthParamsGen; }
            set { _readEthParamsGen = value; }
        }

        /// <summary>
        /// Empty after Reset, and replaced by the configurator's lists only when the result is not
        /// Success.
        /// </summary>
        public List<XC4ConfigError> CpuConfigError { get; private set; }
        public List<XC4ConfigError> EthConfigError { get; private set; }
       
        public XC4ConfigResult Result { get; private set; }

        /// <summary>
        /// Responses to commands other than get and sys, kept for callers to evaluate, for example
        /// the version response.
        /// </summary>
        public List<XC4ReadParam> ReadCpuCommandsResult { get; private set; }
        public List<XC4ReadParam> ReadEthCommandsResult { get; private set; }
        
        #endregion //*** Properties ***

        #region Vars
        #endregion //*** Vars ***

        #region Methods
        
        public CpuEthParamReader()
        {
            DlgTitle = "";
            RxTimeoutMSec = 10000;
            Reset();
        }


        /// <summary>
        /// ShowDialog blocks until the dialog ends, and only then are the responses processed.
        /// Responses are applied to the handlers even when the read failed. Returns false for
        /// StartFailed and for any other non-success result. ConfigFailed is the one exception: it
        /// still returns true when the only errors are CPU command-list errors on show commands and
        /// there are no Ethernet errors.
        /// </summary>
        public bool Read()
        {
            Reset();

            XC4Configurator cfg = InitConfigurator();
                        
            TransmitDialog dlg = new TransmitDialog();
            if (DlgTitle != string.Empty)
            {
                dlg.Text = DlgTitle;
            }
            dlg.Configurator = cfg;
            dlg.ShowDialog();

            // Throws if the configurator left either list null.
            CpuResponseToParamHandler(cfg.CpuParamList);
            EthResponseToParamHandler(cfg.EthParamList);
            
            bool result = true;
            Result = cfg.ConfigResult;
            if (Result != XC4ConfigResult.Success)
            {
                CpuConfigError = cfg.CpuErrList;
                EthConfigError = cfg.EthErrList;
                if (Result == XC4ConfigResult.StartFailed)
                {
                    result = false;
                }
                else if (Result == XC4ConfigResult.ConfigFailed)
                {
                    if (IsRealCpuError(CpuConfigError) || (EthConfigError != null && EthConfigError.Count > 0))
                    {
                        result = false;
                    }

                }
                else
                {
                    result = false;
                }
            }
                        
            // The dialog is closed and the configurator disposed only after its lists and errors
            // have been read out.
            dlg.Close();
            cfg.Dispose();
            return result;
        }

        private void Reset()
        {
            ReadCpuCommandsResult = new List<XC4ReadParam>();
            ReadEthCommandsResult = new List<XC4ReadParam>();
            CpuConfigError = new List<XC4ConfigError>();
            EthConfigError = new List<XC4ConfigError>();
            Result = XC4ConfigResult.Success;
        }

        private XC4Configurator InitConfigurator()
        {
            XC4Configurator cfg = new XC4Configurator(ComChannelCpu, ComChannelEth);
            cfg.ConfigMode = XC4ConfigMode.Volatile;
            cfg.RxTimeout = RxTimeoutMSec;
            cfg.CpuParamReader = new XC4ParamReader(new string[]
            {
                XC4CpuCmdList.cmdGet.Name, XC4CpuCmdList.cmdSys.Name, 
                XC4CpuCmdList.cmdShow.Name, XC4CpuCmdList.cmdTime.Name, 
                XC4CpuCmdList.cmdDate.Name, XC4CpuCmdList.cmdVersion.Name
            });
            cfg.EthParamReader = new XC4ParamReader(new string[]
            {
                XC4EthCmdList.cmdGet.Name, XC4EthCmdList.cmdVersion.Name
            });
            // The generators come from the requester and may be null when it has no matching
            // handler.
            cfg.CpuCmdListGen = ReadCpuParamsGen;
            cfg.EthCmdListGen = ReadEthParamsGen;

            return cfg;
        }

        /// <summary>
        /// Returns true at the first error that is not a CmdListErr, or whose command does not
        /// start with the show command name. Returns false for a null list, an empty list, or a
        /// list holding only show-command list errors.
        /// </summary>
        private bool IsRealCpuError(List<XC4ConfigError> errList)
        {
            if (errList == null)
            {
                return false;
            }

            foreach (XC4ConfigError cfgErr in errList)
            {
                if (cfgErr.ErrCode != XC4ConfigErrCode.CmdListErr)
                {
                    return true;
                }

                if (cfgErr.Cmd.IndexOf(XC4CpuCmdList.cmdShow.Name, 0) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Get responses are written into the user handler by name. Sys responses go into the admin
        /// handler, which names them with the sys command name and a dot in front. Names a handler
        /// does not know are dropped, and a null handler skips its responses. Each handler that is
        /// present is traced once, after all responses are applied.
        /// </summary>
        private void CpuResponseToParamHandler(List<XC4ReadParam> readParamList)
        {
            if (readParamList == null) { throw new ArgumentNullException("readParamList"); }

            XC4Parameter xc4Param;
            foreach (XC4ReadParam rp in readParamList)
            {
                if (rp.ReadCmd == XC4CpuCmdList.cmdGet.Name)
                {
                    if (CpuUserParams != null)
                    {
                        xc4Param = CpuUserParams.GetParamByName(rp.Name);
                        if (xc4Param != null)
                        {
                            xc4Param.Value = rp.Value;
                        }
                    }
                }
                else if (rp.ReadCmd == XC4CpuCmdList.cmdSys.Name)
                {
                    if (CpuAdminParams != null)
                    {
                        string prefixParamName = XC4CpuCmdList.cmdSys.Name + "." + rp.Name;
                        xc4Param = CpuAdminParams.GetParamByName(prefixParamName);
                        if (xc4Param != null)
                        {
                            xc4Param.Value = rp.Value;
                        }
                    }
                }
                else
                {
                    // store other read response for further evaluation
                    ReadCpuCommandsResult.Add(rp);                    
                }
            }

            if (CpuUserParams != null)
            {
                CpuUserParams.Trace();
            }
            if (CpuAdminParams != null)
            {
                CpuAdminParams.Trace();
            }
        }
        /// <summary>
        /// Same as the CPU path, but only get responses are stored in a handler and everything else
        /// is kept in ReadEthCommandsResult.
        /// </summary>
        private void EthResponseToParamHandler(List<XC4ReadParam> readParamList)
        {
            if (readParamList == null) { throw new ArgumentNullException("readParamList"); }
            
            XC4Parameter xc4Param;
            foreach (XC4ReadParam rp in readParamList)
            {
                if (rp.ReadCmd == XC4EthCmdList.cmdGet.Name)
                {
                    if (EthUserParams != null)
                    {
                        xc4Param = EthUserParams.GetParamByName(rp.Name);
                        if (xc4Param != null)
                        {
                            xc4Param.Value = rp.Value;
                        }
                    }
                }
                else
                {
                    // store other read response for further evaluation
                    ReadEthCommandsResult.Add(rp);
                }
            }

            if (EthUserParams != null)
            {
                EthUserParams.Trace();
            }
        }
                

        #endregion //*** Methods ***
    }
}
