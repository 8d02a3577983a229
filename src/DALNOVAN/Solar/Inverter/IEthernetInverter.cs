/*
 * Describes the network options of an Ethernet inverter: its supported, default and selected
 * protocols, its allowed port range and default port, its request and update time settings, and
 * its default IP address. It also builds a URL from a protocol, host name and port.
 */
#pragma warning disable 1591

namespace DALNOVAN.Solar.Inverter
{
    internal interface IEthernetInverter
    {
        NetworkProtocolType[] SupportedNetProtocols { get; }
        NetworkProtocolType DefNetProtocol { get; }
        NetworkProtocolType SelectedNetProtocol { get; set; }

        int MinNetPort { get; }
        int MaxNetPort { get; }
        int DefNetPort { get; }

        bool RequestRequired { get; }
        int MinUpdateTimeSec { get; }
        int DefUpdateTimeSec { get; }

        string DefIpAdr { get; }

        string GetUrl(NetworkProtocolType netProtocol, string hostName, int port);
    }
}
