/*
 * Lists bbDKEYDATA records in a read-only FastIIDatagrid, filtered by a date range and two
 * reference pickers, and lets the user open a record's detail dialog or export its stored data
 * file to disk. The grid pulls rows through LoadData, which opens a database commander from info
 * on each load; delete, double-click and action events from the grid are routed to handlers here.
 * The date range and the remember flag persist through three application settings: they are
 * restored in the info constructor before the grid initializes, and written when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.DBII;
using System.IO;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    public class frmFastIIDKeydataLarge : Form
    {
        public bbDBAppInfo info;

        private IContainer components;
        private FastIIDatagrid grid;
        private FastIICollapsePanel collapsePanel;
        private ToolStripSeparator toolSeparator;
        private ctrlFastIIDatetime dtFrom;
        private ctrlFastIIDatetime dtTo;
        private ctrlFastIIReference refFilter1;
        private ctrlFastIIReference refFilter2;
        private ToolStripButton btnDetail;
        private ToolStripButton btnSave;
        private SaveFileDialog saveFileDialog;
        private ctrlFastIIBool chkRemember;
        private FolderBrowserDialog folderBrowserDialog;

        public static bbVersionText v00 = new bbVersionText(a.h.뮴밁(), a.h.뮴밠());

        /// <summary>
        /// This is null when nothing is selected or the selection is not a bbDKEYDATA.
        /// </summary>
        public bbDKEYDATA DKeydata => grid.SelectedObject is bbDKEYDATA ? (bbDKEYDATA)grid.SelectedObject : null;

        public static bbAppSetting<bool> SET_REMEMBER = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
        /// <summary>
        /// The stored From and To filter dates; Save() writes them and Load() reads them only while
        /// the remember flag is set.
        /// </summary>
        public static bbAppSetting<DateTime> SET_CAS_OD = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION, default(DateTime));
        public static bbAppSetting<DateTime> SET_CAS_DO = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION, default(DateTime));

        /// <summary>
        /// The dates are stored only while remembering is on. Turning it off keeps the old stored
        /// dates, but Load() then ignores them.
        /// </summary>
        private void Save()
        {
            SET_REMEMBER.Value_USER = chkRemember.Value;
            if (chkRemember.Value)
            {
                SET_CAS_OD.Value_USER = dtFrom.Value;
                SET_CAS_DO.Value_USER = dtTo.Value;
            }
        }

        private void Load()
        {
            // The flag falls back to false, so the stored dates are ignored until the user has
            // once saved with remembering on.
            chkRemember.Value = SET_REMEMBER.GetValue(false);
            if (chkRemember.Value)
            {
                // The current control values act as fallbacks, so the constructor's defaults
                // survive when nothing usable is stored.
                dtFrom.Value = SET_CAS_OD.GetValue(dtFrom.Value);
                dtTo.Value = SET_CAS_DO.GetValue(dtTo.Value);
            }
        }

        /// <summary>
        /// This constructor only builds and localizes the controls; info stays unset, and it sets
        /// no date defaults, calls no Load() and does not initialize the grid.
        /// </summary>
        public frmFastIIDKeydataLarge(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

        }

        /// <summary>
        /// Order matters here: the date controls get their defaults first because Load() passes the
        /// current values as fallbacks, and Load() runs before grid.Initialize() so the grid starts
        /// with the restored dates. The default range runs from five years back to tomorrow, so
        /// records stamped later today still fall inside it.
        /// </summary>
        public frmFastIIDKeydataLarge(bbDBAppInfo info)
        {
            this.info = info;
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
            dtFrom.Value = DateTime.Now.AddYears(-5);
            // For example, a form opened at 10:00 gets a To value of 10:00 tomorrow, so a record
            // stamped at 15:00 today is still inside the range.
            dtTo.Value = DateTime.Now.AddDays(1);
            Load();
            grid.StartMode = FastIIDatagrid.FormStartMode.Look;
            grid.State = FastIIDatagrid.FormWinState.Look;
            grid.Initialize();
        }

        private void FormClosing(object sender, FormClosingEventArgs e)
        {
            Save();
        }
        /// <summary>
        /// Rows are limited to the current user's web group, the date range and both references,
        /// capped at grid.MaxRowCout (5000).
        /// </summary>
        private void LoadData(out object[] data)
        {
            // The commander is disposed as soon as Load returns, because the rows are already held
            // in the returned array.
            using (var commander = info.Database.CreateCommander())
            {
                data = bbDKEYDATA.Load(commander,
                    info.Uzivatel.ID_WEBGROUP,
                    dtFrom.Value, dtTo.Value, refFilter1.ValueLong, refFilter2.ValueLong, a.h.믾(), grid.MaxRowCout);
            }

        }
        private void DeleteRow(object deletedObject)
        {
            // Objects that are not bbDKEYDATA are skipped without a database call.
            var item = deletedObject as bbDKEYDATA;
            if (item == null) return;

            using (var commander = info.Database.CreateCommander())
            {
                item.Delete(commander, true);
            }

        }

        private void FormAction(object sender, string action, object data)
        {
            // Every grid action goes to the shared handler together with this form's connection
            // info.
            FRM_FastII.CommonAction(info, sender, action, data);
        }

        private void Double(object sender, EventArgs e)
        {
            // The sender and event arguments are never read, so the button click and OpenDetail
            // can share this handler; it always works from the grid's current selection.
            var item = grid.SelectedObject as bbDKEYDATA;
            if (item == null) return;

            // The detail dialog is modal and is disposed when it closes, and it receives only the
            // record's ID.
            using (var f = new frmVycteniKartyII(info, item.ID_DKEYDATA))
            {
                f.ShowDialog();
            }
        }
        private void Save(object sender, EventArgs e)
        {
            // Anything other than a bbDKEYDATA[] casts to null, and then nothing is saved.
            var items = grid.GetSelectedObjects() as bbDKEYDATA[];
            if (items == null || items.Length == 0)
            {
                return;
            }

            // A single record goes to a file the user picks, with its FILENAME offered as the
            // default name.
            if (items.Length == 1)
            {
                var item = items[0];
                saveFileDialog.FileName = item.FILENAME;
                if (saveFileDialog.ShowDialog(this) != DialogResult.OK) return;

                using (var commander = info.Database.CreateCommander())
                {
                    // The file bytes come from the database while the commander is still open, so
                    // fetching and writing happen within one connection scope.
                    var arr = item.GetDataFile(commander);

                    using (FileStream fs = new FileStream(saveFileDialog.FileName, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(arr, 0, arr.Length);
                    }
                }
            }

            // Several records go into one chosen folder under their own FILENAME values.
            // FileMode.Create overwrites existing files, so a later record with the same FILENAME
            // replaces an earlier one.
            if (items.Length > 1)
            {
                if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK) return;

                // One commander serves every record. An exception on any record ends the loop, and
                // files already written stay on disk.
                using (var commander = info.Database.CreateCommander())
                {
                    foreach (var item in items)
                    {
                        var arr = item.GetDataFile(commander);

                        using (FileStream fs = new FileStream(Path.Combine(folderBrowserDialog.SelectedPath, item.FILENAME), FileMode.Create, FileAccess.Write))
                        {
                            fs.Write(arr, 0, arr.Length);
                        }
                    }

                }

            }



        }
        /// <summary>
        /// The passed object is ignored and the grid's current selection is opened. handled is true even
        /// when nothing was selected.
        /// </summary>
        private void OpenDetail(object selectedObject, out bool handled)
        {
            // Nulls are passed because Double ignores both of its arguments.
            Double(null, null);
            handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with its filter strip, a collapse panel, six columns bound to record
        /// properties and a toolbar with the detail and save buttons. The grid sorts in descending
        /// order on its primary property. OnLoadData, OnDeleteObject, OnDoubleClickObject and
        /// OnActionInvoked are wired to this form's handlers, and FormClosing triggers Save(). The
        /// date values set here are replaced by the info constructor before the grid first loads.
        /// The reference filters start at 0.
        /// </summary>
        private void InitializeComponent()
        {
            FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn4 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn5 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn6 = new FastTreeListHeaderColumn();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFastIIDKeydataLarge));
            this.grid = new FastIIDatagrid();
            this.collapsePanel = new FastIICollapsePanel();
            this.dtFrom = new ctrlFastIIDatetime();
            this.dtTo = new ctrlFastIIDatetime();
            this.chkRemember = new ctrlFastIIBool();
            this.refFilter1 = new ctrlFastIIReference();
            this.refFilter2 = new ctrlFastIIReference();
            this.toolSeparator = new ToolStripSeparator();
            this.btnDetail = new ToolStripButton();
            this.btnSave = new ToolStripButton();
            this.saveFileDialog = new SaveFileDialog();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.grid.EditPanel.SuspendLayout();
            this.grid.Filter.SuspendLayout();
            this.grid.SuspendLayout();
            this.collapsePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.BackColor = SystemColors.Window;
            this.grid.DataMode = FastIIDatagrid.FormDataMode.LoadFull;
            this.grid.Dock = DockStyle.Fill;
            this.grid.DynamicSearch = true;
            // 
            // grid.EditPanel
            // 
            this.grid.EditPanel.AutoScroll = true;
            this.grid.EditPanel.Controls.Add(this.collapsePanel);
            this.grid.EditPanel.Dock = DockStyle.Fill;
            this.grid.EditPanel.FastLayout = false;
            this.grid.EditPanel.Location = new Point(16, 73);
            this.grid.EditPanel.Name = a.h.밆밗();
            this.grid.EditPanel.Size = new Size(1007, 519);
            this.grid.EditPanel.TabIndex = 6;
            this.grid.EditPanel.UpdateParentWindowClientHeight = false;
            this.grid.EditPanel.Visible = false;
            // 
            // grid.Filter
            // 
            this.grid.Filter.Controls.Add(this.dtFrom);
            this.grid.Filter.Controls.Add(this.dtTo);
            this.grid.Filter.Controls.Add(this.chkRemember);
            this.grid.Filter.Controls.Add(this.refFilter1);
            this.grid.Filter.Controls.Add(this.refFilter2);
            this.grid.Filter.Dock = DockStyle.Top;
            this.grid.Filter.FastLayout = true;
            this.grid.Filter.Location = new Point(0, 34);
            this.grid.Filter.Name = a.h.밆미();
            this.grid.Filter.Padding = new Padding(8);
            this.grid.Filter.Size = new Size(1007, 58);
            this.grid.Filter.TabIndex = 2;
            this.grid.Filter.UpdateParentWindowClientHeight = false;
            this.grid.Location = new Point(0, 0);
            this.grid.Margin = new Padding(4, 5, 4, 5);
            this.grid.MaxRowCout = 5000;
            this.grid.Name = a.h.밆밋();
            this.grid.Padding = new Padding(16);
            // 
            // grid.PreviewPanel
            // 
            this.grid.PreviewPanel.BackColor = SystemColors.Window;
            this.grid.PreviewPanel.Dock = DockStyle.Bottom;
            this.grid.PreviewPanel.FastLayout = false;
            this.grid.PreviewPanel.Location = new Point(16, 510);
            this.grid.PreviewPanel.Name = a.h.밆뮵();
            this.grid.PreviewPanel.Size = new Size(1007, 99);
            this.grid.PreviewPanel.TabIndex = 5;
            this.grid.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.grid.PrimarySortAscend = false;
            this.grid.PrimarySortPropertyName = a.h.믹();
            this.grid.ReadOnlyEnableDetails = false;
            this.grid.Size = new Size(1039, 657);
            this.grid.StartMode = FastIIDatagrid.FormStartMode.Look;
            this.grid.State = FastIIDatagrid.FormWinState.Look;
            this.grid.TabIndex = 0;
            // 
            // grid.Tools
            // 
            this.grid.Tools.Items.AddRange(new ToolStripItem[] {
                this.toolSeparator,
                this.btnDetail,
                this.btnSave});
            this.grid.Tools.Location = new Point(16, 16);
            this.grid.Tools.Name = a.h.밆뮬();
            this.grid.Tools.Size = new Size(1007, 25);
            this.grid.Tools.TabIndex = 0;
            // 
            // grid.Tree
            // 
            this.grid.Tree.BackColor = SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = a.h.뮴밈();
            fastTreeListHeaderColumn1.DataConnection.PropertyName = a.h.반();
            fastTreeListHeaderColumn1.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn1.DateTimeToLocalTime = true;
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = a.h.뮴밈();
            fastTreeListHeaderColumn2.DataConnection.PropertyName = a.h.뮾();
            fastTreeListHeaderColumn2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.DateTimeToLocalTime = true;
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = a.h.뮴밈();
            fastTreeListHeaderColumn3.DataConnection.PropertyName = a.h.믹();
            fastTreeListHeaderColumn3.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn3.DateTimeToLocalTime = true;
            fastTreeListHeaderColumn4.Caption.Used = true;
            fastTreeListHeaderColumn4.DataConnection.FullTypeName = a.h.뮴밈();
            fastTreeListHeaderColumn4.DataConnection.PropertyName = a.h.뮴밡();
            fastTreeListHeaderColumn4.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn4.MeasureValue.MeasureValue = a.h.믂믄();
            fastTreeListHeaderColumn4.MeasureValue.Used = true;
            fastTreeListHeaderColumn5.DataConnection.FullTypeName = a.h.뮴밈();
            fastTreeListHeaderColumn5.DataConnection.PropertyName = a.h.뮴뮽();
            fastTreeListHeaderColumn5.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn6.Autosize = true;
            fastTreeListHeaderColumn6.DataConnection.FullTypeName = a.h.뮴밈();
            fastTreeListHeaderColumn6.DataConnection.PropertyName = a.h.믢뮫();
            fastTreeListHeaderColumn6.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.grid.Tree.Columns = new FastTreeListHeaderColumn[] {
                fastTreeListHeaderColumn1,
                fastTreeListHeaderColumn2,
                fastTreeListHeaderColumn3,
                fastTreeListHeaderColumn4,
                fastTreeListHeaderColumn5,
                fastTreeListHeaderColumn6};
            this.grid.Tree.Dock = DockStyle.Fill;
            this.grid.Tree.DoubleClickedRow = false;
            this.grid.Tree.Location = new Point(16, 57);
            this.grid.Tree.Name = a.h.밆믶();
            this.grid.Tree.RowHeight = 16;
            this.grid.Tree.SelectedIndex = 0;
            this.grid.Tree.Size = new Size(1007, 358);
            this.grid.Tree.TabIndex = 8;
            this.grid.Tree.UseFilter = true;
            this.grid.OnLoadData += new FastIIDatagrid.LoadData(this.LoadData);
            this.grid.OnDeleteObject += new FastIIDatagrid.DeleteObject(this.DeleteRow);
            this.grid.OnDoubleClickObject += new FastIIDatagrid.DoubleClickObject(this.OpenDetail);
            this.grid.OnActionInvoked += new FastIIActionInvoked(this.FormAction);
            // 
            // collapsePanel
            // 
            this.collapsePanel.Dock = DockStyle.Top;
            // 
            // collapsePanel.Header
            // 
            this.collapsePanel.Header.Font = new Font(a.h.뮻(), 9F);
            this.collapsePanel.Header.Image = (Image)resources.GetObject(a.h.밈밒());
            this.collapsePanel.Header.Name = a.h.밈뮰();
            this.collapsePanel.Header.TabIndex = 0;
            this.collapsePanel.Header.TabStop = false;
            this.collapsePanel.Header.Text = a.h.뮴므();
            this.collapsePanel.Header.ValidationImage = (Image)resources.GetObject(a.h.밈뮳());
            this.collapsePanel.LastOpenedHeight = 200;
            this.collapsePanel.Location = new Point(0, 0);
            this.collapsePanel.Margin = new Padding(4, 5, 4, 5);
            this.collapsePanel.Name = a.h.밈뮺();
            // 
            // collapsePanel.Panel
            // 
            this.collapsePanel.Panel.Dock = DockStyle.Top;
            this.collapsePanel.Panel.FastLayout = true;
            this.collapsePanel.Panel.Location = new Point(0, 34);
            this.collapsePanel.Panel.Name = a.h.밈믎();
            this.collapsePanel.Panel.Padding = new Padding(8);
            this.collapsePanel.Panel.Size = new Size(1007, 16);
            this.collapsePanel.Panel.TabIndex = 2;
            this.collapsePanel.Panel.UpdateParentWindowClientHeight = false;
            this.collapsePanel.Size = new Size(1007, 71);
            this.collapsePanel.TabIndex = 0;
            // 
            // dtFrom
            // 
            this.dtFrom.Caption.Caption = a.h.및();
            this.dtFrom.Caption.Used = true;
            this.dtFrom.Format.Format = a.h.뮴밆();
            this.dtFrom.Format.Used = true;
            this.dtFrom.Location = new Point(10, 10);
            this.dtFrom.Name = a.h.뮴뮴();
            this.dtFrom.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.dtFrom.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtFrom.Size = new Size(105, 36);
            this.dtFrom.TabIndex = 0;
            this.dtFrom.ValidationState = true;
            this.dtFrom.Value = new DateTime(1899, 12, 31, 23, 0, 0, 0);
            // 
            // dtTo
            // 
            this.dtTo.Caption.Caption = a.h.밄();
            this.dtTo.Caption.Used = true;
            this.dtTo.Format.Format = a.h.뮴밆();
            this.dtTo.Format.Used = true;
            this.dtTo.Location = new Point(119, 10);
            this.dtTo.Name = a.h.뮴믛();
            this.dtTo.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.dtTo.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtTo.Size = new Size(105, 36);
            this.dtTo.TabIndex = 1;
            this.dtTo.ValidationState = true;
            this.dtTo.Value = new DateTime(1899, 12, 31, 23, 0, 0, 0);
            // 
            // chkRemember
            // 
            this.chkRemember.Caption.Caption = a.h.뮴밇();
            this.chkRemember.Caption.Used = true;
            this.chkRemember.Location = new Point(228, 10);
            this.chkRemember.Name = a.h.뮴뮲();
            this.chkRemember.Size = new Size(70, 38);
            this.chkRemember.TabIndex = 4;
            this.chkRemember.Text = a.h.뮴믄();
            this.chkRemember.ValidationState = true;
            this.chkRemember.Value = false;
            // 
            // refFilter1
            // 
            this.refFilter1.DataConnection.FullTypeName = a.h.뮴밈();
            this.refFilter1.DataConnection.PropertyName = a.h.밎();
            this.refFilter1.DataConnection.RefCaptionPropertyName = a.h.믻();
            this.refFilter1.Key = 0L;
            this.refFilter1.Location = new Point(302, 10);
            this.refFilter1.Name = a.h.뮴믝();
            this.refFilter1.Reference.Reference.FullTypeName = a.h.밈뮨();
            this.refFilter1.Reference.Reference.PropertyName = a.h.밎();
            this.refFilter1.Size = new Size(129, 36);
            this.refFilter1.TabIndex = 2;
            this.refFilter1.ValidationState = true;
            this.refFilter1.ValueLong = 0L;
            // 
            // refFilter2
            // 
            this.refFilter2.DataConnection.FullTypeName = a.h.뮴밈();
            this.refFilter2.DataConnection.PropertyName = a.h.뮴뮶();
            this.refFilter2.DataConnection.RefCaptionPropertyName = a.h.바믻();
            this.refFilter2.Key = 0L;
            this.refFilter2.Location = new Point(435, 10);
            this.refFilter2.Name = a.h.뮴뮼();
            this.refFilter2.Size = new Size(129, 36);
            this.refFilter2.TabIndex = 3;
            this.refFilter2.ValidationState = true;
            this.refFilter2.ValueLong = 0L;
            // 
            // toolSeparator
            // 
            this.toolSeparator.Name = a.h.믂믑();
            this.toolSeparator.Size = new Size(6, 25);
            // 
            // btnDetail
            // 
            this.btnDetail.AutoToolTip = false;
            this.btnDetail.Image = (Image)resources.GetObject(a.h.바뮨());
            this.btnDetail.ImageTransparentColor = Color.Magenta;
            this.btnDetail.Name = a.h.바밤();
            this.btnDetail.Size = new Size(102, 22);
            this.btnDetail.Text = a.h.바믜();
            this.btnDetail.Click += new EventHandler(this.Double);
            // 
            // btnSave
            // 
            this.btnSave.AutoToolTip = false;
            this.btnSave.Image = (Image)resources.GetObject(a.h.믢밅());
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = a.h.믢밄();
            this.btnSave.Size = new Size(111, 22);
            this.btnSave.Text = a.h.뮴뮪();
            this.btnSave.Click += new EventHandler(this.Save);
            // 
            // frmFastIIDKeydataLarge
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1039, 657);
            this.Controls.Add(this.grid);
            this.Icon = (Icon)resources.GetObject(a.h.믯());
            this.Name = a.h.뮴뮰();
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = a.h.믢믍();
            base.FormClosing += new FormClosingEventHandler(this.FormClosing);
            this.grid.EditPanel.ResumeLayout(false);
            this.grid.Filter.ResumeLayout(false);
            this.grid.Filter.PerformLayout();
            this.grid.ResumeLayout(false);
            this.grid.PerformLayout();
            this.collapsePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
