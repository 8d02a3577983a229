/*
 * Produces the CPU commands for gateway mode. Generate clears the list, disables every arithmetic
 * and fixed calculation module, adds inverter input settings by interface type and ends with the
 * reflection settings. For S0 it delegates to the S0 and simulation generators. For RS232 or RS485
 * it first disables the S0 channels and end-of-day, then delegates to the fixed-position or Modbus
 * generator chosen from the inverter's selected protocol. Each delegate runs its own Generate, and
 * its CmdList is appended.
 */
using System;
using System.Collections.Generic;

using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

using ISerialInverter = SolarDisplayConfigurator.Inverter.ISerialInverter;
using SolarProtocolHandler = SolarDisplayConfigurator.Protocol.SolarProtocolHandler;
using ISolarProt = SolarDisplayConfigurator.Protocol.ISolarProt;
using ISolarProtFixedPos = SolarDisplayConfigurator.Protocol.ISolarProtFixedPos;
using ISolarProtModbus = SolarDisplayConfigurator.Protocol.ISolarProtModbus;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    internal class XC4CpuSettingsGatewayV2 : IXC4SettingsGenerator
    {
        /// <summary>
        /// Passed unchanged as the reflection text; because it is a verbatim string, \r\n stays as
        /// four literal characters rather than a line break.
        /// </summary>
        const String REFLECTION = @"#RS1#PWR$O0;EDY$O1;ETO$O2\r\n";

        private WizardData _wizardData = null;

        private XC4UserParamHandlerV2 _userParams = null;

        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public XC4CpuSettingsGatewayV2(WizardData wizardData, XC4UserParamHandlerV2 userParams)
        {
            if (wizardData == null)
                throw new ArgumentNullException("wizardData");

            if (userParams == null)
                throw new ArgumentNullException("userParams");

            _wizardData = wizardData;
            _userParams = userParams;

            // Both static handlers are set here, because Generate calls the disabler directly;
            // delegates constructed later reassign the builder's handler with this same instance.
            XC4UserParamBuilderV2.UserParams = _userParams;
            XC4CpuModuleDisablerV2.UserParams = _userParams;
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
            _cmdList.Clear();

            List<String> disableParam = new List<String>();
            // Start index 0 disables every module of both kinds before any interface-specific
            // commands.
            disableParam.AddRange(XC4CpuModuleDisablerV2.DisableCalcArithmeticModule(0));
            disableParam.AddRange(XC4CpuModuleDisablerV2.DisableCalcFixModule(0));
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(disableParam));

            // Any interface other than S0, RS232 and RS485 throws NotSupportedException, after the
            // disabling commands are already in the list.
            if (_wizardData.InverterInterface == InverterInterfaceType.S0)
            {
                S0InverterSettings();
            }
            else if (_wizardData.InverterInterface == InverterInterfaceType.RS232 || _wizardData.InverterInterface == InverterInterfaceType.RS485)
            {
                SerialInverterSettings();
            }
            else
            {
                throw new NotSupportedException("InverterInterface");
            }

            // Reflection settings come last whatever the interface.
            SetReflection();
        }

        private void SetReflection()
        {
            List<String> cmdList = new List<String>();

            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilderV2.ReflectionSettings(
                    true,
                    3,
                    REFLECTION,
                    1000).ToArray(),
                cmdList,
                XC4CpuCmdList.cmdSet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void S0InverterSettings()
        {
            // S0Parameter is checked before any S0 command is added; a null value throws
            // InvalidOperationException.
            if (_wizardData.S0Parameter == null)
                throw new InvalidOperationException("_wizardData.S0Parameter");

            XC4S0SettingsExV2 s0Settings = new XC4S0SettingsExV2(_wizardData, _userParams);
            s0Settings.Generate();
            _cmdList.AddRange(s0Settings.CmdList);

            // With simulation off, the simulation module is disabled explicitly rather than left
            // as it was.
            if (_wizardData.S0Parameter.EnableSimulation)
            {
                XC4S0SimSettingsV2 sim = new XC4S0SimSettingsV2(_wizardData, _userParams);
                sim.Generate();
                _cmdList.AddRange(sim.CmdList);
            }
            else
            {
                _cmdList.AddRange(ComSourceItemBuilder.ItemList(XC4CpuModuleDisablerV2.DisableS0Sim()));
            }
        }

        private void SerialInverterSettings()
        {
            List<string> cmdsToDisable = new List<string>();
            cmdsToDisable.AddRange(XC4CpuModuleDisablerV2.DisableS0(0));
            cmdsToDisable.AddRange(XC4CpuModuleDisablerV2.DisableEOD());

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdsToDisable));

            // The fixed-position test comes first, so a handler implementing both interfaces goes
            // to the fixed-position generator; any other handler type throws
            // NotImplementedException.
            ISolarProt protocolHandler = SolarProtocolHandler.Protocol(_wizardData.Inverter.SelectedSolarProtocol);
            if (protocolHandler is ISolarProtFixedPos)
            {
                SolarProtFixedPosSettings(protocolHandler as ISolarProtFixedPos);
            }
            else if (protocolHandler is ISolarProtModbus)
            {
                SolarProtModbusSettings(protocolHandler as ISolarProtModbus);
            }
            else
            {
                throw new NotImplementedException("solarProt");
            }
        }

        private void SolarProtFixedPosSettings(ISolarProtFixedPos solarProt)
        {
            if (solarProt == null)
                throw new ArgumentNullException("solarProt");

            SolarProtFixedPosV2 protocolSettings = new SolarProtFixedPosV2(solarProt, _wizardData, _userParams);
            protocolSettings.Generate();
            _cmdList.AddRange(protocolSettings.CmdList);
        }

        private void SolarProtModbusSettings(ISolarProtModbus solarProt)
        {
            if (solarProt == null)
                throw new ArgumentNullException("solarProt");

            SolarProtModbusV2 protocolSettings = new SolarProtModbusV2(solarProt, _wizardData, _userParams);
            protocolSettings.Generate();
            _cmdList.AddRange(protocolSettings.CmdList);
        }
    }
}
