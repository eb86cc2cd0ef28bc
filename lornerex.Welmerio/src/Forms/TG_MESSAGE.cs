/*
 * Shows a modal message box with one or two buttons and returns the value of the button that was
 * pressed. The constructor lays out the text and the buttons and presets the result. Each button's
 * click handler stores its own value and closes the form. Show reads the stored value once
 * ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Forms
{
    /// <summary>
    /// Message box with a title, a text and one or two buttons; Show returns which button closed
    /// it (closing the window counts as the last button).
    /// </summary>
    public class TG_MESSAGE : Form
    {
        /// <summary>
        /// However many aliases are listed, there are only the two values 1 and 2, so comparing
        /// with any alias of a button gives the same answer.
        /// </summary>
        public enum TG_MESSAGE_RESULT
        {
            Button1 = 1,
            Button2 = 2,
            tgmr1 = Button1, tgIdYes = Button1, TR_OK = Button1, Yes = Button1, TG_YES = Button1, PRVNITLACITKO = Button1,
            UI1 = Button1, Ok = Button1, Ano = Button1, ANO = Button1,
            tgmr2 = Button2, tgIdNo = Button2, btn_2 = Button2, btn2 = Button2, BUTTON2 = Button2, TR_CANCEL = Button2,
            STORNO = Button2, Option2 = Button2
        }

        private TG_MESSAGE_RESULT result;

        private TG_MESSAGE(string title, string text, string button1, string button2)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            var layout = new TableLayoutPanel { ColumnCount = 1, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Dock = DockStyle.Fill };
            layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(600, 0), Margin = new Padding(0, 0, 0, 12) });
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, WrapContents = false, AutoSize = true, Anchor = AnchorStyles.Right };
            // This preset is what Show returns if the window closes without a button click.
            result = button2 == null ? TG_MESSAGE_RESULT.Button1 : TG_MESSAGE_RESULT.Button2;
            // The panel flows right to left, so adding button2 first places it at the right edge,
            // with button1 to its left.
            if (button2 != null)
                buttons.Controls.Add(Tlacitko(button2, TG_MESSAGE_RESULT.Button2));
            Button first = Tlacitko(button1, TG_MESSAGE_RESULT.Button1);
            buttons.Controls.Add(first);
            AcceptButton = first;
            layout.Controls.Add(buttons);
            Controls.Add(layout);
        }

        private Button Tlacitko(string text, TG_MESSAGE_RESULT value)
        {
            var b = new Button { Text = text, AutoSize = true, MinimumSize = new Size(80, 0) };
            // The value is stored before Close, so it is already set when ShowDialog returns in
            // Show.
            b.Click += (s, e) => { result = value; Close(); };
            return b;
        }

        public static TG_MESSAGE_RESULT Show(string title, string text, string button1, Form parent = null)
        {
            return Show(title, text, button1, null, parent);
        }

        public static TG_MESSAGE_RESULT Show(string title, string text, string button1, string button2, Form parent = null)
        {
            using (var frm = new TG_MESSAGE(title, text, button1, button2))
            {
                frm.ShowDialog(parent);
                return frm.result;
            }
        }
    }
}
