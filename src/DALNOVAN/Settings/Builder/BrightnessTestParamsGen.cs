/*
 * Produces a CPU command list for a brightness test. It first adds get-commands that query the
 * current brightness settings, then set-commands that turn automatic mode off and apply a chosen
 * intensity. Parameter names come from the XC4UserParamHandler passed to the constructor. Generate
 * rebuilds CmdList from empty on every call, so Intensity must be set before Generate runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO;

namespace DALNOVAN.Settings.Builder
{
    class BrightnessTestParamsGen : IXC4SettingsGenerator
    {
        private int _intensity;
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public BrightnessTestParamsGen(XC4UserParamHandler cpuUserParams)
        {
            if (cpuUserParams == null)
            {
                throw new ArgumentNullException("cpuUserParams");
            }
            CpuUserParams = cpuUserParams;
        }

        public XC4UserParamHandler CpuUserParams { get; private set; }


        public int Intensity
        {
            get { return _intensity; }
            set 
            {
                // Only values from 0 to 255 are accepted, and a generator whose Intensity was
                // never set tests at 0.
                if (value < 0 || value > 255)
                {
                    throw new ArgumentOutOfRangeException("intensity");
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
            // Clearing first keeps repeated calls from stacking commands. The get-commands are
            // appended before the set-commands, so AutoMode, the default intensity and the
            // intensity limits are queried before they are changed.
            _cmdList.Clear();

            GenerateGetCurrentBrightnessCmds();
            GenerateBrightnessTestCmds();
        }

        private void GenerateGetCurrentBrightnessCmds()
        {
            var paramList = new List<XC4Parameter>();
            var cmdStrList = new List<string>();

            XC4Parameter tempParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandler.BrightnessParams.AutoMode);
            paramList.Add(tempParam);
            tempParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandler.BrightnessParams.DefIntensity);
            paramList.Add(tempParam);
            tempParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandler.BrightnessParams.MaxIntensity);
            paramList.Add(tempParam);
            tempParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandler.BrightnessParams.MinIntensity);
            paramList.Add(tempParam);

            XC4ParamConverter.XC4ParamListToGetCmdList(paramList, cmdStrList, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdStrList));
        }

        private void GenerateBrightnessTestCmds()
        {
            var paramList = new List<XC4Parameter>();
            var cmdStrList = new List<string>();

            XC4Parameter tempParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandler.BrightnessParams.AutoMode);

            // The new parameters reuse only the names of the handler's entries. AutoMode is forced
            // to "false" and DefIntensity to Intensity as decimal text, so 128 becomes "128".
            paramList.Add(new XC4Parameter(tempParam.Name, "false"));
            tempParam = CpuUserParams.GetBrightnessParam(XC4UserParamHandler.BrightnessParams.DefIntensity);
            paramList.Add(new XC4Parameter(tempParam.Name, Intensity.ToString()));

            XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), cmdStrList, XC4CpuCmdList.cmdSet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdStrList));
        }
    }

}
