using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    public partial class frmFastIIStaty
    {
        private IContainer components = null;
        private FastIIDatagrid FastIIDatagrid1;
        private ctrlFastIIBool ctrlFastIIBool1;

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
            FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new FastTreeListHeaderColumn();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFastIIStaty));
            this.FastIIDatagrid1 = new FastIIDatagrid();
            this.ctrlFastIIBool1 = new ctrlFastIIBool();
            this.FastIIDatagrid1.Filter.SuspendLayout();
            this.FastIIDatagrid1.SuspendLayout();
            this.SuspendLayout();
            // 
            // FastIIDatagrid1
            // 
            this.FastIIDatagrid1.BackColor = SystemColors.Window;
            this.FastIIDatagrid1.DataMode = FastIIDatagrid.FormDataMode.LoadFull;
            this.FastIIDatagrid1.Dock = DockStyle.Fill;
            this.FastIIDatagrid1.DynamicSearch = true;
            // 
            // 
            // 
            this.FastIIDatagrid1.EditPanel.AutoScroll = true;
            this.FastIIDatagrid1.EditPanel.Dock = DockStyle.Fill;
            this.FastIIDatagrid1.EditPanel.FastLayout = false;
            this.FastIIDatagrid1.EditPanel.Location = new Point(16, 73);
            this.FastIIDatagrid1.EditPanel.Name = "EditPanel";
            this.FastIIDatagrid1.EditPanel.Size = new Size(523, 519);
            this.FastIIDatagrid1.EditPanel.TabIndex = 6;
            this.FastIIDatagrid1.EditPanel.UpdateParentWindowClientHeight = false;
            this.FastIIDatagrid1.EditPanel.Visible = false;
            // 
            // 
            // 
            this.FastIIDatagrid1.Filter.Controls.Add(this.ctrlFastIIBool1);
            this.FastIIDatagrid1.Filter.Dock = DockStyle.Top;
            this.FastIIDatagrid1.Filter.FastLayout = true;
            this.FastIIDatagrid1.Filter.Location = new Point(0, 34);
            this.FastIIDatagrid1.Filter.Name = "Filter";
            this.FastIIDatagrid1.Filter.Padding = new Padding(8);
            this.FastIIDatagrid1.Filter.Size = new Size(523, 58);
            this.FastIIDatagrid1.Filter.TabIndex = 2;
            this.FastIIDatagrid1.Filter.UpdateParentWindowClientHeight = false;
            this.FastIIDatagrid1.Location = new Point(0, 0);
            this.FastIIDatagrid1.Margin = new Padding(4, 5, 4, 5);
            this.FastIIDatagrid1.Name = "FastIIDatagrid1";
            this.FastIIDatagrid1.Padding = new Padding(16, 16, 16, 16);
            // 
            // 
            // 
            this.FastIIDatagrid1.PreviewPanel.BackColor = SystemColors.Window;
            this.FastIIDatagrid1.PreviewPanel.Dock = DockStyle.Bottom;
            this.FastIIDatagrid1.PreviewPanel.FastLayout = false;
            this.FastIIDatagrid1.PreviewPanel.Location = new Point(16, 365);
            this.FastIIDatagrid1.PreviewPanel.Name = "PreviewPanel";
            this.FastIIDatagrid1.PreviewPanel.Size = new Size(523, 244);
            this.FastIIDatagrid1.PreviewPanel.TabIndex = 5;
            this.FastIIDatagrid1.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.FastIIDatagrid1.PrimaryFilterPropertyName = "Code";
            this.FastIIDatagrid1.ReadOnly = true;
            this.FastIIDatagrid1.ReadOnlyEnableDetails = false;
            this.FastIIDatagrid1.Size = new Size(555, 657);
            this.FastIIDatagrid1.StartMode = FastIIDatagrid.FormStartMode.Look;
            this.FastIIDatagrid1.State = FastIIDatagrid.FormWinState.Look;
            this.FastIIDatagrid1.TabIndex = 0;
            // 
            // 
            // 
            this.FastIIDatagrid1.Tools.Location = new Point(16, 16);
            this.FastIIDatagrid1.Tools.Name = "Tools";
            this.FastIIDatagrid1.Tools.Size = new Size(523, 25);
            this.FastIIDatagrid1.Tools.TabIndex = 0;
            // 
            // 
            // 
            this.FastIIDatagrid1.Tree.BackColor = SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = typeof(bbSTAT).FullName;
            fastTreeListHeaderColumn1.DataConnection.PropertyName = "Code";
            fastTreeListHeaderColumn1.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.Autosize = true;
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = typeof(bbSTAT).FullName;
            fastTreeListHeaderColumn2.DataConnection.PropertyName = "Name";
            fastTreeListHeaderColumn2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = typeof(bbSTAT).FullName;
            fastTreeListHeaderColumn3.DataConnection.PropertyName = "Description";
            fastTreeListHeaderColumn3.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.FastIIDatagrid1.Tree.Columns = new FastTreeListHeaderColumn[] {
                fastTreeListHeaderColumn1,
                fastTreeListHeaderColumn2,
                fastTreeListHeaderColumn3};
            this.FastIIDatagrid1.Tree.Dock = DockStyle.Fill;
            this.FastIIDatagrid1.Tree.DoubleClickedRow = false;
            this.FastIIDatagrid1.Tree.Location = new Point(16, 57);
            this.FastIIDatagrid1.Tree.Name = "Tree";
            this.FastIIDatagrid1.Tree.RowHeight = 16;
            this.FastIIDatagrid1.Tree.SelectedIndex = 0;
            this.FastIIDatagrid1.Tree.Size = new Size(523, 213);
            this.FastIIDatagrid1.Tree.TabIndex = 8;
            this.FastIIDatagrid1.Tree.UseFilter = true;
            this.FastIIDatagrid1.OnLoadData += new FastIIDatagrid.LoadData(this.FastIIDatagrid1_OnLoadData);
            // 
            // ctrlFastIIBool1
            // 
            this.ctrlFastIIBool1.Caption.Caption = "Values";
            this.ctrlFastIIBool1.Caption.Used = true;
            this.ctrlFastIIBool1.Location = new Point(10, 10);
            this.ctrlFastIIBool1.Name = "ctrlFastIIBool1";
            this.ctrlFastIIBool1.Size = new Size(80, 38);
            this.ctrlFastIIBool1.TabIndex = 0;
            this.ctrlFastIIBool1.Text = "ctrlFastIIBool1";
            this.ctrlFastIIBool1.ValidationState = true;
            this.ctrlFastIIBool1.Value = false;
            // 
            // frmFastIIStaty
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(555, 657);
            this.Controls.Add(this.FastIIDatagrid1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmFastIIStaty";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Statistics";
            this.FastIIDatagrid1.Filter.ResumeLayout(false);
            this.FastIIDatagrid1.Filter.PerformLayout();
            this.FastIIDatagrid1.ResumeLayout(false);
            this.FastIIDatagrid1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
