/*
 * Builds a yearly driver report. It walks the chosen interval one day at a time, sums each day's
 * activity and document values, and writes them into template blocks as month rows and year
 * totals. MakeReport is the entry point: it stores the app info and driver data, loads the driver
 * record and the localized template, then calls UpdateReport, which clears the document and
 * regenerates it. The constructors that take data fill a parameter object and run MakeReport at
 * once. Clicks on active items edit a text parameter, show help or change a setting, and then
 * rebuild the report unless the called helper asked to cancel.
 */
using System;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
    public partial class r006PodPraceRidYear : milaBexReport
    {
        /// <summary>
        /// Application info taken from the parameters in MakeReport. UpdateReport reads it for the
        /// page header, so it must be set before any rebuild.
        /// </summary>
        bbDBAppInfo info;
        /// <summary>
        /// Driver data whose interval, activity items, documents and holidays drive all totals. The
        /// initial empty instance is replaced in MakeReport.
        /// </summary>
        bbDataIVRidic data = new bbDataIVRidic();
        /// <summary>
        /// Driver record loaded by ID in MakeReport; its name is printed in the header.
        /// </summary>
        bbRIDIC ridic;
        /// <summary>
        /// Set through ref by the help and setting helpers to skip the next rebuild.
        /// ActiveItemClicked clears it again after one skip.
        /// </summary>
        bool cancelupdate;

        /// <summary>
        /// Leaves info and the driver record unset, so MakeReport must run before UpdateReport can
        /// be called.
        /// </summary>
        public r006PodPraceRidYear()
        {
        }

        public override string ReportID
        {
            get { return REPLNG.r006; }
        }

        /// <summary>
        /// Returns the same value as ReportID, cast to string.
        /// </summary>
        public override string ReportName
        {
            get { return (string)REPLNG.r006; }
        }

        public override string ReportDescription
        {
            get { return (string)REPLNG.LOC_vykazy_ridice; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            // A new group object is created on each read.
            get { return new grpDriver(); }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[0];
            }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return Welmerio.Reports.Resources.control; }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // Parameters the caller must supply before MakeReport: app info, the interval, the
                // driver and that driver's data.
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval,
                    milaBexReportParams.ReportParamType.Ridic,
                    milaBexReportParams.ReportParamType.DataRidic
                };
            }
        }

        /// <summary>
        /// Builds the report from driver data that is already loaded. The interval and driver ID
        /// are taken from that data rather than from separate arguments.
        /// </summary>
        public r006PodPraceRidYear(bbDBAppInfo info, bbDataIVRidic data)
        {
            milaBexReportParams param = new milaBexReportParams(info);
            param.CAS_OD = data.CAS_OD;
            param.CAS_DO = data.CAS_DO;
            param.DataDriver = data;
            param.ID_RIDICI = data.Ridic.ID_RIDICI;
            MakeReport(param);
        }

        /// <summary>
        /// Loads the driver data for the interval and driver ID first, then builds the report the
        /// same way as the data-based constructor.
        /// </summary>
        public r006PodPraceRidYear(bbDBAppInfo info, DateTime casod, DateTime casdo, long id_ridic)
        {
            data = rXXX.GetDriverDataIV(info, casod, casdo, id_ridic);
            milaBexReportParams param = new milaBexReportParams(info);
            param.CAS_OD = casod;
            param.CAS_DO = casdo;
            param.DataDriver = data;
            param.ID_RIDICI = id_ridic;
            MakeReport(param);
        }

        /// <summary>
        /// Stores info and data before loading the driver and template because UpdateReport reads
        /// all of them. The commander is disposed once the driver record is loaded, and the
        /// template is localized before any block is added from it.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            info = reportparams.Info;
            data = reportparams.DataDriver;
            using (var c = info.Database.CreateCommander())
            {
                ridic = bbRIDIC.LoadByID(c, reportparams.ID_RIDICI);
            }
            Template = bbReportItemDocument.LoadFromResource(Welmerio.Reports.Resources.r006);
            Template.Localize(this.GetType());
            UpdateReport();
        }

        public void UpdateReport()
        {
            // Clearing first makes each call a full rebuild, so repeated clicks do not append
            // blocks to the previous output.
            this.Pages.ClearDocument();
            AddBlock(REPBLOCKS.BEGIN_PAGE);
            rXXX.HeadService(this, info, LicenseInfo.MULTILICENSE);
            Fmt.SetReportInterval(this, data.CAS_OD, data.CAS_DO);

            SetValue(REPLNG.p006_Ridic, REPPROPS.Text, ridic.STR_RIDIC);
            SetValue(REPLNG.zpetrerundle, REPPROPS.Text, xRFmt.ReportNote());

            AddBlock(REPBLOCKS.HEADER);

            SetValue(REPLNG.p006_Vytisteno, REPPROPS.Text, DateTime.Today.ToLongDateString());
            // The day cursor starts at local midnight of the interval start and runs while it is
            // not past one day before the local interval end. For example, an interval from 1
            // January 00:00 to 1 January of the next year 00:00 visits every day through 31
            // December.
            DateTime dfrom = bbDateTime.StartOfTheDay(data.CAS_OD.ToLocalTime());
            DateTime dto = data.CAS_DO.ToLocalTime().AddDays(-1);
            // oldmonth and oldyear hold the period the running totals belong to. newyear starts at
            // 0, so the very first day always emits a year divider.
            int oldmonth = dfrom.Month;
            int oldyear = dfrom.Year;
            int newyear = 0;
            // days counts the closed months of the current year and is the divisor for the yearly
            // averages.
            int days = 0;

            // Day values are overwritten for each day. Month totals collect days until a month
            // break, and year totals collect months until a year break.
            double dayd = 0;
            double dayn = 0;
            double dayt = 0;
            double dayu = 0;
            double dayss = 0;
            double dayd4r = 0;
            double dayd4r_weekend = 0;
            double daypn_svatek = 0;
            double dayuv = 0;

            double monthd = 0;
            double monthn = 0;
            double montht = 0;
            double monthu = 0;
            double monthss = 0;
            double monthd4r = 0;
            double monthd4r_weekend = 0;
            double monthpn_do31 = 0;
            double monthpn_nad31 = 0;
            double monthpn_svatek = 0;
            double monthuv = 0;

            double yeard = 0;
            double yearn = 0;
            double yeart = 0;
            double yearu = 0;
            double yearss = 0;
            double yeard4r = 0;
            double yeard4r_weekend = 0;
            double yearpn_do31 = 0;
            double yearpn_nad31 = 0;
            double yearpn_svatek = 0;
            double yearuv = 0;

            while (dfrom <= dto)
            {
                // A month break flushes the previous month: its name comes from the day before the
                // cursor, its totals go into the year totals, and the month totals restart at
                // zero. This check runs before the year check, so on 1 January the December row is
                // written before the year totals.
                if (oldmonth != dfrom.Month)
                {
                    // new month
                    AddBlock(REPBLOCKS.MONTH);
                    SetValue(REPLNG.mesic, REPPROPS.Text, bbDateTime.MonthName(dfrom.AddDays(-1).Month));
                    SetValue(REPLNG.cell_mesic_denni, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthd));
                    SetValue(REPLNG.cell_mesic_nocni, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthn));
                    SetValue(REPLNG.cell_mesic_davky, REPPROPS.Text, bbReport.GetSumUnitHodMin(montht));
                    SetValue(REPLNG.cell_mesic_d4r, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthu));
                    SetValue(REPLNG.cell_mesic_praceopc, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthpn_svatek));
                    SetValue(REPLNG.cell_mesic_casnadzapocet, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthpn_do31));
                    SetValue(REPLNG.cell_mesic_casnadzapocet_hpp, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthpn_nad31));
                    SetValue(REPLNG.cell_mesic_pracepocit, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthss));
                    SetValue(REPLNG.cell_mesic_pracenad, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthd4r_weekend));
                    SetValue(REPLNG.cell_day_d4r_weekend, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthd4r));
                    SetValue(REPLNG.sl_prauwsvatek, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthuv));

                    yeard += monthd;
                    yearn += monthn;
                    yeart += montht;
                    yearu += monthu;
                    yearss += monthss;
                    yeard4r += monthd4r;
                    yeard4r_weekend += monthd4r_weekend;
                    yearpn_do31 += monthpn_do31;
                    yearpn_nad31 += monthpn_nad31;
                    yearpn_svatek += monthpn_svatek;
                    yearuv += monthuv;

                    monthd = 0;
                    monthn = 0;
                    montht = 0;
                    monthu = 0;
                    monthss = 0;
                    monthd4r = 0;
                    monthd4r_weekend = 0;
                    monthpn_do31 = 0;
                    monthpn_nad31 = 0;
                    monthpn_svatek = 0;
                    monthuv = 0;

                    days++;
                    oldmonth = dfrom.Month;
                }

                // A year break always comes on the same day as a month break, so days is at least
                // 1 here and the guard only keeps the divisor nonzero. Averages divide by closed
                // months; for example, a year sum of 1200 over 12 months gives 100.
                if (oldyear != dfrom.Year)
                {
                    // new year
                    AddBlock(REPBLOCKS.YEAR);
                    if (days == 0) days = 1;
                    SetValue(REPLNG.celkem_denni, REPPROPS.Text, bbReport.GetSumUnitHodMin(yeard));
                    SetValue(REPLNG.celkem_denni_priprum, REPPROPS.Text, bbReport.GetSumUnitHodMin(yeard / days));
                    SetValue(REPLNG.celkem_nocni, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearn));
                    SetValue(REPLNG.celkem_davky, REPPROPS.Text, bbReport.GetSumUnitHodMin(yeart));
                    SetValue(REPLNG.celkem_d4r, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearu));
                    SetValue(REPLNG.celkem_praceopc, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearpn_svatek));
                    SetValue(REPLNG.celkem_casnadzapocet, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearpn_do31));
                    SetValue(REPLNG.celkem_casnadzapocet_hpp, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearpn_nad31));
                    SetValue(REPLNG.celkem_pracepocit, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearss));
                    SetValue(REPLNG.celkem_pracenad, REPPROPS.Text, bbReport.GetSumUnitHodMin(yeard4r_weekend));
                    SetValue(REPLNG.celkem_d4r_weekend, REPPROPS.Text, bbReport.GetSumUnitHodMin(yeard4r));
                    SetValue(REPLNG.celkem_pracesvatek, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearuv));
                    // This average divides the duty total yearuv, not the day total whose average
                    // is set above.
                    SetValue(REPLNG.celkem_celkemprace_priprum, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearuv / days));

                    yeard = 0;
                    yearn = 0;
                    yeart = 0;
                    yearu = 0;
                    yearss = 0;
                    yeard4r = 0;
                    yeard4r_weekend = 0;
                    yearpn_do31 = 0;
                    yearpn_nad31 = 0;
                    yearpn_svatek = 0;
                    yearuv = 0;

                    // Resetting days and oldyear starts the month count and the totals for the new
                    // year.
                    days = 0;
                    oldyear = dfrom.Year;
                }

                // Kept apart from the year-total check so that a divider is also written before
                // the first day, when no totals exist yet.
                if (newyear != dfrom.Year)
                {
                    // year divider
                    AddBlock(REPBLOCKS.YEARDIVIDER);
                    SetValue(REPLNG.vozidlo, REPPROPS.Text, dfrom.Year.ToString());
                    newyear = dfrom.Year;
                }

                // Each sum covers the one-day window from the cursor to the next midnight and
                // counts only valid items with the given property.
                dayd = data.Aetr.Items.SumLocal(dfrom, dfrom.AddDays(1), new string[] { VLASTNOSTI.MimoPracDB }, bbVAZEBNI_STAV.Valid);
                dayn = data.Aetr.Items.SumLocal(dfrom, dfrom.AddDays(1), new string[] { VLASTNOSTI.MimoPracNB }, bbVAZEBNI_STAV.Valid);
                dayt = data.Aetr.Items.SumLocal(dfrom, dfrom.AddDays(1), new string[] { VLASTNOSTI.PohPer }, bbVAZEBNI_STAV.Valid);
                dayu = data.Aetr.Items.SumLocal(dfrom, dfrom.AddDays(1), new string[] { VLASTNOSTI.UvPraceTrv }, bbVAZEBNI_STAV.Valid);
                // The two document fields are summed over the same one-day window.
                dayd4r = data.Doklady.Sum(DOHLPOL.PRACE_NAD_ROZSAH_PRACOVNI_DOBY, dfrom, dfrom.AddDays(1));
                dayd4r_weekend = data.Doklady.Sum(DOHLPOL.PRACE_NAD_PRACOVNI_DOBU, dfrom, dfrom.AddDays(1));
                // GetDuty writes the day's duty value into dayuv from the four activity sums just
                // computed.
                bbReport.GetDuty(ref dayuv, dayd, dayn, dayt, dayu);

                // On a holiday the whole duty value counts as holiday work; on any other day the
                // holiday amount is zero.
                if (data.Svatky.JeSvatek(dfrom))
                {
                    daypn_svatek = dayuv;
                }
                else
                {
                    daypn_svatek = 0;
                }
                // Days whose three activity sums total zero add nothing to the month's activity
                // and duty totals, though their document values below still count.
                double all = dayd + dayn + dayt;

                // The month break above has already set oldmonth to the cursor's month, so this
                // condition holds on every day.
                if (oldmonth == dfrom.Month)
                {
                    if (all > 0)
                    {
                        // Saturday and Sunday duty goes into monthd4r and weekday duty into
                        // monthd4r_weekend. The month and year cells print each of them as it is
                        // assigned.
                        if (dfrom.DayOfWeek == DayOfWeek.Saturday || dfrom.DayOfWeek == DayOfWeek.Sunday)
                        {
                            monthd4r += dayuv;
                        }
                        else
                        {
                            monthd4r_weekend += dayuv;
                        }

                        monthd += dayd;
                        monthn += dayn;
                        montht += dayt;
                        monthu += dayu;
                        monthss += dayss;
                        monthpn_svatek += daypn_svatek;
                        monthuv += dayuv;
                    }
                    // Only positive document values are added, so zero or negative entries leave
                    // the month totals unchanged.
                    if (dayd4r > 0)
                    {
                        monthpn_do31 += dayd4r;
                    }
                    if (dayd4r_weekend > 0)
                    {
                        monthpn_nad31 += dayd4r_weekend;
                    }
                }
                // Adding one day to local midnight keeps the cursor on day starts.
                dfrom = dfrom.AddDays(1);
            }
            // The loop writes a month or a year only when the next one begins, so the last month
            // and the last year are flushed here. After the loop the cursor is one day past the
            // last visited day, so the month name is that day's month. With an empty interval
            // these blocks still appear, with zero totals.
            AddBlock(REPBLOCKS.MONTH);
            SetValue(REPLNG.mesic, REPPROPS.Text, bbDateTime.MonthName(dfrom.AddDays(-1).Month));
            SetValue(REPLNG.cell_mesic_denni, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthd));
            SetValue(REPLNG.cell_mesic_nocni, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthn));
            SetValue(REPLNG.cell_mesic_davky, REPPROPS.Text, bbReport.GetSumUnitHodMin(montht));
            SetValue(REPLNG.cell_mesic_d4r, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthu));
            SetValue(REPLNG.cell_mesic_praceopc, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthpn_svatek));
            SetValue(REPLNG.cell_mesic_casnadzapocet, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthpn_do31));
            SetValue(REPLNG.cell_mesic_casnadzapocet_hpp, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthpn_nad31));
            SetValue(REPLNG.cell_mesic_pracepocit, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthss));
            SetValue(REPLNG.cell_mesic_pracenad, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthd4r_weekend));
            SetValue(REPLNG.cell_day_d4r_weekend, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthd4r));
            SetValue(REPLNG.sl_prauwsvatek, REPPROPS.Text, bbReport.GetSumUnitHodMin(monthuv));

            yeard += monthd;
            yearn += monthn;
            yeart += montht;
            yearu += monthu;
            yearss += monthss;
            yeard4r += monthd4r;
            yeard4r_weekend += monthd4r_weekend;
            yearpn_do31 += monthpn_do31;
            yearpn_nad31 += monthpn_nad31;
            yearpn_svatek += monthpn_svatek;
            yearuv += monthuv;

            // Counting the final month here keeps the last year's averages on the same per-month
            // basis as the years closed inside the loop.
            days++;

            // new year
            AddBlock(REPBLOCKS.YEAR);
            if (days == 0) days = 1;
            SetValue(REPLNG.celkem_denni, REPPROPS.Text, bbReport.GetSumUnitHodMin(yeard));
            SetValue(REPLNG.celkem_denni_priprum, REPPROPS.Text, bbReport.GetSumUnitHodMin(yeard / days));
            SetValue(REPLNG.celkem_nocni, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearn));
            SetValue(REPLNG.celkem_davky, REPPROPS.Text, bbReport.GetSumUnitHodMin(yeart));
            SetValue(REPLNG.celkem_d4r, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearu));
            SetValue(REPLNG.celkem_praceopc, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearpn_svatek));
            SetValue(REPLNG.celkem_casnadzapocet, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearpn_do31));
            SetValue(REPLNG.celkem_casnadzapocet_hpp, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearpn_nad31));
            SetValue(REPLNG.celkem_pracepocit, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearss));
            SetValue(REPLNG.celkem_pracenad, REPPROPS.Text, bbReport.GetSumUnitHodMin(yeard4r_weekend));
            SetValue(REPLNG.celkem_d4r_weekend, REPPROPS.Text, bbReport.GetSumUnitHodMin(yeard4r));
            SetValue(REPLNG.celkem_pracesvatek, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearuv));
            SetValue(REPLNG.celkem_celkemprace_priprum, REPPROPS.Text, bbReport.GetSumUnitHodMin(yearuv / days));
        }
        /// <summary>
        /// Supplies the header logo for the one known name and no image for any other.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == REPIMAGES.HLAVICKA_LOGO) return Welmerio.Reports.Resources.bbmlogos;
            return null;
        }

        /// <summary>
        /// Opens an edit dialog filled with the named parameter's current value and stores the
        /// edited text only when it is confirmed with OK. The dialog is disposed afterward in
        /// either case.
        /// </summary>
        public void XText(string name)
        {
            using (var f = new frmbbReportEditText(REPParams.GetParam(name)))
            {
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    REPParams.SetParam(name, f.TEXT);
                }
            }
        }

        /// <summary>
        /// Each matching item name triggers its action. The report is then rebuilt on every click,
        /// including clicks on items that match no name, unless a help or setting helper set
        /// cancelupdate. A skipped rebuild resets the flag, so the next click rebuilds again.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == REPLNG.p006_ridic_edit) XText(item.Name);
            if (item.Name == REPLNG.p006_help) rXXX.XHelp(REPLNG.LOC_vykazy_sumy, ref cancelupdate);
            if (item.Name == REPLNG.hlp021) rXXX.XHelp(REPLNG.LOC_vykazy_help6, ref cancelupdate);
            // Passes the print option and the begin-page block names to the setting helper, which
            // may cancel the rebuild.
            if (item.Name == REPLNG.p006_print_xlsx) rXXX.XSet(new string[]{ REPLNG.p006_print_xlsx, REPLNG.BEGIN_PAGE }, ref cancelupdate);

            if (!cancelupdate)
            {
                UpdateReport();
            }
            else
            {
                cancelupdate = false;
            }
        }

    }
}
