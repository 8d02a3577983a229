/*
 * Describes an Ethernet meter read over Modbus TCP with the JanitzaModbusTcp protocol. It has one
 * interface, one solar protocol and MODBUS as the only network protocol. Ports run from 1 to 65535
 * with 502 as the default, and 10 seconds is both the minimum and the default update interval.
 * External sensors are not supported, and Url returns the host name unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
    internal class JanitzaUmgInv : SolarInverter, IEthernetInverter
    {
		/// <summary>
		/// The value DefNetPort returns when MODBUS is selected.
		/// </summary>
		public const int TCP_PORT = 502;
		public const int MIN_UPDATE_TIME_SEC = 10;

        public const string IP_ADR = "0.0.0.0";

		private const string myName = "Janitza UMG 509";
		public static readonly InverterInterfaceType[] myInterfaces = new[] { InverterInterfaceType.ETHERNET };
        private static readonly SolarProtocolType[] mySolarProtocols = { SolarProtocolType.JanitzaModbusTcp };

	    private static readonly NetworkProtocolType[] myNetProtocols = {
			NetworkProtocolType.MODBUS
		};
		private NetworkProtocolType _selectedNetProtocol;

        public JanitzaUmgInv(List<SolarInverter> list)
            : base(myName, list)
        {
			_supportedInterfaces = myInterfaces;
			SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
			_supportedSolarProtocols = mySolarProtocols;
			// There is a single protocol, so it is both the only choice and the default.
			_defSolarProtocol = mySolarProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {
        }

	    public override bool ExtSensorSupported()
	    {
		    return false;
	    }

	    #region IEthernetInverter Member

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
		  get { return _selectedNetProtocol; }
		  set
		    {
		        // Only MODBUS passes; on failure the previously stored value stays.
		        if (!myNetProtocols.Contains(value))
		            throw new ArgumentOutOfRangeException("SelectedNetProtocol");
		        _selectedNetProtocol = value;
		    }
		}

		public int MinNetPort   
		{
            get 
			{ 
				// MODBUS allows 1 to 65535; any other protocol throws NotSupportedException.
				if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
					return 1;
				throw new NotSupportedException();
			}			
		}
		
		public int MaxNetPort
		{
            get 
			{ 
				if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
					return 65535;
				throw new NotSupportedException();
			}			
		}

		public int DefNetPort
		{
            get 
			{ 
				if (SelectedNetProtocol == NetworkProtocolType.MODBUS)
					return TCP_PORT;
				throw new NotSupportedException();
			}						
		}

		public bool RequestRequired
		{
            // Fixed true for this device.
            get { return true; }
		}

		public int MinUpdateTimeSec
		{
            get { return MIN_UPDATE_TIME_SEC; }
		}

		public int DefUpdateTimeSec
		{
            get { return MinUpdateTimeSec; }
		}

        public string DefIpAdr
        {
            get { return IP_ADR; }
        }

		#endregion

        #region IInverter Member

        public string GetUrl(NetworkProtocolType netProtocol, string hostName, int port)
        {
            return Url(netProtocol, hostName, port);
        }

        #endregion

        public static string Url(NetworkProtocolType netProtocol, string hostName, int port)
        {
			// Protocol and port are ignored; the result is the plain host name.
			return hostName;
        }
    }
}
