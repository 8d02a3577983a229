/*
 * Builds the command list that reads back the CPU's complete configuration. Generate clears the
 * list and adds a GET command for every user parameter, then a system command for every admin
 * parameter. Only when ReadDispValues is true does it also add one show-out query per display
 * field. The two handlers supply the parameter sets and the field count.
 */
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    /// <summary>
    /// Erzeugt Kommandos welche alle Kommandos für Konfiguration einer
    /// DALNOVAN000-CPU zurückliefert
    /// </summary>
    internal class ReadAllCpuParamsGenV2 : IXC4SettingsGenerator
    {
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="cpuUserParams"></param>
        /// <param name="cpuAdminParams"></param>
        public ReadAllCpuParamsGenV2(XC4UserParamHandlerV2 cpuUserParams, XC4AdminParamHandlerV2 cpuAdminParams)
        {
            if (cpuUserParams == null)
            {
                throw new System.ArgumentNullException(nameof(cpuUserParams));
            }

            if (cpuAdminParams == null)
            {
                throw new System.ArgumentNullException(nameof(cpuAdminParams));
            }

            CpuUserParams = cpuUserParams;
            CpuAdminParams = cpuAdminParams;

            // Display values are left out unless the caller sets this to true before Generate.
            ReadDispValues = false;
        }

        public XC4UserParamHandlerV2 CpuUserParams { get; private set; }

        public XC4AdminParamHandlerV2 CpuAdminParams { get; private set; }

        /// <summary>
        /// Soll Kommando abgesetzt werden um aktuell angezeigte Werte abzufragen
        /// </summary>
        public bool ReadDispValues { get; set; }

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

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

        /// <summary>
        /// GET-Kommandos für alle Benutzerparameter erzeugen
        /// </summary>
        private void GenerateUserParamsToRead()
        {
            // Every parameter the user handler reports becomes one GET command, in the order the
            // handler returns them.
            List<XC4Parameter> userParams = new List<XC4Parameter>(CpuUserParams.GetAllParameter());

            List<string> getParamList = new List<string>();
            XC4ParamConverter.XC4ParamListToGetCmdList(userParams, getParamList, XC4CpuCmdList.cmdGet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(getParamList));
        }

        /// <summary>
        /// GET-Kommandos für alle Administratorparameter erzeugen
        /// </summary>
        private void GenerateAdminParamsToRead()
        {
            List<XC4Parameter> adminParamsGet = new List<XC4Parameter>(CpuAdminParams.GetAllParameter());

            List<string> getParamList = new List<string>();
            // Admin parameters are read through the system command cmdSys, not through cmdGet as
            // the user parameters are.
            XC4ParamConverter.XC4ParamListToSysCmdList(adminParamsGet, getParamList, XC4CpuCmdList.cmdSys);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(getParamList));
        }

        /// <summary>
        /// Kommandos erzeugen um aktuell gültige Werte auf dem Schild zu erfragen
        /// </summary>
        private void GenerateReadDispValues()
        {
            // GET-Cmds für interne Stati abfragen
            List<XC4Command> readSensBoxCmds = new List<XC4Command>();
            // One show-out request per display field index. Example: with DFields = 4 the queries
            // use indices 0, 1, 2 and 3.
            for (int i = 0; i < CpuUserParams.DFields; i++)
            {
                readSensBoxCmds.Add(XC4CpuCmdList.GetShowOut(i));
            }

            List<string> getCurrValueCmds = new List<string>();
            foreach (XC4Command cmd in readSensBoxCmds)
            {
                // Each command object is turned into its text form so it can be wrapped the same
                // way as the parameter commands.
                getCurrValueCmds.Add(cmd.Format());
            }
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(getCurrValueCmds));
        }
    }
}
