/*
 * Builds the command list that sets up a fixed-position text reader for the inverter protocol and
 * the display fields fed from it. Generate clears the shared _cmdList and then appends, in order,
 * the reader definition, the reader port settings, one evaluation field per distinct source
 * variable, and the display and derived-channel settings from DFieldSettingsCalculator. Each step
 * turns parameter lists into set commands and appends them, so the order of the calls in Generate
 * is the order of the output commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO;
using DALNOVAN.Measurement;
using DALNOVAN.Settings.Builder;
using DALNOVAN.Solar.Inverter;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Settings.Calc {
	class SolarProtFixedPos : IXC4SettingsGenerator {

		#region private members
		private ISolarProtFixedPos _protocolDef;
		private SolarDisplayConfigurator.WizardData _wizardData;
		private XC4UserParamHandler _userParams;
		private DFieldSettingsCalculator _displaySettings;

		private List<ComSourceItem> _cmdList = new List<ComSourceItem>();
		#endregion

		public SolarProtFixedPos(ISolarProtFixedPos protocolDef, SolarDisplayConfigurator.WizardData wizardData, XC4UserParamHandler userParams) {
			if (protocolDef == null)
				throw new ArgumentNullException("protocolDef");
			if (wizardData == null)
				throw new ArgumentNullException("wizardData");
			if (userParams == null)
				throw new ArgumentNullException("userParams");

			_protocolDef = protocolDef;
			_wizardData = wizardData;
			_userParams = userParams;

			// calculations for display units
			_displaySettings = new DFieldSettingsCalculator(protocolDef, wizardData, userParams);

			// This is a static assignment, so each new instance replaces the handler that the
			// builder calls in this class use.
			XC4UserParamBuilder.UserParams = _userParams;
		}

		#region public properties
		public List<ComSourceItem> CmdList { get { return _cmdList; } }
		#endregion

		#region public methods
		/// <summary>
		/// generate command list
		/// </summary>
		public void Generate() {
			// Clearing first lets Generate be called more than once without duplicating commands.
			_cmdList.Clear();

			// init reader
			InitReader();

			// init reader output variables
			ConfigReaderOutput();

			// display and z-channel
			_displaySettings.Init();

			// Display commands are gathered locally and appended in one batch, so they always
			// follow the reader and port commands already in _cmdList.
			List<string> cmdList = new List<string>();
			// first display line
			XC4ParamConverter.XC4ParamListToSetCmdList(
				_displaySettings.ConfigEtotDisplay().ToArray(),
				cmdList, XC4CpuCmdList.cmdSet);
			XC4ParamConverter.XC4ParamListToSetCmdList(
				_displaySettings.ConfigEdayDisplay().ToArray(),
				cmdList, XC4CpuCmdList.cmdSet);
			XC4ParamConverter.XC4ParamListToSetCmdList(
				_displaySettings.ConfigPowerDisplay().ToArray(),
				cmdList, XC4CpuCmdList.cmdSet);

			// z-channel functions
			XC4ParamConverter.XC4ParamListToSetCmdList(
				_displaySettings.ConfigCO2DerivedDisplay().ToArray(),
				cmdList, XC4CpuCmdList.cmdSet);
			XC4ParamConverter.XC4ParamListToSetCmdList(
				_displaySettings.ConfigEdayDerivedDisplay().ToArray(),
				cmdList, XC4CpuCmdList.cmdSet);

			// transmit independent secondary variable to display:
			// value comes from reader; unit + decimal digits are constant
			XC4ParamConverter.XC4ParamListToSetCmdList(
				_displaySettings.ConfigIndependentSecondaryVariableDisplay().ToArray(),
				cmdList, XC4CpuCmdList.cmdSet);

			_cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
		}

		#endregion

		#region private methods

		/// <summary>
		/// init reader - depends on protocol
		/// </summary>
		private void InitReader() {
			List<string> cmdList = new List<string>();

			// reader definitions
			string adjustedFillChar = "";
			// In Tab mode the decimal point byte joins the fill characters only when it is above a
			// space. For example, ',' (0x2C) is added, while a zero byte is skipped.
			if (_protocolDef.DecMode == DecPointMode.Tab) {
				if (_protocolDef.DecPoint > (byte)' ')
					adjustedFillChar += Encoding.ASCII.GetString(
						new byte[] { _protocolDef.DecPoint });
			} else if (_protocolDef.DecMode == DecPointMode.Var)
				adjustedFillChar += "'";
			else
				throw new NotImplementedException("_def.DecMode");
			// The protocol's fill character is appended unless it appears in the ignore list.
			if (!XC4UserParamHandler.READER_DEF_IGNORE.Contains(_protocolDef.FillChar))
				adjustedFillChar += _protocolDef.FillChar.ToString();
			// If neither step added a character, an apostrophe is used so the reader never
			// receives an empty fill string.
			if (adjustedFillChar == "")
				adjustedFillChar = "'";

			XC4ParamConverter.XC4ParamListToSetCmdList(
				XC4UserParamBuilder.InitFixedReader(1, _protocolDef.CheckStartChar,
					_protocolDef.StartString,
					_protocolDef.EndChar,
					_protocolDef.DecPoint,
					adjustedFillChar).ToArray(),
				cmdList, XC4CpuCmdList.cmdSet);
			_cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));

			// configure reader port
			InitReaderPort();
		}

		private void InitReaderPort() {
			List<XC4Parameter> readerPortParams = null;
			List<string> cmdList = new List<string>();
			if (_wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.RS232
				|| _wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.RS485) {
				// The baud rate is stored as text on the inverter, so int.Parse throws if it is
				// not numeric.
				int baudRate = int.Parse((
					_wizardData.Inverter as ISerialInverter).SelectedBaudrate);
				int cpuSerialPortIndex = SolarDisplayConfigurator.WizardData.GetCpuComPort(
					_wizardData.InverterInterface);

				// The same builder call is used for both serial types. The baud rate goes in the
				// second argument for RS232 and the third for RS485, and the unused slots get -1.
				if (_wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.RS232)
					readerPortParams = XC4UserParamBuilder.InitReaderPort(
						cpuSerialPortIndex, baudRate, -1, -1);
				else if (_wizardData.InverterInterface == SolarDisplayConfigurator.InverterInterfaceType.RS485)
					readerPortParams = XC4UserParamBuilder.InitReaderPort(
						cpuSerialPortIndex, -1, baudRate, -1);
			} else {
				switch (_wizardData.InverterInterface) {
					// CTL3 uses the fixed port index 3 and passes no baud values.
					case SolarDisplayConfigurator.InverterInterfaceType.CTL3:
						// no unit to set
						readerPortParams = XC4UserParamBuilder.InitReaderPort(
							3, -1, -1, -1);
						break;
					default:
						throw new NotImplementedException("InverterInterface");
				}
			}
			if (readerPortParams != null) {
				XC4ParamConverter.XC4ParamListToSetCmdList(
					readerPortParams.ToArray(),
					cmdList, XC4CpuCmdList.cmdSet);
			}
			_cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
		}

		/// <summary>
		/// configure reader output
		/// </summary>
		private void ConfigReaderOutput() {
			int tmpEFieldIndicator;
			HashSet<FixedPosVariable> configuredDefs = new HashSet<FixedPosVariable>();

			List<string> cmdList = new List<string>();
			// Lines without a variable return null and are skipped. A derived variable is resolved
			// to its fixed-position source, so the reader evaluates the source value.
			for (int i = 0; i < _wizardData.DisplayType.Lines; i++) {
				var dfldStatus = _wizardData.DisplayType.GetVariable(i);
				if (dfldStatus != null) {
					FixedPosVariable def =
						_protocolDef.GetVariable(dfldStatus.VarType) as FixedPosVariable;
					if (def == null) {
						DerivedVariable derivedDef = _protocolDef.GetVariable(dfldStatus.VarType) as
							DerivedVariable;
						if (derivedDef != null)
							def = derivedDef.Source as FixedPosVariable;
					}
					if (def != null) {
						if (configuredDefs.Add(def)) {
							// The decimal place is passed only in Var mode. In Tab mode the
							// decimal point is a reader fill character instead, so 0 is passed.
							tmpEFieldIndicator = _protocolDef.DecMode == DecPointMode.Var ? def.DecPlace : 0;
							// An EField is assigned once per definition, and a definition that
							// was already configured in this pass is skipped, so derived variables
							// that share a source set up only one field.
							if (def.EField < 0)
								def.EField = XC4GlobalParams.NextEfieldIndex;
							// A negative index after requesting a new field means no evaluation
							// field is free, and configuration stops with an exception.
							if (def.EField < 0)
								throw new MyException.EfieldResourceException(
									"SolarProtFixedPos can´t get efield for " + def.VarType);
							XC4ParamConverter.XC4ParamListToSetCmdList(XC4UserParamBuilder.EvalParamSettings(
								def.EField,
								1,
								0,
								0,
								def.Digits,
								def.Position,
								tmpEFieldIndicator).ToArray(),
								cmdList, XC4CpuCmdList.cmdSet);
						}
					}
				}
			}
			_cmdList.AddRange(ComSourceItemBuilder.ItemList(cmdList));
		}

		#endregion
	}
}
