/*
 * Describes a Modbus protocol whose variables are fixed at construction. Power, total energy and
 * day energy are registered directly, and CO2 and two equivalent values are derived from the
 * stored total energy. The class also converts a serial baudrate into start, frame and character
 * timeouts. Each timeout is a multiple of the time one 11-bit character takes, expressed in units
 * of 100 microseconds.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
  class PelmetoModbusV1Prot : ISolarProtModbus
  {
    private Dictionary<MeasuredVariableType, MeasuredVariable> _variables = new Dictionary<MeasuredVariableType, MeasuredVariable>();

    public PelmetoModbusV1Prot()
    {
      MeasuredVariable power = new SolarProtVarPower(MeasuredVariableType.Power, UnitPower.W, -1, 0);
      _variables.Add(MeasuredVariableType.Power, power);

      MeasuredVariable etotal = new SolarProtVarEnergy(MeasuredVariableType.EnergyTotal, UnitEnergy.kWh, -1, 0);
      _variables.Add(MeasuredVariableType.EnergyTotal, etotal);

      // Day energy is kept in Wh while total energy uses kWh.
      MeasuredVariable eday = new SolarProtVarEnergy(MeasuredVariableType.EnergyDay, UnitEnergy.Wh, -1, 0);
      _variables.Add(MeasuredVariableType.EnergyDay, eday);

      // Total energy must already be stored at this point, since the indexer throws
      // KeyNotFoundException for a missing key.
      SolarProtVarEnergy etotalSrc = _variables[MeasuredVariableType.EnergyTotal] as SolarProtVarEnergy;
      DerivedVariableMass dataCO2 = new DerivedVariableMass(MeasuredVariableType.CO2, UnitMass.kg, etotalSrc, 1.0);
      _variables.Add(MeasuredVariableType.CO2, dataCO2);

      AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_1);
      AddValDerivedFromEnergyTotal(MeasuredVariableType.EtotEquivalent_2);
    }

    private void AddValDerivedFromEnergyTotal(MeasuredVariableType variable)
    {
      SolarProtVarEnergy src = _variables[MeasuredVariableType.EnergyTotal] as SolarProtVarEnergy;
      DerivedVariableNone data = new DerivedVariableNone(variable, UnitNone.None, src, 1.0);
      _variables.Add(variable, data);
    }

    #region ISolarProt

    /// <summary>
    /// Returns null for any type not registered in the constructor.
    /// </summary>
    public MeasuredVariable GetVariable(MeasuredVariableType varType)
    {
      MeasuredVariable data = null;
      _variables.TryGetValue(varType, out data);

      return data;
    }

    public bool IsExtVariable(MeasuredVariableType varType)
    {
      return false;
    }

    public bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
    {
      return false;
    }

    #endregion
    #region ISolarProtModbus

    public virtual int AsciiMode
    {
      get { return 0; }
    }

    public virtual int RtuMode
    {
      get { return 4; }
    }

    /// <summary>
    /// Worked example at 9600 baud: 11/9600 s times 10000 is about 11.458, and times 1.5 that is
    /// 17.19, which rounds to 17.
    /// </summary>
    public int GetStartTimeout(int baudrate)
    {
      return (int)Math.Truncate(Math.Round(SecPerChar(baudrate)* 10000.0 * 1.5, MidpointRounding.AwayFromZero));
    }


    /// <summary>
    /// Uses 3.5 character times. At 9600 baud, 11.458 × 3.5 ≈ 40.10, which rounds to 40.
    /// </summary>
    public int GetFrameTimeout(int baudrate)
    {
      return (int)Math.Truncate(Math.Round(SecPerChar(baudrate)* 10000.0 * 3.5, MidpointRounding.AwayFromZero));
    }


    /// <summary>
    /// Uses the same 1.5 factor as GetStartTimeout, so both always return equal values.
    /// </summary>
    public int GetCharTimeout(int baudrate)
    {
      return (int)Math.Truncate(Math.Round(SecPerChar(baudrate) * 10000.0 * 1.5, MidpointRounding.AwayFromZero));
    }

    /// <summary>
    /// Expects a positive baudrate. With zero, 1.0 / baudrate yields infinity in double arithmetic
    /// rather than throwing.
    /// </summary>
    protected double SecPerChar(int baudrate)
    {
      double sec = 1.0 / baudrate;
      const int CHARBITS = 11;
      return sec * CHARBITS;
    }

    #endregion
  }
}
