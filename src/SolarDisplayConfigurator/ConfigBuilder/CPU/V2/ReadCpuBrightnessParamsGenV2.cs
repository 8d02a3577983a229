/*
 * Builds GET commands for every brightness parameter of the CPU. Generate clears the list, asks
 * the user handler for each BrightnessParams member and converts them with cmdGet. Because it
 * walks the enum itself, a member added to that enum is read without changes here.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    /// <summary>
    /// Erzeugt Kommandos um Helligkeitsparameter einer DALNOVAN000-CPU abzufragen
    /// </summary>
    internal class ReadCpuBrightnessParamsGenV2 : IXC4SettingsGenerator
    {
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="cpuUserParams"></param>
        public ReadCpuBrightnessParamsGenV2(XC4UserParamHandlerV2 cpuUserParams)
        {
            if (cpuUserParams == null)
            {
                throw new ArgumentNullException(nameof(cpuUserParams));
            }

            CpuUserParams = cpuUserParams;
        }

        public XC4UserParamHandlerV2 CpuUserParams { get; private set; }

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        /// <summary>
        /// Kommandos erzeugen
        /// </summary>
        public void Generate()
        {
            _cmdList.Clear();

            List<XC4Parameter> paramList = new List<XC4Parameter>();
            // Enum.GetValues returns the members sorted by numeric value, which fixes the command
            // order at one command per member.
            foreach (XC4UserParamHandlerV2.BrightnessParams param in Enum.GetValues(typeof(XC4UserParamHandlerV2.BrightnessParams)))
            {
                paramList.Add(CpuUserParams.GetBrightnessParam(param));
            }

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToGetCmdList(paramList, cmdList, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
    }
}
