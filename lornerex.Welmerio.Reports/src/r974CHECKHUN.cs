/*
 * Fills a localized report template with data from one check (kontrola), its driver record, the
 * checking user and that user's centre, and the car and trailer. MakeReport stores the supplied
 * parameters and loads the related records through one database commander. It seeds some user
 * texts the first time only, reloads the template and calls UpdateReport. UpdateReport first
 * writes back pending user, car and trailer edits, then clears the pages and redraws every field.
 * ActiveItemClicked reacts to clicks on template items by opening editors, raising events or
 * changing values, then redraws. The Changed flags and id fields carry edits from clicks to the
 * next UpdateReport, so MakeReport must run before either of the other two.
 */
using System;
using System.Drawing;
using System.Text;
using lornerex.Welmerio.Objects;
using lornerex.DBII;
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.Report;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.AetrIII.Core;


namespace lornerex.Welmerio.Reports
{
    public class r974CheckHUN : milaBexReport
    {
        /// <summary>
        /// Leaves Template unset; only the other constructor or MakeReport loads it, through
        /// Init_Tag.
        /// </summary>
        public r974CheckHUN()
        {
        }


        /// <summary>
        /// Loads the template at construction, so it exists before MakeReport is called.
        /// </summary>
        public r974CheckHUN(bbLng lng)
        {

            Init_Tag();
        }

        /// <summary>
        /// Loads the template from an embedded resource and localizes it for this type. MakeReport
        /// calls it again, so each run starts from an unfilled template.
        /// </summary>
        private void Init_Tag()
        {
            Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췓췹());
            Template.Localize(GetType(), null);
        }


        /// <summary>
        /// Set from the report parameters and database in MakeReport; every other method reads them
        /// without null checks.
        /// </summary>
        bbKONTROLA kontrola;
        bbDBAppInfo appInfo;
        bbKONTROLARIDICI kontrolaRidici;
        bbKONTROLAVOZIDLA kontrolaVozidlo;

        /// <summary>
        /// The initial empty instance is replaced by the parameter value in MakeReport.
        /// </summary>
        bbDataIVRidic dataRidic = new bbDataIVRidic();

        bbKONTROLAVOZIDLA kontrolaPrives;

        milaBexReportParams reportParams;

        bbKONTROLAUZIVATEL[] kontrolaUzivatele;
        bbKONTROLAUZIVATEL kontrolaUzivatel;

        bbSTREDISKO stredisko;

        AetrResults aetrResults = new AetrResults();

        /// <summary>
        /// Replaced by LoadByID in MakeReport; UpdateReport still null-checks both before reading
        /// the VIN.
        /// </summary>
        bbVOZIDLO vozidlo = new bbVOZIDLO();
        bbVOZIDLO prives = new bbVOZIDLO();

        /// <summary>
        /// Filled by ref in LoadCar and LoadTrailer. UpdateReport compares them with the driver
        /// record's vehicle ids to detect that a different car or trailer has been selected.
        /// </summary>
        long idVozidlo;
        long idPrives;

        /// <summary>
        /// Set by clicks, or by ref inside the date and text editors, and passed by ref to the
        /// update helpers so they can reset them once saved.
        /// </summary>
        bool vozidloChanged = false;
        bool privesChanged = false;

        bool uzivatelChanged = false;
        /// <summary>
        /// When true, the next click skips a single redraw and the flag is cleared again.
        /// </summary>
        bool skipUpdate = false;

        #region Load
        public override string ReportID => a.bm.춝췘();
        public override string ReportName => a.bm.춝춲();
        public override string ReportDescription => REPLNG.strhunnkh;
        public override milaBexReportGroupInfo ReportGroup => new grpHUN();

        public override string[] WorkGroups => new string[] { a.bm.췉춰() };
        public override Image ReportIcon => global::춧.춌.춆();
        /// <summary>
        /// Only one exact language code enables this report.
        /// </summary>
        protected override bool LanguageEnabledCode(string language) => language == a.bm.췳출();

