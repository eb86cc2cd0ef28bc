using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Checks an exported inspection XML file (r996KEUNew, r1055KEUsw, r1069KEUsw open it after an
    /// export, or with an empty name to pick a file): the file must parse, and it is validated
    /// against the XSD files the user adds. The first commit holds no form of this name; this is the
    /// plainest working one (code only, no resources).
    /// </summary>
    public class frmSAWO : Form
    {
        readonly TextBox txtFile = new TextBox();
        readonly Button btnFile = new Button();
        readonly Button btnValidate = new Button();
        readonly Button btnClose = new Button();
        readonly TextBox txtLog = new TextBox();
        readonly StringBuilder log = new StringBuilder();
        bool passed;

        /// <summary>An empty fileName opens the form without a file.</summary>
        public frmSAWO(string fileName)
        {
            Text = "SAWO";
            ClientSize = new Size(560, 320);
            StartPosition = FormStartPosition.CenterParent;
            txtFile.SetBounds(8, 8, 460, 22);
            txtFile.Text = fileName ?? string.Empty;
            btnFile.SetBounds(474, 7, 78, 24);
            btnFile.Text = "XML";
            btnFile.Click += (s, e) => PickFile();
            btnValidate.SetBounds(8, 286, 100, 26);
            btnValidate.Text = "XSD";
            btnValidate.Click += (s, e) => Validate(txtFile.Text);
            btnClose.SetBounds(452, 286, 100, 26);
            btnClose.Text = "OK";
            btnClose.DialogResult = DialogResult.OK;
            txtLog.SetBounds(8, 38, 544, 240);
            txtLog.Multiline = true;
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Both;
            Controls.AddRange(new Control[] { txtFile, btnFile, btnValidate, btnClose, txtLog });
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

        /// <summary>
        /// Loads the file (external references are not resolved), asks for the schema files and
        /// validates; every warning or error is logged and marks the file as failed.
        /// </summary>
        void Validate(string fileName)
        {
            log.Clear();
            passed = true;
            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(fileName);
                document.Schemas.ValidationEventHandler += OnValidation;
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Multiselect = true;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        foreach (string schema in dialog.FileNames)
                        {
                            document.Schemas.Add(null, schema);
                            log.AppendLine(Path.GetFileName(schema));
                        }
                    }
                }
                if (document.Schemas.Count > 0)
                {
                    document.Validate(OnValidation);
                }
            }
            catch (System.Exception ex)
            {
                log.AppendLine(ex.Message);
                passed = false;
            }
            log.AppendLine(passed ? "OK" : "!");
            txtLog.Text = log.ToString();
        }

        void OnValidation(object sender, ValidationEventArgs e)
        {
            log.AppendLine(e.Message);
            passed = false;
        }
    }
}
