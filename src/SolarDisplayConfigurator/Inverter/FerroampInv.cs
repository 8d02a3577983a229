/*
 * Describes the Ferroamp model for the configurator as an Ethernet-only inverter that offers a
 * single solar protocol, FerroampModbusTcp, over Modbus. Construction selects the one supported
 * interface, and the SelectedInterfaceChanged override publishes the solar protocol list and its
 * default. The Modbus TCP members return fixed limits and defaults, and the port values depend on
 * the selected network protocol.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.Inverter
{
    /// <summary>
    /// Ferroamp
    /// </summary>
    internal class FerroampInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        public readonly static InverterInterfaceType[] myInterfaces = new InverterInterfaceType[]
            {
				InverterInterfaceType.Ethernet
			};

        private const string myName = "Ferroamp";

        /// <summary>
        /// This array holds one entry, so the only selectable solar protocol is also the default.
        /// </summary>
        private readonly static SolarProtocolType[] mySolarProtocols = new SolarProtocolType[]
        {
            SolarProtocolType.FerroampModbusTcp,

        };

        private readonly static NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[]
        {
            NetworkProtocolType.MODBUS
        };

        public const int TCP_PORT = 502;
        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";

        public FerroampInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            // myInterfaces has a single element, so index 0 is the only interface there is to
            // select.
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            _defSolarProtocol = mySolarProtocols[0];
        }

        /// <summary>
        /// No state in this class depends on the chosen solar protocol, so this override does
        /// nothing.
        /// </summary>
        protected override void SelectedSolarProtocolChanged()
        {
        }

        public override bool ExtSensorSupported()
        {
            return false;
        }

        #region IEthernetInverter

        #region IModbusTcpInverter

        public NetworkProtocolType[] SupportedNetProtocols
        {
            get { return myNetProtocols; }
        }

        public NetworkProtocolType DefNetProtocol
        {
            get { return myNetProtocols[0]; }
        }

        NetworkProtocolType _selectedNetProtocol;

        public NetworkProtocolType SelectedNetProtocol
        {
            get { return _selectedNetProtocol; }
            set
            {
                // Accepts only values in myNetProtocols, which means MODBUS. Any other value
                // throws ArgumentOutOfRangeException before the field changes.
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
                // Port 502 is the default only for MODBUS. All three port getters throw
                // NotSupportedException for any other selection.
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    return TCP_PORT;
                }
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
            // Returns the minimum, so the default interval is also 10 seconds.
            get { return MinUpdateTimeSec; }
        }

        public string DefIpAdr
        {
            get { return IP_ADR; }
        }

        /// <summary>
        /// Each inverter class returns its own fixed unit ID, and this one offers 2.
        /// </summary>
        public int DefUnitID
        {
            get { return 2; }
        }

        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            // Gives instance access to the static Url method for callers that work through the
            // interface.
            return Url(netProtocol, hostName, port);
        }

        /// <summary>
        /// The URL is just the host name, and the protocol and port are ignored. For example,
        /// Url(MODBUS, "ferro", 502) returns "ferro".
        /// </summary>
        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return hostName;
        }


        #endregion IModbusTcpInverter






        #endregion
    }
}
