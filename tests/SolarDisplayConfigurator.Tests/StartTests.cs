using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace SolarDisplayConfigurator.Tests
{
    /// <summary>
    /// The program's start as a user runs it (mono ...exe under the test's X display): the command
    /// line chooses the first page. The visible page is found by its title, since Mono's WinForms
    /// names each control's X window after its text and marks it with the process id (needs xdotool).
    /// </summary>
    public class StartTests
    {
        [Theory]
        [InlineData("", "Select the configuration mode")]
        [InlineData("/o{0}.txt", "Select the configuration mode")]
        [InlineData("/o{0}.soc", "Inverter interface")]
        public void CommandLineChoosesFirstPage(string arg, string pageTitle)
        {
            string dir = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // CodeBase, not Location: a shadow copy has no exe.config beside it.
            ProcessStartInfo psi = new ProcessStartInfo("mono",
                "\"" + new Uri(typeof(WizardData).Assembly.CodeBase).LocalPath + "\" " + string.Format(arg, Path.Combine(dir, "Config")));
            psi.UseShellExecute = false;
            psi.WorkingDirectory = dir;
            psi.EnvironmentVariables["HOME"] = dir;
            using (Process program = Process.Start(psi))
            {
                try
                {
                    Assert.True(WaitForPage(program.Id, pageTitle), pageTitle + " not shown");
                }
                finally
                {
                    if (!program.HasExited) { program.Kill(); }
                    program.WaitForExit(5000);
                    Directory.Delete(dir, true);
                }
            }
        }

        private static bool WaitForPage(int pid, string title)
        {
            for (int i = 0; i < 120; i++)
            {
                Process xdo = Process.Start(new ProcessStartInfo("xdotool",
                    "search --onlyvisible --pid " + pid + " --name \"^" + title + "$\"") { UseShellExecute = false, RedirectStandardOutput = true });
                xdo.StandardOutput.ReadToEnd();
                xdo.WaitForExit();
                if (xdo.ExitCode == 0)
                {
                    return true;
                }
                Thread.Sleep(500);
            }
            return false;
        }
    }
}
