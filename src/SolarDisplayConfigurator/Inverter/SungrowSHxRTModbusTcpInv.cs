/*
 * Describes an Ethernet-only inverter type read over Modbus/TCP with the SungrowSHxRTModbusTcp
 * solar protocol. Construction selects the sole interface, and SelectedInterfaceChanged fills in
 * the single supported solar protocol and its default. External sensor support is reported as
 * false. The network members depend on SelectedNetProtocol, which accepts only MODBUS. With it
 * selected, the port range is 1 to 65535 and the default port is 502; any other value makes the
 * port getters throw NotSupportedException.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    internal class SungrowSHxRTModbusTcpInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        public const int TCP_PORT = 502; // has to be 502 by standard

        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";

        private const string myName = "Sungrow SHxRT";

        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.Ethernet };
        /// <summary>
        /// A single entry, so index 0 in SelectedInterfaceChanged is always SungrowSHxRTModbusTcp.
        /// </summary>
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.SungrowSHxRTModbusTcp };
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };

        /// <summary>
        /// Holds the enum default until SelectedNetProtocol is assigned; only MODBUS can be
        /// assigned.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public SungrowSHxRTModbusTcpInv(List<SolarInverter> list) : base(myName, list)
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
                // Rejects any value outside myNetProtocols with ArgumentOutOfRangeException,
                // naming SelectedNetProtocol as the parameter.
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
                // For MODBUS the lower bound is 1, the upper bound 65535 and the default 502.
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
                // The default equals the 10-second minimum.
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
        /// netProtocol and port are ignored, so the returned address is the host alone; "myhost"
        /// with any port gives "myhost".
        /// </summary>
        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return hostName;
        }

        /// <summary>
        /// Fixed default unit ID of 1 for this type.
        /// </summary>
        public int DefUnitID => 1;
    }
}
