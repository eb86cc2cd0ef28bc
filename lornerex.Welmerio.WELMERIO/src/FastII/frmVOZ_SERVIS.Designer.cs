namespace lornerex.Welmerio.WELMERIO.FastII
{
    using System;
    using lornerex.Libs.FastII;
    
    
    public partial class frmVOZ_SERVIS
    {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private FastIIPanel pnlFII;
        
        private ctrlFastIIDatetime dtmDATUM;
        
        private ctrlFastIINum numBROJ;
        
        private ctrlFastIIText txtNAZIV;
        
        private System.Windows.Forms.Button btnOk;
        
        private System.Windows.Forms.Button btnCancel;
        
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVOZ_SERVIS));
            this.pnlFII = new lornerex.Libs.FastII.FastIIPanel();
            this.dtmDATUM = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            this.numBROJ = new lornerex.Libs.FastII.ctrlFastIINum();
            this.txtNAZIV = new lornerex.Libs.FastII.ctrlFastIIText();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlFII.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFII
            // 
            this.pnlFII.Controls.Add(this.dtmDATUM);
            this.pnlFII.Controls.Add(this.numBROJ);
            this.pnlFII.Controls.Add(this.txtNAZIV);
            this.pnlFII.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFII.FastLayout = true;
            this.pnlFII.Location = new System.Drawing.Point(15, 15);
            this.pnlFII.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnlFII.Name = "pnlFII";
            this.pnlFII.Size = new System.Drawing.Size(1226, 102);
            this.pnlFII.TabIndex = 0;
            this.pnlFII.UpdateParentWindowClientHeight = false;
            // 
            // dtmDATUM
            // 
            this.dtmDATUM.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZ_SERVIS";
            this.dtmDATUM.DataConnection.PropertyName = "DATUM_";
            this.dtmDATUM.LineEnd = true;
            this.dtmDATUM.Location = new System.Drawing.Point(2, 2);
            this.dtmDATUM.Name = "dtmDATUM";
            this.dtmDATUM.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.dtmDATUM.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtmDATUM.Size = new System.Drawing.Size(141, 47);
            this.dtmDATUM.TabIndex = 0;
            this.dtmDATUM.Text = "dtmDATUM";
            this.dtmDATUM.ValidationState = true;
            this.dtmDATUM.Value = new System.DateTime(1989, 12, 31, 23, 0, 0, 0);
            // 
            // numBROJ
            // 
            this.numBROJ.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZ_SERVIS";
            this.numBROJ.DataConnection.PropertyName = "BROJ";
            this.numBROJ.Location = new System.Drawing.Point(2, 53);
            this.numBROJ.Name = "numBROJ";
            this.numBROJ.Size = new System.Drawing.Size(117, 47);
            this.numBROJ.TabIndex = 2;
            this.numBROJ.ValidationState = true;
            this.numBROJ.Value = 0;
            // 
            // txtNAZIV
            // 
            this.txtNAZIV.AutoWidth = true;
            this.txtNAZIV.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbVOZ_SERVIS";
            this.txtNAZIV.DataConnection.PropertyName = "NAZIV";
            this.txtNAZIV.Location = new System.Drawing.Point(123, 53);
            this.txtNAZIV.Name = "txtNAZIV";
            this.txtNAZIV.Size = new System.Drawing.Size(1101, 47);
            this.txtNAZIV.TabIndex = 1;
            this.txtNAZIV.Text = "txtNAZIV";
            this.txtNAZIV.ValidationState = true;
            this.txtNAZIV.Value = "";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(1124, 186);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(112, 35);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(1002, 186);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 35);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // frmVOZ_SERVIS
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1256, 240);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pnlFII);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmVOZ_SERVIS";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.Text = "Vozni parc";
            this.pnlFII.ResumeLayout(false);
            this.pnlFII.PerformLayout();
            this.ResumeLayout(false);
            
        }

        #endregion
    }
}
