/*
 * Describes an Ethernet-only entry that uses the MaxComm solar protocol over TCP, where only the
 * port settings are defined. The constructor selects Ethernet and sets the network protocol to its
 * default, TCP, so the port getters work right after construction. RequestRequired is false. The
 * poll-interval, default-address and URL members all throw NotSupportedException, so callers must
 * not read them for this entry.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{

    class SolarMaxInv : SolarInverter, IEthernetInverter
    {
        /// <summary>
        /// Default TCP port, reached only through DefNetPort.
        /// </summary>
        private const int TCP_PORT = 12345;
        public static readonly SolarDisplayConfigurator.InverterInterfaceType[] myInterfaces =
            new SolarDisplayConfigurator.InverterInterfaceType[] {
                            SolarDisplayConfigurator.InverterInterfaceType.Ethernet };

        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] {
                            	SolarProtocolType.MaxComm};

        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] {
							NetworkProtocolType.TCP };

        private const string myName = "SolarMax";
        private NetworkProtocolType _selectedNetProtocol;

        public SolarMaxInv(List<SolarInverter> list)
            : base( myName, list )
        {            
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
            // Sets TCP explicitly so the field holds a value the port getters accept. Without this
            // line it would keep the enum's default value.
            SelectedNetProtocol = DefNetProtocol;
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
        /// Defers to the base class, so support for external sensors follows the base
        /// implementation.
        /// </summary>
        public override bool ExtSensorSupported()
        {
            return base.ExtSensorSupported();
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

                // Only TCP is accepted. Any other value throws before the field is written.
                if (Array.IndexOf(myNetProtocols, value) < 0)
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");

                _selectedNetProtocol = value;
            }

        }

        public int MinNetPort
        {
            get
            {
                // With TCP the allowed range is 1024 to 65535, and DefNetPort returns TCP_PORT.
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
            get { return false; }
        }

        /// <summary>
        /// No poll interval is defined for this entry, so reading this or the default throws.
        /// </summary>
        public int MinUpdateTimeSec
        {
            get { throw new NotSupportedException(); }
        }

        public int DefUpdateTimeSec
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// No default address exists, so the user must supply one.
        /// </summary>
        public string DefIpAdr
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Throws for every argument, and this class has no static Url counterpart.
        /// </summary>
        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            throw new NotSupportedException();
        }

    }
}
