/*
 * Turns the wizard's S0 pulse-counter settings and the chosen display type into set commands for
 * counter 0. Generate clears CmdList, asks S0ParamCalculator for scaling values, and then appends
 * commands in a fixed order: reader initialisation, S0 counter parameters, evaluation settings,
 * one numeric display per shown variable, daily-energy setup or disable, and finally a counter
 * reset. The constructor also assigns the static XC4UserParamBuilder.UserParams, which every
 * builder call then reads.
 */
using System;
using System.Collections.Generic;

using DALNOVAN.Utility;
using DALNOVAN.CmdInterface;
using DALNOVAN.Measurement;
using DALNOVAN.Settings.Builder;

namespace DALNOVAN.Settings.Calc
{
  ///////////////////////////////////////////////////////////////////////////
  class XC4S0Settings : IXC4SettingsGenerator
  {
    ///////////////////////////////////////////////////////////////////////
    // variable
    private const int S0_INDEX = 0;         // index of S0 Counter
    /// <summary>
    /// Evaluation channel ids: power on 0, total energy on 1 and daily energy on 2. The CO2 display
    /// reads from the energy channel as well.
    /// </summary>
    private const int S0_POWER_CHANNEL = 0;
    private const int S0_ENERGY_CHANNEL = 1;
    private const int S0_EDAY_CHANNEL = 2;
    private const int S0_COUNT_EVENT = 1;
    private SolarDisplayConfigurator.WizardData _wizardData;
    private XC4UserParamHandler _userParams;
    /// <summary>
    /// Cached at construction, so assigning a new DisplayType to the wizard data later is not seen
    /// by Generate.
    /// </summary>
    private SolarDisplayConfigurator.DisplayTypeEx _displayType;
    private List<string> _cmdList = new List<string>();

    public XC4S0Settings(SolarDisplayConfigurator.WizardData wizardData, XC4UserParamHandler userParams)
    {
      if (wizardData == null)
        throw new ArgumentNullException("wizardData");
      if (userParams == null)
        throw new ArgumentNullException("userParams");

      _wizardData = wizardData;
      _userParams = userParams;
      _displayType = _wizardData.DisplayType;

      // setze die UserParams des ParamBuilders
      XC4UserParamBuilder.UserParams = _userParams;
    }

    ///////////////////////////////////////////////////////////////////////
    // properties
    public List<string> CmdList { get { return _cmdList; } }


    ///////////////////////////////////////////////////////////////////////
    // public methodes
    public void Generate()
    {
      // Without this, calling Generate twice would append a second full command set.
      _cmdList.Clear();

 	    GenerateS0Settings(S0_INDEX, S0_POWER_CHANNEL, S0_ENERGY_CHANNEL, S0_EDAY_CHANNEL, S0_COUNT_EVENT);
    }

