/*
 * Builds a per-driver report over a time interval, with one row per time slice and a totals block.
 * MakeReport copies the parameters into fields, loads the driver's data and the driver record
 * through one database commander, reloads the template and calls UpdateReport. UpdateReport clears
 * the document and rebuilds it from those fields: header values, then a walk from the start to the
 * end of the interval. The walk is cut at local-midnight day boundaries and again wherever either
 * active norm interval ends, and each slice can emit one row of minute figures with holiday or
 * weekend colouring. After the walk come the totals and an optional per-state breakdown.
 * ActiveItemClicked sends clicked template items to helper actions and rebuilds through
 * UpdateReport, so UpdateReport needs MakeReport to have filled mAppInfo and mRidic first.
 */
using lornerex.App;
using lornerex.Calc;
using lornerex.Libs;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using static lornerex.Welmerio.Reports.milaBexReportParams;

namespace lornerex.Welmerio.Reports
{
    public partial class r001PD : milaBexReport
    {
        /// <summary>
        /// Driver ID copied from the parameters in MakeReport and passed to Data.Load to choose
        /// whose data is read.
        /// </summary>
        long ID_RIDICE = 0;
        bbDBAppInfo mAppInfo = null;
        /// <summary>
        /// Passed by ref to the XSet and XHelp helpers in ActiveItemClicked; when it comes back
        /// true, that click skips the rebuild and the flag is reset to false.
        /// </summary>
        bool mXUpdateEnabled = false;
        /// <summary>
        /// Driver data for the report interval, filled in MakeReport; every per-slice, total and
        /// per-state figure in UpdateReport is summed from it.
        /// </summary>
        bbDataIVRidic Data = new bbDataIVRidic();
        milaBexReportParams mParams = new milaBexReportParams();

        /// <summary>
        /// Report interval bounds copied from the parameters. The walk in UpdateReport treats them
        /// as UTC and converts to local time only to find day starts, weekdays and holidays.
        /// </summary>
        DateTime mCasOd = DateTime.MinValue;
        DateTime mCasDo = DateTime.MinValue;

