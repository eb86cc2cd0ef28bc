/*
 * Static helpers that fill shared fields of a bbReport from an inspection record (bbKONTROLA), a
 * driver record (bbKONTROLARIDICI), vehicle and user records, and that tidy data before it is
 * shown. The Set* methods write straight into the report passed as o, so a caller adds its blocks
 * and then calls them in the order its layout needs. SetHeader may also write a default date back
 * into the driver record's Params, so later runs read the stored value. CopyParams and
 * MigrateParams move string parameters from one key to another, DistinctMessages drops repeated
 * AETR messages, and ExtendRange widens a date range to cover a driver record.
 */
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System;
using System.Resources;
using lornerex.Welmerio.Reports;
using System.Text;

namespace lornerex.Welmerio.Reports.Common
{
    internal class ReportHelper : bbReport
    {
        public static void SetCarrier(bbReport o, bbKONTROLA r)
        {
            o.SetValue(a.bm.췏(), a.bm.췥(), r.FRM_NAZEV);
            // The address is built by joining FRM_PSC, FRM_MESTO, FRM_ULICE and FRM_STAT, with the
            // same separator between each pair.
            o.SetValue(a.bm.췰춯(), a.bm.췥(), r.FRM_PSC + a.bm.췍() + r.FRM_MESTO + a.bm.췍()
                + r.FRM_ULICE + a.bm.췍() + r.FRM_STAT);
            o.SetValue(a.bm.췗췯(), a.bm.췥(), r.FRM_ICO_NOGUID);
            // Both branches target the same field key. With an empty FRM_EUROLICENCE the whole
            // record is passed; otherwise the licence text itself is written. A null
            // FRM_EUROLICENCE is not equal to string.Empty, so it takes the else branch.
            if (r.FRM_EUROLICENCE == string.Empty)
            {
                r9XX.SetValue(o, r,
                a.bm.췗출());
            }
            else
            {
                r9XX.SetValueTable(o,
                a.bm.췗출(), r.FRM_EUROLICENCE);
            }
        }

        /// <summary>
        /// The vehicle v and trailer t are handled the same way. A present record is shown as
        /// ZNACKA, TYP and SPZ joined by one separator, and a null record writes an empty string to
        /// the same field, so no earlier value stays on the page.
        /// </summary>
        public static void SetVehicles(bbReport o, bbKONTROLAVOZIDLA v, bbKONTROLAVOZIDLA t)
        {
            if (v != null)
            {
                o.SetValue(a.bm.췗(), a.bm.췥(), v.ZNACKA + a.bm.췧춾()
                 + v.TYP + a.bm.췧춾() + v.SPZ);
            }
            else
            {
                r9XX.SetValueTable(o, a.bm.췗(), string.Empty);
            }
            if (t != null)
            {
                o.SetValue(a.bm.췱(), a.bm.췥(), t.ZNACKA + a.bm.췧춾()
                 + t.TYP + a.bm.췧춾() + t.SPZ);
            }
            else
            {
                r9XX.SetValueTable(o, a.bm.췱(), string.Empty);
            }
        }

        public static void SetHeader(bbReport o, bbKONTROLA d, bbKONTROLARIDICI r, bbKONTROLAUZIVATEL u)
        {
            o.SetValue(a.bm.췗췁(), a.bm.췥(), d.CJ);
            r9XX.SetValue(o, u, a.bm.췗춨());
            r9XX.SetValue(o, d, new string[] { a.bm.췗츀(), a.bm.췗췠() });
            r9XX.SetValueDateTime(o, d, a.bm.췗춇());
            // DateTime.MinValue means no date is stored. The inspection's CAS, in local time, is
            // saved into the driver's Params before the write below, so the field shows it and
            // later runs keep it.
            if (r.Params.GetDateTime(a.bm.췗췚()) == DateTime.MinValue)
            {
                r.Params.SetDateTime(a.bm.췗췚(), d.CAS.ToLocalTime());
            }
            r9XX.SetValueDateTime(o, r, a.bm.췗췚());
            // The same field is written twice. The value from the second key replaces the first
            // only when that value is non-empty.
            o.SetValue(a.bm.췗춮(), a.bm.췥(), r.Params.GetString(a.bm.췗춾()));
            if (r.Params.GetString(a.bm.췗춛()) != string.Empty)
            {
                 o.SetValue(a.bm.췗춮(), a.bm.췥(), r.Params.GetString(a.bm.췗춛()));
            }
            r9XX.SetValue(o, r, new string[] { a.bm.췗츂(), a.bm.췗췒() });
            // With no stored date under this key, both formatted fields are derived from the
            // inspection's CAS and the flag field is set to false. Otherwise the stored date is
            // used and the flag is set to true.
            if (d.Params.GetDateTime(a.bm.춺()) == DateTime.MinValue)
            {
                o.SetValue(a.bm.췖(), a.bm.췥(), d.CAS.ToLocalTime().ToString(a.bm.췰()));
                o.SetValue(a.bm.춺(), a.bm.췥(), d.CAS.ToLocalTime().ToString(a.bm.췎()));
                o.SetValue(a.bm.춻(), a.bm.췊(), false);
            }
            else
            {
                o.SetValue(a.bm.췖(), a.bm.췥(), d.Params.GetDateTime(a.bm.춺()).ToString(a.bm.췰()));
                o.SetValue(a.bm.춺(), a.bm.췥(), d.Params.GetDateTime(a.bm.춺()).ToString(a.bm.췎()));
                o.SetValue(a.bm.춻(), a.bm.췊(), true);
            }
            o.SetValue(a.bm.췆췙(), a.bm.췥(), d.MISTO_KONTROLY);
            o.SetValue(a.bm.춺춢(), a.bm.췥(), r.CAS_OD.ToLocalTime().ToShortDateString());
            // One minute is subtracted from CAS_DO before the date is taken, so an end time of
            // exactly midnight shows the previous day as the last day of the range.
            o.SetValue(a.bm.춺춍(), a.bm.췥(), r.CAS_DO.AddMinutes(-1).ToLocalTime().ToShortDateString());
        }

