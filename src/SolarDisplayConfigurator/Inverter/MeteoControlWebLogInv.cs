/*
 * Base for Ethernet loggers that use only HTTP and share one solar protocol, a 30-second minimum
 * update time, a default IP and an http URL form; subclasses supply only the display name. The
 * constructor stores and selects the single Ethernet interface, and the interface-change override
 * then offers the single protocol as both list and default. Port bounds and the default port
 * depend on SelectedNetProtocol, whose setter accepts only HTTP.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.Inverter
{
    abstract class MeteoControlWebLogInv : SolarInverter, IEthernetInverter
    {
        #region member and init
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { 
                                                                    InverterInterfaceType.Ethernet
                                                                    };
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[]
                                          { 
                                            SolarProtocolType.PelmetoMeteoControl
                                          };
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.HTTP };

        /// <summary>
        /// Also returned as DefUpdateTimeSec, so the default update interval equals the minimum.
        /// </summary>
        public const int MIN_UPDATE_TIME_SEC = 30;
        public const string IP_ADR = "192.168.30.40";

        /// <summary>
        /// Holds the enum's default value until assigned; the port getters throw
        /// NotSupportedException unless it is HTTP.
        /// </summary>
        NetworkProtocolType _selectedNetProtocol;

        public MeteoControlWebLogInv(List<SolarInverter> list, string myName)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
            // Checked only in debug builds; DefNetProtocol returns the first entry.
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
                return "http://" + hostName + ":" + port.ToString();
            }
            else return hostName;
        }
    }
}
