/*
 * Builds two set commands for a brightness test: one turns automatic brightness mode off and one
 * sets a fixed default intensity. The constructor takes only the parameter names from the user
 * parameter handler. Each assignment to Intensity checks the value, stores it and rebuilds CmdList
 * from scratch. Until Intensity is first set, CmdList stays empty.
 */
using System;
using DALNOVAN.CmdInterface;
using System.Collections.Generic;

namespace DALNOVAN.Settings.Builder
{
  internal class XC4BrightnessTest
  {
    // member variablen
    private XC4Parameter _brightnessAutoMode;
    private XC4Parameter _brightnessDefIntens;
    private int _intensity;
    private List<string> _cmdList = new List<string>();

    public XC4BrightnessTest(XC4UserParamHandler userParams)
    {
      if (userParams == null)
        throw new ArgumentNullException("userParams");

      XC4Parameter param;

      param = userParams.GetBrightnessParam(XC4UserParamHandler.BrightnessParams.AutoMode);
      // Only the name comes from the handler; the auto-mode value sent is always the string
      // "false".
      _brightnessAutoMode = new XC4Parameter(param.Name, "false");

      param = userParams.GetBrightnessParam(XC4UserParamHandler.BrightnessParams.DefIntensity);
      _brightnessDefIntens = new XC4Parameter(param.Name, "");
    }

    public int Intensity
    {
      get { return _intensity; }
      set
      {
        // The accepted range is 0 to 255 inclusive; 256 or -1 throws before any state or the
        // command list changes.
        if (value < 0 || value > 255)
          throw new ArgumentOutOfRangeException("intensity");

        _intensity = value;
        _brightnessDefIntens.Value = _intensity.ToString();

        GenerateCmdList();
      }
    }

    public List<string> CmdList { get { return _cmdList; } }

    private void GenerateCmdList()
    {
      // Clearing first keeps the list at exactly two commands, however often Intensity is set.
      _cmdList.Clear();

      // cmdSet is a static command object shared across the program, so Args must be set and
      // Format called directly after, before anything else reassigns Args.
      XC4CpuCmdList.cmdSet.Args = new string[] { _brightnessAutoMode.Name, _brightnessAutoMode.Value };
      _cmdList.Add(XC4CpuCmdList.cmdSet.Format());

      XC4CpuCmdList.cmdSet.Args = new string[] { _brightnessDefIntens.Name, _brightnessDefIntens.Value };
      _cmdList.Add(XC4CpuCmdList.cmdSet.Format());

    }
  }
}
