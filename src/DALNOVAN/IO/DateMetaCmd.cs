using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.CmdInterface.ETH;

namespace DALNOVAN.IO
{
    /// <summary>
    /// Meta command "%date" of a CPU section, replaced by a date command carrying the PC's date.
    /// </summary>
    public class DateMetaCpuCmd : MetaCmd
    {
        public DateMetaCpuCmd()
            : base("date", "%")
        {
        }

        public override bool Parse(string cmd)
        {
            if (!base.Parse(cmd)) { return false; }

            if (GetArgs(cmd).Length != 0)
            {
                SyntaxError = "Ungültige Anzahl von Argumenten.";
                return false;
            }
            return true;
        }

        public override void Execute(List<ComSourceItem> cmdList, int index, out int newIndex)
        {
            base.Execute(cmdList, index, out newIndex);

            cmdList[index].Content = DateCommand(XC4CpuCmdList.FormatDate(DateTime.Now));
        }

        protected virtual string DateCommand(string date)
        {
            XC4CpuCmdList.cmdDate.Args = new string[] { date };
            return XC4CpuCmdList.cmdDate.Format();
        }
    }

    /// <summary>
    /// Meta command "%date" of an ETH section, replaced by setting the module's date parameter
    /// ("set System.Date DD.MM.YY") to the PC's date.
    /// </summary>
    public class DateMetaEthCmd : DateMetaCpuCmd
    {
        protected override string DateCommand(string date)
        {
            XC4EthCmdList.cmdSet.Args = new string[] { XC4ParamHandler.ParamName(EthModuleParamHandler.SystemParams.Date, -1), date };
            return XC4EthCmdList.cmdSet.Format();
        }
    }
}
