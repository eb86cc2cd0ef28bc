/*
 * Fills a bbReport with the header of a driver check, that driver's correction records and the
 * messages from the rule analysis, as a sequence of named blocks whose fields are set right after
 * each block is added. UpdateKon writes the header fields. The two UpdateFixs overloads list the
 * fixes that start inside the driver's selected period. The three WriteMessNew overloads and
 * WriteMessHun turn an array of AetrMessage objects into blocks: they pick a block by message
 * type, fill the shared period, article, law, severity and text fields, then add selected detail
 * messages and grey those ending outside the check period. All methods are static, keep no state
 * between calls, and append blocks in call order.
 */
#pragma warning disable  SA1600, SA1649, SA1311, SA1300

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Description of Report.
    /// </summary>
    public partial class r906 : bbReport
    {
        /// <summary>
        /// UpdateKon.
        /// </summary>
        /// <param name="rep">n.</param>
        /// <param name="kontrola">n.</param>
        /// <param name="selectdriver">n.</param>
        /// <param name="user">n.</param>
        /// <param name="selectcar">n.</param>
        /// <param name="selecttrailer">n.</param>
        public static void UpdateKon(bbReport rep, bbKONTROLA kontrola, bbKONTROLARIDICI selectdriver, bbKONTROLAUZIVATEL user, bbKONTROLAVOZIDLA selectcar, bbKONTROLAVOZIDLA selecttrailer)
        {
            // Writes the check header: user fields through r9XX.UserSet, then the check number CJ,
            // the firm line, the driver name and the card number. kontrola and selectdriver are
            // read member by member with no null check, so both must be set.
            r9XX.UserSet(rep, user);
            rep.SetValue(REPKON.FieldKontrola, REPKON.PropText, kontrola.CJ);
            // Name and FRM_ICO_NOGUID are joined by REPKON.Separator into one text, so with an
            // empty ICO value the separator is still written at the end of the name.
            rep.SetValue(REPKON.FieldFirma, REPKON.PropText, kontrola.FRM_NAZEV + REPKON.Separator + kontrola.FRM_ICO_NOGUID);
            rep.SetValue(REPKON.FieldRidic, REPKON.PropText, selectdriver.STR_RIDIC);
            // The card number is passed to r9XX.SetValueTable under REPKON.TableKarta instead of
            // being set with rep.SetValue like the fields above.
            r9XX.SetValueTable(rep, REPKON.TableKarta, selectdriver.CISLOKARTY);
        }

        /// <summary>
        /// UpdateFixs.
        /// </summary>
        /// <param name="rep">n.</param>
        /// <param name="selectdriver">n.</param>
        /// <param name="datadriver">n.</param>
        /// <param name="utc">n.</param>
        public static void UpdateFixs(bbReport rep, bbKONTROLARIDICI selectdriver, bbDataIVRidic datadriver, bool utc)
        {
            // Adds one BlockFix block for each fix whose start lies in the driver's selected
            // period, in the order of datadriver.Aetr.Fix. The utc flag only reaches the From and
            // To times through rXXX.DateFinal.
            foreach (AetrFix ifix in datadriver.Aetr.Fix)
            {
                // The window is half-open: a fix starting exactly at selectdriver.CAS_OD is kept,
                // and one starting exactly at CAS_DO is skipped. Only the start is tested, so a
                // fix starting at 23:50 in a window that ends at 24:00 is listed even when its end
                // lies later.
                if (ifix.CAS_OD < selectdriver.CAS_OD ||
                ifix.CAS_OD >= selectdriver.CAS_DO)
                {
                    continue;
                }

                // The SetValue calls below fill this new fix block, so AddBlock must come before
                // them. Moving it down would write the values into the previous block.
                rep.AddBlock(REPKON.BlockFix);
                // Looks up the ItemsFull activity that covers the fix start. The nullable result
                // is null when no item covers that time.
                AetrTimeLineItem? activity = datadriver.Aetr.ItemsFull.FindByTime(ifix.CAS_OD);
                if (activity == null)
                {
                    // With no activity, the field shows REPKON.NoActivity and FieldActivityColor
                    // gets no back color from this method.
                    rep.SetValue(REPKON.FieldActivity, REPKON.PropValue, REPKON.NoActivity);
                }
                else
                {
                    rep.SetValue(REPKON.FieldActivity, REPKON.PropValue, activity.Typ);
                    // The back color comes from Design.Colors.ActivityToColor for the activity
                    // type. The fix type just below uses the same mapper.
                    rep.SetValue(REPKON.FieldActivityColor, REPKON.PropBackColor, Design.Colors.ActivityToColor(activity.Typ));
                }

                // Fix type and its color are written for every listed fix, whether or not an
                // activity was found.
                rep.SetValue(REPKON.FieldFixType, REPKON.PropValue, ifix.TYP);
                rep.SetValue(REPKON.FieldFixColor, REPKON.PropBackColor, Design.Colors.ActivityToColor(ifix.TYP));
                // Date and time are two separate ToShortDateString and ToShortTimeString results
                // joined by REPKON.Space. DateFinal is called once for each part with the same
                // arguments.
                rep.SetValue(REPKON.FieldFrom, REPKON.PropText, rXXX.DateFinal(ifix.CAS_OD, utc).ToShortDateString() + REPKON.Space + rXXX.DateFinal(ifix.CAS_OD, utc).ToShortTimeString());

                rep.SetValue(REPKON.FieldTo, REPKON.PropText, rXXX.DateFinal(ifix.CAS_DO, utc).ToShortDateString() + REPKON.Space + rXXX.DateFinal(ifix.CAS_DO, utc).ToShortTimeString());

                rep.SetValue(REPKON.FieldOpravil, REPKON.PropText, ifix.OPRAVIL);

                // The correction time CAS_OPRAVY ignores the utc flag and is always shown in the
                // machine's local time through ToLocalTime.
                rep.SetValue(REPKON.FieldTime, REPKON.PropText, ifix.CAS_OPRAVY.ToLocalTime().ToShortDateString() + REPKON.Space + ifix.CAS_OPRAVY.ToLocalTime().ToShortTimeString());
            }
        }

        /// <summary>
        /// UpdateFixs.
        /// </summary>
        /// <param name="rep">n.</param>
        /// <param name="selectdriver">n.</param>
        /// <param name="datadriver">n.</param>
        /// <param name="tzid">n.</param>
        public static void UpdateFixs(bbReport rep, bbKONTROLARIDICI selectdriver, bbDataIVRidic datadriver, string tzid)
        {
            // Same block layout as the utc overload, but From and To go through rXXX.DateFinal
            // with a time zone id. Any change to the fix block layout has to be made in both
            // loops.
            foreach (AetrFix ifix in datadriver.Aetr.Fix)
            {
                // Same half-open start test as above: a fix is listed only when CAS_OD <= start <
                // CAS_DO of the selected driver period.
                if (ifix.CAS_OD < selectdriver.CAS_OD ||
                ifix.CAS_OD >= selectdriver.CAS_DO)
                {
                    continue;
                }

                rep.AddBlock(REPKON.BlockFix);
                // Activity lookup by fix start time. As above, a null result gives the NoActivity
                // text and no activity color.
                AetrTimeLineItem? activity = datadriver.Aetr.ItemsFull.FindByTime(ifix.CAS_OD);

                if (activity == null)
                {
                    rep.SetValue(REPKON.FieldActivity, REPKON.PropValue, REPKON.NoActivity);
                }
                else
                {
                    rep.SetValue(REPKON.FieldActivity, REPKON.PropValue, activity.Typ);
                    rep.SetValue(REPKON.FieldActivityColor, REPKON.PropBackColor, Design.Colors.ActivityToColor(activity.Typ));
                }

                rep.SetValue(REPKON.FieldFixType, REPKON.PropValue, ifix.TYP);
                rep.SetValue(REPKON.FieldFixColor, REPKON.PropBackColor, Design.Colors.ActivityToColor(ifix.TYP));
                // tzid picks the zone DateFinal uses for both the date part and the time part of
                // the start.
                rep.SetValue(REPKON.FieldFrom, REPKON.PropText, rXXX.DateFinal(ifix.CAS_OD, tzid).ToShortDateString() + REPKON.Space + rXXX.DateFinal(ifix.CAS_OD, tzid).ToShortTimeString());

                // The end time is converted the same way as the start, so From and To are always
                // in the same zone.
                rep.SetValue(REPKON.FieldTo, REPKON.PropText, rXXX.DateFinal(ifix.CAS_DO, tzid).ToShortDateString() + REPKON.Space + rXXX.DateFinal(ifix.CAS_DO, tzid).ToShortTimeString());

                rep.SetValue(REPKON.FieldOpravil, REPKON.PropText, ifix.OPRAVIL);

                // As in the utc overload, the correction time does not use tzid and is shown with
                // ToLocalTime.
                rep.SetValue(REPKON.FieldTime, REPKON.PropText, ifix.CAS_OPRAVY.ToLocalTime().ToShortDateString() + REPKON.Space + ifix.CAS_OPRAVY.ToLocalTime().ToShortTimeString());
            }
        }

        /// <summary>
        /// WriteMessNew.
        /// </summary>
        /// <param name="rep">n.</param>
        /// <param name="mess">n.</param>
        /// <param name="selectdriver">n.</param>
        /// <param name="datadriver">n.</param>
        /// <param name="lang">n.</param>
        /// <param name="tzid">n.</param>
        /// <param name="warn">n.</param>
        /// <param name="nogrouperr">n.</param>
        /// <param name="detail">n.</param>
        public static void WriteMessNew(bbReport rep, Array mess, bbKONTROLARIDICI selectdriver, bbDataIVRidic datadriver, string lang, string tzid, bool warn, bool nogrouperr, bool detail)
        {
            // Writes one section per message, in array order, with its detail messages right after
            // it. Each message type adds its own block; Warning, UserError and Error
            // then share the field filling below. Every element of mess must be an AetrMessage,
            // because the foreach casts each one.
            bool groupblock = false;
            // The three flags record which of the Warning, UserError or Error blocks was added for
            // the current message. Each is reset in its else branch on every pass, so no flag
            // carries over from the previous message.
            bool normAdd = false;
            bool infoAdd = false;
            // Elements must not be null, since m.GetType() is the first call on each one.
            foreach (AetrMessage m in mess)
            {
                // t holds the runtime type for the exact-type checks further down. Those use ==,
                // so subclasses of the listed message types do not match, unlike the is checks
                // used for the TOD messages.
                Type t = m.GetType();

                if (m.Type == AetrMessage.AetrMessageType.Info)
                {
                    // Info gets a period block, an info text block and a separator. It sets none
                    // of the three flags, so it never reaches the shared filling. It uses
                    // BlockInfoText where UserInfo uses BlockNote.
                    rep.AddBlock(REPKON.BlockPeriod);

                    // The period reads vykazod, start, vykazdo, end, with Space between the parts.
                    // Each time is converted by rXXX.DateFinal for tzid and formatted by
                    // Fmt.ToShortDateTimeString. Detail blocks further down format with
                    // rXXX.fmtDateTime instead.
                    rep.SetValue(REPKON.FieldTime, REPKON.PropText, REPLNG.vykazod + REPKON.Space + Fmt.ToShortDateTimeString(rXXX.DateFinal(m.CAS_OD, tzid)) + REPKON.Space + REPLNG.vykazdo + REPKON.Space + Fmt.ToShortDateTimeString(rXXX.DateFinal(m.CAS_DO, tzid)));
                    rep.AddBlock(REPKON.BlockInfoText);
                    rep.SetValue(REPKON.FieldText, REPKON.PropText, m.Text);
                    // The separator closes the Info entry, so the next message's block starts
                    // after it.
                    rep.AddBlock(REPKON.BlockSeparator);
                }

                if (m.Type == AetrMessage.AetrMessageType.Warning)
                {
                    // Only Warning messages open a BlockGroup block. It is filled by the shared
                    // filling below.
                    rep.AddBlock(REPKON.BlockGroup);
                    groupblock = true;
                }
                else
                {
                    groupblock = false;
                }

                if (m.Type == AetrMessage.AetrMessageType.UserError)
                {
                    // UserError is shown in a BlockInfo block and then goes through the same
                    // shared filling as Warning and Error.
                    rep.AddBlock(REPKON.BlockInfo);
                    infoAdd = true;
                }
                else
                {
                    infoAdd = false;
                }

                // UserInfo, like Info, is finished here with period, note and separator blocks and
                // does not reach the shared filling.
                if (m.Type == AetrMessage.AetrMessageType.UserInfo)
                {
                    rep.AddBlock(REPKON.BlockPeriod);

                    // Same period text as for Info. The text then goes into a note block rather
                    // than an info text block.
                    rep.SetValue(REPKON.FieldTime, REPKON.PropText, REPLNG.vykazod + REPKON.Space + Fmt.ToShortDateTimeString(rXXX.DateFinal(m.CAS_OD, tzid)) + REPKON.Space + REPLNG.vykazdo + REPKON.Space + Fmt.ToShortDateTimeString(rXXX.DateFinal(m.CAS_DO, tzid)));
                    rep.AddBlock(REPKON.BlockNote);
                    rep.SetValue(REPKON.FieldText, REPKON.PropText, m.Text);
                    rep.AddBlock(REPKON.BlockSeparator);
                }

                if (m.Type == AetrMessage.AetrMessageType.Error)
                {
                    // Error messages get a BlockNorm block. Only this type can receive severity
                    // text in the shared filling.
                    rep.AddBlock(REPKON.BlockNorm);
                    normAdd = true;
                }
                else
                {
                    normAdd = false;
                }

                // Fills the block just added for a Warning, UserError or Error message.
                if (groupblock | normAdd | infoAdd)
                {
                    // All three block kinds get the same period line as Info, in tzid time and Fmt
                    // short format.
                    rep.SetValue(REPKON.FieldTime, REPKON.PropText, REPLNG.vykazod + REPKON.Space + Fmt.ToShortDateTimeString(rXXX.DateFinal(m.CAS_OD, tzid)) + REPKON.Space + REPLNG.vykazdo + REPKON.Space + Fmt.ToShortDateTimeString(rXXX.DateFinal(m.CAS_DO, tzid)));
                    // The paragraph part is added only when Odstavec differs from string.Empty.
                    // For example, Clanek 7 with Odstavec 2 gives clanek 7 odstavec 2, each part
                    // separated by Space. With an empty Odstavec it gives just clanek 7.
                    if (m.Odstavec != string.Empty)
                    {
                        rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + m.Clanek.ToString() + REPKON.Space + REPLNG.odstavec + REPKON.Space + m.Odstavec.ToString());
                    }
                    else
                    {
                        rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + m.Clanek.ToString());
                    }

                    // The law reference Zakon is written as it stands, with no prefix.
                    rep.SetValue(REPKON.FieldZakon, REPKON.PropText, m.Zakon);

                    // Severity text is written only for Error messages with a single known
                    // severity. Zadne and Nejzavaznejsi leave the field untouched.
                    if (m.Type == AetrMessage.AetrMessageType.Error && m.Zavaznost != AetrMessage.AetrMessageZavaznost.Zadne && m.Zavaznost != AetrMessage.AetrMessageZavaznost.Nejzavaznejsi)
                    {
                        // The three checks are separate ifs, but at most one matches because
                        // Zavaznost holds a single value: Mirne writes REPLNG.mail, Zavazne writes
                        // REPLNG.paper and VelmiZavazne writes REPLNG.ecp.
                        if (m.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne)
                        {
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.mail);
                        }

                        if (m.Zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne)
                        {
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.paper);
                        }

                        if (m.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne)
                        {
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.ecp);
                        }
                    }

                    // The TOD messages are matched with is, so subclasses count. Their text comes
                    // from rXXX.GetMessage with the report, the message, the lengths from
                    // rXXX.FillLengthMess and lang, but only when the driver's
                    // i_561_PrekrocenaDobaMeziTOD parameter is a non-empty string. Otherwise the
                    // plain Text is used, and Poznamka is never used for them.
                    if (m is n_561_msg_PrekrocenaDobaMeziTOD || m is n_AETR_msg_PrekrocenaDobaMeziTOD)
                    {
                        if (selectdriver.Params.GetString(ParSys.i_561_PrekrocenaDobaMeziTOD) != string.Empty)
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, rXXX.GetMessage(rep, m, rXXX.FillLengthMess(m), lang));
                        }
                        else
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, m.Text);
                        }
                    }
                    else if (m.Poznamka != null)
                    {
                        // A message that carries a Poznamka shows TextPoznamka instead of Text.
                        rep.SetValue(REPKON.FieldText, REPKON.PropText, m.TextPoznamka);
                    }
                    else
                    {
                        rep.SetValue(REPKON.FieldText, REPKON.PropText, m.Text);
                    }

                    // This runs after the severity text was set. For PorusenaOsadkaRizenim the
                    // severity is cleared again and the text is drawn in DimGray. Moving it above
                    // the severity step would let the severity text come back.
                    if (t == typeof(n_561_msg_PorusenaOsadkaRizenim))
                    {
                        rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, Color.DimGray);
                        rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, string.Empty);
                    }

                    // For the break messages of all three rule sets, the break items inside the
                    // message interval are appended to the text already set above. This step
                    // therefore has to follow the FieldText assignment.
                    if (t == typeof(n_561_msg_NedodrzeniPrestavkyVRizeni) ||
                        t == typeof(n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna) ||
                        t == typeof(n_561_2017_msg_NedodrzeniPrestavkyVRizeni) ||
                        t == typeof(N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna) ||
                        t == typeof(n_AETR_msg_NedodrzeniPrestavkyVRizeni) ||
                        t == typeof(n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
                    {
                        StringBuilder osadka = new StringBuilder();
                        osadka.Append(REPKON.OsadkaPrefix);

                        List<AetrItem> osadkaItem = new List<AetrItem>();

                        // Keeps the items that rXXX.GetItem returns for the message interval when
                        // they are of type PAU, or of type PRA with the Osadka flag set. Their
                        // order follows the returned list.
                        foreach (AetrItem ai in rXXX.GetItem(m.CAS_OD, m.CAS_DO, datadriver.Aetr.Items))
                        {
                            if (ai.Typ == AetrAnalyzer.TYP_PAU || (ai.Typ == AetrAnalyzer.TYP_PRA && ai.Osadka))
                            {
                                osadkaItem.Add(ai);
                            }
                        }

                        // Each kept item appends its MinuteLength and MinuteSuffix right after the
                        // previous one, with no separator between entries. Items of 15 and 45
                        // minutes give OsadkaPrefix, 15, MinuteSuffix, 45, MinuteSuffix, wrapped
                        // in OsadkaOpen and OsadkaClose after the existing text.
                        if (osadkaItem.Count > 0)
                        {
                            foreach (AetrItem ai in osadkaItem)
                            {
                                osadka.Append(ai.MinuteLength.ToString() + REPKON.MinuteSuffix);
                            }

                            // The current FieldText is read back with GetValue, so the break list
                            // is added after whatever text the message got above.
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, rep.GetValue(REPKON.FieldText, REPKON.PropText) + REPKON.OsadkaOpen + osadka.ToString() + REPKON.OsadkaClose);
                        }
                        else
                        {
                            // With no matching item, only the prefix is written, closed with
                            // OsadkaCloseEmpty instead of OsadkaClose.
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, rep.GetValue(REPKON.FieldText, REPKON.PropText) + REPKON.OsadkaOpen + osadka.ToString() + REPKON.OsadkaCloseEmpty);
                        }
                    }

                    // For the rest-under-9-hours messages, rests longer than three hours inside
                    // the message interval are listed as hours and minutes after the existing
                    // text.
                    if (t == typeof(n_561_msg_DobaOdpocinkuPod9Hodin) ||
                        t == typeof(n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod9Hodin))
                    {
                        StringBuilder osadka = new StringBuilder();
                        osadka.Append(REPKON.RestPrefix);

                        List<AetrItem> osadkaItem = new List<AetrItem>();

                        // zsl must hold at least one item, because zsl[0] and zsl[zsl.Count - 1]
                        // are read with no count check. An empty list throws
                        // ArgumentOutOfRangeException.
                        List<AetrItem> zsl = rXXX.GetItem(m.CAS_OD, m.CAS_DO, datadriver.Aetr.Items);

                        DateTime otod = DateTime.MinValue;

                        // If the first item starts before the message, the Time of that item
                        // object is moved to m.CAS_OD. The trimmed entry computed below then
                        // measures from the message start when that item is also the last one.
                        if (zsl[0].Time < m.CAS_OD)
                        {
                            zsl[0].Time = m.CAS_OD;
                        }

                        // otod is set only when the last item in the interval is a rest that runs
                        // past the message end. In that case that rest, if listed, is measured up
                        // to CAS_DO instead of using its full TimeLength. For example, a rest from
                        // 20:00 to 08:00 in a message ending at 03:30 prints as 7, HourSeparator,
                        // 30.
                        if (zsl[zsl.Count - 1].TimeEnd > m.CAS_DO && zsl[zsl.Count - 1].Typ == AetrAnalyzer.TYP_PAU)
                        {
                            otod = m.CAS_DO;
                        }

                        foreach (AetrItem ai in zsl)
                        {
                            // Only PAU items longer than 180 minutes are listed. A rest of exactly
                            // 180 minutes is left out and one of 181 minutes is included.
                            if (ai.Typ == AetrAnalyzer.TYP_PAU && ai.MinuteLength > 180)
                            {
                                osadkaItem.Add(ai);
                            }
                        }

                        if (osadkaItem.Count > 0)
                        {
                            foreach (AetrItem ai in osadkaItem)
                            {
                                // The trimmed entry gets no trailing Separator, while every
                                // full-length entry does, so the list ends with Separator unless
                                // the trimmed entry is listed. Minutes are not zero-padded here: 7 h 5
                                // min prints as 7, HourSeparator, 5.
                                if (ai == zsl[zsl.Count - 1] && otod != DateTime.MinValue)
                                {
                                    // Hours is the hour component of the span (0 to 23), not its
                                    // total hours. The same holds for Minutes (0 to 59).
                                    osadka.Append((otod - ai.Time).Hours.ToString() + REPKON.HourSeparator + (otod - ai.Time).Minutes.ToString());
                                }
                                else
                                {
                                    // Full-length entries use the item's own TimeLength components
                                    // and each ends with Separator. For example, a 4 h 20 min rest
                                    // prints as 4, HourSeparator, 20, Separator.
                                    osadka.Append(ai.TimeLength.Hours.ToString() + REPKON.HourSeparator + ai.TimeLength.Minutes.ToString() + REPKON.Separator);
                                }
                            }

                            // The finished list is appended to the existing text between
                            // OsadkaOpen and OsadkaClose.
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, rep.GetValue(REPKON.FieldText, REPKON.PropText) + REPKON.OsadkaOpen + osadka.ToString() + REPKON.OsadkaClose);
                        }
                        else
                        {
                            // Without any rest over 180 minutes, RestPrefix alone is written and
                            // closed with RestCloseEmpty.
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, rep.GetValue(REPKON.FieldText, REPKON.PropText) + REPKON.OsadkaOpen + osadka.ToString() + REPKON.RestCloseEmpty);
                        }
                    }

                    // For the 589 5A break messages, the text is built from runs of equal item
                    // codes and written to a new block.
                    if (t == typeof(n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin) ||
                        t == typeof(n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin))
                    {
                        // Adding BlockBreak here means the SetValue at the end of this branch
                        // fills that block, not the group, info or norm block filled above. It
                        // overwrites FieldText there rather than appending to it.
                        rep.AddBlock(REPKON.BlockBreak);
                        StringBuilder osadka = new StringBuilder();

                        List<AetrItem> zsl = rXXX.GetItem(m.CAS_OD, m.CAS_DO, datadriver.Aetr.Items);
                        DateTime otod = DateTime.MinValue;
                        string oact = string.Empty;
                        List<NormInterval> normOsadka = new List<NormInterval>();

                        // Groups consecutive items by GetTyp into NormInterval runs. The first run
                        // starts at m.CAS_OD, not at the first item's Time. Each change of code
                        // closes the current run at the changing item's Time and opens a new run
                        // there.
                        foreach (AetrItem ai in zsl)
                        {
                            if (oact != GetTyp(ai))
                            {
                                if (otod == DateTime.MinValue)
                                {
                                    otod = m.CAS_OD;
                                    oact = GetTyp(ai);
                                }
                                else
                                {
                                    normOsadka.Add(new NormInterval(otod, ai.Time, oact));
                                    otod = ai.Time;

                                    oact = GetTyp(ai);
                                }
                            }
                        }

                        // The last open run is closed at m.CAS_DO. For example, items coded PRA at
                        // 08:00 and 09:00, PAU at 10:30 and PRA at 11:00, in a message from 08:00
                        // to 12:00, give the runs 08:00–10:30 PRA, 10:30–11:00 JIZ and 11:00–12:00
                        // PRA.
                        normOsadka.Add(new NormInterval(otod, m.CAS_DO, oact));

                        // Runs coded TYP_PRA print as BreakPrefix, two-digit hours, HourSeparator,
                        // two-digit minutes and BreakSuffix. Other runs, such as the JIZ runs
                        // GetTyp gives to PAU items, print as WorkPrefix, TotalMinutes and
                        // WorkSuffix. The example above yields BreakPrefix 02:30 BreakSuffix,
                        // WorkPrefix 30 WorkSuffix, BreakPrefix 01:00 BreakSuffix.
                        foreach (NormInterval ni in normOsadka)
                        {
                            if (ni.NormKod == AetrAnalyzer.TYP_PRA)
                            {
                                osadka.Append(REPKON.BreakPrefix + (ni.CAS_DO - ni.CAS_OD).Hours.ToString("00") + REPKON.HourSeparator + (ni.CAS_DO - ni.CAS_OD).Minutes.ToString("00") + REPKON.BreakSuffix);
                            }
                            else
                            {
                                // TotalMinutes is a double, so a run with leftover seconds prints
                                // a fractional value such as 30.5.
                                osadka.Append(REPKON.WorkPrefix + (ni.CAS_DO - ni.CAS_OD).TotalMinutes.ToString() + REPKON.WorkSuffix);
                            }
                        }

                        // The whole run list replaces FieldText of the BlockBreak block in one
                        // call.
                        rep.SetValue(REPKON.FieldText, REPKON.PropText, osadka.ToString());
                    }
                }

                // Details are looked at only when DetailMessages is non-empty. It must not be
                // null, since Count is read directly. The selection goes into temps first, then
                // each selected detail gets its own block.
                if (m.DetailMessages.Count > 0)
                {
                    AetrMessages temps = new AetrMessages();
                    // For the 2017 rest and driving group messages, every detail is taken when
                    // warn is set. Without warn, Warning details are dropped.
                    if (m is n_561_2017_grp_DobyOdpocinku || m is n_561_2017_grp_DobyRizeni)
                    {
                        // Detail order in temps follows DetailMessages.
                        foreach (AetrMessage d in m.DetailMessages)
                        {
                            if (warn)
                            {
                                temps.Add(d);
                            }
                            else if (d.Type != AetrMessage.AetrMessageType.Warning)
                            {
                                temps.Add(d);
                            }
                        }
                    }
                    else
                    {
                        // Other messages show details only when detail is true, the message has a
                        // Group and nogrouperr is set. If any of these is missing, temps stays
                        // empty and no detail block is written.
                        if (detail)
                        {
                            if (m.Group != null)
                            {
                                if (nogrouperr)
                                {
                                    foreach (AetrMessage d in m.DetailMessages)
                                    {
                                        // A detail is kept only if its start and its end both
                                        // differ from the parent's and it cites the same
                                        // ZakonClanekOdstavec. A detail that shares only the start
                                        // with the parent is dropped even when its end differs.
                                        if (d.CAS_OD != m.CAS_OD &&
                                            d.CAS_DO != m.CAS_DO &&
                                            d.ZakonClanekOdstavec == m.ZakonClanekOdstavec)
                                        {
                                            temps.Add(d);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    foreach (AetrMessage d in temps)
                    {
                        // Each selected detail gets its own BlockDetail block, filled like the
                        // parent but with its own coloring rules.
                        rep.AddBlock(REPKON.BlockDetail);

                        // Warning details get grey text and a Transparent fore color on the
                        // severity field.
                        if (d.Type == AetrMessage.AetrMessageType.Warning)
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, Color.Gray);
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropForeColor, Color.Transparent);
                        }

                        // Detail times use DateFinal with tzid and rXXX.fmtDateTime, not
                        // Fmt.ToShortDateTimeString as the parent lines do.
                        rep.SetValue(REPKON.FieldTime, REPKON.PropText, REPLNG.vykazod + REPKON.Space + rXXX.DateFinal(d.CAS_OD, tzid).ToString(rXXX.fmtDateTime) + REPKON.Space + REPLNG.vykazdo + REPKON.Space + rXXX.DateFinal(d.CAS_DO, tzid).ToString(rXXX.fmtDateTime));

                        if (d.Odstavec != string.Empty)
                        {
                            rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + d.Clanek.ToString() + REPKON.Space + REPLNG.odstavec + REPKON.Space + d.Odstavec.ToString());
                        }
                        else
                        {
                            rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + d.Clanek.ToString());
                        }

                        rep.SetValue(REPKON.FieldZakon, REPKON.PropText, d.Zakon);

                        // Unlike the parent, a detail's severity text is written for any detail
                        // type, not only Error.
                        if (d.Zavaznost != AetrMessage.AetrMessageZavaznost.Zadne && d.Zavaznost != AetrMessage.AetrMessageZavaznost.Nejzavaznejsi)
                        {
                            if (d.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne)
                            {
                                rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.mail);
                            }

                            if (d.Zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne)
                            {
                                rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.paper);
                            }

                            if (d.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne)
                            {
                                rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.ecp);
                            }
                        }

                        // Same TOD rule as for the parent, read from the driver's parameters.
                        // Non-TOD details always show Text, never TextPoznamka.
                        if (d is n_561_msg_PrekrocenaDobaMeziTOD || d is n_AETR_msg_PrekrocenaDobaMeziTOD)
                        {
                            if (selectdriver.Params.GetString(ParSys.i_561_PrekrocenaDobaMeziTOD) != string.Empty)
                            {
                                rep.SetValue(REPKON.FieldText, REPKON.PropText, rXXX.GetMessage(rep, d, rXXX.FillLengthMess(d), lang));
                            }
                            else
                            {
                                rep.SetValue(REPKON.FieldText, REPKON.PropText, d.Text);
                            }
                        }
                        else
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, d.Text);
                        }

                        // A detail counts as outside the check when its end is not in
                        // (selectdriver.CAS_OD, CAS_DO]: ending exactly at CAS_OD is outside, and
                        // ending exactly at CAS_DO is inside. This tests the end, while UpdateFixs
                        // tests a fix's start.
                        if (d.CAS_DO <= selectdriver.CAS_OD || d.CAS_DO > selectdriver.CAS_DO)
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, Color.Silver);
                            // The outside note is appended to the text already set, between
                            // OutsideOpen and OutsideClose. The text turns Silver.
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, rep.GetValue(REPKON.FieldText, REPKON.PropText) + REPKON.OutsideOpen + REPLNG.MimoIntervalKontroly + REPKON.OutsideClose);

                            // Warning details keep the Transparent severity color set above
                            // instead of Silver.
                            if (d.Type != AetrMessage.AetrMessageType.Warning)
                            {
                                rep.SetValue(REPKON.FieldZavaznost, REPKON.PropForeColor, Color.Silver);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// WriteMessNew.
        /// </summary>
        /// <param name="rep">n.</param>
        /// <param name="mess">n.</param>
        /// <param name="kontrola">n.</param>
        /// <param name="casod">n.</param>
        /// <param name="casdo">n.</param>
        /// <param name="warn">n.</param>
        public static void WriteMessNew(bbReport rep, Array mess, bbKONTROLA kontrola, DateTime casod, DateTime casdo, bool warn)
        {
            // Check-level variant. Times come from ToLocalTime with rXXX.fmtDateTime, the TOD
            // parameter is read from kontrola.Params, and the outside test uses casod and casdo.
            // It adds no break or rest text and shows details only for the 2017 group messages.
            bool groupblock = false;
            bool normAdd = false;
            bool infoAdd = false;
            foreach (AetrMessage m in mess)
            {
                if (m.Type == AetrMessage.AetrMessageType.Warning)
                {
                    // Warning opens a BlockGroup block and sets groupblock, as in the driver
                    // overload.
                    rep.AddBlock(REPKON.BlockGroup);
                    groupblock = true;
                }
                else
                {
                    groupblock = false;
                }

                if (m.Type == AetrMessage.AetrMessageType.UserError)
                {
                    rep.AddBlock(REPKON.BlockInfo);
                    infoAdd = true;
                }
                else
                {
                    infoAdd = false;
                }

                // Info and UserInfo share the note layout here, each ended by a separator.
                if (m.Type == AetrMessage.AetrMessageType.UserInfo ||
                    m.Type == AetrMessage.AetrMessageType.Info)
                {
                    // Info and UserInfo both get period, note and separator blocks here. Neither
                    // sets a flag, so both skip the shared filling.
                    rep.AddBlock(REPKON.BlockPeriod);
                    rep.SetValue(REPKON.FieldTime, REPKON.PropText, REPLNG.vykazod + REPKON.Space + m.CAS_OD.ToLocalTime().ToString(rXXX.fmtDateTime) + REPKON.Space + REPLNG.vykazdo + REPKON.Space + m.CAS_DO.ToLocalTime().ToString(rXXX.fmtDateTime));
                    rep.AddBlock(REPKON.BlockNote);
                    rep.SetValue(REPKON.FieldText, REPKON.PropText, m.Text);
                    rep.AddBlock(REPKON.BlockSeparator);
                }

                if (m.Type == AetrMessage.AetrMessageType.Error)
                {
                    // Error opens a BlockNorm block. As elsewhere, only Error receives severity
                    // text below.
                    rep.AddBlock(REPKON.BlockNorm);
                    normAdd = true;
                }
                else
                {
                    normAdd = false;
                }

                if (groupblock || normAdd || infoAdd)
                {
                    // Same vykazod and vykazdo period text as the note block, in local time.
                    rep.SetValue(REPKON.FieldTime, REPKON.PropText, REPLNG.vykazod + REPKON.Space + m.CAS_OD.ToLocalTime().ToString(rXXX.fmtDateTime) + REPKON.Space + REPLNG.vykazdo + REPKON.Space + m.CAS_DO.ToLocalTime().ToString(rXXX.fmtDateTime));
                    if (m.Odstavec != string.Empty)
                    {
                        rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + m.Clanek.ToString() + REPKON.Space + REPLNG.odstavec + REPKON.Space + m.Odstavec.ToString());
                    }
                    else
                    {
                        rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + m.Clanek.ToString());
                    }

                    rep.SetValue(REPKON.FieldZakon, REPKON.PropText, m.Zakon);

                    // The severity mapping matches the driver overload. Zadne and Nejzavaznejsi
                    // leave the field untouched.
                    if (m.Type == AetrMessage.AetrMessageType.Error && m.Zavaznost != AetrMessage.AetrMessageZavaznost.Zadne && m.Zavaznost != AetrMessage.AetrMessageZavaznost.Nejzavaznejsi)
                    {
                        if (m.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne)
                        {
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.mail);
                        }

                        if (m.Zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne)
                        {
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.paper);
                        }

                        if (m.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne)
                        {
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.ecp);
                        }
                    }

                    if (m is n_561_msg_PrekrocenaDobaMeziTOD || m is n_AETR_msg_PrekrocenaDobaMeziTOD)
                    {
                        if (kontrola.Params.GetString(ParSys.i_561_PrekrocenaDobaMeziTOD) != string.Empty)
                        {
                            // This overload calls the two-argument rXXX.GetMessage, without the
                            // report or a language.
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, rXXX.GetMessage(m, rXXX.FillLengthMess(m)));
                        }
                        else
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, m.Text);
                        }
                    }
                    else
                    {
                        // Non-TOD messages prefer TextPoznamka when Poznamka is set.
                        if (m.Poznamka != null)
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, m.TextPoznamka);
                        }
                        else
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, m.Text);
                        }
                    }

                    if (m.Type == AetrMessage.AetrMessageType.Warning)
                    {
                        // Warning messages get REPKON.WarningColor as the text fore color.
                        rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, REPKON.WarningColor);
                    }
                }

                if (m.DetailMessages.Count > 0)
                {
                    AetrMessages temps = new AetrMessages();
                    // Only the 2017 group messages contribute details here. For any other message
                    // temps stays empty, so no detail block is written even when DetailMessages
                    // has entries.
                    if (m is n_561_2017_grp_DobyOdpocinku || m is n_561_2017_grp_DobyRizeni)
                    {
                        foreach (AetrMessage d in m.DetailMessages)
                        {
                            if (warn)
                            {
                                temps.Add(d);
                            }
                            else if (d.Type != AetrMessage.AetrMessageType.Warning)
                            {
                                temps.Add(d);
                            }
                        }
                    }

                    foreach (AetrMessage d in temps)
                    {
                        // One BlockDetail per selected detail, in DetailMessages order.
                        rep.AddBlock(REPKON.BlockDetail);

                        if (d.Type == AetrMessage.AetrMessageType.Warning)
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, Color.Gray);
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropForeColor, Color.Transparent);
                        }

                        if (d.Type == AetrMessage.AetrMessageType.Warning)
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, Color.Gray);
                        }

                        // Detail times, like the parent's, use local time and rXXX.fmtDateTime.
                        rep.SetValue(REPKON.FieldTime, REPKON.PropText, REPLNG.vykazod + REPKON.Space + d.CAS_OD.ToLocalTime().ToString(rXXX.fmtDateTime) + REPKON.Space + REPLNG.vykazdo + REPKON.Space + d.CAS_DO.ToLocalTime().ToString(rXXX.fmtDateTime));

                        if (d.Odstavec != string.Empty)
                        {
                            rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + d.Clanek.ToString() + REPKON.Space + REPLNG.odstavec + REPKON.Space + d.Odstavec.ToString());
                        }
                        else
                        {
                            rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + d.Clanek.ToString());
                        }

                        rep.SetValue(REPKON.FieldZakon, REPKON.PropText, d.Zakon);

                        // Detail severity is written for any detail type, as in the driver
                        // overload.
                        if (d.Zavaznost != AetrMessage.AetrMessageZavaznost.Zadne && d.Zavaznost != AetrMessage.AetrMessageZavaznost.Nejzavaznejsi)
                        {
                            if (d.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne)
                            {
                                rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.mail);
                            }

                            if (d.Zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne)
                            {
                                rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.paper);
                            }

                            if (d.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne)
                            {
                                rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.ecp);
                            }
                        }

                        if (d is n_561_msg_PrekrocenaDobaMeziTOD || d is n_AETR_msg_PrekrocenaDobaMeziTOD)
                        {
                            // The TOD parameter for details is also read from kontrola.Params.
                            if (kontrola.Params.GetString(ParSys.i_561_PrekrocenaDobaMeziTOD) != string.Empty)
                            {
                                rep.SetValue(REPKON.FieldText, REPKON.PropText, rXXX.GetMessage(d, rXXX.FillLengthMess(d)));
                            }
                            else
                            {
                                rep.SetValue(REPKON.FieldText, REPKON.PropText, d.Text);
                            }
                        }
                        else
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, d.Text);
                        }

                        // Outside test against the casod and casdo arguments with the same rule:
                        // an end at or before casod, or after casdo, is outside.
                        if (d.CAS_DO <= casod || d.CAS_DO > casdo)
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, Color.Silver);
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, rep.GetValue(REPKON.FieldText, REPKON.PropText) + REPKON.OutsideOpen + REPLNG.MimoIntervalKontroly + REPKON.OutsideClose);
                            if (d.Type != AetrMessage.AetrMessageType.Warning)
                            {
                                // Non-warning details also get a Silver severity. Warning details
                                // keep Transparent.
                                rep.SetValue(REPKON.FieldZavaznost, REPKON.PropForeColor, Color.Silver);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// WriteMessNew.
        /// </summary>
        /// <param name="rep">n.</param>
        /// <param name="mess">n.</param>
        /// <param name="comment">n.</param>
        /// <param name="casod">n.</param>
        /// <param name="casdo">n.</param>
        /// <param name="warn">n.</param>
        /// <param name="nogrouperr">n.</param>
        /// <param name="detail">n.</param>
        public static void WriteMessNew(bbReport rep, Array mess, string comment, DateTime casod, DateTime casdo, bool warn, bool nogrouperr, bool detail)
        {
            // Like the check overload, but without special TOD text. After every non-warning
            // message, a comment block is added when comment equals string.Empty. Detail
            // filtering follows the driver overload, including the detail and nogrouperr rules.
            bool groupblock = false;
            // The flags are reset per message exactly as in the other overloads.
            bool normAdd = false;
            bool infoAdd = false;

            foreach (AetrMessage m in mess)
            {
                if (m.Type == AetrMessage.AetrMessageType.Warning)
                {
                    // Warning opens BlockGroup. It is the one type that never gets a comment block
                    // at the end.
                    rep.AddBlock(REPKON.BlockGroup);
                    groupblock = true;
                }
                else
                {
                    groupblock = false;
                }

                if (m.Type == AetrMessage.AetrMessageType.UserError)
                {
                    rep.AddBlock(REPKON.BlockInfo);
                    infoAdd = true;
                }
                else
                {
                    infoAdd = false;
                }

                if (m.Type == AetrMessage.AetrMessageType.UserInfo ||
                    m.Type == AetrMessage.AetrMessageType.Info)
                {
                    // Here the separator comes before the period and note blocks, not after them
                    // as in the other overloads, so each Info or UserInfo entry is preceded by a
                    // separator.
                    rep.AddBlock(REPKON.BlockSeparator);
                    rep.AddBlock(REPKON.BlockPeriod);
                    rep.SetValue(REPKON.FieldTime, REPKON.PropText, REPLNG.vykazod + REPKON.Space + m.CAS_OD.ToLocalTime().ToString(rXXX.fmtDateTime) + REPKON.Space + REPLNG.vykazdo + REPKON.Space + m.CAS_DO.ToLocalTime().ToString(rXXX.fmtDateTime));
                    rep.AddBlock(REPKON.BlockNote);
                    rep.SetValue(REPKON.FieldText, REPKON.PropText, m.Text);
                }

                if (m.Type == AetrMessage.AetrMessageType.Error)
                {
                    // Error opens BlockNorm for the shared filling.
                    rep.AddBlock(REPKON.BlockNorm);
                    normAdd = true;
                }
                else
                {
                    normAdd = false;
                }

                if (groupblock || normAdd || infoAdd)
                {
                    // Period line in local time with rXXX.fmtDateTime.
                    rep.SetValue(REPKON.FieldTime, REPKON.PropText, REPLNG.vykazod + REPKON.Space + m.CAS_OD.ToLocalTime().ToString(rXXX.fmtDateTime) + REPKON.Space + REPLNG.vykazdo + REPKON.Space + m.CAS_DO.ToLocalTime().ToString(rXXX.fmtDateTime));
                    if (m.Odstavec != string.Empty)
                    {
                        rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + m.Clanek.ToString() + REPKON.Space + REPLNG.odstavec + REPKON.Space + m.Odstavec.ToString());
                    }
                    else
                    {
                        rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + m.Clanek.ToString());
                    }

                    rep.SetValue(REPKON.FieldZakon, REPKON.PropText, m.Zakon);

                    // The severity mapping matches the other overloads and applies only to Error
                    // messages.
                    if (m.Type == AetrMessage.AetrMessageType.Error && m.Zavaznost != AetrMessage.AetrMessageZavaznost.Zadne && m.Zavaznost != AetrMessage.AetrMessageZavaznost.Nejzavaznejsi)
                    {
                        if (m.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne)
                        {
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.mail);
                        }

                        if (m.Zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne)
                        {
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.paper);
                        }

                        if (m.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne)
                        {
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.ecp);
                        }
                    }

                    // Text is TextPoznamka when Poznamka is set, otherwise Text. No message gets
                    // GetMessage text in this overload.
                    if (m.Poznamka != null)
                    {
                        rep.SetValue(REPKON.FieldText, REPKON.PropText, m.TextPoznamka);
                    }
                    else
                    {
                        rep.SetValue(REPKON.FieldText, REPKON.PropText, m.Text);
                    }

                    if (m.Type == AetrMessage.AetrMessageType.Warning)
                    {
                        // Warning messages get REPKON.WarningColor as the text fore color.
                        rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, REPKON.WarningColor);
                    }
                }

                if (m.DetailMessages.Count > 0)
                {
                    AetrMessages temps = new AetrMessages();
                    // Detail selection follows the driver overload: 2017 groups are filtered by
                    // warn, and other messages only with detail, a Group and nogrouperr.
                    if (m is n_561_2017_grp_DobyOdpocinku || m is n_561_2017_grp_DobyRizeni)
                    {
                        foreach (AetrMessage d in m.DetailMessages)
                        {
                            if (warn)
                            {
                                temps.Add(d);
                            }
                            else if (d.Type != AetrMessage.AetrMessageType.Warning)
                            {
                                temps.Add(d);
                            }
                        }
                    }
                    else
                    {
                        if (detail)
                        {
                            if (m.Group != null)
                            {
                                if (nogrouperr)
                                {
                                    foreach (AetrMessage d in m.DetailMessages)
                                    {
                                        // Start and end must both differ from the parent's, and
                                        // the ZakonClanekOdstavec reference must match.
                                        if (d.CAS_OD != m.CAS_OD &&
                                            d.CAS_DO != m.CAS_DO &&
                                            d.ZakonClanekOdstavec == m.ZakonClanekOdstavec)
                                        {
                                            temps.Add(d);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    foreach (AetrMessage d in temps)
                    {
                        // One BlockDetail per selected detail.
                        rep.AddBlock(REPKON.BlockDetail);

                        if (d.Type == AetrMessage.AetrMessageType.Warning)
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, Color.Gray);
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropForeColor, Color.Transparent);
                        }

                        if (d.Type == AetrMessage.AetrMessageType.Warning)
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, Color.Gray);
                        }

                        // Detail period in local time with rXXX.fmtDateTime.
                        rep.SetValue(REPKON.FieldTime, REPKON.PropText, REPLNG.vykazod + REPKON.Space + d.CAS_OD.ToLocalTime().ToString(rXXX.fmtDateTime) + REPKON.Space + REPLNG.vykazdo + REPKON.Space + d.CAS_DO.ToLocalTime().ToString(rXXX.fmtDateTime));

                        if (d.Odstavec != string.Empty)
                        {
                            rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + d.Clanek.ToString() + REPKON.Space + REPLNG.odstavec + REPKON.Space + d.Odstavec.ToString());
                        }
                        else
                        {
                            rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + d.Clanek.ToString());
                        }

                        rep.SetValue(REPKON.FieldZakon, REPKON.PropText, d.Zakon);
                        // Detail text is always d.Text and is written before the severity. There
                        // is no TOD or Poznamka handling for details here.
                        rep.SetValue(REPKON.FieldText, REPKON.PropText, d.Text);

                        if (d.Zavaznost != AetrMessage.AetrMessageZavaznost.Zadne && d.Zavaznost != AetrMessage.AetrMessageZavaznost.Nejzavaznejsi)
                        {
                            if (d.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne)
                            {
                                rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.mail);
                            }

                            if (d.Zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne)
                            {
                                rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.paper);
                            }

                            if (d.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne)
                            {
                                rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.ecp);
                            }
                        }

                        // Outside test against casod and casdo. An end equal to casdo still counts
                        // as inside.
                        if (d.CAS_DO <= casod || d.CAS_DO > casdo)
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, Color.Silver);
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, rep.GetValue(REPKON.FieldText, REPKON.PropText) + REPKON.OutsideOpen + REPLNG.MimoIntervalKontroly + REPKON.OutsideClose);

                            if (d.Type != AetrMessage.AetrMessageType.Warning)
                            {
                                rep.SetValue(REPKON.FieldZavaznost, REPKON.PropForeColor, Color.Silver);
                            }
                        }
                    }
                }

                // The comment block comes after the message's details and is added for Info and
                // UserInfo as well. It is never added after a Warning.
                if (m.Type != AetrMessage.AetrMessageType.Warning)
                {
                    // The test is against string.Empty, so a null comment adds no block.
                    if (comment == string.Empty)
                    {
                        rep.AddBlock(REPKON.BlockComment);
                    }
                }
            }
        }

        /// <summary>
        /// WriteMessHun.
        /// </summary>
        /// <param name="rep">n.</param>
        /// <param name="mess">n.</param>
        /// <param name="selectdriver">n.</param>
        /// <param name="warn">n.</param>
        public static void WriteMessHun(bbReport rep, Array mess, bbKONTROLARIDICI selectdriver, bool warn)
        {
            // Writes messages with times in local short date and time. Start and end are joined by
            // HunDash, or HunDashNote for Info and UserInfo, and ended by HunSuffix. Details come
            // only from the 2017 group messages and are greyed against the driver's check period.
            bool groupblock = false;
            // The flags are reset per message as in WriteMessNew.
            bool normAdd = false;
            bool infoAdd = false;
            foreach (AetrMessage m in mess)
            {
                if (m.Type == AetrMessage.AetrMessageType.Warning)
                {
                    rep.AddBlock(REPKON.BlockGroup);
                    groupblock = true;
                }
                else
                {
                    groupblock = false;
                }

                if (m.Type == AetrMessage.AetrMessageType.UserError)
                {
                    rep.AddBlock(REPKON.BlockInfo);
                    infoAdd = true;
                }
                else
                {
                    infoAdd = false;
                }

                if (m.Type == AetrMessage.AetrMessageType.UserInfo ||
                    m.Type == AetrMessage.AetrMessageType.Info)
                {
                    rep.AddBlock(REPKON.BlockPeriod);
                    // The Info/UserInfo period joins start and end with HunDashNote and ends with
                    // HunSuffix. Date and time each come from ToLocalTime and are joined by Space.
                    rep.SetValue(REPKON.FieldTime, REPKON.PropText, m.CAS_OD.ToLocalTime().ToShortDateString() + REPKON.Space + m.CAS_OD.ToLocalTime().ToShortTimeString() + REPKON.HunDashNote + m.CAS_DO.ToLocalTime().ToShortDateString() + REPKON.Space + m.CAS_DO.ToLocalTime().ToShortTimeString() + REPKON.HunSuffix);
                    rep.AddBlock(REPKON.BlockNote);
                    rep.SetValue(REPKON.FieldText, REPKON.PropText, m.Text);
                    rep.AddBlock(REPKON.BlockSeparator);
                }

                if (m.Type == AetrMessage.AetrMessageType.Error)
                {
                    // Error opens BlockNorm for the shared filling.
                    rep.AddBlock(REPKON.BlockNorm);
                    normAdd = true;
                }
                else
                {
                    normAdd = false;
                }

                if (groupblock || normAdd || infoAdd)
                {
                    // Warning, UserError and Error lines use HunDash between start and end, with
                    // the same local date and time parts.
                    rep.SetValue(REPKON.FieldTime, REPKON.PropText, m.CAS_OD.ToLocalTime().ToShortDateString() + REPKON.Space + m.CAS_OD.ToLocalTime().ToShortTimeString() + REPKON.HunDash + m.CAS_DO.ToLocalTime().ToShortDateString() + REPKON.Space + m.CAS_DO.ToLocalTime().ToShortTimeString() + REPKON.HunSuffix);
                    if (m.Odstavec != string.Empty)
                    {
                        rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + m.Clanek.ToString() + REPKON.Space + REPLNG.odstavec + REPKON.Space + m.Odstavec.ToString());
                    }
                    else
                    {
                        rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + m.Clanek.ToString());
                    }

                    rep.SetValue(REPKON.FieldZakon, REPKON.PropText, m.Zakon);

                    // The severity mapping matches WriteMessNew and applies only to Error
                    // messages.
                    if (m.Type == AetrMessage.AetrMessageType.Error && m.Zavaznost != AetrMessage.AetrMessageZavaznost.Zadne
                        && m.Zavaznost != AetrMessage.AetrMessageZavaznost.Nejzavaznejsi)
                    {
                        if (m.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne)
                        {
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.mail);
                        }

                        if (m.Zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne)
                        {
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.paper);
                        }

                        if (m.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne)
                        {
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropText, REPLNG.ecp);
                        }
                    }

                    // TOD text uses the two-argument GetMessage and the driver's parameter. All
                    // other messages show Text, as this method has no Poznamka branch.
                    if (m is n_561_msg_PrekrocenaDobaMeziTOD || m is n_AETR_msg_PrekrocenaDobaMeziTOD)
                    {
                        if (selectdriver.Params.GetString(ParSys.i_561_PrekrocenaDobaMeziTOD) != string.Empty)
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, rXXX.GetMessage(m, rXXX.FillLengthMess(m)));
                        }
                        else
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, m.Text);
                        }
                    }
                    else
                    {
                        rep.SetValue(REPKON.FieldText, REPKON.PropText, m.Text);
                    }

                    if (m.Type == AetrMessage.AetrMessageType.Warning)
                    {
                        // Warning messages get REPKON.WarningColor as the text fore color.
                        rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, REPKON.WarningColor);
                    }
                }

                // DetailMessages is checked for null rather than for Count, so an empty list just
                // builds an empty temps. Only the 2017 group messages add entries.
                if (m.DetailMessages != null)
                {
                    AetrMessages temps = new AetrMessages();
                    if (m is n_561_2017_grp_DobyOdpocinku || m is n_561_2017_grp_DobyRizeni)
                    {
                        foreach (AetrMessage d in m.DetailMessages)
                        {
                            if (warn)
                            {
                                temps.Add(d);
                            }
                            else if (d.Type != AetrMessage.AetrMessageType.Warning)
                            {
                                temps.Add(d);
                            }
                        }
                    }

                    foreach (AetrMessage d in temps)
                    {
                        // One BlockDetail per selected detail, in DetailMessages order.
                        rep.AddBlock(REPKON.BlockDetail);

                        if (d.Type == AetrMessage.AetrMessageType.Warning)
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, Color.Gray);
                            rep.SetValue(REPKON.FieldZavaznost, REPKON.PropForeColor, Color.Transparent);
                        }

                        // Detail time uses the same HunDash form as the parent lines.
                        rep.SetValue(REPKON.FieldTime, REPKON.PropText, d.CAS_OD.ToLocalTime().ToShortDateString() + REPKON.Space + d.CAS_OD.ToLocalTime().ToShortTimeString() + REPKON.HunDash + d.CAS_DO.ToLocalTime().ToShortDateString() + REPKON.Space + d.CAS_DO.ToLocalTime().ToShortTimeString() + REPKON.HunSuffix);

                        if (d.Odstavec != string.Empty)
                        {
                            rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + d.Clanek.ToString() + REPKON.Space + REPLNG.odstavec + REPKON.Space + d.Odstavec.ToString());
                        }
                        else
                        {
                            rep.SetValue(REPKON.FieldClanek, REPKON.PropText, REPLNG.clanek + REPKON.Space + d.Clanek.ToString());
                        }

                        // Article and law are filled the same way as for the parent message.
                        rep.SetValue(REPKON.FieldZakon, REPKON.PropText, d.Zakon);

                        // Detail text follows the same TOD rule as the parent, read from the
                        // driver's parameters.
                        if (d is n_561_msg_PrekrocenaDobaMeziTOD || d is n_AETR_msg_PrekrocenaDobaMeziTOD)
                        {
                            if (selectdriver.Params.GetString(ParSys.i_561_PrekrocenaDobaMeziTOD) != string.Empty)
                            {
                                rep.SetValue(REPKON.FieldText, REPKON.PropText, rXXX.GetMessage(d, rXXX.FillLengthMess(d)));
                            }
                            else
                            {
                                rep.SetValue(REPKON.FieldText, REPKON.PropText, d.Text);
                            }
                        }
                        else
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, d.Text);
                        }

                        // Outside test against the driver's period, as in the driver overload of
                        // WriteMessNew: an end at or before CAS_OD, or after CAS_DO, is outside.
                        if (d.CAS_DO <= selectdriver.CAS_OD || d.CAS_DO > selectdriver.CAS_DO)
                        {
                            rep.SetValue(REPKON.FieldText, REPKON.PropForeColor, Color.Silver);
                            rep.SetValue(REPKON.FieldText, REPKON.PropText, rep.GetValue(REPKON.FieldText, REPKON.PropText) + REPKON.OutsideOpen + REPLNG.MimoIntervalKontroly + REPKON.OutsideClose);

                            // Warning details keep the Transparent severity color. Others turn
                            // Silver.
                            if (d.Type != AetrMessage.AetrMessageType.Warning)
                            {
                                rep.SetValue(REPKON.FieldZavaznost, REPKON.PropForeColor, Color.Silver);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// GetTyp.
        /// </summary>
        /// <param name="x">n.</param>
        /// <returns>n.</returns>
        private static string GetTyp(AetrItem x)
        {
            // Maps an item to a run code for the break grouping: PAU items become AetrItem.JIZ and
            // every other type becomes AetrAnalyzer.TYP_PRA. Two neighbouring non-PAU items of
            // different types therefore fall into the same run.
            if (x.Typ == AetrAnalyzer.TYP_PAU)
            {
                return AetrItem.JIZ;
            }

            return AetrAnalyzer.TYP_PRA;
        }
    }
}
