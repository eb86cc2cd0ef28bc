/*
 * Builds a printable driver timesheet over a chosen time range. MakeReport reads the driver, the
 * range and the application info from the parameters, loads the driver record and the driver's
 * activity data through one database commander, reloads the template and calls UpdateReport.
 * UpdateReport clears the document and rebuilds it from those fields. It walks the range one local
 * day at a time and, inside each day, in slices cut at the ends of the two norm intervals, writing
 * a detail row per slice, a norm header when a norm changes, and weekly and final total blocks.
 * ActiveItemClicked reacts to clicks on active report items and calls UpdateReport again unless a
 * handler sets skipUpdate, so the document can be rebuilt many times from the same loaded data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using lornerex.App;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.Core;
using lornerex.Welmerio;
using lornerex.Welmerio.Objects;
using lornerex.DBII;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Extensions;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Tisk vykazu ridice.
    /// </summary>
    public partial class r004PDW : milaBexReport
    {
        /// <summary>
        /// Set from the report parameters in MakeReport. UpdateReport reads the user name from it
        /// and passes it to the shared header, footer and value helpers, so MakeReport must run
        /// before UpdateReport.
        /// </summary>
        bbDBAppInfo appInfo = null;
        /// <summary>
        /// Loaded by ID in MakeReport. Its name and card number fill the report header.
        /// </summary>
        bbRIDIC driver = null;
        /// <summary>
        /// Click handlers set this through ref to stop ActiveItemClicked from rebuilding the
        /// document. ActiveItemClicked sets it back to false after every click.
        /// </summary>
        bool skipUpdate = false;
        long driverId = 0L;
        /// <summary>
        /// Filled once in MakeReport and read by every UpdateReport run, so a rebuild after a click
        /// works on the same data.
        /// </summary>
        bbDataIVRidic driverData = new bbDataIVRidic();
        DateTime timeFrom = DateTime.MinValue;
        DateTime timeTo = DateTime.MinValue;
        /// <summary>
        /// Start of the last slice UpdateReport processed. After the loop it is used to find the
        /// mankRem8 norm interval for the final red-mark check. It stays at DateTime.MinValue when
        /// the range holds no slice.
        /// </summary>
        DateTime checkTime = DateTime.MinValue;
        /// <summary>
        /// Interval set for the current slice. UpdateReport clears it for each slice, then replaces
        /// it with the night-shift intervals or with one interval that covers the whole slice.
        /// </summary>
        AetrIntervals intervals = new AetrIntervals();


        /// <summary>
        /// Prazdny konstruktor bez jazyka
        /// </summary>
        public r004PDW()
        {

        }


        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="lng"></param>
        public r004PDW(bbLng lng)
        {
            // Loads the template at construction. MakeReport loads it again before each
            // generation.
            SetReportTemplate();
        }

        /// <summary>
        /// Reads the layout from the embedded resource and localizes it for this report type,
        /// replacing any Template object held before.
        /// </summary>
        private void SetReportTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.R004PDW);
            Template.Localize(GetType(), null);
        }


        /// <summary>
        /// ID reportu z tiskove sestavy
        /// </summary>
        public override string ReportID
        {
            // Used as the report identity and also as the prefix of the ReportID + SHOWDETAIL
            // parameter key that UpdateReport writes and reads.
            get { return REPPARAMS.R004; }
        }

        /// <summary>
        /// Jmeno reportu
        /// </summary>
        public override string ReportName
        {
            get { return REPLNG.r931PDW; }
        }

        /// <summary>
        /// Popisek tisk reportu
        /// </summary>
        public override string ReportDescription
        {
            get { return REPLNG.LOC_vykazy_ridice; }
        }


        /// <summary>
        /// Je reportu prirazen do njake skupiny.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            // Each read creates a new group object.
            get { return new grpDriver(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { TAG_PARAMS.MANDATORY, TAG_PARAMS.INHOUSE, TAG_PARAMS.ZTAGAIS }; }
        }


        /// <summary>
        /// Ikona tisk reportu
        /// </summary>
        public override Image ReportIcon
        {
            get { return Properties.Resources.flag_32_cze; }
        }

        /// <summary>
        /// Parameters the caller supplies before MakeReport. AppInfo fills appInfo, Interval gives
        /// CAS_OD and CAS_DO, and Ridic gives ID_RIDICI. DataRidic is listed too, although
        /// MakeReport loads the driver data itself from the database.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                        {
                            milaBexReportParams.ReportParamType.AppInfo,
                            milaBexReportParams.ReportParamType.Interval,
                            milaBexReportParams.ReportParamType.Ridic,
                            milaBexReportParams.ReportParamType.DataRidic,
                        };
            }
        }

        /// <summary>
        /// Vygenerovani tisk sestavy.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // All four fields are set before anything is loaded, because the load calls and
            // UpdateReport read them.
            driverId = reportparams.ID_RIDICI;
            appInfo = reportparams.Info;
            timeFrom = reportparams.CAS_OD;
            timeTo = reportparams.CAS_DO;

            // One commander serves both loads. It is disposed in finally, so it is released even
            // when a load throws, and the exception then leaves MakeReport before the template is
            // touched.
            bbDBCommander c = appInfo.Database.CreateCommander();
            try
            {
                driver = bbRIDIC.LoadByID(c, reportparams.ID_RIDICI);
                // Fills the driverData field for this driver and report range. UpdateReport reads
                // all of its activity, documents and holidays from this object.
                driverData.Load(c, timeFrom, timeTo, driverId, 0L);
            }
            finally
            {
                c.Dispose();
            }

            // Reloads the template, then rebuilds the document from the driver and data loaded
            // just above.
            SetReportTemplate();
            UpdateReport();

        }

        /// <summary>
        /// Rebuilds the whole document from the fields MakeReport sets. It dereferences appInfo and
        /// driver, so MakeReport has to run first. ActiveItemClicked also calls it after a click.
        /// </summary>
        public void UpdateReport()
        {
            // Clearing first means a repeated call produces one fresh copy of the report instead
            // of adding blocks to the old one.
            Pages.ClearDocument();

            AddBlock(REPPARAMS.STRADA);
            rXXX.HeadService(this, appInfo, LicenseInfo.MULTILICENSE);

            SetValue(REPPARAMS.CASDATE, REPPARAMS.DEFINPUT, appInfo.Uzivatel.STR_UZIVATEL);

            Fmt.SetReportInterval(this, timeFrom, timeTo);

            SetValue(REPPARAMS.DRIVER, REPPARAMS.DEFINPUT, driver.STR_RIDIC);
            SetValue(REPPARAMS.CARDNUMB, REPPARAMS.DEFINPUT, driver.CISLOKARTY);

            // Writes the value stored under ReportID + SHOWDETAIL. At each week change the same
            // key decides whether time-of-day details are printed.
            rXXX.SetValue(this, appInfo, ReportID + REPPARAMS.SHOWDETAIL);

            SetValue(REPPARAMS.KLD, REPPARAMS.DEFINPUT, Fmt.KlicDMSPDWString());


            rXXX.FootServicePD(this, appInfo);


            // cas is the start of the current slice and moves to cw at the end of each inner pass.
            // tuCas is the end of the range, and no slice starts at or after it.
            DateTime cas = timeFrom;
            DateTime tuCas = timeTo;
            // i holds the week number of the last WEEK header. Because it starts at 0, the first
            // slice adds a header whenever its week number is not 0.
            int i = 0;

            // y holds the week whose totals are being summed. It starts at the first slice's week,
            // so no TOTALSUM block is written before the first week ends.
            int y = bbDateTime.WeekOfTheYear(cas.ToLocalTime());

            // Weekly sums for TOTALSUM: np5 RIDICI, np6 BEZRIDICE, np7 RIDICIDO, np8 breaks, np9
            // np28, np11 uPRDOD documents, np10 uADM documents, np12 holidays, np13 weekends, np14
            // Saturdays, np15 Sundays and np27 the daily totals. They are reset at each week
            // change.
            double np5 = 0;
            double np6 = 0;
            double np7 = 0;
            double np8 = 0;

            double np9 = 0;
            double np10 = 0;
            double np11 = 0;
            double np12 = 0;

            double np13 = 0;
            double np14 = 0;
            double np15 = 0;

            // np28 is written only by GetDuty through ref. np30 holds the BePrestavky sum, and
            // np31 and np32 hold GetPra and GetSluzba over the slice's intervals.
            double np27 = 0;
            double np28 = 0;
            double np30 = 0;
            double np31 = 0;
            double np32 = 0;


            // Per-slice sums for the first column come from the STRADA01 result or from raw Aetr
            // items. The values ending in 1 are the second-column sums, taken over the night-shift
            // intervals or over the whole slice.
            double doRidiciNo = 0;
            double ridiciOD = 0;
            double ridiciDO = 0;
            double doRidiciNo1 = 0;
            double ridici1OD1 = 0;
            double ridici1DO1 = 0;

            // prestKojen and prestKojITPP are GetPra and GetSluzba over the slice, added to
            // doRidiciNo and ridiciDO. prestFyzio and prestAdmin are document sums for uPRDOD and
            // uADM. prestUtilum is the break sum, which is zero when no usable STRADA01 result
            // applies.
            double prestUtilum = 0;
            double prestAdmin = 0;
            double prestFyzio = 0;
            double prestKojITPP = 0;
            double prestKojen = 0;

            // GetDuty receives this by ref together with the four first-column sums. The result is
            // the slice's ALLWOR value and is added into np27.
            double all = 0;

            // ve, ex, exSobota and exNedele take the value of all only on holidays, weekend days,
            // Saturdays and Sundays, so the weekly sums split the total by day kind. b colours the
            // BEPRESTAVKA cell and v colours the KOJEN44 cell.
            double ve = 0;
            double ex = 0;
            double exSobota = 0;
            double exNedele = 0;
            Color b = Color.Black;
            Color v = Color.Black;

            // Norm intervals for the two norm kinds over the report range. Each slice looks up the
            // interval that contains its start.
            var norm1 = rXXX.GetNormInterval(timeFrom, timeTo, driverData, REPPARAMS.STRADA01);
            var norm2 = rXXX.GetNormInterval(timeFrom, timeTo, driverData, REPPARAMS.mankRem8);
            // Names of the norms last shown in a DENOT block. An empty string means no header has
            // been printed yet, or the last header showed no norm.
            string prac = string.Empty;
            string prac1 = string.Empty;

            // Outer loop with one pass per local calendar day. The inner loop cuts that day into
            // slices.
            while (cas < tuCas)
            {
                DateTime to;
                // The local midnight after cas is converted back to UTC, so day limits follow
                // local time while all comparisons stay in UTC. For example, with cas at local
                // Monday 13:00, dcDo is local Tuesday 00:00, and to is tuCas if the range ends
                // earlier.
                DateTime dcDo = Fmt.StartOfTheDay(cas.ToLocalTime()).AddDays(1).ToUniversalTime();
                to = reportpomoci.Min(tuCas, dcDo);

                while (cas < to)
                {
                    NormInterval nor = reportpomoci.FindInterval(cas, norm1);
                    NormInterval nor1 = reportpomoci.FindInterval(cas, norm2);
                    // act and act1 can be null when no result applies. The code below checks both
                    // before it reads their norms.
                    AetrResult act = rXXX.GetActResult(nor.NormKod, REPPARAMS.STRADA01, driverData);
                    AetrResult act1 = rXXX.GetActResult(nor1.NormKod, REPPARAMS.mankRem8, driverData);

                    // On a week change, the previous week's totals are closed before any block of
                    // the new week is written.
                    if (y != cas.ToLocalTime().WeekOfTheYear())
                    {
                        AddBlock(REPPARAMS.TOTALSUM);

                        SetValue(REPPARAMS.T3, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np5));
                        SetValue(REPPARAMS.T2, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np6));
                        SetValue(REPPARAMS.T1, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np7));
                        SetValue(REPPARAMS.AI, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np8));
                        SetValue(REPPARAMS.SC, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np9));
                        SetValue(REPPARAMS.WA, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np11));
                        SetValue(REPPARAMS.KT64, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np10));
                        SetValue(REPPARAMS.CELKEMAD, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np12));
                        SetValue(REPPARAMS.CELKEMPD, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np13));
                        SetValue(REPPARAMS.KT44, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np14));
                        SetValue(REPPARAMS.CELKEMNE, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np15));
                        SetValue(REPPARAMS.CELKEM, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np27));

                        // The total is marked red if the mankRem8 result of the first slice in the
                        // new week holds a weekly working-time message from the six days up to that slice.
                        if (act1 != null)
                        {
                            foreach (AetrMessage m in rXXX.GetMessOnce(act1.Messages, cas.AddDays(-6), cas))
                            {
                                if (m.ErrorClass == AetrMessage.AetrMessageClass.PracovniDobaTydenni)
                                {
                                    SetValue(REPPARAMS.CELKEM, REPPARAMS.VCOLOR, Color.Red);
                                    break;
                                }
                            }
                        }

                        // When the parameter equals ANO, prints the time-of-day entry that each of
                        // the two results holds for the day of cas.
                        if (REPParams.GetParam(ReportID + REPPARAMS.SHOWDETAIL) == REPPARAMS.ANO)
                        {
                            List<AetrResult> results = new List<AetrResult>();
                            results.Add(act);
                            results.Add(act1);
                            foreach (AetrResult res in results)
                            {
                                AetrTOD tod = rXXX.GetTODbyDay(cas, res);
                                if (tod != null)
                                {
                                    AddBlock(REPPARAMS.SHOWDETAIL);
                                    SetValue(REPPARAMS.TODOD, REPPARAMS.DEFINPUT, tod.CAS_OD.ToString(@"dd.MM.yyyy  HH:mm"));
                                    SetValue(REPPARAMS.TODDO, REPPARAMS.DEFINPUT, tod.CAS_DO.ToString(@"dd.MM.yyyy  HH:mm"));
                                    SetValue(REPPARAMS.TODDELKA, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(tod.MinuteLength));
                                }
                            }
                        }

                        // Resets the weekly sums after they are printed. np9, the np28 sum, is
                        // part of the reset, but np28 itself is not.
                        np5 = 0;
                        np6 = 0;
                        np7 = 0;
                        np8 = 0;
                        np9 = 0;
                        np11 = 0;
                        np10 = 0;
                        np12 = 0;
                        np13 = 0;
                        np14 = 0;
                        np15 = 0;
                        np27 = 0;

                        // The new week becomes the one being summed, so the next total block
                        // appears at the following week change or after the loop.
                        y = cas.ToLocalTime().WeekOfTheYear();
                    }

                    // Adds a WEEK header carrying the date of the week's first slice. Because the
                    // week-change check runs above, the old week's totals come before the new
                    // week's header.
                    if (i != cas.ToLocalTime().WeekOfTheYear())
                    {
                        AddBlock(REPPARAMS.WEEK);
                        SetValue(REPPARAMS.WEEKDAT, REPPARAMS.DEFINPUT, cas.ToLocalTime().ToShortDateString());
                        i = cas.ToLocalTime().WeekOfTheYear();
                    }

                    // Resets the values that only some branches below set, so a slice never shows
                    // an earlier slice's breaks, night sums, day-kind totals or colours.
                    prestUtilum = 0;
                    ridici1OD1 = 0;
                    np30 = 0;
                    ex = 0;
                    exSobota = 0;
                    exNedele = 0;
                    ve = 0;
                    b = Color.Black;
                    v = Color.Black;


                    // Adds a DENOT header when either norm changes, that is, when a result's norm
                    // name differs from the last one printed or a result is missing after one was
                    // printed. For example, the first slice with a STRADA01 result and an empty
                    // prac gets a header, and a following slice with the same name does not.
                    if (((act != null) && (prac != act.Norma.Name))
                       || ((prac != string.Empty) && (act == null))
                       || ((act1 != null) && (prac1 != act1.Norma.Name))
                       || ((prac1 != string.Empty) && (act1 == null)))

                    {
                        AddBlock(REPPARAMS.DENOT);
                        // A slice that starts at local midnight shows only the date. A slice that
                        // starts inside the day, after a norm boundary, shows the date and time.
                        if (cas.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                        {
                            SetValue(REPPARAMS.DATEINDETAIL, REPPARAMS.DEFINPUT, cas.ToLocalTime().Date.ToShortDateString());
                        }
                        else
                        {
                            SetValue(REPPARAMS.DATEINDETAIL, REPPARAMS.DEFINPUT, cas.ToLocalTime().ToString(@"dd.MM.yyyy  HH:mm"));
                        }

                        if (act != null)
                        {
                            SetValue(REPPARAMS.PRACE, REPPARAMS.DEFINPUT, REPLNG.strprace + " : " + act.Norma.Description);
                            prac = act.Norma.Name;
                        }
                        else
                        {
                            SetValue(REPPARAMS.PRACE, REPPARAMS.DEFINPUT, REPLNG.strprace + " : " + REPLNG.strpraceno);
                            prac = string.Empty;
                        }
                        if (act1 != null)
                        {
                            // Shows the local start and end times of the first night-shift item
                            // next to the norm description.
                            if (act1.NocniSmeny.Items.Count > 0)
                            {
                                SetValue(REPPARAMS.PRACIIC, REPPARAMS.DEFINPUT, REPLNG.strpracdoba + " : " + act1.Norma.Description + " ( " + act1.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString("HH:mm") + " - " + act1.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString("HH:mm") + " )");
                            }
                            else
                            {
                                SetValue(REPPARAMS.PRACIIC, REPPARAMS.DEFINPUT, act1.Norma.Description);
                            }

                            prac1 = act1.Norma.Name;
                        }
                        else
                        {
                            // With no mankRem8 result, writes fixed text in grey and clears prac1,
                            // so a later result prints a new header.
                            SetValue(REPPARAMS.PRACIIC, REPPARAMS.DEFINPUT, REPLNG.strpracdoba + " : " + REPLNG.strpracNoStd + " (8.00 - 15.15 mm)");
                            SetValue(REPPARAMS.PRACIIC, REPPARAMS.VCOLOR, Color.DimGray);
                            prac1 = string.Empty;
                        }
                    }

                    // The slice ends at the earliest of the day end and both norm interval ends,
                    // so each slice lies inside one day and one interval of each norm. For
                    // example, with to at 24:00, nor ending at 14:00 and nor1 at 18:00, cw is
                    // 14:00, and the next slices end at 18:00 and then 24:00.
                    DateTime cw = reportpomoci.Min(new[] { to, nor.CAS_DO, nor1.CAS_DO });

                    intervals.Clear();
                    // Computed before the branches because both branches add these two values to
                    // the first-column sums.
                    prestKojen = bbReport.GetPra(driverData, cas, cw);

                    prestKojITPP = bbReport.GetSluzba(driverData, cas, cw);

                    prestFyzio = driverData.Doklady.Sum(REPPARAMS.uPRDOD, cas, cw);
                    prestAdmin = driverData.Doklady.Sum(REPPARAMS.uADM, cas, cw);


                    // A STRADA01 result whose norm is not STRADAKOJ supplies the sums from its own
                    // items and breaks. Otherwise the raw Aetr items are used with zero breaks,
                    // and the break cell turns red.
                    if (act != null && act.Norma.Name != REPPARAMS.STRADAKOJ)
                    {
                        ridiciOD = act.Items.Sum(cas, cw, new string[] { REPPARAMS.RIDICI }, REPPARAMS.OD);
                        doRidiciNo = act.Items.Sum(cas, cw, new string[] { REPPARAMS.BEZRIDICE }, REPPARAMS.OD);
                        ridiciDO = act.Items.Sum(cas, cw, new string[] { REPPARAMS.RIDICIDO }, REPPARAMS.OD);
                        prestUtilum = act.BePrestavky.SumBezDOD(cas, cw);

                        doRidiciNo += prestKojen;
                        ridiciDO += prestKojITPP;

                        // For an act1 whose norm is not mankRem8, the second-column sums are
                        // limited to act1's night-shift intervals inside the slice. Otherwise they
                        // cover the whole slice, include the RIDICI sum, and the KOJEN44 cell
                        // turns grey.
                        if (act1 != null && act1.Norma.Name != REPPARAMS.mankRem8)
                        {
                            intervals = rXXX.GetNightInterval(cas, cw, act1.NocniSmeny.Items);
                            ridici1OD1 = rXXX.GetIntervalsSum(act1, cas, cw, new string[] { REPPARAMS.BEZRIDICE }, intervals);
                            ridici1DO1 = rXXX.GetIntervalsSum(act1, cas, cw, new string[] { REPPARAMS.RIDICIDO }, intervals);

                            np30 = bbReport.GetBP(act, intervals);
                            np31 = bbReport.GetPra(driverData, intervals);
                            np32 = bbReport.GetSluzba(driverData, intervals);

                            ridici1OD1 += np31;
                            ridici1DO1 += np32;

                            // Uses the three-sum GetDuty overload. The whole-slice path below uses
                            // the overload that also takes doRidiciNo1.
                            bbReport.GetDuty(ref np28, ridici1OD1, ridici1DO1, np30);



                        }
                        else
                        {
                            intervals = new AetrIntervals(cas, cw);
                            doRidiciNo1 = rXXX.GetIntervalsSum(act, cas, cw, new string[] { REPPARAMS.RIDICI }, intervals);
                            ridici1OD1 = rXXX.GetIntervalsSum(act, cas, cw, new string[] { REPPARAMS.BEZRIDICE }, intervals);
                            ridici1DO1 = rXXX.GetIntervalsSum(act, cas, cw, new string[] { REPPARAMS.RIDICIDO }, intervals);

                            np30 = bbReport.GetBP(act, intervals);
                            v = Color.DimGray;
                            np31 = bbReport.GetPra(driverData, intervals);
                            np32 = bbReport.GetSluzba(driverData, intervals);

                            ridici1OD1 += np31;
                            ridici1DO1 += np32;

                            bbReport.GetDuty(ref np28, doRidiciNo1, ridici1OD1, ridici1DO1, np30);
                        }
                    }
                    else
                    {
                        // Fallback path with no usable STRADA01 result: the sums come from the raw
                        // Aetr items, and prestUtilum stays zero.
                        ridiciOD = driverData.Aetr.Items.Sum(cas, cw, new string[] { REPPARAMS.RIDICI }, REPPARAMS.OD);
                        doRidiciNo = driverData.Aetr.Items.Sum(cas, cw, new string[] { REPPARAMS.BEZRIDICE }, REPPARAMS.OD);
                        ridiciDO = driverData.Aetr.Items.Sum(cas, cw, new string[] { REPPARAMS.RIDICIDO }, REPPARAMS.OD);
                        prestUtilum = 0;
                        b = Color.Red;
                        doRidiciNo += prestKojen;
                        ridiciDO += prestKojITPP;

                        if (act1 != null && act1.Norma.Name != REPPARAMS.mankRem8)
                        {
                            intervals = rXXX.GetNightInterval(cas, cw, act1.NocniSmeny.Items);
                            ridici1OD1 = rXXX.GetIntervalsSum(act1, cas, cw, new string[] { REPPARAMS.BEZRIDICE }, intervals);
                            // On this path BEZRIDICE comes from act1 and RIDICIDO comes from
                            // driverData, and no break time enters the duty sum.
                            ridici1DO1 = rXXX.GetIntervalsSum(driverData, cas, cw, new string[] { REPPARAMS.RIDICIDO }, intervals);

                            np30 = 0;
                            np31 = bbReport.GetPra(driverData, intervals);
                            np32 = bbReport.GetSluzba(driverData, intervals);

                            ridici1OD1 += np31;
                            ridici1DO1 += np32;


                            bbReport.GetDuty(ref np28, ridici1OD1, ridici1DO1, np30);


                        }
                        else
                        {
                            v = Color.DimGray;
                            intervals = new AetrIntervals(cas, cw);
                            doRidiciNo1 = rXXX.GetIntervalsSum(driverData, cas, cw, new string[] { REPPARAMS.RIDICI }, intervals);
                            ridici1OD1 = rXXX.GetIntervalsSum(driverData, cas, cw, new string[] { REPPARAMS.BEZRIDICE }, intervals);
                            ridici1DO1 = rXXX.GetIntervalsSum(driverData, cas, cw, new string[] { REPPARAMS.RIDICIDO }, intervals);

                            np30 = 0;
                            np31 = bbReport.GetPra(driverData, intervals);
                            np32 = bbReport.GetSluzba(driverData, intervals);

                            ridici1OD1 += np31;
                            ridici1DO1 += np32;

                            bbReport.GetDuty(ref np28, doRidiciNo1, ridici1OD1, ridici1DO1, np30);
                        }

                    }

                    // The slice total is computed whether or not the row is printed.
                    bbReport.GetDuty(ref all, ridiciOD, doRidiciNo, ridiciDO, prestUtilum);
                    // A row is printed and the weekly sums grow only when one of the five sums is
                    // positive or the SHOWDETAIL parameter, read without the report-ID prefix, is
                    // not empty. Any other slice adds nothing to the totals.
                    if ((ridiciOD + doRidiciNo + ridiciDO + prestFyzio + prestAdmin) > 0
                        || REPParams.GetParam(REPPARAMS.SHOWDETAIL) != string.Empty)
                    {


                        AddBlock(REPPARAMS.DETAIL);
                        SetValue(REPPARAMS.DAYINDETAIL, REPPARAMS.DEFINPUT, Fmt.ShortDayName(cas.ToLocalTime().DayOfWeek));

                        if (cas.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                        {
                            SetValue(REPPARAMS.DATEINDETAIL, REPPARAMS.DEFINPUT, cas.ToLocalTime().Date.ToShortDateString());
                        }
                        else
                        {
                            SetValue(REPPARAMS.DATEINDETAIL, REPPARAMS.DEFINPUT, cas.ToLocalTime().ToString(@"dd.MM.yyyy  HH:mm"));
                        }

                        // On a holiday the slice total goes into ve, which feeds CELKEMAD, and the
                        // day and date turn orange.
                        if (driverData.Svatky.JeSvatek(cas.ToLocalTime()))
                        {
                            ve = all;
                            SetValue(REPPARAMS.DAYINDETAIL, REPPARAMS.VCOLOR, Color.Orange);
                            SetValue(REPPARAMS.DAYINDETAIL, REPPARAMS.VFONT, REPPARAMS.FONTCAP);
                            SetValue(REPPARAMS.DATEINDETAIL, REPPARAMS.VCOLOR, Color.Orange);
                            SetValue(REPPARAMS.DATEINDETAIL, REPPARAMS.VFONT, REPPARAMS.FONTCAP);
                        }

                        // A weekend day's total goes into ex and into the Saturday or Sunday sum.
                        // On a weekend holiday the sky-blue colour is set after the orange one.
                        if (cas.ToLocalTime().DayOfWeek == DayOfWeek.Saturday || cas.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
                        {
                            if (cas.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
                            {
                                exSobota = all;
                            }
                            else
                            {
                                exNedele = all;
                            }
                            ex = all;
                            SetValue(REPPARAMS.DAYINDETAIL, REPPARAMS.VFONT, REPPARAMS.FONTCAP);
                            SetValue(REPPARAMS.DATEINDETAIL, REPPARAMS.VFONT, REPPARAMS.FONTCAP);
                            SetValue(REPPARAMS.DAYINDETAIL, REPPARAMS.VCOLOR, Color.SkyBlue);
                            SetValue(REPPARAMS.DATEINDETAIL, REPPARAMS.VCOLOR, Color.SkyBlue);
                        }

                        SetValue(REPPARAMS.RIDICI, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(ridiciOD));
                        SetValue(REPPARAMS.BEZRIDICE, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(doRidiciNo));
                        SetValue(REPPARAMS.RIDICIDO, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(ridiciDO));
                        SetValue(REPPARAMS.BEPRESTAVKA, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(prestUtilum));
                        SetValue(REPPARAMS.BEPRESTAVKA, REPPARAMS.VCOLOR, b);

                        // KT + "24" shows the uPRDOD document sum and KT + "64" shows the uADM
                        // document sum.
                        SetValue(REPPARAMS.KT + "24", REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(prestFyzio));
                        SetValue(REPPARAMS.KT + "64", REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(prestAdmin));

                        SetValue(REPPARAMS.KOJEN44, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np28));
                        SetValue(REPPARAMS.KOJEN44, REPPARAMS.VCOLOR, v);

                        SetValue(REPPARAMS.ALLWOR, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(all));



                        // The weekly sums grow only here. np11, the uPRDOD sum, is printed as WA
                        // and np10, the uADM sum, as KT64.
                        np5 = np5 + ridiciOD;
                        np6 = np6 + doRidiciNo;
                        np7 = np7 + ridiciDO;
                        np8 = np8 + prestUtilum;
                        np9 = np9 + np28;
                        np11 = np11 + prestFyzio;
                        np10 = np10 + prestAdmin;
                        np12 = np12 + ve;
                        np13 = np13 + ex;
                        np27 = np27 + all;
                        np14 = np14 + exSobota;
                        np15 = np15 + exNedele;
                    }

                    // Remembers the slice start before advancing, for the final check after the
                    // loop.
                    checkTime = cas;
                    // Advances by exactly one slice. The inner loop ends once cas reaches to.
                    cas = cw;
                }


            }
            // Final totals for the last, possibly partial, week. They are written even when the
            // range is empty, and then all show zero.
            AddBlock(REPPARAMS.TOTALSUM);

            SetValue(REPPARAMS.T3, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np5));
            SetValue(REPPARAMS.T2, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np6));
            SetValue(REPPARAMS.T1, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np7));
            SetValue(REPPARAMS.AI, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np8));
            SetValue(REPPARAMS.SC, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np9));
            SetValue(REPPARAMS.CELKEMAD, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np12));
            SetValue(REPPARAMS.WA, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np11));
            SetValue(REPPARAMS.KT64, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np10));
            SetValue(REPPARAMS.CELKEMPD, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np13));
            SetValue(REPPARAMS.KT44, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np14));
            SetValue(REPPARAMS.CELKEMNE, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np15));
            SetValue(REPPARAMS.CELKEM, REPPARAMS.DEFINPUT, Fmt.DateTimeToHHodMMinString(np27));


            // Finds the mankRem8 interval at the last slice start. When there is none, the last
            // total is not checked for weekly working-time messages.
            NormInterval iri = reportpomoci.FindInterval(checkTime, norm2);
            AetrResult last = iri != null ? rXXX.GetActResult(iri.NormKod, REPPARAMS.mankRem8, driverData) : null;
            if (last != null)
            {
                foreach (AetrMessage m in rXXX.GetMessOnce(last.Messages, checkTime.AddDays(-6), checkTime))
                {
                    if (m.ErrorClass == AetrMessage.AetrMessageClass.PracovniDobaTydenni)
                    {
                        SetValue(REPPARAMS.CELKEM, REPPARAMS.VCOLOR, Color.Red);
                        break;

                    }
                }
            }

        }

        /// <summary>
        /// Only the ICON name has an image. Every other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == REPPARAMS.ICON)
            {
                return Properties.Resources.x002PD;
            }
            return null;
        }

        /// <summary>
        /// Sends a click on an active item to the helper for the item's name. Afterwards the
        /// document is rebuilt unless a helper set skipUpdate through ref.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == REPPARAMS.INFO)
            {
                rXXX.XText(appInfo, item.Name);
            }

            if (item.Name == REPPARAMS.TGP)
            {
                rXXX.XSet(
                new string[]
                { REPPARAMS.DMSC, REPPARAMS.TKP,
                      REPPARAMS.TEP, REPPARAMS.TOT }, ref skipUpdate);
            }

            if (item.Name == REPPARAMS.ZOP)
            {
                rXXX.XCheck(appInfo, item.Name);
            }

            if (item.Name == REPPARAMS.SLP)
            {
                rXXX.XHelp(REPPARAMS.HELP1, ref skipUpdate);
            }
            if (item.Name == REPPARAMS.PDS)
            {
                rXXX.XHelp(REPPARAMS.HELP2, ref skipUpdate);
            }
            // skipUpdate is false on entry because it is reset after every click. So clicks on
            // INFO, ZOP or any other item always rebuild the document, and only the XSet and XHelp
            // calls can prevent it.
            if (skipUpdate == false)
            {
                UpdateReport();
            }
            // Resetting here means a skip applies only to the click that asked for it.
            skipUpdate = false;

        }
    }
}
