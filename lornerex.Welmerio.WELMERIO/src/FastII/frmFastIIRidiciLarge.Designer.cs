namespace lornerex.Welmerio.WELMERIO.FastII
{
    partial class frmFastIIRidiciLarge
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIIRidiciLarge));
            lornerex.Libs.FastII.ctrlFastActionItem ctrlFastActionItem1 = new lornerex.Libs.FastII.ctrlFastActionItem();
            this.FastIIDatagrid = new lornerex.Libs.FastII.FastIIDatagrid();
            this.FastIICollapsePanel1 = new lornerex.Libs.FastII.FastIICollapsePanel();
            this.ctrlFastIIText6 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText7 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIGroup1 = new lornerex.Libs.FastII.ctrlFastIIGroup();
            this.ctrlFastIIText4 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText5 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText8 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText9 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText10 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText11 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText12 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIDatetime1 = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.ctrlFastIIGroup2 = new lornerex.Libs.FastII.ctrlFastIIGroup();
            this.ctrlFastIIText13 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText14 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText15 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIReference1 = new lornerex.Libs.FastII.ctrlFastIIReference();
            this.ctrlFastIIText16 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText1 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText2 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText3 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIDatetime2 = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.FastIICollapsePanel2 = new lornerex.Libs.FastII.FastIICollapsePanel();
            this.ctrlFastIIText17 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText18 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText19 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText20 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIGroup3 = new lornerex.Libs.FastII.ctrlFastIIGroup();
            this.ctrlFastIIText21 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText22 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText23 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText24 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlFastIIText25 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.FastIIDatagrid.EditPanel.SuspendLayout();
            this.FastIIDatagrid.Filter.SuspendLayout();
            this.FastIIDatagrid.PreviewPanel.SuspendLayout();
            this.FastIIDatagrid.SuspendLayout();
            this.FastIICollapsePanel1.Panel.SuspendLayout();
            this.FastIICollapsePanel1.SuspendLayout();
            this.FastIICollapsePanel2.Panel.SuspendLayout();
            this.FastIICollapsePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // FastIIDatagrid
            // 
            this.FastIIDatagrid.BackColor = System.Drawing.SystemColors.Window;
            this.FastIIDatagrid.DataMode = lornerex.Libs.FastII.FastIIDatagrid.FormDataMode.LoadFull;
            this.FastIIDatagrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FastIIDatagrid.DynamicSearch = true;
            // 
            // FastIIDatagrid.EditPanel
            // 
            this.FastIIDatagrid.EditPanel.AutoScroll = true;
            this.FastIIDatagrid.EditPanel.Controls.Add(this.FastIICollapsePanel1);
            this.FastIIDatagrid.EditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FastIIDatagrid.EditPanel.FastLayout = false;
            this.FastIIDatagrid.EditPanel.Location = new System.Drawing.Point(24, 82);
            this.FastIIDatagrid.EditPanel.Name = "EditPanel";
            this.FastIIDatagrid.EditPanel.Size = new System.Drawing.Size(1214, 855);
            this.FastIIDatagrid.EditPanel.TabIndex = 6;
            this.FastIIDatagrid.EditPanel.UpdateParentWindowClientHeight = false;
            this.FastIIDatagrid.EditPanel.Visible = false;
            // 
            // FastIIDatagrid.Filter
            // 
            this.FastIIDatagrid.Filter.Controls.Add(this.ctrlFastIIText1);
            this.FastIIDatagrid.Filter.Controls.Add(this.ctrlFastIIText2);
            this.FastIIDatagrid.Filter.Controls.Add(this.ctrlFastIIText3);
            this.FastIIDatagrid.Filter.Controls.Add(this.ctrlFastIIDatetime2);
            this.FastIIDatagrid.Filter.Dock = System.Windows.Forms.DockStyle.Top;
            this.FastIIDatagrid.Filter.FastLayout = true;
            this.FastIIDatagrid.Filter.Location = new System.Drawing.Point(0, 52);
            this.FastIIDatagrid.Filter.Name = "Filter";
            this.FastIIDatagrid.Filter.Padding = new System.Windows.Forms.Padding(8);
            this.FastIIDatagrid.Filter.Size = new System.Drawing.Size(1214, 67);
            this.FastIIDatagrid.Filter.TabIndex = 2;
            this.FastIIDatagrid.Filter.UpdateParentWindowClientHeight = false;
            this.FastIIDatagrid.Location = new System.Drawing.Point(0, 0);
            this.FastIIDatagrid.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.FastIIDatagrid.MaxRowCout = 1000;
            this.FastIIDatagrid.Name = "FastIIDatagrid";
            this.FastIIDatagrid.Padding = new System.Windows.Forms.Padding(24, 25, 24, 25);
            // 
            // FastIIDatagrid.PreviewPanel
            // 
            this.FastIIDatagrid.PreviewPanel.BackColor = System.Drawing.SystemColors.Window;
            this.FastIIDatagrid.PreviewPanel.Controls.Add(this.FastIICollapsePanel2);
            this.FastIIDatagrid.PreviewPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FastIIDatagrid.PreviewPanel.FastLayout = false;
            this.FastIIDatagrid.PreviewPanel.Location = new System.Drawing.Point(24, 649);
            this.FastIIDatagrid.PreviewPanel.Name = "PreviewPanel";
            this.FastIIDatagrid.PreviewPanel.Size = new System.Drawing.Size(1214, 288);
            this.FastIIDatagrid.PreviewPanel.TabIndex = 5;
            this.FastIIDatagrid.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.FastIIDatagrid.PrimaryFilterPropertyName = "Property02";
            this.FastIIDatagrid.PrimarySortPropertyName = "Property02";
            this.FastIIDatagrid.Size = new System.Drawing.Size(1262, 1011);
            this.FastIIDatagrid.StartMode = lornerex.Libs.FastII.FastIIDatagrid.FormStartMode.Look;
            this.FastIIDatagrid.State = lornerex.Libs.FastII.FastIIDatagrid.FormWinState.Look;
            this.FastIIDatagrid.TabIndex = 0;
            // 
            // FastIIDatagrid.Tools
            // 
            this.FastIIDatagrid.Tools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1});
            this.FastIIDatagrid.Tools.Location = new System.Drawing.Point(24, 25);
            this.FastIIDatagrid.Tools.Name = "Tools";
            this.FastIIDatagrid.Tools.Size = new System.Drawing.Size(1214, 32);
            this.FastIIDatagrid.Tools.TabIndex = 0;
            // 
            // FastIIDatagrid.Tree
            // 
            this.FastIIDatagrid.Tree.BackColor = System.Drawing.SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = "RidicTypeName";
            fastTreeListHeaderColumn1.DataConnection.PropertyName = "Property01";
            fastTreeListHeaderColumn1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.Autosize = true;
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = "RidicTypeName";
            fastTreeListHeaderColumn2.DataConnection.PropertyName = "Property02";
            fastTreeListHeaderColumn2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = "RidicTypeName";
            fastTreeListHeaderColumn3.DataConnection.PropertyName = "Property03";
            fastTreeListHeaderColumn3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn4.DataConnection.FullTypeName = "RidicTypeName";
            fastTreeListHeaderColumn4.DataConnection.PropertyName = "Property04";
            fastTreeListHeaderColumn4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.FastIIDatagrid.Tree.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[] {
            fastTreeListHeaderColumn1,
            fastTreeListHeaderColumn2,
            fastTreeListHeaderColumn3,
            fastTreeListHeaderColumn4};
            this.FastIIDatagrid.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FastIIDatagrid.Tree.DoubleClickedRow = false;
            this.FastIIDatagrid.Tree.Location = new System.Drawing.Point(24, 82);
            this.FastIIDatagrid.Tree.Name = "Tree";
            this.FastIIDatagrid.Tree.RowHeight = 16;
            this.FastIIDatagrid.Tree.SelectedIndex = 0;
            this.FastIIDatagrid.Tree.Size = new System.Drawing.Size(1214, 445);
            this.FastIIDatagrid.Tree.TabIndex = 8;
            this.FastIIDatagrid.Tree.UseFilter = true;
            this.FastIIDatagrid.OnLoadData += new lornerex.Libs.FastII.FastIIDatagrid.LoadData(this.FastIIDatagrid_OnLoadData);
            this.FastIIDatagrid.OnCreateNewObject += new lornerex.Libs.FastII.FastIIDatagrid.CreateNewObject(this.FastIIDatagrid_OnCreateNewObject);
            this.FastIIDatagrid.OnInsertNewObject += new lornerex.Libs.FastII.FastIIDatagrid.InsertNewObject(this.FastIIDatagrid_OnInsertNewObject);
            this.FastIIDatagrid.OnUpdateObject += new lornerex.Libs.FastII.FastIIDatagrid.UpdateObject(this.FastIIDatagrid_OnUpdateObject);
            this.FastIIDatagrid.OnDeleteObject += new lornerex.Libs.FastII.FastIIDatagrid.DeleteObject(this.FastIIDatagrid_OnDeleteObject);
            this.FastIIDatagrid.OnPrintList += new lornerex.Libs.FastII.FastIIDatagrid.PrintList(this.FastIIDatagrid_OnPrintList);
            this.FastIIDatagrid.OnPrintObject += new lornerex.Libs.FastII.FastIIDatagrid.PrintObject(this.FastIIDatagrid_OnPrintObject);
            this.FastIIDatagrid.OnActionInvoked += new lornerex.Libs.FastII.FastIIActionInvoked(this.FastIIDatagrid_OnActionInvoked);
            // 
            // FastIICollapsePanel1
            // 
            this.FastIICollapsePanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.FastIICollapsePanel1.Header.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FastIICollapsePanel1.Header.Image = ((System.Drawing.Image)(resources.GetObject("FastIICollapsePanel1.Header.Image")));
            this.FastIICollapsePanel1.Header.Name = "Header";
            this.FastIICollapsePanel1.Header.TabIndex = 0;
            this.FastIICollapsePanel1.Header.TabStop = false;
            this.FastIICollapsePanel1.Header.Text = "EditHeader";
            this.FastIICollapsePanel1.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("FastIICollapsePanel1.Header.ValidationImage")));
            this.FastIICollapsePanel1.LastOpenedHeight = 200;
            this.FastIICollapsePanel1.Location = new System.Drawing.Point(0, 0);
            this.FastIICollapsePanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.FastIICollapsePanel1.Name = "FastIICollapsePanel1";
            // 
            // FastIICollapsePanel1.Panel
            // 
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIText6);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIText7);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIGroup1);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIText4);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIText5);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIText8);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIText9);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIText10);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIText11);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIText12);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIDatetime1);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIGroup2);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIText13);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIText14);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIText15);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIReference1);
            this.FastIICollapsePanel1.Panel.Controls.Add(this.ctrlFastIIText16);
            this.FastIICollapsePanel1.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FastIICollapsePanel1.Panel.FastLayout = true;
            this.FastIICollapsePanel1.Panel.Location = new System.Drawing.Point(0, 52);
            this.FastIICollapsePanel1.Panel.Name = "Panel";
            this.FastIICollapsePanel1.Panel.Padding = new System.Windows.Forms.Padding(8);
            this.FastIICollapsePanel1.Panel.Size = new System.Drawing.Size(1214, 361);
            this.FastIICollapsePanel1.Panel.TabIndex = 2;
            this.FastIICollapsePanel1.Panel.UpdateParentWindowClientHeight = false;
            this.FastIICollapsePanel1.Size = new System.Drawing.Size(1214, 416);
            this.FastIICollapsePanel1.TabIndex = 0;
            // 
            // ctrlFastIIText6
            // 
            ctrlFastActionItem1.Caption = "ActionCaption";
            ctrlFastActionItem1.ID = "ACTION_ID";
            ctrlFastActionItem1.Image = ((System.Drawing.Image)(resources.GetObject("ctrlFastActionItem1.Image")));
            ctrlFastActionItem1.Visible = true;
            this.ctrlFastIIText6.Actions.Add(ctrlFastActionItem1);
            this.ctrlFastIIText6.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText6.DataConnection.PropertyName = "Property05";
            this.ctrlFastIIText6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.ctrlFastIIText6.Location = new System.Drawing.Point(10, 10);
            this.ctrlFastIIText6.Name = "ctrlFastIIText6";
            this.ctrlFastIIText6.Size = new System.Drawing.Size(410, 47);
            this.ctrlFastIIText6.TabIndex = 3;
            this.ctrlFastIIText6.ValidationState = false;
            this.ctrlFastIIText6.Value = "";
            this.ctrlFastIIText6.Enter += new System.EventHandler(this.FastIICollapsePanel_Enter);
            // 
            // ctrlFastIIText7
            // 
            this.ctrlFastIIText7.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText7.DataConnection.PropertyName = "Property06";
            this.ctrlFastIIText7.LineEnd = true;
            this.ctrlFastIIText7.Location = new System.Drawing.Point(424, 10);
            this.ctrlFastIIText7.Name = "ctrlFastIIText7";
            this.ctrlFastIIText7.Size = new System.Drawing.Size(128, 47);
            this.ctrlFastIIText7.TabIndex = 4;
            this.ctrlFastIIText7.ValidationState = true;
            this.ctrlFastIIText7.Value = "";
            // 
            // ctrlFastIIGroup1
            // 
            this.ctrlFastIIGroup1.AutoWidth = true;
            this.ctrlFastIIGroup1.Caption.Caption = "Group1Caption";
            this.ctrlFastIIGroup1.Caption.Used = true;
            this.ctrlFastIIGroup1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctrlFastIIGroup1.LineEnd = true;
            this.ctrlFastIIGroup1.LineStart = true;
            this.ctrlFastIIGroup1.Location = new System.Drawing.Point(10, 61);
            this.ctrlFastIIGroup1.Name = "ctrlFastIIGroup1";
            this.ctrlFastIIGroup1.Size = new System.Drawing.Size(1194, 41);
            this.ctrlFastIIGroup1.TabIndex = 6;
            this.ctrlFastIIGroup1.ValidationState = true;
            // 
            // ctrlFastIIText4
            // 
            this.ctrlFastIIText4.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText4.DataConnection.PropertyName = "Property07";
            this.ctrlFastIIText4.Location = new System.Drawing.Point(10, 106);
            this.ctrlFastIIText4.Name = "ctrlFastIIText4";
            this.ctrlFastIIText4.Size = new System.Drawing.Size(115, 47);
            this.ctrlFastIIText4.TabIndex = 0;
            this.ctrlFastIIText4.ValidationState = true;
            this.ctrlFastIIText4.Value = "";
            // 
            // ctrlFastIIText5
            // 
            this.ctrlFastIIText5.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText5.DataConnection.PropertyName = "Property08";
            this.ctrlFastIIText5.Location = new System.Drawing.Point(129, 106);
            this.ctrlFastIIText5.Name = "ctrlFastIIText5";
            this.ctrlFastIIText5.Size = new System.Drawing.Size(174, 47);
            this.ctrlFastIIText5.TabIndex = 1;
            this.ctrlFastIIText5.ValidationState = false;
            this.ctrlFastIIText5.Value = "";
            // 
            // ctrlFastIIText8
            // 
            this.ctrlFastIIText8.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText8.DataConnection.PropertyName = "Property09";
            this.ctrlFastIIText8.LineEnd = true;
            this.ctrlFastIIText8.Location = new System.Drawing.Point(307, 106);
            this.ctrlFastIIText8.Name = "ctrlFastIIText8";
            this.ctrlFastIIText8.Size = new System.Drawing.Size(98, 47);
            this.ctrlFastIIText8.TabIndex = 2;
            this.ctrlFastIIText8.ValidationState = true;
            this.ctrlFastIIText8.Value = "";
            // 
            // ctrlFastIIText9
            // 
            this.ctrlFastIIText9.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText9.DataConnection.PropertyName = "Property10";
            this.ctrlFastIIText9.Location = new System.Drawing.Point(10, 157);
            this.ctrlFastIIText9.Name = "ctrlFastIIText9";
            this.ctrlFastIIText9.Size = new System.Drawing.Size(123, 47);
            this.ctrlFastIIText9.TabIndex = 18;
            this.ctrlFastIIText9.ValidationState = true;
            this.ctrlFastIIText9.Value = "";
            // 
            // ctrlFastIIText10
            // 
            this.ctrlFastIIText10.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText10.DataConnection.PropertyName = "Property03";
            this.ctrlFastIIText10.Location = new System.Drawing.Point(137, 157);
            this.ctrlFastIIText10.Name = "ctrlFastIIText10";
            this.ctrlFastIIText10.Size = new System.Drawing.Size(192, 47);
            this.ctrlFastIIText10.TabIndex = 7;
            this.ctrlFastIIText10.ValidationState = true;
            this.ctrlFastIIText10.Value = "";
            // 
            // ctrlFastIIText11
            // 
            this.ctrlFastIIText11.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText11.DataConnection.PropertyName = "Property11";
            this.ctrlFastIIText11.Location = new System.Drawing.Point(333, 157);
            this.ctrlFastIIText11.Name = "ctrlFastIIText11";
            this.ctrlFastIIText11.Size = new System.Drawing.Size(195, 47);
            this.ctrlFastIIText11.TabIndex = 8;
            this.ctrlFastIIText11.ValidationState = true;
            this.ctrlFastIIText11.Value = "";
            // 
            // ctrlFastIIText12
            // 
            this.ctrlFastIIText12.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText12.DataConnection.PropertyName = "Property12";
            this.ctrlFastIIText12.Location = new System.Drawing.Point(532, 157);
            this.ctrlFastIIText12.Name = "ctrlFastIIText12";
            this.ctrlFastIIText12.Size = new System.Drawing.Size(179, 47);
            this.ctrlFastIIText12.TabIndex = 9;
            this.ctrlFastIIText12.ValidationState = true;
            this.ctrlFastIIText12.Value = "";
            // 
            // ctrlFastIIDatetime1
            // 
            this.ctrlFastIIDatetime1.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIDatetime1.DataConnection.PropertyName = "Property04";
            this.ctrlFastIIDatetime1.Location = new System.Drawing.Point(715, 157);
            this.ctrlFastIIDatetime1.Name = "ctrlFastIIDatetime1";
            this.ctrlFastIIDatetime1.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime1.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime1.Size = new System.Drawing.Size(130, 47);
            this.ctrlFastIIDatetime1.TabIndex = 10;
            this.ctrlFastIIDatetime1.ValidationState = true;
            this.ctrlFastIIDatetime1.Value = new System.DateTime(1960, 1, 1, 0, 0, 0, 0);
            // 
            // ctrlFastIIGroup2
            // 
            this.ctrlFastIIGroup2.AutoWidth = true;
            this.ctrlFastIIGroup2.Caption.Caption = "Group2Caption";
            this.ctrlFastIIGroup2.Caption.Used = true;
            this.ctrlFastIIGroup2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctrlFastIIGroup2.LineEnd = true;
            this.ctrlFastIIGroup2.LineStart = true;
            this.ctrlFastIIGroup2.Location = new System.Drawing.Point(10, 208);
            this.ctrlFastIIGroup2.Name = "ctrlFastIIGroup2";
            this.ctrlFastIIGroup2.Size = new System.Drawing.Size(1194, 41);
            this.ctrlFastIIGroup2.TabIndex = 12;
            this.ctrlFastIIGroup2.ValidationState = true;
            // 
            // ctrlFastIIText13
            // 
            this.ctrlFastIIText13.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText13.DataConnection.PropertyName = "Property13";
            this.ctrlFastIIText13.Location = new System.Drawing.Point(10, 253);
            this.ctrlFastIIText13.Name = "ctrlFastIIText13";
            this.ctrlFastIIText13.Size = new System.Drawing.Size(201, 47);
            this.ctrlFastIIText13.TabIndex = 13;
            this.ctrlFastIIText13.ValidationState = true;
            this.ctrlFastIIText13.Value = "";
            // 
            // ctrlFastIIText14
            // 
            this.ctrlFastIIText14.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText14.DataConnection.PropertyName = "Property14";
            this.ctrlFastIIText14.Location = new System.Drawing.Point(215, 253);
            this.ctrlFastIIText14.Name = "ctrlFastIIText14";
            this.ctrlFastIIText14.Size = new System.Drawing.Size(104, 47);
            this.ctrlFastIIText14.TabIndex = 14;
            this.ctrlFastIIText14.ValidationState = true;
            this.ctrlFastIIText14.Value = "";
            // 
            // ctrlFastIIText15
            // 
            this.ctrlFastIIText15.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText15.DataConnection.PropertyName = "Property15";
            this.ctrlFastIIText15.Location = new System.Drawing.Point(323, 253);
            this.ctrlFastIIText15.Name = "ctrlFastIIText15";
            this.ctrlFastIIText15.Size = new System.Drawing.Size(68, 47);
            this.ctrlFastIIText15.TabIndex = 15;
            this.ctrlFastIIText15.ValidationState = true;
            this.ctrlFastIIText15.Value = "";
            // 
            // ctrlFastIIReference1
            // 
            this.ctrlFastIIReference1.AutoWidth = true;
            this.ctrlFastIIReference1.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIReference1.DataConnection.PropertyName = "Property16";
            this.ctrlFastIIReference1.DataConnection.RefCaptionPropertyName = "Property17";
            this.ctrlFastIIReference1.Key = 0L;
            this.ctrlFastIIReference1.LineEnd = true;
            this.ctrlFastIIReference1.Location = new System.Drawing.Point(395, 253);
            this.ctrlFastIIReference1.Name = "ctrlFastIIReference1";
            this.ctrlFastIIReference1.Size = new System.Drawing.Size(809, 47);
            this.ctrlFastIIReference1.TabIndex = 16;
            this.ctrlFastIIReference1.ValidationState = true;
            this.ctrlFastIIReference1.ValueLong = 0L;
            // 
            // ctrlFastIIText16
            // 
            this.ctrlFastIIText16.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText16.DataConnection.PropertyName = "Property18";
            this.ctrlFastIIText16.Location = new System.Drawing.Point(10, 304);
            this.ctrlFastIIText16.Name = "ctrlFastIIText16";
            this.ctrlFastIIText16.Size = new System.Drawing.Size(151, 47);
            this.ctrlFastIIText16.TabIndex = 17;
            this.ctrlFastIIText16.ValidationState = true;
            this.ctrlFastIIText16.Value = "";
            // 
            // ctrlFastIIText1
            // 
            this.ctrlFastIIText1.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText1.DataConnection.PropertyName = "Property05";
            this.ctrlFastIIText1.EnableNull.Used = true;
            this.ctrlFastIIText1.Location = new System.Drawing.Point(10, 10);
            this.ctrlFastIIText1.Name = "ctrlFastIIText1";
            this.ctrlFastIIText1.Size = new System.Drawing.Size(361, 47);
            this.ctrlFastIIText1.TabIndex = 0;
            this.ctrlFastIIText1.ValidationState = true;
            this.ctrlFastIIText1.Value = "";
            // 
            // ctrlFastIIText2
            // 
            this.ctrlFastIIText2.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText2.DataConnection.PropertyName = "Property08";
            this.ctrlFastIIText2.EnableNull.Used = true;
            this.ctrlFastIIText2.Location = new System.Drawing.Point(375, 10);
            this.ctrlFastIIText2.Name = "ctrlFastIIText2";
            this.ctrlFastIIText2.Size = new System.Drawing.Size(174, 47);
            this.ctrlFastIIText2.TabIndex = 1;
            this.ctrlFastIIText2.ValidationState = true;
            this.ctrlFastIIText2.Value = "";
            // 
            // ctrlFastIIText3
            // 
            this.ctrlFastIIText3.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText3.DataConnection.PropertyName = "Property03";
            this.ctrlFastIIText3.Location = new System.Drawing.Point(553, 10);
            this.ctrlFastIIText3.Name = "ctrlFastIIText3";
            this.ctrlFastIIText3.Size = new System.Drawing.Size(192, 47);
            this.ctrlFastIIText3.TabIndex = 2;
            this.ctrlFastIIText3.ValidationState = true;
            this.ctrlFastIIText3.Value = "";
            // 
            // ctrlFastIIDatetime2
            // 
            this.ctrlFastIIDatetime2.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIDatetime2.DataConnection.PropertyName = "Property04";
            this.ctrlFastIIDatetime2.Location = new System.Drawing.Point(749, 10);
            this.ctrlFastIIDatetime2.Name = "ctrlFastIIDatetime2";
            this.ctrlFastIIDatetime2.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime2.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime2.Size = new System.Drawing.Size(130, 47);
            this.ctrlFastIIDatetime2.TabIndex = 3;
            this.ctrlFastIIDatetime2.ValidationState = true;
            this.ctrlFastIIDatetime2.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // FastIICollapsePanel2
            // 
            this.FastIICollapsePanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.FastIICollapsePanel2.Header.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FastIICollapsePanel2.Header.Image = ((System.Drawing.Image)(resources.GetObject("FastIICollapsePanel2.Header.Image")));
            this.FastIICollapsePanel2.Header.Name = "Header";
            this.FastIICollapsePanel2.Header.TabIndex = 0;
            this.FastIICollapsePanel2.Header.TabStop = false;
            this.FastIICollapsePanel2.Header.Text = "PreviewHeader";
            this.FastIICollapsePanel2.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("FastIICollapsePanel2.Header.ValidationImage")));
            this.FastIICollapsePanel2.LastOpenedHeight = 200;
            this.FastIICollapsePanel2.Location = new System.Drawing.Point(0, 0);
            this.FastIICollapsePanel2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.FastIICollapsePanel2.Name = "FastIICollapsePanel2";
            // 
            // FastIICollapsePanel2.Panel
            // 
            this.FastIICollapsePanel2.Panel.Controls.Add(this.ctrlFastIIText17);
            this.FastIICollapsePanel2.Panel.Controls.Add(this.ctrlFastIIText18);
            this.FastIICollapsePanel2.Panel.Controls.Add(this.ctrlFastIIText19);
            this.FastIICollapsePanel2.Panel.Controls.Add(this.ctrlFastIIText20);
            this.FastIICollapsePanel2.Panel.Controls.Add(this.ctrlFastIIGroup3);
            this.FastIICollapsePanel2.Panel.Controls.Add(this.ctrlFastIIText21);
            this.FastIICollapsePanel2.Panel.Controls.Add(this.ctrlFastIIText22);
            this.FastIICollapsePanel2.Panel.Controls.Add(this.ctrlFastIIText23);
            this.FastIICollapsePanel2.Panel.Controls.Add(this.ctrlFastIIText24);
            this.FastIICollapsePanel2.Panel.Controls.Add(this.ctrlFastIIText25);
            this.FastIICollapsePanel2.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FastIICollapsePanel2.Panel.FastLayout = true;
            this.FastIICollapsePanel2.Panel.Location = new System.Drawing.Point(0, 52);
            this.FastIICollapsePanel2.Panel.Name = "Panel";
            this.FastIICollapsePanel2.Panel.Padding = new System.Windows.Forms.Padding(8);
            this.FastIICollapsePanel2.Panel.Size = new System.Drawing.Size(1214, 214);
            this.FastIICollapsePanel2.Panel.TabIndex = 2;
            this.FastIICollapsePanel2.Panel.UpdateParentWindowClientHeight = false;
            this.FastIICollapsePanel2.Size = new System.Drawing.Size(1214, 269);
            this.FastIICollapsePanel2.TabIndex = 0;
            this.FastIICollapsePanel2.UpdateParentSize = true;
            // 
            // ctrlFastIIText17
            // 
            this.ctrlFastIIText17.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText17.DataConnection.PropertyName = "Property01";
            this.ctrlFastIIText17.Location = new System.Drawing.Point(10, 10);
            this.ctrlFastIIText17.Name = "ctrlFastIIText17";
            this.ctrlFastIIText17.Size = new System.Drawing.Size(155, 47);
            this.ctrlFastIIText17.TabIndex = 2;
            this.ctrlFastIIText17.ValidationState = true;
            this.ctrlFastIIText17.Value = "";
            // 
            // ctrlFastIIText18
            // 
            this.ctrlFastIIText18.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText18.DataConnection.PropertyName = "Property06";
            this.ctrlFastIIText18.Location = new System.Drawing.Point(169, 10);
            this.ctrlFastIIText18.Name = "ctrlFastIIText18";
            this.ctrlFastIIText18.Size = new System.Drawing.Size(128, 47);
            this.ctrlFastIIText18.TabIndex = 8;
            this.ctrlFastIIText18.ValidationState = true;
            this.ctrlFastIIText18.Value = "";
            // 
            // ctrlFastIIText19
            // 
            this.ctrlFastIIText19.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText19.DataConnection.PropertyName = "Property02";
            this.ctrlFastIIText19.Location = new System.Drawing.Point(301, 10);
            this.ctrlFastIIText19.Name = "ctrlFastIIText19";
            this.ctrlFastIIText19.Size = new System.Drawing.Size(234, 47);
            this.ctrlFastIIText19.TabIndex = 0;
            this.ctrlFastIIText19.ValidationState = true;
            this.ctrlFastIIText19.Value = "";
            // 
            // ctrlFastIIText20
            // 
            this.ctrlFastIIText20.AutoWidth = true;
            this.ctrlFastIIText20.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText20.DataConnection.PropertyName = "Property19";
            this.ctrlFastIIText20.LineEnd = true;
            this.ctrlFastIIText20.LineStart = true;
            this.ctrlFastIIText20.Location = new System.Drawing.Point(10, 61);
            this.ctrlFastIIText20.Name = "ctrlFastIIText20";
            this.ctrlFastIIText20.Size = new System.Drawing.Size(1194, 47);
            this.ctrlFastIIText20.TabIndex = 10;
            this.ctrlFastIIText20.ValidationState = true;
            this.ctrlFastIIText20.Value = "";
            // 
            // ctrlFastIIGroup3
            // 
            this.ctrlFastIIGroup3.AutoWidth = true;
            this.ctrlFastIIGroup3.Caption.Caption = "Group2Caption";
            this.ctrlFastIIGroup3.Caption.Used = true;
            this.ctrlFastIIGroup3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctrlFastIIGroup3.LineEnd = true;
            this.ctrlFastIIGroup3.LineStart = true;
            this.ctrlFastIIGroup3.Location = new System.Drawing.Point(10, 112);
            this.ctrlFastIIGroup3.Name = "ctrlFastIIGroup3";
            this.ctrlFastIIGroup3.Size = new System.Drawing.Size(1194, 41);
            this.ctrlFastIIGroup3.TabIndex = 3;
            this.ctrlFastIIGroup3.ValidationState = true;
            // 
            // ctrlFastIIText21
            // 
            this.ctrlFastIIText21.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText21.DataConnection.PropertyName = "Property13";
            this.ctrlFastIIText21.Location = new System.Drawing.Point(10, 157);
            this.ctrlFastIIText21.Name = "ctrlFastIIText21";
            this.ctrlFastIIText21.Size = new System.Drawing.Size(201, 47);
            this.ctrlFastIIText21.TabIndex = 4;
            this.ctrlFastIIText21.ValidationState = true;
            this.ctrlFastIIText21.Value = "";
            // 
            // ctrlFastIIText22
            // 
            this.ctrlFastIIText22.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText22.DataConnection.PropertyName = "Property14";
            this.ctrlFastIIText22.Location = new System.Drawing.Point(215, 157);
            this.ctrlFastIIText22.Name = "ctrlFastIIText22";
            this.ctrlFastIIText22.Size = new System.Drawing.Size(104, 47);
            this.ctrlFastIIText22.TabIndex = 5;
            this.ctrlFastIIText22.ValidationState = true;
            this.ctrlFastIIText22.Value = "";
            // 
            // ctrlFastIIText23
            // 
            this.ctrlFastIIText23.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText23.DataConnection.PropertyName = "Property15";
            this.ctrlFastIIText23.Location = new System.Drawing.Point(323, 157);
            this.ctrlFastIIText23.Name = "ctrlFastIIText23";
            this.ctrlFastIIText23.Size = new System.Drawing.Size(68, 47);
            this.ctrlFastIIText23.TabIndex = 6;
            this.ctrlFastIIText23.ValidationState = true;
            this.ctrlFastIIText23.Value = "";
            // 
            // ctrlFastIIText24
            // 
            this.ctrlFastIIText24.AutoWidth = true;
            this.ctrlFastIIText24.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText24.DataConnection.PropertyName = "Property17";
            this.ctrlFastIIText24.Location = new System.Drawing.Point(395, 157);
            this.ctrlFastIIText24.Name = "ctrlFastIIText24";
            this.ctrlFastIIText24.Size = new System.Drawing.Size(654, 47);
            this.ctrlFastIIText24.TabIndex = 7;
            this.ctrlFastIIText24.ValidationState = true;
            this.ctrlFastIIText24.Value = "";
            // 
            // ctrlFastIIText25
            // 
            this.ctrlFastIIText25.DataConnection.FullTypeName = "RidicTypeName";
            this.ctrlFastIIText25.DataConnection.PropertyName = "Property18";
            this.ctrlFastIIText25.Location = new System.Drawing.Point(1053, 157);
            this.ctrlFastIIText25.Name = "ctrlFastIIText25";
            this.ctrlFastIIText25.Size = new System.Drawing.Size(151, 47);
            this.ctrlFastIIText25.TabIndex = 9;
            this.ctrlFastIIText25.ValidationState = true;
            this.ctrlFastIIText25.Value = "";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 32);
            // 
            // frmFastIIRidiciLarge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1262, 1011);
            this.Controls.Add(this.FastIIDatagrid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmFastIIRidiciLarge";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormText";
            this.FastIIDatagrid.EditPanel.ResumeLayout(false);
            this.FastIIDatagrid.Filter.ResumeLayout(false);
            this.FastIIDatagrid.Filter.PerformLayout();
            this.FastIIDatagrid.PreviewPanel.ResumeLayout(false);
            this.FastIIDatagrid.ResumeLayout(false);
            this.FastIIDatagrid.PerformLayout();
            this.FastIICollapsePanel1.Panel.ResumeLayout(false);
            this.FastIICollapsePanel1.Panel.PerformLayout();
            this.FastIICollapsePanel1.ResumeLayout(false);
            this.FastIICollapsePanel2.Panel.ResumeLayout(false);
            this.FastIICollapsePanel2.Panel.PerformLayout();
            this.FastIICollapsePanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private lornerex.Libs.FastII.FastIIDatagrid FastIIDatagrid;
        private lornerex.Libs.FastII.FastIICollapsePanel FastIICollapsePanel2;
        private lornerex.Libs.FastII.FastIICollapsePanel FastIICollapsePanel1;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText17;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText19;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText18;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText20;
        private lornerex.Libs.FastII.ctrlFastIIGroup ctrlFastIIGroup3;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText21;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText22;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText23;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText24;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText25;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText6;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText4;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText5;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText8;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText7;
        private lornerex.Libs.FastII.ctrlFastIIGroup ctrlFastIIGroup1;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText10;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText11;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText12;
        private lornerex.Libs.FastII.ctrlFastIIDatetime ctrlFastIIDatetime1;
        private lornerex.Libs.FastII.ctrlFastIIGroup ctrlFastIIGroup2;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText13;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText14;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText15;
        private lornerex.Libs.FastII.ctrlFastIIReference ctrlFastIIReference1;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText16;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText1;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText2;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText3;
        private lornerex.Libs.FastII.ctrlFastIIDatetime ctrlFastIIDatetime2;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
