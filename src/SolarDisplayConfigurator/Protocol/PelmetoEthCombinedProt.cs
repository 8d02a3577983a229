/*
 * Builds a combined protocol's variable set one piece at a time: it starts empty and grows through
 * the public AddVar methods. Each AddVar method first looks its type up with GetVariable and
 * throws InvalidOperationException if it is present. A type can therefore be added at most once
 * until Clear empties the set. Types with two adders share one check, so EnergyDay and CO2 can
 * each exist in only one variant. CompareTo orders instances by which types they hold.
 */
namespace SolarDisplayConfigurator.Protocol
{
	public class PelmetoEthCombinedProt : PelmetoInternalProt, System.IComparable
	{
		public PelmetoEthCombinedProt()
		{
		}

		/// <summary>
		/// Empties the set through the base, after which any AddVar method may be called again
		/// without throwing.
		/// </summary>
		public void Clear()
		{
			ClearVariables();
		}

		public void AddVarEnergyTotal()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.EnergyTotal) != null)
			{
				throw new System.InvalidOperationException("Variable EnergyTotal already exists.");
			}
			AddEnergyTotal();
		}

		public void AddVarEnergyYear()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.EnergyYear) != null)
			{
				throw new System.InvalidOperationException("Variable EnergyYear already exists.");
			}
			AddEnergyYear();
		}

		public void AddVarEnergyDay()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.EnergyDay) != null)
			{
				throw new System.InvalidOperationException("Variable EnergyDay already exists.");
			}
			AddEnergyDay();
		}

		public void AddVarPower()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.Power) != null)
			{
				throw new System.InvalidOperationException("Variable Power already exists.");
			}
			AddPower();
		}

		/// <summary>
		/// Checks the same CO2 key as AddVarCO2, so after either has run the other throws; Clear is
		/// the only way to switch variant.
		/// </summary>
		public void AddVarCO2DerivedFromEnergyTotal()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.CO2) != null)
			{
				throw new System.InvalidOperationException("Variable CO2 already exists.");
			}
			AddCO2DerivedFromEnergyTotal();
		}

		public void AddVarCO2()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.CO2) != null)
			{
				throw new System.InvalidOperationException("Variable CO2 already exists.");
			}
			AddCO2();
		}

		/// <summary>
		/// Shares the EnergyDay check with AddVarEnergyDay, so only one of the two variants can be
		/// present at a time.
		/// </summary>
		public void AddVarEnergyDayDerivedFromEnergyTotal()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.EnergyDay) != null)
			{
				throw new System.InvalidOperationException("Variable EnergyDay already exists.");
			}
			AddEnergyDayDerivedFromEnergyTotal();
		}

		public void AddVarEtotEq1()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.EtotEquivalent_1) != null)
			{
				throw new System.InvalidOperationException("Variable EtotEquivalent_1 already exists.");
			}
			AddValDerivedFromEnergyTotal(DALNOVAN.Measurement.MeasuredVariableType.EtotEquivalent_1);
		}

		public void AddVarEtotEq2()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.EtotEquivalent_2) != null)
			{
				throw new System.InvalidOperationException("Variable EtotEquivalent_2 already exists.");
			}
			AddValDerivedFromEnergyTotal(DALNOVAN.Measurement.MeasuredVariableType.EtotEquivalent_2);
		}

		public void AddVarIntSolar()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.IntSol) != null)
			{
				throw new System.InvalidOperationException("Variable IntSol already exists.");
			}
			AddIntSolar();
		}

		public void AddVarTmpModule()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.TmpMdul) != null)
			{
				throw new System.InvalidOperationException("Variable TmpMdul already exists.");
			}
			AddTmpModule();
		}

		public void AddVarTmpAmbient()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.TmpAmb) != null)
			{
				throw new System.InvalidOperationException("Variable TmpAmb already exists.");
			}
			AddTmpAmbient();
		}

		public void AddVarWindVelocity()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.WindVel) != null)
			{
				throw new System.InvalidOperationException("Variable WindVel already exists.");
			}
			AddWindVelocity();
		}
		public void AddVarPowerConsumed()
		{
			if (GetVariable(DALNOVAN.Measurement.MeasuredVariableType.PowerConsumed) != null)
			{
				throw new System.InvalidOperationException("Variable PowerConsumed already exists.");
			}
			AddPowerConsumed();
		}

		/// <summary>
		/// Walks the enum values in the order Enum.GetValues returns them, by underlying value, and
		/// stops at the first type held by only one side; the side lacking it sorts first. Example:
		/// this lacks EnergyYear, the other holds it, and every earlier type is in both or neither,
		/// so the result is -1. Only presence counts, so equal type sets give 0. Anything that is
		/// not a PelmetoEthCombinedProt, null included, fails the as cast and throws
		/// ArgumentException.
		/// </summary>
		public virtual int CompareTo(object obj)
		{
			var comPareTo = obj as PelmetoEthCombinedProt;
			if (comPareTo == null)
				throw new System.ArgumentException("not a PelmetoEthCombinedProt");
			foreach (DALNOVAN.Measurement.MeasuredVariableType type in System.Enum.GetValues(typeof(DALNOVAN.Measurement.MeasuredVariableType)))
			{
				var thisVariable = GetVariable(type);
				var comPareToVariable = comPareTo.GetVariable(type);
				if (thisVariable == null && comPareToVariable != null)
				{
					return -1;
				}
				else if (thisVariable != null && comPareToVariable == null)
				{
					return 1;
				}
			}

			return 0;
		}
	}
}
