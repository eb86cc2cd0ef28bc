/*
 * A dialog that shows two date-time fields, from and to, and closes with OK or Cancel, leaving the
 * chosen values in the public fields for the caller to read.
 */
using System;
using System.Windows.Forms;
using lornerex.Libs.FastII;

namespace lornerex.Welmerio.WELMERIO
{
    public partial class frmPlanovaniRidicuInterval : Form
    {
        /// <summary>
        /// Public, so code that opens the form can read both values once it has closed.
        /// </summary>
        public lornerex.Libs.FastII.ctrlFastIIDatetime eCAS_OD;
        public lornerex.Libs.FastII.ctrlFastIIDatetime eCAS_DO;
        public frmPlanovaniRidicuInterval(lornerex.App.bbLng lng) {
            InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);
        }
        public frmPlanovaniRidicuInterval()
        {
            InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);
        }
        private void btOk_Click(object sender, EventArgs e)
        {
            // The caller checks this result to tell a confirmed interval from a cancelled one.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
