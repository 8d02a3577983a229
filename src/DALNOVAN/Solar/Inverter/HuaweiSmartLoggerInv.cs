/*
 * Describes an Ethernet logger read over Modbus TCP with the HuaweiModbusTcp protocol. Its lists
 * of interfaces, solar protocols and network protocols each have a single entry.
 * SelectedNetProtocol accepts only MODBUS. The port properties give 1 to 65535 with TCP_PORT 502
 * as the default and throw NotSupportedException for anything else. External sensors are reported
 * as unsupported. Url ignores protocol and port and returns only the host name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
    internal class HuaweiSmartLoggerInv : SolarInverter, IEthernetInverter
    {
        /// <summary>
        /// The default Modbus port returned by DefNetPort.
        /// </summary>
        public const int TCP_PORT = 502;
        public const int MIN_UPDATE_TIME_SEC = 10;

        public const string IP_ADR = "0.0.0.0";

        private const string myName = "Huawei Smart Logger";
        public static readonly InverterInterfaceType[] myInterfaces = { InverterInterfaceType.ETHERNET };
        private static readonly SolarProtocolType[] mySolarProtocols = { SolarProtocolType.HuaweiModbusTcp };
        private static readonly NetworkProtocolType[] myNetProtocols = { NetworkProtocolType.MODBUS };
        private NetworkProtocolType _selectedNetProtocol;

        public HuaweiSmartLoggerInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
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
            // Overrides the base with a fixed false.
            return false;
        }

        #region IEthernetInverter Member

        public NetworkProtocolType[] SupportedNetProtocols
        {
            get { return myNetProtocols; }
        }

        public NetworkProtocolType DefNetProtocol
        {
            get { return myNetProtocols[0]; }
        }

        public NetworkProtocolType SelectedNetProtocol
        {
            get { return _selectedNetProtocol; }
            set
            {
                // Any value other than MODBUS throws ArgumentOutOfRangeException before it is
                // assigned.
                if (!myNetProtocols.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }

        public int MinNetPort
        {
            get
            {
                // Port 1 is the lowest accepted value, so the full range 1 to 65535 is open.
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
            // The default and the minimum update interval are both 10 seconds.
            get { return MinUpdateTimeSec; }
        }

        public string DefIpAdr
        {
            get { return IP_ADR; }
        }

        #endregion

        #region IInverter Member

        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }

        #endregion

        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            // No address scheme is built: host "logger" with port 502 returns "logger".
            return hostName;
        }
    }
}
