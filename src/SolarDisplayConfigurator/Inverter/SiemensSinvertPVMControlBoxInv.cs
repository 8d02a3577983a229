/*
 * Describes an Ethernet device reached over TCP with the SiemensUss protocol, and it reports no
 * external sensor support. The constructor stores and selects the single interface, and the
 * override offers the one protocol as both list and default. Port bounds come from
 * SelectedNetProtocol, which accepts only TCP, and the default port is 21062. The address passed
 * on is the host name alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.Inverter
{
    class SiemensSinvertPVMControlBoxInv : SolarInverter, IEthernetInverter
    {
        #region member and init
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { 
                                                                    InverterInterfaceType.Ethernet
                                                                    };
        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[]
                                          { 
                                              SolarProtocolType.SiemensUss
                                          };
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.TCP };

        /// <summary>
        /// Default port, returned by DefNetPort when TCP is selected.
        /// </summary>
        public const int TCP_PORT = 21062;
        /// <summary>
        /// Also the default update interval, because DefUpdateTimeSec returns the minimum.
        /// </summary>
        public const int MIN_UPDATE_TIME_SEC = 20;
        public const string IP_ADR = "0.0.0.0";

        private const string myName = "Siemens SINVERT PVM ControlBox";


        /// <summary>
        /// Holds the enum's default value until assigned; the port getters throw
        /// NotSupportedException unless it is TCP.
        /// </summary>
        NetworkProtocolType _selectedNetProtocol;

        public SiemensSinvertPVMControlBoxInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
            // Evaluated only in debug builds; DefNetProtocol returns the first entry.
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
        public override bool ExtSensorSupported()
        {
            // False, so this model reports no external sensor input.
            return false;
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
                // For TCP, ports range from 1024 to 65535.
                if (SelectedNetProtocol == NetworkProtocolType.TCP) { return 1024; }
                else throw new NotSupportedException();
            }
        }
        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.TCP) { return 65535; }
                else throw new NotSupportedException();
            }
        }
        public int DefNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.TCP) { return TCP_PORT; }
                else throw new NotSupportedException();
            }
        }
        public bool RequestRequired { get { return true; } }
        public int MinUpdateTimeSec { get { return MIN_UPDATE_TIME_SEC; } }
        public int DefUpdateTimeSec { get { return MinUpdateTimeSec; } }
        public string DefIpAdr { get { return IP_ADR; } }

        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }

        /// <summary>
        /// Ignores protocol and port: host "pvm" with port 21062 gives just "pvm".
        /// </summary>
        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return hostName;
        }

    }
}
