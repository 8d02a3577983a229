/*
 * Turns the wizard's S0 pulse-input data into an ordered list of CPU set commands for two S0
 * inputs, their sums and an energy-of-period value, and maps these to numeric display lines.
 * Generate drives every step in a fixed order. It first reserves seven efield channels, then
 * computes scale values once into _s0Calc. The command steps after that read those channel fields
 * and _s0Calc, and each appends its commands to _cmdList. The shown display lines are also written
 * back to _wizardData.ReflNumDispParams.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Exceptions;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using DALNOVAN.Calc;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using SolarDisplayConfigurator.ConfigBuilder.Calc;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    internal class XC4S0SettingsExV1 : IXC4SettingsGenerator
    {
        const int S0_C0_COUNT_EVENT = 1;
        const int S0_C1_COUNT_EVENT = 2;
        const int SUM_POWER_MODULE = 0;
        const int SUM_ENERGY_MODULE = 1;

        /// <summary>
        /// Source of the display type, S0, plant and general parameters, and of the global efield
        /// allocator; ReflNumDispParams is replaced on it on every Generate.
        /// </summary>
        WizardData _wizardData;
        List<ComSourceItem> _cmdList = new List<ComSourceItem>();
        XC4UserParamHandlerV1 _userParams;
        DisplayTypeEx _displayType;
        /// <summary>
        /// Set in Generate before any command step; every Generate* method after
        /// GenerateChannelSettings reads its scale, dot-position and min-digit results.
        /// </summary>
        S0ParamCalculator _s0Calc;
        /// <summary>
        /// First of the EnergyDay, EnergyMonth or EnergyYear display variables that exists, or
        /// null; it decides both the mode of the energy-of-period module and whether that line gets
        /// a display field.
        /// </summary>
        DisplayVariable _dispVarEnergyOfTime;
        /// <summary>
        /// Efield indexes filled by AllocateChannels: a power and an energy channel per S0 input,
        /// one power sum and one energy sum of both inputs, and one channel for the energy of the
        /// chosen period.
        /// </summary>
        int _s0C0_PowerChannel;
        int _s0C0_EnergyChannel;
        int _s0C1_PowerChannel;
        int _s0C1_EnergyChannel;
        int _sumPowerChannel;
        int _sumEnergyChannel;
        int _edayChannel;

        public XC4S0SettingsExV1(WizardData wizardData, XC4UserParamHandlerV1 userParams)
        {
            if (wizardData == null)
                throw new ArgumentNullException("wizardData");
            if (userParams == null)
                throw new ArgumentNullException("userParams");
            _wizardData = wizardData;
            _userParams = userParams;
            _displayType = _wizardData.DisplayType;
            // Static property, so the handler is shared by every user of XC4UserParamBuilderV1,
            // and the instance constructed last decides which handler the builder calls use.
            XC4UserParamBuilderV1.UserParams = _userParams;
        }

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        public void Generate()
        {
            // Channels are reserved before the command list is cleared, so if allocation throws,
            // the commands from an earlier run are left as they were.
            AllocateChannels();
            _cmdList.Clear();

            // Replaced before GenerateNumDispSettings adds entries, so running Generate again does
            // not leave entries from the earlier run.
            _wizardData.ReflNumDispParams = new List<ReflectionNumDispParam>();
            _s0Calc = CalcS0Parameter(out _dispVarEnergyOfTime);
            GenerateS0Settings();
            // Energy channels come before power channels for each S0 input, so their init commands
            // are emitted in that order.
            GenerateChannelSettings(new int[] { _s0C0_EnergyChannel, _s0C0_PowerChannel, _s0C1_EnergyChannel, _s0C1_PowerChannel,
                _sumPowerChannel, _sumEnergyChannel, _edayChannel });
            GenerateCalcSettings();
            GenerateEnergyOfDaySettings();
            GenerateNumDispSettings();
        }


        /// <summary>
        /// Reads NextEfieldIndex once per channel and takes a negative value as no efield being
        /// free. The first failure throws EfieldResourceException and names the field that could
        /// not be filled, so the channels after it are not read.
        /// </summary>
        private void AllocateChannels()
        {
            // allocate channels
            _s0C0_PowerChannel = _wizardData.XC4GlobalParams.NextEfieldIndex;
            if (_s0C0_PowerChannel < 0)
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _s0C0_PowerChannel");
            _s0C0_EnergyChannel = _wizardData.XC4GlobalParams.NextEfieldIndex;
            if (_s0C0_EnergyChannel < 0)
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _s0C0_EnergyChannel");

            _s0C1_PowerChannel = _wizardData.XC4GlobalParams.NextEfieldIndex;
            if (_s0C1_PowerChannel < 0)
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _s0C1_PowerChannel");
            _s0C1_EnergyChannel = _wizardData.XC4GlobalParams.NextEfieldIndex;
            if (_s0C1_EnergyChannel < 0)
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _s0C1_EnergyChannel");

            _sumPowerChannel = _wizardData.XC4GlobalParams.NextEfieldIndex;
            if (_sumPowerChannel < 0)
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _sumPowerChannel");
            _sumEnergyChannel = _wizardData.XC4GlobalParams.NextEfieldIndex;
            if (_sumEnergyChannel < 0)
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _sumEnergyChannel");

            _edayChannel = _wizardData.XC4GlobalParams.NextEfieldIndex;
            if (_edayChannel < 0)
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _edayChannel");
        }


        /// <summary>
        /// Calculate S0 parameter.
        /// </summary>
        /// <param name="dispVarEday">Returns the diplay variable for energy of time format.</param>
        /// <returns>S0 parameter of C0 and C1.</returns>
        private S0ParamCalculator CalcS0Parameter(out DisplayVariable dispVarEday)
        {
            // The CO2 factor and the general parameters are only checked when the display has a
            // CO2 variable; with no CO2 line, k stays 0. Every variable the display lacks gets
            // byte.MaxValue digits and a default unit, and its Calc* step is skipped, so only the
            // present variables get computed scale values.
            if (_wizardData.S0Parameter == null)
                throw new ArgumentNullException("_wizardData.S0Parameter");

            dispVarEday = null;
            double k = 0;   // co2 factor
            if (_displayType.GetVariable(MeasuredVariableType.CO2) != null)
            {
                if (_wizardData.GeneralParameter == null)
                    throw new ArgumentNullException("_wizardData.GeneralParameter");
                k = (double)_wizardData.GeneralParameter.CO2Factor;
            }

            S0ParamCalculator s0 = new S0ParamCalculator();
            s0.PulseRate = _wizardData.S0Parameter.PulseRate;
            // Peak power and produced energy are brought to kW and kWh through the factor for the
            // unit the plant was entered in; for example, with a factor of 0.001, a peak power of
            // 5000 becomes 5 kW.
            s0.PeakPowerkW = _wizardData.PlantParameter.PeakPower * GeneralCalculator.PowerTokWFactor(
                _wizardData.PlantParameter.PeakPowerUnit);
            s0.ProducedEnergykWh = _wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(
                _wizardData.PlantParameter.ProducedEnergyUnit);
            s0.CO2Factor = k;
            s0.EtotEquivalentFactor1 = (double)_wizardData.GeneralParameter.EtotEquivalentFactor_1;
            s0.EtotEquivalentFactor2 = (double)_wizardData.GeneralParameter.EtotEquivalentFactor_2;

            DisplayVariable powerVar = _displayType.GetVariable(MeasuredVariableType.Power);
            s0.PowerDigits = powerVar != null ? powerVar.Digits : byte.MaxValue;
            s0.PowerUnit = powerVar != null ? (UnitPower)powerVar.Unit : UnitPower.W;
            DisplayVariable energyVar = _displayType.GetVariable(MeasuredVariableType.EnergyTotal);
            s0.EnergyDigits = energyVar != null ? energyVar.Digits : byte.MaxValue;
            s0.EnergyUnit = energyVar != null ? (UnitEnergy)energyVar.Unit : UnitEnergy.kWh;
            DisplayVariable co2Var = _displayType.GetVariable(MeasuredVariableType.CO2);
            s0.CO2Digits = co2Var != null ? co2Var.Digits : byte.MaxValue;
            s0.CO2Unit = co2Var != null ? (UnitMass)co2Var.Unit : UnitMass.kg;
            DisplayVariable equivalentVar1 = _displayType.GetVariable(MeasuredVariableType.EtotEquivalent_1);
            s0.EtotEquivalentDigits1 = equivalentVar1 != null ? equivalentVar1.Digits : byte.MaxValue;
            DisplayVariable equivalentVar2 = _displayType.GetVariable(MeasuredVariableType.EtotEquivalent_2);
            s0.EtotEquivalentDigits2 = equivalentVar2 != null ? equivalentVar2.Digits : byte.MaxValue;

            // Day wins over month, and month over year: a display with only EnergyMonth and
            // EnergyYear lines gets the month variable here, and GenerateEnergyOfDaySettings then
            // picks mode 7.
            dispVarEday = _displayType.GetVariable(MeasuredVariableType.EnergyDay);
            if (dispVarEday == null)
                dispVarEday = _displayType.GetVariable(MeasuredVariableType.EnergyMonth);
            if (dispVarEday == null)
                dispVarEday = _displayType.GetVariable(MeasuredVariableType.EnergyYear);
            s0.EdayDigits = dispVarEday != null ? dispVarEday.Digits : byte.MaxValue;
            s0.EdayUnit = dispVarEday != null ? (UnitEnergy)dispVarEday.Unit : UnitEnergy.kWh;

            if (powerVar != null)
                s0.CalcPower(powerVar.DecimalDigits);
            if (energyVar != null)
                s0.CalcEnergy(energyVar.DecimalDigits);
            if (co2Var != null)
                s0.CalcCO2(co2Var.DecimalDigits);
            if (equivalentVar1 != null)
                s0.CalcEtotEquivalent1(equivalentVar1.DecimalDigits);
            if (equivalentVar2 != null)
                s0.CalcEtotEquivalent2(equivalentVar2.DecimalDigits);
            if (dispVarEday != null)
                s0.CalcEday(dispVarEday.DecimalDigits);
            s0.Trace();
            return s0;
        }

        /// <summary>
        /// Set settings of S0.
        /// </summary>
        private void GenerateS0Settings()
        {
            List<string> cmdList = new List<string>();
            // Order of commands: reader init, S0 input 0, S0 input 1, update cycle, then counter
            // clear last, so the counters start from zero under the new settings.
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.InitFixedReader(0, false, "", 0, 0, "'").ToArray(), cmdList,
                XC4CpuCmdList.cmdSet);
            // Both inputs share one scale factor, shift and energy multiplier from _s0Calc. They
            // differ only in their own power/energy channel pair and their count event, 1 for
            // input 0 and 2 for input 1.
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.S0ParamSettings(0, true, _s0C0_PowerChannel,
                _s0C0_EnergyChannel, _s0Calc.S0ScaleParam.ScaleFactor, _s0Calc.S0ScaleParam.ShiftNum, _s0Calc.S0EnergyMult,
                S0_C0_COUNT_EVENT, 0, 0, false).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.S0ParamSettings(1, true, _s0C1_PowerChannel,
                _s0C1_EnergyChannel, _s0Calc.S0ScaleParam.ScaleFactor, _s0Calc.S0ScaleParam.ShiftNum, _s0Calc.S0EnergyMult,
                S0_C1_COUNT_EVENT, 0, 0, false).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            XC4Parameter param = _userParams.GetS0Param(XC4UserParamHandlerV1.S0Params.UpdateCycle);
            // The update cycle is stored in milliseconds and sent as its decimal string.
            param.Value = _wizardData.S0Parameter.UpdateCycleMS.ToString();
            paramList.Add(param);
            XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4UserParamBuilder.ClearS0Counter(cmdList);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        /// <summary>
        /// Set settings of display channels.
        /// </summary>
        /// <param name="channels">List of the channels.</param>
        private void GenerateChannelSettings(int[] channels)
        {
            if (channels == null)
                throw new ArgumentNullException("channels");

            List<string> cmdList = new List<string>();
            // Each channel gets the same EFieldSettings values, differing only by index, so the
            // order of the array only sets the order of the commands.
            foreach (int channel in channels)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.EFieldSettings(channel, 1, 0, 0, 0, 0, 0).ToArray(),
                         cmdList, XC4CpuCmdList.cmdSet);
            }
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        /// <summary>
        /// Set calculate arithmetic parameters.
        /// </summary>
        private void GenerateCalcSettings()
        {
            List<string> cmdList = new List<string>();
            const int cmdArithmeticSum = 4; // sum

            // Module 0 adds the power channels of both S0 inputs into _sumPowerChannel, and module
            // 1 adds their energy channels into _sumEnergyChannel; the display fields read these
            // sums.
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.CalcArithmeticSettings(SUM_POWER_MODULE, true,
                cmdArithmeticSum, _sumPowerChannel, _s0C0_PowerChannel, _s0C1_PowerChannel).ToArray(), cmdList,
                XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.CalcArithmeticSettings(SUM_ENERGY_MODULE, true,
                cmdArithmeticSum, _sumEnergyChannel, _s0C0_EnergyChannel, _s0C1_EnergyChannel).ToArray(), cmdList,
                XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        /// <summary>
        /// Set settings for energy of day.
        /// </summary>
        private void GenerateEnergyOfDaySettings()
        {
            List<string> cmdList = new List<string>();
            // The command is sent even when no energy-of-period variable exists, with isEnable
            // false and mode left at 6. Modes 6, 7 and 8 stand for day, month and year, and the
            // module takes its input from the summed energy channel and writes to _edayChannel.
            bool isEnable = _dispVarEnergyOfTime != null;
            int mode = 6;
            if (isEnable)
            {
                if (_dispVarEnergyOfTime.VarType == MeasuredVariableType.EnergyDay)
                    mode = 6;
                else if (_dispVarEnergyOfTime.VarType == MeasuredVariableType.EnergyMonth)
                    mode = 7;
                else if (_dispVarEnergyOfTime.VarType == MeasuredVariableType.EnergyYear)
                    mode = 8;
            }
            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilderV1.EodParamSettings(isEnable, _edayChannel, _sumEnergyChannel, mode).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        /// <summary>
        /// Set settings for calculation at numeric display.
        /// </summary>
        private void GenerateNumDispSettings()
        {
            // One display field is set for each variable the display has, with its own scale,
            // offset, dot position and minimum digits. Power reads the power sum channel; total
            // energy, CO2 and both equivalents read the energy sum channel; the energy of the
            // chosen period reads _edayChannel. Each field is also recorded in ReflNumDispParams
            // with its line, dot position and minimum digits.
            List<string> cmdList = new List<string>();
            const string startIndex = "0";
            DisplayVariable displayVar = _displayType.GetVariable(MeasuredVariableType.Power);
            if (displayVar != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.DFieldSettings(displayVar.Line, _s0Calc.S0PowerScaleParam.ScaleFactor,
                    _s0Calc.S0PowerScaleParam.ShiftNum, _s0Calc.S0PowerScaleParam.Offset, _s0Calc.S0PowerDotPos, _s0Calc.S0PowerMinDigits,
                    _sumPowerChannel, startIndex).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
                _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam() { LineIndex = displayVar.Line, 
                    DotPosition = _s0Calc.S0PowerDotPos, MinDigits = _s0Calc.S0PowerMinDigits});
            }
            displayVar = _displayType.GetVariable(MeasuredVariableType.EnergyTotal);
            if (displayVar != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.DFieldSettings(displayVar.Line, _s0Calc.S0EnergyScaleParam.ScaleFactor,
                _s0Calc.S0EnergyScaleParam.ShiftNum, _s0Calc.S0EnergyScaleParam.Offset, _s0Calc.S0EnergyDotPos, _s0Calc.S0EnergyMinDigits,
                _sumEnergyChannel, startIndex).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
                _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam() { LineIndex = displayVar.Line,
                DotPosition = _s0Calc.S0EnergyDotPos, MinDigits = _s0Calc.S0EnergyMinDigits });
            }
            displayVar = _displayType.GetVariable(MeasuredVariableType.CO2);
            if (displayVar != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.DFieldSettings(displayVar.Line, _s0Calc.S0CO2ScaleParam.ScaleFactor,
                    _s0Calc.S0CO2ScaleParam.ShiftNum, _s0Calc.S0CO2ScaleParam.Offset, _s0Calc.S0CO2DotPos, _s0Calc.S0CO2MinDigits,
                    _sumEnergyChannel, startIndex).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
                _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam() { LineIndex = displayVar.Line,
                DotPosition = _s0Calc.S0CO2DotPos, MinDigits = _s0Calc.S0CO2MinDigits });
            }
            displayVar = _displayType.GetVariable(MeasuredVariableType.EtotEquivalent_1);
            if (displayVar != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.DFieldSettings(displayVar.Line, _s0Calc.S0EtotEquivalentScaleParam1.ScaleFactor,
                    _s0Calc.S0EtotEquivalentScaleParam1.ShiftNum, _s0Calc.S0EtotEquivalentScaleParam1.Offset, _s0Calc.S0EtotEquivalentDotPos1,
                    _s0Calc.S0EtotEquivalentMinDigits1, _sumEnergyChannel, startIndex).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
                _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam() { LineIndex = displayVar.Line,
                DotPosition = _s0Calc.S0EtotEquivalentDotPos1, MinDigits = _s0Calc.S0EtotEquivalentMinDigits1 });
            }
            displayVar = _displayType.GetVariable(MeasuredVariableType.EtotEquivalent_2);
            if (displayVar != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.DFieldSettings(displayVar.Line, _s0Calc.S0EtotEquivalentScaleParam2.ScaleFactor,
                    _s0Calc.S0EtotEquivalentScaleParam2.ShiftNum, _s0Calc.S0EtotEquivalentScaleParam2.Offset, _s0Calc.S0EtotEquivalentDotPos2,
                    _s0Calc.S0EtotEquivalentMinDigits2, _sumEnergyChannel, startIndex).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
                _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam() { LineIndex = displayVar.Line,
                DotPosition = _s0Calc.S0EtotEquivalentDotPos2, MinDigits = _s0Calc.S0EtotEquivalentMinDigits2 });
            }
            if (_dispVarEnergyOfTime != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.DFieldSettings(_dispVarEnergyOfTime.Line, _s0Calc.S0EdayScaleParam.ScaleFactor,
                    _s0Calc.S0EdayScaleParam.ShiftNum, _s0Calc.S0EdayScaleParam.Offset, _s0Calc.S0EdayDotPos, _s0Calc.S0EdayMinDigits,
                    _edayChannel, startIndex).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
                _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam() { LineIndex = _dispVarEnergyOfTime.Line, 
                    DotPosition = _s0Calc.S0EdayDotPos, MinDigits = _s0Calc.S0EdayMinDigits});
            }
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
    }
}
