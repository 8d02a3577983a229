/*
 * Builds the CPU command list from the wizard's expert command text and resolves lines that start
 * with '%' through three meta commands: date, time and wait. The constructor creates these three.
 * Generate copies the configured items into a working list and scans it. On each '%' line it tries
 * the meta commands in order, and the first one whose Execute succeeds sets where scanning
 * resumes. The resolved list then becomes CmdList, and the manual CPU commands are appended when
 * manual configuration is on.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Config.ExtConfig;
using SolarDisplayConfigurator.Properties;
using DALNOVAN.IO;
using DALNOVAN.Config.Builder;


namespace SolarDisplayConfigurator.ConfigBuilder.CPU
{
    /// <summary>
    /// Provides generation of the Cpu command list, resolving meta commands
    /// </summary>
    class CpuMetaCmdSettings : DALNOVAN.Config.Builder.IXC4SettingsGenerator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wizardData">The wizard data. This must not be null.</param>
        /// <exception cref="ArgumentNullException">if wizardData is null</exception>
        public CpuMetaCmdSettings(WizardData wizardData)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }
            _wizardData = wizardData;

            _metaCmdList.Add(new DateMetaCpuCmd());
            // The time offset setting counts whole seconds. A setting of 2 gives the time meta
            // command an offset of 0:00:02.
            _metaCmdList.Add(new TimeMetaCpuCmd()
            {
                ExtTimeOffset = new TimeSpan(0, 0, (int)Settings.Default.timeOffset),
            });
            _metaCmdList.Add(new WaitMetaCmd());
        }

        /// <summary>
        /// Gets the command list
        /// </summary>
        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        private WizardData _wizardData;
        private List<MetaCmd> _metaCmdList = new List<MetaCmd>();

        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        /// <summary>
        /// Generates the command list.
        /// </summary>
        public void Generate()
        {
            _cmdList.Clear();

            // The parsed items are copied into a working list, and meta commands execute on that
            // list rather than on the source.
            List<ComSourceItem> cmdList = new List<ComSourceItem>(ComSourceItemBuilder.ItemList(_wizardData.ExpertParameter.ConfigCpuCmdList));

            char[] trimValues = { ' ', '\t' };

            for (int i = 0; i < cmdList.Count; i++)
            {
                // Spaces and tabs are trimmed only for this prefix test. IsCmd still receives the
                // untrimmed content.
                if (cmdList[i].Content.Trim(trimValues).StartsWith("%"))
                {
                    foreach (MetaCmd m in _metaCmdList)
                    {
                        if (m.IsCmd(cmdList[i].Content))
                        {
                            try
                            {
                                int nextIdx;
                                // Execute reports the index of the last item it handled. The
                                // loop's i++ then moves past it: a meta command at 3 that reports
                                // 3 makes scanning resume at 4.
                                m.Execute(cmdList, i, out nextIdx);
                                i = nextIdx;
                                // Once a meta command succeeds, no other meta command sees this
                                // item.
                                break;
                            }
                            catch (InvalidOperationException)
                            {
                                // meta cmd can't be resolved ==> ignore it!
                            }
                        }
                    }
                }
            }

            // Clear at the start and AddRange here mean each Generate replaces the previous result
            // instead of adding to it.
            _cmdList.AddRange(cmdList);

            if (_wizardData.ExpertParameter.ManualConfig)
            {
                _cmdList.AddRange(ComSourceItemBuilder.ItemList(_wizardData.ExpertParameter.ManualCpuCmdList));
            }
        }
    }
}
