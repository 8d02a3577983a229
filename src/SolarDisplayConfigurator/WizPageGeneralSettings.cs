/*
 * Wizard page that edits a CO2 factor and display brightness settings, and lets the user preview a
 * brightness on the connected display. Each time the page becomes visible it reads the external
 * brightness correction, enables controls to suit the display and inverter protocol, and loads
 * stored brightness values into the spin boxes. UpdateWizardData writes the edited values back
 * into the shared WizardData. Brightness is shown as a percentage but stored as a raw value, so
 * every read or write goes through BrightnessParam with both correction factors.
 */
using System.Windows.Forms;
using DALNOVAN.Config;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using DALNOVAN.Config.Converter;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator
{
    public class WizPageGeneralSettings : SolarDisplayConfiguratorBase.WizardPageBase
    {
        /// <summary>
        /// Shared wizard state, assigned in the constructor after the controls exist;
        /// EnableControls checks it for null because events can fire before the assignment.
        /// </summary>
        private WizardData _wizardData;

        /// <summary>
        /// Stays -1 until a SystemParameter is present when the page is shown; it is passed to the
        /// percent conversions unchanged either way.
        /// </summary>
        private double _extCorrection = -1;
        private double _intCorrection = Properties.Settings.Default.brightnessCorrection;

        /// <summary>
        /// Created once per page and reused for every test; Dispose releases it because it is not
        /// held in components.
        /// </summary>
        private BrightnessTestDlg _brightnessTestDlg;
        #region "Windows Form Designer generated code"

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelCO2FactorUnit;
        private System.Windows.Forms.NumericUpDown numericUpDownCO2Factor;
        private System.Windows.Forms.Label labelCO2Factor;
        private SolarDisplayConfiguratorBase.ColorGroupBox groupBoxBrightness;
        private System.Windows.Forms.Button vistaButtonTestMaxBrightness;
        private System.Windows.Forms.Button vistaButtonTestMinBrightness;
        private System.Windows.Forms.Label labelMaxBrightness;
        private System.Windows.Forms.Button vistaButtonTestBrightness;
        private System.Windows.Forms.Label labelMinBrightness;
        private System.Windows.Forms.Label labelUnitMaxBrightness;
        private System.Windows.Forms.Label labelUnitMinBrightness;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxBrightness;
        private System.Windows.Forms.NumericUpDown numericUpDownMinBrightness;
        private System.Windows.Forms.Label labelBrightness;
		private System.Windows.Forms.Label labelUnitBrightness;
		private System.Windows.Forms.CheckBox checkBoxBrightnessCtrl;
		private System.Windows.Forms.NumericUpDown numericUpDownBrightness;
		/// <summary>
		/// Setting Checked to true raises CheckedChanged, which calls EnableControls while
		/// _wizardData is still null, so that call returns at once. The CO2 decimal has 7 with
		/// scale 1, i.e. 0.7.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		public WizPageGeneralSettings(WizardData data, string stepName) : base(stepName)
		{
			InitializeComponent();
            InitializeToolTip();

            numericUpDownCO2Factor.Value = new Decimal(new int[] { 7, 0, 0, 65536 });
            numericUpDownBrightness.Value = new Decimal(new int[] { 50, 0, 0, 0 });
            numericUpDownMinBrightness.Value = new Decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownMaxBrightness.Value = new Decimal(new int[] { 75, 0, 0, 0 });
            checkBoxBrightnessCtrl.Checked = true;

            _wizardData = data;
            _brightnessTestDlg = new BrightnessTestDlg(_wizardData);
		}

        private void InitializeToolTip()
        {
            toolTip.SetToolTip(numericUpDownCO2Factor, _rmMessage.GetString("strToolTipCO2Factor"));
            toolTip.SetToolTip(checkBoxBrightnessCtrl, _rmMessage.GetString("strToolTipBrightnessCtrl"));
            toolTip.SetToolTip(numericUpDownBrightness, _rmMessage.GetString("strToolTipBrightness"));
            toolTip.SetToolTip(numericUpDownMinBrightness, _rmMessage.GetString("strToolTipMinBrightness"));
            toolTip.SetToolTip(numericUpDownMaxBrightness, _rmMessage.GetString("strToolTipMaxBrightness"));
            toolTip.SetToolTip(vistaButtonTestBrightness, _rmMessage.GetString("strToolTipBrightnessTest"));
            toolTip.SetToolTip(vistaButtonTestMaxBrightness, _rmMessage.GetString("strToolTipBrightnessTest"));
            toolTip.SetToolTip(vistaButtonTestMinBrightness, _rmMessage.GetString("strToolTipBrightnessTest"));
        }

        /// <summary>
        /// Only acts when the page is being shown. The correction must be read before
        /// UpdateControlsData, whose conversions use it. The test dialog's channel and parameters
        /// are refreshed here, so a test uses the values from the last time the page was shown.
        /// </summary>
        private void WizPageGeneralSettings_VisibleChanged(object sender, System.EventArgs e)
		{
            if (this.Visible)
            {
                if (_wizardData.SystemParameter != null)
                {
                    _extCorrection = _wizardData.SystemParameter.BrightnessCorrection;
                }

                EnableControls();
                UpdateControlsData();

                _brightnessTestDlg.ComChannel = _wizardData.Display.GetComChannel(ComMode.Cpu);
                _brightnessTestDlg.UserParams = _wizardData.XC4GlobalParams.UserParamHandler;
            }
		}

        /// <summary>
        /// Returning false keeps the wizard on this page when the CO2 digit check fails.
        /// </summary>
        public override bool DoNext()
        {
            if (!DisplaySizeChecker.CO2Digits(_wizardData, true)) { return false; }

            return true;
        }

        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        /// <summary>
        /// Casting the spin box values to int truncates any fraction before conversion. A missing
        /// BrightnessParameter is created here so the brightness fields can always be written.
        /// Stored min, max and default are raw brightness values, not percentages.
        /// </summary>
        public override void UpdateWizardData()
        {
            decimal setCO2Factor = numericUpDownCO2Factor.Value;
            bool setAutoBrightness = checkBoxBrightnessCtrl.Checked;
            int setDefBrightness = BrightnessParam.PercentToBrightness((int)numericUpDownBrightness.Value, _extCorrection, _intCorrection);
            int setMinBrightness = BrightnessParam.PercentToBrightness((int)numericUpDownMinBrightness.Value, _extCorrection, _intCorrection);
            int setMaxBrightness = BrightnessParam.PercentToBrightness((int)numericUpDownMaxBrightness.Value, _extCorrection, _intCorrection);

            _wizardData.GeneralParameter.CO2Factor = setCO2Factor;
            if (_wizardData.BrightnessParameter == null) 
            { 
                _wizardData.BrightnessParameter = new BrightnessParam(); 
            }
            _wizardData.BrightnessParameter.AutoBrightness = setAutoBrightness;
            _wizardData.BrightnessParameter.DefBrightness = setDefBrightness;
            _wizardData.BrightnessParameter.MaxBrightness = setMaxBrightness;
            _wizardData.BrightnessParameter.MinBrightness = setMinBrightness;
        }


        /// <summary>
        /// The CO2 field is enabled only when the display type has a CO2 variable and the inverter
        /// protocol supplies a CO2 variable that it does not treat as an independent secondary
        /// variable.
        /// </summary>
        private void EnableControls()
        {
            if (_wizardData == null) { return; }

            bool enableCO2 = _wizardData.DisplayType.GetVariable(MeasuredVariableType.CO2) != null;
            Protocol.ISolarProt inverterProt = Protocol.SolarProtocolHandler.Protocol(_wizardData.Inverter.SelectedSolarProtocol);
            DALNOVAN.Measurement.MeasuredVariable invVar = inverterProt.GetVariable(MeasuredVariableType.CO2);
            bool dependentVar = (invVar != null) && !inverterProt.IsIndependentSecondaryVariable(invVar.VarType);
            bool enableField = enableCO2 && dependentVar;

            labelCO2Factor.Enabled = enableField;
            labelCO2FactorUnit.Enabled = enableField;
            numericUpDownCO2Factor.Enabled = enableField;

            // Without ambient sensing the automatic mode is forced off. Changing Checked raises
            // CheckedChanged, which re-enters this method once before the rest of this call runs.
            if (!_wizardData.Display.AmbientEnabled)
            {
                checkBoxBrightnessCtrl.Checked = false;
            }
            checkBoxBrightnessCtrl.Enabled = _wizardData.Display.AmbientEnabled;

            // Checked means automatic mode: min and max are editable and the fixed brightness is
            // greyed out; unchecked is the reverse.
            labelBrightness.Enabled = !checkBoxBrightnessCtrl.Checked;
            numericUpDownBrightness.Enabled = !checkBoxBrightnessCtrl.Checked;
            labelUnitBrightness.Enabled = !checkBoxBrightnessCtrl.Checked;
            vistaButtonTestBrightness.Enabled = !checkBoxBrightnessCtrl.Checked;

            labelMaxBrightness.Enabled = checkBoxBrightnessCtrl.Checked;
            numericUpDownMaxBrightness.Enabled = checkBoxBrightnessCtrl.Checked;
            labelUnitMaxBrightness.Enabled = checkBoxBrightnessCtrl.Checked;
            vistaButtonTestMaxBrightness.Enabled = checkBoxBrightnessCtrl.Checked;

            labelMinBrightness.Enabled = checkBoxBrightnessCtrl.Checked;
            numericUpDownMinBrightness.Enabled = checkBoxBrightnessCtrl.Checked;
            labelUnitMinBrightness.Enabled = checkBoxBrightnessCtrl.Checked;
            vistaButtonTestMinBrightness.Enabled = checkBoxBrightnessCtrl.Checked;
        }

        /// <summary>
        /// Keeps the enabled state in step whenever the automatic mode is toggled, by the user or
        /// in code.
        /// </summary>
        private void checkBoxBrightnessCtrl_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// With no stored BrightnessParameter the spin boxes keep their current values. Assigning
        /// Checked may raise CheckedChanged and re-run EnableControls. NumericUpDown throws if a
        /// converted percentage lies outside the control's Minimum and Maximum.
        /// </summary>
        private void UpdateControlsData()
        {
            if (_wizardData.BrightnessParameter == null) { return; }

            checkBoxBrightnessCtrl.Checked = _wizardData.BrightnessParameter.AutoBrightness;
            numericUpDownBrightness.Value = BrightnessParam.BrightnessToPercent(_wizardData.BrightnessParameter.DefBrightness, _extCorrection, _intCorrection);
            numericUpDownMinBrightness.Value = BrightnessParam.BrightnessToPercent(_wizardData.BrightnessParameter.MinBrightness, _extCorrection, _intCorrection);
            numericUpDownMaxBrightness.Value = BrightnessParam.BrightnessToPercent(_wizardData.BrightnessParameter.MaxBrightness, _extCorrection, _intCorrection);
        }

        /// <summary>
        /// Tests the value currently in the spin box, not the stored one, so a setting can be
        /// previewed before the wizard saves it.
        /// </summary>
        private void vistaButtonTestBrightness_Click(System.Object sender, System.EventArgs e)
        {
            int brightnessDisp = (int)numericUpDownBrightness.Value;

            DoBrightnessTest(BrightnessParam.PercentToBrightness(brightnessDisp, _extCorrection, _intCorrection));
        }

        private void vistaButtonTestMinBrightness_Click(System.Object sender, System.EventArgs e)
        {
            int brightnessDisp = (int)numericUpDownMinBrightness.Value;

            DoBrightnessTest(BrightnessParam.PercentToBrightness(brightnessDisp, _extCorrection, _intCorrection));
        }

        private void vistaButtonTestMaxBrightness_Click(System.Object sender, System.EventArgs e)
        {
            int brightnessDisp = (int)numericUpDownMaxBrightness.Value;

            DoBrightnessTest(BrightnessParam.PercentToBrightness(brightnessDisp, _extCorrection, _intCorrection));
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes; its Error code is checked afterwards, so only
        /// connection and configuration failures produce a message box here.
        /// </summary>
        private void DoBrightnessTest(int brightness)
        {
            _brightnessTestDlg.Brightness = brightness;
            _brightnessTestDlg.ShowDialog();
            if (_brightnessTestDlg.Error == BrightnessTestDlg.ErrCode.ConnectionFailed)
            {
                MessageBox.Show(_rmMessage.GetString("strErrDispConnect"), _rmMessage.GetString("strAppName"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (_brightnessTestDlg.Error == BrightnessTestDlg.ErrCode.ConfigFailed)
            {
                MessageBox.Show(WizPageConfiguration.GetConfigError(_brightnessTestDlg.ErrList), _rmMessage.GetString("strAppName"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Forwards hover events of the test buttons to the base page's handlers.
        /// </summary>
        private void btn_MouseEnter(object sender, EventArgs e)
        {
            this.button_MouseEnter(sender, e);
        }

        private void btn_MouseLeave(object sender, EventArgs e)
        {
            this.button_MouseLeave(sender, e);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
            if (disposing && _brightnessTestDlg != null)
            {
                _brightnessTestDlg.Dispose();
            }
			base.Dispose(disposing);
		}
        /// <summary>
        /// Builds and lays out the controls from resources and wires CheckedChanged and
        /// VisibleChanged, which drive the page logic. The CO2 factor shows three decimals and
        /// steps by 0.01; the constructor then overwrites the default values set here.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolarDisplayConfigurator.WizPageGeneralSettings));
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelCO2Factor = new System.Windows.Forms.Label();
            this.numericUpDownCO2Factor = new System.Windows.Forms.NumericUpDown();
            this.labelCO2FactorUnit = new System.Windows.Forms.Label();
            this.groupBoxBrightness = new SolarDisplayConfiguratorBase.ColorGroupBox();
            this.vistaButtonTestMaxBrightness = new System.Windows.Forms.Button();
            this.vistaButtonTestMinBrightness = new System.Windows.Forms.Button();
            this.labelMaxBrightness = new System.Windows.Forms.Label();
            this.vistaButtonTestBrightness = new System.Windows.Forms.Button();
            this.labelMinBrightness = new System.Windows.Forms.Label();
            this.labelUnitMaxBrightness = new System.Windows.Forms.Label();
            this.labelUnitMinBrightness = new System.Windows.Forms.Label();
            this.numericUpDownMaxBrightness = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMinBrightness = new System.Windows.Forms.NumericUpDown();
            this.labelBrightness = new System.Windows.Forms.Label();
            this.labelUnitBrightness = new System.Windows.Forms.Label();
            this.checkBoxBrightnessCtrl = new System.Windows.Forms.CheckBox();
            this.numericUpDownBrightness = new System.Windows.Forms.NumericUpDown();
            this.panelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCO2Factor)).BeginInit();
            this.groupBoxBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            // 
            // panelPage
            // 
            this.panelPage.Controls.Add(this.groupBoxBrightness);
            this.panelPage.Controls.Add(this.labelCO2FactorUnit);
            this.panelPage.Controls.Add(this.numericUpDownCO2Factor);
            this.panelPage.Controls.Add(this.labelCO2Factor);
            this.panelPage.Controls.Add(this.labelTitle);
            // 
            // buttonNext
            // 
            this.buttonNext.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            // 
            // buttonBack
            // 
            this.buttonBack.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // labelCO2Factor
            // 
            resources.ApplyResources(this.labelCO2Factor, "labelCO2Factor");
            this.labelCO2Factor.Name = "labelCO2Factor";
            // 
            // numericUpDownCO2Factor
            // 
            this.numericUpDownCO2Factor.DecimalPlaces = 3;
            this.numericUpDownCO2Factor.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownCO2Factor, "numericUpDownCO2Factor");
            this.numericUpDownCO2Factor.Name = "numericUpDownCO2Factor";
            // 
            // labelCO2FactorUnit
            // 
            resources.ApplyResources(this.labelCO2FactorUnit, "labelCO2FactorUnit");
            this.labelCO2FactorUnit.Name = "labelCO2FactorUnit";
            // 
            // groupBoxBrightness
            // 
            this.groupBoxBrightness.BorderColor = System.Drawing.Color.Black;
            this.groupBoxBrightness.Controls.Add(this.vistaButtonTestMaxBrightness);
            this.groupBoxBrightness.Controls.Add(this.vistaButtonTestMinBrightness);
            this.groupBoxBrightness.Controls.Add(this.labelMaxBrightness);
            this.groupBoxBrightness.Controls.Add(this.vistaButtonTestBrightness);
            this.groupBoxBrightness.Controls.Add(this.labelMinBrightness);
            this.groupBoxBrightness.Controls.Add(this.labelUnitMaxBrightness);
            this.groupBoxBrightness.Controls.Add(this.labelUnitMinBrightness);
            this.groupBoxBrightness.Controls.Add(this.numericUpDownMaxBrightness);
            this.groupBoxBrightness.Controls.Add(this.numericUpDownMinBrightness);
            this.groupBoxBrightness.Controls.Add(this.labelBrightness);
            this.groupBoxBrightness.Controls.Add(this.labelUnitBrightness);
            this.groupBoxBrightness.Controls.Add(this.checkBoxBrightnessCtrl);
            this.groupBoxBrightness.Controls.Add(this.numericUpDownBrightness);
            resources.ApplyResources(this.groupBoxBrightness, "groupBoxBrightness");
            this.groupBoxBrightness.Name = "groupBoxBrightness";
            this.groupBoxBrightness.TabStop = false;
            // 
            // vistaButtonTestMaxBrightness
            // 
            this.vistaButtonTestMaxBrightness.BackColor = System.Drawing.Color.Transparent;
            this.vistaButtonTestMaxBrightness.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.vistaButtonTestMaxBrightness.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.vistaButtonTestMaxBrightness.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            resources.ApplyResources(this.vistaButtonTestMaxBrightness, "vistaButtonTestMaxBrightness");
            this.vistaButtonTestMaxBrightness.Name = "vistaButtonTestMaxBrightness";
            this.vistaButtonTestMaxBrightness.Tag = "";
            this.vistaButtonTestMaxBrightness.UseVisualStyleBackColor = false;
            this.vistaButtonTestMaxBrightness.Click += new System.EventHandler(this.vistaButtonTestMaxBrightness_Click);
            this.vistaButtonTestMaxBrightness.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.vistaButtonTestMaxBrightness.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // vistaButtonTestMinBrightness
            // 
            this.vistaButtonTestMinBrightness.BackColor = System.Drawing.Color.Transparent;
            this.vistaButtonTestMinBrightness.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.vistaButtonTestMinBrightness.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.vistaButtonTestMinBrightness.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            resources.ApplyResources(this.vistaButtonTestMinBrightness, "vistaButtonTestMinBrightness");
            this.vistaButtonTestMinBrightness.Name = "vistaButtonTestMinBrightness";
            this.vistaButtonTestMinBrightness.Tag = "";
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
            // vistaButtonTestBrightness
            // 
            this.vistaButtonTestBrightness.BackColor = System.Drawing.Color.Transparent;
            this.vistaButtonTestBrightness.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.vistaButtonTestBrightness.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.vistaButtonTestBrightness.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            resources.ApplyResources(this.vistaButtonTestBrightness, "vistaButtonTestBrightness");
            this.vistaButtonTestBrightness.Name = "vistaButtonTestBrightness";
            this.vistaButtonTestBrightness.Tag = "";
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
            // labelUnitMaxBrightness
            // 
            resources.ApplyResources(this.labelUnitMaxBrightness, "labelUnitMaxBrightness");
            this.labelUnitMaxBrightness.Name = "labelUnitMaxBrightness";
            // 
            // labelUnitMinBrightness
            // 
            resources.ApplyResources(this.labelUnitMinBrightness, "labelUnitMinBrightness");
            this.labelUnitMinBrightness.Name = "labelUnitMinBrightness";
            // 
            // numericUpDownMaxBrightness
            // 
            resources.ApplyResources(this.numericUpDownMaxBrightness, "numericUpDownMaxBrightness");
            this.numericUpDownMaxBrightness.Name = "numericUpDownMaxBrightness";
            this.numericUpDownMaxBrightness.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            // 
            // numericUpDownMinBrightness
            // 
            resources.ApplyResources(this.numericUpDownMinBrightness, "numericUpDownMinBrightness");
            this.numericUpDownMinBrightness.Name = "numericUpDownMinBrightness";
            this.numericUpDownMinBrightness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelBrightness
            // 
            resources.ApplyResources(this.labelBrightness, "labelBrightness");
            this.labelBrightness.Name = "labelBrightness";
            // 
            // labelUnitBrightness
            // 
            resources.ApplyResources(this.labelUnitBrightness, "labelUnitBrightness");
            this.labelUnitBrightness.Name = "labelUnitBrightness";
            // 
            // checkBoxBrightnessCtrl
            // 
            resources.ApplyResources(this.checkBoxBrightnessCtrl, "checkBoxBrightnessCtrl");
            this.checkBoxBrightnessCtrl.Name = "checkBoxBrightnessCtrl";
            this.checkBoxBrightnessCtrl.UseVisualStyleBackColor = true;
            this.checkBoxBrightnessCtrl.CheckedChanged += new System.EventHandler(this.checkBoxBrightnessCtrl_CheckedChanged);
            // 
            // numericUpDownBrightness
            // 
            resources.ApplyResources(this.numericUpDownBrightness, "numericUpDownBrightness");
            this.numericUpDownBrightness.Name = "numericUpDownBrightness";
            this.numericUpDownBrightness.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "WizPageGeneralSettings";
            this.VisibleChanged += new System.EventHandler(this.WizPageGeneralSettings_VisibleChanged);
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCO2Factor)).EndInit();
            this.groupBoxBrightness.ResumeLayout(false);
            this.groupBoxBrightness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightness)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
