using System;
using System.Collections.Generic;
using DALNOVAN.Calc;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.Config.Converter.V1;
using SolarDisplayConfigurator;

namespace DALNOVAN.Config.Converter.V2
{
    /// <summary>
    /// Reads the "T" numeric cell into a time value and writes it back on the next free E-field;
    /// as TimeFieldConverterV1 with the V2 parameters.
    /// </summary>
    internal class TimeFieldConverterV2 : SysNumDispConverterV2
    {
        public bool ToTimeValue(out DateTimeValue timeValue)
        {
            if (_adminParams == null)
            {
                throw new ArgumentNullException("_adminParams");
            }

            timeValue = null;
            int[] numCells = GetNumCell("T");
            if (numCells.Length == 0)
            {
                return false;
            }

            try
            {
                timeValue = new DateTimeValue();
                InitSysNumDispConfig(timeValue, numCells[0], "T");
                if (!TimeFieldConverterV1.ParseTimeConfig(timeValue))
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

        public override List<string> ToXC4UserParameter()
        {
            List<string> cmdList = base.ToXC4UserParameter();
            DateTimeValue time = _wizardData.TimeValue;
            if (time == null || !time.Valid)
            {
                return cmdList;
            }

            XC4Parameter xcpar;
            int digits;
            if (time.Format == 4)
            {
                xcpar = _userParams.GetRtcParam(XC4UserParamHandlerV2.RtcParams.ChTime4);
                digits = 4;
            }
            else if (time.Format == 6)
            {
                xcpar = _userParams.GetRtcParam(XC4UserParamHandlerV2.RtcParams.ChTime6);
                digits = 6;
            }
            else
            {
                throw new InvalidOperationException("TimeValue.Format");
            }

            int channel = NextChannel("time value");
            List<XC4Parameter> list = new List<XC4Parameter>();
            xcpar.Value = channel.ToString();
            list.Add(xcpar);

            XC4UserParamBuilderV2.UserParams = _userParams;
            list.AddRange(XC4UserParamBuilderV2.EFieldSettings(channel, 1, 0, 0, 0, 0, 0));
            int preZeros = time.PreZero ? digits : 0;
            int dotPos = GeneralCalculator.XC4DotPos(DateTimeValue.DotMask(time));
            list.AddRange(XC4UserParamBuilderV2.DFieldSettings(time.NumCellIndex, 1, 0, 0, dotPos, preZeros, channel, ""));

            XC4ParamConverter.XC4ParamListToSetCmdList(list.ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            return cmdList;
        }
    }
}