        /// <summary>
        /// The four inputs that MakeReport reads from the parameter object.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[] {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaRidici,
            milaBexReportParams.ReportParamType.DataRidic,
        };
        public override void MakeReport(milaBexReportParams reportparams)
        {

            appInfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrolaRidici = reportparams.KontrolaRidici;
            dataRidic = reportparams.DataDriver;
            reportParams = reportparams;

            // The commander is disposed once all records are loaded; later saves go through
            // appInfo instead.
            using (bbDBCommander c = appInfo.Database.CreateCommander()) {

                kontrolaUzivatel = r9XX.LoadUser(c, kontrola);
                kontrolaUzivatele = bbKONTROLAUZIVATEL.Load(c, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
                // The user's centre is reached through the user record, so both loads must succeed
                // before stredisko is set.
                bbUZIVATEL u = bbUZIVATEL.LoadByID(c, kontrolaUzivatel.ID_UZIVATEL);
                stredisko = bbSTREDISKO.LoadByID(c, u.ID_STREDISKA);

                // Passes idVozidlo by ref so the loaded car id can later be compared in
                // UpdateReport; the trailer call below works the same way.
                kontrolaVozidlo = r9XX.LoadCar(c, kontrolaRidici, ref idVozidlo);

                kontrolaPrives = r9XX.LoadTrailer(c, kontrolaRidici, ref idPrives);

                vozidlo = bbVOZIDLO.LoadByID(c, idVozidlo);
                prives = bbVOZIDLO.LoadByID(c, idPrives);

                // The marker key is ReportID plus a suffix, so each report keeps its own marker.
                // While it is empty, FirstInitText seeds five user text fields and may raise
                // uzivatelChanged.
                if (kontrolaRidici.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty) {
                    r9XX.FirstInitText(appInfo, kontrola, kontrolaUzivatel, new string[] {
                        a.bm.췗춦(),
                        a.bm.췆췆(),
                        a.bm.췆췗(),
                        a.bm.췆췱(),
                        a.bm.췆췏(),
                    }, ref uzivatelChanged);

                    // Writing the marker makes later runs for this driver record skip the
                    // automatic fill.
                    kontrolaRidici.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());//nastaveni que uz neplnit automaticky

                }



            }

            // The template is reloaded only after all data is present, then drawn in full.
            Init_Tag();
            UpdateReport();

        }

        public void UpdateReport()
        {

            // Saves pending user edits first, so the redraw below shows stored values.
            if (uzivatelChanged == true) {
                r9XX.UpdateUser(appInfo, ref kontrolaUzivatel, ref uzivatelChanged);
            }

            // A changed vehicle id on the driver record brings the car in line. A car edited by a
            // click is saved in the second call; both calls can run in one pass.
            if (idVozidlo != kontrolaRidici.ID_KVOZIDLO) {
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref kontrolaVozidlo, ref vozidlo, ref idVozidlo, ref vozidloChanged);
            }

            if (vozidloChanged == true && kontrolaVozidlo != null) {
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref kontrolaVozidlo, ref vozidlo, ref idVozidlo, ref vozidloChanged);
            }

            if (idPrives != kontrolaRidici.ID_KPRIVES) {
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref kontrolaPrives, ref prives, ref idPrives, ref privesChanged);
            }

            if (privesChanged == true && kontrolaPrives != null) {
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref kontrolaPrives, ref prives, ref idPrives, ref privesChanged);
            }

            // Clearing before AddBlock keeps repeated redraws from stacking copies of the block.
            Pages.ClearDocument();

            AddBlock(a.bm.췎춞());

            // A MinValue date means no time has been entered: the check's CAS is shown in local
            // time and the checkbox is unticked. Otherwise the stored date and time are shown and
            // the box is ticked.
            if (kontrola.Params.GetDateTime(a.bm.춺()) == DateTime.MinValue) {
                SetValue(a.bm.췖(), a.bm.췥(), kontrola.CAS.ToLocalTime().ToShortDateString());
                SetValue(a.bm.춺(), a.bm.췥(), kontrola.CAS.ToLocalTime().ToShortTimeString());
                SetValue(a.bm.춻(), a.bm.췊(), false);
            } else {
                SetValue(a.bm.췖(), a.bm.췥(), kontrola.Params.GetDateTime(a.bm.춺()).ToShortDateString());
                SetValue(a.bm.춺(), a.bm.췥(), kontrola.Params.GetDateTime(a.bm.춺()).ToShortTimeString());
                SetValue(a.bm.춻(), a.bm.췊(), true);
            }

            // An unset value prints as midnight in the current culture's short time format.
            SetValue(a.bm.춝춯(), a.bm.췥(), kontrola.Params.GetDateTime(a.bm.춝춯()).ToShortTimeString());
            SetValue(a.bm.춌(), a.bm.췥(), kontrola.MISTO_KONTROLY);
            SetValue(a.bm.춝췉(), a.bm.췥(), kontrola.TYP_SILNICE_STR);

            // The whole car section is skipped when no car is attached. The VIN also needs the
            // loaded vehicle record.
            if (kontrolaVozidlo != null) {
                SetValue(a.bm.췖췈(), a.bm.췥(), kontrolaVozidlo.SPZ);
                r9XX.SetValueTable(this, a.bm.췥춱(), kontrolaVozidlo.STR_DRUH);
                r9XX.SetValueTable(this, a.bm.춝췻(), kontrolaVozidlo.DRUH);
                // The country name is derived from the code through bbSTAT, whereas the trailer
                // section uses its stored STATEVID_STR.
                r9XX.SetValueTable(this, a.bm.춲췺(), bbSTAT.STR_STAT(kontrolaVozidlo.STATEVID));
                r9XX.SetValueTable(this, a.bm.춝춠(), kontrolaVozidlo.STATEVID);
                r9XX.SetValueTable(this, a.bm.췉췄(), kontrolaVozidlo.ZNACKA);
                r9XX.SetValueTable(this, a.bm.춠췉(), kontrolaVozidlo.TYP);
                if (vozidlo != null) {
                    r9XX.SetValueTable(this, a.bm.춯춱(), vozidlo.VYRCISVIN);
                }
                SetValue(a.bm.춝춏(), a.bm.췥(), kontrolaVozidlo.Params.GetDateTime(a.bm.춝춱()).ToShortDateString());
            }

            if (kontrolaPrives != null) {
                SetValue(a.bm.춲췙(), a.bm.췥(), kontrolaPrives.SPZ);
                r9XX.SetValueTable(this, a.bm.춝췕(), kontrolaPrives.STR_DRUH);
                r9XX.SetValueTable(this, a.bm.춝췵(), kontrolaPrives.DRUH);
                r9XX.SetValueTable(this, a.bm.춲춪(), kontrolaPrives.STATEVID_STR);
                r9XX.SetValueTable(this, a.bm.춝춹(), kontrolaPrives.STATEVID);
                r9XX.SetValueTable(this, a.bm.췉춎(), kontrolaPrives.ZNACKA);
                r9XX.SetValueTable(this, a.bm.춫췎(), kontrolaPrives.TYP);
                if (prives != null) {
                    r9XX.SetValueTable(this, a.bm.췉췌(), prives.VYRCISVIN);
                }
                SetValue(a.bm.춝춒(), a.bm.췥(), kontrolaPrives.Params.GetDateTime(a.bm.춝춱()).ToShortDateString());
            }

            SetValue(a.bm.춲춉(), a.bm.췥(), kontrola.FRM_NAZEV);
            // The address parts are passed in the order postcode, city, street.
            r9XX.SetValueTable(this, a.bm.춲췬(), new string[] { kontrola.FRM_PSC, kontrola.FRM_MESTO, kontrola.FRM_ULICE });
            r9XX.SetValueTable(this, a.bm.춝춘(), kontrola.FRM_STAT_STR);
            r9XX.SetValueTable(this, a.bm.춝춐(), kontrola.FRM_STAT);
            r9XX.SetValueTable(this, a.bm.춝춵(), kontrola.FRM_ICO_NOGUID);

            SetValue(a.bm.춺춟(), a.bm.췥(), kontrolaRidici.STR_RIDIC);
            SetValue(a.bm.춝츃(), a.bm.췥(), kontrolaRidici.Params.GetString(a.bm.춝췷()));
            r9XX.SetValueTable(this, a.bm.춲췋(), kontrolaRidici.DATNAROZ.ToShortDateString());
            SetValue(a.bm.췏췦(), a.bm.췥(), kontrolaRidici.Params.GetString(a.bm.춝췮()));
            r9XX.SetValueTable(this, a.bm.춲췴(), new string[] { kontrolaRidici.PSC, kontrolaRidici.MESTO, kontrolaRidici.ULICE });
            r9XX.SetValueTable(this, a.bm.춝췦(), kontrolaRidici.Params.GetString(ReportID + a.bm.춝춝()));
            // Shows the first non-null of CISLO_OP and CISLOPASU.
            r9XX.SetValueTableFirstNotNull(this, a.bm.춝춢(), new string[] { kontrolaRidici.CISLO_OP, kontrolaRidici.CISLOPASU });
            r9XX.SetValueTable(this, a.bm.춲췫(), kontrolaRidici.STR_STAT);
            r9XX.SetValueTable(this, a.bm.춝춍(), kontrolaRidici.STAT);

        }

        private void KontrolaZacatek()
        {
        }

        /// <summary>
        /// Each test is a separate if, not else-if, so an item matching several keys runs every
        /// matching branch. Some tests use LockID and others Name.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {

            #region KontrolaZacatek 

            if (item.LockID == a.bm.춝췣()) {
                KontrolaZacatek();
            }
            if (item.LockID == a.bm.춲춉()) {
                DoReportEvent(a.bm.춯충(), null);
            }
            if (item.LockID == a.bm.춺춟()) {
                DoReportEvent(a.bm.춯췐(), null);
            }
            // Besides raising the edit event, flags the car so the next UpdateReport saves it; the
            // trailer branch below does the same.
            if (item.LockID == a.bm.췖췈()) {
                DoReportEvent(a.bm.춤췸(), null);
                vozidloChanged = true;
            }
            if (item.LockID == a.bm.춲췙()) {
                DoReportEvent(a.bm.춯춿(), null);
                privesChanged = true;
            }
            if (item.Name == a.bm.췆췙()) {
                DoReportEvent(a.bm.춯춋(), null);
            }
            if (item.Name == a.bm.춺췕()) {
                DoReportEvent(a.bm.춯췀(), null);
            }
            if (item.Name == a.bm.춯춦()) {
                // Stamps the current time; the redraw then shows it and ticks the checkbox.
                kontrola.Params.SetDateTime(a.bm.춺(), DateTime.Now);
            }
            if (item.LockID == a.bm.춺()) {
                r9XX.XDate(kontrola, item.LockID, a.bm.췧췅());
            }
            if (item.Name == a.bm.춻()) {
                // Clearing the stored time makes UpdateReport fall back to the check's CAS.
                r9XX.XDateClear(kontrola, a.bm.춺());
            }
            if (item.Name == a.bm.춝춯()) {
                r9XX.XDate(kontrola, item.Name, a.bm.췧췅());
            }
            if (item.Name == a.bm.춝춏()) {
                r9XX.XDateDB(appInfo, kontrolaVozidlo, a.bm.춝춱(), ref vozidloChanged);
            }
            if (item.Name == a.bm.춝춒()) {
                r9XX.XDateDB(appInfo, kontrolaPrives, a.bm.춝춱(), ref privesChanged);
            }
            if (item.Name == a.bm.췏췦()) {
                rXXX.XText(kontrolaRidici, a.bm.춝췮());
            }
            if (item.Name == a.bm.춝췦()) {
                rXXX.XText(kontrolaRidici, ReportID + a.bm.춝춝());
            }
            if (item.Name == a.bm.췰축()) {
                rXXX.XTextDB(appInfo, kontrolaUzivatel, item.Name, ref uzivatelChanged);
            }
            if (item.Name == a.bm.췻춾()) {
                rXXX.XTextDB(appInfo, kontrolaVozidlo, a.bm.췻춛(), ref vozidloChanged);
            }
            // The two flags are always set as opposites.
            if (item.Name == a.bm.췻췬()) {
                kontrola.FIR_ZBOZI_BOOL = true;
                kontrola.FIR_OSOBY_BOOL = false;
            }
            if (item.Name == a.bm.췻춬()) {
                kontrola.FIR_OSOBY_BOOL = true;
                kontrola.FIR_ZBOZI_BOOL = false;
            }
            if (item.Name == a.bm.췻췞()) {
                string[] reportitem = { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni };
                r9XX.XCombo(kontrola, item.Name, reportitem);
                // Any value other than the domestic option, including an empty one, marks the
                // transport international.
                if (kontrola.Params.GetString(a.bm.췻췞()) == REPLNG.DopVnitrostatni) {
                    kontrola.FIR_VNITROSTATNI_BOOL = true;
                    kontrola.FIR_MEZINARODNI_BOOL = false;
                }
                else {
                    kontrola.FIR_MEZINARODNI_BOOL = true;
                    kontrola.FIR_VNITROSTATNI_BOOL = false;
                }
            }
            if (item.Name == a.bm.췻출()) {
                string[] reportitem2 = { REPLNG.DopVlastni, REPLNG.DopCizi };
                r9XX.XCombo(kontrola, item.Name, reportitem2);
                // FIR_VLASTNI and FIR_CIZI always receive opposite constant values, chosen by the
                // picked option.
                if (kontrola.Params.GetString(a.bm.췻출()) == REPLNG.DopVlastni) {
                    kontrola.FIR_VLASTNI = a.bm.췎춿();
                    kontrola.FIR_CIZI = a.bm.췖춦();
                }
                else {
                    kontrola.FIR_VLASTNI = a.bm.췖춦();
                    kontrola.FIR_CIZI = a.bm.췎춿();
                }
            }
            if (item.Name == a.bm.췻춚()) {
                string[] reportitem3 = { a.bm.췻춰(), a.bm.췻췤(), a.bm.췻춗(), a.bm.췻추() };
                r9XX.XCombo(kontrola, item.Name, reportitem3);
            }
            if (item.Name == a.bm.췻췁()) {
                string[] reportitem4 = { a.bm.췻츁(), a.bm.췻췪() };
                r9XX.XCombo(kontrola, item.Name, reportitem4);
            }

            #endregion

            #region Zaver

            // Redraws after every click unless one skip was requested.
            if (!skipUpdate) {
                UpdateReport();
            } else {
                skipUpdate = false;
            }
            #endregion
        }
        #endregion
    }
}
