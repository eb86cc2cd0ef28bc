/*
 * Builds an interactive report. MakeReport loads the user, driver, trailer record, vehicle and
 * firm, seeds the first-run parameters, caches five images, loads the template and renders.
 * UpdateReport is the only renderer. It refreshes records flagged for reload, clears the document
 * and appends blocks in a fixed order, taking each block and value from the Params of the two
 * inspection records. ActiveItemClicked turns a clicked item name into a parameter edit, a
 * database edit or a report event, sets the matching reload flag and renders again unless a help
 * call just ran. GetImage serves the cached images by item name. MakeReport must run first.
 */
using System;
using lornerex.Welmerio.Objects;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using System.Drawing;
using System.Text;

namespace lornerex.Welmerio.Reports
{

    /// <summary>
    /// Every loaded record, image and flag lives in the fields below, which MakeReport,
    /// UpdateReport and ActiveItemClicked share. A click changes these fields or the stored
    /// parameters, and the next UpdateReport reads them back, so no value passes between the three
    /// methods as an argument.
    /// </summary>
    public class r968OZNTSK : milaBexReport
    {

        #region " Objects "

        /// <summary>
        /// Its Database creates the commander used in MakeReport; the refresh and edit helpers
        /// receive this object after that commander is disposed.
        /// </summary>
        bbDBAppInfo info;
        /// <summary>
        /// The inspection record: its CAS time, CJ, ID_FIRMY, FRM_ fields and the INPUT_DATE
        /// parameter all feed the form.
        /// </summary>
        bbKONTROLA kontrola;

		/// <summary>
		/// Starts as an empty object and is replaced in MakeReport by the record at
		/// kontrola_vozidla.ID_VOZIDLA; its ID_FIRMY decides which firm the form shows and its
		/// VYRCISVIN fills the VIN item.
		/// </summary>
		private bbVOZIDLO vehicle = new bbVOZIDLO();
		/// <summary>
		/// Keeps this empty object when there is no trailer record; its VYRCISVIN is printed only
		/// while kontrola_privesu is non-null.
		/// </summary>
		private bbVOZIDLO trailer = new bbVOZIDLO();
		/// <summary>
		/// Loaded in MakeReport only for a nonzero vehicle ID_FIRMY; its fields are printed only
		/// while firm_reload is true, which also requires a nonzero ID_FIRMY.
		/// </summary>
		private bbFIRMA firm = new bbFIRMA();
		/// <summary>
		/// Null when no driver record exists; UpdateReport tests for null before reading it and
		/// otherwise empties the driver items and sets their BOOL flags to false.
		/// </summary>
		private bbKONTROLARIDICI driver;
        /// <summary>
        /// The vehicle-inspection record; its Params hold most of the form state (check strings,
        /// dates, combo choices), written by the click handlers and read again on every render.
        /// </summary>
        private bbKONTROLAVOZIDLA kontrola_vozidla;
        /// <summary>
        /// Null when the vehicle inspection has no trailer record; many render branches choose
        /// between trailer and no-trailer text on this null test alone.
        /// </summary>
        private bbKONTROLAVOZIDLA kontrola_privesu;
        /// <summary>
        /// Loaded from the inspection; supplies header and signature values and the five image
        /// blobs, and is the target of the user text and image edits.
        /// </summary>
        private bbKONTROLAUZIVATEL user;


        /// <summary>
        /// Cached images read from the user record by key; UpdateReport reloads all five when
        /// usersfirm_reload is set, and GetImage returns each for the item of the same key.
        /// </summary>
        private Image image_ico;
        private Image image_ico_firm_active;
        private Image image_ico_firm_no_guid;
        /// <summary>
        /// When this image or the next one is null, UpdateReport sets the BOOL of a signature item
        /// to false; a click on that item deletes the image.
        /// </summary>
        private Image image_ico_firm_strucn;
        private Image image_ico_firm_trideny;

        /// <summary>
        /// Passed by ref to the user text, image and delete helpers; when set, UpdateReport passes
        /// it to UpdateUser before rendering.
        /// </summary>
        private bool users_reload = false;
        /// <summary>
        /// Set only through the ref argument of XHelp; when true, ActiveItemClicked skips its final
        /// render and resets it to false so the next click renders again.
        /// </summary>
        private bool help_return = false;
        /// <summary>
        /// Passed by ref to every GetImageBlob, XFileDB and XFileDel call; when set, UpdateReport
        /// reloads all five images before rendering.
        /// </summary>
        private bool usersfirm_reload = false;
        /// <summary>
        /// Set to true by a click on a driver item or passed by ref to XTextDB for the driver's
        /// fields; UpdateReport then calls UpdateDriver, but only while driver is non-null.
        /// </summary>
        private bool driver_reload = false;
        /// <summary>
        /// Set by a click on the vehicle plate or make item; UpdateReport then refreshes the
        /// vehicle and after it the firm.
        /// </summary>
        private bool vehicle_reload = false;
        /// <summary>
        /// Set by a click on a trailer item or passed by ref to XComboDB; UpdateReport then calls
        /// UpdateTrailer while kontrola_privesu is non-null.
        /// </summary>
        private bool trailer_reload = false;
		/// <summary>
		/// Unlike the other flags, recomputed on every render from the vehicle and inspection firm
		/// ids rather than set by a click.
		/// </summary>
		private bool firm_reload = false;

		/// <summary>
		/// Last driver and trailer ids seen; seeded by ref in MakeReport and compared with
		/// ID_KRIDIC and ID_KPRIVES on each render to detect a change.
		/// </summary>
		private long id_driver_old;
		private long id_trailer_old;

        /// <summary>
        /// True when the stav parameter was non-empty at the last render. ActiveItemClicked tests
        /// this field, not the parameter, so a click on the BLOB item is handled by the state the
        /// form last showed.
        /// </summary>
        private bool boolCheck = false;

        #endregion  /* Objects */

        #region " Customizable code "

        /// <summary>
        /// Leaves Template unset; MakeReport calls InitializeComponent itself, so a report built
        /// this way still has a template before it renders.
        /// </summary>
        public r968OZNTSK() 
		{
		}

		public r968OZNTSK(bbLng lng)
		{
			// Loads the template now; MakeReport loads and localizes it again before rendering.
			this.InitializeComponent();
		}

		/// <summary>
		/// Loads the template from the embedded resource, then localizes it against the runtime
		/// type of this report; UpdateReport adds its blocks from this template, so this must run
		/// before any render.
		/// </summary>
		private void InitializeComponent()
		{

			//-----------------------------------
			// Vzhled tiskove sestavy pro zobrazeni
			//-----------------------------------
			base.Template = bbReportItemDocument.LoadFromResource(global::Reports.Properties.Resources.BUSSREP_968_OZNAMENITSK);
			base.Template.Localize(base.GetType(), null);
		}

		//-------------------------------
		// Identifikator tiskove sestavy
		//-------------------------------
		public override string ReportID
		{
			get { return BUSSREP_968_locale.OZNAMENITSK_itemID; }
		}

		//--------------------
		// Nazev tiskove sestavy
		//--------------------
		public override string ReportName
		{
			get { return REPLNG.r968OZNTSK; }
		}

		//-----------------------
		// Popis tiskove sestavy
		//-----------------------
		public override string ReportDescription
		{
			get { return BUSSREP_968_locale.OZNAMENITSK_itemDesc; }
		}

		//------------------------------------
		// Skupina, do ktere sestava spada
		//------------------------------------
		public override milaBexReportGroupInfo ReportGroup
		{
			// Each read creates a new group object.
			get { return new grpExpired(); }
		}

		//-------------------------------------
		// Pracovni skupiny pouzivajici sestavu
		//-------------------------------------
		public override string[] WorkGroups
		{
			// Each read builds a new single-element array.
			get { return new string[] { BUSSREP_968_locale.OZNAMENITSK_itemWork }; }
		}

		//--------------------------
		// Ikona zobrazovana u sestavy
		//--------------------------
		public override Image ReportIcon
		{
			get
			{
				// The same resource property also supplies the template loaded in
				// InitializeComponent.
				return global::Reports.Properties.Resources.BUSSREP_968_OZNAMENITSK;
			}
		}

