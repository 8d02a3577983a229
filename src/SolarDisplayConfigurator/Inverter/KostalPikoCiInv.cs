/*
 * Supplies the configurator with fixed choices and defaults for a Modbus/TCP inverter source: one
 * interface, one solar protocol, one network protocol, port 1502, 10 second polling and unit ID
 * 72. The constructor stores the interface list and selects its entry, and
 * SelectedInterfaceChanged exposes the single solar protocol as both the supported set and the
 * default.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    class KostalPikoCiInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        /// <summary>
        /// One element left at the enum's default value, used as both the supported list and the
        /// initial selection.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[1];
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.KostalPikoCiModbusTcp };
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };
        public const int TCP_PORT = 1502;
        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";
        private const string myName = "Kostal Piko CI";
        /// <summary>
        /// Holds the enum's default until SelectedNetProtocol is assigned, because the constructor
        /// does not set it.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public KostalPikoCiInv(List<SolarInverter> list) : base(myName, list)
        {
            // Assigned before SelectedInterface so the supported list exists when the selection is
            // made.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            _defSolarProtocol = mySolarProtocols[0];
        }

        /// <summary>
        /// Left empty because nothing in this class depends on which solar protocol is selected.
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
                // Only MODBUS passes this check. Any other value throws
                // ArgumentOutOfRangeException and leaves the field unchanged.
                if (!myNetProtocols.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }


        /// <summary>
        /// The 1 to 65535 bounds, like DefNetPort, are given only for MODBUS. For any other
        /// protocol these getters throw NotSupportedException.
        /// </summary>
        public int MinNetPort
        {
            get
            {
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

        /// <summary>
        /// The default poll interval equals the 10 second minimum.
        /// </summary>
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
            // One higher than the 71 used by KostalPikoIqInv.
            get { return 72; }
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
