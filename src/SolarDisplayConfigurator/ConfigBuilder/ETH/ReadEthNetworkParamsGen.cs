using System;
using System.Collections.Generic;

using DALNOVAN.IO;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Builder;


namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Generates all commands to read Ethernet network parameters from DALNOVAN device
    /// 
    /// Generator is only used to read parameters from device.
    /// </summary>
    internal class ReadEthNetworkParamsGen : IXC4SettingsGenerator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ethParams">Ethernet module parameter handler</param>
        /// <exception cref="System.ArgumentNullException">Thrown if ethParams is null</exception>
        public ReadEthNetworkParamsGen(EthModuleParamHandler ethParams)
        {
            // A null handler is rejected here so Generate can use EthParams without checking it.
            if (ethParams == null)
            {
                throw new System.ArgumentNullException("ethParams");
            }

            EthParams = ethParams;
        }


        /// <summary>
        /// Ethernet module parameter handler
        /// </summary>
        public EthModuleParamHandler EthParams { get; private set; }


        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();
        /// <summary>
        /// Returns generated command list. Valid after call to Generate.
        /// </summary>
        public List<ComSourceItem> CmdList { get { return _cmdList; } }

        
        /// <summary>
        /// Generates all commands to read Ethernet network parameters from DALNOVAN device
        /// </summary>
        public void Generate()
        {
            // The list is cleared first, so calling Generate twice gives one set of commands and
            // not two.
            _cmdList.Clear();

            //Collect all "network" params from Ethernet module for current XC components.
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            // Every value of the SystemParams enum is visited, so a new member added there is read
            // back without any change here.
            foreach (EthModuleParamHandler.SystemParams sys in Enum.GetValues(typeof(EthModuleParamHandler.SystemParams)))
            {
                if (sys == EthModuleParamHandler.SystemParams.SavedEnergy)
                {
                    // SavedEnergy is the only system parameter that is left out of the read-back.
                    continue;                                                       //Do not read SavedEnergy
                }
                paramList.Add(EthParams.GetSystemParams(sys));
            }

            //Convert to command list
            List<string> rawCmdList = new List<string>();
            // Each parameter becomes one raw get command built on cmdGet; an empty parameter list
            // gives an empty command list.
            XC4ParamConverter.XC4ParamListToGetCmdList(paramList, rawCmdList, XC4EthCmdList.cmdGet);
            // The raw strings are wrapped as ComSourceItem entries and keep the same order as
            // paramList.
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(rawCmdList));
        }
    }
}
