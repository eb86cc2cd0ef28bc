/*
 * Extension and static helpers that format minute counts as h:mm or h:mm:ss text, fill numbered
 * placeholders in texts, and round times down to the minute, the day or the Monday-based week. The
 * Local variants take a UTC time, find the day or week boundary in the given time zone, and
 * convert that boundary back to UTC. A null zone means UTC.
 */
using System;
using lornerex.App;

namespace lornerex.Welmerio.AetrIII.Libs
{
    /// <summary>
    /// Time and text helpers of the evaluation. Times are in minutes; weeks start on Monday.
    /// </summary>
    public static class AetrUtils
    {
        /// <summary>Puts args in place of {0}, {1}, ... in text; a null argument gives an empty string.</summary>
        public static string PrepareParams(this string text, params string[] args)
        {
            string result = text ?? string.Empty;
            if (args == null)
                return result;
            // Replacements run in index order on the growing result, so text put in for {0} that
            // itself contains {1} is replaced again in the next step.
            for (int i = 0; i < args.Length; i++)
                result = result.Replace("{" + i + "}", args[i] ?? string.Empty);
            return result;
        }

        public static string PrepareParams(this bbL text, params string[] args)
        {
            return PrepareParams((string)text, args);
        }

        /// <summary>Minutes as hours and minutes: 605 gives "10:05", -90 gives "-1:30".</summary>
        public static string MinToHHMMStr(this double minutes)
        {
            // Rounds the absolute value to whole minutes before splitting it. Hours are not
            // capped, so 1500 gives "25:00", and -0.4 rounds to 0 and prints "0:00" without a
            // sign.
            long m = (long)Math.Round(Math.Abs(minutes));
            return (minutes < 0 && m > 0 ? "-" : "") + (m / 60).ToString() + ":" + (m % 60).ToString("00");
        }

        /// <summary>Minutes with seconds: 90.5 gives "1:30:30".</summary>
        public static string MinToHHMMSSStr(double minutes)
        {
            // Works in whole seconds: 90.5 minutes is 5430 s, which splits into 1 h, 30 min and 30
            // s.
            long s = (long)Math.Round(Math.Abs(minutes) * 60);
            return (minutes < 0 && s > 0 ? "-" : "") + (s / 3600).ToString() + ":" + (s / 60 % 60).ToString("00") + ":" + (s % 60).ToString("00");
        }

        public static string MinToHHMMSSStr(TimeSpan span)
        {
            return MinToHHMMSSStr(span.TotalMinutes);
        }

        public static string MinToStr(double minutes)
        {
            return MinToHHMMStr(minutes);
        }

        public static double MinuteSpan(DateTime start, DateTime end)
        {
            return (end - start).TotalMinutes;
        }

        public static double MinuteSpan(this TimeSpan span)
        {
            return span.TotalMinutes;
        }

        public static DateTime StartOfTheMinute(DateTime time)
        {
            // Keeps Kind, so a UTC time stays UTC.
            return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0, time.Kind);
        }

        public static DateTime StartOfTheDay(DateTime time)
        {
            return new DateTime(time.Year, time.Month, time.Day, 0, 0, 0, time.Kind);
        }

        public static DateTime StartOfTheWeek(DateTime time)
        {
            // DayOfWeek counts Sunday as 0. Adding 6 and taking mod 7 gives the days since Monday,
            // so a Sunday steps back 6 days and a Monday 0.
            int back = ((int)time.DayOfWeek + 6) % 7;
            return StartOfTheDay(time).AddDays(-back);
        }

        /// <summary>UTC start of the local day (in timeZone) that holds the UTC time.</summary>
        public static DateTime StartOfTheDayLocal(this DateTime utc, TimeZoneInfo timeZone)
        {
            // Setting Kind to Unspecified makes the conversion read the value as UTC, whatever
            // Kind it carried.
            DateTime local = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utc, DateTimeKind.Unspecified), timeZone ?? TimeZoneInfo.Utc);
            return ToUtc(StartOfTheDay(local), timeZone);
        }

        /// <summary>UTC start of the local week (Monday 00:00 in timeZone) that holds the UTC time.</summary>
        public static DateTime StartOfTheWeekLocal(this DateTime utc, TimeZoneInfo timeZone)
        {
            DateTime local = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utc, DateTimeKind.Unspecified), timeZone ?? TimeZoneInfo.Utc);
            return ToUtc(StartOfTheWeek(local), timeZone);
        }

        public static DateTime EndOfTheWeekLocal(this DateTime utc, TimeZoneInfo timeZone)
        {
            DateTime local = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utc, DateTimeKind.Unspecified), timeZone ?? TimeZoneInfo.Utc);
            // The end is the next Monday 00:00, the first moment of the following week.
            return ToUtc(StartOfTheWeek(local).AddDays(7), timeZone);
        }

        private static DateTime ToUtc(DateTime local, TimeZoneInfo timeZone)
        {
            // An Unspecified Kind avoids the exception ConvertTimeToUtc raises for a Local-kind
            // value paired with another zone. A local midnight that the zone skips still makes it
            // throw.
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(local, DateTimeKind.Unspecified), timeZone ?? TimeZoneInfo.Utc);
        }
    }
}
