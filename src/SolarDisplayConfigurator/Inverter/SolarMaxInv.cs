/*
 * Describes an Ethernet device reached over TCP with the MaxComm protocol. Unlike the other
 * Ethernet models here, its constructor also assigns the default network protocol, so the port
 * getters work right after construction; the default port is 12345, within 1024 to 65535.
 * RequestRequired is false, and the update-time, default-IP and URL members throw
 * NotSupportedException instead of returning values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.Inverter
{
    class SolarMaxInv : SolarInverter, IEthernetInverter
    {
        #region member and init

        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[]
                                                                                        {InverterInterfaceType.Ethernet};
        private const string myName = "Sputnik Engineering SolarMax";

        private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[]
                                                                                        {SolarProtocolType.MaxComm};

        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[]{NetworkProtocolType.TCP};

        /// <summary>
        /// Default port, used only when TCP is selected.
        /// </summary>
        private const int TCP_PORT = 12345;        

        NetworkProtocolType _selectedNetProtocol;

        public SolarMaxInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
            // Sets TCP so that MinNetPort, MaxNetPort and DefNetPort do not throw on a new object.
            SelectedNetProtocol = DefNetProtocol;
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
            // Keeps the base class result unchanged.
            return base.ExtSensorSupported();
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
        /// <summary>
        /// False; the members below throw NotSupportedException.
        /// </summary>
        public bool RequestRequired { get { return false; } }
        public int MinUpdateTimeSec { get { throw new NotSupportedException(); } }
        public int DefUpdateTimeSec { get { throw new NotSupportedException(); } }
        public string DefIpAdr { get { throw new NotSupportedException(); } }

        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            // Throws for every input; no URL form is defined for this model.
            throw new NotSupportedException();
        }
    }
}
