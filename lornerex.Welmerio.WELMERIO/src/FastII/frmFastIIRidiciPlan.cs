/*
 * Shows bbRIDICI_PLAN entries in a FastIIDatagrid, filtered by two reference controls and a date
 * range, with an edit panel bound to the entry's properties. The grid drives the work: through
 * events wired in InitializeComponent, it calls LoadData, GetNewObject, InsertNewData, UpdateData
 * and DeleteData, and each one that touches the database opens its own commander from info. The
 * constructors choose how the grid starts: browsing, editing one loaded entry, or inserting a
 * pre-filled new one. CommonAction handles one action itself and passes the rest on.
 */
namespace lornerex.Welmerio.WELMERIO.FastII;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class frmFastIIRidiciPlan : Form
{
	#region Public Members

	/// <summary>
	/// CommonAction reads ID_RIDICI_PLAN from this selection to tell the picker which entry is
	/// current.
	/// </summary>
	public bbRIDICI_PLAN RidiciPlan
	{
		get
		{
			// This is null when nothing is selected or the selection is not a plan entry.
			if (iDatagrid.SelectedObject == null)
				return null;

			return iDatagrid.SelectedObject as bbRIDICI_PLAN;
		}
	}
	/// <summary>
	/// Every database callback and GetNewObject dereference this, so it must be set before the grid
	/// loads or saves.
	/// </summary>
	public bbDBAppInfo info;

	#endregion

	#region Controls

	private IContainer components;
	private FastIIDatagrid iDatagrid;
	private FastIICollapsePanel iCollapsePanel;
	private ctrlFastIIDatetime iDatetimeFilterFrom;
	private ctrlFastIIDatetime iDatetimeFilterTo;
	private ctrlFastIIReference iCtrlRidic2Filter;
	private ctrlFastIIReference iCtrlRidic1Filter;
	private ctrlFastIIDatetime iCtrlDatetimeFrom;
	private ctrlFastIIDatetime iCtrlDatetimeTo;
	private ctrlFastIIReference iCtrlRidic1;
	private ctrlFastIIReference iCtrlRidic2;

	#endregion

	#region Public Methods

