/*
 * Describes an Ethernet entry that uses the SmaRpc solar protocol and can be reached over either
 * HTTP or UDP. Port range, default port and URL form all depend on the selected network protocol.
 * HTTP takes ports from 80 and gets an "/rpc" URL. UDP takes ports from 1024, defaults to UDP_PORT
 * and gets the bare host name. Polling defaults to the 30-second minimum, and external sensors are
 * reported as supported.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{

    class SunnyWebBoxInv : SolarInverter, IEthernetInverter
    {
        /// <summary>
        /// Default port used only while UDP is selected.
        /// </summary>
        public const int UDP_PORT = 34268;
        /// <summary>
        /// Lower bound for the poll interval, also returned as the default.
        /// </summary>
        public const int MIN_UPDATE_TIME_SEC = 30;

        public static readonly SolarDisplayConfigurator.InverterInterfaceType[] myInterfaces =
            new SolarDisplayConfigurator.InverterInterfaceType[] {
                            SolarDisplayConfigurator.InverterInterfaceType.Ethernet };

        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] {
                            	SolarProtocolType.SmaRpc};

        /// <summary>
        /// HTTP is listed first, so DefNetProtocol returns HTTP.
        /// </summary>
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] {
                            NetworkProtocolType.HTTP,
							NetworkProtocolType.UDP };


        public const string IP_ADR = "192.168.0.168";
        private const string myName = "SMA Sunny WebBox";
        /// <summary>
        /// Not initialized here or in the constructor, so it holds default(NetworkProtocolType)
        /// until the setter runs.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public SunnyWebBoxInv(List<SolarInverter> list)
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

        public override bool ExtSensorSupported()
        {
            return true;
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

                // Accepts HTTP or UDP. Any other value throws and leaves the field unchanged.
                if (Array.IndexOf(myNetProtocols, value) < 0)
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");

                _selectedNetProtocol = value;
            }

        }

        /// <summary>
        /// UDP gives a minimum of 1024, and HTTP gives 80. Any other value throws.
        /// </summary>
        public int MinNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.UDP)
                    return 1024;
                else if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                    return 80;
                else
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Both allowed protocols share the upper bound of 65535.
        /// </summary>
        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.UDP)
                    return 65535;
                else if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                    return 65535;
                else
                    throw new NotSupportedException();
            }
        }

        public int DefNetPort
        {
            get {
                // UDP returns UDP_PORT and HTTP returns 80. Both lie within the ranges above.
                if (SelectedNetProtocol == NetworkProtocolType.UDP)
                    return UDP_PORT;
                else if (SelectedNetProtocol == NetworkProtocolType.HTTP)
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

        public int DefUpdateTimeSec
        {
            // Equal to the minimum, so the default poll interval is 30 seconds.
            get { return MinUpdateTimeSec; }
        }

        public string DefIpAdr
        {
            get { return IP_ADR; }
        }
            

        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }


            
        
        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {               
            if (netProtocol == NetworkProtocolType.HTTP)
                return "http://" + hostName + ":" + port.ToString() + "/rpc";
            else
                return hostName;
        }

    }
}
