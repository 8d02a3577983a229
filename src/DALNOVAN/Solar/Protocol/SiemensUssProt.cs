/*
 * Registers the default set plus IntSol and ambient temperature. The base reports both added types
 * as extension and as independent secondary variables, and the overrides only forward to it.
 */
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
    internal class SiemensUssProt : PelmetoInternalProt
    {
        public SiemensUssProt()
        {
            AddDefaultSolarValues();
 
            // Module temperature and wind are not registered, so GetVariable returns null for them
            // even though IsExtVariable returns true.
            AddIntSolar();    // SIBxL details Nr.3
            AddTmpAmbient();   // SIBxL details Nr.5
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
