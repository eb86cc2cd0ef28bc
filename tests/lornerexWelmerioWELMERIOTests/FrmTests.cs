using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.WELMERIO;
using lornerex.Welmerio.WELMERIO.FastII;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioWELMERIOTests
{
    // FRM: the pickers the forms open return the chosen item on OK and null otherwise; Initialize
    // routes bbFRM's calls to them.
    public class FrmTests
    {
        [Fact]
        public void Initialize_installs_FRMProvider()
        {
            var before = bbFRM.Provider;
            try
            {
                FRM.Initialize();
                Assert.IsType<FRMProvider>(bbFRM.Provider);
            }
            finally { bbFRM.Provider = before; }
        }

        // Picks (or, with pick false, just closes) the open combo dialog once it is idle, as the user would.
        static object Choose(bool pick)
        {
            EventHandler onIdle = null;
            onIdle = (s, e) =>
            {
                var f = Application.OpenForms.OfType<frmFastIICombo>().FirstOrDefault();
                if (f == null) return;
                Application.Idle -= onIdle;
                if (!pick) { f.Close(); return; }
                var grid = (FastIIDatagrid)typeof(frmFastIICombo).GetField("fiiDatagrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                grid.SelectedObject = "second";
                typeof(FastIIDatagrid).GetMethod("toolAccept_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { null, EventArgs.Empty });
            };
            Application.Idle += onIdle;
            return FRM.GetComboItem(new object[] { "first", "second" }, new[] { new bbFRMComboColumn("Length", "Length") }, null);
        }

        [Fact]
        public void GetComboItem_returns_the_chosen_item_on_OK_and_null_when_closed()
        {
            Assert.Equal("second", Choose(true));
            Assert.Null(Choose(false));
        }
    }
}
