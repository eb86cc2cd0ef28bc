/*
 * Calendar helpers on DateTime: truncation to the start of a tenth of a second, second, minute,
 * hour, day, week, month or year, plus week numbering, month differences, interval overlap, short
 * day and month name lookup, and conversion between UTC and a given TimeZoneInfo. Truncation
 * rebuilds the value from its fields, so the result has Kind Unspecified and drops ticks below the
 * millisecond. StartOfTheWeek builds on StartOfTheDay and treats Monday as the first day. The name
 * lookups return bbL fields through an implicit conversion to string.
 */
using System;

namespace lornerex
{
    [lornerex.App.bbLngLevelEVER]
    public class bbDateTime
    {
        /// <summary>
        /// Keeps only whole tenths of the millisecond part: 987 ms becomes 900 ms.
        /// </summary>
        static public DateTime StartOfTheSecondTenths(DateTime datetime)
        {
            int ms = (datetime.Millisecond / 100) * 100;
            return new DateTime(datetime.Year, datetime.Month,
                                datetime.Day, datetime.Hour,
                                datetime.Minute, datetime.Second, ms);
        }
        static public DateTime StartOfTheSecond(DateTime datetime)
        {
            return new DateTime(datetime.Year, datetime.Month,
                                datetime.Day, datetime.Hour,
                                datetime.Minute, datetime.Second, 0);
        }
        static public DateTime StartOfTheMinute(DateTime datetime)
        {
            return new DateTime(datetime.Year, datetime.Month,
                                datetime.Day, datetime.Hour,
                                datetime.Minute, 0, 0);
        }
        static public DateTime StartOfTheHour(DateTime datetime)
        {
            return new DateTime(datetime.Year, datetime.Month,
                                datetime.Day, datetime.Hour,
                                0, 0, 0);
        }
        static public DateTime StartOfTheDay(DateTime datetime)
        {
            return new DateTime(datetime.Year, datetime.Month,
                                datetime.Day, 0, 0, 0, 0);
        }
        static public DateTime StartOfTheMonth(DateTime datetime)
        {
            return new DateTime(datetime.Year, datetime.Month,
                                1, 0, 0, 0, 0);
        }
        static public DateTime StartOfTheYear(DateTime datetime)
        {
            return new DateTime(datetime.Year, 1,
                                1, 0, 0, 0, 0);

        }
        /// <summary>
        /// Signed and fractional: 90 seconds gives 1.5, and an end before start gives a negative
        /// value.
        /// </summary>
        static public double MinuteSpan(DateTime start, DateTime end)
        {
            TimeSpan T = end.Subtract(start);
            return T.TotalMinutes;
        }
        /// <summary>
        /// Steps back to Monday of the same week at midnight. A Sunday goes back six days, so
        /// Sunday counts as the last day of a week.
        /// </summary>
        static public DateTime StartOfTheWeek(DateTime time)
        {
            time = StartOfTheDay(time);
            switch (time.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return time;
                case DayOfWeek.Tuesday:
                    return time.AddDays(-1);
                case DayOfWeek.Wednesday:
                    return time.AddDays(-2);
                case DayOfWeek.Thursday:
                    return time.AddDays(-3);
                case DayOfWeek.Friday:
                    return time.AddDays(-4);
                case DayOfWeek.Saturday:
                    return time.AddDays(-5);
                case DayOfWeek.Sunday:
                    return time.AddDays(-6);
                default:
                    return time;
            }
        }
        /// <summary>
        /// Numbers Monday-based weeks. jan_1 and dec_31 are weekday numbers with Sunday moved from
        /// 0 to 7, and first_monday = 8 - jan_1 is the day of year of the first Sunday. In a year
        /// starting on a Thursday, jan_1 = 4 and first_monday = 4. Day 1 then gives ceiling(-3/7.0)
        /// = 0, and the increment below makes it week 1.
        /// </summary>
        static public int WeekOfTheYear(DateTime date)
        {
            bool lookout = false;
            int day_of_year = date.DayOfYear;
            int jan_1 = Convert.ToInt32(new DateTime(date.Year, 1, 1).DayOfWeek);
            int dec_31 = Convert.ToInt32(new DateTime(date.Year, 12, 31).DayOfWeek);

            if (jan_1 == 0)
            {
                jan_1 = 7;
            }

            if (dec_31 == 0)
            {
                dec_31 = 7;
            }

            int first_monday = 8 - jan_1;

            if ((jan_1 == 4) || (dec_31 == 4))
            {
                lookout = true;
            }

            int week_of_year = (int)Math.Ceiling((day_of_year - first_monday) / 7.0);

            // A first partial week of four or more days, with the year starting Monday to
            // Thursday, counts as week 1, which shifts every week up by one.
            if (first_monday >= 4)
                week_of_year++;

            // A week 53 is kept only when the year starts or ends on a Thursday; otherwise those
            // days become week 1. For example, a non-leap year starting on a Tuesday computes day
            // 365 as 53, which becomes 1.
            if ((week_of_year > 52) && (!lookout))
                week_of_year = 1;

            // Days before the first counted week take the number of the previous year's last day.
            // In a year starting on a Friday, day 1 gives ceiling(-2/7.0) = 0. The prior year then
            // ends on a Thursday, so the recursion yields 53.
            if (week_of_year == 0)
                week_of_year = WeekOfTheYear(new DateTime(date.Year - 1, 12, 31));

            return week_of_year;
        }
        /// <summary>
        /// Counts month boundaries and ignores days: t1 in March and t2 in November of the previous
        /// year give 12 + (3 - 11) = 4. The result is negative when t1 is earlier.
        /// </summary>
        static public int MonthSpan(DateTime t1, DateTime t2)
        {
            int span = t1.Month - t2.Month;
            return (t1.Year - t2.Year) * 12 + span;
        }

