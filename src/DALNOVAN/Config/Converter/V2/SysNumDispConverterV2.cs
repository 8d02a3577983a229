/*
 * Shared base for the V2 converters that map numeric display cells to system fields. Each cell's
 * text parameter is decoded and split on ';' into entries; GetNumCell finds the cells with an
 * entry starting with a token, and InitSysNumDispConfig fills a config with the cell index, the
 * hex digit count and the text after that token. The read methods need AdminParams set, while
 * ToXC4UserParameter needs UserParams and WizardData. ToClockValue and
 * ClockValueToXC4UserParameter give date and time fields a common read path and a write path
 * through a free E-field.
 */
namespace DALNOVAN.Config.Converter.V2
{
    using System;
    using System.Collections.Generic;
    using DALNOVAN.Calc;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.CmdInterface.CPU;
    using DALNOVAN.Config.Builder;
    using SolarDisplayConfigurator;

    /// <summary>
    /// Base of the V2 converters of the system number displays; as SysNumDispConverterV1 with the
    /// V2 parameter handlers.
    /// </summary>
    internal abstract class SysNumDispConverterV2
    {
        /// <summary>
        /// Set only through write-only properties and read directly by subclasses, so each must be
        /// assigned before the method that uses it.
        /// </summary>
        protected SolarDisplayConfigurator.WizardData _wizardData;
        protected XC4UserParamHandlerV2 _userParams;
        protected XC4AdminParamHandlerV2 _adminParams;

        public SolarDisplayConfigurator.WizardData WizardData
        {
            set { _wizardData = value; }
        }

        public XC4UserParamHandlerV2 UserParams
        {
            set { _userParams = value; }
        }

        public XC4AdminParamHandlerV2 AdminParams
        {
            set { _adminParams = value; }
        }

        /// <summary>
        /// The base writes nothing; overrides call it first to get the null checks and a fresh
        /// list.
        /// </summary>
        public virtual List<string> ToXC4UserParameter()
        {
            return NewCmdList();
        }

        private List<string> NewCmdList()
        {
            if (_userParams == null)
            {
                throw new ArgumentNullException("_userParams");
            }
            // Missing wizard data is reported as an out-of-range argument, not as null.
            if (_wizardData == null)
            {
                throw new ArgumentOutOfRangeException("_wizardData");
            }
            return new List<string>();
        }

        /// <summary>
        /// Index of every cell with a text entry starting with valueToken.
        /// </summary>
        protected int[] GetNumCell(string valueToken)
        {
            List<int> numCellIndex = new List<int>();
            for (int i = 0; i < _adminParams.NumOfCellsDigits; i++)
            {
                string[] items = GetNumCellText(i);
                for (int j = 0; j < items.Length; j++)
                {
                    string item = items[j].Trim();
                    // Case-sensitive prefix match on the trimmed entry, and an entry equal to the
                    // bare token counts; a cell is listed once even if several entries match, e.g.
                    // "X5;X7".
                    if ((item.Length >= valueToken.Length) && (item.Substring(0, valueToken.Length) == valueToken))
                    {
                        numCellIndex.Add(i);
                        break;
                    }
                }
            }
            return numCellIndex.ToArray();
        }

        protected void InitSysNumDispConfig(SolarDisplayConfigurator.SysNumDispConfig numDispConfig, int numCellIndex, string valueToken)
        {
            if (numDispConfig == null)
            {
                throw new ArgumentNullException("numDispConfig");
            }
            if (valueToken == null)
            {
                throw new ArgumentNullException("valueToken");
            }
            if ((numCellIndex < 0) || (numCellIndex >= _adminParams.NumOfCellsDigits))
            {
                throw new ArgumentOutOfRangeException("numCellIndex");
            }

            numDispConfig.NumCellIndex = numCellIndex;
            // NumCellSize is stored as hex, so "0A" gives 10 digits.
            numDispConfig.Digits = Convert.ToInt32(_adminParams.GetNumCellParam(XC4AdminParamHandlerV2.NumCellParams.NumCellSize, numCellIndex).Value, 16);
            numDispConfig.Config = "";
            foreach (string text in GetNumCellText(numCellIndex))
            {
                string item = text.Trim();
                // Unlike GetNumCell this needs text after the token, so a bare token leaves Config
                // empty; the first longer entry wins, e.g. "C=2" gives "2".
                if ((item.Length > valueToken.Length) && (item.Substring(0, valueToken.Length) == valueToken))
                {
                    numDispConfig.Config = item.Substring(valueToken.Length);
                    break;
                }
            }
            // Callers set Valid only after their own checks and append their messages to ErrMsg.
            numDispConfig.Valid = false;
            numDispConfig.ErrMsg = "";
        }

