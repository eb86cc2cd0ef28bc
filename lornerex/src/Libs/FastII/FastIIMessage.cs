/*
 * Builds a modal fixed-size dialog with the message text and up to three buttons, blocks until it
 * closes, and returns which button ended it. Buttons go into a right-to-left flow panel in reverse
 * order, so button1 ends up leftmost and button3 rightmost. The form's Tag carries the answer. It
 * starts as the highest-numbered button that has a caption, and a click replaces it. It is read
 * after ShowDialog returns and before the using block disposes the form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Libs.FastII
{
    /// <summary>
    /// Message box of the FastII forms with captions of its own buttons; Show returns which button
    /// closed it (closing the window counts as the last button).
    /// </summary>
    public static class FastIIMessage
    {
        public enum Result { Button1, Button2, Button3 }

        public static Result Show(string caption, string text, string button1, string button2 = null, string button3 = null)
        {
            string[] captions = { button1, button2, button3 };
            using (Form f = new Form())
            {
                f.Text = caption;
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.StartPosition = FormStartPosition.CenterParent;
                f.MinimizeBox = false;
                f.MaximizeBox = false;
                f.ShowInTaskbar = false;
                f.ClientSize = new Size(420, 130);
                Label l = new Label { Text = text, Dock = DockStyle.Top, Height = 80, Padding = new Padding(12), TextAlign = ContentAlignment.MiddleLeft };
                FlowLayoutPanel p = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(6) };
                Result last = Result.Button1;
                // Going from the last caption down skips null captions and keeps the highest shown
                // index in last. With captions "Yes", "No" and null, last becomes Button2, so
                // closing the window returns Button2.
                for (int i = captions.Length - 1; i >= 0; i--)
                {
                    if (captions[i] == null)
                        continue;
                    Result r = (Result)i;
                    if (r > last)
                        last = r;
                    Button b = new Button { Text = captions[i], AutoSize = true, Tag = r };
                    // Each handler reads the result from the clicked button's own Tag, not from
                    // the loop variable, so every button reports its own index.
                    b.Click += (s, e) => { f.Tag = ((Button)s).Tag; f.Close(); };
                    p.Controls.Add(b);
                }
                f.Controls.Add(l);
                f.Controls.Add(p);
                // If every caption is null, no button is added and last stays Button1, so only
                // closing the window ends the dialog.
                f.Tag = last;
                f.ShowDialog();
                return (Result)f.Tag;
            }
        }
    }
}
