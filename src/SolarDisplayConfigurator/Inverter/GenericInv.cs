/*
 * Models a source of unknown make whose interface may be RS232, RS485 or Ethernet, and offers a
 * serial or an Ethernet protocol list depending on that choice. For Ethernet protocols it keeps no
 * update time, default IP or URL format of its own. When the protocol changes, it looks up a
 * matching model object through InverterHandler, forwards those members to it and takes that
 * object's network protocol list. Port bounds and defaults are instead worked out here from the
 * selected network protocol. The order of use is interface, then solar protocol, then network
 * protocol, because each step fills in what the next one reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.Inverter
{
    class GenericInv : SolarInverter, ISerialInverter, IEthernetInverter
    {

        #region member and init

        /// <summary>
        /// The first entry, RS232, is the one the constructor selects.
        /// </summary>
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[]{InverterInterfaceType.RS232,
                                                                                                InverterInterfaceType.RS485,
                                                                                                InverterInterfaceType.Ethernet};
        private const string myName = "Unknown";

        /// <summary>
        /// Serial protocols offered for RS232 and RS485; HVG comes first and becomes the default.
        /// </summary>
        private static readonly SolarProtocolType[] mySerProtocols = new SolarProtocolType[] { SolarProtocolType.HVG,
                                                                                               SolarProtocolType.HVGPlus,
                                                                                               SolarProtocolType.FroniusDisplay,
                                                                                               SolarProtocolType.SolarLog1000,
                                                                                               SolarProtocolType.SolarLog500,
                                                                                               SolarProtocolType.FenriMex,
                                                                                               SolarProtocolType.PelmetoSerialV2};
        private static readonly string[] myBaudrates = new string[] { "1200", "2400", "4800", "9600", "14400", "19200", "38400", "56000", "115200" };


        /// <summary>
        /// Ethernet protocols; each one has a branch in SelectedSolarProtocolToEthInv, and SmaRpc,
        /// the first here, is the default.
        /// </summary>
        private static readonly SolarProtocolType[] myEthProtocols = new SolarProtocolType[]{SolarProtocolType.SmaRpc,
                                                                                             SolarProtocolType.SmaClusterContollerModbus,
                                                                                             SolarProtocolType.SmaDataManagerMModbus,
                                                                                             SolarProtocolType.PelmetoEthV1,
                                                                                             SolarProtocolType.FroniusWeb,
                                                                                             SolarProtocolType.SiemensUss,
                                                                                             SolarProtocolType.EdfCsv,
                                                                                             SolarProtocolType.PelmetoMeteoControl,
                                                                                             SolarProtocolType.HuaweiModbusTcp};
        /// <summary>
        /// Taken from the delegate when a protocol is chosen on Ethernet; null before that, and it
        /// keeps its last value while a serial interface is selected.
        /// </summary>
        private NetworkProtocolType[] myNetProtocols;
        /// <summary>
        /// The model object that Ethernet members are forwarded to; set to null whenever the
        /// protocol changes on a serial interface.
        /// </summary>
        private IEthernetInverter curEthInv;

        

        string _selectedBaudrate;
        /// <summary>
        /// Holds the enum's default value until assigned.
        /// </summary>
        NetworkProtocolType _selectedNetProtocol;

        public GenericInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }
        #endregion

        /// <summary>
        /// Picks the protocol list for the new interface; any other interface value throws
        /// NotSupportedException, so adding an interface to myInterfaces needs a branch here.
        /// </summary>
        protected override void SelectedInterfaceChanged()
        {
            if (SelectedInterface == InverterInterfaceType.RS232 ||
                SelectedInterface == InverterInterfaceType.RS485)
            {
                _supportedSolarProtocols = mySerProtocols;
                _defSolarProtocol = mySerProtocols[0];
            }
            else if (SelectedInterface == InverterInterfaceType.Ethernet)
            {
                _supportedSolarProtocols = myEthProtocols;
                _defSolarProtocol = myEthProtocols[0];
            }
            else
            {
                throw new NotSupportedException("SelectedInterface");
            }
        }

        protected override void SelectedSolarProtocolChanged()
        {
            // Runs before the Ethernet branch because that branch reads SupportedNetProtocols from
            // this result. For example, choosing FroniusWeb on Ethernet sets curEthInv to
            // InverterHandler.FroniusDataloggerWebInv and takes its network protocol list.
            curEthInv = SelectedSolarProtocolToEthInv();
            if (SelectedInterface == InverterInterfaceType.Ethernet)
            {
                myNetProtocols = curEthInv.SupportedNetProtocols;
            }
        }

        public string[] SupportedBaudrates { get { return myBaudrates; } }
        /// <summary>
        /// Index 3, which is "9600".
        /// </summary>
        public string DefBaudrate { get { return myBaudrates[3]; } }
        public string SelectedBaudrate
        {
            get { return _selectedBaudrate; }
            set
            {
                // Exact string match, so null or any text not in the list throws.
                if (!myBaudrates.Contains(value)) { throw new ArgumentOutOfRangeException("SelectedBaudrate"); }
                _selectedBaudrate = value;
            }
        }
        public bool ExtSensor { get; set; }

        public NetworkProtocolType[] SupportedNetProtocols { get { return myNetProtocols; } }
        /// <summary>
        /// First entry of the list taken from the delegate, so an Ethernet protocol must already be
        /// selected.
        /// </summary>
        public NetworkProtocolType DefNetProtocol { get { return myNetProtocols[0]; } }
        public NetworkProtocolType SelectedNetProtocol 
        {
            get { return _selectedNetProtocol; }
            set
            {
                // Checked against the delegate's list, so a network protocol the delegate does not
                // offer is rejected even if the port getters below handle it.
                if (!myNetProtocols.Contains(value)) { throw new ArgumentOutOfRangeException("SelectedNetProtocol"); }
                _selectedNetProtocol = value;
            }
        }
        /// <summary>
        /// HTTP allows ports from 80 and FTP and MODBUS from 1, while UDP and TCP start at 1024.
        /// </summary>
        public int MinNetPort
        {
            get { 
                // Checks the five known network protocols in turn, and any other value throws
                // NotSupportedException. Example: with TCP selected, the allowed range is 1024 to
                // 65535.
                if (SelectedNetProtocol == NetworkProtocolType.UDP) { return 1024; }
                else if (SelectedNetProtocol == NetworkProtocolType.HTTP) { return 80; }
                else if (SelectedNetProtocol == NetworkProtocolType.TCP) { return 1024; }
                else if (SelectedNetProtocol == NetworkProtocolType.FTP) { return 1; }
                else if (SelectedNetProtocol == NetworkProtocolType.MODBUS) { return 1; }
                else throw new NotSupportedException(); }
        }
        public int MaxNetPort
        {
            get {
                // 65535, the top of the 16-bit port range, for every listed protocol; any other
                // protocol throws.
                if (SelectedNetProtocol == NetworkProtocolType.UDP) { return 65535; }
                else if (SelectedNetProtocol == NetworkProtocolType.HTTP) { return 65535; }
                else if (SelectedNetProtocol == NetworkProtocolType.TCP) { return 65535; }
                else if (SelectedNetProtocol == NetworkProtocolType.FTP) { return 65535; }
                else if (SelectedNetProtocol == NetworkProtocolType.MODBUS) { return 65535; }
                else throw new NotSupportedException(); }
        }
        /// <summary>
        /// Defaults per protocol: UDP 34268, HTTP 80, TCP 21062, FTP 21, MODBUS 502.
        /// </summary>
        public int DefNetPort
        {
            get {
                // Throws NotSupportedException for any network protocol outside the five handled,
                // the same as MinNetPort and MaxNetPort.
                if (SelectedNetProtocol == NetworkProtocolType.UDP) { return 34268; }
                else if (SelectedNetProtocol == NetworkProtocolType.HTTP) { return 80; }
                else if (SelectedNetProtocol == NetworkProtocolType.TCP) { return 21062; }
                else if (SelectedNetProtocol == NetworkProtocolType.FTP) { return 21; }
                else if (SelectedNetProtocol == NetworkProtocolType.MODBUS) { return 502; }   
                else throw new NotSupportedException(); }
        }
        /// <summary>
        /// Always true, whatever the delegate is.
        /// </summary>
        public bool RequestRequired { get { return true; } }
        public int MinUpdateTimeSec
        {
            // Read from the delegate chosen in SelectedSolarProtocolChanged.
            get { return curEthInv.MinUpdateTimeSec; }
        }
        /// <summary>
        /// The default interval is the minimum itself.
        /// </summary>
        public int DefUpdateTimeSec { get { return MinUpdateTimeSec; } }
        public string DefIpAdr
        {
            get { return curEthInv.DefIpAdr; }
        }
        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            // The URL format comes from the delegate, so the same host and port can give a
            // different string for each Ethernet protocol.
            return curEthInv.GetUrl(netProtocol, hostName, port);
        }

        /// <summary>
        /// Maps the selected Ethernet protocol to a shared model object held by InverterHandler,
        /// and returns null on a serial interface. Every entry in myEthProtocols has a branch here;
        /// a protocol added there without a branch makes this throw NotImplementedException.
        /// </summary>
        private IEthernetInverter SelectedSolarProtocolToEthInv()
        {
            if (SelectedInterface == InverterInterfaceType.Ethernet)
            {
                if (SelectedSolarProtocol == SolarProtocolType.SmaRpc) { return InverterHandler.WebBoxInv; }
                else if (SelectedSolarProtocol == SolarProtocolType.PelmetoEthV1) { return InverterHandler.PelmetoS0EthConvInv; }
                else if (SelectedSolarProtocol == SolarProtocolType.FroniusWeb) { return InverterHandler.FroniusDataloggerWebInv; }
                else if (SelectedSolarProtocol == SolarProtocolType.SiemensUss) { return InverterHandler.SiemensSinvertPvmInv; }
                else if (SelectedSolarProtocol == SolarProtocolType.EdfCsv) { return InverterHandler.EdfCsvInv; }
                else if (SelectedSolarProtocol == SolarProtocolType.PelmetoMeteoControl) { return InverterHandler.MeteoControlWebLogSeriesInv; }
                else if (SelectedSolarProtocol == SolarProtocolType.SmaClusterContollerModbus) { return InverterHandler.SmaClusterControllerInv; }
                else if (SelectedSolarProtocol == SolarProtocolType.SmaDataManagerMModbus) { return InverterHandler.SmaDataManagerMInv; }
                else if (SelectedSolarProtocol == SolarProtocolType.HuaweiModbusTcp) { return InverterHandler.HuaweiSmartLoggerInv; }
                else throw new NotImplementedException();
            }
            else return null;
        }

    }
}
