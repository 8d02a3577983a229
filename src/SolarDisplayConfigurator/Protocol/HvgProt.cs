using System.Collections.Generic;
using System.Linq;

using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
    //---------------------------------------------------------------
    /// <summary>
    /// Display protocol with EnergyTotal resolution 1kWh
    /// </summary>
    class HvgProt : ISolarProtFixedPos
    {
        //constants
        private const double MAX_POWER_KW = 99.99;
        //-----
        private const bool CHECK_START_CHAR = false;
        /// <summary>
        /// CheckStartChar is false for this protocol, so the '#' start string is not checked.
        /// </summary>
        private const string START_STRING = "#";
        /// <summary>
        /// The end character 0x23 is the same byte as the '#' start string.
        /// </summary>
        private const byte END_CHAR = 0x23; //35
        private const byte DEC_POINT = 0x00;
        /// <summary>
        /// With zero fill and no decimal point, every field is sent as digits only.
        /// </summary>
        private const char FILL_CHAR = '0';
        /// <summary>
        /// With Fix mode and 2 decimals, a power of 5.5 kW is sent in 4 positions as "0550".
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
        public HvgProt()
        {
            //create and add variables
            FixedPosVariableEnergy energyTotal = new FixedPosVariableEnergy(MeasuredVariableType.EnergyTotal, UnitEnergy.kWh, 0, 6, 0, -1);
            // Total energy has 1 kWh resolution in 6 digits, so the highest value it can show is
            // 999999 kWh.
            _variables.Add(MeasuredVariableType.EnergyTotal, energyTotal);
            //--------
            DerivedVariableMass co2 = new DerivedVariableMass(MeasuredVariableType.CO2, UnitMass.kg, energyTotal, 1.0);
            // CO2 is derived from total energy and is not sent on its own.
            _variables.Add(MeasuredVariableType.CO2, co2);
            //--------
            FixedPosVariableEnergy energyDay = new FixedPosVariableEnergy(MeasuredVariableType.EnergyDay, UnitEnergy.kWh, 0, 4, 6, -1);
            // Daily energy is 4 digits at positions 6 to 9, so it can show at most 9999 kWh.
            _variables.Add(MeasuredVariableType.EnergyDay, energyDay);
            //-----
            FixedPosVariablePower power = new FixedPosVariablePower(MeasuredVariableType.Power, UnitPower.kW, 2, 4, 10, -1);
            // Power takes positions 10 to 13, so its maximum is 99.99 kW, which matches
            // MAX_POWER_KW.
            _variables.Add(MeasuredVariableType.Power, power);
            //-----
            AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_1);
            // The equivalents must be added after EnergyTotal, because the helper looks it up by
            // key.
            AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_2);
        }
        //--------------
        // add abstract val derived from Etot
        private void AddValDerivedFromEnergyTotal(MeasuredVariableType variable)
        {
            // The indexer throws if EnergyTotal has not been registered.
            FixedPosVariableEnergy energyTotal = _variables[MeasuredVariableType.EnergyTotal] as FixedPosVariableEnergy;
            // This creates a unitless copy of total energy with factor 1.0.
            DerivedVariableNone varNone = new DerivedVariableNone(variable, UnitNone.None, energyTotal, 1.0);
            // Dictionary.Add throws if the same type is added twice.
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
            // Types that are not registered give null.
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
            // No variable in this protocol is reported as external.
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
