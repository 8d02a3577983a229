/*
 * Describes an Ethernet logger read over Modbus TCP with the PlexlogModbusTcp protocol, with one
 * entry in each of its interface, solar protocol and network protocol lists. Ports run from 1 to
 * 65535 and default to TCP_PORT 503, not the 502 used by the other Modbus entries. The update
 * interval minimum and default are 10 seconds. External sensors are not supported, and Url returns
 * just the host name. Unlike its siblings, the class is public.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
   public class PlexlogInv : SolarInverter, IEthernetInverter
    {
		/// <summary>
		/// The default Modbus port for this device, 503.
		/// </summary>
		public const int TCP_PORT = 503;
		public const int MIN_UPDATE_TIME_SEC = 10;

        public const string IP_ADR = "0.0.0.0";

        private const string myName = "PlexLog";
        public static readonly InverterInterfaceType[] myInterfaces = new[] { InverterInterfaceType.ETHERNET };
        private static readonly SolarProtocolType[] mySolarProtocols = {SolarProtocolType.PlexlogModbusTcp};
        private static readonly NetworkProtocolType[] myNetProtocols = { NetworkProtocolType.MODBUS };
        private NetworkProtocolType _selectedNetProtocol;

        public PlexlogInv(List<SolarInverter> list)
            : base(myName, list)
        {
            _supportedInterfaces = myInterfaces;
			SelectedInterface = myInterfaces[0];
        }

        protected override void SelectedInterfaceChanged()
        {
			_supportedSolarProtocols = mySolarProtocols;
			_defSolarProtocol = mySolarProtocols[0];
        }

        protected override void SelectedSolarProtocolChanged()
        {
        }

	    public override bool ExtSensorSupported()
	    {
		    // Fixed false.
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
		        // Only MODBUS is accepted; other values throw.
		        if (!myNetProtocols.Contains(value))
		            throw new ArgumentOutOfRangeException("SelectedNetProtocol");
		        _selectedNetProtocol = value;
		    }
		}

		public int MinNetPort   
		{
            get 
			{ 
				// Any protocol other than MODBUS throws NotSupportedException.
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
            get { return true; }
		}

		public int MinUpdateTimeSec
		{
            get { return MIN_UPDATE_TIME_SEC; }
		}

		public int DefUpdateTimeSec
		{
            // The default equals the 10 second minimum.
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
		    // Host "plex" with port 503 yields "plex".
		    return hostName;
	   }
    }
}
