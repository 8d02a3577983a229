/*
 * Describes Plexlog data loggers as a serial device on RS485 using PelmetoSerialV2, with nine baud
 * rates up to 115200. The constructor publishes the single RS485 interface and selects it.
 * SelectedInterfaceChanged maps the current interface to a protocol table: serial for RS485,
 * Modbus TCP for Ethernet, and NotSupportedException for anything else. The static Url helper
 * returns the host name unchanged.
 */
namespace SolarDisplayConfigurator.Inverter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Protocol;

	/// <summary>
	///     Inverter: Plexlog PL40, PL100, PL500 and PL500+
	/// </summary>
	public class PlexlogInv : SolarInverter, ISerialInverter
	{
		public readonly static InverterInterfaceType[] myInterfaces = new InverterInterfaceType[]
		{
			// serial
			InverterInterfaceType.RS485
            // TCP/IP of course is not supported - Piko compatible protocol only
        };

        /// <summary>
        /// Serial protocol table used when RS485 is selected; index 0 becomes the default.
        /// </summary>
        private static readonly SolarProtocolType[] mySerProtocols = new SolarProtocolType[]{SolarProtocolType.PelmetoSerialV2};
        /// <summary>
        /// Nine rates; index 3, "9600", is DefBaudrate, and the setter accepts only these exact
        /// strings.
        /// </summary>
        private static readonly string[] myBaudrates = new string[] { "1200", "2400", "4800", "9600", "14400", "19200", "38400", "56000", "115200" };

        /// <summary>
        /// Used only when the interface is Ethernet, which myInterfaces does not list.
        /// </summary>
        private static readonly SolarProtocolType[] myEthProtocols = new SolarProtocolType[]{SolarProtocolType.PlexlogModbusTcp};
        private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[] { NetworkProtocolType.MODBUS };

        /// <summary>
        /// Port 503 differs from the 502 that the Modbus classes in this group use.
        /// </summary>
        public const int TCP_PORT = 503; // Default TCP/IP Port
        public const int MIN_UPDATE_TIME_SEC = 10; // kürzeste Zeitraffer-Einstellung this inverter type
        public const string IP_ADR = "0.0.0.0"; // Default IP address
        private const string myName = "PLEXLOG (PL40, PL100, PL500+)";
        /// <summary>
        /// Null until SelectedBaudrate is assigned.
        /// </summary>
        private string _selectedBaudrate;

        public PlexlogInv(List<SolarInverter> list) : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            // Branches on the current selection. RS485 selects the serial table and Ethernet
            // selects the Modbus TCP table. Any other value, such as RS232, throws before either
            // field is touched.
            if (SelectedInterface == InverterInterfaceType.RS485)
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

        }
        #region IInverter overrides

        /// <summary>
        /// No external sensor is offered, although the ExtSensor property still exists for
        /// ISerialInverter.
        /// </summary>
        public override bool ExtSensorSupported() { return false; }

        #endregion

        #region ISerialInverter implementation

        public string[] SupportedBaudrates => myBaudrates;

        public string DefBaudrate => myBaudrates[3];

        public string SelectedBaudrate
        {
            get
            {
                return _selectedBaudrate;
            }
            set
            {
                // An unlisted rate such as "57600" throws and keeps the stored rate.
                if (!myBaudrates.Contains(value))
                {
                    throw new ArgumentOutOfRangeException("SelectedBaudrate");
                }
                _selectedBaudrate = value;
            }
        }

        public bool ExtSensor { get; set; }

        #endregion
        public static string Url(NetworkProtocolType netProtocol,
            string hostName, int port)
        {
            // Ignores netProtocol and port; host "plexlog" yields "plexlog".
            return hostName;
        }
    }
}
