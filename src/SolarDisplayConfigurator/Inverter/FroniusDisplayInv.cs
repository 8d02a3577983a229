/*
 * Describes a display box or card connected over RS232 that speaks a single FroniusDisplay
 * protocol and has external sensor support switched on. The constructor selects the interface and
 * then sets ExtSensor to true, matching ExtSensorSupported, which returns true. Baud rates are
 * strings chosen from a fixed list and validated on assignment.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    // Pub Display - https://www.fronius.com/~/downloads/Solar%20Energy/Operating%20Instructions/42%2C0410%2C2015%20INT_Pub_Display_Byte_Protocol_Announcement_003_028128_EN.pdf

    internal class FroniusDisplayInv : SolarInverter, ISerialInverter
    {
        private static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.RS232 };
        private static readonly SolarProtocolType[] myProtocols = new SolarProtocolType[] { SolarProtocolType.FroniusDisplay };

        /// <summary>
        /// Nine rates from 1200 to 115200; DefBaudrate takes index 1, "2400".
        /// </summary>
        private static readonly string[] myBaudrates = new string[] { "1200", "2400", "4800", "9600", "14400", "19200", "38400", "56000", "115200" };

        private const string myName = "Fronius Public Display Box/Card";

        /// <summary>
        /// Null until SelectedBaudrate is assigned.
        /// </summary>
        private string _selectedBaudrate;

        public FroniusDisplayInv(List<SolarInverter> list) : base(myName, list)
        {
            // --- one and only supported interface, protocol, etc. ---
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];

            // Set after the interface selection, so a new instance starts with the external sensor
            // enabled; the setter can still clear it.
            ExtSensor = true;
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = myProtocols;
            _defSolarProtocol = myProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {
        }

        public override bool ExtSensorSupported()
        {
            return true;
        }

        // --- ISerialInverter ---

        public string[] SupportedBaudrates => myBaudrates;

        public string DefBaudrate => myBaudrates[1];

        public string SelectedBaudrate
        {
            get
            {
                return _selectedBaudrate;
            }
            set
            {
                // Exact string match against myBaudrates, so an unlisted value such as "57600"
                // throws ArgumentOutOfRangeException.
                if (!myBaudrates.Contains(value))
                {
                    throw new ArgumentOutOfRangeException(nameof(SelectedBaudrate));
                }

                _selectedBaudrate = value;
            }
        }

        public bool ExtSensor { get; set; }
    }
}
