/*
 * Runs InitDirFilesAfterInstall.exe under mono in a fresh temp folder per test, after
 * ScratchWithTemplate has laid out a template with one file in the product folder and one in
 * current/Baustelle. The tests judge the run by its exit code and the files left behind. A first
 * install copies the whole tree. An existing install prefixes symbol files with PS_ and restores
 * current without copying over the product folder. No argument gives exit code −1.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Util.Tests
{
    // 014 runs as its own process: its fixed C:\ paths are relative names under Mono, so each run
    // gets a scratch working folder holding the install template tree.
    public class InitDirFilesTests
    {
        const string Source = @"C:\Program Files\OBMENO\InstallDateien\obmeno-pilot-data";
        const string Dest = @"C:\obmeno-pilot-data";
        const string Symbols = @"C:\Program Files\OBMENO\OBMENO-Navi\SystemDrawings";

        static int Run(string workDir, string args)
        {
            // The exe is expected in the test assembly's own folder.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InitDirFilesAfterInstall.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                WorkingDirectory = workDir, UseShellExecute = false, RedirectStandardInput = true
            };
            using (var p = Process.Start(psi))
            {
                // Closing standard input at once makes any console read get end of input instead
                // of waiting.
                p.StandardInput.Close();
                // Waits up to 30 seconds before the exit code is read.
                p.WaitForExit(30000);
                return p.ExitCode;
            }
        }

        static string ScratchWithTemplate()
        {
            // A GUID in N format gives each test its own folder, so runs cannot see each other's
            // files.
            string dir = Path.Combine(Path.GetTempPath(), "initdir_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, Source, "OBMENO-Navi"));
            Directory.CreateDirectory(Path.Combine(dir, Source, "current", "Baustelle"));
            File.WriteAllText(Path.Combine(dir, Source, "OBMENO-Navi", "UserConfig.xml"), "<x/>");
            File.WriteAllText(Path.Combine(dir, Source, "current", "Baustelle", "site.txt"), "s");
            return dir;
        }

        [Fact]
        public void FirstInstallCopiesTheWholeTemplateTree()
        {
            string dir = ScratchWithTemplate();
            Assert.Equal(0, Run(dir, "OBMENO-Navi"));
            Assert.True(File.Exists(Path.Combine(dir, Dest, "OBMENO-Navi", "UserConfig.xml")));
            Assert.True(File.Exists(Path.Combine(dir, Dest, "current", "Baustelle", "site.txt")));
        }

        [Fact]
        public void ExistingInstallRenamesOldSymbolsOnceAndRestoresCurrent()
        {
            string dir = ScratchWithTemplate();
            Directory.CreateDirectory(Path.Combine(dir, Dest, "OBMENO-Navi"));
            Directory.CreateDirectory(Path.Combine(dir, Symbols));
            File.WriteAllText(Path.Combine(dir, Symbols, "greenRing.vdcl"), "g");
            File.WriteAllText(Path.Combine(dir, Symbols, "gulli.vdcl"), "u");

            Assert.Equal(0, Run(dir, "OBMENO-Navi"));
            // Both symbol files get the PS_ prefix, and gulli.vdcl no longer exists under its old
            // name.
            Assert.True(File.Exists(Path.Combine(dir, Symbols, "PS_greenRing.vdcl")));
            Assert.True(File.Exists(Path.Combine(dir, Symbols, "PS_gulli.vdcl")));
            Assert.False(File.Exists(Path.Combine(dir, Symbols, "gulli.vdcl")));
            Assert.True(File.Exists(Path.Combine(dir, Dest, "current", "Baustelle", "site.txt")));
            // The product folder existed: it is not copied over.
            Assert.False(File.Exists(Path.Combine(dir, Dest, "OBMENO-Navi", "UserConfig.xml")));
        }

        [Fact]
        public void NoArgumentExitsWithMinusOne()
        {
            string dir = ScratchWithTemplate();
            // The process reports −1 as 255, the exit status keeping only its low byte; the
            // destination must not have been created.
            Assert.Equal(255, Run(dir, ""));
            Assert.False(Directory.Exists(Path.Combine(dir, Dest)));
        }
    }
}
