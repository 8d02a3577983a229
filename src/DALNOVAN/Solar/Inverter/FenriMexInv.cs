/*
 * Describes one selectable device in the inverter catalogue. It has a fixed interface list holding
 * only RS485, the FenriMex solar protocol, and a serial baud-rate table the user picks from. The
 * constructor hands the shared list to the base class and selects the sole interface. The
 * interface-change override installs the protocol list and its default. Baud rates are kept as
 * strings and are checked against the fixed table.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{

    /// <summary>
    /// Catalogue entry for the FenriMex Suntrol loggers over RS485 with the FenriMex protocol.
    /// </summary>
    class FenriMexInv : SolarInverter, ISerialInverter
    {

        public static readonly SolarDisplayConfigurator.InverterInterfaceType[] myInterfaces =
            new SolarDisplayConfigurator.InverterInterfaceType[] {
							SolarDisplayConfigurator.InverterInterfaceType.RS485 };

        private static readonly SolarProtocolType[] myProtocols = new SolarProtocolType[] {
							            	SolarProtocolType.FenriMex };


        private static readonly string[] myBaudrates = new string[] { "1200",
												"2400",
												"4800",
												"9600",
												"14400",
												"19200",
												"38400",
												"56000",
												"115200" };

        private const string myName = "FenriMex Suntrol STL200/400, STL800";
        private string _selectedBaudrate;

        /// <summary>
        /// Fills _supportedInterfaces before selecting index 0, so the selection refers to an entry
        /// of the list just installed.
        /// </summary>
        public FenriMexInv(List<SolarInverter> list) 
			: base( myName, list )
        {
			_supportedInterfaces = myInterfaces;
			SelectedInterface = myInterfaces[0];
		}


		protected override void SelectedInterfaceChanged()
		{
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
            // Index 3 of the table, so the default is "9600".
            get { return myBaudrates[3]; }
        }


        public string SelectedBaudrate
        {
            get { return _selectedBaudrate; }
            set
            {
                // Only exact string matches from the table are accepted. "9600" passes, while
                // "9600 " or null give index -1 and throw.
                if (Array.IndexOf(myBaudrates, value) < 0)
                    throw new ArgumentOutOfRangeException("SelectedBaudrate");

                _selectedBaudrate = value;
            }
        }

        public bool ExtSensor
        {
            get;
            set;
        }

    }
}
