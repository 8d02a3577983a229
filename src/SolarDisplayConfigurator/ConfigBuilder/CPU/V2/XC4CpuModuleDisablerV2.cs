/*
 * Builds command strings that switch off CPU modules a configuration does not use: arithmetic and
 * fixed calculation modules, S0 channels, end-of-day, S0 simulation, the real-time clock and the
 * external reader. Each method assembles parameters through XC4UserParamBuilderV2 or the handler,
 * converts them to set-command strings and returns them. Nothing is stored between calls, and the
 * caller wraps the result. Module counts and the e-field count come from the static UserParams
 * handler, which must be assigned before those methods run; XC4CpuSettingsGatewayV2 assigns it in
 * its constructor.
 */
using System;
using System.Collections.Generic;

using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    internal static class XC4CpuModuleDisablerV2
    {
        /// <summary>
        /// This property is shared by every caller; if it is unset, the methods that read it throw
        /// NullReferenceException.
        /// </summary>
        public static XC4UserParamHandlerV2 UserParams { get; set; }

        public static List<String> DisableCalcArithmeticModule(int startIndex)
        {
            // A negative start is rejected, and a start at or past the module count returns an
            // empty list.
            if (startIndex < 0)
                throw new ArgumentOutOfRangeException("startIndex");

            List<String> cmdList = new List<String>();
            // All three e-field arguments of a disabled module get the last index, so with 32
            // e-fields each one is 31.
            int efieldToDisable = UserParams.EFields - 1;

            // Modules below startIndex are left untouched, so a caller that configured the first n
            // modules can pass n to disable only the rest.
            for (int i = startIndex; i < UserParams.CalcArithmeticModules; i++)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(
                        XC4UserParamBuilderV2.CalcArithmeticSettings(
                            i,
                            false,
                            0,
                            efieldToDisable,
                            efieldToDisable,
                            efieldToDisable).ToArray(),
                        cmdList,
                        XC4CpuCmdList.cmdSet);
            }

            return cmdList;
        }

        public static List<String> DisableCalcFixModule(int startIndex)
        {
            if (startIndex < 0)
                throw new ArgumentOutOfRangeException("startIndex");

            List<String> cmdList = new List<String>();

            // Each remaining fixed-calculation module gets -1 and 0 and no e-field argument.
            for (int i = startIndex; i < UserParams.CalcFixModules; i++)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(
                        XC4UserParamBuilderV2.CalcFixSettings(
                            i,
                            -1,
                            0).ToArray(),
                        cmdList,
                        XC4CpuCmdList.cmdSet);
            }

            return cmdList;
        }

        public static List<String> DisableS0(int startIndex)
        {
            if (startIndex < 0)
                throw new ArgumentOutOfRangeException("startIndex");

            List<String> cmdList = new List<String>();
            // Both e-field arguments of each channel get the same last index as in the arithmetic
            // case.
            int efieldToDisable = UserParams.EFields - 1;

            // Channels from startIndex up to S0Channels are disabled with fixed values and no
            // events.
            for (int i = startIndex; i < UserParams.S0Channels; i++)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(
                        XC4UserParamBuilderV2.S0ParamSettings(
                            i,
                            false,
                            efieldToDisable,
                            efieldToDisable,
                            1,
                            0,
                            1000,
                            XC4UserParamHandlerV2.XC4Event.None,
                            XC4UserParamHandlerV2.XC4Event.None,
                            0).ToArray(),
                        cmdList,
                        XC4CpuCmdList.cmdSet);
            }

            return cmdList;
        }

        public static List<String> DisableEOD()
        {
            List<String> cmdList = new List<String>();
            // End-of-day is switched off with the last e-field index for both e-field arguments.
            int efieldToDisable = UserParams.EFields - 1;

            XC4ParamConverter.XC4ParamListToSetCmdList(
                  XC4UserParamBuilderV2.EodParamSettings(
                      false,
                      efieldToDisable,
                      efieldToDisable,
                      XC4UserParamHandlerV2.XC4Event.DAY_OF_MONTH).ToArray(),
                  cmdList,
                  XC4CpuCmdList.cmdSet);

            return cmdList;
        }

        /// <summary>
        /// This method does not read UserParams, so it works before the handler is assigned.
        /// </summary>
        public static List<String> DisableS0Sim()
        {
            List<String> cmdList = new List<String>();

            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilderV2.S0SimSettings(
                    false,
                    1000,
                    500,
                    500).ToArray(),
                cmdList,
                XC4CpuCmdList.cmdSet);

            return cmdList;
        }

        public static List<String> DisableRTC()
        {
            List<String> cmdList = new List<String>();

            // These are the same RTC arguments as in XC4CpuClockSettingsV2, except that the
            // leading flag is false.
            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilderV2.RtcSettings(
                                            false,
                                            3600,
                                            3600,
                                            -1,
                                            -1,
                                            -1,
                                            -1,
                                            -1,
                                            -1,
                                            -1,
                                            -1,
                                            -1,
                                            -1).ToArray(),
                cmdList,
                XC4CpuCmdList.cmdSet);

            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilderV2.RtcTimeSpanSettings(
                                                  0,
                                                  0,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1,
                                                  -1).ToArray(),
                cmdList,
                XC4CpuCmdList.cmdSet);

            return cmdList;
        }

        public static List<String> DisableExternalReader()
        {
            List<XC4Parameter> rdrExtParams = new List<XC4Parameter>();

            // Values are set on the XC4Parameter objects the handler returns, collected into one
            // list and converted together at the end.
            XC4Parameter param = UserParams.GetRdrExtParam(XC4UserParamHandlerV2.RdrExtParams.Enable);
            param.Value = XC4UserParamValues.EncodeBool(false);
            rdrExtParams.Add(param);

            // Each sensor from 0 to ExtSensors - 1 gets "-1" for its temperature and humidity
            // channels; with no sensors, only the enable parameter is sent.
            for (int i = 0; i < UserParams.ExtSensors; i++)
            {
                param = UserParams.GetRdrExtSensorParam(XC4UserParamHandlerV2.RdrExtSensorParams.ChTemperature, i);
                param.Value = "-1";
                rdrExtParams.Add(param);

                param = UserParams.GetRdrExtSensorParam(XC4UserParamHandlerV2.RdrExtSensorParams.ChHumidity, i);
                param.Value = "-1";
                rdrExtParams.Add(param);
            }

            List<String> cmdList = new List<String>();

            XC4ParamConverter.XC4ParamListToSetCmdList(rdrExtParams.ToArray(), cmdList, XC4CpuCmdList.cmdSet);

            return cmdList;
        }
    }
}
