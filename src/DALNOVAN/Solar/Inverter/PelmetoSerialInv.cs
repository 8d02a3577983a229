/*
 * Describes a serial device offered over RS232 or RS485 that uses the PelmetoSerialV2 protocol. It
 * reports external sensor support and enables ExtSensor on creation. The default baudrate is
 * "9600", and SelectedBaudrate accepts only listed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
    internal class PelmetoSerialInv : SolarInverter, ISerialInverter
    {
        private const string myName = "Pelmeto Virtual Serial Inverter";
		/// <summary>
		/// The order matters: the constructor selects index 0, RS232.
		/// </summary>
		public static readonly InverterInterfaceType[] myInterfaces = { InverterInterfaceType.RS232, InverterInterfaceType.RS485 };
        private static readonly SolarProtocolType[] myProtocols = { SolarProtocolType.PelmetoSerialV2 };
        private static readonly string[] myBaudrates = { "1200", "2400", "4800", "9600", "14400", "19200" };
        private string _selectedBaudrate;

        public PelmetoSerialInv(List<SolarInverter> list)
            : base(myName, list)
        {
			_supportedInterfaces = myInterfaces;
			SelectedInterface = myInterfaces[0];
	        ExtSensor = true;
        }

        protected override void SelectedInterfaceChanged()
        {
			// The same single protocol is used for both interfaces.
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

		public string DefBaudrate
		{
		  // Index 3 of the six-entry list is "9600".
		  get { return myBaudrates[3]; }
		}

	    public bool ExtSensor { get; set; }

	    public string SelectedBaudrate
		{
		  get { return _selectedBaudrate; }
		  set
		    {
		        // Exact match against the list; other strings and null throw.
		        if (!myBaudrates.Contains(value))
		            throw new ArgumentOutOfRangeException("SelectedBaudrate");
		        _selectedBaudrate = value;
		    }
		}

		public string[] SupportedBaudrates
		{
			get { return myBaudrates; }
		}
		#endregion
	}
}
