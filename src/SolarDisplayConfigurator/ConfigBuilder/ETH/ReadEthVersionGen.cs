using System.Collections.Generic;

using DALNOVAN.IO;
using DALNOVAN;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Builder;


namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    /// Generates commands to read Ethernet module version from DALNOVAN device
    ///
    /// Generator is only used to read parameters from device.
    /// </summary>
    internal class ReadEthVersionGen : IXC4SettingsGenerator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ReadEthVersionGen()
        {
        }


        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();
        /// <summary>
        /// Returns generated command list. Valid after call to Generate.
        /// </summary>
        public List<ComSourceItem> CmdList { get { return _cmdList; } }


        /// <summary>
        /// Generates commands to read Ethernet module version from DALNOVAN device
        /// </summary>
        public void Generate()
        {
            // The list is cleared first, so repeated calls always leave exactly one version
            // command in it.
            _cmdList.Clear();
            GenerateReadVersion();
        }

        private void GenerateReadVersion()
        {
            // The version command has no arguments, so it is formatted once with no values.
            var rawCmd = XC4EthCmdList.cmdVersion.Format();
            _cmdList.Add(ComSourceItemBuilder.Item(rawCmd));
        }
    }
}