    /// <summary>
    /// Each builder call returns a parameter list, and the converter appends it to _cmdList as set
    /// commands. The order of the appended commands follows the order of the calls below.
    /// </summary>
    private void GenerateS0Settings(int index, int powerChannel, int energyChannel, int eDayChannel, int countEvent)
    {
      // berechnet die Skalierungsparameter
      S0ParamCalculator s0CalcParam = CalcS0Parameter();

      // legt Counter 0 auf S0-Betrieb fest
      List<XC4Parameter> sp0 = XC4UserParamBuilder.InitFixedReader(index, false, "", 0, 0, 0, "'");
      XC4ParamConverter.XC4ParamListToSetCmdList(sp0.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);

      /// legt S0-Parameter fest
      sp0 = XC4UserParamBuilder.S0ParamSettings(index, true, powerChannel, energyChannel,
        s0CalcParam.S0ScaleParam.ScaleFactor, s0CalcParam.S0ScaleParam.ShiftNum, s0CalcParam.S0EnergyMult, countEvent, 0, 0, false);
      XC4ParamConverter.XC4ParamListToSetCmdList(sp0.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);

      // legt Power-Variable fest (Id, DefaultEnable, Mittelwertbildung deaktiviert)
      sp0 = XC4UserParamBuilder.EvalParamSettings(powerChannel, 1, 0, 0, 0, 0, 0);
      XC4ParamConverter.XC4ParamListToSetCmdList(sp0.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);

      // legt Countervariable für Energie fest (Id, DefaultEnable, Mittelwertbildung deaktiviert)
      sp0 = XC4UserParamBuilder.EvalParamSettings(energyChannel, 1, 0, 0, 0, 0, 0);
      XC4ParamConverter.XC4ParamListToSetCmdList(sp0.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);

      // Power ermitteln
      DisplayVariable power = _displayType.GetVariable(MeasuredVariableType.Power);
      // A display command is only emitted for variables the display type contains. The calculator
      // filled the matching scale fields under the same null checks.
      if (power != null)
      {
        // legt NumDisplay fest
        sp0 = XC4UserParamBuilder.NumDisplayParamSettings(power.Line, s0CalcParam.S0PowerScaleParam.ScaleFactor,
          s0CalcParam.S0PowerScaleParam.ShiftNum, s0CalcParam.S0PowerScaleParam.Offset, s0CalcParam.S0PowerDotPos, s0CalcParam.S0PowerMinDigits, powerChannel);
        XC4ParamConverter.XC4ParamListToSetCmdList(sp0.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);
      }

      // Energy ermitteln
      DisplayVariable energy = _displayType.GetVariable(MeasuredVariableType.EnergyTotal);
      if (energy != null)
      {
        // legt NumDisplay fest
        sp0 = XC4UserParamBuilder.NumDisplayParamSettings(energy.Line, s0CalcParam.S0EnergyScaleParam.ScaleFactor,
          s0CalcParam.S0EnergyScaleParam.ShiftNum, s0CalcParam.S0EnergyScaleParam.Offset, s0CalcParam.S0EnergyDotPos, s0CalcParam.S0EnergyMinDigits, energyChannel);
        XC4ParamConverter.XC4ParamListToSetCmdList(sp0.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);
      }

      // CO2 ermitteln
      DisplayVariable co2 = _displayType.GetVariable(MeasuredVariableType.CO2);
      if (co2 != null)
      {
        // legt NumDisplay fest
        sp0 = XC4UserParamBuilder.NumDisplayParamSettings(co2.Line, s0CalcParam.S0CO2ScaleParam.ScaleFactor,
          s0CalcParam.S0CO2ScaleParam.ShiftNum, s0CalcParam.S0CO2ScaleParam.Offset, s0CalcParam.S0CO2DotPos, s0CalcParam.S0CO2MinDigits, energyChannel);
        XC4ParamConverter.XC4ParamListToSetCmdList(sp0.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);
      }

      // Eday ermitteln
      DisplayVariable eday = _displayType.GetVariable(MeasuredVariableType.EnergyDay);
      if (eday != null)
      {
        // legt die Eday-Variable auf Basis von energyChannel fest
        sp0 = XC4UserParamBuilder.EodParamSettings(true, eDayChannel, energyChannel, 6);
        XC4ParamConverter.XC4ParamListToSetCmdList(sp0.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);

        // kein Mittelwert auf Eday eval.{x}.average=0
        sp0 = XC4UserParamBuilder.EvalParamSettings(eDayChannel, 1, 0, 0, 0, 0, 0);
        XC4ParamConverter.XC4ParamListToSetCmdList(sp0.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);

        // legt NumDisplay fest
        sp0 = XC4UserParamBuilder.NumDisplayParamSettings(eday.Line, s0CalcParam.S0EdayScaleParam.ScaleFactor,
          s0CalcParam.S0EdayScaleParam.ShiftNum, s0CalcParam.S0EdayScaleParam.Offset, s0CalcParam.S0EdayDotPos, s0CalcParam.S0EdayMinDigits, eDayChannel);
        XC4ParamConverter.XC4ParamListToSetCmdList(sp0.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);
      }
      else
      {
        // Eday-Variable deaktivieren   
        sp0 = XC4UserParamBuilder.EodParamSettings(false, eDayChannel, energyChannel, 6);
        XC4ParamConverter.XC4ParamListToSetCmdList(sp0.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);
      }

      // setzt den S0-Counter zurück
      XC4UserParamBuilder.ClearS0Counter(_cmdList);
    }

