/*
 * Builds the CPU configuration for gateway mode. Generate first disables every arithmetic and
 * fixed calculation module. It then adds either the S0 setup or the serial-protocol setup,
 * depending on the wizard's inverter interface, and ends with the reflection settings. The S0 and
 * serial setups create other generators, run them at once and copy their CmdList into this one, so
 * the final list follows that order. The constructor sets the static UserParams of both
 * XC4UserParamBuilderV1 and XC4CpuModuleDisablerV1.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    /// <summary>
    /// CPU-Konfiguration für Gateway erzeugen.
    /// </summary>
    internal class XC4CpuSettingsGatewayV1 : IXC4SettingsGenerator
    {
        #region const

        /// <summary>
        /// String der auszugeben ist (hier Rohdaten)
        /// </summary>
        const string REFLECTION = "#RS1#PWR$O0;EDY$O1;ETO$O2\\r\\n";

        #endregion

        #region Felder

        WizardData _wizardData;
        XC4UserParamHandlerV1 _userParams;

        List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="wizardData">The general user settings.</param>
        /// <param name="userParams">Encapsulation of the dalnovan module availability.</param>
        public XC4CpuSettingsGatewayV1(WizardData wizardData, XC4UserParamHandlerV1 userParams)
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
            XC4UserParamBuilderV1.UserParams = _userParams;
            // Needed because Generate calls the disabler methods, which read this static property.
            XC4CpuModuleDisablerV1.UserParams = _userParams;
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
            _cmdList.Clear();
            List<string> cmdList = new List<string>();
            // Start index 0 disables every calculation module up to its count.
            cmdList.AddRange(XC4CpuModuleDisablerV1.DisableCalcArithmeticModule(0));
            cmdList.AddRange(XC4CpuModuleDisablerV1.DisableCalcFixModule(0));
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
            // Only S0, RS232 and RS485 are handled. Ethernet or any other interface throws
            // NotSupportedException after the disable commands are already in CmdList.
            if (_wizardData.InverterInterface == InverterInterfaceType.S0)
            {
                S0InverterSettings();
            }
            else if ((_wizardData.InverterInterface == InverterInterfaceType.RS232) || (_wizardData.InverterInterface == InverterInterfaceType.RS485))
            {
                SerialInverterSettings();
            }
            else
            {
                throw new NotSupportedException("InverterInterface");
            }
            // Reflection is added last, after the device-specific commands.
            SetReflection();
        }

        #endregion

        #region private Methoden

        /// <summary>
        /// Konfiguration Reflexionsdienst.
        /// </summary>
        private void SetReflection()
        {
            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.ReflectionSettings(
                true, 3, REFLECTION, 1000).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        /// <summary>
        /// S0-Konfiguration.
        /// </summary>
        private void S0InverterSettings()
        {
            // S0 mode requires S0Parameter; a missing value is reported as an invalid state, not
            // as an argument error.
            if (_wizardData.S0Parameter == null)
            {
                throw new InvalidOperationException("_wizardData.S0Parameter");
            }
            XC4S0SettingsExV1 deviceSettings = new XC4S0SettingsExV1(_wizardData, _userParams);
            deviceSettings.Generate();
            _cmdList.AddRange(deviceSettings.CmdList);
            // The S0 simulator is either configured or explicitly switched off, so in S0 mode its
            // state is always written.
            if (_wizardData.S0Parameter.EnableSimulation)
            {
                XC4S0SimSettingsV1 s0SimSettings = new XC4S0SimSettingsV1(_wizardData, _userParams);
                s0SimSettings.Generate();
                _cmdList.AddRange(s0SimSettings.CmdList);
            }
            else
            {
                _cmdList.AddRange(ComSourceItemBuilder.ItemList(XC4CpuModuleDisablerV1.DisableS0Sim()));
            }
        }

        /// <summary>
        /// Serielle-Wechselrichter-Konfiguration.
        /// </summary>
        private void SerialInverterSettings()
        {
            List<string> cmdList = new List<string>();
            // Serial inverters disable all S0 channels and EOD before the protocol-specific
            // commands are added.
            cmdList.AddRange(XC4CpuModuleDisablerV1.DisableS0(0));
            cmdList.AddRange(XC4CpuModuleDisablerV1.DisableEOD());
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
            // The protocol object is sorted by its interface: fixed-position and Modbus protocols
            // each get their own generator, and any other kind throws NotImplementedException.
            Protocol.ISolarProt solarProt = Protocol.SolarProtocolHandler.Protocol(_wizardData.Inverter.SelectedSolarProtocol);
            if (solarProt is Protocol.ISolarProtFixedPos)
            {
                SolarProtFixedPosSettings(solarProt as Protocol.ISolarProtFixedPos);
            }
            else if (solarProt is Protocol.ISolarProtModbus)
            {
                SolarProtModbusSettings(solarProt as Protocol.ISolarProtModbus);
            }
            else
            {
                throw new NotImplementedException("solarProt");
            }
        }

        /// <summary>
        /// Konfiguration (Protokoll mit fester Position).
        /// </summary>
        private void SolarProtFixedPosSettings(Protocol.ISolarProtFixedPos solarProt)
        {
            if (solarProt == null)
            {
                throw new ArgumentNullException("solarProt");
            }
            SolarProtFixedPosV1 serialDeviceSettings = new SolarProtFixedPosV1(solarProt, _wizardData, _userParams);
            // The child generator's commands are copied in after it runs, keeping their order.
            serialDeviceSettings.Generate();
            _cmdList.AddRange(serialDeviceSettings.CmdList);
        }

        /// <summary>
        /// Konfiguration (SolarProtModbus).
        /// </summary>
        private void SolarProtModbusSettings(Protocol.ISolarProtModbus solarProt)
        {
            if (solarProt == null)
            {
                throw new ArgumentNullException("solarProt");
            }
            SolarProtModbusV1 serialDeviceSettings = new SolarProtModbusV1(solarProt, _wizardData, _userParams);
            serialDeviceSettings.Generate();
            _cmdList.AddRange(serialDeviceSettings.CmdList);
        }

        #endregion
    }
}
