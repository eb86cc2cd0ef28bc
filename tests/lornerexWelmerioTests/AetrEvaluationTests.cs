using System;
using System.Linq;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioTests
{
    /// <summary>
    /// The EU 561/2006 (n_561_2017) evaluation of a driver's activities through Aetr: days, daily
    /// rests and driving breaks are found and the violations reported.
    /// </summary>
    public class AetrEvaluationTests
    {
        static readonly string J = n_561_2017_TYP.n_561_2017_ZAVAZEK;   // driving
        static readonly string O = n_561_2017_TYP.n_561_2017_ODPOCINEK; // rest
        static readonly DateTime Den = new DateTime(2024, 3, 4, 0, 0, 0, DateTimeKind.Utc);

        // Each activity runs from its start (hours, minutes after Den) until the next one starts.
        static string[] Evaluate(params (double h, int m, string typ)[] activities)
        {
            return Load(activities).Messages.Cast<AetrMessage>().Select(m => m.GetType().Name).ToArray();
        }

        static Aetr Load(params (double h, int m, string typ)[] activities) => Load(false, null, activities);

        // osadka marks every activity after Den as crew driving; doklady loads documents.
        static Aetr Load(bool osadka, Action<Aetr> doklady, params (double h, int m, string typ)[] activities)
        {
            var aetr = new Aetr();
            var norma = AetrManager.Normy.OfType<n_561_2017>().First();
            aetr.NormyRidice.LoadBegin();
            aetr.NormyRidice.LoadItem(0, new DateTime(2020, 1, 1), a.cz.뉸뉾(), norma.Name, "UTC");
            aetr.NormyRidice.LoadEnd();
            aetr.LoadBegin();
            foreach (var act in activities)
                aetr.LoadItem(act.typ, Den.AddHours(act.h).AddMinutes(act.m), Den, osadka && act.h > 0, false, false, 0);
            doklady?.Invoke(aetr);
            aetr.LoadEnd(true);
            return aetr;
        }

        [Fact]
        public void FiveHoursOfDrivingWithoutBreak_BreakViolationFound()
        {
            var messages = Evaluate((-48, 0, O), (6, 0, J), (11, 0, O), (72, 0, O));
            Assert.Equal(new[] { nameof(n_561_2017_msg_NedodrzeniPrestavkyVRizeni) }, messages);
        }

        [Fact]
        public void DrivingSplitByA45MinuteBreak_CleanDayPasses()
        {
            var messages = Evaluate((-48, 0, O), (6, 0, J), (10, 0, O), (10, 45, J), (14, 45, O), (72, 0, O));
            Assert.Empty(messages);
        }

        [Fact]
        public void SevenHourRestBetweenShifts_DailyRestViolationFound()
        {
            var messages = Evaluate((-48, 0, O), (6, 0, J), (10, 0, O), (10, 45, J), (14, 45, O),
                                    (21, 45, J), (25, 45, O), (26, 30, J), (30, 0, O), (96, 0, O));
            Assert.Contains(nameof(n_561_2017_msg_DobaOdpocinkuPod11Hodin), messages);
            Assert.DoesNotContain(nameof(n_561_2017_msg_NedodrzeniPrestavkyVRizeni), messages);
        }

        // Driving, work, availability and rest are four codes, so a day from 06:00 to 06:00 sums
        // to 1440 minutes, its daily rest included.
        [Fact]
        public void FullDay_StrictLengthIs1440Minutes()
        {
            var aetr = Load((-48, 0, O), (6, 0, J), (10, 0, O), (10, 45, AetrAnalyzer.TYP_PRA), (12, 0, AetrAnalyzer.TYP_SLU),
                            (13, 0, J), (16, 0, O), (30, 0, J), (34, 0, O), (96, 0, O));
            var day = aetr.Results[0].Days.FindDay(Den.AddHours(7));
            Assert.Equal(Den.AddHours(6), day.AetrStart);
            Assert.Equal(1440, day.DDRStrictMinuteLength());
        }

        // An OUT document from the start of a drive into its middle makes that part rest, so
        // what is left (3 hours) needs no break.
        [Fact]
        public void OutDocumentOverStartOfDrive_NoBreakViolation()
        {
            var aetr = Load(false, x => x.LoadDoklad(Den.AddHours(6), Den.AddHours(8), AetrDoklad.AetrDokladType.RezimOut, "", ""),
                            (-48, 0, O), (6, 0, J), (11, 0, O), (72, 0, O));
            Assert.DoesNotContain(aetr.Messages.Cast<AetrMessage>(), m => m is n_561_2017_msg_NedodrzeniPrestavkyVRizeni);
        }

        // Crew driving whose data ends after a 2-hour rest has no 7-hour rest ahead: the last
        // day runs to the end of the data instead of the evaluation failing.
        [Fact]
        public void CrewDataEndingWithoutLongRest_IsEvaluated()
        {
            var aetr = Load(true, null, (-48, 0, O), (6, 0, J), (10, 0, O), (11, 0, J), (15, 0, O), (17, 0, O));
            Assert.Equal(Den.AddHours(17), aetr.Results[0].Days.FindDay(Den.AddHours(7)).AetrEnd);
        }

        [Fact]
        public void ElevenHoursOfDrivingInADay_DailyDrivingViolationFound()
        {
            var messages = Evaluate((-48, 0, O), (6, 0, J), (10, 0, O), (10, 45, J), (14, 45, O), (15, 30, J), (18, 30, O), (96, 0, O));
            Assert.Contains(nameof(n_561_2017_msg_PrekroceniDenniDobyRizeni10Hodin), messages);
            Assert.DoesNotContain(nameof(n_561_2017_msg_NedodrzeniPrestavkyVRizeni), messages);
        }

        // Each result counts its own messages once, so a second norm result leaves the count
        // and the score as they are.
        [Fact]
        public void SecondNormResult_DoesNotMultiplyErrorCount()
        {
            var aetr = Load((-48, 0, O), (6, 0, J), (11, 0, O), (72, 0, O));
            double koef = aetr.ErrorKoef;
            aetr.Results.Add(new AetrResult(aetr.Results[0].Norma));
            Assert.Equal(1, aetr.ErrorCount());
            Assert.Equal(1, aetr.ErrorCount(AetrMessage.AetrMessageZavaznost.Zavazne));
            Assert.Equal(koef, aetr.ErrorKoef);
        }

        // Severity bands grow with the excess: a bigger violation never rates lower.
        [Theory]
        [InlineData(2100, AetrMessage.AetrMessageZavaznost.VelmiZavazne)]
        [InlineData(4000, AetrMessage.AetrMessageZavaznost.Zavazne)]
        [InlineData(4150, AetrMessage.AetrMessageZavaznost.Mirne)]
        public void RestIn14Days_GradedByThe70HourLimit(double minut, AetrMessage.AetrMessageZavaznost expected)
        {
            Assert.Equal(expected, new n_5CZ13_PD_msg_NepretrzityOdpocinekVe14MeneNez70(Den, Den.AddHours(336), minut).Zavaznost);
        }

        [Theory]
        [InlineData(5800, AetrMessage.AetrMessageZavaznost.Mirne)]
        [InlineData(6500, AetrMessage.AetrMessageZavaznost.Zavazne)]
        [InlineData(7000, AetrMessage.AetrMessageZavaznost.VelmiZavazne)]
        public void TwoWeekDrivingOver90Hours_WorstExcessRatesHighest(double minut, AetrMessage.AetrMessageZavaznost expected)
        {
            Assert.Equal(expected, new n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin(Den, Den.AddDays(14), minut).Zavaznost);
        }

        [Theory]
        [InlineData(290, AetrMessage.AetrMessageZavaznost.Mirne)]
        [InlineData(330, AetrMessage.AetrMessageZavaznost.Zavazne)]
        [InlineData(400, AetrMessage.AetrMessageZavaznost.VelmiZavazne)]
        public void CZ13DrivingWithoutBreak_HasASeriousBand(double minut, AetrMessage.AetrMessageZavaznost expected)
        {
            Assert.Equal(expected, new n_CZ13_MHD_msg_NedodrzeniPrestavkyVRizeni(Den, Den.AddMinutes(minut), minut, 0).Zavaznost);
        }

        // 589 shift over 13 hours: the bands are 14 and 15 hours of the shift, so a longer shift
        // is graded more severe.
        [Theory]
        [InlineData(870, AetrMessage.AetrMessageZavaznost.Zavazne)]
        [InlineData(960, AetrMessage.AetrMessageZavaznost.VelmiZavazne)]
        public void Shift589Over13Hours_GradedByShiftLength(double minut, AetrMessage.AetrMessageZavaznost expected)
        {
            Assert.Equal(expected, new n_589_5A_msg_DelkaSmenyPrekracuje13Hodin(Den, Den.AddMinutes(minut), minut).Zavaznost);
            Assert.Equal(expected, new n_589_PD_CR_msg_DelkaSmenyPrekracuje13Hodin(Den, Den.AddMinutes(minut), minut).Zavaznost);
        }

        // Hand-entered 165/2014 findings: the calibration finding cites the article of the
        // repair finding, and the analog card finding has its own text.
        [Fact]
        public void Findings165_CiteTheirOwnArticleAndText()
        {
            Assert.Equal(new n_165_msg_NespravneOpravenyTachograf().Clanek, new n_165_msg_NespravneKalibrovanyTachograf().Clanek);
            Assert.NotEqual(new n_165_msg_ChybnyPocetListu().Text, new n_165_msg_NepredlozenaKartaRidiceAnalog().Text);
            Assert.Equal(new n_165_msg_NepredlozenaKartaRidiceDigi().Text, new n_165_msg_NepredlozenaKartaRidiceAnalog().Text);
        }
    }
}