        /// <summary>
        /// Twelve month-name fields in calendar order, read by MonthName.
        /// </summary>
        static public readonly lornerex.App.bbL strLeden = new lornerex.App.bbL(d.dp.퀑(), d.dp.퀣());
        static public readonly lornerex.App.bbL strUnor = new lornerex.App.bbL(d.dp.큎(), d.dp.퀣());
        static public readonly lornerex.App.bbL strBrezen = new lornerex.App.bbL(d.dp.큕(), d.dp.퀣());
        static public readonly lornerex.App.bbL strDuben = new lornerex.App.bbL(d.dp.퀩(), d.dp.퀣());
        static public readonly lornerex.App.bbL strKveten = new lornerex.App.bbL(d.dp.쿿(), d.dp.퀣());
        static public readonly lornerex.App.bbL strCerven = new lornerex.App.bbL(d.dp.큘(), d.dp.퀣());
        static public readonly lornerex.App.bbL strCervenec = new lornerex.App.bbL(d.dp.큣(), d.dp.퀣());
        static public readonly lornerex.App.bbL strSrpen = new lornerex.App.bbL(d.dp.큁(), d.dp.퀣());
        static public readonly lornerex.App.bbL strZari = new lornerex.App.bbL(d.dp.큈(), d.dp.퀣());
        static public readonly lornerex.App.bbL strRijen = new lornerex.App.bbL(d.dp.큀(), d.dp.퀣());
        static public readonly lornerex.App.bbL strListopad = new lornerex.App.bbL(d.dp.퀓(), d.dp.퀣());
        static public readonly lornerex.App.bbL strProsinec = new lornerex.App.bbL(d.dp.큩(), d.dp.퀣());

        /// <summary>
        /// Maps 1 to 12 onto the month fields; any other number throws.
        /// </summary>
        static public string MonthName(int month, string code = null)
        {
            if (code != null)
                throw new NotImplementedException();

            switch (month)
            {
                case 1:
                    return strLeden;
                case 2:
                    return strUnor;
                case 3:
                    return strBrezen;
                case 4:
                    return strDuben;
                case 5:
                    return strKveten;
                case 6:
                    return strCerven;
                case 7:
                    return strCervenec;
                case 8:
                    return strSrpen;
                case 9:
                    return strZari;
                case 10:
                    return strRijen;
                case 11:
                    return strListopad;
                case 12:
                    return strProsinec;
                default:
                    throw new Exception(d.dp.퀍());
            }
        }

