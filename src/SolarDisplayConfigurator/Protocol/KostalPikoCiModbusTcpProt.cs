/*
 * Sets up a PelmetoInternalProt variant with total energy and power as its read values. Daily
 * energy, CO2 and both energy equivalents are derived from the energy total.
 */
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
    /// <summary>
    /// Implementation of the PelmetoInternal Kostal Piko-CI Protocol
    /// </summary>
    internal class KostalPikoCiModbusTcpProt : PelmetoInternalProt
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public KostalPikoCiModbusTcpProt()
            : base()
        {
            // Uses the same registration set and order as the other fixed protocol classes here.
            AddEnergyTotal();
            AddPower();
            AddEnergyDayDerivedFromEnergyTotal();
            AddCO2DerivedFromEnergyTotal();
            AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_1);
            AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_2);
        }

        #region ISolarProt Members
        public override MeasuredVariable GetVariable(MeasuredVariableType varType)
        {
            return base.GetVariable(varType);
        }

        /// <summary>
        /// Reports no variable as external, for any requested type.
        /// </summary>
        public override bool IsExtVariable(MeasuredVariableType varType)
        {
            return false;
        }

        /// <summary>
        /// Passes the question to the base class unchanged.
        /// </summary>
        public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
        {
            return base.IsIndependentSecondaryVariable(varType);
        }
        #endregion
    }
}
