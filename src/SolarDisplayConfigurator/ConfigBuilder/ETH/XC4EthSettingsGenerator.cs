/*
 * Assembles the full Ethernet configuration command list by choosing sub-generators from
 * WizardData.ConfigMode and concatenating their output. Generate rebuilds the generator list on
 * every call, adding display generators before gateway ones. It then runs each generator's
 * Generate and appends its CmdList in that order. All sub-generators share the same WizardData and
 * EthModuleParamHandler instances.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using SolarDisplayConfigurator.Properties;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    #region XC4EthSettingsGenerator

    class XC4EthSettingsGenerator : IXC4SettingsGenerator
    {
        #region  member variables

        WizardData _wizardData;
        EthModuleParamHandler _ethModuleParams;

        /// <summary>
        /// Rebuilt in each Generate call; its order is the order of the commands in CmdList.
        /// </summary>
        List<IXC4SettingsGenerator> _generatorList = new List<IXC4SettingsGenerator>();
        List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        #endregion

        #region construction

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

        #endregion
        #region properties

        /// <summary>
        /// List of commands for the converter configuration
        /// </summary>
        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        #endregion
        #region interface IXC4DisplaySettings

        public void Generate()
        {
            _cmdList.Clear();
            // Clearing the generator list too keeps generators from earlier calls from running
            // again.
            _generatorList.Clear();

            InitSolarDisplaySettings();
            InitSolarGatewaySettings();

            // A sub-generator that throws stops the loop, leaving CmdList with only the commands
            // of the generators before it.
            foreach (IXC4SettingsGenerator generatorItem in _generatorList)
            {
                generatorItem.Generate();
                _cmdList.AddRange(generatorItem.CmdList);
            }
        }


        #endregion
        #region private Methods

        /// <summary>
        /// Add SolarDisplay generators to the generator list
        /// </summary>
        void InitSolarDisplaySettings()
        {
            // ConfigMode is compared for equality rather than tested for single flags. Display
            // alone adds the network and source generators, and Display combined with Expert adds
            // only the meta command generator. Any other value adds nothing here.
            if (_wizardData.ConfigMode == ConfigModeType.Display)
            {
                // Network parameters
                XC4EthNetSettings netGenerator = new XC4EthNetSettings(_wizardData, _ethModuleParams);
                _generatorList.Add(netGenerator);

                // Data source parameters
                XC4EthSourceSettings srcGenerator = new XC4EthSourceSettings(_wizardData, _ethModuleParams);
                _generatorList.Add(srcGenerator);
                // Returning skips the Expert test, so the two branches never both run.
                return;
            }

            if (_wizardData.ConfigMode == (ConfigModeType.Display | ConfigModeType.Expert))
            {
                EthMetaCmdSettings metaCmdGenerator = new EthMetaCmdSettings(_wizardData);
                _generatorList.Add(metaCmdGenerator);
            }
        }

        /// <summary>
        /// Add SolarGateway generators to the generator list
        /// </summary>
        void InitSolarGatewaySettings()
        {
            // The same exact matching applies: Gateway alone adds the network and gateway-factor
            // generators, and Gateway with Expert adds the meta command generator. A mode that
            // matches none of the four tested values leaves CmdList empty.
            if (_wizardData.ConfigMode == ConfigModeType.Gateway)
            {
                // Network parameters
                XC4EthNetSettings netGenerator = new XC4EthNetSettings(_wizardData, _ethModuleParams);
                _generatorList.Add(netGenerator);

                // Gateway parameters
                XC4EthGtySettings srcGenerator = new XC4EthGtySettings(_wizardData, _ethModuleParams);
                _generatorList.Add(srcGenerator);
                return;
            }

            if (_wizardData.ConfigMode == (ConfigModeType.Gateway | ConfigModeType.Expert))
            {
                EthMetaCmdSettings metaCmdGenerator = new EthMetaCmdSettings(_wizardData);
                _generatorList.Add(metaCmdGenerator);
            }
        }

        #endregion
    }// XC4EthSettingsGenerator

    #endregion

} // namespace
