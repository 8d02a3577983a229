/*
 * Describes an Ethernet-only inverter type read over Modbus/TCP with the RilhevaEpiModbusTcpV4
 * solar protocol. Unlike the other classes here, it is declared public. The constructor selects
 * the only interface, and SelectedInterfaceChanged provides the one solar protocol as both the
 * supported list and the default. The network members depend on SelectedNetProtocol, which accepts
 * only MODBUS: the port range is 1 to 65535 and the default port is 502. URL, polling interval,
 * default IP and unit ID are constants.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    public class CavazzoniInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        public const int TCP_PORT = 502; // has to be 502 by standard

        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";

        private const string myName = "Cavazzoni associati";

        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.Ethernet };
        /// <summary>
        /// A single entry, so _defSolarProtocol in SelectedInterfaceChanged always resolves to
        /// RilhevaEpiModbusTcpV4.
        /// </summary>
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.RilhevaEpiModbusTcpV4 };
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };

        /// <summary>
        /// Keeps the enum default until a value passes the SelectedNetProtocol setter; the port
        /// getters throw NotSupportedException unless it equals MODBUS.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public CavazzoniInv(List<SolarInverter> list) : base(myName, list)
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
                // Membership test against the one-entry list, so any protocol other than MODBUS is
                // rejected with ArgumentOutOfRangeException.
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
                // MinNetPort and MaxNetPort together give 1 to 65535 for MODBUS; no other protocol
                // has a range here.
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
                // Returns the minimum, so the default interval is also 10 seconds.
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
        /// Both protocol and port are ignored, so a host of "myhost" with port 1502 still yields
        /// "myhost"; the port stays a separate setting.
        /// </summary>
        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return hostName;
        }

        /// <summary>
        /// Default unit ID of 11, fixed for this type and not tied to the selected protocol.
        /// </summary>
        public int DefUnitID => 11;
    }
}
