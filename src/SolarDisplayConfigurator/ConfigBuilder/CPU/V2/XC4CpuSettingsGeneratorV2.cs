/*
 * Decides, from the wizard's config mode, which settings generators apply and in what order, then
 * runs each and joins their command lists. Generate resets the global e-field index and rebuilds
 * the generator list through the display and gateway initialisers. It then calls Generate on each
 * generator in list order, so e-field indices are handed out in that order. Modes are compared by
 * equality, so each handled combination picks its own list and any other value leaves CmdList
 * empty.
 */
using System;
using System.Collections.Generic;

using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    internal class XC4CpuSettingsGeneratorV2 : IXC4SettingsGenerator
    {
        private WizardData _wizardData = null;

        private XC4UserParamHandlerV2 _userParams = null;

        /// <summary>
        /// Rebuilt on every Generate; its order fixes both the output order and the order in which
        /// e-fields are drawn.
        /// </summary>
        private List<IXC4SettingsGenerator> _generatorList = new List<IXC4SettingsGenerator>();

        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public XC4CpuSettingsGeneratorV2(WizardData wizardData, XC4UserParamHandlerV2 userParams)
        {
            if (wizardData == null)
                throw new ArgumentNullException("wizardData");

            if (userParams == null)
                throw new ArgumentNullException("userParams");

            _wizardData = wizardData;
            _userParams = userParams;
        }

        public List<ComSourceItem> CmdList
        {
            get
            {
                return _cmdList;
            }
        }

        public void Generate()
        {
            // Resetting first lets a repeated Generate hand out the same indices again.
            _wizardData.XC4GlobalParams.ResetEfieldIndex();

            _cmdList.Clear();
            _generatorList.Clear();
            // Both initialisers run, but their mode checks do not overlap, so at most one of them
            // adds generators.
            InitSolarDisplaySettings();
            InitSolarGatewaySettings();

            foreach (IXC4SettingsGenerator generator in _generatorList)
            {
                generator.Generate();
                _cmdList.AddRange(generator.CmdList);
            }
        }

        private void InitSolarDisplaySettings()
        {
            // This is an exact match, so Display | Brightness skips this branch and gets only
            // time, date, brightness and standby, without clock, display or sys-field settings.
            if (_wizardData.ConfigMode == ConfigModeType.Display)
            {
                _generatorList.Add(new XC4CpuTimeSettings() { Delay = 1000 });
                _generatorList.Add(new XC4CpuDateSettings() { Delay = 0 });
                _generatorList.Add(new XC4CpuClockSettingsV2());

                XC4CpuSettingsSolarDispV2 dispSettings = new XC4CpuSettingsSolarDispV2(_wizardData, _userParams);
                _generatorList.Add(dispSettings);

                XC4BrightnessSettingsV2 brightnessSettings = new XC4BrightnessSettingsV2(_wizardData, _userParams);
                _generatorList.Add(brightnessSettings);

                StandbySettings();

                // Added after the display and brightness generators, so it draws its e-fields
                // after them.
                XC4CpuSysFieldSettingsV2 sysFieldSettings = new XC4CpuSysFieldSettingsV2(_wizardData, _userParams);
                _generatorList.Add(sysFieldSettings);
            }
            else if (_wizardData.ConfigMode == (ConfigModeType.Display | ConfigModeType.Brightness))
            {
                _generatorList.Add(new XC4CpuTimeSettings() { Delay = 1000 });
                _generatorList.Add(new XC4CpuDateSettings() { Delay = 0 });

                XC4BrightnessSettingsV2 brightnessSettings = new XC4BrightnessSettingsV2(_wizardData, _userParams);
                _generatorList.Add(brightnessSettings);

                StandbySettings();
            }
            else if (_wizardData.ConfigMode == (ConfigModeType.Display | ConfigModeType.Expert))
            {
                // Expert modes add only the meta-command generator, with none of the time, date or
                // clock commands.
                CpuMetaCmdSettings lcMeta = new CpuMetaCmdSettings(_wizardData);
                _generatorList.Add(lcMeta);
            }
            else if (_wizardData.ConfigMode == ConfigModeType.Reflection)
            {
                _generatorList.Add(new XC4CpuTimeSettings() { Delay = 1000 });
                _generatorList.Add(new XC4CpuDateSettings() { Delay = 0 });

                _generatorList.Add(new GenericCmdGen(_wizardData.ReflCpuCmdList));

                XC4CpuSysFieldSettingsV2 sysFieldSettings = new XC4CpuSysFieldSettingsV2(_wizardData, _userParams);
                // This runs while the list is built, before any generator's Generate, so every
                // generator in this mode starts from the index SetEfieldIndex(4) leaves rather
                // than from the reset value.
                _wizardData.XC4GlobalParams.SetEfieldIndex(4);
                _generatorList.Add(sysFieldSettings);
            }
        }

        private void InitSolarGatewaySettings()
        {
            if (_wizardData.ConfigMode == ConfigModeType.Gateway)
            {
                _generatorList.Add(new XC4CpuTimeSettings() { Delay = 1000 });
                _generatorList.Add(new XC4CpuDateSettings() { Delay = 0 });
                _generatorList.Add(new XC4CpuClockSettingsV2());

                XC4CpuSettingsGatewayV2 gatewaySettings = new XC4CpuSettingsGatewayV2(_wizardData, _userParams);
                _generatorList.Add(gatewaySettings);
            }
            else if (_wizardData.ConfigMode == (ConfigModeType.Gateway | ConfigModeType.Expert))
            {
                CpuMetaCmdSettings lcMeta = new CpuMetaCmdSettings(_wizardData);
                _generatorList.Add(lcMeta);
            }
        }

        private void StandbySettings()
        {
            // Standby is added only when parameters exist and the display CPU version supports
            // power saving; otherwise nothing is added and no error is raised.
            if (_wizardData.StandbyParameter != null)
            {
                if (ChainDef.IsPowerSavingModeSupported(_wizardData.Display.VerCpu))
                {
                    XC4StandbySettingsV2 settings = new XC4StandbySettingsV2(_wizardData, _userParams);
                     _generatorList.Add(settings);
                }
            }
        }
    }
}
