/*
 * Sends a text request over UDP and collects the device replies on a background thread.
 * StartRequest checks that a request string and a parser are set, then starts DoRequestThread.
 * That thread either uses the single LocalAddress or walks every interface that is up, trying its
 * IPv4 addresses until one request run completes without a SocketException. Each run binds a
 * UdpClient to the local address and receive port, sends the request Retry times to TargetAddress
 * (or broadcast) on the transmit port, and passes every datagram it receives to ResponseParser.
 * DevResponseEvent and ScanFinishedEvent are raised on the worker thread, which also appends to
 * LogMsg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;


namespace DALNOVAN.IO
{
    /// <summary>
    /// Result starts as the value passed in and is switched to Error by AddError; ErrMessage starts
    /// empty and gains one entry per local address whose request run threw a SocketException.
    /// </summary>
    internal class EthScanFinishedEventArgs : EventArgs
    {
        public EthScanResult Result { get; set; }
        public List<string> ErrMessage { get; private set; }

        public EthScanFinishedEventArgs(EthScanResult result)
        {
            Result = result;
            ErrMessage = new List<string>();
        }
    }

    internal class EthXC4Scanner
    {
        #region fields

        /// <summary>
        /// Code page 437 maps each character to one byte, both when encoding the request and when
        /// decoding replies.
        /// </summary>
        const int CODE_PAGE = 437;        
        private int _rxPort;
        private int _txPort;

        private Thread _doRequestThread;
        /// <summary>
        /// Set by StopRequest but checked only after each interface in DoRequestThread, so a
        /// DoRequest already running still completes all its Retry cycles.
        /// </summary>
        private bool _abortRequest;

        private int _retry;
        private string _broadcastRequest;
        private IBroadcastDevResponseParser _responseParser;

        #endregion

        #region properties

        /// <summary>
        /// Number of send-and-wait cycles per local address; with the default of 3 and the fixed
        /// 2000 ms wait, one address takes at least about 6 seconds.
        /// </summary>
        public int Retry
        {
            get { return _retry; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("Retry");
                }

                // DoRequest reads Retry on every loop pass, so it cannot be changed while the
                // worker thread is alive.
                if (_doRequestThread != null && _doRequestThread.IsAlive)
                {
                    throw new InvalidOperationException("Retry");
                }

                _retry = value;
            }
        }

        public string BroadcastRequest
        {
            get { return _broadcastRequest; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("BroadcastRequest");
                }

                if (_doRequestThread != null && _doRequestThread.IsAlive)
                {
                    throw new InvalidOperationException("BroadcastRequest");
                }

                _broadcastRequest = value;
            }
        }

        public IBroadcastDevResponseParser ResponseParser
        {
            get { return _responseParser; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("ResponseParser");
                }

                if (_doRequestThread != null && _doRequestThread.IsAlive)
                {
                    throw new InvalidOperationException("ResponseParser");
                }

                _responseParser = value;
            }
        }

        /// <summary>
        /// Cleared by StartRequest and then appended to from the worker thread, one entry per
        /// interface tried, reply received or parse failure.
        /// </summary>
        public List<string> LogMsg { get; private set; }

        /// <summary>
        /// Local address to send from and the address to send to; empty uses every interface that
        /// is up and the broadcast address.
        /// </summary>
        public string LocalAddress { get; set; }
        public string TargetAddress { get; set; }

        #endregion

        #region constructor

        /// <summary>
        /// rxPort is the local port the UdpClient binds to; txPort is the destination port the
        /// request is sent to.
        /// </summary>
        public EthXC4Scanner(int rxPort, int txPort)
        {
            if ((rxPort <= 0) || (txPort <= 0))
            {
                throw new ArgumentOutOfRangeException();
            }
            
            // Assigned through the property so its range check applies.
            Retry = 3;
            _rxPort = rxPort;
            _txPort = txPort;
            LogMsg = new List<string>();
        }

        #endregion
               
        #region events

        public delegate void DevResponseEventHandler(object sender, BroadcastDevResponseEventArgs e);
        public event DevResponseEventHandler DevResponseEvent;
        private void OnDevResponseEvent(BroadcastDevResponseEventArgs e)
        {
            var handler = DevResponseEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public delegate void ScanFinishedEventHandler(object sender, EthScanFinishedEventArgs e);
        public event ScanFinishedEventHandler ScanFinishedEvent;
        private void OnRequestDevFinished(EthScanFinishedEventArgs e)
        {
            var handler = ScanFinishedEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region methods

        public void StopRequest()
        {       
            _abortRequest = true;
        }

        public void StartRequest()
        {
            if (BroadcastRequest == null)
            {
                throw new ArgumentNullException("BroadcastRequest");
            }

            if (ResponseParser == null)
            {
                throw new ArgumentNullException("ResponseParser");
            }
            
            StopRequest();         
            LogMsg.Clear();
            // Cleared before the new thread starts, so the scan does not stop after its first
            // interface.
            _abortRequest = false;                               
            _doRequestThread = new Thread(DoRequestThread);
            // A background thread does not keep the process alive if the application exits during
            // a scan.
            _doRequestThread.IsBackground = true;
            _doRequestThread.Start();
        }
                
        /// <summary>
        /// Runs on the worker thread and raises ScanFinishedEvent exactly once on each path that
        /// returns normally, with Success unless some address threw a SocketException.
        /// </summary>
        private void DoRequestThread()
        {
            var scanFinishedEventArgs = new EthScanFinishedEventArgs(EthScanResult.Success);

            if (!string.IsNullOrEmpty(LocalAddress))
            {
                IPAddress localIp = IPAddress.Parse(LocalAddress);
                try
                {
                    DoRequest(localIp);
                }
                catch (SocketException exc)
                {
                    AddError(scanFinishedEventArgs, localIp, exc);
                }

                // With an explicit local address, the interface loop is skipped entirely.
                OnRequestDevFinished(scanFinishedEventArgs);
                return;
            }

            foreach (var nework in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nework.OperationalStatus != OperationalStatus.Up)
                {
                    continue;
                }

                // The IPv4 addresses of an interface are tried in order; the first one whose
                // DoRequest completes ends the inner loop, so each interface is scanned from at
                // most one address, while a failing address records an error and falls through to
                // the next.
                foreach (var ui in nework.GetIPProperties().UnicastAddresses)
                {
                    if (ui.Address.AddressFamily != AddressFamily.InterNetwork)
                    {
                        continue;
                    }
                    
                    try
                    {
                        DoRequest(ui.Address);
                        break;
                    }
                    catch (SocketException exc)
                    {
                        AddError(scanFinishedEventArgs, ui.Address, exc);
                    }  
                }
                
                if (_abortRequest)
                {
                    break;
                }
            }

            // eot
            OnRequestDevFinished(scanFinishedEventArgs);
        }

        /// <summary>
        /// One failure marks the whole scan as Error even when other addresses succeed; for
        /// example, if interface A throws and interface B completes, Result is Error with one
        /// message.
        /// </summary>
        private void AddError(EthScanFinishedEventArgs scanFinishedEventArgs, IPAddress address, SocketException exc)
        {
            scanFinishedEventArgs.Result = EthScanResult.Error;
            string errMessage = string.Format("IP {0}\r\nError {1}\r\n{2}\r\n", 
                                             address.ToString(), 
                                             exc.ErrorCode, 
                                             exc.Message);
            scanFinishedEventArgs.ErrMessage.Add(errMessage);
        }

        private void DoRequest(IPAddress localIp)
        {
            int requestCount = 0;
            byte[] txBytes = Encoding.GetEncoding(CODE_PAGE).GetBytes(BroadcastRequest);
            IPEndPoint ipEndPointRx = new IPEndPoint(localIp, _rxPort);

            LogMsg.Add(string.Format("Request Local Interface {0}", ipEndPointRx.ToString()));
                        
            // Binding to the fixed receive port throws a SocketException if the port is already
            // taken, which DoRequestThread records as an error for this address.
            using (var udpClient = new UdpClient(ipEndPointRx))
            {
                // An empty TargetAddress sends to the limited broadcast address 255.255.255.255.
                IPAddress targetIp = string.IsNullOrEmpty(TargetAddress) ? IPAddress.Broadcast : IPAddress.Parse(TargetAddress);
                IPEndPoint ipEndPointTx = new IPEndPoint(targetIp, _txPort);
                // Receive overwrites this endpoint with the sender of each datagram, which is then
                // logged.
                IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                 
                while (requestCount < Retry)
                {
                    requestCount++;
                    udpClient.Send(txBytes, txBytes.Length, ipEndPointTx);

                    // Replies are read only after the fixed wait; the inner loop then drains every
                    // datagram already queued before the next send.
                    Thread.Sleep(2000);
                    while (udpClient.Available > 0)
                    {
                        byte[] rxBytes = udpClient.Receive(ref remote);
                        LogMsg.Add(string.Format("Response from {0}", remote.ToString()));
                                              
                        HandleResponse(rxBytes);
                    }
                }           
            }
        }
        
        /// <summary>
        /// Decodes the reply and lets the shared parser validate it; on success its Response
        /// property, read right after Parse, is raised as DevResponseEvent, otherwise only a log
        /// entry is written.
        /// </summary>
        private void HandleResponse(byte[] rxBytes)
        {
            string rxString = Encoding.GetEncoding(CODE_PAGE).GetString(rxBytes);
            bool parseResult = ResponseParser.Parse(rxString);

            if (parseResult)
            {
                OnDevResponseEvent(ResponseParser.Response);
            }
            else
            {
                LogMsg.Add("Invalid Response!");                            
            }
        }
                
        #endregion 
    }
}
