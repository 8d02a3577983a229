/*
 * The constructor calls AddEnergyTotal and AddPower on the base class, then the two methods that
 * derive day energy and CO2 from total energy. The other lookups forward to the base class.
 */
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
	internal class JanitzaModbusTcpProt : PelmetoInternalProt
	{
		public JanitzaModbusTcpProt()
		{
			this.AddEnergyTotal();
			this.AddPower();

			this.AddEnergyDayDerivedFromEnergyTotal();
			this.AddCO2DerivedFromEnergyTotal();
		}

		public override MeasuredVariable GetVariable(Measurement.MeasuredVariableType varType)
		{
			return base.GetVariable(varType);
		}

		public override bool IsExtVariable(Measurement.MeasuredVariableType varType)
		{
			// No variable type is external for this protocol, whatever the base class answers.
			return false; // no external variables
		}

		public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
		{
			return base.IsIndependentSecondaryVariable(varType);
		}
	}
}
