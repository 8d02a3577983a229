/*
 * Builds lists of CPU set commands that switch modules off. The calculation arithmetic and fix
 * modules and the S0 channels are disabled from a given index up to the counts held in
 * XC4GlobalParams.UserParams; the EOD module, the S0 simulation and the RTC are disabled as a
 * whole. Each method turns a parameter list from XC4UserParamBuilder into set-command strings and
 * returns them unwrapped, leaving callers such as XC4CpuSettingsGateway to combine them and
 * convert them into items.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;

namespace DALNOVAN.Settings.Builder
{
    internal static class XC4CpuModuleDisabler
    {
        /// <summary>
        /// Disable calculate arithmetic module.
        /// </summary>
        /// <param name="startIndex">
        /// The index witch is the first to disable.
        /// </param>
        /// <returns></returns>
        public static List<string> DisableCalcArithmeticModule(int startIndex)
        {
            // Negative indices throw. An index at or above CalcArithmeticModules skips the loop
            // and returns an empty list. For example, with 4 modules and startIndex 2, modules 2
            // and 3 are disabled.
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }

            List<string> cmdList = new List<string>();

            // EFields - 1 is the last EField index, and all three field arguments of each disabled
            // module point there; with 16 EFields this is 15.
            int efield = XC4GlobalParams.UserParams.EFields - 1;
            for (int i = startIndex; i < XC4GlobalParams.UserParams.CalcArithmeticModules; i++)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilder.CalcArithmeticSettings(i, false,
                    0, efield, efield, efield).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            }
            return cmdList;
        }
        
        /// <summary>
        /// Follows the same range rule as DisableCalcArithmeticModule, bounded by CalcFixModules
        /// instead.
        /// </summary>
        public static List<string> DisableCalcFixModule(int startIndex)
        {
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }
            List<string> cmdList = new List<string>();
            for (int i = startIndex; i < XC4GlobalParams.UserParams.CalcFixModules; i++)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilder.CalcFixSettings(i, -1, 0).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            }
            return cmdList;
        }

        /// <summary>
        /// Bounded by S0Channels; a startIndex past the count yields an empty list.
        /// </summary>
        public static List<string> DisableS0(int startIndex)
        {
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }
            List<string> cmdList = new List<string>();

            int efield = XC4GlobalParams.UserParams.EFields - 1;
            for (int i = startIndex; i < XC4GlobalParams.UserParams.S0Channels; i++)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilder.S0ParamSettings(i, false, 
                    efield, efield, 1, 0, 1000, 0, 0, 0, false).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            }
            
            return cmdList;
        }

        public static List<string> DisableEOD()
        {
            List<string> cmdList = new List<string>();

            int efield = XC4GlobalParams.UserParams.EFields - 1;
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilder.EodParamSettings(false,
                efield, efield, 6).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            return cmdList;
        }

        public static List<string> DisableS0Sim()
        {
            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilder.S0SimSettings(false,
                1000, 500, 500).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            return cmdList;
        }

        public static List<string> DisableRTC()
        {
            List<string> cmdList = new List<string>();

            // Uses the same RTC and time-span calls as XC4CpuClockSettings, except that the first
            // RtcSettings argument is false.
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilder.RtcSettings(false, 3600, 3600, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilder.RtcTimeSpanSettings(0, 0, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            return cmdList;
        }
    }
}
