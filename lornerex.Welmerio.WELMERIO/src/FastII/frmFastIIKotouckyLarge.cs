/*
 * Shows a searchable grid of bbDATABLOCK records loaded for a date range and two reference
 * filters, and opens one of two editor dialogs for the selected record. The data constructor
 * builds the controls, seeds the dates, initializes the grid and then restores remembered dates.
 * The grid later calls back into Grid_LoadData, Grid_DeleteObject, Grid_DoubleClickObject and
 * Grid_ActionInvoked. Each load or delete opens its own database commander from info, so info must
 * be set before the grid works with data. On closing, the remember flag and, when it is checked,
 * the current dates are written to three static user settings that every window of this form
 * shares.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Libs.FastII;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    public class frmFastIIKotouckyLarge : Form
    {
        /// <summary>
        /// Supplies the database, the user's web group for loading, and the context passed to
        /// dialogs and common actions; only the second constructor sets it.
        /// </summary>
        public lornerex.Welmerio.Bussiness.bbDBAppInfo info;

        private IContainer components;
        private lornerex.Libs.FastII.FastIIDatagrid grid;
        private lornerex.Libs.FastII.FastIICollapsePanel collapsePanel;
        private ToolStripSeparator separator;
        private lornerex.Libs.FastII.ctrlFastIIDatetime dtFrom;
        private lornerex.Libs.FastII.ctrlFastIIDatetime dtTo;
        private lornerex.Libs.FastII.ctrlFastIIReference refFilter1;
        private lornerex.Libs.FastII.ctrlFastIIReference refFilter2;
        private ToolStripButton btnOpen;
        private SaveFileDialog saveFileDialog;
        private lornerex.Libs.FastII.ctrlFastIIBool chkRemember;

        /// <summary>
        /// Static, so every window of this form reads and writes the same stored values; the flag's
        /// default is false and the two dates' default is default(DateTime).
        /// </summary>
        public static lornerex.App.bbAppSetting<bool> SET_REMEMBER = new lornerex.App.bbAppSetting<bool>((lornerex.App.bbAppSettingsValueContext)1, false);
        /// <summary>
        /// Start of the date range, written only while the remember flag is checked.
        /// </summary>
        public static lornerex.App.bbAppSetting<DateTime> SET_CAS_OD = new lornerex.App.bbAppSetting<DateTime>((lornerex.App.bbAppSettingsValueContext)1, default(DateTime));
        /// <summary>
        /// End of the date range, written under the same condition as SET_CAS_OD.
        /// </summary>
        public static lornerex.App.bbAppSetting<DateTime> SET_CAS_DO = new lornerex.App.bbAppSetting<DateTime>((lornerex.App.bbAppSettingsValueContext)1, default(DateTime));

        /// <summary>
        /// Returns the grid's selection as a bbDATABLOCK, or null when nothing is selected or when
        /// the selected object is of another type, because the as-cast yields null in that case.
        /// </summary>
        public lornerex.Welmerio.Objects.bbDATABLOCK DKeydata
        {
            get
            {
                if (grid.SelectedObject == null)
                {
                    return null;
                }
                return grid.SelectedObject as lornerex.Welmerio.Objects.bbDATABLOCK;
            }
        }

        /// <summary>
        /// Builds and localizes the controls only: info stays null, the dates keep the values from
        /// InitializeComponents, and neither grid.Initialize nor LoadSettings is called.
        /// </summary>
        public frmFastIIKotouckyLarge(lornerex.App.bbLng lng)
        {
            InitializeComponents();


            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this, null);
        }


        public frmFastIIKotouckyLarge(lornerex.Welmerio.Bussiness.bbDBAppInfo info)
        {
            // Stored first, so it is already set when grid.Initialize runs below.
            this.info = info;


            InitializeComponents();


            // Runs on the finished control tree, so it has to follow InitializeComponents.
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this, null);

            // Replaces the placeholder dates from InitializeComponents: if the window opens at
            // time T, the range runs from T minus one year to T plus one day, time of day
            // included.
            dtFrom.Value = DateTime.Now.AddYears(-1);
            dtTo.Value = DateTime.Now.AddDays(1);

            // Start mode and state are set again just before Initialize, which runs once all other
            // settings are in place.
            grid.StartMode = FastIIDatagrid.FormStartMode.Look;
            grid.State = FastIIDatagrid.FormWinState.Look;
            grid.Initialize();
            // Called last so that the defaults above become the fallback values passed to
            // GetValue; stored dates replace them only when the flag is on.
            LoadSettings();
        }


        /// <summary>
        /// The flag is stored on every call, the dates only when it is checked. Unchecking leaves
        /// the older stored dates in place, but LoadSettings skips them while the flag is false, so
        /// a later run starts from the default range.
        /// </summary>
        void SaveSettings()
        {
            SET_REMEMBER.Value_USER = chkRemember.Value;
            if (chkRemember.Value)
            {
                SET_CAS_OD.Value_USER = dtFrom.Value;
                SET_CAS_DO.Value_USER = dtTo.Value;
            }
        }


        /// <summary>
        /// Reads the flag with false as fallback; only when it is true are the dates read, each
        /// with the control's current value as fallback.
        /// </summary>
        void LoadSettings()
        {
            chkRemember.Value = SET_REMEMBER.GetValue(false);
            if (chkRemember.Value)
            {
                dtFrom.Value = SET_CAS_OD.GetValue(dtFrom.Value);
                dtTo.Value = SET_CAS_DO.GetValue(dtTo.Value);
            }
        }

        //
        //-------------------------------------------------------------------
        // FASTPRG-PARTS
        //-------------------------------------------------------------------
        //

        void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close of the window, so the remember choice and the dates persist
            // without a separate save action.
            SaveSettings();
            
        }


        /// <summary>
        /// Called through grid.OnLoadData. Dates and reference filters are read from the controls
        /// at the moment of each load, so whatever the user has entered by then is used.
        /// </summary>
        void Grid_LoadData(out object[] objects)
        {
            // The using block disposes the commander when Load returns, and also when it throws;
            // the exception then propagates to the grid's caller.
            using (lornerex.DBII.bbDBCommander commander = info.Database.CreateCommander())
            {
                // Both reference filters start at 0L from InitializeComponents. The two-element
                // string array holds the same two a.h values that BtnOpen_Click compares with TYP.
                objects = lornerex.Welmerio.Objects.bbDATABLOCK.Load(commander, info, info.Uzivatel.ID_WEBGROUP, dtFrom.Value, dtTo.Value, refFilter1.ValueLong, refFilter2.ValueLong, 0L, new string[2] { a.h.바믞(), a.h.바믨() });
            }
        }

        /// <summary>
        /// Called through grid.OnDeleteObject. Objects that are not bbDATABLOCK are ignored without
        /// any message; otherwise DeleteCascade runs in its own short-lived commander.
        /// </summary>
        void Grid_DeleteObject(object obj)
        {
            lornerex.Welmerio.Objects.bbDATABLOCK db=obj as lornerex.Welmerio.Objects.bbDATABLOCK;
            if (db == null) return;
            using (lornerex.DBII.bbDBCommander commander = info.Database.CreateCommander())
            {
                commander.DeleteCascade(db);
            }
        }


        /// <summary>
        /// Every custom grid action is forwarded unchanged, together with info, to
        /// FRM_FastII.CommonAction.
        /// </summary>
        void Grid_ActionInvoked(object obj, string action, object parameter)
        {
            FRM_FastII.CommonAction(info, obj, action, parameter);
        }

        /// <summary>
        /// Opens the selected record modally in one of two dialogs chosen by its TYP: a TYP equal
        /// to a.h.바믨() opens frmRucne with the record's ID_DATABLOCK, one equal to a.h.바믞() opens
        /// frmKotoucky with it, and any other TYP opens nothing.
        /// </summary>
        void BtnOpen_Click(object sender, EventArgs e)
        {
            lornerex.Welmerio.Objects.bbDATABLOCK db1 = grid.SelectedObject as lornerex.Welmerio.Objects.bbDATABLOCK;
            // With no bbDATABLOCK selected it returns before the refresh below.
            if (db1 == null) return;
            string typ = db1.TYP;
            if (typ == a.h.바믨())
            {
                // The using block disposes the dialog after ShowDialog returns, because a form
                // shown modally is hidden, not disposed, when it closes.
                using (lornerex.Welmerio.WELMERIO.frmRucne frmRucne1 = new lornerex.Welmerio.WELMERIO.frmRucne(info, 0, 0, db1.ID_DATABLOCK, false))
                {
                    frmRucne1.ShowDialog(this);
                }
            }
            else if (typ == a.h.바믞())
            {
                using (lornerex.Welmerio.WELMERIO.frmKotoucky frmKotoucky1 = new lornerex.Welmerio.WELMERIO.frmKotoucky(info, 0, db1.ID_DATABLOCK, false))
                {
                    frmKotoucky1.ShowDialog(this);
                }
            }

            // Runs after whichever dialog closed, and also when TYP matched neither branch, so
            // edits made in a dialog reach the grid.
            grid.RefreshData(false);
            
        }

        /// <summary>
        /// Double-clicking a row takes the same path as the Open button; passing null sender and
        /// args is harmless because BtnOpen_Click reads neither. Setting handled to true reports
        /// the double-click to the grid as processed.
        /// </summary>
        void Grid_DoubleClickObject(object obj, out bool handled)
        {
            BtnOpen_Click(null, null);
            handled = true;
        }

        /// <summary>
        /// Disposes the components container, if one exists, before the base form disposes its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the whole control tree in code: the grid with its filter bar, toolbar, ten tree
        /// columns and hidden edit panel. Layout is suspended on each container first and resumed
        /// at the end, so the many size and position changes lead to one layout pass instead of one
        /// per change.
        /// </summary>
        void InitializeComponents()
        {
            lornerex.Libs.FastII.FastTreeListHeaderColumn column1 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn column2 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn column3 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn column4 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn column5 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn column6 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn column7 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn column8 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn column9 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn column10 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            // Source of the images and the icon read below by resource key.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFastIIKotouckyLarge));
            grid = new lornerex.Libs.FastII.FastIIDatagrid();
            collapsePanel = new lornerex.Libs.FastII.FastIICollapsePanel();
            dtFrom = new lornerex.Libs.FastII.ctrlFastIIDatetime();
            dtTo = new lornerex.Libs.FastII.ctrlFastIIDatetime();

            chkRemember = new lornerex.Libs.FastII.ctrlFastIIBool();
            refFilter1 = new lornerex.Libs.FastII.ctrlFastIIReference();
            refFilter2 = new lornerex.Libs.FastII.ctrlFastIIReference();
            separator = new System.Windows.Forms.ToolStripSeparator();
            btnOpen = new ToolStripButton();
            saveFileDialog = new SaveFileDialog();
            // Each SuspendLayout here is matched by a ResumeLayout at the end of the method.
            grid.EditPanel.SuspendLayout();
            grid.Filter.SuspendLayout();
            grid.SuspendLayout();
            collapsePanel.SuspendLayout();
            SuspendLayout();
           
            grid.BackColor = SystemColors.Window;
            grid.DataMode = FastIIDatagrid.FormDataMode.LoadFull;
            grid.Dock = DockStyle.Fill;
            grid.DynamicSearch = true;
            grid.EditPanel.AutoScroll = true;
            // collapsePanel lives in the edit panel, which starts hidden below.
            grid.EditPanel.Controls.Add(collapsePanel);
            grid.EditPanel.Dock = DockStyle.Fill;
            grid.EditPanel.FastLayout = false;
            grid.EditPanel.Location = new Point(16, 73);
            grid.EditPanel.Name = a.h.밆밗();
            grid.EditPanel.Size = new Size(1007, 519);
            grid.EditPanel.TabIndex = 6;
            grid.EditPanel.UpdateParentWindowClientHeight = false;
            grid.EditPanel.Visible = false;
           
            // The filter bar holds both date pickers, the remember box and both reference pickers;
            // their Location values place them left to right at x 10, 155, 300, 407 and 563.
            grid.Filter.Controls.Add(dtFrom);
            grid.Filter.Controls.Add(dtTo);


            grid.Filter.Controls.Add(chkRemember);
            grid.Filter.Controls.Add(refFilter1);
            grid.Filter.Controls.Add(refFilter2);
            grid.Filter.Dock = DockStyle.Top;
            grid.Filter.FastLayout = true;
            grid.Filter.Location = new Point(0, 52);
            grid.Filter.Name = a.h.밆미();
            grid.Filter.Padding = new Padding(8);
            grid.Filter.Size = new Size(1510, 78);
            grid.Filter.TabIndex = 2;
            grid.Filter.UpdateParentWindowClientHeight = false;
           
            grid.Location = new Point(0, 0);
            grid.Margin = new Padding(6, 8, 6, 8);
            grid.MaxRowCout = 1000;
            grid.Name = a.h.밆밋();
            grid.Padding = new Padding(24, 25, 24, 25);
            grid.PreviewPanel.BackColor = SystemColors.Window;
            grid.PreviewPanel.Dock = DockStyle.Bottom;
            grid.PreviewPanel.FastLayout = false;
            grid.PreviewPanel.Location = new Point(24, 838);
            grid.PreviewPanel.Name = a.h.밆뮵();
            grid.PreviewPanel.Size = new Size(1510, 99);
            grid.PreviewPanel.TabIndex = 5;
            grid.PreviewPanel.UpdateParentWindowClientHeight = false;
            // Rows sort descending by the same property that column1 shows.
            grid.PrimarySortAscend = false;
            grid.PrimarySortPropertyName = a.h.뮾();
            grid.ReadOnlyEnableDetails = false;
            grid.Size = new Size(1558, 1011);
            grid.StartMode = FastIIDatagrid.FormStartMode.Look;
            grid.State = FastIIDatagrid.FormWinState.Look;
            grid.TabIndex = 0;
           
            // btnOpen sits after a separator in the grid's toolbar.
            grid.Tools.Items.AddRange(new ToolStripItem[] { separator, btnOpen });
            grid.Tools.Location = new Point(24, 25);
            grid.Tools.Name = a.h.밆뮬();
            grid.Tools.Size = new Size(1510, 32);
            grid.Tools.TabIndex = 0;

            grid.Tree.BackColor = SystemColors.InactiveBorder;
            
            // All ten columns bind to the same type a.h.뮴믫(), each to one property; columns 1, 2,
            // 8 and 10 set no caption, and every column uses the same DateTimeNull value.
            column1.DataConnection.FullTypeName = a.h.뮴믫();
            column1.DataConnection.PropertyName = a.h.뮾();
            column1.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            column1.DateTimeToLocalTime = true;
            column2.DataConnection.FullTypeName = a.h.뮴믫();
            column2.DataConnection.PropertyName = a.h.믹();
            column2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            column2.DateTimeToLocalTime = true;
            column3.Caption.Caption = a.h.바밑();
            column3.Caption.Used = true;
            column3.DataConnection.FullTypeName = a.h.뮴믫();
            column3.DataConnection.PropertyName = a.h.뮴믠();
            column3.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            // Columns 3 and 4 share one MeasureValue, while columns 7 and 9 each set a different
            // one.
            column3.MeasureValue.MeasureValue = a.h.믂믄();
            column3.MeasureValue.Used = true;
            column4.Caption.Caption = a.h.믣();


            column4.Caption.Used = true;
            column4.DataConnection.FullTypeName = a.h.뮴믫();
            column4.DataConnection.PropertyName = a.h.뮴믅();
            column4.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            column4.MeasureValue.MeasureValue = a.h.믂믄();
            column4.MeasureValue.Used = true;
            column5.Caption.Caption = a.h.뮴뮮();
            
            column5.Caption.Used = true;
            column5.DataConnection.FullTypeName = a.h.뮴믫();
            column5.DataConnection.PropertyName = a.h.바믏();
            column5.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            column6.Caption.Caption = a.h.뮴믵();
            column6.Caption.Used = true;
            column6.DataConnection.FullTypeName = a.h.뮴믫();
            column6.DataConnection.PropertyName = a.h.바밅();
            column6.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            column7.Caption.Caption = a.h.바믕();
            column7.Caption.Used = true;
            column7.DataConnection.FullTypeName = a.h.뮴믫();
            column7.DataConnection.PropertyName = a.h.바믭();
            column7.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            column7.MeasureValue.MeasureValue = a.h.뮴믾();
            column7.MeasureValue.Used = true;
            // column8 binds the property that refFilter1 uses as its caption property, and column9
            // the one refFilter2 uses.
            column8.DataConnection.FullTypeName = a.h.뮴믫();
            column8.DataConnection.PropertyName = a.h.믻();
            column8.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            column9.Caption.Caption = a.h.바믈();
            column9.Caption.Used = true;
            column9.DataConnection.FullTypeName = a.h.뮴믫();
            column9.DataConnection.PropertyName = a.h.바믻();
            column9.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            column9.MeasureValue.MeasureValue = a.h.뮴믔();
            column9.MeasureValue.Used = true;
            // The last column is the only one set to autosize.
            column10.Autosize = true;
            column10.DataConnection.FullTypeName = a.h.뮴믫();
            column10.DataConnection.PropertyName = a.h.뮺();
            column10.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);


            grid.Tree.Columns = [column1,
                    column2,
                    column3,
                    column4,
                    column5,
                    column6,
                    column7,
                    column8,
                    column9,
                    column10];
            grid.Tree.Dock = DockStyle.Fill;
            grid.Tree.DoubleClickedRow = false;
            grid.Tree.Location = new Point(24, 82);
            grid.Tree.Name = a.h.밆믶();
            grid.Tree.RowHeight = 16;
            grid.Tree.SelectedIndex = 0;
            grid.Tree.Size = new Size(1510, 623);
            grid.Tree.TabIndex = 8;
            grid.Tree.UseFilter = true;
            
            // Handlers are attached after all grid properties are set, so none of them can run
            // while the properties above are being assigned.
            grid.OnLoadData += Grid_LoadData;
            grid.OnDeleteObject += Grid_DeleteObject;
            grid.OnDoubleClickObject += Grid_DoubleClickObject;
            grid.OnActionInvoked += Grid_ActionInvoked;
          



            collapsePanel.Dock = DockStyle.Top;


            collapsePanel.Header.Font = new Font(a.h.뮻(), 9F);
            collapsePanel.Header.Image = (Image)resources.GetObject(a.h.밈밒());
            collapsePanel.Header.Name = a.h.밈뮰();
            collapsePanel.Header.TabIndex = 0;
            collapsePanel.Header.TabStop = false;
            collapsePanel.Header.Text = a.h.뮴므();
            collapsePanel.Header.ValidationImage = (Image)resources.GetObject(a.h.밈뮳());
            collapsePanel.LastOpenedHeight = 200;
            collapsePanel.Location = new Point(0, 0);
            collapsePanel.Margin = new Padding(4, 5, 4, 5);
            collapsePanel.Name = a.h.밈뮺();
            collapsePanel.Panel.Dock = DockStyle.Top;
            collapsePanel.Panel.FastLayout = true;
            collapsePanel.Panel.Location = new Point(0, 52);
            collapsePanel.Panel.Name = a.h.밈믎();
            collapsePanel.Panel.Padding = new Padding(8);
            collapsePanel.Panel.Size = new Size(1007, 16);
            collapsePanel.Panel.TabIndex = 2;
            collapsePanel.Panel.UpdateParentWindowClientHeight = false;
            collapsePanel.Size = new Size(1007, 71);
            collapsePanel.TabIndex = 0;

                            dtFrom.Caption.Caption = a.h.및();
            dtFrom.Caption.Used = true;
            dtFrom.Format.Format = a.h.뮴밆();
            dtFrom.Format.Used = true;
            dtFrom.Location = new Point(10, 10);
            dtFrom.Name = a.h.뮴뮴();
            dtFrom.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            dtFrom.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            dtFrom.Size = new Size(141, 47);
            dtFrom.TabIndex = 0;
            dtFrom.ValidationState = true;
            // Placeholder that the data constructor overwrites; the language-only constructor
            // keeps it.
            dtFrom.Value = new DateTime(1899, 12, 31, 23, 0, 0, DateTimeKind.Unspecified);
            dtTo.Caption.Caption = a.h.밄();
            dtTo.Caption.Used = true;
            dtTo.Format.Format = a.h.뮴밆();
            dtTo.Format.Used = true;
            dtTo.Location = new Point(155, 10);
            dtTo.Name = a.h.뮴믛();
            dtTo.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            dtTo.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            dtTo.Size = new Size(141, 47);
            dtTo.TabIndex = 1;
            dtTo.ValidationState = true;
            // Same placeholder as dtFrom, replaced in the same way.
            dtTo.Value = new DateTime(1899, 12, 31, 23, 0, 0, DateTimeKind.Unspecified);

            chkRemember.Caption.Caption = a.h.뮴밇();
            chkRemember.Caption.Used = true;
            chkRemember.Location = new Point(300, 10);
            chkRemember.Name = a.h.뮴뮲();
            chkRemember.Size = new Size(103, 58);
            // TabIndex 4 puts the remember box last in tab order, although on screen it sits
            // between dtTo and refFilter1.
            chkRemember.TabIndex = 4;
            chkRemember.Text = a.h.뮴믄();
            chkRemember.ValidationState = true;
            chkRemember.Value = false;
            // refFilter1 also sets Reference.Reference to a type and property, which refFilter2
            // does not set.
            refFilter1.DataConnection.FullTypeName = a.h.뮴밈();
            refFilter1.DataConnection.PropertyName = a.h.밎();
            refFilter1.DataConnection.RefCaptionPropertyName = a.h.믻();
            // Key and ValueLong start at 0L; ValueLong is the value Grid_LoadData passes on to
            // Load.
            refFilter1.Key = 0L;
            refFilter1.Location = new Point(407, 10);
            refFilter1.Name = a.h.뮴믝();
            refFilter1.Reference.Reference.FullTypeName = a.h.밈뮨();
            refFilter1.Reference.Reference.PropertyName = a.h.밎();
            refFilter1.Size = new Size(152, 47);
            refFilter1.TabIndex = 2;
            refFilter1.ValidationState = true;
            refFilter1.ValueLong = 0L;
            refFilter2.DataConnection.FullTypeName = a.h.뮴밈();
            refFilter2.DataConnection.PropertyName = a.h.뮴뮶();
            refFilter2.DataConnection.RefCaptionPropertyName = a.h.바믻();
            refFilter2.Key = 0L;
            refFilter2.Location = new Point(563, 10);
            refFilter2.Name = a.h.뮴뮼();
            refFilter2.Size = new Size(152, 47);
            refFilter2.TabIndex = 3;
            refFilter2.ValidationState = true;
            refFilter2.ValueLong = 0L;
            separator.Name = a.h.믂믑();
            separator.Size = new Size(6, 32);
            btnOpen.AutoToolTip = false;
            btnOpen.Image = (Image)resources.GetObject(a.h.바뮨());
            btnOpen.ImageTransparentColor = Color.Magenta;
            btnOpen.Name = a.h.바밤();
            btnOpen.Size = new Size(145, 29);
            btnOpen.Text = a.h.바믜();
            // The Open button and a row double-click both end up in BtnOpen_Click.
            btnOpen.Click += BtnOpen_Click;
            AutoScaleDimensions = new SizeF(9F, 20F);
            // With AutoScaleMode.Font and the 9 by 20 base dimensions, the form rescales its
            // controls when the running font measures differently.
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1558, 1011);
            // grid is the form's only direct child and fills the client area through
            // DockStyle.Fill.
            Controls.Add(grid);
            Icon = (Icon)resources.GetObject(a.h.믯());
            Margin = new Padding(4, 5, 4, 5);
            Name = a.h.뮴밂();
            StartPosition = FormStartPosition.CenterScreen;
            Text = a.h.뮴밥();
            // Ties SaveSettings to every closing of the form.
            FormClosing += Form_FormClosing;
            // Layout resumes from the innermost containers out to the form, and PerformLayout on
            // the filter bar and on the grid applies their pending layout once.
            grid.EditPanel.ResumeLayout(false);
            grid.Filter.ResumeLayout(false);
            grid.Filter.PerformLayout();
            grid.ResumeLayout(false);
            grid.PerformLayout();
            collapsePanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
