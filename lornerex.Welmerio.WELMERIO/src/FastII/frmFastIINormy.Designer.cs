namespace lornerex.Welmerio.WELMERIO.FastII
{
    partial class frmFastIINormy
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIINormy));
            this.fastIIDatagrid1 = new lornerex.Libs.FastII.FastIIDatagrid();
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
            this.fastIIDatagrid1.EditPanel.Location = new System.Drawing.Point(24, 66);
            this.fastIIDatagrid1.EditPanel.Name = "";
            this.fastIIDatagrid1.EditPanel.Size = new System.Drawing.Size(933, 888);
            this.fastIIDatagrid1.EditPanel.TabIndex = 6;
            this.fastIIDatagrid1.EditPanel.UpdateParentWindowClientHeight = false;
            this.fastIIDatagrid1.EditPanel.Visible = false;
            // 
            // 
            // 
            this.fastIIDatagrid1.Filter.Dock = System.Windows.Forms.DockStyle.Top;
            this.fastIIDatagrid1.Filter.FastLayout = true;
            this.fastIIDatagrid1.Filter.Location = new System.Drawing.Point(0, 34);
            this.fastIIDatagrid1.Filter.Name = "";
            this.fastIIDatagrid1.Filter.Padding = new System.Windows.Forms.Padding(8);
            this.fastIIDatagrid1.Filter.Size = new System.Drawing.Size(622, 16);
            this.fastIIDatagrid1.Filter.TabIndex = 2;
            this.fastIIDatagrid1.Filter.UpdateParentWindowClientHeight = false;
            this.fastIIDatagrid1.Location = new System.Drawing.Point(0, 0);
            this.fastIIDatagrid1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fastIIDatagrid1.Name = "fastIIDatagrid1";
            this.fastIIDatagrid1.Padding = new System.Windows.Forms.Padding(16, 16, 16, 16);
            // 
            // 
            // 
            this.fastIIDatagrid1.PreviewPanel.BackColor = System.Drawing.SystemColors.Window;
            this.fastIIDatagrid1.PreviewPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.fastIIDatagrid1.PreviewPanel.FastLayout = false;
            this.fastIIDatagrid1.PreviewPanel.Location = new System.Drawing.Point(16, 365);
            this.fastIIDatagrid1.PreviewPanel.Name = "";
            this.fastIIDatagrid1.PreviewPanel.Size = new System.Drawing.Size(622, 244);
            this.fastIIDatagrid1.PreviewPanel.TabIndex = 5;
            this.fastIIDatagrid1.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.fastIIDatagrid1.PrimaryFilterPropertyName = "";
            this.fastIIDatagrid1.ReadOnly = true;
            this.fastIIDatagrid1.ReadOnlyEnableDetails = false;
            this.fastIIDatagrid1.Size = new System.Drawing.Size(654, 657);
            this.fastIIDatagrid1.StartMode = lornerex.Libs.FastII.FastIIDatagrid.FormStartMode.Look;
            this.fastIIDatagrid1.State = lornerex.Libs.FastII.FastIIDatagrid.FormWinState.Look;
            this.fastIIDatagrid1.TabIndex = 0;
            // 
            // 
            // 
            this.fastIIDatagrid1.Tools.Location = new System.Drawing.Point(16, 16);
            this.fastIIDatagrid1.Tools.Name = "";
            this.fastIIDatagrid1.Tools.Size = new System.Drawing.Size(622, 25);
            this.fastIIDatagrid1.Tools.TabIndex = 0;
            // 
            // 
            // 
            this.fastIIDatagrid1.Tree.BackColor = System.Drawing.SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn1.DataConnection.PropertyName = "";
            fastTreeListHeaderColumn1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn1.Group = true;
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn2.DataConnection.PropertyName = "";
            fastTreeListHeaderColumn2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn3.Autosize = true;
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn3.DataConnection.PropertyName = "";
            fastTreeListHeaderColumn3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.fastIIDatagrid1.Tree.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[] {
        fastTreeListHeaderColumn1,
        fastTreeListHeaderColumn2,
        fastTreeListHeaderColumn3};
            this.fastIIDatagrid1.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fastIIDatagrid1.Tree.DoubleClickedRow = false;
            this.fastIIDatagrid1.Tree.Location = new System.Drawing.Point(16, 57);
            this.fastIIDatagrid1.Tree.Name = "";
            this.fastIIDatagrid1.Tree.RowHeight = 16;
            this.fastIIDatagrid1.Tree.SelectedIndex = 0;
            this.fastIIDatagrid1.Tree.Size = new System.Drawing.Size(622, 255);
            this.fastIIDatagrid1.Tree.TabIndex = 8;
            this.fastIIDatagrid1.Tree.UseFilter = true;
            this.fastIIDatagrid1.OnLoadData += new lornerex.Libs.FastII.FastIIDatagrid.LoadData(this.FastIIDatagrid1_OnLoadData);
            // 
            // frmFastIINormy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 657);
            this.Controls.Add(this.fastIIDatagrid1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFastIINormy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.fastIIDatagrid1.ResumeLayout(false);
            this.fastIIDatagrid1.PerformLayout();
            this.ResumeLayout(false);

        }

        private lornerex.Libs.FastII.FastIIDatagrid fastIIDatagrid1;
    }
}
