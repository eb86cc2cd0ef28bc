using System;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;

namespace lornerex.Welmerio.Forms
{
    /// <summary>
    /// Runs a background task while the dialog is shown, with the task's last message; Storno asks
    /// the task to stop. The dialog closes when the task ends; a failure is shown first.
    /// </summary>
    public class TG_WAITII : Form
    {
        private readonly bbBackgroundTask_ths task;
        private readonly Label text = new Label { AutoSize = false, Dock = DockStyle.Fill };
        private readonly Button storno = new Button { Text = "Storno", Dock = DockStyle.Bottom };
        private bbAppLogUIListener listener;

        public TG_WAITII(bbBackgroundTask_ths task)
        {
            this.task = task;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ClientSize = new Size(420, 110);
            Padding = new Padding(10);
            storno.Click += (s, e) => { task.Cancel(); storno.Enabled = false; };
            Controls.Add(text);
            Controls.Add(storno);
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            listener = new bbAppLogUIListener(m => text.Text = m.Message);
            listener.Filter.SetSource(task.Progress);
            try
            {
                await task.RunAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Close();
        }
    }
}
