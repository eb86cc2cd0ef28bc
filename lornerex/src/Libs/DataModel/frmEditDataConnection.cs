using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Libs.DataModel
{
    /// <summary>
    /// Designer dialog of UIDataConnectionEditor: edits the type, property and reference caption
    /// property of a bbDataConnection in a property grid.
    /// </summary>
    public class frmEditDataConnection : Form
    {
        private readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };

        public bbDataConnection Connection
        {
            get => grid.SelectedObject as bbDataConnection;
            set => grid.SelectedObject = value;
        }

        public frmEditDataConnection()
        {
            Text = "Data connection";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 240);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(grid);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
