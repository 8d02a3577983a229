/*
 * Models the FroniusTauro inverter for the configurator. It is reachable only over Ethernet, read
 * with the SunSpec Modbus TCP protocol, and reached through Modbus as its only network protocol.
 * The constructor fixes the interface, and the interface-change hook sets the solar protocol list
 * and its default. The remaining properties give Modbus port limits, a 10-second update time, and
 * address and unit ID defaults.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using SolarDisplayConfigurator.Protocol;


namespace SolarDisplayConfigurator.Inverter
{
    /// <summary>
    /// FroniusTauro
    /// </summary>
    public class FroniusTauroInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
    {
        public readonly static InverterInterfaceType[] myInterfaces = new InverterInterfaceType[]
            {
				InverterInterfaceType.Ethernet
			};

        private const string myName = "FroniusTauro";

        /// <summary>
        /// SunSpecModbusTcp is the sole entry. It is a generic standard protocol, unlike the
        /// model-specific protocols listed by the Elum and Ferroamp classes.
        /// </summary>
        private readonly static SolarProtocolType[] mySolarProtocols = new SolarProtocolType[]
        {
            SolarProtocolType.SunSpecModbusTcp
        };

        private readonly static NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[]
        {
            NetworkProtocolType.MODBUS
        };

        public const int TCP_PORT = 502;
        public const int MIN_UPDATE_TIME_SEC = 10;
        public const string IP_ADR = "0.0.0.0";

        public FroniusTauroInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            // Only one interface is listed, so this selection is fixed.
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            // The default is the single SunSpecModbusTcp entry.
            _defSolarProtocol = mySolarProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {
        }

        /// <summary>
        /// This model reports no support for an external sensor.
        /// </summary>
        public override bool ExtSensorSupported()
        {
            return false;
        }

        #region IEthernetInverter

        #region IModbusTcpInverter

        public NetworkProtocolType[] SupportedNetProtocols
        {
            get { return myNetProtocols; }
        }

        public NetworkProtocolType DefNetProtocol
        {
            get { return myNetProtocols[0]; }
        }

        NetworkProtocolType _selectedNetProtocol;

        public NetworkProtocolType SelectedNetProtocol
        {
            get { return _selectedNetProtocol; }
            set
            {
                // Rejects any value outside myNetProtocols with ArgumentOutOfRangeException, so
                // only MODBUS can be stored.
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
                // For MODBUS the valid port range is 1 to 65535. MaxNetPort and DefNetPort make
                // the same check and throw NotSupportedException for any other protocol.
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
                if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    return TCP_PORT;
                }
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
            // Reuses MinUpdateTimeSec, so the default and the minimum are both 10 seconds.
            get { return MinUpdateTimeSec; }
        }

        public string DefIpAdr
        {
            get { return IP_ADR; }
        }

        public int DefUnitID
        {
            // Offers unit ID 1 as the default, while the Elum and Ferroamp classes use 11 and 2.
            get { return 1; }
        }

        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }

        /// <summary>
        /// Nothing is assembled here: the host name comes back unchanged whatever the protocol or
        /// port. For example, Url(MODBUS, "tauro", 502) returns "tauro".
        /// </summary>
        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return hostName;
        }


        #endregion IModbusTcpInverter






        #endregion
    }
}
