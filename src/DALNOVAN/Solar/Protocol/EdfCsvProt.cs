/*
 * The constructor calls the base class's AddEnergyTotal, AddPower, AddCO2 and AddPowerConsumed,
 * then AddEnergyDayDerivedFromEnergyTotal. The three overrides only forward to the base
 * implementations.
 */
using System.Linq;
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
	internal class EdfCsvProt : PelmetoInternalProt
	{
		public EdfCsvProt()
		{
			this.AddEnergyTotal();
			this.AddPower();
			this.AddCO2();
			this.AddPowerConsumed();

			// from secondary variables
			this.AddEnergyDayDerivedFromEnergyTotal();
		}

		public override MeasuredVariable GetVariable(Measurement.MeasuredVariableType varType)
		{
			return base.GetVariable(varType);
		}

		public override bool IsExtVariable(Measurement.MeasuredVariableType varType)
		{
			return base.IsExtVariable(varType);
		}

		public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
		{
			return base.IsIndependentSecondaryVariable(varType);
		}
	}
}
