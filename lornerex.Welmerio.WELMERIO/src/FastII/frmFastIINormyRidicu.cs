/*
 * Lists bbNORMY_RIDICU rows for one bbRIDIC record and one ID_KONTROLA within a time interval
 * taken from two date controls. The constructor loads the bbRIDIC record into the reference
 * control and sets both dates before initializing the grid. The grid then loads rows through
 * FastIIDatagrid1_OnLoadData, which reads those three controls each time it runs. The toolbar
 * buttons edit a row through frmNormyRidicuEdit, delete it directly, or insert a new one, and then
 * reload the grid.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.FastII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    public partial class frmFastIINormyRidicu : Form
    {
        public bbDBAppInfo info;
        /// <summary>
        /// Set only by the five-argument constructor. It is passed to both the load query and the
        /// edit dialog, and stays 0 when the form is built from a bbLng.
        /// </summary>
        long ID_KONTROLA;

        public bbNORMA Norma
        {
            get
            {
                if (fastIIDatagrid1.SelectedObject == null) return null;
                else return fastIIDatagrid1.SelectedObject as bbNORMA;
            }
        }

        public frmFastIINormyRidicu(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }
        public frmFastIINormyRidicu(
            bbDBAppInfo info,
            long ID_RIDICI,
            long ID_KONTROLA,
            DateTime CAS_OD,
            DateTime CAS_DO)
        {
            this.info = info;
            this.ID_KONTROLA = ID_KONTROLA;
            this.InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            // The commander is disposed right after the lookup. Only the values copied into the
            // reference control remain, and its ValueLong later drives loading, editing and
            // inserting.
            using (var cmd = info.Database.CreateCommander())
            {
                bbRIDIC master = bbRIDIC.LoadByID(cmd, ID_RIDICI);
                ctrlFastIIReference1.UpdateValues(master);
            }

            // Set before Initialize so that the first load uses the caller's interval rather than
            // the designer's default dates.
            ctrlFastIIDatetime1.Value = CAS_OD;
            ctrlFastIIDatetime2.Value = CAS_DO;

            this.fastIIDatagrid1.StartMode = FastIIDatagrid.FormStartMode.Look;
            this.fastIIDatagrid1.State = FastIIDatagrid.FormWinState.Look;
            this.fastIIDatagrid1.Initialize();
        }

        void FastIIDatagrid1_OnLoadData(out object[] items)
        {
            // A new commander is opened for each load. The filter values are read at call time, so
            // any RefreshData requeries with the current control contents.
            using (var cmd = info.Database.CreateCommander())
                items = bbNORMY_RIDICU.LoadInterval(
                    cmd,
                    ctrlFastIIDatetime1.Value,
                    ctrlFastIIDatetime2.Value,
                    ctrlFastIIReference1.ValueLong,
                    ID_KONTROLA);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            bbNORMY_RIDICU row = fastIIDatagrid1.SelectedObject as bbNORMY_RIDICU;
            // Does nothing when no row is selected or when the selection is another type.
            if (row == null) return;
            // The dialog gets the bbRIDIC id as a one-element array, the row's CAS with
            // DateTime.MinValue as the second time, and its SKUPINA. The grid reloads only on OK.
            using (frmNormyRidicuEdit f = new frmNormyRidicuEdit(
                info,
                new long[] { ctrlFastIIReference1.ValueLong },
                ID_KONTROLA,
                row.CAS, DateTime.MinValue,
                row.SKUPINA,
                false))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                    fastIIDatagrid1.RefreshData(false);
            }

        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            bbNORMY_RIDICU row = fastIIDatagrid1.SelectedObject as bbNORMY_RIDICU;
            if (row == null) return;
            // The row is deleted at once through a short-lived commander, without any dialog, and
            // then the grid reloads.
            using (var cmd = info.Database.CreateCommander())
                cmd.Delete(row);
            fastIIDatagrid1.RefreshData(false);
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            bbNORMY_RIDICU row = new bbNORMY_RIDICU();
            // The new row starts with CAS set to 1 January 2000 and CASOVE_PASMO set to the local
            // time zone id.
            row.CAS = new DateTime(2000, 1, 1);
            row.CASOVE_PASMO = TimeZoneInfo.Local.Id;
            row.ID_KONTROLA = ID_KONTROLA;
            row.ID_RIDICI = ctrlFastIIReference1.ValueLong;
            using (frmNormyRidicuEdit f = new frmNormyRidicuEdit(
                info,
                new long[] { ctrlFastIIReference1.ValueLong },
                ID_KONTROLA, row.CAS, DateTime.MinValue, row.SKUPINA, false))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // After OK, the interval start moves to AetrNormyRidice.MIN_TIME before
                    // reloading, so the refresh queries from that bound instead of the original
                    // CAS_OD.
                    ctrlFastIIDatetime1.Value = AetrNormyRidice.MIN_TIME;
                    fastIIDatagrid1.RefreshData(false);

                }

            }
        }
    }
}
