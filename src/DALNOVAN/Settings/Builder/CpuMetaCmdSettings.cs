/*
 * Turns the expert configuration's CPU command text into a list of command items and expands meta
 * commands along the way. The constructor registers a date, a time and a wait meta command.
 * Generate scans the items and hands each line starting with "%" to the first meta command that
 * accepts it. It then appends the processed list, followed by the manual CPU commands when manual
 * configuration is on, rebuilding CmdList on every call.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.IO;
using SolarDisplayConfigurator;
using DALNOVAN.IO.Evaluation;
using SolarDisplayConfigurator.Properties;

namespace DALNOVAN.Settings.Builder
{
    class CpuMetaCmdSettings : IXC4SettingsGenerator
    {
        private WizardData _wizardData;
        private List<MetaCmd> _metaCmdList = new List<MetaCmd>();
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public CpuMetaCmdSettings(WizardData wizardData)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }
            _wizardData = wizardData;
            _metaCmdList.Add(new DateMetaCpuCmd());
            // The configured timeOffset is cast to int and used as whole seconds.
            _metaCmdList.Add(new TimeMetaCpuCmd{ExtTimeOffset = new TimeSpan(0, 0, (int)SolarDisplayConfigurator.Properties.Settings.Default.timeOffset)});
            _metaCmdList.Add(new WaitMetaCmd());
        }

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        public void Generate()
        {
            _cmdList.Clear();
            
            List<ComSourceItem> itemList = new List<ComSourceItem>(ComSourceItemBuilder.ItemList(_wizardData.ExpertParameter.ConfigCpuCmdList));
            const char c0 = ' ';
            const char c1 = '\t';
            // Only spaces and tabs are trimmed before the "%" prefix is tested.
            char[] cArray = new[] { c0, c1 };
            for (int i = 0; i < itemList.Count; ++i)
            {
                if (itemList[i].Content.Trim(cArray).StartsWith("%"))
                {
                    foreach (MetaCmd metaCmd in _metaCmdList)
                    {
                        if (metaCmd.IsCmd(itemList[i].Content))
                        {
                            try
                            {
                                int nextCmdItemIndex;
                                // Execute reports the index where processing resumes, and after
                                // the break the loop's ++i moves one past it, so a returned 4
                                // continues at item 5. An InvalidOperationException is swallowed
                                // and the next meta command is tried. A line that no meta command
                                // handles is left in the list unchanged.
                                metaCmd.Execute(itemList, i, out nextCmdItemIndex);
                                i = nextCmdItemIndex;
                                break;
                                //next index in for statement
                            }
                            catch (InvalidOperationException)
                            {
                            }
                        }
                    }
                }
            }
            _cmdList.AddRange(itemList);

            //optional CPU Commands (ex. S0 8bit)
            if (_wizardData.ExpertParameter.ManualConfig)
            {
                _cmdList.AddRange(ComSourceItemBuilder.ItemList(_wizardData.ExpertParameter.ManualCpuCmdList));
            }
        }
    }
}