        /// <summary>
        /// Seven short day-name fields, Monday first, read by DayShortName.
        /// </summary>
        static public readonly lornerex.App.bbL strPO = new lornerex.App.bbL(d.dp.퀹(), d.dp.큍());
        static public readonly lornerex.App.bbL strUT = new lornerex.App.bbL(d.dp.퀨(), d.dp.큐());
        static public readonly lornerex.App.bbL strST = new lornerex.App.bbL(d.dp.큒(), d.dp.쿱());
        static public readonly lornerex.App.bbL strCT = new lornerex.App.bbL(d.dp.큔(), d.dp.퀉());
        static public readonly lornerex.App.bbL strPA = new lornerex.App.bbL(d.dp.쿽(), d.dp.퀟());
        static public readonly lornerex.App.bbL strSO = new lornerex.App.bbL(d.dp.퀔(), d.dp.퀿());
        static public readonly lornerex.App.bbL strNE = new lornerex.App.bbL(d.dp.큟(), d.dp.큉());
        /// <summary>
        /// A DayOfWeek outside the seven named values, such as one cast from 9, falls through to
        /// d.dp.쿲() instead of throwing.
        /// </summary>
        static public string DayShortName(DayOfWeek day)
        {

            if (day == DayOfWeek.Monday) return strPO;
            else
                if (day == DayOfWeek.Tuesday) return strUT;
            else
                    if (day == DayOfWeek.Wednesday) return strST;
            else
                        if (day == DayOfWeek.Thursday) return strCT;
            else
                            if (day == DayOfWeek.Friday) return strPA;
            else
                                if (day == DayOfWeek.Saturday) return strSO;
            else
                                    if (day == DayOfWeek.Sunday) return strNE;
            else return d.dp.쿲();
        }

        /// <summary>
        /// Treats both intervals as half-open, start included and end excluded, so [0,10) and
        /// [10,20) do not intersect while identical non-empty intervals do. The four tests check
        /// either interval starting or ending inside the other, which also covers containment.
        /// </summary>
        static public bool Intersects(DateTime I1start, DateTime I1end, DateTime I2start, DateTime I2End)
        {
            if ((I2start >= I1start) && (I2start < I1end)) return true;
            if ((I2End > I1start) && (I2End <= I1end)) return true;
            if ((I1start >= I2start) && (I1start < I2End)) return true;
            if ((I1end > I2start) && (I1end <= I2End)) return true;
            return false;
        }

        /// <summary>
        /// Převede lokální čas na UTC s ohledem na zadané časové pásmo (včetně DST).
        /// Vstupní hodnota by měla být v místním čase zadaného pásma.
        /// </summary>
        /// <param name="localTime">Lokální čas (může být Unspecified nebo Local)</param>
        /// <param name="local">Časové pásmo, ve kterém je localTime zadán</param>
        /// <returns>Datum v UTC (DateTimeKind.Utc)</returns>
        static public DateTime ConvertToUtc(DateTime localTime, TimeZoneInfo local)
        {
            // kind nastavíme na Unspecified, aby se čas bral jako čas zadaného pásma
            localTime = DateTime.SpecifyKind(localTime, DateTimeKind.Unspecified);

            // Převod na UTC pomocí offsetu vypočteného pro konkrétní datum/čas (bere ohled na DST)
            return DateTime.SpecifyKind(localTime - local.GetUtcOffset(localTime), DateTimeKind.Utc);
        }

        /// <summary>
        /// Převede UTC čas do lokálního času daného časovým pásmem.
        /// Výsledek je v místním čase zadaného pásma.
        /// </summary>
        /// <param name="utcTime">Čas v UTC (může být Unspecified nebo Utc)</param>
        /// <param name="local">Časové pásmo, do kterého se má převést</param>
        /// <returns>Datum v lokálním čase (DateTimeKind.Local)</returns>
        static public DateTime ConvertFromUtc(DateTime utcTime, TimeZoneInfo local)
        {
            // pokud je kind neznámý, nastavíme na Utc
            utcTime = DateTime.SpecifyKind(utcTime, DateTimeKind.Utc);

            // Převod z UTC na lokální čas pomocí offsetu pro dané datum/čas (zohledňuje DST)
            return DateTime.SpecifyKind(utcTime + local.GetUtcOffset(utcTime), DateTimeKind.Local);
        }
    }
}
