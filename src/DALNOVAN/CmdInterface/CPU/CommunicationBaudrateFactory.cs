/*
 * Defines the brightness auto mode values and several static classes that hold only string
 * constants, grouped by argument kind. None of these types holds state or logic.
 */
using System.IO.Ports;

namespace DALNOVAN.CmdInterface.CPU
{
    public enum BrightnessAutoMode
    {
        /// <summary>
        /// False is set to 0x00 and the later members count up from it: True is 1, rc5 is 2 and rc
        /// is 3.
        /// </summary>
        False         = 0x00,
        True,
        rc5,
        rc,
    }

    static class XC4CpuCmdSysArgs
    {
        /// <summary>
        /// Both values in this class begin with ".", the same string that DelPrefix holds.
        /// </summary>
        public const string IdNumber = ".IdNumber";

        public const string EnableAmbient = ".EnableAmbient";
    }

    static class XC4CpuCmdPrefixArgs
    {
        public const string DelPrefix = ".";
    }

    static class XC4CpuCmdShowArgs
    {
        public const string Out = "Out";
        public const string Rdr = "Rdr";
    }

    static class XC4CpuCmdResetArgs
    {
        public const string userRst = "usr";
    }

    static class XC4CpuCmdSaveArgs
    {
        /// <summary>
        /// Persist and On share "on", and Discard, Off and Leave share "off", so a compared string
        /// can't tell which of these groups it came from.
        /// </summary>
        public const string Persist     = "on";
        public const string Discard     = "off";
    }

    static class XC4CpuCmdEchoArgs
    {
        public const string On      = "on";
        public const string Off     = "off";
    }

    static class XC4CpuCmdAdminArgs
    {
        public const string Enter       = "<ADMIN_PASSWORD>";
        public const string Leave       = "off";
    }

    static class XC4CpuCmdS0Args
    {
        public const string Energy          = "energy";
        public const string EnergyReset     = "reset";
        public const string EnergyWrite     = "write";
        public const string EnergyRead      = "read";

        public const string Counter         = "counter";

        public const string Setup           = "setup";
    }
}
