/*
 * Supplies the Ethernet settings for one gateway entry. Its port range and default port depend on
 * the selected network protocol, and HTTP is the only one allowed. Polling is bounded below at 10
 * seconds, and that bound is also the default. URLs are built for HTTP requests to a fixed RPC
 * path. The constructor selects the Ethernet interface, and the field initializer starts the
 * network protocol at HTTP.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{

    /// <summary>
    /// Catalogue entry for the Pelmeto Ethernet gateway: one Ethernet interface, one solar
    /// protocol and HTTP as the only network protocol.
    /// </summary>
    class PelmetoEthConvInv : SolarInverter, IEthernetInverter
    {
        /// <summary>
        /// Lower bound for the poll interval. DefUpdateTimeSec returns it too, so the default is
        /// the fastest allowed rate.
        /// </summary>
        public const int MIN_UPDATE_TIME_SEC = 10;
        public static readonly SolarDisplayConfigurator.InverterInterfaceType[] myInterfaces =
            new SolarDisplayConfigurator.InverterInterfaceType[] {	
                            SolarDisplayConfigurator.InverterInterfaceType.Ethernet};

        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] {
                            	SolarProtocolType.PelmetoEthV1 };

        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] {
							NetworkProtocolType.HTTP };

        public const string IP_ADR = "192.168.0.130";
        private const string myName = "Pelmeto Ethernet Gateway";
        /// <summary>
        /// Starts at HTTP, the sole table entry, so the port getters work before the setter is ever
        /// called.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol = myNetProtocols[0];

        public PelmetoEthConvInv(List<SolarInverter> list)
            : base( myName, list )
        {            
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


        public NetworkProtocolType[] SupportedNetProtocols
        {
            get { return myNetProtocols; }
        }


        public NetworkProtocolType DefNetProtocol
        {
            get { return myNetProtocols[0]; }
        }


        public NetworkProtocolType SelectedNetProtocol
        {
            get { return _selectedNetProtocol; }
            set {

                // Only HTTP is in the table, so any other value throws. The field can therefore
                // never hold a protocol that the port getters reject.
                if (Array.IndexOf(myNetProtocols, value) < 0)
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");

                _selectedNetProtocol = value;
            }

        }

        /// <summary>
        /// HTTP allows ports 80 to 65535, with 80 as the default below. The else branches in these
        /// getters are reached only for values the setter refuses.
        /// </summary>
        public int MinNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                    return 80;
                else
                    throw new NotSupportedException();
            }
        }

        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                    return 65535;
                else
                    throw new NotSupportedException();
            }
        }

        public int DefNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                    return 80;
                else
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

        /// <summary>
        /// Returns the minimum, so the default poll interval is 10 seconds.
        /// </summary>
        public int DefUpdateTimeSec
        {
            get { return MinUpdateTimeSec; }
        }

        public string DefIpAdr
        {
            get { return IP_ADR; }
        }


            

        /// <summary>
        /// Instance entry point that delegates to the static Url, so both paths build the same
        /// string.
        /// </summary>
        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }


            
        
        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            if (netProtocol == NetworkProtocolType.HTTP)
                return "http://" + hostName + ":" + port.ToString() + "/cgi-bin/rpc";
            else
                return hostName;
        }

    }
}
