/*
 * Implements ISolarProtFixedPos. The properties hand out fixed constants, and the constructor
 * fills _variables with one MeasuredVariable per type. GetVariable looks variables up there, while
 * IsExtVariable and IsIndependentSecondaryVariable classify types by fixed lists. The Add methods
 * must run in an order where total energy is registered before CO2 is derived from it.
 */
using System.Collections.Generic;
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
	internal class PelmetoSerialV2Prot : ISolarProtFixedPos
	{
		private const double MAX_POWER_KW = 999999.999; // ATTENTION: Same Value as in cpu software DALNOVAN
		private const bool CHECK_START_CHAR = true;
		private const string START_STRING = "SOLAR2";
		private const byte END_CHAR = 13;
		private const byte DEC_POINT = 0;
		private const char FILL_CHAR = '0';
		private const DecPointMode DEC_MODE = DecPointMode.Fix;

		/// <summary>
		/// Keyed by variable type. Dictionary.Add throws on a second entry for the same type, so
		/// each Add method can run only once per instance, and a subclass must not call them again
		/// after this constructor.
		/// </summary>
		private Dictionary<MeasuredVariableType, MeasuredVariable> _variables = new Dictionary<MeasuredVariableType, MeasuredVariable>();
		
		public PelmetoSerialV2Prot() : base()
		{
			this.AddPower();
			this.AddEnergyDay();
			this.AddEnergyTotal();
			// Must follow AddEnergyTotal, because the CO2 variable looks up the registered total
			// energy.
			this.AddCO2DerivedFromEnergyTotal();

			this.AddIntSolar();
			this.AddTmpModule();
			this.AddTmpAmbient();
			this.AddWindVelocity();

			this.AddPowerConsumed();
		}

		protected void AddEnergyTotal()
		{
			FixedPosVariableEnergy energyTotal = new FixedPosVariableEnergy(MeasuredVariableType.EnergyTotal, UnitEnergy.kWh, 0, 9, 29);
			_variables.Add(MeasuredVariableType.EnergyTotal, energyTotal);
		}

		protected void AddEnergyDay()
		{
			FixedPosVariableEnergy energyDay = new FixedPosVariableEnergy(MeasuredVariableType.EnergyDay, UnitEnergy.kWh, 2, 9, 16);
			_variables.Add(MeasuredVariableType.EnergyDay, energyDay);
		}

		protected void AddPower()
		{
			FixedPosVariablePower power = new FixedPosVariablePower(MeasuredVariableType.Power, UnitPower.W, 0, 9, 3);
			_variables.Add(MeasuredVariableType.Power, power);
		}			
					
		protected void AddCO2DerivedFromEnergyTotal()
		{
			// The indexer throws KeyNotFoundException if total energy is not yet registered; if
			// the entry is not a FixedPosVariableEnergy, the cast gives null.
			FixedPosVariableEnergy energyTotal = _variables[MeasuredVariableType.EnergyTotal] as FixedPosVariableEnergy;
			DerivedVariableMass co2 = new DerivedVariableMass(MeasuredVariableType.CO2, UnitMass.kg, energyTotal, 1.0);
			_variables.Add(MeasuredVariableType.CO2, co2);
		}

		protected void AddIntSolar()
		{
			FixedPosVariablePowerDensity intSol = new FixedPosVariablePowerDensity(MeasuredVariableType.IntSol, UnitPowerDensity.W_per_m2, 0, 4, 44);
			_variables.Add(MeasuredVariableType.IntSol, intSol);
		}

		protected void AddTmpModule()
		{
			FixedPosVariableTmp tmpMdul = new FixedPosVariableTmp(MeasuredVariableType.TmpMdul, UnitTmp.C, 1, 5, 53);
			_variables.Add(MeasuredVariableType.TmpMdul, tmpMdul);
		}

		protected void AddTmpAmbient()
		{
			FixedPosVariableTmp tmpAmb = new FixedPosVariableTmp(MeasuredVariableType.TmpAmb, UnitTmp.C, 1, 5, 62);
			_variables.Add(MeasuredVariableType.TmpAmb, tmpAmb);
		}

		protected void AddWindVelocity()
		{
			FixedPosVariableVelocity windVel = new FixedPosVariableVelocity(MeasuredVariableType.WindVel, UnitVelocity.m_per_s, 0, 3, 74);
			_variables.Add(MeasuredVariableType.WindVel, windVel);
		}
		protected void AddPowerConsumed()
		{
			FixedPosVariablePower power = new FixedPosVariablePower(MeasuredVariableType.PowerConsumed, UnitPower.W, 0, 9, 82);
			_variables.Add(MeasuredVariableType.PowerConsumed, power);
		}

		/// <summary>
		/// Every interface property returns a constant, so the values are the same for every
		/// instance.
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
			get { return MAX_POWER_KW; }
		}

		public string StartString
		{
			get { return START_STRING; }
		}

		public virtual MeasuredVariable GetVariable(MeasuredVariableType varType)
		{
			MeasuredVariable measVar = null;
			// TryGetValue leaves measVar null for a type that is not registered, so callers get
			// null rather than an exception.
			_variables.TryGetValue(varType, out measVar);
			return measVar;
		}

		public virtual bool IsExtVariable(MeasuredVariableType varType)
		{
			// The four types from AddIntSolar, AddTmpModule, AddTmpAmbient and AddWindVelocity
			// count as external; all others, even unregistered ones, do not.
			if ((varType == MeasuredVariableType.IntSol) ||
				(varType == MeasuredVariableType.TmpMdul) ||
				(varType == MeasuredVariableType.TmpAmb) ||
				(varType == MeasuredVariableType.WindVel))
			{
				return true;
			}

			return false;
		}

		public virtual bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
		{
			// Independent secondary types are those four plus CO2, so CO2 is independent secondary
			// but not external.
			if ((varType == MeasuredVariableType.CO2) ||
				(varType == MeasuredVariableType.IntSol) ||
				(varType == MeasuredVariableType.TmpMdul) ||
				(varType == MeasuredVariableType.TmpAmb) ||
				(varType == MeasuredVariableType.WindVel))
			{
				return true;
			}

			return false;
		}
	}
}
