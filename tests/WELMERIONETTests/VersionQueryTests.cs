using System.Diagnostics;
using lornerex.App;
using WELMERIO.NET;
using Xunit;

namespace WELMERIO.Tests.WELMERIONETTests
{
    public class VersionQueryTests
    {
        /// <summary>
        /// The version query through Program.Main: the exe, run with --appversioninfo and no display (a window
        /// would fail the start), exits at once with the code bbVersion computes from Program's
        /// release list and VersionInfo; the system keeps the exit code's low byte.
        /// </summary>
        [Fact]
        public void AppVersionInfo_ExitsWithTheReleaseCode_WithoutAWindow()
        {
            var exe = typeof(VersionInfo).Assembly;
            int expected = bbVersion.GetVersionInfoExitCode(exe.GetType("WELMERIO.NET.Program", true), typeof(VersionInfo));
            Assert.NotEqual(bbVersion.VersionInfo_Mark, expected);

            // CodeBase, not Location: xunit runs a shadow copy that lacks the exe's neighbours.
            var psi = new ProcessStartInfo("mono", "\"" + new System.Uri(exe.CodeBase).LocalPath + "\" --appversioninfo") { UseShellExecute = false };
            psi.EnvironmentVariables.Remove("DISPLAY");
            using (var p = Process.Start(psi))
            {
                bool exited = p.WaitForExit(60000);
                if (!exited) p.Kill();
                Assert.True(exited);
                Assert.Equal(expected & 0xFF, p.ExitCode);
            }
        }
    }
}
