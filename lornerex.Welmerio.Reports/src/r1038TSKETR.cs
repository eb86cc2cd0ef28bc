using lornerex.App;
using lornerex.Extensions;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Data;
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report TSK
    /// </summary>
    public class r1038TSKETR : milaBexReport
    {
        /// <summary>
        /// Application context set by MakeReport. Its Database creates every commander used in this
        /// class, and it is passed to the r9XX update helpers and to rXXX.XTextDB.
        /// </summary>
        bbDBAppInfo appinfo;
        /// <summary>
        /// The inspection record. It supplies the control location, the check time and, when the
        /// vehicle has no separate company, the owner's name, address and country.
        /// </summary>
        bbKONTROLA kontrola;
        /// <summary>
        /// Driver of the inspected vehicle, loaded in MakeReport and reloaded in UpdateReport. It
        /// can be null, so each read outside XmlCreate checks it first; XmlCreate is reached only
        /// after the export click has refused a null driver.
        /// </summary>
        bbKONTROLARIDICI kontroladriver;
        /// <summary>
        /// The inspected vehicle. Its Params store nearly all of the report's state between
        /// updates: chapter ticks, resolved codes, the mode, the result ticks and the list of
        /// checked defects under ReportID + "CDEADR".
        /// </summary>
        bbKONTROLAVOZIDLA kontrolavehicle;
        /// <summary>
        /// Raised by clicks and by UpdateReport itself after it changes the vehicle. The next
        /// UpdateReport sees it before anything else, calls r9XX.UpdateVOZIDLO and lowers it again.
        /// </summary>
        bool editvehicle = false;
        /// <summary>
        /// Trailer record of the vehicle, loaded together with the driver and refreshed by
        /// UpdateReport when ID_KPRIVES changes or _edittrailer is raised.
        /// </summary>
        bbKONTROLAVOZIDLA kontroletrailer;
        /// <summary>
        /// The user's record for this inspection. Its Params hold the performer name, the CDMV
        /// text, the location texts and STK_INTERVAL, which decides how the chapter ticks are
        /// seeded.
        /// </summary>
        bbKONTROLAUZIVATEL controlauzivatel;
        /// <summary>
        /// The user account loaded from controlauzivatel.ID_UZIVATEL. Its personal number is
        /// required for the export, and its names and display name are written into the XML.
        /// </summary>
        bbUZIVATEL uzivatel;
        /// <summary>
        /// Passed by ref to the text and settings helpers that change the user's texts. When it is
        /// raised, UpdateReport hands it to r9XX.UpdateUser together with controlauzivatel.
        /// </summary>
        bool _edituser = false;
        /// <summary>
        /// Raised by a click on the driver's licence item. UpdateReport then reloads the driver,
        /// but only while one is loaded.
        /// </summary>
        bool _editdriver = false;
        /// <summary>
        /// Id of the driver currently held in kontroladriver. r9XX.LoadDriver and r9XX.UpdateDriver
        /// set it through ref, and every update compares it with kontrolavehicle.ID_KRIDIC.
        /// </summary>
        long driveridrev = 0;
        /// <summary>
        /// Trailer counterpart of _editdriver, passed by ref to r9XX.UpdateTrailer.
        /// </summary>
        bool _edittrailer = false;
        /// <summary>
        /// Id of the trailer in kontroletrailer, compared with kontrolavehicle.ID_KPRIVES on every
        /// update to decide a reload.
        /// </summary>
        long traileridrev = 0;
        /// <summary>
        /// Recomputed at each update from STKREP_DOC_ONLY. When true, each listed defect code
        /// carries its relevance, and TSK_DOC_ONLY shows METHREP.REP_TSK_STR2 instead of
        /// REP_TSK_STR1.
        /// </summary>
        bool BEZEO;
        /// <summary>
        /// In-memory toggle flipped by clicking TSKREP_HOUR_MINUTE. While true, the hour-minute
        /// text is shown and BLOCK_TSK_ONLY with its coral highlights is left out.
        /// </summary>
        bool BEZEOm;
        /// <summary>
        /// Copy of the STKREP_ADR_EDIT_MARK param, read at the start of each update and also raised
        /// directly by the TSK_NO_DOCUMENT click.
        /// </summary>
        bool BEZEOm2;
        /// <summary>
        /// True when the owner is the vehicle's own company held in firma, false when the
        /// inspection's company fields are used. It is set in the owner-line step of UpdateReport,
        /// after the country block that reads it, so that block sees the value from the previous
        /// pass, which is false on the first pass.
        /// </summary>
        bool BEZEOi;
        /// <summary>
        /// Raised after a subcategory is picked. The next update compares _subgroup with DRUH once
        /// and lowers it.
        /// </summary>
        bool ADReditMark;
        /// <summary>
        /// Whether the code-list dictionaries are loaded. UpdateReport calls LoadCodeLists while it
        /// is false and stores the result; the settings clicks lower it to force another load. The
        /// pickers and the export refuse to run while it is false.
        /// </summary>
        bool BEZEOl;
        /// <summary>
        /// Passed by ref to rXXX.XSet and rXXX.XHelp, which decide what it holds.
        /// </summary>
        bool _iSetting;
        /// <summary>
        /// Vehicle master record loaded by kontrolavehicle.ID_VOZIDLA. It provides the VIN and the
        /// company id, and SATAZEOm saves it together with kontrolavehicle.
        /// </summary>
        bbVOZIDLO car = new bbVOZIDLO();
        /// <summary>
        /// Owner company, loaded from car.ID_FIRMY during the owner-line step only when that id is
        /// set and differs from the inspection's company; otherwise it keeps whatever it last held.
        /// </summary>
        bbFIRMA firma = new bbFIRMA();
        /// <summary>
        /// Distinct relevance values of the current checks, rebuilt by every update. It decides the
        /// result ticks, LST_WARNING, the relevance text and the exported warning code.
        /// </summary>
        List<string> lstrelevance = new List<string>();
        /// <summary>
        /// DRUH values that each tick the report item of the same name. Any other DRUH ticks
        /// TYP_VOZ_OSOBNI_STR, except TYP_VOZ_STROJ, which shows the lstpui options instead.
        /// </summary>
        List<string> lstcar = new List<string>() { "TYP_VOZ_OSOBNI", "TYP_VOZ_MOTOCYKL", "TYP_VOZ_AUTOBUS", "TYP_VOZ_NAKLADNI", "TYP_VOZ_TAHAC", "TYP_VOZ_PRIVESNY" };
        /// <summary>
        /// Report items that are hidden and emptied on every update and shown, with their stored
        /// ticks, only when DRUH is TYP_VOZ_STROJ. Each one is toggled by its own click.
        /// </summary>
        List<string> lstpui = new List<string>() { "TYP_VOZIDLA_POVOLENI_UNIKU_TAX", "TYP_VOZIDLA_POVOLENI_UNIKU_TAXIDOPRAV", "TYP_VOZIDLA_POVOLENI_UNIKU_SKOLNIDOPRAV", "TYP_VOZIDLA_POVOLENI_UNIKU_HENDIDOPRAV", "TYP_VOZIDLA_POVOLENI_UNIKU_SPECIALNIPREVOZ", "TYP_VOZIDLA_POVOLENI_UNIKU_UZAVERDOPRAV" };
        /// <summary>
        /// Centre dictionary searched in reverse by GetString: the configured centre name is
        /// matched against the values, and the matching key becomes the exported centre id.
        /// </summary>
        Dictionary<string, string> dictstredisko = new Dictionary<string, string>();
        /// <summary>
        /// Resolved brand: a name from VehicleMarks, the other-mark code, or empty. It is reloaded
        /// from ZNACKA_KOD at each update and written back at its end.
        /// </summary>
        string _markcode = string.Empty;
        /// <summary>
        /// Category name, reloaded from KATEGORIE_KOD at each update. Only the category picker
        /// writes that param.
        /// </summary>
        string _group = string.Empty;
        /// <summary>
        /// Vehicle country as matched in VehicleCountries, kept in the STAT_VOZIDLA param. It is
        /// empty when unmatched or when the vehicle has no country.
        /// </summary>
        string _carstateother = string.Empty;
        string _ownerstatedetect = string.Empty;
        /// <summary>
        /// Owner country as matched in the general country list. It is read from STAT_VLASTNIKA at
        /// each update and exported through FindCode.
        /// </summary>
        string _ownerstateother = string.Empty;
        /// <summary>
        /// Driver country as matched in the general country list, read from and written back to the
        /// STAT_RIDICE param.
        /// </summary>
        string _driverstateother = string.Empty;
        /// <summary>
        /// Types of the current brand, built by XVehMarkTypeList. It feeds the type match, the type
        /// picker and the exported type code.
        /// </summary>
        List<XVehicleMarkType> lstmarktype = new List<XVehicleMarkType>();
        /// <summary>
        /// Resolved vehicle type: a name from lstmarktype, the other-type code, or empty. It is
        /// reloaded from TYP_KOD and written back at the end of each update.
        /// </summary>
        string _brand = string.Empty;
        /// <summary>
        /// Subcategories of the current category, rebuilt from the link table when a category is
        /// set. The subcategory picker, the subcategory check and the exported category code all
        /// read it.
        /// </summary>
        List<XVehicleCategory> lstgroup = new List<XVehicleCategory>();
        /// <summary>
        /// Subcategory name reloaded from PODKATEGORIE_KOD. UpdateReport may empty it for one pass
        /// without touching the param.
        /// </summary>
        string _subgroup = string.Empty;
        /// <summary>
        /// "1" for REAL mode and "2" for MANUAL mode, set at the start of each update. When
        /// STK_MODE matches neither, it keeps its previous value.
        /// </summary>
        string _platecode = string.Empty;
        /// <summary>
        /// Distinct page parents of the current checks. Each one except METHREP.TSK_TITLE gets a
        /// coral background on its STK_DEFECT item.
        /// </summary>
        List<string> lstdefects = new List<string>();
        /// <summary>
        /// Display text of the vehicle country before matching: a country name from STATEVID, or
        /// INFO_DRIVER_EU for defOTHER.
        /// </summary>
        string _carstate = string.Empty;
        /// <summary>
        /// Display text of the driver's country before matching, built the same way from the driver
        /// record.
        /// </summary>
        string _driverstate = string.Empty;
        /// <summary>
        /// Display text of the owner's country before matching, taken from firma or from the
        /// inspection's company fields.
        /// </summary>
        string _ownerstate = string.Empty;
        /// <summary>
        /// Name of the configured inspection centre, read at every update and looked up in
        /// dictstredisko.
        /// </summary>
        string _eventcountry = string.Empty;
        string errmessage = string.Empty;
        List<milaBexReport.ExportData> exportdata = new List<milaBexReport.ExportData>();
        /// <summary>
        /// Vehicle data from the report params. It is only handed to rXXX.OdoService when the
        /// last-MOT item is clicked.
        /// </summary>
        bbDataIVVozidlo dataCar = new bbDataIVVozidlo();
        /// <summary>
        /// Checked defect codes, split from ReportID + "CDEADR" at every update.
        /// CheckDefectByRegister reads this copy, not the param.
        /// </summary>
        List<string> lstchecks = new List<string>();
        /// <summary>
        /// Register ids of the current checks collected by CheckDefectByRegister; XmlCreate writes
        /// them as removed defects.
        /// </summary>
        List<string> lstdefectsdeleted = new List<string>();
        /// <summary>
        /// Base64 text of the PDF produced by the last Archive call.
        /// </summary>
        string pdf_blob = string.Empty;
        /// <summary>
        /// Stream that the last Archive call rendered the PDF into.
        /// </summary>
        MemoryStream msxx = new MemoryStream();

        /// <summary>
        /// Leaves Template unset; MakeReport loads it before the first render.
        /// </summary>
        public r1038TSKETR()
        {
        }
        /// <summary>
        /// Loads the template at once; the language argument is not read here.
        /// </summary>
        public r1038TSKETR(bbLng lng)
        {
            CreateTemplate();
        }

        /// <summary>
        /// Loads the report layout from the embedded resource and localizes its texts for this
        /// type. Each call replaces Template, so any layout and values set earlier are dropped.
        /// </summary>
        private void CreateTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(Printing.Report_1038_TSK_ETR);
            Template.Localize(GetType(), null);
        }

        /// <summary>
        /// REPORT 1038 TSK ETR ID
        /// </summary>
        public override string ReportID
        {
            // The id also prefixes the names of stored params such as MAKE, CDMV, CDEADR and
            // CDDEF, so a different id would not find the params saved under this one.
            get { return REPID.NaipsCVC100R1038TSKETR; }
        }
        /// <summary>
        /// Technical Inspection Report
        /// </summary>
        public override string ReportName
        {
            get { return (string)REPLNG.r1019STK; }
        }
        /// <summary>
        /// REPORT DESCRIPTION
        /// </summary>
        public override string ReportDescription
        {
            // Joins a localized description with the constant code for this report.
            get { return (string)REPLNG.r1019smernice + CONDEF.NaipsCVC100R1038TSKETR; }
        }
        /// <summary>
        /// REPORT GROUP
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            // A new group object is built on every read.
            get { return new grpPCR(); }
        }
        /// <summary>
        /// REPORT INSTANCES (ROLES)
        /// </summary>
        public override string[] WorkGroups
        {
            // Only the role in CONDEF.defRoleDekla is listed for this report.
            get { return new string[] { CONDEF.defRoleDekla }; }
        }
        /// <summary>
        /// REPORT LANGUAGES LIST
        /// </summary>
        /// <param name="language">LANGUEGE CODE</param>
        /// <returns></returns>
        protected override bool LanguageEnabledCode(string language)
        {
            // The report is offered for Czech only.
            return (language == CONDEF.defLangCZECH);
        }
        /// <summary>
        /// REPORT ICON
        /// </summary>
        public override Image ReportIcon
        {
            get { return Properties.Resources.STK24; }
        }
        /// <summary>
        /// REPORT REQUIRED PARAMS
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // MakeReport reads Info, Kontrola, KontrolaVozidla and DataCar, so all four must
                // be supplied.
                return new milaBexReportParams.ReportParamType[]
                {
                milaBexReportParams.ReportParamType.AppInfo,
                milaBexReportParams.ReportParamType.Kontrola,
                milaBexReportParams.ReportParamType.KontrolaVozidla,
                milaBexReportParams.ReportParamType.DataVozidlo};
            }
        }
        /// <summary>
        /// The PDF is rendered from the current report state. pdf_blob and msxx keep the bytes from
        /// the last call only. The id and name arguments are not used; ReportID and a fixed name go
        /// to the base.
        /// </summary>
        public override void Archive(List<ExportData> data, string id, string name)
        {
            // ToArray copies the whole buffer regardless of the stream position, so the stream
            // does not have to be rewound after ExportToPdf writes to it.
            MemoryStream ms = new MemoryStream();
            ExportToPdf(ms, true);
            byte[] bytes = ms.ToArray();
            pdf_blob = Convert.ToBase64String(bytes);
            msxx = ms;
            // At the export click, data is exportdata, whose first entry XmlCreate reads right
            // after this call.
            base.Archive(data, ReportID, REPLNG.TSKETR_STR);
        }
        /// <summary>
        /// REPORT MAKE
        /// </summary>
        /// <param name="reportparams">REPORT PARAMS</param>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // The four required params are kept in fields because UpdateReport and the click
            // handlers read them long after MakeReport returns.
            appinfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrolavehicle = reportparams.KontrolaVozidla;
            dataCar = reportparams.DataCar;
            // All records are loaded through one commander, which is disposed before the report is
            // built.
            using (var database = appinfo.Database.CreateCommander())
            {
                // The user's record for this inspection is found from the inspection itself, and
                // the account is then loaded from that record's user id.
                controlauzivatel = r9XX.LoadUser(database, kontrola);
                uzivatel = bbUZIVATEL.LoadByID(database, controlauzivatel.ID_UZIVATEL);
                // The user's params must be loaded here, before FirstInitText and UpdateReport
                // read the performer name, the CDMV text and the interval from them.
                controlauzivatel.ParamsLoad(database);
                // driveridrev and traileridrev record which driver and trailer were loaded.
                // UpdateReport compares them with the vehicle's ids to decide on a reload.
                kontroladriver = r9XX.LoadDriver(database, kontrolavehicle, ref driveridrev);
                kontroletrailer = r9XX.LoadTrailer(database, kontrolavehicle, ref traileridrev);
                // The vehicle master record is loaded from the inspected vehicle's id; it is
                // written back only through SATAZEOm.
                car = bbVOZIDLO.LoadByID(database, kontrolavehicle.ID_VOZIDLA);
            }
            // This first-time setup runs once per inspected vehicle, guarded by the MAKE param.
            // Reopening a saved report therefore does not reseed the user texts or overwrite the
            // defect ticks.
            if (kontrolavehicle.Params.GetString(ReportID + "MAKE") == string.Empty)
            {
                // Seeds the control location, the performer name and the CDMV text for the user.
                // _edituser goes by ref so the first update can reload the user if the helper
                // raised it.
                r9XX.FirstInitText(appinfo, kontrola, controlauzivatel, new string[] { "STK_MISTO_KONTROLY", REPVARNAME.STK_PERFORMER_NAME, ReportID + "CDMV" }, ref _edituser);
                // Writing the MAKE param inside the guard is what keeps later opens out of this
                // block.
                kontrolavehicle.Params.SetString(ReportID + "MAKE", CONDEF.defCheckActive);
                // Seeds the chapter ticks from the user's interval setting before UpdateReport
                // reads them for the first time.
                PrednaplneniZnacky();
                dictstredisko = ETR.StrediskoFill(dictstredisko);
            }
            // The template is reloaded here because the parameterless constructor never loads it.
            CreateTemplate();
            // The first render runs at once, so every field and param is resolved before the form
            // is shown.
            UpdateReport();
        }

        ///////////////////////////////////////////////////////////////
        //
        /// <summary>
        /// REPORT UPDATE
        /// </summary>
        public void UpdateReport()
        {
            // Read before anything else so the TSK_NO_DOCUMENT item can be hidden in this same
            // pass.
            BEZEOm2 = rXXX.GetBool(kontrolavehicle, REPVARNAME.STKREP_ADR_EDIT_MARK);
            // These three lists are rebuilt from scratch further down; clearing them first keeps
            // entries from an earlier pass out.
            lstrelevance.Clear();
            lstdefects.Clear();
            lstdefectsdeleted.Clear();
            // The fields are taken from params at every pass, so a value set only on a field is
            // lost here unless it was stored. ZNACKA_KOD and TYP_KOD are written back at the end
            // of every pass, while KATEGORIE_KOD and PODKATEGORIE_KOD are written only by their
            // pickers.
            _markcode = kontrolavehicle.Params.GetString(REPVARNAME.ZNACKA_KOD);
            _brand = kontrolavehicle.Params.GetString(REPVARNAME.TYP_KOD);
            _group = kontrolavehicle.Params.GetString(REPVARNAME.KATEGORIE_KOD);
            _subgroup = kontrolavehicle.Params.GetString(REPVARNAME.PODKATEGORIE_KOD);
            _carstateother = kontrolavehicle.Params.GetString(REPVARNAME.STAT_VOZIDLA);
            _driverstateother = kontrolavehicle.Params.GetString(REPVARNAME.STAT_RIDICE);
            // The stored country names are read first so that the matching below can keep them
            // when the displayed country still agrees.
            _ownerstateother = kontrolavehicle.Params.GetString(REPVARNAME.STAT_VLASTNIKA);
            // STK_MODE strREAL gives "1" and strMANUAL gives "2"; the export refuses any other
            // _platecode.
            if (kontrolavehicle.Params.GetString(REPVARNAME.STK_MODE) == CONDEF.strREAL)
            {
                _platecode = "1";
            }
            if (kontrolavehicle.Params.GetString(REPVARNAME.STK_MODE) == CONDEF.strMANUAL)
            {
                _platecode = "2";
            }
            if (editvehicle)
            {
                // Pending vehicle edits are reloaded before anything reads car. A subcategory that
                // no longer matches the reloaded DRUH is dropped for this pass.
                r9XX.UpdateVOZIDLO(appinfo, kontrolavehicle, ref car, ref editvehicle);
                // Only a subcategory whose name equals the DRUH value, as with the lstcar entries,
                // passes this comparison.
                if (_subgroup != kontrolavehicle.DRUH)
                {
                    _subgroup = string.Empty;
                }
                editvehicle = false;
            }
            // The flag goes by ref so the helper can lower it once the user is reloaded.
            if (_edituser)
            {
                r9XX.UpdateUser(appinfo, ref controlauzivatel, ref _edituser);
            }
            // The driver is reloaded whenever the vehicle points to a different driver than the
            // one loaded, not only after an edit.
            if (driveridrev != kontrolavehicle.ID_KRIDIC)
            {
                r9XX.UpdateDriver(appinfo, kontrolavehicle, ref kontroladriver, ref driveridrev, ref _editdriver);
            }
            // A driver edit is reloaded only when a driver is loaded; with a null driver this
            // block leaves the flag raised.
            if (_editdriver)
            {
                if (kontroladriver != null)
                {
                    r9XX.UpdateDriver(appinfo, kontrolavehicle, ref kontroladriver, ref driveridrev, ref _editdriver);
                }
            }
            // Trailers follow the same rule as drivers: they are reloaded on a changed id or a
            // pending edit.
            if (traileridrev != kontrolavehicle.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(appinfo, kontrolavehicle, ref kontroletrailer, ref traileridrev, ref _edittrailer);
            }
            if (_edittrailer)
            {
                if (kontroletrailer != null)
                {
                    r9XX.UpdateTrailer(appinfo, kontrolavehicle, ref kontroletrailer, ref traileridrev, ref _edittrailer);
                }
            }
            // After a subcategory pick, a non-empty DRUH that differs from _subgroup is cleared on
            // both car and kontrolavehicle. Nothing is saved here; editvehicle makes the next pass
            // call r9XX.UpdateVOZIDLO.
            if (ADReditMark)
            {
                if (_subgroup != kontrolavehicle.DRUH)
                {
                    if (kontrolavehicle.DRUH != string.Empty)
                    {
                        car.DRUH = string.Empty;
                        kontrolavehicle.DRUH = string.Empty;
                        editvehicle = true;
                    }
                }
                ADReditMark = false;
            }
            /*******************************************/
            /// REPORT TEMPLATE UPDATE
            if (!BEZEOl)
            {
                // LoadCodeLists runs at every update until it reports success, and then not again
                // until a settings click lowers BEZEOl.
                BEZEOl = Extensions.CodeListXml.LoadCodeLists();
            }
            /*******************************************/
            Pages.ClearDocument();
            // BEZEO is true unless STKREP_DOC_ONLY is set. It decides whether defect codes are
            // listed with their relevance and which document text is shown.
            if (kontrolavehicle.Params.GetString(REPVARNAME.STKREP_DOC_ONLY) != string.Empty)
            {
                BEZEO = false;
            }
            else
            {
                BEZEO = true;
            }
            /*******************************************/
            AddBlock(REPBLOCK.BLOCK_DATE);
            SetValue(REPVARNAME.STK_PERFORMER_NAME, Format.Text, controlauzivatel.Params.GetString(REPVARNAME.STK_PERFORMER_NAME));
            if (BEZEOm)
            {
                SetValue(REPVARNAME.TSKREP_HOUR_MINUTE, Format.Text, METHREP.REP_TSK_HOUR_MINUTE);
            }
            // Copies the stored odometer text onto its item.
            rXXX.SetValue(this, kontrolavehicle, "STK_ODO_KM");
            // Green text with the dictionary version while the code lists are loaded, red
            // INFO_NO_DOC text otherwise.
            if (BEZEOl)
            {
                SetValue("STK_DOC_STR", Format.Color, System.Drawing.Color.Lime);
                SetValue("STK_DOC_STR", Format.Text, "INFO_DOCUMENTS" + NaipsSetup.DictionaryVersion());
            }
            else
            {
                SetValue("STK_DOC_STR", Format.Color, System.Drawing.Color.Red);
                SetValue("STK_DOC_STR", Format.Text, "INFO_NO_DOC");
            }
            /*******************************************/
            AddBlock(REPBLOCK.BLOCK_DRIVER);
            // TSK_NO_DOCUMENT stays visible until STKREP_ADR_EDIT_MARK is set. Nothing in this
            // class clears that param again.
            SetValue(REPVARNAME.TSK_NO_DOCUMENT, Format.Visible, !BEZEOm2);
            // Without loaded dictionaries the whole country, brand, type and category section is
            // skipped. The fixed-value writes after it still run, so the current field values are
            // stored back unchanged.
            if (BEZEOl)
            {
                /// driver country
                if (kontroladriver != null)
                {
                    // A driver without a country empties both the display text and the matched
                    // country.
                    if (kontroladriver.STR_STAT != string.Empty)
                    {
                        // defOTHER shows a common label instead of a country name. That label is
                        // also what gets matched against the country list.
                        if (kontroladriver.STAT == CONDEF.defOTHER)
                        {
                            _driverstate = REPLNG.INFO_DRIVER_EU;
                        }
                        else
                        {
                            _driverstate = kontroladriver.STR_STAT;
                        }
                        // The stored country is re-matched only when it differs, ignoring case,
                        // from the displayed country. A stored value whose case differs is kept as
                        // it is.
                        if (_driverstateother != string.Empty)
                        {
                            if (_driverstate.ToUpper() != _driverstateother.ToUpper())
                            {
                                _driverstateother = Find(_driverstate, Extensions.CodeListXml.Countries);
                            }
                        }
                        else
                        {
                            // With nothing stored yet, the display text is matched at once. A name
                            // missing from the list leaves the driver country empty.
                            _driverstateother = Find(_driverstate, Extensions.CodeListXml.Countries);
                        }
                    }
                    else
                    {
                        _driverstate = string.Empty;
                        _driverstateother = string.Empty;
                    }
                }
                /// owner country
                if (BEZEOi)
                {
                    if (firma.STAT != string.Empty)
                    {
                        if (firma.STAT == CONDEF.defOTHER)
                        {
                            _ownerstate = REPLNG.INFO_DRIVER_EU;
                        }
                        else
                        {
                            _ownerstate = firma.STR_STAT;
                        }
                    }
                    else
                    {
                        // An owner company without a country empties both the display text and the
                        // matched country, as for the driver.
                        _ownerstate = string.Empty;
                        _ownerstateother = string.Empty;
                    }
                }
                else if (kontrola.FRM_STAT != string.Empty)
                {
                    if (kontrola.FRM_STAT == CONDEF.defOTHER)
                    {
                        _ownerstate = REPLNG.INFO_DRIVER_EU;
                    }
                    else
                    {
                        _ownerstate = kontrola.FRM_STAT_STR;
                    }
                }
                else
                {
                    _ownerstate = string.Empty;
                    _ownerstateother = string.Empty;
                }
                // Same rule as the driver: the stored country is re-matched only when it differs
                // from the display text ignoring case, and matched at once when nothing is stored.
                if (_ownerstateother != string.Empty)
                {
                    if (_ownerstate.ToUpper() != _ownerstateother.ToUpper())
                    {
                        _ownerstateother = Find(_ownerstate, Extensions.CodeListXml.Countries);
                    }
                }
                else
                {
                    _ownerstateother = Find(_ownerstate, Extensions.CodeListXml.Countries);
                }
                /// vehicle country
                if (kontrolavehicle.STATEVID != string.Empty)
                {
                    if (kontrolavehicle.STATEVID == CONDEF.defOTHER)
                    {
                        _carstate = REPLNG.INFO_DRIVER_EU;
                    }
                    else
                    {
                        _carstate = bbSTAT.STR_STAT(kontrolavehicle.STATEVID);
                    }
                    if (_carstateother != string.Empty)
                    {
                        if (_carstate.ToUpper() != _carstateother.ToUpper())
                        {
                            _carstateother = Find(_carstate, Extensions.CodeListXml.VehicleCountries);
                        }
                    }
                    else
                    {
                        _carstateother = Find(_carstate, Extensions.CodeListXml.VehicleCountries);
                    }
                }
                else
                {
                    _carstate = string.Empty;
                    _carstateother = string.Empty;
                }
                // A matched vehicle country is shown in green; otherwise a red placeholder is
                // shown, and the export later asks about it.
                if (_carstateother != string.Empty)
                {
                    SetValue(REPVARNAME.STAT_VOZIDLA, Format.Text, _carstateother);
                    SetValue(REPVARNAME.STAT_VOZIDLA, Format.Color, System.Drawing.Color.Lime);
                }
                else
                {
                    SetValue(REPVARNAME.STAT_VOZIDLA, Format.Text, "DRIVER_COUNTRY");
                    SetValue(REPVARNAME.STAT_VOZIDLA, Format.Color, System.Drawing.Color.Red);
                }
                /// brand
                if (kontrolavehicle.ZNACKA != string.Empty)
                {
                    if (_markcode != string.Empty)
                    {
                        // Once _markcode is the other-mark code, ZNACKA is not matched again on
                        // later passes, and only the types list is rebuilt.
                        if (_markcode != CONDEF.defOTHERMARK)
                        {
                            if (kontrolavehicle.ZNACKA.ToUpper() != _markcode.ToUpper())
                            {
                                // The dictionary is matched against the uppercased brand, so
                                // dictionary names must be stored in upper case to be found. For
                                // example, "abc" matches only an entry named "ABC".
                                _markcode = XVehMarkBrand(kontrolavehicle.ZNACKA, Extensions.CodeListXml.VehicleMarks);
                                lstmarktype = XVehMarkTypeList(_markcode, Extensions.CodeListXml.VehicleMarkTypes);
                            }
                            else
                            {
                                // The stored brand still agrees with ZNACKA, so only its types
                                // list is rebuilt.
                                lstmarktype = XVehMarkTypeList(_markcode, Extensions.CodeListXml.VehicleMarkTypes);
                            }
                        }
                        else
                        {
                            lstmarktype = XVehMarkTypeList(_markcode, Extensions.CodeListXml.VehicleMarkTypes);
                        }
                    }
                    else
                    {
                        // _brand is emptied so the type section below resolves the type again for
                        // the new brand.
                        _markcode = XVehMarkBrand(kontrolavehicle.ZNACKA, Extensions.CodeListXml.VehicleMarks);
                        _brand = string.Empty;
                        if (_markcode != string.Empty)
                        {
                            lstmarktype = XVehMarkTypeList(_markcode, Extensions.CodeListXml.VehicleMarkTypes);
                        }
                        else
                        {
                            // Yes sets the other-mark code and its types. No leaves _markcode
                            // empty, which shows red and blocks the export.
                            if (TG_MESSAGE.Show(REPLNG.INFO_BRAND_CHALLENGE, REPLNG.INFO_BRAND_UNKNOW + kontrolavehicle.ZNACKA + REPLNG.INFO_CHANGE_MANUAL, CONDEF.strYES, CONDEF.strNO) == TG_MESSAGE.TG_MESSAGE_RESULT.TR_OK)
                            {
                                _markcode = ETR.FindMarkOther();
                                _brand = string.Empty;
                                lstmarktype = XVehMarkTypeList(_markcode, Extensions.CodeListXml.VehicleMarkTypes);
                            }
                            // Whatever the answer, a non-empty type is then cleared on both
                            // records and saved, since it belonged to a brand the dictionary did
                            // not know.
                            if (kontrolavehicle.TYP != string.Empty)
                            {
                                car.TYP = string.Empty;
                                kontrolavehicle.TYP = string.Empty;
                                SATAZEOm();
                                editvehicle = true;
                            }
                        }
                    }
                }
                else
                {
                    // With no brand typed on the vehicle, brand and type are emptied, and a stored
                    // type is cleared and saved.
                    _markcode = string.Empty;
                    _brand = string.Empty;
                    if (kontrolavehicle.TYP != string.Empty)
                    {
                        car.TYP = string.Empty;
                        kontrolavehicle.TYP = string.Empty;
                        SATAZEOm();
                        editvehicle = true;
                    }
                }
                /// type
                if (kontrolavehicle.TYP != string.Empty)
                {
                    if (_brand != CONDEF.defOTHERMARK)
                    {
                        // The type match ignores case on both sides and returns the dictionary
                        // spelling. That spelling is what gets stored in TYP_KOD.
                        _brand = XVehMarkType(kontrolavehicle.TYP, lstmarktype);
                        if (_brand != string.Empty)
                        {
                            if (lstmarktype.Count > 0)
                            {
                                if (XVehMarkType(kontrolavehicle.TYP, lstmarktype) == string.Empty)
                                {
                                    _brand = string.Empty;
                                    car.TYP = string.Empty;
                                    kontrolavehicle.TYP = string.Empty;
                                    SATAZEOm();
                                    editvehicle = true;
                                }
                            }
                        }
                        else if (lstmarktype.Count > 0)
                        {
                            if (XVehMarkType(kontrolavehicle.TYP, lstmarktype) == string.Empty)
                            {
                                // The type is not among this brand's types. Yes switches both
                                // brand and type to the "other" codes and keeps the typed values
                                // for the export. No clears the type on the vehicle and saves it.
                                if (TG_MESSAGE.Show(REPLNG.INFO_BRAND_CHALLENGE, REPLNG.INFO_TYPE_UNKNOW + kontrolavehicle.TYP + REPLNG.INFO_TYPE_UNKNOW_2, CONDEF.strYES, CONDEF.strNO) == TG_MESSAGE.TG_MESSAGE_RESULT.TR_OK)
                                {
                                    _brand = ETR.FindMarkTypeOther();
                                    _markcode = ETR.FindMarkOther();
                                }
                                else
                                {
                                    _brand = string.Empty;
                                    car.TYP = string.Empty;
                                    kontrolavehicle.TYP = string.Empty;
                                    SATAZEOm();
                                    editvehicle = true;
                                }
                            }
                        }
                        else if (TG_MESSAGE.Show(REPLNG.INFO_BRAND_CHALLENGE, REPLNG.INFO_BRAND_VEHICLE, CONDEF.strYES, CONDEF.strNO) == TG_MESSAGE.TG_MESSAGE_RESULT.TR_OK)
                        {
                            _brand = ETR.FindMarkTypeOther();
                            _markcode = ETR.FindMarkOther();
                        }
                        else
                        {
                            _brand = string.Empty;
                        }
                    }
                }
                /// not type but error
                else
                {
                    // An empty type still clears and saves car and kontrolavehicle through
                    // SATAZEOm. Every update without a type therefore writes both records and
                    // marks the vehicle for reload.
                    _brand = string.Empty;
                    car.TYP = string.Empty;
                    kontrolavehicle.TYP = string.Empty;
                    SATAZEOm();
                    editvehicle = true;
                }
                /// fill category
                if (_group != string.Empty)
                {
                    // lstgroup is rebuilt only when a category is set. With an empty category it
                    // keeps the list from the last category, which the subcategory picker then
                    // shows.
                    lstgroup = XVehCategory2Type(_group);
                }
                /// subcategory must belong to category
                if (kontrolavehicle.DRUH != string.Empty && _subgroup != string.Empty)
                {
                    if (lstgroup.Count > 0)
                    {
                        // A subcategory is kept only if the current category's list holds an entry
                        // with exactly the same spelling. A case-only difference also drops it. An
                        // empty lstgroup keeps whatever is stored.
                        if (XVehCategory(_subgroup, lstgroup) != _subgroup)
                        {
                            _subgroup = string.Empty;
                        }
                    }
                }
                /// update brand 
                if (_markcode != string.Empty)
                {
                    if (_markcode != CONDEF.defOTHERMARK)
                    {
                        SetValue(REPVARNAME.ZNACKA, Format.Text, _markcode);
                    }
                    else
                    {
                        SetValue(REPVARNAME.ZNACKA, Format.Text, _markcode + REPLNG.INFO_MARKER_NO_CARDB + kontrolavehicle.ZNACKA + REPLNG.INFO_MARKER_CHALLANGE);
                    }
                    SetValue(REPVARNAME.ZNACKA, Format.Color, System.Drawing.Color.Lime);
                }
                else
                {
                    SetValue(REPVARNAME.ZNACKA, Format.Text, REPLNG.INFO_NO_MARKER);
                    SetValue(REPVARNAME.ZNACKA, Format.Color, System.Drawing.Color.Red);
                }
                /// update type
                if (_brand != string.Empty)
                {
                    if (_brand != CONDEF.defOTHERMARK)
                    {
                        SetValue(REPVARNAME.TYP, Format.Text, _brand);
                    }
                    else
                    {
                        SetValue(REPVARNAME.TYP, Format.Text, _brand + REPLNG.INFO_MARKER_NO_CARDB + kontrolavehicle.TYP + REPLNG.INFO_MARKER_CHALLANGE);
                    }
                    SetValue(REPVARNAME.TYP, Format.Color, System.Drawing.Color.Lime);
                }
                else
                {
                    SetValue(REPVARNAME.TYP, Format.Text, REPLNG.INFO_NO_TYPE);
                    SetValue(REPVARNAME.TYP, Format.Color, System.Drawing.Color.Red);
                }
                /// update category  
                if (_group != string.Empty)
                {
                    SetValue(REPVARNAME.KATEGORIE, Format.Text, _group);
                    SetValue(REPVARNAME.KATEGORIE, Format.Color, System.Drawing.Color.Lime);
                }
                else
                {
                    SetValue(REPVARNAME.KATEGORIE, Format.Text, REPLNG.INFO_NO_TYPE);
                    SetValue(REPVARNAME.KATEGORIE, Format.Color, System.Drawing.Color.Red);
                }
                /// update subcategory
                if (_subgroup != string.Empty)
                {
                    SetValue(REPVARNAME.PODKATEGORIE, Format.Text, _subgroup);
                    SetValue(REPVARNAME.PODKATEGORIE, Format.Color, System.Drawing.Color.Lime);
                }
                else
                {
                    SetValue(REPVARNAME.PODKATEGORIE, Format.Text, REPLNG.INFO_NO_CATEGORY);
                    SetValue(REPVARNAME.PODKATEGORIE, Format.Color, System.Drawing.Color.Red);
                }
            }
            /// fixed value
            kontrolavehicle.Params.SetString(REPVARNAME.STAT_RIDICE, _driverstateother);
            kontrolavehicle.Params.SetString(REPVARNAME.STAT_VOZIDLA, _carstateother);
            kontrolavehicle.Params.SetString(REPVARNAME.STK_MAIN_SIT_ROW_EVB, _ownerstatedetect);
            kontrolavehicle.Params.SetString(REPVARNAME.ZNACKA_KOD, _markcode);
            kontrolavehicle.Params.SetString(REPVARNAME.TYP_KOD, _brand);
            // The location is set only when the inspection has one; otherwise the item keeps its
            // template text.
            if (kontrola.MISTO_KONTROLY != string.Empty)
            {
                SetValue(REPVARNAME.STK_LOCATION, Format.Text, kontrola.MISTO_KONTROLY);
            }
            // ToLocalTime treats a DateTime of Unspecified kind as UTC, so CAS is shown shifted by
            // the local offset unless it is stored as local.
            DateTime checkTime = kontrola.CAS;
            checkTime = checkTime.ToLocalTime();
            // The date and the hour are shown from the same converted time, in the machine's short
            // formats.
            SetValue(REPVARNAME.TIME_DATE, Format.Text, checkTime.ToShortDateString());
            checkTime = kontrola.CAS;
            checkTime = checkTime.ToLocalTime();
            SetValue(REPVARNAME.TIME_HOUR, Format.Text, checkTime.ToShortTimeString());
            // The plate line is the vehicle's country text, three spaces from defSpace3, then the
            // plate.
            SetValue(REPVARNAME.STK_PLATE, Format.Text, bbSTAT.STR_STAT(kontrolavehicle.STATEVID) + CONDEF.defSpace3 + kontrolavehicle.SPZ);
            // The VIN is passed as a one-element table.
            r9XX.SetValueTable(this, REPVARNAME.STK_BODY_ID, new string[] { car.VYRCISVIN });

            // All lstcar items are emptied first so that only the one matching DRUH ends up
            // ticked. Trace: DRUH "TYP_VOZ_NAKLADNI" ticks that item and empties
            // TYP_VOZ_OSOBNI_STR.
            foreach (var item in lstcar)
            {
                SetValue(item, Format.Text, string.Empty);
            }
            // The lstpui options start hidden and empty on every pass.
            foreach (var item in lstpui)
            {
                SetValue(item, Format.Text, string.Empty);
                SetValue(item, Format.Visible, false);
            }
            if (lstcar.Contains(kontrolavehicle.DRUH))
            {
                if (kontrolavehicle.DRUH != string.Empty)
                {
                    SetValue(kontrolavehicle.DRUH, Format.Text, CONDEF.defCheckActive);
                    SetValue("TYP_VOZ_OSOBNI_STR", Format.Text, string.Empty);
                }
            }
            else
            {
                // An empty DRUH is not in lstcar, so it ends up in the last branch and ticks
                // TYP_VOZ_OSOBNI_STR. Only the exact "TYP_VOZ_STROJ", ignoring surrounding spaces,
                // shows the lstpui options.
                if (kontrolavehicle.DRUH.Trim() == "TYP_VOZ_STROJ")
                {
                    foreach (var item in lstpui)
                    {
                        SetValue(item, Format.Visible, true);
                        // Each option shows its stored tick from the params.
                        rXXX.SetValue(this, kontrolavehicle, item);
                    }
                }
                else
                {
                    SetValue("TYP_VOZ_OSOBNI_STR", Format.Text, CONDEF.defCheckActive);
                }
            }
            // Shows the last-MOT km from the params.
            r9XX.SetValueDoubleKmActive(this, kontrolavehicle, REPVARNAME.TSKREP_LAST_MOT);
            // The owner line joins name, country, postcode, city and street in that order.
            StringBuilder sbowner = new StringBuilder();
            // The vehicle's own company is used as owner only when it is set (non-zero) and
            // differs from the inspected company. Otherwise the inspection's company fields fill
            // the owner line.
            if (car.ID_FIRMY != 0 && car.ID_FIRMY != kontrola.ID_FIRMY)
            {
                // BEZEOi records which source filled the owner line; the export and the next
                // pass's owner-country block follow it.
                BEZEOi = true;
                using (var database = appinfo.Database.CreateCommander())
                {
                    firma = bbFIRMA.LoadByID(database, car.ID_FIRMY);
                    sbowner.Append(Fmt.TextOddCarkou(new string[] { firma.NAZEV, firma.STR_STAT, firma.PSC, firma.MESTO, firma.ULICE }));
                }
            }
            else
            {
                BEZEOi = false;
                sbowner.Append(Fmt.TextOddCarkou(new string[] { kontrola.FRM_NAZEV, kontrola.FRM_STAT_STR, kontrola.FRM_PSC, kontrola.FRM_MESTO, kontrola.FRM_ULICE }));
            }
            SetValue(REPVARNAME.STK_OWNER_DRIVER, Format.Text, sbowner.ToString());
            // An empty eurolicence is shown from the inspection through r9XX.SetValue; otherwise
            // the stored text is shown as a table.
            if (kontrola.FRM_EUROLICENCE == string.Empty)
            {
                r9XX.SetValue(this, kontrola, REPVARNAME.TSK_EURO_LICENCE);
            }
            else
            {
                r9XX.SetValueTable(this, REPVARNAME.TSK_EURO_LICENCE, kontrola.FRM_EUROLICENCE);
            }
            // With no driver loaded, the licence item keeps its template text.
            if (kontroladriver != null)
            {
                SetValue(REPVARNAME.STK_DRIVER_LICENSE, Format.Text, kontroladriver.STR_RIDIC);
            }
            // The ADR_INFO_NO_FORM note stays visible while the user's CDMV text is empty.
            if (controlauzivatel.Params.GetString(ReportID + "CDMV") == string.Empty)
            {
                SetValue(REPVARNAME.STKREP_ADR_INFO_NO_FORM, Format.Visible, true);
            }
            else
            {
                SetValue(REPVARNAME.STKREP_ADR_INFO_NO_FORM, Format.Visible, false);
            }
            //
            lstchecks = r9XX.STR_LIST(kontrolavehicle.Params.GetString(ReportID + "CDEADR"), CONDEF.defORSeparator);
            List<string> lstnumber = new List<string>();
            List<string> lstnumbertotal = new List<string>();
            // A check's chapter is the text before its first dot, so "3.1.2" counts for chapter
            // "3". lstnumber gets every chapter that has any check. lstnumbertotal gets only
            // chapters with at least one check whose relevance is not defLowLightCheck. Each
            // chapter appears once in each list.
            foreach (var item in lstchecks)
            {
                string[] aux = item.Split('.');
                if (!lstnumber.Contains(aux[0]))
                {
                    lstnumber.Add(aux[0]);
                }
                if (STK.GetRelevance(ReportID, item) != CONDEF.defLowLightCheck)
                {
                    if (!lstnumbertotal.Contains(aux[0]))
                    {
                        lstnumbertotal.Add(aux[0]);
                    }
                }
            }
            // Chapters 0 to 10 are checked. OF ticks are only ever set here, never cleared, while
            // TSK ticks are set or cleared to match. Trace: checks 3.1 with relevance
            // defLowLightCheck and 5.2 with another relevance set OF3 and OF5, set TSK5 and clear
            // TSK3.
            for (int i = 0; i < 11; i++)
            {
                if (lstnumber.Contains(i.ToString()))
                {
                    kontrolavehicle.Params.SetString(REPVARNAME.STK_DEFECT_OF + i.ToString(), CONDEF.defCheckActive);
                }
                if (lstnumbertotal.Contains(i.ToString()))
                {
                    kontrolavehicle.Params.SetString(REPVARNAME.STK_DEFECT_TSK + i.ToString(), CONDEF.defCheckActive);
                }
                else
                {
                    kontrolavehicle.Params.SetString(REPVARNAME.STK_DEFECT_TSK + i.ToString(), string.Empty);
                }
            }
            // Runs after the loop so the chapter items show the params just written.
            UpdateCheck();
            // Block A lists the defect codes and the result ticks.
            AddBlock(REPBLOCK.BLOCK_A);
            STKErr stkerr = null;
            StringBuilder sb = new StringBuilder();
            foreach (var item in lstchecks)
            {
                // Each check code is resolved to its code, relevance and page parent for this
                // report.
                stkerr = STK.GetCaption(ReportID, item);
                if (!lstrelevance.Contains(stkerr.Relevance))
                {
                    // Checks under page parent "10" never count toward lstrelevance. They still
                    // reach lstdefects and the code text, but they cannot drive the warning level
                    // or the result ticks below.
                    if (stkerr.PageParent != "10")
                    {
                        lstrelevance.Add(stkerr.Relevance);
                    }
                }
                if (!lstdefects.Contains(stkerr.PageParent))
                {
                    lstdefects.Add(stkerr.PageParent);
                }
                if (BEZEO)
                {
                    // With BEZEO, each code is followed by the document marker, its relevance and
                    // the OK marker; without it only the codes are listed. Entries are joined with
                    // defSpace3.
                    sb = r9XX.STR_LISTAPP(sb, stkerr.Kod + CONDEF.NaipsCheckDocument + stkerr.Relevance + CONDEF.NaipsCheckOK, CONDEF.defSpace3);
                }
                else
                {
                    sb = r9XX.STR_LISTAPP(sb, stkerr.Kod, CONDEF.defSpace3);
                }
            }
            // When the setup does not limit defect deletion, the three result ticks show what is
            // stored and the user toggles them; otherwise they are derived below.
            if (!NaipsSetup.LimitTestDefectDel())
            {
                r9XX.SetValue(this, kontrolavehicle, REPVARNAME.STKREP_DEF_LOC_OFMSG_COR);
                r9XX.SetValue(this, kontrolavehicle, REPVARNAME.STKREP_DEF_CDEADR_MSG3);
                r9XX.SetValue(this, kontrolavehicle, REPVARNAME.STKREP_DEF_CDEADR_MSG);
            }
            else
            {
                SetValue(REPVARNAME.STKREP_DEF_LOC_OFMSG_COR, Format.Color, Color.DarkOrange);
                SetValue(REPVARNAME.STKREP_DEF_CDEADR_MSG3, Format.Color, Color.DarkOrange);
                SetValue(REPVARNAME.STKREP_DEF_CDEADR_MSG, Format.Color, Color.DarkOrange);
                // Done and not bad ticks the OK result; done and bad ticks MSG3; not done clears
                // all three, in both the report and the params.
                if (STK.GetTSKDone(ReportID, kontrolavehicle))
                {
                    if (!STK.GetTSKBad(ReportID, kontrolavehicle))
                    {
                        SetValue(REPVARNAME.STKREP_DEF_LOC_OFMSG_COR, Format.Text, CONDEF.defCheckActive);
                        SetValue(REPVARNAME.STKREP_DEF_CDEADR_MSG3, Format.Text, string.Empty);
                        SetValue(REPVARNAME.STKREP_DEF_CDEADR_MSG, Format.Text, string.Empty);
                        kontrolavehicle.Params.SetString(REPVARNAME.STKREP_DEF_LOC_OFMSG_COR, CONDEF.defCheckActive);
                        kontrolavehicle.Params.SetString(REPVARNAME.STKREP_DEF_CDEADR_MSG3, string.Empty);
                        kontrolavehicle.Params.SetString(REPVARNAME.STKREP_DEF_CDEADR_MSG, string.Empty);
                    }
                    else
                    {
                        SetValue(REPVARNAME.STKREP_DEF_LOC_OFMSG_COR, Format.Text, string.Empty);
                        SetValue(REPVARNAME.STKREP_DEF_CDEADR_MSG3, Format.Text, CONDEF.defCheckActive);
                        kontrolavehicle.Params.SetString(REPVARNAME.STKREP_DEF_LOC_OFMSG_COR, string.Empty);
                        kontrolavehicle.Params.SetString(REPVARNAME.STKREP_DEF_CDEADR_MSG3, CONDEF.defCheckActive);
                    }
                }
                else
                {
                    SetValue(REPVARNAME.STKREP_DEF_LOC_OFMSG_COR, Format.Text, string.Empty);
                    SetValue(REPVARNAME.STKREP_DEF_CDEADR_MSG3, Format.Text, string.Empty);
                    SetValue(REPVARNAME.STKREP_DEF_CDEADR_MSG, Format.Text, string.Empty);
                    kontrolavehicle.Params.SetString(REPVARNAME.STKREP_DEF_LOC_OFMSG_COR, string.Empty);
                    kontrolavehicle.Params.SetString(REPVARNAME.STKREP_DEF_CDEADR_MSG3, string.Empty);
                    kontrolavehicle.Params.SetString(REPVARNAME.STKREP_DEF_CDEADR_MSG, string.Empty);
                }
                // The display and the stored params can disagree from here on. The relevance rules
                // below only change the displayed texts, and the params written above stay as they
                // are. The export gate reads the params, not what is shown.
                if (lstrelevance.Contains(CONDEF.defCross) || lstrelevance.Contains(CONDEF.defFailPermanent))
                {
                    SetValue(REPVARNAME.STKREP_DEF_CDEADR_MSG3, Format.Text, CONDEF.defCheckActive);
                    SetValue(REPVARNAME.STKREP_DEF_CDEADR_MSG, Format.Text, CONDEF.defCheckActive);
                    SetValue(REPVARNAME.STKREP_DEF_LOC_OFMSG_COR, Format.Text, string.Empty);
                }
                else
                {
                    SetValue(REPVARNAME.STKREP_DEF_LOC_OFMSG_COR, Format.Text, CONDEF.defCheckActive);
                    SetValue(REPVARNAME.STKREP_DEF_CDEADR_MSG3, Format.Text, string.Empty);
                    SetValue(REPVARNAME.STKREP_DEF_CDEADR_MSG, Format.Text, string.Empty);
                }
                // With neither relevance present, LST_WARNING keeps its template text.
                if (lstrelevance.Contains(CONDEF.defFailPermanent))
                {
                    SetValue("LST_WARNING", Format.Text, "LST_ADVERTISEMENT_FULL_ENOUGH");
                }
                else if (lstrelevance.Contains(CONDEF.defCross))
                {
                    SetValue("LST_WARNING", Format.Text, "LST_ADVERTISEMENT_PARTIALLY");
                }
            }
            // The PDF block holds the document-only choice and the defect text.
            AddBlock(REPBLOCK.BLOCK_PDF);
            if (BEZEO)
            {
                SetValue(REPVARNAME.TSK_DOC_ONLY, Format.Text, METHREP.REP_TSK_STR2);
            }
            else
            {
                SetValue(REPVARNAME.TSK_DOC_ONLY, Format.Text, METHREP.REP_TSK_STR1);
            }
            string selected = string.Empty;
            // The relevance text is added only when the setup enables it. Otherwise selected stays
            // empty.
            if (NaipsSetup.ShowRelevanceText())
            {
                if (lstrelevance.Contains(CONDEF.defFailPermanent))
                {
                    selected = METHREP.REP_TSK_STR3;
                }
                else if (lstrelevance.Contains(CONDEF.defCross))
                {
                    selected = METHREP.REP_TSK_STR4;
                }
                else
                {
                    selected = string.Empty;
                }
            }
            if (sb.Length > 0)
            {
                // The defect text is built from the check codes, then the relevance text, then
                // NaipsCreated and the stored free text. An empty check list shows only the stored
                // text.
                SetValue(REPVARNAME.STKREP_DEF_LOC_OFMSG, Format.Text, sb.ToString() + selected + CONDEF.NaipsCreated + kontrolavehicle.Params.GetString(REPVARNAME.STKREP_DEF_LOC_OFMSG));
            }
            else
            {
                r9XX.SetValue(this, kontrolavehicle, REPVARNAME.STKREP_DEF_LOC_OFMSG);
            }
            AddBlock(REPBLOCK.BLOCK_SIGN);
            // With the no-km tick, the km value entered separately is shown and is also used as
            // the BLOCK_NO_KM title.
            if (kontrolavehicle.Params.GetString(REPVARNAME.STKREP_NO_KM_IN_METER) == CONDEF.defCheckActive)
            {
                SetValue(REPVARNAME.STKREP_NO_KM_IN_METER, Format.Text, REPLNG.INFO_DONTREAD_ODOMETER);
                AddBlock(REPBLOCK.BLOCK_NO_KM);
                r9XX.SetValueDouble(this, kontrolavehicle, REPVARNAME.STK_ODO_2KM);
                // The km value is read back from the report after SetValueDouble formats it, so
                // the title uses the shown form.
                if (GetValue(REPVARNAME.STK_ODO_2KM, Format.Text) != string.Empty)
                {
                    SetValue(REPBLOCK.BLOCK_NO_KM, Format.Text, GetValue(REPVARNAME.STK_ODO_2KM, Format.Text) + METHREP.STR_KM);
                }
            }
            else
            {
                SetValue(REPVARNAME.STKREP_NO_KM_IN_METER, Format.Text, REPLNG.INFO_ODOMETER);
            }
            // The title block carries the user data, the centre, the mode and the driver name.
            AddBlock(REPBLOCK.BLOCK_TITLE);
            r9XX.UserSet(this, controlauzivatel);
            _eventcountry = NaipsSetup.InspectionCentre();
            // dictstredisko is only filled in MakeReport on the first make. A reopened report
            // fills it here on first use.
            if (dictstredisko.Count == 0)
            {
                dictstredisko = ETR.StrediskoFill(dictstredisko);
            }
            // errmessage holds the centre key, not a message. It is empty when the configured
            // centre is not among the dictionary values, and it is written as the centre id in the
            // export.
            errmessage = GetString(_eventcountry, dictstredisko);
            if (errmessage == string.Empty)
            {
                SetValue(REPVARNAME.INFO_EVENT_COUNTRY, Format.Text, LNG.UnknowCentre);
                SetValue(REPVARNAME.INFO_EVENT_COUNTRY, Format.Color, Color.Orchid);
            }
            else
            {
                SetValue(REPVARNAME.INFO_EVENT_COUNTRY, Format.Text, _eventcountry);
                SetValue(REPVARNAME.INFO_EVENT_COUNTRY, Format.Color, Color.Lime);
            }
            // An empty mode shows the manual-mode text without setting a colour and leaves
            // INFO_DRIVER_NAME untouched.
            if (kontrolavehicle.Params.GetString(REPVARNAME.STK_MODE) == string.Empty)
            {
                SetValue(REPVARNAME.STK_MAIN_ORIGIN, Format.Text, REPLNG.INFO_MANUAL_MODE);
            }
            else if (kontrolavehicle.Params.GetString(REPVARNAME.STK_MODE) == CONDEF.strREAL)
            {
                SetValue(REPVARNAME.STK_MAIN_ORIGIN, Format.Text, REPLNG.INFO_AUTOMATIC_EUROLICENCE_MODE);
                SetValue(REPVARNAME.STK_MAIN_ORIGIN, Format.Color, Color.Lime);
                // The driver name gets a suffix that depends on the mode; without a driver it is
                // emptied.
                if (kontroladriver != null)
                {
                    SetValue(REPVARNAME.INFO_DRIVER_NAME, Format.Text, kontroladriver.STR_RIDIC + MISD.IN_DRIVE_LICENCE2);
                }
                else
                {
                    SetValue(REPVARNAME.INFO_DRIVER_NAME, Format.Text, string.Empty);
                }
            }
            else if (kontrolavehicle.Params.GetString(REPVARNAME.STK_MODE) == CONDEF.strMANUAL)
            {
                SetValue(REPVARNAME.STK_MAIN_ORIGIN, Format.Text, REPLNG.INFO_MANUAL_EUROLICENCE_MODE);
                SetValue(REPVARNAME.STK_MAIN_ORIGIN, Format.Color, Color.Orange);
                if (kontroladriver != null)
                {
                    SetValue(REPVARNAME.INFO_DRIVER_NAME, Format.Text, kontroladriver.STR_RIDIC + MISD.IN_NOT_DRIVE_LICENCE);
                }
                else
                {
                    SetValue(REPVARNAME.INFO_DRIVER_NAME, Format.Text, string.Empty);
                }
            }
            // The TSK-only block and the coral defect highlights appear only while BEZEOm is
            // false. METHREP.TSK_TITLE is never highlighted.
            if (!BEZEOm)
            {
                AddBlock(REPBLOCK.BLOCK_TSK_ONLY);
                foreach (var item in lstdefects)
                {
                    if (item != METHREP.TSK_TITLE)
                    {
                        // Trace: a check with page parent "4" colours STK_DEFECT4.
                        SetValue(REPVARNAME.STK_DEFECT + item, Format.BackColor, Color.Coral);
                    }
                }
            }
        }

        /// <summary>
        /// Called once per vehicle from MakeReport's first-time block. Only one of NONE or OF is
        /// set per chapter and the other stays as stored. Since UpdateReport never clears OF ticks,
        /// chapters seeded as OF stay ticked until a no-defect click clears them.
        /// </summary>
        private void PrednaplneniZnacky()
        {
            // With no interval set for the user, every chapter starts as "no defect". Otherwise
            // every chapter starts as checked. All 11 chapters from 0 to 10 are seeded.
            string Interval = controlauzivatel.Params.GetString(REPVARNAME.STK_INTERVAL);
            for (int i = 0; i < 11; i++)
            {
                if (Interval == string.Empty)
                {
                    kontrolavehicle.Params.SetString(REPVARNAME.STK_DEFECT_NONE + i.ToString(), CONDEF.defCheckActive);
                }
                else
                {
                    kontrolavehicle.Params.SetString(REPVARNAME.STK_DEFECT_OF + i.ToString(), CONDEF.defCheckActive);
                }
            }
        }

        /// <summary>
        /// update check text
        /// </summary>
        public void UpdateCheck()
        {
            // Refreshes the OF and TSK ticks of chapters 0 to 10 from the params, so it has to run
            // after UpdateReport has set them.
            for (int i = 0; i < 11; i++)
            {
                r9XX.SetValue(this, kontrolavehicle, REPVARNAME.STK_DEFECT_OF + i.ToString());
                r9XX.SetValue(this, kontrolavehicle, REPVARNAME.STK_DEFECT_TSK + i.ToString());
            }
        }

        /// <summary>
        /// Looks up each current check in the defect register and collects its id. The export click
        /// runs it right before Archive and XmlCreate with no update in between, so the ids
        /// collected here are the ones written.
        /// </summary>
        public void CheckDefectByRegister()
        {
            foreach (var item in lstchecks)
            {
                // Trailing dots are stripped before the register lookup, so "3.1." is looked up as
                // "3.1". The stored check keeps its dots.
                string auxdefcode = item.TrimEnd('.');
                // Lookups of "3.1." and of "3.1" hit the same register entry.
                var xdef = XDefects(auxdefcode);
                if (xdef == null)
                {
                    // An unknown code is only reported to the user. It adds nothing to
                    // lstdefectsdeleted whatever the answer.
                    if (TG_MESSAGE.Show((string)REPLNG.strwarning, REPLNG.INFO_AUTOMATIC_CHEKD + item + REPLNG.INFO_CHALLENGE, (string)REPLNG.strbutok) != TG_MESSAGE.TG_MESSAGE_RESULT.TR_OK)
                    {
                        continue;
                    }
                }
                else
                {
                    // Each matched check adds its register id, so the same code checked twice
                    // yields two entries. The list is cleared at the start of every UpdateReport,
                    // so it only holds what was collected since the last update.
                    lstdefectsdeleted.Add(xdef.pk_defectID);
                }
            }
        }
        /// <summary>
        /// Handles a click on a chapter's defect tick; name is the tick's param and count is the
        /// chapter number as text.
        /// </summary>
        private void XCheckYes(string name, string count)
        {
            if (kontrolavehicle.Params.GetString(name) == CONDEF.defCheckActive)
            {
                // Trace: with checks 3.1, 5.2 and 3.4 and count "3", lstnobuild gets 3.1 and 3.4,
                // lstnobuildchange keeps 5.2, and OK stores only 5.2.
                List<string> lstauxitems = r9XX.STR_LIST(kontrolavehicle.Params.GetString(ReportID + "CDEADR"), CONDEF.defORSeparator);
                List<string> lstnobuild = new List<string>();
                List<string> lstnobuildchange = new List<string>();
                foreach (var item in lstauxitems)
                {
                    // The chapter is compared as whole text, so chapter "1" does not take check
                    // 10.2.
                    if (item.Split('.')[0] == count)
                    {
                        if (!lstnobuild.Contains(item))
                        {
                            lstnobuild.Add(item);
                        }
                    }
                    else
                    {
                        lstnobuildchange.Add(item);
                    }
                }
                // A chapter with no checks is unticked at once without a question.
                if (lstnobuild.Count > 0)
                {
                    // Cancel leaves everything untouched: the chapter stays ticked and its checks
                    // stay. OK removes every check of this chapter and keeps the rest in their
                    // original order.
                    if (TG_MESSAGE.Show((string)REPLNG.strwarning, REPLNG.INFO_ADR_CHALANGE_NO + r9XX.STR_LIST(lstnobuild, CONDEF.defORSeparator), (string)REPLNG.strbutok, (string)REPLNG.strbutstorno) == TG_MESSAGE.TG_MESSAGE_RESULT.TR_CANCEL)
                    {
                        return;
                    }
                    kontrolavehicle.Params.SetString(ReportID + "CDEADR", r9XX.STR_LIST(lstnobuildchange, CONDEF.defORSeparator));
                }
                // Unticking a chapter's defect tick ticks its no-defect item, so this handler
                // leaves the chapter marked one way or the other.
                kontrolavehicle.Params.SetString(name, string.Empty);
                kontrolavehicle.Params.SetString(REPVARNAME.STK_DEFECT_NONE + count, CONDEF.defCheckActive);
                return;
            }
            // Ticking a YES chapter clears that chapter's NONE tick, so the two are never set
            // together by this handler.
            kontrolavehicle.Params.SetString(name, CONDEF.defCheckActive);
            kontrolavehicle.Params.SetString(REPVARNAME.STK_DEFECT_NONE + count, string.Empty);
        }

        /// <summary>
        /// Handles a click on a chapter's no-defect tick; name is the tick's param and number is
        /// the chapter as text.
        /// </summary>
        public void XCheckNo(string name, string number)
        {
            // Unticking "no defect" only clears the tick and raises the ReportID + "CDDEF" +
            // number param. Checks and OF flags are left alone.
            if (kontrolavehicle.Params.GetString(name) == CONDEF.defCheckActive)
            {
                kontrolavehicle.Params.SetString(name, string.Empty);
                kontrolavehicle.Params.SetString(ReportID + "CDDEF" + number, CONDEF.defCheckActive);
            }
            else
            {
                List<string> lstauxitems = r9XX.STR_LIST(kontrolavehicle.Params.GetString(ReportID + "CDEADR"), CONDEF.defORSeparator);
                // The chapter's checks are split off exactly as in XCheckYes, including the
                // whole-text chapter compare.
                if (lstauxitems.Count > 0)
                {
                    List<string> lstnobuild = new List<string>();
                    List<string> lstnobuildchange = new List<string>();
                    foreach (var item in lstauxitems)
                    {
                        if (item.Split('.')[0] == number)
                        {
                            if (!lstnobuild.Contains(item))
                            {
                                lstnobuild.Add(item);
                            }
                        }
                        else
                        {
                            lstnobuildchange.Add(item);
                        }
                    }
                    if (lstnobuild.Count > 0)
                    {
                        // Ticking "no defect" for a chapter that still has checks asks to delete
                        // them first. Cancel aborts before the tick is stored.
                        if (TG_MESSAGE.Show((string)REPLNG.strwarning, REPLNG.INFO_ADR_CHALANGE_NO + r9XX.STR_LIST(lstnobuild, CONDEF.defORSeparator), (string)REPLNG.strbutok, (string)REPLNG.strbutstorno) == TG_MESSAGE.TG_MESSAGE_RESULT.TR_CANCEL)
                        {
                            return;
                        }
                        kontrolavehicle.Params.SetString(ReportID + "CDEADR", r9XX.STR_LIST(lstnobuildchange, CONDEF.defORSeparator));
                    }
                }
                // The OF tick is cleared together with the checks. UpdateReport sets it again only
                // if the chapter still has checks.
                kontrolavehicle.Params.SetString(name, CONDEF.defCheckActive);
                kontrolavehicle.Params.SetString(REPVARNAME.STK_DEFECT_OF + number, string.Empty);
            }
        }

        /// <summary>
        /// Lists the chapter's checks in the same warning as XCheckYes, but changes nothing and
        /// ignores the answer.
        /// </summary>
        private void XCheckChecker(string number)
        {
            List<string> lstauxitems = r9XX.STR_LIST(kontrolavehicle.Params.GetString(ReportID + "CDEADR"), CONDEF.defORSeparator);
            List<string> lstnobuild = new List<string>();
            List<string> lstnobuildchange = new List<string>();
            foreach (var item in lstauxitems)
            {
                if (item.Split('.')[0] == number)
                {
                    if (!lstnobuild.Contains(item))
                    {
                        lstnobuild.Add(item);
                    }
                }
                else
                {
                    lstnobuildchange.Add(item);
                }
            }
            if (lstnobuild.Count > 0)
            {
                TG_MESSAGE.Show((string)REPLNG.strwarning, REPLNG.INFO_ADR_CHALANGE_NO + r9XX.STR_LIST(lstnobuild, CONDEF.defORSeparator), (string)REPLNG.strbutok, (string)REPLNG.strbutstorno);
                return;
            }
        }
        /// <summary>
        /// Both records are saved even when only one of them changed.
        /// </summary>
        private void SATAZEOm()
        {
            // Car and inspected vehicle are saved together through one commander. Callers then set
            // editvehicle so the next update reloads the vehicle.
            using (var database = appinfo.Database.CreateCommander())
            {
                car.Update(database);
                kontrolavehicle.Update(database);
            }
        }

        ///
        ///Report Work Call
        ///
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Clicks on the licence, plate, country and VIN items raise a report event for the
            // host and then set the flag that the next update acts on.
            if (item.Name == REPVARNAME.STK_DRIVER_LICENSE)
            {
                DoReportEvent(REPVARNAME.EVENT_DRIVER_WRITE, null);
                _editdriver = true;
            }
            if (item.Name == REPVARNAME.STK_PLATE || item.Name == REPVARNAME.STAT_VOZIDLA)
            {
                DoReportEvent(REPVARNAME.EVENT_REPORT_UPDATE, null);
                editvehicle = true;
            }
            // Owner and eurolicence clicks only raise an event; no reload flag is set.
            if (item.Name == REPVARNAME.STK_OWNER_DRIVER || item.Name == REPVARNAME.TSK_EURO_LICENCE)
            {
                DoReportEvent(REPVARNAME.EVENT_VEHICLE_EDIT, null);
            }
            if (item.Name == REPVARNAME.STK_LOCATION)
            {
                // The location click raises the register-edit event.
                DoReportEvent(REPVARNAME.EVENT_REGISTER_EDIT, null);
            }
            if (item.Name == REPVARNAME.STK_BODY_ID)
            {
                DoReportEvent(REPVARNAME.EVENT_REPORT_UPDATE, null);
                editvehicle = true;
            }
            // Edits the performer name in the user's params; _edituser makes the next update
            // reload the user.
            if (item.Name == REPVARNAME.STK_PERFORMER_NAME)
            {
                rXXX.XTextDB(appinfo, controlauzivatel, item.Name, ref _edituser);
            }
            if (item.Name == REPVARNAME.TSKREP_HOUR_MINUTE)
            {
                // BEZEOm only lives in memory, so the hour-minute toggle resets when the report
                // object is recreated.
                BEZEOm = !BEZEOm;
            }
            /*******************************************/
            if (item.Name == "TYP_VOZIDLA_POVOLENI_UNIKU_TAX")
            {
                rXXX.XCheck(kontrolavehicle, item.Name);
            }
            if (item.Name == "TYP_VOZIDLA_POVOLENI_UNIKU_TAXIDOPRAV")
            {
                rXXX.XCheck(kontrolavehicle, item.Name);
            }
            if (item.Name == "TYP_VOZIDLA_POVOLENI_UNIKU_SKOLNIDOPRAV")
            {
                rXXX.XCheck(kontrolavehicle, item.Name);
            }
            if (item.Name == "TYP_VOZIDLA_POVOLENI_UNIKU_HENDIDOPRAV")
            {
                rXXX.XCheck(kontrolavehicle, item.Name);
            }
            if (item.Name == "TYP_VOZIDLA_POVOLENI_UNIKU_SPECIALNIPREVOZ")
            {
                rXXX.XCheck(kontrolavehicle, item.Name);
            }
            if (item.Name == "TYP_VOZIDLA_POVOLENI_UNIKU_UZAVERDOPRAV")
            {
                rXXX.XCheck(kontrolavehicle, item.Name);
            }
            /*******************************************/
            /// defects 
            if (item.Name == METHREP.CDDEFOP)
            {
                XCheckNo(item.Name, "0");
            }
            if (item.Name == METHREP.CDDEFPCA)
            {
                XCheckNo(item.Name, "1");
            }
            if (item.Name == METHREP.CDDEFVLS)
            {
                XCheckNo(item.Name, "2");
            }
            if (item.Name == METHREP.CDDEFVC)
            {
                XCheckNo(item.Name, "3");
            }
            if (item.Name == METHREP.CDDEFHLCSIV)
            {
                XCheckNo(item.Name, "4");
            }
            if (item.Name == METHREP.CDDEFSL)
            {
                XCheckNo(item.Name, "5");
            }
            if (item.Name == METHREP.CDDEFHL)
            {
                XCheckNo(item.Name, "6");
            }
            if (item.Name == METHREP.CDDEFDF)
            {
                XCheckNo(item.Name, "7");
            }
            if (item.Name == METHREP.CDDEFPOB)
            {
                XCheckNo(item.Name, "8");
            }
            if (item.Name == METHREP.CDDEFASP)
            {
                XCheckNo(item.Name, "9");
            }
            if (item.Name == METHREP.CDDEFEVB)
            {
                XCheckNo(item.Name, "10");
            }
            if (item.Name == METHREP.CDEADROP)
            {
                XCheckYes(item.Name, "0");
            }
            if (item.Name == METHREP.CDEADRPCA)
            {
                XCheckYes(item.Name, "1");
            }
            if (item.Name == METHREP.CDEADRVLS)
            {
                XCheckYes(item.Name, "2");
            }
            if (item.Name == METHREP.CDEADRVC)
            {
                XCheckYes(item.Name, "3");
            }
            if (item.Name == METHREP.CDEADRHLCSIV)
            {
                XCheckYes(item.Name, "4");
            }
            if (item.Name == METHREP.CDEADRSL)
            {
                XCheckYes(item.Name, "5");
            }
            if (item.Name == METHREP.CDEADRHL)
            {
                XCheckYes(item.Name, "6");
            }
            if (item.Name == METHREP.CDEADRDF)
            {
                XCheckYes(item.Name, "7");
            }
            if (item.Name == METHREP.CDEADRPOB)
            {
                XCheckYes(item.Name, "8");
            }
            if (item.Name == METHREP.CDEADRASP)
            {
                XCheckYes(item.Name, "9");
            }
            if (item.Name == METHREP.CDEADREVB)
            {
                XCheckYes(item.Name, "10");
            }
            /*******************************************/
            if (item.Name == REPVARNAME.TSK_NO_DOCUMENT)
            {
                // The param is stored before the question is asked, so the no-document mark stays
                // even when the user answers no.
                BEZEOm2 = true;
                kontrolavehicle.Params.SetString(REPVARNAME.STKREP_ADR_EDIT_MARK, CONDEF.defCheckActive);
                if (TG_MESSAGE.Show(REPLNG.INFO_TSK_NO_DOCUMENT, REPLNG.INFO_CLOSE_INTERVAL, CONDEF.strYES, CONDEF.strNO) == TG_MESSAGE.TG_MESSAGE_RESULT.TR_OK)
                {
                    DoReportEvent(REPVARNAME.EVENT_REPORT_UPDATE, null);
                    editvehicle = true;
                }
            }
            // Edits the odometer text stored in the params.
            if (item.Name == "STK_ODO_KM")
            {
                rXXX.XText(kontrolavehicle, item.Name);
            }
            // Toggles STKREP_DOC_ONLY, which sets BEZEO on the next update.
            if (item.Name == REPVARNAME.TSK_DOC_ONLY)
            {
                rXXX.XCheck(kontrolavehicle, REPVARNAME.STKREP_DOC_ONLY);
            }

            /*******************************************/
            /// editeovatelne informace
            if (item.Name == REPVARNAME.INFO_SETTINGS)
            {
                BEZEOl = false;
                rXXX.XSet(new string[] { REPVARNAME.STKREP_ADR_INFO_COUNTRY, REPVARNAME.STKREP_ADR_INFO_CENTRE }, ref _iSetting);
            }
            // Hands the vehicle and its data to the odometer service helper.
            if (item.Name == REPVARNAME.TSKREP_LAST_MOT)
            {
                rXXX.OdoService(kontrolavehicle, dataCar);
            }
            // The brand picker opens only while no brand is resolved; once one is, a click only
            // redraws.
            if (item.Name == REPVARNAME.ZNACKA)
            {
                if (!BEZEOl)
                {
                    TG_MESSAGE.Show(CONDEF.strINFO, REPLNG.INFO_NO_DICTS_LOADED, CONDEF.strOK);
                }
                else if (_markcode == string.Empty)
                {
                    // ShowDialog refuses a form that is already visible, so the picker is hidden
                    // before it is shown.
                    using (frmReportComboFilt fmark = new frmReportComboFilt(Extensions.CodeListXml.VehicleMarks))
                    {
                        fmark.Visible = false;
                        if (fmark.ShowDialog() == DialogResult.OK)
                        {
                            // The picked brand is saved as ZNACKA on both records; the next update
                            // matches it again and stores the result in ZNACKA_KOD.
                            _markcode = fmark.ITEM;
                            car.ZNACKA = _markcode;
                            kontrolavehicle.ZNACKA = _markcode;
                            SATAZEOm();
                            editvehicle = true;
                        }
                    }
                }
            }
            // The type picker needs a resolved brand with at least one type.
            if (item.Name == REPVARNAME.TYP)
            {
                if (_markcode != string.Empty)
                {
                    if (lstmarktype.Count > 0)
                    {
                        using (frmReportComboFilt ftype = new frmReportComboFilt(lstmarktype))
                        {
                            ftype.Visible = false;
                            if (ftype.ShowDialog() == DialogResult.OK)
                            {
                                // The picked type is stored in three places: TYP_KOD, the car and
                                // the inspected vehicle. They must agree, or the next update
                                // re-matches TYP against a different value.
                                _brand = ftype.ITEM;
                                kontrolavehicle.Params.SetString(REPVARNAME.TYP_KOD, _brand);
                                car.TYP = _brand;
                                kontrolavehicle.TYP = _brand;
                                SATAZEOm();
                                editvehicle = true;
                            }
                        }
                    }
                    else
                    {
                        TG_MESSAGE.Show(CONDEF.strINFO, REPLNG.INFO_NO_TYPES_FOR_MARK, CONDEF.strOK);
                    }
                }
                else
                {
                    TG_MESSAGE.Show(CONDEF.strINFO, REPLNG.INFO_SELECT_MARK, CONDEF.strOK);
                }
            }
            // The category picker lists every vehicle type from the dictionaries.
            if (item.Name == REPVARNAME.KATEGORIE)
            {
                if (!BEZEOl)
                {
                    TG_MESSAGE.Show(CONDEF.strINFO, REPLNG.INFO_NO_DICTS_LOADED, CONDEF.strOK);
                }
                else
                {
                    using (frmReportComboFilt fgroup = new frmReportComboFilt(Extensions.CodeListXml.VehicleTypes))
                    {
                        fgroup.Visible = false;
                        if (fgroup.ShowDialog() == DialogResult.OK)
                        {
                            // Subcategories belong to one category, so choosing a different
                            // category clears the stored subcategory and DRUH before the new
                            // category is stored. Choosing the same one keeps them.
                            if (_group != fgroup.ITEM)
                            {
                                // Clearing PODKATEGORIE_KOD makes the next update read an empty
                                // subcategory.
                                kontrolavehicle.Params.SetString(REPVARNAME.PODKATEGORIE_KOD, string.Empty);
                                car.DRUH = string.Empty;
                                kontrolavehicle.DRUH = string.Empty;
                                SATAZEOm();
                                editvehicle = true;
                            }
                            _group = fgroup.ITEM;
                            kontrolavehicle.Params.SetString(REPVARNAME.KATEGORIE_KOD, _group);
                        }
                    }
                }
            }
            // The subcategory picker offers lstgroup as built by the last update.
            if (item.Name == REPVARNAME.PODKATEGORIE)
            {
                if (!BEZEOl)
                {
                    TG_MESSAGE.Show(CONDEF.strINFO, REPLNG.INFO_NO_DICTS_LOADED, CONDEF.strOK);
                }
                else
                {
                    using (frmReportComboFilt fsubgroup = new frmReportComboFilt(lstgroup))
                    {
                        fsubgroup.Visible = false;
                        if (fsubgroup.ShowDialog() == DialogResult.OK)
                        {
                            _subgroup = fsubgroup.ITEM;
                            kontrolavehicle.Params.SetString(REPVARNAME.PODKATEGORIE_KOD, _subgroup);
                            // The subcategory decides DRUH. Values in lstcar are copied as they
                            // are, values starting with 'T' map to TYP_VOZ_STROJ, and anything
                            // else clears DRUH. ADReditMark makes the next update compare the two.
                            if (lstcar.Contains(_subgroup))
                            {
                                car.DRUH = _subgroup;
                                kontrolavehicle.DRUH = _subgroup;
                                SATAZEOm();
                                ADReditMark = true;
                            }
                            else if (_subgroup != string.Empty && _subgroup[0] == 'T')
                            {
                                car.DRUH = "TYP_VOZ_STROJ";
                                kontrolavehicle.DRUH = "TYP_VOZ_STROJ";
                                SATAZEOm();
                                ADReditMark = true;
                            }
                            else
                            {
                                car.DRUH = string.Empty;
                                kontrolavehicle.DRUH = string.Empty;
                                SATAZEOm();
                                ADReditMark = true;
                            }
                        }
                    }
                }
            }
            // Clicking the centre field opens the settings only while the centre is unresolved. It
            // also resets BEZEOl, so the dictionaries are polled again on the next update.
            if (item.Name == REPVARNAME.INFO_EVENT_COUNTRY && errmessage == string.Empty)
            {
                BEZEOl = false;
                rXXX.XSet(new string[] { REPVARNAME.STKREP_ADR_INFO_COUNTRY, REPVARNAME.STKREP_ADR_INFO_CENTRE }, ref _iSetting);
            }
            /*******************************************/
            /// export
            if (item.Name == REPVARNAME.TSK_EXPORT)
            {
                if (!BEZEOl)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_DICTS, CONDEF.strOK);
                    return;
                }
                if (kontrola.MISTO_KONTROLY == string.Empty)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_LOCATION, CONDEF.strOK);
                    return;
                }
                // The driver, its full name and its country are all written into the XML, so each
                // must be present.
                if (kontroladriver == null)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_DRIVER, CONDEF.strOK);
                    return;
                }
                if (kontroladriver.JMENO == string.Empty || kontroladriver.PRIJMENI == string.Empty)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_DRIVER_NAME, CONDEF.strOK);
                    return;
                }
                if (kontroladriver.STAT.Trim() == string.Empty)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_DRIVER_COUNTRY, CONDEF.strOK);
                    return;
                }
                // The owner name is checked on the same source the XML uses, chosen by BEZEOi.
                if (BEZEOi)
                {
                    if (firma.NAZEV == string.Empty)
                    {
                        TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_OWNER, CONDEF.strOK);
                        return;
                    }
                }
                else if (kontrola.FRM_NAZEV == string.Empty)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_OWNER, CONDEF.strOK);
                    return;
                }
                // Plate and VIN are required export values.
                if (kontrolavehicle.SPZ == string.Empty)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_PLATE, CONDEF.strOK);
                    return;
                }
                if (car.VYRCISVIN == string.Empty)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_VIN, CONDEF.strOK);
                    return;
                }
                // Category, subcategory, brand and type must all be resolved; each shows red on
                // the form while empty.
                if (_group == string.Empty)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_CATEGORY, CONDEF.strOK);
                    return;
                }
                if (_subgroup == string.Empty)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_SUBCATEGORY, CONDEF.strOK);
                    return;
                }
                if (_markcode == string.Empty)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_MARK, CONDEF.strOK);
                    return;
                }
                if (_brand == string.Empty)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_TYPE, CONDEF.strOK);
                    return;
                }
                // An unmatched vehicle country stops the export whichever answer is given.
                if (_carstateother == string.Empty)
                {
                    if (TG_MESSAGE.Show(REPLNG.INFO_EXPORT_COUNTRY_TITLE, REPLNG.INFO_EXPORT_NO_VEHICLE_COUNTRY, CONDEF.strYES, CONDEF.strNO) == TG_MESSAGE.TG_MESSAGE_RESULT.TR_OK)
                    {
                        // Answering yes stores defOTHER as the vehicle country and re-renders, but
                        // it does not continue the export. The user has to click export again.
                        // Both answers return here.
                        car.STATEVID = CONDEF.defOTHER;
                        kontrolavehicle.STATEVID = CONDEF.defOTHER;
                        SATAZEOm();
                        editvehicle = true;
                        UpdateReport();
                        return;
                    }
                    // No raises an update event and flags the vehicle for reload.
                    DoReportEvent(REPVARNAME.EVENT_REPORT_UPDATE, null);
                    editvehicle = true;
                    return;
                }
                // At least one of the three result ticks must be stored in the params, or the
                // export has no result to send.
                if (kontrolavehicle.Params.GetString(REPVARNAME.STKREP_DEF_LOC_OFMSG_COR) == string.Empty && kontrolavehicle.Params.GetString(REPVARNAME.STKREP_DEF_CDEADR_MSG3) == string.Empty && kontrolavehicle.Params.GetString(REPVARNAME.STKREP_DEF_CDEADR_MSG) == string.Empty)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_RESULT, CONDEF.strOK);
                    return;
                }
                // The personal number is written into the body, the results and the signature of
                // the XML.
                if (uzivatel.OSOBNICISLO == string.Empty)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_PERSONAL_NUMBER, CONDEF.strOK);
                    return;
                }
                // _platecode is "1" or "2" only after an update ran with STK_MODE set to REAL or
                // MANUAL. Until then the export is refused.
                if (_platecode != "1" && _platecode != "2")
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_MODE, CONDEF.strOK);
                    return;
                }
                // A configured centre is required.
                if (NaipsSetup.InspectionCentre() == string.Empty)
                {
                    TG_MESSAGE.Show(REPLNG.INFO_EXPORT_TITLE, REPLNG.INFO_EXPORT_NO_CENTRE, CONDEF.strOK);
                    return;
                }
                // The register ids are collected right before the XML is written, from the checks
                // of the last update.
                CheckDefectByRegister();
                // One guid ties the export together. It goes into the archive name, the origin
                // code in the XML header, and the name of the embedded document.
                Guid guid = Guid.NewGuid();
                // Archive renders the PDF from the form as the last update left it, then passes
                // exportdata to the base report.
                Archive(exportdata, ReportID, METHREP.EXP_ARCHIVE_NAME + guid.ToString().ToUpper());
                // XmlCreate gets the same guid, so the header code and the document name match.
                XmlCreate(guid);
            }
            // The return value is not kept here; BEZEOl changes only through the next update's
            // poll, which runs only while BEZEOl is false.
            if (item.Name == REPVARNAME.TSK_DICTS_LOAD)
            {
                Extensions.CodeListXml.LoadCodeLists();
            }
            // Passes the inspection and the vehicle to ExportVehicleCheck.
            if (item.Name == REPVARNAME.TSK_SEND)
            {
                Extensions.CodeListXml.ExportVehicleCheck(kontrola, kontrolavehicle);
            }
            if (item.Name == REPVARNAME.TSK_DICTS_SHOW)
            {
                Extensions.CodeListXml.ValidateXmlFile();
            }
            // The tree dialog is given the list itself, and that same list is stored back on OK.
            // Register ids are then collected for the new checks.
            if (item.LockID == METHREP.CDEADR)
            {
                List<string> lstitems = r9XX.STR_LIST(kontrolavehicle.Params.GetString(ReportID + "CDEADR"), CONDEF.defORSeparator);
                // The tree dialog gets the item's current text, the checks list and ReportID.
                using (frmReportTree fpcr = new frmReportTree(GetValue(item.Name, Format.Text), lstitems, ReportID))
                {
                    if (fpcr.ShowDialog() == DialogResult.OK)
                    {
                        kontrolavehicle.Params.SetString(ReportID + "CDEADR", r9XX.STR_LIST(lstitems, CONDEF.defORSeparator));
                        CheckDefectByRegister();
                    }
                }
            }
            // These three result ticks toggle their params. When NaipsSetup.LimitTestDefectDel()
            // is true, the next update rewrites them from the TSK done and bad state, so a manual
            // toggle lasts only while it is false.
            if (item.Name == REPVARNAME.STKREP_DEF_LOC_OFMSG_COR)
            {
                rXXX.XCheck(kontrolavehicle, item.Name);
            }
            if (item.Name == REPVARNAME.STKREP_DEF_CDEADR_MSG3)
            {
                rXXX.XCheck(kontrolavehicle, item.Name);
            }
            if (item.Name == REPVARNAME.STKREP_DEF_CDEADR_MSG)
            {
                rXXX.XCheck(kontrolavehicle, item.Name);
            }
            // Tool ticks toggle their own params.
            if (item.Name == MISD.INFO_Defektoskopy)
            {
                rXXX.XCheck(kontrolavehicle, item.Name);
            }
            if (item.Name == MISD.INFO_manometr)
            {
                rXXX.XCheck(kontrolavehicle, item.Name);
            }
            // Edits the stored free text that follows the defect codes.
            if (item.Name == REPVARNAME.STKREP_DEF_LOC_OFMSG)
            {
                rXXX.XText(kontrolavehicle, item.Name);
            }
            // Adds or deletes entries in the user's location texts; _edituser makes the next
            // update reload the user.
            if (item.Name == REPVARNAME.INFO_TOOLS_ADD)
            {
                rXXX.XTextDB(appinfo, controlauzivatel, "STK_MISTO_KONTROLY", ref _edituser);
            }
            if (item.Name == REPVARNAME.INFO_TOOLS_DELETE)
            {
                r9XX.ItemDeleteDB(appinfo, controlauzivatel, "STK_MISTO_KONTROLY", ref _edituser);
            }
            if (item.Name == REPVARNAME.STK_MAIN_ORIGIN)
            {
                // The mode toggles between strREAL and strMANUAL only. An empty mode shows as
                // manual mode in the title but blocks the export.
                rXXX.XCombo(kontrolavehicle, REPVARNAME.STK_MODE, new List<string>() { CONDEF.strREAL, CONDEF.strMANUAL });
            }
            // Toggles the no-km tick that chooses between the two odometer texts.
            if (item.Name == REPVARNAME.STKREP_NO_KM_IN_METER)
            {
                rXXX.XCheck(kontrolavehicle, item.Name);
            }
            // Edits the separate km value shown in BLOCK_NO_KM.
            if (item.Name == REPVARNAME.STK_ODO_2KM)
            {
                r9XX.XNumeric(kontrolavehicle, item.Name);
            }
            // Help items open their help text through rXXX.XHelp.
            if (item.Name == REPVARNAME.INFO_COMPUTER_INFO)
            {
                rXXX.XHelp(REPLNG.STK_COMPUTER, ref _iSetting);
            }
            if (item.Name == REPVARNAME.INFO_SCANNER)
            {
                rXXX.XHelp(REPLNG.STK_Scanner, ref _iSetting);
            }
            if (item.Name == REPVARNAME.INFO_TIRE)
            {
                rXXX.XHelp(REPLNG.STK_Tire, ref _iSetting);
            }
            if (item.LockID == METHREP.HELP)
            {
                rXXX.XHelp(REPLNG.STK_Help, ref _iSetting);
            }
            // Every click ends in a full rebuild. The export checks return early and skip it, and
            // the vehicle-country answer rebuilds on its own.
            UpdateReport();
        }
        /// <summary>
        /// Writes the export XML for the current state. It reads the first entry of exportdata,
        /// kontroladriver and lstdefectsdeleted, which the export click supplies through Archive,
        /// the driver check and CheckDefectByRegister.
        /// </summary>
        public void XmlCreate(Guid guid)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = METHREP.STR_XML;
            // The file name is the inspection's local date, a separator, the plate, a separator
            // and the current time. DefaultExt supplies the extension.
            sfd.FileName = string.Concat(new string[]
            {
                kontrola.CAS.ToLocalTime().ToString(METHREP.FORMAT_FILE_DATE),
                METHREP.EXP_INSPECTION_FILE,
                kontrolavehicle.SPZ,
                METHREP.EXP_INSPECTION_FILE,
                DateTime.Now.ToString(METHREP.FORMAT_FILE_TIME)
            });
            // exportdata starts empty and is only handed to base.Archive, which runs just before
            // this call. Its first entry is read here, so XmlCreate must not run before Archive.
            // This read happens even when the save dialog is then cancelled.
            string base64Encoded2 = exportdata[0].FILE_DATA.ToBase64String();
            // Cancelling the dialog writes nothing; the archive already made stays as it is.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // The file is UTF-8 without a byte order mark. With OmitXmlDeclaration,
                // WriteStartDocument writes no declaration. Indent with empty IndentChars puts
                // each element on its own line with no leading whitespace.
                XmlWriterSettings settings = new XmlWriterSettings()
                {
                    Encoding = new UTF8Encoding(false),
                    Indent = true,
                    IndentChars = string.Empty,
                    OmitXmlDeclaration = true,
                };
                // XmlWriter.Create replaces a file of the same name, and the using block flushes
                // and closes it even if a write throws.
                using (XmlWriter writer = XmlWriter.Create(sfd.FileName, settings))
                {
                    // The root holds one inspection with header, body, footer and attached
                    // document. Most leaf values are the EXP_CDV_PACKAGE text; filled values are
                    // code elements with a single value attribute.
                    writer.WriteStartDocument();
                    writer.WriteStartElement(METHREP.EXP_XMLNA);
                    writer.WriteStartElement(METHREP.EXP_INSPECTION);
                    /// header
                    writer.WriteStartElement(METHREP.EXP_INSPECTION_ORIGINATES);
                    writer.WriteStartElement(METHREP.EXP_INFORMATION);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INFORM_ORIGINE);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // guid.ToString() gives the lowercase hyphenated form, while the archive name
                    // at the export click uses the uppercased form.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, guid.ToString());
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSPECTION_FROM);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_PROVIDER);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, METHREP.EXP_INSP_PROVIDER_CODE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_DATUM);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The inspection time is converted to local time, as on the form.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontrola.CAS.ToLocalTime().ToString(METHREP.UZ_FORMAT_DATE_TIME));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_GREATING_DATUM);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The creation time is the moment of writing, in local time.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, DateTime.Now.ToString(METHREP.UZ_FORMAT_DATE_TIME));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_CENTRE);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // This centre code is fixed for every export and does not come from the
                    // configured centre.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, "2");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_VERSION);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, METHREP.EXPORT_VERSION);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_NOTICE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_DECLARATION);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_NOTE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    /// body
                    writer.WriteStartElement(METHREP.EXP_INSP_BODY);
                    writer.WriteStartElement(METHREP.EXP_INSPECTION_ORIGINATES);
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The inspector's personal number, checked non-empty at the export click.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, uzivatel.OSOBNICISLO);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS_TAUID);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS_ORGID);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS_DATE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS_NOTE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    /// vehicle
                    writer.WriteStartElement(METHREP.EXP_INSP_ADDVEH);
                    writer.WriteStartElement(METHREP.EXP_INSP_VIN);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The VIN is exported in upper case whatever case it was typed in.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, car.VYRCISVIN.ToUpper());
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_VALID);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The category code comes from lstgroup, so it depends on the category list
                    // built by the last update.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, XVehCategoryCode(_subgroup, lstgroup));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_PURPOSE);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The category goes through the vehicle-type list by exact name and is written
                    // as its id.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, XVehType(_group, Extensions.CodeListXml.VehicleTypes));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_TYPE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_VEH_MARK);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // For the "other" brand, the brand as typed on the vehicle travels in
                    // CDV_KOD_UDAJE_ID next to the code for the "other" brand.
                    if (_markcode != CONDEF.defOTHERMARK)
                    {
                        // _markcode comes from XVehMarkBrand, which returns a dictionary name
                        // equal to an uppercased input, so the same uppercase comparison finds its
                        // code again here.
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, XVehMarkBrandCode(_markcode, Extensions.CodeListXml.VehicleMarks));
                    }
                    else
                    {
                        writer.WriteAttributeString("CDV_KOD_UDAJE_ID", kontrolavehicle.ZNACKA);
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, ETR.GetMarkCode(_markcode));
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_VEH_MARK_TEXT);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The type follows the same rule: the typed type goes in CDV_KOD_UDAJE_ID when
                    // the resolved type is the "other" code.
                    if (_brand != CONDEF.defOTHERMARK)
                    {
                        // Type codes are matched ignoring case among the types of the current
                        // brand.
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, XVehMarkTypeCode(_brand, lstmarktype));
                    }
                    else
                    {
                        writer.WriteAttributeString("CDV_KOD_UDAJE_ID", kontrolavehicle.TYP);
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, ETR.GetMarkTypeCodeOther());
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_VEH_MOD);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_VEH);
                    writer.WriteStartElement(METHREP.EXP_INSP_VEH_INFO);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The vehicle country is exported through the vehicle-country list, while the
                    // driver and owner countries use the general country list.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, FindCode(_carstateother, Extensions.CodeListXml.VehicleCountries));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_VEH_REPATRIATION);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The plate is exported as stored.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontrolavehicle.SPZ);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_VEH_LAPT);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    // Trailer and semitrailer elements carry only the placeholder text.
                    writer.WriteStartElement(METHREP.EXP_INSP_TRAILER);
                    writer.WriteStartElement(METHREP.EXP_INSP_TRAILER_PLATE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_TRAILER_COUNTRY);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_SEMITRAILER);
                    writer.WriteStartElement(METHREP.EXP_INSP_TRAILER_PLATE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_TRAILER_COUNTRY);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_VEH_EVB);
                    writer.WriteStartElement(METHREP.EXP_INSP_PASSENGER);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_PURPOSE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_USE_FIND);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_VEH_LAPT_CODE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_CATEGORY);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_LOAD);
                    writer.WriteStartElement(METHREP.EXP_INSP_CONTAINER);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_ORIGIN);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_LOAD_WEIGHT);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_TACHO);
                    writer.WriteStartElement(METHREP.EXP_INSP_TACHO_TYPE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_TACHO_NUMBER);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_TACHO_DATE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_TACHO_SPEED);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_TACHO_NOTE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    /// inspection and driver
                    writer.WriteStartElement(METHREP.EXP_INSP_KONTROLA);
                    writer.WriteStartElement(METHREP.EXP_INSP_PLACE);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The location was checked non-empty at the export click.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontrola.MISTO_KONTROLY);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    // This element is named by the report variable of the driver's licence item.
                    writer.WriteStartElement(REPVARNAME.STK_DRIVER_LICENSE);
                    writer.WriteStartElement(METHREP.EXP_INSP_NAME);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // Names are not shortened, unlike city and street.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontroladriver.JMENO);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_SURNAME);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontroladriver.PRIJMENI);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_CITY);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // Text fields are cut to their first 30 characters. For example, a
                    // 42-character city keeps characters 0 to 29 and loses 12. Shorter values are
                    // written unchanged.
                    if (kontroladriver.MESTO.Length > 30)
                    {
                        // Removing from index 30 to the end keeps the same text as Substring(0,
                        // 30).
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontroladriver.MESTO.Remove(30, kontroladriver.MESTO.Length - 30));
                    }
                    else
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontroladriver.MESTO);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_BIRTHDATE);
                    // Dates up to year 1900, including the default DateTime of year 1, are treated
                    // as missing. The placeholder text is written instead of a code element.
                    if (kontroladriver.DATNAROZ.Year > 1900)
                    {
                        writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                        // Written with CONDEF.defDateFormat.
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontroladriver.DATNAROZ.ToString(CONDEF.defDateFormat));
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_BIRTHPLACE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_STREET);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    if (kontroladriver.ULICE.Length > 30)
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontroladriver.ULICE.Remove(30, kontroladriver.ULICE.Length - 30));
                    }
                    else
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontroladriver.ULICE);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_POSTCODE);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The postcode is not shortened.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontroladriver.PSC);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_COUNTRY);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The driver's country is exported through the general country list by exact
                    // name.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, FindCode(_driverstateother, Extensions.CodeListXml.Countries));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_ID_CENTER);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // errmessage is the centre key found in dictstredisko during the last update.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, errmessage);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_INSPECTOR_NAME);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, uzivatel.JMENO);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_INSPECTOR_SURNAME);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, uzivatel.PRIJMENI);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    /// owner
                    writer.WriteStartElement(METHREP.EXP_INSP_OWNER);
                    writer.WriteStartElement(METHREP.EXP_INSP_NAME);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_SURNAME);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    if (BEZEOi)
                    {
                        // The owner name allows 50 characters, not 30. A 65-character name keeps
                        // its first 50.
                        if (firma.NAZEV.Length > 50)
                        {
                            writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, firma.NAZEV.Remove(50, firma.NAZEV.Length - 50));
                        }
                        else
                        {
                            writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, firma.NAZEV);
                        }
                    }
                    else if (kontrola.FRM_NAZEV.Length > 50)
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontrola.FRM_NAZEV.Remove(50, kontrola.FRM_NAZEV.Length - 50));
                    }
                    else
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontrola.FRM_NAZEV);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_COUNTRY);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The owner's country comes from the general country list.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, FindCode(_ownerstateother, Extensions.CodeListXml.Countries));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_STREET);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // Street and city are cut to 30 characters, as for the driver.
                    if (BEZEOi)
                    {
                        if (firma.ULICE.Length > 30)
                        {
                            writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, firma.ULICE.Remove(30, firma.ULICE.Length - 30));
                        }
                        else
                        {
                            writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, firma.ULICE);
                        }
                    }
                    else if (kontrola.FRM_ULICE.Length > 30)
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontrola.FRM_ULICE.Remove(30, kontrola.FRM_ULICE.Length - 30));
                    }
                    else
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontrola.FRM_ULICE);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_CITY);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    if (BEZEOi)
                    {
                        if (firma.MESTO.Length > 30)
                        {
                            writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, firma.MESTO.Remove(30, firma.MESTO.Length - 30));
                        }
                        else
                        {
                            writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, firma.MESTO);
                        }
                    }
                    else if (kontrola.FRM_MESTO.Length > 30)
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontrola.FRM_MESTO.Remove(30, kontrola.FRM_MESTO.Length - 30));
                    }
                    else
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontrola.FRM_MESTO);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_POSTCODE);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The owner's postcode is not shortened.
                    if (BEZEOi)
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, firma.PSC);
                    }
                    else
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontrola.FRM_PSC);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_BIRTHNUM);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    /// results
                    writer.WriteStartElement(METHREP.EXP_INSP_RESULTS);
                    writer.WriteStartElement(METHREP.EXP_INSPECTION_ORIGINATES);
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The results section repeats the inspector's personal number.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, uzivatel.OSOBNICISLO);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS_TAUID);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS_ORGID);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // This element carries the export time, like the date element after it, not an
                    // organisation id.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, DateTime.Now.ToString(METHREP.UZ_FORMAT_DATE_TIME));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS_DATE);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, DateTime.Now.ToString(METHREP.UZ_FORMAT_DATE_TIME));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS_NOTE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    // The exported km is the last-MOT value, not the odometer text.
                    writer.WriteStartElement(METHREP.EXP_INSP_KM);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // double.ToString() uses the current culture, so the decimal separator follows
                    // the machine settings. For example, 12345.5 is written as "12345,5" under a
                    // Czech culture.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, kontrolavehicle.Params.GetDouble(REPVARNAME.TSKREP_LAST_MOT).ToString());
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    // The removed-defect element is written only when CheckDefectByRegister
                    // matched at least one check. An empty list leaves the element out entirely.
                    if (lstdefectsdeleted.Count > 0)
                    {
                        writer.WriteStartElement(METHREP.EXP_INSP_REM_DEF);
                        // One code element per collected id, in check order, repeated ids
                        // included.
                        foreach (var item in lstdefectsdeleted)
                        {
                            writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                            writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, item);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteStartElement(METHREP.EXP_INSP_RESULT);
                    writer.WriteStartElement(METHREP.EXP_INSP_GEN);
                    writer.WriteStartElement(METHREP.EXP_INSP_TSK);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // These two fixed codes are written unchanged for every export.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, "1");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_OFND);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_NOCOM);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_TSTK);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_CHECK_SIG);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The signature joins the user's display name, one space and the personal
                    // number.
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, uzivatel.STR_UZIVATEL + CONDEF.defSpace1 + uzivatel.OSOBNICISLO);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_OFFENCE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_OFFENCE_TEXT);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_REMARK);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_DEF_CHECKED);
                    // A chapter counts as checked when its OF param holds any text, not only
                    // defCheckActive.
                    for (int i = 0; i < 11; i++)
                    {
                        if (kontrolavehicle.Params.GetString(REPVARNAME.STK_DEFECT_OF + i.ToString()) != string.Empty)
                        {
                            writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                            // Chapters are 0-based in the params and 1-based in the export. For
                            // example, STK_DEFECT_OF0 becomes code "1" and STK_DEFECT_OF10 becomes
                            // code "11".
                            writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, (i + 1).ToString());
                            writer.WriteEndElement();
                        }
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_DEF_FOUND);
                    for (int i = 0; i < 11; i++)
                    {
                        if (kontrolavehicle.Params.GetString(REPVARNAME.STK_DEFECT_TSK + i.ToString()) != string.Empty)
                        {
                            writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                            // The same 0-to-1 shift applies to the found-defect list. A chapter
                            // must match the STK_DEFECT_TSK flags set in UpdateReport, or the
                            // register gets a shifted chapter.
                            writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, (i + 1).ToString());
                            writer.WriteEndElement();
                        }
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_MODE);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // Any mode other than strREAL is exported as "2".
                    if (kontrolavehicle.Params.GetString(REPVARNAME.STK_MODE) == CONDEF.strREAL)
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, "1");
                    }
                    else
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, "2");
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    // The ADR section carries only placeholders.
                    writer.WriteStartElement(METHREP.EXP_INSP_ADR);
                    writer.WriteStartElement(METHREP.EXP_INSP_REM_DEF);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_ADR_NOTE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    // lstrelevance is the one built by the last update, the same list that set
                    // LST_WARNING.
                    writer.WriteStartElement(METHREP.EXP_INSP_WARNING);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    // The warning code is taken by priority: defFailPermanent gives "3" even when
                    // defCross is also present, defCross alone gives "2", and no relevant check
                    // gives "1". This is the same order used for LST_WARNING and for the relevance
                    // text.
                    if (lstrelevance.Contains(CONDEF.defFailPermanent))
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, "3");
                    }
                    else if (lstrelevance.Contains(CONDEF.defCross))
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, "2");
                    }
                    else
                    {
                        writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, "1");
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_SANCTION);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_FINE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_BAN);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    /// follow-up
                    writer.WriteStartElement(METHREP.EXP_INSP_FOLLOW);
                    writer.WriteStartElement(METHREP.EXP_INSPECTION_ORIGINATES);
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS_TAUID);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS_ORGID);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS_DATE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_RESPPRESS_NOTE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_KM);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_REM_DEF);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_COMMENT);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_WARNING);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_ATTACH);
                    writer.WriteStartElement(METHREP.EXP_INSP_ATTACH_ITEM);
                    writer.WriteStartElement(METHREP.EXP_INFORMATION);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_ATTACH_NOTE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_SIGN);
                    writer.WriteStartElement(METHREP.EXP_INSPECTION_ORIGINATES);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_SIGN_DATE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_SIGN_PLACE);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    /// footer
                    writer.WriteStartElement(METHREP.EXP_INSP_FOOTER);
                    writer.WriteStartElement(METHREP.EXP_INSP_FOOTER_A);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_FOOTER_B);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_FOOTER_C);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_COMMENT);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_FOOTER_D);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_FOOTER_E);
                    writer.WriteValue(METHREP.EXP_CDV_PACKAGE);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_INSP_LAST_EVENT);
                    writer.WriteStartElement(METHREP.UZ_CDV_CODE_TYPE);
                    writer.WriteAttributeString(METHREP.UZ_CDV_CODE_VALUE, DateTime.Now.ToString(METHREP.UZ_FORMAT_DATE_TIME_ZONE));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    /// attached document
                    writer.WriteStartElement(METHREP.EXP_DSO_ATT_DOC);
                    writer.WriteStartElement(METHREP.EXP_DSO_DOC);
                    writer.WriteStartElement(METHREP.EXP_MIME_DOC_CONT_TYPE);
                    // The embedded document name is the archived context name, a separator, the
                    // export guid and METHREP.ADR_GRF.
                    writer.WriteValue(exportdata[0].KONTEXT_NAME + METHREP.EXP_INSPECTION_FILE + guid.ToString() + METHREP.ADR_GRF);
                    writer.WriteEndElement();
                    writer.WriteStartElement(METHREP.EXP_DSO_BASE64BUFFER);
                    // WriteString escapes markup characters, and base64 text contains none, so it
                    // is written unchanged.
                    writer.WriteString(base64Encoded2);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    // WriteEndDocument also closes any element still open.
                    writer.WriteEndDocument();
                }
            }
        }
        private string GetString(string text, Dictionary<string, string> list)
        {
            foreach (var item in list)
            {
                // This is a reverse lookup: it returns the first key whose value equals the text,
                // or empty when none does or the dictionary is empty.
                if (item.Value == text)
                {
                    return item.Key;
                }
            }
            return string.Empty;
        }
        private string Find(string text, List<XCountry> list)
        {
            foreach (var item in list)
            {
                // Country lookups compare exactly, including case. A name missing from the list
                // yields an empty string, which shows as a red field and exports as an empty code.
                if (text == item.name)
                {
                    return item.name;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Same exact comparison as Find, returning the country id. A name that Find returned from
        /// the same list is found again here; any other spelling gives an empty code.
        /// </summary>
        private string FindCode(string text, List<XCountry> list)
        {
            foreach (var item in list)
            {
                if (text == item.name)
                {
                    return item.pk_countryID;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Vehicle-country version of Find, with the same exact comparison.
        /// </summary>
        private string Find(string text, List<XVehicleCountry> list)
        {
            foreach (var item in list)
            {
                if (text == item.name)
                {
                    return item.name;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Vehicle-country version of FindCode, returning pk_vehiclecountryID.
        /// </summary>
        private string FindCode(string text, List<XVehicleCountry> list)
        {
            foreach (var item in list)
            {
                if (text == item.name)
                {
                    return item.pk_vehiclecountryID;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Reverse direction: looks up a brand by id and returns its name.
        /// </summary>
        private string Find(string text, List<XVehicleMark> list)
        {
            foreach (var item in list)
            {
                if (text == item.pk_vehiclemarkID)
                {
                    return item.name;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Exact, case-sensitive name match returning the brand id, or empty.
        /// </summary>
        public string GetVehMarkCode(string text, List<XVehicleMark> list)
        {
            foreach (var item in list)
            {
                if (text == item.name)
                {
                    return item.pk_vehiclemarkID;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Looks up a type by id and returns its name.
        /// </summary>
        private string Find(string text, List<XVehicleMarkType> list)
        {
            foreach (var item in list)
            {
                if (text == item.pk_vehiclemarktypeID)
                {
                    return item.type;
                }
            }
            return string.Empty;
        }
        private string XVehMarkBrand(string text, List<XVehicleMark> list)
        {
            foreach (var item in list)
            {
                // Only the input is uppercased, not item.name, so the match depends on the
                // dictionary spelling.
                if (item.name == text.ToUpper())
                {
                    return item.name;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Same match as XVehMarkBrand, returning the brand id instead of the name.
        /// </summary>
        private string XVehMarkBrandCode(string text, List<XVehicleMark> list)
        {
            foreach (var item in list)
            {
                if (item.name == text.ToUpper())
                {
                    return item.pk_vehiclemarkID;
                }
            }
            return string.Empty;
        }
        private List<XVehicleMarkType> XVehMarkTypeList(string text, List<XVehicleMarkType> list)
        {
            List<XVehicleMarkType> lstauxvehmarktype = new List<XVehicleMarkType>();
            // Types are filtered by the brand id looked up by exact name. A brand missing from the
            // dictionary gives an empty id, which matches only types with an empty brand id.
            string code = GetVehMarkCode(text, Extensions.CodeListXml.VehicleMarks);
            foreach (var item in list)
            {
                if (item.fk_vehiclemarkID == code)
                {
                    lstauxvehmarktype.Add(item);
                }
            }
            return lstauxvehmarktype;
        }
        /// <summary>
        /// Matches type names ignoring case and returns the dictionary spelling, or empty when none
        /// matches.
        /// </summary>
        private string XVehMarkType(string text, List<XVehicleMarkType> list)
        {
            foreach (var item in list)
            {
                if (item.type.ToUpper() == text.ToUpper())
                {
                    return item.type;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Same case-insensitive match as XVehMarkType, returning the id of the first matching
        /// type.
        /// </summary>
        private string XVehMarkTypeCode(string text, List<XVehicleMarkType> list)
        {
            foreach (var item in list)
            {
                if (item.type.ToUpper() == text.ToUpper())
                {
                    return item.pk_vehiclemarktypeID;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Case-insensitive; returns the dictionary spelling of the first match. UpdateReport
        /// compares that spelling with _subgroup exactly.
        /// </summary>
        private string XVehCategory(string text, List<XVehicleCategory> list)
        {
            foreach (var item in list)
            {
                if (item.name.ToUpper() == text.ToUpper())
                {
                    return item.name;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Same match, returning the category id for the export.
        /// </summary>
        private string XVehCategoryCode(string text, List<XVehicleCategory> list)
        {
            foreach (var item in list)
            {
                if (item.name.ToUpper() == text.ToUpper())
                {
                    return item.pk_vehiclecategoryID;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Exact, case-sensitive name match returning the vehicle-type id, or empty.
        /// </summary>
        private string XVehType(string text, List<XVehicleType> list)
        {
            foreach (var item in list)
            {
                if (text == item.name)
                {
                    return item.pk_vehicletypeID;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Builds the subcategories of a category through the link table. Trace: a category with id
        /// "7" and link rows (7, c1), (7, c2) and (8, c3) yields the categories with ids c1 and c2.
        /// An unknown category gives an empty id, which matches only link rows with an empty
        /// Fk_vehicleType.
        /// </summary>
        private List<XVehicleCategory> XVehCategory2Type(string text)
        {
            List<XVehicleCategory> lstauxvehcategory = new List<XVehicleCategory>();
            List<string> lstauxvehtype = new List<string>();
            string code = XVehType(text, Extensions.CodeListXml.VehicleTypes);
            foreach (var item in Extensions.CodeListXml.VehicleCategory2Types)
            {
                // The link rows are filtered on Fk_vehicleType against a code taken from
                // XVehType. The Fk_vehicleCategory values of the matches are then looked up as
                // category ids. Repeated link rows give repeated categories, in link-row order.
                if (item.Fk_vehicleType == code)
                {
                    lstauxvehtype.Add(item.Fk_vehicleCategory);
                }
            }
            foreach (var item in lstauxvehtype)
            {
                foreach (var xitem in Extensions.CodeListXml.VehicleCategories)
                {
                    if (item == xitem.pk_vehiclecategoryID)
                    {
                        lstauxvehcategory.Add(xitem);
                    }
                }
            }
            return lstauxvehcategory;
        }
        /// <summary>
        /// Returns the register defect whose code equals the text exactly, or null.
        /// </summary>
        private XDefect XDefects(string text)
        {
            // Linear search; with duplicate codes the first register entry wins.
            foreach (var item in Extensions.CodeListXml.Defects)
            {
                if (item.code == text)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
