using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;
using Xunit;

// Mono's WinForms takes one UI thread at a time, and the device tests share fixed ports: run tests one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolarDisplayConfigurator.Tests
{
    /// <summary>
    /// Runs the device stand-in (stubs/xc4_standin.py) for one test and points the program's UDP
    /// settings at this machine. Tests that use it belong to the "Device" collection, so only one
    /// stand-in runs at a time (its ports are fixed).
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public static readonly string RepoRoot = FindRoot();
        private readonly Process _process;

        public string TtyPath { get; private set; }
        public string TranscriptPath { get; private set; }

        public StandIn(string args = "")
        {
            Properties.Settings.Default["udpLocalAddress"] = "127.0.0.1";
            Properties.Settings.Default["udpTargetAddress"] = "127.0.0.1";
            TranscriptPath = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N") + ".txt");
            ProcessStartInfo psi = new ProcessStartInfo("python3",
                string.Format("\"{0}\" --timeout 300 --transcript \"{1}\" {2}",
                    Path.Combine(RepoRoot, "stubs", "xc4_standin.py"), TranscriptPath, args));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            _process = Process.Start(psi);
            TtyPath = _process.StandardOutput.ReadLine();
            if (TtyPath == null) { throw new InvalidOperationException("stand-in did not start"); }
        }

        public string Transcript()
        {
            return File.Exists(TranscriptPath) ? File.ReadAllText(TranscriptPath) : "";
        }

        public void Dispose()
        {
            if (!_process.HasExited)
            {
                Process.Start("kill", "-TERM " + _process.Id).WaitForExit();
                if (!_process.WaitForExit(5000)) { _process.Kill(); }
            }
            File.Delete(TranscriptPath);
        }

        private static string FindRoot()
        {
            foreach (AssemblyMetadataAttribute a in typeof(StandIn).Assembly.GetCustomAttributes(typeof(AssemblyMetadataAttribute), false))
            {
                if (a.Key == "RepoRoot") { return Path.GetFullPath(a.Value.Replace('\\', '/')); }
            }
            return null;
        }
    }

    /// <summary>
    /// What WizPageConfiguration does: the configurator over the display's channels (the Ethernet
    /// one only with Ethernet commands), waiting for ConfigFinished.
    /// </summary>
    internal static class Configuration
    {
        public static XC4Configurator Run(WizardData wd, IXC4SettingsGenerator cpuSettings, IXC4SettingsGenerator ethSettings, int rxTimeout = 0)
        {
            XC4Configurator cfg = new XC4Configurator(wd.Display.GetComChannel(ComMode.Cpu),
                ethSettings == null ? null : wd.Display.GetComChannel(ComMode.Eth));
            cfg.RxTimeout = rxTimeout > 0 ? rxTimeout : (int)Properties.Settings.Default.configRxTout;
            cfg.CpuCmdListGen = cpuSettings;
            cfg.EthCmdListGen = ethSettings;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                cfg.ConfigFinished += (s, e) => done.Set();
                cfg.StartConfig();
                Assert.True(done.WaitOne(60000), "configuration did not finish");
            }
            cfg.Dispose();
            return cfg;
        }

        /// <summary>The Config.soc/.sog WizPageConfiguration writes, as the stand-in's transcript has it.</summary>
        public static string SettingsFile(XC4Configurator cfg)
        {
            string file = "[CPU]\n" + string.Concat(cfg.CpuCmdListGen.CmdList.Select(c => c.Content + "\n"));
            return cfg.EthCmdListGen == null ? file : file + "[ETH]\n" + string.Concat(cfg.EthCmdListGen.CmdList.Select(c => c.Content + "\n"));
        }
    }

    [CollectionDefinition("Device", DisableParallelization = true)]
    public class DeviceCollection { }
}
