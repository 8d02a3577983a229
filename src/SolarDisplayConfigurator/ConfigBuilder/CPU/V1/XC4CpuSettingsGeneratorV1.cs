/*
 * Top-level generator that assembles the whole CPU configuration. Generate resets the EField
 * counter and rebuilds the list of child generators according to the wizard's ConfigMode. It then
 * runs each child in list order and joins their CmdList output. Each mode check tests exact
 * equality with a single value or flag combination, so a mode that matches none of them leaves
 * CmdList empty. All child generators are constructed before any of them runs, and all receive the
 * same user-parameter handler.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    /// <summary>
    /// DALNOVAN-CPU kompletter Prozess zur Erzeugung der Konfiguration.
    /// </summary>
    internal class XC4CpuSettingsGeneratorV1 : IXC4SettingsGenerator
    {
        #region Felder

        WizardData _wizardData;
        XC4UserParamHandlerV1 _userParams;
        /// <summary>
        /// Rebuilt on every Generate; the order of this list is the order of the final command
        /// list.
        /// </summary>
        List<IXC4SettingsGenerator> _generatorList = new List<IXC4SettingsGenerator>();

        List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="wizardData">The general user settings.</param>
        /// <param name="userParams">Encapsulation of the dalnovan module availability.</param>
        public XC4CpuSettingsGeneratorV1(WizardData wizardData, XC4UserParamHandlerV1 userParams)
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

        #endregion

        #region Eigenschaften

        /// <summary>
        /// List with source items.
        /// </summary>
        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        #endregion

        #region Öffentliche Methoden

        public void Generate()
        {
            // Resetting first lets each run hand out EField indices from the start of the counter
            // again, because SolarProtFixedPosV1 draws from that counter while it generates.
            _wizardData.XC4GlobalParams.ResetEfieldIndex();
            _cmdList.Clear();
            _generatorList.Clear();
            InitSolarDisplaySettings();
            InitSolarGatewaySettings();
            // Each child is generated in turn and its output appended straight after. In Display
            // mode, for example, the time, date, clock, solar display, brightness, optional
            // standby and system-field commands follow in that order.
            foreach (IXC4SettingsGenerator generator in _generatorList)
            {
                generator.Generate();
                _cmdList.AddRange(generator.CmdList);
            }
        }

        #endregion

        #region private Methoden

        /// <summary>
        /// Solar Dispaly konfigurieren.
        /// </summary>
        private void InitSolarDisplaySettings()
        {
            if (_wizardData.ConfigMode == ConfigModeType.Display)
            {
                // Delay is 1000 on the time generator and 0 on the date generator; this pairing
                // repeats in every non-expert mode.
                _generatorList.Add(new XC4CpuTimeSettings() { Delay = 1000 });
                _generatorList.Add(new XC4CpuDateSettings() { Delay = 0 });
                _generatorList.Add(new XC4CpuClockSettingsV1());
                XC4CpuSettingsSolarDispV1 solardispaly = new XC4CpuSettingsSolarDispV1(_wizardData, _userParams);
                _generatorList.Add(solardispaly);
                XC4BrightnessSettingsV1 brightness = new XC4BrightnessSettingsV1(_wizardData, _userParams);
                _generatorList.Add(brightness);
                // Adds the standby generator only when its conditions hold, placing it between
                // brightness and system fields.
                StandbySettings();
                XC4CpuSysFieldSettingsV1 sysFields = new XC4CpuSysFieldSettingsV1(_wizardData, _userParams);
                _generatorList.Add(sysFields);
            }
            else if (_wizardData.ConfigMode == (ConfigModeType.Display|ConfigModeType.Brightness))
            {
                _generatorList.Add(new XC4CpuTimeSettings() { Delay = 1000 });
                _generatorList.Add(new XC4CpuDateSettings() { Delay = 0 });
                XC4BrightnessSettingsV1 brightness = new XC4BrightnessSettingsV1(_wizardData, _userParams);
                _generatorList.Add(brightness);
                StandbySettings();
            }
            else if (_wizardData.ConfigMode == (ConfigModeType.Display | ConfigModeType.Expert))
            {
                // Expert mode uses a single CpuMetaCmdSettings generator built from the wizard
                // data instead of the individual generators.
                CpuMetaCmdSettings metaCmdSettings = new CpuMetaCmdSettings(_wizardData);
                _generatorList.Add(metaCmdSettings);
            }
            else if (_wizardData.ConfigMode == ConfigModeType.Reflection)
            {
                _generatorList.Add(new XC4CpuTimeSettings() { Delay = 1000 });
                _generatorList.Add(new XC4CpuDateSettings() { Delay = 0 });
                // Reflection mode sends the wizard's own ReflCpuCmdList as generic commands and
                // sets the system fields' ChannelTime to 10 and ChannelDate to 11.
                _generatorList.Add(new GenericCmdGen(_wizardData.ReflCpuCmdList));
                XC4CpuSysFieldSettingsV1 sysFields = new XC4CpuSysFieldSettingsV1(_wizardData, _userParams);
                sysFields.ChannelTime = 10;
                sysFields.ChannelDate = 11;
                _generatorList.Add(sysFields);
            }
        }

        /// <summary>
        /// Wechselrichter-Gateway konfigurieren.
        /// </summary>
        private void InitSolarGatewaySettings()
        {
            if (_wizardData.ConfigMode == ConfigModeType.Gateway)
            {
                _generatorList.Add(new XC4CpuTimeSettings() { Delay = 1000 });
                _generatorList.Add(new XC4CpuDateSettings() { Delay = 0 });
                _generatorList.Add(new XC4CpuClockSettingsV1());
                XC4CpuSettingsGatewayV1 gateway = new XC4CpuSettingsGatewayV1(_wizardData, _userParams);
                _generatorList.Add(gateway);
            }
            else if (_wizardData.ConfigMode == (ConfigModeType.Gateway | ConfigModeType.Expert))
            {
                CpuMetaCmdSettings metaCmdSettings = new CpuMetaCmdSettings(_wizardData);
                _generatorList.Add(metaCmdSettings);
            }
        }

        /// <summary>
        /// StandbySettings
        /// </summary>
        private void StandbySettings()
        {
            // No standby generator is added when the wizard has no standby parameters or the
            // display's CPU version lacks power-saving support. XC4StandbySettingsV1 relies on
            // this null check.
            if (_wizardData.StandbyParameter == null)
            {
                return;
            }
            if (!ChainDef.IsPowerSavingModeSupported(_wizardData.Display.VerCpu))
            {
                return;
            }
            XC4StandbySettingsV1 standby = new XC4StandbySettingsV1(_wizardData, _userParams);
            _generatorList.Add(standby);
        }

        #endregion
    }
}
