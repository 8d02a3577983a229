/*
 * Tests drive the serial display wizard jobs end to end, without the forms' navigation. Search
 * scans the StandIn's tty, builds a SerialDisplay from the parsed version and reads the display's
 * settings through CommunicationHandler. FillS0Pages, FillInverterPages and Lines then set the
 * WizardData fields the pages would have stored. Configuration.Run sends the generated commands,
 * and most tests compare the result with StandIn's Transcript. The Device collection keeps these
 * tests from running in parallel, because they share the StandIn tty, the fixed log and settings
 * paths, and InverterHandler's static inverters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DALNOVAN.CmdInterface;
using DALNOVAN.Config.Builder;
using DALNOVAN.Evaluation;
using DALNOVAN.IO;
using DALNOVAN.Measurement;
using SolarDisplayConfigurator.Communication;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using SolarDisplayConfiguratorBase;
using Xunit;

namespace SolarDisplayConfigurator.Tests
{
    /// <summary>
    /// The serial display jobs as the pages join the program's classes: the search finds the
    /// stand-in, Next reads its settings, the pages fill WizardData, the configuration page sends
    /// the generated commands and writes the settings files.
    /// </summary>
    [Collection("Device")]
    public class SerialJobsTests
    {
        [Fact]
        public void S0DisplayIsConfiguredAsConfigSocSays()
        {
            using (StandIn dev = new StandIn())
            {
                WizardData wd = Search(dev, InverterInterfaceType.S0);
                FillS0Pages(wd);
                XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), null);

                Assert.Equal(XC4ConfigResult.Success, cfg.ConfigResult);
                // The whole transcript must equal the [CPU] settings text, so every generated
                // command must arrive once, in generation order, and nothing else may be sent.
                Assert.Equal(Configuration.SettingsFile(cfg), dev.Transcript());
            }
        }

        [Fact]
        public void SerialInverterDisplayGetsModbusRegisters()
        {
            using (StandIn dev = new StandIn())
            {
                WizardData wd = Search(dev, InverterInterfaceType.RS232);
                FillInverterPages(wd);
                XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), null);

                Assert.Equal(XC4ConfigResult.Success, cfg.ConfigResult);
                Assert.Equal(Configuration.SettingsFile(cfg), dev.Transcript());
                // The 1 passed first to ModbusParam in FillInverterPages is the value this
                // assertion looks for in the transcript.
                Assert.Contains("set Modbus.Address 1\n", dev.Transcript());
            }
        }

        [Fact]
        public void SerialInverterDisplayWithAnEmptyLineIsConfigured()
        {
            using (StandIn dev = new StandIn())
            {
                WizardData wd = Search(dev, InverterInterfaceType.RS232);
                FillInverterPages(wd);
                // This replaces the two lines from FillInverterPages with three lines whose middle
                // one is None, so the second display line has no measured variable.
                wd.DisplayType = Lines(wd, MeasuredVariableType.Power, MeasuredVariableType.None, MeasuredVariableType.EnergyTotal);
                XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), null);

                Assert.Equal(XC4ConfigResult.Success, cfg.ConfigResult);
                Assert.Equal(Configuration.SettingsFile(cfg), dev.Transcript());
            }
        }

        [Fact]
        public void SerialSearchListsADisplayWhoseDateCodeDayIsAbove12()
        {
            using (StandIn dev = new StandIn("--cpu-version \"DALNOVAN 2.04.00 Mar 14 2019\""))
            {
                // The day in the version string's date part is above 12, and the test only
                // requires that the CPU version still parses to 2.04.00.
                Assert.Equal("2.04.00", Search(dev, InverterInterfaceType.S0).Display.VerCpu);
            }
        }

        [Fact]
        public void ReflectionDisplayGetsTheSavedReflectionSettings()
        {
            using (StandIn dev = new StandIn())
            {
                WizardData s0 = Search(dev, InverterInterfaceType.S0);
                FillS0Pages(s0);
                IXC4SettingsGenerator refl = Factory.createReflectionDispSettings(s0);
                refl.Generate();
                // SettingsFile ends with a newline, so Trim keeps Split from adding an empty last
                // entry. The stored list starts with the [CPU] header line.
                DataExporter.StoreStringList(WizardData.REFLECTION_SETTINGS_FILE_PATH, SettingsFile(refl).Trim().Split('\n').ToList());

                WizardData wd = new WizardData();
                // The resource manager is set before the page is constructed, as S0Page also does.
                WizardPageBase.ResManagerMessage = Program.RmMessage;
                using (WizPageConfigMode page = new WizPageConfigMode(wd, ""))
                {
                    wd.ConfigMode = ConfigModeType.Reflection;
                    Assert.True(page.DoNext());
                }
                wd.InverterInterface = InverterInterfaceType.RS485;
                // Reusing the S0 search's display and global parameters points this second
                // configuration at the same device under RS485.
                wd.Display = s0.Display;
                wd.XC4GlobalParams = s0.XC4GlobalParams;
                Assert.True(CommunicationHandler.DoRequestDisplay(wd));
                XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), null);

                Assert.Equal(XC4ConfigResult.Success, cfg.ConfigResult);
                Assert.Equal(Configuration.SettingsFile(cfg), dev.Transcript());
                Assert.NotEmpty(wd.ReflCpuCmdList);
                // Every line of ReflCpuCmdList must appear among the transcript's lines, while the
                // transcript may hold more.
                Assert.Empty(wd.ReflCpuCmdList.Except(dev.Transcript().Split('\n')));
            }
        }

        [Fact]
        public void VirtualDisplayWritesCommandsToCpuLog()
        {
            // VirtualDisplay needs no StandIn, so the commands end up only in the CPU config file.
            WizardData wd = new WizardData { ConfigMode = ConfigModeType.Display, InverterInterface = InverterInterfaceType.RS232 };
            wd.Display = wd.VirtualDisplay;
            wd.XC4GlobalParams = XC4GlobalParams.GetGlobalParams(wd.Display.VerCpu);
            Assert.True(CommunicationHandler.DoRequestDisplay(wd));
            FillInverterPages(wd);
            // Deleting the file first means its contents come only from this run.
            File.Delete(WizardData.CONFIG_FILE_CPU_PATH);
            XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), null);

            Assert.Equal(XC4ConfigResult.Success, cfg.ConfigResult);
            // Each command's Content must be followed by a carriage return and nothing else, in
            // generation order.
            Assert.Equal(string.Concat(cfg.CpuCmdListGen.CmdList.Select(c => c.Content + "\r")), File.ReadAllText(WizardData.CONFIG_FILE_CPU_PATH));
        }

        [Fact]
        public void DiagnosticLogsAndDeviceErrorInErrorLogAndZip()
        {
            using (StandIn dev = new StandIn("--fail-on \"set Brightness\""))
            {
                // Both logs are deleted first, so the check after Search proves that the search
                // itself wrote them.
                File.Delete(WizardData.SER_SCANNER_LOG_FILE_PATH);
                File.Delete(WizardData.PARAM_LOG_FILE_PATH);
                WizardData wd = Search(dev, InverterInterfaceType.S0);
                Assert.True(File.Exists(WizardData.SER_SCANNER_LOG_FILE_PATH) && File.Exists(WizardData.PARAM_LOG_FILE_PATH));
                FillS0Pages(wd);
                XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), null);

                Assert.Equal(XC4ConfigResult.ConfigFailed, cfg.ConfigResult);
                // StandIn rejects only commands that start with set Brightness, so every recorded
                // error must belong to one of those commands.
                Assert.All(cfg.CpuErrList, e => Assert.StartsWith("set Brightness", e.Cmd));
                DataExporter.StoreConfigError(WizardData.ERR_LOG_FILE_PATH, cfg.CpuErrList);
                DataExporter.CreateLogZip();
                // The zip's directory names its entries in plain text.
                string zip = File.ReadAllText(Path.Combine(DataExporter.LogZipPath, DataExporter.LogZipFileName), Encoding.ASCII);
                Assert.Contains(WizardData.ERR_LOG_FILE, zip);
                Assert.Contains(WizardData.SER_SCANNER_LOG_FILE, zip);
            }
        }

        [Fact]
        public void SilentDeviceEndsInReplyTimeout()
        {
            // A pty nobody answers on.
            ProcessStartInfo psi = new ProcessStartInfo("python3",
                "-c \"import os,time; m,s=os.openpty(); print(os.ttyname(s), flush=True); time.sleep(30)\"");
            // Standard output is redirected so the slave pty name printed by the script can be
            // read back. The script keeps the pty open for 30 seconds, longer than the run needs.
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process pty = Process.Start(psi))
            {
                string tty = pty.StandardOutput.ReadLine();
                WizardData wd = new WizardData();
                wd.Display = new SerialDisplay("2.04.00", tty, 9600, false, DispDetectionType.Scanned);
                // Nothing ever reads or answers on the pty, so the first command is expected to
                // fail with RxTimeOut.
                XC4Configurator cfg = Configuration.Run(wd, new GenericCmdGen(new List<string> { "set Brightness.AutoMode true" }), null, 500);
                pty.Kill();

                Assert.Equal(XC4ConfigResult.ConfigFailed, cfg.ConfigResult);
                Assert.Equal(XC4ConfigErrCode.RxTimeOut, cfg.CpuErrList[0].ErrCode);
            }
        }

        [Fact]
        public void S0PageRefusesAnImpossiblePeakPower()
        {
            using (WizPageS0Parameter page = S0Page("-3"))
            {
                // errorProvider is a private field of WizardPageBase, so it is read through
                // reflection to inspect the marks that DoNext sets.
                ErrorProvider marks = (ErrorProvider)typeof(WizardPageBase).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);

                Assert.False(page.DoNext());
                // With a peak power of -3, DoNext must refuse, and the error mark must sit on the
                // power unit combo box.
                Assert.NotEmpty(marks.GetError(page.Controls.Find("comboBoxUnitPower", true)[0]));
            }
        }

        [Fact]
        public void S0PageAcceptsAnUnusedSecondChannel()
        {
            using (WizPageS0Parameter page = S0Page("12"))
            {
                foreach (string handler in new[] { "textBoxPower_Validating", "textBoxPower2_Validating" })
                {
                    // Each validating handler is called directly, with a null sender and a fresh
                    // CancelEventArgs, as if focus had left both power boxes.
                    typeof(WizPageS0Parameter).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, new CancelEventArgs() });
                }

                Assert.True(page.DoNext());
            }
        }

        /// <summary>WizPageS0Parameter filled in by the user; the second power box keeps its 0.</summary>
        private static WizPageS0Parameter S0Page(string power)
        {
            WizardPageBase.ResManagerMessage = Program.RmMessage;
            // Each page gets a fresh WizardData, so a page under test never sees values from
            // another test.
            WizPageS0Parameter page = new WizPageS0Parameter(new WizardData(), "");
            foreach (string[] field in new[] { new[] { "textBoxPulseRateImp", "5000" }, new[] { "textBoxPulseRatekWh", "1" },
                                               new[] { "textBoxEnergy", "0" }, new[] { "textBoxPower", power } })
            {
                // Find searches nested controls. Indexing [0] throws if a name is missing.
                page.Controls.Find(field[0], true)[0].Text = field[1];
            }
            return page;
        }

        /// <summary>WizPageSearchCom and its Next: scan, list the display, read its settings.</summary>
        private static WizardData Search(StandIn dev, InverterInterfaceType itf)
        {
            WizardData wd = new WizardData { ConfigMode = ConfigModeType.Display, InverterInterface = itf };
            // AbortAfterFirstFinding stops the scan at the first display found. Only the StandIn's
            // tty is scanned.
            using (SerialXC4Scanner scanner = new SerialXC4Scanner(new[] { "0", "3" }) { AbortAfterFirstFinding = true })
            {
                scanner.Scan(new[] { dev.TtyPath });
                DataExporter.StoreStringList(WizardData.SER_SCANNER_LOG_FILE_PATH, scanner.LogMsg);
                // Single throws unless exactly one display was found.
                SerialXC4ScannerData found = scanner.FoundDALNOVAN.Single();
                XC4VersionParser ver = new XC4VersionParser();
                Assert.True(ver.ParseCpuVer(found.Version));
                wd.Display = new SerialDisplay(ver.VersionCpu, found.ComPort, found.Baudrate, found.AmbientEnabled, DispDetectionType.Scanned);
            }
            // Global parameters are chosen by the parsed CPU version, before the display's
            // settings are read.
            wd.XC4GlobalParams = XC4GlobalParams.GetGlobalParams(wd.Display.VerCpu);
            Assert.True(CommunicationHandler.DoRequestDisplay(wd));
            return wd;
        }

        /// <summary>What WizPageS0Parameter, WizPageDefineDisplay and WizPageEtotEquivalentSettings store.</summary>
        private static void FillS0Pages(WizardData wd)
        {
            wd.Inverter = InverterHandler.S0Inv;
            // These values are what WizPageS0Parameter would store. They differ from the page
            // inputs used in S0Page.
            wd.S0Parameter = new S0Param(5000, 1, 1000, false);
            wd.PlantParameter = new PlantParam(12, UnitPower.kW, 0, UnitEnergy.kWh, 0, UnitEnergy.kWh);
            // EnergyTotal, Power and EtotEquivalent_1 fill three lines. The next line sets the
            // factor that the third line's variable uses.
            wd.DisplayType = Lines(wd, MeasuredVariableType.EnergyTotal, MeasuredVariableType.Power, MeasuredVariableType.EtotEquivalent_1);
            wd.GeneralParameter.EtotEquivalentFactor_1 = 1;
        }

        /// <summary>What WizPageSelectInverter, WizPageDefineDisplay and WizPageModbusSettings store.</summary>
        private static void FillInverterPages(WizardData wd)
        {
            // WebdynSunInv is a shared static instance, and these setters change it for every
            // later user.
            SolarInverter inv = InverterHandler.WebdynSunInv;
            inv.SelectedInterface = InverterInterfaceType.RS232;
            inv.SelectedSolarProtocol = SolarProtocolType.PelmetoWebdynV1;
            ((ISerialInverter)inv).SelectedBaudrate = "19200";
            wd.Inverter = inv;
            wd.PlantParameter = new PlantParam(10, UnitPower.kW, 0, UnitEnergy.kWh, 0, UnitEnergy.kWh);
            wd.DisplayType = Lines(wd, MeasuredVariableType.Power, MeasuredVariableType.EnergyTotal);
            // ModbusParam's first argument, 1, is the address that
            // SerialInverterDisplayGetsModbusRegisters expects to see in the transcript.
            wd.ModbusParameter = new ModbusParam(1, 2, 6, 4);
        }

        /// <summary>
        /// WizPageDefineDisplay: one line per variable, in the unit the inverter's protocol gives; a
        /// line left at None has no entry, as when the page stores two such lines.
        /// </summary>
        private static DisplayTypeEx Lines(WizardData wd, params MeasuredVariableType[] vars)
        {
            // The line count is the full vars length, None entries included, so a skipped line
            // still counts toward the display size.
            DisplayTypeEx type = new DisplayTypeEx(vars.Length, XCDispType.DALNOVAN_User);
            ISolarProt prot = SolarProtocolHandler.Protocol(wd.Inverter.SelectedSolarProtocol);
            for (int i = 0; i < vars.Length; i++)
            {
                if (vars[i] != MeasuredVariableType.None)
                {
                    // For Power, None, EnergyTotal, entries are added at i = 0 with 5 and at i = 2
                    // with 7. Index 1 gets nothing. Each unit comes from the inverter's selected
                    // protocol.
                    type.AddMeasuredVariable(vars[i], prot.GetVariable(vars[i]).Unit, 5 + i, -1, i);
                }
            }
            return type;
        }

        /// <summary>The [CPU] section WizPageConfiguration writes to Config.soc, as the stand-in's transcript has it.</summary>
        private static string SettingsFile(IXC4SettingsGenerator gen)
        {
            // For two commands A and B this yields "[CPU]\nA\nB\n". The header and the newline
            // endings are what the transcript comparison relies on.
            return "[CPU]\n" + string.Concat(gen.CmdList.Select(c => c.Content + "\n"));
        }
    }
}
