/*
 * A wizard page where the user builds the list of Ethernet-connected inverters kept in
 * WizardData.EthInverterList. Each time the page becomes visible it takes the wizard's inverter as
 * IEthernetInverter, resets the inputs to that inverter's defaults, and rebuilds the list view's
 * columns and rows. The selected protocol (FTP, MODBUS or any other) decides which extra inputs
 * and columns are shown, which parameter type Add creates, and which exchanger reads or writes the
 * line-based import and export files. Entries added by hand or by import must pass a maximum-count
 * check and a duplicate check before they are appended, and the view is rebuilt from the list
 * after each change. Next is enabled only while the list holds at least one entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SolarDisplayConfigurator.AppData;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfiguratorBase;

namespace SolarDisplayConfigurator
{
    public partial class WizPageEthInverterSettings : WizardPageBase
    {
        /// <summary>
        /// Upper bound for the refresh-time control. The lower bound comes from the inverter's
        /// MinUpdateTimeSec.
        /// </summary>
        private const int MAX_REFRESH = 3600;

        /// <summary>
        /// Shared wizard state. Its EthInverterList is the collection this page adds to, removes
        /// from, imports into and exports.
        /// </summary>
        private WizardData _wizardData;
        /// <summary>
        /// Null until the page is first shown. The handlers dereference it without a check, so they
        /// rely on VisibleChanged having run first.
        /// </summary>
        private IEthernetInverter _ethInv = null;

        /// <summary>
        /// The page keeps the WizardData reference rather than a copy, so list edits made here are
        /// what later pages see.
        /// </summary>
        public WizPageEthInverterSettings(WizardData data, String stepName)
            : base(stepName)
        {
            // The designer controls must exist before InitializeToolTip attaches texts to them.
            // Those texts replace the tooltips set from resources inside InitializeComponent.
            this.InitializeComponent();
            InitializeToolTip();

            _wizardData = data;
        }

        /// <summary>
        /// Loads the tooltip texts from the message resource manager _rmMessage, one per input
        /// control and button.
        /// </summary>
        private void InitializeToolTip()
        {
            toolTip.SetToolTip(numericUpDownRefreshTime, _rmMessage.GetString("strToolTipInvRefreshTime"));
            toolTip.SetToolTip(numericUpDownUnitID, _rmMessage.GetString("strToolTipUnitID"));
            toolTip.SetToolTip(textBoxIpAdr, _rmMessage.GetString("strToolTipInvIpAdr"));
            toolTip.SetToolTip(comboBoxProtocol, _rmMessage.GetString("strToolTipInvNetProtocol"));
            toolTip.SetToolTip(numericUpDownPort, _rmMessage.GetString("strToolTipInvNetPort"));
            toolTip.SetToolTip(listViewInverter, _rmMessage.GetString("strToolTipInvList"));
            toolTip.SetToolTip(buttonAdd, _rmMessage.GetString("strToolTipInvAdd"));
            toolTip.SetToolTip(buttonDelete, _rmMessage.GetString("strToolTipInvDel"));
            toolTip.SetToolTip(buttonImport, _rmMessage.GetString("strToolTipInvImport"));
            toolTip.SetToolTip(buttonExport, _rmMessage.GetString("strToolTipInvExport"));
            toolTip.SetToolTip(checkBoxSensor, _rmMessage.GetString("strToolTipInvSensor"));
            toolTip.SetToolTip(buttonDefault, _rmMessage.GetString("strToolTipInvDefault"));
        }

        /// <summary>
        /// Runs on both show and hide, but only acts on show. The inverter is re-read each time
        /// because it comes from shared wizard data. _ethInv must be assigned before
        /// InitFormInputCtrls, which dereferences it.
        /// </summary>
        private void WizPageEthInverterSettings_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                _ethInv = _wizardData.Inverter as IEthernetInverter;
                InitFormInputCtrls();

                // Called explicitly because setting the combo box's SelectedItem raises
                // SelectedIndexChanged only when the selection actually changes. Without this
                // call, the columns could keep an earlier layout.
                InitListViewInverter();
                UpdateListViewInverter();
            }
        }

        /// <summary>
        /// Restores every input to the inverter's defaults. The list of inverters already added is
        /// left as it is.
        /// </summary>
        private void InitFormInputCtrls()
        {
            // When the inverter needs no polling, the refresh control is disabled and its value is
            // not reset. Add and Import still read whatever value it holds.
            if (_ethInv.RequestRequired == false)
            {
                numericUpDownRefreshTime.Enabled = false;
                numericUpDownRefreshTime.BackColor = WizardData.BackColorDisabled;
            }
            else
            {
                numericUpDownRefreshTime.Enabled = true;
                numericUpDownRefreshTime.BackColor = SystemColors.Window;
                // Minimum and Maximum are set before Value because NumericUpDown throws when Value
                // falls outside the current range.
                numericUpDownRefreshTime.Minimum = _ethInv.MinUpdateTimeSec;
                numericUpDownRefreshTime.Maximum = MAX_REFRESH;
                numericUpDownRefreshTime.Value = _ethInv.DefUpdateTimeSec;
            }

            // External sensor support...
            checkBoxSensor.Checked = false;
            // The sensor box is always unchecked, and it is enabled only if the inverter reports
            // external sensor support.
            checkBoxSensor.Enabled = _wizardData.Inverter.ExtSensorSupported();

            // Items hold the enum names as strings. comboBoxProtocol_SelectedIndexChanged parses
            // them back with Enum.Parse, so the two must stay in step.
            comboBoxProtocol.Items.Clear();
            foreach (NetworkProtocolType protocolType in _ethInv.SupportedNetProtocols)
            {
                comboBoxProtocol.Items.Add(protocolType.ToString());
            }
            // Selecting the default protocol raises SelectedIndexChanged if the selection changes.
            // That handler updates SelectedNetProtocol, the port range and port default, and the
            // column layout.
            comboBoxProtocol.SelectedItem = _ethInv.DefNetProtocol.ToString();
            textBoxIpAdr.Text = _ethInv.DefIpAdr;

            // unit ...
            numericUpDownUnitID.Value = 0;
            // This check comes after the protocol selection so that it sees the protocol just
            // selected. The unit ID keeps 0 unless the protocol is MODBUS and the inverter
            // implements IModbusTcpInverter. The designer caps the control at 255.
            if  ((_ethInv.SelectedNetProtocol == NetworkProtocolType.MODBUS) && (_ethInv as IModbusTcpInverter != null))
                numericUpDownUnitID.Value = (_ethInv as IModbusTcpInverter).DefUnitID;
        }

        /// <summary>
        /// All protocol-specific inputs are hidden first, and then only the ones for the selected
        /// protocol are shown again. The first three columns are always IP address, port and
        /// protocol.
        /// </summary>
        private void InitListViewInverter()
        {
            this.checkBoxSensor.Visible = false;
            this.labelUnitID.Visible = false;
            this.numericUpDownUnitID.Visible = false;
            listViewInverter.Columns.Clear();
            listViewInverter.Columns.Add(this.columnHeaderIpAdr);
            listViewInverter.Columns.Add(this.columnHeaderPort);
            listViewInverter.Columns.Add(this.columnHeaderNetProtocol);
            // FTP adds the sensor, user, password and path columns. MODBUS adds only the unit ID
            // column and hides the sensor box. Any other protocol adds only the sensor column.
            if (_ethInv.SelectedNetProtocol == NetworkProtocolType.FTP)
            {
                this.checkBoxSensor.Visible = true;
                 listViewInverter.Columns.Add(this.columnHeaderSensor);
                listViewInverter.Columns.Add(this.columnHeaderUser);
                listViewInverter.Columns.Add(this.columnHeaderPassword);
                listViewInverter.Columns.Add(this.columnHeaderPath);
            }
            else if (_ethInv.SelectedNetProtocol == NetworkProtocolType.MODBUS)
            {
                this.labelUnitID.Visible = true;
                this.numericUpDownUnitID.Visible = true;
                listViewInverter.Columns.Add(this.columnHeaderID);
            }     
            else
            {
                this.checkBoxSensor.Visible = true;
                listViewInverter.Columns.Add(this.columnHeaderSensor);
            }
            
        }

        /// <summary>
        /// Rebuilds every row from EthInverterList. The extra subitems follow each entry's own
        /// NetProtocol, so they line up with the columns only when that matches the selected
        /// protocol.
        /// </summary>
        private void UpdateListViewInverter()
        {
            listViewInverter.Items.Clear();
            foreach (EthInverterParam paramInv in _wizardData.EthInverterList)
            {
                ListViewItem item = new ListViewItem(paramInv.IpAdr);
                // The Tag holds the parameter object itself. buttonDelete_Click uses it to remove
                // the matching list entry.
                item.Tag = paramInv;
                item.SubItems.Add(paramInv.Port.ToString());
                item.SubItems.Add(paramInv.NetProtocol.ToString());
                if (paramInv.NetProtocol == NetworkProtocolType.FTP)
                {                    
                    // A sensor-enabled entry is marked with a dot, and any other entry gets an
                    // empty cell.
                    item.SubItems.Add(paramInv.ExtSensor == true ? "●" : "");

                    FtpInverterParam ftpInv = paramInv as FtpInverterParam;
                    item.SubItems.Add(ftpInv.User);
                    item.SubItems.Add(ftpInv.Password);
                    item.SubItems.Add(ftpInv.Path);
                }
                else if (paramInv.NetProtocol == NetworkProtocolType.MODBUS)
                {
                    ModbusTcpInverterParam modbusInv = paramInv as ModbusTcpInverterParam;
                    item.SubItems.Add(modbusInv.UnitID.ToString());
                }
                else
                {
                    item.SubItems.Add(paramInv.ExtSensor == true ? "●" : "");
                }

                listViewInverter.Items.Add(item);
            }
        }

        /// <summary>
        /// Converts the selected enum name back to NetworkProtocolType and stores it on the
        /// inverter. It then reads the port limits and port default that apply to that protocol.
        /// </summary>
        private void comboBoxProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedItem = (string)comboBoxProtocol.SelectedItem;
            NetworkProtocolType netProto =  (NetworkProtocolType)Enum.Parse(typeof(NetworkProtocolType), selectedItem);
            _ethInv.SelectedNetProtocol = netProto;
            
            // The range is set before Value so the default port is never outside the limits in
            // force.
            numericUpDownPort.Minimum = _ethInv.MinNetPort;
            numericUpDownPort.Maximum = _ethInv.MaxNetPort;
            numericUpDownPort.Value = _ethInv.DefNetPort;

            InitListViewInverter();
         }

        /// <summary>
        /// Navigation forward is refused while an error is set on the address box.
        /// </summary>
        public override bool DoNext()
        {
            if (HasError(textBoxIpAdr))
            {
                return false;
            }

            return base.DoNext();
        }

        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        public override void UpdateWizardData()
        {
            base.UpdateWizardData();
        }

        // Overwrites the base class method
        protected override void EnableNavBtns(bool enable)
        {
            base.EnableNavBtns(enable);

            if (enable == true)
            {
                this.buttonNext.Enabled = _wizardData.EthInverterList.Count > 0;
            }
        }

        // [Add inverter]
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The address must have no error, so an address rejected by textBoxIpAdr_Validating
            // cannot be added.
            if (HasError(textBoxIpAdr))
            {
                return;
            }

            // The limit depends on the selected protocol and the display and is computed by
            // WizardData.MaxEthDataSource. When the count has reached it, nothing is added.
            if (_wizardData.EthInverterList.Count >= WizardData.MaxEthDataSource(_ethInv.SelectedNetProtocol, _wizardData.Display as EthDisplay))
            {
                MessageBox.Show(_rmMessage.GetString("strErrMaxEthSourceReached"), _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The protocol is read through _wizardData.Inverter, the same object that
            // VisibleChanged stored in _ethInv.
            NetworkProtocolType netProto = (_wizardData.Inverter as IEthernetInverter).SelectedNetProtocol;
            string url = _ethInv.GetUrl(netProto, textBoxIpAdr.Text, (int)numericUpDownPort.Value);
            EthInverterParam paramInv = null;
            if (netProto == NetworkProtocolType.FTP)
            {
                // FTP entries need user, password and path from a dialog. If the dialog is not
                // confirmed, paramInv stays null and the method returns without adding anything.
                FtpAccessDataDlg dlg = new FtpAccessDataDlg();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    paramInv = new FtpInverterParam(textBoxIpAdr.Text, url, (int)numericUpDownPort.Value, (int)numericUpDownRefreshTime.Value, _wizardData.Inverter, checkBoxSensor.Checked, dlg.User, dlg.Password, dlg.Path);
                }
                dlg.Close();
                if (paramInv == null)
                {
                    return;
                }

            }
            else if (netProto == NetworkProtocolType.MODBUS)
            {
                // MODBUS entries always get sensor = false and take the unit ID from the form. The
                // other types take the sensor flag from the check box.
                paramInv = new ModbusTcpInverterParam(textBoxIpAdr.Text, url, (int)numericUpDownPort.Value, (int)numericUpDownRefreshTime.Value, _wizardData.Inverter, false, (int)numericUpDownUnitID.Value);
            }
            else
            {
                paramInv = new EthInverterParam(textBoxIpAdr.Text, url, (int)numericUpDownPort.Value, (int)numericUpDownRefreshTime.Value, _wizardData.Inverter, checkBoxSensor.Checked);
            }

            // Check if IP addr. already exists
            if (GetEthInverterParamIndex(paramInv) < 0)
            {
                // The entry is added only when no existing entry compares equal through CompareTo.
                // Otherwise a warning is shown and the list is unchanged.
                _wizardData.EthInverterList.Add(paramInv);
                UpdateListViewInverter();
            }
            else
            {
                MessageBox.Show(_rmMessage.GetString("strErrEthSourceExisting"), _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Re-evaluates Next, so adding the first entry enables it.
            EnableNavBtns(true);
        }

        // [Delete inverter]
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Items are removed from EthInverterList, not from the list view, so SelectedItems
            // stays unchanged while the loop walks it. The view is rebuilt afterwards.
            for (int i = 0 ; i < listViewInverter.SelectedItems.Count ; i++)
            {
                EthInverterParam paramInv = listViewInverter.SelectedItems[i].Tag as EthInverterParam;
                _wizardData.EthInverterList.Remove(paramInv);
            }

            UpdateListViewInverter();
            EnableNavBtns(true);
        }

        // [default]
        private void buttonDefault_Click(object sender, EventArgs e)
        {
            InitFormInputCtrls();
        }

        /// <summary>
        /// Linear search that returns the index of the first entry whose CompareTo result is 0, or
        /// -1 when there is none. It is only used as an existence check.
        /// </summary>
        private int GetEthInverterParamIndex(EthInverterParam invParam)
        {
            for (int i = 0; i<_wizardData.EthInverterList.Count; i++)
            {
                EthInverterParam item = _wizardData.EthInverterList[i];
                if (item.CompareTo(invParam) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        // --- Validation --->
        private bool ValidateIpAdr()
        {
            if ((_wizardData.NetworkParameter.Dns == "") || (_wizardData.NetworkParameter.Dns == "0.0.0.0"))
            {
                return CmdParser.ParseIpAddress(textBoxIpAdr.Text);
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// The error is cleared first and set again only if the check fails, so a corrected address
        /// loses its error icon.
        /// </summary>
        private void textBoxIpAdr_Validating(object sender, CancelEventArgs e)
        {
            ClearError(textBoxIpAdr);
            if (ValidateIpAdr() == false)
            {
                SetError(textBoxIpAdr, _rmMessage.GetString("strErrInverterAdr"));
            }
        }

        /// <summary>
        /// While the user types, the error is only ever cleared, never set. A new error is set only
        /// when Validating runs.
        /// </summary>
        private void textBoxIpAdr_TextChanged(object sender, EventArgs e)
        {
            if (ValidateIpAdr())
            {
                ClearError(textBoxIpAdr);
            }
        }
        // <--- Validation ---

        // [Import]
        private void buttonImport_Click(object sender, EventArgs e)
        {
            // The dialog is disposed only after the import has finished, because the file name is
            // read from it during the import.
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = _rmMessage.GetString("strCsvFileFilter");
            openFileDlg.FilterIndex = 1;
            openFileDlg.Multiselect = false;
            openFileDlg.RestoreDirectory = true;

            ExtEthInverterExchanger importer;

            // The short-circuit && means ImportFile runs only after the dialog is confirmed, and
            // ImportEthInverter runs only if every line was read without an exception.
            if ((openFileDlg.ShowDialog() == DialogResult.OK) && ImportFile(openFileDlg.FileName, out importer))
            {
                ImportEthInverter(importer);
            }
            openFileDlg.Dispose();
        }

        // [Export]
        private void buttonExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.Filter = _rmMessage.GetString("strCsvFileFilter");
            saveFileDlg.FilterIndex = 1;
            saveFileDlg.RestoreDirectory = true;

            // Nothing is written if the dialog is cancelled.
            if (saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                List<string> exportedData;
                // The export format follows the selected protocol. Each export method writes only
                // the list entries that have that protocol's parameter type.
                if (_ethInv.SelectedNetProtocol == NetworkProtocolType.FTP)
                {
                    exportedData = ExportFtpInverter();
                }
                else if (_ethInv.SelectedNetProtocol == NetworkProtocolType.MODBUS)
                {
                    exportedData = ExportModbusInverter();
                }
                else
                {
                    exportedData = ExportEthInverter();
                }

                ExportFile(exportedData, saveFileDlg.FileName);
            }
        }

        /// <summary>
        /// The exchanger type follows the selected protocol. Each line of the file is handed to
        /// ImportInverter in order. Any exception while opening, reading or handling a line is
        /// shown as an open-file error and returns false. The importer is already assigned before
        /// the try, so the out parameter always holds an instance.
        /// </summary>
        private bool ImportFile(string fileName, out ExtEthInverterExchanger importer)
        {
            if (_ethInv.SelectedNetProtocol == NetworkProtocolType.FTP)
            {
                importer = new ExtFtpInverterExchanger();
            }
            else if (_ethInv.SelectedNetProtocol == NetworkProtocolType.MODBUS)
            {
                importer = new ExtModbusInverterExchanger();
            }
            else
            {
                importer = new ExtEthInverterExchanger();
            }

            // import from file
            try
            {
                using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (StreamReader sr = new StreamReader(fs))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        importer.ImportInverter(line);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(string.Format(_rmMessage.GetString("strErrOpenFile"), fileName), _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Turns the exchanger's parsed records into parameter objects of the selected protocol's
        /// type. They go through the same limit and duplicate checks as Add, and every one uses the
        /// current refresh-time value.
        /// </summary>
        private void ImportEthInverter(ExtEthInverterExchanger importer)
        {
            // parse imported data
            try
            {
                // After a duplicate, the user is asked whether to keep seeing these warnings.
                // Answering Yes sets this to false, so later duplicates are skipped silently. For
                // example, with three duplicates and Yes on the first, the other two produce no
                // message.
                bool showMessage = true;
                NetworkProtocolType netProto = (_wizardData.Inverter as IEthernetInverter).SelectedNetProtocol;

                foreach (ExtEthInverter importedInv in importer.ParseImportedInverter())
                {
                    // check if max count is reached
                    if (_wizardData.EthInverterList.Count >= WizardData.MaxEthDataSource(_ethInv.SelectedNetProtocol, _wizardData.Display as EthDisplay))
                    {
                        MessageBox.Show(_rmMessage.GetString("strErrMaxEthSourceReached"), _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }

                    string url = _ethInv.GetUrl(netProto, importedInv.IpAdr, importedInv.Port);
                    bool sensor = importedInv.ExtSensor;
                    // The imported sensor flag is dropped if the current inverter does not support
                    // an external sensor.
                    if (_wizardData.Inverter.ExtSensorSupported() == false)
                    {
                        sensor = false;
                    }

                    EthInverterParam paramInv;
                    if (netProto == NetworkProtocolType.FTP)
                    {
                        ExtFtpInverter importedFtpInv = importedInv as ExtFtpInverter;
                        paramInv = new FtpInverterParam(importedFtpInv.IpAdr, url, importedFtpInv.Port, (int)numericUpDownRefreshTime.Value, _wizardData.Inverter, sensor, importedFtpInv.User, importedFtpInv.Password, importedFtpInv.Path);
                    }
                    else if (netProto == NetworkProtocolType.MODBUS)
                    {
                        ExtModbusInverter importedModbusInv = importedInv as ExtModbusInverter;
                        paramInv = new ModbusTcpInverterParam(importedModbusInv.IpAdr, url, importedModbusInv.Port, (int)numericUpDownRefreshTime.Value, _wizardData.Inverter, false, importedModbusInv.UnitID);
                    }
                    else
                    {
                        paramInv = new EthInverterParam(importedInv.IpAdr, url, importedInv.Port, (int)numericUpDownRefreshTime.Value, _wizardData.Inverter, sensor);
                    }

                    // Check if IP addr. already exists
                    if (GetEthInverterParamIndex(paramInv) < 0)
                    {
                        _wizardData.EthInverterList.Add(paramInv);
                    }
                    else if (showMessage)
                    {
                        showMessage = (MessageBox.Show(_rmMessage.GetString("strErrEthSourceExisting") + "\r\n" + paramInv.IpAdr + ":" + paramInv.Port.ToString() + "\r\n" + _rmMessage.GetString("strQuestShowMessage"), _rmMessage.GetString("strAppName"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No);
                    }
                }
                UpdateListViewInverter();
                EnableNavBtns(true);
            }
            catch (InvalidOperationException ioex)
            {
                MessageBox.Show(_rmMessage.GetString("strErrFileInvalid") + "\r\n" + ioex.Message, _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes every list entry, whatever its subtype, using only its address, port and sensor
        /// flag.
        /// </summary>
        private List<string> ExportEthInverter()
        {
            ExtEthInverterExchanger exporter = new ExtEthInverterExchanger();

            foreach (EthInverterParam paramInv in _wizardData.EthInverterList)
            {
                ExtEthInverter extInv = new ExtEthInverter(paramInv.IpAdr, paramInv.Port, paramInv.ExtSensor);
                exporter.ExportInverter(extInv);
            }

            return exporter.GetExportData();
        }

        /// <summary>
        /// Writes user, password and path in addition to the base fields.
        /// </summary>
        private List<string> ExportFtpInverter()
        {
            ExtFtpInverterExchanger exporter = new ExtFtpInverterExchanger();

            // Entries that are not an FtpInverterParam are skipped.
            foreach (EthInverterParam listInv in _wizardData.EthInverterList)
            {
                FtpInverterParam paramInv = listInv as FtpInverterParam;
                if (paramInv == null)
                {
                    continue;
                }
                ExtFtpInverter extInv = new ExtFtpInverter(paramInv.IpAdr, paramInv.Port, paramInv.ExtSensor, paramInv.User, paramInv.Password, paramInv.Path);
                exporter.ExportInverter(extInv);
            }

            return exporter.GetExportData();
        }

        /// <summary>
        /// Writes the unit ID in addition to the base fields.
        /// </summary>
        private List<string> ExportModbusInverter()
        {
            ExtModbusInverterExchanger exporter = new ExtModbusInverterExchanger();

            // Entries that are not a ModbusTcpInverterParam are skipped.
            foreach (EthInverterParam listInv in _wizardData.EthInverterList)
            {
                ModbusTcpInverterParam paramInv = listInv as ModbusTcpInverterParam;
                if (paramInv == null)
                {
                    continue;
                }
                ExtModbusInverter extInv = new ExtModbusInverter(paramInv.IpAdr, paramInv.Port, paramInv.ExtSensor, paramInv.UnitID);
                exporter.ExportInverter(extInv);
            }

            return exporter.GetExportData();
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file. Each string becomes one line. Any exception
        /// is reported as a save error, and nothing is returned to the caller.
        /// </summary>
        private void ExportFile(List<string> dataList, string fileName)
        {
            try
            {
                using (FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    foreach (string line in dataList)
                    {
                        sw.WriteLine(line);
                    }

                }

            }
            catch (Exception)
            {
                MessageBox.Show(string.Format(_rmMessage.GetString("strErrSaveFile"), fileName), _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void listViewInverter_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared hover handler for the add, delete, default, import and export buttons. It
        /// forwards to the base class's button_MouseEnter.
        /// </summary>
        private void btn_MouseEnter(object sender, EventArgs e)
        {
            this.button_MouseEnter(sender, e);
        }

        /// <summary>
        /// Counterpart of btn_MouseEnter. It forwards to the base class's button_MouseLeave.
        /// </summary>
        private void btn_MouseLeave(object sender, EventArgs e)
        {
            this.button_MouseLeave(sender, e);
        }
    }
}
