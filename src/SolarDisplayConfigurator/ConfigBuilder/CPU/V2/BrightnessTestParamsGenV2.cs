/*
 * Produces commands for a brightness test on the display CPU. It first reads the automatic mode
 * and the default, maximum and minimum intensity, then turns automatic mode off and writes
 * Intensity as the default intensity. Generate clears the list and runs both steps in that order,
 * so the GET commands sit ahead of the SET commands in CmdList. Intensity should be set before
 * Generate, since it stays 0 otherwise.
 */
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    /// <summary>
    /// Erzeugt Kommandos um Helligkeit im Display einzustellen
    /// </summary>
    internal class BrightnessTestParamsGenV2 : IXC4SettingsGenerator
    {
        /// <summary>
        /// Kept within 0 to 255 by the Intensity setter; 0 until assigned.
        /// </summary>
        private int _intensity;
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="cpuUserParams"></param>
        public BrightnessTestParamsGenV2(XC4UserParamHandlerV2 cpuUserParams)
        {
            if (cpuUserParams == null)
            {
                throw new System.ArgumentNullException(nameof(cpuUserParams));
            }

            CpuUserParams = cpuUserParams;
        }

        public XC4UserParamHandlerV2 CpuUserParams { get; private set; }

        public int Intensity
        {
            get { return _intensity; }
            set
            {
                // Both bounds are inclusive: 0 and 255 pass, while -1 or 256 throws.
                if (value < 0 || value > 255)
                {
                    throw new System.ArgumentOutOfRangeException("intensity");
                }

                _intensity = value;
            }
        }

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        public void Generate()
        {
            _cmdList.Clear();

            GenerateGetCurrentBrightnessCmds();
            GenerateBrightnessTestCmds();
        }

        /// <summary>
        /// Kommandos um aktuell gültige Werte für Helligkeit abzufragen
        /// kann sich im Verlauf einer Konfiguration ändern
        /// </summary>
        private void GenerateGetCurrentBrightnessCmds()
        {
            List<XC4Parameter> getParams = new List<XC4Parameter>();

            XC4Parameter getParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.AutoMode);
            getParams.Add(getParam);
            getParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.DefIntensity);
            getParams.Add(getParam);
            getParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.MaxIntensity);
            getParams.Add(getParam);
            getParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.MinIntensity);
            getParams.Add(getParam);
            
            List<string> getCmds = new List<string>();
            // Each of the four parameters becomes one GET command string built with cmdGet, in the
            // order they were added.
            XC4ParamConverter.XC4ParamListToGetCmdList(getParams, getCmds, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(getCmds));
        }

        private void GenerateBrightnessTestCmds()
        {
            List<XC4Parameter> brightnessTestParams = new List<XC4Parameter>();

            XC4Parameter param = CpuUserParams.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.AutoMode);
            // New parameters take only the name from the handler and carry the test values.
            // Example: Intensity 128 gives AutoMode = "false" and DefIntensity = "128".
            brightnessTestParams.Add(new XC4Parameter(param.Name, "false"));
            param = CpuUserParams.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.DefIntensity);
            brightnessTestParams.Add(new XC4Parameter(param.Name, Intensity.ToString()));

            List<string> brightnessTestCmds = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(brightnessTestParams.ToArray(), brightnessTestCmds, XC4CpuCmdList.cmdSet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(brightnessTestCmds));
        }
    }
}
