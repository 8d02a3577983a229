/*
 * Supplies the serial settings for one catalogue entry. RS485 is listed first and selected by the
 * constructor, and the solar protocol is fixed. The baud table runs from "2400" to "38400", with
 * "19200" as the default. The chosen rate is a string checked against that table, and the
 * external-sensor flag is stored unchecked.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{

    /// <summary>
    /// Catalogue entry for the Webdyn Sun, reachable over RS485 or RS232, with the PelmetoWebdynV1
    /// protocol.
    /// </summary>
    class WebdynSunInv : SolarInverter, ISerialInverter
    {

        /// <summary>
        /// RS485 is first, so the constructor selects it over RS232.
        /// </summary>
        public static readonly SolarDisplayConfigurator.InverterInterfaceType[] myInterfaces =
            new SolarDisplayConfigurator.InverterInterfaceType[] {
							SolarDisplayConfigurator.InverterInterfaceType.RS485,
							SolarDisplayConfigurator.InverterInterfaceType.RS232
		};

        private static readonly SolarProtocolType[] myProtocols = new SolarProtocolType[] {
							            	SolarProtocolType.PelmetoWebdynV1 };


        /// <summary>
        /// Starts at "2400", not "1200", so indexes here differ from the other serial tables.
        /// </summary>
        private static readonly string[] myBaudrates = new string[] { "2400",
												"4800",
												"9600",
												"14400",
												"19200",
												"38400" };

        private const string myName = "Webdyn Sun";
        /// <summary>
        /// Null until a rate is assigned through SelectedBaudrate.
        /// </summary>
        private string _selectedBaudrate;

        public WebdynSunInv(List<SolarInverter> list) 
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
			// Index 4 of this table, which is "19200".
			get { return myBaudrates[4]; }
		}


        public string SelectedBaudrate
        {
            get { return _selectedBaudrate; }
            set
            {
                // Strings outside the table throw, for example "1200" or "115200". Null throws
                // too.
                if (Array.IndexOf(myBaudrates, value) < 0)
                    throw new ArgumentOutOfRangeException("SelectedBaudrate");

                _selectedBaudrate = value;
            }
        }

        /// <summary>
        /// Auto-property, false until set.
        /// </summary>
        public bool ExtSensor
        {
            get;
            set;
        }

    }
}
