/*
 * Builds the commands that switch on the XC4's S0 pulse simulator, timed as if the plant delivered
 * its peak power. Generate clears CmdList and emits one batch, taking the high and low pulse
 * phases from S0SimFreqCalc, which is fed the S0 pulse rate and the peak power in kW, and passing
 * S0_DELAY as the delay argument. Unlike the other generators, the constructor does not assign
 * XC4UserParamBuilderV2.UserParams.
 */
namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    using SolarDisplayConfigurator.ConfigBuilder.Calc;
    using System;
    using System.Collections.Generic;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.CmdInterface.CPU;
    using DALNOVAN.Config.Builder;
    using DALNOVAN.IO;

    internal class XC4S0SimSettingsV2 : IXC4SettingsGenerator
    {
        private const Int32 S0_INDEX = 0;
        private const Int32 S0_DELAY = 1000;
        /// <summary>
        /// Share of peak power to simulate; 1 means pulses at the rate for full peak power.
        /// </summary>
        private const Double PEAK_POWER_RATE = 1;
        /// <summary>
        /// Share of each period spent high; 0.5 gives equal high and low phases.
        /// </summary>
        private const Double SIGNAL_HIGH_RATE = 0.5;
        private WizardData _wizardData;
        private XC4UserParamHandlerV2 _userParams;
        private List<ComSourceItem> _cmdList;

        public XC4S0SimSettingsV2(WizardData wizardData, XC4UserParamHandlerV2 userParams)
        {
            if (wizardData == null) { throw new ArgumentNullException("wizardData"); }
            if (userParams == null) { throw new ArgumentNullException("userParams"); }
            this._wizardData = wizardData;
            this._userParams = userParams;
            this._cmdList = new List<ComSourceItem>();
        }

        public List<ComSourceItem> CmdList
        {
            get { return this._cmdList; }
        }

        public void Generate()
        {
            this._cmdList.Clear();
            this.GenerateS0SimSettings();
        }

        private void GenerateS0SimSettings()
        {
            S0SimFreqCalc s0simCalc = this.CalcS0SimFreq();
            List<XC4Parameter> xc4ParameterList = new List<XC4Parameter>();
            List<String> strList = new List<String>();
            XC4ParamConverter.XC4ParamListToSetCmdList(xc4ParameterList.ToArray(), strList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.S0SimSettings(true, S0_DELAY, s0simCalc.LowPhase100us, s0simCalc.HighPhase100us).ToArray(), strList, XC4CpuCmdList.cmdSet);
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(strList));
        }

        /// <summary>
        /// Throws ArgumentNullException when the S0 or plant parameters are missing. Example: a
        /// peak power of 10 kW and a pulse rate of 1000 give a high phase of 1800 and a low phase
        /// of 1800, a 0.36 s period split evenly.
        /// </summary>
        private S0SimFreqCalc CalcS0SimFreq()
        {
            if (this._wizardData.S0Parameter == null) { throw new ArgumentNullException("_wizardData.S0Parameter"); }
            if (this._wizardData.PlantParameter == null) { throw new ArgumentNullException("_wizardData.PlantParameter"); }
            S0SimFreqCalc calc = new S0SimFreqCalc()
            {
                PulseRate = this._wizardData.S0Parameter.PulseRate,
                PeakPowerkW = this._wizardData.PlantParameter.PeakPower * DALNOVAN.Calc.GeneralCalculator.PowerTokWFactor(this._wizardData.PlantParameter.PeakPowerUnit),
                PeakPowerRate = PEAK_POWER_RATE,
                SignalHighRate = SIGNAL_HIGH_RATE,
            };
            calc.Calc();
            return calc;
        }
    }
}
