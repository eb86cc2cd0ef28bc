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
            // As in Program.Main: the splash's awaits come back to the UI thread, not to xunit's context.
            var outer = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
            try { frmWELMERIO_RUN.Run(() => ranOn = Thread.CurrentThread.ManagedThreadId); }
            finally { SynchronizationContext.SetSynchronizationContext(outer); }
            Assert.NotEqual(-1, ranOn);
            Assert.NotEqual(thread, ranOn);
        }
    }
}
