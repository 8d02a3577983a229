/*
 * Wizard page where the user builds a list of manual CPU command strings for the display board.
 * Before the page shows, DoBeforeShow loads the board's current parameters into _xc4Params: from
 * the wizard's stored parameter handler for a virtual display, or otherwise by sending one get
 * command over the CPU channel inside a modal transmit dialog. Choosing a parameter in the combo
 * box prefills the text box with a formatted set command for that name and value; Add and Delete
 * edit the pending list. UpdateWizardData hands that list to the wizard data, and Export writes
 * the loaded parameters to a text file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.CmdInterface;
using DALNOVAN.IO;
using DALNOVAN.Config.Builder;
using SolarDisplayConfiguratorBase;
using DALNOVAN.Evaluation;
using System.IO;


namespace SolarDisplayConfigurator
{
    public partial class WizPageXCBoardParameter : WizardPageBase
    {
        /// <summary>
        /// Shared wizard state: read for the display and its parameters, and written by
        /// UpdateWizardData.
        /// </summary>
        private WizardData _wizardData;
        /// <summary>
        /// Last loaded parameters, in the same order as the combo box items; null until a load
        /// succeeds, and left unchanged when a later device read fails.
        /// </summary>
        private XC4Parameter[] _xc4Params;


        public WizPageXCBoardParameter(WizardData data, String stepName) : base(stepName)
        {
            // Controls must exist before InitializeToolTip sets tooltips on them, and those
            // localized tooltips replace the ones applied from resources.
            InitializeComponent();
            InitializeToolTip();
            this._wizardData = data;
        }

        private void InitializeToolTip()
        {
            this.toolTip.SetToolTip(this.comboBoxXCParam, _rmMessage.GetString("strToolTipXCParams"));
            this.toolTip.SetToolTip(this.listBoxNewXCParam, _rmMessage.GetString("strToolTipNewXCParams"));
            this.toolTip.SetToolTip(this.buttonDelete, _rmMessage.GetString("strToolTipDeleteNewXCParams"));
            this.toolTip.SetToolTip(this.textBoxNewXCParam, _rmMessage.GetString("strToolTipTextBoxNewXCParam"));
            this.toolTip.SetToolTip(this.buttonAdd, _rmMessage.GetString("strToolTipAddNewXCParam"));
            this.toolTip.SetToolTip(this.buttonExport, _rmMessage.GetString("strToolTipExportXCParam"));
        }

        private void panelPage_VisibleChanged(object sender, EventArgs e)
        {
            // Clears any leftover command text each time the panel's visibility changes while the
            // page is visible.
            if (this.Visible)
            {
                this.textBoxNewXCParam.Text = "";
            }
        }

        public override bool DoNext()
        {
            return base.DoNext();
        }

        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        public override void UpdateWizardData()
        {
            // Replaces the manual command list with the list box contents at this moment, in list
            // order; an empty list yields an empty command list.
            _wizardData.ExpertParameter.ManualCpuCmdList = GenerateCmdList();
        }

        public override void DoBeforeShow()
        {
            // A virtual display has no device to query, so the parameters come from the wizard's
            // stored handler.
            if (_wizardData.Display.Detection == DispDetectionType.Virtual)
            {
                _xc4Params = _wizardData.XC4GlobalParams.UserParamHandler.GetAllParameter();
                UpdateComboBoxXCParam();
                return;
            }

            GetXC4Parameter();
        }

        private void GetXC4Parameter()
        {
            // The reader is told about the get command so the configurator can collect that
            // command's reply into CpuParamList.
            XC4ParamReader cpuParamReader = new XC4ParamReader(new String[] { XC4CpuCmdList.cmdGet.Name });

            XC4Configurator configurator = new XC4Configurator(_wizardData.Display.GetComChannel(ComMode.Cpu),null);
            configurator.ConfigMode = XC4ConfigMode.Volatile;
            configurator.CpuParamReader = cpuParamReader;
            configurator.RxTimeout = 30000;
            // cmdGet is a shared command object whose Args are overwritten here; the command goes
            // out with one empty argument, and its reply is parsed with ParseReadAllResult below.
            XC4CpuCmdList.cmdGet.Args = new String[] { "" };
            List<String> cmdStringList = new List<String>();
            cmdStringList.Add(XC4CpuCmdList.cmdGet.Format());
            configurator.CpuCmdListGen = new GenericCmdGen(cmdStringList);

            TransmitDialog dlg = new TransmitDialog();
            dlg.Configurator = configurator;
            // Blocks until the transmission in the dialog has finished and ConfigResult is set.
            dlg.ShowDialog();
            if (configurator.ConfigResult == XC4ConfigResult.StartFailed)
            {
                // On either failure branch _xc4Params and the combo box keep their earlier
                // contents.
                MessageBox.Show(_rmMessage.GetString("strErrDispConnect"),
                                _rmMessage.GetString("strAppName"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else if (configurator.ConfigResult == XC4ConfigResult.ConfigFailed)
            {
                List<XC4ConfigError> configErr = new List<XC4ConfigError>();
                configErr.AddRange(configurator.CpuErrList);
                configErr.AddRange(configurator.EthErrList);
                MessageBox.Show(WizPageConfiguration.GetConfigError(configErr),
                                _rmMessage.GetString("strAppName"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else
            {
                // Index 0 is the reply to the only command queued above.
                _xc4Params = XC4ParamReader.ParseReadAllResult(configurator.CpuParamList[0]);
                UpdateComboBoxXCParam();
            }
            // The dialog is closed and the configurator disposed after each of the three outcomes.
            dlg.Close();

            configurator.Dispose();
        }

        private void UpdateComboBoxXCParam()
        {
            // Cleared first so a reload does not append duplicates; a null parameter array leaves
            // the combo box empty.
            comboBoxXCParam.Items.Clear();
            if (_xc4Params == null)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            foreach (XC4Parameter param in _xc4Params)
            {
                sb.Clear();
                sb.Append(param.Name);
                sb.Append(" ");
                sb.Append(param.Value);
                comboBoxXCParam.Items.Add(sb.ToString());
            }
            // Selecting index 0 raises SelectedIndexChanged, so the text box is prefilled with a
            // set command for the first parameter.
            if (comboBoxXCParam.Items.Count > 0)
            {
                comboBoxXCParam.SelectedIndex = 0;
            }
        }

        private void comboBoxXCParam_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index maps directly onto _xc4Params because both were built in the same
            // order; the shared cmdSet Args are overwritten with that parameter's name and value
            // before formatting.
            XC4CpuCmdList.cmdSet.Args = new String[] { _xc4Params[comboBoxXCParam.SelectedIndex].Name, _xc4Params[comboBoxXCParam.SelectedIndex].Value };
            textBoxNewXCParam.Text = XC4CpuCmdList.cmdSet.Format();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Adds the text as typed, so edited, empty or duplicate entries are all accepted.
            listBoxNewXCParam.Items.Add(textBoxNewXCParam.Text);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Each removal shrinks SelectedItems, so the loop keeps taking the first selected item
            // until none remain instead of enumerating a collection it changes.
            while (listBoxNewXCParam.SelectedItems.Count > 0)
            {
                Object obj = listBoxNewXCParam.SelectedItems[0];
                listBoxNewXCParam.Items.Remove(obj);
            }
        }

        private List<String> GenerateCmdList()
        {
            List<String> cmdList = new List<String>();

            foreach (Object listObj in listBoxNewXCParam.Items)
            {
                cmdList.Add(listObj.ToString());
            }
            return cmdList;
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // Starts in the user's Personal folder.
            dlg.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dlg.Filter = _rmMessage.GetString("strTxtFileFilter");
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // FileMode.Create overwrites an existing file, and FileShare.None keeps others
                    // from opening it while writing.
                    using (FileStream stream = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        // ASCII encoding replaces any non-ASCII character with '?'.
                        using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII))
                        {
                            // With no parameters loaded, the file is still created, only empty.
                            if (_xc4Params != null)
                            {
                                foreach (XC4Parameter param in _xc4Params)
                                {
                                    writer.WriteLine(param.Name + " " + param.Value);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure to create or write the file is reported with its name instead of
                    // propagating.
                    MessageBox.Show(String.Format(_rmMessage.GetString("strErrSaveFile"), dlg.FileName),
                                    _rmMessage.GetString("strAppName"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }
            }
        }

        private void btn_MouseEnter(object sender, EventArgs e)
        {
            // Hover styling is delegated to the base page so these buttons match the wizard's own
            // buttons.
            base.button_MouseEnter(sender, e);
        }

        private void btn_MouseLeave(object sender, EventArgs e)
        {
            base.button_MouseLeave(sender, e);
        }
    }
}
