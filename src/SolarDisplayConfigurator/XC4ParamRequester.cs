/*
 * Base class for a single parameter read. DoRequest first runs a CpuEthParamReader configured from
 * the device channels, the handlers and the generator hooks. If that succeeds, it fills the
 * handlers from virtual parameters for a virtual device and logs all parameters to a file. It then
 * calls the ProcessReadedParams hook. Subclasses override the generator and processing hooks, and
 * failures are reported in message boxes using strings from the resource manager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using DALNOVAN.CmdInterface;
using DALNOVAN.IO;
using DALNOVAN.IO.AppData;
using DALNOVAN.Settings.Builder;


namespace SolarDisplayConfigurator
{
    internal class XC4ParamRequester
    {
        #region Vars

        /// <summary>
        /// Supplies the app name and error message strings by key; the constructor requires it.
        /// </summary>
        protected ResourceManager _rmMessage;
        /// <summary>
        /// Responses the reader did not map into handlers, copied from it only after a successful
        /// read.
        /// </summary>
        protected List<XC4ReadParam> _readCpuCommandsResult;
        protected List<XC4ReadParam> _readEthCommandsResult;

        public string DlgTitle { get; set; }
        public int RxTimeoutMSec { get; set; }

        public DisplayDevice DispDevice { get; set; }

        public XC4UserParamHandler CpuUserParams { get; set; }
        public XC4AdminParamHandler CpuAdminParams { get; set; }
        public EthModuleParamHandler EthUserParams { get; set; }

        protected VirtualDisplayParams VirtualDispParams { get; set; }

        #endregion //*** Vars ***


        #region Methods

        public XC4ParamRequester(ResourceManager rmMessage)
        {
            if (rmMessage == null) { throw new ArgumentNullException("rmMessage"); }
            _rmMessage = rmMessage;

            DlgTitle = "";
        }

        /// <summary>
        /// Throws without a device. Returns false when the read fails, and then nothing is stored
        /// or processed. Virtual values are filled in before logging, so the log shows what
        /// processing will see. The result is true only if processing also succeeds.
        /// </summary>
        public bool DoRequest()
        {
            if (DispDevice == null) { throw new ArgumentNullException("DispDevice"); }

            if (RequestParams() == true)
            {
                if (DispDevice.Detection == DispDetectionType.Virtual)
                {
                    GetVirtualDisplayParams();
                }

                StoreXC4Parameter();

                bool evalResult = true;
                
                if (!ProcessReadedParams())
                {
                    // error
                    MessageBox.Show(_rmMessage.GetString("strErrEvalCpuParams"),
                        _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    evalResult = false;
                }
                return evalResult;
            }
            return false;
        }

        /// <summary>
        /// On a failed read, StartFailed shows a connection error. ConfigFailed writes the combined
        /// CPU and Ethernet errors to the error log, then shows a read error. Any other failed
        /// result shows no message, and the method goes on to return true. A ConfigFailed that Read
        /// still accepted continues normally.
        /// </summary>
        private bool RequestParams()
        {
            CpuEthParamReader paramReader = new CpuEthParamReader();
            paramReader.DlgTitle = DlgTitle;
            paramReader.RxTimeoutMSec = RxTimeoutMSec;
            paramReader.ComChannelCpu = DispDevice.GetComChannel(ComMode.Cpu);
            paramReader.ComChannelEth = DispDevice.GetComChannel(ComMode.Eth);
            paramReader.CpuUserParams = CpuUserParams;
            paramReader.CpuAdminParams = CpuAdminParams;
            paramReader.EthUserParams = EthUserParams;
            paramReader.ReadCpuParamsGen = GetCpuParamsToReadGen();
            paramReader.ReadEthParamsGen = GetEthParamsToReadGen();
            

            // Try to read the parameters from the display
            if (!paramReader.Read())
            {
                if (paramReader.Result == XC4ConfigResult.StartFailed)
                {
                    // error occurred (device not ready)
                    MessageBox.Show(_rmMessage.GetString("strErrDispConnect"),
                        _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                else if (paramReader.Result == XC4ConfigResult.ConfigFailed)
                {
                    List<XC4ConfigError> errList = new List<XC4ConfigError>();
                    // Never null here, since the reader's Reset creates both lists and later only
                    // replaces them with the configurator's.
                    errList.AddRange(paramReader.CpuConfigError);
                    errList.AddRange(paramReader.EthConfigError);
                    DataExporter.StoreConfigError(WizardData.ERR_LOG_FILE_PATH, errList);

                    MessageBox.Show(_rmMessage.GetString("strErrReadCpuParams"),
                        _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            _readCpuCommandsResult = paramReader.ReadCpuCommandsResult;
            _readEthCommandsResult = paramReader.ReadEthCommandsResult;

            return true;
        }
        /// <summary>
        /// A null handler adds nothing. The log lists CPU user, then CPU admin, then Ethernet
        /// parameters.
        /// </summary>
        private void StoreXC4Parameter()
        {
            XC4Parameter[] cpuUserParams = (CpuUserParams != null) ? CpuUserParams.GetAllParameter() : new XC4Parameter[0];
            XC4Parameter[] cpuAdminParams = (CpuAdminParams != null) ? CpuAdminParams.GetAllParameter() : new XC4Parameter[0];
            XC4Parameter[] ethUserParams = (EthUserParams != null) ? EthUserParams.GetAllParameter() : new XC4Parameter[0];

            List<XC4Parameter> paramList = new List<XC4Parameter>(cpuUserParams);
            paramList.AddRange(cpuAdminParams);
            paramList.AddRange(ethUserParams);

            DataExporter.StoreXC4Params(WizardData.PARAM_LOG_FILE_PATH, paramList);
        }

        /// <summary>
        /// By default all CPU parameters are read, without display values, and only when both CPU
        /// handlers exist.
        /// </summary>
        protected virtual IXC4SettingsGenerator GetCpuParamsToReadGen()
        {
            if (CpuUserParams == null || CpuAdminParams == null)
            {
                return null;
            }

            return new ReadAllCpuParamsGen(CpuUserParams, CpuAdminParams)
            {
                ReadDispValues = false,
            };
        }

        protected virtual IXC4SettingsGenerator GetEthParamsToReadGen()
        {
            if (EthUserParams == null)
            {
                return null;
            }

            return new ReadAllEthParamsGen(EthUserParams);
        }

        /// <summary>
        /// The base evaluates nothing and reports success.
        /// </summary>
        protected virtual bool ProcessReadedParams()
        {
            return true;
        }

        /// <summary>
        /// Hands the current handlers to the virtual parameters, then fills each handler that is
        /// present.
        /// </summary>
        protected virtual void GetVirtualDisplayParams()
        {
            if (VirtualDispParams != null)
            {
                VirtualDispParams.CpuUserParams = CpuUserParams;
                VirtualDispParams.CpuAdminParams = CpuAdminParams;
                VirtualDispParams.EthUserParams = EthUserParams;
            }
            
            // Without virtual params there is nothing to fill, so the handlers keep their values.
            if (VirtualDispParams == null) { return; }
            if (CpuUserParams != null)
            {
                VirtualDispParams.GetCpuUserParams();
            }
            if (CpuAdminParams != null)
            {
                VirtualDispParams.GetCpuAdminParams();
            }
            if (EthUserParams != null)
            {
                VirtualDispParams.GetEthUserParams();
            }
        }

        #endregion //*** Methods ***
    }
}
