/*
 * Scan drives one short-lived SerialCom per port and rate. ProbePort opens it and hands it a
 * ProbeSource that queues the three probe commands and files each reply under its command text,
 * then blocks until the channel's Eot sets a ManualResetEvent. Any reply timeout aborts the
 * channel, so a silent port costs about one PROBE_RX_TOUT per rate, roughly six seconds over all
 * six rates. ProbePort's result decides whether Scan tries the next rate, while the replies decide
 * whether a SerialXC4ScannerData is recorded; _serialCom exposes the channel in use so Dispose can
 * break a running probe.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace DALNOVAN.IO
{
    /// <summary>
    /// Probes the given serial ports in turn, each at every rate of BaudRates until a device
    /// answers: "ver", then "sys .IdNumber" (checked against DevTypeToScan, "-1" takes every id)
    /// and "sys .EnableAmbient". Each probe waits PROBE_RX_TOUT milliseconds for a reply. Scan
    /// blocks until all ports are done, the scan is aborted or, with AbortAfterFirstFinding, a
    /// device is found; it then raises ScanFinished. LogMsg holds the scanner log.
    /// </summary>
    public class SerialXC4Scanner : IDisposable
    {
        private const int PROBE_RX_TOUT = 1000;
        private const string DEV_TYPE_ALL = "-1";
        /// <summary>
        /// Tried in this order per port; the first rate at which "ver" is answered ends the port,
        /// so 14400 is only reached after the five others stayed silent.
        /// </summary>
        private static readonly int[] BaudRates = { 9600, 19200, 38400, 57600, 115200, 14400 };
        private static readonly string[] ProbeCmds = { "ver", "sys .IdNumber", "sys .EnableAmbient" };

        private SerialCom _serialCom;

        public SerialXC4Scanner(string[] devTypeToScan)
        {
            DevTypeToScan = devTypeToScan;
            FoundDALNOVAN = new List<SerialXC4ScannerData>();
            LogMsg = new List<string>();
        }

        public delegate void FinishedEventHandler(object sender, EventArgs e);
        public event FinishedEventHandler ScanFinished;

        /// <summary>
        /// Checked only before each port starts, so the search stops at the port following a
        /// finding.
        /// </summary>
        public bool AbortAfterFirstFinding { get; set; }
        public bool AbortScan { get; set; }
        public string[] DevTypeToScan { get; set; }
        public List<SerialXC4ScannerData> FoundDALNOVAN { get; set; }
        public List<string> LogMsg { get; private set; }
        public int ScanCount { get; set; }
        /// <summary>
        /// 1-based index of the port being probed.
        /// </summary>
        public int ScanIndex { get; set; }

        public void Scan(string[] scanPorts)
        {
            AbortScan = false;
            FoundDALNOVAN = new List<SerialXC4ScannerData>();
            LogMsg.Clear();
            ScanCount = scanPorts.Length;
            ScanIndex = 0;

            foreach (string port in scanPorts)
            {
                if (AbortScan || (AbortAfterFirstFinding && FoundDALNOVAN.Count > 0))
                {
                    break;
                }

                ScanIndex++;

                foreach (int baudRate in BaudRates)
                {
                    // ProbePort returns true both for a reply and for a port that cannot be
                    // opened, so in either case the remaining rates are skipped; only silence
                    // moves on to the next rate.
                    if (AbortScan || ProbePort(port, baudRate))
                    {
                        break;
                    }
                }
            }

            LogMsg.Add(string.Format("Scan finished, {0} device(s) found", FoundDALNOVAN.Count));
            var handler = ScanFinished;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            // Disconnecting the live channel nulls its port, so the transmission thread's next
            // read fails, the channel raises Eot and the WaitOne in ProbePort returns; AbortScan
            // then stops Scan's loops.
            AbortScan = true;
            SerialCom serialCom = _serialCom;
            if (serialCom != null)
            {
                serialCom.Disconnect();
            }
        }

        /// <summary>
        /// Returns true when a device answered the version request, whether or not its id matched.
        /// </summary>
        private bool ProbePort(string port, int baudRate)
        {
            LogMsg.Add(string.Format("Port {0}, {1} Bd", port, baudRate));
            ProbeSource source = new ProbeSource();
            SerialCom serialCom = new SerialCom() { PortName = port, BaudRate = baudRate, RxContinueTout = PROBE_RX_TOUT };
            _serialCom = serialCom;
            try
            {
                if (!serialCom.Connect())
                {
                    LogMsg.Add("Port not available");
                    return true;
                }

                ManualResetEvent eot = new ManualResetEvent(false);
                serialCom.ComSource = source;
                // The first unanswered request ends the probe.
                serialCom.ReportError += (sender, e) => serialCom.AbortTransmission();
                serialCom.Eot += (sender, e) => eot.Set();
                // If StartTransmission fails, the wait is skipped and the empty Responses lead to
                // "No response" below.
                if (serialCom.StartTransmission())
                {
                    eot.WaitOne();
                }
            }
            finally
            {
                _serialCom = null;
                serialCom.Disconnect();
            }

            string version, id, ambient;
            // Only a version reply counts as an answer; a missing id or ambient reply is logged
            // and matched as an empty string.
            if (!source.Responses.TryGetValue(ProbeCmds[0], out version))
            {
                LogMsg.Add("No response");
                return false;
            }

            source.Responses.TryGetValue(ProbeCmds[1], out id);
            source.Responses.TryGetValue(ProbeCmds[2], out ambient);
            version = version.Trim();
            id = (id ?? "").Trim();
            ambient = (ambient ?? "").Trim();
            LogMsg.Add(string.Format("Version: {0}; Device ID: {1}; Ambient: {2}", version, id, ambient));

            if (IsDevTypeToScan(id))
            {
                // Ambient replies "1" or "true" in any case mark ambient as enabled; anything
                // else, including no reply, counts as disabled.
                bool ambientEnabled = ambient == "1" || string.Equals(ambient, "true", StringComparison.OrdinalIgnoreCase);
                FoundDALNOVAN.Add(new SerialXC4ScannerData(port, baudRate, version, ambientEnabled));
                LogMsg.Add("Device found");
            }
            else
            {
                LogMsg.Add("Device type not scanned for");
            }

            return true;
        }

        private bool IsDevTypeToScan(string id)
        {
            int devId;
            // A numeric id is reduced to its plain form before matching, e.g. "0042" becomes "42",
            // so DevTypeToScan entries must be written without leading zeros; a non-numeric id is
            // compared unchanged.
            if (int.TryParse(id, out devId))
            {
                id = devId.ToString();
            }

            foreach (string devType in DevTypeToScan)
            {
                if (devType == DEV_TYPE_ALL || devType == id)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The probe requests; replies are kept by command.
        /// </summary>
        private class ProbeSource : IComSource
        {
            /// <summary>
            /// Keyed by the command text; the channel passes each reply's text up to the "\r\n&gt;"
            /// marker, so a timed-out command simply has no entry.
            /// </summary>
            public readonly Dictionary<string, string> Responses = new Dictionary<string, string>();
            private readonly List<ComSourceItem> _cmdList = new List<ComSourceItem>();

            public ProbeSource()
            {
                foreach (string cmd in ProbeCmds)
                {
                    _cmdList.Add(new ComSourceItem() { Content = cmd });
                }
            }

            public List<ComSourceItem> CmdList()
            {
                return _cmdList;
            }

            public string TxEndOfTelegram()
            {
                return "\r";
            }

            public string[] RxEndOfTelegram()
            {
                // The channel cuts each reply at this marker; a reply that lacks it counts as a
                // timeout.
                return new string[] { "\r\n>" };
            }

            public bool ResponseHandler(string response, string cmd)
            {
                Responses[cmd] = response;
                return true;
            }
        }
    }
}
