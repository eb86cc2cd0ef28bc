using System.Windows.Forms;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Dialogs a report opens for a clicked item (r007).
    /// </summary>
    internal static class ReportDialogs
    {
        /// <summary>
        /// Lets the user pick a driver; the chosen driver's id is kept in the user's report
        /// parameter name. Cancel leaves the parameter as it was.
        /// </summary>
        public static void XRidic(bbDBAppInfo info, string name)
        {
            using frmREPSelect frm = new frmREPSelect(info, null, milaBexReportParams.ReportParamType.Ridic);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                REPParams.SetParam(name, frm.id_driver.ToString());
            }
        }
    }
}
