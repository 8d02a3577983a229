/*
 * Builds the commands that switch the device's reflection output on or off. Generate clears
 * CmdList and, for an RS232 inverter interface, emits only a disable command; for any other
 * interface it composes a quoted reflection string from the used display lines and emits
 * reflection settings plus an output port baud rate. The public constants are shared with
 * ReflectionDispSettingsV1, which runs this class as its last step.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    class ReflectionSettingsV1 : IXC4SettingsGenerator
    {
        public const string START_TOKEN = "S01#";
        public const char END_TOKEN = '!';
        /// <summary>
        /// Escaped text: the string holds the four characters backslash, r, backslash, n, not a
        /// carriage return and line feed, and counts as four toward MAX_REFLECTION_LEN.
        /// </summary>
        public const string END_OF_LINE = "\\r\\n";
        public const char DELIMITER = ':';
        public const char SPACE = ' ';
        public const int REFLECTION_BAUDRATE = 9600;
        public const int MAX_REFLECTION_LINES = 5;
        /// <summary>
        /// Checked against the unquoted string; five lines produce 48 characters, so the five-line
        /// maximum fits.
        /// </summary>
        private const int MAX_REFLECTION_LEN = 49;

        private WizardData _wizardData;
        private XC4UserParamHandlerV1 _userParams;
        private DisplayTypeEx _displayType;

        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public ReflectionSettingsV1(WizardData wizardData, XC4UserParamHandlerV1 userParams)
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
            XC4UserParamBuilderV1.UserParams = this._userParams;
        }

        public List<ComSourceItem> CmdList
        {
            get { return this._cmdList; }
        }

        public void Generate()
        {
            // löschen für den fall das mehrmals generiert wird !!
            this._cmdList.Clear();

            // Only RS232 disables; RS485 and every other value go on to EnableReflection.
            if (this._wizardData.InverterInterface == InverterInterfaceType.RS232)
            {
                this.DisableReflection();
                return; // Kein Reflexionsstring, ausschalten!
            }

            this.EnableReflection();
        }

        private void DisableReflection()
        {
            // Reflexion abschalten
            List<string> msgBuffer = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.ReflectionSettings(false, -1, null, -1).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);

            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(msgBuffer));
        }

        private void EnableReflection()
        {
            // Built first; if it throws InvalidOperationException for length, no message is
            // produced and nothing is added to CmdList.
            string reflexString = this.ReflectionString();
            List<string> msgBuffer = new List<string>();

            // Reflexion aktivieren
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.ReflectionSettings(true, 2, reflexString, Properties.Settings.Default.reflectionSendCycle).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);
            // Baudrate für Outputinterface einstellen
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.InitReaderPort(-1, -1, -1, ReflectionSettingsV1.REFLECTION_BAUDRATE).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);

            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(msgBuffer));
        }

        private string ReflectionString()
        {
            //Reflexionsstring bauen max ${MAX_REFLECTION_LINES} Zeilen
            int displaysUsed = this._displayType.GetUsedLines();
            StringBuilder strRefl = new StringBuilder();
            strRefl.Append(ReflectionSettingsV1.START_TOKEN);

            // spaces für "virtuelle" Zeilen
            int displays = displaysUsed <= ReflectionSettingsV1.MAX_REFLECTION_LINES ? displaysUsed : ReflectionSettingsV1.MAX_REFLECTION_LINES;
            // Each line i adds "$" and its index, then i + 1 spaces, then, except on the last
            // line, a delimiter and the same spaces again. For example, two lines give S01#$0 : $1
            // ! plus the escaped line end, 18 characters; zero lines give only the tokens, 9
            // characters.
            for (int i = 0; i < displays; i++)
            {
                strRefl.Append('$');
                strRefl.Append(i);
                //zunehmende Einrückung für jede Zeile
                int indent = i + 1;
                StringBuilder strIndent = new StringBuilder();
                for (int j = 0; j < indent; j++)
                {
                    strIndent.Append(ReflectionSettingsV1.SPACE);
                }
                strRefl.Append(strIndent.ToString());

                //keine Trennzeichen hinter letzter Zeile
                if (i < displays - 1)
                {
                    strRefl.Append(ReflectionSettingsV1.DELIMITER);
                    strRefl.Append(strIndent.ToString());
                }

            }
            strRefl.Append(ReflectionSettingsV1.END_TOKEN);
            strRefl.Append(ReflectionSettingsV1.END_OF_LINE);

            string str = strRefl.ToString();
            // The limit applies before the quotes are added, so the returned string is two
            // characters longer.
            if (str.Length > ReflectionSettingsV1.MAX_REFLECTION_LEN)
            {
                throw new InvalidOperationException("Reflection String to long!");
            }

            // The quoted value is what EnableReflection passes to ReflectionSettings.
            return "\"" + str + "\"";
        }

    }
}
