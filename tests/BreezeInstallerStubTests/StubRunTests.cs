/*
 * Runs packaged stubs end to end as child mono processes, each with HOME, the Program Files
 * variable and MONO_PATH pointed into a fresh temporary home per test. The tests build packages
 * with Package.Write and run them with command-line switches. Files, the folder layout and mono's
 * file-backed registry under that home are then checked. The no-package test instead calls
 * Program.Main in-process on an STA thread and closes its message box with a timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BreezeInstaller.Stub;
using Xunit;

namespace WELMERIO.Tests.BreezeInstallerStubTests
{
    /// <summary>Install, uninstall, prerequisites and no package through Program.Main: the packaged stub runs as a child mono process with its own HOME.</summary>
    public class StubRunTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance, because xunit creates a new instance for each test.
        /// </summary>
        readonly string _home = Path.Combine(Path.GetTempPath(), "p001-" + Guid.NewGuid().ToString("N"));

        public StubRunTests() => Directory.CreateDirectory(_home);

        public void Dispose()
        {
            // Clean-up errors are swallowed, so a file still held open cannot fail a test that
            // passed.
            try { Directory.Delete(_home, true); } catch { }
        }

        /// <summary>
        /// The user-scope folder expected under the redirected HOME, built from Publisher "Pub" and
        /// AppName "App".
        /// </summary>
        string AppFolder => Path.Combine(_home, ".local", "share", "Programs", "Pub", "App");

        string MakePackage(params Prerequisite[] prerequisites)
        {
            string exe = Path.Combine(_home, "setup.exe");
            var files = new Dictionary<string, byte[]> { ["App.exe"] = new byte[] { 1 }, ["data/settings.ini"] = Encoding.UTF8.GetBytes("[x]") };
            // The marker exe is added only when prerequisites are given, under the same File name
            // the tests use.
            if (prerequisites.Length > 0) files["#prerequisites#/vc_redist.exe"] = Package.MarkerExe(_home);
            var config = new InstallerConfig { AppName = "App", ProductId = "P001Test", Version = "2.0", Publisher = "Pub", ExecutableName = "App.exe", DesktopShortcut = false };
            config.Prerequisites.AddRange(prerequisites);
            Package.Write(exe, config, files);
            return exe;
        }

        int Run(string exe, string args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, WorkingDirectory = _home };
            // HOME points the stub's user folders and mono's registry into the temporary home.
            psi.EnvironmentVariables["HOME"] = _home;
            // Program Files is redirected too, so the prerequisite test can check that nothing is
            // left there.
            psi.EnvironmentVariables["ProgramW6432"] = Path.Combine(_home, "pf");
            // The stub's own output folder holds the package versions its binding redirects name.
            psi.EnvironmentVariables["MONO_PATH"] = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Package.StubExe), "..", "..", "..", "..", "BreezeInstaller.Stub", "bin", "Debug", "net48"));
            using (var p = Process.Start(psi))
            {
                // A child that hangs is killed after 60 seconds, and the switches appear in the
                // timeout message.
                if (!p.WaitForExit(60000)) { p.Kill(); throw new TimeoutException(args); }
                return p.ExitCode;
            }
        }

        [Fact]
        public void AutoInstall_PutsPayloadInUserFolder_AndWritesUninstallerWithoutPayload()
        {
            string setup = MakePackage();
            Assert.Equal(0, Run(setup, "--autoinstall"));
            Assert.Equal("[x]", File.ReadAllText(Path.Combine(AppFolder, "data", "settings.ini")));
            Assert.True(File.Exists(Path.Combine(AppFolder, "App.exe")));
            long uninstaller = new FileInfo(Path.Combine(AppFolder, "uninstall.exe")).Length;
            // The uninstaller is expected to be smaller than the setup, since it carries no
            // payload, but larger than the bare stub, so it holds data beyond the stub.
            Assert.True(uninstaller < new FileInfo(setup).Length && uninstaller > new FileInfo(Package.StubExe).Length);
        }

        [Fact]
        public void InstalledUninstaller_RemovesFolderPublisherAndRegistration()
        {
            Assert.Equal(0, Run(MakePackage(), "--autoinstall"));
            // The uninstaller is run from a copy outside the app folder, because it removes that
            // folder.
            string copy = Path.Combine(_home, "uninstall.exe");
            File.Copy(Path.Combine(AppFolder, "uninstall.exe"), copy);
            Assert.Equal(0, Run(copy, "--noconfirm"));
            // The parent of AppFolder is the Pub folder, which must go as well once it is empty.
            Assert.False(Directory.Exists(Path.GetDirectoryName(AppFolder)));
            // Mono stores registry keys as lower-cased folders under .mono/registry, which is
            // where the P001Test product key lands.
            Assert.False(Directory.Exists(Path.Combine(_home, ".mono", "registry", "CurrentUser", "software", "microsoft", "windows", "currentversion", "uninstall", "p001test")));
        }

        [Fact]
        public void Prerequisites_RunsPendingInstallerFromPayload_ThenCleansUp()
        {
            string marker = Path.Combine(_home, "runtime.txt");
            // The marker does not exist yet, so the detect rule finds the prerequisite missing and
            // its installer must run.
            string setup = MakePackage(new Prerequisite { Name = "Runtime", File = "vc_redist.exe", Arguments = "\"" + marker + "\"", Detect = { "file:" + marker } });
            Assert.Equal(0, Run(setup, "--prerequisites"));
            Assert.Equal("installed", File.ReadAllText(marker));
            // No pf folder may be left behind after the prerequisite has run.
            Assert.False(Directory.Exists(Path.Combine(_home, "pf")));
        }

        [Fact]
        public void NoPackage_ShowsMessage_AndReturns1()
        {
            // The test runner's own exe carries no package; the timer answers the message box.
            int code = -1;
            var captions = new List<string>();
            // WinForms needs an STA thread, so Main runs on this one instead of the test thread.
            var thread = new Thread(() =>
            {
                // A WinForms timer ticks on this thread's message loop, which keeps running while
                // the message box is shown.
                var timer = new System.Windows.Forms.Timer { Interval = 500 };
                timer.Tick += (s, e) =>
                {
                    // OpenForms is copied first because closing a form removes it from that
                    // collection during the loop.
                    foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>())) { captions.Add(f.Text); f.Close(); }
                };
                timer.Start();
                // Main is non-public and static, so it is reached by reflection and called with no
                // arguments.
                MethodInfo main = typeof(PayloadReader).Assembly.GetType("BreezeInstaller.Stub.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                code = (int)main.Invoke(null, null);
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The join waits at most 30 seconds for the message box to be closed and Main to
            // return.
            Assert.True(thread.Join(30000));
            Assert.Equal(1, code);
            Assert.Contains("Breeze Installer", captions);
        }
    }
}
