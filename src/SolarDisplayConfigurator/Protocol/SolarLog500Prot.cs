/*
 * Describes a fixed-position protocol through constant framing and format settings, plus a lookup
 * from measured-variable type to variable object that the constructor fills. Total energy is
 * registered first, since CO2 and both equivalent entries are created from that same stored
 * object. Day energy and power are stand-alone entries. GetVariable is how callers reach the
 * lookup, and both type checks answer false for every type.
 */
using System.Collections.Generic;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
  class SolarLog500Prot : ISolarProtFixedPos 
  {
    /// <summary>
    /// Populated only during construction. Each type can be added once, because Dictionary.Add
    /// throws on a key that is already present.
    /// </summary>
    private Dictionary<MeasuredVariableType , MeasuredVariable> _variables = new Dictionary<MeasuredVariableType , MeasuredVariable>() ;

    private const double MAX_POWER_KW = 999.999 ;
    private const bool CHECK_START_CHAR = true ;
    private const string START_STRING = "\\x021A" ;
    private const byte END_CHAR = 3 ;
    private const byte DEC_POINT = 44 ;
    private const char FILL_CHAR = '0' ;
    private const DecPointMode DEC_MODE = DecPointMode.Fix ;

    public SolarLog500Prot()
    {
      // After this entry is stored, data is reassigned to day energy, so CO2 must be built from it
      // before that reassignment.
      FixedPosVariableEnergy data = new FixedPosVariableEnergy(MeasuredVariableType.EnergyTotal , UnitEnergy.kWh , 0 , 7 , 14 , -1) ;
      _variables.Add(MeasuredVariableType.EnergyTotal , data) ;

      DerivedVariableMass dataCO2 = new DerivedVariableMass(MeasuredVariableType.CO2 , UnitMass.kg , data , 1.0) ;
      _variables.Add(MeasuredVariableType.CO2 , dataCO2) ;

      data = new FixedPosVariableEnergy(MeasuredVariableType.EnergyDay , UnitEnergy.kWh , 1 , 6 , 7 , -1) ;
      _variables.Add(MeasuredVariableType.EnergyDay , data) ;

      FixedPosVariablePower dataP = new FixedPosVariablePower(MeasuredVariableType.Power , UnitPower.W , 0 , 6 , 0 , -1) ;
      _variables.Add(MeasuredVariableType.Power , dataP) ;

      // Both calls must follow the EnergyTotal entry, because the helper looks it up by key and
      // throws KeyNotFoundException if it is absent.
      AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_1);
      AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_2);
    }

    /// <summary>
    /// Adds a unitless entry derived from the stored total energy with the argument 1.0. Each call
    /// needs a different type.
    /// </summary>
    private void AddValDerivedFromEnergyTotal(MeasuredVariableType variable)
    {
      FixedPosVariableEnergy src = _variables[MeasuredVariableType.EnergyTotal] as FixedPosVariableEnergy ;
      DerivedVariableNone data = new DerivedVariableNone(variable , UnitNone.None , src , 1.0) ;
      _variables.Add(variable, data) ;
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
    /// Returns null when the type was not registered, because TryGetValue leaves data at its
    /// default on a miss.
    /// </summary>
    public MeasuredVariable GetVariable(MeasuredVariableType varType)
    {
      MeasuredVariable data = null;
      _variables.TryGetValue(varType , out data) ;

      return data ;
    }

    public bool IsExtVariable(MeasuredVariableType varType)
    {
      return false;
    }

    /// <summary>
    /// Returns false for every type, registered or not.
    /// </summary>
    public bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
    {
      return false;
    }

    #endregion
    #region ISolarProtFixedPos

    #endregion
  }
}
