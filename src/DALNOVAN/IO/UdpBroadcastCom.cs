/*
 * Sends a command source's commands one at a time as UDP datagrams to a target or broadcast
 * address, and matches the replies to them. Connect binds one UdpClient per local address and
 * starts ReadThread, which polls every client. StartTransmission starts a chain:
 * ContinueTransmission fetches the next command, WriteThread sends it on all clients, waits for a
 * reply or a timeout, and then calls ContinueTransmission again from the thread pool. When a reply
 * holds an end of telegram, ReadThread passes it to the command source and signals the waiting
 * WriteThread. Three ManualResetEvents order the two threads: write done, reply received, and a
 * gate that blocks reply handling between sends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;
using System.IO;

using DALNOVAN.IO;

namespace DALNOVAN.IO
{
    class UdpBroadcastCom : IComChannel, IDisposable
    {
        //-------------------- Constants -----------------
        //
        #region Constants
        const int CODE_PAGE = 437;
        #endregion

        //-------------------- Fields -----------------
        //
        #region Fields
        private bool _disposed;

        /// <summary>
        /// Destination of every send, built in Connect from TargetAddress, or the IPv4 broadcast
        /// address, and TxPort.
        /// </summary>
        private IPEndPoint _broadcastEndPoint;

        /// <summary>
        /// Set by ReadThread once a complete reply was handed to the command source; reset before
        /// each send and awaited by WriteThread for RxContinueTout ms.
        /// </summary>
        private ManualResetEvent _rxDataEvent = new ManualResetEvent(false);
        /// <summary>
        /// Starts signalled so the first ContinueTransmission does not block; reset in WriteAsync
        /// and set again once the datagram was sent on all clients or the send failed.
        /// </summary>
        private ManualResetEvent _writeDoneEvent = new ManualResetEvent(true);
        /// <summary>
        /// While signalled, the read thread ignores replies, so a reply is only handled after the
        /// write thread has reset it for the next send.
        /// </summary>
        private ManualResetEvent _lockRxEvent = new ManualResetEvent(true);

        /// <summary>
        /// One entry per bound local endpoint; guarded by _lockUdpCom because ReadThread,
        /// WriteThread and Dispose all walk it.
        /// </summary>
        private List<UdpInfo> _udpCom = new List<UdpInfo>();

        private IComSource _comSource;
        /// <summary>
        /// Index of the next command to fetch; after each fetch it equals the number of commands
        /// encoded so far, which CurSequIndex reports.
        /// </summary>
        private int _txCount;
        private bool _abortTx;
        /// <summary>
        /// 0 or 1, swapped with Interlocked so TransmissionAborted is raised only once even when
        /// the write chain and ReadThread both see the abort.
        /// </summary>
        private int _abortEotRaised;
        /// <summary>
        /// Delay of the command just sent, slept before the following one is fetched.
        /// </summary>
        private int _delay;
        /// <summary>
        /// Command text of the outstanding request, passed to ResponseHandler and to timeout
        /// errors.
        /// </summary>
        private string _cmd;

        private UdpConfigPacket _configPacket;
        private UdpConfigPacket _respPacket;
        /// <summary>
        /// Incremented for every command and never reset, so Ids keep rising across sequences and
        /// connections; the first Id is 1.
        /// </summary>
        private int _packetID;

        private Thread _readThread;
        private object _lockUdpCom = new object();

        private int _rxPort;
        private int _txPort;

        private int _sequCount;
        /// <summary>
        /// Milliseconds WriteThread waits for a reply before reporting RxTimeOut and moving on; 0
        /// checks once without waiting.
        /// </summary>
        private int _rxContinueTout = 2000;
        #endregion

        //-------------------- Constructors ----------------
        //
        #region Constructors
        public UdpBroadcastCom()
        {
        }
        #endregion

        //-------------------- Properties -----------------
        //
        #region Properties
        public int RxPort
        {
            get
            {
                return _rxPort;
            }
            set
            {
                // Only values below 1 are rejected here; the port is used when Connect binds the
                // local endpoints.
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("RxPort");
                }

                _rxPort = value;
            }
        }
        public int TxPort
        {
            get
            {
                return _txPort;
            }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("TxPort");
                }

                _txPort = value;
            }
        }
        public int RxContinueTout
        {
            get
            {
                return _rxContinueTout;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _rxContinueTout = value;
            }
        }
        /// <summary>
        /// Assigned to both packets in Connect, so a change after Connect is not sent; an empty
        /// value makes building a command packet throw ArgumentException.
        /// </summary>
        public string MacAddr { get; set; }
        /// <summary>
        /// Local address to bind and the address to send to; empty binds every interface that is
        /// up and sends to the broadcast address.
        /// </summary>
        public string LocalAddress { get; set; }
        /// <summary>
        /// Parsed with IPAddress.Parse in Connect, so a malformed value throws there; empty or null
        /// sends to 255.255.255.255.
        /// </summary>
        public string TargetAddress { get; set; }
        #endregion Properties

        //-------------------- Interface IDispose ---------
        //
        #region Interface IDispose
        public void Dispose()
        {
            Dispose(true);
        }
        private void Dispose(bool disposing)
        {
            // The closed flag is set before Close, under the same lock ReadThread holds while
            // polling, so the loop never queries a closed client.
            if (!_disposed && disposing)
            {
                lock (_lockUdpCom)
                {
                    foreach (UdpInfo ui in _udpCom)
                    {
                        ui.closed = true;
                        ui.client.Close();
                    }
                }

                lock (_lockUdpCom)
                {
                    _disposed = true;
                    _udpCom.Clear();
                }

                // Aborting breaks the endless polling loop; ReadThread catches
                // ThreadAbortException and clears _readThread.
                if (_readThread != null)
                {
                    _readThread.Abort();
                }
            }
        }
        #endregion

        //-------------------- Interface IComChannel ------
        #region Implementation of Interface IComChannel

        public IComSource ComSource
        {
            get
            {
                return _comSource;
            }
            set
            {
                _comSource = value;

                // The count is taken when the source is assigned, so later changes to its list are
                // not reflected in SequCount.
                _sequCount = _comSource != null && _comSource.CmdList() != null ? _comSource.CmdList().Count() : 0;
            }
        }
        public int SequCount
        {
            get
            {
                return _sequCount;
            }
        }
        public int CurSequIndex
        {
            get
            {
                return _txCount;
            }
        }
        #endregion

        //-------------------- Interface IComChannel --
        #region Implementation of Interface IComChannel
        public bool AbortTransmission()
        {
            // Only sets the flag. The abort takes effect at the next ContinueTransmission, which
            // runs after the current reply wait ends, or as soon as ReadThread receives any
            // datagram.
            _abortTx = true;

            return true;
        }
        public bool Connect()
        {
            // A second Connect while the read thread exists returns false and binds nothing.
            if (_readThread != null)
            {
                return false;
            }

            _broadcastEndPoint = new IPEndPoint(string.IsNullOrEmpty(TargetAddress) ? IPAddress.Broadcast : IPAddress.Parse(TargetAddress), TxPort);

            // Each endpoint gets its own UdpClient; the UdpClient constructor throws
            // SocketException if the port is already in use on that address.
            List<IPEndPoint> endPoints = string.IsNullOrEmpty(LocalAddress)
                                             ? CreateLocalEndPoints(RxPort)
                                             : new List<IPEndPoint> { new IPEndPoint(IPAddress.Parse(LocalAddress), RxPort) };
            foreach (IPEndPoint localEndPoint in endPoints)
            {
                UdpInfo ui = new UdpInfo();
                ui.client = new UdpClient(localEndPoint);
                ui.localEndPoint = localEndPoint;

                _udpCom.Add(ui);
            }

            _disposed = false;
            // Both packets carry MacAddr; the response packet checks incoming replies against it
            // and against the Id of the last command.
            _configPacket = new UdpConfigPacket()
            {
                MacAddr = MacAddr
            };
            _respPacket = new UdpConfigPacket()
            {
                MacAddr = MacAddr
            };

            _readThread = new Thread(ReadThread);
            _readThread.Start();

            return true;
        }
        public void Disconnect()
        {
            Close();
        }        
        public void Close()
        {
            Dispose(true);
        }
        public bool StartTransmission()
        {
            // Both checks return false without raising Eot; with no clients there is nothing to
            // send on.
            if (_comSource == null)
            {
                return false;
            }
            if (_udpCom.Count == 0)
            {
                return false;
            }

            // Counters are reset for each sequence, but _packetID is not.
            _txCount = 0;
            _abortTx = false;
            _abortEotRaised = 0;
            _delay = 0;

            // Runs on the caller's thread up to queueing the first send; with an empty command
            // list Eot Success is raised before StartTransmission returns.
            ContinueTransmission();

            return true;
        }
        #endregion

        //-------------------- Interface Events -----------
        #region Events
        public event ComChannelErrorEventHandler ReportError;
        public event ComChannelEotEventHandler Eot;
        public event ComChannelRxEventHandler Rx;

        private void OnReportError(ComChannelErrorEventArgs e)
        {
            if (ReportError != null)
            {
                ReportError(this, e);
            }
        }
        private void OnEot(ComChannelEotResultEventArgs e)
        {
            if (Eot != null)
            {
                Eot(this, e);
            }
        }
        private void OnRx()
        {
            if (Rx != null)
            {
                Rx(this, EventArgs.Empty);
            }
        }
        #endregion

        //-------------------- Methods --------------------
        //
        #region Methods
        List<IPEndPoint> CreateLocalEndPoints(int port)
        {
            List<IPEndPoint> endPts = new List<IPEndPoint>();

            NetworkInterface[] fInterfaces =
                NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface fInterface in fInterfaces)
            {
                if (fInterface.OperationalStatus == OperationalStatus.Up)
                {
                    foreach (UnicastIPAddressInformation fAdrInfo in fInterface.GetIPProperties().UnicastAddresses)
                    {
                        if (fAdrInfo.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            // IPEndPoint throws ArgumentOutOfRangeException for a port outside 0
                            // to 65535. That address is then skipped and the next one tried, so an
                            // invalid port leaves the list empty.
                            try
                            {
                                endPts.Add(new IPEndPoint(fAdrInfo.Address, port));
                                break;
                            }
                            catch (System.ArgumentOutOfRangeException) { }
                        }
                    }
                }
            }

            return endPts;
        }
        private byte[] GetComSourceNextItem(out int delay)
        {
            // Returns null when the list is missing, empty or exhausted; ContinueTransmission
            // treats null as the end of the sequence.
            delay = 0;

            if (_comSource.CmdList() == null || _comSource.CmdList().Count == 0)
            {
                return null;
            }
            
            if (_txCount >= _comSource.CmdList().Count)
            {
                return null;
            }

            delay = _comSource.CmdList()[_txCount].Delay;

            _cmd = _comSource.CmdList()[_txCount].Content;

            // Id and command are written into the shared packets before sending, so replies are
            // matched only against the latest command.
            _packetID++;
            _configPacket.Id = _packetID.ToString();
            // The source's end-of-telegram text is appended; CommandPacketToString throws if the
            // result or MacAddr is empty, and _txCount then stays unchanged.
            _configPacket.Command = _cmd + _comSource.TxEndOfTelegram();

            _respPacket.Id = _configPacket.Id;

            byte [] buffer = Encoding.GetEncoding(CODE_PAGE).GetBytes(_configPacket.CommandPacketToString());

            _txCount++;
            return buffer;
        }
        private void ContinueTransmission()
        {            
            // Blocks until the previous datagram was sent; on the first call the event is still
            // set from construction or from the last send.
            _writeDoneEvent.WaitOne();
            _lockRxEvent.Set();     // prevent interference between ContinueTransmission and ReadThread

            if (_abortTx)
            {
                if (Interlocked.Exchange(ref _abortEotRaised, 1) == 0)
                {
                    OnEot(new ComChannelEotResultEventArgs(ComEotResult.TransmissionAborted));
                }
                return;
            }

            // Sleeps the previous command's delay on the current thread. Example: with A (Delay
            // 500) and B (Delay 0), A goes out at once, 500 ms pass after A's reply or timeout,
            // then B is sent, and the sequence ends without sleeping.
            if (_delay > 0)
            {
                Thread.Sleep(_delay);
            }
            
            int delay;
            byte[] buffer = GetComSourceNextItem(out delay);
            if (buffer != null)
            {
                _delay = delay;
                // Reset before the send is queued, so a Set left from the previous reply cannot
                // satisfy the next wait.
                _rxDataEvent.Reset();
                WriteAsync(buffer);
            }
            else
            {
                // Raised on the thread that ran out of commands: the caller's thread for an empty
                // list, otherwise a thread-pool thread.
                OnEot(new ComChannelEotResultEventArgs(ComEotResult.Success));
            }
        }
        private void WriteAsync(byte[] buffer)
        {
            // Reset before queueing so any following ContinueTransmission waits for this send.
            _writeDoneEvent.Reset();

            ThreadPool.QueueUserWorkItem(WriteThread, buffer);
        }
        private void WriteThread(Object stateInfo)
        {
            byte[] buffer = (byte[])stateInfo;

            try
            {
                // Released before sending, so a reply that comes back at once is not dropped.
                _lockRxEvent.Reset();
                lock (_lockUdpCom)
                {
                    foreach (UdpInfo ui in _udpCom)
                    {
                        // The same datagram is sent once per bound client.
                        ui.client.Send(buffer, buffer.Length, _broadcastEndPoint);
                    }
                }

                // Signalled right after sending and before the reply wait, so an aborting
                // ReadThread is not blocked in ContinueTransmission.
                _writeDoneEvent.Set();

                // On timeout the error is reported and the sequence continues with the next
                // command instead of stopping. The next command is sent from here, after the wait
                // has seen the event, so its Reset cannot hide the Set from this wait.
                if (_rxDataEvent.WaitOne(RxContinueTout) == false)
                {
                    OnReportError(new ComChannelErrorEventArgs(ComError.RxTimeOut, _cmd));
                }
                // The next command is fetched on this pool thread, so the sequence runs as a chain
                // of queued work items, one per command.
                ContinueTransmission();
            }
            catch (Exception)
            {
                    // Any exception, including one from building the next packet, ends the
                    // sequence with Failed; writeDone is set first so no later
                    // ContinueTransmission blocks.
                    _writeDoneEvent.Set();
                    OnEot(new ComChannelEotResultEventArgs(ComEotResult.Failed));
            }
        }
        private void ReadThread()
        {
            try
            {
                // The loop polls without sleeping and reads at most one datagram per pass, from
                // the first client that has data.
                IPEndPoint remoteIpEP = new IPEndPoint(IPAddress.Any, 0);

                while (true)
                {
                    string rxData = null;

                    lock (_lockUdpCom)
                    {
                        foreach (UdpInfo ui in _udpCom)
                        {
                            if (ui.closed == false && ui.client.Available > 0)
                            {
                                byte[] response = ui.client.Receive(ref remoteIpEP);
                                rxData = Encoding.GetEncoding(CODE_PAGE).GetString(response);
                                break;
                            }
                        }
                    }

                    if (rxData != null)
                    {
                        // Rx fires for every datagram, before it is checked against the current
                        // command.
                        OnRx();

                        // While aborting, any datagram triggers ContinueTransmission, which raises
                        // TransmissionAborted once the current send has finished.
                        if (_abortTx)
                        {
                            ContinueTransmission();
                        }

                        try
                        {
                            if (!_lockRxEvent.WaitOne(0))  // continue if not currently ContinueTransmission is writing to port
                            {
                                // Parsing throws InvalidOperationException for a foreign Id, Info
                                // or MacAddr, or a missing field; the catch below drops such a
                                // datagram.
                                _respPacket.ResponsePacketFromString(rxData);
                                // Without an end of telegram the reply is ignored and WriteThread
                                // keeps waiting. A value above -1 is used as the length of the
                                // text kept; for example, 12 keeps characters 0 to 11.
                                int eot = ComSourceHelper.DetectEot(_comSource, _respPacket.Response);
                                if (eot > -1)
                                {
                                    // Closes the gate so that further replies to this command are
                                    // ignored until the next send opens it again.
                                    _lockRxEvent.Set();
                                    rxData = _respPacket.Response.Substring(0, eot);
                                    _comSource.ResponseHandler(rxData, _cmd);
                                    // Set only after ResponseHandler returns, which releases
                                    // WriteThread to send the next command.
                                    _rxDataEvent.Set();
                                }
                            }
                        }
                        catch (InvalidOperationException)  { }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // task thread aborted from main thread
                _readThread = null;
            }
            catch (IOException)
            {
                // task thread aborted from dll thread
                OnEot(new ComChannelEotResultEventArgs(ComEotResult.Failed));
                // Clearing _readThread lets a later Connect start a new read thread.
                _readThread = null;
                Close();
            }
        }
        #endregion

        //-------------------- Nested Classes -------------
        //
        #region Nested Classes
        class UdpInfo
        {
            public UdpClient client;
            public IPEndPoint localEndPoint;
            /// <summary>
            /// Set under _lockUdpCom before the client is closed; ReadThread skips flagged entries.
            /// </summary>
            public bool closed;
        }
        #endregion
    }
}
