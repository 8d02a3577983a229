using DALNOVAN.IO;

namespace DALNOVAN.AppData
{
    /// <summary>
    /// One device's reply to the UDP device search, as read by EthDevSearchResponseParser.
    /// </summary>
    internal class EthDevSearchEventArgs : BroadcastDevResponseEventArgs
    {
        public EthDevSearchEventArgs(string info, string ipAdr)
        {
            Info = info;
            IpAdr = ipAdr;
        }

        public string SubnetMask { get; set; }
        public string Gateway { get; set; }
        public string Dns1 { get; set; }
        public string Dns2 { get; set; }
        public string MacAdr { get; set; }
        public bool DHCP { get; set; }
        public int TcpPortTunnel { get; set; }
        public int TcpPortEthConfig { get; set; }
        /// <summary>
        /// Full CPU version text, e.g. "DALNOVAN 2.04.00 Mar 3 2019"; VerEth has three parts.
        /// </summary>
        public string VerCpu { get; set; }
        public string VerEth { get; set; }
        public int DevId { get; set; }
        /// <summary>
        /// Empty for a display, "GTY_S0" for a gateway.
        /// </summary>
        public string DevType { get; set; }
        public bool AmbientEnabled { get; set; }
    }
}
