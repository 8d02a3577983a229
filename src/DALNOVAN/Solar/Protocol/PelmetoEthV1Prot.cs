/*
 * Pelmeto-derived protocol registering only the default set: total energy, day energy, power and
 * CO2 derived from total energy. Each override just calls the base, so lookups and classification
 * follow the shared base class unchanged.
 */
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
    internal class PelmetoEthV1Prot : PelmetoInternalProt
    {
        public PelmetoEthV1Prot()
        {
            AddDefaultSolarValues();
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
