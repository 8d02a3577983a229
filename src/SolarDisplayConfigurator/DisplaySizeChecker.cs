namespace SolarDisplayConfigurator
{
  #region usings

  using System.Resources;
  using System.Windows.Forms;
  using DALNOVAN.Calc;
  using DALNOVAN.Measurement;

  #endregion

  /// <summary>
  /// Provides check of user input for displayable digits.
  /// No values are adapted.
  /// </summary>
  internal static class DisplaySizeChecker
  {
    /// <summary>
    /// Get/Set resource for DLL internal string messages.
    /// </summary>
    public static ResourceManager MsgResource { get; set; }

    /// <summary>
    /// Check whether the digits of the power display are sufficient.
    /// </summary>
    /// <param name="wizardData">Setup wizard data.</param>
    /// <param name="showWarning">Warning message will be shown only, if set to <see langword="true"/>.</param>
    /// <returns><see langword="true"/> if the digits of actual power display are sufficient.
    /// Only then other tested displays may be changed without loss of precision.</returns>
    public static bool PowerDigits(WizardData wizardData, bool showWarning)
    {
      DisplayTypeEx dtEx = wizardData.DisplayType;

      DisplayVariable dvPower = dtEx.GetVariable(MeasuredVariableType.Power);
      // A display type without a power field has nothing to overflow.
      if (dvPower == null)
      {
        return true;
      }

      double peakPower = wizardData.PlantParameter.PeakPower;
      UnitPower unitPeakPower = wizardData.PlantParameter.PeakPowerUnit;
      UnitPower unitPowerDisplay = (UnitPower)dvPower.Unit;

      // Peak power is converted to kW and then to the display's unit before asking how many
      // decimals fit beside the integer part within dvPower.Digits. A negative result means even
      // the integer part does not fit.
      int decimalDigits = GeneralCalculator.PowerDecimalDigits(peakPower * GeneralCalculator.PowerTokWFactor(unitPeakPower) * GeneralCalculator.PowerkWToPowerUnitFactor(unitPowerDisplay), dvPower.Digits);

      // Power offers no whole-number fallback, so too few digits is always a failure, with at most
      // an OK message.
      if (decimalDigits < 0 || decimalDigits < dvPower.DecimalDigits)
      {
        if (showWarning)
        {
          MessageBox.Show(
            MsgResource.GetString("strErrPowerDigits"),
            MsgResource.GetString("strAppName"),
            MessageBoxButtons.OK,
            MessageBoxIcon.Hand
            );
        }

        return false;
      }

      return true;
    }

    /// <summary>
    /// Check whether the digits of the total yield display are sufficient.
    /// </summary>
    /// <param name="wizardData">Setup wizard data.</param>
    /// <param name="showWarning">Warning message will be shown only, if set to <see langword="true"/>.</param>
    /// <returns><see langword="true"/> if the digits of actual total yield display are sufficient.
    /// Only then other tested displays may be changed without loss of precision.</returns>
    public static bool EnergyTotDigits(WizardData wizardData, bool showWarning)
    {
      DisplayTypeEx dtEx = wizardData.DisplayType;

      DisplayVariable dvEnergyTotal = dtEx.GetVariable(MeasuredVariableType.EnergyTotal);
      if (dvEnergyTotal == null)
      {
        return true;
      }

      double peakPower = wizardData.PlantParameter.PeakPower;
      UnitPower unitPeakPower = wizardData.PlantParameter.PeakPowerUnit;

      double producedEnergy = wizardData.PlantParameter.ProducedEnergy;
      UnitEnergy unitProducedEnergy = wizardData.PlantParameter.ProducedEnergyUnit;
      UnitEnergy unitDisplay = (UnitEnergy)dvEnergyTotal.Unit;

      // This is only converted to kWh; unitDisplay is passed to the calculator separately.
      double producedEnergyInUnitDisplay = producedEnergy * GeneralCalculator.EnergyTokWhFactor(unitProducedEnergy);

      bool ret = true;

      int decimalDigits = GeneralCalculator.EnergyDecimalDigits(peakPower, unitPeakPower, producedEnergyInUnitDisplay, unitDisplay, dvEnergyTotal.Digits);
      if (decimalDigits < 0 || decimalDigits < dvEnergyTotal.DecimalDigits)
      {
        if (showWarning)
        {
          DialogResult done = MessageBox.Show(
            MsgResource.GetString("strErrEtotDigitsYesNo"),
            MsgResource.GetString("strAppName"),
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Hand
            );

          // No switches the total yield to whole numbers (-1) and still reports failure. Yes turns
          // an earlier -1 back to 0 and keeps ret true; otherwise the setting is left as is.
          if (done == DialogResult.No)
          {
            ret = false;

            // display produced energy without decimal digits
            dtEx.SetDecimalDigits(MeasuredVariableType.EnergyTotal, -1);
          }
          else if (done == DialogResult.Yes && dvEnergyTotal.DecimalDigits == -1)
          {
            // whole number
            dtEx.SetDecimalDigits(MeasuredVariableType.EnergyTotal, 0);
          }
        }
        else
        {
          // Without a warning nothing is switched, and the produced-energy check below is skipped.
          return false;
        }
      }

      // This second check uses the produced total alone. A negative result means the yield already
      // exceeds the display, so ret becomes false even after a Yes, and this message appears
      // whatever showWarning is.
      if (GeneralCalculator.EnergyDecimalDigits(producedEnergyInUnitDisplay, unitDisplay, dvEnergyTotal.Digits) < 0)
      {
        // no success: produced energy is too large
        MessageBox.Show(
            MsgResource.GetString("strErrEprodDigits"),
            MsgResource.GetString("strAppName"),
            MessageBoxButtons.OK,
            MessageBoxIcon.Hand
            );

        ret = false;
      }

      return ret;
    }

    /// <summary>
    /// Check whether the digits of the daily yield display are sufficient.
    /// </summary>
    /// <param name="wizardData">Setup wizard data.</param>
    /// <param name="showWarning">Warning message will be shown only, if set to <see langword="true"/>.</param>
    /// <returns><see langword="true"/> if the digits of actual daily yield display are sufficient.
    /// Only then other tested displays may be changed without loss of precision.</returns>
    public static bool EnergyDayDigits(WizardData wizardData, bool showWarning)
    {
      DisplayTypeEx dtEx = wizardData.DisplayType;

      DisplayVariable dvEnergyDay = dtEx.GetVariable(MeasuredVariableType.EnergyDay);
      if (dvEnergyDay == null)
      {
        return true;
      }

      double peakPower = wizardData.PlantParameter.PeakPower;
      UnitPower unitPeakPower = wizardData.PlantParameter.PeakPowerUnit;

      UnitEnergy unitDisplay = (UnitEnergy)dvEnergyDay.Unit;
      bool ret = true;

      // The daily yield is judged from peak power alone, so unlike total yield and CO2 there is no
      // check against produced energy.
      int decimalDigits = GeneralCalculator.EdayDecimalDigits(peakPower, unitPeakPower, unitDisplay, dvEnergyDay.Digits);
      if (decimalDigits < 0 || decimalDigits < dvEnergyDay.DecimalDigits)
      {
        if (showWarning)
        {
          DialogResult done = MessageBox.Show(
            MsgResource.GetString("strErrEdayDigitsYesNo"),
            MsgResource.GetString("strAppName"),
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Hand
            );

          // This is the same choice as for total yield: No forces whole numbers and returns false.
          if (done == DialogResult.No)
          {
            ret = false;

            // display daily energy without decimal digits
            dtEx.SetDecimalDigits(MeasuredVariableType.EnergyDay, -1);
          }
          else if (done == DialogResult.Yes && dvEnergyDay.DecimalDigits == -1)
          {
            // whole number
            dtEx.SetDecimalDigits(MeasuredVariableType.EnergyDay, 0);
          }
        }
        else
        {
          return false;
        }
      }

      return ret;
    }

    /// <summary>
    /// Check whether the digits of the CO2 mass display are sufficient.
    /// </summary>
    /// <param name="wizardData">Setup wizard data.</param>
    /// <param name="showWarning">Warning message will be shown only, if set to <see langword="true"/>.</param>
    /// <returns><see langword="true"/> if the digits of actual CO2 mass display are sufficient.
    /// Only then other tested displays may be changed without loss of precision.</returns>
    public static bool CO2Digits(WizardData wizardData, bool showWarning)
    {
      DisplayTypeEx dtEx = wizardData.DisplayType;

      DisplayVariable dvCO2 = dtEx.GetVariable(MeasuredVariableType.CO2);
      if (dvCO2 == null)
      {
        return true;
      }

      UnitMass unitDisplay = (UnitMass)dvCO2.Unit;
      double peakPower = wizardData.PlantParameter.PeakPower;
      UnitPower unitPeakPower = wizardData.PlantParameter.PeakPowerUnit;
      double factor = (double)wizardData.GeneralParameter.CO2Factor;
      // The yield is normalised to kWh before it is combined with the CO2 factor.
      double producedEnergyInkWh = wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(wizardData.PlantParameter.ProducedEnergyUnit);

      bool ret = true;

      int decimalDigits = GeneralCalculator.CO2DecimalDigits(peakPower, unitPeakPower, producedEnergyInkWh, unitDisplay, factor, dvCO2.Digits);
      if (decimalDigits < 0 || decimalDigits < dvCO2.DecimalDigits)
      {
        if (showWarning)
        {
          DialogResult done = MessageBox.Show(
            MsgResource.GetString("strErrCO2DigitsYesNo"),
            MsgResource.GetString("strAppName"),
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Hand
            );

          // No forces whole numbers for CO2 and returns false.
          if (done == DialogResult.No)
          {
            ret = false;

            // display CO2 mass without decimal digits
            dtEx.SetDecimalDigits(MeasuredVariableType.CO2, -1);
          }
          else if (done == DialogResult.Yes && dvCO2.DecimalDigits == -1)
          {
            // whole number
            dtEx.SetDecimalDigits(MeasuredVariableType.CO2, 0);
          }
        }
        else
        {
          return false;
        }
      }

      // As for total yield, the produced energy alone overflows the CO2 display. The message is
      // shown whatever showWarning is and overrides a Yes.
      if (GeneralCalculator.CO2DecimalDigits(producedEnergyInkWh, unitDisplay, factor, dvCO2.Digits) < 0)
      {
        // no success: produced energy is too large
        MessageBox.Show(
            MsgResource.GetString("strErrCO2Digits"),
            MsgResource.GetString("strAppName"),
            MessageBoxButtons.OK,
            MessageBoxIcon.Hand
            );

        ret = false;
      }

      return ret;
    }
  } // class
} // namespace SolarDisplayConfigurator
