using SolarDisplayConfigurator.Protocol;
using DALNOVAN.Measurement; // MeasuredVariable, MeasuredVariableType

namespace DALNOVAN.Solar.Protocol
{
	/// <summary>
	/// Protocol class for SMA inverters read over Modbus TCP; variable lookups are all inherited
	/// unchanged from PelmetoInternalProt.
	/// </summary>
	class SmaModbusTcpProt : PelmetoInternalProt
	{
		public SmaModbusTcpProt()
			:base()
		{
			// The default solar value set is registered as soon as the object exists.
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
	} // class SmaModbusTcpProt

} // namespace DALNOVAN.Solar.Protocol
