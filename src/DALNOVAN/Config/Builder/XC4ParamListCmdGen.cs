/*
 * Turns a fixed list of XC4 parameters into command items: the constructor stores the list, and
 * Generate converts each parameter into a set command string using the CPU command set and wraps
 * the strings as ComSourceItem entries in CmdList.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.IO;

namespace DALNOVAN.Config.Builder
{
    /// <summary>
    /// Pseudo-Generator für eine XC4ParamList.
    /// Die Methode Generate() schreibt die übergebene XC4ParamList in eine
    /// ComSourceItemListe.
    /// </summary>
    internal class XC4ParamListCmdGen : IXC4SettingsGenerator
    {
        private readonly List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public XC4ParamListCmdGen(List<XC4Parameter> paramList)
        {
            // A null list is rejected here, so ParamList is never null when Generate runs.
            if (paramList == null)
            {
                throw new ArgumentNullException("paramList");
            }
            ParamList = paramList;
        }

        public List<XC4Parameter> ParamList { get; private set; }

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        public void Generate()
        {
            // Clearing first makes repeated Generate calls rebuild the list rather than append
            // duplicate commands.
            _cmdList.Clear();

            var cmdStrings = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(ParamList.ToArray(), cmdStrings,
                                                       XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdStrings));
        }
    }
}
