/*
 * Groups the lowercase string constants used as S0 command arguments: an energy keyword, the words
 * reset, write and read, and the counter and setup keywords.
 */
#pragma warning disable 1591

namespace DALNOVAN.CmdInterface
{
    internal static class XC4CpuCmdS0Args
    {
        public const string Energy = "energy";
        public const string EnergyReset = "reset";
        public const string EnergyWrite = "write";
        public const string EnergyRead = "read";
        public const string Counter = "counter";
        public const string Setup = "setup";
    }
}
