/*
 * Lets the user choose a configuration mode from a set of radio buttons. The choice is stored as a
 * ConfigModeType, written to the shared WizardData, and used to rebuild the chain of wizard pages
 * that follow this one. When the page becomes visible, the buttons are restored from WizardData
 * with auto-advance locked. After that, checking a button sets the mode, rewrites the chain and
 * presses Next. For the Reflection mode, DoNext first loads a settings file into a command list.
 * radioButtonDummy stands for the None mode.
 */
using SolarDisplayConfigurator.Properties;
using SolarDisplayConfiguratorBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DALNOVAN.Config.ExtConfig;

namespace SolarDisplayConfigurator
{
  public partial class WizPageConfigMode : WizardPageBase
  {
    /// <summary>
    /// Shared with the other wizard pages; ConfigMode, InverterInterface and ReflCpuCmdList are
    /// written here.
    /// </summary>
    private WizardData _wizardData = null;
    private ConfigModeType _configMode = ConfigModeType.None;
    /// <summary>
    /// True only while UpdateConfigModeButtons sets check states in code, so that those changes do
    /// not trigger buttonNext_Click.
    /// </summary>
    private bool _lockAutoNext = false;

    // ---------- Creator ----------

    public WizPageConfigMode(WizardData data, string stepName) : base(stepName)
    {
      InitializeComponent();

      InitializeToolTip();

      // None maps to radioButtonDummy in UpdateConfigModeButtons, so on first display none of the
      // visible buttons is checked and Next stays disabled.
      _configMode = ConfigModeType.None;
      _wizardData = data;
      _wizardData.ConfigMode = _configMode;
    }

    private void InitializeToolTip()
    {
      toolTip.SetToolTip(radioButtonDefault, _rmMessage.GetString("strToolTipConfigModeDefault"));
      toolTip.SetToolTip(radioButtonBrightness, _rmMessage.GetString("strToolTipConfigModeBrightness"));
      toolTip.SetToolTip(radioButtonExpert, _rmMessage.GetString("strToolTipConfigModeXcBoard"));
      toolTip.SetToolTip(radioButtonGateway, _rmMessage.GetString("strToolTipConfigModeGateway"));
      toolTip.SetToolTip(radioButtonReflection, _rmMessage.GetString("strToolTipConfigModeReflection"));
    }

    // ---------- Event handler ----------

    private void panelPage_VisibleChanged(object sender, EventArgs e)
    {
      // The order matters: buttons are restored from WizardData before SetConfigMode reads them
      // back into _configMode and the page chain.
      if (this.Visible)
      {
        UpdateConfigModeButtons();

        SetConfigMode();
      }
    }

    public override bool DoNext()
    {
      // Reflection returns the load result instead of calling base.DoNext, so a failed load
      // returns false.
      if (_wizardData.ConfigMode == ConfigModeType.Reflection)
      {
        return LoadReflectionConfig();
      }

      return base.DoNext();
    }

    public override bool DoPrev()
    {
      return base.DoPrev();
    }

    public override void UpdateWizardData()
    {
      // Gateway forces Ethernet and Reflection forces RS485. The other modes leave
      // InverterInterface as it was.
      _wizardData.ConfigMode = _configMode;

      if (_configMode == ConfigModeType.Gateway)
      {
        _wizardData.InverterInterface = InverterInterfaceType.Ethernet;
      }
      else if (_configMode == ConfigModeType.Reflection)
      {
        _wizardData.InverterInterface = InverterInterfaceType.RS485;
      }
    }

    protected override void EnableNavBtns(bool enable)
    {
      base.EnableNavBtns(enable);

      if (enable)
      {
        // The mode is re-derived first so that Next is enabled only when a mode other than None is
        // checked.
        SetConfigMode();

        buttonNext.Enabled = (_configMode != ConfigModeType.None);
      }
    }

    /// <summary>
    /// Runs for the button losing its check as well as the one gaining it. Only the newly checked
    /// button sets the mode and advances.
    /// </summary>
    private void RadioConfigModeCheckChanged(object sender, EventArgs e)
    {
      RadioButton rBtn = sender as RadioButton;

      if (rBtn == radioButtonDummy)
      {
        return;
      }

      // Runs even on uncheck, so the Next state follows the current selection.
      EnableNavBtns(true);
      if (rBtn.Checked)
      {
        SetConfigMode();

        if (!_lockAutoNext)
        {
          buttonNext_Click(null, null);
        }
      }
    }

