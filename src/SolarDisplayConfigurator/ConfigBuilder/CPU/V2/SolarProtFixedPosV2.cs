/*
 * Configures the CPU to read an inverter's fixed-position text protocol and to show its values.
 * Generate clears _cmdList, then InitReader sets reader framing, fill and decimal handling and the
 * port for the inverter interface. ConfigReaderOutput then gives each protocol variable that a
 * display line uses an EField with position, width and decimal places. Finally
 * DFieldSettingsCalculatorV2 adds display commands for energy, power, CO2, ETot equivalents,
 * derived and secondary values. EField indices are written onto the variable objects of the
 * protocol definition that the calculator also received, and ConfigReaderOutput runs before the
 * calculator's Init. The builder helpers rely on the static XC4UserParamBuilderV2.UserParams set
 * in the constructor.
 */
using SolarDisplayConfigurator.ConfigBuilder.Calc.V2;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using DALNOVAN.Exceptions;
using DALNOVAN.IO;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V2
{
    class SolarProtFixedPosV2 : IXC4SettingsGenerator
    {
        private ISolarProtFixedPos _protocolDef;
        private WizardData _wizardData;
        private XC4UserParamHandlerV2 _userParams;
        /// <summary>
        /// Created once per instance; Init is called again on every Generate.
        /// </summary>
        private DFieldSettingsCalculatorV2 _displaySettings;

        private List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        public SolarProtFixedPosV2(ISolarProtFixedPos protocolDef, WizardData wizardData, XC4UserParamHandlerV2 userParams)
        {
            if (protocolDef == null) { throw new ArgumentNullException("protocolDef"); }
            if (wizardData == null) { throw new ArgumentNullException("wizardData"); }
            if (userParams == null) { throw new ArgumentNullException("userParams"); }

            _protocolDef = protocolDef;
            _wizardData = wizardData;
            _userParams = userParams;
            _displaySettings = new DFieldSettingsCalculatorV2(protocolDef, wizardData, userParams);

            //XC4UserParamBuilderV2 muss vorgängig das UserParams-Objekt kennen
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
            // Clearing first keeps a repeated Generate from appending a second command set.
            _cmdList.Clear();
            InitReader();
            ConfigReaderOutput();
            _displaySettings.Init();
            List<string> displayCmdList = new List<string>();
            //Dispaly Items
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigEtotDisplay().ToArray(), displayCmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigEyearDisplay().ToArray(), displayCmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigEdayDisplay().ToArray(), displayCmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigPowerDisplay().ToArray(), displayCmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigCO2DerivedDisplay().ToArray(), displayCmdList, XC4CpuCmdList.cmdSet);
            // The decimal equivalent factors are cast to double for the calculator.
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigValDerivedFromETotDisplay(MeasuredVariableType.EtotEquivalent_1, (double)_wizardData.GeneralParameter.EtotEquivalentFactor_1).ToArray(), displayCmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigValDerivedFromETotDisplay(MeasuredVariableType.EtotEquivalent_2, (double)_wizardData.GeneralParameter.EtotEquivalentFactor_2).ToArray(), displayCmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigEdayDerivedDisplay().ToArray(), displayCmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigIndependentSecondaryVariableDisplay().ToArray(), displayCmdList, XC4CpuCmdList.cmdSet);

            _cmdList.AddRange(ComSourceItemBuilder.ItemList(displayCmdList));
        }


        private void InitReader()
        {
            List<string> cmdTmp = new List<string>();

            // Collects the characters passed as bFillIgnore.
            string startChar = "";
            if (_protocolDef.DecMode == DecPointMode.Fix)
            {
                // DecPoint is a byte written as one ASCII character, and only when it lies above
                // the space character; in Fix mode a lower value adds nothing.
                if (_protocolDef.DecPoint > 32) // 0x20 = space
                {
                    startChar = startChar + Encoding.ASCII.GetString(new byte[] { _protocolDef.DecPoint });
                }
            }
            else if (_protocolDef.DecMode == DecPointMode.Var)
            {
                // Variable decimal mode adds an apostrophe.
                startChar = startChar + "'";
            }
            else
            {
                throw new NotImplementedException("_def.DecMode");
            }

            // The fill character is added unless READER_DEF_IGNORE lists it.
            if (!XC4UserParamValues.READER_DEF_IGNORE.Contains(_protocolDef.FillChar))
            {
                startChar = startChar + _protocolDef.FillChar.ToString();
            }

            // Example: Fix mode, DecPoint at or below 32 and an ignored fill char leave the string
            // empty, so "'" is used and the parameter is never empty.
            if(startChar=="")
            {
                startChar="'";
            }

            //IN.RD.xx.Use, IN.RD.xx.Start, IN.RD.xx.End, IN.RD.xx.FillIgnore, IN.RD.xx.DecPoint, IN.RD.xx.TimeOut
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.InitFixedReader(bUse: 1, checkStartChar: _protocolDef.CheckStartChar, start: _protocolDef.StartString, end: _protocolDef.EndChar, decPoint: _protocolDef.DecPoint, bFillIgnore: startChar).ToArray(), cmdTmp, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdTmp));

            // Port commands are appended after the reader commands.
            InitReaderPort();
        }


        private void InitReaderPort()
        {
            List<XC4Parameter> commandList = null;
            List<string> cmdTmp = new List<string>();

            if ((_wizardData.InverterInterface == InverterInterfaceType.RS232) || (_wizardData.InverterInterface == InverterInterfaceType.RS485))
            {
                // int.Parse throws FormatException for a non-numeric rate. If the inverter is not
                // an ISerialInverter, the cast yields null and the member access throws
                // NullReferenceException.
                int baudrate = int.Parse((_wizardData.Inverter as ISerialInverter).SelectedBaudrate);
                int comPort = WizardData.GetCpuComPort(_wizardData.InverterInterface);

                if (_wizardData.InverterInterface == InverterInterfaceType.RS232)
                {
                    // The RS232 rate goes in the iRs232Bd slot, and below the RS485 rate goes in
                    // the iRs485Bd slot.
                    commandList = XC4UserParamBuilderV2.InitReaderPort(iPortIdx: comPort, iRs232Bd: baudrate, iRs485Bd: -1, iRefRs485Bd: -1);

                }
                else if (_wizardData.InverterInterface == InverterInterfaceType.RS485)
                {
                    commandList = XC4UserParamBuilderV2.InitReaderPort(iPortIdx: comPort, iRs232Bd: -1, iRs485Bd: baudrate, iRefRs485Bd: -1);
                }
            }
            else if (_wizardData.InverterInterface == InverterInterfaceType.Ethernet)
            {
                SolarInverter inverter = _wizardData.Inverter;
                // Ethernet always uses port index 3 and leaves every baud rate at -1.
                commandList = XC4UserParamBuilderV2.InitReaderPort(iPortIdx: 3, iRs232Bd: -1, iRs485Bd: -1, iRefRs485Bd: -1/*DALNOVAN-Treiber setzt diese Parameter selber*/);
            }
            else
            {
                // Any other interface throws, leaving Generate stopped with the reader commands
                // already in _cmdList.
                throw new NotImplementedException("InverterInterface");
            }

            if (commandList != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(commandList.ToArray(), cmdTmp, XC4CpuCmdList.cmdSet);
            }
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdTmp));
        }

        private void ConfigReaderOutput()
        {
            List<String> cmdTmp = new List<string>();
            int decPlace;
            List<FixedPosVariable> doneVars = new List<FixedPosVariable>();
            for (int i = 0; i < _wizardData.DisplayType.Lines; i++)
            {
                // Lines with no variable are skipped.
                DisplayVariable dispValInfo = _wizardData.DisplayType.GetVariable(i);
                if (dispValInfo != null)
                {
                    // A direct FixedPosVariable is used; failing that, a DerivedVariable's source
                    // is used if it is one. Any other variable gets no EField.
                    FixedPosVariable protVariable = _protocolDef.GetVariable(dispValInfo.VarType) as FixedPosVariable;
                    if (protVariable == null)
                    {
                        DerivedVariable derVar = _protocolDef.GetVariable(dispValInfo.VarType) as DerivedVariable;
                        if (derVar != null)
                        {
                            protVariable = derVar.Source as FixedPosVariable;
                        }
                    }

                    if (protVariable != null)
                    {
                        // A variable is set up once per Generate and keeps an EField it already
                        // has, so several display lines sharing one source, directly or through a
                        // DerivedVariable, share one field.
                        if (!doneVars.Contains(protVariable))
                        {
                            doneVars.Add(protVariable);
                            // Var mode passes the variable's DecPlace; Fix mode passes 0.
                            decPlace = (_protocolDef.DecMode == DecPointMode.Var) ? protVariable.DecPlace : 0;

                            //IN.RD.xx.NumOut
                            if (protVariable.EField < 0)
                            {
                                // A value still negative after this read is treated as no free
                                // field and raises EfieldResourceException below.
                                protVariable.EField = _wizardData.XC4GlobalParams.NextEfieldIndex;
                            }
                            if (protVariable.EField < 0)
                            {
                                throw new EfieldResourceException("SolarProtFixedPos can´t get efield for " + protVariable.VarType.ToString());
                            }
                            // Uses the assigned field index, used flag 1, and the width and start
                            // position taken from the protocol definition.
                            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV2.EFieldSettings(protVariable.EField, 1 /*Use*/, 0, 0, protVariable.Digits, protVariable.Position, decPlace).ToArray(), cmdTmp, XC4CpuCmdList.cmdSet);
                        }
                    }
                }
            }
            // Appended once after all lines are processed.
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdTmp));
        }
    }
}
