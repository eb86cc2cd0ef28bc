/*
 * Checks stub rules that run in-process. It covers the language Texts picks from the UI culture,
 * how KeptFolders carries kept folders across a reinstall while ignoring unusable names, and how
 * InstallerConfig derives scope and target folder from its JSON. Each culture check runs in a
 * fresh AppDomain, and the keep check works in a temporary folder that is always deleted.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using BreezeInstaller.Stub;
using Xunit;

namespace WELMERIO.Tests.BreezeInstallerStubTests
{
    public class StubRuleTests
    {
        // Texts fixes its language in its static constructor, so each culture gets a fresh AppDomain.
        static string[] TextsUnder(string culture)
        {
            // The new domain reuses this domain's setup, so it loads the same stub assembly.
            AppDomain domain = AppDomain.CreateDomain(culture, null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The culture travels as domain data because DoCallBack needs a delegate that can
                // cross domains, and a lambda capturing a local would compile to a closure class
                // that is not serializable.
                domain.SetData("culture", culture);
                domain.DoCallBack(() =>
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo((string)AppDomain.CurrentDomain.GetData("culture"));
                    // A string array is serializable, so the results can be read back from this
                    // domain.
                    AppDomain.CurrentDomain.SetData("result", new[] { Texts.Language, Texts.Get(T.Cancel), Texts.Get(T.Install, "App", "2.1") });
                });
                return (string[])domain.GetData("result");
            }
            finally
            {
                // Unloaded even when the callback throws, so no extra domain outlives the test.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void Texts_RegionalCultureSelectsItsLanguage_UnknownFallsBackToEnglish()
        {
            // A regional culture such as de-AT resolves to its neutral language, de.
            string[] de = TextsUnder("de-AT");
            Assert.Equal("de", de[0]);
            Assert.NotEqual("Cancel", de[1]);
            Assert.Contains("App", de[2]);
            // ja-JP is expected to get English: the code "en", the plain text "Cancel", and
            // "Install App v2.1" built from the two arguments.
            Assert.Equal(new[] { "en", "Cancel", "Install App v2.1" }, TextsUnder("ja-JP"));
        }

        [Fact]
        public void KeptFolders_StashedDataOverwritesFreshInstall_UnsafeNamesIgnored()
        {
            string root = Path.Combine(Path.GetTempPath(), "p001-keep-" + Guid.NewGuid().ToString("N"));
            try
            {
                string old = Path.Combine(root, "old");
                Directory.CreateDirectory(Path.Combine(old, "data", "sub"));
                File.WriteAllText(Path.Combine(old, "data", "sub", "user.ini"), "mine");
                // A file beside the old folder, which must not reach the new target through the
                // ".." entries.
                File.WriteAllText(Path.Combine(root, "outside.txt"), "x");
                // Keep mixes a padded and slashed entry, a differently cased duplicate, parent
                // references and an empty string, and the assertions expect only "data" to be
                // kept.
                var config = new InstallerConfig { TargetFolder = Path.Combine(root, "new"), Keep = { " /data/ ", "DATA", "..", "data/../..", "" } };
                var kept = new KeptFolders(config);

                // Stash runs before the new target exists, as it would before a reinstall.
                kept.Stash(old);
                Directory.CreateDirectory(Path.Combine(config.TargetFolder, "data", "sub"));
                File.WriteAllText(Path.Combine(config.TargetFolder, "data", "sub", "user.ini"), "default");
                // The fresh install's "default" file must be replaced by the stashed "mine".
                kept.Restore();

                Assert.Equal("mine", File.ReadAllText(Path.Combine(config.TargetFolder, "data", "sub", "user.ini")));
                // Restore must leave no sibling stash folder named target plus ".keep".
                Assert.False(Directory.Exists(config.TargetFolder + ".keep"));
                // Exactly one entry, "data", is expected in the target, so no ".." entry copied
                // anything from the root.
                Assert.Equal(new[] { "data" }, Array.ConvertAll(Directory.GetFileSystemEntries(config.TargetFolder), Path.GetFileName));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void Scope_AskOffersChoiceDefaultingToUser_MachineDefaultsToAllUsers_FolderFromGroupOrPublisher()
        {
            // Scope matching ignores case ("ASK"), and the folder is expected to drop surrounding
            // spaces and trailing dots: "App. " becomes App and " Pub Inc. " becomes Pub Inc.
            var ask = InstallerConfig.FromJson("{\"InstallScope\":\"ASK\",\"AppName\":\"App. \",\"Publisher\":\" Pub Inc. \"}");
            Assert.True(ask.ScopeIsChoice);
            Assert.False(ask.GetDefaultAllUsers());
            Assert.Equal(Path.Combine(InstallerConfig.GetScopeRootFolder(false), "Pub Inc", "App"), ask.TargetFolder);

            // Group and InstallationFolder are given, and the expected folder uses them instead of
            // publisher and app name.
            var machine = InstallerConfig.FromJson("{\"InstallScope\":\"Machine\",\"AppName\":\"App\",\"Publisher\":\"Pub\",\"Group\":\"Tools\",\"InstallationFolder\":\"Dir\"}");
            Assert.False(machine.ScopeIsChoice);
            Assert.True(machine.GetDefaultAllUsers());
            // A fixed scope still has SetScope called on it here before the folder is checked.
            machine.SetScope(true);
            Assert.True(machine.AllUsers);
            Assert.Equal(Path.Combine(InstallerConfig.GetScopeRootFolder(true), "Tools", "Dir"), machine.TargetFolder);
        }
    }
}
