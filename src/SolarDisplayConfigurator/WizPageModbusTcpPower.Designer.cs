namespace SolarDisplayConfigurator
{
    partial class WizPageModbusTcpPower
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.NumericUpDown numericUpDownDecimalFactor;
        private System.Windows.Forms.Label labelDecimalFactor;
        private System.Windows.Forms.NumericUpDown numericUpDownFunctionCode;
        private System.Windows.Forms.Label labelFunctionCode;
        private System.Windows.Forms.ComboBox comboBoxUnit;
        private System.Windows.Forms.Label labelUnit;
        private System.Windows.Forms.ComboBox comboBoxDataType;
        private System.Windows.Forms.Label labelDataType;
        private System.Windows.Forms.ComboBox comboBoxRegisterOrder;
        private System.Windows.Forms.Label labelRegisterOrder;
        private System.Windows.Forms.NumericUpDown numericUpDownRegisterCount;
        private System.Windows.Forms.Label labelRegisterCount;
        private System.Windows.Forms.TextBox textBoxRegister;
        private System.Windows.Forms.Label labelRegister;
        private System.Windows.Forms.CheckBox checkEnable;
        private System.Windows.Forms.Label labelTitle;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageModbusTcpPower));
            this.numericUpDownDecimalFactor = new System.Windows.Forms.NumericUpDown();
            this.labelDecimalFactor = new System.Windows.Forms.Label();
            this.numericUpDownFunctionCode = new System.Windows.Forms.NumericUpDown();
            this.labelFunctionCode = new System.Windows.Forms.Label();
            this.comboBoxUnit = new System.Windows.Forms.ComboBox();
            this.labelUnit = new System.Windows.Forms.Label();
            this.comboBoxDataType = new System.Windows.Forms.ComboBox();
            this.labelDataType = new System.Windows.Forms.Label();
            this.comboBoxRegisterOrder = new System.Windows.Forms.ComboBox();
            this.labelRegisterOrder = new System.Windows.Forms.Label();
            this.numericUpDownRegisterCount = new System.Windows.Forms.NumericUpDown();
            this.labelRegisterCount = new System.Windows.Forms.Label();
            this.textBoxRegister = new System.Windows.Forms.TextBox();
            this.labelRegister = new System.Windows.Forms.Label();
            this.checkEnable = new System.Windows.Forms.CheckBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDecimalFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFunctionCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegisterCount)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPage
            // 
            this.panelPage.Controls.Add(this.numericUpDownDecimalFactor);
            this.panelPage.Controls.Add(this.labelDecimalFactor);
            this.panelPage.Controls.Add(this.numericUpDownFunctionCode);
            this.panelPage.Controls.Add(this.labelFunctionCode);
            this.panelPage.Controls.Add(this.comboBoxUnit);
            this.panelPage.Controls.Add(this.labelUnit);
            this.panelPage.Controls.Add(this.comboBoxDataType);
            this.panelPage.Controls.Add(this.labelDataType);
            this.panelPage.Controls.Add(this.comboBoxRegisterOrder);
            this.panelPage.Controls.Add(this.labelRegisterOrder);
            this.panelPage.Controls.Add(this.numericUpDownRegisterCount);
            this.panelPage.Controls.Add(this.labelRegisterCount);
            this.panelPage.Controls.Add(this.textBoxRegister);
            this.panelPage.Controls.Add(this.labelRegister);
            this.panelPage.Controls.Add(this.checkEnable);
            this.panelPage.Controls.Add(this.labelTitle);
            // 
            // numericUpDownDecimalFactor
            // 
            resources.ApplyResources(this.numericUpDownDecimalFactor, "numericUpDownDecimalFactor");
            this.numericUpDownDecimalFactor.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numericUpDownDecimalFactor.Minimum = new decimal(new int[] { 12, 0, 0, -2147483648 });
            this.numericUpDownDecimalFactor.Name = "numericUpDownDecimalFactor";
            // 
            // labelDecimalFactor
            // 
            resources.ApplyResources(this.labelDecimalFactor, "labelDecimalFactor");
            this.labelDecimalFactor.Name = "labelDecimalFactor";
            // 
            // numericUpDownFunctionCode
            // 
            resources.ApplyResources(this.numericUpDownFunctionCode, "numericUpDownFunctionCode");
            this.numericUpDownFunctionCode.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numericUpDownFunctionCode.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
            this.numericUpDownFunctionCode.Name = "numericUpDownFunctionCode";
            this.numericUpDownFunctionCode.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // labelFunctionCode
            // 
            resources.ApplyResources(this.labelFunctionCode, "labelFunctionCode");
            this.labelFunctionCode.Name = "labelFunctionCode";
            // 
            // comboBoxUnit
            // 
            this.comboBoxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnit.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxUnit, "comboBoxUnit");
            this.comboBoxUnit.Name = "comboBoxUnit";
            // 
            // labelUnit
            // 
            resources.ApplyResources(this.labelUnit, "labelUnit");
            this.labelUnit.Name = "labelUnit";
            // 
            // comboBoxDataType
            // 
            this.comboBoxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDataType, "comboBoxDataType");
            this.comboBoxDataType.Name = "comboBoxDataType";
            this.comboBoxDataType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataType_SelectedIndexChanged);
            // 
            // labelDataType
            // 
            resources.ApplyResources(this.labelDataType, "labelDataType");
            this.labelDataType.Name = "labelDataType";
            // 
            // comboBoxRegisterOrder
            // 
            this.comboBoxRegisterOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRegisterOrder.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxRegisterOrder, "comboBoxRegisterOrder");
            this.comboBoxRegisterOrder.Name = "comboBoxRegisterOrder";
            // 
            // labelRegisterOrder
            // 
            resources.ApplyResources(this.labelRegisterOrder, "labelRegisterOrder");
            this.labelRegisterOrder.Name = "labelRegisterOrder";
            // 
            // numericUpDownRegisterCount
            // 
            resources.ApplyResources(this.numericUpDownRegisterCount, "numericUpDownRegisterCount");
            this.numericUpDownRegisterCount.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            this.numericUpDownRegisterCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownRegisterCount.Name = "numericUpDownRegisterCount";
            this.numericUpDownRegisterCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelRegisterCount
            // 
            resources.ApplyResources(this.labelRegisterCount, "labelRegisterCount");
            this.labelRegisterCount.Name = "labelRegisterCount";
            // 
            // textBoxRegister
            // 
            resources.ApplyResources(this.textBoxRegister, "textBoxRegister");
            this.textBoxRegister.Name = "textBoxRegister";
            this.textBoxRegister.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxRegister_Validating);
            // 
            // labelRegister
            // 
            resources.ApplyResources(this.labelRegister, "labelRegister");
            this.labelRegister.Name = "labelRegister";
            // 
            // checkEnable
            // 
            resources.ApplyResources(this.checkEnable, "checkEnable");
            this.checkEnable.Checked = true;
            this.checkEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkEnable.Name = "checkEnable";
            this.checkEnable.UseVisualStyleBackColor = true;
            this.checkEnable.CheckedChanged += new System.EventHandler(this.checkEnable_CheckedChanged);
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // WizPageModbusTcpPower
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizPageModbusTcpPower";
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDecimalFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFunctionCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegisterCount)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
