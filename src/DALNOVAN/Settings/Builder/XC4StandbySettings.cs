/*
 * Produces set commands for the standby (night mode) window and formats them with
 * XC4CpuCmdList.cmdSet. The constructor also stores the user parameter handler in a static member
 * of XC4UserParamBuilder, so Generate reads shared state that another instance can overwrite.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using SolarDisplayConfigurator;
using DALNOVAN.IO;

namespace DALNOVAN.Settings.Builder
{
  /// <summary>
  /// Creates standby settings (nightmode suppress). Uses exclusively eeprom parameter ids.
  /// </summary>
  internal class XC4StandbySettings : IXC4SettingsGenerator
  {
    #region Private Attributes

    /// <summary>
    /// One full day in seconds, used as both start and end when standby is disabled.
    /// </summary>
    private const int SECONDSPERDAY = 86400;

    private WizardData _wizardData;
    private List<ComSourceItem> _cmdList = new List<ComSourceItem>();
    private XC4UserParamHandler _userParams;

    #endregion

    /// <summary>
    /// Initial the class for generating XC-4E nightmode settings.
    /// </summary>
    /// <param name="wizardData"></param>
    public XC4StandbySettings(WizardData wizardData, XC4UserParamHandler userParams)
    {
      if (wizardData == null)
      {
        throw new ArgumentNullException("wizardData");
      }
      if (userParams == null)
      {
        throw new ArgumentNullException("userParams");
      }

      _wizardData = wizardData;
      _userParams = userParams;
      // The assignment is static, so constructing another instance replaces the handler for every
      // caller of XC4UserParamBuilder.
      XC4UserParamBuilder.UserParams = _userParams;
    }

    #region IXC4SettingsGenerator Members

    /// <summary>
    /// Contains all builded settings
    /// </summary>
    public List<ComSourceItem> CmdList
    {
      get
      {
        return _cmdList;
      }
    }

    /// <summary>
    /// Generate all XC-4E standby settings.
    /// </summary>
    public void Generate()
    {
      _cmdList.Clear();
      List<string> cmdList = new List<string>();

      int start = _wizardData.StandbyParameter.StartTimeSec;
      int end = _wizardData.StandbyParameter.EndTimeSec;

      // When standby is disabled, the configured times are ignored and start and end are both set
      // to SECONDSPERDAY.
      if (!_wizardData.StandbyParameter.Enabled)
      {
        start = SECONDSPERDAY;
        end = SECONDSPERDAY;
      }

      XC4ParamConverter.XC4ParamListToSetCmdList(
        XC4UserParamBuilder.StandbySettings(start, end).ToArray(),
        cmdList,
        XC4CpuCmdList.cmdSet);
      _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
    }

    #endregion
  }
}
