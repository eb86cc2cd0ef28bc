/*
 * Code behind a form that lists, filters, creates, edits, deletes and prints bbRIDIC records
 * through the designer-built FastIIDatagrid. The grid raises events and the handlers here answer
 * them. Each data handler opens its own commander from info.Database and disposes it before
 * returning. Only the three-argument constructor sets info, which every data handler reads. That
 * constructor sets the grid's start mode and state before calling Initialize.
 */
using lornerex.App;
using lornerex.Libs.FastII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using System;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    public partial class frmFastIIRidiciLarge : Form
    {
        public bbDBAppInfo info;

        /// <summary>
        /// Returns null both when nothing is selected and when the selection is not a bbRIDIC.
        /// </summary>
        public bbRIDIC Ridic
        {
            get
            {
                if (FastIIDatagrid.SelectedObject == null)
                {
                    return null;
                }
                return FastIIDatagrid.SelectedObject as bbRIDIC;
            }
        }

        #region .ctor

        /// <summary>
        /// Lays out and localizes the form with bbApp.Lng; info stays null and Initialize is not
        /// called here.
        /// </summary>
        public frmFastIIRidiciLarge(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        public frmFastIIRidiciLarge(bbDBAppInfo info, bool SelectOrNewMode, long ID_RIDICI)
        {
            this.info = info;
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);

            //Nastaveni modu otevreni inputformu

            if (ID_RIDICI != 0)
            {
                using (var cmd = info.Database.CreateCommander())
                {
                    FastIIDatagrid.SelectedObject = bbRIDIC.LoadByID(cmd, ID_RIDICI);
                }
                FastIIDatagrid.StartMode = FastIIDatagrid.FormStartMode.UpdateRecord;
                FastIIDatagrid.State = FastIIDatagrid.FormWinState.Update;
            }
            else
            {
                if (SelectOrNewMode)
                {
                    FastIIDatagrid.StartMode = FastIIDatagrid.FormStartMode.SelectOrInsert;
                }
                else
                {
                    FastIIDatagrid.StartMode = FastIIDatagrid.FormStartMode.Look;
                }
                FastIIDatagrid.State = FastIIDatagrid.FormWinState.Look;
            }
            // Runs last so the grid starts with the mode, state and selection set above.
            FastIIDatagrid.Initialize();
        }

        #endregion

        #region N-Tier Events

        private void FastIIDatagrid_OnLoadData(out object[] Collection)
        {
            using (var cmd = info.Database.CreateCommander())
            {
                // Filters by the user's web group and caps rows at MaxRowCout (1000 from the
                // designer). Filter values go in the order Property05, Property03, Property08,
                // Property04, not the controls' tab order.
                Collection = bbRIDIC.LoadFiltered(cmd, info.Uzivatel.ID_WEBGROUP, FastIIDatagrid.MaxRowCout, ctrlFastIIText1.Value, ctrlFastIIText3.Value, ctrlFastIIText2.Value, ctrlFastIIDatetime2.Value);
            }
        }

        private void FastIIDatagrid_OnCreateNewObject(out object NewObject)
        {
            bbRIDIC ridic = new bbRIDIC();
            // Uses the same web group that the list is loaded with.
            ridic.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
            NewObject = ridic;
        }
        
        private void FastIIDatagrid_OnDeleteObject(object objToDelete)
        {
            var ridic = objToDelete as bbRIDIC;
            // Null or non-bbRIDIC input is ignored; the log entry is written only after Delete
            // returns.
            if (ridic == null) return;
            using (var cmd = info.Database.CreateCommander())
            {
                ridic.Delete(cmd);                
            }
            bbLOG.Write(info, bbLOG.K_OdstraneniRidice, ridic.STR_RIDIC);
        }

        private void FastIIDatagrid_OnInsertNewObject(object objToInsert)
        {
            using (var cmd = info.Database.CreateCommander())
            {
                ((bbRIDIC)objToInsert).Insert(cmd, info.Uzivatel.ID_SKUPINA);
            }
        }

        private void FastIIDatagrid_OnUpdateObject(object objToUpdate)
        {
            using (var cmd = info.Database.CreateCommander())
            {
                ((bbRIDIC)objToUpdate).Update(cmd);
            }
        }

        private void FastIIDatagrid_OnActionInvoked(object sender, string ActionID, object o)
        {
            FRM_FastII.CommonAction(info, sender, ActionID, o);
        }

        #endregion
        
        #region Tisk

        private void FastIIDatagrid_OnPrintList(object[] Collection)
        {
            // The preview is modal and disposed once closed.
            using (var frm = new frmbbReportPreview(new r201DriverList(info, Collection), bbStorage.TemporaryCSVFile))
            {
                frm.ShowDialog(this);
            }
        }

        private void FastIIDatagrid_OnPrintObject(object objToPrint)
        {
            using (var frm = new frmbbReportPreview(new r200Driver(info, objToPrint as bbRIDIC), bbStorage.TemporaryCSVFile))
            {
                frm.ShowDialog(this);
            }
        }

        #endregion


        private void FastIICollapsePanel_Enter(object sender, EventArgs e)
        {
            // Wired to ctrlFastIIText6's Enter; a false result moves focus on to ctrlFastIIText7.
            if (!frmFastIIRidici.IdentWarning())
            {
                ctrlFastIIText7.Focus();
            }
        }

        
    }
}
