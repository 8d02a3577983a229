/*
 * Describes the Huawei Smart Logger as a selectable device with one Ethernet interface, one solar
 * protocol (HuaweiModbusTcp) and one network protocol (MODBUS), plus fixed defaults for port,
 * update interval, IP address and unit ID. The constructor hands its interface table to the
 * SolarInverter base and selects the only entry. SelectedInterfaceChanged then publishes the
 * protocol table and its default. The port range and default port are read through
 * SelectedNetProtocol, so that property must hold MODBUS before they are queried, or they throw
 * NotSupportedException.
 */
namespace SolarDisplayConfigurator.Inverter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SolarDisplayConfigurator.Protocol;

    /// <summary>
    /// Inverter: Huawei Smart Logger
    /// </summary>
    class HuaweiSmartLoggerInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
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
        /// Single-entry table; SelectedInterfaceChanged uses index 0 as the default solar protocol.
        /// </summary>
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[]{SolarProtocolType.HuaweiModbusTcp};
        /// <summary>
        /// Acts as the whitelist for the SelectedNetProtocol setter and as the source of
        /// DefNetProtocol.
        /// </summary>
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };

        public const int TCP_PORT = 502; // Default TCP/IP Port
        public const int MIN_UPDATE_TIME_SEC = 10; // kürzeste Zeitraffer-Einstellung this inverter type
        public const string IP_ADR = "0.0.0.0"; // Default IP address
        private const string myName = "Huawei Smart Logger";
        /// <summary>
        /// Holds the enum's default value until the SelectedNetProtocol setter assigns it; the
        /// constructor does not set it.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public HuaweiSmartLoggerInv(List<SolarInverter> list) : base(myName, list)
        {
            // The supported table is stored before SelectedInterface is assigned, so the selection
            // is made with the table already in place.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            // With only Ethernet offered, the choice of interface does not matter and the same
            // table is installed every time.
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
                // A value other than MODBUS throws here and leaves the stored protocol unchanged.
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
                // For MODBUS, every port from 1 to 65535 is accepted.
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

        public bool RequestRequired => true;


        public int MinUpdateTimeSec => MIN_UPDATE_TIME_SEC;

        /// <summary>
        /// The default interval equals the shortest one, so a new configuration polls every 10
        /// seconds.
        /// </summary>
        public int DefUpdateTimeSec => MinUpdateTimeSec;

        public string DefIpAdr => IP_ADR;

        /// <summary>
        /// Default Modbus unit identifier for this device is 0, unlike the 1 that several other
        /// Modbus devices here use.
        /// </summary>
        public int DefUnitID => 0;

		public  string GetUrl(NetworkProtocolType netProtocol, string hostName,
			int port) { return Url(netProtocol, hostName, port); }

		public static string Url(NetworkProtocolType netProtocol,
			string hostName, int port)
		{
			// Returns hostName as given and ignores protocol and port; host "logger" with port 502
			// yields "logger".
			return hostName;
		}

		#endregion
	}
}
