/*
 * Lets the user choose a fixed or a sensor-driven display brightness in percent, and converts
 * between these percents and device values with BrightnessParam, using the device correction from
 * SystemParameter and the application's own setting. Each time the page becomes visible it reloads
 * its boxes from WizardData and then sets which controls are enabled. DoNext checks the min/max
 * rule, and UpdateWizardData writes all three values back. The test buttons send one converted
 * value to the display through BrightnessTestDlg.
 */
using System;
using System.Windows.Forms;
using SolarDisplayConfiguratorBase;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Brightness of the display alone (Brightness mode): automatic or fixed brightness in
    /// percent, pre-filled from the values read from the device. Device values are converted as
    /// on WizPageGeneralSettings.
    /// </summary>
    public partial class WizPageBrightness : WizardPageBase
    {
        /// <summary>
        /// Shared wizard state: it is read each time the page is shown, written in
        /// UpdateWizardData, and supplies the display and its channel for the test dialog.
        /// </summary>
        private WizardData _wizardData;

        /// <summary>
        /// Brightness correction of the device; -1 (none) until the system parameters are read.
        /// </summary>
        private double _extCorrection = -1;
        /// <summary>
        /// Application-side correction from the settings; every conversion here, in both
        /// directions, passes it together with _extCorrection.
        /// </summary>
        private double _intCorrection = Properties.Settings.Default.brightnessCorrection;

        /// <summary>
        /// Created once in the constructor and reused for every test; its channel and user
        /// parameters are refreshed each time the page is shown.
        /// </summary>
        private BrightnessTestDlg _brightnessTestDlg;

        public WizPageBrightness(WizardData data, string stepName) : base(stepName)
        {
            InitializeComponent();
            InitializeToolTip();

            // These defaults stay on screen when no brightness parameters were read. They are set
            // before _wizardData is assigned, which is why the CheckedChanged handler tolerates a
            // null _wizardData.
            numericUpDownBrightness.Value = WizardData.DEF_BRIGHTNESS;
            numericUpDownMinBrightness.Value = WizardData.DEF_MIN_BRIGHTNESS;
            numericUpDownMaxBrightness.Value = WizardData.DEF_MAX_BRIGHTNESS;
            checkBoxBrightnessCtrl.Checked = WizardData.DEF_BRIGHTNESS_CTRL;

            _wizardData = data;
            _brightnessTestDlg = new BrightnessTestDlg(_wizardData);
        }

        private void InitializeToolTip()
        {
            toolTip.SetToolTip(checkBoxBrightnessCtrl, _rmMessage.GetString("strToolTipBrightnessCtrl"));
            toolTip.SetToolTip(numericUpDownBrightness, _rmMessage.GetString("strToolTipBrightness"));
            toolTip.SetToolTip(numericUpDownMinBrightness, _rmMessage.GetString("strToolTipMinBrightness"));
            toolTip.SetToolTip(numericUpDownMaxBrightness, _rmMessage.GetString("strToolTipMaxBrightness"));
            toolTip.SetToolTip(vistaButtonTestBrightness, _rmMessage.GetString("strToolTipBrightnessTest"));
            toolTip.SetToolTip(vistaButtonTestMinBrightness, _rmMessage.GetString("strToolTipBrightnessTest"));
            toolTip.SetToolTip(vistaButtonTestMaxBrightness, _rmMessage.GetString("strToolTipBrightnessTest"));
        }

        private void WizPageBrightness_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Without system parameters the correction keeps its previous value (-1 on the
                // first showing), and the conversions below use that value.
                if (_wizardData.SystemParameter != null)
                {
                    _extCorrection = _wizardData.SystemParameter.BrightnessCorrection;
                }
                if (_wizardData.BrightnessParameter != null)
                {
                    checkBoxBrightnessCtrl.Checked = _wizardData.BrightnessParameter.AutoBrightness;
                    // NumericUpDown throws ArgumentOutOfRangeException if a converted percent lies
                    // outside its Minimum..Maximum range.
                    numericUpDownBrightness.Value = BrightnessParam.BrightnessToPercent(_wizardData.BrightnessParameter.DefBrightness, _extCorrection, _intCorrection);
                    numericUpDownMinBrightness.Value = BrightnessParam.BrightnessToPercent(_wizardData.BrightnessParameter.MinBrightness, _extCorrection, _intCorrection);
                    numericUpDownMaxBrightness.Value = BrightnessParam.BrightnessToPercent(_wizardData.BrightnessParameter.MaxBrightness, _extCorrection, _intCorrection);
                }
                // Runs after loading so that the enabled state follows the loaded mode and whether
                // the display has an ambient sensor.
                EnableControls();

                // Refreshed on every showing so that a test uses the current display's CPU channel
                // and user parameters.
                _brightnessTestDlg.ComChannel = _wizardData.Display.GetComChannel(ComMode.Cpu);
                _brightnessTestDlg.UserParams = _wizardData.XC4GlobalParams.UserParamHandler;
            }
        }

        /// <summary>
        /// In automatic mode the minimum must not exceed the maximum.
        /// </summary>
        public override bool DoNext()
        {
            return CheckMinMax();
        }

        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        public override void UpdateWizardData()
        {
            // When min/max are invalid, WizardData is left untouched and the previous parameters
            // stay.
            if (!CheckMinMax())
            {
                return;
            }
            if (_wizardData.BrightnessParameter == null)
            {
                // Created when none was read from the device, so that the values entered here
                // still reach WizardData.
                _wizardData.BrightnessParameter = new BrightnessParam();
            }
            _wizardData.BrightnessParameter.AutoBrightness = checkBoxBrightnessCtrl.Checked;
            // All three values are written whatever the mode; the disabled ones carry what was
            // loaded or typed earlier.
            _wizardData.BrightnessParameter.DefBrightness = ToDevice(numericUpDownBrightness);
            _wizardData.BrightnessParameter.MinBrightness = ToDevice(numericUpDownMinBrightness);
            _wizardData.BrightnessParameter.MaxBrightness = ToDevice(numericUpDownMaxBrightness);
        }

        private bool CheckMinMax()
        {
            // Cleared first, so a mark from an earlier failed check disappears once the values are
            // valid or automatic mode is off.
            ClearError(numericUpDownMaxBrightness);
            // Only automatic mode uses min and max. For example, min 80 and max 60 fail with the
            // box checked, while the same numbers pass with a fixed brightness.
            if (checkBoxBrightnessCtrl.Checked && numericUpDownMinBrightness.Value > numericUpDownMaxBrightness.Value)
            {
                SetError(numericUpDownMaxBrightness, _rmMessage.GetString("strErrInvalidInput"));
                return false;
            }
            return true;
        }

        private int ToDevice(NumericUpDown percent)
        {
            // The (int) cast drops any fraction of the decimal before the percent goes through
            // PercentToBrightness with both corrections.
            return BrightnessParam.PercentToBrightness((int)percent.Value, _extCorrection, _intCorrection);
        }

        /// <summary>
        /// Automatic brightness needs the ambient light sensor; without it only the fixed value is
        /// offered.
        /// </summary>
        private void EnableControls()
        {
            // Without an ambient sensor the mode is forced to fixed before the box is disabled, so
            // no automatic setting is left that the user cannot turn off.
            if (!_wizardData.Display.AmbientEnabled)
            {
                checkBoxBrightnessCtrl.Checked = false;
            }
            checkBoxBrightnessCtrl.Enabled = _wizardData.Display.AmbientEnabled;

            // The two groups are enabled in opposite ways: the fixed value and its test button in
            // fixed mode, min and max with their test buttons in automatic mode.
            bool auto = checkBoxBrightnessCtrl.Checked;
            labelBrightness.Enabled = !auto;
            numericUpDownBrightness.Enabled = !auto;
            labelUnitBrightness.Enabled = !auto;
            vistaButtonTestBrightness.Enabled = !auto;

            labelMinBrightness.Enabled = auto;
            numericUpDownMinBrightness.Enabled = auto;
            labelUnitMinBrightness.Enabled = auto;
            vistaButtonTestMinBrightness.Enabled = auto;

            labelMaxBrightness.Enabled = auto;
            numericUpDownMaxBrightness.Enabled = auto;
            labelUnitMaxBrightness.Enabled = auto;
            vistaButtonTestMaxBrightness.Enabled = auto;
        }

        private void checkBoxBrightnessCtrl_CheckedChanged(object sender, EventArgs e)
        {
            // If this handler fires while the constructor sets the default, _wizardData is still
            // null, and EnableControls would dereference it.
            if (_wizardData != null)
            {
                EnableControls();
            }
        }

        private void vistaButtonTestBrightness_Click(object sender, EventArgs e)
        {
            // Each test button sends the device value of its own box, so the display shows the
            // brightness that box would configure.
            DoBrightnessTest(ToDevice(numericUpDownBrightness));
        }

        private void vistaButtonTestMinBrightness_Click(object sender, EventArgs e)
        {
            DoBrightnessTest(ToDevice(numericUpDownMinBrightness));
        }

        private void vistaButtonTestMaxBrightness_Click(object sender, EventArgs e)
        {
            DoBrightnessTest(ToDevice(numericUpDownMaxBrightness));
        }

        private void DoBrightnessTest(int brightness)
        {
            _brightnessTestDlg.Brightness = brightness;
            // ShowDialog blocks until the dialog closes, and Error is read only afterwards; any
            // code other than the two below shows no message.
            _brightnessTestDlg.ShowDialog();
            if (_brightnessTestDlg.Error == BrightnessTestDlg.ErrCode.ConnectionFailed)
            {
                MessageBox.Show(_rmMessage.GetString("strErrDispConnect"), _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (_brightnessTestDlg.Error == BrightnessTestDlg.ErrCode.ConfigFailed)
            {
                // The message text is built from the dialog's error list by the configuration
                // page's formatter.
                MessageBox.Show(WizPageConfiguration.GetConfigError(_brightnessTestDlg.ErrList), _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_MouseEnter(object sender, EventArgs e)
        {
            this.button_MouseEnter(sender, e);
        }

        private void btn_MouseLeave(object sender, EventArgs e)
        {
            this.button_MouseLeave(sender, e);
        }
    }
}
