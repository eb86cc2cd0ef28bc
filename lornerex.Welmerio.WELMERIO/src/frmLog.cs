/*
 * Shows log rows in a filterable grid, limited by a date window and an optional user, and lets the
 * user narrow that window. The bbDBAppInfo constructor sets a 30-day default, loads rows through
 * DBLOAD, enters Look and opens the user column filter. Find switches to Search, which disables
 * the grid and enables the period group. OK reloads and returns to Look, while Cancel returns
 * without reloading. Every State assignment runs UpdateStates, and a Ctrl+Alt+Shift+F12 chord
 * offers to erase the log.
 */
namespace lornerex.Welmerio.WELMERIO;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Ctrls;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System.ComponentModel;
using System.Windows.Forms;
using static lornerex.Welmerio.Consts.TGL;




/// <summary>
/// Zobrazeni LOGu
/// </summary>
public class frmLog : Form
{

	#region Members

	public static bbVersionText ver00 = new(
		TGL._152_282, TGL._152_283);

	/// <summary>
	/// Set only by the bbDBAppInfo constructor; DBLOAD, the user picker and the erase chord all
	/// dereference it.
	/// </summary>
	private bbDBAppInfo _Info;
	/// <summary>
	/// Backing value for State; a new form starts at Look, the first enum member, until State is
	/// set.
	/// </summary>
	private EditState _State;

	#endregion


	#region Properties

	/// <summary>
	/// Ziska nebo nastavi editacni Stav
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public EditState State
	{
		set
		{
			_State = value;
			// Setting the state refreshes the toolbar and panels at once; there is no getter.
			UpdateStates();
		}
	}

	#endregion


	#region Constructors

	/// <summary>
	/// Vytvori novou instanci tridy
	/// </summary>
	/// <param name="lng">Jazyk</param>
	public frmLog(bbLng lng)
	{
		// ----------
		// Inicializace
		// ----------
		InitializeComponent();
		// Localizes with the application-wide bbApp.Lng; this constructor assigns no info, loads
		// no rows and never runs UpdateStates.
		bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
	}

	/// <summary>
	/// Vytvori novou instanci tridy
	/// </summary>
	/// <param name="Info">Info o aplikaci a databazi</param>
	public frmLog(bbDBAppInfo Info)
	{
		// ----------
		// Inicializace
		// ----------
		_Info = Info;
		// Must run before Localize and before the pickers are touched, because it creates every
		// control.
		InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

		// dpToDate holds the earlier bound (now minus 30 days, UTC) and dpFromDate the later one;
		// DBLOAD passes them to Load in that order.
		dpToDate.Value = DateTime.UtcNow.AddDays(-30);
		dpFromDate.Value = DateTime.UtcNow;

		// Rows are loaded before the state is set, so the grid already holds data when
		// UpdateStates enables it.
		DBLOAD(true);
		State = EditState.Look;
		// Opens the grid's filter editor on the user column straight away.
		tLog.BeginEditFilter(bLOG.STR_USER);
	}

	#endregion


	#region Methods

	public void DBLOAD(bool UpdateLayout)
	{

		// The commander is disposed once the rows are loaded.
		using (bbDBCommander i = _Info.Database.CreateCommander())
		{
			// Passes the earlier bound, the later bound and the chosen user ID to bbLOG.Load, then
			// fills the grid from the result.
			var l = bbLOG.Load(i, _Info, dpToDate.Value, dpFromDate.Value, refUser.DBValue);
			tLog.FromObjects(l);
			// The sort is reapplied after every load, so new rows always show by DT_DATE
			// descending.
			tLog.Header.SortBy(bLOG.DT_DATE, SortByCommand.Descend);
			tLog.PrepareRows();
		}
	}

