/*
 * Registers measured total energy and power, then derives both day energy and CO2 from total
 * energy. It does not call AddDefaultSolarValues, whose directly read EnergyDay would collide with
 * the derived one and make Dictionary.Add throw.
 */
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
    internal class SunSpecModbusTcpProt : PelmetoInternalProt
    {
        public SunSpecModbusTcpProt()
        {
            AddEnergyTotal();    // SIBxL details Nr.1
            AddPower();    // SIBxL details Nr.9
            // Both derived helpers look up EnergyTotal, so AddEnergyTotal has to stay first.
            AddEnergyDayDerivedFromEnergyTotal();
            AddCO2DerivedFromEnergyTotal();
        }




        #region ISolarProt Members

        public override MeasuredVariable GetVariable(MeasuredVariableType varType)
        {
            return base.GetVariable(varType);
        }

        public override bool IsExtVariable(MeasuredVariableType varType)
        {
            return base.IsExtVariable(varType);
        }

        public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
        {
            return base.IsIndependentSecondaryVariable(varType);
        }

        #endregion
    }
}
