using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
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

    [CollectionDefinition("Device", DisableParallelization = true)]
    public class DeviceCollection { }
}
