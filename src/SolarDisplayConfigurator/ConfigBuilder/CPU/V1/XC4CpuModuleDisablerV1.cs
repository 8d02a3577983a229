/*
 * Produces set commands that switch CPU modules off. Arithmetic and fixed calculation modules and
 * S0 channels are disabled from a start index up to the module count; the EOD, S0 simulation and
 * RTC modules are disabled as a whole. Each method returns its own string list instead of storing
 * it, and the caller converts and appends the commands. The counts and the EFields number come
 * from the static UserParams, which must be set before any method that reads it is called;
 * XC4CpuSettingsGatewayV1 sets it in its constructor.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    /// <summary>
    /// Klasse zum deaktivieren von CPU Modulen.
    /// </summary>
    internal static class XC4CpuModuleDisablerV1
    {
        #region Eigenschaften

        /// <summary>
        /// Encapsulation of the dalnovan module availability.
        /// </summary>
        public static XC4UserParamHandlerV1 UserParams
        {
            // Shared static state: every caller uses whichever handler was assigned last.
            get;
            set;
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// DisableCalcArithmeticModule.
        /// </summary>
        public static List<string> DisableCalcArithmeticModule(int startIndex)
        {
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }
            List<string> cmdList = new List<string>();
            // cycle is one below the EFields count and is passed as the last three arguments of
            // each disabled module.
            int cycle = UserParams.EFields - 1;
            // Covers startIndex through CalcArithmeticModules - 1. For example, 4 modules and
            // startIndex 1 disable indices 1, 2 and 3, and a startIndex at or above the count
            // returns an empty list.
            for (int index = startIndex; index < UserParams.CalcArithmeticModules; index++)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.CalcArithmeticSettings(
                    index, 
                    false, 
                    0, 
                    cycle,
                    cycle,
                    cycle).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            }
            return cmdList;
        }

        /// <summary>
        /// DisableCalcFixModule.
        /// </summary>
        public static List<string> DisableCalcFixModule(int startIndex)
        {
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }
            List<string> cmdList = new List<string>();
            // Same range rule as DisableCalcArithmeticModule, bounded by CalcFixModules; each
            // module gets the values -1 and 0.
            for (int index = startIndex; index < UserParams.CalcFixModules; index++)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.CalcFixSettings(
                    index,
                    -1,
                    0).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            }
            return cmdList;
        }

        /// <summary>
        /// DisableS0.
        /// </summary>
        public static List<string> DisableS0(int startIndex)
        {
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }
            List<string> cmdList = new List<string>();
            int cycle = UserParams.EFields - 1;
            // Each S0 channel from startIndex on is written as disabled, with PULSECNT mode,
            // KEEP_HISTORY response and fixed trailing values.
            for (int index = startIndex; index < UserParams.S0Channels; index++)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.S0ParamSettings(
                    index,
                    false,
                    cycle,
                    cycle,
                    XC4S0OperationMode.PULSECNT,
                    XC4S0ResponseMode.KEEP_HISTORY,
                    1000,
                    0,
                    0,
                    0,
                    false).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            }
            return cmdList;
        }

        /// <summary>
        /// DisableEOD.
        /// </summary>
        public static List<string> DisableEOD()
        {
            List<string> cmdList = new List<string>();
            // There is no index range here; the method always returns the commands for the single
            // EOD parameter set.
            int cycle = UserParams.EFields - 1;
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.EodParamSettings(
                false,
                cycle,
                cycle,
                XC4ParameterResult.RESULT).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            return cmdList;
        }

        /// <summary>
        /// DisableS0Sim.
        /// </summary>
        public static List<string> DisableS0Sim()
        {
            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.S0SimSettings(
                false, 1000, 500, 500).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            return cmdList;
        }

        /// <summary>
        /// DisableRTC.
        /// </summary>
        public static List<string> DisableRTC()
        {
            List<string> cmdList = new List<string>();
            // These are the arguments XC4CpuClockSettingsV1 uses, but with the first flag false.
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.RtcSettings(
                false, 3600, 3600, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.RtcTimeSpanSettings(
                0, 0, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            return cmdList;
        }

        #endregion
    }
}
