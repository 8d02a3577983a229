using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALNOVAN.AppData;
using DALNOVAN.Config.Builder;
using DALNOVAN.Exceptions;
using DALNOVAN.IO;
using SolarDisplayConfigurator.ConfigBuilder.ETH;
using SolarDisplayConfiguratorBase;

namespace SolarDisplayConfigurator
{
    public partial class WizPageConfiguration : WizardPageBase
    {
		#region Fields (9) 

        bool _closeAfterConfig;
        private XC4Configurator _configurator;
        private EthXC4Scanner _ethScanner;

        /// <summary>
        /// Filled from scanner events and read once the scan has finished; it is cleared at the
        /// start and end of every scan.
        /// </summary>
        private List<EthDevSearchEventArgs> _ethScanResponse = new List<EthDevSearchEventArgs>();
        private WizardData _wizardData;

		#endregion Fields 

		#region Constructors (1) 

        public WizPageConfiguration(WizardData data, string stepName)
            : base(stepName)
        {
            InitializeComponent();
            InitializeToolTip();
            _closeAfterConfig = Properties.Settings.Default.autoCloseApp;
            _wizardData = data;

            // Scanner ports and the broadcast request text must match what the devices answer to;
            // Retry 2 lets the scan repeat the request.
            _ethScanner = new EthXC4Scanner(WizardData.UDP_BROADCAST_RXPORT, WizardData.UDP_BROADCAST_TXPORT);
            _ethScanner.Retry = 2;
            _ethScanner.BroadcastRequest = "PelmetoDeviceSearch";
            _ethScanner.ResponseParser = new EthDevSearchResponseParser();
            _ethScanner.LocalAddress = Properties.Settings.Default.udpLocalAddress;
            _ethScanner.TargetAddress = Properties.Settings.Default.udpTargetAddress;
            _ethScanner.DevResponseEvent += new EthXC4Scanner.DevResponseEventHandler(_ethScanner_DevResponseEvent);
            _ethScanner.ScanFinishedEvent += new EthXC4Scanner.ScanFinishedEventHandler(_ethScanner_DevRequestFinishedEvent);
        }

		#endregion Constructors 

		#region Methods (24) 

		// Public Methods (4) 

        /// <summary>
        /// Initiate the configuration depending on the kind of the display
        /// </summary>
        /// <returns>True, if function is successful. False configuration currently running</returns>
        public override bool DoNext()
        {
            progressBarConfig.Value = progressBarConfig.Minimum;
            if (_wizardData.Display is EthDisplay 
                && _wizardData.Display.Detection == DispDetectionType.Scanned)
            {
                // A scan runs first only for an Ethernet display detected as a device and only
                // when scanBeforeConfig is set; configuration then starts from the scan finished
                // handler.
                if(Properties.Settings.Default.scanBeforeConfig)
                    StartEthScan();
                else
                    StartConfig();
            }
            else
                StartConfig();

            // Always returns false, so the wizard never advances from here; the page stays open
            // and the result is reported from the ConfigFinished or scan finished handlers.
            return false;
        }

        public override bool DoPrev()
        {
            return base.DoPrev();
        }

        protected override void EnableNavBtns(bool enable)
        {
            base.EnableNavBtns(enable);
            // Next is only forced on when enabling; disabling leaves it to the base class.
            if (enable)
                buttonNext.Enabled = enable;
        }

        public override void UpdateWizardData()
        {
            base.UpdateWizardData();
        }

		// Private Methods (20) 

        /// <summary>
        /// Adds a collection of strings to the internal string collection.
        /// </summary>
        /// <param name="settingsList">The settings list.</param>
        /// <param name="cmdList">The cmd list.</param>
        /// <param name="section">The section.</param>
        private void AddToSettingsFileList(List<string> settingsList, List<string> cmdList, string section)
        {
            if (settingsList == null)
                throw new ArgumentNullException("settingsList");
            // A null or empty command list adds nothing, not even the section header, so empty
            // sections never appear in the settings file.
            if (cmdList == null || cmdList.Count == 0)
                return;

            settingsList.Add(section);
            settingsList.AddRange(cmdList);
        }

