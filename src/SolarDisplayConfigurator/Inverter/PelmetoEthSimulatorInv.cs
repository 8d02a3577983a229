using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    class PelmetoEthSimulatorInv : SolarInverter, IEthernetInverter
    {
        /// <summary>
        /// One element holding the enum's default value, which serves as both the supported list
        /// and the selection.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[1];
        /// <summary>
        /// Also one element at the enum's default value, so the default solar protocol is that
        /// value rather than a named member.
        /// </summary>
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[1];
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.EthSim };
        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "127.0.0.1";
        private const string myName = "Pelmeto Ethernet Simulator";
        /// <summary>
        /// Keeps the enum's default value until the setter is called.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public PelmetoEthSimulatorInv(List<SolarInverter> list) : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            // Index 0 is the only entry in the default-valued array above.
            _defSolarProtocol = mySolarProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {
        }

        public override bool ExtSensorSupported()
        {
            return false;
        }

        public NetworkProtocolType[] SupportedNetProtocols
        {
            get
            {
                return myNetProtocols;
            }
        }

        public NetworkProtocolType DefNetProtocol
        {
            get
            {
                return myNetProtocols[0];
            }
        }

        public NetworkProtocolType SelectedNetProtocol
        {
            get
            {
                return _selectedNetProtocol;
            }

            set
            {
                // Only EthSim is accepted. Any other value throws ArgumentOutOfRangeException and
                // the stored selection is kept.
                if (!myNetProtocols.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }

        public int MinNetPort
        {
            get
            {
                // These port getters test for EthSim, not MODBUS, and throw NotSupportedException
                // for anything else.
                if(SelectedNetProtocol ==NetworkProtocolType.EthSim)
                    return 1;
                throw new NotSupportedException();
            }
        }

        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.EthSim)
                    return 65535;
                throw new NotSupportedException();
            }
        }

        public int DefNetPort
        {
            get
            {
                // The default port equals MinNetPort, which is 1.
                if (SelectedNetProtocol == NetworkProtocolType.EthSim)
                    return 1;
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
            get { return MinUpdateTimeSec; }
        }


        public string DefIpAdr
        {
            get { return IP_ADR; }
        }

        public int DefUnitID
        {
            // Present even though this class does not implement IModbusTcpInverter.
            get { return 1; }
        }


        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }

        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return hostName;
        }

    }
}
