/*
 * Configures a fixed-position protocol from the shared base, using the default solar set plus
 * IntSol and TmpAmb.
 */
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
  class SiemensUssProt : PelmetoInternalProt 
  {
    public SiemensUssProt()
      : base()
    {
      // The default set must come first within this constructor. The two extra entries do not
      // depend on it.
      AddDefaultSolarValues() ;
      AddIntSolar() ;
      AddTmpAmbient() ;
    }

    #region ISolarProt

    /// <summary>
    /// These overrides only forward to the base, so IntSol and TmpAmb report true as both external
    /// and independent secondary.
    /// </summary>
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
    #region ISolarProtFixedPos

    #endregion
  }
}
