namespace lornerex.Welmerio.WELMERIO.FastII
{
    partial class frmFastIIDoklady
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
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn5 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIIDoklady));
            this.FastIIDatagrid1 = new lornerex.Libs.FastII.FastIIDatagrid();
            this.panelEdit = new lornerex.Libs.FastII.FastIICollapsePanel();
            this.ctrlEdit_CAS_OD = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.ctrlEdit_CAS_DO = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.ctrl_ID_WEBGROUP = new lornerex.Libs.FastII.ctrlFastIIReference();
            this.ctrl_TYPSVOZ = new lornerex.Libs.FastII.ctrlFastIICombo();
            this.ctrl_ID_BC_DOPRAVCE = new lornerex.Libs.FastII.ctrlFastIIReference();
            this.ctrl_POZNAMKA = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlGroupNakladka = new lornerex.Libs.FastII.ctrlFastIIGroup();
            this.ctrl_CAS_NAKLADKA = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.ctrl_STR_NAKLADKA = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlGroupVykladka = new lornerex.Libs.FastII.ctrlFastIIGroup();
            this.ctrl_CAS_VYKLADKA = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.ctrl_STR_VYKLADKA = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrl_CAS_OD = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.ctrl_CAS_DO = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.ctrl_ID_RIDICI = new lornerex.Libs.FastII.ctrlFastIIReference();
            this.panelPreview = new lornerex.Libs.FastII.FastIICollapsePanel();
            this.ctrlPreview_CAS_OD = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.ctrlPreview_CAS_DO = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.ctrlPreview_STR_DOKLAD = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlPreview_STR_RIDIC = new lornerex.Libs.FastII.ctrlFastIIText();
            this.ctrlPreview_POZNAMKA = new lornerex.Libs.FastII.ctrlFastIIText();
            this.FastIIDatagrid1.EditPanel.SuspendLayout();
            this.FastIIDatagrid1.Filter.SuspendLayout();
            this.FastIIDatagrid1.PreviewPanel.SuspendLayout();
            this.FastIIDatagrid1.SuspendLayout();
            this.panelEdit.Panel.SuspendLayout();
            this.panelEdit.SuspendLayout();
            this.panelPreview.Panel.SuspendLayout();
            this.panelPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // FastIIDatagrid1
            // 
            this.FastIIDatagrid1.BackColor = System.Drawing.SystemColors.Window;
            this.FastIIDatagrid1.DataMode = lornerex.Libs.FastII.FastIIDatagrid.FormDataMode.LoadFull;
            this.FastIIDatagrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FastIIDatagrid1.DynamicSearch = true;
            // 
            // FastIIDatagrid1.EditPanel
            // 
            this.FastIIDatagrid1.EditPanel.AutoScroll = true;
            this.FastIIDatagrid1.EditPanel.Controls.Add(this.panelEdit);
            this.FastIIDatagrid1.EditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FastIIDatagrid1.EditPanel.FastLayout = false;
            this.FastIIDatagrid1.EditPanel.Location = new System.Drawing.Point(16, 73);
            this.FastIIDatagrid1.EditPanel.Name = "EditPanel";
            this.FastIIDatagrid1.EditPanel.Size = new System.Drawing.Size(941, 449);
            this.FastIIDatagrid1.EditPanel.TabIndex = 6;
            this.FastIIDatagrid1.EditPanel.UpdateParentWindowClientHeight = false;
            this.FastIIDatagrid1.EditPanel.Visible = false;
            // 
            // FastIIDatagrid1.Filter
            // 
            this.FastIIDatagrid1.Filter.Controls.Add(this.ctrl_CAS_OD);
            this.FastIIDatagrid1.Filter.Controls.Add(this.ctrl_CAS_DO);
            this.FastIIDatagrid1.Filter.Controls.Add(this.ctrl_ID_RIDICI);
            this.FastIIDatagrid1.Filter.Dock = System.Windows.Forms.DockStyle.Top;
            this.FastIIDatagrid1.Filter.FastLayout = true;
            this.FastIIDatagrid1.Filter.Location = new System.Drawing.Point(0, 52);
            this.FastIIDatagrid1.Filter.Name = "Filter";
            this.FastIIDatagrid1.Filter.Padding = new System.Windows.Forms.Padding(8);
            this.FastIIDatagrid1.Filter.Size = new System.Drawing.Size(1412, 67);
            this.FastIIDatagrid1.Filter.TabIndex = 2;
            this.FastIIDatagrid1.Filter.UpdateParentWindowClientHeight = false;
            this.FastIIDatagrid1.Location = new System.Drawing.Point(0, 0);
            this.FastIIDatagrid1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.FastIIDatagrid1.MaxRowCout = 1000;
            this.FastIIDatagrid1.Name = "FastIIDatagrid1";
            this.FastIIDatagrid1.Padding = new System.Windows.Forms.Padding(24, 25, 24, 25);
            // 
            // FastIIDatagrid1.PreviewPanel
            // 
            this.FastIIDatagrid1.PreviewPanel.BackColor = System.Drawing.SystemColors.Window;
            this.FastIIDatagrid1.PreviewPanel.Controls.Add(this.panelPreview);
            this.FastIIDatagrid1.PreviewPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FastIIDatagrid1.PreviewPanel.FastLayout = false;
            this.FastIIDatagrid1.PreviewPanel.Location = new System.Drawing.Point(24, 531);
            this.FastIIDatagrid1.PreviewPanel.Name = "PreviewPanel";
            this.FastIIDatagrid1.PreviewPanel.Size = new System.Drawing.Size(1412, 298);
            this.FastIIDatagrid1.PreviewPanel.TabIndex = 5;
            this.FastIIDatagrid1.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.FastIIDatagrid1.PrimaryFilterPropertyName = "STR_RIDIC";
            this.FastIIDatagrid1.Size = new System.Drawing.Size(1460, 903);
            this.FastIIDatagrid1.StartMode = lornerex.Libs.FastII.FastIIDatagrid.FormStartMode.Look;
            this.FastIIDatagrid1.State = lornerex.Libs.FastII.FastIIDatagrid.FormWinState.Look;
            this.FastIIDatagrid1.TabIndex = 0;
            // 
            // FastIIDatagrid1.Tools
            // 
            this.FastIIDatagrid1.Tools.Location = new System.Drawing.Point(24, 25);
            this.FastIIDatagrid1.Tools.Name = "Tools";
            this.FastIIDatagrid1.Tools.Size = new System.Drawing.Size(1412, 32);
            this.FastIIDatagrid1.Tools.TabIndex = 0;
            // 
            // FastIIDatagrid1.Tree
            // 
            this.FastIIDatagrid1.Tree.BackColor = System.Drawing.SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            fastTreeListHeaderColumn1.DataConnection.PropertyName = "CAS_OD";
            fastTreeListHeaderColumn1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn1.DateTimeToLocalTime = true;
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            fastTreeListHeaderColumn2.DataConnection.PropertyName = "CAS_DO";
            fastTreeListHeaderColumn2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.DateTimeToLocalTime = true;
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            fastTreeListHeaderColumn3.DataConnection.PropertyName = "STR_DOKLAD";
            fastTreeListHeaderColumn3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn4.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            fastTreeListHeaderColumn4.DataConnection.PropertyName = "STR_RIDIC";
            fastTreeListHeaderColumn4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn5.Autosize = true;
            fastTreeListHeaderColumn5.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            fastTreeListHeaderColumn5.DataConnection.PropertyName = "POZNAMKA";
            fastTreeListHeaderColumn5.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.FastIIDatagrid1.Tree.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[] {
        fastTreeListHeaderColumn1,
        fastTreeListHeaderColumn2,
        fastTreeListHeaderColumn3,
        fastTreeListHeaderColumn4,
        fastTreeListHeaderColumn5};
            this.FastIIDatagrid1.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FastIIDatagrid1.Tree.DoubleClickedRow = false;
            this.FastIIDatagrid1.Tree.Location = new System.Drawing.Point(24, 82);
            this.FastIIDatagrid1.Tree.Name = "Tree";
            this.FastIIDatagrid1.Tree.RowHeight = 16;
            this.FastIIDatagrid1.Tree.SelectedIndex = 0;
            this.FastIIDatagrid1.Tree.Size = new System.Drawing.Size(1412, 327);
            this.FastIIDatagrid1.Tree.TabIndex = 8;
            this.FastIIDatagrid1.Tree.UseFilter = true;
            this.FastIIDatagrid1.OnLoadData += new lornerex.Libs.FastII.FastIIDatagrid.LoadData(this.OnLoadData);
            this.FastIIDatagrid1.OnCreateNewObject += new lornerex.Libs.FastII.FastIIDatagrid.CreateNewObject(this.OnCreateNewObject);
            this.FastIIDatagrid1.OnInsertNewObject += new lornerex.Libs.FastII.FastIIDatagrid.InsertNewObject(this.OnInsertNewObject);
            this.FastIIDatagrid1.OnUpdateObject += new lornerex.Libs.FastII.FastIIDatagrid.UpdateObject(this.OnUpdateObject);
            this.FastIIDatagrid1.OnDeleteObject += new lornerex.Libs.FastII.FastIIDatagrid.DeleteObject(this.OnDeleteObject);
            this.FastIIDatagrid1.OnPrintObject += new lornerex.Libs.FastII.FastIIDatagrid.PrintObject(this.OnPrintObject);
            this.FastIIDatagrid1.ControlsUpdated += new System.EventHandler(this.FastIIDatagrid1_ControlsUpdated);
            this.FastIIDatagrid1.OnActionInvoked += new lornerex.Libs.FastII.FastIIActionInvoked(this.OnActionInvoked);
            // 
            // panelEdit
            // 
            this.panelEdit.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // panelEdit.Header
            // 
            this.panelEdit.Header.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.panelEdit.Header.Image = ((System.Drawing.Image)(resources.GetObject("panelEdit.Header.Image")));
            this.panelEdit.Header.Name = "Header";
            this.panelEdit.Header.TabIndex = 0;
            this.panelEdit.Header.TabStop = false;
            this.panelEdit.Header.Text = "Doklad";
            this.panelEdit.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("panelEdit.Header.ValidationImage")));
            this.panelEdit.LastOpenedHeight = 200;
            this.panelEdit.Location = new System.Drawing.Point(0, 0);
            this.panelEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panelEdit.Name = "panelEdit";
            // 
            // panelEdit.Panel
            // 
            this.panelEdit.Panel.Controls.Add(this.ctrlEdit_CAS_OD);
            this.panelEdit.Panel.Controls.Add(this.ctrlEdit_CAS_DO);
            this.panelEdit.Panel.Controls.Add(this.ctrl_ID_WEBGROUP);
            this.panelEdit.Panel.Controls.Add(this.ctrl_TYPSVOZ);
            this.panelEdit.Panel.Controls.Add(this.ctrl_ID_BC_DOPRAVCE);
            this.panelEdit.Panel.Controls.Add(this.ctrl_POZNAMKA);
            this.panelEdit.Panel.Controls.Add(this.ctrlGroupNakladka);
            this.panelEdit.Panel.Controls.Add(this.ctrl_CAS_NAKLADKA);
            this.panelEdit.Panel.Controls.Add(this.ctrl_STR_NAKLADKA);
            this.panelEdit.Panel.Controls.Add(this.ctrlGroupVykladka);
            this.panelEdit.Panel.Controls.Add(this.ctrl_CAS_VYKLADKA);
            this.panelEdit.Panel.Controls.Add(this.ctrl_STR_VYKLADKA);
            this.panelEdit.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEdit.Panel.FastLayout = true;
            this.panelEdit.Panel.Location = new System.Drawing.Point(0, 52);
            this.panelEdit.Panel.Name = "Panel";
            this.panelEdit.Panel.Padding = new System.Windows.Forms.Padding(8);
            this.panelEdit.Panel.Size = new System.Drawing.Size(941, 16);
            this.panelEdit.Panel.TabIndex = 2;
            this.panelEdit.Panel.UpdateParentWindowClientHeight = false;
            this.panelEdit.Size = new System.Drawing.Size(941, 55);
            this.panelEdit.TabIndex = 0;
            // 
            // ctrlEdit_CAS_OD
            // 
            this.ctrlEdit_CAS_OD.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrlEdit_CAS_OD.DataConnection.PropertyName = "CAS_OD";
            this.ctrlEdit_CAS_OD.Location = new System.Drawing.Point(2, 2);
            this.ctrlEdit_CAS_OD.Name = "ctrlEdit_CAS_OD";
            this.ctrlEdit_CAS_OD.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrlEdit_CAS_OD.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrlEdit_CAS_OD.Size = new System.Drawing.Size(128, 47);
            this.ctrlEdit_CAS_OD.TabIndex = 0;
            this.ctrlEdit_CAS_OD.ValidationState = true;
            this.ctrlEdit_CAS_OD.Value = new System.DateTime(1989, 12, 31, 23, 0, 0, 0);
            // 
            // ctrlEdit_CAS_DO
            // 
            this.ctrlEdit_CAS_DO.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrlEdit_CAS_DO.DataConnection.PropertyName = "CAS_DO";
            this.ctrlEdit_CAS_DO.Location = new System.Drawing.Point(2, 53);
            this.ctrlEdit_CAS_DO.Name = "ctrlEdit_CAS_DO";
            this.ctrlEdit_CAS_DO.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrlEdit_CAS_DO.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrlEdit_CAS_DO.Size = new System.Drawing.Size(128, 47);
            this.ctrlEdit_CAS_DO.TabIndex = 1;
            this.ctrlEdit_CAS_DO.ValidationState = true;
            this.ctrlEdit_CAS_DO.Value = new System.DateTime(1989, 12, 31, 23, 0, 0, 0);
            // 
            // ctrl_ID_WEBGROUP
            // 
            this.ctrl_ID_WEBGROUP.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrl_ID_WEBGROUP.DataConnection.PropertyName = "ID_RIDICI";
            this.ctrl_ID_WEBGROUP.DataConnection.RefCaptionPropertyName = "STR_RIDIC";
            this.ctrl_ID_WEBGROUP.Key = ((object)(0L));
            this.ctrl_ID_WEBGROUP.Location = new System.Drawing.Point(2, 104);
            this.ctrl_ID_WEBGROUP.Name = "ctrl_ID_WEBGROUP";
            this.ctrl_ID_WEBGROUP.Size = new System.Drawing.Size(152, 47);
            this.ctrl_ID_WEBGROUP.TabIndex = 2;
            this.ctrl_ID_WEBGROUP.ValidationState = true;
            this.ctrl_ID_WEBGROUP.ValueLong = 0L;
            // 
            // ctrl_TYPSVOZ
            // 
            this.ctrl_TYPSVOZ.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrl_TYPSVOZ.DataConnection.PropertyName = "TYPSVOZ";
            this.ctrl_TYPSVOZ.Location = new System.Drawing.Point(2, 155);
            this.ctrl_TYPSVOZ.Name = "ctrl_TYPSVOZ";
            this.ctrl_TYPSVOZ.Size = new System.Drawing.Size(132, 49);
            this.ctrl_TYPSVOZ.TabIndex = 3;
            this.ctrl_TYPSVOZ.ValidationState = true;
            this.ctrl_TYPSVOZ.OnValueChanged += new lornerex.Libs.FastII.FastIIValueChanged(this.ctrl_TYPSVOZ_OnValueChanged);
            // 
            // ctrl_ID_BC_DOPRAVCE
            // 
            this.ctrl_ID_BC_DOPRAVCE.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrl_ID_BC_DOPRAVCE.DataConnection.PropertyName = "ID_BC_DOPRAVCE";
            this.ctrl_ID_BC_DOPRAVCE.DataConnection.RefCaptionPropertyName = "STR_BC_DOPRAVCE";
            this.ctrl_ID_BC_DOPRAVCE.Key = ((object)(0L));
            this.ctrl_ID_BC_DOPRAVCE.Location = new System.Drawing.Point(2, 208);
            this.ctrl_ID_BC_DOPRAVCE.Name = "ctrl_ID_BC_DOPRAVCE";
            this.ctrl_ID_BC_DOPRAVCE.Size = new System.Drawing.Size(152, 47);
            this.ctrl_ID_BC_DOPRAVCE.TabIndex = 12;
            this.ctrl_ID_BC_DOPRAVCE.ValidationState = true;
            this.ctrl_ID_BC_DOPRAVCE.ValueLong = 0L;
            // 
            // ctrl_POZNAMKA
            // 
            this.ctrl_POZNAMKA.AutoWidth = true;
            this.ctrl_POZNAMKA.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrl_POZNAMKA.DataConnection.PropertyName = "POZNAMKA";
            this.ctrl_POZNAMKA.LineEnd = true;
            this.ctrl_POZNAMKA.Location = new System.Drawing.Point(2, 259);
            this.ctrl_POZNAMKA.Name = "ctrl_POZNAMKA";
            this.ctrl_POZNAMKA.Size = new System.Drawing.Size(196, 47);
            this.ctrl_POZNAMKA.TabIndex = 11;
            this.ctrl_POZNAMKA.ValidationState = true;
            this.ctrl_POZNAMKA.Value = "";
            // 
            // ctrlGroupNakladka
            // 
            this.ctrlGroupNakladka.AutoWidth = true;
            this.ctrlGroupNakladka.Caption.Caption = "Nakládka";
            this.ctrlGroupNakladka.Caption.Used = true;
            this.ctrlGroupNakladka.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctrlGroupNakladka.LineEnd = true;
            this.ctrlGroupNakladka.LineStart = true;
            this.ctrlGroupNakladka.Location = new System.Drawing.Point(2, 310);
            this.ctrlGroupNakladka.Name = "ctrlGroupNakladka";
            this.ctrlGroupNakladka.Size = new System.Drawing.Size(196, 41);
            this.ctrlGroupNakladka.TabIndex = 4;
            this.ctrlGroupNakladka.ValidationState = true;
            // 
            // ctrl_CAS_NAKLADKA
            // 
            this.ctrl_CAS_NAKLADKA.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrl_CAS_NAKLADKA.DataConnection.PropertyName = "CAS_NAKLADKA";
            this.ctrl_CAS_NAKLADKA.Location = new System.Drawing.Point(2, 355);
            this.ctrl_CAS_NAKLADKA.Name = "ctrl_CAS_NAKLADKA";
            this.ctrl_CAS_NAKLADKA.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrl_CAS_NAKLADKA.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrl_CAS_NAKLADKA.Size = new System.Drawing.Size(128, 47);
            this.ctrl_CAS_NAKLADKA.TabIndex = 5;
            this.ctrl_CAS_NAKLADKA.ValidationState = true;
            this.ctrl_CAS_NAKLADKA.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // ctrl_STR_NAKLADKA
            // 
            this.ctrl_STR_NAKLADKA.AutoWidth = true;
            this.ctrl_STR_NAKLADKA.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrl_STR_NAKLADKA.DataConnection.PropertyName = "STR_NAKLADKA";
            this.ctrl_STR_NAKLADKA.LineEnd = true;
            this.ctrl_STR_NAKLADKA.Location = new System.Drawing.Point(2, 406);
            this.ctrl_STR_NAKLADKA.Name = "ctrl_STR_NAKLADKA";
            this.ctrl_STR_NAKLADKA.Size = new System.Drawing.Size(196, 47);
            this.ctrl_STR_NAKLADKA.TabIndex = 6;
            this.ctrl_STR_NAKLADKA.ValidationState = true;
            this.ctrl_STR_NAKLADKA.Value = "";
            // 
            // ctrlGroupVykladka
            // 
            this.ctrlGroupVykladka.AutoWidth = true;
            this.ctrlGroupVykladka.Caption.Caption = "Vykládka";
            this.ctrlGroupVykladka.Caption.Used = true;
            this.ctrlGroupVykladka.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctrlGroupVykladka.LineEnd = true;
            this.ctrlGroupVykladka.LineStart = true;
            this.ctrlGroupVykladka.Location = new System.Drawing.Point(2, 457);
            this.ctrlGroupVykladka.Name = "ctrlGroupVykladka";
            this.ctrlGroupVykladka.Size = new System.Drawing.Size(196, 41);
            this.ctrlGroupVykladka.TabIndex = 7;
            this.ctrlGroupVykladka.ValidationState = true;
            // 
            // ctrl_CAS_VYKLADKA
            // 
            this.ctrl_CAS_VYKLADKA.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrl_CAS_VYKLADKA.DataConnection.PropertyName = "CAS_VYKLADKA";
            this.ctrl_CAS_VYKLADKA.Location = new System.Drawing.Point(2, 502);
            this.ctrl_CAS_VYKLADKA.Name = "ctrl_CAS_VYKLADKA";
            this.ctrl_CAS_VYKLADKA.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrl_CAS_VYKLADKA.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrl_CAS_VYKLADKA.Size = new System.Drawing.Size(128, 47);
            this.ctrl_CAS_VYKLADKA.TabIndex = 8;
            this.ctrl_CAS_VYKLADKA.ValidationState = true;
            this.ctrl_CAS_VYKLADKA.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // ctrl_STR_VYKLADKA
            // 
            this.ctrl_STR_VYKLADKA.AutoWidth = true;
            this.ctrl_STR_VYKLADKA.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrl_STR_VYKLADKA.DataConnection.PropertyName = "STR_VYKLADKA";
            this.ctrl_STR_VYKLADKA.LineEnd = true;
            this.ctrl_STR_VYKLADKA.Location = new System.Drawing.Point(2, 553);
            this.ctrl_STR_VYKLADKA.Name = "ctrl_STR_VYKLADKA";
            this.ctrl_STR_VYKLADKA.Size = new System.Drawing.Size(196, 47);
            this.ctrl_STR_VYKLADKA.TabIndex = 9;
            this.ctrl_STR_VYKLADKA.ValidationState = true;
            this.ctrl_STR_VYKLADKA.Value = "";
            // 
            // ctrl_CAS_OD
            // 
            this.ctrl_CAS_OD.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrl_CAS_OD.DataConnection.PropertyName = "CAS_OD";
            this.ctrl_CAS_OD.EnableNull.Used = true;
            this.ctrl_CAS_OD.Location = new System.Drawing.Point(10, 10);
            this.ctrl_CAS_OD.Name = "ctrl_CAS_OD";
            this.ctrl_CAS_OD.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrl_CAS_OD.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrl_CAS_OD.Size = new System.Drawing.Size(128, 47);
            this.ctrl_CAS_OD.TabIndex = 0;
            this.ctrl_CAS_OD.ValidationState = true;
            this.ctrl_CAS_OD.Value = new System.DateTime(1989, 12, 31, 23, 0, 0, 0);
            // 
            // ctrl_CAS_DO
            // 
            this.ctrl_CAS_DO.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrl_CAS_DO.DataConnection.PropertyName = "CAS_DO";
            this.ctrl_CAS_DO.EnableNull.Used = true;
            this.ctrl_CAS_DO.Location = new System.Drawing.Point(142, 10);
            this.ctrl_CAS_DO.Name = "ctrl_CAS_DO";
            this.ctrl_CAS_DO.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrl_CAS_DO.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrl_CAS_DO.Size = new System.Drawing.Size(128, 47);
            this.ctrl_CAS_DO.TabIndex = 1;
            this.ctrl_CAS_DO.ValidationState = true;
            this.ctrl_CAS_DO.Value = new System.DateTime(1989, 12, 31, 23, 0, 0, 0);
            // 
            // ctrl_ID_RIDICI
            // 
            this.ctrl_ID_RIDICI.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrl_ID_RIDICI.DataConnection.PropertyName = "ID_RIDICI";
            this.ctrl_ID_RIDICI.EnableNull.Used = true;
            this.ctrl_ID_RIDICI.Key = ((object)(0L));
            this.ctrl_ID_RIDICI.Location = new System.Drawing.Point(274, 10);
            this.ctrl_ID_RIDICI.Name = "ctrl_ID_RIDICI";
            this.ctrl_ID_RIDICI.Size = new System.Drawing.Size(152, 47);
            this.ctrl_ID_RIDICI.TabIndex = 2;
            this.ctrl_ID_RIDICI.ValidationState = true;
            this.ctrl_ID_RIDICI.ValueLong = 0L;
            // 
            // panelPreview
            // 
            this.panelPreview.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // panelPreview.Header
            // 
            this.panelPreview.Header.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.panelPreview.Header.Image = ((System.Drawing.Image)(resources.GetObject("panelPreview.Header.Image")));
            this.panelPreview.Header.Name = "Header";
            this.panelPreview.Header.TabIndex = 0;
            this.panelPreview.Header.TabStop = false;
            this.panelPreview.Header.Text = "Náhled";
            this.panelPreview.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("panelPreview.Header.ValidationImage")));
            this.panelPreview.LastOpenedHeight = 200;
            this.panelPreview.Location = new System.Drawing.Point(0, 0);
            this.panelPreview.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panelPreview.Name = "panelPreview";
            // 
            // panelPreview.Panel
            // 
            this.panelPreview.Panel.Controls.Add(this.ctrlPreview_CAS_OD);
            this.panelPreview.Panel.Controls.Add(this.ctrlPreview_CAS_DO);
            this.panelPreview.Panel.Controls.Add(this.ctrlPreview_STR_DOKLAD);
            this.panelPreview.Panel.Controls.Add(this.ctrlPreview_STR_RIDIC);
            this.panelPreview.Panel.Controls.Add(this.ctrlPreview_POZNAMKA);
            this.panelPreview.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPreview.Panel.FastLayout = true;
            this.panelPreview.Panel.Location = new System.Drawing.Point(0, 52);
            this.panelPreview.Panel.Name = "Panel";
            this.panelPreview.Panel.Padding = new System.Windows.Forms.Padding(8);
            this.panelPreview.Panel.Size = new System.Drawing.Size(1412, 118);
            this.panelPreview.Panel.TabIndex = 2;
            this.panelPreview.Panel.UpdateParentWindowClientHeight = false;
            this.panelPreview.Size = new System.Drawing.Size(1412, 173);
            this.panelPreview.TabIndex = 0;
            this.panelPreview.UpdateParentSize = true;
            // 
            // ctrlPreview_CAS_OD
            // 
            this.ctrlPreview_CAS_OD.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrlPreview_CAS_OD.DataConnection.PropertyName = "CAS_OD";
            this.ctrlPreview_CAS_OD.Location = new System.Drawing.Point(10, 10);
            this.ctrlPreview_CAS_OD.Name = "ctrlPreview_CAS_OD";
            this.ctrlPreview_CAS_OD.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrlPreview_CAS_OD.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrlPreview_CAS_OD.ReadOnly = true;
            this.ctrlPreview_CAS_OD.Size = new System.Drawing.Size(128, 47);
            this.ctrlPreview_CAS_OD.TabIndex = 5;
            this.ctrlPreview_CAS_OD.ValidationState = true;
            this.ctrlPreview_CAS_OD.Value = new System.DateTime(1989, 12, 31, 23, 0, 0, 0);
            // 
            // ctrlPreview_CAS_DO
            // 
            this.ctrlPreview_CAS_DO.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrlPreview_CAS_DO.DataConnection.PropertyName = "CAS_DO";
            this.ctrlPreview_CAS_DO.Location = new System.Drawing.Point(142, 10);
            this.ctrlPreview_CAS_DO.Name = "ctrlPreview_CAS_DO";
            this.ctrlPreview_CAS_DO.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrlPreview_CAS_DO.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrlPreview_CAS_DO.ReadOnly = true;
            this.ctrlPreview_CAS_DO.Size = new System.Drawing.Size(128, 47);
            this.ctrlPreview_CAS_DO.TabIndex = 6;
            this.ctrlPreview_CAS_DO.ValidationState = true;
            this.ctrlPreview_CAS_DO.Value = new System.DateTime(1989, 12, 31, 23, 0, 0, 0);
            // 
            // ctrlPreview_STR_DOKLAD
            // 
            this.ctrlPreview_STR_DOKLAD.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrlPreview_STR_DOKLAD.DataConnection.PropertyName = "STR_DOKLAD";
            this.ctrlPreview_STR_DOKLAD.Location = new System.Drawing.Point(274, 10);
            this.ctrlPreview_STR_DOKLAD.Name = "ctrlPreview_STR_DOKLAD";
            this.ctrlPreview_STR_DOKLAD.Size = new System.Drawing.Size(104, 47);
            this.ctrlPreview_STR_DOKLAD.TabIndex = 2;
            this.ctrlPreview_STR_DOKLAD.ValidationState = true;
            this.ctrlPreview_STR_DOKLAD.Value = "";
            // 
            // ctrlPreview_STR_RIDIC
            // 
            this.ctrlPreview_STR_RIDIC.AutoWidth = true;
            this.ctrlPreview_STR_RIDIC.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrlPreview_STR_RIDIC.DataConnection.PropertyName = "STR_RIDIC";
            this.ctrlPreview_STR_RIDIC.LineEnd = true;
            this.ctrlPreview_STR_RIDIC.Location = new System.Drawing.Point(382, 10);
            this.ctrlPreview_STR_RIDIC.Name = "ctrlPreview_STR_RIDIC";
            this.ctrlPreview_STR_RIDIC.Size = new System.Drawing.Size(1020, 47);
            this.ctrlPreview_STR_RIDIC.TabIndex = 3;
            this.ctrlPreview_STR_RIDIC.ValidationState = true;
            this.ctrlPreview_STR_RIDIC.Value = "";
            // 
            // ctrlPreview_POZNAMKA
            // 
            this.ctrlPreview_POZNAMKA.AutoWidth = true;
            this.ctrlPreview_POZNAMKA.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbDOKLAD";
            this.ctrlPreview_POZNAMKA.DataConnection.PropertyName = "POZNAMKA";
            this.ctrlPreview_POZNAMKA.LineEnd = true;
            this.ctrlPreview_POZNAMKA.LineStart = true;
            this.ctrlPreview_POZNAMKA.Location = new System.Drawing.Point(10, 61);
            this.ctrlPreview_POZNAMKA.Name = "ctrlPreview_POZNAMKA";
            this.ctrlPreview_POZNAMKA.Size = new System.Drawing.Size(1392, 47);
            this.ctrlPreview_POZNAMKA.TabIndex = 4;
            this.ctrlPreview_POZNAMKA.ValidationState = true;
            this.ctrlPreview_POZNAMKA.Value = "";
            // 
            // frmFastIIDoklady
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1460, 903);
            this.Controls.Add(this.FastIIDatagrid1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmFastIIDoklady";
            this.Text = "Doklady";
            this.FastIIDatagrid1.EditPanel.ResumeLayout(false);
            this.FastIIDatagrid1.Filter.ResumeLayout(false);
            this.FastIIDatagrid1.Filter.PerformLayout();
            this.FastIIDatagrid1.PreviewPanel.ResumeLayout(false);
            this.FastIIDatagrid1.ResumeLayout(false);
            this.FastIIDatagrid1.PerformLayout();
            this.panelEdit.Panel.ResumeLayout(false);
            this.panelEdit.Panel.PerformLayout();
            this.panelEdit.ResumeLayout(false);
            this.panelPreview.Panel.ResumeLayout(false);
            this.panelPreview.Panel.PerformLayout();
            this.panelPreview.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private lornerex.Libs.FastII.FastIIDatagrid FastIIDatagrid1;
        private lornerex.Libs.FastII.FastIICollapsePanel panelPreview;
        private lornerex.Libs.FastII.FastIICollapsePanel panelEdit;
        private lornerex.Libs.FastII.ctrlFastIIDatetime ctrl_CAS_OD;
        private lornerex.Libs.FastII.ctrlFastIIDatetime ctrl_CAS_DO;
        private lornerex.Libs.FastII.ctrlFastIIReference ctrl_ID_RIDICI;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlPreview_STR_DOKLAD;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlPreview_STR_RIDIC;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlPreview_POZNAMKA;
        private lornerex.Libs.FastII.ctrlFastIIDatetime ctrlEdit_CAS_OD;
        private lornerex.Libs.FastII.ctrlFastIIDatetime ctrlEdit_CAS_DO;
        private lornerex.Libs.FastII.ctrlFastIIReference ctrl_ID_WEBGROUP;
        private lornerex.Libs.FastII.ctrlFastIICombo ctrl_TYPSVOZ;
        private lornerex.Libs.FastII.ctrlFastIIGroup ctrlGroupNakladka;
        private lornerex.Libs.FastII.ctrlFastIIDatetime ctrl_CAS_NAKLADKA;
        private lornerex.Libs.FastII.ctrlFastIIText ctrl_STR_NAKLADKA;
        private lornerex.Libs.FastII.ctrlFastIIGroup ctrlGroupVykladka;
        private lornerex.Libs.FastII.ctrlFastIIDatetime ctrl_CAS_VYKLADKA;
        private lornerex.Libs.FastII.ctrlFastIIText ctrl_STR_VYKLADKA;
        private lornerex.Libs.FastII.ctrlFastIIText ctrl_POZNAMKA;
        private lornerex.Libs.FastII.ctrlFastIIDatetime ctrlPreview_CAS_OD;
        private lornerex.Libs.FastII.ctrlFastIIDatetime ctrlPreview_CAS_DO;
        private lornerex.Libs.FastII.ctrlFastIIReference ctrl_ID_BC_DOPRAVCE;
    }
}
