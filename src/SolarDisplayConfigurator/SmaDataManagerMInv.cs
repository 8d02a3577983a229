/*
 * Describes the SMA Data Manager M as an inverter choice reached over LAN/WLAN, with Modbus as its
 * only solar protocol and its only network protocol. Each option list holds a single entry, so
 * every default is that entry. A network-protocol selection is checked against its list, and the
 * port range and default port are given only while Modbus is selected. Polling needs explicit
 * requests at least ten seconds apart, and the URL is simply the host name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALNOVAN.Solar.Inverter;
using DALNOVAN.Solar.Protocol;

namespace SolarDisplayConfigurator
{
    class SmaDataManagerMInv : SolarInverter, IEthernetInverter
    {
        public const int TCP_PORT = 502;
        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";

        public static readonly InverterInterfaceType[] myInterfaces = { InverterInterfaceType.LAN_WLAN };
        private static readonly SolarProtocolType[] mySolarProtocols = { SolarProtocolType.SmaDataManagerMModbus };
        private static readonly NetworkProtocolType[] myNetProtocols = { NetworkProtocolType.MODBUS };
        private const string myName = "SMA Data Manager M";

        // aktuell gewuenschtes Netwerkprotokoll
        private NetworkProtocolType _selectedNetProtocol;
         
        /// <summary>
        /// Hands the fixed device name and the shared inverter list to the base class, then offers
        /// LAN/WLAN as the only interface and selects it.
        /// </summary>
        public SmaDataManagerMInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            // als Default das erste Element waehlen, diese Wahl kann spaeter
            // yb der Eingabeschnittstelle geaendert werden.
            SelectedInterface = myInterfaces[0];
        }

        /// <summary>
        /// Whichever interface is chosen, the solar protocol list is reset to the single Modbus
        /// entry, which also becomes the default.
        /// </summary>
        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            _defSolarProtocol = mySolarProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {
            // nothing to do
        }

        public override bool ExtSensorSupported()
        {
            return false;
        }

        // IEthernetInverter

        public NetworkProtocolType[] SupportedNetProtocols
        {
            get { return myNetProtocols; }
        }

        public NetworkProtocolType DefNetProtocol
        {
            get { return myNetProtocols[0]; }
        }

        public NetworkProtocolType SelectedNetProtocol
        {
            get
            {
                return _selectedNetProtocol;
            }

            set
            {
                // Any value outside myNetProtocols is rejected, so only MODBUS is accepted; on
                // rejection the stored selection keeps its previous value.
                if (!myNetProtocols.Contains(value))
                {
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                }
                _selectedNetProtocol = value;
            }
        }

        /// <summary>
        /// For Modbus the port may be anything from 1 to 65535. Any other selected protocol throws
        /// NotSupportedException, and so do MaxNetPort and DefNetPort.
        /// </summary>
        public int MinNetPort
        {
            get 
            {
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    return 1;
                }
                throw new NotSupportedException();
            }
        }

        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    return 65535;
                }
                throw new NotSupportedException();
            }
        }

        public int DefNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    return TCP_PORT;
                }
                throw new NotSupportedException();
            }
        }

        public bool RequestRequired
        {
            get { return true; }
        }

        public int MinUpdateTimeSec
        {
            get { return MIN_UPDATE_TIME_SEC; }
        }

        /// <summary>
        /// The default equals the minimum, so a new setup polls every 10 seconds.
        /// </summary>
        public int DefUpdateTimeSec
        {
            get { return MinUpdateTimeSec; }
        }

        public string DefIpAdr
        {
            get { return IP_ADR; }
        }

        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }

        /// <summary>
        /// Protocol and port are ignored and the host name comes back unchanged, e.g. ("inverter",
        /// 502) gives "inverter".
        /// </summary>
        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return hostName;
        }
    }
}
