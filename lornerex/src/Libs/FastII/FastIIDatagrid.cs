/*
 * Reusable list-and-form control: a tree grid shows records the host supplies through OnLoadData,
 * a collapsible filter panel narrows them, a preview panel mirrors the selected row, and an edit
 * panel fills the whole area to insert or update one record. The FormWinState held in state drives
 * UpdateStates, which shows or hides panels and toolbar items, so most actions just change State
 * and let the layout follow. Row selection stores the record in SelectedObject, and the accept,
 * edit, delete and print handlers act on it. Nothing loads and UpdateStates stays inert until
 * Initialize is called once after the host has wired its events.
 */
using lornerex.App;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Libs.FastII
{
    /// <summary>
    /// Grid that also implements IFastIIDataObject, so an enclosing FastII container can push
    /// values into, read values from and validate its child controls like any other FastII control.
    /// </summary>
    [Designer(typeof(FastControlDesigner))]
    public class FastIIDatagrid : UserControl, IFastIIDataObject
    {
        #region FastIIDatagridDesignerAssistent
        public const int AsistentReserve = 72;
        /// <summary>
        /// Logical-unit width added to gridPanel's right padding in the constructor, converted
        /// through LogicalToDeviceUnits before use.
        /// </summary>
        public const int AsistentReserveGrid = 16;
        /// <summary>
        /// Logical-unit offset used twice in the constructor: it grows gridPanel's height and
        /// becomes the logo's top padding.
        /// </summary>
        public const int LogoShiftDown = 8;
        #endregion

        #region Enums
        /// <summary>
        /// How the control behaves inside a Form. UpdateRecord starts in the edit view and closes
        /// the form on accept or cancel of that edit. InsertRecord closes it after accepting or
        /// cancelling an insert. SelectOrInsert closes it after an accepted insert but returns to
        /// the list on cancel. Look adds no closing beyond what the list view does in every mode.
        /// </summary>
        public enum FormStartMode
        {
            Look,
            UpdateRecord,
            InsertRecord,
            SelectOrInsert
        }

        public enum FormDataMode
        {
            LoadFull,
            LoadFilter
        }

        /// <summary>
        /// The three layouts UpdateStates switches between: the list with preview and filter, or
        /// the full-size edit panel for a new record or an existing one.
        /// </summary>
        public enum FormWinState
        {
            Look,
            Insert,
            Update
        }
        #endregion

        #region Fields
        /// <summary>
        /// Record the toolbar actions work on. It is set from the grid's row selection while in
        /// Look, and replaced by the freshly created object when New is used, so a caller can read
        /// it after a hosting form closes with OK.
        /// </summary>
        public object SelectedObject;

        /// <summary>
        /// Guards Initialize against running twice and makes RefreshData and filter-driven reloads
        /// do nothing before it has run.
        /// </summary>
        private bool initialized = false;

        bool dynamicSearch = false;
        FormStartMode startMode = FormStartMode.Look;
        FormDataMode dataMode = FormDataMode.LoadFull;
        FormWinState state = FormWinState.Look;
        bool readOnly = false;
        #endregion

        #region Events Handlers
        public delegate void StateChanged(FormWinState newState);
        /// <summary>
        /// The host fills data with the records to show; a null array is accepted and counted as
        /// zero records.
        /// </summary>
        public delegate void LoadData(out object[] data);
        /// <summary>
        /// Leaving NewObject null cancels the New action without leaving the list.
        /// </summary>
        public delegate void CreateNewObject(out object NewObject);
        public delegate void InsertNewObject(object NewObject);
        public delegate void UpdateObject(object UpdatedObject);
        public delegate void DeleteObject(object DeletedObject);
        public delegate void PrintList(object[] objects);
        public delegate void PrintObject(object PrintedObject);
        /// <summary>
        /// Setting handled to true stops the double click from falling through to the accept
        /// action.
        /// </summary>
        public delegate void DoubleClickObject(object SelectedObject, out bool handled);

        [Category(".Fast")]
        public event StateChanged OnStateChanged = null;
        [Category(".Fast - Data")]
        public event LoadData OnLoadData = null;
        [Category(".Fast - Data")]
        public event CreateNewObject OnCreateNewObject = null;
        /// <summary>
        /// Subscribing here is what makes the New button visible. Likewise OnDeleteObject shows
        /// Delete, OnUpdateObject helps show Edit, and the two print events show their buttons.
        /// </summary>
        [Category(".Fast - Data")]
        public event InsertNewObject OnInsertNewObject = null;
        [Category(".Fast - Data")]
        public event UpdateObject OnUpdateObject = null;
        [Category(".Fast - Data")]
        public event DeleteObject OnDeleteObject = null;
        [Category(".Fast - Data")]
        public event PrintList OnPrintList = null;
        [Category(".Fast - Data")]
        public event PrintObject OnPrintObject = null;
        [Category(".Fast - Data")]
        public event DoubleClickObject OnDoubleClickObject = null;
        #endregion







        #region Components - DesignTime Properties
        /// <summary>
        /// Designer-friendly constructor that uses the application's current language object.
        /// </summary>
        public FastIIDatagrid()
            : this(bbApp.Lng)
        {
        }

        /// <summary>
        /// Builds the child controls and localizes their texts. It then widens gridPanel's right
        /// padding and shifts the logo down, both in device units so the spacing scales with
        /// display DPI.
        /// </summary>
        public FastIIDatagrid(bbLng lng)
        {
            InitializeComponent();

            bbLocalizationWinForms.Localize(lng, this, null);

            this.LogoPicture = FastIIColors.LogoImage128x32;

            Padding cP = gridPanel.Padding;
            // Adds to the existing padding instead of replacing it, so padding loaded from
            // resources is kept.
            gridPanel.Padding = new Padding(cP.Left, cP.Top, cP.Right + LogicalToDeviceUnits(AsistentReserveGrid), cP.Bottom);
            Control clgp = gridPanel;
            clgp.Height += LogicalToDeviceUnits(LogoShiftDown);

            logo.Padding = new Padding(0, LogicalToDeviceUnits(LogoShiftDown), 0, 0);
        }

        // Control.LogicalToDeviceUnits is missing from Mono's Windows Forms.
        private new int LogicalToDeviceUnits(int value) => lornerex.Libs.Utils.bbGraphics.LogicalToDeviceUnits(value);

        /// <summary>
        /// The host calls this once after wiring its data events; later calls return at once.
        /// </summary>
        public void Initialize()
        {
            if (initialized == true)
                return;
            // Set before anything else because RefreshData returns early while the flag is false.
            initialized = true;
            // Lifts the suspension set at construction, so UpdateStates lays out the control from
            // here on.
            suspendStates = false;
            // With StartMode UpdateRecord the state is already Update, so this opens the edit view
            // for SelectedObject; otherwise the list is loaded and the primary filter editor
            // opened.
            if (State == FormWinState.Update)
                toolEdit_Click(null, null);
            else
                RefreshData(true);
            // Needed for the Update path: toolEdit_Click sets State to the value it already has,
            // so the setter skips UpdateStates and this call does the layout.
            this.UpdateStates();
        }
        #endregion


        #region FastIIWait
        /// <summary>
        /// Progress window used by the delete handler and hidden in its finally blocks.
        /// </summary>
        private FastIIWait wait = new FastIIWait();
        #endregion



        private void FastIIDatagrid_Load(object sender, EventArgs e)
        {
        }






        #region UpdateStates
        /// <summary>
        /// Starts true so property setters run before Initialize do not rearrange the layout. The
        /// designer ignores it, so changes show at design time.
        /// </summary>
        private bool suspendStates = true;

        /// <summary>
        /// Applies the current State to panels and toolbar items, refreshes the record label and
        /// raises OnStateChanged. The three branches exclude each other because State holds one
        /// value. Layout is suspended for the whole pass and resumed in finally, even if
        /// OnStateChanged throws.
        /// </summary>
        public void UpdateStates()
        {
            if (suspendStates && !DesignMode)
                return;

            try
            {
                this.SuspendLayout();

                if (State == FormWinState.Look)
                {
                        this.Tree.Visible = true;
                        // At run time preview and filter are hidden when nothing was placed in
                        // them; the designer shows them so they can be filled.
                        this.PreviewPanel.Visible = DesignMode || this.PreviewPanel.Controls.Count > 0;
                        this.collapsePanelFilter.Visible = DesignMode || this.Filter.Controls.Count > 0;
                        this.EditPanel.Visible = false;

                        this.butAccept.Visible = true;
                        this.butAccept.Enabled = true;

                        this.butCancel.Visible = true;
                        // With DynamicSearch the grid reloads on every filter change, so the
                        // search button and its separator are hidden.
                        this.sepSearch.Visible = !this.DynamicSearch;
                        this.butSearch.Visible = !this.DynamicSearch;
                        if (this.ReadOnly == true)
                            this.butEdit.Text = FastIIDataGridLNG.Podrobnosti;
                        else
                            this.butEdit.Text = FastIIDataGridLNG.Upravit;
                        this.butNew.Visible = !ReadOnly && OnInsertNewObject != null;
                        this.butDelete.Visible = !ReadOnly && OnDeleteObject != null;
                        // Edit needs fields in EditPanel plus either an update handler or details
                        // allowed. In read-only mode the next block overrides this with
                        // ReadOnlyEnableDetails alone, so a read-only grid with details allowed
                        // shows the button even without OnUpdateObject.
                        this.butEdit.Visible = EditPanel.Controls.Count > 0 && (OnUpdateObject != null || ReadOnlyEnableDetails);
                        if (readOnly)
                        {
                            this.sepTools.Visible = this.ReadOnlyEnableDetails;
                            this.butEdit.Visible = this.ReadOnlyEnableDetails;
                        }
                        // Computed after the read-only block, so the separator shows exactly when
                        // one of the three buttons is visible. For example, ReadOnly true with
                        // ReadOnlyEnableDetails false hides New, Delete and Edit, and therefore
                        // the separator.
                        this.sepTools.Visible = this.butNew.Visible || this.butDelete.Visible || this.butEdit.Visible;
                        this.butPrintList.Visible = OnPrintList != null;
                        this.butPrintCard.Visible = OnPrintObject != null;
                        this.sepPrintTools.Visible = this.butPrintList.Visible || this.butPrintCard.Visible;

                        UpdateMessages();
                }

                if (State == FormWinState.Insert)
                {
                    this.Tree.Visible = false;
                    this.PreviewPanel.Visible = false;
                    this.collapsePanelFilter.Visible = false;
                    this.EditPanel.Visible = true;
                    this.EditPanel.Dock = DockStyle.Fill;

                    this.butAccept.Visible = true;
                    // In read-only mode the edit panel can be viewed, but Accept is disabled, so
                    // no values are written back.
                    this.butAccept.Enabled = !ReadOnly;

                    this.butCancel.Visible = true;
                    this.sepTools.Visible = false;
                    this.butNew.Visible = false;
                    this.butEdit.Visible = false;
                    this.butDelete.Visible = false;
                    this.sepSearch.Visible = false;
                    this.butSearch.Visible = false;
                    this.butPrintList.Visible = false;
                    this.butPrintCard.Visible = false;
                    this.sepPrintTools.Visible = false;

                    UpdateMessages();
                }

                if (State == FormWinState.Update)
                {
                    this.Tree.Visible = false;
                    this.PreviewPanel.Visible = false;
                    this.collapsePanelFilter.Visible = false;
                    this.EditPanel.Visible = true;
                    this.EditPanel.Dock = DockStyle.Fill;

                    this.butAccept.Visible = true;
                    this.butAccept.Enabled = !ReadOnly;

                    this.butCancel.Visible = true;
                    this.sepTools.Visible = false;
                    this.butNew.Visible = false;
                    this.butEdit.Visible = false;
                    this.butDelete.Visible = false;
                    this.sepSearch.Visible = false;
                    this.butSearch.Visible = false;
                    this.butPrintList.Visible = false;
                    // Unlike the insert view, the update view keeps the print-card button when
                    // OnPrintObject is handled.
                    this.butPrintCard.Visible = OnPrintObject != null;
                    this.sepPrintTools.Visible = this.butPrintCard.Visible;

                    UpdateMessages();
                }

                if (OnStateChanged != null)
                    OnStateChanged(this.state);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        [Category(".Fast")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FormWinState State
        {
            get { return state; }
            // Setting the same value returns without a relayout.
            set { if (state == value) return; state = value; UpdateStates(); }
        }

        [Category(".Fast")]
        [DefaultValue(false)]
        public bool DynamicSearch
        {
            get { return dynamicSearch; }
            // Calls UpdateStates even when the value is unchanged.
            set { dynamicSearch = value; UpdateStates(); }
        }

        [Category(".Fast")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FormStartMode StartMode
        {
            get { return startMode; }
            // UpdateRecord writes the state field directly, bypassing the State setter; other
            // modes leave the current state as it is. Before Initialize, the UpdateStates call
            // returns at once.
            set { if (value == FormStartMode.UpdateRecord) state = FormWinState.Update; startMode = value; UpdateStates(); }
        }

        [Category(".Fast")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FormDataMode DataMode
        {
            get { return dataMode; }
            set { dataMode = value; }
        }

        [Category(".Fast")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; UpdateStates(); }
        }

        /// <summary>
        /// Povolit detaily v modu bez editace ( jen cteni )
        /// </summary>
        bool readOnlyEnableDetails = true;
        [Category(".Fast")]
        [DefaultValue(true)]
        public bool ReadOnlyEnableDetails
        {
            get { return readOnlyEnableDetails; }
            set { readOnlyEnableDetails = value; UpdateStates(); }
        }

        /// <summary>
        /// Zero or below means no limit. Within this class only UpdateMessages reads it, to warn
        /// that the loaded data may be cut off.
        /// </summary>
        private int maxRowCount = -1;
        [Category(".Fast")]
        [DefaultValue(-1)]
        public int MaxRowCout
        {
            get { return maxRowCount; }
            set { maxRowCount = value; }
        }

        [Category(".Fast")]
        [DefaultValue("")]
        public string PrimarySortPropertyName
        {
            // Empty means no sort after loading; otherwise the name is passed to the grid header's
            // SortBy.
            get { return primarySortPropertyName; }
            set { primarySortPropertyName = value; }
        }
        private string primarySortPropertyName = "";

        [Category(".Fast")]
        [DefaultValue(true)]
        public bool PrimarySortAscend
        {
            get { return primarySortAscend; }
            set { primarySortAscend = value; }
        }
        private bool primarySortAscend = true;

        [Category(".Fast")]
        [DefaultValue("")]
        public string PrimaryFilterPropertyName
        {
            // Column whose filter editor RefreshData opens after a load when beginEditFilter is
            // true.
            get { return primaryFilterPropertyName; }
            set { primaryFilterPropertyName = value; }
        }
        private string primaryFilterPropertyName = "";

        [Category("Appearance")]
        [DefaultValue(null)]
        public Image LogoPicture 
        {
            // Forwards to the logo picture box; the constructor sets a default image.
            set { logo.Image = value; }
            get { return logo.Image; }
        }
        #endregion

        #region GridFilling
        /// <summary>
        /// Length of the last array from OnLoadData, or zero when it was null; drives the record
        /// label.
        /// </summary>
        private int recordCount = 0;

        /// <summary>
        /// Writes the status label for the current state. In Look, zero records gives the not-found
        /// text. A positive MaxRowCout at or below the count gives a red warning and a yellow
        /// filter panel: with limit 100, 100 loaded rows warn, and 42 show the count in blue.
        /// Colours are reset in the other cases, so an earlier warning does not linger.
        /// </summary>
        private void UpdateMessages()
        {
            if (State == FormWinState.Look)
            {
                if (recordCount == 0)
                {
                    lbRecords.Text = FastIIDataGridLNG.NenalezenZadnyZaznam;
                    lbRecords.ForeColor = Color.Blue;
                    collapsePanelFilter.BackColor = Color.White;
                }
                else if (MaxRowCout > 0 && MaxRowCout <= recordCount)
                {
                    lbRecords.Text = string.Format(FastIIDataGridLNG.NejsouZobrazenyVsechnyZaznamy, MaxRowCout);
                    lbRecords.ForeColor = Color.Red;
                    collapsePanelFilter.BackColor = Color.Yellow;
                }
                else
                {
                    lbRecords.Text = string.Format(FastIIDataGridLNG.NalezenoZaznamu, recordCount);
                    lbRecords.ForeColor = Color.Blue;
                    collapsePanelFilter.BackColor = Color.White;
                }
            }

            if (State == FormWinState.Insert)
                lbRecords.Text = FastIIDataGridLNG.VlozeniNovehoZaznamu;

            if (State == FormWinState.Update)
                lbRecords.Text = FastIIDataGridLNG.ProhlizeniUpravaZaznamu;
        }

        /// <summary>
        /// Asks the host for records, fills the grid, applies the primary sort, optionally opens
        /// the primary filter editor, and prepares rows last. It does nothing before Initialize or
        /// when no loader is subscribed, and the grid then keeps its rows.
        /// </summary>
        public void RefreshData(bool beginEditFilter)
        {
            if (!this.initialized) return;

            if (OnLoadData != null)
            {
                object[] data = null;
                OnLoadData(out data);

                recordCount = 0;
                if (data != null)
                    recordCount = data.Length;
                UpdateMessages();
                Tree.FromObjects(data);
                // Any exception from sorting is swallowed so the load still completes; the filter
                // step below does the same.
                try
                {
                    if (PrimarySortPropertyName != "")
                        if (PrimarySortAscend)
                            Tree.Header.SortBy(PrimarySortPropertyName, FastTreeListSortByCommand.Ascend);
                        else
                            Tree.Header.SortBy(PrimarySortPropertyName, FastTreeListSortByCommand.Descend);
                }
                catch { }
                try
                {
                    // Unlike the sort step, this tests only for null, so the default empty name
                    // still reaches BeginEditFilter; any exception there is swallowed.
                    if (beginEditFilter)
                        if (PrimaryFilterPropertyName != null)
                            Tree.BeginEditFilter(PrimaryFilterPropertyName);
                }
                catch { }
                Tree.PrepareRows();
            }
        }



        /// <summary>
        /// Wired to the filter panel's OnValueChanged. With DynamicSearch each filter edit reloads
        /// at once. Passing false keeps the reload from calling BeginEditFilter again.
        /// </summary>
        private void gridPanel_Changed(object sender, object value)
        {
            if (!this.initialized) return;

            if (DynamicSearch) RefreshData(false);
        }
        #endregion

        #region GridLook
        /// <summary>
        /// Wired to the grid's OnSelectRow. Only in Look does a selection replace SelectedObject,
        /// so an open edit keeps its record. The preview panel is then refilled and ControlsUpdated
        /// raised; count is not used.
        /// </summary>
        private void Grid_OnChangeFilter(int count, FastTreeGridRow RowSel)
        {
            if (State == FormWinState.Look)
            {
                SelectedObject = RowSel.DataObject;
                PreviewPanel.UpdateValues(SelectedObject);
                if (ControlsUpdated != null)
                    ControlsUpdated(this, null);
            }
        }
        #endregion

        #region GridActions
        /// <summary>
        /// Accept button, also reached from a one-match filter accept and from an unhandled double
        /// click. Exceptions from validation, value copying or host handlers are shown in a message
        /// box; one thrown before the state switch leaves the edit view open.
        /// </summary>
        private void toolAccept_Click(object sender, EventArgs e)
        {
            try
            {
                #region Look
                if (State == FormWinState.Look)
                {
                    // In Look, accepting needs a selected record. It closes a hosting Form with OK
                    // and does nothing else.
                    if (SelectedObject == null)
                        return;
                    if (Parent is Form)
                    {
                        (Parent as Form).DialogResult = DialogResult.OK;
                        (Parent as Form).Close();
                    }
                    return;
                } 
                #endregion

                #region Insert
                if (State == FormWinState.Insert)
                {
                    // A failed validation keeps the edit view open so the fields can be corrected.
                    if (!EditPanel.ValidateValue(true))
                        return;

                    // Copies the edit panel's values into the new object before the host's insert
                    // handler receives it.
                    EditPanel.SetValues(SelectedObject);

                    if (OnInsertNewObject != null)
                        OnInsertNewObject(SelectedObject);

                    // For SelectOrInsert or InsertRecord inside a Form, the dialog closes with the
                    // new object still in SelectedObject; otherwise the list reloads.
                    if (StartMode == FormStartMode.SelectOrInsert || StartMode == FormStartMode.InsertRecord)
                        if (Parent is Form)
                        {
                            (Parent as Form).DialogResult = DialogResult.OK;
                            (Parent as Form).Close();
                            return;
                        }

                    // State returns to Look before the reload, so the label written during
                    // RefreshData uses the list message.
                    State = FormWinState.Look;
                    RefreshData(true);
                    return;
                } 
                #endregion

                #region Update
                if (State == FormWinState.Update)
                {
                    if (!EditPanel.ValidateValue(true))
                        return;

                    EditPanel.SetValues(SelectedObject);

                    if (OnUpdateObject != null)
                        OnUpdateObject(SelectedObject);

                    // With UpdateRecord inside a Form, the dialog ends here; otherwise the list
                    // view returns and reloads.
                    if (StartMode == FormStartMode.UpdateRecord && Parent is Form)
                    {
                        (Parent as Form).DialogResult = DialogResult.OK;
                        (Parent as Form).Close();
                        return;
                    }

                    State = FormWinState.Look;
                    RefreshData(true);
                    return;
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Cancel does not call SetValues, so edit panel values are not copied into the object
        /// here. From the list it closes a hosting Form with Cancel. From insert it closes only in
        /// InsertRecord mode, so SelectOrInsert falls back to the list. From update it closes only
        /// in UpdateRecord mode.
        /// </summary>
        private void toolCancel_Click(object sender, EventArgs e)
        {
            if (State == FormWinState.Look)
            {
                if (Parent is Form)
                {
                    (Parent as Form).DialogResult = DialogResult.Cancel;
                    (Parent as Form).Close();
                }
                return;
            }

            if (State == FormWinState.Insert)
            {
                if (Parent is Form && StartMode == FormStartMode.InsertRecord)
                {
                    (Parent as Form).DialogResult = DialogResult.Cancel;
                    (Parent as Form).Close();
                    return;
                }

                State = FormWinState.Look;
                return;
            }

            if (State == FormWinState.Update)
            {
                if (StartMode == FormStartMode.UpdateRecord && Parent is Form)
                {
                    (Parent as Form).DialogResult = DialogResult.Cancel;
                    (Parent as Form).Close();
                    return;
                }

                State = FormWinState.Look;
                return;
            }

        }


        /// <summary>
        /// New button: asks the host for a blank object, and a missing handler or null result
        /// aborts. State switches to Insert before the edit panel is filled, so the panel is
        /// already shown and docked when it gets the values.
        /// </summary>
        private void toolNew_Click(object sender, EventArgs e)
        {
            try
            {
                object NewObject = null;
                if (OnCreateNewObject != null)
                    OnCreateNewObject(out NewObject);

                if (NewObject == null)
                    return;

                SelectedObject = NewObject;
                State = FormWinState.Insert;
                EditPanel.UpdateValues(SelectedObject);
                if (ControlsUpdated != null)
                    ControlsUpdated(this, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Delete button. With more than one selected object it asks once for all of them, then
        /// calls OnDeleteObject for each while the wait window shows progress. An error on one
        /// object is reported and the loop moves on, and the grid reloads once at the end. With one
        /// or no selected object it works on SelectedObject alone.
        /// </summary>
        private void toolDelete_Click(object sender, EventArgs e)
        {
            // The array is typed to the first object's runtime type. Array covariance lets a
            // reference-type array pass as object[], while a value-type array gives null here and
            // takes the single-record path.
            object[] od = (GetSelectedObjects() as object[]);
            if (od != null && od.Length > 1)
            {
                if (FastIIMessage.Show(FastIIDataGridLNG.Upozorneni, FastIIDataGridLNG.SkutecneSiPrejeteOdstranitVsechny, FastIIDataGridLNG.Ano, FastIIDataGridLNG.Ne) != FastIIMessage.Result.Button1)
                    return;
                int step = 1;
                wait.Log(FastIIDataGridLNG.ProbihaOdstranovaniZaznamu, 1, od.Length, step);
                try
                {
                    foreach (object o in od)
                    {
                        try
                        {
                            // step++ passes the current value and then advances, so with three
                            // objects the window shows 1 before the loop, then 1, 2 and 3.
                            wait.Log(FastIIDataGridLNG.ProbihaOdstranovaniZaznamu, 1, od.Length,step ++);
                            if (OnDeleteObject != null)
                                OnDeleteObject(o);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    RefreshData(true);
                }
                finally
                {
                    wait.Hide();
                }
            }
            else
            {
                if (SelectedObject == null)
                    return;
                if (FastIIMessage.Show(FastIIDataGridLNG.Upozorneni, FastIIDataGridLNG.SkutecneSiPrejeteOdstranit, FastIIDataGridLNG.Ano, FastIIDataGridLNG.Ne) != FastIIMessage.Result.Button1)
                    return;
                wait.Log(FastIIDataGridLNG.ProbihaOdstranovaniZaznamu, 0);
                try
                {
                    if (OnDeleteObject != null)
                        OnDeleteObject(SelectedObject);
                    RefreshData(true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    wait.Hide();
                }
            }
        }

        /// <summary>
        /// Edit or details button; Initialize also calls it with null arguments. It opens the
        /// update view for SelectedObject, then runs deep validation on the freshly loaded values
        /// and discards the result.
        /// </summary>
        private void toolEdit_Click(object sender, EventArgs e)
        {
            if (SelectedObject == null)
                return;

            State = FormWinState.Update;
            EditPanel.UpdateValues(SelectedObject);
            EditPanel.ValidateValue(true);
            if (ControlsUpdated != null)
                ControlsUpdated(this, null);
        }

        /// <summary>
        /// Search button: reloads the list and reopens the primary filter editor, showing any error
        /// in a message box.
        /// </summary>
        private void toolFilter_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshData(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Data SelectedObjectCloneInsert()
        /// <summary>
        /// Collects the non-null data objects of the selected nodes. The array's element type is
        /// the runtime type of the first one, or object when none are found.
        /// ArrayList.ToArray(Type) throws InvalidCastException when a later object cannot be stored
        /// in that type, such as a mix of two unrelated classes.
        /// </summary>
        public Array GetSelectedObjects()
        {
            Type type = null;
            ArrayList al = new ArrayList();

            foreach (FastTreeGridNode node in Tree.SelectedNodes)
            {
                if (node.Row.DataObject != null)
                {
                    al.Add(node.Row.DataObject);
                    if (type == null)
                        type = node.Row.DataObject.GetType();
                }
            }
            return al.ToArray(type ?? typeof(object));
        }

        /// <summary>
        /// Keeps only selected objects that are T. The is test also drops nulls, and objects of
        /// other types are skipped instead of throwing.
        /// </summary>
        public List<T> GetSelectedObjects<T>()
        {
            List<T> l_ret = new List<T>();

            foreach (FastTreeGridNode node in Tree.SelectedNodes)
            {
                if (node.Row.DataObject != null && node.Row.DataObject is T)
                {
                    l_ret.Add((T)node.Row.DataObject);
                }
            }
            return l_ret;
        }

        /// <summary>
        /// Returns each row's data object once, in the order Tree.Rows yields them; a null
        /// DataObject is kept once. Duplicates are found with List.IndexOf, which uses Equals and
        /// scans the list, so the cost grows with the square of the row count.
        /// </summary>
        public Object[] GetAllObjects()
        {
            List<Object> l_ret = new List<Object>();

            foreach (FastTreeGridRow row in Tree.Rows)
            {
                if (l_ret.IndexOf(row.DataObject) == -1)
                {
                    l_ret.Add(row.DataObject);
                }
            }
            return l_ret.ToArray();
        }
        #endregion

        #region Properties
        /// <summary> Nadrazeny toolStrip - lze prirazovat vlastni </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ToolStrip Tools
        {
            get { return this.tlStrip; }
        }

        /// <summary> Zobrazovaci technologie pro datagrid </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FastIITreeList Tree
        {
            get { return this.grid; }
        }

        /// <summary> Zobrazovaci technologie prohlizeci plochy </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FastIIPanel PreviewPanel
        {
            get { return this.panelPreview; }
        }

        /// <summary> Zobrazovaci technologie editacni plochy </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FastIIPanel EditPanel
        {
            get { return this.panelEdit; }
        }

        /// <summary> Nadrazeny panel pro filtr </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FastIIPanel Filter
        {
            // Inner panel of the collapsible filter, where host filter controls go; its child
            // count decides whether the filter is shown.
            get { return this.collapsePanelFilter.Panel; }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised with null arguments after the preview or edit panel receives values from a
        /// selection, New or Edit.
        /// </summary>
        [Category(".FastII")]
        public event EventHandler ControlsUpdated = null;
        #endregion

        #region IFastIIDataObject
        /// <summary>
        /// The IFastIIDataObject members pass this control to FastII helpers that work over its
        /// children, so an enclosing FastII form can treat the whole grid as one data control.
        /// </summary>
        public void UpdateValues(object DataObject)
        {
            FastII.UpdateChildControlsValues(this, DataObject);
        }
        public void SetValues(object DataObject)
        {
            FastII.SetChildControlsValues(this, DataObject);
        }

        /// <summary> Return true value, if validate procedure is OK </summary>
        /// <param name="DeepValidation"> Deep validation of value set </param>
        public bool ValidateValue(bool DeepValidation)
        {
            return FastII.ValidateChildControls(this, DeepValidation);
        }


        [Category(".FastII")]
        public event FastIIValueChanged OnValueChanged
        {
            // Subscriptions are stored in private delegates under a lock on this instance.
            add { lock (this) OnPrivateValueChanged += value; }
            remove { lock (this) OnPrivateValueChanged -= value; }
        }
        [Category(".FastII")]
        public event FastIIActionInvoked OnActionInvoked
        {
            add { lock (this) OnPrivateActionInvoked += value; }
            remove { lock (this) OnPrivateActionInvoked -= value; }
        }
        /// <summary>
        /// Start as empty delegates, so ValueChanged and ActionInvoked can invoke them with no null
        /// check when nobody has subscribed.
        /// </summary>
        private FastIIValueChanged OnPrivateValueChanged = delegate(object Sender, object Value) { };
        private FastIIActionInvoked OnPrivateActionInvoked = delegate(object Sender, string ActionID, object Params) { };
        public void ValueChanged(object Sender, object Value)
        {
            OnPrivateValueChanged(Sender, Value);
        }
        public void ActionInvoked(object Sender, string ActionID, object Params)
        {
            OnPrivateActionInvoked(Sender, ActionID, Params);
        }
        public void ValidationChanged(object Sender)
        {
        }

        #endregion

        /// <summary>
        /// Wired to the grid's OnAcceptFilter. When the filter leaves exactly one prepared node and
        /// a record is selected in the list view, that record is accepted at once, which closes a
        /// hosting Form.
        /// </summary>
        private void Grid_OnAcceptFilter()
        {
            if (State == FormWinState.Look && grid.PreparedNodes.Count == 1 && SelectedObject != null)
                toolAccept_Click(null, null);
        }

        /// <summary>
        /// Wired to OnDblClickRow. Without a handler or a selection, handled stays false and the
        /// double click acts like Accept, which in the list view closes a hosting Form only when a
        /// record is selected.
        /// </summary>
        private void Grid_OnDblClickedRow()
        {
            bool handled = false;
            if (OnDoubleClickObject != null && SelectedObject != null)
                OnDoubleClickObject(SelectedObject, out handled);
            if (!handled)
                toolAccept_Click(null, null);
        }

        /// <summary>
        /// Prints the current record through the host; nothing happens without a selection or a
        /// handler.
        /// </summary>
        private void butPrintCard_Click(object sender, EventArgs e)
        {
            if (SelectedObject == null)
                return;

            if (OnPrintObject != null)
                OnPrintObject(this.SelectedObject);
        }

        private void butPrintList_Click(object sender, EventArgs e)
        {
            // Passes the objects returned by Tree.GetObjects, not the selection.
            if (OnPrintList != null)
                OnPrintList(Tree.GetObjects());
        }





        #region Design
        /// <summary>
        /// Designer component container; Dispose releases it when it was created.
        /// </summary>
        private IContainer components = null;
        private ToolStrip tlStrip;
        public ToolStripButton butCancel;
        public ToolStripSeparator sepSearch;
        private Panel panelTools;
        private FastIIPanel panelPreview;
        public ToolStripButton butAccept;
        private FastIICollapsePanel collapsePanelFilter;
        public ToolStripButton butSearch;
        private ToolStripSeparator sepTools;
        public ToolStripButton butNew;
        public ToolStripButton butEdit;
        public ToolStripButton butDelete;
        private ToolStripSeparator sepPrintTools;
        public ToolStripButton butPrintCard;
        public ToolStripButton butPrintList;
        private FastIIPanel panelEdit;
        private Panel gridPanel;
        private Label lbRecords;
        private PictureBox logo;
        private FastIITreeList grid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style construction: creates the children, applies localized resources by key,
        /// wires toolbar clicks to the handlers above, and wires grid events to the selection,
        /// filter-accept and double-click handlers. The filter panel's value changes go to
        /// gridPanel_Changed. The order of Controls.Add sets the z-order, which Windows Forms uses
        /// when docked children claim their space.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FastIIDatagrid));
            this.collapsePanelFilter = new FastIICollapsePanel();
            this.panelTools = new Panel();
            this.tlStrip = new ToolStrip();
            this.butAccept = new ToolStripButton();
            this.butCancel = new ToolStripButton();
            this.sepSearch = new ToolStripSeparator();
            this.butSearch = new ToolStripButton();
            this.sepTools = new ToolStripSeparator();
            this.butNew = new ToolStripButton();
            this.butEdit = new ToolStripButton();
            this.butDelete = new ToolStripButton();
            this.sepPrintTools = new ToolStripSeparator();
            this.butPrintCard = new ToolStripButton();
            this.butPrintList = new ToolStripButton();
            this.gridPanel = new Panel();
            this.logo = new PictureBox();
            this.lbRecords = new Label();
            this.grid = new FastIITreeList();
            this.panelEdit = new FastIIPanel();
            this.panelPreview = new FastIIPanel();
            this.collapsePanelFilter.SuspendLayout();
            this.tlStrip.SuspendLayout();
            this.gridPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.collapsePanelFilter, "collapsePanelFilter");
            resources.ApplyResources(this.collapsePanelFilter.Header, "header");
            this.collapsePanelFilter.Header.ForeColor = Color.Black;
            this.collapsePanelFilter.Header.Image = ((global::System.Drawing.Image)(resources.GetObject("header.Image")));
            this.collapsePanelFilter.Header.Name = "header";
            this.collapsePanelFilter.Header.Style = FastIIColors.Style.Search;
            this.collapsePanelFilter.Header.TabStop = false;
            this.collapsePanelFilter.Header.ValidationImage = ((global::System.Drawing.Image)(resources.GetObject("header.ValidationImage")));
            this.collapsePanelFilter.LastOpenedHeight = 200;
            this.collapsePanelFilter.Name = "collapsePanelFilter";
            resources.ApplyResources(this.collapsePanelFilter.Panel, "Panel");
            this.collapsePanelFilter.Panel.FastLayout = true;
            this.collapsePanelFilter.Panel.Name = "Panel";
            this.collapsePanelFilter.Panel.UpdateParentWindowClientHeight = false;
            this.collapsePanelFilter.Panel.OnValueChanged += gridPanel_Changed;
            resources.ApplyResources(this.panelTools, "panelTools");
            this.panelTools.Name = "panelTools";
            this.tlStrip.Items.AddRange(
                new ToolStripItem[]
                {
                    this.butAccept,
                    this.butCancel,
                    this.sepSearch,
                    this.butSearch,
                    this.sepTools,
                    this.butNew,
                    this.butEdit,
                    this.butDelete,
                    this.sepPrintTools,
                    this.butPrintCard,
                    this.butPrintList
                }
            );
            resources.ApplyResources(this.tlStrip, "tlStrip");
            this.tlStrip.Name = "tlStrip";
            this.butAccept.AutoToolTip = false;
            resources.ApplyResources(this.butAccept, "butAccept");
            this.butAccept.Name = "butAccept";
            this.butAccept.Click += new EventHandler(this.toolAccept_Click);
            this.butCancel.AutoToolTip = false;
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.Name = "butCancel";
            this.butCancel.Click += new EventHandler(this.toolCancel_Click);
            this.sepSearch.Name = "sepSearch";
            resources.ApplyResources(this.sepSearch, "sepSearch");
            this.butSearch.AutoToolTip = false;
            resources.ApplyResources(this.butSearch, "butSearch");
            this.butSearch.Name = "butSearch";
            this.butSearch.Click += new EventHandler(this.toolFilter_Click);
            this.sepTools.Name = "sepTools";
            resources.ApplyResources(this.sepTools, "sepTools");
            this.butNew.AutoToolTip = false;
            resources.ApplyResources(this.butNew, "butNew");
            this.butNew.Name = "butNew";
            this.butNew.Click += new EventHandler(this.toolNew_Click);
            this.butEdit.AutoToolTip = false;
            resources.ApplyResources(this.butEdit, "butEdit");
            this.butEdit.Name = "butEdit";
            this.butEdit.Click += new EventHandler(this.toolEdit_Click);
            this.butDelete.AutoToolTip = false;
            resources.ApplyResources(this.butDelete, "butDelete");
            this.butDelete.Name = "butDelete";
            this.butDelete.Click += new EventHandler(this.toolDelete_Click);
            this.sepPrintTools.Name = "sepPrintTools";
            resources.ApplyResources(this.sepPrintTools, "sepPrintTools");
            this.butPrintCard.AutoToolTip = false;
            resources.ApplyResources(this.butPrintCard, "butPrintCard");
            this.butPrintCard.Name = "butPrintCard";
            this.butPrintCard.Click += new EventHandler(this.butPrintCard_Click);
            this.butPrintList.AutoToolTip = false;
            resources.ApplyResources(this.butPrintList, "butPrintList");
            this.butPrintList.Name = "butPrintList";
            this.butPrintList.Click += new EventHandler(this.butPrintList_Click);
            this.gridPanel.Controls.Add(this.logo);
            this.gridPanel.Controls.Add(this.lbRecords);
            resources.ApplyResources(this.gridPanel, "gridPanel");
            this.gridPanel.Name = "gridPanel";
            resources.ApplyResources(this.logo, "panel1");
            this.logo.Name = "panel1";
            this.logo.TabStop = false;
            resources.ApplyResources(this.lbRecords, "label1");
            this.lbRecords.ForeColor = SystemColors.GrayText;
            this.lbRecords.Name = "label1";
            this.grid.BackColor = SystemColors.Window;
            this.grid.Columns = null;
            resources.ApplyResources(this.grid, "grid");
            this.grid.DoubleClickedRow = false;
            this.grid.Name = "grid";
            this.grid.OnSelectRow += this.Grid_OnChangeFilter;
            this.grid.RowHeight = 16;
            this.grid.SelectedIndex = 0;
            this.grid.UseFilter = false;
            this.grid.OnAcceptFilter += this.Grid_OnAcceptFilter;
            this.grid.OnDblClickRow += this.Grid_OnDblClickedRow;
            resources.ApplyResources(this.panelEdit, "bvj");
            this.panelEdit.FastLayout = false;
            this.panelEdit.Name = "bvj";
            this.panelEdit.UpdateParentWindowClientHeight = false;
            resources.ApplyResources(this.panelPreview, "panelPreview");
            this.panelPreview.FastLayout = false;
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.UpdateParentWindowClientHeight = false;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.collapsePanelFilter);
            this.Controls.Add(this.panelPreview);
            this.Controls.Add(this.panelEdit);
            this.Controls.Add(this.panelTools);
            this.Controls.Add(this.tlStrip);
            this.Controls.Add(this.gridPanel);
            this.Name = "FastIIDatagrid";
            this.Load += this.FastIIDatagrid_Load;
            this.collapsePanelFilter.ResumeLayout(false);
            this.tlStrip.ResumeLayout(false);
            this.tlStrip.PerformLayout();
            this.gridPanel.ResumeLayout(false);
            this.gridPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Version
        public static lornerex.App.bbVersionText v001 = new lornerex.App.bbVersionText("FastIIDatagrid", "29.9.2004 - 25.4.2005");
        #endregion
    }
}
