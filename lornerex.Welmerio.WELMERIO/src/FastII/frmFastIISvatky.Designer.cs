namespace lornerex.Welmerio.WELMERIO.FastII
{
    partial class frmFastIISvatky
    {
        /// <summary>
        /// Vyžaduje se proměnná návrháře.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Uvolněte všechny používané prostředky.
        /// </summary>
        /// <param name="disposing">hodnota true, když by se měl spravovaný prostředek odstranit; jinak false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kód generovaný Návrhářem systému Windows

        /// <summary>
        /// Metoda vyžadovaná pro podporu Návrháře - neupravujte
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn4 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn5 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIISvatky));
            this.ffSvatky = new lornerex.Libs.FastII.FastIIDatagrid();
            this.fcpValidation = new lornerex.Libs.FastII.FastIICollapsePanel();
            this.ctrlValidation = new lornerex.Libs.FastII.ctrlFastIIGroup();
            this.ctrlDen = new lornerex.Libs.FastII.ctrlFastIINum();
            this.ctrlMesic = new lornerex.Libs.FastII.ctrlFastIINum();
            this.ctrlRok = new lornerex.Libs.FastII.ctrlFastIINum();
            this.ctrlText = new lornerex.Libs.FastII.ctrlFastIIText();
            this.fstToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fstPreddefinovatSvatky = new System.Windows.Forms.ToolStripSplitButton();
            this.fstPreddefinovanSvatkyStandardni = new System.Windows.Forms.ToolStripMenuItem();
            this.fstPreddefinovanSvatky2006 = new System.Windows.Forms.ToolStripMenuItem();
            this.fstPreddefinovanSvatky2007 = new System.Windows.Forms.ToolStripMenuItem();
            this.fstPreddefinovanSvatky2009 = new System.Windows.Forms.ToolStripMenuItem();
            this.fstPreddefinovanSvatky2010 = new System.Windows.Forms.ToolStripMenuItem();
            this.fstPreddefinovanSvatky2010_Bez_LP = new System.Windows.Forms.ToolStripMenuItem();
            this.fstPreddefinovanSvatky2010_Vcetne_LP = new System.Windows.Forms.ToolStripMenuItem();
            this.fsPreddefinovanSvatky2010_Velikonocni_pondeli_pro_Tellaza = new System.Windows.Forms.ToolStripMenuItem();
            this.fstPreddefinovanSvatky2011 = new System.Windows.Forms.ToolStripMenuItem();
            this.fstPreddefinovanSvatky2012 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fstVymazatSvatky = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.ctrlFirma = new lornerex.Libs.FastII.ctrlFastIIReference();
            this.ffSvatky.EditPanel.SuspendLayout();
            this.ffSvatky.SuspendLayout();
            this.fcpValidation.Panel.SuspendLayout();
            this.fcpValidation.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // ffSvatky
            // 
            this.ffSvatky.BackColor = System.Drawing.SystemColors.Window;
            this.ffSvatky.DataMode = lornerex.Libs.FastII.FastIIDatagrid.FormDataMode.LoadFull;
            this.ffSvatky.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ffSvatky.DynamicSearch = true;
            // 
            // ffSvatky.EditPanel
            // 
            this.ffSvatky.EditPanel.AutoScroll = true;
            this.ffSvatky.EditPanel.Controls.Add(this.fcpValidation);
            this.ffSvatky.EditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ffSvatky.EditPanel.FastLayout = false;
            this.ffSvatky.EditPanel.Location = new System.Drawing.Point(16, 57);
            this.ffSvatky.EditPanel.Name = "EditPanel";
            this.ffSvatky.EditPanel.Size = new System.Drawing.Size(523, 471);
            this.ffSvatky.EditPanel.TabIndex = 6;
            this.ffSvatky.EditPanel.UpdateParentWindowClientHeight = false;
            this.ffSvatky.EditPanel.Visible = false;
            this.ffSvatky.Filter.Dock = System.Windows.Forms.DockStyle.Top;
            this.ffSvatky.Filter.FastLayout = true;
            this.ffSvatky.Filter.Location = new System.Drawing.Point(0, 34);
            this.ffSvatky.Filter.Name = "Filter";
            this.ffSvatky.Filter.Padding = new System.Windows.Forms.Padding(8);
            this.ffSvatky.Filter.Size = new System.Drawing.Size(523, 16);
            this.ffSvatky.Filter.TabIndex = 2;
            this.ffSvatky.Filter.UpdateParentWindowClientHeight = false;
            this.ffSvatky.Location = new System.Drawing.Point(0, 81);
            this.ffSvatky.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ffSvatky.Name = "ffSvatky";
            this.ffSvatky.Padding = new System.Windows.Forms.Padding(16);
            // 
            // ffSvatky.PreviewPanel
            // 
            this.ffSvatky.PreviewPanel.BackColor = System.Drawing.SystemColors.Window;
            this.ffSvatky.PreviewPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ffSvatky.PreviewPanel.FastLayout = false;
            this.ffSvatky.PreviewPanel.Location = new System.Drawing.Point(16, 284);
            this.ffSvatky.PreviewPanel.Name = "PreviewPanel";
            this.ffSvatky.PreviewPanel.Size = new System.Drawing.Size(523, 244);
            this.ffSvatky.PreviewPanel.TabIndex = 5;
            this.ffSvatky.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.ffSvatky.PrimaryFilterPropertyName = "NAZEV";
            this.ffSvatky.ReadOnlyEnableDetails = false;
            this.ffSvatky.Size = new System.Drawing.Size(555, 576);
            this.ffSvatky.StartMode = lornerex.Libs.FastII.FastIIDatagrid.FormStartMode.Look;
            this.ffSvatky.State = lornerex.Libs.FastII.FastIIDatagrid.FormWinState.Look;
            this.ffSvatky.TabIndex = 0;
            // 
            // ffSvatky.Tools
            // 
            this.ffSvatky.Tools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fstToolStripSeparator1,
            this.fstPreddefinovatSvatky});
            this.ffSvatky.Tools.Location = new System.Drawing.Point(16, 16);
            this.ffSvatky.Tools.Name = "Tools";
            this.ffSvatky.Tools.Size = new System.Drawing.Size(523, 25);
            this.ffSvatky.Tools.TabIndex = 0;
            // 
            // ffSvatky.Tree
            // 
            this.ffSvatky.Tree.BackColor = System.Drawing.SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSVATEK";
            fastTreeListHeaderColumn1.DataConnection.PropertyName = "LANG";
            fastTreeListHeaderColumn1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn1.Group = true;
            fastTreeListHeaderColumn1.MeasureValue.MeasureValue = "year_";
            fastTreeListHeaderColumn1.MeasureValue.Used = true;
            fastTreeListHeaderColumn2.Autosize = true;
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSVATEK";
            fastTreeListHeaderColumn2.DataConnection.PropertyName = "NAZEV";
            fastTreeListHeaderColumn2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSVATEK";
            fastTreeListHeaderColumn3.DataConnection.PropertyName = "DEN";
            fastTreeListHeaderColumn3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn4.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSVATEK";
            fastTreeListHeaderColumn4.DataConnection.PropertyName = "MESIC";
            fastTreeListHeaderColumn4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn5.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSVATEK";
            fastTreeListHeaderColumn5.DataConnection.PropertyName = "ROK";
            fastTreeListHeaderColumn5.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.ffSvatky.Tree.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[] {
            fastTreeListHeaderColumn1,
            fastTreeListHeaderColumn2,
            fastTreeListHeaderColumn3,
            fastTreeListHeaderColumn4,
            fastTreeListHeaderColumn5};
            this.ffSvatky.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ffSvatky.Tree.DoubleClickedRow = false;
            this.ffSvatky.Tree.Location = new System.Drawing.Point(16, 57);
            this.ffSvatky.Tree.Name = "Tree";
            this.ffSvatky.Tree.RowHeight = 16;
            this.ffSvatky.Tree.SelectedIndex = 0;
            this.ffSvatky.Tree.Size = new System.Drawing.Size(523, 174);
            this.ffSvatky.Tree.TabIndex = 8;
            this.ffSvatky.Tree.UseFilter = true;
            this.ffSvatky.OnLoadData += new lornerex.Libs.FastII.FastIIDatagrid.LoadData(this.ffSvatky_OnLoadData);
            this.ffSvatky.OnCreateNewObject += new lornerex.Libs.FastII.FastIIDatagrid.CreateNewObject(this.ffSvatky_OnCreateNewObject);
            this.ffSvatky.OnInsertNewObject += new lornerex.Libs.FastII.FastIIDatagrid.InsertNewObject(this.ffSvatky_OnInsertNewObject);
            this.ffSvatky.OnUpdateObject += new lornerex.Libs.FastII.FastIIDatagrid.UpdateObject(this.ffSvatky_OnUpdateObject);
            this.ffSvatky.OnDeleteObject += new lornerex.Libs.FastII.FastIIDatagrid.DeleteObject(this.ffSvatky_OnDeleteObject);
            // 
            // fcpValidation
            // 
            this.fcpValidation.Dock = System.Windows.Forms.DockStyle.Top;
            this.fcpValidation.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fcpValidation.Header.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(91)))), ((int)(((byte)(6)))));
            this.fcpValidation.Header.Name = "Header";
            this.fcpValidation.Header.TabIndex = 0;
            this.fcpValidation.Header.TabStop = false;
            this.fcpValidation.Header.Text = "Detail svátku";
            this.fcpValidation.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("Header.ValidationImage")));
            this.fcpValidation.LastOpenedHeight = 200;
            this.fcpValidation.Location = new System.Drawing.Point(0, 0);
            this.fcpValidation.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fcpValidation.Name = "fcpValidation";
            // 
            // fcpValidation.Panel
            // 
            this.fcpValidation.Panel.Controls.Add(this.ctrlValidation);
            this.fcpValidation.Panel.Controls.Add(this.ctrlDen);
            this.fcpValidation.Panel.Controls.Add(this.ctrlMesic);
            this.fcpValidation.Panel.Controls.Add(this.ctrlRok);
            this.fcpValidation.Panel.Controls.Add(this.ctrlText);
            this.fcpValidation.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.fcpValidation.Panel.FastLayout = true;
            this.fcpValidation.Panel.Location = new System.Drawing.Point(0, 34);
            this.fcpValidation.Panel.Name = "Panel";
            this.fcpValidation.Panel.Padding = new System.Windows.Forms.Padding(10);
            this.fcpValidation.Panel.Size = new System.Drawing.Size(523, 88);
            this.fcpValidation.Panel.TabIndex = 2;
            this.fcpValidation.Panel.UpdateParentWindowClientHeight = false;
            this.fcpValidation.Size = new System.Drawing.Size(523, 125);
            this.fcpValidation.TabIndex = 1;
            // 
            // ctrlValidation
            // 
            this.ctrlValidation.AutoWidth = true;
            this.ctrlValidation.Caption.Caption = "Validace svátku";
            this.ctrlValidation.Caption.Used = true;
            this.ctrlValidation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ctrlValidation.LineEnd = true;
            this.ctrlValidation.LineStart = true;
            this.ctrlValidation.Location = new System.Drawing.Point(12, 12);
            this.ctrlValidation.Name = "ctrlValidation";
            this.ctrlValidation.Size = new System.Drawing.Size(499, 26);
            this.ctrlValidation.TabIndex = 2;
            this.ctrlValidation.Text = "Validace svátku";
            this.ctrlValidation.ValidationState = true;
            // 
            // ctrlDen
            // 
            this.ctrlDen.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSVATEK";
            this.ctrlDen.DataConnection.PropertyName = "DEN";
            this.ctrlDen.Location = new System.Drawing.Point(12, 42);
            this.ctrlDen.Name = "ctrlDen";
            this.ctrlDen.Size = new System.Drawing.Size(81, 34);
            this.ctrlDen.TabIndex = 3;
            this.ctrlDen.Text = "ctrlDen";
            this.ctrlDen.ValidationState = true;
            this.ctrlDen.Value = 0;
            // 
            // ctrlMesic
            // 
            this.ctrlMesic.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSVATEK";
            this.ctrlMesic.DataConnection.PropertyName = "MESIC";
            this.ctrlMesic.Location = new System.Drawing.Point(97, 42);
            this.ctrlMesic.Name = "ctrlMesic";
            this.ctrlMesic.Size = new System.Drawing.Size(81, 34);
            this.ctrlMesic.TabIndex = 4;
            this.ctrlMesic.Text = "ctrlMesic";
            this.ctrlMesic.ValidationState = true;
            this.ctrlMesic.Value = 0;
            // 
            // ctrlRok
            // 
            this.ctrlRok.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSVATEK";
            this.ctrlRok.DataConnection.PropertyName = "ROK";
            this.ctrlRok.Location = new System.Drawing.Point(182, 42);
            this.ctrlRok.Name = "ctrlRok";
            this.ctrlRok.Size = new System.Drawing.Size(81, 34);
            this.ctrlRok.TabIndex = 5;
            this.ctrlRok.Text = "ctrlRok";
            this.ctrlRok.ValidationState = true;
            this.ctrlRok.Value = 0;
            // 
            // ctrlText
            // 
            this.ctrlText.AutoWidth = true;
            this.ctrlText.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbSVATEK";
            this.ctrlText.DataConnection.PropertyName = "NAZEV";
            this.ctrlText.Location = new System.Drawing.Point(267, 42);
            this.ctrlText.Name = "ctrlText";
            this.ctrlText.Size = new System.Drawing.Size(244, 34);
            this.ctrlText.TabIndex = 6;
            this.ctrlText.Text = "ctrlText";
            this.ctrlText.ValidationState = true;
            this.ctrlText.Value = "";
            // 
            // fstToolStripSeparator1
            // 
            this.fstToolStripSeparator1.Name = "fstToolStripSeparator1";
            this.fstToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // fstPreddefinovatSvatky
            // 
            this.fstPreddefinovatSvatky.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fstPreddefinovanSvatkyStandardni,
            this.fstPreddefinovanSvatky2006,
            this.fstPreddefinovanSvatky2007,
            this.fstPreddefinovanSvatky2009,
            this.fstPreddefinovanSvatky2010,
            this.fstPreddefinovanSvatky2010_Bez_LP,
            this.fstPreddefinovanSvatky2010_Vcetne_LP,
            this.fsPreddefinovanSvatky2010_Velikonocni_pondeli_pro_Tellaza,
            this.fstPreddefinovanSvatky2011,
            this.fstPreddefinovanSvatky2012,
            this.toolStripSeparator1,
            this.fstVymazatSvatky});
            this.fstPreddefinovatSvatky.Image = ((System.Drawing.Image)(resources.GetObject("fstPreddefinovatSvatky.Image")));
            this.fstPreddefinovatSvatky.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fstPreddefinovatSvatky.Name = "fstPreddefinovatSvatky";
            this.fstPreddefinovatSvatky.Size = new System.Drawing.Size(111, 22);
            this.fstPreddefinovatSvatky.Text = "Předdefinovat";
            // 
            // fstPreddefinovanSvatkyStandardni
            // 
            this.fstPreddefinovanSvatkyStandardni.Image = ((System.Drawing.Image)(resources.GetObject("fstPreddefinovanSvatkyStandardni.Image")));
            this.fstPreddefinovanSvatkyStandardni.Name = "fstPreddefinovanSvatkyStandardni";
            this.fstPreddefinovanSvatkyStandardni.Size = new System.Drawing.Size(169, 22);
            this.fstPreddefinovanSvatkyStandardni.Text = "Standardní";
            this.fstPreddefinovanSvatkyStandardni.Click += new System.EventHandler(this.fstPreddefinovanSvatkyStandardni_Click);
            // 
            // fstPreddefinovanSvatky2006
            // 
            this.fstPreddefinovanSvatky2006.Image = ((System.Drawing.Image)(resources.GetObject("fstPreddefinovanSvatky2006.Image")));
            this.fstPreddefinovanSvatky2006.Name = "fstPreddefinovanSvatky2006";
            this.fstPreddefinovanSvatky2006.Size = new System.Drawing.Size(169, 22);
            this.fstPreddefinovanSvatky2006.Text = "Rok 2006";
            this.fstPreddefinovanSvatky2006.Click += new System.EventHandler(this.fstPreddefinovanSvatky2006_Click);
            // 
            // fstPreddefinovanSvatky2007
            // 
            this.fstPreddefinovanSvatky2007.Image = ((System.Drawing.Image)(resources.GetObject("fstPreddefinovanSvatky2007.Image")));
            this.fstPreddefinovanSvatky2007.Name = "fstPreddefinovanSvatky2007";
            this.fstPreddefinovanSvatky2007.Size = new System.Drawing.Size(169, 22);
            this.fstPreddefinovanSvatky2007.Text = "Rok 2007";
            this.fstPreddefinovanSvatky2007.Click += new System.EventHandler(this.fstPreddefinovanSvatky2007_Click);
            // 
            // fstPreddefinovanSvatky2009
            // 
            this.fstPreddefinovanSvatky2009.Image = ((System.Drawing.Image)(resources.GetObject("fstPreddefinovanSvatky2009.Image")));
            this.fstPreddefinovanSvatky2009.Name = "fstPreddefinovanSvatky2009";
            this.fstPreddefinovanSvatky2009.Size = new System.Drawing.Size(169, 22);
            this.fstPreddefinovanSvatky2009.Text = "Rok 2009";
            this.fstPreddefinovanSvatky2009.Click += new System.EventHandler(this.fstPreddefinovanSvatky2009_Click);
            // 
            // fstPreddefinovanSvatky2010
            // 
            this.fstPreddefinovanSvatky2010.Image = ((System.Drawing.Image)(resources.GetObject("fstPreddefinovanSvatky2010.Image")));
            this.fstPreddefinovanSvatky2010.Name = "fstPreddefinovanSvatky2010";
            this.fstPreddefinovanSvatky2010.Size = new System.Drawing.Size(169, 22);
            this.fstPreddefinovanSvatky2010.Text = "Rok 2010";
            this.fstPreddefinovanSvatky2010.Click += new System.EventHandler(this.fstPreddefinovanSvatky2010_Click);
            // 
            // fstPreddefinovanSvatky2010_Bez_LP
            // 
            this.fstPreddefinovanSvatky2010_Bez_LP.Image = ((System.Drawing.Image)(resources.GetObject("fstPreddefinovanSvatky2010_Bez_LP.Image")));
            this.fstPreddefinovanSvatky2010_Bez_LP.Name = "fstPreddefinovanSvatky2010_Bez_LP";
            this.fstPreddefinovanSvatky2010_Bez_LP.Size = new System.Drawing.Size(169, 22);
            this.fstPreddefinovanSvatky2010_Bez_LP.Text = "Rok 2010 bez LP";
            this.fstPreddefinovanSvatky2010_Bez_LP.Click += new System.EventHandler(this.fstPreddefinovanSvatky2010_Bez_LP_Click);
            // 
            // fstPreddefinovanSvatky2010_Vcetne_LP
            // 
            this.fstPreddefinovanSvatky2010_Vcetne_LP.Image = ((System.Drawing.Image)(resources.GetObject("fstPreddefinovanSvatky2010_Vcetne_LP.Image")));
            this.fstPreddefinovanSvatky2010_Vcetne_LP.Name = "fstPreddefinovanSvatky2010_Vcetne_LP";
            this.fstPreddefinovanSvatky2010_Vcetne_LP.Size = new System.Drawing.Size(169, 22);
            this.fstPreddefinovanSvatky2010_Vcetne_LP.Text = "Rok 2010 s LP";
            this.fstPreddefinovanSvatky2010_Vcetne_LP.Click += new System.EventHandler(this.fstPreddefinovanSvatky2010_Vcetne_LP_Click);
            // 
            // fsPreddefinovanSvatky2010_Velikonocni_pondeli_pro_Tellaza
            // 
            this.fsPreddefinovanSvatky2010_Velikonocni_pondeli_pro_Tellaza.Image = ((System.Drawing.Image)(resources.GetObject("fsPreddefinovanSvatky2010_Velikonocni_pondeli_pro_Tellaza.Image")));
            this.fsPreddefinovanSvatky2010_Velikonocni_pondeli_pro_Tellaza.Name = "fsPreddefinovanSvatky2010_Velikonocni_pondeli_pro_Tellaza";
            this.fsPreddefinovanSvatky2010_Velikonocni_pondeli_pro_Tellaza.Size = new System.Drawing.Size(169, 22);
            this.fsPreddefinovanSvatky2010_Velikonocni_pondeli_pro_Tellaza.Text = "Rok 2010 pro Hodonín";
            this.fsPreddefinovanSvatky2010_Velikonocni_pondeli_pro_Tellaza.Click += new System.EventHandler(this.fsPreddefinovanSvatky2010_Velikonocni_pondeli_pro_Tellaza_Click);
            // 
            // fstPreddefinovanSvatky2011
            // 
            this.fstPreddefinovanSvatky2011.Image = ((System.Drawing.Image)(resources.GetObject("fstPreddefinovanSvatky2011.Image")));
            this.fstPreddefinovanSvatky2011.Name = "fstPreddefinovanSvatky2011";
            this.fstPreddefinovanSvatky2011.Size = new System.Drawing.Size(169, 22);
            this.fstPreddefinovanSvatky2011.Text = "Rok 2011";
            this.fstPreddefinovanSvatky2011.Click += new System.EventHandler(this.fstPreddefinovanSvatky2011_Click);
            // 
            // fstPreddefinovanSvatky2012
            // 
            this.fstPreddefinovanSvatky2012.Image = ((System.Drawing.Image)(resources.GetObject("fstPreddefinovanSvatky2012.Image")));
            this.fstPreddefinovanSvatky2012.Name = "fstPreddefinovanSvatky2012";
            this.fstPreddefinovanSvatky2012.Size = new System.Drawing.Size(169, 22);
            this.fstPreddefinovanSvatky2012.Text = "Rok 2012";
            this.fstPreddefinovanSvatky2012.Click += new System.EventHandler(this.fstPreddefinovanSvatky2012_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(166, 6);
            // 
            // fstVymazatSvatky
            // 
            this.fstVymazatSvatky.Image = ((System.Drawing.Image)(resources.GetObject("fstVymazatSvatky.Image")));
            this.fstVymazatSvatky.Name = "fstVymazatSvatky";
            this.fstVymazatSvatky.Size = new System.Drawing.Size(169, 22);
            this.fstVymazatSvatky.Text = "Vymazat vše...";
            this.fstVymazatSvatky.Click += new System.EventHandler(this.fstVymazatSvatky_Click);
            // 
            // pnlFilter
            // 
            this.pnlFilter.BackColor = System.Drawing.Color.OldLace;
            this.pnlFilter.Controls.Add(this.ctrlFirma);
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFilter.Location = new System.Drawing.Point(0, 0);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Padding = new System.Windows.Forms.Padding(20);
            this.pnlFilter.Size = new System.Drawing.Size(555, 81);
            this.pnlFilter.TabIndex = 1;
            // 
            // ctrlFirma
            // 
            this.ctrlFirma.Caption.Caption = "Pracovní smlouva";
            this.ctrlFirma.Caption.Used = true;
            this.ctrlFirma.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlFirma.Key = ((long)(0));
            this.ctrlFirma.Location = new System.Drawing.Point(20, 20);
            this.ctrlFirma.Name = "ctrlFirma";
            this.ctrlFirma.Reference.Reference.FullTypeName = "lornerex.Welmerio.Objects.bbFIRMA";
            this.ctrlFirma.Reference.Reference.PropertyName = "ID_FIRMY";
            this.ctrlFirma.Reference.Used = true;
            this.ctrlFirma.Size = new System.Drawing.Size(515, 36);
            this.ctrlFirma.TabIndex = 0;
            this.ctrlFirma.Text = "Organizace";
            this.ctrlFirma.ValidationState = true;
            this.ctrlFirma.ValueLong = 0;
            this.ctrlFirma.OnActionInvoked += new lornerex.Libs.FastII.FastIIActionInvoked(this.ctrlFirma_OnActionInvoked);
            // 
            // frmFastIISvatky
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 657);
            this.Controls.Add(this.ffSvatky);
            this.Controls.Add(this.pnlFilter);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFastIISvatky";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Svátky";
            this.ffSvatky.EditPanel.ResumeLayout(false);
            this.ffSvatky.ResumeLayout(false);
            this.ffSvatky.PerformLayout();
            this.fcpValidation.Panel.ResumeLayout(false);
            this.fcpValidation.Panel.PerformLayout();
            this.fcpValidation.ResumeLayout(false);
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private lornerex.Libs.FastII.FastIIDatagrid ffSvatky;
        private System.Windows.Forms.ToolStripSeparator fstToolStripSeparator1;
        private System.Windows.Forms.Panel pnlFilter;
        private lornerex.Libs.FastII.ctrlFastIIReference ctrlFirma;
        private System.Windows.Forms.ToolStripSplitButton fstPreddefinovatSvatky;
        private System.Windows.Forms.ToolStripMenuItem fstPreddefinovanSvatkyStandardni;
        private System.Windows.Forms.ToolStripMenuItem fstPreddefinovanSvatky2006;
        private System.Windows.Forms.ToolStripMenuItem fstPreddefinovanSvatky2007;
        private System.Windows.Forms.ToolStripMenuItem fstPreddefinovanSvatky2009;
        private System.Windows.Forms.ToolStripMenuItem fstPreddefinovanSvatky2010;
        private System.Windows.Forms.ToolStripMenuItem fstPreddefinovanSvatky2010_Bez_LP;
        private System.Windows.Forms.ToolStripMenuItem fstPreddefinovanSvatky2010_Vcetne_LP;
        private System.Windows.Forms.ToolStripMenuItem fsPreddefinovanSvatky2010_Velikonocni_pondeli_pro_Tellaza;
        private System.Windows.Forms.ToolStripMenuItem fstPreddefinovanSvatky2011;
        private System.Windows.Forms.ToolStripMenuItem fstPreddefinovanSvatky2012;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem fstVymazatSvatky;
        private lornerex.Libs.FastII.FastIICollapsePanel fcpValidation;
        private lornerex.Libs.FastII.ctrlFastIIGroup ctrlValidation;
        private lornerex.Libs.FastII.ctrlFastIINum ctrlDen;
        private lornerex.Libs.FastII.ctrlFastIINum ctrlMesic;
        private lornerex.Libs.FastII.ctrlFastIINum ctrlRok;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlText;
    }
}
