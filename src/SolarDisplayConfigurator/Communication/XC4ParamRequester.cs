/*
 * Base class for requests that read a display's parameters. DoRequest runs a CpuEthParamReader
 * over the device's CPU and Ethernet channels, using read generators supplied by the subclass. For
 * a virtual display it then hands the filled handlers to the virtual parameter object. It writes
 * all parameter values to a log file and lets the subclass evaluate them in ProcessReadedParams.
 * Failures are shown to the user in message boxes with texts from the resource manager, and
 * DoRequest then returns false.
 */
using System;
using System.Resources;
using System.Collections.Generic;
using System.Windows.Forms;

using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.IO;
using DALNOVAN.Config.Builder;
using DALNOVAN.AppData;
using SolarDisplayConfigurator.Communication;

namespace SolarDisplayConfigurator.Communication
{
    internal abstract class XC4ParamRequester
    {
        protected ResourceManager _rmMessage;
        /// <summary>
        /// Replies not consumed by a handler; null until a read succeeds, then replaced by each
        /// successful read.
        /// </summary>
        protected List<XC4ReadParam> _readCpuCommandsResult;
        protected List<XC4ReadParam> _readEthCommandsResult;


        #region Property
        public string DlgTitle { get; set; }
        public int RxTimeoutMSec { get; set; }
        /// <summary>
        /// Must be set before DoRequest; it supplies both communication channels and the detection
        /// type.
        /// </summary>
        public DisplayDevice DispDevice { get; set; }
        public XC4ParamHandler CpuUserParams { get; set; }
        public XC4ParamHandler CpuAdminParams { get; set; }
        public EthModuleParamHandler EthUserParams { get; set; }
        /// <summary>
        /// Set by subclasses; when null, virtual display handling is skipped.
        /// </summary>
        protected VirtualDisplayParams VirtualDispParams { get; set; }

        /// <summary>
        /// Each is called once per request, just before the read, to get the generator passed to
        /// the reader.
        /// </summary>
        protected abstract IXC4SettingsGenerator GetCpuParamsToReadGen();
        protected abstract IXC4SettingsGenerator GetEthParamsToReadGen();
        #endregion


        #region Constructor
        public XC4ParamRequester(ResourceManager rmMessage)
        {
            // The resource manager is required because every error message text comes from it.
            if (rmMessage == null) { throw new System.ArgumentNullException("rmMessage"); }
            _rmMessage = rmMessage;

            DlgTitle = "";
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns false if the read fails, with the message already shown by RequestParams, or if
        /// evaluation fails, with a message shown here. The virtual parameter transfer and the
        /// parameter log come before evaluation, so they happen even when evaluation fails.
        /// </summary>
        public bool DoRequest()
        {
            if (DispDevice == null) { throw new System.ArgumentNullException("DispDevice"); }

            // Abfrage der DispParams je nach Communicationsart
            if (RequestParams())
            {
                if (DispDevice.Detection == DispDetectionType.Virtual)
                {
                    GetVirtualDisplayParams();
                }

                StoreXC4Parameter();

                bool retVal = true;
                if (!ProcessReadedParams())
                {
                    MessageBox.Show(_rmMessage.GetString("strErrEvalCpuParams"),
                                    _rmMessage.GetString("strAppName"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = false;
                }
                return retVal;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Copies this request's settings into a fresh reader and runs it. On a configuration
        /// failure, both error lists are combined and written to the error log file before the
        /// message is shown. Only a successful read replaces the stored command results.
        /// </summary>
        private bool RequestParams()
        {
            CpuEthParamReader cpuEthReader = new CpuEthParamReader();
            cpuEthReader.DlgTitle = DlgTitle;
            cpuEthReader.RxTimeoutMSec = RxTimeoutMSec;
            cpuEthReader.ComChannelCpu = DispDevice.GetComChannel(ComMode.Cpu);
            cpuEthReader.ComChannelEth = DispDevice.GetComChannel(ComMode.Eth);
            cpuEthReader.CpuUserParams = CpuUserParams;
            cpuEthReader.CpuAdminParams = CpuAdminParams;
            cpuEthReader.EthUserParams = EthUserParams;
            cpuEthReader.ReadCpuParamsGen = GetCpuParamsToReadGen();
            cpuEthReader.ReadEthParamsGen = GetEthParamsToReadGen();
            if (!cpuEthReader.Read())
            {
                // StartFailed and ConfigFailed each show their own message; any other failure
                // result returns false without a message.
                if (cpuEthReader.Result == XC4ConfigResult.StartFailed)
                {
                    MessageBox.Show(_rmMessage.GetString("strErrDispConnect"),
                                    _rmMessage.GetString("strAppName"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (cpuEthReader.Result == XC4ConfigResult.ConfigFailed)
                {
                    // CPU errors are written first, then Ethernet errors.
                    List<XC4ConfigError> saveErrLog = new List<XC4ConfigError>();
                    saveErrLog.AddRange(cpuEthReader.CpuConfigError);
                    saveErrLog.AddRange(cpuEthReader.EthConfigError);

                    DataExporter.StoreConfigError(WizardData.ERR_LOG_FILE_PATH, saveErrLog);

                    MessageBox.Show(_rmMessage.GetString("strErrReadCpuParams"),
                                    _rmMessage.GetString("strAppName"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return false;
            }

            _readCpuCommandsResult = cpuEthReader.ReadCpuCommandsResult;
            _readEthCommandsResult = cpuEthReader.ReadEthCommandsResult;
            return true;
        }

        /// <summary>
        /// Logs every parameter of all three handlers, in the order CPU user, CPU admin, Ethernet;
        /// a null handler adds nothing.
        /// </summary>
        private void StoreXC4Parameter()
        {
            XC4Parameter[] paramCpuUser = CpuUserParams != null ? CpuUserParams.GetAllParameter() : new XC4Parameter[] {};
            XC4Parameter[] paramCpuAdmin = CpuAdminParams != null ? CpuAdminParams.GetAllParameter() : new XC4Parameter[] { };
            XC4Parameter[] paramEthUser = EthUserParams != null ? EthUserParams.GetAllParameter() : new XC4Parameter[] { };

            List<XC4Parameter> paramList = new List<XC4Parameter>(paramCpuUser);
            paramList.AddRange(paramCpuAdmin);
            paramList.AddRange(paramEthUser);

            DataExporter.StoreXC4Params(WizardData.PARAM_LOG_FILE_PATH, paramList);
        }
        #endregion

        #region Virtual Methods
        /// <summary>
        /// The default accepts everything; subclasses override it to convert the read values.
        /// </summary>
        protected virtual bool ProcessReadedParams()
        {
            return true;    // All Params correct evaluated
        }

        /// <summary>
        ///  Get Virtual Display Params from DALNOVAN Parameter Lists
        /// </summary>
        protected virtual void GetVirtualDisplayParams()
        {
            // The handlers are passed on first so each Get call below sees the current ones; each
            // Get call then runs only when its handler exists.
            if (VirtualDispParams != null)
            {
                VirtualDispParams.CpuUserParams = CpuUserParams;
                VirtualDispParams.CpuAdminParams = CpuAdminParams;
                VirtualDispParams.EthUserParams = EthUserParams;
            }

            if (VirtualDispParams != null && CpuUserParams != null)
            {
                VirtualDispParams.GetCpuUserParams();
            }
            if (VirtualDispParams != null && CpuAdminParams != null)
            {
                VirtualDispParams.GetCpuAdminParams();
            }
            if (VirtualDispParams != null && EthUserParams != null)
            {
                VirtualDispParams.GetEthUserParams();
            }
        }
        #endregion
    }
}
