using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolarDisplayConfigurator.Inverter;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// End points of the chosen inverter in the Ethernet display chain. It works as
    /// WizPageEthInverterSettings, except that the entries of the inverters chosen before stay in
    /// WizardData.EthInverterList for WizPageEthInverterOverview: while the page is shown they are
    /// set aside, so the inherited list, import and export see only the chosen inverter.
    /// </summary>
    public partial class WizPageEthInverterSettingsEx : WizPageEthInverterSettings
    {
        private WizardData _wizardData;
        private List<EthInverterParam> _otherEntries = new List<EthInverterParam>();

        public WizPageEthInverterSettingsEx(WizardData data, string stepName) : base(data, stepName)
        {
            InitializeComponent();
            _wizardData = data;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                SetAsideOtherEntries();
            }
            base.OnVisibleChanged(e);
            if (!Visible)
            {
                RestoreOtherEntries();
            }
        }

        /// <summary>
        /// The entries of all inverters together must fit into the data sources of the display.
        /// </summary>
        public override bool DoNext()
        {
            if (!base.DoNext())
            {
                return false;
            }
            RestoreOtherEntries();
            if (WizardData.RequiredEthDataSources(_wizardData) > WizardData.MaxEthDataSource(_wizardData.Display as EthDisplay))
            {
                SetAsideOtherEntries();
                MessageBox.Show(_rmMessage.GetString("strErrMaxEthSourceReached"), _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        public override bool DoPrev()
        {
            RestoreOtherEntries();
            return base.DoPrev();
        }

        private void SetAsideOtherEntries()
        {
            RestoreOtherEntries();
            SolarInverter inverter = _wizardData.Inverter;
            _otherEntries = _wizardData.EthInverterList.FindAll(item => item.Inverter != inverter || item.SolarProtocol != inverter.SelectedSolarProtocol);
            _wizardData.EthInverterList.RemoveAll(item => _otherEntries.Contains(item));
        }

        private void RestoreOtherEntries()
        {
            _wizardData.EthInverterList.InsertRange(0, _otherEntries);
            _otherEntries.Clear();
        }
    }
}
