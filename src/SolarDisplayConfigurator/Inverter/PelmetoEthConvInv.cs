/*
 * Describes the gateway's settings: one Ethernet interface, one solar protocol, HTTP only, a
 * 10-second minimum update time and a default IP. The constructor stores and selects the
 * interface, and the override then offers the protocol as both list and default. Ports depend on
 * SelectedNetProtocol, which accepts only HTTP. GetUrl builds an http address that ends in a fixed
 * RPC path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.Inverter
{
    /// <summary>
    /// Ethernet gateway reached over HTTP with the PelmetoEthV1 protocol.
    /// </summary>
    class PelmetoEthConvInv : SolarInverter, IEthernetInverter
    {
        #region member and init
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { 
                                                                    InverterInterfaceType.Ethernet
                                                                    };
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[]{
                                                                            SolarProtocolType.PelmetoEthV1
                                                                        };
        /// <summary>
        /// A single entry; DefNetProtocol returns it and the constructor asserts the length.
        /// </summary>
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.HTTP };

        /// <summary>
        /// Also the default interval, because DefUpdateTimeSec returns the minimum.
        /// </summary>
        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "192.168.0.130";

        private const string myName = "Pelmeto Ethernet Gateway";

        /// <summary>
        /// Holds the enum's default value until assigned; every port getter throws
        /// NotSupportedException unless it is HTTP.
        /// </summary>
        NetworkProtocolType _selectedNetProtocol;

        public PelmetoEthConvInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
            // Evaluated only in debug builds.
            System.Diagnostics.Debug.Assert(myNetProtocols.Length == 1);
        }

        #endregion
        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            _defSolarProtocol = mySolarProtocols[0];
        }
        protected override void SelectedSolarProtocolChanged()
        {
        }

        public NetworkProtocolType[] SupportedNetProtocols { get { return myNetProtocols; } }
        public NetworkProtocolType DefNetProtocol { get { return myNetProtocols[0]; } }
        public NetworkProtocolType SelectedNetProtocol
        {
            get { return _selectedNetProtocol; }
            set
            {
                if (!myNetProtocols.Contains(value)) { throw new ArgumentOutOfRangeException("SelectedNetProtocol"); }
                _selectedNetProtocol = value;
            }
        }
        public int MinNetPort
        {
            get
            {
                // For HTTP, ports range from 80 to 65535, with 80 as the default.
                if (SelectedNetProtocol == NetworkProtocolType.HTTP) { return 80; }
                else throw new NotSupportedException();
            }
        }
        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.HTTP) { return 65535; }
                else throw new NotSupportedException();
            }
        }
        public int DefNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.HTTP) { return 80; }
                else throw new NotSupportedException();
            }
        }
        public bool RequestRequired { get { return true; } }
        public int MinUpdateTimeSec { get { return MIN_UPDATE_TIME_SEC; } }
        public int DefUpdateTimeSec { get { return MinUpdateTimeSec; } }
        public string DefIpAdr { get { return IP_ADR; } }

        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            // Instance form of the static Url, reached through IEthernetInverter.
            return Url(netProtocol, hostName, port);
        }

        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            if (netProtocol == NetworkProtocolType.HTTP)
            {
                return "http://" + hostName + ":" + port.ToString() + "/cgi-bin/rpc";
            }
            else return hostName;
        }
    }
}
