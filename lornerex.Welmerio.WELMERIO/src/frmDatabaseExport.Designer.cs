namespace lornerex.Welmerio.WELMERIO
{
	partial class frmDatabaseExport
	{
		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.Label _lblFileName;

		private global::System.Windows.Forms.Label _lblSelectedFile;

		private global::System.Windows.Forms.TextBox _txtFileName;

		private global::System.Windows.Forms.Button _btnSelectDir;

		private global::System.Windows.Forms.Button _btnCancel;

		private global::System.Windows.Forms.Button _btnDataExport;

		private global::System.Windows.Forms.SaveFileDialog saveFileDialog;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDatabaseExport));
			_lblFileName = new System.Windows.Forms.Label();
			_lblSelectedFile = new System.Windows.Forms.Label();
			_txtFileName = new System.Windows.Forms.TextBox();
			_btnSelectDir = new System.Windows.Forms.Button();
			_btnCancel = new System.Windows.Forms.Button();
			_btnDataExport = new System.Windows.Forms.Button();
			saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			SuspendLayout();
			_lblFileName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_lblFileName.Location = new System.Drawing.Point(12, 9);
			_lblFileName.Name = "_lblFileName";
			_lblFileName.Size = new System.Drawing.Size(482, 62);
			_lblFileName.TabIndex = 0;
			_lblFileName.Text = "Anzugebende Datei für den Export der Datenbankinformationen.\r\n Die Datei ist eine HTML-Datei";
			_lblSelectedFile.AutoSize = true;
			_lblSelectedFile.Location = new System.Drawing.Point(12, 86);
			_lblSelectedFile.Name = "_lblSelectedFile";
			_lblSelectedFile.Size = new System.Drawing.Size(124, 13);
			_lblSelectedFile.TabIndex = 1;
			_lblSelectedFile.Text = "Gewählte Dateiname :";
			_txtFileName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_txtFileName.Location = new System.Drawing.Point(12, 109);
			_txtFileName.Name = "_txtFileName";
			_txtFileName.Size = new System.Drawing.Size(453, 20);
			_txtFileName.TabIndex = 2;
			_btnSelectDir.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			_btnSelectDir.Location = new System.Drawing.Point(467, 108);
			_btnSelectDir.Name = "_btnSelectDir";
			_btnSelectDir.Size = new System.Drawing.Size(27, 22);
			_btnSelectDir.TabIndex = 3;
			_btnSelectDir.Text = "...";
			_btnSelectDir.UseVisualStyleBackColor = true;
			_btnSelectDir.Click += new System.EventHandler(_btnSelectDir_Click);
			_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			_btnCancel.Location = new System.Drawing.Point(364, 170);
			_btnCancel.Name = "_btnCancel";
			_btnCancel.Size = new System.Drawing.Size(130, 27);
			_btnCancel.TabIndex = 4;
			_btnCancel.Text = "Abbrechen";
			_btnCancel.UseVisualStyleBackColor = true;
			_btnCancel.Click += new System.EventHandler(_btnCancel_Click);
			_btnDataExport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			_btnDataExport.Location = new System.Drawing.Point(228, 170);
			_btnDataExport.Name = "_btnDataExport";
			_btnDataExport.Size = new System.Drawing.Size(130, 27);
			_btnDataExport.TabIndex = 5;
			_btnDataExport.Text = "Daten exportieren";
			_btnDataExport.UseVisualStyleBackColor = true;
			_btnDataExport.Click += new System.EventHandler(_btnDataExport_Click);
			saveFileDialog.DefaultExt = "htm";
			saveFileDialog.Filter = "Datenbank Infofile(*.htm)|*.htm";
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			BackColor = System.Drawing.Color.White;
			base.ClientSize = new System.Drawing.Size(506, 224);
			base.Controls.Add(_btnDataExport);
			base.Controls.Add(_btnCancel);
			base.Controls.Add(_btnSelectDir);
			base.Controls.Add(_txtFileName);
			base.Controls.Add(_lblSelectedFile);
			base.Controls.Add(_lblFileName);
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Name = "frmDatabaseExport";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Datenbankinformationen exportieren";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
