/*
 * Holds one constant, a single dot used as a command argument prefix.
 */
#pragma warning disable 1591

namespace DALNOVAN.CmdInterface
{
    internal static class XC4CpuCmdPrefixArgs
    {
        public const string DelPrefix = ".";
    }
}
