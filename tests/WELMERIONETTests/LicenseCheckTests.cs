using lornerex.Libs.License;
using lornerex.Welmerio.Bussiness;
using Xunit;

namespace WELMERIO.Tests.WELMERIONETTests
{
    public class LicenseCheckTests
    {
        /// <summary>
        /// Stands where DlgLicenseInfo.Register puts the licence dialog; answers as the base LWM.
        /// </summary>
        private class DialogProbe : LWM
        {
            public int Calls;
            public bool Autorun;
            public LicenseConfig Config;

            public override bool SLD(LicenseConfig cfg, bool ar)
            {
                Calls++;
                Config = cfg;
                Autorun = ar;
                return base.SLD(cfg, ar);
            }
        }

        /// <summary>
        /// The start's licence decision: the licence client gives no licence (and this is not evaluation mode),
        /// so CHECK_LICENSE shows the licence dialog even without a warning asked for, and refuses.
        /// </summary>
        [Fact]
        public void CheckLicense_ClientRefusing_ShowsTheDialogAndRefuses()
        {
            LWM saved = bbLicense.LWM;
            var probe = new DialogProbe();
            bbLicense.LWM = probe;
            try
            {
                Assert.False(LicenseInfo.Licensed);
                Assert.False(bbLicense.CHECK_LICENSE(false));
                Assert.Equal(1, probe.Calls);
                Assert.True(probe.Autorun);
                Assert.Same(bbLicense.CONFIG, probe.Config);
            }
            finally
            {
                bbLicense.LWM = saved;
            }
        }
    }
}
