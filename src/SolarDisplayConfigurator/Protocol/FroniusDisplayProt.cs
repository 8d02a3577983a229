/*
 * Defines one display protocol for the configurator: fixed framing constants exposed as read-only
 * properties, plus a table of measured variables keyed by type. The constructor fills the table
 * once. EnergyTotal goes in first because CO2 and the two EtotEquivalent entries are built on that
 * same instance. Callers look entries up through GetVariable, and both classification methods
 * single out IntSol as the one special variable.
 */
using System.Collections.Generic;
using System.Linq;

using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
    //---------------------------------------------------------------
    /// <summary>
    /// Display protocol - Fronius Symo Display, or FVDDisplay
    /// </summary>
    class FroniusDisplayProt : ISolarProtFixedPos
    {
        //constants
        private const double MAX_POWER_KW = 99.99;
        //-----
        private const bool CHECK_START_CHAR = true;
        private const string START_STRING = "#";
        /// <summary>
        /// 0x0A is the ASCII line feed, returned unchanged by EndChar.
        /// </summary>
        private const byte END_CHAR = 0x0A; //10
        private const byte DEC_POINT = 0x00;
        private const char FILL_CHAR = '0';
        /// <summary>
        /// Fixed decimal-point mode is paired with a DEC_POINT byte of zero, unlike the variable
        /// mode, which uses a visible separator.
        /// </summary>
        private const DecPointMode DEC_MODE = DecPointMode.Fix;
        //---------------------------------------------------------------
        /// <summary>
        /// Variables
        /// </summary>
        private Dictionary<MeasuredVariableType, MeasuredVariable> _variables = new Dictionary<MeasuredVariableType, MeasuredVariable>();
        //--------------
        /// <summary>
        /// Constructor
        /// </summary>
        public FroniusDisplayProt()
        {
            //create and add variables
            FixedPosVariableEnergy energyTotal = new FixedPosVariableEnergy(MeasuredVariableType.EnergyTotal, UnitEnergy.kWh, 0, 6, 0, -1);
            // Must stay the first entry, because the CO2 line below and
            // AddValDerivedFromEnergyTotal both depend on it.
            _variables.Add(MeasuredVariableType.EnergyTotal, energyTotal);
            //--------
            DerivedVariableMass co2 = new DerivedVariableMass(MeasuredVariableType.CO2, UnitMass.kg, energyTotal, 1.0);
            // CO2 wraps the energyTotal object itself with factor 1.0, not a copy of its current
            // value.
            _variables.Add(MeasuredVariableType.CO2, co2);
            //--------
            FixedPosVariableEnergy energyDay = new FixedPosVariableEnergy(MeasuredVariableType.EnergyDay, UnitEnergy.kWh, 0, 4, 6, -1);
            _variables.Add(MeasuredVariableType.EnergyDay, energyDay);
            //-----
            FixedPosVariablePower power = new FixedPosVariablePower(MeasuredVariableType.Power, UnitPower.kW, 2, 4, 10, -1);
            _variables.Add(MeasuredVariableType.Power, power);
            //--------
            FixedPosVariablePowerDensity intSol = new FixedPosVariablePowerDensity(MeasuredVariableType.IntSol, UnitPowerDensity.W_per_m2, 0, 4, 32, -1);
            // IntSol exists only in this protocol among these classes, and it is the type the two
            // boolean queries below test for.
            _variables.Add(MeasuredVariableType.IntSol, intSol);
            //-----
            AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_1);
            AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_2);
        }
        //--------------
        // add abstract val derived from Etot
        private void AddValDerivedFromEnergyTotal(MeasuredVariableType variable)
        {
            // The `as` cast gives null if the stored entry is not a FixedPosVariableEnergy; the
            // constructor always stores one here. Indexing throws KeyNotFoundException if
            // EnergyTotal is absent.
            FixedPosVariableEnergy energyTotal = _variables[MeasuredVariableType.EnergyTotal] as FixedPosVariableEnergy;
            DerivedVariableNone varNone = new DerivedVariableNone(variable, UnitNone.None, energyTotal, 1.0);
            // Dictionary.Add throws ArgumentException on a duplicate key, so each equivalent type
            // can be registered only once.
            _variables.Add(variable, varNone);
        }
        //--------------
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
            MeasuredVariable variable = null;
            // TryGetValue sets the out value to null when the key is missing, so an unknown type
            // returns null rather than throwing.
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
            // Only IntSol returns true. For example, EnergyTotal gives false.
            return (varType == MeasuredVariableType.IntSol);
        }
        //--------------
        /// <summary>
        /// Is variable independent secondary
        /// </summary>
        /// <param name="varType"></param>
        /// <returns></returns>
        public bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
        {
            // Uses the same single-type test as IsExtVariable, so the two answers always agree in
            // this class.
            return (varType == MeasuredVariableType.IntSol);
        }
    }
    //---------------------------------------------------------------
}
