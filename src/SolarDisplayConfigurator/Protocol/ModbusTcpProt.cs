/*
 * Defines the variable sets for a group of device protocols. Each class subclasses
 * PelmetoInternalProt, and its constructor alone decides which measured variables exist by calling
 * the base Add helpers. Callers then query the instance through GetVariable, IsExtVariable and
 * IsIndependentSecondaryVariable. Overrides that only call base keep the inherited behaviour
 * unchanged. Overrides that return false report no type as external, whatever was added. Every
 * constructor that uses a ...DerivedFromEnergyTotal helper calls AddEnergyTotal before it. In
 * PelmetoSerialV2Prot the matching helpers index the dictionary by EnergyTotal, so keep that order
 * when editing.
 */
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
	/// <summary>
	/// Takes the base default solar set unchanged and leaves every query to the base, so it differs
	/// from PelmetoInternalProt only in having that set preloaded.
	/// </summary>
	internal class SolarLogModbusTcpProt : PelmetoInternalProt
	{
		public SolarLogModbusTcpProt()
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

	/// <summary>
	/// Adds EnergyDay as a variable of its own rather than through
	/// AddEnergyDayDerivedFromEnergyTotal. CO2 and the two Etot equivalents come from the
	/// ...DerivedFromEnergyTotal helpers, called after EnergyTotal exists.
	/// </summary>
	internal class SungrowLoggerModbusTcpProt : PelmetoInternalProt
	{
		public SungrowLoggerModbusTcpProt()
		{
			base.AddEnergyTotal();
			base.AddPower();
			base.AddEnergyDay();
			base.AddCO2DerivedFromEnergyTotal();
			base.AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_1);
			base.AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_2);
		}

		public override MeasuredVariable GetVariable(MeasuredVariableType varType)
		{
			return base.GetVariable(varType);
		}

		/// <summary>
		/// Answers false for every type without consulting the base, so a change to the base rule
		/// does not reach this protocol.
		/// </summary>
		public override bool IsExtVariable(MeasuredVariableType varType)
		{
			return false;
		}

		public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
		{
			return base.IsIndependentSecondaryVariable(varType);
		}
	}

	/// <summary>
	/// Same set as SungrowLoggerModbusTcpProt, except that EnergyDay comes from the
	/// EnergyTotal-derived helper and IsExtVariable is left to the base.
	/// </summary>
	internal class SungrowSHxRTModbusTcpProt : PelmetoInternalProt
	{
		public SungrowSHxRTModbusTcpProt()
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
			return base.IsExtVariable(varType);
		}

		public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
		{
			return base.IsIndependentSecondaryVariable(varType);
		}
	}

	/// <summary>
	/// Identical in variables and answers to SungrowLoggerModbusTcpProt: EnergyDay is added on its
	/// own and the external check is fixed to false.
	/// </summary>
	internal class UnipoinModbusTcpProt : PelmetoInternalProt
	{
		public UnipoinModbusTcpProt()
		{
			base.AddEnergyTotal();
			base.AddPower();
			base.AddEnergyDay();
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

	/// <summary>
	/// The only class here that adds PowerConsumed and uses AddCO2 instead of the derived CO2
	/// helper. Only EnergyDay and the two equivalents go through the ...DerivedFromEnergyTotal
	/// helpers.
	/// </summary>
	internal class EdfCsvProt : PelmetoInternalProt
	{
		public EdfCsvProt()
		{
			base.AddEnergyTotal();
			base.AddPower();
			base.AddCO2();
			base.AddPowerConsumed();
			base.AddEnergyDayDerivedFromEnergyTotal();
			base.AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_1);
			base.AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_2);
		}

		public override MeasuredVariable GetVariable(MeasuredVariableType varType)
		{
			return base.GetVariable(varType);
		}

		/// <summary>
		/// Left to the base, so whether PowerConsumed counts as external is decided there.
		/// </summary>
		public override bool IsExtVariable(MeasuredVariableType varType)
		{
			return base.IsExtVariable(varType);
		}

		public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
		{
			return base.IsIndependentSecondaryVariable(varType);
		}
	}

	/// <summary>
	/// Same variables and the same fixed false external answer as SungrowLoggerModbusTcpProt and
	/// UnipoinModbusTcpProt.
	/// </summary>
	internal class FroniusModbusTcpProt : PelmetoInternalProt
	{
		public FroniusModbusTcpProt()
		{
			base.AddEnergyTotal();
			base.AddPower();
			base.AddEnergyDay();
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

	/// <summary>
	/// Preloaded with the base default set. The call has no base prefix but resolves to the
	/// inherited helper, since this class declares none of its own.
	/// </summary>
	internal class FroniusWebProt : PelmetoInternalProt
	{
		public FroniusWebProt()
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

	/// <summary>
	/// Same as FroniusWebProt: default set, every query deferred to the base.
	/// </summary>
	internal class HuaweiModbusTcpProt : PelmetoInternalProt
	{
		public HuaweiModbusTcpProt()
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

	/// <summary>
	/// EnergyDay is derived from EnergyTotal as in SungrowSHxRTModbusTcpProt, but IsExtVariable is
	/// fixed to false.
	/// </summary>
	internal class JanitzaModbusTcpProt : PelmetoInternalProt
	{
		public JanitzaModbusTcpProt()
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

	/// <summary>
	/// Default set with base answers, the same behaviour as SolarLogModbusTcpProt.
	/// </summary>
	internal class PlexlogModbusTcpProt : PelmetoInternalProt
	{
		public PlexlogModbusTcpProt()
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

	/// <summary>
	/// Same variables as SungrowSHxRTModbusTcpProt, with all three queries deferred to the base.
	/// </summary>
	internal class RilhevaEpiModbusTcpV4Prot : PelmetoInternalProt
	{
		public RilhevaEpiModbusTcpV4Prot()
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
			return base.IsExtVariable(varType);
		}

		public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
		{
			return base.IsIndependentSecondaryVariable(varType);
		}
	}
}
