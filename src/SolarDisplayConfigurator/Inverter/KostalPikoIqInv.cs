/*
 * Describes a Modbus/TCP inverter source to the configurator using fixed values: one interface,
 * the KostalPikoIqModbusTcp solar protocol, the MODBUS network protocol, port 1502, a 10 second
 * minimum poll and unit ID 71. Construction registers the one-entry interface list and selects it.
 * SelectedInterfaceChanged publishes the solar protocol list and its default, and the port getters
 * depend on the selected network protocol.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    class KostalPikoIqInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        /// <summary>
        /// A single element with the enum's default value, serving as both the supported list and
        /// the selected interface.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[1];
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.KostalPikoIqModbusTcp };
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };
        public const int TCP_PORT = 1502;
        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";
        private const string myName = "Kostal Piko IQ / Plenticore";
        /// <summary>
        /// The constructor does not assign this, so it keeps the enum's default value until the
        /// setter runs.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public KostalPikoIqInv(List<SolarInverter> list) : base(myName, list)
        {
            // The supported list is stored first, so it is in place when SelectedInterface is
            // assigned.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            _defSolarProtocol = mySolarProtocols[0];
        }

        /// <summary>
        /// Nothing here varies with the solar protocol, so there is no state to refresh.
        /// </summary>
        protected override void SelectedSolarProtocolChanged()
        {
        }

        public override bool ExtSensorSupported()
        {
            return false;
        }

        public NetworkProtocolType[] SupportedNetProtocols
        {
            get
            {
                return myNetProtocols;
            }
        }

        public NetworkProtocolType DefNetProtocol
        {
            get
            {
                // Reads the first and only entry, so the default is MODBUS.
                return myNetProtocols[0];
            }
        }

        public NetworkProtocolType SelectedNetProtocol
        {
            get
            {
                return _selectedNetProtocol;
            }

            set
            {
                // Contains scans the one-entry array, so only MODBUS is accepted. Anything else
                // throws ArgumentOutOfRangeException before the field changes.
                if (!myNetProtocols.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }


        public int MinNetPort
        {
            get
            {
                // Ports 1 through 65535 cover every TCP port number. A non-MODBUS selection throws
                // NotSupportedException here and in the two getters below.
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                    return 1;
                throw new NotSupportedException();
            }
        }

        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                    return 65535;
                throw new NotSupportedException();
            }
        }

        public int DefNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                    return TCP_PORT;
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

        public int DefUpdateTimeSec
        {
            // Starts new configurations at the minimum of 10 seconds.
            get { return MinUpdateTimeSec; }
        }


        public string DefIpAdr
        {
            get { return IP_ADR; }
        }

        public int DefUnitID
        {
            // One below the 72 used by KostalPikoCiInv.
            get { return 71; }
        }


        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }

        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            // Ignores protocol and port and returns hostName as given. For example,
            // "inverter.local" with port 1502 stays "inverter.local".
            return hostName;
        }

    }
}
