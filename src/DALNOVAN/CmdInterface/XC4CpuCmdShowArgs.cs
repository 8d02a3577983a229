/*
 * Holds the two string constants used as arguments of show commands.
 */
#pragma warning disable 1591

namespace DALNOVAN.CmdInterface
{
    internal static class XC4CpuCmdShowArgs
    {
        public const string Out = "Out";
        public const string Rdr = "Rdr";
    }
}
