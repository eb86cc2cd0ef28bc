/*
 * Static helpers for a driver-control report. They gather card-in-vehicle stays, merge record
 * lists along a time axis, and look up stays, items, documents and labels by time. LoadfromCard
 * and LoadfromCar build sorted lists of stays, from card downloads and from vehicle downloads.
 * NIntervalMerge walks a time cursor across two such lists, using ObjFindOver to find the record
 * covering the cursor and IWRecordFindNextTime to jump over gaps. The methods share no state, scan
 * lists in order and return the first match.
 */
using System;
using System.Collections.Generic;
using System.Text;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports;

public partial class rXXX
{
    /// <summary>
    /// Uses ordinal string equality, so newstate must match one of the codes for actstate exactly,
    /// including case.
    /// </summary>
    public static bool IsNbTachoCode(string actstate, string newstate)
    {
        foreach (string item in GetNbsTachoCode(actstate))
        {
            if (item == newstate)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A record matches only when Cas, Stat, Typ and Driver are all equal; the first match in list
    /// order is returned, or null.
    /// </summary>
    public static WorkPeriod? WorkPeriodFindItem(WorkPeriod wp, List<WorkPeriod> list)
    {
        foreach (WorkPeriod item in list)
        {
            if (item.Cas == wp.Cas && item.Stat == wp.Stat && item.Typ == wp.Typ && item.Driver == wp.Driver)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// A code with no case, null included, falls to the default text.
    /// </summary>
    public static string WorkPeriodGetText(string kod)
    {
        switch (kod)
        {
            case st.WorkPeriodC1: return st.WorkPeriodText1;
            case st.WorkPeriodC2: return st.WorkPeriodText2;
            case st.WorkPeriodM1: return st.WorkPeriodText3;
            case st.WorkPeriodM2: return st.WorkPeriodText4;
            case st.WorkPeriodV1: return st.WorkPeriodText5;
            case st.WorkPeriodV2: return st.WorkPeriodText6;
            case st.TachoG1: return st.WorkPeriodText7;
            case st.WorkPeriodG2: return st.WorkPeriodText8;
            default: return st.WorkPeriodTextOther;
        }
    }

    /// <summary>
    /// Gathers stays from every card download, removes stays with the same start and end, sorts
    /// them, then joins stays that follow each other into longer runs.
    /// </summary>
    public static List<IWRecord> LoadfromCard(bbKONTROLARIDICI selectdriver, bbDataIVRidic datadriver)
    {
        List<IWRecord> items = [];
        List<IWRecord> items2 = [];
        // With no card downloads the result is an empty list.
        if (datadriver.VycteniKaret.Items.Count > 0)
        {
            foreach (bbDataIVImport item3 in datadriver.VycteniKaret.Items)
            {
                foreach (bbDigitachVozidloNaKarte item4 in item3.GetImport().Vozidla.VozidlaNaKarte)
                {
                    // A stay already taken from another download of the card is skipped.
                    IWRecord iw = new(item4);
                    if (FindItem(iw, items) is null)
                    {
                        items.Add(iw);
                    }
                }
            }
        }
        // The joining loop compares each stay only with the run built so far, so the list must be
        // in time order first.
        items.Sort();
        IWRecord? iWRecord = null;
        foreach (IWRecord item in items)
        {
            if (iWRecord == null)
            {
                iWRecord = item;
            }
            else if (iWRecord.CAS_DO == item.CAS_OD.AddSeconds(-1.0))
            {
                // The run grows when the next stay starts one second after the run ends. For
                // example, 08:00:00–09:59:59 then 10:00:00–11:00:00 become 08:00:00–11:00:00,
                // taking the later end odometer. The first record of the run is changed in place.
                iWRecord.CAS_DO = item.CAS_DO;
                iWRecord.OdoEnd = item.OdoEnd;
            }
            else
            {
                // Any other gap or overlap closes the current run and starts a new one.
                items2.Add(iWRecord);
                iWRecord = item;
            }
        }
        // The last open run is added here, unless no stays were read at all.
        if (iWRecord != null)
        {
            items2.Add(iWRecord);
        }
        items2.Sort();
        return items2;
    }

    private static IWRecord? FindFirstCard(bbDigitachVozidloNaKarte item, List<IWRecord> CardInCar)
    {
        foreach (IWRecord record in CardInCar)
        {
            if (record.CAS_OD == item.Data.VehicleFirstUse.Value)
            {
                return record;
            }
        }
        return null;
    }

    /// <summary>
    /// Keeps only vehicle entries for the driver's card number that overlap the control period
    /// strictly: an insertion at or after CAS_DO, or a withdrawal at or before CAS_OD, is excluded.
    /// An entry whose insertion and withdrawal times are already present is skipped.
    /// </summary>
    public static List<IWRecord> LoadfromCar(bbKONTROLARIDICI selectdriver, bbDataIVRidic datadriver)
    {
        List<IWRecord> list = [];
        foreach (bbDigitachImportII item in datadriver.VycteniVozidel)
        {
            foreach (bbDigitachKartaVeVozidle item2 in item.Ridici.KartyVeVozidle)
            {
                if (item2.Ridic.DBRidic.CISLOKARTY == datadriver.Ridic.CISLOKARTY && item2.IWRecord.CardInsertionTime.Value < selectdriver.CAS_DO && item2.IWRecord.CardWithdrawalTime.Value > selectdriver.CAS_OD && FindItem(item2, list) is null)
                {
                    list.Add(new IWRecord(item2));
                }
            }
        }
        list.Sort();
        return list;
    }

    /// <summary>
    /// An empty or null type1, or the TachoX0 code, yields type2 alone; otherwise the two are
    /// concatenated, so "X" and "Y" give "XY".
    /// </summary>
    public static string IWRecordGetType(string type1, string type2)
    {
        if (type1 == string.Empty || type1 == null || type1 == st.TachoX0)
        {
            return type2;
        }
        return type1 + type2;
    }

    /// <summary>
    /// Cuts list1 records into pieces at list2 boundaries. Pieces covered by list2 get the combined
    /// type, others keep list1's type. If GetLowDate yields the earlier time, list1 08:00–12:00 "a"
    /// with list2 10:00–11:00 "b", from 08:00 to 12:00, gives 08–10 "a", 10–11 "ab" and 11–12 "a".
    /// </summary>
    public static List<IWRecord> NIntervalMerge(DateTime casod, DateTime casdo, List<IWRecord> list1, List<IWRecord> list2)
    {
        List<IWRecord> merged = [];
        DateTime dateTime = casod;
        while (dateTime < casdo)
        {
            IWRecord? iWRecord = ObjFindOver(dateTime, list1);
            // With no list1 record at the cursor, the cursor jumps to the next list1 start before
            // casdo, or to casdo, which ends the loop.
            if (iWRecord == null)
            {
                dateTime = IWRecordFindNextTime(dateTime, casdo, list1);
                continue;
            }
            // Pieces run to the end of the list1 record, not to casdo, so a record reaching past
            // casdo is not clipped there.
            while (dateTime < iWRecord.CAS_DO)
            {
                IWRecord? iWRecord2 = ObjFindOver(dateTime, list2);
                if (iWRecord2 == null)
                {
                    // With no list2 record at the cursor, the piece stops at the next list2 start
                    // or at the list1 record's end.
                    DateTime casdo2 = GetLowDate(iWRecord.CAS_DO, IWRecordFindNextTime(dateTime, iWRecord.CAS_DO, list2));
                    merged.Add(new IWRecord(dateTime, casdo2, iWRecord.Type));
                    dateTime = casdo2;
                    continue;
                }
                DateTime casdo3 = GetLowDate(iWRecord2.CAS_DO, iWRecord.CAS_DO);
                merged.Add(new IWRecord(dateTime, casdo3, IWRecordGetType(iWRecord.Type, iWRecord2.Type)));
                dateTime = casdo3;
            }
        }
        return merged;
    }

    /// <summary>
    /// Returns the first start strictly between time and timeto in list order, which is the nearest
    /// one only when the list is sorted by start.
    /// </summary>
    public static DateTime IWRecordFindNextTime(DateTime time, DateTime timeto, List<IWRecord> list)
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
    /// Coverage is half-open: a record ending exactly at time does not cover it, so back-to-back
    /// records hand over at their shared boundary.
    /// </summary>
    public static IWRecord? ObjFindOver(DateTime time, List<IWRecord> list)
    {
        foreach (IWRecord item in list)
        {
            if (item.CAS_OD <= time && item.CAS_DO > time)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches on start and end only; the type is ignored.
    /// </summary>
    public static IWRecord? FindItem(IWRecord i, List<IWRecord> list)
    {
        foreach (IWRecord item in list)
        {
            if (i.CAS_OD == item.CAS_OD && i.CAS_DO == item.CAS_DO)
            {
                return item;
            }
        }
        return null;
    }

    public static IWRecord? FindItem(bbDigitachKartaVeVozidle i, List<IWRecord> list)
    {
        foreach (IWRecord item in list)
        {
            if (i.IWRecord.CardInsertionTime.Value == item.CAS_OD && i.IWRecord.CardWithdrawalTime.Value == item.CAS_DO)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Overlap is strict: an item that only touches casod or casdo is not returned.
    /// </summary>
    public static List<AetrItem> GetItem(DateTime casod, DateTime casdo, AetrItems aetritems)
    {
        List<AetrItem> list = [];
        aetritems.CheckOrder();
        foreach (AetrItem aetritem in aetritems)
        {
            if (aetritem.Time < casdo && aetritem.TimeEnd > casod)
            {
                list.Add(aetritem);
            }
        }
        return list;
    }

    /// <summary>
    /// The first pass uses half-open coverage, which can never match a zero-length item. The second
    /// pass therefore finds a zero-length item lying exactly at time.
    /// </summary>
    public static AetrItem? FindItem(DateTime time, List<AetrItem> list)
    {
        foreach (AetrItem item in list)
        {
            if (item.Time <= time && item.TimeEnd > time)
            {
                return item;
            }
        }
        foreach (AetrItem item in list)
        {
            if (item.Time == item.TimeEnd && item.Time == time)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns every document starting or ending exactly at acttime, or an empty list.
    /// </summary>
    public static List<bbDOKLAD> FindDoklads(DateTime acttime, List<bbDOKLAD> list)
    {
        List<bbDOKLAD> found = [];
        foreach (bbDOKLAD item in list)
        {
            if (item.CAS_OD == acttime || item.CAS_DO == acttime)
            {
                found.Add(item);
            }
        }
        return found;
    }

    /// <summary>
    /// Each step finds a document with a start or end strictly inside the window from actualtime to
    /// the current end, then moves the end to that boundary. For actualtime 08:00, nexttime 12:00,
    /// A 10:00–14:00 and B 09:00–09:30, the result becomes A, then B, then the loop stops. It
    /// returns the document with the nearest boundary, or null.
    /// </summary>
    public static bbDOKLAD? GetNearDoklad(DateTime actualtime, DateTime nexttime, List<bbDOKLAD> list)
    {
        bbDOKLAD? result = null;
        for (DateTime dateTime = nexttime; IsNewDoklad(actualtime, dateTime, list) != null; dateTime = GetNewDate(actualtime, dateTime, list))
        {
            result = IsNewDoklad(actualtime, dateTime, list);
        }
        return result;
    }

    /// <summary>
    /// Checks start before end for each document in list order. GetNewDate uses the same order and
    /// tests, so it returns a boundary of the document found here.
    /// </summary>
    private static bbDOKLAD? IsNewDoklad(DateTime acttime, DateTime timeto, List<bbDOKLAD> list)
    {
        foreach (bbDOKLAD item in list)
        {
            if (item.CAS_OD > acttime && item.CAS_OD < timeto)
            {
                return item;
            }
            if (item.CAS_DO > acttime && item.CAS_DO < timeto)
            {
                return item;
            }
        }
        return null;
    }

    private static DateTime GetNewDate(DateTime acttime, DateTime nexttime, List<bbDOKLAD> list)
    {
        foreach (bbDOKLAD item in list)
        {
            if (item.CAS_OD > acttime && item.CAS_OD < nexttime)
            {
                return item.CAS_OD;
            }
            if (item.CAS_DO > acttime && item.CAS_DO < nexttime)
            {
                return item.CAS_DO;
            }
        }
        return nexttime;
    }

    public static List<NormInterval> GetUNK(bbDataIVRidic datadriver, DateTime timefrom, DateTime timeto)
    {
        List<NormInterval> list = [];
        // An interval is kept only when its MinuteLength is strictly greater than this limit.
        long maxUnknownMinutes = ZN.MaximalUnknowTime();
        foreach (AetrInterval item in datadriver.Aetr.DobyNezname.Items)
        {
            // An interval ending exactly at timefrom still counts, but one starting at timeto does
            // not.
            if (maxUnknownMinutes < item.MinuteLength && item.CAS_OD < timeto && item.CAS_DO >= timefrom)
            {
                list.Add(new NormInterval(item.CAS_OD, item.CAS_DO, st.UNK));
            }
        }
        list.Sort();
        return list;
    }

    /// <summary>
    /// Parts starting with 'A' are document types, read from the third character on. Other parts
    /// become source labels. Document types come first, then labels, joined by the name separator.
    /// </summary>
    public static StringBuilder GetStrName(string kod)
    {
        StringBuilder p = new(st.StrNamePrefix);
        StringBuilder p2 = new();
        foreach (string item in lornerex.Libs.Tools.Gtut.SplitByBrakets(kod, st.HLBLAST))
        {
            // Each part must be non-empty, and an 'A' part must have at least two characters, or
            // indexing throws.
            if (item[0] == 'A')
            {
                if (p.Length > 0)
                {
                    p.Append(st.NameSeparator + bbDOKLAD.TYP_STR_KOD(item.Substring(2)));
                }
                else
                {
                    p.Append(bbDOKLAD.TYP_STR_KOD(item.Substring(2)));
                }
            }
            else if (p2.Length > 0)
            {
                p2.Append(st.NameSeparator + GetStrName1(item));
            }
            else
            {
                p2.Append(GetStrName1(item));
            }
        }
        if (p2.Length > 0)
        {
            if (p.Length > 0)
            {
                p.Append(st.NameSeparator);
            }
            p.Append(p2);
        }
        return p;
    }

    /// <summary>
    /// Unknown codes are returned unchanged.
    /// </summary>
    private static string GetStrName1(string item)
    {
        string cardGroupName = ZN.GetCardGroupName();
        string cardNumber = ZN.GetCardNumber();
        // With a card number set and the driver card view active, the no-card code is shown as
        // that card number.
        if (item == st.NoKART && cardNumber != string.Empty && ZN.IsDriverCardView())
        {
            item = st.cardNumber;
        }
        switch (item)
        {
            case st.NoKART: return REPLNG.r941_zadnadata;
            case st.DRIVER: return REPLNG.r941_kartaridice;
            case st.VEHICLE: return REPLNG.r941_datazvozidla;
            case st.UNK: return REPLNG.r941_doba_neznama;
            case st.HLASIC: return REPLNG.r941_kolecko;
            case st.MANUAL: return REPLNG.r941_rucne;
            case st.DOKLAD: return REPLNG.r941_doklad;
            case st.AUTOMAT: return cardGroupName;
            case st.cardNumber: return cardNumber;
        }
        return item;
    }

    /// <summary>
    /// Keeps intervals at least one minute long that overlap the closed range; touching casod or
    /// casdo counts.
    /// </summary>
    public static List<AetrInterval> PrepareDriveNoCard(bbDataIVVozidlo datacar, DateTime casod, DateTime casdo)
    {
        List<AetrInterval> list = [];
        foreach (AetrInterval item in datacar.RizeniBezKarty.Items)
        {
            if (item.CAS_OD <= casdo && item.CAS_DO >= casod && item.MinuteLength >= 1.0)
            {
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>
    /// Uses the same filter as PrepareDriveNoCard but builds the result with AddInterval.
    /// </summary>
    public static AetrIntervals APrepareDriveNoCard(bbDataIVVozidlo datacar, DateTime casod, DateTime casdo)
    {
        AetrIntervals aetrIntervals = new();
        foreach (AetrInterval item in datacar.RizeniBezKarty.Items)
        {
            if (item.CAS_OD <= casdo && item.CAS_DO >= casod && item.MinuteLength >= 1.0)
            {
                aetrIntervals.AddInterval(item);
            }
        }
        return aetrIntervals;
    }

    /// <summary>
    /// Returns the first record starting or ending exactly at time.
    /// </summary>
    public static IWRecord? GetIWRecord(DateTime time, List<IWRecord> CardInCar)
    {
        foreach (IWRecord item in CardInCar)
        {
            if (item.CAS_OD == time || item.CAS_DO == time)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Gives the earliest start at or after time, or DateTime.MaxValue when there is none.
    /// </summary>
    public static DateTime GetLowerOfHigher(DateTime time, List<IWRecord> DriveNoCard)
    {
        DateTime result = DateTime.MaxValue;
        foreach (IWRecord item in DriveNoCard)
        {
            if (item.CAS_OD >= time)
            {
                result = GetLowDate(item.CAS_OD, result);
            }
        }
        return result;
    }

    /// <summary>
    /// Gives the latest end at or before time, or DateTime.MinValue when there is none.
    /// </summary>
    public static DateTime GetTopOfLower(DateTime time, List<IWRecord> DriveNoCard)
    {
        DateTime result = DateTime.MinValue;
        foreach (IWRecord item in DriveNoCard)
        {
            if (item.CAS_DO <= time)
            {
                result = GetHighDate(item.CAS_DO, result);
            }
        }
        return result;
    }

    /// <summary>
    /// Containment is closed at both ends, unlike ObjFindOver. The foreach casts each element to
    /// AetrTOD, so any other element type throws.
    /// </summary>
    public static bool IsTOD(DateTime actualtime, List<AetrInterval> tods)
    {
        foreach (AetrTOD item in tods)
        {
            if (actualtime >= item.CAS_OD && actualtime <= item.CAS_DO)
            {
                return true;
            }
        }
        return false;
    }
}
