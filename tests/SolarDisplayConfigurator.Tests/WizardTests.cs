using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DALNOVAN.CmdInterface;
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
            wizard.ShowFirstPage(ChainDef.ChainPartInitial, 0);
            WizardPageBase configMode = Shown(wizard, typeof(WizPageConfigMode));

            // Choosing a mode moves on by itself (buttonNext_Click).
            Find<RadioButton>(configMode, "radioButtonExpert").Checked = true;
            WizardPageBase expertMode = Shown(wizard, typeof(WizPageExpertMode));
            Assert.Equal(ConfigModeType.Expert, wd.ConfigMode);
            Find<RadioButton>(expertMode, "radioButtonXcBoard").Checked = true;
            WizardPageBase itf = Shown(wizard, typeof(WizPageInverterInterface));
            Assert.Equal(ConfigModeType.Display | ConfigModeType.Expert, wd.ConfigMode);
            // The rest of the chain follows the interface still to be chosen.
            Assert.Equal(new[] { "strStepConfigMode", "strStepExpertMode", "strStepInverterInterface" }
                .Select((key, i) => (i + 1) + ". " + Program.RmMessage.GetString(key)), Find<Panel>(itf, "panelStepList").Controls.Cast<Label>().Select(l => l.Text));

            Find<Button>(itf, "buttonBack").PerformClick();
            Assert.Same(expertMode, Shown(wizard, typeof(WizPageExpertMode)));
            Assert.True(Find<RadioButton>(expertMode, "radioButtonXcBoard").Checked);
            Find<Button>(expertMode, "buttonBack").PerformClick();
            Assert.Same(configMode, Shown(wizard, typeof(WizPageConfigMode)));
            Assert.True(Find<RadioButton>(configMode, "radioButtonExpert").Checked);
            Find<Button>(configMode, "buttonNext").PerformClick();
            Assert.Same(expertMode, Shown(wizard, typeof(WizPageExpertMode)));

            Find<Button>(expertMode, "buttonCancel").PerformClick();
            Assert.True(configMode.IsDisposed && expertMode.IsDisposed && itf.IsDisposed);
        }

        // The Ethernet display chain from the inverter selection: the end points of two inverters
        // collect in EthInverterList, a bad address is refused with its mark, both reach the module.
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
                Find<TextBox>(net, "textBoxIpAdr").Text = "127.0.0.9";
                Find<TextBox>(net, "textBoxGateway").Text = "127.0.0.2";
                // Without a DNS server an inverter needs a numeric address.
                Find<TextBox>(net, "textBoxDns").Text = "";
                Find<Button>(net, "buttonNext").PerformClick();
                Find<Button>(Shown(wizard, typeof(WizPagePlantData)), "buttonNext").PerformClick();
                WizardPageBase select = SelectEthInverter(wizard, typeof(AbbPvsInv));
                AddEndPoint(wizard, "10.0.0.999", false);
                AddEndPoint(wizard, "10.0.0.50", true);
                WizardPageBase overview = Shown(wizard, typeof(WizPageEthInverterOverview));
                Find<Button>(overview, "buttonBack").PerformClick();
                Find<Button>(Shown(wizard, typeof(WizPageEthInverterSettingsEx)), "buttonBack").PerformClick();
                Assert.Same(select, SelectEthInverter(wizard, typeof(JanitzaUmgInv)));
                Assert.Empty(Find<ListView>(Shown(wizard, typeof(WizPageEthInverterSettingsEx)), "listViewInverter").Items);
                AddEndPoint(wizard, "10.0.0.60", true);
                Assert.Equal(2, Find<ListView>(Shown(wizard, typeof(WizPageEthInverterOverview)), "listViewInverter").Items.Count);
                Find<Button>(overview, "buttonNext").PerformClick();
                Shown(wizard, typeof(WizPageDefineDisplay));
                Console.WriteLine(string.Join("\n", EthCommands(wd)));
                Assert.Contains("10.0.0.50", string.Join("\n", EthCommands(wd)));
                Assert.Contains("10.0.0.60", string.Join("\n", EthCommands(wd)));
            }
            finally
            {
                wizard.Cancel();
            }
        }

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
            typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new System.ComponentModel.CancelEventArgs() });
            Find<Button>(page, "buttonAdd").PerformClick();
            Find<Button>(page, "buttonNext").PerformClick();
            Assert.Equal(accepted, !page.Visible);
            Assert.Equal(accepted, !HasErrorMark(page, box));
        }

        /// <summary>Main's part: the chains, the message resources, Program's context and InitWizPages.</summary>
        private static WizardApplicationContext Wizard(WizardData wd)
        {
            ChainDef.InitChainParts();
            WizardPageBase.ResManagerMessage = Program.RmMessage;
            WizardApplicationContext wizard = new WizardApplicationContext();
            typeof(Program).GetField("_wizAppContext", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, wizard);
            typeof(Program).GetMethod("InitWizPages", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { wizard, wd, Program.RmMessage });
            return wizard;
        }

        /// <summary>The page of the given type, checked to be the one visible page.</summary>
        private static WizardPageBase Shown(WizardApplicationContext wizard, Type pageType)
        {
            WizardPageBase page = wizard.FindPage(pageType);
            Assert.True(page.Visible, pageType.Name + " not shown");
            Assert.Single(Application.OpenForms.OfType<WizardPageBase>().Where(p => p.Visible && p.Context == wizard));
            return page;
        }

        private static T Find<T>(Control page, string name) where T : Control
        {
            return (T)page.Controls.Find(name, true).Single();
        }

        private static bool HasErrorMark(WizardPageBase page, Control control)
        {
            ErrorProvider marks = (ErrorProvider)typeof(WizardPageBase).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            return marks.GetError(control) != "";
        }

        /// <summary>The virtual box of WizPageSearchEth, read as its Next does.</summary>
        private static WizardData VirtualEth()
        {
            WizardData wd = new WizardData { ConfigMode = ConfigModeType.Display, InverterInterface = InverterInterfaceType.Ethernet };
            wd.Display = wd.VirtualDisplay;
            wd.XC4GlobalParams = XC4GlobalParams.GetGlobalParams(wd.Display.VerCpu);
            Assert.True(CommunicationHandler.DoRequestDisplay(wd));
            wd.PlantParameter = new PlantParam(10, UnitPower.kW, 0, UnitEnergy.kWh, 0, UnitEnergy.kWh);
            return wd;
        }

        /// <summary>The Ethernet module's commands WizPageConfiguration generates.</summary>
        private static List<string> EthCommands(WizardData wd)
        {
            XC4EthSettingsGenerator gen = new XC4EthSettingsGenerator(wd, wd.XC4GlobalParams.EthModuleParamHandler);
            gen.Generate();
            return gen.CmdList.Select(c => c.Content).ToList();
        }
    }
}
