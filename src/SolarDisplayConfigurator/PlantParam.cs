using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Parameter for plant identification di gateway
    /// </summary>
    public class PlantParam
    {
        /// <summary>
        /// Each value is stored with its unit and is not converted to any common unit.
        /// </summary>
        public UnitPower PeakPowerUnit { get; private set; }
        public double PeakPower { get; private set; }
        public double ProducedEnergy { get; private set; }
        public UnitEnergy ProducedEnergyUnit { get; private set; }
        public double EnergyCorrection { get; private set; }
        public UnitEnergy EnergyCorrectionUnit { get; private set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="peakPower">Angegebene Peak Power (in unitPeakPower-Einheit)</param>
        /// <param name="unitPeakPower">Einheit der angegebenen Peak Power</param>
        /// <param name="producedEnergy">Angegebene produzierte Gesamtenergie (in unitProducedEnergy-Einheit)</param>
        /// <param name="unitProducedEnergy">Einheit der angegebenen Gesamtenergie</param>
        /// <param name="energyCorrection">Korrekturwert für Messwertkorrektur (in unitEnergyCorrection-Einheit)</param>
        /// <param name="unitEnergyCorrection">Einheit des Korrekturwertes</param>
        public PlantParam(double peakPower, UnitPower unitPeakPower, double producedEnergy, UnitEnergy unitProducedEnergy, 
                          double energyCorrection, UnitEnergy unitEnergyCorrection)
        {
            this.PeakPower = peakPower;
            this.PeakPowerUnit = unitPeakPower;
            this.ProducedEnergy = producedEnergy;
            this.ProducedEnergyUnit = unitProducedEnergy;
            this.EnergyCorrection = energyCorrection;
            this.EnergyCorrectionUnit = unitEnergyCorrection;
        }
    }
}
