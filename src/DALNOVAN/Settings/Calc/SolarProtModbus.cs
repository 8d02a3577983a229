/*
 * Builds the ordered list of CPU set commands that sets a device up to read a solar inverter over
 * Modbus and show its values on a display. Generate clears CmdList and appends, in order, reader
 * protocol and serial port settings, evaluation settings for each displayed variable, Modbus
 * register mappings for power, total and daily energy, then display settings from
 * DFieldSettingsCalculator. The order matters because ConfigReaderOutput writes EField indexes
 * onto the protocol variables, and InitModbusRegister then passes those indexes into the register
 * mappings. Each step converts XC4 parameters into command strings and wraps them as
 * ComSourceItems.
 */
using System;
using System.Collections.Generic;

using DALNOVAN.Measurement;
using DALNOVAN.CmdInterface;
using DALNOVAN.Settings.Builder;
using DALNOVAN.Solar.Protocol;
using DALNOVAN.IO;

namespace DALNOVAN.Settings.Calc
{
    class SolarProtModbus : IXC4SettingsGenerator
    {
        private ISolarProtModbus _protocolDef;
        private SolarDisplayConfigurator.WizardData _wizardData;
        private XC4UserParamHandler _userParams;
        private DFieldSettingsCalculator _displaySettings;

        /// <summary>
        /// Rebuilt on every Generate; the getter hands out this same list object.
        /// </summary>
        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();
        public List<ComSourceItem> CmdList
        {
            get { return _cmdList; }
        }




        #region Constructor: SolarProtModbus
        public SolarProtModbus(ISolarProtModbus protocolDef, SolarDisplayConfigurator.WizardData wizardData, XC4UserParamHandler userParams)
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

            // Built from the same three inputs, so the display settings follow the same protocol
            // and wizard choices.
            _displaySettings = new DFieldSettingsCalculator(protocolDef, wizardData, userParams);

            // Assigned through the type rather than this instance, so the params of the most
            // recently constructed generator apply to every later builder call.
            XC4UserParamBuilder.UserParams = _userParams;
        }
        #endregion

