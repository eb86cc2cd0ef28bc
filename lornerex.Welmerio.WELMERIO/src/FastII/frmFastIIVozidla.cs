/*
 * Shows vehicles in a grid window where users can look at, create, edit, delete and group them,
 * and keep a list of service records for each one. The grid drives most of the work through
 * handlers wired in InitializeComponent: load, create, insert, update and delete each open a
 * short-lived commander from the shared info object. The focused vehicle (Vozidlo) and the
 * selected rows (Vozidla) feed the group and service panels, which reload their tables whenever
 * they are bound. Admin menu items run a bulk removal of vehicles that have no recorded data, a
 * vehicle replacement dialog, and a background task that normalizes plates and merges duplicates.
 * Every database handler reads info, which only the two-parameter constructor sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.UI;

namespace lornerex.Welmerio.WELMERIO.FastII;

public class frmFastIIVozidla : Form
{
    /// <summary>
    /// Static localized captions shared by all instances of the window. The removal routine uses
    /// them for its confirmation, progress and error messages.
    /// </summary>
    public static bbVersionText ver01 = new bbVersionText(a.h.믄뮱(), a.h.믄믫());
    public static bbL strAno = new bbL(a.h.밈믆(), a.h.믾());
    public static bbL strChyba = new bbL(a.h.믉믏(), a.h.믾());
    public static bbL strMazani = new bbL(a.h.믛밐(), a.h.믾());
    public static bbL strNe = new bbL(a.h.밈밑(), a.h.밈밙());
    public static bbL strOdstraneniVozidel = new bbL(a.h.믄믠(), a.h.믾());
    public static bbL strProbihaProhledavaniVozidel = new bbL(a.h.믄믅(), a.h.믾());
    public static bbL strUpozorneni = new bbL(a.h.밢믌(), a.h.믾());
    public static bbL strZrusit = new bbL(a.h.뮷(), a.h.믾());
    /// <summary>
    /// Application context holding the database, the current user and the current group. Every
    /// handler reads it, and only the two-parameter constructor assigns it.
    /// </summary>
    public bbDBAppInfo info;

    /// <summary>
    /// Designer container, released in Dispose when disposing is true.
    /// </summary>
    private IContainer components;
    private FastIIDatagrid FII_VOZIDLA;
    private FastIICollapsePanel FII_PREVIEW_VOZIDLO;
    private FastIICollapsePanel FII_EDIT_VOZIDLO;
    private FastIICollapsePanel FII_EDIT_DALSI;
    private FastIICollapsePanel FII_PREVIEW_SKUPINY;
    private ctrlFastIIText EDIT_TEXT_DALSI;
    private ctrlFastIIDatetime EDIT_DATUM_DALSI;
    private ctrlFastIIBool PRIPOJ_VOZIDLO;
    private ctrlFastIIText PREVIEW_SPZ;
    private ctrlFastIIText PREVIEW_TEXT_3;
    private ctrlFastIINum PREVIEW_NUM_1;
    private ctrlFastIINum PREVIEW_NUM_2;
    private ctrlFastIIText PREVIEW_TEXT_5;
    private ctrlFastIIText PREVIEW_TEXT_2;
    private ctrlFastIIText PREVIEW_TEXT_4;
    private ctrlFastIIText PREVIEW_TEXT_6;
    private ctrlFastIIText PREVIEW_TEXT_7;
    private ctrlFastIIText EDIT_SPZ;
    private ctrlFastIIText EDIT_TEXT_2;
    private ctrlFastIINum EDIT_NUM_1;
    private ctrlFastIINum EDIT_NUM_2;
    private ctrlFastIIText EDIT_TEXT_3;
    private ctrlFastIIReference EDIT_REF_1;
    private ctrlFastIIReference EDIT_REF_2;
    private ctrlFastIIText EDIT_TEXT_4;
    private ctrlFastIIText EDIT_TEXT_5;
    private ctrlFastIICombo EDIT_COMBO_1;
    private ctrlFastIICombo EDIT_COMBO_2;
    private ctrlFastIIPanel FII_PREVIEW_SKUPINY_PANEL;
    private FastIITreeList TABLE_SKUPINA_VOZIDLA;
    private ToolStripSeparator ADMIN;
    private FastIICollapsePanel FII_EDIT_DATUMY;
    private ctrlFastIIDatetime EDIT_DATUM_1;
    private ctrlFastIIDatetime EDIT_DATUM_2;
    private ctrlFastIIDatetime EDIT_DATUM_3;
    private ctrlFastIIDatetime EDIT_DATUM_4;
    private ctrlFastIIBool EDIT_BOOL_1;
    private ctrlFastIIBool EDIT_BOOL_2;
    private ctrlFastIIBool EDIT_BOOL_3;
    private ctrlFastIIBool EDIT_BOOL_4;
    private ctrlFastIIBool EDIT_BOOL_5;
    private FastIICollapsePanel FII_PREVIEW_SERVIS;
    private ctrlFastIIPanel PREVIEW_SERVIS_PANEL;
    private FastIITreeList TABLE_PREVIEW_SERVIS;
    private ctrlFastIIDatetime EDIT_DATUM_5;
    private FastIICollapsePanel FII_PREVIEW_CERPACI_DOBA;
    private ctrlFastIIPanel EDIT_SERVIS_PANEL;
    private FastIITreeList TABLE_EDIT_SERVIS;
    private ctrlFastIINum EDIT_NUM_4;
    private ctrlFastIINum EDIT_NUM_3;
    private ToolStripDropDownButton FILTER;
    private ToolStripMenuItem MENU_NAHRADIT;
    private ToolStripMenuItem MENU_ODSTRANIT;
    private ToolStripSeparator MENU_SEPARATOR;
    private ToolStripMenuItem MENU_OPRAVIT_SPZ;

    public bbVOZIDLO Vozidlo
    {
        get
        {
            // Returns null when nothing is selected or when the selection is not a vehicle.
            if (FII_VOZIDLA.SelectedObject == null) return null;
            return FII_VOZIDLA.SelectedObject as bbVOZIDLO;
        }
    }

    /// <summary>
    /// Casts the grid's array directly, so the runtime array must really be a bbVOZIDLO[]. The
    /// group actions use it to apply a change to every selected row, not just the focused one.
    /// </summary>
    public bbVOZIDLO[] Vozidla => (bbVOZIDLO[])FII_VOZIDLA.GetSelectedObjects();

    /// <summary>
    /// One wait window per form. The removal routine logs its progress to it and closes it in a
    /// finally block.
    /// </summary>
    public TG_WAIT wait = new TG_WAIT();

    /// <summary>
    /// Localizes from bbApp.Lng and ignores the lng argument. It leaves info null and never calls
    /// Initialize on the grid, so database handlers cannot work with a window built this way.
    /// </summary>
    public frmFastIIVozidla(bbLng lng)
    {
        InitializeComponent();
        bbLocalizationWinForms.Localize(bbApp.Lng, this);
    }

    /// <summary>
    /// SelectOrNewMode picks the grid's start mode: SelectOrInsert when true, Look otherwise. The
    /// window state always starts as Look.
    /// </summary>
    public frmFastIIVozidla(bbDBAppInfo info, bool SelectOrNewMode)
    {
        this.info = info;
        InitializeComponent();
        bbLocalizationWinForms.Localize(bbApp.Lng, this);

        if (SelectOrNewMode)
            FII_VOZIDLA.StartMode = FastIIDatagrid.FormStartMode.SelectOrInsert;
        else
            FII_VOZIDLA.StartMode = FastIIDatagrid.FormStartMode.Look;

        FII_VOZIDLA.State = FastIIDatagrid.FormWinState.Look;
        // ReadOnly and the start mode are set before Initialize, which prepares the grid.
        FII_VOZIDLA.ReadOnly = !bbPRAVA.PravoEditaceVozidel(info);
        FII_VOZIDLA.Initialize();
        // The admin menu is shown only with the administration right here. The state-change
        // handler later sets it again from the window state and the same right.
        ADMIN.Visible = bbPRAVA.PravoNaAdministraci(info);
        FILTER.Visible = bbPRAVA.PravoNaAdministraci(info);
    }

    /// <summary>
    /// Called by the grid to fetch its rows. The filter checkbox's current value goes to Load, so
    /// changing it and refreshing changes which vehicles appear. The commander is disposed before
    /// the grid uses the array.
    /// </summary>
    private void FII_VOZIDLA_LoadData(out object[] data)
    {
        using (bbDBCommander db = info.Database.CreateCommander())
        {
            data = bbVOZIDLO.Load(db, info, PRIPOJ_VOZIDLO.Value, -1);
        }
    }

    private void FII_VOZIDLA_OnClickRowColumn(FastTreeListHeaderColumn column)
    {
        // Only the visibility column reacts. A click on any other column does nothing here.
        if (column.DataConnection.PropertyName == a.h.믛믓())
        {
            // A click in the visibility column toggles the vehicle between the two visibility
            // states. The grid is refreshed after the commander is disposed.
            bbVOZIDLO vehicle = FII_VOZIDLA.SelectedObject as bbVOZIDLO;
            // Without a selected vehicle, or when the grid is read-only (no editing right, set in
            // the constructor), the click is ignored.
            if (vehicle == null || FII_VOZIDLA.ReadOnly) return;
            using (bbDBCommander db = info.Database.CreateCommander())
            {
                // The current VISIBLE_BOOL decides which of the two visibility values is written,
                // so each click flips the state.
                if (vehicle.VISIBLE_BOOL)
                    vehicle.SetVisibility(db, a.h.바믰());
                else vehicle.SetVisibility(db, a.h.밇믪());
            }

            FII_VOZIDLA.RefreshData(false);
        }
    }

    /// <summary>
    /// Inserts the new vehicle with the current group's ID from info.Skupina. The commander is
    /// disposed as soon as the call returns.
    /// </summary>
    private void FII_VOZIDLA_InsertNewObject(object newObject)
    {
        using (bbDBCommander db = info.Database.CreateCommander())
        {
            (newObject as bbVOZIDLO).Insert(db, info.Skupina.ID_SKUPINA);
        }
    }

    private void FII_VOZIDLA_CreateNewObject(out object newObject)
    {
        bbVOZIDLO newvehicle = new bbVOZIDLO();
        // New vehicles are created in the current user's web group.
        newvehicle.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
        newObject = newvehicle;
    }

    /// <summary>
    /// Deletes the object the grid passes in, in its own short commander.
    /// </summary>
    private void FII_VOZIDLA_DeleteObject(object deletedObject)
    {
        using (bbDBCommander db = info.Database.CreateCommander())
        {
            (deletedObject as bbVOZIDLO).Delete(db);
        }
    }

    /// <summary>
    /// Writes the edited vehicle back in its own short commander.
    /// </summary>
    private void FII_VOZIDLA_UpdateObject(object updatedObject)
    {
        using (bbDBCommander db = info.Database.CreateCommander())
        {
            (updatedObject as bbVOZIDLO).Update(db);
        }
    }

    /// <summary>
    /// Dispatches on the action ID. The two group actions are handled only when a vehicle is
    /// focused. Without one, even a group action falls through to CommonAction at the end.
    /// </summary>
    private void FII_VOZIDLA_OnActionInvoked(object sender, string action, object data)
    {
        // Group membership changes require the administration right. Users without it get a
        // warning and no change is made.
        if (action == a.h.믛믋() && Vozidlo != null)
        {
            if (!bbPRAVA.PravoNaAdministraci(info))
            {
                // The warning texts are borrowed from the static fields of frmFastIIRidici.
                MessageBox.Show(frmFastIIRidici.strNemateAdministratorskaOpravneni, frmFastIIRidici.strUpozorneni);
                return;
            }

            using (frmFastIISkupiny f = new frmFastIISkupiny(info, false))
            {
                // Links are added only when the dialog returns OK. f.Skupiny is read after the
                // dialog closes but before it is disposed.
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    using (bbDBCommander db = info.Database.CreateCommander())
                    {
                        // Every selected vehicle is added to every chosen group, so n vehicles and
                        // m groups give n×m calls.
                        foreach (bbVOZIDLO v in Vozidla)
                            foreach (bbSKUPINA skupina in f.Skupiny) bbSKUPINA_VOZIDLA.PridejVozidlo(db, skupina.ID_SKUPINA, v.ID_VOZIDLA, false);
                    }

                    // Only the focused vehicle's group list is reloaded, even when several
                    // vehicles were changed.
                    TABLE_SKUPINA_VOZIDLA_SklidSkupiny(Vozidlo);
                }
            }

            return;
        }

        if (action == a.h.믛믯() && Vozidlo != null)
        {
            if (!bbPRAVA.PravoNaAdministraci(info))
            {
                MessageBox.Show(frmFastIIRidici.strNemateAdministratorskaOpravneni, frmFastIIRidici.strUpozorneni);
                return;
            }

            // With no group row selected, nothing is removed.
            if (TABLE_SKUPINA_VOZIDLA.SelectedRow == null) return;
            List<bbSKUPINA_VOZIDLA> ss = TABLE_SKUPINA_VOZIDLA.GetSelectedObjects<bbSKUPINA_VOZIDLA>();
            using (bbDBCommander db = info.Database.CreateCommander())
            {
                // Group links are removed by group ID for every selected vehicle, although the
                // selection comes from the group table of the focused vehicle only.
                foreach (bbVOZIDLO v in Vozidla)
                    foreach (bbSKUPINA_VOZIDLA sv in ss)
                        bbSKUPINA_VOZIDLA.OdeberVozidlo(db, sv.ID_SKUPINA, v.ID_VOZIDLA);
                // This reload opens its own commander while db is still open, so two commanders
                // exist briefly. The add branch reloads only after its commander is disposed.
                TABLE_SKUPINA_VOZIDLA_SklidSkupiny(Vozidlo);
            }

            return;
        }

        // Actions not handled above fall through to the common handler.
        FRM_FastII.CommonAction(info, sender, action, data);
    }

    /// <summary>
    /// Reloads the group table for one vehicle. FromObjects supplies the rows and PrepareRows
    /// builds them for display, in that order.
    /// </summary>
    private void TABLE_SKUPINA_VOZIDLA_SklidSkupiny(bbVOZIDLO vehicle)
    {
        using (bbDBCommander db = info.Database.CreateCommander())
        {
            bbSKUPINA_VOZIDLA[] res = bbSKUPINA_VOZIDLA.LoadSkupiny(db, vehicle.ID_VOZIDLA);
            TABLE_SKUPINA_VOZIDLA.FromObjects(res);
            TABLE_SKUPINA_VOZIDLA.PrepareRows();
        }
    }

    /// <summary>
    /// Used as the group panel's value handler: the group list is reloaded whenever a vehicle
    /// object is bound.
    /// </summary>
    private void FII_VOZIDLA_OnStateChanged(object value, object caption, object target)
    {
        // Any bound value that is not a vehicle, including null, leaves the group table as it was.
        bbVOZIDLO v = target as bbVOZIDLO;
        if (v != null)
            TABLE_SKUPINA_VOZIDLA_SklidSkupiny(v);
    }

    /// <summary>
    /// Replacing a vehicle requires the administration right and a focused vehicle. The grid
    /// reloads only when the dialog returns OK.
    /// </summary>
    private void frmFastIIVozidla_Click_Filter(object sender, EventArgs e)
    {
        // The right is checked before the selection, so a user without it gets the warning even
        // when no vehicle is focused.
        if (!bbPRAVA.PravoNaAdministraci(info))
        {
            MessageBox.Show(frmFastIIRidici.strNemateAdministratorskaOpravneni, frmFastIIRidici.strUpozorneni);
            return;
        }

        if (Vozidlo == null) return;

        // The dialog works on the focused vehicle.
        using (frmReplaceVozidlo f = new frmReplaceVozidlo(info, Vozidlo))
        {
            if (f.ShowDialog(this) == DialogResult.OK)
                FII_VOZIDLA.RefreshData(false);
        }
    }

    private void FII_VOZIDLA_StateChanged(FastIIDatagrid.FormWinState state)
    {
        // The admin tools are visible only in the fast table state and with the administration
        // right. The service period panel is hidden in the tree state.
        ADMIN.Visible = state == FastIIDatagrid.FormWinState.Look && bbPRAVA.PravoNaAdministraci(info);
        FILTER.Visible = state == FastIIDatagrid.FormWinState.Look && bbPRAVA.PravoNaAdministraci(info);
        // The service period panel is hidden only while the grid is in the Insert state and shown
        // in every other state.
        FII_PREVIEW_CERPACI_DOBA.Visible = state != FastIIDatagrid.FormWinState.Insert;
    }

    /// <summary>
    /// Removes vehicles in bulk after a Yes confirmation. Each vehicle is checked and deleted in
    /// turn in one commander. An exception stops the loop, and deletions already done stay in
    /// effect.
    /// </summary>
    private void MENU_ODSTRANIT_Click(object sender, EventArgs e)
    {
        try
        {
            // The inner finally closes the wait window on every path: a declined confirmation,
            // normal completion, or an exception. The outer catch then shows the error.
            try
            {
                // Declining returns before the grid refresh at the end. The refresh runs only
                // after a deletion pass was attempted, whether or not it failed.
                if (TG_MESSAGE.Show(strUpozorneni, strOdstraneniVozidel, strAno, strNe, null) != TG_MESSAGE.TG_MESSAGE_RESULT.Yes)
                    return;

                using (bbDBCommander db = info.Database.CreateCommander())
                {
                    // Loads with true as the third argument, not the filter checkbox value the
                    // grid uses. The pass may therefore cover vehicles the grid is not showing.
                    bbVOZIDLO[] vehicles = bbVOZIDLO.Load(db, info, true, -1);
                    // The progress range is 0 to Length-1, matching the loop index x. With no
                    // vehicles the loop does not run.
                    wait.Log(strProbihaProhledavaniVozidel, 0, vehicles.Length - 1, 0);
                    for (int x = 0; x < vehicles.Length; x++)
                    {
                        bbVOZIDLO v = vehicles[x];
                        // x runs from 0 to Length-1 and matches the range given above. With 5
                        // vehicles the range is 0..4 and the last call logs 4.
                        wait.Log(strProbihaProhledavaniVozidel, 0, vehicles.Length - 1, x);
                        wait.Log2(v.SPZ);
                        // A vehicle is deleted only when it has no read-outs and no disc data
                        // blocks. Anything with recorded data is kept.
                        if (bbDKEYDATA.PocetVycteniVozidla(db, v.ID_VOZIDLA) <= 0 && bbDATABLOCK.PocetKotouckuVozidla(db, v.ID_VOZIDLA) <= 0)
                        {
                            wait.Log2(v.SPZ + strMazani);
                            v.Delete(db);
                        }
                    }
                }
            }
            finally
            {
                wait.Close();
            }
        }
        catch (Exception ex)
        {
            // Only the exception message is shown. Nothing is rolled back.
            TG_MESSAGE.Show(strChyba, ex.Message, strZrusit, null);
        }

        // Runs after a completed pass and after a failure, but not after a declined confirmation,
        // which returned earlier.
        FII_VOZIDLA.RefreshData(false);
    }

    /// <summary>
    /// Reloads the preview service table for the focused vehicle. With no vehicle it returns early
    /// and the table keeps its previous rows.
    /// </summary>
    private void NactiServisPreview()
    {
        if (Vozidlo == null) return;
        bbVOZIDLO vehicle = Vozidlo;
        using (bbDBCommander db = info.Database.CreateCommander())
        {
            bbVOZ_SERVIS[] res = bbVOZ_SERVIS.Load(db, vehicle.ID_VOZIDLA);
            TABLE_PREVIEW_SERVIS.FromObjects(res);
            TABLE_PREVIEW_SERVIS.PrepareRows();
        }
    }

    /// <summary>
    /// The panel's value arguments are ignored. Every bind simply reloads from the database.
    /// </summary>
    private void PREVIEW_SERVIS_PANEL_OnSetControlValue(object value, object caption, object target)
    {
        NactiServisPreview();
    }

    /// <summary>
    /// Three separate checks, not an else chain. Each action ID matches at most one of them. With
    /// no focused vehicle, all three actions are ignored.
    /// </summary>
    private void PREVIEW_SERVIS_PANEL_OnActionInvoked(object sender, string action, object data)
    {
        if (Vozidlo == null) return;

        if (action == a.h.믄믌())
        {
            // The vehicle ID is set before the dialog opens, so the record is already linked when
            // the dialog edits it.
            bbVOZ_SERVIS servis = new bbVOZ_SERVIS();
            servis.ID_VOZIDLA = Vozidlo.ID_VOZIDLA;
            using (frmVOZ_SERVIS f = new frmVOZ_SERVIS(servis))
            {
                // Insert happens only on OK. Cancelling leaves the database unchanged.
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    using (bbDBCommander db = info.Database.CreateCommander())
                    {
                        // The record is inserted with the vehicle ID set before the dialog opened.
                        db.Insert(servis);
                    }

                    NactiServisPreview();
                }
            }
        }

        if (action == a.h.믄믨())
        {
            // The edited record is the selected row object itself, and it is written back only on
            // OK.
            bbVOZ_SERVIS servis = TABLE_PREVIEW_SERVIS.SelectedData as bbVOZ_SERVIS;
            if (servis == null) return;
            using (frmVOZ_SERVIS f = new frmVOZ_SERVIS(servis))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    using (bbDBCommander db = info.Database.CreateCommander())
                    {
                        // Writes back the same object the dialog edited. After OK, the table is
                        // reloaded from the database.
                        db.Update(servis, true);
                    }

                    NactiServisPreview();
                }
            }
        }

        // Deletion of a service record happens immediately, with no confirmation prompt.
        if (action == a.h.믄믞())
        {
            bbVOZ_SERVIS servis = TABLE_PREVIEW_SERVIS.SelectedData as bbVOZ_SERVIS;
            if (servis == null) return;
            using (bbDBCommander db = info.Database.CreateCommander())
            {
                db.Delete(servis);
            }

            NactiServisPreview();
        }
    }

    /// <summary>
    /// Same as NactiServisPreview but fills the edit-panel table. With no vehicle it leaves that
    /// table as it was.
    /// </summary>
    private void NactiServisEdit()
    {
        if (Vozidlo == null) return;
        bbVOZIDLO vehicle = Vozidlo;
        using (bbDBCommander db = info.Database.CreateCommander())
        {
            bbVOZ_SERVIS[] res = bbVOZ_SERVIS.Load(db, vehicle.ID_VOZIDLA);
            TABLE_EDIT_SERVIS.FromObjects(res);
            TABLE_EDIT_SERVIS.PrepareRows();
        }
    }

    private void EDIT_SERVIS_PANEL_OnSetControlValue(object value, object caption, object target)
    {
        NactiServisEdit();
    }

    /// <summary>
    /// This handler mirrors the preview panel's handler but works on the edit table, so both must
    /// be kept in step.
    /// </summary>
    private void EDIT_SERVIS_PANEL_OnActionInvoked(object sender, string action, object data)
    {
        // With no focused vehicle, even editing or deleting a selected service row is ignored.
        if (Vozidlo == null) return;

        if (action == a.h.믄믌())
        {
            bbVOZ_SERVIS servis = new bbVOZ_SERVIS();
            servis.ID_VOZIDLA = Vozidlo.ID_VOZIDLA;
            using (frmVOZ_SERVIS f = new frmVOZ_SERVIS(servis))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    using (bbDBCommander db = info.Database.CreateCommander())
                    {
                        db.Insert(servis);
                    }

                    NactiServisEdit();
                }
            }
        }

        if (action == a.h.믄믨())
        {
            bbVOZ_SERVIS servis = TABLE_EDIT_SERVIS.SelectedData as bbVOZ_SERVIS;
            if (servis == null) return;
            using (frmVOZ_SERVIS f = new frmVOZ_SERVIS(servis))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    using (bbDBCommander db = info.Database.CreateCommander())
                    {
                        db.Update(servis, true);
                    }

                    NactiServisEdit();
                }
            }
        }

        if (action == a.h.믄믞())
        {
            bbVOZ_SERVIS servis = TABLE_EDIT_SERVIS.SelectedData as bbVOZ_SERVIS;
            if (servis == null) return;
            using (bbDBCommander db = info.Database.CreateCommander())
            {
                db.Delete(servis);
            }

            NactiServisEdit();
        }
    }

    /// <summary>
    /// Runs the plate clean-up with a wait dialog. The grid reloads after the dialog closes, even
    /// if the task reported failures.
    /// </summary>
    private void MENU_OPRAVIT_SPZ_Click(object sender, EventArgs e)
    {
        // The clean-up runs inside a wait dialog that shows the task's progress. The grid reloads
        // after the dialog closes.
        SpzCleanupTask task = new SpzCleanupTask(info);
        // RunAsync is called while the argument is evaluated, so the task starts before dlgWAIT is
        // constructed. ShowDialog then blocks until the dialog closes.
        using (dlgWAIT dlg = new dlgWAIT(task.RunAsync(), task.Progress))
        {
            dlg.ShowDialog();
        }

        FII_VOZIDLA.RefreshData(true);
    }

    /// <summary>
    /// Standard designer disposal: the components container is released only when disposing.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and lays out every control, column and action item, and wires the grid events and
    /// menu clicks to the handlers above. The action IDs assigned to the service and group items
    /// must match the IDs those handlers compare. Layout is suspended on each container first and
    /// resumed at the end. The constructors call this before touching any control.
    /// </summary>
    private void InitializeComponent()
    {
        FastTreeListHeaderColumn column1 = new FastTreeListHeaderColumn();
        FastTreeListHeaderColumn column2 = new FastTreeListHeaderColumn();
        FastTreeListHeaderColumn column3 = new FastTreeListHeaderColumn();
        FastTreeListHeaderColumn column4 = new FastTreeListHeaderColumn();
        FastTreeListHeaderColumn column5 = new FastTreeListHeaderColumn();
        FastTreeListHeaderColumn column6 = new FastTreeListHeaderColumn();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFastIIVozidla));
        ctrlFastActionItem editServisAdd = new ctrlFastActionItem();
        ctrlFastActionItem editServisEdit = new ctrlFastActionItem();
        ctrlFastActionItem editServisDelete = new ctrlFastActionItem();
        FastTreeListHeaderColumn editServisColumn1 = new FastTreeListHeaderColumn();
        FastTreeListHeaderColumn editServisColumn2 = new FastTreeListHeaderColumn();
        FastTreeListHeaderColumn editServisColumn3 = new FastTreeListHeaderColumn();
        ctrlFastActionItem previewServisAdd = new ctrlFastActionItem();
        ctrlFastActionItem previewServisEdit = new ctrlFastActionItem();
        ctrlFastActionItem previewServisDelete = new ctrlFastActionItem();
        FastTreeListHeaderColumn previewServisColumn1 = new FastTreeListHeaderColumn();
        FastTreeListHeaderColumn previewServisColumn2 = new FastTreeListHeaderColumn();
        FastTreeListHeaderColumn previewServisColumn3 = new FastTreeListHeaderColumn();
        ctrlFastActionItem skupinaAdd = new ctrlFastActionItem();
        ctrlFastActionItem skupinaRemove = new ctrlFastActionItem();
        FastTreeListHeaderColumn skupinaColumn = new FastTreeListHeaderColumn();
        FII_VOZIDLA = new FastIIDatagrid();
        FII_PREVIEW_CERPACI_DOBA = new FastIICollapsePanel();
        EDIT_SERVIS_PANEL = new ctrlFastIIPanel();
        TABLE_EDIT_SERVIS = new FastIITreeList();
        FII_EDIT_DATUMY = new FastIICollapsePanel();
        EDIT_DATUM_5 = new ctrlFastIIDatetime();
        EDIT_NUM_4 = new ctrlFastIINum();
        EDIT_DATUM_1 = new ctrlFastIIDatetime();
        EDIT_DATUM_2 = new ctrlFastIIDatetime();
        EDIT_DATUM_3 = new ctrlFastIIDatetime();
        EDIT_DATUM_4 = new ctrlFastIIDatetime();
        FII_EDIT_DALSI = new FastIICollapsePanel();
        EDIT_TEXT_DALSI = new ctrlFastIIText();
        EDIT_DATUM_DALSI = new ctrlFastIIDatetime();
        EDIT_BOOL_1 = new ctrlFastIIBool();
        EDIT_BOOL_2 = new ctrlFastIIBool();
        EDIT_BOOL_3 = new ctrlFastIIBool();
        EDIT_BOOL_4 = new ctrlFastIIBool();
        EDIT_BOOL_5 = new ctrlFastIIBool();
        FII_EDIT_VOZIDLO = new FastIICollapsePanel();
        EDIT_SPZ = new ctrlFastIIText();
        EDIT_TEXT_2 = new ctrlFastIIText();
        EDIT_TEXT_3 = new ctrlFastIIText();
        EDIT_NUM_1 = new ctrlFastIINum();
        EDIT_NUM_2 = new ctrlFastIINum();
        EDIT_NUM_3 = new ctrlFastIINum();
        EDIT_COMBO_1 = new ctrlFastIICombo();
        EDIT_COMBO_2 = new ctrlFastIICombo();
        EDIT_REF_1 = new ctrlFastIIReference();
        EDIT_REF_2 = new ctrlFastIIReference();
        EDIT_TEXT_4 = new ctrlFastIIText();
        EDIT_TEXT_5 = new ctrlFastIIText();
        PRIPOJ_VOZIDLO = new ctrlFastIIBool();
        FII_PREVIEW_SERVIS = new FastIICollapsePanel();
        PREVIEW_SERVIS_PANEL = new ctrlFastIIPanel();
        TABLE_PREVIEW_SERVIS = new FastIITreeList();
        FII_PREVIEW_SKUPINY = new FastIICollapsePanel();
        FII_PREVIEW_SKUPINY_PANEL = new ctrlFastIIPanel();
        TABLE_SKUPINA_VOZIDLA = new FastIITreeList();
        FII_PREVIEW_VOZIDLO = new FastIICollapsePanel();
        PREVIEW_SPZ = new ctrlFastIIText();
        PREVIEW_TEXT_2 = new ctrlFastIIText();
        PREVIEW_TEXT_3 = new ctrlFastIIText();
        PREVIEW_NUM_1 = new ctrlFastIINum();
        PREVIEW_NUM_2 = new ctrlFastIINum();
        PREVIEW_TEXT_4 = new ctrlFastIIText();
        PREVIEW_TEXT_5 = new ctrlFastIIText();
        PREVIEW_TEXT_6 = new ctrlFastIIText();
        PREVIEW_TEXT_7 = new ctrlFastIIText();
        ADMIN = new ToolStripSeparator();
        FILTER = new ToolStripDropDownButton();
        MENU_NAHRADIT = new ToolStripMenuItem();
        MENU_ODSTRANIT = new ToolStripMenuItem();
        MENU_SEPARATOR = new ToolStripSeparator();
        MENU_OPRAVIT_SPZ = new ToolStripMenuItem();
        FII_VOZIDLA.EditPanel.SuspendLayout();
        FII_VOZIDLA.Filter.SuspendLayout();
        FII_VOZIDLA.PreviewPanel.SuspendLayout();
        FII_VOZIDLA.SuspendLayout();
        FII_PREVIEW_CERPACI_DOBA.Panel.SuspendLayout();
        FII_PREVIEW_CERPACI_DOBA.SuspendLayout();
        EDIT_SERVIS_PANEL.Panel.SuspendLayout();
        EDIT_SERVIS_PANEL.SuspendLayout();
        FII_EDIT_DATUMY.Panel.SuspendLayout();
        FII_EDIT_DATUMY.SuspendLayout();
        FII_EDIT_DALSI.Panel.SuspendLayout();
        FII_EDIT_DALSI.SuspendLayout();
        FII_EDIT_VOZIDLO.Panel.SuspendLayout();
        FII_EDIT_VOZIDLO.SuspendLayout();
        FII_PREVIEW_SERVIS.Panel.SuspendLayout();
        FII_PREVIEW_SERVIS.SuspendLayout();
        PREVIEW_SERVIS_PANEL.Panel.SuspendLayout();
        PREVIEW_SERVIS_PANEL.SuspendLayout();
        FII_PREVIEW_SKUPINY.Panel.SuspendLayout();
        FII_PREVIEW_SKUPINY.SuspendLayout();
        FII_PREVIEW_SKUPINY_PANEL.Panel.SuspendLayout();
        FII_PREVIEW_SKUPINY_PANEL.SuspendLayout();
        FII_PREVIEW_VOZIDLO.Panel.SuspendLayout();
        FII_PREVIEW_VOZIDLO.SuspendLayout();
        SuspendLayout();
        //
        // FII_VOZIDLA
        //
        FII_VOZIDLA.BackColor = SystemColors.Window;
        FII_VOZIDLA.DataMode = FastIIDatagrid.FormDataMode.LoadFull;
        FII_VOZIDLA.Dock = DockStyle.Fill;
        FII_VOZIDLA.DynamicSearch = true;
        FII_VOZIDLA.EditPanel.AutoScroll = true;
        FII_VOZIDLA.EditPanel.Controls.Add(FII_PREVIEW_CERPACI_DOBA);
        FII_VOZIDLA.EditPanel.Controls.Add(FII_EDIT_DATUMY);
        FII_VOZIDLA.EditPanel.Controls.Add(FII_EDIT_DALSI);
        FII_VOZIDLA.EditPanel.Controls.Add(FII_EDIT_VOZIDLO);
        FII_VOZIDLA.EditPanel.Dock = DockStyle.Fill;
        FII_VOZIDLA.EditPanel.FastLayout = false;
        FII_VOZIDLA.EditPanel.Location = new Point(16, 57);
        FII_VOZIDLA.EditPanel.Name = a.h.밆밗();
        FII_VOZIDLA.EditPanel.Size = new Size(860, 482);
        FII_VOZIDLA.EditPanel.TabIndex = 6;
        FII_VOZIDLA.EditPanel.UpdateParentWindowClientHeight = false;
        FII_VOZIDLA.EditPanel.Visible = false;
        FII_VOZIDLA.Filter.Controls.Add(PRIPOJ_VOZIDLO);
        FII_VOZIDLA.Filter.Dock = DockStyle.Top;
        FII_VOZIDLA.Filter.FastLayout = true;
        FII_VOZIDLA.Filter.Location = new Point(0, 34);
        FII_VOZIDLA.Filter.Name = a.h.밆미();
        FII_VOZIDLA.Filter.Padding = new Padding(8);
        FII_VOZIDLA.Filter.Size = new Size(860, 58);
        FII_VOZIDLA.Filter.TabIndex = 2;
        FII_VOZIDLA.Filter.UpdateParentWindowClientHeight = false;
        FII_VOZIDLA.Location = new Point(0, 0);
        FII_VOZIDLA.Margin = new Padding(4, 5, 4, 5);
        FII_VOZIDLA.Name = a.h.밆밋();
        FII_VOZIDLA.Padding = new Padding(16);
        FII_VOZIDLA.PreviewPanel.BackColor = SystemColors.Window;
        FII_VOZIDLA.PreviewPanel.Controls.Add(FII_PREVIEW_SERVIS);
        FII_VOZIDLA.PreviewPanel.Controls.Add(FII_PREVIEW_SKUPINY);
        FII_VOZIDLA.PreviewPanel.Controls.Add(FII_PREVIEW_VOZIDLO);
        FII_VOZIDLA.PreviewPanel.Dock = DockStyle.Bottom;
        FII_VOZIDLA.PreviewPanel.FastLayout = false;
        FII_VOZIDLA.PreviewPanel.Location = new Point(16, 241);
        FII_VOZIDLA.PreviewPanel.Name = a.h.밆뮵();
        FII_VOZIDLA.PreviewPanel.Size = new Size(860, 298);
        FII_VOZIDLA.PreviewPanel.TabIndex = 5;
        FII_VOZIDLA.PreviewPanel.UpdateParentWindowClientHeight = false;
        FII_VOZIDLA.PrimaryFilterPropertyName = a.h.밒();
        FII_VOZIDLA.PrimarySortPropertyName = a.h.밒();
        FII_VOZIDLA.Size = new Size(892, 587);
        FII_VOZIDLA.StartMode = FastIIDatagrid.FormStartMode.Look;
        FII_VOZIDLA.State = FastIIDatagrid.FormWinState.Look;
        FII_VOZIDLA.TabIndex = 0;
        FII_VOZIDLA.Tools.Items.AddRange(new ToolStripItem[] { ADMIN, FILTER });
        FII_VOZIDLA.Tools.Location = new Point(16, 16);
        FII_VOZIDLA.Tools.Name = a.h.밆뮬();
        FII_VOZIDLA.Tools.Size = new Size(860, 25);
        FII_VOZIDLA.Tools.TabIndex = 0;
        FII_VOZIDLA.Tree.BackColor = SystemColors.InactiveBorder;
        column1.DataConnection.FullTypeName = a.h.믄밒();
        column1.DataConnection.PropertyName = a.h.믛믓();
        column1.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        column2.DataConnection.FullTypeName = a.h.믄밒();
        column2.DataConnection.PropertyName = a.h.밒();
        column2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        column3.DataConnection.FullTypeName = a.h.믄밒();
        column3.DataConnection.PropertyName = a.h.믄믷();
        column3.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        column4.Caption.Caption = a.h.믄뮳();
        column4.Caption.Used = true;
        column4.DataConnection.FullTypeName = a.h.믄밒();
        column4.DataConnection.PropertyName = a.h.믄뮺();
        column4.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        column5.DataConnection.FullTypeName = a.h.믄밒();
        column5.DataConnection.PropertyName = a.h.뮳();
        column5.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        column6.Autosize = true;
        column6.DataConnection.FullTypeName = a.h.믄밒();
        column6.DataConnection.PropertyName = a.h.뮺();
        column6.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        FII_VOZIDLA.Tree.Columns = new FastTreeListHeaderColumn[] { column1, column2, column3, column4, column5, column6 };
        FII_VOZIDLA.Tree.Dock = DockStyle.Fill;
        FII_VOZIDLA.Tree.DoubleClickedRow = false;
        FII_VOZIDLA.Tree.Location = new Point(16, 57);
        FII_VOZIDLA.Tree.Name = a.h.밆믶();
        FII_VOZIDLA.Tree.RowHeight = 16;
        FII_VOZIDLA.Tree.SelectedIndex = 0;
        FII_VOZIDLA.Tree.Size = new Size(860, 89);
        FII_VOZIDLA.Tree.TabIndex = 8;
        FII_VOZIDLA.Tree.UseFilter = true;
        FII_VOZIDLA.Tree.OnClickRowColumn += new FastIITreeList.TreeListOnClickRowColumn(FII_VOZIDLA_OnClickRowColumn);
        FII_VOZIDLA.OnStateChanged += new FastIIDatagrid.StateChanged(FII_VOZIDLA_StateChanged);
        FII_VOZIDLA.OnLoadData += new FastIIDatagrid.LoadData(FII_VOZIDLA_LoadData);
        FII_VOZIDLA.OnCreateNewObject += new FastIIDatagrid.CreateNewObject(FII_VOZIDLA_CreateNewObject);
        FII_VOZIDLA.OnInsertNewObject += new FastIIDatagrid.InsertNewObject(FII_VOZIDLA_InsertNewObject);
        FII_VOZIDLA.OnUpdateObject += new FastIIDatagrid.UpdateObject(FII_VOZIDLA_UpdateObject);
        FII_VOZIDLA.OnDeleteObject += new FastIIDatagrid.DeleteObject(FII_VOZIDLA_DeleteObject);
        FII_VOZIDLA.OnActionInvoked += new FastIIActionInvoked(FII_VOZIDLA_OnActionInvoked);
        //
        // FII_PREVIEW_CERPACI_DOBA
        //
        FII_PREVIEW_CERPACI_DOBA.Dock = DockStyle.Top;
        FII_PREVIEW_CERPACI_DOBA.Header.Closed = true;
        FII_PREVIEW_CERPACI_DOBA.Header.Font = new Font(a.h.뮻(), 9f);
        FII_PREVIEW_CERPACI_DOBA.Header.ForeColor = Color.FromArgb(55, 91, 6);
        FII_PREVIEW_CERPACI_DOBA.Header.Image = (Image)resources.GetObject(a.h.믄뮭());
        FII_PREVIEW_CERPACI_DOBA.Header.Name = a.h.밈뮰();
        FII_PREVIEW_CERPACI_DOBA.Header.TabIndex = 0;
        FII_PREVIEW_CERPACI_DOBA.Header.TabStop = false;
        FII_PREVIEW_CERPACI_DOBA.Header.Text = a.h.믄믋();
        FII_PREVIEW_CERPACI_DOBA.Header.ValidationImage = (Image)resources.GetObject(a.h.믄믯());
        FII_PREVIEW_CERPACI_DOBA.LastOpenedHeight = 200;
        FII_PREVIEW_CERPACI_DOBA.Location = new Point(0, 282);
        FII_PREVIEW_CERPACI_DOBA.Margin = new Padding(4, 5, 4, 5);
        FII_PREVIEW_CERPACI_DOBA.Name = a.h.믄믓();
        FII_PREVIEW_CERPACI_DOBA.Panel.Controls.Add(EDIT_SERVIS_PANEL);
        FII_PREVIEW_CERPACI_DOBA.Panel.Dock = DockStyle.Top;
        FII_PREVIEW_CERPACI_DOBA.Panel.FastLayout = true;
        FII_PREVIEW_CERPACI_DOBA.Panel.Location = new Point(0, 34);
        FII_PREVIEW_CERPACI_DOBA.Panel.Name = a.h.밈믎();
        FII_PREVIEW_CERPACI_DOBA.Panel.Padding = new Padding(8);
        FII_PREVIEW_CERPACI_DOBA.Panel.Size = new Size(843, 16);
        FII_PREVIEW_CERPACI_DOBA.Panel.TabIndex = 2;
        FII_PREVIEW_CERPACI_DOBA.Panel.UpdateParentWindowClientHeight = false;
        FII_PREVIEW_CERPACI_DOBA.Size = new Size(860, 37);
        FII_PREVIEW_CERPACI_DOBA.TabIndex = 3;
        FII_PREVIEW_CERPACI_DOBA.UpdateParentSize = true;
        //
        // EDIT_SERVIS_PANEL
        //
        editServisAdd.Caption = a.h.믢밤();
        editServisAdd.ID = a.h.믄믌();
        editServisAdd.Image = (Image)resources.GetObject(a.h.믄믬());
        editServisAdd.Visible = true;
        editServisEdit.Caption = a.h.밡믰();
        editServisEdit.ID = a.h.믄믨();
        editServisEdit.Image = (Image)resources.GetObject(a.h.믄뮨());
        editServisEdit.Visible = true;
        editServisDelete.Caption = a.h.믡();
        editServisDelete.ID = a.h.믄믞();
        editServisDelete.Image = (Image)resources.GetObject(a.h.믄밤());
        editServisDelete.Visible = true;
        EDIT_SERVIS_PANEL.Actions.Add(editServisAdd);
        EDIT_SERVIS_PANEL.Actions.Add(editServisEdit);
        EDIT_SERVIS_PANEL.Actions.Add(editServisDelete);
        EDIT_SERVIS_PANEL.AutoWidth = true;
        EDIT_SERVIS_PANEL.Caption.Caption = a.h.믄믜();
        EDIT_SERVIS_PANEL.Caption.Used = true;
        EDIT_SERVIS_PANEL.ControlHeight = 200;
        EDIT_SERVIS_PANEL.Location = new Point(10, 10);
        EDIT_SERVIS_PANEL.Name = a.h.믄믊();
        EDIT_SERVIS_PANEL.Panel.Controls.Add(TABLE_EDIT_SERVIS);
        EDIT_SERVIS_PANEL.Panel.FastLayout = false;
        EDIT_SERVIS_PANEL.Panel.Location = new Point(0, 14);
        EDIT_SERVIS_PANEL.Panel.Margin = new Padding(4, 5, 4, 5);
        EDIT_SERVIS_PANEL.Panel.Name = a.h.밈믎();
        EDIT_SERVIS_PANEL.Panel.Size = new Size(797, 200);
        EDIT_SERVIS_PANEL.Panel.TabIndex = 1;
        EDIT_SERVIS_PANEL.Panel.UpdateParentWindowClientHeight = false;
        EDIT_SERVIS_PANEL.Size = new Size(823, 214);
        EDIT_SERVIS_PANEL.TabIndex = 0;
        EDIT_SERVIS_PANEL.ValidationState = true;
        EDIT_SERVIS_PANEL.OnSetControlValue += new FastIIOnSetControlValue(EDIT_SERVIS_PANEL_OnSetControlValue);
        EDIT_SERVIS_PANEL.OnActionInvoked += new FastIIActionInvoked(EDIT_SERVIS_PANEL_OnActionInvoked);
        //
        // TABLE_EDIT_SERVIS
        //
        TABLE_EDIT_SERVIS.BackColor = SystemColors.InactiveBorder;
        editServisColumn1.DataConnection.FullTypeName = a.h.밆믩();
        editServisColumn1.DataConnection.PropertyName = a.h.밆뮫();
        editServisColumn1.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        editServisColumn2.DataConnection.FullTypeName = a.h.밆믩();
        editServisColumn2.DataConnection.PropertyName = a.h.밆믦();
        editServisColumn2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        editServisColumn3.Autosize = true;
        editServisColumn3.DataConnection.FullTypeName = a.h.밆믩();
        editServisColumn3.DataConnection.PropertyName = a.h.밆밝();
        editServisColumn3.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        TABLE_EDIT_SERVIS.Columns = new FastTreeListHeaderColumn[] { editServisColumn1, editServisColumn2, editServisColumn3 };
        TABLE_EDIT_SERVIS.Dock = DockStyle.Fill;
        TABLE_EDIT_SERVIS.DoubleClickedRow = false;
        TABLE_EDIT_SERVIS.Location = new Point(0, 0);
        TABLE_EDIT_SERVIS.Margin = new Padding(6, 8, 6, 8);
        TABLE_EDIT_SERVIS.Name = a.h.믄믆();
        TABLE_EDIT_SERVIS.RowHeight = 16;
        TABLE_EDIT_SERVIS.SelectedIndex = 0;
        TABLE_EDIT_SERVIS.Size = new Size(1196, 308);
        TABLE_EDIT_SERVIS.TabIndex = 0;
        TABLE_EDIT_SERVIS.UseFilter = false;
        //
        // FII_EDIT_DATUMY
        //
        FII_EDIT_DATUMY.Dock = DockStyle.Top;
        FII_EDIT_DATUMY.Header.Closed = true;
        FII_EDIT_DATUMY.Header.Font = new Font(a.h.뮻(), 9f);
        FII_EDIT_DATUMY.Header.ForeColor = Color.FromArgb(55, 91, 6);
        FII_EDIT_DATUMY.Header.Image = (Image)resources.GetObject(a.h.믛밉());
        FII_EDIT_DATUMY.Header.Name = a.h.밈뮰();
        FII_EDIT_DATUMY.Header.TabIndex = 0;
        FII_EDIT_DATUMY.Header.TabStop = false;
        FII_EDIT_DATUMY.Header.Text = a.h.믛뮷();
        FII_EDIT_DATUMY.Header.ValidationImage = (Image)resources.GetObject(a.h.믛및());
        FII_EDIT_DATUMY.LastOpenedHeight = 200;
        FII_EDIT_DATUMY.Location = new Point(0, 245);
        FII_EDIT_DATUMY.Margin = new Padding(4, 5, 4, 5);
        FII_EDIT_DATUMY.Name = a.h.믛믏();
        FII_EDIT_DATUMY.Panel.Controls.Add(EDIT_DATUM_5);
        FII_EDIT_DATUMY.Panel.Controls.Add(EDIT_NUM_4);
        FII_EDIT_DATUMY.Panel.Controls.Add(EDIT_DATUM_1);
        FII_EDIT_DATUMY.Panel.Controls.Add(EDIT_DATUM_2);
        FII_EDIT_DATUMY.Panel.Controls.Add(EDIT_DATUM_3);
        FII_EDIT_DATUMY.Panel.Controls.Add(EDIT_DATUM_4);
        FII_EDIT_DATUMY.Panel.Dock = DockStyle.Top;
        FII_EDIT_DATUMY.Panel.FastLayout = true;
        FII_EDIT_DATUMY.Panel.Location = new Point(0, 34);
        FII_EDIT_DATUMY.Panel.Name = a.h.밈믎();
        FII_EDIT_DATUMY.Panel.Padding = new Padding(8);
        FII_EDIT_DATUMY.Panel.Size = new Size(860, 16);
        FII_EDIT_DATUMY.Panel.TabIndex = 2;
        FII_EDIT_DATUMY.Panel.UpdateParentWindowClientHeight = false;
        FII_EDIT_DATUMY.Size = new Size(860, 37);
        FII_EDIT_DATUMY.TabIndex = 2;
        //
        // EDIT_DATUM_5
        //
        EDIT_DATUM_5.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_DATUM_5.DataConnection.PropertyName = a.h.밆뮫();
        EDIT_DATUM_5.Location = new Point(10, 10);
        EDIT_DATUM_5.Name = a.h.믄밞();
        EDIT_DATUM_5.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
        EDIT_DATUM_5.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
        EDIT_DATUM_5.Size = new Size(115, 36);
        EDIT_DATUM_5.TabIndex = 4;
        EDIT_DATUM_5.ValidationState = true;
        EDIT_DATUM_5.Value = new DateTime(1899, 12, 31, 23, 0, 0, 0);
        //
        // EDIT_NUM_4
        //
        EDIT_NUM_4.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_NUM_4.DataConnection.PropertyName = a.h.믄밑();
        EDIT_NUM_4.LineEnd = true;
        EDIT_NUM_4.Location = new Point(129, 10);
        EDIT_NUM_4.Name = a.h.믄밙();
        EDIT_NUM_4.Size = new Size(136, 34);
        EDIT_NUM_4.TabIndex = 5;
        EDIT_NUM_4.ValidationState = true;
        EDIT_NUM_4.Value = 0d;
        //
        // EDIT_DATUM_1
        //
        EDIT_DATUM_1.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_DATUM_1.DataConnection.PropertyName = a.h.믛믧();
        EDIT_DATUM_1.LineEnd = true;
        EDIT_DATUM_1.Location = new Point(10, 50);
        EDIT_DATUM_1.Name = a.h.믛믃();
        EDIT_DATUM_1.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
        EDIT_DATUM_1.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
        EDIT_DATUM_1.Size = new Size(113, 36);
        EDIT_DATUM_1.TabIndex = 0;
        EDIT_DATUM_1.ValidationState = true;
        EDIT_DATUM_1.Value = new DateTime(1989, 12, 31, 23, 0, 0, 0);
        //
        // EDIT_DATUM_2
        //
        EDIT_DATUM_2.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_DATUM_2.DataConnection.PropertyName = a.h.믄믚();
        EDIT_DATUM_2.LineEnd = true;
        EDIT_DATUM_2.Location = new Point(10, 90);
        EDIT_DATUM_2.Name = a.h.믄믧();
        EDIT_DATUM_2.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
        EDIT_DATUM_2.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
        EDIT_DATUM_2.Size = new Size(149, 36);
        EDIT_DATUM_2.TabIndex = 1;
        EDIT_DATUM_2.ValidationState = true;
        EDIT_DATUM_2.Value = new DateTime(1989, 12, 31, 23, 0, 0, 0);
        //
        // EDIT_DATUM_3
        //
        EDIT_DATUM_3.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_DATUM_3.DataConnection.PropertyName = a.h.믄믃();
        EDIT_DATUM_3.LineEnd = true;
        EDIT_DATUM_3.Location = new Point(10, 130);
        EDIT_DATUM_3.Name = a.h.믄뮯();
        EDIT_DATUM_3.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
        EDIT_DATUM_3.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
        EDIT_DATUM_3.Size = new Size(97, 36);
        EDIT_DATUM_3.TabIndex = 2;
        EDIT_DATUM_3.ValidationState = true;
        EDIT_DATUM_3.Value = new DateTime(1899, 12, 31, 23, 0, 0, 0);
        //
        // EDIT_DATUM_4
        //
        EDIT_DATUM_4.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_DATUM_4.DataConnection.PropertyName = a.h.믄믗();
        EDIT_DATUM_4.LineEnd = true;
        EDIT_DATUM_4.Location = new Point(10, 170);
        EDIT_DATUM_4.Name = a.h.믄밉();
        EDIT_DATUM_4.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
        EDIT_DATUM_4.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
        EDIT_DATUM_4.Size = new Size(97, 36);
        EDIT_DATUM_4.TabIndex = 3;
        EDIT_DATUM_4.ValidationState = true;
        EDIT_DATUM_4.Value = new DateTime(1899, 12, 31, 23, 0, 0, 0);
        //
        // FII_EDIT_DALSI
        //
        FII_EDIT_DALSI.Dock = DockStyle.Top;
        FII_EDIT_DALSI.Header.Closed = true;
        FII_EDIT_DALSI.Header.Font = new Font(a.h.뮻(), 9f);
        FII_EDIT_DALSI.Header.ForeColor = Color.FromArgb(55, 91, 6);
        FII_EDIT_DALSI.Header.Image = (Image)resources.GetObject(a.h.믄뮷());
        FII_EDIT_DALSI.Header.Name = a.h.밈뮰();
        FII_EDIT_DALSI.Header.TabIndex = 0;
        FII_EDIT_DALSI.Header.TabStop = false;
        FII_EDIT_DALSI.Header.Text = a.h.믄및();
        FII_EDIT_DALSI.Header.ValidationImage = (Image)resources.GetObject(a.h.믄믏());
        FII_EDIT_DALSI.LastOpenedHeight = 200;
        FII_EDIT_DALSI.Location = new Point(0, 208);
        FII_EDIT_DALSI.Margin = new Padding(4, 5, 4, 5);
        FII_EDIT_DALSI.Name = a.h.믄반();
        FII_EDIT_DALSI.Panel.Controls.Add(EDIT_TEXT_DALSI);
        FII_EDIT_DALSI.Panel.Controls.Add(EDIT_DATUM_DALSI);
        FII_EDIT_DALSI.Panel.Controls.Add(EDIT_BOOL_1);
        FII_EDIT_DALSI.Panel.Controls.Add(EDIT_BOOL_2);
        FII_EDIT_DALSI.Panel.Controls.Add(EDIT_BOOL_3);
        FII_EDIT_DALSI.Panel.Controls.Add(EDIT_BOOL_4);
        FII_EDIT_DALSI.Panel.Controls.Add(EDIT_BOOL_5);
        FII_EDIT_DALSI.Panel.Dock = DockStyle.Top;
        FII_EDIT_DALSI.Panel.FastLayout = true;
        FII_EDIT_DALSI.Panel.Location = new Point(0, 34);
        FII_EDIT_DALSI.Panel.Name = a.h.밈믎();
        FII_EDIT_DALSI.Panel.Padding = new Padding(8);
        FII_EDIT_DALSI.Panel.Size = new Size(719, 16);
        FII_EDIT_DALSI.Panel.TabIndex = 2;
        FII_EDIT_DALSI.Panel.UpdateParentWindowClientHeight = false;
        FII_EDIT_DALSI.Size = new Size(860, 37);
        FII_EDIT_DALSI.TabIndex = 1;
        //
        // EDIT_TEXT_DALSI
        //
        EDIT_TEXT_DALSI.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_TEXT_DALSI.DataConnection.PropertyName = a.h.믄믿();
        EDIT_TEXT_DALSI.Location = new Point(10, 10);
        EDIT_TEXT_DALSI.Name = a.h.믄밅();
        EDIT_TEXT_DALSI.Size = new Size(69, 34);
        EDIT_TEXT_DALSI.TabIndex = 0;
        EDIT_TEXT_DALSI.ValidationState = true;
        EDIT_TEXT_DALSI.Value = a.h.믾();
        //
        // EDIT_DATUM_DALSI
        //
        EDIT_DATUM_DALSI.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_DATUM_DALSI.DataConnection.PropertyName = a.h.믄밄();
        EDIT_DATUM_DALSI.LineEnd = true;
        EDIT_DATUM_DALSI.Location = new Point(83, 10);
        EDIT_DATUM_DALSI.Name = a.h.믄믹();
        EDIT_DATUM_DALSI.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
        EDIT_DATUM_DALSI.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
        EDIT_DATUM_DALSI.Size = new Size(112, 36);
        EDIT_DATUM_DALSI.TabIndex = 1;
        EDIT_DATUM_DALSI.ValidationState = true;
        EDIT_DATUM_DALSI.Value = new DateTime(1998, 12, 31, 23, 0, 0, 0);
        //
        // EDIT_BOOL_1
        //
        EDIT_BOOL_1.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_BOOL_1.DataConnection.PropertyName = a.h.믄믭();
        EDIT_BOOL_1.Location = new Point(10, 50);
        EDIT_BOOL_1.Name = a.h.믄믕();
        EDIT_BOOL_1.Size = new Size(59, 38);
        EDIT_BOOL_1.TabIndex = 8;
        EDIT_BOOL_1.ValidationState = true;
        EDIT_BOOL_1.Value = false;
        //
        // EDIT_BOOL_2
        //
        EDIT_BOOL_2.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_BOOL_2.DataConnection.PropertyName = a.h.믄발();
        EDIT_BOOL_2.Location = new Point(73, 50);
        EDIT_BOOL_2.Name = a.h.믄밎();
        EDIT_BOOL_2.Size = new Size(62, 38);
        EDIT_BOOL_2.TabIndex = 9;
        EDIT_BOOL_2.ValidationState = true;
        EDIT_BOOL_2.Value = false;
        //
        // EDIT_BOOL_3
        //
        EDIT_BOOL_3.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_BOOL_3.DataConnection.PropertyName = a.h.믄믻();
        EDIT_BOOL_3.Location = new Point(139, 50);
        EDIT_BOOL_3.Name = a.h.믄믈();
        EDIT_BOOL_3.Size = new Size(51, 38);
        EDIT_BOOL_3.TabIndex = 10;
        EDIT_BOOL_3.ValidationState = true;
        EDIT_BOOL_3.Value = false;
        //
        // EDIT_BOOL_4
        //
        EDIT_BOOL_4.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_BOOL_4.DataConnection.PropertyName = a.h.믄믐();
        EDIT_BOOL_4.Location = new Point(194, 50);
        EDIT_BOOL_4.Name = a.h.믄뮻();
        EDIT_BOOL_4.Size = new Size(52, 38);
        EDIT_BOOL_4.TabIndex = 11;
        EDIT_BOOL_4.ValidationState = true;
        EDIT_BOOL_4.Value = false;
        //
        // EDIT_BOOL_5
        //
        EDIT_BOOL_5.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_BOOL_5.DataConnection.PropertyName = a.h.믄믩();
        EDIT_BOOL_5.Location = new Point(250, 50);
        EDIT_BOOL_5.Name = a.h.믄뮫();
        EDIT_BOOL_5.Size = new Size(53, 38);
        EDIT_BOOL_5.TabIndex = 12;
        EDIT_BOOL_5.ValidationState = true;
        EDIT_BOOL_5.Value = false;
        //
        // FII_EDIT_VOZIDLO
        //
        FII_EDIT_VOZIDLO.Dock = DockStyle.Top;
        FII_EDIT_VOZIDLO.Header.Font = new Font(a.h.뮻(), 9f);
        FII_EDIT_VOZIDLO.Header.ForeColor = Color.FromArgb(55, 91, 6);
        FII_EDIT_VOZIDLO.Header.Image = (Image)resources.GetObject(a.h.밆믟());
        FII_EDIT_VOZIDLO.Header.Name = a.h.밈뮰();
        FII_EDIT_VOZIDLO.Header.TabIndex = 0;
        FII_EDIT_VOZIDLO.Header.TabStop = false;
        FII_EDIT_VOZIDLO.Header.Text = a.h.믄믦();
        FII_EDIT_VOZIDLO.Header.ValidationImage = (Image)resources.GetObject(a.h.밆박());
        FII_EDIT_VOZIDLO.LastOpenedHeight = 200;
        FII_EDIT_VOZIDLO.Location = new Point(0, 0);
        FII_EDIT_VOZIDLO.Margin = new Padding(4, 5, 4, 5);
        FII_EDIT_VOZIDLO.Name = a.h.밆밓();
        FII_EDIT_VOZIDLO.Panel.Controls.Add(EDIT_SPZ);
        FII_EDIT_VOZIDLO.Panel.Controls.Add(EDIT_TEXT_2);
        FII_EDIT_VOZIDLO.Panel.Controls.Add(EDIT_TEXT_3);
        FII_EDIT_VOZIDLO.Panel.Controls.Add(EDIT_NUM_1);
        FII_EDIT_VOZIDLO.Panel.Controls.Add(EDIT_NUM_2);
        FII_EDIT_VOZIDLO.Panel.Controls.Add(EDIT_NUM_3);
        FII_EDIT_VOZIDLO.Panel.Controls.Add(EDIT_COMBO_1);
        FII_EDIT_VOZIDLO.Panel.Controls.Add(EDIT_COMBO_2);
        FII_EDIT_VOZIDLO.Panel.Controls.Add(EDIT_REF_1);
        FII_EDIT_VOZIDLO.Panel.Controls.Add(EDIT_REF_2);
        FII_EDIT_VOZIDLO.Panel.Controls.Add(EDIT_TEXT_4);
        FII_EDIT_VOZIDLO.Panel.Controls.Add(EDIT_TEXT_5);
        FII_EDIT_VOZIDLO.Panel.Dock = DockStyle.Top;
        FII_EDIT_VOZIDLO.Panel.FastLayout = true;
        FII_EDIT_VOZIDLO.Panel.Location = new Point(0, 34);
        FII_EDIT_VOZIDLO.Panel.Name = a.h.밈믎();
        FII_EDIT_VOZIDLO.Panel.Padding = new Padding(8);
        FII_EDIT_VOZIDLO.Panel.Size = new Size(860, 171);
        FII_EDIT_VOZIDLO.Panel.TabIndex = 2;
        FII_EDIT_VOZIDLO.Panel.UpdateParentWindowClientHeight = false;
        FII_EDIT_VOZIDLO.Size = new Size(860, 208);
        FII_EDIT_VOZIDLO.TabIndex = 0;
        //
        // EDIT_SPZ
        //
        EDIT_SPZ.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_SPZ.DataConnection.PropertyName = a.h.밒();
        EDIT_SPZ.Font = new Font(a.h.믖(), 8.25f, FontStyle.Bold);
        EDIT_SPZ.Location = new Point(10, 10);
        EDIT_SPZ.Name = a.h.믄밌();
        EDIT_SPZ.Size = new Size(84, 34);
        EDIT_SPZ.TabIndex = 0;
        EDIT_SPZ.ValidationState = true;
        EDIT_SPZ.Value = a.h.믾();
        //
        // EDIT_TEXT_2
        //
        EDIT_TEXT_2.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_TEXT_2.DataConnection.PropertyName = a.h.믷();
        EDIT_TEXT_2.Location = new Point(98, 10);
        EDIT_TEXT_2.Name = a.h.믄밝();
        EDIT_TEXT_2.Size = new Size(81, 34);
        EDIT_TEXT_2.TabIndex = 1;
        EDIT_TEXT_2.ValidationState = true;
        EDIT_TEXT_2.Value = a.h.믾();
        //
        // EDIT_TEXT_3
        //
        EDIT_TEXT_3.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_TEXT_3.DataConnection.PropertyName = a.h.믄받();
        EDIT_TEXT_3.Location = new Point(183, 10);
        EDIT_TEXT_3.Name = a.h.믄믣();
        EDIT_TEXT_3.Size = new Size(81, 34);
        EDIT_TEXT_3.TabIndex = 2;
        EDIT_TEXT_3.ValidationState = true;
        EDIT_TEXT_3.Value = a.h.믾();
        //
        // EDIT_NUM_1
        //
        EDIT_NUM_1.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_NUM_1.DataConnection.PropertyName = a.h.믄믪();
        EDIT_NUM_1.Location = new Point(268, 10);
        EDIT_NUM_1.Name = a.h.믄밗();
        EDIT_NUM_1.Size = new Size(81, 34);
        EDIT_NUM_1.TabIndex = 3;
        EDIT_NUM_1.ValidationState = true;
        EDIT_NUM_1.Value = 0d;
        //
        // EDIT_NUM_2
        //
        EDIT_NUM_2.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_NUM_2.DataConnection.PropertyName = a.h.믄믷();
        EDIT_NUM_2.Location = new Point(353, 10);
        EDIT_NUM_2.Name = a.h.믄미();
        EDIT_NUM_2.Size = new Size(81, 34);
        EDIT_NUM_2.TabIndex = 4;
        EDIT_NUM_2.ValidationState = true;
        EDIT_NUM_2.Value = 0d;
        //
        // EDIT_NUM_3
        //
        EDIT_NUM_3.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_NUM_3.DataConnection.PropertyName = a.h.밆믦();
        EDIT_NUM_3.Location = new Point(438, 10);
        EDIT_NUM_3.Name = a.h.밆밌();
        EDIT_NUM_3.Size = new Size(81, 34);
        EDIT_NUM_3.TabIndex = 11;
        EDIT_NUM_3.ValidationState = true;
        EDIT_NUM_3.Value = 0d;
        //
        // EDIT_COMBO_1
        //
        EDIT_COMBO_1.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_COMBO_1.DataConnection.PropertyName = a.h.믄밋();
        EDIT_COMBO_1.Location = new Point(523, 10);
        EDIT_COMBO_1.Name = a.h.믄뮵();
        EDIT_COMBO_1.Size = new Size(102, 35);
        EDIT_COMBO_1.TabIndex = 5;
        EDIT_COMBO_1.ValidationState = true;
        //
        // EDIT_COMBO_2
        //
        EDIT_COMBO_2.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_COMBO_2.DataConnection.PropertyName = a.h.믄믙();
        EDIT_COMBO_2.Location = new Point(629, 10);
        EDIT_COMBO_2.Name = a.h.믄뮬();
        EDIT_COMBO_2.Size = new Size(102, 35);
        EDIT_COMBO_2.TabIndex = 6;
        EDIT_COMBO_2.ValidationState = true;
        //
        // EDIT_REF_1
        //
        EDIT_REF_1.AutoWidth = true;
        EDIT_REF_1.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_REF_1.DataConnection.PropertyName = a.h.믛뮫();
        EDIT_REF_1.DataConnection.RefCaptionPropertyName = a.h.뮳();
        EDIT_REF_1.Key = 0L;
        EDIT_REF_1.LineStart = true;
        EDIT_REF_1.Location = new Point(10, 49);
        EDIT_REF_1.Name = a.h.믛믦();
        EDIT_REF_1.Size = new Size(707, 36);
        EDIT_REF_1.TabIndex = 7;
        EDIT_REF_1.ValidationState = true;
        EDIT_REF_1.ValueLong = 0L;
        //
        // EDIT_REF_2
        //
        EDIT_REF_2.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_REF_2.DataConnection.PropertyName = a.h.믄믶();
        EDIT_REF_2.DataConnection.RefCaptionPropertyName = a.h.믄믖();
        EDIT_REF_2.Key = 0L;
        EDIT_REF_2.LineEnd = true;
        EDIT_REF_2.Location = new Point(721, 49);
        EDIT_REF_2.Name = a.h.믄믍();
        EDIT_REF_2.Size = new Size(129, 36);
        EDIT_REF_2.TabIndex = 8;
        EDIT_REF_2.ValidationState = true;
        EDIT_REF_2.ValueLong = 0L;
        //
        // EDIT_TEXT_4
        //
        EDIT_TEXT_4.AutoWidth = true;
        EDIT_TEXT_4.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_TEXT_4.DataConnection.PropertyName = a.h.믄믒();
        EDIT_TEXT_4.LineEnd = true;
        EDIT_TEXT_4.LineStart = true;
        EDIT_TEXT_4.Location = new Point(10, 89);
        EDIT_TEXT_4.Name = a.h.믄믱();
        EDIT_TEXT_4.Size = new Size(840, 34);
        EDIT_TEXT_4.TabIndex = 9;
        EDIT_TEXT_4.ValidationState = true;
        EDIT_TEXT_4.Value = a.h.믾();
        //
        // EDIT_TEXT_5
        //
        EDIT_TEXT_5.AutoWidth = true;
        EDIT_TEXT_5.DataConnection.FullTypeName = a.h.믄밒();
        EDIT_TEXT_5.DataConnection.PropertyName = a.h.뮺();
        EDIT_TEXT_5.LineEnd = true;
        EDIT_TEXT_5.Location = new Point(10, 127);
        EDIT_TEXT_5.Name = a.h.밡믥();
        EDIT_TEXT_5.Size = new Size(840, 34);
        EDIT_TEXT_5.TabIndex = 10;
        EDIT_TEXT_5.ValidationState = true;
        EDIT_TEXT_5.Value = a.h.믾();
        //
        // PRIPOJ_VOZIDLO
        //
        PRIPOJ_VOZIDLO.Caption.Caption = a.h.믄밃();
        PRIPOJ_VOZIDLO.Caption.Used = true;
        PRIPOJ_VOZIDLO.Location = new Point(10, 10);
        PRIPOJ_VOZIDLO.Name = a.h.믄밦();
        PRIPOJ_VOZIDLO.Size = new Size(87, 38);
        PRIPOJ_VOZIDLO.TabIndex = 0;
        PRIPOJ_VOZIDLO.ValidationState = true;
        PRIPOJ_VOZIDLO.Value = false;
        //
        // FII_PREVIEW_SERVIS
        //
        FII_PREVIEW_SERVIS.Dock = DockStyle.Top;
        FII_PREVIEW_SERVIS.Header.Closed = true;
        FII_PREVIEW_SERVIS.Header.Font = new Font(a.h.뮻(), 9f);
        FII_PREVIEW_SERVIS.Header.ForeColor = Color.FromArgb(55, 91, 6);
        FII_PREVIEW_SERVIS.Header.Image = (Image)resources.GetObject(a.h.믄믡());
        FII_PREVIEW_SERVIS.Header.Name = a.h.밈뮰();
        FII_PREVIEW_SERVIS.Header.TabIndex = 0;
        FII_PREVIEW_SERVIS.Header.TabStop = false;
        FII_PREVIEW_SERVIS.Header.Text = a.h.믄믋();
        FII_PREVIEW_SERVIS.Header.ValidationImage = (Image)resources.GetObject(a.h.믄밟());
        FII_PREVIEW_SERVIS.LastOpenedHeight = 200;
        FII_PREVIEW_SERVIS.Location = new Point(0, 74);
        FII_PREVIEW_SERVIS.Margin = new Padding(4, 5, 4, 5);
        FII_PREVIEW_SERVIS.Name = a.h.믄믘();
        FII_PREVIEW_SERVIS.Panel.Controls.Add(PREVIEW_SERVIS_PANEL);
        FII_PREVIEW_SERVIS.Panel.Dock = DockStyle.Top;
        FII_PREVIEW_SERVIS.Panel.FastLayout = true;
        FII_PREVIEW_SERVIS.Panel.Location = new Point(0, 34);
        FII_PREVIEW_SERVIS.Panel.Name = a.h.밈믎();
        FII_PREVIEW_SERVIS.Panel.Padding = new Padding(8);
        FII_PREVIEW_SERVIS.Panel.Size = new Size(860, 16);
        FII_PREVIEW_SERVIS.Panel.TabIndex = 2;
        FII_PREVIEW_SERVIS.Panel.UpdateParentWindowClientHeight = false;
        FII_PREVIEW_SERVIS.Size = new Size(860, 37);
        FII_PREVIEW_SERVIS.TabIndex = 2;
        FII_PREVIEW_SERVIS.UpdateParentSize = true;
        //
        // PREVIEW_SERVIS_PANEL
        //
        previewServisAdd.Caption = a.h.믢밤();
        previewServisAdd.ID = a.h.믄믌();
        previewServisAdd.Image = (Image)resources.GetObject(a.h.믢뮿());
        previewServisAdd.Visible = true;
        previewServisEdit.Caption = a.h.밡믰();
        previewServisEdit.ID = a.h.믄믨();
        previewServisEdit.Image = (Image)resources.GetObject(a.h.밡믖());
        previewServisEdit.Visible = true;
        previewServisDelete.Caption = a.h.믡();
        previewServisDelete.ID = a.h.믄믞();
        previewServisDelete.Image = (Image)resources.GetObject(a.h.밡믒());
        previewServisDelete.Visible = true;
        PREVIEW_SERVIS_PANEL.Actions.Add(previewServisAdd);
        PREVIEW_SERVIS_PANEL.Actions.Add(previewServisEdit);
        PREVIEW_SERVIS_PANEL.Actions.Add(previewServisDelete);
        PREVIEW_SERVIS_PANEL.AutoWidth = true;
        PREVIEW_SERVIS_PANEL.Caption.Caption = a.h.믄믜();
        PREVIEW_SERVIS_PANEL.Caption.Used = true;
        PREVIEW_SERVIS_PANEL.ControlHeight = 200;
        PREVIEW_SERVIS_PANEL.Location = new Point(10, 10);
        PREVIEW_SERVIS_PANEL.Name = a.h.밡밦();
        PREVIEW_SERVIS_PANEL.Panel.Controls.Add(TABLE_PREVIEW_SERVIS);
        PREVIEW_SERVIS_PANEL.Panel.FastLayout = false;
        PREVIEW_SERVIS_PANEL.Panel.Location = new Point(0, 14);
        PREVIEW_SERVIS_PANEL.Panel.Margin = new Padding(4, 5, 4, 5);
        PREVIEW_SERVIS_PANEL.Panel.Name = a.h.밈믎();
        PREVIEW_SERVIS_PANEL.Panel.Size = new Size(814, 200);
        PREVIEW_SERVIS_PANEL.Panel.TabIndex = 1;
        PREVIEW_SERVIS_PANEL.Panel.UpdateParentWindowClientHeight = false;
        PREVIEW_SERVIS_PANEL.Size = new Size(840, 214);
        PREVIEW_SERVIS_PANEL.TabIndex = 0;
        PREVIEW_SERVIS_PANEL.Text = a.h.밡밦();
        PREVIEW_SERVIS_PANEL.ValidationState = true;
        PREVIEW_SERVIS_PANEL.OnSetControlValue += new FastIIOnSetControlValue(PREVIEW_SERVIS_PANEL_OnSetControlValue);
        PREVIEW_SERVIS_PANEL.OnActionInvoked += new FastIIActionInvoked(PREVIEW_SERVIS_PANEL_OnActionInvoked);
        //
        // TABLE_PREVIEW_SERVIS
        //
        TABLE_PREVIEW_SERVIS.BackColor = SystemColors.InactiveBorder;
        previewServisColumn1.DataConnection.FullTypeName = a.h.밆믩();
        previewServisColumn1.DataConnection.PropertyName = a.h.밆뮫();
        previewServisColumn1.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        previewServisColumn2.DataConnection.FullTypeName = a.h.밆믩();
        previewServisColumn2.DataConnection.PropertyName = a.h.밆믦();
        previewServisColumn2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        previewServisColumn3.Autosize = true;
        previewServisColumn3.DataConnection.FullTypeName = a.h.밆믩();
        previewServisColumn3.DataConnection.PropertyName = a.h.밆밝();
        previewServisColumn3.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        TABLE_PREVIEW_SERVIS.Columns = new FastTreeListHeaderColumn[] { previewServisColumn1, previewServisColumn2, previewServisColumn3 };
        TABLE_PREVIEW_SERVIS.Dock = DockStyle.Fill;
        TABLE_PREVIEW_SERVIS.DoubleClickedRow = false;
        TABLE_PREVIEW_SERVIS.Location = new Point(0, 0);
        TABLE_PREVIEW_SERVIS.Margin = new Padding(6, 8, 6, 8);
        TABLE_PREVIEW_SERVIS.Name = a.h.믄뮹();
        TABLE_PREVIEW_SERVIS.RowHeight = 16;
        TABLE_PREVIEW_SERVIS.SelectedIndex = 0;
        TABLE_PREVIEW_SERVIS.Size = new Size(1221, 308);
        TABLE_PREVIEW_SERVIS.TabIndex = 0;
        TABLE_PREVIEW_SERVIS.UseFilter = false;
        //
        // FII_PREVIEW_SKUPINY
        //
        FII_PREVIEW_SKUPINY.Dock = DockStyle.Top;
        FII_PREVIEW_SKUPINY.Header.Closed = true;
        FII_PREVIEW_SKUPINY.Header.Font = new Font(a.h.뮻(), 9f);
        FII_PREVIEW_SKUPINY.Header.ForeColor = Color.FromArgb(55, 91, 6);
        FII_PREVIEW_SKUPINY.Header.Image = (Image)resources.GetObject(a.h.믛믟());
        FII_PREVIEW_SKUPINY.Header.Name = a.h.밈뮰();
        FII_PREVIEW_SKUPINY.Header.TabIndex = 0;
        FII_PREVIEW_SKUPINY.Header.TabStop = false;
        FII_PREVIEW_SKUPINY.Header.Text = a.h.믛믲();
        FII_PREVIEW_SKUPINY.Header.ValidationImage = (Image)resources.GetObject(a.h.믛박());
        FII_PREVIEW_SKUPINY.LastOpenedHeight = 200;
        FII_PREVIEW_SKUPINY.Location = new Point(0, 37);
        FII_PREVIEW_SKUPINY.Margin = new Padding(4, 5, 4, 5);
        FII_PREVIEW_SKUPINY.Name = a.h.믛밓();
        FII_PREVIEW_SKUPINY.Panel.Controls.Add(FII_PREVIEW_SKUPINY_PANEL);
        FII_PREVIEW_SKUPINY.Panel.Dock = DockStyle.Top;
        FII_PREVIEW_SKUPINY.Panel.FastLayout = true;
        FII_PREVIEW_SKUPINY.Panel.Location = new Point(0, 34);
        FII_PREVIEW_SKUPINY.Panel.Name = a.h.밈믎();
        FII_PREVIEW_SKUPINY.Panel.Padding = new Padding(8);
        FII_PREVIEW_SKUPINY.Panel.Size = new Size(719, 16);
        FII_PREVIEW_SKUPINY.Panel.TabIndex = 2;
        FII_PREVIEW_SKUPINY.Panel.UpdateParentWindowClientHeight = false;
        FII_PREVIEW_SKUPINY.Size = new Size(860, 37);
        FII_PREVIEW_SKUPINY.TabIndex = 1;
        FII_PREVIEW_SKUPINY.UpdateParentSize = true;
        //
        // FII_PREVIEW_SKUPINY_PANEL
        //
        skupinaAdd.Caption = a.h.믛뮸();
        skupinaAdd.ID = a.h.믛믋();
        skupinaAdd.Image = (Image)resources.GetObject(a.h.믛믴());
        skupinaAdd.Visible = true;
        skupinaRemove.Caption = a.h.믛뮾();
        skupinaRemove.ID = a.h.믛믯();
        skupinaRemove.Image = (Image)resources.GetObject(a.h.믛밀());
        skupinaRemove.Visible = true;
        FII_PREVIEW_SKUPINY_PANEL.Actions.Add(skupinaAdd);
        FII_PREVIEW_SKUPINY_PANEL.Actions.Add(skupinaRemove);
        FII_PREVIEW_SKUPINY_PANEL.AutoWidth = true;
        FII_PREVIEW_SKUPINY_PANEL.Caption.Caption = a.h.믛밚();
        FII_PREVIEW_SKUPINY_PANEL.Caption.Used = true;
        FII_PREVIEW_SKUPINY_PANEL.Location = new Point(10, 10);
        FII_PREVIEW_SKUPINY_PANEL.Name = a.h.믛뮱();
        FII_PREVIEW_SKUPINY_PANEL.Panel.Controls.Add(TABLE_SKUPINA_VOZIDLA);
        FII_PREVIEW_SKUPINY_PANEL.Panel.FastLayout = false;
        FII_PREVIEW_SKUPINY_PANEL.Panel.Location = new Point(0, 14);
        FII_PREVIEW_SKUPINY_PANEL.Panel.Margin = new Padding(4, 5, 4, 5);
        FII_PREVIEW_SKUPINY_PANEL.Panel.Name = a.h.밈믎();
        FII_PREVIEW_SKUPINY_PANEL.Panel.Size = new Size(673, 128);
        FII_PREVIEW_SKUPINY_PANEL.Panel.TabIndex = 1;
        FII_PREVIEW_SKUPINY_PANEL.Panel.UpdateParentWindowClientHeight = false;
        FII_PREVIEW_SKUPINY_PANEL.Size = new Size(699, 142);
        FII_PREVIEW_SKUPINY_PANEL.TabIndex = 2;
        FII_PREVIEW_SKUPINY_PANEL.Text = a.h.밡밦();
        FII_PREVIEW_SKUPINY_PANEL.ValidationState = true;
        FII_PREVIEW_SKUPINY_PANEL.OnSetControlValue += new FastIIOnSetControlValue(FII_VOZIDLA_OnStateChanged);
        //
        // TABLE_SKUPINA_VOZIDLA
        //
        TABLE_SKUPINA_VOZIDLA.BackColor = SystemColors.InactiveBorder;
        skupinaColumn.Autosize = true;
        skupinaColumn.DataConnection.FullTypeName = a.h.밇믆();
        skupinaColumn.DataConnection.PropertyName = a.h.믛믠();
        skupinaColumn.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        TABLE_SKUPINA_VOZIDLA.Columns = new FastTreeListHeaderColumn[] { skupinaColumn };
        TABLE_SKUPINA_VOZIDLA.Dock = DockStyle.Fill;
        TABLE_SKUPINA_VOZIDLA.DoubleClickedRow = false;
        TABLE_SKUPINA_VOZIDLA.Location = new Point(0, 0);
        TABLE_SKUPINA_VOZIDLA.Margin = new Padding(6, 8, 6, 8);
        TABLE_SKUPINA_VOZIDLA.Name = a.h.믛믅();
        TABLE_SKUPINA_VOZIDLA.RowHeight = 16;
        TABLE_SKUPINA_VOZIDLA.SelectedIndex = 0;
        TABLE_SKUPINA_VOZIDLA.Size = new Size(1010, 197);
        TABLE_SKUPINA_VOZIDLA.TabIndex = 0;
        TABLE_SKUPINA_VOZIDLA.UseFilter = false;
        //
        // FII_PREVIEW_VOZIDLO
        //
        FII_PREVIEW_VOZIDLO.Dock = DockStyle.Top;
        FII_PREVIEW_VOZIDLO.Header.Closed = true;
        FII_PREVIEW_VOZIDLO.Header.Font = new Font(a.h.뮻(), 9f);
        FII_PREVIEW_VOZIDLO.Header.ForeColor = Color.FromArgb(55, 91, 6);
        FII_PREVIEW_VOZIDLO.Header.Image = (Image)resources.GetObject(a.h.밆밐());
        FII_PREVIEW_VOZIDLO.Header.Name = a.h.밈뮰();
        FII_PREVIEW_VOZIDLO.Header.TabIndex = 0;
        FII_PREVIEW_VOZIDLO.Header.TabStop = false;
        FII_PREVIEW_VOZIDLO.Header.Text = a.h.믄뮿();
        FII_PREVIEW_VOZIDLO.Header.ValidationImage = (Image)resources.GetObject(a.h.뮴밍());
        FII_PREVIEW_VOZIDLO.LastOpenedHeight = 200;
        FII_PREVIEW_VOZIDLO.Location = new Point(0, 0);
        FII_PREVIEW_VOZIDLO.Margin = new Padding(4, 5, 4, 5);
        FII_PREVIEW_VOZIDLO.Name = a.h.뮴믂();
        FII_PREVIEW_VOZIDLO.Panel.Controls.Add(PREVIEW_SPZ);
        FII_PREVIEW_VOZIDLO.Panel.Controls.Add(PREVIEW_TEXT_2);
        FII_PREVIEW_VOZIDLO.Panel.Controls.Add(PREVIEW_TEXT_3);
        FII_PREVIEW_VOZIDLO.Panel.Controls.Add(PREVIEW_NUM_1);
        FII_PREVIEW_VOZIDLO.Panel.Controls.Add(PREVIEW_NUM_2);
        FII_PREVIEW_VOZIDLO.Panel.Controls.Add(PREVIEW_TEXT_4);
        FII_PREVIEW_VOZIDLO.Panel.Controls.Add(PREVIEW_TEXT_5);
        FII_PREVIEW_VOZIDLO.Panel.Controls.Add(PREVIEW_TEXT_6);
        FII_PREVIEW_VOZIDLO.Panel.Controls.Add(PREVIEW_TEXT_7);
        FII_PREVIEW_VOZIDLO.Panel.Dock = DockStyle.Top;
        FII_PREVIEW_VOZIDLO.Panel.FastLayout = true;
        FII_PREVIEW_VOZIDLO.Panel.Location = new Point(0, 34);
        FII_PREVIEW_VOZIDLO.Panel.Name = a.h.밈믎();
        FII_PREVIEW_VOZIDLO.Panel.Padding = new Padding(8);
        FII_PREVIEW_VOZIDLO.Panel.Size = new Size(719, 16);
        FII_PREVIEW_VOZIDLO.Panel.TabIndex = 2;
        FII_PREVIEW_VOZIDLO.Panel.UpdateParentWindowClientHeight = false;
        FII_PREVIEW_VOZIDLO.Size = new Size(860, 37);
        FII_PREVIEW_VOZIDLO.TabIndex = 0;
        FII_PREVIEW_VOZIDLO.UpdateParentSize = true;
        //
        // PREVIEW_SPZ
        //
        PREVIEW_SPZ.DataConnection.FullTypeName = a.h.믄밒();
        PREVIEW_SPZ.DataConnection.PropertyName = a.h.밒();
        PREVIEW_SPZ.Font = new Font(a.h.믖(), 8.25f, FontStyle.Bold);
        PREVIEW_SPZ.Location = new Point(10, 10);
        PREVIEW_SPZ.Name = a.h.믄밧();
        PREVIEW_SPZ.Size = new Size(117, 34);
        PREVIEW_SPZ.TabIndex = 0;
        PREVIEW_SPZ.ValidationState = true;
        PREVIEW_SPZ.Value = a.h.믾();
        //
        // PREVIEW_TEXT_2
        //
        PREVIEW_TEXT_2.DataConnection.FullTypeName = a.h.믄밒();
        PREVIEW_TEXT_2.DataConnection.PropertyName = a.h.믷();
        PREVIEW_TEXT_2.Location = new Point(131, 10);
        PREVIEW_TEXT_2.Name = a.h.믄밖();
        PREVIEW_TEXT_2.Size = new Size(132, 34);
        PREVIEW_TEXT_2.TabIndex = 5;
        PREVIEW_TEXT_2.ValidationState = true;
        PREVIEW_TEXT_2.Value = a.h.믾();
        //
        // PREVIEW_TEXT_3
        //
        PREVIEW_TEXT_3.DataConnection.FullTypeName = a.h.믄밒();
        PREVIEW_TEXT_3.DataConnection.PropertyName = a.h.믄받();
        PREVIEW_TEXT_3.Location = new Point(267, 10);
        PREVIEW_TEXT_3.Name = a.h.믄믮();
        PREVIEW_TEXT_3.Size = new Size(164, 34);
        PREVIEW_TEXT_3.TabIndex = 1;
        PREVIEW_TEXT_3.ValidationState = true;
        PREVIEW_TEXT_3.Value = a.h.믾();
        //
        // PREVIEW_NUM_1
        //
        PREVIEW_NUM_1.DataConnection.FullTypeName = a.h.믄밒();
        PREVIEW_NUM_1.DataConnection.PropertyName = a.h.믄믷();
        PREVIEW_NUM_1.Location = new Point(435, 10);
        PREVIEW_NUM_1.Name = a.h.믄믺();
        PREVIEW_NUM_1.Size = new Size(61, 34);
        PREVIEW_NUM_1.TabIndex = 2;
        PREVIEW_NUM_1.ValidationState = true;
        PREVIEW_NUM_1.Value = 1900d;
        //
        // PREVIEW_NUM_2
        //
        PREVIEW_NUM_2.DataConnection.FullTypeName = a.h.믄밒();
        PREVIEW_NUM_2.DataConnection.PropertyName = a.h.믄믪();
        PREVIEW_NUM_2.Location = new Point(500, 10);
        PREVIEW_NUM_2.Name = a.h.믄믴();
        PREVIEW_NUM_2.Size = new Size(63, 34);
        PREVIEW_NUM_2.TabIndex = 4;
        PREVIEW_NUM_2.ValidationState = true;
        PREVIEW_NUM_2.Value = 0d;
        //
        // PREVIEW_TEXT_4
        //
        PREVIEW_TEXT_4.AutoWidth = true;
        PREVIEW_TEXT_4.DataConnection.FullTypeName = a.h.믄밒();
        PREVIEW_TEXT_4.DataConnection.PropertyName = a.h.믄뮺();
        PREVIEW_TEXT_4.LineEnd = true;
        PREVIEW_TEXT_4.Location = new Point(567, 10);
        PREVIEW_TEXT_4.Name = a.h.믄믁();
        PREVIEW_TEXT_4.Size = new Size(142, 34);
        PREVIEW_TEXT_4.TabIndex = 8;
        PREVIEW_TEXT_4.ValidationState = true;
        PREVIEW_TEXT_4.Value = a.h.믾();
        //
        // PREVIEW_TEXT_5
        //
        PREVIEW_TEXT_5.AutoWidth = true;
        PREVIEW_TEXT_5.DataConnection.FullTypeName = a.h.믄밒();
        PREVIEW_TEXT_5.DataConnection.PropertyName = a.h.뮳();
        PREVIEW_TEXT_5.LineStart = true;
        PREVIEW_TEXT_5.Location = new Point(10, 48);
        PREVIEW_TEXT_5.Name = a.h.믛뮮();
        PREVIEW_TEXT_5.Size = new Size(349, 34);
        PREVIEW_TEXT_5.TabIndex = 3;
        PREVIEW_TEXT_5.ValidationState = true;
        PREVIEW_TEXT_5.Value = a.h.믾();
        //
        // PREVIEW_TEXT_6
        //
        PREVIEW_TEXT_6.AutoWidth = true;
        PREVIEW_TEXT_6.DataConnection.FullTypeName = a.h.믄밒();
        PREVIEW_TEXT_6.DataConnection.PropertyName = a.h.믄믖();
        PREVIEW_TEXT_6.LineEnd = true;
        PREVIEW_TEXT_6.Location = new Point(363, 48);
        PREVIEW_TEXT_6.Name = a.h.믄밀();
        PREVIEW_TEXT_6.Size = new Size(346, 34);
        PREVIEW_TEXT_6.TabIndex = 6;
        PREVIEW_TEXT_6.ValidationState = true;
        PREVIEW_TEXT_6.Value = a.h.믾();
        //
        // PREVIEW_TEXT_7
        //
        PREVIEW_TEXT_7.AutoWidth = true;
        PREVIEW_TEXT_7.DataConnection.FullTypeName = a.h.믄밒();
        PREVIEW_TEXT_7.DataConnection.PropertyName = a.h.뮺();
        PREVIEW_TEXT_7.LineEnd = true;
        PREVIEW_TEXT_7.LineStart = true;
        PREVIEW_TEXT_7.Location = new Point(10, 86);
        PREVIEW_TEXT_7.Name = a.h.밡믙();
        PREVIEW_TEXT_7.Size = new Size(699, 34);
        PREVIEW_TEXT_7.TabIndex = 7;
        PREVIEW_TEXT_7.ValidationState = true;
        PREVIEW_TEXT_7.Value = a.h.믾();
        //
        // ADMIN
        //
        ADMIN.Name = a.h.믄밣();
        ADMIN.Size = new Size(6, 25);
        //
        // FILTER
        //
        FILTER.DisplayStyle = ToolStripItemDisplayStyle.Image;
        FILTER.DropDownItems.AddRange(new ToolStripItem[] { MENU_NAHRADIT, MENU_ODSTRANIT, MENU_SEPARATOR, MENU_OPRAVIT_SPZ });
        FILTER.Image = (Image)resources.GetObject(a.h.믄믽());
        FILTER.ImageTransparentColor = Color.Magenta;
        FILTER.Name = a.h.믄믟();
        FILTER.Size = new Size(29, 22);
        FILTER.Text = a.h.밡믑();
        //
        // MENU_NAHRADIT
        //
        MENU_NAHRADIT.Name = a.h.믄믲();
        MENU_NAHRADIT.Size = new Size(228, 22);
        MENU_NAHRADIT.Text = a.h.믄박();
        MENU_NAHRADIT.Click += new EventHandler(frmFastIIVozidla_Click_Filter);
        //
        // MENU_ODSTRANIT
        //
        MENU_ODSTRANIT.Name = a.h.믄밓();
        MENU_ODSTRANIT.Size = new Size(228, 22);
        MENU_ODSTRANIT.Text = a.h.믄뮸();
        MENU_ODSTRANIT.Click += new EventHandler(MENU_ODSTRANIT_Click);
        //
        // MENU_SEPARATOR
        //
        MENU_SEPARATOR.Name = a.h.밈밚();
        MENU_SEPARATOR.Size = new Size(225, 6);
        //
        // MENU_OPRAVIT_SPZ
        //
        MENU_OPRAVIT_SPZ.Name = a.h.믄믥();
        MENU_OPRAVIT_SPZ.Size = new Size(228, 22);
        MENU_OPRAVIT_SPZ.Text = a.h.믄뮾();
        MENU_OPRAVIT_SPZ.Click += new EventHandler(MENU_OPRAVIT_SPZ_Click);
        //
        // frmFastIIVozidla
        //
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(892, 587);
        Controls.Add(FII_VOZIDLA);
        Icon = (Icon)resources.GetObject(a.h.믯());
        Name = a.h.믄믑();
        Text = a.h.믄밚();
        FII_VOZIDLA.EditPanel.ResumeLayout(false);
        FII_VOZIDLA.Filter.ResumeLayout(false);
        FII_VOZIDLA.Filter.PerformLayout();
        FII_VOZIDLA.PreviewPanel.ResumeLayout(false);
        FII_VOZIDLA.ResumeLayout(false);
        FII_VOZIDLA.PerformLayout();
        FII_PREVIEW_CERPACI_DOBA.Panel.ResumeLayout(false);
        FII_PREVIEW_CERPACI_DOBA.Panel.PerformLayout();
        FII_PREVIEW_CERPACI_DOBA.ResumeLayout(false);
        EDIT_SERVIS_PANEL.Panel.ResumeLayout(false);
        EDIT_SERVIS_PANEL.ResumeLayout(false);
        EDIT_SERVIS_PANEL.PerformLayout();
        FII_EDIT_DATUMY.Panel.ResumeLayout(false);
        FII_EDIT_DATUMY.Panel.PerformLayout();
        FII_EDIT_DATUMY.ResumeLayout(false);
        FII_EDIT_DALSI.Panel.ResumeLayout(false);
        FII_EDIT_DALSI.Panel.PerformLayout();
        FII_EDIT_DALSI.ResumeLayout(false);
        FII_EDIT_VOZIDLO.Panel.ResumeLayout(false);
        FII_EDIT_VOZIDLO.Panel.PerformLayout();
        FII_EDIT_VOZIDLO.ResumeLayout(false);
        FII_PREVIEW_SERVIS.Panel.ResumeLayout(false);
        FII_PREVIEW_SERVIS.Panel.PerformLayout();
        FII_PREVIEW_SERVIS.ResumeLayout(false);
        PREVIEW_SERVIS_PANEL.Panel.ResumeLayout(false);
        PREVIEW_SERVIS_PANEL.ResumeLayout(false);
        PREVIEW_SERVIS_PANEL.PerformLayout();
        FII_PREVIEW_SKUPINY.Panel.ResumeLayout(false);
        FII_PREVIEW_SKUPINY.Panel.PerformLayout();
        FII_PREVIEW_SKUPINY.ResumeLayout(false);
        FII_PREVIEW_SKUPINY_PANEL.Panel.ResumeLayout(false);
        FII_PREVIEW_SKUPINY_PANEL.ResumeLayout(false);
        FII_PREVIEW_SKUPINY_PANEL.PerformLayout();
        FII_PREVIEW_VOZIDLO.Panel.ResumeLayout(false);
        FII_PREVIEW_VOZIDLO.Panel.PerformLayout();
        FII_PREVIEW_VOZIDLO.ResumeLayout(false);
        ResumeLayout(false);
    }

    /// <summary>
    /// Background task behind the plate clean-up menu item. It reports through Progress, which the
    /// wait dialog displays.
    /// </summary>
    private class SpzCleanupTask : bbBackgroundTask_ths
    {
        /// <summary>
        /// Context captured at construction. Work reads the database, user ID and web group from
        /// it.
        /// </summary>
        private bbDBAppInfo _info;

        public SpzCleanupTask(bbDBAppInfo info) : base(a.h.뮶밞())
        {
            _info = info;
        }

        /// <summary>
        /// Trims the plate, then drops every '?' and space character and keeps all other characters
        /// in their order. A null plate throws at Trim.
        /// </summary>
        private string NormalizeSpz(string spz)
        {
            // For " A ?B " the trim leaves "A ?B". The loop then appends A and B and skips the
            // space and the '?'.
            spz = spz.Trim();
            string result = a.h.믾();
            for (int x = 0; x < spz.Length; x++)
                if (spz[x] != '?' && spz[x] != ' ')
                    result += spz[x];

            return result;
        }

        /// <summary>
        /// Runs synchronously and returns an already completed task. Each changed plate gets its
        /// own commander, and each merge gets a further separate one.
        /// </summary>
        protected override System.Threading.Tasks.Task Work()
        {
            // All vehicles are loaded once in a short commander. Each vehicle is then processed on
            // its own.
            bbVOZIDLO[] vehicles;

            using (bbDBCommander db = _info.Database.CreateCommander())
            {
                vehicles = bbVOZIDLO.Load(db, _info, true, -1);
            }

            Progress.WriteMessage(vehicles.Length + a.h.뮶밑());
            // Counts vehicles whose rename or merge threw. It feeds the final summary.
            int chyby = 0;
            foreach (bbVOZIDLO v in vehicles)
            {
                string oldspz = v.SPZ;
                // Normalization runs outside the try blocks. An exception here, such as a null
                // plate, ends the whole task instead of counting as a failure.
                string newspz = NormalizeSpz(oldspz);
                // Only plates that normalization changes are touched, so a second run over already
                // clean data does no writes.
                if (oldspz != newspz)
                {
                    // This commander serves the duplicate lookup and the renames. Each merge opens
                    // a separate commander.
                    using (bbDBCommander db = _info.Database.CreateCommander())
                    {
                        // The duplicate is looked up by the normalized plate within the user's web
                        // group. A match decides whether this vehicle is merged or only renamed.
                        bbVOZIDLO duplicate = bbVOZIDLO.LoadBySPZ(db, newspz, _info.Uzivatel.ID_WEBGROUP);
                        Progress.WriteMessage(a.h.뮶밙() + oldspz + a.h.뮶믚());
                        try
                        {
                            if (duplicate != null)
                            {
                                // The inner try catches only DigiToManualVehicleException. Any
                                // other merge error reaches the outer catch and is counted.
                                try
                                {
                                    using (bbDBCommander kom = _info.Database.CreateCommander())
                                    {
                                        // First attempt: merge this vehicle (v) into the existing
                                        // duplicate. If it succeeds, v's own plate is not
                                        // rewritten here.
                                        bbVOZIDLO.SlouceniVozidel(kom, Progress, _info.Uzivatel.ID_UZIVATEL, _info.Uzivatel.ID_WEBGROUP,
                                            v.ID_VOZIDLA, duplicate.ID_VOZIDLA);
                                    }

                                    Progress.WriteMessage(a.h.뮶믧() + oldspz + a.h.뮶믃() + newspz + a.h.뮶뮯());
                                }
                                catch (bbVOZIDLO.DigiToManualVehicleException)
                                {
                                    // Fallback merge in the opposite direction: duplicate is
                                    // merged into v, then v receives the normalized plate.
                                    using (bbDBCommander kom = _info.Database.CreateCommander())
                                    {
                                        bbVOZIDLO.SlouceniVozidel(kom, Progress, _info.Uzivatel.ID_UZIVATEL, _info.Uzivatel.ID_WEBGROUP,
                                            duplicate.ID_VOZIDLA, v.ID_VOZIDLA);
                                        // Only v is written back by the update below. The suffix
                                        // added to duplicate.SPZ changes the in-memory object.
                                        duplicate.SPZ = duplicate.SPZ + a.h.뮶믗();
                                        v.SPZ = newspz;
                                        // Writes through the outer commander db, not kom. It is
                                        // given the same property-name string that EDIT_SPZ binds
                                        // to.
                                        db.Update(v, a.h.밒());
                                    }

                                    Progress.WriteMessage(a.h.뮶믧() + oldspz + a.h.뮶믃() + oldspz + a.h.뮶밉() + oldspz + a.h.뮶뮷() + newspz + a.h.뮶뮯());
                                }
                            }
                            else
                            {
                                // No vehicle has the normalized plate, so v is only renamed.
                                v.SPZ = newspz;
                                db.Update(v, a.h.밒());
                                Progress.WriteMessage(a.h.뮶믧() + oldspz + a.h.뮶및() + newspz + a.h.뮶뮯());
                            }
                        }
                        catch (Exception exr2)
                        {
                            // The failure is logged and counted, and the loop continues with the
                            // next vehicle.
                            Progress.WriteMessage(a.h.뮶믏() + exr2.Message);
                            chyby++;
                        }
                    }
                }
            }

            // The success figure is the total minus the failures, so vehicles whose plate needed
            // no change also count as successes. For example, with 40 vehicles and 3 failures it
            // reports 37 of 40.
            Progress.WriteMessage(a.h.뮶반() + (vehicles.Length - chyby) + a.h.밢믆() + vehicles.Length + a.h.뮶믿() + chyby + a.h.뮶밅());
            // All work has already run synchronously by the time this returns, on whichever thread
            // called Work.
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
