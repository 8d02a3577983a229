using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    internal class EdfCsvInv : SolarInverter, IEthernetInverter
    {
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.Ethernet };
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.EdfCsv };
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.FTP };

        public const int MIN_UPDATE_TIME_SEC = 10;
        /// <summary>
        /// Returned by DefUpdateTimeSec, while MinUpdateTimeSec stays at 10, so the default and the
        /// minimum differ here.
        /// </summary>
        public const int DEF_UPDATE_TIME_SEC = 300; // 5 minutes
        public const string IP_ADR = "0.0.0.0";

        private const string myName = "EDF FTP Server";

        /// <summary>
        /// Holds the enum default until set; because of the setter check, FTP is the only value it
        /// can receive afterwards.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public EdfCsvInv(List<SolarInverter> list) : base(myName, list)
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

        /// <summary>
        /// Returns whatever the base class answers, so external sensor support for this type
        /// follows the base default.
        /// </summary>
        public override bool ExtSensorSupported()
        {
            return base.ExtSensorSupported();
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
                // Only FTP is in myNetProtocols; any other value throws
                // ArgumentOutOfRangeException and leaves the stored selection unchanged.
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
                // The lower bound is 21 rather than 1, so ports 1 to 20 fall outside the reported
                // range.
                if (SelectedNetProtocol == NetworkProtocolType.FTP)
                {
                    return 21;
                }
                throw new NotSupportedException();
            }
        }

        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.FTP)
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
                if (SelectedNetProtocol == NetworkProtocolType.FTP)
                {
                    return 21;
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
                // 300 seconds, while the minimum stays at 10.
                return DEF_UPDATE_TIME_SEC;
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

        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            if (netProtocol == NetworkProtocolType.FTP)
            {
                return "ftp://" + hostName + ":" + port.ToString();
            }

            return hostName;
        }
    }
}
