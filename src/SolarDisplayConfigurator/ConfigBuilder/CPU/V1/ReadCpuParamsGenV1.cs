/*
 * Builds commands that read selected V1 CPU parameters. In order, it reads all brightness
 * parameters, the size and text of each numeric cell digit, the standby parameters when
 * ReadStandbyParams is set, and then the ID number and two extended info entries. Brightness and
 * standby use the get command, and the cell and admin blocks use the sys command. Each Generate
 * rebuilds the list from the two handlers given to the constructor.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Config.Builder;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    class ReadCpuParamsGenV1 : IXC4SettingsGenerator
    {
        public ReadCpuParamsGenV1(XC4UserParamHandlerV1 cpuUserParams, XC4AdminParamHandlerV1 cpuAdminParams)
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
            // Standby parameters are skipped unless a caller enables this before Generate.
            ReadStandbyParams = false;
        }

        #region Properties
        public XC4UserParamHandlerV1 CpuUserParams { get; private set; }
        public XC4AdminParamHandlerV1 CpuAdminParams { get; private set; }

        public bool ReadStandbyParams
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

            BrightnessParamsToRead();
            DisplayParamsToRead();
            if (ReadStandbyParams)
            {
                // This block sits between the display and admin reads, so turning it on shifts the
                // admin commands further back in the list.
                StandbyParamsToRead();
            }
            AdminParamsToRead();
        }

        private void BrightnessParamsToRead()
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();

            foreach (XC4UserParamHandlerV1.BrightnessParams param in Enum.GetValues(typeof(XC4UserParamHandlerV1.BrightnessParams)))
            {
                paramList.Add(CpuUserParams.GetBrightnessParam(param));
            }

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToGetCmdList(paramList, cmdList, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void DisplayParamsToRead()
        {
            List<XC4Parameter> numCellList = new List<XC4Parameter>();
            // Each digit adds two parameters: its size, then its text. With 2 digits the order is
            // size 0, text 0, size 1, text 1. With 0 digits no cell commands are built.
            for (int digit = 0; digit < CpuAdminParams.NumOfCellsDigits; digit++)
            {
                numCellList.Add(CpuAdminParams.GetNumCellParam(XC4AdminParamHandlerV1.NumCellParams.NumCellSize, digit));
                numCellList.Add(CpuAdminParams.GetGenericNumCellParam(XC4AdminParamHandlerV1.GenericNumCellParams.TextNumCell, digit));
            }

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToSysCmdList(numCellList, cmdList, XC4CpuCmdList.cmdSys);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void StandbyParamsToRead()
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();

            // Every StandbyParams member is read, sorted by underlying value, as the brightness
            // block does.
            foreach (XC4UserParamHandlerV1.StandbyParams param in Enum.GetValues(typeof(XC4UserParamHandlerV1.StandbyParams)))
            {
                paramList.Add(CpuUserParams.GetStandbyParam(param));
            }

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToGetCmdList(paramList, cmdList, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void AdminParamsToRead()
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();

            paramList.Add(CpuAdminParams.GetParam(XC4AdminParamHandlerV1.Params.IdNumber));
            // Only the extended info entries at indexes 0 and 1 are read.
            paramList.Add(CpuAdminParams.GetGenericExtendedParam(XC4AdminParamHandlerV1.GenericExtendedParams.InfoExtended, 0));
            paramList.Add(CpuAdminParams.GetGenericExtendedParam(XC4AdminParamHandlerV1.GenericExtendedParams.InfoExtended, 1));

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToSysCmdList(paramList, cmdList, XC4CpuCmdList.cmdSys);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
        #endregion
    }
}
