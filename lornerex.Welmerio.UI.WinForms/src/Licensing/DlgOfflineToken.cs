/*
 * Offers two license-token actions in a modal form: asking for offline tokens online, and loading
 * them from a chosen file. Both handlers call static LicenseInfo methods and turn any exception
 * into an error message box, so a failure leaves the form open for another try. Only a successful
 * load sets DialogResult to OK, which closes the form; the request action leaves it open. Show
 * discards the result, so callers learn nothing about what happened.
 */
using lornerex.App;
using lornerex.Libs.License;
using Application = lornerex.App.bbApp;
namespace lornerex.Welmerio.UI.WinForms.Licensing;

/// <summary>
/// Dialog to request offline license tokens and load them from file.
/// </summary>
public class DlgOfflineToken : Form
{
	#region Localizations (bbL Style)

	public static bbL strTitle = new("Offline Token", string.Empty);
	public static bbL strDescription = new("Use these actions to work with license offline tokens", string.Empty);
	public static bbL strRequestToken = new("Request Token", string.Empty);
	public static bbL strRequestHint = new("Online request only", string.Empty);
	public static bbL strLoadToken = new("Load Token", string.Empty);
	public static bbL strLoadHint = new("From offline file", string.Empty);
	public static bbL strClose = new("Close", string.Empty);
	public static bbL strFileFilter = new("License token file (*.lic)|*.lic|All files (*.*)|*.*", string.Empty);
	public static bbL strLoadSuccess = new("License offline tokens loaded successfully.", string.Empty);
	public static bbL strLoadError = new("Cannot load offline token file. Details: ", string.Empty);
	public static bbL strRequestError = new("Cannot request offline tokens. Details: ", string.Empty);

	#endregion
	#region Constructors

	public DlgOfflineToken(bbLng lng)
	{
		InitializeComponent();
		bbLocalizationWinForms.Localize(Application.Lng, this, null);
	}
	public DlgOfflineToken()
		:this(Application.Lng)
	{
	}
	/// <summary>
	/// Show the modal dialog.
	/// </summary>
	public static void Show(IWin32Window owner)
	{
		using var frm = new DlgOfflineToken();
		frm.ShowDialog(owner);
	}
	#endregion
	#region Event Handlers

