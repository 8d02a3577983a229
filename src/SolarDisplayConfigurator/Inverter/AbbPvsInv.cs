/*
 * Describes one Ethernet-only inverter type that is read over Modbus/TCP with the SunSpecModbusTcp
 * solar protocol, and gives the configurator its fixed choices and defaults. The constructor sets
 * the single supported interface, and the SelectedInterfaceChanged override supplies the one solar
 * protocol and its default. SelectedSolarProtocolChanged has nothing to adjust because there is
 * only one protocol. The port bounds and default port all read SelectedNetProtocol: they answer
 * only for MODBUS and throw NotSupportedException for anything else. Update time, default IP, URL
 * and unit ID are fixed values.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    // https://library.e.abb.com/public/b0153363ce8d4a179fb89e9a23347679/3AXD10000596668%20REJ603_REJ63x%20User%20Manual%20RevJ_EN.pdf

    internal class AbbPvsInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        public const int TCP_PORT = 502; // has to be 502 by standard

        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";

        private const string myName = "ABB PVS";

        /// <summary>
        /// Public and static so the list can be read without an instance; the constructor assigns
        /// this same array reference to _supportedInterfaces, it does not copy it.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.Ethernet };
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.SunSpecModbusTcp }; 
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };

        /// <summary>
        /// Holds the enum's default value until SelectedNetProtocol is assigned; each port getter
        /// below reads it through that property.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public AbbPvsInv(List<SolarInverter> list) : base(myName, list)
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

        public override bool ExtSensorSupported()
        {
            return false;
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
                // The check uses myNetProtocols, so MODBUS is the only value this setter can
                // store; any other value throws ArgumentOutOfRangeException.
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
                // With MODBUS selected the allowed range is 1 to 65535 and DefNetPort gives 502;
                // any other stored value falls through to the throw.
                if(SelectedNetProtocol == NetworkProtocolType.MODBUS)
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
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    return TCP_PORT;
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
                // The default polling interval equals the minimum, so both report 10 seconds.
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
            return Url(netProtocol, hostName, port);
        }

        /// <summary>
        /// Static so an address can be built without an instance. netProtocol and port are ignored
        /// and the host passes through unchanged, e.g. "myhost" with port 502 gives "myhost".
        /// </summary>
        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return hostName;
        }

        /// <summary>
        /// Fixed default unit ID for this type, returned regardless of the selected protocols.
        /// </summary>
        public int DefUnitID => 1;
    }
}
