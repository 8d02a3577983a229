/*
 * Checks the parsers for incoming text. SettingsFileParser splits a settings file into CPU and ETH
 * command lists and throws a typed exception on meta-command, section and version errors.
 * XC4ParamReader and XC4ErrorParser read device replies. EthDevSearchResponseParser turns a UDP
 * search reply into event arguments, or refuses it and leaves Response null. Each test builds its
 * own parser, so no state is shared.
 */
using DALNOVAN.AppData;
using DALNOVAN.CmdInterface;
using DALNOVAN.Config.ExtConfig;
using DALNOVAN.Evaluation;
using Xunit;

namespace SolarDisplayConfigurator.Tests
{
    /// <summary>
    /// The readers of what comes in: settings files, device replies and the UDP search reply.
    /// </summary>
    public class IoTests
    {
        [Fact]
        public void SettingsFileSplitsIntoSections()
        {
            SettingsFileParser parser = new SettingsFileParser();
            // Leading spaces are trimmed, the empty line is dropped, "%wait" stays in the CPU
            // list, and the lines of the unknown [OTHER] section appear in neither list.
            parser.Parse(new[] { "[CPU]", " set Bright 50", "%wait 500", "", "[ETH]", "set DHCP 1", "[OTHER]", "dropped" });
            Assert.Equal(new[] { "set Bright 50", "%wait 500" }, parser.CpuCmdList);
            Assert.Equal(new[] { "set DHCP 1" }, parser.EthCmdList);
        }

        [Theory]
        [InlineData("[CPU]|%sleep 5", "MetaCmdErr", "%sleep 5 unbekannt")]
        [InlineData("[CPU]|%wait x", "MetaCmdErr", "Kommando wait")]
        [InlineData("[CPU]|set a 1|[ETH]|%time", "MetaCmdErr", "ETH-Section")]
        [InlineData("[META]|Version 2.00.00", "NoSection", "")]
        [InlineData("[CPU]|set a 1|[META]|Version 2.05.00", "MetaDataVersionErr", "2.05.00")]
        public void SettingsFileErrors(string lines, string err, string message)
        {
            // The display is at 2.04.00, so the [META] version 2.05.00 case is refused as newer
            // than the display. A file with only [META] has no command section at all.
            SettingsFileParser parser = new SettingsFileParser { DisplayVersion = "2.04.00" };
            SettingsFileParserException ex = Assert.Throws<SettingsFileParserException>(() => parser.Parse(lines.Split('|')));
            Assert.Equal(err, ex.Err.ToString());
            Assert.Contains(message, ex.ErrMessage);
        }

        [Theory]
        [InlineData("sys .IdNumber", "0\r\n", "sys", "IdNumber", "0")]
        [InlineData("get Bright", "50", "get", "Bright", "50")]
        public void ParamReaderReadsAReply(string cmd, string reply, string readCmd, string name, string value)
        {
            XC4ParamReader reader = new XC4ParamReader(new[] { "get", "sys" });
            Assert.True(reader.Parse(cmd, reply));
            // "sys .IdNumber" yields the name without the space or dot, and the reply's trailing
            // CRLF is trimmed from the value.
            Assert.Equal(new[] { readCmd, name, value }, new[] { reader.Param.ReadCmd, reader.Param.Name, reader.Param.Value });
        }

        [Fact]
        public void ParamReaderSplitsAReadAllAndSkipsOtherCommands()
        {
            XC4ParamReader reader = new XC4ParamReader(new[] { "get", "sys" });
            // "set" is not among the read commands, so its reply is not read at all.
            Assert.False(reader.Parse("set Bright 50", "OK"));
            Assert.True(reader.Parse("get", "Bright=50\r\nSystem.IpAdr=127.0.0.1\r\n"));
            // A bare "get" returns every parameter; ParseReadAllResult splits the reply by line
            // and by "=".
            XC4ReadParam[] all = XC4ParamReader.ParseReadAllResult(reader.Param);
            Assert.Equal(new[] { "Bright", "50", "System.IpAdr", "127.0.0.1" }, new[] { all[0].Name, all[0].Value, all[1].Name, all[1].Value });
        }

        [Theory]
        [InlineData("ERROR(S):\r\nunknown name X\r\n", true, "unknown name X\r\n")]
        [InlineData("\r\nerror(s):\r\na\r\nb", true, "a\r\nb\r\n")]
        [InlineData("OK", false, "")]
        public void ErrorParser(string reply, bool isError, string error)
        {
            XC4ErrorParser parser = new XC4ErrorParser();
            Assert.Equal(isError, parser.Parse(reply));
            // The error marker is matched without regard to case, and a leading blank line is
            // allowed. Each error line ends in CRLF even where the reply did not, and a plain "OK"
            // leaves Error empty.
            Assert.Equal(error, parser.Error);
        }

        /// <summary>
        /// DevType is left empty, which is the value a display reports (see DeviceTypeCheck in
        /// ModelTests).
        /// </summary>
        private const string SearchReply = "Info=PelmetoDeviceSearchResponse,IpAdr=192.168.0.10,SubnetMask=255.255.255.0,"
            + "Gateway=192.168.0.1,Dns1=192.168.0.1,Dns2=0.0.0.0,MacAdr=00:50:C2:00:00:01,DHCP=1,TcpPortTunnel=8100,"
            + "TcpPortEthConfig=8000,VerCpu=DALNOVAN 2.04.00 Mar 3 2019,VerEth=3.1.0,DevId=3,DevType=";

        [Fact]
        public void SearchReplyFields()
        {
            EthDevSearchResponseParser parser = new EthDevSearchResponseParser();
            // The ambient field has a lowercase key, and the trailing CRLF is accepted; DHCP=1
            // reads as True.
            Assert.True(parser.Parse(SearchReply + ",enableambient=true\r\n"));
            EthDevSearchEventArgs r = (EthDevSearchEventArgs)parser.Response;
            Assert.Equal("192.168.0.10|DALNOVAN 2.04.00 Mar 3 2019|8100|3|True|True",
                string.Join("|", r.IpAdr, r.VerCpu, r.TcpPortTunnel, r.DevId, r.DHCP, r.AmbientEnabled));
        }

        [Theory]
        [InlineData("Info=PelmetoDeviceSearchResponse,", "Info=Other,")]
        [InlineData("TcpPortTunnel=8100", "TcpPortTunnel=x")]
        [InlineData("Dns2=0.0.0.0,", "")]
        [InlineData("VerEth=3.1.0", "VerEth=")]
        [InlineData(",DevType=", ",DevType=,junk")]
        public void SearchReplyRefused(string part, string replacement)
        {
            EthDevSearchResponseParser parser = new EthDevSearchResponseParser();
            // Each case breaks one field: the Info tag, a non-numeric port, the missing Dns2
            // field, an empty Ethernet version, or a trailing item without "=". All of them are
            // refused outright.
            Assert.False(parser.Parse(SearchReply.Replace(part, replacement)));
            Assert.Null(parser.Response);
        }
    }
}