        public static void SetFooter(bbReport o, bbKONTROLA d, bbKONTROLARIDICI r, bbKONTROLAUZIVATEL u)
        {
            // This user value is only written when it is non-empty, so an empty parameter leaves
            // the template's own content in place.
            if (u.Params.GetString(a.bm.췗춊()) != string.Empty)
            {
                r9XX.SetValue(o, u, a.bm.췗춊());
            }
            r9XX.SetValue(o, r, a.bm.췗췲());
            r9XX.UserSet(o, u);
            r9XX.SetValue(o, u, a.bm.췗춈());
        }

        /// <summary>
        /// Keeps the first message of each group that ContainsMessage treats as equal, and
        /// preserves the original order. Two messages with the same Zakon, Clanek, Odstavec and
        /// ErrorClass are reduced to the first, even if they differ in other fields. The cost is
        /// quadratic in the number of messages.
        /// </summary>
        public static AetrMessages DistinctMessages(AetrMessages m)
        {
            AetrMessages mess = new AetrMessages();
            foreach (AetrMessage am in m)
            {
                if (ContainsMessage(mess, am) == false)
                {
                    mess.Add(am);
                }
            }
            return mess;
        }

        /// <summary>
        /// Equality uses only Zakon, Clanek, Odstavec and ErrorClass. An empty collection returns
        /// false.
        /// </summary>
        public static bool ContainsMessage(AetrMessages m, AetrMessage am)
        {
            foreach (AetrMessage m2 in m)
            {
                if (m2.Zakon == am.Zakon && m2.Clanek == am.Clanek && m2.Odstavec == am.Odstavec && m2.ErrorClass == am.ErrorClass)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies parameters from o into s. For each key pair, when o still holds a value under the
        /// first key and nothing under the second, that value goes to s's second key. Otherwise s
        /// receives o's second key as it is, and an empty value there overwrites whatever s held.
        /// </summary>
        public static void CopyParams(bbKONTROLA s, bbKONTROLA o)
        {
            if (o.GetParamOld(a.bm.췗춑()) != string.Empty && o.GetParamOld(a.bm.췗춞()) == string.Empty)
            {
                s.SetParamOld(a.bm.췗춞(), o.GetParamOld(a.bm.췗춑()));
            }
            else
            {
                s.SetParamOld(a.bm.췗춞(), o.GetParamOld(a.bm.췗춞()));
            }
            if (o.GetParamOld(a.bm.췗충()) != string.Empty && o.GetParamOld(a.bm.췎춴()) == string.Empty)
            {
                s.SetParamOld(a.bm.췎춴(), o.GetParamOld(a.bm.췗충()));
            }
            else
            {
                s.SetParamOld(a.bm.췎춴(), o.GetParamOld(a.bm.췎춴()));
            }
            if (o.GetParamOld(a.bm.춺축()) != string.Empty && o.GetParamOld(a.bm.췧췷()) == string.Empty)
            {
                s.SetParamOld(a.bm.췧췷(), o.GetParamOld(a.bm.춺축()));
            }
            else
            {
                s.SetParamOld(a.bm.췧췷(), o.GetParamOld(a.bm.췧췷()));
            }
            if (o.GetParamOld(a.bm.췗췐()) != string.Empty && o.GetParamOld(a.bm.췗춿()) == string.Empty)
            {
                s.SetParamOld(a.bm.췗춿(), o.GetParamOld(a.bm.췗췐()));
            }
            else
            {
                s.SetParamOld(a.bm.췗춿(), o.GetParamOld(a.bm.췗춿()));
            }
            if (o.GetParamOld(a.bm.췗춋()) != string.Empty && o.GetParamOld(a.bm.췗췀()) == string.Empty)
            {
                s.SetParamOld(a.bm.췗췀(), o.GetParamOld(a.bm.췗춋()));
            }
            else
            {
                s.SetParamOld(a.bm.췗췀(), o.GetParamOld(a.bm.췗췀()));
            }
            // Unlike the pairs around it, this key is only filled when s has no value yet and o
            // has one, so an existing value in s is kept.
            if (s.GetParamOld(a.bm.췗춦()) == string.Empty
                && o.GetParamOld(a.bm.췗춦()) != string.Empty
                )
            {
                s.SetParamOld(a.bm.췗춦(), o.GetParamOld(a.bm.췗춦()));
            }
            if (o.GetParamOld(a.bm.췗췂()) != string.Empty
                && o.GetParamOld(a.bm.췗췝()) == string.Empty
                )
            {
                s.SetParamOld(a.bm.췗췝(), o.GetParamOld(a.bm.췗췂()));
            }
            else
            {
                s.SetParamOld(a.bm.췗췝(), o.GetParamOld(a.bm.췗췝()));
            }
        }

        public static void SetViolationText(bbReport o, bbKONTROLA k)
        {
            if (k.FRM_STAT == a.bm.췗췘() || k.FRM_STAT == string.Empty)
            {
                o.SetValue(a.bm.췗춲(), a.bm.췥(),
                    REPLNG.strporusenidopravceCZE);
            }
            else
            {
                o.SetValue(a.bm.췗춲(), a.bm.췥(),
                    REPLNG.strporusenidopravceOTHER);
            }
        }

        /// <summary>
        /// Works in place on k. For each key pair, a non-empty value under the first key overwrites
        /// the second key whatever it held, and an empty first key leaves the second one unchanged.
        /// </summary>
        public static void MigrateParams(bbReport o, bbKONTROLA k)
        {
            if (k.GetParamOld(a.bm.췗춯()) != string.Empty)
            {
                k.SetParamOld(a.bm.췗췉(), k.GetParamOld(a.bm.췗춯()));
            }
            if (k.GetParamOld(a.bm.췗춑()) != string.Empty)
            {
                k.SetParamOld(a.bm.췗춞(), k.GetParamOld(a.bm.췗춑()));
            }
            if (k.GetParamOld(a.bm.췗충()) != string.Empty)
            {
                k.SetParamOld(a.bm.췎춴(), k.GetParamOld(a.bm.췗충()));
            }
            if (k.GetParamOld(a.bm.춺축()) != string.Empty)
            {
                k.SetParamOld(a.bm.췧췷(), k.GetParamOld(a.bm.춺축()));
            }
            if (k.GetParamOld(a.bm.췗췐()) != string.Empty)
            {
                k.SetParamOld(a.bm.췗춿(), k.GetParamOld(a.bm.췗췐()));
            }
            if (k.GetParamOld(a.bm.췗췻()) != string.Empty)
            {
                k.SetParamOld(a.bm.췗춠(), k.GetParamOld(a.bm.췗췻()));
            }
            if (k.GetParamOld(a.bm.췗춏()) != string.Empty)
            {
                k.SetParamOld(a.bm.췗춱(), k.GetParamOld(a.bm.췗춏()));
            }
            if (k.GetParamOld(a.bm.췗췕()) != string.Empty)
            {
                k.SetParamOld(a.bm.췗췵(), k.GetParamOld(a.bm.췗췕()));
            }
            // This pair appends rather than replaces. For example, a target holding "A" and a
            // source holding "B" become "A", the separator, then "B". An empty target simply takes
            // the source value.
            if (k.GetParamOld(a.bm.췗춹()) != string.Empty)
            {
                if (k.GetParamOld(a.bm.췗춒()) != string.Empty)
                {
                    k.SetParamOld(a.bm.췗춒(), k.GetParamOld(a.bm.췗춒()) + a.bm.췧춹()
                    +k.GetParamOld(a.bm.췗춹()));
                }
                else
                {
                    k.SetParamOld(a.bm.췗춒(), k.GetParamOld(a.bm.췗춹()));
                }
            }
            if (k.GetParamOld(a.bm.췗춋()) != string.Empty)
            {
                k.SetParamOld(a.bm.췗췀(), k.GetParamOld(a.bm.췗춋()));
            }
            if (k.GetParamOld(a.bm.췗췂()) != string.Empty)
            {
                k.SetParamOld(a.bm.췗췝(), k.GetParamOld(a.bm.췗췂()));
            }
            if (k.GetParamOld(a.bm.췗춘()) != string.Empty)
            {
                k.SetParamOld(a.bm.췰췱(), k.GetParamOld(a.bm.췗춘()));
            }
        }

        /// <summary>
        /// DateTime.MinValue in f or t counts as unset and takes the record's bound. Otherwise the
        /// range only grows. For example, f 08:00 and t 12:00 with a record from 06:00 to 10:00
        /// give 06:00 to 12:00.
        /// </summary>
        public static void ExtendRange(ref DateTime f, ref DateTime t, bbKONTROLARIDICI r)
        {
            if (f == DateTime.MinValue)
            {
                f = r.CAS_OD;
            }
            if (t == DateTime.MinValue)
            {
                t = r.CAS_DO;
            }
            if (f > r.CAS_OD)
            {
                f = r.CAS_OD;
            }
            if (t < r.CAS_DO)
            {
                t = r.CAS_DO;
            }
        }
    }
}
