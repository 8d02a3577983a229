/*
 * Sets up a fixed-position serial protocol exposed through ISolarProtFixedPos. The constructor
 * fills a private dictionary with eleven variables, three of which (CO2 and the two equivalents)
 * are built on the stored EnergyTotal. GetVariable reads that dictionary. IsExtVariable and
 * IsIndependentSecondaryVariable answer from fixed switch lists and do not consult it. The frame
 * settings are constants returned by read-only properties: start string, end character, fill
 * character, decimal point handling and power limit.
 */
using System.Collections.Generic;
using DALNOVAN.Measurement;

//pos defines per field: 
//1: offset from end -> for string end should be relative to count of chars, and load should load from back (e.g. UC40 power)
//2: offset from front -> for chars should be relative to position, and load from front

namespace SolarDisplayConfigurator.Protocol
{
	internal class PelmetoSerialV2Prot : ISolarProtFixedPos
	{
		private const double MAX_POWER_KW = 999999.999;
		private const bool CHECK_START_CHAR = true;
		private const string START_STRING = "SOLAR2";
		private const byte END_CHAR = 13;
		private const byte DEC_POINT = 0;
		private const char FILL_CHAR = '0';
		private const DecPointMode DEC_MODE = DecPointMode.Fix;
		/// <summary>
		/// Keyed by type. Dictionary.Add throws ArgumentException on a repeated key, so each Add
		/// helper can succeed only once per instance.
		/// </summary>
		private Dictionary<MeasuredVariableType, MeasuredVariable> _variables = new Dictionary<MeasuredVariableType, MeasuredVariable>();

