/*
 * The constructor calls the base class's AddEnergyTotal, AddPower and AddEnergyDay, then
 * AddCO2DerivedFromEnergyTotal. The other lookups forward to the base class.
 */
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
	internal class FroniusModbusTcpProt : PelmetoInternalProt
	{
		public FroniusModbusTcpProt()
		{
			this.AddEnergyTotal();
			this.AddPower();
			this.AddEnergyDay();
			this.AddCO2DerivedFromEnergyTotal();
		}

		public override MeasuredVariable GetVariable(Measurement.MeasuredVariableType varType)
		{
			return base.GetVariable(varType);
		}

		public override bool IsExtVariable(Measurement.MeasuredVariableType varType)
		{
			// Every variable type counts as non-external here, whatever the base class would
			// answer.
			return false; // no external variables
		}

		public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
		{
			return base.IsIndependentSecondaryVariable(varType);
		}
	}
}
