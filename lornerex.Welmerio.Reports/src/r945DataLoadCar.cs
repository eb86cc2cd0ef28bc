/*
 * Builds a report from car data with speed graphs, keeping kontrola, kontrvoz, zadatel, the car
 * data and, when kontrvoz.TACHOGRAF equals Texts.digitach, the drivers of the same kontrola in
 * fields. MakeReport loads these, runs the one-time text setup and calls UpdateReport.
 * GraphInterval appends one graph block that plots the speed samples inside a time interval, and
 * it hides the wait window even when building the graph fails. Lookup helpers find norm intervals,
 * specific condition records and card insertion records by exact time and code. ActiveItemClicked
 * edits texts, switches the time zone or toggles an item's LockID in one of several string lists,
 * then calls UpdateReport.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Graphics;
using lornerex.Libs.Report;
using lornerex.Libs.Text;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
    public partial class r945DataLoadCar : milaBexReport
    {
        private bbDBAppInfo app;
        private bbKONTROLA kontrola;
        private bbKONTROLAVOZIDLA kontrvoz;
        private bbKONTROLAUZIVATEL zadatel;
        /// <summary>
        /// Starts as an empty instance and is replaced by reportparams.DataCar in MakeReport.
        /// </summary>
        private lornerex.Welmerio.Data.bbDataIVVozidlo carData = new bbDataIVVozidlo();
        /// <summary>
        /// Assigned only when kontrvoz.TACHOGRAF equals Texts.digitach; otherwise MakeReport leaves
        /// it as it was.
        /// </summary>
        private bbKONTROLARIDICI[] drivers;

        bool savezad = false;
        bool utctime = false;
        /// <summary>
        /// Shared by all GraphInterval calls; GraphInterval hides it in a finally block after each
        /// graph.
        /// </summary>
        TG_WAIT wait = new TG_WAIT();
        /// <summary>
        /// Pre-incremented on each DoGraphInterval call and passed to wait.Log, so the first graph
        /// sends 1, the second 2, and so on for the lifetime of this report object.
        /// </summary>
        int grafcolor = 0;
        /// <summary>
        /// These lists hold LockID values of clicked items; ActiveItemClicked toggles membership,
        /// so clicking the same item twice leaves its list as it was.
        /// </summary>
        List<string> debug_kart_ot = [];
        List<string> debug_kart_doj = [];
        List<string> debug_dalsi1 = [];
        List<string> debug_dalsi2 = [];
        List<string> debug_dalsi3 = [];
        List<string> debug_dalsi4 = [];
        List<string> debug_dalsi5 = [];
        List<string> debug_dalsi6 = [];
        List<string> debug_dalsi7 = [];
        List<string> debug_dalsi8 = [];
        List<string> debug_ulgov = [];
        List<string> debug_ulcmr = [];
        List<string> debug_ulzc = [];
        List<string> debug_ulvy = [];
        List<string> debug_ulmop = [];
        List<string> debug_ulporuchy = [];
        List<string> debug_ulporchy = [];

        //=========================================================================
        public r945DataLoadCar()
        {
        }

        public r945DataLoadCar(bbLng lng)
        {
            LoadTemplate();
        }

        private void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r945DataLoadCar_template);
            Template.Localize(this.GetType(), null);
        }

        //=========================================================================

        public override string ReportID { get { return Texts.r942; } }

        public override string ReportName { get { return REPLNG.r942; } }

        public override string ReportDescription { get { return Texts.bs_r403; } }

        public override milaBexReportGroupInfo ReportGroup { get { return new grpVUData(); } }

        public override string[] WorkGroups { get { return [Texts.s_weVU]; } }

        public override System.Drawing.Image ReportIcon { get { return Resources.bbe_BT_32; } }

        //=========================================================================
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return [
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaVozidla,
                    milaBexReportParams.ReportParamType.DataVozidlo
                ];
            }
        }

        //=========================================================================
        public override void MakeReport(milaBexReportParams reportparams)
        {
            app = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrvoz = reportparams.KontrolaVozidla;
            carData = reportparams.DataCar;

            using (bbDBCommander db = app.Database.CreateCommander())
            {
                zadatel = r9XX.LoadUser(db, kontrola);
                // Loaded with the same commander while it is still open, keyed by
                // kontrola.ID_KONTROLA.
                if (kontrvoz.TACHOGRAF == Texts.digitach) drivers = bbKONTROLARIDICI.Load(db, kontrola.ID_KONTROLA);
            }
            // inicializace textu
            if (kontrvoz.Params.GetString(ReportID + Texts.rRidic) == string.Empty)
            {
                // Only the zadatel text is set up here, and only while the marker key ReportID +
                // Texts.rRidic is empty; the next line sets that key so later runs skip this.
                r9XX.FirstInitText(app, kontrola, zadatel, [Texts.strZadatel], ref savezad);
                kontrvoz.Params.SetString(ReportID + Texts.rRidic, Texts.Ano);
            }

            LoadTemplate();
            UpdateReport();
        }

        /// <summary>
        /// Wraps DoGraphInterval so the wait window is hidden even when building the graph throws.
        /// </summary>
        public void GraphInterval(DateTime CAS_OD, DateTime CAS_DO, int time, bbDigitachImportII import)
        {
            try
            {
                DoGraphInterval(CAS_OD, CAS_DO, time, import);
            }
            finally
            {
                wait.Hide();
            }
        }

        public void DoGraphInterval(DateTime CAS_OD, DateTime CAS_DO, int time, bbDigitachImportII import)
        {
            // The total passed is the count of all speed samples, not only those inside the
            // interval.
            wait.Log(REPLNG.GraphSpeed, 0, import.Rychlosti.Items.Count, ++grafcolor);
            AddBlock(Texts.grBlok);
            // The graph item is looked up after grBlok has been added.
            bbReportItemGraph item = GetItem(Texts.grItem) as bbReportItemGraph;
            Graph grafik = item.Graph;
            SetValue(Texts.gr_name, Texts.pRun, Fmt.GrafName(time));
            Fmt.SetGrafReportInterval(this, CAS_OD, CAS_DO, utctime);
            rXXX.PrepareGraph(grafik);
            foreach (bbDigitachSpeed speed in import.Rychlosti.Items)
            {
                // Both bounds are inclusive: for 08:00 to 08:10, a sample at 08:10:00 is plotted
                // and one at 08:10:01 is not.
                if (speed.time >= CAS_OD && speed.time <= CAS_DO)
                {
                    // Each plotted sample adds its own bottom-axis label, with text from DateFinal
                    // using the current utctime.
                    grafik.BottomAxis.Add(new GraphAxisValue(speed.time, rXXX.DateFinal(speed.time, utctime).ToString()));
                    grafik.AddValue(Texts.grSeries, speed.time, speed.value);
                }
            }
            // Prepare runs after all values are added and before CreateImage renders the item.
            grafik.Prepare();
            item.CreateImage();
        }

        /// <summary>
        /// Returns the first interval whose CAS_OD equals cas exactly and whose NormKod equals kod;
        /// returns null when nothing matches or the list is empty.
        /// </summary>
        NormInterval CheckNI(DateTime cas, string kod, List<NormInterval> list)
        {
            foreach (NormInterval item in list)
            {
                if (cas == item.CAS_OD && kod == item.NormKod) return item;
            }
            return null;
        }

        /// <summary>
        /// kod must equal the string form of SpecificConditionType to match; the first record
        /// matching both time and type wins, null otherwise. The ! operator only silences the
        /// compiler, so each record is expected to carry an EntryTime.
        /// </summary>
        ValbevoSpecificConditionRecord CheckVALBEVO(DateTime cas, string kod, List<ValbevoSpecificConditionRecord> list)
        {
            foreach (ValbevoSpecificConditionRecord item in list)
            {
                if (cas == item.EntryTime!.Value && kod == item.SpecificConditionType.ToString()) return item;
            }
            return null;
        }

        /// <summary>
        /// Both insertion and withdrawal times must equal the arguments exactly; a record matching
        /// only one of them is skipped, and null is returned when none matches.
        /// </summary>
        public bbDigitachKartaVeVozidle FindItem(DateTime casod, DateTime casdo, List<bbDigitachKartaVeVozidle> listik)
        {
            foreach (bbDigitachKartaVeVozidle item in listik)
            {
                if (casod == item.IWRecord.CardInsertionTime!.Value && casdo == item.IWRecord.CardWithdrawalTime!.Value) return item;
            }
            return null;
        }

        /// <summary>
        /// Builds a predicate for List search methods that matches on insertion time alone and
        /// ignores withdrawal time.
        /// </summary>
        private static Predicate<bbDigitachKartaVeVozidle> CheckItem(DateTime cas)
        {
            return item => item.IWRecord.CardInsertionTime!.Value == cas;
        }

        public override System.Drawing.Image GetImage(string name)
        {
            // Any other name returns null.
            if (name == Texts.pImgTachograf) return Resources.digitach;
            else return null;
        }

        //=========================================================================
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == Texts.itnazev) DoReportEvent(Texts.evCloseTag, null);
            if (item.Name == Texts.itHeadCJ) DoReportEvent(Texts.txlFormText, null);

            if (item.Name == Texts.strKontrola) rXXX.XTextDB(app, zadatel, Texts.strKontrola, ref savezad);
            if (item.Name == Texts.strZadatelEdit) rXXX.XTextDB(app, zadatel, Texts.strZadatel, ref savezad);
            if (item.Name == Texts.strZadatelCancel) r9XX.ItemDeleteDB(app, zadatel, Texts.strZadatel, ref savezad);

            // The time zone setting here is stored on kontrvoz.
            if (item.Name == Texts.itTimeZone) r9XX.XComboUTC(kontrvoz, ReportID);

            //=========================================================
            if (item.Name == Texts.itLogDayDT) { if (debug_kart_ot.Contains(item.LockID) == true) debug_kart_ot.Remove(item.LockID); else debug_kart_ot.Add(item.LockID); }
            if (item.Name == Texts.itLogDayDO) { if (debug_kart_doj.Contains(item.LockID) == true) debug_kart_doj.Remove(item.LockID); else debug_kart_doj.Add(item.LockID); }
            if (item.Name == Texts.itLogF11c) { if (debug_dalsi1.Contains(item.LockID) == true) debug_dalsi1.Remove(item.LockID); else debug_dalsi1.Add(item.LockID); }
            if (item.Name == Texts.itLogF12c) { if (debug_dalsi2.Contains(item.LockID) == true) debug_dalsi2.Remove(item.LockID); else debug_dalsi2.Add(item.LockID); }
            if (item.Name == Texts.idHeader_I) { if (debug_dalsi3.Contains(item.LockID) == true) debug_dalsi3.Remove(item.LockID); else debug_dalsi3.Add(item.LockID); }
            if (item.Name == Texts.idHeader_II) { if (debug_dalsi4.Contains(item.LockID) == true) debug_dalsi4.Remove(item.LockID); else debug_dalsi4.Add(item.LockID); }
            if (item.Name == Texts.itLog01) { if (debug_dalsi5.Contains(item.LockID) == true) debug_dalsi5.Remove(item.LockID); else debug_dalsi5.Add(item.LockID); }
            if (item.Name == Texts.itLogF22) { if (debug_dalsi6.Contains(item.LockID) == true) debug_dalsi6.Remove(item.LockID); else debug_dalsi6.Add(item.LockID); }
            if (item.Name == Texts.itLogF23) { if (debug_dalsi7.Contains(item.LockID) == true) debug_dalsi7.Remove(item.LockID); else debug_dalsi7.Add(item.LockID); }
            if (item.Name == Texts.itLogF24) { if (debug_dalsi8.Contains(item.LockID) == true) debug_dalsi8.Remove(item.LockID); else debug_dalsi8.Add(item.LockID); }
            if (item.Name == Texts.itLogGov) { if (debug_ulgov.Contains(item.LockID) == true) debug_ulgov.Remove(item.LockID); else debug_ulgov.Add(item.LockID); }
            if (item.Name == Texts.itLogCard) { if (debug_ulcmr.Contains(item.LockID) == true) debug_ulcmr.Remove(item.LockID); else debug_ulcmr.Add(item.LockID); }
            if (item.Name == Texts.itLogZC) { if (debug_ulzc.Contains(item.LockID) == true) debug_ulzc.Remove(item.LockID); else debug_ulzc.Add(item.LockID); }
            if (item.Name == Texts.itLogVY) { if (debug_ulvy.Contains(item.LockID) == true) debug_ulvy.Remove(item.LockID); else debug_ulvy.Add(item.LockID); }
            if (item.Name == Texts.itLogMOP) { if (debug_ulmop.Contains(item.LockID) == true) debug_ulmop.Remove(item.LockID); else debug_ulmop.Add(item.LockID); }
            if (item.Name == Texts.itLogror) { if (debug_ulporuchy.Contains(item.LockID) == true) debug_ulporuchy.Remove(item.LockID); else debug_ulporuchy.Add(item.LockID); }
            if (item.Name == Texts.itLogrch) { if (debug_ulporchy.Contains(item.LockID) == true) debug_ulporchy.Remove(item.LockID); else debug_ulporchy.Add(item.LockID); }

            // Every click ends with a rebuild, whether or not a handler above matched.
            UpdateReport();
        }
    }
}
