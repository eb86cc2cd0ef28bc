/*
 * Tests how application settings and report items are stored through streams, and the report
 * preview's fit-to-width zoom. Two tests start the desktop application with an environment whose
 * folders lie in a fresh temp folder. One writes a setting at user level and re-reads all
 * settings. The other swaps in an in-memory settings store and checks that a user write does not
 * remove an existing admin copy. A third saves a report frame to a stream and loads it into a new
 * frame. The last lays out a one-block report and clicks the preview's private fit button through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using lornerex.App;
using lornerex.Libs.DB.Ctrls;
using lornerex.Libs.Report;
using Xunit;

namespace WELMERIO.Tests.lornerexTests
{
    // Settings and report layouts are stored by bbPropStreamFormatter under hidden-holder keys.
    public class bbPropStreamKeyTests
    {
        // The program's environment, with its folders in a temporary one (under xunit there is no
        // entry assembly for bbAppEnvironmentWinForms).
        class Env : bbAppEnvironment
        {
            /// <summary>
            /// Sets the fields the base environment reads for the application id and for the
            /// application and user folders, all under the given directory; Initialize does
            /// nothing.
            /// </summary>
            public Env(string dir) { appID = "TAGRAII"; appRootFolder = Path.Combine(dir, "app"); userApplicationDataFolder = Path.Combine(dir, "user"); }
            public override void Initialize(long appVersion) { }
        }

        [Fact]
        public void Setting_WrittenAsUser_IsThereAfterANewLoad()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p005set_" + Guid.NewGuid().ToString("N"));
            // Starts the application on this environment so that settings files go under the
            // temporary folder; the folder is removed in finally.
            bbApp.InitializeDesktop(new Env(dir), null, new[] { typeof(bbApp) }, null, new string[0], "");
            try
            {
                bbDBLOGIN.SET_DB.Value_USER = "srv-p005";
                // Assigning AppIO to itself triggers the reload; the asserts then show that the
                // user value survived it and is reported with USER state.
                bbApp.Settings.AppIO = bbApp.Settings.AppIO; // every APPLICATION setting is read again
                Assert.Equal("srv-p005", bbDBLOGIN.SET_DB.Value);
                Assert.Equal(bbAppSettingsValueState.USER, bbDBLOGIN.SET_DB.GetState());
            }
            finally { if (Directory.Exists(dir)) Directory.Delete(dir, true); }
        }

        // Stored setting copies by instance, in memory.
        class MemIO : bbAppSettingsIO
        {
            /// <summary>
            /// Copies are keyed by instance ID only and the bbAppSetting argument is ignored, so
            /// two settings with the same instance ID would share an entry.
            /// </summary>
            public Dictionary<string, byte[]> Admin = new Dictionary<string, byte[]>(), User = new Dictionary<string, byte[]>();
            /// <summary>
            /// A copy that was never saved loads as null.
            /// </summary>
            public override byte[] LoadSettingsDataAdmin(bbAppSetting value, string instanceID) => Admin.TryGetValue(instanceID, out var d) ? d : null;
            public override byte[] LoadSettingsDataUser(bbAppSetting value, string instanceID) => User.TryGetValue(instanceID, out var d) ? d : null;
            public override void SaveSettingsDataAdmin(bbAppSetting value, byte[] data, string instanceID) => Admin[instanceID] = data;
            public override void SaveSettingsDataUser(bbAppSetting value, byte[] data, string instanceID) => User[instanceID] = data;
            public override void ResetSettingsDataAdmin(bbAppSetting value, string instanceID) => Admin.Remove(instanceID);
            public override void ResetSettingsDataUser(bbAppSetting value, string instanceID) => User.Remove(instanceID);
        }

        [Fact]
        public void Setting_StoredByAdmin_IsKeptWhenAUserSetsItBeforeAnyRead()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p005set_" + Guid.NewGuid().ToString("N"));
            bbApp.InitializeDesktop(new Env(dir), null, new[] { typeof(bbApp) }, null, new string[0], "");
            // The original store is kept so it can be put back in finally, because bbApp.Settings
            // is shared across tests.
            var io = bbApp.Settings.AppIO;
            try
            {
                var mem = new MemIO();
                bbApp.Settings.AppIO = mem;
                // Stores an admin copy under instance p005-a in mem.Admin.
                bbDBLOGIN.SET_DB.SetValue("srv-admin", "p005-a", bbAppSettingsValueAccess.ADMIN);
                mem.Admin["p005-b"] = mem.Admin["p005-a"]; // an admin copy stored before this start

                // The user write for p005-b comes before any read of that instance; the test
                // expects the admin copy to stay stored and GetValue to still return the admin
                // value.
                bbDBLOGIN.SET_DB.SetValue("srv-user", "p005-b", bbAppSettingsValueAccess.USER, new List<string>());
                Assert.True(mem.Admin.ContainsKey("p005-b"));
                Assert.Equal("srv-admin", bbDBLOGIN.SET_DB.GetValue(null, "p005-b"));
            }
            finally { bbApp.Settings.AppIO = io; if (Directory.Exists(dir)) Directory.Delete(dir, true); }
        }

        [Fact]
        public void Frame_SavedAndLoaded_KeepsColoursWidthsAndVisibility()
        {
            var a = new bbReportItemFrame();
            // Each property gets a distinct value, with alpha on the left colour, so a lost or
            // swapped side would show up.
            a.Colors.Left = Color.FromArgb(10, 20, 30, 40);
            a.Colors.Bottom = Color.Red;
            a.Widths.Top = 2.5f;
            a.Visibility.Right = true;
            var ms = new MemoryStream();
            a.SaveToStream(ms);
            ms.Position = 0;

            var b = new bbReportItemFrame();
            b.LoadFromStream(ms);
            // Colours are compared by ToArgb because Color's own equality also compares the name,
            // and Color.Red loaded back as a plain ARGB value would not equal it.
            Assert.Equal(Color.FromArgb(10, 20, 30, 40).ToArgb(), b.Colors.Left.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), b.Colors.Bottom.ToArgb());
            Assert.Equal(2.5f, b.Widths.Top);
            Assert.True(b.Visibility.Right);
        }

        // The report preview's fit-to-width button scales the page width to the view.
        [Fact]
        public void Preview_FitToWidth_ShowsThePageWidth()
        {
            var template = new bbReportItemDocument();
            template.AddItem(new bbReportItemBlock { Name = "Row", Height = 100 });
            var report = new bbReport { Template = template };
            report.AddBlock("Row");
            // The PDF bytes go to a stream that is never read.
            report.ExportToPdf(new MemoryStream(), true); // lays the blocks out into pages
            report.Pages.PlacePagesForPreview();
            using (var preview = new bbReportActivePreview { Size = new Size(300, 600), Report = report })
            {
                // The fit button and the drawing surface are private fields; if either is renamed,
                // GetField returns null and the test fails.
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                ((System.Windows.Forms.ToolStripButton)typeof(bbReportActivePreview).GetField("toolStripButtonFunctionZoomFit", flags).GetValue(preview)).PerformClick();
                var view = ((lornerex.Libs.Ctrls.bb2DScreen)typeof(bbReportActivePreview).GetField("drawControlPreview", flags).GetValue(preview)).WorldRect;
                var page = report.Pages.FirstPage;
                // The view is the page width divided by 0.95, so the page fills 95% of it; for
                // example, a page 200 wide gives a view about 210.5 wide. Precision 1 allows for
                // rounding.
                Assert.Equal(page.Width / 0.95f, view.Width, 1);
                // Matching centres mean the spare width is split evenly on both sides of the page.
                Assert.Equal(page.Left + page.Width / 2, view.Left + view.Width / 2, 1);
            }
        }
    }
}
