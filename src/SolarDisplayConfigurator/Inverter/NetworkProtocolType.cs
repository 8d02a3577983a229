namespace SolarDisplayConfigurator.Inverter
{
    /// <summary>
    /// Network protocol types (TCP, UDP, ...).
    /// </summary>
    public enum NetworkProtocolType
    {
        /// <summary>
        /// User Datagram Protocol (UDP)
        /// </summary>
        UDP = 0x00,
        /// <summary>
        /// Transmission Control Protocol (TCP)
        /// </summary>
        TCP,
        /// <summary>
        /// Hypertext Transfer Protocol (HTTP)
        /// </summary>
        HTTP,
        /// <summary>
        /// File Transfer Protocol (FTP)
        /// </summary>
        FTP,
        /// <summary>
        /// Modbus protocol
        /// </summary>
        MODBUS,
        /// <summary>
        /// Simulated communication
        /// </summary>
        EthSim,
    }
}
