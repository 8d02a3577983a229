/*
 * Describes SMA STP series inverters as an Ethernet device read with SunSpecModbusTcp over MODBUS.
 * The constructor gives the SolarInverter base the single interface entry and selects it.
 * SelectedInterfaceChanged fills the protocol table and its default. Port bounds 1–65535 and the
 * default port 502 are returned only while SelectedNetProtocol is MODBUS; other values make those
 * getters throw NotSupportedException. The defaults are a 10-second interval and unit ID 126.
 */
namespace SolarDisplayConfigurator.Inverter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SolarDisplayConfigurator.Protocol;

    /// <summary>
    /// Inverter: SMA STP Series
    /// </summary>
    class SmaStpInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        /// <summary>
        /// The only entry, so the constructor selects Ethernet.
        /// </summary>
        public readonly static InverterInterfaceType[] myInterfaces = new InverterInterfaceType[1]
        {
            InverterInterfaceType.Ethernet
        };

        /// <summary>
        /// One SunSpec entry; SelectedInterfaceChanged uses index 0 as the default.
        /// </summary>
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.SunSpecModbusTcp };
        /// <summary>
        /// Source for DefNetProtocol and whitelist for the setter.
        /// </summary>
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };

        public const int TCP_PORT = 502; // Default TCP/IP Port
        public const int MIN_UPDATE_TIME_SEC = 10; // kürzeste Zeitraffer-Einstellung this inverter type
        public const string IP_ADR = "0.0.0.0"; // Default IP address
        private const string myName = "SMA STP Series";
        /// <summary>
        /// Keeps the enum default until SelectedNetProtocol is assigned.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public SmaStpInv(List<SolarInverter> list) : base(myName, list)
        {
            // The table is assigned before the selection so SelectedInterface refers to it.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            // With only Ethernet available, the interface does not influence the table.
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
                // Rejects every value but MODBUS without changing the stored one.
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
                // MODBUS ports start at 1.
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
                // The ceiling is 65535 for MODBUS.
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
                    // Returns 502 when MODBUS is selected.
                    return TCP_PORT;
                }

                throw new NotSupportedException();
            }
        }

        public bool RequestRequired => true;


        public int MinUpdateTimeSec => MIN_UPDATE_TIME_SEC;

        /// <summary>
        /// The default interval equals the 10-second floor.
        /// </summary>
        public int DefUpdateTimeSec => MinUpdateTimeSec;

        public string DefIpAdr => IP_ADR;

		// laut SMA sind 126 und 125 möglich
		public int DefUnitID => 126;


		public  string GetUrl(NetworkProtocolType netProtocol, string hostName,
			int port) { return Url(netProtocol, hostName, port); }

		public static string Url(NetworkProtocolType netProtocol,
			string hostName, int port)
		{
			// Returns hostName unchanged, so "stp" with port 502 yields "stp".
			return hostName;
		}

		#endregion
	}
}
