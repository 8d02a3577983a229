namespace SolarDisplayConfigurator
{
    partial class WizPageXCBoardParameter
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageXCBoardParameter));
            this.labelTitle = new System.Windows.Forms.Label();
            this.listBoxNewXCParam = new System.Windows.Forms.ListBox();
            this.comboBoxXCParam = new System.Windows.Forms.ComboBox();
            this.textBoxNewXCParam = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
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
            this.panelPage.Controls.Add(this.buttonExport);
            this.panelPage.Controls.Add(this.buttonDelete);
            this.panelPage.Controls.Add(this.buttonAdd);
            this.panelPage.Controls.Add(this.textBoxNewXCParam);
            this.panelPage.Controls.Add(this.comboBoxXCParam);
            this.panelPage.Controls.Add(this.listBoxNewXCParam);
            this.panelPage.Controls.Add(this.labelTitle);
            this.errorProvider.SetError(this.panelPage, resources.GetString("panelPage.Error"));
            this.errorProvider.SetIconAlignment(this.panelPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelPage.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panelPage, ((int)(resources.GetObject("panelPage.IconPadding"))));
            this.toolTip.SetToolTip(this.panelPage, resources.GetString("panelPage.ToolTip"));
            this.panelPage.VisibleChanged += new System.EventHandler(this.panelPage_VisibleChanged);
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
            // listBoxNewXCParam
            // 
            resources.ApplyResources(this.listBoxNewXCParam, "listBoxNewXCParam");
            this.errorProvider.SetError(this.listBoxNewXCParam, resources.GetString("listBoxNewXCParam.Error"));
            this.listBoxNewXCParam.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.listBoxNewXCParam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listBoxNewXCParam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.listBoxNewXCParam, ((int)(resources.GetObject("listBoxNewXCParam.IconPadding"))));
            this.listBoxNewXCParam.Name = "listBoxNewXCParam";
            this.listBoxNewXCParam.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.toolTip.SetToolTip(this.listBoxNewXCParam, resources.GetString("listBoxNewXCParam.ToolTip"));
            // 
            // comboBoxXCParam
            // 
            resources.ApplyResources(this.comboBoxXCParam, "comboBoxXCParam");
            this.comboBoxXCParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBoxXCParam, resources.GetString("comboBoxXCParam.Error"));
            this.comboBoxXCParam.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBoxXCParam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxXCParam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBoxXCParam, ((int)(resources.GetObject("comboBoxXCParam.IconPadding"))));
            this.comboBoxXCParam.Name = "comboBoxXCParam";
            this.toolTip.SetToolTip(this.comboBoxXCParam, resources.GetString("comboBoxXCParam.ToolTip"));
            this.comboBoxXCParam.SelectedIndexChanged += new System.EventHandler(this.comboBoxXCParam_SelectedIndexChanged);
            // 
            // textBoxNewXCParam
            // 
            resources.ApplyResources(this.textBoxNewXCParam, "textBoxNewXCParam");
            this.errorProvider.SetError(this.textBoxNewXCParam, resources.GetString("textBoxNewXCParam.Error"));
            this.errorProvider.SetIconAlignment(this.textBoxNewXCParam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxNewXCParam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxNewXCParam, ((int)(resources.GetObject("textBoxNewXCParam.IconPadding"))));
            this.textBoxNewXCParam.Name = "textBoxNewXCParam";
            this.toolTip.SetToolTip(this.textBoxNewXCParam, resources.GetString("textBoxNewXCParam.ToolTip"));
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.buttonAdd, resources.GetString("buttonAdd.Error"));
            this.buttonAdd.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(this.buttonAdd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonAdd.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonAdd, ((int)(resources.GetObject("buttonAdd.IconPadding"))));
            this.buttonAdd.Name = "buttonAdd";
            this.toolTip.SetToolTip(this.buttonAdd, resources.GetString("buttonAdd.ToolTip"));
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            this.buttonAdd.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.buttonAdd.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.buttonDelete, resources.GetString("buttonDelete.Error"));
            this.buttonDelete.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(this.buttonDelete, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonDelete.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonDelete, ((int)(resources.GetObject("buttonDelete.IconPadding"))));
            this.buttonDelete.Name = "buttonDelete";
            this.toolTip.SetToolTip(this.buttonDelete, resources.GetString("buttonDelete.ToolTip"));
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.buttonDelete.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.buttonExport, resources.GetString("buttonExport.Error"));
            this.buttonExport.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(this.buttonExport, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonExport.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonExport, ((int)(resources.GetObject("buttonExport.IconPadding"))));
            this.buttonExport.Name = "buttonExport";
            this.toolTip.SetToolTip(this.buttonExport, resources.GetString("buttonExport.ToolTip"));
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            this.buttonExport.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.buttonExport.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // WizPageXCBoardParameter
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "WizPageXCBoardParameter";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ListBox listBoxNewXCParam;
        private System.Windows.Forms.ComboBox comboBoxXCParam;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.TextBox textBoxNewXCParam;
        private System.Windows.Forms.Button buttonExport;
    }
}
