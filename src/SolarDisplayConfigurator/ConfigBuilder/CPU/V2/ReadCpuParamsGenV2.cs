/*
 * Builds the commands that read back the main CPU settings. Generate clears the list and appends,
 * in order: all brightness parameters, the intensity mode of each display field, the size and text
 * of each numeric cell, the standby parameters only if ReadStandbyParams is true, and the ID
 * number with two extended info entries. User parameters are read with cmdGet and admin parameters
 * with cmdSys. ReadStandbyParams starts false.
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
    /// Erzeugt Kommandos welche alle wesentlichen Einstellungen einer
    /// DALNOVAN000-CPU zurückliefert
    /// </summary>
    internal class ReadCpuParamsGenV2 : IXC4SettingsGenerator
    {
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="cpuUserParams"></param>
        /// <param name="cpuAdminParams"></param>
        public ReadCpuParamsGenV2(XC4UserParamHandlerV2 cpuUserParams, XC4AdminParamHandlerV2 cpuAdminParams)
        {
            if (cpuUserParams == null)
            {
                throw new ArgumentNullException(nameof(cpuUserParams));
            }

            if (cpuAdminParams == null)
            {
                throw new ArgumentNullException(nameof(cpuAdminParams));
            }

            CpuUserParams = cpuUserParams;
            CpuAdminParams = cpuAdminParams;
            // The standby block is omitted unless the caller enables it before Generate.
            ReadStandbyParams = false;
        }

        public XC4UserParamHandlerV2 CpuUserParams { get; private set; }

        public XC4AdminParamHandlerV2 CpuAdminParams { get; private set; }

        /// <summary>
        /// Soll die Standby-Konfiguration ausgelesen werden
        /// </summary>
        public bool ReadStandbyParams { get; set; }

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        public void Generate()
        {
            _cmdList.Clear();

            BrightnessParamsToRead();

            DFieldParmsToRead();

            DisplayParamsToRead();

            if (ReadStandbyParams)
            {
                StandbyParamsToRead();
            }

            // The admin block comes last, whether or not standby parameters were added.
            AdminParamsToRead();
        }

        /// <summary>
        /// GET-Kommandos für Helligkeitsparameter erzeugen
        /// </summary>
        private void BrightnessParamsToRead()
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            // One GET per BrightnessParams member, in the numeric order that Enum.GetValues
            // returns.
            foreach (var param in Enum.GetValues(typeof(XC4UserParamHandlerV2.BrightnessParams)))
            {
                paramList.Add(CpuUserParams.GetBrightnessParam((XC4UserParamHandlerV2.BrightnessParams)param));
            }

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToGetCmdList(paramList, cmdList, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        /// <summary>
        /// GET-Kommandos für DField-Parameter erzeugen
        /// </summary>
        private void DFieldParmsToRead()
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            // Only IntensityMode is read per field. Example: DFields = 3 gives three GETs, for
            // fields 0, 1 and 2.
            for (int i = 0; i < CpuUserParams.DFields; i++)
            {
                paramList.Add(CpuUserParams.GetDFieldParam(XC4UserParamHandlerV2.DFieldParams.IntensityMode, i));
            }

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToGetCmdList(paramList, cmdList, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        /// <summary>
        /// GET-Kommandos für Display-Parameter (Administratorebene) erzeugen
        /// </summary>
        private void DisplayParamsToRead()
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            // Two entries per cell, interleaved. Example: NumOfCellsDigits = 2 gives size 0, text
            // 0, size 1, text 1.
            for (int i = 0; i < CpuAdminParams.NumOfCellsDigits; i++)
            {
                paramList.Add(CpuAdminParams.GetNumCellParam(XC4AdminParamHandlerV2.NumCellParams.NumCellSize, i));
                paramList.Add(CpuAdminParams.GetGenericNumCellParam(XC4AdminParamHandlerV2.GenericNumCellParams.TextNumCell, i));
            }

            List<string> cmdList = new List<string>();
            // These come from the admin handler, so they use the system command rather than
            // cmdGet.
            XC4ParamConverter.XC4ParamListToSysCmdList(paramList, cmdList, XC4CpuCmdList.cmdSys);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        /// <summary>
        /// GET-Kommandos für Standby-Konfiguration erzeugen
        /// </summary>
        private void StandbyParamsToRead()
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            // Every StandbyParams member is read, in numeric order.
            foreach (var param in Enum.GetValues(typeof(XC4UserParamHandlerV2.StandbyParams)))
            {
                paramList.Add(CpuUserParams.GetStandbyParam((XC4UserParamHandlerV2.StandbyParams)param));
            }

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToGetCmdList(paramList, cmdList, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        /// <summary>
        /// GET-Kommandos für Administratorparameter erzeugen
        /// </summary>
        private void AdminParamsToRead()
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            // The ID number is read first, followed by entries 0 and 1 of InfoExtended.
            paramList.Add(CpuAdminParams.GetParam(XC4AdminParamHandlerV2.Params.IdNumber));
            paramList.Add(CpuAdminParams.GetGenericExtendedParam(XC4AdminParamHandlerV2.GenericExtendedParams.InfoExtended, 0));
            paramList.Add(CpuAdminParams.GetGenericExtendedParam(XC4AdminParamHandlerV2.GenericExtendedParams.InfoExtended, 1));

            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToSysCmdList(paramList, cmdList, XC4CpuCmdList.cmdSys);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
    }
}
