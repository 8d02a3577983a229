/*
 * Describes an Ethernet inverter addressed over plain TCP with the SiemensUss protocol. Its single
 * network protocol is TCP, with ports limited to 1024 to 65535 and 21062 as the default; any other
 * selected protocol makes the port properties throw. It reports external sensor support and uses
 * 20 seconds as both the minimum and the default update interval. Url returns only the host name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Solar.Inverter
{
    internal class RefuSolInv : SolarInverter, IEthernetInverter
    {
		/// <summary>
		/// The default TCP port; it lies inside the range 1024 to 65535 enforced by MinNetPort and
		/// MaxNetPort.
		/// </summary>
		public const int TCP_PORT = 21062;
		public const int MIN_UPDATE_TIME_SEC = 20;

        public const string IP_ADR = "0.0.0.0";

        private const string myName = "REFUsol 08K-20K";
        public static readonly InverterInterfaceType[] myInterfaces = new[] { InverterInterfaceType.ETHERNET };
        private static readonly SolarProtocolType[] mySolarProtocols = { SolarProtocolType.SiemensUss };
        private static readonly NetworkProtocolType[] myNetProtocols = { NetworkProtocolType.TCP };
        private NetworkProtocolType _selectedNetProtocol;

        public RefuSolInv(List<SolarInverter> list)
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
		    // Fixed true, unlike the Modbus entries.
		    return true;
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
		        // Only TCP is accepted.
		        if (!myNetProtocols.Contains(value))
		            throw new ArgumentOutOfRangeException("SelectedNetProtocol");
		        _selectedNetProtocol = value;
		    }
		}

		public int MinNetPort   
		{
            get 
			{ 
				// Ports below 1024 are excluded for this device.
				if (SelectedNetProtocol == NetworkProtocolType.TCP)
					return 1024;
				throw new NotSupportedException();
			}			
		}
		
		public int MaxNetPort
		{
            get 
			{ 
				if (SelectedNetProtocol == NetworkProtocolType.TCP)
					return 65535;
				throw new NotSupportedException();
			}			
		}

		public int DefNetPort
		{
            get 
			{ 
				if (SelectedNetProtocol == NetworkProtocolType.TCP)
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
            // 20 seconds, the same as the minimum.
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
		    // Host "refu" with port 21062 returns "refu"; the port is not appended.
		    return hostName;
	   }
    }
}
