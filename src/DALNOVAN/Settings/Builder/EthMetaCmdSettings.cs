/*
 * Expands the expert-configured Ethernet command list. Each line whose text starts with '%' after
 * leading spaces and tabs is offered to the registered meta commands, which receive the whole list
 * and the line's index. The resulting list becomes CmdList.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.IO;
using DALNOVAN.IO.Evaluation;

namespace DALNOVAN.Settings.Builder
{
    class EthMetaCmdSettings : IXC4SettingsGenerator
    {
        private SolarDisplayConfigurator.WizardData _wizardData;

        private List<MetaCmd> _metaCmdList = new List<MetaCmd>();
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public EthMetaCmdSettings(SolarDisplayConfigurator.WizardData wizardData)
        {
            if (wizardData == null)
                throw new ArgumentNullException("wizardData");
            _wizardData = wizardData;

            // Registration order is the try order, so the date command gets first chance at a line
            // that both commands accept.
            _metaCmdList.Add(new DateMetaEthCmd());
            _metaCmdList.Add(new WaitMetaCmd());
        }   

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        public void Generate()
        {
            _cmdList.Clear();

            List<ComSourceItem> cmdItems = new List<ComSourceItem>(ComSourceItemBuilder.ItemList(_wizardData.ExpertParameter.ConfigEthCmdList));
            char[] trimChar = new char[]{' ', '\t'};
            for (int i = 0; i < cmdItems.Count; i++)
            {
                // Trimming only decides whether the line is a meta line; IsCmd still sees the
                // untrimmed content.
                if (cmdItems[i].Content.Trim(trimChar).StartsWith("%"))
                {
                    // Meta command
                    foreach (MetaCmd metaCmd in _metaCmdList)
                    {
                        if (metaCmd.IsCmd(cmdItems[i].Content))
                        {
                            try
                            {
                                int iNextCmd;
                                metaCmd.Execute(cmdItems, i, out iNextCmd);
                                // The loop's i++ then resumes scanning at iNextCmd + 1, so lines
                                // up to iNextCmd are not examined again.
                                i = iNextCmd;
                                break;
                            }
                            catch (InvalidOperationException)
                            {
                                // Command could not be executed
                                // => try next command
                            }
                        }
                    }
                }
            }
            // Lines that are not meta commands, and '%' lines that no meta command accepts, stay
            // in the list as they are.
            _cmdList.AddRange(cmdItems);
        }


    }
}
