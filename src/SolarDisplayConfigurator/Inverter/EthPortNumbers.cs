/*
 * Port constants: valid range 1 to 65535, first unreserved port, and three well-known service
 * ports.
 */
namespace SolarDisplayConfigurator.Inverter
{
    internal static class EthPortNumbers
    {
        public const int MIN = 1;
        public const int MAX = 65535;
        public const int MIN_NOT_RESERVED = 1024;
        public const int HTTP = 80;
        public const int FTP = 21;
        public const int MODBUS_TCP = 502;
    }
}
