using System.ComponentModel;
using System.Windows.Forms;
using SolarDisplayConfigurator.Properties;

namespace SolarDisplayConfigurator {
    partial class WizPageS0Parameter {
        ///<summary>
        /// Required designer variable.
        ///</summary>
        private IContainer components = null;

        #region ComponentDesigner generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageS0Parameter));
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelPulseRate = new System.Windows.Forms.Label();
            this.textBoxPulseRateImp = new System.Windows.Forms.TextBox();
            this.labelPulseRateUnit = new System.Windows.Forms.Label();
            this.labelEnergy = new System.Windows.Forms.Label();
            this.textBoxEnergy = new System.Windows.Forms.TextBox();
            this.comboBoxUnitEnergy = new System.Windows.Forms.ComboBox();
            this.labelPower = new System.Windows.Forms.Label();
            this.textBoxPower = new System.Windows.Forms.TextBox();
            this.comboBoxUnitPower = new System.Windows.Forms.ComboBox();
            this.labelPulseRateDivOp = new System.Windows.Forms.Label();
            this.textBoxPulseRatekWh = new System.Windows.Forms.TextBox();
            this.labelMaxPulseRate = new System.Windows.Forms.Label();
            this.labelMaxPulseRateValue = new System.Windows.Forms.Label();
            this.labelMaxPulseRateUnit = new System.Windows.Forms.Label();
            this.checkEnableSim = new System.Windows.Forms.CheckBox();
            this.textBoxPower2 = new System.Windows.Forms.TextBox();
            this.comboBoxUnitPower2 = new System.Windows.Forms.ComboBox();
            this.labelUpdateTime = new System.Windows.Forms.Label();
            this.numUpDownUpdateTime = new System.Windows.Forms.NumericUpDown();
            this.labelUpdateTimeUnit = new System.Windows.Forms.Label();
            this.panelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownUpdateTime)).BeginInit();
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
            this.panelPage.Controls.Add(this.labelUpdateTimeUnit);
            this.panelPage.Controls.Add(this.numUpDownUpdateTime);
            this.panelPage.Controls.Add(this.labelUpdateTime);
            this.panelPage.Controls.Add(this.comboBoxUnitPower2);
            this.panelPage.Controls.Add(this.textBoxPower2);
            this.panelPage.Controls.Add(this.checkEnableSim);
            this.panelPage.Controls.Add(this.labelMaxPulseRateUnit);
            this.panelPage.Controls.Add(this.labelMaxPulseRateValue);
            this.panelPage.Controls.Add(this.labelMaxPulseRate);
            this.panelPage.Controls.Add(this.textBoxPulseRatekWh);
            this.panelPage.Controls.Add(this.labelPulseRateDivOp);
            this.panelPage.Controls.Add(this.comboBoxUnitPower);
            this.panelPage.Controls.Add(this.textBoxPower);
            this.panelPage.Controls.Add(this.labelPower);
            this.panelPage.Controls.Add(this.comboBoxUnitEnergy);
            this.panelPage.Controls.Add(this.textBoxEnergy);
            this.panelPage.Controls.Add(this.labelEnergy);
            this.panelPage.Controls.Add(this.labelPulseRateUnit);
            this.panelPage.Controls.Add(this.textBoxPulseRateImp);
            this.panelPage.Controls.Add(this.labelPulseRate);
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
            // labelPulseRate
            // 
            resources.ApplyResources(this.labelPulseRate, "labelPulseRate");
            this.errorProvider.SetError(this.labelPulseRate, resources.GetString("labelPulseRate.Error"));
            this.errorProvider.SetIconAlignment(this.labelPulseRate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPulseRate.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelPulseRate, ((int)(resources.GetObject("labelPulseRate.IconPadding"))));
            this.labelPulseRate.Name = "labelPulseRate";
            this.toolTip.SetToolTip(this.labelPulseRate, resources.GetString("labelPulseRate.ToolTip"));
            // 
            // textBoxPulseRateImp
            // 
            resources.ApplyResources(this.textBoxPulseRateImp, "textBoxPulseRateImp");
            this.errorProvider.SetError(this.textBoxPulseRateImp, resources.GetString("textBoxPulseRateImp.Error"));
            this.errorProvider.SetIconAlignment(this.textBoxPulseRateImp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxPulseRateImp.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxPulseRateImp, ((int)(resources.GetObject("textBoxPulseRateImp.IconPadding"))));
            this.textBoxPulseRateImp.Name = "textBoxPulseRateImp";
            this.toolTip.SetToolTip(this.textBoxPulseRateImp, resources.GetString("textBoxPulseRateImp.ToolTip"));
            this.textBoxPulseRateImp.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPulseRateImp_Validating);
            // 
            // labelPulseRateUnit
            // 
            resources.ApplyResources(this.labelPulseRateUnit, "labelPulseRateUnit");
            this.errorProvider.SetError(this.labelPulseRateUnit, resources.GetString("labelPulseRateUnit.Error"));
            this.errorProvider.SetIconAlignment(this.labelPulseRateUnit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPulseRateUnit.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelPulseRateUnit, ((int)(resources.GetObject("labelPulseRateUnit.IconPadding"))));
            this.labelPulseRateUnit.Name = "labelPulseRateUnit";
            this.toolTip.SetToolTip(this.labelPulseRateUnit, resources.GetString("labelPulseRateUnit.ToolTip"));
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
            this.comboBoxUnitEnergy.SelectedValueChanged += new System.EventHandler(this.comboBoxUnitEnergy_SelectedValueChanged);
            this.comboBoxUnitEnergy.Validating += new System.ComponentModel.CancelEventHandler(this.comboBoxUnitEnergy_Validating);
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
            // comboBoxUnitPower
            // 
            this.comboBoxUnitPower.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.comboBoxUnitPower, "comboBoxUnitPower");
            this.comboBoxUnitPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBoxUnitPower, resources.GetString("comboBoxUnitPower.Error"));
            this.comboBoxUnitPower.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBoxUnitPower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxUnitPower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBoxUnitPower, ((int)(resources.GetObject("comboBoxUnitPower.IconPadding"))));
            this.comboBoxUnitPower.Name = "comboBoxUnitPower";
            this.toolTip.SetToolTip(this.comboBoxUnitPower, resources.GetString("comboBoxUnitPower.ToolTip"));
            this.comboBoxUnitPower.SelectedValueChanged += new System.EventHandler(this.comboBoxUnitPower_SelectedValueChanged);
            // 
            // labelPulseRateDivOp
            // 
            resources.ApplyResources(this.labelPulseRateDivOp, "labelPulseRateDivOp");
            this.errorProvider.SetError(this.labelPulseRateDivOp, resources.GetString("labelPulseRateDivOp.Error"));
            this.errorProvider.SetIconAlignment(this.labelPulseRateDivOp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPulseRateDivOp.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelPulseRateDivOp, ((int)(resources.GetObject("labelPulseRateDivOp.IconPadding"))));
            this.labelPulseRateDivOp.Name = "labelPulseRateDivOp";
            this.toolTip.SetToolTip(this.labelPulseRateDivOp, resources.GetString("labelPulseRateDivOp.ToolTip"));
            // 
            // textBoxPulseRatekWh
            // 
            resources.ApplyResources(this.textBoxPulseRatekWh, "textBoxPulseRatekWh");
            this.errorProvider.SetError(this.textBoxPulseRatekWh, resources.GetString("textBoxPulseRatekWh.Error"));
            this.errorProvider.SetIconAlignment(this.textBoxPulseRatekWh, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxPulseRatekWh.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxPulseRatekWh, ((int)(resources.GetObject("textBoxPulseRatekWh.IconPadding"))));
            this.textBoxPulseRatekWh.Name = "textBoxPulseRatekWh";
            this.toolTip.SetToolTip(this.textBoxPulseRatekWh, resources.GetString("textBoxPulseRatekWh.ToolTip"));
            this.textBoxPulseRatekWh.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPulseRatekWh_Validating);
            // 
            // labelMaxPulseRate
            // 
            resources.ApplyResources(this.labelMaxPulseRate, "labelMaxPulseRate");
            this.errorProvider.SetError(this.labelMaxPulseRate, resources.GetString("labelMaxPulseRate.Error"));
            this.errorProvider.SetIconAlignment(this.labelMaxPulseRate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelMaxPulseRate.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelMaxPulseRate, ((int)(resources.GetObject("labelMaxPulseRate.IconPadding"))));
            this.labelMaxPulseRate.Name = "labelMaxPulseRate";
            this.toolTip.SetToolTip(this.labelMaxPulseRate, resources.GetString("labelMaxPulseRate.ToolTip"));
            // 
            // labelMaxPulseRateValue
            // 
            resources.ApplyResources(this.labelMaxPulseRateValue, "labelMaxPulseRateValue");
            this.labelMaxPulseRateValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider.SetError(this.labelMaxPulseRateValue, resources.GetString("labelMaxPulseRateValue.Error"));
            this.errorProvider.SetIconAlignment(this.labelMaxPulseRateValue, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelMaxPulseRateValue.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelMaxPulseRateValue, ((int)(resources.GetObject("labelMaxPulseRateValue.IconPadding"))));
            this.labelMaxPulseRateValue.Name = "labelMaxPulseRateValue";
            this.toolTip.SetToolTip(this.labelMaxPulseRateValue, resources.GetString("labelMaxPulseRateValue.ToolTip"));
            // 
            // labelMaxPulseRateUnit
            // 
            resources.ApplyResources(this.labelMaxPulseRateUnit, "labelMaxPulseRateUnit");
            this.errorProvider.SetError(this.labelMaxPulseRateUnit, resources.GetString("labelMaxPulseRateUnit.Error"));
            this.errorProvider.SetIconAlignment(this.labelMaxPulseRateUnit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelMaxPulseRateUnit.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelMaxPulseRateUnit, ((int)(resources.GetObject("labelMaxPulseRateUnit.IconPadding"))));
            this.labelMaxPulseRateUnit.Name = "labelMaxPulseRateUnit";
            this.toolTip.SetToolTip(this.labelMaxPulseRateUnit, resources.GetString("labelMaxPulseRateUnit.ToolTip"));
            // 
            // checkEnableSim
            // 
            resources.ApplyResources(this.checkEnableSim, "checkEnableSim");
            this.errorProvider.SetError(this.checkEnableSim, resources.GetString("checkEnableSim.Error"));
            this.errorProvider.SetIconAlignment(this.checkEnableSim, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkEnableSim.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.checkEnableSim, ((int)(resources.GetObject("checkEnableSim.IconPadding"))));
            this.checkEnableSim.Name = "checkEnableSim";
            this.toolTip.SetToolTip(this.checkEnableSim, resources.GetString("checkEnableSim.ToolTip"));
            this.checkEnableSim.UseVisualStyleBackColor = true;
            // 
            // textBoxPower2
            // 
            this.textBoxPower2.DataBindings.Add(new System.Windows.Forms.Binding("Visible", global::SolarDisplayConfigurator.Properties.Settings.Default, "MultipleS0Channels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.textBoxPower2, "textBoxPower2");
            this.errorProvider.SetError(this.textBoxPower2, resources.GetString("textBoxPower2.Error"));
            this.errorProvider.SetIconAlignment(this.textBoxPower2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxPower2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxPower2, ((int)(resources.GetObject("textBoxPower2.IconPadding"))));
            this.textBoxPower2.Name = "textBoxPower2";
            this.toolTip.SetToolTip(this.textBoxPower2, resources.GetString("textBoxPower2.ToolTip"));
            this.textBoxPower2.Visible = global::SolarDisplayConfigurator.Properties.Settings.Default.MultipleS0Channels;
            this.textBoxPower2.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPower2_Validating);
            // 
            // comboBoxUnitPower2
            // 
            this.comboBoxUnitPower2.DataBindings.Add(new System.Windows.Forms.Binding("Visible", global::SolarDisplayConfigurator.Properties.Settings.Default, "MultipleS0Channels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.comboBoxUnitPower2, "comboBoxUnitPower2");
            this.comboBoxUnitPower2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBoxUnitPower2, resources.GetString("comboBoxUnitPower2.Error"));
            this.comboBoxUnitPower2.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBoxUnitPower2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxUnitPower2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBoxUnitPower2, ((int)(resources.GetObject("comboBoxUnitPower2.IconPadding"))));
            this.comboBoxUnitPower2.Name = "comboBoxUnitPower2";
            this.toolTip.SetToolTip(this.comboBoxUnitPower2, resources.GetString("comboBoxUnitPower2.ToolTip"));
            this.comboBoxUnitPower2.Visible = global::SolarDisplayConfigurator.Properties.Settings.Default.MultipleS0Channels;
            this.comboBoxUnitPower2.SelectedValueChanged += new System.EventHandler(this.comboBoxUnitPower2_SelectedValueChanged);
            // 
            // labelUpdateTime
            // 
            resources.ApplyResources(this.labelUpdateTime, "labelUpdateTime");
            this.errorProvider.SetError(this.labelUpdateTime, resources.GetString("labelUpdateTime.Error"));
            this.errorProvider.SetIconAlignment(this.labelUpdateTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelUpdateTime.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelUpdateTime, ((int)(resources.GetObject("labelUpdateTime.IconPadding"))));
            this.labelUpdateTime.Name = "labelUpdateTime";
            this.toolTip.SetToolTip(this.labelUpdateTime, resources.GetString("labelUpdateTime.ToolTip"));
            // 
            // numUpDownUpdateTime
            // 
            resources.ApplyResources(this.numUpDownUpdateTime, "numUpDownUpdateTime");
            this.errorProvider.SetError(this.numUpDownUpdateTime, resources.GetString("numUpDownUpdateTime.Error"));
            this.errorProvider.SetIconAlignment(this.numUpDownUpdateTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numUpDownUpdateTime.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numUpDownUpdateTime, ((int)(resources.GetObject("numUpDownUpdateTime.IconPadding"))));
            this.numUpDownUpdateTime.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numUpDownUpdateTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownUpdateTime.Name = "numUpDownUpdateTime";
            this.toolTip.SetToolTip(this.numUpDownUpdateTime, resources.GetString("numUpDownUpdateTime.ToolTip"));
            this.numUpDownUpdateTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelUpdateTimeUnit
            // 
            resources.ApplyResources(this.labelUpdateTimeUnit, "labelUpdateTimeUnit");
            this.errorProvider.SetError(this.labelUpdateTimeUnit, resources.GetString("labelUpdateTimeUnit.Error"));
            this.errorProvider.SetIconAlignment(this.labelUpdateTimeUnit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelUpdateTimeUnit.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelUpdateTimeUnit, ((int)(resources.GetObject("labelUpdateTimeUnit.IconPadding"))));
            this.labelUpdateTimeUnit.Name = "labelUpdateTimeUnit";
            this.toolTip.SetToolTip(this.labelUpdateTimeUnit, resources.GetString("labelUpdateTimeUnit.ToolTip"));
            // 
            // WizPageS0Parameter
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "WizPageS0Parameter";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownUpdateTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private enum EnergySizeChecking {
            YesNo,
            OK
        }

        private WizardData _wizardData;

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelPulseRate;
        private System.Windows.Forms.Label labelPulseRateUnit;
        private System.Windows.Forms.TextBox textBoxPulseRateImp;
        private System.Windows.Forms.Label labelEnergy;
        private System.Windows.Forms.TextBox textBoxEnergy;
        private System.Windows.Forms.ComboBox comboBoxUnitEnergy;
        private System.Windows.Forms.ComboBox comboBoxUnitPower;
        private System.Windows.Forms.TextBox textBoxPower;
        private System.Windows.Forms.Label labelPower;
        private System.Windows.Forms.Label labelPulseRateDivOp;
        private System.Windows.Forms.TextBox textBoxPulseRatekWh;
        private Label labelMaxPulseRateUnit;
        private Label labelMaxPulseRateValue;
        private Label labelMaxPulseRate;
        private CheckBox checkEnableSim;
        private ComboBox comboBoxUnitPower2;
        private TextBox textBoxPower2;
        private Label labelUpdateTime;
        private NumericUpDown numUpDownUpdateTime;
        private Label labelUpdateTimeUnit;
    }
}
