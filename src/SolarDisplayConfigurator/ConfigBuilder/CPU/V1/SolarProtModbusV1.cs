/*
 * Produces the commands that make the device poll a Modbus inverter and show its values. Generate
 * clears CmdList, sets up the Modbus reader and its serial port, assigns and configures E-fields
 * for the protocol variables that display lines need, maps the power, total energy and daily
 * energy registers to those E-fields, then appends display settings from a
 * DFieldSettingsCalculatorV1. ConfigReaderOutput writes E-field indexes into the protocol
 * variables and InitModbusRegister reads them, so the order in Generate matters. Assigned
 * variables are remembered across Generate calls, so a rerun reuses their indexes.
 */
using SolarDisplayConfigurator.ConfigBuilder.Calc.V1;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    class SolarProtModbusV1 : IXC4SettingsGenerator
    {
        private Protocol.ISolarProtModbus _protocolDef;
        private WizardData _wizardData;
        private XC4UserParamHandlerV1 _userParams;
        private DFieldSettingsCalculatorV1 _displaySettings;

        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        /// <summary>
        /// Holds the variables whose EField this instance took from NextEfieldIndex. Because it is
        /// kept across Generate calls, a rerun recognises them and reconfigures the same index
        /// instead of skipping them as set elsewhere.
        /// </summary>
        private HashSet<SolarProtocolVariable> _assignedEfieldVars = new HashSet<SolarProtocolVariable>();

        public SolarProtModbusV1(ISolarProtModbus protocolDef, WizardData wizardData, XC4UserParamHandlerV1 userParams)
        {
            if (protocolDef == null)
            {
                throw new ArgumentNullException("protocolDef");
            }

            if (wizardData == null)
            {
                throw new ArgumentNullException("wizardData");
            }

            if (userParams == null)
            {
                throw new ArgumentNullException("userParams");
            }

            this._protocolDef = protocolDef;
            this._wizardData = wizardData;
            this._userParams = userParams;
            // The calculator gets the same protocol, wizard data and handler; Generate calls its
            // Init only after the E-fields and registers are set.
            this._displaySettings = new DFieldSettingsCalculatorV1(protocolDef, wizardData, userParams);
            XC4UserParamBuilderV1.UserParams = this._userParams;
        }

        public List<ComSourceItem> CmdList
        {
            get { return this._cmdList; }
        }

        public void Generate()
        {
            // löschen für den fall das mehrmals generiert wird !!
            this._cmdList.Clear();

            // Modbus Reader initialiseren
            this.InitReader();

            // EFields für ModbusRegister einstellen
            this.ConfigReaderOutput();

            // Modbus Register
            this.InitModbusRegister();

            // Display Initialisieren
            this._displaySettings.Init();

            // Display
            List<string> msgBuffer = new List<string>();

            // Einstellungen für Etot-Anzeige
            XC4ParamConverter.XC4ParamListToSetCmdList(this._displaySettings.ConfigEtotDisplay().ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);

            // Einstellungen für Eday-Anzeige
            XC4ParamConverter.XC4ParamListToSetCmdList(this._displaySettings.ConfigEdayDisplay().ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);

            // Einstellungen für Ppv-Anzeige
            XC4ParamConverter.XC4ParamListToSetCmdList(this._displaySettings.ConfigPowerDisplay().ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);

            // Einstellungen für CO2 derived Anzeige
            XC4ParamConverter.XC4ParamListToSetCmdList(this._displaySettings.ConfigCO2DerivedDisplay().ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);

            // Einstellungen für ToggleDisplay ETot-Äquivalent1
            XC4ParamConverter.XC4ParamListToSetCmdList(this._displaySettings.ConfigValDerivedFromETotDisplay(MeasuredVariableType.EtotEquivalent_1, (double)this._wizardData.GeneralParameter.EtotEquivalentFactor_1).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);

            // Einstellungen für ToggleDisplay ETot-Äquivalent2
            XC4ParamConverter.XC4ParamListToSetCmdList(this._displaySettings.ConfigValDerivedFromETotDisplay(MeasuredVariableType.EtotEquivalent_2, (double)this._wizardData.GeneralParameter.EtotEquivalentFactor_2).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);


            // All six display groups share one buffer and are appended as one block after the
            // reader, E-field and register commands.
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(msgBuffer));
        }

        private void InitReader()
        {
            List<DALNOVAN.CmdInterface.XC4Parameter> xc4ParamList = null;
            List<string> msgBuffer = new List<string>();

            // Int32.Parse throws if the selected baud rate is not an integer string; the value
            // selects the start, frame and character timeouts that the protocol definition
            // returns.
            int baudrate = Int32.Parse((this._wizardData.Inverter as ISerialInverter).SelectedBaudrate);
            xc4ParamList = XC4UserParamBuilderV1.InitModbusReader(4, this._wizardData.ModbusParameter.Adr, this._protocolDef.GetStartTimeout(baudrate), this._protocolDef.GetFrameTimeout(baudrate), this._protocolDef.GetCharTimeout(baudrate), 50001, this._protocolDef.AsciiMode);

            XC4ParamConverter.XC4ParamListToSetCmdList(xc4ParamList.ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);

            // Reader messages enter CmdList before the port messages that InitReaderPort appends.
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(msgBuffer));

            // Com-Port initialisieren
            this.InitReaderPort();
        }

        private void InitModbusRegister()
        {
            // Prüfen ob bestimmte Datenrichtung vom Wechselrichter kommt um falschen Modbus Register-Typ zu überschreiben

            // Momentan
            SolarProtocolVariable protVar = this._protocolDef.GetVariable(MeasuredVariableType.Power) as SolarProtocolVariable;
            List<string> msgBuffer = new List<string>();
            // Each register is configured only if the protocol defines that variable; slots 0, 1
            // and 2 hold power, total energy and daily energy. Register numbers get 40000 added,
            // e.g. 100 is sent as 40100. The EField used is whatever ConfigReaderOutput left,
            // which is unchanged when no display line needs the variable.
            if (protVar != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.ModbusRegisterParamSettings(0, this._protocolDef.RtuMode, this._wizardData.ModbusParameter.RegisterPower + 40000, protVar.EField).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);
            }

            // Etot
            protVar = this._protocolDef.GetVariable(MeasuredVariableType.EnergyTotal) as SolarProtocolVariable;
            if (protVar != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.ModbusRegisterParamSettings(1, this._protocolDef.RtuMode, this._wizardData.ModbusParameter.RegisterEnergyTot + 40000, protVar.EField).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);
            }

            // Eday
            protVar = this._protocolDef.GetVariable(MeasuredVariableType.EnergyDay) as SolarProtocolVariable;
            if (protVar != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.ModbusRegisterParamSettings(2, this._protocolDef.RtuMode, this._wizardData.ModbusParameter.RegisterEnergyDay + 40000, protVar.EField).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);
            }
            
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(msgBuffer));
        }

        private void InitReaderPort()
        {
            List<DALNOVAN.CmdInterface.XC4Parameter> xc4ParamList = null;
            List<string> msgBuffer = new List<string>();

            // RS232 passes the baud rate as the second argument and RS485 as the third, both with
            // the port from GetCpuComPort; any other interface throws NotImplementedException
            // before anything is added.
            if (this._wizardData.InverterInterface == InverterInterfaceType.RS232 || this._wizardData.InverterInterface == InverterInterfaceType.RS485)
            {
                int baudrate = Int32.Parse((this._wizardData.Inverter as ISerialInverter).SelectedBaudrate);
                int com = WizardData.GetCpuComPort(this._wizardData.InverterInterface);
                if (this._wizardData.InverterInterface == InverterInterfaceType.RS232)
                {
                    xc4ParamList = XC4UserParamBuilderV1.InitReaderPort(com, baudrate, -1, -1);
                }
                else if (this._wizardData.InverterInterface == InverterInterfaceType.RS485)
                {
                    xc4ParamList = XC4UserParamBuilderV1.InitReaderPort(com, -1, baudrate, -1);
                }
            }
            else
            {
                throw new NotImplementedException("InverterInterface");
            }

            // Both branches above assign the list; the only other path throws.
            if (xc4ParamList != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(xc4ParamList.ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);
            }

            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(msgBuffer));

        }

        private void ConfigReaderOutput()
        {
            List<string> msgBuffer = new List<string>();
            HashSet<SolarProtocolVariable> configuredVars = new HashSet<SolarProtocolVariable>();
            // For each display line the protocol variable is taken directly or as the Source of a
            // DerivedVariable; lines with no variable, or that resolve to neither, are skipped.
            for (int i = 0; i < this._wizardData.DisplayType.Lines; i++)
            {
                var displayVar = this._wizardData.DisplayType.GetVariable(i);
                if (displayVar == null)
                    continue;
                SolarProtocolVariable protVar = this._protocolDef.GetVariable(displayVar.VarType) as SolarProtocolVariable;
                if(protVar == null)
                {
                    DerivedVariable derivedVar = this._protocolDef.GetVariable(displayVar.VarType) as DerivedVariable;
                    if(derivedVar != null)
                    {
                        protVar = derivedVar.Source as SolarProtocolVariable;
                    }
                }

                // Nur für echte Solarkomm-Variable Efield´s anlegen
                if (protVar != null && (protVar.EField < 0 || this._assignedEfieldVars.Contains(protVar)) && configuredVars.Add(protVar))
                {
                    // EFeld wird im Display benötigt
                    // Nächstes verfügbare wählen und auf '0.2sec' parametrieren

                    if (protVar.EField < 0)
                    {
                        // A variable is configured when its EField is unassigned or was assigned
                        // by this instance before, and only once per pass through configuredVars;
                        // e.g. a total energy line and a line derived from total energy share one
                        // E-field setting. Any other non-negative EField is left untouched. A
                        // negative next index means none is left and throws
                        // EfieldResourceException.
                        protVar.EField = this._wizardData.XC4GlobalParams.NextEfieldIndex;
                        if (protVar.EField < 0)
                        {
                            throw new DALNOVAN.Exceptions.EfieldResourceException("SolarProtModbus can´t get efield for " + protVar.VarType.ToString());
                        }
                        this._assignedEfieldVars.Add(protVar);
                    }

                    // Every configured E-field gets the same settings apart from its index.
                    XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.EFieldSettings(protVar.EField, 1, 0, 0, 0, 0, 0).ToArray(), msgBuffer, XC4CpuCmdList.cmdSet);
                }
            }
            this._cmdList.AddRange(ComSourceItemBuilder.ItemList(msgBuffer));
        }
    }
}
