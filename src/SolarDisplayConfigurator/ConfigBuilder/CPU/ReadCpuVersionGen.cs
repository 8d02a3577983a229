/*
 * Produces a one-item command list that asks the CPU for its version. Generate clears the list and
 * adds the formatted version command, so repeated calls always leave exactly one item.
 */
using System.Collections.Generic;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.IO;
using DALNOVAN.Config.Builder;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU
{
    class ReadCpuVersionGen : IXC4SettingsGenerator
    {
        public ReadCpuVersionGen()
        {
        }

        #region Properties
        public List<ComSourceItem> CmdList
        {
            get
            {
                return _cmdList;
            }
        }
        #endregion

        #region Private
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();
        #endregion

        #region IXC4SettingsGenerator Members
        public void Generate()
        {
            _cmdList.Clear();

            GenerateReadVersion();
        }

        private void GenerateReadVersion()
        {
            // The version command takes no parameters here; Format gives its command text.
            string buf = XC4CpuCmdList.cmdVersion.Format();
            _cmdList.Add(ComSourceItemBuilder.Item(buf));
        }
        #endregion
    }
}
