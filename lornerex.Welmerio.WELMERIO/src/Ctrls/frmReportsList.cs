/*
 * Two WinForms user controls: a report launcher and an import-source editor. frmReportsList asks
 * milaBexReportsManager for grouped reports and fills fastIIPanel1 with group captions and icon
 * buttons. A button click raises OnReportClick, then lets subscribers adjust the parameters
 * through OnUpdateReportParams before the report is shown. Initialize must run first, because it
 * stores the bbDBAppInfo that every later manager call receives. wdImports lists the bbImportItem
 * entries from bbgServices.Imports, edits them through frmImportItem dialogs, and connects its log
 * view to the import progress source.
 */
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Reports;

namespace lornerex.Welmerio.WELMERIO.Ctrls
{
	using lornerex.App;
	using lornerex.Libs.FastII;
	using lornerex.Welmerio.Services;
	using lornerex.Welmerio.Services.Import;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;


	public partial class frmReportsList :
		System.Windows.Forms.UserControl,
		IbbLocalizeAction
	{
		/// <summary>
		/// Raised with the Tag of the clicked button, which holds the report ID, before any report
		/// is shown and whatever ShowReportOnClick is set to.
		/// </summary>
		public delegate void ReportClick(string reportID);
		public event ReportClick OnReportClick;
		/// <summary>
		/// Subscribers receive the freshly built parameters and may change them in place before
		/// ShowReport uses them.
		/// </summary>
		public delegate void UpdateReportParamsDelegate(milaBexReportParams prms);
		public event UpdateReportParamsDelegate OnUpdateReportParams;

		/// <summary>
		/// Stays null until Initialize runs, and is passed to every milaBexReportsManager call.
		/// </summary>
		bbDBAppInfo appInfo;
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowReportOnClick { get; set; } = true;

        /// <summary>
        /// Changing this rebuilds the panel at once, so group captions appear or disappear without
        /// another call.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowGroups
		{
			get;
			set
			{
				field = value;
				UpdateReports();
			}
		} = true;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ConfigString { get; set; } = Initializer.ls009;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AutoSaveConfig { get; set; } = true;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool EnableConfigure { get => linkLabel2.Enabled; set => linkLabel2.Enabled = value; }

		public frmReportsList(bbLng lng)
        {
            InitializeComponent();
			bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }
        public frmReportsList()
        {
            InitializeComponent();
			bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

		[System.ComponentModel.DefaultValue("DEMO")]
		[Category("Behavior")]
		public string ReportsGroupName
		{
			get
			{
				return reportsGroupName;
			}
			set
			{
				this.reportsGroupName = value;
			}
		}

		string reportsGroupName = Initializer.ls013;

		public void AddGroup(milaBexReportGroup group)
		{
			var ui = new ctrlFastIIGroup();
			ui.Caption.Caption = group.GroupName;
			ui.Caption.Used = true;
			ui.Parent = this.fastIIPanel1;
			this.fastIIPanel1.Controls.Add(ui);
		}

		/// <summary>
		/// The button's Tag carries the report ID that reportButton_Click reads back.
		/// </summary>
		public void AddReport(milaBexReportInfo rep)
		{
			FastIIIconButton ui = new FastIIIconButton();
			ui.Caption = rep.ReportName;
			ui.Tag = rep.ReportID;
			ui.TextLines = 2;
			ui.TextWidth = 128;
			ui.IconWidth = 24;
			ui.IconHeight = 24;
			ui.ImageStyle = FastIIIconButton.ButtonStyle.ImageLeft;
			ui.Parent = this.fastIIPanel1;
			ui.BorderWidth = 4;
			ui.Image = rep.ReportIcon;
			ui.Click += reportButton_Click;
			this.fastIIPanel1.Controls.Add(ui);
		}

		/// <summary>
		/// Only FastIIIconButton senders are handled, since only AddReport attaches this handler.
		/// </summary>
		private void reportButton_Click(object sender, EventArgs e)
		{
			if (sender is FastIIIconButton)
			{
				var id = (sender as FastIIIconButton).Tag as string;
				if (this.OnReportClick != null)
				{
					this.OnReportClick(id);
				}

				if (this.ShowReportOnClick)
				{
					try
					{
						// Parameters are built from the stored appInfo, and any exception from
						// building, the event or ShowReport is shown in a message box instead of
						// being thrown.
						var reportParams = new milaBexReportParams(this.appInfo);
						if (this.OnUpdateReportParams != null)
						{
							this.OnUpdateReportParams(reportParams);
						}

						milaBexReportsManager.ShowReport(this.appInfo, id, reportParams);
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show(ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the panel from scratch; an exception from GetGroupedReports propagates after
		/// layout is resumed.
		/// </summary>
		public void UpdateReports()
		{
			try
			{
				this.fastIIPanel1.SuspendLayout();
				// The controls are copied into a list first, because the loop must not dispose
				// them while enumerating the live Controls collection.
				var oldControls = new System.Collections.Generic.List<Control>();
				foreach (var ctrl in this.fastIIPanel1.Controls)
				{
					oldControls.Add(ctrl as Control);
				}

				this.fastIIPanel1.Controls.Clear();
				foreach (var ctrl in oldControls)
				{
					(ctrl as IDisposable).Dispose();
				}

				// Reports come back in groups; when ShowGroups is false, only the buttons are
				// added, flattened in group order.
				var ok = milaBexReportsManager.GetGroupedReports(this.appInfo, this.ReportsGroupName, false, this.ConfigString);
				foreach (var group in ok.Groups)
				{
					if (this.ShowGroups)
					{
						this.AddGroup(group);
					}

					foreach (var rep in group.Reports)
					{
						this.AddReport(rep);
					}
				}
			}
			finally
			{
				// The finally block resumes layout even when loading fails, so the panel is never
				// left suspended.
				this.fastIIPanel1.ResumeLayout();
			}


		}

		/// <summary>
		/// When AutoSaveConfig is set, the stored configuration overrides ConfigString. The key is
		/// "RPT." plus the group name, so a group named DEMO reads the key RPT.DEMO.
		/// </summary>
		public void Initialize(bbDBAppInfo info)
		{
			this.appInfo = info;
			if (AutoSaveConfig)
			{
				ConfigString = REPParams.GetParam("RPT." + ReportsGroupName);
			}

			UpdateReports();
		}

		private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// A property cannot be passed by ref, so the value goes through a local and is written
			// back after the manager edits it.
			var sConfigString = ConfigString;
			milaBexReportsManager.ConfigureReports(this.appInfo, this.ReportsGroupName, ref sConfigString);
			ConfigString = sConfigString;
			if (AutoSaveConfig)
			{
				// Saved under the same key that Initialize reads, so the choice survives the next
				// Initialize.
				REPParams.SetParam("RPT." + ReportsGroupName, sConfigString);
			}

			UpdateReports();
		}

		/// <summary>
		/// Rebuilding refills the group captions and report names from the manager after a language
		/// change.
		/// </summary>
		public void Localize() => UpdateReports();
	}

	public partial class wdImports :
		System.Windows.Forms.UserControl
	{
		public static bbVersionText v001 = new bbVersionText("1.00.00.10905", "Основной вид");
		public static bbVersionText v002 = new bbVersionText("1.00.00.50916", "Локализация");
		public static bbL strName = new bbL("Название", Initializer.ls009);
		public static bbL strInterval = new bbL("Интервал", Initializer.ls009);
		public static bbL strPath = new bbL("Папка", Initializer.ls009);
		public static bbL strSftpServer = new bbL("Сервер SFTP", Initializer.ls009);
		
		public static bbL strError = new bbL("Ошибка", Initializer.ls009);

		public wdImports(bbLng lng)
		{
			InitializeComponent();
			bbLocalizationWinForms.Localize(bbApp.Lng, this);
			Initializer_BeforeReload();
		}
		public wdImports()
		{
			InitializeComponent();
			bbLocalizationWinForms.Localize(bbApp.Lng, this);
			Initializer_BeforeReload();
		}

		/// <summary>
		/// Defines the grid columns once per instance: name and SFTP server at 120 wide, interval
		/// at 80, and the path filling the rest. The interval column is bound by name, not by a
		/// lambda.
		/// </summary>
		void Initializer_BeforeReload()
		{
			var header = this.wdTableViewIMP1.DataSource.Header;

			header.AddColumn((bbImportItem x) => x.Name).WithCaption(strName).WithWidth(120);
			header.AddColumn(Initializer.ls012, typeof(bbImportItem)).WithCaption(strInterval).WithWidth(80);
			header.AddColumn((bbImportItem x) => x.ImportPath).WithCaption(strPath).WithFillWidth(true);
			header.AddColumn((bbImportItem x) => x.SftpServer).WithCaption(strSftpServer).WithWidth(120);
			this.wdTableViewIMP1.SelectionChanged += wdTableViewIMP1_SelectionChanged;
		}

		public void Initialize()
		{

			RefreshData();

			// The log view is connected to the import progress source only after the first data
			// load.
			this.mcLogView1.Filter.SetSource(bbgServices.Imports.Progress);
		}


		/// <summary>
		/// Edit and delete need a selected row, so both buttons are enabled only while SelectedItem
		/// is non-null.
		/// </summary>
		public void UpdateStates()
		{
			this.btnUpdate.Enabled = this.SelectedItem != null;
			this.btnDelete.Enabled = this.SelectedItem != null;
		}


		/// <summary>
		/// Обновляет список источников данных, после обновление пересоздают список таблиц
		/// </summary>
		public void RefreshData()
		{

			var imports = bbgServices.Imports.GetImports_ths();
			
			this.wdTableViewIMP1.DataSource.Load(imports);
			this.wdTableViewIMP1.RefreshData();
		}

		public bbImportItem SelectedItem => this.wdTableViewIMP1.DataSource.SelectedData as bbImportItem;


		private void wdTableViewIMP1_SelectionChanged(object sender, EventArgs e) => UpdateStates();

		/// <summary>
		/// A new item is saved only when the dialog returns OK; the using block disposes the dialog
		/// either way, and errors appear in a message dialog.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			try
			{
				var item = new bbImportItem();
				using (var fm = new frmImportItem(item))
				{
					if (fm.ShowDialog(this) == DialogResult.OK)
					{
						bbgServices.Imports.ImportSave(item);
						RefreshData();
					}
				}
			}
			catch (Exception ex)
			{
				Forms.TG_MESSAGE.Show(strError, ex.Message, bbs.Dlg.Ok, null);
			}
		}

		/// <summary>
		/// The dialog works on the selected object itself, and it is saved only when the dialog
		/// returns OK.
		/// </summary>
		private void btnUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.SelectedItem == null) { return; }
				using (var fm = new frmImportItem(this.SelectedItem))
				{
					if (fm.ShowDialog(this) == DialogResult.OK)
					{
						bbgServices.Imports.ImportSave(this.SelectedItem);
						RefreshData();
					}
				}
			}
			catch (Exception ex)
			{
				Forms.TG_MESSAGE.Show(strError, ex.Message, bbs.Dlg.Ok, null);
			}
		}

		/// <summary>
		/// Deletion is by GUID and happens at once, and the list is reloaded so the removed row
		/// disappears.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.SelectedItem != null)
				{
					bbgServices.Imports.ImportDelete(this.SelectedItem.GUID);
					RefreshData();
				}
			}
			catch (Exception ex)
			{
				Forms.TG_MESSAGE.Show(strError, ex.Message, bbs.Dlg.Ok, null);
			}
		}

		private void wdTableViewIMP1_RowDoubleClick(int index, FastTreeGridRow row) => UpdateStates();

		private void btnRefresh_Click(object sender, EventArgs e) => RefreshData();

		private void btnRefresh2_Click(object sender, EventArgs e) => RefreshData();

		/// <summary>
		/// Passes the selected item's GUID to the import service through ManualRequestGUID; nothing
		/// happens when no row is selected.
		/// </summary>
		private void btnImportStart_Click(object sender, EventArgs e)
		{
			if (this.SelectedItem != null)
			{
				bbgServices.Imports.ManualRequestGUID = SelectedItem.GUID;
			}
		}
	}
}
