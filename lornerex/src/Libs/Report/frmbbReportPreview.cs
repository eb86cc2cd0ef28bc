/*
 * Exposes two runtime-only settings of the report preview form, hidden from designer
 * serialization.
 */
namespace lornerex.Libs.Report
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class frmbbReportPreview : Form
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Multiprint
        {
            get
            {
                return this.multiprint;
            }
            set
            {
                // Multiprint also decides, in printDocument_EndPrint, whether a finished print
                // sets DialogResult to OK.
                this.multiprint = value;
                // The toolbar is refreshed on every assignment.
                this.UpdateToolbar();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FitFirstPage
        {
            get
            {
                return this.fitFirstPage;
            }
            set
            {
                this.fitFirstPage = value;
            }
        }
    }
}
