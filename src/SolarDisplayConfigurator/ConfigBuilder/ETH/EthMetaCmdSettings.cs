/*
 * Expands meta commands inside the expert Ethernet command list into the final ComSourceItem list.
 * The constructor registers the handlers. Generate copies the configured list and passes each item
 * whose text begins with % after leading blanks to the first handler that recognises it and
 * succeeds. It then appends the result to the list that CmdList returns.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.IO;
using DALNOVAN.Config.ExtConfig;
using DALNOVAN.CmdInterface;
using DALNOVAN.Config.Builder;


namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    ///   Mapps commands for setup ethernet
    /// </summary>
    class EthMetaCmdSettings : IXC4SettingsGenerator
    {
        private WizardData _wizardData;
        private List<MetaCmd> _metaCmdList = new List<MetaCmd>();
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();


        /// <summary>
        ///   Contructor
        /// </summary>
        public EthMetaCmdSettings(WizardData wizardData)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }

            _wizardData = wizardData;

            // Handlers are tried in this insertion order, so DateMetaEthCmd is asked before
            // WaitMetaCmd.
            _metaCmdList.Add(new DateMetaEthCmd());
            _metaCmdList.Add(new WaitMetaCmd());
        }


        /// <summary>
        ///   Get generated XC4ComSourceList
        /// </summary>
        public List<ComSourceItem> CmdList
        {
            // Returns the same instance every time; each Generate clears and refills it, so a held
            // reference sees the new content.
            get { return _cmdList; }
        }


        /// <summary>
        ///   Generate
        /// </summary>
        public void Generate()
        {
            _cmdList.Clear();

            // Handlers work on this copy; _cmdList is filled only after the scan has finished.
            List<ComSourceItem> cmdList = new List<ComSourceItem>(
                ComSourceItemBuilder.ItemList(_wizardData.ExpertParameter.ConfigEthCmdList));

            const string whiteSpaces = " \t";
            int i;

            for (i = 0; i < cmdList.Count; i++)
            {
                // Only spaces and tabs are trimmed before the % test; items without the prefix
                // pass through untouched.
                if (cmdList[i].Content.Trim(whiteSpaces.ToCharArray()).StartsWith("%"))
                {
                    foreach (MetaCmd metaCmd in _metaCmdList)
                    {
                        if (metaCmd.IsCmd(cmdList[i].Content))
                        {
                            // An InvalidOperationException from Execute is swallowed: i stays as
                            // it was and the next handler is tried.
                            try
                            {
                                int lastIndex;
                                metaCmd.Execute(cmdList, i, out lastIndex);
                                // The for-loop increment then resumes scanning at lastIndex + 1;
                                // for example, lastIndex 4 continues with item 5.
                                i = lastIndex;
                                break;
                            }
                            catch (InvalidOperationException)
                            {
                            }
                        }
                    }
                }
            }

            _cmdList.AddRange(cmdList);
        }
    }
}
