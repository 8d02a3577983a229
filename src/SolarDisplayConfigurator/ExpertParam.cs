/*
 * Carries expert-mode settings: a config file name, manual and config command lists for the CPU
 * and Ethernet targets, and two flags that start false; the constructor leaves every list null.
 */
using System.Collections.Generic;

namespace SolarDisplayConfigurator
{
    public class ExpertParam
    {
        public string ConfigFile { get; set; }

        public List<string> ManualCpuCmdList { get; set; }

        public List<string> ManualEthCmdList { get; set; }

        public List<string> ConfigCpuCmdList { get; set; }

        public List<string> ConfigEthCmdList { get; set; }

        public bool ManualConfig { get; set; }

        public bool Access { get; set; }

        public ExpertParam()
        {
            ManualConfig = false;
            Access = false;
        }
    }
}
