using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

using DALNOVAN.CmdInterface;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Class to create the EthSource for PelmetoEthSimulator (Simulator).
    /// 
    /// Use the Features of a DALNOVAN.
    /// </summary>
    class PelmetoEthSimulatorSource : XC4EthSourceBuilder
    {
        #region Constructor

        /// <summary>
        /// Class to create the EthSource for PelmetoEthSimulator (Simulator).
        /// </summary>
        public PelmetoEthSimulatorSource(EthModuleParamHandler ethModuleParams)
          : base(ethModuleParams)
        {
        }
#endregion

        #region public Methods

        /// <summary>
        /// Add the parameters of an Inverter to use the PelmetoEthSimulator.
        /// </summary>
        public override void AddInverter(EthInverterParam invParam)
        { 
            // The base is not called and invParam is ignored, so even a null or mismatched param
            // is accepted here. The only effect is resetting LastUsedSource to -1.
            this.LastUsedSource = -1;
        }

        /// <summary>
        /// Always false for the simulator, so the energy observer is never enabled.
        /// </summary>
        public override bool EnableEnergyObserver
        {
            get { return false; }
        }

        public override int LastUsedSource { get; protected set; }

        /// <summary>
        /// Always reports one inverter, however many times AddInverter is called.
        /// </summary>
        public override int InverterCount()
        {
            return 1;
        }

        /// <summary>
        /// Returns a new, empty list on each call, so the simulator contributes no parameters.
        /// </summary>
        public override List<XC4Parameter> GetParams()
        {
            return new List<XC4Parameter>();
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Only the simulator protocol with the EthSim network protocol gets a name. The exception
        /// text names another source.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.S0)
                throw new ArgumentException("invParam.SolarProtocol");
            if (invParam.NetProtocol == NetworkProtocolType.EthSim)
                return "Pelmeto_eth_simulator";
            throw new NotImplementedException("PelmetoEthV1 NetProtocol");
        }
        #endregion
    }
}
