using System;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Forms
{
    /// <summary>
    /// Progress window of a long operation: Log shows it with a text and a position, Log2 a second
    /// line; with StornoEnable the user can ask to stop, which sets STORNO for the operation to
    /// check. Each call lets the window process its messages.
    /// </summary>
    public class TG_WAIT : Form
    {
        private readonly Label text1 = new Label { AutoSize = false, Dock = DockStyle.Top, Height = 36 };
        private readonly Label text2 = new Label { AutoSize = false, Dock = DockStyle.Top, Height = 20, Visible = false };
        private readonly ProgressBar progress = new ProgressBar { Dock = DockStyle.Top, Height = 18, Minimum = 0, Maximum = 100 };
        private readonly Button storno = new Button { Text = "Storno", Dock = DockStyle.Bottom, Visible = false };

        /// <summary>Set when the user has pressed Storno; StornoEnable clears it.</summary>
        public bool STORNO;

        public TG_WAIT()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ControlBox = false;
            TopMost = true;
            ClientSize = new Size(420, 110);
            Padding = new Padding(10);
            storno.Click += (s, e) => { STORNO = true; storno.Enabled = false; };
            Controls.Add(storno);
            Controls.Add(progress);
            Controls.Add(text2);
            Controls.Add(text1);
        }

        private void Ukaz()
        {
            if (!Visible)
                Show();
            Application.DoEvents();
        }

        public void StornoEnable()
        {
            STORNO = false;
            storno.Enabled = true;
            storno.Visible = true;
        }

        public void ProgressEnable() { progress.Visible = true; }

        public void ProgressDisable() { progress.Visible = false; }

        public void Log(string text)
        {
            text1.Text = text;
            Ukaz();
        }

        /// <summary>Position in percent (clamped to 0..100).</summary>
        public void Log(string text, double procent)
        {
            progress.Value = (int)Math.Max(0, Math.Min(100, procent));
            Log(text);
        }

        /// <summary>Position between min and max.</summary>
        public void Log(string text, double min, double max, double position)
        {
            Log(text, max > min ? (position - min) / (max - min) * 100 : 100);
        }

        public void Log(string text, DateTime min, DateTime max, DateTime position)
        {
            Log(text, 0, (max - min).TotalSeconds, (position - min).TotalSeconds);
        }

        public void Log2(string text)
        {
            text2.Text = text;
            text2.Visible = true;
            Ukaz();
        }

        public void Log2(string text, double procent)
        {
            progress.Value = (int)Math.Max(0, Math.Min(100, procent));
            Log2(text);
        }

        public void Log2Disable() { text2.Visible = false; }
    }
}
