namespace SolarDisplayConfigurator.Protocol
{
    /// <summary>
    /// Register formats of the Modbus reader, the values of ISolarProtModbus.RtuMode.
    /// </summary>
    static class ModbusMode
    {
        public const int DoubleDigit = 0;
        public const int Nibble = 1;
        public const int SingleDigit = 2;
        public const int BigInt = 3;
        public const int FLoat = 4;
    }
}
