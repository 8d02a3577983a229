/*
 * Turns the wizard's plant data and display type, together with the protocol's variable
 * definitions, into lists of XC4Parameter entries that set up numeric display lines and, for power
 * and derived day energy, the helper EFields that feed them. The constructor stores its three
 * inputs and also assigns the handler to the static XC4UserParamBuilderV1.UserParams; Init must
 * then run before any Config method, or they throw InvalidOperationException. Each Config method
 * pairs a display variable with a protocol variable for one MeasuredVariableType and returns an
 * empty list if either is missing. It then chooses how many decimals to show and derives dot
 * position, minimum digits and a scaling factor, either through ConfigDisplay or with the same
 * steps inlined. Every display line configured this way is also appended to
 * _wizardData.ReflNumDispParams.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Calc;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.Exceptions;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.ConfigBuilder.Calc.V1
{
    /// <summary>
    /// Every public Config method needs Init first; they all read and write the same WizardData, so
    /// the order of calls decides which EField indices each one gets.
    /// </summary>
    internal class DFieldSettingsCalculatorV1
    {
        public DFieldSettingsCalculatorV1(Protocol.ISolarProt protocolDef, WizardData wizardData, XC4UserParamHandlerV1 userParams)
        {
            // All three arguments are required, so the guards below can read them without null
            // checks.
            if (protocolDef == null) throw new ArgumentNullException("protocolDef");
            if (wizardData == null) throw new ArgumentNullException("wizardData");
            if (userParams == null) throw new ArgumentNullException("userParams");

            _protocolDef = protocolDef;
            _wizardData = wizardData;
            _userParams = userParams;
            // The display type is read once here, so replacing _wizardData.DisplayType later has
            // no effect on this instance.
            _dispType = _wizardData.DisplayType;

            // This is a static assignment, so every later XC4UserParamBuilderV1 call in the
            // process uses the handler of the most recently built calculator.
            XC4UserParamBuilderV1.UserParams = _userParams;
        }

        /// <summary>
        /// Starts a fresh ReflNumDispParams list; calling it again discards any entries recorded by
        /// earlier Config calls.
        /// </summary>
        public void Init()
        {
            _wizardData.ReflNumDispParams = new List<ReflectionNumDispParam>();
            _initialized = true;
        }

        public List<XC4Parameter> ConfigEtotDisplay()
        {
            if(!_initialized) throw new InvalidOperationException("Not initialized!");

            DisplayVariable dispVar = _dispType.GetVariable(MeasuredVariableType.EnergyTotal);
            SolarProtocolVariable protVar = _protocolDef.GetVariable(MeasuredVariableType.EnergyTotal) as SolarProtocolVariable;
            // The 'as' cast also yields null when the protocol defines this variable with another
            // type, such as DerivedVariable, so that case also returns an empty list.
            if(dispVar == null || protVar == null)  return new List<XC4Parameter>();

            // Direct cast: a display unit that is not a UnitEnergy throws InvalidCastException
            // instead of returning empty.
            UnitEnergy dispUnitEnergy = (UnitEnergy)dispVar.Unit;
            //     ProducedEnergy: in KWh
            double plantEtotInUnitWh = _wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(_wizardData.PlantParameter.ProducedEnergyUnit);

            // The decimal count for the display depends on plant size (peak power) and on produced
            // energy expressed in kWh, measured against the digits the display line has.
            int topDigits = GeneralCalculator.EnergyDecimalDigits(_wizardData.PlantParameter.PeakPower, _wizardData.PlantParameter.PeakPowerUnit, plantEtotInUnitWh, dispUnitEnergy, dispVar.Digits);

            //display-decimal-digits 
            return ConfigDisplay(dispVar, protVar, topDigits);
        }

        public List<XC4Parameter> ConfigEyearDisplay()
        {
            if(!_initialized) throw new InvalidOperationException("Not initialized!");

            DisplayVariable dispVar = _dispType.GetVariable(MeasuredVariableType.EnergyYear);
            SolarProtocolVariable protVar = _protocolDef.GetVariable(MeasuredVariableType.EnergyYear) as SolarProtocolVariable;
            if(dispVar == null || protVar == null)  return new List<XC4Parameter>();

            //   ProducedEnergy: in KWh
            UnitEnergy dispUnitEnergy = (UnitEnergy)dispVar.Unit;
            // Uses the plant's total produced energy as the magnitude reference, the same input as
            // ConfigEtotDisplay.
            double plantEtotInUnitWh = _wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(_wizardData.PlantParameter.ProducedEnergyUnit);

            int topDigits = GeneralCalculator.EnergyDecimalDigits(_wizardData.PlantParameter.PeakPower, _wizardData.PlantParameter.PeakPowerUnit, plantEtotInUnitWh, dispUnitEnergy, dispVar.Digits);

            //display-decimal-digits
            return ConfigDisplay(dispVar, protVar, topDigits);
        }

        public List<XC4Parameter> ConfigEdayDisplay()
        {
            if(!_initialized) throw new InvalidOperationException("Not initialized!");

            DisplayVariable dispVar = _dispType.GetVariable(MeasuredVariableType.EnergyDay);
            SolarProtocolVariable protVar = _protocolDef.GetVariable(MeasuredVariableType.EnergyDay) as SolarProtocolVariable;
            if(dispVar == null || protVar == null)  return new List<XC4Parameter>();

            UnitEnergy dispUnitEnergy = (UnitEnergy)dispVar.Unit;

            // Day energy is sized from peak power alone; produced energy plays no part here.
            int topDigits = GeneralCalculator.EdayDecimalDigits(_wizardData.PlantParameter.PeakPower, _wizardData.PlantParameter.PeakPowerUnit, dispUnitEnergy, dispVar.Digits);

            return ConfigDisplay(dispVar, protVar, topDigits);
        }

        /// <summary>
        /// Power is not shown straight from the protocol field: an arithmetic step writes its
        /// result into a reserved EField, and the display line reads that EField instead.
        /// </summary>
        public List<XC4Parameter> ConfigPowerDisplay()
        {
            if(!_initialized) throw new InvalidOperationException("Not initialized!");

            //our standardized EFields for calculation
            int eFieldCalc1 = _wizardData.XC4GlobalParams.NextEfieldIndex;
            // Each read of NextEfieldIndex is used as its own EField, and a negative value means
            // none could be had; both are read before the variable lookup below.
            int eFieldCalc2 = _wizardData.XC4GlobalParams.NextEfieldIndex;

            if (eFieldCalc1 < 0) throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for calc result.");
            if (eFieldCalc2 < 0) throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for fix value.");

            DisplayVariable dispVar = _dispType.GetVariable(MeasuredVariableType.Power);
            SolarProtocolVariable protVar = _protocolDef.GetVariable(MeasuredVariableType.Power) as SolarProtocolVariable;
            if(dispVar == null || protVar == null)  return new List<XC4Parameter>();

            //   pAC
            UnitPower dispUnit = (UnitPower)dispVar.Unit;
            // Peak power is brought to kW and then to the display's power unit, giving the largest
            // value the line must hold.
            double plantPAcInUnitW = _wizardData.PlantParameter.PeakPower * GeneralCalculator.PowerTokWFactor(_wizardData.PlantParameter.PeakPowerUnit) * (GeneralCalculator.PowerkWToPowerUnitFactor(dispUnit));

            int topDigits = GeneralCalculator.PowerDecimalDigits(plantPAcInUnitW, dispVar.Digits);

            List<XC4Parameter> xc4Params = new List<XC4Parameter>();
            //fix-settings for 0
            List<XC4Parameter> dec = XC4UserParamBuilderV1.CalcFixSettings(1, eFieldCalc2, 0, 5);
            // The fixed-value EField is set up before the arithmetic step that reads it as an
            // operand.
            xc4Params.AddRange(dec);

            //arithmetic settings for conversion
            dec = XC4UserParamBuilderV1.CalcArithmeticSettings(2, true, 7, eFieldCalc1, protVar.EField, eFieldCalc2);
            // The arithmetic reads protVar.EField before it is changed on the next line, so the
            // original source field is still the input.
            xc4Params.AddRange(dec);
            // This changes the shared protocol variable object, so ConfigDisplay and any later
            // reader of this variable use the calculation EField.
            protVar.EField = eFieldCalc1;

            //display-settings
            xc4Params.AddRange(ConfigDisplay(dispVar, protVar, topDigits));
            // The fix, arithmetic and display entries are kept in that order.
            return xc4Params;
        }
    
        /// <summary>
        /// Configures every variable that both sides define and that the protocol flags as
        /// independent secondary; the protocol's own DecPlace is used as the wanted decimals, with
        /// no plant-size calculation.
        /// </summary>
        public List<XC4Parameter> ConfigIndependentSecondaryVariableDisplay()
        {
            if(!_initialized) throw new InvalidOperationException("Not initialized!");

        List<XC4Parameter> xc4Params =  new List<XC4Parameter>();
            // Enum.GetValues visits the values in order of their underlying numbers, which fixes
            // the order of the returned entries.
            foreach(MeasuredVariableType variable in Enum.GetValues(typeof(MeasuredVariableType)))
            {
                DisplayVariable dispVar = _dispType.GetVariable(variable);
                SolarProtocolVariable protVar = _protocolDef.GetVariable(variable) as SolarProtocolVariable;
                if(dispVar != null && protVar != null && _protocolDef.IsIndependentSecondaryVariable(variable))
                    xc4Params.AddRange(ConfigDisplay(dispVar, protVar, protVar.DecPlace));
            }
            return xc4Params;
        }

        /// <summary>
        /// Inlines ConfigDisplay's steps, but the field and its DecPlace come from the derived
        /// variable's Source, and the CO2 factor and protVar.Factor go into the scaling.
        /// </summary>
        public List<XC4Parameter> ConfigCO2DerivedDisplay()
        {
            if(!_initialized) throw new InvalidOperationException("Not initialized!");

            DisplayVariable dispVar = _dispType.GetVariable(MeasuredVariableType.CO2);
            DerivedVariable protVar = _protocolDef.GetVariable(MeasuredVariableType.CO2) as DerivedVariable;
            if(dispVar == null || protVar == null)  return new List<XC4Parameter>();

            UnitMass dispUnitMass = (UnitMass)dispVar.Unit;
            // The factor enters both the decimal estimate and the scaling; a zero factor gives a
            // zero conversion factor.
            double co2Factor = (double)_wizardData.GeneralParameter.CO2Factor;
            double plantEtotInUnitWh = _wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(_wizardData.PlantParameter.ProducedEnergyUnit);

            int topDigits = GeneralCalculator.CO2DecimalDigits(_wizardData.PlantParameter.PeakPower, _wizardData.PlantParameter.PeakPowerUnit, plantEtotInUnitWh, dispUnitMass, co2Factor, dispVar.Digits);

            // A Source that is not a SolarProtocolVariable makes this 'as' cast null and throws
            // NullReferenceException.
            int destMaxDecPlace = (protVar.Source as SolarProtocolVariable).DecPlace;
            int destEField = (protVar.Source as SolarProtocolVariable).EField;
            double unitFactorDestToUnitW = protVar.UnitFactor(dispVar.Unit);
                       
            int destDecPlace;
            // -1 means the display line sets no decimal count; any other value overrides the
            // computed topDigits and is used as the decimal place unchanged, bypassing
            // ValidDecimalPlace.
            if(dispVar.DecimalDigits != -1)
            {
                topDigits = dispVar.DecimalDigits;
                destDecPlace = topDigits;
            }
            else 
            {
                 destDecPlace = GeneralCalculator.ValidDecimalPlace(destMaxDecPlace, topDigits, unitFactorDestToUnitW);
            }

            int xc4DotPos = GeneralCalculator.XC4DotPos(dispVar.Digits, destDecPlace);
            // One more than the decimals keeps a digit before the point, e.g. 2 decimals gives 3
            // minimum digits.
            int xc4MinDigits = destDecPlace + 1;
           
            // Example: source DecPlace 3, wanted 1, unit factor 1, CO2 factor 0.5, protVar.Factor
            // 1 gives 1 * 10^-2 * 0.5 = 0.005 for each raw count.
            double conversionFactorDestToUnitW = unitFactorDestToUnitW * Math.Pow(10.0, destDecPlace - destMaxDecPlace) * co2Factor * protVar.Factor;  
            XC4ScaleParam scaleParam = new XC4ScaleParam();
            // scaleParam is passed by ref; its ScaleFactor, ShiftNum and Offset are read just
            // below.
            GeneralCalculator.CalcScaling(conversionFactorDestToUnitW, true, ref scaleParam);
            List<XC4Parameter> cfgParams = XC4UserParamBuilderV1.DFieldSettings(dispVar.Line,
                scaleParam.ScaleFactor,
                scaleParam.ShiftNum,
                scaleParam.Offset,
                xc4DotPos,
                xc4MinDigits,
                destEField,
                "0");

            // One entry per configured line records where the dot sits and how many digits are
            // kept.
            _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam{ LineIndex = dispVar.Line, DotPosition = xc4DotPos, MinDigits = xc4MinDigits});
            return cfgParams;
        }

        /// <summary>
        /// Like ConfigCO2DerivedDisplay, but the caller supplies the per-kWh factor and the
        /// variable type, so one method serves several values derived from total energy.
        /// </summary>
        public List<XC4Parameter> ConfigValDerivedFromETotDisplay(MeasuredVariableType variable, double valFactorPerKWh)
        {
            if(!_initialized) throw new InvalidOperationException("Not initialized!");


            DisplayVariable dispVar = _dispType.GetVariable(variable);
            DerivedVariable protVar = _protocolDef.GetVariable(variable) as DerivedVariable;
            if(dispVar == null || protVar == null)  return new List<XC4Parameter>();

            double plantEtotInUnitWh = _wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(_wizardData.PlantParameter.ProducedEnergyUnit);

            int topDigits = GeneralCalculator.ValDerivedFromEtotDigits(_wizardData.PlantParameter.PeakPower, _wizardData.PlantParameter.PeakPowerUnit, plantEtotInUnitWh, valFactorPerKWh, dispVar.Digits);
            // A negative estimate is clamped to 0, so ValidDecimalPlace and XC4DotPos never
            // receive negative decimals from it.
            topDigits = topDigits < 0 ? 0 : topDigits;

            int destMaxDecPlace = (protVar.Source as SolarProtocolVariable).DecPlace;
            int destEField = (protVar.Source as SolarProtocolVariable).EField;
            double unitFactorDestToUnitW = protVar.UnitFactor(dispVar.Unit);
                       
            int destDecPlace;
            if(dispVar.DecimalDigits != -1)
            {
                topDigits = dispVar.DecimalDigits;
                destDecPlace = topDigits;

            }
            else 
            {
                 destDecPlace = GeneralCalculator.ValidDecimalPlace(destMaxDecPlace, topDigits, unitFactorDestToUnitW);
            }

            int xc4DotPos = GeneralCalculator.XC4DotPos(dispVar.Digits, destDecPlace);
            int xc4MinDigits = destDecPlace + 1;
           
            // valFactorPerKWh has the place the CO2 factor has in the CO2 version; the power of
            // ten rescales from the source's decimals to the chosen ones.
            double conversionFactorDestToUnitW = unitFactorDestToUnitW * Math.Pow(10.0, destDecPlace - destMaxDecPlace) * valFactorPerKWh * protVar.Factor;  
            XC4ScaleParam scaleParam = new XC4ScaleParam();
            GeneralCalculator.CalcScaling(conversionFactorDestToUnitW, true, ref scaleParam);
            List<XC4Parameter> cfgParams = XC4UserParamBuilderV1.DFieldSettings(dispVar.Line,
                scaleParam.ScaleFactor,
                scaleParam.ShiftNum,
                scaleParam.Offset,
                xc4DotPos,
                xc4MinDigits,
                destEField,
                "0");

            _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam{ LineIndex = dispVar.Line, DotPosition = xc4DotPos, MinDigits = xc4MinDigits});
            return cfgParams;
        }
        
        /// <summary>
        /// Builds day energy from a fixed-position source through three reserved EFields: the line
        /// shows the eod result, which is linked to a calculation result computed from the source
        /// field and a fixed value.
        /// </summary>
        public List<XC4Parameter> ConfigEdayDerivedDisplay()
        {
            if(!_initialized) throw new InvalidOperationException("Not initialized!");

            List<XC4Parameter> cfgParams = new List<XC4Parameter>();
            

            DisplayVariable dispVar = _dispType.GetVariable(MeasuredVariableType.EnergyDay);
            DerivedVariable protVar = _protocolDef.GetVariable(MeasuredVariableType.EnergyDay) as DerivedVariable;
            // This check comes before any EField is reserved, so a missing variable here uses up
            // no indices.
            if (dispVar == null || protVar == null) return cfgParams;

            //our standardized EFields for arithmetic calculation
            int eFieldEodResult = _wizardData.XC4GlobalParams.NextEfieldIndex;
            int eFieldCalcResult = _wizardData.XC4GlobalParams.NextEfieldIndex;
            int eFieldFixValue = _wizardData.XC4GlobalParams.NextEfieldIndex;

            if (eFieldEodResult < 0) throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for eod result.");
            if (eFieldCalcResult < 0) throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for calc result.");
            if (eFieldFixValue < 0) throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for fix value.");

            // All three reserved EFields get the same settings before any other entry refers to
            // them.
            List<XC4Parameter> dec = XC4UserParamBuilderV1.EFieldSettings(eFieldEodResult, 1, 0, 0, 0, 0, 0);
            cfgParams.AddRange(dec);
            dec = XC4UserParamBuilderV1.EFieldSettings(eFieldCalcResult, 1, 0, 0, 0, 0, 0);
            cfgParams.AddRange(dec);
            dec = XC4UserParamBuilderV1.EFieldSettings(eFieldFixValue, 1, 0, 0, 0, 0, 0);
            cfgParams.AddRange(dec);


            UnitEnergy dispUnitEnergy = (UnitEnergy)dispVar.Unit;
            int topDigits = GeneralCalculator.EdayDecimalDigits(_wizardData.PlantParameter.PeakPower, _wizardData.PlantParameter.PeakPowerUnit, dispUnitEnergy, dispVar.Digits);

            // The source must be a FixedPosVariable; any other type makes the 'as' cast null and
            // throws NullReferenceException.
            int destMaxDecPlace = (protVar.Source as FixedPosVariable).DecPlace;
            int destEField = (protVar.Source as FixedPosVariable).EField;
            double unitFactorDestToUnitW = protVar.UnitFactor(dispUnitEnergy);
                       
            int destDecPlace;
            if(dispVar.DecimalDigits != -1)
            {
                topDigits = dispVar.DecimalDigits;
                destDecPlace = topDigits;
            }
            else 
            {
                 destDecPlace = GeneralCalculator.ValidDecimalPlace(destMaxDecPlace, topDigits, unitFactorDestToUnitW);
            }

            int xc4DotPos = GeneralCalculator.XC4DotPos(dispVar.Digits, destDecPlace);
            int xc4MinDigits = destDecPlace + 1;
           
            double conversionFactorDestToUnitW = unitFactorDestToUnitW * Math.Pow(10.0, destDecPlace - destMaxDecPlace) * protVar.Factor;  
            XC4ScaleParam scaleParam = new XC4ScaleParam();
            GeneralCalculator.CalcScaling(conversionFactorDestToUnitW, true, ref scaleParam);
            // Unlike the other methods, the line reads eFieldEodResult, not the source's EField.
            dec = XC4UserParamBuilderV1.DFieldSettings(dispVar.Line,
                scaleParam.ScaleFactor,
                scaleParam.ShiftNum,
                scaleParam.Offset,
                xc4DotPos,
                xc4MinDigits,
                eFieldEodResult,
                "0");
            cfgParams.AddRange(dec);

            // Recorded with the same dot position and minimum digits the line was given.
            _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam{ LineIndex = dispVar.Line, DotPosition = xc4DotPos, MinDigits = xc4MinDigits});


            // Links the eod result field to the calculation result field.
            dec = XC4UserParamBuilderV1.EodParamSettings(true, eFieldEodResult, eFieldCalcResult, 6);
            cfgParams.AddRange(dec);

            // Writes into eFieldCalcResult from the source EField and the fixed-value EField.
            dec = XC4UserParamBuilderV1.CalcArithmeticSettings(0, true, 0, eFieldCalcResult, destEField, eFieldFixValue);
            cfgParams.AddRange(dec);

            // Sets the fixed operand that the arithmetic entry above reads.
            dec = XC4UserParamBuilderV1.CalcFixSettings(0, eFieldFixValue, 0, 100);
            cfgParams.AddRange(dec);

            return cfgParams;
        }

        /*********************************************************************************************************************/
        #region private methods

        //dispDecDigits: number of decimal places required to display the accuracy for the top display.
        private List<XC4Parameter> ConfigDisplay(DisplayVariable dispVar, SolarProtocolVariable protVar, int dispDecDigits)
        {
            // Shared by the energy, power and independent-variable methods; it may lower the
            // requested decimals to what the protocol field and unit factor allow, unless the
            // display line fixes them.
            if(dispVar == null) throw new ArgumentNullException("dispVar");
            if(protVar == null) throw new ArgumentNullException("protVar");

            // Ratio for turning one unit of the protocol variable into one unit of the display,
            // e.g. Wh into kWh.
            double unitFactorDestToUnitW = protVar.UnitFactor(dispVar.Unit);
           

            int destDecPlace;
            if(dispVar.DecimalDigits != -1)
            {
                dispDecDigits = dispVar.DecimalDigits;
                destDecPlace = dispDecDigits;
            }
            else 
            {
                 // Reconciles the wanted decimals with the decimals the protocol field carries,
                 // given the unit factor.
                 destDecPlace = GeneralCalculator.ValidDecimalPlace(protVar.DecPlace, dispDecDigits, unitFactorDestToUnitW);
            }

            // The dot position is derived from the line's total digits and the chosen decimals.
            int xc4DotPos = GeneralCalculator.XC4DotPos(dispVar.Digits, destDecPlace);
            int xc4MinDigits = destDecPlace + 1;
           
            // Example: protocol DecPlace 2, chosen 1, unit factor 1 gives 10^-1, so a raw 12345
            // (123.45) becomes 1234 (123.4).
            double conversionFactorDestToUnitW = unitFactorDestToUnitW * Math.Pow(10.0, destDecPlace - protVar.DecPlace);  
            XC4ScaleParam scaleParam = new XC4ScaleParam();
            GeneralCalculator.CalcScaling(conversionFactorDestToUnitW, true, ref scaleParam);
            List<XC4Parameter> cfgParams = XC4UserParamBuilderV1.DFieldSettings(dispVar.Line,
                scaleParam.ScaleFactor,
                scaleParam.ShiftNum,
                scaleParam.Offset,
                xc4DotPos,
                xc4MinDigits,
                protVar.EField,
                "0");

            // Each call adds an entry, even for a line already recorded.
            _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam{ LineIndex = dispVar.Line, DotPosition = xc4DotPos, MinDigits = xc4MinDigits});
            return cfgParams;
        }
    
        #endregion

        /*********************************************************************************************************************/
        #region private members

        private Protocol.ISolarProt _protocolDef;
        /// <summary>
        /// Shared with the caller and changed here: ReflNumDispParams grows, and NextEfieldIndex is
        /// drawn on.
        /// </summary>
        private WizardData _wizardData;
        /// <summary>
        /// The same handler is also placed in the static XC4UserParamBuilderV1.UserParams.
        /// </summary>
        private XC4UserParamHandlerV1 _userParams;
        /// <summary>
        /// Copied from _wizardData in the constructor.
        /// </summary>
        private DisplayTypeEx _dispType;
        /// <summary>
        /// Only Init sets this; every public Config method checks it first.
        /// </summary>
        private bool _initialized;

        #endregion

    }
}
