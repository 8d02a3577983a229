namespace SolarDisplayConfigurator
{
    partial class WizPageEthInverterSettingsEx
    {
        #region Component Designer generated code

        /// <summary>
        /// The controls come from WizPageEthInverterSettings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageEthInverterSettingsEx));
            this.SuspendLayout();
            // 
            // WizPageEthInverterSettingsEx
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "WizPageEthInverterSettingsEx";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
