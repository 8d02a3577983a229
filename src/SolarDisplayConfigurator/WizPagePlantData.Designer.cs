namespace SolarDisplayConfigurator
{
    partial class WizPagePlantData
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPagePlantData));
            this.labelTitle = new System.Windows.Forms.Label();
            this.comboBoxUnitEnergy = new System.Windows.Forms.ComboBox();
            this.textBoxEnergy = new System.Windows.Forms.TextBox();
            this.labelEnergy = new System.Windows.Forms.Label();
            this.comboBoxUnitPower = new System.Windows.Forms.ComboBox();
            this.textBoxPower = new System.Windows.Forms.TextBox();
            this.labelPower = new System.Windows.Forms.Label();
            this.panelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.errorProvider.SetError(this.buttonCancel, resources.GetString("buttonCancel.Error"));
            this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
            this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            // 
            // panelPage
            // 
            resources.ApplyResources(this.panelPage, "panelPage");
            this.panelPage.Controls.Add(this.comboBoxUnitEnergy);
            this.panelPage.Controls.Add(this.textBoxEnergy);
            this.panelPage.Controls.Add(this.labelEnergy);
            this.panelPage.Controls.Add(this.comboBoxUnitPower);
            this.panelPage.Controls.Add(this.textBoxPower);
            this.panelPage.Controls.Add(this.labelPower);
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
            this.buttonNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(this.buttonNext, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonNext.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonNext, ((int)(resources.GetObject("buttonNext.IconPadding"))));
            this.toolTip.SetToolTip(this.buttonNext, resources.GetString("buttonNext.ToolTip"));
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.errorProvider.SetError(this.buttonBack, resources.GetString("buttonBack.Error"));
            this.buttonBack.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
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
            // comboBoxUnitEnergy
            // 
            resources.ApplyResources(this.comboBoxUnitEnergy, "comboBoxUnitEnergy");
            this.comboBoxUnitEnergy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBoxUnitEnergy, resources.GetString("comboBoxUnitEnergy.Error"));
            this.comboBoxUnitEnergy.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBoxUnitEnergy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxUnitEnergy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBoxUnitEnergy, ((int)(resources.GetObject("comboBoxUnitEnergy.IconPadding"))));
            this.comboBoxUnitEnergy.Name = "comboBoxUnitEnergy";
            this.toolTip.SetToolTip(this.comboBoxUnitEnergy, resources.GetString("comboBoxUnitEnergy.ToolTip"));
            // 
            // textBoxEnergy
            // 
            resources.ApplyResources(this.textBoxEnergy, "textBoxEnergy");
            this.errorProvider.SetError(this.textBoxEnergy, resources.GetString("textBoxEnergy.Error"));
            this.errorProvider.SetIconAlignment(this.textBoxEnergy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxEnergy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxEnergy, ((int)(resources.GetObject("textBoxEnergy.IconPadding"))));
            this.textBoxEnergy.Name = "textBoxEnergy";
            this.toolTip.SetToolTip(this.textBoxEnergy, resources.GetString("textBoxEnergy.ToolTip"));
            this.textBoxEnergy.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxEnergy_Validating);
            // 
            // labelEnergy
            // 
            resources.ApplyResources(this.labelEnergy, "labelEnergy");
            this.errorProvider.SetError(this.labelEnergy, resources.GetString("labelEnergy.Error"));
            this.errorProvider.SetIconAlignment(this.labelEnergy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelEnergy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelEnergy, ((int)(resources.GetObject("labelEnergy.IconPadding"))));
            this.labelEnergy.Name = "labelEnergy";
            this.toolTip.SetToolTip(this.labelEnergy, resources.GetString("labelEnergy.ToolTip"));
            // 
            // comboBoxUnitPower
            // 
            resources.ApplyResources(this.comboBoxUnitPower, "comboBoxUnitPower");
            this.comboBoxUnitPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBoxUnitPower, resources.GetString("comboBoxUnitPower.Error"));
            this.comboBoxUnitPower.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBoxUnitPower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxUnitPower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBoxUnitPower, ((int)(resources.GetObject("comboBoxUnitPower.IconPadding"))));
            this.comboBoxUnitPower.Name = "comboBoxUnitPower";
            this.toolTip.SetToolTip(this.comboBoxUnitPower, resources.GetString("comboBoxUnitPower.ToolTip"));
            // 
            // textBoxPower
            // 
            resources.ApplyResources(this.textBoxPower, "textBoxPower");
            this.errorProvider.SetError(this.textBoxPower, resources.GetString("textBoxPower.Error"));
            this.errorProvider.SetIconAlignment(this.textBoxPower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxPower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxPower, ((int)(resources.GetObject("textBoxPower.IconPadding"))));
            this.textBoxPower.Name = "textBoxPower";
            this.toolTip.SetToolTip(this.textBoxPower, resources.GetString("textBoxPower.ToolTip"));
            this.textBoxPower.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPower_Validating);
            // 
            // labelPower
            // 
            resources.ApplyResources(this.labelPower, "labelPower");
            this.errorProvider.SetError(this.labelPower, resources.GetString("labelPower.Error"));
            this.errorProvider.SetIconAlignment(this.labelPower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelPower, ((int)(resources.GetObject("labelPower.IconPadding"))));
            this.labelPower.Name = "labelPower";
            this.toolTip.SetToolTip(this.labelPower, resources.GetString("labelPower.ToolTip"));
            // 
            // WizPagePlantData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizPagePlantData";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.VisibleChanged += new System.EventHandler(this.WizPagePlantData_VisibleChanged);
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ComboBox comboBoxUnitEnergy;
        private System.Windows.Forms.TextBox textBoxEnergy;
        private System.Windows.Forms.Label labelEnergy;
        private System.Windows.Forms.ComboBox comboBoxUnitPower;
        private System.Windows.Forms.TextBox textBoxPower;
        private System.Windows.Forms.Label labelPower;
    }
}