		/// <summary>
		/// AddEnergyTotal must come before AddCO2DerivedFromEnergyTotal and
		/// AddValDerivedFromEnergyTotal, because both index _variables by EnergyTotal and that
		/// lookup throws KeyNotFoundException if it is missing. The other calls can be reordered
		/// freely.
		/// </summary>
		public PelmetoSerialV2Prot()
		{
			AddPower();
			AddEnergyDay();
			AddEnergyTotal();
			AddCO2DerivedFromEnergyTotal();
			AddIntSolar();
			AddTmpModule();
			AddTmpAmbient();
			AddWindVelocity();
			AddPowerConsumed();
			AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_1);
			AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_2);
		}

		protected void AddEnergyTotal()
		{
			FixedPosVariableEnergy variable = new FixedPosVariableEnergy(MeasuredVariableType.EnergyTotal, UnitEnergy.kWh,
				0, 9, 29, -1);
			_variables.Add(MeasuredVariableType.EnergyTotal, variable);
		}

		protected void AddEnergyDay()
		{
			FixedPosVariableEnergy variable = new FixedPosVariableEnergy(MeasuredVariableType.EnergyDay, UnitEnergy.kWh,
				2, 9, 16, -1);
			_variables.Add(MeasuredVariableType.EnergyDay, variable);
		}

		protected void AddPower()
		{
			FixedPosVariablePower variable = new FixedPosVariablePower(MeasuredVariableType.Power, UnitPower.W,
				0, 9, 3, -1);
			_variables.Add(MeasuredVariableType.Power, variable);
		}

		protected void AddCO2DerivedFromEnergyTotal()
		{
			// Reads the already stored EnergyTotal object and hands it to the CO2 variable as its
			// source, with factor 1.
			FixedPosVariableEnergy energyTotal = _variables[MeasuredVariableType.EnergyTotal] as FixedPosVariableEnergy;
			DerivedVariableMass CO2Variable = new DerivedVariableMass(MeasuredVariableType.CO2, UnitMass.kg, energyTotal,
				1);
			_variables.Add(MeasuredVariableType.CO2, CO2Variable);

		}

		protected void AddIntSolar()
		{
			FixedPosVariablePowerDensity variable = new FixedPosVariablePowerDensity(MeasuredVariableType.IntSol, UnitPowerDensity.W_per_m2,
				0, 4, 44, -1);
			_variables.Add(MeasuredVariableType.IntSol, variable);
		}

		protected void AddTmpModule()
		{
			FixedPosVariableTmp variable = new FixedPosVariableTmp(MeasuredVariableType.TmpMdul, UnitTmp.C,
				1, 5, 53, -1);
			_variables.Add(MeasuredVariableType.TmpMdul, variable);
		}

		protected void AddTmpAmbient()
		{
			FixedPosVariableTmp variable = new FixedPosVariableTmp(MeasuredVariableType.TmpAmb, UnitTmp.C,
				1, 5, 62, -1);
			_variables.Add(MeasuredVariableType.TmpAmb, variable);
		}

		protected void AddWindVelocity()
		{
			FixedPosVariableVelocity variable = new FixedPosVariableVelocity(MeasuredVariableType.WindVel, UnitVelocity.m_per_s,
				0, 3, 74, -1);
			_variables.Add(MeasuredVariableType.WindVel, variable);
		}

		protected void AddPowerConsumed()
		{
			FixedPosVariablePower variable = new FixedPosVariablePower(MeasuredVariableType.PowerConsumed, UnitPower.W,
				0, 9, 82, -1);
			_variables.Add(MeasuredVariableType.PowerConsumed, variable);
		}

		/// <summary>
		/// Private, unlike the other helpers, so subclasses cannot add further equivalents. The
		/// argument is used both as the dictionary key and as the new variable's type.
		/// </summary>
		private void AddValDerivedFromEnergyTotal(MeasuredVariableType variable)
		{
			FixedPosVariableEnergy energyTotal = _variables[MeasuredVariableType.EnergyTotal] as FixedPosVariableEnergy;
			DerivedVariableNone theVariable = new DerivedVariableNone(variable, UnitNone.None,
				energyTotal, 1);
			_variables.Add(variable, theVariable);
		}

		/// <summary>
		/// These properties only return the constants above, so changing a frame setting means
		/// changing its constant.
		/// </summary>
		public bool CheckStartChar
		{
			get { return CHECK_START_CHAR; }
		}
		public DecPointMode DecMode
		{
			get { return DEC_MODE; }
		}
		public byte DecPoint
		{
			get { return DEC_POINT; }
		}
		public byte EndChar
		{
			get { return END_CHAR; }
		}
		public char FillChar
		{
			get { return FILL_CHAR; }
		}
		public double MaxPowerKW
		{
			get
			{
				return MAX_POWER_KW;
			}
		}
		public string StartString
		{
			get
			{
				return START_STRING;
			}
		}

		/// <summary>
		/// TryGetValue leaves variable null for an unregistered type, so callers get null rather
		/// than an exception.
		/// </summary>
		public virtual MeasuredVariable GetVariable(MeasuredVariableType varType)
		{
			MeasuredVariable variable = null;
			_variables.TryGetValue(varType, out variable);
			return variable;
		}
		/// <summary>
		/// Lists four types regardless of the dictionary's contents; every other type, registered
		/// or not, is not external.
		/// </summary>
		public virtual bool IsExtVariable(MeasuredVariableType varType)
		{
			switch (varType)
			{
				case MeasuredVariableType.PowerConsumed:
				case MeasuredVariableType.WindVel:
				case MeasuredVariableType.TmpAmb:
				case MeasuredVariableType.TmpMdul:
					return true;
				default:
					return false;
			}
		}
		/// <summary>
		/// Same four types as IsExtVariable plus IntSol, so IntSol is independent secondary without
		/// being external.
		/// </summary>
		public virtual bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
		{
			switch (varType)
			{
				case MeasuredVariableType.PowerConsumed:
				case MeasuredVariableType.WindVel:
				case MeasuredVariableType.TmpAmb:
				case MeasuredVariableType.TmpMdul:
				case MeasuredVariableType.IntSol:
					return true;
				default:
					return false;
			}
		}
	}
}
