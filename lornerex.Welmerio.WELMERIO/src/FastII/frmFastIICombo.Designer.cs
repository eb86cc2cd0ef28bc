namespace lornerex.Welmerio.WELMERIO.FastII
{
    using lornerex.Libs.FastII;
    
    
    public partial class frmFastIICombo
    {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private FastIIDatagrid fiiDatagrid;
        
        #region Windows Form Designer generated code
        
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
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIICombo));
            this.fiiDatagrid = new lornerex.Libs.FastII.FastIIDatagrid();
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
            this.fiiDatagrid.EditPanel.Location = new System.Drawing.Point(16, 73);
            this.fiiDatagrid.EditPanel.Name = "EditPanel";
            this.fiiDatagrid.EditPanel.Size = new System.Drawing.Size(523, 519);
            this.fiiDatagrid.EditPanel.TabIndex = 6;
            this.fiiDatagrid.EditPanel.UpdateParentWindowClientHeight = false;
            this.fiiDatagrid.EditPanel.Visible = false;
            this.fiiDatagrid.Filter.Dock = System.Windows.Forms.DockStyle.Top;
            this.fiiDatagrid.Filter.FastLayout = true;
            this.fiiDatagrid.Filter.Location = new System.Drawing.Point(0, 34);
            this.fiiDatagrid.Filter.Name = "Filter";
            this.fiiDatagrid.Filter.Padding = new System.Windows.Forms.Padding(8);
            this.fiiDatagrid.Filter.Size = new System.Drawing.Size(523, 16);
            this.fiiDatagrid.Filter.TabIndex = 2;
            this.fiiDatagrid.Filter.UpdateParentWindowClientHeight = false;
            this.fiiDatagrid.Location = new System.Drawing.Point(0, 0);
            this.fiiDatagrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fiiDatagrid.Name = "fiiDatagrid";
            this.fiiDatagrid.Padding = new System.Windows.Forms.Padding(16, 16, 16, 16);
            // 
            // fiiDatagrid.PreviewPanel
            // 
            this.fiiDatagrid.PreviewPanel.BackColor = System.Drawing.SystemColors.Window;
            this.fiiDatagrid.PreviewPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.fiiDatagrid.PreviewPanel.FastLayout = false;
            this.fiiDatagrid.PreviewPanel.Location = new System.Drawing.Point(16, 365);
            this.fiiDatagrid.PreviewPanel.Name = "PreviewPanel";
            this.fiiDatagrid.PreviewPanel.Size = new System.Drawing.Size(523, 244);
            this.fiiDatagrid.PreviewPanel.TabIndex = 5;
            this.fiiDatagrid.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.fiiDatagrid.PrimaryFilterPropertyName = "NAME";
            this.fiiDatagrid.ReadOnly = true;
            this.fiiDatagrid.ReadOnlyEnableDetails = false;
            this.fiiDatagrid.Size = new System.Drawing.Size(555, 657);
            this.fiiDatagrid.StartMode = lornerex.Libs.FastII.FastIIDatagrid.FormStartMode.Look;
            this.fiiDatagrid.State = lornerex.Libs.FastII.FastIIDatagrid.FormWinState.Look;
            this.fiiDatagrid.TabIndex = 0;
            // 
            // fiiDatagrid.Tools
            // 
            this.fiiDatagrid.Tools.Location = new System.Drawing.Point(16, 16);
            this.fiiDatagrid.Tools.Name = "Tools";
            this.fiiDatagrid.Tools.Size = new System.Drawing.Size(523, 25);
            this.fiiDatagrid.Tools.TabIndex = 0;
            // 
            // fiiDatagrid.Tree
            // 
            this.fiiDatagrid.Tree.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.fiiDatagrid.Tree.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[0];
            this.fiiDatagrid.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fiiDatagrid.Tree.DoubleClickedRow = true;
            this.fiiDatagrid.Tree.Location = new System.Drawing.Point(16, 57);
            this.fiiDatagrid.Tree.Name = "Tree";
            this.fiiDatagrid.Tree.RowHeight = 16;
            this.fiiDatagrid.Tree.SelectedIndex = 0;
            this.fiiDatagrid.Tree.Size = new System.Drawing.Size(523, 255);
            this.fiiDatagrid.Tree.TabIndex = 8;
            this.fiiDatagrid.Tree.UseFilter = true;
            this.fiiDatagrid.OnLoadData += new lornerex.Libs.FastII.FastIIDatagrid.LoadData(this.OnLoadDataDatagrid);
            // 
            // frmFastIICombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 657);
            this.Controls.Add(this.fiiDatagrid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFastIICombo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmFastIICombo";
            this.fiiDatagrid.ResumeLayout(false);
            this.fiiDatagrid.PerformLayout();
            this.ResumeLayout(false);
            
        }

        #endregion
    }
}
