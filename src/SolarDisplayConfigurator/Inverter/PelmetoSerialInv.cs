/*
 * Describes a virtual serial output that speaks PelmetoSerialV2 over RS232 or RS485 at one of six
 * baud rates. The constructor publishes both interfaces, selects RS232 and turns the external
 * sensor on. SelectedInterfaceChanged installs the same single protocol table for either serial
 * interface.
 */
namespace SolarDisplayConfigurator.Inverter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Protocol;

    /// <summary>
    /// Virtual Serial Inverter output using Pelmeto Protocol
    /// </summary>
    class PelmetoSerialInv : SolarInverter, ISerialInverter
    {
        public readonly static InverterInterfaceType[] myInterfaces = new InverterInterfaceType[]
        {
            // serial
            InverterInterfaceType.RS232,
            InverterInterfaceType.RS485,
        };
        private static readonly SolarProtocolType[] myProtocols = new SolarProtocolType[]{SolarProtocolType.PelmetoSerialV2};
        /// <summary>
        /// Rates are compared as exact strings by the SelectedBaudrate setter; index 3, "9600", is
        /// the default.
        /// </summary>
        private static readonly string[] myBaudrates = new string[] { "1200", "2400", "4800", "9600", "14400", "19200" };
        private const string myName = "Pelmeto Virtual Serial Inverter";
        /// <summary>
        /// Null until SelectedBaudrate is assigned; the constructor does not set it.
        /// </summary>
        private string _selectedBaudrate;

        public PelmetoSerialInv(List<SolarInverter> list) : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
            // The only class in this group whose constructor switches ExtSensor on.
            ExtSensor = true; // do not count sensor as device!
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = myProtocols;
            _defSolarProtocol = myProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {

        }

		#region IInverter overrides
		public override bool ExtSensorSupported() { return true; }
		#endregion

        #region ISerialInverter implementation

        public string DefBaudrate => myBaudrates[3];
        public bool ExtSensor { get; set; }

        public string SelectedBaudrate
        {
            get
            {
                return _selectedBaudrate;
            }
            set
            {
                // A value outside the table, such as "38400" or "9600 " with a trailing space,
                // throws and leaves the previous rate in place.
                if (!myBaudrates.Contains(value))
                {
                    throw new ArgumentOutOfRangeException("SelectedBaudrate");
                }
                _selectedBaudrate = value;
            }
        }

        public string[] SupportedBaudrates => myBaudrates;

        #endregion

    }
}
