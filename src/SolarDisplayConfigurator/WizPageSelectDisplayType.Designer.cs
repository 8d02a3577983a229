namespace SolarDisplayConfigurator
{
    partial class WizPageSelectDisplayType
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageSelectDisplayType));
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonNextDispType = new SolarDisplayConfiguratorBase.VistaButtonTest.VistaButton();
            this.buttonPrevDispType = new SolarDisplayConfiguratorBase.VistaButtonTest.VistaButton();
            this.pictureBoxDispType = new System.Windows.Forms.PictureBox();
            this.buttonExtDisplay = new SolarDisplayConfiguratorBase.VistaButtonTest.VistaButton();
            this.labelUserDisplay = new System.Windows.Forms.Label();
            this.panelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDispType)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.errorProvider.SetError(this.buttonCancel, resources.GetString("buttonCancel.Error"));
            this.errorProvider.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
            this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            // 
            // panelPage
            // 
            resources.ApplyResources(this.panelPage, "panelPage");
            this.panelPage.Controls.Add(this.labelUserDisplay);
            this.panelPage.Controls.Add(this.buttonExtDisplay);
            this.panelPage.Controls.Add(this.buttonPrevDispType);
            this.panelPage.Controls.Add(this.buttonNextDispType);
            this.panelPage.Controls.Add(this.pictureBoxDispType);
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
            this.errorProvider.SetIconAlignment(this.buttonNext, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonNext.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonNext, ((int)(resources.GetObject("buttonNext.IconPadding"))));
            this.toolTip.SetToolTip(this.buttonNext, resources.GetString("buttonNext.ToolTip"));
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.errorProvider.SetError(this.buttonBack, resources.GetString("buttonBack.Error"));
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
            // buttonNextDispType
            // 
            resources.ApplyResources(this.buttonNextDispType, "buttonNextDispType");
            this.buttonNextDispType.BackColor = System.Drawing.Color.Transparent;
            this.buttonNextDispType.BaseColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.buttonNextDispType, resources.GetString("buttonNextDispType.Error"));
            this.errorProvider.SetIconAlignment(this.buttonNextDispType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonNextDispType.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonNextDispType, ((int)(resources.GetObject("buttonNextDispType.IconPadding"))));
            this.buttonNextDispType.Image = global::SolarDisplayConfigurator.Properties.Resources.DownArrowOrange;
            this.buttonNextDispType.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonNextDispType.ImageSize = new System.Drawing.Size(20, 20);
            this.buttonNextDispType.Name = "buttonNextDispType";
            this.toolTip.SetToolTip(this.buttonNextDispType, resources.GetString("buttonNextDispType.ToolTip"));
            this.buttonNextDispType.Click += new System.EventHandler(this.buttonNextDispType_Click);
            // 
            // buttonPrevDispType
            // 
            resources.ApplyResources(this.buttonPrevDispType, "buttonPrevDispType");
            this.buttonPrevDispType.BackColor = System.Drawing.Color.Transparent;
            this.buttonPrevDispType.BaseColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.buttonPrevDispType, resources.GetString("buttonPrevDispType.Error"));
            this.errorProvider.SetIconAlignment(this.buttonPrevDispType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonPrevDispType.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonPrevDispType, ((int)(resources.GetObject("buttonPrevDispType.IconPadding"))));
            this.buttonPrevDispType.Image = global::SolarDisplayConfigurator.Properties.Resources.UpArrowOrange;
            this.buttonPrevDispType.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPrevDispType.ImageSize = new System.Drawing.Size(20, 20);
            this.buttonPrevDispType.Name = "buttonPrevDispType";
            this.toolTip.SetToolTip(this.buttonPrevDispType, resources.GetString("buttonPrevDispType.ToolTip"));
            this.buttonPrevDispType.Click += new System.EventHandler(this.buttonPrevDispType_Click);
            // 
            // pictureBoxDispType
            // 
            resources.ApplyResources(this.pictureBoxDispType, "pictureBoxDispType");
            this.errorProvider.SetError(this.pictureBoxDispType, resources.GetString("pictureBoxDispType.Error"));
            this.errorProvider.SetIconAlignment(this.pictureBoxDispType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBoxDispType.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.pictureBoxDispType, ((int)(resources.GetObject("pictureBoxDispType.IconPadding"))));
            this.pictureBoxDispType.Name = "pictureBoxDispType";
            this.pictureBoxDispType.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBoxDispType, resources.GetString("pictureBoxDispType.ToolTip"));
            // 
            // buttonExtDisplay
            // 
            resources.ApplyResources(this.buttonExtDisplay, "buttonExtDisplay");
            this.buttonExtDisplay.BackColor = System.Drawing.Color.Transparent;
            this.buttonExtDisplay.BaseColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.buttonExtDisplay, resources.GetString("buttonExtDisplay.Error"));
            this.errorProvider.SetIconAlignment(this.buttonExtDisplay, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonExtDisplay.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonExtDisplay, ((int)(resources.GetObject("buttonExtDisplay.IconPadding"))));
            this.buttonExtDisplay.Image = ((System.Drawing.Image)(resources.GetObject("buttonExtDisplay.Image")));
            this.buttonExtDisplay.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonExtDisplay.Name = "buttonExtDisplay";
            this.toolTip.SetToolTip(this.buttonExtDisplay, resources.GetString("buttonExtDisplay.ToolTip"));
            this.buttonExtDisplay.Click += new System.EventHandler(this.buttonExtDisplay_Click);
            // 
            // labelUserDisplay
            // 
            resources.ApplyResources(this.labelUserDisplay, "labelUserDisplay");
            this.errorProvider.SetError(this.labelUserDisplay, resources.GetString("labelUserDisplay.Error"));
            this.errorProvider.SetIconAlignment(this.labelUserDisplay, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelUserDisplay.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelUserDisplay, ((int)(resources.GetObject("labelUserDisplay.IconPadding"))));
            this.labelUserDisplay.Name = "labelUserDisplay";
            this.toolTip.SetToolTip(this.labelUserDisplay, resources.GetString("labelUserDisplay.ToolTip"));
            // 
            // WizPageSelectDisplayType
            // 
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = global::SolarDisplayConfigurator.Properties.Resources.SolDispConfigBackGnd;
            this.Name = "WizPageSelectDisplayType";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.VisibleChanged += new System.EventHandler(this.WizPageSelectDisplayType_VisibleChanged);
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDispType)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private SolarDisplayConfiguratorBase.VistaButtonTest.VistaButton buttonPrevDispType;
        private SolarDisplayConfiguratorBase.VistaButtonTest.VistaButton buttonNextDispType;
        private System.Windows.Forms.PictureBox pictureBoxDispType;
        private SolarDisplayConfiguratorBase.VistaButtonTest.VistaButton buttonExtDisplay;
        private System.Windows.Forms.Label labelUserDisplay;
    }
}
