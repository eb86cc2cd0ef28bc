/*
 * Entry point that runs either the installer or the uninstaller, chosen by
 * PayloadReader.IsUninstallMode. The installer path reads the embedded config, detects
 * prerequisites and applies any --skipprereq choices. It then either installs prerequisites alone
 * under --prerequisites or opens InstallerForm with a scope. The uninstaller path asks for
 * confirmation unless --noconfirm is given. For machine scope it either runs UninstallEngine when
 * elevated or relaunches itself elevated and reports that child's result.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace BreezeInstaller.Stub
{
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (PayloadReader.IsUninstallMode())
            {
                return RunUninstaller();
            }
            else
            {
                return RunInstaller();
            }
        }

        private static int RunInstaller()
        {
            InstallerConfig config = PayloadReader.GetConfig();
            Image splashImage = PayloadReader.GetSplashImage();

            if (config == null)
            {
                MessageBox.Show("This is a Breeze Installer stub.\n\nIt should be used with BreezeInstaller.exe to create setup packages.\n\nNo installation data found.",
                    "Breeze Installer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // A stub without an embedded config only shows a notice and fails.
                return Elevation.ExitFailed;
            }

            Prerequisites.Detect(config);
            // Detect must run first, because ApplySkipArgument only clears Selected and
            // ShouldInstall combines both.
            Prerequisites.ApplySkipArgument(config);

            if (Elevation.HasArgument("--prerequisites"))
            {
                return RunPrerequisites(config);
            }

            // An elevated rerun or an existing install for all users keeps the machine scope.
            bool machineCopy = Elevation.HasArgument("--allusers") || config.IsInstalled(true);

            // Only then is the user offered the choice of scope.
            bool offerChoice = !machineCopy && config.ScopeIsChoice;

            // With no machine install and no --allusers, the scope follows GetDefaultAllUsers and
            // the choice may be offered; otherwise machine scope is forced and no choice is shown.
            config.SetScope(machineCopy || config.GetDefaultAllUsers());

            InstallerForm form = new InstallerForm(config, splashImage, offerChoice, Elevation.HasArgument("--autoinstall"));
            Application.Run(form);
            // The form's ExitCode is read once Application.Run returns after the form closes.
            return form.ExitCode;
        }

        private static int RunPrerequisites(InstallerConfig config)
        {
            bool ok = true;
            foreach (Prerequisite pre in config.Prerequisites)
            {
                // A failure does not stop the loop, so each item that should install gets a try,
                // and any failure makes the run return ExitFailed.
                if (pre.ShouldInstall && !Prerequisites.TryInstall(config, pre))
                {
                    ok = false;
                }
            }

            return ok ? Elevation.ExitOk : Elevation.ExitFailed;
        }

        private static int RunUninstaller()
        {
            InstallerConfig config = PayloadReader.GetConfig();
            if (config == null)
            {
                MessageBox.Show(Texts.Get(T.ErrNoConfig), Texts.Get(T.Error),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return Elevation.ExitFailed;
            }

            // System location uninstalls elevate themselves.
            bool allUsers = Elevation.HasArgument("--allusers") || IsMachineUninstall(config);
            // --noconfirm suppresses both the confirmation box and the result boxes.
            bool silent = Elevation.HasArgument("--noconfirm");

            if (!silent && MessageBox.Show(Texts.Get(T.UninstallConfirm, config.AppName),
                    Texts.Get(T.UninstallTitle), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return Elevation.ExitCancelled;
            }

            try
            {
                if (allUsers && !Elevation.IsElevated())
                {
                    // The elevated child receives --noconfirm, so only this process shows
                    // messages, and the child's exit code decides the outcome here.
                    int exitCode = RunElevatedUninstall();
                    if (exitCode == Elevation.ExitCancelled)
                    {
                        return Elevation.ExitCancelled;
                    }

                    if (exitCode != Elevation.ExitOk)
                    {
                        // Any exit code other than cancel or OK is raised as an error and shown by
                        // the catch below.
                        throw new InvalidOperationException(Texts.Get(T.ErrUninstallerNotFinished));
                    }
                }
                else
                {
                    // Reached when machine scope is not needed or the process is already elevated,
                    // as in the relaunched child.
                    new UninstallEngine(config, allUsers).Uninstall();
                }

                if (!silent)
                {
                    MessageBox.Show(Texts.Get(T.UninstallDone, config.AppName),
                        Texts.Get(T.CompleteTitle), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return Elevation.ExitOk;
            }
            catch (Exception ex)
            {
                if (!silent)
                {
                    MessageBox.Show(Texts.Get(T.UninstallFailed) + "\n" + ex.Message,
                        Texts.Get(T.Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return Elevation.ExitFailed;
            }
        }

        internal static int RunElevatedUninstall()
        {
            using (Process process = Elevation.StartSelfElevated("--uninstall --allusers --noconfirm"))
            {
                if (process == null)
                {
                    // A null process is treated like a declined prompt.
                    return Elevation.ExitCancelled;
                }

                process.WaitForExit();
                return process.ExitCode;
            }
        }

        private static bool IsMachineUninstall(InstallerConfig config)
        {
            string location = config.GetInstalledLocation(true);
            if (string.IsNullOrWhiteSpace(location))
            {
                return false;
            }

            try
            {
                // Running from the machine install's own folder means the machine copy is the one
                // being removed.
                if (SamePath(Path.GetDirectoryName(PayloadReader.GetCurrentExePath()) ?? "", location))
                {
                    return true;
                }
            }
            catch
            {
            }

            // Otherwise machine scope is chosen only when no per-user install exists.
            return !config.IsInstalled(false);
        }

        private static bool SamePath(string a, string b)
        {
            // Both paths are made full, stripped of trailing separators and compared ignoring
            // case, so "C:\App\" and "c:\app" match.
            return string.Equals(Path.GetFullPath(a).TrimEnd(Path.DirectorySeparatorChar),
                Path.GetFullPath(b).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);
        }
    }
}
