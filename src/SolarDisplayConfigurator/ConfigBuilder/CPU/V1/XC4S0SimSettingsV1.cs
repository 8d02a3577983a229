/*
 * Turns on pulse simulation for S0 input 0 and sends its timing as CPU set commands. Generate
 * clears _cmdList, and the timing is then computed from the wizard's pulse rate and the peak power
 * in kW. The enable command is emitted before the simulation settings command.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using DALNOVAN.CmdInterface.CPU;
using SolarDisplayConfigurator.ConfigBuilder.Calc;
using DALNOVAN.Calc;
using DALNOVAN.CmdInterface;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    internal class XC4S0SimSettingsV1 : IXC4SettingsGenerator
    {
        /// <summary>
        /// S0_INDEX picks the input that gets simulated; S0_DELAY is passed unchanged as the delay
        /// argument of S0SimSettings.
        /// </summary>
        const int S0_INDEX = 0;
        const int S0_DELAY = 1000;

        /// <summary>
        /// Fixed inputs to S0SimFreqCalc, passed as its PeakPowerRate and SignalHighRate.
        /// </summary>
        const int PEAK_POWER_RATE = 1;
        const double SIGNAL_HIGH_RATE = 0.5;

        WizardData _wizardData;
        XC4UserParamHandlerV1 _userParams;
        List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public XC4S0SimSettingsV1(WizardData wizardData, XC4UserParamHandlerV1 userParams)
        {
            if (wizardData == null)
                throw new ArgumentNullException("wizardData");
            if (userParams == null)
                throw new ArgumentNullException("userParams");
            _wizardData = wizardData;
            _userParams = userParams;
        }

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        public void Generate()
        {
            _cmdList.Clear();
            GenerateS0SimSettings();
        }


        /// <summary>
        /// Set settings of S0 simulation.
        /// </summary>
        private void GenerateS0SimSettings()
        {
            // The low and high phase lengths are in units of 100 µs, as their names say, and are
            // passed unchanged to S0SimSettings.
            S0SimFreqCalc freqCalc = CalcS0SimFreq();
            List<XC4Parameter> xc4paramList = new List<XC4Parameter>();
            List<string> cmdList = new List<string>();

            XC4Parameter param = _userParams.GetS0Param(XC4UserParamHandlerV1.S0ChParams.SimEnable, S0_INDEX);
            param.Value = XC4UserParamValues.EncodeBool(true);
            xc4paramList.Add(param);
            XC4ParamConverter.XC4ParamListToSetCmdList(xc4paramList.ToArray(), cmdList, XC4CpuCmdList.cmdSet);

            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.S0SimSettings(true, S0_DELAY,
                freqCalc.LowPhase100us, freqCalc.HighPhase100us).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }


        /// <summary>
        /// Calculate the Frequncy settings for S0 simulation.
        /// </summary>
        /// <returns>Calculated Frequency settings.</returns>
        private S0SimFreqCalc CalcS0SimFreq()
        {
            // Both parameter blocks are checked before use, so a wizard without S0 or plant data
            // throws ArgumentNullException, and no commands are added to _cmdList.
            if (_wizardData.S0Parameter == null)
                throw new ArgumentNullException("_wizardData.S0Parameter");
            if (_wizardData.PlantParameter == null)
                throw new ArgumentNullException("_wizardData.PlantParameter");

            S0SimFreqCalc freqCalc = new S0SimFreqCalc();
            freqCalc.PulseRate = _wizardData.S0Parameter.PulseRate;
            freqCalc.PeakPowerkW = _wizardData.PlantParameter.PeakPower * GeneralCalculator.PowerTokWFactor(
                _wizardData.PlantParameter.PeakPowerUnit);
            freqCalc.PeakPowerRate = PEAK_POWER_RATE;
            freqCalc.SignalHighRate = SIGNAL_HIGH_RATE;
            freqCalc.Calc();
            return freqCalc;
        }
    }
}
