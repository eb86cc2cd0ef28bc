/*
 * Drives frmREPChoice as a user would. It builds the grouped reports of the first report's first
 * work group and opens the form with that report's ID as the configuration. It then checks which
 * list items start checked, checks them all, clicks OK and compares the returned IDs.
 */
using System.Windows.Forms;
using lornerex.Welmerio.Reports;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioReportsTests
{
    // Configuring the reports list (ConfigureReports opens frmREPChoice): the reports of the
    // configuration string start checked, and OK gives the checked reports' IDs, each followed by ';'.
    public class ReportChoiceTests
    {
        [Fact]
        public void Choice_StartsFromTheConfiguration_AndOkGivesTheCheckedIds()
        {
            milaBexReportInfo first = milaBexReportsManager.Reports[0];
            milaBexReportGroups groups = milaBexReportsManager.GetGroupedReports(null, first.WorkGroups[0], true, string.Empty);
            using (var form = new frmREPChoice(groups, first.ReportID, first.WorkGroups[0]))
            {
                // The form is shown non-modally, so the test can go on to find and use its
                // controls.
                form.Show();
                var list = (ListView)form.Controls.Find("listView1", true)[0];
                string expected = string.Empty;
                foreach (ListViewItem item in list.Items)
                {
                    Assert.Equal((string)item.Tag == first.ReportID, item.Checked);
                    item.Checked = true;
                    // Builds the expected text in list order with a semicolon after each ID; for
                    // example, items A and B give A;B;.
                    expected += item.Tag + ";";
                }
                ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
                Assert.Equal(expected, form.ShowedReports);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }
    }
}
