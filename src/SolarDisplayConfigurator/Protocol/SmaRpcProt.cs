/*
 * Configures a fixed-position protocol from the shared base, using the default solar set plus
 * IntSol, TmpAmb, TmpMdul and WindVel.
 */
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
  class SmaRpcProt : PelmetoInternalProt
  {
    public SmaRpcProt()
      : base()
    {
      AddDefaultSolarValues() ;
      AddIntSolar() ;
      AddTmpAmbient() ;
      AddTmpModule() ;
      AddWindVelocity() ;
    }

    #region ISolarProt

    public override MeasuredVariable GetVariable(MeasuredVariableType varType)
    {
      return base.GetVariable(varType);
    }

    /// <summary>
    /// Forwards to the base, so all four extra types here report true, and they also count as
    /// independent secondary.
    /// </summary>
    public override bool IsExtVariable(MeasuredVariableType varType)
    {
      return base.IsExtVariable(varType);
    }

    public override bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
    {
      return base.IsIndependentSecondaryVariable(varType);
    }

    #endregion
    #region ISolarProtFixedPos


    #endregion
  }
}
