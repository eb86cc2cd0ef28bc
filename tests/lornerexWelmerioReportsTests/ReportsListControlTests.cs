using System.Runtime.Serialization;
using System.Windows.Forms;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.UI.WinForms.Reports;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioReportsTests
{
    // lornerex.Welmerio.UI.WinForms' reports list control: for its work group it shows a caption per group and a
    // button per report its configuration string names.
    public class ReportsListControlTests
    {
        [Fact]
        public void Control_ShowsGroupCaptionsAndOneButtonPerConfiguredReport()
        {
            milaBexReportInfo first = milaBexReportsManager.Reports[0];
            string workGroup = first.WorkGroups[0];
            milaBexReportGroups groups = milaBexReportsManager.GetGroupedReports(null, workGroup, true, string.Empty);
            int reports = 0;
            foreach (milaBexReportGroup g in groups.Groups)
                reports += g.Reports.Count;

            // The list is built only once it has the database's application info; no connection is opened.
            var info = (bbDBAppInfo)FormatterServices.GetUninitializedObject(typeof(bbDBAppInfo));
            using (var form = new Form())
            {
                var list = new ctrlReportsList { ReportsGroupName = workGroup, AutoSaveConfig = false, ConfigString = first.ReportID };
                form.Controls.Add(list);
                list.Initialize(info);
                Control panel = list.Controls.Find("pnl001", true)[0];
                Assert.Equal(2, panel.Controls.Count);

                string all = string.Empty;
                foreach (milaBexReportGroup g in groups.Groups)
                    foreach (milaBexReportInfo r in g.Reports)
                        all += r.ReportID + ";";
                list.ConfigString = all;
                list.UpdateReports();
                Assert.Equal(groups.Groups.Count + reports, panel.Controls.Count);
            }
        }
    }
}
