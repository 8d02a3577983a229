/*
 * Describes an SMA STP series inverter reached over Ethernet by Modbus with the SunSpecModbusTcp
 * protocol. Interface, solar protocol and network protocol are each drawn from one-entry lists, so
 * their values are fixed. For MODBUS the port range is 1 to 65535 with default 502; any other
 * network protocol makes the port members throw. Polling is 10 seconds, GetUrl returns only the
 * host name, and ExtSensorSupported is false.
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
    /// Defines all properties of a SMA STP Inverter device.
    /// </summary>
    class SmaStpInv : SolarInverter, IEthernetInverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SmaStpInv"/> class.
        /// </summary>
        /// <param name="list">List of potential Inverter.</param>
        public SmaStpInv(List<SolarInverter> list)
            : base(myName, list)
        {
            // Stores the interface list, then selects its only entry, Ethernet.
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        /// <summary>
        /// Default Modbus TCP port returned by DefNetPort.
        /// </summary>
        public const int TCP_PORT = 502;

        /// <summary>
        /// Minimum polling period in seconds, also used as the default.
        /// </summary>
        public const int MIN_UPDATE_TIME_SEC = 10;

        /// <summary>
        /// Address DefIpAdr fills in by default.
        /// </summary>
        public const String IP_ADR = "0.0.0.0";

        private const String myName = "SMA STP Series";

        /// <summary>
        /// Enables support for different interface types for the same inverter type.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = {InverterInterfaceType.Ethernet
        };

        /// <summary>
        /// A single SunSpecModbusTcp entry, so that protocol is always the default.
        /// </summary>
        private static readonly SolarProtocolType[] mySolarProtocols = {
            SolarProtocolType.SunSpecModbusTcp
        };

        private static readonly NetworkProtocolType[] myNetProtocols = {NetworkProtocolType.MODBUS
        };

        private NetworkProtocolType _selectedNetProtocol;


        /// <summary>
        /// With Ethernet as the only interface, the protocol list never varies.
        /// </summary>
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
            // This device does not support an external sensor.
            return false;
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
                // Accepts only MODBUS; anything else throws and leaves the previous selection in
                // place.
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
                // Only MODBUS has limits here; other values raise NotSupportedException, as in
                // MaxNetPort and DefNetPort.
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    return 1;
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
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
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
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    return TCP_PORT;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        public bool RequestRequired
        {
            // Always true for this device.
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
            // Returns the host name alone, without scheme or port; for example, "stp" with port
            // 502 stays "stp".
            return hostName;
        }

        #endregion
    }
}
