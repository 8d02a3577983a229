/*
 * Describes a fixed-position protocol. The constructor registers total energy, day energy and
 * power as fixed-position variables, plus a CO2 mass built from the total-energy variable.
 * GetVariable looks these up by type. Framing constants for start string, end byte, decimal point
 * byte, fill character and fixed decimal mode are exposed as read-only properties. Every value
 * matches SolarLog500Prot. No variable is reported as an extension or independent secondary
 * variable.
 */
using System.Collections.Generic;
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
    internal class FenriMexProt : ISolarProtFixedPos
    {
        public FenriMexProt()
        {
            // The fifth argument is written as a value minus 2, so it is 14 here; the day energy
            // and power lines follow the same pattern (9 - 2 = 7, 2 - 2 = 0).
            FixedPosVariableEnergy energy = new FixedPosVariableEnergy(MeasuredVariableType.EnergyTotal, UnitEnergy.kWh, 0, 7, 16 - 2, -1);
            _variables.Add(MeasuredVariableType.EnergyTotal, energy);
            // CO2 receives the total-energy object; the local is reassigned only after this call,
            // so the day energy below is not its source.
            DerivedVariableMass co2 = new DerivedVariableMass(MeasuredVariableType.CO2, UnitMass.kg, energy, 1);
            _variables.Add(MeasuredVariableType.CO2, co2);

            energy = new FixedPosVariableEnergy(MeasuredVariableType.EnergyDay, UnitEnergy.kWh, 1, 6, 9 - 2, -1);
            _variables.Add(MeasuredVariableType.EnergyDay, energy);

            FixedPosVariablePower power = new FixedPosVariablePower(MeasuredVariableType.Power, UnitPower.W, 0, 6, 2 - 2, -1);
            _variables.Add(MeasuredVariableType.Power, power);
        }


        #region ISolarProtFixedPos Members

        const double MAX_POWER_KW = 999.999;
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

        const string START_STRING = "\\x021A";
        public string StartString
        {
            get
            {
                return START_STRING;

            }
        }

        const byte END_CHAR = 3;
        public byte EndChar
        {
            get
            {
                return END_CHAR;
            }
        }

        const byte DEC_POINT = 44;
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
        /// <summary>
        /// Filled only by the constructor; Dictionary.Add throws on a repeated key, so each type
        /// can be registered once.
        /// </summary>
        Dictionary<MeasuredVariableType, MeasuredVariable> _variables = new Dictionary<MeasuredVariableType, MeasuredVariable>();
        public MeasuredVariable GetVariable(MeasuredVariableType varType)
        {
            // TryGetValue leaves var null for an unregistered type, so callers get null for
            // anything beyond the four entries.
            MeasuredVariable var = null;
            _variables.TryGetValue(varType, out var);

            return var;
        }


        public bool IsExtVariable(MeasuredVariableType varType)
        {
            return false;
        }

        public bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
        {
            return false;
        }

        #endregion
    }
}
