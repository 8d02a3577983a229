namespace DALNOVAN.Settings.Builder
{
    using System.Collections.Generic;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.IO;

    /// <summary>
    /// Generates commands to read CPU version.
    /// </summary>
    internal class ReadCpuVersionGen : IXC4SettingsGenerator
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
            // A single version command with no parameters is queued on the CPU command set.
            string versionCmd = XC4CpuCmdList.cmdVersion.Format();
            _cmdList.Add(ComSourceItemBuilder.Item(versionCmd));
        }
    }
}
