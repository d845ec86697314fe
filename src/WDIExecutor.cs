/*
 * After the base commit succeeds, runs the bundled wdi-simple.exe from the RPIBOOT\redist folder
 * beside this assembly twice. The runs differ only in the -p argument, and the second starts only
 * after the first has exited.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;

namespace LimelightInstallerClasses
{
    [RunInstaller(true)]
    public partial class WDIExecutor : Installer
    {
        public WDIExecutor()
        {
            InitializeComponent();
        }

        public override void Commit(System.Collections.IDictionary savedState)
        {
            base.Commit(savedState);

            // Paths are built from the directory holding this assembly, so RPIBOOT must be
            // installed next to it.
            var rpibootFolder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "RPIBOOT");
            var redistFolder = Path.Combine(rpibootFolder, "redist");
            var wdi = Path.Combine(redistFolder, "wdi-simple.exe");

            // This changes the current directory for the whole installer process, and it stays
            // changed after Commit returns.
            Directory.SetCurrentDirectory(rpibootFolder);

            var processInfo = new ProcessStartInfo
            {
                Verb = "runas",
                UseShellExecute = false,
                WorkingDirectory = redistFolder,
                FileName = wdi,
                Arguments = "-v 0x0a5c -p 0x2763 -t 0",
            };
            var processInfo2 = new ProcessStartInfo
            {
                Verb = "runas",
                UseShellExecute = false,
                WorkingDirectory = redistFolder,
                FileName = wdi,
                Arguments = "-v 0x0a5c -p 0x2764 -t 0",
            };

            var process = new Process();
            var process2 = new Process();

            process.StartInfo = processInfo;
            process2.StartInfo = processInfo2;

            // If wdi-simple.exe is missing, Start throws and Commit fails before the second run.
            process.Start();
            process.WaitForExit();
            process.Dispose();
            process2.Start();
            process2.WaitForExit();
            process2.Dispose();
        }
    }
}
