namespace lornerex.Welmerio.WELMERIO
{
    partial class frmImportImages
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_lblTitle;
        private System.Windows.Forms.TextBox m_txtInfo;
        private System.Windows.Forms.Label m_lblImportDir;
        private System.Windows.Forms.TextBox m_txtImportDir;
        private System.Windows.Forms.Button m_cmdImportDir;
        private System.Windows.Forms.FolderBrowserDialog m_DialogImportDir;
        private System.Windows.Forms.Button m_cmdStart;
        private System.Windows.Forms.Button m_cmdCancel;
        private System.Windows.Forms.TextBox m_txtLog;
        private System.Windows.Forms.Label m_lblLog;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportImages));
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_txtInfo = new System.Windows.Forms.TextBox();
            this.m_lblImportDir = new System.Windows.Forms.Label();
            this.m_txtImportDir = new System.Windows.Forms.TextBox();
            this.m_cmdImportDir = new System.Windows.Forms.Button();
            this.m_DialogImportDir = new System.Windows.Forms.FolderBrowserDialog();
            this.m_cmdStart = new System.Windows.Forms.Button();
            this.m_cmdCancel = new System.Windows.Forms.Button();
            this.m_txtLog = new System.Windows.Forms.TextBox();
            this.m_lblLog = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.AutoSize = true;
            this.m_lblTitle.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.m_lblTitle.Location = new System.Drawing.Point(12, 9);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(73, 13);
            this.m_lblTitle.TabIndex = 0;
            this.m_lblTitle.Text = "Import images";
            // 
            // m_txtInfo
            // 
            this.m_txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtInfo.BackColor = System.Drawing.SystemColors.Info;
            this.m_txtInfo.ForeColor = System.Drawing.Color.DarkRed;
            this.m_txtInfo.Location = new System.Drawing.Point(12, 25);
            this.m_txtInfo.Multiline = true;
            this.m_txtInfo.Name = "m_txtInfo";
            this.m_txtInfo.Size = new System.Drawing.Size(486, 50);
            this.m_txtInfo.TabIndex = 1;
            this.m_txtInfo.Text = "Image files named by the block id are imported into blocks that have no image yet.";
            // 
            // m_lblImportDir
            // 
            this.m_lblImportDir.AutoSize = true;
            this.m_lblImportDir.Location = new System.Drawing.Point(12, 85);
            this.m_lblImportDir.Name = "m_lblImportDir";
            this.m_lblImportDir.Size = new System.Drawing.Size(80, 13);
            this.m_lblImportDir.TabIndex = 0;
            this.m_lblImportDir.Text = "Import directory:";
            // 
            // m_txtImportDir
            // 
            this.m_txtImportDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtImportDir.Location = new System.Drawing.Point(12, 101);
            this.m_txtImportDir.Name = "m_txtImportDir";
            this.m_txtImportDir.Size = new System.Drawing.Size(457, 20);
            this.m_txtImportDir.TabIndex = 2;
            // 
            // m_cmdImportDir
            // 
            this.m_cmdImportDir.Location = new System.Drawing.Point(471, 100);
            this.m_cmdImportDir.Name = "m_cmdImportDir";
            this.m_cmdImportDir.Size = new System.Drawing.Size(27, 21);
            this.m_cmdImportDir.TabIndex = 3;
            this.m_cmdImportDir.Text = "...";
            this.m_cmdImportDir.UseVisualStyleBackColor = true;
            this.m_cmdImportDir.Click += new System.EventHandler(this.cmdImportDir_Click);
            // 
            // m_cmdStart
            // 
            this.m_cmdStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdStart.Location = new System.Drawing.Point(256, 293);
            this.m_cmdStart.Name = "m_cmdStart";
            this.m_cmdStart.Size = new System.Drawing.Size(118, 23);
            this.m_cmdStart.TabIndex = 4;
            this.m_cmdStart.Text = "Start";
            this.m_cmdStart.UseVisualStyleBackColor = true;
            this.m_cmdStart.Click += new System.EventHandler(this.cmdStart_Click);
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cmdCancel.Location = new System.Drawing.Point(380, 293);
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.Size = new System.Drawing.Size(118, 23);
            this.m_cmdCancel.TabIndex = 4;
            this.m_cmdCancel.Text = "Close";
            this.m_cmdCancel.UseVisualStyleBackColor = true;
            // 
            // m_txtLog
            // 
            this.m_txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtLog.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtLog.ForeColor = System.Drawing.Color.Blue;
            this.m_txtLog.Location = new System.Drawing.Point(12, 140);
            this.m_txtLog.Multiline = true;
            this.m_txtLog.Name = "m_txtLog";
            this.m_txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_txtLog.Size = new System.Drawing.Size(486, 138);
            this.m_txtLog.TabIndex = 1;
            // 
            // m_lblLog
            // 
            this.m_lblLog.AutoSize = true;
            this.m_lblLog.Location = new System.Drawing.Point(12, 124);
            this.m_lblLog.Name = "m_lblLog";
            this.m_lblLog.Size = new System.Drawing.Size(105, 13);
            this.m_lblLog.TabIndex = 0;
            this.m_lblLog.Text = "Processing log:";
            // 
            // frmImportImages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cmdCancel;
            this.ClientSize = new System.Drawing.Size(510, 329);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdStart);
            this.Controls.Add(this.m_cmdImportDir);
            this.Controls.Add(this.m_txtImportDir);
            this.Controls.Add(this.m_txtLog);
            this.Controls.Add(this.m_txtInfo);
            this.Controls.Add(this.m_lblImportDir);
            this.Controls.Add(this.m_lblLog);
            this.Controls.Add(this.m_lblTitle);
            this.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmImportImages";
            this.ShowInTaskbar = false;
            this.Text = "Import images";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
