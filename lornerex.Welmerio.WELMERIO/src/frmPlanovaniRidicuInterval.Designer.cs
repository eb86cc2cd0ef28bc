namespace lornerex.Welmerio.WELMERIO
{
    partial class frmPlanovaniRidicuInterval
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private lornerex.Libs.FastII.FastIIPanel fastIIPanel1;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlanovaniRidicuInterval));
            this.eCAS_DO = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.fastIIPanel1 = new lornerex.Libs.FastII.FastIIPanel();
            this.eCAS_OD = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.fastIIPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // eCAS_DO
            // 
            this.eCAS_DO.AutoWidth = true;
            this.eCAS_DO.Caption.Caption = a.h.밄();
            this.eCAS_DO.Caption.Used = true;
            this.eCAS_DO.EnableNull.Enabled = false;
            this.eCAS_DO.EnableNull.Used = true;
            this.eCAS_DO.Format.Format = a.h.밡밎();
            this.eCAS_DO.Format.Used = true;
            this.eCAS_DO.Localize.Localize = true;
            this.eCAS_DO.Location = new System.Drawing.Point(272, 2);
            this.eCAS_DO.MeasureValue.MeasureValue = a.h.믑();
            this.eCAS_DO.MeasureValue.Used = true;
            this.eCAS_DO.Name = a.h.믭();
            this.eCAS_DO.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.eCAS_DO.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.eCAS_DO.Size = new System.Drawing.Size(266, 47);
            this.eCAS_DO.TabIndex = 0;
            this.eCAS_DO.Text = a.h.밅();
            this.eCAS_DO.ValidationState = false;
            this.eCAS_DO.Value = new System.DateTime(1899, 12, 31, 23, 0, 0, 0);
            // 
            // fastIIPanel1
            // 
            this.fastIIPanel1.Controls.Add(this.eCAS_OD);
            this.fastIIPanel1.Controls.Add(this.eCAS_DO);
            this.fastIIPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.fastIIPanel1.FastLayout = true;
            this.fastIIPanel1.Location = new System.Drawing.Point(30, 31);
            this.fastIIPanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fastIIPanel1.Name = a.h.밡믻();
            this.fastIIPanel1.Size = new System.Drawing.Size(540, 51);
            this.fastIIPanel1.TabIndex = 2;
            this.fastIIPanel1.UpdateParentWindowClientHeight = false;
            // 
            // eCAS_OD
            // 
            this.eCAS_OD.AutoWidth = true;
            this.eCAS_OD.Caption.Caption = a.h.및();
            this.eCAS_OD.Caption.Used = true;
            this.eCAS_OD.EnableNull.Enabled = false;
            this.eCAS_OD.EnableNull.Used = true;
            this.eCAS_OD.Format.Format = a.h.밡밎();
            this.eCAS_OD.Format.Used = true;
            this.eCAS_OD.Localize.Localize = true;
            this.eCAS_OD.Location = new System.Drawing.Point(2, 2);
            this.eCAS_OD.MeasureValue.MeasureValue = a.h.믑();
            this.eCAS_OD.MeasureValue.Used = true;
            this.eCAS_OD.Name = a.h.믿();
            this.eCAS_OD.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.eCAS_OD.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.eCAS_OD.Size = new System.Drawing.Size(266, 47);
            this.eCAS_OD.TabIndex = 1;
            this.eCAS_OD.Text = a.h.믕();
            this.eCAS_OD.ValidationState = false;
            this.eCAS_OD.Value = new System.DateTime(1899, 12, 31, 23, 0, 0, 0);
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btOk.Location = new System.Drawing.Point(30, 140);
            this.btOk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btOk.Name = a.h.뮯();
            this.btOk.Size = new System.Drawing.Size(112, 35);
            this.btOk.TabIndex = 3;
            this.btOk.Text = a.h.믢밃();
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btCancel.Location = new System.Drawing.Point(152, 140);
            this.btCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btCancel.Name = a.h.밟();
            this.btCancel.Size = new System.Drawing.Size(112, 35);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = a.h.뮷();
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // frmPlanovaniRidicuInterval
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(600, 208);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.fastIIPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(a.h.믯())));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = a.h.밡믈();
            this.Padding = new System.Windows.Forms.Padding(30, 31, 30, 31);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = a.h.밡믐();
            this.fastIIPanel1.ResumeLayout(false);
            this.fastIIPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
