/*
 * Builds the import panel, reads its private table view by reflection and counts the columns its
 * header reports for display.
 */
using System.Reflection;
using lornerex.Welmerio.UI.WinForms;
using lornerex.Welmerio.WELMERIO.Ctrls;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioWELMERIOTests
{
    // The main window's import panel opens with its four list columns.
    public class ImportsPanelTests
    {
        [Fact]
        public void Import_panel_opens_with_its_columns()
        {
            using (var w = new wdImports())
            {
                // A renamed field makes GetField return null and this line throw.
                var view = (UiTableView)typeof(wdImports).GetField("wdTableViewIMP1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w);
                Assert.Equal(4, view.DataSource.Header.GetDisplayHeader().Count);
            }
        }
    }
}
