/*
 * Configures the reader to parse a string framed and spaced like the reflection string from
 * ReflectionSettingsV2, then emits the reflection commands themselves. Generate clears _cmdList
 * and then appends commands in a fixed order: reader and port setup, one EField per shown line,
 * DField number formats, switch-off commands for unused display lines and for every calculation,
 * event and S0 item, and finally the output of ReflectionSettingsV2. Each step turns XC4 parameter
 * lists into set-command strings with XC4ParamConverter and wraps them with ComSourceItemBuilder.
 * The builder helpers read the static XC4UserParamBuilderV2.UserParams, which the constructor
 * assigns.
 */
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    class ReflectionDispSettingsV2 : IXC4SettingsGenerator
    {
        private WizardData _wizardData;
        private XC4UserParamHandlerV2 _userParams;
        private DisplayTypeEx _displayType;
        /// <summary>
        /// Rebuilt on every Generate; CmdList hands out this same list, so a caller holding it sees
        /// it cleared and refilled by the next Generate.
        /// </summary>
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public ReflectionDispSettingsV2(WizardData wizardData, XC4UserParamHandlerV2 userParams)
        {
            if (wizardData == null) { throw new ArgumentNullException("wizardData"); }
            if (userParams == null) { throw new ArgumentNullException("userParams"); }

            _wizardData = wizardData;
            _userParams = userParams;
            _displayType = _wizardData.DisplayType;

            //Für interne Memberfunktionen setzen!!!!!!
            XC4UserParamBuilderV2.UserParams = _userParams;
        }

        public List<ComSourceItem> CmdList
        {
            get
            {
                return _cmdList;
            }
        }

        public void Generate()
        {
            // Clearing first makes Generate repeatable; without it a second call would append a
            // second full command set.
            _cmdList.Clear();
            ReaderSettings();
            NumDispSettings();
            DisableUnusedDisplays();
            DisableUnusedModules();
            // Runs last, so its reader-port command for the reflection baud rate comes after the
            // port command from ReaderSettings.
            EnableReflection();
        }

        private void ReaderSettings()
        {
            List<String> cmdTmp = new List<string>();

            byte[] asciiBytes = System.Text.Encoding.ASCII.GetBytes("!");
            // By the parameter names used elsewhere, this passes bUse 1, checkStartChar true,
            // start "S01#" and end '!', the same START_TOKEN and END_TOKEN that ReflectionString
            // writes.
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.InitFixedReader(1, true, "S01#", asciiBytes[0], 46, ".").ToArray(), cmdTmp, XC4CpuCmdList.cmdSet);
            // Port index 1 with 9600 in the iRs485Bd slot, the same value as REFLECTION_BAUDRATE.
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.InitReaderPort(1, -1, 9600, -1).ToArray(), cmdTmp, XC4CpuCmdList.cmdSet);

            int lines = _displayType.GetUsedLines();
            // Caps at five lines, matching MAX_REFLECTION_LINES in ReflectionSettingsV2.
            int maxLines = (lines <= 5) ? lines : 5;
            int pos = 0;

            for (int i = 0; i < maxLines; i++)
            {
                DisplayVariable dispValInfo = _displayType.GetVariable(i);
                int digits = dispValInfo.Digits + i + 1; /*plus i in order to take space for ':' into account*/

                // Field index is the line index i, used flag 1, width digits, start pos and 0
                // decimal places.
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.EFieldSettings(i, 1, 0, 0, digits, pos, 0).ToArray(), cmdTmp, XC4CpuCmdList.cmdSet);
                // Skips the value, i+1 spaces, ':' and i+1 spaces, the layout ReflectionString
                // builds. With 6 digits on every line, the fields start at 0, 9 and 20 and have
                // widths 7, 8 and 9.
                pos = pos + dispValInfo.Digits + 3 + (i * 2);
            }

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdTmp));
        }

        private void NumDispSettings()
        {
            // No DField commands are produced when no number-format parameters exist.
            if (_wizardData.ReflNumDispParams == null) { return; }
            List<String> cmdTmp = new List<string>();

            int lines = _displayType.GetUsedLines();
            int maxLines = (lines <= 5) ? lines : 5;
            for (int i = 0; i < _wizardData.ReflNumDispParams.Count; i++)
            {
                ReflectionNumDispParam numDispParam = _wizardData.ReflNumDispParams[i];
                // Entries whose LineIndex is at or beyond the cap are skipped; entries sharing a
                // LineIndex each emit commands, in list order.
                if (numDispParam.LineIndex < maxLines)
                {
                    XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.DFieldSettings(numDispParam.LineIndex, 1, 0, 0, numDispParam.DotPosition, numDispParam.MinDigits, numDispParam.LineIndex, "0").ToArray(), cmdTmp, XC4CpuCmdList.cmdSet);
                }
            }

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdTmp));
        }

        private void DisableUnusedDisplays()
        {
            int lines = _displayType.GetUsedLines();
            int maxLines = (lines <= 5) ? lines : 5;

            //Dispaly Items: 1. Get unused indicies by running thru all possible lines
            List<XC4Parameter> unusedInputChannelParams = new List<XC4Parameter>();
            List<String> cmdTmp = new List<string>();
            for (int i = 0; i < _wizardData.DisplayType.Lines; i++)
            {
                DisplayVariable dispValInfo = _wizardData.DisplayType.GetVariable(i);
                if ((dispValInfo == null) ||
                    (dispValInfo.VarType == MeasuredVariableType.None) ||
                    (i >= maxLines))
                {
                    XC4Parameter inputChannel = _userParams.GetDFieldParam(XC4UserParamHandlerV2.DFieldParams.InputChannel, i);
                    inputChannel.Value = "-1";
                    unusedInputChannelParams.Add(inputChannel);
                }
            }

            // All collected input-channel parameters are converted in one call.
            XC4ParamConverter.XC4ParamListToSetCmdList(unusedInputChannelParams.ToArray(), cmdTmp, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdTmp));
        }

        private void DisableUnusedModules()
        {
            List<String> cmdTmp = new List<string>();
            //in active calculation modules (Calculation Arithmetic)
            for (int i = 0; i < _userParams.CalcArithmeticModules; i++)
            {
                // Every arithmetic module index from 0 to CalcArithmeticModules-1 is written
                // disabled, with -1 in the remaining slots.
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.CalcArithmeticSettings(i, false, 0, -1, -1, -1).ToArray(), cmdTmp, XC4CpuCmdList.cmdSet);
            }

            //in active calculation modules (Calculation Fix)
            for (int i = 0; i < _userParams.CalcFixModules; i++)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.CalcFixSettings(i, -1, 0, 10).ToArray(), cmdTmp, XC4CpuCmdList.cmdSet); //force Disable
            }

            //Inactive Event-Triggers
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.EodParamSettings(false, -1, -1, XC4UserParamHandlerV2.XC4Event.DAY_OF_MONTH).ToArray(), cmdTmp, XC4CpuCmdList.cmdSet);

            //disable unused S0 Pulse Input Items
            for (int i = 0; i < _userParams.S0Channels; i++)
            {
                // SimEnable is set false on each S0 channel and sent as a single-parameter
                // command.
                XC4Parameter parameter = _userParams.GetS0PulseParam(XC4UserParamHandlerV2.S0PulseParams.SimEnable, i);
                parameter.Value = XC4UserParamValues.EncodeBool(false);
                XC4ParamConverter.XC4ParamListToSetCmdList(new XC4Parameter[] { parameter }, cmdTmp, XC4CpuCmdList.cmdSet);
            }

            //disable unused S0 Pulse Counter Items
            for (int i = 0; i < _userParams.S0Counters; i++)
            {
                // Same pattern for each S0 counter's Enable flag.
                XC4Parameter parameter = _userParams.GetS0CounterParam(XC4UserParamHandlerV2.S0CounterParams.Enable, i);
                parameter.Value = XC4UserParamValues.EncodeBool(false);
                XC4ParamConverter.XC4ParamListToSetCmdList(new XC4Parameter[] { parameter }, cmdTmp, XC4CpuCmdList.cmdSet);
            }

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdTmp));
        }

        private void EnableReflection()
        {
            // The inner generator assigns the same UserParams object to the static builder again.
            // On an RS232 inverter interface its commands disable reflection instead.
            ReflectionSettingsV2 reflChannelSettingsV2 = new ReflectionSettingsV2(_wizardData, _userParams);
            reflChannelSettingsV2.Generate();
            _cmdList.AddRange(reflChannelSettingsV2.CmdList);
        }
    }
}
