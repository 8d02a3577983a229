namespace SolarDisplayConfigurator
{
    partial class WizPageSelectEthInverter
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelInverter;
        private System.Windows.Forms.ComboBox comboBoxInverter;
        private System.Windows.Forms.Label labelSolarProtocol;
        private System.Windows.Forms.ComboBox comboBoxSolarProtocol;
        private System.Windows.Forms.Label labelInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageSelectEthInverter));
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelInverter = new System.Windows.Forms.Label();
            this.comboBoxInverter = new System.Windows.Forms.ComboBox();
            this.labelSolarProtocol = new System.Windows.Forms.Label();
            this.comboBoxSolarProtocol = new System.Windows.Forms.ComboBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.panelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPage
            // 
            this.panelPage.Controls.Add(this.labelInfo);
            this.panelPage.Controls.Add(this.comboBoxSolarProtocol);
            this.panelPage.Controls.Add(this.labelSolarProtocol);
            this.panelPage.Controls.Add(this.comboBoxInverter);
            this.panelPage.Controls.Add(this.labelInverter);
            this.panelPage.Controls.Add(this.labelTitle);
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // labelInverter
            // 
            resources.ApplyResources(this.labelInverter, "labelInverter");
            this.labelInverter.Name = "labelInverter";
            // 
            // comboBoxInverter
            // 
            resources.ApplyResources(this.comboBoxInverter, "comboBoxInverter");
            this.comboBoxInverter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInverter.FormattingEnabled = true;
            this.comboBoxInverter.Name = "comboBoxInverter";
            this.comboBoxInverter.SelectedIndexChanged += new System.EventHandler(this.comboBoxInverter_SelectedIndexChanged);
            // 
            // labelSolarProtocol
            // 
            resources.ApplyResources(this.labelSolarProtocol, "labelSolarProtocol");
            this.labelSolarProtocol.Name = "labelSolarProtocol";
            // 
            // comboBoxSolarProtocol
            // 
            resources.ApplyResources(this.comboBoxSolarProtocol, "comboBoxSolarProtocol");
            this.comboBoxSolarProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSolarProtocol.FormattingEnabled = true;
            this.comboBoxSolarProtocol.Name = "comboBoxSolarProtocol";
            this.comboBoxSolarProtocol.SelectedIndexChanged += new System.EventHandler(this.comboBoxSolarProtocol_SelectedIndexChanged);
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Name = "labelInfo";
            // 
            // WizPageSelectEthInverter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizPageSelectEthInverter";
            this.VisibleChanged += new System.EventHandler(this.WizPageSelectEthInverter_VisibleChanged);
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
