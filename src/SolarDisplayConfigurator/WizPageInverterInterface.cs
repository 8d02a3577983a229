/*
 * Wizard page where the user picks one of four inverter connections with radio buttons. The
 * checked button is turned into an InverterInterfaceType, and that value decides which page chain
 * follows this page. Checking a real option rebuilds the chain and, unless _lockAutoNext is set,
 * clicks Next at once. Hovering over a button builds the chain for that button ahead of time.
 * UpdateWizardData copies the choice into the shared WizardData.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SolarDisplayConfiguratorBase;

namespace SolarDisplayConfigurator
{
	public partial class WizPageInverterInterface : WizardPageBase {
		#region instance data fields
		/// <summary>
		/// Set only by SetInverterInterface. It stays None while radioButtonDummy is checked, and
		/// EnableNavBtns then keeps Next disabled.
		/// </summary>
		InverterInterfaceType _inverterInterface = InverterInterfaceType.None;
		WizardData		_wizardData = null;
		/// <summary>
		/// When true, checking a button updates the selection but does not advance the page.
		/// </summary>
		bool			_lockAutoNext = false;
		#endregion

		#region constructor
		public WizPageInverterInterface(WizardData data, string stepName) : base(stepName) {
			InitializeComponent();
			InitializeToolTip();

			_wizardData = data;
			// This raises CheckedChanged, but RadioInterfaceCheckChanged ignores the dummy button,
			// so construction neither builds a chain nor advances.
			radioButtonDummy.Checked = true;
		}
		#endregion
		#region InitializeToolTip
		void InitializeToolTip() {
			toolTip.SetToolTip(radioButtonEth, _rmMessage.GetString("strToolTipInverterEth"));
			toolTip.SetToolTip(radioButtonS0, _rmMessage.GetString("strToolTipInverterS0"));
			toolTip.SetToolTip(radioButtonRS232, _rmMessage.GetString("strToolTipInverterRS232"));
			toolTip.SetToolTip(radioButtonRS485, _rmMessage.GetString("strToolTipInverterRS485"));
		}
		#endregion
		#region WizPageInverterInterface_VisibleChanged
		/// <summary>
		/// Re-reads the check state each time the page is shown, so the stored type and the chain
		/// match what is visible.
		/// </summary>
		private void WizPageInverterInterface_VisibleChanged(object sender, EventArgs e) {
			if (Visible) {
				SetInverterInterface();
			}
		}
		#endregion

		#region DoNext/Prev
		public override bool DoNext() {
			return true;
		}
		public override bool DoPrev() {
			return true;
		}
		#endregion
		#region SetPageChain
		public override void SetPageChain(Type[] pageChainNextPage, int indexNext, WizardPageBase prevPage, Type finishPage) {
			base.SetPageChain(pageChainNextPage, indexNext, prevPage, finishPage);
		}
		#endregion
		#region UpdateWizardData
		public override void UpdateWizardData() {
			_wizardData.InverterInterface = _inverterInterface;
		}
		#endregion

		#region EnableNavBtns
		/// <summary>
		/// For example, with only the dummy checked the type is None and Next stays disabled.
		/// </summary>
		protected override void EnableNavBtns(bool enable) {
			base.EnableNavBtns(enable);
			if (enable) {
				SetInverterInterface();
				buttonNext.Enabled = _inverterInterface != InverterInterfaceType.None;
			}
		}
		#endregion

		#region RadioInterfaceCheckChanged, RadioInterfaceMouseEnter
		/// <summary>
		/// A change fires once for the button being unchecked and once for the one being checked.
		/// Only the checked button sets the interface and triggers the automatic Next.
		/// </summary>
		private void RadioInterfaceCheckChanged(object sender, EventArgs e) {
			RadioButton btn = sender as RadioButton;
			if (btn == radioButtonDummy) return;			// during loading, check prevents an invalid data chain: exception on Prev/Next button click

			EnableNavBtns(true);
			if (btn.Checked) {
				SetInverterInterface();
				if (!_lockAutoNext)
					buttonNext_Click(null, null);
			}
		}
		/// <summary>
		/// Builds the chain for the hovered button even if it is not checked; panelPage_MouseEnter
		/// rebuilds it from the real selection.
		/// </summary>
		private void RadioInterfaceMouseEnter(object sender, EventArgs e) {
			SetNextPageChainPart(sender as RadioButton);
		}
		private void panelPage_MouseEnter(object sender, EventArgs e) {
			SetInverterInterface();
		}
		#endregion
		#region SetInverterInterface
		/// <summary>
		/// The first checked button in this order wins. If none is checked, _inverterInterface
		/// keeps its previous value.
		/// </summary>
		void SetInverterInterface() {
			if (radioButtonEth.Checked) {
				_inverterInterface = InverterInterfaceType.Ethernet;
				SetNextPageChainPart(radioButtonEth);
			} else {
			if (radioButtonRS232.Checked) {
				_inverterInterface = InverterInterfaceType.RS232;
				SetNextPageChainPart(radioButtonRS232);
			} else {
			if (radioButtonRS485.Checked) {
				_inverterInterface = InverterInterfaceType.RS485;
				SetNextPageChainPart(radioButtonRS485);
			} else {
			if (radioButtonS0.Checked) {
				_inverterInterface = InverterInterfaceType.S0;
				SetNextPageChainPart(radioButtonS0);
			} else {
				if (radioButtonDummy.Checked) {
					_inverterInterface = InverterInterfaceType.None;
					SetNextPageChainPart(radioButtonDummy);
				}
			}}}}
		}
		#endregion
		#region SetNextPageChainPart
		/// <summary>
		/// Every branch first clears the chain and then sets the new one, keeping PrevPage. RS232
		/// and RS485 share the chain that is built for RS232.
		/// </summary>
		void SetNextPageChainPart(RadioButton radioBtn) {
			// Returns early until the base page reports it is valid, so no chain is built during
			// setup.
			if (!IsPageValid) return;					// don't perform that during initialization

			if (radioBtn == radioButtonEth) {
				Type[] pageChainNextPageEth = new Type[] { typeof(WizPageSearchEth) };
				pageChainNextPageEth = WizardApplicationContext.AppendPageChain(pageChainNextPageEth, 
					ChainDef.PageChainInverterInterface(InverterInterfaceType.Ethernet, _wizardData.ConfigMode, ChainDef.strPageChainFirstEntryInverterTrigger));
				SetPageChain(null,				0, PrevPage, null);
				SetPageChain(pageChainNextPageEth, 0, PrevPage, null);
				return;
			}
			if (radioBtn == radioButtonRS232 || radioBtn == radioButtonRS485) {
				Type[] pageChainNextPageCom = new Type[] { typeof(WizPageSearchCom) };
				pageChainNextPageCom = WizardApplicationContext.AppendPageChain(pageChainNextPageCom, 
					ChainDef.PageChainInverterInterface(InverterInterfaceType.RS232, _wizardData.ConfigMode, ChainDef.strPageChainFirstEntryInverterTrigger));
				SetPageChain(null,				0, PrevPage, null);
				SetPageChain(pageChainNextPageCom, 0, PrevPage, null);
				return;
			}
			if (radioBtn == radioButtonS0) {
				Type[] pageChainNextPageS0 = new Type[] { typeof(WizPageSearchCom) };
				pageChainNextPageS0 = WizardApplicationContext.AppendPageChain(pageChainNextPageS0,
					ChainDef.PageChainInverterInterface(InverterInterfaceType.S0, _wizardData.ConfigMode, ChainDef.strPageChainFirstEntryInverterTrigger));
				Type finishPageS0 = null;
				SetPageChain(null, 0, PrevPage, null);
				SetPageChain(pageChainNextPageS0, 0, PrevPage, finishPageS0);
				return;
			}
			if (radioBtn == radioButtonDummy) {
				SetPageChain(null, 0, PrevPage, null);
				return;
			}
			// Any radio button not handled above throws, so a new option needs its own branch
			// here.
			throw new NotImplementedException("RadioButton");
		}
		#endregion
	}
}
