/*
 * Describes an Ethernet-only inverter type read over Modbus/TCP with the UnipoinModbusTcp solar
 * protocol. The constructor picks the only interface, and SelectedInterfaceChanged supplies the
 * single solar protocol as the supported list and the default. Network settings depend on
 * SelectedNetProtocol, which accepts only MODBUS. That selection gives ports 1 to 65535 with
 * default 502, while any other stored value makes the port getters throw NotSupportedException.
 * URL, polling interval, IP default and unit ID are constants.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    internal class UnipoinInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        public const int TCP_PORT = 502; // has to be 502 by standard

        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";

        private const string myName = "Unipoin";

        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.Ethernet };
        /// <summary>
        /// A one-entry list, so _defSolarProtocol is always UnipoinModbusTcp.
        /// </summary>
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.UnipoinModbusTcp };
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };

        /// <summary>
        /// Holds the enum default until a value passes the setter, which allows only MODBUS.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public UnipoinInv(List<SolarInverter> list) : base(myName, list)
        {
            // --- one and only supported interface, protocol, etc. ---
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];

            // _supportedSolarProtocols and DefSolarProtocol will be handled in SelectedInterface
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            _defSolarProtocol = mySolarProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {
        }

        public override bool ExtSensorSupported()
        {
            return false;
        }

        // --- IEthernetInverter ---

        public NetworkProtocolType[] SupportedNetProtocols => myNetProtocols;

        public NetworkProtocolType DefNetProtocol => myNetProtocols[0];

        public NetworkProtocolType SelectedNetProtocol
        {
            get
            {
                return _selectedNetProtocol;
            }
            set
            {
                // A value outside myNetProtocols throws ArgumentOutOfRangeException, and the
                // stored selection stays unchanged.
                if (!myNetProtocols.Contains(value))
                {
                    throw new ArgumentOutOfRangeException(nameof(SelectedNetProtocol));
                }

                _selectedNetProtocol = value;
            }
        }

        public int MinNetPort
        {
            get
            {
                // With MODBUS selected, MinNetPort is 1, MaxNetPort 65535 and DefNetPort 502.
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
            get => true;
        }

        public int MinUpdateTimeSec
        {
            get
            {
                return MIN_UPDATE_TIME_SEC;
            }
        }

        public int DefUpdateTimeSec
        {
            get
            {
                // The default is the 10-second minimum.
                return MinUpdateTimeSec;            
            }
        }

        public string DefIpAdr
        {
            get
            {
                return IP_ADR;
            }
        }

        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }

        /// <summary>
        /// The host comes back unchanged and the port is not appended; e.g. "myhost" with 502 gives
        /// "myhost".
        /// </summary>
        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return hostName;
        }

        /// <summary>
        /// Fixed default unit ID of 200 for this type.
        /// </summary>
        public int DefUnitID => 200;
    }
}
