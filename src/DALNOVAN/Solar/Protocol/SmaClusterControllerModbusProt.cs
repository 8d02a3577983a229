/*
 * Registers just the default set: total energy, day energy, power and CO2 derived from total
 * energy. Every override forwards to the base, so lookup and classification are those of the
 * shared class.
 */
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
    internal class SmaClusterControllerModbusProt : PelmetoInternalProt
    {
        public SmaClusterControllerModbusProt()
        {
            AddDefaultSolarValues();    // SIBxL details Nr.4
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
