/*
 * Shows vehicle (bbVOZIDLO) records in a grid and gives the grid its database callbacks, which the
 * designer code attaches to the grid's events. Each callback opens its own commander from
 * info.Database and disposes of it when done. Loading goes through LoadFiltered, using the user's
 * web group, the grid's row limit and the three filter text boxes. Any change in the filter panel
 * triggers a reload. The second constructor sets the grid's start mode and state before it calls
 * Initialize, and callers read the chosen record back through Vozidlo.
 */
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    public partial class frmFastIIVozidlaLarge : Form
    {
        public bbDBAppInfo info;

        public frmFastIIVozidlaLarge(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }

        /// <summary>
        /// A nonzero ID_VOZIDLA loads that vehicle and opens it for update; otherwise
        /// SelectOrNewMode picks SelectOrInsert or Look, and both of those start in Look state.
        /// </summary>
        public frmFastIIVozidlaLarge(bbDBAppInfo info, bool SelectOrNewMode, long ID_VOZIDLA)
        {
            // info is assigned first because the commander below and every later callback read it.
            this.info = info;

            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

            if (ID_VOZIDLA != 0)
            {
                using (var cmd = info.Database.CreateCommander())
                {
                    gridFastII.SelectedObject = bbVOZIDLO.LoadByID(cmd, ID_VOZIDLA);
                }

                gridFastII.StartMode = FastIIDatagrid.FormStartMode.UpdateRecord;
                gridFastII.State = FastIIDatagrid.FormWinState.Update;
            }
            else
            {
                if (SelectOrNewMode)
                {
                    gridFastII.StartMode = FastIIDatagrid.FormStartMode.SelectOrInsert;
                }
                else
                {
                    gridFastII.StartMode = FastIIDatagrid.FormStartMode.Look;
                }

                gridFastII.State = FastIIDatagrid.FormWinState.Look;
            }

            // Runs last so the grid starts with the mode, state and selection set above.
            gridFastII.Initialize();
        }

        private void frmFastIIVozidlaLarge_LoadData(out object[] _collectionBO)
        {
            using (var cmd = info.Database.CreateCommander())
            {
                _collectionBO = bbVOZIDLO.LoadFiltered(cmd, info.Uzivatel.ID_WEBGROUP, gridFastII.MaxRowCout, ctrlFastIIText0SELC.Value, ctrlFastIIText1SELP.Value, ctrlFastIIText3SELN.Value);
            }
        }

        private void frmFastIIVozidlaLarge_OnClickRowColumn(FastTreeListHeaderColumn column)
        {
            // Only a click in the VISIBLE_BOOL column acts: the selected object's current
            // VISIBLE_BOOL value is passed to SetVisibility, then the grid refreshes.
            if (column.DataConnection.PropertyName == bbVOZIDLO.Fields.VISIBLE_BOOL)
            {
                bbVOZIDLO bo = gridFastII.SelectedObject as bbVOZIDLO;

                if (bo == null)
                {
                    return;
                }

                using (var cmd = info.Database.CreateCommander())
                {
                    if (bo.VISIBLE_BOOL)
                    {
                        bo.SetVisibility(cmd, true);
                    }
                    else
                    {
                        bo.SetVisibility(cmd, false);
                    }
                }

                gridFastII.RefreshData(false);
            }
        }

        private void frmFastIIVozidlaLarge_InsertNewObject(object bo)
        {
            using (var cmd = info.Database.CreateCommander())
            {
                (bo as bbVOZIDLO).Insert(cmd, info.Skupina.ID_SKUPINA);
            }
        }

        private void frmFastIIVozidlaLarge_CreateNewObject(out object bo)
        {
            bbVOZIDLO _BO = new bbVOZIDLO();
            // The new object carries the current user's ID_WEBGROUP, the same group LoadData
            // filters by.
            _BO.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
            bo = _BO;
        }

        private void frmFastIIVozidlaLarge_DeleteObject(object bo)
        {
            using (var cmd = info.Database.CreateCommander())
            {
                (bo as bbVOZIDLO).Delete(cmd);
            }
        }

        private void frmFastIIVozidlaLarge_UpdateObject(object bo)
        {
            using (var cmd = info.Database.CreateCommander())
            {
                (bo as bbVOZIDLO).Update(cmd);
            }
        }

        private void frmFastIIVozidlaLarge_OnActionInvoked(object Control, string ActionName, object ActionParam)
        {
            // Every named action goes to the shared FRM_FastII.CommonAction together with info.
            FRM_FastII.CommonAction(info, Control, ActionName, ActionParam);
        }

        /// <summary>
        /// Null when nothing is selected or the selection is not a bbVOZIDLO.
        /// </summary>
        public bbVOZIDLO Vozidlo { get { return this.gridFastII.SelectedObject == null ? null : this.gridFastII.SelectedObject as bbVOZIDLO; } }

        private void frmFastIIVozidlaLarge_OnValueChanged(object Control, object value)
        {
            // Fires for any filter control, so editing any of the three filters reloads through
            // LoadData.
            this.gridFastII.RefreshData(false);
        }

    }
}
