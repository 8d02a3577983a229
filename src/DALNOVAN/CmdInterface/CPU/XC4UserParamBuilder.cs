using System.Collections.Generic;

namespace DALNOVAN.CmdInterface.CPU
{
    /// <summary>
    /// CPU commands that do not depend on the parameter version.
    /// </summary>
    public static class XC4UserParamBuilder
    {
        public static void SetTime(string time, List<string> cmdList)
        {
            XC4CpuCmdList.cmdTime.Args = new string[] { time };
            cmdList.Add(XC4CpuCmdList.cmdTime.Format());
        }

        public static void SetDate(string date, List<string> cmdList)
        {
            XC4CpuCmdList.cmdDate.Args = new string[] { date };
            cmdList.Add(XC4CpuCmdList.cmdDate.Format());
        }

        /// <summary>
        /// Resets the energy counted on the S0 inputs: "s0 energy reset".
        /// </summary>
        public static void ClearS0Counter(List<string> cmdList)
        {
            XC4CpuCmdList.cmdS0.Args = new string[] { XC4CpuCmdS0Args.Energy, XC4CpuCmdS0Args.EnergyReset };
            cmdList.Add(XC4CpuCmdList.cmdS0.Format());
        }
    }
}
