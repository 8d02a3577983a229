namespace SolarDisplayConfigurator
{
    partial class WizPagePowerSavingMode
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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(SolarDisplayConfigurator.WizPagePowerSavingMode));
            this.labelTitle = new global::System.Windows.Forms.Label();
            this.checkBoxEnablePowerSaving = new global::System.Windows.Forms.CheckBox();
            this.labelStartTime = new global::System.Windows.Forms.Label();
            this.labelEndTime = new global::System.Windows.Forms.Label();
            this.dateTimeStartTime = new global::System.Windows.Forms.DateTimePicker();
            this.dateTimeEndTime = new global::System.Windows.Forms.DateTimePicker();
            this.labelHeader = new global::System.Windows.Forms.Label();
            this.labelStartTime_2 = new global::System.Windows.Forms.Label();
            this.labelEndTime_2 = new global::System.Windows.Forms.Label();
            this.labelNextDay = new global::System.Windows.Forms.Label();
            this.pictureBoxPowerSaving = new global::System.Windows.Forms.PictureBox();
            base.panelPage.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.errorProvider).BeginInit();
            base.panelBottom.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.pictureBoxPowerSaving).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(base.buttonCancel, "buttonCancel");
            this.errorProvider.SetError(base.buttonCancel, resources.GetString("buttonCancel.Error"));
            base.buttonCancel.FlatAppearance.BorderColor = global::System.Drawing.Color.LightGray;
            base.buttonCancel.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            base.buttonCancel.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(base.buttonCancel, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
            this.errorProvider.SetIconPadding(base.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
            this.toolTip.SetToolTip(base.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            resources.ApplyResources(base.panelPage, "panelPage");
            base.panelPage.Controls.Add(this.pictureBoxPowerSaving);
            base.panelPage.Controls.Add(this.labelNextDay);
            base.panelPage.Controls.Add(this.labelEndTime_2);
            base.panelPage.Controls.Add(this.labelStartTime_2);
            base.panelPage.Controls.Add(this.labelHeader);
            base.panelPage.Controls.Add(this.dateTimeEndTime);
            base.panelPage.Controls.Add(this.dateTimeStartTime);
            base.panelPage.Controls.Add(this.labelEndTime);
            base.panelPage.Controls.Add(this.labelStartTime);
            base.panelPage.Controls.Add(this.checkBoxEnablePowerSaving);
            base.panelPage.Controls.Add(this.labelTitle);
            this.errorProvider.SetError(base.panelPage, resources.GetString("panelPage.Error"));
            this.errorProvider.SetIconAlignment(base.panelPage, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelPage.IconAlignment"))));
            this.errorProvider.SetIconPadding(base.panelPage, ((int)(resources.GetObject("panelPage.IconPadding"))));
            this.toolTip.SetToolTip(base.panelPage, resources.GetString("panelPage.ToolTip"));
            resources.ApplyResources(this.errorProvider, "errorProvider");
            resources.ApplyResources(base.buttonNext, "buttonNext");
            this.errorProvider.SetError(base.buttonNext, resources.GetString("buttonNext.Error"));
            base.buttonNext.FlatAppearance.BorderColor = global::System.Drawing.Color.LightGray;
            base.buttonNext.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            base.buttonNext.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(base.buttonNext, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonNext.IconAlignment"))));
            this.errorProvider.SetIconPadding(base.buttonNext, ((int)(resources.GetObject("buttonNext.IconPadding"))));
            this.toolTip.SetToolTip(base.buttonNext, resources.GetString("buttonNext.ToolTip"));
            resources.ApplyResources(base.buttonBack, "buttonBack");
            this.errorProvider.SetError(base.buttonBack, resources.GetString("buttonBack.Error"));
            base.buttonBack.FlatAppearance.BorderColor = global::System.Drawing.Color.LightGray;
            base.buttonBack.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            base.buttonBack.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(base.buttonBack, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonBack.IconAlignment"))));
            this.errorProvider.SetIconPadding(base.buttonBack, ((int)(resources.GetObject("buttonBack.IconPadding"))));
            this.toolTip.SetToolTip(base.buttonBack, resources.GetString("buttonBack.ToolTip"));
            resources.ApplyResources(base.panelBottom, "panelBottom");
            this.errorProvider.SetError(base.panelBottom, resources.GetString("panelBottom.Error"));
            this.errorProvider.SetIconAlignment(base.panelBottom, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelBottom.IconAlignment"))));
            this.errorProvider.SetIconPadding(base.panelBottom, ((int)(resources.GetObject("panelBottom.IconPadding"))));
            this.toolTip.SetToolTip(base.panelBottom, resources.GetString("panelBottom.ToolTip"));
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.errorProvider.SetError(this.labelTitle, resources.GetString("labelTitle.Error"));
            this.errorProvider.SetIconAlignment(this.labelTitle, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelTitle.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelTitle, ((int)(resources.GetObject("labelTitle.IconPadding"))));
            this.labelTitle.Name = "labelTitle";
            this.toolTip.SetToolTip(this.labelTitle, resources.GetString("labelTitle.ToolTip"));
            resources.ApplyResources(this.checkBoxEnablePowerSaving, "checkBoxEnablePowerSaving");
            this.errorProvider.SetError(this.checkBoxEnablePowerSaving, resources.GetString("checkBoxEnablePowerSaving.Error"));
            this.errorProvider.SetIconAlignment(this.checkBoxEnablePowerSaving, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxEnablePowerSaving.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.checkBoxEnablePowerSaving, ((int)(resources.GetObject("checkBoxEnablePowerSaving.IconPadding"))));
            this.checkBoxEnablePowerSaving.Name = "checkBoxEnablePowerSaving";
            this.toolTip.SetToolTip(this.checkBoxEnablePowerSaving, resources.GetString("checkBoxEnablePowerSaving.ToolTip"));
            this.checkBoxEnablePowerSaving.UseVisualStyleBackColor = true;
            this.checkBoxEnablePowerSaving.CheckedChanged += new global::System.EventHandler(this.checkBoxEnablePowerSaving_CheckedChanged);
            resources.ApplyResources(this.labelStartTime, "labelStartTime");
            this.errorProvider.SetError(this.labelStartTime, resources.GetString("labelStartTime.Error"));
            this.errorProvider.SetIconAlignment(this.labelStartTime, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelStartTime.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelStartTime, ((int)(resources.GetObject("labelStartTime.IconPadding"))));
            this.labelStartTime.Name = "labelStartTime";
            this.toolTip.SetToolTip(this.labelStartTime, resources.GetString("labelStartTime.ToolTip"));
            resources.ApplyResources(this.labelEndTime, "labelEndTime");
            this.errorProvider.SetError(this.labelEndTime, resources.GetString("labelEndTime.Error"));
            this.errorProvider.SetIconAlignment(this.labelEndTime, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelEndTime.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelEndTime, ((int)(resources.GetObject("labelEndTime.IconPadding"))));
            this.labelEndTime.Name = "labelEndTime";
            this.toolTip.SetToolTip(this.labelEndTime, resources.GetString("labelEndTime.ToolTip"));
            resources.ApplyResources(this.dateTimeStartTime, "dateTimeStartTime");
            this.errorProvider.SetError(this.dateTimeStartTime, resources.GetString("dateTimeStartTime.Error"));
            this.dateTimeStartTime.Format = global::System.Windows.Forms.DateTimePickerFormat.Time;
            this.errorProvider.SetIconAlignment(this.dateTimeStartTime, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dateTimeStartTime.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dateTimeStartTime, ((int)(resources.GetObject("dateTimeStartTime.IconPadding"))));
            this.dateTimeStartTime.Name = "dateTimeStartTime";
            this.dateTimeStartTime.ShowUpDown = true;
            this.toolTip.SetToolTip(this.dateTimeStartTime, resources.GetString("dateTimeStartTime.ToolTip"));
            this.dateTimeStartTime.ValueChanged += new global::System.EventHandler(this.dateTimeStartTime_ValueChanged);
            resources.ApplyResources(this.dateTimeEndTime, "dateTimeEndTime");
            this.errorProvider.SetError(this.dateTimeEndTime, resources.GetString("dateTimeEndTime.Error"));
            this.dateTimeEndTime.Format = global::System.Windows.Forms.DateTimePickerFormat.Time;
            this.errorProvider.SetIconAlignment(this.dateTimeEndTime, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dateTimeEndTime.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dateTimeEndTime, ((int)(resources.GetObject("dateTimeEndTime.IconPadding"))));
            this.dateTimeEndTime.Name = "dateTimeEndTime";
            this.dateTimeEndTime.ShowUpDown = true;
            this.toolTip.SetToolTip(this.dateTimeEndTime, resources.GetString("dateTimeEndTime.ToolTip"));
            this.dateTimeEndTime.ValueChanged += new global::System.EventHandler(this.dateTimeEndTime_ValueChanged);
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.errorProvider.SetError(this.labelHeader, resources.GetString("labelHeader.Error"));
            this.errorProvider.SetIconAlignment(this.labelHeader, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelHeader.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelHeader, ((int)(resources.GetObject("labelHeader.IconPadding"))));
            this.labelHeader.Name = "labelHeader";
            this.toolTip.SetToolTip(this.labelHeader, resources.GetString("labelHeader.ToolTip"));
            resources.ApplyResources(this.labelStartTime_2, "labelStartTime_2");
            this.errorProvider.SetError(this.labelStartTime_2, resources.GetString("labelStartTime_2.Error"));
            this.errorProvider.SetIconAlignment(this.labelStartTime_2, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelStartTime_2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelStartTime_2, ((int)(resources.GetObject("labelStartTime_2.IconPadding"))));
            this.labelStartTime_2.Name = "labelStartTime_2";
            this.toolTip.SetToolTip(this.labelStartTime_2, resources.GetString("labelStartTime_2.ToolTip"));
            resources.ApplyResources(this.labelEndTime_2, "labelEndTime_2");
            this.errorProvider.SetError(this.labelEndTime_2, resources.GetString("labelEndTime_2.Error"));
            this.errorProvider.SetIconAlignment(this.labelEndTime_2, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelEndTime_2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelEndTime_2, ((int)(resources.GetObject("labelEndTime_2.IconPadding"))));
            this.labelEndTime_2.Name = "labelEndTime_2";
            this.toolTip.SetToolTip(this.labelEndTime_2, resources.GetString("labelEndTime_2.ToolTip"));
            resources.ApplyResources(this.labelNextDay, "labelNextDay");
            this.errorProvider.SetError(this.labelNextDay, resources.GetString("labelNextDay.Error"));
            this.errorProvider.SetIconAlignment(this.labelNextDay, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelNextDay.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelNextDay, ((int)(resources.GetObject("labelNextDay.IconPadding"))));
            this.labelNextDay.Name = "labelNextDay";
            this.toolTip.SetToolTip(this.labelNextDay, resources.GetString("labelNextDay.ToolTip"));
            resources.ApplyResources(this.pictureBoxPowerSaving, "pictureBoxPowerSaving");
            this.pictureBoxPowerSaving.BackgroundImage = global::SolarDisplayConfigurator.Properties.Resources.PowerSavingMode_Blue;
            this.errorProvider.SetError(this.pictureBoxPowerSaving, resources.GetString("pictureBoxPowerSaving.Error"));
            this.errorProvider.SetIconAlignment(this.pictureBoxPowerSaving, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBoxPowerSaving.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.pictureBoxPowerSaving, ((int)(resources.GetObject("pictureBoxPowerSaving.IconPadding"))));
            this.pictureBoxPowerSaving.Name = "pictureBoxPowerSaving";
            this.pictureBoxPowerSaving.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBoxPowerSaving, resources.GetString("pictureBoxPowerSaving.ToolTip"));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizPagePowerSavingMode";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.VisibleChanged += new global::System.EventHandler(this.WizPagePowerSavingMode_VisibleChanged);
            base.panelPage.ResumeLayout(false);
            base.panelPage.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            base.panelBottom.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBoxPowerSaving)).EndInit();
            base.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.CheckBox checkBoxEnablePowerSaving;
        private System.Windows.Forms.DateTimePicker dateTimeStartTime;
        private System.Windows.Forms.Label labelEndTime;
        private System.Windows.Forms.Label labelStartTime;
        private System.Windows.Forms.DateTimePicker dateTimeEndTime;
        private System.Windows.Forms.Label labelNextDay;
        private System.Windows.Forms.Label labelEndTime_2;
        private System.Windows.Forms.Label labelStartTime_2;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.PictureBox pictureBoxPowerSaving;
    }
}
