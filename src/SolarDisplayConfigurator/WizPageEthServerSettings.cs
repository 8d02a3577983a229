/*
 * Lets the user pick the network port for the Ethernet server and stores it in the shared
 * WizardData as an EthServerParam. Each time the page becomes visible, it loads the inverter's
 * port range and default, but only if the inverter object has changed. Every value change is
 * checked against the reserved server ports. A reserved port shows an error and disables
 * navigation. DoNext and UpdateWizardData do nothing further while that error is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Properties;
using SolarDisplayConfiguratorBase;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;

namespace SolarDisplayConfigurator
{
  /// <summary>
  /// this control is used to set the port for
  /// the ethernet server.
  /// </summary>
  public class WizPageEthServerSettings : WizardPageBase
  {
    WizardData _wizardData;
    /// <summary>
    /// The inverter whose range was last applied, so returning to the page keeps the user's port
    /// unless a different inverter is set.
    /// </summary>
    Inverter.IEthernetInverter _ethInverter;

    private IContainer components;
    private Label labelTitle;
    private NumericUpDown numericUpDownPort;
    private Label labelPort;

    public WizPageEthServerSettings(WizardData data, string stepName)
      : base(stepName)
    {
      this.InitializeComponent();
      this.InitializeToolTip();
      _wizardData = data;
      // Placeholder bounds until the page is first shown with an inverter.
      numericUpDownPort.Minimum = 1024;
      numericUpDownPort.Maximum = 65535;
    }

    void InitializeToolTip()
    {
      // Set up the ToolTip text for the port.
			toolTip.SetToolTip(this.numericUpDownPort, _rmMessage.GetString("strToolTipServerPort"));
    }

    private void WizPageEthServerSettings_VisibleChanged(object sender, EventArgs e)
    {
      if (this.Visible)
      {
        // The range and default are reset only when WizardData holds a different inverter object
        // than last time.
        var eth = _wizardData.Inverter as IEthernetInverter;
        if (_ethInverter != eth)
        {
          _ethInverter = eth;

          // Use the server port range of the inverter.
          numericUpDownPort.Minimum = eth.MinNetPort;
          numericUpDownPort.Maximum = eth.MaxNetPort;
          // Value is set after both bounds so the default is checked against the new range;
          // NumericUpDown throws if Value is outside Minimum..Maximum.
          numericUpDownPort.Value = eth.DefNetPort;
        }
      }
    }

    public override bool DoNext()
    {
      // A reserved-port error left by numericUpDownPort_ValueChanged blocks moving forward.
      if (this.HasError(numericUpDownPort))
      {
        return false;
      }

      return base.DoNext();
    }

    public override bool DoPrev()
    {
      return base.DoPrev();
    }

    public override void UpdateWizardData()
    {
      if (this.HasError(numericUpDownPort))
      {
        return;
      }

      // NumericUpDown is a popular control with a number of bugs, let's workaround one of them
      int port = (int)decimal.Round(numericUpDownPort.Value, 0, MidpointRounding.AwayFromZero);

      // Create the server parameter with the port.
			this._wizardData.EthServerParameter = new EthServerParam(port);
    }

    protected override void EnableNavBtns(bool enable)
    {
      base.EnableNavBtns(enable);
    }

    private void numericUpDownPort_ValueChanged(object sender, EventArgs e)
    {
      int port = (int) numericUpDownPort.Value;
      
      // Clearing the error and re-enabling navigation first lets a valid port undo an earlier
      // reserved-port state.
      this.ClearError(numericUpDownPort);

      this.EnableNavBtns(true);
      if (this.IsPortReserved(port))
      {
        this.SetError(numericUpDownPort, _rmMessage.GetString("strErrServerPort"));
        this.EnableNavBtns(false);
        return;
      }
    }

    /// <summary>
    /// Linear scan of EthModuleParamHandler.ServerPorts that returns true on the first match, or
    /// false for an empty list.
    /// </summary>
    bool IsPortReserved(int port)
    {
      for (int i = 0; i < EthModuleParamHandler.ServerPorts.Length; i++)
      {
        if(port == EthModuleParamHandler.ServerPorts[i])
          return true;
      }
      return false;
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
      ComponentResourceManager resources = new ComponentResourceManager(typeof(WizPageEthServerSettings));
      this.labelTitle = new Label();
      this.labelPort = new Label();
      this.numericUpDownPort = new NumericUpDown();
      this.panelPage.SuspendLayout();
      ((ISupportInitialize)this.errorProvider).BeginInit();
      this.panelBottom.SuspendLayout();
      ((ISupportInitialize)this.numericUpDownPort).BeginInit();
      this.SuspendLayout();
      // buttonCancel
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.errorProvider.SetError(this.buttonCancel, resources.GetString("buttonCancel.Error"));
      this.buttonCancel.FlatAppearance.BorderColor = Color.LightGray;
      this.buttonCancel.FlatAppearance.MouseDownBackColor = Color.FromArgb(204, 228, 247);
      this.buttonCancel.FlatAppearance.MouseOverBackColor = Color.FromArgb(229, 241, 251);
      this.errorProvider.SetIconAlignment(this.buttonCancel, (ErrorIconAlignment)resources.GetObject("buttonCancel.IconAlignment"));
      this.errorProvider.SetIconPadding(this.buttonCancel, (int)resources.GetObject("buttonCancel.IconPadding"));
      this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
      // panelPage
      resources.ApplyResources(this.panelPage, "panelPage");
      this.panelPage.Controls.Add(this.numericUpDownPort);
      this.panelPage.Controls.Add(this.labelPort);
      this.panelPage.Controls.Add(this.labelTitle);
      this.errorProvider.SetError(this.panelPage, resources.GetString("panelPage.Error"));
      this.errorProvider.SetIconAlignment(this.panelPage, (ErrorIconAlignment)resources.GetObject("panelPage.IconAlignment"));
      this.errorProvider.SetIconPadding(this.panelPage, (int)resources.GetObject("panelPage.IconPadding"));
      this.toolTip.SetToolTip(this.panelPage, resources.GetString("panelPage.ToolTip"));
      // errorProvider
      resources.ApplyResources(this.errorProvider, "errorProvider");
      // buttonNext
      resources.ApplyResources(this.buttonNext, "buttonNext");
      this.errorProvider.SetError(this.buttonNext, resources.GetString("buttonNext.Error"));
      this.buttonNext.FlatAppearance.BorderColor = Color.LightGray;
      this.buttonNext.FlatAppearance.MouseDownBackColor = Color.FromArgb(204, 228, 247);
      this.buttonNext.FlatAppearance.MouseOverBackColor = Color.FromArgb(229, 241, 251);
      this.errorProvider.SetIconAlignment(this.buttonNext, (ErrorIconAlignment)resources.GetObject("buttonNext.IconAlignment"));
      this.errorProvider.SetIconPadding(this.buttonNext, (int)resources.GetObject("buttonNext.IconPadding"));
      this.toolTip.SetToolTip(this.buttonNext, resources.GetString("buttonNext.ToolTip"));
      // buttonBack
      resources.ApplyResources(this.buttonBack, "buttonBack");
      this.errorProvider.SetError(this.buttonBack, resources.GetString("buttonBack.Error"));
      this.buttonBack.FlatAppearance.BorderColor = Color.LightGray;
      this.buttonBack.FlatAppearance.MouseDownBackColor = Color.FromArgb(204, 228, 247);
      this.buttonBack.FlatAppearance.MouseOverBackColor = Color.FromArgb(229, 241, 251);
      this.errorProvider.SetIconAlignment(this.buttonBack, (ErrorIconAlignment)resources.GetObject("buttonBack.IconAlignment"));
      this.errorProvider.SetIconPadding(this.buttonBack, (int)resources.GetObject("buttonBack.IconPadding"));
      this.toolTip.SetToolTip(this.buttonBack, resources.GetString("buttonBack.ToolTip"));
      // panelBottom
      resources.ApplyResources(this.panelBottom, "panelBottom");
      this.errorProvider.SetError(this.panelBottom, resources.GetString("panelBottom.Error"));
      this.errorProvider.SetIconAlignment(this.panelBottom, (ErrorIconAlignment)resources.GetObject("panelBottom.IconAlignment"));
      this.errorProvider.SetIconPadding(this.panelBottom, (int)resources.GetObject("panelBottom.IconPadding"));
      this.toolTip.SetToolTip(this.panelBottom, resources.GetString("panelBottom.ToolTip"));
      // labelTitle
      resources.ApplyResources(this.labelTitle, "labelTitle");
      this.errorProvider.SetError(this.labelTitle, resources.GetString("labelTitle.Error"));
      this.errorProvider.SetIconAlignment(this.labelTitle, (ErrorIconAlignment)resources.GetObject("labelTitle.IconAlignment"));
      this.errorProvider.SetIconPadding(this.labelTitle, (int)resources.GetObject("labelTitle.IconPadding"));
      this.labelTitle.Name = "labelTitle";
      this.toolTip.SetToolTip(this.labelTitle, resources.GetString("labelTitle.ToolTip"));
      // labelPort
      resources.ApplyResources(this.labelPort, "labelPort");
      this.errorProvider.SetError(this.labelPort, resources.GetString("labelPort.Error"));
      this.errorProvider.SetIconAlignment(this.labelPort, (ErrorIconAlignment)resources.GetObject("labelPort.IconAlignment"));
      this.errorProvider.SetIconPadding(this.labelPort, (int)resources.GetObject("labelPort.IconPadding"));
      this.labelPort.Name = "labelPort";
      this.toolTip.SetToolTip(this.labelPort, resources.GetString("labelPort.ToolTip"));
      // numericUpDownPort
      resources.ApplyResources(this.numericUpDownPort, "numericUpDownPort");
      this.errorProvider.SetError(this.numericUpDownPort, resources.GetString("numericUpDownPort.Error"));
      this.errorProvider.SetIconAlignment(this.numericUpDownPort, (ErrorIconAlignment)resources.GetObject("numericUpDownPort.IconAlignment"));
      this.errorProvider.SetIconPadding(this.numericUpDownPort, (int)resources.GetObject("numericUpDownPort.IconPadding"));
      this.numericUpDownPort.Name = "numericUpDownPort";
      this.toolTip.SetToolTip(this.numericUpDownPort, resources.GetString("numericUpDownPort.ToolTip"));
      this.numericUpDownPort.ValueChanged += new EventHandler(this.numericUpDownPort_ValueChanged);
      // WizPageEthServerSettings
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "WizPageEthServerSettings";
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.VisibleChanged += new EventHandler(this.WizPageEthServerSettings_VisibleChanged);
      this.panelPage.ResumeLayout(false);
      this.panelPage.PerformLayout();
      ((ISupportInitialize)this.errorProvider).EndInit();
      this.panelBottom.ResumeLayout(false);
      ((ISupportInitialize)this.numericUpDownPort).EndInit();
      this.ResumeLayout(false);
    }
  }
}
