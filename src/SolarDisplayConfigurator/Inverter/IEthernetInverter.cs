namespace SolarDisplayConfigurator.Inverter
{
    /// <summary>
    /// Representation of an ethernet connected device 
    /// </summary>
    interface IEthernetInverter
    {
        /// <summary>
        /// supported network protocols
        /// </summary>
        NetworkProtocolType[] SupportedNetProtocols { get; }

        /// <summary>
        /// default network protocol
        /// </summary>
        NetworkProtocolType DefNetProtocol { get; }
        /// <summary>
        /// network protocol that is used to connect device
        /// </summary>
        NetworkProtocolType SelectedNetProtocol { get; set; }

        /// <summary>
        /// minimum port number of selected network protocol
        /// </summary>
        int MinNetPort { get; }
        /// <summary>
        /// maximum port number of selected network protocol
        /// </summary>
        int MaxNetPort { get; }
        /// <summary>
        /// default port number of selected network protocol
        /// </summary>
        int DefNetPort { get; }

        /// <summary>
        /// TRUE if communication can only be started by sending a request (e.g. UDP)
        /// </summary>
        bool RequestRequired { get; }

        /// <summary>
        /// minimum update time
        /// </summary>
        int MinUpdateTimeSec { get; }
        /// <summary>
        /// default update time
        /// </summary>
        int DefUpdateTimeSec { get; }

        /// <summary>
        /// default ip address of device
        /// </summary>
        string DefIpAdr { get; }

        /// <summary>
        /// Builds the address for the given protocol, host and port; the protocol is passed in, so
        /// the result need not follow SelectedNetProtocol.
        /// </summary>
        string GetUrl(NetworkProtocolType netProtocol, string hostName, int port);
    }
}
