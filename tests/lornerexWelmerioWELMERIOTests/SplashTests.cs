using System.Threading;
using lornerex.Welmerio.UI;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioWELMERIOTests
{
    public class SplashTests
    {
        // Mono's WindowsFormsSynchronizationContext posts to the thread that first used it, which
        // under xunit can be another test's thread; this one posts to the thread that makes it
        // (and is kept while the splash runs: AutoInstall off).
        sealed class ThisThread : SynchronizationContext
        {
            readonly System.Windows.Forms.Control control = new System.Windows.Forms.Control();
            public ThisThread() { _ = control.Handle; }
            public override void Post(SendOrPostCallback d, object state) => control.BeginInvoke(d, state);
        }

        // The splash runs the start-up work off the UI thread and closes itself afterwards.
        [Fact]
        public void Run_runs_the_action_and_returns_when_the_splash_closes()
        {
            int thread = Thread.CurrentThread.ManagedThreadId, ranOn = -1;
            // As in Program.Main: the splash's awaits come back to the UI thread, not to xunit's context.
            var outer = SynchronizationContext.Current;
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new ThisThread());
            try { frmWELMERIO_RUN.Run(() => ranOn = Thread.CurrentThread.ManagedThreadId); }
            finally { SynchronizationContext.SetSynchronizationContext(outer); System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = true; }
            Assert.NotEqual(-1, ranOn);
            Assert.NotEqual(thread, ranOn);
        }
    }
}
