/*
 * Builds the ordered list of set commands that configures an XC4 CPU for two S0 pulse inputs whose
 * power and energy are summed and shown on the lines of the chosen display type. Generate drives
 * everything: it reserves seven efield channels, derives scaling values from the plant, S0 and
 * display data in an S0ParamCalculator, then appends command batches for the S0 inputs, the
 * channels, the sum modules, the energy-of-period module and the numeric display fields. The
 * channel indices and the calculator are fields set early in Generate and read by every later
 * step, so the steps must keep that order. Besides filling CmdList, Generate also writes
 * ReflNumDispParams back into the wizard data.
 */
namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    using SolarDisplayConfigurator.ConfigBuilder.Calc;
    using System;
    using System.Collections.Generic;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.CmdInterface.CPU;
    using DALNOVAN.Config.Builder;
    using DALNOVAN.Exceptions;
    using DALNOVAN.IO;
    using DALNOVAN.Measurement;

    internal class XC4S0SettingsExV2 : IXC4SettingsGenerator
    {
        /// <summary>
        /// Index of the arithmetic module that combines the two S0 power channels;
        /// SUM_ENERGY_MODULE is the module used for the two S0 energy channels.
        /// </summary>
        private const int SUM_POWER_MODULE = 0;
        private const int SUM_ENERGY_MODULE = 1;
        private WizardData _wizardData;
        private XC4UserParamHandlerV2 _userParams;
        private DisplayTypeEx _displayType;
        /// <summary>
        /// Scaling results for every displayed value; null until Generate runs CalcS0Parameter,
        /// after which GenerateS0Settings and GenerateNumDispSettings read it.
        /// </summary>
        private S0ParamCalculator _s0Calc = null;
        /// <summary>
        /// The energy-of-period display variable (day, else month, else year) picked in
        /// CalcS0Parameter; null when the display shows none of them, which disables the period
        /// module and skips its display field.
        /// </summary>
        private DisplayVariable _dispVarEnergyOfTime = null;

        //store the allocated channels for result computation
        private Int32 _s0C0_PowerChannel;
        private Int32 _s0C0_EnergyChannel;
        private Int32 _s0C1_PowerChannel;
        private Int32 _s0C1_EnergyChannel;
        private Int32 _sumPowerChannel;
        private Int32 _sumEnergyChannel;
        /// <summary>
        /// Target channel of the energy-of-period module, which is fed from _sumEnergyChannel.
        /// </summary>
        private Int32 _edayChannel;
        /// <summary>
        /// Collects every command batch in the order Generate emits them; cleared at the start of
        /// each Generate.
        /// </summary>
        private List<ComSourceItem> _cmdList;

        /// <summary>
        /// Besides storing its inputs, assigns the static XC4UserParamBuilderV2.UserParams; that
        /// static stays set after construction and is replaced by the next generator that assigns
        /// it.
        /// </summary>
        public XC4S0SettingsExV2(WizardData wizardData, XC4UserParamHandlerV2 userParams)
        {
            if (wizardData == null) { throw new ArgumentNullException("wizardData"); }
            if (userParams == null) { throw new ArgumentNullException("userParams"); }
            this._cmdList = new List<ComSourceItem>();
            this._wizardData = wizardData;
            this._userParams = userParams;
            // The display type is captured once here, so a later change to _wizardData.DisplayType
            // is not seen by this instance.
            this._displayType = this._wizardData.DisplayType;
            XC4UserParamBuilderV2.UserParams = this._userParams;
        }

        public List<ComSourceItem> CmdList
        {
            get { return this._cmdList; }
        }

        public void Generate()
        {
            // Channels are allocated first because every later step writes these indices into its
            // commands.
            this.AllocateChannels();
            this._cmdList.Clear();
            // Replaced rather than appended, so the wizard data holds only the display parameters
            // recorded by this run.
            this._wizardData.ReflNumDispParams = new List<ReflectionNumDispParam>();
            // Must run before GenerateS0Settings and GenerateNumDispSettings, which read _s0Calc
            // and _dispVarEnergyOfTime.
            this._s0Calc = this.CalcS0Parameter(out this._dispVarEnergyOfTime);
            this.GenerateS0Settings();
            // All seven allocated channels get the same EFieldSettings(ch, 1) command, emitted in
            // this order.
            int[] list = new int[] { this._s0C0_EnergyChannel,
                                     this._s0C0_PowerChannel,
                                     this._s0C1_EnergyChannel,
                                     this._s0C1_PowerChannel,
                                     this._sumPowerChannel,
                                     this._sumEnergyChannel,
                                     this._edayChannel};
            this.GenerateChannelSettings(list);
            this.GenerateCalcSettings();
            this.GenerateEnergyOfDaySettings();
            this.GenerateNumDispSettings();
        }

        /// <summary>
        /// Reads NextEfieldIndex seven times, one per channel field, in declaration order. A
        /// negative index stops allocation with an EfieldResourceException naming the channel that
        /// could not be served; channels already assigned in this call keep their values.
        /// </summary>
        private void AllocateChannels()
        {
            this._s0C0_PowerChannel = this._wizardData.XC4GlobalParams.NextEfieldIndex;
            if (this._s0C0_PowerChannel < 0) { throw new EfieldResourceException("XC4S0Settings can´t get efield for _s0C0_PowerChannel"); }
            this._s0C0_EnergyChannel = this._wizardData.XC4GlobalParams.NextEfieldIndex;
            if (this._s0C0_EnergyChannel < 0) { throw new EfieldResourceException("XC4S0Settings can´t get efield for _s0C0_EnergyChannel"); }
            this._s0C1_PowerChannel = this._wizardData.XC4GlobalParams.NextEfieldIndex;
            if (this._s0C1_PowerChannel < 0) { throw new EfieldResourceException("XC4S0Settings can´t get efield for _s0C1_PowerChannel"); }
            this._s0C1_EnergyChannel = this._wizardData.XC4GlobalParams.NextEfieldIndex;
            if (this._s0C1_EnergyChannel < 0) { throw new EfieldResourceException("XC4S0Settings can´t get efield for _s0C1_EnergyChannel"); }
            this._sumPowerChannel = this._wizardData.XC4GlobalParams.NextEfieldIndex;
            if (this._sumPowerChannel < 0) { throw new EfieldResourceException("XC4S0Settings can´t get efield for _sumPowerChannel"); }
            this._sumEnergyChannel = this._wizardData.XC4GlobalParams.NextEfieldIndex;
            if (this._sumEnergyChannel < 0) { throw new EfieldResourceException("XC4S0Settings can´t get efield for _sumEnergyChannel"); }
            this._edayChannel = this._wizardData.XC4GlobalParams.NextEfieldIndex;
            if (this._edayChannel < 0) { throw new EfieldResourceException("XC4S0Settings can´t get efield for _edayChannel"); }
        }

        /// <summary>
        /// Fills an S0ParamCalculator from the S0, plant, general and display settings, then runs
        /// one Calc step for each variable the display shows. A variable the display lacks keeps
        /// UNDEF_DIGITS and a default unit (kW, kWh or kg) and gets no Calc call.
        /// </summary>
        private S0ParamCalculator CalcS0Parameter(out DisplayVariable dispVarEday)
        {
            if (this._wizardData.S0Parameter == null) { throw new ArgumentNullException("_wizardData.S0Parameter"); }
            dispVarEday = null;
            double co2factor = 0.0;
            // The CO2 factor stays 0.0 unless the display shows CO2; only in that case is
            // GeneralParameter checked for null here.
            if (this._displayType.GetVariable(MeasuredVariableType.CO2) != null)
            {
                if (this._wizardData.GeneralParameter == null) { throw new ArgumentNullException("_wizardData.GeneralParameter"); }
                co2factor = (double)this._wizardData.GeneralParameter.CO2Factor;
            }
            // Peak power and produced energy are multiplied by the factor for their stored unit,
            // so the calculator receives them in kW and kWh whatever unit the plant data uses.
            S0ParamCalculator calc = new S0ParamCalculator()
            {
                PulseRate = this._wizardData.S0Parameter.PulseRate,
                PeakPowerkW = this._wizardData.PlantParameter.PeakPower * DALNOVAN.Calc.GeneralCalculator.PowerTokWFactor(this._wizardData.PlantParameter.PeakPowerUnit),
                ProducedEnergykWh = this._wizardData.PlantParameter.ProducedEnergy * DALNOVAN.Calc.GeneralCalculator.EnergyTokWhFactor(this._wizardData.PlantParameter.ProducedEnergyUnit),
                CO2Factor = co2factor,
                EtotEquivalentFactor1 = (double)this._wizardData.GeneralParameter.EtotEquivalentFactor_1,
                EtotEquivalentFactor2 = (double)this._wizardData.GeneralParameter.EtotEquivalentFactor_2,

            };

            DisplayVariable dispVarPower = this._displayType.GetVariable(MeasuredVariableType.Power);
            calc.PowerDigits = dispVarPower != null ? dispVarPower.Digits : DigitHandler.UNDEF_DIGITS;
            calc.PowerUnit = dispVarPower != null ? (UnitPower)dispVarPower.Unit : UnitPower.kW;

            DisplayVariable dispVarEnergy = this._displayType.GetVariable(MeasuredVariableType.EnergyTotal);
            calc.EnergyDigits = dispVarEnergy != null ? dispVarEnergy.Digits : DigitHandler.UNDEF_DIGITS;
            calc.EnergyUnit = dispVarEnergy != null ? (UnitEnergy)dispVarEnergy.Unit : UnitEnergy.kWh;

            DisplayVariable dispVarCO2 = this._displayType.GetVariable(MeasuredVariableType.CO2);
            calc.CO2Digits = dispVarCO2 != null ? dispVarCO2.Digits : DigitHandler.UNDEF_DIGITS;
            calc.CO2Unit = dispVarCO2 != null ? (UnitMass)dispVarCO2.Unit : UnitMass.kg;

            DisplayVariable dispVarEtotEquivalent1 = this._displayType.GetVariable(MeasuredVariableType.EtotEquivalent_1);
            calc.EtotEquivalentDigits1 = dispVarEtotEquivalent1 != null ? dispVarEtotEquivalent1.Digits : DigitHandler.UNDEF_DIGITS;

            DisplayVariable dispVarEtotEquivalent2 = this._displayType.GetVariable(MeasuredVariableType.EtotEquivalent_2);
            calc.EtotEquivalentDigits2 = dispVarEtotEquivalent2 != null ? dispVarEtotEquivalent2.Digits : DigitHandler.UNDEF_DIGITS;
            
            // Only one energy-of-period value is configured: EnergyDay wins, else EnergyMonth,
            // else EnergyYear; for example, a display with month and year lines uses the month
            // line, and the year line gets no field from this generator.
            dispVarEday = this._displayType.GetVariable(MeasuredVariableType.EnergyDay);
            if (dispVarEday == null) { dispVarEday = this._displayType.GetVariable(MeasuredVariableType.EnergyMonth); }
            if (dispVarEday == null) { dispVarEday = this._displayType.GetVariable(MeasuredVariableType.EnergyYear); }

            calc.EdayDigits = dispVarEday != null ? dispVarEday.Digits : DigitHandler.UNDEF_DIGITS;
            calc.EdayUnit = dispVarEday != null ? (UnitEnergy)dispVarEday.Unit : UnitEnergy.kWh;

            // The Calc calls run only after every digit and unit property has been assigned, each
            // with that variable's own number of decimal digits.
            if (dispVarPower != null) { calc.CalcPower(dispVarPower.DecimalDigits); }
            if (dispVarEnergy != null) { calc.CalcEnergy(dispVarEnergy.DecimalDigits); }
            if (dispVarCO2 != null) { calc.CalcCO2(dispVarCO2.DecimalDigits); }
            if (dispVarEtotEquivalent1 != null) { calc.CalcEtotEquivalent1(dispVarEtotEquivalent1.DecimalDigits); }
            if (dispVarEtotEquivalent2 != null) { calc.CalcEtotEquivalent2(dispVarEtotEquivalent2.DecimalDigits); }
            if (dispVarEday != null) { calc.CalcEday(dispVarEday.DecimalDigits); }
            calc.Trace();
            return calc;
        }

        /// <summary>
        /// Emits as one batch, in order: the fixed reader initialisation, the settings for S0
        /// inputs 0 and 1, the update cycle, and the S0 counter clear. Both inputs share the scale
        /// factor, shift and energy multiplier from _s0Calc, but each writes its own power and
        /// energy channels and uses its own channel event.
        /// </summary>
        private void GenerateS0Settings()
        {
            List<String> strlist = new List<String>();
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.InitFixedReader(0, false, String.Empty, 0, 0, "'").ToArray(), strlist, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.S0ParamSettings(0, true, this._s0C0_PowerChannel, this._s0C0_EnergyChannel, this._s0Calc.S0ScaleParam.ScaleFactor, this._s0Calc.S0ScaleParam.ShiftNum, this._s0Calc.S0EnergyMult, XC4UserParamHandlerV2.XC4Event.S0_CHANNEL_0, XC4UserParamHandlerV2.XC4Event.None, 0).ToArray(), strlist, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.S0ParamSettings(1, true, this._s0C1_PowerChannel, this._s0C1_EnergyChannel, this._s0Calc.S0ScaleParam.ScaleFactor, this._s0Calc.S0ScaleParam.ShiftNum, this._s0Calc.S0EnergyMult, XC4UserParamHandlerV2.XC4Event.S0_CHANNEL_1, XC4UserParamHandlerV2.XC4Event.None, 0).ToArray(), strlist, XC4CpuCmdList.cmdSet);
            List<XC4Parameter> list = new List<XC4Parameter>();
            // The update cycle parameter comes from the user parameter handler, and its Value is
            // set to the wizard's millisecond value as a decimal string, so 1000 becomes "1000".
            XC4Parameter updateCyclePara = this._userParams.GetS0Param(XC4UserParamHandlerV2.S0Params.UpdateCycle);
            updateCyclePara.Value = this._wizardData.S0Parameter.UpdateCycleMS.ToString();
            list.Add(updateCyclePara);
            XC4ParamConverter.XC4ParamListToSetCmdList(list.ToArray(), strlist, XC4CpuCmdList.cmdSet);
            // Counter clearing is added after all S0 settings, so it is the last command of this
            // batch.
            XC4UserParamBuilder.ClearS0Counter(strlist);
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(strlist));
        }

        /// <summary>
        /// Converts each channel index into an EFieldSettings set command with second argument 1; a
        /// null array throws before any command is added.
        /// </summary>
        private void GenerateChannelSettings(int[] channels)
        {
            if (channels == null) { throw new ArgumentNullException("channels"); }
            List<String> strlist = new List<String>();
            foreach (int ch in channels)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.EFieldSettings(ch, 1).ToArray(), strlist, XC4CpuCmdList.cmdSet);
            }
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(strlist));
        }

        /// <summary>
        /// Configures two arithmetic modules, each enabled and given the argument 4, a destination
        /// channel, and two source channels. Module 0 writes _sumPowerChannel from both S0 power
        /// channels, and module 1 writes _sumEnergyChannel from both S0 energy channels; the power
        /// and energy display fields read these sum channels.
        /// </summary>
        private void GenerateCalcSettings()
        {
            List<String> strlist = new List<String>();
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.CalcArithmeticSettings(SUM_POWER_MODULE, true, 4, this._sumPowerChannel, this._s0C0_PowerChannel, this._s0C1_PowerChannel).ToArray(), strlist, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.CalcArithmeticSettings(SUM_ENERGY_MODULE, true, 4, this._sumEnergyChannel, this._s0C0_EnergyChannel, this._s0C1_EnergyChannel).ToArray(), strlist, XC4CpuCmdList.cmdSet);
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(strlist));
        }

        /// <summary>
        /// Configures the energy-of-period module to read _sumEnergyChannel and write _edayChannel.
        /// It is enabled only when an energy-of-period variable was found, and its event follows
        /// that variable's type: EnergyDay gives DAY_OF_MONTH, EnergyMonth gives MONTH_OF_YEAR,
        /// EnergyYear gives YEAR. When none was found, the command is still emitted, with enable
        /// false and DAY_OF_MONTH.
        /// </summary>
        private void GenerateEnergyOfDaySettings()
        {
            List<String> strlist = new List<String>();
            bool enable = this._dispVarEnergyOfTime != null;
            XC4UserParamHandlerV2.XC4Event eodEvent = XC4UserParamHandlerV2.XC4Event.DAY_OF_MONTH;
            if (enable)
            {
                if (this._dispVarEnergyOfTime.VarType == MeasuredVariableType.EnergyDay)
                {
                    eodEvent = XC4UserParamHandlerV2.XC4Event.DAY_OF_MONTH;
                }
                else if (this._dispVarEnergyOfTime.VarType == MeasuredVariableType.EnergyMonth)
                {
                    eodEvent = XC4UserParamHandlerV2.XC4Event.MONTH_OF_YEAR;

                }
                else if (this._dispVarEnergyOfTime.VarType == MeasuredVariableType.EnergyYear)
                {
                    eodEvent = XC4UserParamHandlerV2.XC4Event.YEAR;
                }
            }
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.EodParamSettings(enable, this._edayChannel, this._sumEnergyChannel, eodEvent).ToArray(), strlist, XC4CpuCmdList.cmdSet);
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(strlist));
        }

        /// <summary>
        /// Writes one display field command for each variable the display shows, on that variable's
        /// line, using the scale factor, shift, offset, dot position and minimum digits that
        /// _s0Calc computed for it. Each field written also adds a ReflectionNumDispParam with the
        /// same line, dot position and minimum digits to the wizard data, so the two lists stay in
        /// step.
        /// </summary>
        private void GenerateNumDispSettings()
        {
            List<String> strlist = new List<String>();
            DisplayVariable dispVar;

            dispVar = this._displayType.GetVariable(MeasuredVariableType.Power);
            if (dispVar != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.DFieldSettings(dispVar.Line, this._s0Calc.S0PowerScaleParam.ScaleFactor, this._s0Calc.S0PowerScaleParam.ShiftNum, this._s0Calc.S0PowerScaleParam.Offset, this._s0Calc.S0PowerDotPos, this._s0Calc.S0PowerMinDigits, this._sumPowerChannel, "0").ToArray(), strlist, XC4CpuCmdList.cmdSet);
                this._wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam() { LineIndex = dispVar.Line, DotPosition = this._s0Calc.S0PowerDotPos, MinDigits = this._s0Calc.S0PowerMinDigits });
            }

            // Total energy, CO2 and both energy equivalents all read _sumEnergyChannel and differ
            // only in the scaling applied to it.
            dispVar = this._displayType.GetVariable(MeasuredVariableType.EnergyTotal);
            if (dispVar != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.DFieldSettings(dispVar.Line, this._s0Calc.S0EnergyScaleParam.ScaleFactor, this._s0Calc.S0EnergyScaleParam.ShiftNum, this._s0Calc.S0EnergyScaleParam.Offset, this._s0Calc.S0EnergyDotPos, this._s0Calc.S0EnergyMinDigits, this._sumEnergyChannel, "0").ToArray(), strlist, XC4CpuCmdList.cmdSet);
                this._wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam() { LineIndex = dispVar.Line, DotPosition = this._s0Calc.S0EnergyDotPos, MinDigits = this._s0Calc.S0EnergyMinDigits });
            }

            dispVar = this._displayType.GetVariable(MeasuredVariableType.CO2);
            if (dispVar != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.DFieldSettings(dispVar.Line, this._s0Calc.S0CO2ScaleParam.ScaleFactor, this._s0Calc.S0CO2ScaleParam.ShiftNum, this._s0Calc.S0CO2ScaleParam.Offset, this._s0Calc.S0CO2DotPos, this._s0Calc.S0CO2MinDigits, this._sumEnergyChannel, "0").ToArray(), strlist, XC4CpuCmdList.cmdSet);
                this._wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam() { LineIndex = dispVar.Line, DotPosition = this._s0Calc.S0CO2DotPos, MinDigits = this._s0Calc.S0CO2MinDigits });
            }

            dispVar = this._displayType.GetVariable(MeasuredVariableType.EtotEquivalent_1);
            if (dispVar != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.DFieldSettings(dispVar.Line, this._s0Calc.S0EtotEquivalentScaleParam1.ScaleFactor, this._s0Calc.S0EtotEquivalentScaleParam1.ShiftNum, this._s0Calc.S0EtotEquivalentScaleParam1.Offset, this._s0Calc.S0EtotEquivalentDotPos1, this._s0Calc.S0EtotEquivalentMinDigits1, this._sumEnergyChannel, "0").ToArray(), strlist, XC4CpuCmdList.cmdSet);
                this._wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam() { LineIndex = dispVar.Line, DotPosition = this._s0Calc.S0EtotEquivalentDotPos1, MinDigits = this._s0Calc.S0EtotEquivalentMinDigits1 });
            }

            dispVar = this._displayType.GetVariable(MeasuredVariableType.EtotEquivalent_2);
            if (dispVar != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.DFieldSettings(dispVar.Line, this._s0Calc.S0EtotEquivalentScaleParam2.ScaleFactor, this._s0Calc.S0EtotEquivalentScaleParam2.ShiftNum, this._s0Calc.S0EtotEquivalentScaleParam2.Offset, this._s0Calc.S0EtotEquivalentDotPos2, this._s0Calc.S0EtotEquivalentMinDigits2, this._sumEnergyChannel, "0").ToArray(), strlist, XC4CpuCmdList.cmdSet);
                this._wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam() { LineIndex = dispVar.Line, DotPosition = this._s0Calc.S0EtotEquivalentDotPos2, MinDigits = this._s0Calc.S0EtotEquivalentMinDigits2 });
            }

            // The energy-of-period field reads _edayChannel and goes on the line of whichever of
            // day, month or year was picked.
            if (this._dispVarEnergyOfTime != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.DFieldSettings(this._dispVarEnergyOfTime.Line, this._s0Calc.S0EdayScaleParam.ScaleFactor, this._s0Calc.S0EdayScaleParam.ShiftNum, this._s0Calc.S0EdayScaleParam.Offset, this._s0Calc.S0EdayDotPos, this._s0Calc.S0EdayMinDigits, this._edayChannel, "0").ToArray(), strlist, XC4CpuCmdList.cmdSet);
                this._wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam()
                {
                    LineIndex = this._dispVarEnergyOfTime.Line,
                    DotPosition = this._s0Calc.S0EdayDotPos,
                    MinDigits = this._s0Calc.S0EdayMinDigits
                });
            }

            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(strlist));
        }
    }
}
