namespace lornerex.Welmerio.WELMERIO.FastII
{
    partial class frmFastIIVozidlaLarge
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn4 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn5 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(lornerex.Welmerio.WELMERIO.FastII.frmFastIIVozidlaLarge));
            this.gridFastII = new lornerex.Libs.FastII.FastIIDatagrid();
            this.fcpSystemDB0 = new lornerex.Libs.FastII.FastIICollapsePanel();
            this.ctrlFastIIText0 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIDatetime0 = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.ctrlFastIIBool20 = new lornerex.Libs.FastII.ctrlFastIIBool();
            this.ctrlFastIIBool19 = new lornerex.Libs.FastII.ctrlFastIIBool();
            this.ctrlFastIIBool18 = new lornerex.Libs.FastII.ctrlFastIIBool();
            this.ctrlFastIIBool16 = new lornerex.Libs.FastII.ctrlFastIIBool();
            this.ctrlFastIIBool17 = new lornerex.Libs.FastII.ctrlFastIIBool();
            this.fcpSystemDB1 = new lornerex.Libs.FastII.FastIICollapsePanel();
            this.ctrlFastIIText8 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText7 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText6 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText5 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIINum1 = new lornerex.Libs.FastII.ctrlFastIINum();
            this.ctrlFastIINum0 = new lornerex.Libs.FastII.ctrlFastIINum();
            this.ctrlFastIICombo1 = new lornerex.Libs.FastII.ctrlFastIICombo();
            this.ctrlFastIICombo0 = new lornerex.Libs.FastII.ctrlFastIICombo();
            this.ctrlFastIIReference1 = new lornerex.Libs.FastII.ctrlFastIIReference();
            this.ctrlFastIIReference0 = new lornerex.Libs.FastII.ctrlFastIIReference();
            this.ctrlFastIIText9 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText4 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText0SELC = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText1SELP = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText3SELN = new lornerex.Libs.FastII.ctrlFastIIText();
            this.fcpSysTreeCol0 = new lornerex.Libs.FastII.FastIICollapsePanel();
            this.ctrlFastIIText0Caption = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText1Id = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText2Vymazano = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIINum0Rok = new lornerex.Libs.FastII.ctrlFastIINum();
            this.ctrlFastIINum1Pocet = new lornerex.Libs.FastII.ctrlFastIINum();
            this.ctrlFastIIText3 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText2 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText1 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText10 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.gridFastII.EditPanel.SuspendLayout();
            this.gridFastII.Filter.SuspendLayout();
            this.gridFastII.PreviewPanel.SuspendLayout();
            this.gridFastII.SuspendLayout();
            this.fcpSystemDB0.Panel.SuspendLayout();
            this.fcpSystemDB0.SuspendLayout();
            this.fcpSystemDB1.Panel.SuspendLayout();
            this.fcpSystemDB1.SuspendLayout();
            this.fcpSysTreeCol0.Panel.SuspendLayout();
            this.fcpSysTreeCol0.SuspendLayout();
            this.SuspendLayout();
            // 
            // FRM_FastII
            // 
            this.gridFastII.BackColor = System.Drawing.SystemColors.Window;
            this.gridFastII.DataMode = lornerex.Libs.FastII.FastIIDatagrid.FormDataMode.LoadFull;
            this.gridFastII.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFastII.DynamicSearch = true;
            // 
            // FRM_FastII.EditPanel
            // 
            this.gridFastII.EditPanel.AutoScroll = true;
            this.gridFastII.EditPanel.Controls.Add(this.fcpSystemDB0);
            this.gridFastII.EditPanel.Controls.Add(this.fcpSystemDB1);
            this.gridFastII.EditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFastII.EditPanel.FastLayout = false;
            this.gridFastII.EditPanel.Location = new System.Drawing.Point(16, 73);
            this.gridFastII.EditPanel.Name = "EditPanel";
            this.gridFastII.EditPanel.Size = new System.Drawing.Size(850, 449);
            this.gridFastII.EditPanel.TabIndex = 6;
            this.gridFastII.EditPanel.UpdateParentWindowClientHeight = false;
            this.gridFastII.EditPanel.Visible = false;
            // 
            // FRM_FastII.Filter
            // 
            this.gridFastII.Filter.Controls.Add(this.ctrlFastIIText0SELC);
            this.gridFastII.Filter.Controls.Add(this.ctrlFastIIText1SELP);
            this.gridFastII.Filter.Controls.Add(this.ctrlFastIIText3SELN);
            this.gridFastII.Filter.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridFastII.Filter.FastLayout = true;
            this.gridFastII.Filter.Location = new System.Drawing.Point(0, 52);
            this.gridFastII.Filter.Name = "Filter";
            this.gridFastII.Filter.Padding = new System.Windows.Forms.Padding(8);
            this.gridFastII.Filter.Size = new System.Drawing.Size(1275, 67);
            this.gridFastII.Filter.TabIndex = 2;
            this.gridFastII.Filter.UpdateParentWindowClientHeight = false;
            this.gridFastII.Filter.OnValueChanged += new lornerex.Libs.FastII.FastIIValueChanged(this.frmFastIIVozidlaLarge_OnValueChanged);
            this.gridFastII.Location = new System.Drawing.Point(0, 0);
            this.gridFastII.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.gridFastII.MaxRowCout = 1000;
            this.gridFastII.Name = "FRM_FastII";
            this.gridFastII.Padding = new System.Windows.Forms.Padding(24, 25, 24, 25);
            // 
            // FRM_FastII.PreviewPanel
            // 
            this.gridFastII.PreviewPanel.BackColor = System.Drawing.SystemColors.Window;
            this.gridFastII.PreviewPanel.Controls.Add(this.fcpSysTreeCol0);
            this.gridFastII.PreviewPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridFastII.PreviewPanel.FastLayout = false;
            this.gridFastII.PreviewPanel.Location = new System.Drawing.Point(24, 531);
            this.gridFastII.PreviewPanel.Name = "PreviewPanel";
            this.gridFastII.PreviewPanel.Size = new System.Drawing.Size(1275, 298);
            this.gridFastII.PreviewPanel.TabIndex = 5;
            this.gridFastII.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.gridFastII.PrimaryFilterPropertyName = "Caption";
            this.gridFastII.PrimarySortPropertyName = "Caption";
            this.gridFastII.Size = new System.Drawing.Size(1323, 903);
            this.gridFastII.StartMode = lornerex.Libs.FastII.FastIIDatagrid.FormStartMode.Look;
            this.gridFastII.State = lornerex.Libs.FastII.FastIIDatagrid.FormWinState.Look;
            this.gridFastII.TabIndex = 0;
            // 
            // FRM_FastII.Tools
            // 
            this.gridFastII.Tools.Location = new System.Drawing.Point(24, 25);
            this.gridFastII.Tools.Name = "Tools";
            this.gridFastII.Tools.Size = new System.Drawing.Size(1275, 32);
            this.gridFastII.Tools.TabIndex = 0;
            // 
            // FRM_FastII.Tree
            // 
            this.gridFastII.Tree.BackColor = System.Drawing.SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            fastTreeListHeaderColumn1.DataConnection.PropertyName = "Caption";
            fastTreeListHeaderColumn1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            fastTreeListHeaderColumn2.DataConnection.PropertyName = "Id";
            fastTreeListHeaderColumn2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            fastTreeListHeaderColumn3.DataConnection.PropertyName = "POCET";
            fastTreeListHeaderColumn3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn4.Autosize = true;
            fastTreeListHeaderColumn4.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            fastTreeListHeaderColumn4.DataConnection.PropertyName = "CURRENT_SKOD_VIN_CAPTION";
            fastTreeListHeaderColumn4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn5.Caption.Caption = "Sys. #";
            fastTreeListHeaderColumn5.Caption.Used = true;
            fastTreeListHeaderColumn5.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            fastTreeListHeaderColumn5.DataConnection.PropertyName = "SYSID";
            fastTreeListHeaderColumn5.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.gridFastII.Tree.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[] {
        fastTreeListHeaderColumn1,
        fastTreeListHeaderColumn2,
        fastTreeListHeaderColumn3,
        fastTreeListHeaderColumn4,
        fastTreeListHeaderColumn5};
            this.gridFastII.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFastII.Tree.DoubleClickedRow = false;
            this.gridFastII.Tree.Location = new System.Drawing.Point(24, 82);
            this.gridFastII.Tree.Name = "Tree";
            this.gridFastII.Tree.RowHeight = 16;
            this.gridFastII.Tree.SelectedIndex = 0;
            this.gridFastII.Tree.Size = new System.Drawing.Size(1275, 327);
            this.gridFastII.Tree.TabIndex = 8;
            this.gridFastII.Tree.UseFilter = true;
            this.gridFastII.Tree.OnClickRowColumn += new lornerex.Libs.FastII.FastIITreeList.TreeListOnClickRowColumn(this.frmFastIIVozidlaLarge_OnClickRowColumn);
            this.gridFastII.OnLoadData += new lornerex.Libs.FastII.FastIIDatagrid.LoadData(this.frmFastIIVozidlaLarge_LoadData);
            this.gridFastII.OnCreateNewObject += new lornerex.Libs.FastII.FastIIDatagrid.CreateNewObject(this.frmFastIIVozidlaLarge_CreateNewObject);
            this.gridFastII.OnInsertNewObject += new lornerex.Libs.FastII.FastIIDatagrid.InsertNewObject(this.frmFastIIVozidlaLarge_InsertNewObject);
            this.gridFastII.OnUpdateObject += new lornerex.Libs.FastII.FastIIDatagrid.UpdateObject(this.frmFastIIVozidlaLarge_UpdateObject);
            this.gridFastII.OnDeleteObject += new lornerex.Libs.FastII.FastIIDatagrid.DeleteObject(this.frmFastIIVozidlaLarge_DeleteObject);
            this.gridFastII.OnActionInvoked += new lornerex.Libs.FastII.FastIIActionInvoked(this.frmFastIIVozidlaLarge_OnActionInvoked);
            // 
            // fcpSystemDB0
            // 
            this.fcpSystemDB0.CloseOtherPanels = false;
            this.fcpSystemDB0.Dock = System.Windows.Forms.DockStyle.Top;
            this.fcpSystemDB0.Header.Font = new System.Drawing.Font("Tahoma", 9F);
            this.fcpSystemDB0.Header.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(55)), ((System.Byte)(91)), ((System.Byte)(6)));
            this.fcpSystemDB0.Header.Image = ((System.Drawing.Image)(resources.GetObject("fcpSystemDB0.Header.Image")));
            this.fcpSystemDB0.Header.Name = "Header";
            this.fcpSystemDB0.Header.TabIndex = 0;
            this.fcpSystemDB0.Header.TabStop = false;
            this.fcpSystemDB0.Header.Text = "Vozidlo";
            this.fcpSystemDB0.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("fcpSystemDB0.Header.ValidationImage")));
            this.fcpSystemDB0.LastOpenedHeight = 200;
            this.fcpSystemDB0.Location = new System.Drawing.Point(0, 71);
            this.fcpSystemDB0.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fcpSystemDB0.Name = "fcpSystemDB0";
            // 
            // fcpSystemDB0.Panel
            // 
            this.fcpSystemDB0.Panel.Controls.Add(this.ctrlFastIIText0);
            this.fcpSystemDB0.Panel.Controls.Add(this.ctrlFastIIDatetime0);
            this.fcpSystemDB0.Panel.Controls.Add(this.ctrlFastIIBool20);
            this.fcpSystemDB0.Panel.Controls.Add(this.ctrlFastIIBool19);
            this.fcpSystemDB0.Panel.Controls.Add(this.ctrlFastIIBool18);
            this.fcpSystemDB0.Panel.Controls.Add(this.ctrlFastIIBool16);
            this.fcpSystemDB0.Panel.Controls.Add(this.ctrlFastIIBool17);
            this.fcpSystemDB0.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.fcpSystemDB0.Panel.FastLayout = true;
            this.fcpSystemDB0.Panel.Location = new System.Drawing.Point(0, 52);
            this.fcpSystemDB0.Panel.Name = "Panel";
            this.fcpSystemDB0.Panel.Padding = new System.Windows.Forms.Padding(8);
            this.fcpSystemDB0.Panel.Size = new System.Drawing.Size(850, 16);
            this.fcpSystemDB0.Panel.TabIndex = 2;
            this.fcpSystemDB0.Panel.UpdateParentWindowClientHeight = false;
            this.fcpSystemDB0.Size = new System.Drawing.Size(850, 71);
            this.fcpSystemDB0.TabIndex = 1;
            // 
            // ctrlFastIIText0
            // 
            this.ctrlFastIIText0.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText0.DataConnection.PropertyName = "SPZ";
            this.ctrlFastIIText0.Location = new System.Drawing.Point(2, 2);
            this.ctrlFastIIText0.Name = "ctrlFastIIText0";
            this.ctrlFastIIText0.Size = new System.Drawing.Size(117, 47);
            this.ctrlFastIIText0.TabIndex = 0;
            this.ctrlFastIIText0.Value = "";
            this.ctrlFastIIText0.ValidationState = true;
            // 
            // ctrlFastIIDatetime0
            // 
            this.ctrlFastIIDatetime0.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIDatetime0.DataConnection.PropertyName = "DTPREV";
            this.ctrlFastIIDatetime0.LineEnd = true;
            this.ctrlFastIIDatetime0.Location = new System.Drawing.Point(2, 53);
            this.ctrlFastIIDatetime0.Name = "ctrlFastIIDatetime0";
            this.ctrlFastIIDatetime0.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime0.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime0.Size = new System.Drawing.Size(141, 47);
            this.ctrlFastIIDatetime0.TabIndex = 1;
            this.ctrlFastIIDatetime0.Value = new System.DateTime(1998, 12, 31, 23, 0, 0, 0);
            this.ctrlFastIIDatetime0.ValidationState = true;
            // 
            // ctrlFastIIBool20
            // 
            this.ctrlFastIIBool20.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIBool20.DataConnection.PropertyName = "VLECNY_BOOL";
            this.ctrlFastIIBool20.Location = new System.Drawing.Point(2, 104);
            this.ctrlFastIIBool20.Name = "ctrlFastIIBool20";
            this.ctrlFastIIBool20.Size = new System.Drawing.Size(18, 45);
            this.ctrlFastIIBool20.TabIndex = 2;
            this.ctrlFastIIBool20.Value = false;
            this.ctrlFastIIBool20.ValidationState = true;
            // 
            // ctrlFastIIBool19
            // 
            this.ctrlFastIIBool19.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIBool19.DataConnection.PropertyName = "LEASING_BOOL";
            this.ctrlFastIIBool19.Location = new System.Drawing.Point(24, 104);
            this.ctrlFastIIBool19.Name = "ctrlFastIIBool19";
            this.ctrlFastIIBool19.Size = new System.Drawing.Size(18, 45);
            this.ctrlFastIIBool19.TabIndex = 3;
            this.ctrlFastIIBool19.Value = false;
            this.ctrlFastIIBool19.ValidationState = true;
            // 
            // ctrlFastIIBool18
            // 
            this.ctrlFastIIBool18.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIBool18.DataConnection.PropertyName = "UPLNY_BOOL";
            this.ctrlFastIIBool18.Location = new System.Drawing.Point(46, 104);
            this.ctrlFastIIBool18.Name = "ctrlFastIIBool18";
            this.ctrlFastIIBool18.Size = new System.Drawing.Size(18, 45);
            this.ctrlFastIIBool18.TabIndex = 4;
            this.ctrlFastIIBool18.Value = false;
            this.ctrlFastIIBool18.ValidationState = true;
            // 
            // ctrlFastIIBool16
            // 
            this.ctrlFastIIBool16.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIBool16.DataConnection.PropertyName = "ORIGINAL_PCKT_BOOL";
            this.ctrlFastIIBool16.Location = new System.Drawing.Point(68, 104);
            this.ctrlFastIIBool16.Name = "ctrlFastIIBool16";
            this.ctrlFastIIBool16.Size = new System.Drawing.Size(18, 45);
            this.ctrlFastIIBool16.TabIndex = 5;
            this.ctrlFastIIBool16.Value = false;
            this.ctrlFastIIBool16.ValidationState = true;
            // 
            // ctrlFastIIBool17
            // 
            this.ctrlFastIIBool17.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIBool17.DataConnection.PropertyName = "IN_CERTIFIED_BOOL";
            this.ctrlFastIIBool17.Location = new System.Drawing.Point(90, 104);
            this.ctrlFastIIBool17.Name = "ctrlFastIIBool17";
            this.ctrlFastIIBool17.Size = new System.Drawing.Size(18, 45);
            this.ctrlFastIIBool17.TabIndex = 6;
            this.ctrlFastIIBool17.Value = false;
            this.ctrlFastIIBool17.ValidationState = true;
            // 
            // fcpSystemDB1
            // 
            this.fcpSystemDB1.CloseOtherPanels = false;
            this.fcpSystemDB1.Dock = System.Windows.Forms.DockStyle.Top;
            this.fcpSystemDB1.Header.Font = new System.Drawing.Font("Tahoma", 9F);
            this.fcpSystemDB1.Header.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(55)), ((System.Byte)(91)), ((System.Byte)(6)));
            this.fcpSystemDB1.Header.Image = ((System.Drawing.Image)(resources.GetObject("fcpSystemDB1.Header.Image")));
            this.fcpSystemDB1.Header.Name = "Header";
            this.fcpSystemDB1.Header.TabIndex = 0;
            this.fcpSystemDB1.Header.TabStop = false;
            this.fcpSystemDB1.Header.Text = "Vozidlo";
            this.fcpSystemDB1.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("fcpSystemDB1.Header.ValidationImage")));
            this.fcpSystemDB1.LastOpenedHeight = 200;
            this.fcpSystemDB1.Location = new System.Drawing.Point(0, 0);
            this.fcpSystemDB1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fcpSystemDB1.Name = "fcpSystemDB1";
            // 
            // fcpSystemDB1.Panel
            // 
            this.fcpSystemDB1.Panel.Controls.Add(this.ctrlFastIIText8);
            this.fcpSystemDB1.Panel.Controls.Add(this.ctrlFastIIText7);
            this.fcpSystemDB1.Panel.Controls.Add(this.ctrlFastIIText6);
            this.fcpSystemDB1.Panel.Controls.Add(this.ctrlFastIIText5);
            this.fcpSystemDB1.Panel.Controls.Add(this.ctrlFastIINum1);
            this.fcpSystemDB1.Panel.Controls.Add(this.ctrlFastIINum0);
            this.fcpSystemDB1.Panel.Controls.Add(this.ctrlFastIICombo1);
            this.fcpSystemDB1.Panel.Controls.Add(this.ctrlFastIICombo0);
            this.fcpSystemDB1.Panel.Controls.Add(this.ctrlFastIIReference1);
            this.fcpSystemDB1.Panel.Controls.Add(this.ctrlFastIIReference0);
            this.fcpSystemDB1.Panel.Controls.Add(this.ctrlFastIIText9);
            this.fcpSystemDB1.Panel.Controls.Add(this.ctrlFastIIText4);
            this.fcpSystemDB1.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.fcpSystemDB1.Panel.FastLayout = true;
            this.fcpSystemDB1.Panel.Location = new System.Drawing.Point(0, 52);
            this.fcpSystemDB1.Panel.Name = "Panel";
            this.fcpSystemDB1.Panel.Padding = new System.Windows.Forms.Padding(8);
            this.fcpSystemDB1.Panel.Size = new System.Drawing.Size(850, 16);
            this.fcpSystemDB1.Panel.TabIndex = 2;
            this.fcpSystemDB1.Panel.UpdateParentWindowClientHeight = false;
            this.fcpSystemDB1.Size = new System.Drawing.Size(850, 71);
            this.fcpSystemDB1.TabIndex = 0;
            // 
            // ctrlFastIIText8
            // 
            this.ctrlFastIIText8.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText8.DataConnection.PropertyName = "Caption";
            this.ctrlFastIIText8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ctrlFastIIText8.Location = new System.Drawing.Point(2, 2);
            this.ctrlFastIIText8.Name = "ctrlFastIIText8";
            this.ctrlFastIIText8.Size = new System.Drawing.Size(125, 47);
            this.ctrlFastIIText8.TabIndex = 0;
            this.ctrlFastIIText8.Value = "";
            this.ctrlFastIIText8.ValidationState = true;
            // 
            // ctrlFastIIText7
            // 
            this.ctrlFastIIText7.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText7.DataConnection.PropertyName = "Id";
            this.ctrlFastIIText7.Location = new System.Drawing.Point(2, 53);
            this.ctrlFastIIText7.Name = "ctrlFastIIText7";
            this.ctrlFastIIText7.Size = new System.Drawing.Size(117, 47);
            this.ctrlFastIIText7.TabIndex = 1;
            this.ctrlFastIIText7.Value = "";
            this.ctrlFastIIText7.ValidationState = true;
            // 
            // ctrlFastIIText6
            // 
            this.ctrlFastIIText6.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText6.DataConnection.PropertyName = "Popis";
            this.ctrlFastIIText6.Location = new System.Drawing.Point(2, 104);
            this.ctrlFastIIText6.Name = "ctrlFastIIText6";
            this.ctrlFastIIText6.Size = new System.Drawing.Size(117, 47);
            this.ctrlFastIIText6.TabIndex = 2;
            this.ctrlFastIIText6.Value = "";
            this.ctrlFastIIText6.ValidationState = true;
            // 
            // ctrlFastIIText5
            // 
            this.ctrlFastIIText5.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText5.DataConnection.PropertyName = "Ext1";
            this.ctrlFastIIText5.Location = new System.Drawing.Point(2, 155);
            this.ctrlFastIIText5.Name = "ctrlFastIIText5";
            this.ctrlFastIIText5.Size = new System.Drawing.Size(117, 47);
            this.ctrlFastIIText5.TabIndex = 3;
            this.ctrlFastIIText5.Value = "";
            this.ctrlFastIIText5.ValidationState = true;
            // 
            // ctrlFastIINum1
            // 
            this.ctrlFastIINum1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIINum1.DataConnection.PropertyName = "CAR_VIN_CODE_II";
            this.ctrlFastIINum1.Location = new System.Drawing.Point(2, 206);
            this.ctrlFastIINum1.Name = "ctrlFastIINum1";
            this.ctrlFastIINum1.Size = new System.Drawing.Size(117, 47);
            this.ctrlFastIINum1.TabIndex = 4;
            this.ctrlFastIINum1.Value = 0D;
            this.ctrlFastIINum1.ValidationState = true;
            // 
            // ctrlFastIINum0
            // 
            this.ctrlFastIINum0.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIINum0.DataConnection.PropertyName = "POCET";
            this.ctrlFastIINum0.Location = new System.Drawing.Point(2, 257);
            this.ctrlFastIINum0.Name = "ctrlFastIINum0";
            this.ctrlFastIINum0.Size = new System.Drawing.Size(117, 47);
            this.ctrlFastIINum0.TabIndex = 5;
            this.ctrlFastIINum0.Value = 0D;
            this.ctrlFastIINum0.ValidationState = true;
            // 
            // ctrlFastIICombo1
            // 
            this.ctrlFastIICombo1.AutoWidth = true;
            this.ctrlFastIICombo1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIICombo1.DataConnection.PropertyName = "D_CAT_CD";
            this.ctrlFastIICombo1.LineStart = true;
            this.ctrlFastIICombo1.Location = new System.Drawing.Point(2, 308);
            this.ctrlFastIICombo1.Name = "ctrlFastIICombo1";
            this.ctrlFastIICombo1.Size = new System.Drawing.Size(196, 49);
            this.ctrlFastIICombo1.TabIndex = 6;
            this.ctrlFastIICombo1.ValidationState = true;
            // 
            // ctrlFastIICombo0
            // 
            this.ctrlFastIICombo0.AutoWidth = true;
            this.ctrlFastIICombo0.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIICombo0.DataConnection.PropertyName = "ESF_CAT_CD";
            this.ctrlFastIICombo0.LineEnd = true;
            this.ctrlFastIICombo0.Location = new System.Drawing.Point(2, 361);
            this.ctrlFastIICombo0.Name = "ctrlFastIICombo0";
            this.ctrlFastIICombo0.Size = new System.Drawing.Size(196, 49);
            this.ctrlFastIICombo0.TabIndex = 7;
            this.ctrlFastIICombo0.ValidationState = true;
            // 
            // ctrlFastIIReference1
            // 
            this.ctrlFastIIReference1.AutoWidth = true;
            this.ctrlFastIIReference1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIReference1.DataConnection.PropertyName = "BKS_CLASS_CD";
            this.ctrlFastIIReference1.DataConnection.RefCaptionPropertyName = "CURRENT_SKOD_VIN_CAPTION";
            this.ctrlFastIIReference1.Key = ((long)(0));
            this.ctrlFastIIReference1.LineStart = true;
            this.ctrlFastIIReference1.Location = new System.Drawing.Point(2, 414);
            this.ctrlFastIIReference1.Name = "ctrlFastIIReference1";
            this.ctrlFastIIReference1.Size = new System.Drawing.Size(196, 47);
            this.ctrlFastIIReference1.TabIndex = 8;
            this.ctrlFastIIReference1.ValidationState = true;
            this.ctrlFastIIReference1.ValueLong = 0;
            // 
            // ctrlFastIIReference0
            // 
            this.ctrlFastIIReference0.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIReference0.DataConnection.PropertyName = "FILTER_CLASS";
            this.ctrlFastIIReference0.DataConnection.RefCaptionPropertyName = "ROW_ID";
            this.ctrlFastIIReference0.Key = ((long)(0));
            this.ctrlFastIIReference0.LineEnd = true;
            this.ctrlFastIIReference0.Location = new System.Drawing.Point(2, 465);
            this.ctrlFastIIReference0.Name = "ctrlFastIIReference0";
            this.ctrlFastIIReference0.Size = new System.Drawing.Size(165, 47);
            this.ctrlFastIIReference0.TabIndex = 9;
            this.ctrlFastIIReference0.ValidationState = true;
            this.ctrlFastIIReference0.ValueLong = 0;
            // 
            // ctrlFastIIText9
            // 
            this.ctrlFastIIText9.AutoWidth = true;
            this.ctrlFastIIText9.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText9.DataConnection.PropertyName = "NAME_CD";
            this.ctrlFastIIText9.LineEnd = true;
            this.ctrlFastIIText9.LineStart = true;
            this.ctrlFastIIText9.Location = new System.Drawing.Point(2, 516);
            this.ctrlFastIIText9.Name = "ctrlFastIIText9";
            this.ctrlFastIIText9.Size = new System.Drawing.Size(196, 47);
            this.ctrlFastIIText9.TabIndex = 10;
            this.ctrlFastIIText9.Value = "";
            this.ctrlFastIIText9.ValidationState = true;
            // 
            // ctrlFastIIText4
            // 
            this.ctrlFastIIText4.AutoWidth = true;
            this.ctrlFastIIText4.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText4.DataConnection.PropertyName = "WR_CLASS_CD";
            this.ctrlFastIIText4.LineEnd = true;
            this.ctrlFastIIText4.Location = new System.Drawing.Point(2, 567);
            this.ctrlFastIIText4.Name = "ctrlFastIIText4";
            this.ctrlFastIIText4.Size = new System.Drawing.Size(196, 47);
            this.ctrlFastIIText4.TabIndex = 11;
            this.ctrlFastIIText4.Value = "";
            this.ctrlFastIIText4.ValidationState = true;
            // 
            // ctrlFastIIText0SELC
            // 
            this.ctrlFastIIText0SELC.AutoWidth = true;
            this.ctrlFastIIText0SELC.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText0SELC.DataConnection.PropertyName = "Caption";
            this.ctrlFastIIText0SELC.EnableNull.Used = true;
            this.ctrlFastIIText0SELC.Location = new System.Drawing.Point(10, 10);
            this.ctrlFastIIText0SELC.Name = "ctrlFastIIText0SELC";
            this.ctrlFastIIText0SELC.Size = new System.Drawing.Size(415, 47);
            this.ctrlFastIIText0SELC.TabIndex = 0;
            this.ctrlFastIIText0SELC.Text = "Celkem";
            this.ctrlFastIIText0SELC.Value = "";
            this.ctrlFastIIText0SELC.ValidationState = true;
            // 
            // ctrlFastIIText1SELP
            // 
            this.ctrlFastIIText1SELP.AutoWidth = true;
            this.ctrlFastIIText1SELP.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText1SELP.DataConnection.PropertyName = "Id";
            this.ctrlFastIIText1SELP.Location = new System.Drawing.Point(429, 10);
            this.ctrlFastIIText1SELP.Name = "ctrlFastIIText1SELP";
            this.ctrlFastIIText1SELP.Size = new System.Drawing.Size(415, 47);
            this.ctrlFastIIText1SELP.TabIndex = 1;
            this.ctrlFastIIText1SELP.Text = "Poslední přidáno z předchozího období";
            this.ctrlFastIIText1SELP.Value = "";
            this.ctrlFastIIText1SELP.ValidationState = true;
            // 
            // ctrlFastIIText3SELN
            // 
            this.ctrlFastIIText3SELN.AutoWidth = true;
            this.ctrlFastIIText3SELN.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText3SELN.DataConnection.PropertyName = "CURRENT_SKOD_VIN_CAPTION";
            this.ctrlFastIIText3SELN.Location = new System.Drawing.Point(848, 10);
            this.ctrlFastIIText3SELN.Name = "ctrlFastIIText3SELN";
            this.ctrlFastIIText3SELN.Size = new System.Drawing.Size(415, 47);
            this.ctrlFastIIText3SELN.TabIndex = 0;
            this.ctrlFastIIText3SELN.Text = "Υ ŠKODA vin";
            this.ctrlFastIIText3SELN.Value = "";
            this.ctrlFastIIText3SELN.ValidationState = true;
            // 
            // fcpSysTreeCol0
            // 
            this.fcpSysTreeCol0.Dock = System.Windows.Forms.DockStyle.Top;
            this.fcpSysTreeCol0.Header.Closed = true;
            this.fcpSysTreeCol0.Header.Font = new System.Drawing.Font("Tahoma", 9F);
            this.fcpSysTreeCol0.Header.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(55)), ((System.Byte)(91)), ((System.Byte)(6)));
            this.fcpSysTreeCol0.Header.Image = ((System.Drawing.Image)(resources.GetObject("fcpSysTreeCol0.Header.Image")));
            this.fcpSysTreeCol0.Header.Name = "Header";
            this.fcpSysTreeCol0.Header.TabIndex = 0;
            this.fcpSysTreeCol0.Header.TabStop = false;
            this.fcpSysTreeCol0.Header.Text = "TreeList columns";
            this.fcpSysTreeCol0.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("fcpSysTreeCol0.Header.ValidationImage")));
            this.fcpSysTreeCol0.LastOpenedHeight = 200;
            this.fcpSysTreeCol0.Location = new System.Drawing.Point(0, 0);
            this.fcpSysTreeCol0.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fcpSysTreeCol0.Name = "fcpSysTreeCol0";
            // 
            // fcpSysTreeCol0.Panel
            // 
            this.fcpSysTreeCol0.Panel.Controls.Add(this.ctrlFastIIText0Caption);
            this.fcpSysTreeCol0.Panel.Controls.Add(this.ctrlFastIIText1Id);
            this.fcpSysTreeCol0.Panel.Controls.Add(this.ctrlFastIIText2Vymazano);
            this.fcpSysTreeCol0.Panel.Controls.Add(this.ctrlFastIINum0Rok);
            this.fcpSysTreeCol0.Panel.Controls.Add(this.ctrlFastIINum1Pocet);
            this.fcpSysTreeCol0.Panel.Controls.Add(this.ctrlFastIIText3);
            this.fcpSysTreeCol0.Panel.Controls.Add(this.ctrlFastIIText2);
            this.fcpSysTreeCol0.Panel.Controls.Add(this.ctrlFastIIText1);
            this.fcpSysTreeCol0.Panel.Controls.Add(this.ctrlFastIIText10);
            this.fcpSysTreeCol0.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.fcpSysTreeCol0.Panel.FastLayout = true;
            this.fcpSysTreeCol0.Panel.Location = new System.Drawing.Point(0, 34);
            this.fcpSysTreeCol0.Panel.Name = "Panel";
            this.fcpSysTreeCol0.Panel.Padding = new System.Windows.Forms.Padding(8);
            this.fcpSysTreeCol0.Panel.Size = new System.Drawing.Size(850, 16);
            this.fcpSysTreeCol0.Panel.TabIndex = 2;
            this.fcpSysTreeCol0.Panel.UpdateParentWindowClientHeight = false;
            this.fcpSysTreeCol0.Size = new System.Drawing.Size(1275, 55);
            this.fcpSysTreeCol0.TabIndex = 0;
            this.fcpSysTreeCol0.UpdateParentSize = true;
            // 
            // ctrlFastIIText0Caption
            // 
            this.ctrlFastIIText0Caption.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText0Caption.DataConnection.PropertyName = "Caption";
            this.ctrlFastIIText0Caption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ctrlFastIIText0Caption.Location = new System.Drawing.Point(10, 10);
            this.ctrlFastIIText0Caption.Name = "ctrlFastIIText0Caption";
            this.ctrlFastIIText0Caption.Size = new System.Drawing.Size(84, 47);
            this.ctrlFastIIText0Caption.TabIndex = 0;
            this.ctrlFastIIText0Caption.Value = "";
            this.ctrlFastIIText0Caption.ValidationState = true;
            // 
            // ctrlFastIIText1Id
            // 
            this.ctrlFastIIText1Id.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText1Id.DataConnection.PropertyName = "Id";
            this.ctrlFastIIText1Id.Location = new System.Drawing.Point(98, 10);
            this.ctrlFastIIText1Id.Name = "ctrlFastIIText1Id";
            this.ctrlFastIIText1Id.Size = new System.Drawing.Size(81, 47);
            this.ctrlFastIIText1Id.TabIndex = 1;
            this.ctrlFastIIText1Id.Value = "";
            this.ctrlFastIIText1Id.ValidationState = true;
            // 
            // ctrlFastIIText2Vymazano
            // 
            this.ctrlFastIIText2Vymazano.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText2Vymazano.DataConnection.PropertyName = "Popis";
            this.ctrlFastIIText2Vymazano.Location = new System.Drawing.Point(183, 10);
            this.ctrlFastIIText2Vymazano.Name = "ctrlFastIIText2Vymazano";
            this.ctrlFastIIText2Vymazano.Size = new System.Drawing.Size(81, 47);
            this.ctrlFastIIText2Vymazano.TabIndex = 2;
            this.ctrlFastIIText2Vymazano.Value = "";
            this.ctrlFastIIText2Vymazano.ValidationState = true;
            // 
            // ctrlFastIINum0Rok
            // 
            this.ctrlFastIINum0Rok.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIINum0Rok.DataConnection.PropertyName = "POCET";
            this.ctrlFastIINum0Rok.Location = new System.Drawing.Point(268, 10);
            this.ctrlFastIINum0Rok.Name = "ctrlFastIINum0Rok";
            this.ctrlFastIINum0Rok.Size = new System.Drawing.Size(81, 47);
            this.ctrlFastIINum0Rok.TabIndex = 3;
            this.ctrlFastIINum0Rok.Value = 1900D;
            this.ctrlFastIINum0Rok.ValidationState = true;
            // 
            // ctrlFastIINum1Pocet
            // 
            this.ctrlFastIINum1Pocet.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIINum1Pocet.DataConnection.PropertyName = "CAR_VIN_CODE_II";
            this.ctrlFastIINum1Pocet.Location = new System.Drawing.Point(353, 10);
            this.ctrlFastIINum1Pocet.Name = "ctrlFastIINum1Pocet";
            this.ctrlFastIINum1Pocet.Size = new System.Drawing.Size(81, 47);
            this.ctrlFastIINum1Pocet.TabIndex = 4;
            this.ctrlFastIINum1Pocet.Value = 0D;
            this.ctrlFastIINum1Pocet.ValidationState = true;
            // 
            // ctrlFastIIText3
            // 
            this.ctrlFastIIText3.AutoWidth = true;
            this.ctrlFastIIText3.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText3.DataConnection.PropertyName = "SYSID";
            this.ctrlFastIIText3.LineEnd = true;
            this.ctrlFastIIText3.Location = new System.Drawing.Point(438, 10);
            this.ctrlFastIIText3.Name = "ctrlFastIIText3";
            this.ctrlFastIIText3.Size = new System.Drawing.Size(402, 47);
            this.ctrlFastIIText3.TabIndex = 5;
            this.ctrlFastIIText3.Value = "";
            this.ctrlFastIIText3.ValidationState = true;
            // 
            // ctrlFastIIText2
            // 
            this.ctrlFastIIText2.AutoWidth = true;
            this.ctrlFastIIText2.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText2.DataConnection.PropertyName = "CURRENT_SKOD_VIN_CAPTION";
            this.ctrlFastIIText2.LineStart = true;
            this.ctrlFastIIText2.Location = new System.Drawing.Point(10, 48);
            this.ctrlFastIIText2.Name = "ctrlFastIIText2";
            this.ctrlFastIIText2.Size = new System.Drawing.Size(413, 47);
            this.ctrlFastIIText2.TabIndex = 6;
            this.ctrlFastIIText2.Value = "";
            this.ctrlFastIIText2.ValidationState = true;
            // 
            // ctrlFastIIText1
            // 
            this.ctrlFastIIText1.AutoWidth = true;
            this.ctrlFastIIText1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText1.DataConnection.PropertyName = "ROW_ID";
            this.ctrlFastIIText1.LineEnd = true;
            this.ctrlFastIIText1.Location = new System.Drawing.Point(427, 48);
            this.ctrlFastIIText1.Name = "ctrlFastIIText1";
            this.ctrlFastIIText1.Size = new System.Drawing.Size(413, 47);
            this.ctrlFastIIText1.TabIndex = 7;
            this.ctrlFastIIText1.Value = "";
            this.ctrlFastIIText1.ValidationState = true;
            // 
            // ctrlFastIIText10
            // 
            this.ctrlFastIIText10.AutoWidth = true;
            this.ctrlFastIIText10.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZIDLO";
            this.ctrlFastIIText10.DataConnection.PropertyName = "WR_CLASS_CD";
            this.ctrlFastIIText10.LineEnd = true;
            this.ctrlFastIIText10.LineStart = true;
            this.ctrlFastIIText10.Location = new System.Drawing.Point(10, 86);
            this.ctrlFastIIText10.Name = "ctrlFastIIText10";
            this.ctrlFastIIText10.Size = new System.Drawing.Size(830, 47);
            this.ctrlFastIIText10.TabIndex = 8;
            this.ctrlFastIIText10.Value = "";
            this.ctrlFastIIText10.ValidationState = true;
            // 
            // frmFastIIVozidlaLarge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1323, 903);
            this.Controls.Add(this.gridFastII);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmFastIIVozidlaLarge";
            this.Text = "Evidence";
            this.gridFastII.EditPanel.ResumeLayout(false);
            this.gridFastII.Filter.ResumeLayout(false);
            this.gridFastII.Filter.PerformLayout();
            this.gridFastII.PreviewPanel.ResumeLayout(false);
            this.gridFastII.ResumeLayout(false);
            this.gridFastII.PerformLayout();
            this.fcpSystemDB0.Panel.ResumeLayout(false);
            this.fcpSystemDB0.Panel.PerformLayout();
            this.fcpSystemDB0.ResumeLayout(false);
            this.fcpSystemDB1.Panel.ResumeLayout(false);
            this.fcpSystemDB1.Panel.PerformLayout();
            this.fcpSystemDB1.ResumeLayout(false);
            this.fcpSysTreeCol0.Panel.ResumeLayout(false);
            this.fcpSysTreeCol0.Panel.PerformLayout();
            this.fcpSysTreeCol0.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private lornerex.Libs.FastII.FastIIDatagrid gridFastII;
        private lornerex.Libs.FastII.FastIICollapsePanel fcpSysTreeCol0;
        private lornerex.Libs.FastII.FastIICollapsePanel fcpSystemDB0;
        private lornerex.Libs.FastII.FastIICollapsePanel fcpSystemDB1;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText0;
        private lornerex.Libs.FastII.ctrlFastIIDatetime ctrlFastIIDatetime0;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText0Caption;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText1Id;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText2Vymazano;
        private lornerex.Libs.FastII.ctrlFastIINum ctrlFastIINum0Rok;
        private lornerex.Libs.FastII.ctrlFastIINum ctrlFastIINum1Pocet;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText3;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText2;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText1;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText10;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText8;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText7;
        private lornerex.Libs.FastII.ctrlFastIINum ctrlFastIINum0;
        private lornerex.Libs.FastII.ctrlFastIINum ctrlFastIINum1;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText6;
        private lornerex.Libs.FastII.ctrlFastIIReference ctrlFastIIReference1;
        private lornerex.Libs.FastII.ctrlFastIIReference ctrlFastIIReference0;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText5;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText4;
        private lornerex.Libs.FastII.ctrlFastIICombo ctrlFastIICombo1;
        private lornerex.Libs.FastII.ctrlFastIICombo ctrlFastIICombo0;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText9;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText1SELP;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText0SELC;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText3SELN;
        private lornerex.Libs.FastII.ctrlFastIIBool ctrlFastIIBool20;
        private lornerex.Libs.FastII.ctrlFastIIBool ctrlFastIIBool19;
        private lornerex.Libs.FastII.ctrlFastIIBool ctrlFastIIBool18;
        private lornerex.Libs.FastII.ctrlFastIIBool ctrlFastIIBool16;
        private lornerex.Libs.FastII.ctrlFastIIBool ctrlFastIIBool17;
    }
}
