using System.Windows.Forms;
using lornerex.Welmerio.Reports;
using Xunit;

namespace WELMERIO.Tests.P007
{
    // The report settings dialog the reports open on one of their tabs (rXXX.XSet): only that page
    // stays, filled with the stored values or their defaults (date unit hh:mm, sum unit h:min).
    public class ReportConfigTests
    {
        [Fact]
        public void OpenedOnTheUnitTab_ShowsOnlyThatPage_WithTheDefaultUnits()
        {
            // The tab names are hidden strings: each holder returns its own name.
            using (var form = new frmReportConfig("UnitTabName"))
            {
                var tabs = (TabControl)form.Controls.Find("tabSettings", true)[0];
                Assert.Single(tabs.TabPages);
                Assert.Equal("UnitTabName", tabs.TabPages[0].Name);
                Assert.True(((CheckBox)form.Controls.Find("chkDatHm", true)[0]).Checked);
                Assert.True(((CheckBox)form.Controls.Find("chkSumHodMin", true)[0]).Checked);
                Assert.False(((CheckBox)form.Controls.Find("chkDatMin", true)[0]).Checked);
            }
        }
    }
}