        /// <summary>
        /// Adds a collection of ComSourceItems to the internal string collection.
        /// </summary>
        /// <param name="settingsList">The settings list.</param>
        /// <param name="cmdList">The cmd list.</param>
        /// <param name="section">The section.</param>
        private void AddToSettingsFileList(List<string> settingsList, List<ComSourceItem> cmdList, string section)
        {
            if (settingsList == null)
                throw new ArgumentNullException("settingsList");
            if (cmdList == null || cmdList.Count == 0)
                return;

            settingsList.Add(section);

            foreach (ComSourceItem comSourceItem in cmdList)
            {
                settingsList.Add(comSourceItem.Content);
            }
        }

        /// <summary>
        /// Determines whether the Ethernet display was installed previously based on MAC-Address
        /// </summary>
        /// <returns>True if device was found, otherwise false</returns>
        private bool CheckEthDisplay()
        {
            EthDisplay disp = _wizardData.Display as EthDisplay;
            if (disp == null)
                return false;
            // The device counts as found only when a single scan response matches both the IP and
            // the MAC address of the display; one matching field is not enough.
            return _ethScanResponse.Where(r => r.IpAdr == disp.IpAdr && r.MacAdr == disp.MacAdr).Select(r => r).Count() != 0;
        }

        /// <summary>
        /// Creates ZIP file for proper amount of log messages
        /// </summary>
        /// <returns>True if function is successful. False Exception occurred</returns>
        private bool CreateLogZip()
        {
            try
            {
                DataExporter.CreateLogZip();
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "Creating zip-File for log messages failed.\r\n" + e.Message, _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void EnableControls(bool enable)
        {
            EnableNavBtns(enable);
            buttonCancel.Enabled = enable;
        }

        /// <summary>
        /// Get an error string from list of configuration errors
        /// </summary>
        /// <param name="errList">The err list.</param>
        /// <returns>Error string</returns>
        public static string GetConfigError(List<XC4ConfigError> errList)
        {
            if (errList == null)
                throw new ArgumentNullException("errList");
            // Only the first entry decides the message: a reply timeout there means the display
            // did not answer, anything else, or an empty list, gives the generic transmit failure
            // text.
            if (errList.Count > 0 && errList[0].ErrCode == XC4ConfigErrCode.RxTimeOut)
                return _rmMessage.GetString("strErrDisplayNotResponding");
            return _rmMessage.GetString("strErrTransmitSettingsFailed");
        }

        /// <summary>
        /// Initializes the configurator with the proper command generator
        /// </summary>
        /// <returns>True if function is successful. False exception occurred</returns>
        private bool InitConfigurator()
        {
            IXC4SettingsGenerator cpuSettings;
            XC4EthSettingsGenerator ethSettings;

            try
            {
                // Only the resource exception is caught here; other exceptions from the factory or
                // Generate propagate to the caller with the controls still disabled.
                cpuSettings = Factory.createXC4CpuSettings(_wizardData);
                cpuSettings.Generate();
                _configurator.CpuCmdListGen = cpuSettings;
            }
            catch (EfieldResourceException e)
            {
                MessageBox.Show(_rmMessage.GetString("strErrDispResource") + "\r\n" + e.Message, _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            ethSettings = new XC4EthSettingsGenerator(_wizardData, _wizardData.XC4GlobalParams.EthModuleParamHandler);
            if (_wizardData.Display is EthDisplay)
            {
                ethSettings.Generate();
                // An ETH generator that produced no commands is stored as null, so StoreSettings
                // writes no [ETH] section and the progress tick applies no offset.
                _configurator.EthCmdListGen = ethSettings.CmdList.Count > 0 ? ethSettings : null;
            }
            else
                _configurator.EthCmdListGen = null;

            return true;
        }

        /// <summary>
        /// Initializes the tool tip.
        /// </summary>
        private void InitializeToolTip()
        {
        }

        /// <summary>
        /// Creates a new configurator with the communication channels of the display
        /// whenever the page becomes visible.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void WizPageConfiguration_VisibleChanged(object sender, EventArgs e)
        {
            // Each time the page is shown, the previous configurator is disposed and a new one is
            // built from the current channels, because the display may have changed on earlier
            // pages.
            if (this.Visible)
            {
                progressBarConfig.Value = progressBarConfig.Minimum;
                if (_configurator != null)
                    _configurator.Dispose();
                _configurator = new XC4Configurator(_wizardData.Display.GetComChannel(ComMode.Cpu), _wizardData.Display.GetComChannel(ComMode.Eth));
                _configurator.ConfigFinished += new XC4ConfigFinishedEventHandler(_configurator_ConfigFinished);
                // The receive timeout is taken from the settings on each showing, so a changed
                // value applies the next time the page becomes visible.
                _configurator.RxTimeout = (int)Properties.Settings.Default.configRxTout;
            }
        }

        /// <summary>
        /// Creates the display according to the selected configuration mode
        /// and start the configuration process.
        /// Controls will be disabled during configuration. Finally controls
        /// will be enabled again.
        /// </summary>
        /// <returns>
        /// True if configuration could be initiated, otherwise false.
        /// </returns>
        private bool StartConfig()
        {
            EnableControls(false); //Disable gui
            //Create gateway display here, because of dependencies with initialising configurator.
            if (_wizardData.ConfigMode == ConfigModeType.Gateway)
                WizardData.CreateGatewayDisplay(_wizardData);
            // On failure the controls are enabled again and the timer is never started, so the
            // page returns to an editable state.
            if (!InitConfigurator())
            {
                EnableControls(true);
                return false; //exception or user input error occurred, no configuration initiated
            }
            // The timer is started before the configurator so progress ticks run from the first
            // sequence.
            StartTimer();
            _configurator.StartConfig();
            return true;
        }

        /// <summary>
        /// Stores the configuration process settings (executed commands) to a local file.
        /// Different configuration modes generate different settings files.
        /// </summary>
        private void StoreSettings()
        {
            List<string> settingsFileList = new List<string>();
            if (_configurator.CpuCmdListGen != null)
                AddToSettingsFileList(settingsFileList, _configurator.CpuCmdListGen.CmdList, "[CPU]");
            if (_configurator.EthCmdListGen != null)
                AddToSettingsFileList(settingsFileList, _configurator.EthCmdListGen.CmdList, "[ETH]");
            // Display mode is tested as a flag and checked before Gateway, so a mode with both
            // flags writes only the display settings file; Reflection is matched exactly.
            if ((_wizardData.ConfigMode & ConfigModeType.Display) == ConfigModeType.Display || _wizardData.ConfigMode == ConfigModeType.Reflection)
                DataExporter.StoreStringList(WizardData.DISP_SETTINGS_FILE_PATH, settingsFileList);
            else if ((_wizardData.ConfigMode & ConfigModeType.Gateway) == ConfigModeType.Gateway)
                DataExporter.StoreStringList(WizardData.GTY_SETTINGS_FILE_PATH, settingsFileList);
        }

        /// <summary>
        /// Stores the reflection settings to a local file.
        /// </summary>
        private void StoreReflectionSettings()
        {
            // Reflection settings are written only for the exact Display mode, not for combined
            // modes.
            if(_wizardData.ConfigMode == ConfigModeType.Display)
            {
                IXC4SettingsGenerator cpuSettings;
                cpuSettings = Factory.createReflectionDispSettings(_wizardData);
                cpuSettings.Generate();
                List<string> settingsFileList = new List<string>();
                AddToSettingsFileList(settingsFileList, cpuSettings.CmdList, "[CPU]");
                DataExporter.StoreStringList(WizardData.REFLECTION_SETTINGS_FILE_PATH, settingsFileList);
            }
        }

        /// <summary>
        /// Handles the ConfigFinished event of the Configurator control.
        /// When the configuration process has finished, all controls will be enabled again.
        /// If an application setting is set to close the application after successfull configuration
        /// the application will terminated.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void _configurator_ConfigFinished(object sender, EventArgs e)
        {
            // ConfigFinished may arrive off the UI thread; the handler re-enters itself through
            // Invoke so the controls, timer and message boxes are only touched on the UI thread.
            if (this.InvokeRequired)
            {
                XC4ConfigFinishedEventHandler d = new XC4ConfigFinishedEventHandler(_configurator_ConfigFinished);
                this.Invoke(d, new object[] { sender, e });
            }
            else
            {
                // Controls are enabled and the timer stopped before the settings are stored and
                // the result reported, so a failure while storing does not leave the page locked
                // with the timer running.
                EnableControls(true);
                StopTimer();
                StoreSettings();
                StoreReflectionSettings();

                // The page closes only when the result is Success and the autoCloseApp
                // setting was on when the page was built.
                if (ReportConfigResult() && _closeAfterConfig)
                {
                    Close();
                }
            }
        }
        
        /// <summary>
        /// Handles the Tick event of the timerConfigProgress control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void timerConfigProgress_Tick(object sender, EventArgs e)
        {
            int index = _configurator.CurSequ;
            if (_configurator.EthCmdListGen != null && _configurator.EthCmdListGen.CmdList.Count > 0)
            { 
                // When an ETH command list is present, the shown index is pulled back by a tenth
                // of the sequence count so the bar does not run ahead; e.g. SequCount 200 gives
                // offset 20, CurSequ 50 shows as 30, while CurSequ 15 stays 15 because 15 - 20 is
                // not positive.
                int offset = (int)(_configurator.SequCount * 0.1);
                index = index - offset > 0 ? (index - offset) : index;
            }
            ConfigProgress(_configurator.SequCount, index);
        }

        /// <summary>
        /// Sets the config progress and keeps it between minimum and maximum progress bar value limits
        /// </summary>
        /// <param name="sequCount">The sequ count.</param>
        /// <param name="sequIndex">Index of the sequ.</param>
        private void ConfigProgress(int sequCount, int sequIndex)
        {
            int pos;
            if (sequCount != 0)
            {
                // Integer math multiplies before dividing so small ratios are not lost; e.g.
                // Maximum 100, index 30, count 200 gives 3000 / 200 = 15. A count of zero skips
                // the division and fills the bar.
                pos = (progressBarConfig.Maximum * sequIndex) / sequCount;
                if (pos < progressBarConfig.Minimum)
                    pos = progressBarConfig.Minimum;
                if (pos > progressBarConfig.Maximum)
                    pos = progressBarConfig.Maximum;
            }
            else
                pos = progressBarConfig.Maximum;
            // The bar only moves forward; a smaller computed position is ignored, so a lower
            // CurSequ after the ETH offset never makes it jump back.
            progressBarConfig.Value = pos > progressBarConfig.Value ? pos : progressBarConfig.Value;
        }

        /// <summary>
        /// Reports the result of the configuration process to the user.
        /// </summary>
        /// <returns>True if the configuration finished successfully, otherwise false</returns>
        private bool ReportConfigResult()
        {
            // The log zip is built here for every result; on ConfigFailed it is built again after
            // the error log is written, so the zip also holds that log.
            CreateLogZip();
            XC4ConfigResult result = _configurator.ConfigResult;
            XC4ConfigTarget target = _configurator.ConfigTarget;
            if (result == XC4ConfigResult.Success)
            {
                string msg = _rmMessage.GetString("strErrTransmitSettingsSuccess");
                if (_wizardData.Display.Detection == DispDetectionType.Virtual)
                {
                    if ((_wizardData.ConfigMode & ConfigModeType.Display) == ConfigModeType.Display || _wizardData.ConfigMode == ConfigModeType.Reflection)
                        msg += "\r\n" + string.Format(_rmMessage.GetString("strConfigFile"), WizardData.DISP_SETTINGS_FILE_PATH);
                    else if ((_wizardData.ConfigMode & ConfigModeType.Gateway) == ConfigModeType.Gateway)
                        msg += "\r\n" + string.Format(_rmMessage.GetString("strConfigFile"), WizardData.GTY_SETTINGS_FILE_PATH);
                }
                MessageBox.Show(this, msg, _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            else if (result == XC4ConfigResult.ConfigFailed)
            {
                List<XC4ConfigError> errList = new List<XC4ConfigError>();
                errList.AddRange(_configurator.CpuErrList);
                errList.AddRange(_configurator.EthErrList);
                //Store error log to local file
                DataExporter.StoreConfigError(WizardData.ERR_LOG_FILE_PATH, errList);
                string msg = GetConfigError(errList);
                //get log file and append on error if there are any
                string filePath = Path.Combine(DataExporter.LogZipPath, DataExporter.LogZipFileName);
                // The zip path is appended to the message only if the second zip succeeded; a
                // failure already showed its own message box.
                if (CreateLogZip())
                    msg += "\r\n" + filePath;
                MessageBox.Show(this, msg, _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The bar is reset only on ConfigFailed; on StartFailed it stays full as StopTimer
                // left it.
                progressBarConfig.Value = progressBarConfig.Minimum;
                return false;
            }
            else if (result == XC4ConfigResult.StartFailed)
            {
                MessageBox.Show(this, _rmMessage.GetString("strErrDispConnect"), _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Any ConfigResult other than the three handled values ends up here.
            throw new NotImplementedException("configResult");
        }

        /// <summary>
        /// Starts the timer that updates the configuration progress bar
        /// </summary>
        private void StartTimer()
        {
            timerConfigProgress.Start();
        }

        /// <summary>
        /// Stops the progress timer and fills the progress bar when configuration finished.
        /// </summary>
        private void StopTimer()
        {
            timerConfigProgress.Stop();
            progressBarConfig.Value = progressBarConfig.Maximum;
        }

        /// <summary>
        /// Start ethernet scan request to detect the previously configured device before configuration.
        /// </summary>
        private void StartEthScan()
        {
            EnableControls(false);
            // The bar is set to one thirtieth of its maximum to show the scan is running, since
            // the scan has no progress of its own.
            progressBarConfig.Value = progressBarConfig.Maximum / 30;
            // Responses from an earlier scan are cleared so only answers to this request count in
            // CheckEthDisplay.
            _ethScanResponse.Clear();
            _ethScanner.StartRequest();
        }

        /// <summary>
        /// Handle DevResponse events during ethernet scan request
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DALNOVAN.IO.BroadcastDevResponseEventArgs"/> instance containing the event data.</param>
        void _ethScanner_DevResponseEvent(object sender, BroadcastDevResponseEventArgs e)
        {
            EthDevSearchEventArgs response = (EthDevSearchEventArgs)e;
            _ethScanResponse.Add(response);
        }

        /// <summary>
        /// Handle DevRequestFinished events during ethernet scan request
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DALNOVAN.IO.EthScanFinishedEventArgs" /> instance containing the event data.</param>
        void _ethScanner_DevRequestFinishedEvent(object sender, EthScanFinishedEventArgs e)
        {
            // The scan finished event is marshalled to the UI thread the same way before controls
            // and message boxes are used.
            if (this.InvokeRequired)
            {
                Action<object, EthScanFinishedEventArgs> d = new Action<object, EthScanFinishedEventArgs>(_ethScanner_DevRequestFinishedEvent);
                this.Invoke(d, new object[] { sender, e });
            }
            else
            {
                EnableControls(true);
                if (CheckEthDisplay())
                    StartConfig();
                else
                {
                    EthDisplay disp = _wizardData.Display as EthDisplay;
                    MessageBox.Show(string.Format(_rmMessage.GetString("strErrEthDeviceNotFound"), disp.IpAdr, disp.MacAdr), _rmMessage.GetString("strAppName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // After a failed scan the bar goes back to zero and no configuration is
                    // started.
                    progressBarConfig.Value = 0;
                }
                // The responses are cleared after use, whether or not the device was found.
                _ethScanResponse.Clear();
            }
        }

		#endregion Methods 
    }
}
