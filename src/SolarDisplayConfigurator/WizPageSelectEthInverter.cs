/*
 * Each time the page becomes visible for a new display, the inverter list is rebuilt from the
 * Ethernet inverters that have at least one protocol passing CheckDisplayVersion, sorted by name.
 * Picking an inverter refills the protocol list through the same filter and recomputes the pages
 * that follow. The chain is recomputed again whenever the page turns valid. UpdateWizardData
 * writes the chosen inverter and protocol into WizardData, and for a stand-alone inverter it
 * replaces EthInverterList with a single default entry.
 */
using System;
using System.Collections.Generic;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using SolarDisplayConfiguratorBase;
using DALNOVAN.Evaluation;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Inverter selection of the Ethernet display chain. Lists the Ethernet inverters and the
    /// protocols the display firmware accepts, and sets the rest of the chain: configurable Modbus
    /// TCP registers, Ethernet simulator, data server (inverter pushes its data) or the end point
    /// page. Entries of inverters the display polls accumulate in WizardData.EthInverterList; the
    /// simulator and the data server stand alone and get the one entry the later pages read.
    /// </summary>
    public partial class WizPageSelectEthInverter : WizardPageBase
    {
        private WizardData _wizardData;
        /// <summary>
        /// This is the display the lists were built for; it starts as null, so the first showing
        /// always builds them.
        /// </summary>
        private DisplayDevice _display;

        public WizPageSelectEthInverter(WizardData data, string stepName) : base(stepName)
        {
            InitializeComponent();
            _wizardData = data;
        }

        /// <summary>
        /// VisibleChanged also fires when the page is hidden, so the check is needed.
        /// </summary>
        private void WizPageSelectEthInverter_VisibleChanged(object sender, EventArgs e)
        {
            // The list is rebuilt only for another display, so coming back keeps the selection.
            if (Visible && _display != _wizardData.Display)
            {
                _display = _wizardData.Display;
                comboBoxInverter.Items.Clear();
                comboBoxInverter.Items.AddRange(CreateInverterList().ToArray());
                comboBoxInverter.DisplayMember = "Name";
                if (comboBoxInverter.Items.Count > 0)
                {
                    // Moving from -1 to 0 fires SelectedIndexChanged, which fills the protocol
                    // list and sets the chain.
                    comboBoxInverter.SelectedIndex = 0;
                }
            }
        }

        private List<SolarInverter> CreateInverterList()
        {
            List<SolarInverter> inverterList = new List<SolarInverter>();
            foreach (SolarInverter inverter in InverterHandler.GetInverter(InverterInterfaceType.Ethernet))
            {
                // Set on each object GetInverter returns, before its protocols are checked.
                inverter.SelectedInterface = InverterInterfaceType.Ethernet;
                foreach (SolarProtocolType protocol in inverter.SupportedSolarProtocols)
                {
                    if (CheckDisplayVersion(protocol))
                    {
                        inverterList.Add(inverter);
                        // The inverter is added once, at its first protocol that passes, even if
                        // other protocols also pass.
                        break;
                    }
                }
            }
            inverterList.Sort((x, y) => x.Name.CompareTo(y.Name));
            return inverterList;
        }

        /// <summary>
        /// Virtual and manually added displays have no firmware version to compare.
        /// </summary>
        private bool CheckDisplayVersion(SolarProtocolType protocol)
        {
            if ((_wizardData.Display.Detection == DispDetectionType.Virtual) ||
                (_wizardData.Display.Detection == DispDetectionType.Manual))
            {
                return true;
            }
            XC4VersionChecker versionChecker = new XC4VersionChecker(".");
            // Any other detection type is cast to EthDisplay, and both its CPU version and its
            // Ethernet version must pass Check against the protocol's minimums.
            EthDisplay ethDisplay = (EthDisplay)_wizardData.Display;
            return versionChecker.Check(ethDisplay.VerCpu, SolarProtocolHandler.MinVerCpu(protocol)) &&
                   versionChecker.Check(ethDisplay.VerEth, SolarProtocolHandler.MinVerEth(protocol));
        }

        public override bool DoNext()
        {
            // Next needs both an inverter and a protocol to be selected.
            return comboBoxInverter.SelectedItem != null && comboBoxSolarProtocol.SelectedItem != null;
        }

        public override bool DoPrev()
        {
            return true;
        }

        public override void UpdateWizardData()
        {
            SolarInverter inverter = (SolarInverter)comboBoxInverter.SelectedItem;
            if (inverter == null || comboBoxSolarProtocol.SelectedItem == null)
            {
                return;
            }
            // The protocol is stored on the inverter object before that object becomes
            // WizardData.Inverter.
            inverter.SelectedSolarProtocol = SolarProtocolHandler.ToProtocol((string)comboBoxSolarProtocol.SelectedItem);
            _wizardData.Inverter = inverter;

            // A simulator or data server entry cannot be combined with polled inverters.
            _wizardData.EthInverterList.RemoveAll(item => IsStandAlone(item.Inverter));
            if (IsStandAlone(inverter))
            {
                IEthernetInverter ethInv = (IEthernetInverter)inverter;
                // The network protocol goes back to the inverter's default on every pass.
                ethInv.SelectedNetProtocol = ethInv.DefNetProtocol;
                EthInverterParam param;
                // Inside this branch, only the simulator can have RequestRequired set to true,
                // because IsStandAlone otherwise requires it to be false; the simulator gets the
                // default IP, URL, port and update time.
                if (ethInv.RequestRequired)
                {
                    param = new EthInverterParam(ethInv.DefIpAdr, ethInv.GetUrl(ethInv.DefNetProtocol, ethInv.DefIpAdr, ethInv.DefNetPort),
                                                 ethInv.DefNetPort, ethInv.DefUpdateTimeSec, inverter, false);
                }
                else
                {
                    // The display is the server: the port is set on WizPageEthServerSettings.
                    param = new EthInverterParam("", "", ethInv.DefNetPort, 0, inverter, false);
                }
                // Clear also drops the polled entries, so this one entry is all the later pages
                // see.
                _wizardData.EthInverterList.Clear();
                _wizardData.EthInverterList.Add(param);
            }
        }

        protected override void PageValidChanged(bool valid)
        {
            base.PageValidChanged(valid);
            // SetNextPageChainPart returns early while the page is invalid, so the chain is set
            // again once the page turns valid.
            if (valid && comboBoxInverter.SelectedItem != null)
            {
                SetNextPageChainPart((SolarInverter)comboBoxInverter.SelectedItem);
            }
        }

        private static bool IsStandAlone(SolarInverter inverter)
        {
            // The simulator is tested first, so its RequestRequired value does not matter here;
            // any other inverter must implement IEthernetInverter for the cast to work.
            return (inverter is PelmetoEthSimulatorInv) || !((IEthernetInverter)inverter).RequestRequired;
        }

        private void comboBoxInverter_SelectedIndexChanged(object sender, EventArgs e)
        {
            SolarInverter inverter = (SolarInverter)comboBoxInverter.SelectedItem;
            comboBoxSolarProtocol.Items.Clear();
            foreach (SolarProtocolType protocol in inverter.SupportedSolarProtocols)
            {
                if (CheckDisplayVersion(protocol))
                {
                    comboBoxSolarProtocol.Items.Add(SolarProtocolHandler.ToString(protocol));
                }
            }
            // If the default protocol was filtered out, nothing gets selected and the step below
            // takes the first entry.
            comboBoxSolarProtocol.SelectedItem = SolarProtocolHandler.ToString(inverter.DefSolarProtocol);
            if (comboBoxSolarProtocol.SelectedIndex < 0 && comboBoxSolarProtocol.Items.Count > 0)
            {
                comboBoxSolarProtocol.SelectedIndex = 0;
            }
            // With one choice or none, the box is disabled.
            comboBoxSolarProtocol.Enabled = comboBoxSolarProtocol.Items.Count > 1;

            if (inverter is PelmetoEthSimulatorInv)
            {
                labelInfo.Text = _rmMessage.GetString("strInfoEthSimulator");
            }
            else if (IsStandAlone(inverter))
            {
                labelInfo.Text = _rmMessage.GetString("strInfoDispServerDatalogger");
            }
            else
            {
                labelInfo.Text = "";
            }
            SetNextPageChainPart(inverter);
        }

        private void comboBoxSolarProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list when another inverter is selected can leave nothing selected.
            if (comboBoxSolarProtocol.SelectedItem == null)
            {
                return;
            }
            SolarInverter inverter = (SolarInverter)comboBoxInverter.SelectedItem;
            SolarProtocolType protocol = SolarProtocolHandler.ToProtocol((string)comboBoxSolarProtocol.SelectedItem);
            // The display type read for another protocol has to be chosen again.
            if ((_wizardData.Inverter != null) && (_wizardData.Inverter.SelectedSolarProtocol != protocol))
            {
                _wizardData.DisplayType = null;
            }
            inverter.SelectedSolarProtocol = protocol;
        }

        /// <summary>
        /// Each chain part below holds this page; the index names the page after it.
        /// </summary>
        private void SetNextPageChainPart(SolarInverter inverter)
        {
            // While the page is invalid, the current chain is left as it is.
            if (!IsPageValid)
            {
                return;
            }
            string verCpu = _wizardData.Display.VerCpu;
            Type[] chainPart;
            // By the rule above, the next page follows this one, so an index of 2 for the polled
            // part means this page stands at index 1 there.
            int indexNext = 1;
            if (inverter is PelmetoConfigurableModbusTcpInv)
            {
                chainPart = ChainDef.ChainPartSelectInverterModbusTcpSettingsEx(verCpu);
            }
            else if (inverter is PelmetoEthSimulatorInv)
            {
                chainPart = ChainDef.ChainPartSelectInverterEthSimEx(verCpu);
            }
            else if (IsStandAlone(inverter))
            {
                // This page is placed in front of the server display part, so it sits at index 0
                // and the next page at index 1.
                chainPart = WizardApplicationContext.AppendPageChain(new Type[] { typeof(WizPageSelectEthInverter) }, ChainDef.ChainPartEthServerDisp(verCpu));
            }
            else
            {
                chainPart = ChainDef.ChainPartSelectInverterEthEx(verCpu);
                indexNext = 2;
            }
            SetPageChain(null, 0, PrevPage, null);
            SetPageChain(chainPart, indexNext, PrevPage, null);
        }
    }
}
