using System;
using System.Globalization;

namespace DALNOVAN.CmdInterface.CPU
{
    /// <summary>
    /// The command words of the CPU module. Replies: "get Name" gives the value alone, "get " (no
    /// name) all user parameters as NAME=VALUE lines, "sys .Name" an admin value, set commands
    /// and "s0 energy reset" give "OK", "ver" the version line.
    /// </summary>
    public static class XC4CpuCmdList
    {
        public static XC4Command cmdVersion = new XC4Command("ver", 0);
        public static XC4Command cmdGet = new XC4Command("get", 1);
        public static XC4Command cmdSet = new XC4Command("set", 2);
        public static XC4Command cmdSys = new XC4Command("sys", 1);
        public static XC4Command cmdShow = new XC4Command("shw", 2);
        public static XC4Command cmdTime = new XC4Command("time", 1);
        public static XC4Command cmdDate = new XC4Command("date", 1);
        public static XC4Command cmdS0 = new XC4Command("s0", 2);

        /// <summary>
        /// "shw Out &lt;index&gt;": the text shown on display field index.
        /// </summary>
        public static XC4Command GetShowOut(int index)
        {
            return new XC4Command(cmdShow.Name, 2) { Args = new string[] { XC4CpuCmdShowArgs.Out, index.ToString() } };
        }

        /// <summary>
        /// HH:MM:SS, the argument of the time command.
        /// </summary>
        public static string FormatTime(DateTime time)
        {
            return time.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// DD.MM.YY, the argument of the date command.
        /// </summary>
        public static string FormatDate(DateTime date)
        {
            return date.ToString("dd.MM.yy", CultureInfo.InvariantCulture);
        }
    }
}
