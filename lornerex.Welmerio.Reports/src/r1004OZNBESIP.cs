/*
 * Builds an interactive Czech-language report form for one driver check. MakeReport takes the
 * check, the driver-check record and the app info from the parameters, and loads the user
 * settings, driver, car and trailer through one database commander. It runs a one-time
 * initialisation keyed by ReportID, caches five images, reloads the template and calls
 * UpdateReport. UpdateReport first applies pending work signalled by flag fields, then clears the
 * pages and refills every block and value. ActiveItemClicked maps a clicked item's name to a
 * report event or an edit helper, sets those flags, and then redraws. The fields are the state
 * carried from a click to the redraw that follows it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SC = System.ComponentModel;
using System.Windows.Forms;

using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

using lornerex.Libs.Report;

namespace lornerex.Welmerio.Reports
{
    public partial class r1004OZNBESIP : milaBexReport
    {
        /// <summary>
        /// Application info from the report parameters. Its Database creates the commanders used in
        /// MakeReport and UpdateReport, and it is handed to the helpers that write changes back.
        /// </summary>
        bbDBAppInfo info;
        bbKONTROLA kontrola;
        /// <summary>
        /// Driver-check record. Its Params bag holds most form values by key, and ID_RIDICI,
        /// ID_KVOZIDLO and ID_KPRIVES link it to the driver, car and trailer.
        /// </summary>
        bbKONTROLARIDICI kontrolaRidici;
        bbRIDIC ridic;
        /// <summary>
        /// Set to true by ActiveItemClicked when a driver item is clicked, and not cleared in this
        /// class. From then on, every UpdateReport reloads the driver by ID.
        /// </summary>
        bool ridicLoad = false;


        /// <summary>
        /// Car and trailer of the check. When one is null, UpdateReport empties its plate and make
        /// fields instead of filling them.
        /// </summary>
        bbKONTROLAVOZIDLA car;
        bbKONTROLAVOZIDLA trailer;
        /// <summary>
        /// Per-user settings record that holds the image blobs, stored texts and the t9 setting. It
        /// is written back through r9XX.UpdateUser whenever updateFlags is true.
        /// </summary>
        bbKONTROLAUZIVATEL ouser;

        /// <summary>
        /// Five cached images, filled from ouser by GetImageBlob and served by GetImage. Whether
        /// each is null decides the state of its disable or delete checkbox.
        /// </summary>
        Image _pecRazitko;
        Image _podpis;
        Image _rozkazKetnictvi;
        Image _rozkazJineKontrolni;
        Image _podpisRidice;

        /// <summary>
        /// Passed by ref to the image helpers. When it is true at the start of UpdateReport, all
        /// five images are read again from ouser.
        /// </summary>
        bool imagerefresh = false;

        /// <summary>
        /// Only set through rXXX.XHelp. When it is true, ActiveItemClicked skips one redraw and
        /// resets it.
        /// </summary>
        bool updatereport = false;

        /// <summary>
        /// Raised by the helpers that change ouser. UpdateReport then calls r9XX.UpdateUser, which
        /// receives the flag by ref.
        /// </summary>
        bool updateFlags = false;

        /// <summary>
        /// Set when a car or trailer item is clicked; the trailer flag can also be set by XComboDB.
        /// While true and the vehicle is not null, UpdateReport calls UpdateCar or UpdateTrailer.
        /// </summary>
        bool carAdded = false;
        bool trailerAdded = false;

        /// <summary>
        /// Ids of the car and trailer now held, filled by LoadCar and LoadTrailer by ref. They are
        /// compared with ID_KVOZIDLO and ID_KPRIVES to notice that the record points to a different
        /// vehicle.
        /// </summary>
        long carid = 0;
        long trailerid = 0;

        /// <summary>
        /// Does not load the template. MakeReport loads it before its first UpdateReport.
        /// </summary>
        public r1004OZNBESIP()
        {
        }
        /// <summary>
        /// Loads the template at construction time.
        /// </summary>
        public r1004OZNBESIP(lornerex.App.bbLng lng)
        {
            LoadContent();
        }

        /// <summary>
        /// Loads the embedded template resource and localizes it against this report type.
        /// MakeReport calls it again, so each MakeReport starts from a freshly loaded template.
        /// </summary>
        void LoadContent()
        {
            Template = bbReportItemDocument.LoadFromResource(_1004OZNBESIP.Properties.Resources._1004OZNBESIP);
            Template.Localize(this.GetType());
        }

        #region Common Report Definitions


        /// <summary>
        /// Also used as the prefix of the one-time init key in MakeReport. Changing it would make
        /// checks that are already stored run FirstInit again.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return REPLNG.strESIPID;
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
                return REPLNG.strESIPDescription;
            }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                // Returns a new grpExpired instance on every read.
                return new grpExpired();
            }
        }
        public override string[] WorkGroups
        {
            get
            {
                return new string[] { REPLNG.strESIP };
            }
        }
        public override Image ReportIcon
        {
            get
            {
                return _1004OZNBESIP.Properties.Resources.ESIP;
            }
        }
        /// <summary>
        /// Only the exact string "cs-CZ" enables the report. Any other culture name returns false,
        /// including "cs" or "cs-cz".
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return (language == "cs-CZ");
        }
        /// <summary>
        /// These are exactly the three inputs MakeReport reads: Info, Kontrola and KontrolaRidici.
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

        #endregion

        /// <summary>
        /// The order of steps matters. Data is loaded first, then the one-time init may raise
        /// updateFlags and imagerefresh, then images are read and the template is reloaded.
        /// UpdateReport runs last and acts on those flags.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            kontrola = reportparams.Kontrola;
            info = reportparams.Info;
            kontrolaRidici = reportparams.KontrolaRidici;  // KontrolaRidici

            // A single commander serves the user, driver, car and trailer loads, and the using
            // block disposes it before anything else runs.
            using (bbDBCommander c = info.Database.CreateCommander())
            {



                //Individuální nastavení jednotlivých uživatelů nachází se zde
                ouser = r9XX.LoadUser(c, kontrola);

                // The driver is loaded here for the driver check given. Later reloads happen in
                // UpdateReport once ridicLoad is set.
                ridic = bbRIDIC.LoadByID(c, kontrolaRidici.ID_RIDICI);
                //Jestli nemá auto zadané informace o stating values (0) tak je tam nalouduje z kontroly řidiče.
                car = r9XX.LoadCar(c, kontrolaRidici, ref carid);
                //Jestli nemá trailer zadané informace o stating values (0) tak je tam nalouduje z kontroly řidiče.
                trailer = r9XX.LoadTrailer(c, kontrolaRidici, ref trailerid);
            }

            // An empty value under the key ReportID plus isreportinit means this record was never
            // initialised for this report. Because strOne is written there afterwards, the block
            // runs once per driver-check record.
            if (kontrolaRidici.Params.GetString(ReportID + REPLNG.isreportinit) == string.Empty)
            {
                #region "1XXX"
                // FirstInit receives two lists of four keys each, and updateFlags and imagerefresh
                // by ref. Whatever it raises is handled by the UpdateReport call at the end of
                // this method.
                r9XX.FirstInit(info, kontrola, ouser, new string[]{
                    REPLNG.str101ImageBlobPecRazitko,
                    REPLNG.str101ImageBlobPodpisPolicisty,
                    REPLNG.str101ImageBlobRozkazKetnictvi,
                    REPLNG.str101ImageBlobRozkazJineKontrolni
                    }, new string[]{
                    REPLNG.strPecRazitko,
                    REPLNG.strPodpis,
                    REPLNG.strRozkazKetnictvi,
                    REPLNG.strRozkazJineKontrolni
                    }, ref updateFlags, ref imagerefresh);
                #endregion
                kontrolaRidici.Params.SetString(ReportID + REPLNG.isreportinit, REPLNG.strOne);

                //Nacte časovou hodnotu pokud není zadaná
                if (kontrolaRidici.Params.GetDateTime(REPLNG.casKontrolysRodnymJazykem) == DateTime.MinValue)
                {
                    kontrolaRidici.Params.SetDateTime(REPLNG.casKontrolysRodnymJazykem, kontrola.CAS.ToLocalTime());
                }
            }

            // Read after FirstInit, so the images reflect ouser as it stands after initialisation.
            // UpdateReport rereads the same five keys when imagerefresh is set.
            _pecRazitko = r9XX.GetImageBlob(ouser, REPLNG.strPecRazitko, ref imagerefresh);
            _podpis = r9XX.GetImageBlob(ouser, REPLNG.strPodpis, ref imagerefresh);
            _rozkazKetnictvi = r9XX.GetImageBlob(ouser, REPLNG.strRozkazKetnictvi, ref imagerefresh);
            _rozkazJineKontrolni = r9XX.GetImageBlob(ouser, REPLNG.strRozkazJineKontrolni, ref imagerefresh);
            _podpisRidice = r9XX.GetImageBlob(ouser, REPLNG.str101ImageBlobPodpisRidice, ref imagerefresh);


            // The template is reloaded just before UpdateReport clears the pages and fills them.
            LoadContent();
            UpdateReport();
        }

        /// <summary>
        /// Called at the end of MakeReport and after each click unless updatereport is set. It
        /// first runs pending reloads and saves, then rebuilds the whole document from the current
        /// fields.
        /// </summary>
        public void UpdateReport()
        {
            if (ridicLoad == true)
            {
                //načítání řidiče pro případnou změnu mohu upravovat řidiče.
                using (bbDBCommander c = info.Database.CreateCommander())
                {
                    // Reloading lets edits made through the driver event show on the form.
                    ridic = bbRIDIC.LoadByID(c, kontrolaRidici.ID_RIDICI);
                }
            }

            /// Update flags

            //Update Labels
            if (updateFlags)
            {
                // Saves the changed user settings; the helper receives updateFlags by ref.
                r9XX.UpdateUser(info, ref ouser, ref updateFlags);
            }
            if (imagerefresh == true)
            {

                // The same five keys as in MakeReport, so GetImage returns the current blobs after
                // an image is added or deleted.
                _pecRazitko = r9XX.GetImageBlob(ouser, REPLNG.strPecRazitko, ref imagerefresh);
                _podpis = r9XX.GetImageBlob(ouser, REPLNG.strPodpis, ref imagerefresh);
                _rozkazKetnictvi = r9XX.GetImageBlob(ouser, REPLNG.strRozkazKetnictvi, ref imagerefresh);
                _rozkazJineKontrolni = r9XX.GetImageBlob(ouser, REPLNG.strRozkazJineKontrolni, ref imagerefresh);
                _podpisRidice = r9XX.GetImageBlob(ouser, REPLNG.str101ImageBlobPodpisRidice, ref imagerefresh);
            }

            // A mismatch means the record now names another vehicle. For example, carid 0 from the
            // initial load and ID_KVOZIDLO 15 on the record make UpdateCar run.
            if (carid != kontrolaRidici.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(info, kontrolaRidici, ref car, ref carid, ref carAdded);
            }

            //add car to database and set default
            if (carAdded == true && car != null)
            {
                // After a car item click, carAdded is true and UpdateCar runs again with the flag
                // by ref. It is skipped while car is null.
                r9XX.UpdateCar(info, kontrolaRidici, ref car, ref carid, ref carAdded);
            }

            if (trailerid != kontrolaRidici.ID_KPRIVES)
            {
                // Same id comparison as for the car, using ID_KPRIVES and trailerid.
                r9XX.UpdateTrailer(info, kontrolaRidici, ref trailer, ref trailerid, ref trailerAdded);
            }

            //add trailer to database and set default
            if (trailerAdded == true && trailer != null)
            {
                // Runs after a trailer item click or a XComboDB change that set trailerAdded,
                // provided a trailer is loaded.
                r9XX.UpdateTrailer(info, kontrolaRidici, ref trailer, ref trailerid, ref trailerAdded);
            }

            // Pages are cleared before the blocks are added again, so each call builds the
            // document from the current state.
            Pages.ClearDocument();

            #region Section Policie


            // Blocks are added in this order: Policie, Urad, then Policisty only when t9 is on,
            // then Jizdni and Podpis.
            AddBlock(REPLNG.str101Policie);

            #region 1XXX

            // Fills the stamp, police signature and order texts together with their checkboxes.
            LoadUpdatedDateForPolicie();

            #endregion
            #region 5XXX
            AddBlock(REPLNG.str101Urad);
            #endregion

            #region 602XXX
            SetValue(REPLNG.strKontrolaCJ, __.TEXT, kontrola.CJ);
            r9XX.SetValueDateTime(this, kontrolaRidici, REPLNG.casKontrolysRodnymJazykem);

            // Runs only when a control type is stored. The selected value checks the 501 item and
            // picks the departure text when the 501 English key holds the travel value, and the
            // other text otherwise. Any other stored value unchecks the item and shows the none
            // text.
            if (kontrolaRidici.Params.GetString(REPLNG.str101TypKontroly) != string.Empty)
            {
                r9XX.SetValue(this, kontrolaRidici, REPLNG.str101TypKontroly);
                if (kontrolaRidici.Params.GetString(REPLNG.str101TypKontroly) == REPLNG.str101TypKontrolyVybrano)
                {
                    SetValue(REPLNG.str501TypKontroly, __.TEXT, REPLNG.str501TypKontrolyText);
                    SetValue(REPLNG.str501TypKontroly, __.CHECK, true);
                    if (kontrolaRidici.Params.GetString(REPLNG.str501TypKontrolyEnglish) == REPLNG.str501TravelOdjizd)
                    {
                        SetValue(REPLNG.str501TypKontroly, __.TEXT, REPLNG.str501TextOdjizd);
                    }
                    else
                    {
                        SetValue(REPLNG.str501TypKontroly, __.TEXT, REPLNG.str501TextOstatni);
                    }
                }
                else
                {
                    SetValue(REPLNG.str501TypKontroly, __.TEXT, REPLNG.str501TextZadna);
                    SetValue(REPLNG.str501TypKontroly, __.CHECK, false);
                }
            }

            // When a location code is stored, the background is made transparent and the code is
            // appended to the item's current text. For example, text "A" and code "12" give "A" +
            // strKodZacatek + "12" + strKodKonec.
            if (kontrolaRidici.Params.GetString(REPLNG.strMistoKontrolyKod) != string.Empty)
            {
                SetValue(REPLNG.strMistoKontrolyPozadi, __.BACKCOLOR, Color.Transparent);
                SetValue(REPLNG.strMistoKontroly, __.TEXT, GetValue(REPLNG.strMistoKontroly, __.TEXT) + REPLNG.strKodZacatek + kontrolaRidici.Params.GetString(REPLNG.strMistoKontrolyKod) + REPLNG.strKodKonec);
            }

            // Copies the document-related values from the record's Params by key.
            r9XX.SetValue(this, kontrolaRidici, new string[] {
        REPLNG.str401KontrolaDoklad,  
        REPLNG.strCisloDokladu
        });

            r9XX.SetValue(this, kontrolaRidici, new string[] {
        REPLNG.strKontrolaPrestupek,
        REPLNG.strPrestupek,
        REPLNG.str602prestupek,
        REPLNG.strKontrolaVydajeDoklad,
        REPLNG.strKontrolaRidiceOdjizd,
        REPLNG.strOdjezd,
        REPLNG.strKontrolaRidiceVozidlo,
        REPLNG.strPrijezd,
        REPLNG.strDo,
        REPLNG.strKontrolaOstatni
    });

            // The registration number is written only when it is stored; otherwise the template's
            // text stays.
            if (kontrolaRidici.Params.GetString(REPLNG.strEvidencniCislo) != string.Empty)
            {
                SetValue(REPLNG.strEvidencniCislo, __.TEXT, kontrolaRidici.Params.GetString(REPLNG.strEvidencniCislo));
            }

            r9XX.SetValueDateTime(this, kontrolaRidici, REPLNG.str602DatumPrestupku);
            // Fills the offence table with the driver's birth number. If ridic is null, or any
            // exception is thrown, the item is deactivated instead.
            try
            {
                r9XX.SetValueTable(this, REPLNG.str602prestupek, ridic.RODNECISLO);
            }
            catch
            {
                r9XX.SetValueDeActive(this, REPLNG.str602prestupek);
            }

            #endregion
            #region 101XXX

            // Personal data comes from the check record itself, not from the loaded ridic.
            r9XX.SetValueTable(this, REPLNG.str101KontrolaRdice, kontrolaRidici.JMENO);
            SetValue(REPLNG.str101Prijmeni, __.TEXT, kontrolaRidici.PRIJMENI);
            r9XX.SetValueTable(this, REPLNG.str101DatumNarozeni, Fmt.NearStartOfTheDay(kontrolaRidici.DATNAROZ));
            // The address is passed as three parts in this order: street, city, postcode.
            r9XX.SetValueTable(this, REPLNG.str101Bydliste, new string[] { kontrolaRidici.ULICE, kontrolaRidici.MESTO, kontrolaRidici.PSC });
            r9XX.SetValueTable(this, REPLNG.str101OP, kontrolaRidici.CISLO_OP);
            r9XX.SetValueTable(this, REPLNG.str101RP, kontrolaRidici.CISLO_RP);

            SetValue(REPLNG.str101DopravniProstredek, __.TEXT, kontrolaRidici.STR_RIDIC);
            #endregion
            #region 104XXX
            // Plate plus make and type when a car is loaded; otherwise both fields are emptied.
            if (car != null)
            {

                SetValue(REPLNG.str104SPZ, __.TEXT, car.SPZ);


                r9XX.SetValueTable(this, REPLNG.str104Znacka, new string[] {
            car.ZNACKA,  car.TYP});

            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] {
            REPLNG.str104SPZ,
            REPLNG.str104Znacka
        });
            }
            #endregion

            #region 104XXX
            // Same as the car, and a loaded trailer also activates the trailer check item; without
            // one, that item is deactivated.
            if (trailer != null)
            {
                SetValue(REPLNG.str104KvSPZ, __.TEXT, trailer.SPZ);

                r9XX.SetValueTable(this, REPLNG.str104KvZnacka, new string[] {
            trailer.ZNACKA,  trailer.TYP});

                r9XX.SetValueActive(this, trailer, REPLNG.strKontrolaKvCheck);

            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] {
            REPLNG.str104KvSPZ,
            REPLNG.str104KvZnacka
        });
                r9XX.SetValueDeActive(this, REPLNG.strKontrolaKvCheck);


            }
            #endregion

            // A t9 value equal to strOne selects the police wording and adds the Policisty block
            // with its fields. Any other value, including empty, selects the st321Hzs text.
            // ActiveItemClicked toggles t9 through XCheckDB.
            if (ouser.Params.GetString(REPLNG.t9) == REPLNG.strOne)
            {
                SetValue(REPLNG.t9, __.TEXT, REPLNG.str318Policie);
                AddBlock(REPLNG.str318Policisty);

                if (kontrolaRidici.Params.GetString(REPLNG.str101NulovaKontrola) != string.Empty)
                {
                    SetValue(REPLNG.str101NulovaKontrola, __.TEXT, kontrolaRidici.Params.GetString(REPLNG.str101NulovaKontrola));
                }

                if (kontrolaRidici != null)
                {
                    SetValue(REPLNG.str101TextKontrolaProvedna, __.TEXT, kontrolaRidici.STR_RIDIC);
                }
                else
                {
                    r9XX.SetValueEmpty(this, REPLNG.str101TextKontrolaProvedna);
                }
            }
            else
            {
                SetValue(REPLNG.t9, __.TEXT, REPLNG.st321Hzs);
            }

            #region 602XXX
            // The Jizdni block is added on every redraw, whatever t9 holds.
            AddBlock(REPLNG.str602Jizdni);

            r9XX.SetValue(this, kontrolaRidici, new string[] {
        REPLNG.strJineSankce
        });

            r9XX.SetValue(this, kontrolaRidici, new string[] {
        REPLNG.strKodTaxatoru,
        REPLNG.strNulovaKontrolaDuvod
        });

            // Applies the user's settings before the user's name and identification number are
            // written.
            r9XX.UserSet(this, ouser);

            r9XX.SetValue(this, ouser, new string[] {
            REPLNG.str101Jmeno,
            REPLNG.str101OznacovaciCislo
        });
            #endregion

            #endregion

            #region Section Podpis

            // Signature section: the order text and the driver's signature with their checkboxes.
            AddBlock(REPLNG.str101Podpis);

            #region 1XXX

            r9XX.SetValue(this, ouser, REPLNG.str101ImageBlobRozkazJineKontrolni);

            // Each checkbox is checked exactly when its image is present, and clicking it routes
            // to XFileDel in ActiveItemClicked.
            if (_rozkazJineKontrolni == null)
            {
                SetValue(REPLNG.str101DisableImageBlobRozkazJineKontrolni, __.CHECK, false);
            }
            else
            {
                SetValue(REPLNG.str101DisableImageBlobRozkazJineKontrolni, __.CHECK, true);
            }

            if (_podpisRidice == null)
            {
                SetValue(REPLNG.str101DelImageBlobPodpisRidice, __.CHECK, false);
            }
            else
            {
                SetValue(REPLNG.str101DelImageBlobPodpisRidice, __.CHECK, true);
            }

            #endregion

            #endregion

        }
        /// <summary>
        /// Called only from UpdateReport, right after the Policie block is added. It writes three
        /// texts from ouser and checks each of their checkboxes when the matching cached image is
        /// not null.
        /// </summary>
        private void LoadUpdatedDateForPolicie()
        {
            r9XX.SetValue(this, ouser, new string[] {
        REPLNG.str101ImageBlobPecRazitko, 
        REPLNG.str101ImageBlobPodpisPolicisty, 
        REPLNG.str101ImageBlobRozkazKetnictvi
           });
            if (_pecRazitko == null)
            {
                SetValue(REPLNG.str101DisableImageBlobPecRazitko, __.CHECK, false);
            }
            else
            {
                SetValue(REPLNG.str101DisableImageBlobPecRazitko, __.CHECK, true);
            }

            if (_podpis == null)
            {
                SetValue(REPLNG.str101DisableImageBlobPodpisPolicisty, __.CHECK, false);
            }
            else
            {
                SetValue(REPLNG.str101DisableImageBlobPodpisPolicisty, __.CHECK, true);
            }

            if (_rozkazKetnictvi == null)
            {
                SetValue(REPLNG.str101DisableImageBlobRozkazKetnictvi, __.CHECK, false);
            }
            else
            {
                SetValue(REPLNG.str101DisableImageBlobRozkazKetnictvi, __.CHECK, true);
            }
        }

        #region Images


        /// <summary>
        /// Matches the name against the five image keys and returns null for any other name. The
        /// driver signature uses the str101ImageBlobPodpisRidice key, while the other four use the
        /// short keys.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == REPLNG.strPecRazitko) return _pecRazitko;
            if (name == REPLNG.strPodpis) return _podpis;
            if (name == REPLNG.strRozkazKetnictvi) return _rozkazKetnictvi;
            if (name == REPLNG.strRozkazJineKontrolni) return _rozkazJineKontrolni;
            if (name == REPLNG.str101ImageBlobPodpisRidice) return _podpisRidice;
            return null;
        }
        #endregion

        #region Single items events

        /// <summary>
        /// Independent if statements rather than else-if, so a name equal to several constants runs
        /// each matching branch. The redraw decision comes last.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {

            #region Actions requested from user


            // Any driver item raises the driver event and sets ridicLoad, so the following redraw
            // reloads the driver.
            if (item.Name == REPLNG.str101KontrolaRdice ||
                item.Name == REPLNG.str101Prijmeni ||
                item.Name == REPLNG.str101DatumNarozeni ||
                item.Name == REPLNG.str101Bydliste ||
                item.Name == REPLNG.str101OP ||
                item.Name == REPLNG.str101RP ||
                item.Name == REPLNG.str602prestupek
                )
            {
                DoReportEvent(REPLNG.strRidicKontrola); //many
                ridicLoad = true;
            }
            // Raises the car event and sets carAdded, so UpdateReport calls UpdateCar.
            if (
                item.Name == REPLNG.str104Znacka ||
                item.Name == REPLNG.str104SPZ)
            {
                DoReportEvent(REPLNG.strKontrolaVozidlo); //104Single car
                carAdded = true;
            }
            if (
           item.Name == REPLNG.str104KvZnacka ||
           item.Name == REPLNG.str104KvSPZ)
            {
                // Raises the attached-vehicle event and sets trailerAdded, so UpdateReport calls
                // UpdateTrailer.
                DoReportEvent(REPLNG.strKontrolaPripojeneVozidlo);
                trailerAdded = true;
            }
            if (
           item.Name == REPLNG.str801KontrolaKv)
            {
                DoReportEvent(REPLNG.strVozidloPripojeneKontrola);//801Single
            }

            if (item.Name == REPLNG.str101TypKontroly)
            {
                r9XX.XCombo(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.str501TypKontroly)
            {
                // Offers exactly two choices, stored under the 501 English key that UpdateReport
                // compares with str501TravelOdjizd.
                rXXX.XCombo(kontrolaRidici, REPLNG.str501TypKontrolyEnglish, new List<string>() { REPLNG.str501TravelOdjizd, REPLNG.str101TypKontrolyOstatni });
            }
            if (item.Name == REPLNG.strPecRazitko)
            {
                // XFileDB gets the cached field by ref along with both flags. The next
                // UpdateReport then saves the user and rereads the images as the flags say.
                r9XX.XFileDB(info, ouser, item.Name, ref _pecRazitko, ref updateFlags, ref imagerefresh);
            }
            if (item.Name == REPLNG.strPodpis)
            {
                r9XX.XFileDB(info, ouser, item.Name, ref _podpis, ref updateFlags, ref imagerefresh);
            }
            if (item.Name == REPLNG.strRozkazKetnictvi)
            {
                r9XX.XFileDB(info, ouser, item.Name, ref _rozkazKetnictvi, ref updateFlags, ref imagerefresh);
            }
            if (item.Name == REPLNG.strRozkazJineKontrolni)
            {
                r9XX.XFileDB(info, ouser, item.Name, ref _rozkazJineKontrolni, ref updateFlags, ref imagerefresh);
            }
            if (item.Name == REPLNG.str101ImageBlobPodpisRidice)
            {
                r9XX.XFileDB(info, ouser, item.Name, ref _podpisRidice, ref updateFlags, ref imagerefresh);
            }

            if (item.Name == REPLNG.str101DisableImageBlobPecRazitko)
            {
                // Each disable or delete checkbox maps to its image key. XFileDel takes
                // imagerefresh before updateFlags, the reverse of XFileDB.
                r9XX.XFileDel(info, ouser, REPLNG.strPecRazitko, ref imagerefresh, ref updateFlags);
            }
            if (item.Name == REPLNG.str101DisableImageBlobPodpisPolicisty)
            {
                r9XX.XFileDel(info, ouser, REPLNG.strPodpis, ref imagerefresh, ref updateFlags);
            }
            if (item.Name == REPLNG.str101DisableImageBlobRozkazKetnictvi)
            {
                r9XX.XFileDel(info, ouser, REPLNG.strRozkazKetnictvi, ref imagerefresh, ref updateFlags);
            }
            if (item.Name == REPLNG.str101DisableImageBlobRozkazJineKontrolni)
            {
                r9XX.XFileDel(info, ouser, REPLNG.strRozkazJineKontrolni, ref imagerefresh, ref updateFlags);
            }
            if (item.Name == REPLNG.str101DelImageBlobPodpisRidice)
            {
                r9XX.XFileDel(info, ouser, REPLNG.str101ImageBlobPodpisRidice, ref imagerefresh, ref updateFlags);
            }

            //Text500
            if (item.Name == REPLNG.str101ImageBlobPecRazitko)
            {
                // The text next to each image is stored on ouser under the item's own name.
                rXXX.XTextDB(info, ouser, item.Name, ref updateFlags);
            }
            if (item.Name == REPLNG.str101ImageBlobPodpisPolicisty)
            {
                rXXX.XTextDB(info, ouser, item.Name, ref updateFlags);
            }
            if (item.Name == REPLNG.str101ImageBlobRozkazKetnictvi)
            {
                rXXX.XTextDB(info, ouser, item.Name, ref updateFlags);
            }
            if (item.Name == REPLNG.str101ImageBlobRozkazJineKontrolni)
            {
                rXXX.XTextDB(info, ouser, item.Name, ref updateFlags);
            }


            if (item.Name == REPLNG.str401KontrolaDoklad)
            {
                // Record-level text edits go to kontrolaRidici Params under the item name, which
                // is where UpdateReport reads them.
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strCisloDokladu)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == REPLNG.casKontrolysRodnymJazykem)
            {
                // Dates are edited through XDate and shown by SetValueDateTime under the same key.
                r9XX.XDate(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strKontrolaPrestupek)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strOdjezd)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strPrestupek)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strKontrolaVydajeDoklad)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.str602DatumPrestupku)
            {
                r9XX.XDate(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strKontrolaRidiceOdjizd)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == REPLNG.strKontrolaKvCheck)
            {
                // Edits the trailer check on the trailer record and may set trailerAdded for the
                // next redraw.
                r9XX.XComboDB(info, trailer, item.Name, ref trailerAdded);
            }
            if (item.Name == REPLNG.strEvidencniCislo)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strKontrolaRidiceVozidlo)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strPrijezd)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strDo)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strKontrolaOstatni)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strMistoKontrolyKod)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == REPLNG.t9)
            {
                // Toggles the t9 setting on ouser that chooses the police or st321Hzs wording.
                r9XX.XCheckDB(info, ouser, item.Name, ref updateFlags);
            }
            
            if (item.Name == REPLNG.str101NulovaKontrola)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strJineSankce)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strKodTaxatoru)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == REPLNG.strNulovaKontrolaDuvod)
            {
                r9XX.XCombo(kontrolaRidici, item.Name);
            }

            //Text500
            if (item.Name == REPLNG.str101CJ)
            {
                // The CJ item edits the strCJ key on ouser instead of its own name, and t2042
                // removes that same key.
                rXXX.XTextDB(info, ouser, REPLNG.strCJ, ref updateFlags);
            }

            if (item.Name == REPLNG.t2042)
            {
                r9XX.ItemDeleteDB(info, ouser, REPLNG.strCJ, ref updateFlags);//remove
            }
            if (item.Name == REPLNG.str101Jmeno)
            {
                rXXX.XTextDB(info, ouser, item.Name, ref updateFlags);
            }
            if (item.Name == REPLNG.str101OznacovaciCislo)
            {
                rXXX.XTextDB(info, ouser, item.Name, ref updateFlags);
            }

            if (item.Name == REPLNG.t401)
            {
                // The help helper receives updatereport by ref, which can suppress the redraw
                // below.
                rXXX.XHelp("1004OZNBESIP Help Link", ref updatereport);
            }
            #endregion
            // Redraws unless updatereport was raised. In that case the flag is reset, so one
            // skipped redraw is followed by normal redraws on later clicks.
            if (updatereport == false )
            {
                UpdateReport(); //Hlidac jestli nastal nejaky update ktery vyzaduje updatu reportu
            }
            else
            {
                updatereport = false; //Resetovac updatu
            }
        }
        #endregion
    }
}
