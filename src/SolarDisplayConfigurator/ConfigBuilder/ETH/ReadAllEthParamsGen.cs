using System;
using System.Collections.Generic;

using DALNOVAN.IO;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Builder;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Generates all commands to read Ethernet parameters from DALNOVAN device
    /// 
    /// Generator is only used to read parameters from device.
    /// </summary>
    internal class ReadAllEthParamsGen : IXC4SettingsGenerator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ethUserParams">Ethernet module parameter handler</param>
        /// <exception cref="System.ArgumentNullException">Thrown if ethUserParams is null</exception>
        public ReadAllEthParamsGen(EthModuleParamHandler ethUserParams)
        {
            // A null handler is rejected here so Generate can use EthUserParams without checking
            // it.
            if (ethUserParams == null)
            {
                throw new System.ArgumentNullException("ethUserParams");
            }

            EthUserParams = ethUserParams;
        }

        
        /// <summary>
        /// Paramter configuration handler
        /// </summary>
        public EthModuleParamHandler EthUserParams { get; private set; }

        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();
        /// <summary>
        /// Returns generated command list. Valid after call to Generate.
        /// </summary>
        public List<ComSourceItem> CmdList { get { return _cmdList; } }

        
        /// <summary>
        /// Generates all commands to read Ethernet parameters from DALNOVAN device
        /// </summary>
        public void Generate()
        {
            // The list is cleared first, so repeated calls do not add commands twice.
            _cmdList.Clear();

            //Collect/serialize the whole parameter list
            List<XC4Parameter> paramList = new List<XC4Parameter>(EthUserParams.GetAllParameter());

            //Convert to command list
            List<string> rawCmdList = new List<string>();
            // Every parameter the handler knows is turned into a get command, including
            // SavedEnergy, unlike the network-only generator.
            XC4ParamConverter.XC4ParamListToGetCmdList(paramList, rawCmdList, XC4EthCmdList.cmdGet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(rawCmdList));
        }
    }
}
