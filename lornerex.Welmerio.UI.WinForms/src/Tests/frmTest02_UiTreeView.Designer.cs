using lornerex.Welmerio.UI.WinForms;

namespace lornerex.Welmerio.UI.WinForms.Tests
{
    partial class frmTest02_UiTreeView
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
            treeView = new UiTreeView();
            topPanel = new Panel();
            btnExpandAll = new Button();
            cmbPattern = new ComboBox();
            btnCollapseAll = new Button();
            topPanel.SuspendLayout();
            SuspendLayout();
            // 
            // treeView
            // 
            treeView.BackColor = Color.White;
            treeView.Dock = DockStyle.Fill;
            treeView.Location = new Point(0, 46);
            treeView.Name = "treeView";
            treeView.Padding = new Padding(1);
            treeView.Size = new Size(800, 554);
            treeView.TabIndex = 5;
            // 
            // topPanel
            // 
            topPanel.Controls.Add(btnExpandAll);
            topPanel.Controls.Add(cmbPattern);
            topPanel.Controls.Add(btnCollapseAll);
            topPanel.Dock = DockStyle.Top;
            topPanel.Location = new Point(0, 0);
            topPanel.Name = "topPanel";
            topPanel.Size = new Size(800, 46);
            topPanel.TabIndex = 4;
            // 
            // btnExpandAll
            // 
            btnExpandAll.Location = new Point(461, 12);
            btnExpandAll.Name = "btnExpandAll";
            btnExpandAll.Size = new Size(75, 23);
            btnExpandAll.TabIndex = 3;
            btnExpandAll.Text = "Expand All";
            btnExpandAll.UseVisualStyleBackColor = true;
            btnExpandAll.Click += cmbPattern_SelectedIndexChanged;
            // 
            // cmbPattern
            // 
            cmbPattern.FormattingEnabled = true;
            cmbPattern.Location = new Point(93, 12);
            cmbPattern.Name = "cmbPattern";
            cmbPattern.Size = new Size(362, 23);
            cmbPattern.TabIndex = 2;
            cmbPattern.SelectedIndexChanged += cmbPattern_SelectedIndexChanged;
            // 
            // btnCollapseAll
            // 
            btnCollapseAll.Location = new Point(12, 12);
            btnCollapseAll.Name = "btnCollapseAll";
            btnCollapseAll.Size = new Size(75, 23);
            btnCollapseAll.TabIndex = 1;
            btnCollapseAll.Text = "Test";
            btnCollapseAll.UseVisualStyleBackColor = true;
            btnCollapseAll.Click += TreeView_RenderNode_3;
            // 
            // frmTest02_UiTreeView
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 600);
            Controls.Add(treeView);
            Controls.Add(topPanel);
            Name = "frmTest02_UiTreeView";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Test Code For UiTreeView Control";
            topPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
