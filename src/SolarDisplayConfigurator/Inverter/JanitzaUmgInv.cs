/*
 * Describes the Janitza UMG 509 meter as a selectable device with one Ethernet interface, the
 * JanitzaModbusTcp solar protocol and the MODBUS network protocol. The constructor gives the
 * SolarInverter base the single-entry interface table and selects Ethernet, and
 * SelectedInterfaceChanged installs the matching protocol table and default. The port getters
 * depend on SelectedNetProtocol. They return values only while it is MODBUS and throw
 * NotSupportedException otherwise. The defaults are port 502, a 10-second update interval and unit
 * ID 1.
 */
namespace SolarDisplayConfigurator.Inverter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SolarDisplayConfigurator.Protocol;

    /// <summary>
    /// Inverter: Janitza UMG 509
    /// </summary>
    class JanitzaUmgInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        /// <summary>
        /// The only entry, so index 0 in the constructor is always Ethernet.
        /// </summary>
        public readonly static InverterInterfaceType[] myInterfaces = new InverterInterfaceType[1]
        {
            // besser ist wenn RS485
            InverterInterfaceType.Ethernet
        };

        /// <summary>
        /// Only one solar protocol is listed, so index 0 is both the default and the whole choice.
        /// </summary>
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.JanitzaModbusTcp };
        /// <summary>
        /// Checked by the SelectedNetProtocol setter; DefNetProtocol reads index 0 from it.
        /// </summary>
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };

        public const int TCP_PORT = 502; // Default TCP/IP Port
        public const int MIN_UPDATE_TIME_SEC = 10; // kürzeste Zeitraffer-Einstellung this inverter type
        public const string IP_ADR = "0.0.0.0"; // Default IP address
        private const string myName = "Janitza UMG 509";
        /// <summary>
        /// Keeps the enum default until a caller assigns SelectedNetProtocol, which matters for the
        /// port getters below.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public JanitzaUmgInv(List<SolarInverter> list) : base(myName, list)
        {
            // Assigned before SelectedInterface so that the selection refers to a populated table.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            // Installs the same table whatever the interface, because Ethernet is the only entry.
            _supportedSolarProtocols = mySolarProtocols;
            _defSolarProtocol = mySolarProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {

        }
        #region IInverter overrides

        public override bool ExtSensorSupported() { return false; }

        #endregion

        #region IEthernetInverter implementation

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
                // Anything outside myNetProtocols is refused with an exception and the field keeps
                // its previous value.
                if (!myNetProtocols.Contains(value))
                {
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                }
                _selectedNetProtocol = value;
            }
        }

        public int MinNetPort
        {
            get
            {
                // For MODBUS the lower port bound is 1; another protocol value reaches the throw
                // below.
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
                    // The upper bound is 65535, the largest 16-bit port number.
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
                    // Returns 502 when MODBUS is selected.
                    return TCP_PORT;
                }

                throw new NotSupportedException();
            }
        }

        public bool RequestRequired => true;


        public int MinUpdateTimeSec => MIN_UPDATE_TIME_SEC;

        /// <summary>
        /// The default interval and the shortest interval are both 10 seconds.
        /// </summary>
        public int DefUpdateTimeSec => MinUpdateTimeSec;

        public string DefIpAdr => IP_ADR;

		// laut Janitza sollte es 1 sein
		// jedoch hat es im Adapter als 0 funktioniert
		public int DefUnitID => 1;

		public  string GetUrl(NetworkProtocolType netProtocol, string hostName,
			int port) { return Url(netProtocol, hostName, port); }

		public static string Url(NetworkProtocolType netProtocol,
			string hostName, int port)
		{
			// Only hostName reaches the result; netProtocol and port are accepted and ignored.
			return hostName;
		}

		#endregion
	}
}
