/*
 * Defines two vendor protocols that both start from the base default solar set. MaxCommProt adds
 * IntSol on top and fixes IsExtVariable to false. PelmetoMeteoControlProt keeps the defaults and
 * defers every query to the base.
 */
namespace SolarDisplayConfigurator.Protocol
{
  internal class MaxCommProt : PelmetoInternalProt
  {
    public MaxCommProt()
    {
      AddDefaultSolarValues();
      // Called after the defaults, so IntSol joins whatever set AddDefaultSolarValues registered.
      AddIntSolar();
    }

    public override DALNOVAN.Measurement.MeasuredVariable GetVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
    {
      return base.GetVariable(varType);
    }

    public override bool IsExtVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
    {
      // False for every type, including the IntSol added in the constructor.
      return false;
    }

    public override bool IsIndependentSecondaryVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
    {
      return base.IsIndependentSecondaryVariable(varType);
    }
  }

  internal class PelmetoMeteoControlProt : PelmetoInternalProt
  {
    public PelmetoMeteoControlProt()
    {
      base.AddDefaultSolarValues();
    }

    public override DALNOVAN.Measurement.MeasuredVariable GetVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
    {
      return base.GetVariable(varType);
    }

    public override bool IsExtVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
    {
      return base.IsExtVariable(varType);

    }

    public override bool IsIndependentSecondaryVariable(DALNOVAN.Measurement.MeasuredVariableType varType)
    {
      return base.IsIndependentSecondaryVariable(varType);
    }
  }

}
