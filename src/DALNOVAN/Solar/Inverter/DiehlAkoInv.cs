/*
 * Describes an RS485 serial device for the configurator. It has one fixed interface and offers the
 * HVGPlus and HVG solar protocols, with HVGPlus as the default. The baudrate can only be one of a
 * fixed list. The constructor passes the display name and the shared inverter list to the base
 * class, then selects the only interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
    internal class DiehlAkoInv : SolarInverter, ISerialInverter
    {
        private const string myName = "Diehl AKO Platinum WebMaster";
        public static readonly InverterInterfaceType[] myInterfaces = { InverterInterfaceType.RS485 };

        private static readonly SolarProtocolType[] myProtocols =
        {
            SolarProtocolType.HVGPlus, SolarProtocolType.HVG
        };

        private static readonly string[] myBaudrates =
        {
            "1200", "2400", "4800", "9600", "14400", "19200"
        };

        private string _selectedBaudrate;

        public DiehlAkoInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
            // The same two protocols are offered whichever interface is selected; index 0 makes
            // HVGPlus the default.
            _supportedSolarProtocols = myProtocols;
            _defSolarProtocol = myProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {
        }

        public string[] SupportedBaudrates
        {
            get { return myBaudrates; }
        }

        public string DefBaudrate
        {
            // Index 1 of the list, so the default is "2400".
            get { return myBaudrates[1]; }
        }

        public string SelectedBaudrate
        {
            get { return _selectedBaudrate; }
            set
            {
                // The comparison is exact string equality against the list, so null, "2400 " or
                // any unlisted rate throws and the stored value stays as it was.
                if (!myBaudrates.Contains(value))
                    throw new ArgumentOutOfRangeException("SelectedBaudrate");
                _selectedBaudrate = value;
            }
        }

        /// <summary>
        /// A plain flag with no validation; it keeps the bool default of false unless a caller sets
        /// it.
        /// </summary>
        public bool ExtSensor { get; set; }
    }
}
