/*
 * Collects the Modbus TCP register settings for the lifetime energy value, named "E_LIFE", and
 * writes them into the shared WizardData. The constructor fills the fixed choice lists and
 * defaults. The enable checkbox greys the inputs through UpdateControls, and picking a data type
 * derives the register count. The register address is checked when it loses focus; while that
 * check has left an error, DoNext refuses to advance and UpdateWizardData writes nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SolarDisplayConfigurator.ConfigBuilder.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using SolarDisplayConfiguratorBase;
using DALNOVAN.CmdInterface.ETH;

namespace SolarDisplayConfigurator
{
	public partial class WizPageModbusTcpEnergy : WizardPageBase
	{
		private WizardData _wizardData;

		public WizPageModbusTcpEnergy(WizardData data, string stepName) : base(stepName)
		{
			// InitializeComponent must run first because it creates the controls and wires the
			// handlers that the lines below trigger.
			InitializeComponent();
			InitializeToolTip();

			comboBoxUnit.Items.AddRange(new string[] { "Wh", "kWh", "MWh" });
			comboBoxUnit.SelectedItem = "kWh";

			comboBoxRegisterOrder.Items.AddRange(new string[] { "high", "low" });
			comboBoxRegisterOrder.SelectedItem = "high";

			comboBoxDataType.Items.AddRange(new string[] { "SINT16", "SINT32", "SINT64", "UINT16", "UINT32", "UINT64", "FLOAT", "SINT16SUNSPEC", "SINT32SUNSPEC", "SINT64SUNSPEC", "UINT16SUNSPEC", "UINT32SUNSPEC", "UINT64SUNSPEC" });
			// The data type handler is already wired, so this selection raises
			// SelectedIndexChanged and sets the register count for "SINT16".
			comboBoxDataType.SelectedItem = "SINT16";

			textBoxRegister.Text = "200";
			// UpdateControls never touches this control, so it stays disabled and changes only
			// through the data type selection.
			numericUpDownRegisterCount.Enabled = false;

			_wizardData = data;
			UpdateControls();
		}

		public override bool DoNext()
		{
			// Only the register address can hold an error; the other inputs are bounded by their
			// controls.
			if( HasError() )
			{
				return false;
			}
			return true;
		}
		public override bool DoPrev()
		{
			return base.DoPrev();
		}

		public override void UpdateWizardData()
		{
			if( HasError() )
			{
				return;
			}
			// The parameter object is created only when missing, so values already stored in it
			// are kept.
			if( _wizardData.ModbusTcpParameter == null )
			{
				_wizardData.ModbusTcpParameter = new ModbusTcpParam();
			}
			_wizardData.ModbusTcpParameter.EnergyEnabled = checkEnable.Checked;
			// Each call replaces any earlier value object, and it is filled even when the checkbox
			// is off. Numbers are stored as strings, so a decimal factor of -3 becomes "-3".
			_wizardData.ModbusTcpParameter.EnergyVal = new ModbusValue
			{
				Name = "E_LIFE",
				RegAdr = textBoxRegister.Text,
				RegCount = numericUpDownRegisterCount.Value.ToString(),
				DataType = comboBoxDataType.SelectedItem as string,
				DecimalFactor = numericUpDownDecimalFactor.Value.ToString(),
				Unit = comboBoxUnit.SelectedItem as string,
				FunctionCode = numericUpDownFunctionCode.Value.ToString(),
				RegisterOrder = comboBoxRegisterOrder.SelectedItem as string,
			};
			// Passes all three enable flags, including the one just set here, to the selected
			// protocol.
			if (_wizardData.Inverter is PelmetoConfigurableModbusTcpInv)
			{
				((PelmetoConfigurableModbusTcpProt)SolarProtocolHandler.Protocol(_wizardData.Inverter.SelectedSolarProtocol)).
					Init(_wizardData.ModbusTcpParameter.PowerEnabled, _wizardData.ModbusTcpParameter.EnergyEnabled, _wizardData.ModbusTcpParameter.EnergyDayEnabled);
			}
		}

		public override void SetPageChain(Type[] pageChainNextPage, int indexNext, WizardPageBase prevPage, Type finishPage)
		{
			base.SetPageChain(pageChainNextPage, indexNext, prevPage, finishPage);
		}

		protected override void PageValidChanged(bool valid)
		{
			base.PageValidChanged(valid);
		}

		private void InitializeToolTip()
		{
			toolTip.SetToolTip(numericUpDownDecimalFactor, "Value from registers divided by 10^DecimalFactor");
			toolTip.SetToolTip(numericUpDownRegisterCount, "Register: 16 bit");
			toolTip.SetToolTip(comboBoxDataType, "Synspec data types have an additional register for the scale factor");
		}

		private void UpdateControls()
		{
			var enabled = checkEnable.Checked;
			labelRegister.Enabled = enabled;
			textBoxRegister.Enabled = enabled;
			labelRegisterCount.Enabled = enabled;
			labelRegisterOrder.Enabled = enabled;
			comboBoxRegisterOrder.Enabled = enabled;
			labelDataType.Enabled = enabled;
			comboBoxDataType.Enabled = enabled;
			labelUnit.Enabled = enabled;
			comboBoxUnit.Enabled = enabled;
			labelFunctionCode.Enabled = enabled;
			numericUpDownFunctionCode.Enabled = enabled;
			labelDecimalFactor.Enabled = enabled;
			numericUpDownDecimalFactor.Enabled = enabled;
		}

		private void checkEnable_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void comboBoxDataType_SelectedIndexChanged(object sender, EventArgs e)
		{
			var dataType = comboBoxDataType.SelectedItem as string;
			// The returned count must lie within the control's range of 1 to 8, or assigning Value
			// throws.
			numericUpDownRegisterCount.Value = EthModuleParamHandler.ModbusParamVal.RegisterCountOfDataType(dataType);
		}

		private void textBoxRegister_Validating(object sender, CancelEventArgs e)
		{
			// The old error is cleared first, so a corrected entry no longer blocks DoNext.
			ClearError(textBoxRegister);
			CheckRegister();
		}

		private bool CheckRegister()
		{
			// For example, "abc" fails here, "70000" fails the range test, and "0" through "65536"
			// pass.
			if (!int.TryParse(textBoxRegister.Text, out var val))
			{
				SetError(textBoxRegister, "An integer is expected.");
				return false;
			}
			if( val < 0 || val > 65536 )
			{
				SetError(textBoxRegister, "The value must be between 0 and 65536.");
				return false;
			}
			return true;
		}

		private bool HasError()
		{
			if( HasError(textBoxRegister) )
			{
				return true;
			}
			return false;
		}
	}
}
