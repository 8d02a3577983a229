/*
 * Holds two system command argument names, each already starting with a dot.
 */
#pragma warning disable 1591

namespace DALNOVAN.CmdInterface
{
    internal static class XC4CpuCmdSysArgs
    {
        public const string EnableAmbient = ".EnableAmbient";
        public const string IdNumber = ".IdNumber";
    }
}
