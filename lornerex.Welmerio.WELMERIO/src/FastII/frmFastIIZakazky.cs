/*
 * Shows orders (bbZAKAZKY) in a FastII data grid, filtered by two reference keys and a date range.
 * The grid calls this form's handlers to load, create, insert, update and cascade-delete orders,
 * and each handler opens and disposes its own database commander. Selecting an order loads its
 * detail records (bbZAKAZKY_DATA) into the second list, ftlZakazkaData. Form actions can add, edit
 * or delete those detail records, and each change ends with a grid refresh. The constructors that
 * take info pick browse, update-one-order or insert-new-order mode, then set the read-only flag
 * before calling Initialize.
 */
using lornerex.App;
using lornerex.Libs;
using lornerex.Libs.FastII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    public partial class frmFastIIZakazky : Form
    {
        /// <summary>
        /// Returns the grid's selected object cast to an order, so it is null both when nothing is
        /// selected and when the selection is not a bbZAKAZKY.
        /// </summary>
        public bbZAKAZKY Zakazka
        {
            get
            {
                if (fastIIDatagrid1.SelectedObject == null) { return null; }
                return fastIIDatagrid1.SelectedObject as bbZAKAZKY;
            }
        }

        /// <summary>
        /// Every data handler reads this context, but only the constructors taking a bbDBAppInfo
        /// assign it; the bbLng constructor leaves it null.
        /// </summary>
        public bbDBAppInfo info;

        /// <summary>
        /// Localizes with bbApp.Lng rather than its lng argument, and sets no filter dates, grid
        /// state or Initialize call.
        /// </summary>
        public frmFastIIZakazky(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        public frmFastIIZakazky(bbDBAppInfo info)
        {
            this.info = info;
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            // The default filter runs from three months back to tomorrow; opened on 15 May, it
            // covers 15 February to 16 May, so orders from later today still match.
            ctrlFastIIDatetimeCasOd.SetControlValue(DateTime.Now.AddMonths(-3), null, null);
            ctrlFastIIDatetimeCasDo.SetControlValue(DateTime.Now.AddDays(1), null, null);
            fastIIDatagrid1.State = FastIIDatagrid.FormWinState.Look;
            // Users without the order-edit right get a read-only grid.
            fastIIDatagrid1.ReadOnly = !bbPRAVA.PravoEditaceZakazek(info);
            fastIIDatagrid1.Initialize();
        }

        /// <summary>
        /// Opens one order, loaded by its ID, straight in update mode; unlike the other info
        /// constructors, this one does not call Localize.
        /// </summary>
        public frmFastIIZakazky(bbDBAppInfo info, long ID_ZAKAZKY)
        {
            this.info = info;
            InitializeComponent();
            ctrlFastIIDatetimeCasOd.SetControlValue(DateTime.Now.AddMonths(-3), null, null);
            ctrlFastIIDatetimeCasDo.SetControlValue(DateTime.Now.AddDays(1), null, null);
            using (var c = info.Database.CreateCommander())
            {
                fastIIDatagrid1.SelectedObject = bbZAKAZKY.LoadByID(c, ID_ZAKAZKY);
            }
            fastIIDatagrid1.StartMode = FastIIDatagrid.FormStartMode.UpdateRecord;
            fastIIDatagrid1.State = FastIIDatagrid.FormWinState.Update;
            fastIIDatagrid1.ReadOnly = !bbPRAVA.PravoEditaceZakazek(info);
            fastIIDatagrid1.Initialize();

        }

        public frmFastIIZakazky(bbDBAppInfo info, bbZAKAZKY defaultValues)
        {
            this.info = info;
            InitializeComponent();
            ctrlFastIIDatetimeCasOd.SetControlValue(DateTime.Now.AddMonths(-3), null, null);
            ctrlFastIIDatetimeCasDo.SetControlValue(DateTime.Now.AddDays(1), null, null);
            fastIIDatagrid1.StartMode = FastIIDatagrid.FormStartMode.InsertRecord;
            fastIIDatagrid1.State = FastIIDatagrid.FormWinState.Insert;
            object o;
            // Uses the same create handler the grid uses, so the new order already carries the
            // user's ID_WEBGROUP before defaultValues are applied through the edit panel.
            fastIIDatagrid1_OnCreateNewObject(out o);
            fastIIDatagrid1.SelectedObject = o;
            fastIIDatagrid1.EditPanel.UpdateValues(defaultValues);
            fastIIDatagrid1.ReadOnly = !bbPRAVA.PravoEditaceZakazek(info);
            fastIIDatagrid1.Initialize();
        }

        private void fastIIDatagrid1_OnLoadData(out object[] list)
        {
            using (var c = info.Database.CreateCommander())
            {
                var data = bbZAKAZKY.Load(c, ctrlFastIIReferenceZadavatelKey.ValueLong, ctrlFastIIReferenceZpracovatelKey.ValueLong,
                    ctrlFastIIDatetimeCasOd.Value, ctrlFastIIDatetimeCasDo.Value);
                list = data;
            }

        }

        private void fastIIDatagrid1_OnInsertNewObject(object data)
        {
            using (var c = info.Database.CreateCommander())
            {
                c.Insert(data);
            }
        }

        /// <summary>
        /// Each new order is assigned to the current user's web group.
        /// </summary>
        private void fastIIDatagrid1_OnCreateNewObject(out object data)
        {
            var order = new bbZAKAZKY()
            {
                ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP,
            };
            data = order;
        }

        private void fastIIDatagrid1_OnDeleteObject(object data)
        {
            using (var c = info.Database.CreateCommander())
            {
                // Orders are removed with DeleteCascade, not a plain delete.
                c.DeleteCascade(data);
            }
        }

        private void fastIIDatagrid1_OnUpdateObject(object data)
        {
            using (var c = info.Database.CreateCommander())
            {
                c.Update(data);
            }
        }

        private void fastIIDatagrid1_OnActionInvoked(object sender, string ID, object data)
        {
            FRM_FastII.CommonAction(info, sender, ID, data);
        }

        /// <summary>
        /// Every action works on the order selected in the grid; with no row or a non-order row,
        /// the method returns without doing anything.
        /// </summary>
        private void fastIIDatagrid1_OnFormActionInvoked(object sender, string ID, object data)
        {
            var row = fastIIDatagrid1.Tree.SelectedRow;
            if (row == null) { return; }
            var z = row.DataObject as bbZAKAZKY;
            if (z == null) { return; }
            if (ID == FastIIActionSchema.InsertZakazkaData)
            {
                var d = new bbZAKAZKY_DATA();
                d.ID_ZAKAZKY = z.ID_ZAKAZKY;
                // A new detail record is planned at the order's CAS_OD, and its CAS_SKUT starts at
                // DateTime.MinValue.
                d.CAS_PLAN = z.CAS_OD;
                d.CAS_SKUT = DateTime.MinValue;
                FRM.InsertZakazkaData(info, d, this);
                fastIIDatagrid1.RefreshData(false);
            }
            if (ID == FastIIActionSchema.EditZakazkaData)
            {
                // Editing and deleting also need a selected detail row; without one the method
                // returns before any refresh.
                var d = ftlZakazkaData.SelectedRow?.DataObject as bbZAKAZKY_DATA;
                if (d == null) { return; }
                FRM.EditZakazkaData(info, z.ID_ZAKAZKY, d.ID_ZAKAZKY_DATA, this);
                fastIIDatagrid1.RefreshData(false);
            }
            if (ID == FastIIActionSchema.DeleteZakazkaData)
            {
                var d = ftlZakazkaData.SelectedRow?.DataObject as bbZAKAZKY_DATA;
                if (d == null) { return; }
                using (var c = info.Database.CreateCommander())
                {
                    c.DeleteCascade(d);
                }
                fastIIDatagrid1.RefreshData(false);
            }
        }

        /// <summary>
        /// Called when the grid selection changes. Passing null to FromObjects and then calling
        /// PrepareRows empties the detail list, so records from the previously selected order are
        /// not left on screen.
        /// </summary>
        private void Tree_OnSelectedItemChanged()
        {
            var z = fastIIDatagrid1.Tree.SelectedRow?.DataObject as bbZAKAZKY;
            if (z == null) 
            {
                ftlZakazkaData.FromObjects(null);
                ftlZakazkaData.PrepareRows();
                return; 
            }
            using (var c = info.Database.CreateCommander())
            {
                var data = bbZAKAZKY_DATA.Load(c, z.ID_ZAKAZKY);
                ftlZakazkaData.FromObjects(data);
                ftlZakazkaData.PrepareRows();
            }
        }

        private void ctrlFastIIPanelZakazkaData_OnSetControlValue(object sender, object value, object data)
        {
            // Setting the detail panel's value reloads the details of the order currently selected
            // in the grid.
            Tree_OnSelectedItemChanged();
        }

        private void fastIIDatagrid1_OnPrintList(object[] list)
        {
            // Builds the list report from the objects the grid passes in and shows it modally,
            // using a temporary CSV file; the preview window is disposed once it closes.
            var vykaz = new r205ZakazkaList(info, list);
            using (var f = new frmbbReportPreview(vykaz, bbStorage.TemporaryCSVFile))
            {
                f.ShowDialog(this);
            }
        }

    }
}
