/*
 * Lets the user create a manual system message for a bbAETRMSG record. The second constructor
 * fills the DB-bound controls from the record, then sets the filter date to now, which loads the
 * manual violations valid on that day into the tree list. Choosing a row writes its ID into
 * msg.KOD and shows either the row's legal reference read-only or, for the LF code, the record's
 * editable note. Accept copies the controls back into msg, corrects the time range, inserts the
 * record and closes with OK. Cancel closes without writing anything.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DB.Ctrls;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.WELMERIO
{
    /// <summary>
    /// Systémové hlášení ke kontrolnímu lístku
    /// </summary>
    public class frmAetrmsgIII : Form
    {
        /// <summary>
        /// Supplies the database on which butAccept_Click inserts the message.
        /// </summary>
        private bbDBAppInfo DBInfo;
        /// <summary>
        /// Record the dialog edits; the controls read and write its properties by their DBProperty
        /// names: TEXT, CAS_OD, CAS_DO and ID_RIDIC.
        /// </summary>
        private bbAETRMSG msg;

        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private bbDBTextBox tbtext;
        private bbDBDateTextBox dteDo;
        private bbDBDateTextBox dteOd;
        private bbDBRefBox rbRidic;
        private Label laDo;
        private Label laOd;
        private Label laPopis;
        private Label laRidic;
        private ToolStrip toolStrip1;
        public ToolStripButton butAccept;
        public ToolStripButton butZrusit;
        public ToolStripSeparator sepSearch;
        private Panel panel1;
        private Panel panel2;
        private FastIITreeList TreeList;
        private Panel panelFiltr;
        private bbDBDateTextBox dte;
        private Label laDatum;

        /// <summary>
        /// Only builds and localizes the form; DBInfo and msg stay null, so selecting a row or
        /// accepting needs the other constructor.
        /// </summary>
        public frmAetrmsgIII(bbLng lng)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the controls it localizes already exist.
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        public frmAetrmsgIII(bbDBAppInfo info, bbAETRMSG aetrmsg)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);

            DBInfo = info;
            msg = aetrmsg;

            // Fills each bound control from the aetrmsg property named by its DBProperty.
            Tools.DBControlsUpdateValue(this, aetrmsg);
            // Needs msg, so it must follow the assignment above.
            this.ZobrazPopis("");
            // Changing the date raises ValueChanged, which loads the violation list valid on that
            // day.
            dte.Value = DateTime.Now;
        }

        /// <summary>
        /// Localizable captions for laPopis; ZobrazPopis casts them to string before showing them.
        /// </summary>
        public static bbL Poruseni = new bbL("Porušení", "");
        public static bbL Poznamka = new bbL("Poznámka", "");
        /// <summary>
        /// Set while ZobrazPopis fills the text box, so that filling it is not copied back into
        /// msg.TEXT.
        /// </summary>
        bool sender = false;
        /// <summary>
        /// Keeps msg.TEXT equal to what the user types in the note.
        /// </summary>
        void tbtext_TextChanged(object sender, EventArgs e)
        {
            if (this.sender) { return; }
            msg.TEXT = tbtext.Text;
        }
        /// <summary>
        /// The popis argument is shown only for codes other than LF.
        /// </summary>
        void ZobrazPopis(string popis)
        {
            this.sender = true;
            // Only the LF code has a note the user can edit; any other code shows the violation's
            // legal reference read-only.
            if (msg.KOD == AetrSystemMessagesTools.LF)
            {
                laPopis.Text = (string)Poznamka;
                tbtext.Text = msg.TEXT;
                tbtext.ReadOnly = false;
            }
            else
            {
                laPopis.Text = (string)Poruseni;
                tbtext.Text = popis;
                tbtext.ReadOnly = true;
            }
            this.sender = false;
        }

        void butAccept_Click(object sender, EventArgs e)
        {
            Tools.DBControlsSetValue(this, msg);
            // An end not after the start is replaced by a range ending at CAS_DO and starting two
            // hours earlier, so a start of 15:00 with an end of 14:00 becomes 12:00 to 14:00.
            if (msg.CAS_OD >= msg.CAS_DO) msg.CAS_OD = msg.CAS_DO.AddHours(-2);
            using (bbDBCommander db = DBInfo.Database.CreateCommander())
                msg.Insert(db);
            // Setting DialogResult closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }
        private void TreeList_OnSelectRow(int pos, FastTreeGridRow row)
        {
            // Leaves the current message unchanged when no row is selected or the row carries no
            // data object.
            if(TreeList.SelectedRow == null) return;
            if(TreeList.SelectedRow.DataObject == null) return;
            AetrMessage m = TreeList.SelectedRow.DataObject as AetrMessage;
            // KOD must be set before ZobrazPopis, which decides by KOD whether the box is
            // editable.
            msg.KOD = m.ID;
            this.ZobrazPopis(m.ZakonClanekOdstavecPoruseni);
        }

        private void butZrusit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void dte_ValueChanged(object sender, EventArgs e)
        {
            this.NactiSeznam();
        }

        /// <summary>
        /// Replaces the list with the violations valid on dte.Value; FromObjects must run before
        /// PrepareRows.
        /// </summary>
        void NactiSeznam()
        {
            AetrMessage[] s = AetrManager.SeznamManualnichPoruseni(dte.Value);
            TreeList.FromObjects(s);
            TreeList.PrepareRows();
        }

        /// <summary>
        /// Disposes designer components only on explicit disposal, then lets the base form release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The DBProperty values set here bind the controls to msg's fields; dte also names CAS_OD,
        /// the same field as dteOd.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAetrmsgIII));
            FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new FastTreeListHeaderColumn();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tbtext = new bbDBTextBox();
            this.dteDo = new bbDBDateTextBox();
            this.dteOd = new bbDBDateTextBox();
            this.rbRidic = new bbDBRefBox();
            this.laDo = new Label();
            this.laOd = new Label();
            this.laPopis = new Label();
            this.laRidic = new Label();
            this.toolStrip1 = new ToolStrip();
            this.butAccept = new ToolStripButton();
            this.butZrusit = new ToolStripButton();
            this.sepSearch = new ToolStripSeparator();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.TreeList = new FastIITreeList();
            this.panelFiltr = new Panel();
            this.dte = new bbDBDateTextBox();
            this.laDatum = new Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelFiltr.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = DockStyle.Bottom;
            this.tabControl1.Location = new Point(8, 423);
            this.tabControl1.Margin = new Padding(2, 3, 2, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(666, 163);
            this.tabControl1.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tbtext);
            this.tabPage1.Controls.Add(this.dteDo);
            this.tabPage1.Controls.Add(this.dteOd);
            this.tabPage1.Controls.Add(this.rbRidic);
            this.tabPage1.Controls.Add(this.laDo);
            this.tabPage1.Controls.Add(this.laOd);
            this.tabPage1.Controls.Add(this.laPopis);
            this.tabPage1.Controls.Add(this.laRidic);
            this.tabPage1.ImageKey = "info";
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Margin = new Padding(2, 3, 2, 3);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(2, 3, 2, 3);
            this.tabPage1.Size = new Size(658, 137);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Hlášení";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tbtext
            // 
            this.tbtext.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbtext.DateTimeToLocalTime = false;
            this.tbtext.DBProperty = "TEXT";
            this.tbtext.Location = new Point(20, 30);
            this.tbtext.Margin = new Padding(2, 3, 2, 3);
            this.tbtext.MaxLength = 255;
            this.tbtext.Multiline = true;
            this.tbtext.Name = "tbtext";
            this.tbtext.NeedValue = false;
            this.tbtext.Size = new Size(608, 44);
            this.tbtext.TabIndex = 27;
            this.tbtext.TextChanged += new EventHandler(this.tbtext_TextChanged);
            // 
            // dteDo
            // 
            this.dteDo.ConvertToUTC = true;
            this.dteDo.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dteDo.DBCustomFormat = "dd.MM.yyyy HH:mm";
            this.dteDo.DBProperty = "CAS_DO";
            this.dteDo.Format = DateTimePickerFormat.Custom;
            this.dteDo.Location = new Point(210, 94);
            this.dteDo.Margin = new Padding(2, 3, 2, 3);
            this.dteDo.Name = "dteDo";
            this.dteDo.NullValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dteDo.Size = new Size(184, 20);
            this.dteDo.TabIndex = 25;
            // 
            // dteOd
            // 
            this.dteOd.ConvertToUTC = true;
            this.dteOd.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dteOd.DBCustomFormat = "dd.MM.yyyy HH:mm";
            this.dteOd.DBProperty = "CAS_OD";
            this.dteOd.Format = DateTimePickerFormat.Custom;
            this.dteOd.Location = new Point(20, 94);
            this.dteOd.Margin = new Padding(2, 3, 2, 3);
            this.dteOd.Name = "dteOd";
            this.dteOd.NullValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dteOd.Size = new Size(186, 20);
            this.dteOd.TabIndex = 26;
            // 
            // rbRidic
            // 
            this.rbRidic.DBProperty = "ID_RIDIC";
            this.rbRidic.DBTextProperty = "RIDIC";
            this.rbRidic.DBValue = 0L;
            this.rbRidic.EnabledClear = false;
            this.rbRidic.EnabledReference = false;
            this.rbRidic.Location = new Point(398, 95);
            this.rbRidic.Margin = new Padding(2, 3, 2, 3);
            this.rbRidic.Name = "rbRidic";
            this.rbRidic.ReadOnly = true;
            this.rbRidic.Size = new Size(184, 20);
            this.rbRidic.TabIndex = 22;
            // 
            // laDo
            // 
            this.laDo.AutoSize = true;
            this.laDo.ImeMode = ImeMode.NoControl;
            this.laDo.Location = new Point(206, 78);
            this.laDo.Margin = new Padding(2, 0, 2, 0);
            this.laDo.Name = "laDo";
            this.laDo.Size = new Size(116, 13);
            this.laDo.TabIndex = 17;
            this.laDo.Text = "Datum a čas do";
            // 
            // laOd
            // 
            this.laOd.AutoSize = true;
            this.laOd.ImeMode = ImeMode.NoControl;
            this.laOd.Location = new Point(17, 78);
            this.laOd.Margin = new Padding(2, 0, 2, 0);
            this.laOd.Name = "laOd";
            this.laOd.Size = new Size(101, 13);
            this.laOd.TabIndex = 16;
            this.laOd.Text = "Datum a čas od";
            // 
            // laPopis
            // 
            this.laPopis.AutoSize = true;
            this.laPopis.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.laPopis.ImeMode = ImeMode.NoControl;
            this.laPopis.Location = new Point(18, 14);
            this.laPopis.Margin = new Padding(2, 0, 2, 0);
            this.laPopis.Name = "laPopis";
            this.laPopis.Size = new Size(65, 13);
            this.laPopis.TabIndex = 18;
            this.laPopis.Text = "Poznámka";
            // 
            // laRidic
            // 
            this.laRidic.AutoSize = true;
            this.laRidic.ImeMode = ImeMode.NoControl;
            this.laRidic.Location = new Point(396, 78);
            this.laRidic.Margin = new Padding(2, 0, 2, 0);
            this.laRidic.Name = "laRidic";
            this.laRidic.Size = new Size(31, 13);
            this.laRidic.TabIndex = 20;
            this.laRidic.Text = "Řidič";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.butAccept,
            this.butZrusit,
            this.sepSearch});
            this.toolStrip1.Location = new Point(8, 8);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(666, 31);
            this.toolStrip1.TabIndex = 17;
            // 
            // butAccept
            // 
            this.butAccept.AutoToolTip = false;
            this.butAccept.Image = ((Image)(resources.GetObject("butAccept.Image")));
            this.butAccept.ImageTransparentColor = Color.Magenta;
            this.butAccept.Name = "butAccept";
            this.butAccept.Size = new Size(95, 28);
            this.butAccept.Text = "Potvrdit";
            this.butAccept.Click += new EventHandler(this.butAccept_Click);
            // 
            // butZrusit
            // 
            this.butZrusit.AutoToolTip = false;
            this.butZrusit.Image = ((Image)(resources.GetObject("butZrusit.Image")));
            this.butZrusit.ImageTransparentColor = Color.Magenta;
            this.butZrusit.Name = "butZrusit";
            this.butZrusit.Size = new Size(65, 28);
            this.butZrusit.Text = "Zrušit";
            this.butZrusit.Click += new EventHandler(this.butZrusit_Click);
            // 
            // sepSearch
            // 
            this.sepSearch.Name = "sepSearch";
            this.sepSearch.Size = new Size(6, 31);
            // 
            // panel1
            // 
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(8, 39);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(0, 16, 0, 0);
            this.panel1.Size = new Size(666, 8);
            this.panel1.TabIndex = 18;
            // 
            // panel2
            // 
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(8, 415);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(0, 16, 0, 0);
            this.panel2.Size = new Size(666, 8);
            this.panel2.TabIndex = 19;
            // 
            // TreeList
            // 
            this.TreeList.BackColor = SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.Caption.Caption = "Kategorie";
            fastTreeListHeaderColumn1.Caption.Used = true;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = "lornerex.Welmerio.AetrIII.Core.AetrMessage";
            fastTreeListHeaderColumn1.DataConnection.PropertyName = "Kategorie";
            fastTreeListHeaderColumn1.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn1.Group = true;
            fastTreeListHeaderColumn2.Caption.Used = true;
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = "lornerex.Welmerio.AetrIII.Core.AetrMessage";
            fastTreeListHeaderColumn2.DataConnection.PropertyName = "ID";
            fastTreeListHeaderColumn2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.MeasureValue.MeasureValue = "000000";
            fastTreeListHeaderColumn2.MeasureValue.Used = true;
            fastTreeListHeaderColumn3.Autosize = true;
            fastTreeListHeaderColumn3.Caption.Caption = "Popis";
            fastTreeListHeaderColumn3.Caption.Used = true;
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = "lornerex.Welmerio.AetrIII.Core.AetrMessage";
            fastTreeListHeaderColumn3.DataConnection.PropertyName = "Popis";
            fastTreeListHeaderColumn3.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.TreeList.Columns = new FastTreeListHeaderColumn[] {
            fastTreeListHeaderColumn1,
            fastTreeListHeaderColumn2,
            fastTreeListHeaderColumn3};
            this.TreeList.Dock = DockStyle.Fill;
            this.TreeList.DoubleClickedRow = false;
            this.TreeList.Location = new Point(8, 114);
            this.TreeList.Margin = new Padding(4, 5, 4, 5);
            this.TreeList.Name = "TreeList";
            this.TreeList.RowHeight = 16;
            this.TreeList.SelectedIndex = 0;
            this.TreeList.Size = new Size(666, 301);
            this.TreeList.TabIndex = 20;
            this.TreeList.UseFilter = false;
            this.TreeList.OnSelectRow += new FastIITreeList.TreeListOnSelectRow(this.TreeList_OnSelectRow);
            // 
            // panelFiltr
            // 
            this.panelFiltr.BackColor = SystemColors.Info;
            this.panelFiltr.Controls.Add(this.dte);
            this.panelFiltr.Controls.Add(this.laDatum);
            this.panelFiltr.Dock = DockStyle.Top;
            this.panelFiltr.Location = new Point(8, 47);
            this.panelFiltr.Name = "panelFiltr";
            this.panelFiltr.Size = new Size(666, 67);
            this.panelFiltr.TabIndex = 21;
            // 
            // dte
            // 
            this.dte.ConvertToUTC = true;
            this.dte.CustomFormat = "dd.MM.yyyy";
            this.dte.DBCustomFormat = "dd.MM.yyyy HH:mm";
            this.dte.DBProperty = "CAS_OD";
            this.dte.Format = DateTimePickerFormat.Custom;
            this.dte.Location = new Point(13, 30);
            this.dte.Margin = new Padding(2, 3, 2, 3);
            this.dte.Name = "dte";
            this.dte.NullValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dte.Size = new Size(186, 20);
            this.dte.TabIndex = 28;
            this.dte.ValueChanged += new EventHandler(this.dte_ValueChanged);
            // 
            // laDatum
            // 
            this.laDatum.AutoSize = true;
            this.laDatum.ImeMode = ImeMode.NoControl;
            this.laDatum.Location = new Point(10, 14);
            this.laDatum.Margin = new Padding(2, 0, 2, 0);
            this.laDatum.Name = "laDatum";
            this.laDatum.Size = new Size(161, 13);
            this.laDatum.TabIndex = 27;
            this.laDatum.Text = "Datum platnosti porušení";
            // 
            // frmAetrmsgIII
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(682, 594);
            this.Controls.Add(this.TreeList);
            this.Controls.Add(this.panelFiltr);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tabControl1);
            this.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2, 3, 2, 3);
            this.Name = "frmAetrmsgIII";
            this.Padding = new Padding(8);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Systémové hlášení";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelFiltr.ResumeLayout(false);
            this.panelFiltr.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
