/*
 * Provides the configurator with fixed Modbus/TCP choices: one default-valued interface, the
 * SmartOneModbusTCP solar protocol, MODBUS as the only network protocol, port 502, a 10 second
 * minimum poll and unit ID 1. The constructor stores the interface list and selects its entry.
 * SelectedInterfaceChanged publishes the solar protocol list and its default. The port getters
 * depend on SelectedNetProtocol being MODBUS.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    class SmartOneVertexInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        /// <summary>
        /// One element at the enum's default value, which is both the supported list and the
        /// selected interface.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[1];
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.SmartOneModbusTCP };
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };
        public const int TCP_PORT = 502;
        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";
        private const string myName = "Smart1 Vertex";
        /// <summary>
        /// Not set in the constructor, so it holds the enum's default until the setter is used.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public SmartOneVertexInv(List<SolarInverter> list) : base(myName, list)
        {
            // Stored first so the list is present when SelectedInterface is assigned.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            // The only entry, SmartOneModbusTCP, becomes the default.
            _defSolarProtocol = mySolarProtocols[0];
        }

        /// <summary>
        /// Nothing in this class depends on the solar protocol, so there is nothing to update.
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
                // Only MODBUS is in the list. Other values throw ArgumentOutOfRangeException and
                // leave the field unchanged.
                if (!myNetProtocols.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }


        public int MinNetPort
        {
            get
            {
                // For MODBUS the range is 1 to 65535 with a default of 502. Any other selection
                // makes these getters throw NotSupportedException.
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
            // The default equals the 10 second minimum.
            get { return MinUpdateTimeSec; }
        }


        public string DefIpAdr
        {
            get { return IP_ADR; }
        }

        public int DefUnitID
        {
            get { return 1; }
        }


        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }

        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            // The result is hostName alone. For example, ("vertex", 502) gives "vertex".
            return hostName;
        }

    }
}
