/*
 * Reads only the CPU version string. It supplies a version-only CPU read generator and asks for no
 * Ethernet parameters. After the read, it scans the CPU command results for the version reply and
 * parses that reply into CpuVersion. No virtual display parameters are used, and CpuVersion stays
 * empty if no version reply arrives.
 */
using System.Resources;

using DALNOVAN.Config.Builder;
using DALNOVAN.Evaluation;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.CmdInterface.ETH;

using SolarDisplayConfigurator.ConfigBuilder.CPU;

namespace SolarDisplayConfigurator.Communication
{
    internal class VersionRequester : XC4ParamRequester
    {
        #region Property
        public string CpuVersion { get; private set; }
        public string EthVersion { get; private set; }
        #endregion


        #region Constructor
        public VersionRequester(ResourceManager rmMessage)
            : base(rmMessage)
        {
            // With this null, the base GetVirtualDisplayParams does nothing even for a virtual
            // display.
            VirtualDispParams = null; // No VirtualParam
            CpuVersion = "";    // not detected
        }
        #endregion

        #region Private Methods
        protected override IXC4SettingsGenerator GetCpuParamsToReadGen()
        {
            ReadCpuVersionGen readVerGen = new ReadCpuVersionGen();
            return readVerGen;
        }

        protected override IXC4SettingsGenerator GetEthParamsToReadGen()
        {
            return null;    // No Ethernet communication
        }

        protected override bool ProcessReadedParams()
        {
            bool retVal = true;

            if (!ParseCpuVersion()) { retVal = false; }

            return retVal;
        }

        /// <summary>
        /// Keeps the last version reply if several are present and returns false when none arrived;
        /// CpuVersion takes the parser's value even when parsing fails.
        /// </summary>
        private bool ParseCpuVersion()
        {
            // The result list is set only by a successful base read, so calling this before one
            // throws.
            if (_readCpuCommandsResult == null)
            { throw new System.InvalidOperationException("readCpuCommandsResult == null"); }

            XC4ReadParam verResponse = null;

            foreach (XC4ReadParam resItem in _readCpuCommandsResult)
            {
                if (resItem.ReadCmd == XC4CpuCmdList.cmdVersion.Name)
                {
                    verResponse = resItem;
                }
            }

            if (verResponse == null) { return false; }

            XC4VersionParser verParser = new XC4VersionParser();
            bool retVal = verParser.ParseCpuVer(verResponse.Value);

            CpuVersion = verParser.VersionCpu;
            return retVal;
        }

        /// <summary>
        /// Takes the last Ethernet version reply as it is, without parsing, and returns false if
        /// none arrived.
        /// </summary>
        private bool ParseEthVersion()
        {
            if (_readEthCommandsResult == null)
            { throw new System.InvalidOperationException("readEthCommandsResult == null"); }

            XC4ReadParam verResponse = null;

            foreach (XC4ReadParam resItem in _readEthCommandsResult)
            {
                if (resItem.ReadCmd == XC4EthCmdList.cmdVersion.Name)
                {
                    verResponse = resItem;
                }
            }

            if (verResponse == null) { return false; }
            EthVersion = verResponse.Value;
            return true;
        }
        #endregion
    }
}
