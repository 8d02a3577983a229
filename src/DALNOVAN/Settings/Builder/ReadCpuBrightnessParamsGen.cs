namespace DALNOVAN.Settings.Builder
{
    using System;
    using System.Collections.Generic;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.IO;

    /// <summary>
    /// Generates commands to read CPU brightness parameters.
    /// </summary>
    internal class ReadCpuBrightnessParamsGen : IXC4SettingsGenerator
    {
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        /// <summary>
        /// Initializes a new instance of the ReadCpuBrightnessParamsGen class.
        /// </summary>
        /// <param name="cpuUserParams">DALNOVAN user parameters.</param>
        public ReadCpuBrightnessParamsGen(XC4UserParamHandler cpuUserParams)
        {
            // Fails at construction so that Generate never meets a null handler.
            if (cpuUserParams == null)
            {
                throw new ArgumentNullException("cpuUserParams");
            }

            this.CpuUserParams = cpuUserParams;
        }

        /// <summary>
        /// The DALNOVAN user parameter class.
        /// </summary> 
        public XC4UserParamHandler CpuUserParams
        {
            get;
            private set;
        }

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

            // user parameters
            System.Collections.Generic.List<XC4Parameter> userParameterList = new System.Collections.Generic.List<XC4Parameter>();
            // One get command is built for every BrightnessParams enum member, so adding a member
            // automatically adds a read.
            foreach (XC4UserParamHandler.BrightnessParams param in Enum.GetValues(typeof(XC4UserParamHandler.BrightnessParams)))
            {
                userParameterList.Add(CpuUserParams.GetBrightnessParam(param));
            }
            System.Collections.Generic.List<string> userCmdList = new System.Collections.Generic.List<string>();
            // The parameters become get commands on the CPU command set.
            XC4ParamConverter.XC4ParamListToGetCmdList(userParameterList, userCmdList, XC4CpuCmdList.cmdGet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(userCmdList));
        }
    }
}
