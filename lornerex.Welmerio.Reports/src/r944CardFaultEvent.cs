/*
 * Builds a report of faults and events recorded for a driver card, each in its own section with
 * begin time, end time, duration, registration and type text. MakeReport stores the four required
 * parameters, loads zadatel, runs the one-time text setup and calls UpdateReport, which clears and
 * refills the whole document. Each section header is always added, but its rows appear only when
 * the setting stored under ReportID plus that section's block name equals Texts.Ano.
 * ActiveItemClicked edits texts, switches the time zone or one of the two section settings, and
 * then always rebuilds the report.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Text;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    public class r944CardFaultEvent : milaBexReport
    {
        private bbDBAppInfo app;
        private bbKONTROLA kontrola;
        private bbKONTROLARIDICI kontridic;
        private lornerex.Welmerio.Data.bbDataIVRidic ridicidata;
        private bbKONTROLAUZIVATEL zadatel;

        /// <summary>
        /// Raised by the ref text helpers when zadatel has changed; UpdateReport saves through
        /// r9XX.UpdateUser while it is true.
        /// </summary>
        private bool savezad = false;
        /// <summary>
        /// Recomputed from the stored setting on every UpdateReport and used for all times in both
        /// sections.
        /// </summary>
        private bool utctime = false;

        //=========================================================================
        public r944CardFaultEvent()
        {
        }

        public r944CardFaultEvent(bbLng lng)
        {
            LoadTemplate();
        }
        
        private void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r944CardFaultEvent_template);
            Template.Localize(this.GetType(), null);
        }

        public override string ReportID { get { return Texts.r944; } }

        public override string ReportName { get { return REPLNG.r944; } }

        public override string ReportDescription { get { return Texts.bs_r403; } }

        public override milaBexReportGroupInfo ReportGroup { get { return new grpCard(); } }

        public override string[] WorkGroups { get { return [Texts.s_weBT]; } }

        public override System.Drawing.Image ReportIcon { get { return Resources.bbe_BT_32; } }

        //=========================================================================
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return [
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                    milaBexReportParams.ReportParamType.DataRidic
                ];
            }
        }

        //=========================================================================
        public override void MakeReport(milaBexReportParams reppar)
        {
            app = reppar.Info;
            kontrola = reppar.Kontrola;
            kontridic = reppar.KontrolaRidici;
            ridicidata = reppar.DataDriver;

            using (bbDBCommander db = app.Database.CreateCommander())
            {
                // The commander is disposed right after zadatel is loaded.
                zadatel = r9XX.LoadUser(db, kontrola);
            }
            // inicializace textu
            if (kontridic.Params.GetString(ReportID + Texts.rRidic) == string.Empty)
            {
                // Runs only while the marker key ReportID + Texts.rRidic is empty; the next line
                // sets it, so the setup happens once per kontridic.
                r9XX.FirstInitText(app, kontrola, zadatel, [Texts.strZadatel, Texts.strKontrola], ref savezad);
                kontridic.Params.SetString(ReportID + Texts.rRidic, Texts.Ano);
            }

            // Loaded again so an instance built with the parameterless constructor also has a
            // template.
            LoadTemplate();
            UpdateReport();
        }

        //=========================================================================
        public void UpdateReport()
        {
            // Clearing first makes each call a full rebuild, so blocks from earlier calls never
            // remain.
            Pages.ClearDocument();

            // Pending zadatel changes are saved before the header shows them.
            if (savezad == true) r9XX.UpdateUser(app, ref zadatel, ref savezad);

            AddBlock(Texts.sahead);
            SetValue(Texts.itHeadCJ, Texts.pRun, kontrola.CJ);
            r9XX.UserSet(this, zadatel);
            r9XX.SetValue(this, zadatel, Texts.strKontrola);
            SetValue(Texts.itnazev, Texts.pRun, kontrola.FRM_NAZEV);
            if (kontridic.Params.GetString(ReportID + Texts.rUTC) == Texts.Ano) { utctime = true; SetValue(Texts.itTimeZone, Texts.pRun, REPLNG.strUTCtime); }
            else { utctime = false; SetValue(Texts.itTimeZone, Texts.pRun, REPLNG.strLOCALtime); }

            SetValue(Texts.sthead, Texts.pRun, kontridic.STR_RIDIC);
            SetValue(Texts.itRidic, Texts.pRun, kontridic.CISLOKARTY);

            Fmt.SetReportInterval(this, kontridic.CAS_OD, kontridic.CAS_DO, utctime);
            rXXX.FootService(this, app);

            // PORUCHY KARTY
            AddBlock(Texts.sdHeader_I);

            // The section header is added either way; the key ReportID + Texts.sdHeader_I, toggled
            // by clicking idHeader_I, decides whether fault rows follow.
            if (kontridic.Params.GetString(ReportID + Texts.sdHeader_I) == Texts.Ano)
            {
                SetValue(Texts.idHeader_I, Texts.pRun, Dict.T(Texts.sdyes));
                // The column block lbFault is added once, and only when there is at least one
                // fault, so an empty list shows just the section header.
                if (ridicidata.Poruchy.Items.Count > 0)
                {
                    AddBlock(Texts.lbFault);
                    foreach (bbDigitachFault ae in ridicidata.Poruchy.Items)
                    {
                        AddBlock(Texts.unrow);
                        SetValue(Texts.idCasa, Texts.pRun, rXXX.DateFinal(ae.CasVzniku, utctime).ToString());
                        SetValue(Texts.idCasb, Texts.pRun, rXXX.DateFinal(ae.CasKonce, utctime).ToString());
                        // The duration is end minus start: a fault from 10:00:00 to 11:30:15 gives
                        // a span of 1 h 30 min 15 s, which is passed to DateTimeToHMSString.
                        SetValue(Texts.idDoba, Texts.pRun, Fmt.DateTimeToHMSString(ae.CasKonce - ae.CasVzniku));
                        SetValue(Texts.idReg, Texts.pRun, ae.Vozidlo.DBVozidlo.SPZ);
                        // The type cell joins the class text and the detail text with
                        // Texts.s2points between them.
                        SetValue(Texts.idTyp, Texts.pRun, ae.Typ.ToClassString() + Texts.s2points + ae.Typ.ToDetailString());
                    }
                }
            }

            // UDÁLOSTI KARTY
            AddBlock(Texts.sdHeader_II);
            // Same rule as the fault section, with the key ReportID + Texts.sdHeader_II toggled by
            // clicking idHeader_II.
            if (kontridic.Params.GetString(ReportID + Texts.sdHeader_II) == Texts.Ano)
            {
                SetValue(Texts.idHeader_II, Texts.pRun, Dict.T(Texts.sdyes));
                
                if (ridicidata.Udalosti.Items.Count > 0)
                {
                    // The events list reuses the lbFault column block.
                    AddBlock(Texts.lbFault);
                    foreach (bbDigitachEvent ae in ridicidata.Udalosti.Items)
                    {
                        AddBlock(Texts.unrow);
                        SetValue(Texts.idCasa, Texts.pRun, rXXX.DateFinal(ae.CasVzniku, utctime).ToString());
                        SetValue(Texts.idCasb, Texts.pRun, rXXX.DateFinal(ae.CasKonce, utctime).ToString());
                        // Events format their duration with DateTimeToHHMMSSString, while faults
                        // use DateTimeToHMSString.
                        SetValue(Texts.idDoba, Texts.pRun, Fmt.DateTimeToHHMMSSString(ae.CasKonce - ae.CasVzniku));
                        SetValue(Texts.idReg, Texts.pRun, ae.Vozidlo.DBVozidlo.SPZ);
                        SetValue(Texts.idTyp, Texts.pRun, ae.Typ.ToClassString() + Texts.s2points + ae.Typ.ToDetailString());
                    }
                }
            }
        }

        //=========================================================================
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

            if (item.Name == Texts.strKontrola) rXXX.XTextDB(app, zadatel, Texts.strKontrola, ref savezad);
            if (item.Name == Texts.strZadatelEdit) rXXX.XTextDB(app, zadatel, Texts.strZadatel, ref savezad);
            if (item.Name == Texts.strZadatelCancel) r9XX.ItemDeleteDB(app, zadatel, Texts.strZadatel, ref savezad);

            if (item.Name == Texts.itTimeZone) r9XX.XComboUTC(kontridic, ReportID);
            // XCheck works on the same key that UpdateReport reads, so the next rebuild shows or
            // hides that section's rows.
            if (item.Name == Texts.idHeader_I) rXXX.XCheck(kontridic, ReportID + Texts.sdHeader_I);
            if (item.Name == Texts.idHeader_II) rXXX.XCheck(kontridic, ReportID + Texts.sdHeader_II);

            // Every click rebuilds the report, including clicks on items that none of the handlers
            // above match.
            UpdateReport();
        }

    }
}
