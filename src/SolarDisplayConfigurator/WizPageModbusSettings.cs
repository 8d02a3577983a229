/*
 * Collects a Modbus device address and three register addresses (power, daily energy, total
 * energy) on one wizard page, and stores them in the shared WizardData. The constructor builds the
 * controls first and then sets its own defaults. DoNext lets the wizard advance only if the
 * registers are far enough apart for the selected protocol's data mode. UpdateWizardData turns the
 * current control values into a ModbusParam.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DALNOVAN.Measurement;
using SolarDisplayConfiguratorBase;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator
{
    public class WizPageModbusSettings : WizardPageBase
    {
        #region Private member

        /// <summary>
        /// Shared wizard state: DisplayType and Inverter are read from it, and ModbusParameter is
        /// written to it.
        /// </summary>
        private WizardData _wizardData;
        private IContainer components;

        #endregion

        #region Konstruktor


        /// <summary>
        /// Konstruktor
        /// </summary>
        public WizPageModbusSettings(WizardData data, string stepName)
            : base(stepName)
        {
            InitializeComponent();
            InitializeToolTip();

            // Must follow InitializeComponent, which sets every register to 1. The defaults 2, 4
            // and 6 are two apart, so they pass CheckModbusRegister even with its largest offset
            // of 2.
            numericUpDownModbusAdr.Value = 1;
            numericUpDownRegisterEnergyDay.Value = 0x04;
            numericUpDownRegisterEnergyTot.Value = 0x06;
            numericUpDownRegisterPower.Value = 0x02;
            _wizardData = data;
        }

        #endregion

        /// <summary>
        /// Replaces the designer tooltips with localized texts from _rmMessage, so it has to run
        /// after InitializeComponent has created the controls.
        /// </summary>
        private void InitializeToolTip()
        {          
            this.toolTip.SetToolTip(this.numericUpDownModbusAdr, WizPageModbusSettings._rmMessage.GetString("strToolTipModbusAdr"));
            this.toolTip.SetToolTip(this.numericUpDownRegisterEnergyDay, WizPageModbusSettings._rmMessage.GetString("strToolTipModbusRegisterEday"));
            this.toolTip.SetToolTip(this.numericUpDownRegisterEnergyTot, WizPageModbusSettings._rmMessage.GetString("strToolTipModbusRegisterEtot"));            
            this.toolTip.SetToolTip(this.numericUpDownRegisterPower, WizPageModbusSettings._rmMessage.GetString("strToolTipModbusRegisterPower"));
        }

        private void WizPageModbusSettings_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                
            }
        }

        #region Public Methods


        /// <summary>
        /// Call before going to next page
        /// </summary>
        public override bool DoNext()
        {
            // Returning false keeps the user on this page once the error box has been shown.
            return CheckModbusRegister();
        }


        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        public override void UpdateWizardData()
        {
            // Argument order is address, power, total energy, daily energy. This differs from the
            // order of the fields on the page. Each decimal value is cast to int.
            _wizardData.ModbusParameter = new ModbusParam((int)numericUpDownModbusAdr.Value, (int)numericUpDownRegisterPower.Value, (int)numericUpDownRegisterEnergyTot.Value, (int)numericUpDownRegisterEnergyDay.Value);
        }

        #endregion

        /// <summary>
        /// Aktiviert die Registerfelder je nach den Messgrößen des Displaytyps.
        /// </summary>
        private void EnableControls()
        {
            // A null result means the display type lacks that measured quantity, so its register
            // field and label are greyed out.
            if (_wizardData.DisplayType.GetVariable(MeasuredVariableType.Power) != null)
            {
       
                numericUpDownRegisterPower.Enabled = true;
                labelRegisterPower.Enabled = true;
            }
            else
            {
                numericUpDownRegisterPower.Enabled = false;
                labelRegisterPower.Enabled = false;
            }


            if (_wizardData.DisplayType.GetVariable(MeasuredVariableType.EnergyDay) != null)
            {
                numericUpDownRegisterEnergyDay.Enabled = true;
                labelRegisterEnergyDay.Enabled = true;
            }
            else
            {
                numericUpDownRegisterEnergyDay.Enabled = false;
                labelRegisterEnergyDay.Enabled = false;
            }


            if (_wizardData.DisplayType.GetVariable(MeasuredVariableType.EnergyTotal) != null)
            {
                numericUpDownRegisterEnergyTot.Enabled = true;
                labelRegisterEnergyTot.Enabled = true;
            }
            else
            {
                numericUpDownRegisterEnergyTot.Enabled = false;
                labelRegisterEnergyTot.Enabled = false;
            }
        }

        /// <summary>
        /// Kontrolliert, ob die erfassten Registeradressen mindestens einen Offset haben.
        /// </summary>
        private bool CheckModbusRegister()
        {
            #region Check modbus registeradress offset

            // Holds the values of all three fields, whether or not they are enabled.
            List<int> registers = new List<int>();
            
            registers.Add((int)numericUpDownRegisterPower.Value);
            registers.Add((int)numericUpDownRegisterEnergyDay.Value);
            registers.Add((int)numericUpDownRegisterEnergyTot.Value);

            // Any mode not matched below leaves the offset at 0. Since Math.Abs never returns less
            // than 0, the check then always passes.
            int offset = 0;
            // The selected protocol must implement ISolarProtModbus; otherwise the as cast yields
            // null before RtuMode is read.
            ISolarProtModbus modbusProt = SolarProtocolHandler.Protocol(_wizardData.Inverter.SelectedSolarProtocol) as ISolarProtModbus;

            // The offset is the smallest allowed distance between two register numbers.
            // DoubleDigit, BigInt and FLoat need 2; Nibble and SingleDigit need 1.
            if (modbusProt.RtuMode == ModbusMode.DoubleDigit)
                offset = 2;
            else if (modbusProt.RtuMode == ModbusMode.Nibble || modbusProt.RtuMode == ModbusMode.SingleDigit)
                offset = 1;
            else if (modbusProt.RtuMode == ModbusMode.BigInt || modbusProt.RtuMode == ModbusMode.FLoat)
                offset = 2;

            for (int i = 0; i < registers.Count; i++)
            {
                for (int n = 0; n < registers.Count; n++)
                {
                    if (i != n)
                    {
                        // Example with offset 2: power 2 and day 3 give |2−3| = 1 < 2, which is an
                        // error; day 4 gives 2, which passes. With offset 1 only equal addresses
                        // fail. Each pair is compared twice, and the first conflict returns.
                        if (Math.Abs(registers[i] - registers[n]) < offset)
                        {
                            // The required offset is filled into the localized error text.
                            MessageBox.Show(String.Format(_rmMessage.GetString("strErrModbusRegisterOffset"), offset), _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }

            #endregion

            return true;
        }

        #region IDisposable Member

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Lets the base page release its own controls after this page's components.
            base.Dispose(disposing);        // WICHTIG
        }

        #endregion

        #region Vom Komponentendesigner generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelModbusAdr;
        private System.Windows.Forms.NumericUpDown numericUpDownModbusAdr;
        private SolarDisplayConfiguratorBase.ColorGroupBox groupBoxRegister;
        private System.Windows.Forms.NumericUpDown numericUpDownRegisterPower;
        private System.Windows.Forms.Label labelRegisterPower;
        private System.Windows.Forms.NumericUpDown numericUpDownRegisterEnergyDay;
        private System.Windows.Forms.Label labelRegisterEnergyDay;
        private System.Windows.Forms.NumericUpDown numericUpDownRegisterEnergyTot;
        private System.Windows.Forms.Label labelRegisterEnergyTot;

        /// <summary>
        /// Sets the ranges: address 1–247 and registers 1–25535. It also sets initial values of 1,
        /// which the constructor replaces, and wires the VisibleChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageModbusSettings));
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelModbusAdr = new System.Windows.Forms.Label();
            this.numericUpDownModbusAdr = new System.Windows.Forms.NumericUpDown();
            this.groupBoxRegister = new SolarDisplayConfiguratorBase.ColorGroupBox();
            this.numericUpDownRegisterEnergyDay = new System.Windows.Forms.NumericUpDown();
            this.labelRegisterEnergyDay = new System.Windows.Forms.Label();
            this.numericUpDownRegisterEnergyTot = new System.Windows.Forms.NumericUpDown();
            this.labelRegisterEnergyTot = new System.Windows.Forms.Label();
            this.numericUpDownRegisterPower = new System.Windows.Forms.NumericUpDown();
            this.labelRegisterPower = new System.Windows.Forms.Label();
            this.panelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownModbusAdr)).BeginInit();
            this.groupBoxRegister.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegisterEnergyDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegisterEnergyTot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegisterPower)).BeginInit();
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
            this.panelPage.Controls.Add(this.groupBoxRegister);
            this.panelPage.Controls.Add(this.numericUpDownModbusAdr);
            this.panelPage.Controls.Add(this.labelModbusAdr);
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
            // labelModbusAdr
            // 
            resources.ApplyResources(this.labelModbusAdr, "labelModbusAdr");
            this.errorProvider.SetError(this.labelModbusAdr, resources.GetString("labelModbusAdr.Error"));
            this.errorProvider.SetIconAlignment(this.labelModbusAdr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelModbusAdr.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelModbusAdr, ((int)(resources.GetObject("labelModbusAdr.IconPadding"))));
            this.labelModbusAdr.Name = "labelModbusAdr";
            this.toolTip.SetToolTip(this.labelModbusAdr, resources.GetString("labelModbusAdr.ToolTip"));
            // 
            // numericUpDownModbusAdr
            // 
            resources.ApplyResources(this.numericUpDownModbusAdr, "numericUpDownModbusAdr");
            this.errorProvider.SetError(this.numericUpDownModbusAdr, resources.GetString("numericUpDownModbusAdr.Error"));
            this.errorProvider.SetIconAlignment(this.numericUpDownModbusAdr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDownModbusAdr.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numericUpDownModbusAdr, ((int)(resources.GetObject("numericUpDownModbusAdr.IconPadding"))));
            this.numericUpDownModbusAdr.Maximum = new decimal(new int[] {
                247,
                0,
                0,
                0});
            this.numericUpDownModbusAdr.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.numericUpDownModbusAdr.Name = "numericUpDownModbusAdr";
            this.toolTip.SetToolTip(this.numericUpDownModbusAdr, resources.GetString("numericUpDownModbusAdr.ToolTip"));
            this.numericUpDownModbusAdr.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            // 
            // groupBoxRegister
            // 
            resources.ApplyResources(this.groupBoxRegister, "groupBoxRegister");
            this.groupBoxRegister.BorderColor = System.Drawing.Color.Black;
            this.groupBoxRegister.Controls.Add(this.numericUpDownRegisterEnergyDay);
            this.groupBoxRegister.Controls.Add(this.labelRegisterEnergyDay);
            this.groupBoxRegister.Controls.Add(this.numericUpDownRegisterEnergyTot);
            this.groupBoxRegister.Controls.Add(this.labelRegisterEnergyTot);
            this.groupBoxRegister.Controls.Add(this.numericUpDownRegisterPower);
            this.groupBoxRegister.Controls.Add(this.labelRegisterPower);
            this.errorProvider.SetError(this.groupBoxRegister, resources.GetString("groupBoxRegister.Error"));
            this.errorProvider.SetIconAlignment(this.groupBoxRegister, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBoxRegister.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBoxRegister, ((int)(resources.GetObject("groupBoxRegister.IconPadding"))));
            this.groupBoxRegister.Name = "groupBoxRegister";
            this.groupBoxRegister.TabStop = false;
            this.toolTip.SetToolTip(this.groupBoxRegister, resources.GetString("groupBoxRegister.ToolTip"));
            // 
            // numericUpDownRegisterEnergyDay
            // 
            resources.ApplyResources(this.numericUpDownRegisterEnergyDay, "numericUpDownRegisterEnergyDay");
            this.errorProvider.SetError(this.numericUpDownRegisterEnergyDay, resources.GetString("numericUpDownRegisterEnergyDay.Error"));
            this.errorProvider.SetIconAlignment(this.numericUpDownRegisterEnergyDay, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDownRegisterEnergyDay.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numericUpDownRegisterEnergyDay, ((int)(resources.GetObject("numericUpDownRegisterEnergyDay.IconPadding"))));
            this.numericUpDownRegisterEnergyDay.Maximum = new decimal(new int[] {
                25535,
                0,
                0,
                0});
            this.numericUpDownRegisterEnergyDay.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.numericUpDownRegisterEnergyDay.Name = "numericUpDownRegisterEnergyDay";
            this.toolTip.SetToolTip(this.numericUpDownRegisterEnergyDay, resources.GetString("numericUpDownRegisterEnergyDay.ToolTip"));
            this.numericUpDownRegisterEnergyDay.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            // 
            // labelRegisterEnergyDay
            // 
            resources.ApplyResources(this.labelRegisterEnergyDay, "labelRegisterEnergyDay");
            this.errorProvider.SetError(this.labelRegisterEnergyDay, resources.GetString("labelRegisterEnergyDay.Error"));
            this.errorProvider.SetIconAlignment(this.labelRegisterEnergyDay, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelRegisterEnergyDay.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelRegisterEnergyDay, ((int)(resources.GetObject("labelRegisterEnergyDay.IconPadding"))));
            this.labelRegisterEnergyDay.Name = "labelRegisterEnergyDay";
            this.toolTip.SetToolTip(this.labelRegisterEnergyDay, resources.GetString("labelRegisterEnergyDay.ToolTip"));
            // 
            // numericUpDownRegisterEnergyTot
            // 
            resources.ApplyResources(this.numericUpDownRegisterEnergyTot, "numericUpDownRegisterEnergyTot");
            this.errorProvider.SetError(this.numericUpDownRegisterEnergyTot, resources.GetString("numericUpDownRegisterEnergyTot.Error"));
            this.errorProvider.SetIconAlignment(this.numericUpDownRegisterEnergyTot, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDownRegisterEnergyTot.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numericUpDownRegisterEnergyTot, ((int)(resources.GetObject("numericUpDownRegisterEnergyTot.IconPadding"))));
            this.numericUpDownRegisterEnergyTot.Maximum = new decimal(new int[] {
                25535,
                0,
                0,
                0});
            this.numericUpDownRegisterEnergyTot.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.numericUpDownRegisterEnergyTot.Name = "numericUpDownRegisterEnergyTot";
            this.toolTip.SetToolTip(this.numericUpDownRegisterEnergyTot, resources.GetString("numericUpDownRegisterEnergyTot.ToolTip"));
            this.numericUpDownRegisterEnergyTot.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            // 
            // labelRegisterEnergyTot
            // 
            resources.ApplyResources(this.labelRegisterEnergyTot, "labelRegisterEnergyTot");
            this.errorProvider.SetError(this.labelRegisterEnergyTot, resources.GetString("labelRegisterEnergyTot.Error"));
            this.errorProvider.SetIconAlignment(this.labelRegisterEnergyTot, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelRegisterEnergyTot.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelRegisterEnergyTot, ((int)(resources.GetObject("labelRegisterEnergyTot.IconPadding"))));
            this.labelRegisterEnergyTot.Name = "labelRegisterEnergyTot";
            this.toolTip.SetToolTip(this.labelRegisterEnergyTot, resources.GetString("labelRegisterEnergyTot.ToolTip"));
            // 
            // numericUpDownRegisterPower
            // 
            resources.ApplyResources(this.numericUpDownRegisterPower, "numericUpDownRegisterPower");
            this.errorProvider.SetError(this.numericUpDownRegisterPower, resources.GetString("numericUpDownRegisterPower.Error"));
            this.errorProvider.SetIconAlignment(this.numericUpDownRegisterPower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDownRegisterPower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numericUpDownRegisterPower, ((int)(resources.GetObject("numericUpDownRegisterPower.IconPadding"))));
            this.numericUpDownRegisterPower.Maximum = new decimal(new int[] {
                25535,
                0,
                0,
                0});
            this.numericUpDownRegisterPower.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.numericUpDownRegisterPower.Name = "numericUpDownRegisterPower";
            this.toolTip.SetToolTip(this.numericUpDownRegisterPower, resources.GetString("numericUpDownRegisterPower.ToolTip"));
            this.numericUpDownRegisterPower.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            // 
            // labelRegisterPower
            // 
            resources.ApplyResources(this.labelRegisterPower, "labelRegisterPower");
            this.errorProvider.SetError(this.labelRegisterPower, resources.GetString("labelRegisterPower.Error"));
            this.errorProvider.SetIconAlignment(this.labelRegisterPower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelRegisterPower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelRegisterPower, ((int)(resources.GetObject("labelRegisterPower.IconPadding"))));
            this.labelRegisterPower.Name = "labelRegisterPower";
            this.toolTip.SetToolTip(this.labelRegisterPower, resources.GetString("labelRegisterPower.ToolTip"));
            // 
            // WizPageModbusSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizPageModbusSettings";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.VisibleChanged += new System.EventHandler(this.WizPageModbusSettings_VisibleChanged);
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownModbusAdr)).EndInit();
            this.groupBoxRegister.ResumeLayout(false);
            this.groupBoxRegister.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegisterEnergyDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegisterEnergyTot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegisterPower)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
