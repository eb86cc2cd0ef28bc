using System.Threading;
using lornerex.Welmerio.UI;
using Xunit;

namespace WELMERIO.Tests.P003
{
    public class SplashTests
    {
        // Job 2: the splash runs the start-up work off the UI thread and closes itself afterwards.
        [Fact]
        public void Run_runs_the_action_and_returns_when_the_splash_closes()
        {
            int thread = Thread.CurrentThread.ManagedThreadId, ranOn = -1;
            frmWELMERIO_RUN.Run(() => ranOn = Thread.CurrentThread.ManagedThreadId);
            Assert.NotEqual(-1, ranOn);
            Assert.NotEqual(thread, ranOn);
        }
    }
}
