/*
 * Builds a Czech-only form report from a control record (FKontrola) and a per-driver record
 * (FKontrolaRidici). It also pulls in the user profile, the driver, the car and the trailer from
 * the database. MakeReport loads that data once, runs a one-time setup keyed by ReportID in the
 * driver record's Params, fetches five images and reloads the template before calling
 * UpdateReport. UpdateReport refreshes whatever the dirty flags or changed IDs call for, then
 * rebuilds every page block in print order. ActiveItemClicked turns a clicked item's name into an
 * editor call or report event, sets the matching flags, and re-runs UpdateReport unless help was
 * shown.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
    public class r1005OZNBESIPV : milaBexReport
    {
        bbDBAppInfo FInfo;
        bbKONTROLA FKontrola;
        bbKONTROLARIDICI FKontrolaRidici;
        bbRIDIC FRidic;
        /// <summary>
        /// Set only by ActiveItemClicked when a driver field is clicked and never cleared here, so
        /// from then on every UpdateReport reloads the driver.
        /// </summary>
        Boolean FPromptRidic;
        /// <summary>
        /// Filled through ref by the help call; when true, the click handler skips the rebuild and
        /// resets it to false.
        /// </summary>
        Boolean FHelpShown;
        bbKONTROLAVOZIDLA FKVozidlo;
        bbKONTROLAVOZIDLA FKPrives;

        /// <summary>
        /// User profile holding the header texts and the five image blobs; edits to it are tracked
        /// by FUserChanged and FImagesChanged.
        /// </summary>
        bbKONTROLAUZIVATEL FUzivatel;
        Image FImgUz1;
        Image FImgUz2;
        Image FImgUz3;
        Image FImgUz4;
        Image FImgRodCislo;

        /// <summary>
        /// Dirty flags passed by ref to the loader and editor helpers, and checked in UpdateReport
        /// to decide what must be reloaded before the pages are rebuilt.
        /// </summary>
        Boolean FImagesChanged;
        Boolean FCarChanged;
        Boolean FTrailerChanged;
        Boolean FUserChanged;
        /// <summary>
        /// IDs of the car and trailer currently held. UpdateReport compares them with ID_KVOZIDLO
        /// and ID_KPRIVES to notice that the record now points at another vehicle.
        /// </summary>
        Int64 FCarID;
        Int64 FTrailerID;

        /// <summary>
        /// Leaves Template unset, which is harmless for reporting because MakeReport loads the
        /// template itself before filling it.
        /// </summary>
        public r1005OZNBESIPV()
        {

        }

        public r1005OZNBESIPV(bbLng lng)
        {
            Constructor();
        }

        private void Constructor()
        {
            // Loads the layout from an embedded resource, then localizes its texts for this report
            // type.
            Template = bbReportItemDocument.LoadFromResource(breslo_res.breport1005OZNBESIPV());
            Template.Localize(GetType());
        }


        /// <summary>
        /// Also used as the prefix of the first-init key in Params, so changing it would make
        /// existing records run the first-init step again.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return breslo.breport1005OZNBESIPV();
            }
        }


        public override string ReportName
        {
            get
            {
                return REPLNG.str929oznameniprestupku;
            }
        }


        public override string ReportDescription
        {
            get
            {
                return breslo.breport1005OZNBESIPV_DESC();
            }
        }


        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpExpired();
            }
        }


        public override string[] WorkGroups
        {
            get
            {
                return new string[] { breslo.adminString() };
            }
        }


        public override Image ReportIcon
        {
            get
            {
                return bres.breport1005OZNBESIPV();
            }
        }


        protected override Boolean LanguageEnabledCode(String language)
        {
            // Only the Czech language code enables this report.
            return language == breslo.langCZE();
        }

        /// <summary>
        /// Lists exactly the three inputs MakeReport reads: Info for the database, Kontrola and
        /// KontrolaRidici.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici
                };
            }
        }

        /// <summary>
        /// Must run before UpdateReport or ActiveItemClicked, since it sets FInfo, FKontrola and
        /// FKontrolaRidici, which those methods use without null checks.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            FKontrola = reportparams.Kontrola;
            FInfo = reportparams.Info;
            FKontrolaRidici = reportparams.KontrolaRidici;

            // One commander serves all four loads and is disposed when the using block ends.
            using (var DBComm = FInfo.Database.CreateCommander())
            {

                FUzivatel = r9XX.LoadUser(DBComm, FKontrola);

                // The driver is loaded only when none is held yet, so a second MakeReport on the
                // same instance keeps the earlier driver.
                if (FRidic is null) { FRidic = bbRIDIC.LoadByID(DBComm, FKontrolaRidici.ID_RIDICI); }

                // The ref IDs receive the loaded vehicles' IDs, which UpdateReport later compares
                // with the record to detect a change.
                FKVozidlo = r9XX.LoadCar(DBComm, FKontrolaRidici, ref FCarID);
                FKPrives = r9XX.LoadTrailer(DBComm, FKontrolaRidici, ref FTrailerID);


            }

            // An empty value under ReportID plus the first-init suffix means setup has not yet run
            // for this record; writing the marker right after FirstInit makes it run once per
            // record.
            if (FKontrolaRidici.Params.GetString(ReportID + breslo.params_FIRSTINIT()) == string.Empty)
            {
                r9XX.FirstInit(FInfo, FKontrola, FUzivatel, new string[] { breslo.pole4NAZEV(), breslo.pole4ICO(), breslo.pole4PODPIS(), breslo.pole4IDP() }, new string[] { breslo.pole4LOGO1(), breslo.pole4LOGO2(), breslo.pole4LOGO3(), breslo.pole4LOGO4() }, ref FUserChanged, ref FImagesChanged);
                FKontrolaRidici.Params.SetString(ReportID + breslo.params_FIRSTINIT(), breslo.params_FIRSTINIT_VALUE());

                // DateTime.MinValue means no issue date is stored. The default is then the
                // control's CAS converted to local time.
                if (FKontrolaRidici.Params.GetDateTime(breslo.params_VYSTAVENO()) == DateTime.MinValue)
                {
                    FKontrolaRidici.Params.SetDateTime(breslo.params_VYSTAVENO(), FKontrola.CAS.ToLocalTime());
                }

            }

            // Images are fetched after the first-init step, which receives the same logo field
            // names and the FImagesChanged flag by ref.
            FImgUz1 = r9XX.GetImageBlob(FUzivatel, breslo.pole4LOGO1(), ref FImagesChanged);
            FImgUz2 = r9XX.GetImageBlob(FUzivatel, breslo.pole4LOGO2(), ref FImagesChanged);
            FImgUz3 = r9XX.GetImageBlob(FUzivatel, breslo.pole4LOGO3(), ref FImagesChanged);
            FImgUz4 = r9XX.GetImageBlob(FUzivatel, breslo.pole4LOGO4(), ref FImagesChanged);

            FImgRodCislo = r9XX.GetImageBlob(FUzivatel, breslo.params_UHR_IMG(), ref FImagesChanged);



            // Loading a fresh template on every MakeReport means UpdateReport always fills a clean
            // layout.
            Template = bbReportItemDocument.LoadFromResource(breslo_res.breport1005OZNBESIPV());
            Template.Localize(GetType());

            UpdateReport();
        }

        /// <summary>
        /// Refreshes data first, then clears the document and adds blocks in print order, each
        /// followed by the fills for its fields. Called at the end of MakeReport and after every
        /// click unless help was shown.
        /// </summary>
        public void UpdateReport()
        {
            if (FPromptRidic)
            {
                using (var DBComm = FInfo.Database.CreateCommander())
                {
                    FRidic = bbRIDIC.LoadByID(DBComm, FKontrolaRidici.ID_RIDICI);
                }
            }

            if (FUserChanged)
            {
                r9XX.UpdateUser(FInfo, ref FUzivatel, ref FUserChanged);
            }

            if (FImagesChanged == true)
            {
                FImgUz1 = r9XX.GetImageBlob(FUzivatel, breslo.pole4LOGO1(), ref FImagesChanged);
                FImgUz2 = r9XX.GetImageBlob(FUzivatel, breslo.pole4LOGO2(), ref FImagesChanged);
                FImgUz3 = r9XX.GetImageBlob(FUzivatel, breslo.pole4LOGO3(), ref FImagesChanged);
                FImgUz4 = r9XX.GetImageBlob(FUzivatel, breslo.pole4LOGO4(), ref FImagesChanged);
                FImgRodCislo = r9XX.GetImageBlob(FUzivatel, breslo.params_UHR_IMG(), ref FImagesChanged);

            }

            // An ID mismatch means the record was pointed at another car since the last load;
            // UpdateCar receives the ID and flag by ref so it can bring both in line.
            if (FCarID != FKontrolaRidici.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(FInfo, FKontrolaRidici, ref FKVozidlo, ref FCarID, ref FCarChanged);
            }

            // A click on a vehicle field sets FCarChanged; the reload runs only while a car is
            // held, so with no car the flag stays as it is.
            if (FCarChanged == true)
            {
                if (FKVozidlo is not null)
                {
                    r9XX.UpdateCar(FInfo, FKontrolaRidici, ref FKVozidlo, ref FCarID, ref FCarChanged);
                }
            }

            if (FTrailerID != FKontrolaRidici.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(FInfo, FKontrolaRidici, ref FKPrives, ref FTrailerID, ref FTrailerChanged);
            }

            if (FTrailerChanged == true)
            {
                if (FKPrives is not null)
                {
                    r9XX.UpdateTrailer(FInfo, FKontrolaRidici, ref FKPrives, ref FTrailerID, ref FTrailerChanged);
                }
            }

            // Clearing the pages first keeps repeated calls from stacking duplicate blocks.
            Pages.ClearDocument();

            AddBlock(breslo.FormBlock_PERSONREVISION());
            IdentifyPerson();

            AddBlock(breslo.FormBlock_IDENTIFYOFFENCE());
            FormBlock_IDENTIFYOFFENCE_Cetat();
            FormBlock_IDENTIFYOFFENCE_Info();
            FormBlock_IDENTIFYOFFENCE_Juridical();
            r9XX.SetValue(this, breslo.Pole_NavahaMisto(), new string[] { FKontrola.FRM_ULICE, FKontrola.FRM_MESTO, FKontrola.FRM_PSC });
            FormBlock_FINISHIINED_Car();

            AddBlock(breslo.FormBlock_DESCRIBE_OFFENCE());
            // The description text is written only when stored, so an empty value leaves the
            // template's own content.
            if (FKontrolaRidici.Params.GetString(breslo.y_navaha()) != string.Empty)
            {
                SetValue(breslo.y_navaha(), breslo.maxHodina(), FKontrolaRidici.Params.GetString(breslo.y_navaha()));
            }

            AddBlock(breslo.FormBlock_FINISHIINED());
            r9XX.SetValue(this, FKontrolaRidici, new string[] { breslo.FormBlock_FINISHIINED_Cpokuta() });
            r9XX.SetValueTable(this, breslo.Block_Pouceni4_Cuhr(), FKontrolaRidici.CISLO_RP);

            AddBlock(breslo.Pouceni5());
            FormBlock_FINISHIINED_FOOTER();
        }

        /// <summary>
        /// Fills the header with the user's name, ICO and signature, and sets each of the first
        /// three logos' delete objects through LogoOBJ: true when the image is loaded, false when
        /// it is null.
        /// </summary>
        private void IdentifyPerson()
        {
            r9XX.SetValue(this, FUzivatel, new string[] { breslo.pole4NAZEV(), breslo.pole4ICO(), breslo.pole4PODPIS() });
            if (FImgUz1 == null) { SetValue(breslo.pole4LOGO1_OBJ(), breslo.LogoOBJ(), false); }
            else { SetValue(breslo.pole4LOGO1_OBJ(), breslo.LogoOBJ(), true); }
            if (FImgUz2 == null) { SetValue(breslo.pole4LOGO2_OBJ(), breslo.LogoOBJ(), false); }
            else { SetValue(breslo.pole4LOGO2_OBJ(), breslo.LogoOBJ(), true); }
            if (FImgUz3 == null) { SetValue(breslo.pole4LOGO3_OBJ(), breslo.LogoOBJ(), false); }
            else { SetValue(breslo.pole4LOGO3_OBJ(), breslo.LogoOBJ(), true); }
        }

        /// <summary>
        /// Writes the reference number (CJ) and issue date, then the place-of-stop choice; with an
        /// empty combo value nothing is written for the place.
        /// </summary>
        private void FormBlock_IDENTIFYOFFENCE_Cetat()
        {
            SetValue(breslo.PocatekCilLogCetnictvi(), breslo.maxHodina(), FKontrola.CJ);

            r9XX.SetValueDateTime(this, FKontrolaRidici, breslo.params_VYSTAVENO());

            if (FKontrolaRidici.Params.GetString(breslo.Pole_ODBRUDY_Combo()) != string.Empty)
            {
                r9XX.SetValue(this, FKontrolaRidici, breslo.Pole_ODBRUDY_Combo());
                // With the position choice, the place field is flagged true, and its text becomes
                // Start only when the position parameter equals the start value. Any other value,
                // empty included, gives End: for example, combo set to position with no position
                // chosen prints End.
                if (FKontrolaRidici.Params.GetString(breslo.Pole_ODBRUDY_Combo()) == breslo.Pole_ODBRUDY_Combo_VALUE_Position())
                {
                    SetValue(breslo.Pole_ODBRUDY_Place(), breslo.maxHodina(), breslo.Pole_ODBRUDY_Place_Position());
                    SetValue(breslo.Pole_ODBRUDY_Place(), breslo.LogoOBJ(), true);

                    if (FKontrolaRidici.Params.GetString(breslo.Pole_ODBRUDY_Combo_Position()) == breslo.Pole_ODBRUDY_Combo_Value_Position_Start())
                    {
                        SetValue(breslo.Pole_ODBRUDY_Place(), breslo.maxHodina(), breslo.Pole_ODBRUDY_Place_Start());
                    }
                    else
                    {
                        SetValue(breslo.Pole_ODBRUDY_Place(), breslo.maxHodina(), breslo.Pole_ODBRUDY_Place_End());
                    }
                }
                else
                {
                    // Any other non-empty combo value prints the garage text and flags the place
                    // field false.
                    SetValue(breslo.Pole_ODBRUDY_Place(), breslo.maxHodina(), breslo.Pole_ODBRUDY_Combo_VALUE_Garage());
                    SetValue(breslo.Pole_ODBRUDY_Place(), breslo.LogoOBJ(), false);
                }
            }
        }

        /// <summary>
        /// Copies the offence detail fields from the record's Params. The model text is written
        /// only when present, and the second date field goes through the date helper.
        /// </summary>
        private void FormBlock_IDENTIFYOFFENCE_Info()
        {
            r9XX.SetValue(this, FKontrolaRidici, new string[] { breslo.PocatekCilKvoz(), breslo.PocatekCilKvozPoznaceni() });
            r9XX.SetValue(this, FKontrolaRidici, new string[] { breslo.Pouceni2Kod(), breslo.Pouceni2_objeveno(), breslo.pouceni2Sledovano(), breslo.pouceni2Rychlost(), breslo.pouceni2Tolerance(), breslo.pouceni2Z(), breslo.pouceni2KmH(), breslo.pouceni2DatumA() });
            if (FKontrolaRidici.Params.GetString(breslo.Pouceni2_Model()) != string.Empty)
            {
                SetValue(breslo.Pouceni2_Model(), breslo.maxHodina(), FKontrolaRidici.Params.GetString(breslo.Pouceni2_Model()));
            }
            r9XX.SetValueDateTime(this, FKontrolaRidici, breslo.pouceni2DatumZ());
            // Any exception from this write, including one raised by a null FRidic, falls to the
            // catch, which deactivates the field instead of failing the whole rebuild.
            try
            {
                r9XX.SetValueTable(this, breslo.pouceni2Sledovano(), FRidic.RODNECISLO);
            }
            catch
            {
                r9XX.SetValueDeActive(this, breslo.pouceni2Sledovano());
            }
        }

        /// <summary>
        /// Fills the offender block straight from the record's columns; the birth date passes
        /// through Fmt.NearStartOfTheDay before it is written.
        /// </summary>
        private void FormBlock_IDENTIFYOFFENCE_Juridical()
        {
            r9XX.SetValueTable(this, breslo.Pole3Jmeno(), FKontrolaRidici.JMENO);
            SetValue(breslo.Pole3Prijmeni(), breslo.maxHodina(), FKontrolaRidici.PRIJMENI);
            r9XX.SetValueTable(this, breslo.Pole3Nar(), Fmt.NearStartOfTheDay(FKontrolaRidici.DATNAROZ));
            r9XX.SetValueTable(this, breslo.Pole3Misto(), new string[] { FKontrolaRidici.ULICE, FKontrolaRidici.MESTO, FKontrolaRidici.PSC });
            r9XX.SetValueTable(this, breslo.Pole3Telefon(), FKontrolaRidici.TELEFON);
            // Given the ID card number first and the passport number second, the helper's name
            // indicates the first non-null one is written.
            r9XX.SetValueTableFirstNotNull(this, breslo.Pole3Doklad1(), new string[] { FKontrolaRidici.CISLO_OP, FKontrolaRidici.CISLOPASU });
            r9XX.SetValueTable(this, breslo.Pole3Doklad2(), FKontrolaRidici.CISLO_RP);
        }

        /// <summary>
        /// With no car held, the plate field is emptied explicitly rather than left with whatever
        /// the template holds.
        /// </summary>
        private void FormBlock_FINISHIINED_Car()
        {
            if (FKVozidlo is not null)
            {
                r9XX.SetValueTable(this, breslo.Pole3SPZ(), new string[] { FKVozidlo.DRUH, FKVozidlo.SPZ });
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { breslo.Pole3SPZ() });
            }
        }

        /// <summary>
        /// Writes the user's IDP text. The fourth logo's image drives the first footer object's
        /// LogoOBJ value, and the params_UHR_IMG image drives the second.
        /// </summary>
        private void FormBlock_FINISHIINED_FOOTER()
        {
            r9XX.SetValue(this, FUzivatel, breslo.pole4IDP());
            if (FImgUz4 == null) { SetValue(breslo.pole5LOGO1_OBJ(), breslo.LogoOBJ(), false); }
            else { SetValue(breslo.pole5LOGO1_OBJ(), breslo.LogoOBJ(), true); }
            if (FImgRodCislo == null) { SetValue(breslo.pole5LOGO2_OBJ(), breslo.LogoOBJ(), false); }
            else { SetValue(breslo.pole5LOGO2_OBJ(), breslo.LogoOBJ(), true); }
        }

        /// <summary>
        /// Serves the five cached images to the renderer by field name; any other name returns
        /// default, which is null for Image.
        /// </summary>
        public override Image GetImage(String name)
        {
            if (name == breslo.pole4LOGO1()) { return FImgUz1; }
            else
                if (name == breslo.pole4LOGO2()) { return FImgUz2; }
            else
                if (name == breslo.pole4LOGO3()) { return FImgUz3; }
            else
                if (name == breslo.pole4LOGO4()) { return FImgUz4; }
            else
                if (name == breslo.params_UHR_IMG()) { return FImgRodCislo; }
            else
            {
                return default;
            }
        }

        /// <summary>
        /// Checks every condition in turn rather than using else-if, then rebuilds the report at
        /// the end. Person fields raise an event and mark the driver for reload, and vehicle and
        /// trailer fields raise their events and set the dirty flags that UpdateReport consumes.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == breslo.Pole3Jmeno() || item.Name == breslo.Pole3Prijmeni() || item.Name == breslo.Pole3Nar() || item.Name == breslo.Pole3Misto() || item.Name == breslo.Pole3Doklad1() || item.Name == breslo.Pole3Doklad2() || item.Name == breslo.pouceni2Sledovano())
            {
                DoReportEvent(breslo.EVNAME_SADTADETAIL(), default);
                FPromptRidic = true;
            }
            if (item.Name == breslo.Pole3Doklad() || item.Name == breslo.Pole3SPZ())
            {
                DoReportEvent(breslo.EVNAME_SADTVKVOZIDLA(), default);
                FCarChanged = true;
            }
            if (item.Name == breslo.Pole3PrivesTyp() || item.Name == breslo.Pole3PrivesSPZ())
            {
                DoReportEvent(breslo.EVNAME_SADTVKVOZIDLA_PRIVES(), default);
                FTrailerChanged = true;
            }
            if (item.Name == breslo.Pole3Adresa())
            {
                DoReportEvent(breslo.EVNAME_EDITADRESA(), default);
            }
            if (item.Name == breslo.Pole_ODBRUDY_Combo())
            {
                // The first combo picks the stop kind; the place item edits a second parameter
                // limited to the start and end values that FormBlock_IDENTIFYOFFENCE_Cetat reads.
                r9XX.XCombo(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.Pole_ODBRUDY_Place())
            {
                rXXX.XCombo(FKontrolaRidici, breslo.Pole_ODBRUDY_Combo_Position(), new List<string>() { breslo.Pole_ODBRUDY_Combo_Value_Position_Start(), breslo.Pole_ODBRUDY_Combo_Value_Position_End() });
            }
            // A click on a logo field opens the file editor, which receives the cached image and
            // both user flags by ref so the new image shows on the next rebuild.
            if (item.Name == breslo.pole4LOGO1())
            {
                r9XX.XFileDB(FInfo, FUzivatel, item.Name, ref FImgUz1, ref FUserChanged, ref FImagesChanged);
            }
            if (item.Name == breslo.pole4LOGO2())
            {
                r9XX.XFileDB(FInfo, FUzivatel, item.Name, ref FImgUz2, ref FUserChanged, ref FImagesChanged);
            }
            if (item.Name == breslo.pole4LOGO3())
            {
                r9XX.XFileDB(FInfo, FUzivatel, item.Name, ref FImgUz3, ref FUserChanged, ref FImagesChanged);
            }
            if (item.Name == breslo.pole4LOGO4())
            {
                r9XX.XFileDB(FInfo, FUzivatel, item.Name, ref FImgUz4, ref FUserChanged, ref FImagesChanged);
            }
            if (item.Name == breslo.params_UHR_IMG())
            {
                r9XX.XFileDB(FInfo, FUzivatel, item.Name, ref FImgRodCislo, ref FUserChanged, ref FImagesChanged);
            }
            // Clicks on the _OBJ items delete the image they stand for. pole5LOGO1_OBJ removes the
            // fourth logo, matching the footer, and params_UHR_IMG_OBJ removes the params_UHR_IMG
            // image.
            if (item.Name == breslo.pole4LOGO1_OBJ())
            {
                r9XX.XFileDel(FInfo, FUzivatel, breslo.pole4LOGO1(), ref FImagesChanged, ref FUserChanged);
            }
            if (item.Name == breslo.pole4LOGO2_OBJ())
            {
                r9XX.XFileDel(FInfo, FUzivatel, breslo.pole4LOGO2(), ref FImagesChanged, ref FUserChanged);
            }
            if (item.Name == breslo.pole4LOGO3_OBJ())
            {
                r9XX.XFileDel(FInfo, FUzivatel, breslo.pole4LOGO3(), ref FImagesChanged, ref FUserChanged);
            }
            if (item.Name == breslo.pole5LOGO1_OBJ())
            {
                r9XX.XFileDel(FInfo, FUzivatel, breslo.pole4LOGO4(), ref FImagesChanged, ref FUserChanged);
            }
            if (item.Name == breslo.params_UHR_IMG_OBJ())
            {
                r9XX.XFileDel(FInfo, FUzivatel, breslo.params_UHR_IMG(), ref FImagesChanged, ref FUserChanged);
            }

            // These four texts are stored on the user record and mark FUserChanged, so
            // UpdateReport saves the user before rebuilding.
            if (item.Name == breslo.pole4NAZEV())
            {
                rXXX.XTextDB(FInfo, FUzivatel, item.Name, ref FUserChanged);
            }
            if (item.Name == breslo.pole4ICO())
            {
                rXXX.XTextDB(FInfo, FUzivatel, item.Name, ref FUserChanged);
            }
            if (item.Name == breslo.pole4PODPIS())
            {
                rXXX.XTextDB(FInfo, FUzivatel, item.Name, ref FUserChanged);
            }
            if (item.Name == breslo.pole4IDP())
            {
                rXXX.XTextDB(FInfo, FUzivatel, item.Name, ref FUserChanged);
            }

            // These fields are stored in the driver record's Params instead: XText edits text and
            // XDate edits dates, and nothing is flagged because the rebuild reads Params directly.
            if (item.Name == breslo.PocatekCilKvoz())
            {
                rXXX.XText(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.PocatekCilKvozPoznaceni())
            {
                rXXX.XText(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.params_VYSTAVENO())
            {
                r9XX.XDate(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.Pouceni2Kod())
            {
                rXXX.XText(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.pouceni2Rychlost())
            {
                rXXX.XText(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.Pouceni2_objeveno())
            {
                rXXX.XText(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.pouceni2DatumA())
            {
                rXXX.XText(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.pouceni2Tolerance())
            {
                rXXX.XText(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.pouceni2Z())
            {
                rXXX.XText(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.pouceni2DatumZ())
            {
                r9XX.XDate(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.pouceni2KmH())
            {
                rXXX.XText(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.Pouceni2_Model())
            {
                rXXX.XText(FKontrolaRidici, item.Name);
            }

            if (item.Name == breslo.y_navaha())
            {
                rXXX.XText(FKontrolaRidici, item.Name);
            }

            if (item.Name == breslo.FormBlock_FINISHIINED_Cpokuta())
            {
                rXXX.XText(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.Pole_ODBRUDY_Value())
            {
                rXXX.XText(FKontrolaRidici, item.Name);
            }

            if (item.Name == breslo.pole3_TYP())
            {
                r9XX.XCombo(FKontrolaRidici, item.Name);
            }
            if (item.Name == breslo.help_uri())
            {
                rXXX.XHelp(breslo.help_uri_projektu(), ref FHelpShown);
            }

            // When help was shown, the rebuild is skipped for this click and the flag is reset, so
            // the next click rebuilds again.
            if (FHelpShown != true)
            {
                UpdateReport();
            }
            else
            {
                FHelpShown = false;
            }

        }

    }
}
