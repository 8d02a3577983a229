using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    // Fronius Datalogger Web  - https://www.fronius.com/~/downloads/Solar%20Energy/User%20Instructions/42%2C0410%2C2225.pdf
    // Fronius WEB API - https://www.fronius.com/~/downloads/Solar%20Energy/Operating%20Instructions/42%2C0410%2C2140%20DATCOM_Solar%20Interface_Operating%20Instructions_UG_FACTORY_EN_AT-L_00068368.pdf

    // Fronius Gen24 - https://www.fronius.com/~/downloads/Solar%20Energy/Operating%20Instructions/42,0410,2012.pdf

    internal class FroniusDataloggerWebInv : SolarInverter, IEthernetInverter
    {
        /// <summary>
        /// Serves as both the minimum and the default polling interval, because DefUpdateTimeSec
        /// returns MinUpdateTimeSec.
        /// </summary>
        public const int MIN_UPDATE_TIME_SEC = 20;
        public const string IP_ADR = "169.254.0.180";

        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.Ethernet };
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.FroniusWeb };
        /// <summary>
        /// Static and single-entry, unlike FroniusDataManagerInv, where the network list is rebuilt
        /// for each solar protocol.
        /// </summary>
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.HTTP };

        private const string myName = "Fronius Datalogger Web";

        /// <summary>
        /// Until a value is assigned through SelectedNetProtocol, this holds the enum default, and
        /// the port getters throw NotSupportedException unless it equals HTTP.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public FroniusDataloggerWebInv(List<SolarInverter> list) : base(myName, list)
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
                // Only HTTP passes; anything else throws ArgumentOutOfRangeException, with the
                // property name as the parameter name.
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
                // The lower bound is 80, so ports 1 to 79 fall outside the reported range.
                if(SelectedNetProtocol == NetworkProtocolType.HTTP)
                {
                    return 80;
                }
                throw new NotSupportedException();
            }
        }

        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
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
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                {
                    return 80;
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
                // Returns the 20-second minimum as the default.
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
            return Url(netProtocol, hostName,port);
        }

        public static string Url(NetworkProtocolType netProtocol, string hostName,int port)
        {
            if(netProtocol == NetworkProtocolType.HTTP)
            {
                return "http://" + hostName + ":" + port.ToString();
            }

            return hostName;
        }
    }
}
