/*
 * Builds a per-driver work-time report for a chosen interval, filling a resource template with
 * header fields, a footer and one row per time slice. MakeReport copies the host parameters into
 * fields, loads the driver and the driver's data through one database commander, reloads the
 * template and then calls UpdateReport. UpdateReport collects the distinct AetrDay entries under
 * the work norms in the range and sorts them by start. It then walks each day in slices cut at
 * norm-interval boundaries, summing categories from the work and night norm results, or from the
 * raw data when no usable work norm applies. ActiveItemClicked reruns UpdateReport against the
 * same loaded data after note, settings or help actions.
 */
using lornerex.DBII;
using lornerex.App;
using lornerex.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Welmerio.AetrIII.Core;


namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Has no state of its own until MakeReport runs, because UpdateReport reads the fields
    /// MakeReport sets: DBI, ridic, data and the interval.
    /// </summary>
    public class r403WPEvid : milaBexReport
    {
        /// <summary>
        /// Set in MakeReport and used later both by the report header (user name) and by the note
        /// action in ActiveItemClicked.
        /// </summary>
        bbDBAppInfo DBI;
        bbRIDIC ridic;
        long ID_RIDIC;

        /// <summary>
        /// Loaded once in MakeReport; every later UpdateReport call, including reruns from clicks,
        /// reads this same object without reloading it.
        /// </summary>
        bbDataIVRidic data = new bbDataIVRidic();
        /// <summary>
        /// Both bounds stay at DateTime.MinValue until MakeReport copies the host interval into
        /// them.
        /// </summary>
        DateTime CAS_OD = DateTime.MinValue;
        DateTime CAS_DO = DateTime.MinValue;

        /// <summary>
        /// A field, so it is not emptied between UpdateReport calls; repeated runs depend on the
        /// duplicate check when days are added.
        /// </summary>
        List<AetrDay> D = new List<AetrDay>();

        /// <summary>
        /// Reused across slices: cleared at the start of each slice, then usually replaced by a new
        /// interval set.
        /// </summary>
        AetrIntervals vrace = new AetrIntervals();

        #region zaklady reportu
        public r403WPEvid()
            : base()
        { }
        /// <summary>
        /// Loads and localizes the template up front; the parameterless constructor leaves Template
        /// to be loaded in MakeReport instead.
        /// </summary>
        public r403WPEvid(bbLng lng)
        {
            Initialize();
        }
        private void Initialize()
        {
            // vytvoreni sablony reportu, ktera se bude plnit daty
            Template = bbReportItemDocument.LoadFromResource(ReportTemplates.Get403());
            // localize odnastavi textove promenne, prelozi "hard prekladane" veci uvnitr
            Template.Localize(GetType());
        }
        public override string ReportID
        {
            get { return ReportText.ReportId(); }
        }
        public override string ReportName
        {
            get { return REPLNG.r403WPEvid; }
        }
        public override string ReportDescription
        {
            get { return REPLNG.LOC_vykazy_ridice; }
        }
        /// <summary>
        /// Returns a new group object on every read, so callers should not compare instances by
        /// reference.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup // ve skupine reportu
        {
            get { return new grpExtra(); }
        }
        public override string[] WorkGroups // "Viditelne pro" pouze vybrane skupiny uzivatelu
        {
            get { return new string[] { ReportText.WorkGroup() }; }
        }
        public override Image ReportIcon
        {
            get { return ReportImages.Icon403(); }
        }
        /// <summary>
        /// The host must supply these four parameter kinds; MakeReport reads Info, CAS_OD, CAS_DO
        /// and ID_RIDICI from the parameter object it receives.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo
                  , milaBexReportParams.ReportParamType.Interval
                  , milaBexReportParams.ReportParamType.Ridic
                  , milaBexReportParams.ReportParamType.DataRidic
                  
                };
            }
        }
        #endregion

        #region priprava a tisk reportu
        /// <summary>
        /// Order matters: the fields must be set before UpdateReport runs, because UpdateReport and
        /// later clicks read only fields and never reread the parameters.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            DBI = reportparams.Info;
            CAS_OD = reportparams.CAS_OD;
            CAS_DO = reportparams.CAS_DO;
            ID_RIDIC = reportparams.ID_RIDICI;
            // The commander is disposed once both the driver and the data are loaded; later reruns
            // do not query the database again.
            using (bbDBCommander C = reportparams.Info.Database.CreateCommander())
            {
                ridic = bbRIDIC.LoadByID(C, reportparams.ID_RIDICI);
                data.Load(C, CAS_OD, CAS_DO, ID_RIDIC, 0);
            }
            // With no driver record nothing is rendered and UpdateReport is never called, so the
            // template keeps whatever was loaded earlier.
            if (ridic == null)
            {
                return;
            }

            // Reloading here gives each MakeReport call a fresh template, whichever constructor
            // built the object.
            Template = bbReportItemDocument.LoadFromResource(ReportTemplates.Get403());
            Template.Localize(GetType()); // localize >> nascita hodnota hladana ve slovniku, a podle prekladu se vlozi patricny text, nebo se bere ten, co byl zapsan v carkach

            UpdateReport();
        }

        /// <summary>
        /// Can run many times for one MakeReport; each run clears the pages and rebuilds the
        /// header, the footer and all rows from the same fields.
        /// </summary>
        public void UpdateReport()
        {
            Pages.ClearDocument(); // protoze se volá vickrat, tak nejdriv vymazu co tam je
            AddBlock(ReportText.BlockHead());


            //nemusim volat load data, protoze aplikace je spustena v jednom okamziku, a pracuji se stejnym spojenim do DB


            #region hlavička reportu
            rXXX.HeadService(this, DBI, lornerex.Libs.License.LicenseInfo.MULTILICENSE);
            // vrspravo nahore dam interval
            Fmt.SetReportInterval(this, CAS_OD, CAS_DO);
            SetValue(ReportText.FieldUser(), ReportText.PropText(), DBI.Uzivatel.STR_UZIVATEL); // vypsani uzivatele
            SetValue(ReportText.FieldDriver(), ReportText.PropText(), ridic.STR_RIDIC); 
            SetValue(ReportText.FieldCard(), ReportText.PropText(), ridic.CISLOKARTY);      
            #endregion

            AddBlock(ReportText.BlockFoot());
            SetValue(ReportText.FieldDevice(), ReportText.PropText(), ReportCalc.GetDeviceName());
            #region patička reportu
            rXXX.FootServicePD(this);
            #endregion

            double C_SUM_TP = 0;
            double C_SUM_OPL = 0;
            double C_SUM_NADCAS = 0;
            double C_SUM_PRESTAVKA = 0;
            double TP = 0;
            double OPL = 0;
            double NADCAS = 0;
            double PRESTAVKA = 0;
            double WE = 0;
            double RE = 0;
            double NEDELE = 0;

            double SOB = 0;
            double NED = 0;

            Color C_TP = Color.Black;

            DateTime od = CAS_OD;
            DateTime @do = CAS_DO;
            // hr and dr are the effective bounds taken from the requested interval and the data;
            // the day filter below uses them as a half-open range [hr, dr).
            DateTime hr = rXXX.GetTimeFrom(od, @do, data);
            DateTime dr = rXXX.GetTimeTo(od, @do, data);

            // TI holds the work norm intervals and TT holds the night norm intervals; each slice
            // below is bounded by the interval in each list that FindInterval returns for the
            // slice start.
            List<NormInterval> TI = rXXX.GetNormInterval(hr, dr, data, ReportText.NormWork());
            List<NormInterval> TT = rXXX.GetNormInterval(hr, dr, data, ReportText.NormNight());

            foreach (NormInterval n in TI)
            {
                AetrResult res = rXXX.GetActResult(n.NormKod, ReportText.NormWork(), data);
                if (res != null)
                {
                    foreach (AetrDay day in res.Days)
                    {
                        // Keeps days that start inside [hr, dr) and that the ExistsAetrDay
                        // predicate does not find in D, so a day listed under several norms, or
                        // already added by an earlier run, is added only once.
                        if (day.AetrStart >= hr && day.AetrStart < dr && !D.Exists(rXXX.ExistsAetrDay(day)))
                        {
                            D.Add(day);
                        }
                    }
                }
            }
            // With no days the output holds only the header and the footer blocks already added
            // above.
            if (D.Count == 0)
            {
                return;
            }
            // Rows are emitted in this order, so sorting by AetrStart makes the rows run in time
            // order whatever order the norms returned.
            D.Sort(delegate(AetrDay c, AetrDay d)
            {
                return c.AetrStart.CompareTo(d.AetrStart);
            });

            foreach (AetrDay den in D)
            {
                DateTime from = den.AetrStart;
                DateTime to = den.AetrDODStart;

                // Cuts the span from AetrStart to AetrDODStart into slices; one row may come from
                // each slice.
                while (from < to)
                {
                    // These values describe a single slice and are reset here; C_SUM_TP and
                    // C_SUM_OPL are not reset and carry across all slices and days.
                    double WE_PRESTAVKA = 0;
                    TP = 0;
                    OPL = 0;
                    WE = 0;
                    RE = 0;

                    SOB = 0;
                    NED = 0;

                    C_TP = Color.Black;


                    NormInterval NI = reportpomoci.FindInterval(from, TI);
                    NormInterval NT = reportpomoci.FindInterval(from, TT);

                    AetrResult AETR = rXXX.GetActResult(NI.NormKod, ReportText.NormWork(), data);
                    AetrResult ATPL = rXXX.GetActResult(NT.NormKod, ReportText.NormNight(), data);

                    // Each slice ends at the earliest of the day's DOD start and the ends of both
                    // norm intervals. Example: from 06:00, DOD start 18:00, work interval ends
                    // 14:00, night interval ends 22:00 gives _to 14:00; the next pass starts at
                    // 14:00.
                    DateTime _to = reportpomoci.Min(new[] { to, NI.CAS_DO, NT.CAS_DO });

                    // The previous slice's nocni may be this same object, which is why nocni is
                    // created anew on the next line.
                    vrace.Clear();
                    AetrIntervals nocni = new AetrIntervals();

                    // The work norm result is used only when it exists and is not the "no work"
                    // norm; otherwise the else branch sums the raw data.aetr items.
                    if (AETR != null && AETR.Norma.Name != ReportText.NormNoneWork())
                    {
                        OPL = AETR.Items.Sum(from, _to, new[] { ReportText.KeyOpl() }, ReportText.KeyCategory());
                        NADCAS = AETR.Items.Sum(from, _to, new[] { ReportText.KeyNadcas() }, ReportText.KeyCategory());
                        PRESTAVKA = AETR.Items.Sum(from, _to, new[] { ReportText.KeyPrestavka() }, ReportText.KeyCategory());
                        WE_PRESTAVKA = AETR.BePrestavky.SumBezDOD(from, _to);
                        // With a usable night norm, only the night intervals inside the slice are
                        // used for the night overtime and break sums, and those intervals are kept
                        // in nocni for printing later.
                        if (ATPL != null && ATPL.Norma.Name != ReportText.NormNoneNight())
                        {
                            vrace = rXXX.GetNightInterval(from, _to, ATPL.NocniSmeny.Items);
                            WE = rXXX.GetIntervalsSum(ATPL, from, _to, new[] { ReportText.KeyNadcas() }, vrace);
                            RE = rXXX.GetIntervalsSum(AETR, from, _to, new[] { ReportText.KeyPrestavka() }, vrace);

                            TP = bbReport.GetBP(AETR, vrace);

                            // C_SUM_TP is passed by ref, so the value it holds after this call
                            // carries into later slices and is printed on each row.
                            bbReport.GetDuty(ref C_SUM_TP, WE, RE, TP);
                            nocni = vrace;
                        }
                        else
                        {
                            // With no usable night norm, the whole slice forms a single interval
                            // and the OPL category is also summed into NEDELE.
                            vrace = new AetrIntervals(from, _to);
                            NEDELE = rXXX.GetIntervalsSum(AETR, from, _to, new[] { ReportText.KeyOpl() }, vrace);
                            WE = rXXX.GetIntervalsSum(AETR, from, _to, new[] { ReportText.KeyNadcas() }, vrace);
                            RE = rXXX.GetIntervalsSum(AETR, from, _to, new[] { ReportText.KeyPrestavka() }, vrace);
                            TP = bbReport.GetBP(AETR, vrace);
                            bbReport.GetDuty(ref C_SUM_TP, NEDELE, WE, RE, TP);
                        }
                    }
                    else
                    {
                        // Fallback when there is no usable work norm: the sums come straight from
                        // data.Aetr, TP stays 0 and no break time is counted.
                        OPL = data.Aetr.Items.Sum(from, _to, new[] { ReportText.KeyOpl() }, ReportText.KeyCategory());
                        NADCAS = data.Aetr.Items.Sum(from, _to, new[] { ReportText.KeyNadcas() }, ReportText.KeyCategory());
                        PRESTAVKA = data.Aetr.Items.Sum(from, _to, new[] { ReportText.KeyPrestavka() }, ReportText.KeyCategory());

                        // Red marks the break cell of rows that were calculated without a work
                        // norm.
                        C_TP = Color.Red;
                        WE_PRESTAVKA = 0;
                        if (ATPL != null && ATPL.Norma.Name != ReportText.NormNoneNight())
                        {
                            vrace = rXXX.GetNightInterval(from, _to, ATPL.NocniSmeny.Items);
                            WE = rXXX.GetIntervalsSum(ATPL, from, _to, new[] { ReportText.KeyNadcas() }, vrace);
                            RE = rXXX.GetIntervalsSum(data, from, _to, new[] { ReportText.KeyPrestavka() }, vrace);
                            TP = 0;

                            bbReport.GetDuty(ref C_SUM_TP, WE, RE, TP);
                            nocni = vrace;
                        }
                        else
                        {
                            vrace = new AetrIntervals(from, _to);
                            NEDELE = rXXX.GetIntervalsSum(data, from, _to, new[] { ReportText.KeyOpl() }, vrace);
                            WE = rXXX.GetIntervalsSum(data, from, _to, new[] { ReportText.KeyNadcas() }, vrace);
                            RE = rXXX.GetIntervalsSum(data, from, _to, new[] { ReportText.KeyPrestavka() }, vrace);
                            TP = 0;

                            bbReport.GetDuty(ref C_SUM_TP, NEDELE, WE, RE, TP);
                        }
                    }

                    // C_SUM_OPL is updated for every slice, even slices that print no row, and
                    // feeds the holiday and weekend columns below.
                    bbReport.GetDuty(ref C_SUM_OPL, OPL, NADCAS, PRESTAVKA, WE_PRESTAVKA);

                    // C_SUM_NADCAS and C_SUM_PRESTAVKA keep their starting value of 0 here, so a
                    // row appears only when the slice has some OPL, NADCAS or PRESTAVKA time.
                    if (OPL + NADCAS + PRESTAVKA + C_SUM_NADCAS + C_SUM_PRESTAVKA > 0)
                    {
                        AddBlock(ReportText.BlockRow());
                        // Times are converted with ToLocalTime before formatting, and before the
                        // holiday and weekday tests, so the day is judged by the local calendar.
                        SetValue(ReportText.FieldFrom(), ReportText.PropText(), from.ToLocalTime().ToString(ReportText.TimeFormat()));
                        SetValue(ReportText.FieldTo(), ReportText.PropText(), _to.ToLocalTime().ToString(ReportText.TimeFormat()));

                        // On a holiday the SOB column shows the current value of C_SUM_OPL, and
                        // both time cells are shown in bold on an orange background.
                        if (data.Svatky.JeSvatek(from.ToLocalTime()))
                        {
                            SOB = C_SUM_OPL;
                            SetValue(ReportText.FieldFrom(), ReportText.PropBackColor(), Color.Orange);
                            SetValue(ReportText.FieldFrom(), ReportText.PropStyle(), ReportText.StyleBold());
                            SetValue(ReportText.FieldTo(), ReportText.PropBackColor(), Color.Orange);
                            SetValue(ReportText.FieldTo(), ReportText.PropStyle(), ReportText.StyleBold());
                        }

                        // The weekend checks run after the holiday check, so a holiday that falls
                        // on a Saturday or Sunday ends up with a SkyBlue background.
                        if (from.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
                        {
                            NED = C_SUM_OPL;
                            SetValue(ReportText.FieldFrom(), ReportText.PropStyle(), ReportText.StyleBold());
                            SetValue(ReportText.FieldTo(), ReportText.PropStyle(), ReportText.StyleBold());
                            SetValue(ReportText.FieldFrom(), ReportText.PropBackColor(), Color.SkyBlue);
                            SetValue(ReportText.FieldTo(), ReportText.PropBackColor(), Color.SkyBlue);
                        }
                        if (from.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
                        {
                            NED = C_SUM_OPL;
                            SetValue(ReportText.FieldFrom(), ReportText.PropStyle(), ReportText.StyleBold());
                            SetValue(ReportText.FieldTo(), ReportText.PropStyle(), ReportText.StyleBold());
                            SetValue(ReportText.FieldFrom(), ReportText.PropBackColor(), Color.SkyBlue);
                            SetValue(ReportText.FieldTo(), ReportText.PropBackColor(), Color.SkyBlue);
                        }

                        // Each value is converted by GetDatUnitHodMin before it is written into
                        // its template field.
                        SetValue(ReportText.FieldOpl(), ReportText.PropText(), bbReport.GetDatUnitHodMin(OPL));                 // opl
                        SetValue(ReportText.FieldNadcas(), ReportText.PropText(), bbReport.GetDatUnitHodMin(NADCAS));              // nadcas
                        SetValue(ReportText.FieldPrestavka(), ReportText.PropText(), bbReport.GetDatUnitHodMin(PRESTAVKA));           // prestavka
                        SetValue(ReportText.FieldWePrestavka(), ReportText.PropText(), bbReport.GetDatUnitHodMin(WE_PRESTAVKA));        // wepre
                        // C_TP is black unless this slice was calculated without a work norm.
                        SetValue(ReportText.FieldWePrestavka(), ReportText.PropBackColor(), C_TP);

                        SetValue(ReportText.FieldNed(), ReportText.PropText(), bbReport.GetDatUnitHodMin(NED));                 // ned
                        SetValue(ReportText.FieldSob(), ReportText.PropText(), bbReport.GetDatUnitHodMin(SOB));                 // sobota


                        // Shows the value of C_SUM_TP as it stands after this slice, not the
                        // slice's own TP.
                        SetValue(ReportText.FieldSumTp(), ReportText.PropText(), bbReport.GetDatUnitHodMin(C_SUM_TP));            // C_TP

                        // prestavky
                        if (WE_PRESTAVKA > 0 && AETR != null && AETR.Norma.Name != ReportText.NormNoneWork())
                        {
                            // Lists only the work-norm breaks that touch the slice, and only when
                            // the slice has break time under a usable work norm.
                            List<AetrInterval> W = new List<AetrInterval>();
                            foreach (AetrInterval i in ((AetrIntervals)AETR.BePrestavky).Items)
                            {
                                // A break is kept when it starts strictly inside (from, _to) or
                                // ends in (from, _to]. Example, slice 06:00–14:00: 09:00–09:30 and
                                // 05:30–06:15 are kept, while 05:00–15:00 matches neither test.
                                if ((i.CAS_OD > from && i.CAS_OD < _to) || (i.CAS_DO > from && i.CAS_DO <= _to))
                                {
                                    W.Add(i);
                                }
                            }
                            W.Sort(delegate(AetrInterval c, AetrInterval d)
                            {
                                return c.CAS_OD.CompareTo(d.CAS_OD);
                            });
                            if (W.Count > 0)
                            {
                                // Field names are built as prefix + number + suffix from 1, so the
                                // second break fills PrefixBreak() + "2" + SuffixFrom(); the
                                // template needs a field for each number used.
                                int all = 1;
                                foreach (AetrInterval i in W)
                                {
                                    string p = ReportText.PrefixBreak() + all.ToString() + ReportText.SuffixFrom();
                                    string n = ReportText.PrefixBreak() + all.ToString() + ReportText.SuffixTo();
                                    SetValue(p, ReportText.PropText(), i.CAS_OD.ToLocalTime().ToString(ReportText.TimeFormat()));
                                    SetValue(n, ReportText.PropText(), i.CAS_DO.ToLocalTime().ToString(ReportText.TimeFormat()));
                                    all++;
                                }
                            }
                        }

                        // Same filter and numbering as the breaks above, but taken from the night
                        // norm's BePrestavky and written to the PrefixShift fields.
                        if ((ATPL != null) && (ATPL.Norma.Name != ReportText.NormNoneNight()))
                        {
                            List<AetrInterval> W = new List<AetrInterval>();
                            foreach (AetrInterval i in ((AetrIntervals)ATPL.BePrestavky).Items)
                            {
                                if ((i.CAS_OD > from && i.CAS_OD < _to) || (i.CAS_DO > from && i.CAS_DO <= _to))
                                {
                                    W.Add(i);
                                }
                            }
                            W.Sort(delegate(AetrInterval c, AetrInterval d)
                            {
                                return c.CAS_OD.CompareTo(d.CAS_OD);
                            });
                            if (W.Count > 0)
                            {
                                int all = 1;
                                foreach (AetrInterval i in W)
                                {
                                    string p = ReportText.PrefixShift() + all.ToString() + ReportText.SuffixFrom();
                                    string n = ReportText.PrefixShift() + all.ToString() + ReportText.SuffixTo();
                                    SetValue(p, ReportText.PropText(), i.CAS_OD.ToLocalTime().ToString(ReportText.TimeFormat()));
                                    SetValue(n, ReportText.PropText(), i.CAS_DO.ToLocalTime().ToString(ReportText.TimeFormat()));
                                    all++;
                                }
                            }
                        }

                        if (ATPL != null && ATPL.Norma.Name != ReportText.NormNoneWork())
                        {
                            // nocni holds items only when the night branch above assigned vrace to
                            // it; otherwise it is the empty set created for this slice and nothing
                            // is written.
                            if (nocni.Items.Count > 0)
                            {
                                int all = 1;
                                foreach (AetrInterval i in nocni.Items)
                                {
                                    string p = ReportText.PrefixNight() + all.ToString() + ReportText.SuffixFrom();
                                    string n = ReportText.PrefixNight() + all.ToString() + ReportText.SuffixTo();
                                    SetValue(p, ReportText.PropText(), i.CAS_OD.ToLocalTime().ToString(ReportText.TimeFormat()));
                                    SetValue(n, ReportText.PropText(), i.CAS_DO.ToLocalTime().ToString(ReportText.TimeFormat()));
                                    all++;
                                }
                            }
                        }
                    }

                    // Moves to the next slice; the loop only advances if _to ends up later than
                    // from.
                    from = _to;
                }

                // Walks from the DOD start to whil in steps, each ending at the nearest of whil or
                // the current norm-interval ends; no rows are added in this loop.
                DateTime rp = den.AetrDODStart;
                DateTime whil = rXXX.GetLowDate(den.AetrEnd, CAS_DO);

                while (rp < whil)
                {
                    NormInterval NI = reportpomoci.FindInterval(rp, TI);
                    NormInterval NT = reportpomoci.FindInterval(rp, TT);

                    AetrResult AETR = rXXX.GetActResult(NI.NormKod, ReportText.NormWork(), data);
                    AetrResult ATPL = rXXX.GetActResult(NT.NormKod, ReportText.NormNight(), data);

                    rp = reportpomoci.Min(new[] { whil, NI.CAS_DO, NT.CAS_DO });
                }
            }
        }
        #endregion
        #region zobrazeni obrazku
        /// <summary>
        /// Only the stamp name gives an image; every other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == ReportText.ImageStamp())
            {
                return ReportImages.Stamp();
            }
            return null;
        }
        #endregion
        #region akce na aktivni prvky
        /// <summary>
        /// Set through the XSet or XHelp calls, and consumed by the next click.
        /// </summary>
        bool RERUN;
        /// <summary>
        /// Each name test is separate, so more than one action could run if the returned names were
        /// equal.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == ReportText.ItemNote())
            {
                rXXX.XText(DBI, item.Name);
            }
            if (item.Name == ReportText.ItemSettings())
            {
                rXXX.XSet(new[] { ReportText.Setting1(), ReportText.Setting2(), ReportText.Setting3(), ReportText.Setting4() }, ref RERUN);
            }
            if (item.Name == ReportText.ItemHelp1())
            {
                rXXX.XHelp(ReportText.Help1(), ref RERUN);
            }

            if (item.Name == ReportText.ItemHelp2())
            {
                rXXX.XHelp(ReportText.Help2(), ref RERUN);
            }
            // If RERUN was set, this click skips the rebuild and clears the flag; a click on any
            // other item leaves RERUN false and rebuilds the report.
            if (!RERUN) UpdateReport(); else RERUN = false; // zkontroluji, jestli jsem ve formularich XText nebo XHelp zadaval editaci (tlacka s poznamkou nebo tak neco)
        }
        #endregion
    }
}
