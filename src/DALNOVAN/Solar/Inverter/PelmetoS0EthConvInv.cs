/*
 * Describes an S0-to-Ethernet gateway as an inverter that is reached only over Ethernet using the
 * PelmetoEthV1 solar protocol carried over HTTP. The constructor registers the instance with the
 * base list and selects the Ethernet interface; SelectedInterfaceChanged then fixes the protocol
 * list and default. The IEthernetInverter members report HTTP as the only network protocol, a port
 * range of 80 to 65535 with default 80, a 10 second minimum and default update time, and a
 * required request. Url builds the HTTP request address from host and port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DALNOVAN.Utility;
using DALNOVAN.Solar.Monitoring;
using DALNOVAN.Solar.Protocol;


namespace DALNOVAN.Solar.Inverter
{
	class PelmetoS0EthConvInv : SolarInverter, IEthernetInverter
	{
		#region constants
		/// <summary>
		/// Also the default update time, through DefUpdateTimeSec.
		/// </summary>
		public const int MIN_UPDATE_TIME_SEC = 10;
		public const string IP_ADR = "192.168.0.130";
		#endregion

		#region members
		private const string myName = "Pelmeto S0-Ethernet Gateway";

		public static readonly SolarDisplayConfigurator.InverterInterfaceType[] myInterfaces
			= new SolarDisplayConfigurator.InverterInterfaceType[] { SolarDisplayConfigurator.InverterInterfaceType.Ethernet };
		private static readonly SolarProtocolType[] mySolarProtocols
			= new SolarProtocolType[] { SolarProtocolType.PelmetoEthV1 };
		private static readonly NetworkProtocolType[] myNetProtocols = new[] { NetworkProtocolType.HTTP };

		/// <summary>
		/// Starts at HTTP, the only entry; the setter rejects anything not in myNetProtocols.
		/// </summary>
		private NetworkProtocolType _selectedNetProtocol = myNetProtocols[0];
		#endregion

		#region contructor/destructor

		public PelmetoS0EthConvInv(List<SolarInverter> list)
			: base(myName, list)
		{
			_supportedInterfaces = myInterfaces;
			// Ethernet is the only interface, selected at construction.
			SelectedInterface = myInterfaces[0];
		}

		#endregion

		#region public methods
		#endregion

		#region private methods

		protected override void SelectedInterfaceChanged()
		{
			// The same single protocol is set whichever interface is selected.
			_supportedSolarProtocols = mySolarProtocols;
			_defSolarProtocol = mySolarProtocols[0];
		}

		protected override void SelectedSolarProtocolChanged()
		{
		}

		#endregion

		#region IEthernetInverter Members

		public NetworkProtocolType[] SupportedNetProtocols
		{
			get { return myNetProtocols; }
		}

		public NetworkProtocolType DefNetProtocol
		{
			get { return myNetProtocols[0]; }
		}


		public NetworkProtocolType SelectedNetProtocol
		{
			get
			{
				return _selectedNetProtocol;
			}

			set
			{
				// Since the list holds only HTTP, any other value throws and the field never
				// leaves HTTP.
				if (!myNetProtocols.Contains(value))
				{
					throw new ArgumentOutOfRangeException("SelectedNetProtocol");
				}

				_selectedNetProtocol = value;
			}
		}


		public int MinNetPort
		{
			get {
				// HTTP allows ports 80 to 65535 with default 80; the other branches throw
				// NotSupportedException but cannot be reached through the setter.
				if (SelectedNetProtocol == NetworkProtocolType.HTTP) 
				{
					return 80;
				} 
				else 
				{
					// Reached only when the selected protocol is not HTTP.
					throw new NotSupportedException();
				}
			}
		}

		public int MaxNetPort
		{
			get 
			{
				if (SelectedNetProtocol == NetworkProtocolType.HTTP) 
				{
					return 65535;
				} 
				else 
				{
					throw new NotSupportedException();
				}
			}
		}

		public int DefNetPort
		{
			get
			{
				if (SelectedNetProtocol == NetworkProtocolType.HTTP) 
				{
					return 80;
				} 
				else 
				{
					throw new NotSupportedException();
				}
			}
		}

		public bool RequestRequired
		{
			get { return true; }
		}

		public int MinUpdateTimeSec
		{
			get { return MIN_UPDATE_TIME_SEC; }
		}

		public int DefUpdateTimeSec
		{
			// Default equals the minimum, so 10 seconds.
			get { return this.MinUpdateTimeSec; }
		}

		public string DefIpAdr {
			get { return IP_ADR; }
		}

		public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
		{
			return Url(netProtocol, hostName, port);
		}

		public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
		{
			if (netProtocol == NetworkProtocolType.HTTP) 
			{
				string url = @"http://" + hostName + ":" + port.ToString() + "/cgi-bin/rpc";
				return url;
			} 
			else 
			{
				// Non-HTTP protocols get the host name back unchanged, with no port.
				return hostName;
			}
		}

		#endregion
	}
}
