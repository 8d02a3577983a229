/*
 * Describes an Ethernet logger read over Modbus/TCP with the SungrowLoggerModbusTcp solar
 * protocol. The constructor fixes the single interface, and SelectedInterfaceChanged provides the
 * one solar protocol as the supported list and the default. SelectedSolarProtocolChanged has no
 * work, since nothing depends on a choice among protocols. The port getters answer only when
 * SelectedNetProtocol is MODBUS, giving a range of 1 to 65535 and a default of 502. The polling
 * interval defaults to its 10-second minimum, and unit ID 247 is the fixed default.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    // https://en.sungrowpower.com/productDetail/27/com100e-commumicatino-kit_1.html

    internal class SungrowLoggerInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        public const int TCP_PORT = 502; // has to be 502 by standard

        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";

        private const string myName = "Sungrow Logger 1000/3000 | COM100E";

        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.Ethernet };
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.SungrowLoggerModbusTcp };
        /// <summary>
        /// The only network protocol, so the setter below rejects everything except MODBUS.
        /// </summary>
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };

        /// <summary>
        /// Holds the enum default until the setter stores MODBUS; the port getters throw
        /// NotSupportedException for any other value.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public SungrowLoggerInv(List<SolarInverter> list) : base(myName, list)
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
                // Membership test on the one-entry array; a failing value throws
                // ArgumentOutOfRangeException and leaves _selectedNetProtocol as it was.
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
                // For MODBUS, MinNetPort and MaxNetPort span 1 to 65535, and DefNetPort reports
                // 502.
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
                // Returns the minimum, so the default interval is 10 seconds as well.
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
        /// The host is returned as is, and netProtocol and port play no part; e.g. "myhost" with
        /// port 502 gives "myhost".
        /// </summary>
        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return hostName;
        }

        /// <summary>
        /// Default unit ID of 247, constant for this type.
        /// </summary>
        public int DefUnitID => 247;
    }
}
