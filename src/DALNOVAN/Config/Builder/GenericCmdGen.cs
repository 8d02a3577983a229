/*
 * Turns a caller-supplied list of command strings into ComSourceItem entries, exposed through
 * CmdList and rebuilt on each Generate call.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.IO;

namespace DALNOVAN.Config.Builder
{
    class GenericCmdGen : IXC4SettingsGenerator
    {
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public GenericCmdGen(List<string> strCmdList)
        {
            if (strCmdList == null)
                throw new ArgumentNullException("strCmdList");

            StrCmdList = strCmdList;
        }

        public List<string> StrCmdList { get; private set; }

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        /// <summary>
        /// Clears first, so repeated calls replace the items rather than append; StrCmdList is
        /// non-null here because only the constructor sets it.
        /// </summary>
        public void Generate()
        {
            _cmdList.Clear();
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(StrCmdList));
        }
    }
}
