namespace lornerex.UI
{
    partial class dlgWAIT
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgWAIT));
            panel3 = new System.Windows.Forms.Panel();
            btnOK = new System.Windows.Forms.Button();
            panel2 = new System.Windows.Forms.Panel();
            Memo = new System.Windows.Forms.TextBox();
            Timer = new System.Windows.Forms.Timer(components);
            panel1 = new System.Windows.Forms.Panel();
            picturebox11 = new System.Windows.Forms.PictureBox();
            panel4 = new System.Windows.Forms.Panel();
            lbl_progress_message = new System.Windows.Forms.Label();
            ProgressBar_Value = new System.Windows.Forms.ProgressBar();
            panel3.SuspendLayout();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picturebox11).BeginInit();
            panel4.SuspendLayout();
            SuspendLayout();
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.Color.Gold;
            panel3.Controls.Add(btnOK);
            panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel3.Location = new System.Drawing.Point(0, 277);
            panel3.Margin = new System.Windows.Forms.Padding(2);
            panel3.Name = "panel3";
            panel3.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            panel3.Size = new System.Drawing.Size(606, 44);
            panel3.TabIndex = 0;
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(442, 8);
            btnOK.Margin = new System.Windows.Forms.Padding(2);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(157, 29);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btn_Click;
            // 
            // panel2
            // 
            panel2.Controls.Add(Memo);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 97);
            panel2.Margin = new System.Windows.Forms.Padding(2);
            panel2.Name = "panel2";
            panel2.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            panel2.Size = new System.Drawing.Size(606, 180);
            panel2.TabIndex = 3;
            // 
            // Memo
            // 
            Memo.Dock = System.Windows.Forms.DockStyle.Fill;
            Memo.Location = new System.Drawing.Point(7, 6);
            Memo.Margin = new System.Windows.Forms.Padding(2);
            Memo.Multiline = true;
            Memo.Name = "Memo";
            Memo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            Memo.Size = new System.Drawing.Size(592, 168);
            Memo.TabIndex = 0;
            Memo.WordWrap = false;
            // 
            // Timer
            // 
            Timer.Tick += Timer_Tick;
            // 
            // panel1
            // 
            panel1.Controls.Add(panel4);
            panel1.Controls.Add(picturebox11);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(10);
            panel1.Size = new System.Drawing.Size(606, 97);
            panel1.TabIndex = 1;
            // 
            // picturebox11
            // 
            picturebox11.BackColor = System.Drawing.Color.Transparent;
            picturebox11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            picturebox11.Dock = System.Windows.Forms.DockStyle.Left;
            picturebox11.Image = (System.Drawing.Image)resources.GetObject("resource.Image");
            picturebox11.Location = new System.Drawing.Point(10, 10);
            picturebox11.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            picturebox11.Name = "picturebox11";
            picturebox11.Size = new System.Drawing.Size(78, 77);
            picturebox11.TabIndex = 9;
            picturebox11.TabStop = false;
            // 
            // panel4
            // 
            panel4.Controls.Add(ProgressBar_Value);
            panel4.Controls.Add(lbl_progress_message);
            panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            panel4.Location = new System.Drawing.Point(88, 10);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(508, 77);
            panel4.TabIndex = 10;
            // 
            // lbl_progress_message
            // 
            lbl_progress_message.Dock = System.Windows.Forms.DockStyle.Top;
            lbl_progress_message.Location = new System.Drawing.Point(0, 0);
            lbl_progress_message.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lbl_progress_message.Name = "lbl_progress_message";
            lbl_progress_message.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            lbl_progress_message.Size = new System.Drawing.Size(508, 30);
            lbl_progress_message.TabIndex = 1;
            lbl_progress_message.Text = "22";
            lbl_progress_message.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ProgressBar_Value
            // 
            ProgressBar_Value.Dock = System.Windows.Forms.DockStyle.Top;
            ProgressBar_Value.Location = new System.Drawing.Point(0, 30);
            ProgressBar_Value.Margin = new System.Windows.Forms.Padding(2);
            ProgressBar_Value.Name = "ladProgreesbarue";
            ProgressBar_Value.Size = new System.Drawing.Size(508, 30);
            ProgressBar_Value.TabIndex = 2;
            // 
            // dlgWAIT
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(606, 321);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Controls.Add(panel3);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(2);
            Name = "dlgWAIT";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "dlgWAIT";
            FormClosing += dlgWAIT_FormClosing;
            panel3.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picturebox11).EndInit();
            panel4.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox Memo;
        private System.Windows.Forms.Timer Timer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ProgressBar ProgressBar_Value;
        private System.Windows.Forms.Label lbl_progress_message;
        private System.Windows.Forms.PictureBox picturebox11;
    }
}
