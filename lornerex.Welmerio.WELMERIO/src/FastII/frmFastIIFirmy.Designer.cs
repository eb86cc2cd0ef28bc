namespace lornerex.Welmerio.WELMERIO.FastII
{
    partial class frmFastIIFirmy
    {
        private System.ComponentModel.IContainer components = null;
        private lornerex.Libs.FastII.FastIIDatagrid grid;
        private lornerex.Libs.FastII.FastIICollapsePanel pnlPreview;
        private lornerex.Libs.FastII.ctrlFastIIText txtPreview01;
        private lornerex.Libs.FastII.ctrlFastIIText txtPreview03;
        private lornerex.Libs.FastII.ctrlFastIIText txtPreview06;
        private lornerex.Libs.FastII.ctrlFastIIText txtPreview07;
        private lornerex.Libs.FastII.ctrlFastIIText txtPreview08;
        private lornerex.Libs.FastII.ctrlFastIIText txtPreview09;
        private lornerex.Libs.FastII.ctrlFastIIText txtPreview10;
        private lornerex.Libs.FastII.ctrlFastIIText txtPreview11;
        private lornerex.Libs.FastII.ctrlFastIIText txtPreview12;
        private lornerex.Libs.FastII.FastIICollapsePanel pnlEdit;
        private lornerex.Libs.FastII.ctrlFastIIText txtEdit01;
        private lornerex.Libs.FastII.ctrlFastIIText txtEdit03;
        private lornerex.Libs.FastII.ctrlFastIIText txtEdit05;
        private lornerex.Libs.FastII.ctrlFastIIText txtEdit06;
        private lornerex.Libs.FastII.ctrlFastIIText txtEdit07;
        private lornerex.Libs.FastII.ctrlFastIIText txtPreview13;
        private lornerex.Libs.FastII.ctrlFastIIText txtPreview05;
        private lornerex.Libs.FastII.ctrlFastIIReference refEdit;
        private lornerex.Libs.FastII.ctrlFastIIText txtEdit08;
        private lornerex.Libs.FastII.ctrlFastIIText txtEdit09;
        private lornerex.Libs.FastII.ctrlFastIIText txtEdit10;
        private lornerex.Libs.FastII.ctrlFastIIText txtEdit11;
        private lornerex.Libs.FastII.ctrlFastIIText txtEdit12;
        private lornerex.Libs.FastII.ctrlFastIIGroup grpPreview;
        private lornerex.Libs.FastII.ctrlFastIIText txtEdit04;
        private lornerex.Libs.FastII.ctrlFastIIText txtEdit02;
        private lornerex.Libs.FastII.ctrlFastIIGroup grpEdit;
        private lornerex.Libs.FastII.ctrlFastIIText txtPreview02;
        private lornerex.Libs.FastII.ctrlFastIIText txtPreview04;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lornerex.Libs.FastII.FastTreeListHeaderColumn column1 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn column2 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn column3 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn column4 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIIFirmy));
            lornerex.Libs.FastII.ctrlFastActionItem actionItem = new lornerex.Libs.FastII.ctrlFastActionItem();
            this.grid = new lornerex.Libs.FastII.FastIIDatagrid();
            this.pnlEdit = new lornerex.Libs.FastII.FastIICollapsePanel();
            this.txtEdit01 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtEdit02 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtEdit03 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtEdit04 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.grpEdit = new lornerex.Libs.FastII.ctrlFastIIGroup();
            this.txtEdit05 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtEdit06 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtEdit07 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.refEdit = new lornerex.Libs.FastII.ctrlFastIIReference();
            this.txtEdit08 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtEdit09 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtEdit10 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtEdit11 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtEdit12 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.pnlPreview = new lornerex.Libs.FastII.FastIICollapsePanel();
            this.txtPreview01 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtPreview02 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtPreview03 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtPreview04 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtPreview05 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.grpPreview = new lornerex.Libs.FastII.ctrlFastIIGroup();
            this.txtPreview06 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtPreview07 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtPreview08 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtPreview09 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtPreview10 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtPreview11 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtPreview12 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.txtPreview13 = new lornerex.Libs.FastII.ctrlFastIIText();
            this.grid.EditPanel.SuspendLayout();
            this.grid.PreviewPanel.SuspendLayout();
            this.grid.SuspendLayout();
            this.pnlEdit.Panel.SuspendLayout();
            this.pnlEdit.SuspendLayout();
            this.pnlPreview.Panel.SuspendLayout();
            this.pnlPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.BackColor = System.Drawing.SystemColors.Window;
            this.grid.DataMode = default(lornerex.Libs.FastII.FastIIDatagrid.FormDataMode);
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.DynamicSearch = true;
            this.grid.EditPanel.AutoScroll = true;
            this.grid.EditPanel.Controls.Add(this.pnlEdit);
            this.grid.EditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EditPanel.FastLayout = false;
            this.grid.EditPanel.Location = new System.Drawing.Point(16, 73);
            this.grid.EditPanel.Name = "";
            this.grid.EditPanel.Size = new System.Drawing.Size(821, 519);
            this.grid.EditPanel.TabIndex = 6;
            this.grid.EditPanel.UpdateParentWindowClientHeight = false;
            this.grid.EditPanel.Visible = false;
            this.grid.Filter.Dock = System.Windows.Forms.DockStyle.Top;
            this.grid.Filter.FastLayout = true;
            this.grid.Filter.Location = new System.Drawing.Point(0, 52);
            this.grid.Filter.Name = "";
            this.grid.Filter.Padding = new System.Windows.Forms.Padding(8);
            this.grid.Filter.Size = new System.Drawing.Size(1232, 16);
            this.grid.Filter.TabIndex = 2;
            this.grid.Filter.UpdateParentWindowClientHeight = false;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.grid.Name = "grid";
            this.grid.Padding = new System.Windows.Forms.Padding(24, 25, 24, 25);
            this.grid.PreviewPanel.BackColor = System.Drawing.SystemColors.Window;
            this.grid.PreviewPanel.Controls.Add(this.pnlPreview);
            this.grid.PreviewPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grid.PreviewPanel.FastLayout = false;
            this.grid.PreviewPanel.Location = new System.Drawing.Point(24, 693);
            this.grid.PreviewPanel.Name = "";
            this.grid.PreviewPanel.Size = new System.Drawing.Size(1232, 244);
            this.grid.PreviewPanel.TabIndex = 5;
            this.grid.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.grid.PrimaryFilterPropertyName = "";
            this.grid.Size = new System.Drawing.Size(1280, 1011);
            this.grid.StartMode = lornerex.Libs.FastII.FastIIDatagrid.FormStartMode.Look;
            this.grid.State = lornerex.Libs.FastII.FastIIDatagrid.FormWinState.Look;
            this.grid.TabIndex = 0;
            this.grid.Tools.Location = new System.Drawing.Point(24, 25);
            this.grid.Tools.Name = "";
            this.grid.Tools.Size = new System.Drawing.Size(1232, 32);
            this.grid.Tools.TabIndex = 0;
            this.grid.Tree.BackColor = System.Drawing.SystemColors.InactiveBorder;
            column1.DataConnection.FullTypeName = "";
            column1.DataConnection.PropertyName = "";
            column1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            column2.DataConnection.FullTypeName = "";
            column2.DataConnection.PropertyName = "";
            column2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            column3.Autosize = true;
            column3.DataConnection.FullTypeName = "";
            column3.DataConnection.PropertyName = "";
            column3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            column4.DataConnection.FullTypeName = "";
            column4.DataConnection.PropertyName = "";
            column4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.grid.Tree.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[] { column1, column2, column3, column4 };
            this.grid.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Tree.DoubleClickedRow = false;
            this.grid.Tree.Location = new System.Drawing.Point(24, 82);
            this.grid.Tree.Name = "";
            this.grid.Tree.RowHeight = 16;
            this.grid.Tree.SelectedIndex = 0;
            this.grid.Tree.Size = new System.Drawing.Size(1232, 540);
            this.grid.Tree.TabIndex = 8;
            this.grid.Tree.UseFilter = true;
            this.grid.OnLoadData += new lornerex.Libs.FastII.FastIIDatagrid.LoadData(this.grid_OnLoadData);
            this.grid.OnCreateNewObject += new lornerex.Libs.FastII.FastIIDatagrid.CreateNewObject(this.grid_OnCreateNewObject);
            this.grid.OnInsertNewObject += new lornerex.Libs.FastII.FastIIDatagrid.InsertNewObject(this.grid_OnInsertNewObject);
            this.grid.OnUpdateObject += new lornerex.Libs.FastII.FastIIDatagrid.UpdateObject(this.grid_OnUpdateObject);
            this.grid.OnDeleteObject += new lornerex.Libs.FastII.FastIIDatagrid.DeleteObject(this.grid_OnDeleteObject);
            this.grid.OnActionInvoked += new lornerex.Libs.FastII.FastIIActionInvoked(this.grid_OnActionInvoked);
            // 
            // pnlEdit
            // 
            this.pnlEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEdit.Header.Font = new System.Drawing.Font("", 9F);
            this.pnlEdit.Header.Image = ((System.Drawing.Image)(resources.GetObject("pnlEdit.Header.Image")));
            this.pnlEdit.Header.Name = "";
            this.pnlEdit.Header.TabIndex = 0;
            this.pnlEdit.Header.Text = "";
            this.pnlEdit.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("pnlEdit.Header.ValidationImage")));
            this.pnlEdit.LastOpenedHeight = 200;
            this.pnlEdit.Location = new System.Drawing.Point(0, 0);
            this.pnlEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Panel.Controls.Add(this.txtEdit01);
            this.pnlEdit.Panel.Controls.Add(this.txtEdit02);
            this.pnlEdit.Panel.Controls.Add(this.txtEdit03);
            this.pnlEdit.Panel.Controls.Add(this.txtEdit04);
            this.pnlEdit.Panel.Controls.Add(this.grpEdit);
            this.pnlEdit.Panel.Controls.Add(this.txtEdit05);
            this.pnlEdit.Panel.Controls.Add(this.txtEdit06);
            this.pnlEdit.Panel.Controls.Add(this.txtEdit07);
            this.pnlEdit.Panel.Controls.Add(this.refEdit);
            this.pnlEdit.Panel.Controls.Add(this.txtEdit08);
            this.pnlEdit.Panel.Controls.Add(this.txtEdit09);
            this.pnlEdit.Panel.Controls.Add(this.txtEdit10);
            this.pnlEdit.Panel.Controls.Add(this.txtEdit11);
            this.pnlEdit.Panel.Controls.Add(this.txtEdit12);
            this.pnlEdit.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEdit.Panel.FastLayout = true;
            this.pnlEdit.Panel.Location = new System.Drawing.Point(0, 52);
            this.pnlEdit.Panel.Name = "";
            this.pnlEdit.Panel.Padding = new System.Windows.Forms.Padding(8);
            this.pnlEdit.Panel.Size = new System.Drawing.Size(821, 16);
            this.pnlEdit.Panel.TabIndex = 2;
            this.pnlEdit.Panel.UpdateParentWindowClientHeight = false;
            this.pnlEdit.Size = new System.Drawing.Size(821, 71);
            this.pnlEdit.TabIndex = 0;
            // 
            // txtEdit01
            // 
            actionItem.Caption = "";
            actionItem.ID = "";
            actionItem.Image = ((System.Drawing.Image)(resources.GetObject("actionItem.Image")));
            actionItem.Visible = true;
            this.txtEdit01.Actions.Add(actionItem);
            this.txtEdit01.DataConnection.FullTypeName = "";
            this.txtEdit01.DataConnection.PropertyName = "";
            this.txtEdit01.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtEdit01.Location = new System.Drawing.Point(2, 2);
            this.txtEdit01.Name = "txtEdit01";
            this.txtEdit01.Size = new System.Drawing.Size(135, 47);
            this.txtEdit01.TabIndex = 0;
            this.txtEdit01.ValidationState = true;
            this.txtEdit01.Value = "";
            // 
            // txtEdit02
            // 
            this.txtEdit02.DataConnection.FullTypeName = "";
            this.txtEdit02.DataConnection.PropertyName = "";
            this.txtEdit02.Location = new System.Drawing.Point(2, 53);
            this.txtEdit02.Name = "txtEdit02";
            this.txtEdit02.Size = new System.Drawing.Size(104, 47);
            this.txtEdit02.TabIndex = 1;
            this.txtEdit02.ValidationState = true;
            this.txtEdit02.Value = "";
            // 
            // txtEdit03
            // 
            this.txtEdit03.AutoWidth = true;
            this.txtEdit03.DataConnection.FullTypeName = "";
            this.txtEdit03.DataConnection.PropertyName = "";
            this.txtEdit03.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtEdit03.Location = new System.Drawing.Point(2, 104);
            this.txtEdit03.Name = "txtEdit03";
            this.txtEdit03.Size = new System.Drawing.Size(196, 47);
            this.txtEdit03.TabIndex = 2;
            this.txtEdit03.ValidationState = true;
            this.txtEdit03.Value = "";
            // 
            // txtEdit04
            // 
            this.txtEdit04.DataConnection.FullTypeName = "";
            this.txtEdit04.DataConnection.PropertyName = "";
            this.txtEdit04.LineEnd = true;
            this.txtEdit04.Location = new System.Drawing.Point(2, 155);
            this.txtEdit04.Name = "txtEdit04";
            this.txtEdit04.Size = new System.Drawing.Size(104, 47);
            this.txtEdit04.TabIndex = 3;
            this.txtEdit04.ValidationState = true;
            this.txtEdit04.Value = "";
            // 
            // grpEdit
            // 
            this.grpEdit.AutoWidth = true;
            this.grpEdit.Caption.Caption = "";
            this.grpEdit.Caption.Used = true;
            this.grpEdit.Font = new System.Drawing.Font("", 9F);
            this.grpEdit.LineEnd = true;
            this.grpEdit.LineStart = true;
            this.grpEdit.Location = new System.Drawing.Point(2, 206);
            this.grpEdit.Name = "grpEdit";
            this.grpEdit.Size = new System.Drawing.Size(196, 41);
            this.grpEdit.TabIndex = 4;
            this.grpEdit.ValidationState = true;
            // 
            // txtEdit05
            // 
            this.txtEdit05.DataConnection.FullTypeName = "";
            this.txtEdit05.DataConnection.PropertyName = "";
            this.txtEdit05.Location = new System.Drawing.Point(2, 251);
            this.txtEdit05.Name = "txtEdit05";
            this.txtEdit05.Size = new System.Drawing.Size(104, 47);
            this.txtEdit05.TabIndex = 5;
            this.txtEdit05.ValidationState = true;
            this.txtEdit05.Value = "";
            // 
            // txtEdit06
            // 
            this.txtEdit06.DataConnection.FullTypeName = "";
            this.txtEdit06.DataConnection.PropertyName = "";
            this.txtEdit06.Location = new System.Drawing.Point(2, 302);
            this.txtEdit06.Name = "txtEdit06";
            this.txtEdit06.Size = new System.Drawing.Size(104, 47);
            this.txtEdit06.TabIndex = 6;
            this.txtEdit06.ValidationState = true;
            this.txtEdit06.Value = "";
            // 
            // txtEdit07
            // 
            this.txtEdit07.DataConnection.FullTypeName = "";
            this.txtEdit07.DataConnection.PropertyName = "";
            this.txtEdit07.Location = new System.Drawing.Point(2, 353);
            this.txtEdit07.Name = "txtEdit07";
            this.txtEdit07.Size = new System.Drawing.Size(104, 47);
            this.txtEdit07.TabIndex = 7;
            this.txtEdit07.ValidationState = true;
            this.txtEdit07.Value = "";
            // 
            // refEdit
            // 
            this.refEdit.AutoWidth = true;
            this.refEdit.DataConnection.FullTypeName = "";
            this.refEdit.DataConnection.PropertyName = "";
            this.refEdit.DataConnection.RefCaptionPropertyName = "";
            this.refEdit.Key = 0L;
            this.refEdit.LineEnd = true;
            this.refEdit.Location = new System.Drawing.Point(2, 404);
            this.refEdit.Name = "refEdit";
            this.refEdit.Size = new System.Drawing.Size(196, 47);
            this.refEdit.TabIndex = 8;
            this.refEdit.ValidationState = true;
            this.refEdit.ValueLong = 0L;
            // 
            // txtEdit08
            // 
            this.txtEdit08.DataConnection.FullTypeName = "";
            this.txtEdit08.DataConnection.PropertyName = "";
            this.txtEdit08.Location = new System.Drawing.Point(2, 455);
            this.txtEdit08.Name = "txtEdit08";
            this.txtEdit08.Size = new System.Drawing.Size(104, 47);
            this.txtEdit08.TabIndex = 9;
            this.txtEdit08.ValidationState = true;
            this.txtEdit08.Value = "";
            // 
            // txtEdit09
            // 
            this.txtEdit09.DataConnection.FullTypeName = "";
            this.txtEdit09.DataConnection.PropertyName = "";
            this.txtEdit09.Location = new System.Drawing.Point(2, 506);
            this.txtEdit09.Name = "txtEdit09";
            this.txtEdit09.Size = new System.Drawing.Size(104, 47);
            this.txtEdit09.TabIndex = 10;
            this.txtEdit09.ValidationState = true;
            this.txtEdit09.Value = "";
            // 
            // txtEdit10
            // 
            this.txtEdit10.DataConnection.FullTypeName = "";
            this.txtEdit10.DataConnection.PropertyName = "";
            this.txtEdit10.Location = new System.Drawing.Point(2, 557);
            this.txtEdit10.Name = "txtEdit10";
            this.txtEdit10.Size = new System.Drawing.Size(104, 47);
            this.txtEdit10.TabIndex = 11;
            this.txtEdit10.ValidationState = true;
            this.txtEdit10.Value = "";
            // 
            // txtEdit11
            // 
            this.txtEdit11.AutoWidth = true;
            this.txtEdit11.DataConnection.FullTypeName = "";
            this.txtEdit11.DataConnection.PropertyName = "";
            this.txtEdit11.Location = new System.Drawing.Point(2, 608);
            this.txtEdit11.Name = "txtEdit11";
            this.txtEdit11.Size = new System.Drawing.Size(196, 47);
            this.txtEdit11.TabIndex = 12;
            this.txtEdit11.ValidationState = true;
            this.txtEdit11.Value = "";
            // 
            // txtEdit12
            // 
            this.txtEdit12.AutoWidth = true;
            this.txtEdit12.DataConnection.FullTypeName = "";
            this.txtEdit12.DataConnection.PropertyName = "";
            this.txtEdit12.LineEnd = true;
            this.txtEdit12.LineStart = true;
            this.txtEdit12.Location = new System.Drawing.Point(2, 659);
            this.txtEdit12.Name = "txtEdit12";
            this.txtEdit12.Size = new System.Drawing.Size(196, 47);
            this.txtEdit12.TabIndex = 13;
            this.txtEdit12.ValidationState = true;
            this.txtEdit12.Value = "";
            // 
            // pnlPreview
            // 
            this.pnlPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPreview.Header.Font = new System.Drawing.Font("", 9F);
            this.pnlPreview.Header.Image = ((System.Drawing.Image)(resources.GetObject("pnlPreview.Header.Image")));
            this.pnlPreview.Header.Name = "";
            this.pnlPreview.Header.TabIndex = 0;
            this.pnlPreview.Header.Text = "";
            this.pnlPreview.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("pnlPreview.Header.ValidationImage")));
            this.pnlPreview.LastOpenedHeight = 200;
            this.pnlPreview.Location = new System.Drawing.Point(0, 0);
            this.pnlPreview.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Panel.Controls.Add(this.txtPreview01);
            this.pnlPreview.Panel.Controls.Add(this.txtPreview02);
            this.pnlPreview.Panel.Controls.Add(this.txtPreview03);
            this.pnlPreview.Panel.Controls.Add(this.txtPreview04);
            this.pnlPreview.Panel.Controls.Add(this.txtPreview05);
            this.pnlPreview.Panel.Controls.Add(this.grpPreview);
            this.pnlPreview.Panel.Controls.Add(this.txtPreview06);
            this.pnlPreview.Panel.Controls.Add(this.txtPreview07);
            this.pnlPreview.Panel.Controls.Add(this.txtPreview08);
            this.pnlPreview.Panel.Controls.Add(this.txtPreview09);
            this.pnlPreview.Panel.Controls.Add(this.txtPreview10);
            this.pnlPreview.Panel.Controls.Add(this.txtPreview11);
            this.pnlPreview.Panel.Controls.Add(this.txtPreview12);
            this.pnlPreview.Panel.Controls.Add(this.txtPreview13);
            this.pnlPreview.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPreview.Panel.FastLayout = true;
            this.pnlPreview.Panel.Location = new System.Drawing.Point(0, 52);
            this.pnlPreview.Panel.Name = "";
            this.pnlPreview.Panel.Padding = new System.Windows.Forms.Padding(8);
            this.pnlPreview.Panel.Size = new System.Drawing.Size(1232, 265);
            this.pnlPreview.Panel.TabIndex = 2;
            this.pnlPreview.Panel.UpdateParentWindowClientHeight = false;
            this.pnlPreview.Size = new System.Drawing.Size(1232, 320);
            this.pnlPreview.TabIndex = 0;
            this.pnlPreview.UpdateParentSize = true;
            // 
            // txtPreview01
            // 
            this.txtPreview01.DataConnection.FullTypeName = "";
            this.txtPreview01.DataConnection.PropertyName = "";
            this.txtPreview01.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtPreview01.Location = new System.Drawing.Point(10, 10);
            this.txtPreview01.Name = "txtPreview01";
            this.txtPreview01.Size = new System.Drawing.Size(111, 47);
            this.txtPreview01.TabIndex = 0;
            this.txtPreview01.ValidationState = true;
            this.txtPreview01.Value = "";
            // 
            // txtPreview02
            // 
            this.txtPreview02.DataConnection.FullTypeName = "";
            this.txtPreview02.DataConnection.PropertyName = "";
            this.txtPreview02.Location = new System.Drawing.Point(125, 10);
            this.txtPreview02.Name = "txtPreview02";
            this.txtPreview02.Size = new System.Drawing.Size(104, 47);
            this.txtPreview02.TabIndex = 12;
            this.txtPreview02.ValidationState = true;
            this.txtPreview02.Value = "";
            // 
            // txtPreview03
            // 
            this.txtPreview03.AutoWidth = true;
            this.txtPreview03.DataConnection.FullTypeName = "";
            this.txtPreview03.DataConnection.PropertyName = "";
            this.txtPreview03.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtPreview03.Location = new System.Drawing.Point(233, 10);
            this.txtPreview03.Name = "txtPreview03";
            this.txtPreview03.Size = new System.Drawing.Size(881, 47);
            this.txtPreview03.TabIndex = 1;
            this.txtPreview03.ValidationState = true;
            this.txtPreview03.Value = "";
            // 
            // txtPreview04
            // 
            this.txtPreview04.DataConnection.FullTypeName = "";
            this.txtPreview04.DataConnection.PropertyName = "";
            this.txtPreview04.LineEnd = true;
            this.txtPreview04.Location = new System.Drawing.Point(1118, 10);
            this.txtPreview04.Name = "txtPreview04";
            this.txtPreview04.Size = new System.Drawing.Size(104, 47);
            this.txtPreview04.TabIndex = 13;
            this.txtPreview04.ValidationState = true;
            this.txtPreview04.Value = "";
            // 
            // txtPreview05
            // 
            this.txtPreview05.AutoWidth = true;
            this.txtPreview05.DataConnection.FullTypeName = "";
            this.txtPreview05.DataConnection.PropertyName = "";
            this.txtPreview05.LineEnd = true;
            this.txtPreview05.Location = new System.Drawing.Point(10, 61);
            this.txtPreview05.Name = "txtPreview05";
            this.txtPreview05.Size = new System.Drawing.Size(1212, 47);
            this.txtPreview05.TabIndex = 10;
            this.txtPreview05.ValidationState = true;
            this.txtPreview05.Value = "";
            // 
            // grpPreview
            // 
            this.grpPreview.AutoWidth = true;
            this.grpPreview.Caption.Caption = "";
            this.grpPreview.Caption.Used = true;
            this.grpPreview.Font = new System.Drawing.Font("", 9F);
            this.grpPreview.LineEnd = true;
            this.grpPreview.LineStart = true;
            this.grpPreview.Location = new System.Drawing.Point(10, 112);
            this.grpPreview.Name = "grpPreview";
            this.grpPreview.Size = new System.Drawing.Size(1212, 41);
            this.grpPreview.TabIndex = 11;
            this.grpPreview.Text = "";
            this.grpPreview.ValidationState = true;
            // 
            // txtPreview06
            // 
            this.txtPreview06.AutoWidth = true;
            this.txtPreview06.DataConnection.FullTypeName = "";
            this.txtPreview06.DataConnection.PropertyName = "";
            this.txtPreview06.Location = new System.Drawing.Point(10, 157);
            this.txtPreview06.Name = "txtPreview06";
            this.txtPreview06.Size = new System.Drawing.Size(365, 47);
            this.txtPreview06.TabIndex = 2;
            this.txtPreview06.ValidationState = true;
            this.txtPreview06.Value = "";
            // 
            // txtPreview07
            // 
            this.txtPreview07.AutoWidth = true;
            this.txtPreview07.DataConnection.FullTypeName = "";
            this.txtPreview07.DataConnection.PropertyName = "";
            this.txtPreview07.Location = new System.Drawing.Point(379, 157);
            this.txtPreview07.Name = "txtPreview07";
            this.txtPreview07.Size = new System.Drawing.Size(365, 47);
            this.txtPreview07.TabIndex = 3;
            this.txtPreview07.ValidationState = true;
            this.txtPreview07.Value = "";
            // 
            // txtPreview08
            // 
            this.txtPreview08.DataConnection.FullTypeName = "";
            this.txtPreview08.DataConnection.PropertyName = "";
            this.txtPreview08.Location = new System.Drawing.Point(748, 157);
            this.txtPreview08.Name = "txtPreview08";
            this.txtPreview08.Size = new System.Drawing.Size(104, 47);
            this.txtPreview08.TabIndex = 4;
            this.txtPreview08.ValidationState = true;
            this.txtPreview08.Value = "";
            // 
            // txtPreview09
            // 
            this.txtPreview09.AutoWidth = true;
            this.txtPreview09.DataConnection.FullTypeName = "";
            this.txtPreview09.DataConnection.PropertyName = "";
            this.txtPreview09.LineEnd = true;
            this.txtPreview09.Location = new System.Drawing.Point(856, 157);
            this.txtPreview09.Name = "txtPreview09";
            this.txtPreview09.Size = new System.Drawing.Size(365, 47);
            this.txtPreview09.TabIndex = 5;
            this.txtPreview09.ValidationState = true;
            this.txtPreview09.Value = "";
            // 
            // txtPreview10
            // 
            this.txtPreview10.AutoWidth = true;
            this.txtPreview10.DataConnection.FullTypeName = "";
            this.txtPreview10.DataConnection.PropertyName = "";
            this.txtPreview10.Location = new System.Drawing.Point(10, 208);
            this.txtPreview10.Name = "txtPreview10";
            this.txtPreview10.Size = new System.Drawing.Size(300, 47);
            this.txtPreview10.TabIndex = 6;
            this.txtPreview10.ValidationState = true;
            this.txtPreview10.Value = "";
            // 
            // txtPreview11
            // 
            this.txtPreview11.AutoWidth = true;
            this.txtPreview11.DataConnection.FullTypeName = "";
            this.txtPreview11.DataConnection.PropertyName = "";
            this.txtPreview11.Location = new System.Drawing.Point(314, 208);
            this.txtPreview11.Name = "txtPreview11";
            this.txtPreview11.Size = new System.Drawing.Size(300, 47);
            this.txtPreview11.TabIndex = 7;
            this.txtPreview11.ValidationState = true;
            this.txtPreview11.Value = "";
            // 
            // txtPreview12
            // 
            this.txtPreview12.AutoWidth = true;
            this.txtPreview12.DataConnection.FullTypeName = "";
            this.txtPreview12.DataConnection.PropertyName = "";
            this.txtPreview12.Location = new System.Drawing.Point(618, 208);
            this.txtPreview12.Name = "txtPreview12";
            this.txtPreview12.Size = new System.Drawing.Size(300, 47);
            this.txtPreview12.TabIndex = 8;
            this.txtPreview12.ValidationState = true;
            this.txtPreview12.Value = "";
            // 
            // txtPreview13
            // 
            this.txtPreview13.AutoWidth = true;
            this.txtPreview13.DataConnection.FullTypeName = "";
            this.txtPreview13.DataConnection.PropertyName = "";
            this.txtPreview13.LineEnd = true;
            this.txtPreview13.Location = new System.Drawing.Point(922, 208);
            this.txtPreview13.Name = "txtPreview13";
            this.txtPreview13.Size = new System.Drawing.Size(300, 47);
            this.txtPreview13.TabIndex = 9;
            this.txtPreview13.ValidationState = true;
            this.txtPreview13.Value = "";
            // 
            // frmFastIIFirmy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 1011);
            this.Controls.Add(this.grid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmFastIIFirmy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.grid.EditPanel.ResumeLayout(false);
            this.grid.PreviewPanel.ResumeLayout(false);
            this.grid.ResumeLayout(false);
            this.grid.PerformLayout();
            this.pnlEdit.Panel.ResumeLayout(false);
            this.pnlEdit.Panel.PerformLayout();
            this.pnlEdit.ResumeLayout(false);
            this.pnlPreview.Panel.ResumeLayout(false);
            this.pnlPreview.Panel.PerformLayout();
            this.pnlPreview.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
