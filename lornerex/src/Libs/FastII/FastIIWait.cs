using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Libs.FastII
{
    /// <summary>
    /// Small top-most window with a message and an optional progress bar, shown while a longer
    /// operation runs on the UI thread. Log(text, min) shows the text only; Log(text, min, max,
    /// position) also shows the progress. Hide closes it.
    /// </summary>
    public class FastIIWait
    {
        private Form form;
        private Label label;
        private ProgressBar progress;

        private void Create()
        {
            if (form != null && !form.IsDisposed)
                return;
            form = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                TopMost = true,
                ControlBox = false,
                ClientSize = new Size(360, 64),
            };
            label = new Label { Dock = DockStyle.Top, Height = 32, TextAlign = ContentAlignment.MiddleCenter };
            progress = new ProgressBar { Dock = DockStyle.Bottom, Height = 20 };
            form.Controls.Add(label);
            form.Controls.Add(progress);
        }

        public void Log(string text, int min, int max = 0, int position = 0)
        {
            Create();
            label.Text = text;
            progress.Visible = max > min;
            if (max > min)
            {
                progress.Minimum = min;
                progress.Maximum = max;
                progress.Value = System.Math.Max(min, System.Math.Min(max, position));
            }
            if (!form.Visible)
                form.Show();
            form.Refresh();
            Application.DoEvents();
        }

        public void Hide()
        {
            if (form != null && !form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
            form = null;
        }
    }
}
