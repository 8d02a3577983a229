/*
 * Registers EnergyTotal first, then Power, an EnergyDay derived from EnergyTotal, CO2 and the two
 * equivalents from the EnergyTotal-derived helpers. All three overrides defer to the base, giving
 * the same set and answers as SungrowSHxRTModbusTcpProt.
 */
namespace SolarDisplayConfigurator.Protocol
{
	internal class SunSpecModbusTcpProt : PelmetoInternalProt
	{
		public SunSpecModbusTcpProt()
		{
			base.AddEnergyTotal();
			base.AddPower();
			base.AddEnergyDayDerivedFromEnergyTotal();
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
			return base.IsExtVariable(varType);
		}

		public override bool IsIndependentSecondaryVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
		{
			return base.IsIndependentSecondaryVariable(varType);
		}
	}
}
