/*
 * Modal dialog that asks for one text value. The caller's description is shown in the label and
 * the text box starts with the given value. OK and Cancel set DialogResult and close the form, and
 * the caller reads the result from the public eValue box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.App;

public class frmUILocalizeEnterValue : System.Windows.Forms.Form
{
	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.Label Label1;

	private System.Windows.Forms.Button btnOk;

	private System.Windows.Forms.Button btnCancel;

	public System.Windows.Forms.TextBox eValue;

	public frmUILocalizeEnterValue(bbLng lng)
	{
		InitializeComponent();
		// Localization runs after InitializeComponent so that the controls it is given already
		// exist.
		bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
	}

	public frmUILocalizeEnterValue(string description, string initValue)
	{
		InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
		// The description is set after localization, so it replaces any localized text on the
		// label.
		this.Label1.Text = description;
		eValue.Text = initValue;
	}

	private void btnOk_Click(object? sender, EventArgs e)
	{
		base.DialogResult = System.Windows.Forms.DialogResult.OK;
		Close();
	}

	private void btnCancel_Click(object? sender, EventArgs e)
	{
		base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUILocalizeEnterValue));
		Label1 = new System.Windows.Forms.Label();
		eValue = new System.Windows.Forms.TextBox();
		btnOk = new System.Windows.Forms.Button();
		btnCancel = new System.Windows.Forms.Button();
		SuspendLayout();
		Label1.AutoSize = true;
		Label1.Location = new System.Drawing.Point(22, 24);
		Label1.Name = "Label1";
		Label1.Size = new System.Drawing.Size(85, 13);
		Label1.TabIndex = 0;
		Label1.Text = "Label1";
		eValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		eValue.Location = new System.Drawing.Point(25, 40);
		eValue.Name = "eValue";
		eValue.Size = new System.Drawing.Size(435, 20);
		eValue.TabIndex = 1;
		btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		btnOk.Location = new System.Drawing.Point(385, 102);
		btnOk.Name = "btnOk";
		btnOk.Size = new System.Drawing.Size(75, 23);
		btnOk.TabIndex = 2;
		btnOk.Text = "OK";
		btnOk.UseVisualStyleBackColor = true;
		btnOk.Click += new System.EventHandler(btnOk_Click);
		btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		btnCancel.Location = new System.Drawing.Point(304, 102);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new System.Drawing.Size(75, 23);
		btnCancel.TabIndex = 3;
		btnCancel.Text = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;
		btnCancel.Click += new System.EventHandler(btnCancel_Click);
		base.AcceptButton = btnOk;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.CancelButton = btnCancel;
		base.ClientSize = new System.Drawing.Size(493, 156);
		base.Controls.Add(btnCancel);
		base.Controls.Add(btnOk);
		base.Controls.Add(eValue);
		base.Controls.Add(Label1);
		base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
		base.Name = "frmUILocalizeEnterValue";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Label1";
		ResumeLayout(false);
		PerformLayout();
	}
}
