namespace lornerex.Welmerio.WELMERIO.Ctrls
{
    public partial class wdImports
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip wdDatasToolStrip;
        private System.Windows.Forms.ToolStripButton btnImportStart;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripSeparator cShag;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnUpdate;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private lornerex.Welmerio.UI.WinForms.UiLogView mcLogView1;
        private lornerex.Welmerio.UI.WinForms.UiTableView wdTableViewIMP1;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(wdImports));
            this.wdDatasToolStrip = new System.Windows.Forms.ToolStrip();
            this.btnImportStart = new System.Windows.Forms.ToolStripButton();
            this.cShag = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnUpdate = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mcLogView1 = new lornerex.Welmerio.UI.WinForms.UiLogView();
            this.wdTableViewIMP1 = new lornerex.Welmerio.UI.WinForms.UiTableView();
            this.wdDatasToolStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wdDatasToolStrip
            // 
            this.wdDatasToolStrip.BackColor = System.Drawing.SystemColors.Window;
            this.wdDatasToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.wdDatasToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.wdDatasToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnImportStart,
            this.cShag,
            this.btnAdd,
            this.btnUpdate,
            this.btnDelete});
            this.wdDatasToolStrip.Location = new System.Drawing.Point(0, 171);
            this.wdDatasToolStrip.Name = "wdDatasToolStrip";
            this.wdDatasToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.wdDatasToolStrip.Size = new System.Drawing.Size(906, 25);
            this.wdDatasToolStrip.TabIndex = 0;
            this.wdDatasToolStrip.Text = "toolStrip1";
            // 
            // btnImportStart
            // 
            this.btnImportStart.Image = ((System.Drawing.Image)(resources.GetObject("btnImportStart.Image")));
            this.btnImportStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImportStart.Name = "btnImportStart";
            this.btnImportStart.Size = new System.Drawing.Size(102, 22);
            this.btnImportStart.Text = "Перезагрузка";
            this.btnImportStart.Click += new System.EventHandler(this.btnImportStart_Click);
            // 
            // cShag
            // 
            this.cShag.Name = "cShag";
            this.cShag.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("bbToolStripButton1.Image")));
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(23, 22);
            this.btnAdd.Text = "...";
            this.btnAdd.ToolTipText = "Добавить";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUpdate.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdate.Image")));
            this.btnUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(23, 22);
            this.btnUpdate.Text = "...";
            this.btnUpdate.ToolTipText = "Изменить";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 22);
            this.btnDelete.Text = "X";
            this.btnDelete.ToolTipText = "Удалить";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.YellowGreen;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.splitter1.Location = new System.Drawing.Point(0, 196);
            this.splitter1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(906, 6);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.wdTableViewIMP1);
            this.panel1.Controls.Add(this.wdDatasToolStrip);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(906, 196);
            this.panel1.TabIndex = 7;
            // 
            // mcLogView1
            // 
            this.mcLogView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mcLogView1.Location = new System.Drawing.Point(0, 202);
            this.mcLogView1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mcLogView1.Name = "mcLogView1";
            this.mcLogView1.Size = new System.Drawing.Size(906, 292);
            this.mcLogView1.TabIndex = 8;
            // 
            // wdTableViewIMP1
            // 
            this.wdTableViewIMP1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wdTableViewIMP1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wdTableViewIMP1.Location = new System.Drawing.Point(0, 0);
            this.wdTableViewIMP1.Name = "wdTableViewIMP1";
            this.wdTableViewIMP1.Size = new System.Drawing.Size(906, 171);
            this.wdTableViewIMP1.TabIndex = 1;
            // 
            // wdImports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mcLogView1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "wdImports";
            this.Size = new System.Drawing.Size(906, 494);
            this.wdDatasToolStrip.ResumeLayout(false);
            this.wdDatasToolStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

		#endregion
	}
}
