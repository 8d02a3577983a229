/*
 * Generates the set commands that enable or disable the device's reflection output. With an RS232
 * inverter interface it emits only a disabling command. Otherwise it builds a quoted template with
 * up to five "$n" placeholders between START_TOKEN and END_TOKEN and sets the reader port to
 * REFLECTION_BAUDRATE. Generate clears and refills CmdList on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DALNOVAN.IO;
using SolarDisplayConfigurator;
using DALNOVAN.Settings.Builder;
using DALNOVAN.CmdInterface;

namespace DALNOVAN.Settings.Calc
{
    class ReflectionSettings: IXC4SettingsGenerator
    {
        public const string START_TOKEN = "S01#";
        public const char   END_TOKEN = '!';
        /// <summary>
        /// These are escaped backslashes, so the constant is four characters (backslash, r,
        /// backslash, n), not a carriage return and line feed.
        /// </summary>
        public const string END_OF_LINE = "\\r\\n";
        public const char DELIMITER = ':';
        public const char SPACE = ' ';

        public const int REFLECTION_BAUDRATE = 9600;
        /// <summary>
        /// Five lines is also the most that fits MAX_REFLECTION_LEN, because the five-line string
        /// is 48 characters.
        /// </summary>
        public const int MAX_REFLECTION_LINES = 5;
        /// <summary>
        /// Maximale Länge des Reflection-Strings
        /// </summary>
        private const int MAX_REFLECTION_LEN = 49;

        WizardData _wizardData;
        XC4UserParamHandler _userParams;
        DisplayTypeEx _displayType;
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public ReflectionSettings(WizardData wizardData, XC4UserParamHandler userParams)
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
            _cmdList.Clear();
            if (_wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.RS232)
            {
                // Bei RS232-Inverter-Interface soll die Reflection deaktiviert werden
                DisableReflection();
                return;
            }

            EnableReflection();
        }

        /////////////////////////////////////
        // private functions
        private void DisableReflection()
        {
            List<string> cmdList = new List<string>();
            
            XC4CpuCmd[] setting = XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.ReflectionSettings(false, -1, null, -1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void EnableReflection()
        {
            string reflectionToken = ReflectionString();
            List<string> cmdList = new List<string>();
            // Enables reflection with the built template and the send cycle from the application
            // settings.
            XC4CpuCmd[] setting = XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.ReflectionSettings(true, 2, reflectionToken, SolarDisplayConfigurator.Properties.Settings.Default.reflectionSendCycle).ToArray(),
                cmdList, XC4CpuCmdList.cmdSet);
            // Sets only the baud rate and passes -1 for the other port arguments.
            setting = XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.InitReaderPort(-1, -1, -1, REFLECTION_BAUDRATE).ToArray(), cmdList, XC4CpuCmdList.cmdSet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private string ReflectionString()
        {
            int wUsedDisplayLines = _displayType.GetUsedLines();
            StringBuilder wSb = new StringBuilder();
            wSb.Append(START_TOKEN);

            int wLinesToShow = wUsedDisplayLines <= MAX_REFLECTION_LINES ? wUsedDisplayLines : MAX_REFLECTION_LINES;
            // Each line adds "$", its index and i+1 spaces; every line but the last then adds
            // DELIMITER and the same spaces again.
            for (int i = 0; i < wLinesToShow; i++)
            {
                wSb.Append('$');
                wSb.Append(i);
                int wCntSpace = i + 1;
                StringBuilder wInnerSb = new StringBuilder();
                for (int n = 0; n < wCntSpace; n++)
                {
                    wInnerSb.Append(SPACE);
                }
                wSb.Append(wInnerSb.ToString());

                if (i < wLinesToShow - 1)
                {
                    wSb.Append(DELIMITER);
                    wSb.Append(wInnerSb.ToString());
                }
            }
            // For two lines the result is "S01#$0 : $1  !" followed by the four-character
            // END_OF_LINE, 18 characters in all.
            wSb.Append(END_TOKEN);
            wSb.Append(END_OF_LINE);
        
            string wRetString = wSb.ToString();
            // The length is checked before quoting, so the two quote characters do not count
            // toward the limit.
            if (wRetString.Length > MAX_REFLECTION_LEN)
            {
                throw new InvalidOperationException("Reflection String to long!");
            }
            return "\"" + wRetString + "\"";
        }
    }
}
