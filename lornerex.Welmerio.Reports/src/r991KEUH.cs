/*
 * Builds an interactive report form from a control record, its driver-control record, driver data
 * and app info, and reacts to clicks on the form's active items. MakeReport loads the user,
 * centre, vehicle and trailer through one database commander, runs a one-time text setup per
 * driver-control record, reloads the template and calls UpdateReport. UpdateReport applies pending
 * user, vehicle and trailer updates, clears the document and fills two blocks with norms, form
 * data, errors and a two-part note. ActiveItemClicked changes shared fields or stored params for
 * the clicked item, then rebuilds through UpdateReport unless a help item was clicked. The update
 * flags and the help flag carry state from a click to the next rebuild.
 */
using System;
using System.Drawing;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report form whose fields are filled by MakeReport and then read and changed by UpdateReport
    /// and ActiveItemClicked, so MakeReport must run before either of them.
    /// </summary>
    public class r991KEUH : milaBexReport
    {

      /// <summary>
      /// Control record from the report params; its FIR_ flags are toggled in place by
      /// ActiveItemClicked.
      /// </summary>
      bbKONTROLA kontrola;
      /// <summary>
      /// App info; supplies the database for MakeReport and is passed to every later user, vehicle
      /// and trailer update.
      /// </summary>
      bbDBAppInfo info;
      /// <summary>
      /// Driver-control record; its Params store the per-item values edited by clicks, the
      /// first-init marker and the note text.
      /// </summary>
      bbKONTROLARIDICI kontrolaRidici;
      bbKONTROLAVOZIDLA vozidlo;
      /// <summary>
      /// Replaced in MakeReport by the DataDriver param; its Aetr messages feed the error block.
      /// </summary>
      bbDataIVRidic dataRidic = new bbDataIVRidic();
      milaBexReportParams parametry;
      bbKONTROLAUZIVATEL[] uzivatele;
      /// <summary>
      /// User loaded for this control; MakeReport reads its ID_UZIVATEL to find the centre, and it
      /// is handed by ref to UpdateUser.
      /// </summary>
      bbKONTROLAUZIVATEL uzivatel;
      bbSTREDISKO stredisko;
      /// <summary>
      /// Vehicle ID as last loaded or updated; UpdateReport compares it with
      /// kontrolaRidici.ID_KVOZIDLO to detect that the vehicle changed.
      /// </summary>
      long idVozidla;
      bbKONTROLAVOZIDLA prives;
      /// <summary>
      /// Trailer ID, compared with kontrolaRidici.ID_KPRIVES in the same way as idVozidla.
      /// </summary>
      long idPrivesu;
      /// <summary>
      /// Single norm result from PrepareNorms; when it is null, UpdateReport falls back to the
      /// result set in vysledky for both the title and the error list.
      /// </summary>
      AetrResult vysledek;
      AetrResults vysledky = new AetrResults();
      string poznamka1 = string.Empty;
      string poznamka2 = string.Empty;
      /// <summary>
      /// Error text collected during one UpdateReport; cleared at the start of each build and, when
      /// not empty, placed before the stored note.
      /// </summary>
      string chyby = string.Empty;
      /// <summary>
      /// Set by vehicle-related clicks so that the next UpdateReport passes the vehicle to
      /// UpdateCar.
      /// </summary>
      bool updateVozidla = false;
      /// <summary>
      /// Set by trailer-related clicks so that the next UpdateReport passes the trailer to
      /// UpdateTrailer.
      /// </summary>
      bool updatePrivesu = false;
      /// <summary>
      /// Set by the first-init step and by user text edits, and consumed by UpdateReport through
      /// UpdateUser.
      /// </summary>
      bool updateUzivatele = false;
      /// <summary>
      /// Set through XHelp when a help item is clicked; ActiveItemClicked then skips the rebuild
      /// and resets it to false.
      /// </summary>
      bool napoveda = false;
      /// <summary>
      /// Error count written by ref during UpdateReport and then passed to SetZL for the error
      /// block.
      /// </summary>
      int pocetChyb;


        /// <summary>
        /// Does not load the template; MakeReport loads it anyway, so an instance made here still
        /// has a template before UpdateReport runs.
        /// </summary>
        public r991KEUH()
        {
        }

        public r991KEUH(bbLng lng)
        {

            // Loads and localizes the template right away, so the form exists before MakeReport.
            InitComponentsWelmerio();
        }

        /// <summary>
        /// Inicializace
        /// </summary>
        private void InitComponentsWelmerio()
        {
            // Each call replaces Template with a fresh copy loaded from the embedded resource,
            // dropping any values set on the previous copy.
            Template = bbReportItemDocument.LoadFromResource(r001_res_kontrola_euh.GetKontrolaEUH());
            Template.Localize(this.GetType());
        }

        /// <summary>
        /// Identifikační kód sestavy
        /// </summary>
        public override string ReportID
        {
            get { return loc.r068_EUH_Rport(); }
        }

        /// <summary>
        /// Název sestavy
        /// </summary>
        public override string ReportName
        {
            get { return REPLNG.strkontrolaeuhun; }
        }

        /// <summary>
        /// Popis sestavy
        /// </summary>
        public override string ReportDescription
        {
            get { return REPLNG.strhunnkh; }
        }

        /// <summary>
        /// Skupina sestav
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpHUN(); }
        }

        /// <summary>
        /// Pracovní režimy
        /// </summary>
        public override string[] WorkGroups
        {
            get { return new string[] { loc.r003_1_Work_Export() }; }
        }

        /// <summary>
        /// Ikona sestavy
        /// </summary>
        public override Image ReportIcon
        {
            get { return lornerex.Welmerio.Reports.r002_1_Res_OK.GetOK(); }
        }

        /// <summary>
        /// Metoda pro zjištění, který jazyk je podporován sestavou
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            // Enabled for exactly one language code; every other code returns false.
            return language == loc.r067_CZ();
        }

        /// <summary>
        /// Množina typů parametru sestavy vyžadovaná sestavou
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            // These four types match the four values MakeReport reads from its params: Info,
            // Kontrola, KontrolaRidici and DataDriver.
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic }; }
        }

        /// <summary>
        /// Metoda pro sestavení sestavy
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // Keeps the params in fields because UpdateReport and ActiveItemClicked run later
            // without being given them.
            info = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrolaRidici = reportparams.KontrolaRidici;
            dataRidic = reportparams.DataDriver;
            parametry = reportparams;

            // The commander is disposed when this block ends, so every database read in MakeReport
            // happens inside it; later updates get info instead.
            using (bbDBCommander c = info.Database.CreateCommander())
            {
                // The loaded user is needed both for the user list below and for looking up the
                // centre.
                uzivatel = r9XX.LoadUser(c, kontrola);
                uzivatele = bbKONTROLAUZIVATEL.Load(c, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);

                // Loads the full user record only to get its ID_STREDISKA for the centre lookup.
                bbUZIVATEL ci = bbUZIVATEL.LoadByID(c, uzivatel.ID_UZIVATEL);
                stredisko = bbSTREDISKO.LoadByID(c, ci.ID_STREDISKA);

                // The loaders write the IDs they used into idVozidla and idPrivesu by ref, which
                // UpdateReport later compares with the driver-control IDs.
                vozidlo = r9XX.LoadCar(c, kontrolaRidici, ref idVozidla);
                prives = r9XX.LoadTrailer(c, kontrolaRidici, ref idPrivesu);


                // The marker key is this report's ID plus a fixed suffix, so each report keeps its
                // own marker on a driver-control record; an empty value means the setup has not
                // run for it yet.
                if (kontrolaRidici.Params.GetString(ReportID + loc.r917_CZ_FirstInit()) == string.Empty)
                {
                    // Runs the text setup for five item keys and may set updateUzivatele by ref,
                    // so the user gets saved on the next UpdateReport.
                    r9XX.FirstInitText(info, kontrola, uzivatel, new string[] { loc.r919_CZ_kontorla_datum1(), loc.r920_CZ_kontorla_cas1(), loc.r921_CZ_kontorla_vozidla1(),
                                                                    loc.r922_CZ_kontorla_vozidla2(), loc.r923_CZ_kontorla_prava1() }, ref updateUzivatele);
                    // Storing the marker value makes the empty check above fail next time, so this
                    // setup runs once per driver-control record.
                    kontrolaRidici.Params.SetString(ReportID + loc.r917_CZ_FirstInit(), loc.r918_CZ_Kontrola());
                }
            }

            // Reloads the template from the resource before the first build, so the report starts
            // from an empty form whatever the constructor did.
            InitComponentsWelmerio();
            UpdateReport();
        }

        /// <summary>
        /// Metoda pro aktualizaci obsa
        /// </summary>
        public void UpdateReport()
        {
             // Localization is done again on every build, including rebuilds after clicks.
             Template.Localize(this.GetType());

            // The same thirteen error keys are passed here and at the end of the build; keep both
            // lists the same when adding or removing an error item.
            r9XX.SetValueParams(kontrolaRidici, new string[] { loc.r900_CZ_err01(), loc.r900_CZ_err02(), loc.r900_CZ_err03(), loc.r900_CZ_err04(), loc.r900_CZ_err05(),
                                        loc.r900_CZ_err06(), loc.r900_CZ_err07(), loc.r900_CZ_err08(), loc.r900_CZ_err09(), loc.r900_CZ_err10(), loc.r900_CZ_err11(), loc.r900_CZ_err12(), loc.r900_CZ_err13() });

            // Writes the user only when a step before this call set the flag; UpdateUser gets the
            // flag by ref and may reset it.
            if (updateUzivatele)
            {
                r9XX.UpdateUser(info, ref uzivatel, ref updateUzivatele);
            }

            // A mismatch means the driver-control record now points at another vehicle than the
            // one loaded, so UpdateCar gets the chance to replace vozidlo and idVozidla.
            if (idVozidla != kontrolaRidici.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(info, kontrolaRidici, ref vozidlo, ref idVozidla, ref updateVozidla);
            }

            // The second trigger is a click on a vehicle-related item; it is skipped while no
            // vehicle is loaded.
            if (updateVozidla && vozidlo != null)
            {
                r9XX.UpdateCar(info, kontrolaRidici, ref vozidlo, ref idVozidla, ref updateVozidla);
            }

            // Trailer check, same as the vehicle: first an ID mismatch with ID_KPRIVES, then the
            // click flag with a loaded trailer.
            if (idPrivesu != kontrolaRidici.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(info, kontrolaRidici, ref prives, ref idPrivesu, ref updatePrivesu);
            }

            if (updatePrivesu && prives != null)
            {
                r9XX.UpdateTrailer(info, kontrolaRidici, ref prives, ref idPrivesu, ref updatePrivesu);
            }



            // The error text is passed by ref to the helpers below, so it starts empty for each
            // build; the document is cleared so the blocks are not added twice.
            chyby = string.Empty;
            Pages.ClearDocument();

            // The first block holds the form and note line one; the second holds the error
            // messages and note line two.
            this.AddBlock(loc.r071_1_block());
            this.AddBlock(loc.r071_2_block_err());

            // The first block is current for the norm and form values that follow; SelectBlock is
            // called again for the error block before SetZL, so keep these calls in this order.
            this.SelectBlock(loc.r071_1_block());

            // Normy
            rXXX.PrepareNorms(this, dataRidic, kontrolaRidici, ref vysledek, ref vysledky);

            // Example: when PrepareNorms gives one result, the title is that norm's description
            // plus a fixed caption; when it gives none, the descriptions are built from the whole
            // result set in vysledky.
            if (vysledek != null)
            {
                SetValue(loc.r054_1_title(), loc.r054_table(), vysledek.Norma.Description + REPLNG.strcaption3821);
            }
            else
            {
                SetValue(loc.r054_1_title(), loc.r054_table(), rXXX.GetNormsDescription(vysledky) + REPLNG.strcaption3821);
            }

            // Fills the employee, form, vehicle and trailer, control and driver-control values in
            // turn from the records loaded in MakeReport.
            r9XX.SetValueZam(this, stredisko, uzivatel);
            r9XX.SetFormInfo(this, info, kontrola, kontrolaRidici, uzivatel);
            r9XX.SetValue(this, vozidlo, prives);
            r9XX.SetValue(this, kontrola);
            r9XX.SetValue(this, kontrolaRidici);
            r9XX.SetValue(this, kontrola, kontrolaRidici);



            // Chyby
            AetrMessages ae = new AetrMessages();

            // Errors come from the same source used for the title: the single result when present,
            // otherwise the whole result set.
            if (vysledek != null)
            {
                ae = r9XX.GetErrors(vysledek, kontrolaRidici);
            }
            else
            {
                ae = r9XX.GetErrors(vysledky, kontrolaRidici);
            }

            // Fills the error values and by ref updates the error count and the collected error
            // text used further down.
            r9XX.SetValue(this, ae, kontrolaRidici, ref pocetChyb, ref chyby);
            SelectBlock(loc.r071_2_block_err());
            // Only driver messages between the driver-control record's CAS_OD and CAS_DO are
            // passed, together with the error count set just above.
            r9XX.SetZL(this, dataRidic.Aetr.Messages.GetMessages(kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO), kontrola, kontrolaRidici, pocetChyb, ref chyby);


            r9XX.SetValue(this, kontrolaRidici, new string[] { loc.r900_CZ_err01(), loc.r900_CZ_err02(), loc.r900_CZ_err03(), loc.r900_CZ_err04(), loc.r900_CZ_err05(),
                                        loc.r900_CZ_err06(), loc.r900_CZ_err07(), loc.r900_CZ_err08(), loc.r900_CZ_err09(), loc.r900_CZ_err10(), loc.r900_CZ_err11(), loc.r900_CZ_err12(), loc.r900_CZ_err13() });

            // Poznámka
            if (chyby != string.Empty)
            {
                firSplitPoznamka(chyby + loc.r072_end_ofline() + kontrolaRidici.Params.GetString(loc.r977_CZ_KRIDPoznamka()), ref poznamka1, ref poznamka2, 10, 145);
            }
            else
            {
                firSplitPoznamka(kontrolaRidici.Params.GetString(loc.r977_CZ_KRIDPoznamka()), ref poznamka1, ref poznamka2, 10, 145);
            }
        }

        /// <summary>
        /// Rozdělí poznámku na dva bloky podle počtu znaků
        /// </summary>
        private void firSplitPoznamka(string text , ref string line1, ref string line2, int desc = 10, int max = 145)
        {

            // WrapText fills both lines by ref from the text, using desc and max as passed in;
            // callers here always pass 10 and 145.
            r9XX.WrapText(text, ref line1, ref line2, desc, max);

            // The colour of this item depends only on whether a second line exists: Transparent
            // when line2 has text, Silver when it is empty.
            if (line2 != string.Empty)
            {
                base.SetValue(loc.r071_1_block(), loc.r024_1_off(), loc.r051_table_chk_color(), Color.Transparent);
            }
            else
            {
                base.SetValue(loc.r071_1_block(), loc.r024_1_off(), loc.r051_table_chk_color(), Color.Silver);
            }

            // Line one goes into the first block and line two into the error block, each under a
            // fixed item and table name.
            base.SetValue(loc.r071_1_block(), loc.r977_CZ_KRIDPoznamka(), loc.r054_table(), line1);
            base.SetValue(loc.r071_2_block_err(), loc.r047_65_MESdesc(), loc.r054_table(), line2);

        }

        /// <summary>
        /// Metoda pro získání obrázku podle jména
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            // Only one name is mapped to an image; any other name returns null.
            if (name == loc.r968_CZ_rezim3_img())
            {
                return lornerex.Welmerio.Reports.r031_Save2_img.Get8();
            }

            return null;
        }

        /// <summary>
        /// Metoda volaná při kliknutí na aktivní prvek
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Licence
            if (item.Name == loc.r937_CZ_licencealias() || item.Name == loc.r938_CZ_alias_licenceCislo() || item.Name == loc.r939_CZ_alias_licencepojistovna() ||
                item.Name == loc.r940_CZ_alias_licencedoba() || item.Name == loc.r941_CZ_alias_licencepoboc() || item.Name == loc.r942_CZ_alias_licenceplatnost())
            {
                // Every licence item raises the same licence event.
                DoReportEvent(loc.r061_event_tool_lic());
            }

            // Vozidlo
            if (item.Name == loc.r943_CZ_VOZIDLOalian() || item.Name == loc.r944_CZ_alias_vozidloSpz() || item.Name == loc.r945_CZ_alias_vozidloSTK() ||
                item.Name == loc.r946_CZ_alias_vozidloDruh() || item.Name == loc.r947_CZ_alias_vozidloVyrobce() || item.Name == loc.r948_CZ_alias_vozidloTovar() ||
                item.Name == loc.r949_CZ_alias_vozidloTacho() || item.Name == loc.r950_CZ_alias_vozidloEvid() || item.Name == loc.r951_CZ_alias_vozidloVIN() ||
                item.Name == loc.r952_CZ_alias__vozidloDrzi())
            {
                // Every vehicle item raises the vehicle event but sets no flag, so UpdateCar is
                // reached only through an ID mismatch.
                DoReportEvent(loc.r060_event_tool_car());
            }

            // Přípojné vozidlo
            if (item.Name == loc.r953_CZ_alias_vozidloPravo() || item.Name == loc.r954_CZ_alias_VozidloPravoSPZ() ||
                item.Name == loc.r955_CZ_alias_VozidloPravoSTK() || item.Name == loc.r956_CZ_alias_VozidloPravouSTK() ||
                item.Name == loc.r956_CZ_alias_VozidloPravo5() || item.Name == loc.r956_CZ_alias_VozidloPravo6())
            {
                // These checks are separate ifs rather than else-ifs, so a name that matches keys
                // in several groups runs every matching branch.
                DoReportEvent(loc.r056_event_tool_performance());
                updateVozidla = true; // Pro update vozidla
            }

            // Přívěs bez pohonu
            if (item.Name == loc.r957_CZ_alias_VozidloNavesy() || item.Name == loc.r958_CZ_alias_VozidloNavesySPZ() ||
                item.Name == loc.r959_CZ_alias_VozidloNavesySTK() || item.Name == loc.r960_CZ_alias_VozidloNavesyuSTK())
            {
                // Raises the trailer event; the flag makes the next UpdateReport pass the trailer
                // to UpdateTrailer.
                DoReportEvent(loc.r057_event_tool_trunk());
                updatePrivesu = true; // Pro update vozidla
            }

            // Náklady
            if (item.Name == loc.r961_CZ_alias_vozidloNaklad() || item.Name == loc.r962_CZ_alias_VozidloNakladKod() || item.Name == loc.r963_CZ_alias_VozidloNakladNazev() ||
                item.Name == loc.r964_CZ_alias_VozidloNakladKategorie())
            {
                DoReportEvent(loc.r058_event_tool_cage());
            }

            // These four items write text for the user under the clicked item's own name and may
            // set updateUzivatele.
            if (item.Name == loc.r920_CZ_kontorla_cas1())
            {
                rXXX.XTextDB(info, uzivatel, item.Name, ref updateUzivatele);
            }

            if (item.Name == loc.r921_CZ_kontorla_vozidla1())
            {
                rXXX.XTextDB(info, uzivatel, item.Name, ref updateUzivatele);
            }

            if (item.Name == loc.r922_CZ_kontorla_vozidla2())
            {
                rXXX.XTextDB(info, uzivatel, item.Name, ref updateUzivatele);
            }

            if (item.Name == loc.r923_CZ_kontorla_prava1())
            {
                rXXX.XTextDB(info, uzivatel, item.Name, ref updateUzivatele);
            }

            // The date item's text version is stored under the plain date key, not under its own
            // name.
            if (item.Name == loc.r919_CZ_kontorla_datum1_text())
            {
                rXXX.XTextDB(info, uzivatel, loc.r919_CZ_kontorla_datum1(), ref updateUzivatele);
            }

            if (item.Name == loc.r969_CZ_zadny_rezim())
            {
                // Removes the stored date item for the user and may set updateUzivatele, so the
                // user is saved on the next rebuild.
                r9XX.ItemDeleteDB(info, uzivatel, loc.r919_CZ_kontorla_datum1(), ref updateUzivatele);
            }

            // Kód kontroly
            if (item.Name == loc.r973_CZ_KRIDKod())
            {
                // Code, name, city and note items are edited as text params stored under their own
                // names on the driver-control record.
                rXXX.XText(kontrolaRidici, item.Name);
            }

            // Název kontroly
            if (item.Name == loc.r975_CZ_KRIDNazev())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            // Město kontroly
            if (item.Name == loc.r974_CZ_KRIDMesto())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            // Číslo EUH
            if (item.Name == loc.r972_CZ_KRIDUnikatniCislo())
            {
                // This number is stored on the vehicle, not on the driver-control record, and may
                // set updateVozidla.
                r9XX.XNumericDB(info, vozidlo, item.Name, ref updateVozidla);
            }

            // Datum + cas
            if (item.Name == loc.r980_CZ_PodpisDatum_text() || item.Name == loc.r981_CZ_PodpisCas())
            {
                // Both the date text item and the time item edit the same signature date value
                // under the date key.
                r9XX.XDate(kontrolaRidici, loc.r980_CZ_PodpisDatum(), loc.r981_CZ_PodpisCas_value());

                // Once a real date is stored (anything but DateTime.MinValue), the reset param is
                // cleared, so setting a date undoes an earlier reset.
                if (kontrolaRidici.Params.GetDateTime(loc.r980_CZ_PodpisDatum()) != DateTime.MinValue)
                {
                    kontrolaRidici.Params.SetString(loc.r987_CZ_PodpisReset(), string.Empty);
                }
            }

            // Datum + cas reset
            if (item.Name == loc.r987_CZ_PodpisReset())
            {
                // The reset param is compared with the same marker value used for the first-init
                // check; when they match, the signature date is set back to DateTime.MinValue.
                rXXX.XCheck(kontrolaRidici, item.Name);

                if (kontrolaRidici.Params.GetString(loc.r987_CZ_PodpisReset()) == loc.r918_CZ_Kontrola())
                {
                    kontrolaRidici.Params.SetDateTime(loc.r980_CZ_PodpisDatum(), DateTime.MinValue);
                }
            }

            // Poznámka
            if (item.Name == loc.r977_CZ_KRIDPoznamka())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            // Poznámka
            if (item.Name == loc.r975_CZ_KRIDPozn())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r982_CZ_PodpisPuvodne())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            // Prodleva
            if (item.Name == loc.r986_CZ_PodpisProdleva())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            // Nevysvetluje
            if (item.Name == loc.r983_CZ_PodpisNevysvetluje())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            // Odmitl
            if (item.Name == loc.r984_CZ_PodpisOdmitl())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            // Jiný podpis x
            if (item.Name == loc.r985_CZ_PodpisJine())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r985_CZ_PodpisLikvidator())
            {
                // Likvidator and Sam form a pair: clicking one passes the other's key to
                // XCheckOtherClear, and the Sam branch below does the reverse.
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, loc.r988_CZ_PodpisSam());
            }

            if (item.Name == loc.r988_CZ_PodpisReplikator())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r989_CZ_PodpisDalsi())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r988_CZ_PodpisSam())
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, loc.r985_CZ_PodpisLikvidator());
            }

            // Interní státní kontrola
            if (item.Name == loc.r990_CZ_KontrolaBarva())
            {
                // Toggle between the true and false flag strings. Example: if VNITROSTATNI is
                // true, a click sets it false and leaves MEZINARODNI as it is; if it is false, it
                // becomes true and MEZINARODNI becomes false.
                if (kontrola.FIR_VNITROSTATNI == loc.r021_1_chk_true())
                {
                    kontrola.FIR_VNITROSTATNI = loc.r020_1_chk_false();
                }
                else
                {
                    kontrola.FIR_VNITROSTATNI = loc.r021_1_chk_true();
                    kontrola.FIR_MEZINARODNI = loc.r020_1_chk_false();
                }
            }

            // Mezinárodní kontrola
            if (item.Name == loc.r991_CZ_KontrolaMezinar())
            {
                // Same toggle with the roles swapped: turning MEZINARODNI on clears VNITROSTATNI,
                // turning it off changes nothing else.
                if (kontrola.FIR_MEZINARODNI == loc.r021_1_chk_true())
                {
                    kontrola.FIR_MEZINARODNI = loc.r020_1_chk_false();
                }
                else
                {
                    kontrola.FIR_MEZINARODNI = loc.r021_1_chk_true();
                    kontrola.FIR_VNITROSTATNI = loc.r020_1_chk_false();
                }
            }

            // Zboží
            if (item.Name == loc.r992_CZ_KontrolaZbozi())
            {
                // ZBOZI and OSOBY follow the same rule: turning one on clears the other, and both
                // may be off.
                if (kontrola.FIR_ZBOZI == loc.r021_1_chk_true())
                {
                    kontrola.FIR_ZBOZI = loc.r020_1_chk_false();
                }
                else
                {
                    kontrola.FIR_ZBOZI = loc.r021_1_chk_true();
                    kontrola.FIR_OSOBY = loc.r020_1_chk_false();
                }
            }

            // Osoby
            if (item.Name == loc.r993_CZ_KontrolaOsoby())
            {
                if (kontrola.FIR_OSOBY == loc.r021_1_chk_true())
                {
                    kontrola.FIR_OSOBY = loc.r020_1_chk_false();
                }
                else
                {
                    kontrola.FIR_OSOBY = loc.r021_1_chk_true();
                    kontrola.FIR_ZBOZI = loc.r020_1_chk_false();
                }
            }

            // Kontrola vozidla
            if (item.Name == loc.r994_CZ_KontrolaVozidla())
            {
                // The vehicle, driver card and repair items form a group of three; each branch
                // passes the other two keys, and these are stored on the control record rather
                // than the driver-control record.
                r9XX.XCheckOtherClear(kontrola, item.Name, new string[] { loc.r996_CZ_KontrolaRidiciKarta(), loc.r997_CZ_KontrolaOprav() });
            }

            // Kontrola ridice
            if (item.Name == loc.r996_CZ_KontrolaRidiciKarta())
            {
                r9XX.XCheckOtherClear(kontrola, item.Name, new string[] { loc.r994_CZ_KontrolaVozidla(), loc.r997_CZ_KontrolaOprav() });
            }

            // KontrolaOprav
            if (item.Name == loc.r997_CZ_KontrolaOprav())
            {
                r9XX.XCheckOtherClear(kontrola, item.Name, new string[] { loc.r994_CZ_KontrolaVozidla(), loc.r996_CZ_KontrolaRidiciKarta() });
            }

            if (item.Name == loc.r998_CZ_KontrolaKamera())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            // Všechny chyby X

            if (item.Name == loc.r900_CZ_err01())
            {
                // Error items go through XCheckErr with the item's own name; their keys are the
                // same thirteen passed to SetValueParams and SetValue in UpdateReport.
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r900_CZ_err02())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r900_CZ_err03())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r900_CZ_err04())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r900_CZ_err05())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r900_CZ_err06())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r900_CZ_err07())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r900_CZ_err08())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk01())
            {
                // Plain check items are stored on the driver-control record under their own names
                // through XCheck.
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk02())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk03())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk04())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk05())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk06())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk07())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk08())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk09())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk10())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk11())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk12())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk13())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk14())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk15())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk16())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk17())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r900_CZ_err09())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r900_CZ_err10())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r900_CZ_err11())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r900_CZ_err12())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r900_CZ_err13())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk18())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk19())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk20())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk21())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk22())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk23())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk24())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk25())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk26())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk27())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk28())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk29())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk30())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk31())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk32())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk33())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk34())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk35())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk36())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk37())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk38())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk39())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk40())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk41())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk42())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk43())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk44())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk45())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk46())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk47())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk48())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk49())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk50())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk51())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk52())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk53())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk54())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == loc.r901_CZ_chk55())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }


            // Klikatkatelná nápověda
            if (item.Name == loc.r917_CZ_KRIDPoznamka_help())
            {
                // Help items show an image through XHelp and set napoveda by ref, which stops the
                // rebuild below; two of these items use the same image key.
                rXXX.XHelp(loc.r919_CZ_kontorla_datum1_img(), ref napoveda);
            }

            if (item.Name == loc.r124_2_Omluv_help())
            {
                rXXX.XHelp(loc.r920_CZ_kontorla_cas1_img(), ref napoveda);
            }

            if (item.Name == loc.r126_2_Pachatel_help())
            {
                rXXX.XHelp(loc.r126_2_Pachatel_img(), ref napoveda);
            }

            if (item.Name == loc.r195_btn_O_sobe_help())
            {
                rXXX.XHelp(loc.r126_2_Pachatel_img(), ref napoveda);
            }

            if (item.Name == loc.r127_2_Svedek_help())
            {
                rXXX.XHelp(loc.r127_2_Svedek_img(), ref napoveda);
            }

            if (item.Name == loc.r122_3_Podpis_help() || item.Name == loc.r122_2_Podpis_poznamka_help() || item.Name == loc.r122_2_Podpis_panel_help())
            {
                rXXX.XHelp(loc.r132_2_datum_rozc_img(), ref napoveda);
            }

            // Pokud se nejedná o kliknutí na klikatkatelnou nápočedu
            if (napoveda == false)
            {
                UpdateReport();
            }
            else
            {
                // Reset so the next non-help click rebuilds again.
                napoveda = false;
            }
        }

    }
}