    private S0ParamCalculator CalcS0Parameter()
    {
      // S0 parameters are mandatory. The exception names the member path rather than a method
      // argument.
      if (_wizardData.S0Parameter == null)
        throw new ArgumentNullException("_wizardData.S0Parameter");

      // This stays 0 unless a CO2 variable is displayed. Only in that case must GeneralParameter
      // be present.
      double co2Factor = 0;

      // bei CO2 Anzeige muss ein CO2 Faktor vorhanden sein
      if (_displayType.GetVariable(MeasuredVariableType.CO2) != null)
      {
        if (_wizardData.GeneralParameter == null)
          throw new ArgumentNullException("_wizardData.GeneralParameter");
        co2Factor = (double)_wizardData.GeneralParameter.CO2Factor;
      }

      // bestimmt die relevanten Anzeigeparameter
      S0ParamCalculator paramCalulator = new S0ParamCalculator
        {
          PulseRate = _wizardData.S0Parameter.PulseRate,
          PeakPowerkW = _wizardData.PlantParameter.PeakPower * (double)GeneralCalculator.PowerTokWFactor(_wizardData.PlantParameter.PeakPowerUnit),
          ProducedEnergykWh = _wizardData.PlantParameter.ProducedEnergy * (double)GeneralCalculator.EnergyTokWhFactor(_wizardData.PlantParameter.ProducedEnergyUnit),
          CO2Factor = co2Factor
        };

      // Power
      DisplayVariable power = _displayType.GetVariable(MeasuredVariableType.Power);
      // When a variable is not displayed, its digits default to 255 and its unit to W, kWh, g or
      // kWh. Its Calc method is also skipped, so those scale fields keep their defaults and
      // GenerateS0Settings never reads them.
      paramCalulator.PowerDigits = (power != null) ? power.Digits : 255;
      paramCalulator.PowerUnit = (power != null) ? (UnitPower)power.Unit : UnitPower.W;
      // Energy
      DisplayVariable energy = _displayType.GetVariable(MeasuredVariableType.EnergyTotal);
      paramCalulator.EnergyDigits = (energy != null) ? energy.Digits : 255;
      paramCalulator.EnergyUnit = (energy != null) ? (UnitEnergy)energy.Unit : UnitEnergy.kWh;
      // CO2
      DisplayVariable co2 = _displayType.GetVariable(MeasuredVariableType.CO2);
      paramCalulator.CO2Digits = (co2 != null) ? co2.Digits : 255;
      paramCalulator.CO2Unit = (co2 != null) ? (UnitMass)co2.Unit : UnitMass.g;
      // Eday
      DisplayVariable eday = _displayType.GetVariable(MeasuredVariableType.EnergyDay);
      paramCalulator.EdayDigits = (eday != null) ? eday.Digits : 255;
      paramCalulator.EdayUnit = (eday != null) ? (UnitEnergy)eday.Unit : UnitEnergy.kWh;

      if (power != null)
        paramCalulator.CalcPower(power.DecimalDigits);
      if (energy != null)
        paramCalulator.CalcEnergy(energy.DecimalDigits);
      if (co2 != null)
        paramCalulator.CalcCO2(co2.DecimalDigits);
      if (eday != null)
        paramCalulator.CalcEday(eday.DecimalDigits);

      // Writes the computed values to the trace before the calculator is returned for use in
      // GenerateS0Settings.
      paramCalulator.Trace();

      return paramCalulator;
    }
  }
}
