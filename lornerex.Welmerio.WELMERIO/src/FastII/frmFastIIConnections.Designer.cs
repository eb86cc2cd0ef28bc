namespace lornerex.Welmerio.WELMERIO.FastII
{
    using lornerex.Libs.FastII;
    
    
    public partial class frmFastIIConnections
    {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private FastIIDatagrid fiiDatagrid;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn4 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIIConnections));
            this.fiiDatagrid = new lornerex.Libs.FastII.FastIIDatagrid();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.fiiDatagrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // fiiDatagrid
            // 
            this.fiiDatagrid.BackColor = System.Drawing.SystemColors.Window;
            this.fiiDatagrid.DataMode = lornerex.Libs.FastII.FastIIDatagrid.FormDataMode.LoadFull;
            this.fiiDatagrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fiiDatagrid.DynamicSearch = true;
            // 
            // fiiDatagrid.EditPanel
            // 
            this.fiiDatagrid.EditPanel.AutoScroll = true;
            this.fiiDatagrid.EditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fiiDatagrid.EditPanel.FastLayout = false;
            this.fiiDatagrid.EditPanel.Location = new System.Drawing.Point(24, 82);
            this.fiiDatagrid.EditPanel.Name = "EditPanel";
            this.fiiDatagrid.EditPanel.Size = new System.Drawing.Size(784, 855);
            this.fiiDatagrid.EditPanel.TabIndex = 6;
            this.fiiDatagrid.EditPanel.UpdateParentWindowClientHeight = false;
            this.fiiDatagrid.EditPanel.Visible = false;
            this.fiiDatagrid.Filter.Dock = System.Windows.Forms.DockStyle.Top;
            this.fiiDatagrid.Filter.FastLayout = true;
            this.fiiDatagrid.Filter.Location = new System.Drawing.Point(0, 34);
            this.fiiDatagrid.Filter.Name = "Filter";
            this.fiiDatagrid.Filter.Padding = new System.Windows.Forms.Padding(8);
            this.fiiDatagrid.Filter.Size = new System.Drawing.Size(709, 16);
            this.fiiDatagrid.Filter.TabIndex = 2;
            this.fiiDatagrid.Filter.UpdateParentWindowClientHeight = false;
            this.fiiDatagrid.Location = new System.Drawing.Point(0, 0);
            this.fiiDatagrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fiiDatagrid.Name = "fiiDatagrid";
            this.fiiDatagrid.Padding = new System.Windows.Forms.Padding(16);
            // 
            // fiiDatagrid.PreviewPanel
            // 
            this.fiiDatagrid.PreviewPanel.BackColor = System.Drawing.SystemColors.Window;
            this.fiiDatagrid.PreviewPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.fiiDatagrid.PreviewPanel.FastLayout = false;
            this.fiiDatagrid.PreviewPanel.Location = new System.Drawing.Point(16, 365);
            this.fiiDatagrid.PreviewPanel.Name = "PreviewPanel";
            this.fiiDatagrid.PreviewPanel.Size = new System.Drawing.Size(709, 244);
            this.fiiDatagrid.PreviewPanel.TabIndex = 5;
            this.fiiDatagrid.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.fiiDatagrid.PrimaryFilterPropertyName = "NAME";
            this.fiiDatagrid.ReadOnly = true;
            this.fiiDatagrid.ReadOnlyEnableDetails = false;
            this.fiiDatagrid.Size = new System.Drawing.Size(741, 657);
            this.fiiDatagrid.StartMode = lornerex.Libs.FastII.FastIIDatagrid.FormStartMode.Look;
            this.fiiDatagrid.State = lornerex.Libs.FastII.FastIIDatagrid.FormWinState.Look;
            this.fiiDatagrid.TabIndex = 0;
            // 
            // fiiDatagrid.Tools
            // 
            this.fiiDatagrid.Tools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator,
            this.toolStripButton1});
            this.fiiDatagrid.Tools.Location = new System.Drawing.Point(16, 16);
            this.fiiDatagrid.Tools.Name = "Tools";
            this.fiiDatagrid.Tools.Size = new System.Drawing.Size(709, 25);
            this.fiiDatagrid.Tools.TabIndex = 0;
            // 
            // fiiDatagrid.Tree
            // 
            this.fiiDatagrid.Tree.BackColor = System.Drawing.SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.Ascending = false;
            fastTreeListHeaderColumn1.Caption.Caption = "DATE";
            fastTreeListHeaderColumn1.Caption.Used = true;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = "lornerex.DBII.bbSYS_CONN";
            fastTreeListHeaderColumn1.DataConnection.PropertyName = "CONNECTED_DD";
            fastTreeListHeaderColumn1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn1.Format.Used = true;
            fastTreeListHeaderColumn1.MeasureValue.Used = true;
            fastTreeListHeaderColumn2.Caption.Caption = "TIME";
            fastTreeListHeaderColumn2.Caption.Used = true;
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = "lornerex.DBII.bbSYS_CONN";
            fastTreeListHeaderColumn2.DataConnection.PropertyName = "CONNECTED_TT";
            fastTreeListHeaderColumn2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.Format.Used = true;
            fastTreeListHeaderColumn2.MeasureValue.Used = true;
            fastTreeListHeaderColumn3.Autosize = true;
            fastTreeListHeaderColumn3.Caption.Caption = "USER";
            fastTreeListHeaderColumn3.Caption.Used = true;
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = "lornerex.DBII.bbSYS_CONN";
            fastTreeListHeaderColumn3.DataConnection.PropertyName = "PC_DEFAULT_USER_FULLNAME";
            fastTreeListHeaderColumn3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn3.Format.Used = true;
            fastTreeListHeaderColumn3.MeasureValue.Used = true;
            fastTreeListHeaderColumn4.Caption.Caption = "MNEMO_USER_NAME";
            fastTreeListHeaderColumn4.Caption.Used = true;
            fastTreeListHeaderColumn4.DataConnection.FullTypeName = "lornerex.DBII.bbSYS_CONN";
            fastTreeListHeaderColumn4.DataConnection.PropertyName = "PC_DEFAULT_USER_NAME";
            fastTreeListHeaderColumn4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn4.Format.Used = true;
            fastTreeListHeaderColumn4.MeasureValue.Used = true;
            this.fiiDatagrid.Tree.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[] {
        fastTreeListHeaderColumn1,
        fastTreeListHeaderColumn2,
        fastTreeListHeaderColumn3,
        fastTreeListHeaderColumn4};
            this.fiiDatagrid.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fiiDatagrid.Tree.DoubleClickedRow = false;
            this.fiiDatagrid.Tree.Location = new System.Drawing.Point(16, 57);
            this.fiiDatagrid.Tree.Name = "Tree";
            this.fiiDatagrid.Tree.RowHeight = 16;
            this.fiiDatagrid.Tree.SelectedIndex = 0;
            this.fiiDatagrid.Tree.Size = new System.Drawing.Size(709, 255);
            this.fiiDatagrid.Tree.TabIndex = 8;
            this.fiiDatagrid.Tree.UseFilter = true;
            this.fiiDatagrid.OnLoadData += new lornerex.Libs.FastII.FastIIDatagrid.LoadData(this.OnLoadDataDatagrid);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(50, 22);
            this.toolStripButton1.Text = "Refresh";
            this.toolStripButton1.Click += new System.EventHandler(this.RefreshDatagrid_Click);
            // 
            // frmFastIIConnections
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(741, 657);
            this.Controls.Add(this.fiiDatagrid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFastIIConnections";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connections";
            this.fiiDatagrid.ResumeLayout(false);
            this.fiiDatagrid.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
