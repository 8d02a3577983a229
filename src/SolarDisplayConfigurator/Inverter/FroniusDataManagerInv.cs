/*
 * Describes an Ethernet data manager that can be read either through a web API over HTTP or
 * through Modbus/TCP, with Modbus/TCP as the default solar protocol. The chosen solar protocol
 * drives everything else. SelectedSolarProtocolChanged rebuilds myNetProtocols with the one
 * network protocol that fits it. SelectedNetProtocol validation, DefNetProtocol, the port getters
 * and DefUnitID all depend on that choice, so a solar protocol has to be selected before those
 * members are read. A stored SelectedNetProtocol is not re-checked when myNetProtocols is rebuilt.
 * HTTP uses ports 80 to 65535 with default 80; MODBUS uses 1 to 65535 with default 502.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    // Web API Docu - https://www.fronius.com/~/downloads/Solar%20Energy/Operating%20Instructions/42%2C0410%2C2140%20DATCOM_Solar%20Interface_Operating%20Instructions_020914.pdf
    // Modbus/TCP Docu - https://www.fronius.com/~/downloads/Solar%20Energy/Operating%20Instructions/42,0410,2164.pdf - Table of Contents  Modbus Register Map Fronius Symo Hybrid

    internal class FroniusDataManagerInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        /// <summary>
        /// The shortest allowed polling interval, also returned as the default: 5 seconds here.
        /// </summary>
        public const int MIN_UPDATE_TIME_SEC = 5;
        public const string IP_ADR = "169.254.0.180";

        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.Ethernet };
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[] { SolarProtocolType.FroniusWeb, SolarProtocolType.FroniusModbusTCP };
        /// <summary>
        /// An instance field, not static, because its content depends on the selected solar
        /// protocol; it is null until SelectedSolarProtocolChanged assigns it.
        /// </summary>
        private NetworkProtocolType[] myNetProtocols;

        private const string myName = "Fronius Datamanager";

        private NetworkProtocolType _selectedNetProtocol;

        public FroniusDataManagerInv(List<SolarInverter> list) : base(myName, list)
        {
            // --- one and only supported interface, protocol, etc. ---
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];

            // _supportedSolarProtocols and DefSolarProtocol will be handled in SelectedInterface
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            // Index 1 picks Modbus/TCP over the web API at index 0; reordering mySolarProtocols
            // would change this default.
            _defSolarProtocol = mySolarProtocols[1]; // Fronius Modbus/TCP
        }

        protected override void SelectedSolarProtocolChanged()
        {
            // Each branch replaces the array with a single entry, so DefNetProtocol follows the
            // solar protocol: FroniusWeb gives HTTP and FroniusModbusTCP gives MODBUS. Any other
            // value leaves the previous array in place.
            if (SelectedSolarProtocol == SolarProtocolType.FroniusWeb)
            {
                myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.HTTP };
            }
            else if (SelectedSolarProtocol == SolarProtocolType.FroniusModbusTCP)
            {
                myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };
            }
        }

        // --- IEthernetInverter ---

        public NetworkProtocolType[] SupportedNetProtocols => myNetProtocols;

        public NetworkProtocolType DefNetProtocol => myNetProtocols[0];

        public NetworkProtocolType SelectedNetProtocol
        {
            get
            {
                return _selectedNetProtocol;
            }
            set
            {
                // Checks against the array built for the current solar protocol; e.g. with
                // FroniusWeb selected, assigning MODBUS throws ArgumentOutOfRangeException.
                if (!myNetProtocols.Contains(value))
                {
                    throw new ArgumentOutOfRangeException(nameof(SelectedNetProtocol));
                }

                _selectedNetProtocol = value;
            }
        }

        public int MinNetPort
        {
            get
            {
                // HTTP is tested first, then MODBUS; a network protocol that is neither throws
                // NotSupportedException.
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                {
                    return 80;
                }
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    return 1;
                }
                throw new NotSupportedException();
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
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    return 65535;
                }
                throw new NotSupportedException();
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
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    // The Modbus/TCP default port; HTTP defaults to 80 just above.
                    return 502;
                }
                throw new NotSupportedException();
            }
        }

        public bool RequestRequired
        {
            get => true;
        }

        public int MinUpdateTimeSec
        {
            get
            {
                return MIN_UPDATE_TIME_SEC;
            }
        }

        public int DefUpdateTimeSec
        {
            get
            {
                return MinUpdateTimeSec;
            }
        }

        public string DefIpAdr
        {
            get
            {
                return IP_ADR;
            }
        }

        // --- IModbusTcpInverter ---

        public int DefUnitID
        {
            get
            {
                // Only the FroniusModbusTCP path has a unit ID; with FroniusWeb selected, this
                // getter throws InvalidOperationException instead of returning a value.
                if (SelectedSolarProtocol == SolarProtocolType.FroniusModbusTCP)
                {
                    return 1; // FroniusModbus is DeviceID based (UnitID,StationID) 
                }
                throw new InvalidOperationException();
            }
        }

        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }

        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            if (netProtocol == NetworkProtocolType.HTTP)
            {
                return "http://" + hostName + ":" + port.ToString();
            }

            return hostName;
        }
    }
}
