/*
 * Static helpers copy data from an inspection record (bbKONTROLA), its driver (bbKONTROLARIDICI),
 * up to two vehicles and the user into the named entries of a bbReport. Each method writes one
 * group of entries, through report.SetValue or the Reports.r9XX helpers, and keeps no state of its
 * own. When an input is null or a flag pair is unset, most entries are written empty or
 * deactivated. SetAetrErrors also writes marker entries into ridic.Params before it reads them
 * back to decide each field's text and colour.
 */
using System;
using System.Collections.Generic;
using a;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Derives from bbReport, but every member is static and works on the report passed in, not on
    /// this instance.
    /// </summary>
    class KontrolaReportValues: bbReport
    {
        public static void SetInterval(bbReport report, bbKONTROLARIDICI ridic)
        {
            // The interval bounds come from the driver record's CAS_OD and CAS_DO, not from the
            // inspection.
            Reports.Fmt.SetReportInterval(report, bm.췎췒(), ridic.CAS_OD, ridic.CAS_DO);
        }

        public static void SetTransportKind(bbReport report, bbKONTROLA kontrola)
        {
            // The four conditions cover every combination of the two flags, so exactly one write
            // reaches the bm.췆췩() entry. A flag that is not true counts as unset. For example,
            // passenger true and goods false writes only DopOsobni, while both true joins the two
            // texts with bm.춫춫() between them.
            if (kontrola.FIR_OSOBY_BOOL == true && kontrola.FIR_ZBOZI_BOOL == true)
            {
                report.SetValue(bm.췆췩(), bm.췥(), (string)REPLNG.DopOsobni + bm.춫춫() + (string)REPLNG.DopNakladni); 
            }

            if (kontrola.FIR_OSOBY_BOOL == true && kontrola.FIR_ZBOZI_BOOL != true)
            {
                report.SetValue(bm.췆췩(), bm.췥(), (string)REPLNG.DopOsobni);
            }

            if (kontrola.FIR_OSOBY_BOOL != true && kontrola.FIR_ZBOZI_BOOL == true)
            {
                report.SetValue(bm.췆췩(), bm.췥(), (string)REPLNG.DopNakladni);
            }

            if (kontrola.FIR_OSOBY_BOOL != true && kontrola.FIR_ZBOZI_BOOL != true)
            {
                report.SetValue(bm.췆췩(), bm.췥(), string.Empty);
            }



            // The own and foreign flags follow the same four-way scheme, written to the bm.췆췴()
            // entry.
            if (kontrola.FIR_VLASTNI_BOOL == true && kontrola.FIR_CIZI_BOOL == true)
            {
                report.SetValue(bm.췆췴(), bm.췥(), (string)REPLNG.DopVlastni + bm.춫춫() + (string)REPLNG.DopCizi);
            }

            if (kontrola.FIR_VLASTNI_BOOL == true && kontrola.FIR_CIZI_BOOL != true)
            {
                report.SetValue(bm.췆췴(), bm.췥(), (string)REPLNG.DopVlastni);
            }

            if (kontrola.FIR_VLASTNI_BOOL != true && kontrola.FIR_CIZI_BOOL == true)
            {
                report.SetValue(bm.췆췴(), bm.췥(), (string)REPLNG.DopCizi);
            }

            if (kontrola.FIR_VLASTNI_BOOL != true && kontrola.FIR_CIZI_BOOL != true)
            {
                report.SetValue(bm.췆췴(), bm.췥(), string.Empty);
            }
        }


        public static void SetTransportScope(bbReport report, bbKONTROLA kontrola)
        {
            // The domestic and international flags follow the same four-way scheme, written to the
            // bm.췆췫() entry.
            if (kontrola.FIR_VNITROSTATNI_BOOL == true && kontrola.FIR_MEZINARODNI_BOOL == true)
            {
                report.SetValue(bm.췆췫(), bm.췥(), (string)REPLNG.DopVnitrostatni + bm.춫춫() + (string)REPLNG.DopMezinarodni);
            }

            if (kontrola.FIR_VNITROSTATNI_BOOL == true && kontrola.FIR_MEZINARODNI_BOOL != true)
            {
                report.SetValue(bm.췆췫(), bm.췥(), (string)REPLNG.DopVnitrostatni);
            }

            if (kontrola.FIR_VNITROSTATNI_BOOL != true && kontrola.FIR_MEZINARODNI_BOOL == true)
            {
                report.SetValue(bm.췆췫(), bm.췥(), (string)REPLNG.DopMezinarodni);
            }

            if (kontrola.FIR_VNITROSTATNI_BOOL != true && kontrola.FIR_MEZINARODNI_BOOL != true)
            {
                report.SetValue(bm.췆췫(), bm.췥(), string.Empty);
            }
        }


        public static void SetHeader(bbReport report, bbKONTROLA kontrola, bbKONTROLARIDICI ridic, bbKONTROLAVOZIDLA vozidlo, bbKONTROLAUZIVATEL uzivatel)
        {
            // The user, inspection number and bm.췆췋() values are written even when vozidlo is
            // null.
            report.SetValue(bm.췰축(), bm.췥(), uzivatel.Params.GetString(bm.췰축()));
            report.SetValue(bm.춺췕(), bm.췥(), kontrola.CJ);
            report.SetValue(bm.췆췋(), bm.췥(), kontrola.Params.GetString(bm.췆췋()));

            // With no vehicle, the three vehicle entries are deactivated rather than left holding
            // whatever the report had.
            if (vozidlo != null)
            {
                Reports.r9XX.SetValueActive(report, vozidlo, new string[] { bm.췆췅(), bm.췆췺(), bm.췆춓()});
            }
            else
            {
                Reports.r9XX.SetValueDeActive(report, new string[] { bm.췆췅(), bm.췆췺(), bm.췆춓() });
            }

            // DateTime.MinValue in Params means no stored date. In that case the record's CAS,
            // converted to local time, is shown and bm.춻() is set false. Otherwise the stored
            // Params date is shown as it is, without ToLocalTime, and bm.춻() is set true.
            if (kontrola.Params.GetDateTime(bm.춺()) == DateTime.MinValue)
            {
                report.SetValue(bm.췆췼(), bm.췥(), kontrola.CAS.ToLocalTime().ToShortDateString());
                report.SetValue(bm.췆췈(), bm.췥(), kontrola.CAS.ToLocalTime().ToShortTimeString());
                report.SetValue(bm.춻(), bm.췊(), false);
            }
            else
            {
                report.SetValue(bm.췆췼(), bm.췥(), kontrola.Params.GetDateTime(bm.춺()).ToShortDateString());
                report.SetValue(bm.췆췈(), bm.췥(), kontrola.Params.GetDateTime(bm.춺()).ToShortTimeString());
                report.SetValue(bm.춻(), bm.췊(), true);
            }

            report.SetValue(bm.췆췙(), bm.췥(), kontrola.MISTO_KONTROLY);
        }



        public static void SetCompany(bbReport report, bbKONTROLA kontrola)
        {
            report.SetValue(bm.췏(), bm.췥(), kontrola.FRM_NAZEV);
            // The address parts go in one array in the order street, city, postcode.
            Reports.r9XX.SetValueTable(report, bm.췰춯(), new string[] { kontrola.FRM_ULICE,  kontrola.FRM_MESTO,  kontrola.FRM_PSC });
            Reports.r9XX.SetValueTable(report, bm.췆췚(), kontrola.FRM_ICO_NOGUID);
            Reports.r9XX.SetValueTable(report, bm.췰춱(), kontrola.FRM_STAT_STR);
        }


        public static void SetDriver(bbReport report, bbKONTROLARIDICI ridic, bool withBirthDate)
        {
            if (ridic != null)
            {
                report.SetValue(bm.축(), bm.췥(), ridic.STR_RIDIC);
                // The array order puts CISLOPASU ahead of CISLO_OP for the first-not-null choice.
                Reports.r9XX.SetValueTableFirstNotNull(report, bm.췆춸(), new string[] { ridic.CISLOPASU, ridic.CISLO_OP }); 
                Reports.r9XX.SetValueTable(report, bm.췆춪(), new string[] { ridic.ULICE, ridic.MESTO, ridic.PSC });

                // The birth date entry is written only on request, in both branches, so a call
                // with false leaves that entry as it was.
                if (withBirthDate == true)
                {
                    Reports.r9XX.SetValueTable(report, bm.췰췵(), ridic.DATNAROZ);
                }
            }
            else
            {
                report.SetValue(bm.축(), bm.췥(), string.Empty);
                // With no driver, the name is blanked and the document and address entries are
                // emptied.
                Reports.r9XX.SetValueEmpty(report, new string[] { bm.췆춸(), bm.췆춪() });
                
                if (withBirthDate == true)
                {
                    report.SetValue(bm.췰췵(), bm.췥(), string.Empty);
                }
            }
        }



        public static void SetVehicles(bbReport report, bbKONTROLAVOZIDLA vozidlo, bbKONTROLAVOZIDLA secondVozidlo, bool withTachograph)
        {
            if (vozidlo != null) //set vehicle aktuals values
            {
                report.SetValue(bm.췗(), bm.췥(), vozidlo.SPZ);
                // The first vehicle's state text comes from bbSTAT.STR_STAT(STATEVID), while the
                // second vehicle uses its own STATEVID_STR.
                Reports.r9XX.SetValueTable(report, bm.췆췿(), bbSTAT.STR_STAT(vozidlo.STATEVID));
                Reports.r9XX.SetValueTable(report, bm.췆췸(), vozidlo.DRUH);
                Reports.r9XX.SetValueTable(report, bm.췆췃(), vozidlo.ROKVYR);
                // Make and type are joined into one value, with bm.췧춾() between them.
                Reports.r9XX.SetValueTable(report, bm.췆취(), vozidlo.ZNACKA + bm.췧춾() + vozidlo.TYP);
                Reports.r9XX.SetValueTable(report, bm.췆춥(), vozidlo.HMOTNOST);

                // The tachograph entry exists only for the first vehicle and is touched only when
                // withTachograph is true.
                if (withTachograph == true)
                {
                    Reports.r9XX.SetValueTable(report, bm.췆춉(), vozidlo.STR_TACHOGRAF);
                }
            }
            else
            {
                report.SetValue(bm.췗(), bm.췥(), string.Empty);
                Reports.r9XX.SetValueEmpty(report, new string[] { bm.췆췿(), bm.췆췸(), bm.췆췃(), bm.췆취(), bm.췆춥() });
                
                if (withTachograph == true)
                {
                    Reports.r9XX.SetValueEmpty(report, bm.췆춉());
                }
            }

            // The second vehicle writes to its own set of entries and has no tachograph entry.
            if (secondVozidlo != null)
            {
                report.SetValue(bm.췱(), bm.췥(), secondVozidlo.SPZ);
                Reports.r9XX.SetValueTable(report, bm.췆췁(), secondVozidlo.STATEVID_STR);
                Reports.r9XX.SetValueTable(report, bm.췆췯(), secondVozidlo.DRUH);
                Reports.r9XX.SetValueTable(report, bm.췆췬(), secondVozidlo.ROKVYR);
                Reports.r9XX.SetValueTable(report, bm.췆춬(), secondVozidlo.ZNACKA + bm.췧춾() + secondVozidlo.TYP);
                Reports.r9XX.SetValueTable(report, bm.췆출(), secondVozidlo.HMOTNOST);
            }
            else
            {
                report.SetValue(bm.췱(), bm.췥(), string.Empty);
                Reports.r9XX.SetValueEmpty(report, new string[] { bm.췆췁(), bm.췆췯(), bm.췆췬(), bm.췆춬(), bm.췆출() });
            }
        }

        public static void SetDriverValues(bbReport report, bbKONTROLARIDICI ridic)
        {
            // Copies two batches of driver values, each named by an array of keys, through
            // r9XX.SetValue.
            Reports.r9XX.SetValue(report, ridic, new string[] { bm.췆춰(), bm.췆췤(), bm.췆춗(), bm.췆추(), bm.췆츁(), bm.췆췪(), bm.췆춭(), bm.췆춙(), bm.췆췛() });

            Reports.r9XX.SetValue(report, ridic, new string[] 
            { bm.췗춧(), bm.췗췧(), bm.췗췓(), bm.췗췜(), bm.췗췾(), bm.췗췍(), bm.췗췳(), bm.췗춫(), bm.췗츅(), bm.췗춌(), bm.췗췥(), bm.췗춺(), bm.췗췖(), bm.췗췰(), bm.췗췎() });
        }


        public static void SetDriverVehicleValues(bbReport report, bbKONTROLARIDICI ridic, bbKONTROLAVOZIDLA vozidlo)
        {
            // Four groups of keys are copied, each read from ridic.
            Reports.r9XX.SetValue(report, ridic, new string[] { bm.췗춻(), bm.췗췊(), bm.췗춳(), bm.췗췇(), bm.췗춴(), bm.췗췆(), bm.췗췗() });

            Reports.r9XX.SetValue(report, ridic, new string[] { bm.췗췱(), bm.췗췏(), bm.췗축(), bm.췗췔() });

            Reports.r9XX.SetValue(report, ridic, new string[] { bm.췗춽(), bm.췗췭() });

            Reports.r9XX.SetValue(report, ridic, new string[] { bm.췗춶(), bm.췗춣(), bm.췗춤() });
        }


        public static void SetAetrErrors(bbReport report, AetrResult result, AetrResults results, bbKONTROLARIDICI ridic, string[] fields)
        {
            // Clears each field's bm.췗춆()-prefixed marker first, so markers from an earlier call
            // on the same driver do not carry over.
            foreach (string field in fields)
            {
                ridic.Params.SetString(bm.췗춆() + field, string.Empty);
            }

            AetrMessages messages = new AetrMessages();
            List<string> errorClasses = new List<string>();

            // A single result takes precedence. The results collection is scanned only when result
            // is null, yet results.Count is still read below, so callers must pass it in both
            // cases.
            if (result != null)
            {
                foreach (string field in fields)
                {
                    // A field is marked when Params holds a non-empty value under the norm name
                    // followed by the field. For a norm named N and a field F, the key read is NF.
                    if (ridic.Params.GetString(result.Norma.Name + field) != string.Empty)
                    {
                        ridic.Params.SetString(bm.췗춆() + field, bm.춐());
                    }
                }

                errorClasses = Reports.r9XX.GetErrorClass(Reports.r9XX.GetErrors(result, ridic));
            }
            else
            {
                // With several results, a field is marked if any one result's norm has a value for
                // it. A later result never unmarks it.
                foreach (AetrResult single in results)
                {
                    foreach (string field in fields)
                    {
                        if (ridic.Params.GetString(single.Norma.Name + field) != string.Empty)
                        {
                            ridic.Params.SetString(bm.췗춆() + field, bm.춐());
                        }
                    }
                }

                errorClasses = Reports.r9XX.GetErrorClass(Reports.r9XX.GetErrors(results, ridic));
            }
           
            // The loops below read entries under the bm.췆췣() prefix from ridic.Params. This method
            // does not write that prefix itself, so those entries are whatever ridic.Params holds
            // after this call.
            Reports.rXXX.GetErrParam(ridic, fields, errorClasses);

            // There are two display modes. With more than one result, fields that have a bm.췆췣()
            // entry get the bm.춐() text and DarkOrange. The other fields get bm.췊() set false and
            // their marker text.
            if (results.Count > 1)
            {
                foreach (string field in fields)
                {
                    if (ridic.Params.GetString(bm.췆췣() + field) != string.Empty)
                    {
                        report.SetValue(field, bm.췥(), bm.춐());
                        report.SetValue(field, bm.췰췅(), System.Drawing.Color.DarkOrange);
                    }
                    else
                    {
                        report.SetValue(field, bm.췊(), false);
                        report.SetValue(field, bm.췥(), ridic.Params.GetString(bm.췗춆() + field));
                    }
                }
            }
            else
            {
                // With one result or none, every field gets bm.췊() set true. Fields with a bm.췆췣()
                // entry show bm.춐() in DarkOrange.
                foreach (string field in fields)
                {
                    if (ridic.Params.GetString(bm.췆췣() + field) != string.Empty)
                    {
                        report.SetValue(field, bm.췥(), bm.춐());
                        report.SetValue(field, bm.췊(), true);
                        report.SetValue(field, bm.췰췅(), System.Drawing.Color.DarkOrange);
                    }
                    else
                    {
                        // In this mode, fields without a bm.췆췣() entry are coloured Yellow even
                        // when their marker text is empty.
                        report.SetValue(field, bm.췰췅(), System.Drawing.Color.Yellow);
                        report.SetValue(field, bm.췊(), true);
                        report.SetValue(field, bm.췥(), ridic.Params.GetString(bm.췗춆() + field));
                    }
                }
            }
        }
    }
}
