using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

namespace NekoDoc.Tests
{
    public class StartTests
    {
        // The test runner loads shadow copies, so the output folder is the domain's base folder.
        private static readonly string Output = AppDomain.CurrentDomain.BaseDirectory;

        [Fact]
        public void StartWritesTheDefaultSettingsOpensTheLogAndShowsTheProductAndVersion()
        {
            // The main window as Program.Main builds it: its resources, the settings and its title.
            // (It also keeps this process connected to the X server, which would otherwise reset
            // when the program below is ended as its last client.)
            Neko.UseConfig();
            string version = typeof(MainForm).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            using (MainForm form = new MainForm())
            {
                Assert.Equal("NekoDoc " + version, form.Text);
                Assert.NotNull(form.Icon);
            }

            // Program.Main in a process of its own, started in a copy of the output folder.
            string dir = Path.Combine(Path.GetTempPath(), "nekodoc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The program and its libraries only: no settings or log of an earlier start.
            foreach (string file in Directory.GetFiles(Output).Where(f => f.EndsWith(".exe") || f.EndsWith(".dll")))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            ProcessStartInfo start = new ProcessStartInfo("mono", "NekoDoc.exe") { WorkingDirectory = dir, UseShellExecute = false };
            using (Process nekodoc = Process.Start(start))
            {
                Stopwatch watch = Stopwatch.StartNew();
                while (!File.Exists(Path.Combine(dir, "NekoDoc.exe.log")))
                {
                    Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60) && !nekodoc.HasExited, "NekoDoc did not start");
                    Thread.Sleep(100);
                }
                nekodoc.Kill();
                nekodoc.WaitForExit();
            }
            Assert.Equal(dir, Neko.Saved(dir, "LoadFolder"));
            Assert.Equal(dir, Neko.Saved(dir, "ExportFolder"));
            Assert.Equal("[[", Neko.Saved(dir, "KeyOpen"));
            Assert.Equal("]]", Neko.Saved(dir, "KeyClose"));
            Assert.Equal("True", Neko.Saved(dir, "readAllSheets"));
        }

        [Fact]
        public void HelpFileIsBesideTheProgram()
        {
            byte[] head = new byte[4];
            using (FileStream help = File.OpenRead(Path.Combine(Output, "help.chm")))
            {
                help.Read(head, 0, 4);
            }
            Assert.Equal("ITSF", Encoding.ASCII.GetString(head));
        }
    }
}
