/*
 * A wizard page that loads two equivalent factors from the shared wizard data into numeric
 * spinners, lets the user edit them and writes them back. Each time the page is shown, it reloads
 * both factors. It then enables each factor's label, unit label and spinner according to whether
 * the display type defines the matching measured variable. UpdateWizardData copies both spinner
 * values back into the general parameters, and DoNext lets the wizard advance without any check.
 */
using System;
using System.Windows.Forms;
using DALNOVAN.Measurement;
using SolarDisplayConfiguratorBase;

namespace SolarDisplayConfigurator
{
    public class WizPageEtotEquivalentSettings : WizardPageBase
    {
        private WizardData _wizardData;

        private System.ComponentModel.IContainer components;
        private Label labelTitle;
        private Label labelEtotEquivalentFactor1Unit;
        private NumericUpDown numericUpDownEtotEquivalentFactor1;
        private Label labelEtotEquivalentFactor1;
        private Label labelEtotEquivalentFactor2Unit;
        private NumericUpDown numericUpDownEtotEquivalentFactor2;
        private Label labelEtotEquivalentFactor2;
        private Label labelHeader;

        #region FormCreation

        public WizPageEtotEquivalentSettings(WizardData data, string stepName)
            : base(stepName)
        {
            InitializeComponent();

            InitializeToolTip();

            _wizardData = data;
        }

        private void InitializeToolTip()
        {
        }

        /// <summary>
        /// Wired to VisibleChanged in InitializeComponent, so it fires on both show and hide; only
        /// showing refreshes the controls, so edits not yet saved through UpdateWizardData are
        /// replaced by the stored factors on every visit.
        /// </summary>
        private void WizPageEtotEquivalentSettings_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {              
                // Assigning a Value outside the spinner's Minimum to Maximum range throws
                // ArgumentOutOfRangeException, so stored factors must fit the limits set in
                // InitializeComponent.
                numericUpDownEtotEquivalentFactor1.Value = _wizardData.GeneralParameter.EtotEquivalentFactor_1;
                numericUpDownEtotEquivalentFactor2.Value = _wizardData.GeneralParameter.EtotEquivalentFactor_2;

                // A non-null result means the display type carries this variable; otherwise the
                // factor's controls are greyed out but still hold the loaded value.
                bool etot_equ_1 = _wizardData.DisplayType.GetVariable(MeasuredVariableType.EtotEquivalent_1) != null;
                bool etot_equ_2 = _wizardData.DisplayType.GetVariable(MeasuredVariableType.EtotEquivalent_2) != null;

                labelEtotEquivalentFactor1.Enabled = etot_equ_1;
                labelEtotEquivalentFactor1Unit.Enabled = etot_equ_1;
                numericUpDownEtotEquivalentFactor1.Enabled = etot_equ_1;

                labelEtotEquivalentFactor2.Enabled = etot_equ_2;
                labelEtotEquivalentFactor2Unit.Enabled = etot_equ_2;
                numericUpDownEtotEquivalentFactor2.Enabled = etot_equ_2;
            }
        }
        #endregion

