/*
 * Describes an Ethernet-only entry that speaks the SiemensUss solar protocol over plain TCP. Port
 * limits and the default port follow the selected network protocol, which can only be TCP. The
 * default port is TCP_PORT, and the default poll interval equals the 20-second minimum. Apart from
 * its name, it differs from SiemensSinvertPVMInv only in reporting no external sensor support. The
 * URL for any protocol is just the host name.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{

    class SiemensSinvertPVMControlBoxInv : SolarInverter, IEthernetInverter
    {
        /// <summary>
        /// Default port, returned by DefNetPort while TCP is selected.
        /// </summary>
        public const int TCP_PORT = 21062;
        /// <summary>
        /// Lower bound for the poll interval, also returned as the default.
        /// </summary>
        public const int MIN_UPDATE_TIME_SEC = 20;


        public static readonly SolarDisplayConfigurator.InverterInterfaceType[] myInterfaces =
            new SolarDisplayConfigurator.InverterInterfaceType[] {
                            SolarDisplayConfigurator.InverterInterfaceType.Ethernet };

        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] {
                            	SolarProtocolType.SiemensUss};

        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] {
							NetworkProtocolType.TCP };


        public const string IP_ADR = "0.0.0.0";
        private const string myName = "Siemens SINVERT PVM ControlBox";
        /// <summary>
        /// Set neither here nor in the constructor, so it holds default(NetworkProtocolType) until
        /// SelectedNetProtocol is assigned. The port getters throw NotSupportedException for any
        /// value other than TCP.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public SiemensSinvertPVMControlBoxInv(List<SolarInverter> list)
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

        /// <summary>
        /// Overrides the base answer with false, so no external sensor can be configured for this
        /// entry.
        /// </summary>
        public override bool ExtSensorSupported()
        {
            return false;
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
            set
            {
                // TCP is the only table entry. Any other value throws and leaves the field
                // unchanged.
                if (Array.IndexOf(myNetProtocols, value) < 0)
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");

                _selectedNetProtocol = value;
            }

        }

        /// <summary>
        /// With TCP the range is 1024 to 65535, so ports below 1024 fall outside the allowed range.
        /// </summary>
        public int MinNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.TCP)
                    return 1024;
                else
                    throw new NotSupportedException();
            }
        }

        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.TCP)
                    return 65535;
                else
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gives TCP_PORT, which lies inside the 1024 to 65535 range above.
        /// </summary>
        public int DefNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.TCP)
                    return TCP_PORT;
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
        /// Equal to the minimum, so the default poll interval is 20 seconds.
        /// </summary>
        public int DefUpdateTimeSec
        {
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
        
        /// <summary>
        /// Ignores both protocol and port and returns the host name exactly as passed. The port
        /// must be carried separately by whoever uses the result.
        /// </summary>
        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return hostName;
        }

    }
}
