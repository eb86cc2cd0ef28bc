using System.Windows.Forms;
using lornerex.Welmerio.Reports;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioReportsTests
{
    // The pick-one parameter pop-up the reports open: choosing an entry commits it and closes with OK.
    public class ReportComboTests
    {
        [Fact]
        public void ChoosingAnEntry_GivesItsTextAndIndex_AndOk()
        {
            using (var form = new frmReportCombo("name", new[] { "first", "second" }))
            {
                var combo = (ComboBox)form.Controls[0];
                Assert.Equal(2, combo.Items.Count);
                Assert.Equal(string.Empty, form.ITEM);
                combo.SelectedIndex = 1;
                Assert.Equal("second", form.ITEM);
                Assert.Equal("1", form.NUM);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }
    }
}
