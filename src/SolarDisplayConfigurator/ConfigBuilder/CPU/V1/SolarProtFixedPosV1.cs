/*
 * Builds the CPU set commands for an inverter that uses a fixed-position serial protocol. It
 * defines the reader that parses the protocol string, binds that reader to the port chosen in the
 * wizard, gives each displayed protocol variable an EField, and then appends the display-field
 * settings from DFieldSettingsCalculatorV1. Generate runs these steps in that order, and each step
 * converts its parameter lists to set commands and appends them to the shared CmdList. EField
 * indices come from the wizard's global counter and are stored on the protocol variables
 * themselves. The constructor points the static XC4UserParamBuilderV1.UserParams at its handler
 * before any builder call is made here.
 */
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

namespace SolarDisplayConfigurator.ConfigBuilder.CPU.V1
{
    /// <summary>
    /// Erzeugt CpuSettings für SolarProtFixedPos.
    /// </summary>
    internal class SolarProtFixedPosV1 : IXC4SettingsGenerator
    {
        #region Felder

        Protocol.ISolarProtFixedPos _protocolDef;
        WizardData _wizardData;
        XC4UserParamHandlerV1 _userParams;
        ConfigBuilder.Calc.V1.DFieldSettingsCalculatorV1 _displaySettings;

        /// <summary>
        /// Output of Generate; it is cleared at the start of each call, so CmdList holds only the
        /// commands of the latest run.
        /// </summary>
        List<ComSourceItem> _cmdList = new List<ComSourceItem>();

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="protocolDef">Encapsulation of the used solar protocol.</param>
        /// <param name="wizardData">The general user settings.</param>
        /// <param name="userParams">Encapsulation of the dalnovan module availability.</param>
        public SolarProtFixedPosV1(Protocol.ISolarProtFixedPos protocolDef, WizardData wizardData, XC4UserParamHandlerV1 userParams)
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
            _protocolDef = protocolDef;
            _wizardData = wizardData;
            _userParams = userParams;
            _displaySettings = new ConfigBuilder.Calc.V1.DFieldSettingsCalculatorV1(protocolDef, wizardData, userParams);
            // This property is static, so it applies to every later XC4UserParamBuilderV1 call,
            // including calls from other generators, until another constructor overwrites it.
            XC4UserParamBuilderV1.UserParams = _userParams;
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

