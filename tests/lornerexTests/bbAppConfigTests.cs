/*
 * Exercises bbAppConfig_ths as a store of typed values addressed by dot-separated paths. Each test
 * uses its own folder under the temp directory, so the tests share no state. The first test checks
 * that a read with a default leaves the store empty, then round-trips int, string, bool and UTC
 * DateTime values. The second counts OnKeyChanged events. The third renames a parent key, waits
 * for the delayed write to disk and loads the same folder into a second instance.
 */
using System;
using System.IO;
using lornerex.App;
using Xunit;

namespace WELMERIO.Tests.lornerexTests
{
    public class bbAppConfigTests
    {
        /// <summary>
        /// A new GUID in N format (32 hex digits) makes each folder name unique; the folder itself
        /// is not created here.
        /// </summary>
        static bbAppConfig_ths NewStore() =>
            new bbAppConfig_ths(Path.Combine(Path.GetTempPath(), "p005cfg_" + Guid.NewGuid().ToString("N")));

        [Fact]
        public void Values_RoundTripByDottedPath_DefaultsWhenMissing()
        {
            var c = NewStore();
            Assert.True(c.IsEmpty);
            Assert.Equal(7, c.GetInt("db.port", 7));
            Assert.True(c.IsEmpty);

            c.SetInt("db.port", 1433);
            c.SetString("db.server", "localhost");
            c.SetBool("ui.dark", true);
            var when = new DateTime(2026, 12, 13, 10, 0, 0, DateTimeKind.Utc);
            c.SetDateTime("sync.last", when);

            Assert.Equal(1433, c.GetInt("db.port", 7));
            Assert.Equal("localhost", c.GetString("db.server"));
            Assert.True(c.GetBool("ui.dark", false));
            Assert.Equal(when, c.GetDateTime("sync.last", DateTime.MinValue));
            // Only port and server were written under db, so listing db is expected to give 2; the
            // ui and sync keys are not counted.
            Assert.Equal(2, c.List("db").Length);
        }

        [Fact]
        public void KeyChanged_RaisedOnlyWhenValueChanges()
        {
            var c = NewStore();
            int raised = 0;
            c.OnKeyChanged += k => raised++;
            c.SetString("a.b", "x");
            c.SetString("a.b", "x");
            c.SetString("a.b", "y");
            // Three sets are made, but the second repeats the stored value, so only the first and
            // third raise the event.
            Assert.Equal(2, raised);
        }

        [Fact]
        public void Rename_KeyWithChildren_ChildrenFollowAfterLoad()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p005cfg_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var c = new bbAppConfig_ths(dir);
                c.SetString("db.main.server", "localhost");
                c.Rename("db", "main", "backup");
                // The margin over the two-second write delay keeps d from loading the folder
                // before the renamed key is on disk.
                System.Threading.Thread.Sleep(4500); // files are written about two seconds after a change

                var d = new bbAppConfig_ths(dir);
                d.Load();
                Assert.Equal("localhost", d.GetString("db.backup.server"));
                Assert.Null(d.Find("db", "main"));
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
