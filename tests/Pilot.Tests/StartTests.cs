/*
 * Starts the built OBMENO-Pilot.exe under mono as a child process in a given folder and checks its
 * exit code and the Versions file it leaves there. The second test copies only the exe and its
 * DLLs into a fresh temp folder, so every other file of the build folder is missing at start.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Pilot.Tests
{
    /// <summary>The pilot's start switches, run through the built OBMENO-Pilot.exe itself.</summary>
    public class StartTests
    {
        private static readonly string Dir = Path.GetDirectoryName(typeof(StartTests).Assembly.Location);

        private static int Run(string exeDir, string args)
        {
            // The exe path is quoted so a folder with spaces stays one argument, and the working
            // folder is the exe's, where Versions is expected.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(exeDir, "OBMENO-Pilot.exe") + "\" " + args)
            { UseShellExecute = false, WorkingDirectory = exeDir, RedirectStandardError = true, RedirectStandardOutput = true };
            using (var p = Process.Start(psi))
            {
                // Both redirected streams are read to the end so the child never stalls on a full
                // pipe before the wait.
                p.StandardOutput.ReadToEnd(); p.StandardError.ReadToEnd();
                // A hung start fails after 60 seconds instead of blocking the run.
                Assert.True(p.WaitForExit(60000));
                return p.ExitCode;
            }
        }

        [Fact]
        public void Version_switch_writes_the_versions_file_and_exits()
        {
            string versions = Path.Combine(Dir, "Versions");
            // Deleting first makes the later read prove that this run wrote the file; File.Delete
            // does nothing when it is absent.
            File.Delete(versions);
            Assert.Equal(0, Run(Dir, "-v"));
            string text = File.ReadAllText(versions);
            Assert.Contains("--- Libraries used ---", text);
        }

        [Fact]
        public void Start_without_log4net_configuration_fails_before_any_window()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pilot_nolog_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // Only *.dll files and the exe are copied, so any configuration file next to them
            // stays behind.
            foreach (string f in Directory.GetFiles(Dir, "*.dll")) File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            File.Copy(Path.Combine(Dir, "OBMENO-Pilot.exe"), Path.Combine(dir, "OBMENO-Pilot.exe"));
            Assert.NotEqual(0, Run(dir, "-v"));
            Assert.False(File.Exists(Path.Combine(dir, "Versions")));
            Directory.Delete(dir, true);
        }
    }
}
