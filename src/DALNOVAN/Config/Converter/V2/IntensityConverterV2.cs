using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;

namespace DALNOVAN.Config.Converter.V2
{
    /// <summary>
    /// Reads the "I=" entries of the numeric cells (the intensity mode of that display field) and
    /// writes each valid one into the field's intensity mode.
    /// </summary>
    internal class IntensityConverterV2 : SysNumDispConverterV2
    {
        /// <summary>
        /// A mode that is not a number of 0 or more is invalid; a cell that cannot be read is left out.
        /// </summary>
        public void ToIntensity(out IntensityValue[] values)
        {
            if (_adminParams == null)
            {
                throw new ArgumentNullException("_adminParams");
            }

            List<IntensityValue> list = new List<IntensityValue>();
            foreach (int cell in GetNumCell("I="))
            {
                try
                {
                    IntensityValue value = new IntensityValue();
                    InitSysNumDispConfig(value, cell, "I=");
                    int mode;
                    if (int.TryParse(value.Config, out mode) && mode >= 0)
                    {
                        value.Mode = mode;
                        value.Valid = true;
                    }
                    else
                    {
                        value.ErrMsg += "Ungültiger Intensitätsmodus.\r\n";
                    }
                    list.Add(value);
                }
                catch (Exception)
                {
                }
            }
            values = list.ToArray();
        }

        public override List<string> ToXC4UserParameter()
        {
            List<string> cmdList = base.ToXC4UserParameter();
            if (_wizardData.IntensityValues == null)
            {
                return cmdList;
            }

            List<XC4Parameter> list = new List<XC4Parameter>();
            foreach (IntensityValue value in _wizardData.IntensityValues)
            {
                if (value.Valid)
                {
                    XC4Parameter param = _userParams.GetDFieldParam(XC4UserParamHandlerV2.DFieldParams.IntensityMode, value.NumCellIndex);
                    param.Value = value.Mode.ToString();
                    list.Add(param);
                }
            }
            XC4ParamConverter.XC4ParamListToSetCmdList(list.ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            return cmdList;
        }
    }
}
