/*
 * Calendar helpers: extensions that cut a DateTime down to the start of a second, minute, hour,
 * day, week, month or year, plus minute, month and week-number arithmetic, interval overlap, and
 * UTC conversion through a given zone. Month and weekday labels are kept in static bbL fields and
 * turned into strings by an explicit cast. The truncating methods rebuild the value with the
 * DateTime constructor, so their results have Kind Unspecified. StartOfTheWeek builds on
 * StartOfTheDay, and WeekOfTheYear calls itself for dates that belong to the previous year's last
 * week.
 */
using lornerex.App;
using System;

namespace lornerex.Extensions
{
    public static class DateTime_Extensions
    {

        /// <summary>
        /// Month labels in calendar order; MonthName maps 1 to 12 onto them in this sequence.
        /// </summary>
        public static readonly bbL strLeden = new bbL("Leden", "měsíc");
        public static readonly bbL strUnor = new bbL("Únor", "měsíc");
        public static readonly bbL strBrezen = new bbL("Březen", "měsíc");
        public static readonly bbL strDuben = new bbL("Duben", "měsíc");
        public static readonly bbL strKveten = new bbL("Květen", "měsíc");
        public static readonly bbL strCerven = new bbL("Červen", "měsíc");
        public static readonly bbL strCervenec = new bbL("Červenec", "měsíc");
        public static readonly bbL strSrpen = new bbL("Srpen", "měsíc");
        public static readonly bbL strZari = new bbL("Září", "měsíc");
        public static readonly bbL strRijen = new bbL("Říjen", "měsíc");
        public static readonly bbL strListopad = new bbL("Listopad", "měsíc");
        public static readonly bbL strProsinec = new bbL("Prosinec", "měsíc");
        //
        public static readonly bbL strPO = new bbL("PO", "pondělí");
        /// <summary>
        /// Together with strPO above, these are the weekday labels Monday through Sunday that
        /// DayShortName chooses from.
        /// </summary>
        public static readonly bbL strUT = new bbL("ÚT", "úterý");
        public static readonly bbL strST = new bbL("ST", "středa");
        public static readonly bbL strCT = new bbL("ČT", "čtvrtek");
        public static readonly bbL strPA = new bbL("PÁ", "pátek");
        public static readonly bbL strSO = new bbL("SO", "sobota");
        public static readonly bbL strNE = new bbL("NE", "neděle");

        /// <summary>
        /// Drops everything below a tenth of a second, so 567 ms becomes 500 ms; ticks below one
        /// millisecond are lost as well.
        /// </summary>
        public static DateTime StartOfTheSecondTenths(this DateTime datetime)
        {
            int safeMilliseconds = (datetime.Millisecond / 100) * 100;
            return new DateTime(datetime.Year, datetime.Month, datetime.Day, datetime.Hour, datetime.Minute, datetime.Second, safeMilliseconds);
        }

        public static DateTime StartOfTheSecond(this DateTime datetime)
        {
            return new DateTime(datetime.Year, datetime.Month, datetime.Day, datetime.Hour, datetime.Minute, datetime.Second, 0);
        }

        public static DateTime StartOfTheMinute(this DateTime datetime)
        {
            return new DateTime(datetime.Year, datetime.Month, datetime.Day, datetime.Hour, datetime.Minute, 0, 0);
        }

        public static DateTime StartOfTheHour(this DateTime datetime)
        {
            return new DateTime(datetime.Year, datetime.Month, datetime.Day, datetime.Hour, 0, 0, 0);
        }

        public static DateTime StartOfTheDay(this DateTime datetime)
        {
            return new DateTime(datetime.Year, datetime.Month, datetime.Day, 0, 0, 0, 0);
        }

        public static DateTime StartOfTheMonth(this DateTime datetime)
        {
            return new DateTime(datetime.Year, datetime.Month, 1, 0, 0, 0, 0);
        }

        public static DateTime StartOfTheYear(this DateTime datetime)
        {
            return new DateTime(datetime.Year, 1, 1, 0, 0, 0, 0);
        }

        /// <summary>
        /// Fractional minutes from start to end, negative when end comes first; 10:00 to 11:30
        /// gives 90.
        /// </summary>
        public static double MinuteSpan(this DateTime start, DateTime end)
        {
            TimeSpan dif = end.Subtract(start);
            return dif.TotalMinutes;
        }

        /// <summary>
        /// Weeks start on Monday: the value is first cut to midnight, then moved back by its
        /// weekday's distance from Monday, so a Sunday goes back six days.
        /// </summary>
        public static DateTime StartOfTheWeek(this DateTime time)
        {
            time = time.StartOfTheDay();
            switch (time.DayOfWeek)
            {
                case DayOfWeek.Monday: return time;
                case DayOfWeek.Tuesday: return time.AddDays(-1);
                case DayOfWeek.Wednesday: return time.AddDays(-2);
                case DayOfWeek.Thursday: return time.AddDays(-3);
                case DayOfWeek.Friday: return time.AddDays(-4);
                case DayOfWeek.Saturday: return time.AddDays(-5);
                case DayOfWeek.Sunday: return time.AddDays(-6);
                default: return time;
            }
        }