        /// <summary>
        /// Driver record loaded by ID in MakeReport; UpdateReport prints its name and card number,
        /// so it stays null until MakeReport has run.
        /// </summary>
        private bbRIDIC mRidic = null;
        /// <summary>
        /// Night intervals for the current slice. It is cleared at each slice and then replaced by
        /// whichever branch computes the slice's night intervals.
        /// </summary>
        private AetrIntervals mNightIntervals = new AetrIntervals();
        /// <summary>
        /// Set in UpdateReport only when the interval has exactly one regular norm interval and its
        /// code is not NC_NOVOTAJ. The per-state section then adds its SumBezDOD minutes to each
        /// state's ST figure.
        /// </summary>
        private AetrResult POHOTOVOST_RESULT = null;
        #region LoadInfoMethods
        public override string ReportID { get { return r001.ID; } }
        public override string ReportName { get { return REPLNG.r930PD; } }
        public override string ReportDescription { get { return REPLNG.LOC_vykazy_ridice; } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpDriver(); } }
        public override string[] WorkGroups { get { return [r001.ID_DISP_SED, r001.ID_REVIZOR, r001.ID_VEDOUCI]; } }
        public override Image ReportIcon { get { return Resource.png_gear_24x24; } }
        /// <summary>
        /// Lists the parameters MakeReport reads: application info for the database and user, the
        /// time interval, the driver ID and the driver data.
        /// </summary>
        public override ReportParamType[] RequiredParams
        {
            get
            {
                return
            [
                ReportParamType.AppInfo,
                ReportParamType.Interval,
                ReportParamType.Ridic,
                ReportParamType.DataRidic
            ];
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Leaves Template unset; MakeReport loads it before building, so this instance only needs
        /// to be used through MakeReport.
        /// </summary>
        public r001PD()
        {
        }
        /// <summary>
        /// Loads and localizes the template at construction, ahead of any MakeReport call.
        /// </summary>
        public r001PD(bbLng lng)
        {
            LoadServices1();
        }
        #endregion
        #region Services
        /// <summary>
        /// Loads the report template from resources and localizes it for the runtime type.
        /// MakeReport calls it again, so every run starts from a freshly loaded template.
        /// </summary>
        private void LoadServices1()
        {
            Template = bbReportItemDocument.LoadFromResource(rTemplates.PD9_02);
            Template.Localize(GetType());
        }
        // Funkce se načte sadu definovaných parametrů a na jejich základě vygeneruje potřebné věci do daného výkazu
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // The parameters go into fields before loading because UpdateReport, which also runs
            // on later clicks, reads only these fields.
            mAppInfo = reportparams.Info;
            ID_RIDICE = reportparams.ID_RIDICI;
            mParams = reportparams;
            mCasOd = reportparams.CAS_OD;
            mCasDo = reportparams.CAS_DO;
            // One commander serves both loads and is disposed by the using block once they finish.
            using (var c = reportparams.Info.Database.CreateCommander())
            {
                Data.Load(c, mCasOd, mCasDo, ID_RIDICE, 0L);
                mRidic = bbRIDIC.LoadByID(c, reportparams.ID_RIDICI);
            }
            // The template is reloaded after the data load and before UpdateReport builds pages
            // from it.
            LoadServices1();
            UpdateReport();
        }
        // Hlavní funkce, která realizuje reset a odebrání položek
        public void UpdateReport()
        {
            // Clearing first lets ActiveItemClicked call this method again and rebuild the
            // document rather than append a second copy.
            Pages.ClearDocument();
            AddBlock(r001.VETA);
            rXXX.HeadService(this, mAppInfo, LicenseInfo.MULTILICENSE);
            SetValue(r001.Z001, r001.VXX, mAppInfo.Uzivatel.STR_UZIVATEL);
            Fmt.SetReportInterval(this, mCasOd, mCasDo);
            SetValue(r001.R001, r001.VXX, mRidic.STR_RIDIC);
            SetValue(r001.R002, r001.VXX, mRidic.CISLOKARTY);

            // These keys are ReportID plus a suffix. The same keys are read back through
            // REPParams.GetParam: XK0 forces rows for empty slices and XK1 turns on the per-state
            // section.
            rXXX.SetValue(this, mAppInfo, ReportID + r001.XK0);
            rXXX.SetValue(this, mAppInfo, ReportID + r001.XK1);
            SetValue(r001.XK2, r001.VXX, Company.Nazev);

            rXXX.FootServicePD(this, mAppInfo);
            DateTime Begin = mCasOd;
            DateTime End = mCasDo;
            // Definice používaných proměnných
            double lMinuty = 0;
            // Per-slice figures in minutes. Most are reset or overwritten for each slice; lMinuty
            // and lITHodiny are passed by ref to GetDuty.
            double lMinutyA = 0;
            double lMinutyIN = 0;
            double lMinutyIT = 0;
            double lMinutyITA = 0;
            double lMinutyITNoc = 0;
            double lMinutyITDen = 0;
            double lMinutyITNocDoplnek = 0;
            double lMinutyITDenDoplnek = 0;
            double lMinutyINDoplnek = 0;
            double lMinutyITDoplnek = 0;

            double lITHodiny = 0;
            double lITNocHodiny = 0;
            double lITDenniHodiny = 0;
            Color lITColor = Color.Black;
            Color lITHodinyColor = Color.Black;

            double lMinutySvatek = 0;
            double lMinutyVikend = 0;
            double lMinutySoboty = 0;
            double lMinutyNedele = 0;

            double lMinutyITPohNokniMinutySum = 0;
            double lMinutyITPohMinutySum = 0;

            // Running totals for the final block. They grow only for slices that actually emit a
            // row.
            double lSumMinuty = 0;
            double lSumMinutyA = 0;
            double lSumMinutyIN = 0;
            double lSumMinutyIT = 0;
            double lSumITNocHodiny = 0;
            double lSumITHodiny = 0;
            double lSumPohMinuty = 0;
            double lSumPohNocniMinuty = 0;
            double lSumMinutySvatek = 0;
            double lSumMinutyVikend = 0;
            double lSumMinutySoboty = 0;
            double lSumMinutyNedele = 0;

            // Norm intervals over the whole report range for the two norm kinds. Each slice looks
            // up the interval covering its start in both lists.
            List<NormInterval> bezna_intervaly = rXXX.GetNormInterval(mCasOd, mCasDo, Data, NormConsts.NC_BEZNA);
            List<NormInterval> nedel_svatky_intervaly = rXXX.GetNormInterval(mCasOd, mCasDo, Data, NormConsts.NC_NEDEL_SVATKY);
            POHOTOVOST_RESULT = null;
            // Example: one regular norm interval spanning the whole range with a code other than
            // NC_NOVOTAJ gives a standby result. Two intervals, or a single NC_NOVOTAJ one, leave
            // it null.
            if (bezna_intervaly.Count == 1 && bezna_intervaly[0].NormKod != NormConsts.NC_NOVOTAJ)
            {
                POHOTOVOST_RESULT = rXXX.GetActResult(bezna_intervaly[0].NormKod, NormConsts.NC_BEZNA, Data);
            }
            // Norm names last printed in a section header, with empty meaning no norm. Starting
            // empty makes the first slice with an active norm print a header, while a first slice
            // with neither norm prints none.
            string KodZmena_1 = string.Empty;
            string KodZmena_2 = string.Empty;
            DateTime lPartBegin = Begin;

            // Outer loop over days. d jumps to lPartBegin, which the inner loop has moved to this
            // day's end. Example: start 22:00 local on day 1 and end 06:00 on day 3 give days
            // 22:00–00:00, 00:00–00:00 and 00:00–06:00.
            for (var d = Begin; d < End; d = lPartBegin)
            {
                // Příprava intervalů pro cyklus běh v rámci jednotlivých dní
                DateTime lIntervalEnd = Fmt.StartOfTheDay(d.ToLocalTime().AddDays(1)).ToUniversalTime();
                // Caps the last day at the report end so no slice runs past mCasDo.
                lIntervalEnd = rXXX.GetLowDate(mCasDo, lIntervalEnd);
                // Inner loop over slices of one day. lPartEnd gets its real value at the
                // end-of-slice step below, and the next slice then starts there.
                for (DateTime lPartEnd = lPartBegin; lPartBegin < lIntervalEnd; lPartBegin = lPartEnd)
                {
                    // Per-slice values are reset here so a slice cannot show values from the one
                    // before it.
                    lITNocHodiny = 0;
                    lMinutyITNoc = 0;
                    lITDenniHodiny = 0;
                    lMinutyVikend = 0;
                    lMinutySoboty = 0;
                    lMinutyNedele = 0;
                    lMinutySvatek = 0;
                    lITColor = Color.Black;
                    lITHodinyColor = Color.Black;
                    lMinutyITPohNokniMinutySum = 0;
                    lMinutyITPohMinutySum = 0;

                    // Looks up the regular and Sunday/holiday norm intervals that cover the slice
                    // start, then their computed results; a null result means no such norm is
                    // active.
                    NormInterval lBeznaNormaInterval = reportpomoci.FindInterval(lPartBegin, bezna_intervaly);
                    NormInterval lNedelSvatkyNormaInterval = reportpomoci.FindInterval(lPartBegin, nedel_svatky_intervaly);
                    AetrResult lBeznaAct = rXXX.GetActResult(lBeznaNormaInterval.NormKod, NormConsts.NC_BEZNA, Data);
                    AetrResult lNedelSvatkyAct = rXXX.GetActResult(lNedelSvatkyNormaInterval.NormKod, NormConsts.NC_NEDEL_SVATKY, Data);
                    // A new section header is needed when either norm differs from the one last
                    // printed. That covers a different name, and also a norm that was printed
                    // before but is now absent. && binds tighter than ||, so each line is one
                    // complete case.
                    if (
                        lBeznaAct != null && KodZmena_1 != lBeznaAct.Norma.Name ||
                        KodZmena_1 != string.Empty && lBeznaAct == null ||
                        lNedelSvatkyAct != null && KodZmena_2 != lNedelSvatkyAct.Norma.Name ||
                        KodZmena_2 != string.Empty && lNedelSvatkyAct == null
                        )
                    {
                        // The header is labelled with the date alone when the slice starts at
                        // local midnight, and otherwise with the full local time in HR001 format.
                        AddBlock(r001.R005);
                        // DruhHlavicky
                        if (lPartBegin.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                            SetValue(r001.R005X, r001.VXX, lPartBegin.ToLocalTime().Date.ToShortDateString());
                        else
                            SetValue(r001.R005X, r001.VXX, lPartBegin.ToLocalTime().ToString(r001.HR001));

                        // Prints the regular norm's description and remembers its name, or prints
                        // the no-norm text and clears the name.
                        if (lBeznaAct != null)
                        {
                            SetValue(r001.R006, r001.VXX, r001.X020 + REPLNG.strprace + r001.X021 + lBeznaAct.Norma.Description);
                            KodZmena_1 = lBeznaAct.Norma.Name;
                        }
                        else
                        {
                            SetValue(r001.R006, r001.VXX, r001.X020 + REPLNG.strprace + r001.X024);
                            KodZmena_1 = string.Empty;
                        }

                        if (lNedelSvatkyAct != null)
                        {
                            // When the Sunday/holiday norm has night shifts, the header shows only
                            // the first shift's local start and end in HR002 format.
                            if (lNedelSvatkyAct.NocniSmeny.Items.Count > 0)
                                SetValue(r001.R007, r001.VXX, r001.X020 + REPLNG.strpracdoba + r001.X021 + lNedelSvatkyAct.Norma.Description + r001.X022 + lNedelSvatkyAct.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(r001.HR002) + r001.X023 + lNedelSvatkyAct.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(r001.HR002) + r001.X025);
                            else
                                SetValue(r001.R007, r001.VXX, lNedelSvatkyAct.Norma.Description);
                            KodZmena_2 = lNedelSvatkyAct.Norma.Name;
                        }
                        else
                        {
                            // With no Sunday/holiday norm, the header shows the no-work text in
                            // dim grey and the remembered name is cleared.
                            SetValue(r001.R007, r001.VXX, r001.X020 + REPLNG.strpracdoba + r001.X028 + PDHelper.BezPrace() + r001.X025);
                            SetValue(r001.R007, r001.RXXX, Color.DimGray);
                            KodZmena_2 = string.Empty;
                        }
                    }
                    // The slice ends at the earliest of the day end and the two norm interval
                    // ends, so each slice falls inside one day under one pair of norms. Example:
                    // day ends 00:00, regular norm ends 14:00 and holiday norm ends 18:00, so the
                    // slice ends at 14:00 and the next one starts there.
                    lPartEnd = rXXX.GetLowDate(lIntervalEnd, lBeznaNormaInterval.CAS_DO, lNedelSvatkyNormaInterval.CAS_DO);
                    // Na základě konstruovaných idetifikátorů provedt zagregaci dat
                    mNightIntervals.Clear();
                    // Standby and night-standby minutes come from documents, summed over the
                    // slice.
                    lMinutyITPohMinutySum = Data.Doklady.Sum(DokladProperties.Doklad_Pohotovost_Minuty, lPartBegin, lPartEnd);
                    lMinutyITPohNokniMinutySum = Data.Doklady.Sum(DokladProperties.Doklad_Pohotovost_Noc_Minuty, lPartBegin, lPartEnd);
                    // Extra minutes from GetPra and GetSluzba for the slice, added later to IN and
                    // IT in both branches.
                    lMinutyINDoplnek = bbReport.GetPra(Data, lPartBegin, lPartEnd);
                    lMinutyITDoplnek = bbReport.GetSluzba(Data, lPartBegin, lPartEnd);

                    // With a regular norm other than NC_VTIDENNIHODINY, the A, IN and IT figures
                    // are summed from that norm's result. Otherwise they come from the raw
                    // Data.Aetr items.
                    if (lBeznaAct != null && lBeznaAct.Norma.Name != NormConsts.NC_VTIDENNIHODINY)
                    {
                        lMinutyA = lBeznaAct.Items.Sum(lPartBegin, lPartEnd, [AtrObdobi.B], AtrSection.TRSCNA_SCODJ);
                        lMinutyIN = lBeznaAct.Items.Sum(lPartBegin, lPartEnd, [AtrObdobi.BN], AtrSection.TRSCNA_SCODJ);
                        lMinutyIT = lBeznaAct.Items.Sum(lPartBegin, lPartEnd, [AtrObdobi.ITN], AtrSection.TRSCNA_SCODJ);

                        lMinutyIN += lMinutyINDoplnek;
                        lMinutyIT += lMinutyITDoplnek;
                        lITNocHodiny = lBeznaAct.BePrestavky.SumBezDOD(lPartBegin, lPartEnd);

                        // A Sunday/holiday norm other than NC_NOVOTAJ supplies the night intervals
                        // from its night-shift items. Its BN sum becomes the night figure and the
                        // regular result's ITN sum becomes the day figure.
                        if (lNedelSvatkyAct != null && lNedelSvatkyAct.Norma.Name != NormConsts.NC_NOVOTAJ)
                        {
                            mNightIntervals = rXXX.GetNightInterval(lPartBegin, lPartEnd, lNedelSvatkyAct.NocniSmeny.Items);
                            lMinutyITNoc = rXXX.GetIntervalsSum(lNedelSvatkyAct, lPartBegin, lPartEnd, new string[] { AtrObdobi.BN }, mNightIntervals);
                            lMinutyITDen = rXXX.GetIntervalsSum(lBeznaAct, lPartBegin, lPartEnd, new string[] { AtrObdobi.ITN }, mNightIntervals);
                            lITDenniHodiny = bbReport.GetBP(lBeznaAct, mNightIntervals);
                            lMinutyITNocDoplnek = bbReport.GetPra(Data, mNightIntervals);
                            lMinutyITDenDoplnek = bbReport.GetSluzba(Data, mNightIntervals);
                            lMinutyITNoc += lMinutyITNocDoplnek;
                            lMinutyITDen += lMinutyITDenDoplnek;
                            bbReport.GetDuty(ref lITHodiny, lMinutyITNoc, lMinutyITDen, lITDenniHodiny);
                        }
                        else
                        {
                            // Without that norm, the night intervals come from GetNightIntervals,
                            // and GetDuty also gets the B-period sum. The duty column turns dim
                            // grey to mark this case.
                            mNightIntervals = bbReport.GetNightIntervals(lPartBegin, lPartEnd);
                            lMinutyITA = rXXX.GetIntervalsSum(lBeznaAct, lPartBegin, lPartEnd, new string[] { AtrObdobi.B }, mNightIntervals);
                            lMinutyITNoc = rXXX.GetIntervalsSum(lBeznaAct, lPartBegin, lPartEnd, new string[] { AtrObdobi.BN }, mNightIntervals);
                            lMinutyITDen = rXXX.GetIntervalsSum(lBeznaAct, lPartBegin, lPartEnd, new string[] { AtrObdobi.ITN }, mNightIntervals);
                            lITDenniHodiny = bbReport.GetBP(lBeznaAct, mNightIntervals);
                            lITHodinyColor = Color.DimGray;
                            lMinutyITNocDoplnek = bbReport.GetPra(Data, mNightIntervals);
                            lMinutyITDenDoplnek = bbReport.GetSluzba(Data, mNightIntervals);
                            lMinutyITNoc += lMinutyITNocDoplnek;
                            lMinutyITDen += lMinutyITDenDoplnek;
                            bbReport.GetDuty(ref lITHodiny, lMinutyITA, lMinutyITNoc, lMinutyITDen, lITDenniHodiny);
                        }
                    }
                    else
                    {
                        // Fallback with no usable regular norm: the figures are summed from raw
                        // Data.Aetr items with the same section filter.
                        lMinutyA = Data.Aetr.Items.Sum(lPartBegin, lPartEnd, [AtrObdobi.B], AtrSection.TRSCNA_SCODJ);
                        lMinutyIN = Data.Aetr.Items.Sum(lPartBegin, lPartEnd, [AtrObdobi.BN], AtrSection.TRSCNA_SCODJ);
                        lMinutyIT = Data.Aetr.Items.Sum(lPartBegin, lPartEnd, [AtrObdobi.ITN], AtrSection.TRSCNA_SCODJ);

                        lMinutyIN += lMinutyINDoplnek;
                        lMinutyIT += lMinutyITDoplnek;
                        // The IT-night column is forced to zero and shown in red, marking that no
                        // regular norm applied.
                        lITColor = Color.Red;
                        lITNocHodiny = 0;

                        if (lNedelSvatkyAct != null && lNedelSvatkyAct.Norma.Name != NormConsts.NC_NOVOTAJ)
                        {
                            mNightIntervals = rXXX.GetNightInterval(lPartBegin, lPartEnd, lNedelSvatkyAct.NocniSmeny.Items);
                            lMinutyITNoc = rXXX.GetIntervalsSum(lNedelSvatkyAct, lPartBegin, lPartEnd, new string[] { AtrObdobi.BN }, mNightIntervals);
                            lMinutyITDen = rXXX.GetIntervalsSum(Data, lPartBegin, lPartEnd, new string[] { AtrObdobi.ITN }, mNightIntervals);
                            // The daily-hours input to GetDuty is zero here because there is no
                            // regular result to take breaks from.
                            lITDenniHodiny = 0;
                            lMinutyITNocDoplnek = bbReport.GetPra(Data, mNightIntervals);
                            lMinutyITDenDoplnek = bbReport.GetSluzba(Data, mNightIntervals);
                            lMinutyITNoc += lMinutyITNocDoplnek;
                            lMinutyITDen += lMinutyITDenDoplnek;
                            bbReport.GetDuty(ref lITHodiny, lMinutyITNoc, lMinutyITDen, lITDenniHodiny);
                        }
                        else
                        {
                            lITHodinyColor = Color.DimGray;
                            mNightIntervals = bbReport.GetNightIntervals(lPartBegin, lPartEnd);
                            lMinutyITA = rXXX.GetIntervalsSum(Data, lPartBegin, lPartEnd, new string[] { AtrObdobi.B }, mNightIntervals);
                            lMinutyITNoc = rXXX.GetIntervalsSum(Data, lPartBegin, lPartEnd, new string[] { AtrObdobi.BN }, mNightIntervals);
                            lMinutyITDen = rXXX.GetIntervalsSum(Data, lPartBegin, lPartEnd, new string[] { AtrObdobi.ITN }, mNightIntervals);
                            lITDenniHodiny = 0;
                            lMinutyITNocDoplnek = bbReport.GetPra(Data, mNightIntervals);
                            lMinutyITDenDoplnek = bbReport.GetSluzba(Data, mNightIntervals);
                            lMinutyITNoc += lMinutyITNocDoplnek;
                            lMinutyITDen += lMinutyITDenDoplnek;
                            bbReport.GetDuty(ref lITHodiny, lMinutyITA, lMinutyITNoc, lMinutyITDen, lITDenniHodiny);
                        }
                    }

                    // The slice total is combined by GetDuty from A, IN, IT and the IT-night
                    // value.
                    bbReport.GetDuty(ref lMinuty, lMinutyA, lMinutyIN, lMinutyIT, lITNocHodiny);
                    // Na základě nasčítaných celků přičíst text pokud je to nutné
                    if (lMinutyA + lMinutyIN + lMinutyIT + lMinutyITPohMinutySum + lMinutyITPohNokniMinutySum > 0 || (REPParams.GetParam(ReportID + r001.XK0) != string.Empty))
                    {
                        // A row is added only when any of the five minute figures is positive, or
                        // when the XK0 parameter is non-empty. Skipped slices add nothing to the
                        // totals.
                        AddBlock(r001.R008);
                        // Vykreslení základních parametrů řádku
                        SetValue(r001.R008X, r001.VXX, Fmt.ShortDayName(lPartBegin.ToLocalTime().DayOfWeek));
                        // The row takes the same date or time label as the section header, keyed
                        // on whether the slice starts at local midnight.
                        if (lPartBegin.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                            SetValue(r001.R005X, r001.VXX, lPartBegin.ToLocalTime().Date.ToShortDateString());
                        else
                            SetValue(r001.R005X, r001.VXX, lPartBegin.ToLocalTime().ToString(r001.HR001));

                        #region Svátky
                        // A slice starting on a local holiday counts its whole total as holiday
                        // minutes and is coloured orange.
                        if (Data.Svatky.JeSvatek(lPartBegin.ToLocalTime()))
                        {
                            lMinutySvatek = lMinuty;
                            SetValue(r001.R008X, r001.RXXX, Color.Orange);
                            SetValue(r001.R008X, r001.BFCOL, r001.X026);
                            SetValue(r001.R005X, r001.RXXX, Color.Orange);
                            SetValue(r001.R005X, r001.BFCOL, r001.X026);
                        }
                        #endregion
                        #region Víkend
                        // Weekend slices count their total once in the weekend figure and once in
                        // the Saturday or Sunday figure. The weekend colour is set after the
                        // holiday colour, and a holiday on a weekend counts in both sums.
                        if (lPartBegin.ToLocalTime().DayOfWeek == DayOfWeek.Saturday || lPartBegin.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
                        {
                            if (lPartBegin.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
                                lMinutySoboty = lMinuty;
                            else
                                lMinutyNedele = lMinuty;

                            lMinutyVikend = lMinuty;

                            SetValue(r001.R008X, r001.BFCOL, r001.X026);
                            SetValue(r001.R005X, r001.BFCOL, r001.X026);
                            SetValue(r001.R008X, r001.RXXX, Color.SkyBlue);
                            SetValue(r001.R005X, r001.RXXX, Color.SkyBlue);

                        }
                        #endregion
                        // Slice figures are formatted with GetDatUnitHodMin; the totals block
                        // below uses GetSumUnitHodMin instead.
                        SetValue(r001.R009, r001.VXX, bbReport.GetDatUnitHodMin(lMinutyA));
                        SetValue(r001.R010, r001.VXX, bbReport.GetDatUnitHodMin(lMinutyIN));
                        SetValue(r001.R011, r001.VXX, bbReport.GetDatUnitHodMin(lMinutyIT));
                        SetValue(r001.R012, r001.VXX, bbReport.GetDatUnitHodMin(lITNocHodiny));
                        SetValue(r001.R012, r001.RXXX, lITColor);
                        SetValue(r001.R013, r001.VXX, bbReport.GetDatUnitHodMin(lMinutyITPohMinutySum));
                        SetValue(r001.R014, r001.VXX, bbReport.GetDatUnitHodMin(lMinutyITPohNokniMinutySum));
                        SetValue(r001.R015, r001.VXX, bbReport.GetDatUnitHodMin(lITHodiny));
                        SetValue(r001.R015, r001.RXXX, lITHodinyColor);
                        SetValue(r001.R016, r001.VXX, bbReport.GetDatUnitHodMin(lMinuty));

                        // Adds this emitted row to the running totals.
                        lSumMinutyA += lMinutyA;
                        lSumMinutyIN += lMinutyIN;
                        lSumMinutyIT += lMinutyIT;
                        lSumITNocHodiny += lITNocHodiny;
                        lSumITHodiny += lITHodiny;
                        lSumMinutySvatek += lMinutySvatek;
                        lSumMinutyVikend += lMinutyVikend;
                        lSumMinutySoboty += lMinutySoboty;
                        lSumMinutyNedele += lMinutyNedele;
                        lSumPohMinuty += lMinutyITPohMinutySum;
                        lSumPohNocniMinuty += lMinutyITPohNokniMinutySum;
                        lSumMinuty += lMinuty;
                    }
                }
            }
            // The totals block follows the last slice and shows every running sum, including the
            // holiday, weekend, Saturday and Sunday totals.
            AddBlock(r001.R018);
            SetValue(r001.R019, r001.VXX, PDHelper.TotalTitle());
            SetValue(r001.R020, r001.VXX, bbReport.GetSumUnitHodMin(lSumMinutyA));
            SetValue(r001.R021, r001.VXX, bbReport.GetSumUnitHodMin(lSumMinutyIN));
            SetValue(r001.R022, r001.VXX, bbReport.GetSumUnitHodMin(lSumMinutyIT));
            SetValue(r001.R023, r001.VXX, bbReport.GetSumUnitHodMin(lSumITNocHodiny));
            SetValue(r001.R024, r001.VXX, bbReport.GetSumUnitHodMin(lSumITHodiny));
            SetValue(r001.R025, r001.VXX, bbReport.GetSumUnitHodMin(lSumPohMinuty));
            SetValue(r001.R026, r001.VXX, bbReport.GetSumUnitHodMin(lSumPohNocniMinuty));
            SetValue(r001.R027, r001.VXX, bbReport.GetSumUnitHodMin(lSumMinuty));
            SetValue(r001.R040, r001.VXX, bbReport.GetSumUnitHodMin(lSumMinutySvatek));
            SetValue(r001.R041, r001.VXX, bbReport.GetSumUnitHodMin(lSumMinutyVikend));
            SetValue(r001.R042, r001.VXX, bbReport.GetSumUnitHodMin(lSumMinutySoboty));
            SetValue(r001.R043, r001.VXX, bbReport.GetSumUnitHodMin(lSumMinutyNedele));

            #region Stáyt minuty
            // The per-state breakdown runs only when the XK1 parameter is non-empty.
            if (REPParams.GetParam(ReportID + r001.XK1) != string.Empty)
            {
                AddBlock(r001.R028);

                // Minutes grouped by state over the whole report range.
                List<bbDataIVStaty.StatMinuty> lStaty = Data.Staty.GroupStatyMinuty(mCasOd, mCasDo);

                // With no states, a single R029 block is added. Returning here only skips the rest
                // of this section, because it ends the method.
                if (lStaty.Count == 0)
                {
                    AddBlock(r001.R029);
                    return;
                }

                foreach (bbDataIVStaty.StatMinuty item in lStaty)
                {
                    double lMinutyStatA = 0;
                    double lMinutyStatIN = 0;
                    double lMinutyStatIT = 0;
                    double lMinutyStatST = 0;
                    double lMinutyStatSum = 0;

                    // Adds one block per state with the state's region name and its grouped
                    // minutes.
                    AddBlock(r001.XK1);
                    SetValue(r001.R031, r001.VXX, xxx.State.StateRegion(item.Stat));
                    SetValue(r001.R032, r001.VXX, bbReport.GetSumUnitHodMin(item.Minuty));

                    // Collects every state interval that matches this state and overlaps the
                    // report range, clipped to the range. Example: a range of days 1–10 and a
                    // state interval of days 8–15 give days 8–10.
                    List<AetrInterval> lGenerateInterval = new List<AetrInterval>();

                    foreach (bbDataInterval<DateTime, string> daat in Data.Staty.Items)
                    {
                        if (daat.Brush == item.Stat)
                        {
                            // The overlap test is strict, so an interval that only touches the
                            // range boundary is left out.
                            if (mCasOd < daat.End && mCasDo > daat.Begin)
                            {
                                lGenerateInterval.Add(
                                    new AetrInterval(
                                            rXXX.GetHighDate(mCasOd, daat.Begin),
                                            rXXX.GetLowDate(mCasDo, daat.End)
                                        )
                                );
                            }
                        }
                    }

                    if (lGenerateInterval.Count > 0)
                    {
                        foreach (AetrInterval dateIntervals in lGenerateInterval)
                        {
                            // Sums use an empty section filter, unlike the TRSCNA_SCODJ filter
                            // used for the daily rows.
                            lMinutyStatA += Data.Aetr.Items.Sum(dateIntervals.CAS_OD, dateIntervals.CAS_DO, [AtrObdobi.B], string.Empty);
                            lMinutyStatIN += Data.Aetr.Items.Sum(dateIntervals.CAS_OD, dateIntervals.CAS_DO, [AtrObdobi.BN], string.Empty);
                            lMinutyStatIT += Data.Aetr.Items.Sum(dateIntervals.CAS_OD, dateIntervals.CAS_DO, [AtrObdobi.ITN], string.Empty);
                            lMinutyStatST += Data.Aetr.Items.Sum(dateIntervals.CAS_OD, dateIntervals.CAS_DO, [AtrObdobi.ST], string.Empty);

                            // When a single standby result exists, its SumBezDOD minutes for the
                            // clipped interval are added to the state's ST figure.
                            if (POHOTOVOST_RESULT != null)
                            {
                                lMinutyStatST += POHOTOVOST_RESULT.BePrestavky.SumBezDOD(dateIntervals.CAS_OD, dateIntervals.CAS_DO);
                            }
                        }

                        // The state total is combined by GetDuty from the four period sums, and
                        // all five figures are printed.
                        bbReport.GetDuty(ref lMinutyStatSum, lMinutyStatA, lMinutyStatIN, lMinutyStatIT, lMinutyStatST);

                        SetValue(r001.R033, r001.VXX, bbReport.GetSumUnitHodMin(lMinutyStatA));
                        SetValue(r001.R034, r001.VXX, bbReport.GetSumUnitHodMin(lMinutyStatIN));
                        SetValue(r001.R035, r001.VXX, bbReport.GetSumUnitHodMin(lMinutyStatIT));
                        SetValue(r001.R036, r001.VXX, bbReport.GetSumUnitHodMin(lMinutyStatST));
                        SetValue(r001.R037, r001.VXX, bbReport.GetSumUnitHodMin(lMinutyStatSum));
                    }
                }
            }
            #endregion
        }
        #endregion
        #region BasicProjectActions (ItemActived; XCheck; XSet; XHelp; XText)
        /// <summary>
        /// Supplies an icon for the R001I item only; every other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == r001.R001I)
                return Resource.png_adresar_24x24;
            return null;
        }

        /// <summary>
        /// Each test runs on its own, so any matching item name is handled; XH and XE both go to
        /// XCheck.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == r001.XH)
                rXXX.XCheck(mAppInfo, item.Name);
            if (item.Name == r001.XE)
                rXXX.XCheck(mAppInfo, item.Name);
            if (item.Name == r001.XF)
                rXXX.XText(mAppInfo, item.Name);
            if (item.Name == r001.XG)
                rXXX.XSet(mAppInfo, [r001.X3.F001, r001.X3.F003, r001.X3.F001a, r001.X3.F042], ref mXUpdateEnabled);
            #region ItemHelp (XHelp)
            if (item.Name == r001.XI)
                rXXX.XHelp(r001.HELP_R001, ref mXUpdateEnabled);
            if (item.Name == r001.XL)
                rXXX.XHelp(r001.HELP_R002, ref mXUpdateEnabled);
            #endregion
            // Rebuilds the report after the click unless a helper set the flag, in which case the
            // flag is reset and no rebuild happens.
            if (!mXUpdateEnabled)
            {
                UpdateReport();
            }
            else
                mXUpdateEnabled = false;
        }
        #endregion
    }
}
