/*
 * Defines four inverter models, three serial and one Ethernet. Each fixes its interfaces, a single
 * solar protocol, and either its baud rates or its network settings as static arrays. Every
 * constructor stores its interface array and selects the first entry, which through
 * SelectedInterfaceChanged loads the protocol array and its default. The serial models check a
 * chosen baud rate against their list. The Ethernet model derives port limits, the default port
 * and the URL from the selected network protocol.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    class SunnyBoyCtrlInv :SolarInverter,ISerialInverter
    {
        /// <summary>
        /// The first entry, RS232, becomes the initial selected interface.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.RS232, InverterInterfaceType.RS485 };
        private static readonly Protocol.SolarProtocolType[] myProtocols = new Protocol.SolarProtocolType[] {Protocol.SolarProtocolType.HVG };
        private static readonly String[] myBaudrates = new String[] { "1200", "2400", "4800", "9600", "14400", "19200" };

        private const String myName = "SMA Sunny Boy Control";

        private String _selectedBaudrate;

        public SunnyBoyCtrlInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            // Goes through the base setter, so the supported-interface check runs and
            // SelectedInterfaceChanged fills the protocol array. The _supportedInterfaces
            // assignment above must come first for that check to pass.
            base.SelectedInterface = myInterfaces[0];
        }
        /// <summary>
        /// The protocol list does not depend on the interface here: both RS232 and RS485 get HVG as
        /// the only and default protocol.
        /// </summary>
        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = myProtocols;
            _defSolarProtocol = myProtocols[0];
        }
        protected override void SelectedSolarProtocolChanged() { }

        public String[] SupportedBaudrates { get { return myBaudrates; } }
        /// <summary>
        /// Index 1 of the list, i.e. "2400". SelectedBaudrate stays null until it is set, because
        /// the default is not applied automatically.
        /// </summary>
        public String DefBaudrate { get { return myBaudrates[1]; } }
        /// <summary>
        /// Membership is an exact string match: "9600" is accepted, but "9600 " or an unlisted rate
        /// such as "38400" throws ArgumentOutOfRangeException.
        /// </summary>
        public String SelectedBaudrate
        {
            get { return _selectedBaudrate; }
            set
            {
                if (!myBaudrates.Contains(value)) throw new ArgumentOutOfRangeException("SelectedBaudrate");
                _selectedBaudrate = value;
            }
        }
        public Boolean ExtSensor { get; set; }
    }

    /// <summary>
    /// Same layout as SunnyBoyCtrlInv, with identical interfaces, protocol and baud rates; only the
    /// display name differs.
    /// </summary>
    class SunnyBoyCtrlPlusInv : SolarInverter, ISerialInverter
    {
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.RS232, InverterInterfaceType.RS485 };
        private static readonly Protocol.SolarProtocolType[] myProtocols = new Protocol.SolarProtocolType[] { Protocol.SolarProtocolType.HVG };
        private static readonly String[] myBaudrates = new String[] { "1200", "2400", "4800", "9600", "14400", "19200" };

        private const String myName = "SMA Sunny Boy Control Plus";

        private String _selectedBaudrate;

        public SunnyBoyCtrlPlusInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            base.SelectedInterface = myInterfaces[0];
        }
        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = myProtocols;
            _defSolarProtocol = myProtocols[0];
        }
        protected override void SelectedSolarProtocolChanged() { }

        public String[] SupportedBaudrates { get { return myBaudrates; } }
        /// <summary>
        /// Index 1, i.e. "2400". As in SunnyBoyCtrlInv, it is not copied into SelectedBaudrate by
        /// itself.
        /// </summary>
        public String DefBaudrate { get { return myBaudrates[1]; } }
        public String SelectedBaudrate
        {
            get { return _selectedBaudrate; }
            set
            {
                if (!myBaudrates.Contains(value)) throw new ArgumentOutOfRangeException("SelectedBaudrate");
                _selectedBaudrate = value;
            }
        }
        public Boolean ExtSensor { get; set; }
    }

    /// <summary>
    /// Ethernet-only model with the single solar protocol SmaRpc, reached over HTTP or UDP. Unlike
    /// the base default, it reports ExtSensorSupported as true.
    /// </summary>
    class SunnyWebBoxInv : SolarInverter, IEthernetInverter
    {
        public const int UDP_PORT = 34268;
        public const int MIN_UPDATE_TIME_SEC = 30;
        public const string IP_ADR = "192.168.0.168";

        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.Ethernet };
        private static readonly Protocol.SolarProtocolType[] mySolarProtocols = new Protocol.SolarProtocolType[] { Protocol.SolarProtocolType.SmaRpc };

        /// <summary>
        /// HTTP is listed first, which makes it DefNetProtocol. The setter below accepts only these
        /// two values.
        /// </summary>
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.HTTP, NetworkProtocolType.UDP }; 
        private const String myName = "SMA Sunny WebBox";

        private NetworkProtocolType _selectedNetProtocol;

        public SunnyWebBoxInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            base.SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = mySolarProtocols;
            _defSolarProtocol = mySolarProtocols[0];
        }
        protected override void SelectedSolarProtocolChanged() { }

        public override bool ExtSensorSupported()
        {
            return true;
        }

        public NetworkProtocolType[] SupportedNetProtocols { get { return myNetProtocols; } }
        public NetworkProtocolType DefNetProtocol { get { return myNetProtocols[0]; } }
        public NetworkProtocolType SelectedNetProtocol
        {
            get { return _selectedNetProtocol; }
            set
            {
                if (!myNetProtocols.Contains(value)) throw new ArgumentOutOfRangeException("SelectedNetProtocol");
                _selectedNetProtocol = value;
            }
        }
        /// <summary>
        /// The limits follow the selected protocol: UDP allows 1024–65535 and HTTP allows 80–65535.
        /// Any other protocol value throws NotSupportedException.
        /// </summary>
        public int MinNetPort
        {
            get 
            {
                switch (SelectedNetProtocol)
                {
                    case NetworkProtocolType.UDP:
                        return 1024;
                    case NetworkProtocolType.HTTP:
                        return 80;
                    default:
                        throw new NotSupportedException();
                }
            }
        }
        public int MaxNetPort
        {
            get
            {
                switch (SelectedNetProtocol)
                {
                    case NetworkProtocolType.UDP:
                        return 65535;
                    case NetworkProtocolType.HTTP:
                        return 65535;
                    default:
                        throw new NotSupportedException();
                }
            }
        }
        /// <summary>
        /// UDP defaults to UDP_PORT and HTTP to 80. Both lie inside the ranges that MinNetPort and
        /// MaxNetPort give for the same protocol.
        /// </summary>
        public int DefNetPort
        {
            get
            {
                switch (SelectedNetProtocol)
                {
                    case NetworkProtocolType.UDP:
                        return UDP_PORT;
                    case NetworkProtocolType.HTTP:
                        return 80;
                    default:
                        throw new NotSupportedException();
                }
            }
        }
        public bool RequestRequired { get { return true; } }
        public int MinUpdateTimeSec { get { return MIN_UPDATE_TIME_SEC; } }
        /// <summary>
        /// The default update interval equals the 30-second minimum.
        /// </summary>
        public int DefUpdateTimeSec { get { return MinUpdateTimeSec; } }
        public string DefIpAdr { get { return IP_ADR; } }
        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port) { return Url(netProtocol, hostName, port); }
        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
            switch (netProtocol)
            {
                case NetworkProtocolType.HTTP:
                    return "http://" + hostName + ":" + port.ToString() + "/rpc";
                default:
                    return hostName;
            }
        }
    }

    

    /// <summary>
    /// Lists RS485 first, so unlike the other two serial models its initial interface is RS485. Its
    /// baud rates run from 2400 to 38400, and its only protocol is PelmetoWebdynV1.
    /// </summary>
    class WebdynSunInv : SolarInverter, ISerialInverter
    {
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.RS485,InverterInterfaceType.RS232};
        private static readonly Protocol.SolarProtocolType[] myProtocols = new Protocol.SolarProtocolType[] { Protocol.SolarProtocolType.PelmetoWebdynV1 };
        private static readonly String[] myBaudrates = new String[] { "2400", "4800", "9600", "14400", "19200","38400" };

        private const String myName = "Webdyn Sun";

        private String _selectedBaudrate;

        public WebdynSunInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            base.SelectedInterface = myInterfaces[0];
        }
        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = myProtocols;
            _defSolarProtocol = myProtocols[0];
        }
        protected override void SelectedSolarProtocolChanged() { }

        public String[] SupportedBaudrates { get { return myBaudrates; } }
        /// <summary>
        /// Index 4, i.e. "19200". Like the other serial models, it is not applied to
        /// SelectedBaudrate automatically.
        /// </summary>
        public String DefBaudrate { get { return myBaudrates[4]; } }
        public String SelectedBaudrate
        {
            get { return _selectedBaudrate; }
            set
            {
                if (!myBaudrates.Contains(value)) throw new ArgumentOutOfRangeException("SelectedBaudrate");
                _selectedBaudrate = value;
            }
        }
        public Boolean ExtSensor { get; set; }
    }

    
}
