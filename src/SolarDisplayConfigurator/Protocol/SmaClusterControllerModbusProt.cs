/*
 * Protocol preloaded with the base default solar set. All three overrides just call the base, so
 * it behaves like PelmetoEthV1Prot.
 */
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
	internal class SmaClusterControllerModbusProt : PelmetoInternalProt
	{
		public SmaClusterControllerModbusProt()
		{
			base.AddDefaultSolarValues();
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
