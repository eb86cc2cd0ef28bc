using lornerex.Welmerio.Reports;
using System.ComponentModel;
using lornerex.App;
using lornerex.Libs;
using lornerex.Libs.Report;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace lornerex.Welmerio.Reports
{
    partial class frmADRItem
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmADRItem));
            this.lblUN = new System.Windows.Forms.Label();
            this.txtUN = new System.Windows.Forms.TextBox();
            this.lblObalsk = new System.Windows.Forms.Label();
            this.cmbObalsk = new System.Windows.Forms.ComboBox();
            this.lblPocet = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.txtPocet = new System.Windows.Forms.TextBox();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUN
            // 
            this.lblUN.AutoSize = true;
            this.lblUN.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUN.Location = new System.Drawing.Point(13, 13);
            this.lblUN.Name = "lblUN";
            this.lblUN.Size = new System.Drawing.Size(66, 16);
            this.lblUN.TabIndex = 0;
            this.lblUN.Text = "ADR 1 UN";
            // 
            // txtUN
            // 
            this.txtUN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUN.Location = new System.Drawing.Point(16, 33);
            this.txtUN.Name = "txtUN";
            this.txtUN.Size = new System.Drawing.Size(100, 20);
            this.txtUN.TabIndex = 1;
            this.txtUN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtUN.Leave += new System.EventHandler(this.txtUN_Leave);
            // 
            // lblObalsk
            // 
            this.lblObalsk.AutoSize = true;
            this.lblObalsk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblObalsk.Location = new System.Drawing.Point(128, 13);
            this.lblObalsk.Name = "lblObalsk";
            this.lblObalsk.Size = new System.Drawing.Size(122, 16);
            this.lblObalsk.TabIndex = 2;
            this.lblObalsk.Text = "ADR 1 Obalová skupina";
            // 
            // cmbObalsk
            // 
            this.cmbObalsk.FormattingEnabled = true;
            this.cmbObalsk.Items.AddRange(new object[] {
            "I",
            "II",
            "III",
            "-"});
            this.cmbObalsk.Location = new System.Drawing.Point(131, 33);
            this.cmbObalsk.Name = "cmbObalsk";
            this.cmbObalsk.Size = new System.Drawing.Size(121, 21);
            this.cmbObalsk.TabIndex = 3;
            // 
            // lblPocet
            // 
            this.lblPocet.AutoSize = true;
            this.lblPocet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPocet.Location = new System.Drawing.Point(286, 13);
            this.lblPocet.Name = "lblPocet";
            this.lblPocet.Size = new System.Drawing.Size(67, 16);
            this.lblPocet.TabIndex = 4;
            this.lblPocet.Text = "ADR 1 Počet";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUnit.Location = new System.Drawing.Point(407, 13);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(70, 16);
            this.lblUnit.TabIndex = 5;
            this.lblUnit.Text = "ADR 1 Jednotka";
            // 
            // txtPocet
            // 
            this.txtPocet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPocet.Location = new System.Drawing.Point(289, 33);
            this.txtPocet.Name = "txtPocet";
            this.txtPocet.Size = new System.Drawing.Size(100, 20);
            this.txtPocet.TabIndex = 6;
            this.txtPocet.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPocet.Leave += new System.EventHandler(this.txtPocet_Leave);
            // 
            // cmbUnit
            // 
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.Items.AddRange(new object[] {
            "ks",
            "kg",
            "l"});
            this.cmbUnit.Location = new System.Drawing.Point(410, 32);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(121, 21);
            this.cmbUnit.TabIndex = 7;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(488, 82);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Uložit";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(407, 82);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Storno";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmADRItem
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SandyBrown;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(575, 117);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cmbUnit);
            this.Controls.Add(this.txtPocet);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.lblPocet);
            this.Controls.Add(this.cmbObalsk);
            this.Controls.Add(this.lblObalsk);
            this.Controls.Add(this.txtUN);
            this.Controls.Add(this.lblUN);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmADRItem";
            this.Text = "Form1";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblUN;
        private System.Windows.Forms.TextBox txtUN;
        private System.Windows.Forms.Label lblObalsk;
        private System.Windows.Forms.ComboBox cmbObalsk;
        private System.Windows.Forms.Label lblPocet;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.TextBox txtPocet;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
