/*
 * Holds the port bounds (1 to 65535, where 1024 is the first unreserved port) and the well-known
 * default ports for HTTP, FTP and Modbus TCP.
 */
#pragma warning disable 1591

namespace DALNOVAN.Solar.Inverter
{
    internal static class EthPortNumbers
    {
        public const int MIN = 1;
        public const int MIN_NOT_RESERVED = 1024;
        public const int MAX = 65535;

        public const int HTTP = 80;
        public const int FTP = 21;
        public const int MODBUS_TCP = 502;
    }
}
