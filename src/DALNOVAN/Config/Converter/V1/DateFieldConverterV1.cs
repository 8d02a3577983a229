/*
 * Reads and writes the date field of a V1 display. ToDateValue finds the first numeric cell whose
 * text has an item starting with "D", fills a DateTimeValue from that cell and checks its
 * three-character config with ParseDateConfig. ToXC4UserParameter goes the other way: from the
 * wizard's valid DateValue it builds the RTC channel, E-field and D-field parameters and appends
 * them as set commands to the list the base class returns. AdminParams must be set before reading,
 * and UserParams and WizardData before writing.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;

namespace DALNOVAN.Config.Converter.V1
{
    class DateFieldConverterV1 : SysNumDispConverterV1
    {
        public int ChannelDate { get; set; }

        public DateFieldConverterV1()
            : base()
        {
        }

        public bool ToDateValue(out SolarDisplayConfigurator.DateTimeValue dateValue)
        {
            if (_adminParams == null)
                throw new ArgumentNullException("_adminParams");

            dateValue = null;

            // Only the first matching cell is used; any further "D" cells are ignored.
            int[] res = GetNumCell("D");
            if (res.Length == 0)
                return false;

            try
            {
                dateValue = new SolarDisplayConfigurator.DateTimeValue();
                InitSysNumDispConfig(dateValue, res[0], "D");

                // On a failed parse or an exception, dateValue can stay non-null with Valid false
                // and ErrMsg naming each bad character.
                if (!ParseDateConfig(dateValue))
                    return false;                

                dateValue.Valid = true;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public override List<string> ToXC4UserParameter()
        {
            List<string> strListParams;

            strListParams = base.ToXC4UserParameter();
            if (_wizardData.DateValue == null)
                return strListParams;
            if (!_wizardData.DateValue.Valid)
                return strListParams;
            
            List<XC4Parameter> nDispParams = new List<XC4Parameter>();

            XC4Parameter xc4Param;

            int decDigitsMax;
            // Format selects the RTC parameter and the digit count used for leading zeros; any
            // format other than 4 or 6 throws.
            if (_wizardData.DateValue.Format == 4)
            {
                xc4Param = _userParams.GetRtcParam(XC4UserParamHandlerV1.RtcParams.ChDate4);
                decDigitsMax = 4;
            }
            else if (_wizardData.DateValue.Format == 6)
            {
                xc4Param = _userParams.GetRtcParam(XC4UserParamHandlerV1.RtcParams.ChDate6);
                decDigitsMax = 6;
            }
            else
                throw new InvalidOperationException("DateValue.Format");
            xc4Param.Value = ChannelDate.ToString();
            nDispParams.Add(xc4Param);

            // EVAL_PARAM
            XC4UserParamBuilderV1.UserParams = _userParams;
            nDispParams.AddRange(XC4UserParamBuilderV1.EFieldSettings(ChannelDate, 1, 0, 0, 0, 0, 0));

            int preZeros;
            // With PreZero set, a 6-digit date passes 6 here, otherwise 0.
            preZeros = _wizardData.DateValue.PreZero ? decDigitsMax : 0;

            int decPoints = Calc.GeneralCalculator.XC4DotPos(SolarDisplayConfigurator.DateTimeValue.DotMask(_wizardData.DateValue));
            // No-data text empty
            nDispParams.AddRange(XC4UserParamBuilderV1.DFieldSettings(_wizardData.DateValue.NumCellIndex, 1, 0, 0, decPoints, preZeros, ChannelDate, ""));

            XC4ParamConverter.XC4ParamListToSetCmdList(nDispParams.ToArray(), strListParams, XC4CpuCmdList.cmdSet);

            return strListParams;
        }

        /// <summary>
        /// The config text holds a dot flag, a leading-zero flag and a format: ".06" gives Dots
        /// true, PreZero true and Format 6, while "xx4" gives Dots false, PreZero false and Format
        /// 4. A bare "D" item yields config "", which fails the length check. All three characters
        /// are checked, so ErrMsg collects every error before false is returned.
        /// </summary>
        internal static bool ParseDateConfig(SolarDisplayConfigurator.DateTimeValue dateValue)
        {
            string config = dateValue.Config;
            if (config.Length != 3)
            {
                dateValue.ErrMsg += "Ungültige Länge.\r\n";
                return false;
            }

            bool allValid = true;

            string cfgChar = config.Substring(0, 1);
            if (cfgChar == ".")
                dateValue.Dots = true;
            else if (cfgChar == "x")
                dateValue.Dots = false;
            else
            {
                dateValue.ErrMsg += "Ungültiges Zeichen für Dezimalpunktanzeige.\r\n";
                allValid = false;
            }

            cfgChar = config.Substring(1, 1);
            if (cfgChar == "0")
                dateValue.PreZero = true;
            else if (cfgChar == "x")
                dateValue.PreZero = false;
            else
            {
                dateValue.ErrMsg += "Ungültiges Zeichen für Vornullenanzeige.\r\n";
                allValid = false;
            }

            cfgChar = config.Substring(2, 1);
            if (cfgChar == "6")
                dateValue.Format = 6;
            else if (cfgChar == "4")
                dateValue.Format = 4;
            else
            {
                dateValue.ErrMsg += "Ungültiges Datumsformat.\r\n";
                allValid = false;
            }

            return allValid;
        }
    }
}
