/*
 * Describes a fixed-position layout with variable decimal mode. It registers total energy in MWh,
 * CO2 in tonnes derived from it, day energy in kWh and power in kW. Records are framed with '#' as
 * start, '?' as end and '.' as decimal point, with '&' as fill. It is the only protocol shown
 * using DecPointMode.Var, and its power limit is 9999 kW.
 */
using System.Collections.Generic;
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
    internal class TestVarDecPlace : ISolarProtFixedPos
    {
          public TestVarDecPlace()
        {
            FixedPosVariableEnergy energy = new FixedPosVariableEnergy(MeasuredVariableType.EnergyTotal, UnitEnergy.MWh, 3, 6, 6, -1);
            _variables.Add(MeasuredVariableType.EnergyTotal, energy);
            // CO2 is paired with total energy in tonnes here, whereas the other fixed-position
            // protocols pair kWh with kg.
            DerivedVariableMass co2 = new DerivedVariableMass(MeasuredVariableType.CO2, UnitMass.t, energy, 1);
            _variables.Add(MeasuredVariableType.CO2, co2);

            // The day energy and power entries mix units with total energy: kWh here and kW for
            // power, against MWh for the total.
            energy = new FixedPosVariableEnergy(MeasuredVariableType.EnergyDay, UnitEnergy.kWh, 3, 5, 13, -1);
            _variables.Add(MeasuredVariableType.EnergyDay, energy);

            FixedPosVariablePower power = new FixedPosVariablePower(MeasuredVariableType.Power, UnitPower.kW, 2, 4, 1, -1);
            _variables.Add(MeasuredVariableType.Power, power);
        }


        #region ISolarProtFixedPos Members

        /// <summary>
        /// 9999 kW sits between the 999.999 of the SolarLog protocols and the 999999.999 of the
        /// Pelmeto base.
        /// </summary>
        const double MAX_POWER_KW = 9999.0;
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

        const string START_STRING = "#";
        public string StartString
        {
            get
            {
                return START_STRING;

            }
        }

        const byte END_CHAR = (byte)'?';
        public byte EndChar
        {
            get
            {
                return END_CHAR;
            }
        }

        const byte DEC_POINT = (byte)'.';
        public byte DecPoint
        {
            get
            {
                return DEC_POINT;
            }
        }

        /// <summary>
        /// '&amp;' as fill differs from the '0' used by every other fixed-position protocol.
        /// </summary>
        const char FILL_CHAR = '&';
        public char FillChar
        {
            get
            {
                return FILL_CHAR;
            }
        }

        const DecPointMode DEC_MODE = DecPointMode.Var;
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
        /// Populated once in the constructor; a repeated Add with the same type would throw.
        /// </summary>
        Dictionary<MeasuredVariableType, MeasuredVariable> _variables = new Dictionary<MeasuredVariableType, MeasuredVariable>();
        public MeasuredVariable GetVariable(MeasuredVariableType varType)
        {
            MeasuredVariable var = null;
            // var remains null when the type is not registered.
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
