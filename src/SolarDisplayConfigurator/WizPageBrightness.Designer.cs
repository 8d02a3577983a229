namespace SolarDisplayConfigurator
{
    partial class WizPageBrightness
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.CheckBox checkBoxBrightnessCtrl;
        private System.Windows.Forms.Label labelBrightness;
        private System.Windows.Forms.NumericUpDown numericUpDownBrightness;
        private System.Windows.Forms.Label labelUnitBrightness;
        private System.Windows.Forms.Button vistaButtonTestBrightness;
        private System.Windows.Forms.Label labelMinBrightness;
        private System.Windows.Forms.NumericUpDown numericUpDownMinBrightness;
        private System.Windows.Forms.Label labelUnitMinBrightness;
        private System.Windows.Forms.Button vistaButtonTestMinBrightness;
        private System.Windows.Forms.Label labelMaxBrightness;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxBrightness;
        private System.Windows.Forms.Label labelUnitMaxBrightness;
        private System.Windows.Forms.Button vistaButtonTestMaxBrightness;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The test dialog is not in components.
            if (disposing && _brightnessTestDlg != null)
            {
                _brightnessTestDlg.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageBrightness));
            this.labelTitle = new System.Windows.Forms.Label();
            this.checkBoxBrightnessCtrl = new System.Windows.Forms.CheckBox();
            this.labelBrightness = new System.Windows.Forms.Label();
            this.numericUpDownBrightness = new System.Windows.Forms.NumericUpDown();
            this.labelUnitBrightness = new System.Windows.Forms.Label();
            this.vistaButtonTestBrightness = new System.Windows.Forms.Button();
            this.labelMinBrightness = new System.Windows.Forms.Label();
            this.numericUpDownMinBrightness = new System.Windows.Forms.NumericUpDown();
            this.labelUnitMinBrightness = new System.Windows.Forms.Label();
            this.vistaButtonTestMinBrightness = new System.Windows.Forms.Button();
            this.labelMaxBrightness = new System.Windows.Forms.Label();
            this.numericUpDownMaxBrightness = new System.Windows.Forms.NumericUpDown();
            this.labelUnitMaxBrightness = new System.Windows.Forms.Label();
            this.vistaButtonTestMaxBrightness = new System.Windows.Forms.Button();
            this.panelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPage
            // 
            this.panelPage.Controls.Add(this.labelBrightness);
            this.panelPage.Controls.Add(this.numericUpDownBrightness);
            this.panelPage.Controls.Add(this.labelUnitBrightness);
            this.panelPage.Controls.Add(this.vistaButtonTestBrightness);
            this.panelPage.Controls.Add(this.labelMinBrightness);
            this.panelPage.Controls.Add(this.numericUpDownMinBrightness);
            this.panelPage.Controls.Add(this.labelUnitMinBrightness);
            this.panelPage.Controls.Add(this.vistaButtonTestMinBrightness);
            this.panelPage.Controls.Add(this.labelMaxBrightness);
            this.panelPage.Controls.Add(this.numericUpDownMaxBrightness);
            this.panelPage.Controls.Add(this.labelUnitMaxBrightness);
            this.panelPage.Controls.Add(this.vistaButtonTestMaxBrightness);
            this.panelPage.Controls.Add(this.checkBoxBrightnessCtrl);
            this.panelPage.Controls.Add(this.labelTitle);
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // checkBoxBrightnessCtrl
            // 
            resources.ApplyResources(this.checkBoxBrightnessCtrl, "checkBoxBrightnessCtrl");
            this.checkBoxBrightnessCtrl.Name = "checkBoxBrightnessCtrl";
            this.checkBoxBrightnessCtrl.UseVisualStyleBackColor = true;
            this.checkBoxBrightnessCtrl.CheckedChanged += new System.EventHandler(this.checkBoxBrightnessCtrl_CheckedChanged);
            // 
            // labelBrightness
            // 
            resources.ApplyResources(this.labelBrightness, "labelBrightness");
            this.labelBrightness.Name = "labelBrightness";
            // 
            // numericUpDownBrightness
            // 
            resources.ApplyResources(this.numericUpDownBrightness, "numericUpDownBrightness");
            this.numericUpDownBrightness.Name = "numericUpDownBrightness";
            this.numericUpDownBrightness.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // labelUnitBrightness
            // 
            resources.ApplyResources(this.labelUnitBrightness, "labelUnitBrightness");
            this.labelUnitBrightness.Name = "labelUnitBrightness";
            // 
            // vistaButtonTestBrightness
            // 
            resources.ApplyResources(this.vistaButtonTestBrightness, "vistaButtonTestBrightness");
            this.vistaButtonTestBrightness.BackColor = System.Drawing.Color.Transparent;
            this.vistaButtonTestBrightness.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.vistaButtonTestBrightness.Name = "vistaButtonTestBrightness";
            this.vistaButtonTestBrightness.UseVisualStyleBackColor = false;
            this.vistaButtonTestBrightness.Click += new System.EventHandler(this.vistaButtonTestBrightness_Click);
            this.vistaButtonTestBrightness.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.vistaButtonTestBrightness.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // labelMinBrightness
            // 
            resources.ApplyResources(this.labelMinBrightness, "labelMinBrightness");
            this.labelMinBrightness.Name = "labelMinBrightness";
            // 
            // numericUpDownMinBrightness
            // 
            resources.ApplyResources(this.numericUpDownMinBrightness, "numericUpDownMinBrightness");
            this.numericUpDownMinBrightness.Name = "numericUpDownMinBrightness";
            this.numericUpDownMinBrightness.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelUnitMinBrightness
            // 
            resources.ApplyResources(this.labelUnitMinBrightness, "labelUnitMinBrightness");
            this.labelUnitMinBrightness.Name = "labelUnitMinBrightness";
            // 
            // vistaButtonTestMinBrightness
            // 
            resources.ApplyResources(this.vistaButtonTestMinBrightness, "vistaButtonTestMinBrightness");
            this.vistaButtonTestMinBrightness.BackColor = System.Drawing.Color.Transparent;
            this.vistaButtonTestMinBrightness.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.vistaButtonTestMinBrightness.Name = "vistaButtonTestMinBrightness";
            this.vistaButtonTestMinBrightness.UseVisualStyleBackColor = false;
            this.vistaButtonTestMinBrightness.Click += new System.EventHandler(this.vistaButtonTestMinBrightness_Click);
            this.vistaButtonTestMinBrightness.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.vistaButtonTestMinBrightness.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // labelMaxBrightness
            // 
            resources.ApplyResources(this.labelMaxBrightness, "labelMaxBrightness");
            this.labelMaxBrightness.Name = "labelMaxBrightness";
            // 
            // numericUpDownMaxBrightness
            // 
            resources.ApplyResources(this.numericUpDownMaxBrightness, "numericUpDownMaxBrightness");
            this.numericUpDownMaxBrightness.Name = "numericUpDownMaxBrightness";
            this.numericUpDownMaxBrightness.Value = new decimal(new int[] { 75, 0, 0, 0 });
            // 
            // labelUnitMaxBrightness
            // 
            resources.ApplyResources(this.labelUnitMaxBrightness, "labelUnitMaxBrightness");
            this.labelUnitMaxBrightness.Name = "labelUnitMaxBrightness";
            // 
            // vistaButtonTestMaxBrightness
            // 
            resources.ApplyResources(this.vistaButtonTestMaxBrightness, "vistaButtonTestMaxBrightness");
            this.vistaButtonTestMaxBrightness.BackColor = System.Drawing.Color.Transparent;
            this.vistaButtonTestMaxBrightness.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.vistaButtonTestMaxBrightness.Name = "vistaButtonTestMaxBrightness";
            this.vistaButtonTestMaxBrightness.UseVisualStyleBackColor = false;
            this.vistaButtonTestMaxBrightness.Click += new System.EventHandler(this.vistaButtonTestMaxBrightness_Click);
            this.vistaButtonTestMaxBrightness.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.vistaButtonTestMaxBrightness.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // WizPageBrightness
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizPageBrightness";
            this.VisibleChanged += new System.EventHandler(this.WizPageBrightness_VisibleChanged);
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxBrightness)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
