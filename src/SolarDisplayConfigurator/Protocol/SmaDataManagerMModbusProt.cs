/*
 * Registers EnergyTotal, Power, an EnergyDay derived from EnergyTotal, and CO2 plus two
 * equivalents from the derived helpers, all added after EnergyTotal. IsExtVariable is fixed to
 * false, and the other queries defer to the base.
 */
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
	internal class SmaDataManagerMModbusProt : PelmetoInternalProt
	{
		public SmaDataManagerMModbusProt()
		{
			base.AddEnergyTotal();
			base.AddPower();
			base.AddEnergyDayDerivedFromEnergyTotal();
			base.AddCO2DerivedFromEnergyTotal();
			base.AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_1);
			base.AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_2);
		}

		public override MeasuredVariable GetVariable(MeasuredVariableType varType)
		{
			return base.GetVariable(varType);
		}

		public override bool IsExtVariable(MeasuredVariableType varType)
		{
			return false;
		}

		public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
		{
			return base.IsIndependentSecondaryVariable(varType);
		}
	}
}
