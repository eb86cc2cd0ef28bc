/*
 * Shows a borderless, light-colored popup with a short help text next to the mouse cursor. It
 * closes when the user clicks the text or the cursor leaves the label or the window. One
 * constructor looks the text up from a key through GetText, which maps keys to localized strings
 * in r000HLPLNG; the other shows a caller-supplied text as is. Both call Init first, then place
 * the window relative to the current cursor, clamped to the desktop's top-left edge. FormReal and
 * FormHelpReSize offer two ways to fit the window to the label's text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public class frmReportHelp : Form
    {
        private IContainer components = null;
        private Label bbLblHelp;
        /// <summary>
        /// Looks up the text for kod through GetText; an unknown key leaves the label empty.
        /// Placement uses the window size from the resources applied in Init, so Init must run
        /// before the position is computed.
        /// </summary>
        public frmReportHelp(string kod)
        {
            this.Init();
            this.bbLblHelp.Text = this.GetText(kod);
            this.Focus();
            // Example: with a window 200 pixels wide and the cursor at x = 150, left = 150 - 200 +
            // 20 = -30, which is clamped to 0. When no clamp applies, the cursor lands inside the
            // window at nine tenths of its width and four fifths of its height. The window
            // therefore opens under the cursor, not beside it.
            var left = Control.MousePosition.X - this.Size.Width + (this.Size.Width / 10);
            var top = Control.MousePosition.Y - this.Size.Height + (this.Size.Height / 5);
            if (left < 0)
                left = 0;
            if (top < 0)
                top = 0;
            this.SetDesktopLocation(left, top);
        }
        /// <summary>
        /// Shows text directly. onlytext only selects this overload; its value is not read.
        /// </summary>
        public frmReportHelp(string text, bool onlytext)
        {
            this.Init();
            this.bbLblHelp.Text = text;
            this.Focus();
            // Same placement rule as the key-based constructor: cursor near the lower right inside
            // the window, with negative coordinates clamped to 0.
            var left = Control.MousePosition.X - this.Size.Width + (this.Size.Width / 10);
            var top = Control.MousePosition.Y - this.Size.Height + (this.Size.Height / 5);
            if (left < 0)
                left = 0;
            if (top < 0)
                top = 0;
            this.SetDesktopLocation(left, top);
        }
        /// <summary>
        /// Resolves a key to help text by checking its length first, then one character at a fixed
        /// index for that length, instead of comparing whole strings. Example: a key of length 7
        /// whose character at index 4 is 'N' returns r100NMC. Any other string with the same length
        /// and the same character at that index gets the same text. A key that matches no branch,
        /// or null, gives an empty string.
        /// </summary>
        private string GetText(string filename)
        {
            if (filename == null)
                return string.Empty;
            // Each inner switch reads an index below the length chosen by its outer case, so the
            // indexing stays inside the string.
            switch (filename.Length)
            {
                case 4:
                    switch (filename[0])
                    {
                        case 'd':
                            return r000HLPLNG.strduty;
                        case 'u':
                            return r000HLPLNG.strformatdat;
                    }
                    break;
                // For six-character keys only the second character decides.
                case 6:
                    switch (filename[1])
                    {
                        case '1':
                            return r000HLPLNG.r100to;
                        case '9':
                            return r000HLPLNG.r9757a;
                    }
                    break;
                case 7:
                    switch (filename[4])
                    {
                        case 'D':
                            return r000HLPLNG.r100DVL;
                        case 'N':
                            return r000HLPLNG.r100NMC;
                        case 'O':
                            return r000HLPLNG.r100OUT;
                        case 'P':
                            return r000HLPLNG.r100PRA;
                        case 'S':
                            return r000HLPLNG.r100SLU;
                        case 'V':
                            return r000HLPLNG.r100VLN;
                        case 'd':
                            return r000HLPLNG.strworkday;
                    }
                    break;
                // Eight-character keys are told apart by their fourth character; several keys may
                // share it, and the first listed case wins only by character, not by full name.
                case 8:
                    switch (filename[3])
                    {
                        case '0':
                            return r000HLPLNG.r100user;
                        case '3':
                            return r000HLPLNG.r923sort;
                        case '4':
                            return r000HLPLNG.r924bail;
                        case '6':
                            return r000HLPLNG.t906sort;
                        case 'c':
                            return r000HLPLNG.carclass;
                        case 'x':
                            return r000HLPLNG.r9xxuser;
                    }
                    break;
                case 10:
                    switch (filename[6])
                    {
                        case 'c':
                            return r000HLPLNG.r100nocity;
                        case 'i':
                            return r000HLPLNG.r100driver;
                        case 'p':
                            return r000HLPLNG.r9XXhelpcar;
                        case 's':
                            return r000HLPLNG.r100nosave;
                    }
                    break;
                case 11:
                    switch (filename[8])
                    {
                        case 'e':
                            return r000HLPLNG.strstatecheck;
                        case 'f':
                            return r000HLPLNG.r100firmfax;
                        case 'g':
                            return r000HLPLNG.r100noright;
                        case 'i':
                            return r000HLPLNG.r968firmico;
                    }
                    break;
                case 12:
                    switch (filename[8])
                    {
                        case 'd':
                            return r000HLPLNG.r100firmdate;
                        case 'l':
                            return r000HLPLNG.r100noselect;
                        case 'm':
                            return r000HLPLNG.r100firmmail;
                        case 'n':
                            return r000HLPLNG.r100firmname;
                    }
                    break;
                case 13:
                    switch (filename[9])
                    {
                        case 'h':
                            return r000HLPLNG.r100firmphone;
                        case 'l':
                            return r000HLPLNG.r100firmplace;
                        case 'r':
                            return r000HLPLNG.r100driverpas;
                        case 't':
                            return r000HLPLNG.r9xxuserposition;
                    }
                    break;
                case 14:
                    switch (filename[5])
                    {
                        case 'a':
                            return r000HLPLNG.r9xxtachograph;
                        case 'r':
                            return r000HLPLNG.r100driverdate;
                        case 't':
                            return r000HLPLNG.r9xxstatecheck;
                        case 'y':
                            return r000HLPLNG.r9xxtypsilnice;
                    }
                    break;
                case 15:
                    switch (filename[4])
                    {
                        case 'd':
                            return r000HLPLNG.r100driverplace;
                        case 'f':
                            return r000HLPLNG.r100firmaddress;
                    }
                    break;
                // Lengths 16, 17 and 23 compare the whole key with a fixed string instead of
                // testing one character.
                case 16:
                    if (filename == "eDriverPosition")
                        return r000HLPLNG.r100userposition;
                    break;
                case 17:
                    if (filename == "bbIcoDocumentattr")
                        return "©" + Environment.NewLine + "Napsal : Jan Novák" + Environment.NewLine + "Získáte na : http://www.vendor.example/";
                    break;
                case 18:
                    switch (filename[10])
                    {
                        case 'b':
                            return r000HLPLNG.r100driverbirthday;
                        case 'j':
                            return r000HLPLNG.r100driverjobstart;
                        case 'p':
                            return r000HLPLNG.r9xxdriverpassport;
                    }
                    break;
                case 19:
                    switch (filename[17])
                    {
                        case 'c':
                            return r000HLPLNG.r925trafficofficecs;
                        case 'd':
                            return r000HLPLNG.r925trafficofficede;
                    }
                    break;
                case 23:
                    if (filename == "Checked")
                        return r000HLPLNG.r9757;
                    break;
            }
            // Characters that no case matches leave the inner switches through break and end up at
            // this empty result.
            return string.Empty;
        }
        /// <summary>
        /// Fits the window to the label's current size plus 6 pixels in each dimension.
        /// </summary>
        private void FormReal()
        {
            this.Height = this.bbLblHelp.Size.Height + 6;
            this.Width = this.bbLblHelp.Size.Width + 6;
        }
        /// <summary>
        /// Sizes the window to the measured extent of the label text in the label's font, rounded
        /// by Convert.ToInt32. Unlike FormReal, it adds no margin.
        /// </summary>
        private void FormHelpReSize()
        {
            var size = this.bbLblHelp.CreateGraphics().MeasureString(this.bbLblHelp.Text, this.bbLblHelp.Font);
            this.Width = Convert.ToInt32(size.Width);
            Convert.ToInt32(size.Height);
            this.Height = Convert.ToInt32(size.Height);
        }
        /// <summary>
        /// Each of these three handlers sets DialogResult to OK, which closes the window when it
        /// was opened with ShowDialog.
        /// </summary>
        private void frmInfoHelp_MouseLeave(object sender, EventArgs e) => this.DialogResult = DialogResult.OK;
        private void bbLblHelp_Click(object sender, EventArgs e) => this.DialogResult = DialogResult.OK;
        private void bbLblHelp_MouseLeave(object sender, EventArgs e) => this.DialogResult = DialogResult.OK;
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the single label and wires the click and mouse-leave handlers that close the
        /// popup.
        /// </summary>
        private void Init()
        {
            var componentResourceManager = new ComponentResourceManager(typeof(frmReportHelp));
            this.bbLblHelp = new Label();
            this.SuspendLayout();
            componentResourceManager.ApplyResources(this.bbLblHelp, "bbLblHelp");
            this.bbLblHelp.BackColor = Color.Honeydew;
            this.bbLblHelp.Name = "bbLblHelp";
            this.bbLblHelp.Click += new EventHandler(this.bbLblHelp_Click);
            this.bbLblHelp.MouseLeave += new EventHandler(this.bbLblHelp_MouseLeave);
            // Scaling is turned off so the size from the resources stays fixed; the constructors
            // compute the position from that size.
            this.AutoScaleMode = AutoScaleMode.None;
            componentResourceManager.ApplyResources(this, "$this");
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.Controls.Add(this.bbLblHelp);
            // No border or title bar, so the popup offers no close box and relies on the click and
            // mouse-leave handlers.
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmInfoHelp";
            // Leaving the window itself also closes it, not only leaving the label.
            this.MouseLeave += new EventHandler(this.frmInfoHelp_MouseLeave);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
