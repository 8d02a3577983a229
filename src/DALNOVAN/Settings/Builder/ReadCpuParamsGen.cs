/*
 * Builds the list of command items that read CPU settings back from the device. Generate clears
 * the shared list and then appends groups in a fixed order: brightness parameters as get commands,
 * display cell parameters as sys commands, standby parameters as get commands only when
 * ReadStandbyParams is true, and finally admin identity parameters as sys commands. Both parameter
 * handlers must be supplied at construction and only supply the parameter objects; the converter
 * turns each group into command strings.
 */
namespace DALNOVAN.Settings.Builder
{
    using System;
    using System.Collections.Generic;
    using DALNOVAN.CmdInterface;
    using DALNOVAN.IO;

    /// <summary>
    /// Generates commands to read CPU params.
    /// </summary>
    internal class ReadCpuParamsGen : IXC4SettingsGenerator
    {
        /// <summary>
        /// This one list instance is what CmdList hands out. It is cleared on every Generate and
        /// never replaced, so callers holding a reference see the newest contents.
        /// </summary>
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        /// <summary>
        /// Initializes a new instance of the ReadCpuParamsGen class.
        /// </summary>
        /// <param name="cpuUserParams">DALNOVAN user parameters.</param>
        /// <param name="cpuAdminParams">DALNOVAN admin parameters.</param>
        public ReadCpuParamsGen(XC4UserParamHandler cpuUserParams, XC4AdminParamHandler cpuAdminParams)
        {
            // Both handlers are required, because every group in Generate dereferences one of
            // them.
            if (cpuUserParams == null)
            {
                throw new ArgumentNullException("cpuUserParams");
            }
            if (cpuAdminParams == null)
            {
                throw new ArgumentNullException("cpuAdminParams");
            }

            this.CpuUserParams = cpuUserParams;
            this.CpuAdminParams = cpuAdminParams;
            // Standby parameters are skipped unless a caller sets this to true before calling
            // Generate.
            this.ReadStandbyParams = false;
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
        /// The DALNOVAN admin parameter class.
        /// </summary>
        public XC4AdminParamHandler CpuAdminParams
        {
            get;
            private set;
        }

        /// <summary>
        /// If true the standby parameters are read otherwise not.
        /// </summary>
        public bool ReadStandbyParams
        {
            get;
            set;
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

            // The order of these calls fixes the order of the commands in CmdList.
            BrightnessParamsToRead();

            DisplayParamsToRead();

            if (ReadStandbyParams)
            {
                StandbyParamsToRead();
            }

            AdminParamsToRead();
        }

        private void BrightnessParamsToRead()
        {
            // user parameters
            System.Collections.Generic.List<XC4Parameter> userParameterList = new System.Collections.Generic.List<XC4Parameter>();
            // Enum.GetValues yields the values sorted by their underlying numbers. One get command
            // is therefore produced per BrightnessParams member, in numeric order.
            foreach (XC4UserParamHandler.BrightnessParams param in Enum.GetValues(typeof(XC4UserParamHandler.BrightnessParams)))
            {
                userParameterList.Add(CpuUserParams.GetBrightnessParam(param));
            }
            System.Collections.Generic.List<string> userCmdList = new System.Collections.Generic.List<string>();
            // User parameters become get commands through cmdGet, while admin parameters below use
            // the sys form through cmdSys.
            XC4ParamConverter.XC4ParamListToGetCmdList(userParameterList, userCmdList, XC4CpuCmdList.cmdGet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(userCmdList));

        }

        private void DisplayParamsToRead()
        {
            // admin cells
            System.Collections.Generic.List<XC4Parameter> adminParameterList = new System.Collections.Generic.List<XC4Parameter>();
            // Each cell index adds two parameters, its size and then its text. For example, with
            // NumOfCellsDigits at 3 the list is size0, text0, size1, text1, size2, text2. With 0
            // the loop body never runs and the parameter list stays empty.
            for (int i = 0; i < CpuAdminParams.NumOfCellsDigits; i++)
            {
                adminParameterList.Add(CpuAdminParams.GetNumCellParam(XC4AdminParamHandler.NumCellParams.NumCellSize, i));
                adminParameterList.Add(CpuAdminParams.GetGenericNumCellParam(XC4AdminParamHandler.GenericNumCellParams.TextNumCell, i));
            }
            System.Collections.Generic.List<string> adminCmdList = new System.Collections.Generic.List<string>();
            XC4ParamConverter.XC4ParamListToSysCmdList(adminParameterList, adminCmdList, XC4CpuCmdList.cmdSys);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(adminCmdList));
        }
        private void StandbyParamsToRead()
        {
            // user parameters
            System.Collections.Generic.List<XC4Parameter> userParameterList = new System.Collections.Generic.List<XC4Parameter>();
            // Every StandbyParams member is read, in the numeric order of the enum values.
            foreach (XC4UserParamHandler.StandbyParams param in Enum.GetValues(typeof(XC4UserParamHandler.StandbyParams)))
            {
                userParameterList.Add(CpuUserParams.GetStandbyParam(param));
            }
            System.Collections.Generic.List<string> userCmdList = new System.Collections.Generic.List<string>();
            XC4ParamConverter.XC4ParamListToGetCmdList(userParameterList, userCmdList, XC4CpuCmdList.cmdGet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(userCmdList));
        }

        private void AdminParamsToRead()
        {
            System.Collections.Generic.List<XC4Parameter> adminParameterList = new System.Collections.Generic.List<XC4Parameter>();
            // The ID number comes first, then the two extended info entries at indices 0 and 1,
            // all sent as sys commands.
            adminParameterList.Add(CpuAdminParams.GetParam(XC4AdminParamHandler.Params.IdNumber));
            adminParameterList.Add(CpuAdminParams.GetGenericExtendedParam(XC4AdminParamHandler.GenericExtendedParams.InfoExtended, 0));
            adminParameterList.Add(CpuAdminParams.GetGenericExtendedParam(XC4AdminParamHandler.GenericExtendedParams.InfoExtended, 1));

            System.Collections.Generic.List<string> adminCmdList = new System.Collections.Generic.List<string>();
            XC4ParamConverter.XC4ParamListToSysCmdList(adminParameterList, adminCmdList, XC4CpuCmdList.cmdSys);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(adminCmdList));
        }
    }
}
