/*
 * Modal text prompt: the caller reads TXT after an OK result, and Enter and Escape trigger OK and
 * Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using lornerex.App;

namespace lornerex.Welmerio.Forms;

public class TG_INPUT : Form
{
	private IContainer components;

	/// <summary>
	/// Public so the caller can read the entered text after the dialog closes.
	/// </summary>
	public TextBox TXT;

	private Label lblPrompt;

	private Button btnOk;

	private Button btnCancel;

	public TG_INPUT(bbLng lng)
	{
		this.InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
	}

	public TG_INPUT()
	{
		this.InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
	}

	private void OkClick(object sender, EventArgs e)
	{
		// Setting DialogResult on a modal form closes it and makes ShowDialog return this value.
		base.DialogResult = DialogResult.OK;
	}

	private void CancelClick(object sender, EventArgs e)
	{
		base.DialogResult = DialogResult.Cancel;
	}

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
		ComponentResourceManager resources = new ComponentResourceManager(typeof(TG_INPUT));
		this.TXT = new TextBox();
		this.lblPrompt = new Label();
		this.btnOk = new Button();
		this.btnCancel = new Button();
		base.SuspendLayout();
		this.TXT.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.TXT.Location = new System.Drawing.Point(18, 58);
		this.TXT.Margin = new Padding(4, 5, 4, 5);
		this.TXT.Name = a.cz.늚닣();
		this.TXT.Size = new System.Drawing.Size(680, 26);
		this.TXT.TabIndex = 0;
		this.lblPrompt.AutoSize = true;
		this.lblPrompt.Location = new System.Drawing.Point(18, 34);
		this.lblPrompt.Margin = new Padding(4, 0, 4, 0);
		this.lblPrompt.Name = a.cz.닌늕();
		this.lblPrompt.Size = new System.Drawing.Size(126, 20);
		this.lblPrompt.TabIndex = 1;
		this.lblPrompt.Text = a.cz.늚늀();
		this.btnOk.Location = new System.Drawing.Point(516, 112);
		this.btnOk.Margin = new Padding(4, 5, 4, 5);
		this.btnOk.Name = a.cz.닌늿();
		this.btnOk.Size = new System.Drawing.Size(184, 35);
		this.btnOk.TabIndex = 2;
		this.btnOk.Text = a.cz.닑();
		this.btnOk.UseVisualStyleBackColor = true;
		this.btnOk.Click += OkClick;
		this.btnCancel.DialogResult = DialogResult.Cancel;
		this.btnCancel.ImeMode = ImeMode.NoControl;
		this.btnCancel.Location = new System.Drawing.Point(322, 112);
		this.btnCancel.Margin = new Padding(4, 5, 4, 5);
		this.btnCancel.Name = a.cz.닌뉸();
		this.btnCancel.Size = new System.Drawing.Size(184, 35);
		this.btnCancel.TabIndex = 2;
		this.btnCancel.Text = a.cz.닝늭();
		this.btnCancel.UseVisualStyleBackColor = true;
		this.btnCancel.Click += CancelClick;
		base.AcceptButton = this.btnOk;
		base.AutoScaleDimensions = new System.Drawing.SizeF(9f, 20f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.CancelButton = this.btnCancel;
		base.ClientSize = new System.Drawing.Size(718, 185);
		base.Controls.Add(this.btnCancel);
		base.Controls.Add(this.btnOk);
		base.Controls.Add(this.lblPrompt);
		base.Controls.Add(this.TXT);
		base.Icon = (System.Drawing.Icon)resources.GetObject(a.cz.닝늲());
		base.Margin = new Padding(4, 5, 4, 5);
		base.Name = a.cz.늚늢();
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = a.cz.늚늾();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
