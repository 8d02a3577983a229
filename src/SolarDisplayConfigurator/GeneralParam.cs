namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Parameter for General settings on gateway mode
    /// </summary>
    public class GeneralParam
    {
        // CO2-Faktor für Berechnung der vermiedenen Emissionen
        // kg/kWh
        public decimal CO2Factor { get; set; }

        // Gespeicherte Energiewerte behalten
        public bool KeepEnergy { get; set; }

        // Etot Equivalent Faktor aus 2.04.12
        public decimal EtotEquivalentFactor_1 { get; set; }

        // Etot Equivalent Faktor aus 2.04.12
        public decimal EtotEquivalentFactor_2 { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        public GeneralParam()
        {
            // The decimal is built from 10 with scale 1, which is exactly 1.0 and keeps one
            // decimal place.
            EtotEquivalentFactor_1 = new decimal(10, 0, 0, false, 1);
            EtotEquivalentFactor_2 = new decimal(10, 0, 0, false, 1);
        }
    }
}
