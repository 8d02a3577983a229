/*
 * Collects the S0 pulse-meter settings for the wizard: the pulse ratio as pulses over kWh, an
 * energy offset with its unit, the peak power of one or two channels, a simulation flag and an
 * update cycle. Each box's Validating handler checks its text, puts an error mark on a nearby
 * control and recomputes the maximum pulse rate shown in a label. DoNext runs the checks again and
 * also looks for any mark still set before it lets the wizard move on. UpdateWizardData then
 * parses the same boxes into S0Param and PlantParam on the shared WizardData. Both channel powers
 * are converted to kW; their sum is used for the energy plausibility check and the larger one for
 * the pulse-frequency check.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using SolarDisplayConfigurator.ConfigBuilder.Calc;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Properties;
using SolarDisplayConfiguratorBase;
using DALNOVAN.Calc;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator {
    public partial class WizPageS0Parameter : WizardPageBase {
        /// <summary>
        /// InitializeComponent must run first because it creates every control used below;
        /// InitializeToolTip relies on the controls it creates.
        /// </summary>
        public WizPageS0Parameter(WizardData data, string stepName)
            : base(stepName) {
            InitializeComponent();
            InitializeToolTip();

            _wizardData = data;
            // The boxes get their defaults before any unit is selected. Selecting a power unit
            // fires a handler that parses textBoxPower and textBoxPower2, so both must already
            // hold numbers.
            textBoxPulseRatekWh.Text = "1";
            textBoxEnergy.Text = "0";
            textBoxPulseRateImp.Text = "5000";
            textBoxPower.Text = "10";
            textBoxPower2.Text = "0";

            ComboBox.ObjectCollection list = comboBoxUnitEnergy.Items;
            foreach (string ue in Enum.GetNames(typeof(UnitEnergy))) {
                list.Add(ue);
            }
            // The items are the enum names, so the selection is matched by the name string.
            comboBoxUnitEnergy.SelectedItem = UnitEnergy.kWh.ToString();

            ComboBox.ObjectCollection list2 = comboBoxUnitPower.Items;
            foreach (string up in Enum.GetNames(typeof(UnitPower))) {
                list2.Add(up);
            }

            // While comboBoxUnitPower is selected, comboBoxUnitPower2 has no selection yet, so
            // GetPeakPowerkW counts channel 2 as 0 kW in that handler run.
            ComboBox.ObjectCollection list3 = comboBoxUnitPower2.Items;
            foreach (string up in Enum.GetNames(typeof(UnitPower))) {
                list3.Add(up);
            }

            // kW PVPower
            comboBoxUnitPower.SelectedItem = UnitPower.kW.ToString();
            comboBoxUnitPower2.SelectedItem = UnitPower.kW.ToString();

            // Fills the label from the defaults: the larger of 10 kW and 0 kW, so 10 kW.
            SetMaxPulseRate();
        }

        private void InitializeToolTip() {
            toolTip.SetToolTip(textBoxPulseRateImp, _rmMessage.GetString("strToolTipS0Pulse"));
            toolTip.SetToolTip(textBoxPulseRatekWh, _rmMessage.GetString("strToolTipS0PulsekWh"));
            toolTip.SetToolTip(textBoxEnergy, _rmMessage.GetString("strToolTipS0Energy"));
            toolTip.SetToolTip(textBoxPower, _rmMessage.GetString("strToolTipS0PeakPower"));
            toolTip.SetToolTip(labelMaxPulseRateValue, _rmMessage.GetString("strToolTipMaxPulseRate"));
            toolTip.SetToolTip(checkEnableSim, _rmMessage.GetString("strToolTipEnableS0Sim"));
            toolTip.SetToolTip(numUpDownUpdateTime, _rmMessage.GetString("strToolTipS0UpdateCycle"));
        }

        /// <summary>
        /// Runs each time the page is shown or hidden, so the second channel's box and unit list
        /// follow the setting's current value.
        /// </summary>
        private void panelPage_VisibleChanged(object sender, EventArgs e) {
            // Mono's binding does not follow a later change of the setting (a /s settings file).
            textBoxPower2.Visible = comboBoxUnitPower2.Visible = Settings.Default.MultipleS0Channels;
        }

        /// <summary>
        /// The checks run in this order and stop at the first failure, which leaves that failure's
        /// error mark on screen.
        /// </summary>
        public override bool DoNext() {
            if (!CheckPulseRateImp()) {
                return false;
            }
            if (!CheckPulseRatekWh()) {
                return false;
            }
            if (!CheckEnergy()) {
                return false;
            }
            if (!CheckPower()) {
                return false;
            }
            if (!CheckPulseRate()) {
                return false;
            }

            // Catches marks left by earlier Validating runs that the checks above do not repeat,
            // such as an invalid second-channel power from CheckPower2.
            if (HasError()) {
                return false;
            }

            return true;
        }

        public override bool DoPrev() {
            return base.DoPrev();
        }

        /// <summary>
        /// Does nothing while any error mark is shown, so WizardData keeps its previous parameters.
        /// </summary>
        public override void UpdateWizardData() {
            if (HasError()) {
                return;
            }

            _wizardData.Inverter = InverterHandler.S0Inv;
            // Every parse runs before either parameter object is assigned. A FormatException
            // therefore leaves both S0Parameter and PlantParameter unchanged, although Inverter
            // has already been set.
            try {
                double pulseRateImp = Double.Parse(textBoxPulseRateImp.Text);
                int pulseRatekWh = Int32.Parse(textBoxPulseRatekWh.Text);
                double energy = Double.Parse(textBoxEnergy.Text);

                double peakPowerkW = GetSumPeakPowerkW();
                UnitEnergy energyUnit = UnitConverter.ToUnitEnergy(comboBoxUnitEnergy.SelectedItem.ToString());
                // Converts seconds to milliseconds: the designer limits the control to 1–60, so
                // this is 1000–60000.
                int updateTimems = (int)numUpDownUpdateTime.Value * 1000;

                S0Param s0Param = new S0Param(pulseRateImp, pulseRatekWh, updateTimems, checkEnableSim.Checked);
                _wizardData.S0Parameter = s0Param;
                // Peak power is stored as the sum of both channels in kW, for example 10 kW plus 4
                // kW gives 14 kW.
                PlantParam plantParam = new PlantParam(peakPowerkW, UnitPower.kW,
                                                       energy, energyUnit,
                                                       0.0, UnitEnergy.kWh);
                _wizardData.PlantParameter = plantParam;
            } catch (FormatException) {
            }
        }

        #region Event Handler

        /// <summary>
        /// No Validating handler here sets e.Cancel except the energy ones, so focus can leave a
        /// box while it still has an error mark.
        /// </summary>
        private void textBoxPulseRateImp_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ClearError(textBoxPulseRateImp);
            CheckPulseRateImp();
            CheckPulseRate();
        }

        private void textBoxPulseRatekWh_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ClearError(textBoxPulseRatekWh);
            CheckPulseRatekWh();
            CheckPulseRate();
        }

        /// <summary>
        /// CheckPower2 must also pass, because SetMaxPulseRate parses both power boxes without
        /// catching FormatException.
        /// </summary>
        private void textBoxPower_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ClearError(textBoxPower);
            if (!CheckPower() || !CheckPower2()) {
                return;
            }
            // The OK mode only shows a warning; its result is ignored and validation continues.
            CheckEnergySize(EnergySizeChecking.OK);
            SetMaxPulseRate();
            CheckPulseRate();
        }

        private void textBoxPower2_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ClearError(textBoxPower2);
            if (!CheckPower2()) {
                return;
            }
            CheckEnergySize(EnergySizeChecking.OK);
            SetMaxPulseRate();
            CheckPulseRate();
        }

        /// <summary>
        /// In YesNo mode, answering No cancels validation and keeps focus in the energy box.
        /// </summary>
        private void textBoxEnergy_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ClearError(textBoxEnergy);
            if (!CheckEnergy()) {
                return;
            }
            if (!CheckEnergySize(EnergySizeChecking.YesNo)) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Repeats the plausibility check after a unit change, because the same number in a larger
        /// unit is a larger energy.
        /// </summary>
        private void comboBoxUnitEnergy_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            if (!CheckEnergySize(EnergySizeChecking.YesNo)) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Covers every control that the checks mark, and also the text boxes themselves.
        /// </summary>
        private bool HasError() {
            if (HasError(textBoxPulseRateImp)) {
                return true;
            }
            if (HasError(textBoxPulseRatekWh)) {
                return true;
            }
            if (HasError(textBoxPower)) {
                return true;
            }
            if (HasError(textBoxPower2)) {
                return true;
            }
            if (HasError(textBoxEnergy)) {
                return true;
            }
            if (HasError(labelPulseRateUnit)) {
                return true;
            }

            if (HasError(comboBoxUnitPower)) {
                return true;
            }
            if (HasError(comboBoxUnitPower2)) {
                return true;
            }
            if (HasError(comboBoxUnitEnergy)) {
                return true;
            }
            return false;
        }

        private void ClearAllErrors() {
            ClearError(textBoxPulseRateImp);
            ClearError(textBoxPulseRatekWh);
            ClearError(textBoxPower);
            ClearError(textBoxPower2);
            ClearError(textBoxEnergy);
            ClearError(labelPulseRateUnit);

            ClearError(comboBoxUnitPower);
            ClearError(comboBoxUnitPower2);
            ClearError(comboBoxUnitEnergy);
        }

        /// <summary>
        /// While any mark is shown, the power text may not parse, so the label keeps its last
        /// value. Otherwise the new unit changes the kW value and so the maximum rate.
        /// </summary>
        private void comboBoxUnitPower_SelectedValueChanged(object sender, EventArgs e) {
            if (HasError()) {
                return;
            }
            SetMaxPulseRate();
            if (!CheckPulseRate()) {
                return;
            }
        }

        private void comboBoxUnitPower2_SelectedValueChanged(object sender, EventArgs e) {
            if (HasError()) {
                return;
            }
            SetMaxPulseRate();
            if (!CheckPulseRate()) {
                return;
            }
        }

        private void comboBoxUnitEnergy_SelectedValueChanged(object sender, EventArgs e) {
        }

        #endregion

        #region Check------------------------------------------------------------------------

        /// <summary>
        /// Check if pulse rate is suitable for the plant size.
        /// </summary>
        /// <returns>true if OK (no error)</returns>
        private bool CheckPulseRate() {
            // A text that does not parse returns true without touching the mark, so the field
            // checks stay in charge of reporting bad input. GetMaxPeakPowerkW can throw here as
            // well.
            double peakPowerkW;
            int pulseRatekWh;
            double pulseRateImp;
            try {
                peakPowerkW = GetMaxPeakPowerkW();
                pulseRatekWh = Int32.Parse(textBoxPulseRatekWh.Text);
                pulseRateImp = Double.Parse(textBoxPulseRateImp.Text);
            } catch (FormatException) {
                return true;
            }

            // For example, 1000 imp over 2 kWh gives 500 pulses per kWh.
            double perkWh = pulseRateImp / pulseRatekWh;   //pulses per kWh

            bool ok = S0ParamCalculator.CalcFreqPulse(peakPowerkW, perkWh) <= S0ParamCalculator.MAX_FREQ_PULSE;
            if (!ok) {
                SetError(labelPulseRateUnit, String.Format(_rmMessage.GetString("strErrImpRate"), S0ParamCalculator.MAX_FREQ_PULSE));
                return ok;
            }
            ClearError(labelPulseRateUnit);
            return ok;
        }

        /// <summary>
        /// Double.TryParse accepts group separators by default. In a culture that groups with ".",
        /// "5.000" would become 5000, so the separator test rejects it.
        /// </summary>
        private bool CheckPulseRateImp() {
            double result;
            bool ok = Double.TryParse(textBoxPulseRateImp.Text, out result) 
                        && result > 0
                        && !ContainsGroupSeperator(textBoxPulseRateImp.Text);
            if (!ok) {
                SetError(labelPulseRateUnit, _rmMessage.GetString("strErrInvalidInput"));
                return ok;
            }
            ClearError(labelPulseRateUnit);
            return ok;
        }

        /// <summary>
        /// Int32.TryParse with default styles already rejects group separators and decimals, so
        /// "1.5" fails here.
        /// </summary>
        private bool CheckPulseRatekWh() {
            int result;
            bool ok = Int32.TryParse(textBoxPulseRatekWh.Text, out result) && result > 0;
            if (!ok) {
                SetError(labelPulseRateUnit, _rmMessage.GetString("strErrInvalidInput"));
                return ok;
            }
            ClearError(labelPulseRateUnit);
            return ok;
        }

        /// <summary>
        /// Strictly positive: "0" or a negative value is marked on the unit list.
        /// </summary>
        private bool CheckPower() {
            double result;
            bool ok = Double.TryParse(textBoxPower.Text, out result) 
                        && result > 0
                        && !ContainsGroupSeperator(textBoxPower.Text);
            if (!ok) {
                SetError(comboBoxUnitPower, _rmMessage.GetString("strErrInvalidInput"));
                return ok;
            }
            ClearError(comboBoxUnitPower);
            return ok;
        }

        private bool CheckPower2() {
            double result;
            // The second channel is optional, so zero is accepted; the constructor fills it
            // with "0".
            bool ok = Double.TryParse(textBoxPower2.Text, out result)
                        && result >= 0
                        && !ContainsGroupSeperator(textBoxPower2.Text);
            if (!ok) {
                SetError(comboBoxUnitPower2, _rmMessage.GetString("strErrInvalidInput"));
                return ok;
            }
            ClearError(comboBoxUnitPower2);
            return ok;
        }
        
        
        /// <summary>
        /// Any number passes, including zero and negatives; only unparsable text or a group
        /// separator sets the mark.
        /// </summary>
        private bool CheckEnergy() {
            double result;
            bool ok = Double.TryParse(textBoxEnergy.Text, out result)
                        && !ContainsGroupSeperator(textBoxEnergy.Text);
            if (!ok) {
                SetError(comboBoxUnitEnergy, _rmMessage.GetString("strErrInvalidInput"));
                return ok;
            }
            ClearError(comboBoxUnitEnergy);
            return ok;
        }

        /// <summary>
        /// Converts the entered energy to kWh and compares it with Etot20akWh for the summed peak
        /// power. Unparsable input returns true and is left to the field checks. The method returns
        /// false only in YesNo mode when the user answers No.
        /// </summary>
        private bool CheckEnergySize(EnergySizeChecking checking) {
            double energy;
            if (!Double.TryParse(textBoxEnergy.Text, out energy)) {
                return true;
            }
            UnitEnergy ue = UnitConverter.ToUnitEnergy(comboBoxUnitEnergy.SelectedItem.ToString());
            double energyKWh = energy * GeneralCalculator.EnergyTokWhFactor(ue);
            double sumPeakPowerkW;
            try {
                sumPeakPowerkW = GetSumPeakPowerkW();
            } catch (FormatException) {
                return true;
            }
            if (GeneralCalculator.Etot20akWh(sumPeakPowerkW, UnitPower.kW) < energyKWh) {
                if (checking == EnergySizeChecking.YesNo) {

                    if (MessageBox.Show(_rmMessage.GetString("strHintProducedEnergyYesNo"),
                                            _rmMessage.GetString("strAppName"),
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Warning) == DialogResult.No) {
                        return false;
                    }
                } else if (checking == EnergySizeChecking.OK) {
                    MessageBox.Show(_rmMessage.GetString("strHintProducedEnergyOK"),
                                            _rmMessage.GetString("strAppName"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                }
            }
            return true;
        }
        
        /// <summary>
        /// Uses the current culture's separator, which is the same culture Double.TryParse uses by
        /// default.
        /// </summary>
        private bool ContainsGroupSeperator(string value) {
            if (value == String.Empty) {
                return false;
            }
            string sep = NumberFormatInfo.CurrentInfo.NumberGroupSeparator;
            return value.IndexOf(sep) > -1;
        }
        #endregion

        /// <summary>
        /// Uses the larger channel rather than the sum, so 10 kW and 4 kW give the rate for 10 kW.
        /// Parse failures are not caught here.
        /// </summary>
        private void SetMaxPulseRate() {
            int max = S0ParamCalculator.MaxPulseRate(GetMaxPeakPowerkW());
            labelMaxPulseRateValue.Text = max.ToString();
        }

        /// <summary>
        /// A channel with no selected unit counts as 0 and its text is not parsed. Otherwise bad
        /// text throws a FormatException to the caller. The second channel is read even when its
        /// controls are hidden; its default "0" then adds nothing.
        /// </summary>
        private void GetPeakPowerkW(out double peakPower1kW, out double peakPower2kW) {
            peakPower1kW = 0.0;
            if (comboBoxUnitPower.SelectedItem != null) {
                double peakPower = Double.Parse(textBoxPower.Text);
                UnitPower up = UnitConverter.ToUnitPower(comboBoxUnitPower.SelectedItem.ToString());
                peakPower1kW = peakPower * GeneralCalculator.PowerTokWFactor(up);
            }

            peakPower2kW = 0.0;
            if (comboBoxUnitPower2.SelectedItem != null) {
                double peakPower = Double.Parse(textBoxPower2.Text);
                UnitPower up = UnitConverter.ToUnitPower(comboBoxUnitPower2.SelectedItem.ToString());
                peakPower2kW = peakPower * GeneralCalculator.PowerTokWFactor(up);
            }
        }

        /// <summary>
        /// Sum of both channels, used for the plant size and the energy plausibility check.
        /// </summary>
        private double GetSumPeakPowerkW() {
            double peakPower1kW, peakPower2kW;
            GetPeakPowerkW(out peakPower1kW, out peakPower2kW);
            return peakPower1kW + peakPower2kW;
        }

        /// <summary>
        /// Larger of the two channels, used for the pulse frequency and the maximum-rate label.
        /// </summary>
        private double GetMaxPeakPowerkW() {
            double peakPower1kW, peakPower2kW;
            GetPeakPowerkW(out peakPower1kW, out peakPower2kW);
            return Math.Max(peakPower1kW, peakPower2kW);
        }
    }
}
