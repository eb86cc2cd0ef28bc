using System;
using System.Linq;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Data;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioTests
{
    /// <summary>The norms test (frmTESTY_NOREM) evaluates its test data before a norm is chosen.</summary>
    public class NormTestDataTests
    {
        [Fact]
        public void TestDataWithoutChosenNormLoads()
        {
            var d = new bbDataIVRidic();
            d.Load(null, new bbDataIVRidicTest());
            Assert.NotNull(d.Aetr);
        }

        // With 561/2017 chosen, a day of 5 hours' driving without a break, entered as the
        // toolbar enters it (rest over three days, then the driving over it), is a violation.
        [Fact]
        public void FiveHoursOfDrivingWithoutBreak_BreakViolationFound()
        {
            var den = new DateTime(2024, 3, 4, 0, 0, 0, DateTimeKind.Utc);
            var data = new bbDataIVRidicTest();
            data.NormaPrace = AetrManager.NormaInfoByName(AetrManager.Normy.OfType<n_561_2017>().First().Name);
            data.Activities.Add(den.AddDays(-2), den.AddDays(3), AetrAnalyzer.TYP_PAU, false);
            data.Activities.Add(den.AddHours(6), den.AddHours(11), AetrAnalyzer.TYP_JIZ, false);
            var d = new bbDataIVRidic();
            d.Load(null, data);
            Assert.Contains(d.Aetr.Messages.Cast<AetrMessage>(), m => m is n_561_2017_msg_NedodrzeniPrestavkyVRizeni);
        }

        // Marking an hour of a drive as crew driving (same activity, other crew flag) keeps the
        // change points, so the crew hour is not lost.
        [Fact]
        public void CrewHourInsideADriveIsKept()
        {
            var den = new DateTime(2024, 3, 4, 0, 0, 0, DateTimeKind.Utc);
            var data = new bbDataIVRidicTest();
            data.Activities.Add(den.AddHours(6), den.AddHours(11), AetrAnalyzer.TYP_JIZ, false);
            data.Activities.Add(den.AddHours(8), den.AddHours(9), AetrAnalyzer.TYP_JIZ, true);
            Assert.True(data.Activities.PrevItem(den.AddHours(8).AddMinutes(30)).OSADKA);
            Assert.False(data.Activities.PrevItem(den.AddHours(9).AddMinutes(30)).OSADKA);
        }
    }
}
