/*
 * Gives the configurator fixed options for a Modbus/TCP source: one default-valued interface, the
 * PelmetoConfigurableModbusTcp solar protocol, MODBUS as the only network protocol, port 502 and
 * unit ID 1. The constructor stores and selects the interface. SelectedInterfaceChanged publishes
 * the solar protocol list with its first entry as the default. The network protocol selection
 * drives the port range and default port.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    /// <summary>
    /// Pelmeto configurable Modbus/TCP source. It is the only class here with a 5 second minimum
    /// poll time instead of 10.
    /// </summary>
    class PelmetoConfigurableModbusTcpInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        /// <summary>
        /// One element at the enum's default value, which the constructor both lists and selects.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[1];
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.PelmetoConfigurableModbusTcp };
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };
        public const int TCP_PORT = 502;
        public const int MIN_UPDATE_TIME_SEC = 5;
        public const string IP_ADR = "0.0.0.0";
        private const string myName = "Pelmeto Configurable Modbus/TCP";
        /// <summary>
        /// Remains at the enum's default until SelectedNetProtocol is assigned, because the
        /// constructor leaves it alone.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public PelmetoConfigurableModbusTcpInv(List<SolarInverter> list) : base(myName, list)
        {
            // Set before SelectedInterface so the selection happens with the supported list
            // already stored.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            // The supported solar protocols and the default both come from the same one-entry
            // array.
            _supportedSolarProtocols = mySolarProtocols;
            _defSolarProtocol = mySolarProtocols[0];
        }

        /// <summary>
        /// Intentionally empty because no member here depends on the chosen solar protocol.
        /// </summary>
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
                // Rejects every value except MODBUS with ArgumentOutOfRangeException, leaving the
                // previous selection in place.
                if (!myNetProtocols.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }

        public int MinNetPort
        {
            get
            {
                // Returns 1 only while MODBUS is selected; otherwise it throws
                // NotSupportedException, as MaxNetPort and DefNetPort do.
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                    return 1;
                throw new NotSupportedException();
            }
        }

        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                    return 65535;
                throw new NotSupportedException();
            }
        }

        public int DefNetPort
        {
            get
            {
                // Default 502 sits inside the 1 to 65535 range returned above.
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                    return TCP_PORT;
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
            // Matches the minimum, so the default poll interval here is 5 seconds.
            get { return MinUpdateTimeSec; }
        }


        public string DefIpAdr
        {
            get { return IP_ADR; }
        }

        public int DefUnitID
        {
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
