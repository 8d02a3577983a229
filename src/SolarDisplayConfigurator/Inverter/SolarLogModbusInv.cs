/*
 * Describes a Modbus/TCP data logger source with fixed choices: one default-valued interface, the
 * SolarLogModbusTcp solar protocol, MODBUS, port 502, a 10 second minimum poll and unit ID 1. The
 * constructor registers and selects the interface. SelectedInterfaceChanged exposes the solar
 * protocol as both the supported set and the default. The port bounds and default port are defined
 * only while SelectedNetProtocol is MODBUS.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    class SolarLogModbusInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        /// <summary>
        /// Holds one element at the enum's default value, used as both the supported list and the
        /// selection.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[1];
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.SolarLogModbusTcp };
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };
        public const int TCP_PORT = 502;
        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";
        private const string myName = "Solare Datensysteme Solar-Log";
        /// <summary>
        /// Keeps the enum's default until SelectedNetProtocol is set, because the constructor
        /// leaves it untouched.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public SolarLogModbusInv(List<SolarInverter> list) : base(myName, list)
        {
            // Stored before the selection so the supported list is already assigned when
            // SelectedInterface changes.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            // The default is the sole entry, SolarLogModbusTcp.
            _defSolarProtocol = mySolarProtocols[0];
        }

        /// <summary>
        /// Empty because no member here depends on the solar protocol choice.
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
                // MODBUS is the only accepted value. Others throw ArgumentOutOfRangeException
                // before the field is written.
                if (!myNetProtocols.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }


        public int MinNetPort
        {
            get
            {
                // Gives 1 to 65535 for MODBUS. This getter, MaxNetPort and DefNetPort throw
                // NotSupportedException otherwise.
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
            // New configurations start at the 10 second minimum.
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
            // Protocol and port are ignored. For example, ("logger", 502) returns "logger".
            return hostName;
        }

    }
}
