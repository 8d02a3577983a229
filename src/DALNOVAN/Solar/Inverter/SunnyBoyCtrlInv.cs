/*
 * Describes a serial entry that can be reached over RS232 or RS485 and uses the HVG solar protocol
 * whichever interface is chosen. The baud table stops at "19200", and the default is "2400". The
 * constructor selects RS232, the first interface. The chosen rate is validated against the table,
 * and the external-sensor flag is stored without checks.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{

    class SunnyBoyCtrlInv : SolarInverter, ISerialInverter
    {

		/// <summary>
		/// RS232 comes first, so it is the interface the constructor selects.
		/// </summary>
		public static readonly SolarDisplayConfigurator.InverterInterfaceType[] myInterfaces =
            new SolarDisplayConfigurator.InverterInterfaceType[] {
							SolarDisplayConfigurator.InverterInterfaceType.RS232,
							SolarDisplayConfigurator.InverterInterfaceType.RS485 };

        private static readonly SolarProtocolType[] myProtocols = new SolarProtocolType[] {
							SolarProtocolType.HVG };


        /// <summary>
        /// Shorter than the other serial tables. Rates above "19200" are refused by the setter.
        /// </summary>
        private static readonly string[] myBaudrates = new string[] { "1200",
												"2400",
												"4800",
												"9600",
												"14400",
												"19200" };

        private const string myName = "SMA Sunny Boy Control";
        private string _selectedBaudrate;
            
        public SunnyBoyCtrlInv(List<SolarInverter> list) 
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
			// Index 1 of the table, which is "2400".
			get { return myBaudrates[1]; }
		}


        public string SelectedBaudrate
        {
            get { return _selectedBaudrate; }
            set
            {
                // Only exact table strings pass. For example, "38400" gives -1 here and throws.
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
