using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BreezeInstaller.Stub
{
    /// <summary>
    /// The setup window: splash, scope choice (when offered), optional prerequisites, progress and
    /// the install button. ExitCode is 0 after an installation, 1 after a failure and 2 when the
    /// window closes without installing.
    /// </summary>
    internal sealed class InstallerForm : Form
    {
        private readonly InstallerConfig _config;
        private readonly bool _autoInstall;
        private readonly CheckBox _allUsers;
        private readonly List<KeyValuePair<CheckBox, Prerequisite>> _prerequisites = new List<KeyValuePair<CheckBox, Prerequisite>>();
        private readonly ProgressBar _progress;
        private readonly Label _status;
        private readonly Button _install;
        private readonly Button _cancel;
        private bool _busy;
        private bool _done;

        public int ExitCode { get; private set; } = Elevation.ExitCancelled;

        public InstallerForm(InstallerConfig config, Image splash, bool offerChoice, bool autoInstall)
        {
            _config = config;
            _autoInstall = autoInstall;

            Text = Texts.Get(T.WindowTitle, config.AppName);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(480, 10);
            int y = 0;

            if (splash != null)
            {
                int height = Math.Min(240, splash.Height * 480 / Math.Max(1, splash.Width));
                Controls.Add(new PictureBox { Image = splash, SizeMode = PictureBoxSizeMode.Zoom, Bounds = new Rectangle(0, 0, 480, height) });
                y = height;
            }

            y += 12;
            if (!string.IsNullOrWhiteSpace(config.Description))
            {
                var description = new Label { Text = config.Description, Bounds = new Rectangle(12, y, 456, 36) };
                Controls.Add(description);
                y += 40;
            }

            if (offerChoice)
            {
                _allUsers = new CheckBox { Text = Texts.Get(T.AllUsers), Checked = config.AllUsers, Bounds = new Rectangle(12, y, 456, 24) };
                _allUsers.CheckedChanged += (s, e) =>
                {
                    _config.SetScope(_allUsers.Checked);
                    UpdateInstallText();
                };
                Controls.Add(_allUsers);
                y += 28;
            }

            // Required prerequisites install anyway; only the optional pending ones are offered.
            foreach (Prerequisite pre in config.Prerequisites.Where(p => p.Pending && p.IsOptional))
            {
                var box = new CheckBox { Text = Texts.Get(T.AlsoInstall, pre.Name), Checked = pre.Selected, Bounds = new Rectangle(12, y, 456, 24) };
                _prerequisites.Add(new KeyValuePair<CheckBox, Prerequisite>(box, pre));
                Controls.Add(box);
                y += 28;
            }

            _progress = new ProgressBar { Bounds = new Rectangle(12, y, 456, 20), Minimum = 0, Maximum = 100 };
            _status = new Label { Bounds = new Rectangle(12, y + 24, 456, 20) };
            _install = new Button { Bounds = new Rectangle(12, y + 52, 300, 28) };
            _cancel = new Button { Text = Texts.Get(T.Cancel), Bounds = new Rectangle(368, y + 52, 100, 28) };
            _install.Click += (s, e) => OnInstallClick();
            _cancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { _progress, _status, _install, _cancel });
            ClientSize = new Size(480, y + 92);
            AcceptButton = _install;
            UpdateInstallText();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_autoInstall) StartInstall();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The installation cannot be left half done.
            if (_busy) e.Cancel = true;
            base.OnFormClosing(e);
        }

        private void UpdateInstallText()
        {
            _install.Text = _config.IsInstalled(_config.AllUsers)
                ? Texts.Get(T.Upgrade, _config.AppName, _config.Version)
                : Texts.Get(T.Install, _config.AppName, _config.Version);
        }

        private void OnInstallClick()
        {
            if (!_done)
            {
                StartInstall();
                return;
            }

            // After the installation the button starts the installed program.
            Process.Start(new ProcessStartInfo(_config.GetTargetExecutablePath()) { WorkingDirectory = _config.TargetFolder, UseShellExecute = true });
            Close();
        }

        private async void StartInstall()
        {
            if (_busy || _done) return;
            SetBusy(true);
            foreach (var item in _prerequisites) item.Value.Selected = item.Key.Checked;

            try
            {
                if (_config.AllUsers && !Elevation.IsElevated())
                {
                    // An all-users install reruns this setup elevated; the child installs by itself.
                    ExitCode = await RunElevatedAsync(Elevation.ArgAllUsers + " " + Elevation.ArgAutoInstall + Prerequisites.GetSkipArgument(_config));
                    if (ExitCode == Elevation.ExitOk) Finish();
                    else _status.Text = "";
                    return;
                }

                var engine = new InstallationEngine(_config);
                engine.ProgressChanged += p => _progress.Value = Math.Max(0, Math.Min(100, p));
                engine.StatusChanged += s => _status.Text = s;
                engine.FilesLockedPrompt += AskFilesLocked;
                engine.MsiRemovalPrompt += AskMsiRemoval;
                await engine.InstallAsync();

                List<string> failed = engine.FailedPrerequisites;
                // Not elevated, the engine installed no prerequisites: an elevated child does.
                List<Prerequisite> pending = _config.Prerequisites.Where(p => p.ShouldInstall).ToList();
                if (!Elevation.IsElevated() && pending.Count > 0)
                {
                    _status.Text = Texts.Get(T.WaitingForAdmin);
                    if (await RunElevatedAsync(Elevation.ArgPrerequisites + Prerequisites.GetSkipArgument(_config)) != Elevation.ExitOk)
                        failed.AddRange(pending.Select(p => p.Name));
                }

                if (failed.Count > 0)
                {
                    MessageBox.Show(this, Texts.Get(T.PrerequisiteFailed) + "\n" + string.Join("\n", failed) + "\n\n" + Texts.Get(T.PrerequisiteManual, _config.AppName),
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                ExitCode = Elevation.ExitOk;
                Finish();
            }
            catch (OperationCanceledException)
            {
                ExitCode = Elevation.ExitCancelled;
                _status.Text = "";
            }
            catch (Exception ex)
            {
                ExitCode = Elevation.ExitFailed;
                _status.Text = "";
                MessageBox.Show(this, Texts.Get(T.InstallFailed) + "\n" + ex.Message, Texts.Get(T.Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                SetBusy(false);
                // An automatic run ends with the installation, whatever its outcome.
                if (_autoInstall) Close();
            }
        }

        private void SetBusy(bool busy)
        {
            _busy = busy;
            _install.Enabled = !busy;
            _cancel.Enabled = !busy;
            if (_allUsers != null) _allUsers.Enabled = !busy && !_done;
            foreach (var item in _prerequisites) item.Key.Enabled = !busy && !_done;
        }

        private void Finish()
        {
            _done = true;
            _progress.Value = 100;
            _status.Text = Texts.Get(T.Completed);
            _install.Text = Texts.Get(T.Run, _config.AppName);
            _cancel.Text = Texts.Get(T.Exit);
        }

        private async Task<int> RunElevatedAsync(string arguments)
        {
            using (Process process = Elevation.StartSelfElevated(arguments))
            {
                if (process == null) return Elevation.ExitCancelled;
                _status.Text = Texts.Get(T.WaitingForAdmin);
                await Task.Run(() => process.WaitForExit());
                return process.ExitCode;
            }
        }

        private bool AskFilesLocked(List<string> files)
        {
            string list = string.Join("\n", files.Take(10));
            if (files.Count > 10) list += "\n" + Texts.Get(T.AndMore, files.Count - 10);
            return MessageBox.Show(this, Texts.Get(T.FilesInUse) + "\n" + list + "\n\n" + Texts.Get(T.CloseAndRetry, _config.AppName),
                Texts.Get(T.FilesInUseTitle), MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry;
        }

        private bool AskMsiRemoval(string names)
        {
            return MessageBox.Show(this, Texts.Get(T.PreviousFound) + "\n" + names + "\n\n" + Texts.Get(T.PreviousRemove, _config.AppName, _config.Version),
                Texts.Get(T.PreviousTitle), MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK;
        }
    }
}
