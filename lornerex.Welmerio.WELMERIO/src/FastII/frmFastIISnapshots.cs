/*
 * Shows the snapshot records of one inspection, or of the current user, in a FastIIDatagrid, and
 * can also prepare one new snapshot. The constructors pick the mode. The browse constructor makes
 * the grid read-only so snapshots can only be previewed and deleted. The edit constructor switches
 * the grid to insert mode and fills it with a new object. The grid reaches this form through
 * handlers wired in InitializeComponent: LoadData, OnCreateNewObject and OnInsertNewObject. These
 * handlers share the info, the three IDs, POZNAMKA and image, so the constructors set those fields
 * before the grid is initialized.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using lornerex.Libs.FastII;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    /// <summary>
    /// Window listing the snapshots of one inspection, or of one user when no inspection is given.
    /// Browse mode previews and deletes snapshots; edit mode prepares one new snapshot.
    /// </summary>
    public class frmFastIISnapshots : Form
    {
        // Vazba na aplikaci a master vazby
        public bbDBAppInfo info;
        /// <summary>
        /// Zero means no inspection, which makes LoadData filter by the logged-in user. All three
        /// IDs are passed unchanged to both loading and creating.
        /// </summary>
        long ID_KONTROLA;
        long ID_RIDICI;
        long ID_VOZIDLA;
        /// <summary>
        /// Set only by the edit constructor. It is shown in pictureBox2 and saved by
        /// OnInsertNewObject, and stays null in browse mode.
        /// </summary>
        Image image = null;

        private System.ComponentModel.IContainer components = null;
        private FastIIDatagrid fastIIDatagrid;
        private FastIICollapsePanel collapsePanelPreview;
        private PictureBox pictureBox1;
        private FastIICollapsePanel collapsePanelEdit;
        private ctrlFastIIText ctrlFastIIText_Popis;
        private PictureBox pictureBox2;
        private Panel panel1;
        private FastIIPanel fastIIPanel1;
        private ToolStripButton toolStripButton_CreateSnapshot;
        private ctrlFastIIText ctrlFastIIText_Poznamka;

        // Vrati vybrane snimky
        public bbSNAPSHOTS Snapshot
        {
            get
            {
                if (fastIIDatagrid.SelectedObject == null)
                    return null;

                // Any selected object of another type gives null.
                return fastIIDatagrid.SelectedObject as bbSNAPSHOTS;
            }
        }

        public bbSNAPSHOTS[] Snapshots
        {
            get
            {
                // The grid's array is cast as a whole, so its runtime type must be bbSNAPSHOTS[].
                // An object[] holding snapshots would not convert.
                return (bbSNAPSHOTS[])fastIIDatagrid.GetSelectedObjects();
            }
        }

        // Kontruktory
        string POZNAMKA = string.Empty;
        /// <summary>
        /// Only builds and localizes the controls. It sets no info or IDs and does not initialize
        /// the grid.
        /// </summary>
        public frmFastIISnapshots(bbLng lng)
        {
            InitializeComponent();

            // Lokalizace vsech objektu
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null); 
        }

        /// <summary>
        /// The fields are stored before InitializeComponent wires LoadData, because that handler
        /// reads info and the IDs.
        /// </summary>
        public frmFastIISnapshots(bbDBAppInfo info, long ID_KONTROLA, long ID_RIDICI, long ID_VOZIDLA)
        {
            this.info      = info;
            this.ID_KONTROLA = ID_KONTROLA;
            this.ID_RIDICI = ID_RIDICI;
            this.ID_VOZIDLA = ID_VOZIDLA;

            InitializeComponent();

            // Lokalizace vsech objektu
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

            // These settings override the designer's Update state, so the browse form never edits
            // records.
            fastIIDatagrid.ReadOnly = true;
            fastIIDatagrid.StartMode = FastIIDatagrid.FormStartMode.Look;
            fastIIDatagrid.State = FastIIDatagrid.FormWinState.Look;
            fastIIDatagrid.Initialize();   

        }

        public frmFastIISnapshots(bbDBAppInfo info, long ID_KONTROLA, long ID_RIDICI, long ID_VOZIDLA, string poznamka, Image image)
        {
            this.info = info;
            this.ID_KONTROLA = ID_KONTROLA;
            this.ID_RIDICI = ID_RIDICI;
            this.ID_VOZIDLA = ID_VOZIDLA;
            // Both must be stored before the grid is initialized. OnCreateNewObject reads
            // POZNAMKA, and the insert later reads the image.
            this.POZNAMKA = poznamka;
            this.image = image;

            InitializeComponent();

            // inicializace
            fastIIDatagrid.StartMode = FastIIDatagrid.FormStartMode.InsertRecord;
            // Replaces the designer's Look start mode and Update state before Initialize runs.
            fastIIDatagrid.State = FastIIDatagrid.FormWinState.Insert;
            fastIIDatagrid.Initialize();

            // Vybraný snímek bude nový
            OnCreateNewObject(out object newS);
            // The new object must be selected before UpdateValues, so the edit panel shows its
            // values.
            fastIIDatagrid.SelectedObject = newS;

            // pictureBox2 is not bound to the object, so the image passed in is shown here
            // directly.
            pictureBox2.Image = image;

            // Inicializace formuláře na editační
            fastIIDatagrid.EditPanel.UpdateValues(newS);

            // This button runs OnDeleteObject. It is hidden so nothing can be deleted while the
            // new snapshot is being edited.
            toolStripButton_CreateSnapshot.Visible = false;
        }

        /// <summary>
        /// Picks the filter from ID_KONTROLA. For example, with user 7, ID_KONTROLA 0 calls Load(S,
        /// 7, 0, R, V), while ID_KONTROLA 15 calls Load(S, 0, 15, R, V). The commander is disposed
        /// once loading ends.
        /// </summary>
        private void LoadData(out object[] objects)
        {
            using (bbDBCommander S = info.Database.CreateCommander())
            {
                // Zero means no inspection. Snapshots are then filtered by the logged-in user, and
                // the user filter is 0 otherwise.
                if (ID_KONTROLA == 0)
                {
                    objects = bbSNAPSHOTS.Load(S, info.Uzivatel.ID_UZIVATEL, 0, ID_RIDICI, ID_VOZIDLA);
                }
                else
                {
                    objects = bbSNAPSHOTS.Load(S, 0, ID_KONTROLA, ID_RIDICI, ID_VOZIDLA);
                }
            }
        }

        // Založení novéjo objektu
        private void OnCreateNewObject(out object newObject)
        {
            // POZNAMKA keeps its string.Empty default unless the edit constructor supplied a note.
            // POPIS is left for the edit panel to fill.
            bbSNAPSHOTS newSnapshot = new bbSNAPSHOTS();
            newSnapshot.POZNAMKA = POZNAMKA;            
            newObject = newSnapshot;
        }

        // Založení objektu do databáze
        private void OnInsertNewObject(object newObject)
        {
            // The as cast gives null for an object of any other type.
            bbSNAPSHOTS newSnapshot = newObject as bbSNAPSHOTS;
            
            using (bbDBCommander S = info.Database.CreateCommander())
            {
                // The image comes from the field set by the edit constructor, not from the edited
                // object. Only POPIS and POZNAMKA are taken from the edit panel.
                bbSNAPSHOTS.CreateSnapshot(S, info.Uzivatel.ID_UZIVATEL, ID_KONTROLA, ID_RIDICI, ID_VOZIDLA, newSnapshot.POPIS, newSnapshot.POZNAMKA, image);
            }

            return;
        }

        // Smazání objektu z databáze
        private void OnDeleteObject(object sender, EventArgs e)
        {
            // Deletes the object returned by Snapshot, the single selected row, not the Snapshots
            // array.
            try
            {               
                using (bbDBCommander commander = info.Database.CreateCommander())
                {
                    commander.Delete(Snapshot);
                }
                // The grid is reloaded only after a successful delete. Any failure is shown to the
                // user instead.
                fastIIDatagrid.RefreshData(false);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }       

        /// <summary>
        /// The row index and row arguments are not used. The selection is read again through
        /// Snapshot, and each call opens its own commander.
        /// </summary>
        private void treeList_OnSelectRow(int i, FastTreeGridRow row)
        {
                      
            if (Snapshot == null)
            {
                pictureBox1.Image = null;
                return;
            }

            try
            {
                using (bbDBCommander C = info.Database.CreateCommander())
                {
                    // The image is loaded inside the using block, so the commander stays open only
                    // while GetImage runs. Any exception leaves the preview empty.
                    pictureBox1.Image = Snapshot.GetImage(C);
                }                
            }
            catch
            {
                pictureBox1.Image = null;
            }        
        }

        /// <summary>
        /// Only components is disposed here. The child controls are disposed by the base Form
        /// through its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this wires the grid events to this form's handlers. It binds the
        /// three columns to DATUM, POPIS and POZNAMKA, with DATUM set to Ascending false. It also
        /// makes POPIS the primary filter property.
        /// </summary>
        private void InitializeComponent()
        {
            FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new FastTreeListHeaderColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIISnapshots));
            this.fastIIDatagrid = new FastIIDatagrid();
            this.collapsePanelEdit = new FastIICollapsePanel();
            this.pictureBox2 = new PictureBox();
            this.panel1 = new Panel();
            this.ctrlFastIIText_Poznamka = new ctrlFastIIText();
            this.ctrlFastIIText_Popis = new ctrlFastIIText();
            this.collapsePanelPreview = new FastIICollapsePanel();
            this.pictureBox1 = new PictureBox();
            this.toolStripButton_CreateSnapshot = new ToolStripButton();
            this.fastIIPanel1 = new FastIIPanel();
            this.fastIIDatagrid.EditPanel.SuspendLayout();
            this.fastIIDatagrid.PreviewPanel.SuspendLayout();
            this.fastIIDatagrid.SuspendLayout();
            this.collapsePanelEdit.Panel.SuspendLayout();
            this.collapsePanelEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.collapsePanelPreview.Panel.SuspendLayout();
            this.collapsePanelPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // fastIIDatagrid
            // 
            this.fastIIDatagrid.BackColor = SystemColors.Window;
            this.fastIIDatagrid.DataMode = FastIIDatagrid.FormDataMode.LoadFull;
            this.fastIIDatagrid.Dock = DockStyle.Fill;
            this.fastIIDatagrid.DynamicSearch = true;
            // 
            // fastIIDatagrid.EditPanel
            // 
            this.fastIIDatagrid.EditPanel.AutoScroll = true;
            this.fastIIDatagrid.EditPanel.Controls.Add(this.collapsePanelEdit);
            this.fastIIDatagrid.EditPanel.Dock = DockStyle.Fill;
            this.fastIIDatagrid.EditPanel.FastLayout = false;
            this.fastIIDatagrid.EditPanel.Location = new Point(24, 82);
            this.fastIIDatagrid.EditPanel.Name = "EditPanel";
            this.fastIIDatagrid.EditPanel.Size = new Size(1485, 859);
            this.fastIIDatagrid.EditPanel.TabIndex = 6;
            this.fastIIDatagrid.EditPanel.UpdateParentWindowClientHeight = false;
            this.fastIIDatagrid.EditPanel.Visible = false;
            // 
            // fastIIDatagrid.Filter
            // 
            this.fastIIDatagrid.Filter.Dock = DockStyle.Top;
            this.fastIIDatagrid.Filter.FastLayout = true;
            this.fastIIDatagrid.Filter.Location = new Point(0, 52);
            this.fastIIDatagrid.Filter.Name = "Filter";
            this.fastIIDatagrid.Filter.Padding = new Padding(8);
            this.fastIIDatagrid.Filter.Size = new Size(990, 16);
            this.fastIIDatagrid.Filter.TabIndex = 2;
            this.fastIIDatagrid.Filter.UpdateParentWindowClientHeight = false;
            this.fastIIDatagrid.Location = new Point(0, 0);
            this.fastIIDatagrid.Margin = new Padding(6, 8, 6, 8);
            this.fastIIDatagrid.Name = "fastIIDatagrid";
            this.fastIIDatagrid.Padding = new Padding(24, 25, 24, 25);
            // 
            // fastIIDatagrid.PreviewPanel
            // 
            this.fastIIDatagrid.PreviewPanel.BackColor = SystemColors.Window;
            this.fastIIDatagrid.PreviewPanel.Controls.Add(this.collapsePanelPreview);
            this.fastIIDatagrid.PreviewPanel.Dock = DockStyle.Bottom;
            this.fastIIDatagrid.PreviewPanel.FastLayout = false;
            this.fastIIDatagrid.PreviewPanel.Location = new Point(16, 206);
            this.fastIIDatagrid.PreviewPanel.Name = "PreviewPanel";
            this.fastIIDatagrid.PreviewPanel.Size = new Size(990, 389);
            this.fastIIDatagrid.PreviewPanel.TabIndex = 5;
            this.fastIIDatagrid.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.fastIIDatagrid.PrimaryFilterPropertyName = "POPIS";
            this.fastIIDatagrid.ReadOnlyEnableDetails = false;
            this.fastIIDatagrid.Size = new Size(1533, 1015);
            this.fastIIDatagrid.StartMode = FastIIDatagrid.FormStartMode.Look;
            this.fastIIDatagrid.State = FastIIDatagrid.FormWinState.Update;
            this.fastIIDatagrid.TabIndex = 0;
            // 
            // fastIIDatagrid.Tools
            // 
            this.fastIIDatagrid.Tools.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton_CreateSnapshot});
            this.fastIIDatagrid.Tools.Location = new Point(24, 25);
            this.fastIIDatagrid.Tools.Name = "Tools";
            this.fastIIDatagrid.Tools.Size = new Size(1485, 32);
            this.fastIIDatagrid.Tools.TabIndex = 0;
            // 
            // fastIIDatagrid.Tree
            // 
            this.fastIIDatagrid.Tree.BackColor = SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.Ascending = false;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSNAPSHOTS";
            fastTreeListHeaderColumn1.DataConnection.PropertyName = "DATUM";
            fastTreeListHeaderColumn1.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSNAPSHOTS";
            fastTreeListHeaderColumn2.DataConnection.PropertyName = "POPIS";
            fastTreeListHeaderColumn2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn3.Autosize = true;
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSNAPSHOTS";
            fastTreeListHeaderColumn3.DataConnection.PropertyName = "POZNAMKA";
            fastTreeListHeaderColumn3.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.fastIIDatagrid.Tree.Columns = new FastTreeListHeaderColumn[] {
            fastTreeListHeaderColumn1,
            fastTreeListHeaderColumn2,
            fastTreeListHeaderColumn3};
            this.fastIIDatagrid.Tree.Dock = DockStyle.Fill;
            this.fastIIDatagrid.Tree.DoubleClickedRow = false;
            this.fastIIDatagrid.Tree.Location = new Point(16, 73);
            this.fastIIDatagrid.Tree.Name = "Tree";
            this.fastIIDatagrid.Tree.RowHeight = 16;
            this.fastIIDatagrid.Tree.SelectedIndex = 0;
            this.fastIIDatagrid.Tree.Size = new Size(990, 62);
            this.fastIIDatagrid.Tree.TabIndex = 8;
            this.fastIIDatagrid.Tree.UseFilter = true;
            this.fastIIDatagrid.Tree.OnSelectRow += new FastIITreeList.TreeListOnSelectRow(this.treeList_OnSelectRow);
            this.fastIIDatagrid.OnLoadData += new FastIIDatagrid.LoadData(this.LoadData);
            this.fastIIDatagrid.OnCreateNewObject += new FastIIDatagrid.CreateNewObject(this.OnCreateNewObject);
            this.fastIIDatagrid.OnInsertNewObject += new FastIIDatagrid.InsertNewObject(this.OnInsertNewObject);
            // 
            // collapsePanelEdit
            // 
            this.collapsePanelEdit.Dock = DockStyle.Fill;
            // 
            // collapsePanelEdit.Header
            // 
            this.collapsePanelEdit.Header.Font = new Font("Segoe UI", 9F);
            this.collapsePanelEdit.Header.ForeColor = Color.FromArgb(55, 91, 6);
            this.collapsePanelEdit.Header.Image = ((Image)(resources.GetObject("collapsePanelEdit.Header.Image")));
            this.collapsePanelEdit.Header.Name = "Header";
            this.collapsePanelEdit.Header.TabIndex = 0;
            this.collapsePanelEdit.Header.TabStop = false;
            this.collapsePanelEdit.Header.Text = "Snímek";
            this.collapsePanelEdit.Header.ValidationImage = ((Image)(resources.GetObject("collapsePanelEdit.Header.ValidationImage")));
            this.collapsePanelEdit.LastOpenedHeight = 200;
            this.collapsePanelEdit.Location = new Point(0, 0);
            this.collapsePanelEdit.Margin = new Padding(4, 5, 4, 5);
            this.collapsePanelEdit.Name = "collapsePanelEdit";
            // 
            // collapsePanelEdit.Panel
            // 
            this.collapsePanelEdit.Panel.Controls.Add(this.pictureBox2);
            this.collapsePanelEdit.Panel.Controls.Add(this.panel1);
            this.collapsePanelEdit.Panel.Controls.Add(this.ctrlFastIIText_Poznamka);
            this.collapsePanelEdit.Panel.Controls.Add(this.ctrlFastIIText_Popis);
            this.collapsePanelEdit.Panel.Dock = DockStyle.Fill;
            this.collapsePanelEdit.Panel.FastLayout = false;
            this.collapsePanelEdit.Panel.Location = new Point(0, 58);
            this.collapsePanelEdit.Panel.Name = "fastIIPanel1";
            this.collapsePanelEdit.Panel.Padding = new Padding(10);
            this.collapsePanelEdit.Panel.Size = new Size(1485, 798);
            this.collapsePanelEdit.Panel.TabIndex = 2;
            this.collapsePanelEdit.Panel.UpdateParentWindowClientHeight = false;
            this.collapsePanelEdit.Size = new Size(1485, 859);
            this.collapsePanelEdit.TabIndex = 0;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = Color.Azure;
            this.pictureBox2.Dock = DockStyle.Fill;
            this.pictureBox2.ImeMode = ImeMode.NoControl;
            this.pictureBox2.Location = new Point(10, 124);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(1465, 664);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(10, 104);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1465, 20);
            this.panel1.TabIndex = 3;
            // 
            // ctrlFastIIText_Poznamka
            // 
            this.ctrlFastIIText_Poznamka.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSNAPSHOTS";
            this.ctrlFastIIText_Poznamka.DataConnection.PropertyName = "POZNAMKA";
            this.ctrlFastIIText_Poznamka.Dock = DockStyle.Top;
            this.ctrlFastIIText_Poznamka.Location = new Point(10, 57);
            this.ctrlFastIIText_Poznamka.Name = "ctrlFastIIText_Poznamka";
            this.ctrlFastIIText_Poznamka.Size = new Size(1465, 47);
            this.ctrlFastIIText_Poznamka.TabIndex = 4;
            this.ctrlFastIIText_Poznamka.Text = "ctrlFastIIText_Poznamka";
            this.ctrlFastIIText_Poznamka.ValidationState = true;
            this.ctrlFastIIText_Poznamka.Value = string.Empty;
            // 
            // ctrlFastIIText_Popis
            // 
            this.ctrlFastIIText_Popis.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSNAPSHOTS";
            this.ctrlFastIIText_Popis.DataConnection.PropertyName = "POPIS";
            this.ctrlFastIIText_Popis.Dock = DockStyle.Top;
            this.ctrlFastIIText_Popis.Location = new Point(10, 10);
            this.ctrlFastIIText_Popis.Name = "ctrlFastIIText_Popis";
            this.ctrlFastIIText_Popis.Size = new Size(1465, 47);
            this.ctrlFastIIText_Popis.TabIndex = 0;
            this.ctrlFastIIText_Popis.Text = "ctrlFastIIText_Popis";
            this.ctrlFastIIText_Popis.ValidationState = true;
            this.ctrlFastIIText_Popis.Value = string.Empty;
            // 
            // collapsePanelPreview
            // 
            this.collapsePanelPreview.Dock = DockStyle.Fill;
            // 
            // collapsePanelPreview.Header
            // 
            this.collapsePanelPreview.Header.Font = new Font("Segoe UI", 9F);
            this.collapsePanelPreview.Header.ForeColor = Color.FromArgb(55, 91, 6);
            this.collapsePanelPreview.Header.Image = ((Image)(resources.GetObject("collapsePanelPreview.Header.Image")));
            this.collapsePanelPreview.Header.Name = "Header";
            this.collapsePanelPreview.Header.TabIndex = 0;
            this.collapsePanelPreview.Header.TabStop = false;
            this.collapsePanelPreview.Header.Text = "Snímek";
            this.collapsePanelPreview.Header.ValidationImage = ((Image)(resources.GetObject("collapsePanelPreview.Header.ValidationImage")));
            this.collapsePanelPreview.LastOpenedHeight = 200;
            this.collapsePanelPreview.Location = new Point(0, 0);
            this.collapsePanelPreview.Margin = new Padding(4, 5, 4, 5);
            this.collapsePanelPreview.Name = "collapsePanelPreview";
            // 
            // collapsePanelPreview.Panel
            // 
            this.collapsePanelPreview.Panel.Controls.Add(this.pictureBox1);
            this.collapsePanelPreview.Panel.Dock = DockStyle.Fill;
            this.collapsePanelPreview.Panel.FastLayout = false;
            this.collapsePanelPreview.Panel.Location = new Point(0, 58);
            this.collapsePanelPreview.Panel.Name = "fastIIPanel1";
            this.collapsePanelPreview.Panel.Padding = new Padding(10);
            this.collapsePanelPreview.Panel.Size = new Size(990, 328);
            this.collapsePanelPreview.Panel.TabIndex = 2;
            this.collapsePanelPreview.Panel.UpdateParentWindowClientHeight = false;
            this.collapsePanelPreview.Size = new Size(990, 389);
            this.collapsePanelPreview.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Azure;
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.ImeMode = ImeMode.NoControl;
            this.pictureBox1.Location = new Point(10, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(970, 308);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // toolStripButton_CreateSnapshot
            // 
            this.toolStripButton_CreateSnapshot.Image = ((Image)(resources.GetObject("toolStripButton_CreateSnapshot.Image")));
            this.toolStripButton_CreateSnapshot.ImageTransparentColor = Color.Magenta;
            this.toolStripButton_CreateSnapshot.Name = "toolStripButton_CreateSnapshot";
            this.toolStripButton_CreateSnapshot.Size = new Size(167, 29);
            this.toolStripButton_CreateSnapshot.Text = "Smazat snímek";
            this.toolStripButton_CreateSnapshot.Click += new EventHandler(this.OnDeleteObject);
            // 
            // fastIIPanel1
            // 
            this.fastIIPanel1.FastLayout = false;
            this.fastIIPanel1.Location = new Point(0, 14);
            this.fastIIPanel1.Name = "fastIIPanel1";
            this.fastIIPanel1.Size = new Size(988, 200);
            this.fastIIPanel1.TabIndex = 1;
            this.fastIIPanel1.UpdateParentWindowClientHeight = false;
            // 
            // frmFastIISnapshots
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1533, 1015);
            this.Controls.Add(this.fastIIDatagrid);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "frmFastIISnapshots";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Snímky";
            this.fastIIDatagrid.EditPanel.ResumeLayout(false);
            this.fastIIDatagrid.PreviewPanel.ResumeLayout(false);
            this.fastIIDatagrid.ResumeLayout(false);
            this.fastIIDatagrid.PerformLayout();
            this.collapsePanelEdit.Panel.ResumeLayout(false);
            this.collapsePanelEdit.Panel.PerformLayout();
            this.collapsePanelEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.collapsePanelPreview.Panel.ResumeLayout(false);
            this.collapsePanelPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