        /// <summary>
        /// ConfigReaderOutput writes the EField indices onto the protocol variables before
        /// _displaySettings.Init runs, and the reader commands come first in CmdList. All
        /// display-field commands are collected as strings in one list and converted to source
        /// items once, at the end.
        /// </summary>
        public void Generate()
        {
            _cmdList.Clear();
            InitReader();
            ConfigReaderOutput();
            _displaySettings.Init();
            List<string> cmdList = new List<string>();
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigEtotDisplay().ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigEyearDisplay().ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigEdayDisplay().ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigPowerDisplay().ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigCO2DerivedDisplay().ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            // user defined derived values
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigValDerivedFromETotDisplay(MeasuredVariableType.EtotEquivalent_1, (double)_wizardData.GeneralParameter.EtotEquivalentFactor_1).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            // This is the same derivation as the EtotEquivalent_1 line with the second factor;
            // both factors are cast to double before being passed on.
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigValDerivedFromETotDisplay(MeasuredVariableType.EtotEquivalent_2, (double)_wizardData.GeneralParameter.EtotEquivalentFactor_2).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigEdayDerivedDisplay().ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            XC4ParamConverter.XC4ParamListToSetCmdList(_displaySettings.ConfigIndependentSecondaryVariableDisplay().ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        #endregion

        #region private Methoden

        /// <summary>
        /// Reader initialisieren
        /// </summary>
        private void InitReader()
        {
            List<string> cmdList = new List<string>();
            // decChar collects the characters passed as the last argument of InitFixedReader. In
            // fixed mode that is the decimal point and in variable mode an apostrophe, followed by
            // the fill character unless it is in READER_DEF_IGNORE.
            string decChar = "";
            if (_protocolDef.DecMode == Protocol.DecPointMode.Fix)
            {
                // Only bytes above 0x20 (ASCII space) are used, so a zero or control byte adds
                // nothing; for example DecPoint 0x2C becomes ",".
                if (_protocolDef.DecPoint > 0x20)
                {
                    decChar += (System.Text.ASCIIEncoding.ASCII.GetString(new byte[] { _protocolDef.DecPoint }));
                }
            }
            else if (_protocolDef.DecMode == Protocol.DecPointMode.Var)
            {
                decChar += ("'");
            }
            else
            {
                // Any decimal-point mode other than Fix and Var stops generation here, before any
                // reader command has been added.
                throw new NotImplementedException("_def.DecMode");
            }
            if (!XC4UserParamValues.READER_DEF_IGNORE.Contains(_protocolDef.FillChar))
            {
                decChar += (_protocolDef.FillChar.ToString());
            }
            // Falls back to an apostrophe when nothing was collected, for example fixed mode with
            // DecPoint 0 and an ignored fill character, so InitFixedReader never receives an empty
            // string from here.
            if (decChar == "")
            {
                decChar = "'";
            }
            XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.InitFixedReader(
                1,
                _protocolDef.CheckStartChar,
                _protocolDef.StartString,
                _protocolDef.EndChar,
                _protocolDef.DecPoint,
                decChar).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
            InitReaderPort();
        }

        /// <summary>
        /// Reader mit Port verbinden.
        /// </summary>
        private void InitReaderPort()
        {
            List<XC4Parameter> readerParam = null;
            List<string> cmdList = new List<string>();
            if ((_wizardData.InverterInterface == InverterInterfaceType.RS232) || (_wizardData.InverterInterface == InverterInterfaceType.RS485))
            {
                // Only serial interfaces reach this line. The inverter is cast to ISerialInverter
                // and its baud-rate text is parsed, so a non-numeric value makes int.Parse throw
                // FormatException.
                int baud = int.Parse((_wizardData.Inverter as Inverter.ISerialInverter).SelectedBaudrate);
                int port = WizardData.GetCpuComPort(_wizardData.InverterInterface);
                if (_wizardData.InverterInterface == InverterInterfaceType.RS232)
                {
                    // RS232 passes the baud rate in the second slot and RS485 in the third; the
                    // unused slots get -1.
                    readerParam = XC4UserParamBuilderV1.InitReaderPort(port, baud, -1, -1);
                }
                else if (_wizardData.InverterInterface == InverterInterfaceType.RS485)
                {
                    readerParam = XC4UserParamBuilderV1.InitReaderPort(port, -1, baud, -1);
                }
            }
            else if (_wizardData.InverterInterface == InverterInterfaceType.Ethernet)
            {
                // Ethernet uses the fixed port 3 and passes no baud rate.
                readerParam = XC4UserParamBuilderV1.InitReaderPort(3, -1, -1, -1
                    );
            }
            else
            {
                // The reader is bound only for RS232, RS485 or Ethernet; S0 and any other
                // interface throw here.
                throw new NotImplementedException("InverterInterface");
            }
            if (readerParam != null)
            {
                XC4ParamConverter.XC4ParamListToSetCmdList(readerParam.ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            }
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        /// <summary>
        /// Readerausgang konfiguieren.
        /// </summary>
        private void ConfigReaderOutput()
        {
            List<string> cmdList = new List<string>();
            int decMode;
            List<FixedPosVariable> doneVars = new List<FixedPosVariable>();
            // Walks each display line and skips two cases: empty lines (a null variable) and
            // variables that are neither fixed-position nor derived from one.
            for (int index = 0; index < _wizardData.DisplayType.Lines; index++)
            {
                DisplayVariable dspVar = _wizardData.DisplayType.GetVariable(index);
                if (dspVar != null)
                {
                    FixedPosVariable fixVar = _protocolDef.GetVariable(dspVar.VarType) as FixedPosVariable;
                    if (fixVar == null)
                    {
                        DerivedVariable derVar = _protocolDef.GetVariable(dspVar.VarType) as DerivedVariable;
                        if (derVar != null)
                        {
                            // A derived variable has no position of its own, so the fixed-position
                            // variable it is derived from is configured instead.
                            fixVar = derVar.Source as FixedPosVariable;
                        }
                    }
                    // A source shared by several lines is set up only once per Generate; a
                    // negative EField means no index has been assigned yet.
                    if ((fixVar != null) && !doneVars.Contains(fixVar))
                    {
                        doneVars.Add(fixVar);
                        // In variable mode the field keeps the variable's decimal places, and in
                        // fixed mode 0 is passed; for example DecPlace 2 gives decMode 2 only when
                        // DecMode is Var.
                        decMode = (_protocolDef.DecMode == Protocol.DecPointMode.Var) ? fixVar.DecPlace : 0;
                        if (fixVar.EField < 0)
                        {
                            // The index is written onto the variable object, so it outlives this
                            // call and later runs see it as already assigned.
                            fixVar.EField = _wizardData.XC4GlobalParams.NextEfieldIndex;
                        }
                        // A value that is still negative means the global counter handed out no
                        // index, and generation stops with EfieldResourceException.
                        if (fixVar.EField < 0)
                        {
                            throw new EfieldResourceException(string.Format("SolarProtFixedPos can´t get efield for {0}", fixVar.VarType.ToString()));
                        }
                        XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilderV1.EFieldSettings(
                            fixVar.EField,
                            1,
                            0,
                            0,
                            fixVar.Digits,
                            fixVar.Position,
                            decMode).ToArray(), cmdList, XC4CpuCmdList.cmdSet);
                    }
                }
            }
            _cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
        }

        #endregion
    }
}