    private void RadioConfigModeMouseEnter(object sender, EventArgs e)
    {
      button_MouseEnter(sender, e);

      // Hovering previews the hovered button's page chain. panelPage_MouseEnter then restores the
      // chain of the checked button through SetConfigMode.
      SetNextPageChainPart(sender as RadioButton);
    }

    private void panelPage_MouseEnter(object sender, EventArgs e)
    {
      SetConfigMode();
    }

    // ---------- Helper function ----------

    private void SetConfigMode()
    {
      // The first checked button in this order wins. If none is checked, _configMode keeps its
      // previous value and the chain is not touched.
      if (radioButtonDefault.Checked)
      {
        _configMode = ConfigModeType.Display;

        SetNextPageChainPart(radioButtonDefault);
      }
      else if (radioButtonBrightness.Checked)
      {
        // Brightness is stored as the flag combination Display | Brightness, not as a single
        // value.
        _configMode = ConfigModeType.Display | ConfigModeType.Brightness;

        SetNextPageChainPart(radioButtonBrightness);
      }
      else if (radioButtonExpert.Checked)
      {
        _configMode = ConfigModeType.Expert;

        SetNextPageChainPart(radioButtonExpert);
      }
      else if (radioButtonGateway.Checked)
      {
        _configMode = ConfigModeType.Gateway;

        SetNextPageChainPart(radioButtonGateway);
      }
      else if (radioButtonDummy.Checked)
      {
        _configMode = ConfigModeType.None;

        SetNextPageChainPart(radioButtonDummy);
      }
      else if (radioButtonReflection.Checked)
      {
        _configMode = ConfigModeType.Reflection;

        SetNextPageChainPart(radioButtonReflection);
      }
    }

    private void SetNextPageChainPart(RadioButton radioBtn)
    {
      // While the page is invalid the chain is left unchanged.
      if (IsPageValid == false)
        return;

      if (radioBtn == radioButtonDefault)
      {
        // The search page's step name depends on the target: display modes use
        // strStepSearchDisplay, and Gateway uses strStepSearchGateway.
        Program.WizAppContext.FindPage(typeof(WizPageSearchEth)).StepName = _rmMessage.GetString("strStepSearchDisplay");

        Type[] nextChainPart =
        (
          ChainDef.ChainPartInitialDisp
        );

        // Each branch first calls SetPageChain with null at index 0, then with its new part at
        // index 1, both relative to PrevPage.
        SetPageChain(null, 0, PrevPage);
        SetPageChain(nextChainPart, 1, PrevPage);
      }
      else if (radioBtn == radioButtonBrightness)
      {
        Program.WizAppContext.FindPage(typeof(WizPageSearchEth)).StepName = _rmMessage.GetString("strStepSearchDisplay");

        Type[] nextChainPart =
        (
          WizardApplicationContext.AppendPageChain(ChainDef.ChainPartInitialDisp, ChainDef.ChainPartBrightness(""))
        );

        SetPageChain(null, 0, PrevPage);
        SetPageChain(nextChainPart, 1, PrevPage);
      }
      else if (radioBtn == radioButtonExpert)
      {
        // The Expert chain begins with this page type itself, followed by WizPageExpertMode.
        Type[] nextChainPart =
        (
          new Type[]
          {
            typeof(WizPageConfigMode),
            typeof(WizPageExpertMode)
          }
        );

        SetPageChain(null, 0, PrevPage);
        SetPageChain(nextChainPart, 1, PrevPage);
      }
      else if (radioBtn == radioButtonGateway)
      {
        Program.WizAppContext.FindPage(typeof(WizPageSearchEth)).StepName = _rmMessage.GetString("strStepSearchGateway");

        Type[] nextChainPart =
        (
          ChainDef.ChainPartGateway
        );

        SetPageChain(null, 0, PrevPage);
        SetPageChain(nextChainPart, 1, PrevPage);
      }
      else if (radioBtn == radioButtonDummy)
      {
        SetPageChain(null, 0, PrevPage);
      }
      else if (radioBtn == radioButtonReflection)
      {
        // Reflection appends its pages to ChainPartInitial rather than ChainPartInitialDisp.
        Type[] nextChainPart =
        (
          WizardApplicationContext.AppendPageChain(ChainDef.ChainPartInitial, ChainDef.ChainPartReflectionDisp)
        );

        SetPageChain(null, 0, PrevPage);
        SetPageChain(nextChainPart, 1, PrevPage);
      }
      else
      {
        // Any sender other than the six buttons throws.
        throw new NotImplementedException("RadioButton");
      }
    }

