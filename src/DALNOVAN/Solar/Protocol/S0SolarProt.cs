/*
 * Registers six plain measured variables with no positions or derivations: power in kW, total,
 * day, month and year energy in MWh, and CO2 in tonnes. Lookups return null for other types.
 * Nothing is reported as an extension or independent secondary variable.
 */
using System.Collections.Generic;
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
    internal class S0SolarProt : ISolarProt
    {
        Dictionary<MeasuredVariableType, MeasuredVariable> _variables = new Dictionary<MeasuredVariableType, MeasuredVariable>();

        public S0SolarProt()
        {
            var power = new MeasuredVariable(MeasuredVariableType.Power, UnitPower.kW);
            var energy = new MeasuredVariable(MeasuredVariableType.EnergyTotal, UnitEnergy.MWh);

            _variables.Add(MeasuredVariableType.Power, power);
            _variables.Add(MeasuredVariableType.EnergyTotal, energy);
            _variables.Add(MeasuredVariableType.EnergyDay, new MeasuredVariable(MeasuredVariableType.EnergyDay, UnitEnergy.MWh));
            _variables.Add(MeasuredVariableType.EnergyMonth, new MeasuredVariable(MeasuredVariableType.EnergyMonth, UnitEnergy.MWh));
            _variables.Add(MeasuredVariableType.EnergyYear, new MeasuredVariable(MeasuredVariableType.EnergyYear, UnitEnergy.MWh));
            // CO2 is a separate variable here, not derived from total energy as in the
            // fixed-position protocols.
            _variables.Add(MeasuredVariableType.CO2, new MeasuredVariable(MeasuredVariableType.CO2, UnitMass.t));
        }


            
        #region ISolarProt Members

        public MeasuredVariable GetVariable(MeasuredVariableType varType)
        {
            MeasuredVariable var = null;
            // The out value stays null when the type is absent.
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
