/*
 * Static helpers that turn tachograph-report data into display text: dates and time spans,
 * activity and card codes, enum states, rule-violation message types and code tables all become
 * localized strings built from REPLNG captions and FmtTexts pieces. The interval setters compose a
 * "from … to …" line and write it into a report element through bbReport.SetValue, and GetCheckTo
 * decides how the end of the range reads. Compare and the FillStats methods work as a pair:
 * Compare keeps a running leader and tie count across drivers, and FillStats writes the result.
 * TextKod, TextUserKod, r900ErrKod and TextKodOZN share the same FmtTexts code values, so a code
 * added to one table usually needs matching entries in the others. Apart from MoveNoFirm, every
 * member is static and keeps no state of its own; GetCheckTo also reads persconst.My.rpexact().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lornerex.Libs.Report;
using lornerex.Welmerio.Design;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Normy;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public partial class Fmt : bbReport
    {
        /// <summary>
        /// Rebuilds the value from year through minute, so seconds and fractions of a second are
        /// dropped. For example, 14:37:52.300 becomes 14:37:00.000. The result has
        /// DateTimeKind.Unspecified whatever the input's Kind was, which matters if it is later
        /// passed to ToLocalTime.
        /// </summary>
        public static DateTime ToSecondZero(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
        }

        /// <summary>
        /// Formats the value exactly as given, with no time-zone conversion, as the current
        /// culture's short date, then FmtTexts.Separator(), then the short time. Seconds never
        /// show.
        /// </summary>
        public static string ToShortDateTimeString(DateTime date)
        {
            return date.ToShortDateString() + FmtTexts.Separator() + date.ToShortTimeString();
        }

        /// <summary>
        /// Both halves call rXXX.DateFinal with the same date and utc flag, and that call decides
        /// which instant is shown. The layout matches the plain overload: short date, separator,
        /// short time.
        /// </summary>
        public static string ToShortDateTimeString(DateTime date, bool utc)
        {
            return rXXX.DateFinal(date, utc).ToShortDateString() + FmtTexts.Separator() + rXXX.DateFinal(date, utc).ToShortTimeString();
        }

        /// <summary>
        /// Same layout as the other overloads, but the shown instant comes from rXXX.DateFinal with
        /// a time-zone id instead of a utc flag. SetReportInterval has an overload that takes a
        /// tzid and uses the same conversion for the report header.
        /// </summary>
        public static string ToShortDateTimeString(DateTime date, string timezoneid)
        {
            return rXXX.DateFinal(date, timezoneid).ToShortDateString() + FmtTexts.Separator() + rXXX.DateFinal(date, timezoneid).ToShortTimeString();
        }

        /// <summary>
        /// ToLocalTime is applied separately for the date and for the time. For a value whose Kind
        /// is Unspecified, .NET treats the input as UTC and shifts it to local time; a Local value
        /// is returned unchanged.
        /// </summary>
        public static string ToLocalShortDateTimeString(DateTime date)
        {
            return date.ToLocalTime().ToShortDateString() + FmtTexts.Separator() + date.ToLocalTime().ToShortTimeString();
        }

        /// <summary>
        /// Uses the Days, Hours and Minutes components with no zero padding. For example, 1 day 2 h
        /// 5 min gives "1", DaySeparator, "2", TimeSeparator, "5". DateTimeToDayHHodMinString uses
        /// the same separators but pads hours and minutes to two digits.
        /// </summary>
        public static string ToShortDateTimeString(TimeSpan span)
        {
            return span.Days.ToString() + FmtTexts.DaySeparator() + span.Hours.ToString() + FmtTexts.TimeSeparator() + span.Minutes.ToString();
        }

        /// <summary>
        /// Like ToShortDateTimeString, but uses the culture's long time pattern, so seconds are
        /// included. No conversion is applied to the value.
        /// </summary>
        public static string ToShortDateLongTimeString(DateTime date)
        {
            return date.ToShortDateString() + FmtTexts.Separator() + date.ToLongTimeString();
        }

        /// <summary>
        /// Long-time variant of the utc overload. The shown instant is whatever rXXX.DateFinal
        /// returns for this date and flag, and it is computed once for the date part and once for
        /// the time part.
        /// </summary>
        public static string ToShortDateLongTimeString(DateTime date, bool utc)
        {
            return rXXX.DateFinal(date, utc).ToShortDateString() + FmtTexts.Separator() + rXXX.DateFinal(date, utc).ToLongTimeString();
        }


        /// <summary>
        /// Compares the code against three FmtTexts codes and returns the matching REPLNG caption
        /// for load, unload or both. Any other value, null included, gets FmtTexts.NoLoadUnload()
        /// rather than an exception, so unknown codes still print.
        /// </summary>
        public static string GetLoadUnload(string s)
        {
            if (s == FmtTexts.LoadCode())
                return (string)REPLNG.nakladka;
            if (s == FmtTexts.UnloadCode())
                return (string)REPLNG.vykladka;
            if (s == FmtTexts.LoadUnloadCode())
                return (string)REPLNG.navykladka;
            return FmtTexts.NoLoadUnload();

        }

        /// <summary>
        /// Joins the items with FmtTexts.ListSeparator(), skipping empty strings so no doubled
        /// separators appear. For example, {"A", "", "B"} gives "A", separator, "B", and an
        /// all-empty array gives "". A null array throws when the loop starts.
        /// </summary>
        public static string TextOddCarkou(string[] data)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            foreach (string s in data)
            {
                // Only string.Empty is filtered. A null item passes this test, but appending null
                // adds no text, so a null after the first item leaves a separator with nothing
                // after it.
                if (s != string.Empty)
                {
                    // The separator goes only between items, never before the first. The builder's
                    // length tells whether anything has been written yet.
                    if (str.Length == 0)
                    {
                        str.Append(s);
                    }
                    else
                    {
                        str.Append(FmtTexts.ListSeparator());
                        str.Append(s);
                    }
                }
            }
            return str.ToString();
        }
        #region Date - Time Convert
        /// <summary>
        /// Rounds to the nearest midnight using the hour alone. Times from 12:00 onward move to the
        /// next day's 00:00; earlier times go back to the same day's 00:00. For example, 13:05
        /// becomes the following midnight and 11:59 stays on its day. The result's Kind is
        /// Unspecified.
        /// </summary>
        public static DateTime NearStartOfTheDay(DateTime date)
        {
            // AddDays(1) runs before the date is rebuilt, so month and year ends roll over
            // correctly: 18:00 on a month's last day becomes 00:00 on the first of the next month.
            if (date.Hour >= 12)
            {
                date = date.AddDays(1);
                return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
            }
            return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);

        }

        /// <summary>
        /// Truncates to 00:00:00 of the same calendar day and drops the Kind, which becomes
        /// Unspecified.
        /// </summary>
        public static DateTime StartOfTheDay(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
        }

        /// <summary>
        /// Adds one day first and then truncates, so any time on a given day, including 00:00
        /// itself, maps to the start of the following day.
        /// </summary>
        public static DateTime StartOfTheNextDay(DateTime date)
        {
            DateTime next = date.AddDays(1);
            return new DateTime(next.Year, next.Month, next.Day, 0, 0, 0);
        }

        /// <summary>
        /// Each part is a component rather than a total: Days, then Hours in 0–23, then Minutes in
        /// 0–59, each followed by its FmtTexts unit. For example, 1,505 minutes gives "1" days, "1"
        /// hours, "5" minutes.
        /// </summary>
        public static string DateTimeToDdHhMmString(TimeSpan span)
        {
            return span.Days.ToString() + FmtTexts.DaysUnit() + span.Hours.ToString() + FmtTexts.HoursUnit() + span.Minutes.ToString() + FmtTexts.MinutesUnit();
        }

        /// <summary>
        /// Fractions of a minute are cut off by the int cast before the span is built: 90.9 becomes
        /// 90 minutes, which formats as 0 days 1 h 30 min.
        /// </summary>
        public static string DateTimeToDdHhMmString(double minutes)
        {
            return DateTimeToDdHhMmString(new TimeSpan(0, 0, (int)minutes, 0));
        }

        /// <summary>
        /// Hours come from Math.Floor(TotalHours), so whole days are folded into the hour count.
        /// For example, 1,500 minutes gives "25", HoursUnit, "0", MinutesSuffix. Minutes are not
        /// padded.
        /// </summary>
        public static string DateTimeToHhMmString(TimeSpan span)
        {
            return Math.Floor(span.TotalHours).ToString() + FmtTexts.HoursUnit() + span.Minutes.ToString() + FmtTexts.MinutesSuffix();
        }

        /// <summary>
        /// Truncates the minutes to an int and formats them through the TimeSpan overload. For
        /// example, 61.5 gives 1 hour and 1 minute.
        /// </summary>
        public static string DateTimeToHhMmString(double minutes)
        {
            return DateTimeToHhMmString(new TimeSpan(0, 0, (int)minutes, 0));
        }

        /// <summary>
        /// Days, then hours and minutes padded with FmtTexts.TwoDigitFormat(). For example, 1 day 2
        /// h 5 min gives "1", DaySeparator, "02", TimeSeparator, "05".
        /// </summary>
        public static string DateTimeToDayHHodMinString(TimeSpan span)
        {
            return span.Days.ToString() + FmtTexts.DaySeparator() + span.Hours.ToString(FmtTexts.TwoDigitFormat()) + FmtTexts.TimeSeparator() + span.Minutes.ToString(FmtTexts.TwoDigitFormat());
        }

        /// <summary>
        /// Uses the three-argument TimeSpan(hours, minutes, seconds) constructor with the minutes
        /// in the middle slot, which gives the same span as the four-argument form the other minute
        /// overloads use.
        /// </summary>
        public static string DateTimeToDayHHodMinString(double minutes)
        {
            return DateTimeToDayHHodMinString(new TimeSpan(0, (int)minutes, 0));
        }

        /// <summary>
        /// Delegates to the TimeSpan overload after cutting off any fraction of a minute.
        /// </summary>
        public static string DateTimeToHHodMMinString(double minutes)
        {
            return DateTimeToHHodMMinString(new TimeSpan(0, 0, (int)minutes, 0));
        }

        /// <summary>
        /// Total hours, floored, then the REPLNG hour caption, the separator, unpadded minutes and
        /// the minute caption. Whole days count as 24 hours each, so 1,500 minutes shows as 25
        /// hours and 0 minutes.
        /// </summary>
        public static string DateTimeToHHodMMinString(TimeSpan span)
        {
            return Math.Floor(span.TotalHours).ToString() + (string)REPLNG.hod + FmtTexts.Separator() + span.Minutes.ToString() + (string)REPLNG.min;
        }

        /// <summary>
        /// Clock-style total: floored total hours, TimeSeparator, minutes padded to two digits. For
        /// example, 125 minutes gives "2", separator, "05", and 1,500 minutes gives "25",
        /// separator, "00". Seconds are ignored.
        /// </summary>
        public static string DateTimeToHMString(TimeSpan span)
        {
            return Math.Floor(span.TotalHours).ToString() + FmtTexts.TimeSeparator() + span.Minutes.ToString(FmtTexts.TwoDigitFormat());
        }

        public static string DateTimeToHMString(double minutes)
        {
            return DateTimeToHMString(new TimeSpan(0, 0, (int)minutes, 0));
        }

        /// <summary>
        /// Adds a seconds field padded to two digits after the minutes. Hours are floored
        /// TotalHours, so days are folded in.
        /// </summary>
        public static string DateTimeToHMSString(TimeSpan span)
        {
            return Math.Floor(span.TotalHours).ToString() + FmtTexts.TimeSeparator() + span.Minutes.ToString(FmtTexts.TwoDigitFormat()) + FmtTexts.TimeSeparator() + span.Seconds.ToString(FmtTexts.TwoDigitFormat());
        }

        /// <summary>
        /// Builds the hour count from Days × 24 plus the Hours component. For example, 1 day 3 h 5
        /// min 9 s gives "27", separator, "05", separator, "09". Both terms are whole numbers, so
        /// the Floor here does not change the value.
        /// </summary>
        public static string DateTimeToHHMMSSString(TimeSpan span)
        {
            // Days is an int, so this product is exact, and the fractional part of the span never
            // reaches the hour count.
            double _hours = span.Days * 24;

            return Math.Floor(_hours + span.Hours).ToString() + FmtTexts.TimeSeparator() + span.Minutes.ToString(FmtTexts.TwoDigitFormat()) + FmtTexts.TimeSeparator() + span.Seconds.ToString(FmtTexts.TwoDigitFormat());
        }

        /// <summary>
        /// Same output as DateTimeToHMString(double): total hours, TimeSeparator, two-digit
        /// minutes.
        /// </summary>
        public static string DateTimeToHodMinString(double minutes)
        {
            return DateTimeToHMString(new TimeSpan(0, 0, (int)minutes, 0));
        }

        /// <summary>
        /// The int overload needs no truncation and produces the same text as the double overload
        /// for whole minutes.
        /// </summary>
        public static string DateTimeToHMString(int minutes)
        {
            return DateTimeToHMString(new TimeSpan(0, 0, minutes, 0));
        }

        #endregion

        #region Date Convert


        /// <summary>
        /// Maps each DayOfWeek to its full REPLNG name. Only a value cast from an integer outside
        /// the enum reaches the default branch, which throws with FmtTexts.InvalidDayMessage().
        /// GetDOW returns "" in that case instead.
        /// </summary>
        public static string DayName(DayOfWeek day)
        {
            switch (day)
            {
                case DayOfWeek.Monday:
                    return (string)REPLNG.pondeli;
                case DayOfWeek.Tuesday:
                    return (string)REPLNG.utery;
                case DayOfWeek.Wednesday:
                    return (string)REPLNG.streda;
                case DayOfWeek.Thursday:
                    return (string)REPLNG.ctvrtek;
                case DayOfWeek.Friday:
                    return (string)REPLNG.patek;
                case DayOfWeek.Saturday:
                    return (string)REPLNG.sobota;
                case DayOfWeek.Sunday:
                    return (string)REPLNG.nedele;
                default:
                    throw new Exception(FmtTexts.InvalidDayMessage());
            }
        }

        /// <summary>
        /// Short-name version of DayName with the same captions as GetDOW. The two differ only on
        /// an out-of-range value: this method throws, while GetDOW returns an empty string.
        /// </summary>
        public static string ShortDayName(DayOfWeek day)
        {
            switch (day)
            {
                case DayOfWeek.Monday:
                    return (string)REPLNG.po;
                case DayOfWeek.Tuesday:
                    return (string)REPLNG.ut;
                case DayOfWeek.Wednesday:
                    return (string)REPLNG.st;
                case DayOfWeek.Thursday:
                    return (string)REPLNG.ct;
                case DayOfWeek.Friday:
                    return (string)REPLNG.pa;
                case DayOfWeek.Saturday:
                    return (string)REPLNG.so;
                case DayOfWeek.Sunday:
                    return (string)REPLNG.ne;
                default:
                    throw new Exception(FmtTexts.InvalidDayMessage());
            }
        }

        /// <summary>
        /// Accepts 1 through 12 only, so it matches DateTime.Month directly. Zero, 13 or any other
        /// number throws rather than returning an empty caption.
        /// </summary>
        public static string MonthName(int NumMonth)
        {
            switch (NumMonth)
            {
                case 1:
                    return (string)REPLNG.leden;
                case 2:
                    return (string)REPLNG.unor;
                case 3:
                    return (string)REPLNG.brezen;
                case 4:
                    return (string)REPLNG.duben;
                case 5:
                    return (string)REPLNG.kveten;
                case 6:
                    return (string)REPLNG.cerven;
                case 7:
                    return (string)REPLNG.cervenec;
                case 8:
                    return (string)REPLNG.srpen;
                case 9:
                    return (string)REPLNG.zari;
                case 10:
                    return (string)REPLNG.rijen;
                case 11:
                    return (string)REPLNG.listopad;
                case 12:
                    return (string)REPLNG.prosinec;
                default:
                    throw new Exception(FmtTexts.InvalidMonthMessage());
            }
        }

        #endregion
        #region Convert

        /// <summary>
        /// Any failure, whether null, an empty string, text or a value beyond the int range, is
        /// caught and reported as 0, so callers cannot tell a bad string from a real "0". Parsing
        /// uses the current culture.
        /// </summary>
        public static int StringToInt(string s)
        {
            try
            {
                return int.Parse(s);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the parsed value, or -1 when parsing fails, so a real -1 and a failure look the
        /// same to the caller. The first attempt uses the current culture's number format.
        /// </summary>
        public static double StringToDouble(string odo)
        {
            try
            {
                double result;
                // Double.TryParse returns false for null instead of throwing. The later Contains
                // call then throws on null, and the outer catch turns that into -1.
                if (!Double.TryParse(odo, out result))
                {
                    string loc = string.Empty;
                    // The retry with '.' replaced by ',' is attempted only when the text contains
                    // FmtTexts.DaySeparator(). Any other text that fails the first parse goes
                    // straight to -1.
                    if (odo.Contains(FmtTexts.DaySeparator()))
                    {
                        // Replacing every '.' with ',' lets a comma-decimal culture read a
                        // dot-formatted value. For example, with a culture whose decimal sign is
                        // ',', an input that fails the first parse but contains the separator is
                        // tried again with commas.
                        if (!Double.TryParse(odo.Replace('.', ','), out result))
                        {
                            return -1;
                        }
                        else return result;

                    }
                    return -1;
                }
                else return result;
            }
            catch
            {
                return -1;
            }

        }

        /// <summary>
        /// Maps the flag to the REPLNG yes or no caption. GetIconcrew maps the same kind of flag to
        /// an icon text.
        /// </summary>
        public static string Osadka(bool osad)
        {
            if (osad == true)
                return (string)REPLNG.YES;
            return (string)REPLNG.NO;

        }

        /// <summary>
        /// The five listed interval values each have a fixed REPLNG caption. Any other number is
        /// placed between two caption parts with separators, so 30 would give GraphDefault1,
        /// separator, "30", separator, GraphDefault2. Zero and negative numbers take this default
        /// path too.
        /// </summary>
        public static string GrafName(int time)
        {
            switch (time)
            {
                case 99999:
                    return (string)REPLNG.GraphAll;
                case 1440:
                    return (string)REPLNG.Graph1440;
                case 60:
                    return (string)REPLNG.Graph60;
                case 10:
                    return (string)REPLNG.Graph10;
                case 2:
                    return (string)REPLNG.Graph2;
                default:
                    // The number is inserted with int.ToString(), which follows the current
                    // culture.
                    return (string)REPLNG.GraphDefault1 + FmtTexts.Separator() + time.ToString() + FmtTexts.Separator() + (string)REPLNG.GraphDefault2;
            }
        }



        /// <summary>
        /// Checks codes in a fixed order and stops at the first match. Short and long forms of the
        /// same activity share a caption: for example, both ActivityJiz and ActivityJizLong give
        /// REPLNG.JIZ. An unmatched code is not rejected; it is returned after
        /// FmtTexts.UnknownActivityPrefix(), so it still appears in the report.
        /// </summary>
        public static string TypCinnosti(string TYP)
        {
            if (TYP == FmtTexts.ActivityJiz())
                return (string)REPLNG.JIZ;
            if (TYP == FmtTexts.ActivityPra())
                return (string)REPLNG.PRA;
            if (TYP == FmtTexts.ActivitySlu())
                return (string)REPLNG.SLU;
            if (TYP == FmtTexts.ActivityPau())
                return (string)REPLNG.PAU;
            if (TYP == FmtTexts.ActivityDod())
                return (string)REPLNG.DOD;
            if (TYP == FmtTexts.ActivityTod())
                return (string)REPLNG.TOD;
            if (TYP == FmtTexts.ActivityUnk())
                return (string)REPLNG.UNK;
            // The long-form codes follow the short ones. If any of them ever equal a short code,
            // the earlier branch wins.
            if (TYP == FmtTexts.ActivityJizLong())
                return (string)REPLNG.JIZ;
            if (TYP == FmtTexts.ActivityPraLong())
                return (string)REPLNG.PRA;
            if (TYP == FmtTexts.ActivitySluLong())
                return (string)REPLNG.SLU;
            if (TYP == FmtTexts.ActivityPauLong())
                return (string)REPLNG.PAU;
            if (TYP == FmtTexts.ActivityBp())
                return (string)REPLNG.BP;
            if (TYP == FmtTexts.ActivityBpAll())
                return (string)REPLNG.BPall;
            if (TYP == FmtTexts.ActivityBpMin())
                return (string)REPLNG.BPmin;
            if (TYP == FmtTexts.ActivityPsr())
                return (string)REPLNG.PSR;
            if (TYP == FmtTexts.ActivityOut())
                return (string)REPLNG.OUT;
            if (TYP == FmtTexts.ActivityCnn())
                return (string)REPLNG.CNN;
            if (TYP == FmtTexts.ActivityPoh())
                return (string)REPLNG.POH;
            // For null, the result is the prefix alone, because concatenating null adds nothing.
            return FmtTexts.UnknownActivityPrefix() + TYP;
        }

        /// <summary>
        /// The literal "0" means the first driver slot and FmtTexts.SecondSlotCode() the second.
        /// Any other value, null included, gives an empty string, so the report cell is left blank
        /// rather than showing an error.
        /// </summary>
        public static string GetCardSlot(string slotkod)
        {
            if (slotkod == "0")
            {
                return FmtTexts.FirstDriverSlot();
            }
            else
            {
                if (slotkod == FmtTexts.SecondSlotCode())
                {
                    return FmtTexts.SecondDriverSlot();
                }
                else return string.Empty;
            }
        }

        /// <summary>
        /// Turns the inserted or withdrawn flag into the matching FmtTexts caption.
        /// </summary>
        public static string GetCardInsertion(bool insert)
        {
            if (insert == true)
            {
                return FmtTexts.CardInserted(); // vlozena
            }
            else return FmtTexts.CardWithdrawn(); // vytazena
        }

        /// <summary>
        /// Covers four states of the enum. Any other value falls out of the switch to the empty
        /// string below, so adding an enum member without a case here leaves its cells blank.
        /// </summary>
        public static string GetCardStav(ValbevoActivityChangeInfoStav stav)
        {
            switch (stav)
            {
                case ValbevoActivityChangeInfoStav.Oddych:
                    return FmtTexts.StateRest();
                case ValbevoActivityChangeInfoStav.Prace:
                    return FmtTexts.StateWork();
                case ValbevoActivityChangeInfoStav.Sluzba:
                    return FmtTexts.StateAvailability();
                case ValbevoActivityChangeInfoStav.Rizeni:
                    return FmtTexts.StateDriving();
            }
            // Reached for any state without a case above.
            return string.Empty;
        }

        /// <summary>
        /// Maps each work-period entry kind to its caption. As in GetCardStav, an unlisted enum
        /// value gives an empty string instead of throwing.
        /// </summary>
        public static string GetPlaceRecordType(ValbevoEntryTypeDailyWorkPeriodValue e)
        {
            switch (e)
            {
                case ValbevoEntryTypeDailyWorkPeriodValue.BeginWorkPeriod:
                    return FmtTexts.EntryBeginWork();
                case ValbevoEntryTypeDailyWorkPeriodValue.EndWorkPeriod:
                    return FmtTexts.EntryEndWork();
                case ValbevoEntryTypeDailyWorkPeriodValue.BorderCrossing:
                    return FmtTexts.EntryBorderCrossing();
                case ValbevoEntryTypeDailyWorkPeriodValue.LoadUnload:
                    return FmtTexts.EntryLoadUnload();
                case ValbevoEntryTypeDailyWorkPeriodValue.MiscellaneousEntry:
                    return FmtTexts.EntryMiscellaneous();
                case ValbevoEntryTypeDailyWorkPeriodValue.Ferry:
                    return FmtTexts.EntryFerry();
            }
            return string.Empty;
        }

        /// <summary>
        /// Two ferry codes share the ferry caption and three out-of-scope codes share the OUT
        /// caption. Anything else returns an empty string.
        /// </summary>
        public static string GetSpecific(string spec)
        {
            if (spec == FmtTexts.SpecificFerry1() || spec == FmtTexts.SpecificFerry2())
                return (string)REPLNG.strtrajekt;
            if (spec == FmtTexts.SpecificOut1() || spec == FmtTexts.SpecificOut2() || spec == FmtTexts.SpecificOut3())
                return (string)REPLNG.strOUT;
            return string.Empty;
        }

        /// <summary>
        /// Picks the crew icon text when the flag is set and the single-driver icon otherwise,
        /// matching the yes/no logic of Osadka.
        /// </summary>
        public static string GetIconcrew(bool osadka)
        {
            if (osadka)
            {
                return FmtTexts.IconCrew();
            }
            return FmtTexts.IconSingle();
        }
        #endregion

        #region Interval


        /// <summary>
        /// Writes one line into the value attribute of the FmtTexts.IntervalPath() element: "from"
        /// caption, start date, start time, "to" caption, then the end as formatted by GetCheckTo.
        /// Start and end both pass through rXXX.DateFinal with the same utc flag, so they are shown
        /// in the same basis.
        /// </summary>
        public static void SetReportInterval(bbReport rep, DateTime casod, DateTime casdo, bool utc)
        {
            rep.SetValue(FmtTexts.IntervalPath(), FmtTexts.ValueAttribute(), (string)REPLNG.vykazod + FmtTexts.Separator() + rXXX.DateFinal(casod, utc).ToShortDateString() + FmtTexts.Separator() +
                rXXX.DateFinal(casod, utc).ToShortTimeString() + FmtTexts.Separator() + (string)REPLNG.vykazdo + FmtTexts.Separator() + GetCheckTo(rXXX.DateFinal(casdo, utc)));

        }

        /// <summary>
        /// Renders the end of a report range. An end at exactly 00:00 (hour and minute zero;
        /// seconds are not checked) is shown, when persconst.My.rpexact() is true, as the previous
        /// day's date plus FmtTexts.EndOfDaySuffix(), so a range ending at midnight reads as ending
        /// on the last full day. In every other case it returns date, separator, short time, the
        /// same as GetCTime.
        /// </summary>
        public static string GetCheckTo(DateTime checkto)
        {
            // The midnight test only looks at hour and minute, so 00:00:30 also counts as midnight
            // here.
            if (checkto.Hour == 0 && checkto.Minute == 0)
            {
                // For example, with rpexact true, an end at 00:00 on day N+1 is printed as day N's
                // date plus the end-of-day suffix, with no time. With rpexact false it prints day
                // N+1 followed by the culture's short time for 00:00.
                if (persconst.My.rpexact())
                {
                    return checkto.AddDays(-1).ToShortDateString() + FmtTexts.EndOfDaySuffix();
                }
                else return checkto.ToShortDateString() + FmtTexts.Separator() + checkto.ToShortTimeString();
            }
            else return checkto.ToShortDateString() + FmtTexts.Separator() + checkto.ToShortTimeString();
        }

        /// <summary>The start of a check period as SetReportInterval shows it: date and short time (pair of GetCheckTo).</summary>
        public static string GetCTime(DateTime checkfrom)
        {
            return checkfrom.ToShortDateString() + FmtTexts.Separator() + checkfrom.ToShortTimeString();
        }


        /// <summary>
        /// Same layout as the utc overload, but both ends go through ToLocalTime. A value whose
        /// Kind is Unspecified is treated as UTC by that call. The end still passes through
        /// GetCheckTo, so the midnight rule applies after the conversion.
        /// </summary>
        public static void SetReportInterval(bbReport rep, DateTime casod, DateTime casdo)
        {
            rep.SetValue(FmtTexts.IntervalPath(), FmtTexts.ValueAttribute(), (string)REPLNG.vykazod + FmtTexts.Separator() + casod.ToLocalTime().ToShortDateString() + FmtTexts.Separator() +
                casod.ToLocalTime().ToShortTimeString() + FmtTexts.Separator() + (string)REPLNG.vykazdo + FmtTexts.Separator() + GetCheckTo(casdo.ToLocalTime()));
        }

        /// <summary>
        /// Produces the same text as the four-argument utc overload; the formatting depends only on
        /// the dates and the utc flag.
        /// </summary>
        public static void SetReportInterval(bbReport rep, DateTime casod, DateTime casdo, string lang, bool utc)
        {
            rep.SetValue(FmtTexts.IntervalPath(), FmtTexts.ValueAttribute(), (string)REPLNG.vykazod + FmtTexts.Separator() + rXXX.DateFinal(casod, utc).ToShortDateString() + FmtTexts.Separator() +
                rXXX.DateFinal(casod, utc).ToShortTimeString() + FmtTexts.Separator() + (string)REPLNG.vykazdo + FmtTexts.Separator() + GetCheckTo(rXXX.DateFinal(casdo, utc)));
        }

        /// <summary>
        /// Converts both ends with rXXX.DateFinal using the time-zone id, then applies the
        /// GetCheckTo midnight rule to the converted end, so the rule is checked against the zone's
        /// local midnight.
        /// </summary>
        public static void SetReportInterval(bbReport rep, DateTime casod, DateTime casdo, string lang, string tzid)
        {
            rep.SetValue(FmtTexts.IntervalPath(), FmtTexts.ValueAttribute(), (string)REPLNG.vykazod + FmtTexts.Separator() + rXXX.DateFinal(casod, tzid).ToShortDateString() + FmtTexts.Separator() +
                rXXX.DateFinal(casod, tzid).ToShortTimeString() + FmtTexts.Separator() + (string)REPLNG.vykazdo + FmtTexts.Separator() + GetCheckTo(rXXX.DateFinal(casdo, tzid)));
        }


        /// <summary>
        /// Writes to the caller-named element instead of IntervalPath, and shows dates only:
        /// "from", start date, "to", end date, both converted with ToLocalTime. The midnight rule
        /// is not applied, so an end at 00:00 shows that day's date.
        /// </summary>
        public static void SetReportInterval(bbReport rep, string item, DateTime casod, DateTime casdo)
        {
            rep.SetValue(item, FmtTexts.ValueAttribute(), (string)REPLNG.vykazod + FmtTexts.Separator() + casod.ToLocalTime().ToShortDateString() + FmtTexts.Separator() +
                (string)REPLNG.vykazdo + FmtTexts.Separator() + casdo.ToLocalTime().ToShortDateString());
        }

        /// <summary>
        /// Full date and time on both ends after ToLocalTime, written to the given element. Unlike
        /// SetReportInterval, the end is not passed through GetCheckTo, so a midnight end is
        /// printed as it is.
        /// </summary>
        public static void SetReportIntervalTime(bbReport rep, string item, DateTime casod, DateTime casdo)
        {
            rep.SetValue(item, FmtTexts.ValueAttribute(), (string)REPLNG.vykazod + FmtTexts.Separator() + casod.ToLocalTime().ToShortDateString() + FmtTexts.Separator() +
                casod.ToLocalTime().ToShortTimeString() + FmtTexts.Separator() + (string)REPLNG.vykazdo + FmtTexts.Separator() + casdo.ToLocalTime().ToShortDateString() + FmtTexts.Separator() + casdo.ToLocalTime().ToShortTimeString());
        }

        /// <summary>
        /// Formats the values as given, with no conversion and no midnight rule, into the standard
        /// interval element. It is meant for callers that already hold the times they want shown.
        /// </summary>
        public static void SetReportIntervalUTC(bbReport rep, DateTime casod, DateTime casdo)
        {
            rep.SetValue(FmtTexts.IntervalPath(), FmtTexts.ValueAttribute(), (string)REPLNG.vykazod + FmtTexts.Separator() + casod.ToShortDateString() + FmtTexts.Separator() +
                casod.ToShortTimeString() + FmtTexts.Separator() + (string)REPLNG.vykazdo + FmtTexts.Separator() + casdo.ToShortDateString() + FmtTexts.Separator() + casdo.ToShortTimeString());
        }


        /// <summary>
        /// Writes to the graph interval element. Each end uses DateTime.ToString() after
        /// rXXX.DateFinal, so the culture's general date-and-long-time pattern applies, including
        /// seconds, rather than the short patterns used elsewhere.
        /// </summary>
        public static void SetGrafReportInterval(bbReport rep, DateTime casod, DateTime casdo, bool utc)
        {
            rep.SetValue(FmtTexts.GraphIntervalPath(), FmtTexts.ValueAttribute(), (string)REPLNG.vykazod + FmtTexts.Separator() +
                rXXX.DateFinal(casod, utc).ToString() + FmtTexts.Separator() + (string)REPLNG.vykazdo + FmtTexts.Separator() + rXXX.DateFinal(casdo, utc).ToString());
        }
        #endregion


        /// <summary>
        /// Keeps a running maximum across calls: refvalue holds the best value so far, refdriver
        /// the driver who set it, and samevalue how many later drivers matched it. The caller seeds
        /// refvalue, for example at 0, and calls this once per driver. Trace from 0 with values 5,
        /// 5, 3, 7: 5 sets ref to 5 and same to 0, the second 5 raises same to 1, 3 changes
        /// nothing, and 7 sets ref to 7 and resets same to 0.
        /// </summary>
        public static void Compare(ref double value, ref double refvalue, ref double samevalue, ref string refdriver, bbRIDIC driver)
        {
            // Values below the current best leave all three ref parameters untouched.
            if (value >= refvalue)
            {
                if (value > refvalue)
                {
                    refvalue = value;
                    refdriver = driver.STR_RIDIC;
                    samevalue = 0;
                }
                else
                {
                    // A tie is counted only when the shared value is above zero, so drivers who
                    // all have 0 are not reported as tied.
                    if (refvalue > 0)
                    {
                        samevalue = samevalue + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the leader and value from Compare into the element at path, formatting the value
        /// with StatsPercentFormat. When samevalue is above zero, the tie count is appended between
        /// StatsSamePercent and StatsSameDays; otherwise only the percent suffix follows.
        /// </summary>
        public static void FillStatsPer(bbReport rep, string path, string driver, double value, double samevalue)
        {
            if (samevalue > 0)
            {
                rep.SetValue(path, FmtTexts.ValueAttribute(), driver + FmtTexts.StatsSeparator() + value.ToString(FmtTexts.StatsPercentFormat()) + FmtTexts.StatsSamePercent() + samevalue.ToString() + FmtTexts.StatsSameDays());
            }
            else
            {
                rep.SetValue(path, FmtTexts.ValueAttribute(), driver + FmtTexts.StatsSeparator() + value.ToString(FmtTexts.StatsPercentFormat()) + FmtTexts.StatsPercentSuffix());
            }
        }

        /// <summary>
        /// Same branching as FillStatsPer, but the value is shown through
        /// Design.Text.DateTimeToHHMMString, and the tie and plain variants use the StatsSame and
        /// StatsSuffix texts.
        /// </summary>
        public static void FillStatsHour(bbReport rep, string path, string driver, double value, double samevalue)
        {
            if (samevalue > 0)
            {
                rep.SetValue(path, FmtTexts.ValueAttribute(), driver + FmtTexts.StatsSeparator() + lornerex.Welmerio.Design.Text.DateTimeToHHMMString(value) + FmtTexts.StatsSame() + samevalue.ToString() + FmtTexts.StatsSameDays());
            }
            else
            {
                rep.SetValue(path, FmtTexts.ValueAttribute(), driver + FmtTexts.StatsSeparator() + lornerex.Welmerio.Design.Text.DateTimeToHHMMString(value) + FmtTexts.StatsSuffix());
            }
        }

        /// <summary>
        /// Number variant: the value is printed with double.ToString() in the current culture, and
        /// the tie count is added only when samevalue is positive.
        /// </summary>
        public static void FillStatsNumber(bbReport rep, string path, string driver, double value, double samevalue)
        {
            if (samevalue > 0)
            {
                rep.SetValue(path, FmtTexts.ValueAttribute(), driver + FmtTexts.StatsSeparator() + value.ToString() + FmtTexts.StatsSame() + samevalue.ToString() + FmtTexts.StatsSameDays());
            }
            else
            {
                rep.SetValue(path, FmtTexts.ValueAttribute(), driver + FmtTexts.StatsSeparator() + value.ToString() + FmtTexts.StatsSuffix());
            }
        }

        public void MoveNoFirm(string Name)
        {
            SetValue(Name, FmtTexts.PositionAttribute(), ((System.Convert.ToDouble(GetValue(Name, FmtTexts.PositionAttribute())) - 4)).ToString());
        }


        /// <summary>
        /// Maps a rule-violation message type to its report text by reference comparison against
        /// typeof. The checks run top to bottom and the first match wins, so moving a check can
        /// change the text of a type listed in more than one place. Types from the plain and the
        /// 2017 rule families usually share a text. A type that is not matched returns
        /// UnknownTypePrefix plus t.Name, and a null t throws at that last line.
        /// </summary>
        public static string TextKodByType(Type t, string LocCurr)
        {
            // Each pair joins a type from the first family with its 2017 counterpart, so both
            // kinds of message read the same in the report.
            if (t == typeof(n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu) || t == typeof(n_561_2017_msg_PrekroceniDenniDobyRizeni9Hodin))
            { return FmtTexts.Msg001(); }
            if (t == typeof(n_561_msg_DobaRizeniDelsiJak10Hodin) || t == typeof(n_561_2017_msg_PrekroceniDenniDobyRizeni10Hodin))
            { return FmtTexts.Msg002(); }
            if (t == typeof(n_561_msg_DobaRizeniVTydnuViceNez56Hodin) || t == typeof(n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin))
            { return FmtTexts.Msg003(); }
            if (t == typeof(n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin) || t == typeof(n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin))
            { return FmtTexts.Msg004(); }
            if (t == typeof(n_561_msg_NedodrzeniPrestavkyVRizeni) || t == typeof(n_561_2017_msg_NedodrzeniPrestavkyVRizeni))
            { return FmtTexts.Msg005(); }
            if (t == typeof(n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna) || t == typeof(N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
            { return FmtTexts.Msg006(); }
            // For "cs-CZ" the rest-time types have separate texts, for example Msg009 and Msg010.
            // For every other culture string, the else branch sends the whole group to one shared
            // Msg011. The comparison is exact and case-sensitive, so only that spelling selects
            // the detailed texts.
            if (LocCurr == "cs-CZ")
            {
                if (t == typeof(n_561_msg_DobaOdpocinkuPod9Hodin) || t == typeof(n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod9Hodin))
                { return FmtTexts.Msg008(); }
                if (t == typeof(n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin))
                { return FmtTexts.Msg008(); }
                if (t == typeof(n_561_2017_msg_DobaOdpocinkuDelenaNedostatecna))
                {
                    return FmtTexts.Msg009();
                }
                if (t == typeof(n_561_2017_msg_NenalezenDenniOdpocinek24))
                {
                    return FmtTexts.Msg010();
                }
            }
            else
            {
                if (t == typeof(n_561_msg_DobaOdpocinkuPod9Hodin) || t == typeof(n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod9Hodin) || t == typeof(n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin) || t == typeof(n_561_2017_msg_DobaOdpocinkuDelenaNedostatecna) || t == typeof(n_561_2017_msg_NenalezenDenniOdpocinek24))
                { return FmtTexts.Msg011(); }
            }
            // This check is outside the culture branch, so this type gets Msg012 in every culture.
            if (t == typeof(n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x))
            { return FmtTexts.Msg012(); }


            if (LocCurr == "cs-CZ")
            {
                if (t == typeof(n_561_2017_msg_DobaOdpocinku30Pod9Hodin))
                { return FmtTexts.Msg013(); }
                if (t == typeof(n_561_2017_msg_NenalezenDenniOdpocinek30))
                {
                    return FmtTexts.Msg014();
                }
            }
            else
            {
                if (t == typeof(n_561_msg_DobaOdpocinku30Pod9Hodin) || t == typeof(n_561_2017_msg_DobaOdpocinku30Pod9Hodin) || t == typeof(n_561_2017_msg_NenalezenDenniOdpocinek30))
                { return FmtTexts.Msg015(); }
            }

            if (LocCurr == "cs-CZ")
            {
                if (t == typeof(n_561_2017_msg_NenalezenTydenniOdpocinek))
                {
                    return FmtTexts.Msg016();
                }
                if (t == typeof(n_561_2017_msg_NedostatecnaDobaTOD45))
                {
                    return FmtTexts.Msg017();
                }
                if (t == typeof(n_561_2017_msg_NenalezenaNahradaOdpocinku))
                {
                    return FmtTexts.Msg018();
                }
            }
            else
            {
                if (t == typeof(n_561_msg_DvaZkraceneTOD) || t == typeof(n_561_msg_NenalezenaNahradaOdpocinku) || t == typeof(n_561_2017_msg_NenalezenTydenniOdpocinek) || t == typeof(n_561_2017_msg_NedostatecnaDobaTOD45) || t == typeof(n_561_2017_msg_NenalezenaNahradaOdpocinku))
                { return FmtTexts.Msg019(); }
            }

            // Several different types map to Msg021 here and in the next checks, so a text does
            // not by itself identify which rule produced it.
            if (t == typeof(n_561_msg_PrekrocenaDobaMeziTOD) || t == typeof(n_561_2017_msg_PrekrocenaDobaMeziTOD6))
            { return FmtTexts.Msg020(); }
            if (t == typeof(n_561_msg_PrekrocenaDobaMeziTODnepravidelna) || t == typeof(n_561_2017_msg_PrekrocenaDobaMeziTOD12))
            { return FmtTexts.Msg021(); }
            if (t == typeof(n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna) || t == typeof(N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
            { return FmtTexts.Msg021(); }

            if (t == typeof(n_561_2017_msg_NedostatecnaDobaTOD69))
            { return FmtTexts.Msg021(); }

            // This is the only branch that returns a REPLNG caption instead of an FmtTexts
            // message.
            if (t == typeof(n_165_msg_NedolozeneRezimyCinnostiRidice))
            { return (string)REPLNG.Kezpracovani; }
            if (t == typeof(n_561_msg_PorusenaOsadkaRizenim))
            { return FmtTexts.Msg022(); }

            // AETR types have their own texts, Msg023 and up, separate from the 561 family's texts
            // for rules with similar names.
            if (t == typeof(n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu))
            { return FmtTexts.Msg023(); }
            if (t == typeof(n_AETR_msg_DobaRizeniDelsiJak10Hodin))
            { return FmtTexts.Msg024(); }
            if (t == typeof(n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin))
            { return FmtTexts.Msg025(); }
            if (t == typeof(n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin))
            { return FmtTexts.Msg026(); }
            if (t == typeof(n_AETR_msg_NedodrzeniPrestavkyVRizeni))
            { return FmtTexts.Msg027(); }
            if (t == typeof(n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
            { return FmtTexts.Msg028(); }
            if (t == typeof(n_AETR_msg_DobaOdpocinkuPod9Hodin))
            { return FmtTexts.Msg029(); }
            if (t == typeof(n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x))
            { return FmtTexts.Msg030(); }
            if (t == typeof(n_AETR_msg_DobaOdpocinku30Pod9Hodin))
            { return FmtTexts.Msg031(); }
            // Same pattern as above: under "cs-CZ" the two AETR rest-replacement types get
            // distinct texts, and other cultures share Msg034.
            if (LocCurr == "cs-CZ")
            {
                if (t == typeof(n_AETR_msg_DvaZkraceneTOD))
                {
                    return FmtTexts.Msg032();
                }
                if (t == typeof(n_AETR_msg_NenalezenaNahradaOdpocinku))
                {
                    return FmtTexts.Msg033();
                }
            }
            else
            {
                if (t == typeof(n_AETR_msg_DvaZkraceneTOD) || (t == typeof(n_AETR_msg_NenalezenaNahradaOdpocinku)))
                {
                    return FmtTexts.Msg034();
                }
            }
            if (t == typeof(n_AETR_msg_PrekrocenaDobaMeziTOD))
            { return FmtTexts.Msg035(); }
            if (t == typeof(n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna))
            { return FmtTexts.Msg036(); }
            if (t == typeof(n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
            { return FmtTexts.Msg037(); }
            if (t == typeof(n_AETR_msg_RidicNezajistilFungovaniAPouziti))
            { return FmtTexts.Msg038(); }
            if (t == typeof(n_AETR_msg_DopravceNepredlozilPozadovaneZaznamy))
            { return FmtTexts.Msg039(); }
            if (t == typeof(n_AETR_msg_VytiskyVeSpatnemStavu))
            { return FmtTexts.Msg039(); }
            if (t == typeof(n_AETR_msg_PouzitiNeschvalenehoVzoru))
            { return FmtTexts.Msg039(); }
            if (t == typeof(n_AETR_msg_NeopravnenePouzitiKarty))
            { return FmtTexts.Msg040(); }
            if (t == typeof(n_AETR_msg_RidicMaViceKaret))
            { return FmtTexts.Msg041(); }
            if (t == typeof(n_AETR_msg_PouzitiZnecistenePoskozeneKarty))
            { return FmtTexts.Msg042(); }
            if (t == typeof(n_AETR_msg_PouzitiPoskozenychZaznamovychListu))
            { return FmtTexts.Msg043(); }
            if (t == typeof(n_AETR_msg_DruhyRidicChybneVlozeni))
            { return FmtTexts.Msg044(); }
            if (t == typeof(n_AETR_msg_RizeniBezKartyRidice))
            { return FmtTexts.Msg045(); }
            if (t == typeof(n_AETR_msg_NeopravneneVyjmutiKarty))
            { return FmtTexts.Msg046(); }
            if (t == typeof(n_AETR_msg_NepouzityZaznamovyList))
            { return FmtTexts.Msg047(); }
            if (t == typeof(n_AETR_msg_ListPouzivanDeleJak24))
            { return FmtTexts.Msg048(); }
            if (t == typeof(n_AETR_msg_NedoplnilZaznamyNaKartu))
            { return FmtTexts.Msg049(); }
            if (t == typeof(n_AETR_msg_OsadkaNespravnyList))
            { return FmtTexts.Msg050(); }
            if (t == typeof(n_AETR_msg_NespravnyDruhCinnosti))
            { return FmtTexts.Msg051(); }
            if (t == typeof(n_AETR_msg_NepredlozenSpravnyPocetListyVytisku))
            { return FmtTexts.Msg052(); }
            if (t == typeof(n_AETR_msg_NepredlozenaKartaRidiceDigi))
            { return FmtTexts.Msg053(); }
            if (t == typeof(n_AETR_msg_NevyhotoveniVytisku))
            { return FmtTexts.Msg054(); }
            // The checks from here switch to the 165-family types. A few of them reuse texts from
            // other rules, for example Msg062, Msg065 and Msg069, so several types can print the
            // same message.
            if (t == typeof(n_561_2017_msg_VekRidice))
            { return FmtTexts.Msg055(); }

            if (t == typeof(n_165_msg_DruhyRidicChybneVlozeni))
            { return FmtTexts.Msg056(); }
            if (t == typeof(n_165_msg_ListPouzivanDeleJak24))
            { return FmtTexts.Msg057(); }
            if (t == typeof(n_165_msg_NebylySymbolyZemi))
            { return FmtTexts.Msg058(); }
            if (t == typeof(n_165_msg_NebylVlozenSymbolZemeDigi))
            { return FmtTexts.Msg059(); }

            // For "cs-CZ" the two country-symbol types get Msg060 and Msg061. Elsewhere both share
            // Msg062, the same text the incorrect-centre-field type uses further down.
            if (LocCurr == "cs-CZ")
            {
                if (t == typeof(n_165_msg_NebylVlozenSymbolZeme))
                {
                    return FmtTexts.Msg060();
                }
                if (t == typeof(n_165_msg_NebylyVlozenySymbolyZemi))
                {
                    return FmtTexts.Msg061();
                }
            }
            else
            {
                if (t == typeof(n_165_msg_NebylVlozenSymbolZeme) || t == typeof(n_165_msg_NebylyVlozenySymbolyZemi))
                {
                    return FmtTexts.Msg062();
                }
            }

            if (t == typeof(n_165_msg_NeopravneneVyjmutiKarty))
            { return FmtTexts.Msg063(); }
            if (t == typeof(n_165_msg_NepouzityZaznamovyList))
            { return FmtTexts.Msg064(); }
            if (t == typeof(n_165_msg_NespravneStredovePole))
            { return FmtTexts.Msg062(); }
            if (t == typeof(n_165_msg_NespravnyDruhCinnosti))
            { return FmtTexts.Msg065(); }
            if (t == typeof(n_165_msg_PouzitiPoskozenychZaznamovychListu))
            { return FmtTexts.Msg066(); }
            if (t == typeof(n_165_msg_PouzitiZnecistenePoskozeneKarty))
            { return FmtTexts.Msg067(); }
            if (t == typeof(n_165_msg_RizeniBezKartyRidice))
            { return FmtTexts.Msg068(); }
            if (t == typeof(n_165_msg_VytiskyVeSpatnemStavu))
            { return FmtTexts.Msg069(); }
            if (t == typeof(n_165_msg_NedoplnilZaznamyNaList) || (t == typeof(n_165_msg_NedoplnilZaznamyNaKartu)))
            { return FmtTexts.Msg070(); }
            if (t == typeof(n_3821_msg_RidicNepredlozilZaznamyODobeRizeniVozidla))
            { return FmtTexts.Msg071(); }
            if (t == typeof(n_165_msg_OsadkaNespravnyList))
            { return FmtTexts.Msg072(); }
            if (t == typeof(n_165_msg_ChybnyPocetListu) || (t == typeof(n_165_msg_NepredlozenSpravnyPocetListyVytisku)))
            { return FmtTexts.Msg073(); }
            if (t == typeof(n_165_msg_DopravceNepredlozilPozadovaneZaznamy))
            { return FmtTexts.Msg069(); }
            if (t == typeof(n_561_msg_NeprovedenRucniZapisAnalog) || (t == typeof(n_561_2017_msg_NeprovedenRucniZapisAnalog)))
            {
                return FmtTexts.Msg074();
            }
            if (t == typeof(n_561_msg_NeprovedenRucniZaznamDigi) || (t == typeof(n_561_2017_msg_NeprovedenRucniZaznamDigi)))
            {
                return FmtTexts.Msg075();
            }

            if (t == typeof(n_561_2017_msg_OdpocinekVeVozidle) || (t == typeof(n_561_2017_msg_ZamestnavatelNehradiNaklady)))
            {
                return FmtTexts.Msg076();
            }

            if (t == typeof(n_561_msg_DobaNaCesteJakoPrestavka) || (t == typeof(n_561_2017_msg_DobaNaCesteJakoPrestavka)))
            {
                return FmtTexts.Msg077();
            }
            if (t == typeof(n_561_msg_JizdaOutNeniJinePrace) || (t == typeof(n_561_2017_msg_JizdaOutNeniJinePrace)))
            {
                return FmtTexts.Msg078();
            }
            if (t == typeof(n_561_msg_ChybiRucneDuvodList) || (t == typeof(n_561_2017_msg_ChybiRucneDuvodList)))
            {
                return FmtTexts.Msg079();
            }
            if (t == typeof(n_561_msg_ChybiRucneDuvodVytisk) || (t == typeof(n_561_2017_msg_ChybiRucneDuvodVytisk)))
            {
                return FmtTexts.Msg080();
            }
            if (t == typeof(n_561_msg_NepredlozeniZaznamuOPrestupku) || (t == typeof(n_561_2017_msg_NepredlozeniZaznamuOPrestupku)))
            {
                return FmtTexts.Msg081();
            }
            if (t == typeof(n_561_msg_NespravnyTyptachografu) || (t == typeof(n_561_2017_msg_NespravnyTyptachografu)))
            {
                return FmtTexts.Msg082();
            }

            if (t == typeof(n_165_msg_NespravneKalibrovanyTachograf))
            { return FmtTexts.Msg083(); }
            if (t == typeof(n_165_msg_ChybejiciMontazniStitek))
            { return FmtTexts.Msg084(); }
            if (t == typeof(n_165_msg_ChybejiciPlomby))
            { return FmtTexts.Msg085(); }
            if (t == typeof(n_165_msg_NebylPoskytnutVytisk) || (t == typeof(n_165_msg_PouzitiNeschvalenehoVzoru)))
            { return FmtTexts.Msg086(); }
            if (t == typeof(n_165_msg_NeinstalovanyNeaktivovanyTachograf))
            { return FmtTexts.Msg087(); }
            if (t == typeof(n_165_msg_NeohlasenaZtrataKradez))
            { return FmtTexts.Msg088(); }
            if (t == typeof(n_165_msg_NeopravnenePouzitiKarty))
            { return FmtTexts.Msg089(); }
            if (t == typeof(n_165_msg_NepovolenePropojeniNeboPrepinac))
            { return FmtTexts.Msg090(); }
            if (t == typeof(n_165_msg_NepredlozenaKartaRidiceAnalog))
            { return FmtTexts.Msg073(); }
            if (t == typeof(n_165_msg_NepredlozenaKartaRidiceDigi))
            { return FmtTexts.Msg091(); }
            if (t == typeof(n_165_msg_NeprovedenaDvouletaKontrola))
            { return FmtTexts.Msg092(); }
            if (t == typeof(n_165_msg_NespravneOpravenyTachograf))
            { return FmtTexts.Msg093(); }
            if (t == typeof(n_165_msg_NespravnyCasTachografu))
            { return FmtTexts.Msg065(); }
            if (t == typeof(n_165_msg_NevracenaPoskozenaKarta))
            { return FmtTexts.Msg094(); }
            if (t == typeof(n_165_msg_NevyhotoveniVytisku))
            { return FmtTexts.Msg095(); }
            if (t == typeof(n_165_msg_NevymenenaKarta))
            { return FmtTexts.Msg096(); }
            if (t == typeof(n_165_msg_PoskozenaNeplatnaKarta))
            { return FmtTexts.Msg097(); }
            if (t == typeof(n_165_msg_PrilisDlouhoPoskozenyTachograf))
            { return FmtTexts.Msg098(); }
            if (t == typeof(n_165_msg_RidicMaViceKaret))
            { return FmtTexts.Msg099(); }
            if (t == typeof(n_165_msg_RidicNezajistilFungovaniAPouziti))
            { return FmtTexts.Msg100(); }
            if (t == typeof(n_165_msg_ZniceniNeboZatajeniUlozeniNeboZaznamuUdaju))
            { return FmtTexts.Msg101(); }
            if (t == typeof(n_462SK_msg_BezPracovnihoPomeru))
            { return FmtTexts.Msg102(); }
            if (t == typeof(n_462SK_msg_ChybiJinyZamestnavatel))
            { return FmtTexts.Msg103(); }
            if (t == typeof(n_462SK_msg_ChybiRozpisSluzeb))
            { return FmtTexts.Msg104(); }
            if (t == typeof(n_462SK_msg_ChybiRozpisSluzebDo50Km))
            { return FmtTexts.Msg105(); }
            if (t == typeof(n_462SK_msg_ChybiRucneDuvodVytisk))
            { return FmtTexts.Msg106(); }
            if (t == typeof(n_462SK_msg_Falsovani))
            { return FmtTexts.Msg107(); }
            if (t == typeof(n_462SK_msg_Hacking))
            { return FmtTexts.Msg108(); }
            if (t == typeof(n_462SK_msg_ManipulaceSeZaznamy))
            { return FmtTexts.Msg109(); }
            if (t == typeof(n_462SK_msg_NeinstalovanyNeaktivovanyTachograf))
            { return FmtTexts.Msg110(); }
            if (t == typeof(n_462SK_msg_NevymenenaKarta))
            { return FmtTexts.Msg111(); }
            if (t == typeof(n_462SK_msg_NeopravnenePouzitiKarty))
            { return FmtTexts.Msg112(); }
            if (t == typeof(n_462SK_msg_ChybiPrestavkaVPraci))
            { return FmtTexts.Msg113(); }
            if (t == typeof(n_462SK_msg_DobaOdpocinku))
            { return FmtTexts.Msg114(); }
            if (t == typeof(n_462SK_msg_LimitCasuJizdy))
            { return FmtTexts.Msg115(); }
            if (t == typeof(n_462SK_msg_NeohlasenaZtrataKradez))
            { return FmtTexts.Msg116(); }
            if (t == typeof(n_462SK_msg_NeoznamenaKradez))
            { return FmtTexts.Msg117(); }
            if (t == typeof(n_462SK_msg_NepredlozenaKartaRidiceDigi))
            { return FmtTexts.Msg118(); }
            if (t == typeof(n_462SK_msg_NepredlozeniZaznamuOPrestupku))
            { return FmtTexts.Msg119(); }
            if (t == typeof(n_462SK_msg_NepredlozilPotrebnaPotvrzeni))
            { return FmtTexts.Msg120(); }
            if (t == typeof(n_462SK_msg_NespravneOpravenyTachograf))
            { return FmtTexts.Msg121(); }
            if (t == typeof(n_462SK_msg_NespravnyDruhCinnosti))
            { return FmtTexts.Msg122(); }
            if (t == typeof(n_462SK_msg_OdmitnutiKontroly))
            { return FmtTexts.Msg123(); }
            if (t == typeof(n_462SK_msg_PatnactDniBezKarty))
            { return FmtTexts.Msg124(); }
            if (t == typeof(n_462SK_msg_PoskytnutiKarty))
            { return FmtTexts.Msg125(); }
            if (t == typeof(n_462SK_msg_PouzitiPoskozenychZaznamovychListu))
            { return FmtTexts.Msg126(); }
            if (t == typeof(n_462SK_msg_PouzitiZnecistenePoskozeneKarty))
            { return FmtTexts.Msg127(); }
            if (t == typeof(n_462SK_msg_Prestavky))
            { return FmtTexts.Msg128(); }
            if (t == typeof(n_462SK_msg_VyhodaZaVzdalenost))
            { return FmtTexts.Msg129(); }
            if (t == typeof(n_462SK_msg_ZniceniNeboZatajeniUlozeniNeboZaznamuUdaju))
            { return FmtTexts.Msg130(); }

            // Fallback for any type not matched above: the prefix plus the type's short name,
            // without its namespace.
            return FmtTexts.UnknownTypePrefix() + t.Name;
        }

        /// <summary>
        /// Maps a violation code string to its text. Many codes share a text, for example Kod09
        /// through Kod13 all give KodText03, and some reuse Msg texts from TextKodByType. Codes are
        /// compared with ordinal string equality, so case and spacing must match exactly.
        /// </summary>
        public static string TextKod(string kod)
        {
            if (kod == FmtTexts.Kod01()) return FmtTexts.KodText01();
            if (kod == FmtTexts.Kod02()) return FmtTexts.KodText01();
            if (kod == FmtTexts.Kod03()) return FmtTexts.Msg003();
            if (kod == FmtTexts.Kod04()) return FmtTexts.Msg004();
            if (kod == FmtTexts.Kod05()) return FmtTexts.KodText02();
            if (kod == FmtTexts.Kod06()) return FmtTexts.Msg011();
            if (kod == FmtTexts.Kod07()) return FmtTexts.Msg012();
            if (kod == FmtTexts.Kod08()) return FmtTexts.Msg015();
            if (kod == FmtTexts.Kod09()) return FmtTexts.KodText03();
            if (kod == FmtTexts.Kod10()) return FmtTexts.KodText03();
            if (kod == FmtTexts.Kod11()) return FmtTexts.KodText03();
            if (kod == FmtTexts.Kod12()) return FmtTexts.KodText03();
            if (kod == FmtTexts.Kod13()) return FmtTexts.KodText03();
            if (kod == FmtTexts.Kod14()) return FmtTexts.KodText04();
            if (kod == FmtTexts.Kod15()) return FmtTexts.KodText05();
            if (kod == FmtTexts.Kod16()) return FmtTexts.KodText05();
            if (kod == FmtTexts.Kod17()) return FmtTexts.KodText05();
            if (kod == FmtTexts.Kod18()) return FmtTexts.Msg025();
            if (kod == FmtTexts.Kod19()) return FmtTexts.Msg026();
            if (kod == FmtTexts.Kod20()) return FmtTexts.Msg027();
            if (kod == FmtTexts.Kod21()) return FmtTexts.KodText06();
            if (kod == FmtTexts.Kod22()) return FmtTexts.KodText06();
            if (kod == FmtTexts.Kod23()) return FmtTexts.KodText06();
            if (kod == FmtTexts.Kod24()) return FmtTexts.Msg031();
            if (kod == FmtTexts.Kod25()) return FmtTexts.KodText07();
            if (kod == FmtTexts.Kod26()) return FmtTexts.KodText08();
            if (kod == FmtTexts.Kod27()) return FmtTexts.Msg030();
            if (kod == FmtTexts.Kod28()) return FmtTexts.KodText08();
            if (kod == FmtTexts.Kod29()) return FmtTexts.KodText09();
            if (kod == FmtTexts.Kod30()) return FmtTexts.Msg055();
            if (kod == FmtTexts.Kod31()) return FmtTexts.KodText10();
            if (kod == FmtTexts.Kod32()) return FmtTexts.KodText11();
            if (kod == FmtTexts.Kod33()) return FmtTexts.KodText12();
            if (kod == FmtTexts.Kod34()) return FmtTexts.Msg071();
            if (kod == FmtTexts.Kod35()) return FmtTexts.KodText10();
            if (kod == FmtTexts.Kod36()) return FmtTexts.KodText13();
            if (kod == FmtTexts.Kod37()) return FmtTexts.KodText10();
            if (kod == FmtTexts.Kod38()) return FmtTexts.KodText14();
            if (kod == FmtTexts.Kod39()) return FmtTexts.KodText15();
            if (kod == FmtTexts.Kod40()) return FmtTexts.KodText16();
            if (kod == FmtTexts.Kod41()) return FmtTexts.Msg081();
            if (kod == FmtTexts.Kod42()) return FmtTexts.KodText17();
            if (kod == FmtTexts.Kod43()) return FmtTexts.KodText18();
            if (kod == FmtTexts.Kod44()) return FmtTexts.KodText19();
            if (kod == FmtTexts.Kod45()) return FmtTexts.KodText20();
            if (kod == FmtTexts.Kod46()) return FmtTexts.KodText21();
            if (kod == FmtTexts.Kod47()) return FmtTexts.KodText22();
            if (kod == FmtTexts.Kod48()) return FmtTexts.KodText23();
            if (kod == FmtTexts.Kod49()) return FmtTexts.KodText10();
            if (kod == FmtTexts.Kod50()) return FmtTexts.KodText10();
            if (kod == FmtTexts.Kod51()) return FmtTexts.KodText24();
            if (kod == FmtTexts.Kod52()) return FmtTexts.KodText25();
            if (kod == FmtTexts.Kod53()) return FmtTexts.KodText13();
            if (kod == FmtTexts.Kod54()) return FmtTexts.KodText26();
            if (kod == FmtTexts.Kod55()) return FmtTexts.KodText27();
            if (kod == FmtTexts.Kod56()) return FmtTexts.KodText28();
            if (kod == FmtTexts.Kod57()) return FmtTexts.Msg071();
            if (kod == FmtTexts.Kod58()) return FmtTexts.KodText13();
            if (kod == FmtTexts.Kod59()) return FmtTexts.KodText12();
            if (kod == FmtTexts.Kod60()) return FmtTexts.KodText12();
            if (kod == FmtTexts.Kod61()) return FmtTexts.KodText29();
            if (kod == FmtTexts.Kod62()) return FmtTexts.KodText29();
            if (kod == FmtTexts.Kod63()) return FmtTexts.KodText30();
            if (kod == FmtTexts.Kod64()) return FmtTexts.KodText31();
            if (kod == FmtTexts.Kod65()) return FmtTexts.KodText32();
            if (kod == FmtTexts.Kod66()) return FmtTexts.KodText33();
            if (kod == FmtTexts.Kod67()) return FmtTexts.KodText34();
            if (kod == FmtTexts.Kod68()) return FmtTexts.KodText35();
            if (kod == FmtTexts.Kod69()) return FmtTexts.KodText17();
            if (kod == FmtTexts.Kod70()) return FmtTexts.KodText10();
            if (kod == FmtTexts.Kod71()) return FmtTexts.KodText18();
            if (kod == FmtTexts.Kod72()) return FmtTexts.KodText36();
            if (kod == FmtTexts.Kod73()) return FmtTexts.KodText37();
            if (kod == FmtTexts.Kod74()) return FmtTexts.KodText30();
            if (kod == FmtTexts.Kod75()) return FmtTexts.KodText38();
            if (kod == FmtTexts.Kod76()) return FmtTexts.KodText37();
            if (kod == FmtTexts.Kod77()) return FmtTexts.KodText37();
            if (kod == FmtTexts.Kod78()) return FmtTexts.KodText39();
            if (kod == FmtTexts.Kod79()) return FmtTexts.KodText40();
            if (kod == FmtTexts.Kod80()) return FmtTexts.KodText18();
            // Unlike TextUserKod and TextKodOZN, an unknown code does not throw here; it is shown
            // as the prefix plus the raw code.
            return FmtTexts.UnknownKodPrefix() + kod;
        }

        /// <summary>
        /// Maps a user checkbox code to the text shown for it. For example, UserKod01 gives Msg055,
        /// and r900ErrKod maps the same checkbox to Kod30, which TextKod also turns into Msg055.
        /// Any code not listed throws with FmtTexts.UnknownKodMessage(), so callers must pass only
        /// the UserKod values.
        /// </summary>
        public static string TextUserKod(string kod)
        {
            if (kod == FmtTexts.UserKod01()) return FmtTexts.Msg055();
            if (kod == FmtTexts.UserKod02()) return FmtTexts.KodText01();
            if (kod == FmtTexts.UserKod03()) return FmtTexts.KodText01();
            if (kod == FmtTexts.UserKod04()) return FmtTexts.Msg003();
            if (kod == FmtTexts.UserKod05()) return FmtTexts.Msg004();
            if (kod == FmtTexts.UserKod06()) return FmtTexts.Msg005();
            if (kod == FmtTexts.UserKod07()) return FmtTexts.Msg011();
            if (kod == FmtTexts.UserKod08()) return FmtTexts.Msg015();
            if (kod == FmtTexts.UserKod09()) return FmtTexts.KodText03();
            if (kod == FmtTexts.UserKod10()) return FmtTexts.KodText10();
            if (kod == FmtTexts.UserKod11()) return FmtTexts.KodText11();
            if (kod == FmtTexts.UserKod12()) return FmtTexts.KodText12();
            if (kod == FmtTexts.UserKod13()) return FmtTexts.Msg071();
            if (kod == FmtTexts.UserKod14()) return FmtTexts.KodText10();
            if (kod == FmtTexts.UserKod15()) return FmtTexts.KodText13();
            if (kod == FmtTexts.UserKod16()) return FmtTexts.KodText10();
            if (kod == FmtTexts.UserKod17()) return FmtTexts.KodText14();
            if (kod == FmtTexts.UserKod18()) return FmtTexts.UserKodText();
            if (kod == FmtTexts.UserKod19()) return FmtTexts.KodText16();
            if (kod == FmtTexts.UserKod20()) return FmtTexts.Msg081();
            if (kod == FmtTexts.UserKod21()) return FmtTexts.KodText17();
            if (kod == FmtTexts.UserKod22()) return FmtTexts.KodText18();
            if (kod == FmtTexts.UserKod23()) return FmtTexts.KodText19();
            if (kod == FmtTexts.UserKod24()) return FmtTexts.KodText20();
            if (kod == FmtTexts.UserKod25()) return FmtTexts.KodText05();
            if (kod == FmtTexts.UserKod26()) return FmtTexts.Msg025();
            if (kod == FmtTexts.UserKod27()) return FmtTexts.Msg027();
            if (kod == FmtTexts.UserKod28()) return FmtTexts.KodText06();
            if (kod == FmtTexts.UserKod29()) return FmtTexts.Msg031();
            if (kod == FmtTexts.UserKod30()) return FmtTexts.KodText21();
            if (kod == FmtTexts.UserKod31()) return FmtTexts.KodText22();
            if (kod == FmtTexts.UserKod32()) return FmtTexts.KodText23();
            if (kod == FmtTexts.UserKod33()) return FmtTexts.KodText10();
            if (kod == FmtTexts.UserKod34()) return FmtTexts.KodText10();
            if (kod == FmtTexts.UserKod35()) return FmtTexts.KodText24();
            if (kod == FmtTexts.UserKod36()) return FmtTexts.KodText25();
            if (kod == FmtTexts.UserKod37()) return FmtTexts.KodText13();
            if (kod == FmtTexts.UserKod38()) return FmtTexts.KodText26();
            if (kod == FmtTexts.UserKod39()) return FmtTexts.KodText27();
            if (kod == FmtTexts.UserKod40()) return FmtTexts.KodText28();
            if (kod == FmtTexts.UserKod41()) return FmtTexts.Msg071();
            if (kod == FmtTexts.UserKod42()) return FmtTexts.KodText13();
            if (kod == FmtTexts.UserKod43()) return FmtTexts.KodText12();
            if (kod == FmtTexts.UserKod44()) return FmtTexts.KodText12();
            if (kod == FmtTexts.UserKod45()) return FmtTexts.KodText29();
            if (kod == FmtTexts.UserKod46()) return FmtTexts.KodText29();
            if (kod == FmtTexts.UserKod47()) return FmtTexts.KodText30();
            if (kod == FmtTexts.UserKod48()) return FmtTexts.KodText31();
            if (kod == FmtTexts.UserKod49()) return FmtTexts.KodText32();
            if (kod == FmtTexts.UserKod50()) return FmtTexts.KodText33();
            if (kod == FmtTexts.UserKod51()) return FmtTexts.KodText34();
            if (kod == FmtTexts.UserKod52()) return FmtTexts.KodText35();
            if (kod == FmtTexts.UserKod53()) return FmtTexts.KodText17();
            if (kod == FmtTexts.UserKod54()) return FmtTexts.KodText10();
            if (kod == FmtTexts.UserKod55()) return FmtTexts.KodText18();
            if (kod == FmtTexts.UserKod56()) return FmtTexts.KodText36();
            if (kod == FmtTexts.UserKod57()) return FmtTexts.KodText37();
            if (kod == FmtTexts.UserKod58()) return FmtTexts.KodText30();
            if (kod == FmtTexts.UserKod59()) return FmtTexts.KodText38();
            if (kod == FmtTexts.UserKod60()) return FmtTexts.KodText37();
            if (kod == FmtTexts.UserKod61()) return FmtTexts.KodText37();
            if (kod == FmtTexts.UserKod62()) return FmtTexts.KodText39();
            if (kod == FmtTexts.UserKod63()) return FmtTexts.KodText40();
            if (kod == FmtTexts.UserKod64()) return FmtTexts.KodText18();
            // Unlike TextKod, which falls back to a prefixed code, an unknown code here ends in an
            // exception.
            throw new Exception(FmtTexts.UnknownKodMessage());
        }


        /// <summary>
        /// Expands one user checkbox code into the violation codes it stands for. Most give one
        /// code, but some give several: for example, UserKod09 gives Kod09, Kod10, Kod11 and Kod12,
        /// and UserKod28 gives Kod21 through Kod23. A new array is built on each call, so callers
        /// may change it. An unknown checkbox throws.
        /// </summary>
        public static string[] r900ErrKod(string checkbox)
        {
            if (checkbox == FmtTexts.UserKod01()) return new string[] { FmtTexts.Kod30() };
            if (checkbox == FmtTexts.UserKod02()) return new string[] { FmtTexts.Kod02() };
            if (checkbox == FmtTexts.UserKod03()) return new string[] { FmtTexts.Kod01() };
            if (checkbox == FmtTexts.UserKod04()) return new string[] { FmtTexts.Kod03() };
            if (checkbox == FmtTexts.UserKod05()) return new string[] { FmtTexts.Kod04() };
            if (checkbox == FmtTexts.UserKod06()) return new string[] { FmtTexts.Kod05() };
            // The order inside each array follows the listing here; it is not sorted.
            if (checkbox == FmtTexts.UserKod07()) return new string[] { FmtTexts.Kod06(), FmtTexts.Kod07() };
            if (checkbox == FmtTexts.UserKod08()) return new string[] { FmtTexts.Kod08() };
            if (checkbox == FmtTexts.UserKod09()) return new string[] { FmtTexts.Kod09(), FmtTexts.Kod10(), FmtTexts.Kod11(), FmtTexts.Kod12() };
            if (checkbox == FmtTexts.UserKod10()) return new string[] { FmtTexts.Kod31() };
            if (checkbox == FmtTexts.UserKod11()) return new string[] { FmtTexts.Kod32() };
            if (checkbox == FmtTexts.UserKod12()) return new string[] { FmtTexts.Kod33() };
            if (checkbox == FmtTexts.UserKod13()) return new string[] { FmtTexts.Kod34() };
            if (checkbox == FmtTexts.UserKod14()) return new string[] { FmtTexts.Kod35() };
            if (checkbox == FmtTexts.UserKod15()) return new string[] { FmtTexts.Kod36() };
            if (checkbox == FmtTexts.UserKod16()) return new string[] { FmtTexts.Kod37() };
            if (checkbox == FmtTexts.UserKod17()) return new string[] { FmtTexts.Kod38() };
            if (checkbox == FmtTexts.UserKod18()) return new string[] { FmtTexts.Kod39() };
            if (checkbox == FmtTexts.UserKod19()) return new string[] { FmtTexts.Kod40() };
            if (checkbox == FmtTexts.UserKod20()) return new string[] { FmtTexts.Kod41() };
            if (checkbox == FmtTexts.UserKod21()) return new string[] { FmtTexts.Kod42() };
            if (checkbox == FmtTexts.UserKod22()) return new string[] { FmtTexts.Kod43() };
            if (checkbox == FmtTexts.UserKod23()) return new string[] { FmtTexts.Kod44() };
            if (checkbox == FmtTexts.UserKod24()) return new string[] { FmtTexts.Kod45() };
            if (checkbox == FmtTexts.UserKod25()) return new string[] { FmtTexts.Kod15(), FmtTexts.Kod16() };
            if (checkbox == FmtTexts.UserKod26()) return new string[] { FmtTexts.Kod18() };
            if (checkbox == FmtTexts.UserKod27()) return new string[] { FmtTexts.Kod81() };
            if (checkbox == FmtTexts.UserKod28()) return new string[] { FmtTexts.Kod21(), FmtTexts.Kod22(), FmtTexts.Kod23() };
            if (checkbox == FmtTexts.UserKod29()) return new string[] { FmtTexts.Kod24(), FmtTexts.Kod17() };
            if (checkbox == FmtTexts.UserKod30()) return new string[] { FmtTexts.Kod46() };
            if (checkbox == FmtTexts.UserKod31()) return new string[] { FmtTexts.Kod47() };
            if (checkbox == FmtTexts.UserKod32()) return new string[] { FmtTexts.Kod48() };
            if (checkbox == FmtTexts.UserKod33()) return new string[] { FmtTexts.Kod49() };
            if (checkbox == FmtTexts.UserKod34()) return new string[] { FmtTexts.Kod50() };
            if (checkbox == FmtTexts.UserKod35()) return new string[] { FmtTexts.Kod51() };
            if (checkbox == FmtTexts.UserKod36()) return new string[] { FmtTexts.Kod52() };
            if (checkbox == FmtTexts.UserKod37()) return new string[] { FmtTexts.Kod53() };
            if (checkbox == FmtTexts.UserKod38()) return new string[] { FmtTexts.Kod54() };
            if (checkbox == FmtTexts.UserKod39()) return new string[] { FmtTexts.Kod55() };
            if (checkbox == FmtTexts.UserKod40()) return new string[] { FmtTexts.Kod56() };
            if (checkbox == FmtTexts.UserKod41()) return new string[] { FmtTexts.Kod57() };
            if (checkbox == FmtTexts.UserKod42()) return new string[] { FmtTexts.Kod58() };
            if (checkbox == FmtTexts.UserKod43()) return new string[] { FmtTexts.Kod59() };
            if (checkbox == FmtTexts.UserKod44()) return new string[] { FmtTexts.Kod60() };
            if (checkbox == FmtTexts.UserKod45()) return new string[] { FmtTexts.Kod61() };
            if (checkbox == FmtTexts.UserKod46()) return new string[] { FmtTexts.Kod62() };
            if (checkbox == FmtTexts.UserKod47()) return new string[] { FmtTexts.Kod63() };
            if (checkbox == FmtTexts.UserKod48()) return new string[] { FmtTexts.Kod64() };
            if (checkbox == FmtTexts.UserKod49()) return new string[] { FmtTexts.Kod65() };
            if (checkbox == FmtTexts.UserKod50()) return new string[] { FmtTexts.Kod66() };
            if (checkbox == FmtTexts.UserKod51()) return new string[] { FmtTexts.Kod67() };
            if (checkbox == FmtTexts.UserKod52()) return new string[] { FmtTexts.Kod68() };
            if (checkbox == FmtTexts.UserKod53()) return new string[] { FmtTexts.Kod69() };
            if (checkbox == FmtTexts.UserKod54()) return new string[] { FmtTexts.Kod70() };
            if (checkbox == FmtTexts.UserKod55()) return new string[] { FmtTexts.Kod71() };
            if (checkbox == FmtTexts.UserKod56()) return new string[] { FmtTexts.Kod72() };
            if (checkbox == FmtTexts.UserKod57()) return new string[] { FmtTexts.Kod73() };
            if (checkbox == FmtTexts.UserKod58()) return new string[] { FmtTexts.Kod74() };
            if (checkbox == FmtTexts.UserKod59()) return new string[] { FmtTexts.Kod75() };
            if (checkbox == FmtTexts.UserKod60()) return new string[] { FmtTexts.Kod76() };
            if (checkbox == FmtTexts.UserKod61()) return new string[] { FmtTexts.Kod77() };
            if (checkbox == FmtTexts.UserKod62()) return new string[] { FmtTexts.Kod78() };
            if (checkbox == FmtTexts.UserKod63()) return new string[] { FmtTexts.Kod79() };
            if (checkbox == FmtTexts.UserKod64()) return new string[] { FmtTexts.Kod80() };
            // A code without a case throws with FmtTexts.UnknownCheckboxMessage(); it is not
            // skipped.
            throw new Exception(FmtTexts.UnknownCheckboxMessage());
        }


        /// <summary>
        /// Builds a legal reference text for a violation code from fixed pieces: the REPLNG article
        /// caption, an article part, optionally the paragraph caption and a paragraph part, and for
        /// some codes the decree caption plus DecreeArticles. Only the listed codes are supported;
        /// any other code throws, so this must not be called with codes outside the table.
        /// </summary>
        public static string TextKodOZN(string kod)
        {
            if (kod == FmtTexts.Kod01())
                return (string)REPLNG.clanek + FmtTexts.OznPart01() + (string)REPLNG.odstavec + FmtTexts.OznPart02();
            if (kod == FmtTexts.Kod03())
                return (string)REPLNG.clanek + FmtTexts.OznPart01() + (string)REPLNG.odstavec + FmtTexts.OznPart03();
            if (kod == FmtTexts.Kod04())
                return (string)REPLNG.clanek + FmtTexts.OznPart01() + (string)REPLNG.odstavec + FmtTexts.OznPart04();
            if (kod == FmtTexts.Kod05())
                return (string)REPLNG.clanek + FmtTexts.OznPart05();
            if (kod == FmtTexts.Kod06())
                return (string)REPLNG.clanek + FmtTexts.OznPart06() + (string)REPLNG.odstavec + FmtTexts.OznPart03();
            if (kod == FmtTexts.Kod07())
                return (string)REPLNG.clanek + FmtTexts.OznPart06() + (string)REPLNG.odstavec + FmtTexts.OznPart07();
            // Kod14 and Kod08 share one reference here. The two-argument overload gives Kod14 its
            // own reference built with the letter caption.
            if (kod == FmtTexts.Kod14() || kod == FmtTexts.Kod08())
                return (string)REPLNG.clanek + FmtTexts.OznPart06() + (string)REPLNG.odstavec + FmtTexts.OznPart08();
            if (kod == FmtTexts.Kod09())
                return (string)REPLNG.clanek + FmtTexts.OznPart06() + (string)REPLNG.odstavec + FmtTexts.OznPart09();
            // The codes in this group and several below end with the vyhl108 decree caption
            // followed by FmtTexts.DecreeArticles().
            if (kod == FmtTexts.Kod15())
                return (string)REPLNG.clanek + FmtTexts.OznPart01() + (string)REPLNG.odstavec + FmtTexts.OznPart10() + (string)REPLNG.vyhl108 + FmtTexts.DecreeArticles();
            if (kod == FmtTexts.Kod18())
                return (string)REPLNG.clanek + FmtTexts.OznPart01() + (string)REPLNG.odstavec + FmtTexts.OznPart11() + (string)REPLNG.vyhl108 + FmtTexts.DecreeArticles();
            if (kod == FmtTexts.Kod81())
                return (string)REPLNG.clanek + FmtTexts.OznPart12() + (string)REPLNG.odstavec + FmtTexts.OznPart10() + (string)REPLNG.vyhl108 + FmtTexts.DecreeArticles();
            if (kod == FmtTexts.Kod21())
                return (string)REPLNG.clanek + FmtTexts.OznPart06() + (string)REPLNG.odstavec + FmtTexts.OznPart10() + (string)REPLNG.vyhl108 + FmtTexts.DecreeArticles();
            if (kod == FmtTexts.Kod23())
                return (string)REPLNG.clanek + FmtTexts.OznPart06() + (string)REPLNG.odstavec + FmtTexts.OznPart11() + (string)REPLNG.vyhl108 + FmtTexts.DecreeArticles();
            if (kod == FmtTexts.Kod24())
                return (string)REPLNG.clanek + FmtTexts.OznPart06() + (string)REPLNG.odstavec + FmtTexts.OznPart13() + (string)REPLNG.vyhl108 + FmtTexts.DecreeArticles();
            if (kod == FmtTexts.Kod30())
                return (string)REPLNG.clanek + FmtTexts.OznPart08();
            if (kod == FmtTexts.Kod38())
                return (string)REPLNG.clanek + FmtTexts.OznPart01() + (string)REPLNG.odstavec + FmtTexts.OznPart08();
            if (kod == FmtTexts.Kod39())
                return (string)REPLNG.clanek + FmtTexts.OznPart14();
            if (kod == FmtTexts.Kod33())
                return (string)REPLNG.clanek + FmtTexts.OznPart15() + (string)REPLNG.odstavec + FmtTexts.OznPart04();
            if (kod == FmtTexts.Kod41())
                return (string)REPLNG.clanek + FmtTexts.OznPart16();
            if (kod == FmtTexts.Kod61())
                return (string)REPLNG.clanek + FmtTexts.OznPart13() + (string)REPLNG.odstavec + FmtTexts.OznPart17();
            if (kod == FmtTexts.Kod77())
                return (string)REPLNG.clanek + FmtTexts.OznPart18() + (string)REPLNG.odstavec + FmtTexts.OznPart17();
            if (kod == FmtTexts.Kod75())
                return (string)REPLNG.clanek + FmtTexts.OznPart18() + (string)REPLNG.odstavec + FmtTexts.OznPart19();
            if (kod == FmtTexts.Kod74())
                return (string)REPLNG.clanek + FmtTexts.OznPart18() + (string)REPLNG.odstavec + FmtTexts.OznPart20();
            if (kod == FmtTexts.Kod51())
                return (string)REPLNG.clanek + FmtTexts.OznPart21();
            if (kod == FmtTexts.Kod78())
                return (string)REPLNG.clanek + FmtTexts.OznPart22() + (string)REPLNG.odstavec + FmtTexts.OznPart17();
            if (kod == FmtTexts.Kod32())
                return (string)REPLNG.clanek + FmtTexts.OznPart22() + (string)REPLNG.odstavec + FmtTexts.OznPart19();
            if (kod == FmtTexts.Kod54())
                return (string)REPLNG.clanek + FmtTexts.OznPart22() + (string)REPLNG.odstavec + FmtTexts.OznPart20();
            if (kod == FmtTexts.Kod58())
                return (string)REPLNG.clanek + FmtTexts.OznPart23() + (string)REPLNG.odstavec + FmtTexts.OznPart17();
            if (kod == FmtTexts.Kod31())
                return (string)REPLNG.clanek + FmtTexts.OznPart23() + (string)REPLNG.odstavec + FmtTexts.OznPart19();
            if (kod == FmtTexts.Kod69())
                return (string)REPLNG.clanek + FmtTexts.OznPart23() + (string)REPLNG.odstavec + FmtTexts.OznPart24();
            if (kod == FmtTexts.Kod40())
                return (string)REPLNG.clanek + FmtTexts.OznPart23() + (string)REPLNG.odstavec + FmtTexts.OznPart25();
            if (kod == FmtTexts.Kod57())
                return (string)REPLNG.clanek + FmtTexts.OznPart23() + (string)REPLNG.odstavec + FmtTexts.OznPart26();
            if (kod == FmtTexts.Kod80())
                return (string)REPLNG.clanek + FmtTexts.OznPart23() + (string)REPLNG.odstavec + FmtTexts.OznPart27();
            if (kod == FmtTexts.Kod79())
                return (string)REPLNG.clanek + FmtTexts.OznPart15() + (string)REPLNG.odstavec + FmtTexts.OznPart17();
            if (kod == FmtTexts.Kod44())
                return (string)REPLNG.clanek + FmtTexts.OznPart15() + (string)REPLNG.odstavec + FmtTexts.OznPart19();
            if (kod == FmtTexts.Kod59())
                return (string)REPLNG.clanek + FmtTexts.OznPart15() + (string)REPLNG.odstavec + FmtTexts.OznPart24();
            if (kod == FmtTexts.Kod45())
                return (string)REPLNG.clanek + FmtTexts.OznPart28() + (string)REPLNG.vyhl108 + FmtTexts.DecreeArticles();
            if (kod == FmtTexts.Kod46())
                return (string)REPLNG.clanek + FmtTexts.OznPart29() + (string)REPLNG.odstavec + FmtTexts.OznPart10() + (string)REPLNG.vyhl108 + FmtTexts.DecreeArticles();
            if (kod == FmtTexts.Kod47())
                return (string)REPLNG.clanek + FmtTexts.OznPart18() + (string)REPLNG.odstavec + FmtTexts.OznPart10() + (string)REPLNG.vyhl108 + FmtTexts.DecreeArticles();
            if (kod == FmtTexts.Kod48())
                return (string)REPLNG.clanek + FmtTexts.OznPart18() + (string)REPLNG.odstavec + FmtTexts.OznPart12() + (string)REPLNG.vyhl108 + FmtTexts.DecreeArticles();
            // Throws for unlisted codes, the same as TextKodOZN's two-argument overload and
            // TextUserKod.
            throw new Exception(FmtTexts.UnknownKodMessage());
        }


        /// <summary>
        /// A second reference table, selected by passing a second argument. It uses OznPart30
        /// through OznPart60, and where the one-argument table ends with vyhl108 plus
        /// DecreeArticles, this one ends with vyhl108 alone. Its set of supported codes matches the
        /// other overload's, and any other code throws.
        /// </summary>
        public static string TextKodOZN(string kod, bool noenterend)
        {
            // Checked first: Kod14 gets an article plus the REPLNG letter caption instead of a
            // paragraph.
            if (kod == FmtTexts.Kod14())
                return (string)REPLNG.clanek + FmtTexts.OznPart30() + (string)REPLNG.pismeno + FmtTexts.OznPart31();
            if (kod == FmtTexts.Kod01())
                return (string)REPLNG.clanek + FmtTexts.OznPart32() + (string)REPLNG.odstavec + FmtTexts.OznPart33();
            if (kod == FmtTexts.Kod03())
                return (string)REPLNG.clanek + FmtTexts.OznPart32() + (string)REPLNG.odstavec + FmtTexts.OznPart34();
            if (kod == FmtTexts.Kod04())
                return (string)REPLNG.clanek + FmtTexts.OznPart32() + (string)REPLNG.odstavec + FmtTexts.OznPart35();
            if (kod == FmtTexts.Kod05())
                return (string)REPLNG.clanek + FmtTexts.OznPart36();
            if (kod == FmtTexts.Kod06())
                return (string)REPLNG.clanek + FmtTexts.OznPart37() + (string)REPLNG.odstavec + FmtTexts.OznPart34();
            if (kod == FmtTexts.Kod07())
                return (string)REPLNG.clanek + FmtTexts.OznPart37() + (string)REPLNG.odstavec + FmtTexts.OznPart38();
            if (kod == FmtTexts.Kod08())
                return (string)REPLNG.clanek + FmtTexts.OznPart37() + (string)REPLNG.odstavec + FmtTexts.OznPart39();
            if (kod == FmtTexts.Kod09())
                return (string)REPLNG.clanek + FmtTexts.OznPart37() + (string)REPLNG.odstavec + FmtTexts.OznPart40();
            if (kod == FmtTexts.Kod15())
                return (string)REPLNG.clanek + FmtTexts.OznPart32() + (string)REPLNG.odstavec + FmtTexts.OznPart41() + (string)REPLNG.vyhl108;
            if (kod == FmtTexts.Kod18())
                return (string)REPLNG.clanek + FmtTexts.OznPart32() + (string)REPLNG.odstavec + FmtTexts.OznPart42() + (string)REPLNG.vyhl108;
            if (kod == FmtTexts.Kod81())
                return (string)REPLNG.clanek + FmtTexts.OznPart43() + (string)REPLNG.odstavec + FmtTexts.OznPart41() + (string)REPLNG.vyhl108;
            if (kod == FmtTexts.Kod21())
                return (string)REPLNG.clanek + FmtTexts.OznPart37() + (string)REPLNG.odstavec + FmtTexts.OznPart41() + (string)REPLNG.vyhl108;
            if (kod == FmtTexts.Kod23())
                return (string)REPLNG.clanek + FmtTexts.OznPart37() + (string)REPLNG.odstavec + FmtTexts.OznPart42() + (string)REPLNG.vyhl108;
            if (kod == FmtTexts.Kod24())
                return (string)REPLNG.clanek + FmtTexts.OznPart37() + (string)REPLNG.odstavec + FmtTexts.OznPart44() + (string)REPLNG.vyhl108;
            if (kod == FmtTexts.Kod30())
                return (string)REPLNG.clanek + FmtTexts.OznPart39();
            if (kod == FmtTexts.Kod38())
                return (string)REPLNG.clanek + FmtTexts.OznPart32() + (string)REPLNG.odstavec + FmtTexts.OznPart39();
            if (kod == FmtTexts.Kod39())
                return (string)REPLNG.clanek + FmtTexts.OznPart45();
            if (kod == FmtTexts.Kod33())
                return (string)REPLNG.clanek + FmtTexts.OznPart46() + (string)REPLNG.odstavec + FmtTexts.OznPart35();
            if (kod == FmtTexts.Kod41())
                return (string)REPLNG.clanek + FmtTexts.OznPart47();
            if (kod == FmtTexts.Kod61())
                return (string)REPLNG.clanek + FmtTexts.OznPart44() + (string)REPLNG.odstavec + FmtTexts.OznPart48();
            if (kod == FmtTexts.Kod77())
                return (string)REPLNG.clanek + FmtTexts.OznPart49() + (string)REPLNG.odstavec + FmtTexts.OznPart48();
            if (kod == FmtTexts.Kod75())
                return (string)REPLNG.clanek + FmtTexts.OznPart49() + (string)REPLNG.odstavec + FmtTexts.OznPart50();
            if (kod == FmtTexts.Kod74())
                return (string)REPLNG.clanek + FmtTexts.OznPart49() + (string)REPLNG.odstavec + FmtTexts.OznPart51();
            if (kod == FmtTexts.Kod51())
                return (string)REPLNG.clanek + FmtTexts.OznPart52();
            if (kod == FmtTexts.Kod78())
                return (string)REPLNG.clanek + FmtTexts.OznPart53() + (string)REPLNG.odstavec + FmtTexts.OznPart48();
            if (kod == FmtTexts.Kod32())
                return (string)REPLNG.clanek + FmtTexts.OznPart53() + (string)REPLNG.odstavec + FmtTexts.OznPart50();
            if (kod == FmtTexts.Kod54())
                return (string)REPLNG.clanek + FmtTexts.OznPart53() + (string)REPLNG.odstavec + FmtTexts.OznPart51();
            if (kod == FmtTexts.Kod58())
                return (string)REPLNG.clanek + FmtTexts.OznPart54() + (string)REPLNG.odstavec + FmtTexts.OznPart48();
            if (kod == FmtTexts.Kod31())
                return (string)REPLNG.clanek + FmtTexts.OznPart54() + (string)REPLNG.odstavec + FmtTexts.OznPart50();
            if (kod == FmtTexts.Kod69())
                return (string)REPLNG.clanek + FmtTexts.OznPart54() + (string)REPLNG.odstavec + FmtTexts.OznPart55();
            if (kod == FmtTexts.Kod40())
                return (string)REPLNG.clanek + FmtTexts.OznPart54() + (string)REPLNG.odstavec + FmtTexts.OznPart56();
            if (kod == FmtTexts.Kod57())
                return (string)REPLNG.clanek + FmtTexts.OznPart54() + (string)REPLNG.odstavec + FmtTexts.OznPart57();
            if (kod == FmtTexts.Kod80())
                return (string)REPLNG.clanek + FmtTexts.OznPart54() + (string)REPLNG.odstavec + FmtTexts.OznPart58();
            if (kod == FmtTexts.Kod79())
                return (string)REPLNG.clanek + FmtTexts.OznPart46() + (string)REPLNG.odstavec + FmtTexts.OznPart48();
            if (kod == FmtTexts.Kod44())
                return (string)REPLNG.clanek + FmtTexts.OznPart46() + (string)REPLNG.odstavec + FmtTexts.OznPart50();
            if (kod == FmtTexts.Kod59())
                return (string)REPLNG.clanek + FmtTexts.OznPart46() + (string)REPLNG.odstavec + FmtTexts.OznPart55();
            if (kod == FmtTexts.Kod45())
                return (string)REPLNG.clanek + FmtTexts.OznPart59() + (string)REPLNG.vyhl108;
            if (kod == FmtTexts.Kod46())
                return (string)REPLNG.clanek + FmtTexts.OznPart60() + (string)REPLNG.odstavec + FmtTexts.OznPart41() + (string)REPLNG.vyhl108;
            if (kod == FmtTexts.Kod47())
                return (string)REPLNG.clanek + FmtTexts.OznPart49() + (string)REPLNG.odstavec + FmtTexts.OznPart41() + (string)REPLNG.vyhl108;
            if (kod == FmtTexts.Kod48())
                return (string)REPLNG.clanek + FmtTexts.OznPart49() + (string)REPLNG.odstavec + FmtTexts.OznPart43() + (string)REPLNG.vyhl108;
            throw new Exception(FmtTexts.UnknownKodMessage());
        }



        /// <summary>
        /// Maps a norm code to its localized REPLNG name using exact, case-sensitive literal
        /// matches.
        /// </summary>
        public static string KodNormy(string norma)
        {
            switch (norma)
            {
                case "561":
                    return (string)REPLNG.norma561;
                case "AETR":
                    return (string)REPLNG.normaAetr;
                case "462":
                    return (string)REPLNG.norma462;
                case "462/50":
                    return (string)REPLNG.norma462_50;
                case "478/13":
                    return (string)REPLNG.norma478_13;
                case "478/50":
                    return (string)REPLNG.norma478_50;
                case "478/9":
                    return (string)REPLNG.norma478_9;
                case "3820":
                    return (string)REPLNG.norma3820;
                // Any other code, null included, returns the literal "--561--" instead of a REPLNG
                // caption, so it is not localized.
                default:
                    return "--561--";
            }
        }


        /// <summary>
        /// Parses with the current culture. If that fails, the fallback string is parsed instead,
        /// and a bad fallback throws out of the catch. Convert.ToDateTime returns DateTime.MinValue
        /// for a null string rather than throwing, so null never reaches the fallback.
        /// </summary>
        public static DateTime ConvertStringToDate(string date, string catchdate)
        {
            try
            {
                // Only a format failure reaches the catch. A null date returns DateTime.MinValue
                // from here.
                return Convert.ToDateTime(date);
            }
            catch
            {
                return Convert.ToDateTime(catchdate);
            }

        }


        /// <summary>
        /// Returns the given fallback value when parsing throws. As with the other overloads, a
        /// null string gives DateTime.MinValue, not the fallback.
        /// </summary>
        public static DateTime ConvertStringToDate(string date, DateTime catchdate)
        {
            try
            {
                return Convert.ToDateTime(date);
            }
            catch
            {
                return catchdate;
            }

        }

        /// <summary>
        /// Unparsable text gives DateTime.Now at the moment of the call, a local-time value. A null
        /// string gives DateTime.MinValue instead.
        /// </summary>
        public static DateTime ConvertStringToDate(string date)
        {
            try
            {
                return Convert.ToDateTime(date);
            }
            catch
            {
                return DateTime.Now;
            }
        }


        /// <summary>
        /// On a format error, shows a TG_MESSAGE with the caller's caption and text followed by the
        /// bad input and "?", then returns DateTime.MinValue. Callers should treat MinValue as a
        /// failure; a null input also returns MinValue, but without showing a message.
        /// </summary>
        public static DateTime StringToDate(string date, string caption, string text)
        {

            try
            {
                return Convert.ToDateTime(date);
            }
            catch
            {
                // The message is shown inside the catch before returning, so the call waits on
                // whatever TG_MESSAGE.Show does.
                TG_MESSAGE.Show(caption, text + date + "?", FmtTexts.DateErrorDetail(), null);
                return DateTime.MinValue;
            }

        }

        /// <summary>
        /// Checks the card-type code first. SecondSlotCode and CompanyCheckCode also serve as
        /// card-type codes here, and the literal "0" gives the fourth name, the same literal
        /// GetCardSlot reads as the first slot. Anything else gives REPLNG.unknow.
        /// </summary>
        public static string GetCardType(string kod)
        {
            if (kod == FmtTexts.CardTypeCode())
                return FmtTexts.CardTypeName1();
            if (kod == FmtTexts.SecondSlotCode())
                return FmtTexts.CardTypeName2();
            if (kod == FmtTexts.CompanyCheckCode())
                return FmtTexts.CardTypeName3();
            if (kod == "0")
                return FmtTexts.CardTypeName4();
            return (string)REPLNG.unknow;
        }

        /// <summary>
        /// Counts the drivers that belong to a firm. An id of 0 means no filter, and the whole
        /// array length is returned. For example, with five drivers of which two have ID_FIRMY 7,
        /// id 7 gives 2 and id 0 gives 5.
        /// </summary>
        public static int GetPosMax(object[] ridici, long id_firm)
        {
            // The shortcut returns before any element is read, so with id 0 the elements are not
            // cast and may be of any type.
            if (id_firm == 0)
            {
                return Convert.ToInt32(ridici.Length);
            }
            var response = new List<bbRIDIC>();
            // The foreach casts each element to bbRIDIC, so an element of another type throws
            // InvalidCastException and a null element throws when ID_FIRMY is read.
            foreach (bbRIDIC ridic in ridici)
            {
                if (ridic.ID_FIRMY == id_firm)
                    response.Add(ridic);
            }

            return Convert.ToInt32(response.Count);



        }

        /// <summary>
        /// Same short day captions as ShortDayName, but it takes a full date and returns an empty
        /// string for an out-of-range day instead of throwing.
        /// </summary>
        public static string GetDOW(DateTime date)
        {
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return (string)REPLNG.po;
                case DayOfWeek.Tuesday:
                    return (string)REPLNG.ut;
                case DayOfWeek.Wednesday:
                    return (string)REPLNG.st;
                case DayOfWeek.Thursday:
                    return (string)REPLNG.ct;
                case DayOfWeek.Friday:
                    return (string)REPLNG.pa;
                case DayOfWeek.Saturday:
                    return (string)REPLNG.so;
                case DayOfWeek.Sunday:
                    return (string)REPLNG.ne;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Maps a fixed set of initial-check codes, from 7_1a to 10_6, to their REPLNG captions by
        /// exact match. Unknown codes return an empty string.
        /// </summary>
        public static string GetInitText(string text)
        {
            if (text == FmtTexts.Init7_1a())
                return (string)REPLNG.str7_1a;
            if (text == FmtTexts.Init7_1b())
                return (string)REPLNG.str7_1b;
            if (text == FmtTexts.Init7_1c())
                return (string)REPLNG.str7_1c;
            if (text == FmtTexts.Init7_2d())
                return (string)REPLNG.str7_2d;
            if (text == FmtTexts.Init7_2e())
                return (string)REPLNG.str7_2e;
            if (text == FmtTexts.Init8_2f())
                return (string)REPLNG.str8_2f;
            if (text == FmtTexts.Init8_2g())
                return (string)REPLNG.str8_2g;
            if (text == FmtTexts.Init10_1())
                return (string)REPLNG.str10_1;
            if (text == FmtTexts.Init10_2())
                return (string)REPLNG.str10_2;
            if (text == FmtTexts.Init10_3())
                return (string)REPLNG.str10_3;
            if (text == FmtTexts.Init10_4())
                return (string)REPLNG.str10_4;
            if (text == FmtTexts.Init10_5())
                return (string)REPLNG.str10_5;
            if (text == FmtTexts.Init10_6())
                return (string)REPLNG.str10_6;
            return string.Empty;
        }

        /// <summary>
        /// Distinguishes company checks from road checks by code. Any other value gives an empty
        /// string, so the caption is left blank.
        /// </summary>
        public static string GetTypeCheck(string text)
        {
            if (text == FmtTexts.CompanyCheckCode())
                return (string)REPLNG.strfiremni;
            if (text == FmtTexts.RoadCheckCode())
                return (string)REPLNG.strsilnicni;
            return string.Empty;
        }

        /// <summary>
        /// Returns true for the N, D and V document types and for the CNN, OUT, PRA and SLU
        /// activity codes. TRJ, ATR and every other value, null included, give false. The activity
        /// constants are the same ones TypCinnosti matches, so changing them affects both methods.
        /// </summary>
        public static bool GetDokladOfficial(string typ)
        {
            if (typ == FmtTexts.DokladTypeN())
                return true;
            if (typ == FmtTexts.DokladTypeD())
                return true;
            if (typ == FmtTexts.DokladTypeV())
                return true;
            if (typ == FmtTexts.ActivityCnn())
                return true;
            if (typ == FmtTexts.ActivityOut())
                return true;
            if (typ == FmtTexts.ActivityPra())
                return true;
            if (typ == FmtTexts.ActivitySlu())
                return true;
            // TRJ and ATR are checked by name even though they return the same false as the
            // fallback, which lists them next to GetDokladText's entries.
            if (typ == FmtTexts.DokladTrj())
                return false;
            if (typ == FmtTexts.DokladAtr())
                return false;
            return false;
        }

        /// <summary>
        /// Returns the REPLNG caption for the TRJ and ATR document codes, which are the two codes
        /// GetDokladOfficial rates false by name. Any other code gives an empty string.
        /// </summary>
        public static string GetDokladText(string doklad)
        {
            string res = string.Empty;
            if (doklad == FmtTexts.DokladTrj())
                return (string)REPLNG.strdokladTRJ;
            if (doklad == FmtTexts.DokladAtr())
                return (string)REPLNG.strdokladATR;
            return res;
        }
    }

}
