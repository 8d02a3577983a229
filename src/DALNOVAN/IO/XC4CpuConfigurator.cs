using System;
using System.Collections.Generic;
using System.Threading;
using DALNOVAN.CmdInterface;
using DALNOVAN.Config.Builder;
using DALNOVAN.Evaluation;

namespace DALNOVAN.IO
{
    /// <summary>
    /// Sends the command list of CmdListGenerator through one channel. Each reply is checked by
    /// XC4ErrorParser (an error reply adds CmdListErr) and then given to the param evaluator, whose
    /// parameters are collected in ParamList. A reply timeout of the channel adds RxTimeOut; when
    /// nothing is received for RxTimeout milliseconds (plus the delay of the last command) the
    /// transmission is aborted with RxTimeOut. The channel is connected by Start and disconnected
    /// before ConfigFinished, which is raised on a pool thread. The command set has no separate
    /// store command, so both modes send the commands as generated.
    /// </summary>
    public class XC4CpuConfigurator : IXC4Configurator, IComSource, IDisposable
    {
        private const string TX_END_OF_TELEGRAM = "\r";
        // The UDP config packet trims its values, so an empty reply arrives as the prompt alone.
        private static readonly string[] RX_END_OF_TELEGRAM = { "\r\n>", ">" };

        private readonly IComChannel _comChannel;
        private readonly IXC4ParamEvaluator _paramEvaluator;
        private readonly Timer _rxWatchdog;
        private readonly object _lock = new object();
        private bool _running;

        public XC4CpuConfigurator(IComChannel comChannel, IXC4ParamEvaluator paramEvaluator)
        {
            _comChannel = comChannel;
            _paramEvaluator = paramEvaluator;
            _rxWatchdog = new Timer(RxWatchdogElapsed);
            RxTimeout = 10000;
            ErrList = new List<XC4ConfigError>();
            ParamList = new List<XC4ReadParam>();

            if (_comChannel != null)
            {
                _comChannel.Eot += ComChannel_Eot;
                _comChannel.ReportError += ComChannel_ReportError;
                _comChannel.Rx += ComChannel_Rx;
            }
        }

        public event XC4ConfigFinishedEventHandler ConfigFinished;

        public int RxTimeout { get; set; }
        public IXC4SettingsGenerator CmdListGenerator { get; set; }
        public List<XC4ConfigError> ErrList { get; private set; }
        public bool ConfigSuccess { get; private set; }
        public List<XC4ReadParam> ParamList { get; private set; }

        public int SequCount
        {
            get { return _comChannel != null ? _comChannel.SequCount : 0; }
        }

        public int CurSequIndex
        {
            get { return _comChannel != null ? _comChannel.CurSequIndex : 0; }
        }

        /// <summary>
        /// Generates the commands of CmdListGenerator and sends them. Returns false, without
        /// ConfigFinished, when there is no channel or generator or the channel cannot be connected
        /// or started.
        /// </summary>
        public bool Start(XC4ConfigMode mode)
        {
            if (CmdListGenerator != null)
            {
                CmdListGenerator.Generate();
            }
            return StartGenerated(mode);
        }

        /// <summary>
        /// As Start, with the commands CmdListGenerator has already generated.
        /// </summary>
        internal bool StartGenerated(XC4ConfigMode mode)
        {
            ErrList = new List<XC4ConfigError>();
            ParamList = new List<XC4ReadParam>();
            ConfigSuccess = false;

            if (_comChannel == null || CmdListGenerator == null)
            {
                return false;
            }

            _comChannel.ComSource = this;
            if (!_comChannel.Connect())
            {
                AddError(XC4ConfigErrCode.DeviceNotAvailable, "", "Connection failed");
                return false;
            }

            _running = true;
            RestartWatchdog(0);
            if (!_comChannel.StartTransmission())
            {
                _running = false;
                _rxWatchdog.Change(Timeout.Infinite, Timeout.Infinite);
                _comChannel.Disconnect();
                AddError(XC4ConfigErrCode.DeviceNotAvailable, "", "Transmission not started");
                return false;
            }

            return true;
        }

        public void Dispose()
        {
            _rxWatchdog.Change(Timeout.Infinite, Timeout.Infinite);
            if (_comChannel != null)
            {
                // A transmission still running ends without ConfigFinished.
                if (_running)
                {
                    _running = false;
                    _comChannel.AbortTransmission();
                }
                _comChannel.Disconnect();
            }
        }

        List<ComSourceItem> IComSource.CmdList()
        {
            return CmdListGenerator != null ? CmdListGenerator.CmdList : null;
        }

        string IComSource.TxEndOfTelegram()
        {
            return TX_END_OF_TELEGRAM;
        }

        string[] IComSource.RxEndOfTelegram()
        {
            return RX_END_OF_TELEGRAM;
        }

        bool IComSource.ResponseHandler(string response, string cmd)
        {
            // The channel waits the delay of this command before the next one.
            List<ComSourceItem> cmdList = CmdListGenerator.CmdList;
            int index = _comChannel.CurSequIndex - 1;
            RestartWatchdog(index >= 0 && index < cmdList.Count ? cmdList[index].Delay : 0);

            XC4ErrorParser errorParser = new XC4ErrorParser();
            if (errorParser.Parse(response))
            {
                AddError(XC4ConfigErrCode.CmdListErr, cmd, errorParser.Error);
                return false;
            }

            if (_paramEvaluator != null && _paramEvaluator.Parse(cmd, response))
            {
                ParamList.Add(_paramEvaluator.Param);
            }

            return true;
        }

        private void AddError(XC4ConfigErrCode errCode, string cmd, string errMsg)
        {
            lock (_lock)
            {
                ErrList.Add(new XC4ConfigError(errCode, cmd ?? "", errMsg));
            }
        }

        private void RestartWatchdog(int delay)
        {
            _rxWatchdog.Change(RxTimeout + delay, Timeout.Infinite);
        }

        private void RxWatchdogElapsed(object state)
        {
            if (_running)
            {
                AddError(XC4ConfigErrCode.RxTimeOut, "", "No reply within " + RxTimeout + " ms");
                _comChannel.AbortTransmission();
            }
        }

        private void ComChannel_Rx(object sender, EventArgs e)
        {
            if (_running)
            {
                RestartWatchdog(0);
            }
        }

        private void ComChannel_ReportError(object sender, ComChannelErrorEventArgs e)
        {
            if (e.Error == ComError.RxTimeOut)
            {
                AddError(XC4ConfigErrCode.RxTimeOut, e.Message, "No reply");
            }
        }

        /// <summary>
        /// Some channels may end more than once; only the first end counts.
        /// </summary>
        private void ComChannel_Eot(object sender, ComChannelEotResultEventArgs e)
        {
            lock (_lock)
            {
                if (!_running)
                {
                    return;
                }
                _running = false;
            }

            _rxWatchdog.Change(Timeout.Infinite, Timeout.Infinite);
            ThreadPool.QueueUserWorkItem(state => Finish(e.Result));
        }

        private void Finish(ComEotResult result)
        {
            _comChannel.Disconnect();
            if (result == ComEotResult.Failed)
            {
                AddError(XC4ConfigErrCode.DeviceNotAvailable, "", "Connection lost");
            }

            ConfigSuccess = result == ComEotResult.Success && ErrList.Count == 0;

            var handler = ConfigFinished;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
