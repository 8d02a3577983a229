/*
 * Pelmeto-derived protocol that registers the default set plus IntSol. The overrides of
 * GetVariable and IsIndependentSecondaryVariable forward to the base, so IntSol counts as an
 * independent secondary variable.
 */
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
    internal class MaxCommProt : PelmetoInternalProt
    {
        public MaxCommProt()
        {
            AddDefaultSolarValues();    // SIBxL details Nr.6

            AddIntSolar();   // SIBxL details Nr.9
        }




        #region ISolarProt Members

        public override MeasuredVariable GetVariable(MeasuredVariableType varType)
        {
            return base.GetVariable(varType);
        }
        /// <summary>
        /// Returns false even for IntSol, which the base method would report as an extension
        /// variable.
        /// </summary>
        public override bool IsExtVariable(MeasuredVariableType varType)
        {
            return false;
        }

        public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
        {
            return base.IsIndependentSecondaryVariable(varType);
        }

        #endregion
    }
}
