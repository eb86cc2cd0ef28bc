/*
 * Shows a read-only grid of bbNORMA records for one AetrNormaGroup. The grid gets its rows through
 * FastIIDatagrid1_OnLoadData, which is wired up in the designer, and the Norma property returns
 * the selected row.
 */
using lornerex.App;
using lornerex.Libs.FastII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System.Windows.Forms;
namespace lornerex.Welmerio.WELMERIO.FastII
{
    public partial class frmFastIINormy : Form
    {
        public bbDBAppInfo info;
        private AetrNormaGroup normaGroup;

        public bbNORMA Norma
        {
            get
            {
                // Returns null when nothing is selected or when the selection is not a bbNORMA.
                if (fastIIDatagrid1.SelectedObject == null) return null;
                else return fastIIDatagrid1.SelectedObject as bbNORMA;
            }
        }

        public frmFastIINormy(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }
        public frmFastIINormy(
            bbDBAppInfo info,
            AetrNormaGroup group)
        {
            this.info = info;
            // The load handler reads normaGroup, so it is stored before the grid is initialized.
            // The single-argument constructor never sets it and does not call Initialize.
            this.normaGroup = group;
            this.InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            this.fastIIDatagrid1.StartMode = FastIIDatagrid.FormStartMode.Look;
            this.fastIIDatagrid1.State = FastIIDatagrid.FormWinState.Look;
            this.fastIIDatagrid1.Initialize();
        }

        void FastIIDatagrid1_OnLoadData(out object[] items)
        {
            items = Objects.bbNORMA.Load(true, this.normaGroup);
        }
    }
}
