/*
 * Lists the drivers of a control whose checked period contains stretches that no downloaded data
 * covers. MakeReport loads the user and the control's drivers once and seeds the report texts on
 * the first run. UpdateReport then builds the document. For each driver, it seeds one interval
 * over the driver's range and merges card readouts, vehicle-unit day runs, unknown intervals,
 * discs and documents into it through the rXXX interval helpers. It then totals what is still
 * marked bad. The fields user, textChanged and isChecked carry state between MakeReport,
 * DoUpdateReport and ActiveItemClicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Základní sestava kontroly - sestava obsahuje informace/upozornění řidičům bez stažených dat
    /// </summary>
    public partial class r810DriversNoData : milaBexReport
    {
        /// <summary>
        /// Control supplied by the report parameters; when it is null, MakeReport builds nothing.
        /// </summary>
        private bbKONTROLA kontrola;
        private bbDBAppInfo info;
        private bbKONTROLAUZIVATEL user;
        /// <summary>
        /// bbKONTROLARIDICI records of the control, loaded in MakeReport and replaced by a sorted
        /// copy on every rebuild.
        /// </summary>
        private object[] drivers;
        /// <summary>
        /// Passed by ref to FirstInitText and XTextDB; when true at the start of a rebuild, the
        /// edited text is written through r9XX.UpdateUser before the header is filled.
        /// </summary>
        private bool textChanged;
        /// <summary>
        /// When true, the next ActiveItemClicked skips the rebuild and resets the flag.
        /// </summary>
        private bool skipUpdate;
        /// <summary>
        /// Derived on each rebuild from whether the XCheck parameter is non-empty; when true, the
        /// per-driver detail cell with the interval list is not added.
        /// </summary>
        private bool isChecked;
        /// <summary>
        /// Progress window: Log reports per-driver progress, STORNO signals cancellation, and
        /// UpdateReport hides it in its finally block.
        /// </summary>
        TG_WAIT wait = new TG_WAIT();

        #region PriConstructors
        /// <summary>
        /// Leaves Template unset; MakeReport loads it before the first build.
        /// </summary>
        public r810DriversNoData()
            : base()
        {

        }

        /// <summary>
        /// Loads the template at construction instead of waiting for MakeReport.
        /// </summary>
        public r810DriversNoData(bbLng lng)
        { 
            LoadTemplate();
        }

        /// <summary>
        /// Loads the layout resource named by Settings.ReportR810DriversNoData and localizes it for
        /// this report type.
        /// </summary>
        private void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(Settings.ReportR810DriversNoData);
            Template.Localize(GetType());
        }

        #endregion PriConstructors

        #region pi
        /// <summary>
        /// Also used as the prefix of the parameter key (ReportID + bbStorage.Checked) that marks
        /// whether first-run initialization has already happened for this control.
        /// </summary>
        public override string ReportID
        {
            get { return bbReportParamsFiro.R810DriversNoData; }
        }

        public override string ReportName
        {
            get { return REPLNG.r810DriversNoData; }        //"Kontrola všech řidičů bez stažených dat"
        }

        public override string ReportDescription
        {
            get { return bbReportParamsFiro.R810DriversNoDataDesc; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpKontrolaVsechRidicu(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { bbReportParamsFiro.R810DriversNoDataWork }; }        //Kontroly
        }

        public override Image ReportIcon
        {
            get { return Resources.Peripherie_O2_PCS_PC10152519; }
        }

        /// <summary>
        /// MakeReport reads exactly these two values, Info and Kontrola, from the parameters.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
				       	{
				       		milaBexReportParams.ReportParamType.AppInfo,
				       		milaBexReportParams.ReportParamType.Kontrola
				       	};
            }
        }

        #endregion pi        
        #region StaticMethods
        #endregion StaticMethods
        #region PrOther

        /// <summary>
        /// Vytvoří sestavu
        /// </summary>
        /// <param name="reportparams">Parametry sestavy</param>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // Must be set before any database access, because every commander is created from
            // info.Database.
            info = reportparams.Info;
            kontrola = reportparams.Kontrola;
            if (kontrola == null) return;

            //Objects
            using (var cmd = info.Database.CreateCommander())
            {
                // The user is loaded with the same commander as the drivers and is later used for
                // the header texts.
                user = r9XX.LoadUser(cmd, kontrola);

                drivers = bbKONTROLARIDICI.Load(cmd, kontrola.ID_KONTROLA);

                //check first
                if (kontrola.Params.GetString(ReportID + bbStorage.Checked) == string.Empty)
                {
                    // Reached only while the per-report Checked flag is still empty, that is, on
                    // the first build for this control; the flag is set right after, so the text
                    // seeding is not repeated on later builds.
                    r9XX.FirstInitText(info, kontrola, user, new string[] { bbReportParamsFiro.XText, bbReportParamsFiro.R810DriversNoDataXText1, bbReportParamsFiro.XCheck }, ref textChanged);
                    kontrola.Params.SetString(ReportID + bbStorage.Checked, bbStorage.True);
                }
            }

            // The template is reloaded before each MakeReport, so the build starts from the
            // resource layout.
            LoadTemplate();
            UpdateReport();
        }
  
        /// <summary>
        /// Překreslí sestavu
        /// </summary>
        public void UpdateReport()
        {
            // The finally block hides the progress window even when DoUpdateReport throws or
            // returns early after a cancel.
            try
            {
                DoUpdateReport();
            }
            finally
            {
                // Skrytí progress okna.
                wait.Hide();
            }
        }

        /// <summary>
        /// Provede nové sestavení sestavy. Do dat je automaticky přidána Hlavička
        /// </summary>
        public void DoUpdateReport()
        {
            // ActiveItemClicked rebuilds through UpdateReport on the same instance, so the old
            // pages are cleared first to keep blocks from accumulating.
            Pages.ClearDocument();
            if (textChanged)
                r9XX.UpdateUser(info, ref user, ref textChanged);         //update user: zapis do db xtext
            // Cancellation is enabled before the driver loop, which polls wait.STORNO once per
            // driver.
            wait.StornoEnable();
            //Hlavička
            AddBlock(bbReportBlocks.Head);
            r9XX.UserSet(this, user);     //set user
            r9XX.SetValue(this, user, bbReportParamsFiro.R810DriversNoDataXText1);
            SetValue(bbReportBlocksFiro.FirmaCJ, bbReportBlocks.Text, kontrola.CJ);

            r9XX.UserSet(this, user);     //set user
            SetValue(bbReportBlocksFiro.FirmaName, bbReportBlocks.Text, kontrola.FRM_NAZEV);

            // Any non-empty XCheck value counts as checked; only an empty string counts as
            // unchecked.
            if (kontrola.Params.GetString(bbReportParamsFiro.XCheck) == string.Empty)
            {
                isChecked = false;
            }
            else
            {
                isChecked = true;
            }
            SetValue(bbReportParamsFiro.XCheck, bbReportBlocks.Text, kontrola.Params.GetString(bbReportParamsFiro.XCheck));         //XCheck

            AddBlock(bbReportBlocks.Foot);
            //zapatí
            rXXX.FootService(this, info);

            // The drivers are sorted by STR_RIDIC, so the table rows follow driver name order.
            bbPropertyComparer czc = new bbPropertyComparer();
            using (var cmd = info.Database.CreateCommander())
            {

                czc.Add(nameof(bbKONTROLARIDICI.STR_RIDIC), true);
                drivers = czc.SortArray(drivers);

                int i2 = 0;
                //tabulka
                foreach (bbKONTROLARIDICI di in drivers)
                {
                    // Progress is logged before the cancel check, and a cancel returns
                    // immediately, so the document keeps only the rows already added.
                    wait.Log(di.STR_RIDIC, 0, drivers.Length, i2++);
                    if (wait.STORNO) { return; }

                    // The full driver record supplies the name and card number printed in the row.
                    var ridic = bbRIDIC.LoadByID(cmd, di.ID_RIDICI);

                    // Načítání dat.
                    var w = new bbDataIVRidic();
                    // Loads this driver's data only for the driver's own range CAS_OD..CAS_DO
                    // within the control.
                    w.Load(cmd, di.CAS_OD, di.CAS_DO, di.ID_RIDICI, kontrola.ID_KONTROLA);


                    // Ostré sestavy.
                    if (w != null)
                    {
                        // Normy pro kontrolu.
                        // Plný časový interval kontroly.

                        var norms = new List<NormInterval>();

                        // The seed list is one Allowed interval over the whole driver range. After
                        // the data sources are merged, whatever is still Allowed or Gap is
                        // relabelled as bad data.
                        norms.Add(new NormInterval(di.CAS_OD, di.CAS_DO, bbReportParamsFiro.R810DriversNoDataAllowed));


                        // Stažené karta.
                        var list_card_readouts = new List<NormInterval>();

                        // Each downloaded card readout becomes a _traffic interval; the list is
                        // sorted before being prepared against the driver range.
                        foreach (var read2 in w.VycteniKaret.Items)
                        {
                            list_card_readouts.Add(new NormInterval(read2.CAS_OD, read2.CAS_DO, REPLNG._traffic));       //"Přejezdy"
                        }
                        list_card_readouts.Sort();

                        // The merge happens only when preparation leaves at least one interval
                        // inside the driver range.
                        var list_card_readouts_prepare = rXXX.NIntervalPrepare(di.CAS_OD, di.CAS_DO, list_card_readouts);
                        if (list_card_readouts_prepare.Count > 0)
                        {
                            norms = rXXX.NIntervalMerge(di.CAS_OD, di.CAS_DO, norms, list_card_readouts_prepare);
                        }

                        // Časová synthetika.
                        foreach (bbDigitachImportII read3 in w.VycteniVozidel)
                        {
                            // Builds runs of consecutive days from the VU activity records. A run
                            // starts at DataRange.CAS_OD with zero length, and a record extends it
                            // by one day only when its TimeReal equals the current end exactly.
                            // Example: with CAS_OD on day 1 and records on days 1, 2 and 4, the
                            // run grows to day 1..day 3. Day 4 then closes that run and starts day
                            // 4..day 5, which is added after the loop. If the first record does
                            // not match the start, a zero-length interval is added first.
                            DateTime start_range = read3.DataRange.CAS_OD;
                            DateTime stop_range = start_range;

                            for (int i = 0; i < read3.Zdroj.DataVozidla.VuActivities.Count; i++)
                            {
                                var v = read3.Zdroj.DataVozidla.VuActivities[i];

                                if (v is ValbevoDDP_030_VuActivities)
                                {
                                    var tmp = v;

                                    if (stop_range == tmp.TimeReal.Value)
                                    {
                                        stop_range = stop_range.AddDays(1);
                                        continue;
                                    }

                                    // The runs are appended to list_card_readouts, so the prepare
                                    // and merge that follow include the card readouts again
                                    // together with these runs.
                                    list_card_readouts.Add(new NormInterval(start_range, stop_range, REPLNG._time));          //"Časová synthetika"

                                    start_range = tmp.TimeReal.Value;
                                    stop_range = start_range.AddDays(1);
                                }
                            }

                            list_card_readouts.Add(new NormInterval(start_range, stop_range, REPLNG._time));          //"Časová synthetika"

                            var y = Fmt.StartOfTheDay(read3.DataRange.CAS_OD);
                        }
                        list_card_readouts.Sort();

                        // The combined card and VU list is prepared against the driver range and
                        // merged only if something remains.
                        var dt_dv = rXXX.NIntervalPrepare(di.CAS_OD, di.CAS_DO, list_card_readouts);
                        if (dt_dv.Count > 0)
                        {
                            norms = rXXX.NIntervalMerge(di.CAS_OD, di.CAS_DO, norms, dt_dv);
                        }


                        // UNK
                        var list_unk = rXXX.GetUNK(w, di.CAS_OD, di.CAS_DO);
                        // Unknown intervals from rXXX.GetUNK go through the same
                        // prepare-then-merge step as the other sources.
                        var list_unk_prepare = rXXX.NIntervalPrepare(di.CAS_OD, di.CAS_DO, list_unk);
                        if (list_unk_prepare.Count > 0)
                        {
                            norms = rXXX.NIntervalMerge(di.CAS_OD, di.CAS_DO, norms, list_unk_prepare);
                        }


                        // Kotoučky.
                        var list_kotouce = new List<NormInterval>();

                        // Each tachograph disc becomes a tacho interval and is merged like the
                        // other sources.
                        foreach (var read in w.DatablocksII.Kotoucky)
                        {
                            list_kotouce.Add(new NormInterval(read.CAS_OD, read.CAS_DO, REPLNG.tacho));           //"Tachokotoučky"
                        }

                        // Upravím normy kotoučkem.
                        var _norms = rXXX.NIntervalPrepare(di.CAS_OD, di.CAS_DO, list_kotouce);
                        if (_norms.Count > 0)
                        {
                            norms = rXXX.NIntervalMerge(di.CAS_OD, di.CAS_DO, norms, _norms);
                        }

                        // Doklady.
                        var list_doklady = new List<NormInterval>();
                        // Document types At, Vt and Ne are skipped. The others are kept only when
                        // they strictly overlap the driver range, so a document that only touches
                        // an endpoint is excluded. The label is REPLNG.doklad followed by the
                        // type.
                        foreach (var read in w.Doklady.Items)
                        {
                            // Vyřadit typ dokladu.
                            if (read.TYP != bbDokladDataTyp.At && read.TYP != bbDokladDataTyp.Vt && read.TYP != bbDokladDataTyp.Ne
                                    && read.CAS_OD < di.CAS_DO && read.CAS_DO > di.CAS_OD)
                            {
                                list_doklady.Add(new NormInterval(read.CAS_OD, read.CAS_DO, REPLNG.doklad + read.TYP));          //"Doklad"
                            }
                        }

                        // Prepsat.
                        foreach (var item in norms)
                        {
                            // Runs after all data sources are merged and before the documents, so
                            // documents merged afterwards keep their own label instead of becoming
                            // bad data.
                            if (item.NormKod == bbReportParamsFiro.R810DriversNoDataGap
                                    || item.NormKod == bbReportParamsFiro.R810DriversNoDataAllowed)
                            {
                                item.NormKod = bbReportParamsFiro.R801DriversNoDataDataBad;
                            }
                        }

                        // Sloučím doklady.
                        foreach (var item in list_doklady)
                        {
                            // Each document is merged separately as a one-element list.
                            norms = rXXX.NIntervalMerge(di.CAS_OD, di.CAS_DO, norms, new List<NormInterval>() { item });
                        }

                        // Jednou pro vše.
                        norms = rXXX.NIntervalMergeSame(norms);

                        // build4 collects the bad intervals as text, and span totals their
                        // durations.
                        var build4 = new StringBuilder();
                        var span = new TimeSpan();

                        foreach (var norm in norms)
                        {
                            // Díry v datech a povolené mezery v pohybu.
                            if (norm.NormKod == bbReportParamsFiro.R801DriversNoDataDataBad)
                            {
                                // Example: bad intervals of 2:00 and 0:30 give a span of 2:30.
                                span = span + (norm.CAS_DO - norm.CAS_OD);

                                // Places a comma separator before every entry except the first.
                                if (build4.Length > 0)
                                {
                                    build4.Append(", " + norm.CAS_OD.ToLocalTime().ToString(bbReportParamsFiro.TimeFormatActivity) + "-" + norm.CAS_DO.ToLocalTime().ToString(bbReportParamsFiro.TimeFormatActivity) + " (" + (norm.CAS_DO - norm.CAS_OD).ToString(bbReportParamsFiro.TimeSpanFormat) + ")");
                                }
                                else
                                {
                                    build4.Append(norm.CAS_OD.ToLocalTime().ToString(bbReportParamsFiro.TimeFormatActivity) + "-" + norm.CAS_DO.ToLocalTime().ToString(bbReportParamsFiro.TimeFormatActivity) + " (" + (norm.CAS_DO - norm.CAS_OD).ToString(bbReportParamsFiro.TimeSpanFormat) + ")");
                                }
                            }
                        }

                        // A row is added only when at least one bad interval exists, so a fully
                        // covered driver gets no row. A zero-length bad interval still produces a
                        // row with a zero duration.
                        if (build4.Length > 0)
                        {
                            AddBlock(bbReportParamsFiro.Table_row);
                            SetValue(bbReportParamsFiro.Table_row, bbReportBlocks.Text, ridic.STR_RIDIC);      //Jméno řidiče
                            SetValue(bbReportParamsFiro.Table_row2, bbReportBlocks.Text, ridic.CISLOKARTY);    //Číslo karty
                            SetValue(bbReportParamsFiro.Table_row3, bbReportBlocks.Text, span.ToString(bbReportParamsFiro.TimeSpanFormat));      //Čas
                            // The detail cell listing the intervals is added only while the report
                            // is not checked.
                            if (!isChecked)
                            {
                                AddBlock(bbReportBlocksFiro.Table_cell_row);
                                SetValue(bbReportParamsFiro.Table_row4, bbReportBlocks.Text, build4.ToString());
                            }
                        }
                    }
                }
            }
         }
        #endregion PrOther

        /// <summary>
        /// Returns an image only for the R810DriversNoDataImage name and null for every other name.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == bbReportParamsFiro.R810DriversNoDataImage)
                return Resources.Office_Log_Mini;

            return null;
        }

        /// <summary>
        /// Handles clicks on active items. The XText1 item opens text editing, which can set
        /// textChanged. The XCheck item toggles the check parameter through rXXX.XCheck. The report
        /// is then rebuilt, so isChecked and the text are reread from parameters and user.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == bbReportParamsFiro.R810DriversNoDataXText1)
            {
                rXXX.XTextDB(info, user, bbReportParamsFiro.R810DriversNoDataXText1, ref textChanged);
            }

            if (item.Name == bbReportParamsFiro.XCheck)             //checkin
            {
                rXXX.XCheck(kontrola, item.Name);
            }

            // A set skipUpdate suppresses exactly one rebuild and is then cleared.
            if (!skipUpdate)
            {
                UpdateReport();
            }
            else
            {
                skipUpdate = false;
            }
        }

    }
}
