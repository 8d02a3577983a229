/*
 * Lets the user choose the configuration mode with radio buttons for a display board, a gateway or
 * plain expert mode. Checking a button builds the ConfigModeType flags and renames the Ethernet
 * search step. It then rebuilds the page chain that follows this page and advances automatically.
 * When the page becomes visible, the buttons are restored from WizardData.ConfigMode with
 * auto-advance suppressed. UpdateWizardData writes the flags back, and a gateway selection forces
 * the Ethernet inverter interface.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SolarDisplayConfiguratorBase;

namespace SolarDisplayConfigurator
{
  public class WizPageExpertMode : WizardPageBase
  {
    private WizardData _wizardData;
    /// <summary>
    /// Flag combination; starts as Expert alone, and SetExpertMode adds Display or Gateway.
    /// </summary>
    private ConfigModeType _expertMode;
    /// <summary>
    /// True while buttons are set from code, so their CheckedChanged events do not click Next.
    /// </summary>
    private bool _lockAutoNext;

    private IContainer components;
    private RadioButton radioButtonGateway;
    private RadioButton radioButtonXcBoard;
    private Label labelTitle;
    private RadioButton radioButtonDummy;

    public WizPageExpertMode(WizardData data, string stepName)
      : base(stepName)
    {
      this.InitializeComponent();
      this.InitializeToolTip();
      _expertMode = ConfigModeType.Expert;
      _wizardData = data;
    }

    void InitializeToolTip()
    {
    }

    private void WizPageExpertMode_VisibleChanged(object sender, EventArgs e)
    {
      if (this.Visible)
      {
        // Restoring the buttons before SetExpertMode makes the mode and page chain match the
        // restored selection.
        this.UpdateExpertModeButtons();
        this.SetExpertMode();
      }
    }

    public override bool DoNext()
    {
      return base.DoNext();
    }

    public override bool DoPrev()
    {
      return base.DoPrev();
    }

    public override void UpdateWizardData()
    {
      _wizardData.ConfigMode = _expertMode;

      // Forces ethernet Gateway.
      if((_expertMode & ConfigModeType.Gateway) == ConfigModeType.Gateway)
        _wizardData.InverterInterface = InverterInterfaceType.Ethernet;
    }

    protected override void EnableNavBtns(bool enable)
    {
      base.EnableNavBtns(enable);

      if(enable)
      {
        this.SetExpertMode();

        // Without a mode selection, forward makes no sence.
        this.buttonNext.Enabled = _expertMode != 0;
      }
    }
    
    private void RadioExpertModeCheckChanged(object sender, EventArgs e)
    {
      RadioButton radioBtn = sender as RadioButton;
      // The dummy button neither enables navigation nor auto-advances.
      if (radioBtn == radioButtonDummy)
        return;

      EnableNavBtns(true);

      // CheckedChanged fires for both the button being unchecked and the one being checked; only
      // the checked one sets the mode and advances, so Next is clicked once.
      if (radioBtn.Checked)
      {
        this.SetExpertMode();

        if(!_lockAutoNext)
          this.buttonNext_Click(null, null);
      }
    }

    private void RadioExpertModeMouseEnter(object sender, EventArgs e)
    {
      // Hovering previews the chain for the hovered button; panelPage_MouseEnter restores the
      // chain for the checked one.
      this.SetNextPageChainPart(sender as RadioButton);
    }

    private void panelPage_MouseEnter(object sender, EventArgs e)
    {
      this.SetExpertMode();
    }

    /// <summary>
    /// Display takes precedence, then Gateway, then the dummy button. If nothing is checked,
    /// _expertMode and the chain keep their previous state.
    /// </summary>
    void SetExpertMode()
    {
      if (this.radioButtonXcBoard.Checked)
      {
        this._expertMode = ConfigModeType.Display | ConfigModeType.Expert;
        this.SetNextPageChainPart(this.radioButtonXcBoard);
        return;
      }
      else if(this.radioButtonGateway.Checked)
      {
        this._expertMode = ConfigModeType.Gateway | ConfigModeType.Expert;
        this.SetNextPageChainPart(this.radioButtonGateway);
        return;
      }
      else if(this.radioButtonDummy.Checked)
      {
        this._expertMode = ConfigModeType.Expert;
        this.SetNextPageChainPart(this.radioButtonDummy);
        return;
      }
    }

    private void SetNextPageChainPart(RadioButton radioBtn)
    {
      if (!IsPageValid)
        return;
      if(radioBtn == this.radioButtonXcBoard)
      {
        // Modify the search display steo name.
        var searchDispPage = Program.WizAppContext.FindPage(typeof(WizPageSearchEth));
        searchDispPage.StepName = _rmMessage.GetString("strStepSearchDisplay");

        // Update the page chain.
        Type[] chainPart = WizardApplicationContext.AppendPageChain(ChainDef.ChainPartExpDispInit, ChainDef.ChainPartXCBoard);
        // The chain is set twice: first with no pages at 0, then with the combined init and
        // XCBoard part at 2.
        SetPageChain(null,    0, PrevPage, null);
        SetPageChain(chainPart, 2, PrevPage, null);
        return;
      }
      else if(radioBtn == this.radioButtonGateway)
      {
        // Modify the search display steo name.
        var searchDispPage = Program.WizAppContext.FindPage(typeof(WizPageSearchEth));
        searchDispPage.StepName = _rmMessage.GetString("strStepSearchGateway");

        // Update the page chain.
        Type[] chainPart = WizardApplicationContext.AppendPageChain(ChainDef.ChainPartExpGtyInit, ChainDef.ChainPartXCBoard);
        SetPageChain(null,    0, PrevPage, null);
        SetPageChain(chainPart, 2, PrevPage, null);
        return;
      }
      else if(radioBtn == this.radioButtonDummy)
      {
          SetPageChain(null, 0, PrevPage, null);
        return;
      }
      // Any other button is rejected with NotImplementedException.
      throw new NotImplementedException("RadioButton");
    }

    void UpdateExpertModeButtons()
    {
      this._lockAutoNext = true;
      this.radioButtonGateway.Checked = false;
      this.radioButtonXcBoard.Checked = false;

      ConfigModeType flagMode = this._wizardData.ConfigMode;

      // Display wins when both flags are set; for example, Display | Expert checks
      // radioButtonXcBoard. The dummy is checked only when the mode is exactly Expert.
      if ((flagMode & ConfigModeType.Display) == ConfigModeType.Display)
      {
        this.radioButtonXcBoard.Checked = true;
      }
      else if ((flagMode & ConfigModeType.Gateway) == ConfigModeType.Gateway)
      {
        this.radioButtonGateway.Checked = true;
      }
      else if (flagMode == ConfigModeType.Expert)
      {
        this.radioButtonDummy.Checked = true;
      }
      // Unlocked afterwards so later user clicks auto-advance again.
      this._lockAutoNext = false;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(WizPageExpertMode));
      this.radioButtonXcBoard = new RadioButton();
      this.radioButtonGateway = new RadioButton();
      this.labelTitle = new Label();
      this.radioButtonDummy = new RadioButton();
      this.panelPage.SuspendLayout();
      ((ISupportInitialize)this.errorProvider).BeginInit();
      this.panelBottom.SuspendLayout();
      this.SuspendLayout();
      // buttonCancel
      this.buttonCancel.FlatAppearance.BorderColor = Color.LightGray;
      this.buttonCancel.FlatAppearance.MouseDownBackColor = Color.FromArgb(204, 228, 247);
      this.buttonCancel.FlatAppearance.MouseOverBackColor = Color.FromArgb(229, 241, 251);
      // panelPage
      this.panelPage.Controls.Add(this.radioButtonDummy);
      this.panelPage.Controls.Add(this.labelTitle);
      this.panelPage.Controls.Add(this.radioButtonGateway);
      this.panelPage.Controls.Add(this.radioButtonXcBoard);
      this.panelPage.MouseEnter += new EventHandler(this.panelPage_MouseEnter);
      // buttonNext
      this.buttonNext.FlatAppearance.BorderColor = Color.LightGray;
      this.buttonNext.FlatAppearance.MouseDownBackColor = Color.FromArgb(204, 228, 247);
      this.buttonNext.FlatAppearance.MouseOverBackColor = Color.FromArgb(229, 241, 251);
      // buttonBack
      this.buttonBack.FlatAppearance.BorderColor = Color.LightGray;
      this.buttonBack.FlatAppearance.MouseDownBackColor = Color.FromArgb(204, 228, 247);
      this.buttonBack.FlatAppearance.MouseOverBackColor = Color.FromArgb(229, 241, 251);
      // radioButtonXcBoard
      resources.ApplyResources(this.radioButtonXcBoard, "radioButtonXcBoard");
      this.radioButtonXcBoard.BackColor = Color.Transparent;
      this.radioButtonXcBoard.FlatAppearance.BorderColor = Color.LightGray;
      this.radioButtonXcBoard.FlatAppearance.BorderSize = 0;
      this.radioButtonXcBoard.FlatAppearance.CheckedBackColor = Color.FromArgb(204, 228, 247);
      this.radioButtonXcBoard.FlatAppearance.MouseDownBackColor = Color.FromArgb(204, 228, 247);
      this.radioButtonXcBoard.FlatAppearance.MouseOverBackColor = Color.FromArgb(229, 241, 251);
      this.radioButtonXcBoard.ForeColor = SystemColors.ControlText;
      this.radioButtonXcBoard.Image = Properties.Resources.NumDisp_Blue_2;
      this.radioButtonXcBoard.Name = "radioButtonXcBoard";
      this.radioButtonXcBoard.TabStop = true;
      this.radioButtonXcBoard.UseVisualStyleBackColor = true;
      this.radioButtonXcBoard.CheckedChanged += new EventHandler(this.RadioExpertModeCheckChanged);
      this.radioButtonXcBoard.MouseEnter += new EventHandler(this.RadioExpertModeMouseEnter);
      // radioButtonGateway
      resources.ApplyResources(this.radioButtonGateway, "radioButtonGateway");
      this.radioButtonGateway.BackColor = Color.Transparent;
      this.radioButtonGateway.FlatAppearance.BorderColor = Color.LightGray;
      this.radioButtonGateway.FlatAppearance.BorderSize = 0;
      this.radioButtonGateway.FlatAppearance.CheckedBackColor = Color.FromArgb(204, 228, 247);
      this.radioButtonGateway.FlatAppearance.MouseDownBackColor = Color.FromArgb(204, 228, 247);
      this.radioButtonGateway.FlatAppearance.MouseOverBackColor = Color.FromArgb(229, 241, 251);
      this.radioButtonGateway.ForeColor = SystemColors.ControlText;
      this.radioButtonGateway.Image = Properties.Resources.icons8_router_40_50;
      this.radioButtonGateway.Name = "radioButtonGateway";
      this.radioButtonGateway.TabStop = true;
      this.radioButtonGateway.UseVisualStyleBackColor = true;
      this.radioButtonGateway.CheckedChanged += new EventHandler(this.RadioExpertModeCheckChanged);
      this.radioButtonGateway.MouseEnter += new EventHandler(this.RadioExpertModeMouseEnter);
      // labelTitle
      resources.ApplyResources(this.labelTitle, "labelTitle");
      this.labelTitle.Name = "labelTitle";
      // radioButtonDummy
      resources.ApplyResources(this.radioButtonDummy, "radioButtonDummy");
      this.radioButtonDummy.Name = "radioButtonDummy";
      this.radioButtonDummy.TabStop = true;
      this.radioButtonDummy.UseVisualStyleBackColor = true;
      // WizPageExpertMode
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "WizPageExpertMode";
      this.VisibleChanged += new EventHandler(this.WizPageExpertMode_VisibleChanged);
      this.panelPage.ResumeLayout(false);
      this.panelPage.PerformLayout();
      ((ISupportInitialize)this.errorProvider).EndInit();
      this.panelBottom.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
