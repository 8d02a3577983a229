/*
 * Lets the user find a display or gateway on the network, choose one and continue in the wizard. A
 * broadcast scanner raises one event per responding device, and that event may arrive off the UI
 * thread. Each response is logged, its versions are parsed, repeats of an IP address are dropped,
 * and it is filtered by device ID and type for the current config mode. Accepted devices go into
 * _detectedDisplays and into the list view, whose item Tag holds the same EthDisplay. When the
 * scan ends, the page re-enables its controls, may add the virtual display and auto-selects a lone
 * entry. UpdateWizardData copies the chosen item into the shared WizardData, and DoNext then
 * checks versions, requests the display's data and builds the following page chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using SolarDisplayConfigurator.Communication;
using SolarDisplayConfigurator.Properties;

using SolarDisplayConfiguratorBase;

using DALNOVAN.AppData;
using DALNOVAN.CmdInterface;
using DALNOVAN.Evaluation;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// File description: Configurator wizard page search display via Ethernet.
    /// </summary>
    public class WizPageSearchEth : WizardPageBase
    {
        #region Member definitions
        // delegates
        private delegate void DevSearchFinishedCallback(object sender, EthScanFinishedEventArgs e);
        /// <summary>
        /// Used to marshal list-view updates from the scanner's event back onto the UI thread.
        /// </summary>
        private delegate void AddDeviceToListViewCallback(EthDisplay ethDisplay);

        /// <summary>
        /// Shared with every page of the wizard; this page writes Display, DisplayType,
        /// NetworkParameter and XC4GlobalParams into it.
        /// </summary>
        private WizardData _wizardData;

        private EthXC4Scanner _ethScanner;
        /// <summary>
        /// True from StartDeviceSearch until FinishDeviceSearch; while set, EnableNavBtns keeps
        /// Next and Back disabled.
        /// </summary>
        private bool _searchInProgress;

        /// <summary>
        /// The chosen list-view row, or null when nothing is chosen; its Tag carries the EthDisplay
        /// that UpdateWizardData hands to the wizard.
        /// </summary>
        private ListViewItem _selectedDisplay;
        /// <summary>
        /// One parser for all responses; after ParseEthCpuVer succeeds, its VersionEthCpu and
        /// VersionCpu properties are read at once for the same response.
        /// </summary>
        private XC4VersionParser _verParser = new XC4VersionParser();

        /// <summary>
        /// Mirrors the rows of listViewDevices so that entries can be looked up by IP address
        /// without reading the list-view text.
        /// </summary>
        private List<EthDisplay> _detectedDisplays = new List<EthDisplay>();

        private IContainer components;
        private ListView listViewDevices;
        private ColumnHeader columnHeaderIpAdr;
        private ColumnHeader columnHeaderSubnetMask;
        private ColumnHeader columnHeaderMacAdr;
        private Button buttonSearchDisplay;
        private Label labelIpAddress;
        private TextBox textBoxIpAddress;
        private Button buttonAdd;
        private Label labelTitle;
        private ColumnHeader columnHeaderVersion;
        private CheckBox checkBoxVirtualDisplay;
        private ProgressBar progressBarSearch;
        private Button buttonStopSearch;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="data">Wizard data to exchange among whole wizard chain.</param>
        /// <param name="stepName">String that is displayed for this page inside the path navigator.</param>
        public WizPageSearchEth(WizardData data, String stepName)
            : base(stepName)
        {
            // Controls must exist before the tool tips and the image list below can be attached to
            // them.
            InitializeComponent();
            InitializeToolTip();

            _wizardData = data;

            // Image index 0 marks an unselected row and index 1 the selected one; ItemActivate and
            // AutoSelectDisplay switch rows between these two indices.
            listViewDevices.SmallImageList = new ImageList();
            listViewDevices.SmallImageList.Images.Add(Properties.Resources.IconIpAdrNotChecked);
            listViewDevices.SmallImageList.Images.Add(Properties.Resources.IconIpAdrChecked);

            // The scanner is created and subscribed once per page instance, and each later search
            // reuses it.
            _ethScanner = new EthXC4Scanner(WizardData.UDP_BROADCAST_RXPORT, WizardData.UDP_BROADCAST_TXPORT);
            _ethScanner.BroadcastRequest = "PelmetoDeviceSearch";
            _ethScanner.ResponseParser = new EthDevSearchResponseParser();
            _ethScanner.LocalAddress = Properties.Settings.Default.udpLocalAddress;
            _ethScanner.TargetAddress = Properties.Settings.Default.udpTargetAddress;
            _ethScanner.DevResponseEvent += new EthXC4Scanner.DevResponseEventHandler(_ethScanner_DevResponseEvent);
            _ethScanner.ScanFinishedEvent += new EthXC4Scanner.ScanFinishedEventHandler(_ethScanner_DevRequestFinishedEvent);
        }
        #endregion

        #region private methods.

        #region WizardPageBase members
        /// <summary>
        /// Initialize the balloon tool tips for all controls that are enumerated in resource strings with identifier: x_ToolTip.
        /// </summary>
        private void InitializeToolTip()
        {
            // Tool-tip texts come from the message resources, so the displayed language follows
            // those resources.
            toolTip.SetToolTip(textBoxIpAddress, _rmMessage.GetString("strToolTipIpAddressDispList"));
            toolTip.SetToolTip(buttonAdd, _rmMessage.GetString("strToolTipAddIpAddressDispList"));
            toolTip.SetToolTip(listViewDevices, _rmMessage.GetString("strToolTipDeviceList"));
            toolTip.SetToolTip(buttonSearchDisplay, _rmMessage.GetString("strToolTipSearchDisplayEth"));
            toolTip.SetToolTip(checkBoxVirtualDisplay, _rmMessage.GetString("strToolTipVirtualDisplay"));
        }

        /// <summary>
        /// Checks if the selected display version is supported.
        /// Sets the DALNOVAN command interface respectively.
        /// Sets the DALNOVAN inverter interface respectively.
        /// Calls the wizard page to continue with the Next-Button.
        /// </summary>
        /// <returns>true</returns>
        public override bool DoNext()
        {
            // Virtual and manually entered displays skip this check, and a failed check has
            // already shown its own message box.
            if (!CheckDisplayVersion())
            {
                return false;
            }

            if (_wizardData.Display.Detection == DispDetectionType.Manual)
            {
                // For a manual entry the version is requested before the global parameters are
                // chosen from VerCpu below.
                if (!CommunicationHandler.DoRequestVersion(_wizardData))
                {
                    return false;
                }
            }

            // The cast assumes the selected display is an EthDisplay; UpdateWizardData only ever
            // stores an EthDisplay here.
            EthDisplay ethDisp = _wizardData.Display as EthDisplay;
            _wizardData.XC4GlobalParams = XC4GlobalParams.GetGlobalParams(ethDisp.VerCpu);

            // The page chain is built from the CPU version, so this step must follow any version
            // request above.
            SetNextPageChainPart();

            if (!CommunicationHandler.DoRequestDisplay(_wizardData))
            {
                return false;
            }

            // The device ID reported by the display itself is checked again with the same rules
            // that filtered the scan responses.
            if (!CheckDevID(_wizardData.SystemParameter.DeviceID))
            {
                MessageBox.Show(String.Format(_rmMessage.GetString("strErrDeviceID"), _wizardData.SystemParameter.DeviceID), _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Calls the wizard page to continue with the Back-Button.
        /// </summary>
        /// <returns>true</returns>
        public override bool DoPrev()
        {
            return true;
        }

        /// <summary>
        /// Update the wizard data.
        /// </summary>
        public override void UpdateWizardData()
        {
            // With no row chosen, the previously stored Display is left as it is.
            if (_selectedDisplay != null)
            {
                _wizardData.Display = _selectedDisplay.Tag as EthDisplay;
                // DisplayType is cleared whenever a display is taken from the list.
                _wizardData.DisplayType = null;
            }
        }

        /// <summary>
        /// Enables/disables the navigation buttons.
        /// </summary>
        /// <param name="enable">true = enable buttons</param>
        protected override void EnableNavBtns(bool enable)
        {
            // On disable, only the base behaviour runs; on enable, Next additionally needs a
            // chosen row and Back needs an idle scanner.
            base.EnableNavBtns(enable);

            if (enable)
            {
                // Example: after a scan with two rows and none activated, Next stays disabled
                // until the user activates one row.
                buttonNext.Enabled = (_selectedDisplay != null && !_searchInProgress);
                buttonBack.Enabled = !_searchInProgress;
            }
        }

        /// <summary>
        /// Event handler that occurs each time the wizard page becomes visible.
        /// </summary>
        private void WizPageSearchEth_VisibleChanged(object sender, EventArgs e)
        {
            // Each time the page is shown, earlier network parameters are dropped and a fresh scan
            // starts, which also clears any manual or virtual rows.
            if (this.Visible)
            {
                _wizardData.NetworkParameter = null;

                StartDeviceSearch();
            }
        }
        #endregion

        #region Communication methods
        /// <summary>
        /// Event handler, that occurs for each device that has responded a scan request.
        /// </summary>
        /// <param name="sender">Thread instance.</param>
        /// <param name="e">Network device response.</param>
        private void _ethScanner_DevResponseEvent(object sender, BroadcastDevResponseEventArgs e)
        {
            // The cast assumes the scanner's ResponseParser (set in the constructor) produces
            // EthDevSearchEventArgs.
            EthDevSearchEventArgs response = (EthDevSearchEventArgs)e;

            // Logging happens before any filtering, so the scanner log also lists devices that are
            // rejected below.
            EthScannerExtendedLog(response);

            // Check versions.
            if (!_verParser.ParseEthCpuVer(response.VerCpu, response.VerEth))
            {
                // Responses whose versions cannot be parsed are dropped silently.
                return;
            }

            // Check pre-detected displays.
            if (GetDisplay(response.IpAdr) != null)
            {
                // Because several scan cycles may run, the same device can answer more than once;
                // only its first answer is kept.
                return;
            }

            // The display object is built before the type check, but it is kept only if
            // CheckDevType accepts it.
            EthDisplay display = new EthDisplay(_verParser.VersionEthCpu, response.IpAdr, response.SubnetMask, response.TcpPortTunnel, response.TcpPortEthConfig, response.Gateway, response.Dns1, response.Dns2, response.MacAdr, response.DHCP, response.AmbientEnabled, DispDetectionType.Scanned);
            display.VerCpu = _verParser.VersionCpu;
            display.VerEth = response.VerEth;

            // Collect new displays.
            if (CheckDevType(response))
            {
                // The list add runs on the calling thread, while AddDeviceToListView marshals the
                // list-view change to the UI thread if needed.
                _detectedDisplays.Add(display);
                AddDeviceToListView(display);
            }
        }

        /// <summary>
        /// Event handler, that occurs when all network devices have responded.
        /// </summary>
        /// <param name="sender">Thread instance.</param>
        /// <param name="e">Finsih result.</param>
        private void _ethScanner_DevRequestFinishedEvent(object sender, EthScanFinishedEventArgs e)
        {
            // When called from the scanner's thread, this handler re-invokes itself on the UI
            // thread; Invoke blocks until that call has finished.
            if (this.InvokeRequired)
            {
                DevSearchFinishedCallback cb = new DevSearchFinishedCallback(_ethScanner_DevRequestFinishedEvent);
                this.Invoke(cb, new object[] { sender, e });
            }
            else
            {
                if (EthScanResult.Success != e.Result)
                {
                    // The message is built from a localized header, the blank lines added by
                    // AppendLine of "\r\n", and one line per error reported by the scanner.
                    StringBuilder str = new StringBuilder(_rmMessage.GetString("strErrNet"));
                    str.AppendLine("\r\n");
                    foreach (String msg in e.ErrMessage)
                    {
                        str.AppendLine(msg);
                    }

                    MessageBox.Show(str.ToString(), _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Runs on both success and failure, so the controls are always re-enabled after a
                // scan.
                FinishDeviceSearch();
            }
        }

        /// <summary>
        /// Extends the configurator by display source version log files.
        /// </summary>
        private void EthScannerExtendedLog(EthDevSearchEventArgs response)
        {
            // These lines go into the scanner's own log list, which FinishDeviceSearch writes to
            // file.
            _ethScanner.LogMsg.Add(String.Format("Device Version: {0}; {1}", response.VerCpu, response.VerEth));
            _ethScanner.LogMsg.Add(String.Format("Device ID: {0}", response.DevId));

            // Only the log text depends on this check: a type matching S0_GTY is logged as
            // Gateway, and any other type as Display.
            XC4DeviceTypeChecker checker = new XC4DeviceTypeChecker(XC4DeviceType.S0_GTY);
            if (checker.Check(response.DevType))
            {
                _ethScanner.LogMsg.Add("Device Type: Gateway");
            }
            else
            {
                _ethScanner.LogMsg.Add("Device Type: Display");
            }

        }
        #endregion

        #region User interface methods.
        /// <summary>
        /// Event handler, for click event of the 'search' button.
        /// Actives a new scan of network devices.
        /// </summary>
        /// <param name="sender">'search' button instance.</param>
        /// <param name="e">Event arguments.</param>
        private void buttonSearchDisplay_Click(object sender, EventArgs e)
        {
            // Restarting clears all rows, including manual and virtual ones, before scanning
            // again.
            StartDeviceSearch();
        }

        private void buttonStopSearch_Click(object sender, EventArgs e)
        {
            // Only asks the scanner to stop; the UI is restored later, when the scanner raises its
            // finished event.
            _ethScanner.StopRequest();
        }

        /// <summary>
        /// Event handler, for the button to add a manual display identify via an IP address.
        /// </summary>
        /// <param name="sender">Button instance.</param>
        /// <param name="e">Event arguments.</param>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Any earlier error mark on the text box is removed before the new input is validated.
            ClearError(textBoxIpAddress);

            if (!CmdParser.ParseIpAddress(textBoxIpAddress.Text))
            {
                SetError(textBoxIpAddress, _rmMessage.GetString("strErrIpAddressInvalid"));
                textBoxIpAddress.Focus();
                return;
            }

            EthDisplay ethDisp = new EthDisplay("--", textBoxIpAddress.Text, "255.255.255.0", 8100, 8000, "", "", "", "--", false, true, DispDetectionType.Manual);
            _detectedDisplays.Add(ethDisp);
            // Manual entries are not auto-selected; the user has to activate the row.
            AddDeviceToListView(ethDisp);
        }

        /// <summary>
        /// Start searching for all available displays.
        /// </summary>
        private void StartDeviceSearch()
        {
            // The flag is set before EnableControls so that the navigation buttons are evaluated
            // in the searching state.
            _searchInProgress = true;

            progressBarSearch.Style = ProgressBarStyle.Marquee;
            this.Cursor = Cursors.WaitCursor;

            EnableControls(false);

            // The list view, the backing list and the selection are cleared together so that they
            // stay in step.
            listViewDevices.Items.Clear();
            _detectedDisplays.Clear();
            _selectedDisplay = null;
            // The number of scan cycles comes from the application settings and is read again
            // before each search.
            _ethScanner.Retry = (int)Properties.Settings.Default.ethScannerCycles;
            _ethScanner.StartRequest();
        }

        private void FinishDeviceSearch()
        {
            // The flag must be cleared before EnableControls(true), because EnableNavBtns reads it
            // to decide on Next and Back.
            _searchInProgress = false;

            progressBarSearch.Style = ProgressBarStyle.Blocks;
            this.Cursor = Cursors.Default;
            EnableControls(true);
            // The virtual row is added before auto-selection, so it counts toward the single-row
            // rule. Example: one scanned display and the box checked gives two rows, so nothing is
            // auto-selected.
            AddVirtualDisplay();
            AutoSelectDisplay();

            // Device scanner logging.
            DataExporter.StoreStringList(WizardData.ETH_SCANNER_LOG_FILE_PATH, _ethScanner.LogMsg);
        }

        /// <summary>
        /// The Stop button is always in the opposite state to the other controls, so it is usable
        /// only while a scan runs.
        /// </summary>
        private void EnableControls(bool enable)
        {
            EnableNavBtns(enable);
            buttonSearchDisplay.Enabled = enable;
            buttonStopSearch.Enabled = !enable;
            buttonAdd.Enabled = enable;
            checkBoxVirtualDisplay.Enabled = enable;
        }

        /// <summary>
        /// User selected a display.
        /// </summary>
        /// <param name="sender">ListView instance.</param>
        /// <param name="e">Event arguments.</param>
        private void listViewDevices_ItemActivate(object sender, EventArgs e)
        {
            // The designer sets MultiSelect to false, so SelectedItems[0] is the single activated
            // row.
            ListView itemList = (ListView)sender;

            _selectedDisplay = itemList.SelectedItems[0];
            _selectedDisplay.ImageIndex = 1;

            // deactivate non-checked
            foreach (ListViewItem item in itemList.Items)
            {
                if (item != _selectedDisplay)
                {
                    item.ImageIndex = 0;
                }
            }

            // Next becomes available now that a row is chosen, provided no scan is running.
            EnableNavBtns(true);
        }

        /// <summary>
        /// Add a new display to list view.
        /// </summary>
        /// <param name="display">New display.</param>
        private void AddDeviceToListView(EthDisplay ethDisplay)
        {
            // On a worker thread the call is forwarded through Invoke to the UI thread, which
            // reruns this method synchronously.
            if (listViewDevices.InvokeRequired)
            {
                AddDeviceToListViewCallback cb = new AddDeviceToListViewCallback(AddDeviceToListView);
                this.Invoke(cb, new object[] { ethDisplay });
            }
            else
            {
                ListViewItem item = listViewDevices.Items.Add(ethDisplay.IpAdr, 0);
                // Sub-items are appended in the same order as the designer's columns: subnet mask,
                // MAC address, version.
                listViewDevices.Items[listViewDevices.Items.Count - 1].SubItems.Add(ethDisplay.SubnetMask);
                listViewDevices.Items[listViewDevices.Items.Count - 1].SubItems.Add(ethDisplay.MacAdr);
                listViewDevices.Items[listViewDevices.Items.Count - 1].SubItems.Add(ethDisplay.Version);

                // The Tag is how a selected row is mapped back to its EthDisplay in
                // UpdateWizardData.
                item.Tag = ethDisplay;

                // scale IP address column
                columnHeaderIpAdr.Width = -1;
                // A width of -1 makes WinForms size the column to its longest entry, here for both
                // the IP and the MAC column.
                columnHeaderMacAdr.Width = -1;

            }
        }

        /// <summary>
        /// Auto-Select a single display.
        /// </summary>
        private void AutoSelectDisplay()
        {
            // Only an exactly single row is selected automatically; with zero or several rows the
            // current selection is left unchanged.
            if (listViewDevices.Items.Count == 1)
            {
                listViewDevices.Items[0].ImageIndex = 1;
                _selectedDisplay = listViewDevices.Items[0];
            }

            EnableNavBtns(true);
        }

        /// <summary>
        /// Get the display of a network by an IP aderess.
        /// </summary>
        /// <param name="ipAdr">IP address</param>
        /// <returns>EthDisplay</returns>
        private EthDisplay GetDisplay(String ipAdr)
        {
            // Linear search by exact string match of the IP address; returns the first match, or
            // null.
            foreach (EthDisplay display in _detectedDisplays)
            {
                if (display.IpAdr == ipAdr)
                {
                    return display;
                }
            }

            return null;
        }

        /// <summary>
        /// Delete display from display and view list.
        /// </summary>
        /// <param name="ipAdr">IP address</param>
        private void DeleteDisplay(String ipAdr)
        {
            /// 1. Delete from temporary display list.
            foreach (EthDisplay display in _detectedDisplays)
            {
                // The break is needed because removing from the list would make the foreach
                // enumerator throw on its next step.
                if (display.IpAdr == ipAdr)
                {
                    _detectedDisplays.Remove(display);
                    break;
                }
            }

            /// 2. Delete from display view
            for (Int32 i = 0; i < listViewDevices.Items.Count; i++)
            {
                // Rows are matched by their text, which AddDeviceToListView sets to the IP
                // address; only the first match is removed.
                if (listViewDevices.Items[i].Text == ipAdr)
                {
                    listViewDevices.Items.Remove(listViewDevices.Items[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// Add a virtual display.
        /// </summary>
        private void AddVirtualDisplay()
        {
            // Adds nothing when WizardData holds no virtual display that is an EthDisplay.
            if (checkBoxVirtualDisplay.Checked)
            {
                EthDisplay ethDisp = _wizardData.VirtualDisplay as EthDisplay;
                if (ethDisp != null)
                {
                    _detectedDisplays.Add(ethDisp);
                    AddDeviceToListView(ethDisp);
                }
            }
        }

        /// <summary>
        /// Enable or disable virtual display.
        /// </summary>
        /// <param name="sender">CheckBox instance.</param>
        /// <param name="e">Event arguments.</param>
        private void checkBoxVirtualDisplay_CheckedChanged(object sender, EventArgs e)
        {
            // The check box is disabled during a scan, so it can only be toggled while no scan is
            // running.
            if (checkBoxVirtualDisplay.Checked)
            {
                AddVirtualDisplay();
                AutoSelectDisplay();
            }
            else
            {
                EthDisplay ethDisp = _wizardData.VirtualDisplay as EthDisplay;
                if (ethDisp != null)
                {
                    DeleteDisplay(ethDisp.IpAdr);
                }
                // A removed ListViewItem has a null ListView, which shows that the chosen row was
                // the virtual one and the selection has to be dropped.
                if (_selectedDisplay != null && _selectedDisplay.ListView == null)
                {
                    _selectedDisplay = null;
                }
                AutoSelectDisplay();
            }
        }
        #endregion

        #region Support methods
        /// <summary>
        /// Checks if the display version is supported as minimum version.
        /// </summary>
        /// <returns>False = not supported</returns>
        private Boolean CheckDisplayVersion()
        {
            // These two kinds carry no scanned version strings, so the minimum-version rule does
            // not apply to them.
            if (_wizardData.Display.Detection == DispDetectionType.Virtual ||
                _wizardData.Display.Detection == DispDetectionType.Manual)
            {
                return true;
            }

            EthDisplay display = _wizardData.Display as EthDisplay;
            XC4VersionChecker verChecker = new XC4VersionChecker(".");

            // Both CPU and Ethernet versions are checked; failing either one makes the result
            // false.
            Boolean result = true;
            if (!verChecker.Check(display.VerCpu, SolarConfiguratorVersions.CurrentVersion.MinVerCpu))
            {
                result = false;
            }
            if (!verChecker.Check(display.VerEth, SolarConfiguratorVersions.CurrentVersion.MinVerEth))
            {
                result = false;
            }

            if (!result)
            {
                // If some known configurator version supports the device's versions, that version
                // is added to the error message.
                ConfiguratorVersionFinder verFinder = new ConfiguratorVersionFinder(SolarConfiguratorVersions.Versions);
                ConfiguratorVersion version = verFinder.Find(display.VerCpu, display.VerEth);
                String msg = _rmMessage.GetString("strErrDispVersion");
                if (version != null)
                {
                    String supportedVer = _rmMessage.GetString("strConfiguratorVersion");
                    supportedVer = String.Format(supportedVer, version.Version);
                    msg = msg + "\r\n" + supportedVer;
                }
                MessageBox.Show(msg, _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        /// <summary>
        /// Check if network device has a display/gateway device type.
        /// </summary>
        /// <param name="response">Network response</param>
        private Boolean CheckDevType(EthDevSearchEventArgs response)
        {
            // Guard for a null response; the scan handler always passes the cast response.
            if (response == null)
                throw new ArgumentNullException("response");

            // The ID rule is applied first; a device with an unaccepted ID is rejected whatever
            // its type.
            if (!CheckDevID(response.DevId))
            {
                return false;
            }

            // ConfigMode is tested as flags; if both the Display and the Gateway bits are set, the
            // Display check wins, and with neither bit set the device is rejected.
            if ((_wizardData.ConfigMode & ConfigModeType.Display) == ConfigModeType.Display)
            {
                //Solar display
                XC4DeviceTypeChecker typeChecker = new XC4DeviceTypeChecker(XC4DeviceType.Display);
                return typeChecker.Check(response.DevType);
            }
            else if ((_wizardData.ConfigMode & ConfigModeType.Gateway) == ConfigModeType.Gateway)
            {
                //Gateway
                XC4DeviceTypeChecker typeChecker = new XC4DeviceTypeChecker(XC4DeviceType.S0_GTY);
                return typeChecker.Check(response.DevType);
            }

            return false;
        }

        /// <summary>
        /// Check device ID
        /// </summary>
        /// <param name="id">Device ID</param>
        private Boolean CheckDevID(Int32 id)
        {
            // In expert mode any ID accepted by the All checker passes; otherwise the ID must
            // match Solar_0 or Solar_1.
            if ((_wizardData.ConfigMode & ConfigModeType.Expert) == ConfigModeType.Expert)
            {
                XC4DeviceTypeChecker idChecker = new XC4DeviceTypeChecker(XC4DeviceType.All);
                // The checker works on text, so the integer ID is converted to a string before
                // checking.
                if (!idChecker.Check(id.ToString()))
                {
                    return false;
                }
            }
            else
            {
                XC4DeviceTypeChecker idChecker;
                idChecker = new XC4DeviceTypeChecker(XC4DeviceType.Solar_0);
                if (!idChecker.Check(id.ToString()))
                {
                    idChecker = new XC4DeviceTypeChecker(XC4DeviceType.Solar_1);
                    if (!idChecker.Check(id.ToString()))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The chain after this page depends on the inverter interface, the config mode and the
        /// display's CPU version.
        /// </summary>
        private void SetNextPageChainPart()
        {
            Type[] inverterDefs = ChainDef.PageChainInverterInterface(_wizardData.InverterInterface, _wizardData.ConfigMode, _wizardData.Display.VerCpu);

            // The first call with null definitions is made before the inverter-specific page types
            // are set in the second call.
            SetPageChain(null, 0, PrevPage, null);
            SetPageChain(inverterDefs, 0, PrevPage, null);
        }
        #endregion

        #region GUI events for button mouse enter/leave.
        /// <summary>
        /// Both handlers only forward to the base class hover handlers for the buttons they are
        /// attached to.
        /// </summary>
        private void btn_MouseEnter(object sender, EventArgs e)
        {
            button_MouseEnter(sender, e);
        }

        private void btn_MouseLeave(object sender, EventArgs e)
        {
            button_MouseLeave(sender, e);
        }

        private void listViewDevices_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+U on the device list sets the static DisableUdpConfig flag; this page only ever
            // sets it and never clears it.
            if (e.KeyCode == Keys.U && e.Modifiers == Keys.Alt)
            {
                WizardData.DisableUdpConfig = true;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Frees the designer's component container before the base class disposes the rest.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Besides layout, this wires the handlers the page depends on: the list's ItemActivate and
        /// KeyDown, the button clicks and hover events, the check box's CheckedChanged and the
        /// page's VisibleChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageSearchEth));
            this.listViewDevices = new System.Windows.Forms.ListView();
            this.columnHeaderIpAdr = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSubnetMask = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMacAdr = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVersion = new System.Windows.Forms.ColumnHeader();
            this.buttonSearchDisplay = new System.Windows.Forms.Button();
            this.labelIpAddress = new System.Windows.Forms.Label();
            this.textBoxIpAddress = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.checkBoxVirtualDisplay = new System.Windows.Forms.CheckBox();
            this.progressBarSearch = new System.Windows.Forms.ProgressBar();
            this.buttonStopSearch = new System.Windows.Forms.Button();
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
            this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
            this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            // 
            // panelPage
            // 
            resources.ApplyResources(this.panelPage, "panelPage");
            this.panelPage.Controls.Add(this.buttonStopSearch);
            this.panelPage.Controls.Add(this.progressBarSearch);
            this.panelPage.Controls.Add(this.checkBoxVirtualDisplay);
            this.panelPage.Controls.Add(this.listViewDevices);
            this.panelPage.Controls.Add(this.buttonSearchDisplay);
            this.panelPage.Controls.Add(this.labelIpAddress);
            this.panelPage.Controls.Add(this.textBoxIpAddress);
            this.panelPage.Controls.Add(this.buttonAdd);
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
            this.buttonNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(this.buttonNext, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonNext.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonNext, ((int)(resources.GetObject("buttonNext.IconPadding"))));
            this.toolTip.SetToolTip(this.buttonNext, resources.GetString("buttonNext.ToolTip"));
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.errorProvider.SetError(this.buttonBack, resources.GetString("buttonBack.Error"));
            this.buttonBack.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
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
            // listViewDevices
            // 
            resources.ApplyResources(this.listViewDevices, "listViewDevices");
            this.listViewDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderIpAdr,
            this.columnHeaderSubnetMask,
            this.columnHeaderMacAdr,
            this.columnHeaderVersion});
            this.errorProvider.SetError(this.listViewDevices, resources.GetString("listViewDevices.Error"));
            this.listViewDevices.FullRowSelect = true;
            this.listViewDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewDevices.HideSelection = false;
            this.errorProvider.SetIconAlignment(this.listViewDevices, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listViewDevices.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.listViewDevices, ((int)(resources.GetObject("listViewDevices.IconPadding"))));
            this.listViewDevices.MultiSelect = false;
            this.listViewDevices.Name = "listViewDevices";
            this.toolTip.SetToolTip(this.listViewDevices, resources.GetString("listViewDevices.ToolTip"));
            this.listViewDevices.UseCompatibleStateImageBehavior = false;
            this.listViewDevices.View = System.Windows.Forms.View.Details;
            this.listViewDevices.ItemActivate += new System.EventHandler(this.listViewDevices_ItemActivate);
            this.listViewDevices.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewDevices_KeyDown);
            // 
            // columnHeaderIpAdr
            // 
            resources.ApplyResources(this.columnHeaderIpAdr, "columnHeaderIpAdr");
            // 
            // columnHeaderSubnetMask
            // 
            resources.ApplyResources(this.columnHeaderSubnetMask, "columnHeaderSubnetMask");
            // 
            // columnHeaderMacAdr
            // 
            resources.ApplyResources(this.columnHeaderMacAdr, "columnHeaderMacAdr");
            // 
            // columnHeaderVersion
            // 
            resources.ApplyResources(this.columnHeaderVersion, "columnHeaderVersion");
            // 
            // buttonSearchDisplay
            // 
            resources.ApplyResources(this.buttonSearchDisplay, "buttonSearchDisplay");
            this.buttonSearchDisplay.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.buttonSearchDisplay, resources.GetString("buttonSearchDisplay.Error"));
            this.buttonSearchDisplay.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonSearchDisplay.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonSearchDisplay.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(this.buttonSearchDisplay, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonSearchDisplay.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonSearchDisplay, ((int)(resources.GetObject("buttonSearchDisplay.IconPadding"))));
            this.buttonSearchDisplay.Name = "buttonSearchDisplay";
            this.toolTip.SetToolTip(this.buttonSearchDisplay, resources.GetString("buttonSearchDisplay.ToolTip"));
            this.buttonSearchDisplay.UseVisualStyleBackColor = false;
            this.buttonSearchDisplay.Click += new System.EventHandler(this.buttonSearchDisplay_Click);
            this.buttonSearchDisplay.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.buttonSearchDisplay.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // labelIpAddress
            // 
            resources.ApplyResources(this.labelIpAddress, "labelIpAddress");
            this.errorProvider.SetError(this.labelIpAddress, resources.GetString("labelIpAddress.Error"));
            this.errorProvider.SetIconAlignment(this.labelIpAddress, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelIpAddress.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelIpAddress, ((int)(resources.GetObject("labelIpAddress.IconPadding"))));
            this.labelIpAddress.Name = "labelIpAddress";
            this.toolTip.SetToolTip(this.labelIpAddress, resources.GetString("labelIpAddress.ToolTip"));
            // 
            // textBoxIpAddress
            // 
            resources.ApplyResources(this.textBoxIpAddress, "textBoxIpAddress");
            this.errorProvider.SetError(this.textBoxIpAddress, resources.GetString("textBoxIpAddress.Error"));
            this.errorProvider.SetIconAlignment(this.textBoxIpAddress, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxIpAddress.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxIpAddress, ((int)(resources.GetObject("textBoxIpAddress.IconPadding"))));
            this.textBoxIpAddress.Name = "textBoxIpAddress";
            this.toolTip.SetToolTip(this.textBoxIpAddress, resources.GetString("textBoxIpAddress.ToolTip"));
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.buttonAdd, resources.GetString("buttonAdd.Error"));
            this.buttonAdd.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(this.buttonAdd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonAdd.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonAdd, ((int)(resources.GetObject("buttonAdd.IconPadding"))));
            this.buttonAdd.Name = "buttonAdd";
            this.toolTip.SetToolTip(this.buttonAdd, resources.GetString("buttonAdd.ToolTip"));
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            this.buttonAdd.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.buttonAdd.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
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
            // checkBoxVirtualDisplay
            // 
            resources.ApplyResources(this.checkBoxVirtualDisplay, "checkBoxVirtualDisplay");
            this.errorProvider.SetError(this.checkBoxVirtualDisplay, resources.GetString("checkBoxVirtualDisplay.Error"));
            this.errorProvider.SetIconAlignment(this.checkBoxVirtualDisplay, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxVirtualDisplay.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.checkBoxVirtualDisplay, ((int)(resources.GetObject("checkBoxVirtualDisplay.IconPadding"))));
            this.checkBoxVirtualDisplay.Name = "checkBoxVirtualDisplay";
            this.toolTip.SetToolTip(this.checkBoxVirtualDisplay, resources.GetString("checkBoxVirtualDisplay.ToolTip"));
            this.checkBoxVirtualDisplay.UseVisualStyleBackColor = true;
            this.checkBoxVirtualDisplay.CheckedChanged += new System.EventHandler(this.checkBoxVirtualDisplay_CheckedChanged);
            // 
            // progressBarSearch
            // 
            resources.ApplyResources(this.progressBarSearch, "progressBarSearch");
            this.errorProvider.SetError(this.progressBarSearch, resources.GetString("progressBarSearch.Error"));
            this.errorProvider.SetIconAlignment(this.progressBarSearch, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("progressBarSearch.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.progressBarSearch, ((int)(resources.GetObject("progressBarSearch.IconPadding"))));
            this.progressBarSearch.MarqueeAnimationSpeed = 25;
            this.progressBarSearch.Name = "progressBarSearch";
            this.toolTip.SetToolTip(this.progressBarSearch, resources.GetString("progressBarSearch.ToolTip"));
            // 
            // buttonStopSearch
            // 
            resources.ApplyResources(this.buttonStopSearch, "buttonStopSearch");
            this.buttonStopSearch.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.buttonStopSearch, resources.GetString("buttonStopSearch.Error"));
            this.buttonStopSearch.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonStopSearch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonStopSearch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(this.buttonStopSearch, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonStopSearch.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonStopSearch, ((int)(resources.GetObject("buttonStopSearch.IconPadding"))));
            this.buttonStopSearch.Name = "buttonStopSearch";
            this.toolTip.SetToolTip(this.buttonStopSearch, resources.GetString("buttonStopSearch.ToolTip"));
            this.buttonStopSearch.UseVisualStyleBackColor = false;
            this.buttonStopSearch.Click += new System.EventHandler(this.buttonStopSearch_Click);
            this.buttonStopSearch.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.buttonStopSearch.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // WizPageSearchEth
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "WizPageSearchEth";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.VisibleChanged += new System.EventHandler(this.WizPageSearchEth_VisibleChanged);
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
