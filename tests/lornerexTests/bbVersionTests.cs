/*
 * Tests bbVersion's helpers for a version-info request: spotting the flag among command-line
 * arguments, and building the exit code from static release and note fields read off the given
 * types. The nested static classes hold the release and note fields that each case needs.
 */
using System;
using lornerex.App;
using Xunit;

namespace WELMERIO.Tests.lornerexTests
{
    public class bbVersionTests
    {
        // Release lists as the program declares them: static bbVersionRelease / bbVersionText fields.
        static class Releases
        {
            public static bbVersionRelease r12 = new bbVersionRelease("2026-11-30", 12);
            public static bbVersionRelease r11 = new bbVersionRelease("2026-11-20", 11, "fix");
        }

        static class NotesUpToRelease
        {
            public static bbVersionText n1 = new bbVersionText("2026-11-30", "same day as the release");
        }

        static class NotesAfterRelease
        {
            public static bbVersionText n1 = new bbVersionText("2026-12-01", "not released yet");
        }

        static class NoReleases { }

        static class HugeRelease
        {
            /// <summary>
            /// A release number of 0x10000 (65536) does not fit in 16 bits, and the test expects
            /// the bare mark for it.
            /// </summary>
            public static bbVersionRelease r = new bbVersionRelease("2026-11-30", 0x10000);
        }

        [Fact]
        public void VersionInfoExitCode_IsMarkWithHighestRelease()
        {
            // The highest release is 12, and the only note is dated on the release day, so the
            // code is the mark with 12 OR-ed in.
            Assert.Equal(bbVersion.VersionInfo_Mark | 12, bbVersion.GetVersionInfoExitCode(typeof(Releases), typeof(NotesUpToRelease)));
        }

        [Fact]
        public void VersionInfoExitCode_NoteAfterRelease_NoReleaseOrTooBig_GivesBareMark()
        {
            Assert.Equal(bbVersion.VersionInfo_Mark, bbVersion.GetVersionInfoExitCode(typeof(Releases), typeof(NotesAfterRelease)));
            Assert.Equal(bbVersion.VersionInfo_Mark, bbVersion.GetVersionInfoExitCode(typeof(NoReleases), typeof(NotesUpToRelease)));
            Assert.Equal(bbVersion.VersionInfo_Mark, bbVersion.GetVersionInfoExitCode(typeof(HugeRelease), typeof(NoReleases)));
        }

        [Fact]
        public void VersionInfoRequest_FlagAnywhereAnyCase()
        {
            Assert.True(bbVersion.IsVersionInfoRequest(new[] { "file.ddd", "--AppVersionInfo" }));
            // A shorter form of the flag is not accepted as a prefix match.
            Assert.False(bbVersion.IsVersionInfoRequest(new[] { "--appversion" }));
            Assert.False(bbVersion.IsVersionInfoRequest(null));
        }
    }
}
