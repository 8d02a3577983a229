/*
 * Assembles the full Ethernet module command list for the wizard's configuration mode, in the same
 * way XC4CpuSettingsGenerator does for the CPU. Generate rebuilds a list of sub-generators, runs
 * each in order and concatenates their CmdLists. Display mode adds network settings and then
 * measurement data-source settings, and gateway mode adds network settings and then gateway factor
 * settings. The expert variants contribute only meta commands.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.Settings.Builder;
using SolarDisplayConfigurator;


namespace DALNOVAN.Settings.Builder
{
    internal class XC4EthSettingsGenerator : IXC4SettingsGenerator
    {
        #region member
        private WizardData _wizardData;
        private EthModuleParamHandler _ethModuleParams;
        private List<IXC4SettingsGenerator> _generatorList = new List<IXC4SettingsGenerator>();
        private List<DALNOVAN.IO.ComSourceItem> _cmdList = new List<DALNOVAN.IO.ComSourceItem>();
        #endregion //member

        #region constructor
        public XC4EthSettingsGenerator(WizardData wizardData, EthModuleParamHandler ethModuleParams)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }
            if (ethModuleParams == null)
            {
                throw new ArgumentNullException("ethModuleParams");
            }
            _wizardData = wizardData;
            _ethModuleParams = ethModuleParams;
        }
        #endregion //constructor

        #region properties
        public List<DALNOVAN.IO.ComSourceItem> CmdList
        {
            get
            {
                return _cmdList;
            }
        }
        #endregion //properties

        #region methods
        //inherited
        public void Generate()
        {
            //clear lists
            _cmdList.Clear();
            // Unlike the CPU generator, no EField index reset happens here; both lists are cleared
            // so repeated calls start fresh.
            _generatorList.Clear();

            InitSolarDisplaySettings();
            InitSolarGatewaySettings();

            //generate and add settings to list
            foreach (IXC4SettingsGenerator generator in _generatorList)
            {
                generator.Generate();
                _cmdList.AddRange(generator.CmdList);
            }
        }

        #region private Methods

        #region InitSolarDisplaySettings

        private void InitSolarDisplaySettings()
        {
            // ConfigMode is compared with ==, so any mode other than the four compared values adds
            // no generator and leaves CmdList empty.
            if (_wizardData.ConfigMode == ConfigModeType.Display)
            {
                //Network communication module
                XC4EthNetSettings ethSets = new XC4EthNetSettings(_wizardData, _ethModuleParams);
                // Network settings are queued first in both modes, so their commands precede the
                // data-source or gateway commands.
                _generatorList.Add(ethSets);

                //set the data source for the measurements
                var ethSour = new XC4EthSourceSettings(_wizardData, _ethModuleParams);
                _generatorList.Add(ethSour);
            }
            else if (_wizardData.ConfigMode == (ConfigModeType.Display | ConfigModeType.Expert))
            {
                // Expert display mode replaces the individual Ethernet generators with one
                // meta-command generator.
                EthMetaCmdSettings meta = new EthMetaCmdSettings(_wizardData);
                _generatorList.Add(meta);
            }
        }
        #endregion //InitSolarDisplaySettings

        #region InitSolarGatewaySettings

        private void InitSolarGatewaySettings()
        {
            if (_wizardData.ConfigMode == ConfigModeType.Gateway)
            {
                //Network communication module
                XC4EthNetSettings ethSets = new XC4EthNetSettings(_wizardData, _ethModuleParams);
                _generatorList.Add(ethSets);

                //Generator
                var gtySets = new XC4EthGtySettings(_wizardData, _ethModuleParams);
                // XC4EthGtySettings reads WizardData.DisplayType in its constructor, which runs
                // here, so the display must already be set when this list is built.
                _generatorList.Add(gtySets);
            }
            else if (_wizardData.ConfigMode == (ConfigModeType.Gateway | ConfigModeType.Expert))
            {
                EthMetaCmdSettings meta = new EthMetaCmdSettings(_wizardData);
                _generatorList.Add(meta);
            }
        }
        #endregion //InitSolarGatewaySettings
        #endregion //private Methods
        #endregion //methods
    }
}
