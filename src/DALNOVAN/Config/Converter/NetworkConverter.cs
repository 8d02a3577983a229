/*
 * Reads the DHCP flag, IP address, subnet, gateway and first DNS entry from the Ethernet module
 * parameters and packs them into a NetworkParam. EthUserParams must be set before ToNetwork is
 * called. Success is reported only through the return value.
 */
using System;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;
using System.Net;

namespace DALNOVAN.Config.Converter
{
    class NetworkConverter
    {
        public EthModuleParamHandler EthUserParams { get; set; }

        public NetworkConverter()
        {
        }

        /// <summary>
        /// On every false return, networkParam still holds the empty, DHCP-off instance built at
        /// the start, so callers should use it only when the result is true.
        /// </summary>
        public bool ToNetwork(out SolarDisplayConfigurator.NetworkParam networkParam)
        {
            if (EthUserParams == null)
                throw new ArgumentNullException("EthUserParams");

            string ip = "";
            string subnet = "";
            string gateway = "";
            string dns1 = "";
            bool dhcp = false;

            // Assigned up front so the out parameter is set on every early return.
            networkParam = new SolarDisplayConfigurator.NetworkParam(ip, subnet, gateway, dns1, dhcp);

            try
            {
                bool dhcpEnabled;
                XC4Parameter param;

                param = EthUserParams.GetSystemParams(EthModuleParamHandler.SystemParams.Dhcp);
                // If the stored DHCP text is not a recognised boolean, the method returns false
                // before any address is read.
                if (!EthModuleParamHandler.DecodeBool(param.Value, out dhcpEnabled))
                    return false; // Invalid config
                dhcp = dhcpEnabled;

                param = EthUserParams.GetSystemParams(EthModuleParamHandler.SystemParams.IpAdr);
                // An empty value counts as missing and fails the conversion even when DHCP is on,
                // so address entries are needed in both modes.
                if (param.Value == "")
                    return false;
                ip = param.Value;
                // A malformed address makes Parse throw, and the catch below turns that into a
                // false return.
                IPAddress ipAdr = IPAddress.Parse(ip);

                param = EthUserParams.GetSystemParams(EthModuleParamHandler.SystemParams.Subnet);
                if (param.Value == "")
                    return false;
                subnet = param.Value;
                IPAddress ipSubnet = IPAddress.Parse(subnet);               

                param = EthUserParams.GetSystemParams(EthModuleParamHandler.SystemParams.Gateway);
                if (param.Value == "")
                    return false;
                gateway = param.Value;
                IPAddress ipGateway = IPAddress.Parse(gateway);

                param = EthUserParams.GetSystemParams(EthModuleParamHandler.SystemParams.Dns1);
                if (param.Value == "")
                    return false;
                dns1 = param.Value;

            }
            catch (Exception)
            {
                return false;
            }

            networkParam = new SolarDisplayConfigurator.NetworkParam(ip, subnet, gateway, dns1, dhcp);

            return true;
        }
    }
}
