/*
 * Describes SolarEdge inverters as an Ethernet device polled with SunSpecModbusTcp over MODBUS.
 * The constructor publishes the single Ethernet entry to the SolarInverter base and selects it.
 * SelectedInterfaceChanged sets the one-entry protocol table and its default. The port range
 * 1–65535 and the default 502 are available only while SelectedNetProtocol is MODBUS; other values
 * make those getters throw NotSupportedException. The defaults are unit ID 1 and an update
 * interval of at least 10 seconds.
 */
namespace SolarDisplayConfigurator.Inverter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SolarDisplayConfigurator.Protocol;

    /// <summary>
    /// Inverter: SolarEdge
    /// </summary>
    public class SolarEdgeInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        /// <summary>
        /// The only entry, so the constructor selects Ethernet.
        /// </summary>
        public readonly static InverterInterfaceType[] myInterfaces = new InverterInterfaceType[1]
        {
            InverterInterfaceType.Ethernet
        };

        /// <summary>
        /// Same SunSpec protocol as the SMA STP and Inverter Manager classes; index 0 is the
        /// default.
        /// </summary>
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.SunSpecModbusTcp };
        /// <summary>
        /// Checked by the SelectedNetProtocol setter; index 0 is DefNetProtocol.
        /// </summary>
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };

        public const int TCP_PORT = 502; // Default TCP/IP Port
        public const int MIN_UPDATE_TIME_SEC = 10; // kürzeste Zeitraffer-Einstellung this inverter type
        public const string IP_ADR = "0.0.0.0"; // Default IP address
        private const string myName = "SolarEdge";
        /// <summary>
        /// Holds the enum default until assigned through SelectedNetProtocol.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public SolarEdgeInv(List<SolarInverter> list) : base(myName, list)
        {
            // Assigned ahead of SelectedInterface so the selection has its table.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            // Always the same table, as Ethernet is the only interface.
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
                // Anything but MODBUS throws here and the previous value is kept.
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
                // Lower port bound is 1 under MODBUS.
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
                    // Returns 502 for MODBUS.
                    return TCP_PORT;
                }

                throw new NotSupportedException();
            }
        }

        public bool RequestRequired => true;


        public int MinUpdateTimeSec => MIN_UPDATE_TIME_SEC;

        /// <summary>
        /// New settings start at the 10-second minimum.
        /// </summary>
        public int DefUpdateTimeSec => MinUpdateTimeSec;

        public string DefIpAdr => IP_ADR;

		/// <summary>
		/// Default Modbus unit identifier is 1.
		/// </summary>
		public int DefUnitID => 1;

		public  string GetUrl(NetworkProtocolType netProtocol, string hostName,
			int port) { return Url(netProtocol, hostName, port); }

		public static string Url(NetworkProtocolType netProtocol,
			string hostName, int port)
		{
			// The result is hostName alone; protocol and port are not appended.
			return hostName;
		}

		#endregion
	}
}
