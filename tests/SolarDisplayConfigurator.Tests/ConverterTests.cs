using System.Linq;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Converter.V2;
using SolarDisplayConfigurator.Communication;
using SolarDisplayConfigurator.ConfigBuilder.ETH;
using SolarDisplayConfiguratorBase;
using Xunit;

namespace SolarDisplayConfigurator.Tests
{
    /// <summary>
    /// Reading a display's parameters into WizardData, and the network settings going back out.
    /// </summary>
    public class ConverterTests
    {
        // As the search page does: the virtual display, the parameter set chosen by its CPU
        // version, then Next reads it through CommunicationHandler (VirtualDispDALNOVAN_* data).
        [Theory]
        // Standby is read only from a CPU with power saving (2.00.03 on).
        [InlineData("1.05.00", false)]
        [InlineData("2.04.00", true)]
        public void VirtualDisplayFillsWizardData(string cpuVersion, bool standby)
        {
            WizardData wd = new WizardData { InverterInterface = InverterInterfaceType.Ethernet };
            wd.Display = wd.VirtualDisplay;
            wd.Display.VerCpu = cpuVersion;
            wd.XC4GlobalParams = XC4GlobalParams.GetGlobalParams(cpuVersion);

            Assert.True(CommunicationHandler.DoRequestDisplay(wd));
            BrightnessParam b = wd.BrightnessParameter;
            NetworkParam n = wd.NetworkParameter;
            Assert.Equal("True|128|255|16", string.Join("|", b.AutoBrightness, b.DefBrightness, b.MaxBrightness, b.MinBrightness));
            Assert.Equal("127.0.0.1|255.0.0.0|127.0.0.1|False", string.Join("|", n.IpAdr, n.SubnetMask, n.Gateway, n.Dhcp));
            Assert.True(wd.Display.DispSize.Lines > 0);
            Assert.Equal(standby, wd.StandbyParameter != null);
            Assert.NotNull(wd.TimeValue);
            Assert.NotNull(wd.DateValue);
            Assert.NotNull(wd.SystemParameter);
        }

        // A value the converter cannot read leaves the caller all zeros and false (the requester
        // then reports the display unreadable).
        [Theory]
        [InlineData(XC4UserParamHandlerV2.BrightnessParams.AutoMode, "sometimes")]
        [InlineData(XC4UserParamHandlerV2.BrightnessParams.MaxIntensity, "bright")]
        public void BrightnessConverterRefusesABadValue(XC4UserParamHandlerV2.BrightnessParams bad, string value)
        {
            XC4UserParamHandlerV2 user = new XC4UserParamHandlerV2();
            user.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.AutoMode).Value = "false";
            user.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.DefIntensity).Value = "0x80";
            user.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.MaxIntensity).Value = "255";
            user.GetBrightnessParam(XC4UserParamHandlerV2.BrightnessParams.MinIntensity).Value = "16";
            BrightnessParam b;
            Assert.True(new BrightnessConverterV2 { UserParams = user }.ToBrightness(out b));
            Assert.Equal(128, b.DefBrightness);

            user.GetBrightnessParam(bad).Value = value;
            Assert.False(new BrightnessConverterV2 { UserParams = user }.ToBrightness(out b));
            Assert.Equal(0, b.DefBrightness + b.MaxBrightness + b.MinBrightness);
        }

        // With DHCP the module keeps its own address, mask and gateway: only DHCP and DNS are sent.
        [Theory]
        [InlineData(true, "set System.Dhcp true|set System.Dns1 10.0.0.2")]
        [InlineData(false, "set System.Dhcp false|set System.Dns1 10.0.0.2|set System.IpAdr 10.0.0.9|set System.Subnet 255.0.0.0|set System.Gateway 10.0.0.1")]
        public void NetworkSettingsCommands(bool dhcp, string expected)
        {
            WizardData wd = new WizardData { NetworkParameter = new NetworkParam("10.0.0.9", "255.0.0.0", "10.0.0.1", "10.0.0.2", dhcp) };
            XC4EthNetSettings gen = new XC4EthNetSettings(wd, new EthModuleParamHandler());
            gen.Generate();
            Assert.Equal(expected, string.Join("|", gen.CmdList.Select(c => c.Content)));
        }

        // Next refuses a bad address with its error mark, unless DHCP disables the box.
        [Theory]
        [InlineData(false, false)]
        [InlineData(true, true)]
        public void DisplayEthParamPageRefusesABadAddress(bool dhcp, bool accepted)
        {
            WizardPageBase.ResManagerMessage = Program.RmMessage;
            NetworkParam read = new NetworkParam("192.168.0.300", "255.255.255.0", "192.168.0.1", "", dhcp);
            WizardData wd = new WizardData { NetworkParameter = read };
            using (WizPageDisplayEthParam page = new WizPageDisplayEthParam(wd, "net"))
            {
                page.Show();
                Assert.Equal(accepted, page.DoNext());
                page.UpdateWizardData();
                Assert.Equal(accepted, wd.NetworkParameter != read);
            }
        }
    }
}
