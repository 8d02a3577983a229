using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;

namespace DALNOVAN.Config.Builder
{
  internal static class XC4ParamConverter
  {
    /// <summary>
    /// Cretae a XC4Parameter from string. the string has to be in the form 'name=value'.
    /// </summary>
    /// <param name="param"></param>
    /// <returns></returns>
    public static XC4Parameter StringToXC4Param(string param)
    {
      if (param == null)
      {
        throw new ArgumentNullException("param");
      }
      string name = "";
      string val = "";

      // Only the first '=' splits the text, so the value may itself contain '='. Without any '='
      // both name and value stay empty.
      int indexOfEquals = param.IndexOf('=');
      if (indexOfEquals >= 0)
      {
        name = param.Substring(0, indexOfEquals);
        name = name.Trim();
        val = param.Substring(indexOfEquals + 1, param.Length - (indexOfEquals + 1));
        val = val.Trim();
      }
      return new XC4Parameter(name, val);
    }

    /// <summary>
    /// Convert XC4Parameter array to a set command list.
    /// </summary>
    /// <param name="paramList"></param>
    /// <param name="cmdList"></param>
    /// <param name="cmdSet"></param>
    public static void XC4ParamListToSetCmdList(XC4Parameter[] paramList, List<string> cmdList,
      XC4Command cmdSet)
    {
      if ((paramList == null) || (cmdList == null) || (cmdSet == null))
      {
        throw new ArgumentNullException();
      }
      // The set command must take exactly two arguments, name and value, since each parameter is
      // formatted as such a pair.
      if (cmdSet.AllowedArgs != 2)
      {
        throw new ArgumentException("cmdSet");
      }
      foreach (XC4Parameter param in paramList)
      {
        // One command object is reused; Args is replaced before each Format, so each string
        // reflects only the current parameter.
        cmdSet.Args = new string[] { param.Name, param.Value };
        cmdList.Add(cmdSet.Format());
      }
    }

    /// <summary>
    /// Convert XC4Parameter List to a list of commands to get the parameter.
    /// </summary>
    /// <param name="paramList"></param>
    /// <param name="cmdList"></param>
    /// <param name="cmdGet"></param>
    public static void XC4ParamListToGetCmdList(List<XC4Parameter> paramList, List<string> cmdList,
      XC4Command cmdGet)
    {
      if ((paramList == null) || (cmdList == null) || (cmdGet == null))
      {
        throw new ArgumentNullException();
      }
      if (cmdGet.AllowedArgs != 1)
      {
        throw new ArgumentException("cmdGet");
      }
      foreach (XC4Parameter param in paramList)
      {
        cmdGet.Args = new string[] { param.Name };
        cmdList.Add(cmdGet.Format());
      }
    }

    /// <summary>
    /// Convert XC4Parameter List to a list of sys commands.
    /// </summary>
    /// <param name="paramList"></param>
    /// <param name="cmdList"></param>
    /// <param name="cmdSys"></param>
    public static void XC4ParamListToSysCmdList(List<XC4Parameter> paramList, List<string> cmdList,
      XC4Command cmdSys)
    {
      if ((paramList == null) || (cmdList == null) || (cmdSys == null))
      {
        throw new ArgumentNullException();
      }
      if (cmdSys.AllowedArgs != 1)
      {
        throw new ArgumentException("cmdSys");
      }
      foreach (XC4Parameter param in paramList)
      {
        string name;
        // If the name starts with the command name, that prefix is removed before it is used as
        // the argument. For example, a name "sysreset" with command "sys" gives the argument
        // "reset".
        if (param.Name.IndexOf(cmdSys.Name, 0) == 0)
        {
          name = param.Name.Substring(cmdSys.Name.Length,
            param.Name.Length - cmdSys.Name.Length);
        }
        else
        {
          name = param.Name;
        }
        cmdSys.Args = new string[] { name };
        cmdList.Add(cmdSys.Format());
      }
    }
  }
}
