/*
 * Wizard page where the user picks a settings file, by typing its path, by browsing, or taken from
 * CmdLineParser, and may tick a checkbox for manual parameter entry. Showing the page or toggling
 * the checkbox rebuilds the chain of following pages. UpdateWizardData copies the path and the
 * checkbox state into WizardData.ExpertParameter. On Next, a password prompt guards the manual
 * option first. The file named in ExpertParameter.ConfigFile is then read line by line and parsed
 * with SettingsFileParser, whose CpuCmdList and EthCmdList end up in the wizard data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.IO;
using System.IO.Compression;

using SolarDisplayConfiguratorBase;
using DALNOVAN.Config.ExtConfig;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Summary description for WizPageXCBoard.
    /// </summary>
    public class WizPageXCBoardConfigFile : WizardPageBase
    {
        /// <summary>
        /// Configuration
        /// </summary>
        private WizardData _wizardData;

        /// <summary>
        /// config file
        /// </summary>
        private string _fileName;

        /// <summary>
        /// open file dialog
        /// </summary>
        private OpenFileDialog _dlgOpenFile;

        /// <summary>
        /// Designer-Variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label labelTitle;
        private TextBox textBoxConfigFile;
        private Label labelConfigFile;
        private Button buttonBrowse;
        /// <summary>
        /// Shown only when the xcManualConfig setting is on (see InitializeComponent); ticking it
        /// selects the manual page chain and makes Next ask for a password.
        /// </summary>
        private CheckBox checkBoxParamConfig;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">configuration</param>
        /// <param name="stepName">step</param>
        public WizPageXCBoardConfigFile(
            WizardData data,
            string stepName
        ) : base(stepName)
        {
            InitializeComponent();
            InitializeToolTip();

            // file dialog
            _dlgOpenFile = new OpenFileDialog();
            // RestoreDirectory puts the working directory back after each dialog, so the relative
            // start folder "." resolves the same way on every open.
            _dlgOpenFile.InitialDirectory = ".";
            _dlgOpenFile.FilterIndex = 1;
            _dlgOpenFile.Multiselect = false;
            _dlgOpenFile.RestoreDirectory = true;

            _wizardData = data;
            
            // A non-empty name from CmdLineParser pre-fills the page only if its extension is soc
            // or sog, compared case-insensitively; any other file is ignored here.
            string FileName = CmdLineParser.GetOpenFile();
            if (FileName != "")
            {
                if( CmdLineParser.GetOpenFileExtension().ToLower() == "soc".ToLower() ||
                    CmdLineParser.GetOpenFileExtension().ToLower() == "sog".ToLower() )
                {
                    _fileName = FileName;

                    textBoxConfigFile.Text = _fileName;
                }
            }
        }

        /// <summary>
        /// mouse over tool tip
        /// </summary>
        private void InitializeToolTip()
        {
            toolTip.SetToolTip(this.buttonBrowse, _rmMessage.GetString("strToolTipBrowseButton"));
            toolTip.SetToolTip(this.checkBoxParamConfig, _rmMessage.GetString("strToolTipManualParam"));
            toolTip.SetToolTip(this.textBoxConfigFile, _rmMessage.GetString("strToolTipConfigFile"));
        }

        /// <summary>
        /// Page visibility event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event rgument</param>
        private void WizPageXCBoard_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // The filter depends on ConfigMode, so it is rebuilt each time the page becomes
                // visible, together with the following page chain.
                _dlgOpenFile.Filter = WizardData.GetBatchFileFilter(_wizardData.ConfigMode);

                SetNextPageChainPart();
            }
        }

        /// <summary>
        /// checkbox check changed event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event rgument</param>
        private void checkBoxParamConfig_CheckedChanged(object sender, EventArgs e)
        {
            SetNextPageChainPart();
        }

        /// <summary>
        /// next button pressed
        /// </summary>
        /// <returns>true or false</returns>
        public override bool DoNext()
        {
            // The password check runs before any file is read. Returning false from either step
            // keeps the wizard on this page.
            if (!PasswordQuery())
            {
                return false;
            }

            if( !LoadConfigFile() )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// previous button pressed
        /// </summary>
        /// <returns>true or false</returns>
        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        /// <summary>
        /// update configuration
        /// </summary>
        public override void UpdateWizardData()
        {
            // LoadConfigFile reads the path from ExpertParameter.ConfigFile, not from _fileName,
            // so it works on the value stored here.
            _wizardData.ExpertParameter.ConfigFile = _fileName;
            _wizardData.ExpertParameter.ManualConfig = checkBoxParamConfig.Checked;
        }

        /// <summary>
        /// browse button clicked
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (_dlgOpenFile.ShowDialog() == DialogResult.OK)
            {
                // The text box is updated as well, so typed and browsed paths stay in step; a
                // cancelled dialog changes neither.
                _fileName = _dlgOpenFile.FileName;

                textBoxConfigFile.Text = _fileName;
            }
        }

        /// <summary>
        /// next pages
        /// </summary>
        private void SetNextPageChainPart()
        {
            // SetPageChain is first called with null and then with the chosen part. The manual
            // part is used from index 0; the standard XCBoard part starts at index 1.
            Type[] newChainPart;

            // manual parameter pages
            if (checkBoxParamConfig.Checked)
            {
                newChainPart = ChainDef.ChainPartXCBoardManualParam;

                SetPageChain(null, 0, PrevPage, null);
                SetPageChain(newChainPart, 0, PrevPage, null);
            }
            else
            {
                newChainPart = ChainDef.ChainPartXCBoard;

                SetPageChain(null, 0, PrevPage, null);
                SetPageChain(newChainPart, 1, PrevPage, null);
            }
        }

        /// <summary>
        /// load config file
        /// </summary>
        private bool LoadConfigFile()
        {
            // The lists are replaced on every call, so pressing Next again does not add the same
            // commands twice. With no file named, both lists stay empty and the page is left
            // without error.
            _wizardData.ExpertParameter.ConfigCpuCmdList = new List<string>();
            _wizardData.ExpertParameter.ConfigEthCmdList = new List<string>();

            if (_wizardData.ExpertParameter.ConfigFile == null || _wizardData.ExpertParameter.ConfigFile == "")
            {
                return true;
            }

            // The parser is created outside the try block so that the finally block can still read
            // its lists after an exception.
            SettingsFileParser Parser = new SettingsFileParser();
            Parser.DisplayVersion = _wizardData.Display.Version;
            try
            {
                string[] fileContent = File.ReadAllLines(_wizardData.ExpertParameter.ConfigFile);
                Parser.Parse(fileContent);
            }
            catch (SettingsFileParserException ex)
            {
                if (ex.Err == SettingsFileParserErr.NoSection)
                {
                    MessageBox.Show(string.Format(_rmMessage.GetString("strErrFileContent"), _wizardData.ExpertParameter.ConfigFile),
                        _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (ex.Err == SettingsFileParserErr.MetaCmdErr)
                {
                    MessageBox.Show(ex.ErrMessage, _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (ex.Err == SettingsFileParserErr.MetaDataVersionErr)
                {
                    MessageBox.Show(ex.ErrMessage, _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception)
            {
                // Any other exception, such as a file that cannot be read, lets the user choose:
                // Yes continues with whatever the parser has collected, any other answer stays on
                // the page.
                if (MessageBox.Show(
                    string.Format(_rmMessage.GetString("strErrOpenFile"), _wizardData.ExpertParameter.ConfigFile) + "\r\n" + _rmMessage.GetString("strQuestContinue"),
                    _rmMessage.GetString("strAppName"), MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes)
                {
                    return false;
                }
            }
            finally
            {
                // This runs on every path, including the returns inside the catch blocks. The
                // wizard data therefore holds whatever commands the parser gathered before it
                // stopped.
                _wizardData.ExpertParameter.ConfigCpuCmdList.AddRange(Parser.CpuCmdList);
                _wizardData.ExpertParameter.ConfigEthCmdList.AddRange(Parser.EthCmdList);
            }
            return true;
        }

        /// <summary>
        /// text box text validating event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">argument</param>
        private void textBoxConfigFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Typed text reaches _fileName only when the box validates, for example when it loses
            // focus.
            _fileName = this.textBoxConfigFile.Text;
        }

        /// <summary>
        /// password query
        /// </summary>
        /// <returns>true or false</returns>
        private bool PasswordQuery()
        {
            // The prompt appears only for manual configuration. Once access has been granted, it
            // is not asked again.
            if (checkBoxParamConfig.Checked && !_wizardData.ExpertParameter.Access)
            {
                PasswordDialog dlg = new PasswordDialog();
                DialogResult Result = dlg.ShowDialog();
                // The entered text is read before the dialog is closed, although the later check
                // reads the text box again.
                string Password = dlg.textBoxPwd.Text;
                dlg.Close();

                // Cancelling the dialog or entering a wrong value keeps the wizard on this page. A
                // matching value sets ExpertParameter.Access, so later calls skip the prompt.
                if (Result == DialogResult.OK)
                {
                    if (dlg.textBoxPwd.Text != "dalnovan")
                    {
                        System.Windows.Forms.MessageBox.Show(_rmMessage.GetString("strErrPwd"),
                            _rmMessage.GetString("strAppName"),
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
                    else
                    {
                        _wizardData.ExpertParameter.Access = true;
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// mouse enter event
        /// </summary>
        private void btn_MouseEnter(object sender, EventArgs e)
        {
            base.button_MouseEnter(sender, e);
        }

        /// <summary>
        /// mouse leave event
        /// </summary>
        private void btn_MouseLeave(object sender, EventArgs e)
        {
            base.button_MouseLeave(sender, e);
        }

        /// <summary>
        /// close
        /// </summary>
        /// <param name="disposing">resource</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // The open-file dialog is created in the constructor and is not held in
                // components, so it has to be disposed separately here.
                if (_dlgOpenFile != null)
                {
                    _dlgOpenFile.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer support method.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageXCBoardConfigFile));
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelConfigFile = new System.Windows.Forms.Label();
            this.textBoxConfigFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.checkBoxParamConfig = new System.Windows.Forms.CheckBox();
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
            this.panelPage.Controls.Add(this.checkBoxParamConfig);
            this.panelPage.Controls.Add(this.buttonBrowse);
            this.panelPage.Controls.Add(this.textBoxConfigFile);
            this.panelPage.Controls.Add(this.labelConfigFile);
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
            // labelConfigFile
            // 
            resources.ApplyResources(this.labelConfigFile, "labelConfigFile");
            this.errorProvider.SetError(this.labelConfigFile, resources.GetString("labelConfigFile.Error"));
            this.errorProvider.SetIconAlignment(this.labelConfigFile, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelConfigFile.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelConfigFile, ((int)(resources.GetObject("labelConfigFile.IconPadding"))));
            this.labelConfigFile.Name = "labelConfigFile";
            this.toolTip.SetToolTip(this.labelConfigFile, resources.GetString("labelConfigFile.ToolTip"));
            // 
            // textBoxConfigFile
            // 
            resources.ApplyResources(this.textBoxConfigFile, "textBoxConfigFile");
            this.errorProvider.SetError(this.textBoxConfigFile, resources.GetString("textBoxConfigFile.Error"));
            this.errorProvider.SetIconAlignment(this.textBoxConfigFile, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxConfigFile.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxConfigFile, ((int)(resources.GetObject("textBoxConfigFile.IconPadding"))));
            this.textBoxConfigFile.Name = "textBoxConfigFile";
            this.toolTip.SetToolTip(this.textBoxConfigFile, resources.GetString("textBoxConfigFile.ToolTip"));
            this.textBoxConfigFile.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxConfigFile_Validating);
            // 
            // buttonBrowse
            // 
            resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.buttonBrowse, resources.GetString("buttonBrowse.Error"));
            this.buttonBrowse.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonBrowse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
            this.buttonBrowse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.errorProvider.SetIconAlignment(this.buttonBrowse, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonBrowse.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonBrowse, ((int)(resources.GetObject("buttonBrowse.IconPadding"))));
            this.buttonBrowse.Name = "buttonBrowse";
            this.toolTip.SetToolTip(this.buttonBrowse, resources.GetString("buttonBrowse.ToolTip"));
            this.buttonBrowse.UseVisualStyleBackColor = false;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            this.buttonBrowse.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.buttonBrowse.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // checkBoxParamConfig
            // 
            resources.ApplyResources(this.checkBoxParamConfig, "checkBoxParamConfig");
            this.errorProvider.SetError(this.checkBoxParamConfig, resources.GetString("checkBoxParamConfig.Error"));
            this.errorProvider.SetIconAlignment(this.checkBoxParamConfig, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxParamConfig.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.checkBoxParamConfig, ((int)(resources.GetObject("checkBoxParamConfig.IconPadding"))));
            this.checkBoxParamConfig.Name = "checkBoxParamConfig";
            this.toolTip.SetToolTip(this.checkBoxParamConfig, resources.GetString("checkBoxParamConfig.ToolTip"));
            this.checkBoxParamConfig.UseVisualStyleBackColor = true;
            this.checkBoxParamConfig.Visible = global::SolarDisplayConfigurator.Properties.Settings.Default.xcManualConfig;
            this.checkBoxParamConfig.CheckedChanged += new System.EventHandler(this.checkBoxParamConfig_CheckedChanged);
            // 
            // WizPageXCBoardConfigFile
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "WizPageXCBoardConfigFile";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.VisibleChanged += new System.EventHandler(this.WizPageXCBoard_VisibleChanged);
            this.panelPage.ResumeLayout(false);
            this.panelPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
