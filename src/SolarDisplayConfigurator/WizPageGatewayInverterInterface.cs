/*
 * Lets the user pick how the gateway reads the inverter: RS232, RS485, S0, or a dummy button that
 * maps to no interface. SetInverterInterface turns the checked button into an
 * InverterInterfaceType and, through SetNextPageChainPart, sets the wizard's following pages from
 * ChainDef. Check changes, hover and visibility changes all drive this. Checking a real interface
 * clicks Next automatically, and UpdateWizardData stores the choice in the shared WizardData.
 */
using SolarDisplayConfiguratorBase;
using System;
using System.Windows.Forms;

namespace SolarDisplayConfigurator {
	public partial class WizPageGatewayInverterInterface : WizardPageBase {
		WizardData _wizardData;

		InverterInterfaceType _inverterInterface = InverterInterfaceType.None;

		/// <summary>
		/// When true, checking a radio button does not advance the wizard automatically.
		/// </summary>
		bool _lockAutoNext;

		public WizPageGatewayInverterInterface(WizardData data, string stepName) : base(stepName) {
			InitializeComponent();
			InitializeToolTip();

			_wizardData = data;
			// This fires RadioInterfaceCheckChanged, which returns early for the dummy, so
			// construction never auto-advances.
			radioButtonDummy.Checked = true;
		}

		// Init tooltips.
		private void InitializeToolTip() {
			toolTip.SetToolTip(radioButtonS0,
				_rmMessage.GetString("strToolTipInverterS0"));
			toolTip.SetToolTip(radioButtonRS232,
				_rmMessage.GetString("strToolTipInverterRS232"));
			toolTip.SetToolTip(radioButtonRS485,
				_rmMessage.GetString("strToolTipInverterRS485"));
		}

		/// <summary>
		/// Re-derives the interface and page chain from the checked button whenever the page is
		/// shown.
		/// </summary>
		private void WizPageGatewayInverterInterface_VisibleChanged(object sender, EventArgs e) {
			if (Visible) {
				SetInverterInterface();
			}
		}

		#region Navigation/Control

		public override bool DoNext() {
			return true;
		}

		public override bool DoPrev() {
			return true;
		}

		public override void SetPageChain(Type[] pageChainNextPage, int indexNext,
				WizardPageBase prevPage, Type finishPage) {
			base.SetPageChain(pageChainNextPage, indexNext, prevPage, finishPage);
		}

		public override void UpdateWizardData() {
			_wizardData.InverterInterface = _inverterInterface;
		}

		protected override void EnableNavBtns(bool enable) {
			base.EnableNavBtns(enable);

			if (enable) {
				SetInverterInterface();
				// With the dummy checked the interface is None, so Next stays disabled.
				buttonNext.Enabled = (_inverterInterface != InverterInterfaceType.None);
			}
		}

		private void RadioInterfaceCheckChanged(object sender, EventArgs e) {
			var radioBtn = sender as RadioButton;
			if (radioBtn == radioButtonDummy) {
				return;
			}

			// Currently no inverter connection is a valid option,
			// so always allow navigation.
			EnableNavBtns(true);

			// CheckedChanged fires for both the button being unchecked and the one being checked;
			// only the checked one goes on to auto-advance.
			if (radioBtn.Checked) {
				SetInverterInterface();

				// Force click on "next" btn,
				// causing the selected button's page to be shown.
				if (!_lockAutoNext)
					buttonNext_Click(null, null);
			}
		}

		/// <summary>
		/// Hovering sets the chain for that button before it is checked.
		/// </summary>
		private void RadioInterfaceMouseEnter(object sender, EventArgs e) {
			SetNextPageChainPart(sender as RadioButton);
		}

		/// <summary>
		/// Leaving the buttons for the panel sets the chain back to the checked button's.
		/// </summary>
		private void panelPage_MouseEnter(object sender, EventArgs e) {
			SetInverterInterface();
		}

		private void SetInverterInterface() {
			if (radioButtonRS232.Checked) {
				_inverterInterface = InverterInterfaceType.RS232;
				SetNextPageChainPart(radioButtonRS232);
			} else if (radioButtonRS485.Checked) {
				_inverterInterface = InverterInterfaceType.RS485;
				SetNextPageChainPart(radioButtonRS485);
			} else if (radioButtonS0.Checked) {
				_inverterInterface = InverterInterfaceType.S0;
				SetNextPageChainPart(radioButtonS0);
			} else if (radioButtonDummy.Checked) {
				_inverterInterface = InverterInterfaceType.None;
				SetNextPageChainPart(radioButtonDummy);
			} else {
				// Reached only if no button, not even the dummy, is checked.
				throw new ArgumentOutOfRangeException("radioButton InverterInterfaceType");
			}
		}

		private void SetNextPageChainPart(RadioButton radioBtn) {
			if (!IsPageValid) {
				return;
			}

			// RS232 and RS485 share the serial gateway chain part; any mode other than Gateway
			// throws.
			if (radioBtn == radioButtonRS232 || radioBtn == radioButtonRS485) {
				Type[] chainPart;
				if (_wizardData.ConfigMode == ConfigModeType.Gateway) {
					chainPart = ChainDef.ChainPartSerGateway;
				} else {
					throw new NotImplementedException();
				}
				SetPageChain(null, 0, PrevPage, null);
				SetPageChain(chainPart, 0, PrevPage, null);
			} else if (radioBtn == radioButtonS0) {
				Type[] chainPart;
				if (_wizardData.ConfigMode == ConfigModeType.Gateway) {
					chainPart = ChainDef.ChainPartS0Gateway;
				} else {
					throw new NotImplementedException();
				}
				Type finishPageNew = null;

				SetPageChain(null, 0, PrevPage, null);
				SetPageChain(chainPart, 0, PrevPage, finishPageNew);
			} else if (radioBtn == radioButtonDummy) {
				// The dummy gets only the call with no chain part, so no interface pages are set.
				SetPageChain(null, 0, PrevPage, null);
			} else {
				throw new NotImplementedException("RadioButton");
			}
		}
		#endregion
	}
}
