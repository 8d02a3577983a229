namespace DALNOVAN.Settings.Builder
{
    using System.Collections.Generic;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.IO;

    /// <summary>
    /// Generates commands to read ETH version.
    /// </summary>
    internal class ReadEthVersionGen : IXC4SettingsGenerator
    {
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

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

            GenerateReadVersion();
        }

        private void GenerateReadVersion()
        {
            // Same as the CPU version read, but on the ETH command set.
            string versionCmd = XC4EthCmdList.cmdVersion.Format();
            _cmdList.Add(ComSourceItemBuilder.Item(versionCmd));
        }
    }
}
