/*
 * Assembles the full CPU command list for the wizard's configuration mode. Generate resets the
 * global EField index and rebuilds a list of sub-generators, chosen by comparing ConfigMode
 * exactly with single flags or flag combinations. It then runs them in list order and concatenates
 * their CmdLists, so list order is command order. Sub-generator constructors run while the list is
 * built, before any Generate call. A mode matching none of the compared values produces an empty
 * CmdList.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using SolarDisplayConfigurator;

namespace DALNOVAN.Settings.Builder
{
    /// <summary>
    /// DALNOVAN settings for display mode.
    /// </summary>
    internal class XC4CpuSettingsGenerator : IXC4SettingsGenerator
    {
        #region member

        WizardData _wizardData;
        XC4UserParamHandler _userParams;
        /// <summary>
        /// Filled by the Init methods and consumed by Generate in insertion order.
        /// </summary>
        List<IXC4SettingsGenerator> _generatorList = new List<IXC4SettingsGenerator>();
        List<DALNOVAN.IO.ComSourceItem> _cmdList = new List<DALNOVAN.IO.ComSourceItem>();
        #endregion //member

        #region constructor
        public XC4CpuSettingsGenerator(WizardData wizardData, XC4UserParamHandler userParams)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }
            if (userParams == null)
            {
                throw new ArgumentNullException("userParams");
            }
            _wizardData = wizardData;
            _userParams = userParams;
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
            //always start with the first EField
            XC4GlobalParams.ResetEfieldIndex();

            //clear lists
            _cmdList.Clear();
            // Both lists are rebuilt on each call, so wizard changes between calls take effect and
            // repeated calls do not pile up generators or items.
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
            if (_wizardData.ConfigMode == ConfigModeType.Display)
            {
                // Time goes first with Delay 1000 and date follows with Delay 0; each delay
                // travels with that generator's items through ComSourceItemBuilder.
                _generatorList.Add(new XC4CpuTimeSettings() { Delay = 1000 });
                _generatorList.Add(new XC4CpuDateSettings() { Delay = 0 });
                _generatorList.Add(new XC4CpuClockSettings());
                XC4CpuSettingsSolarDisp set = new XC4CpuSettingsSolarDisp(this._wizardData, this._userParams);
                _generatorList.Add(set);

                XC4BrightnessSettings bright = new XC4BrightnessSettings(_wizardData, _userParams);
                _generatorList.Add(bright);

                // Called at this point so that any standby generator sits between the brightness
                // and system-field items.
                StandbySettings();

                XC4CpuSysFieldSettings sys = new XC4CpuSysFieldSettings(_wizardData, _userParams);
                _generatorList.Add(sys);
            }
            else if (_wizardData.ConfigMode == (ConfigModeType.Display | ConfigModeType.Brightness))
            {
                _generatorList.Add(new XC4CpuTimeSettings() { Delay = 1000 });
                _generatorList.Add(new XC4CpuDateSettings() { Delay = 0 });
                XC4BrightnessSettings bright = new XC4BrightnessSettings(_wizardData, _userParams);
                _generatorList.Add(bright);

                StandbySettings();                
            }
            else if (_wizardData.ConfigMode == (ConfigModeType.Display | ConfigModeType.Expert))
            {
                // Expert modes bypass the individual generators; only the meta-command generator
                // contributes.
                CpuMetaCmdSettings meta = new CpuMetaCmdSettings(_wizardData);
                _generatorList.Add(meta);
            }
            else if (_wizardData.ConfigMode == ConfigModeType.Reflection)
            {
                _generatorList.Add(new XC4CpuTimeSettings() { Delay = 1000 });
                _generatorList.Add(new XC4CpuDateSettings() { Delay = 0 });
                // Reflection mode forwards the wizard's prepared CPU command list through
                // GenericCmdGen instead of building module settings.
                _generatorList.Add(new GenericCmdGen(_wizardData.ReflCpuCmdList));                
                XC4CpuSysFieldSettings sys = new XC4CpuSysFieldSettings(_wizardData, _userParams);
                // Channels 10 and 11 are set only in reflection mode; the display-mode instance
                // keeps whatever values XC4CpuSysFieldSettings starts with.
                sys.ChannelTime = 10;
                sys.ChannelDate = 11;
                _generatorList.Add(sys);
            }
        }
        #endregion //InitSolarDisplaySettings

        #region InitSolarGatewaySettings

        private void InitSolarGatewaySettings()
        {
            if (_wizardData.ConfigMode == ConfigModeType.Gateway)
            {
                _generatorList.Add(new XC4CpuTimeSettings() { Delay = 1000 });
                _generatorList.Add(new XC4CpuDateSettings() { Delay = 0 });
                _generatorList.Add(new XC4CpuClockSettings());
                // Its constructor replaces XC4UserParamBuilder's static UserParams with
                // _userParams right here, before the loop runs any generator.
                DALNOVAN.Settings.Builder.XC4CpuSettingsGateway gtySettings = new XC4CpuSettingsGateway(_wizardData, _userParams);
                _generatorList.Add(gtySettings);
            }
            else if (_wizardData.ConfigMode == (ConfigModeType.Gateway | ConfigModeType.Expert))
            {
                CpuMetaCmdSettings meta = new CpuMetaCmdSettings(_wizardData);
                _generatorList.Add(meta);
            }

        }
        #endregion //InitSolarGatewaySettings

        #region StandbySettings
        private void StandbySettings()
        {
            // Standby commands are added only when standby parameters exist and the display's CPU
            // version supports power saving; otherwise the mode gets no standby item at all.
            if (_wizardData.StandbyParameter == null)
            {
                return;
            }

            if (!SolarDisplayConfigurator.ChainDef.IsPowerSavingModeSupported(_wizardData.Display.VerCpu))
            {
                return;
            }

            //use standby settings
            XC4StandbySettings standbySettings = new XC4StandbySettings(this._wizardData, this._userParams);
            _generatorList.Add(standbySettings);
        }
        #endregion //StandbySettings
        #endregion //private Methods
        #endregion //methods
    }
}
