/*
 * Describes a display found on Ethernet: its network settings are fixed at construction, and only
 * the Ethernet firmware version can be set afterwards. GetComChannel picks the transport. A
 * virtual display gets a file channel. A scanned display whose Ethernet version passes the 3.1.0
 * check, with UDP not switched off, gets a UDP broadcast channel addressed by MAC. Every other
 * display gets a TCP client to its IP address. Within each transport the CPU mode and the Ethernet
 * mode use their own ports or file paths, and any other mode falls back to the base, which returns
 * null.
 */
using DALNOVAN.Evaluation;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Klasse Bereitstellung aller Parameter gefundener Display-Geräte
    /// </summary>
    public class EthDisplay : DisplayDevice
    {
        #region Fields

        private string _ipAdr;
        private string _subnetMask;
        private int _portTunnel;
        private int _portConfig;
        private string _gateway;
        private string _dns1;
        private string _dns2;
        private string _macAdr;

        private bool _dhcp;

        #endregion

        #region Properties

        public string IpAdr
        {
            get { return _ipAdr; }
        }

        public string SubnetMask
        {
            get { return _subnetMask; }
        }

        public int PortTunnel
        {
            get { return _portTunnel; }
        }

        public int PortConfig
        {
            get { return _portConfig; }
        }

        public string Gateway
        {
            get { return _gateway; }
        }

        public string Dns1
        {
            get { return _dns1; }
        }

        public string Dns2
        {
            get { return _dns2; }
        }

        public string MacAdr
        {
            get { return _macAdr; }
        }

        public bool Dhcp
        {
            get { return _dhcp; }
        }

        /// <summary>
        /// Read by IsUdpConfigAvailable; while it is null a scanned display gets TCP, so it must be
        /// set before GetComChannel for UDP to be chosen.
        /// </summary>
        public string VerEth { get; set; }

        #endregion

        #region Constructor

        public EthDisplay(string version, string ipAdr, string subnetMask,
                          int portTunnel, int portConfig, string gateway,
                          string dns1, string dns2, string macAdr,
                          bool dhcp,
                          bool ambientEnabled, DispDetectionType detection)
            : base(version, ambientEnabled, detection)
        {
            _ipAdr = ipAdr;
            _subnetMask = subnetMask;
            _portTunnel = portTunnel;
            _portConfig = portConfig;
            _gateway = gateway;
            _dns1 = dns1;
            _dns2 = dns2;
            _dhcp = dhcp;
            _macAdr = macAdr;
        }

        public override IComChannel GetComChannel(ComMode comMode)
        {
            // A virtual display has no hardware behind it and is served from files instead of the
            // network.
            if (Detection != DispDetectionType.Virtual)
            {
                if (!IsUdpConfigAvailable())
                {
                    // A new client is built on every call, so each caller gets its own channel.
                    TcpClientCom tcpCom = new TcpClientCom() { IpAddress = IpAdr };
                    tcpCom.RxContinueTout = WizardData.TCP_RX_CONTINUE_TOUT;
                    if (comMode == ComMode.Cpu)
                    {
                        // The CPU mode goes through the tunnel port, while the Ethernet mode uses
                        // the configuration port.
                        tcpCom.Port = PortTunnel;
                        return tcpCom;
                    }
                    else if (comMode == ComMode.Eth)
                    {
                        tcpCom.Port = PortConfig;
                        return tcpCom;
                    }
                    else
                    {
                        return base.GetComChannel(comMode);
                    }
                }
                else
                {
                    // The broadcast channel finds the device by MAC address, not IP; its local and
                    // target addresses come from the application settings.
                    DALNOVAN.IO.UdpBroadcastCom udpCom = new DALNOVAN.IO.UdpBroadcastCom() { MacAddr = MacAdr };
                    udpCom.LocalAddress = Properties.Settings.Default.udpLocalAddress;
                    udpCom.TargetAddress = Properties.Settings.Default.udpTargetAddress;
                    udpCom.RxContinueTout = WizardData.UDP_RX_CONTINUE_TOUT;
                    if (comMode == ComMode.Cpu)
                    {
                        // UDP ports are fixed constants per mode rather than values stored on the
                        // device.
                        udpCom.RxPort = WizardData.UDP_CONFIG_CPU_RXPORT;
                        udpCom.TxPort = WizardData.UDP_CONFIG_CPU_TXPORT;
                        return udpCom;
                    }
                    else if (comMode == ComMode.Eth)
                    {
                        udpCom.RxPort = WizardData.UDP_CONFIG_ETH_RXPORT;
                        udpCom.TxPort = WizardData.UDP_CONFIG_ETH_TXPORT;
                        return udpCom;
                    }
                    else
                    {
                        return base.GetComChannel(comMode);
                    }
                }
            }
            else
            {
                // Each mode reads and writes its own fixed configuration file.
                FileCom fileCom = new FileCom();
                if (comMode == ComMode.Cpu)
                {
                    fileCom.FilePath = WizardData.CONFIG_FILE_CPU_PATH;
                    return fileCom;
                }
                else if (comMode == ComMode.Eth)
                {
                    fileCom.FilePath = WizardData.CONFIG_FILE_ETH_PATH;
                    return fileCom;
                }
                else
                {
                    return base.GetComChannel(comMode);
                }
            }
        }

        /// <summary>
        /// Bestimmt, ob die UDP Broadcast Kommunikation für diese Art von Display anzuwenden ist.
        /// </summary>
        /// <returns></returns>
        private bool IsUdpConfigAvailable()
        {
            // Kann nur bei einer neu gefundenen Hardware verwendet werden,
            // da bei einer soc-gelesenen Hardware die UDP Broadcast Device-Info-Daten nicht vorliegen.
            if (Detection != DispDetectionType.Scanned)
            {
                return false;
            }

            // Display version >= 3.1.0 wird gesetzt wenn XCBoard attached
            XC4VersionChecker vchk = new XC4VersionChecker(".");    //Parameter "." ist für den kritischen Fall Init in .NET 4.0
            // Starts false, so a missing Ethernet version keeps TCP.
            bool isUdpConfigAvailable = false;
            if (VerEth != null)
            {
                isUdpConfigAvailable = vchk.Check(VerEth, "3.1.0");
            }

            // Two independent switches, the saved setting and the WizardData flag; either one
            // forces TCP even when the version check passed.
            if (isUdpConfigAvailable == true && Properties.Settings.Default.disableUdpConfig == true)
            {
                isUdpConfigAvailable = false;
            }

            if (isUdpConfigAvailable == true && WizardData.DisableUdpConfig == true)
            {
                isUdpConfigAvailable = false;
            }

            return isUdpConfigAvailable;
        }

        #endregion
    }
}
