/*
 * The constructor calls AddEnergyTotal and AddPower on the base class, then derives day energy and
 * CO2 from total energy through the two DerivedFromEnergyTotal methods.
 */
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
	internal class SmaDataManagerMModbusProt : PelmetoInternalProt
	{
		public SmaDataManagerMModbusProt() :
            base()
		{
			this.AddEnergyTotal();
			this.AddPower();

			this.AddEnergyDayDerivedFromEnergyTotal();
			this.AddCO2DerivedFromEnergyTotal();
		}

		public override MeasuredVariable GetVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
		{
			return base.GetVariable(varType);
		}

		public override bool IsExtVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
		{
			// Returns false for every type, so no variable is external here.
			return false; // no external variables
		}

		public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
		{
			return base.IsIndependentSecondaryVariable(varType);
		}
	}
}
