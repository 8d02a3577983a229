/*
 * Describes one inverter model for the configuration code: its only interface is Ethernet, its
 * only solar protocol is SunSpecModbusTcp and its only network protocol is MODBUS. The constructor
 * fixes the interface, the SelectedInterfaceChanged override fixes the solar protocol list and its
 * default, and the IEthernetInverter members supply port, polling and address defaults. The port
 * getters read SelectedNetProtocol, whose setter accepts MODBUS alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
	// ABB Power-One PVS-30/33/50/82/100/120 
	internal class AbbPvsInv : SolarInverter, IEthernetInverter
	{
		#region class members
		public const int TCP_PORT = 502;
		/// <summary>
		/// DefUpdateTimeSec returns MinUpdateTimeSec, so the default polling interval equals this
		/// minimum of 10 seconds.
		/// </summary>
		public const Int32 MIN_UPDATE_TIME_SEC = 10;
		public const string IP_ADR = "0.0.0.0";

		public static readonly SolarDisplayConfigurator.InverterInterfaceType[] myInterfaces = new SolarDisplayConfigurator.InverterInterfaceType[]
		{
					SolarDisplayConfigurator.InverterInterfaceType.Ethernet,
		};




		private const string myName = "ABB PVS";
		private static readonly SolarProtocolType[] mySolarProtocols = new SolarProtocolType[]
        {
            SolarProtocolType.SunSpecModbusTcp
        };
		private static readonly NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[]
		{
				NetworkProtocolType.MODBUS
		};

		/// <summary>
		/// Starts at the enum's zero value; only the SelectedNetProtocol setter changes it, and
		/// only to a member of myNetProtocols.
		/// </summary>
		NetworkProtocolType _selectedNetProtocol;
		#endregion

		#region construction

		/// <summary>
		/// Stores the supported interfaces before assigning SelectedInterface, so the selection is
		/// made once the one-entry list already holds Ethernet.
		/// </summary>
		public AbbPvsInv( List<SolarInverter> list ) : base( myName, list ) {
			_supportedInterfaces = myInterfaces;
			SelectedInterface = myInterfaces[0];
		}
		#endregion

		#region solar inverter implementation
		protected override void SelectedInterfaceChanged( ) {
			// Same list and default whatever interface was chosen, since Ethernet is the only
			// entry in myInterfaces.
			_supportedSolarProtocols = mySolarProtocols;
			_defSolarProtocol = mySolarProtocols[0];
		}

		protected override void SelectedSolarProtocolChanged( ) {
		}

		public override bool ExtSensorSupported( ) {
			return false;
		}
		#endregion





		#region ethernet inverter implementation
		/// <summary>
		/// SupportedNetProtocols
		/// </summary>
		public NetworkProtocolType[] SupportedNetProtocols {
			get {
				return myNetProtocols;
			}
		}

		/// <summary>
		/// DefNetProtocol
		/// </summary>
		public NetworkProtocolType DefNetProtocol {
			get {
				return myNetProtocols[0];
			}
		}

		/// <summary>
		/// SelectedNetProtocol
		/// </summary>
		public NetworkProtocolType SelectedNetProtocol {
			get {
				return _selectedNetProtocol;
			}
			set {
				// Contains is the LINQ extension on the array; a rejected value throws before the
				// field is written, leaving the previous selection in place.
				if (!myNetProtocols.Contains( value )) {
					throw new ArgumentOutOfRangeException( "SelectedNetProtocol" );
				}
				_selectedNetProtocol = value;
			}
		}

		/// <summary>
		/// MinNetPort
		/// </summary>
		public int MinNetPort {
			get {
				// With MODBUS selected the port range is 1 to 65535, every TCP port but 0; any
				// other selection throws here and likewise in MaxNetPort and DefNetPort.
				if (SelectedNetProtocol == NetworkProtocolType.MODBUS) {
					return 1;
				} else {
					throw new NotSupportedException();  // only supports MODBUS
				}
			}
		}

		/// <summary>
		/// MaxNetPort
		/// </summary>
		public int MaxNetPort {
			get {
				if (SelectedNetProtocol == NetworkProtocolType.MODBUS) {
					return 65535;
				} else {
					throw new NotSupportedException();  // only supports MODBUS
				}
			}
		}

		/// <summary>
		/// DefNetPort
		/// </summary>
		public int DefNetPort {
			get {
				if (SelectedNetProtocol == NetworkProtocolType.MODBUS) {
					return TCP_PORT;
				} else {
					throw new NotSupportedException();  // only supports MODBUS
				}
			}
		}    //Only supports MODBUS


		public bool RequestRequired {
			get {
				return true;    // has standard status polling
			}
		}


		/// <summary>
		/// MinUpdateTimeSec
		/// </summary>
		public int MinUpdateTimeSec {
			get {
				return MIN_UPDATE_TIME_SEC;
			}
		}

		/// <summary>
		/// DefUpdateTimeSec
		/// </summary>
		public int DefUpdateTimeSec {
			get {
				return this.MinUpdateTimeSec;     // standard
			}
		}

		public string DefIpAdr {
			get {
				return IP_ADR;
			}
		}

		/// <summary>
		/// GetUrl
		/// </summary>
		public string GetUrl( NetworkProtocolType netProtocol, string hostName, int port ) {
			return Url( netProtocol, hostName, port );
		}

		/// <summary>
		/// Url
		/// </summary>
		public static string Url( NetworkProtocolType netProtocol, string hostName, int port ) {
			// The result is hostName unchanged; netProtocol and port do not enter it, so host "h"
			// with port 502 yields "h".
			return hostName;    // Modbus: only IP address or host name
		}
		#endregion

	}
}
