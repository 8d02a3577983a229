using System.Collections.Generic;

using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
    //---------------------------------------------------------------
    /// <summary>
    /// Test protocol with variable decimal point
    /// </summary>
    class TestVarDecPlace : ISolarProtFixedPos
    {
        //constants
        private const double MAX_POWER_KW = 9999.0;
        //-----
        private const bool CHECK_START_CHAR = true;
        /// <summary>
        /// The start string is the first framing element; CheckStartChar decides whether it is
        /// checked.
        /// </summary>
        private const string START_STRING = "#";
        /// <summary>
        /// END_CHAR closes each message and must not match any character that can appear inside a
        /// field.
        /// </summary>
        private const byte END_CHAR = 0x3F; //63
        /// <summary>
        /// With DecPointMode.Var the decimal point is sent as this byte inside the field, so it
        /// takes one of the field's character positions.
        /// </summary>
        private const byte DEC_POINT = 0x2E; //46
        /// <summary>
        /// Unused leading positions are padded with '&amp;' instead of zeros in this protocol.
        /// </summary>
        private const char FILL_CHAR = '&';
        /// <summary>
        /// Var mode allows the decimal point to move, unlike the Fix-mode protocols where the
        /// decimals are implied.
        /// </summary>
        private const DecPointMode DEC_MODE = DecPointMode.Var;
        //---------------------------------------------------------------
        /// <summary>
        /// Variables
        /// </summary>
        private Dictionary<MeasuredVariableType, MeasuredVariable> _variables = new Dictionary<MeasuredVariableType, MeasuredVariable>();
        //--------------
        /// <summary>
        /// Constructor
        /// </summary>
        public TestVarDecPlace()
        {
            //create and add variables
            FixedPosVariableEnergy energyTotal = new FixedPosVariableEnergy(MeasuredVariableType.EnergyTotal, UnitEnergy.MWh, 3, 6, 6, -1);
            // Dictionary.Add throws on a duplicate key, so each variable type may be registered
            // only once.
            _variables.Add(MeasuredVariableType.EnergyTotal, energyTotal);
            //--------
            DerivedVariableMass co2 = new DerivedVariableMass(MeasuredVariableType.CO2, UnitMass.t, energyTotal, 1.0);
            // CO2 has no field of its own; it is computed from energyTotal with factor 1.0, so
            // energyTotal must be created before it.
            _variables.Add(MeasuredVariableType.CO2, co2);
            //--------
            FixedPosVariableEnergy energyDay = new FixedPosVariableEnergy(MeasuredVariableType.EnergyDay, UnitEnergy.kWh, 3, 5, 13, -1);
            // The fields are laid out as power from position 1, total energy from 6 and daily
            // energy from 13; positions must not overlap.
            _variables.Add(MeasuredVariableType.EnergyDay, energyDay);
            //-----
            FixedPosVariablePower power = new FixedPosVariablePower(MeasuredVariableType.Power, UnitPower.kW, 2, 4, 1, -1);
            // Power is given in kW with 2 decimals; MAX_POWER_KW is 9999.0 here.
            _variables.Add(MeasuredVariableType.Power, power);
        }
        #region ### Properties ###
        //--------------
        /// <summary>
        /// Property: MaxPowerKW (read-only)
        /// </summary>
        public double MaxPowerKW { get { return MAX_POWER_KW; } }
        /// <summary>
        /// Property: CheckStartChar (read-only)
        /// </summary>
        public bool CheckStartChar { get { return CHECK_START_CHAR; } }
        /// <summary>
        /// Property: StartString (read-only)
        /// </summary>
        public string StartString { get { return START_STRING; } }
        /// <summary>
        /// Property: EndChar (read-only)
        /// </summary>
        public byte EndChar { get { return END_CHAR; } }
        /// <summary>
        /// Property: DecPoint (read-only)
        /// </summary>
        public byte DecPoint { get { return DEC_POINT; } }
        /// <summary>
        /// Property: FillChar (read-only)
        /// </summary>
        public char FillChar { get { return FILL_CHAR; } }
        /// <summary>
        /// Property: DecMode (read-only)
        /// </summary>
        public DecPointMode DecMode { get { return DEC_MODE; } }
        #endregion
        //--------------
        /// <summary>
        /// Returns variable if it exists, else null
        /// </summary>
        /// <param name="varType"></param>
        /// <returns></returns>
        public MeasuredVariable GetVariable(MeasuredVariableType varType)
        {
            // TryGetValue leaves the variable null when the type is not configured, and callers
            // must handle that null.
            MeasuredVariable variable = null;
            _variables.TryGetValue(varType, out variable);
            return variable;
        }
        //--------------
        /// <summary>
        /// Is variable transferred in message?
        /// </summary>
        /// <param name="varType"></param>
        /// <returns></returns>
        public bool IsExtVariable(MeasuredVariableType varType)
        {
            // No variable in this protocol is reported as transferred externally.
            return false;
        }
        //--------------
        /// <summary>
        /// Is variable independent secondary
        /// </summary>
        /// <param name="varType"></param>
        /// <returns></returns>
        public bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
        {
            // No variable in this protocol is an independent secondary one.
            return false;
        }
    }
    //---------------------------------------------------------------
}
