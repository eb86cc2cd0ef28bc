namespace lornerex.Welmerio.WELMERIO.FastII
{
    partial class frmFastIINormyRidicu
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

        private void InitializeComponent()
        {
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn4 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn5 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIINormyRidicu));
            this.fastIIDatagrid1 = new lornerex.Libs.FastII.FastIIDatagrid();
            this.ctrlFastIIReference1 = new lornerex.Libs.FastII.ctrlFastIIReference();
            this.ctrlFastIIDatetime1 = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.ctrlFastIIDatetime2 = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUpdate = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnInsert = new System.Windows.Forms.ToolStripButton();
            this.fastIIDatagrid1.Filter.SuspendLayout();
            this.fastIIDatagrid1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fastIIDatagrid1
            // 
            this.fastIIDatagrid1.BackColor = System.Drawing.SystemColors.Window;
            this.fastIIDatagrid1.DataMode = lornerex.Libs.FastII.FastIIDatagrid.FormDataMode.LoadFull;
            this.fastIIDatagrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fastIIDatagrid1.DynamicSearch = true;
            // 
            // 
            // 
            this.fastIIDatagrid1.EditPanel.AutoScroll = true;
            this.fastIIDatagrid1.EditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fastIIDatagrid1.EditPanel.FastLayout = false;
            this.fastIIDatagrid1.EditPanel.Location = new System.Drawing.Point(16, 73);
            this.fastIIDatagrid1.EditPanel.Name = "";
            this.fastIIDatagrid1.EditPanel.Size = new System.Drawing.Size(868, 496);
            this.fastIIDatagrid1.EditPanel.TabIndex = 6;
            this.fastIIDatagrid1.EditPanel.UpdateParentWindowClientHeight = false;
            this.fastIIDatagrid1.EditPanel.Visible = false;
            // 
            // 
            // 
            this.fastIIDatagrid1.Filter.Controls.Add(this.ctrlFastIIReference1);
            this.fastIIDatagrid1.Filter.Controls.Add(this.ctrlFastIIDatetime1);
            this.fastIIDatagrid1.Filter.Controls.Add(this.ctrlFastIIDatetime2);
            this.fastIIDatagrid1.Filter.Dock = System.Windows.Forms.DockStyle.Top;
            this.fastIIDatagrid1.Filter.FastLayout = true;
            this.fastIIDatagrid1.Filter.Location = new System.Drawing.Point(0, 52);
            this.fastIIDatagrid1.Filter.Name = "";
            this.fastIIDatagrid1.Filter.Padding = new System.Windows.Forms.Padding(8);
            this.fastIIDatagrid1.Filter.Size = new System.Drawing.Size(1302, 67);
            this.fastIIDatagrid1.Filter.TabIndex = 2;
            this.fastIIDatagrid1.Filter.UpdateParentWindowClientHeight = false;
            this.fastIIDatagrid1.Location = new System.Drawing.Point(0, 0);
            this.fastIIDatagrid1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.fastIIDatagrid1.Name = "fastIIDatagrid1";
            this.fastIIDatagrid1.Padding = new System.Windows.Forms.Padding(24, 25, 24, 25);
            // 
            // 
            // 
            this.fastIIDatagrid1.PreviewPanel.BackColor = System.Drawing.SystemColors.Window;
            this.fastIIDatagrid1.PreviewPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.fastIIDatagrid1.PreviewPanel.FastLayout = false;
            this.fastIIDatagrid1.PreviewPanel.Location = new System.Drawing.Point(24, 657);
            this.fastIIDatagrid1.PreviewPanel.Name = "";
            this.fastIIDatagrid1.PreviewPanel.Size = new System.Drawing.Size(1302, 244);
            this.fastIIDatagrid1.PreviewPanel.TabIndex = 5;
            this.fastIIDatagrid1.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.fastIIDatagrid1.PrimaryFilterPropertyName = "";
            this.fastIIDatagrid1.ReadOnly = true;
            this.fastIIDatagrid1.ReadOnlyEnableDetails = false;
            this.fastIIDatagrid1.Size = new System.Drawing.Size(1350, 975);
            this.fastIIDatagrid1.StartMode = lornerex.Libs.FastII.FastIIDatagrid.FormStartMode.Look;
            this.fastIIDatagrid1.State = lornerex.Libs.FastII.FastIIDatagrid.FormWinState.Look;
            this.fastIIDatagrid1.TabIndex = 0;
            // 
            // 
            // 
            this.fastIIDatagrid1.Tools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.btnUpdate,
            this.btnDelete,
            this.toolStripSeparator2,
            this.btnInsert});
            this.fastIIDatagrid1.Tools.Location = new System.Drawing.Point(24, 25);
            this.fastIIDatagrid1.Tools.Name = "";
            this.fastIIDatagrid1.Tools.Size = new System.Drawing.Size(1302, 32);
            this.fastIIDatagrid1.Tools.TabIndex = 0;
            // 
            // 
            // 
            this.fastIIDatagrid1.Tree.BackColor = System.Drawing.SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn1.DataConnection.PropertyName = "";
            fastTreeListHeaderColumn1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn1.DateTimeToLocalTime = true;
            fastTreeListHeaderColumn1.Group = true;
            fastTreeListHeaderColumn1.ImageClosedGroup = ((System.Drawing.Image)(resources.GetObject("fastTreeListHeaderColumn1.ImageClosedGroup")));
            fastTreeListHeaderColumn1.ImageOpenedGroup = ((System.Drawing.Image)(resources.GetObject("fastTreeListHeaderColumn1.ImageOpenedGroup")));
            fastTreeListHeaderColumn1.MeasureValue.MeasureValue = "";
            ((lornerex.Libs.DataModel.DMProperty)(fastTreeListHeaderColumn1.MeasureValue)).Used = true;
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn2.DataConnection.PropertyName = "";
            fastTreeListHeaderColumn2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.Group = true;
            fastTreeListHeaderColumn2.MeasureValue.MeasureValue = "";
            ((lornerex.Libs.DataModel.DMProperty)(fastTreeListHeaderColumn2.MeasureValue)).Used = true;
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn3.DataConnection.PropertyName = "";
            fastTreeListHeaderColumn3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn4.Autosize = true;
            fastTreeListHeaderColumn4.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn4.DataConnection.PropertyName = "";
            fastTreeListHeaderColumn4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn5.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn5.DataConnection.PropertyName = "";
            fastTreeListHeaderColumn5.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.fastIIDatagrid1.Tree.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[] {
        fastTreeListHeaderColumn1,
        fastTreeListHeaderColumn2,
        fastTreeListHeaderColumn3,
        fastTreeListHeaderColumn4,
        fastTreeListHeaderColumn5};
            this.fastIIDatagrid1.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fastIIDatagrid1.Tree.DoubleClickedRow = false;
            this.fastIIDatagrid1.Tree.Location = new System.Drawing.Point(24, 82);
            this.fastIIDatagrid1.Tree.Name = "";
            this.fastIIDatagrid1.Tree.RowHeight = 16;
            this.fastIIDatagrid1.Tree.SelectedIndex = 0;
            this.fastIIDatagrid1.Tree.Size = new System.Drawing.Size(1302, 453);
            this.fastIIDatagrid1.Tree.TabIndex = 8;
            this.fastIIDatagrid1.Tree.UseFilter = true;
            this.fastIIDatagrid1.OnLoadData += new lornerex.Libs.FastII.FastIIDatagrid.LoadData(this.FastIIDatagrid1_OnLoadData);
            // 
            // ctrlFastIIReference1
            // 
            this.ctrlFastIIReference1.DataConnection.FullTypeName = "";
            this.ctrlFastIIReference1.DataConnection.PropertyName = "";
            this.ctrlFastIIReference1.DataConnection.RefCaptionPropertyName = "";
            this.ctrlFastIIReference1.Key = ((object)(0L));
            this.ctrlFastIIReference1.Location = new System.Drawing.Point(10, 10);
            this.ctrlFastIIReference1.Name = "ctrlFastIIReference1";
            this.ctrlFastIIReference1.ReadOnly = true;
            this.ctrlFastIIReference1.Size = new System.Drawing.Size(152, 47);
            this.ctrlFastIIReference1.TabIndex = 0;
            this.ctrlFastIIReference1.ValidationState = true;
            this.ctrlFastIIReference1.ValueLong = 0L;
            // 
            // ctrlFastIIDatetime1
            // 
            this.ctrlFastIIDatetime1.Caption.Caption = "";
            ((lornerex.Libs.DataModel.DMProperty)(this.ctrlFastIIDatetime1.Caption)).Used = true;
            this.ctrlFastIIDatetime1.DataConnection.FullTypeName = "";
            this.ctrlFastIIDatetime1.DataConnection.PropertyName = "";
            this.ctrlFastIIDatetime1.EnableNull.Enabled = false;
            ((lornerex.Libs.DataModel.DMProperty)(this.ctrlFastIIDatetime1.EnableNull)).Used = true;
            this.ctrlFastIIDatetime1.Localize.Localize = true;
            ((lornerex.Libs.DataModel.DMProperty)(this.ctrlFastIIDatetime1.Localize)).Used = true;
            this.ctrlFastIIDatetime1.Location = new System.Drawing.Point(166, 10);
            this.ctrlFastIIDatetime1.Name = "ctrlFastIIDatetime1";
            this.ctrlFastIIDatetime1.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime1.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime1.Size = new System.Drawing.Size(128, 47);
            this.ctrlFastIIDatetime1.TabIndex = 1;
            this.ctrlFastIIDatetime1.ValidationState = true;
            this.ctrlFastIIDatetime1.Value = new System.DateTime(1989, 12, 31, 23, 0, 0, 0);
            // 
            // ctrlFastIIDatetime2
            // 
            this.ctrlFastIIDatetime2.Caption.Caption = "";
            ((lornerex.Libs.DataModel.DMProperty)(this.ctrlFastIIDatetime2.Caption)).Used = true;
            this.ctrlFastIIDatetime2.DataConnection.FullTypeName = "";
            this.ctrlFastIIDatetime2.DataConnection.PropertyName = "";
            this.ctrlFastIIDatetime2.EnableNull.Enabled = false;
            ((lornerex.Libs.DataModel.DMProperty)(this.ctrlFastIIDatetime2.EnableNull)).Used = true;
            this.ctrlFastIIDatetime2.Localize.Localize = true;
            ((lornerex.Libs.DataModel.DMProperty)(this.ctrlFastIIDatetime2.Localize)).Used = true;
            this.ctrlFastIIDatetime2.Location = new System.Drawing.Point(298, 10);
            this.ctrlFastIIDatetime2.Name = "ctrlFastIIDatetime2";
            this.ctrlFastIIDatetime2.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime2.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime2.Size = new System.Drawing.Size(128, 47);
            this.ctrlFastIIDatetime2.TabIndex = 2;
            this.ctrlFastIIDatetime2.ValidationState = true;
            this.ctrlFastIIDatetime2.Value = new System.DateTime(1989, 12, 31, 23, 0, 0, 0);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 32);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdate.Image")));
            this.btnUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(89, 29);
            this.btnUpdate.Text = "";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(106, 29);
            this.btnDelete.Text = "";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 32);
            // 
            // btnInsert
            // 
            this.btnInsert.Image = ((System.Drawing.Image)(resources.GetObject("btnInsert.Image")));
            this.btnInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(153, 29);
            this.btnInsert.Text = "";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // frmFastIINormyRidicu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1350, 975);
            this.Controls.Add(this.fastIIDatagrid1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmFastIINormyRidicu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.fastIIDatagrid1.Filter.ResumeLayout(false);
            this.fastIIDatagrid1.Filter.PerformLayout();
            this.fastIIDatagrid1.ResumeLayout(false);
            this.fastIIDatagrid1.PerformLayout();
            this.ResumeLayout(false);

        }

        private lornerex.Libs.FastII.FastIIDatagrid fastIIDatagrid1;
        private lornerex.Libs.FastII.ctrlFastIIReference ctrlFastIIReference1;
        private lornerex.Libs.FastII.ctrlFastIIDatetime ctrlFastIIDatetime1;
        private lornerex.Libs.FastII.ctrlFastIIDatetime ctrlFastIIDatetime2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnUpdate;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnInsert;
    }
}
