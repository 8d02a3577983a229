/*
 * Reads only the CPU version string from a display. It supplies a version-only CPU generator, no
 * Ethernet generator and no virtual parameters. After the base DoRequest has stored the responses,
 * ProcessReadedParams finds the version response among the unmatched CPU responses and parses it
 * into CpuVersion.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.IO.Ports;

using DALNOVAN.IO;
using DALNOVAN.Settings.Builder;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO.Evaluation;

namespace SolarDisplayConfigurator
{
    internal class VersionRequester : XC4ParamRequester
    {
        #region Properties
        
        public string CpuVersion { get; private set; }
        public string EthVersion { get; private set; }

        #endregion //*** Properties ***

        #region Methods
        
        public VersionRequester(ResourceManager rmMessage)
            : base(rmMessage)
        {
            // With no virtual parameters, the base GetVirtualDisplayParams fills nothing even for
            // a virtual device.
            VirtualDispParams = null;
            // Stays empty if no version response is found.
            CpuVersion = "";
        }

        protected override IXC4SettingsGenerator GetCpuParamsToReadGen()
        {
            return new ReadCpuVersionGen();
        }
        protected override IXC4SettingsGenerator GetEthParamsToReadGen()
        {
            return null;
        }

        protected override bool ProcessReadedParams()
        {
            bool result = true;
            if (!ParseCpuVersion()) { result = false; }
            return result;
        }

        /// <summary>
        /// Throws if called before a successful request has stored the response list. If several
        /// version responses exist, the last one wins. CpuVersion takes the parser's value even
        /// when parsing reports failure.
        /// </summary>
        private bool ParseCpuVersion()
        {
            if (_readCpuCommandsResult == null)
            {
                throw new InvalidOperationException("readCpuCommandsResult == null");
            }

            XC4ReadParam versionParam = null;
            foreach (XC4ReadParam rp in _readCpuCommandsResult)
            {
                if (rp.ReadCmd == XC4CpuCmdList.cmdVersion.Name)
                {
                    versionParam = rp;
                }
            }

            if (versionParam == null)
            {
                return false;
            }

            XC4VersionParser versionParser = new XC4VersionParser();
            bool evalResult = versionParser.ParseCpuVer(versionParam.Value);
            CpuVersion = versionParser.VersionCpu;

            return evalResult;
        }
        /// <summary>
        /// Same search over the Ethernet responses, but the raw response value becomes EthVersion
        /// without parsing.
        /// </summary>
        private bool ParseEthVersion()
        {
            if (_readEthCommandsResult == null)
            {
                throw new InvalidOperationException("readEthCommandsResult == null");
            }

            XC4ReadParam versionParam = null;
            foreach (XC4ReadParam rp in _readEthCommandsResult)
            {
                if (rp.ReadCmd == XC4EthCmdList.cmdVersion.Name)
                {
                    versionParam = rp;
                }
            }

            if (versionParam == null)
            {
                return false;
            }

            EthVersion = versionParam.Value;

            return true;
        }

        #endregion //*** Methods ***
    }
}
