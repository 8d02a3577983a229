/*
 * Reads parameters from a display's CPU and Ethernet channels in one pass and copies the replies
 * into the caller's parameter handlers. The caller sets the channels, handlers, timeout and the
 * two settings generators, then calls Read. Read builds a volatile-mode XC4Configurator and runs
 * it inside a modal TransmitDialog. It then sorts each reply: get and sys replies go into the
 * matching handler by name, and other replies are kept in the command result lists. Finally it
 * turns the configurator's result and error lists into one pass/fail flag, tolerating some CPU
 * errors. Each Read starts from a reset state.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DALNOVAN.IO;
using DALNOVAN.Evaluation;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Builder;

namespace SolarDisplayConfigurator.Communication
{
    internal class CpuEthParamReader
    {
        /// <summary>
        /// These are stored as given and handed unchanged to the configurator as its CPU and
        /// Ethernet command list generators in InitConfigurator.
        /// </summary>
        private IXC4SettingsGenerator _readCpuParamsGen;
        private IXC4SettingsGenerator _readEthParamsGen;


        #region Property
        /// <summary>
        /// The constructor sets this to empty, and Read only replaces the dialog caption when it is
        /// not empty.
        /// </summary>
        public string DlgTitle { get; set; }    // optional

        /// <summary>
        /// Any of the three handlers may be null; replies meant for a null handler are dropped
        /// rather than kept in the command result lists.
        /// </summary>
        public XC4ParamHandler CpuUserParams { get; set; }
        public XC4ParamHandler CpuAdminParams { get; set; }
        public XC4ParamHandler EthUserParams { get; set; }
        public IComChannel ComChannelCpu { get; set; }
        public IComChannel ComChannelEth { get; set; }
        /// <summary>
        /// Receive timeout in milliseconds passed to the configurator; the constructor sets it to
        /// 10000, i.e. 10 seconds.
        /// </summary>
        public int RxTimeoutMSec { get; set; }

        public IXC4SettingsGenerator ReadCpuParamsGen
        {
            get { return _readCpuParamsGen; }
            set { _readCpuParamsGen = value; }
        }
        public IXC4SettingsGenerator ReadEthParamsGen
        {
            get { return _readEthParamsGen; }
            set { _readEthParamsGen = value; }
        }

        /// <summary>
        /// The error lists are replaced by the configurator's own lists only when Result is not
        /// Success; otherwise they stay the empty lists from Reset.
        /// </summary>
        public List<XC4ConfigError> CpuConfigError { get; private set; }
        public List<XC4ConfigError> EthConfigError { get; private set; }
        public XC4ConfigResult Result { get; private set; }
        /// <summary>
        /// Replies that no handler consumes, in received order, such as show, time, date and
        /// version replies for the CPU or version replies for Ethernet.
        /// </summary>
        public List<XC4ReadParam> ReadCpuCommandsResult { get; private set; }
        public List<XC4ReadParam> ReadEthCommandsResult { get; private set; }
        #endregion


        #region Constructor
        public CpuEthParamReader()
        {
            DlgTitle = "";
            RxTimeoutMSec = 10000;
            // Reset gives every result property a non-null starting value before the first Read.
            Reset();
        }
        #endregion

        #region Read
        public bool Read()
        {
            // Clearing first keeps results of an earlier Read from mixing into this one.
            Reset();

            XC4Configurator cfg = InitConfigurator();
            TransmitDialog transmitDlg = new TransmitDialog();
            if (DlgTitle != string.Empty) { transmitDlg.Text = DlgTitle; }
            transmitDlg.Configurator = cfg;
            // ShowDialog blocks; the reply lists and result below are read from cfg only after it
            // returns.
            transmitDlg.ShowDialog();
            // Replies are copied into the handlers before the result is checked, so values
            // received before a failure are still applied; a null reply list throws here.
            CpuResponseToParamHandler(cfg.CpuParamList);
            EthResponseToParamHandler(cfg.EthParamList);

            bool retVal = true; // No error

            Result = cfg.ConfigResult;
            if (Result != XC4ConfigResult.Success)
            {
                CpuConfigError = cfg.CpuErrList;
                EthConfigError = cfg.EthErrList;
                // A failed start is always an error; a failed configuration counts as an error
                // only if IsRealCpuError finds one or the Ethernet module reports any; any other
                // non-success result is an error.
                if (Result == XC4ConfigResult.StartFailed)
                {
                    retVal = false;     // Error
                }
                else if (Result == XC4ConfigResult.ConfigFailed)
                {
                    // CpuConfigError comes straight from the configurator and may be null;
                    // IsRealCpuError treats null as no error, and the Ethernet list is
                    // null-checked inline.
                    if (IsRealCpuError(CpuConfigError) || (EthConfigError != null && EthConfigError.Count > 0))
                    {
                        retVal = false; // Error
                    }
                }
                else
                {
                    retVal = false;     // Error
                }
            }

            // The dialog is closed and the configurator disposed only after all its lists and its
            // result have been taken over.
            transmitDlg.Close();
            cfg.Dispose();
            return retVal;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Restores empty result and error lists and a Success result, the state Read starts from.
        /// </summary>
        private void Reset()
        {
            ReadCpuCommandsResult = new List<XC4ReadParam>();
            ReadEthCommandsResult = new List<XC4ReadParam>();
            CpuConfigError = new List<XC4ConfigError>();
            EthConfigError = new List<XC4ConfigError>();
            Result = XC4ConfigResult.Success;
        }

        /// <summary>
        /// Builds a configurator over both channels in volatile mode with fixed read command sets:
        /// six CPU commands (get, sys, show, time, date, version) and two Ethernet commands (get,
        /// version). The caller's generators are attached as the command list generators for each
        /// module.
        /// </summary>
        private XC4Configurator InitConfigurator()
        {
            XC4Configurator cfg = new XC4Configurator(ComChannelCpu, ComChannelEth);
            cfg.ConfigMode = XC4ConfigMode.Volatile;    // "Temporary" Mode
            cfg.RxTimeout = RxTimeoutMSec;

            string[] getCmds = { XC4CpuCmdList.cmdGet.Name, XC4CpuCmdList.cmdSys.Name,
                                 XC4CpuCmdList.cmdShow.Name, XC4CpuCmdList.cmdTime.Name,
                                 XC4CpuCmdList.cmdDate.Name, XC4CpuCmdList.cmdVersion.Name };
            cfg.CpuParamReader = new XC4ParamReader(getCmds);

            string[] ethCmds = { XC4EthCmdList.cmdGet.Name, XC4EthCmdList.cmdVersion.Name };
            cfg.EthParamReader = new XC4ParamReader(ethCmds);

            cfg.CpuCmdListGen = ReadCpuParamsGen;
            cfg.EthCmdListGen = ReadEthParamsGen;

            return cfg;
        }

        /// <summary>
        /// Treats an error list as harmless only if every entry is a CmdListErr whose command text
        /// starts with the show command name; any other entry is a real error. Example: one
        /// CmdListErr for a show command returns false, while a CmdListErr for a get command
        /// returns true. Null or empty lists return false.
        /// </summary>
        private bool IsRealCpuError(List<XC4ConfigError> errList)
        {
            if (errList == null) { return false; }  // No error

            foreach (XC4ConfigError errItem in errList)
            {
                if (errItem.ErrCode != XC4ConfigErrCode.CmdListErr)
                { return true; }    // Error
                if (errItem.Cmd.IndexOf(XC4CpuCmdList.cmdShow.Name) != 0)
                { return true; }    // Error
            }

            return false;   // No error
        }

        /// <summary>
        /// Routes each CPU reply by its command. Get replies set the user parameter of the same
        /// name. Sys replies set the admin parameter whose name is the sys command name, a dot and
        /// the reply name. All other replies are appended to ReadCpuCommandsResult. A reply with no
        /// matching parameter is ignored.
        /// </summary>
        private void CpuResponseToParamHandler(List<XC4ReadParam> readParamList)
        {
            if (readParamList == null) { throw new System.ArgumentNullException("readParamList"); }

            foreach (XC4ReadParam item in readParamList)
            {
                if (item.ReadCmd == XC4CpuCmdList.cmdGet.Name)
                {
                    if (CpuUserParams != null)
                    {
                        XC4Parameter param = CpuUserParams.GetParamByName(item.Name);
                        if (param != null) { param.Value = item.Value; }
                    }
                }
                else if (item.ReadCmd == XC4CpuCmdList.cmdSys.Name)
                {
                    if (CpuAdminParams != null)
                    {
                        string name = XC4CpuCmdList.cmdSys.Name + "." + item.Name;
                        XC4Parameter param = CpuAdminParams.GetParamByName(name);
                        if (param != null) { param.Value = item.Value; }
                    }
                }
                else
                {
                    ReadCpuCommandsResult.Add(item);
                }
            }

            // Trace runs on each non-null handler only after all replies have been applied.
            if (CpuUserParams != null) { CpuUserParams.Trace(); }
            if (CpuAdminParams != null) { CpuAdminParams.Trace(); }
        }

        /// <summary>
        /// Same routing as the CPU version but with one handler: get replies update EthUserParams
        /// by name, and every other reply goes to ReadEthCommandsResult.
        /// </summary>
        private void EthResponseToParamHandler(List<XC4ReadParam> readParamList)
        {
            if (readParamList == null) { throw new System.ArgumentNullException("readParamList"); }

            foreach (XC4ReadParam item in readParamList)
            {
                if (item.ReadCmd == XC4EthCmdList.cmdGet.Name)
                {
                    if (EthUserParams != null)
                    {
                        XC4Parameter param = EthUserParams.GetParamByName(item.Name);
                        if (param != null) { param.Value = item.Value; }
                    }
                }
                else
                {
                    ReadEthCommandsResult.Add(item);
                }
            }

            if (EthUserParams != null) { EthUserParams.Trace(); }
        }
        #endregion
    }
}