	public frmFastIIRidiciPlan(bbLng lng)
	{
		InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this);
	}

	public frmFastIIRidiciPlan(bbDBAppInfo info)
	{
		this.info = info;
		InitializeComponent();
		// The default filter runs from three months back to tomorrow. Opened on 10 May, it spans
		// 10 Feb to 11 May, so today's date stays inside the range.
		iDatetimeFilterFrom.SetControlValue(DateTime.Now.AddMonths(-3), null, null);
		iDatetimeFilterTo.SetControlValue(DateTime.Now.AddDays(1), null, null);
		iDatagrid.State = FastIIDatagrid.FormWinState.Look;
		iDatagrid.Initialize();
	}

	/// <summary>
	/// The ID goes straight to bbRIDICI_PLAN.LoadByID, and the grid opens on whatever entry that
	/// returns.
	/// </summary>
	public frmFastIIRidiciPlan(bbDBAppInfo info, long ID_ZAKAZKY)
	{
		this.info = info;
		InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this);
		iDatetimeFilterFrom.SetControlValue(DateTime.Now.AddMonths(-3), null, null);
		iDatetimeFilterTo.SetControlValue(DateTime.Now.AddDays(1), null, null);

		using (var con = info.Database.CreateCommander())
		{
			// The loaded entry is selected before Initialize, which then opens the grid on it in
			// edit mode.
			iDatagrid.SelectedObject = bbRIDICI_PLAN.LoadByID(con, ID_ZAKAZKY);
		}

		iDatagrid.StartMode = FastIIDatagrid.FormStartMode.UpdateRecord;
		iDatagrid.State = FastIIDatagrid.FormWinState.Update;
		iDatagrid.Initialize();
	}

	/// <summary>
	/// The grid opens in insert mode on an entry made by GetNewObject, so ID_WEBGROUP is set before
	/// defaultValues are applied.
	/// </summary>
	public frmFastIIRidiciPlan(bbDBAppInfo info, bbZAKAZKY defaultValues)
	{
		this.info = info;
		InitializeComponent();
		iDatetimeFilterFrom.SetControlValue(DateTime.Now.AddMonths(-3), null, null);
		iDatetimeFilterTo.SetControlValue(DateTime.Now.AddDays(1), null, null);
		iDatagrid.StartMode = FastIIDatagrid.FormStartMode.InsertRecord;
		iDatagrid.State = FastIIDatagrid.FormWinState.Insert;
		object newObject;
		// The new entry is selected first, so UpdateValues pre-fills it from the order. Initialize
		// comes last.
		GetNewObject(out newObject);
		iDatagrid.SelectedObject = newObject;
		iDatagrid.EditPanel.UpdateValues(defaultValues);
		iDatagrid.Initialize();
	}

	#endregion

	#region Private Methods

	#region DB connection

	/// <summary>
	/// The filter order is Ridic2 before Ridic1, followed by the two dates. A swap here would
	/// filter each reference on the other's column.
	/// </summary>
	private void LoadData(out object[] data)
	{

		// Each database call opens its own commander and disposes it before returning.
		using (var con = info.Database.CreateCommander())
		{
			data = bbRIDICI_PLAN.Load(con, iCtrlRidic2Filter.ValueLong, iCtrlRidic1Filter.ValueLong,
				iDatetimeFilterFrom.Value, iDatetimeFilterTo.Value);
		}
	}

	private void InsertNewData(object data)
	{

		using (var con = info.Database.CreateCommander())
		{
			// MarkDatChange is passed as the update mode, the same as in UpdateData.
			con.Insert(data, bbDBUpdateMode.MarkDatChange);
		}
	}

	private void GetNewObject(out object newObject)
	{
		bbRIDICI_PLAN plan = new bbRIDICI_PLAN();
		// Each new entry takes the current user's ID_WEBGROUP.
		plan.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
		newObject = plan;

	}
	private void DeleteData(object data)
	{

		using (var con = info.Database.CreateCommander())
		{
			// DeleteCascade is used rather than a plain delete.
			con.DeleteCascade(data);
		}
	}

	private void UpdateData(object data)
	{

		using (var con = info.Database.CreateCommander())
		{
			con.Update(data, true, bbDBUpdateMode.MarkDatChange);
		}
	}

	#endregion

	#region Interface events

	private void CommonAction(object sender, string target, object parameter)
	{
		// The target is compared with a string from milaBexLng, so it must match the action name
		// the grid raises.
		if (target == milaBexLng.RidiciPlan_UAktivniRidici)
		{
			// 0 stands for no selected entry, as while a new one is being inserted.
			long RIDICI_PLAN = 0;
			if (this.RidiciPlan != null)
				RIDICI_PLAN = this.RidiciPlan.ID_RIDICI_PLAN;

			// The picker's period comes from the edit panel's dates, not from the filter.
			using (var frmRidici = new frmFastIIRidiciAktivni(info, RIDICI_PLAN, iCtrlDatetimeFrom.Value, iCtrlDatetimeTo.Value))
			{
				if (frmRidici.ShowDialog(this) == DialogResult.OK)
				{
					// Only a ctrlFastIIControl sender gets the chosen driver. Cancelling leaves
					// its value unchanged.
					if (sender is ctrlFastIIControl)
					{
						(sender as ctrlFastIIControl).SetControlValue(frmRidici.Ridic.ID_RIDICI, frmRidici.Ridic.STR_RIDIC, frmRidici.Ridic);
					}
				}
			}
		}
		else
		{
			// Every other action goes to the shared handler.
			FRM_FastII.CommonAction(info, sender, target, parameter);
		}
	}

	#endregion

	#endregion

	#region Designer

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Each control's DataConnection binds it to a bbRIDICI_PLAN property by name, so renaming a
	/// property breaks the binding without a compile error. The date values set here are
	/// overwritten by the constructors that set the filter range.
	/// </summary>
	private void InitializeComponent()
	{
		FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new FastTreeListHeaderColumn();
		FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new FastTreeListHeaderColumn();
		FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new FastTreeListHeaderColumn();
		FastTreeListHeaderColumn fastTreeListHeaderColumn4 = new FastTreeListHeaderColumn();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFastIIRidiciPlan));
		this.iDatagrid = new FastIIDatagrid();
		this.iCollapsePanel = new FastIICollapsePanel();
		this.iCtrlDatetimeFrom = new ctrlFastIIDatetime();
		this.iCtrlDatetimeTo = new ctrlFastIIDatetime();
		this.iCtrlRidic1 = new ctrlFastIIReference();
		this.iCtrlRidic2 = new ctrlFastIIReference();
		this.iDatetimeFilterFrom = new ctrlFastIIDatetime();
		this.iDatetimeFilterTo = new ctrlFastIIDatetime();
		this.iCtrlRidic2Filter = new ctrlFastIIReference();
		this.iCtrlRidic1Filter = new ctrlFastIIReference();
		this.iDatagrid.EditPanel.SuspendLayout();
		this.iDatagrid.Filter.SuspendLayout();
		this.iDatagrid.SuspendLayout();
		this.iCollapsePanel.Panel.SuspendLayout();
		this.iCollapsePanel.SuspendLayout();
		this.SuspendLayout();
		//
		// iDatagrid
		//
		this.iDatagrid.BackColor = SystemColors.Window;
		this.iDatagrid.DataMode = FastIIDatagrid.FormDataMode.LoadFull;
		this.iDatagrid.Dock = DockStyle.Fill;
		this.iDatagrid.DynamicSearch = true;
		//
		// iDatagrid.EditPanel
		//
		this.iDatagrid.EditPanel.AutoScroll = true;
		this.iDatagrid.EditPanel.Controls.Add(this.iCollapsePanel);
		this.iDatagrid.EditPanel.Dock = DockStyle.Fill;
		this.iDatagrid.EditPanel.FastLayout = false;
		this.iDatagrid.EditPanel.Location = new Point(24, 66);
		this.iDatagrid.EditPanel.Name = "EditPanel";
		this.iDatagrid.EditPanel.Size = new Size(1082, 572);
		this.iDatagrid.EditPanel.TabIndex = 6;
		this.iDatagrid.EditPanel.UpdateParentWindowClientHeight = false;
		this.iDatagrid.EditPanel.Visible = false;
		//
		// iDatagrid.Filter
		//
		this.iDatagrid.Filter.Controls.Add(this.iDatetimeFilterFrom);
		this.iDatagrid.Filter.Controls.Add(this.iDatetimeFilterTo);
		this.iDatagrid.Filter.Controls.Add(this.iCtrlRidic2Filter);
		this.iDatagrid.Filter.Controls.Add(this.iCtrlRidic1Filter);
		this.iDatagrid.Filter.Dock = DockStyle.Top;
		this.iDatagrid.Filter.FastLayout = true;
		this.iDatagrid.Filter.Location = new Point(0, 34);
		this.iDatagrid.Filter.Name = "Filter";
		this.iDatagrid.Filter.Padding = new Padding(8);
		this.iDatagrid.Filter.Size = new Size(721, 56);
		this.iDatagrid.Filter.TabIndex = 2;
		this.iDatagrid.Filter.UpdateParentWindowClientHeight = false;
		this.iDatagrid.Location = new Point(0, 0);
		this.iDatagrid.Margin = new Padding(4, 5, 4, 5);
		this.iDatagrid.MaxRowCout = 1000;
		this.iDatagrid.Name = "iDatagrid";
		this.iDatagrid.Padding = new Padding(16, 16, 16, 16);
		//
		// iDatagrid.PreviewPanel
		//
		this.iDatagrid.PreviewPanel.BackColor = SystemColors.Window;
		this.iDatagrid.PreviewPanel.Dock = DockStyle.Bottom;
		this.iDatagrid.PreviewPanel.FastLayout = false;
		this.iDatagrid.PreviewPanel.Location = new Point(16, 106);
		this.iDatagrid.PreviewPanel.Name = "PreviewPanel";
		this.iDatagrid.PreviewPanel.Size = new Size(721, 298);
		this.iDatagrid.PreviewPanel.TabIndex = 5;
		this.iDatagrid.PreviewPanel.UpdateParentWindowClientHeight = false;
		this.iDatagrid.PrimaryFilterPropertyName = "STR_RIDIC1";
		this.iDatagrid.Size = new Size(753, 452);
		this.iDatagrid.StartMode = FastIIDatagrid.FormStartMode.Look;
		this.iDatagrid.State = FastIIDatagrid.FormWinState.Look;
		this.iDatagrid.TabIndex = 0;
		//
		// iDatagrid.Tools
		//
		this.iDatagrid.Tools.Location = new Point(16, 16);
		this.iDatagrid.Tools.Name = "Tools";
		this.iDatagrid.Tools.Size = new Size(721, 25);
		this.iDatagrid.Tools.TabIndex = 0;
		//
		// iDatagrid.Tree
		//
		this.iDatagrid.Tree.BackColor = SystemColors.InactiveBorder;
		fastTreeListHeaderColumn1.DataConnection.FullTypeName = typeof(bbRIDICI_PLAN).FullName;
		fastTreeListHeaderColumn1.DataConnection.PropertyName = "DATUM_OD";
		fastTreeListHeaderColumn1.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
		fastTreeListHeaderColumn2.DataConnection.FullTypeName = typeof(bbRIDICI_PLAN).FullName;
		fastTreeListHeaderColumn2.DataConnection.PropertyName = "DATUM_DO";
		fastTreeListHeaderColumn2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
		fastTreeListHeaderColumn3.DataConnection.FullTypeName = typeof(bbRIDICI_PLAN).FullName;
		fastTreeListHeaderColumn3.DataConnection.PropertyName = "STR_RIDIC2";
		fastTreeListHeaderColumn3.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
		fastTreeListHeaderColumn4.DataConnection.FullTypeName = typeof(bbRIDICI_PLAN).FullName;
		fastTreeListHeaderColumn4.DataConnection.PropertyName = "STR_RIDIC1";
		fastTreeListHeaderColumn4.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
		this.iDatagrid.Tree.Columns = new FastTreeListHeaderColumn[] {
			fastTreeListHeaderColumn1,
			fastTreeListHeaderColumn2,
			fastTreeListHeaderColumn3,
			fastTreeListHeaderColumn4};
		this.iDatagrid.Tree.Dock = DockStyle.Fill;
		this.iDatagrid.Tree.DoubleClickedRow = false;
		this.iDatagrid.Tree.Location = new Point(16, 57);
		this.iDatagrid.Tree.Name = "Tree";
		this.iDatagrid.Tree.RowHeight = 16;
		this.iDatagrid.Tree.SelectedIndex = 0;
		this.iDatagrid.Tree.Size = new Size(721, 0);
		this.iDatagrid.Tree.TabIndex = 8;
		this.iDatagrid.Tree.UseFilter = true;
		this.iDatagrid.OnLoadData += new FastIIDatagrid.LoadData(this.LoadData);
		this.iDatagrid.OnCreateNewObject += new FastIIDatagrid.CreateNewObject(this.GetNewObject);
		this.iDatagrid.OnInsertNewObject += new FastIIDatagrid.InsertNewObject(this.InsertNewData);
		this.iDatagrid.OnUpdateObject += new FastIIDatagrid.UpdateObject(this.UpdateData);
		this.iDatagrid.OnDeleteObject += new FastIIDatagrid.DeleteObject(this.DeleteData);
		this.iDatagrid.OnActionInvoked += new FastIIActionInvoked(this.CommonAction);
		//
		// iCollapsePanel
		//
		this.iCollapsePanel.Dock = DockStyle.Top;
		this.iCollapsePanel.Header.Font = new Font("Segoe UI", 9F);
		this.iCollapsePanel.Header.Image = (Image)resources.GetObject("iCollapsePanel.Header.Image");
		this.iCollapsePanel.Header.Name = "Header";
		this.iCollapsePanel.Header.TabIndex = 0;
		this.iCollapsePanel.Header.Text = "Ridici";
		this.iCollapsePanel.Header.ValidationImage = (Image)resources.GetObject("iCollapsePanel.Header.ValidationImage");
		this.iCollapsePanel.LastOpenedHeight = 200;
		this.iCollapsePanel.Location = new Point(0, 0);
		this.iCollapsePanel.Margin = new Padding(4, 5, 4, 5);
		this.iCollapsePanel.Name = "iCollapsePanel";
		//
		// iCollapsePanel.Panel
		//
		this.iCollapsePanel.Panel.Controls.Add(this.iCtrlDatetimeFrom);
		this.iCollapsePanel.Panel.Controls.Add(this.iCtrlDatetimeTo);
		this.iCollapsePanel.Panel.Controls.Add(this.iCtrlRidic1);
		this.iCollapsePanel.Panel.Controls.Add(this.iCtrlRidic2);
		this.iCollapsePanel.Panel.Dock = DockStyle.Top;
		this.iCollapsePanel.Panel.FastLayout = true;
		this.iCollapsePanel.Panel.Location = new Point(0, 34);
		this.iCollapsePanel.Panel.Name = "Panel";
		this.iCollapsePanel.Panel.Padding = new Padding(8);
		this.iCollapsePanel.Panel.Size = new Size(1082, 56);
		this.iCollapsePanel.Panel.TabIndex = 2;
		this.iCollapsePanel.Panel.UpdateParentWindowClientHeight = false;
		this.iCollapsePanel.Size = new Size(1082, 93);
		this.iCollapsePanel.TabIndex = 0;
		//
		// iCtrlDatetimeFrom
		//
		this.iCtrlDatetimeFrom.DataConnection.FullTypeName = typeof(bbRIDICI_PLAN).FullName;
		this.iCtrlDatetimeFrom.DataConnection.PropertyName = "DATUM_OD";
		this.iCtrlDatetimeFrom.Location = new Point(10, 10);
		this.iCtrlDatetimeFrom.Name = "iCtrlDatetimeFrom";
		this.iCtrlDatetimeFrom.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
		this.iCtrlDatetimeFrom.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
		this.iCtrlDatetimeFrom.Size = new Size(96, 36);
		this.iCtrlDatetimeFrom.TabIndex = 0;
		this.iCtrlDatetimeFrom.ValidationState = true;
		this.iCtrlDatetimeFrom.Value = new DateTime(1989, 12, 31, 23, 0, 0, 0);
		//
		// iCtrlDatetimeTo
		//
		this.iCtrlDatetimeTo.DataConnection.FullTypeName = typeof(bbRIDICI_PLAN).FullName;
		this.iCtrlDatetimeTo.DataConnection.PropertyName = "DATUM_DO";
		this.iCtrlDatetimeTo.Location = new Point(110, 10);
		this.iCtrlDatetimeTo.Name = "iCtrlDatetimeTo";
		this.iCtrlDatetimeTo.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
		this.iCtrlDatetimeTo.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
		this.iCtrlDatetimeTo.Size = new Size(96, 36);
		this.iCtrlDatetimeTo.TabIndex = 1;
		this.iCtrlDatetimeTo.ValidationState = true;
		this.iCtrlDatetimeTo.Value = new DateTime(1989, 12, 31, 23, 0, 0, 0);
		//
		// iCtrlRidic1
		//
		this.iCtrlRidic1.DataConnection.FullTypeName = typeof(bbRIDICI_PLAN).FullName;
		this.iCtrlRidic1.DataConnection.PropertyName = "ID_RIDICI1";
		this.iCtrlRidic1.DataConnection.RefCaptionPropertyName = "STR_RIDIC1";
		this.iCtrlRidic1.Key = 0L;
		this.iCtrlRidic1.Location = new Point(210, 10);
		this.iCtrlRidic1.Name = "iCtrlRidic1";
		this.iCtrlRidic1.Size = new Size(120, 36);
		this.iCtrlRidic1.TabIndex = 2;
		this.iCtrlRidic1.ValidationState = true;
		this.iCtrlRidic1.ValueLong = 0L;
		//
		// iCtrlRidic2
		//
		this.iCtrlRidic2.DataConnection.FullTypeName = typeof(bbRIDICI_PLAN).FullName;
		this.iCtrlRidic2.DataConnection.PropertyName = "ID_RIDICI2";
		this.iCtrlRidic2.DataConnection.RefCaptionPropertyName = "STR_RIDIC2";
		this.iCtrlRidic2.Key = 0L;
		this.iCtrlRidic2.Location = new Point(334, 10);
		this.iCtrlRidic2.Name = "iCtrlRidic2";
		this.iCtrlRidic2.Size = new Size(120, 36);
		this.iCtrlRidic2.TabIndex = 3;
		this.iCtrlRidic2.ValidationState = true;
		this.iCtrlRidic2.ValueLong = 0L;
		//
		// iDatetimeFilterFrom
		//
		this.iDatetimeFilterFrom.DataConnection.FullTypeName = typeof(bbRIDICI_PLAN).FullName;
		this.iDatetimeFilterFrom.DataConnection.PropertyName = "DATUM_OD";
		this.iDatetimeFilterFrom.EnableNull.Used = true;
		this.iDatetimeFilterFrom.Location = new Point(10, 10);
		this.iDatetimeFilterFrom.Name = "iDatetimeFilterFrom";
		this.iDatetimeFilterFrom.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
		this.iDatetimeFilterFrom.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
		this.iDatetimeFilterFrom.Size = new Size(96, 36);
		this.iDatetimeFilterFrom.TabIndex = 0;
		this.iDatetimeFilterFrom.ValidationState = true;
		this.iDatetimeFilterFrom.Value = new DateTime(1989, 12, 31, 23, 0, 0, 0);
		//
		// iDatetimeFilterTo
		//
		this.iDatetimeFilterTo.DataConnection.FullTypeName = typeof(bbRIDICI_PLAN).FullName;
		this.iDatetimeFilterTo.DataConnection.PropertyName = "DATUM_DO";
		this.iDatetimeFilterTo.EnableNull.Used = true;
		this.iDatetimeFilterTo.Location = new Point(110, 10);
		this.iDatetimeFilterTo.Name = "iDatetimeFilterTo";
		this.iDatetimeFilterTo.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
		this.iDatetimeFilterTo.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
		this.iDatetimeFilterTo.Size = new Size(96, 36);
		this.iDatetimeFilterTo.TabIndex = 1;
		this.iDatetimeFilterTo.ValidationState = true;
		this.iDatetimeFilterTo.Value = new DateTime(1989, 12, 31, 23, 0, 0, 0);
		//
		// iCtrlRidic2Filter
		//
		this.iCtrlRidic2Filter.DataConnection.FullTypeName = typeof(bbRIDICI_PLAN).FullName;
		this.iCtrlRidic2Filter.DataConnection.PropertyName = "ID_RIDICI2";
		this.iCtrlRidic2Filter.DataConnection.RefCaptionPropertyName = "STR_RIDIC2";
		this.iCtrlRidic2Filter.Key = 0L;
		this.iCtrlRidic2Filter.Location = new Point(210, 10);
		this.iCtrlRidic2Filter.Name = "iCtrlRidic2Filter";
		this.iCtrlRidic2Filter.Size = new Size(120, 36);
		this.iCtrlRidic2Filter.TabIndex = 2;
		this.iCtrlRidic2Filter.ValidationState = true;
		this.iCtrlRidic2Filter.ValueLong = 0L;
		//
		// iCtrlRidic1Filter
		//
		this.iCtrlRidic1Filter.DataConnection.FullTypeName = typeof(bbRIDICI_PLAN).FullName;
		this.iCtrlRidic1Filter.DataConnection.PropertyName = "ID_RIDICI1";
		this.iCtrlRidic1Filter.DataConnection.RefCaptionPropertyName = "STR_RIDIC";
		this.iCtrlRidic1Filter.Key = 0L;
		this.iCtrlRidic1Filter.Location = new Point(334, 10);
		this.iCtrlRidic1Filter.Name = "iCtrlRidic1Filter";
		this.iCtrlRidic1Filter.Size = new Size(120, 36);
		this.iCtrlRidic1Filter.TabIndex = 3;
		this.iCtrlRidic1Filter.ValidationState = true;
		this.iCtrlRidic1Filter.ValueLong = 0L;
		//
		// frmFastIIRidiciPlan
		//
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(753, 452);
		this.Controls.Add(this.iDatagrid);
		this.Icon = (Icon)resources.GetObject("$this.Icon");
		this.Name = "frmFastIIRidiciPlan";
		this.Text = "Ridici plan";
		this.iDatagrid.EditPanel.ResumeLayout(false);
		this.iDatagrid.Filter.ResumeLayout(false);
		this.iDatagrid.Filter.PerformLayout();
		this.iDatagrid.ResumeLayout(false);
		this.iDatagrid.PerformLayout();
		this.iCollapsePanel.Panel.ResumeLayout(false);
		this.iCollapsePanel.Panel.PerformLayout();
		this.iCollapsePanel.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	#endregion
}