	/// <summary>
	/// Aktualizuje Stav controlu
	/// </summary>
	public void UpdateStates()
	{
		// Look shows Save, Close and Find with the grid enabled; Search shows only OK and Cancel
		// and enables the period group instead.
		tsLogSave.Visible = _State == EditState.Look;
		tsLogClose.Visible = _State == EditState.Look;
		tsLogSep1.Visible = _State == EditState.Look;
		tsLogFind.Visible = _State == EditState.Look;

		tsLogFindOK.Visible = _State == EditState.Search;
		tsLogFindCancel.Visible = _State == EditState.Search;

		tLog.Enabled = _State == EditState.Look;
		grpPeriod.Enabled = _State == EditState.Search;
	}

	/// <summary>
	/// Setting DialogResult closes a form shown with ShowDialog and returns that value: OK here,
	/// Cancel from the Close button.
	/// </summary>
	private void tsLogSave_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.OK;
	}
	private void tsLogClose_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
	}

	/// <summary>
	/// Bound to the Cancel button; it leaves Search without reloading, so edited pickers keep their
	/// values while the grid keeps the old rows.
	/// </summary>
	private void tsLogFiltr_Click(object sender, EventArgs e)
	{
		State = EditState.Look;
	}

	private void refUser_RefButtonClick(object sender, EventArgs e)
	{
		// The picker is opened with this form as its owner.
		var u = FRM.GetUzivatel(_Info, this);
		// A null result keeps the previously chosen user.
		if (u is not null)
		{
			refUser.DBValue = u.ID_UZIVATEL;
			refUser.Text = u.STR_UZIVATEL;
		}
	}
	private void tsLogFind_Click(object sender, EventArgs e)
	{
		State = EditState.Search;
	}

	/// <summary>
	/// Bound to the OK button; it reloads with the current criteria, then Look disables the period
	/// group again.
	/// </summary>
	private void tsLogFindExec_Click(object sender, EventArgs e)
	{
		DBLOAD(false);
		State = EditState.Look;
	}
	private void tsLogClearPeriod_Click(object sender, EventArgs e)
	{
		// Zero matches the designer default of refUser.
		refUser.DBValue = 0;
		refUser.Text = LNG._153_880;
	}


	#endregion



	#region Events

	private void tLog_OnAcceptFilter()
	{ }


	private void frmLog_KeyDown(object sender, KeyEventArgs e)
	{
		// KeyPreview is set, so the form sees this chord even while a child control has focus.
		if (e.Alt && e.Control && e.Shift && e.KeyCode == Keys.F12)
		{
			// Only a Yes answer erases the log through bbLOG.Erase.
			if (TG_MESSAGE.Show(LNG._153_114, LNG._153_103, LNG._6_48, LNG._5_48, null) == TG_MESSAGE.TG_MESSAGE_RESULT.Yes)
				bbLOG.Erase(_Info);
			// The grid reloads whether or not the erase was confirmed.
			DBLOAD(true);

		}
	}
	#endregion

	#region UI
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the toolbar, and a tab page with the four-column grid above the bottom-docked period
	/// group. The date column shows values in local time. KeyPreview is set here and every handler
	/// is hooked up here.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(frmLog));
		TreeListHeaderColumn treeListHeaderColumn1 = new TreeListHeaderColumn();
		TreeListHeaderColumn treeListHeaderColumn2 = new TreeListHeaderColumn();
		TreeListHeaderColumn treeListHeaderColumn3 = new TreeListHeaderColumn();
		TreeListHeaderColumn treeListHeaderColumn4 = new TreeListHeaderColumn();
		tsLog = new ToolStrip();
		tsLogSave = new ToolStripButton();
		tsLogClose = new ToolStripButton();
		tsLogSep1 = new ToolStripSeparator();
		tsLogFind = new ToolStripButton();
		tsLogFindOK = new ToolStripButton();
		tsLogFindCancel = new ToolStripButton();
		tcData = new TabControl();
		tpLOG = new TabPage();
		tLog = new TreeList();
		grpPeriod = new GroupBox();
		refUser = new lornerex.Libs.DB.Ctrls.bbDBRefBox();
		dpFromDate = new DateTimePicker();
		dpToDate = new DateTimePicker();
		lbFROMDATE = new Label();
		lbFROM = new Label();
		lbTO = new Label();
		sp11 = new System.Windows.Forms.Panel();
		saveFileDialog1 = new SaveFileDialog();
		tsLog.SuspendLayout();
		tcData.SuspendLayout();
		tpLOG.SuspendLayout();
		grpPeriod.SuspendLayout();
		sp11.SuspendLayout();
		SuspendLayout();
		// 
		// tsLog
		// 
		tsLog.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
		tsLog.Items.AddRange(new ToolStripItem[]
		{
			tsLogSave, tsLogClose, tsLogSep1, tsLogFind, tsLogFindOK, tsLogFindCancel
		});
		tsLog.Location = new System.Drawing.Point(10, 10);
		tsLog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		tsLog.Name = "tsLog";
		tsLog.Size = new System.Drawing.Size(844, 31);
		tsLog.TabIndex = 0;
		tsLog.Text = "tsLog";
		// 
		// tsLogSave
		// 
		tsLogSave.AutoToolTip = false;
		tsLogSave.Image = (System.Drawing.Image)resources.GetObject("tsLogSave.Image");
		tsLogSave.ImageTransparentColor = System.Drawing.Color.Magenta;
		tsLogSave.Name = "tsLogSave";
		tsLogSave.Size = new System.Drawing.Size(90, 28);
		tsLogSave.Text = "Vrátit se";
		tsLogSave.Click += new EventHandler(tsLogSave_Click);
		// 
		// tsLogClose
		// 
		tsLogClose.AutoToolTip = false;
		tsLogClose.Image = (System.Drawing.Image)resources.GetObject("tsLogClose.Image");
		tsLogClose.ImageTransparentColor = System.Drawing.Color.Magenta;
		tsLogClose.Name = "tsLogClose";
		tsLogClose.Size = new System.Drawing.Size(61, 28);
		tsLogClose.Text = "Zavřít";
		tsLogClose.Click += new EventHandler(tsLogClose_Click);
		// 
		// tsLogSep1
		// 
		tsLogSep1.Name = "tsLogSep1";
		tsLogSep1.Size = new System.Drawing.Size(6, 31);
		// 
		// tsLogFind
		// 
		tsLogFind.AutoToolTip = false;
		tsLogFind.Image = (System.Drawing.Image)resources.GetObject("tsLogFind.Image");
		tsLogFind.ImageTransparentColor = System.Drawing.Color.Magenta;
		tsLogFind.Name = "tsLogFind";
		tsLogFind.Size = new System.Drawing.Size(76, 28);
		tsLogFind.Text = "Hledat";
		tsLogFind.Click += new EventHandler(tsLogFind_Click);
		// 
		// tsLogFindOK
		// 
		tsLogFindOK.AutoToolTip = false;
		tsLogFindOK.Image = (System.Drawing.Image)resources.GetObject("tsLogFindOK.Image");
		tsLogFindOK.ImageTransparentColor = System.Drawing.Color.Magenta;
		tsLogFindOK.Name = "tsLogFindOK";
		tsLogFindOK.Size = new System.Drawing.Size(121, 28);
		tsLogFindOK.Text = "Provést hledání";
		tsLogFindOK.Click += new EventHandler(tsLogFindExec_Click);
		// 
		// tsLogFindCancel
		// 
		tsLogFindCancel.AutoToolTip = false;
		tsLogFindCancel.Image = (System.Drawing.Image)resources.GetObject("tsLogFindCancel.Image");
		tsLogFindCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
		tsLogFindCancel.Name = "tsLogFindCancel";
		tsLogFindCancel.Size = new System.Drawing.Size(57, 28);
		tsLogFindCancel.Text = "Zrušit";
		tsLogFindCancel.Click += new EventHandler(tsLogFiltr_Click);
		// 
		// tcData
		// 
		tcData.Controls.Add(tpLOG);
		tcData.Dock = DockStyle.Fill;
		tcData.Location = new System.Drawing.Point(3, 4);
		tcData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		tcData.Name = "tcData";
		tcData.SelectedIndex = 0;
		tcData.Size = new System.Drawing.Size(838, 529);
		tcData.TabIndex = 10;
		// 
		// tpLOG
		// 
		tpLOG.Controls.Add(tLog);
		tpLOG.Controls.Add(grpPeriod);
		tpLOG.Location = new System.Drawing.Point(4, 22);
		tpLOG.Name = "tpLOG";
		tpLOG.Padding = new System.Windows.Forms.Padding(3);
		tpLOG.Size = new System.Drawing.Size(830, 503);
		tpLOG.TabIndex = 0;
		tpLOG.Text = "LOG";
		tpLOG.UseVisualStyleBackColor = true;
		// 
		// tLog
		// 
		tLog.BackColor = System.Drawing.SystemColors.Window;
		treeListHeaderColumn1.Ascending = false;
		treeListHeaderColumn1.Autosize = false;
		treeListHeaderColumn1.DateTimeToLocalTime = true;
		treeListHeaderColumn1.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
		treeListHeaderColumn1.FilterStyle = "Contain";
		treeListHeaderColumn1.Fixed = false;
		treeListHeaderColumn1.Group = false;
		treeListHeaderColumn1.GroupDisableClose = false;
		treeListHeaderColumn1.GroupValueColor = System.Drawing.SystemColors.ControlText;
		treeListHeaderColumn1.GUID = "ee24a8ea-569a-4c52-9d15-7234102c76ec";
		treeListHeaderColumn1.ImageClosedGroup = null;
		treeListHeaderColumn1.ImageOpenedGroup = null;
		treeListHeaderColumn1.NoClip = false;
		treeListHeaderColumn1.PropName = "DT_DATE";
		treeListHeaderColumn1.Text = "Datum";
		treeListHeaderColumn1.TextColor = System.Drawing.SystemColors.ControlText;
		treeListHeaderColumn1.ValueFormatString = "yyyy-MM-dd HH:mm:ss";
		treeListHeaderColumn1.ValueImages = null;
		treeListHeaderColumn1.Visible = true;
		treeListHeaderColumn1.Width = 112;
		treeListHeaderColumn2.Ascending = true;
		treeListHeaderColumn2.Autosize = false;
		treeListHeaderColumn2.DateTimeToLocalTime = false;
		treeListHeaderColumn2.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
		treeListHeaderColumn2.FilterStyle = "Contain";
		treeListHeaderColumn2.Fixed = false;
		treeListHeaderColumn2.Group = false;
		treeListHeaderColumn2.GroupDisableClose = false;
		treeListHeaderColumn2.GroupValueColor = System.Drawing.SystemColors.ControlText;
		treeListHeaderColumn2.GUID = "063924bf-e39f-4d77-bc15-6d2c92bccfbc";
		treeListHeaderColumn2.ImageClosedGroup = null;
		treeListHeaderColumn2.ImageOpenedGroup = null;
		treeListHeaderColumn2.NoClip = false;
		treeListHeaderColumn2.PropName = "STR_USER";
		treeListHeaderColumn2.Text = "Uživatel";
		treeListHeaderColumn2.TextColor = System.Drawing.SystemColors.ControlText;
		treeListHeaderColumn2.ValueImages = null;
		treeListHeaderColumn2.Visible = true;
		treeListHeaderColumn2.Width = 128;
		treeListHeaderColumn3.Ascending = true;
		treeListHeaderColumn3.Autosize = false;
		treeListHeaderColumn3.DateTimeToLocalTime = false;
		treeListHeaderColumn3.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
		treeListHeaderColumn3.FilterStyle = "Contain";
		treeListHeaderColumn3.Fixed = false;
		treeListHeaderColumn3.Group = false;
		treeListHeaderColumn3.GroupDisableClose = false;
		treeListHeaderColumn3.GroupValueColor = System.Drawing.SystemColors.ControlText;
		treeListHeaderColumn3.GUID = "5fbfce02-6e36-4e81-9682-1449d0e9ff0d";
		treeListHeaderColumn3.ImageClosedGroup = null;
		treeListHeaderColumn3.ImageOpenedGroup = null;
		treeListHeaderColumn3.NoClip = false;
		treeListHeaderColumn3.PropName = "STR_TEXT";
		treeListHeaderColumn3.Text = "Text";
		treeListHeaderColumn3.TextColor = System.Drawing.SystemColors.ControlText;
		treeListHeaderColumn3.ValueImages = null;
		treeListHeaderColumn3.Visible = true;
		treeListHeaderColumn3.Width = 256;
		treeListHeaderColumn4.Ascending = true;
		treeListHeaderColumn4.Autosize = true;
		treeListHeaderColumn4.DateTimeToLocalTime = false;
		treeListHeaderColumn4.FilterColor = System.Drawing.Color.SkyBlue;
		treeListHeaderColumn4.FilterStyle = "Contain";
		treeListHeaderColumn4.Fixed = false;
		treeListHeaderColumn4.Group = false;
		treeListHeaderColumn4.GroupDisableClose = false;
		treeListHeaderColumn4.GroupValueColor = System.Drawing.SystemColors.ControlText;
		treeListHeaderColumn4.GUID = "19c48a92-2240-45ed-a320-8c5df27ae54c";
		treeListHeaderColumn4.ImageClosedGroup = null;
		treeListHeaderColumn4.ImageOpenedGroup = null;
		treeListHeaderColumn4.NoClip = false;
		treeListHeaderColumn4.PropName = "INT_HD";
		treeListHeaderColumn4.Text = "HD";
		treeListHeaderColumn4.TextColor = System.Drawing.SystemColors.ControlText;
		treeListHeaderColumn4.ValueImages = null;
		treeListHeaderColumn4.Visible = true;
		treeListHeaderColumn4.Width = 64;
		tLog.Columns = new TreeListHeaderColumn[]
		{
			treeListHeaderColumn1, treeListHeaderColumn2, treeListHeaderColumn3, treeListHeaderColumn4
		};
		tLog.DataRowStyles = null;
		tLog.Dock = DockStyle.Fill;
		tLog.DynamicFilter = true;
		tLog.FontStyles = null;
		tLog.Location = new System.Drawing.Point(3, 3);
		tLog.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
		tLog.Name = "tLog";
		tLog.RowHeight = 16;
		tLog.SelectedIndex = 0;
		tLog.Size = new System.Drawing.Size(824, 426);
		tLog.TabIndex = 1;
		tLog.UseFilter = true;
		tLog.OnAcceptFilter += new TreeList.TreeListOnAcceptFilter(tLog_OnAcceptFilter);
		// 
		// grpPeriod
		// 
		grpPeriod.BackColor = System.Drawing.Color.Transparent;
		grpPeriod.Controls.Add(refUser);
		grpPeriod.Controls.Add(dpFromDate);
		grpPeriod.Controls.Add(dpToDate);
		grpPeriod.Controls.Add(lbFROMDATE);
		grpPeriod.Controls.Add(lbFROM);
		grpPeriod.Controls.Add(lbTO);
		grpPeriod.Dock = DockStyle.Bottom;
		grpPeriod.ForeColor = System.Drawing.SystemColors.Highlight;
		grpPeriod.Location = new System.Drawing.Point(3, 429);
		grpPeriod.Name = "grpPeriod";
		grpPeriod.Size = new System.Drawing.Size(824, 71);
		grpPeriod.TabIndex = 0;
		grpPeriod.TabStop = false;
		grpPeriod.Text = "Období";
		// 
		// refUser
		// 
		refUser.DBValue = 0L;
		refUser.EnabledClear = true;
		refUser.EnabledReference = true;
		refUser.Location = new System.Drawing.Point(308, 33);
		refUser.Name = "refUser";
		refUser.ReadOnly = true;
		refUser.Size = new System.Drawing.Size(219, 20);
		refUser.TabIndex = 3;
		refUser.RefButtonClick += new EventHandler(refUser_RefButtonClick);
		// 
		// dpFromDate
		// 
		dpFromDate.CustomFormat = "dd.MM.yyyy HH:mm:ss";
		dpFromDate.Format = DateTimePickerFormat.Custom;
		dpFromDate.Location = new System.Drawing.Point(158, 33);
		dpFromDate.Name = "dpFromDate";
		dpFromDate.Size = new System.Drawing.Size(145, 20);
		dpFromDate.TabIndex = 2;
		// 
		// dpToDate
		// 
		dpToDate.CustomFormat = "dd.MM.yyyy HH:mm:ss";
		dpToDate.Format = DateTimePickerFormat.Custom;
		dpToDate.Location = new System.Drawing.Point(8, 33);
		dpToDate.Name = "dpToDate";
		dpToDate.Size = new System.Drawing.Size(145, 20);
		dpToDate.TabIndex = 2;
		// 
		// lbFROMDATE
		// 
		lbFROMDATE.AutoSize = true;
		lbFROMDATE.ForeColor = System.Drawing.SystemColors.WindowText;
		lbFROMDATE.Location = new System.Drawing.Point(305, 17);
		lbFROMDATE.Name = "lbFROMDATE";
		lbFROMDATE.Size = new System.Drawing.Size(43, 13);
		lbFROMDATE.TabIndex = 1;
		lbFROMDATE.Text = "Uživatel";
		// 
		// lbFROM
		// 
		lbFROM.AutoSize = true;
		lbFROM.ForeColor = System.Drawing.SystemColors.WindowText;
		lbFROM.Location = new System.Drawing.Point(155, 17);
		lbFROM.Name = "lbFROM";
		lbFROM.Size = new System.Drawing.Size(39, 13);
		lbFROM.TabIndex = 1;
		lbFROM.Text = "Datum";
		// 
		// lbTO
		// 
		lbTO.AutoSize = true;
		lbTO.ForeColor = System.Drawing.SystemColors.WindowText;
		lbTO.Location = new System.Drawing.Point(5, 17);
		lbTO.Name = "lbTO";
		lbTO.Size = new System.Drawing.Size(39, 13);
		lbTO.TabIndex = 0;
		lbTO.Text = "Datum";
		// 
		// sp11
		// 
		sp11.Controls.Add(tcData);
		sp11.Dock = DockStyle.Fill;
		sp11.Location = new System.Drawing.Point(10, 41);
		sp11.Name = "sp11";
		sp11.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
		sp11.Size = new System.Drawing.Size(844, 537);
		sp11.TabIndex = 13;
		// 
		// frmLog
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = System.Drawing.SystemColors.Window;
		ClientSize = new System.Drawing.Size(864, 588);
		Controls.Add(sp11);
		Controls.Add(tsLog);
		Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
		Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
		KeyPreview = true;
		Name = "frmLog";
		Padding = new System.Windows.Forms.Padding(10);
		ShowInTaskbar = false;
		Text = "Lokální uloţiště";
		KeyDown += new KeyEventHandler(frmLog_KeyDown);
		tsLog.ResumeLayout(false);
		tsLog.PerformLayout();
		tcData.ResumeLayout(false);
		tpLOG.ResumeLayout(false);
		grpPeriod.ResumeLayout(false);
		grpPeriod.PerformLayout();
		sp11.ResumeLayout(false);
		ResumeLayout(false);
		PerformLayout();
	}




	/// <summary>
	/// Look browses the grid; Search edits the period and user criteria.
	/// </summary>
	public enum EditState { Look, Search }; // Editacni Stav
	private IContainer components;
	private ToolStrip tsLog;
	private ToolStripButton tsLogSave;
	private ToolStripButton tsLogClose;
	private ToolStripSeparator tsLogSep1;
	private ToolStripButton tsLogFind;
	private ToolStripButton tsLogFindOK;
	private ToolStripButton tsLogFindCancel;
	private TabControl tcData;
	private TabPage tpLOG;
	private TreeList tLog;
	private GroupBox grpPeriod;
	private lornerex.Libs.DB.Ctrls.bbDBRefBox refUser;
	private DateTimePicker dpFromDate;
	private DateTimePicker dpToDate;
	private Label lbFROMDATE;
	private Label lbFROM;
	private Label lbTO;
	private System.Windows.Forms.Panel sp11;
	private SaveFileDialog saveFileDialog1;

	#endregion
}
