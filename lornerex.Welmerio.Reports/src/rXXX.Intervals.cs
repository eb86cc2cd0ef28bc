/*
 * Static helpers for building printed reports. One group writes time, date, UTC/local-label and
 * logo-flag values into named report fields, leaving a field empty when its DateTime is MinValue.
 * A second group cuts timelines into NormInterval and AetrInterval pieces. NIntervalPrepare and
 * NIntervalMerge walk a time cursor forward using NIntervalFindOver and NIntervalFindNextTime, and
 * the "next" finders return the first match in list order, so they expect lists sorted by CAS_OD.
 * GetNormInterval builds a back-to-back sequence and clips it with GetNormIntervalStop. The last
 * group filters AETR messages, flattens them and formats them as lines.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Reports
{
    public partial class rXXX : bbReport
    {
        // vraci string prazdny nebo FORMAT(HH:mm) 
        public static void SetValueTimeShort(bbReport rep, object o, string item)
        {
            // Dispatches on the runtime type's simple name against the CLASS constants, so an
            // object whose type name matches none of them reaches default and leaves the report
            // field unset; a null o throws NullReferenceException here. The same key names both
            // the stored parameter and the report field.
            switch (o.GetType().Name)
            {
                case CLASS.bbKONTROLARIDICI:
                    // DateTime.MinValue marks "no value" and becomes an empty string; any other
                    // value is printed with ToShortTimeString, whose pattern follows the current
                    // culture.
                    if ((o as bbKONTROLARIDICI).Params.GetDateTime(item) == DateTime.MinValue)
                    {
                        rep.SetValue(item, TYPE.STRING, string.Empty);
                    }
                    else
                    {
                        rep.SetValue(item, TYPE.STRING, (o as bbKONTROLARIDICI).Params.GetDateTime(item).ToShortTimeString());
                    }
                    break;
                case CLASS.bbKONTROLAVOZIDLA:
                    if ((o as bbKONTROLAVOZIDLA).Params.GetDateTime(item) == DateTime.MinValue)
                    {
                        rep.SetValue(item, TYPE.STRING, string.Empty);
                    }
                    else
                    {
                        rep.SetValue(item, TYPE.STRING, (o as bbKONTROLAVOZIDLA).Params.GetDateTime(item).ToShortTimeString());
                    }
                    break;
                case CLASS.bbKONTROLAUZIVATEL:
                    if ((o as bbKONTROLAUZIVATEL).Params.GetDateTime(item) == DateTime.MinValue)
                    {
                        rep.SetValue(item, TYPE.STRING, string.Empty);
                    }
                    else
                    {
                        rep.SetValue(item, TYPE.STRING, (o as bbKONTROLAUZIVATEL).Params.GetDateTime(item).ToShortTimeString());
                    }
                    break;
                case CLASS.bbKONTROLA:
                    if ((o as bbKONTROLA).Params.GetDateTime(item) == DateTime.MinValue)
                    {
                        rep.SetValue(item, TYPE.STRING, string.Empty);
                    }
                    else
                    {
                        rep.SetValue(item, TYPE.STRING, (o as bbKONTROLA).Params.GetDateTime(item).ToShortTimeString());
                    }
                    break;
                default:
                    break;
            }
        }
        // vraci string prazdny nebo FORMAT(HH:mm) 
        public static void SetValueTimeShort(bbReport rep, object o, string param, string item)
        {
            // Same as the overload above, but the value is read under param and written under
            // item, so one stored time can fill a report field with a different name.
            switch (o.GetType().Name)
            {
                case CLASS.bbKONTROLARIDICI:
                    if ((o as bbKONTROLARIDICI).Params.GetDateTime(param) == DateTime.MinValue)
                    {
                        rep.SetValue(item, TYPE.STRING, string.Empty);
                    }
                    else
                    {
                        rep.SetValue(item, TYPE.STRING, (o as bbKONTROLARIDICI).Params.GetDateTime(param).ToShortTimeString());
                    }
                    break;
                case CLASS.bbKONTROLAVOZIDLA:
                    if ((o as bbKONTROLAVOZIDLA).Params.GetDateTime(param) == DateTime.MinValue)
                    {
                        rep.SetValue(item, TYPE.STRING, string.Empty);
                    }
                    else
                    {
                        rep.SetValue(item, TYPE.STRING, (o as bbKONTROLAVOZIDLA).Params.GetDateTime(param).ToShortTimeString());
                    }
                    break;
                case CLASS.bbKONTROLAUZIVATEL:
                    if ((o as bbKONTROLAUZIVATEL).Params.GetDateTime(param) == DateTime.MinValue)
                    {
                        rep.SetValue(item, TYPE.STRING, string.Empty);
                    }
                    else
                    {
                        rep.SetValue(item, TYPE.STRING, (o as bbKONTROLAUZIVATEL).Params.GetDateTime(param).ToShortTimeString());
                    }
                    break;
                case CLASS.bbKONTROLA:
                    if ((o as bbKONTROLA).Params.GetDateTime(param) == DateTime.MinValue)
                    {
                        rep.SetValue(item, TYPE.STRING, string.Empty);
                    }
                    else
                    {
                        rep.SetValue(item, TYPE.STRING, (o as bbKONTROLA).Params.GetDateTime(param).ToShortTimeString());
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// MinValue gives an empty field; any other value is formatted with the caller's format
        /// string, so the caller chooses date, time or both.
        /// </summary>
        public static void SetValueDateTime(bbReport rep, string item, DateTime value, string format)
        {
            if (value == DateTime.MinValue)
            {
                rep.SetValue(item, TYPE.STRING, string.Empty);
            }
            else
            {
                rep.SetValue(item, TYPE.STRING, value.ToString(format));
            }
        }
        // vraci hodnotu SutcIncoming pro nastaveni tiskoveho sestaveni
        public static bool SetValueUtc(milaBexReport rep, object o)
        {
            //*** odmerovani casu pro tisk
            //    na vstup je nutno zadat: rep.ReportID + PrinterParamsConst.SutcOutgoing
            //    vraci: PrinterParamsConst.SutcIncoming = [sUTCtime]
            bool utc = false;
            // The flag is read under rep.ReportID + SutcOutgoing, so each report keeps its own UTC
            // setting on the same object. Only the bbKONTROLA, bbKONTROLARIDICI and
            // bbKONTROLAVOZIDLA type names are handled.
            switch (o.GetType().Name)
            {
                case CLASS.bbKONTROLA:
                    // Only an exact match with FLAGS.STRING_1 selects UTC; any other stored value
                    // selects local time. In both cases SutcIncoming receives the matching label
                    // text, and the return value tells the caller which one was chosen.
                    if ((o as bbKONTROLA).Params.GetString(rep.ReportID + PrinterParamsConst.SutcOutgoing) == FLAGS.STRING_1)
                    {
                        utc = true;
                        rep.SetValue(PrinterParamsConst.SutcIncoming, TYPE.STRING, (string)REPLNG.strUTCtime);
                    }
                    else
                    {
                        utc = false;
                        rep.SetValue(PrinterParamsConst.SutcIncoming, TYPE.STRING, (string)REPLNG.strLOCALtime);
                    }
                    break;
                case CLASS.bbKONTROLARIDICI:
                    if ((o as bbKONTROLARIDICI).Params.GetString(rep.ReportID + PrinterParamsConst.SutcOutgoing) == FLAGS.STRING_1)
                    {
                        utc = true;
                        rep.SetValue(PrinterParamsConst.SutcIncoming, TYPE.STRING, (string)REPLNG.strUTCtime);
                    }
                    else
                    {
                        utc = false;
                        rep.SetValue(PrinterParamsConst.SutcIncoming, TYPE.STRING, (string)REPLNG.strLOCALtime);
                    }
                    break;
                case CLASS.bbKONTROLAVOZIDLA:
                    if ((o as bbKONTROLAVOZIDLA).Params.GetString(rep.ReportID + PrinterParamsConst.SutcOutgoing) == FLAGS.STRING_1)
                    {
                        utc = true;
                        rep.SetValue(PrinterParamsConst.SutcIncoming, TYPE.STRING, (string)REPLNG.strUTCtime);
                    }
                    else
                    {
                        utc = false;
                        rep.SetValue(PrinterParamsConst.SutcIncoming, TYPE.STRING, (string)REPLNG.strLOCALtime);
                    }
                    break;

                default:
                    // For an unhandled type an error dialog naming that type is shown, no label is
                    // written and false is returned.
                    TG_MESSAGE.Show(REPLNG.strError, REPLNG.strWrongRepID + o.GetType().Name, bbCislo.IKONA_ERROR, null);
                    break;
            }
            return utc;
        }
        // nastavi hlavicku a priznaky log do tisku
        public static void UpdateHeadPCR(bbReport rep, bbKONTROLAUZIVATEL user, System.Drawing.Image logo1, System.Drawing.Image logo2, System.Drawing.Image logo3)
        {
            // Passes the user and the three header keys for name, address and company to
            // r9XX.SetValue.
            r9XX.SetValue(rep, user, new string[] { PrinterParamsConst.SuserName, PrinterParamsConst.SuserAddress, PrinterParamsConst.SuserCompany });

            // Only presence flags are written here, not the images. logo1 drives SlogoA, logo2
            // drives Slogo and logo3 drives Slogo1, each set true when its image is non-null.
            if (logo1 == null)
            {
                rep.SetValue(PrinterParamsConst.SlogoA, TYPE.BOOL, false);
            }
            else
            {
                rep.SetValue(PrinterParamsConst.SlogoA, TYPE.BOOL, true);
            }
            if (logo2 == null)
            {
                rep.SetValue(PrinterParamsConst.Slogo, TYPE.BOOL, false);
            }
            else
            {
                rep.SetValue(PrinterParamsConst.Slogo, TYPE.BOOL, true);
            }
            if (logo3 == null)
            {
                rep.SetValue(PrinterParamsConst.Slogo1, TYPE.BOOL, false);
            }
            else
            {
                rep.SetValue(PrinterParamsConst.Slogo1, TYPE.BOOL, true);
            }
        }

        //    * Doklady
        public static bool DokladExists(string kod)
        {
            // Splits kod into bracketed pieces by way of ReportArchiv and returns true as soon as
            // any piece starts with 'A'; if a piece were empty, item[0] would throw
            // IndexOutOfRangeException.
            var ReportList = lornerex.Libs.Tools.Gtut.SplitByBrakets(kod, bbConst.AA.ReportArchiv);
            foreach (string item in ReportList)
            {
                if (item[0] == 'A')
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the interval that starts at time. If cards cover time, it runs to the latest end
        /// among them and is coloured DigitachCard. Otherwise it is an INACTIVE interval up to the
        /// next card start before the driver's CAS_DO, or up to CAS_DO itself. Example: with cards
        /// 08:00-11:00 and 09:00-12:00 and time 10:00, the result is 10:00-12:00. With no covering
        /// card, a card starting at 13:00 and the driver ending at 18:00, the result is
        /// 10:00-13:00.
        /// </summary>
        public static NormInterval FindInterval(DateTime time, List<bbDigitachImportII> cards, bbKONTROLARIDICI selectdriver)
        {
            DateTime casdo = selectdriver.CAS_DO;
            bbDigitachImportII card = null;
            foreach (bbDigitachImportII item in cards)
            {
                // Coverage is half-open: a card ending exactly at time does not count as covering
                // it.
                if (item.DataRange.CAS_OD <= time && item.DataRange.CAS_DO > time)
                {
                    if (card == null)
                    {
                        card = item;
                    }
                    else
                    {
                        // Of several covering cards, the one ending latest wins, so the interval
                        // reaches as far as possible.
                        if (card.DataRange.CAS_DO < item.DataRange.CAS_DO)
                        {
                            card = item;
                        }
                    }
                }
                else if (item.DataRange.CAS_OD > time && item.DataRange.CAS_OD < selectdriver.CAS_DO)
                {
                    // Only cards that start after time and before the driver's end can shorten the
                    // gap, and the earliest such start is kept.
                    casdo = GetLowDate(casdo, item.DataRange.CAS_OD);
                }
            }
            if (card != null)
            {
                return new NormInterval(time, card.DataRange.CAS_DO, NormColor.DigitachCard);
            }
            else
            {
                return new NormInterval(time, casdo, NormColor.INACTIVE, NormColor.DescCardRange, string.Empty);
            }
        }

        /// <summary>
        /// Returns the charts overlapping the open window (timefrom, timeto). A chart that only
        /// touches a bound, for example one ending exactly at timefrom, is left out.
        /// </summary>
        public static List<bbDataIVDatablockII> GetCharts(DateTime timefrom, DateTime timeto, bbDataIVRidic datadriver)
        {
            List<bbDataIVDatablockII> result = new List<bbDataIVDatablockII>();

            if (datadriver.DatablocksII.Kotoucky.Count > 0)
            {
                foreach (var item in datadriver.DatablocksII.Kotoucky)
                {
                    if (item.CAS_OD < timeto && item.CAS_DO > timefrom)
                    {
                        result.Add(item);
                    }
                }
            }
            // List.Sort uses the default comparer of bbDataIVDatablockII, so the order is whatever
            // that type's comparison defines.
            result.Sort();
            return result;
        }

        #region Funkce pro normy
        /// <summary>
        /// Exact match on CAS_OD only; the first such interval in list order is returned, or null.
        /// </summary>
        public static NormInterval NIntervalFind(DateTime time, List<NormInterval> list)
        {
            foreach (NormInterval item in list)
            {
                if (item.CAS_OD == time)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Half-open test [CAS_OD, CAS_DO): at a boundary between two adjacent intervals only the
        /// later one matches. The first match in list order wins, or null.
        /// </summary>
        public static NormInterval NIntervalFindOver(DateTime time, List<NormInterval> list)
        {
            foreach (NormInterval item in list)
            {
                if (item.CAS_OD <= time && item.CAS_DO > time)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the start of the first interval in list order that starts after time, which is
        /// the nearest one only if the list is sorted. DateTime.MaxValue means none.
        /// </summary>
        public static DateTime NIntervalFindNextTime(DateTime time, List<NormInterval> list)
        {
            foreach (NormInterval item in list)
            {
                if (item.CAS_OD > time)
                {
                    return item.CAS_OD;
                }
            }
            return DateTime.MaxValue;
        }
        /// <summary>
        /// Like the overload above, but limited to starts strictly before timeto, and timeto is
        /// returned when none qualifies, so callers can use the result directly as a segment end.
        /// </summary>
        public static DateTime NIntervalFindNextTime(DateTime time, DateTime timeto, List<NormInterval> list)
        {
            foreach (NormInterval item in list)
            {
                if (item.CAS_OD < timeto && item.CAS_OD > time)
                {
                    return item.CAS_OD;
                }
            }
            return timeto;
        }
        /// <summary>
        /// Walks a cursor from casod to casdo. Where an interval covers the cursor, it emits the
        /// clipped piece and jumps to that interval's end; in a gap it jumps to the next start.
        /// Gaps are not filled. Example: window 06:00-18:00 with A 05:00-08:00 and B 10:00-20:00
        /// gives A 06:00-08:00 and B 10:00-18:00.
        /// </summary>
        public static List<NormInterval> NIntervalPrepare(DateTime casod, DateTime casdo, List<NormInterval> list)
        {
            List<NormInterval> result = new List<NormInterval>();
            List<NormInterval> merged = new List<NormInterval>();
            DateTime cas = casod;

            while (cas < casdo)
            {
                NormInterval item = NIntervalFindOver(cas, list);
                if (item != null)
                {
                    result.Add(new NormInterval(cas, GetLowDate(item.CAS_DO, casdo), item.NormKod));
                    // The cursor always moves forward, because NIntervalFindOver only returns
                    // intervals ending after cas. Clamping to casdo ends the loop.
                    cas = GetLowDate(item.CAS_DO, casdo);
                }
                else
                {
                    // When no later interval exists, NIntervalFindNextTime returns MaxValue, and
                    // clamping it to casdo ends the loop.
                    cas = GetLowDate(NIntervalFindNextTime(cas, list), casdo);
                }
            }
            if (result.Count > 1)
            {
                merged = NIntervalMergeSame(result);
            }
            else
            {
                merged = result;
            }
            return merged;
        }
        /// <summary>
        /// Fuses neighbouring entries that have the same NormKod and touch or overlap (stop &gt;=
        /// next start). A same-code entry after a gap stays separate. Example: A 06-08, A 08-09, B
        /// 09-10 gives A 06-09 and B 09-10. Lists of zero or one entry are returned as they are.
        /// </summary>
        public static List<NormInterval> NIntervalMergeSame(List<NormInterval> list)
        {
            if (list.Count > 1)
            {
                List<NormInterval> result = new List<NormInterval>();
                string activenorma = list[0].NormKod;
                DateTime start = list[0].CAS_OD;
                DateTime stop = list[0].CAS_DO;

                // The loop starts with list[0] itself, which matches its own code and start and
                // leaves start and stop unchanged.
                foreach (NormInterval item in list)
                {
                    if ((item.NormKod == activenorma) && (stop >= item.CAS_OD))
                    {
                        // stop takes the merged entry's own end rather than the larger of the two
                        // ends.
                        stop = item.CAS_DO;
                    }
                    else
                    {
                        result.Add(new NormInterval(start, stop, activenorma));
                        start = item.CAS_OD;
                        stop = item.CAS_DO;
                        activenorma = item.NormKod;
                    }
                }
                // The last open run is only written here, after the loop.
                result.Add(new NormInterval(start, stop, activenorma));
                return result;
            }
            else
            {
                return list;
            }
        }
        /// <summary>
        /// Overlays list2 on list1 inside the window. Where list1 has no interval, nothing is
        /// emitted. Inside each list1 interval, stretches without list2 keep list1's code, and
        /// stretches covered by list2 get the code returned by DataLoadGetType for both codes.
        /// Example: X 06-12 with Y 08-10 gives X 06-08, combined 08-10 and X 10-12.
        /// </summary>
        public static List<NormInterval> NIntervalMerge(DateTime casod, DateTime casdo, List<NormInterval> list1, List<NormInterval> list2)
        {
            List<NormInterval> result = new List<NormInterval>();

            DateTime cas = casod;
            while (cas < casdo)
            {
                NormInterval item1 = NIntervalFindOver(cas, list1);
                if (item1 == null)
                {
                    // Jumps to the next list1 start before casdo, or to casdo itself, which ends
                    // the loop.
                    cas = NIntervalFindNextTime(cas, casdo, list1);
                }
                else
                {
                    // The inner loop runs to item1's end rather than casdo, so the last segment
                    // can extend past casdo. The first segment starts at the cursor, which clips
                    // it to casod.
                    while (cas < item1.CAS_DO)
                    {
                        NormInterval item2 = NIntervalFindOver(cas, list2);
                        if (item2 == null)
                        {
                            // A list1-only stretch ends at the next list2 start or at item1's end,
                            // whichever comes first.
                            DateTime casto = GetLowDate(item1.CAS_DO, NIntervalFindNextTime(cas, item1.CAS_DO, list2));
                            result.Add(new NormInterval(cas, casto, item1.NormKod));
                            cas = casto;
                        }
                        else
                        {
                            // Both ends are later than cas, so the cursor always moves forward
                            // here.
                            DateTime casto = GetLowDate(item2.CAS_DO, item1.CAS_DO);
                            string vysledek = DataLoadGetType(item1.NormKod, item2.NormKod);
                            result.Add(new NormInterval(cas, casto, vysledek));
                            cas = casto;
                        }
                    }
                }
            }
            return result;
        }
        public static List<NormInterval> GetNormInterval(DateTime casod, DateTime casdo, bbDataIVRidic data, string group)
        {
            // naplní sekvencni data kde vznikla normy pro dany den pokud tam byly normy
            //    - pokud nebyly normy vyplni prostor od casod do casdo
            List<NormInterval> result = new List<NormInterval>();
            // Every group whose name equals group adds its change points to the same sequence.
            foreach (AetrNormySkupina item in data.Aetr.NormyRidice.Groups)
            {
                if (item.Group.Name == group)
                {
                    foreach (AetrNormySkupinaZmena zmena in item.NormyMerged.Items) // data pro sesekvenci
                    {
                        if (result.Count > 0)
                        {
                            // Each change closes the previous interval at its own time, so
                            // intervals follow each other without gaps. The newest one stays open
                            // to MaxValue until the next change or the clipping in
                            // GetNormIntervalStop.
                            result[result.Count - 1].CAS_DO = zmena.Cas;
                        }
                        result.Add(new NormInterval(zmena.Cas, DateTime.MaxValue, zmena.Norma.Description));
                    }
                }
            }
            if (result.Count == 0)
            {
                // With no change points, the whole window gets the driver or worker label from
                // GetGroupName.
                result.Add(new NormInterval(casod, casdo, GetGroupName(group)));
            }
            result = GetNormIntervalStop(result, casod, casdo, group);

            return result;
        }
        /// <summary>
        /// bbConst.Group.Ridic maps to StrDriver; every other group name maps to StrWorker.
        /// </summary>
        private static string GetGroupName(string GroupName)
        {
            switch (GroupName)
            {
                case bbConst.Group.Ridic:
                    return bbReportSource.StrDriver;
                default:
                    return bbReportSource.StrWorker;
            }
        }
        /// <summary>
        /// Keeps the intervals that overlap the open window (casod, casdo) and clips them to it.
        /// Example: A 04-12 and B 12-MaxValue in window 06-22 give A 06-12 and B 12-22.
        /// </summary>
        private static List<NormInterval> GetNormIntervalStop(List<NormInterval> list, DateTime casod, DateTime casdo, string group)
        {
            List<NormInterval> result = new List<NormInterval>();

            foreach (NormInterval item in list)
            {
                if (item.CAS_OD < casdo && item.CAS_DO > casod)
                {
                    result.Add(new NormInterval(GetHighDate(casod, item.CAS_OD), GetLowDate(casdo, item.CAS_DO), item.NormKod));
                }
            }
            if (result.Count > 0)
            {
                // A gap before the first clipped interval is filled with the group label, so the
                // result always starts at casod. Gaps between or after intervals are not filled
                // here.
                if (result[0].CAS_OD > casod)
                {
                    result.Insert(0, new NormInterval(casod, result[0].CAS_OD, GetGroupName(group)));
                }
            }
            else
            {
                // When nothing overlaps, the result is a single group-labelled interval covering
                // the whole window.
                result.Insert(0, new NormInterval(casod, casdo, GetGroupName(group)));
            }
            return result;
        }
        public static DateTime GetHighDate(DateTime cas1, DateTime cas2)
        {
            if (cas1 >= cas2)
                return cas1;
            else
                return cas2;
        }
        /// <summary>
        /// An empty list yields DateTime.MinValue, the neutral start value of the search.
        /// </summary>
        public static DateTime GetHighDate(List<DateTime> dates)
        {
            DateTime result = DateTime.MinValue;
            foreach (DateTime item in dates)
            {
                if (item > result)
                    result = item;
            }
            return result;
        }
        public static DateTime GetLowDate(DateTime cas1, DateTime cas2)
        {
            if (cas1 <= cas2)
                return cas1;
            else
                return cas2;
        }
        /// <summary>
        /// No arguments yields DateTime.MaxValue, the neutral start value of the search.
        /// </summary>
        public static DateTime GetLowDate(params DateTime[] dates)
        {
            DateTime result = DateTime.MaxValue;
            foreach (DateTime item in dates)
            {
                if (item < result)
                    result = item;
            }
            return result;
        }
        /// <summary>
        /// An empty list yields DateTime.MaxValue.
        /// </summary>
        public static DateTime GetLowDate(List<DateTime> dates)
        {
            DateTime result = DateTime.MaxValue;
            foreach (DateTime item in dates)
            {
                if (item < result)
                    result = item;
            }
            return result;
        }

        #endregion
        #region AETR

        /// <summary>
        /// Clips to the window by two cases. An interval whose end lies strictly inside (casod,
        /// casdo) gets its start raised to casod. Otherwise, one whose start lies strictly inside
        /// gets its end lowered to casdo. Intervals meeting neither test are not returned. Example:
        /// window 06-18 turns 04-08 into 06-08 and 16-20 into 16-18.
        /// </summary>
        public static List<AetrInterval> GetIntervals(List<AetrInterval> intervals, DateTime casod, DateTime casdo)
        {
            List<AetrInterval> result = new List<AetrInterval>();
            foreach (AetrInterval item in intervals)
            {
                if (item.CAS_DO > casod && item.CAS_DO < casdo)
                {
                    var o = new AetrInterval(DateTime.MinValue, DateTime.MinValue);
                    o.CAS_DO = item.CAS_DO;
                    if (item.CAS_OD >= casod)
                    {
                        o.CAS_OD = item.CAS_OD;
                    }
                    else
                    {
                        o.CAS_OD = casod;
                    }
                    // Pieces whose clipped start or end is still DateTime.MinValue are dropped,
                    // for example when casod itself is MinValue.
                    if (o.CAS_OD > DateTime.MinValue && o.CAS_DO > DateTime.MinValue)
                    {
                        result.Add(o);
                    }
                }
                else if (item.CAS_OD > casod && item.CAS_OD < casdo)
                {
                    var o = new AetrInterval(DateTime.MinValue, DateTime.MinValue);
                    o.CAS_OD = item.CAS_OD;
                    if (item.CAS_DO <= casdo)
                    {
                        o.CAS_DO = item.CAS_DO;
                    }
                    else
                    {
                        o.CAS_DO = casdo;
                    }
                    if (o.CAS_OD > DateTime.MinValue && o.CAS_DO > DateTime.MinValue)
                    {
                        result.Add(o);
                    }
                }
            }
            return result;
        }

        // vysece noc
        public static AetrIntervals GetNightInterval(DateTime casod, DateTime casdo, List<AetrInterval> nights)
        {
            AetrIntervals result = new AetrIntervals();

            foreach (AetrInterval item in nights)
            {
                if (item.CAS_OD < casdo && item.CAS_DO > casod)
                {
                    result.Items.Add(new AetrInterval(GetHighDate(casod, item.CAS_OD), GetLowDate(casdo, item.CAS_DO)));
                }
            }
            return result;
        }

        /// <summary>
        /// Produces one AetrMessages per AETR result, even an empty one, so the output indexes line
        /// up with datadriver.Aetr.Results.
        /// </summary>
        public static List<AetrMessages> PrepareNorms(milaBexReport rep, bbDataIVRidic datadriver, bool wrn, bool userinfo, bool info)
        {
            List<AetrMessages> pmsgs1 = new List<AetrMessages>();
            foreach (AetrResult item in datadriver.Aetr.Results)
            {
                AetrMessages pmsgs = new AetrMessages();
                foreach (AetrMessage message in item.Messages)
                {
                    // A message is counted for the driver's range when it ends in (CAS_OD,
                    // CAS_DO], so one ending exactly at CAS_OD belongs to the previous range. It
                    // must also be Printable.
                    if (message.CAS_DO > datadriver.CAS_OD && message.CAS_DO <= datadriver.CAS_DO && message.Printable)
                    {
                        // Errors and user errors are always included; warnings, user infos and
                        // infos only when their flags are set. Other types are skipped.
                        if (message.Type == AetrMessage.AetrMessageType.Error || message.Type == AetrMessage.AetrMessageType.UserError)
                        {
                            pmsgs.Add(message);
                        }
                        else if (message.Type == AetrMessage.AetrMessageType.Warning && wrn)
                        {
                            pmsgs.Add(message);
                        }
                        else if (message.Type == AetrMessage.AetrMessageType.UserInfo && userinfo)
                        {
                            pmsgs.Add(message);
                        }
                        else if (message.Type == AetrMessage.AetrMessageType.Info && info)
                        {
                            pmsgs.Add(message);
                        }
                    }
                }
                pmsgs1.Add(pmsgs);
            }
            return pmsgs1;
        }
        /// <summary>
        /// Concatenates the collections in list order, without sorting or removing duplicates.
        /// </summary>
        public static AetrMessages MergeMessages(List<AetrMessages> Mess)
        {
            AetrMessages result = new AetrMessages();

            foreach (AetrMessages item in Mess)
            {
                foreach (AetrMessage message in item)
                {
                    result.Add(message);
                }
            }
            return result;
        }

        /// <summary>
        /// Each line is the start and end converted with ToLocalTime and printed in the culture's
        /// default DateTime format, followed by the violated law article, plus the Getrozpor462
        /// text when r462 is set. ToLocalTime treats Unspecified values as UTC.
        /// </summary>
        public static List<string> MessagesToArray(AetrMessages msgs, bool r462)
        {
            List<string> result = new List<string>();

            foreach (AetrMessage item in msgs)
            {
                if (r462)
                {
                    result.Add(item.CAS_OD.ToLocalTime() + " : " + item.CAS_DO.ToLocalTime() + " " + item.ZakonClanekOdstavecPoruseni + " " + Getrozpor462(item));
                }
                else
                {
                    result.Add(item.CAS_OD.ToLocalTime() + " : " + item.CAS_DO.ToLocalTime() + " " + item.ZakonClanekOdstavecPoruseni);
                }
            }
            return result;
        }
        #endregion

    }
}