        #region Public Method: Generate
        public void Generate()
        {
            // Clearing first lets Generate run again without keeping commands from an earlier run.
            _cmdList.Clear();
            #region init reader
            InitReader();
            #endregion
            #region config reader output
            ConfigReaderOutput();

            #endregion

            #region init modbus register
            InitModbusRegister();
            #endregion

            #region config display
            // Init runs before the Config calls. The four display blocks share one string list, so
            // their commands keep the order Etot, Eday, Power, CO2.
            _displaySettings.Init();

            var dispParamList = new List<String>();
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigEtotDisplay().ToArray(),
                                            dispParamList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigEdayDisplay().ToArray(),
                                            dispParamList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigPowerDisplay().ToArray(),
                                            dispParamList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigCO2DerivedDisplay().ToArray(),
                                            dispParamList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(dispParamList));
            #endregion
        }
        #endregion

        #region Private Method: InitReader
        private void InitReader()
        {
            var readerParamList = new List<String>();
            // The inverter must be an ISerialInverter with a numeric SelectedBaudrate; otherwise
            // the cast yields null and the member access throws, or int.Parse throws.
            int baudrate = int.Parse(((_wizardData.Inverter as DALNOVAN.Solar.Inverter.ISerialInverter).SelectedBaudrate));

            // Start, frame and char timeouts come from the protocol definition for this baud rate;
            // the slave address comes from the wizard.
            XC4ParamConverter.XC4ParamListToSetCmdList(
                        XC4UserParamBuilder.InitModbusReader(
                                            XC4UserParam.ModbusReaderProtocol.MODBUS_RTU,
                                            _wizardData.ModbusParameter.Adr,
                                            _protocolDef.GetStartTimeout(baudrate),
                                            _protocolDef.GetFrameTimeout(baudrate),
                                            _protocolDef.GetCharTimeout(baudrate),
                                            50001,
                                            _protocolDef.AsciiMode).ToArray(),
                        readerParamList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(readerParamList));

            // Port settings are appended after the reader protocol settings.
            InitReaderPort();
        }
        #endregion

        #region Private Method: InitModbusRegister
        /// <summary>
        /// Slots 0, 1 and 2 hold power, total energy and daily energy; a variable the protocol
        /// lacks leaves its slot without commands. Wizard register numbers are offset by 40000, so
        /// 3 becomes 40003, and each one is tied to the EField index that ConfigReaderOutput set
        /// earlier.
        /// </summary>
        private void InitModbusRegister()
        {
            SolarProtocolVariable spv;
            var paramList = new List<String>();

            spv = _protocolDef.GetVariable(MeasuredVariableType.Power) as SolarProtocolVariable;
            if (spv != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.ModbusRegisterParamSettings(0,
                                  _protocolDef.RtuMode,
                                  _wizardData.ModbusParameter.RegisterPower + 40000,
                                  spv.EField).ToArray(),
                paramList, XC4CpuCmdList.cmdSet);
            }
            
            spv = _protocolDef.GetVariable(MeasuredVariableType.EnergyTotal) as SolarProtocolVariable;
            
            if (spv != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.ModbusRegisterParamSettings(1,
                                  _protocolDef.RtuMode,
                                  _wizardData.ModbusParameter.RegisterEnergyTot + 40000,
                                  spv.EField).ToArray(),
                paramList, XC4CpuCmdList.cmdSet);
            }

            spv = _protocolDef.GetVariable(MeasuredVariableType.EnergyDay) as SolarProtocolVariable;
            if (spv != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(
                XC4UserParamBuilder.ModbusRegisterParamSettings(2,
                                  _protocolDef.RtuMode,
                                  _wizardData.ModbusParameter.RegisterEnergyDay + 40000,
                                  spv.EField).ToArray(),
                paramList, XC4CpuCmdList.cmdSet);
            }

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(paramList));

        }
        #endregion


        #region Private Method: InitReaderPort
        private void InitReaderPort()
        {
            List<XC4Parameter> paramList = null;
            var stringList = new List<String>();

            // Only RS232 and RS485 are handled; any other interface throws NotImplementedException
            // before any port command is added.
            if (_wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.RS232 ||
                _wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.RS485)
            {
                int baudrate = int.Parse((_wizardData.Inverter as DALNOVAN.Solar.Inverter.ISerialInverter).SelectedBaudrate);
                int serialport = SolarDisplayConfigurator.WizardData.GetCpuComPort(_wizardData.InverterInterface);
                if (_wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.RS232)
                {
                    // For RS232 the baud rate goes in the second argument, and -1 fills the other
                    // rate positions.
                    paramList = XC4UserParamBuilder.InitReaderPort(
                                                    serialport,
                                                    baudrate,
                                                    -1,
                                                    -1);
                }
                else if (_wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.RS485)
                {
                    // For RS485 the baud rate moves to the third argument.
                    paramList = XC4UserParamBuilder.InitReaderPort(
                                                    serialport,
                                                    -1,
                                                    baudrate,
                                                    -1);
                }
            }
            else
                throw new NotImplementedException("InverterInterface");
            if (paramList != null)
                XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), stringList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(stringList));
        }
        #endregion

        #region Private Method: ConfigReaderOutput
        private void ConfigReaderOutput()
        {
            var cmdList = new List<String>();
            // Each display line is visited in order; a line with no variable is skipped.
            for (int i = 0; i < _wizardData.DisplayType.Lines; i++)
            {
                var dispVar = _wizardData.DisplayType.GetVariable(i);
                if (dispVar == null)
                    continue;
                var spvar = _protocolDef.GetVariable(dispVar.VarType) as SolarProtocolVariable;

                if (spvar == null)
                {
                    // A derived variable is evaluated through its source, so the source variable
                    // receives the EField.
                    var derivedVar = _protocolDef.GetVariable(dispVar.VarType) as DerivedVariable;
                    if (derivedVar != null)
                    {
                        spvar = derivedVar.Source as SolarProtocolVariable;
                    }
                }
                // An EField below zero means no index yet. The index is written back onto the
                // shared variable, so a second line or a later Generate call that reaches the same
                // variable adds no evaluation settings again.
                if (spvar != null && spvar.EField < 0)
                {
                    // A negative index from the global pool means none are left, and the build
                    // stops with EfieldResourceException.
                    spvar.EField = XC4GlobalParams.NextEfieldIndex;
                    if(spvar.EField < 0)
                        throw new MyException.EfieldResourceException("SolarProtModbus can´t get efield for "+spvar.VarType.ToString());
                    XC4ParamConverter.XC4ParamListToSetCmdList(
                        XC4UserParamBuilder.EvalParamSettings(
                            spvar.EField, 1, 0, 0, 0, 0, 0).ToArray(),
                        cmdList, XC4CpuCmdList.cmdSet);
                }

            }
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }
        #endregion

    }
}
