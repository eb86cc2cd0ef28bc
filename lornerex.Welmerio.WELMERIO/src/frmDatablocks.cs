/*
 * Shows driver data blocks for a date range and an optional driver. The user can open, remove or
 * pick a block, and the filter is kept between sessions. The bbDBAppInfo constructor restores the
 * filter through LOAD, fills the list through DBLOAD and switches to Look, after which
 * UpdateStates toggles the toolbar, the list and the filter box from editState. Search mode
 * unlocks the filter box, and its Search button reloads, saves the filter and returns to Look.
 * Selecting a row fills read-only detail fields and reloads that block's history, and opening a
 * row picks an editor by its TYP and reloads the list afterwards. appInfo is read by every
 * database call and by UpdateStates.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Ctrls;
using lornerex.Libs.DB.Ctrls;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using FormsMessageBox = System.Windows.Forms.MessageBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO;

/// <summary>
/// Modal picker for driver data blocks. It has two modes: Look browses and opens blocks, Search
/// edits the filter. Datablock holds the chosen row after an OK result.
/// </summary>
public class frmDatablocks : Form
{
    /// <summary>
    /// Localized texts built once for the type, being static. strError is prefixed to the exception
    /// message when focusing fails.
    /// </summary>
    public static bbL strError = new bbL("{LNG=C35AFD98-70B5-4B7A-AD45-9C276929334C}", a.h.믾());

    /// <summary>
    /// FormatValue shows this text in place of a null value.
    /// </summary>
    public static bbL strRefString = new bbL("{LNG=EA9950B9-70FC-4B6E-8E98-8F41C7895F72}", a.h.믾());

    /// <summary>
    /// The remove handler uses this caption for the Yes/No box and prefixes strRemoveFault to a
    /// delete failure.
    /// </summary>
    public static bbL strRemoveCaption = new bbL("{LNG=45AB8E5E-32BF-4951-BA12-0635FFFB1082}", a.h.믾());

    public static bbL strRemoveFault = new bbL("{LNG=79615BED-CC21-496F-8937-95F27F41F4DD}", a.h.믾());

    public static bbL strRemoveText = new bbL("{LNG=FB530B42-68A8-4325-A834-2B395C8DD327}", a.h.믾());

    /// <summary>
    /// Shown when an opened block's TYP matches neither editor key.
    /// </summary>
    public static bbL strUnknowType = new bbL("{LNG=E00E5370-C1FB-44BC-A5F8-47260E9F5FDD}", a.h.믾());

    /// <summary>
    /// SET_CAS_OD and SET_CAS_DO hold the filter range start and end. SAVE writes them per user,
    /// and LOAD supplies its own fallback through GetValue rather than relying on
    /// default(DateTime).
    /// </summary>
    public static bbAppSetting<DateTime> SET_CAS_OD = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION, default(DateTime));

    public static bbAppSetting<DateTime> SET_CAS_DO = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION, default(DateTime));

    /// <summary>
    /// SET_RIDIC_ID and SET_RIDIC_TEXT are written and read as a pair, so the restored ref box
    /// shows the name that matches its id.
    /// </summary>
    public static bbAppSetting<long> SET_RIDIC_ID = new bbAppSetting<long>(bbAppSettingsValueContext.APPLICATION, 0L);

    public static bbAppSetting<string> SET_RIDIC_TEXT = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);

    /// <summary>
    /// Look enables the list and the browse buttons; Search enables only the filter box. Changing
    /// the mode through State refreshes the controls.
    /// </summary>
    public enum EditState
    {
        Look = 0,
        Search = 1
    }

    /// <summary>
    /// Source of the database commanders, the user's web group and the rights check; it is null
    /// after the bbLng constructor.
    /// </summary>
    private bbDBAppInfo appInfo;

    /// <summary>
    /// Stays null until OK picks a row, unless a caller sets Datablock first.
    /// </summary>
    private bbDATABLOCK datablock;

    /// <summary>
    /// Starts as Look (0). Writing the field directly does not refresh the controls; only the State
    /// setter does.
    /// </summary>
    private EditState editState;

    /// <summary>
    /// Container that owns imageList1 and is disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer card = null;

    private System.Windows.Forms.ToolStrip toolStrip1;

    private System.Windows.Forms.ToolStripButton toolStripButtonOK;

    private System.Windows.Forms.ToolStripButton toolStripButtonCancel;

    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

    private System.Windows.Forms.ToolStripButton toolStripButtonAdd;

    private System.Windows.Forms.ToolStripButton toolStripButtonSearch;

    private System.Windows.Forms.ToolStripButton toolStripButtonClear;

    private System.Windows.Forms.ToolStripButton toolStripButtonRemove;

    private System.Windows.Forms.TabControl tabControl1;

    private System.Windows.Forms.TabPage tabPage1;

    private System.Windows.Forms.TabControl tabControl2;

    private System.Windows.Forms.TabPage tabPage3;

    private TreeList treeDBTrans;

    private System.Windows.Forms.GroupBox groupBoxFilter;

    private System.Windows.Forms.Label label4;

    private System.Windows.Forms.Label label1;

    private bbDBRefBox bbDBRefBoxRidic;

    private System.Windows.Forms.DateTimePicker dateTimePicker2;

    private System.Windows.Forms.DateTimePicker dateTimePicker1;

    private System.Windows.Forms.Label label3;

    private System.Windows.Forms.Splitter splitter1;

    private System.Windows.Forms.TabPage tabPage4;

    private System.Windows.Forms.Label label5;

    private bbDBTextBox bbDBTextBoxStr_Datablock;

    private System.Windows.Forms.Label label7;

    private bbDBTextBox bbDBTextBoxStr_KotoucNo;

    private System.Windows.Forms.Label label9;

    private bbDBTextBox bbDBTextBoxStr_Prevzal;

    private System.Windows.Forms.Label label10;

    private bbDBTextBox bbDBTextBoxStr_Uzivatel;

    private System.Windows.Forms.Label label11;

    private bbDBTextBox bbDBTextBoxStr_Potvrdaka;

    private System.Windows.Forms.Label label12;

    private bbDBTextBox bbDBTextBoxStr_Vytvoril;

    private System.Windows.Forms.Label label13;

    private bbDBTextBox bbDBTextBoxStr_Uzavrel;

    private System.Windows.Forms.Label label14;

    private bbDBTextBox bbDBTextBoxTxt_Poznamky;

    private System.Windows.Forms.Label label15;

    private bbDBTextBox bbDBTextBoxTxt_Memo;

    private System.Windows.Forms.Label label16;

    private bbDBTextBox bbDBTextBoxStr_Stav;

    private System.Windows.Forms.Panel panel4;

    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

    private System.Windows.Forms.ToolStripButton toolStripButton1;

    private System.Windows.Forms.Panel panel3;

    private System.Windows.Forms.ImageList imageList1;

    private TreeList treeDBHistory;

    /// <summary>
    /// Read by the caller after an OK result; hidden from designer serialization so it is never
    /// written into InitializeComponent.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bbDATABLOCK Datablock
    {
        get
        {
            return datablock;
        }
        set
        {
            datablock = value;
        }
    }

    /// <summary>
    /// Write-only. Every assignment calls UpdateStates, even when the value is unchanged.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EditState State
    {
        set
        {
            editState = value;
            UpdateStates();
        }
    }

    /// <summary>
    /// This overload never sets appInfo and never loads data; only the bbDBAppInfo overload fills
    /// the list.
    /// </summary>
    public frmDatablocks(bbLng lng)
    {
        InitializeComponent();
        bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
    }

    public frmDatablocks(bbDBAppInfo Info)
    {
        // Assigned before anything else, since DBLOAD, UpdateStates and every handler that touches
        // the database read it.
        appInfo = Info;
        InitializeComponent();
        bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        // Filter values must be restored before DBLOAD, because the query reads the pickers and
        // the driver box directly.
        LOAD();
        DBLOAD(true);
        // State is set after appInfo is assigned, because UpdateStates checks the delete right
        // against it.
        State = EditState.Look;
        // The key passed here is the same call used as the seventh column's PropName and as the
        // DBProperty of bbDBTextBoxStr_Datablock.
        treeDBTrans.BeginEditFilter(a.h.믻());
    }

    public void DBLOAD(bool UpdateLayout)
    {
        using bbDBCommander db = appInfo.Database.CreateCommander();
        // The query takes the picker and ref box values as they stand, so filter edits take effect
        // only when DBLOAD runs. A cleared driver passes a DBValue of 0.
        object[] objects = bbDATABLOCK.Load(db, appInfo, appInfo.Uzivatel.ID_WEBGROUP, dateTimePicker1.Value, dateTimePicker2.Value, bbDBRefBoxRidic.DBValue, 0L, 0L, string.Empty);
        // FromObjects replaces the tree's rows with the new result.
        treeDBTrans.FromObjects(objects);
        // Sorting is applied only on the first load, so later reloads keep whatever column order
        // the user picked.
        if (UpdateLayout)
        {
            // The sort key is the same call used as the second column's PropName and the
            // DBProperty of bbDBTextBoxStr_Potvrdaka.
            treeDBTrans.Header.SortBy(a.h.뮾(), SortByCommand.Ascend);
        }
        // Called after FromObjects and any sort, so rows are prepared from the final data and
        // order.
        treeDBTrans.PrepareRows();
    }

    public void SetStateAndFocus(EditState _State, bool _SetFocus)
    {
        // State is applied first so that visibility and enabled flags match the mode before focus
        // moves.
        State = _State;
        if (!_SetFocus)
        {
            return;
        }
        // A focus failure is shown as a message and does not propagate to the caller.
        try
        {
            if (editState == EditState.Look)
            {
                treeDBTrans.Focus();
            }
            else
            {
                bbDBTextBoxStr_Datablock.Focus();
            }
        }
        catch (Exception ex)
        {
            FormsMessageBox.Show((string)strError + ex.Message);
        }
    }

    public void UpdateStates()
    {
        // Each flag is recomputed from editState alone, so calling this again is harmless and
        // always gives the same layout for a mode.
        toolStripButtonOK.Visible = editState == EditState.Look;
        toolStripButtonCancel.Visible = editState == EditState.Look;
        toolStripSeparator1.Visible = editState == EditState.Look;
        toolStripButtonAdd.Visible = editState == EditState.Look;
        // Remove needs both Look mode and the edit right, so users without the right never see it.
        toolStripButtonRemove.Visible = editState == EditState.Look && bbPRAVA.PravoEditaceKot(appInfo);
        toolStripSeparator2.Visible = editState == EditState.Look;
        toolStripButton1.Visible = editState == EditState.Look;
        toolStripButtonSearch.Visible = editState == EditState.Search;
        toolStripButtonClear.Visible = editState == EditState.Search;
        // The list and the filter box are never enabled together: exactly one of them is,
        // depending on the mode.
        treeDBTrans.Enabled = editState == EditState.Look;
        groupBoxFilter.Enabled = editState == EditState.Search;
        // The detail panel is always disabled, which makes its bound fields display-only.
        panel3.Enabled = false;
    }

    /// <summary>
    /// Also reached from plain Enter in Look mode with null arguments, so neither argument is read.
    /// </summary>
    private void toolStripButtonOK_Click(object sender, EventArgs e)
    {
        if (treeDBTrans.SelectedRow != null)
        {
            // Datablock is assigned before DialogResult because setting DialogResult closes the
            // modal form and the caller reads Datablock afterwards. With no selected row the
            // dialog stays open.
            datablock = treeDBTrans.SelectedRow.DataObject as bbDATABLOCK;
            base.DialogResult = DialogResult.OK;
        }
    }

    private void toolStripButtonCancel_Click(object sender, EventArgs e)
    {
        // Setting DialogResult closes the modal form, and Datablock keeps whatever it held before.
        base.DialogResult = DialogResult.Cancel;
    }

    private void toolStripButtonClear_Click(object sender, EventArgs e)
    {
        // Clear only returns to Look and focuses the list. It resets no filter value and does not
        // reload.
        SetStateAndFocus(EditState.Look, true);
    }

    private void toolStripButtonRemove_Click(object sender, EventArgs e)
    {
        // Null when no row is selected or the row object is not a bbDATABLOCK, and the handler
        // then does nothing.
        bbDATABLOCK block = treeDBTrans.SelectedRow?.DataObject as bbDATABLOCK;
        if (block == null)
        {
            return;
        }
        // Anything other than Yes, including closing the box, leaves the block untouched.
        if (FormsMessageBox.Show(this, (string)strRemoveText, (string)strRemoveCaption, MessageBoxButtons.YesNo) != DialogResult.Yes)
        {
            return;
        }
        try
        {
            using (bbDBCommander commander = appInfo.Database.CreateCommander())
            {
                // The commander is disposed before logging. If the delete throws, the catch below
                // runs and nothing is logged or reloaded.
                commander.DeleteCascade(block);
            }
            // The log entry records the block's CAS_OD and driver name, since the row itself no
            // longer exists.
            bbLOG.Write(appInfo, bbLOG.K_OdstraneniDatRidice, block.CAS_OD.ToString(a.h.바믎()) + " - " + block.STR_RIDIC);
            // Passing false keeps the user's current sort after the deleted row disappears.
            DBLOAD(false);
        }
        catch (Exception ex)
        {
            FormsMessageBox.Show((string)strRemoveFault + ex.Message);
        }
    }

    /// <summary>
    /// This is also called with null sender and args from the toolbar button and from Ctrl+Enter,
    /// so neither parameter may be used.
    /// </summary>
    private void treeDBTrans_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        // Guards both a missing selection and a row without a data object, which covers the null
        // calls from the toolbar button and from Ctrl+Enter.
        if (treeDBTrans.SelectedRow == null || treeDBTrans.SelectedRow.DataObject == null)
        {
            return;
        }
        string typ = (treeDBTrans.SelectedRow.DataObject as bbDATABLOCK).TYP;
        // The block's TYP selects the editor. Each editor receives the block's ID_DATABLOCK and is
        // disposed by its using block once ShowDialog returns.
        if (typ == a.h.바믨())
        {
            using (frmRucne form = new frmRucne(appInfo, 0L, 0L, (treeDBTrans.SelectedRow.DataObject as bbDATABLOCK).ID_DATABLOCK, false))
            {
                form.ShowDialog(this);
            }
            // The list reloads after the editor closes, so changes made there show up. Each block
            // type gets its own reload.
            DBLOAD(false);
        }
        else if (typ == a.h.바믞())
        {
            using (frmKotoucky form = new frmKotoucky(appInfo, 0L, (treeDBTrans.SelectedRow.DataObject as bbDATABLOCK).ID_DATABLOCK, false))
            {
                form.ShowDialog(this);
            }
            DBLOAD(false);
        }
        else
        {
            // An unknown TYP only shows a message; no editor opens and the list is not reloaded.
            FormsMessageBox.Show((string)strUnknowType);
        }
    }

    private void toolStripButton1_Click(object sender, EventArgs e)
    {
        treeDBTrans_MouseDoubleClick(null, null);
    }

    /// <summary>
    /// KeyPreview is on, so these keys reach the form before the tree sees them.
    /// </summary>
    private void frmDatablocks_KeyDown(object sender, KeyEventArgs e)
    {
        // Any key pressed with Ctrl ends here, so Ctrl+Escape, for example, does nothing.
        if (e.Control)
        {
            if (e.KeyCode == Keys.Return && editState == EditState.Look)
            {
                treeDBTrans_MouseDoubleClick(null, null);
            }
            // Return here so that Ctrl+Enter does not also fall through to the plain Enter branch
            // and close the dialog.
            return;
        }
        if (e.KeyCode == Keys.Escape)
        {
            if (editState == EditState.Look)
            {
                // In Look mode Escape behaves like Cancel and closes the dialog.
                toolStripButtonCancel_Click(null, null);
                e.Handled = true;
            }
            else
            {
                // Escape in Search mode goes back to Look without reloading. The pickers keep any
                // edits, while the list still shows the last search.
                toolStripButtonClear_Click(null, null);
                e.Handled = true;
            }
        }
        // In Search mode plain Enter is ignored here, so it never picks a row while the list is
        // disabled.
        if (e.KeyCode == Keys.Return && editState == EditState.Look)
        {
            toolStripButtonOK_Click(null, null);
        }
    }

    private void bbDBRefBoxRidic_RefButtonClick(object sender, EventArgs e)
    {
        // When GetRidic returns null, the current driver filter is left as it was.
        bbRIDIC ridic = FRM.GetRidic(appInfo, false, 0L, this);
        if (ridic != null)
        {
            // The id and the display text are set together, matching how SAVE and LOAD keep them
            // as a pair.
            bbDBRefBoxRidic.DBValue = ridic.ID_RIDICI;
            bbDBRefBoxRidic.Text = ridic.STR_RIDIC;
        }
    }

    private void toolStripButtonAdd_Click(object sender, EventArgs e)
    {
        // Add only unlocks the filter; it creates no block.
        State = EditState.Search;
    }

    private void toolStripButtonSearch_Click(object sender, EventArgs e)
    {
        // Loading comes before SAVE, so if the query throws, the new filter is not persisted.
        DBLOAD(false);
        // After a successful load the filter is saved, so the next open restores the same range
        // and driver.
        SAVE();
        State = EditState.Look;
    }

    /// <summary>
    /// A null value shows the reference placeholder, and DateTime values use a fixed format.
    /// </summary>
    private void FormatValue(string propName, object value, ref string text)
    {
        if (value == null)
        {
            text = (string)strRefString;
        }
        else if (value.GetType() == typeof(DateTime))
        {
            text = ((DateTime)value).ToString(a.h.바밒());
        }
        else
        {
            text = value.ToString();
        }
    }

    private void bbDBRefBoxRidic_ClearClick(object sender, EventArgs e)
    {
        // A DBValue of 0 is the same value LOAD falls back to when no driver was saved.
        bbDBRefBoxRidic.DBValue = 0L;
        // The text is the same call LOAD uses as its fallback, so a cleared box looks like a first
        // run.
        bbDBRefBoxRidic.Text = a.h.믾();
    }

    private void treeDBTrans_OnSelectRow(int index, TreeGridRow row)
    {
        // The detail fields are updated before the null check, so this runs for every selected
        // row.
        lornerex.Libs.DB.Ctrls.Tools.DBControlsUpdateValue(this, row.DataObject);
        if (row.DataObject != null)
        {
            // The loaded history lands in block.Data, which feeds the history tree directly. The
            // commander is disposed when this branch ends.
            bbDATABLOCK block = row.DataObject as bbDATABLOCK;
            using bbDBCommander commander = appInfo.Database.CreateCommander();
            // History is read from the database on every selection. When DataObject is null, the
            // history tree keeps its previous rows.
            block.Data.Load(commander);
            treeDBHistory.FromObjects(block.Data);
            treeDBHistory.PrepareRows();
        }
    }

    /// <summary>
    /// The filter is stored per user, so the next dialog opens with the same range and driver.
    /// </summary>
    private void SAVE()
    {
        // The picker values are saved exactly as shown, so a range entered in Search mode becomes
        // the default for the next open.
        SET_CAS_OD.Value_USER = dateTimePicker1.Value;
        SET_CAS_DO.Value_USER = dateTimePicker2.Value;
        SET_RIDIC_ID.Value_USER = bbDBRefBoxRidic.DBValue;
        SET_RIDIC_TEXT.Value_USER = bbDBRefBoxRidic.Text;
    }

    private void LOAD()
    {
        // The first-run range is six months back to now. For example, opening on 15 March with
        // nothing saved gives a range starting 15 September of the year before.
        dateTimePicker1.Value = SET_CAS_OD.GetValue(DateTime.Now.AddMonths(-6));
        dateTimePicker2.Value = SET_CAS_DO.GetValue(DateTime.Now);
        // A fallback id of 0 matches what the clear button sets.
        bbDBRefBoxRidic.DBValue = SET_RIDIC_ID.GetValue(0L);
        bbDBRefBoxRidic.Text = SET_RIDIC_TEXT.GetValue(a.h.믾());
    }

    /// <summary>
    /// card owns imageList1, so disposing it releases the tab images.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // card is disposed only on an explicit Dispose, not from a finalizer call with disposing
        // false.
        if ((disposing && card != null))
        {
            card.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the toolbar, two tree lists and the detail panel, with layout suspended until all
    /// children are added. The list's columns and the detail boxes share property keys, so a
    /// selected row fills both through the same names. The history tree's four row styles share one
    /// PropName key with its third column and differ only by PropValue and back color. KeyPreview
    /// and the KeyDown, OnSelectRow and MouseDoubleClick handlers are wired here.
    /// </summary>
    private void InitializeComponent()
    {
        card = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmDatablocks));
        TreeListHeaderColumn treeListHeaderColumn1 = new TreeListHeaderColumn();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage1 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage2 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage3 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage4 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumn treeListHeaderColumn2 = new TreeListHeaderColumn();
        TreeListHeaderColumn treeListHeaderColumn3 = new TreeListHeaderColumn();
        TreeListHeaderColumn treeListHeaderColumn4 = new TreeListHeaderColumn();
        TreeListHeaderColumn treeListHeaderColumn5 = new TreeListHeaderColumn();
        TreeListHeaderColumn treeListHeaderColumn6 = new TreeListHeaderColumn();
        TreeListHeaderColumn treeListHeaderColumn7 = new TreeListHeaderColumn();
        TreeListHeaderColumn treeListHeaderColumn8 = new TreeListHeaderColumn();
        TreeListHeaderColumn treeListHeaderColumn9 = new TreeListHeaderColumn();
        TreeListHeaderColumn treeListHeaderColumn10 = new TreeListHeaderColumn();
        TreeListHeaderColumn treeListHeaderColumn11 = new TreeListHeaderColumn();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage5 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage6 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage7 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage8 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumn treeListHeaderColumn12 = new TreeListHeaderColumn();
        TreeListHeaderColumn treeListHeaderColumn13 = new TreeListHeaderColumn();
        TreeListHeaderColumn treeListHeaderColumn14 = new TreeListHeaderColumn();
        TreeListHeaderColumn treeListHeaderColumn15 = new TreeListHeaderColumn();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage9 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage10 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage11 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage12 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage13 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage14 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage15 = new TreeListHeaderColumnValueImage();
        TreeListHeaderColumnValueImage treeListHeaderColumnValueImage16 = new TreeListHeaderColumnValueImage();
        TreeListDataRowStyle treeListDataRowStyle = new TreeListDataRowStyle();
        TreeListDataRowStyle treeListDataRowStyle2 = new TreeListDataRowStyle();
        TreeListDataRowStyle treeListDataRowStyle3 = new TreeListDataRowStyle();
        TreeListDataRowStyle treeListDataRowStyle4 = new TreeListDataRowStyle();
        toolStrip1 = new System.Windows.Forms.ToolStrip();
        toolStripButtonOK = new System.Windows.Forms.ToolStripButton();
        toolStripButtonCancel = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
        toolStripButtonRemove = new System.Windows.Forms.ToolStripButton();
        toolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
        toolStripButtonClear = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        toolStripButton1 = new System.Windows.Forms.ToolStripButton();
        tabControl1 = new System.Windows.Forms.TabControl();
        tabPage1 = new System.Windows.Forms.TabPage();
        treeDBTrans = new TreeList();
        groupBoxFilter = new System.Windows.Forms.GroupBox();
        bbDBRefBoxRidic = new bbDBRefBox();
        dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
        dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
        label3 = new System.Windows.Forms.Label();
        label4 = new System.Windows.Forms.Label();
        label1 = new System.Windows.Forms.Label();
        imageList1 = new System.Windows.Forms.ImageList(card);
        tabControl2 = new System.Windows.Forms.TabControl();
        tabPage3 = new System.Windows.Forms.TabPage();
        panel3 = new System.Windows.Forms.Panel();
        bbDBTextBoxStr_Uzavrel = new bbDBTextBox();
        bbDBTextBoxStr_Datablock = new bbDBTextBox();
        label5 = new System.Windows.Forms.Label();
        bbDBTextBoxStr_KotoucNo = new bbDBTextBox();
        label7 = new System.Windows.Forms.Label();
        bbDBTextBoxStr_Vytvoril = new bbDBTextBox();
        label13 = new System.Windows.Forms.Label();
        label12 = new System.Windows.Forms.Label();
        bbDBTextBoxStr_Potvrdaka = new bbDBTextBox();
        bbDBTextBoxStr_Prevzal = new bbDBTextBox();
        label9 = new System.Windows.Forms.Label();
        label14 = new System.Windows.Forms.Label();
        bbDBTextBoxTxt_Poznamky = new bbDBTextBox();
        bbDBTextBoxTxt_Memo = new bbDBTextBox();
        label10 = new System.Windows.Forms.Label();
        label11 = new System.Windows.Forms.Label();
        bbDBTextBoxStr_Uzivatel = new bbDBTextBox();
        bbDBTextBoxStr_Stav = new bbDBTextBox();
        label15 = new System.Windows.Forms.Label();
        label16 = new System.Windows.Forms.Label();
        tabPage4 = new System.Windows.Forms.TabPage();
        treeDBHistory = new TreeList();
        splitter1 = new System.Windows.Forms.Splitter();
        panel4 = new System.Windows.Forms.Panel();
        toolStrip1.SuspendLayout();
        tabControl1.SuspendLayout();
        tabPage1.SuspendLayout();
        groupBoxFilter.SuspendLayout();
        tabControl2.SuspendLayout();
        tabPage3.SuspendLayout();
        panel3.SuspendLayout();
        tabPage4.SuspendLayout();
        panel4.SuspendLayout();
        SuspendLayout();
        toolStrip1.Font = new System.Drawing.Font(a.h.믖(), 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[9] { toolStripButtonOK, toolStripButtonCancel, toolStripSeparator1, toolStripButtonAdd, toolStripButtonRemove, toolStripButtonSearch, toolStripButtonClear, toolStripSeparator2, toolStripButton1 });
        toolStrip1.Location = new System.Drawing.Point(10, 10);
        toolStrip1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        toolStrip1.Name = a.h.밁();
        toolStrip1.Size = new System.Drawing.Size(844, 31);
        toolStrip1.TabIndex = 0;
        toolStrip1.Text = a.h.밁();
        toolStripButtonOK.AutoToolTip = false;
        toolStripButtonOK.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.믂밡());
        toolStripButtonOK.ImageTransparentColor = System.Drawing.Color.Magenta;
        toolStripButtonOK.Name = a.h.믂뮽();
        toolStripButtonOK.Size = new System.Drawing.Size(90, 28);
        toolStripButtonOK.Text = a.h.믂므();
        toolStripButtonOK.Click += new System.EventHandler(toolStripButtonOK_Click);
        toolStripButtonCancel.AutoToolTip = false;
        toolStripButtonCancel.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.믂밆());
        toolStripButtonCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
        toolStripButtonCancel.Name = a.h.밠();
        toolStripButtonCancel.Size = new System.Drawing.Size(61, 28);
        toolStripButtonCancel.Text = a.h.뮷();
        toolStripButtonCancel.Click += new System.EventHandler(toolStripButtonCancel_Click);
        toolStripSeparator1.Name = a.h.민();
        toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
        toolStripButtonAdd.AutoToolTip = false;
        toolStripButtonAdd.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바믷());
        toolStripButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
        toolStripButtonAdd.Name = a.h.믂믌();
        toolStripButtonAdd.Size = new System.Drawing.Size(76, 28);
        toolStripButtonAdd.Text = a.h.바뮳();
        toolStripButtonAdd.Click += new System.EventHandler(toolStripButtonAdd_Click);
        toolStripButtonRemove.AutoToolTip = false;
        toolStripButtonRemove.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바뮺());
        toolStripButtonRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
        toolStripButtonRemove.Name = a.h.밦();
        toolStripButtonRemove.Size = new System.Drawing.Size(77, 28);
        toolStripButtonRemove.Text = a.h.믡();
        toolStripButtonRemove.Click += new System.EventHandler(toolStripButtonRemove_Click);
        toolStripButtonSearch.AutoToolTip = false;
        toolStripButtonSearch.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바뮭());
        toolStripButtonSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
        toolStripButtonSearch.Name = a.h.믂믨();
        toolStripButtonSearch.Size = new System.Drawing.Size(121, 28);
        toolStripButtonSearch.Text = a.h.바믋();
        toolStripButtonSearch.Click += new System.EventHandler(toolStripButtonSearch_Click);
        toolStripButtonClear.AutoToolTip = false;
        toolStripButtonClear.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바믯());
        toolStripButtonClear.ImageTransparentColor = System.Drawing.Color.Magenta;
        toolStripButtonClear.Name = a.h.믂믞();
        toolStripButtonClear.Size = new System.Drawing.Size(57, 28);
        toolStripButtonClear.Text = a.h.바믓();
        toolStripButtonClear.Click += new System.EventHandler(toolStripButtonClear_Click);
        toolStripSeparator2.Name = a.h.바믬();
        toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
        toolStripButton1.AutoToolTip = false;
        toolStripButton1.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바뮨());
        toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
        toolStripButton1.Name = a.h.바밤();
        toolStripButton1.Size = new System.Drawing.Size(101, 28);
        toolStripButton1.Text = a.h.바믜();
        toolStripButton1.Click += new System.EventHandler(toolStripButton1_Click);
        tabControl1.Controls.Add(tabPage1);
        tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        tabControl1.ImageList = imageList1;
        tabControl1.Location = new System.Drawing.Point(3, 4);
        tabControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        tabControl1.Name = a.h.밋();
        tabControl1.SelectedIndex = 0;
        tabControl1.Size = new System.Drawing.Size(838, 389);
        tabControl1.TabIndex = 10;
        tabPage1.Controls.Add(treeDBTrans);
        tabPage1.Controls.Add(groupBoxFilter);
        tabPage1.ImageKey = a.h.바믊();
        tabPage1.Location = new System.Drawing.Point(4, 23);
        tabPage1.Name = a.h.믂뮳();
        tabPage1.Padding = new System.Windows.Forms.Padding(3);
        tabPage1.Size = new System.Drawing.Size(830, 362);
        tabPage1.TabIndex = 0;
        tabPage1.Text = a.h.바믆();
        tabPage1.UseVisualStyleBackColor = true;
        treeDBTrans.BackColor = System.Drawing.SystemColors.Window;
        treeListHeaderColumn1.Ascending = true;
        treeListHeaderColumn1.Autosize = false;
        treeListHeaderColumn1.DateTimeToLocalTime = false;
        treeListHeaderColumn1.FilterColor = System.Drawing.Color.Blue;
        treeListHeaderColumn1.FilterStyle = a.h.뮽();
        treeListHeaderColumn1.Fixed = false;
        treeListHeaderColumn1.Group = false;
        treeListHeaderColumn1.GroupDisableClose = false;
        treeListHeaderColumn1.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn1.GUID = a.h.바밞();
        treeListHeaderColumn1.ImageClosedGroup = null;
        treeListHeaderColumn1.ImageOpenedGroup = null;
        treeListHeaderColumn1.NoClip = false;
        treeListHeaderColumn1.PropName = a.h.밌();
        treeListHeaderColumn1.Text = a.h.바밑();
        treeListHeaderColumn1.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumnValueImage1.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바밙());
        treeListHeaderColumnValueImage1.Value = a.h.바믚();
        treeListHeaderColumnValueImage2.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바믧());
        treeListHeaderColumnValueImage2.Value = a.h.바믃();
        treeListHeaderColumnValueImage3.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바뮯());
        treeListHeaderColumnValueImage3.Value = a.h.바믞();
        treeListHeaderColumnValueImage4.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바믗());
        treeListHeaderColumnValueImage4.Value = a.h.바믨();
        treeListHeaderColumn1.ValueImages = new TreeListHeaderColumnValueImage[4] { treeListHeaderColumnValueImage1, treeListHeaderColumnValueImage2, treeListHeaderColumnValueImage3, treeListHeaderColumnValueImage4 };
        treeListHeaderColumn1.Visible = true;
        treeListHeaderColumn1.Width = 32;
        treeListHeaderColumn2.Ascending = false;
        treeListHeaderColumn2.Autosize = false;
        treeListHeaderColumn2.DateTimeToLocalTime = true;
        treeListHeaderColumn2.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
        treeListHeaderColumn2.FilterStyle = a.h.뮽();
        treeListHeaderColumn2.Fixed = false;
        treeListHeaderColumn2.Group = false;
        treeListHeaderColumn2.GroupDisableClose = false;
        treeListHeaderColumn2.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn2.GUID = a.h.바밉();
        treeListHeaderColumn2.ImageClosedGroup = null;
        treeListHeaderColumn2.ImageOpenedGroup = null;
        treeListHeaderColumn2.NoClip = false;
        treeListHeaderColumn2.PropName = a.h.뮾();
        treeListHeaderColumn2.Text = a.h.및();
        treeListHeaderColumn2.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn2.ValueFormatString = a.h.뮹();
        treeListHeaderColumn2.ValueImages = null;
        treeListHeaderColumn2.Visible = true;
        treeListHeaderColumn2.Width = 112;
        treeListHeaderColumn3.Ascending = false;
        treeListHeaderColumn3.Autosize = false;
        treeListHeaderColumn3.DateTimeToLocalTime = true;
        treeListHeaderColumn3.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
        treeListHeaderColumn3.FilterStyle = a.h.뮽();
        treeListHeaderColumn3.Fixed = false;
        treeListHeaderColumn3.Group = false;
        treeListHeaderColumn3.GroupDisableClose = false;
        treeListHeaderColumn3.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn3.GUID = a.h.바뮷();
        treeListHeaderColumn3.ImageClosedGroup = null;
        treeListHeaderColumn3.ImageOpenedGroup = null;
        treeListHeaderColumn3.NoClip = false;
        treeListHeaderColumn3.PropName = a.h.믹();
        treeListHeaderColumn3.Text = a.h.밄();
        treeListHeaderColumn3.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn3.ValueFormatString = a.h.뮹();
        treeListHeaderColumn3.ValueImages = null;
        treeListHeaderColumn3.Visible = true;
        treeListHeaderColumn3.Width = 112;
        treeListHeaderColumn4.Ascending = true;
        treeListHeaderColumn4.Autosize = false;
        treeListHeaderColumn4.DateTimeToLocalTime = false;
        treeListHeaderColumn4.FilterColor = System.Drawing.Color.Blue;
        treeListHeaderColumn4.FilterStyle = a.h.뮽();
        treeListHeaderColumn4.Fixed = false;
        treeListHeaderColumn4.Group = false;
        treeListHeaderColumn4.GroupDisableClose = false;
        treeListHeaderColumn4.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn4.GUID = a.h.바및();
        treeListHeaderColumn4.ImageClosedGroup = null;
        treeListHeaderColumn4.ImageOpenedGroup = null;
        treeListHeaderColumn4.NoClip = false;
        treeListHeaderColumn4.PropName = a.h.바믏();
        treeListHeaderColumn4.Text = a.h.바반();
        treeListHeaderColumn4.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn4.ValueImages = null;
        treeListHeaderColumn4.Visible = true;
        treeListHeaderColumn4.Width = 64;
        treeListHeaderColumn5.Ascending = true;
        treeListHeaderColumn5.Autosize = false;
        treeListHeaderColumn5.DateTimeToLocalTime = false;
        treeListHeaderColumn5.FilterColor = System.Drawing.Color.Blue;
        treeListHeaderColumn5.FilterStyle = a.h.뮽();
        treeListHeaderColumn5.Fixed = false;
        treeListHeaderColumn5.Group = false;
        treeListHeaderColumn5.GroupDisableClose = false;
        treeListHeaderColumn5.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn5.GUID = a.h.바믿();
        treeListHeaderColumn5.ImageClosedGroup = null;
        treeListHeaderColumn5.ImageOpenedGroup = null;
        treeListHeaderColumn5.NoClip = false;
        treeListHeaderColumn5.PropName = a.h.바밅();
        treeListHeaderColumn5.Text = a.h.바밄();
        treeListHeaderColumn5.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn5.ValueImages = null;
        treeListHeaderColumn5.Visible = true;
        treeListHeaderColumn5.Width = 64;
        treeListHeaderColumn6.Ascending = true;
        treeListHeaderColumn6.Autosize = false;
        treeListHeaderColumn6.DateTimeToLocalTime = false;
        treeListHeaderColumn6.FilterColor = System.Drawing.Color.Blue;
        treeListHeaderColumn6.FilterStyle = a.h.뮽();
        treeListHeaderColumn6.Fixed = false;
        treeListHeaderColumn6.Group = false;
        treeListHeaderColumn6.GroupDisableClose = false;
        treeListHeaderColumn6.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn6.GUID = a.h.바믹();
        treeListHeaderColumn6.ImageClosedGroup = null;
        treeListHeaderColumn6.ImageOpenedGroup = null;
        treeListHeaderColumn6.NoClip = false;
        treeListHeaderColumn6.PropName = a.h.바믭();
        treeListHeaderColumn6.Text = a.h.바믕();
        treeListHeaderColumn6.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn6.ValueImages = null;
        treeListHeaderColumn6.Visible = true;
        treeListHeaderColumn6.Width = 48;
        treeListHeaderColumn7.Ascending = true;
        treeListHeaderColumn7.Autosize = true;
        treeListHeaderColumn7.DateTimeToLocalTime = false;
        treeListHeaderColumn7.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
        treeListHeaderColumn7.FilterStyle = a.h.뮽();
        treeListHeaderColumn7.Fixed = false;
        treeListHeaderColumn7.Group = false;
        treeListHeaderColumn7.GroupDisableClose = false;
        treeListHeaderColumn7.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn7.GUID = a.h.바발();
        treeListHeaderColumn7.ImageClosedGroup = null;
        treeListHeaderColumn7.ImageOpenedGroup = null;
        treeListHeaderColumn7.NoClip = false;
        treeListHeaderColumn7.PropName = a.h.믻();
        treeListHeaderColumn7.Text = a.h.발();
        treeListHeaderColumn7.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn7.ValueImages = null;
        treeListHeaderColumn7.Visible = true;
        treeListHeaderColumn7.Width = 128;
        treeListHeaderColumn8.Ascending = true;
        treeListHeaderColumn8.Autosize = false;
        treeListHeaderColumn8.DateTimeToLocalTime = false;
        treeListHeaderColumn8.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
        treeListHeaderColumn8.FilterStyle = a.h.뮽();
        treeListHeaderColumn8.Fixed = false;
        treeListHeaderColumn8.Group = false;
        treeListHeaderColumn8.GroupDisableClose = false;
        treeListHeaderColumn8.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn8.GUID = a.h.바밎();
        treeListHeaderColumn8.ImageClosedGroup = null;
        treeListHeaderColumn8.ImageOpenedGroup = null;
        treeListHeaderColumn8.NoClip = false;
        treeListHeaderColumn8.PropName = a.h.바믻();
        treeListHeaderColumn8.Text = a.h.바믈();
        treeListHeaderColumn8.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn8.ValueImages = null;
        treeListHeaderColumn8.Visible = true;
        treeListHeaderColumn8.Width = 128;
        treeDBTrans.Columns = new TreeListHeaderColumn[8] { treeListHeaderColumn1, treeListHeaderColumn2, treeListHeaderColumn3, treeListHeaderColumn4, treeListHeaderColumn5, treeListHeaderColumn6, treeListHeaderColumn7, treeListHeaderColumn8 };
        treeDBTrans.DataRowStyles = null;
        treeDBTrans.Dock = System.Windows.Forms.DockStyle.Fill;
        treeDBTrans.DynamicFilter = true;
        treeDBTrans.FontStyles = null;
        treeDBTrans.Location = new System.Drawing.Point(3, 3);
        treeDBTrans.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        treeDBTrans.Name = a.h.뮰();
        treeDBTrans.RowHeight = 16;
        treeDBTrans.SelectedIndex = 0;
        treeDBTrans.Size = new System.Drawing.Size(824, 285);
        treeDBTrans.TabIndex = 1;
        treeDBTrans.UseFilter = true;
        treeDBTrans.OnSelectRow += new TreeList.TreeListOnSelectRow(treeDBTrans_OnSelectRow);
        treeDBTrans.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(treeDBTrans_MouseDoubleClick);
        groupBoxFilter.BackColor = System.Drawing.Color.Transparent;
        groupBoxFilter.Controls.Add(bbDBRefBoxRidic);
        groupBoxFilter.Controls.Add(dateTimePicker2);
        groupBoxFilter.Controls.Add(dateTimePicker1);
        groupBoxFilter.Controls.Add(label3);
        groupBoxFilter.Controls.Add(label4);
        groupBoxFilter.Controls.Add(label1);
        groupBoxFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
        groupBoxFilter.ForeColor = System.Drawing.SystemColors.Highlight;
        groupBoxFilter.Location = new System.Drawing.Point(3, 288);
        groupBoxFilter.Name = a.h.믂밙();
        groupBoxFilter.Size = new System.Drawing.Size(824, 71);
        groupBoxFilter.TabIndex = 0;
        groupBoxFilter.TabStop = false;
        groupBoxFilter.Text = a.h.바믐();
        bbDBRefBoxRidic.DBValue = 0L;
        bbDBRefBoxRidic.EnabledClear = true;
        bbDBRefBoxRidic.EnabledReference = true;
        bbDBRefBoxRidic.Location = new System.Drawing.Point(308, 33);
        bbDBRefBoxRidic.Name = a.h.믂믧();
        bbDBRefBoxRidic.ReadOnly = true;
        bbDBRefBoxRidic.Size = new System.Drawing.Size(219, 20);
        bbDBRefBoxRidic.TabIndex = 3;
        bbDBRefBoxRidic.RefButtonClick += new System.EventHandler(bbDBRefBoxRidic_RefButtonClick);
        dateTimePicker2.CustomFormat = a.h.바뮻();
        dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
        dateTimePicker2.Location = new System.Drawing.Point(158, 33);
        dateTimePicker2.Name = a.h.믂믃();
        dateTimePicker2.Size = new System.Drawing.Size(145, 20);
        dateTimePicker2.TabIndex = 2;
        dateTimePicker1.CustomFormat = a.h.바뮻();
        dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
        dateTimePicker1.Location = new System.Drawing.Point(8, 33);
        dateTimePicker1.Name = a.h.믂뮯();
        dateTimePicker1.Size = new System.Drawing.Size(145, 20);
        dateTimePicker1.TabIndex = 2;
        label3.AutoSize = true;
        label3.ForeColor = System.Drawing.SystemColors.WindowText;
        label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        label3.Location = new System.Drawing.Point(305, 17);
        label3.Name = a.h.믂믗();
        label3.Size = new System.Drawing.Size(27, 13);
        label3.TabIndex = 1;
        label3.Text = a.h.바믩();
        label4.AutoSize = true;
        label4.ForeColor = System.Drawing.SystemColors.WindowText;
        label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        label4.Location = new System.Drawing.Point(155, 17);
        label4.Name = a.h.믂밉();
        label4.Size = new System.Drawing.Size(39, 13);
        label4.TabIndex = 1;
        label4.Text = a.h.바뮫();
        label1.AutoSize = true;
        label1.ForeColor = System.Drawing.SystemColors.WindowText;
        label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        label1.Location = new System.Drawing.Point(5, 17);
        label1.Name = a.h.믂뮷();
        label1.Size = new System.Drawing.Size(39, 13);
        label1.TabIndex = 0;
        label1.Text = a.h.바믦();
        imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject(a.h.바밌());
        imageList1.TransparentColor = System.Drawing.Color.Transparent;
        imageList1.Images.SetKeyName(0, a.h.바믊());
        imageList1.Images.SetKeyName(1, a.h.바밝());
        tabControl2.Controls.Add(tabPage3);
        tabControl2.Controls.Add(tabPage4);
        tabControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
        tabControl2.ImageList = imageList1;
        tabControl2.Location = new System.Drawing.Point(3, 393);
        tabControl2.Name = a.h.밂();
        tabControl2.SelectedIndex = 0;
        tabControl2.Size = new System.Drawing.Size(838, 261);
        tabControl2.TabIndex = 11;
        tabPage3.Controls.Add(panel3);
        tabPage3.ImageKey = a.h.바밝();
        tabPage3.Location = new System.Drawing.Point(4, 23);
        tabPage3.Name = a.h.믂및();
        tabPage3.Padding = new System.Windows.Forms.Padding(3);
        tabPage3.Size = new System.Drawing.Size(830, 234);
        tabPage3.TabIndex = 0;
        tabPage3.Text = a.h.밊();
        tabPage3.UseVisualStyleBackColor = true;
        panel3.Controls.Add(bbDBTextBoxStr_Uzavrel);
        panel3.Controls.Add(bbDBTextBoxStr_Datablock);
        panel3.Controls.Add(label5);
        panel3.Controls.Add(bbDBTextBoxStr_KotoucNo);
        panel3.Controls.Add(label7);
        panel3.Controls.Add(bbDBTextBoxStr_Vytvoril);
        panel3.Controls.Add(label13);
        panel3.Controls.Add(label12);
        panel3.Controls.Add(bbDBTextBoxStr_Potvrdaka);
        panel3.Controls.Add(bbDBTextBoxStr_Prevzal);
        panel3.Controls.Add(label9);
        panel3.Controls.Add(label14);
        panel3.Controls.Add(bbDBTextBoxTxt_Poznamky);
        panel3.Controls.Add(bbDBTextBoxTxt_Memo);
        panel3.Controls.Add(label10);
        panel3.Controls.Add(label11);
        panel3.Controls.Add(bbDBTextBoxStr_Uzivatel);
        panel3.Controls.Add(bbDBTextBoxStr_Stav);
        panel3.Controls.Add(label15);
        panel3.Controls.Add(label16);
        panel3.Dock = System.Windows.Forms.DockStyle.Fill;
        panel3.Location = new System.Drawing.Point(3, 3);
        panel3.Name = a.h.바받();
        panel3.Size = new System.Drawing.Size(824, 228);
        panel3.TabIndex = 28;
        bbDBTextBoxStr_Uzavrel.DateTimeToLocalTime = false;
        bbDBTextBoxStr_Uzavrel.DBProperty = a.h.바밅();
        bbDBTextBoxStr_Uzavrel.Location = new System.Drawing.Point(495, 70);
        bbDBTextBoxStr_Uzavrel.Name = a.h.바믣();
        bbDBTextBoxStr_Uzavrel.NeedValue = false;
        bbDBTextBoxStr_Uzavrel.Size = new System.Drawing.Size(106, 20);
        bbDBTextBoxStr_Uzavrel.TabIndex = 15;
        bbDBTextBoxStr_Datablock.DateTimeToLocalTime = false;
        bbDBTextBoxStr_Datablock.DBProperty = a.h.믻();
        bbDBTextBoxStr_Datablock.Location = new System.Drawing.Point(16, 31);
        bbDBTextBoxStr_Datablock.Name = a.h.믈();
        bbDBTextBoxStr_Datablock.NeedValue = false;
        bbDBTextBoxStr_Datablock.Size = new System.Drawing.Size(200, 20);
        bbDBTextBoxStr_Datablock.TabIndex = 3;
        label5.AutoSize = true;
        label5.BackColor = System.Drawing.Color.Transparent;
        label5.Font = new System.Drawing.Font(a.h.믖(), 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
        label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        label5.Location = new System.Drawing.Point(14, 15);
        label5.Name = a.h.바믪();
        label5.Size = new System.Drawing.Size(36, 13);
        label5.TabIndex = 2;
        label5.Text = a.h.발();
        bbDBTextBoxStr_KotoucNo.DateTimeToLocalTime = false;
        bbDBTextBoxStr_KotoucNo.DBProperty = a.h.바믻();
        bbDBTextBoxStr_KotoucNo.Location = new System.Drawing.Point(223, 31);
        bbDBTextBoxStr_KotoucNo.Name = a.h.바밗();
        bbDBTextBoxStr_KotoucNo.NeedValue = false;
        bbDBTextBoxStr_KotoucNo.Size = new System.Drawing.Size(130, 20);
        bbDBTextBoxStr_KotoucNo.TabIndex = 5;
        label7.AutoSize = true;
        label7.BackColor = System.Drawing.Color.Transparent;
        label7.Font = new System.Drawing.Font(a.h.믖(), 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
        label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        label7.Location = new System.Drawing.Point(220, 15);
        label7.Name = a.h.바미();
        label7.Size = new System.Drawing.Size(48, 13);
        label7.TabIndex = 4;
        label7.Text = a.h.바믈();
        bbDBTextBoxStr_Vytvoril.DateTimeToLocalTime = false;
        bbDBTextBoxStr_Vytvoril.DBProperty = a.h.밖();
        bbDBTextBoxStr_Vytvoril.Location = new System.Drawing.Point(385, 31);
        bbDBTextBoxStr_Vytvoril.Name = a.h.바밋();
        bbDBTextBoxStr_Vytvoril.NeedValue = false;
        bbDBTextBoxStr_Vytvoril.Size = new System.Drawing.Size(106, 20);
        bbDBTextBoxStr_Vytvoril.TabIndex = 7;
        label13.AutoSize = true;
        label13.BackColor = System.Drawing.Color.Transparent;
        label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        label13.Location = new System.Drawing.Point(382, 15);
        label13.Name = a.h.바뮵();
        label13.Size = new System.Drawing.Size(25, 13);
        label13.TabIndex = 6;
        label13.Text = a.h.바밑();
        label12.AutoSize = true;
        label12.BackColor = System.Drawing.Color.Transparent;
        label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        label12.Location = new System.Drawing.Point(493, 14);
        label12.Name = a.h.바믙();
        label12.Size = new System.Drawing.Size(42, 13);
        label12.TabIndex = 20;
        label12.Text = a.h.바뮬();
        bbDBTextBoxStr_Potvrdaka.DateTimeToLocalTime = true;
        bbDBTextBoxStr_Potvrdaka.DBProperty = a.h.뮾();
        bbDBTextBoxStr_Potvrdaka.Location = new System.Drawing.Point(16, 71);
        bbDBTextBoxStr_Potvrdaka.Name = a.h.바믶();
        bbDBTextBoxStr_Potvrdaka.NeedValue = false;
        bbDBTextBoxStr_Potvrdaka.Size = new System.Drawing.Size(166, 20);
        bbDBTextBoxStr_Potvrdaka.TabIndex = 9;
        bbDBTextBoxStr_Prevzal.DateTimeToLocalTime = false;
        bbDBTextBoxStr_Prevzal.DBProperty = a.h.바믖();
        bbDBTextBoxStr_Prevzal.Location = new System.Drawing.Point(495, 31);
        bbDBTextBoxStr_Prevzal.Name = a.h.바믍();
        bbDBTextBoxStr_Prevzal.NeedValue = false;
        bbDBTextBoxStr_Prevzal.Size = new System.Drawing.Size(66, 20);
        bbDBTextBoxStr_Prevzal.TabIndex = 21;
        label9.AutoSize = true;
        label9.BackColor = System.Drawing.Color.Transparent;
        label9.Font = new System.Drawing.Font(a.h.믖(), 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
        label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        label9.Location = new System.Drawing.Point(14, 55);
        label9.Name = a.h.바믒();
        label9.Size = new System.Drawing.Size(46, 13);
        label9.TabIndex = 8;
        label9.Text = a.h.및();
        label14.AutoSize = true;
        label14.BackColor = System.Drawing.Color.Transparent;
        label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        label14.Location = new System.Drawing.Point(14, 95);
        label14.Name = a.h.바믱();
        label14.Size = new System.Drawing.Size(57, 13);
        label14.TabIndex = 18;
        label14.Text = a.h.바밃();
        bbDBTextBoxTxt_Poznamky.DateTimeToLocalTime = true;
        bbDBTextBoxTxt_Poznamky.DBProperty = a.h.믹();
        bbDBTextBoxTxt_Poznamky.Location = new System.Drawing.Point(187, 71);
        bbDBTextBoxTxt_Poznamky.Name = a.h.바밦();
        bbDBTextBoxTxt_Poznamky.NeedValue = false;
        bbDBTextBoxTxt_Poznamky.Size = new System.Drawing.Size(166, 20);
        bbDBTextBoxTxt_Poznamky.TabIndex = 11;
        bbDBTextBoxTxt_Memo.DateTimeToLocalTime = false;
        bbDBTextBoxTxt_Memo.DBProperty = a.h.뮺();
        bbDBTextBoxTxt_Memo.Location = new System.Drawing.Point(16, 111);
        bbDBTextBoxTxt_Memo.Multiline = true;
        bbDBTextBoxTxt_Memo.Name = a.h.바믡();
        bbDBTextBoxTxt_Memo.NeedValue = false;
        bbDBTextBoxTxt_Memo.Size = new System.Drawing.Size(585, 97);
        bbDBTextBoxTxt_Memo.TabIndex = 19;
        label10.AutoSize = true;
        label10.BackColor = System.Drawing.Color.Transparent;
        label10.Font = new System.Drawing.Font(a.h.믖(), 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
        label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        label10.Location = new System.Drawing.Point(184, 55);
        label10.Name = a.h.바밟();
        label10.Size = new System.Drawing.Size(46, 13);
        label10.TabIndex = 10;
        label10.Text = a.h.밄();
        label11.AutoSize = true;
        label11.BackColor = System.Drawing.Color.Transparent;
        label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        label11.Location = new System.Drawing.Point(563, 15);
        label11.Name = a.h.바믘();
        label11.Size = new System.Drawing.Size(44, 13);
        label11.TabIndex = 16;
        label11.Text = a.h.믣();
        bbDBTextBoxStr_Uzivatel.DateTimeToLocalTime = false;
        bbDBTextBoxStr_Uzivatel.DBProperty = a.h.바믏();
        bbDBTextBoxStr_Uzivatel.Location = new System.Drawing.Point(385, 71);
        bbDBTextBoxStr_Uzivatel.Name = a.h.바뮹();
        bbDBTextBoxStr_Uzivatel.NeedValue = false;
        bbDBTextBoxStr_Uzivatel.Size = new System.Drawing.Size(106, 20);
        bbDBTextBoxStr_Uzivatel.TabIndex = 13;
        bbDBTextBoxStr_Stav.DateTimeToLocalTime = false;
        bbDBTextBoxStr_Stav.DBProperty = a.h.믪();
        bbDBTextBoxStr_Stav.Location = new System.Drawing.Point(566, 31);
        bbDBTextBoxStr_Stav.Name = a.h.바뮿();
        bbDBTextBoxStr_Stav.NeedValue = false;
        bbDBTextBoxStr_Stav.Size = new System.Drawing.Size(36, 20);
        bbDBTextBoxStr_Stav.TabIndex = 17;
        label15.AutoSize = true;
        label15.BackColor = System.Drawing.Color.Transparent;
        label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        label15.Location = new System.Drawing.Point(382, 55);
        label15.Name = a.h.바밧();
        label15.Size = new System.Drawing.Size(81, 13);
        label15.TabIndex = 12;
        label15.Text = a.h.바밖();
        label16.AutoSize = true;
        label16.BackColor = System.Drawing.Color.Transparent;
        label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        label16.Location = new System.Drawing.Point(493, 54);
        label16.Name = a.h.바믮();
        label16.Size = new System.Drawing.Size(91, 13);
        label16.TabIndex = 14;
        label16.Text = a.h.바믺();
        tabPage4.Controls.Add(treeDBHistory);
        tabPage4.Location = new System.Drawing.Point(4, 23);
        tabPage4.Name = a.h.바믴();
        tabPage4.Padding = new System.Windows.Forms.Padding(3);
        tabPage4.Size = new System.Drawing.Size(830, 234);
        tabPage4.TabIndex = 1;
        tabPage4.Text = a.h.바믁();
        tabPage4.UseVisualStyleBackColor = true;
        treeDBHistory.BackColor = System.Drawing.SystemColors.InactiveBorder;
        treeListHeaderColumn9.Ascending = true;
        treeListHeaderColumn9.Autosize = false;
        treeListHeaderColumn9.DateTimeToLocalTime = true;
        treeListHeaderColumn9.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
        treeListHeaderColumn9.FilterStyle = a.h.뮽();
        treeListHeaderColumn9.Fixed = false;
        treeListHeaderColumn9.Group = false;
        treeListHeaderColumn9.GroupDisableClose = false;
        treeListHeaderColumn9.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn9.GUID = a.h.바밀();
        treeListHeaderColumn9.ImageClosedGroup = null;
        treeListHeaderColumn9.ImageOpenedGroup = null;
        treeListHeaderColumn9.NoClip = false;
        treeListHeaderColumn9.PropName = a.h.반();
        treeListHeaderColumn9.Text = a.h.바밣();
        treeListHeaderColumn9.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn9.ValueFormatString = a.h.뮹();
        treeListHeaderColumn9.ValueImages = null;
        treeListHeaderColumn9.Visible = true;
        treeListHeaderColumn9.Width = 100;
        treeListHeaderColumn10.Ascending = true;
        treeListHeaderColumn10.Autosize = false;
        treeListHeaderColumn10.DateTimeToLocalTime = false;
        treeListHeaderColumn10.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
        treeListHeaderColumn10.FilterStyle = a.h.뮽();
        treeListHeaderColumn10.Fixed = false;
        treeListHeaderColumn10.Group = false;
        treeListHeaderColumn10.GroupDisableClose = false;
        treeListHeaderColumn10.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn10.GUID = a.h.바믽();
        treeListHeaderColumn10.ImageClosedGroup = null;
        treeListHeaderColumn10.ImageOpenedGroup = null;
        treeListHeaderColumn10.NoClip = false;
        treeListHeaderColumn10.PropName = a.h.바믟();
        treeListHeaderColumn10.Text = a.h.바믲();
        treeListHeaderColumn10.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn10.ValueImages = null;
        treeListHeaderColumn10.Visible = true;
        treeListHeaderColumn10.Width = 64;
        treeListHeaderColumn11.Ascending = true;
        treeListHeaderColumn11.Autosize = false;
        treeListHeaderColumn11.DateTimeToLocalTime = false;
        treeListHeaderColumn11.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
        treeListHeaderColumn11.FilterStyle = a.h.뮽();
        treeListHeaderColumn11.Fixed = false;
        treeListHeaderColumn11.Group = false;
        treeListHeaderColumn11.GroupDisableClose = false;
        treeListHeaderColumn11.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn11.GUID = a.h.바박();
        treeListHeaderColumn11.ImageClosedGroup = null;
        treeListHeaderColumn11.ImageOpenedGroup = null;
        treeListHeaderColumn11.NoClip = false;
        treeListHeaderColumn11.PropName = a.h.밌();
        treeListHeaderColumn11.Text = a.h.바밓();
        treeListHeaderColumn11.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumnValueImage5.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바뮸());
        treeListHeaderColumnValueImage5.Value = a.h.바믥();
        treeListHeaderColumnValueImage6.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바뮾());
        treeListHeaderColumnValueImage6.Value = a.h.바믑();
        treeListHeaderColumnValueImage7.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바밚());
        treeListHeaderColumnValueImage7.Value = a.h.바뮱();
        treeListHeaderColumnValueImage8.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바믫());
        treeListHeaderColumnValueImage8.Value = a.h.바믠();
        treeListHeaderColumn11.ValueImages = new TreeListHeaderColumnValueImage[4] { treeListHeaderColumnValueImage5, treeListHeaderColumnValueImage6, treeListHeaderColumnValueImage7, treeListHeaderColumnValueImage8 };
        treeListHeaderColumn11.Visible = true;
        treeListHeaderColumn11.Width = 16;
        treeListHeaderColumn12.Ascending = true;
        treeListHeaderColumn12.Autosize = true;
        treeListHeaderColumn12.DateTimeToLocalTime = false;
        treeListHeaderColumn12.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
        treeListHeaderColumn12.FilterStyle = a.h.뮽();
        treeListHeaderColumn12.Fixed = false;
        treeListHeaderColumn12.Group = false;
        treeListHeaderColumn12.GroupDisableClose = false;
        treeListHeaderColumn12.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn12.GUID = a.h.바믅();
        treeListHeaderColumn12.ImageClosedGroup = null;
        treeListHeaderColumn12.ImageOpenedGroup = null;
        treeListHeaderColumn12.NoClip = false;
        treeListHeaderColumn12.PropName = a.h.밖();
        treeListHeaderColumn12.Text = a.h.믦();
        treeListHeaderColumn12.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn12.ValueImages = null;
        treeListHeaderColumn12.Visible = true;
        treeListHeaderColumn12.Width = 64;
        treeListHeaderColumn13.Ascending = true;
        treeListHeaderColumn13.Autosize = false;
        treeListHeaderColumn13.DateTimeToLocalTime = false;
        treeListHeaderColumn13.FilterColor = System.Drawing.Color.Blue;
        treeListHeaderColumn13.FilterStyle = a.h.뮽();
        treeListHeaderColumn13.Fixed = false;
        treeListHeaderColumn13.Group = false;
        treeListHeaderColumn13.GroupDisableClose = false;
        treeListHeaderColumn13.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn13.GUID = a.h.바뮮();
        treeListHeaderColumn13.ImageClosedGroup = null;
        treeListHeaderColumn13.ImageOpenedGroup = null;
        treeListHeaderColumn13.NoClip = false;
        treeListHeaderColumn13.PropName = a.h.바믵();
        treeListHeaderColumn13.Text = a.h.바믾();
        treeListHeaderColumn13.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn13.ValueFormatString = a.h.바믔();
        treeListHeaderColumn13.ValueImages = null;
        treeListHeaderColumn13.Visible = true;
        treeListHeaderColumn13.Width = 55;
        treeListHeaderColumn14.Ascending = true;
        treeListHeaderColumn14.Autosize = false;
        treeListHeaderColumn14.DateTimeToLocalTime = false;
        treeListHeaderColumn14.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
        treeListHeaderColumn14.FilterStyle = a.h.뮽();
        treeListHeaderColumn14.Fixed = false;
        treeListHeaderColumn14.Group = false;
        treeListHeaderColumn14.GroupDisableClose = false;
        treeListHeaderColumn14.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn14.GUID = a.h.바밂();
        treeListHeaderColumn14.ImageClosedGroup = null;
        treeListHeaderColumn14.ImageOpenedGroup = null;
        treeListHeaderColumn14.NoClip = false;
        treeListHeaderColumn14.PropName = a.h.바믭();
        treeListHeaderColumn14.Text = a.h.바믕();
        treeListHeaderColumn14.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn14.ValueFormatString = a.h.바믔();
        treeListHeaderColumn14.ValueImages = null;
        treeListHeaderColumn14.Visible = true;
        treeListHeaderColumn14.Width = 64;
        treeListHeaderColumn15.Ascending = true;
        treeListHeaderColumn15.Autosize = false;
        treeListHeaderColumn15.DateTimeToLocalTime = false;
        treeListHeaderColumn15.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
        treeListHeaderColumn15.FilterStyle = a.h.뮽();
        treeListHeaderColumn15.Fixed = false;
        treeListHeaderColumn15.Group = false;
        treeListHeaderColumn15.GroupDisableClose = false;
        treeListHeaderColumn15.GroupValueColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumn15.GUID = a.h.바밥();
        treeListHeaderColumn15.ImageClosedGroup = null;
        treeListHeaderColumn15.ImageOpenedGroup = null;
        treeListHeaderColumn15.NoClip = false;
        treeListHeaderColumn15.PropName = a.h.믪();
        treeListHeaderColumn15.Text = a.h.바뮩();
        treeListHeaderColumn15.TextColor = System.Drawing.SystemColors.ControlText;
        treeListHeaderColumnValueImage9.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바밊());
        treeListHeaderColumnValueImage9.Value = a.h.바믰();
        treeListHeaderColumnValueImage10.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바믳());
        treeListHeaderColumnValueImage10.Value = a.h.바믤();
        treeListHeaderColumnValueImage11.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.바밐());
        treeListHeaderColumnValueImage11.Value = a.h.바믇();
        treeListHeaderColumnValueImage12.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.믢밍());
        treeListHeaderColumnValueImage12.Value = a.h.바믨();
        treeListHeaderColumnValueImage13.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.믢믂());
        treeListHeaderColumnValueImage13.Value = a.h.바밓();
        treeListHeaderColumnValueImage14.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.믢바());
        treeListHeaderColumnValueImage14.Value = a.h.믢믢();
        treeListHeaderColumnValueImage15.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.믢밢());
        treeListHeaderColumnValueImage15.Value = a.h.믢믉();
        treeListHeaderColumnValueImage16.Image = (System.Drawing.Image)componentResourceManager.GetObject(a.h.믢밈());
        treeListHeaderColumnValueImage16.Value = a.h.믢밡();
        treeListHeaderColumn15.ValueImages = new TreeListHeaderColumnValueImage[8] { treeListHeaderColumnValueImage9, treeListHeaderColumnValueImage10, treeListHeaderColumnValueImage11, treeListHeaderColumnValueImage12, treeListHeaderColumnValueImage13, treeListHeaderColumnValueImage14, treeListHeaderColumnValueImage15, treeListHeaderColumnValueImage16 };
        treeListHeaderColumn15.Visible = true;
        treeListHeaderColumn15.Width = 24;
        treeDBHistory.Columns = new TreeListHeaderColumn[7] { treeListHeaderColumn9, treeListHeaderColumn10, treeListHeaderColumn11, treeListHeaderColumn12, treeListHeaderColumn13, treeListHeaderColumn14, treeListHeaderColumn15 };
        treeListDataRowStyle.BackColor = System.Drawing.Color.White;
        treeListDataRowStyle.FrameColor = System.Drawing.Color.FromArgb(209, 224, 224);
        treeListDataRowStyle.PropName = a.h.밌();
        treeListDataRowStyle.PropValue = a.h.바뮱();
        treeListDataRowStyle.TextColor = System.Drawing.SystemColors.ControlText;
        treeListDataRowStyle2.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
        treeListDataRowStyle2.FrameColor = System.Drawing.Color.FromArgb(209, 224, 224);
        treeListDataRowStyle2.PropName = a.h.밌();
        treeListDataRowStyle2.PropValue = a.h.바믥();
        treeListDataRowStyle2.TextColor = System.Drawing.SystemColors.ControlText;
        treeListDataRowStyle3.BackColor = System.Drawing.Color.FromArgb(236, 188, 136);
        treeListDataRowStyle3.FrameColor = System.Drawing.Color.FromArgb(209, 224, 224);
        treeListDataRowStyle3.PropName = a.h.밌();
        treeListDataRowStyle3.PropValue = a.h.바믠();
        treeListDataRowStyle3.TextColor = System.Drawing.SystemColors.ControlText;
        treeListDataRowStyle4.BackColor = System.Drawing.Color.FromArgb(247, 220, 164);
        treeListDataRowStyle4.FrameColor = System.Drawing.Color.FromArgb(209, 224, 224);
        treeListDataRowStyle4.PropName = a.h.밌();
        treeListDataRowStyle4.PropValue = a.h.바믑();
        treeListDataRowStyle4.TextColor = System.Drawing.SystemColors.ControlText;
        treeDBHistory.DataRowStyles = new TreeListDataRowStyle[4] { treeListDataRowStyle, treeListDataRowStyle2, treeListDataRowStyle3, treeListDataRowStyle4 };
        treeDBHistory.Dock = System.Windows.Forms.DockStyle.Fill;
        treeDBHistory.DynamicFilter = true;
        treeDBHistory.FontStyles = null;
        treeDBHistory.Location = new System.Drawing.Point(3, 3);
        treeDBHistory.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        treeDBHistory.Name = a.h.믢뮽();
        treeDBHistory.RowHeight = 16;
        treeDBHistory.SelectedIndex = 0;
        treeDBHistory.Size = new System.Drawing.Size(824, 228);
        treeDBHistory.TabIndex = 4;
        treeDBHistory.UseFilter = false;
        splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
        splitter1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        splitter1.Location = new System.Drawing.Point(10, 699);
        splitter1.Name = a.h.믂밧();
        splitter1.Size = new System.Drawing.Size(844, 3);
        splitter1.TabIndex = 12;
        splitter1.TabStop = false;
        panel4.Controls.Add(tabControl1);
        panel4.Controls.Add(tabControl2);
        panel4.Dock = System.Windows.Forms.DockStyle.Fill;
        panel4.Location = new System.Drawing.Point(10, 41);
        panel4.Name = a.h.믢므();
        panel4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
        panel4.Size = new System.Drawing.Size(844, 658);
        panel4.TabIndex = 13;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        base.ClientSize = new System.Drawing.Size(864, 712);
        base.Controls.Add(panel4);
        base.Controls.Add(splitter1);
        base.Controls.Add(toolStrip1);
        Font = new System.Drawing.Font(a.h.믖(), 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(a.h.믯());
        base.KeyPreview = true;
        base.Name = a.h.믢밆();
        base.Padding = new System.Windows.Forms.Padding(10);
        base.ShowInTaskbar = false;
        Text = a.h.믢뮴();
        base.KeyDown += new System.Windows.Forms.KeyEventHandler(frmDatablocks_KeyDown);
        toolStrip1.ResumeLayout(false);
        toolStrip1.PerformLayout();
        tabControl1.ResumeLayout(false);
        tabPage1.ResumeLayout(false);
        groupBoxFilter.ResumeLayout(false);
        groupBoxFilter.PerformLayout();
        tabControl2.ResumeLayout(false);
        tabPage3.ResumeLayout(false);
        panel3.ResumeLayout(false);
        panel3.PerformLayout();
        tabPage4.ResumeLayout(false);
        panel4.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
