/*
 * Builds a fixed dialog around a MonthCalendar limited to one day, with OK and Cancel buttons
 * placed and sized from the calendar's bounds. Callers read the selection through Value after the
 * dialog returns.
 */
using System.Windows.Forms;

namespace lornerex.Libs.FastII
{
    /// <summary>
    /// Calendar picker of ctrlFastIIDatetime: Value is the calendar (SelectionStart is the
    /// chosen day); a double click or OK accepts.
    /// </summary>
    public class frmGetDate : Form
    {
        private readonly MonthCalendar calendar = new MonthCalendar { MaxSelectionCount = 1 };

        public MonthCalendar Value => calendar;

        public frmGetDate()
        {
            Text = "Datum";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            calendar.Location = new System.Drawing.Point(8, 8);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Storno", DialogResult = DialogResult.Cancel };
            Controls.Add(calendar);
            // The calendar must be placed before this line, because the button positions and
            // ClientSize are computed from its Bottom and Right.
            ok.Location = new System.Drawing.Point(8, calendar.Bottom + 8);
            cancel.Location = new System.Drawing.Point(ok.Right + 8, ok.Top);
            Controls.Add(ok);
            Controls.Add(cancel);
            // Enter and Escape act as OK and Cancel through AcceptButton and CancelButton.
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(calendar.Right + 8, ok.Bottom + 8);
            // A day chosen with the mouse sets DialogResult to OK, which closes the modal form as
            // if OK were pressed.
            calendar.DateSelected += (s, e) => { DialogResult = DialogResult.OK; };
        }
    }
}
