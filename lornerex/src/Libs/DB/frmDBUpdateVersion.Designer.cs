namespace lornerex.Libs.DB
{
    partial class frmDBUpdateVersion
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDBUpdateVersion));
            this.lDBName = new System.Windows.Forms.Label();
            this.tDBName = new System.Windows.Forms.TextBox();
            this.lClientVersion = new System.Windows.Forms.Label();
            this.tVersion = new System.Windows.Forms.TextBox();
            this.lVersion = new System.Windows.Forms.Label();
            this.tClientVersion = new System.Windows.Forms.TextBox();
            this.lProgress = new System.Windows.Forms.Label();
            this.pbProgres = new System.Windows.Forms.ProgressBar();
            this.bUpdate = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lcmd = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lDBName
            // 
            this.lDBName.AutoSize = true;
            this.lDBName.Location = new System.Drawing.Point(152, 40);
            this.lDBName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lDBName.Name = d.dp.퀾큣();
            this.lDBName.Size = new System.Drawing.Size(88, 13);
            this.lDBName.TabIndex = 1;
            this.lDBName.Text = d.dp.퀣퀯();
            // 
            // tDBName
            // 
            this.tDBName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tDBName.BackColor = System.Drawing.Color.FromArgb(253, 252, 244);
            this.tDBName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tDBName.Location = new System.Drawing.Point(154, 56);
            this.tDBName.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tDBName.Name = d.dp.퀣쿵();
            this.tDBName.ReadOnly = true;
            this.tDBName.Size = new System.Drawing.Size(416, 13);
            this.tDBName.TabIndex = 2;
            // 
            // lClientVersion
            // 
            this.lClientVersion.AutoSize = true;
            this.lClientVersion.Font = new System.Drawing.Font(d.dp.퀾퀎(), 8.25F);
            this.lClientVersion.Location = new System.Drawing.Point(151, 104);
            this.lClientVersion.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lClientVersion.Name = d.dp.퀾퀩();
            this.lClientVersion.Size = new System.Drawing.Size(146, 20);
            this.lClientVersion.TabIndex = 1;
            this.lClientVersion.Text = d.dp.퀣퀳();
            // 
            // tVersion
            // 
            this.tVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tVersion.BackColor = System.Drawing.Color.FromArgb(253, 252, 244);
            this.tVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tVersion.Location = new System.Drawing.Point(154, 88);
            this.tVersion.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tVersion.Name = d.dp.퀣퀛();
            this.tVersion.ReadOnly = true;
            this.tVersion.Size = new System.Drawing.Size(416, 13);
            this.tVersion.TabIndex = 2;
            // 
            // lVersion
            // 
            this.lVersion.AutoSize = true;
            this.lVersion.Font = new System.Drawing.Font(d.dp.퀾퀎(), 8.25F);
            this.lVersion.Location = new System.Drawing.Point(152, 72);
            this.lVersion.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lVersion.Name = d.dp.큚큏();
            this.lVersion.Size = new System.Drawing.Size(53, 20);
            this.lVersion.TabIndex = 1;
            this.lVersion.Text = d.dp.퀣큏();
            // 
            // tClientVersion
            // 
            this.tClientVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tClientVersion.BackColor = System.Drawing.Color.FromArgb(253, 252, 244);
            this.tClientVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tClientVersion.Font = new System.Drawing.Font(d.dp.퀾퀎(), 8.25F, System.Drawing.FontStyle.Bold);
            this.tClientVersion.ForeColor = System.Drawing.Color.Red;
            this.tClientVersion.Location = new System.Drawing.Point(154, 120);
            this.tClientVersion.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tClientVersion.Name = d.dp.퀣큚();
            this.tClientVersion.ReadOnly = true;
            this.tClientVersion.Size = new System.Drawing.Size(416, 19);
            this.tClientVersion.TabIndex = 2;
            // 
            // lProgress
            // 
            this.lProgress.AutoSize = true;
            this.lProgress.Location = new System.Drawing.Point(152, 136);
            this.lProgress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lProgress.Name = d.dp.퀾퀍();
            this.lProgress.Size = new System.Drawing.Size(41, 13);
            this.lProgress.TabIndex = 1;
            this.lProgress.Text = d.dp.퀣쿻();
            // 
            // pbProgres
            // 
            this.pbProgres.Location = new System.Drawing.Point(154, 152);
            this.pbProgres.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pbProgres.Name = d.dp.퀣퀣();
            this.pbProgres.Size = new System.Drawing.Size(416, 23);
            this.pbProgres.TabIndex = 3;
            // 
            // bUpdate
            // 
            this.bUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bUpdate.Image = ((System.Drawing.Image)(resources.GetObject(d.dp.퀣큅())));
            this.bUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bUpdate.Location = new System.Drawing.Point(401, 205);
            this.bUpdate.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.bUpdate.Name = d.dp.퀣퀕();
            this.bUpdate.Size = new System.Drawing.Size(169, 23);
            this.bUpdate.TabIndex = 4;
            this.bUpdate.Text = d.dp.퀣큧();
            this.bUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bUpdate.UseVisualStyleBackColor = true;
            this.bUpdate.Click += new System.EventHandler(this.bUpdate_Click);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.Image = ((System.Drawing.Image)(resources.GetObject(d.dp.퀣퀗())));
            this.bCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bCancel.Location = new System.Drawing.Point(226, 205);
            this.bCancel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.bCancel.Name = d.dp.퀣퀬();
            this.bCancel.Size = new System.Drawing.Size(169, 23);
            this.bCancel.TabIndex = 4;
            this.bCancel.Text = d.dp.퀦퀦();
            this.bCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // picLogo
            // 
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject(d.dp.퀣퀚())));
            this.picLogo.Location = new System.Drawing.Point(11, 22);
            this.picLogo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.picLogo.Name = d.dp.퀣큓();
            this.picLogo.Size = new System.Drawing.Size(133, 131);
            this.picLogo.TabIndex = 5;
            this.picLogo.TabStop = false;
            // 
            // lcmd
            // 
            this.lcmd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lcmd.AutoSize = true;
            this.lcmd.Font = new System.Drawing.Font(d.dp.퀾퀎(), 8.25F);
            this.lcmd.ForeColor = System.Drawing.Color.Silver;
            this.lcmd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lcmd.Location = new System.Drawing.Point(8, 241);
            this.lcmd.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lcmd.Name = d.dp.퀣퀇();
            this.lcmd.Size = new System.Drawing.Size(21, 20);
            this.lcmd.TabIndex = 1;
            this.lcmd.Text = d.dp.큤쿰();
            // 
            // frmDBUpdateVersion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 263);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bUpdate);
            this.Controls.Add(this.pbProgres);
            this.Controls.Add(this.tClientVersion);
            this.Controls.Add(this.tVersion);
            this.Controls.Add(this.tDBName);
            this.Controls.Add(this.lProgress);
            this.Controls.Add(this.lcmd);
            this.Controls.Add(this.lClientVersion);
            this.Controls.Add(this.lVersion);
            this.Controls.Add(this.lDBName);
            this.Font = new System.Drawing.Font(d.dp.퀾퀎(), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(d.dp.큜퀲())));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = d.dp.퀣큖();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = d.dp.퀣퀄();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lDBName;
        private System.Windows.Forms.TextBox tDBName;
        private System.Windows.Forms.Label lClientVersion;
        private System.Windows.Forms.TextBox tVersion;
        private System.Windows.Forms.Label lVersion;
        private System.Windows.Forms.TextBox tClientVersion;
        private System.Windows.Forms.Label lProgress;
        private System.Windows.Forms.ProgressBar pbProgres;
        private System.Windows.Forms.Button bUpdate;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Label lcmd;
    }
}
