/*
 * Shows a dialog that lists downloaded records (bbDKEYDATA) for the user's web group and lets the
 * user pick one, delete one, open one in a viewer or export its file. The list is filtered by a
 * date range, a driver, a type and an archive flag. DBLOAD queries with whatever the filter
 * controls hold, so SET_Load must fill them first. The form switches between two states: in Look
 * the list and browse toolbar are active, and in Search only the filter group is. Confirming with
 * tbClear reloads the list, saves the filter values to the application settings and goes back to
 * Look. Closing with OK hands the chosen record back through DKeyData.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace lornerex.Welmerio.WELMERIO
{
    public partial class frmDKeyData : Form
    {

        /// <summary>
        /// Stays null when the design-time constructor is used. Every database call in this form
        /// reads it, so only the run-time constructor gives a working instance.
        /// </summary>
        private lornerex.Welmerio.Bussiness.bbDBAppInfo pInfo = null;
        /// <summary>
        /// Passed as the last argument of bbDKEYDATA.Load on every reload.
        /// </summary>
        private bool _Archive = false;

        /// <summary>
        /// These four settings are static, so all instances of the form share the same stored
        /// filter. SET_Load reads them with defaults, and SET_Save writes them only when the search
        /// is confirmed.
        /// </summary>
        public static lornerex.App.bbAppSetting<DateTime> SET_CAS_OD = new lornerex.App.bbAppSetting<DateTime>(lornerex.App.bbAppSettingsValueContext.APPLICATION);
        public static lornerex.App.bbAppSetting<DateTime> SET_CAS_DO = new lornerex.App.bbAppSetting<DateTime>(lornerex.App.bbAppSettingsValueContext.APPLICATION);
        public static lornerex.App.bbAppSetting<Int64> SET_RIDIC_ID = new lornerex.App.bbAppSetting<Int64>(lornerex.App.bbAppSettingsValueContext.APPLICATION);
        public static lornerex.App.bbAppSetting<string> SET_RIDIC_TEXT = new lornerex.App.bbAppSetting<string>(lornerex.App.bbAppSettingsValueContext.APPLICATION);

        /// <summary>
        /// Look browses the loaded list. Search hands input to the filter controls until the search
        /// is confirmed or cancelled.
        /// </summary>
        public enum EditState
        {
            Look = 0,
            Search = 1
        }

        /// <summary>
        /// Written only by SelectOk and only when a row is selected, so after an OK with no
        /// selected row it keeps its earlier value, which is null at first.
        /// </summary>
        private lornerex.Welmerio.Objects.bbDKEYDATA pDKeyData = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public lornerex.Welmerio.Objects.bbDKEYDATA DKeyData { get => pDKeyData; set => pDKeyData = value; }

        /// <summary>
        /// Starts in Look. The run-time constructor sets it again through State so that the
        /// controls match.
        /// </summary>
        EditState pEditState = EditState.Look;

        /// <summary>
        /// Write-only. Each assignment calls UpdateStates, even when the value does not change, so
        /// assigning State is how the toolbar and enabled panels are refreshed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EditState State
        {
            set
            {
                pEditState = value;
                UpdateStates();
            }
        }

        // ---------------------------------------
        //    Constructor, Localize
        // ---------------------------------------
        #region Constructor construct

        /// <summary>
        /// Constructor only for design
        /// </summary>
        public frmDKeyData(lornerex.App.bbLng lng)
        {
            // Localizes with the application-wide bbApp.Lng.
            InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);
        }

        /// <summary>
        /// Constructor for Run-Time
        /// </summary>
        public frmDKeyData(lornerex.Welmerio.Bussiness.bbDBAppInfo Info)
        {
            // Must be set before DBLOAD runs below, because DBLOAD creates its commander from
            // pInfo.
            pInfo = Info;

            InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);

            // Fills the date pickers and driver field from the stored settings, so the first query
            // below uses the remembered filter.
            SET_Load();

            DBLOAD(true);

            // Set after the load so the toolbar reflects Look and the list is enabled once it
            // holds data.
            State = EditState.Look;

            // Puts the tree list into filter editing on the U_PRIJMENI column.
            treeList1.BeginEditFilter("U_PRIJMENI");

        }

        #endregion Constructor construct

        #region DBLoad

        /// <summary>
        /// Load card data to TreeList
        /// </summary>
        public void DBLOAD(bool UpdateLayout)
        {
            // The commander is used for one query and disposed when the rows have been handed to
            // the list.
            using (lornerex.DBII.bbDBCommander _Commander = pInfo.Database.CreateCommander())
            {
                // The type filter is read from the combo box each time, so a changed combo takes
                // effect only on the next reload.
                string Type = this.cmbType.DBValue;

                // The arguments are the user's web group, the from and to dates, the driver ID
                // from rdcRidic, two zeros, the type and the archive flag.
                object[] arrTemporary = lornerex.Welmerio.Objects.bbDKEYDATA.Load(_Commander, pInfo,

                    pInfo.Uzivatel.ID_WEBGROUP,
                    dpiFrom.Value,
                    dpiTo.Value,
                    rdcRidic.DBValue,
                    0,
                    0,
                    Type,
                    _Archive);

                // Replaces all rows, so a reload drops the current selection along with the old
                // data.
                treeList1.FromObjects(arrTemporary);
                // Sorts the rows by DT_CTECKY in descending order, so the newest entries come
                // first. PrepareRows runs after the sort so the prepared rows reflect it.
                treeList1.Header.SortBy("DT_CTECKY", lornerex.Libs.Ctrls.SortByCommand.Descend);
                treeList1.PrepareRows();
            }
        }

        #endregion DBLoad

        #region State, UpdateComponents

        /// <summary>
        /// Change State - EditState
        /// </summary>
        public void SetStateAndFocus(EditState _State, bool _SetFocus)
        {
            // The state is applied first because treeList1 is enabled only in Look and the filter
            // group only in Search, so the focus call below targets a control that is already
            // enabled.
            State = _State;

            if (_SetFocus)
            {
                try
                {
                    if (pEditState == EditState.Look)
                    {
                        treeList1.Focus();
                    }
                    else
                    {
                        TBIHmotnost.Focus();
                    }
                }
                catch (Exception Ex)
                {
                    // A failed focus does not close the form. The error is shown with the strError
                    // prefix.
                    MessageBox.Show((string)strError + Ex.Message);
                }
            }
        }

        /// <summary>
        /// Update controls visibility, availability
        /// </summary>
        public void UpdateStates()
        {
            // Each control's Visible value is taken from the state, so setting one state hides
            // everything that belongs to the other.
            tbOk.Visible = pEditState == EditState.Look;
            tbBrowse.Visible = pEditState == EditState.Look;
            tbSeparator1.Visible = pEditState == EditState.Look;
            tbInsert.Visible = pEditState == EditState.Look;

            // Delete also needs the PravoEditaceDigi right, so without that right it stays hidden
            // even in Look.
            tbDelete.Visible = (pEditState == EditState.Look) && lornerex.Welmerio.Objects.bbPRAVA.PravoEditaceDigi(pInfo);

            tbSeparator2.Visible = pEditState == EditState.Look;
            tbView.Visible = pEditState == EditState.Look;
            tbExport.Visible = pEditState == EditState.Look;

            tbSearch.Visible = pEditState == EditState.Search;
            tbClear.Visible = pEditState == EditState.Search;

            // Disabling the list in Search stops row selection while the filter is being edited.
            treeList1.Enabled = (pEditState == EditState.Look);
            groupSearch.Enabled = pEditState == EditState.Search;
            // Disabled in both states.
            tabControl3.Enabled = false;
        }

        #endregion State, UpdateComponents

        #region Select Event

        /// <summary>
        /// End Select - Mouse selected
        /// </summary>
        private void SelectOk(object sender, EventArgs e)
        {
            // With no selected row the dialog still closes with OK, and DKeyData keeps its
            // previous value.
            if (treeList1.SelectedRow != null)
            {
                pDKeyData = (treeList1.SelectedRow.DataObject as lornerex.Welmerio.Objects.bbDKEYDATA);
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Close
        /// </summary>
        private void SelectCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clear Select
        /// </summary>
        private void ClearSelect(object sender, EventArgs e)
        {
            SetStateAndFocus(EditState.Look, true);
        }

        /// <summary>
        /// Returns without a prompt when no row is selected or the row does not hold a bbDKEYDATA.
        /// </summary>
        private void RemoveSelected(object sender, EventArgs e)
        {
            if (treeList1.SelectedRow == null)
            {
                return;
            }

            lornerex.Welmerio.Objects.bbDKEYDATA pDigi = (treeList1.SelectedRow.DataObject as lornerex.Welmerio.Objects.bbDKEYDATA);

            if (pDigi == null)
            {
                return;
            }

            // Proceeds only on Yes. Any other answer leaves the record untouched.
            if (MessageBox.Show(this, (string)strRemoveText, (string)strRemoveCaption, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                using (lornerex.DBII.bbDBCommander _Commander = pInfo.Database.CreateCommander())
                {
                    pDigi.Delete(_Commander, false);
                }

                // The log entry is written after the delete, so a delete that throws skips both
                // the log entry and the reload.
                lornerex.Welmerio.Objects.bbLOG.Write(pInfo, lornerex.Welmerio.Objects.bbLOG.K_OdstraneniKartyVozidla, pDigi.FILENAME);

                // Reloads from the database so the deleted row disappears.
                DBLOAD(false);
            }
            catch (Exception Ex)
            {
                // Covers failures in the delete, the log write and the reload, each shown with the
                // strRemoveFault prefix.
                MessageBox.Show((string)strRemoveFault + Ex.Message);
            }
        }

        private void treeList1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (treeList1.SelectedRow == null)
            {
                return;
            }

            if (treeList1.SelectedRow.DataObject == null)
            {
                return;
            }

            // The type decides whether the viewer opens. Only F_G1B and V_G1B open it; every other
            // type shows strUnknowtype.
            string type = (treeList1.SelectedRow.DataObject as lornerex.Welmerio.Objects.bbDKEYDATA).TYP;

            if (type == "F_G1B" || type == "V_G1B")
            {
                // The viewer loads the record itself from its ID_DKEYDATA. It is disposed when its
                // modal dialog returns.
                using (frmVycteniKartyII _F = new frmVycteniKartyII(pInfo, (treeList1.SelectedRow.DataObject as lornerex.Welmerio.Objects.bbDKEYDATA).ID_DKEYDATA))
                {
                    _F.ShowDialog(this);
                }
            }
            else
            {
                MessageBox.Show((string)strUnknowtype);
            }
        }

        #endregion Select Event

        #region Key Event
        /// <summary>
        /// Key combinations with Ctrl are ignored. Escape cancels the dialog in Look and leaves
        /// Search in Search. Enter accepts only in Look.
        /// </summary>
        private void frmDKeyData_KeyUp(object sender, KeyEventArgs e)
        {
            if (!e.Control)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    if (pEditState == EditState.Look)
                    {
                        SelectCancel(null, null);
                        e.Handled = true;
                    }
                    else
                    {
                        ClearSelect(null, null);
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    if (pEditState == EditState.Look)
                    {
                        SelectOk(null, null);
                    }
                }
            }
        }

        #endregion KEY Event

        #region Search

        /// <summary>
        /// When the picker returns null, the current driver filter is kept as it is.
        /// </summary>
        private void rdcRidic_RefButtonClick(object sender, EventArgs e)
        {
            lornerex.Welmerio.Objects.bbRIDIC pRIDIC = FRM.GetRidic(pInfo, false, 0, this);

            if (pRIDIC != null)
            {
                rdcRidic.DBValue = pRIDIC.ID_RIDICI;
                rdcRidic.Text = pRIDIC.STR_RIDIC;
            }
        }

        private void tbSearch_Click(object sender, EventArgs e)
        {
            State = EditState.Search;
        }

        /// <summary>
        /// Reloads first so the list matches the filter that SET_Save then stores, and goes back to
        /// Look.
        /// </summary>
        private void tbClear_Click(object sender, EventArgs e)
        {
            DBLOAD(false);
            SET_Save();

            State = EditState.Look;
        }

        /// <summary>
        /// A null value yields strRefString. A DateTime is formatted as day.month.year with a
        /// 24-hour hour and minute; any other value uses ToString.
        /// </summary>
        private void MakeFilters_SetFilter(string property, object value, ref string result)
        {
            if (value == null)
            {
                result = (string)strRefString;
                return;
            }

            if (value.GetType() == typeof(DateTime))
            {
                result = ((DateTime)value).ToString("dd.MM.yyyy HH:mm");
            }
            else
            {
                result = value.ToString();
            }
        }

        /// <summary>
        /// Resets the driver filter to ID 0 and empty text, the same values SET_Load uses when
        /// nothing is stored.
        /// </summary>
        private void rdcRidic_RemoveValueClick(object sender, EventArgs e)
        {
            rdcRidic.DBValue = 0L;
            rdcRidic.Text = "";
        }

        #endregion Search

        #region Data events

        /// <summary>
        /// Update screen
        /// </summary>
        private void treeList1_OnSelectRow(int index, lornerex.Libs.Ctrls.TreeGridRow row)
        {
            // Copies the selected row's object into the form's data-bound controls, so the detail
            // fields follow the selection. A null row leaves them unchanged.
            if (row != null)
            {
                lornerex.Libs.DB.Ctrls.Tools.DBControlsUpdateValue(this, row.DataObject);
            }
        }

        /// <summary>
        /// Unlike the double-click, this opens the viewer for any record type, and the dialog is
        /// shown without an owner.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, EventArgs e)
        {
            if (treeList1.SelectedRow == null)
            {
                return;
            }

            if (treeList1.SelectedRow.DataObject == null)
            {
                return;
            }

            lornerex.Welmerio.Objects.bbDKEYDATA pDIGI = (treeList1.SelectedRow.DataObject as lornerex.Welmerio.Objects.bbDKEYDATA);

            using (frmVycteniKartyII _F = new frmVycteniKartyII(pInfo, pDIGI.ID_DKEYDATA))
            {
                _F.ShowDialog();
            }
        }

        #endregion Data events


        private void SET_Load()
        {
            // Defaults apply only when nothing is stored: a range from six months before now to
            // now, and no driver.
            dpiFrom.Value = SET_CAS_OD.GetValue(DateTime.Now.AddMonths(-6));
            dpiTo.Value = SET_CAS_DO.GetValue(DateTime.Now);
            rdcRidic.DBValue = SET_RIDIC_ID.GetValue(0);
            rdcRidic.Text = SET_RIDIC_TEXT.GetValue("");
        }

        private void SET_Save()
        {
            // Writes to the user values of the settings, which SET_Load reads back on the next
            // opening.
            SET_CAS_OD.Value_USER = dpiFrom.Value;
            SET_CAS_DO.Value_USER = dpiTo.Value;
            SET_RIDIC_ID.Value_USER = rdcRidic.DBValue;
            SET_RIDIC_TEXT.Value_USER = rdcRidic.Text;
        }

        /// <summary>
        /// Exports the selected record's stored file. It returns when no row is selected or the row
        /// holds no data.
        /// </summary>
        private void bbToolStripButton2_Click(object sender, EventArgs e)
        {
            if (treeList1.SelectedRow == null)
            {
                return;
            }

            if (treeList1.SelectedRow.DataObject == null)
            {
                return;
            }

            lornerex.Welmerio.Objects.bbDKEYDATA pDIGI = (treeList1.SelectedRow.DataObject as lornerex.Welmerio.Objects.bbDKEYDATA);

            // The dialog suggests the record's own FILENAME.
            saveFileDialog1.FileName = pDIGI.FILENAME;

            if (saveFileDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The data is fetched only after the user confirms a path. FileMode.Create overwrites
            // any existing file at that path.
            using (lornerex.DBII.bbDBCommander _Commander = pInfo.Database.CreateCommander())
            {
                byte[] xData = pDIGI.GetDataFile(_Commander);
                using (System.IO.FileStream _FS = new System.IO.FileStream(saveFileDialog1.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    _FS.Write(xData, 0, xData.Length);
                }
            }
        }
    }
}
