/*
 * Builds the wizard page that says where the inverter's power value sits in its Modbus registers:
 * the address, register count, data type, word order, unit, function code and decimal factor. The
 * constructor fills the combo boxes with defaults and keeps the shared WizardData. One checkbox
 * enables or disables every field. The wizard context calls UpdateWizardData before DoNext, and
 * both run CheckRegister, so an invalid address stops the step and leaves the stored data
 * unchanged. With a valid address, the fields are written to
 * WizardData.ModbusTcpParameter.PowerVal, and for the configurable Modbus TCP inverter the three
 * enable flags are passed to its protocol's Init.
 */
using System;
using System.ComponentModel;
using SolarDisplayConfigurator.ConfigBuilder.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using SolarDisplayConfiguratorBase;
using DALNOVAN.CmdInterface.ETH;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Power register of the configurable Modbus TCP inverter; first of the three register pages
    /// (power, lifetime energy, daily energy).
    /// </summary>
    public partial class WizPageModbusTcpPower : WizardPageBase
    {
        private WizardData _wizardData;

        public WizPageModbusTcpPower(WizardData data, string stepName) : base(stepName)
        {
            InitializeComponent();
            InitializeToolTip();

            comboBoxUnit.Items.AddRange(new string[] { "W", "kW", "MW" });
            comboBoxUnit.SelectedItem = "kW";

            comboBoxRegisterOrder.Items.AddRange(new string[] { "high", "low" });
            comboBoxRegisterOrder.SelectedItem = "high";

            comboBoxDataType.Items.AddRange(new string[] { "SINT16", "SINT32", "SINT64", "UINT16", "UINT32", "UINT64", "FLOAT", "SINT16SUNSPEC", "SINT32SUNSPEC", "SINT64SUNSPEC", "UINT16SUNSPEC", "UINT32SUNSPEC", "UINT64SUNSPEC" });
            comboBoxDataType.SelectedItem = "SINT16";

            // The default address 100 lies inside CheckRegister's range, so a page left unchanged
            // passes validation.
            textBoxRegister.Text = "100";
            // The register count follows the data type (comboBoxDataType_SelectedIndexChanged).
            numericUpDownRegisterCount.Enabled = false;

            _wizardData = data;
            // Applies the checkbox's initial state to the fields before the user clicks anything.
            UpdateControls();
        }

        public override bool DoNext()
        {
            // Only validates here; the values are copied in UpdateWizardData, which the context
            // runs just before this.
            return CheckRegister();
        }

        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        /// <summary>
        /// ModbusTcpParameter is shared with the energy pages; PowerVal is replaced on every call.
        /// </summary>
        public override void UpdateWizardData()
        {
            // An invalid address returns before anything is written, so an earlier PowerVal stays
            // in place; the error marker is already set by CheckRegister.
            if (!CheckRegister())
            {
                return;
            }
            // Created on first use; an object that already exists keeps whatever energy settings
            // it holds.
            if (_wizardData.ModbusTcpParameter == null)
            {
                _wizardData.ModbusTcpParameter = new ModbusTcpParam();
            }
            _wizardData.ModbusTcpParameter.PowerEnabled = checkEnable.Checked;
            // The values are stored as strings, and the disabled controls are copied as well when
            // the checkbox is off.
            _wizardData.ModbusTcpParameter.PowerVal = new ModbusValue
            {
                Name = "POWER",
                RegAdr = textBoxRegister.Text,
                RegCount = numericUpDownRegisterCount.Value.ToString(),
                DataType = comboBoxDataType.SelectedItem as string,
                DecimalFactor = numericUpDownDecimalFactor.Value.ToString(),
                Unit = comboBoxUnit.SelectedItem as string,
                FunctionCode = numericUpDownFunctionCode.Value.ToString(),
                RegisterOrder = comboBoxRegisterOrder.SelectedItem as string,
            };
            // Init receives all three flags, and the energy flags are whatever the shared object
            // holds at this moment.
            if (_wizardData.Inverter is PelmetoConfigurableModbusTcpInv)
            {
                ((PelmetoConfigurableModbusTcpProt)SolarProtocolHandler.Protocol(_wizardData.Inverter.SelectedSolarProtocol)).
                    Init(_wizardData.ModbusTcpParameter.PowerEnabled, _wizardData.ModbusTcpParameter.EnergyEnabled, _wizardData.ModbusTcpParameter.EnergyDayEnabled);
            }
        }

        private void InitializeToolTip()
        {
            toolTip.SetToolTip(textBoxRegister, _rmMessage.GetString("strToolTipModbusRegisterPower"));
            // Example from this rule: a raw value of 12345 with a decimal factor of 2 becomes
            // 123.45.
            toolTip.SetToolTip(numericUpDownDecimalFactor, "Value from registers divided by 10^DecimalFactor");
            toolTip.SetToolTip(numericUpDownRegisterCount, "Register: 16 bit");
            toolTip.SetToolTip(comboBoxDataType, "Synspec data types have an additional register for the scale factor");
        }

        private void UpdateControls()
        {
            // The register count is not toggled here because the constructor keeps it disabled at
            // all times.
            bool enabled = checkEnable.Checked;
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
            // The register count is taken from the name of the selected data type, so the user
            // cannot set it directly.
            numericUpDownRegisterCount.Value = EthModuleParamHandler.ModbusParamVal.RegisterCountOfDataType(comboBoxDataType.SelectedItem as string);
        }

        private void textBoxRegister_Validating(object sender, CancelEventArgs e)
        {
            // e.Cancel is never set, so focus can leave the box with a bad value; the check only
            // shows the error marker.
            CheckRegister();
        }

        private bool CheckRegister()
        {
            // Clearing first removes an old marker once the value has been corrected.
            ClearError(textBoxRegister);
            int val;
            // TryParse rejects empty text, decimals and hex, so "" and "0x64" both fail here.
            if (!int.TryParse(textBoxRegister.Text, out val))
            {
                SetError(textBoxRegister, "An integer is expected.");
                return false;
            }
            // Both ends are inclusive: 0 and 65536 pass, while -1 and 65537 fail.
            if (val < 0 || val > 65536)
            {
                SetError(textBoxRegister, "The value must be between 0 and 65536.");
                return false;
            }
            return true;
        }
    }
}
