/*
 * Builds a report that lists the shift start and end records from the driver data that fall
 * between the CAS_OD and CAS_DO bounds of kontridic. MakeReport stores the four required
 * parameters in fields, loads zadatel, runs the one-time text setup and calls UpdateReport.
 * UpdateReport clears the document and renders the header, the footer and one block per record.
 * ActiveItemClicked reacts to clicks on active items by editing texts, switching flags or saving
 * settings, then rebuilds through UpdateReport unless the debug flag came back set. The fields
 * persist between these calls, so each rebuild reads the state left by the last click.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    public class r943CardPlace : milaBexReport
    {
        private bbDBAppInfo app;
        private bbKONTROLA kontrola;
        private bbKONTROLARIDICI kontridic;
        private lornerex.Welmerio.Data.bbDataIVRidic ridicidata;
        private bbKONTROLAUZIVATEL zadatel;

        /// <summary>
        /// Set through ref by the text helpers when zadatel has changed; UpdateReport then calls
        /// r9XX.UpdateUser at its start, which also takes the flag by ref.
        /// </summary>
        private bool savezad = false;
        private bool utctime = false;
        /// <summary>
        /// Toggled by clicking itstep; while true, records outside CAS_OD..CAS_DO are listed too,
        /// with silver backgrounds.
        /// </summary>
        private bool step = false;
        /// <summary>
        /// Passed by ref to rXXX.XSet on an itdebug click; if it is true afterwards, that click
        /// skips the rebuild and the flag is reset to false.
        /// </summary>
        private bool debug = false;


        //=========================================================================
        public r943CardPlace()
        {
        }

        public r943CardPlace(bbLng lng)
        {
            LoadTemplate();
        }

        private void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r943CardPlace_template);
            Template.Localize(this.GetType(), null);
        }

        public override string ReportID { get { return Texts.r943; } }

        public override string ReportName { get { return REPLNG.r943; } }
        public override string ReportDescription { get { return Texts.bs_r403; } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }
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
                // The commander lives only for this lookup and is disposed before rendering
                // starts.
                zadatel = r9XX.LoadUser(db, kontrola);
            }
            // inicializace textu
            if (kontridic.Params.GetString(ReportID + Texts.rRidic) == string.Empty)
            {
                // Runs only while the marker key ReportID + Texts.rRidic is empty; setting it to
                // Texts.Ano on the next line stops later runs from repeating the setup.
                r9XX.FirstInitText(app, kontrola, zadatel, [Texts.strZadatel, Texts.strKontrola], ref savezad);
                kontridic.Params.SetString(ReportID + Texts.rRidic, Texts.Ano);
            }
            // The template is loaded again here, so a report created with the parameterless
            // constructor also has one before UpdateReport.
            LoadTemplate();
            UpdateReport();
        }

        //=========================================================================
        public void UpdateReport()
        {
            // Every call rebuilds the whole document, so repeated clicks do not stack blocks.
            Pages.ClearDocument();

            // Pending changes to zadatel are saved before the header is filled from it.
            if (savezad == true) r9XX.UpdateUser(app, ref zadatel, ref savezad);

            AddBlock(Texts.sahead);
            SetValue(Texts.itHeadCJ, Texts.pRun, kontrola.CJ);
            r9XX.UserSet(this, zadatel);
            r9XX.SetValue(this, zadatel, Texts.strKontrola);

            SetValue(Texts.itnazev, Texts.pRun, kontrola.FRM_NAZEV);
            SetValue(Texts.sthead, Texts.pRun, kontridic.STR_RIDIC);
            SetValue(Texts.itRidic, Texts.pRun, kontridic.CISLOKARTY);

            // utctime is read from the stored setting on every rebuild, so a change made by
            // XComboUTC shows on the next UpdateReport.
            if (kontridic.Params.GetString(ReportID + Texts.rUTC) == Texts.Ano) { utctime = true; SetValue(Texts.itTimeZone, Texts.pRun, REPLNG.strUTCtime); }
            else { utctime = false; SetValue(Texts.itTimeZone, Texts.pRun, REPLNG.strLOCALtime); }

            Fmt.SetReportInterval(this, kontridic.CAS_OD, kontridic.CAS_DO, utctime);

            AddBlock(Texts.sfoot);

            if (step == true) SetValue(Texts.itstep, Texts.pRun, Texts.slzT);
            else SetValue(Texts.itstep, Texts.pRun, Texts.slzF);

            rXXX.FootService(this, app);

            foreach (AetrSmena sm in ridicidata.Smeny.Items)
            {
                // Both bounds are inclusive: with CAS_OD 08:00 and CAS_DO 16:00, records at 08:00
                // and 16:00 are shown, and one at 07:30 appears only when step is true.
                if ((sm.Cas >= kontridic.CAS_OD && sm.Cas <= kontridic.CAS_DO) || step == true)
                {
                    if (sm.Begin == true) AddBlock(Texts.spBe);
                    else AddBlock(Texts.spEn);

                    SetValue(Texts.it_Cas, Texts.pRun, Fmt.ToShortDateLongTimeString(sm.Cas, utctime));
                    SetValue(Texts.it_Typ, Texts.pRun, rXXX.WorkPeriodGetText(sm.Typ));
                    SetValue(Texts.it_Stat, Texts.pRun, bbSTAT.STR_STAT(sm.Stat));
                    SetValue(Texts.it_Reg, Texts.pRun, sm.Region);
                    // Only records let in by step reach this branch, and all four of their cells
                    // get silver backgrounds.
                    if ((sm.Cas < kontridic.CAS_OD || sm.Cas > kontridic.CAS_DO))
                    {
                        SetValue(Texts.it_Cas, Texts.bgRun, System.Drawing.Color.Silver);
                        SetValue(Texts.it_Typ, Texts.bgRun, System.Drawing.Color.Silver);
                        SetValue(Texts.it_Stat, Texts.bgRun, System.Drawing.Color.Silver);
                        SetValue(Texts.it_Reg, Texts.bgRun, System.Drawing.Color.Silver);
                    }
                }
            }
        }

        //=========================================================================
        public override System.Drawing.Image GetImage(string name)
        {
            // Any other image name yields null.
            if (name == Texts.pImgTachograf) return Resources.digitach;
            else return null;
        }

        //=========================================================================
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == Texts.itnazev) DoReportEvent(Texts.evCloseTag, null);
            if (item.Name == Texts.itFrmText) DoReportEvent(Texts.txlFormText, null);

            if (item.Name == Texts.strKontrola) rXXX.XTextDB(app, zadatel, Texts.strKontrola, ref savezad);
            if (item.Name == Texts.strZadatelEdit) rXXX.XTextDB(app, zadatel, Texts.strZadatel, ref savezad);
            if (item.Name == Texts.strZadatelCancel) r9XX.ItemDeleteDB(app, zadatel, Texts.strZadatel, ref savezad);

            if (item.Name == Texts.itTimeZone) r9XX.XComboUTC(kontridic, ReportID);

            if (item.Name == Texts.itstep) step = !step;

            if (item.Name == Texts.itdebug) rXXX.XSet([Texts.sdebug], ref debug);

            // With debug false the report is rebuilt after each click; otherwise this click
            // renders nothing and debug is cleared for the next one.
            if (debug == false) UpdateReport();
            else debug = false;
        }

    }
}
