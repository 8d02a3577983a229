namespace DALNOVAN.Settings.Builder
{
    using System;
    using System.Collections.Generic;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.IO;

    /// <summary>
    /// Generates commands to read Eth params.
    /// </summary>
    internal class ReadEthNetworkParamsGen : IXC4SettingsGenerator
    {
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        /// <summary>
        /// Initializes a new instance of the ReadEthNetworkParamsGen class.
        /// </summary>
        /// <param name="ethParams">ETH parameters.</param>
        public ReadEthNetworkParamsGen(EthModuleParamHandler ethParams)
        {
            if (ethParams == null)
            {
                throw new ArgumentNullException("ethParams");
            }

            this.EthParams = ethParams;

        }

        /// <summary>
        /// The ETH parameter class.
        /// </summary> 
        public EthModuleParamHandler EthParams
        {
            get;
            private set;
        }

        /// <summary>
        /// The commandlist for this generator.
        /// </summary>
        public List<ComSourceItem> CmdList
        {
            get
            {
                return _cmdList;
            }
        }

        /// <summary>
        /// Generate the read parameter list.
        /// </summary>
        public void Generate()
        {
            // clear command list
            _cmdList.Clear();

            // system parameters
            System.Collections.Generic.List<XC4Parameter> systemParameterList = new System.Collections.Generic.List<XC4Parameter>();
            foreach (EthModuleParamHandler.SystemParams param in Enum.GetValues(typeof(EthModuleParamHandler.SystemParams)))
            {
                // SavedEnergy is skipped, so every other system parameter is read and this one is
                // not.
                if (param != EthModuleParamHandler.SystemParams.SavedEnergy)
                    systemParameterList.Add(EthParams.GetSystemParams(param));
            }
            System.Collections.Generic.List<string> systemCmdList = new System.Collections.Generic.List<string>();
            // System parameters become get commands on the ETH command set.
            XC4ParamConverter.XC4ParamListToGetCmdList(systemParameterList, systemCmdList, XC4EthCmdList.cmdGet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(systemCmdList));

        }
    }
}
