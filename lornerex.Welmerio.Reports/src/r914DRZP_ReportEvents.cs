/*
 * Static helpers write control, driver-entry, user and vehicle data into named items of a bbReport
 * and toggle checkbox-style flags kept in the driver entry's Params. Each SetReportValues overload
 * covers one source. The driver-entry overload also enables or disables the fields under each
 * checkbox depending on its stored flag. XText switches a flag between YEAH and empty and clears
 * the flag's dependent fields. r914DRZP calls these from UpdateReport and ActiveItemClicked.
 */
using System.Text;
using System.Drawing.Drawing2D;

using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.Welmerio.Reports;


namespace lornerex.Welmerio.Reports
{
    internal class r914DRZP_ReportEvents : bbReport
    {
        public static void SetReportValues(bbReport report, bbKONTROLA kontrola)
        {
            report.SetValue(bm.ctlReportOD, bm.ctlB, kontrola.CJ);

            // ToLocalTime treats a CAS of Unspecified kind as UTC; the date is shown in long form
            // and the time in short form.
            report.SetValue(bm.ctlReportDATUM, bm.ctlB, kontrola.CAS.ToLocalTime().ToLongDateString());

            report.SetValue(bm.ctlReportCAS, bm.ctlB, kontrola.CAS.ToLocalTime().ToShortTimeString());

            report.SetValue(bm.ctlOD, bm.ctlB, kontrola.MISTO_KONTROLY);
        }

        /// <summary>
        /// For Jizda, Prerusena and Odeslal, the dependent fields are enabled by any non-empty
        /// stored flag, not only YEAH.
        /// </summary>
        public static void SetReportValues(bbReport report, bbKONTROLARIDICI kontrolaRidici)
        {
            r9XX.SetValue(report, kontrolaRidici, bm.ctlJizda);

            if (kontrolaRidici.Params.GetString(bm.ctlJizda) != string.Empty)
            {
                report.SetValue(bm.ctlJizdaBunka, bm.ctlA, true);
                report.SetValue(bm.ctlJizdaCislo, bm.ctlA, true);
            }
            else
            {
                report.SetValue(bm.ctlJizdaBunka, bm.ctlA, false);
                report.SetValue(bm.ctlJizdaCislo, bm.ctlA, false);
            }

            r9XX.SetValue(report, kontrolaRidici, bm.ctlPrerusena);

            if (kontrolaRidici.Params.GetString(bm.ctlPrerusena) != string.Empty)
            {
                report.SetValue(bm.ctlPrerusenaOd, bm.ctlA, true);
            }
            else
            {
                report.SetValue(bm.ctlPrerusenaOd, bm.ctlA, false);
            }

            r9XX.SetValue(report, kontrolaRidici, bm.ctlOdeslal);

            if (kontrolaRidici.Params.GetString(bm.ctlOdeslal) != string.Empty)
            {
                report.SetValue(bm.ctlOdeslalCislo, bm.ctlA, true);
                report.SetValue(bm.ctlOdeslalJmeno, bm.ctlA, true);
            }
            else
            {
                report.SetValue(bm.ctlOdeslalCislo, bm.ctlA, false);
                report.SetValue(bm.ctlOdeslalJmeno, bm.ctlA, false);
            }

            r9XX.SetValue(report, kontrolaRidici, bm.ctlPrevzal);

            // Unlike the sections above, Prevzal enables its name field only when the flag equals
            // YEAH exactly.
            if (kontrolaRidici.Params.GetString(bm.ctlPrevzal) == bm.YEAH)
            {
                report.SetValue(bm.ctlPrevzalJmeno, bm.ctlA, true);
            }
            else
            {
                report.SetValue(bm.ctlPrevzalJmeno, bm.ctlA, false);
            }
        }

        /// <summary>
        /// Shows the place stored in the user's Params, then the six driver-entry text fields
        /// listed below.
        /// </summary>
        public static void SetReportValues(bbReport report, bbKONTROLARIDICI kontrolaRidici, bbKONTROLA kontrola, bbKONTROLAUZIVATEL user)
        {
            report.SetValue(bm.ctlReportMISTO, bm.ctlB, user.Params.GetString(bm.ctlReportMISTO));
            r9XX.UserSet(report, user);

            r9XX.SetValue(report, kontrolaRidici, new string[]
            {
            bm.ctlJizdaBunka,bm.ctlJizdaCislo,
            bm.ctlPrerusenaOd,
            bm.ctlOdeslalCislo,bm.ctlOdeslalJmeno,
            bm.ctlPrevzalJmeno
            });
        }

        /// <summary>
        /// Without a tractor, its plate and type items are deactivated. Without a trailer, the
        /// plate is only set to an empty string.
        /// </summary>
        public static void
            SetReportValues(bbReport report, bbKONTROLAVOZIDLA vehicle, bbKONTROLAVOZIDLA vehicleUS)
        {
            if (vehicle != null)
            {
                report.SetValue(bm.CONTROLSPZ, bm.ctlB, vehicle.SPZ);
                r9XX.SetValueTable(report, bm.ctlPrerusenaSPZTyp, vehicle.TYP);
            }
            else
            {
                r9XX.SetValueDeActive(report, new string[] { bm.CONTROLSPZ, bm.ctlPrerusenaSPZTyp });
            }

            if (vehicleUS != null)
            {
                report.SetValue(bm.CONTROLSPZUS, bm.ctlB, vehicleUS.SPZ);
            }
            else
            {
                report.SetValue(bm.CONTROLSPZUS, bm.ctlB, string.Empty);
            }
        }

        /// <summary>
        /// With no driver entry, the name and birth-date items are emptied instead of filled.
        /// </summary>
        public static void SetDriverValues(bbReport report, bbKONTROLARIDICI kontrolaRidici)
        {
            if (kontrolaRidici != null)
            {
                report.SetValue(bm.ctlODESL, bm.ctlB, kontrolaRidici.STR_RIDIC);
                r9XX.SetValueTable(report, bm.ctlDATNAROZ, kontrolaRidici.DATNAROZ);
            }
            else
            {
                r9XX.SetValueEmpty(report, new string[] { bm.ctlODESL, bm.ctlDATNAROZ });
            }
        }

        /// <summary>
        /// A flag equal to YEAH is cleared; any other value, including empty, becomes YEAH. Both
        /// branches set the dependent fields to empty. For example, Jizda "" becomes YEAH and
        /// clears JizdaBunka and JizdaCislo.
        /// </summary>
        public static void XText(bbKONTROLARIDICI kontrolaRidici, string id, string[] others)
        {
            string newText;

            if (kontrolaRidici.Params.GetString(id) == bm.YEAH)
            {
                kontrolaRidici.Params.SetString(id, string.Empty);
                newText = string.Empty;
            }
            else
            {
                kontrolaRidici.Params.SetString(id, bm.YEAH);
                newText = string.Empty;
            }

            foreach (string other in others)
            {
                kontrolaRidici.Params.SetString(other, newText);
            }
        }
    }
}
