/*
 * Protocol preloaded with the base default solar set. Its three overrides only call the base, so
 * queries behave exactly as in PelmetoInternalProt.
 */
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
	internal class PelmetoEthV1Prot : PelmetoInternalProt
	{
		public PelmetoEthV1Prot()
		{
			AddDefaultSolarValues();
		}

		public override MeasuredVariable GetVariable(MeasuredVariableType varType)
		{
			return base.GetVariable(varType);
		}

		public override bool IsExtVariable(MeasuredVariableType varType)
		{
			return base.IsExtVariable(varType);
		}

		public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
		{
			return base.IsIndependentSecondaryVariable(varType);
		}
	}
}
