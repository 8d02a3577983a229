/*
 * Builds the command list that configures the CPU to read a Modbus inverter and show its values.
 * Generate clears the list and then appends its parts in a fixed order. First come the reader
 * parameters with the serial port setup, then e-field settings for each protocol variable a
 * display line needs, then register mappings for power, total energy and daily energy, and last
 * the display field settings from the calculator. Each step collects parameter lists, turns them
 * into set-command strings through XC4ParamConverter and wraps them as ComSourceItems. The
 * e-fields chosen in ConfigReaderOutput are written back onto the protocol variables, and the
 * register step then passes them on.
 */
using System;
using System.Collections.Generic;

using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using DALNOVAN.Measurement;

using ISerialInverter = SolarDisplayConfigurator.Inverter.ISerialInverter;
using ISolarProtModbus = SolarDisplayConfigurator.Protocol.ISolarProtModbus;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    internal class SolarProtModbusV2 : IXC4SettingsGenerator
    {
        private ISolarProtModbus _protocolDef = null;

        private WizardData _wizardData = null;

        private XC4UserParamHandlerV2 _userParams = null;

        /// <summary>
        /// Built once from the same protocol, wizard data and handler; Generate calls its Init
        /// before asking it for each display's parameters.
        /// </summary>
        private Calc.V2.DFieldSettingsCalculatorV2 _displaySettings = null;

        /// <summary>
        /// Shared output for all steps; each private step appends to it, so the call order in
        /// Generate is the order of the commands in the list.
        /// </summary>
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public SolarProtModbusV2(ISolarProtModbus protocolDef, WizardData wizardData, XC4UserParamHandlerV2 userParams)
        {
            if (protocolDef == null)
                throw new ArgumentNullException("protocolDef");

            if (wizardData == null)
                throw new ArgumentNullException("wizardData");

            if (userParams == null)
                throw new ArgumentNullException("userParams");

            _protocolDef = protocolDef;
            _wizardData = wizardData;
            _userParams = userParams;

            _displaySettings = new Calc.V2.DFieldSettingsCalculatorV2(protocolDef, wizardData, userParams);

            // This is a static property, so every generator constructed afterwards replaces the
            // value, and the builder calls in Generate see whichever handler was assigned last.
            XC4UserParamBuilderV2.UserParams = _userParams;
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
            // Clearing first makes a repeated Generate rebuild the list instead of appending a
            // second copy of every command.
            _cmdList.Clear();

            InitReader();
            // ConfigReaderOutput must run before InitModbusRegister, because the register settings
            // pass each variable's EField, which is assigned there for the variables that display
            // lines use.
            ConfigReaderOutput();

            InitModbusRegister();

            // The calculator is initialised only after the reader, e-field and register commands
            // are built; the display calls below depend on it.
            _displaySettings.Init();

            List<String> cmdList = new List<String>();
            // All six display parameter sets go into one string list, which is wrapped as items
            // once at the end of Generate.
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigEtotDisplay().ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigEdayDisplay().ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigPowerDisplay().ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigCO2DerivedDisplay().ToArray(), cmdList, XC4CpuCmdList.cmdSet);

            // The two equivalent lines reuse the derivation from total energy, each with its own
            // factor from the general parameters, cast to double.
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigValDerivedFromETotDisplay(MeasuredVariableType.EtotEquivalent_1, (double)_wizardData.GeneralParameter.EtotEquivalentFactor_1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigValDerivedFromETotDisplay(MeasuredVariableType.EtotEquivalent_2, (double)_wizardData.GeneralParameter.EtotEquivalentFactor_2).ToArray(), cmdList, XC4CpuCmdList.cmdSet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void InitReader()
        {
            List<String> cmdList = new List<String>();

            // The as-cast gives null when the inverter is not an ISerialInverter, and int.Parse
            // throws FormatException on a non-numeric rate, so this step needs a serial inverter
            // with a numeric selected baud rate.
            int baudrate = int.Parse((_wizardData.Inverter as ISerialInverter).SelectedBaudrate);

            // The three timeouts are looked up from the protocol for the parsed baud rate; the
            // remaining numeric arguments are passed as fixed values.
            XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilderV2.InitModbusReader(
                    4,
                    _wizardData.ModbusParameter.Adr,
                    _protocolDef.GetStartTimeout(baudrate),
                    _protocolDef.GetFrameTimeout(baudrate),
                    _protocolDef.GetCharTimeout(baudrate),
                    50001,
                    _protocolDef.AsciiMode).ToArray(),
                cmdList,
                XC4CpuCmdList.cmdSet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));

            // The port setup is appended after the reader parameters, so it follows them in the
            // command list.
            InitReaderPort();
        }

        private void InitModbusRegister()
        {
            List<String> cmdList = new List<String>();

            // A variable the protocol lacks, or one that is not a SolarProtocolVariable, is
            // skipped, so fewer than three register entries can be produced.
            SolarProtocolVariable itemData = _protocolDef.GetVariable(MeasuredVariableType.Power) as SolarProtocolVariable;
            if (itemData != null)
            {
                // Slot 0 is power, 1 total energy and 2 daily energy; the wizard's register number
                // is offset by 40000, so a register of 12 is sent as 40012.
                XC4ParamConverter.XC4ParamListToSetCmdList(
                   XC4UserParamBuilderV2.ModbusRegisterParamSettings(0, _protocolDef.RtuMode, _wizardData.ModbusParameter.RegisterPower + 40000, itemData.EField).ToArray(),
                   cmdList,
                   XC4CpuCmdList.cmdSet);
            }

            itemData = _protocolDef.GetVariable(MeasuredVariableType.EnergyTotal) as SolarProtocolVariable;
            if (itemData != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(
                   XC4UserParamBuilderV2.ModbusRegisterParamSettings(1, _protocolDef.RtuMode, _wizardData.ModbusParameter.RegisterEnergyTot + 40000, itemData.EField).ToArray(),
                   cmdList,
                   XC4CpuCmdList.cmdSet);
            }

            itemData = _protocolDef.GetVariable(MeasuredVariableType.EnergyDay) as SolarProtocolVariable;
            if (itemData != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(
                   XC4UserParamBuilderV2.ModbusRegisterParamSettings(2, _protocolDef.RtuMode, _wizardData.ModbusParameter.RegisterEnergyDay + 40000, itemData.EField).ToArray(),
                   cmdList,
                   XC4CpuCmdList.cmdSet);
            }

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        private void InitReaderPort()
        {
            List<XC4Parameter> param = null;
            List<String> cmdList = new List<String>();

            // Only RS232 and RS485 are handled; any other interface throws NotImplementedException
            // before a port command is added.
            if (_wizardData.InverterInterface == InverterInterfaceType.RS232 || _wizardData.InverterInterface == InverterInterfaceType.RS485)
            {
                int baudrate = int.Parse((_wizardData.Inverter as ISerialInverter).SelectedBaudrate);
                int comPort = WizardData.GetCpuComPort(_wizardData.InverterInterface);

                // Both branches pass the same port and baud rate, but the rate goes in the second
                // argument for RS232 and in the third for RS485, with -1 in the unused positions.
                if (_wizardData.InverterInterface == InverterInterfaceType.RS232)
                {
                    param = XC4UserParamBuilderV2.InitReaderPort(
                                                comPort,
                                                baudrate,
                                                -1,
                                                -1);
                }
                else if (_wizardData.InverterInterface == InverterInterfaceType.RS485)
                {
                    param = XC4UserParamBuilderV2.InitReaderPort(
                                                comPort,
                                                -1,
                                                baudrate,
                                                -1);
                }
            }
            else
            {
                throw new NotImplementedException("InverterInterface");
            }

            if (null != param)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(param.ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            }

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        /// <summary>
        /// Gives an e-field to every protocol variable behind a display line, following a derived
        /// variable to its source; a variable already holding one (EField &gt;= 0) keeps it, and a
        /// source shared by several lines is set up once per Generate.
        /// </summary>
        private void ConfigReaderOutput()
        {
            List<String> cmdList = new List<String>();
            List<SolarProtocolVariable> doneVars = new List<SolarProtocolVariable>();

            for (int i = 0; i < _wizardData.DisplayType.Lines; i++)
            {
                DisplayVariable display = _wizardData.DisplayType.GetVariable(i);
                if (display == null)
                    continue;
                // When the line's variable is not itself a protocol variable it may be a
                // DerivedVariable, and then its Source is the variable that receives the e-field.
                SolarProtocolVariable itemData = _protocolDef.GetVariable(display.VarType) as SolarProtocolVariable;

                if (itemData == null)
                {
                    DerivedVariable dVar = _protocolDef.GetVariable(display.VarType) as DerivedVariable;
                    if (dVar != null)
                    {
                        itemData = dVar.Source as SolarProtocolVariable;
                    }
                }

                if (itemData != null && !doneVars.Contains(itemData))
                {
                    doneVars.Add(itemData);
                    // A negative EField means none is assigned yet, so a fresh index is drawn from
                    // the global counter shared by all generators in one run.
                    if (itemData.EField < 0)
                    {
                        itemData.EField = _wizardData.XC4GlobalParams.NextEfieldIndex;
                    }

                    // If the global parameters still hand back a negative index, an
                    // EfieldResourceException naming the variable type aborts Generate.
                    if (itemData.EField < 0)
                    {
                        throw new global::DALNOVAN.Exceptions.EfieldResourceException("SolarProtModbus can´t get efield for " + itemData.VarType.ToString());
                    }

                    // Only the e-field index varies per variable; every other argument is the same
                    // constant for each one.
                    XC4ParamConverter.XC4ParamListToSetCmdList(
                            XC4UserParamBuilderV2.EFieldSettings(
                                               itemData.EField,
                                               1,
                                               0,
                                                0,
                                                0,
                                                0,
                                                0).ToArray(),
                            cmdList,
                            XC4CpuCmdList.cmdSet);
                }
            }

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
    }
}
