using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using lornerex.Welmerio.Reports;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioReportsTests
{
    // The report settings dialog the reports open on one of their tabs (rXXX.XSet): only that page
    // stays, filled with the stored values or their defaults (date unit hh:mm, sum unit h:min).
    public class ReportConfigTests
    {
        static CheckBox Box(frmReportConfig form, string field) =>
            (CheckBox)typeof(frmReportConfig).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        [Fact]
        public void OpenedOnTheUnitTab_ShowsOnlyThatPage_WithTheDefaultUnits()
        {
            // The tab names are hidden strings (a.bm): each holder returns its own name.
            using (var form = new frmReportConfig("춫췵"))
            {
                var tabs = form.Controls.OfType<TabControl>().Single();
                Assert.Single(tabs.TabPages);
                Assert.Equal("춫췵", tabs.TabPages[0].Name);
                Assert.True(Box(form, "chk1A4").Checked);   // REPSET_Unit_dathm
                Assert.True(Box(form, "chk1B1").Checked);   // REPSET_Unit_sumhodmin
                Assert.False(Box(form, "chk1A1").Checked);  // REPSET_Unit_datmin
            }
        }

        [Fact]
        public void ChoosingADateUnit_ClearsTheOthersOfItsGroup_AndClearingItBringsBackTheDefault()
        {
            using (var form = new frmReportConfig("춫췵"))
            {
                MethodInfo click = typeof(frmReportConfig).GetMethod("chk1_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                CheckBox datMin = Box(form, "chk1A1"), datHm = Box(form, "chk1A4");
                datMin.Checked = true;
                click.Invoke(form, new object[] { datMin, System.EventArgs.Empty });
                Assert.False(datHm.Checked);
                Assert.True(Box(form, "chk1B1").Checked);   // the sum group is left alone
                datMin.Checked = false;
                click.Invoke(form, new object[] { datMin, System.EventArgs.Empty });
                Assert.True(datHm.Checked);
            }
        }
    }
}
