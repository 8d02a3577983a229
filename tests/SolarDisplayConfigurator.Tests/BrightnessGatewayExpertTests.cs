/*
 * Tests the wizard's brightness, power saving, gateway and expert jobs end to end. Each test
 * builds a WizardData the way the wizard pages would, runs a page's DoNext or a dialog, and
 * compares what Configuration.Run sent with the transcript of a StandIn. SearchCom and SearchEth
 * return data with the display found and its settings read, TestBrightness drives
 * BrightnessTestDlg with a timer, and WithMessageBoxClosed answers password dialogs and closes
 * message boxes opened while a page method runs. Being in the "Device" collection, these tests
 * never run in parallel with other tests of that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DALNOVAN.AppData;
using DALNOVAN.CmdInterface;
using DALNOVAN.Config.Builder;
using DALNOVAN.Config.ExtConfig;
using DALNOVAN.Evaluation;
using DALNOVAN.IO;
using DALNOVAN.Measurement;
using SolarDisplayConfigurator.Communication;
using SolarDisplayConfigurator.ConfigBuilder.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfiguratorBase;
using Xunit;

namespace SolarDisplayConfigurator.Tests
{
    /// <summary>
    /// Brightness only, the live brightness test, the gateway and the expert jobs as the pages
    /// join the program's classes, against the device stand-in.
    /// </summary>
    [Collection("Device")]
    public class BrightnessGatewayExpertTests
    {
        [Fact]
        public void BrightnessModeSendsClockBrightnessAndStandby()
        {
            using (StandIn dev = new StandIn("--tty 21"))
            {
                WizardData wd = SearchCom(dev, ConfigModeType.Display | ConfigModeType.Brightness);
                // Reading the display's settings left automatic brightness on; the test switches
                // it off and sets a fixed intensity of 77.
                Assert.True(wd.BrightnessParameter.AutoBrightness);
                wd.BrightnessParameter.AutoBrightness = false;
                wd.BrightnessParameter.DefBrightness = 77;
                wd.StandbyParameter = new StandbyParam { Enabled = true, StartTimeSec = 72900, EndTimeSec = 24300 };
                // null is passed for the Ethernet settings generator, unlike the gateway test, and
                // the checks below look only at the CPU section.
                XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), null);

                Assert.Equal(XC4ConfigResult.Success, cfg.ConfigResult);
                // The transcript equals the configurator's settings file, so the device received
                // exactly that text.
                Assert.Equal(Configuration.SettingsFile(cfg), dev.Transcript());
                // The clock and date come right after the section header, each as three two-digit
                // fields.
                Assert.Matches("^\\[CPU\\]\ntime \\d\\d:\\d\\d:\\d\\d\ndate \\d\\d\\.\\d\\d\\.\\d\\d\n", dev.Transcript());
                Assert.Contains("set Brightness.DefIntensity 77\n", dev.Transcript());
                // Standby times go out in seconds as given; an end smaller than the start is sent
                // unchanged.
                Assert.Contains("set Standby.StartTime 72900\nset Standby.EndTime 24300\n", dev.Transcript());
            }
        }

        [Fact]
        public void PowerSavingPageRefusesEqualStartAndEnd()
        {
            // The static message ResourceManager is set before the page is built, as in the other
            // page tests.
            WizardPageBase.ResManagerMessage = Program.RmMessage;
            using (WizPagePowerSavingMode page = new WizPagePowerSavingMode(new WizardData(), ""))
            {
                ((CheckBox)page.Controls.Find("checkBoxEnablePowerSaving", true)[0]).Checked = true;
                ((DateTimePicker)page.Controls.Find("dateTimeStartTime", true)[0]).Value = new DateTime(2000, 1, 1, 6, 0, 0);
                ((DateTimePicker)page.Controls.Find("dateTimeEndTime", true)[0]).Value = new DateTime(2001, 2, 2, 6, 0, 0);

                // Start and end share the time 06:00 but differ in date, and DoNext still refuses,
                // so only the time of day is compared; WithMessageBoxClosed closes any message box
                // that opens.
                Assert.False(WithMessageBoxClosed(page.DoNext));
            }
        }

        [Fact]
        public void BrightnessTestSendsTestValueThenRestoresReadValues()
        {
            using (StandIn dev = new StandIn("--tty 21"))
            {
                WizardData wd = SearchCom(dev, ConfigModeType.Display | ConfigModeType.Brightness);
                // With finish true the helper clicks Finish once the test value has been sent.
                BrightnessTestDlg dlg = TestBrightness(wd, 42, true);

                Assert.Equal(BrightnessTestDlg.ErrCode.Success, dlg.Error);
                // First auto mode off and the test value 42, then, after Finish, the values read
                // from the display written back: auto mode on, default 128, maximum 255, minimum
                // 16.
                Assert.Equal("[CPU]\nset Brightness.AutoMode false\nset Brightness.DefIntensity 42\n"
                           + "set Brightness.AutoMode true\nset Brightness.DefIntensity 128\nset Brightness.MaxIntensity 255\nset Brightness.MinIntensity 16\n",
                    dev.Transcript());
            }
        }

        [Fact]
        public void BrightnessTestReportsMissingDeviceAndErrorReply()
        {
            WizardData wd = new WizardData();
            // The port path has no StandIn behind it, and the dialog reports ConnectionFailed.
            wd.Display = new SerialDisplay("2.04.00", "/dev/ttyACM29-none", 9600, true, DispDetectionType.Scanned);
            wd.XC4GlobalParams = XC4GlobalParams.GetGlobalParams("2.04.00");
            Assert.Equal(BrightnessTestDlg.ErrCode.ConnectionFailed, TestBrightness(wd, 42, false).Error);

            // With the StandIn started with --fail-on for the DefIntensity command, the dialog
            // ends in ConfigFailed and Single() requires exactly one CmdListErr entry.
            using (StandIn dev = new StandIn("--tty 21 --fail-on \"set Brightness.DefIntensity\""))
            {
                wd = SearchCom(dev, ConfigModeType.Display | ConfigModeType.Brightness);
                BrightnessTestDlg dlg = TestBrightness(wd, 42, false);

                Assert.Equal(BrightnessTestDlg.ErrCode.ConfigFailed, dlg.Error);
                Assert.Equal(XC4ConfigErrCode.CmdListErr, dlg.ErrList.Single().ErrCode);
            }
        }

        [Fact]
        public void GatewayWithS0MeterGetsCpuAndEthCommands()
        {
            using (StandIn dev = new StandIn("--tty 21 --gateway"))
            {
                // The display comes from the Ethernet scan as an S0_GTY device, while the StandIn
                // runs with --gateway.
                WizardData wd = SearchEth(ConfigModeType.Gateway, XC4DeviceType.S0_GTY);
                // WizPageGatewayInverterInterface and WizPageS0Parameter
                wd.InverterInterface = InverterInterfaceType.S0;
                wd.Inverter = InverterHandler.S0Inv;
                wd.S0Parameter = new S0Param(5000, 1, 1000, false);
                wd.PlantParameter = new PlantParam(10, UnitPower.kW, 0, UnitEnergy.kWh, 0, UnitEnergy.kWh);
                // The gateway display must be created successfully before Run is called.
                Assert.True(WizardData.CreateGatewayDisplay(wd));
                // Both generators are passed here, so the transcript holds a CPU section and an
                // ETH section.
                XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), new XC4EthSettingsGenerator(wd, wd.XC4GlobalParams.EthModuleParamHandler));

                Assert.Equal(XC4ConfigResult.Success, cfg.ConfigResult);
                Assert.Equal(Configuration.SettingsFile(cfg), dev.Transcript());
                // The S0 energy reset and DHCP switched off show that both the S0 and the Ethernet
                // settings reached the device.
                Assert.Contains("s0 energy reset\n", dev.Transcript());
                Assert.Contains("[ETH]\nset System.Dhcp false\n", dev.Transcript());
            }
        }

        [Fact]
        public void SettingsFileReachesDeviceWithMetaCommandsResolved()
        {
            using (StandIn dev = new StandIn("--tty 21"))
            {
                WizardData wd = SearchCom(dev, ConfigModeType.Display | ConfigModeType.Expert);
                // The file mixes a META version line and the meta commands %time, %date and %wait
                // with plain set commands.
                string file = WriteFile("good.soc", "[META]", "Version 2.04.00", "[CPU]", "%time 3600", "%date", "set Brightness.DefIntensity 100", "%wait 300", "set Brightness.AutoMode false");
                WizardPageBase.ResManagerMessage = Program.RmMessage;
                using (WizPageXCBoardConfigFile page = new WizPageXCBoardConfigFile(wd, ""))
                {
                    page.UpdateWizardData();
                    wd.ExpertParameter.ConfigFile = file;
                    // DoNext accepts the file for display version 2.04.00; Run then sends its
                    // contents.
                    Assert.True(page.DoNext());
                }
                XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), null);

                Assert.Equal(XC4ConfigResult.Success, cfg.ConfigResult);
                Assert.Equal(Configuration.SettingsFile(cfg), dev.Transcript());
                // The anchors prove that %wait produced no line and that %time and %date became
                // time and date commands in their place; group 1 captures the time sent. The check
                // below adds 1440 minutes before the remainder so a time past midnight still
                // counts: 00:30 sent at 23:30 gives -1380 + 1440 = 60.
                Match sent = Regex.Match(dev.Transcript(), "^\\[CPU\\]\ntime (\\S+)\ndate \\d\\d\\.\\d\\d\\.\\d\\d\nset Brightness.DefIntensity 100\nset Brightness.AutoMode false\n$");
                Assert.True(sent.Success);
                // "%time 3600": the display's clock is set one hour ahead.
                Assert.InRange(((TimeSpan.Parse(sent.Groups[1].Value) - DateTime.Now.TimeOfDay).TotalMinutes + 1440) % 1440, 58, 62);
            }
        }

        /// <summary>
        /// Each case gives the expected error, a fragment of its message and the file lines: an
        /// unknown %foo meta command, a command before any section, and a META version other than
        /// the display's.
        /// </summary>
        [Theory]
        [InlineData((int)SettingsFileParserErr.MetaCmdErr, "Position 2", "[CPU]", "%time", "set Brightness.DefIntensity 100", "%foo 12")]
        [InlineData((int)SettingsFileParserErr.NoSection, "", "set Brightness.DefIntensity 100")]
        [InlineData((int)SettingsFileParserErr.MetaDataVersionErr, "2.05.00", "[META]", "Version 2.05.00", "[CPU]", "set Brightness.DefIntensity 100")]
        public void FaultySettingsFileIsRefused(int err, string message, params string[] lines)
        {
            // The META Version line is checked against DisplayVersion, so 2.05.00 fails.
            SettingsFileParser parser = new SettingsFileParser { DisplayVersion = "2.04.00" };
            SettingsFileParserException ex = Assert.Throws<SettingsFileParserException>(() => parser.Parse(lines));

            Assert.Equal((SettingsFileParserErr)err, ex.Err);
            // In the second case the fragment is empty, which Contains always matches.
            Assert.Contains(message, ex.ErrMessage);
        }

        /// <summary>Serial, and Ethernet with UDP config (the stand-in's Ethernet module 3.1.0): the read-all arrives whole either way.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ManualParametersAreReadEditedAndSent(bool udp)
        {
            using (StandIn dev = new StandIn("--tty 21"))
            {
                ConfigModeType mode = ConfigModeType.Display | ConfigModeType.Expert;
                // The UDP case finds the display through the Ethernet scan, the serial case
                // through the StandIn's tty.
                WizardData wd = udp ? SearchEth(mode, XC4DeviceType.Display) : SearchCom(dev, mode);
                Assert.Equal(udp, wd.Display.GetComChannel(ComMode.Cpu) is UdpBroadcastCom);
                // The correct password grants ExpertParameter.Access, which the parameter page
                // relies on.
                Assert.True(ConfigFilePageNext(wd, "dalnovan"));
                Assert.True(wd.ExpertParameter.Access);
                using (WizPageXCBoardParameter page = new WizPageXCBoardParameter(wd, ""))
                {
                    // The page is shown first, and DoBeforeShow is wrapped so any message box it
                    // opens gets closed.
                    page.Show();
                    WithMessageBoxClosed(() => { page.DoBeforeShow(); return true; });
                    ComboBox combo = (ComboBox)page.Controls.Find("comboBoxXCParam", true)[0];
                    // The combo box lists the values read from the device as "name value";
                    // selecting one puts the matching set command into the text box.
                    Assert.Contains("Brightness.MinIntensity 16", combo.Items.Cast<string>());
                    combo.SelectedItem = "Brightness.MinIntensity 16";
                    TextBox cmd = (TextBox)page.Controls.Find("textBoxNewXCParam", true)[0];
                    Assert.Equal("set Brightness.MinIntensity 16", cmd.Text);
                    // Two commands are added and the second, at index 1, is deleted, so only
                    // MinIntensity 20 reaches the device.
                    cmd.Text = "set Brightness.MinIntensity 20";
                    ((Button)page.Controls.Find("buttonAdd", true)[0]).PerformClick();
                    cmd.Text = "set Brightness.MaxIntensity 1";
                    ((Button)page.Controls.Find("buttonAdd", true)[0]).PerformClick();
                    ListBox list = (ListBox)page.Controls.Find("listBoxNewXCParam", true)[0];
                    list.SelectedIndex = 1;
                    ((Button)page.Controls.Find("buttonDelete", true)[0]).PerformClick();
                    page.UpdateWizardData();
                }
                XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), null);

                Assert.Equal(XC4ConfigResult.Success, cfg.ConfigResult);
                Assert.Equal("[CPU]\nset Brightness.MinIntensity 20\n", dev.Transcript());
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            WizardData wd = new WizardData();
            // On fresh WizardData a wrong password is refused and Access stays false.
            Assert.False(ConfigFilePageNext(wd, "wrong"));
            Assert.False(wd.ExpertParameter.Access);
        }

        [Fact]
        public void UserSettingsFileIsTakenOverAndUnknownElementRefused()
        {
            // The user setting is saved here and restored in finally, so the test leaves it as it
            // found it.
            bool before = Properties.Settings.Default.MultipleS0Channels;
            try
            {
                // An element known to SolarUserSettings is copied into the application settings by
                // SyncUserSettings.
                SolarUserSettings.Desirialize(WriteFile("multi.sos", "<SolarUserSettings><multipleS0Channels>true</multipleS0Channels></SolarUserSettings>")).SyncUserSettings();
                Assert.True(Properties.Settings.Default.MultipleS0Channels);

                string bad = WriteFile("bad.sos", "<SolarUserSettings><colour>red</colour></SolarUserSettings>");
                // An unknown element makes Desirialize throw InvalidOperationException with the
                // element's name in the message.
                Assert.Contains("colour", Assert.Throws<InvalidOperationException>(() => SolarUserSettings.Desirialize(bad)).Message);
            }
            finally
            {
                Properties.Settings.Default.MultipleS0Channels = before;
            }
        }

        /// <summary>WizPageXCBoardConfigFile with "manual parameters" ticked: Next, the password typed into its dialog.</summary>
        private static bool ConfigFilePageNext(WizardData wd, string password)
        {
            WizardPageBase.ResManagerMessage = Program.RmMessage;
            using (WizPageXCBoardConfigFile page = new WizPageXCBoardConfigFile(wd, ""))
            {
                ((CheckBox)page.Controls.Find("checkBoxParamConfig", true)[0]).Checked = true;
                page.UpdateWizardData();
                // Passing the password lets the timer fill in the PasswordDialog and confirm it.
                return WithMessageBoxClosed(page.DoNext, password);
            }
        }

        /// <summary>WizPageSearchCom and its Next: scan the stand-in's tty, read the display's settings.</summary>
        private static WizardData SearchCom(StandIn dev, ConfigModeType mode)
        {
            // S0 is the inverter interface unless a test changes it.
            WizardData wd = new WizardData { ConfigMode = mode, InverterInterface = InverterInterfaceType.S0 };
            // AbortAfterFirstFinding stops after the first display found; Single() then requires
            // exactly one.
            using (SerialXC4Scanner scanner = new SerialXC4Scanner(new[] { "0", "3" }) { AbortAfterFirstFinding = true })
            {
                scanner.Scan(new[] { dev.TtyPath });
                SerialXC4ScannerData found = scanner.FoundDALNOVAN.Single();
                XC4VersionParser ver = new XC4VersionParser();
                // The version reply is parsed into the CPU version used by SerialDisplay and
                // GetGlobalParams.
                Assert.True(ver.ParseCpuVer(found.Version));
                wd.Display = new SerialDisplay(ver.VersionCpu, found.ComPort, found.Baudrate, found.AmbientEnabled, DispDetectionType.Scanned);
            }
            wd.XC4GlobalParams = XC4GlobalParams.GetGlobalParams(wd.Display.VerCpu);
            // DoRequestDisplay reads the display's settings into wd, which the tests then check or
            // edit.
            Assert.True(CommunicationHandler.DoRequestDisplay(wd));
            return wd;
        }

        /// <summary>WizPageSearchEth and its Next: the display found by the UDP search, its settings read.</summary>
        private static WizardData SearchEth(ConfigModeType mode, XC4DeviceType type)
        {
            WizardData wd = new WizardData { ConfigMode = mode, InverterInterface = InverterInterfaceType.Ethernet, Display = EthJobsTests.Scan(type) };
            wd.XC4GlobalParams = XC4GlobalParams.GetGlobalParams(wd.Display.VerCpu);
            Assert.True(CommunicationHandler.DoRequestDisplay(wd));
            return wd;
        }

        /// <summary>A Test button: BrightnessTestDlg, and Finish once the test value is sent.</summary>
        private static BrightnessTestDlg TestBrightness(WizardData wd, int brightness, bool finish)
        {
            BrightnessTestDlg dlg = new BrightnessTestDlg(wd) { Brightness = brightness };
            dlg.ComChannel = wd.Display.GetComChannel(ComMode.Cpu);
            dlg.UserParams = wd.XC4GlobalParams.UserParamHandler;
            Button finishButton = (Button)dlg.Controls.Find("buttonFinish", true)[0];
            int ticks = 0;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Finish is clicked at most once, on the first tick after the third on which
                    // the button is enabled.
                    if (finish && ticks++ > 2 && finishButton.Enabled) { finish = false; finishButton.PerformClick(); }
                    if (ticks > 600) { dlg.Close(); }
                };
                timer.Start();
                // ShowDialog runs a modal message loop, so the Windows Forms timer keeps ticking
                // while the test waits here.
                dlg.ShowDialog();
            }
            return dlg;
        }

        /// <summary>Runs a page method that may pop up dialogs: types the password into a password dialog, closes a message box.</summary>
        private static bool WithMessageBoxClosed(Func<bool> action, string password = null)
        {
            // The timer ticks only while a message loop runs, that is while the action's own modal
            // dialog is open, so the handler deals with that dialog from inside the action.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // OpenForms is copied with ToList because closing a form changes the
                    // collection during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        PasswordDialog pwd = form as PasswordDialog;
                        if (pwd != null && password != null)
                        {
                            pwd.textBoxPwd.Text = password;
                            // Setting DialogResult on a modal form closes it and returns OK to its
                            // caller.
                            pwd.DialogResult = DialogResult.OK;
                        }
                        else if (form.GetType().Name.Contains("MessageBox"))
                        {
                            form.Close();
                        }
                    }
                };
                timer.Start();
                return action();
            }
        }

        private static string WriteFile(string name, params string[] lines)
        {
            // A new GUID in each name keeps files from different tests and runs apart.
            string path = Path.Combine(Path.GetTempPath(), "bge-" + Guid.NewGuid().ToString("N") + "-" + name);
            // WriteAllLines ends every line with a line break.
            File.WriteAllLines(path, lines);
            return path;
        }
    }
}
