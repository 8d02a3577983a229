/*
 * Provides fixed Modbus/TCP settings for one inverter type: a default-valued interface, the
 * SmaDataManagerMModbus solar protocol, MODBUS, port 502, a 10 second minimum poll and unit ID 3.
 * Construction stores the interface list and selects its entry. SelectedInterfaceChanged exposes
 * the single solar protocol as both supported and default. The port getters require MODBUS to be
 * the selected network protocol.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    class SmaStpXInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        /// <summary>
        /// A single element holding the enum's default value, which serves as both the list and the
        /// initial selection.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[1];
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.SmaDataManagerMModbus };
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };
        public const int TCP_PORT = 502;
        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";
        private const string myName = "SMA STP X-Series";
        /// <summary>
        /// Left at the enum's default by the constructor and changed only through
        /// SelectedNetProtocol.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public SmaStpXInv(List<SolarInverter> list) : base(myName, list)
        {
            // Placed before the SelectedInterface assignment so the supported list is already
            // stored.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            // The default comes from the only entry, SmaDataManagerMModbus.
            _defSolarProtocol = mySolarProtocols[0];
        }

        /// <summary>
        /// Does nothing because no state here depends on the solar protocol.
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
                // Any value but MODBUS throws ArgumentOutOfRangeException and does not change the
                // selection.
                if (!myNetProtocols.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }


        public int MinNetPort
        {
            get
            {
                // Bounds 1 to 65535 and the default port are available only for MODBUS. Otherwise
                // these getters throw NotSupportedException.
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
            // The default poll interval is the 10 second minimum.
            get { return MinUpdateTimeSec; }
        }


        public string DefIpAdr
        {
            get { return IP_ADR; }
        }

        public int DefUnitID
        {
            // Differs from the unit ID 1 used by most of the Modbus/TCP classes here.
            get { return 3; }
        }

        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }

        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            // Ignores protocol and port. For example, ("stp", 502) returns "stp".
            return hostName;
        }

    }
}
