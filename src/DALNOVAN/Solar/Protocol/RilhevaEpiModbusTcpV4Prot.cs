/*
 * The constructor calls the base class's AddEnergyTotal and AddPower, then
 * AddEnergyDayDerivedFromEnergyTotal and AddCO2DerivedFromEnergyTotal, so both derived values are
 * set up after total energy.
 */
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
    internal class RilhevaEpiModbusTcpV4Prot : PelmetoInternalProt
    {
        public RilhevaEpiModbusTcpV4Prot() : base()
        {
			this.AddEnergyTotal();
			this.AddPower();

			this.AddEnergyDayDerivedFromEnergyTotal();
			this.AddCO2DerivedFromEnergyTotal();
        }

        public override DALNOVAN.Measurement.MeasuredVariable GetVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
        {
            return base.GetVariable(varType);
        }

        /// <summary>
        /// Here the base class decides which variables are external, whereas some sibling protocols
        /// return false outright.
        /// </summary>
        public override bool IsExtVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
        {
            return base.IsExtVariable(varType);
        }

        public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
        {
            return base.IsIndependentSecondaryVariable(varType);
        }
    }
}