    private void UpdateConfigModeButtons()
    {
      // Setting Checked below raises CheckedChanged. The lock keeps those events from
      // auto-advancing.
      _lockAutoNext = true;

      radioButtonDefault.Checked = false;
      radioButtonBrightness.Checked = false;
      radioButtonExpert.Checked = false;
      radioButtonGateway.Checked = false;
      radioButtonReflection.Checked = false;

      ConfigModeType configMode = _wizardData.ConfigMode;
      // Display is compared exactly, so Display | Brightness fails this test and reaches the flag
      // test below. For example, Display | Brightness selects radioButtonBrightness.
      if (configMode == ConfigModeType.Display)
      {
        radioButtonDefault.Checked = true;
      }
      else if ((configMode & ConfigModeType.Brightness) == ConfigModeType.Brightness)
      {
        radioButtonBrightness.Checked = true;
      }
      else if ((configMode & ConfigModeType.Expert) == ConfigModeType.Expert)
      {
        radioButtonExpert.Checked = true;
      }
      else if (configMode == ConfigModeType.Gateway)
      {
        radioButtonGateway.Checked = true;
      }
      else if (configMode == ConfigModeType.None)
      {
        radioButtonDummy.Checked = true;
      }
      else if (configMode == ConfigModeType.Reflection)
      {
        radioButtonReflection.Checked = true;
      }
      else
      {
        // A value matching none of the branches throws before the lock is cleared.
        throw new ArgumentException("ConfigModeType");
      }

      _lockAutoNext = false;
    }

    private bool LoadReflectionConfig()
    {
      // A fresh list is created on each call, so pressing Next repeatedly does not accumulate
      // commands.
      _wizardData.ReflCpuCmdList = new List<String>();

      SettingsFileParser settings = new SettingsFileParser();
      try
      {
        string[] settingsLineArray = File.ReadAllLines(WizardData.REFLECTION_SETTINGS_FILE_PATH);
        settings.Parse(settingsLineArray);
      }
      catch (SettingsFileParserException sfpEx)
      {
        if (sfpEx.Err == SettingsFileParserErr.NoSection)
        {
          MessageBox.Show(string.Format(_rmMessage.GetString("strErrFileContent"), WizardData.REFLECTION_SETTINGS_FILE_PATH),
                          _rmMessage.GetString("strAppName"),
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
      }
      catch (Exception)
      {
        // Any other failure, such as reading the file, shows the open-file error.
        MessageBox.Show(string.Format(_rmMessage.GetString("strErrOpenFile"), WizardData.REFLECTION_SETTINGS_FILE_PATH),
                        _rmMessage.GetString("strAppName"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      finally
      {
        // Runs on every path, including failed ones, so the list receives whatever the parser
        // collected before the error.
        _wizardData.ReflCpuCmdList.AddRange(settings.CpuCmdList);
      }

      return true;
    }

    protected override void button_MouseLeave(object sender, EventArgs e)
    {
      base.button_MouseLeave(sender, e);
    }

    private void WizPageConfigMode_KeyDown(object sender, KeyEventArgs e)
    {
    }

    private void WizPageConfigMode_KeyPress(object sender, KeyPressEventArgs e)
    {
    }

    private void radioButtonDefault_KeyPress(object sender, KeyPressEventArgs e)
    {
    }

    private void radioButtonDefault_KeyDown(object sender, KeyEventArgs e)
    {
      // Alt+U while the Default button has focus sets the static DisableUdpConfig flag, and
      // nothing on this page clears it.
      if (e.KeyCode == Keys.U && e.Modifiers == Keys.Alt)
      {
        WizardData.DisableUdpConfig = true;
      }
    }
  }
}
