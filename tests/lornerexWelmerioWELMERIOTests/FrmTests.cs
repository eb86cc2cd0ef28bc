using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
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

        // Back in the list state, the vehicles' admin menu stays hidden from a user without the administration
        // right. (The window itself cannot be built here: its number boxes need hidden strings, so only the
        // controls the handler sets are made.)
        [Fact]
        public void Vehicle_admin_menu_stays_hidden_without_the_right()
        {
            var info = (bbDBAppInfo)FormatterServices.GetUninitializedObject(typeof(bbDBAppInfo));
            info.PravaxUzivatele = new bbPRAVA_UZIVATELE { Uzivatel = new bbUZIVATEL() };
            info.PravaxSkupiny = new bbPRAVA_SKUPINY { Skupina = new bbSKUPINA() };
            var f = (frmFastIIVozidla)FormatterServices.GetUninitializedObject(typeof(frmFastIIVozidla));
            GC.SuppressFinalize(f);
            f.info = info;
            const BindingFlags nf = BindingFlags.NonPublic | BindingFlags.Instance;
            var admin = new ToolStripSeparator();
            var filter = new ToolStripDropDownButton();
            typeof(frmFastIIVozidla).GetField("ADMIN", nf).SetValue(f, admin);
            typeof(frmFastIIVozidla).GetField("FILTER", nf).SetValue(f, filter);
            typeof(frmFastIIVozidla).GetField("FII_PREVIEW_CERPACI_DOBA", nf).SetValue(f, new FastIICollapsePanel());
            typeof(frmFastIIVozidla).GetMethod("FII_VOZIDLA_StateChanged", nf).Invoke(f, new object[] { FastIIDatagrid.FormWinState.Look });
            Assert.False(admin.Available);
            Assert.False(filter.Available);
        }

        // With no order selected the orders' records list is emptied, not a crash.
        [Fact]
        public void Orders_records_list_empties_with_no_order_selected()
        {
            using (var f = new frmFastIIZakazky((lornerex.App.bbLng)null))
            {
                const BindingFlags nf = BindingFlags.NonPublic | BindingFlags.Instance;
                var records = (FastIITreeList)typeof(frmFastIIZakazky).GetField("ftlZakazkaData", nf).GetValue(f);
                records.FromObjects(new object[] { new bbZAKAZKY_DATA() });
                typeof(frmFastIIZakazky).GetMethod("Tree_OnSelectedItemChanged", nf).Invoke(f, null);
                Assert.Empty(records.Rows);
            }
        }
    }
}
