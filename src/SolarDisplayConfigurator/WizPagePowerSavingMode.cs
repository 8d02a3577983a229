/*
 * Wizard page that edits a standby schedule made of an enable flag and a start and end time of
 * day. Each time the page is shown, it loads defaults, replaces them from the shared WizardData
 * when that data qualifies, then enables or disables the time controls to match the checkbox.
 * Changing either time shows a next-day hint when the period crosses midnight. Next is allowed
 * only if the enabled times differ. UpdateWizardData stores the times as seconds since midnight in
 * a new StandbyParam.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using SolarDisplayConfigurator.Properties;
using DALNOVAN.Config.Converter;

namespace SolarDisplayConfigurator
{
    public partial class WizPagePowerSavingMode : SolarDisplayConfiguratorBase.WizardPageBase
    {
        /// <summary>
        /// Shared with the other wizard pages. It is read when the page is shown and replaced in
        /// part by UpdateWizardData.
        /// </summary>
        private WizardData _wizardData;

        #region Construction

        public WizPagePowerSavingMode(WizardData data, string stepName) : base(stepName)
        {
            InitializeComponent();
            // Runs after InitializeComponent so that these tooltips replace the ones loaded from
            // resources there.
            InitializeToolTip();
            _wizardData = data;
        }

        #endregion

        #region Methods

        private void InitializeToolTip()
        {
            this.toolTip.SetToolTip(this.dateTimeStartTime, _rmMessage.GetString("strToolTipPowerSavingStartTime"));
            this.toolTip.SetToolTip(this.dateTimeEndTime, _rmMessage.GetString("strToolTipPowerSavingEndTime"));
        }

        private void WizPagePowerSavingMode_VisibleChanged(object sender, EventArgs e)
        {
            // The event also fires on hide, which is ignored. Each show reloads the controls from
            // WizardData, so edits not yet written by UpdateWizardData are discarded.
            if (Visible)
            {
                // Loading comes first so that EnableControls sees the loaded checkbox state.
                UpdateControlsData();
                EnableControls();
            }
        }

        public override bool DoNext()
        {
            return ValidateInput();
        }

        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        /// <summary>
        /// Update wizard data
        /// </summary>
        public override void UpdateWizardData()
        {
            // Only the time of day of each picker is used and its date is ignored. For example,
            // 20:15:00 gives 72900 and 06:45:00 gives 24300.
            TimeSpan startTime = new TimeSpan(this.dateTimeStartTime.Value.Hour, this.dateTimeStartTime.Value.Minute, this.dateTimeStartTime.Value.Second);
            TimeSpan endTime = new TimeSpan(this.dateTimeEndTime.Value.Hour, this.dateTimeEndTime.Value.Minute, this.dateTimeEndTime.Value.Second);
            // A new object replaces any previous one instead of updating it.
            _wizardData.StandbyParameter = new StandbyParam
            {
                Enabled = this.checkBoxEnablePowerSaving.Checked,
                StartTimeSec = (int) startTime.TotalSeconds,
                EndTimeSec = (int) endTime.TotalSeconds
            };
        }

        private void EnableControls()
        {
            // Every time control and its labels follow the checkbox; the checkbox and title stay
            // usable so the feature can be re-enabled. labelNextDay's visibility is handled
            // separately by CheckTomorrow.
            this.labelEndTime.Enabled = this.checkBoxEnablePowerSaving.Checked;
            this.labelStartTime.Enabled = this.checkBoxEnablePowerSaving.Checked;
            this.dateTimeEndTime.Enabled = this.checkBoxEnablePowerSaving.Checked;
            this.dateTimeStartTime.Enabled = this.checkBoxEnablePowerSaving.Checked;
            this.labelHeader.Enabled = this.checkBoxEnablePowerSaving.Checked;
            this.labelEndTime_2.Enabled = this.checkBoxEnablePowerSaving.Checked;
            this.labelStartTime_2.Enabled = this.checkBoxEnablePowerSaving.Checked;
            this.labelNextDay.Enabled = this.checkBoxEnablePowerSaving.Checked;
        }

        private void UpdateControlsData()
        {
            // Defaults are set first and stay in place when the wizard data does not qualify
            // below. Setting the pickers fires ValueChanged, which updates the next-day hint.
            checkBoxEnablePowerSaving.Checked = true;
            // The fixed date only carries the time; the page reads back only hours, minutes and
            // seconds.
            this.dateTimeStartTime.Value = new DateTime(1972, 12, 24, 20, 15, 0);
            this.dateTimeEndTime.Value = new DateTime(1972, 12, 24, 6, 45, 0);

            // ConfigMode must equal exactly the combined Display | Brightness value; any other
            // value keeps the defaults.
            if ((_wizardData.StandbyParameter != null) &&
                _wizardData.ConfigMode == (ConfigModeType.Display | ConfigModeType.Brightness))
            {
                checkBoxEnablePowerSaving.Checked = _wizardData.StandbyParameter.Enabled;
                // Whole days are dropped by Hours, Minutes and Seconds, so 90000 seconds shows as
                // 01:00:00.
                var diawkeTimeSpan = TimeSpan.FromSeconds(_wizardData.StandbyParameter.StartTimeSec);
                var sleepTimeSpan = TimeSpan.FromSeconds(_wizardData.StandbyParameter.EndTimeSec);
                this.dateTimeStartTime.Value = new DateTime(1972, 12, 24, 
                    diawkeTimeSpan.Hours, 
                    diawkeTimeSpan.Minutes, 
                    diawkeTimeSpan.Seconds);
                this.dateTimeEndTime.Value = new DateTime(1972, 12, 24, 
                    sleepTimeSpan.Hours,
                    sleepTimeSpan.Minutes,
                    sleepTimeSpan.Seconds);
            }
        }

        #endregion

        private void checkBoxEnablePowerSaving_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableControls();
        }

        private void dateTimeStartTime_ValueChanged(object sender, EventArgs e)
        {
            this.CheckTomorrow();
        }

        private void dateTimeEndTime_ValueChanged(object sender, EventArgs e)
        {
            this.CheckTomorrow();
        }

        /// <summary>
        /// An end earlier than the start means the period runs past midnight, for example 20:15 to
        /// 06:45. Equal times leave the hint hidden and are rejected by ValidateInput.
        /// </summary>
        private void CheckTomorrow()
        {
            TimeSpan startTime = new TimeSpan(this.dateTimeStartTime.Value.Hour, this.dateTimeStartTime.Value.Minute, this.dateTimeStartTime.Value.Second);
            TimeSpan endTime = new TimeSpan(this.dateTimeEndTime.Value.Hour, this.dateTimeEndTime.Value.Minute, this.dateTimeEndTime.Value.Second);
            this.labelNextDay.Visible = endTime < startTime;
        }

        private bool ValidateInput()
        {
            // A disabled schedule skips the time check, whatever the times are.
            if (this.checkBoxEnablePowerSaving.Checked == false)
            {
                return true;
            }

            TimeSpan startTime = new TimeSpan(this.dateTimeStartTime.Value.Hour, this.dateTimeStartTime.Value.Minute, this.dateTimeStartTime.Value.Second);
            TimeSpan endTime = new TimeSpan(this.dateTimeEndTime.Value.Hour, this.dateTimeEndTime.Value.Minute, this.dateTimeEndTime.Value.Second);
            // Equal start and end times give a period of no length, so the page shows an error and
            // returns false to stay on this step.
            if (startTime == endTime)
            {
                MessageBox.Show(this, _rmMessage.GetString("strErrPowerSaving"),
                    _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;

        }
    }
}
