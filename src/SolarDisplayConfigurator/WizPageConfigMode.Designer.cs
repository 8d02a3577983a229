namespace SolarDisplayConfigurator
{
  partial class WizPageConfigMode
  {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageConfigMode));
      this.labelTitle = new System.Windows.Forms.Label();
      this.radioButtonDefault = new System.Windows.Forms.RadioButton();
      this.radioButtonBrightness = new System.Windows.Forms.RadioButton();
      this.radioButtonExpert = new System.Windows.Forms.RadioButton();
      this.radioButtonGateway = new System.Windows.Forms.RadioButton();
      this.radioButtonDummy = new System.Windows.Forms.RadioButton();
      this.radioButtonReflection = new System.Windows.Forms.RadioButton();
      this.panelPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.panelBottom.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonCancel
      // 
      this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
      // 
      // panelPage
      // 
      this.panelPage.BackColor = System.Drawing.Color.White;
      this.panelPage.Controls.Add(this.radioButtonReflection);
      this.panelPage.Controls.Add(this.radioButtonDummy);
      this.panelPage.Controls.Add(this.radioButtonGateway);
      this.panelPage.Controls.Add(this.radioButtonExpert);
      this.panelPage.Controls.Add(this.radioButtonBrightness);
      this.panelPage.Controls.Add(this.radioButtonDefault);
      this.panelPage.Controls.Add(this.labelTitle);
      this.panelPage.VisibleChanged += new System.EventHandler(this.panelPage_VisibleChanged);
      this.panelPage.MouseEnter += new System.EventHandler(this.panelPage_MouseEnter);
      // 
      // buttonNext
      // 
      this.buttonNext.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.buttonNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.buttonNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
      // 
      // buttonBack
      // 
      this.buttonBack.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
      // 
      // labelTitle
      // 
      resources.ApplyResources(this.labelTitle, "labelTitle");
      this.labelTitle.Name = "labelTitle";
      // 
      // radioButtonDefault
      // 
      resources.ApplyResources(this.radioButtonDefault, "radioButtonDefault");
      this.radioButtonDefault.BackColor = System.Drawing.Color.White;
      this.radioButtonDefault.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.radioButtonDefault.FlatAppearance.BorderSize = 0;
      this.radioButtonDefault.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.radioButtonDefault.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.radioButtonDefault.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
      this.radioButtonDefault.ForeColor = System.Drawing.SystemColors.ControlText;
      this.radioButtonDefault.Image = global::SolarDisplayConfigurator.Properties.Resources.NumDisp_Blue_2;
      this.radioButtonDefault.Name = "radioButtonDefault";
      this.radioButtonDefault.TabStop = true;
      this.radioButtonDefault.UseVisualStyleBackColor = false;
      this.radioButtonDefault.CheckedChanged += new System.EventHandler(this.RadioConfigModeCheckChanged);
      this.radioButtonDefault.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radioButtonDefault_KeyDown);
      this.radioButtonDefault.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radioButtonDefault_KeyPress);
      this.radioButtonDefault.MouseEnter += new System.EventHandler(this.RadioConfigModeMouseEnter);
      this.radioButtonDefault.MouseLeave += new System.EventHandler(this.button_MouseLeave);
      // 
      // radioButtonBrightness
      // 
      resources.ApplyResources(this.radioButtonBrightness, "radioButtonBrightness");
      this.radioButtonBrightness.BackColor = System.Drawing.Color.Transparent;
      this.radioButtonBrightness.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.radioButtonBrightness.FlatAppearance.BorderSize = 0;
      this.radioButtonBrightness.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.radioButtonBrightness.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.radioButtonBrightness.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
      this.radioButtonBrightness.ForeColor = System.Drawing.SystemColors.ControlText;
      this.radioButtonBrightness.Image = global::SolarDisplayConfigurator.Properties.Resources.icons8_idee_40_50;
      this.radioButtonBrightness.Name = "radioButtonBrightness";
      this.radioButtonBrightness.TabStop = true;
      this.radioButtonBrightness.UseVisualStyleBackColor = true;
      this.radioButtonBrightness.CheckedChanged += new System.EventHandler(this.RadioConfigModeCheckChanged);
      this.radioButtonBrightness.MouseEnter += new System.EventHandler(this.RadioConfigModeMouseEnter);
      this.radioButtonBrightness.MouseLeave += new System.EventHandler(this.button_MouseLeave);
      // 
      // radioButtonExpert
      // 
      resources.ApplyResources(this.radioButtonExpert, "radioButtonExpert");
      this.radioButtonExpert.BackColor = System.Drawing.Color.Transparent;
      this.radioButtonExpert.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.radioButtonExpert.FlatAppearance.BorderSize = 0;
      this.radioButtonExpert.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.radioButtonExpert.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.radioButtonExpert.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
      this.radioButtonExpert.ForeColor = System.Drawing.SystemColors.ControlText;
      this.radioButtonExpert.Image = global::SolarDisplayConfigurator.Properties.Resources.icons8_support_40_50;
      this.radioButtonExpert.Name = "radioButtonExpert";
      this.radioButtonExpert.TabStop = true;
      this.radioButtonExpert.UseVisualStyleBackColor = true;
      this.radioButtonExpert.CheckedChanged += new System.EventHandler(this.RadioConfigModeCheckChanged);
      this.radioButtonExpert.MouseEnter += new System.EventHandler(this.RadioConfigModeMouseEnter);
      this.radioButtonExpert.MouseLeave += new System.EventHandler(this.button_MouseLeave);
      // 
      // radioButtonGateway
      // 
      resources.ApplyResources(this.radioButtonGateway, "radioButtonGateway");
      this.radioButtonGateway.BackColor = System.Drawing.Color.White;
      this.radioButtonGateway.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.radioButtonGateway.FlatAppearance.BorderSize = 0;
      this.radioButtonGateway.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.radioButtonGateway.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.radioButtonGateway.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
      this.radioButtonGateway.ForeColor = System.Drawing.SystemColors.ControlText;
      this.radioButtonGateway.Image = global::SolarDisplayConfigurator.Properties.Resources.icons8_router_40_50;
      this.radioButtonGateway.Name = "radioButtonGateway";
      this.radioButtonGateway.TabStop = true;
      this.radioButtonGateway.UseVisualStyleBackColor = false;
      this.radioButtonGateway.CheckedChanged += new System.EventHandler(this.RadioConfigModeCheckChanged);
      this.radioButtonGateway.MouseEnter += new System.EventHandler(this.RadioConfigModeMouseEnter);
      this.radioButtonGateway.MouseLeave += new System.EventHandler(this.button_MouseLeave);
      // 
      // radioButtonDummy
      // 
      resources.ApplyResources(this.radioButtonDummy, "radioButtonDummy");
      this.radioButtonDummy.Name = "radioButtonDummy";
      this.radioButtonDummy.TabStop = true;
      this.radioButtonDummy.UseVisualStyleBackColor = true;
      // 
      // radioButtonReflection
      // 
      resources.ApplyResources(this.radioButtonReflection, "radioButtonReflection");
      this.radioButtonReflection.BackColor = System.Drawing.Color.White;
      this.radioButtonReflection.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.radioButtonReflection.FlatAppearance.BorderSize = 0;
      this.radioButtonReflection.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.radioButtonReflection.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.radioButtonReflection.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
      this.radioButtonReflection.ForeColor = System.Drawing.SystemColors.ControlText;
      this.radioButtonReflection.Image = global::SolarDisplayConfigurator.Properties.Resources.NumDispReflection_Blue;
      this.radioButtonReflection.Name = "radioButtonReflection";
      this.radioButtonReflection.TabStop = true;
      this.radioButtonReflection.UseVisualStyleBackColor = false;
      this.radioButtonReflection.CheckedChanged += new System.EventHandler(this.RadioConfigModeCheckChanged);
      this.radioButtonReflection.MouseEnter += new System.EventHandler(this.RadioConfigModeMouseEnter);
      this.radioButtonReflection.MouseLeave += new System.EventHandler(this.button_MouseLeave);
      // 
      // WizPageConfigMode
      // 
      resources.ApplyResources(this, "$this");
      this.Name = "WizPageConfigMode";
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WizPageConfigMode_KeyDown);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WizPageConfigMode_KeyPress);
      this.panelPage.ResumeLayout(false);
      this.panelPage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.panelBottom.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Label labelTitle;
    private System.Windows.Forms.RadioButton radioButtonBrightness;
    private System.Windows.Forms.RadioButton radioButtonDefault;
    private System.Windows.Forms.RadioButton radioButtonExpert;
    private System.Windows.Forms.RadioButton radioButtonGateway;
    private System.Windows.Forms.RadioButton radioButtonDummy;
    private System.Windows.Forms.RadioButton radioButtonReflection;
  }
}
