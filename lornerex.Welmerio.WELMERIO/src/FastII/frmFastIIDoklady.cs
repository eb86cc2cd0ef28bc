/*
 * Shows bbDOKLAD records in FastIIDatagrid1, filtered by a date range, a driver and the form's
 * ID_KONTROLA, and lets the user create, edit, delete and print them. The three constructors that
 * take info each choose a start: the filter view, editing one record loaded by ID, or inserting a
 * new record seeded from defaults. After that the grid drives the work through the handlers wired
 * in InitializeComponent, and each database handler opens and disposes its own commander. Those
 * constructors call InitializeComponent before touching any control and call
 * FastIIDatagrid1.Initialize last, after State, StartMode and ReadOnly are set. UpdateStates keeps
 * the carrier reference visible only for the to-terminal pickup type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.FastII;
using lornerex.App;
using lornerex.DBII;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    public partial class frmFastIIDoklady : Form
    {
        public bbDBAppInfo info;
        /// <summary>
        /// Fixed for the form's lifetime: passed as a criterion to every load and stamped onto each
        /// new record.
        /// </summary>
        long ID_KONTROLA = 0;

        public static bbVersionText v00 = new bbVersionText("v00.2017-06-26", "Initial version.");




        /// <summary>
        /// Only builds and localizes the form; info, the filter criteria and grid initialization
        /// are not set here.
        /// </summary>
        public frmFastIIDoklady(bbLng lng)
        {
            //
            //  veškerý kód Form Designeru
            //
            InitializeComponent();

            //
            //  lokalizace
            bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);
        }




        public frmFastIIDoklady(bbDBAppInfo info, DateTime CAS_OD, DateTime CAS_DO, long ID_KONTROLA, long ID_RIDICI, bool disableDriverChange)
        {
            this.info = info;
            this.ID_KONTROLA = ID_KONTROLA;

            //
            //  veškerý kód Form Designeru
            //
            InitializeComponent();

            //
            //  lokalizace
            bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);

            //
            //  naplnění kriterií
            if (CAS_OD > new DateTime(1990, 01, 01))
            {
                // Caller dates are used only when CAS_OD is later than 1 Jan 1990, the date the
                // grid columns treat as empty; otherwise CAS_DO is ignored as well.
                ctrl_CAS_OD.SetControlValue(CAS_OD, null, null);
                ctrl_CAS_DO.SetControlValue(CAS_DO, null, null);
            }
            else
            {
                // Default window runs from three months back to tomorrow, e.g. opened on 10 May it
                // filters 10 Feb to 11 May.
                ctrl_CAS_OD.SetControlValue(DateTime.Now.AddMonths(-3), null, null);
                ctrl_CAS_DO.SetControlValue(DateTime.Now.AddDays(1), null, null);
            }
            // The driver filter is preset only for a positive ID; the driver is loaded to supply
            // its caption, and if none is found the filter stays at key 0.
            if(ID_RIDICI>0)
            {
                using (bbDBCommander cmd = info.Database.CreateCommander())
                {
                    bbRIDIC ridic = bbRIDIC.LoadByID(cmd, ID_RIDICI);
                    if (ridic != null)
                    {
                        ctrl_ID_RIDICI.SetControlValue(ridic.ID_RIDICI, ridic.STR_RIDIC, ridic);
                    }
                }
            }

            //
            //  formulář startuje vždy v panelu filtru
            //      pokud není aktivní, tak tlačítka v panelu filtru nie je možní používat
            FastIIDatagrid1.State = FastIIDatagrid.FormWinState.Look;
            //
            //  nastavení možnosti změny řidiče
            ctrl_ID_WEBGROUP.ReadOnly = disableDriverChange;
            // The lock covers both the filter's driver and the edit panel's ctrl_ID_WEBGROUP,
            // which is bound to ID_RIDICI.
            ctrl_ID_RIDICI.ReadOnly = disableDriverChange;
            //
            //  nastavení možnosti editace záznamů
            FastIIDatagrid1.ReadOnly = !bbPRAVA.PravoEditaceDokladu(info);
            //
            //  inicializace
            FastIIDatagrid1.Initialize();
        }




        public bbDOKLAD Doklad
        {
            get
            {
                // Null when nothing is selected or when the selection is not a bbDOKLAD.
                if (FastIIDatagrid1.SelectedObject == null) return null;
                return FastIIDatagrid1.SelectedObject as bbDOKLAD;
            }
        }




        /// <summary>
        /// Opens straight into editing one record; filter dates still get defaults because the
        /// filter panel keeps showing criteria.
        /// </summary>
        public frmFastIIDoklady(bbDBAppInfo info, long ID_DOKLAD, long ID_KONTROLA, bool disableDriverChange)
        {
            this.info = info;
            this.ID_KONTROLA = ID_KONTROLA;

            //
            //  veškerý kód Form Designeru
            //
            InitializeComponent();

            //
            //  lokalizace
            bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);

            //
            //  naplnění kriterií
            ctrl_CAS_OD.SetControlValue(DateTime.Now.AddMonths(-3), null, null);
            ctrl_CAS_DO.SetControlValue(DateTime.Now.AddDays(1), null, null);

            //
            //  naplnění dokladu
            using(bbDBCommander cmd = info.Database.CreateCommander())
            {
                FastIIDatagrid1.SelectedObject = bbDOKLAD.LoadByID(cmd, ID_DOKLAD);
            }

            //
            //  formulář se startuje do panelu editace
            //      tlačítka v panelu editace jsou zapnuta a fungují
            //      stále ale existuje panel filtru a zobrazuje kriteria z posledního filtru
            FastIIDatagrid1.StartMode = FastIIDatagrid.FormStartMode.UpdateRecord;
            // SelectedObject is assigned before this state so the edit panel has the loaded record
            // when Initialize runs.
            FastIIDatagrid1.State = FastIIDatagrid.FormWinState.Update;
            //
            //  nastavení možnosti změny řidiče
            ctrl_ID_WEBGROUP.ReadOnly = disableDriverChange;
            ctrl_ID_RIDICI.ReadOnly = disableDriverChange;
            //
            //  nastavení možnosti editace záznamů
            FastIIDatagrid1.ReadOnly = !bbPRAVA.PravoEditaceDokladu(info);
            //
            //  inicializace
            FastIIDatagrid1.Initialize();
        }




        public frmFastIIDoklady(bbDBAppInfo info, bbDOKLAD defaultValues, bool disableDriverChange)
        {
            this.info = info;
            // Taken from the defaults so OnCreateNewObject stamps it onto the new record.
            this.ID_KONTROLA = defaultValues.ID_KONTROLA;

            //
            //  veškerý kód Form Designeru
            //
            InitializeComponent();

            //
            //  lokalizace
            bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);

            //
            //  naplnění kriterií
            ctrl_CAS_OD.SetControlValue(DateTime.Now.AddMonths(-3), null, null);
            ctrl_CAS_DO.SetControlValue(DateTime.Now.AddDays(1), null, null);

            //
            //  inicializace nového dokladu
            FastIIDatagrid1.StartMode = FastIIDatagrid.FormStartMode.InsertRecord;
            FastIIDatagrid1.State = FastIIDatagrid.FormWinState.Insert;
            object newDoc;
            // Builds the record exactly as the grid would for a new row, so it picks up the filter
            // dates set just above.
            OnCreateNewObject(out newDoc);
            FastIIDatagrid1.SelectedObject = newDoc;
            //
            //  naplnění dokladu
            Doklad.ID_KONTROLA = defaultValues.ID_KONTROLA;
            // Overrides the user's group that OnCreateNewObject assigned.
            Doklad.ID_WEBGROUP = defaultValues.ID_WEBGROUP;

            //
            //  nastavení možnosti změny řidiče
            ctrl_ID_WEBGROUP.ReadOnly = disableDriverChange;
            ctrl_ID_RIDICI.ReadOnly = disableDriverChange;
            //
            FastIIDatagrid1.EditPanel.UpdateValues(defaultValues);
            UpdateStates();
            //
            //  nastavení možnosti editace záznamů
            FastIIDatagrid1.ReadOnly = !bbPRAVA.PravoEditaceDokladu(info);
            //
            //  inicializace
            FastIIDatagrid1.Initialize();
        }




        #region Databaze

        private void OnLoadData(out object[] objs)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // ctrl_ID_RIDICI.Key starts as 0L, so an unchosen driver is passed as 0; the row
                // cap MaxRowCout is 1000 from the designer.
                objs = bbDOKLAD.Load
                (
                    cmd,
                    info,
                    ctrl_CAS_OD.Value,
                    ctrl_CAS_DO.Value,
                    Convert.ToInt64(ctrl_ID_RIDICI.Key),
                    "",
                    ID_KONTROLA,
                    FastIIDatagrid1.MaxRowCout
                );
            }
        }


        private void OnInsertNewObject(object obj)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // Inserts and updates both use MarkDatChange mode.
                cmd.Insert(obj, bbDBUpdateMode.MarkDatChange);
            }
        }


        private void OnCreateNewObject(out object obj)
        {
            bbDOKLAD doc = new bbDOKLAD();
            doc.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
            doc.ID_UZIVATEL = info.Uzivatel.ID_UZIVATEL;
            doc.ID_KONTROLA = this.ID_KONTROLA;
            doc.CAS_OD = ctrl_CAS_OD.Value;
            doc.CAS_DO = ctrl_CAS_DO.Value;
            // Only when the driver is locked is the preset filter driver copied in, since the user
            // cannot pick one in the edit panel then.
            if (ctrl_ID_RIDICI.ReadOnly)
            {
                doc.ID_RIDICI = ctrl_ID_RIDICI.ValueLong;
                doc.STR_RIDIC = ctrl_ID_RIDICI.Text;
            }

            obj = doc;
        }


        private void OnDeleteObject(object obj)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // Cascading delete, so dependent rows go with the record.
                cmd.DeleteCascade(obj);
            }
        }


        private void OnUpdateObject(object obj)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                cmd.Update(obj, true, bbDBUpdateMode.MarkDatChange);
            }
        }

        #endregion


        private void OnActionInvoked(object sender, string action, object obj)
        {
            // Actions are handled by the shared FRM_FastII.CommonAction with this form's info.
            FRM_FastII.CommonAction(info, sender, action, obj);
        }


        private void OnPrintObject(object obj)
        {
            using (lornerex.Libs.Report.frmbbReportPreview frm = new lornerex.Libs.Report.frmbbReportPreview(new lornerex.Welmerio.Reports.r100Doklad(info, obj as bbDOKLAD), bbStorage.TemporaryCSVFile))
            {
                frm.ShowDialog(this);
            }

            // Reloads the grid after the modal preview closes.
            FastIIDatagrid1.RefreshData(false);
        }


        private void FastIIDatagrid1_ControlsUpdated(object sender, EventArgs e)
        {
            UpdateStates();
        }

        public void UpdateStates()
        {
            // A null combo value counts as TypSvozUzivatel, which keeps the carrier field hidden.
            string typ = ctrl_TYPSVOZ.Value as string;
            if (typ == null) typ = lornerex.Welmerio.ENUM.BBENUM_DOKLAD.TypSvozUzivatel;

            // Visible only when the type equals TypSvozDoTerminalu; re-run from ControlsUpdated
            // and from each TYPSVOZ change.
            ctrl_ID_BC_DOPRAVCE.Visible = typ == lornerex.Welmerio.ENUM.BBENUM_DOKLAD.TypSvozDoTerminalu;
        }

        private void ctrl_TYPSVOZ_OnValueChanged(object sender, object value)
        {
            UpdateStates();
        }
    }
}
