/*
 * Builds the CPU command list that reads two S0 pulse inputs and shows their combined power, total
 * energy and CO2, plus a day, month or year energy, on the display. Generate first requests seven
 * evaluation channels, then has S0ParamCalculator derive scaling from the wizard's plant data and
 * the display type's variables. It then appends command groups in a fixed order: S0 inputs,
 * channel evaluation, summing modules, energy of time and numeric display lines. Each input has
 * its own power and energy channel, and two arithmetic modules combine them into sum channels that
 * feed the display and the energy-of-time channel. Each Generate run requests seven channel
 * indices again and refills both CmdList and the wizard's ReflNumDispParams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALNOVAN.Settings.Builder;
using System.Resources;
using SolarDisplayConfigurator;
using DALNOVAN.CmdInterface;
using DALNOVAN.Measurement;
using DALNOVAN.MyException;
using DALNOVAN.Solar.Inverter;
using DALNOVAN.IO;

namespace DALNOVAN.Settings.Calc
{
    class XC4S0SettingsEx : IXC4SettingsGenerator
    {
        /// <summary>
        /// These are the count event values passed for S0 inputs 0 and 1, and the module indices of
        /// the power and energy summing modules.
        /// </summary>
        const int S0_C0_COUNT_EVENT = 1;
        const int S0_C1_COUNT_EVENT = 2;
        const int SUM_POWER_MODULE = 0;
        const int SUM_ENERGY_MODULE = 1;

        List<ComSourceItem> _cmdList = new List<ComSourceItem>();
        private WizardData _wizardData;
        private XC4UserParamHandler _userParams;
        private DisplayTypeEx _displayType;
        private S0ParamCalculator _s0Calc;
        /// <summary>
        /// Holds the display variable chosen for energy of time: day first, then month, then year.
        /// It is null when the display shows none of them.
        /// </summary>
        private DisplayVariable _dispVarEnergyOfTime;
        /// <summary>
        /// These channel indices are assigned by AllocateChannels and are only valid after Generate
        /// has called it.
        /// </summary>
        private int _s0C0_PowerChannel;
        private int _s0C0_EnergyChannel;
        private int _s0C1_PowerChannel;
        private int _s0C1_EnergyChannel;
        private int _sumPowerChannel;
        private int _sumEnergyChannel;
        private int _edayChannel;

        public XC4S0SettingsEx(WizardData wizardData, XC4UserParamHandler userParams)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }
            if (userParams == null)
            {
                throw new ArgumentNullException("userParams");
            }
            _wizardData = wizardData;
            _userParams = userParams;
            _displayType = _wizardData.DisplayType;

            // XC4UserParamBuilder.UserParams is static, so this handler applies to every later
            // builder call until something else assigns it.
            XC4UserParamBuilder.UserParams = _userParams;
        }

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        public void Generate()
        {
            // Channels are requested before anything else, so a shortage throws before CmdList or
            // ReflNumDispParams is touched.
            AllocateChannels();

            _cmdList.Clear();
            _wizardData.ReflNumDispParams = new List<ReflectionNumDispParam>();

            // This calculation must come before the generators below, which read _s0Calc and
            // _dispVarEnergyOfTime.
            _s0Calc = CalcS0Parameter(out _dispVarEnergyOfTime);

            GenerateS0Settings();

            GenerateChannelSettings(new[] { _s0C0_EnergyChannel, _s0C0_PowerChannel,
                                            _s0C1_EnergyChannel, _s0C1_PowerChannel, 
                                            _sumPowerChannel,
                                            _sumEnergyChannel,
                                            _edayChannel});
            GenerateCalcSettings();

            GenerateEnergyOfDaySettings();

            GenerateNumDispSettings();

        }

        /// <summary>
        /// Reads XC4GlobalParams.NextEfieldIndex once for each of the seven channels in a fixed
        /// order; a negative value means no channel was available. The first failure throws
        /// EfieldResourceException, and indices already taken in this call are not given back here.
        /// </summary>
        private void AllocateChannels()
        {
            //S0 C0
            _s0C0_PowerChannel = XC4GlobalParams.NextEfieldIndex;
            if (_s0C0_PowerChannel < 0)
            {
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _s0C0_PowerChannel");
            }
            _s0C0_EnergyChannel = XC4GlobalParams.NextEfieldIndex;
            if (_s0C0_EnergyChannel < 0)
            {
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _s0C0_EnergyChannel");
            }
            //S0 C1
            _s0C1_PowerChannel = XC4GlobalParams.NextEfieldIndex;
            if (_s0C1_PowerChannel < 0)
            {
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _s0C1_PowerChannel");
            }
            _s0C1_EnergyChannel = XC4GlobalParams.NextEfieldIndex;
            if (_s0C1_EnergyChannel < 0)
            {
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _s0C1_EnergyChannel");
            }
            //Summenmodul (C0+C1)
            _sumPowerChannel = XC4GlobalParams.NextEfieldIndex;
            if (_sumPowerChannel < 0)
            {
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _sumPowerChannel");
            }
            _sumEnergyChannel = XC4GlobalParams.NextEfieldIndex;
            if (_sumEnergyChannel < 0)
            {
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _sumEnergyChannel");
            }
            //EnergyOfDay channel
            _edayChannel = XC4GlobalParams.NextEfieldIndex;
            if (_edayChannel < 0)
            {
                throw new EfieldResourceException("XC4S0Settings can´t get efield for _edayChannel");
            }
        }

        /// <summary>
        /// Returns the configured calculator and passes out, through dispVarEday, the variable
        /// chosen for energy of time. All digits and units are assigned before any Calc method
        /// runs.
        /// </summary>
        private S0ParamCalculator CalcS0Parameter(out DisplayVariable dispVarEday)
        {
            if (_wizardData.S0Parameter == null)
            {
                throw new ArgumentNullException("_wizardData.S0Parameter");
            }
            dispVarEday = null;
            double co2Factor = 0;
            // A CO2 factor is only needed, and GeneralParameter only required, when the display
            // shows CO2; otherwise the factor stays 0.
            if (_displayType.GetVariable(MeasuredVariableType.CO2) != null)
            {
                if (_wizardData.GeneralParameter == null)
                {
                    throw new ArgumentNullException("_wizardData.GeneralParameter");
                }
                co2Factor = _wizardData.GeneralParameter.CO2Factor;
            }
            var s0Calc = new S0ParamCalculator
            {
                PulseRate = _wizardData.S0Parameter.PulseRate,
                PeakPowerkW = _wizardData.PlantParameter.PeakPower * GeneralCalculator.PowerTokWFactor(_wizardData.PlantParameter.PeakPowerUnit),
                ProducedEnergykWh = _wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(_wizardData.PlantParameter.ProducedEnergyUnit),
                CO2Factor = co2Factor
            };
            var var = _displayType.GetVariable(MeasuredVariableType.Power);
            // A variable missing from the display gets 255 digits and a default unit (kW for
            // power, MWh for energy, kg for CO2, MWh for energy of time), and its Calc call below
            // is skipped.
            s0Calc.PowerDigits = (var != null) ? var.Digits : 255;
            s0Calc.PowerUnit = (var != null) ? (UnitPower)var.Unit : UnitPower.kW;
            var = _displayType.GetVariable(MeasuredVariableType.EnergyTotal);
            s0Calc.EnergyDigits = (var != null) ? var.Digits : 255;
            s0Calc.EnergyUnit = (var != null) ? (UnitEnergy)var.Unit : UnitEnergy.MWh;

            var = _displayType.GetVariable(MeasuredVariableType.CO2);
            s0Calc.CO2Digits = (var != null) ? var.Digits : 255;
            s0Calc.CO2Unit = (var != null) ? (UnitMass)var.Unit : UnitMass.kg;

            // Energy of time falls back from day to month to year, using the first one the display
            // shows.
            dispVarEday = _displayType.GetVariable(MeasuredVariableType.EnergyDay);
            if (dispVarEday == null)
            {
                dispVarEday = _displayType.GetVariable(MeasuredVariableType.EnergyMonth);
            }
            if (dispVarEday == null)
            {
                dispVarEday = _displayType.GetVariable(MeasuredVariableType.EnergyYear);
            }
            s0Calc.EdayDigits = (dispVarEday != null) ? dispVarEday.Digits : 255;
            s0Calc.EdayUnit = (dispVarEday != null) ? (UnitEnergy)dispVarEday.Unit : UnitEnergy.MWh;

            var = _displayType.GetVariable(MeasuredVariableType.Power);
            if (var != null)
            {
                // Each Calc method receives the display variable's number of decimal digits.
                s0Calc.CalcPower(var.DecimalDigits);
            }
            var = _displayType.GetVariable(MeasuredVariableType.EnergyTotal);
            if (var != null)
            {
                s0Calc.CalcEnergy(var.DecimalDigits);
            }
            var = _displayType.GetVariable(MeasuredVariableType.CO2);
            if (var != null)
            {
                s0Calc.CalcCO2(var.DecimalDigits);
            }
            if (dispVarEday != null)
            {
                s0Calc.CalcEday(dispVarEday.DecimalDigits);
            }

            s0Calc.Trace();
            return s0Calc;
        }

        private void GenerateS0Settings()
        {
            List<string> cmdStrList = new List<string>();

            XC4ParamConverter.XC4ParamListToSetCmdList(
                    XC4UserParamBuilder.InitFixedReader(0, false, "", 0, 0, "'").ToArray(), cmdStrList, XC4CpuCmdList.cmdSet);

            // Both inputs are enabled with the same scale factor, shift and energy multiplier from
            // the calculator. They differ only in their channels and count event: 1 for C0 and 2
            // for C1.
            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.S0ParamSettings(0, true,
                _s0C0_PowerChannel, _s0C0_EnergyChannel,
                _s0Calc.S0ScaleParam.ScaleFactor, _s0Calc.S0ScaleParam.ShiftNum,
                _s0Calc.S0EnergyMult,
                S0_C0_COUNT_EVENT, 0, 0, false).ToArray(),
                    cmdStrList, XC4CpuCmdList.cmdSet);

            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.S0ParamSettings(1, true,
                _s0C1_PowerChannel, _s0C1_EnergyChannel,
                _s0Calc.S0ScaleParam.ScaleFactor, _s0Calc.S0ScaleParam.ShiftNum,
                _s0Calc.S0EnergyMult,
                S0_C1_COUNT_EVENT, 0, 0, false).ToArray(),
                    cmdStrList, XC4CpuCmdList.cmdSet);

            List<XC4Parameter> s0TimeProtocolParamList = new List<XC4Parameter>();

            // The update cycle parameter takes the wizard's UpdateCycleMS as decimal text, so 1000
            // becomes "1000", and is written after both inputs.
            XC4Parameter s0TimeProtocol = _userParams.GetS0Param(XC4UserParamHandler.S0Params.UpdateCycle);
            s0TimeProtocol.Value = _wizardData.S0Parameter.UpdateCycleMS.ToString();
            s0TimeProtocolParamList.Add(s0TimeProtocol);

            XC4ParamConverter.XC4ParamListToSetCmdList(
                s0TimeProtocolParamList.ToArray(), cmdStrList, XC4CpuCmdList.cmdSet);

            // The counter clear commands are added last in this group, after all S0 settings.
            XC4UserParamBuilder.ClearS0Counter(cmdStrList);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdStrList));
        }

        private void GenerateChannelSettings(int[] channels)
        {
            if (channels == null)
            {
                throw new ArgumentNullException("channels");
            }

            List<string> cmdStrList = new List<string>();

            // Every channel gets the same evaluation arguments, in array order: C0 energy, C0
            // power, C1 energy, C1 power, sum power, sum energy, energy of time.
            foreach (int channel in channels)
            {

                XC4ParamConverter.XC4ParamListToSetCmdList(
                    XC4UserParamBuilder.EvalParamSettings(
                        channel, 
                        1, 0, 0,
                        0, 0,
                        0).ToArray(),
               cmdStrList, XC4CpuCmdList.cmdSet);
            }

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdStrList));
        }

        private void GenerateCalcSettings()
        {
            List<string> cmdStrList = new List<string>();

            // Module 0 combines the two input power channels into the sum power channel, and
            // module 1 combines the two energy channels into the sum energy channel. Both pass the
            // same fixed argument 4.
            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.CalcArithmeticSettings(SUM_POWER_MODULE, true,
                    4,
                    _sumPowerChannel,
                    _s0C0_PowerChannel, _s0C1_PowerChannel).ToArray(),
                cmdStrList, XC4CpuCmdList.cmdSet);

            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.CalcArithmeticSettings(SUM_ENERGY_MODULE, true,
                    4,
                    _sumEnergyChannel,
                    _s0C0_EnergyChannel, _s0C1_EnergyChannel).ToArray(),
                cmdStrList, XC4CpuCmdList.cmdSet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdStrList));
        }

        private void GenerateEnergyOfDaySettings()
        {
            List<string> cmdStrList = new List<string>();
            // Without an energy-of-time variable, the settings are still written, with
            // isTimeSource false and start time source 6.
            bool isTimeSource = _dispVarEnergyOfTime != null;

            // The start time source is 6 for day, 7 for month and 8 for year; 6 also covers the
            // case with no variable.
            int energyOfTimeIntStartTimeSource = 6;
            if (isTimeSource)
            {
                if (_dispVarEnergyOfTime.VarType == MeasuredVariableType.EnergyDay)
                {
                    energyOfTimeIntStartTimeSource = 6;
                }
                else if (_dispVarEnergyOfTime.VarType == MeasuredVariableType.EnergyMonth)
                {
                    energyOfTimeIntStartTimeSource = 7;
                }
                else if (_dispVarEnergyOfTime.VarType == MeasuredVariableType.EnergyYear)
                {
                    energyOfTimeIntStartTimeSource = 8;
                }
            }

            // The energy-of-time channel is fed from the sum energy channel, so it covers both
            // inputs.
            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.EodParamSettings(
                    isTimeSource,
                    _edayChannel,
                    _sumEnergyChannel,
                    energyOfTimeIntStartTimeSource).ToArray(),
            cmdStrList, XC4CpuCmdList.cmdSet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdStrList));
        }

        /// <summary>
        /// Power, total energy, CO2 and energy of time each get a display command for their line
        /// when the display shows them. The command uses the calculator's scale factor, shift,
        /// offset, dot position and minimum digits, and each adds a matching ReflNumDispParams
        /// entry.
        /// </summary>
        private void GenerateNumDispSettings()
        {
            List<string> cmdStrList = new List<string>();

            var var = _displayType.GetVariable(MeasuredVariableType.Power);
            if (var != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(
                    XC4UserParamBuilder.NumDisplayParamSettings(var.Line,
                                _s0Calc.S0PowerScaleParam.ScaleFactor,
                                _s0Calc.S0PowerScaleParam.ShiftNum,
                                _s0Calc.S0PowerScaleParam.Offset,
                                _s0Calc.S0PowerDotPos,
                                _s0Calc.S0PowerMinDigits,
                                _sumPowerChannel).ToArray(),
               cmdStrList, XC4CpuCmdList.cmdSet);
                // These entries record each line's dot position and minimum digits in the wizard
                // data. Generate replaced the list, so it holds only this run's lines.
                _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam
                {
                    LineIndex = var.Line,
                    DotPosition = _s0Calc.S0PowerDotPos,
                    MinDigits = _s0Calc.S0PowerMinDigits
                });
            }
            var = _displayType.GetVariable(MeasuredVariableType.EnergyTotal);
            if (var != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(
                    XC4UserParamBuilder.NumDisplayParamSettings(var.Line,
                                _s0Calc.S0EnergyScaleParam.ScaleFactor,
                                _s0Calc.S0EnergyScaleParam.ShiftNum,
                                _s0Calc.S0EnergyScaleParam.Offset,
                                _s0Calc.S0EnergyDotPos,
                                _s0Calc.S0EnergyMinDigits,
                                _sumEnergyChannel).ToArray(),
                cmdStrList, XC4CpuCmdList.cmdSet);
                _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam
                {
                    LineIndex = var.Line,
                    DotPosition = _s0Calc.S0EnergyDotPos,
                    MinDigits = _s0Calc.S0EnergyMinDigits
                });
            }
            var = _displayType.GetVariable(MeasuredVariableType.CO2);
            if (var != null)
            {
                // CO2 is shown from the sum energy channel, with CO2-specific scaling applied to
                // that energy.
                XC4ParamConverter.XC4ParamListToSetCmdList(
                    XC4UserParamBuilder.NumDisplayParamSettings(var.Line,
                                _s0Calc.S0CO2ScaleParam.ScaleFactor,
                                _s0Calc.S0CO2ScaleParam.ShiftNum,
                                _s0Calc.S0CO2ScaleParam.Offset,
                                _s0Calc.S0CO2DotPos,
                                _s0Calc.S0CO2MinDigits,
                                _sumEnergyChannel).ToArray(),
                cmdStrList, XC4CpuCmdList.cmdSet);
                _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam
                {
                    LineIndex = var.Line,
                    DotPosition = _s0Calc.S0CO2DotPos,
                    MinDigits = _s0Calc.S0CO2MinDigits
                });
            }
            if (_dispVarEnergyOfTime != null)
            {
                // Energy of time is the only display line read from _edayChannel.
                XC4ParamConverter.XC4ParamListToSetCmdList(
                    XC4UserParamBuilder.NumDisplayParamSettings(_dispVarEnergyOfTime.Line,
                                _s0Calc.S0EdayScaleParam.ScaleFactor,
                                _s0Calc.S0EdayScaleParam.ShiftNum,
                                _s0Calc.S0EdayScaleParam.Offset,
                                _s0Calc.S0EdayDotPos,
                                _s0Calc.S0EdayMinDigits,
                                _edayChannel).ToArray(),
                cmdStrList, XC4CpuCmdList.cmdSet);
                _wizardData.ReflNumDispParams.Add(new ReflectionNumDispParam
                {
                    LineIndex = _dispVarEnergyOfTime.Line,
                    DotPosition = _s0Calc.S0EdayDotPos,
                    MinDigits = _s0Calc.S0EdayMinDigits
                });
            }

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdStrList));
        }

    }
}
