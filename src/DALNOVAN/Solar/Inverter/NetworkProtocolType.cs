/*
 * Lists network protocols, which Ethernet inverters use to declare their supported and selected
 * protocol.
 */
#pragma warning disable 1591

namespace DALNOVAN.Solar.Inverter
{
    public enum NetworkProtocolType
    {
        UDP,
        TCP,
        HTTP,
        FTP,
        MODBUS
    }
}
