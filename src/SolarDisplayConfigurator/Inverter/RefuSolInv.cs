/*
 * Describes REFUsol 08K-20K inverters reached over Ethernet with the SiemensUss solar protocol
 * over plain TCP rather than Modbus. Interface and protocol tables each hold one entry, so the
 * constructor's selection of Ethernet leaves SelectedInterfaceChanged nothing to choose. Port
 * bounds and the default port hold only while SelectedNetProtocol is TCP and throw
 * NotSupportedException otherwise. Unlike the Modbus devices here, this class offers no unit ID,
 * has a 20-second minimum interval and reports external sensor support.
 */
namespace SolarDisplayConfigurator.Inverter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SolarDisplayConfigurator.Protocol;

    /// <summary>
    ///     Inverter: REFUsol 08K-20K
    /// </summary>
    internal class RefuSolInv : SolarInverter, IEthernetInverter
    {
        /// <summary>
        /// The only entry, so the constructor selects Ethernet.
        /// </summary>
        public readonly static InverterInterfaceType[] myInterfaces = new InverterInterfaceType[1]
        {
			// besser ist wenn RS485
			InverterInterfaceType.Ethernet
        };

        /// <summary>
        /// Single SiemensUss entry; SelectedInterfaceChanged takes index 0 as the default.
        /// </summary>
        private static readonly SolarProtocolType[] mySolarProtocols = 
            new SolarProtocolType[]{SolarProtocolType.SiemensUss};
        /// <summary>
        /// TCP is the only value the SelectedNetProtocol setter accepts.
        /// </summary>
        private static readonly NetworkProtocolType[] myNetProtocols = 
            new NetworkProtocolType[] { NetworkProtocolType.TCP };

        /// <summary>
        /// The default 21062 lies inside the 1024–65535 range that MinNetPort and MaxNetPort
        /// report.
        /// </summary>
        public const int TCP_PORT = 21062; // Default TCP/IP Port
        /// <summary>
        /// Twice the 10-second minimum used by the Modbus devices in this group.
        /// </summary>
        public const int MIN_UPDATE_TIME_SEC = 20; // kürzeste Zeitraffer-Einstellung this inverter type
        public const string IP_ADR = "0.0.0.0"; // Default IP address
        private const string myName = "REFUsol 08K-20K";
        /// <summary>
        /// Holds the enum default until SelectedNetProtocol is assigned; the port getters compare
        /// against TCP.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public RefuSolInv(List<SolarInverter> list) : base(myName, list)
        {
            // Set before SelectedInterface so that the selection has its table.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            _defSolarProtocol = mySolarProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {

        }
        #region IInverter overrides

        /// <summary>
        /// Unlike most Ethernet devices in this group, this one reports external sensor support.
        /// </summary>
        public override bool ExtSensorSupported() { return true; }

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
                // Rejects MODBUS and every other value except TCP, leaving the field untouched.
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
                if (SelectedNetProtocol == NetworkProtocolType.TCP)
                {
                    // The lower bound is 1024 rather than the 1 used for the Modbus devices.
                    return 1024;
                }

                throw new NotSupportedException();
            }
        }

        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.TCP)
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
                if (SelectedNetProtocol == NetworkProtocolType.TCP)
                {
                    // Returns 21062 for TCP.
                    return TCP_PORT;
                }

                throw new NotSupportedException();
            }
        }

        public bool RequestRequired => true;


        public int MinUpdateTimeSec => MIN_UPDATE_TIME_SEC;

        /// <summary>
        /// Defaults to the 20-second minimum.
        /// </summary>
        public int DefUpdateTimeSec => MinUpdateTimeSec;

        public string DefIpAdr => IP_ADR;


        public  string GetUrl(NetworkProtocolType netProtocol, string hostName,
			int port) { return Url(netProtocol, hostName, port); }

		public static string Url(NetworkProtocolType netProtocol,
			string hostName, int port)
		{
			// Returns hostName as given; protocol and port play no part.
			return hostName;
		}

		#endregion
	}
}
