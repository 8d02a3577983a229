/*
 * Builds its set on EnergyYear instead of EnergyTotal: EnergyDay and CO2 come from the
 * EnergyYear-derived helpers, called after EnergyYear exists. No Etot equivalents are added, and
 * IsExtVariable answers false for every type.
 */
namespace SolarDisplayConfigurator.Protocol
{
	internal class SmartOneModbusTcpProt : PelmetoInternalProt
	{
		public SmartOneModbusTcpProt()
		{
			base.AddEnergyYear();
			base.AddPower();
			base.AddEnergyDayDerivedFromEnergyYear();
			base.AddCO2DerivedFromEnergyYear();
		}

		public override DALNOVAN.Measurement.MeasuredVariable GetVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
		{
			return base.GetVariable(varType);
		}

		public override bool IsExtVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
		{
			return false;
		}

		public override bool IsIndependentSecondaryVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
		{
			return base.IsIndependentSecondaryVariable(varType);
		}
	}
}
