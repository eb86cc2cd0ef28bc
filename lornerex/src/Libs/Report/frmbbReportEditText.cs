/*
 * A dialog for editing a block of text in a resizable rich text box; callers read the result
 * through TEXT, and the OK and Cancel buttons, also bound to Enter and Escape, close it with the
 * matching dialog result.
 */
using System.Windows.Forms;

using lornerex.App;

namespace lornerex.Libs.Report {
    public class frmbbReportEditText : Form {
        private System.ComponentModel.IContainer components;
        private RichTextBox richTextBox;
        private Button btnCancel;
        private Button btnOk;

        public frmbbReportEditText(bbLng lng) {
            this.InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }

        public frmbbReportEditText(string Text) {
            this.InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
            this.richTextBox.Text = Text;
        }

        public frmbbReportEditText(string Caption, string Text) {
            this.InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
            // Assigned after localization, so the given caption replaces any title localization
            // set.
            this.Text = Caption;
            this.richTextBox.Text = Text;
        }

        /// <summary>
        /// Reflects the box's current contents, including edits made before Cancel.
        /// </summary>
        public string TEXT => this.richTextBox.Text;

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Anchors make the text box grow with the form while both buttons stay at the bottom
        /// right.
        /// </summary>
        private void InitializeComponent() {
            this.richTextBox = new RichTextBox();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.SuspendLayout();

            this.richTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left | AnchorStyles.Right;
            this.richTextBox.Location = new System.Drawing.Point(18, 18);
            this.richTextBox.Margin = new Padding(4, 5, 4, 5);
            this.richTextBox.Name = d.dp.퀛퀶();
            this.richTextBox.Size = new System.Drawing.Size(672, 410);
            this.richTextBox.TabIndex = 0;
            this.richTextBox.Text = d.dp.퀣();

            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(392, 440);
            this.btnCancel.Margin = new Padding(4, 5, 4, 5);
            this.btnCancel.Name = d.dp.큜큟();
            this.btnCancel.Size = new System.Drawing.Size(146, 35);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = d.dp.퀦퀦();
            this.btnCancel.UseVisualStyleBackColor = true;

            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(546, 440);
            this.btnOk.Margin = new Padding(4, 5, 4, 5);
            this.btnOk.Name = d.dp.큏퀋();
            this.btnOk.Size = new System.Drawing.Size(146, 35);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = d.dp.큤퀽();
            this.btnOk.UseVisualStyleBackColor = true;

            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(710, 494);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.richTextBox);
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = d.dp.큏퀃();
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = d.dp.큏큗();
            this.ResumeLayout(false);
        }
    }
}
