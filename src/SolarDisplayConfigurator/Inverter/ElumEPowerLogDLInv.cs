/*
 * Describes one inverter model for the configurator. The model is reachable only over Ethernet,
 * offers two selectable solar protocols and uses Modbus as its only network protocol. The
 * constructor picks the single interface, and the SelectedInterfaceChanged override supplies the
 * solar protocol list and its default. The IModbusTcpInverter members report fixed port limits,
 * update timing, and address and unit ID defaults.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.Inverter
{
	/// <summary>
	/// Elum ePowerLog DL Inverter
	/// </summary>
	internal class ElumEPowerLogDLInv : SolarInverter, IEthernetInverter, IModbusTcpInverter
	{
		public readonly static InverterInterfaceType[] myInterfaces = new InverterInterfaceType[]
			{
				InverterInterfaceType.Ethernet
			};

		private const string myName = "ELUM ePowerLog DL";

		private readonly static SolarProtocolType[] mySolarProtocols = new SolarProtocolType[]
		{
			SolarProtocolType.ElumModbusTCP,
			SolarProtocolType.ElumAccumulatedModbusTCP,
		};

		private readonly static NetworkProtocolType[] myNetProtocols = new NetworkProtocolType[]
		{
			NetworkProtocolType.MODBUS
		};

		public const int TCP_PORT = 502;
		public const int MIN_UPDATE_TIME_SEC = 10;
		public const string IP_ADR = "0.0.0.0";

		public ElumEPowerLogDLInv(List<SolarInverter> list)
			: base(myName, list)
		{
			_supportedInterfaces = myInterfaces;
			// myInterfaces holds one entry, so index 0 is the only possible choice.
			SelectedInterface = myInterfaces[0];
		}

		protected override void SelectedInterfaceChanged()
		{
			_supportedSolarProtocols = mySolarProtocols;
			// The first entry, ElumModbusTCP, becomes the default, and ElumAccumulatedModbusTCP
			// stays selectable.
			_defSolarProtocol = mySolarProtocols[0];
		}

		protected override void SelectedSolarProtocolChanged()
		{
		}

		public override bool ExtSensorSupported()
		{
			return false;
		}

		#region IEthernetInverter

		#region IModbusTcpInverter

		public NetworkProtocolType[] SupportedNetProtocols
		{
			get { return myNetProtocols; }
		}

		public NetworkProtocolType DefNetProtocol
		{
			get { return myNetProtocols[0]; }
		}

		NetworkProtocolType _selectedNetProtocol;

		public NetworkProtocolType SelectedNetProtocol
		{
			get { return _selectedNetProtocol; }
			set
			{
				// Only MODBUS passes this check; any other value throws and leaves the current
				// selection unchanged.
				if (!myNetProtocols.Contains(value))
				{
					throw new ArgumentOutOfRangeException(nameof(SelectedNetProtocol));
				}
				_selectedNetProtocol = value;
			}
		}

		public int MinNetPort
		{
			get
			{
				// The range 1 to 65535 applies only while MODBUS is selected. For any other
				// protocol, this getter, MaxNetPort and DefNetPort all throw
				// NotSupportedException.
				if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
				{
					return 1;
				}
				throw new NotSupportedException();
			}
		}

		public int MaxNetPort
		{
			get
			{
				if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
				{
					return 65535;
				}
				throw new NotSupportedException();
			}
		}

		public int DefNetPort
		{
			get
			{
				if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
				{
					return TCP_PORT;
				}
				throw new NotSupportedException();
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
			// The default update interval is the same as the minimum, 10 seconds.
			get { return MinUpdateTimeSec; }
		}

		public string DefIpAdr
		{
			get { return IP_ADR; }
		}

		public int DefUnitID
		{
			get { return 11; }
		}

		public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
		{
			return Url(netProtocol, hostName, port);
		}

		/// <summary>
		/// Ignores the protocol and port and returns the host name unchanged, so Url(MODBUS,
		/// "host", 502) yields "host".
		/// </summary>
		public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
		{
			return hostName;
		}


		#endregion IModbusTcpInverter






		#endregion
	}
}
