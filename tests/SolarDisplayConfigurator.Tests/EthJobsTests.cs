/*
 * Runs the Ethernet display jobs end to end on WizardData, driving the program's classes as the
 * wizard pages do. Scan broadcasts a UDP search and turns the matching reply into an EthDisplay.
 * Read picks the parameter set from the CPU version and reads the display. AddInverter adds an
 * inverter entry and two measured variables. Configuration.Run or EthCommands then produce the CPU
 * and Ethernet module commands. Tests that use a StandIn share the "Device" collection, so xUnit
 * never runs them in parallel with each other; they compare what the StandIn received with the
 * settings file the configurator stored.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DALNOVAN.AppData;
using DALNOVAN.CmdInterface;
using DALNOVAN.Config.Builder;
using DALNOVAN.Evaluation;
using DALNOVAN.IO;
using DALNOVAN.Measurement;
using SolarDisplayConfigurator.AppData;
using SolarDisplayConfigurator.Communication;
using SolarDisplayConfigurator.ConfigBuilder.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;
using SolarDisplayConfiguratorBase;
using Xunit;

namespace SolarDisplayConfigurator.Tests
{
    /// <summary>
    /// The Ethernet display jobs as the pages join the program's classes: the UDP search finds the
    /// stand-in (or an address is added by hand), Next reads its settings, the pages fill
    /// WizardData, the configuration page sends the CPU and Ethernet module commands.
    /// </summary>
    [Collection("Device")]
    public class EthJobsTests
    {
        [Fact]
        public void SearchFindsStandInAndNextReadsItOverUdp()
        {
            // The StandIn is disposed at the end of the using block, so each test gets a fresh
            // one.
            using (StandIn dev = new StandIn())
            {
                // Deleting the log first means the Contains check below can only pass on text this
                // run wrote.
                File.Delete(WizardData.ETH_SCANNER_LOG_FILE_PATH);
                WizardData wd = Read(Scan());

                // A display found by the search is reached over UDP on its Ethernet channel;
                // compare the manually added display, whose CPU channel is TCP.
                Assert.IsType<UdpBroadcastCom>(wd.Display.GetComChannel(ComMode.Eth));
                Assert.Equal("255.0.0.0", wd.NetworkParameter.SubnetMask);
                // Scan writes the scanner's log messages to this file after the search finishes.
                Assert.Contains("Response from 127.0.0.1", File.ReadAllText(WizardData.ETH_SCANNER_LOG_FILE_PATH));
            }
        }

        [Fact]
        public void DisplayAddedByHandPollsTwoInvertersOverTcp()
        {
            using (StandIn dev = new StandIn())
            {
                WizardData wd = new WizardData { ConfigMode = ConfigModeType.Display, InverterInterface = InverterInterfaceType.Ethernet };
                // Arguments are in the order Scan uses: version, IP, subnet, tunnel port 8100,
                // config port 8000, gateway, DNS1, DNS2, MAC, DHCP, ambient, detection. The
                // version is only "--", so the real one must be requested before Read.
                wd.Display = new EthDisplay("--", "127.0.0.1", "255.255.255.0", 8100, 8000, "", "", "", "--", false, true, DispDetectionType.Manual);
                // Read picks the parameter set from wd.Display.VerCpu, so the version request has
                // to come first.
                Assert.True(CommunicationHandler.DoRequestVersion(wd));
                Read(wd);
                NetworkParam net = wd.NetworkParameter;
                // NetworkParam is rebuilt to change only the DNS. The read address, mask, gateway
                // and DHCP values are kept, and the new DNS must then show up in the transcript.
                wd.NetworkParameter = new NetworkParam(net.IpAdr, net.SubnetMask, net.Gateway, "127.0.0.53", net.Dhcp);
                AddInverter(wd, InverterHandler.AbbPvsInv, NetworkProtocolType.MODBUS, "10.0.0.50");
                AddInverter(wd, InverterHandler.EdfCsvInv, NetworkProtocolType.FTP, "10.0.0.60");
                // Two inverters have been added without clearing the list, so a combined
                // Modbus-plus-FTP protocol is what gets configured.
                XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), new XC4EthSettingsGenerator(wd, wd.XC4GlobalParams.EthModuleParamHandler));

                Assert.Equal(XC4ConfigResult.Success, cfg.ConfigResult);
                Assert.IsType<TcpClientCom>(wd.Display.GetComChannel(ComMode.Cpu));
                // The device must have received exactly the commands stored in the settings file:
                // nothing more, nothing less, and in the same order.
                Assert.Equal(Configuration.SettingsFile(cfg), dev.Transcript());
                // The "\nset" after the DNS value checks that the DNS command is a whole line
                // followed by further commands.
                Assert.Contains("set System.Dns1 127.0.0.53\nset", dev.Transcript());
                // The FTP user name comes from the FtpInverterParam built in AddInverter.
                Assert.Contains("set Source1.User ftpuser\n", dev.Transcript());
            }
        }

        [Fact]
        public void EndPointListSurvivesCsvExportAndImport()
        {
            ExtFtpInverterExchanger export = new ExtFtpInverterExchanger();
            export.ExportInverter(new ExtFtpInverter("10.0.0.60", 21, false, "ftpuser", "secret", "/data"));
            ExtFtpInverterExchanger import = new ExtFtpInverterExchanger();
            // Each exported line is fed back one at a time into a separate exchanger, so nothing
            // is shared between export and import except the exported lines.
            export.GetExportData().ForEach(import.ImportInverter);
            ExtFtpInverter back = (ExtFtpInverter)import.ParseImportedInverter().Single();

            // The round trip is checked on IP, port, password and path; the user name is not among
            // the compared fields.
            Assert.Equal(new[] { "10.0.0.60", "21", "secret", "/data" }, new[] { back.IpAdr, back.Port.ToString(), back.Password, back.Path });
            ExtEthInverterExchanger bad = new ExtEthInverterExchanger();
            bad.ImportInverter("10;0;0;300;502");
            // A line the Ethernet exchanger cannot parse makes ParseImportedInverter throw
            // InvalidOperationException rather than return a partial list.
            Assert.Throws<System.InvalidOperationException>(() => bad.ParseImportedInverter());
        }

        [Fact]
        public void ModbusTcpRegistersReachEthLogOfVirtualDisplay()
        {
            WizardData wd = Virtual();
            SolarInverter inv = InverterHandler.PelmetoConfigurableModbusTcpInv;
            wd.ModbusTcpParameter = new ModbusTcpParam { PowerEnabled = true, EnergyEnabled = true, PowerVal = new ModbusValue { Name = "POWER", RegAdr = "1234",
                RegCount = "1", DataType = "SINT16", DecimalFactor = "0", Unit = "kW", FunctionCode = "3", RegisterOrder = "high" } };
            wd.ModbusTcpParameter.EnergyVal = new ModbusValue { Name = "E_LIFE", RegAdr = "2345", RegCount = "1", DataType = "SINT16", DecimalFactor = "0",
                Unit = "kWh", FunctionCode = "3", RegisterOrder = "high" };
            ((PelmetoConfigurableModbusTcpProt)SolarProtocolHandler.Protocol(inv.DefSolarProtocol)).Init(true, true, false);
            // The ModbusTcpParameter and the protocol's Init must be set before AddInverter. The
            // combined protocol is built there, and the field commands are generated later.
            AddInverter(wd, inv, NetworkProtocolType.MODBUS, "10.0.0.70");
            // The file is removed so the checks below read only what this configuration wrote.
            File.Delete(WizardData.CONFIG_FILE_ETH_PATH);
            XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), new XC4EthSettingsGenerator(wd, wd.XC4GlobalParams.EthModuleParamHandler));

            Assert.Equal(XC4ConfigResult.Success, cfg.ConfigResult);
            // Commands in the ETH file are separated by \r. Field0 carries the power register
            // (1234) and Field1 the energy register (2345), in the order power, then energy.
            Assert.Contains("set Source0.Field0.RegisterAdr 1234\rset Source0.Field0.NumOfRegister 1\r", File.ReadAllText(WizardData.CONFIG_FILE_ETH_PATH));
            Assert.Contains("set Source0.Field1.RegisterAdr 2345\r", File.ReadAllText(WizardData.CONFIG_FILE_ETH_PATH));
            Assert.True(File.Exists(WizardData.CONFIG_FILE_CPU_PATH));
        }

        [Fact]
        public void DataServerPortReachesEthModuleAndReservedPortIsRefused()
        {
            WizardData wd = Virtual();
            // This inverter is added with an empty IP address and the TCP protocol type.
            AddInverter(wd, InverterHandler.SolarMaxInv, NetworkProtocolType.TCP, "");
            WizardPageBase.ResManagerMessage = Program.RmMessage;
            using (WizPageEthServerSettings page = new WizPageEthServerSettings(wd, ""))
            {
                NumericUpDown port = (NumericUpDown)page.Controls.Find("numericUpDownPort", true)[0];
                // A port of 8000 makes DoNext refuse the page, while 12346 passes.
                port.Value = 8000;
                Assert.False(page.DoNext());
                port.Value = 12346;
                Assert.True(page.DoNext());
                // Only UpdateWizardData copies the accepted port into wd, and EthCommands reads it
                // from there.
                page.UpdateWizardData();
            }

            Assert.Contains("set Source0.PortNum 12346", EthCommands(wd));
        }

        [Fact]
        public void SimulatorClosesEthSourcesAndSimulatesOnCpu()
        {
            WizardData wd = Virtual();
            AddInverter(wd, InverterHandler.PelmetoEthSimulatorInv, NetworkProtocolType.EthSim, "");
            IXC4SettingsGenerator cpu = Factory.createXC4CpuSettings(wd);
            cpu.Generate();

            // Only the presence of a Source0.Type command is checked here, not its value.
            Assert.Contains("set Source0.Type ", EthCommands(wd));
            // The simulator adds no request entry for the Ethernet module to poll; instead,
            // simulation is switched on in the CPU's S0 settings.
            Assert.Contains("set S0.SimEnable 1", cpu.CmdList.Select(c => c.Content));
        }

        [Fact]
        public void FoundDisplayIsConfiguredOverUdpUnlessDisabled()
        {
            using (StandIn dev = new StandIn())
            {
                WizardData wd = Read(Scan());
                AddInverter(wd, InverterHandler.AbbPvsInv, NetworkProtocolType.MODBUS, "10.0.0.50");
                XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), new XC4EthSettingsGenerator(wd, wd.XC4GlobalParams.EthModuleParamHandler));

                Assert.Equal(XC4ConfigResult.Success, cfg.ConfigResult);
                Assert.Equal(Configuration.SettingsFile(cfg), dev.Transcript());
                // DisableUdpConfig is static, so it is reset in finally. Otherwise a failed assert
                // would leave every later test in the collection on TCP.
                WizardData.DisableUdpConfig = true;
                try
                {
                    // With UDP configuration disabled, the same found display is reached over TCP
                    // on its Ethernet channel.
                    Assert.IsType<TcpClientCom>(wd.Display.GetComChannel(ComMode.Eth));
                }
                finally
                {
                    WizardData.DisableUdpConfig = false;
                }
            }
        }

        [Fact]
        public void EthModuleErrorReplyFailsTheConfiguration()
        {
            // The StandIn gets a --fail-on option naming the "set Source0" commands.
            using (StandIn dev = new StandIn("--fail-on \"set Source0\""))
            {
                WizardData wd = Read(Scan());
                AddInverter(wd, InverterHandler.AbbPvsInv, NetworkProtocolType.MODBUS, "10.0.0.50");
                XC4Configurator cfg = Configuration.Run(wd, Factory.createXC4CpuSettings(wd), new XC4EthSettingsGenerator(wd, wd.XC4GlobalParams.EthModuleParamHandler));

                Assert.Equal(XC4ConfigResult.ConfigFailed, cfg.ConfigResult);
                Assert.NotEmpty(cfg.EthErrList);
                // Every collected error must belong to a "set Source0" command, so errors are tied
                // to the commands that drew them.
                Assert.All(cfg.EthErrList, e => Assert.StartsWith("set Source0", e.Cmd));
            }
        }

        [Fact]
        public void MalformedAddressesAndTooManySourcesAreRefused()
        {
            WizardData wd = Virtual();
            WizardPageBase.ResManagerMessage = Program.RmMessage;
            using (WizPageDisplayEthParam page = new WizPageDisplayEthParam(wd, ""))
            {
                foreach (string box in new[] { "textBoxIpAdr", "textBoxSubnetMask", "textBoxGateway", "textBoxDns" })
                {
                    // The page is first accepted with the same valid address in all four boxes, so
                    // the later refusal can only come from the DNS box.
                    page.Controls.Find(box, true)[0].Text = "127.0.0.1";
                }
                Assert.True(page.DoNext());
                page.Controls.Find("textBoxDns", true)[0].Text = "127.0.0.999";
                Assert.False(page.DoNext());
            }
            Assert.False(CmdParser.ParseIpAddress("127.0.0.300"));

            EthDisplay disp = (EthDisplay)wd.Display;
            // The upper bound is inclusive, so the loop adds one more inverter than
            // MaxEthDataSource allows. Each goes through AddInverter's appending branch with its
            // own address.
            for (int i = 0; i <= WizardData.MaxEthDataSource(disp); i++)
            {
                AddInverter(wd, InverterHandler.AbbPvsInv, NetworkProtocolType.MODBUS, "10.0.1." + i);
            }
            // Adding past the limit is not refused at this point; the excess shows only when
            // RequiredEthDataSources is compared with MaxEthDataSource.
            Assert.True(WizardData.RequiredEthDataSources(wd) > WizardData.MaxEthDataSource(disp));
        }

        /// <summary>WizPageSearchEth: UDP search, each response of the device type turned into an EthDisplay; EthScan.log.</summary>
        internal static EthDisplay Scan(XC4DeviceType type = XC4DeviceType.Display)
        {
            EthDisplay found = null;
            XC4VersionParser ver = new XC4VersionParser();
            // Retry is 1, and the local and target addresses come from the application settings
            // rather than being fixed here.
            EthXC4Scanner scanner = new EthXC4Scanner(20100, 20000) { BroadcastRequest = "PelmetoDeviceSearch", ResponseParser = new EthDevSearchResponseParser(),
                LocalAddress = Properties.Settings.Default.udpLocalAddress, TargetAddress = Properties.Settings.Default.udpTargetAddress, Retry = 1 };
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                scanner.DevResponseEvent += (s, e) =>
                {
                    EthDevSearchEventArgs r = (EthDevSearchEventArgs)e;
                    // Replies from other device types are skipped. For Display,
                    // XC4DeviceTypeChecker accepts only an empty DevType (see DeviceTypeCheck).
                    if (!new XC4DeviceTypeChecker(type).Check(r.DevType)) { return; }
                    Assert.True(ver.ParseEthCpuVer(r.VerCpu, r.VerEth));
                    // Each matching reply overwrites found, so with several matching replies the
                    // last one wins. VerCpu comes from the parser, and Read later relies on it.
                    found = new EthDisplay(ver.VersionEthCpu, r.IpAdr, r.SubnetMask, r.TcpPortTunnel, r.TcpPortEthConfig, r.Gateway, r.Dns1, r.Dns2, r.MacAdr, r.DHCP,
                        r.AmbientEnabled, DispDetectionType.Scanned) { VerCpu = ver.VersionCpu, VerEth = r.VerEth };
                };
                // The scan-finished event releases the wait below; without it, the test would
                // always run into the timeout.
                scanner.ScanFinishedEvent += (s, e) => done.Set();
                scanner.StartRequest();
                // The wait is bounded at 20 seconds, so a search that never finishes fails the
                // test instead of hanging it.
                Assert.True(done.WaitOne(20000), "search did not finish");
            }
            // The log is stored only after the search ends, so it holds the whole exchange.
            DataExporter.StoreStringList(WizardData.ETH_SCANNER_LOG_FILE_PATH, scanner.LogMsg);
            Assert.NotNull(found);
            return found;
        }

        /// <summary>WizPageSearchEth's Next: read the display's CPU and Ethernet settings.</summary>
        private static WizardData Read(EthDisplay display)
        {
            return Read(new WizardData { ConfigMode = ConfigModeType.Display, InverterInterface = InverterInterfaceType.Ethernet, Display = display });
        }

        private static WizardData Read(WizardData wd)
        {
            // The parameter set must be chosen before DoRequestDisplay, because it decides which
            // parameters are read and converted.
            wd.XC4GlobalParams = XC4GlobalParams.GetGlobalParams(wd.Display.VerCpu);
            Assert.True(CommunicationHandler.DoRequestDisplay(wd));
            // Every job starts from the same 10 kW plant, set after reading so that the read
            // values do not replace it.
            wd.PlantParameter = new PlantParam(10, UnitPower.kW, 0, UnitEnergy.kWh, 0, UnitEnergy.kWh);
            return wd;
        }

        /// <summary>The virtual display box of WizPageSearchEth.</summary>
        private static WizardData Virtual()
        {
            WizardData wd = new WizardData { ConfigMode = ConfigModeType.Display, InverterInterface = InverterInterfaceType.Ethernet };
            // The virtual display needs no device, so jobs built on it run without a StandIn.
            wd.Display = wd.VirtualDisplay;
            return Read(wd);
        }

        /// <summary>
        /// WizPageSelectEthInverter, WizPageEthInverterSettingsEx (with FtpAccessDataDlg for FTP),
        /// WizPageEthInverterOverview and WizPageDefineDisplay.
        /// </summary>
        private static SolarInverter AddInverter(WizardData wd, SolarInverter inv, NetworkProtocolType net, string ip)
        {
            IEthernetInverter eth = (IEthernetInverter)inv;
            inv.SelectedInterface = InverterInterfaceType.Ethernet;
            inv.SelectedSolarProtocol = inv.DefSolarProtocol;
            eth.SelectedNetProtocol = net;
            wd.Inverter = inv;
            ISolarProt prot = SolarProtocolHandler.Protocol(inv.SelectedSolarProtocol);
            // A simulator, or an inverter that needs no request, replaces the whole list with one
            // entry; that entry has no address and an update time of 0 unless a request is
            // required. Any other inverter is appended, so calls accumulate entries.
            if (inv is PelmetoEthSimulatorInv || !eth.RequestRequired)
            {
                wd.EthInverterList.Clear();
                wd.EthInverterList.Add(eth.RequestRequired ? new EthInverterParam(ip, eth.GetUrl(net, ip, eth.DefNetPort), eth.DefNetPort, eth.DefUpdateTimeSec, inv, false)
                                                           : new EthInverterParam("", "", eth.DefNetPort, 0, inv, false));
            }
            else
            {
                string url = eth.GetUrl(net, ip, eth.DefNetPort);
                wd.EthInverterList.Add(net == NetworkProtocolType.FTP
                    ? (EthInverterParam)new FtpInverterParam(ip, url, eth.DefNetPort, eth.DefUpdateTimeSec, inv, false, "ftpuser", "secret", "/data")
                    : new ModbusTcpInverterParam(ip, url, eth.DefNetPort, eth.DefUpdateTimeSec, inv, false, 1));
                // The combined protocol is rebuilt from the whole list on every append, and its
                // variables supply the units below.
                prot = wd.EthCombinedProt = new EthCombinedCreater().Create(wd.EthInverterList);
            }
            // A fresh display type is made on each call: power gets 5 digits and total energy 6,
            // with arguments in the order of ModelTests (type, unit, digits, decimals, then a last
            // value of 0 and 1).
            wd.DisplayType = new DisplayTypeEx(2, XCDispType.DALNOVAN_User);
            wd.DisplayType.AddMeasuredVariable(MeasuredVariableType.Power, prot.GetVariable(MeasuredVariableType.Power).Unit, 5, -1, 0);
            wd.DisplayType.AddMeasuredVariable(MeasuredVariableType.EnergyTotal, prot.GetVariable(MeasuredVariableType.EnergyTotal).Unit, 6, -1, 1);
            return inv;
        }

        /// <summary>The Ethernet module's commands WizPageConfiguration generates.</summary>
        private static List<string> EthCommands(WizardData wd)
        {
            // A new generator is made from wd on each call, so the commands reflect wd as it is at
            // that moment; CmdList is read only after Generate.
            XC4EthSettingsGenerator gen = new XC4EthSettingsGenerator(wd, wd.XC4GlobalParams.EthModuleParamHandler);
            gen.Generate();
            return gen.CmdList.Select(c => c.Content).ToList();
        }
    }
}
