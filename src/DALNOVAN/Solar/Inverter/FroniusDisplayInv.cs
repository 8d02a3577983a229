/*
 * Describes an RS232 serial display device that uses the FroniusDisplay protocol and has a
 * baudrate list reaching 115200. It reports external sensor support unconditionally and turns
 * ExtSensor on in its constructor, so a new instance starts with the sensor enabled.
 * SelectedBaudrate accepts only entries from the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
    internal class FroniusDisplayInv : SolarInverter, ISerialInverter
    {
        private const string myName = "Fronius Public Display Box/Card";
        private static readonly InverterInterfaceType[] myInterfaces = { InverterInterfaceType.RS232 };
        private static readonly SolarProtocolType[] myProtocols = { SolarProtocolType.FroniusDisplay };
        /// <summary>
        /// Nine rates, from 1200 to 115200, held as strings.
        /// </summary>
        private static readonly string[] myBaudrates = { "1200", "2400", "4800", "9600", "14400", "19200", "38400", "56000", "115200" };
        private string _selectedBaudrate;


        public FroniusDisplayInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
            // A fresh instance starts with the external sensor enabled; callers can still clear
            // it.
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

        #region ISerialInverter Member

        public string[] SupportedBaudrates
        {
            get { return myBaudrates; }
        }

        public string DefBaudrate
        {
            // Index 1 gives "2400" as the default, not the highest rate.
            get { return myBaudrates[1]; }
        }

        public string SelectedBaudrate
        {
            get { return _selectedBaudrate; }
            set
            {
                // Exact string match: "115200" is accepted, while "115.200" or null throws.
                if (!myBaudrates.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedBaudrate");
                _selectedBaudrate = value;
            }
        }

        public bool ExtSensor { get; set; }

        #endregion
    }
}
