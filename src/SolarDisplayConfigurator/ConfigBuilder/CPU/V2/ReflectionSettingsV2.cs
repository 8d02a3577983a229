/*
 * Produces the commands that switch the device's reflection output on or off. Generate clears
 * _cmdList. For an RS232 inverter interface it emits a disabled reflection setting. For any other
 * interface it builds the quoted reflection format string, enables reflection with it and the
 * configured send cycle, and sets the reflection RS-485 baud rate. The constructor stores the user
 * parameters in the static XC4UserParamBuilderV2.UserParams that the builder helpers use.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    class ReflectionSettingsV2 : IXC4SettingsGenerator
    {
        public const string START_TOKEN = "S01#";
        public const char END_TOKEN = '!';
        /// <summary>
        /// Verbatim string: these are the four characters backslash, r, backslash, n, not CR and
        /// LF, and all four count toward MAX_REFLECTION_LEN.
        /// </summary>
        public const string END_OF_LINE = @"\r\n";
        public const char DELIMITER = ':';
        public const char SPACE = ' ';
        public const int REFLECTION_BAUDRATE = 9600;
        public const int MAX_REFLECTION_LINES = 5;
        /// <summary>
        /// Checked before the surrounding quotes are added; five lines yield 48 characters, within
        /// this limit.
        /// </summary>
        private const int MAX_REFLECTION_LEN = 49;

        private WizardData _wizardData;
        private XC4UserParamHandlerV2 _userParams;
        private DisplayTypeEx _displayType;
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public ReflectionSettingsV2(WizardData wizardData, XC4UserParamHandlerV2 userParams)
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
            _cmdList.Clear();

            if (_wizardData.InverterInterface == InverterInterfaceType.RS232)
            {
                DisableReflection();
            }
            else
            {
                EnableReflection();
            }
        }

        private void DisableReflection()
        {
            List<String> cmdList = new List<string>();
            // Disabled setting with -1 and null in the remaining slots.
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.ReflectionSettings(false, -1, null, -1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void EnableReflection()
        {
            string refString = ReflectionString();
            List<String> cmdList = new List<string>();
            // Mode 2 is passed with the built string; the send cycle comes from the application
            // settings.
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.ReflectionSettings(true, 2, refString, SolarDisplayConfigurator.Properties.Settings.Default.reflectionSendCycle).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            // Only the last slot, iRefRs485Bd, carries 9600 here.
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.InitReaderPort(-1, -1, -1, REFLECTION_BAUDRATE).ToArray(), cmdList, XC4CpuCmdList.cmdSet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private string ReflectionString()
        {
            var maxLines = _displayType.GetUsedLines();
            var used = (maxLines <= MAX_REFLECTION_LINES) ? maxLines : MAX_REFLECTION_LINES;

            // Build Reflection String
            System.Text.StringBuilder refStrBuilder = new System.Text.StringBuilder();
            refStrBuilder.Append(START_TOKEN);
            for (int i = 0; i < used; i++)
            {
                // Line i writes "$i", then i+1 spaces, then for all but the last line ':' and
                // another i+1 spaces. Three lines give S01#$0 : $1  :  $2   ! plus the literal
                // \r\n, 26 characters.
                refStrBuilder.Append("$");
                refStrBuilder.Append(i); //Eg. "$0$1$2"

                int spaceCount = i + 1;
                System.Text.StringBuilder spaceStrBuilder = new System.Text.StringBuilder();
                for (int j = 0; j < spaceCount; j++)
                {
                    spaceStrBuilder.Append(" ");
                }
                refStrBuilder.Append(spaceStrBuilder.ToString());

                // ReflectionDispSettingsV2.ReaderSettings places its fields using this same
                // spacing, so both must change together.
                if (i < used - 1) //Only append ":" if not the last cell is reached
                {
                    refStrBuilder.Append(DELIMITER);
                    refStrBuilder.Append(spaceStrBuilder.ToString());
                }
            }
            refStrBuilder.Append(END_TOKEN);
            refStrBuilder.Append(END_OF_LINE);
            var retval = refStrBuilder.ToString();
            if (retval.Length > MAX_REFLECTION_LEN)
            {
                throw new InvalidOperationException("Reflection String to long!");
            }
            // The quotes are added after the length check, so the returned value is two characters
            // longer than the checked string.
            return ("\"" + retval + "\"");
        }
    }
}