	private void RequestClick(object? sender, EventArgs e)
	{
		try
		{
			// No success message is shown here and DialogResult is not set, so the form stays open
			// after a request.
			LicenseInfo.RequestOfflineToken();
		}
		catch (System.Exception ex)
		{
			MessageBox.Show($"{strRequestError}\r\n{ex.Message}", strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	private void LoadClick(object? sender, EventArgs e)
	{
		try
		{
			using var dlg = new OpenFileDialog();
			dlg.Title = strTitle;
			dlg.Filter = strFileFilter;
			dlg.CheckFileExists = true;
			dlg.Multiselect = false;
			// Cancelling the file picker returns quietly, with no message and no closing of the
			// form; CheckFileExists makes the picker itself reject paths that do not exist.
			if (dlg.ShowDialog(this) != DialogResult.OK)
				return;
			LicenseInfo.OnlineLicenseLoadOfflineTokens(dlg.FileName);
			MessageBox.Show(strLoadSuccess, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			// DialogResult is set only after both the load call and the success box, so a load
			// that throws never closes the form.
			DialogResult = DialogResult.OK;
		}
		catch (System.Exception ex)
		{
			MessageBox.Show($"{strLoadError}\r\n{ex.Message}", strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	private void CloseClick(object? sender, EventArgs e)
	{
		// Esc also triggers this through CancelButton; the form sets no AcceptButton.
		DialogResult = DialogResult.Cancel;
	}

	#endregion
	#region Designer

	private System.ComponentModel.IContainer? components = null;
	private UiFlowPanel pnlMain;
	private UiFlowPanel pnlDescription;
	private Label lblDescription;
	private UiFlowPanel pnlActions;
	private Button btnRequest;
	private Label lblRequestHint;
	private Button btnLoad;
	private Label lblLoadHint;
	private UiFlowPanel pnlButtons;
	private Button btnClose;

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
		pnlDescription = new UiFlowPanel();
		lblDescription = new Label();
		pnlActions = new UiFlowPanel();
		btnRequest = new Button();
		lblRequestHint = new Label();
		btnLoad = new Button();
		lblLoadHint = new Label();
		pnlButtons = new UiFlowPanel();
		btnClose = new Button();
		pnlMain.SuspendLayout();
		pnlDescription.SuspendLayout();
		pnlActions.SuspendLayout();
		pnlButtons.SuspendLayout();
		SuspendLayout();
		// 
		// pnlMain
		// 
		pnlMain.AdjustParentFormHeight = true;
		pnlMain.BackColor = Color.White;
		pnlMain.Controls.Add(pnlDescription);
		pnlMain.Controls.Add(pnlActions);
		pnlMain.Controls.Add(pnlButtons);
		pnlMain.DisplayStyle = UiFlowPanelStyle.Background;
		pnlMain.Dock = DockStyle.Top;
		pnlMain.HorizontalSpacing = 10;
		pnlMain.IsAutoHeight = true;
		pnlMain.Location = new Point(0, 0);
		pnlMain.Name = "pnlMain";
		pnlMain.Padding = new Padding(10);
		pnlMain.Size = new Size(720, 260);
		pnlMain.TabIndex = 0;
		pnlMain.VerticalSpacing = 10;
		// 
		// pnlDescription
		// 
		pnlDescription.BackColor = Color.FromArgb(235, 235, 235);
		pnlDescription.Controls.Add(lblDescription);
		pnlDescription.DisplayStyle = UiFlowPanelStyle.Group;
		pnlDescription.IsAutoHeight = true;
		pnlDescription.IsFillWidth = true;
		pnlDescription.IsLineEnd = true;
		pnlDescription.Location = new Point(10, 10);
		pnlDescription.Name = "pnlDescription";
		pnlDescription.Padding = new Padding(10);
		pnlDescription.Size = new Size(700, 60);
		pnlDescription.TabIndex = 0;
		// 
		// lblDescription
		// 
		lblDescription.AutoSize = false;
		lblDescription.Dock = DockStyle.Fill;
		lblDescription.Location = new Point(10, 10);
		lblDescription.Name = "lblDescription";
		lblDescription.Size = new Size(680, 40);
		lblDescription.TabIndex = 0;
		lblDescription.Text = "Use these actions to work with license offline tokens";
		lblDescription.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// pnlActions
		// 
		pnlActions.BackColor = Color.FromArgb(235, 235, 235);
		pnlActions.Controls.Add(btnRequest);
		pnlActions.Controls.Add(lblRequestHint);
		pnlActions.Controls.Add(btnLoad);
		pnlActions.Controls.Add(lblLoadHint);
		pnlActions.DisplayStyle = UiFlowPanelStyle.Group;
		pnlActions.HorizontalSpacing = 10;
		pnlActions.IsAutoHeight = true;
		pnlActions.IsFillWidth = true;
		pnlActions.IsLineEnd = true;
		pnlActions.Location = new Point(10, 80);
		pnlActions.Name = "pnlActions";
		pnlActions.Padding = new Padding(10);
		pnlActions.Size = new Size(700, 120);
		pnlActions.TabIndex = 1;
		pnlActions.VerticalSpacing = 8;
		// 
		// btnRequest
		// 
		btnRequest.Location = new Point(10, 10);
		btnRequest.Name = "btnRequest";
		btnRequest.Size = new Size(180, 28);
		btnRequest.TabIndex = 0;
		btnRequest.Text = "Request Token";
		btnRequest.UseVisualStyleBackColor = true;
		btnRequest.Click += RequestClick;
		// 
		// lblRequestHint
		// 
		lblRequestHint.AutoSize = false;
		lblRequestHint.Location = new Point(200, 14);
		lblRequestHint.Name = "lblRequestHint";
		lblRequestHint.Size = new Size(490, 22);
		lblRequestHint.TabIndex = 1;
		lblRequestHint.Text = "Online request only";
		lblRequestHint.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// btnLoad
		// 
		btnLoad.Location = new Point(10, 46);
		btnLoad.Name = "btnLoad";
		btnLoad.Size = new Size(180, 28);
		btnLoad.TabIndex = 2;
		btnLoad.Text = "Load Token";
		btnLoad.UseVisualStyleBackColor = true;
		btnLoad.Click += LoadClick;
		// 
		// lblLoadHint
		// 
		lblLoadHint.AutoSize = false;
		lblLoadHint.Location = new Point(200, 50);
		lblLoadHint.Name = "lblLoadHint";
		lblLoadHint.Size = new Size(490, 22);
		lblLoadHint.TabIndex = 3;
		lblLoadHint.Text = "From offline file";
		lblLoadHint.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// pnlButtons
		// 
		pnlButtons.BackColor = SystemColors.Control;
		pnlButtons.Controls.Add(btnClose);
		pnlButtons.DefaultAlignment = UiFlowItemAlignment.End;
		pnlButtons.IsAutoHeight = true;
		pnlButtons.IsFillWidth = true;
		pnlButtons.Location = new Point(10, 210);
		pnlButtons.Name = "pnlButtons";
		pnlButtons.Padding = new Padding(10);
		pnlButtons.Size = new Size(700, 48);
		pnlButtons.TabIndex = 2;
		// 
		// btnClose
		// 
		btnClose.Location = new Point(606, 10);
		btnClose.Name = "btnClose";
		btnClose.Size = new Size(84, 28);
		btnClose.TabIndex = 0;
		btnClose.Text = "Close";
		btnClose.UseVisualStyleBackColor = true;
		btnClose.Click += CloseClick;
		// 
		// DlgOfflineToken
		// 
		AutoScaleDimensions = new SizeF(7f, 15f);
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.White;
		CancelButton = btnClose;
		ClientSize = new Size(720, 260);
		Controls.Add(pnlMain);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "DlgOfflineToken";
		StartPosition = FormStartPosition.CenterParent;
		Text = "Offline Token";
		pnlMain.ResumeLayout(false);
		pnlDescription.ResumeLayout(false);
		pnlActions.ResumeLayout(false);
		pnlButtons.ResumeLayout(false);
		ResumeLayout(false);
	}

	#endregion
}
