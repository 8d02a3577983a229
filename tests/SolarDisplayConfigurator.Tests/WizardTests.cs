/*
 * Drives the wizard as Program builds it and checks what its pages write into WizardData. Wizard()
 * loads the chain parts and message resources, puts a fresh WizardApplicationContext into
 * Program's private static field by reflection and then calls InitWizPages, so each test works on
 * its own context. A test shows a chain's first page, sets controls found by name and clicks Next
 * or Back, and Shown confirms which page is the single visible one. The Ethernet tests start from
 * VirtualEth's virtual display and end by generating the module's commands from the same
 * WizardData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DALNOVAN.CmdInterface;
using DALNOVAN.Config.Builder;
using DALNOVAN.Measurement;
using SolarDisplayConfigurator.Communication;
using SolarDisplayConfigurator.ConfigBuilder.ETH;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfiguratorBase;
using Xunit;

namespace SolarDisplayConfigurator.Tests
{
    /// <summary>
    /// The wizard as the program builds it (Program.InitWizPages, the chains of ChainDef): Next and
    /// Back along a chain, and what the new pages write into WizardData reaching the commands the
    /// configuration page generates.
    /// </summary>
    public class WizardTests
    {
        [Fact]
        public void NextAndBackFollowTheExpertChain()
        {
            WizardData wd = new WizardData();
            WizardApplicationContext wizard = Wizard(wd);
            // The second argument is the index in the chain to start at: the Ethernet chain at 0
            // opens on the network page, while at 2 it opens on the inverter selection and skips
            // the network and plant data pages.
            wizard.ShowFirstPage(ChainDef.ChainPartInitial, 0);
            WizardPageBase configMode = Shown(wizard, typeof(WizPageConfigMode));

            // Choosing a mode moves on by itself (buttonNext_Click).
            Find<RadioButton>(configMode, "radioButtonExpert").Checked = true;
            WizardPageBase expertMode = Shown(wizard, typeof(WizPageExpertMode));
            Assert.Equal(ConfigModeType.Expert, wd.ConfigMode);
            Find<RadioButton>(expertMode, "radioButtonXcBoard").Checked = true;
            WizardPageBase itf = Shown(wizard, typeof(WizPageInverterInterface));
            // The expert page adds Display to the Expert flag set by the first page rather than
            // replacing it.
            Assert.Equal(ConfigModeType.Display | ConfigModeType.Expert, wd.ConfigMode);
            // The rest of the chain follows the interface still to be chosen.
            Assert.Equal(new[] { "strStepConfigMode", "strStepExpertMode", "strStepInverterInterface" }
                .Select((key, i) => (i + 1) + ". " + Program.RmMessage.GetString(key)), Find<Panel>(itf, "panelStepList").Controls.Cast<Label>().Select(l => l.Text));

            // Back returns to the page instance shown before, not a new one, and that page still
            // holds the earlier choice.
            Find<Button>(itf, "buttonBack").PerformClick();
            Assert.Same(expertMode, Shown(wizard, typeof(WizPageExpertMode)));
            Assert.True(Find<RadioButton>(expertMode, "radioButtonXcBoard").Checked);
            Find<Button>(expertMode, "buttonBack").PerformClick();
            Assert.Same(configMode, Shown(wizard, typeof(WizPageConfigMode)));
            Assert.True(Find<RadioButton>(configMode, "radioButtonExpert").Checked);
            // With Expert still checked, Next shows the same expert page again.
            Find<Button>(configMode, "buttonNext").PerformClick();
            Assert.Same(expertMode, Shown(wizard, typeof(WizPageExpertMode)));

            // Cancel disposes every page of the chain, including the interface page that is no
            // longer visible.
            Find<Button>(expertMode, "buttonCancel").PerformClick();
            Assert.True(configMode.IsDisposed && expertMode.IsDisposed && itf.IsDisposed);
        }

        // The Ethernet display chain from its network page: the end points of two inverters collect
        // in EthInverterList, a bad address is refused with its mark, all reach the module.
        [Fact]
        public void EthInvertersAccumulateAndReachEthModule()
        {
            WizardData wd = VirtualEth();
            WizardApplicationContext wizard = Wizard(wd);
            // As WizPageConfigMode's Next leaves it (its constructor resets the mode).
            wd.ConfigMode = ConfigModeType.Display;
            wizard.ShowFirstPage(ChainDef.PageChainInverterInterface(InverterInterfaceType.Ethernet, ConfigModeType.Display, wd.Display.VerCpu), 0);
            try
            {
                WizardPageBase net = Shown(wizard, typeof(WizPageDisplayEthParam));
                // These values come back in the expected commands as IpAdr and Gateway, and the
                // empty DNS box as an empty Dns1; this test never sets the expected subnet
                // 255.0.0.0.
                Find<TextBox>(net, "textBoxIpAdr").Text = "127.0.0.9";
                Find<TextBox>(net, "textBoxGateway").Text = "127.0.0.2";
                // Without a DNS server an inverter needs a numeric address.
                Find<TextBox>(net, "textBoxDns").Text = "";
                Find<Button>(net, "buttonNext").PerformClick();
                // The plant data page accepts what VirtualEth put into PlantParameter.
                Find<Button>(Shown(wizard, typeof(WizPagePlantData)), "buttonNext").PerformClick();
                WizardPageBase select = SelectEthInverter(wizard, typeof(AbbPvsInv));
                AddEndPoint(wizard, "10.0.0.999", false);
                AddEndPoint(wizard, "10.0.0.50", true);
                WizardPageBase overview = Shown(wizard, typeof(WizPageEthInverterOverview));
                Find<Button>(overview, "buttonBack").PerformClick();
                Find<Button>(Shown(wizard, typeof(WizPageEthInverterSettingsEx)), "buttonBack").PerformClick();
                // Going back twice reaches the same selection page; after picking a different
                // inverter, the settings page starts with an empty list.
                Assert.Same(select, SelectEthInverter(wizard, typeof(JanitzaUmgInv)));
                Assert.Empty(Find<ListView>(Shown(wizard, typeof(WizPageEthInverterSettingsEx)), "listViewInverter").Items);
                AddEndPoint(wizard, "10.0.0.60", true);
                Assert.Equal(2, Find<ListView>(Shown(wizard, typeof(WizPageEthInverterOverview)), "listViewInverter").Items.Count);
                // This is the overview instance captured before going back, which is shown again
                // now.
                Find<Button>(overview, "buttonNext").PerformClick();
                Shown(wizard, typeof(WizPageDefineDisplay));
                // Commands are joined with line breaks, so each expected piece ends in "\n" to
                // match whole commands; Source0 and Source1 follow the order the end points were
                // added.
                string eth = string.Join("\n", EthCommands(wd));
                Assert.StartsWith("set System.Dhcp false\nset System.Dns1 \nset System.IpAdr 127.0.0.9\nset System.Subnet 255.0.0.0\nset System.Gateway 127.0.0.2\n", eth);
                Assert.Contains("set Source0.Host 10.0.0.50\n", eth);
                Assert.Contains("set Source1.Host 10.0.0.60\n", eth);
            }
            finally
            {
                wizard.Cancel();
            }
        }

        // An inverter the display does not poll stands alone: it replaces the entries chosen before.
        [Theory]
        [InlineData(typeof(PelmetoEthSimulatorInv), typeof(WizPageDefineDisplay), "strInfoEthSimulator")]
        [InlineData(typeof(SolarMaxInv), typeof(WizPageEthServerSettings), "strInfoDispServerDatalogger")]
        public void StandAloneEthInverterChoosesItsChain(Type inverter, Type nextPage, string info)
        {
            WizardData wd = VirtualEth();
            WizardApplicationContext wizard = Wizard(wd);
            wd.ConfigMode = ConfigModeType.Display;
            // A polled entry is in place before the stand-alone choice, so the test can show that
            // the choice replaces it.
            wd.EthInverterList.Add(new ModbusTcpInverterParam("10.0.0.50", "", 502, 10, InverterHandler.AbbPvsInv, false, 1));
            wizard.ShowFirstPage(ChainDef.PageChainInverterInterface(InverterInterfaceType.Ethernet, ConfigModeType.Display, wd.Display.VerCpu), 2);
            try
            {
                WizardPageBase select = SelectEthInverter(wizard, inverter);
                Shown(wizard, nextPage);
                // The info label shows the message for the chosen inverter: the simulator leads to
                // the display definition, the SolarMax to the server settings.
                Assert.Equal(Program.RmMessage.GetString(info), Find<Label>(select, "labelInfo").Text);
                Assert.IsType(inverter, wd.Inverter);
                // Single fails unless the list holds exactly one entry, and that entry's Inverter
                // is the same object as wd.Inverter.
                Assert.Same(wd.Inverter, wd.EthInverterList.Single().Inverter);
            }
            finally
            {
                wizard.Cancel();
            }
        }

        // The configurable Modbus TCP inverter: a register out of range is refused with its mark;
        // the power register reaches the module's source fields.
        [Fact]
        public void ModbusTcpPowerRegisterReachesEthModule()
        {
            WizardData wd = VirtualEth();
            WizardApplicationContext wizard = Wizard(wd);
            wd.ConfigMode = ConfigModeType.Display;
            wizard.ShowFirstPage(ChainDef.PageChainInverterInterface(InverterInterfaceType.Ethernet, ConfigModeType.Display, wd.Display.VerCpu), 2);
            try
            {
                SelectEthInverter(wizard, typeof(PelmetoConfigurableModbusTcpInv));
                WizardPageBase power = Shown(wizard, typeof(WizPageModbusTcpPower));
                TextBox register = Find<TextBox>(power, "textBoxRegister");
                register.Text = "70000";
                Find<Button>(power, "buttonNext").PerformClick();
                // A register of 70000 is refused: Next leaves the page visible and marks the
                // register box.
                Assert.True(power.Visible && HasErrorMark(power, register));
                register.Text = "1234";
                // A 32-bit type takes two 16-bit Modbus registers, so the commands expect
                // NumOfRegister 2.
                Find<ComboBox>(power, "comboBoxDataType").SelectedItem = "SINT32";
                Find<Button>(power, "buttonNext").PerformClick();
                // The energy and daily energy pages are accepted with their defaults.
                Find<Button>(Shown(wizard, typeof(WizPageModbusTcpEnergy)), "buttonNext").PerformClick();
                Find<Button>(Shown(wizard, typeof(WizPageModbusTcpEnergyDay)), "buttonNext").PerformClick();
                // As the only end point, this one becomes Source0.
                AddEndPoint(wizard, "10.0.0.70", true);
                Find<Button>(Shown(wizard, typeof(WizPageEthInverterOverview)), "buttonNext").PerformClick();

                // EthCommands builds a new generator on each call, so both checks read the same
                // WizardData.
                Assert.Contains("set Source0.Host 10.0.0.70\n", string.Join("\n", EthCommands(wd)));
                Assert.Contains("set Source0.Field0.RegisterAdr 1234\nset Source0.Field0.NumOfRegister 2\nset Source0.Field0.DataType SINT32\n", string.Join("\n", EthCommands(wd)));
            }
            finally
            {
                wizard.Cancel();
            }
        }

        // Automatic brightness only with the ambient sensor; then minimum above maximum is refused.
        // Percent to device value with the correction 0.8 of the settings: 50 % -> 102.
        [Theory]
        [InlineData(true, "true")]
        [InlineData(false, "false")]
        public void BrightnessPageValuesReachCpuCommands(bool ambient, string auto)
        {
            WizardPageBase.ResManagerMessage = Program.RmMessage;
            WizardData wd = new WizardData { ConfigMode = ConfigModeType.Display | ConfigModeType.Brightness, InverterInterface = InverterInterfaceType.S0 };
            // The boolean passed to SerialDisplay is the test's ambient value, which decides
            // whether automatic brightness is offered.
            wd.Display = new SerialDisplay("2.04.00", "COM1", 9600, ambient, DispDetectionType.Virtual);
            wd.XC4GlobalParams = XC4GlobalParams.GetGlobalParams(wd.Display.VerCpu);
            wd.BrightnessParameter = new BrightnessParam { AutoBrightness = true, DefBrightness = 128, MaxBrightness = 255, MinBrightness = 16 };
            using (WizPageBrightness page = new WizPageBrightness(wd, ""))
            {
                page.Show();
                NumericUpDown max = Find<NumericUpDown>(page, "numericUpDownMaxBrightness");
                Find<NumericUpDown>(page, "numericUpDownMinBrightness").Value = 60;
                max.Value = 40;
                // With the sensor, a minimum of 60 above a maximum of 40 is refused and the
                // maximum is marked; without it, the same values pass.
                Assert.Equal(!ambient, page.DoNext());
                Assert.Equal(ambient, HasErrorMark(page, max));
                max.Value = 100;
                Find<NumericUpDown>(page, "numericUpDownBrightness").Value = 50;
                Assert.True(page.DoNext());
                // UpdateWizardData writes the page's values into wd, which the CPU generator reads
                // after the page is disposed.
                page.UpdateWizardData();
            }
            IXC4SettingsGenerator cpu = Factory.createXC4CpuSettings(wd);
            cpu.Generate();

            // Worked values: 50 % of 255 is 127.5, times 0.8 gives 102; 100 % gives 255 times 0.8,
            // which is 204; 60 % gives 153 times 0.8, which is 122.4, so 122. AutoMode is false
            // without the sensor even though AutoBrightness was set to true.
            Assert.Contains("set Brightness.AutoMode " + auto + "\nset Brightness.DefIntensity 102\nset Brightness.MaxIntensity 204\nset Brightness.MinIntensity 122\n",
                string.Concat(cpu.CmdList.Select(c => c.Content + "\n")));
        }

        /// <summary>
        /// Picks the combo entry whose runtime type is the given one; Single fails if none or
        /// several match. The page is returned so callers can compare instances or read its info
        /// label after Next.
        /// </summary>
        private static WizardPageBase SelectEthInverter(WizardApplicationContext wizard, Type inverter)
        {
            WizardPageBase page = Shown(wizard, typeof(WizPageSelectEthInverter));
            ComboBox combo = Find<ComboBox>(page, "comboBoxInverter");
            combo.SelectedItem = combo.Items.Cast<SolarInverter>().Single(i => i.GetType() == inverter);
            Find<Button>(page, "buttonNext").PerformClick();
            return page;
        }

        /// <summary>WizPageEthInverterSettingsEx: address typed and left (Validating), Add, Next.</summary>
        private static void AddEndPoint(WizardApplicationContext wizard, string ip, bool accepted)
        {
            WizardPageBase page = Shown(wizard, typeof(WizPageEthInverterSettingsEx));
            TextBox box = Find<TextBox>(page, "textBoxIpAdr");
            box.Text = ip;
            // OnValidating is protected on Control, so it is reached by reflection; setting Text
            // alone raises no Validating without a change of focus.
            typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new System.ComponentModel.CancelEventArgs() });
            Find<Button>(page, "buttonAdd").PerformClick();
            Find<Button>(page, "buttonNext").PerformClick();
            // Accepted means the page moved on and left no mark on the box; refused means it stays
            // visible with the mark.
            Assert.Equal(accepted, !page.Visible);
            Assert.Equal(accepted, !HasErrorMark(page, box));
        }

        /// <summary>Main's part: the chains, the message resources, Program's context and InitWizPages.</summary>
        private static WizardApplicationContext Wizard(WizardData wd)
        {
            // The chain parts are loaded before InitWizPages builds the pages along them.
            ChainDef.InitChainParts();
            WizardPageBase.ResManagerMessage = Program.RmMessage;
            WizardApplicationContext wizard = new WizardApplicationContext();
            // Program's static context is replaced before the pages are built, so during
            // InitWizPages it is this test's wizard.
            typeof(Program).GetField("_wizAppContext", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, wizard);
            typeof(Program).GetMethod("InitWizPages", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { wizard, wd, Program.RmMessage });
            return wizard;
        }

        /// <summary>The page of the given type, checked to be the one visible page.</summary>
        private static WizardPageBase Shown(WizardApplicationContext wizard, Type pageType)
        {
            WizardPageBase page = wizard.FindPage(pageType);
            Assert.True(page.Visible, pageType.Name + " not shown");
            // Filtering by Context stops visible pages of other wizards in OpenForms from
            // counting.
            Assert.Single(Application.OpenForms.OfType<WizardPageBase>().Where(p => p.Visible && p.Context == wizard));
            return page;
        }

        private static T Find<T>(Control page, string name) where T : Control
        {
            // The search covers all nested controls, and Single requires the name to be unique
            // within the page.
            return (T)page.Controls.Find(name, true).Single();
        }

        private static bool HasErrorMark(WizardPageBase page, Control control)
        {
            ErrorProvider marks = (ErrorProvider)typeof(WizardPageBase).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            // ErrorProvider.GetError returns an empty string for a control without an error, so
            // any text counts as a mark.
            return marks.GetError(control) != "";
        }

        /// <summary>The virtual box of WizPageSearchEth, read as its Next does.</summary>
        private static WizardData VirtualEth()
        {
            WizardData wd = new WizardData { ConfigMode = ConfigModeType.Display, InverterInterface = InverterInterfaceType.Ethernet };
            wd.Display = wd.VirtualDisplay;
            wd.XC4GlobalParams = XC4GlobalParams.GetGlobalParams(wd.Display.VerCpu);
            // The virtual display must answer the request, as on WizPageSearchEth's Next, before
            // the chain can use it.
            Assert.True(CommunicationHandler.DoRequestDisplay(wd));
            wd.PlantParameter = new PlantParam(10, UnitPower.kW, 0, UnitEnergy.kWh, 0, UnitEnergy.kWh);
            return wd;
        }

        /// <summary>The Ethernet module's commands WizPageConfiguration generates.</summary>
        private static List<string> EthCommands(WizardData wd)
        {
            // The parameter handler comes from the global parameters VirtualEth picked for the
            // display's CPU version.
            XC4EthSettingsGenerator gen = new XC4EthSettingsGenerator(wd, wd.XC4GlobalParams.EthModuleParamHandler);
            gen.Generate();
            return gen.CmdList.Select(c => c.Content).ToList();
        }
    }
}
