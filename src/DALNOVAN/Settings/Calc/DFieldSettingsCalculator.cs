/*
 * Computes the numeric-display parameter lists for a solar display device from three inputs: the
 * wizard's plant data, the variable on each display line, and the inverter protocol's variables. A
 * caller constructs it, calls Init, then calls the Config methods. Each Config method returns
 * XC4Parameter entries and records one ReflectionNumDispParam per configured line, either through
 * ConfigDisplay or through the same steps written inline. The power and derived day-energy paths
 * also take efield indices from XC4GlobalParams and put calculation modules in front of the
 * display. The single-variable Config methods return an empty list when either the display or the
 * protocol lacks the variable.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Solar.Protocol;
using DALNOVAN.Measurement;
using SolarDisplayConfigurator;
using DALNOVAN.CmdInterface;
using DALNOVAN.Settings.Builder;
using DALNOVAN.MyException;

namespace DALNOVAN.Settings.Calc
{
    class DFieldSettingsCalculator
    {
        private ISolarProt _protocolDef;
        private WizardData _wizardData;
        private XC4UserParamHandler _userParams;
        private DisplayTypeEx _dispType;
        /// <summary>
        /// Guards every public Config method and is set only by Init, so calling a Config method
        /// first throws InvalidOperationException.
        /// </summary>
        private bool _initialized = false;

        /// <summary>
        /// Rejects null arguments and caches the display type at construction, so a later change to
        /// wizardData.DisplayType is not seen by this instance.
        /// </summary>
        public DFieldSettingsCalculator(ISolarProt protocolDef, WizardData wizardData, XC4UserParamHandler userParams)
        {
            if (protocolDef == null)
            {
                throw new ArgumentNullException("protocolDef");
            }
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }
            if (userParams == null)
            {
                throw new ArgumentNullException("userParams");
            }

            _protocolDef = protocolDef;
            _wizardData = wizardData;
            _userParams = userParams;
            _dispType = _wizardData.DisplayType;
            // XC4UserParamBuilder.UserParams is static, and ReflectionDispSettings and
            // ReflectionSettings assign it too, so the handler from the most recent constructor is
            // the one in effect.
            XC4UserParamBuilder.UserParams = _userParams;
        }

        /// <summary>
        /// Replaces ReflNumDispParams with an empty list and discards entries from an earlier run,
        /// so the Config calls that follow build a fresh record of display lines.
        /// </summary>
        public void Init()
        {
            _wizardData.ReflNumDispParams = new List<ReflectionNumDispParam>();
            _initialized = true;
        }

        public List<XC4Parameter> ConfigEtotDisplay()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            // The protocol variable must be a SolarProtocolVariable; a DerivedVariable here makes
            // the as-cast null and the method returns an empty list, leaving such variables to the
            // derived Config methods.
            DisplayVariable dVar = (DisplayVariable)_dispType.GetVariable(MeasuredVariableType.EnergyTotal);
            SolarProtocolVariable pVar = _protocolDef.GetVariable(MeasuredVariableType.EnergyTotal) as SolarProtocolVariable;
            if (dVar == null || pVar == null)
            {
                return new List<XC4Parameter>();
            }

            // The cast throws InvalidCastException if this variable's display line is configured
            // with a non-energy unit.
            UnitEnergy dispUnit = (UnitEnergy)dVar.Unit;

            // Produced energy is converted to kWh before the decimal-digit rule; for example, 12.5
            // with a factor of 1000 gives 12500.
            double wSumTot = _wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(_wizardData.PlantParameter.ProducedEnergyUnit);
            // This is only the requested decimal count; ConfigDisplay replaces it with the line's
            // fixed DecimalDigits or adjusts it through ValidDecimalPlace.
            int decDigits = GeneralCalculator.EnergyDecimalDigits(_wizardData.PlantParameter.PeakPower, _wizardData.PlantParameter.PeakPowerUnit,
                wSumTot, dispUnit, dVar.Digits);


            return ConfigDisplay(dVar, pVar, decDigits);
        }

        public List<XC4Parameter> ConfigEdayDisplay()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            DisplayVariable dVar = (DisplayVariable)_dispType.GetVariable(MeasuredVariableType.EnergyDay);
            SolarProtocolVariable pVar = _protocolDef.GetVariable(MeasuredVariableType.EnergyDay) as SolarProtocolVariable;

            if (dVar == null || pVar == null)
            {
                return new List<XC4Parameter>();
            }

            UnitEnergy dispUnit = (UnitEnergy)dVar.Unit;
            // Unlike total energy, the day-energy digit count ignores produced energy and uses
            // only peak power, the display unit and the line's digits.
            int decDigits = GeneralCalculator.EdayDecimalDigits(_wizardData.PlantParameter.PeakPower, _wizardData.PlantParameter.PeakPowerUnit, dispUnit,
                dVar.Digits);

            return ConfigDisplay(dVar, pVar, decDigits);
        }

        public List<XC4Parameter> ConfigPowerDisplay()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }
            // Two indices are read, one for the arithmetic result and one for the fixed operand; a
            // negative index means none was available and raises EfieldResourceException.
            int calcPwrEField = XC4GlobalParams.NextEfieldIndex;
            int fPwrEField = XC4GlobalParams.NextEfieldIndex;
            if (calcPwrEField < 0)
            {
                throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for calc result.");
            }
            if (fPwrEField < 0)
            {
                throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for fix value.");
            }
            DisplayVariable dVar = (DisplayVariable)_dispType.GetVariable(MeasuredVariableType.Power);
            SolarProtocolVariable pVar = _protocolDef.GetVariable(MeasuredVariableType.Power) as SolarProtocolVariable;

            if (dVar == null || pVar == null)
            {
                return new List<XC4Parameter>();
            }

            UnitPower dispUnit = (UnitPower)dVar.Unit;
            // Peak power is converted to kW and then into the display unit; that value and the
            // line's digit count give the requested decimal places.
            int decDigits = GeneralCalculator.PowerDecimalDigits(
                _wizardData.PlantParameter.PeakPower * GeneralCalculator.PowerTokWFactor(_wizardData.PlantParameter.PeakPowerUnit) * GeneralCalculator.PowerkWToPowerUnitFactor(dispUnit), dVar.Digits);

            List<XC4Parameter> settings = new List<XC4Parameter>();
            // Fix module 1 writes its constant into fPwrEField, and arithmetic module 2 reads the
            // protocol's power efield and fPwrEField and writes the result into calcPwrEField.
            List<XC4Parameter> moduleSettings = XC4UserParamBuilder.CalcFixSettings(1, fPwrEField, 0, 5);
            settings.AddRange(moduleSettings);
            moduleSettings = XC4UserParamBuilder.CalcArithmeticSettings(2, true, 7, calcPwrEField, pVar.EField, fPwrEField);
            settings.AddRange(moduleSettings);

            // pVar is the protocol definition's own object, so this changes its EField for every
            // later reader of that definition. It must come after the arithmetic setup, which
            // still needs the original efield; from here the display reads the calculated value.
            pVar.EField = calcPwrEField;
            settings.AddRange(ConfigDisplay(dVar, pVar, decDigits));

            return settings;
        }

        /// <summary>
        /// Walks every MeasuredVariableType and configures each one that both sides define and that
        /// the protocol marks as an independent secondary variable. The protocol's own DecPlace is
        /// the requested decimal count, and the result is an empty list when nothing matches.
        /// </summary>
        public List<XC4Parameter> ConfigIndependentSecondaryVariableDisplay()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            List<XC4Parameter> settings = new List<XC4Parameter>();
            DisplayVariable dVar;
            SolarProtocolVariable pVar;

            foreach (MeasuredVariableType varType in Enum.GetValues(typeof(MeasuredVariableType)))
            {
                dVar = _dispType.GetVariable(varType);
                pVar = _protocolDef.GetVariable(varType) as SolarProtocolVariable;

                if(dVar != null && pVar != null && _protocolDef.IsIndependentSecondaryVariable(varType))
                {
                    settings.AddRange(ConfigDisplay(dVar, pVar, pVar.DecPlace));
                }
            }

            return settings;
        }

        public List<XC4Parameter> ConfigCO2DerivedDisplay()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            DisplayVariable dVar = (DisplayVariable)_dispType.GetVariable(MeasuredVariableType.CO2);
            // The CO2 value is derived from a source variable, so the display reads the source's
            // efield and the CO2 factor goes into the scaling.
            DerivedVariable dRVar = _protocolDef.GetVariable(MeasuredVariableType.CO2) as DerivedVariable;
            if (dVar == null || dRVar == null)
            {
                return new List<XC4Parameter>();
            }
            UnitMass dispUnit = (UnitMass)dVar.Unit;
            double wCo2Factor = (double)_wizardData.GeneralParameter.CO2Factor;
            double wSumTot = _wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(_wizardData.PlantParameter.ProducedEnergyUnit);
            int decDigits = GeneralCalculator.CO2DecimalDigits(_wizardData.PlantParameter.PeakPower, _wizardData.PlantParameter.PeakPowerUnit, 
                wSumTot, dispUnit, wCo2Factor, dVar.Digits);
            
            // Source must be a SolarProtocolVariable; any other type makes the as-cast null, and
            // these property reads throw NullReferenceException.
            int invVarDecPlc = (dRVar.Source as SolarProtocolVariable).DecPlace;
            int invVarEfield = (dRVar.Source as SolarProtocolVariable).EField;
            double dispF = dRVar.UnitFactor(dVar.Unit);

            int wDispDecDigits;
            // A DecimalDigits of -1 means automatic; any other value is used as it is and
            // ValidDecimalPlace is not consulted.
            if (dVar.DecimalDigits != -1)
            {
                decDigits = dVar.DecimalDigits;
                wDispDecDigits = decDigits;
            }
            else
            {
                wDispDecDigits = GeneralCalculator.ValidDecimalPlace(invVarDecPlc, decDigits, dispF);
            }
            int wDisplayDotPos = GeneralCalculator.XC4DotPos(dVar.Digits, wDispDecDigits);
            int wDisplayMinDigits = wDispDecDigits + 1;

            // The multiplier combines unit conversion, decimal shift, the wizard's CO2 factor and
            // the derived factor; for example, dispF 0.001, two display decimals, source DecPlace
            // 0, CO2 factor 0.5 and Factor 1 give 0.001 × 100 × 0.5 = 0.05.
            double wScaleF = dispF * Math.Pow(10, wDispDecDigits - invVarDecPlc) * wCo2Factor * dRVar.Factor;

            XC4ScaleParam wScaleParam = new XC4ScaleParam();
            GeneralCalculator.CalcScaling(wScaleF, true, ref wScaleParam);

            List<XC4Parameter> settings = XC4UserParamBuilder.NumDisplayParamSettings(dVar.Line, wScaleParam.ScaleFactor, wScaleParam.ShiftNum,
                wScaleParam.Offset, wDisplayDotPos, wDisplayMinDigits, invVarEfield);

            // Recorded so that ReflectionDispSettings can reproduce this line's dot position and
            // minimum digits.
            _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam()
            {
                LineIndex = dVar.Line,
                DotPosition = wDisplayDotPos,
                MinDigits = wDisplayMinDigits
            });

            return settings;
        }

        /// <summary>
        /// Builds a chain for a derived day-energy value. The source efield and a fixed operand
        /// feed arithmetic module 0, which writes calcdEfield; the end-of-day module produces
        /// eodEFiled, and the display line reads eodEFiled.
        /// </summary>
        public List<XC4Parameter> ConfigEdayDerivedDisplay()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            List<XC4Parameter> settings = new List<XC4Parameter>();
            DisplayVariable varDispE = _dispType.GetVariable(MeasuredVariableType.EnergyDay);
            DerivedVariable dRVar = _protocolDef.GetVariable(MeasuredVariableType.EnergyDay) as DerivedVariable;

            if (varDispE == null || dRVar == null)
            {
                return settings;
            }



            List<XC4Parameter> moduleSettings;
            // Three indices are read: the eod result, the arithmetic result and the fixed operand.
            // A negative one raises EfieldResourceException, checked only after all three have
            // been read.
            int eodEFiled = XC4GlobalParams.NextEfieldIndex;
            int calcdEfield = XC4GlobalParams.NextEfieldIndex;
            int fixedValEField = XC4GlobalParams.NextEfieldIndex;
            if (eodEFiled < 0)
            {
                throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for eod result.");
            }
            if (calcdEfield < 0)
            {
                throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for calc result.");
            }
            if (fixedValEField < 0)
            {
                throw new EfieldResourceException("DFieldSettingsCalculator can´t get efield for fix value.");
            }
            // Init
            moduleSettings = XC4UserParamBuilder.EvalParamSettings(eodEFiled, 1, 0, 0, 0, 0, 0);
            settings.AddRange(moduleSettings);
            // Each of the three efields gets the same EvalParamSettings initialisation before the
            // modules below are set up to use it.
            moduleSettings = XC4UserParamBuilder.EvalParamSettings(calcdEfield, 1, 0, 0, 0, 0, 0);
            settings.AddRange(moduleSettings);
            moduleSettings = XC4UserParamBuilder.EvalParamSettings(fixedValEField, 1, 0, 0, 0, 0, 0);
            settings.AddRange(moduleSettings);

            // Display
            UnitEnergy dispUnit = (UnitEnergy)varDispE.Unit;
            int decDigits = GeneralCalculator.EdayDecimalDigits(_wizardData.PlantParameter.PeakPower, _wizardData.PlantParameter.PeakPowerUnit, dispUnit,
                varDispE.Digits);

            // Here Source must be a FixedPosVariable, unlike the CO2 path; any other type makes
            // the as-cast null, and the property read throws.
            int invVarDecPlc = (dRVar.Source as FixedPosVariable).DecPlace;
            int invVarEfield = (dRVar.Source as FixedPosVariable).EField;
            double dispF = dRVar.UnitFactor(dispUnit);

            int wDispDecDigits;
            if (varDispE.DecimalDigits != -1)
            {
                wDispDecDigits = varDispE.DecimalDigits;
            }
            else
            {
                wDispDecDigits = GeneralCalculator.ValidDecimalPlace(invVarDecPlc, decDigits, dispF);
            }
            int wDisplayDotPos = GeneralCalculator.XC4DotPos(varDispE.Digits, wDispDecDigits);
            int wDisplayMinDigits = wDispDecDigits + 1;

            // There is no CO2 factor here: the multiplier is just unit conversion, decimal shift
            // and the derived variable's Factor.
            double wScaleF = dispF * Math.Pow(10, wDispDecDigits - invVarDecPlc) * dRVar.Factor;

            XC4ScaleParam wScaleParam = new XC4ScaleParam();
            GeneralCalculator.CalcScaling(wScaleF, true, ref wScaleParam);

            // The input is eodEFiled, not the source efield, so the line shows the output of the
            // end-of-day module.
            moduleSettings = XC4UserParamBuilder.NumDisplayParamSettings(varDispE.Line, wScaleParam.ScaleFactor, wScaleParam.ShiftNum,
                wScaleParam.Offset, wDisplayDotPos, wDisplayMinDigits, eodEFiled);
            settings.AddRange(moduleSettings);

            _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam()
            {
                LineIndex = varDispE.Line,
                DotPosition = wDisplayDotPos,
                MinDigits = wDisplayMinDigits
            });

            // Eod Module
            moduleSettings = XC4UserParamBuilder.EodParamSettings(true, eodEFiled, calcdEfield, 6);
            settings.AddRange(moduleSettings);

            // Calc
            moduleSettings = XC4UserParamBuilder.CalcArithmeticSettings(0, true, 0, calcdEfield, invVarEfield, fixedValEField);
            // Arithmetic module 0 reads the source efield and fixedValEField and writes
            // calcdEfield, which is the end-of-day module's input above.
            settings.AddRange(moduleSettings);

            // Fix Value
            moduleSettings = XC4UserParamBuilder.CalcFixSettings(0, fixedValEField, 0, 100);
            // Fix module 0 supplies the constant operand held in fixedValEField.
            settings.AddRange(moduleSettings);

            return settings;
        }

        /////////////////////////////////////
        // private functions
        private List<XC4Parameter> ConfigDisplay(DisplayVariable dispVar, SolarProtocolVariable protVar, int dispDecDigits)
        {
            if (dispVar == null)
            {
                throw new ArgumentNullException("dispVar");
            }
            if (protVar == null)
            {
                throw new ArgumentNullException("protVar");
            }

            // Shared display step for the plain variable paths. The unit factor converts the
            // protocol's raw value to the display unit and is combined with the decimal shift into
            // one multiplier.
            double dispF = protVar.UnitFactor(dispVar.Unit);

            int wDispDecDigits;
            // -1 means automatic, and ValidDecimalPlace then reconciles the protocol decimals, the
            // requested decimals and the unit factor; any other DecimalDigits value is fixed.
            if (dispVar.DecimalDigits != -1)
            {
                dispDecDigits = dispVar.DecimalDigits;
                wDispDecDigits = dispDecDigits;
            }
            else
            {
                wDispDecDigits = GeneralCalculator.ValidDecimalPlace(protVar.DecPlace, dispDecDigits, dispF);
            }
            int wDisplayDotPos = GeneralCalculator.XC4DotPos(dispVar.Digits, wDispDecDigits);
            // One digit more than the decimals keeps a digit before the point; for example, two
            // decimals give a minimum of 3 digits, so five hundredths show as 0.05.
            int wDisplayMinDigits = wDispDecDigits + 1;

            // For example, dispF 0.001, two display decimals and protocol DecPlace 1 give 0.001 ×
            // 10 = 0.01.
            double wScaleF = dispF * Math.Pow(10, wDispDecDigits - protVar.DecPlace); // dispF * 10^(wDispDecDigits - protVar.DecPlace)

            XC4ScaleParam wScaleParam = new XC4ScaleParam();
            // CalcScaling splits the floating multiplier into the scale factor, shift count and
            // offset that NumDisplayParamSettings writes for the line.
            GeneralCalculator.CalcScaling(wScaleF, true, ref wScaleParam);

            List<XC4Parameter> settings = XC4UserParamBuilder.NumDisplayParamSettings(dispVar.Line, wScaleParam.ScaleFactor, wScaleParam.ShiftNum,
                wScaleParam.Offset, wDisplayDotPos, wDisplayMinDigits, protVar.EField);

            // Each configured line adds one entry, and ReflectionDispSettings.NumDispSettings
            // reads the list later.
            _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam()
            {
                LineIndex = dispVar.Line,
                DotPosition = wDisplayDotPos,
                MinDigits = wDisplayMinDigits
            });

            return settings;
        }

    }
}
