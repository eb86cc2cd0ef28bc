using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Checks an exported inspection XML file (r996KEUNew, r1055KEUsw, r1069KEUsw open it after an
    /// export, or with an empty name to pick a file) through CodeListXml.ValidateXmlFile: the file
    /// must parse and is validated against the XSD files the user adds. The first commit holds no
    /// form of this name; this is the plainest working one (code only, no resources).
    /// </summary>
    public class frmSAWO : Form
    {
        readonly TextBox txtFile = new TextBox();
        readonly Button btnFile = new Button();
        readonly Button btnValidate = new Button();
        readonly Button btnClose = new Button();

        /// <summary>An empty fileName opens the form without a file.</summary>
        public frmSAWO(string fileName)
        {
            Text = "SAWO";
            ClientSize = new Size(560, 72);
            StartPosition = FormStartPosition.CenterParent;
            txtFile.SetBounds(8, 8, 460, 22);
            txtFile.Text = fileName ?? string.Empty;
            btnFile.SetBounds(474, 7, 78, 24);
            btnFile.Text = "XML";
            btnFile.Click += (s, e) => PickFile();
            btnValidate.SetBounds(8, 40, 100, 26);
            btnValidate.Text = "XSD";
            btnValidate.Click += (s, e) => Extensions.CodeListXml.ValidateXmlFile(txtFile.Text);
            btnClose.SetBounds(452, 40, 100, 26);
            btnClose.Text = "OK";
            btnClose.DialogResult = DialogResult.OK;
            Controls.AddRange(new Control[] { txtFile, btnFile, btnValidate, btnClose });
            AcceptButton = btnClose;
        }

        void PickFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.FileName = txtFile.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtFile.Text = dialog.FileName;
                }
            }
        }
    }
}
