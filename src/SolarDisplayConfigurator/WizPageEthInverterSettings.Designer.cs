namespace SolarDisplayConfigurator
{
    partial class WizPageEthInverterSettings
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageEthInverterSettings));
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelRefreshTime = new System.Windows.Forms.Label();
            this.numericUpDownRefreshTime = new System.Windows.Forms.NumericUpDown();
            this.labelRefreshTimeUnit = new System.Windows.Forms.Label();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.textBoxIpAdr = new System.Windows.Forms.TextBox();
            this.labeIpAdr = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.labelProtocol = new System.Windows.Forms.Label();
            this.comboBoxProtocol = new System.Windows.Forms.ComboBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.listViewInverter = new System.Windows.Forms.ListView();
            this.columnHeaderIpAdr = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPort = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderNetProtocol = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSensor = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUser = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPassword = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPath = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderID = new System.Windows.Forms.ColumnHeader();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.checkBoxSensor = new System.Windows.Forms.CheckBox();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.labelUnitID = new System.Windows.Forms.Label();
            this.numericUpDownUnitID = new System.Windows.Forms.NumericUpDown();
            this.panelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefreshTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUnitID)).BeginInit();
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
            this.panelPage.Controls.Add(this.numericUpDownUnitID);
            this.panelPage.Controls.Add(this.labelUnitID);
            this.panelPage.Controls.Add(this.buttonExport);
            this.panelPage.Controls.Add(this.buttonImport);
            this.panelPage.Controls.Add(this.checkBoxSensor);
            this.panelPage.Controls.Add(this.buttonDefault);
            this.panelPage.Controls.Add(this.buttonDelete);
            this.panelPage.Controls.Add(this.listViewInverter);
            this.panelPage.Controls.Add(this.comboBoxProtocol);
            this.panelPage.Controls.Add(this.labelProtocol);
            this.panelPage.Controls.Add(this.numericUpDownPort);
            this.panelPage.Controls.Add(this.textBoxIpAdr);
            this.panelPage.Controls.Add(this.labeIpAdr);
            this.panelPage.Controls.Add(this.labelPort);
            this.panelPage.Controls.Add(this.buttonAdd);
            this.panelPage.Controls.Add(this.labelRefreshTime);
            this.panelPage.Controls.Add(this.numericUpDownRefreshTime);
            this.panelPage.Controls.Add(this.labelRefreshTimeUnit);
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
            // labelRefreshTime
            // 
            resources.ApplyResources(this.labelRefreshTime, "labelRefreshTime");
            this.errorProvider.SetError(this.labelRefreshTime, resources.GetString("labelRefreshTime.Error"));
            this.errorProvider.SetIconAlignment(this.labelRefreshTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelRefreshTime.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelRefreshTime, ((int)(resources.GetObject("labelRefreshTime.IconPadding"))));
            this.labelRefreshTime.Name = "labelRefreshTime";
            this.toolTip.SetToolTip(this.labelRefreshTime, resources.GetString("labelRefreshTime.ToolTip"));
            // 
            // numericUpDownRefreshTime
            // 
            resources.ApplyResources(this.numericUpDownRefreshTime, "numericUpDownRefreshTime");
            this.errorProvider.SetError(this.numericUpDownRefreshTime, resources.GetString("numericUpDownRefreshTime.Error"));
            this.errorProvider.SetIconAlignment(this.numericUpDownRefreshTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDownRefreshTime.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numericUpDownRefreshTime, ((int)(resources.GetObject("numericUpDownRefreshTime.IconPadding"))));
            this.numericUpDownRefreshTime.Name = "numericUpDownRefreshTime";
            this.toolTip.SetToolTip(this.numericUpDownRefreshTime, resources.GetString("numericUpDownRefreshTime.ToolTip"));
            // 
            // labelRefreshTimeUnit
            // 
            resources.ApplyResources(this.labelRefreshTimeUnit, "labelRefreshTimeUnit");
            this.errorProvider.SetError(this.labelRefreshTimeUnit, resources.GetString("labelRefreshTimeUnit.Error"));
            this.errorProvider.SetIconAlignment(this.labelRefreshTimeUnit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelRefreshTimeUnit.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelRefreshTimeUnit, ((int)(resources.GetObject("labelRefreshTimeUnit.IconPadding"))));
            this.labelRefreshTimeUnit.Name = "labelRefreshTimeUnit";
            this.toolTip.SetToolTip(this.labelRefreshTimeUnit, resources.GetString("labelRefreshTimeUnit.ToolTip"));
            // 
            // numericUpDownPort
            // 
            resources.ApplyResources(this.numericUpDownPort, "numericUpDownPort");
            this.errorProvider.SetError(this.numericUpDownPort, resources.GetString("numericUpDownPort.Error"));
            this.errorProvider.SetIconAlignment(this.numericUpDownPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDownPort.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numericUpDownPort, ((int)(resources.GetObject("numericUpDownPort.IconPadding"))));
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.toolTip.SetToolTip(this.numericUpDownPort, resources.GetString("numericUpDownPort.ToolTip"));
            // 
            // textBoxIpAdr
            // 
            resources.ApplyResources(this.textBoxIpAdr, "textBoxIpAdr");
            this.textBoxIpAdr.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this.textBoxIpAdr, resources.GetString("textBoxIpAdr.Error"));
            this.errorProvider.SetIconAlignment(this.textBoxIpAdr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxIpAdr.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxIpAdr, ((int)(resources.GetObject("textBoxIpAdr.IconPadding"))));
            this.textBoxIpAdr.Name = "textBoxIpAdr";
            this.toolTip.SetToolTip(this.textBoxIpAdr, resources.GetString("textBoxIpAdr.ToolTip"));
            this.textBoxIpAdr.TextChanged += new System.EventHandler(this.textBoxIpAdr_TextChanged);
            this.textBoxIpAdr.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxIpAdr_Validating);
            // 
            // labeIpAdr
            // 
            resources.ApplyResources(this.labeIpAdr, "labeIpAdr");
            this.errorProvider.SetError(this.labeIpAdr, resources.GetString("labeIpAdr.Error"));
            this.errorProvider.SetIconAlignment(this.labeIpAdr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labeIpAdr.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labeIpAdr, ((int)(resources.GetObject("labeIpAdr.IconPadding"))));
            this.labeIpAdr.Name = "labeIpAdr";
            this.toolTip.SetToolTip(this.labeIpAdr, resources.GetString("labeIpAdr.ToolTip"));
            // 
            // labelPort
            // 
            resources.ApplyResources(this.labelPort, "labelPort");
            this.errorProvider.SetError(this.labelPort, resources.GetString("labelPort.Error"));
            this.errorProvider.SetIconAlignment(this.labelPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPort.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelPort, ((int)(resources.GetObject("labelPort.IconPadding"))));
            this.labelPort.Name = "labelPort";
            this.toolTip.SetToolTip(this.labelPort, resources.GetString("labelPort.ToolTip"));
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
            // labelProtocol
            // 
            resources.ApplyResources(this.labelProtocol, "labelProtocol");
            this.errorProvider.SetError(this.labelProtocol, resources.GetString("labelProtocol.Error"));
            this.errorProvider.SetIconAlignment(this.labelProtocol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelProtocol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelProtocol, ((int)(resources.GetObject("labelProtocol.IconPadding"))));
            this.labelProtocol.Name = "labelProtocol";
            this.toolTip.SetToolTip(this.labelProtocol, resources.GetString("labelProtocol.ToolTip"));
            // 
            // comboBoxProtocol
            // 
            resources.ApplyResources(this.comboBoxProtocol, "comboBoxProtocol");
            this.comboBoxProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBoxProtocol, resources.GetString("comboBoxProtocol.Error"));
            this.comboBoxProtocol.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBoxProtocol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxProtocol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBoxProtocol, ((int)(resources.GetObject("comboBoxProtocol.IconPadding"))));
            this.comboBoxProtocol.Name = "comboBoxProtocol";
            this.toolTip.SetToolTip(this.comboBoxProtocol, resources.GetString("comboBoxProtocol.ToolTip"));
            this.comboBoxProtocol.SelectedIndexChanged += new System.EventHandler(this.comboBoxProtocol_SelectedIndexChanged);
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
            // listViewInverter
            // 
            resources.ApplyResources(this.listViewInverter, "listViewInverter");
            this.listViewInverter.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderIpAdr,
            this.columnHeaderPort,
            this.columnHeaderNetProtocol,
            this.columnHeaderSensor,
            this.columnHeaderUser,
            this.columnHeaderPassword,
            this.columnHeaderPath,
            this.columnHeaderID});
            this.errorProvider.SetError(this.listViewInverter, resources.GetString("listViewInverter.Error"));
            this.listViewInverter.FullRowSelect = true;
            this.listViewInverter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewInverter.HideSelection = false;
            this.errorProvider.SetIconAlignment(this.listViewInverter, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listViewInverter.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.listViewInverter, ((int)(resources.GetObject("listViewInverter.IconPadding"))));
            this.listViewInverter.Name = "listViewInverter";
            this.toolTip.SetToolTip(this.listViewInverter, resources.GetString("listViewInverter.ToolTip"));
            this.listViewInverter.UseCompatibleStateImageBehavior = false;
            this.listViewInverter.View = System.Windows.Forms.View.Details;
            this.listViewInverter.SelectedIndexChanged += new System.EventHandler(this.listViewInverter_SelectedIndexChanged);
            // 
            // columnHeaderIpAdr
            // 
            resources.ApplyResources(this.columnHeaderIpAdr, "columnHeaderIpAdr");
            // 
            // columnHeaderPort
            // 
            resources.ApplyResources(this.columnHeaderPort, "columnHeaderPort");
            // 
            // columnHeaderNetProtocol
            // 
            resources.ApplyResources(this.columnHeaderNetProtocol, "columnHeaderNetProtocol");
            // 
            // columnHeaderSensor
            // 
            resources.ApplyResources(this.columnHeaderSensor, "columnHeaderSensor");
            // 
            // columnHeaderUser
            // 
            resources.ApplyResources(this.columnHeaderUser, "columnHeaderUser");
            // 
            // columnHeaderPassword
            // 
            resources.ApplyResources(this.columnHeaderPassword, "columnHeaderPassword");
            // 
            // columnHeaderPath
            // 
            resources.ApplyResources(this.columnHeaderPath, "columnHeaderPath");
            // 
            // columnHeaderID
            // 
            resources.ApplyResources(this.columnHeaderID, "columnHeaderID");
            // 
            // buttonDefault
            // 
            resources.ApplyResources(this.buttonDefault, "buttonDefault");
            this.buttonDefault.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.buttonDefault, resources.GetString("buttonDefault.Error"));
            this.buttonDefault.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonDefault.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonDefault.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(this.buttonDefault, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonDefault.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonDefault, ((int)(resources.GetObject("buttonDefault.IconPadding"))));
            this.buttonDefault.Name = "buttonDefault";
            this.toolTip.SetToolTip(this.buttonDefault, resources.GetString("buttonDefault.ToolTip"));
            this.buttonDefault.UseVisualStyleBackColor = false;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            this.buttonDefault.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.buttonDefault.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // checkBoxSensor
            // 
            resources.ApplyResources(this.checkBoxSensor, "checkBoxSensor");
            this.errorProvider.SetError(this.checkBoxSensor, resources.GetString("checkBoxSensor.Error"));
            this.errorProvider.SetIconAlignment(this.checkBoxSensor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxSensor.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.checkBoxSensor, ((int)(resources.GetObject("checkBoxSensor.IconPadding"))));
            this.checkBoxSensor.Name = "checkBoxSensor";
            this.toolTip.SetToolTip(this.checkBoxSensor, resources.GetString("checkBoxSensor.ToolTip"));
            this.checkBoxSensor.UseVisualStyleBackColor = true;
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.buttonImport, resources.GetString("buttonImport.Error"));
            this.buttonImport.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(this.buttonImport, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonImport.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonImport, ((int)(resources.GetObject("buttonImport.IconPadding"))));
            this.buttonImport.Name = "buttonImport";
            this.toolTip.SetToolTip(this.buttonImport, resources.GetString("buttonImport.ToolTip"));
            this.buttonImport.UseVisualStyleBackColor = false;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            this.buttonImport.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.buttonImport.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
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
            // labelUnitID
            // 
            resources.ApplyResources(this.labelUnitID, "labelUnitID");
            this.errorProvider.SetError(this.labelUnitID, resources.GetString("labelUnitID.Error"));
            this.errorProvider.SetIconAlignment(this.labelUnitID, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelUnitID.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelUnitID, ((int)(resources.GetObject("labelUnitID.IconPadding"))));
            this.labelUnitID.Name = "labelUnitID";
            this.toolTip.SetToolTip(this.labelUnitID, resources.GetString("labelUnitID.ToolTip"));
            // 
            // numericUpDownUnitID
            // 
            resources.ApplyResources(this.numericUpDownUnitID, "numericUpDownUnitID");
            this.errorProvider.SetError(this.numericUpDownUnitID, resources.GetString("numericUpDownUnitID.Error"));
            this.errorProvider.SetIconAlignment(this.numericUpDownUnitID, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDownUnitID.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numericUpDownUnitID, ((int)(resources.GetObject("numericUpDownUnitID.IconPadding"))));
            this.numericUpDownUnitID.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownUnitID.Name = "numericUpDownUnitID";
            this.toolTip.SetToolTip(this.numericUpDownUnitID, resources.GetString("numericUpDownUnitID.ToolTip"));
            // 
            // WizPageEthInverterSettings
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "WizPageEthInverterSettings";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.VisibleChanged += new System.EventHandler(this.WizPageEthInverterSettings_VisibleChanged);
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefreshTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUnitID)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.ListView listViewInverter;
        private System.Windows.Forms.ColumnHeader columnHeaderIpAdr;
        private System.Windows.Forms.ColumnHeader columnHeaderPort;
        private System.Windows.Forms.ColumnHeader columnHeaderNetProtocol;
        private System.Windows.Forms.ComboBox comboBoxProtocol;
        private System.Windows.Forms.Label labelProtocol;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.TextBox textBoxIpAdr;
        private System.Windows.Forms.Label labeIpAdr;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Label labelRefreshTime;
        private System.Windows.Forms.NumericUpDown numericUpDownRefreshTime;
        private System.Windows.Forms.Label labelRefreshTimeUnit;
        private System.Windows.Forms.Button buttonDefault;
        private System.Windows.Forms.CheckBox checkBoxSensor;
        private System.Windows.Forms.ColumnHeader columnHeaderSensor;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.ColumnHeader columnHeaderUser;
        private System.Windows.Forms.ColumnHeader columnHeaderPassword;
        private System.Windows.Forms.ColumnHeader columnHeaderPath;
        private System.Windows.Forms.ColumnHeader columnHeaderID;
        private System.Windows.Forms.NumericUpDown numericUpDownUnitID;
        private System.Windows.Forms.Label labelUnitID;
    }
}
