/*
 * Describes an Ethernet data logger that speaks either FroniusWeb or FroniusModbusTCP, with Modbus
 * TCP as the default. Its network protocol list is rebuilt in SelectedSolarProtocolChanged:
 * FroniusWeb maps to HTTP and FroniusModbusTCP to MODBUS. SelectedNetProtocol, DefNetProtocol and
 * the port properties therefore depend on that method having run. HTTP allows ports 80 to 65535
 * and defaults to 80; Modbus allows 1 to 65535 and defaults to 502. Url formats only HTTP
 * addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
    internal class FroniusDataManagerInv : SolarInverter, IEthernetInverter
    {
        public const int MIN_UPDATE_TIME_SEC = 5;
        public const string IP_ADR = "169.254.0.180";

        private const string myName = "Fronius Datamanager";
        public static readonly InverterInterfaceType[] myInterfaces = new[] { InverterInterfaceType.ETHERNET };

        private static readonly SolarProtocolType[] mySolarProtocols =
        {
            SolarProtocolType.FroniusWeb,
            SolarProtocolType.FroniusModbusTCP
        };

        /// <summary>
        /// An instance field rather than a static one, because its content follows the selected
        /// solar protocol; it is null until SelectedSolarProtocolChanged assigns it.
        /// </summary>
        private NetworkProtocolType[] myNetProtocols;
        private NetworkProtocolType _selectedNetProtocol;

        public FroniusDataManagerInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            // Index 1 makes FroniusModbusTCP the default rather than FroniusWeb.
            _defSolarProtocol = mySolarProtocols[1];
        }

        protected override void SelectedSolarProtocolChanged()
        {
            // Each branch replaces the array with a single entry; any other protocol value leaves
            // the previous array in place.
            if (SelectedSolarProtocol == SolarProtocolType.FroniusWeb)
                myNetProtocols = new[] { NetworkProtocolType.HTTP };
            else if (SelectedSolarProtocol == SolarProtocolType.FroniusModbusTCP)
                myNetProtocols = new[] { NetworkProtocolType.MODBUS };
        }

        #region IEthernetInverter Member

        public NetworkProtocolType[] SupportedNetProtocols
        {
            get { return myNetProtocols; }
        }

        public NetworkProtocolType DefNetProtocol
        {
            // Reads the first entry of the current array, so it follows the last solar protocol
            // choice.
            get { return myNetProtocols[0]; }
        }

        public NetworkProtocolType SelectedNetProtocol
        {
            get { return _selectedNetProtocol; }
            set
            {
                // Checked against the current array, so after switching to FroniusModbusTCP a
                // previously valid HTTP is rejected.
                if (!myNetProtocols.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }

        public int MinNetPort
        {
            get
            {
                // HTTP allows 80 and above, Modbus any port from 1; both cap at 65535.
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                    return 80;
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                    return 1;
                throw new NotSupportedException();
            }
        }

        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                    return 65535;
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                    return 65535;
                throw new NotSupportedException();
            }
        }

        public int DefNetPort
        {
            get
            {
                // With FroniusModbusTCP selected and MODBUS as net protocol, the default port is
                // 502.
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                    return 80;
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                    return 502;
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
            // The default equals the minimum, 5 seconds.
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
            switch (netProtocol)
            {
                case NetworkProtocolType.HTTP:
                    return ("http://" + hostName + ":" + port);
            }
            return hostName;
        }
    }
}
