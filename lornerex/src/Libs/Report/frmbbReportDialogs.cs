using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Libs.Report
{
    /// <summary>
    /// Report designer: edits a text style (its name, font and the rest of its properties) in a
    /// property grid; OK keeps the changes made.
    /// </summary>
    public class frmbbReportStyle : Form
    {
        public frmbbReportStyle(bbReportStyle style)
        {
            Text = "Style";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 480);
            PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = style };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Storno", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }

    /// <summary>
    /// Report designer: renames an image; ePuvodni shows the old name, eNovy takes the new one.
    /// </summary>
    public class frmbbReportRename : Form
    {
        public TextBox ePuvodni = new TextBox { ReadOnly = true, Left = 8, Top = 8, Width = 300 };
        public TextBox eNovy = new TextBox { Left = 8, Top = 40, Width = 300 };

        public frmbbReportRename()
        {
            Text = "Přejmenovat";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 152, Top = 72 };
            Button cancel = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Left = 233, Top = 72 };
            Controls.AddRange(new Control[] { ePuvodni, eNovy, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(316, 104);
        }
    }
}
