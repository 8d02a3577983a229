/*
 * Shared base for several fixed-position protocols. Protected Add helpers each register one
 * variable in the private dictionary, and subclass constructors choose which helpers to call and
 * in which order. AddDefaultSolarValues bundles total energy, day energy, power and CO2 derived
 * from total energy. The framing constants are common to every subclass. GetVariable,
 * IsExtVariable and IsIndependentSecondaryVariable are virtual; the last two classify IntSol,
 * module and ambient temperature and wind apart from the energy values.
 */
using System.Collections.Generic;
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
    internal abstract class PelmetoInternalProt : ISolarProtFixedPos
    {
        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each helper may run once per instance.
        /// Helpers that register the same type exclude each other: AddEnergyDay with
        /// AddEnergyDayDerivedFromEnergyTotal, and AddCO2 with AddCO2DerivedFromEnergyTotal.
        /// </summary>
        Dictionary<MeasuredVariableType, MeasuredVariable> _variables = new Dictionary<MeasuredVariableType, MeasuredVariable>();

        public PelmetoInternalProt()
        {
        }

        protected void AddEnergyTotal()
        {
            // Every offset in this class is written as a value minus 92: here 121 - 92 = 29, then
            // day energy 108 - 92 = 16 and power 95 - 92 = 3.
            FixedPosVariableEnergy energy = new FixedPosVariableEnergy(MeasuredVariableType.EnergyTotal, UnitEnergy.kWh, 0, 9, 121 - 92, -1);
            _variables.Add(MeasuredVariableType.EnergyTotal, energy);
        }

        protected void AddEnergyDay()
        {
            FixedPosVariableEnergy energy = new FixedPosVariableEnergy(MeasuredVariableType.EnergyDay, UnitEnergy.kWh, 2, 9, 108 - 92, -1);
            _variables.Add(MeasuredVariableType.EnergyDay, energy);
        }

        protected void AddPower()
        {
            FixedPosVariablePower power = new FixedPosVariablePower(MeasuredVariableType.Power, UnitPower.W, 0, 9, 95 - 92, -1);
            _variables.Add(MeasuredVariableType.Power, power);
        }
      
        /// <summary>
        /// Needs EnergyTotal already registered, because the indexer throws KeyNotFoundException
        /// otherwise. If the stored object is not a FixedPosVariableEnergy, the as-cast hands null
        /// to the derived variable.
        /// </summary>
        protected void AddCO2DerivedFromEnergyTotal()
        {
            FixedPosVariableEnergy energy = _variables[MeasuredVariableType.EnergyTotal] as FixedPosVariableEnergy;
            DerivedVariableMass co2 = new DerivedVariableMass(MeasuredVariableType.CO2, UnitMass.kg, energy, 1);
            _variables.Add(MeasuredVariableType.CO2, co2);

        }

        /// <summary>
        /// Registers CO2 as a directly read value at 189 - 92 = 97; IsIndependentSecondaryVariable
        /// reports a CO2 of this kind as independent.
        /// </summary>
        protected void AddCO2()
        {
            FixedPosVariableMass CO2 = new FixedPosVariableMass(MeasuredVariableType.CO2, UnitMass.kg, 1, 9, 189 - 92, -1);
            _variables.Add(MeasuredVariableType.CO2, CO2);
        }

         /// <summary>
         /// Has the same precondition as AddCO2DerivedFromEnergyTotal. It also cannot follow
         /// AddEnergyDay or AddDefaultSolarValues, which already hold EnergyDay.
         /// </summary>
         protected void AddEnergyDayDerivedFromEnergyTotal()
        {
            FixedPosVariableEnergy energy = _variables[MeasuredVariableType.EnergyTotal] as FixedPosVariableEnergy;
            DerivedVariableEnergy energyDay = new DerivedVariableEnergy(MeasuredVariableType.EnergyDay, UnitEnergy.kWh, energy, 1);
            _variables.Add(MeasuredVariableType.EnergyDay, energyDay);
        }

        protected void AddIntSolar()    // SIBxL details Nr.3
        {
            // Offsets of the remaining helpers after subtracting 92: IntSol 44, module temperature
            // 53, ambient temperature 62, wind 74, consumed power 82.
            FixedPosVariablePowerDensity intSol = new FixedPosVariablePowerDensity(MeasuredVariableType.IntSol, UnitPowerDensity.W_per_m2, 0, 4, 136 - 92, -1);
            _variables.Add(MeasuredVariableType.IntSol, intSol);
        }
        protected void AddTmpModule()      // SIBxL details Nr.4
        {
            FixedPosVariableTmp tmpMdul = new FixedPosVariableTmp(MeasuredVariableType.TmpMdul, UnitTmp.C, 1, 5, 145 - 92, -1);
            _variables.Add(MeasuredVariableType.TmpMdul, tmpMdul);
        }

        protected void AddTmpAmbient()    // SIBxL details Nr.5
        {
            FixedPosVariableTmp tmpAmb = new FixedPosVariableTmp(MeasuredVariableType.TmpAmb, UnitTmp.C, 1, 5, 154 - 92, -1);
            _variables.Add(MeasuredVariableType.TmpAmb, tmpAmb);
        }
        protected void AddWindVelocity()   // SIBxL details Nr.6
        {
            FixedPosVariableVelocity windVel = new FixedPosVariableVelocity(MeasuredVariableType.WindVel, UnitVelocity.m_per_s, 0, 3, 166 - 92, -1);
            _variables.Add(MeasuredVariableType.WindVel, windVel);
        }
        protected void AddPowerConsumed()
        {
            FixedPosVariablePower power = new FixedPosVariablePower(MeasuredVariableType.PowerConsumed, UnitPower.W, 0, 9, 174 - 92, -1);
            _variables.Add(MeasuredVariableType.PowerConsumed, power);
        }
      

        /// <summary>
        /// Order matters: AddEnergyTotal must run before AddCO2DerivedFromEnergyTotal looks it up.
        /// </summary>
        protected void AddDefaultSolarValues()
        {
            AddEnergyTotal();
            AddEnergyDay();
            AddPower();
            AddCO2DerivedFromEnergyTotal();
        }

        #region ISolarProtFixedPos Members


        const double MAX_POWER_KW = 999999.999;

        public double MaxPowerKW
        {
            get
            {
                return MAX_POWER_KW;
            }
        }

        const bool CHECK_START_CHAR = true;

        public bool CheckStartChar
        {
            get
            {
                return CHECK_START_CHAR;
            }
        }

        const string START_STRING = "SOLAR1";

        public string StartString
        {
            get
            {
                return START_STRING;
            }
        }

        const byte END_CHAR = 9;

        public byte EndChar
        {
            get
            {
                return END_CHAR;
            }
        }

        const byte DEC_POINT = 0;

        public byte DecPoint
        {
            get
            {
                return DEC_POINT;
            }
        }

        const char FILL_CHAR = '0';

        public char FillChar
        {
            get
            {
                return FILL_CHAR;
            }
        }

        const DecPointMode DEC_MODE = DecPointMode.Fix;

        public DecPointMode DecMode
        {
            get
            {
                return DEC_MODE;
            }
        }

        #endregion

        #region ISolarProt Members

        public virtual MeasuredVariable GetVariable(MeasuredVariableType varType)
        {
            MeasuredVariable var = null;
            // An unregistered type comes back as null.
            _variables.TryGetValue(varType, out var);

            return var;
        }

        public virtual bool IsExtVariable(MeasuredVariableType varType)
        {
            // Only these four types count as extension variables; PowerConsumed is treated as
            // independent but not as an extension.
            if ((varType == MeasuredVariableType.IntSol) ||
                (varType ==  MeasuredVariableType.TmpMdul) ||
                (varType == MeasuredVariableType.TmpAmb) ||
                (varType ==  MeasuredVariableType.WindVel))
                return true;

            return false;
        }

        public virtual bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
        {
            MeasuredVariable var = null;

            switch (varType)
            {
                // CO2 is independent only when it is absent or read directly as
                // FixedPosVariableMass. A CO2 derived from total energy returns false: the default
                // set gives false, while after AddCO2 the answer would be true.
                case MeasuredVariableType.CO2:	
                    _variables.TryGetValue(MeasuredVariableType.CO2, out var);

                    if (var == null)
                        return true;

                    if (var as FixedPosVariableMass != null)
                        return true;

                    return false;

                // These return true whether or not the subclass registered the variable.
                case MeasuredVariableType.IntSol:
                case MeasuredVariableType.TmpMdul:
                case MeasuredVariableType.TmpAmb:
                case MeasuredVariableType.WindVel:
                case MeasuredVariableType.PowerConsumed:
                    return true;

                default:
                    return false;
            }
        }

        #endregion
    }
}