        /// <summary>
        /// DayOfWeek numbers Sunday as 0, so it is remapped to 7 to make Monday to Sunday 1 to 7.
        /// firstWeekDaysC is the number of days in the first, possibly partial, week. For a year
        /// that starts on Monday it is 7, so the 8th of January gives ceil(1/7) = 1, plus 1 = week
        /// 2.
        /// </summary>
        public static int WeekOfTheYear(this DateTime date)
        {
            bool longWeek = false;

            int daysTot = date.DayOfYear;
            int firstWeekDayTot = (int)(new DateTime(date.Year, 1, 1).DayOfWeek);
            int lastWeekDayTot = (int)(new DateTime(date.Year, 12, 31).DayOfWeek);

            if (firstWeekDayTot == 0) firstWeekDayTot = 7;
            if (lastWeekDayTot == 0) lastWeekDayTot = 7;

            int firstWeekDaysC = 8 - firstWeekDayTot;

            // Only a year that begins or ends on Thursday may have week 53; in any other year a
            // result above 52 is reported as week 1.
            if (firstWeekDayTot == 4 || lastWeekDayTot == 4) longWeek = true;
            int weekNo = (int)Math.Ceiling((daysTot - firstWeekDaysC) / 7d);
            if (firstWeekDaysC >= 4) weekNo++;
            if (weekNo > 52 && !longWeek) weekNo = 1;
            // Zero means the date lies in a short first week that is counted with the previous
            // year. For example, a year starting on Friday has firstWeekDaysC 3, and its 1st of
            // January gives ceil(-2/7) = 0, so the week number of the previous 31st of December is
            // used.
            if (weekNo == 0) weekNo = WeekOfTheYear(new DateTime(date.Year - 1, 12, 31));
            return weekNo;
        }

        /// <summary>
        /// Whole calendar months from t2 to t1, ignoring days: March of one year against December
        /// of the year before gives 12 + (3 - 12) = 3. The result is negative when t1 is earlier.
        /// </summary>
        public static int MonthSpan(this DateTime t1, DateTime t2)
        {
            int monthDif = t1.Month - t2.Month;
            return (t1.Year - t2.Year) * 12 + monthDif;
        }

        /// <summary>
        /// Only the default labels are available: any non-null code throws NotSupportedException,
        /// and a month outside 1 to 12 throws.
        /// </summary>
        public static string MonthName(int month, string code = null)
        {
            if (code != null) throw new NotSupportedException();
            switch (month)
            {
                case 1: return (string)strLeden;
                case 2: return (string)strUnor;
                case 3: return (string)strBrezen;
                case 4: return (string)strDuben;
                case 5: return (string)strKveten;
                case 6: return (string)strCerven;
                case 7: return (string)strCervenec;
                case 8: return (string)strSrpen;
                case 9: return (string)strZari;
                case 10: return (string)strRijen;
                case 11: return (string)strListopad;
                case 12: return (string)strProsinec;
                default: throw new Exception("Unknown month");
            }
        }

        /// <summary>
        /// Returns "?" for a DayOfWeek value outside the seven defined days.
        /// </summary>
        public static string DayShortName(DayOfWeek day)
        {
            if (day == DayOfWeek.Monday) return (string)strPO;
            if (day == DayOfWeek.Tuesday) return (string)strUT;
            if (day == DayOfWeek.Wednesday) return (string)strST;
            if (day == DayOfWeek.Thursday) return (string)strCT;
            if (day == DayOfWeek.Friday) return (string)strPA;
            if (day == DayOfWeek.Saturday) return (string)strSO;
            if (day == DayOfWeek.Sunday) return (string)strNE;
            return "?";
        }


        /// <summary>
        /// Both intervals are treated as half-open [start, end), so touching intervals such as
        /// 10-12 and 12-14 do not intersect. Containment in either direction is caught by the first
        /// or the third test.
        /// </summary>
        public static bool Intersects(DateTime I1start, DateTime I1end, DateTime I2start, DateTime I2End)
        {
            if (I2start >= I1start && I2start < I1end) return true;
            if (I2End > I1start && I2End <= I1end) return true;
            if (I1start >= I2start && I1start < I2End) return true;
            if (I1end > I2start && I1end <= I2End) return true;
            return false;
        }


        /// <summary>
        /// Clearing the Kind makes GetUtcOffset read the value as wall-clock time in the given
        /// zone, and that offset is then subtracted: 10:00 at offset +01:00 becomes 09:00 UTC.
        /// </summary>
        public static DateTime ConvertToUtc(DateTime localTime, TimeZoneInfo local)
        {
            localTime = DateTime.SpecifyKind(localTime, DateTimeKind.Unspecified);

            return DateTime.SpecifyKind(localTime - local.GetUtcOffset(localTime), DateTimeKind.Utc);
        }

        /// <summary>
        /// Adds the zone's offset at the given UTC instant and stamps the result Local, whichever
        /// zone was passed.
        /// </summary>
        public static DateTime ConvertFromUtc(DateTime utcTime, TimeZoneInfo local)
        {
            utcTime = DateTime.SpecifyKind(utcTime, DateTimeKind.Utc);

            return DateTime.SpecifyKind(utcTime + local.GetUtcOffset(utcTime), DateTimeKind.Local);
        }

    }
}