        // click on Next Button                                                       
        public override bool DoNext()
        {    
            // Nothing is validated or stored here; the factors reach the wizard data only through
            // UpdateWizardData.
            return true;
        }

        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        public override void UpdateWizardData()
        {
            // Both spinners are copied even when disabled; a disabled spinner cannot be edited and
            // still holds the value loaded on show, so its factor is written back unchanged.
            _wizardData.GeneralParameter.EtotEquivalentFactor_1 = numericUpDownEtotEquivalentFactor1.Value;
            _wizardData.GeneralParameter.EtotEquivalentFactor_2 = numericUpDownEtotEquivalentFactor2.Value;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check keeps Dispose from
            // throwing while base.Dispose still runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageEtotEquivalentSettings));
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelEtotEquivalentFactor1Unit = new System.Windows.Forms.Label();
            this.numericUpDownEtotEquivalentFactor1 = new System.Windows.Forms.NumericUpDown();
            this.labelEtotEquivalentFactor1 = new System.Windows.Forms.Label();
            this.labelEtotEquivalentFactor2Unit = new System.Windows.Forms.Label();
            this.numericUpDownEtotEquivalentFactor2 = new System.Windows.Forms.NumericUpDown();
            this.labelEtotEquivalentFactor2 = new System.Windows.Forms.Label();
            this.labelHeader = new System.Windows.Forms.Label();
            this.panelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEtotEquivalentFactor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEtotEquivalentFactor2)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.errorProvider.SetError(this.buttonCancel, resources.GetString("buttonCancel.Error"));
            this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
            this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
            this.errorProvider.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
            this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            // 
            // panelPage
            // 
            resources.ApplyResources(this.panelPage, "panelPage");
            this.panelPage.Controls.Add(this.labelHeader);
            this.panelPage.Controls.Add(this.labelEtotEquivalentFactor2Unit);
            this.panelPage.Controls.Add(this.numericUpDownEtotEquivalentFactor2);
            this.panelPage.Controls.Add(this.labelEtotEquivalentFactor2);
            this.panelPage.Controls.Add(this.labelEtotEquivalentFactor1Unit);
            this.panelPage.Controls.Add(this.numericUpDownEtotEquivalentFactor1);
            this.panelPage.Controls.Add(this.labelEtotEquivalentFactor1);
            this.panelPage.Controls.Add(this.labelTitle);
            this.errorProvider.SetError(this.panelPage, resources.GetString("panelPage.Error"));
            this.errorProvider.SetIconAlignment(this.panelPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelPage.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panelPage, ((int)(resources.GetObject("panelPage.IconPadding"))));
            this.toolTip.SetToolTip(this.panelPage, resources.GetString("panelPage.ToolTip"));
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.errorProvider.SetError(this.buttonNext, resources.GetString("buttonNext.Error"));
            this.buttonNext.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
            this.buttonNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
            this.errorProvider.SetIconAlignment(this.buttonNext, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonNext.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonNext, ((int)(resources.GetObject("buttonNext.IconPadding"))));
            this.toolTip.SetToolTip(this.buttonNext, resources.GetString("buttonNext.ToolTip"));
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.errorProvider.SetError(this.buttonBack, resources.GetString("buttonBack.Error"));
            this.buttonBack.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
            this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
            this.errorProvider.SetIconAlignment(this.buttonBack, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonBack.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonBack, ((int)(resources.GetObject("buttonBack.IconPadding"))));
            this.toolTip.SetToolTip(this.buttonBack, resources.GetString("buttonBack.ToolTip"));
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.errorProvider.SetError(this.panelBottom, resources.GetString("panelBottom.Error"));
            this.errorProvider.SetIconAlignment(this.panelBottom, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelBottom.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panelBottom, ((int)(resources.GetObject("panelBottom.IconPadding"))));
            this.toolTip.SetToolTip(this.panelBottom, resources.GetString("panelBottom.ToolTip"));
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.errorProvider.SetError(this.labelTitle, resources.GetString("labelTitle.Error"));
            this.errorProvider.SetIconAlignment(this.labelTitle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelTitle.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelTitle, ((int)(resources.GetObject("labelTitle.IconPadding"))));
            this.labelTitle.Name = "labelTitle";
            this.toolTip.SetToolTip(this.labelTitle, resources.GetString("labelTitle.ToolTip"));
            // 
            // labelEtotEquivalentFactor1Unit
            // 
            resources.ApplyResources(this.labelEtotEquivalentFactor1Unit, "labelEtotEquivalentFactor1Unit");
            this.errorProvider.SetError(this.labelEtotEquivalentFactor1Unit, resources.GetString("labelEtotEquivalentFactor1Unit.Error"));
            this.errorProvider.SetIconAlignment(this.labelEtotEquivalentFactor1Unit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelEtotEquivalentFactor1Unit.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelEtotEquivalentFactor1Unit, ((int)(resources.GetObject("labelEtotEquivalentFactor1Unit.IconPadding"))));
            this.labelEtotEquivalentFactor1Unit.Name = "labelEtotEquivalentFactor1Unit";
            this.toolTip.SetToolTip(this.labelEtotEquivalentFactor1Unit, resources.GetString("labelEtotEquivalentFactor1Unit.ToolTip"));
            // 
            // numericUpDownEtotEquivalentFactor1
            // 
            resources.ApplyResources(this.numericUpDownEtotEquivalentFactor1, "numericUpDownEtotEquivalentFactor1");
            this.numericUpDownEtotEquivalentFactor1.DecimalPlaces = 6;
            this.errorProvider.SetError(this.numericUpDownEtotEquivalentFactor1, resources.GetString("numericUpDownEtotEquivalentFactor1.Error"));
            this.errorProvider.SetIconAlignment(this.numericUpDownEtotEquivalentFactor1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDownEtotEquivalentFactor1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numericUpDownEtotEquivalentFactor1, ((int)(resources.GetObject("numericUpDownEtotEquivalentFactor1.IconPadding"))));
            this.numericUpDownEtotEquivalentFactor1.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numericUpDownEtotEquivalentFactor1.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.numericUpDownEtotEquivalentFactor1.Name = "numericUpDownEtotEquivalentFactor1";
            this.toolTip.SetToolTip(this.numericUpDownEtotEquivalentFactor1, resources.GetString("numericUpDownEtotEquivalentFactor1.ToolTip"));
            // 
            // labelEtotEquivalentFactor1
            // 
            resources.ApplyResources(this.labelEtotEquivalentFactor1, "labelEtotEquivalentFactor1");
            this.errorProvider.SetError(this.labelEtotEquivalentFactor1, resources.GetString("labelEtotEquivalentFactor1.Error"));
            this.errorProvider.SetIconAlignment(this.labelEtotEquivalentFactor1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelEtotEquivalentFactor1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelEtotEquivalentFactor1, ((int)(resources.GetObject("labelEtotEquivalentFactor1.IconPadding"))));
            this.labelEtotEquivalentFactor1.Name = "labelEtotEquivalentFactor1";
            this.toolTip.SetToolTip(this.labelEtotEquivalentFactor1, resources.GetString("labelEtotEquivalentFactor1.ToolTip"));
            // 
            // labelEtotEquivalentFactor2Unit
            // 
            resources.ApplyResources(this.labelEtotEquivalentFactor2Unit, "labelEtotEquivalentFactor2Unit");
            this.errorProvider.SetError(this.labelEtotEquivalentFactor2Unit, resources.GetString("labelEtotEquivalentFactor2Unit.Error"));
            this.errorProvider.SetIconAlignment(this.labelEtotEquivalentFactor2Unit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelEtotEquivalentFactor2Unit.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelEtotEquivalentFactor2Unit, ((int)(resources.GetObject("labelEtotEquivalentFactor2Unit.IconPadding"))));
            this.labelEtotEquivalentFactor2Unit.Name = "labelEtotEquivalentFactor2Unit";
            this.toolTip.SetToolTip(this.labelEtotEquivalentFactor2Unit, resources.GetString("labelEtotEquivalentFactor2Unit.ToolTip"));
            // 
            // numericUpDownEtotEquivalentFactor2
            // 
            resources.ApplyResources(this.numericUpDownEtotEquivalentFactor2, "numericUpDownEtotEquivalentFactor2");
            this.numericUpDownEtotEquivalentFactor2.DecimalPlaces = 6;
            this.errorProvider.SetError(this.numericUpDownEtotEquivalentFactor2, resources.GetString("numericUpDownEtotEquivalentFactor2.Error"));
            this.errorProvider.SetIconAlignment(this.numericUpDownEtotEquivalentFactor2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDownEtotEquivalentFactor2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numericUpDownEtotEquivalentFactor2, ((int)(resources.GetObject("numericUpDownEtotEquivalentFactor2.IconPadding"))));
            this.numericUpDownEtotEquivalentFactor2.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numericUpDownEtotEquivalentFactor2.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.numericUpDownEtotEquivalentFactor2.Name = "numericUpDownEtotEquivalentFactor2";
            this.toolTip.SetToolTip(this.numericUpDownEtotEquivalentFactor2, resources.GetString("numericUpDownEtotEquivalentFactor2.ToolTip"));
            // 
            // labelEtotEquivalentFactor2
            // 
            resources.ApplyResources(this.labelEtotEquivalentFactor2, "labelEtotEquivalentFactor2");
            this.errorProvider.SetError(this.labelEtotEquivalentFactor2, resources.GetString("labelEtotEquivalentFactor2.Error"));
            this.errorProvider.SetIconAlignment(this.labelEtotEquivalentFactor2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelEtotEquivalentFactor2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelEtotEquivalentFactor2, ((int)(resources.GetObject("labelEtotEquivalentFactor2.IconPadding"))));
            this.labelEtotEquivalentFactor2.Name = "labelEtotEquivalentFactor2";
            this.toolTip.SetToolTip(this.labelEtotEquivalentFactor2, resources.GetString("labelEtotEquivalentFactor2.ToolTip"));
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.errorProvider.SetError(this.labelHeader, resources.GetString("labelHeader.Error"));
            this.errorProvider.SetIconAlignment(this.labelHeader, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelHeader.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelHeader, ((int)(resources.GetObject("labelHeader.IconPadding"))));
            this.labelHeader.Name = "labelHeader";
            this.toolTip.SetToolTip(this.labelHeader, resources.GetString("labelHeader.ToolTip"));
            // 
            // WizPageEtotEquivalentSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizPageEtotEquivalentSettings";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.VisibleChanged += new System.EventHandler(this.WizPageEtotEquivalentSettings_VisibleChanged);
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEtotEquivalentFactor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEtotEquivalentFactor2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