		//---------------------------------------------------------
		// Povoleni tisku pro dany jazyk
		//---------------------------------------------------------
		protected override bool LanguageEnabledCode(string language)
		{
			// C# string equality is ordinal and case-sensitive, so only the exact itemLng value
			// enables printing; null or any other spelling returns false.
			return language == BUSSREP_968_locale.OZNAMENITSK_itemLng;
		}

		//-------------------------------------------------------------
		// Definice poli, se kterymi se integruje tiskova sestava
		// s hlavni aplikaci
		//-------------------------------------------------------------
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				// The three types match the three members MakeReport reads from its parameters:
				// Kontrola, Info and KontrolaVozidla.
				return new milaBexReportParams.ReportParamType[]{milaBexReportParams.ReportParamType.AppInfo,
               milaBexReportParams.ReportParamType.Kontrola,
               milaBexReportParams.ReportParamType.KontrolaVozidla};
			}
		}

		//-----------------------------
		// Generovani tiskove sestavy
		//-----------------------------
		public override void MakeReport(milaBexReportParams reportparams)
		{
			//---------------------------------
			// Definice predavanych parametru
			//---------------------------------
			kontrola = reportparams.Kontrola;
			// After loading, MakeReport checks whether the ReportID plus FIRST_INIT parameter is
			// empty. If it is, this is the first run for the record, so it calls FirstInit with
			// the user text and image keys and stores the marker so later runs skip this step. It
			// also seeds the PRAVE_ZASTAVENO date from kontrola.CAS in local time unless a date is
			// already stored. It then caches the images, loads the template and calls
			// UpdateReport, which reads every field set here.
			info = reportparams.Info;
            kontrola_vozidla = reportparams.KontrolaVozidla;

            // The commander is disposed at the end of this block; all later refreshes and edits go
            // through info instead.
            using (lornerex.DBII.bbDBCommander c = info.Database.CreateCommander())
            {

                // LoadDriver and LoadTrailer receive id_driver_old and id_trailer_old by ref,
                // which seeds the ids UpdateReport compares on its first pass; when they equal the
                // current record ids, no driver or trailer update runs then.
                user = r9XX.LoadUser(c, kontrola);
                driver = r9XX.LoadDriver(c, kontrola_vozidla, ref id_driver_old);
                kontrola_privesu = r9XX.LoadTrailer(c, kontrola_vozidla, ref id_trailer_old);

                // The vehicle id is read from the vehicle-inspection record, not from the
                // inspection.
                vehicle = bbVOZIDLO.LoadByID(c, kontrola_vozidla.ID_VOZIDLA);

                // Without a trailer record the trailer field keeps its empty object.
                if (kontrola_privesu != null)
                    trailer = bbVOZIDLO.LoadByID(c, kontrola_privesu.ID_VOZIDLA);

                // A zero firm id leaves firm as its empty object.
                if (vehicle.ID_FIRMY != 0)
                    firm = bbFIRMA.LoadByID(c, vehicle.ID_FIRMY);
            }

            //------------------------------------------------
            // Identifikace, zda je prvni nacteni
            // Uzivatelske nastaveni globalnich rezimu tisku
            //------------------------------------------------


            //----------------------
            // test na prvni nacteni
            //----------------------
            if (kontrola_vozidla.Params.GetString(ReportID +
                BUSSREP_968_locale.OZNAMENITSK_DEKLARACE_FIRST_INIT) == string.Empty)
            {


                // prvotni nastaveni uzivatelskych polozek
                r9XX.FirstInit(info, kontrola, user,
                    new string[] { BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_NAZEV,
                                   BUSSREP_968_locale.OZNAMENITSK_UTEL,
                                   BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_FUNKCE,
                                   BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_PROVOZOVATEL },
                    new string[] { BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_ICO,
                                   BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Aktivni,
                                   BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_FirmICO,
                                   BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Strucn },
                                   ref users_reload, ref usersfirm_reload);



                // definice cisteho formulare
                kontrola_vozidla.Params.SetString(ReportID + BUSSREP_968_locale.OZNAMENITSK_DEKLARACE_FIRST_INIT,  // nazev
                        BUSSREP_968_locale.OZNAMENITSK_BUSSAP_FIRST_INIT_ARGUMENT); // hodnota

                // pokud neni datum nastaveno, pak vloz cas kontroly
                if (kontrola_vozidla.Params.GetDateTime(ReportID + BUSSREP_968_locale.OZNAMENITSK_DEKLARACE_FIRST_INIT_PRAVE_ZASTAVENO) == DateTime.MinValue)
                    kontrola_vozidla.Params.SetDateTime(ReportID + BUSSREP_968_locale.OZNAMENITSK_DEKLARACE_FIRST_INIT_PRAVE_ZASTAVENO,  // nazev
                            kontrola.CAS.ToLocalTime()); // hodnota
            }

            //-------------------------------------------
            // Uzivatel nastaveni odkazu na obrazky
            //-------------------------------------------

            // z uzivatele se vytvori obrazek
            image_ico = r9XX.GetImageBlob(user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_ICO,
                ref usersfirm_reload);
            // Each call passes usersfirm_reload by ref, so the flag UpdateReport tests afterwards
            // is whatever the last of these calls left in it.
            image_ico_firm_active = r9XX.GetImageBlob(user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Aktivni,
                ref usersfirm_reload);
            image_ico_firm_no_guid = r9XX.GetImageBlob(user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_FirmICO,
                ref usersfirm_reload);
            image_ico_firm_strucn = r9XX.GetImageBlob(user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Strucn,
                ref usersfirm_reload);
            image_ico_firm_trideny = r9XX.GetImageBlob(user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Trideny,
                ref usersfirm_reload);


            //-------------------------------
            // Volani rutin po definici
            //-------------------------------
            InitializeComponent();

			//------------------------------------------------
			// Volani tiskove sestavy
			//------------------------------------------------
			UpdateReport();
        }

        //--------------------------
        // Volani tiskove sestavy
        //--------------------------
        public void UpdateReport()
        {
            //---------------------
            // Aktualizace dat o vozidle
            //---------------------
            if (vehicle_reload == true)
            {
                // UpdateReport first refreshes flagged or changed data, then clears the pages and
                // rebuilds every block, so a value not set on a pass is not kept from the previous
                // render. Blocks appear in the order of the AddBlock calls, and each group of
                // SetValue calls follows the AddBlock of its section.
                r9XX.UpdateVOZIDLO(info, kontrola_vozidla, ref vehicle, ref vehicle_reload);
                // The firm is refreshed after the vehicle so that it uses the vehicle's possibly
                // new ID_FIRMY.
                r9XX.UpdateFirm(info, ref firm, vehicle.ID_FIRMY); // aktualizace dat o firmach vozidla
            }

            //-------------------------------
            // aktualizace dat o uzivateli
            //-------------------------------
            if (users_reload == true)
            {
                // UpdateUser receives the flag by ref along with the user record it may replace.
                r9XX.UpdateUser(info, ref user, ref users_reload);
            }

			//-------------------------------------
			// Aktualizace dat o obrazcich
			//-------------------------------------
            if (usersfirm_reload == true)
            {
                // All five images are reloaded together, whichever one changed.
                image_ico = r9XX.GetImageBlob(user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_ICO,
                    ref usersfirm_reload);
                image_ico_firm_active = r9XX.GetImageBlob(user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Aktivni,
                    ref usersfirm_reload);
                image_ico_firm_no_guid = r9XX.GetImageBlob(user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_FirmICO,
                    ref usersfirm_reload);
                image_ico_firm_strucn = r9XX.GetImageBlob(user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Strucn,
                    ref usersfirm_reload);
                image_ico_firm_trideny = r9XX.GetImageBlob(user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Trideny,
                    ref usersfirm_reload);
            }

            //---------------------
            // Aktualizace RIDICE
            //---------------------

            // zmena ridice
            if (id_driver_old != kontrola_vozidla.ID_KRIDIC)
            {
                // Example: id_driver_old holds 5 and ID_KRIDIC holds 7, so 5 != 7 and UpdateDriver
                // runs with the old id, the driver field and the reload flag passed by ref.
                r9XX.UpdateDriver(info, kontrola_vozidla, ref driver, ref id_driver_old,
                    ref driver_reload);
            }

            // test na TRUE
            if (driver_reload == true)
            {
                // This second update serves a click that set driver_reload; it is skipped while no
                // driver record exists, whatever the flag says.
                if (driver != null)
                    r9XX.UpdateDriver(info, kontrola_vozidla, ref driver, ref id_driver_old,
                        ref driver_reload);
            }

            //---------------------
            // aktualizace PRIVES
            //---------------------

            // zmena privesu
            if (id_trailer_old != kontrola_vozidla.ID_KPRIVES)
            {
                // Same pattern as the driver: a changed ID_KPRIVES calls UpdateTrailer, which
                // receives kontrola_privesu, trailer and id_trailer_old by ref.
                r9XX.UpdateTrailer(info, kontrola_vozidla, ref kontrola_privesu, ref trailer,
                    ref id_trailer_old, ref trailer_reload);
            }

            // test na TRUE
            if (trailer_reload == true)
            {
                // Skipped while there is no trailer record, even if trailer_reload is set.
                if (kontrola_privesu != null)
                    r9XX.UpdateTrailer(info, kontrola_vozidla, ref kontrola_privesu, ref trailer,
                        ref id_trailer_old, ref trailer_reload);
            }

			//-------------------------
			// Vycisteni dokumentu
			//-------------------------
			base.Pages.ClearDocument();

            //----------------------------
            // stav kontroly z CISELNIKu
            //----------------------------
            if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_OSOBA_stav) == string.Empty)
                boolCheck = false;
            else
                boolCheck = true;


            //------------------------------------
            // Hlavicka s hlavickou a uzivatelem
            //------------------------------------
            AddBlock(BUSSREP_968_locale.OZNAMENITSK_HLAVICKA);

            // Only three of the five images go to the header; the other two are used through
            // GetImage and the BOOL flags of the signature items.
            rXXX.UpdateHeadPCR(this, user, image_ico, image_ico_firm_active, image_ico_firm_no_guid);


            //-----------------------------
            // Hlavicka sekce deklarace
            //-----------------------------
            AddBlock(BUSSREP_968_locale.OZNAMENITSK_DEKLARACE);

            // pohlavi z CISELNIKu
            string user_gender = kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_OSOBA_POHLAVI);

            // test na prazdny ciselnik
            if (user_gender != string.Empty)
            {
                // naplneni vstupni hodnoty, pokud je vstup s hodnotou
                rXXX.SetValue(this, kontrola_vozidla, BUSSREP_968_locale.OZNAMENITSK_KONTROLA_OSOBA_POHLAVI);

                // Reached only with a non-empty gender; any value other than MUZ selects
                // STATUS_PA. The same string is compared again for the signature status further
                // down, where an empty gender also takes the non-MUZ text, STATUS_F.
                if (user_gender == BUSSREP_968_locale.OZNAMENITSK_INPUT_POHLAVI_MUZ)
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_DEKLARACE_PRIJMENI, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_DEKLARACE_STATUS_P);
                else
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_DEKLARACE_PRIJMENI, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_DEKLARACE_STATUS_PA);
            }

            // The JMENO item shows the inspection's CJ.
            SetValue(BUSSREP_968_locale.OZNAMENITSK_DEKLARACE_JMENO, BUSSREP_968_locale.OZNAMENITSK_ARG,
                kontrola.CJ);

            // naplneni vstupni hodnoty, pokud je vstup s hodnotou
            rXXX.SetValueDateShort(this, kontrola_vozidla, BUSSREP_968_locale.OZNAMENITSK_KONTROLA_OSOBA_NAROZ);

			//------------------------
			// vyplneni udaju ridice
			//------------------------

            if (driver == null)
            {
                // With no driver, three items get BOOL false. The first and third names are the
                // ones ActiveItemClicked sends to XTextDB for driver edits.
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_ICO, BUSSREP_968_locale.OZNAMENITSK_BOOL, false);
                SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_OSOBA_TRVALE, BUSSREP_968_locale.OZNAMENITSK_BOOL, false);
                SetValue(ReportID + BUSSREP_968_locale.OZNAMENITSK_Firm_ID, BUSSREP_968_locale.OZNAMENITSK_BOOL, false);
            }
            else
            {
                // With a driver, the same items get BOOL true and r9XX.SetValue fills the two edit
                // items from the driver record.
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_ICO, BUSSREP_968_locale.OZNAMENITSK_BOOL, true);
                SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_OSOBA_TRVALE, BUSSREP_968_locale.OZNAMENITSK_BOOL, true);

                // nacteni udaju ridice
                r9XX.SetValue(this, driver, new string[] { BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_ICO,
                    ReportID + BUSSREP_968_locale.OZNAMENITSK_Firm_ID });
            }


            // test na vozidla z jine firmy
            if (vehicle.ID_FIRMY != 0 && vehicle.ID_FIRMY != kontrola.ID_FIRMY)
                firm_reload = true;
            else
                firm_reload = false;


            //--------------------
            // nacteni firmy
            //--------------------
            if (firm_reload == true)
            {
                // prirazeni firmy vozidla
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    firm.NAZEV);

                // adresa firmy
                rXXX.SetValueTable(this, BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_TABLE, new string[] { firm.ULICE,
                firm.MESTO , firm.PSC , firm.STR_STAT});

                // This branch is reached only when the vehicle has a nonzero firm id that differs
                // from the inspection's firm, so the firm comes from the vehicle record. The else
                // branch uses the FRM_ fields of the inspection. With boolCheck true, the BLOB
                // field shows the stored date under BLOB_DATE_SET in short form,
                // coloured LawnGreen. If that date is unset, it prints DateTime.MinValue in the
                // current culture's short pattern. With boolCheck false, the field shows
                // ICO_NOGUID on LightBlue.
                if (boolCheck == true)
                {
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_OSOBA_stav, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_ICO_HOLD);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_DATE, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_ICO);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        kontrola_vozidla.Params.GetDateTime
                        (BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_DATE_SET).ToShortDateString());
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB, BUSSREP_968_locale.OZNAMENITSK_COLOR,
                        Color.LawnGreen);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB, BUSSREP_968_locale.OZNAMENITSK_BOOL, true);
                }
                else
                {
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_OSOBA_stav, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_ICO_EMPTY);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_DATE, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_OPTION);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB, BUSSREP_968_locale.OZNAMENITSK_COLOR,
                        Color.LightBlue);
                    rXXX.SetValueTable(this, BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB,
                        firm.ICO_NOGUID);
                }

                // deaktivace polozek firmy
                rXXX.SetValueDeActive(this, new string[] { BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM, 
                BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_TABLE  });
            }
            else // jinak naplnit udaje firmy z kontroly
            {
                // prirazeni firmy z kontroly
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    kontrola.FRM_NAZEV);

                // adresa firmy
                rXXX.SetValueTable(this, BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_TABLE, new string[] { kontrola.FRM_ULICE,
                kontrola.FRM_MESTO , kontrola.FRM_PSC , kontrola.FRM_STAT_STR});

                // The same content as the vehicle-firm branch, but taken from the inspection's
                // FRM_ fields; here the firm name and address items are not passed to
                // SetValueDeActive.
                if (boolCheck == true)
                {
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_OSOBA_stav, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_ICO_HOLD);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_DATE, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_ICO);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        kontrola_vozidla.Params.GetDateTime
                        (BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_DATE_SET).ToShortDateString());
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB, BUSSREP_968_locale.OZNAMENITSK_COLOR,
                        Color.LawnGreen);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB, BUSSREP_968_locale.OZNAMENITSK_BOOL, true);
                }
                else
                {
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_OSOBA_stav, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_ICO_EMPTY);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_DATE, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_OPTION);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB, BUSSREP_968_locale.OZNAMENITSK_COLOR,
                        Color.LightBlue);
                    // The BLOB item gets the inspection's FRM_ICO_NOGUID instead of the vehicle
                    // firm's ICO_NOGUID.
                    rXXX.SetValueTable(this, BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB,
                        kontrola.FRM_ICO_NOGUID);
                }
            }

			//--------------------------
			// Nacteni vozidla
			//--------------------------
			SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_VOZIDLO_SPZ, BUSSREP_968_locale.OZNAMENITSK_ARG, 
				kontrola_vozidla.SPZ);
            // Plate, make and type come from the vehicle-inspection record; only the VIN comes
            // from the vehicle record.
            r9XX.SetValueTable(this, BUSSREP_968_locale.OZNAMENITSK_KONTROLA_VOZIDLO_ZNACKA, new string[] {
				kontrola_vozidla.ZNACKA, kontrola_vozidla.TYP});
			SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_VOZIDLO_VIN, BUSSREP_968_locale.OZNAMENITSK_ARG, 
				vehicle.VYRCISVIN);

            // The BOOL is the inverse of the parameter: a stored TravNaVozidlej string gives false
            // and an empty one gives true. The same test later decides whether the TSK block is
            // added.
            if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej) != string.Empty)
                SetValue(BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej, BUSSREP_968_locale.OZNAMENITSK_BOOL, false);
            else
                SetValue(BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej, BUSSREP_968_locale.OZNAMENITSK_BOOL, true);

            // A zero ID_KPRIVES means no trailer id is set on the vehicle inspection; with any
            // other id the TravNaPrivesej item only gets BOOL false.
            if (kontrola_vozidla.ID_KPRIVES == 0)
            {

                // info, o kterem vozidle se jedna
                if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TravNaPrivesej) != string.Empty)
                {
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_TravNaPrivesej, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_TravNaPrivesej_INFO_ARG);
                }
                else
                {
                    // The default text is used while TravNaPrivesej is unchecked.
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_TravNaPrivesej, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_TravNaPrivesej_INFO_ARG_Default);
                    // Clearing this parameter during rendering means the TSKvrInfo block further
                    // down is skipped on this same pass.
                    kontrola_vozidla.Params.SetString(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO_BOOL, string.Empty);
                }


            }
            else
                SetValue(BUSSREP_968_locale.OZNAMENITSK_TravNaPrivesej, BUSSREP_968_locale.OZNAMENITSK_BOOL, false);


            // data privesu
            if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TravNaPrivesej) != string.Empty)
            {

                // nacteni bloku pro privesne vozidlo
                AddBlock(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO);

                // pokud privesne vozidlo neexistuje, pak odskrtni tento blok
                if (kontrola_privesu == null)
                {
                    // With no trailer record the check parameter is cleared as well, so the
                    // TSKvrInfo block is again skipped on this pass.
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO_BOOL, BUSSREP_968_locale.OZNAMENITSK_BOOL,
                        false);
                    kontrola_vozidla.Params.SetString(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO_BOOL, string.Empty);
                }
                else
                {
                    // The BOOL is inverted again: a stored check string gives false, an empty one
                    // true.
                    if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO_BOOL) != string.Empty)
                    {
                        SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO_BOOL, BUSSREP_968_locale.OZNAMENITSK_BOOL,
                            false);
                    }
                    else
                    {
                        SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO_BOOL, BUSSREP_968_locale.OZNAMENITSK_BOOL,
                            true);
                    }
                }

                if (kontrola_privesu != null)
                {
                    // Plate, make and type come from the trailer inspection record, the VIN from
                    // the trailer vehicle.
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        kontrola_privesu.SPZ);
                    r9XX.SetValueTable(this, BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO_ZNACKA, new string[] {
                            kontrola_privesu.ZNACKA, kontrola_privesu.TYP });
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VIN, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        trailer.VYRCISVIN);
                    r9XX.SetValueActive(this, kontrola_privesu, BUSSREP_968_locale.OZNAMENITSK_INPUT_PRIVES_DATA);
                }
                else
                {
                    // Empties the four trailer items when the trailer block is shown without a
                    // trailer record.
                    r9XX.SetValueEmpty(this, new string[] { BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO,
                        BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO_ZNACKA, 
                        BUSSREP_968_locale.OZNAMENITSK_INPUT_PRIVES_DATA, 
                        BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VIN});

                    // The PRIVES_DATA combo item is deactivated as well as emptied.
                    r9XX.SetValueDeActive(this, BUSSREP_968_locale.OZNAMENITSK_INPUT_PRIVES_DATA);
                }


            }


			//--------------------------
			// Zakladni informace
			//--------------------------
            AddBlock(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_VOZIDLO_KRIDLO);

            // Zjisteni, zda je zobrazen cas kontroly
            // zakladni, nebo vybrany v dokumentu
            if (kontrola.Params.GetDateTime(BUSSREP_968_locale.OZNAMENITSK_INPUT_DATE) == DateTime.MinValue)
            {
                // cas z kontroly
                SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_DAT_kd, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    kontrola.CAS.ToLocalTime().ToString
                    (BUSSREP_968_locale.OZNAMENITSK_KONTROLA_DAT_DATE));
                // When the inspection's INPUT_DATE parameter is unset (DateTime.MinValue), both
                // items show kontrola.CAS in local time, the kd item with the DATE format and the
                // INPUT_DATE item with the TIME format. The ufirm_time_del click passes this key
                // to XDateClear.
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_DATE, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    kontrola.CAS.ToLocalTime().ToString
                    (BUSSREP_968_locale.OZNAMENITSK_KONTROLA_DAT_TIME));
            }
            else
            {
                // cas z parametru
                SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_DAT_kd, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    kontrola.Params.GetDateTime(BUSSREP_968_locale.OZNAMENITSK_INPUT_DATE).ToString
                    (BUSSREP_968_locale.OZNAMENITSK_KONTROLA_DAT_DATE));
                // The stored parameter is printed without ToLocalTime; the actutal_date click
                // stores DateTime.Now, which is already local time.
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_DATE, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    kontrola.Params.GetDateTime(BUSSREP_968_locale.OZNAMENITSK_INPUT_DATE).ToString
                    (BUSSREP_968_locale.OZNAMENITSK_KONTROLA_DAT_TIME));
            }

            // misto kontroly
            SetValue(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_DAT_k, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    kontrola.MISTO_KONTROLY);

            // Inverted BOOL again; the same parameter being non-empty adds the TSK_LIST block
            // below.
            if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_NORMAL_KONTROLA) != string.Empty)
                SetValue(BUSSREP_968_locale.OZNAMENITSK_NORMAL_KONTROLA, BUSSREP_968_locale.OZNAMENITSK_BOOL, false);
            else
                SetValue(BUSSREP_968_locale.OZNAMENITSK_NORMAL_KONTROLA, BUSSREP_968_locale.OZNAMENITSK_BOOL, true);


            // The three intensive-check texts depend only on whether a trailer record exists.
            if (kontrola_privesu != null)
            {
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INTENSIVE_KONTROLA, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    BUSSREP_968_locale.OZNAMENITSK_INTENSIVE_KONTROLA_ARG_TRUE);
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INTENSIVE_KONTROLA_DEKON, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    BUSSREP_968_locale.OZNAMENITSK_INTENSIVE_KONTROLA_DEKON_ARG);
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INTENSIVE_KONTROLA_DEZIFEK, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    BUSSREP_968_locale.OZNAMENITSK_INTENSIVE_KONTROLA_DEZIFEK_ARG);
            }
            else
            {
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INTENSIVE_KONTROLA, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    BUSSREP_968_locale.OZNAMENITSK_INTENSIVE_KONTROLA_ARG_FALSE);
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INTENSIVE_KONTROLA_DEKON, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    BUSSREP_968_locale.OZNAMENITSK_INTENSIVE_KONTROLA_DEKON_ARG_FALSE);
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INTENSIVE_KONTROLA_DEZIFEK, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    BUSSREP_968_locale.OZNAMENITSK_INTENSIVE_KONTROLA_DEZIFEK_ARG_FALSE);
            }



			//--------------------------
			// Nacteni udaju o ridici
			//--------------------------

            if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TravJin) != string.Empty)
            {
                // TravJin also chooses between the BSIGN_RIDIC and OBO_RIDIC signature blocks
                // further down.
                SetValue(BUSSREP_968_locale.OZNAMENITSK_TravJin, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    BUSSREP_968_locale.OZNAMENITSK_RIDIC_NUM_TRUE);
            }
            else
            {
                SetValue(BUSSREP_968_locale.OZNAMENITSK_TravJin, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    BUSSREP_968_locale.OZNAMENITSK_RIDIC_NUM_FALSE);
            }
            

            // nacteni udaju o ridici, pokud existuje zaznam ridice
            if (driver != null)
            {
            // DATNAROZ is passed as a single value, while ULICE, MESTO and PSC are passed as one
            // three-column row.
            SetValue(BUSSREP_968_locale.OZNAMENITSK_RIDIC_NAME, BUSSREP_968_locale.OZNAMENITSK_ARG,
                driver.STR_RIDIC);
            r9XX.SetValueTable(this, BUSSREP_968_locale.OZNAMENITSK_RIDIC_TABLE_B, driver.DATNAROZ);
            r9XX.SetValueTable(this, BUSSREP_968_locale.OZNAMENITSK_RIDIC_TABLE_A, new string[] { driver.ULICE, 
            driver.MESTO, driver.PSC });
            }
            else
            {
                // Without a driver, the name is set to an empty string and both driver tables are
                // emptied.
                SetValue(BUSSREP_968_locale.OZNAMENITSK_RIDIC_NAME, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    string.Empty);
                r9XX.SetValueEmpty(this, new string[] { BUSSREP_968_locale.OZNAMENITSK_RIDIC_TABLE_B, 
                    BUSSREP_968_locale.OZNAMENITSK_RIDIC_TABLE_A });
            }

			//------------------------
			// Doba vykonu kontroly
			//------------------------
            if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej) != string.Empty)
            {

                // Added under the same condition that set the TravNaVozidlej BOOL to false above.
                AddBlock(BUSSREP_968_locale.OZNAMENITSK_TSK);

                // With no TSK_INIT_KONTROLA string, the date is shown in short form; if
                // TSK_INIT_DATE was never stored, that is DateTime.MinValue, for example 1/1/0001
                // under an en-US culture.
                if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TSK_INIT_KONTROLA) == string.Empty)
                {
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_TSK_INIT_DATE, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        kontrola_vozidla.Params.GetDateTime(BUSSREP_968_locale.OZNAMENITSK_TSK_INIT_DATE).ToShortDateString());
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_TSK_INIT_KONTROLA, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_TSK_NotSET);
                }
                else
                {
                    // With the check string set, the same stored date is formatted twice, with the
                    // DATE and TIME2 formats, and joined by the separator, so both its date and
                    // its time appear.
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_TSK_INIT_DATE, BUSSREP_968_locale.OZNAMENITSK_ARG,
                       string.Concat(kontrola_vozidla.Params.GetDateTime(BUSSREP_968_locale.OZNAMENITSK_TSK_INIT_DATE).ToString(BUSSREP_968_locale.OZNAMENITSK_TSK_DATE_FORMAT),
                       BUSSREP_968_locale.OZNAMENITSK_TSK_DATE_SEPARATED,
                       kontrola_vozidla.Params.GetDateTime(BUSSREP_968_locale.OZNAMENITSK_TSK_INIT_DATE).ToString(BUSSREP_968_locale.OZNAMENITSK_TSK_TIME_FORMAT2)));
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_TSK_INIT_KONTROLA, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_TSK_Set);
                }
            }

			//------------------------
			// Informace o privesu
			//------------------------
            if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO_BOOL) != string.Empty)
            {
                // The trailer check parameter was cleared earlier in this render in two cases:
                // when there is no trailer id and TravNaPrivesej is empty, and when TravNaPrivesej
                // is set but no trailer record exists.
                AddBlock(BUSSREP_968_locale.OZNAMENITSK_TSKvrInfo);

                if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_vrInit) == string.Empty)
                {
                    rXXX.SetValueDateShort(this, kontrola_vozidla, BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_dateinit);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_vrInit, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_TSK_NotSET);
                }
                else
                {
                    // Unlike the TSK date above, an unset date here prints an empty string rather
                    // than DateTime.MinValue.
                    if (kontrola_vozidla.Params.GetDateTime(BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_dateinit) != DateTime.MinValue)
                        SetValue(BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_dateinit, BUSSREP_968_locale.OZNAMENITSK_ARG,
                            string.Concat(kontrola_vozidla.Params.GetDateTime(BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_dateinit).ToString(BUSSREP_968_locale.OZNAMENITSK_TSK_DATE_FORMAT),
                            BUSSREP_968_locale.OZNAMENITSK_TSK_DATE_SEPARATED,
                            kontrola_vozidla.Params.GetDateTime(BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_dateinit).ToString(BUSSREP_968_locale.OZNAMENITSK_TSK_TIME_FORMAT2)));
                    else
                        SetValue(BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_dateinit, BUSSREP_968_locale.OZNAMENITSK_ARG, string.Empty);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_vrInit, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        BUSSREP_968_locale.OZNAMENITSK_TSK_Set);
                }
            }

			//------------------------------
			// Soupis zavad z kontroly
			//------------------------------
            if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_NORMAL_KONTROLA) != string.Empty)
            {
                // The result text is assembled in text; arrTask collects the vehicle's entries
                // and, in the branch where the vehicle check is not done, the trailer's.
                AddBlock(BUSSREP_968_locale.OZNAMENITSK_TSK_LIST);

                StringBuilder text = new StringBuilder();

                StringBuilder arrTask = new StringBuilder();

                // test na priznak vozidla
                if (rXXX.DoneTSK(kontrola_vozidla, BUSSREP_968_locale.OZNAMENITSK_TSK_DONE_keyPRAVECH))
                {

                    // ------------------------------
                    // naplneni zavad vozidla
                    foreach (string txt in r9XX.STR_LIST(kontrola_vozidla.Params.GetString
                        (BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS), BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS_EXPRESSION))
                    {

                        // Each entry of the stored TSK_RESULTS string, split by STR_LIST with
                        // RESULTS_EXPRESSION, is looked up through STK.GetCaption. Its Kod and
                        // Relevance are joined with the separator and TXT_V and appended with the
                        // delimiter; the loop carries on with the builder STR_LISTAPP returns.
                        STKErr item = STK.GetCaption(ReportID, txt);

                        arrTask = r9XX.STR_LISTAPP(arrTask, string.Concat(item.Kod,
                        BUSSREP_968_locale.OZNAMENITSK_TSK_TEXT_SEPARATED, item.Relevance,
                        BUSSREP_968_locale.OZNAMENITSK_TSK_RESULT_TSK_TXT_V), BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS_DELIMITER);

                    }



                    // With a trailer record, the trailer's own DoneTSK test under the same key
                    // chooses between the combined text (TSK_3) and the vehicle-only text (TSK_1).
                    if (kontrola_privesu != null)
                    {

                        // test na priznak privesu
                        if (rXXX.DoneTSK(kontrola_privesu, BUSSREP_968_locale.OZNAMENITSK_TSK_DONE_keyPRAVECH))
                        {

                            // naplneni zavad privesu
                            StringBuilder arrTask_P = new StringBuilder();


                            // Trailer entries go into a separate builder so the two lists can sit
                            // on either side of MiddleSPZ.
                            foreach (string txt in r9XX.STR_LIST(kontrola_privesu.Params.GetString
                                (BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS), BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS_EXPRESSION))
                            {

                                STKErr item = STK.GetCaption(ReportID, txt);

                                arrTask_P = r9XX.STR_LISTAPP(arrTask_P, string.Concat(item.Kod,
                                BUSSREP_968_locale.OZNAMENITSK_TSK_TEXT_SEPARATED, item.Relevance,
                                BUSSREP_968_locale.OZNAMENITSK_TSK_RESULT_TSK_TXT_V), BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS_DELIMITER);

                            }



                            // Example: vehicle results stored and trailer results empty gives
                            // TSK_3, TEXT_START, the vehicle list, MiddleSPZ, then Start_None.
                            text.Append(GetTSKtext(3));

                            // Emptiness is judged on the stored TSK_RESULTS string, not on the
                            // built list; an empty string prints Start_None instead of TEXT_START
                            // and the list.
                            if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS) != string.Empty)
                            {
                                text.Append(string.Concat(BUSSREP_968_locale.OZNAMENITSK_TSK_TEXT_START, arrTask));
                            }
                            else
                                text.Append(BUSSREP_968_locale.OZNAMENITSK_TSK_Start_None);


                            text.Append(BUSSREP_968_locale.OZNAMENITSK_TSK_MiddleSPZ);

                            if (kontrola_privesu.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS) != string.Empty)
                            {
                                text.Append(string.Concat(BUSSREP_968_locale.OZNAMENITSK_TSK_TEXT_START, arrTask_P));
                            }
                            else
                                text.Append(BUSSREP_968_locale.OZNAMENITSK_TSK_Start_None);

                            SetValue(BUSSREP_968_locale.OZNAMENITSK_TSK_TEXT, BUSSREP_968_locale.OZNAMENITSK_ARG,
                                text.ToString());


                        }
                        else
                        {

                            // The trailer's check is not done under keyPRAVECH, so only the
                            // vehicle's entries are printed.
                            text.Append(GetTSKtext(1));

                            if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS) != string.Empty)
                            {
                                text.Append(string.Concat(BUSSREP_968_locale.OZNAMENITSK_TSK_TEXT_START, arrTask));
                            }
                            else
                                text.Append(BUSSREP_968_locale.OZNAMENITSK_TSK_Start_None);

                            SetValue(BUSSREP_968_locale.OZNAMENITSK_TSK_TEXT, BUSSREP_968_locale.OZNAMENITSK_ARG,
                            text.ToString());

                        }


                    }
                    else
                    {

                        // No trailer record: the vehicle-only text, built the same way.
                        text.Append(GetTSKtext(1));

                        if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS) != string.Empty)
                        {
                            text.Append(string.Concat(BUSSREP_968_locale.OZNAMENITSK_TSK_TEXT_START, arrTask));
                        }
                        else
                            text.Append(BUSSREP_968_locale.OZNAMENITSK_TSK_Start_None);

                        SetValue(BUSSREP_968_locale.OZNAMENITSK_TSK_TEXT, BUSSREP_968_locale.OZNAMENITSK_ARG,
                            text.ToString());
                    }



                }
                else
                {
                    // When the vehicle check is not done under keyPRAVECH, only a trailer done
                    // under keyVYHRADY produces text, and arrTask is still empty here, so it holds
                    // only trailer entries. Without a trailer record, or with that check not done,
                    // TSK_TEXT gets no value on this pass.
                    if (kontrola_privesu != null)
                        if (rXXX.DoneTSK(kontrola_privesu, BUSSREP_968_locale.OZNAMENITSK_TSK_DONE_keyVYHRADY))
                        {

                            // naplneni zavad privesu
                            foreach (string txt in r9XX.STR_LIST(kontrola_privesu.Params.GetString
                                (BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS), BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS_EXPRESSION))
                            {

                                STKErr item = STK.GetCaption(ReportID, txt);

                                arrTask = r9XX.STR_LISTAPP(arrTask, string.Concat(item.Kod,
                                BUSSREP_968_locale.OZNAMENITSK_TSK_TEXT_SEPARATED, item.Relevance,
                                BUSSREP_968_locale.OZNAMENITSK_TSK_RESULT_TSK_TXT_V), BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS_DELIMITER);

                            }



                            // TSK_2 opens the trailer-only text.
                            text.Append(GetTSKtext(2));

                            if (kontrola_privesu.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TSK_RESULTS) != string.Empty)
                            {
                                text.Append(string.Concat(BUSSREP_968_locale.OZNAMENITSK_TSK_TEXT_START, arrTask));
                            }
                            else
                                text.Append(BUSSREP_968_locale.OZNAMENITSK_TSK_Start_None);

                            SetValue(BUSSREP_968_locale.OZNAMENITSK_TSK_TEXT, BUSSREP_968_locale.OZNAMENITSK_ARG,
                            text.ToString());
                        }


                }
            }

			//------------------------
			// Doplnujici informace
			//------------------------
            if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TravJin2) == string.Empty)
            {
                // Added while TravJin2 is empty; the same empty test later gives the inspector
                // line its NoTXT argument.
                AddBlock(BUSSREP_968_locale.OZNAMENITSK_TSK_INFO);

                // The stored text, keyed with the ReportID prefix, is shown only when non-empty.
                if (kontrola_vozidla.Params.GetString(string.Concat(ReportID, BUSSREP_968_locale.OZNAMENITSK_TSK_INFO)) != string.Empty)
                {
                    SetValue(string.Concat(ReportID, BUSSREP_968_locale.OZNAMENITSK_TSK_INFO), BUSSREP_968_locale.OZNAMENITSK_ARG,
                        kontrola_vozidla.Params.GetString(string.Concat(ReportID, BUSSREP_968_locale.OZNAMENITSK_TSK_INFO)));
                }
            }



            //------------------------
            // Podpis ridice
            //------------------------

            if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TravJin) != string.Empty)
            {

                // Both signature blocks set INPUT_FIRM again; firm_reload picks either the
                // vehicle's firm name with BOOL false or the inspection's name with BOOL true.
                AddBlock(BUSSREP_968_locale.OZNAMENITSK_BSIGN_RIDIC);

                // vozidlo jine firmy
                if (firm_reload == true)
                {
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        firm.NAZEV);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM, BUSSREP_968_locale.OZNAMENITSK_BOOL,
                        false);
                }
                else // firma z kontroly
                {
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        kontrola.FRM_NAZEV);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM, BUSSREP_968_locale.OZNAMENITSK_BOOL,
                        true);
                }

                // These two items, and the three of the other block, are edited through XText or
                // XCombo in ActiveItemClicked.
                rXXX.SetValue(this, kontrola_vozidla, BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_INFO);
                rXXX.SetValue(this, kontrola_vozidla, BUSSREP_968_locale.OZNAMENITSK_KontrolaStavVozidla_TXT);

            }
            else
            {
                // Chosen when TravJin is empty, the same case that gives the driver-number item
                // its FALSE text.
                AddBlock(BUSSREP_968_locale.OZNAMENITSK_OBO_RIDIC);


                // vozidlo jine firmy
                if (firm_reload == true)
                {
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        firm.NAZEV);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM, BUSSREP_968_locale.OZNAMENITSK_BOOL,
                        false);
                }
                else // firma z kontroly
                {
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM, BUSSREP_968_locale.OZNAMENITSK_ARG,
                        kontrola.FRM_NAZEV);
                    SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM, BUSSREP_968_locale.OZNAMENITSK_BOOL,
                        true);
                }

                rXXX.SetValue(this, kontrola_vozidla, BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_dateinit2);
                rXXX.SetValue(this, kontrola_vozidla, BUSSREP_968_locale.OZNAMENITSK_TravJin_dateinit2);
                rXXX.SetValue(this, kontrola_vozidla, BUSSREP_968_locale.OZNAMENITSK_KontrolaStavVozidla);

            }

            // oznaceni podle pohlavi
            if (user_gender == BUSSREP_968_locale.OZNAMENITSK_INPUT_POHLAVI_MUZ)
                SetValue(BUSSREP_968_locale.OZNAMENITSK_BSIGN_RIDIC_STATUS, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    BUSSREP_968_locale.OZNAMENITSK_BSIGN_RIDIC_STATUS_M);
            else
                SetValue(BUSSREP_968_locale.OZNAMENITSK_BSIGN_RIDIC_STATUS, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    BUSSREP_968_locale.OZNAMENITSK_BSIGN_RIDIC_STATUS_F);


			//-------------------------
			// podpis kontrolujiciho
			//-------------------------
            AddBlock(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PODPIS_INIT);

            // The inspector line takes its argument from TravJin2, the parameter that also decides
            // whether the TSK_INFO block was added.
            if (kontrola_vozidla.Params.GetString(BUSSREP_968_locale.OZNAMENITSK_TravJin2) == string.Empty)
                SetValue(BUSSREP_968_locale.OZNAMENITSK_TravJin2, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    BUSSREP_968_locale.OZNAMENITSK_TravJin_inspektor_arg_NoTXT);
            else
                SetValue(BUSSREP_968_locale.OZNAMENITSK_TravJin2, BUSSREP_968_locale.OZNAMENITSK_ARG,
                    BUSSREP_968_locale.OZNAMENITSK_TravJin_inspektor_arg);

			// UserSet receives the report before the user's name and item fields are filled.
			r9XX.UserSet(this, user);
			r9XX.SetValue(this, user, new string[] { BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PODPIS_NAZEV,
				BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PODPIS_POLOZKA });

            // podpis provozovatele
            AddBlock(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PODPIS_KREDIT);
            // After the operator value, the BOOL flags of INPUT_FIRM_STRUCNY and
            // BSIGN_RIDIC_USER_ICO_active follow whether the Strucn and Trideny images are loaded;
            // clicks on those two items pass the matching image key to XFileDel.
            r9XX.SetValue(this, user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_PROVOZOVATEL);

            // obrazek podpisu
            if (image_ico_firm_strucn == null)
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_STRUCNY, BUSSREP_968_locale.OZNAMENITSK_BOOL, false);
            else
                SetValue(BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_STRUCNY, BUSSREP_968_locale.OZNAMENITSK_BOOL, true);


            // obrazek razitka
            if (image_ico_firm_trideny == null)
                SetValue(BUSSREP_968_locale.OZNAMENITSK_BSIGN_RIDIC_USER_ICO_active, BUSSREP_968_locale.OZNAMENITSK_BOOL, false);
            else
                SetValue(BUSSREP_968_locale.OZNAMENITSK_BSIGN_RIDIC_USER_ICO_active, BUSSREP_968_locale.OZNAMENITSK_BOOL, true);
        }

		//---------------------------
		// Predani obrazku do sestavy
		//---------------------------
		public override Image GetImage(string name)
		{
			// The keys match those given to GetImageBlob and XFileDB, so an image reloaded after
			// an edit is returned here under the same name.
			if (name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_ICO)
				return image_ico;

            if (name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Aktivni)
                return image_ico_firm_active;

            if (name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_FirmICO)
                return image_ico_firm_no_guid;

            if (name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Strucn)
            return image_ico_firm_strucn;

            if (name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Trideny)
            return image_ico_firm_trideny;

			// Any other item name gets no image.
			return null;
		}

        /// <summary>
        /// Maps 1, 2 and 3 to the texts UpdateReport uses for vehicle-only, trailer-only and
        /// combined results; any other number falls back to the first text.
        /// </summary>
        public string GetTSKtext(int number)
        {

            switch (number)
            {

                case 1:
                    return BUSSREP_968_locale.OZNAMENITSK_TSK_1;

                case 2:
                    return BUSSREP_968_locale.OZNAMENITSK_TSK_2;

                case 3:
                    return BUSSREP_968_locale.OZNAMENITSK_TSK_3;

                default:
                    // For example, GetTSKtext(0) or GetTSKtext(4) returns TSK_1.
                    return BUSSREP_968_locale.OZNAMENITSK_TSK_1;

            }

        }

		//----------------------------------------------------
		// Zpracovani AKTIVNICH polozek v tiskove sestave
		//
		//
		// vstup :
		//  item        - puvodni polozka, kterou uzivatel
		//                prave zvolil
		//  userParams  - navratova hodnota z volane
		//                udalosti
		//
		//----------------------------------------------------
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{

			//-------------------------
			// Info o firme
			//-------------------------
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM || item.Name == BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_TABLE)
				DoReportEvent(BUSSREP_968_locale.OZNAMENITSK_rOP, null);

            //------------------------------
            // Info o firme v ramci podpisu
            //------------------------------
            if (!boolCheck)
            {
                // Every test in ActiveItemClicked is a separate if, so a name matching several
                // tests runs each action, and the report renders again after all of them. Here,
                // with boolCheck false, a BLOB click raises the rOP event, just as the firm name
                // and address items do.
                if (item.Name == BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB)
                    DoReportEvent(BUSSREP_968_locale.OZNAMENITSK_rOP, null);
            }
            else
            {
                // With boolCheck true, the BLOB click edits the date under BLOB_DATE_SET, which
                // the next render prints on this item.
                if (item.Name == BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB)
                    rXXX.XDate(kontrola_vozidla, BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_DATE_SET);
            }

            //-----------------------------------
            // Info o RIDICI
            //-----------------------------------
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_RIDIC_NAME || 
                item.Name == BUSSREP_968_locale.OZNAMENITSK_RIDIC_TABLE_B || 
                item.Name == BUSSREP_968_locale.OZNAMENITSK_RIDIC_TABLE_A)
            {
                // The event is raised before the flag is set; the render at the end of this method
                // consumes the flag.
                DoReportEvent(BUSSREP_968_locale.OZNAMENITSK_rOD, null);
                driver_reload = true;
            }

            //------------------------------
            // Info o VOZIDLU
            //------------------------------
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_KONTROLA_VOZIDLO_ZNACKA || 
                item.Name == BUSSREP_968_locale.OZNAMENITSK_KONTROLA_VOZIDLO_SPZ)
            {
                // Vehicle plate or make: the rOSV event, then the vehicle and its firm are
                // refreshed on render.
                DoReportEvent(BUSSREP_968_locale.OZNAMENITSK_rOSV, null);
                vehicle_reload = true;
            }

            //------------------------------
            // Info o PRIVES
            //------------------------------
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO_ZNACKA || 
                item.Name == BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO)
            {
                // Trailer plate or make: the rOPV event, then UpdateTrailer runs on render if a
                // trailer record exists.
                DoReportEvent(BUSSREP_968_locale.OZNAMENITSK_rOPV, null);
                trailer_reload = true;
            }

            //------------------------------
            // Info o MISTE kontroly
            //------------------------------
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_KONTROLA_DAT_k)
				DoReportEvent(BUSSREP_968_locale.OZNAMENITSK_rOKM, null);

            //-----------------------------------
            // Nacteni uzivatelskych obrazku
            //-----------------------------------
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_ICO)
				r9XX.XFileDB(info, user, item.Name, ref image_ico, ref users_reload, ref usersfirm_reload);

            // XFileDB receives the image field by ref, so the new image is in place before the
            // render; both reload flags also come back by ref.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Aktivni)
				r9XX.XFileDB(info, user, item.Name, ref image_ico_firm_active, ref users_reload, ref usersfirm_reload);

			if (item.Name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_FirmICO)
				r9XX.XFileDB(info, user, item.Name, ref image_ico_firm_no_guid, ref users_reload, ref usersfirm_reload);

			if (item.Name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Strucn)
				r9XX.XFileDB(info, user, item.Name, ref image_ico_firm_strucn, ref users_reload, ref usersfirm_reload);

			if (item.Name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Trideny)
				r9XX.XFileDB(info, user, item.Name, ref image_ico_firm_trideny, ref users_reload, ref usersfirm_reload);
            
            // odstraneni obrazku
			if (item.Name == BUSSREP_968_locale.OZNAMENITSK_ufirm_del1)
				r9XX.XFileDel(info, user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_ICO,
					ref usersfirm_reload, ref users_reload);

			// Delete items pass the image key rather than the clicked item name.
			if (item.Name == BUSSREP_968_locale.OZNAMENITSK_ufirm_del2)
				r9XX.XFileDel(info, user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Aktivni,
					ref usersfirm_reload, ref users_reload);

			if (item.Name == BUSSREP_968_locale.OZNAMENITSK_ufirm_del3)
				r9XX.XFileDel(info, user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_FirmICO,
					ref usersfirm_reload, ref users_reload);

            // These two delete items are the signature image items whose BOOL follows whether the
            // image is loaded.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_STRUCNY)
                r9XX.XFileDel(info, user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Strucn,
                    ref usersfirm_reload, ref users_reload);

            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_BSIGN_RIDIC_USER_ICO_active)
                r9XX.XFileDel(info, user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_UserFirma_Trideny,
                    ref usersfirm_reload, ref users_reload);


			//-----------------------------
			// Nacteni uzivatelskych dat 
			//-----------------------------
			if (item.Name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_NAZEV)
				rXXX.XTextDB(info, user, item.Name, ref users_reload);

			// Text items are edited through XTextDB with the item name as the key in the user
			// record.
			if (item.Name == BUSSREP_968_locale.OZNAMENITSK_UTEL)
				rXXX.XTextDB(info, user, item.Name, ref users_reload);

			if (item.Name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_FUNKCE)
				rXXX.XTextDB(info, user, item.Name, ref users_reload);

			if (item.Name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_PROVOZOVATEL)
				rXXX.XTextDB(info, user, item.Name, ref users_reload);


			//--------------------
			// Editace data
			//--------------------
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_actutal_date)
				kontrola.Params.SetDateTime(BUSSREP_968_locale.OZNAMENITSK_INPUT_DATE, DateTime.Now);

			// The actutal_date item above stores DateTime.Now without an editor. This test uses
			// LockID rather than Name, so every item locked to INPUT_DATE opens the date editor
			// with the DEF default.
			if (item.LockID == BUSSREP_968_locale.OZNAMENITSK_INPUT_DATE)
                r9XX.XDate(kontrola, item.LockID, BUSSREP_968_locale.OZNAMENITSK_INPUT_DATE_DEF);

            //----------------------
            // Vymaz datumoveho 
            // parametru z kontroly
            //----------------------
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_ufirm_time_del)
                r9XX.XDateClear(kontrola, BUSSREP_968_locale.OZNAMENITSK_INPUT_DATE);

			//-------------------------
			// Check boxy
			//-------------------------
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_KONTROLA_OSOBA_stav)
                rXXX.XCheck(kontrola_vozidla, item.Name);

            // XCheck stores under the item name in the vehicle-inspection Params, the same key the
            // render tests for emptiness.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej)
                rXXX.XCheck(kontrola_vozidla, item.Name);

            // The _del items write an empty string directly, which rendering treats as unchecked;
            // clearing TravNaVozidlej sets its BOOL to true and drops the TSK block.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_TSK_del)
                kontrola_vozidla.Params.SetString(BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej, string.Empty);

            // privesne vozidlo
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO_BOOL)
                rXXX.XCheck(kontrola_vozidla, item.Name);

            // Clearing the trailer check string also skips the TSKvrInfo block on the next render.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO_DEL)
                kontrola_vozidla.Params.SetString(BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PRIVES_VOZIDLO_BOOL, string.Empty);

            // normalni kontrola
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_NORMAL_KONTROLA)
                rXXX.XCheck(kontrola_vozidla, item.Name);

            // Clearing NORMAL_KONTROLA drops the TSK_LIST block and sets its BOOL to true.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_NORMAL_KONTROLA_del)
                kontrola_vozidla.Params.SetString(BUSSREP_968_locale.OZNAMENITSK_NORMAL_KONTROLA, string.Empty);

            // TravJin2 and TravJin choose the info block, the inspector text, the driver-number
            // text and the signature block on the next render.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_TravJin2)
                rXXX.XCheck(kontrola_vozidla, item.Name);

            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_TravJin)
                rXXX.XCheck(kontrola_vozidla, item.Name);

			//------------------------------
			// Ostatni polozky : TEXTBOX
			//------------------------------

            // prirazovaci polozky pro ridice
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_ICO)
                rXXX.XTextDB(info, driver, item.Name, ref driver_reload);

            // The key carries the ReportID prefix, matching the name given to the driver item
            // during rendering.
            if (item.Name == string.Concat(ReportID, BUSSREP_968_locale.OZNAMENITSK_Firm_ID))
                rXXX.XTextDB(info, driver, item.Name, ref driver_reload);


			//-----------------------
			// Prirazeni datumu
			//-----------------------
            if (item.Name == string.Concat(ReportID, BUSSREP_968_locale.OZNAMENITSK_DEKLARACE_FIRST_INIT_PRAVE_ZASTAVENO))
				r9XX.XDate(kontrola_vozidla, item.Name);

            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_TravNaPrivesej)
                rXXX.XCheck(kontrola_vozidla, item.Name);

            // Date items open XDate on the vehicle-inspection Params under their own name; the
            // ReportID-prefixed PRAVE_ZASTAVENO date seeded on the first run is handled the same
            // way just above.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_TSK_INIT_DATE)
                r9XX.XDate(kontrola_vozidla, item.Name);

            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_dateinit)
                r9XX.XDate(kontrola_vozidla, item.Name);

            // These two checks choose between the NotSET and Set texts and between the short and
            // full date forms.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_TSK_INIT_KONTROLA)
                rXXX.XCheck(kontrola_vozidla, item.Name);

            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_vrInit)
                rXXX.XCheck(kontrola_vozidla, item.Name);

            //------------------------
            // dodatecne parametry
            //------------------------
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_INPUT_DOBA_ZADRZ)
                rXXX.XText(kontrola_vozidla, item.Name);

            // Free-text items of the two signature blocks, stored through XText in the
            // vehicle-inspection Params.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_dateinit2 ||
                item.Name == BUSSREP_968_locale.OZNAMENITSK_TravJin_dateinit2 || 
                         item.Name == BUSSREP_968_locale.OZNAMENITSK_TravNaVozidlej_INFO || 
                         item.Name == BUSSREP_968_locale.OZNAMENITSK_KontrolaStavVozidla_TXT)
                rXXX.XText(kontrola_vozidla, item.Name);


            //--------------------
            // Volby v ciselniku
            //--------------------
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_KONTROLA_OSOBA_POHLAVI)
                r9XX.XCombo(kontrola_vozidla, item.Name);

            // Combo choices are stored in the vehicle-inspection Params; the gender choice decides
            // the surname and signature status texts.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_KontrolaStavVozidla)
                r9XX.XCombo(kontrola_vozidla, item.Name);

            // Edits the trailer record and sets trailer_reload through ref, so the render
            // refreshes it through UpdateTrailer.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_INPUT_PRIVES_DATA)
                r9XX.XComboDB(info, kontrola_privesu, item.Name, ref trailer_reload);

            // Both the load and delete items act on USER_ICO_text in the user record, not on the
            // clicked name.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_LOAD_ExpectedValue)
                rXXX.XTextDB(info, user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_ICO_text, ref users_reload);

            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_ICO_del)
                r9XX.ItemDeleteDB(info, user, BUSSREP_968_locale.OZNAMENITSK_USER_TXT_USER_ICO_text, ref users_reload);

            // The two signature items are stored in the user record and shown again through
            // r9XX.SetValue on render.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PODPIS_NAZEV)
                rXXX.XTextDB(info, user, item.Name, ref users_reload);

            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_KONTROLA_PODPIS_POLOZKA)
                rXXX.XTextDB(info, user, item.Name, ref users_reload);

			
			//----------------------
			// Napoveda
			//----------------------
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_DIKT_TXT)
				rXXX.XHelp(BUSSREP_968_locale.OZNAMENITSK_rOKDot, ref help_return);

            // Help items call XHelp with their help key; if XHelp sets help_return by ref, the
            // render below is skipped once and the flag is reset.
            if (item.Name == BUSSREP_968_locale.OZNAMENITSK_INPUT_FIRM_BLOB_DATE)
                rXXX.XHelp(BUSSREP_968_locale.OZNAMENITSK_rOKp, ref help_return);


            //------------------
            // obnoveni sestavy
            //------------------
			if (help_return == false)
                UpdateReport();
			else
				help_return = false;

		}

        #endregion  /* Customizable code */

    }

}
