/*
 * Builds the command list for a brightness test on a V1 CPU. It first queues get commands that
 * read the current auto mode, default, maximum and minimum intensity. Then it queues set commands
 * that switch auto mode off and set default intensity to Intensity. All parameter names come from
 * the user parameter handler given to the constructor. Intensity starts at 0, so it should be set
 * before Generate.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.CmdInterface;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    class BrightnessTestParamsGenV1 : IXC4SettingsGenerator
    {
        public BrightnessTestParamsGenV1(XC4UserParamHandlerV1 cpuUserParams)
        {
            if (cpuUserParams == null)
            {
                throw new ArgumentNullException("cpuUserParams");
            }
            CpuUserParams = cpuUserParams;
        }

        #region Properties
        public XC4UserParamHandlerV1 CpuUserParams { get; private set; }

        int _intensity;
        /// <summary>
        /// Gets or sets the intensity
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">if value lt 0 or gt 255</exception>
        public int Intensity
        {
            get
            {
                return _intensity;
            }
            set
            {
                // Valid values are 0 to 255 inclusive, one byte: 255 is accepted and 256 throws.
                if (value < 0 || value > 0xff)
                {
                    throw new ArgumentOutOfRangeException("intensity");
                }
                _intensity = value;
            }
        }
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

            // The reads are queued before the sets. In the sent list, the current values are
            // therefore queried before the test overwrites them.
            GenerateGetCurrentBrightnessCmds();
            GenerateBrightnessTestCmds();
        }

        private void GenerateGetCurrentBrightnessCmds()
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            List<string> cmdList = new List<string>();

            // auto mode
            XC4Parameter getBrightnessParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandlerV1.BrightnessParams.AutoMode);
            paramList.Add(getBrightnessParam);
            // default intensity
            getBrightnessParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandlerV1.BrightnessParams.DefIntensity);
            paramList.Add(getBrightnessParam);
            // max. intensity
            getBrightnessParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandlerV1.BrightnessParams.MaxIntensity);
            paramList.Add(getBrightnessParam);
            // min. intensity
            getBrightnessParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandlerV1.BrightnessParams.MinIntensity);
            paramList.Add(getBrightnessParam);

            // The four parameters are turned into get command text in the order they were added.
            XC4ParamConverter.XC4ParamListToGetCmdList(paramList, cmdList, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void GenerateBrightnessTestCmds()
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            List<string> cmdList = new List<string>();

            // auto mode
            XC4Parameter BrightnessParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandlerV1.BrightnessParams.AutoMode);
            // Only the name of the handler's parameter is reused. The value is the literal text
            // "false".
            paramList.Add(new XC4Parameter(BrightnessParam.Name, "false"));
            // default intensity
            BrightnessParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandlerV1.BrightnessParams.DefIntensity);
            // The value is Intensity in decimal text, so 128 is sent as "128".
            paramList.Add(new XC4Parameter(BrightnessParam.Name, Intensity.ToString()));

            // The set conversion takes an array, while the get conversion above takes the list
            // itself.
            XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), cmdList, XC4CpuCmdList.cmdSet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
        #endregion
    }
}
