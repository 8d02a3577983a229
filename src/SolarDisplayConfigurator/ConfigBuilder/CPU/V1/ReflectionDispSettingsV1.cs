/*
 * Builds the ordered list of set commands that make the device show values taken from a reflection
 * string. Generate clears CmdList and then appends, in order, reader and E-field setup, optional
 * D-field settings, disabling of unused display lines and modules, and finally the commands of a
 * ReflectionSettingsV1 built from the same wizard data. Each step collects text messages in its
 * own buffer through XC4ParamConverter and converts them with ComSourceItemBuilder before
 * appending, so CmdList keeps the step order. The constructor sets the static
 * XC4UserParamBuilderV1.UserParams, which the builder calls here share.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    class ReflectionDispSettingsV1 : IXC4SettingsGenerator
    {
        private WizardData _wizardData;
        private XC4UserParamHandlerV1 _userParams;
        private DisplayTypeEx _displayType;

        /// <summary>
        /// Cleared at the start of each Generate, so a second run rebuilds the list instead of
        /// appending to it; the getter returns this same list, so callers see it refilled.
        /// </summary>
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public ReflectionDispSettingsV1(WizardData wizardData, XC4UserParamHandlerV1 userParams)
        {
            if (wizardData == null)
            {
                throw new System.ArgumentNullException("wizardData");
            }

            if (userParams == null)
            {
                throw new System.ArgumentNullException("userParams");
            }

            this._wizardData = wizardData;
            this._userParams = userParams;
            this._displayType = this._wizardData.DisplayType;
            // Overwrites a static member shared by every user of XC4UserParamBuilderV1, so when
            // Generate runs it holds the handler of the most recently constructed generator, not
            // necessarily this one.
            XC4UserParamBuilderV1.UserParams = this._userParams;
        }

        public List<ComSourceItem> CmdList
        {
            get { return this._cmdList; }
        }

        /// <summary>
        /// The reflection commands are appended last, after the display and module settings.
        /// </summary>
        public void Generate()
        {
            // löschen für den fall das mehrmals generiert wird !!
            this._cmdList.Clear();

            this.ReaderSettings();

            this.NumDispSettings();

            this.DisableUnusedDisplays();

            this.DisableUnusedModules();

            this.EnableReflection();
        }

        private void ReaderSettings()
        {
            List<string> msgBuffer = new List<string>();

            // Only the first byte of the encoded text is used, passed to InitFixedReader as a
            // single byte.
            byte[] b = System.Text.Encoding.ASCII.GetBytes("!");
            int startPos = 46;
            string eol = ".";

            // Modbus Reader initialiaseren
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.InitFixedReader(1, true, ReflectionSettingsV1.START_TOKEN, b[0], startPos, eol).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);

            // Com-Port initialisieren
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.InitReaderPort(1, -1, ReflectionSettingsV1.REFLECTION_BAUDRATE, -1).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);

            //Ggf. Anzeigentyp korrigieren - max 5 Anzeigen
            int displaysUsed = this._displayType.GetUsedLines();
            // Caps the line count at MAX_REFLECTION_LINES, e.g. 7 used lines give 5 and 3 give 3;
            // ReflectionString applies the same cap, so both produce the same number of lines.
            int displays = displaysUsed <= ReflectionSettingsV1.MAX_REFLECTION_LINES ? displaysUsed : ReflectionSettingsV1.MAX_REFLECTION_LINES;

            int startPosition = 0;
            for (int i = 0; i < displays; i++)
            {
                // The result is dereferenced without a null check, so each of the first capped
                // lines must have a variable.
                DisplayVariable dispVar = this._displayType.GetVariable(i);

                // mindestens 1 + displayNr Stellen vor den Dezimalpunkt wegen reflexionstring-Offsetanzeige
                int digits = dispVar.Digits + i + 1;

                // Efield eintragen
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.EFieldSettings(i, 1, 0, 0, digits, startPosition, 0).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);

                //Kommaposition und 2 Dec.-Stellen Abstand (+ 2 Str.-Stellen für jede Offsetanzeige )
                startPosition = startPosition + dispVar.Digits + 3 + (i * 2);
            }

            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(msgBuffer));
        }

        private void NumDispSettings()
        {
            // Null means no numeric display parameters were given; the step then adds nothing.
            if (this._wizardData.ReflNumDispParams == null)
            {
                return; // keine NumDisp einstellungen
            }

            List<string> msgBuffer = new List<string>();

            //Ggf. Anzeigentyp korrigieren
            int displaysUsed = this._displayType.GetUsedLines();
            int displays = displaysUsed <= ReflectionSettingsV1.MAX_REFLECTION_LINES ? displaysUsed : ReflectionSettingsV1.MAX_REFLECTION_LINES;

            //Reflexions-Anzeigewert per USER-Parameter einstellen, nur für vorhandene Zeilen
            for (int i = 0; i < this._wizardData.ReflNumDispParams.Count; i++)
            {
                ReflectionNumDispParam numDispParam = this._wizardData.ReflNumDispParams[i];
                if (numDispParam.LineIndex < displays)
                {
                    XC4ParamConverter.XC4ParamListToSetCmdList(
                        XC4UserParamBuilderV1
                        .DFieldSettings(numDispParam.LineIndex, 1, 0, 0, numDispParam.DotPosition, numDispParam.MinDigits, numDispParam.LineIndex, "0")  // EField als Eingang!                                           
                        .ToArray(),
                        msgBuffer, XC4CpuCmdList.cmdSet);
                }
            }

            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(msgBuffer));
        }

        private void DisableUnusedDisplays()
        {
            //Ggf. Anzeigentyp korrigieren
            int displaysUsed = this._displayType.GetUsedLines();
            // Lines at index 5 and above count as unused here even when they have a variable.
            int displays = displaysUsed <= 5 ? displaysUsed : 5;

            List<XC4Parameter> xc4ParamList = new List<XC4Parameter>();
            List<string> msgBuffer = new List<string>();
            for (int line = 0; line < this._wizardData.DisplayType.Lines; line++)
            {
                DisplayVariable displayVar = this._wizardData.DisplayType.GetVariable(line);
                if (displayVar == null || displayVar.VarType == MeasuredVariableType.None || line >= displays)
                {
                    // Eingangskanal auf -1 stellen.
                    XC4Parameter xc4ParamPort = this._userParams.GetDFieldParam(XC4UserParamHandlerV1.DFieldParams.InputChannel, line);
                    xc4ParamPort.Value = "-1";
                    xc4ParamList.Add(xc4ParamPort);
                }
            }

            XC4ParamConverter.XC4ParamListToSetCmdList(xc4ParamList.ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(msgBuffer));

        }

        private void DisableUnusedModules()
        {
            List<string> msgBuffer = new List<string>();

            // Rechenmodule 
            for (int index = 0; index < this._userParams.CalcArithmeticModules; index++)
            {
                // Runs once per arithmetic module count the handler reports, writing the same
                // disabled settings to each index; the fixed modules below are handled the same
                // way.
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.CalcArithmeticSettings(index, false, 0, -1, -1, -1).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);
            }
            for (int index = 0; index < this._userParams.CalcFixModules; index++)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.CalcFixSettings(index, -1, 0, 10).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);
            }

            // EOD-Trigger
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.EodParamSettings(false, -1, -1, 6).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);

            // SO-Modul
            XC4Parameter gpParam = this._userParams.GetS0Param(XC4UserParamHandlerV1.S0Params.SimEnable);
            // The global simulation switch is written first, then each of the S0Channels channels
            // is disabled with its own message.
            gpParam.Value = XC4UserParamValues.EncodeBool(false); //S0 simulationsmodus abschalten
            XC4ParamConverter.XC4ParamListToSetCmdList(new XC4Parameter[] { gpParam }, msgBuffer, XC4CpuCmdList.cmdSet);

            for (int i = 0; i < this._userParams.S0Channels; i++)
            {
                gpParam = this._userParams.GetS0Param(XC4UserParamHandlerV1.S0ChParams.Enable, i);
                gpParam.Value = XC4UserParamValues.EncodeBool(false);
                XC4ParamConverter.XC4ParamListToSetCmdList(new XC4Parameter[] { gpParam }, msgBuffer, XC4CpuCmdList.cmdSet);
            }
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(msgBuffer));
        }

        private void EnableReflection()
        {
            // Gets the same wizard data and handler and sets the static builder handler again. Its
            // Generate chooses enable or disable from the inverter interface, so with RS232 this
            // step ends the list with a disable command.
            ReflectionSettingsV1 reflectionSettings = new ReflectionSettingsV1(this._wizardData, this._userParams);
            reflectionSettings.Generate();
            this._cmdList.AddRange(reflectionSettings.CmdList);
        }

    }
}
