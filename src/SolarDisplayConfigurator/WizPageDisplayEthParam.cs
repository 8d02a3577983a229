/*
 * Edits the Ethernet module's IP address, subnet mask, gateway, DNS server and DHCP flag held in
 * WizardData.NetworkParameter. On each showing it copies the stored values into the boxes, sets
 * the enabled state and clears error marks. Each box is checked when focus leaves it, and all
 * boxes are checked in DoNext and UpdateWizardData. Only a fully valid page replaces
 * NetworkParameter, with a new object built from the trimmed texts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SolarDisplayConfiguratorBase;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Network settings of the found device's Ethernet module (read by the search page). The
    /// edited values go to WizardData.NetworkParameter, which XC4EthNetSettings sends.
    /// </summary>
    public partial class WizPageDisplayEthParam : WizardPageBase
    {
        private WizardData _wizardData;

        public WizPageDisplayEthParam(WizardData data, string stepName) : base(stepName)
        {
            InitializeComponent();
            InitializeToolTip();
            _wizardData = data;
        }

        private void InitializeToolTip()
        {
            toolTip.SetToolTip(textBoxIpAdr, _rmMessage.GetString("strToolTipNetIpAddress"));
            toolTip.SetToolTip(textBoxSubnetMask, _rmMessage.GetString("strToolTipNetSubnetMask"));
            toolTip.SetToolTip(textBoxGateway, _rmMessage.GetString("strToolTipNetGateway"));
            toolTip.SetToolTip(textBoxDns, _rmMessage.GetString("strToolTipNetDns"));
        }

        private void WizPageDisplayEthParam_VisibleChanged(object sender, EventArgs e)
        {
            // With no NetworkParameter, the boxes keep whatever they showed before.
            if (Visible && _wizardData.NetworkParameter != null)
            {
                NetworkParam net = _wizardData.NetworkParameter;
                textBoxIpAdr.Text = net.IpAdr;
                textBoxSubnetMask.Text = net.SubnetMask;
                textBoxGateway.Text = net.Gateway;
                textBoxDns.Text = net.Dns;
                // DHCP is set after the addresses. Turning it on makes its handler check the
                // boxes, and that is one reason the marks are cleared afterwards.
                checkBoxDhcp.Checked = net.Dhcp;
                EnableControls();
                // Freshly loaded values start without marks from an earlier visit; they are
                // checked again when a box is left or in DoNext.
                foreach (TextBox textBox in new TextBox[] { textBoxIpAdr, textBoxSubnetMask, textBoxGateway, textBoxDns })
                {
                    ClearError(textBox);
                }
            }
        }

        public override bool DoNext()
        {
            return CheckAll();
        }

        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        public override void UpdateWizardData()
        {
            // Invalid input keeps the old NetworkParameter unchanged.
            if (!CheckAll())
            {
                return;
            }
            // Under DHCP, the text of the disabled boxes is stored too, without being checked.
            _wizardData.NetworkParameter = new NetworkParam(textBoxIpAdr.Text.Trim(), textBoxSubnetMask.Text.Trim(),
                textBoxGateway.Text.Trim(), textBoxDns.Text.Trim(), checkBoxDhcp.Checked);
        }

        /// <summary>
        /// With DHCP the module gets its address, mask and gateway from the network, so only the
        /// DNS server stays editable.
        /// </summary>
        private void EnableControls()
        {
            bool manual = !checkBoxDhcp.Checked;
            labelIpAdr.Enabled = manual;
            textBoxIpAdr.Enabled = manual;
            labelSubnetMask.Enabled = manual;
            textBoxSubnetMask.Enabled = manual;
            labelGateway.Enabled = manual;
            textBoxGateway.Enabled = manual;
        }

        private void checkBoxDhcp_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            // The boxes just disabled lose their error marks.
            if (checkBoxDhcp.Checked)
            {
                CheckAll();
            }
        }

        private void textBoxAdr_Validating(object sender, CancelEventArgs e)
        {
            // e.Cancel is never set, so focus can leave an invalid box; only the error mark shows
            // the problem.
            CheckAdr((TextBox)sender);
        }

        private bool CheckAll()
        {
            bool ok = CheckAdr(textBoxIpAdr);
            // Using &= instead of && runs every check, so each invalid box gets its mark, not only
            // the first one.
            ok &= CheckAdr(textBoxSubnetMask);
            ok &= CheckAdr(textBoxGateway);
            ok &= CheckAdr(textBoxDns);
            return ok;
        }

        /// <summary>
        /// A disabled box is not sent and not checked; the DNS server may be left empty.
        /// </summary>
        private bool CheckAdr(TextBox textBox)
        {
            // Cleared first, so a box that has become valid or disabled loses its old mark.
            ClearError(textBox);
            string adr = textBox.Text.Trim();
            // The DNS box is checked only when it is not empty, and the other boxes only without
            // DHCP. For example, with DHCP on, an IP box whose text fails to parse still passes,
            // and an empty DNS box always passes.
            bool required = (textBox == textBoxDns) ? adr != "" : !checkBoxDhcp.Checked;
            if (!required || CmdParser.ParseIpAddress(adr))
            {
                return true;
            }
            SetError(textBox, _rmMessage.GetString("strErrIpAddressInvalid"));
            return false;
        }
    }
}
