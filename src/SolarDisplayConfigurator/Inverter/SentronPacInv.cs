/*
 * Gives the configurator the fixed options for a Modbus/TCP meter source: a single default-valued
 * interface, the SiemensSentronPacModbusTcp solar protocol, MODBUS, port 502 and unit ID 1. The
 * constructor records the interface list and selects its only entry. SelectedInterfaceChanged
 * publishes the solar protocol list and its default. The port bounds and default port are valid
 * only while SelectedNetProtocol is MODBUS.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    class SentronPacInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        /// <summary>
        /// Contains one element at the enum's default value, which is both listed and selected by
        /// the constructor.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[1];
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.SiemensSentronPacModbusTcp };
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };
        public const int TCP_PORT = 502;
        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";
        private const string myName = "Siemens Sentron PAC";
        /// <summary>
        /// Starts at the enum's default and changes only through the validating setter.
        /// </summary>
        private NetworkProtocolType _selectedNetProtocol;

        public SentronPacInv(List<SolarInverter> list) : base(myName, list)
        {
            // The supported list is assigned before the selection so it is present when
            // SelectedInterface is set.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            // The default is the single entry SiemensSentronPacModbusTcp.
            _defSolarProtocol = mySolarProtocols[0];
        }

        /// <summary>
        /// Empty because no setting in this class follows the solar protocol choice.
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
                // Values other than MODBUS throw ArgumentOutOfRangeException and the field keeps
                // its old value.
                if (!myNetProtocols.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }


        public int MinNetPort
        {
            get
            {
                // Returns 1 for MODBUS; any other selection throws NotSupportedException, as do
                // MaxNetPort and DefNetPort.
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
            // Returns hostName untouched. For example, ("meter", 502) yields "meter".
            return hostName;
        }

    }
}
