/*
 * Registers EnergyTotal, Power and a separately added EnergyDay. CO2 and the two equivalents come
 * from the EnergyTotal-derived helpers, called after EnergyTotal exists.
 */
namespace SolarDisplayConfigurator.Protocol
{
	internal class PelmetoModbusTcpV1Prot : PelmetoInternalProt
	{
		public PelmetoModbusTcpV1Prot()
		{
			base.AddEnergyTotal();
			base.AddPower();
			base.AddEnergyDay();
			base.AddCO2DerivedFromEnergyTotal();
			base.AddValDerivedFromEnergyTotal(DALNOVAN.Measurement.MeasuredVariableType.EtotEquivalent_1);
			base.AddValDerivedFromEnergyTotal(DALNOVAN.Measurement.MeasuredVariableType.EtotEquivalent_2);
		}

		public override DALNOVAN.Measurement.MeasuredVariable GetVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
		{
			return base.GetVariable(varType);
		}

		public override bool IsExtVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
		{
			// Fixed to false for every type, so no variable here counts as external.
			return false;
		}

		public override bool IsIndependentSecondaryVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
		{
			return base.IsIndependentSecondaryVariable(varType);
		}
	}
}
