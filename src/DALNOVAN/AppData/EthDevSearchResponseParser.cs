using System;
using System.Collections.Generic;
using DALNOVAN.IO;

namespace DALNOVAN.AppData
{
    /// <summary>
    /// Reads a device's reply to the UDP device search ("PelmetoDeviceSearch"). The reply is one
    /// line of "Key=Value" tokens separated by ",", in any order, e.g.
    ///   Info=PelmetoDeviceSearchResponse,IpAdr=192.168.0.10,SubnetMask=255.255.255.0,
    ///   Gateway=192.168.0.1,Dns1=192.168.0.1,Dns2=0.0.0.0,MacAdr=00:50:C2:00:00:01,DHCP=0,
    ///   TcpPortTunnel=8100,TcpPortEthConfig=8000,VerCpu=DALNOVAN 2.04.00 Mar 3 2019,VerEth=3.1.0,
    ///   DevId=0,DevType=,EnableAmbient=1
    /// (without the line breaks). Keys are matched ignoring case, the value is everything after the
    /// first "=" with blanks trimmed, so a value holds no ",". Every key but EnableAmbient must be
    /// present; only DevType (empty for a display, GTY_S0 for a gateway) may be empty. DHCP and
    /// EnableAmbient are 0/1 or false/true; ports and DevId are integers; unknown keys are ignored.
    /// </summary>
    internal class EthDevSearchResponseParser : IBroadcastDevResponseParser
    {
        public const string ResponseInfo = "PelmetoDeviceSearchResponse";

        private static readonly string[] RequiredKeys = { "Info", "IpAdr", "SubnetMask", "Gateway", "Dns1", "Dns2",
                                                          "MacAdr", "DHCP", "TcpPortTunnel", "TcpPortEthConfig",
                                                          "VerCpu", "VerEth", "DevId", "DevType" };

        public BroadcastDevResponseEventArgs Response { get; private set; }

        public bool Parse(string broadcastResponse)
        {
            Response = null;
            if (broadcastResponse == null)
            {
                return false;
            }

            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string token in broadcastResponse.Trim('\r', '\n', '\0', ' ').Split(','))
            {
                int delim = token.IndexOf('=');
                if (delim < 1)
                {
                    return false;
                }
                values[token.Substring(0, delim).Trim()] = token.Substring(delim + 1).Trim();
            }

            foreach (string key in RequiredKeys)
            {
                if (!values.ContainsKey(key) || (values[key] == "" && key != "DevType"))
                {
                    return false;
                }
            }

            int portTunnel, portConfig, devId;
            if (values["Info"] != ResponseInfo
                || !Int32.TryParse(values["TcpPortTunnel"], out portTunnel)
                || !Int32.TryParse(values["TcpPortEthConfig"], out portConfig)
                || !Int32.TryParse(values["DevId"], out devId))
            {
                return false;
            }

            string ambient;
            EthDevSearchEventArgs response = new EthDevSearchEventArgs(values["Info"], values["IpAdr"])
            {
                SubnetMask = values["SubnetMask"],
                Gateway = values["Gateway"],
                Dns1 = values["Dns1"],
                Dns2 = values["Dns2"],
                MacAdr = values["MacAdr"],
                DHCP = ToBool(values["DHCP"]),
                TcpPortTunnel = portTunnel,
                TcpPortEthConfig = portConfig,
                VerCpu = values["VerCpu"],
                VerEth = values["VerEth"],
                DevId = devId,
                DevType = values["DevType"],
                AmbientEnabled = values.TryGetValue("EnableAmbient", out ambient) && ToBool(ambient),
            };

            Response = response;
            return true;
        }

        private static bool ToBool(string value)
        {
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
