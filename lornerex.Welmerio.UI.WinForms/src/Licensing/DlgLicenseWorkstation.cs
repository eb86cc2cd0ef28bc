/*
 * Asks for a workstation name in a small modal form and hands the trimmed text back to the caller.
 * Show creates the form, runs ShowDialog, and reads the text field only after an OK result. The
 * two button handlers only set DialogResult, which ends the modal loop, and Enter and Esc reach
 * them through AcceptButton and CancelButton.
 */
using lornerex.App;
using Application = lornerex.App.bbApp;
namespace lornerex.Welmerio.UI.WinForms.Licensing;

/// <summary>
/// Dialog to enter the workstation name for license requests.
/// </summary>
public class DlgLicenseWorkstation : Form
{
	#region Localizations (bbL Style)

	public static bbL strTitle = new("Workstation Name", string.Empty);
	public static bbL strWorkstation = new("Workstation name", string.Empty);
	public static bbL strOK = new("OK", string.Empty);
	public static bbL strCancel = new("Cancel", string.Empty);

	#endregion
	#region Constructors

	public DlgLicenseWorkstation(bbLng lng)
	{
		InitializeComponent();
		bbLocalizationWinForms.Localize(Application.Lng, this, null);
	}
	public DlgLicenseWorkstation()
		:this(Application.Lng)
	{
	}
	public static string? Show(IWin32Window owner)
	{
		using var frm = new DlgLicenseWorkstation();
		if (frm.ShowDialog(owner) == DialogResult.OK)
		{
			// An entry of '  WS-01 ' gives 'WS-01', and a null Value gives an empty string, so an
			// accepted blank entry still differs from a cancel, which returns null.
			return frm.txWorkstation.Value?.Trim() ?? string.Empty;
		}
		return null;
	}
	private void OKclick(object? sender, EventArgs e)
	{
		DialogResult = DialogResult.OK;
	}

	private void CancelClick(object? sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
	}

	#endregion
	#region Designer

	private System.ComponentModel.IContainer? components = null;
	private UiFlowPanel pnlMain;
	private UiFlowPanel pnlButtons;
	private Button btnCancel;
	private Button btnOK;
	private UiFlowPanel pnlGroup;
	private UiControlText txWorkstation;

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
		pnlMain = new UiFlowPanel();
		pnlGroup = new UiFlowPanel();
		txWorkstation = new UiControlText();
		pnlButtons = new UiFlowPanel();
		btnCancel = new Button();
		btnOK = new Button();
		pnlMain.SuspendLayout();
		pnlGroup.SuspendLayout();
		pnlButtons.SuspendLayout();
		SuspendLayout();
		// 
		// pnlMain
		// 
		pnlMain.AdjustParentFormHeight = true;
		pnlMain.BackColor = Color.White;
		pnlMain.Controls.Add(pnlGroup);
		pnlMain.Controls.Add(pnlButtons);
		pnlMain.DisplayStyle = UiFlowPanelStyle.Background;
		pnlMain.Dock = DockStyle.Top;
		pnlMain.HorizontalSpacing = 10;
		pnlMain.IsAutoHeight = true;
		pnlMain.Location = new Point(0, 0);
		pnlMain.Name = "pnlMain";
		pnlMain.Padding = new Padding(10);
		pnlMain.Size = new Size(443, 130);
		pnlMain.TabIndex = 0;
		pnlMain.VerticalSpacing = 10;
		// 
		// pnlGroup
		// 
		pnlGroup.BackColor = Color.FromArgb(235, 235, 235);
		pnlGroup.Controls.Add(txWorkstation);
		pnlGroup.DisplayStyle = UiFlowPanelStyle.Group;
		pnlGroup.IsAutoHeight = true;
		pnlGroup.IsFillWidth = true;
		pnlGroup.IsLineEnd = true;
		pnlGroup.Location = new Point(10, 10);
		pnlGroup.Name = "pnlGroup";
		pnlGroup.Padding = new Padding(10);
		pnlGroup.Size = new Size(423, 44);
		pnlGroup.TabIndex = 0;
		// 
		// txWorkstation
		// 
		txWorkstation.CaptionPosition = UiControlCaptionPosition.Left;
		txWorkstation.CaptionText = "Workstation name";
		txWorkstation.CaptionWidth = 120;
		txWorkstation.DataColumn = null;
		txWorkstation.DescriptionText = "Name of this workstation";
		txWorkstation.HighlightColor = null;
		txWorkstation.IsFillWidth = true;
		txWorkstation.IsLineEnd = true;
		txWorkstation.Location = new Point(10, 10);
		txWorkstation.MinimumSize = new Size(16, 16);
		txWorkstation.Name = "txWorkstation";
		txWorkstation.PaddingKoef = 0.25f;
		txWorkstation.Size = new Size(403, 24);
		txWorkstation.TabIndex = 0;
		// 
		// pnlButtons
		// 
		pnlButtons.BackColor = SystemColors.Control;
		pnlButtons.Controls.Add(btnCancel);
		pnlButtons.Controls.Add(btnOK);
		pnlButtons.DefaultAlignment = UiFlowItemAlignment.End;
		pnlButtons.IsAutoHeight = true;
		pnlButtons.IsFillWidth = true;
		pnlButtons.Location = new Point(10, 64);
		pnlButtons.Name = "pnlButtons";
		pnlButtons.Padding = new Padding(10);
		pnlButtons.Size = new Size(423, 48);
		pnlButtons.TabIndex = 1;
		// 
		// btnCancel
		// 
		btnCancel.Location = new Point(240, 10);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new Size(84, 28);
		btnCancel.TabIndex = 1;
		btnCancel.Text = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;
		btnCancel.Click += CancelClick;
		// 
		// btnOK
		// 
		btnOK.Location = new Point(329, 10);
		btnOK.Name = "btnOK";
		btnOK.Size = new Size(84, 28);
		btnOK.TabIndex = 0;
		btnOK.Text = "OK";
		btnOK.UseVisualStyleBackColor = true;
		btnOK.Click += OKclick;
		// 
		// DlgLicenseWorkstation
		// 
		AcceptButton = btnOK;
		AutoScaleDimensions = new SizeF(7f, 15f);
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.White;
		CancelButton = btnCancel;
		ClientSize = new Size(443, 130);
		Controls.Add(pnlMain);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "DlgLicenseWorkstation";
		StartPosition = FormStartPosition.CenterParent;
		Text = "Workstation Name";
		pnlMain.ResumeLayout(false);
		pnlGroup.ResumeLayout(false);
		pnlButtons.ResumeLayout(false);
		ResumeLayout(false);
	}

	#endregion
}
