/*
 * Registers the default set plus IntSol, ambient temperature, module temperature and wind. That
 * gives eight entries, the most of the Pelmeto-derived protocols shown. Overrides forward to the
 * base. Consumed power is not registered, so looking it up returns null.
 */
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
    internal class SmaRpcProt : PelmetoInternalProt
    {
        public SmaRpcProt()
        {
            AddDefaultSolarValues();    // SIBxL details Nr.3

            AddIntSolar();    // SIBxL details Nr.4

            AddTmpAmbient();    // SIBxL details Nr.6
            AddTmpModule();     // SIBxL details Nr.7
            AddWindVelocity();   // SIBxL details Nr.8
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
