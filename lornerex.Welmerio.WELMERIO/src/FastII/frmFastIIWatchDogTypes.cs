/*
 * Shows the current user's watchdog types in a read-only grid and lets each one be enabled,
 * disabled or configured. The grid calls back into the form through events to load rows and to
 * create, insert, update and delete objects. Each handler opens its own database commander from
 * the info field. Selecting a row decides whether the enable or the disable button is shown. Those
 * buttons, and a click on the active column, change the selected type in the database and then
 * reload the grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using lornerex.DBII;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Objects;
using lornerex.App;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.WELMERIO.FastII
{
	public class frmFastIIWatchDogTypes : Form
	{
		#region Public constructors

		/// <summary>
		/// Default constructor inizialite the form obkject
		/// </summary>
		public frmFastIIWatchDogTypes(bbLng lng)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Localization takes the application-wide language from bbApp.Lng.
			bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
		}

		/// <summary>
		/// Default constructor inizialite the form obkject
		/// </summary>
		public frmFastIIWatchDogTypes(bbDBAppInfo info)
		{
			//
			// Required for Windows Form Designer support
			
			this.info = info;
			bbWD_TYPE.InitializeTypes(info);
			//
			InitializeComponent();
			bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
			// Initialize runs only after info is assigned and InitializeComponent has wired the
			// grid's events, because those callbacks read info to reach the database and the
			// current user.
			fdgTypes.State = FastIIDatagrid.FormWinState.Look;
			fdgTypes.Initialize();
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Return currently selected watch dog type
		/// </summary>
		public bbWD_TYPE WDType
		{ get
			{
				// Null when nothing is selected or the selected object is not a bbWD_TYPE.
				if (fdgTypes.SelectedObject == null)
					return null;
				else
					return fdgTypes.SelectedObject as bbWD_TYPE;
			}
		}
		/// <summary>
		/// Supplies the database and the current user to every handler below, so it must be set
		/// before the grid loads or saves anything.
		/// </summary>
		public bbDBAppInfo info;
		#endregion

		#region private methodts

		private void fdgTypes_OnLoadData(out object[] loadData)
		{
			// The commander lives only for this call and is disposed when the using block ends,
			// even if Load throws.
			using (bbDBCommander e = info.Database.CreateCommander())
			{
				// Only the current user's watchdog types are listed.
				loadData = bbWD_TYPE.Load(e, info.Uzivatel.ID_UZIVATEL);
			}
		}

		private void fdgTypes_OnInsertNewObject(object data)
		{
			using (bbDBCommander e = info.Database.CreateCommander())
			{
				e.Insert(data, bbDBUpdateMode.MarkDatChange);
			}
		}

		private void fdgTypes_OnCreateNewObject(out object newObject)
		{
			var data = new bbWD_TYPE();
			// New types belong to the current user; loading filters by the same ID, so the row
			// appears after a reload.
			data.ID_UZIVATEL = info.Uzivatel.ID_UZIVATEL;
			newObject = data;
		}

		private void fdgTypes_OnDeleteObject(object deleteObject)
		{
			using (bbDBCommander e = info.Database.CreateCommander())
			{
				e.DeleteCascade(deleteObject);
			}
		}


		private void fdgTypes_OnUpdateObject(object updateObject)
		{
			using (bbDBCommander e = info.Database.CreateCommander())
			{
				e.Update(updateObject, true, bbDBUpdateMode.MarkDatChange);
			}
		}

		private void fdgTypes_OnActionInvoked(object sender, string name, object param)
		{
			// Grid actions the form does not handle itself go to the shared handler, together with
			// this form's info.
			FRM_FastII.CommonAction(info, sender, name, param);
		}

		private void cmdConfigure_Click(object sender, EventArgs e)
		{
			if (WDType == null)
				return;

			// The text is copied into a local variable because a property cannot be passed by ref.
			string config = WDType.CONFIG;

			// Configure may change config through the ref argument; the new text is stored and
			// saved only when it returns true, so a cancelled dialog leaves CONFIG and the
			// database untouched.
			if (WDType.WDObject.Configure(ref config))
			{
				using (bbDBCommander db = info.Database.CreateCommander())
				{
					WDType.CONFIG = config;
					WDType.Update(db);
				}
			}
		}
		private void fdgTypes_OnSelectRow(int index, FastTreeGridRow dataRow)
		{
			// Rows holding any other object leave both buttons as they were.
			var wdType = dataRow.DataObject as bbWD_TYPE;

			if (wdType == null)
				return;

			// Exactly one of the two buttons is shown, the one that flips the row's current state.
			cmdEnable.Visible	= !wdType.Enabled;
			cmdDisable.Visible	= wdType.Enabled;

		}
		#endregion

		private void cmdEnable_Click(object sender, EventArgs e)
		{
			if (WDType == null)
				return;

			using (bbDBCommander db = info.Database.CreateCommander())
			{
				// The commander is disposed before the refresh, so the reload does not overlap
				// this write.
				WDType.Enable(db);
			}
			// The grid is reloaded so the active column and the button visibility follow the new
			// state.
			fdgTypes.RefreshData(false);
		}

		private void cmdDisable_Click(object sender, EventArgs e)
		{
			if (WDType == null)
				return;

			using (bbDBCommander db = info.Database.CreateCommander())
			{
				WDType.Disable(db);
			}
			fdgTypes.RefreshData(false);

		}
		private void fdgTypes_OnClickRowColumn(FastTreeListHeaderColumn column)
		{
			if (WDType == null)
				return;
			// A click on the active column toggles the selected type by reusing the button
			// handlers, which ignore their sender and event arguments, so null is passed for both.
			if (column.DataConnection.PropertyName == ToolTips.Active_PropertyName_0723)
			{
				if (WDType.Enabled)
					cmdDisable_Click(null, null);
				else
					cmdEnable_Click(null, null);
			}
		}

		#region Windows Form Designer generated code

		private IContainer components;
		private FastIIDatagrid fdgTypes;
		private FastIICollapsePanel grpBasic;
		private ctrlFastIICombo cboType;
		private ctrlFastIIBool chkEnabled;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton cmdConfigure;
		private ToolStripButton cmdEnable;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton cmdDisable;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds only designer-created items; the grid and buttons are released
			// through the form's control collection by base.Dispose.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the grid with two columns bound to bbWD_TYPE, the active flag and NAME, with the
		/// edit panel hidden. It also subscribes every handler above; if one of these subscriptions
		/// is removed, the grid stops calling that handler.
		/// </summary>
		private void InitializeComponent()
		{
			FastTreeListHeaderColumn colActive = new FastTreeListHeaderColumn();
			FastTreeListHeaderColumn colName = new FastTreeListHeaderColumn();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFastIIWatchDogTypes));
			this.fdgTypes = new FastIIDatagrid();
			this.grpBasic = new FastIICollapsePanel();
			this.cboType = new ctrlFastIICombo();
			this.chkEnabled = new ctrlFastIIBool();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.cmdEnable = new ToolStripButton();
			this.cmdDisable = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.cmdConfigure = new ToolStripButton();
			this.fdgTypes.EditPanel.SuspendLayout();
			this.fdgTypes.SuspendLayout();
			this.grpBasic.Panel.SuspendLayout();
			this.grpBasic.SuspendLayout();
			this.SuspendLayout();
			// 
			// fdgTypes
			// 
			this.fdgTypes.BackColor = SystemColors.Window;
			this.fdgTypes.DataMode = default(FastIIDatagrid.FormDataMode);
			this.fdgTypes.Dock = DockStyle.Fill;
			this.fdgTypes.DynamicSearch = true;
			// 
			// fdgTypes.EditPanel
			// 
			this.fdgTypes.EditPanel.AutoScroll = true;
			this.fdgTypes.EditPanel.Controls.Add(this.grpBasic);
			this.fdgTypes.EditPanel.Dock = DockStyle.Fill;
			this.fdgTypes.EditPanel.FastLayout = false;
			this.fdgTypes.EditPanel.Location = new Point(16, 73);
			this.fdgTypes.EditPanel.Name = "EditPanel";
			this.fdgTypes.EditPanel.Size = new Size(524, 500);
			this.fdgTypes.EditPanel.TabIndex = 6;
			this.fdgTypes.EditPanel.UpdateParentWindowClientHeight = false;
			this.fdgTypes.EditPanel.Visible = false;
			// 
			// fdgTypes.Filter
			// 
			this.fdgTypes.Filter.Dock = DockStyle.Top;
			this.fdgTypes.Filter.FastLayout = true;
			this.fdgTypes.Filter.Location = new Point(0, 52);
			this.fdgTypes.Filter.Name = "Filter";
			this.fdgTypes.Filter.Padding = new Padding(8);
			this.fdgTypes.Filter.Size = new Size(786, 16);
			this.fdgTypes.Filter.TabIndex = 2;
			this.fdgTypes.Filter.UpdateParentWindowClientHeight = false;
			this.fdgTypes.Location = new Point(0, 0);
			this.fdgTypes.Margin = new Padding(6, 8, 6, 8);
			this.fdgTypes.MaxRowCout = 0;
			this.fdgTypes.Name = "fdgTypes";
			this.fdgTypes.Padding = new Padding(24, 25, 24, 25);
			// 
			// fdgTypes.PreviewPanel
			// 
			this.fdgTypes.PreviewPanel.BackColor = SystemColors.Window;
			this.fdgTypes.PreviewPanel.Dock = DockStyle.Bottom;
			this.fdgTypes.PreviewPanel.FastLayout = false;
			this.fdgTypes.PreviewPanel.Location = new Point(24, 610);
			this.fdgTypes.PreviewPanel.Name = "PreviewPanel";
			this.fdgTypes.PreviewPanel.Size = new Size(786, 298);
			this.fdgTypes.PreviewPanel.TabIndex = 5;
			this.fdgTypes.PreviewPanel.UpdateParentWindowClientHeight = false;
			this.fdgTypes.PrimaryFilterPropertyName = "NAME";
			this.fdgTypes.ReadOnly = true;
			this.fdgTypes.ReadOnlyEnableDetails = false;
			this.fdgTypes.Size = new Size(834, 982);
			this.fdgTypes.StartMode = default(FastIIDatagrid.FormStartMode);
			this.fdgTypes.State = FastIIDatagrid.FormWinState.Look;
			this.fdgTypes.TabIndex = 0;
			// 
			// fdgTypes.Tools
			// 
			this.fdgTypes.Tools.Items.AddRange(new ToolStripItem[] {
				this.toolStripSeparator1,
				this.cmdEnable,
				this.cmdDisable,
				this.toolStripSeparator2,
				this.cmdConfigure});
			this.fdgTypes.Tools.Location = new Point(24, 25);
			this.fdgTypes.Tools.Name = "Tools";
			this.fdgTypes.Tools.Size = new Size(786, 32);
			this.fdgTypes.Tools.TabIndex = 0;
			// 
			// fdgTypes.Tree
			// 
			this.fdgTypes.Tree.BackColor = SystemColors.InactiveBorder;
			colActive.DataConnection.FullTypeName = typeof(bbWD_TYPE).FullName;
			colActive.DataConnection.PropertyName = ToolTips.Active_PropertyName_0723;
			colActive.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
			colName.Autosize = true;
			colName.DataConnection.FullTypeName = typeof(bbWD_TYPE).FullName;
			colName.DataConnection.PropertyName = "NAME";
			colName.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
			this.fdgTypes.Tree.Columns = new FastTreeListHeaderColumn[] {
				colActive,
				colName};
			this.fdgTypes.Tree.Dock = DockStyle.Fill;
			this.fdgTypes.Tree.DoubleClickedRow = false;
			this.fdgTypes.Tree.Location = new Point(24, 82);
			this.fdgTypes.Tree.Name = "Tree";
			this.fdgTypes.Tree.RowHeight = 16;
			this.fdgTypes.Tree.SelectedIndex = 0;
			this.fdgTypes.Tree.Size = new Size(786, 457);
			this.fdgTypes.Tree.TabIndex = 8;
			this.fdgTypes.Tree.UseFilter = true;
			this.fdgTypes.Tree.OnSelectRow += new FastIITreeList.TreeListOnSelectRow(this.fdgTypes_OnSelectRow);
			this.fdgTypes.Tree.OnClickRowColumn += new FastIITreeList.TreeListOnClickRowColumn(this.fdgTypes_OnClickRowColumn);
			this.fdgTypes.OnLoadData += new FastIIDatagrid.LoadData(this.fdgTypes_OnLoadData);
			this.fdgTypes.OnCreateNewObject += new FastIIDatagrid.CreateNewObject(this.fdgTypes_OnCreateNewObject);
			this.fdgTypes.OnInsertNewObject += new FastIIDatagrid.InsertNewObject(this.fdgTypes_OnInsertNewObject);
			this.fdgTypes.OnUpdateObject += new FastIIDatagrid.UpdateObject(this.fdgTypes_OnUpdateObject);
			this.fdgTypes.OnDeleteObject += new FastIIDatagrid.DeleteObject(this.fdgTypes_OnDeleteObject);
			this.fdgTypes.OnActionInvoked += new FastIIActionInvoked(this.fdgTypes_OnActionInvoked);
			// 
			// grpBasic
			// 
			this.grpBasic.Dock = DockStyle.Top;
			// 
			// grpBasic.Header
			// 
			this.grpBasic.Header.Font = new Font("Segoe UI", 9f);
			this.grpBasic.Header.ForeColor = Color.FromArgb(55, 91, 6);
			this.grpBasic.Header.Image = (Image)resources.GetObject("grpBasic.Header.Image");
			this.grpBasic.Header.Name = "Header";
			this.grpBasic.Header.TabIndex = 0;
			this.grpBasic.Header.TabStop = false;
			this.grpBasic.Header.Text = "Basic";
			this.grpBasic.Header.ValidationImage = (Image)resources.GetObject("grpBasic.Header.ValidationImage");
			this.grpBasic.LastOpenedHeight = 200;
			this.grpBasic.Location = new Point(0, 0);
			this.grpBasic.Margin = new Padding(4, 5, 4, 5);
			this.grpBasic.Name = "grpBasic";
			// 
			// grpBasic.Panel
			// 
			this.grpBasic.Panel.Controls.Add(this.cboType);
			this.grpBasic.Panel.Controls.Add(this.chkEnabled);
			this.grpBasic.Panel.Dock = DockStyle.Top;
			this.grpBasic.Panel.FastLayout = true;
			this.grpBasic.Panel.Location = new Point(0, 52);
			this.grpBasic.Panel.Name = "Panel";
			this.grpBasic.Panel.Padding = new Padding(8);
			this.grpBasic.Panel.Size = new Size(524, 16);
			this.grpBasic.Panel.TabIndex = 2;
			this.grpBasic.Panel.UpdateParentWindowClientHeight = false;
			this.grpBasic.Size = new Size(524, 55);
			this.grpBasic.TabIndex = 0;
			// 
			// cboType
			// 
			this.cboType.DataConnection.FullTypeName = typeof(bbWD_TYPE).FullName;
			this.cboType.DataConnection.PropertyName = "TYPE";
			this.cboType.Location = new Point(2, 2);
			this.cboType.Name = "cboType";
			this.cboType.Size = new Size(145, 49);
			this.cboType.TabIndex = 0;
			this.cboType.ValidationState = true;
			// 
			// chkEnabled
			// 
			this.chkEnabled.DataConnection.FullTypeName = typeof(bbWD_TYPE).FullName;
			this.chkEnabled.DataConnection.PropertyName = "Enabled";
			this.chkEnabled.Location = new Point(151, 2);
			this.chkEnabled.Name = "chkEnabled";
			this.chkEnabled.Size = new Size(18, 45);
			this.chkEnabled.TabIndex = 1;
			this.chkEnabled.ValidationState = true;
			this.chkEnabled.Value = false;
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 32);
			// 
			// cmdEnable
			// 
			this.cmdEnable.Image = (Image)resources.GetObject("cmdEnable.Image");
			this.cmdEnable.ImageTransparentColor = Color.Magenta;
			this.cmdEnable.Name = "cmdEnable";
			this.cmdEnable.Size = new Size(99, 29);
			this.cmdEnable.Text = "Enable";
			this.cmdEnable.Click += new EventHandler(this.cmdEnable_Click);
			// 
			// cmdDisable
			// 
			this.cmdDisable.Image = (Image)resources.GetObject("cmdDisable.Image");
			this.cmdDisable.ImageTransparentColor = Color.Magenta;
			this.cmdDisable.Name = "cmdDisable";
			this.cmdDisable.Size = new Size(100, 29);
			this.cmdDisable.Text = "Disable";
			this.cmdDisable.Click += new EventHandler(this.cmdDisable_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 32);
			// 
			// cmdConfigure
			// 
			this.cmdConfigure.Image = (Image)resources.GetObject("cmdConfigure.Image");
			this.cmdConfigure.ImageTransparentColor = Color.Magenta;
			this.cmdConfigure.Name = "cmdConfigure";
			this.cmdConfigure.Size = new Size(135, 29);
			this.cmdConfigure.Text = "Configure";
			this.cmdConfigure.Click += new EventHandler(this.cmdConfigure_Click);
			// 
			// frmFastIIWatchDogTypes
			// 
			this.AutoScaleDimensions = new SizeF(9f, 20f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(834, 982);
			this.Controls.Add(this.fdgTypes);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "frmFastIIWatchDogTypes";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Watch dog types";
			this.fdgTypes.EditPanel.ResumeLayout(false);
			this.fdgTypes.ResumeLayout(false);
			this.fdgTypes.PerformLayout();
			this.grpBasic.Panel.ResumeLayout(false);
			this.grpBasic.Panel.PerformLayout();
			this.grpBasic.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
