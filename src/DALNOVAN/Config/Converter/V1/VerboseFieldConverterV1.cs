using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;

namespace DALNOVAN.Config.Converter.V1
{
    /// <summary>
    /// Reads the "X" numeric cells (either case) into verbose values: the text after the token is
    /// shown in the cell. Writes each valid one as a display field without input whose no-data
    /// text is that text.
    /// </summary>
    class VerboseFieldConverterV1 : SysNumDispConverterV1
    {
        /// <summary>
        /// A text longer than the cell's digits is invalid; a cell that cannot be read is left out.
        /// </summary>
        public void ToVerboseValue(out VerboseValue[] values)
        {
            if (_adminParams == null)
                throw new ArgumentNullException("_adminParams");

            List<VerboseValue> list = new List<VerboseValue>();
            foreach (string token in new string[] { "X", "x" })
            {
                foreach (int cell in GetNumCell(token))
                {
                    try
                    {
                        VerboseValue value = new VerboseValue();
                        InitSysNumDispConfig(value, cell, token);
                        value.Text = value.Config;
                        if (value.Text.Length > value.Digits)
                            value.ErrMsg += "Text zu lang.\r\n";
                        else
                            value.Valid = true;
                        list.Add(value);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            values = list.ToArray();
        }

        public override List<string> ToXC4UserParameter()
        {
            List<string> cmdList = base.ToXC4UserParameter();
            if (_wizardData.VerboseValues == null)
                return cmdList;

            List<XC4Parameter> list = new List<XC4Parameter>();
            XC4UserParamBuilderV1.UserParams = _userParams;
            foreach (VerboseValue value in _wizardData.VerboseValues)
            {
                if (value.Valid)
                    list.AddRange(XC4UserParamBuilderV1.DFieldSettings(value.NumCellIndex, 1, 0, 0, 0, 0, -1, value.Text));
            }
            XC4ParamConverter.XC4ParamListToSetCmdList(list.ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            return cmdList;
        }
    }
}
