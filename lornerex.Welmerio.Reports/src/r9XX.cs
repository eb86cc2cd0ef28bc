/*
 * Fills the named fields of a bbReport form from a check record (bbKONTROLA), its driver record
 * (bbKONTROLARIDICI), vehicle records and a set of rule-violation messages (AetrMessages). The
 * header, party and vehicle helpers copy values into fields, and under the cs_CZ language they
 * paint blank mandatory inputs pink. The violation part starts with the messages overload of
 * SetValue, which resets the shared slot counter max and lists each rule type in a fixed order.
 * Found entries go into at most ten numbered errName/errMess pairs on the pageErrors page, and any
 * overflow text is appended to restMess. SetZL or SetZL165 then ticks the checkbox fields whose
 * codes appear among the messages, continuing the same slot numbering. Fields without a finding
 * are filled from the driver's Params instead.
 */
using System;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Core;
using System.Text;
using lornerex.Welmerio.AetrIII.Normy;
using System.Drawing;
using lornerex.Welmerio.Objects;
using lornerex.App;
using lornerex.Core;
namespace lornerex.Welmerio.Reports {
    partial class r9XX : bbReport {
        /// <summary>
        /// Fills the four employer fields on the report. It uses the employer record when one is
        /// given, otherwise the user record, and otherwise it deactivates those fields. The
        /// employer record takes priority, so a non-null FirmaZamestnavatele means UserForFrms is
        /// ignored.
        /// </summary>
        public static void SetValueZam(bbReport report, bbSTREDISKO FirmaZamestnavatele, bbKONTROLAUZIVATEL UserForFrms)
        {
            // In this branch the four fields receive the record's NAZEV, ULICE, MESTO and TELEFON
            // as they are, with no check for empty values.
            if (FirmaZamestnavatele != null)
            {
                report.SetValue(Names.frmCompanyNameTo(), D.TXT, FirmaZamestnavatele.NAZEV);
                report.SetValue(Names.frmAdressTo(), D.TXT, FirmaZamestnavatele.ULICE);
                report.SetValue(Names.frmTownTo(), D.TXT, FirmaZamestnavatele.MESTO);
                report.SetValue(Names.frmPhoneTo(), D.TXT, FirmaZamestnavatele.TELEFON);
            }
            else if (UserForFrms != null)
            {
                // The same four field names, in the same order as in the branch above, are handed
                // to SetValueActive together with the user record.
                SetValueActive(report, UserForFrms, new string[] { Names.frmCompanyNameTo(), Names.frmAdressTo(),
                      Names.frmTownTo(), Names.frmPhoneTo() });
            }
            else
            {
                // Neither source exists, so the fields are passed to SetValueDeActive rather than
                // being set to empty text.
                SetValueDeActive(report, new string[] { Names.frmCompanyNameTo(), Names.frmAdressTo(),
                      Names.frmTownTo(), Names.frmPhoneTo() });
            }
        }
        /// <summary>
        /// Writes the header of the form: check reference data, the user block, place and time of
        /// the check, the road-type markers, the driver's order period and several driver-parameter
        /// fields. Neither k nor r is checked for null, so both must be supplied.
        /// </summary>
        public static void SetFormInfo(bbReport report, bbDBAppInfo info, bbKONTROLA k, bbKONTROLARIDICI r, bbKONTROLAUZIVATEL user)
        {
            // CJ and STAT are copied unchanged. UserSet then fills the user part from the same
            // user record.
            report.SetValue(Names.frmCJ(), D.TXT, k.CJ);
            report.SetValue(Names.frmStat(), D.TXT, k.STAT);
            UserSet(report, user);
            report.SetValue(Names.frmKontMisto(), D.TXT, k.MISTO_KONTROLY);
            // CAS is converted to local time before formatting, and the date and the time are
            // written to separate fields in the short patterns of the current culture.
            report.SetValue(Names.frmDate(), D.TXT, k.CAS.ToLocalTime().ToShortDateString());
            report.SetValue(Names.frmTime(), D.TXT, k.CAS.ToLocalTime().ToShortTimeString());
            // The three road-type fields behave as checkmarks. A field whose type matches receives
            // Names.section() and the others are cleared. For example, T.Komunikace marks only
            // frmKomunikace. A TYP_SILNICE value outside these four cases leaves all three fields
            // blank.
            if (k.TYP_SILNICE == KONTROLA.T.Silnice)
                report.SetValue(Names.frmSilnice(), D.TXT, Names.section());
            else
                report.SetValue(Names.frmSilnice(), D.TXT, string.Empty);
            if (k.TYP_SILNICE == KONTROLA.T.Komunikace)
                report.SetValue(Names.frmKomunikace(), D.TXT, Names.section());
            else
                report.SetValue(Names.frmKomunikace(), D.TXT, string.Empty);
            // Historie and Firma share the single frmHist marker, so the printed form cannot tell
            // these two apart.
            if (k.TYP_SILNICE == KONTROLA.T.Historie || k.TYP_SILNICE == KONTROLA.T.Firma)
                report.SetValue(Names.frmHist(), D.TXT, Names.section());
            else
                report.SetValue(Names.frmHist(), D.TXT, string.Empty);
            // These names go through the driver-parameter overload defined below. Each one shows
            // either Names.section() on a dark-orange background when its acc-prefixed parameter
            // is set, or the stored parameter text on yellow.
            SetValue(report, r, new string[] { Names.frmPrikaz(), Names.frmPrikazNum(), Names.frmRizeniOd() });
            // The three names are resolved against the check record k rather than the driver
            // record, using the same list-of-names calling pattern.
            SetValue(report, k, new string[] { Names.frmStarajici(), Names.frmStarajiciNum(), Names.frmKopie() });
            // The order period CAS_OD to CAS_DO is printed as separate date and time fields for
            // each end, converted to local time like the check time above.
            report.SetValue(Names.frmCasPrikazuOd(), D.TXT, r.CAS_OD.ToLocalTime().ToShortDateString());
            report.SetValue(Names.frmTimePrikazuOd(), D.TXT, r.CAS_OD.ToLocalTime().ToShortTimeString());
            report.SetValue(Names.frmCasPrikazuDo(), D.TXT, r.CAS_DO.ToLocalTime().ToShortDateString());
            report.SetValue(Names.frmTimePrikazuDo(), D.TXT, r.CAS_DO.ToLocalTime().ToShortTimeString());
            // ZKONTROL_DNU is printed through ToString with no formatting or unit.
            report.SetValue(Names.frmPocetDnu(), D.TXT, r.ZKONTROL_DNU.ToString());
            SetValue(report, r, Names.frmCisloDopravce());
            // DateTime.MinValue serves as the "no tachograph repair date" value. Only a real date
            // fills the time and number fields, and otherwise both are written as empty.
            if (r.Params.GetDateTime(Names.frmDatumTachoOpravy()) != DateTime.MinValue)
            {
                rXXX.SetValueTimeShort(report, r, Names.frmDatumTachoOpravy(), Names.frmTimeTachoOpravy());
                rXXX.SetValueDateShort(report, r, Names.frmDatumTachoOpravy(), Names.frmCisloTachoOpravy());
            }
            else
            {
                SetValueEmpty(report, new string[] { Names.frmTimeTachoOpravy(), Names.frmCisloTachoOpravy() });
            }
            // The remaining driver-parameter fields are filled in one call, using the same
            // acc/section versus plain-text rule as the call above.
            SetValue(report, r, new string[] { Names.frmSpecifikace(), Names.frmDoplnujici(), Names.frmZjednoduseny(),
               Names.frmAdresaD1010(), Names.frmAdresaDIRP1010()});

        }
        /// <summary>
        /// Fills the vehicle block, with p feeding the primary fields and n feeding the trailer
        /// fields. Either may be null, and a null side gets empty or deactivated fields instead of
        /// values.
        /// </summary>
        public static void SetValue(bbReport report, bbKONTROLAVOZIDLA p, bbKONTROLAVOZIDLA n)
        {
            // The DRUH, HMOTNOST and STATEVID values go through SetValueTable, while SPZ is
            // written as plain text.
            if (p != null)
            {
                report.SetValue(Names.frmSPZ(), D.TXT, p.SPZ);
                SetValueTable(report, Names.frmTrvalyDruhPrimar(), p.DRUH);
                SetValueTable(report, Names.frmTrvalyHMOTNOST(), p.HMOTNOST);
                SetValueTable(report, Names.frmStatPrimar(), p.STATEVID);
                // Pink highlighting is applied only when the current language code equals
                // bm.cs_CZ(). Other languages get the same values without any colour marking.
                if (bbApp.Lng.LOC_CODE_CURRENT == bm.cs_CZ())
                {
                    // Trim() is used here, so a value made only of spaces also counts as blank and
                    // turns the field pink.
                    if (p.DRUH.Trim() == string.Empty)
                        xxx.Reports.ReportItem.SetFillColor(report, Names.frmTrvalyDruhPrimar(), System.Drawing.Color.Pink);
                    if (p.STATEVID.Trim() == string.Empty)
                        xxx.Reports.ReportItem.SetFillColor(report, Names.frmStatPrimar(), System.Drawing.Color.Pink);
                }
                // TACHOGRAF chooses which of the two tachograph checkmarks gets Names.section().
                // Bez_TP clears both, Zkraceny marks frmTrvalyZKRTPPrimar, and any other value
                // marks frmTrvalyZKRTPBezPrimar.
                if (p.TACHOGRAF == VOZIDLO.TTP.Bez_TP)//bez tp
                {
                    SetValueTable(report, Names.frmTrvalyZKRTPPrimar(), string.Empty);
                    SetValueTable(report, Names.frmTrvalyZKRTPBezPrimar(), string.Empty);
                }
                else if (p.TACHOGRAF == VOZIDLO.TTP.Zkraceny)//zkracena
                {
                    SetValueTable(report, Names.frmTrvalyZKRTPPrimar(), Names.section());
                    SetValueTable(report, Names.frmTrvalyZKRTPBezPrimar(), string.Empty);
                }
                else//bez zkraceneho
                {
                    SetValueTable(report, Names.frmTrvalyZKRTPPrimar(), string.Empty);
                    SetValueTable(report, Names.frmTrvalyZKRTPBezPrimar(), Names.section());
                }
                // The mileage field is filled from the record by SetValueDoubleKmActive instead of
                // being set directly here.
                SetValueDoubleKmActive(report, p, Names.frmKm());
            }
            else
            {
                // With no primary vehicle, the plate is emptied and the kind, weight, state,
                // tachograph and km fields are deactivated.
                SetValueEmpty(report, Names.frmSPZ());
                SetValueDeActive(report, new string[] { Names.frmTrvalyDruhPrimar(), Names.frmTrvalyHMOTNOST(), Names.frmStatPrimar() });
                SetValueDeActive(report, new string[] { Names.frmTrvalyZKRTPBezPrimar(), Names.frmTrvalyZKRTPPrimar() });
                SetValueDeActive(report, Names.frmKm());
                // In the Czech locale the kind and state fields are still painted pink, which
                // signals that required vehicle data is missing.
                if (bbApp.Lng.LOC_CODE_CURRENT == bm.cs_CZ())
                    xxx.Reports.ReportItem.SetFillColor(report, new string[] { Names.frmTrvalyDruhPrimar(), Names.frmStatPrimar() }, System.Drawing.Color.Pink);
            }
            // The trailer side is filled the same way but has no tachograph, km or pink-highlight
            // handling.
            if (n != null)
            {
                report.SetValue(Names.frmSPZNaves(), D.TXT, n.SPZ);
                SetValueTable(report, Names.frmTrvalyDruhSec(), n.DRUH);
                SetValueTable(report, Names.frmTrvalyHMOTNOSTNaves(), n.HMOTNOST);
                SetValueTable(report, Names.frmStatSecundar(), n.STATEVID);
            }
            else
            {
                // A missing trailer clears the trailer plate and deactivates its three table
                // fields.
                SetValueEmpty(report, Names.frmSPZNaves());
                SetValueDeActive(report, new string[] { Names.frmTrvalyDruhSec(), Names.frmTrvalyHMOTNOSTNaves(), Names.frmStatSecundar() });
            }
        }
        /// <summary>
        /// Copies the company address and contact fields from the check record. Under cs_CZ it
        /// paints pink each mandatory field that has no value. kontr must not be null.
        /// </summary>
        public static void SetValue(bbReport report, bbKONTROLA kontr)
        {
            report.SetValue(Names.frmNazev(), D.TXT, kontr.FRM_NAZEV);
            report.SetValue(Names.frmStatU(), D.TXT, kontr.FRM_STAT);
            report.SetValue(Names.frmMestoU(), D.TXT, kontr.FRM_MESTO);
            report.SetValue(Names.frmPSCU(), D.TXT, kontr.FRM_PSC);
            report.SetValue(Names.frmUliceU(), D.TXT, kontr.FRM_ULICE);
            report.SetValue(Names.frmStatStr(), D.TXT, kontr.FRM_STAT_STR);
            report.SetValue(Names.frmKontaktU(), D.TXT, kontr.FRM_KONTAKT);
            // The FRM_ICO_NOGUID value fills frmUID and is also the value tested for the pink UID
            // marking below.
            report.SetValue(Names.frmUID(), D.TXT, kontr.FRM_ICO_NOGUID);
            if (bbApp.Lng.LOC_CODE_CURRENT == bm.cs_CZ())//pouze cesky jazyk
            {
                // ICO, MESTO and ULICE are compared with string.Empty only, so a null in these
                // properties does not trigger pink. STAT and STAT_STR are tested for null instead,
                // so an empty string there does not trigger it either.
                if (kontr.FRM_ICO_NOGUID == string.Empty)
                    xxx.Reports.ReportItem.SetFillColor(report, Names.frmUID(), System.Drawing.Color.Pink);
                if (kontr.FRM_STAT == null)
                    xxx.Reports.ReportItem.SetFillColor(report, Names.frmStatU(), System.Drawing.Color.Pink);
                if (kontr.FRM_MESTO == string.Empty)
                    xxx.Reports.ReportItem.SetFillColor(report, Names.frmMestoU(), System.Drawing.Color.Pink);
                if (kontr.FRM_ULICE == string.Empty)
                    xxx.Reports.ReportItem.SetFillColor(report, Names.frmUliceU(), System.Drawing.Color.Pink);
                if (kontr.FRM_STAT_STR == null)
                    xxx.Reports.ReportItem.SetFillColor(report, Names.frmStatStr(), System.Drawing.Color.Pink);
            }
        }
        /// <summary>
        /// Fills the driver block from p. Under cs_CZ it paints pink the card number, birth date,
        /// state, town, street and state-code fields when they have no value. A null p empties the
        /// name and deactivates the rest of the block.
        /// </summary>
        public static void SetValue(bbReport report, bbKONTROLARIDICI p)
        {
            if (p != null)
            {
                // The name is written as plain text, while the other driver values go through
                // SetValueTable.
                report.SetValue(Names.frmRidicJmeno(), D.TXT, p.STR_RIDIC);
                SetValueTable(report, Names.frmDatumNarozeni(), p.DATNAROZ);
                SetValueTable(report, Names.frmRidicCisloKarty(), p.CISLOKARTY);
                SetValueTable(report, Names.frmRidicmStat(), p.STAT);
                SetValueTable(report, Names.frmMesto(), p.MESTO);
                SetValueTable(report, Names.frmPSC(), p.PSC);
                SetValueTable(report, Names.frmUlice(), p.ULICE);
                SetValueTable(report, Names.frmRidicKod(), p.STR_STAT);
                SetValueTable(report, Names.frmRidicTelefon(), p.TELEFON);
                // PSC and TELEFON are filled but never highlighted, so only six of the nine fields
                // are checked.
                if (bbApp.Lng.LOC_CODE_CURRENT == bm.cs_CZ())
                {
                    if (p.CISLOKARTY == string.Empty)
                        xxx.Reports.ReportItem.SetFillColor(report, Names.frmRidicCisloKarty(), System.Drawing.Color.Pink);
                    // DateTime.MinValue stands for an unknown birth date here.
                    if (p.DATNAROZ == DateTime.MinValue)
                        xxx.Reports.ReportItem.SetFillColor(report, Names.frmDatumNarozeni(), System.Drawing.Color.Pink);
                    if (p.STAT == string.Empty)
                        xxx.Reports.ReportItem.SetFillColor(report, Names.frmRidicmStat(), System.Drawing.Color.Pink);
                    if (p.MESTO == string.Empty)
                        xxx.Reports.ReportItem.SetFillColor(report, Names.frmMesto(), System.Drawing.Color.Pink);
                    if (p.ULICE == string.Empty)
                        xxx.Reports.ReportItem.SetFillColor(report, Names.frmUlice(), System.Drawing.Color.Pink);
                    if (p.STR_STAT == string.Empty)
                        xxx.Reports.ReportItem.SetFillColor(report, Names.frmRidicKod(), System.Drawing.Color.Pink);
                }
            }
            else
            {
                SetValueEmpty(report, Names.frmRidicJmeno());
                // The deactivation list also contains frmRidicVydal, a field that the non-null
                // branch above does not fill.
                SetValueDeActive(report, new string[] { Names.frmDatumNarozeni(), Names.frmRidicCisloKarty(), Names.frmRidicVydal(), Names.frmRidicmStat(),
                                            Names.frmMesto(), Names.frmPSC(), Names.frmUlice(), Names.frmRidicKod(), Names.frmRidicTelefon()});
            }
        }
        /// <summary>
        /// Marks the transport-kind checkboxes from the check record and then fills five
        /// driver-parameter fields. The flags are treated as two pairs: domestic/international and
        /// goods/persons.
        /// </summary>
        public static void SetValue(bbReport report, bbKONTROLA k, bbKONTROLARIDICI p)
        {
            // Each flag puts Names.section() into its field when true and clears the field when
            // false, so fields left over from an earlier fill are overwritten.
            if (k.FIR_VNITROSTATNI_BOOL)
                report.SetValue(Names.BoolCurrent(), D.TXT, Names.section());
            else
                report.SetValue(Names.BoolCurrent(), D.TXT, string.Empty);

            if (k.FIR_MEZINARODNI_BOOL)
                report.SetValue(Names.BoolSecondary(), D.TXT, Names.section());
            else
                report.SetValue(Names.BoolSecondary(), D.TXT, string.Empty);

            if (bbApp.Lng.LOC_CODE_CURRENT == bm.cs_CZ())//pouze cesky jazyk
            {
                // In the Czech locale a pair with neither flag set paints that pair's group label
                // pink. For example, both FIR_ZBOZI_BOOL and FIR_OSOBY_BOOL false marks
                // ObchTypObchopravy.
                if (k.FIR_VNITROSTATNI_BOOL == false && k.FIR_MEZINARODNI_BOOL == false)
                    xxx.Reports.ReportItem.SetFillColor(report, Names.ObchTypePreprava(), System.Drawing.Color.Pink);
                if (k.FIR_ZBOZI_BOOL == false && k.FIR_OSOBY_BOOL == false)
                    xxx.Reports.ReportItem.SetFillColor(report, Names.ObchTypObchopravy(), System.Drawing.Color.Pink);
            }
            if (k.FIR_ZBOZI_BOOL)
                report.SetValue(Names.ObchZbozi(), D.TXT, Names.section());
            else
                report.SetValue(Names.ObchZbozi(), D.TXT, string.Empty);
            if (k.FIR_OSOBY_BOOL)
                report.SetValue(Names.ObchOsoby(), D.TXT, Names.section());
            else
                report.SetValue(Names.ObchOsoby(), D.TXT, string.Empty);

            // The five names are resolved against the driver's Params using the acc/section versus
            // plain-value rule of the overload below.
            SetValue(report, p, new string[] { Names.frmKontTrv(), Names.frmKontDod(), Names.frmKontZjed(),
                                                     Names.frmKontCelaTraskaA(), Names.frmKontCelaTraskaAP()});
        }
        /// <summary>
        /// Builds the main violation list. max is reset to 0 here, and each rule type is then
        /// processed in the fixed order below, so the earlier types claim the ten numbered slots
        /// first. On return, max holds the number of slots used (at most 10) and restMess holds the
        /// text that did not fit.
        /// </summary>
        public static void SetValue(bbReport report, AetrMessages messs, bbKONTROLARIDICI r, ref int max, ref string restMess)
        {
            //vynulovat pred zpracovanim
            max = 0;
            // Slot-1 and slot-2 error fields and the concurrent-driver fields are cleared first.
            // This keeps values from an earlier fill from surviving when fewer messages exist now.
            SetValueEmpty(report, new string[] { Names.errMess1(), Names.errName1(), Names.errFrom1(), Names.errTimeTo1(),
                                                 Names.errDate1(), Names.errTo1(), Names.errDateTo1(), Names.errDateFrom1(),
                                                  Names.errTypeSec1(), Names.errCisla1() });
            SetValueEmpty(report, new string[] { Names.mazRidicSoubeh(), Names.errName2(), Names.errFrom2(), Names.errTimeTo2(),
                                                 Names.errDate2(), Names.errTo2(), Names.errDateTo2(), Names.errDateFrom2(),
                                                 Names.errTypeSec2(), Names.accRidicSoubeh() });
            // With no messages at all, only the clearing above happens and restMess is left
            // unchanged.
            if (messs.Count > 0)
            {
                //nad nejdelsi, nenavazujici na predchozi nebo nasledujici
                SetVarKod(typeof(n_561_msg_DobaRizeniDelsiJak10Hodin), report, messs, r, ref max, ref restMess);
                //vetsi nez 2x v tydnu
                SetVarKod(typeof(n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu), report, messs, r, ref max, ref restMess);
                //v tydnu vice nez 56
                SetVarKod(typeof(n_561_msg_DobaRizeniVTydnuViceNez56Hodin), report, messs, r, ref max, ref restMess);
                //2 tydny
                SetVarKod(typeof(n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin), report, messs, r, ref max, ref restMess);
                //nedostatecna prestavka
                SetVarKod(typeof(n_561_msg_NedodrzeniPrestavkyVRizeni), report, messs, r, ref max, ref restMess);
                //do 9 min odpocinek
                SetVarKod(typeof(n_561_msg_DobaOdpocinkuPod9Hodin), report, messs, r, ref max, ref restMess);
                //3x do 30 min 8-9 hod odpoc
                SetVarKod(typeof(n_561_msg_DobaOdpocinku30Pod9Hodin), report, messs, r, ref max, ref restMess);
                //TOD - 2x zkraceni
                SetVarKod(typeof(n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x), report, messs, r, ref max, ref restMess);
                //navazujici TOD ,ale nespravna doba 45 min
                SetVarKod(typeof(n_561_msg_DvaZkraceneTOD), report, messs, r, ref max, ref restMess);
                //nenalezena nahrada odpocinku
                SetVarKod(typeof(n_561_msg_NenalezenaNahradaOdpocinku), report, messs, r, ref max, ref restMess);
                //nenavazujici maximum 24hod rizeni
                SetVarKod(typeof(n_561_msg_PrekrocenaDobaMeziTOD), report, messs, r, ref max, ref restMess);
                //24 hod rizeni nenavazujici, ale maximum nepresazeno
                SetVarKod(typeof(n_561_msg_PrekrocenaDobaMeziTODnepravidelna), report, messs, r, ref max, ref restMess);
                //nedostatecna prestavka v rizeni 4 a 1/2 hod.
                SetVar(typeof(n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna), report, messs, r, ref max, ref restMess);
                //ridic rizenim porusil narizenou prestavku a odpocinek 12h (v echpargrafu je to AETR zasady)
                SetVarKod(typeof(n_561_msg_PorusenaOsadkaRizenim), report, messs, r, ref max, ref restMess);

                //aetr
                //nad nejdelsi, nenavazujici na predchozi nebo nasledujici
                SetVarKod(typeof(n_AETR_msg_DobaRizeniDelsiJak10Hodin), report, messs, r, ref max, ref restMess);
                //vetsi nez 2x v tydnu
                SetVarKod(typeof(n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu), report, messs, r, ref max, ref restMess);
                //v tydnu vice nez 56
                SetVarKod(typeof(n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin), report, messs, r, ref max, ref restMess);
                //2 tydny
                SetVarKod(typeof(n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin), report, messs, r, ref max, ref restMess);
                //nedostatecna prestavka
                SetVarKod(typeof(n_AETR_msg_NedodrzeniPrestavkyVRizeni), report, messs, r, ref max, ref restMess);
                //do 9 min odpocinek
                SetVarKod(typeof(n_AETR_msg_DobaOdpocinkuPod9Hodin), report, messs, r, ref max, ref restMess);
                ////3x do 30 min 8-9 hod odpoc
                SetVarKod(typeof(n_AETR_msg_DobaOdpocinku30Pod9Hodin), report, messs, r, ref max, ref restMess);
                ////TOD - 2x zkraceni
                SetVarKod(typeof(n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x), report, messs, r, ref max, ref restMess);
                ////navazujici TOD ,ale nespravna doba 45 min
                SetVarKod(typeof(n_AETR_msg_DvaZkraceneTOD), report, messs, r, ref max, ref restMess);

                ////nenalezena nahrada odpocinku
                SetVarKod(typeof(n_AETR_msg_NenalezenaNahradaOdpocinku), report, messs, r, ref max, ref restMess);
                ////nenavazujici maximum 24hod rizeni
                SetVarKod(typeof(n_AETR_msg_PrekrocenaDobaMeziTOD), report, messs, r, ref max, ref restMess);
                ////24 hod rizeni nenavazujici, ale maximum nepresazeno
                SetVarKod(typeof(n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna), report, messs, r, ref max, ref restMess);
                //ridic rizenim porusil narizenou prestavku a odpocinek 12h (v echpargrafu je to AETR zasady)
                SetVarKod(typeof(n_AETR_msg_PorusenaOsadkaRizenim), report, messs, r, ref max, ref restMess);
            }
        }
        /// <summary>
        /// Lists every message of one rule type that falls between the driver's CAS_OD and CAS_DO.
        /// Each filled slot is labelled with the text that Fmt.TextKodByType gives for the type in
        /// the current language. This is the only listing variant where the label does not depend
        /// on a message ID.
        /// </summary>
        public static void SetVar(Type normClass, bbReport report, AetrMessages messs, bbKONTROLARIDICI r, ref int max, ref string restMess)
        {
            string norm = string.Empty;
            string repErr = string.Empty;
            string repName = string.Empty;
            string repError = string.Empty;
            // Only messages of normClass inside the driver's order period are taken from the set.
            AetrMessages messClass = messs.GetMessages(r.CAS_OD, r.CAS_DO, normClass);
            if (messClass.Count > 0)
            {
                // The first matching message is handed to SetParamErr with the driver record
                // before any slot is written.
                SetParamErr(r, messClass[0]);
                // The matches come back as chunks of up to ten time ranges each. Each chunk fills
                // one slot, or is added to restMess once max has reached 10.
                List<string> error = GetStringForPrimarErrors(messClass, ref norm);
                foreach (string err in error)
                {
                    // max is shared by reference across every listing call, so the slot number
                    // continues from previous calls. For example, with max = 9 and three chunks,
                    // the first chunk goes to errName10/errMess10 and the other two are appended
                    // to restMess.
                    if (max < 10)
                    {
                        repError = err;
                        max++;
                        repName = Names.errMess() + max.ToString();
                        repErr = Names.errName() + max.ToString();
                        // This inner test is reached only after max was below 10 and was
                        // incremented, so its value here is 1 to 10.
                        if (max <= 10)
                        {
                            // The errName slot receives the rule label and the errMess slot
                            // receives the chunk of time ranges, both on the pageErrors page.
                            report.SetValue(Names.pageErrors(), repErr, D.TXT, Fmt.TextKodByType(normClass, bbApp.Lng.LOC_CODE_CURRENT));
                            report.SetValue(Names.pageErrors(), repName, D.TXT, repError);
                        }
                    }
                    else
                        restMess = restMess + Fmt.TextKodByType(normClass, bbApp.Lng.LOC_CODE_CURRENT) + D.PAGE_PARAGRAPH + err + D.DOT;
                }
            }
        }
        /// <summary>
        /// Works like the Type-based SetVar above, except the label comes from Fmt.TextKod(norm).
        /// norm is the message ID reported by GetStringForPrimarErrors, not the type name.
        /// </summary>
        private static void SetVarKod(Type normClass, bbReport report, AetrMessages messs, bbKONTROLARIDICI r, ref int max, ref string restMess)
        {
            string norm = string.Empty;
            string repErr = string.Empty;
            string repName = string.Empty;
            string repError = string.Empty;
            // This uses the same time-window filter on the driver's CAS_OD and CAS_DO as SetVar.
            AetrMessages messClass = messs.GetMessages(r.CAS_OD, r.CAS_DO, normClass);
            if (messClass.Count > 0)
            {
                SetParamErr(r, messClass[0]);
                List<string> error = GetStringForPrimarErrors(messClass, ref norm);
                foreach (string err in error)
                {
                    if (max < 10)
                    {
                        repError = err;
                        max++;
                        repName = Names.errMess() + max.ToString();
                        repErr = Names.errName() + max.ToString();
                        if (max <= 10)
                        {
                            // norm holds the ID of the last message walked by
                            // GetStringForPrimarErrors, so the label is based on that message's
                            // ID.
                            report.SetValue(Names.pageErrors(), repErr, D.TXT, Fmt.TextKod(norm));
                            report.SetValue(Names.pageErrors(), repName, D.TXT, repError);
                        }
                    }
                    else
                        restMess = restMess + Fmt.TextKod(norm) + D.PAGE_PARAGRAPH + err + D.DOT;
                }
            }
        }
        /// <summary>
        /// Lists the messages for a string code taken from the whole message set. Unlike the
        /// Type-based variants it applies no order-period filter and makes no SetParamErr call.
        /// </summary>
        private static void SetVar(string kod, bbReport report, AetrMessages messs, bbKONTROLARIDICI r, ref int max, ref string restMess)
        {
            string norm = string.Empty;
            string repErr = string.Empty;
            string repName = string.Empty;
            string repError = string.Empty;
            // GetMessByKod chooses the messages by kod, with no time window passed in.
            AetrMessages messClass = GetMessByKod(messs, kod);
            if (messClass.Count > 0)
            {
                // Slot filling and overflow into restMess follow the same rule as the two variants
                // above, and the label again comes from Fmt.TextKod(norm).
                List<string> error = GetStringForPrimarErrors(messClass, ref norm);
                foreach (string err in error)
                {
                    if (max < 10)
                    {
                        repError = err;
                        max++;
                        repName = Names.errMess() + max.ToString();
                        repErr = Names.errName() + max.ToString();
                        if (max <= 10)
                        {
                            report.SetValue(Names.pageErrors(), repErr, D.TXT, Fmt.TextKod(norm));
                            report.SetValue(Names.pageErrors(), repName, D.TXT, repError);
                        }
                    }
                    else
                        restMess = restMess + Fmt.TextKod(norm) + D.PAGE_PARAGRAPH + err + D.DOT;
                }
            }
        }
        /// <summary>
        /// Joins the local start and end times of each message into text chunks of ten ranges each,
        /// plus a final shorter chunk. firstForNorm ends up holding the ID of the last message
        /// walked. For example, 23 messages give chunks of 10, 10 and 3, and 20 messages give
        /// exactly two chunks.
        /// </summary>
        public static List<string> GetStringForPrimarErrors(AetrMessages msgs, ref string firstForNorm)
        {
            List<string> messages = new List<string>();
            int count = 0;
            int mod = 0;
            // row counts the messages in the chunk being built and starts at 1. When it reaches a
            // multiple of 10, the chunk is closed.
            int row = 1;
            string message = string.Empty;
            foreach (AetrMessage msg in msgs)
            {
                // This is overwritten on every pass, so with several messages the caller receives
                // the final one's ID.
                firstForNorm = msg.ID;
                // Each range is written as start, D.MINUS, end and D.BRACKET_CLOSE, both ends
                // formatted with Names.dateTimeRepFmtEx() after conversion to local time.
                message = message + msg.CAS_OD.ToLocalTime().ToString(Names.dateTimeRepFmtEx()) + D.MINUS +
                                    msg.CAS_DO.ToLocalTime().ToString(Names.dateTimeRepFmtEx()) + D.BRACKET_CLOSE;
                // DivRem leaves row modulo 10 in mod. For example, on the tenth message row is 10
                // and mod is 0, so the chunk is stored and row is reset to 0. The row++ below then
                // brings it back to 1 for the next chunk.
                Math.DivRem(row, 10, out mod);
                if (mod == 0)
                {
                    row = 0;
                    count++;
                    messages.Add(message);
                    message = string.Empty;
                }
                row++;
            }
            // row equal to 1 means that no messages were added since the last stored chunk. An
            // empty input therefore returns an empty list, and exact multiples of ten get no
            // trailing empty chunk.
            if (row != 1)//not empty
            {
                messages.Add(message);
            }
            // count is incremented for each stored chunk but is not part of the result. Only the
            // list is returned.
            return messages;
        }
        //zaznamovy list
        public static void SetZL(bbReport report, AetrMessages messs, bbKONTROLA kont, bbKONTROLARIDICI p, int max, ref string restMess)
        {
            // Fills the record-sheet checkbox section. Each call pairs a form field with a rule
            // code (string) or a rule type. max arrives by value, so numbering continues from the
            // caller's count, but the increments made here do not flow back to the caller.
            // restMess is shared by reference.
            if (messs.Count > 0)
            {
                // A field whose code appears in messs is disabled, gets Names.section() and lists
                // its time ranges in the error slots. A field without a match gets a yellow
                // background and the driver-parameter value.
                SetValueZL(report, p, ref max, messs, Names.mazRidicSoubeh(), Names.majorErrSoubehRidice(), ref restMess);
                // Each section's acc field is copied straight from the driver parameter with the
                // same name, between the checkbox groups.
                report.SetValue(Names.accRidicSoubeh(), D.TXT, p.Params.GetString(Names.accRidicSoubeh()));
                SetValueZL(report, p, ref max, messs, Names.frmUdajeRidice2(), Names.majorErrMistoJizdy(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskVesp(), Names.majorErrSPZ(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskMrtva(), Names.majorErrMrtvyCajs(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskDopln(), Names.majorErrMass(), ref restMess);
                // The same field is checked again against a type-based rule. Anything this later
                // call writes to the field replaces what the string-code call above wrote.
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskDopln(), typeof(n_3821_msg_RidicNepredlozilZaznamyODobeRizeniVozidla), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskCas24(), Names.majorErrCodePlmoby(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskPosk(), Names.majorErrCodeZarizeni(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskVyjmuti(), Names.majorErrCodeNavesu(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaPrimar(), Names.majorErrAdresa1(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaTecka(), Names.majorErrAdresa2(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrStrStred(), Names.majorErrAdresa3(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrNabootov(), Names.majorErrAdresa4(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTypeNepovol(), Names.majorErrSmer(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrNepovol(), Names.majorErrTrasa(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskPorus(), Names.majorErrNaklad(), ref restMess);
                report.SetValue(Names.accRidicSekce2(), D.TXT, p.Params.GetString(Names.accRidicSekce2()));
                SetValueZL(report, p, ref max, messs, Names.frmUdajeRidice3(), Names.majorErrKarta(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaPrvni(), Names.majorErrStat(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaPopskozen(), Names.majorErrKartaPasiva(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaCas(), Names.majorErrTime(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaPrvniUzit(), Names.majorErrInspJmeno(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaJina(), Names.majorErrOdesil(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaFunkce(), Names.majorErrOdpravil(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaSymbol(), Names.majorErrPrijal(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaPoskozena(), Names.majorErrVozidlaTypu(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaVice(), Names.majorErrGvg(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaNeplatna(), Names.majorErrNadrizenyJmeno(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaZnecistena(), Names.majorErrCisloOddilu(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaDigi(), Names.majorErrCisloVytisku(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaNevyj(), Names.majorErrDuvodVytahu(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaZtrata(), Names.majorErrOpravna(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaVrat(), Names.majorErrSekce1(), ref restMess);
                report.SetValue(Names.accRidicSekce3(), D.TXT, p.Params.GetString(Names.accRidicSekce3()));
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTecky(), Names.majorErrTachoNeinstal(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTeckyProdl(), Names.majorErrProdl(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTeckyTabulr(), Names.majorErrTachoTabulka(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTeckyPlomby(), Names.majorErrTachoPlomby(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTeckyZruseni(), Names.majorErrZruseni(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTeckyRoces(), Names.majorErrTachoRocni(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTeckyVybrTu(), Names.majorErrMajak(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoOpravaTP(), Names.majorErrTachoOprava(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoOpravaCas(), Names.majorErrTachoCas(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoCidla(), Names.majorErrCidla(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoCidlaSpoj(), Names.majorErrTachoPropoj(), ref restMess);
                report.SetValue(Names.accRidicSekce4(), D.TXT, p.Params.GetString(Names.accRidicSekce4()));
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkr(), Names.majorErrZkrNeinstal(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkrProdl(), Names.majorErrZkrProdl(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkrTabul(), Names.majorErrZkrTabulka(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkrPlomb(), Names.majorErrZkrPlomby(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkrRoc(), Names.majorErrZkrRocni(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkrOpr(), Names.majorErrZkrOprava(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkrMajak(), Names.majorErrZkrMajak(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoCidlaZkratena(), Names.majorErrZkrCidla(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoCidlaZkrPropoj(), Names.majorErrZkrPropoj(), ref restMess);
                report.SetValue(Names.accRidicSekce5(), D.TXT, p.Params.GetString(Names.accRidicSekce5()));
            }
            else
            {
                // Without any messages, every checkbox field and section acc field is filled only
                // from the driver parameters through the acc/section versus plain-value overload.
                // No error slots are written in this case.
                SetValue(report, p, new string[] { Names.mazRidicSoubeh(), Names.frmUdajeRidice2(), Names.majorErrVytiskVesp(),
                        Names.majorErrVytiskMrtva(), Names.majorErrVytiskDopln(), Names.majorErrVytiskCas24(), Names.majorErrVytiskPosk(),
                        Names.majorErrVytiskVyjmuti(), Names.majorErrKartaPrimar(), Names.majorErrKartaTecka(), Names.majorErrStrStred(),
                        Names.majorErrNabootov(), Names.majorErrTypeNepovol(), Names.majorErrNepovol(), Names.majorErrVytiskPorus(),
                        Names.accRidicSekce2(),
                        Names.frmUdajeRidice3(), Names.majorErrKartaPrvni(), Names.majorErrKartaPopskozen(), Names.majorErrKartaCas(),
                        Names.majorErrKartaPrvniUzit(), Names.majorErrKartaJina(), Names.majorErrKartaFunkce(), Names.majorErrKartaSymbol(),
                        Names.majorErrKartaPoskozena(), Names.majorErrKartaVice(), Names.majorErrKartaNeplatna(), Names.majorErrKartaZnecistena(),
                        Names.majorErrKartaDigi(), Names.majorErrKartaNevyj(), Names.majorErrKartaZtrata(), Names.majorErrKartaVrat(),
                        Names.accRidicSekce3(),
                        Names.majorErrTachoTecky(), Names.majorErrTachoTeckyProdl(), Names.majorErrTachoTeckyTabulr(), Names.majorErrTachoTeckyPlomby(),
                        Names.majorErrTachoTeckyZruseni(), Names.majorErrTachoTeckyRoces(), Names.majorErrTachoTeckyVybrTu(), Names.majorErrTachoOpravaTP(),
                        Names.majorErrTachoOpravaCas(), Names.majorErrTachoCidla(), Names.majorErrTachoCidlaSpoj(),
                        Names.accRidicSekce4(),
                        Names.frmTachoTeckyZkr(), Names.frmTachoTeckyZkrProdl(), Names.frmTachoTeckyZkrTabul(), Names.frmTachoTeckyZkrPlomb(),
                        Names.frmTachoTeckyZkrRoc(), Names.frmTachoTeckyZkrOpr(), Names.frmTachoTeckyZkrMajak(), Names.frmTachoCidlaZkratena(),
                        Names.frmTachoCidlaZkrPropoj(),
                        Names.accRidicSekce5()});
            }

        }
        //zaznamovy list
        public static void SetZL165(bbReport report, AetrMessages messs, bbKONTROLA kont, bbKONTROLARIDICI p, int max, ref string restMess)
        {
            // Fills the same record-sheet fields as SetZL, but many fields are paired with n_165
            // rule types in place of string codes. It also fills two extra fields,
            // majorErrChybnyZaznam and majorErrDopln. max is taken by value here as well.
            if (messs.Count > 0)
            {
                SetValueZL(report, p, ref max, messs, Names.mazRidicSoubeh(), Names.majorErrSoubehRidice(), ref restMess);
                report.SetValue(Names.accRidicSoubeh(), D.TXT, p.Params.GetString(Names.accRidicSoubeh()));
                // Type-based pairs use the overload that tests messs.GetMessages(kod) without a
                // time range. The listing in SetVar is limited to the driver's CAS_OD to CAS_DO.
                SetValueZL(report, p, ref max, messs, Names.frmUdajeRidice2(), typeof(n_165_msg_NepouzityZaznamovyList), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskVesp(), typeof(n_165_msg_VytiskyVeSpatnemStavu), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskMrtva(), Names.majorErrMrtvyCajs(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskDopln(), typeof(n_165_msg_NebylPoskytnutVytisk), ref restMess);
                // The same field is evaluated twice, the second time against a different type. The
                // second call's writes override those from the line above.
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskDopln(), typeof(n_3821_msg_RidicNepredlozilZaznamyODobeRizeniVozidla), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskCas24(), typeof(n_165_msg_ListPouzivanDeleJak24), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskPosk(), typeof(n_165_msg_PouzitiPoskozenychZaznamovychListu), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskVyjmuti(), typeof(n_165_msg_NeopravneneVyjmutiKarty), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaPrimar(), Names.majorErrAdresa1(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaTecka(), Names.majorErrAdresa2(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrStrStred(), typeof(n_165_msg_NespravneStredovePole), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrNabootov(), Names.majorErrAdresa4(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTypeNepovol(), typeof(n_165_msg_NespravnyDruhCinnosti), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrNepovol(), typeof(n_165_msg_ZniceniNeboZatajeniUlozeniNeboZaznamuUdaju), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrVytiskPorus(), typeof(n_165_msg_NevyhotoveniVytisku), ref restMess);
                // This field and majorErrDopln exist only in this variant, and both appear in the
                // empty-messages fallback list below.
                SetValueZL(report, p, ref max, messs, Names.majorErrChybnyZaznam(), typeof(n_165_msg_NedoplnilZaznamyNaList), ref restMess);
                report.SetValue(Names.accRidicSekce2(), D.TXT, p.Params.GetString(Names.accRidicSekce2()));
                SetValueZL(report, p, ref max, messs, Names.frmUdajeRidice3(), Names.majorErrKarta(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaPrvni(), Names.majorErrStat(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaPopskozen(), Names.majorErrKartaPasiva(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaCas(), Names.majorErrTime(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaPrvniUzit(), typeof(n_165_msg_RizeniBezKartyRidice), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaJina(), typeof(n_165_msg_DruhyRidicChybneVlozeni), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaFunkce(), typeof(n_165_msg_RidicNezajistilFungovaniAPouziti), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaSymbol(), typeof(n_165_msg_NebylySymbolyZemi), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaPoskozena(), typeof(n_165_msg_PouzitiZnecistenePoskozeneKarty), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaVice(), typeof(n_165_msg_RidicMaViceKaret), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaNeplatna(), typeof(n_165_msg_PoskozenaNeplatnaKarta), ref restMess);
                // This type was already used for majorErrKartaPoskozena above, so one message type
                // can tick both fields and list its time ranges twice.
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaZnecistena(), typeof(n_165_msg_PouzitiZnecistenePoskozeneKarty), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaDigi(), typeof(n_165_msg_NepredlozenaKartaRidiceDigi), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaNevyj(), typeof(n_165_msg_NevymenenaKarta), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaZtrata(), typeof(n_165_msg_NeohlasenaZtrataKradez), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrKartaVrat(), typeof(n_165_msg_NevracenaPoskozenaKarta), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrDopln(), typeof(n_165_msg_NedoplnilZaznamyNaKartu), ref restMess);
                report.SetValue(Names.accRidicSekce3(), D.TXT, p.Params.GetString(Names.accRidicSekce3()));
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTecky(), typeof(n_165_msg_NeinstalovanyNeaktivovanyTachograf), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTeckyProdl(), Names.majorErrProdl(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTeckyTabulr(), typeof(n_165_msg_ChybejiciMontazniStitek), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTeckyPlomby(), typeof(n_165_msg_ChybejiciPlomby), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTeckyZruseni(), Names.majorErrZruseni(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTeckyRoces(), typeof(n_165_msg_NeprovedenaDvouletaKontrola), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoTeckyVybrTu(), Names.majorErrMajak(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoOpravaTP(), typeof(n_165_msg_NespravneOpravenyTachograf), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoOpravaCas(), typeof(n_165_msg_NespravnyCasTachografu), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoCidla(), Names.majorErrCidla(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.majorErrTachoCidlaSpoj(), typeof(n_165_msg_NepovolenePropojeniNeboPrepinac), ref restMess);
                report.SetValue(Names.accRidicSekce4(), D.TXT, p.Params.GetString(Names.accRidicSekce4()));
                // The shortened-tachograph group reuses several of the rule types already checked
                // in the tachograph group above. A matching message therefore marks fields in both
                // groups.
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkr(), typeof(n_165_msg_NeinstalovanyNeaktivovanyTachograf), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkrProdl(), Names.majorErrZkrProdl(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkrTabul(), typeof(n_165_msg_ChybejiciMontazniStitek), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkrPlomb(), typeof(n_165_msg_ChybejiciPlomby), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkrRoc(), typeof(n_165_msg_NeprovedenaDvouletaKontrola), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkrOpr(), typeof(n_165_msg_NespravneOpravenyTachograf), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoTeckyZkrMajak(), Names.majorErrZkrMajak(), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoCidlaZkratena(), typeof(n_165_msg_PrilisDlouhoPoskozenyTachograf), ref restMess);
                SetValueZL(report, p, ref max, messs, Names.frmTachoCidlaZkrPropoj(), typeof(n_165_msg_NepovolenePropojeniNeboPrepinac), ref restMess);
                report.SetValue(Names.accRidicSekce5(), D.TXT, p.Params.GetString(Names.accRidicSekce5()));
            }
            else
            {
                // This list matches the one in SetZL plus the two fields that only this variant
                // fills.
                SetValue(report, p, new string[] { Names.mazRidicSoubeh(), Names.frmUdajeRidice2(), Names.majorErrVytiskVesp(),
                        Names.majorErrVytiskMrtva(), Names.majorErrVytiskDopln(), Names.majorErrVytiskCas24(), Names.majorErrVytiskPosk(),
                        Names.majorErrVytiskVyjmuti(), Names.majorErrKartaPrimar(), Names.majorErrKartaTecka(), Names.majorErrStrStred(),
                        Names.majorErrNabootov(), Names.majorErrTypeNepovol(), Names.majorErrNepovol(), Names.majorErrVytiskPorus(),
                        Names.accRidicSekce2(),
                        Names.frmUdajeRidice3(), Names.majorErrKartaPrvni(), Names.majorErrKartaPopskozen(), Names.majorErrKartaCas(),
                        Names.majorErrKartaPrvniUzit(), Names.majorErrKartaJina(), Names.majorErrKartaFunkce(), Names.majorErrKartaSymbol(),
                        Names.majorErrKartaPoskozena(), Names.majorErrKartaVice(), Names.majorErrKartaNeplatna(), Names.majorErrKartaZnecistena(),
                        Names.majorErrKartaDigi(), Names.majorErrKartaNevyj(), Names.majorErrKartaZtrata(), Names.majorErrKartaVrat(),
                        Names.accRidicSekce3(),
                        Names.majorErrTachoTecky(), Names.majorErrTachoTeckyProdl(), Names.majorErrTachoTeckyTabulr(), Names.majorErrTachoTeckyPlomby(),
                        Names.majorErrTachoTeckyZruseni(), Names.majorErrTachoTeckyRoces(), Names.majorErrTachoTeckyVybrTu(), Names.majorErrTachoOpravaTP(),
                        Names.majorErrTachoOpravaCas(), Names.majorErrTachoCidla(), Names.majorErrTachoCidlaSpoj(),
                        Names.accRidicSekce4(),
                        Names.frmTachoTeckyZkr(), Names.frmTachoTeckyZkrProdl(), Names.frmTachoTeckyZkrTabul(), Names.frmTachoTeckyZkrPlomb(),
                        Names.frmTachoTeckyZkrRoc(), Names.frmTachoTeckyZkrOpr(), Names.frmTachoTeckyZkrMajak(), Names.frmTachoCidlaZkratena(),
                        Names.frmTachoCidlaZkrPropoj(),
                        Names.accRidicSekce5(), Names.majorErrChybnyZaznam(), Names.majorErrDopln()});
            }

        }
        /// <summary>
        /// For each named field, reads the driver parameter called Names.acc() plus the field name.
        /// When that parameter is non-empty, the field shows Names.section() on a dark-orange
        /// background. Otherwise it shows the parameter stored under the plain field name on
        /// yellow.
        /// </summary>
        public static void SetValue(bbReport report, bbKONTROLARIDICI p, params string[] names)
        {
            foreach (string name in names)
            {
                // A non-empty acc-prefixed parameter takes precedence over the field's own stored
                // value, which is not displayed in that case.
                if (p.Params.GetString(Names.acc() + name) != string.Empty)
                {
                    report.SetValue(name, D.TXT, Names.section());
                    report.SetValue(name, Names.backCol(), Color.DarkOrange);//DarkOrange	0xFF8C00
                }
                else
                {
                    // The background is set before the text in this branch. Both branches write
                    // both properties, so earlier colours are replaced.
                    report.SetValue(name, Names.backCol(), Color.Yellow);
                    report.SetValue(name, D.TXT, p.Params.GetString(name));
                }
            }
        }
        /// <summary>
        /// Clears the acc-prefixed parameter of each named field. After this, the display overload
        /// above takes its plain-value, yellow branch for those fields.
        /// </summary>
        public static void SetValueParams(bbKONTROLARIDICI p, string[] names)
        {
            foreach (string name in names)
            {
                // The parameter is set to string.Empty, not removed, which is enough for the
                // non-empty test above to fail.
                p.Params.SetString(Names.acc() + name, string.Empty);
            }
        }
        /// <summary>
        /// Decides one record-sheet checkbox by string code. A code that exists in messs disables
        /// the field, marks it and lists its messages. Otherwise the field falls back to the
        /// driver-parameter value on yellow.
        /// </summary>
        private static void SetValueZL(bbReport report, bbKONTROLARIDICI p, ref int max, AetrMessages messs, string name, string kod, ref string restMess)
        {
            // Exists(kod) searches the whole set with no time window, while SetVar(kod) below also
            // takes its messages by kod from the whole set.
            if (messs.Exists(kod))
            {
                report.SetValue(name, Names.enabled(), false);
                report.SetValue(name, D.TXT, Names.section());
                // Listing uses the same max counter as every other slot writer, so these entries
                // continue after the entries already placed.
                SetVar(kod, report, messs, p, ref max, ref restMess);
            }
            else
            {
                // The yellow background is set first, and the display overload called next may
                // then switch it to dark orange when the acc parameter is set.
                report.SetValue(name, Names.backCol(), Color.Yellow);
                SetValue(report, p, name);
            }
        }
        /// <summary>
        /// Works like the string-code variant, except the rule is matched by message type.
        /// </summary>
        private static void SetValueZL(bbReport report, bbKONTROLARIDICI p, ref int max, AetrMessages messs, string name, Type kod, ref string restMess)
        {
            // This existence check uses GetMessages(kod) with no time range. A field can therefore
            // be marked even when SetVar below finds nothing inside the driver's order period.
            if (messs.GetMessages(kod).Count > 0)
            {
                report.SetValue(name, Names.enabled(), false);
                report.SetValue(name, D.TXT, Names.section());
                // This calls the public Type-based SetVar, so the slot label is the type's
                // language text rather than a message ID.
                SetVar(kod, report, messs, p, ref max, ref restMess);
            }
            else
            {
                report.SetValue(name, Names.backCol(), Color.Yellow);
                SetValue(report, p, name);
            }
        }
        /// <summary>
        /// Builds one error slot from a user-entered code name. The time range comes from the
        /// driver parameters named name plus Names.soubStart() and name plus Names.soubEnd(). When
        /// those cannot be read, the check's own period is used instead.
        /// </summary>
        private static void SetValueZL(bbReport report, bbKONTROLA kont, bbKONTROLARIDICI p, ref int max, string name, ref string restMess)
        {
            string norm = string.Empty;
            string err = string.Empty;
            string message = string.Empty;
            DateTime date;
            //datum, cas
            try
            {
                // Convert.ToDateTime parses the stored text using the current culture. The parsed
                // values are formatted without ToLocalTime, while the fallback below converts the
                // check's times to local time.
                date = Convert.ToDateTime(p.Params.GetString(name + Names.soubStart()));
                message = date.ToString(Names.dateTimeRepFmtEx()) + D.MINUS;
                date = Convert.ToDateTime(p.Params.GetString(name + Names.soubEnd()));
                message = message + date.ToString(Names.dateTimeRepFmtEx()) + D.BRACKET_CLOSE;
            }
            catch
            {
                // Any exception from either parse lands here. The whole message is then rebuilt
                // from kont.CAS_OD and kont.CAS_DO, discarding a start part that may already have
                // been built.
                message = kont.CAS_OD.ToLocalTime().ToString(Names.dateTimeRepFmtEx()) + D.MINUS +
                          kont.CAS_DO.ToLocalTime().ToString(Names.dateTimeRepFmtEx()) + D.BRACKET_CLOSE;
            }
            // The rule is the same as in the other slot writers: one slot up to ten, with
            // Fmt.TextUserKod(name) as the label, and later entries appended to restMess as label,
            // D.PAGE_PARAGRAPH, range and D.DOT.
            if (max < 10)
            {
                max++;
                err = Names.errMess() + max.ToString();
                norm = Names.errName() + max.ToString();
                report.SetValue(Names.pageErrors(), norm, D.TXT, Fmt.TextUserKod(name));
                report.SetValue(Names.pageErrors(), err, D.TXT, message);
            }
            else
                restMess = restMess + Fmt.TextUserKod(name) + D.PAGE_PARAGRAPH + message + D.DOT;
        }
    }
}
