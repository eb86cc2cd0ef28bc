/*
 * Builds a report that cuts a driver's chosen interval into local-day slices and, for each slice,
 * lists the minutes spent in each state with the diet rate and the prorated amount taken from the
 * loaded state configurations. MakeReport loads the driver and the driver data once, gathers the
 * selectable states and calls UpdateReport. UpdateReport redraws the whole document from those
 * cached fields: the header, the AETR days from the norm intervals, the position records of
 * vehicle readouts that carry VuTechnicalData_G2_2, and then the day loop. For each slice, the
 * minutes per state come either from the collected position records or from
 * dataRidic.Staty.GroupStatyMinuty. Rows and amounts follow separate rules for single-state slices
 * and for the bm.CZ, bm.US and remaining home states. ActiveItemClicked stores the user's choices
 * in report parameters and calls UpdateReport again, so MakeReport must have run before any click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using System.Linq;
using lornerex.Libs.License;
using System.Xml;
using lornerex.App;
using lornerex.DBII;
using static lornerex.Welmerio.Reports.rXXX;


namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Vypočítává a zobrazuje denní diety
    /// </summary>
    public partial class r048MinDiet : milaBexReport
    {
        /// <summary>
        /// Leaves Template unset; only the bbLng constructor and MakeReport call Init to load it.
        /// </summary>
        public r048MinDiet()
        {
            
        }
        /// <summary>
        /// Loads and localizes the template at once through Init.
        /// </summary>
        public r048MinDiet(bbLng lng)
        {
            Init();
        }

        /// <summary>
        /// Loads the layout from the embedded report resource and localizes it for this report
        /// type. MakeReport calls it again before every build, so each data load starts from the
        /// resource layout.
        /// </summary>
        private void Init()
        {
            Template = bbReportItemDocument.LoadFromResource(ReportResources.r048MinDiet());
            Template.Localize(this.GetType());
        }

        /// <summary>
        /// Parameters of the last MakeReport call; UpdateReport uses their database to open a
        /// separate commander for each G2_2 vehicle readout.
        /// </summary>
        milaBexReportParams repParams = new milaBexReportParams();

        /// <summary>
        /// Identifier of this report; it also prefixes the key under which the chosen state is
        /// stored in REPParams.
        /// </summary>
        public override string ReportID
        {
            get { return bm.r048; }
        }

        public override string ReportName
        {
            get { return REPLNG.r048MinDiet; }
        }

        public override string ReportDescription
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// A new group object is created on each read.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpErr(); }
        }

        /// <summary>
        /// Three work groups may see this report.
        /// </summary>
        public override string[] WorkGroups
        {
            get { return new[] { bm.USER, bm.USER_ADMIN, bm.USER_FINANCE }; }
        }

        public override Image ReportIcon
        {
            get { return Res.rep_kontroly16; }
        }

        /// <summary>
        /// The framework must supply these before MakeReport: app info, the interval, the driver
        /// and the driver data.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Ridic, milaBexReportParams.ReportParamType.DataRidic };
            }
        }

        /// <summary>
        /// Set by MakeReport; UpdateReport reads the user name and the database from it.
        /// </summary>
        bbDBAppInfo APPinfo;
        /// <summary>
        /// Driver loaded by ID. When it is not found, MakeReport stops before building, and
        /// UpdateReport needs it for the header values.
        /// </summary>
        bbRIDIC drv;
        long ID_RIDICI;
        /// <summary>
        /// Driver data for the report interval, loaded once per MakeReport and reused by every
        /// rebuild; its vehicle readouts and state records drive the day loop.
        /// </summary>
        bbDataIVRidic dataRidic = new bbDataIVRidic();
        /// <summary>
        /// Report bounds from CAS_OD and CAS_DO; the day loop starts at DateFrom and stops before
        /// DateTo.
        /// </summary>
        DateTime DateFrom = DateTime.MinValue;
        DateTime DateTo = DateTime.MinValue;
        List<StatePD> stats = new List<StatePD>();
        //List of all AetrDays
        List<AetrDay> aetrDays = new List<AetrDay>();
        /// <summary>
        /// Minutes per state for the slice being built. It is cleared at the start of each slice
        /// and then either filled from position records or replaced by the grouped state minutes.
        /// </summary>
        List<bbDataIVStaty.StatMinuty> M = new List<bbDataIVStaty.StatMinuty>();
        List<ValbevoPlaceRecord> PlaceRecords = new List<ValbevoPlaceRecord>();
        List<ValbevoPlaceRecord_G2> PlaceRecordsG2 = new List<ValbevoPlaceRecord_G2>();
        //NorIntervals
        List<NormInterval> NIntTRID = new List<NormInterval>();
        //NorIntervals
        List<NormInterval> NIntAETRkont = new List<NormInterval>();
        XmlDocument x = new XmlDocument();
        /// <summary>
        /// Set when the chosen configuration has a gen_diet; the rate lookups below test
        /// Diets.gen_diet directly.
        /// </summary>
        bool GENDiet;
        //Actual state
        string Sta = string.Empty;
        /// <summary>
        /// State code picked through the state combo, read from REPParams on every rebuild; empty
        /// means the language-derived default applies.
        /// </summary>
        string USERSTA = string.Empty;
        bool USERSTA_EXIST;
        /// <summary>
        /// Configuration whose lng_code equals Sta. When none matches it stays null, NODIETS is set
        /// and no amounts are computed.
        /// </summary>
        DietStateConfig Diets;
        bool NODIETS;
        bool DIETCHANGED;
        DietsByState Din;
        /// <summary>
        /// Display names of the configurations with the four accepted codes, offered in the state
        /// combo.
        /// </summary>
        List<string> Stavy = new List<string>();
        List<DateTime> TS_Stavovych = new List<DateTime>();
        List<DateTime> TS_Sedadlovych = new List<DateTime>();
        /// <summary>
        /// Vehicle position records from G2_2 readouts whose source matches bm.File2V2. MakeReport
        /// and UpdateReport do not clear it, and the Exists check keeps each record once across
        /// rebuilds.
        /// </summary>
        List<lornerex.Welmerio.Digitach.bbDigitachPolohaVozidla> Zm = new List<lornerex.Welmerio.Digitach.bbDigitachPolohaVozidla>();
        /// <summary>
        /// All state configurations from DietConst, loaded in MakeReport and searched by
        /// UpdateReport for the one matching Sta.
        /// </summary>
        List<DietStateConfig> diets = new List<DietStateConfig>();
        /// <summary>
        /// Per-state rate table for Diets, loaded only when Diets has no gen_diet and used for
        /// foreign rate lookups.
        /// </summary>
        List<DietsByState> dietsbs = new List<DietsByState>();

        /// <summary>
        /// Copies the parameters into fields, then loads the driver and the driver data through one
        /// commander, which is disposed before building. It returns without output when the driver
        /// is not found. Otherwise it keeps the names of the configurations with accepted codes,
        /// reloads the template and builds the document.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            repParams = reportparams;
            APPinfo = reportparams.Info;
            DateFrom = reportparams.CAS_OD;
            DateTo = reportparams.CAS_DO;
            ID_RIDICI = reportparams.ID_RIDICI;
            aetrDays.Clear();
            using (bbDBCommander commander = reportparams.Info.Database.CreateCommander())
            {
                drv = bbRIDIC.LoadByID(commander, reportparams.ID_RIDICI);
                dataRidic.Load(commander, DateFrom, DateTo, ID_RIDICI, 0);
            }
            if (drv == null) { return; }
            diets = DietConst.LoadStateConfigs();
            foreach (var diet in diets)
            {
                // Only configurations whose lng_code is one of the four codes bm.CZ, bm.US, bm.DE
                // or bm.SVK reach the state combo.
                if ((diet.lng_code == bm.CZ) || (diet.lng_code == bm.US) || (diet.lng_code == bm.DE) || (diet.lng_code == bm.SVK))
                { Stavy.Add(FindState(diet.lng_code)); }
            }
            // Init runs after the data load, so the build starts from the resource layout before
            // UpdateReport fills it.
            Init();
            UpdateReport();
        }

        /// <summary>
        /// Picks the home state and its configuration, writes the header and state blocks, then
        /// walks the interval slice by slice, writing one row per state with its diet amounts. It
        /// reads only fields filled by MakeReport, so it can run again after a click; the one
        /// database access here is the G2_2 vehicle loads.
        /// </summary>
        public void UpdateReport()
        {
            Din = null;
            Diets = null;
            // The current UI language chooses the default home state. Four language codes are
            // mapped onto the four accepted state codes, for example bm.EN becomes bm.CZ; other
            // codes pass through unchanged.
            string s = lornerex.App.bbApp.Lng.LOC_CODE_CURRENT;
            if (s == bm.EN) { s = bm.CZ; }
            if (s == bm.RO) { s = bm.US; }
            if (s == bm.FR) { s = bm.DE; }
            if (s == bm.NO) { s = bm.SVK; }
            // A stored non-empty choice overrides the language default until r048SetState clears
            // it.
            USERSTA = REPParams.GetParam(ReportID + bm.STA);
            if (USERSTA != string.Empty) { Sta = USERSTA; }
            else { Sta = s; }
            // The first configuration whose lng_code equals Sta is used.
            foreach (var diet in diets)
            {
                if (diet.lng_code == Sta) { Diets = diet; break; }
            }
            if (Diets != null)
            {
                NODIETS = false;
                // Without gen_diet the per-state table is loaded for foreign lookups; with
                // gen_diet, dietsbs keeps whatever it held before.
                if (Diets.gen_diet == null)
                {
                    GENDiet = false;
                    dietsbs = DietConst.LoadDietsByStates(Diets);
                }
                else { GENDiet = true; }
            }
            else { NODIETS = true; }
            // Clearing the document and NIntTRID keeps a rebuild from appending to the previous
            // output.
            Pages.ClearDocument();
            NIntTRID.Clear();
            AddBlock(bm.r048Header);
            HeadService(this, APPinfo, LicenseInfo.MULTILICENSE);
            Fmt.SetReportInterval(this, DateFrom, DateTo);
            SetValue(bm.USR, bm.VALUE, APPinfo.Uzivatel.STR_UZIVATEL);
            SetValue(bm.DRIVER, bm.VALUE, drv.STR_RIDIC);
            SetValue(bm.CISTACARTY, bm.VALUE, drv.CISLOKARTY);
            AddBlock(bm.r048Table);
            AddBlock(bm.r048State);
            SetValue(bm.r048StateName, bm.VALUE, FindStateLoc(Sta));
            // The checkbox shows whether a user-chosen state is in force.
            if (USERSTA == string.Empty) { SetValue(bm.r048SetState, bm.CHECK, false); }
            else { SetValue(bm.r048SetState, bm.CHECK, true); }
            FootService(this, APPinfo);
            //PRIDÁNÍ NORMINTERVAL ZE TŘÍDĚNÍ, KTERÉ VŠECHNA OBSAHUJÍ AETR
            foreach (var item in GetNormInterval(DateFrom, DateTo, dataRidic, bm.AETRCOUNTRY))
            {
                // Only AETR days starting inside [DateFrom, DateTo) are kept, each once. The list
                // is cleared only by MakeReport, so the Exists check keeps a rebuild from adding
                // the same day again.
                AetrResult test = null;
                // GetActResult can return null; such norm intervals add no days.
                test = GetActResult(item.NormKod, bm.AETRCOUNTRY, dataRidic);
                if (test != null)
                {
                    foreach (var pD in test.Days)
                    {
                        if (pD.AetrStart >= DateFrom && pD.AetrStart < DateTo)
                        {
                            if (!aetrDays.Exists(ExistsAetrDay(pD))) { aetrDays.Add(pD); }
                        }
                    }
                }
            }
            // Days come from several norm intervals in any order, so sorting after collection puts
            // them in order of their start.
            aetrDays.Sort((c, d) => c.AetrStart.CompareTo(d.AetrStart));
            //VYTVOŘENÍ NORMINTERVAL PRO ODJETÉ ÚSEKY V TACHOGRAFECH
            List<NormInterval> NIntervals = new List<NormInterval>();
            {
                NIntervals.Clear();
                // One NormInterval per vehicle readout records its time range and the readout's
                // tachograph generation; every row later passes these to GetTachoType.
                foreach (var v in dataRidic.VycteniVozidel)
                {
                    string s_Tacho = string.Empty;
                    // Generations are tested newest first, so a readout with several
                    // technical-data sets gets the newest label; with none, the label stays empty.
                    if (v.Zdroj.DataVozidla.VuTechnicalData_G2_2 != null)
                    {
                        s_Tacho = bm.FileG2V2;
                        bbDataIVVozidlo Vozidlo = new bbDataIVVozidlo();
                        {
                            // Only G2_2 readouts supply position records, and each such readout
                            // opens its own commander.
                            using (var DBconn = repParams.Info.Database.CreateCommander())
                            {
                                Vozidlo.Load(DBconn, v, 0, 0);
                                Vozidlo.Load(DBconn, v, 0, 0);
                                foreach (var polohy in Vozidlo.Polohy.Items)
                                {
                                    // A record is taken when the string form of its Source equals
                                    // bm.File2V2 and Exists finds no matching record in Zm.
                                    if (polohy.Source.ToString() == bm.File2V2 && !Exists(polohy, Zm))
                                    {
                                        Zm.Add(polohy);
                                    }
                                }
                            }
                        }
                    }
                    else if (v.Zdroj.DataVozidla.VuTechnicalData_G2 != null) { s_Tacho = bm.FileG2; }
                    else if (v.Zdroj.DataVozidla.VuTechnicalData != null) { s_Tacho = bm.FileG1; }
                    NIntervals.Add(new NormInterval(v.DataRange.CAS_OD, v.DataRange.CAS_DO, string.Empty, bm.User, s_Tacho));
                }
                NIntervals.Sort();
                NIntervalPrepare(DateFrom, DateTo, NIntervals);
                double dieta = 0;
                //CUR TIME 00:00 --> 23:59
                DateTime CUR = DateFrom; DateTime END = DateTo; DateTime CURTIME = CUR;
                // Outer loop over local days. Each pass covers one slice from CUR to the next
                // local midnight, capped at DateTo. Example: DateFrom at 10:30 local gives a first
                // slice that ends at the next local midnight, then whole days, and a last slice
                // that ends at DateTo.
                while (CUR < END)
                {
                    //CUR IS DATETIMEFROM
                    DateTime Inc = CUR.ToLocalTime(); Inc = bbDateTime.StartOfTheDay(Inc.AddDays(1)); DateTime CURTIMEDATETO = Inc.ToUniversalTime();
                    CURTIMEDATETO = reportpomoci.Min(DateTo, CURTIMEDATETO);
                    // CURTIME is set to CURTIMEDATETO at the end of each pass, so this body runs
                    // once per slice.
                    while (CURTIME < CURTIMEDATETO)
                    {
                        M.Clear(); double DayDiet = 0; string DayDieta = string.Empty;
                        // Position records are used only when the slice overlaps the span from the
                        // first to the last record in Zm; otherwise the minutes come from
                        // GroupStatyMinuty.
                        if (Zm.Count > 0)
                        {
                            if (CURTIME < Zm[Zm.Count - 1].Cas && CURTIMEDATETO > Zm[0].Cas)
                            {
                                List<bbDigitachPolohaVozidla> TrueZm = new List<bbDigitachPolohaVozidla>();
                                foreach (var Stat in Zm)
                                {
                                    // Both slice ends are inclusive here, so a record exactly at a
                                    // midnight is taken by the slice that ends there and by the
                                    // one that starts there.
                                    if (Stat.Cas >= CURTIME && Stat.Cas <= CURTIMEDATETO && !Exists(Stat, TrueZm))
                                    {
                                        TrueZm.Add(Stat);
                                    }
                                }
                                if (TrueZm.Count == 0) { M = dataRidic.Staty.GroupStatyMinuty(CURTIME, CURTIMEDATETO); }
                                else
                                {
                                    // Each record closes the segment of its previous state, from
                                    // Actual to the record time, and the last record also opens
                                    // its new state until the slice end. Example for a 1440-minute
                                    // slice with records at 06:00 (A to B) and 18:00 (B to C): A
                                    // 360, B 720 and C 360 minutes.
                                    DateTime Actual = CURTIME; int i = 0;
                                    foreach (var Stat in TrueZm)
                                    {
                                        // A single record splits the slice into two segments: the
                                        // previous state up to the record and the new state after
                                        // it.
                                        if (TrueZm.Count == 1)
                                        {
                                            M.Add(new bbDataIVStaty.StatMinuty { Stat = Stat.PredchoziStat, Minuty = (Stat.Cas - Actual).TotalMinutes });
                                            Actual = Stat.Cas;
                                            M.Add(new bbDataIVStaty.StatMinuty { Stat = Stat.Stat, Minuty = (CURTIMEDATETO - Actual).TotalMinutes });
                                        }
                                        else
                                        {
                                            if (i == 0)
                                            {
                                                // A change exactly at the slice start adds no
                                                // segment, but still counts, so the last change is
                                                // still handled as the last one.
                                                if (Stat.Cas != CURTIME)
                                                {
                                                    M.Add(new bbDataIVStaty.StatMinuty { Stat = Stat.PredchoziStat, Minuty = (Stat.Cas - Actual).TotalMinutes });
                                                    Actual = Stat.Cas;
                                                }
                                                i++;
                                            }
                                            else if (i == TrueZm.Count - 1)
                                            {
                                                // The last record also writes the tail from its time
                                                // to the slice end, so the segments add up to the
                                                // whole slice.
                                                M.Add(new bbDataIVStaty.StatMinuty { Stat = Stat.PredchoziStat, Minuty = (Stat.Cas - Actual).TotalMinutes });
                                                Actual = Stat.Cas;
                                                M.Add(new bbDataIVStaty.StatMinuty { Stat = Stat.Stat, Minuty = (CURTIMEDATETO - Actual).TotalMinutes });
                                            }
                                            else
                                            {
                                                // Middle records only close the previous segment and
                                                // move Actual forward.
                                                M.Add(new bbDataIVStaty.StatMinuty { Stat = Stat.PredchoziStat, Minuty = (Stat.Cas - Actual).TotalMinutes });
                                                Actual = Stat.Cas;
                                                i++;
                                            }

                                        }
                                    }
                                }
                            }
                            else { M = dataRidic.Staty.GroupStatyMinuty(CURTIME, CURTIMEDATETO); }
                        }
                        else { M = dataRidic.Staty.GroupStatyMinuty(CURTIME, CURTIMEDATETO); }
                        {
                            // A single segment means the whole slice was in one state; one row is
                            // written, and its amounts depend on whether that state is the home
                            // state Sta.
                            if (M.Count == 1) //ZADNÁ ZMENA
                            {
                                AddBlock(bm.r048MinDetailBlock);
                                // Date and weekday come from the slice start in local time.
                                SetValue(bm.DATE, bm.VALUE, CURTIME.ToLocalTime().Date.ToShortDateString());
                                SetValue(bm.DAY, bm.VALUE, Fmt.ShortDayName(CURTIME.ToLocalTime().DayOfWeek));
                                SetValue(bm.STATE, bm.VALUE, xxx.State.StateRegion(M[0].Stat));
                                SetValue(bm.DURATION, bm.VALUE, Fmt.DateTimeToDayHHodMinString(M[0].Minuty));
                                SetValue(bm.TACHO, bm.VALUE, GetTachoType(CURTIME, NIntervals));
                                if (!NODIETS)
                                {
                                    // Home state: the amount comes from the home intervals and the
                                    // xxx.WP results over aetrDays, not from a foreign rate.
                                    if (xxx.State.OnlyStateCode(M[0].Stat) == Sta)
                                    {
                                        if (xxx.WP.ExistWP(CURTIME.ToLocalTime(), aetrDays))
                                        {
                                            double D = 0;
                                            D = xxx.WP.LengthWP(CURTIME, aetrDays);
                                            SetValue(bm.r048AetrMin, bm.VALUE, ((string)REPLNG.delkasmeny) + bm.SPACE + Fmt.DateTimeToHMString(D));
                                            // A full 1440 is passed as 1439 minutes, which keeps
                                            // the TimeSpan below one day.
                                            if (D == 1440) { DayDiet = DietConst.GetHomeDietRate(CURTIME, new TimeSpan(0, 1439, 0), Diets.hintervals); }
                                            else { DayDiet = DietConst.GetHomeDietRate(CURTIME, new TimeSpan(0, (int)D, 0), Diets.hintervals); }
                                            // Salary and Prog both show the same home rate; no
                                            // band proration applies here.
                                            SetValue(bm.r048Salary, bm.VALUE, DayDiet.ToString(bm.Format2) + bm.ONESPACE + Diets.hintervals.currency);
                                            SetValue(bm.r048Prog, bm.VALUE, DayDiet.ToString(bm.Format2) + bm.ONESPACE + Diets.hintervals.currency);
                                        }
                                        else
                                        {
                                            SetValue(bm.r048AetrMin, bm.VALUE, (string)REPLNG.nenalezenasmena);
                                            SetValue(bm.r048Salary, bm.VALUE, bm.NA);
                                            SetValue(bm.r048Prog, bm.VALUE, bm.NA);
                                        }
                                    }
                                    else
                                    {
                                        // Foreign state: the rate comes from gen_diet when set,
                                        // otherwise from the per-state table. A missing rate sets
                                        // DayDiet to -1 and writes the not-found markers.
                                        DietsByState Dsts = new DietsByState();
                                        if (Diets.gen_diet != null)
                                        {
                                            Dsts.min = (float)Diets.gen_diet.value;
                                            Dsts.currency = Diets.fintervals.currency;
                                            Dsts.list = Diets.gen_diet.list;
                                        }
                                        else { Dsts = DietConst.GetDietsByState(xxx.State.OnlyStateCode(M[0].Stat), dietsbs); }
                                        if (Dsts == null)
                                        {
                                            DayDiet = -1;
                                            SetValue(bm.r048AetrMin, bm.VALUE, (string)REPLNG.r048NoMinsazba);
                                            SetValue(bm.r048Salary, bm.VALUE, bm.RAWRATENOTFOUND);
                                            SetValue(bm.r048Prog, bm.VALUE, bm.RAWRATENOTFOUND);
                                        }
                                        else
                                        {
                                            // Salary shows the full daily rate; Prog shows the
                                            // share of it given by the fintervals band that holds
                                            // the minutes.
                                            DayDiet = DietConst.GetDietRate(CURTIME, Dsts);
                                            // The table entry's currency is used when present,
                                            // otherwise the trimmed fintervals currency.
                                            if (Dsts.currency != null) { DayDieta = Dsts.currency; }
                                            else { DayDieta = Diets.fintervals.currency.Trim(); }
                                            // A full 1440 minutes is looked up as 1400, so it
                                            // falls in the band that contains 1400.
                                            double cur = 0; dieta = 0;
                                            if (M[0].Minuty == 1440)
                                            {
                                                cur = 1400;
                                            }
                                            else { cur = M[0].Minuty; }
                                            // Bands are [min, max). This loop has no break, so
                                            // with overlapping bands the last match wins. Example:
                                            // a rate of 50 and a band with rate_n 2 and rate_d 3
                                            // give 33.33.
                                            foreach (var item in Diets.fintervals.list)
                                            {
                                                if (TimeSpan.FromMinutes(cur) >= item.min && TimeSpan.FromMinutes(cur) < item.max)
                                                {
                                                    dieta = (DayDiet * item.rate_n) / item.rate_d;
                                                }
                                            }
                                            SetValue(bm.r048Prog, bm.VALUE, Math.Round(dieta, 2).ToString() + bm.ONESPACE + DayDieta);
                                            SetValue(bm.r048Salary, bm.VALUE, DayDiet.ToString(bm.Format2) + bm.ONESPACE + DayDieta);
                                        }
                                    }
                                }
                                else
                                {
                                    SetValue(bm.r048AetrMin, bm.VALUE, (string)REPLNG.DIET_NoDiet);
                                    SetValue(bm.r048Salary, bm.VALUE, bm.NONEEDDIET);
                                    SetValue(bm.r048Prog, bm.VALUE, bm.NONEEDDIET);
                                }
                            }
                            // Several segments: the rows depend on the home state code, and
                            // without a configuration each segment gets a no-diet row.
                            if (M.Count > 1)
                            {
                                if (!NODIETS)
                                {
                                    // The bm.CZ rules: home minutes are summed into one row, and
                                    // stays of 60 to under 300 minutes may be pooled onto a longer
                                    // foreign stay.
                                    if (Sta == bm.CZ)
                                    {
                                        bbDataIVStaty.StatMinuty ActualStat = new bbDataIVStaty.StatMinuty(); List<bbDataIVStaty.StatMinuty> WPermis = new List<bbDataIVStaty.StatMinuty>();
                                        foreach (var item in M)
                                        {
                                            // If several segments belong to the home state,
                                            // ActualStat sums their minutes under the last one's
                                            // state.
                                            if (xxx.State.OnlyStateCode(item.Stat) == Sta) { ActualStat.Stat = item.Stat; ActualStat.Minuty += item.Minuty; }
                                            else { WPermis.Add(item); }
                                        }
                                        // Longest foreign stay first, so WPermis[0] decides the
                                        // branch and later receives the text and the pooled
                                        // minutes.
                                        WPermis.Sort((c, d) => d.Minuty.CompareTo(c.Minuty));
                                        // When a foreign stay reaches 300 minutes, stays of 60 to
                                        // under 300 minutes, foreign and home, are pooled into
                                        // WorkPermis and listed in WPermFirst. Example: home 120,
                                        // A 1200, B 90, C 30: WorkPermis is 210, the home row
                                        // shows the added note, A is rated on 1410 minutes, B
                                        // shows NONEEDWPDIET and C gets blank amounts.
                                        if (WPermis.Count > 0 && WPermis[0].Minuty >= 300)
                                        {
                                            string WPermFirst = string.Empty;
                                            double WorkPermis = 0;
                                            foreach (var item in WPermis)
                                            {
                                                if (item.Minuty >= 60 && item.Minuty < 300)
                                                {
                                                    WorkPermis += item.Minuty;
                                                    if (WPermFirst == string.Empty) { WPermFirst = REPLNG.r048WithoutWPerm + Fmt.DateTimeToHMString(item.Minuty) + bm.ONESPACE + xxx.State.OnlyStateCode(item.Stat); }
                                                    else { WPermFirst += bm.r048Column + Fmt.DateTimeToHMString(item.Minuty) + bm.ONESPACE + xxx.State.OnlyStateCode(item.Stat); }
                                                }
                                            }
                                            // A home row is written only when home minutes exist.
                                            if (ActualStat.Minuty > 0)
                                            {
                                                bool exChange = false;
                                                // A home stay in the pooled range is added as well;
                                                // exChange then replaces its home rate with the
                                                // note.
                                                if (ActualStat.Minuty >= 60 && ActualStat.Minuty < 300)
                                                {
                                                    WorkPermis += ActualStat.Minuty;
                                                    if (WPermFirst == string.Empty) { WPermFirst = REPLNG.r048WithoutWPerm + Fmt.DateTimeToHMString(ActualStat.Minuty) + bm.ONESPACE + ActualStat.Stat; }
                                                    else { WPermFirst = WPermFirst + bm.r048Column + Fmt.DateTimeToHMString(ActualStat.Minuty) + bm.ONESPACE + ActualStat.Stat; }
                                                    exChange = true;
                                                }
                                                AddBlock(bm.r048MinDetailBlock);
                                                SetValue(bm.DATE, bm.VALUE, CURTIME.ToLocalTime().Date.ToShortDateString());
                                                SetValue(bm.DAY, bm.VALUE, Fmt.ShortDayName(CURTIME.ToLocalTime().DayOfWeek));
                                                SetValue(bm.STATE, bm.VALUE, xxx.State.StateRegion(ActualStat.Stat));
                                                SetValue(bm.DURATION, bm.VALUE, Fmt.DateTimeToDayHHodMinString(ActualStat.Minuty));
                                                SetValue(bm.TACHO, bm.VALUE, GetTachoType(CURTIME, NIntervals));
                                                //DIETY A SAZBY
                                                if (!exChange)
                                                {
                                                    // The home rate uses the home minutes alone, with
                                                    // 1440 passed as 1439.
                                                    if (ActualStat.Minuty == 1440) { DayDiet = DietConst.GetHomeDietRate(CURTIME, new TimeSpan(0, 1439, 0), Diets.hintervals); }
                                                    else { DayDiet = DietConst.GetHomeDietRate(CURTIME, new TimeSpan(0, (int)ActualStat.Minuty, 0), Diets.hintervals); }
                                                    SetValue(bm.r048Salary, bm.VALUE, DayDiet.ToString(bm.Format2) + bm.ONESPACE + Diets.hintervals.currency);
                                                    SetValue(bm.r048Prog, bm.VALUE, DayDiet.ToString(bm.Format2) + bm.ONESPACE + Diets.hintervals.currency);
                                                }
                                                else
                                                {
                                                    // Instead of an amount, the home row names the state
                                                    // of the longest foreign stay.
                                                    SetValue(bm.r048AetrMin, bm.VALUE, (string)REPLNG.pripocteno + bm.ONESPACE + WPermis[0].Stat);
                                                    SetValue(bm.r048Salary, bm.VALUE, bm.NONEEDWPDIET);
                                                    SetValue(bm.r048Prog, bm.VALUE, bm.NONEEDWPDIET);
                                                }
                                            }
                                            //OSTATNÍ MINUTY POSPOJOVÁNÍ
                                            foreach (var item in WPermis)
                                            {
                                                // WPermFirst goes on the first row only, which is
                                                // the longest stay, and is then emptied.
                                                AddBlock(bm.r048MinDetailBlock);
                                                SetValue(bm.DATE, bm.VALUE, CURTIME.ToLocalTime().Date.ToShortDateString());
                                                SetValue(bm.DAY, bm.VALUE, Fmt.ShortDayName(CURTIME.ToLocalTime().DayOfWeek));
                                                SetValue(bm.STATE, bm.VALUE, xxx.State.StateRegion(item.Stat));
                                                SetValue(bm.DURATION, bm.VALUE, Fmt.DateTimeToDayHHodMinString(item.Minuty));
                                                SetValue(bm.TACHO, bm.VALUE, GetTachoType(CURTIME, NIntervals));
                                                if (WPermFirst != string.Empty) { SetValue(bm.r048AetrMin, bm.VALUE, WPermFirst); WPermFirst = string.Empty; }
                                                // Under 60 minutes gets no amount, 60 to under 300
                                                // counts as pooled, and 300 or more gets its own
                                                // rate.
                                                if (item.Minuty < 60) { SetValue(bm.r048Salary, bm.VALUE, string.Empty); SetValue(bm.r048Prog, bm.VALUE, string.Empty); }
                                                else if (item.Minuty >= 60 && item.Minuty < 300) { SetValue(bm.r048Salary, bm.VALUE, bm.NONEEDWPDIET); SetValue(bm.r048Prog, bm.VALUE, bm.NONEEDWPDIET); }
                                                else
                                                {
                                                    // The rate comes from gen_diet when set, otherwise
                                                    // from the table entry for this row's state.
                                                    DietsByState Dsts2 = Diets.gen_diet != null ? new DietsByState { min = (float)Diets.gen_diet.value, currency = Diets.fintervals.currency, list = Diets.gen_diet.list } : DietConst.GetDietsByState(xxx.State.OnlyStateCode(item.Stat), dietsbs);
                                                    if (Dsts2 == null)
                                                    {
                                                        DayDiet = -1;
                                                        SetValue(bm.r048AetrMin, bm.VALUE, (string)REPLNG.r048NoMinsazba);
                                                        SetValue(bm.r048Salary, bm.VALUE, bm.RAWRATENOTFOUND);
                                                        SetValue(bm.r048Prog, bm.VALUE, bm.RAWRATENOTFOUND);
                                                    }
                                                    else
                                                    {
                                                        DayDiet = DietConst.GetDietRate(CURTIME, Dsts2);
                                                        if (Dsts2.currency != null) { DayDieta = Dsts2.currency; }
                                                        else { DayDieta = Diets.fintervals.currency.Trim(); }
                                                        double cur = item.Minuty; dieta = 0;
                                                        // Pooled minutes are added only to the first row
                                                        // rated here and then reset, so they count once; a
                                                        // total of 1440 is looked up as 1400.
                                                        if (WorkPermis > 0) { cur += WorkPermis; WorkPermis = 0; }
                                                        if (cur == 1440) { cur = 1400; }
                                                        // Here the first matching band is used.
                                                        foreach (var Dts in Diets.fintervals.list)
                                                        {
                                                            if (TimeSpan.FromMinutes(cur) >= Dts.min && TimeSpan.FromMinutes(cur) < Dts.max)
                                                            {
                                                                dieta = DayDiet * Dts.rate_n / Dts.rate_d;
                                                                break;
                                                            }
                                                        }
                                                        SetValue(bm.r048Prog, bm.VALUE, Math.Round(dieta, 2).ToString() + bm.ONESPACE + DayDieta);
                                                        SetValue(bm.r048Salary, bm.VALUE, DayDiet.ToString(bm.Format2) + bm.ONESPACE + DayDieta);
                                                    }
                                                }
                                            }
                                        }
                                        else if (ActualStat.Minuty > 0)
                                        {
                                            // Reached when no foreign stay reaches 300 minutes but
                                            // home minutes exist. The home row is rated on the
                                            // home minutes plus, when home exceeds 300, foreign
                                            // stays of 60 to under 300. Example: home 1200, A 180,
                                            // B 60 gives 1440, looked up as 1400. When home
                                            // minutes are zero as well, neither branch runs and
                                            // the slice adds no rows.
                                            string WPermSec = string.Empty;
                                            double WPFS = 0;
                                            // Strictly above 300: exactly 300 home minutes pool
                                            // nothing.
                                            if (ActualStat.Minuty > 300)
                                            {
                                                foreach (var item in WPermis)
                                                {
                                                    if (item.Minuty >= 60 && item.Minuty < 300)
                                                    {
                                                        WPFS += item.Minuty;
                                                        if (WPermSec == string.Empty) { WPermSec = REPLNG.r048WithoutWPerm + Fmt.DateTimeToHMString(item.Minuty) + bm.ONESPACE + xxx.State.OnlyStateCode(item.Stat); }
                                                        else { WPermSec = WPermSec + bm.r048Column + Fmt.DateTimeToHMString(item.Minuty) + bm.ONESPACE + xxx.State.OnlyStateCode(item.Stat); }
                                                    }
                                                }
                                            }
                                            AddBlock(bm.r048MinDetailBlock);
                                            SetValue(bm.DATE, bm.VALUE, CURTIME.ToLocalTime().Date.ToShortDateString());
                                            SetValue(bm.DAY, bm.VALUE, Fmt.ShortDayName(CURTIME.ToLocalTime().DayOfWeek));
                                            SetValue(bm.STATE, bm.VALUE, xxx.State.StateRegion(ActualStat.Stat));
                                            SetValue(bm.DURATION, bm.VALUE, Fmt.DateTimeToDayHHodMinString(ActualStat.Minuty));
                                            SetValue(bm.TACHO, bm.VALUE, GetTachoType(CURTIME, NIntervals));
                                            if (WPermSec != string.Empty) { SetValue(bm.r048AetrMin, bm.VALUE, WPermSec); WPermSec = string.Empty; }
                                            {
                                                double actAndWP = ActualStat.Minuty;
                                                if (WPFS > 0) { actAndWP += WPFS; WPFS = 0; }
                                                if (actAndWP == 1440) { actAndWP = 1400; }
                                                // GetHomeDietRate receives the total in whole
                                                // minutes after the int cast.
                                                DayDiet = DietConst.GetHomeDietRate(CURTIME, new TimeSpan(0, (int)actAndWP, 0), Diets.hintervals);
                                                SetValue(bm.r048Salary, bm.VALUE, DayDiet.ToString(bm.Format2) + bm.ONESPACE + Diets.hintervals.currency);
                                                SetValue(bm.r048Prog, bm.VALUE, DayDiet.ToString(bm.Format2) + bm.ONESPACE + Diets.hintervals.currency);
                                                // Foreign rows here are all under 300 minutes; under
                                                // 60 get blank amounts and the rest get
                                                // NONEEDWPDIET.
                                                foreach (var item in WPermis)
                                                {
                                                    AddBlock(bm.r048MinDetailBlock);
                                                    SetValue(bm.DATE, bm.VALUE, CURTIME.ToLocalTime().Date.ToShortDateString());
                                                    SetValue(bm.DAY, bm.VALUE, Fmt.ShortDayName(CURTIME.ToLocalTime().DayOfWeek));
                                                    SetValue(bm.STATE, bm.VALUE, xxx.State.StateRegion(item.Stat));
                                                    SetValue(bm.DURATION, bm.VALUE, Fmt.DateTimeToDayHHodMinString(item.Minuty));
                                                    SetValue(bm.TACHO, bm.VALUE, GetTachoType(CURTIME, NIntervals));
                                                    if (item.Minuty < 60) { SetValue(bm.r048Salary, bm.VALUE, string.Empty); SetValue(bm.r048Prog, bm.VALUE, string.Empty); }
                                                    if (item.Minuty >= 60 && item.Minuty < 300) { SetValue(bm.r048Salary, bm.VALUE, bm.NONEEDWPDIET); SetValue(bm.r048Prog, bm.VALUE, bm.NONEEDWPDIET); }
                                                }
                                            }
                                        }
                                    }
                                    else if (Sta == bm.US)
                                    {
                                        // The bm.US rules: home minutes are summed into one row at
                                        // the home rate, with no pooling, and foreign stays are
                                        // sorted longest first.
                                        bbDataIVStaty.StatMinuty ActualStat = new bbDataIVStaty.StatMinuty(); List<bbDataIVStaty.StatMinuty> OtherState = new List<bbDataIVStaty.StatMinuty>();
                                        foreach (var item in M)
                                        {
                                            if (xxx.State.OnlyStateCode(item.Stat) == Sta) { ActualStat.Stat = item.Stat; ActualStat.Minuty += item.Minuty; }
                                            else { OtherState.Add(item); }
                                        }
                                        OtherState.Sort((c, d) => d.Minuty.CompareTo(c.Minuty));
                                        if (ActualStat.Minuty > 0)
                                        {
                                            AddBlock(bm.r048MinDetailBlock);
                                            SetValue(bm.DATE, bm.VALUE, CURTIME.ToLocalTime().Date.ToShortDateString());
                                            SetValue(bm.DAY, bm.VALUE, Fmt.ShortDayName(CURTIME.ToLocalTime().DayOfWeek));
                                            SetValue(bm.STATE, bm.VALUE, xxx.State.StateRegion(ActualStat.Stat));
                                            SetValue(bm.DURATION, bm.VALUE, Fmt.DateTimeToDayHHodMinString(ActualStat.Minuty));
                                            // Home minutes are passed as they are, so a full day
                                            // gives a one-day TimeSpan.
                                            DayDiet = DietConst.GetHomeDietRate(CURTIME, new TimeSpan(0, (int)ActualStat.Minuty, 0), Diets.hintervals);
                                            SetValue(bm.r048Salary, bm.VALUE, DayDiet.ToString(bm.Format2) + bm.ONESPACE + Diets.hintervals.currency);
                                            SetValue(bm.r048Prog, bm.VALUE, DayDiet.ToString(bm.Format2) + bm.ONESPACE + Diets.hintervals.currency);
                                            SetValue(bm.TACHO, bm.VALUE, GetTachoType(CURTIME, NIntervals));
                                        }
                                        if (OtherState.Count > 0)
                                        {
                                            // One foreign rate is looked up for the whole day,
                                            // from the longest foreign stay, or the general rate
                                            // when gen_diet is set. If it is missing,
                                            // every foreign row shows the rate-not-found marker.
                                            DietsByState Dsts2 = Diets.gen_diet != null ? new DietsByState { min = (float)Diets.gen_diet.value, currency = Diets.fintervals.currency, list = Diets.gen_diet.list } : DietConst.GetDietsByState(xxx.State.OnlyStateCode(OtherState[0].Stat), dietsbs);
                                            if (Dsts2 == null)
                                            {
                                                DayDiet = -1;
                                                foreach (var item in OtherState)
                                                {
                                                    AddBlock(bm.r048MinDetailBlock);
                                                    SetValue(bm.DATE, bm.VALUE, CURTIME.ToLocalTime().Date.ToShortDateString());
                                                    SetValue(bm.DAY, bm.VALUE, Fmt.ShortDayName(CURTIME.ToLocalTime().DayOfWeek));
                                                    SetValue(bm.STATE, bm.VALUE, xxx.State.StateRegion(item.Stat));
                                                    SetValue(bm.DURATION, bm.VALUE, Fmt.DateTimeToDayHHodMinString(item.Minuty));
                                                    SetValue(bm.r048AetrMin, bm.VALUE, (string)REPLNG.r048NoMinsazba);
                                                    SetValue(bm.r048Salary, bm.VALUE, bm.RAWRATENOTFOUND);
                                                    SetValue(bm.r048Prog, bm.VALUE, bm.RAWRATENOTFOUND);
                                                    SetValue(bm.TACHO, bm.VALUE, GetTachoType(CURTIME, NIntervals));
                                                }
                                            }
                                            else
                                            {
                                                // Rate and currency are fixed once for all foreign
                                                // rows of the slice, and only the band changes with
                                                // each row's minutes. Example: rate 40, a
                                                // 1200-minute row in a band with rate_n 1 and rate_d
                                                // 1 gives 40; a 400-minute row in a band with rate_n
                                                // 1 and rate_d 2 gives 20.
                                                DayDiet = DietConst.GetDietRate(CURTIME, Dsts2);
                                                if (Dsts2.currency != null) { DayDieta = Dsts2.currency; }
                                                else { DayDieta = Diets.fintervals.currency.Trim(); }
                                                foreach (var item in OtherState)
                                                {
                                                    AddBlock(bm.r048MinDetailBlock);
                                                    SetValue(bm.DATE, bm.VALUE, CURTIME.ToLocalTime().Date.ToShortDateString());
                                                    SetValue(bm.DAY, bm.VALUE, Fmt.ShortDayName(CURTIME.ToLocalTime().DayOfWeek));
                                                    SetValue(bm.STATE, bm.VALUE, xxx.State.StateRegion(item.Stat));
                                                    SetValue(bm.DURATION, bm.VALUE, Fmt.DateTimeToDayHHodMinString(item.Minuty));
                                                    SetValue(bm.TACHO, bm.VALUE, GetTachoType(CURTIME, NIntervals));
                                                    // Rows of other countries note whose rate was
                                                    // applied to them, unless the general rate was.
                                                    if (Diets.gen_diet == null && Dsts2.state_code != xxx.State.OnlyStateCode(item.Stat))
                                                    {
                                                        SetValue(bm.r048AetrMin, bm.VALUE, ((string)REPLNG.sazba + bm.SPACE + bbSTAT.STR_STAT(Dsts2.state_code)));
                                                    }
                                                    // A full 1440 minutes is looked up as 1400; the
                                                    // first matching band wins.
                                                    double cur = 0; dieta = 0;
                                                    if (item.Minuty == 1440)
                                                    {
                                                        cur = 1400;
                                                    }
                                                    else { cur = item.Minuty; }
                                                    foreach (var Dts in Diets.fintervals.list)
                                                    {
                                                        if (TimeSpan.FromMinutes(cur) >= Dts.min && TimeSpan.FromMinutes(cur) < Dts.max)
                                                        {
                                                            dieta = (DayDiet * Dts.rate_n) / Dts.rate_d;
                                                            break;
                                                        }
                                                    }
                                                    SetValue(bm.r048Prog, bm.VALUE, Math.Round(dieta, 2).ToString() + bm.ONESPACE + DayDieta);
                                                    SetValue(bm.r048Salary, bm.VALUE, DayDiet.ToString(bm.Format2) + bm.ONESPACE + DayDieta);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Remaining home states: each segment, home or foreign,
                                        // gets its own row and its own rate, from gen_diet or from
                                        // the table entry for that segment's state.
                                        foreach (var item in M)
                                        {
                                            AddBlock(bm.r048MinDetailBlock);
                                            SetValue(bm.DATE, bm.VALUE, CURTIME.ToLocalTime().Date.ToShortDateString());
                                            SetValue(bm.DAY, bm.VALUE, Fmt.ShortDayName(CURTIME.ToLocalTime().DayOfWeek));
                                            SetValue(bm.STATE, bm.VALUE, xxx.State.StateRegion(item.Stat));
                                            SetValue(bm.DURATION, bm.VALUE, Fmt.DateTimeToDayHHodMinString(item.Minuty));
                                            SetValue(bm.TACHO, bm.VALUE, GetTachoType(CURTIME, NIntervals));
                                            DietsByState Dsts2 = new DietsByState();
                                            if (Diets.gen_diet != null)
                                            {
                                                Dsts2.min = (float)Diets.gen_diet.value;
                                                Dsts2.currency = Diets.fintervals.currency;
                                                Dsts2.list = Diets.gen_diet.list;
                                            }
                                            else { Dsts2 = DietConst.GetDietsByState(xxx.State.OnlyStateCode(item.Stat), dietsbs); }
                                            if (Dsts2 == null)
                                            {
                                                SetValue(bm.r048AetrMin, bm.VALUE, (string)REPLNG.r048NoMinsazba);
                                                SetValue(bm.r048Salary, bm.VALUE, bm.RAWRATENOTFOUND);
                                                SetValue(bm.r048Prog, bm.VALUE, bm.RAWRATENOTFOUND);
                                            }
                                            else
                                            {
                                                DayDiet = DietConst.GetDietRate(CURTIME, Dsts2);
                                                if (Dsts2.currency != null) { DayDieta = Dsts2.currency; }
                                                else { DayDieta = Diets.fintervals.currency.Trim(); }
                                                double cur = 0;
                                                if (item.Minuty == 1440)
                                                {
                                                    cur = 1400;
                                                }
                                                else { cur = item.Minuty; }
                                                // The first matching band wins; when bands exist but
                                                // none matches, dieta ends as 0.
                                                foreach (var Dts in Diets.fintervals.list)
                                                {
                                                    if (TimeSpan.FromMinutes(cur) >= Dts.min && TimeSpan.FromMinutes(cur) < Dts.max)
                                                    {
                                                        dieta = (DayDiet * Dts.rate_n) / Dts.rate_d;
                                                        break;
                                                    }
                                                    else { dieta = 0; }
                                                }
                                                SetValue(bm.r048Prog, bm.VALUE, System.Math.Round(dieta, 2).ToString() + bm.ONESPACE + DayDieta);
                                                SetValue(bm.r048Salary, bm.VALUE, DayDiet.ToString(bm.Format2) + bm.ONESPACE + DayDieta);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Without a configuration each segment gets a row with the
                                    // no-diet markers.
                                    foreach (var item in M)
                                    {
                                        AddBlock(bm.r048MinDetailBlock);
                                        SetValue(bm.DATE, bm.VALUE, CURTIME.ToLocalTime().Date.ToShortDateString());
                                        SetValue(bm.DAY, bm.VALUE, Fmt.ShortDayName(CURTIME.ToLocalTime().DayOfWeek));
                                        SetValue(bm.STATE, bm.VALUE, xxx.State.StateRegion(item.Stat));
                                        SetValue(bm.DURATION, bm.VALUE, Fmt.DateTimeToDayHHodMinString(item.Minuty));
                                        SetValue(bm.TACHO, bm.VALUE, GetTachoType(CURTIME, NIntervals));
                                        SetValue(bm.r048AetrMin, bm.VALUE, (string)REPLNG.DIET_NoDiet);
                                        SetValue(bm.r048Salary, bm.VALUE, bm.NONEEDDIET);
                                        SetValue(bm.r048Prog, bm.VALUE, bm.NONEEDDIET);
                                    }
                                }
                            }
                            // Moving CURTIME to the slice end ends the inner loop and gives the
                            // outer loop its next start.
                            CURTIME = CURTIMEDATETO;
                        }
                    }
                    CUR = CURTIME;
                    CURTIME = CUR;
                }
            }
        }

        /// <summary>
        /// Supplies the logo for the item named bm.GEN; other names get null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == bm.GEN) { return Res.logo128; }
            return null;
        }

        /// <summary>
        /// Handles clicks on active items: help, the UTC choice, the state combo and the state
        /// reset. Every click, related or not, ends in a full UpdateReport.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == bm.HelpFile) { bool noupdate = false; rXXX.XHelp(item.Name, ref noupdate); }
            if (item.Name == bm.UTC) { r9XX.XComboUTC(APPinfo, ReportID); }
            if (item.Name == bm.CBOSTATE)
            {
                // The combo offers Stavy. On OK the chosen item is stored under ReportID plus
                // bm.STA, which UpdateReport reads back as USERSTA.
                using (frmReportCombo f = new frmReportCombo(Stavy.ToArray()))
                {
                    if (f.ShowDialog() == DialogResult.OK) { REPParams.SetParam(ReportID + bm.STA, f.ITEM); }
                }
            }
            // Storing an empty value returns to the language-derived state.
            if (item.Name == bm.r048SetState) { REPParams.SetParam(ReportID + bm.STA, string.Empty); }
            UpdateReport();
        }

    }
}
