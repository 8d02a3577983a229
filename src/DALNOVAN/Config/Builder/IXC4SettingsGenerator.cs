using System.Collections.Generic;
using DALNOVAN.IO;

namespace DALNOVAN.Config.Builder
{
    public interface IXC4SettingsGenerator
    {
        /// <summary>
        /// Filled by Generate(); read it only after Generate() has run.
        /// </summary>
        List<ComSourceItem> CmdList { get; }

        /// <summary>
        /// convert settings into a list of commands for the serial interface
        /// </summary>
        void Generate();
    }
}
