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
    /// Reads the "D" numeric cell into a date value and writes it back on the next free E-field;
    /// as DateFieldConverterV1 with the V2 parameters.
    /// </summary>
    internal class DateFieldConverterV2 : SysNumDispConverterV2
    {
        public bool ToDateValue(out DateTimeValue dateValue)
        {
            if (_adminParams == null)
            {
                throw new ArgumentNullException("_adminParams");
            }

            dateValue = null;
            int[] numCells = GetNumCell("D");
            if (numCells.Length == 0)
            {
                return false;
            }

            try
            {
                dateValue = new DateTimeValue();
                InitSysNumDispConfig(dateValue, numCells[0], "D");
                if (!DateFieldConverterV1.ParseDateConfig(dateValue))
                {
                    return false;
                }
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
            List<string> cmdList = base.ToXC4UserParameter();
            DateTimeValue date = _wizardData.DateValue;
            if (date == null || !date.Valid)
            {
                return cmdList;
            }

            XC4Parameter xcpar;
            int digits;
            if (date.Format == 4)
            {
                xcpar = _userParams.GetRtcParam(XC4UserParamHandlerV2.RtcParams.ChDate4);
                digits = 4;
            }
            else if (date.Format == 6)
            {
                xcpar = _userParams.GetRtcParam(XC4UserParamHandlerV2.RtcParams.ChDate6);
                digits = 6;
            }
            else
            {
                throw new InvalidOperationException("DateValue.Format");
            }

            int channel = NextChannel("date value");
            List<XC4Parameter> list = new List<XC4Parameter>();
            xcpar.Value = channel.ToString();
            list.Add(xcpar);

            XC4UserParamBuilderV2.UserParams = _userParams;
            list.AddRange(XC4UserParamBuilderV2.EFieldSettings(channel, 1, 0, 0, 0, 0, 0));
            int preZeros = date.PreZero ? digits : 0;
            int dotPos = GeneralCalculator.XC4DotPos(DateTimeValue.DotMask(date));
            list.AddRange(XC4UserParamBuilderV2.DFieldSettings(date.NumCellIndex, 1, 0, 0, dotPos, preZeros, channel, ""));

            XC4ParamConverter.XC4ParamListToSetCmdList(list.ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            return cmdList;
        }
    }
}
