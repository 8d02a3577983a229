using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
    internal class FroniusDataloggerWebInv : SolarInverter, IEthernetInverter
    {
        /// <summary>
        /// DefUpdateTimeSec returns this same value, so the default poll interval is 20 seconds.
        /// </summary>
        public const int MIN_UPDATE_TIME_SEC = 20;
        /// <summary>
        /// The same default address as the Datamanager entry.
        /// </summary>
        public const string IP_ADR = "169.254.0.180";

        private const string myName = "Fronius Datalogger Web";
        public static readonly InverterInterfaceType[] myInterfaces = new[] { InverterInterfaceType.ETHERNET };
        private static readonly SolarProtocolType[] mySolarProtocols = { SolarProtocolType.FroniusWeb };
        private static readonly NetworkProtocolType[] myNetProtocols = { NetworkProtocolType.HTTP };
        private NetworkProtocolType _selectedNetProtocol;

        public FroniusDataloggerWebInv(List<SolarInverter> list)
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
                // Only HTTP passes; other values throw and leave the current selection unchanged.
                if (!myNetProtocols.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }

        public int MinNetPort
        {
            get
            {
                // The lowest allowed port is 80.
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                    return 80;
                throw new NotSupportedException();
            }
        }

        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                    return 65535;
                throw new NotSupportedException();
            }
        }

        public int DefNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.HTTP)
                    return 80;
                throw new NotSupportedException();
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
