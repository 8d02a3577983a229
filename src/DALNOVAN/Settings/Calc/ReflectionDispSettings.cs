/*
 * Builds the ordered set commands for reflection display mode. Reader 1 is configured with the
 * "S01#" start token and '!' delimiter, and each of up to five display lines is pointed at its own
 * eval slot. Every unused display, calculation module and S0 input is then switched off, and the
 * commands from ReflectionSettings are appended last. Generate clears and rebuilds CmdList on each
 * call, in a fixed step order. The display formats come from WizardData.ReflNumDispParams, filled
 * earlier by DFieldSettingsCalculator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DALNOVAN.IO;
using SolarDisplayConfigurator;
using DALNOVAN.CmdInterface;
using DALNOVAN.Settings.Builder;
using DALNOVAN.Measurement;

namespace DALNOVAN.Settings.Calc
{
    class ReflectionDispSettings: IXC4SettingsGenerator
    {
        private WizardData _wizardData;
        private XC4UserParamHandler _userParams;
        private DisplayTypeEx _displayType;
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public ReflectionDispSettings(WizardData wizardData, XC4UserParamHandler userParams)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }
            if (userParams == null)
            {
                throw new ArgumentNullException("userParams");
            }

            _wizardData = wizardData;
            _userParams = userParams;
            _displayType = _wizardData.DisplayType;
            XC4UserParamBuilder.UserParams = _userParams;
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
            // Clearing first makes Generate repeatable; every step appends to _cmdList, so the
            // call order below is the command order in CmdList.
            _cmdList.Clear();
            ReaderSettings();
            NumDispSettings();
            DisableUnusedDisplays();
            DisableUnusedModules();
            EnableReflection();
        }

        /////////////////////////////////////
        // private functions
        private void ReaderSettings()
        {
            List<string> cmdList = new List<string>();
            byte[] delimit = System.Text.Encoding.ASCII.GetBytes(new char[] { (char)33 }); // 33 == '!'
            // The start token and '!' delimiter match ReflectionSettings.START_TOKEN and
            // END_TOKEN, which build the frame this reader is configured for.
            XC4CpuCmd[] setting = XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.InitFixedReader(1, true, "S01#", delimit[0], 46, ".").ToArray(), cmdList, XC4CpuCmdList.cmdSet);

            // Sets port 1 to 9600 baud and passes -1 for the other port arguments.
            setting = XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.InitReaderPort(1, -1, 9600, -1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);

            
            int wUsedDisplayLines = _displayType.GetUsedLines();
            // Caps the line count at five, the same limit as
            // ReflectionSettings.MAX_REFLECTION_LINES.
            int wLinesToShow = wUsedDisplayLines <= 5 ? wUsedDisplayLines : 5;
            int offset = 0;
            for (int i = 0; i < wLinesToShow; i++)
            {
                DisplayVariable dVar = (DisplayVariable)_displayType.GetVariable(i);
                int nextDelimPos = dVar.Digits + (i + 1);

                // Eval slot i is set up for line i, and NumDispSettings later uses the line index
                // as that line's input channel.
                setting = XC4ParamConverter.XC4ParamListToSetCmdList(
                    XC4UserParamBuilder.EvalParamSettings(i, 1, 0, 0, nextDelimPos, offset, 0).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
                offset = offset + dVar.Digits + (3 + (i * 2));
            }

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void NumDispSettings()
        {
            // If no list was recorded, no display-format commands are emitted.
            if (_wizardData.ReflNumDispParams == null)
            {
                return;
            }

            List<string> cmdList = new List<string>();
            int wUsedDisplayLines = _displayType.GetUsedLines();
            int wLinesToShow = wUsedDisplayLines <= 5 ? wUsedDisplayLines : 5;

            for (int i = 0; i < _wizardData.ReflNumDispParams.Count; i++)
			{
                ReflectionNumDispParam numDispConfig = _wizardData.ReflNumDispParams[i];

                // Entries for lines beyond the five-line cap are skipped, because
                // DisableUnusedDisplays turns those lines off.
                if (numDispConfig.LineIndex < wLinesToShow)
                {
                    // Writes scale 1, shift 0 and offset 0 instead of the calculated scaling,
                    // keeps the stored dot position and minimum digits, and uses the line index as
                    // the input channel.
                    XC4CpuCmd[] setting = XC4ParamConverter.XC4ParamListToSetCmdList(
                        XC4UserParamBuilder.NumDisplayParamSettings(numDispConfig.LineIndex, 1, 0, 0, numDispConfig.DotPosition,
                        numDispConfig.MinDigits, numDispConfig.LineIndex).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
                }			 
			}

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void DisableUnusedDisplays()
        {
            int wUsedDisplayLines = _displayType.GetUsedLines();
            int wLinesToShow = wUsedDisplayLines <= 5 ? wUsedDisplayLines : 5;
            List<XC4Parameter> userParams = new List<XC4Parameter>();
            List<string> cmdList = new List<string>();
            // Loops over every physical line, not only the used ones, so a line that has no
            // variable, has type None or lies past the cap gets input channel "-1".
            for (int i = 0; i < _wizardData.DisplayType.Lines; i++)
            {
                DisplayVariable dispVar = _wizardData.DisplayType.GetVariable(i);

                if (dispVar == null || dispVar.VarType == MeasuredVariableType.None || i >= wLinesToShow)
                {
                    XC4Parameter dispInc = _userParams.GetNumDisplayParam(XC4UserParamHandler.NumDisplayParams.InputChannel, i);
                    dispInc.Value = "-1";
                    userParams.Add(dispInc);
                }
            }
            // All collected input-channel changes are converted in one batch after the loop.
            XC4CpuCmd[] setting = XC4ParamConverter.XC4ParamListToSetCmdList(userParams.ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void DisableUnusedModules()
        {
            List<string> cmdList = new List<string>();

            // Turns off every arithmetic and fix module the handler reports, including those
            // DFieldSettingsCalculator set up, then the end-of-day module, S0 simulation and each
            // S0 channel.
            for (int i = 0; i < _userParams.CalcArithmeticModules; i++)
            {
                XC4CpuCmd[] setting = XC4ParamConverter.XC4ParamListToSetCmdList(
                   XC4UserParamBuilder.CalcArithmeticSettings(i, false, 0, -1, -1, -1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            }
            for (int i = 0; i < _userParams.CalcFixModules; i++)
            {
                XC4CpuCmd[] setting = XC4ParamConverter.XC4ParamListToSetCmdList(
                    XC4UserParamBuilder.CalcFixSettings(i, -1, 0, 10).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            }

            XC4CpuCmd[] locsetting = XC4ParamConverter.XC4ParamListToSetCmdList(
                    XC4UserParamBuilder.EodParamSettings(false, -1, -1, 6).ToArray(), cmdList, XC4CpuCmdList.cmdSet);

            XC4Parameter simEnParam = _userParams.GetS0Param(XC4UserParamHandler.S0Params.SimEnable);
            simEnParam.Value = XC4UserParamHandler.EncodeBool(false);
            locsetting = XC4ParamConverter.XC4ParamListToSetCmdList(new XC4Parameter[] { simEnParam }, cmdList, XC4CpuCmdList.cmdSet);

            for (int i = 0; i < _userParams.S0Channels; i++)
            {
                XC4Parameter s0Param = _userParams.GetS0Param(XC4UserParamHandler.S0ChParams.Enable, i);
                s0Param.Value = XC4UserParamHandler.EncodeBool(false);

                locsetting = XC4ParamConverter.XC4ParamListToSetCmdList(new XC4Parameter[] { s0Param }, cmdList, XC4CpuCmdList.cmdSet);
            }

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void EnableReflection()
        {
            // Reflection commands are appended last, after all the disabling commands.
            ReflectionSettings reflSettings = new ReflectionSettings(_wizardData, _userParams);
            reflSettings.Generate();
            _cmdList.AddRange(reflSettings.CmdList);
        }
    }
}