        /// <summary>
        /// Reads the first numeric cell marked valueToken ("T" or "D") into a time or date value
        /// that parse accepts.
        /// </summary>
        protected bool ToClockValue(string valueToken, Func<DateTimeValue, bool> parse, out DateTimeValue value)
        {
            if (_adminParams == null)
            {
                throw new ArgumentNullException("_adminParams");
            }

            value = null;
            // Only the first marked cell is used; further cells with the same token are ignored.
            int[] numCells = GetNumCell(valueToken);
            if (numCells.Length == 0)
            {
                return false;
            }

            try
            {
                value = new DateTimeValue();
                InitSysNumDispConfig(value, numCells[0], valueToken);
                // parse fills the value's fields from Config and decides if it is acceptable; an
                // exception from it or from the init also gives false.
                if (!parse(value))
                {
                    return false;
                }
                value.Valid = true;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the valid time or date value that valueOf picks from the wizard data back on the
        /// next free E-field; channel4 or channel6 selects that E-field for the 4 or 6 digit format.
        /// </summary>
        protected List<string> ClockValueToXC4UserParameter(Func<WizardData, DateTimeValue> valueOf,
            XC4UserParamHandlerV2.RtcParams channel4, XC4UserParamHandlerV2.RtcParams channel6, string fieldName)
        {
            List<string> cmdList = NewCmdList();
            DateTimeValue value = valueOf(_wizardData);
            // Nothing is written when no value was read or it failed validation.
            if (value == null || !value.Valid)
            {
                return cmdList;
            }

            XC4Parameter xcpar;
            int digits;
            // Only the 4 and 6 digit formats have a channel parameter; any other format throws
            // before anything is added.
            if (value.Format == 4)
            {
                xcpar = _userParams.GetRtcParam(channel4);
                digits = 4;
            }
            else if (value.Format == 6)
            {
                xcpar = _userParams.GetRtcParam(channel6);
                digits = 6;
            }
            else
            {
                throw new InvalidOperationException(fieldName + " format");
            }

            // Throws EfieldResourceException when no E-field is free.
            int channel = NextChannel(fieldName);
            List<XC4Parameter> list = new List<XC4Parameter>();
            // The RTC channel parameter routes the clock output to the chosen E-field, which the
            // D-field then displays.
            xcpar.Value = channel.ToString();
            list.Add(xcpar);

            XC4UserParamBuilderV2.UserParams = _userParams;
            list.AddRange(XC4UserParamBuilderV2.EFieldSettings(channel, 1, 0, 0, 0, 0, 0));
            // With leading zeros on, all digits are padded, e.g. 4 for the 4-digit format;
            // otherwise none.
            int preZeros = value.PreZero ? digits : 0;
            int dotPos = GeneralCalculator.XC4DotPos(DateTimeValue.DotMask(value));
            list.AddRange(XC4UserParamBuilderV2.DFieldSettings(value.NumCellIndex, 1, 0, 0, dotPos, preZeros, channel, ""));

            XC4ParamConverter.XC4ParamListToSetCmdList(list.ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            return cmdList;
        }

        /// <summary>
        /// Channel for a new system field: the next free E-field.
        /// </summary>
        protected int NextChannel(string fieldName)
        {
            // A negative index means no E-field is left.
            int channel = _wizardData.XC4GlobalParams.NextEfieldIndex;
            if (channel < 0)
            {
                throw new DALNOVAN.Exceptions.EfieldResourceException("XC4CpuSysFieldSettings cant´t get efield for " + fieldName + "!");
            }
            return channel;
        }

        private string[] GetNumCellText(int index)
        {
            // Empty entries from the split stay in the array.
            return XC4UserParamValues.DecodeStringEx(_adminParams.GetGenericNumCellParam(XC4AdminParamHandlerV2.GenericNumCellParams.TextNumCell, index).Value).Split(new char[] { ';' });
        }
    }
}
