using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
    internal class EdfCsvInv : SolarInverter, IEthernetInverter
    {
        /// <summary>
        /// Lower bound for the polling interval; the 300 second default below is 30 times this
        /// minimum.
        /// </summary>
        public const int MIN_UPDATE_TIME_SEC = 10;
        public const int DEF_UPDATE_TIME_SEC = 300;

        public const string IP_ADR = "0.0.0.0";

        private const string myName = "EDF FTP Server";
        public static readonly InverterInterfaceType[] myInterfaces = new[] { InverterInterfaceType.ETHERNET };
        private static readonly SolarProtocolType[] mySolarProtocols = { SolarProtocolType.EdfCsv };
        private static readonly NetworkProtocolType[] myNetProtocols = { NetworkProtocolType.FTP };
        private NetworkProtocolType _selectedNetProtocol;

        public EdfCsvInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            // There is only one solar protocol, so it is also the default.
            _supportedSolarProtocols = mySolarProtocols;
            _defSolarProtocol = mySolarProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {
        }

        public override bool ExtSensorSupported()
        {
            // Defers entirely to SolarInverter, so this device reports whatever the base decides.
            return base.ExtSensorSupported();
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
                // Only FTP passes. Until a valid assignment is made, the backing field holds
                // default(NetworkProtocolType).
                if (!myNetProtocols.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }

        public int MinNetPort
        {
            get
            {
                // FTP allows ports 21 to 65535 and defaults to 21; any other protocol makes all
                // three port properties throw NotSupportedException.
                if (SelectedNetProtocol == NetworkProtocolType.FTP)
                    return 21;
                throw new NotSupportedException();
            }
        }

        public int MaxNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.FTP)
                    return 65535;
                throw new NotSupportedException();
            }
        }

        public int DefNetPort
        {
            get
            {
                if (SelectedNetProtocol == NetworkProtocolType.FTP)
                    return 21;
                throw new NotSupportedException();
            }
        }

        public bool RequestRequired
        {
            // Always true for this device type.
            get { return true; }
        }

        public int MinUpdateTimeSec
        {
            get { return MIN_UPDATE_TIME_SEC; }
        }

        public int DefUpdateTimeSec
        {
            get { return DEF_UPDATE_TIME_SEC; }
        }

        public string DefIpAdr
        {
            get { return IP_ADR; }
        }

        #endregion

        #region IInverter Member

        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            // Uses the protocol passed in, not this object's SelectedNetProtocol.
            return Url(netProtocol, hostName, port);
        }

        #endregion

        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            switch (netProtocol)
            {
                case NetworkProtocolType.FTP:
                    return ("ftp://" + hostName + ":" + port);
            }
            return hostName;
        }
    }
}
