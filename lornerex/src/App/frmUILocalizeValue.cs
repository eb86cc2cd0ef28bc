/*
 * Dialog for editing one localized text: it shows the read-only source text and description, an
 * editable translation box, and a list of suggested translations from the localization server. The
 * second constructor fills the fields and builds the Translate_Request that Load sends to the
 * server. Double-clicking a suggestion copies its text into the translation box, and deleting one
 * removes it on the server and reloads the list. After the dialog closes with OK, the caller reads
 * DEFAULTTEXT and TRANSLATION.
 */
#pragma warning disable UDT2000
using lornerex.Libs.FastII;
using lornerex.LocWeb.Server.API;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.App
{
    public class frmUILocalizeValue : Form
    {
        /// <summary>
        /// Returns the read-only source box as set by the constructor.
        /// </summary>
        public string DEFAULTTEXT { get { return txtDefault.Text; } }
        /// <summary>
        /// Returns the translation box, which holds the user's edits or a double-clicked
        /// suggestion.
        /// </summary>
        public string TRANSLATION { get { return txtTranslations.Text; } }
        Translate_Request Request;
        public frmUILocalizeValue(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(lng, this, null);
        }

        public frmUILocalizeValue(string AppID, string AppKey,
            string SOURCE_LOC_CODE, string SOURCE_VALUE, string SOURCE_DESCRIPTION,
            string TARGET_LOC_CODE, string TARGET_VALUE)
        {

            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

            // Shows the key as AppID and AppKey joined by a dot, e.g. "Main" and "Title" give
            // "Main.Title".
            this.txtTARGET_ID.Text = AppID + "." + AppKey;
            
            this.lblVALUE_SOURCE.Text = "Source text [" + SOURCE_LOC_CODE + "]:";
            this.txtDefault.Text = SOURCE_VALUE
;
            this.lblTRANSLATION.Text = "Translation [" + TARGET_LOC_CODE + "]:";
            this.txtTranslations.Text = TARGET_VALUE;

            this.txtDESRCRIPTION.Text = SOURCE_DESCRIPTION;

            // Kept in a field so that each GetTranslation call, including the one after a delete,
            // sends the same request.
            Request = new Translate_Request();
            Request.SOURCE_LOC_CODE = SOURCE_LOC_CODE;
            Request.SOURCE_TEXT = SOURCE_VALUE;
            Request.TARGET_LOC_CODE = TARGET_LOC_CODE;
            Request.TARGET_TEXT = TARGET_VALUE;

            // Load and Shown repeat this call, because a control can only take focus once the
            // window is visible.
            txtTranslations.Focus();

        }

        /// <summary>
        /// The await lets the window show while the request runs, with lblStatus still reading
        /// "Retrieving suggested translations...".
        /// </summary>
        private async void frmUILocalizeValue_Load(object sender, EventArgs e)
        {
            txtTranslations.Focus();
            await GetTranslation();
        }

        private void frmUILocalizeValue_Shown(object sender, EventArgs e)
        {
            txtTranslations.Focus();
        }

        /// <summary>
        /// Reports every failure on lblStatus in dark red rather than throwing, including the
        /// not-connected check, which throws only to reach that catch.
        /// </summary>
        private async System.Threading.Tasks.Task GetTranslation()
        {
            try
            {
                if (!bbApp.Lng.SERVER.CONNECTED) throw new Exception("System is not connecte to localization server.");

                var R = await bbApp.Lng.SERVER.Translate(Request);

                this.lblStatus.Text = "Suggested translations.";
                this.lblStatus.BackColor = System.Drawing.Color.GreenYellow;

                // The list columns bind to the ID, TEXT, SOURCE, SIMILARITY and USAGE properties
                // of each item.
                treeListTranslations.FromObjects(R.TRANSLATIONS);

                treeListTranslations.PrepareRows();
            }
            catch (Exception Ex)
            {
                this.lblStatus.Text = "Failed to retrieve suggested translations. Error: " + Ex.Message;
                this.lblStatus.BackColor = System.Drawing.Color.DarkRed;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void lblVALUE_SOURCE_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ignores the double-click when no row is selected or the selected data is not a
        /// Translation.
        /// </summary>
        private void treeListTranslations_DoubleClickedRow()
        {
            var Row = treeListTranslations.SelectedData as Translation;
            if (Row == null) return;
            this.txtTranslations.Text = Row.TEXT;
        }

        /// <summary>
        /// Deletes the selected suggestion by its ID and then reloads the list; errors appear in a
        /// message box.
        /// </summary>
        private async void tsbDeleteTranslation_Click(object sender, EventArgs e)
        {
            try
            {
                var Row = treeListTranslations.SelectedData as Translation;
                if (Row == null) return;

                var R1 = new TranslationDelete_Request();
                R1.ID_DIC_TRANS = Row.ID;

                await bbApp.Lng.SERVER.TranslationDelete(R1);

                await GetTranslation();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }

        private System.ComponentModel.IContainer components = null;
        private Panel pnlMain;
        private Panel pnlButtons;
        private Button btnCancel;
        private Button btnOK;
        private Panel pnlSpacer;
        private TextBox txtTARGET_ID;
        private Label lblTARGET_ID;
        private Panel pnlValues;
        private TextBox txtTranslations;
        private TextBox txtDefault;
        private Label lblVALUE_SOURCE;
        private Label lblTRANSLATION;
        private Panel pnlSuggestions;
        private Label lblStatus;
        private FastIITreeList treeListTranslations;
        private ToolStrip tsTranslations;
        private ToolStripButton tsbDeleteTranslation;
        private TextBox txtDESRCRIPTION;
        private Label lblDESCRIPTION;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking follows the Controls.Add order in reverse, so pnlButtons docks at the bottom
        /// first, followed by the target label, box and spacer at the top, pnlSuggestions on the
        /// right, and pnlValues fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn4 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn5 = new FastTreeListHeaderColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUILocalizeValue));
            this.pnlMain = new Panel();
            this.pnlValues = new Panel();
            this.txtTranslations = new TextBox();
            this.lblTRANSLATION = new Label();
            this.txtDefault = new TextBox();
            this.lblVALUE_SOURCE = new Label();
            this.pnlSuggestions = new Panel();
            this.treeListTranslations = new FastIITreeList();
            this.tsTranslations = new ToolStrip();
            this.tsbDeleteTranslation = new ToolStripButton();
            this.lblStatus = new Label();
            this.pnlSpacer = new Panel();
            this.txtTARGET_ID = new TextBox();
            this.lblTARGET_ID = new Label();
            this.pnlButtons = new Panel();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.lblDESCRIPTION = new Label();
            this.txtDESRCRIPTION = new TextBox();
            this.pnlMain.SuspendLayout();
            this.pnlValues.SuspendLayout();
            this.pnlSuggestions.SuspendLayout();
            this.tsTranslations.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = Color.White;
            this.pnlMain.Controls.Add(this.pnlValues);
            this.pnlMain.Controls.Add(this.pnlSuggestions);
            this.pnlMain.Controls.Add(this.pnlSpacer);
            this.pnlMain.Controls.Add(this.txtTARGET_ID);
            this.pnlMain.Controls.Add(this.lblTARGET_ID);
            this.pnlMain.Controls.Add(this.pnlButtons);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new Padding(10);
            this.pnlMain.Size = new Size(1008, 629);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlValues
            // 
            this.pnlValues.Controls.Add(this.txtTranslations);
            this.pnlValues.Controls.Add(this.lblTRANSLATION);
            this.pnlValues.Controls.Add(this.txtDESRCRIPTION);
            this.pnlValues.Controls.Add(this.lblDESCRIPTION);
            this.pnlValues.Controls.Add(this.txtDefault);
            this.pnlValues.Controls.Add(this.lblVALUE_SOURCE);
            this.pnlValues.Dock = DockStyle.Fill;
            this.pnlValues.Location = new Point(10, 77);
            this.pnlValues.Name = "pnlValues";
            this.pnlValues.Size = new Size(470, 493);
            this.pnlValues.TabIndex = 9;
            // 
            // txtTranslations
            // 
            this.txtTranslations.Dock = DockStyle.Fill;
            this.txtTranslations.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.txtTranslations.Location = new Point(0, 319);
            this.txtTranslations.Multiline = true;
            this.txtTranslations.Name = "txtTranslations";
            this.txtTranslations.ScrollBars = ScrollBars.Both;
            this.txtTranslations.Size = new Size(470, 174);
            this.txtTranslations.TabIndex = 8;
            // 
            // lblTRANSLATION
            // 
            this.lblTRANSLATION.Dock = DockStyle.Top;
            this.lblTRANSLATION.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lblTRANSLATION.ForeColor = Color.OrangeRed;
            this.lblTRANSLATION.Location = new Point(0, 277);
            this.lblTRANSLATION.Name = "lblTRANSLATION";
            this.lblTRANSLATION.Size = new Size(470, 42);
            this.lblTRANSLATION.TabIndex = 7;
            this.lblTRANSLATION.Text = "Translation:";
            this.lblTRANSLATION.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtDefault
            // 
            this.txtDefault.Dock = DockStyle.Top;
            this.txtDefault.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.txtDefault.Location = new Point(0, 33);
            this.txtDefault.Multiline = true;
            this.txtDefault.Name = "txtDefault";
            this.txtDefault.ReadOnly = true;
            this.txtDefault.ScrollBars = ScrollBars.Both;
            this.txtDefault.Size = new Size(470, 157);
            this.txtDefault.TabIndex = 6;
            // 
            // lblVALUE_SOURCE
            // 
            this.lblVALUE_SOURCE.Dock = DockStyle.Top;
            this.lblVALUE_SOURCE.Location = new Point(0, 0);
            this.lblVALUE_SOURCE.Name = "lblVALUE_SOURCE";
            this.lblVALUE_SOURCE.Size = new Size(470, 33);
            this.lblVALUE_SOURCE.TabIndex = 5;
            this.lblVALUE_SOURCE.Text = "Source text:";
            this.lblVALUE_SOURCE.TextAlign = ContentAlignment.MiddleLeft;
            this.lblVALUE_SOURCE.Click += new EventHandler(this.lblVALUE_SOURCE_Click);
            // 
            // pnlSuggestions
            // 
            this.pnlSuggestions.Controls.Add(this.treeListTranslations);
            this.pnlSuggestions.Controls.Add(this.tsTranslations);
            this.pnlSuggestions.Controls.Add(this.lblStatus);
            this.pnlSuggestions.Dock = DockStyle.Right;
            this.pnlSuggestions.Location = new Point(480, 77);
            this.pnlSuggestions.Name = "pnlSuggestions";
            this.pnlSuggestions.Padding = new Padding(10, 0, 0, 0);
            this.pnlSuggestions.Size = new Size(518, 493);
            this.pnlSuggestions.TabIndex = 8;
            // 
            // treeListTranslations
            // 
            this.treeListTranslations.BackColor = SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.Caption.Caption = "Id";
            fastTreeListHeaderColumn1.Caption.Used = true;
            fastTreeListHeaderColumn1.DataConnection.PropertyName = "ID";
            fastTreeListHeaderColumn1.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn1.Format.Used = true;
            fastTreeListHeaderColumn1.MeasureValue.Used = true;
            fastTreeListHeaderColumn2.Autosize = true;
            fastTreeListHeaderColumn2.Caption.Caption = "Translation";
            fastTreeListHeaderColumn2.Caption.Used = true;
            fastTreeListHeaderColumn2.DataConnection.PropertyName = "TEXT";
            fastTreeListHeaderColumn2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.Format.Used = true;
            fastTreeListHeaderColumn2.MeasureValue.Used = true;
            fastTreeListHeaderColumn3.Caption.Caption = "SOURCE";
            fastTreeListHeaderColumn3.Caption.Used = true;
            fastTreeListHeaderColumn3.DataConnection.PropertyName = "SOURCE";
            fastTreeListHeaderColumn3.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn3.Format.Used = true;
            fastTreeListHeaderColumn3.MeasureValue.Used = true;
            fastTreeListHeaderColumn4.Caption.Caption = "SIMILARITY";
            fastTreeListHeaderColumn4.Caption.Used = true;
            fastTreeListHeaderColumn4.DataConnection.PropertyName = "SIMILARITY";
            fastTreeListHeaderColumn4.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn4.Format.Used = true;
            fastTreeListHeaderColumn4.MeasureValue.Used = true;
            fastTreeListHeaderColumn5.Caption.Caption = "USAGE";
            fastTreeListHeaderColumn5.Caption.Used = true;
            fastTreeListHeaderColumn5.DataConnection.PropertyName = "USAGE";
            fastTreeListHeaderColumn5.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn5.Format.Used = true;
            fastTreeListHeaderColumn5.MeasureValue.Used = true;
            this.treeListTranslations.Columns = new FastTreeListHeaderColumn[] {
                fastTreeListHeaderColumn1,
                fastTreeListHeaderColumn2,
                fastTreeListHeaderColumn3,
                fastTreeListHeaderColumn4,
                fastTreeListHeaderColumn5};
            this.treeListTranslations.Dock = DockStyle.Fill;
            this.treeListTranslations.DoubleClickedRow = false;
            this.treeListTranslations.Location = new Point(10, 33);
            this.treeListTranslations.Margin = new Padding(4, 5, 4, 5);
            this.treeListTranslations.Name = "treeListTranslations";
            this.treeListTranslations.RowHeight = 16;
            this.treeListTranslations.SelectedIndex = 0;
            this.treeListTranslations.Size = new Size(508, 435);
            this.treeListTranslations.TabIndex = 7;
            this.treeListTranslations.UseFilter = false;
            this.treeListTranslations.OnDblClickRow += new FastIITreeList.TreeListOnDblClickRow(this.treeListTranslations_DoubleClickedRow);
            // 
            // tsTranslations
            // 
            this.tsTranslations.Dock = DockStyle.Bottom;
            this.tsTranslations.Items.AddRange(new ToolStripItem[] {
                this.tsbDeleteTranslation});
            this.tsTranslations.Location = new Point(10, 468);
            this.tsTranslations.Name = "tsTranslations";
            this.tsTranslations.Size = new Size(508, 25);
            this.tsTranslations.TabIndex = 8;
            this.tsTranslations.Text = "tsTranslations";
            // 
            // tsbDeleteTranslation
            // 
            this.tsbDeleteTranslation.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbDeleteTranslation.Image = ((Image)(resources.GetObject("tsbDeleteTranslation.Image")));
            this.tsbDeleteTranslation.ImageTransparentColor = Color.Magenta;
            this.tsbDeleteTranslation.Name = "tsbDeleteTranslation";
            this.tsbDeleteTranslation.Size = new Size(113, 22);
            this.tsbDeleteTranslation.Text = "Delete translation";
            this.tsbDeleteTranslation.Click += new EventHandler(this.tsbDeleteTranslation_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = DockStyle.Top;
            this.lblStatus.Location = new Point(10, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(508, 33);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "Retrieving suggested translations...";
            this.lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlSpacer
            // 
            this.pnlSpacer.Dock = DockStyle.Top;
            this.pnlSpacer.Location = new Point(10, 63);
            this.pnlSpacer.Name = "pnlSpacer";
            this.pnlSpacer.Size = new Size(988, 14);
            this.pnlSpacer.TabIndex = 7;
            // 
            // txtTARGET_ID
            // 
            this.txtTARGET_ID.Dock = DockStyle.Top;
            this.txtTARGET_ID.ForeColor = Color.Blue;
            this.txtTARGET_ID.Location = new Point(10, 43);
            this.txtTARGET_ID.Name = "txtTARGET_ID";
            this.txtTARGET_ID.ReadOnly = true;
            this.txtTARGET_ID.Size = new Size(988, 20);
            this.txtTARGET_ID.TabIndex = 6;
            // 
            // lblTARGET_ID
            // 
            this.lblTARGET_ID.Dock = DockStyle.Top;
            this.lblTARGET_ID.Location = new Point(10, 10);
            this.lblTARGET_ID.Name = "lblTARGET_ID";
            this.lblTARGET_ID.Size = new Size(988, 33);
            this.lblTARGET_ID.TabIndex = 5;
            this.lblTARGET_ID.Text = "Target ID:";
            this.lblTARGET_ID.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = Color.LemonChiffon;
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(10, 570);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new Padding(10);
            this.pnlButtons.Size = new Size(988, 49);
            this.pnlButtons.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Dock = DockStyle.Right;
            this.btnCancel.Location = new Point(630, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(174, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Dock = DockStyle.Right;
            this.btnOK.Location = new Point(804, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(174, 29);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lblDESCRIPTION
            // 
            this.lblDESCRIPTION.Dock = DockStyle.Top;
            this.lblDESCRIPTION.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.lblDESCRIPTION.ForeColor = Color.SteelBlue;
            this.lblDESCRIPTION.Location = new Point(0, 190);
            this.lblDESCRIPTION.Name = "lblDESCRIPTION";
            this.lblDESCRIPTION.Size = new Size(470, 24);
            this.lblDESCRIPTION.TabIndex = 9;
            this.lblDESCRIPTION.Text = "Description:";
            this.lblDESCRIPTION.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtDESRCRIPTION
            // 
            this.txtDESRCRIPTION.Dock = DockStyle.Top;
            this.txtDESRCRIPTION.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.txtDESRCRIPTION.Location = new Point(0, 214);
            this.txtDESRCRIPTION.Multiline = true;
            this.txtDESRCRIPTION.Name = "txtDESRCRIPTION";
            this.txtDESRCRIPTION.ReadOnly = true;
            this.txtDESRCRIPTION.ScrollBars = ScrollBars.Both;
            this.txtDESRCRIPTION.Size = new Size(470, 63);
            this.txtDESRCRIPTION.TabIndex = 10;
            // 
            // frmUILocalizeValue
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(1008, 629);
            this.Controls.Add(this.pnlMain);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmUILocalizeValue";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Localize value";
            this.Load += new EventHandler(this.frmUILocalizeValue_Load);
            this.Shown += new EventHandler(this.frmUILocalizeValue_Shown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlValues.ResumeLayout(false);
            this.pnlValues.PerformLayout();
            this.pnlSuggestions.ResumeLayout(false);
            this.pnlSuggestions.PerformLayout();
            this.tsTranslations.ResumeLayout(false);
            this.tsTranslations.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
