/*
 * Extends a solar protocol with Modbus ASCII and RTU mode values and with start, frame and
 * character timeouts computed for a given baud rate.
 */
#pragma warning disable 1591

namespace DALNOVAN.Solar.Protocol
{
    internal interface ISolarProtModbus : ISolarProt
    {
        int AsciiMode { get; }
        int RtuMode { get; }

        int GetStartTimeout(int baudrate);
        int GetFrameTimeout(int baudrate);
        int GetCharTimeout(int baudrate);
    }
}
