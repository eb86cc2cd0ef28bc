/*
 * These tests build windows the main window opens and drive their private handlers through
 * reflection. Each test that needs a bbDBAppInfo creates it with GetUninitializedObject, so no
 * constructor runs, and then sets only Uzivatel. The card test saves over a temporary file. The
 * driver test fills the private driver list, shows it, selects the first entry and clicks Odebrat.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.WELMERIO;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioWELMERIOTests
{
    // The windows frmMainII opens come up, as it opens them, before any database
    // call (card loading with nothing forced, the evaluation window, both export windows).
    public class MainWindowFormsTests
    {
        /// <summary>
        /// Each name picks one constructor in Window_opens. A name that matches no arm there falls
        /// through to the export window, so a new entry needs its own arm.
        /// </summary>
        public static TheoryData<string> Forms => new TheoryData<string> { "VycteniKartyII", "PlanovaniRidicu", "DataKeKontrole", "DatabaseExport" };

        [Theory, MemberData(nameof(Forms))]
        public void Window_opens(string name)
        {
            // No constructor runs here, so every field except Uzivatel stays at its default value.
            var info = (bbDBAppInfo)FormatterServices.GetUninitializedObject(typeof(bbDBAppInfo));
            info.Uzivatel = new bbUZIVATEL();
            // The lambda delays construction, so the form is made inside the using block below and
            // is disposed after the check.
            Func<Form> open = name switch
            {
                "VycteniKartyII" => () => new frmVycteniKartyII(info, 0, false, false, false),
                "PlanovaniRidicu" => () => new frmPlanovaniRidicu(info, 0, null, null),
                "DataKeKontrole" => () => new frmDataKeKontrole(info),
                _ => () => new frmDatabaseExport(info),
            };
            using (var f = open())
                Assert.NotEmpty(f.Controls);
        }

        // Saving a read card over an older, longer file of that name leaves only the new bytes.
        [Fact]
        public void Card_save_replaces_a_longer_older_file()
        {
            // GetTempFileName already creates the file, and finally deletes it even if the save
            // throws.
            string file = Path.GetTempFileName();
            try
            {
                // The old file has six bytes and the save writes three. A save that only overwrote
                // would leave 1,2,3,9,9,9, which the assertion rejects.
                File.WriteAllBytes(file, new byte[] { 9, 9, 9, 9, 9, 9 });
                using (var f = new frmCard((lornerex.App.bbLng)null))
                {
                    const BindingFlags nf = BindingFlags.NonPublic | BindingFlags.Instance;
                    typeof(frmCard).GetField("dataContent", nf).SetValue(f, new MemoryStream(new byte[] { 1, 2, 3 }));
                    f.CardFileName = file;
                    typeof(frmCard).GetMethod("btnSave_Click", nf).Invoke(f, new object[] { null, EventArgs.Empty });
                }
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(file));
            }
            finally { File.Delete(file); }
        }

        // The drivers' "Odebrat" button takes out only the selected driver.
        [Fact]
        public void Driver_Odebrat_removes_only_the_selected_driver()
        {
            var info = (bbDBAppInfo)FormatterServices.GetUninitializedObject(typeof(bbDBAppInfo));
            info.Uzivatel = new bbUZIVATEL();
            using (var f = new frmDataKeKontrole(info))
            {
                const BindingFlags nf = BindingFlags.NonPublic | BindingFlags.Instance;
                var drivers = (frmDataKeKontrole.Infos)typeof(frmDataKeKontrole).GetField("ridiInfos", nf).GetValue(f);
                drivers.Clear();
                drivers.Add(new frmDataKeKontrole.RefInfo { ID = "1", Name = "A" });
                drivers.Add(new frmDataKeKontrole.RefInfo { ID = "2", Name = "B" });
                f.Show();
                // Index 0 selects the first driver added, A, so only B should remain.
                typeof(frmDataKeKontrole).GetMethod("ShowRidici", nf).Invoke(f, null);
                ((ListBox)typeof(frmDataKeKontrole).GetField("lstRidici", nf).GetValue(f)).SelectedIndex = 0;
                var panel = (Panel)typeof(frmDataKeKontrole).GetField("pnlRidiciTlacitka", nf).GetValue(f);
                // Single throws if no button, or more than one, has the text Odebrat.
                panel.Controls.OfType<Button>().Single(b => b.Text == "Odebrat").PerformClick();
                Assert.Equal(new[] { "B" }, drivers.Items.Select(i => i.Name).ToArray());
                f.Close();
            }
        }
    }
}
