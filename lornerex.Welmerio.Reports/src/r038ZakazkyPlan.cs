/*
 * Builds a printable plan of the orders loaded for a chosen period. For each order it can also
 * list the driver shifts planned for that order's vehicle, and the timing of each of the order's
 * stops. The constructor clamps the period and calls UpdateReport. UpdateReport reloads the
 * template, writes the header values, then appends one order block per loaded row, each followed
 * by the optional driver and stop blocks. Report parameters decide whether those optional blocks
 * appear. ActiveItemClicked toggles them and then rebuilds the whole document, so every click ends
 * in a full reload from the database.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;
using System.Linq;

namespace lornerex.Welmerio.Reports
{
    public class r038ZakazkyPlan : bbReport
    {

        /// <summary>
        /// Application context used to open database commanders and passed to the helpers that edit
        /// report parameters.
        /// </summary>
        private bbDBAppInfo rep_info;
        /// <summary>
        /// Start and end of the reported period; both stay at DateTime.MinValue unless the period
        /// constructor ran.
        /// </summary>
        private DateTime rep_rep_DOD = DateTime.MinValue;
        private DateTime rep_rep_DDO = DateTime.MinValue;

        public r038ZakazkyPlan(bbDBAppInfo info, DateTime casod, DateTime casdo)
        {
            // The start is never earlier than the current moment, so a start of yesterday becomes
            // now.
            if (casod < DateTime.Now)
            {
                casod = DateTime.Now;
            }

            // Checked after the clamp. A period lying wholly in the past, e.g. both ends last
            // week, ends up starting now and ending seven days from now.
            if (casod > casdo)
            {
                casdo = DateTime.Now.AddDays(7);
            }

            rep_info = info;
            rep_rep_DOD = casod;
            rep_rep_DDO = casdo;

            // The report is built right away, so the object is complete as soon as it is
            // constructed.
            UpdateReport();
        }

        /// <summary>
        /// Only loads and localizes the template, with no database context or period.
        /// </summary>
        public r038ZakazkyPlan(bbLng lng)
        {
            PrepareLoadResources();
        }

        private void PrepareLoadResources()
        {
            // Reloaded on every rebuild as well as here, so each UpdateReport starts from the
            // template again.
            Template = bbReportItemDocument.LoadFromResource(Resources.zakazky);
            Template.Localize(GetType());
        }

        public void UpdateReport()
        {
            // Clears pages from any earlier build, so calls made after clicks replace the document
            // instead of appending to it.
            Pages.ClearDocument();

            using (bbDBCommander sln_db = rep_info.Database.CreateCommander())
            {
                PrepareLoadResources();

                AddBlock(bm.Report);

                // An empty firm parameter falls back to the localized default firm name.
                if (REPParams.GetParam(bm.REP_PARAM_FIRM) == string.Empty)
                {
                    SetValue(bm.REP_PARAM_FIRM, bm.cStrValue, REPLNG.initFirmName);
                }
                else
                {
                    SetValue(bm.REP_PARAM_FIRM, bm.cStrValue, REPParams.GetParam(bm.REP_PARAM_FIRM));
                }
                Fmt.SetReportInterval(this, rep_rep_DOD, rep_rep_DDO);
                // The toggle items display the raw parameter text; an empty string is what the
                // loop below treats as switched off.
                SetValue(bm.REP_PARAM_SHOW_DRIVER, bm.cStrValue, REPParams.GetParam(bm.REP_PARAM_SHOW_DRIVER_PLAN));
                SetValue(bm.REP_PARAM_SHOW_PLUS, bm.cStrValue, REPParams.GetParam(bm.REP_PARAM_SHOW_DELAY_INFO));

                rXXX.FootService(this, rep_info);

                object[] data = bbZAKAZKY.Load(sln_db, 0, 0, rep_rep_DOD, rep_rep_DDO);
                // Orders are sorted ascending by order id before their blocks are written.
                bbPropertyComparer comparer = new bbPropertyComparer();
                comparer.Add(bm.ID_ZAKAZKY, true);
                object[] zakazky = comparer.SortArray(data.ToArray());

                foreach (bbZAKAZKY zakazka in zakazky)
                {
                    AddBlock(bm.REP_PARAM_ZAKAZKA);

                    SetValue(bm.REP_PARAM_CAS_OD, bm.cStrValue, zakazka.CAS_OD.ToLocalTime().ToString(bm.rep_DD_MM_YYHH_MMSS));
                    SetValue(bm.REP_PARAM_CAS_DO, bm.cStrValue, zakazka.CAS_DO.ToLocalTime().ToString(bm.rep_DD_MM_YYHH_MMSS));

                    SetValue(bm.REP_PARAM_ZAKAZKA_CISLO, bm.cStrValue, zakazka.CISLOZAK);
                    SetValue(bm.REP_PARAM_ZAKAZKA_FIRMA, bm.cStrValue, zakazka.STR_FIRMA + bm.rep_Space1 + zakazka.POZNAMKA + bm.rep_Space2);
                    SetValue(bm.REP_PARAM_ZAKAZKA_VOZIDLO, bm.cStrValue, zakazka.STR_VOZIDLO);

                    // Driver shifts are loaded for the order's vehicle over the order's own time
                    // window, not over the report period.
                    if (REPParams.GetParam(bm.REP_PARAM_SHOW_DRIVER_PLAN) != string.Empty)
                    {
                        data = bbRIDICI_PLAN.Load(sln_db, 0, zakazka.ID_VOZIDLA, zakazka.CAS_OD, zakazka.CAS_DO);
                        // Sorted with the comparer created for the orders.
                        object[] plany = comparer.SortArray(data);
                        foreach (bbRIDICI_PLAN plan in plany)
                        {
                            AddBlock(bm.REP_PARAM_RIDIC_PLAN);
                            SetValue(bm.REP_PARAM_CAS_OD, bm.cStrValue, plan.CAS_OD.ToLocalTime().ToString(bm.rep_DD_MM_YYHH_MMSS));
                            SetValue(bm.REP_PARAM_CAS_DO, bm.cStrValue, plan.CAS_DO.ToLocalTime().ToString(bm.rep_DD_MM_YYHH_MMSS));
                            SetValue(bm.REP_PARAM_RIDIC, bm.cStrValue, plan.STR_RIDIC);
                        }
                    }

                    if (REPParams.GetParam(bm.REP_PARAM_SHOW_DELAY_INFO) != string.Empty)
                    {
                        // Stop details of this order, written only when the delay-info parameter
                        // is non-empty.
                        bbZAKAZKY_DATA[] daty = bbZAKAZKY_DATA.Load(sln_db, zakazka.ID_ZAKAZKY);

                        // The separator is added only when the order has at least one detail row,
                        // so orders without stops get no empty divider.
                        if (daty.Length > 0)
                        {
                            AddBlock(bm.REP_PARAM_PLUS_SEPARATOR);
                        }

                        // Adds the ORDER key to the same comparer that sorts the orders and the
                        // shifts.
                        comparer.Add(bm.ORDER, true);

                        foreach (bbZAKAZKY_DATA data_zak in comparer.SortArray(daty))
                        {
                            AddBlock(bm.REP_PARAM_PLUS_INFO);

                            SetValue(bm.REP_PARAM_ZAKAZKA_TYP, bm.cStrValue, data_zak.TYP_STR);
                            SetValue(bm.REP_PARAM_ZAKAZKA_FIRMA, bm.cStrValue, data_zak.DESTINACE_NAZEV);
                            SetValue(bm.REP_PARAM_ZAKAZKA_KONTAKT, bm.cStrValue, data_zak.KONTAKT);

                            // A year after 1990 counts as a recorded actual time. Older values,
                            // such as DateTime.MinValue, mean no actual time yet and go to the
                            // else branch.
                            if (data_zak.CAS_SKUT.Year > 1990)
                            {
                                SetValue(bm.REP_PARAM_ZAKAZKA_SKU, bm.cStrValue, data_zak.CAS_SKUT.ToLocalTime().ToString(bm.rep_DD_MM_YYHH_MMSS));
                                SetValue(bm.REP_PARAM_ZAKAZKA_CILL, bm.cStrValue, data_zak.CAS_PLAN.ToLocalTime().ToString(bm.rep_DD_MM_YYHH_MMSS));

                                TimeSpan time = TimeSpan.Zero;
                                // Actual time before the planned one: more than 30 minutes apart
                                // is DarkOrange, otherwise DarkGreen.
                                if (data_zak.CAS_PLAN > data_zak.CAS_SKUT)
                                {
                                    time = data_zak.CAS_PLAN - data_zak.CAS_SKUT;
                                    if (time.TotalMinutes > 30)
                                    {
                                        SetValue(bm.REP_PARAM_ZAKAZKA_TIME_INFO, bm.cForeColor, Color.DarkOrange);
                                    }
                                    else
                                    {
                                        SetValue(bm.REP_PARAM_ZAKAZKA_TIME_INFO, bm.cForeColor, Color.DarkGreen);
                                    }
                                }
                                else if (data_zak.CAS_PLAN < data_zak.CAS_SKUT)
                                {
                                    // Actual time after the planned one. More than 30 minutes is
                                    // Red: planned 10:00 and actual 10:45 gives 45 minutes.
                                    // Anything up to 30 minutes stays DarkGreen.
                                    time = data_zak.CAS_SKUT - data_zak.CAS_PLAN;
                                    if (time.TotalMinutes > 30)
                                    {
                                        SetValue(bm.REP_PARAM_ZAKAZKA_TIME_INFO, bm.cForeColor, Color.Red);
                                    }
                                    else
                                    {
                                        SetValue(bm.REP_PARAM_ZAKAZKA_TIME_INFO, bm.cForeColor, Color.DarkGreen);
                                    }
                                }
                                else
                                {
                                    // An exact match keeps time at zero and colours it Green.
                                    SetValue(bm.REP_PARAM_ZAKAZKA_TIME_INFO, bm.cForeColor, Color.Green);
                                }

                                // Only the absolute difference in minutes is printed; its
                                // direction shows only through the colour set above.
                                SetValue(bm.REP_PARAM_ZAKAZKA_TIME_INFO, bm.cStrValue, Fmt.DateTimeToHMString(time.TotalMinutes));
                            }
                            else
                            {
                                // Without an actual time, only the planned time is shown and the
                                // difference cell gets the empty-date text.
                                SetValue(bm.REP_PARAM_ZAKAZKA_CILL, bm.cStrValue, data_zak.CAS_PLAN.ToLocalTime().ToString(bm.rep_DD_MM_YYHH_MMSS));
                                SetValue(bm.REP_PARAM_ZAKAZKA_SKU, bm.cStrValue, string.Empty);
                                SetValue(bm.REP_PARAM_ZAKAZKA_TIME_INFO, bm.cStrValue, bm.rep_EMPTYDATE);
                            }
                        }
                    }
                }
            }
        }

        public override System.Drawing.Image GetImage(string name)
        {
            // Resolves the info icon the template refers to by name; other names yield no image.
            if (name == bm.REP_INFO)
            {
                return Resources.infoicon;
            }
            return null;
        }

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Clicking the firm item edits its text and the two toggle items flip their
            // parameters. Any click, including on other items, rebuilds the report.
            if (item.Name == bm.REP_PARAM_FIRM)
            {
                ReportHelper.EditTextParam(rep_info, item.Name);
            }

            if (item.Name == bm.REP_PARAM_SHOW_DRIVER)
            {
                ReportHelper.ToggleParam(rep_info, bm.REP_PARAM_SHOW_DRIVER_PLAN);
            }

            if (item.Name == bm.REP_PARAM_SHOW_PLUS)
            {
                ReportHelper.ToggleParam(rep_info, bm.REP_PARAM_SHOW_DELAY_INFO);
            }

            UpdateReport();
        }
    }
}
