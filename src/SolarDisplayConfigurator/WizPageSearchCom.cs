/*
 * Scans the serial ports for displays in the background, lists the ones found, lets the user pick
 * one and hands it to the shared wizard data. Each time the page is shown, it loads the saved
 * start port and abort setting, refreshes the port list and starts a scan with the start port
 * first. A timer polls the scanner's counters to drive the progress bar. The scanner's finished
 * event is moved onto the UI thread, where it fills the list, may append the virtual display and
 * selects the only entry if there is just one. Next checks the display version, rebuilds the
 * following page chain and requests the display; the settings are saved on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using DALNOVAN.Evaluation;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO;
using DALNOVAN.AppData;
using SolarDisplayConfigurator.Communication;
using SolarDisplayConfiguratorBase;
using SolarDisplayConfigurator.Properties;


namespace SolarDisplayConfigurator
{
  public class WizPageSearchCom : WizardPageBase
  {
    private WizardData _wizardData;
    /// <summary>
    /// True from StartScan until the finished handler runs on the UI thread; EnableNavBtns reads it
    /// to keep Back disabled during a scan.
    /// </summary>
    private bool _scanInProgress = false;
    /// <summary>
    /// Chosen list item, whose Tag holds the SerialDisplay; null keeps Next disabled and leaves the
    /// wizard data unchanged.
    /// </summary>
    private ListViewItem _selectedDisplay = null;
    /// <summary>
    /// Sorted port names, filled by updateComPortNames; GetScanPorts reads it, so the refresh has
    /// to run first.
    /// </summary>
    private String[] _portNameList;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label labelTitle;
    private System.Windows.Forms.ListView listViewDevices;
    private System.Windows.Forms.ColumnHeader columnHeaderInterface;
    private System.Windows.Forms.ColumnHeader columnHeaderBaudrate;
    private System.Windows.Forms.ColumnHeader columnHeaderType;
    private System.Windows.Forms.Button buttonSearchDisplay;
    private System.Windows.Forms.ProgressBar progressBarScan;
    private System.Windows.Forms.Timer timerScanProgress;
    private System.Windows.Forms.CheckBox checkBoxAbortAfterFirstFinding;
    private System.Windows.Forms.Button buttonAbortSearchDisp;
    private System.Windows.Forms.ComboBox comboBoxComPort;
    private System.Windows.Forms.Label labelStartPort;
    private System.Windows.Forms.CheckBox checkBoxVirtualDisplay;
    /// <summary>
    /// The device type filter given here is overwritten by StartScan before every scan.
    /// </summary>
    private SerialXC4Scanner _scanner = new SerialXC4Scanner(new String[] { "0", "3" });
    /// <summary>
    /// Default until the page becomes visible and the saved setting is loaded; GetScanPorts may
    /// replace it with the first available port.
    /// </summary>
    private String _startPort = "COM1";
    /// <summary>
    /// Position of the virtual display item in the list, or -1 when it was not added.
    /// </summary>
    private int _indexVirtualDisp = -1;
    private UserSettings _usrSettings = new UserSettings();

    /// <summary>
    /// Matches the signature of _scanner.Scan so that the scan can run through BeginInvoke.
    /// </summary>
    private delegate void AsyncScanCaller(String[] scanPorts);

    public WizPageSearchCom(WizardData data, String stepName)
      :
      base(stepName)
    {
      InitializeComponent();
      InitializeToolTip();
      _wizardData = data;

      // Image 0 marks an unselected entry and image 1 the selected one.
      listViewDevices.SmallImageList = new ImageList();
      listViewDevices.SmallImageList.Images.Add(Resources.IconIpAdrNotChecked);
      listViewDevices.SmallImageList.Images.Add(Resources.IconIpAdrChecked);

      _scanner.ScanFinished += new SerialXC4Scanner.FinishedEventHandler(_scanner_ScanFinished);
      _scanner.AbortAfterFirstFinding = true;
      checkBoxAbortAfterFirstFinding.Checked = _scanner.AbortAfterFirstFinding;
    }

    private void InitializeToolTip()
    {
      toolTip.SetToolTip(listViewDevices, _rmMessage.GetString("strToolTipDeviceList"));
      toolTip.SetToolTip(buttonSearchDisplay, _rmMessage.GetString("strToolTipSearchDisplayCom"));
      toolTip.SetToolTip(checkBoxAbortAfterFirstFinding, _rmMessage.GetString("strToolTipAbortComSearch"));
      toolTip.SetToolTip(comboBoxComPort, _rmMessage.GetString("strToolTipSearchDisplayStartCom"));
      toolTip.SetToolTip(checkBoxVirtualDisplay, _rmMessage.GetString("strToolTipVirtualDisplay"));
    }

    void _scanner_ScanFinished(object sender, EventArgs e)
    {
      // The event is raised on the scan's worker thread; controls may only be touched on the UI
      // thread, so the handler re-enters itself there through Invoke.
      if (this.InvokeRequired)
      {
        SerialXC4Scanner.FinishedEventHandler d = new SerialXC4Scanner.FinishedEventHandler(_scanner_ScanFinished);
        Invoke(d, new object[] { sender, e });
      }
      else
      {
        // The flag is cleared before EnableControls so that EnableNavBtns sees the scan as
        // finished and can enable Back.
        _scanInProgress = false;
        timerScanProgress.Stop();
        progressBarScan.Value = progressBarScan.Maximum;
        EnableControls(true);

        XC4VersionParser verParser = new XC4VersionParser();
        // Only results whose CPU version parses become list entries; the others are skipped.
        foreach (SerialXC4ScannerData data in _scanner.FoundDALNOVAN)
        {
          if (verParser.ParseCpuVer(data.Version))
          {
            SerialDisplay disp = new SerialDisplay(verParser.VersionCpu, data.ComPort, data.Baudrate, data.AmbientEnabled, DispDetectionType.Scanned);
            AddDeviceToListView(disp);
          }
        }

        // The virtual display is appended after the scanned ones, so AutoSelectDisplay selects
        // only when the combined list has exactly one entry.
        AddVirtualDisplay();
        AutoSelectDisplay();

        DataExporter.StoreStringList(WizardData.SER_SCANNER_LOG_FILE_PATH, _scanner.LogMsg);
      }
    }

    private void WizPageSearchCom_VisibleChanged(object sender, EventArgs e)
    {
      // A new scan starts every time the page is shown; hiding it does nothing.
      if (Visible)
      {
        _startPort = _usrSettings.StartComPort;
        _scanner.AbortAfterFirstFinding = _usrSettings.AbortComPortSearch;
        checkBoxAbortAfterFirstFinding.Checked = _scanner.AbortAfterFirstFinding;

        updateComPortNames();
        StartScan(this.GetScanPorts(ref _startPort));
      }
    }

    private void updateComPortNames()
    {
      _portNameList = SerialPort.GetPortNames();
      Array.Sort(_portNameList, new ComPortComparer());
      // Called only for its effect of replacing a missing start port with the first available one,
      // so the combo box selection below matches; the returned array is discarded.
      GetScanPorts(ref _startPort);
      comboBoxComPort.Items.Clear();
      comboBoxComPort.Items.AddRange(_portNameList);
      comboBoxComPort.SelectedItem = _startPort;
    }

    private void StartScan(String[] scanPorts)
    {
      // Controls stay disabled for the whole scan, and the old results and selection are dropped
      // before any new result arrives.
      _scanInProgress = true;
      EnableControls(false);

      listViewDevices.Items.Clear();
      _selectedDisplay = null;
      progressBarScan.Value = progressBarScan.Minimum;
      timerScanProgress.Start();

      // ConfigMode is tested as a bit flag: with the Expert bit set all types are scanned ("-1");
      // otherwise the two types from construction are used.
      if ((_wizardData.ConfigMode & ConfigModeType.Expert) == ConfigModeType.Expert)
      {
        _scanner.DevTypeToScan = new String[]{"-1"};
      }
      else
      {
        _scanner.DevTypeToScan = new String[] { "0", "3" };
      }

      AsyncScanCaller caller = new AsyncScanCaller(_scanner.Scan);
      // Scan runs on a thread-pool thread; results arrive through ScanFinished, and AsyncScanDone
      // only completes the call with EndInvoke, which rethrows there any exception thrown by Scan.
      caller.BeginInvoke(scanPorts, new AsyncCallback(this.AsyncScanDone), caller);
    }

    private void AsyncScanDone(IAsyncResult ar)
    {
      AsyncScanCaller caller = (AsyncScanCaller)ar.AsyncState;
      caller.EndInvoke(ar);
    }

    private void EnableControls(Boolean enable)
    {
      // The override of EnableNavBtns adds further conditions for Next and Back when enabling.
      EnableNavBtns(enable);
      buttonCancel.Enabled = enable;
      buttonSearchDisplay.Enabled = enable;
      checkBoxAbortAfterFirstFinding.Enabled = enable;
      comboBoxComPort.Enabled = enable;
      checkBoxVirtualDisplay.Enabled = enable;
    }

    private void AddDeviceToListView(SerialDisplay serDisplay)
    {
      // The first column holds the port name with the unselected image; the baud rate and version
      // subitems follow the column order.
      ListViewItem item = listViewDevices.Items.Add(
          serDisplay.ComPort,
          0);

      listViewDevices.Items[listViewDevices.Items.Count - 1].SubItems.Add(serDisplay.BaudRate.ToString());
      listViewDevices.Items[listViewDevices.Items.Count - 1].SubItems.Add(serDisplay.Version);
      item.Tag = serDisplay;
    }

    private void AutoSelectDisplay()
    {
      // Example: one scanned display with the virtual checkbox on gives two entries, so nothing is
      // auto-selected.
      if (listViewDevices.Items.Count == 1)
      {
        listViewDevices.Items[0].ImageIndex = 1;
        _selectedDisplay = listViewDevices.Items[0];
      }
      // Re-evaluates Next now that _selectedDisplay may have been set.
      EnableNavBtns(true);
    }

    private void AddVirtualDisplay()
    {
      _indexVirtualDisp = -1;
      if (checkBoxVirtualDisplay.Checked)
      {
        // The index is recorded even when VirtualDisplay is not a SerialDisplay and nothing is
        // added; it then equals Count, and the range check on unchecking skips removal.
        _indexVirtualDisp = listViewDevices.Items.Count;
        SerialDisplay serVirtualDisp = _wizardData.VirtualDisplay as SerialDisplay;
        if (serVirtualDisp != null)
        {
          AddDeviceToListView(serVirtualDisp);
        }
      }
    }

    private void buttonSearchDisplay_Click(object sender, EventArgs e)
    {
      if (comboBoxComPort.SelectedItem == null)
      {
        MessageBox.Show(_rmMessage.GetString("strMissingComPort"),
              _rmMessage.GetString("strAppName"),
              MessageBoxButtons.OK,
              MessageBoxIcon.Hand);
        return;
      }

      // The user's choice is read before the refresh; if that port has vanished, GetScanPorts
      // falls back to the first port.
      _startPort = comboBoxComPort.SelectedItem.ToString();
      updateComPortNames();
      comboBoxComPort.SelectedItem = _startPort;
      StartScan(this.GetScanPorts(ref _startPort));
    }

    private void buttonAbortSearchDisp_Click(object sender, EventArgs e)
    {
      // Only sets a flag on the scanner; the controls stay disabled until the finished event is
      // handled.
      _scanner.AbortScan = true;
    }

    private void timerScanProgress_Tick(object sender, EventArgs e)
    {
      // Runs every 300 ms while a scan is active and polls counters that the scan thread updates.
      this.ScanProgress(_scanner.ScanCount, _scanner.ScanIndex);
    }

    /// <summary>
    /// ScanIndex is treated as the port in progress, so one is subtracted to count finished ports.
    /// Example: Maximum 100, 4 ports, index 3 gives 100*2/4 = 50. The result is clamped to the
    /// bar's range, and a zero count shows a full bar.
    /// </summary>
    private void ScanProgress(int portCount, int portIndex)
    {
      int value;
      if (portCount != 0)
      {
        portIndex = portIndex - 1;
        value = progressBarScan.Maximum * portIndex / portCount;
        if (value < progressBarScan.Minimum)
        {
          value = progressBarScan.Minimum;
        }
        if (value > progressBarScan.Maximum)
        {
          value = progressBarScan.Maximum;
        }
      }
      else
      {
        value = progressBarScan.Maximum;
      }
      progressBarScan.Value = value;
    }

    private void listViewDevices_ItemActivate(object sender, EventArgs e)
    {
      ListView list = (ListView)sender;
      // MultiSelect is off, so an activated list has exactly one selected item.
      _selectedDisplay = list.SelectedItems[0];
      _selectedDisplay.ImageIndex = 1;

      foreach (ListViewItem item in list.Items)
      {
        if (item != _selectedDisplay)
        {
          item.ImageIndex = 0;
        }
      }
      EnableNavBtns(true);
    }

    public override Boolean DoNext()
    {
      // A failed version check keeps the wizard on this page; the page chain must be set before
      // the display is requested.
      if (!this.CheckDisplayVersion()) return false;
      this.SetNextPageChainPart();
      return CommunicationHandler.DoRequestDisplay(_wizardData);
    }

    public override Boolean DoPrev()
    {
      return base.DoPrev();
    }

    public override void UpdateWizardData()
    {
      if (_selectedDisplay != null)
      {
        // DisplayType is cleared, and the global parameters are chosen from the CPU version of the
        // selected display.
        _wizardData.Display = _selectedDisplay.Tag as SerialDisplay;
        _wizardData.DisplayType = null;
        _wizardData.XC4GlobalParams = XC4GlobalParams.GetGlobalParams(_wizardData.Display.VerCpu);
      }
    }

    /// <summary>
    /// Disabling is left to the base class; enabling also requires a selection for Next and a
    /// finished scan for Back.
    /// </summary>
    protected override void EnableNavBtns(Boolean enable)
    {
      base.EnableNavBtns(enable);

      if (enable)
      {
        buttonNext.Enabled = _selectedDisplay != null;
        buttonBack.Enabled = !_scanInProgress;
      }
    }

    /// <summary>
    /// Saved settings are read again the next time the page becomes visible.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      if (comboBoxComPort.SelectedItem != null)
      {
        _usrSettings.StartComPort = comboBoxComPort.SelectedItem.ToString();
      }
      _usrSettings.AbortComPortSearch = checkBoxAbortAfterFirstFinding.Checked;
      _usrSettings.Save();
      base.OnFormClosing(e);
    }

    private void checkBoxAbortAfterFirstFinding_CheckedChanged(object sender, EventArgs e)
    {
      _scanner.AbortAfterFirstFinding = checkBoxAbortAfterFirstFinding.Checked;
    }

    /// <summary>
    /// Returns every available port with startPort first and the others in sorted order. Example:
    /// COM1, COM3, COM4 with start COM3 gives COM3, COM1, COM4. A start port that is not listed
    /// becomes the first port; an empty list returns an empty array and leaves startPort unchanged.
    /// </summary>
    private String[] GetScanPorts(ref String startPort)
    {
      Boolean startPortFound = false;
      int count;
      String[] scanPorts;
      int i;

      if (_portNameList.Length == 0)
      {
        return new String[0];
      }

      //Check if start port is available
      for (int n = 0; n < _portNameList.Length; n++)
      {
        if (_portNameList[n] == startPort)
        {
          startPortFound = true;
          break;
        }
      }
      if (!startPortFound)
      {
        startPort = _portNameList[0];
      }

      scanPorts = new string[_portNameList.Length];
      scanPorts[0] = startPort;
      i = 1;
      for (int n = 0; n < _portNameList.Length; n++)
      {
        // Keeps the copy within the array's length, which equals the number of listed ports.
        if (i >= scanPorts.Length)
        {
          break;
        }
        if (_portNameList[n] != startPort)
        {
          scanPorts[i++] = _portNameList[n];
        }
      }

      return scanPorts;
    }

    private void checkBoxVirtualDisplay_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxVirtualDisplay.Checked)
      {
        AddVirtualDisplay();
        AutoSelectDisplay();
      }
      else
      {
        ListViewItem item;
        // Nothing to remove when the virtual item was never added or its index is out of range.
        if (_indexVirtualDisp < 0 || _indexVirtualDisp >= listViewDevices.Items.Count)
        {
          return;
        }
        item = listViewDevices.Items[_indexVirtualDisp];
        listViewDevices.Items.RemoveAt(_indexVirtualDisp);
        _indexVirtualDisp = -1;
        // Dropping a removed selection makes EnableNavBtns disable Next.
        if (item == _selectedDisplay)
        {
          _selectedDisplay = null;
        }
        EnableNavBtns(true);
      }
    }

    private Boolean CheckDisplayVersion()
    {
      // Virtual and manually entered displays skip the check; only scanned displays are compared
      // with the minimum CPU version.
      if(_wizardData.Display.Detection == DispDetectionType.Virtual ||
          _wizardData.Display.Detection == DispDetectionType.Manual)
        return true;

      DisplayDevice disp = _wizardData.Display;
      XC4VersionChecker ver = new XC4VersionChecker(".");
      Boolean isVersionOK = true;

      if (!ver.Check(disp.Version, SolarConfiguratorVersions.CurrentVersion.MinVerCpu))
      {
        isVersionOK = false;
      }

      if(!isVersionOK)
      {
        // If some configurator version matches the display version, its number is added to the
        // error message.
        ConfiguratorVersionFinder configFind = new ConfiguratorVersionFinder(SolarConfiguratorVersions.Versions);
        ConfiguratorVersion newestConfigVersion = configFind.Find(disp.Version, "");
        String strMessage = _rmMessage.GetString("strErrDispVersion");
        if (newestConfigVersion != null)
        {
          String strNewestConfigVersion = _rmMessage.GetString("strConfiguratorVersion");
          strNewestConfigVersion = String.Format(strNewestConfigVersion, newestConfigVersion.Version);
          strMessage = strMessage + "\r\n" + strNewestConfigVersion;
        }

        MessageBox.Show(
              strMessage,
              _rmMessage.GetString("strAppName"),
              MessageBoxButtons.OK,
              MessageBoxIcon.Hand);
      }
      return isVersionOK;
    }

    private void SetNextPageChainPart()
    {
      // The following pages depend on the inverter interface, config mode and CPU version, so the
      // chain is rebuilt on every Next.
      Type[] nextChain = ChainDef.PageChainInverterInterface(_wizardData.InverterInterface, _wizardData.ConfigMode, _wizardData.Display.VerCpu);

      base.SetPageChain(null, 0, base.PrevPage, null);  //unset the chain
      base.SetPageChain(nextChain, 0, base.PrevPage, null);
    }

    #region btn_Hover
    private void btn_MouseEnter(Object sender, EventArgs e)
    {
      base.button_MouseEnter(sender, e);
    }

    private void btn_MouseLeave(Object sender, EventArgs e)
    {
      base.button_MouseLeave(sender, e);
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // The scanner belongs to this page and is disposed with it.
      if (disposing && (_scanner != null))
      {
        _scanner.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout from resources; the timer interval of 300 ms sets how often scan progress
    /// is polled.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageSearchCom));
      this.labelTitle = new System.Windows.Forms.Label();
      this.listViewDevices = new System.Windows.Forms.ListView();
      this.columnHeaderInterface = new System.Windows.Forms.ColumnHeader();
      this.columnHeaderBaudrate = new System.Windows.Forms.ColumnHeader();
      this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
      this.buttonSearchDisplay = new System.Windows.Forms.Button();
      this.progressBarScan = new System.Windows.Forms.ProgressBar();
      this.timerScanProgress = new System.Windows.Forms.Timer(this.components);
      this.checkBoxAbortAfterFirstFinding = new System.Windows.Forms.CheckBox();
      this.buttonAbortSearchDisp = new System.Windows.Forms.Button();
      this.comboBoxComPort = new System.Windows.Forms.ComboBox();
      this.labelStartPort = new System.Windows.Forms.Label();
      this.checkBoxVirtualDisplay = new System.Windows.Forms.CheckBox();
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
      this.panelPage.Controls.Add(this.checkBoxVirtualDisplay);
      this.panelPage.Controls.Add(this.labelStartPort);
      this.panelPage.Controls.Add(this.comboBoxComPort);
      this.panelPage.Controls.Add(this.buttonAbortSearchDisp);
      this.panelPage.Controls.Add(this.checkBoxAbortAfterFirstFinding);
      this.panelPage.Controls.Add(this.progressBarScan);
      this.panelPage.Controls.Add(this.buttonSearchDisplay);
      this.panelPage.Controls.Add(this.listViewDevices);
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
      // labelTitle
      // 
      resources.ApplyResources(this.labelTitle, "labelTitle");
      this.errorProvider.SetError(this.labelTitle, resources.GetString("labelTitle.Error"));
      this.errorProvider.SetIconAlignment(this.labelTitle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelTitle.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.labelTitle, ((int)(resources.GetObject("labelTitle.IconPadding"))));
      this.labelTitle.Name = "labelTitle";
      this.toolTip.SetToolTip(this.labelTitle, resources.GetString("labelTitle.ToolTip"));
      // 
      // listViewDevices
      // 
      resources.ApplyResources(this.listViewDevices, "listViewDevices");
      this.listViewDevices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.listViewDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderInterface,
            this.columnHeaderBaudrate,
            this.columnHeaderType});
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
      // 
      // columnHeaderInterface
      // 
      resources.ApplyResources(this.columnHeaderInterface, "columnHeaderInterface");
      // 
      // columnHeaderBaudrate
      // 
      resources.ApplyResources(this.columnHeaderBaudrate, "columnHeaderBaudrate");
      // 
      // columnHeaderType
      // 
      resources.ApplyResources(this.columnHeaderType, "columnHeaderType");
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
      // progressBarScan
      // 
      resources.ApplyResources(this.progressBarScan, "progressBarScan");
      this.errorProvider.SetError(this.progressBarScan, resources.GetString("progressBarScan.Error"));
      this.errorProvider.SetIconAlignment(this.progressBarScan, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("progressBarScan.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.progressBarScan, ((int)(resources.GetObject("progressBarScan.IconPadding"))));
      this.progressBarScan.Name = "progressBarScan";
      this.toolTip.SetToolTip(this.progressBarScan, resources.GetString("progressBarScan.ToolTip"));
      // 
      // timerScanProgress
      // 
      this.timerScanProgress.Interval = 300;
      this.timerScanProgress.Tick += new System.EventHandler(this.timerScanProgress_Tick);
      // 
      // checkBoxAbortAfterFirstFinding
      // 
      resources.ApplyResources(this.checkBoxAbortAfterFirstFinding, "checkBoxAbortAfterFirstFinding");
      this.errorProvider.SetError(this.checkBoxAbortAfterFirstFinding, resources.GetString("checkBoxAbortAfterFirstFinding.Error"));
      this.checkBoxAbortAfterFirstFinding.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.errorProvider.SetIconAlignment(this.checkBoxAbortAfterFirstFinding, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxAbortAfterFirstFinding.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.checkBoxAbortAfterFirstFinding, ((int)(resources.GetObject("checkBoxAbortAfterFirstFinding.IconPadding"))));
      this.checkBoxAbortAfterFirstFinding.Name = "checkBoxAbortAfterFirstFinding";
      this.toolTip.SetToolTip(this.checkBoxAbortAfterFirstFinding, resources.GetString("checkBoxAbortAfterFirstFinding.ToolTip"));
      this.checkBoxAbortAfterFirstFinding.UseVisualStyleBackColor = true;
      this.checkBoxAbortAfterFirstFinding.CheckedChanged += new System.EventHandler(this.checkBoxAbortAfterFirstFinding_CheckedChanged);
      // 
      // buttonAbortSearchDisp
      // 
      resources.ApplyResources(this.buttonAbortSearchDisp, "buttonAbortSearchDisp");
      this.buttonAbortSearchDisp.BackColor = System.Drawing.Color.Transparent;
      this.errorProvider.SetError(this.buttonAbortSearchDisp, resources.GetString("buttonAbortSearchDisp.Error"));
      this.buttonAbortSearchDisp.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
      this.buttonAbortSearchDisp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
      this.buttonAbortSearchDisp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
      this.errorProvider.SetIconAlignment(this.buttonAbortSearchDisp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonAbortSearchDisp.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.buttonAbortSearchDisp, ((int)(resources.GetObject("buttonAbortSearchDisp.IconPadding"))));
      this.buttonAbortSearchDisp.Name = "buttonAbortSearchDisp";
      this.toolTip.SetToolTip(this.buttonAbortSearchDisp, resources.GetString("buttonAbortSearchDisp.ToolTip"));
      this.buttonAbortSearchDisp.UseVisualStyleBackColor = false;
      this.buttonAbortSearchDisp.Click += new System.EventHandler(this.buttonAbortSearchDisp_Click);
      this.buttonAbortSearchDisp.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
      this.buttonAbortSearchDisp.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
      // 
      // comboBoxComPort
      // 
      resources.ApplyResources(this.comboBoxComPort, "comboBoxComPort");
      this.comboBoxComPort.BackColor = System.Drawing.Color.White;
      this.comboBoxComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.errorProvider.SetError(this.comboBoxComPort, resources.GetString("comboBoxComPort.Error"));
      this.comboBoxComPort.FormattingEnabled = true;
      this.errorProvider.SetIconAlignment(this.comboBoxComPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxComPort.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.comboBoxComPort, ((int)(resources.GetObject("comboBoxComPort.IconPadding"))));
      this.comboBoxComPort.Name = "comboBoxComPort";
      this.toolTip.SetToolTip(this.comboBoxComPort, resources.GetString("comboBoxComPort.ToolTip"));
      // 
      // labelStartPort
      // 
      resources.ApplyResources(this.labelStartPort, "labelStartPort");
      this.errorProvider.SetError(this.labelStartPort, resources.GetString("labelStartPort.Error"));
      this.errorProvider.SetIconAlignment(this.labelStartPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelStartPort.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.labelStartPort, ((int)(resources.GetObject("labelStartPort.IconPadding"))));
      this.labelStartPort.Name = "labelStartPort";
      this.toolTip.SetToolTip(this.labelStartPort, resources.GetString("labelStartPort.ToolTip"));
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
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.Name = "WizPageSearchCom";
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.VisibleChanged += new System.EventHandler(this.WizPageSearchCom_VisibleChanged);
      this.panelPage.ResumeLayout(false);
      this.panelPage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.panelBottom.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
