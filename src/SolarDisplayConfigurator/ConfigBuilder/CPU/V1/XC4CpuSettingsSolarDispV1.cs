/*
 * Builds the ordered list of CPU setting commands for a solar display from the wizard data and a
 * user-parameter handler. Generate clears the list and first adds commands that switch off the
 * arithmetic and fixed calculation modules. It then branches on the inverter interface to the S0,
 * serial or Ethernet settings, and ends with commands that blank unused display lines and with the
 * reflection-key settings. Every step appends to the one shared command list, so the order of the
 * calls is the order of the commands. The Ethernet S0 case rewrites the wizard's S0 and plant
 * parameters and then reuses the S0 path.
 */
using SolarDisplayConfigurator.ConfigBuilder.Calc;
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    internal class XC4CpuSettingsSolarDispV1 : IXC4SettingsGenerator
    {
        /// <summary>
        /// Read by every step. The Ethernet S0 branch also replaces its S0Parameter and
        /// PlantParameter, so a caller holding the same object sees those changes after Generate.
        /// </summary>
        private WizardData _wizardData;
        private XC4UserParamHandlerV1 _userParams;

        /// <summary>
        /// Exposed through CmdList as the same list instance across calls, and emptied at the start
        /// of each Generate.
        /// </summary>
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="wizardData"></param>
        /// <param name="userParams"></param>
        public XC4CpuSettingsSolarDispV1(WizardData wizardData, XC4UserParamHandlerV1 userParams)
        {
            if (wizardData == null)
            {
                throw new ArgumentNullException(nameof(wizardData));
            }

            if (userParams == null)
            {
                throw new ArgumentNullException(nameof(userParams));
            }

            _wizardData = wizardData;
            _userParams = userParams;

            // These are static properties, so constructing another instance replaces the handler
            // that both helpers use for every caller from then on.
            XC4UserParamBuilderV1.UserParams = _userParams;
            XC4CpuModuleDisablerV1.UserParams = _userParams;
        }

        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }

        /// <summary>
        /// Einstellungen-Kommandos erzeugen
        /// </summary>
        public void Generate()
        {
            // Clearing first keeps a second Generate call from appending a duplicate command set.
            _cmdList.Clear();

            // Generell unbenutzte Module abschalten
            List<string> disableCmds = new List<string>();
            // Index 0 is passed to both disablers, and these module commands come before any
            // interface-specific command.
            disableCmds.AddRange(XC4CpuModuleDisablerV1.DisableCalcArithmeticModule(0));
            disableCmds.AddRange(XC4CpuModuleDisablerV1.DisableCalcFixModule(0));
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(disableCmds));

            // Einstellungen abhängig von unterstützten Protokollen generieren
            if (_wizardData.InverterInterface == InverterInterfaceType.S0)
            {
                S0InverterSettings();
            }
            else if (_wizardData.InverterInterface == InverterInterfaceType.RS232 || _wizardData.InverterInterface == InverterInterfaceType.RS485)
            {
                SerialInverterSettings();
            }
            else if (_wizardData.InverterInterface == InverterInterfaceType.Ethernet)
            {
                EthInverterSettings();
            }
            else
            {
                // Any other interface value stops generation with NotImplementedException, and the
                // disable commands already added stay in the list.
                throw new NotImplementedException(nameof(_wizardData.InverterInterface));
            }

            // Display blanking and reflection settings run after the interface branch for every
            // supported interface.
            DisableUnusedDisplays();
            ReflectionSettings();
        }

        /// <summary>
        /// Einstellungen bei S0-Anschluss am Wechselrichter
        /// </summary>
        private void S0InverterSettings()
        {
            // S0Parameter must be set before this runs; the Ethernet S0 branch assigns it just
            // before calling here.
            if (_wizardData.S0Parameter == null)
            {
                throw new InvalidOperationException("_wizardData.S0Parameter");
            }

            XC4S0SettingsExV1 s0Settings = new XC4S0SettingsExV1(_wizardData, _userParams);
            s0Settings.Generate();
            _cmdList.AddRange(s0Settings.CmdList);

            // Exactly one of two blocks is appended: the simulation generator's commands, or the
            // disable commands for the simulation module.
            if (_wizardData.S0Parameter.EnableSimulation)
            {
                XC4S0SimSettingsV1 s0SimSettings = new XC4S0SimSettingsV1(_wizardData, _userParams);
                s0SimSettings.Generate();
                _cmdList.AddRange(s0SimSettings.CmdList);
            }
            else
            {
                List<string> disableCmds = new List<string>();
                disableCmds.AddRange(XC4CpuModuleDisablerV1.DisableS0Sim());
                _cmdList.AddRange(ComSourceItemBuilder.ItemList(disableCmds));
            }
        }

        /// <summary>
        /// Einstellungen bei Solar-Protokoll am Wechselrichter
        /// </summary>
        private void SerialInverterSettings()
        {
            List<string> disableCmds = new List<string>();
            // The S0 input at index 0 and the EOD module are disabled ahead of the
            // protocol-specific commands.
            disableCmds.AddRange(XC4CpuModuleDisablerV1.DisableS0(0));
            disableCmds.AddRange(XC4CpuModuleDisablerV1.DisableEOD());
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(disableCmds));

            // The protocol comes from the serial inverter selection. A protocol implementing both
            // interfaces takes the fixed-position branch, because that check comes first.
            ISolarProt solarProt = SolarProtocolHandler.Protocol(_wizardData.Inverter.SelectedSolarProtocol);

            if (solarProt is ISolarProtFixedPos)
            {
                SolarProtFixedPosSettings(solarProt as ISolarProtFixedPos);
            }
            else if (solarProt is ISolarProtModbus)
            {
                SolarProtModbusSettings(solarProt as ISolarProtModbus);
            }
            else
            {
                throw new NotImplementedException(nameof(solarProt));
            }
        }

        /// <summary>
        /// Einstellungen bei S0-Protkoll im Ethernet-Protokoll am Wechselrichter
        /// </summary>
        private void EthInverterSettings()
        {
            List<string> disableCmds = new List<string>();
            disableCmds.AddRange(XC4CpuModuleDisablerV1.DisableS0(0));
            disableCmds.AddRange(XC4CpuModuleDisablerV1.DisableEOD());
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(disableCmds));

            // Only the first entry of the Ethernet inverter list decides the protocol. On this
            // path, fixed-position and S0 protocols are handled, and anything else throws.
            ISolarProt solarProt = SolarProtocolHandler.Protocol(_wizardData.EthInverterList[0].SolarProtocol);

            if (solarProt is ISolarProtFixedPos)
            {
                SolarProtFixedPosSettings(solarProt as ISolarProtFixedPos);
            }
            else if (solarProt is S0SolarProt)
            {
                // S0 Simulation und SP2_1 werden als S0-Interface genutzt
                int fixedPulseWeight = 1000;
                // The pulse weight and the reduction are constants here; only the maximum pulse
                // rate depends on plant data.
                int reduction = 1;
                // Peak power is multiplied by the factor for its unit before MaxPulseRate is
                // called, so the same plant entered in different power units yields the same rate.
                S0Param param = new S0Param(S0ParamCalculator.MaxPulseRate(_wizardData.PlantParameter.PeakPower * DALNOVAN.Calc.GeneralCalculator.PowerTokWFactor(_wizardData.PlantParameter.PeakPowerUnit)), reduction, fixedPulseWeight, true);
                // Stored in the wizard data because S0InverterSettings requires S0Parameter there
                // and reads EnableSimulation from it.
                _wizardData.S0Parameter = param;
                // Impulsgewicht / Energiekorrektur wird umgerechnet
                _wizardData.PlantParameter = new PlantParam(
                    _wizardData.PlantParameter.PeakPower, _wizardData.PlantParameter.PeakPowerUnit,
                    _wizardData.PlantParameter.EnergyCorrection, _wizardData.PlantParameter.EnergyCorrectionUnit,
                    _wizardData.PlantParameter.EnergyCorrection, _wizardData.PlantParameter.EnergyCorrectionUnit);

                // Runs after both assignments, so the S0 generators receive the rewritten
                // parameters. Their commands follow the S0 and EOD disable commands added above.
                S0InverterSettings();
            }
            else
            {
                throw new NotImplementedException(nameof(solarProt));
            }
        }

        /// <summary>
        /// Einstellung eines Solar-Protokolls mit fester Telegrammposition
        /// </summary>
        /// <param name="solarProt"></param>
        private void SolarProtFixedPosSettings(ISolarProtFixedPos solarProt)
        {
            if (solarProt == null)
            {
                throw new ArgumentNullException(nameof(solarProt));
            }

            // The helper gets the same wizard data and handler, and its commands are appended
            // after the S0 and EOD disable commands.
            SolarProtFixedPosV1 solarProtSettings = new SolarProtFixedPosV1(solarProt, _wizardData, _userParams);
            solarProtSettings.Generate();
            _cmdList.AddRange(solarProtSettings.CmdList);
        }

        /// <summary>
        /// Einstellung eines Modbus-Protokolls
        /// </summary>
        /// <param name="solarProt"></param>
        private void SolarProtModbusSettings(ISolarProtModbus solarProt)
        {
            if (solarProt == null)
            {
                throw new ArgumentNullException(nameof(solarProt));
            }

            SolarProtModbusV1 solarProtSettings = new SolarProtModbusV1(solarProt, _wizardData, _userParams);
            solarProtSettings.Generate();
            _cmdList.AddRange(solarProtSettings.CmdList);
        }

        /// <summary>
        /// Ungenutze Anzeigen ausschalten
        /// </summary>
        private void DisableUnusedDisplays()
        {
            List<XC4Parameter> newFeldConfigPara = new List<XC4Parameter>();
            // Walks each display line index from 0 to Lines − 1. Only lines with no variable, or
            // with a variable of type None, add a parameter.
            for (int i = 0; i < _wizardData.DisplayType.Lines; i++)
            {
                DisplayVariable var = _wizardData.DisplayType.GetVariable(i);
                if (var == null || var.VarType == MeasuredVariableType.None)
                {
                    XC4Parameter dfParam = _userParams.GetDFieldParam(XC4UserParamHandlerV1.DFieldParams.InputChannel, i);
                    dfParam.Value = "-1";
                    newFeldConfigPara.Add(dfParam);
                }
            }

            List<string> disableUnusedDisplaysCmds = new List<string>();
            // The line index is used as the display-field index, and the set command makes these
            // writes rather than reads.
            XC4ParamConverter.XC4ParamListToSetCmdList(newFeldConfigPara.ToArray(), disableUnusedDisplaysCmds, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(disableUnusedDisplaysCmds));
        }

        /// <summary>
        /// Einstellungen Reflexions-Tasten
        /// </summary>
        private void ReflectionSettings()
        {
            // The reflection-key settings are always the last block in the list.
            ReflectionSettingsV1 reflectionSettings = new ReflectionSettingsV1(_wizardData, _userParams);
            reflectionSettings.Generate();
            _cmdList.AddRange(reflectionSettings.CmdList);
        }
    }
}
