/*
 * Holds a fixed set of eight plain MeasuredVariable instances, none built on another. They are
 * created once in the constructor and read through GetVariable. Both classification queries answer
 * false for every type.
 */
using System.Collections.Generic;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
	/// <summary>
	/// Protocol implemetation of the S0 input of an external solar electricity logger (XC004 with S0 input module or similar)
	/// </summary>
	internal class S0SolarProt : ISolarProt
	{
		Dictionary<MeasuredVariableType, MeasuredVariable> _variables = new Dictionary<MeasuredVariableType, MeasuredVariable>();

		public S0SolarProt()
		{
			// Power is in kW, the energies in MWh and CO2 in t. The local var is only a slot for
			// the Add that follows it, and each Add stores a newly constructed instance.
			MeasuredVariable var = new MeasuredVariable(MeasuredVariableType.Power, UnitPower.kW);
			_variables.Add(MeasuredVariableType.Power, var);
			var = new MeasuredVariable(MeasuredVariableType.EnergyTotal, UnitEnergy.MWh);
			_variables.Add(MeasuredVariableType.EnergyTotal, var);
			var = new MeasuredVariable(MeasuredVariableType.EnergyDay, UnitEnergy.MWh);
			_variables.Add(MeasuredVariableType.EnergyDay, var);
			var = new MeasuredVariable(MeasuredVariableType.EnergyMonth, UnitEnergy.MWh);
			_variables.Add(MeasuredVariableType.EnergyMonth, var);
			var = new MeasuredVariable(MeasuredVariableType.EnergyYear, UnitEnergy.MWh);
			_variables.Add(MeasuredVariableType.EnergyYear, var);
			var = new MeasuredVariable(MeasuredVariableType.CO2, UnitMass.t);
			_variables.Add(MeasuredVariableType.CO2, var);
			var = new MeasuredVariable(MeasuredVariableType.EtotEquivalent_1, UnitNone.None);
			_variables.Add(MeasuredVariableType.EtotEquivalent_1, var);
			var = new MeasuredVariable(MeasuredVariableType.EtotEquivalent_2, UnitNone.None);
			_variables.Add(MeasuredVariableType.EtotEquivalent_2, var);
		}

		/// <summary>
		/// Returns null for any type outside the eight, such as IntSol or PowerConsumed.
		/// </summary>
		public MeasuredVariable GetVariable(MeasuredVariableType varType)
		{
			MeasuredVariable variable = null;
			_variables.TryGetValue(varType, out variable);
			return variable;
		}

		/// <summary>
		/// Neither query looks at the dictionary, so no type counts as external or independent
		/// secondary here.
		/// </summary>
		public bool IsExtVariable(MeasuredVariableType varType)
		{
			return false;
		}
		public bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
		{
			return false;
		}
	}
}
