/*
 * Shows and checks the plant's power and energy inputs on one wizard page, then writes them to the
 * shared WizardData as a PlantParam. Each text box's Validating handler clears the error on the
 * unit combo box beside it, then re-checks the text. Errors are kept on the combo boxes, not the
 * text boxes. DoNext and UpdateWizardData read only that stored error state, so a value counts as
 * invalid only after its Validating event has run.
 */
using System;
using System.Windows.Forms;
using SolarDisplayConfiguratorBase;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator
{
    public partial class WizPagePlantData : WizardPageBase
    {
        /// <summary>
        /// Shared wizard state; the constructor stores it and UpdateWizardData writes to it.
        /// </summary>
        private WizardData _wizardData;

        public WizPagePlantData(WizardData data, string stepName) : base(stepName)
        {
            InitializeComponent();
            InitializeToolTip();
            // Start values are power 10 kW and energy 0 kWh, and both pass CheckPower and
            // CheckEnergy.
            textBoxPower.Text = (10).ToString();
            comboBoxUnitPower.Items.AddRange(Enum.GetNames(typeof(UnitPower)));
            comboBoxUnitPower.SelectedItem = UnitPower.kW.ToString();
            comboBoxUnitEnergy.Items.AddRange(Enum.GetNames(typeof(UnitEnergy)));
            comboBoxUnitEnergy.SelectedItem = UnitEnergy.kWh.ToString();
            textBoxEnergy.Text = "0";
            _wizardData = data;
        }

        private void InitializeToolTip()
        {
            toolTip.SetToolTip(textBoxPower, _rmMessage.GetString("strToolTipS0PeakPower"));
            toolTip.SetToolTip(textBoxEnergy, _rmMessage.GetString("strToolTipEnergyCorrection"));
        }

        private void WizPagePlantData_VisibleChanged(object sender, EventArgs e)
        {
           
        }

        #region Methods

        public override bool DoNext()
        {
            // Navigation is blocked only while a combo box holds an error set by a Validating
            // handler.
            if (HasError()) return false;
            return true;
        }

        public override bool DoPrev()
        {
            return true;
        }

        public override void UpdateWizardData()
        {
            if (HasError()) return;
            // Double.Parse relies on the text having passed validation, because HasError checks
            // stored errors rather than re-parsing the text.
            double power = Double.Parse(textBoxPower.Text);
            double energy = Double.Parse(textBoxEnergy.Text);
            UnitPower unitPower = UnitConverter.ToUnitPower(comboBoxUnitPower.SelectedItem.ToString());
            UnitEnergy unitEnergy = UnitConverter.ToUnitEnergy(comboBoxUnitEnergy.SelectedItem.ToString());
            PlantParam value = new PlantParam(power, unitPower, 0, UnitEnergy.kWh, energy, unitEnergy);
            _wizardData.PlantParameter = value;
			// KeepEnergy is set to false every time this page writes its data.
			_wizardData.GeneralParameter.KeepEnergy = false;
        }

        public override void SetPageChain(Type[] pageChainNextPage, int indexNext,
            WizardPageBase prevPage, Type finishPage)
        {
            base.SetPageChain(pageChainNextPage, indexNext, prevPage, finishPage);
        }

        protected override void PageValidChanged(bool valid)
        {
        }

        #endregion

        #region Eventhandler

        private void textBoxPower_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The error is cleared first so that a corrected value removes the icon left by an
            // earlier failed check.
            ClearError(comboBoxUnitPower);
            CheckPower();
        }

        private void textBoxEnergy_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ClearError(comboBoxUnitEnergy);
            CheckEnergy();
        }

        #endregion

        #region Private Functions

        private bool HasError()
        {
            if (HasError(comboBoxUnitPower)) return true;
            if (HasError(comboBoxUnitEnergy)) return true;
            
            return false;
        }

        /// <summary>
        /// With a current culture such as en-US, "1,000" parses to 1000 but is rejected because it
        /// contains the group separator; "0" and "-5" fail the positive test.
        /// </summary>
        private bool CheckPower()
        {
            double power;
            if (!Double.TryParse(textBoxPower.Text, out power) ||
                power <= 0 || ContainsGroupSeperator(textBoxPower.Text))
            {
                SetError(comboBoxUnitPower,
                    _rmMessage.GetString("strErrInvalidInput"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike power, zero and negative energy values are accepted.
        /// </summary>
        private bool CheckEnergy()
        {
            double power;
            if (!Double.TryParse(textBoxEnergy.Text, out power) || ContainsGroupSeperator(textBoxEnergy.Text))
            {
                SetError(comboBoxUnitEnergy,
                    _rmMessage.GetString("strErrInvalidInput"));
                return false;
            }

            return true;
        }

        private Boolean ContainsGroupSeperator(string value)
        {
            // An empty string returns false here, but TryParse in the callers still rejects it.
            if (value == "") return false;

            string groupSeperator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator;
            return value.IndexOf(groupSeperator) > -1;
        }
        #endregion
    }
}
