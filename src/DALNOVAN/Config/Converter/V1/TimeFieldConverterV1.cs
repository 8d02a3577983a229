using System;
using System.Collections.Generic;
using DALNOVAN.Calc;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using SolarDisplayConfigurator;

namespace DALNOVAN.Config.Converter.V1
{
    /// <summary>
    /// Konvertierung einer Zeitfelddefinition in ein Format für das Schreiben der Parameter des DALNOVAN.
    /// </summary>
    internal class TimeFieldConverterV1 : SysNumDispConverterV1
    {
        public int ChannelTime { get; set; }

        #region Public Methods

        /// <summary>
        /// Extrahiert aus den vorhandenen Daten die Parameter für einen TimeValue-Container.
        /// </summary>
        /// <param name="timeValue">Referenz auf einen TimeValue-Container</param>
        /// <returns>true, wenn die Parameter extrahiert werden konnten. Ansonsten ist false.</returns>
        public bool ToTimeValue(out DateTimeValue timeValue)
        {
            if (_adminParams == null)
            {
                throw new ArgumentNullException("_adminParams");
            }

            // On every return except true, timeValue is either null or not marked Valid.
            timeValue = null;

            int[] numCells = GetNumCell("T");

            if (numCells.Length == 0)
            {
                // es ist kein Zeitfeld definiert
                return false;
            }

            try
            {
                timeValue = new DateTimeValue();

                // Only the first cell of type "T" is used, and any further time cells are ignored.
                InitSysNumDispConfig(timeValue, numCells[0], "T");

                if (!ParseTimeConfig(timeValue))
                {
                    return false;
                }

                timeValue.Valid = true;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Konvertiert die Zeitfelddefinition in eine Liste mit DALNOVAN-Parameter.
        /// </summary>
        /// <returns>Liste mit Parameter für den DALNOVAN</returns>
        public override List<string> ToXC4UserParameter()
        {
            List<string> cmdList = base.ToXC4UserParameter();

            // allgemeine Darstellungsparameter
            if (_wizardData.TimeValue == null)
            {
                return cmdList;
            }

            if (!_wizardData.TimeValue.Valid)
            {
                return cmdList;
            }

            var list = new List<XC4Parameter>();
            XC4Parameter xcpar = null;
            int dotPos;

            // Format is only ever set to 4 or 6 by ParseTimeConfig, and only valid time values
            // reach this point. The exception guards against any other value.
            if (_wizardData.TimeValue.Format == 4)
            {
                // 4-stelliges Zeitfeld
                xcpar = _userParams.GetRtcParam(
                    XC4UserParamHandlerV1.RtcParams.ChTime4);
                dotPos = 4;
            }
            else if (_wizardData.TimeValue.Format == 6)
            {
                // 6-stelliges Zeitfeld
                xcpar = _userParams.GetRtcParam(
                    XC4UserParamHandlerV1.RtcParams.ChTime6);
                dotPos = 6;
            }
            else
            {
                throw new InvalidOperationException("TimeValue.Format");
            }

            // Both RTC parameters are set to the display channel that holds the time.
            xcpar.Value = ChannelTime.ToString();
            list.Add(xcpar);

            // Darstellungsparameter
            XC4UserParamBuilderV1.UserParams = _userParams;
            // UserParams is shared static state of XC4UserParamBuilderV1, so it has to be set
            // before each use. The brightness settings also set it.
            list.AddRange(XC4UserParamBuilderV1.EFieldSettings(ChannelTime, 1, 0, 0, 0, 0, 0));

            // Without leading zeros the digit count for leading-zero display is passed as 0. With
            // leading zeros it is 4 or 6, matching the format.
            dotPos = _wizardData.TimeValue.PreZero ? dotPos : 0;
            int finalDotPos = GeneralCalculator.XC4DotPos(DateTimeValue.DotMask(_wizardData.TimeValue));
            // Anzeige, falls keine Daten vorhanden sind: leer
            list.AddRange(
                XC4UserParamBuilderV1.DFieldSettings(_wizardData.TimeValue.NumCellIndex, 1, 0, 0, finalDotPos, dotPos, ChannelTime, ""));

            XC4ParamConverter.XC4ParamListToSetCmdList(list.ToArray(), cmdList,
                                                       XC4CpuCmdList.cmdSet);

            return cmdList;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Parst die Zeitkonfiguration.
        /// </summary>
        /// <param name="timeValue">Aktueller TimeValue</param>
        /// <returns>bei Fehler false, ansonsten true</returns>
        internal static bool ParseTimeConfig(DateTimeValue timeValue)
        {
            // Config has exactly 3 characters: the dot display ('.' or 'x'), leading zeros ('0' or
            // 'x') and the digit count ('6' or '4'). For example, ".04" means dots on, leading
            // zeros on, 4 digits.
            string config = timeValue.Config;
            if (config.Length != 3)
            {
                timeValue.ErrMsg += "Ungültige Länge.\r\n";
                return false;
            }

            bool fret = true;

            string tmp = config.Substring(0, 1);
            if (tmp == ".")
            {
                timeValue.Dots = true;
            }
            else if (tmp == "x")
            {
                timeValue.Dots = false;
            }
            else
            {
                timeValue.ErrMsg += "Ungültiges Zeichen für Dezimalpunktanzeige.\r\n";
                fret = false;
            }

            tmp = config.Substring(1, 1);
            if (tmp == "0")
            {
                timeValue.PreZero = true;
            }
            else if (tmp == "x")
            {
                timeValue.PreZero = false;
            }
            else
            {
                timeValue.ErrMsg += "Ungültiges Zeichen für Vornullenanzeige.\r\n";
                fret = false;
            }

            tmp = config.Substring(2, 1);
            if (tmp == "6")
            {
                timeValue.Format = 6;
            }
            else if (tmp == "4")
            {
                timeValue.Format = 4;
            }
            else
            {
                timeValue.ErrMsg += "Ungültiges Zeitformat.\r\n";
                return false;
            }

            return fret;
        }

        #endregion
    }
}
