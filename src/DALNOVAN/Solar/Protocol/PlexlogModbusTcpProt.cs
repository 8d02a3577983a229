/*
 * Relies entirely on the base class. The constructor calls AddDefaultSolarValues, and GetVariable,
 * IsExtVariable and IsIndependentSecondaryVariable return the base answers unchanged.
 */
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
	internal class PlexlogModbusTcpProt : PelmetoInternalProt
	{
		public PlexlogModbusTcpProt()
		{
			this.AddDefaultSolarValues();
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
