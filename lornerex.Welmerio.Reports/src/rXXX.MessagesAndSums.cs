/*
 * Static helpers for building driver and vehicle reports. Most of them pick AETR results and
 * messages out of a loaded bbDataIVRidic, filter them by time window and type, and group them by
 * law (Zakon) or by final text. They also format article, paragraph and duration text, sum
 * activity items over intervals, and convert times between zones. Nothing is stored between calls,
 * so every method works only on what it is passed. The grouping overloads of GetMsgs call
 * FilterMessages, sort by ZAKONKOD and then use FindZakonIndex, while GetMsgsByText groups on the
 * string that MessFinalText923 builds from MessClanek and MessOdst.
 */
using lornerex;
using lornerex.DBII;
using lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public partial class rXXX : bbReport
    {
        /// <summary>
        /// Takes the driver's norm group named "Česká republika", gets the name of its norm active
        /// at time, and returns the first entry of datadriver.Aetr.Results whose norm has that
        /// name. If several groups carry that name, the last one wins. Returns null when no result
        /// matches.
        /// </summary>
        public static AetrResult GetActualResult(DateTime time, bbDataIVRidic datadriver)
        {
            string caption = string.Empty;
            new AetrNormySkupinaZmena();
            foreach (AetrNormySkupina aetrNormySkupina in datadriver.Aetr.NormyRidice.Groups)
            {
                // Only a group with exactly this name supplies the norm name, and later matches
                // overwrite earlier ones.
                if (aetrNormySkupina.Group.Name == "Česká republika")
                    caption = aetrNormySkupina.NormyMerged.AktivniNorma(time).Name;
            }
            foreach (AetrResult aetrResult in (List<AetrResult>)datadriver.Aetr.Results)
            {
                if (aetrResult.Norma.Name == caption)
                    return aetrResult;
            }
            return null;
        }

        /// <summary>
        /// Returns false whenever PermitGroup gives a non-empty string for the report's ID.
        /// Otherwise it returns true only when the driver's results hold more than one result
        /// group.
        /// </summary>
        public static bool AreGroups(milaBexReport rep, bbDataIVRidic datadriver)
        {
            return !(PermitGroup(rep.ReportID) == string.Empty) ? false : datadriver.Aetr.Results.AetrResultGroups.Count > 1;
        }

        /// <summary>
        /// Ziskani textu pro userem zadane chyby i infa
        /// </summary>
        public static string GetUserMessCaption(bbDataIVRidic datadriver, bool usererr, bool userinfo)
        {
            // Gives the law list first and the user-info label second. For example, usererr with
            // laws "A, B" plus userinfo gives "A, B, " followed by the str_userinfo text.
            StringBuilder stringBuilder = new StringBuilder();
            if (usererr)
                stringBuilder.Append(rXXX.GetUserNormsList(datadriver));
            if (userinfo)
            {
                // The separator is added only when the law list produced text, so an empty list
                // leaves just the label.
                if (stringBuilder.Length > 0)
                    stringBuilder.Append(", " + (string)REPLNG.str_userinfo);
                else
                    stringBuilder.Append((string)REPLNG.str_userinfo);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Collects the distinct Zakon values of user messages flagged Error, in first-seen order,
        /// and joins them with ", ". For example, errors with Zakon A, B, A give "A, B", and no
        /// error messages give an empty string.
        /// </summary>
        public static string GetUserNormsList(bbDataIVRidic datadriver)
        {
            List<string> stringList = new List<string>();
            string empty = string.Empty;
            foreach (AetrMessage aetrMessage in (List<AetrMessage>)datadriver.Aetr.UserMessages)
            {
                if (aetrMessage.Error && !stringList.Contains(aetrMessage.Zakon))
                    stringList.Add(aetrMessage.Zakon);
            }
            foreach (string str in stringList)
                empty = !(str == stringList[0]) ? empty + ", " + str : str;
            return empty;
        }

        /// <summary>
        /// Unlike GetUserNormsList, this takes every message regardless of type and joins the
        /// distinct Zakon values in first-seen order.
        /// </summary>
        public static string GetCaptionFromErr(AetrMessages msgs)
        {
            List<string> stringList = new List<string>();
            StringBuilder stringBuilder = new StringBuilder();
            foreach (AetrMessage aetrMessage in (List<AetrMessage>)msgs)
            {
                if (!stringList.Contains(aetrMessage.Zakon))
                    stringList.Add(aetrMessage.Zakon);
            }
            foreach (string str in stringList)
            {
                if (stringBuilder.Length == 0)
                    stringBuilder.Append(str);
                else
                    stringBuilder.Append(", " + str);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns the first driver message whose CAS_OD and CAS_DO both equal the given times and
        /// whose runtime type is exactly t. A subclass of t does not match. Returns null when
        /// nothing matches.
        /// </summary>
        public static AetrMessage GetMessByIntervalType(DateTime casod, DateTime casdo, System.Type t, bbDataIVRidic datadriver)
        {
            foreach (AetrMessage aetrMessage in (List<AetrMessage>)datadriver.Aetr.Messages)
            {
                if (aetrMessage.CAS_OD == casod && aetrMessage.CAS_DO == casdo && aetrMessage.GetType() == t)
                    return aetrMessage;
            }
            return null;
        }

        /// <summary>
        /// Keeps only messages that lie wholly inside [begin, end]. Both bounds are inclusive, and
        /// a message that starts before begin or ends after end is dropped.
        /// </summary>
        public static List<AetrMessage> GetMessInInterval(List<AetrMessage> mess, DateTime begin, DateTime end)
        {
            List<AetrMessage> aetrMessageList = new List<AetrMessage>();
            foreach (AetrMessage aetrMessage in mess)
            {
                if (aetrMessage.CAS_OD >= begin && aetrMessage.CAS_DO <= end)
                    aetrMessageList.Add(aetrMessage);
            }
            return aetrMessageList;
        }

        /// <summary>
        /// Filters res.Messages to the window and flags, sorts them ascending by ZAKONKOD, and
        /// appends each to the group in msgs whose first message has the same Zakon. A new group is
        /// created when none exists. msgs is modified in place and returned, so repeated calls keep
        /// adding to the same groups.
        /// </summary>
        public static List<AetrMessages> GetMsgs(List<AetrMessages> msgs, AetrResult res, DateTime casod, DateTime casdo, bool wrn, bool infowrn, bool nogroup)
        {
            string empty = string.Empty;
            int index1 = -1;
            AetrMessages messages = rXXX.FilterMessages(res.Messages, casod, casdo, wrn, infowrn, nogroup);
            bbPropertyComparer bbPropertyComparer = new bbPropertyComparer();
            bbPropertyComparer.Add("ZAKONKOD", true);
            object[] sortArray = bbPropertyComparer.SortArray(messages.ToArray());
            // empty holds the Zakon of the previous message. While the Zakon stays the same,
            // index1 is reused without a new lookup.
            foreach (AetrMessage aetrMessage in sortArray)
            {
                if (aetrMessage.Zakon != empty)
                {
                    // Groups are matched by Zakon text and not by ZAKONKOD, so two codes sharing
                    // one Zakon end up in one group.
                    index1 = rXXX.FindZakonIndex(msgs, aetrMessage.Zakon);
                    if (index1 == -1)
                    {
                        msgs.Add(new AetrMessages());
                        index1 = msgs.Count - 1;
                    }
                    empty = aetrMessage.Zakon;
                }
                msgs[index1].Add(aetrMessage);
            }
            return msgs;
        }

        /// <summary>
        /// Ziskani chybovych hlasek rozdelenych podle ZAKON/ZAKONKOD
        /// </summary>
        public static List<AetrMessages> GetMsgs(List<AetrMessages> msgs, AetrResults ress, DateTime casod, DateTime casdo, bool wrn, bool infowrn, bool nogroup)
        {
            // Runs the single-result overload for each result into the same msgs list, so messages
            // from different results that share a Zakon share a group. A null ress returns msgs
            // unchanged.
            if (ress != null)
            {
                foreach (AetrResult res in (List<AetrResult>)ress)
                    rXXX.GetMsgs(msgs, res, casod, casdo, wrn, infowrn, nogroup);
            }
            return msgs;
        }

        /// <summary>
        /// Ziskani chybovych hlasek pro kontroly
        /// </summary>
        public static List<AetrMessages> GetMsgs(AetrMessages msgs, bbKONTROLARIDICI selectdriver, bool wrn, bool infowrn, bool nogroup)
        {
            // Uses the same grouping as the AetrResult overload, but starts from a fresh list and
            // takes its time window from the selected driver's CAS_OD and CAS_DO.
            List<AetrMessages> messagesList = new List<AetrMessages>();
            string empty = string.Empty;
            int index1 = -1;
            AetrMessages messages = rXXX.FilterMessages(msgs, selectdriver.CAS_OD, selectdriver.CAS_DO, wrn, infowrn, nogroup);
            bbPropertyComparer bbPropertyComparer = new bbPropertyComparer();
            bbPropertyComparer.Add("ZAKONKOD", true);
            object[] sortArray = bbPropertyComparer.SortArray(messages.ToArray());
            foreach (AetrMessage aetrMessage in sortArray)
            {
                if (aetrMessage.Zakon != empty)
                {
                    index1 = rXXX.FindZakonIndex(messagesList, aetrMessage.Zakon);
                    if (index1 == -1)
                    {
                        messagesList.Add(new AetrMessages());
                        index1 = messagesList.Count - 1;
                    }
                    empty = aetrMessage.Zakon;
                }
                messagesList[index1].Add(aetrMessage);
            }
            return messagesList;
        }

        /// <summary>
        /// Selects printable user messages whose end time falls in (casod, casdo]. The start bound
        /// is exclusive and the end bound inclusive. All UserError messages come first, then all
        /// UserInfo messages, so the result is not in time order.
        /// </summary>
        public static AetrMessages GetMsgsUser(AetrMessages mess, DateTime casod, DateTime casdo, bool usererr, bool userinfo)
        {
            AetrMessages aetrMessages = new AetrMessages();
            if (usererr)
            {
                foreach (AetrMessage aetrMessage in (List<AetrMessage>)mess)
                {
                    if (aetrMessage.Type == AetrMessage.AetrMessageType.UserError && aetrMessage.Printable && (aetrMessage.CAS_DO > casod && aetrMessage.CAS_DO <= casdo))
                        aetrMessages.Add(aetrMessage);
                }
            }
            if (userinfo)
            {
                foreach (AetrMessage aetrMessage in (List<AetrMessage>)mess)
                {
                    if (aetrMessage.Type == AetrMessage.AetrMessageType.UserInfo && aetrMessage.Printable && (aetrMessage.CAS_DO > casod && aetrMessage.CAS_DO <= casdo))
                        aetrMessages.Add(aetrMessage);
                }
            }
            return aetrMessages;
        }

        /// <summary>
        /// Groups messages that share the same MessFinalText923 text. Groups appear in the order
        /// their text first occurs, and input order is kept inside each group. Consecutive messages
        /// with the same text skip the FindTextIndex lookup.
        /// </summary>
        public static List<AetrMessages> GetMsgsByText(AetrMessages messages)
        {
            List<AetrMessages> messagesList = new List<AetrMessages>();
            string str = string.Empty;
            int index1 = -1;
            foreach (AetrMessage aetrMessage in (List<AetrMessage>)messages)
            {
                string text = rXXX.MessFinalText923(aetrMessage);
                if (text != str)
                {
                    index1 = FindTextIndex(messagesList, text);
                    if (index1 == -1)
                    {
                        messagesList.Add(new AetrMessages());
                        index1 = messagesList.Count - 1;
                    }
                    str = text;
                }
                messagesList[index1].Add(aetrMessage);
            }
            return messagesList;
        }

        /// <summary>
        /// Keeps printable messages whose CAS_DO lies in (casod, casdo]. Errors pass only when wrn
        /// is set and warnings only when infowrn is set, while Info messages always pass. Other
        /// message types are dropped.
        /// </summary>
        private static AetrMessages FilterMessages(AetrMessages messages, DateTime casod, DateTime casdo, bool wrn, bool infowrn, bool nogroup)
        {
            AetrMessages aetrMessages = new AetrMessages();
            new AetrMessages();
            foreach (AetrMessage aetrMessage in (List<AetrMessage>)messages)
            {
                if (aetrMessage.CAS_DO > casod && aetrMessage.CAS_DO <= casdo && aetrMessage.Printable)
                {
                    if (wrn && aetrMessage.Type == AetrMessage.AetrMessageType.Error)
                        aetrMessages.Add(aetrMessage);
                    else if (infowrn & aetrMessage.Type == AetrMessage.AetrMessageType.Warning)
                        aetrMessages.Add(aetrMessage);
                    else if (aetrMessage.Type == AetrMessage.AetrMessageType.Info)
                        aetrMessages.Add(aetrMessage);
                }
            }
            return aetrMessages;
        }

        /// <summary>
        /// Metoda k vyhledani indexu v ktery zaznam se dana hlaska ZAKON nachazi
        /// </summary>
        private static int FindZakonIndex(List<AetrMessages> list, string zakon)
        {
            int index = 0;
            foreach (AetrMessages aetrMessages in list)
            {
                if (aetrMessages.Count > 0 && ((List<AetrMessage>)aetrMessages)[0].Zakon == zakon)
                    return index;
                ++index;
            }
            return -1;
        }

        /// <summary>
        /// Works like FindZakonIndex but compares the final text of each group's first message.
        /// </summary>
        private static int FindTextIndex(List<AetrMessages> list, string text)
        {
            int index = 0;
            foreach (AetrMessages aetrMessages in list)
            {
                if (aetrMessages.Count > 0 && rXXX.MessFinalText923(((List<AetrMessage>)aetrMessages)[0]) == text)
                    return index;
                ++index;
            }
            return -1;
        }

        /// <summary>
        /// Metoda k prevodu karakteristiky zavaznosti na slovni ekvivalent
        /// </summary>
        public static string Zavaznost(AetrMessage.AetrMessageZavaznost zavaznost)
        {
            if (zavaznost == AetrMessage.AetrMessageZavaznost.Zadne)
                return string.Empty;
            if (zavaznost == AetrMessage.AetrMessageZavaznost.Mirne)
                return "Nízká";
            if (zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne)
                return "Střední";
            if (zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne)
                return "Vysoká";
            return "Nepřípustná";
        }

        /// <summary>
        /// Metoda k vyhledani doby zavady
        /// </summary>
        public static string MessLenghtErr(AetrMessage m)
        {
            if ((m is n_561_msg_PorusenaOsadkaRizenim || m is n_AETR_msg_PorusenaOsadkaRizenim || (m is n_561_msg_DvaZkraceneTOD || m is n_AETR_msg_DvaZkraceneTOD) || (m is n_589_5A_msg_NeposkytnutiOdpocinkuVTydnu || m is n_589_5A_msg_NeposkytnutiOdpocinkuMeziSmenami)))
                return string.Empty;
            // The duration sits in the message text: the text is cut at the first ')' and the part
            // after the last '(' before it is kept. For example, "rest (9:15) short" gives "9:15".
            // Text must contain ')', or Remove throws.
            if (m is n_561_2017_msg_DobaOdpocinkuDelenaNedostatecna)
            {
                int startIndex = m.Text.IndexOf(')');
                string str = m.Text.Remove(startIndex);
                int openIndex = str.IndexOf('(');
                return str.Remove(0, openIndex + 1);
            }
            System.Type type = m.GetType();
            type.GetProperties();
            PropertyInfo propertyInfo = null;
            List<string> stringList = new List<string>();
            stringList.Add("DOBA");
            stringList.Add("DELKA_NOCI");
            stringList.Add("DELKA_NOCI_DENE");
            stringList.Add("DELKA_NOCI_NOCE");
            stringList.Add("DELKA");
            stringList.Add("DELKA_HODIN");
            stringList.Add("DELKA_SMENY");
            // The names are tried in list order and the first property present wins. Each value is
            // unboxed as double, so a property of another type throws InvalidCastException.
            foreach (string name in stringList)
            {
                propertyInfo = type.GetProperty(name);
                if (propertyInfo != null)
                {
                    // DELKA_HODIN is formatted with days as well as hours and minutes. Every other
                    // name gets the hours-and-minutes format.
                    if (name == "DELKA_HODIN")
                        return Fmt.DateTimeToDdHhMmString((double)propertyInfo.GetValue(m, null));
                    return Fmt.DateTimeToHhMmString((double)propertyInfo.GetValue(m, null));
                }
            }
            propertyInfo = type.GetProperty("DELKA_SYMBOLICKA");
            // The symbolic length is printed as a plain number followed by " hodin".
            if (propertyInfo != null)
                return ((double)propertyInfo.GetValue(m, null)).ToString() + " hodin";
            return m.Pismeno != null && m.Pismeno == "x" ? string.Empty : "Nedefinováno";
        }

        /// <summary>
        /// Metoda pro ziskani konecneho jednoho textu hlasky
        /// </summary>
        public static string MessFinalText923(AetrMessage m)
        {
            string text = m is n_561_2017_msg_NedodrzeniPrestavkyVRizeni || m is n_561_msg_NedodrzeniPrestavkyVRizeni || m is n_589_MHD_msg_NedodrzeniPrestavkyVRizeni ? StringFunctions.ExtractBrackets(m.Text, ',', ' ') : StringFunctions.ExtractBrackets(m.Text, '(', ')');
            string str = rXXX.MessClanek(m) + rXXX.MessOdst(m) + " - " + text;
            // Only this one law code and article get the extra note appended.
            if (m.ZakonKod == "ZZ" && m.Clanek == "42a")
                str += "  ( dopočteno TODrizeni za neúplný týden)";
            return str;
        }

        /// <summary>
        /// A Clanek containing '§' gets "(" inserted right after the first '§' and ")" appended, so
        /// "§12" becomes "§(12)". Any other value becomes "čl. " + Clanek + ")".
        /// </summary>
        public static string MessClanek(AetrMessage m)
        {
            if (m.Clanek.Contains("§"))
                return m.Clanek.Insert(m.Clanek.IndexOf('§') + 1, "(") + ")";
            return "čl. " + m.Clanek + ")";
        }

        /// <summary>
        /// The paragraph and letter give " odst. 2/a)", the paragraph alone gives " odst. 2", and
        /// the letter alone gives " písm. a)". Both empty gives an empty string. The checks compare
        /// against string.Empty only.
        /// </summary>
        public static string MessOdst(AetrMessage m)
        {
            if (m.Odstavec != string.Empty)
            {
                if (m.Pismeno != string.Empty)
                    return " odst. " + m.Odstavec + "/" + m.Pismeno + ")";
                return " odst. " + m.Odstavec;
            }
            if (m.Pismeno != string.Empty)
                return " písm. " + m.Pismeno + ")";
            return string.Empty;
        }

        /// <summary>
        /// Metoda k ziskani datadriveru na zaklade ridice
        /// </summary>
        public static bbDataIVRidic GetDriverDataIV(bbDBAppInfo info, DateTime casod, DateTime casdo, long id_ridic)
        {
            bbDataIVRidic bbDataIvRidic = new bbDataIVRidic();
            using (bbDBCommander commander = info.Database.CreateCommander())
                bbDataIvRidic.Load(commander, casod, casdo.AddDays(1.0), id_ridic, 0L);
            return bbDataIvRidic;
        }

        /// <summary>
        /// Metoda k ziskani datadriveru na zaklade auta
        /// </summary>
        public static bbDataIVVozidlo GetCarDataIV(bbDBAppInfo info, DateTime casod, DateTime casdo, long id_vozidlo)
        {
            bbDataIVVozidlo bbDataIvVozidlo = new bbDataIVVozidlo();
            using (bbDBCommander commander = info.Database.CreateCommander())
                bbDataIvVozidlo.Load(commander, casod, casdo, id_vozidlo, 0L, false);
            return bbDataIvVozidlo;
        }

        /// <summary>
        /// The GetSum overloads all pass the window and types to Items.Sum with an empty string as
        /// the last argument. They differ only in which object's items they read.
        /// </summary>
        public static double GetSum(bbDataIVRidic data, DateTime casod, DateTime casdo, string[] typ)
        {
            return data.Aetr.Items.Sum(casod, casdo, typ, string.Empty);
        }

        public static double GetSum(AetrFilterResult res, DateTime casod, DateTime casdo, string[] typ)
        {
            return res.Items.Sum(casod, casdo, typ, string.Empty);
        }

        public static double GetSum(AetrResult res, DateTime casod, DateTime casdo, string[] typ)
        {
            return res.Items.Sum(casod, casdo, typ, string.Empty);
        }

        /// <summary>
        /// Adds GetSum over each interval's own CAS_OD and CAS_DO. The casod and casdo parameters
        /// do not bound the result, and each interval is summed independently. The two overloads
        /// below follow the same pattern.
        /// </summary>
        public static double GetIntervalsSum(AetrResult res, DateTime casod, DateTime casdo, string[] typ, AetrIntervals intervals)
        {
            double total = 0.0;
            foreach (AetrInterval interval in intervals.Items)
                total += rXXX.GetSum(res, interval.CAS_OD, interval.CAS_DO, typ);
            return total;
        }

        public static double GetIntervalsSum(AetrFilterResult res, DateTime casod, DateTime casdo, string[] typ, AetrIntervals intervals)
        {
            double total = 0.0;
            foreach (AetrInterval interval in intervals.Items)
                total += rXXX.GetSum(res, interval.CAS_OD, interval.CAS_DO, typ);
            return total;
        }

        public static double GetIntervalsSum(bbDataIVRidic data, DateTime casod, DateTime casdo, string[] typ, AetrIntervals intervals)
        {
            double total = 0.0;
            foreach (AetrInterval interval in intervals.Items)
                total += rXXX.GetSum(data, interval.CAS_OD, interval.CAS_DO, typ);
            return total;
        }

        /// <summary>
        /// Returns the TOD of the first week whose calendar start, converted to local time, is at
        /// or before day and whose end is after day. The end is exclusive. Returns null when res is
        /// null or no week contains day.
        /// </summary>
        public static AetrTOD GetTODbyDay(DateTime day, AetrResult res)
        {
            if (res != null)
            {
                foreach (AetrWeek week in (List<AetrWeek>)res.Weeks)
                {
                    if (week.UTCKalendStart.ToLocalTime() <= day && week.UTCKalendEnd.ToLocalTime() > day)
                        return week.WeekTOD;
                }
            }
            return null;
        }

        /// <summary>
        /// Treats date as UTC and converts it to the zone whose system ID is kod. An unknown ID
        /// makes FindSystemTimeZoneById throw TimeZoneNotFoundException. ConvertTime rejects a date
        /// whose Kind is Local, because the source zone is UTC.
        /// </summary>
        public static DateTime DateFinal(DateTime date, string kod)
        {
            return TimeZoneInfo.ConvertTime(date, TimeZoneInfo.Utc, rXXX.GetTimeZone(kod));
        }

        public static System.TimeZoneInfo GetTimeZone(string kod)
        {
            return TimeZoneInfo.FindSystemTimeZoneById(kod);
        }

        /// <summary>
        /// The local zone is matched by Id and checked first, so a machine whose local zone is UTC
        /// gets the local label. UTC itself is matched by reference to TimeZoneInfo.Utc. Any other
        /// zone shows its display name followed by its Id.
        /// </summary>
        public static string TimeZoneFinal(System.TimeZoneInfo tz)
        {
            if (tz.Id == TimeZoneInfo.Local.Id)
                return (string)REPLNG.strLOCAL + " - " + tz.DisplayName;
            if (tz == TimeZoneInfo.Utc)
                return (string)REPLNG.strUTC;
            return tz.DisplayName + " (" + tz.Id + " )";
        }

        /// <summary>
        /// Konecny cas
        /// </summary>
        public static DateTime DateFinal(DateTime date, bool utc)
        {
            if (utc)
                return date;
            return date.ToLocalTime();
        }

        /// <summary>
        /// Collects every interval's start and end and builds a new interval from GetLowDate over
        /// the starts and GetHighDate over the ends.
        /// </summary>
        public static AetrInterval GetBigestInterval(List<AetrInterval> intervals)
        {
            List<DateTime> dtmin = new List<DateTime>();
            List<DateTime> dtmax = new List<DateTime>();
            foreach (AetrInterval interval in intervals)
            {
                dtmin.Add(interval.CAS_OD);
                dtmax.Add(interval.CAS_DO);
            }
            return new AetrInterval(rXXX.GetLowDate(dtmin), rXXX.GetHighDate(dtmax));
        }

        /// <summary>
        /// Starts from 0, so an empty argument list or all-negative numbers return 0. For example,
        /// (-5, -2) gives 0 and (3, 7, 4) gives 7.
        /// </summary>
        public static long GetHigest(params long[] numbers)
        {
            long highest = 0;
            foreach (long number in numbers)
            {
                if (highest < number)
                    highest = number;
            }
            return highest;
        }

        /// <summary>
        /// Returns the drivers of one firm, or every driver when id_firm is 0. The result is a list
        /// and not a count. Each element is cast to bbRIDIC, so any other object type throws.
        /// </summary>
        public static List<bbRIDIC> DriverCountbyFirm(object[] ridici, long id_firm)
        {
            List<bbRIDIC> bbRidicList = new List<bbRIDIC>();
            foreach (bbRIDIC bbRidic in ridici)
            {
                if (bbRidic.ID_FIRMY == id_firm || id_firm == 0L)
                    bbRidicList.Add(bbRidic);
            }
            return bbRidicList;
        }

        /// <summary>
        /// Works like DriverCountbyFirm for vehicles, where 0 again means all firms.
        /// </summary>
        public static List<bbVOZIDLO> CarCountbyFirm(object[] cars, long id_firm)
        {
            List<bbVOZIDLO> bbVozidloList = new List<bbVOZIDLO>();
            foreach (bbVOZIDLO bbVozidlo in cars)
            {
                if (bbVozidlo.ID_FIRMY == id_firm || id_firm == 0L)
                    bbVozidloList.Add(bbVozidlo);
            }
            return bbVozidloList;
        }

        /// <summary>
        /// The separator is added only once the builder holds text. Leading empty items therefore
        /// add nothing, so ["", "a"] with "," gives "a", not ",a".
        /// </summary>
        public static string CreateText(List<string> items, string separator)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (string str in items)
            {
                if (stringBuilder.Length <= 0)
                    stringBuilder.Append(str);
                else
                    stringBuilder.Append(separator + str);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Sorts by sortname in the given direction. An empty sortname falls back to ascending
        /// IDCISLOZAZNAMU, and the input is copied to a new array before sorting.
        /// </summary>
        public static Array Sort(object[] oss, string sortname, bool ascending)
        {
            bbPropertyComparer bbPropertyComparer = new bbPropertyComparer();
            if (sortname != string.Empty)
                bbPropertyComparer.Add(sortname, ascending);
            if (bbPropertyComparer.Count == 0)
                bbPropertyComparer.Add("IDCISLOZAZNAMU", true);
            return bbPropertyComparer.SortArray(oss.ToArray<object>());
        }

        /// <summary>
        /// Works like the object[] overload but takes a List&lt;object&gt;.
        /// </summary>
        public static Array Sort(List<object> oss, string sortname, bool ascending)
        {
            bbPropertyComparer bbPropertyComparer = new bbPropertyComparer();
            if (sortname != string.Empty)
                bbPropertyComparer.Add(sortname, ascending);
            if (bbPropertyComparer.Count == 0)
                bbPropertyComparer.Add("IDCISLOZAZNAMU", true);
            return bbPropertyComparer.SortArray(oss.ToArray());
        }

        /// <summary>
        /// Finds a vehicle entry with the same CAS_OD, CAS_DO and RZ, or returns null.
        /// </summary>
        public static AetrVehicle FindItem(AetrVehicle v, List<AetrVehicle> list)
        {
            foreach (AetrVehicle aetrVehicle in list)
            {
                if (aetrVehicle.CAS_OD == v.CAS_OD && aetrVehicle.CAS_DO == v.CAS_DO && aetrVehicle.RZ == v.RZ)
                    return aetrVehicle;
            }
            return null;
        }

        /// <summary>
        /// Finds a data block with the same CAS_OD, CAS_DO and STR_Vozidlo, or returns null.
        /// </summary>
        public static bbDataIVDatablockII FindItem(bbDataIVDatablockII d, List<bbDataIVDatablockII> Datlist)
        {
            foreach (bbDataIVDatablockII bbDataIvDatablockIi in Datlist)
            {
                if (bbDataIvDatablockIi.CAS_OD == d.CAS_OD && bbDataIvDatablockIi.CAS_DO == d.CAS_DO && bbDataIvDatablockIi.STR_Vozidlo == d.STR_Vozidlo)
                    return bbDataIvDatablockIi;
            }
            return null;
        }

        /// <summary>
        /// Returns the vehicle string of the first block whose range contains time, with both ends
        /// inclusive. Returns an empty string when no block covers it.
        /// </summary>
        public static string GetRZ(List<bbDataIVDatablockII> list, DateTime time)
        {
            foreach (bbDataIVDatablockII bbDataIvDatablockIi in list)
            {
                if (bbDataIvDatablockIi.CAS_OD <= time && bbDataIvDatablockIi.CAS_DO >= time)
                    return bbDataIvDatablockIi.STR_Vozidlo;
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds a predicate that matches a NormInterval with the same start and end as ni, for
        /// use with methods such as List&lt;T&gt;.Exists or Find.
        /// </summary>
        public static Predicate<NormInterval> ExistsNI(NormInterval ni)
        {
            return delegate(NormInterval test)
            {
                return test.CAS_OD == ni.CAS_OD && test.CAS_DO == ni.CAS_DO;
            };
        }

        /// <summary>
        /// Builds a predicate that matches a vehicle whose SPZ equals RZ exactly.
        /// </summary>
        public static Predicate<bbVOZIDLO> ExistsCar(string RZ)
        {
            return delegate(bbVOZIDLO test)
            {
                return test.SPZ == RZ;
            };
        }

        public static Predicate<AetrDay> ExistsAetrDay(AetrDay d)
        {
            return delegate(AetrDay test)
            {
                // Matches the same UTC calendar day (an AetrDay holds one driver's result, and
                // names no driver of its own).
                return test.AetrStart.Date == d.AetrStart.Date;
            };
        }

        /// <summary>
        /// Builds a predicate that is true when test's Zdroj.FileNameInfo compares equal to that of
        /// i under the != operator.
        /// </summary>
        public static Predicate<bbDigitachImportII> ImportII(bbDigitachImportII i)
        {
            return delegate(bbDigitachImportII test)
            {
                return !(test.Zdroj.FileNameInfo != i.Zdroj.FileNameInfo) && !(test.Zdroj.FileNameInfo != i.Zdroj.FileNameInfo);
            };
        }

        public static List<StatePD> GetOrder(List<StatePD> state)
        {
            List<StatePD> statePdList = new List<StatePD>();
            StatePD statePd = state[0];
            foreach (StatePD statePd1 in state)
            {
                int stateDiffers = statePd1.State != statePd.State ? 1 : 0;
            }
            return statePdList;
        }
    }
}
