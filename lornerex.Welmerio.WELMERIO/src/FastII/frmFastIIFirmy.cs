/*
 * Hosts a FastIIDatagrid that lists, creates, edits and deletes bbFIRMA records. The grid raises
 * events for each operation, and each handler opens its own commander from info.Database, does one
 * call on bbFIRMA and disposes the commander. The info field, set by the constructor that takes
 * bbDBAppInfo, supplies the database, the user's ID_WEBGROUP and the edit permission.
 */
using System.ComponentModel;
using System.Windows.Forms;
using lornerex.DBII;
using lornerex.App;
using lornerex.Welmerio;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.FastII;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    public partial class frmFastIIFirmy : Form
    {
        public lornerex.Welmerio.Bussiness.bbDBAppInfo info;

        /// <summary>
        /// Returns null when no row is selected, and also when the selected object is not a
        /// bbFIRMA, since the as cast yields null.
        /// </summary>
        public lornerex.Welmerio.Objects.bbFIRMA Firma
        {
            get
            {
                if (this.grid.SelectedObject == null)
                {
                    return null;
                }
                return this.grid.SelectedObject as lornerex.Welmerio.Objects.bbFIRMA;
            }
        }

        public frmFastIIFirmy(lornerex.App.bbLng lng)
        {
            InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this, null);
        }

        public frmFastIIFirmy(bbDBAppInfo info)
        {
            this.info = info;
            InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this, null);

            // These grid settings and the permission-based ReadOnly flag are all assigned before
            // grid.Initialize runs.
            grid.StartMode = FastIIDatagrid.FormStartMode.Look;
            grid.State = FastIIDatagrid.FormWinState.Look;
            grid.ReadOnly = !bbPRAVA.PravoEditaceFirem(info);
            grid.Initialize();
        }

        /// <summary>
        /// Loads records through bbFIRMA.Load with the current user's ID_WEBGROUP.
        /// </summary>
        private void grid_OnLoadData(out object[] objects)
        {
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                objects = bbFIRMA.Load(commander, info.Uzivatel.ID_WEBGROUP);
            }
        }

        private void grid_OnCreateNewObject(out object obj)
        {
            // A new record gets the same ID_WEBGROUP that is passed to bbFIRMA.Load.
            bbFIRMA firma = new bbFIRMA();
            firma.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
            obj = firma;
        }

        private void grid_OnDeleteObject(object obj)
        {
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                (obj as bbFIRMA).Delete(commander);
            }
        }

        private void grid_OnInsertNewObject(object obj)
        {
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                (obj as bbFIRMA).Insert(commander);
            }
        }

        private void grid_OnUpdateObject(object obj)
        {
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                (obj as bbFIRMA).Update(commander);
            }
        }

        /// <summary>
        /// Grid actions are passed on to FRM_FastII.CommonAction together with info.
        /// </summary>
        private void grid_OnActionInvoked(object obj, string action, object data)
        {
            FRM_FastII.CommonAction(info, obj, action, data);
        }
    }
}
