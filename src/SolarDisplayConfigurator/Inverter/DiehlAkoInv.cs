/*
 * Describes an RS485-connected inverter type that offers two solar protocols, HVGPlus as the
 * default and HVG, plus a fixed list of serial baud rates. The constructor selects the single
 * interface, and SelectedInterfaceChanged supplies both protocols. Baud rates are kept as strings
 * and checked against myBaudrates when assigned.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolarDisplayConfigurator.Inverter
{
    // https://www.diehl-ako.com/media/pdfs/3a/b7/62/techPaper-2172-2198-Storage-Interface-Description-V1.16.pdf

    // Both HVG and HVGPlus protocols are supported
    internal class DiehlAkoInv : SolarInverter, ISerialInverter
    {
        public static readonly InverterInterfaceType[] myInterfaces = new InverterInterfaceType[] { InverterInterfaceType.RS485 };
        /// <summary>
        /// The order matters: index 0, HVGPlus, becomes _defSolarProtocol.
        /// </summary>
        private static readonly SolarProtocolType[] myProtocols = new SolarProtocolType[] { SolarProtocolType.HVGPlus, SolarProtocolType.HVG };

        private static readonly string[] myBaudrates = new string[] { "1200", "2400", "4800", "9600", "14400", "19200" };

        /// <summary>
        /// Null until SelectedBaudrate is assigned; DefBaudrate is not stored into it here.
        /// </summary>
        private string _selectedBaudrate;

        private const string myName = "Diehl AKO Platinum WebMaster";

        public DiehlAkoInv(List<SolarInverter> list) : base(myName, list)
        {
            // --- one and only supported interface, protocol, etc. ---
            _supportedInterfaces = myInterfaces;
            SelectedInterface = myInterfaces[0];

            // _supportedSolarProtocols and DefSolarProtocol will be handled in SelectedInterface
        }

        protected override void SelectedInterfaceChanged()
        {
            _supportedSolarProtocols = myProtocols;
            _defSolarProtocol = myProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {
        }

        // --- ISerialInverter ---

        public string[] SupportedBaudrates => myBaudrates;

        /// <summary>
        /// Index 1 of myBaudrates, so the default is "2400".
        /// </summary>
        public string DefBaudrate => myBaudrates[1];

        public string SelectedBaudrate
        {
            get
            {
                return _selectedBaudrate;
            }
            set
            {
                // Matching is exact string equality, so "9600" passes while "9600 " or null throws
                // ArgumentOutOfRangeException.
                if (!myBaudrates.Contains(value))
                {
                    throw new ArgumentOutOfRangeException(nameof(SelectedBaudrate));
                }

                _selectedBaudrate = value;
            }
        }

        /// <summary>
        /// A plain flag with no validation or side effects.
        /// </summary>
        public bool ExtSensor { get; set; }
    }
}
