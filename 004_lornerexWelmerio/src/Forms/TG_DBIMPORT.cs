using System.Windows.Forms;
using lornerex.DBII;

namespace lornerex.Welmerio.Forms
{
    /// <summary>
    /// Shown when the database holds the demonstration data: OK goes on with that database
    /// (DBNew), Cancel leaves it as it is.
    /// </summary>
    public class TG_DBIMPORT : Form
    {
        public bbDB DBNew { get; private set; }

        public TG_DBIMPORT(bbDB database)
        {
            DBNew = database;
            Text = database.Server + ":" + database.DatabaseName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var buttons = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(10) };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
