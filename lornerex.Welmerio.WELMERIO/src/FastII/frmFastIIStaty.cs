/*
 * Shows bbSTAT records in a read-only grid and exposes the selected row through Stat. The
 * constructor taking info stores it, sets the grid to Look mode and then calls Initialize. When
 * the grid raises OnLoadData, rows come from that database, with the query chosen by the filter
 * checkbox.
 */
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    public partial class frmFastIIStaty : Form
    {
        /// <summary>
        /// Stays null when the other constructor is used.
        /// </summary>
        public bbDBAppInfo info;

        public bbSTAT Stat
        {
            get
            {
                if (FastIIDatagrid1.SelectedObject == null)
                    return null;

                // Yields null as well when the selection is not a bbSTAT.
                return FastIIDatagrid1.SelectedObject as bbSTAT;
            }
        }

        public frmFastIIStaty(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }

        public frmFastIIStaty(bbDBAppInfo info)
        {
            this.info = info;

            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

            this.FastIIDatagrid1.StartMode = FastIIDatagrid.FormStartMode.Look;
            this.FastIIDatagrid1.State = FastIIDatagrid.FormWinState.Look;

            FastIIDatagrid1.Initialize();
        }

        private void FastIIDatagrid1_OnLoadData(out object[] data)
        {
            using (bbDBCommander dbct = info.Database.CreateCommander())
            {
                // Checked picks the bbSTAT_Val query; unchecked picks bbSTAT.
                if (ctrlFastIIBool1.Value) data = bbSTAT.Load(dbct, bbQuery.bbSTAT_Val);
                else data = bbSTAT.Load(dbct, bbQuery.bbSTAT);
            }
        }
    }
}
