/*
 * Abstract base for fixed-position protocols. Subclasses decide which variables exist by calling
 * the protected Add helpers from their constructors. Each helper stores one variable in a shared
 * lookup keyed by measured-variable type. The derived helpers read an entry that must already be
 * stored, so sources go first, and each type may be added only once. Framing and format settings
 * are constants common to every subclass, while the three virtual query methods answer from the
 * lookup and from fixed lists of types.
 */
using System.Collections.Generic;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
  public abstract class PelmetoInternalProt
    : ISolarProtFixedPos
  {
    /// <summary>
    /// Changed only through the protected helpers. It stays empty until a subclass constructor adds
    /// entries, so before that GetVariable returns null for every type.
    /// </summary>
    private Dictionary<MeasuredVariableType , MeasuredVariable> _variables = new Dictionary<MeasuredVariableType , MeasuredVariable>() ;

    private const double MAX_POWER_KW = 999999.999 ;
    private const bool CHECK_START_CHAR = true ;
    private const string START_STRING = "SOLAR1" ;
    private const byte END_CHAR = 9 ;
    private const byte DEC_POINT = 0 ;
    private const char FILL_CHAR = '0' ;
    private const DecPointMode DEC_MODE = DecPointMode.Fix ;

    /// <summary>
    /// Adds nothing, so a subclass that calls no helper exposes an empty protocol.
    /// </summary>
    public PelmetoInternalProt()
    {
    }

    protected void AddEnergyTotal()
    {
      FixedPosVariableEnergy data = new FixedPosVariableEnergy(MeasuredVariableType.EnergyTotal , UnitEnergy.kWh , 0 , 9 , 29 , -1) ;
      _variables.Add(MeasuredVariableType.EnergyTotal , data) ;
    }

    /// <summary>
    /// Must be called before AddCO2DerivedFromEnergyYear or AddEnergyDayDerivedFromEnergyYear,
    /// which fetch this entry by key and throw KeyNotFoundException if it is absent.
    /// </summary>
    protected void AddEnergyYear()
    {
      FixedPosVariableEnergy data = new FixedPosVariableEnergy(MeasuredVariableType.EnergyYear , UnitEnergy.kWh , 0 , 9 , 29 , -1) ;
      _variables.Add(MeasuredVariableType.EnergyYear , data) ;
    }

    protected void AddEnergyDay()
    {
      FixedPosVariableEnergy data = new FixedPosVariableEnergy(MeasuredVariableType.EnergyDay , UnitEnergy.kWh , 2 , 9 , 16 , -1) ;
      _variables.Add(MeasuredVariableType.EnergyDay , data) ;
    }

    protected void AddPower()
    {
      FixedPosVariablePower data = new FixedPosVariablePower(MeasuredVariableType.Power , UnitPower.W , 0 , 9 , 3 , -1) ;
      _variables.Add(MeasuredVariableType.Power , data) ;
    }

    /// <summary>
    /// Needs AddEnergyTotal first. It cannot be combined with AddCO2 or
    /// AddCO2DerivedFromEnergyYear, because all three add the CO2 key and the second Add throws.
    /// </summary>
    protected void AddCO2DerivedFromEnergyTotal()
    {
      FixedPosVariableEnergy src = _variables[MeasuredVariableType.EnergyTotal] as FixedPosVariableEnergy ;
      DerivedVariableMass data = new DerivedVariableMass(MeasuredVariableType.CO2 , UnitMass.kg , src , 1.0) ;
      _variables.Add(MeasuredVariableType.CO2 , data) ;
    }

    protected void AddCO2DerivedFromEnergyYear()
    {
      FixedPosVariableEnergy src = _variables[MeasuredVariableType.EnergyYear] as FixedPosVariableEnergy ;
      DerivedVariableMass data = new DerivedVariableMass(MeasuredVariableType.CO2 , UnitMass.kg , src , 1.0) ;
      _variables.Add(MeasuredVariableType.CO2 , data) ;
    }

    /// <summary>
    /// Can be used once per type. AddDefaultSolarValues already adds EtotEquivalent_1 and
    /// EtotEquivalent_2, so calling this with either one afterwards throws on the duplicate key.
    /// </summary>
    protected void AddValDerivedFromEnergyTotal(MeasuredVariableType variable)
    {
      FixedPosVariableEnergy src = _variables[MeasuredVariableType.EnergyTotal] as FixedPosVariableEnergy ;
      DerivedVariableNone data = new DerivedVariableNone(variable , UnitNone.None , src , 1.0) ;
      _variables.Add(variable, data) ;
    }

    /// <summary>
    /// Stores CO2 as its own fixed-position mass rather than as a value derived from energy. That
    /// is what makes IsIndependentSecondaryVariable answer true for CO2.
    /// </summary>
    protected void AddCO2()
    {
      FixedPosVariableMass data = new FixedPosVariableMass(MeasuredVariableType.CO2 , UnitMass.kg , 1 , 9 , 97 , -1) ;
      _variables.Add(MeasuredVariableType.CO2 , data) ;
    }

    /// <summary>
    /// Adds the same EnergyDay key as AddEnergyDay and AddEnergyDayDerivedFromEnergyYear, so only
    /// one of the three may be used per instance.
    /// </summary>
    protected void AddEnergyDayDerivedFromEnergyTotal()
    {
      FixedPosVariableEnergy src = _variables[MeasuredVariableType.EnergyTotal] as FixedPosVariableEnergy ;
      DerivedVariableEnergy data = new DerivedVariableEnergy(MeasuredVariableType.EnergyDay, UnitEnergy.kWh, src, 1.0);
      _variables.Add(MeasuredVariableType.EnergyDay , data) ;
    }

    protected void AddEnergyDayDerivedFromEnergyYear()
    {
      FixedPosVariableEnergy src = _variables[MeasuredVariableType.EnergyYear] as FixedPosVariableEnergy ;
      DerivedVariableEnergy data = new DerivedVariableEnergy(MeasuredVariableType.EnergyDay , UnitEnergy.kWh , src , 1.0) ;
      _variables.Add(MeasuredVariableType.EnergyDay , data) ;
    }

    protected void AddIntSolar()
    {
      FixedPosVariablePowerDensity data = new FixedPosVariablePowerDensity(MeasuredVariableType.IntSol , UnitPowerDensity.W_per_m2 , 0 , 4 , 44 , -1) ;
      _variables.Add(MeasuredVariableType.IntSol , data) ;
    }

    protected void AddTmpModule()
    {
      FixedPosVariableTmp data = new FixedPosVariableTmp(MeasuredVariableType.TmpMdul , UnitTmp.C , 1 , 5 , 53 , -1) ;
      _variables.Add(MeasuredVariableType.TmpMdul , data) ;
    }

    protected void AddTmpAmbient()
    {
      FixedPosVariableTmp data = new FixedPosVariableTmp(MeasuredVariableType.TmpAmb , UnitTmp.C , 1 , 5 , 62 , -1) ;
      _variables.Add(MeasuredVariableType.TmpAmb , data) ;
    }

    protected void AddWindVelocity()
    {
      FixedPosVariableVelocity data = new FixedPosVariableVelocity(MeasuredVariableType.WindVel , UnitVelocity.m_per_s , 0 , 3 , 74 , -1) ;
      _variables.Add(MeasuredVariableType.WindVel , data) ;
    }

    protected void AddPowerConsumed()
    {
      FixedPosVariablePower data = new FixedPosVariablePower(MeasuredVariableType.PowerConsumed , UnitPower.W , 0 , 9 , 82 , -1) ;
      _variables.Add(MeasuredVariableType.PowerConsumed , data) ;
    }

    /// <summary>
    /// Order matters: total energy is stored before CO2 and the two equivalents that read it. After
    /// this call, a subclass must not call AddEnergyDay, AddPower, any CO2 helper or any EnergyDay
    /// helper, or a duplicate key throws.
    /// </summary>
    protected void AddDefaultSolarValues()
    {
      AddEnergyTotal() ;
      AddEnergyDay() ;
      AddPower() ;
      AddCO2DerivedFromEnergyTotal() ;
      AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_1);
      AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_2);
    }

    /// <summary>
    /// Empties the lookup so that a subclass can rebuild a different set with the Add helpers
    /// without duplicate-key failures.
    /// </summary>
    protected void ClearVariables()
    {
      _variables.Clear();
    }

    /// <summary>
    /// Walks every stored entry and sets EField to -1, the same value each helper passes as its
    /// last constructor argument.
    /// </summary>
    protected void ResetEFields()
    {
      foreach (var value in _variables.Values)
      {
        // only fixpos variables have an E-Field to reset
        if (value is FixedPosVariable)
        {
          (value as FixedPosVariable).EField = -1;
        }
      }
    }

    #region ISolarProt

    public double MaxPowerKW
    {
      get { return MAX_POWER_KW; }
    }

    public bool CheckStartChar
    {
      get { return CHECK_START_CHAR; }
    }

    public string StartString
    {
      get { return START_STRING; }
    }

    public byte EndChar
    {
      get { return END_CHAR; }
    }

    public byte DecPoint
    {
      get { return DEC_POINT; }
    }

    public char FillChar
    {
      get { return FILL_CHAR; }
    }

    public DecPointMode DecMode
    {
      get { return DEC_MODE; }
    }

    /// <summary>
    /// Returns null for any type the subclass never added.
    /// </summary>
    public virtual MeasuredVariable GetVariable(MeasuredVariableType varType)
    {
      MeasuredVariable data = null;
      _variables.TryGetValue(varType , out data) ;

      return data ;
    }

    /// <summary>
    /// Depends only on the type, not on whether the subclass registered it. For example, WindVel
    /// answers true even in a subclass that never called AddWindVelocity.
    /// </summary>
    public virtual bool IsExtVariable(MeasuredVariableType varType)
    {
      switch (varType)
      {
        case MeasuredVariableType.WindVel:
        case MeasuredVariableType.IntSol:
        case MeasuredVariableType.TmpMdul:
        case MeasuredVariableType.TmpAmb:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// CO2 counts as independent when nothing is stored for it, or when it is a
    /// FixedPosVariableMass from AddCO2. A DerivedVariableMass from either derived helper gives
    /// false. After AddDefaultSolarValues, for instance, CO2 is derived, so the result is false.
    /// </summary>
    public virtual bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
    {
      switch (varType)
      {
        case MeasuredVariableType.CO2:
          MeasuredVariable data = null;
          _variables.TryGetValue(MeasuredVariableType.CO2 , out data) ;
          
          if (data == null)
          {
            return true;
          }

          if (data is FixedPosVariableMass)
          {
            return true;
          }
          
          return false;

        case MeasuredVariableType.WindVel:
        case MeasuredVariableType.IntSol:
        case MeasuredVariableType.TmpMdul:
        case MeasuredVariableType.TmpAmb:
        // EtotEquivalent_1 is listed here but EtotEquivalent_2 is not, so EtotEquivalent_2 reaches
        // the final return false like every other unlisted type.
        case MeasuredVariableType.EtotEquivalent_1:
          return true;
      }

      return false;
    }

    #endregion
    #region ISolarProtFixedPos

    #endregion
  }
}
