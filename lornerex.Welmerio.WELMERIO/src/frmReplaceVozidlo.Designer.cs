namespace lornerex.Welmerio.WELMERIO
{
	partial class frmReplaceVozidlo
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReplaceVozidlo));
			this.txtInfo = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.refBarId1 = new lornerex.Libs.DB.Ctrls.bbDBRefBox();
			this.label2 = new System.Windows.Forms.Label();
			this.refBarId2 = new lornerex.Libs.DB.Ctrls.bbDBRefBox();
			this.lblWarning = new System.Windows.Forms.Label();
			this.btnLogin = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtInfo
			// 
			resources.ApplyResources(this.txtInfo, a.h.밢믨());
			this.txtInfo.BackColor = System.Drawing.SystemColors.Info;
			this.txtInfo.Name = a.h.밢믨();
			this.txtInfo.ReadOnly = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, a.h.믉());
			this.label1.Name = a.h.믉();
			// 
			// refBarId1
			// 
			resources.ApplyResources(this.refBarId1, a.h.뮽밠());
			this.refBarId1.DBProperty = a.h.밎();
			this.refBarId1.DBTextProperty = a.h.믻();
			this.refBarId1.DBValue = 0L;
			this.refBarId1.EnabledClear = true;
			this.refBarId1.EnabledReference = true;
			this.refBarId1.Name = a.h.뮽밠();
			this.refBarId1.ReadOnly = true;
			this.refBarId1.RefButtonClick += new System.EventHandler(this.refBarId1_RefButtonClick);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, a.h.밢());
			this.label2.Name = a.h.밢();
			// 
			// refBarId2
			// 
			resources.ApplyResources(this.refBarId2, a.h.뮽민());
			this.refBarId2.DBProperty = a.h.밎();
			this.refBarId2.DBTextProperty = a.h.믻();
			this.refBarId2.DBValue = 0L;
			this.refBarId2.EnabledClear = true;
			this.refBarId2.EnabledReference = true;
			this.refBarId2.Name = a.h.뮽민();
			this.refBarId2.ReadOnly = true;
			this.refBarId2.RefButtonClick += new System.EventHandler(this.refBarId2_RefButtonClick);
			// 
			// lblWarning
			// 
			resources.ApplyResources(this.lblWarning, a.h.믢());
			this.lblWarning.ForeColor = System.Drawing.Color.Red;
			this.lblWarning.Name = a.h.믢();
			// 
			// btnLogin
			// 
			resources.ApplyResources(this.btnLogin, a.h.뮽뮼());
			this.btnLogin.ForeColor = System.Drawing.Color.Red;
			this.btnLogin.Name = a.h.뮽뮼();
			this.btnLogin.UseVisualStyleBackColor = true;
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, a.h.밟());
			this.btnCancel.Name = a.h.밟();
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmReplaceVozidlo
			// 
			resources.ApplyResources(this, a.h.믨());
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnLogin);
			this.Controls.Add(this.refBarId2);
			this.Controls.Add(this.refBarId1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblWarning);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = a.h.뮽믎();
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.Label label1;
		private lornerex.Libs.DB.Ctrls.bbDBRefBox refBarId1;
		private System.Windows.Forms.Label label2;
		private lornerex.Libs.DB.Ctrls.bbDBRefBox refBarId2;
		private System.Windows.Forms.Label lblWarning;
		private System.Windows.Forms.Button btnLogin;
		private System.Windows.Forms.Button btnCancel;
	}
}
