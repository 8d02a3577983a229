/*
 * Holds network settings that are fixed at construction and stored exactly as passed, with no
 * checking of the address strings. Callers read the IP address, subnet mask, gateway, DNS and DHCP
 * flag but cannot change them afterwards.
 */
namespace SolarDisplayConfigurator
{
    public class NetworkParam
    {
        #region Properties
        
        public string IpAdr { get; private set; }
        public string SubnetMask { get; private set; }
        public string Gateway { get; private set; }
        public string Dns { get; private set; }
        public bool Dhcp { get; private set; }
        
        #endregion //*** Properties ***

        #region Methods
        
        public NetworkParam(string ipAdr, string subnetMask, string gateway, string dns, bool dhcp)
        {
            IpAdr = ipAdr;
            SubnetMask = subnetMask;
            Gateway = gateway;
            Dns = dns;
            Dhcp = dhcp;
        }

        #endregion //*** Methods ***
    }
}
