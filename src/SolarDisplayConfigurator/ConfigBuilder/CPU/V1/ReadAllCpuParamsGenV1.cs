/*
 * Builds commands that read back every V1 CPU parameter. User parameters are read with the get
 * command, and admin parameters with the sys command. When ReadDispValues is true, a show-out
 * command follows for each display field. Generate rebuilds the list on every call, in that fixed
 * order.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Config.Builder;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    class ReadAllCpuParamsGenV1 : IXC4SettingsGenerator
    {
        public ReadAllCpuParamsGenV1(XC4UserParamHandlerV1 cpuUserParams, XC4AdminParamHandlerV1 cpuAdminParams)
        {
            if (cpuUserParams == null)
            {
                throw new ArgumentNullException("cpuUserParams");
            }
            if (cpuAdminParams == null)
            {
                throw new ArgumentNullException("cpuAdminParams");
            }
            CpuUserParams = cpuUserParams;
            CpuAdminParams = cpuAdminParams;
            // Display values are not read unless a caller turns this on before Generate.
            ReadDispValues = false;
        }

        #region Properties
        public XC4UserParamHandlerV1 CpuUserParams { get; private set; }
        public XC4AdminParamHandlerV1 CpuAdminParams { get; private set; }

        public bool ReadDispValues
        {
            get;
            set;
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

            GenerateUserParamsToRead();
            GenerateAdminParamsToRead();
            if (ReadDispValues)
            {
                GenerateReadDispValues();
            }
        }

        private void GenerateUserParamsToRead()
        {
            // GetAllParameter's result is copied into a new list before conversion.
            List<XC4Parameter> paramList = new List<XC4Parameter>(CpuUserParams.GetAllParameter());

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToGetCmdList(paramList, cmdList, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void GenerateAdminParamsToRead()
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>(CpuAdminParams.GetAllParameter());

            List<string> cmdList = new List<string>();
            // Admin parameters use the sys command, not get, so their command text differs from
            // the user block above.
            XC4ParamConverter.XC4ParamListToSysCmdList(paramList, cmdList, XC4CpuCmdList.cmdSys);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void GenerateReadDispValues()
        {
            List<XC4Command> cmdObjList = new List<XC4Command>();
            // One show-out command is built per field index from 0 up to DFields - 1. A DFields of
            // 3 gives indices 0, 1 and 2, and 0 or less gives none.
            for (int i = 0; i < CpuUserParams.DFields; i++)
            {
                cmdObjList.Add(XC4CpuCmdList.GetShowOut(i));
            }
            List<string> cmdList = new List<string>();
            foreach (XC4Command c in cmdObjList)
            {
                // Each command object is formatted to text, the same form the converters produce
                // for the other blocks.
                cmdList.Add(c.Format());
            }
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
        #endregion
    }
}
