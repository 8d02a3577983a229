/*
 * Base class for devices reached over Ethernet by HTTP with the PelmetoMeteoControl protocol;
 * derived classes supply only the display name through the constructor. Each choice list holds a
 * single entry, so the interface is Ethernet and the network protocol must be HTTP. The port range
 * is 80 to 65535 with default 80, and the update period is 30 seconds. GetUrl builds an http
 * address from host and port through the static Url helper, which can also be called without an
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
    /// <summary>
    /// Defines all properties of a device connected to an Ethernet port.
    /// </summary>
    abstract class MeteoControlWebLogInv : SolarInverter, IEthernetInverter
    {
        /// <summary>
        /// Minimum polling period in seconds, which DefUpdateTimeSec also uses as the default.
        /// </summary>
        public const int MIN_UPDATE_TIME_SEC = 30;

        /// <summary>
        /// Returned by DefIpAdr as the pre-filled device address.
        /// </summary>
        public const String IP_ADR = "192.168.30.40";

        /// <summary>
        /// Enables support for different interface types for the same inverter type.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = {InverterInterfaceType.Ethernet
        };

        private static readonly SolarProtocolType[] mySolarProtocols = {SolarProtocolType.PelmetoMeteoControl
        };

        /// <summary>
        /// HTTP is the only accepted network protocol; every port member throws for any other
        /// value.
        /// </summary>
        private static readonly NetworkProtocolType[] myNetProtocols = {NetworkProtocolType.HTTP
        };

        private NetworkProtocolType _selectedNetProtocol;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeteoControlWebLogInv"/> class.
        /// </summary>
        /// <param name="list">List of potential Inverter.</param>
        public MeteoControlWebLogInv(List<SolarInverter> list, String myName)
            : base(myName, list)
        {
            // Sets the one-entry interface list and selects Ethernet from it.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            // The interface is always Ethernet, so there is no branch on SelectedInterface.
            _supportedSolarProtocols = mySolarProtocols;
            _defSolarProtocol = mySolarProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {
            
        }

        #region IEthernetInverter Members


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
                // Any value other than HTTP throws ArgumentOutOfRangeException and leaves the
                // previous selection in place.
                if (!myNetProtocols.Contains(value))
                {
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                }

                _selectedNetProtocol = value;
            }
        }

        public int MinNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                {
                    return 80;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                {
                    return 65535;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        public int DefNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                {
                    return 80;
                }
                else
                {
                    throw new NotSupportedException();
                }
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
            get { return MinUpdateTimeSec; }
        }

        public string DefIpAdr
        {
            get { return IP_ADR; }
        }

        public String GetUrl(NetworkProtocolType netProtocol, String hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }

        /// <summary>
        /// Returns inverter URL.
        /// </summary>
        /// <param name="netProtocol">Network protocol.</param>
        /// <param name="hostName">Host name.</param>
        /// <param name="port">Port number.</param>
        /// <returns>Inverter URL.</returns>
        public static String Url(NetworkProtocolType netProtocol, String hostName, int port)
        {
            if (netProtocol == NetworkProtocolType.HTTP)
            {
                return "http://" + hostName + ":" + port.ToString();
            }
            else
            {
                // For non-HTTP protocols the host name is returned unchanged, with no scheme or
                // port.
                return hostName;
            }
        }

        #endregion
    }
}
