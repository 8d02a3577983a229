using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace DALNOVAN.IO
{
    /// <summary>
    /// Base of the serial and TCP channels. A background thread sends each command of ComSource
    /// followed by TxEndOfTelegram and polls for the reply until an RxEndOfTelegram marker arrives;
    /// the text before the marker goes to ResponseHandler. When no data arrives for RxContinueTout
    /// milliseconds, RxTimeOut is reported and the next command is sent. The Delay of a command is
    /// waited after its reply, before the next command.
    /// </summary>
    internal abstract class PolledComChannel : IComChannel, IDisposable
    {
        const int CODE_PAGE = 437;
        const int POLL_INTERVAL = 10;

        private IComSource _comSource;
        private int _sequCount;
        private int _txCount;
        private volatile bool _abortTx;
        private Thread _txThread;

        protected PolledComChannel()
        {
            RxContinueTout = 3000;
        }

        public int RxContinueTout { get; set; }

        public IComSource ComSource
        {
            get
            {
                return _comSource;
            }
            set
            {
                _comSource = value;
                // Read once here, like the other channels.
                _sequCount = (_comSource != null && _comSource.CmdList() != null) ? _comSource.CmdList().Count : 0;
            }
        }

        public int SequCount
        {
            get { return _sequCount; }
        }

        public int CurSequIndex
        {
            get { return _txCount; }
        }

        public abstract bool Connect();
        public abstract void Disconnect();

        protected abstract bool IsConnected { get; }
        protected abstract void Write(byte[] buffer);
        /// <summary>
        /// Returns the number of bytes read, 0 when nothing is waiting.
        /// </summary>
        protected abstract int Read(byte[] buffer);

        /// <summary>
        /// Fails when not connected, without source or while a transmission runs.
        /// </summary>
        public bool StartTransmission()
        {
            if (_comSource == null || !IsConnected || (_txThread != null && _txThread.IsAlive))
            {
                return false;
            }

            _txCount = 0;
            _abortTx = false;
            _txThread = new Thread(TxThread);
            _txThread.IsBackground = true;
            _txThread.Start();
            return true;
        }

        public bool AbortTransmission()
        {
            _abortTx = true;
            return true;
        }

        public event ComChannelErrorEventHandler ReportError;
        public event ComChannelEotEventHandler Eot;
        public event ComChannelRxEventHandler Rx;

        public void Dispose()
        {
            Disconnect();
        }

        private void TxThread()
        {
            Encoding encoding = Encoding.GetEncoding(CODE_PAGE);
            byte[] rxBuffer = new byte[1024];
            ComEotResult result;

            try
            {
                List<ComSourceItem> cmdList = _comSource.CmdList() ?? new List<ComSourceItem>();
                while (_txCount < cmdList.Count && !_abortTx)
                {
                    ComSourceItem item = cmdList[_txCount];

                    // Whatever is left of a reply that came too late is dropped.
                    while (Read(rxBuffer) > 0)
                    {
                    }

                    Write(encoding.GetBytes(item.Content + _comSource.TxEndOfTelegram()));
                    _txCount++;

                    string rxData = "";
                    int eot = -1;
                    int lastRx = Environment.TickCount;
                    while (!_abortTx && eot < 0 && Environment.TickCount - lastRx <= RxContinueTout)
                    {
                        int count = Read(rxBuffer);
                        if (count > 0)
                        {
                            rxData += encoding.GetString(rxBuffer, 0, count);
                            lastRx = Environment.TickCount;
                            OnRx();
                            eot = ComSourceHelper.DetectEot(_comSource, rxData);
                        }
                        else
                        {
                            Thread.Sleep(POLL_INTERVAL);
                        }
                    }

                    if (eot > -1)
                    {
                        _comSource.ResponseHandler(rxData.Substring(0, eot), item.Content);
                    }
                    else if (!_abortTx)
                    {
                        OnReportError(new ComChannelErrorEventArgs(ComError.RxTimeOut, item.Content));
                    }

                    if (item.Delay > 0 && !_abortTx)
                    {
                        Thread.Sleep(item.Delay);
                    }
                }

                result = _abortTx ? ComEotResult.TransmissionAborted : ComEotResult.Success;
            }
            catch (Exception)
            {
                // The port or connection was lost or closed.
                result = ComEotResult.Failed;
            }

            OnEot(new ComChannelEotResultEventArgs(result));
        }

        private void OnReportError(ComChannelErrorEventArgs e)
        {
            var handler = ReportError;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnEot(ComChannelEotResultEventArgs e)
        {
            var handler = Eot;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnRx()
        {
            var handler = Rx;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
