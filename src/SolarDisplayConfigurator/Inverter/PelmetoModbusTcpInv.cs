/*
 * Supplies fixed Modbus/TCP connection choices: one default-valued interface, MODBUS as the sole
 * network protocol, port 502, a 10 second minimum poll and unit ID 1. The constructor stores the
 * interface list and then selects its entry. SelectedInterfaceChanged exposes the solar protocol
 * array as both the supported set and the default. Port getters return values only while MODBUS is
 * the selected network protocol.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    /// <summary>
    /// Pelmeto Modbus/TCP device with the single solar protocol PelmetoModbusTcpV1.
    /// </summary>
    class PelmetoModbusTcpInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        /// <summary>
        /// Length one, and its element is the enum's default value. It is used for both the
        /// supported list and the initial selection.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[1];
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] {SolarProtocolType.PelmetoModbusTcpV1};
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };
        public const int TCP_PORT = 502;
        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";
        private const string myName = "Pelmeto Modbus/TCP";
        /// <summary>
        /// The constructor never sets this, so it reads as the enum's default until
        /// SelectedNetProtocol is assigned.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public PelmetoModbusTcpInv(List<SolarInverter> list) : base(myName, list)
        {
            // Stored ahead of SelectedInterface so the list is available when the selection is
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
        /// No member here depends on the solar protocol, so there is nothing to recompute.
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
                // The first and only entry, so the default is MODBUS.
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
                // A value outside the one-entry list throws ArgumentOutOfRangeException and leaves
                // the field as it was.
                if (!myNetProtocols.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }

        public int MinNetPort
        {
            get
            {
                // Together with MaxNetPort this gives the range 1 to 65535. Both throw
                // NotSupportedException unless MODBUS is selected.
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
            // Defaults to the 10 second minimum.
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
            // The protocol and port arguments are unused. For example, ("plc1", 502) returns
            // "plc1".
            return hostName;
        }

    }
}
