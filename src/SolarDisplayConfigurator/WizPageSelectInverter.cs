/*
 * A wizard page for choosing a solar inverter, its protocol and baud rate, plus the plant's peak
 * power and an energy correction. Each time the page becomes visible it rebuilds the inverter
 * list, but only if the display (display mode) or inverter interface (gateway mode) in the shared
 * WizardData has changed. Selecting an inverter or protocol refills the dependent combo boxes,
 * shows or hides controls for the interface, and rewrites the following part of the wizard's page
 * chain. UpdateWizardData parses the validated inputs and writes them back into WizardData for
 * later pages.
 */
namespace SolarDisplayConfigurator
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;
    using SolarDisplayConfigurator.Inverter;
    using SolarDisplayConfiguratorBase;
    using SolarDisplayConfigurator.ConfigBuilder.ETH;
    using SolarDisplayConfigurator.ConfigBuilder;
    using global::DALNOVAN.Measurement;
    using SolarDisplayConfigurator.Protocol;
    using global::DALNOVAN.Evaluation;


    /// <summary>
    /// Talks to other wizard pages only through the WizardData given to the constructor and the
    /// page chain kept by the base class.
    /// </summary>
    public class WizPageSelectInverter : WizardPageBase
    {
        #region Data fields

        /// <summary>
        /// Starts as None, so in gateway mode the first time the page is shown rebuilds the list
        /// whenever the wizard's interface is anything other than None.
        /// </summary>
        private InverterInterfaceType _inverterInterface = InverterInterfaceType.None;
        private WizardData _wizardData;
        private List<SolarInverter> _inverterList;
        /// <summary>
        /// Display the current list was built for; VisibleChanged compares it with the wizard's
        /// display to detect a change.
        /// </summary>
        private DisplayDevice _display;

        #endregion

        #region Construction and Destruction

        public WizPageSelectInverter(WizardData data, string stepName)
          : base(stepName)
        {
            InitializeComponent();
            InitializeToolTip();

            // default values of page contents
            textBoxPower.Text = 10.0.ToString();
            // The unit combos hold enum names as strings; UpdateWizardData turns the selected
            // string back into the enum through UnitConverter.
            comboBoxUnitPower.Items.AddRange(Enum.GetNames(typeof(UnitPower)));
            comboBoxUnitPower.SelectedItem = UnitPower.kW.ToString();

            comboBoxUnitEnergy.Items.AddRange(Enum.GetNames(typeof(UnitEnergy)));
            comboBoxUnitEnergy.SelectedItem = UnitEnergy.kWh.ToString();

            _wizardData = data;
        }

        #endregion

        #region Methods

        private void InitializeToolTip()
        {
            // _rmMessage comes from the base page and supplies localized tooltip and error texts.
            toolTip.SetToolTip(textBoxPower, _rmMessage.GetString("strToolTipS0PeakPower"));
            toolTip.SetToolTip(textBoxEnergy, _rmMessage.GetString("strToolTipEnergyCorrection"));
            toolTip.SetToolTip(checkBoxKeepEnergy, _rmMessage.GetString("strToolTipKeepEnergy"));
        }

        // Refreshing data must took place within the VisibleChanged-event handler
        private void WizPageSelectInverter_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the page also raises VisibleChanged; only becoming visible is handled.
            if (this.Visible)
            {
                // Display mode rebuilds when the display object differs from the cached one,
                // gateway mode when the interface differs. Both caches are updated either way, so
                // a second showing with the same values does nothing.
                if ((_wizardData.ConfigMode == ConfigModeType.Display &&
                     _display != _wizardData.Display) ||
                    (_wizardData.ConfigMode == ConfigModeType.Gateway &&
                     _inverterInterface != _wizardData.InverterInterface))
                {
                    // refreshing only once necessary
                    _inverterInterface = _wizardData.InverterInterface;
                    _display = _wizardData.Display;

                    // Must run before the combo is filled because it replaces _inverterList.
                    CreateInverterList();

                    comboBoxInverter.Items.Clear();
                    // Setting SelectedIndex below raises comboBoxInverter_SelectedIndexChanged,
                    // which fills the protocol and baud combos for the first entry.
                    comboBoxInverter.Items.AddRange(_inverterList.ToArray());
                    comboBoxInverter.DisplayMember = "Name";

                    if (comboBoxInverter.Items.Count > 0)
                    {
                        comboBoxInverter.SelectedIndex = 0;
                    }

                    // Configuration passes directly to ETH S0/kWh converter
                    if (_inverterInterface == InverterInterfaceType.Ethernet)
                    {
                        // For Ethernet, the converter entry is preselected if the filtered list
                        // contains it; this raises the selection handler a second time.
                        SolarInverter converter = _inverterList.Find((item) => (item.Name == InverterHandler.PelmetoS0EthConvInv.Name));
                        if (converter != null)
                        {
                            comboBoxInverter.SelectedIndex = _inverterList.IndexOf(converter);
                        }
                    }

                    // Runs after the selection so the Ethernet branch reads the chosen inverter;
                    // throws NotSupportedException for any interface other than RS232, RS485 or
                    // Ethernet.
                    SwitchControls();
                }
            }
        }

        /// <summary>
        /// Builds the list from the handler's inverters for the current interface, keeping one that
        /// has at least one protocol the connected display's versions support.
        /// </summary>
        private void CreateInverterList()
        {
            _inverterList = new List<SolarInverter>();
            foreach (SolarInverter inverter in InverterHandler.GetInverter(_inverterInterface))
            {
                // Marks each returned inverter with the interface in use; the page-chain methods
                // later branch on this value.
                inverter.SelectedInterface = _inverterInterface;
                foreach (SolarProtocolType protocol in inverter.SupportedSolarProtocols)
                {
                    if (this.CheckDisplayVersion(SolarProtocolHandler.MinVerCpu(protocol),
                                                 SolarProtocolHandler.MinVerEth(protocol)))
                    {
                        // The break stops the inner loop after the first matching protocol, so an
                        // inverter is added at most once.
                        _inverterList.Add(inverter);
                        break;
                    }
                }
            }

            // Sorts by Name with nulls first: x null and y not gives -1, both null give 0.
            _inverterList.Sort((x, y) => x != null
                                       ? y != null ? x.Name.CompareTo(y.Name) : 1
                                       : y != null ? -1 : 0);
            // The generic entry is appended after sorting, so it is always last, and it skips the
            // version filter.
            SolarInverter genericInverter = InverterHandler.GetGenericInverter(_inverterInterface);
            if (genericInverter != null)
            {
                _inverterList.Add(genericInverter);
            }
        }

        ///<summary>
        ///activate / deactivate specific controls of page
        ///</summary>
        private void SwitchControls()
        {
            // Serial interfaces show the baud controls and hide the energy controls; Ethernet does
            // the reverse and also decides whether the keep-energy option applies.
            switch (_inverterInterface)
            {
                case InverterInterfaceType.RS232:
                case InverterInterfaceType.RS485:
                    labelBaudrate.Visible = true;
                    comboBoxBaudrate.Visible = true;

                    labelEnergy.Visible = false;
                    textBoxEnergy.Visible = false;
                    comboBoxUnitEnergy.Visible = false;
                    checkBoxKeepEnergy.Visible = false;
                    break;

                case InverterInterfaceType.Ethernet:
                    labelBaudrate.Visible = false;
                    comboBoxBaudrate.Visible = false;

                    // The protocol shown in the combo is pushed into the inverter first, because
                    // the source builder is created from inverter.SelectedSolarProtocol.
                    SolarInverter inverter = (SolarInverter)comboBoxInverter.SelectedItem;
                    string protocolName = (string)comboBoxSolarProtocol.SelectedItem;
                    if (protocolName != null)
                    {
                        inverter.SelectedSolarProtocol = SolarProtocolHandler.ToProtocol(protocolName);
                    }

                    bool energyObserver;
                    // A builder that throws NotImplementedException for this inverter or protocol
                    // counts as having no energy observer.
                    try
                    {
                        XC4EthSourceBuilder sourceBuilder =
                            EthSourceFactory.CreateEthSourceBuilder(inverter, inverter.SelectedSolarProtocol, _wizardData, _wizardData.XC4GlobalParams.EthModuleParamHandler);
                        energyObserver = sourceBuilder.EnableEnergyObserver;
                    }
                    catch (NotImplementedException)
                    {
                        energyObserver = false;
                    }

                    // The keep-energy checkbox's checked state follows its visibility, so when
                    // hidden it is unchecked and UpdateWizardData stores false.
                    labelEnergy.Visible = true;
                    textBoxEnergy.Visible = true;
                    comboBoxUnitEnergy.Visible = true;
                    checkBoxKeepEnergy.Visible = energyObserver;

                    // Default for "Keep daily energy" is "yes" - user could overwrite
                    checkBoxKeepEnergy.Checked = energyObserver;
                    break;

                default:
                    // Gateway mode and other interfaces reaching here end the page with this
                    // exception.
                    throw new NotSupportedException("_inverterInterface");
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Navigation forward is blocked while either unit combo carries an error icon set by the
        /// Validating handlers.
        /// </summary>
        public override bool DoNext()
        {
            if (HasError())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Going back resets the inverter choice to the first entry; this raises the selection
        /// handler only if the index actually changes.
        /// </summary>
        public override bool DoPrev()
        {
            if (comboBoxInverter.Items.Count > 0)
            {
                comboBoxInverter.SelectedIndex = 0;
            }

            return true;
        }

        /// <summary>
        /// Returns without writing anything if an input error is shown. Otherwise the values are
        /// parsed with double.Parse, which CheckPower and CheckEnergy have already tried with
        /// TryParse.
        /// </summary>
        public override void UpdateWizardData()
        {
            if (HasError())
            {
                return;
            }

            double power = double.Parse(textBoxPower.Text);
            double correction = double.Parse(textBoxEnergy.Text);
            UnitPower unit = UnitConverter.ToUnitPower(comboBoxUnitPower.SelectedItem.ToString());
            UnitEnergy unitEnergy = UnitConverter.ToUnitEnergy(comboBoxUnitEnergy.SelectedItem.ToString());
            // The third and fourth arguments are always 0 and kWh; only power, its unit, the
            // correction and its unit come from the page.
            PlantParam plantParam = new PlantParam(power, unit, 0, UnitEnergy.kWh, correction, unitEnergy);
            _wizardData.PlantParameter = plantParam;

            SolarInverter inverter = (SolarInverter)comboBoxInverter.SelectedItem;
            string protocolName = (string)comboBoxSolarProtocol.SelectedItem;
            // For non-serial interfaces the baud combo holds a single empty string, and the value
            // is not used.
            string baudrate = (string)comboBoxBaudrate.SelectedItem;

            inverter.SelectedSolarProtocol = SolarProtocolHandler.ToProtocol(protocolName);
            // Only serial inverters are cast to ISerialInverter; Ethernet inverters keep no baud
            // rate.
            if ((_inverterInterface == InverterInterfaceType.RS232) ||
                (_inverterInterface == InverterInterfaceType.RS485))
            {
                ((ISerialInverter)inverter).SelectedBaudrate = baudrate;
            }

            _wizardData.Inverter = inverter;
            _wizardData.GeneralParameter.KeepEnergy = checkBoxKeepEnergy.Checked;
        }

        /// <summary>
        /// Passes the arguments to the base implementation unchanged.
        /// </summary>
        public override void SetPageChain(Type[] pageChainNextPage, int indexNext, WizardPageBase prevPage, Type finishPage)
        {
            base.SetPageChain(pageChainNextPage, indexNext, prevPage, finishPage);
        }

        /// <summary>
        /// SetNextpageChainPart returns early while the page is invalid, so the chain is rebuilt
        /// here once the page turns valid.
        /// </summary>
        protected override void PageValidChanged(bool valid)
        {
            if (valid)
            {
                // Reads the inverter currently selected in the combo box.
                SolarInverter inverter = (SolarInverter)comboBoxInverter.SelectedItem;
                SetNextpageChainPart(inverter);
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The error is attached to the unit combo, not the text box, and is cleared before
        /// re-checking so a corrected value removes it.
        /// </summary>
        private void textBoxPower_Validating(object sender, CancelEventArgs e)
        {
            ClearError(comboBoxUnitPower);
            CheckPower();
        }

        private void textBoxEnergy_Validating(object sender, CancelEventArgs e)
        {
            ClearError(comboBoxUnitEnergy);
            CheckEnergy();
        }

        #endregion

        #region checks

        /// <summary>
        /// Checks only the two unit combos, the controls CheckPower and CheckEnergy mark.
        /// </summary>
        private bool HasError()
        {
            if (HasError(comboBoxUnitPower)) { return true; }
            if (HasError(comboBoxUnitEnergy)) { return true; }
            return false;
        }

        /// <summary>
        /// Power must parse, be strictly positive and contain no group separator. With a culture
        /// using "," as separator, "1,000" is rejected even though TryParse would accept it.
        /// </summary>
        private bool CheckPower()
        {
            double x;
            if (!double.TryParse(textBoxPower.Text, out x) || x <= 0 || ContainsGroupSeperator(textBoxPower.Text))
            {
                SetError(comboBoxUnitPower, _rmMessage.GetString("strErrInvalidInput"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike power, the energy correction may be zero or negative.
        /// </summary>
        private bool CheckEnergy()
        {
            double x;
            if (!double.TryParse(textBoxEnergy.Text, out x) || ContainsGroupSeperator(textBoxEnergy.Text))
            {
                SetError(comboBoxUnitEnergy, _rmMessage.GetString("strErrInvalidInput"));
                return false;
            }

            return true;
        }

        private bool ContainsGroupSeperator(string value)
        {
            // An empty string is treated as having no separator; TryParse has already rejected it
            // in both callers.
            if (value == "")
            {
                return false;
            }

            string groupSeperator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator;
            return value.IndexOf(groupSeperator) > -1;
        }

        #endregion

        /// <summary>
        /// Each inverter change empties the wizard's EthInverterList, then reloads protocols, baud
        /// rates and the energy default for the new inverter.
        /// </summary>
        private void comboBoxInverter_SelectedIndexChanged(object sender, EventArgs e)
        {
            _wizardData.EthInverterList.Clear();

            SolarInverter inverter = (SolarInverter)comboBoxInverter.SelectedItem;
            string defBaudrate = "";
            // For non-serial interfaces the baud combo gets one empty item, and that item is
            // selected.
            string[] supportedBaudrates = { "" };
            if ((_inverterInterface == InverterInterfaceType.RS232) ||
                (_inverterInterface == InverterInterfaceType.RS485))
            {
                ISerialInverter serialInverter = (ISerialInverter)inverter;
                defBaudrate = serialInverter.DefBaudrate;
                supportedBaudrates = serialInverter.SupportedBaudrates;
            }

            comboBoxSolarProtocol.Items.Clear();
            foreach (SolarProtocolType protocolType in inverter.SupportedSolarProtocols)
            {
                // Uses the same version filter as CreateInverterList, so only protocols the
                // display supports are offered.
                if (CheckDisplayVersion(SolarProtocolHandler.MinVerCpu(protocolType),
                     SolarProtocolHandler.MinVerEth(protocolType)))
                {
                    comboBoxSolarProtocol.Items.Add(SolarProtocolHandler.ToString(protocolType));
                }
            }

            // Selecting the default protocol raises comboBoxSolarProtocol_SelectedIndexChanged,
            // which stores the protocol on the inverter and updates the chain.
            comboBoxSolarProtocol.SelectedItem = SolarProtocolHandler.ToString(inverter.DefSolarProtocol);
            // Enabled only when the inverter supports more than one protocol, counted before the
            // version filter.
            comboBoxSolarProtocol.Enabled = (inverter.SupportedSolarProtocols.Length > 1);

            comboBoxBaudrate.Items.Clear();
            comboBoxBaudrate.Items.AddRange(supportedBaudrates);
            comboBoxBaudrate.SelectedItem = defBaudrate;

            // The energy correction goes back to 0 on every inverter change.
            textBoxEnergy.Text = "0";

            SwitchControls();
            SetNextpageChainPart(inverter);
        }

        /// <summary>
        /// Stores the chosen protocol on the inverter and rebuilds the chain. If the wizard already
        /// holds an inverter with a different protocol, its DisplayType is cleared.
        /// </summary>
        private void comboBoxSolarProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            _wizardData.EthInverterList.Clear();

            SolarInverter inverter = (SolarInverter)comboBoxInverter.SelectedItem;
            string protocol = (string)comboBoxSolarProtocol.SelectedItem;

            inverter.SelectedSolarProtocol = SolarProtocolHandler.ToProtocol(protocol);
            SetNextpageChainPart(inverter);

            if ((_wizardData.Inverter != null) &&
                (_wizardData.Inverter.SelectedSolarProtocol != inverter.SelectedSolarProtocol))
            {
                _wizardData.DisplayType = null;
            }
        }

        /// <summary>
        /// Virtual and manual displays accept every protocol. An EthDisplay must meet both the CPU
        /// and the Ethernet minimum, and any other display only checks its Version against the CPU
        /// minimum.
        /// </summary>
        private bool CheckDisplayVersion(string solarProtMinVerCpu, string solarProtMinVerEth)
        {
            if ((_wizardData.Display.Detection == DispDetectionType.Virtual) ||
                (_wizardData.Display.Detection == DispDetectionType.Manual))
            {
                return true;
            }

            XC4VersionChecker versionChecker = new XC4VersionChecker(".");
            EthDisplay ethDisplay = _wizardData.Display as EthDisplay;
            if (ethDisplay != null)
            {
                if (!versionChecker.Check(ethDisplay.VerCpu, solarProtMinVerCpu))
                {
                    return false;
                }
                if (!versionChecker.Check(ethDisplay.VerEth, solarProtMinVerEth))
                {
                    return false;
                }
                return true;
            }

            return versionChecker.Check(_wizardData.Display.Version, solarProtMinVerCpu);
        }

        ///<summary>
        ///set part of pagechain dependent on the selected inverter
        ///</summary>
        private void SetNextpageChainPart(SolarInverter inverter)
        {
            // A null inverter, for example with an empty combo, throws here.
            if (inverter == null)
            {
                throw new ArgumentNullException("inverter");
            }

            // While the page is invalid the existing chain is kept unchanged.
            if (!IsPageValid)
            {
                return;
            }

            if (_wizardData.ConfigMode == ConfigModeType.Display)
            {
                SetNextpageChainPartDisplay(inverter);
            }
            if (_wizardData.ConfigMode == ConfigModeType.Gateway)
            {
                SetNextpageChainPartGateway(inverter);
            }
        }

        /// <summary>
        /// Ethernet inverters that need a request get one of three chain parts chosen by inverter
        /// type; the others get a chain that starts with this page followed by the Ethernet server
        /// display part. Serial inverters get a Modbus/Webdyn or a general serial part; other
        /// interfaces leave the chain as it is.
        /// </summary>
        private void SetNextpageChainPartDisplay(SolarInverter inverter)
        {
            if (inverter.SelectedInterface == InverterInterfaceType.Ethernet)
            {
                Type[] chainPart;
                IEthernetInverter ethInverter = inverter as IEthernetInverter;
                // The inverter is used as IEthernetInverter here.
                if (ethInverter.RequestRequired)
                {
                    if (inverter is PelmetoConfigurableModbusTcpInv)
                    {
                        chainPart = ChainDef.ChainPartSelectInverterModbusTcpSettings(_wizardData.Display.VerCpu);
                    }
                    else if (ethInverter is PelmetoEthSimulatorInv)
                    {
                        chainPart = ChainDef.ChainPartSelectInverterEthSim(_wizardData.Display.VerCpu);
                    }
                    else
                    {
                        chainPart = ChainDef.ChainPartSelectInverterEth(_wizardData.Display.VerCpu);
                    }
                }
                else
                {
                    Type[] chainPart1 = { typeof(WizPageSelectInverter) };
                    chainPart1 = WizardApplicationContext.AppendPageChain(chainPart1,
                                                                          ChainDef.ChainPartEthServerDisp(_wizardData.Display.VerCpu));
                    chainPart = chainPart1;
                }
                // Each branch first resets the chain with null and index 0, then sets the new part
                // with index 1.
                this.SetPageChain(null, 0, PrevPage, null);
                this.SetPageChain(chainPart, 1, PrevPage, null);
            }

            if (inverter.SelectedInterface == InverterInterfaceType.RS232 ||
                inverter.SelectedInterface == InverterInterfaceType.RS485)
            {
                // These two protocols share their own serial chain part; every other protocol uses
                // the general serial part.
                if (inverter.SelectedSolarProtocol == SolarProtocolType.PelmetoModbusV1 ||
                    inverter.SelectedSolarProtocol == SolarProtocolType.PelmetoWebdynV1)
                {
                    this.SetPageChain(null, 0, PrevPage, null);
                    this.SetPageChain(ChainDef.ChainPartSelectInverterSerModbus(_wizardData.Display.VerCpu), 1, PrevPage, null);
                }
                else
                {
                    this.SetPageChain(null, 0, PrevPage, null);
                    this.SetPageChain(ChainDef.ChainPartSelectInverterSer(_wizardData.Display.VerCpu), 1, PrevPage, null);
                }
            }
        }

        /// <summary>
        /// Gateway mode supports only serial interfaces; any other interface throws
        /// NotSupportedException.
        /// </summary>
        private void SetNextpageChainPartGateway(SolarInverter inverter)
        {
            if ((inverter.SelectedInterface == InverterInterfaceType.RS232) ||
                (inverter.SelectedInterface == InverterInterfaceType.RS485))
            {
                if ((inverter.SelectedSolarProtocol == SolarProtocolType.PelmetoModbusV1) ||
                    (inverter.SelectedSolarProtocol == SolarProtocolType.PelmetoWebdynV1))
                {
                    this.SetPageChain(null, 0, PrevPage, null);
                    this.SetPageChain(ChainDef.ChainPartSerModbusGateway, 1, PrevPage, null);
                }
                else
                {
                    this.SetPageChain(null, 0, PrevPage, null);
                    this.SetPageChain(ChainDef.ChainPartSerGateway, 1, PrevPage, null);
                }
            }
            else
            {
                throw new NotSupportedException("inverter.SelectedInterface");
            }
        }

        /// <summary>
        /// Disposes the designer container when called from Dispose(true), then the base page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout taken from the resource file; it also wires the two Validating handlers,
        /// both SelectedIndexChanged handlers and the VisibleChanged handler this page depends on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WizPageSelectInverter));
            this.labelTitle = new System.Windows.Forms.Label();
            this.comboBoxUnitPower = new System.Windows.Forms.ComboBox();
            this.textBoxPower = new System.Windows.Forms.TextBox();
            this.labelPower = new System.Windows.Forms.Label();
            this.labelInverter = new System.Windows.Forms.Label();
            this.comboBoxInverter = new System.Windows.Forms.ComboBox();
            this.labelSolarProtocol = new System.Windows.Forms.Label();
            this.comboBoxSolarProtocol = new System.Windows.Forms.ComboBox();
            this.labelBaudrate = new System.Windows.Forms.Label();
            this.comboBoxBaudrate = new System.Windows.Forms.ComboBox();
            this.labelEnergy = new System.Windows.Forms.Label();
            this.textBoxEnergy = new System.Windows.Forms.TextBox();
            this.comboBoxUnitEnergy = new System.Windows.Forms.ComboBox();
            this.checkBoxKeepEnergy = new System.Windows.Forms.CheckBox();
            this.panelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.errorProvider.SetError(this.buttonCancel, resources.GetString("buttonCancel.Error"));
            this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
            this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
            this.errorProvider.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
            this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            // 
            // panelPage
            // 
            resources.ApplyResources(this.panelPage, "panelPage");
            this.panelPage.Controls.Add(this.checkBoxKeepEnergy);
            this.panelPage.Controls.Add(this.comboBoxUnitEnergy);
            this.panelPage.Controls.Add(this.textBoxEnergy);
            this.panelPage.Controls.Add(this.labelEnergy);
            this.panelPage.Controls.Add(this.comboBoxBaudrate);
            this.panelPage.Controls.Add(this.labelBaudrate);
            this.panelPage.Controls.Add(this.comboBoxSolarProtocol);
            this.panelPage.Controls.Add(this.labelSolarProtocol);
            this.panelPage.Controls.Add(this.comboBoxInverter);
            this.panelPage.Controls.Add(this.labelInverter);
            this.panelPage.Controls.Add(this.comboBoxUnitPower);
            this.panelPage.Controls.Add(this.textBoxPower);
            this.panelPage.Controls.Add(this.labelPower);
            this.panelPage.Controls.Add(this.labelTitle);
            this.errorProvider.SetError(this.panelPage, resources.GetString("panelPage.Error"));
            this.errorProvider.SetIconAlignment(this.panelPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelPage.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panelPage, ((int)(resources.GetObject("panelPage.IconPadding"))));
            this.toolTip.SetToolTip(this.panelPage, resources.GetString("panelPage.ToolTip"));
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.errorProvider.SetError(this.buttonNext, resources.GetString("buttonNext.Error"));
            this.buttonNext.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
            this.buttonNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
            this.errorProvider.SetIconAlignment(this.buttonNext, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonNext.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonNext, ((int)(resources.GetObject("buttonNext.IconPadding"))));
            this.toolTip.SetToolTip(this.buttonNext, resources.GetString("buttonNext.ToolTip"));
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.errorProvider.SetError(this.buttonBack, resources.GetString("buttonBack.Error"));
            this.buttonBack.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(204, 228, 247);
            this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(229, 241, 251);
            this.errorProvider.SetIconAlignment(this.buttonBack, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonBack.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonBack, ((int)(resources.GetObject("buttonBack.IconPadding"))));
            this.toolTip.SetToolTip(this.buttonBack, resources.GetString("buttonBack.ToolTip"));
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.errorProvider.SetError(this.panelBottom, resources.GetString("panelBottom.Error"));
            this.errorProvider.SetIconAlignment(this.panelBottom, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelBottom.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panelBottom, ((int)(resources.GetObject("panelBottom.IconPadding"))));
            this.toolTip.SetToolTip(this.panelBottom, resources.GetString("panelBottom.ToolTip"));
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.errorProvider.SetError(this.labelTitle, resources.GetString("labelTitle.Error"));
            this.errorProvider.SetIconAlignment(this.labelTitle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelTitle.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelTitle, ((int)(resources.GetObject("labelTitle.IconPadding"))));
            this.labelTitle.Name = "labelTitle";
            this.toolTip.SetToolTip(this.labelTitle, resources.GetString("labelTitle.ToolTip"));
            // 
            // comboBoxUnitPower
            // 
            resources.ApplyResources(this.comboBoxUnitPower, "comboBoxUnitPower");
            this.comboBoxUnitPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBoxUnitPower, resources.GetString("comboBoxUnitPower.Error"));
            this.comboBoxUnitPower.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBoxUnitPower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxUnitPower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBoxUnitPower, ((int)(resources.GetObject("comboBoxUnitPower.IconPadding"))));
            this.comboBoxUnitPower.Name = "comboBoxUnitPower";
            this.toolTip.SetToolTip(this.comboBoxUnitPower, resources.GetString("comboBoxUnitPower.ToolTip"));
            // 
            // textBoxPower
            // 
            resources.ApplyResources(this.textBoxPower, "textBoxPower");
            this.errorProvider.SetError(this.textBoxPower, resources.GetString("textBoxPower.Error"));
            this.errorProvider.SetIconAlignment(this.textBoxPower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxPower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxPower, ((int)(resources.GetObject("textBoxPower.IconPadding"))));
            this.textBoxPower.Name = "textBoxPower";
            this.toolTip.SetToolTip(this.textBoxPower, resources.GetString("textBoxPower.ToolTip"));
            this.textBoxPower.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPower_Validating);
            // 
            // labelPower
            // 
            resources.ApplyResources(this.labelPower, "labelPower");
            this.errorProvider.SetError(this.labelPower, resources.GetString("labelPower.Error"));
            this.errorProvider.SetIconAlignment(this.labelPower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelPower, ((int)(resources.GetObject("labelPower.IconPadding"))));
            this.labelPower.Name = "labelPower";
            this.toolTip.SetToolTip(this.labelPower, resources.GetString("labelPower.ToolTip"));
            // 
            // labelInverter
            // 
            resources.ApplyResources(this.labelInverter, "labelInverter");
            this.errorProvider.SetError(this.labelInverter, resources.GetString("labelInverter.Error"));
            this.errorProvider.SetIconAlignment(this.labelInverter, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelInverter.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelInverter, ((int)(resources.GetObject("labelInverter.IconPadding"))));
            this.labelInverter.Name = "labelInverter";
            this.toolTip.SetToolTip(this.labelInverter, resources.GetString("labelInverter.ToolTip"));
            // 
            // comboBoxInverter
            // 
            resources.ApplyResources(this.comboBoxInverter, "comboBoxInverter");
            this.comboBoxInverter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBoxInverter, resources.GetString("comboBoxInverter.Error"));
            this.comboBoxInverter.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBoxInverter, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxInverter.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBoxInverter, ((int)(resources.GetObject("comboBoxInverter.IconPadding"))));
            this.comboBoxInverter.Name = "comboBoxInverter";
            this.toolTip.SetToolTip(this.comboBoxInverter, resources.GetString("comboBoxInverter.ToolTip"));
            this.comboBoxInverter.SelectedIndexChanged += new System.EventHandler(this.comboBoxInverter_SelectedIndexChanged);
            // 
            // labelSolarProtocol
            // 
            resources.ApplyResources(this.labelSolarProtocol, "labelSolarProtocol");
            this.errorProvider.SetError(this.labelSolarProtocol, resources.GetString("labelSolarProtocol.Error"));
            this.errorProvider.SetIconAlignment(this.labelSolarProtocol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelSolarProtocol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelSolarProtocol, ((int)(resources.GetObject("labelSolarProtocol.IconPadding"))));
            this.labelSolarProtocol.Name = "labelSolarProtocol";
            this.toolTip.SetToolTip(this.labelSolarProtocol, resources.GetString("labelSolarProtocol.ToolTip"));
            // 
            // comboBoxSolarProtocol
            // 
            resources.ApplyResources(this.comboBoxSolarProtocol, "comboBoxSolarProtocol");
            this.comboBoxSolarProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBoxSolarProtocol, resources.GetString("comboBoxSolarProtocol.Error"));
            this.comboBoxSolarProtocol.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBoxSolarProtocol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxSolarProtocol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBoxSolarProtocol, ((int)(resources.GetObject("comboBoxSolarProtocol.IconPadding"))));
            this.comboBoxSolarProtocol.Name = "comboBoxSolarProtocol";
            this.toolTip.SetToolTip(this.comboBoxSolarProtocol, resources.GetString("comboBoxSolarProtocol.ToolTip"));
            this.comboBoxSolarProtocol.SelectedIndexChanged += new System.EventHandler(this.comboBoxSolarProtocol_SelectedIndexChanged);
            // 
            // labelBaudrate
            // 
            resources.ApplyResources(this.labelBaudrate, "labelBaudrate");
            this.errorProvider.SetError(this.labelBaudrate, resources.GetString("labelBaudrate.Error"));
            this.errorProvider.SetIconAlignment(this.labelBaudrate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelBaudrate.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelBaudrate, ((int)(resources.GetObject("labelBaudrate.IconPadding"))));
            this.labelBaudrate.Name = "labelBaudrate";
            this.toolTip.SetToolTip(this.labelBaudrate, resources.GetString("labelBaudrate.ToolTip"));
            // 
            // comboBoxBaudrate
            // 
            resources.ApplyResources(this.comboBoxBaudrate, "comboBoxBaudrate");
            this.comboBoxBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBoxBaudrate, resources.GetString("comboBoxBaudrate.Error"));
            this.comboBoxBaudrate.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBoxBaudrate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxBaudrate.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBoxBaudrate, ((int)(resources.GetObject("comboBoxBaudrate.IconPadding"))));
            this.comboBoxBaudrate.Name = "comboBoxBaudrate";
            this.toolTip.SetToolTip(this.comboBoxBaudrate, resources.GetString("comboBoxBaudrate.ToolTip"));
            // 
            // labelEnergy
            // 
            resources.ApplyResources(this.labelEnergy, "labelEnergy");
            this.errorProvider.SetError(this.labelEnergy, resources.GetString("labelEnergy.Error"));
            this.errorProvider.SetIconAlignment(this.labelEnergy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelEnergy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelEnergy, ((int)(resources.GetObject("labelEnergy.IconPadding"))));
            this.labelEnergy.Name = "labelEnergy";
            this.toolTip.SetToolTip(this.labelEnergy, resources.GetString("labelEnergy.ToolTip"));
            // 
            // textBoxEnergy
            // 
            resources.ApplyResources(this.textBoxEnergy, "textBoxEnergy");
            this.errorProvider.SetError(this.textBoxEnergy, resources.GetString("textBoxEnergy.Error"));
            this.errorProvider.SetIconAlignment(this.textBoxEnergy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxEnergy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxEnergy, ((int)(resources.GetObject("textBoxEnergy.IconPadding"))));
            this.textBoxEnergy.Name = "textBoxEnergy";
            this.toolTip.SetToolTip(this.textBoxEnergy, resources.GetString("textBoxEnergy.ToolTip"));
            this.textBoxEnergy.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxEnergy_Validating);
            // 
            // comboBoxUnitEnergy
            // 
            resources.ApplyResources(this.comboBoxUnitEnergy, "comboBoxUnitEnergy");
            this.comboBoxUnitEnergy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBoxUnitEnergy, resources.GetString("comboBoxUnitEnergy.Error"));
            this.comboBoxUnitEnergy.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBoxUnitEnergy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxUnitEnergy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBoxUnitEnergy, ((int)(resources.GetObject("comboBoxUnitEnergy.IconPadding"))));
            this.comboBoxUnitEnergy.Name = "comboBoxUnitEnergy";
            this.toolTip.SetToolTip(this.comboBoxUnitEnergy, resources.GetString("comboBoxUnitEnergy.ToolTip"));
            // 
            // checkBoxKeepEnergy
            // 
            resources.ApplyResources(this.checkBoxKeepEnergy, "checkBoxKeepEnergy");
            this.errorProvider.SetError(this.checkBoxKeepEnergy, resources.GetString("checkBoxKeepEnergy.Error"));
            this.errorProvider.SetIconAlignment(this.checkBoxKeepEnergy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxKeepEnergy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.checkBoxKeepEnergy, ((int)(resources.GetObject("checkBoxKeepEnergy.IconPadding"))));
            this.checkBoxKeepEnergy.Name = "checkBoxKeepEnergy";
            this.toolTip.SetToolTip(this.checkBoxKeepEnergy, resources.GetString("checkBoxKeepEnergy.ToolTip"));
            this.checkBoxKeepEnergy.UseVisualStyleBackColor = true;
            // 
            // WizPageSelectInverter
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "WizPageSelectInverter";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.VisibleChanged += new System.EventHandler(this.WizPageSelectInverter_VisibleChanged);
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Designer generated fields

        private Label labelTitle;
        private ComboBox comboBoxUnitPower;
        private TextBox textBoxPower;
        private Label labelPower;
        private Label labelSolarProtocol;
        private ComboBox comboBoxInverter;
        private Label labelInverter;
        private ComboBox comboBoxBaudrate;
        private Label labelBaudrate;
        private ComboBox comboBoxSolarProtocol;
        private ComboBox comboBoxUnitEnergy;
        private TextBox textBoxEnergy;
        private Label labelEnergy;
        private CheckBox checkBoxKeepEnergy;
        private IContainer components;

        #endregion
    }

}
