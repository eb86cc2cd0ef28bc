/*
 * Drives an interactive inspection report for one checked vehicle: it loads the inspection, user,
 * driver, trailer and vehicle records, shows and edits their values on a report template, and
 * exports a PDF archive and an XML file. MakeReport must run first, because it fills the record
 * fields that every other method reads, and it ends by calling UpdateReport. Most state lives in
 * the string store kontrolaVozidla.Params. ActiveItemClicked changes that store, the records or a
 * set of change flags according to the clicked item, then calls UpdateReport. UpdateReport
 * consumes the flags, resolves mark, type, vehicle type, category and countries against the code
 * lists in Extensions.CodeListXml, and rebuilds every block and label. The send item checks the
 * required fields in a fixed order, gathers defect ids, archives the PDF and calls XmlCreate,
 * which writes the result through the small helper methods at the end.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Extensions;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;


namespace lornerex.Welmerio.Reports
{
    public partial class r1019TSKETR : milaBexReport
    {
        /// <summary>
        /// Source of the database for every commander opened here; it is set in MakeReport, so any
        /// method that opens a commander needs MakeReport to have run.
        /// </summary>
        private bbDBAppInfo info;
        /// <summary>
        /// Inspection record: it supplies the control time CAS, the place MISTO_KONTROLY and the
        /// FRM_* owner fields used when the vehicle has no other firm.
        /// </summary>
        private bbKONTROLA kontrola;
        /// <summary>
        /// Driver record, which can be null; every read of it in UpdateReport is guarded, and the
        /// send item stops with a message while it is null, so XmlCreate can read it unguarded.
        /// </summary>
        private bbKONTROLARIDICI ridic;
        /// <summary>
        /// Central state of the report. Its Params store keeps item selections, check marks,
        /// results and resolved names between passes, and whenever the code edits ZNACKA, TYP, DRUH
        /// or STATEVID here it sets the same value on vozidlo.
        /// </summary>
        private bbKONTROLAVOZIDLA kontrolaVozidla;
        /// <summary>
        /// Set by clicks that start a vehicle search or edit vehicle fields; the next UpdateReport
        /// refreshes vozidlo through r9XX.UpdateVOZIDLO and clears it.
        /// </summary>
        private bool vehicleChanged;
        /// <summary>
        /// Trailer record, loaded in MakeReport and reloaded by UpdateReport when ID_KPRIVES no
        /// longer equals trailerId.
        /// </summary>
        private bbKONTROLAVOZIDLA privesek;
        /// <summary>
        /// Link between the inspection and its user; its Params hold per-user texts and settings
        /// such as the Report.DRIVER text, the note, Zkratky and the ReportID-prefixed Format flag.
        /// </summary>
        private bbKONTROLAUZIVATEL kontrolaUzivatel;
        /// <summary>
        /// User row; its OSOBNICISLO is required before sending, and together with JMENO, PRIJMENI
        /// and STR_UZIVATEL it is written into the XML.
        /// </summary>
        private bbUZIVATEL uzivatel;
        private bool userChanged;
        private bool driverChanged;
        /// <summary>
        /// Id of the driver last loaded; UpdateReport reloads the driver whenever
        /// kontrolaVozidla.ID_KRIDIC differs from it, so a driver chosen elsewhere shows on the
        /// next pass.
        /// </summary>
        private long driverId;
        private bool trailerChanged;
        /// <summary>
        /// Id of the trailer last loaded, compared with kontrolaVozidla.ID_KPRIVES in the same way
        /// as driverId.
        /// </summary>
        private long trailerId;
        /// <summary>
        /// True when the CheckData.DEdit param is empty; then each item code in the item list
        /// carries its relevance in brackets.
        /// </summary>
        private bool showRelevance;
        /// <summary>
        /// Toggled by the seal item and held only in this field, not in Params; while it is true
        /// the seal label is shown and the CUSTOM block is left out.
        /// </summary>
        private bool isSealed;
        /// <summary>
        /// Read from the TSK.SHOW_PAJED param on each pass; it disables the register-check item
        /// once that item has been clicked.
        /// </summary>
        private bool registerChecked;
        /// <summary>
        /// True when the vehicle belongs to a firm other than the inspection's. Then firma, not the
        /// FRM_* fields of kontrola, feeds the owner text, the send check and the XML operator
        /// section.
        /// </summary>
        private bool foreignOwner;
        private bool categoryChanged;
        /// <summary>
        /// Whether the code lists loaded. UpdateReport retries the load on each pass while it is
        /// false, and the ETR_LOAD and station items set it to false to force a reload.
        /// </summary>
        private bool etrLoaded;
        private bool helpShown;
        /// <summary>
        /// Vehicle record; code that edits its ZNACKA, TYP, DRUH or STATEVID sets the same value on
        /// kontrolaVozidla and saves both records through UpdateDataCar.
        /// </summary>
        private lornerex.Welmerio.Objects.bbVOZIDLO vozidlo = new lornerex.Welmerio.Objects.bbVOZIDLO();
        /// <summary>
        /// Owner firm, loaded by UpdateReport only when the vehicle's ID_FIRMY is non-zero and
        /// differs from the inspection's.
        /// </summary>
        private bbFIRMA firma = new bbFIRMA();
        /// <summary>
        /// Distinct relevances of the selected items, leaving out items whose PageParent is
        /// ItemCodes.Item10. It is rebuilt on each pass and drives the result labels, the short
        /// description and the XML Rating.
        /// </summary>
        private List<string> relevances = new List<string>();
        /// <summary>
        /// Categories that are stored on the vehicle as DRUH. The same strings name labels on the
        /// template, so UpdateReport marks the label named by DRUH; any DRUH outside this list is
        /// marked through Report.Table.PR instead.
        /// </summary>
        private List<string> categoryBlocks = new List<string>()
        {
            VehID.TYP_PRAVA,
            VehID.TYP_LEVA,
            VehID.TYP_VAN,
            VehID.TYP_MOTOCYKL,
            VehID.TYP_MOTOCYKL_S_BOCN,
            VehID.TYP_MOTOCYKL_VAN
        };
        /// <summary>
        /// Maps a station name (key) to its code (value): GetStrediskoName searches the values and
        /// returns the key.
        /// </summary>
        private Dictionary<string, string> strediska = new Dictionary<string, string>();
        /// <summary>
        /// Mark name as found in VehicleMarks, or the OTHER.TNE choice. Empty means no mark is
        /// resolved, which lets the mark picker open and blocks sending.
        /// </summary>
        private string mark = string.Empty;
        private string vehicleType = string.Empty;
        private string registerCountry = string.Empty;
        private string strediskoCode = string.Empty;
        private string ownerCountry = string.Empty;
        private string driverCountry = string.Empty;
        /// <summary>
        /// Types of the current mark, rebuilt from VehicleMarkTypes whenever the mark is resolved;
        /// they feed the type picker, FindMarkTypeName and the XML type code.
        /// </summary>
        private List<XVehicleMarkType> markTypes = new List<XVehicleMarkType>();
        private string markType = string.Empty;
        /// <summary>
        /// Categories linked to vehicleType through GetCategories. The list is recomputed only
        /// while vehicleType is set, so an emptied vehicleType leaves the earlier list in place.
        /// </summary>
        private List<XVehicleCategory> categories = new List<XVehicleCategory>();
        private string category = string.Empty;
        /// <summary>
        /// ItemCodes.Item1 for an external Stav and ItemCodes.Item2 for an internal one. It is not
        /// reset when Stav is neither value, and sending requires one of those two codes.
        /// </summary>
        private string transportState = string.Empty;
        /// <summary>
        /// Distinct PageParent values of the selected items, used to highlight matching entries of
        /// the CUSTOM block.
        /// </summary>
        private List<string> pages = new List<string>();
        /// <summary>
        /// registerState, driverState and ownerState hold the raw state text from the records; the
        /// matching *Country fields hold that text only once it is found in a code list.
        /// </summary>
        private string registerState = string.Empty;
        private string driverState = string.Empty;
        private string ownerState = string.Empty;
        /// <summary>
        /// Station code from EtrSettings, read on each pass; stationName is the key found for it in
        /// strediska and stays empty when the code is not there.
        /// </summary>
        private string station = string.Empty;
        private string stationName = string.Empty;
        /// <summary>
        /// Handed to Archive on send. XmlCreate reads its first entry for the PDF bytes and the
        /// archive name, so the list must hold at least one entry by then.
        /// </summary>
        private List<milaBexReport.ExportData> exportData = new List<milaBexReport.ExportData>();
        private bbDataIVVozidlo dataVozidlo = new bbDataIVVozidlo();
        /// <summary>
        /// Selected item codes, split from the ReportID-prefixed Item param with
        /// r1019Active.ItemSeparator; the text of each code before its first dot is its point
        /// number.
        /// </summary>
        private List<string> items = new List<string>();
        /// <summary>
        /// Defect ids gathered by CheckDefectByRegister. UpdateReport clears the list on each pass,
        /// so the send path gathers them just before XmlCreate, within the same click.
        /// </summary>
        private List<string> defectIds = new List<string>();
        /// <summary>
        /// Base64 of the PDF. Archive sets it from a fresh export, replacing any value the send
        /// path took from a stored archive.
        /// </summary>
        private string pdfBase64 = string.Empty;
        private MemoryStream pdfStream = new MemoryStream();

        /// <summary>
        /// Leaves the template unset; MakeReport loads it through InitComponents before the first
        /// render.
        /// </summary>
        public r1019TSKETR()
        {
        }

        /// <summary>
        /// Loads the template at once; MakeReport loads it again later.
        /// </summary>
        public r1019TSKETR(lornerex.App.bbLng lng)
        {
            InitComponents();
        }

        private void InitComponents()
        {
            // Replaces the whole template from resources, so each call restarts the document from
            // its designed state.
            base.Template = bbReportItemDocument.LoadFromResource(ReportTemplates.r1019TSKETR());
            // Localize receives the runtime type of this object.
            base.Template.Localize(base.GetType(), null);
        }

        public override string ReportID
        {
            get
            {
                // Serves as the archive id and as a prefix for Params keys such as Time, Format,
                // Item and Point, which keeps this report's values apart from other keys in the
                // same store.
                return r1019Active.UID;
            }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.r1019STK;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return REPLNG.r1019smernice + Srac.AppVer;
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
                return new string[]
                {
                    r0000EUPOLICY.TITLE_ALL
                };
            }
        }

        protected override bool LanguageEnabledCode(string language)
        {
            // Enabled for the single language r1019Active.Language; the string comparison is
            // ordinal and case-sensitive.
            return language == r1019Active.Language;
        }

        public override Image ReportIcon
        {
            get
            {
                return ReportIcons.r1019TSKETR();
            }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // Exactly the four values that MakeReport reads from milaBexReportParams.
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaVozidla,
                    milaBexReportParams.ReportParamType.DataVozidlo
                };
            }
        }

        public override void Archive(List<milaBexReport.ExportData> data, string id, string name)
        {
            // Renders the current document into a new PDF stream; after the call both the base64
            // copy and the stream stay in fields.
            MemoryStream stream = new MemoryStream();
            base.ExportToPdf(stream, true);
            byte[] pdfFile = stream.ToArray();
            pdfBase64 = pdfFile.ToBase64String();
            pdfStream = stream;
            // The id and name arguments are not passed on: the entry is stored under ReportID and
            // r1019Active.ArchiveName, the pair the send path looks for among stored archives.
            base.Archive(data, ReportID, r1019Active.ArchiveName);
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            // These four fields must be set before anything else runs, because the loads below and
            // every later method read them.
            info = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrolaVozidla = reportparams.KontrolaVozidla;
            dataVozidlo = reportparams.DataCar;

            // One commander serves all the loads and is disposed at the end of the block.
            using (bbDBCommander c = info.Database.CreateCommander())
            {
                kontrolaUzivatel = r9XX.LoadUser(c, kontrola);
                // Needs kontrolaUzivatel from the step above for its user id.
                uzivatel = bbUZIVATEL.LoadByID(c, kontrolaUzivatel.ID_UZIVATEL);

                // The user's Params must be loaded before FirstInitText and UpdateReport read
                // texts and settings from them.
                kontrolaUzivatel.ParamsLoad(c);

                // The ref id becomes the baseline that UpdateReport compares with ID_KRIDIC; the
                // trailer load below sets trailerId in the same way.
                ridic = r9XX.LoadDriver(c, kontrolaVozidla, ref driverId);

                privesek = r9XX.LoadTrailer(c, kontrolaVozidla, ref trailerId);

                vozidlo = lornerex.Welmerio.Objects.bbVOZIDLO.LoadByID(c, kontrolaVozidla.ID_VOZIDLA);
            }

            // An empty ReportID-prefixed Time param marks a vehicle record that has not opened
            // this report yet; the block then stores Srac.OK under that key.
            if (kontrolaVozidla.Params.GetString(ReportID + CheckData.Time) == string.Empty)
            {
                r9XX.FirstInitText(info, kontrola, kontrolaUzivatel, new string[]
                {
                    CheckData.Note, Report.DRIVER, ReportID + CheckData.Format
                }, ref userChanged);
                kontrolaVozidla.Params.SetString(ReportID + CheckData.Time, Srac.OK);

                // Starts all eleven point marks, indices 0 to 10, according to the user's Zkratky
                // setting.
                AllCheckingInit();

                // Filled here on first open. UpdateReport refills it on any pass that finds it
                // empty, which covers later openings where this block is skipped.
                strediska = ETR.StrediskoFill(strediska);
            }

            // Reloads the template even when the constructor already did, then builds the page.
            InitComponents();
            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole page from state. It reads names back from Params, applies the change
        /// flags set by clicks, and, when code lists are loaded, resolves countries, mark, type and
        /// category, saving corrected vehicle fields. It then writes the resolved names back to
        /// Params and fills every block. ActiveItemClicked calls it after each click, so each step
        /// must give the same result when run again.
        /// </summary>
        public void UpdateReport()
        {
            // Read on each pass, so the register-check item stays disabled once SHOW_PAJED is
            // stored.
            registerChecked = rXXX.GetBool(kontrolaVozidla, TSK.SHOW_PAJED);

            this.relevances.Clear();
            this.defectIds.Clear();
            // These names are written back after resolution further down, so the next pass starts
            // from the corrected values.
            this.mark = kontrolaVozidla.Params.GetString(VehicleAttribute.ZNACKA);
            this.markType = kontrolaVozidla.Params.GetString(VehicleAttribute.TYP);
            this.vehicleType = kontrolaVozidla.Params.GetString(CAR.TYPE);
            this.category = kontrolaVozidla.Params.GetString(CheckData.Category);
            this.registerCountry = kontrolaVozidla.Params.GetString(CAR.REGISTER);
            this.driverCountry = kontrolaVozidla.Params.GetString(ReportVehicle.DRIVER);
            this.ownerCountry = kontrolaVozidla.Params.GetString(CAR.OWNER);

            // Any other Stav leaves transportState at its previous value.
            if (kontrolaVozidla.Params.GetString(CheckData.Stav) == PREVOZ.EXTERNAL)
            {
                transportState = ItemCodes.Item1;
            }

            if (kontrolaVozidla.Params.GetString(CheckData.Stav) == PREVOZ.INTERNAL)
            {
                transportState = ItemCodes.Item2;
            }

            // Refreshes vozidlo and clears the chosen category when it no longer equals the
            // vehicle's DRUH. A category outside categoryBlocks has an empty DRUH, so it is also
            // cleared here whenever the vehicle changes.
            if (this.vehicleChanged)
            {
                r9XX.UpdateVOZIDLO(info, kontrolaVozidla, ref vozidlo, ref vehicleChanged);

                if (category != kontrolaVozidla.DRUH)
                {
                    category = string.Empty;
                }

                this.vehicleChanged = false;
            }
            // Saves the user record after a user text was edited; UpdateUser takes the flag by
            // ref.
            if (this.userChanged)
            {
                r9XX.UpdateUser(info, ref kontrolaUzivatel, ref userChanged);
            }
            // A driver id changed elsewhere reloads the record here.
            if (this.driverId != kontrolaVozidla.ID_KRIDIC)
            {
                r9XX.UpdateDriver(info, kontrolaVozidla, ref ridic, ref driverId, ref this.driverChanged);
            }
            // A driver-name click sets driverChanged, which reloads the driver again while one is
            // present, even when the id check above already ran.
            if (this.driverChanged && ridic != null)
            {
                r9XX.UpdateDriver(info, kontrolaVozidla, ref ridic, ref driverId, ref this.driverChanged);
            }
            // The same pair of checks as for the driver, applied to the trailer.
            if (this.trailerId != kontrolaVozidla.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(info, kontrolaVozidla, ref privesek, ref trailerId, ref this.trailerChanged);
            }
            if (this.trailerChanged && privesek != null)
            {
                r9XX.UpdateTrailer(info, kontrolaVozidla, ref privesek, ref trailerId, ref this.trailerChanged);
            }
            // A chosen category that differs from a non-empty DRUH empties DRUH on both records in
            // memory and marks the vehicle changed; the flag is cleared whatever the outcome.
            if (this.categoryChanged)
            {
                if (category != kontrolaVozidla.DRUH && kontrolaVozidla.DRUH != string.Empty)
                {
                    vozidlo.DRUH = string.Empty;
                    kontrolaVozidla.DRUH = string.Empty;

                    vehicleChanged = true;
                }
                this.categoryChanged = false;
            }
            // Retried on each pass until it succeeds; the result also gates the code-list section
            // and several click handlers.
            if (!this.etrLoaded)
            {
                this.etrLoaded = Extensions.CodeListXml.LoadCodeLists();
            }

            // Blocks are added again from scratch below and pages is rebuilt from the items, so
            // nothing from the previous pass stays in the document.
            base.Pages.ClearDocument();
            this.pages.Clear();

            // DEdit is toggled by the ITEM_NO item; any non-empty value hides the relevances.
            if (kontrolaVozidla.Params.GetString(CheckData.DEdit) != string.Empty)
            {
                this.showRelevance = false;
            }
            else
            {
                this.showRelevance = true;
            }

            // The TSK block is added first; the labels set below belong to it.
            base.AddBlock(Report.TSK);

            // Stays enabled only until the register check has been stored.
            base.SetValue(Report.Sheet.CHECkREGISTER, PropertyType.Enabled, !registerChecked);

            if (etrLoaded)
            {
                base.SetValue(Report.ETR_STATUS, PropertyType.BackColor, System.Drawing.Color.Lime);
                // The label shows Srac.EtrLoaded followed by the date from EtrSettings.DataDate.
                base.SetValue(Report.ETR_STATUS, PropertyType.Label, Srac.EtrLoaded + EtrSettings.DataDate());
            }
            else
            {
                base.SetValue(Report.ETR_STATUS, PropertyType.BackColor, System.Drawing.Color.Red);
                base.SetValue(Report.ETR_STATUS, PropertyType.Label, Srac.IDControl);
            }

            // Without code lists, the whole resolution below is skipped and the names read from
            // Params are written back unchanged.
            if (etrLoaded)
            {
                // With no driver loaded, driverState and driverCountry keep their values from
                // Params or from the last pass.
                if (ridic != null)
                {
                    if (ridic.STR_STAT != string.Empty)
                    {
                        // The default state UID maps to OTHER.DEFAULT.STR_STAT instead of the
                        // driver's own state text.
                        if (ridic.STAT == OTHER.DEFAULT.UID)
                        {
                            driverState = OTHER.DEFAULT.STR_STAT;
                        }
                        else
                        {
                            driverState = ridic.STR_STAT;
                        }
                        // The stored name is kept when it equals the state text, ignoring case.
                        // Otherwise the state text is checked against Countries, and
                        // GetCountryName returns it only on an exact match, else empty. Example:
                        // state "Abc" with stored "ABC" keeps "ABC"; with stored "Xyz" the result
                        // is "Abc" if Countries holds exactly that name, otherwise empty.
                        if (driverCountry != string.Empty)
                        {
                            if (driverState.ToUpper() != driverCountry.ToUpper())
                            {
                                driverCountry = GetCountryName(driverState, Extensions.CodeListXml.Countries);
                            }
                        }
                        else
                        {
                            driverCountry = GetCountryName(driverState, Extensions.CodeListXml.Countries);
                        }
                    }
                    else
                    {
                        // A driver without state text clears both the state and the resolved name.
                        driverState = string.Empty;
                        driverCountry = string.Empty;
                    }
                }

                // foreignOwner is set later in this method, so this block sees the value from the
                // previous pass; on the first pass it is false and the inspection's FRM_* fields
                // are used.
                if (foreignOwner)
                {
                    if (firma.STAT != string.Empty)
                    {
                        if (firma.STAT == OTHER.DEFAULT.UID)
                        {
                            ownerState = OTHER.DEFAULT.STR_STAT;
                        }
                        else
                        {
                            ownerState = firma.STR_STAT;
                        }

                    }
                    else
                    {
                        ownerState = string.Empty;
                        ownerCountry = string.Empty;
                    }
                }
                else
                {
                    if (kontrola.FRM_STAT != string.Empty)
                    {
                        if (kontrola.FRM_STAT == OTHER.DEFAULT.UID)
                        {
                            ownerState = OTHER.DEFAULT.STR_STAT;
                        }
                        else
                        {
                            ownerState = kontrola.FRM_STAT_STR;
                        }
                    }
                    else
                    {
                        ownerState = string.Empty;
                        ownerCountry = string.Empty;
                    }
                }

                // The same keep-or-resolve rule as for the driver, checked against Countries.
                if (ownerCountry != string.Empty)
                {
                    if (ownerState.ToUpper() != ownerCountry.ToUpper())
                    {
                        ownerCountry = GetCountryName(ownerState, Extensions.CodeListXml.Countries);
                    }
                }
                else
                {
                    ownerCountry = GetCountryName(ownerState, Extensions.CodeListXml.Countries);
                }

                // The register state comes from the vehicle's STATEVID and is matched against
                // VehicleCountries rather than Countries.
                if (kontrolaVozidla.STATEVID != string.Empty)
                {
                    if (kontrolaVozidla.STATEVID == OTHER.DEFAULT.UID)
                    {
                        registerState = OTHER.DEFAULT.STR_STAT;
                    }
                    else
                    {
                        registerState = bbSTAT.STR_STAT(kontrolaVozidla.STATEVID);
                    }

                    if (registerCountry != string.Empty)
                    {
                        if (registerState.ToUpper() != registerCountry.ToUpper())
                        {
                            registerCountry = GetCountryName(registerState, Extensions.CodeListXml.VehicleCountries);
                        }
                    }
                    else
                    {
                        registerCountry = GetCountryName(registerState, Extensions.CodeListXml.VehicleCountries);
                    }
                }
                else
                {
                    // An empty STATEVID clears both values, which turns the register label red and
                    // makes the send item ask about the default state.
                    registerState = string.Empty;
                    registerCountry = string.Empty;
                }

                // Lime with the resolved name; red with a prompt when no name was found.
                if (registerCountry != string.Empty)
                {
                    base.SetValue(CAR.REGISTER, PropertyType.Label, registerCountry);
                    base.SetValue(CAR.REGISTER, PropertyType.BackColor, System.Drawing.Color.Lime);
                }
                else
                {
                    base.SetValue(CAR.REGISTER, PropertyType.Label, Srac.EnterCountry);
                    base.SetValue(CAR.REGISTER, PropertyType.BackColor, System.Drawing.Color.Red);
                }

                // Mark resolution. When a mark is stored, it is kept if it equals ZNACKA ignoring
                // case or if it is OTHER.TNE, and only its types are reloaded; a differing ZNACKA
                // is looked up again. When no mark is stored, ZNACKA is looked up, and an unknown
                // one asks the user about taking the other mark. An empty ZNACKA clears mark and
                // type.
                if (kontrolaVozidla.ZNACKA != string.Empty)
                {
                    if (mark != string.Empty)
                    {
                        if (mark != OTHER.TNE)
                        {
                            if (kontrolaVozidla.ZNACKA.ToUpper() != mark.ToUpper())
                            {
                                // A mark that is not found leaves mark empty, so its label turns
                                // red on this pass.
                                mark = FindMarkName(kontrolaVozidla.ZNACKA, Extensions.CodeListXml.VehicleMarks);
                                markTypes = GetMarkTypes(mark, Extensions.CodeListXml.VehicleMarkTypes);
                            }
                            else
                            {
                                markTypes = GetMarkTypes(mark, Extensions.CodeListXml.VehicleMarkTypes);
                            }
                        }
                        else
                        {
                            markTypes = GetMarkTypes(mark, Extensions.CodeListXml.VehicleMarkTypes);
                        }
                    }
                    else
                    {
                        // FindMarkName upper-cases ZNACKA and compares it exactly, so it matches
                        // only list names stored in upper case.
                        mark = FindMarkName(kontrolaVozidla.ZNACKA, Extensions.CodeListXml.VehicleMarks);
                        markType = string.Empty;
                        if (mark != string.Empty)
                        {
                            markTypes = GetMarkTypes(mark, Extensions.CodeListXml.VehicleMarkTypes);
                        }
                        else
                        {
                            // Yes switches to the mark from ETR.FindMarkOther. With either answer,
                            // a non-empty TYP is then cleared on both records and saved.
                            if (TG_MESSAGE.Show(Srac.Warning, Srac.MarkNotFound + kontrolaVozidla.ZNACKA + Srac.SelectMark, Srac.Yes, Srac.No, null) == TG_MESSAGE.TG_MESSAGE_RESULT.tgIdYes)
                            {
                                mark = ETR.FindMarkOther();
                                markType = string.Empty;
                                markTypes = GetMarkTypes(mark, Extensions.CodeListXml.VehicleMarkTypes);
                            }

                            if (kontrolaVozidla.TYP != string.Empty)
                            {
                                vozidlo.TYP = string.Empty;
                                kontrolaVozidla.TYP = string.Empty;

                                UpdateDataCar();
                                vehicleChanged = true;
                            }
                        }
                    }
                }
                else
                {
                    // No ZNACKA on the vehicle clears mark and type and saves an emptied TYP.
                    mark = string.Empty;
                    markType = string.Empty;

                    if (kontrolaVozidla.TYP != string.Empty)
                    {
                        vozidlo.TYP = string.Empty;
                        kontrolaVozidla.TYP = string.Empty;

                        UpdateDataCar();
                        vehicleChanged = true;
                    }
                }

                // Type resolution, skipped when markType already holds the OTHER.TNE choice.
                // FindMarkTypeName compares case-insensitively and returns the list spelling.
                if (kontrolaVozidla.TYP != string.Empty)
                {
                    if (markType != OTHER.TNE)
                    {
                        markType = FindMarkTypeName(kontrolaVozidla.TYP, markTypes);
                        if (markType != string.Empty)
                        {
                            if (markTypes.Count > 0 && FindMarkTypeName(kontrolaVozidla.TYP, markTypes) == string.Empty)
                            {
                                markType = string.Empty;
                                vozidlo.TYP = string.Empty;
                                kontrolaVozidla.TYP = string.Empty;
                                UpdateDataCar();
                                vehicleChanged = true;
                            }
                        }
                        else
                        {
                            // The type is not among the mark's types: the user can take the other
                            // mark and type from ETR, or clear TYP on both records and save.
                            if (markTypes.Count > 0)
                            {
                                if (FindMarkTypeName(kontrolaVozidla.TYP, markTypes) == string.Empty)
                                {
                                    if (TG_MESSAGE.Show(Srac.Warning, Srac.TypeNotFound + kontrolaVozidla.TYP + Srac.SelectType, Srac.Yes, Srac.No, null) == TG_MESSAGE.TG_MESSAGE_RESULT.tgIdYes)
                                    {
                                        markType = ETR.FindMarkTypeOther();
                                        mark = ETR.FindMarkOther();
                                    }
                                    else
                                    {
                                        markType = string.Empty;
                                        vozidlo.TYP = string.Empty;
                                        kontrolaVozidla.TYP = string.Empty;

                                        UpdateDataCar();
                                        vehicleChanged = true;
                                    }
                                }
                            }
                            else
                            {
                                // The mark has no types at all: Yes takes the other mark and type;
                                // No only empties markType and leaves TYP as stored.
                                if (TG_MESSAGE.Show(Srac.Warning, Srac.TypeNotFoundEmpty, Srac.Yes, Srac.No, null) == TG_MESSAGE.TG_MESSAGE_RESULT.tgIdYes)
                                {
                                    markType = ETR.FindMarkTypeOther();
                                    mark = ETR.FindMarkOther();
                                }
                                else
                                {
                                    markType = string.Empty;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // An empty TYP clears markType and saves both records, which sets
                    // vehicleChanged again; this happens on each pass while TYP stays empty.
                    markType = string.Empty;

                    vozidlo.TYP = string.Empty;
                    kontrolaVozidla.TYP = string.Empty;

                    UpdateDataCar();
                    vehicleChanged = true;
                }

                // Categories depend on the vehicle type, so they are rebuilt from it on each pass
                // where it is set.
                if (vehicleType != string.Empty)
                {
                    this.categories = GetCategories(vehicleType);
                }

                // A category is dropped when the list returns a different spelling or nothing.
                // Example: category "ab" with "AB" in the list gives "AB", which differs, so
                // category is cleared. An empty list or an empty DRUH keeps the category.
                if (kontrolaVozidla.DRUH != string.Empty && category != string.Empty && categories.Count > 0 && GetVehicleCategoryName(category, categories) != category)
                {
                    category = string.Empty;
                }

                if (mark != string.Empty)
                {
                    if (mark != OTHER.TNE)
                    {
                        base.SetValue(Report.Sheet.ZNACKA, PropertyType.Label, mark);
                    }
                    else
                    {
                        // The OTHER.TNE choice shows the vehicle's own ZNACKA after the separator,
                        // so the raw text stays visible.
                        base.SetValue(Report.Sheet.ZNACKA, PropertyType.Label, mark + Srac.OtherSeparator + kontrolaVozidla.ZNACKA + Srac.Enumerator);
                    }

                    base.SetValue(Report.Sheet.ZNACKA, PropertyType.BackColor, System.Drawing.Color.Lime);
                }
                else
                {
                    base.SetValue(Report.Sheet.ZNACKA, PropertyType.Label, Srac.EnterMark);
                    base.SetValue(Report.Sheet.ZNACKA, PropertyType.BackColor, System.Drawing.Color.Red);
                }

                if (markType != string.Empty)
                {
                    if (markType != OTHER.TNE)
                    {
                        base.SetValue(Report.Sheet.TYP, PropertyType.Label, markType);
                    }
                    else
                    {
                        base.SetValue(Report.Sheet.TYP, PropertyType.Label, markType + Srac.OtherSeparator + kontrolaVozidla.TYP + Srac.Enumerator);
                    }
                    base.SetValue(Report.Sheet.TYP, PropertyType.BackColor, System.Drawing.Color.Lime);
                }
                else
                {
                    base.SetValue(Report.Sheet.TYP, PropertyType.Label, Srac.EnterMarkType);
                    base.SetValue(Report.Sheet.TYP, PropertyType.BackColor, System.Drawing.Color.Red);
                }

                if (vehicleType != string.Empty)
                {
                    base.SetValue(Report.Sheet.STAT, PropertyType.Label, vehicleType);
                    base.SetValue(Report.Sheet.STAT, PropertyType.BackColor, System.Drawing.Color.Lime);
                }
                else
                {
                    base.SetValue(Report.Sheet.STAT, PropertyType.Label, Srac.EnterMarkType);
                    base.SetValue(Report.Sheet.STAT, PropertyType.BackColor, System.Drawing.Color.Red);
                }
                // Red with CheckData.SelectCategory until a category survives the checks above.
                if (category != string.Empty)
                {
                    base.SetValue(Report.Sheet.CATEGORY, PropertyType.Label, category);
                    base.SetValue(Report.Sheet.CATEGORY, PropertyType.BackColor, System.Drawing.Color.Lime);
                }
                else
                {
                    base.SetValue(Report.Sheet.CATEGORY, PropertyType.Label, CheckData.SelectCategory);
                    base.SetValue(Report.Sheet.CATEGORY, PropertyType.BackColor, System.Drawing.Color.Red);
                }
            }

            // Writes the resolved names back for the next pass; this runs even when the code lists
            // are not loaded.
            kontrolaVozidla.Params.SetString(ReportVehicle.DRIVER, driverCountry);
            kontrolaVozidla.Params.SetString(CAR.REGISTER, registerCountry);
            kontrolaVozidla.Params.SetString(CheckData.FK_StrediskoCode, strediskoCode);
            kontrolaVozidla.Params.SetString(VehicleAttribute.ZNACKA, mark);
            kontrolaVozidla.Params.SetString(VehicleAttribute.TYP, markType);

            // The driver text comes from the user's Params, not from the driver record.
            base.SetValue(Report.DRIVER, PropertyType.Label, kontrolaUzivatel.Params.GetString(Report.DRIVER));

            if (isSealed)
            {
                base.SetValue(Report.SEAL, PropertyType.Label, Srac.Seal);
            }

            // The CHECKDATA label takes its text from the vehicle's Params through rXXX.SetValue.
            rXXX.SetValue(this, kontrolaVozidla, Report.CHECKDATA);

            // An empty place keeps the template's own label.
            if (kontrola.MISTO_KONTROLY != string.Empty)
            {
                base.SetValue(Report.CONTROL_AREA, PropertyType.Label, kontrola.MISTO_KONTROLY);
            }

            // CAS is converted to local time and split into date and time using the current
            // culture's short formats.
            base.SetValue(Report.CONTROL_DATE, PropertyType.Label, kontrola.CAS.ToLocalTime().ToShortDateString());
            base.SetValue(Report.CONTROL_TIME, PropertyType.Label, kontrola.CAS.ToLocalTime().ToShortTimeString());
            // The full name is the state text from STATEVID, a separator and the plate.
            base.SetValue(Report.FULL_NAME, PropertyType.Label, bbSTAT.STR_STAT(kontrolaVozidla.STATEVID) + Srac.Separator + kontrolaVozidla.SPZ);

            r9XX.SetValueTable(this, Report.Table.VIN, new string[]
            {
                vozidlo.VYRCISVIN
            });

            // All category labels are blanked first, then the one named by DRUH is marked; a DRUH
            // outside categoryBlocks marks Report.Table.PR instead.
            foreach (string key in categoryBlocks)
            {
                base.SetValue(key, PropertyType.Label, string.Empty);
            }

            if (categoryBlocks.Contains(kontrolaVozidla.DRUH))
            {
                if (kontrolaVozidla.DRUH != string.Empty)
                {
                    base.SetValue(kontrolaVozidla.DRUH, PropertyType.Label, Srac.OK);
                    base.SetValue(Report.Table.PR, PropertyType.Label, string.Empty);
                }
            }
            else
            {
                base.SetValue(Report.Table.PR, PropertyType.Label, Srac.OK);
            }

            r9XX.SetValueDoubleKmActive(this, kontrolaVozidla, Report.KM_DOUBLE_DRIVING);

            StringBuilder owner = new StringBuilder();
            // An ID_FIRMY of zero, or one equal to the inspection's firm, counts as the
            // inspection's own firm.
            if (vozidlo.ID_FIRMY != 0 && vozidlo.ID_FIRMY != kontrola.ID_FIRMY)
            {
                foreignOwner = true;
                // A separate commander loads the firm on each pass where the vehicle has another
                // owner, so firma follows the current ID_FIRMY of vozidlo.
                using (bbDBCommander c = info.Database.CreateCommander())
                {
                    firma = bbFIRMA.LoadByID(c, vozidlo.ID_FIRMY);
                    // Fmt.TextOddCarkou builds one text from name, state, postcode, city and
                    // street for the owner label.
                    owner.Append(Fmt.TextOddCarkou(new string[]
                        {
                            firma.NAZEV,
                            firma.STR_STAT,
                            firma.PSC,
                            firma.MESTO,
                            firma.ULICE
                        }));
                }
            }
            else
            {
                foreignOwner = false;
                owner.Append(Fmt.TextOddCarkou(new string[]
                        {
                            kontrola.FRM_NAZEV,
                            kontrola.FRM_STAT_STR,
                            kontrola.FRM_PSC,
                            kontrola.FRM_MESTO,
                            kontrola.FRM_ULICE
                        }));
            }

            base.SetValue(Report.OWNER, PropertyType.Label, owner.ToString());

            // Without an FRM_EUROLICENCE value, the licence cell is filled from the inspection
            // through r9XX.SetValue; otherwise that value itself goes into the table.
            if (kontrola.FRM_EUROLICENCE == String.Empty)
            {
                r9XX.SetValue(this, kontrola, Report.Table.TRANSPORT_LICENSE);
            }
            else
            {
                r9XX.SetValueTable(this, Report.Table.TRANSPORT_LICENSE, kontrola.FRM_EUROLICENCE);
            }

            if (ridic != null)
            {
                base.SetValue(Report.DRIVER_NAME, PropertyType.Label, ridic.STR_RIDIC);
            }

            // The format can be changed only while the user's ReportID-prefixed Format setting is
            // empty.
            if (kontrolaUzivatel.Params.GetString(ReportID + CheckData.Format) == string.Empty)
            {
                base.SetValue(Report.Sheet.ZMENAFORMATU, PropertyType.Enabled, true);
            }
            else
            {
                base.SetValue(Report.Sheet.ZMENAFORMATU, PropertyType.Enabled, false);
            }

            // Items are read again from Params on each pass, so edits by the tree dialog,
            // AllChecking or XCheckNo appear here.
            this.items = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(ReportID + CheckData.Item), r1019Active.ItemSeparator);

            // points gets each point number that has an item; spece gets those with at least one
            // item whose relevance is not Elevance.NO. Example: items "3.1", "3.2" and "7.4" give
            // points 3 and 7, and spece gets 3 only when "3.1" or "3.2" has a relevance other than
            // NO.
            List<string> points = new List<string>();
            List<string> spece = new List<string>();
            foreach (string item in items)
            {
                string[] parts = item.Split('.');
                if (!points.Contains(parts[0]))
                {
                    points.Add(parts[0]);
                }

                if (STK.GetRelevance(ReportID, item) != Elevance.NO && !spece.Contains(parts[0]))
                {
                    spece.Add(parts[0]);
                }
            }

            // For indices 0 to 10, a point with items gets its P_ROB_Empty mark set, which is not
            // cleared here for points without items, while the Specs mark is set or cleared to
            // follow spece. Point numbers are compared as text, so "03.1" does not count for index
            // 3.
            for (int i = 0; i < 11; i++)
            {
                if (points.Contains(i.ToString()))
                {
                    kontrolaVozidla.Params.SetString(CheckData.P_ROB_Empty + i.ToString(), Srac.OK);
                }

                if (spece.Contains(i.ToString()))
                {
                    kontrolaVozidla.Params.SetString(CheckData.Specs + i.ToString(), Srac.OK);
                }
                else
                {
                    kontrolaVozidla.Params.SetString(CheckData.Specs + i.ToString(), string.Empty);
                }
            }

            // Must follow the loop, because it copies the marks just written to their labels.
            UpdateCheck();

            // Relevances leave out items whose PageParent is ItemCodes.Item10, but those items
            // still add their page and their code to the list.
            StringBuilder itemText = new StringBuilder();
            foreach (string item in this.items)
            {
                STKErr content = STK.GetCaption(ReportID, item);
                if (!relevances.Contains(content.Relevance) && content.PageParent != ItemCodes.Item10)
                {
                    relevances.Add(content.Relevance);
                }

                if (!pages.Contains(content.PageParent))
                {
                    pages.Add(content.PageParent);
                }

                // With relevances shown, each code is followed by its relevance between
                // Srac.BracketOpen and Srac.BracketClose, and ITEM_NO is set to OTHER.CZ,
                // otherwise to OTHER.EN. Codes are joined with Srac.Separator.
                if (showRelevance)
                {
                    base.SetValue(Report.ITEM_NO, PropertyType.Label, OTHER.CZ);
                    itemText = r9XX.STR_LISTAPP(itemText, content.Kod + Srac.BracketOpen + content.Relevance + Srac.BracketClose, Srac.Separator);
                }
                else
                {
                    base.SetValue(Report.ITEM_NO, PropertyType.Label, OTHER.EN);
                    itemText = r9XX.STR_LISTAPP(itemText, content.Kod, Srac.Separator);
                }
            }

            // Without a manual result, the three result labels show what Params holds; with one,
            // they turn orange and are computed here.
            if (!EtrSettings.ManualResult())
            {
                r9XX.SetValue(this, kontrolaVozidla, Report.DEFECT);
                r9XX.SetValue(this, kontrolaVozidla, Report.DEFECT_AMOUNT);
                r9XX.SetValue(this, kontrolaVozidla, Report.MAJOUR);
            }
            else
            {
                base.SetValue(Report.DEFECT, PropertyType.BackColor, Color.DarkOrange);
                base.SetValue(Report.DEFECT_AMOUNT, PropertyType.BackColor, Color.DarkOrange);
                base.SetValue(Report.MAJOUR, PropertyType.BackColor, Color.DarkOrange);

                // A finished check that is not bad stores DEFECT as OK, a bad one stores
                // DEFECT_AMOUNT as OK, and an unfinished one clears all three. Only this part
                // writes the results to Params.
                if (STK.GetTSKDone(ReportID, kontrolaVozidla))
                {
                    if (!STK.GetTSKBad(ReportID, kontrolaVozidla))
                    {
                        base.SetValue(Report.DEFECT, PropertyType.Label, Srac.OK);
                        base.SetValue(Report.DEFECT_AMOUNT, PropertyType.Label, string.Empty);
                        base.SetValue(Report.MAJOUR, PropertyType.Label, string.Empty);

                        kontrolaVozidla.Params.SetString(Report.DEFECT, Srac.OK);
                        kontrolaVozidla.Params.SetString(Report.DEFECT_AMOUNT, string.Empty);
                        kontrolaVozidla.Params.SetString(Report.MAJOUR, string.Empty);
                    }
                    else
                    {
                        base.SetValue(Report.DEFECT, PropertyType.Label, String.Empty);
                        base.SetValue(Report.DEFECT_AMOUNT, PropertyType.Label, Srac.OK);
                        kontrolaVozidla.Params.SetString(Report.DEFECT, String.Empty);
                        kontrolaVozidla.Params.SetString(Report.DEFECT_AMOUNT, Srac.OK);
                    }

                }
                else
                {
                    base.SetValue(Report.DEFECT, PropertyType.Label, string.Empty);
                    base.SetValue(Report.DEFECT_AMOUNT, PropertyType.Label, string.Empty);
                    base.SetValue(Report.MAJOUR, PropertyType.Label, string.Empty);

                    kontrolaVozidla.Params.SetString(Report.DEFECT, string.Empty);
                    kontrolaVozidla.Params.SetString(Report.DEFECT_AMOUNT, string.Empty);
                    kontrolaVozidla.Params.SetString(Report.MAJOUR, string.Empty);
                }

                // The labels are then overridden from the relevances alone, while Params keep the
                // values stored above. Example: a finished, not-bad check with one MAJOUR item
                // keeps DEFECT as OK in Params, yet the labels show DEFECT_AMOUNT and MAJOUR as
                // OK.
                if (relevances.Contains(Elevance.MAJOUR) || relevances.Contains(Elevance.DEFECT))
                {
                    base.SetValue(Report.DEFECT_AMOUNT, PropertyType.Label, Srac.OK);
                    base.SetValue(Report.MAJOUR, PropertyType.Label, Srac.OK);
                    base.SetValue(Report.DEFECT, PropertyType.Label, string.Empty);
                }
                else
                {
                    base.SetValue(Report.DEFECT, PropertyType.Label, Srac.OK);
                    base.SetValue(Report.DEFECT_AMOUNT, PropertyType.Label, string.Empty);
                    base.SetValue(Report.MAJOUR, PropertyType.Label, string.Empty);
                }
            }

            // The short description is added only when EtrSettings.ShortDescription is on; DEFECT
            // outranks MAJOUR.
            string describe = string.Empty;

            if (EtrSettings.ShortDescription())
            {
                if (relevances.Contains(Elevance.DEFECT))
                {
                    describe = Srac.DefectShort;
                }
                else if (relevances.Contains(Elevance.MAJOUR))
                {
                    describe = Srac.MajourShort;
                }
                else
                {
                    describe = string.Empty;
                }
            }

            // The list label joins the codes, the short description, Srac.ListSeparator and the
            // free text stored under ITEM_LIST; without items, only the stored text is shown.
            if (itemText.Length > 0)
            {
                base.SetValue(Report.ITEM_LIST, PropertyType.Label, itemText.ToString() + describe + Srac.ListSeparator + kontrolaVozidla.Params.GetString(Report.ITEM_LIST));
            }
            else
            {
                r9XX.SetValue(this, kontrolaVozidla, Report.ITEM_LIST);
            }

            // The ADR block and the weight appear only when ADRAU is checked; a non-empty weight
            // label is copied into the ADR item with Srac.Kg appended.
            if (kontrolaVozidla.Params.GetString(Report.ADRAU) == Srac.OK)
            {
                base.SetValue(Report.ADRAU, PropertyType.Label, Srac.ADRAUFound);
                base.AddBlock(Report.ADR);

                r9XX.SetValueDouble(this, kontrolaVozidla, Report.KG_OTHER);

                if (base.GetValue(Report.KG_OTHER, PropertyType.Label) != string.Empty)
                {
                    base.SetValue(Report.ADR, PropertyType.Label, base.GetValue(Report.KG_OTHER, PropertyType.Label) + Srac.Kg);
                }
            }
            else
            {
                base.SetValue(Report.ADRAU, PropertyType.Label, Srac.ADRAUNotFound);
            }

            base.AddBlock(Report.PRINT);
            r9XX.UserSet(this, kontrolaUzivatel);

            // The code is read fresh on each pass, and the reverse lookup in strediska gives its
            // name. An empty name colours the item orchid and makes its click open the settings.
            station = EtrSettings.StationCode();
            if (strediska.Count == 0)
            {
                strediska = ETR.StrediskoFill(strediska);
            }
            stationName = GetStrediskoName(station, strediska);

            if (stationName == string.Empty)
            {
                base.SetValue(Report.FK_STREDISKO_CODE, PropertyType.Label, Srac.ChooseSklad);
                base.SetValue(Report.FK_STREDISKO_CODE, PropertyType.BackColor, System.Drawing.Color.Orchid);
            }
            else
            {
                base.SetValue(Report.FK_STREDISKO_CODE, PropertyType.Label, station);
                base.SetValue(Report.FK_STREDISKO_CODE, PropertyType.BackColor, System.Drawing.Color.Lime);
            }

            // An empty Stav shows Srac.NotFound. External and internal states colour the item and
            // append a text to the driver name, which stays blank without a driver.
            if (kontrolaVozidla.Params.GetString(CheckData.Stav) == string.Empty)
            {
                base.SetValue(Report.SHEETSTAVENI, PropertyType.Label, Srac.NotFound);
            }
            else if (kontrolaVozidla.Params.GetString(CheckData.Stav) == PREVOZ.EXTERNAL)
            {
                base.SetValue(Report.SHEETSTAVENI, PropertyType.Label, Srac.RegLicence);
                base.SetValue(Report.SHEETSTAVENI, PropertyType.BackColor, System.Drawing.Color.Lime);

                if (ridic != null)
                {
                    base.SetValue(Report.DRIVER_LAST_NAME, PropertyType.Label, ridic.STR_RIDIC + Srac.ZKVozidlo);
                }
                else
                {
                    base.SetValue(Report.DRIVER_LAST_NAME, PropertyType.Label, string.Empty);
                }
            }
            else if (kontrolaVozidla.Params.GetString(CheckData.Stav) == PREVOZ.INTERNAL)
            {
                base.SetValue(Report.SHEETSTAVENI, PropertyType.Label, Srac.RegLicenceWT);
                base.SetValue(Report.SHEETSTAVENI, PropertyType.BackColor, System.Drawing.Color.Orange);

                if (ridic != null)
                {
                    base.SetValue(Report.DRIVER_LAST_NAME, PropertyType.Label, ridic.STR_RIDIC + Srac.VozidloZK);
                }
                else
                {
                    base.SetValue(Report.DRIVER_LAST_NAME, PropertyType.Label, string.Empty);
                }
            }

            // The CUSTOM block is left out while sealed. Each collected page other than
            // ReportPages.Document highlights the item named r1019Active.CustomPrefix plus that
            // page.
            if (!isSealed)
            {
                base.AddBlock(Report.CUSTOM);
                foreach (string key in pages)
                {
                    if (key != ReportPages.Document)
                    {
                        base.SetValue(r1019Active.CustomPrefix + key, PropertyType.HighlightColor, Color.Coral);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only on first open, from MakeReport. With an empty Zkratky setting it sets all
        /// eleven P_ROB marks, otherwise all eleven P_ROB_Empty marks; the other set is left as it
        /// is.
        /// </summary>
        private void AllCheckingInit()
        {
            string type = kontrolaUzivatel.Params.GetString(CheckData.Zkratky);

            for (int i = 0; i < 11; i++)
            {
                if (type == string.Empty)
                {
                    kontrolaVozidla.Params.SetString(CheckData.P_ROB + i.ToString(), Srac.OK);
                }
                else
                {
                    kontrolaVozidla.Params.SetString(CheckData.P_ROB_Empty + i.ToString(), Srac.OK);
                }
            }
        }

        /// <summary>
        /// Copies the P_ROB_Empty and Specs marks for indices 0 to 10 from Params to the labels of
        /// the same names; UpdateReport calls it after writing those marks.
        /// </summary>
        public void UpdateCheck()
        {
            for (int i = 0; i < 11; i++)
            {
                r9XX.SetValue(this, kontrolaVozidla, CheckData.P_ROB_Empty + i.ToString());
                r9XX.SetValue(this, kontrolaVozidla, CheckData.Specs + i.ToString());
            }
        }

        /// <summary>
        /// Maps each selected item to a defect in the code list and appends its pk_defectID to
        /// defectIds. Trailing dots are trimmed first, so "3.1." is looked up as "3.1"; an unknown
        /// code only shows a message. The list is not cleared here, so an item listed twice adds
        /// its id twice.
        /// </summary>
        public void CheckDefectByRegister()
        {
            foreach (string item in this.items)
            {
                string tmp = item.TrimEnd('.');

                XDefect defect = GetDefectByCode(tmp);

                if (defect == null)
                {
                    if (TG_MESSAGE.Show(REPLNG.strwarning, CheckData.CheckCodeNull + item + CheckData.Approval, REPLNG.strbutok, null) != TG_MESSAGE.TG_MESSAGE_RESULT.tgIdYes)
                    {
                        continue;
                    }
                }
                else
                {
                    defectIds.Add(defect.pk_defectID);
                }
            }
        }

        /// <summary>
        /// Toggles the OK mark of one point. When the mark is set, the items of that point are
        /// listed and, unless the user answers No, removed from the item list; then the mark is
        /// cleared and P_ROB for the point is set. When it is not set, it is set and P_ROB for the
        /// point is cleared. Example: items "2.1" and "5.3" with izsc "2" leave "5.3" after
        /// confirmation.
        /// </summary>
        private void AllChecking(string name, string izsc)
        {
            if (kontrolaVozidla.Params.GetString(name) == Srac.OK)
            {
                List<string> list = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(ReportID + CheckData.Item), r1019Active.ItemSeparator);
                List<string> itemremove = new List<string>();
                List<string> itemsleft = new List<string>();

                foreach (string item in list)
                {
                    // Only the text before the first dot is compared, so "2.1" belongs to point
                    // "2" but "21.1" does not.
                    if (item.Split('.')[0] == izsc)
                    {
                        if (!itemremove.Contains(item))
                        {
                            itemremove.Add(item);
                        }
                    }
                    else
                    {
                        itemsleft.Add(item);
                    }
                }

                if (itemremove.Count > 0)
                {
                    // Answering No keeps the items and the mark unchanged; any other result
                    // continues.
                    if (TG_MESSAGE.Show(REPLNG.strwarning, Srac.ItemsExist + r9XX.STR_LIST(itemremove, r1019Active.ItemSeparator), REPLNG.strbutok, REPLNG.strbutstorno, null) == TG_MESSAGE.TG_MESSAGE_RESULT.tgIdNo)
                    {
                        return;
                    }

                    kontrolaVozidla.Params.SetString(ReportID + CheckData.Item, r9XX.STR_LIST(itemsleft, r1019Active.ItemSeparator));
                }

                kontrolaVozidla.Params.SetString(name, string.Empty);
                kontrolaVozidla.Params.SetString(CheckData.P_ROB + izsc, Srac.OK);
                return;
            }

            kontrolaVozidla.Params.SetString(name, Srac.OK);
            kontrolaVozidla.Params.SetString(CheckData.P_ROB + izsc, string.Empty);
        }

        /// <summary>
        /// Toggles the not-checked mark of one point. If the mark is set, it is cleared and the
        /// ReportID-prefixed Point mark is set without asking. If not, the point's items are
        /// removed after confirmation, then the mark is set and P_ROB_Empty for the point is
        /// cleared; UpdateReport sets P_ROB_Empty again for every index whose point still has
        /// items.
        /// </summary>
        public void XCheckNo(string name, string number)
        {
            if (kontrolaVozidla.Params.GetString(name) == Srac.OK)
            {
                kontrolaVozidla.Params.SetString(name, string.Empty);
                kontrolaVozidla.Params.SetString(ReportID + CheckData.Point + number, Srac.OK);
                return;
            }

            List<string> list = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(ReportID + CheckData.Item), r1019Active.ItemSeparator);
            if (list.Count > 0)
            {
                List<string> itemremove = new List<string>();
                List<string> itemsleft = new List<string>();

                foreach (string item in list)
                {
                    // The text before the first dot is the point number, so "3.2.1" is compared as
                    // "3". The comparison with number is on that whole point number.
                    if (item.Split('.')[0] == number)
                    {
                        if (!itemremove.Contains(item))
                        {
                            itemremove.Add(item);
                        }
                    }
                    else
                    {
                        itemsleft.Add(item);
                    }
                }

                if (itemremove.Count > 0)
                {
                    // No leaves the items and the mark as they were.
                    if (TG_MESSAGE.Show(REPLNG.strwarning, Srac.ItemsExist + r9XX.STR_LIST(itemremove, r1019Active.ItemSeparator), REPLNG.strbutok, REPLNG.strbutstorno, null) == TG_MESSAGE.TG_MESSAGE_RESULT.tgIdNo)
                    {
                        return;
                    }

                    kontrolaVozidla.Params.SetString(ReportID + CheckData.Item, r9XX.STR_LIST(itemsleft, r1019Active.ItemSeparator));
                }
            }

            kontrolaVozidla.Params.SetString(name, Srac.OK);
            kontrolaVozidla.Params.SetString(CheckData.P_ROB_Empty + number, string.Empty);
        }

        /// <summary>
        /// Saves both records with one commander. Callers set the same field on both objects first,
        /// then set vehicleChanged so that the next pass reloads the vehicle.
        /// </summary>
        private void UpdateDataCar()
        {
            using (bbDBCommander c = info.Database.CreateCommander())
            {
                vozidlo.Update(c);
                kontrolaVozidla.Update(c);
            }
        }

        /// <summary>
        /// Handles a click on a report item. The checks are separate ifs on the item name or lock
        /// id, each changing flags, Params or records, and many raise a search event or open a
        /// dialog. The method ends with UpdateReport, except where the send item returns early, so
        /// a failed send check or a declined register question leaves the page unchanged.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == Report.DRIVER_NAME)
            {
                // The flag makes the following UpdateReport reload the driver record.
                base.DoReportEvent(ReportEvents.DriverSearch, null);
                this.driverChanged = true;
            }

            // The full-name, register and VIN items all start a vehicle search and mark the
            // vehicle changed.
            if (item.Name == Report.FULL_NAME || item.Name == CAR.REGISTER)
            {
                base.DoReportEvent(ReportEvents.VehicleSearch, null);
                this.vehicleChanged = true;
            }

            // Starts a company search; no flag is set.
            if (item.Name == Report.OWNER || item.Name == Report.Table.TRANSPORT_LICENSE)
            {
                base.DoReportEvent(ReportEvents.CompanySearch, null);
            }

            if (item.Name == Report.CONTROL_AREA)
            {
                base.DoReportEvent(ReportEvents.LoadArea, null);
            }

            if (item.Name == Report.Table.VIN)
            {
                base.DoReportEvent(ReportEvents.VehicleSearch, null);
                this.vehicleChanged = true;
            }

            if (item.Name == Report.DRIVER)
            {
                // Passes the user link and the item name to rXXX.XTextDB with userChanged by ref;
                // UpdateReport reads the text back from the user's Params under Report.DRIVER.
                rXXX.XTextDB(this.info, this.kontrolaUzivatel, item.Name, ref this.userChanged);
            }
            if (item.Name == Report.SEAL)
            {
                isSealed = !isSealed;
            }

            // Each POINT_NO item toggles the not-checked mark of its point through XCheckNo with
            // the matching ItemCodes value.
            if (item.Name == Report.POINT_NO_0)
            {
                XCheckNo(item.Name, ItemCodes.Item0);
            }
            if (item.Name == Report.POINT_NO_1)
            {
                XCheckNo(item.Name, ItemCodes.Item1);
            }
            if (item.Name == Report.POINT_NO_2)
            {
                XCheckNo(item.Name, ItemCodes.Item2);
            }
            if (item.Name == Report.POINT_NO_3)
            {
                XCheckNo(item.Name, ItemCodes.Item3);
            }
            if (item.Name == Report.POINT_NO_4)
            {
                XCheckNo(item.Name, ItemCodes.Item4);
            }
            if (item.Name == Report.POINT_NO_5)
            {
                XCheckNo(item.Name, ItemCodes.Item5);
            }
            if (item.Name == Report.POINT_NO_6)
            {
                XCheckNo(item.Name, ItemCodes.Item6);
            }
            if (item.Name == Report.POINT_NO_7)
            {
                XCheckNo(item.Name, ItemCodes.Item7);
            }
            if (item.Name == Report.POINT_NO_8)
            {
                XCheckNo(item.Name, ItemCodes.Item8);
            }
            if (item.Name == Report.POINT_NO_9)
            {
                XCheckNo(item.Name, ItemCodes.Item9);
            }
            if (item.Name == Report.POINT_NO_10)
            {
                XCheckNo(item.Name, ItemCodes.Item10);
            }

            // Each POINT_OK item toggles the OK mark of its point through AllChecking.
            if (item.Name == Report.POINT_OK_0)
            {
                AllChecking(item.Name, ItemCodes.Item0);
            }
            if (item.Name == Report.POINT_OK_1)
            {
                AllChecking(item.Name, ItemCodes.Item1);
            }
            if (item.Name == Report.POINT_OK_2)
            {
                AllChecking(item.Name, ItemCodes.Item2);
            }
            if (item.Name == Report.POINT_OK_3)
            {
                AllChecking(item.Name, ItemCodes.Item3);
            }
            if (item.Name == Report.POINT_OK_4)
            {
                AllChecking(item.Name, ItemCodes.Item4);
            }
            if (item.Name == Report.POINT_OK_5)
            {
                AllChecking(item.Name, ItemCodes.Item5);
            }
            if (item.Name == Report.POINT_OK_6)
            {
                AllChecking(item.Name, ItemCodes.Item6);
            }
            if (item.Name == Report.POINT_OK_7)
            {
                AllChecking(item.Name, ItemCodes.Item7);
            }
            if (item.Name == Report.POINT_OK_8)
            {
                AllChecking(item.Name, ItemCodes.Item8);
            }
            if (item.Name == Report.POINT_OK_9)
            {
                AllChecking(item.Name, ItemCodes.Item9);
            }
            if (item.Name == Report.POINT_OK_10)
            {
                AllChecking(item.Name, ItemCodes.Item10);
            }

            // The flag and the stored SHOW_PAJED param disable this item from now on; Yes to the
            // question also starts a vehicle search.
            if (item.Name == Report.Sheet.CHECkREGISTER)
            {
                registerChecked = true;
                kontrolaVozidla.Params.SetString(TSK.SHOW_PAJED, Srac.OK);
                if (TG_MESSAGE.Show(Srac.RegisterTitle, Srac.RegisterText, Srac.Yes, Srac.No, null) == TG_MESSAGE.TG_MESSAGE_RESULT.tgIdYes)
                {
                    base.DoReportEvent(ReportEvents.VehicleSearch, null);
                    vehicleChanged = true;
                }
            }
            if (item.Name == Report.CHECKDATA)
            {
                rXXX.XText(kontrolaVozidla, item.Name);
            }
            if (item.Name == Report.ITEM_NO)
            {
                rXXX.XCheck(kontrolaVozidla, CheckData.DEdit);
            }
            // Clears etrLoaded so that the closing UpdateReport loads the code lists again after
            // the settings dialog.
            if (item.Name == Report.ETR_LOAD)
            {
                etrLoaded = false;
                rXXX.XSet(new string[]
                {
                    Srac.EtrSetting1, Srac.EtrSetting2
                }, ref helpShown);
            }
            if (item.Name == Report.KM_DOUBLE_DRIVING)
            {
                rXXX.OdoService(kontrolaVozidla, dataVozidlo);
            }

            // The mark picker opens only when code lists are loaded and no mark is resolved; with
            // a mark already set, a click only refreshes the page.
            if (item.Name == Report.Sheet.ZNACKA)
            {
                if (!etrLoaded)
                {
                    TG_MESSAGE.Show(Srac.Info, Srac.EtrNotLoadedText, Srac.ButtonOk, null);
                }
                else if (mark == string.Empty)
                {
                    using (frmReportComboFilt combo = new frmReportComboFilt(Extensions.CodeListXml.VehicleMarks))
                    {
                        // ShowDialog cannot be called on a form that is already visible, so the
                        // form is hidden first.
                        combo.Visible = false;
                        if (combo.ShowDialog() == DialogResult.OK)
                        {
                            // The chosen name is stored as ZNACKA on both records and saved, so
                            // the next pass finds it in VehicleMarks.
                            mark = combo.ITEM;
                            vozidlo.ZNACKA = mark;
                            kontrolaVozidla.ZNACKA = mark;
                            UpdateDataCar();
                            vehicleChanged = true;
                        }
                    }
                }
            }

            // Types can be chosen only after a mark is resolved and only when it has types; the
            // choice goes into Params and into TYP on both records.
            if (item.Name == Report.Sheet.TYP)
            {
                if (mark != string.Empty)
                {
                    if (markTypes.Count > 0)
                    {
                        using (frmReportComboFilt combo = new frmReportComboFilt(markTypes))
                        {
                            combo.Visible = false;
                            if (combo.ShowDialog() == DialogResult.OK)
                            {
                                markType = combo.ITEM;
                                kontrolaVozidla.Params.SetString(VehicleAttribute.TYP, markType);
                                vozidlo.TYP = markType;
                                kontrolaVozidla.TYP = markType;
                                UpdateDataCar();
                                vehicleChanged = true;
                            }
                        }
                    }
                    else
                    {
                        TG_MESSAGE.Show(Srac.Info, Srac.NoMarkTypes, Srac.ButtonOk, null);
                    }
                }
                else
                {
                    TG_MESSAGE.Show(Srac.Info, Srac.SelectMarkFirst, Srac.ButtonOk, null);
                }
            }

            // A changed vehicle type clears the category in Params and DRUH on both records,
            // because categories depend on the type; choosing the same type keeps them.
            if (item.Name == Report.Sheet.STAT)
            {
                if (!etrLoaded)
                {
                    TG_MESSAGE.Show(Srac.Info, Srac.EtrNotLoadedText, Srac.ButtonOk, null);
                }
                else
                {
                    using (frmReportComboFilt combo = new frmReportComboFilt(Extensions.CodeListXml.VehicleTypes))
                    {
                        combo.Visible = false;
                        if (combo.ShowDialog() == DialogResult.OK)
                        {
                            if (vehicleType != combo.ITEM)
                            {
                                kontrolaVozidla.Params.SetString(CheckData.Category, string.Empty);
                                vozidlo.DRUH = string.Empty;
                                kontrolaVozidla.DRUH = string.Empty;
                                UpdateDataCar();
                                vehicleChanged = true;
                            }
                            vehicleType = combo.ITEM;
                            kontrolaVozidla.Params.SetString(CAR.TYPE, vehicleType);
                        }
                    }
                }
            }

            // The picker lists the categories of the current vehicle type. DRUH is stored only for
            // members of categoryBlocks and emptied otherwise, while the category name is kept in
            // Params in both cases.
            if (item.Name == Report.Sheet.CATEGORY)
            {
                if (!etrLoaded)
                {
                    TG_MESSAGE.Show(Srac.Info, Srac.EtrNotLoadedText, Srac.ButtonOk, null);
                }
                else
                {
                    using (frmReportComboFilt combo = new frmReportComboFilt(categories))
                    {
                        combo.Visible = false;
                        if (combo.ShowDialog() == DialogResult.OK)
                        {
                            category = combo.ITEM;
                            kontrolaVozidla.Params.SetString(CheckData.Category, category);
                            if (categoryBlocks.Contains(category))
                            {
                                vozidlo.DRUH = category;
                                kontrolaVozidla.DRUH = category;
                                UpdateDataCar();
                                categoryChanged = true;
                            }
                            else
                            {
                                vozidlo.DRUH = string.Empty;
                                kontrolaVozidla.DRUH = string.Empty;
                                UpdateDataCar();
                                categoryChanged = true;
                            }
                        }
                    }
                }
            }

            // Reacts only while the station code has no name; it reopens the settings and forces a
            // code-list reload.
            if (item.Name == Report.FK_STREDISKO_CODE && stationName == string.Empty)
            {
                etrLoaded = false;
                rXXX.XSet(new string[]
                {
                    Srac.EtrSetting1, Srac.EtrSetting2
                }, ref helpShown);
            }

            // Send checks run in this order and stop at the first failure with a message, skipping
            // the final UpdateReport: code lists, place, driver with its names and state, owner
            // name, plate, VIN, vehicle type, category, mark, type, register country, result,
            // personal number, transport state and station.
            if (item.Name == Report.SEND)
            {
                if (!etrLoaded)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendNotLoaded, Srac.ButtonOk, null);
                    return;
                }
                if (kontrola.MISTO_KONTROLY == string.Empty)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendNoArea, Srac.ButtonOk, null);
                    return;
                }
                if (ridic == null)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendNoDriver, Srac.ButtonOk, null);
                    return;
                }
                if (ridic.JMENO == string.Empty || ridic.PRIJMENI == string.Empty)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendDriverName, Srac.ButtonOk, null);
                    return;
                }
                if (ridic.STAT.Trim() == string.Empty)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendDriverCountry, Srac.ButtonOk, null);
                    return;
                }
                // The owner name checked depends on foreignOwner, matching the source used for the
                // XML operator section.
                if (foreignOwner)
                {
                    if (firma.NAZEV == string.Empty)
                    {
                        TG_MESSAGE.Show(Srac.SendTitle, Srac.SendCompany, Srac.ButtonOk, null);
                        return;
                    }
                }
                else if (kontrola.FRM_NAZEV == string.Empty)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendCompany, Srac.ButtonOk, null);
                    return;
                }
                if (kontrolaVozidla.SPZ == string.Empty)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendPlate, Srac.ButtonOk, null);
                    return;
                }
                if (vozidlo.VYRCISVIN == string.Empty)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendVin, Srac.ButtonOk, null);
                    return;
                }
                if (vehicleType == string.Empty)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendVehicleType, Srac.ButtonOk, null);
                    return;
                }
                if (category == string.Empty)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendCategory, Srac.ButtonOk, null);
                    return;
                }
                if (mark == string.Empty)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendMark, Srac.ButtonOk, null);
                    return;
                }
                if (markType == string.Empty)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendMarkType, Srac.ButtonOk, null);
                    return;
                }
                // Without a register country, Yes stores the default state UID on both records and
                // rebuilds the page, and No starts a vehicle search. Either way the send ends here
                // and must be clicked again.
                if (registerCountry == string.Empty)
                {
                    if (TG_MESSAGE.Show(Srac.RegisterQuestionTitle, Srac.RegisterQuestion, Srac.Yes, Srac.No, null) == TG_MESSAGE.TG_MESSAGE_RESULT.tgIdYes)
                    {
                        vozidlo.STATEVID = OTHER.DEFAULT.UID;
                        kontrolaVozidla.STATEVID = OTHER.DEFAULT.UID;
                        UpdateDataCar();
                        vehicleChanged = true;
                        UpdateReport();
                        return;
                    }
                    base.DoReportEvent(ReportEvents.VehicleSearch, null);
                    vehicleChanged = true;
                    return;
                }
                // At least one of DEFECT, DEFECT_AMOUNT and MAJOUR must be stored in Params;
                // labels alone do not count.
                if (kontrolaVozidla.Params.GetString(Report.DEFECT) == string.Empty && kontrolaVozidla.Params.GetString(Report.DEFECT_AMOUNT) == string.Empty && kontrolaVozidla.Params.GetString(Report.MAJOUR) == string.Empty)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendResult, Srac.ButtonOk, null);
                    return;
                }
                if (uzivatel.OSOBNICISLO == string.Empty)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendPersonalNumber, Srac.ButtonOk, null);
                    return;
                }
                // transportState holds Item1 or Item2 only after UpdateReport has seen an external
                // or internal Stav.
                if (transportState != ItemCodes.Item1 && transportState != ItemCodes.Item2)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendTransport, Srac.ButtonOk, null);
                    return;
                }
                if (EtrSettings.StationCode() == string.Empty)
                {
                    TG_MESSAGE.Show(Srac.SendTitle, Srac.SendStation, Srac.ButtonOk, null);
                    return;
                }

                // Gathers defect ids for the XML; no UpdateReport has run since the previous click
                // ended, so the list starts empty here.
                CheckDefectByRegister();
                // One GUID goes into the archive name argument, the XML header and the embedded
                // PDF file name.
                Guid guid = Guid.NewGuid();
                byte[] archiveBytes = null;
                using (bbDBCommander c = info.Database.CreateCommander())
                {
                    // Searches the archives of this inspection and vehicle for one stored under
                    // this report's UID and archive name, and takes its bytes as base64; once
                    // found, later entries keep that value.
                    foreach (bbKONTROLA_ARCHIV archiv in bbKONTROLA_ARCHIV.Load(c, kontrola.ID_KONTROLA, 0L, kontrolaVozidla.ID_KONTROLAVOZIDLA))
                    {
                        if (archiv.KONTEXT_ID == r1019Active.UID && archiv.KONTEXT_NAME == r1019Active.ArchiveName)
                        {
                            archiveBytes = archiv.LoadBytes(c);
                        }
                        if (archiveBytes != null && archiveBytes.Length != 0)
                        {
                            pdfBase64 = archiveBytes.ToBase64String();
                        }
                    }
                }
                // Archive exports a fresh PDF, replacing pdfBase64, before XmlCreate reads
                // exportData.
                Archive(exportData, ReportID, r1019Active.ArchivePrefix + guid.ToString().ToUpper());
                XmlCreate(guid);
            }

            // Reloading, exporting and validating the code-list data are each handed to
            // Extensions.CodeListXml.
            if (item.Name == Report.ETR_REFRESH)
            {
                Extensions.CodeListXml.LoadCodeLists();
            }
            if (item.Name == Report.ETR_CONTROL)
            {
                Extensions.CodeListXml.ExportVehicleCheck(kontrola, kontrolaVozidla);
            }
            if (item.Name == Report.ETR_SETTINGS)
            {
                Extensions.CodeListXml.ValidateXmlFile();
            }

            // Items with the tree lock open the item tree with this item's label, the current
            // selection and ReportID. The same list instance is written back after OK, so the
            // stored selection is whatever that list holds once the dialog closes; defect ids are
            // then gathered again.
            if (item.LockID == Report.TREE_LOCK)
            {
                List<string> selected = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(ReportID + CheckData.Item), r1019Active.ItemSeparator);
                using (frmReportTree tree = new frmReportTree(base.GetValue(item.Name, PropertyType.Label), selected, ReportID))
                {
                    if (tree.ShowDialog() == DialogResult.OK)
                    {
                        kontrolaVozidla.Params.SetString(ReportID + CheckData.Item, r9XX.STR_LIST(selected, r1019Active.ItemSeparator));
                        CheckDefectByRegister();
                    }
                }
            }

            // The result and check items pass their own name as the Params key to rXXX.XCheck.
            if (item.Name == Report.DEFECT)
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            if (item.Name == Report.DEFECT_AMOUNT)
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            if (item.Name == Report.MAJOUR)
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            if (item.Name == Report.CHECK_BAD)
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            if (item.Name == Report.CHECK_OK)
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            if (item.Name == Report.ITEM_LIST)
            {
                rXXX.XText(kontrolaVozidla, item.Name);
            }
            // The note is edited through the user link with userChanged by ref, so UpdateReport
            // can save the user record.
            if (item.Name == Report.NOTE)
            {
                rXXX.XTextDB(this.info, this.kontrolaUzivatel, CheckData.Note, ref this.userChanged);
            }
            if (item.Name == Report.NOTE_DELETE)
            {
                r9XX.ItemDeleteDB(this.info, this.kontrolaUzivatel, CheckData.Note, ref this.userChanged);
            }
            // Stav can be set only to the external or the internal PREVOZ value.
            if (item.Name == Report.SHEETSTAVENI)
            {
                rXXX.XCombo(this.kontrolaVozidla, CheckData.Stav, new List<string>
                {
                    PREVOZ.EXTERNAL, PREVOZ.INTERNAL
                });
            }
            if (item.Name == Report.ADRAU)
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            if (item.Name == Report.KG_OTHER)
            {
                r9XX.XNumeric(kontrolaVozidla, item.Name);
            }
            // Help items show their text through rXXX.XHelp and share the helpShown flag.
            if (item.Name == Report.HELP_CHECK)
            {
                rXXX.XHelp(Help.PreOK, ref helpShown);
            }
            if (item.Name == Report.HELP_ADR)
            {
                rXXX.XHelp(Help.PreBad, ref helpShown);
            }
            if (item.Name == Report.HELP_SEND)
            {
                rXXX.XHelp(Help.PreBlockSend, ref helpShown);
            }
            if (item.LockID == Report.HELP_LOCK)
            {
                rXXX.XHelp(Help.PreItems, ref helpShown);
            }
            // Every click that reaches this point rebuilds the page, applying the flags set above.
            UpdateReport();
        }

        /// <summary>
        /// Asks for a file name and writes the inspection XML. Data comes from fields filled by
        /// UpdateReport and the send path: resolved names are turned back into code-list ids,
        /// driver and owner fields are copied with some of them shortened, point and spec marks
        /// become 1-based numbers, and the first export entry is embedded as base64. Nothing is
        /// written when the dialog is cancelled.
        /// </summary>
        public void XmlCreate(Guid guid)
        {
            SaveFileDialog save = new SaveFileDialog();
            save.DefaultExt = xTemplates.XMLTsk;
            // The default name joins the control date, the plate and the current time with
            // Time.Sep, formatted with Time.Date2 and Time.Date3.
            save.FileName = kontrola.CAS.ToLocalTime().ToString(Time.Date2) + Time.Sep + kontrolaVozidla.SPZ + Time.Sep + DateTime.Now.ToString(Time.Date3);

            // Taken from the first export entry before the dialog opens, not from pdfBase64.
            string base64 = exportData[0].FILE_DATA.ToBase64String();

            if (save.ShowDialog() == DialogResult.OK)
            {
                // UTF-8 without a byte-order mark; Indent with empty IndentChars puts each element
                // on a new line without indentation, and OmitXmlDeclaration makes
                // WriteStartDocument write no declaration.
                var settings = new XmlWriterSettings
                {
                    Encoding = new UTF8Encoding(false),
                    Indent = true,
                    IndentChars = string.Empty,
                    OmitXmlDeclaration = true
                };

                using (var writer = XmlWriter.Create(save.FileName, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement(TskXml.Root);
                    // Header stays open after its staff part: Control, Inspection, Recheck and
                    // Approval are written inside it, and it closes just before Closing.
                    writer.WriteStartElement(TskXml.Header);
                    writer.WriteStartElement(TskXml.Staff);
                    WriteEmptyElement(writer, TskXml.Code);
                    // The same GUID appears again in the PDF file name at the end.
                    WriteItemElement(writer, TskXml.Guid, guid.ToString());
                    WriteEmptyElement(writer, TskXml.Error);
                    WriteItemElement(writer, TskXml.Author, TskXml.AuthorValue);
                    // The control time is written in local time and the creation time from the
                    // clock, both in TskXml.DateTimeFormat.
                    WriteItemElement(writer, TskXml.ControlDate, kontrola.CAS.ToLocalTime().ToString(TskXml.DateTimeFormat));
                    WriteItemElement(writer, TskXml.CreateDate, DateTime.Now.ToString(TskXml.DateTimeFormat));
                    WriteItemElement(writer, TskXml.Version, ItemCodes.Item2);
                    WriteItemElement(writer, TskXml.Confirm, TskXml.ConfirmValue);
                    WriteEmptyElement(writer, TskXml.Comment);
                    WriteEmptyElement(writer, TskXml.Result);
                    WriteEmptyElement(writer, TskXml.Follow);
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.Control);
                    writer.WriteStartElement(TskXml.Staff);
                    WriteItemElement(writer, TskXml.PersonalNumber, uzivatel.OSOBNICISLO);
                    WriteEmptyElement(writer, TskXml.Date);
                    WriteEmptyElement(writer, TskXml.TimeStart);
                    WriteEmptyElement(writer, TskXml.TimeEnd);
                    WriteEmptyElement(writer, TskXml.Duration);
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.Vehicle);
                    // Codes rather than names are written: category and vehicle type are looked up
                    // in the lists their names came from, and an unknown name writes an empty
                    // Value.
                    WriteItemElement(writer, TskXml.Vin, vozidlo.VYRCISVIN.ToUpper());
                    WriteItemElement(writer, TskXml.Category, GetVehicleCategoryCode(category, categories));
                    WriteItemElement(writer, TskXml.VehicleType, GetVehicleTypeCode(vehicleType, Extensions.CodeListXml.VehicleTypes));
                    WriteEmptyElement(writer, TskXml.Use);
                    writer.WriteStartElement(TskXml.Mark);
                    writer.WriteStartElement(TskXml.Item);
                    // A listed mark writes its code; the OTHER.TNE choice writes the vehicle's own
                    // ZNACKA as OtherValue plus the code from ETR.GetMarkCode.
                    if (mark != OTHER.TNE)
                    {
                        writer.WriteAttributeString(TskXml.Value, GetMarkCode(mark, Extensions.CodeListXml.VehicleMarks));
                    }
                    else
                    {
                        writer.WriteAttributeString(TskXml.OtherValue, kontrolaVozidla.ZNACKA);
                        writer.WriteAttributeString(TskXml.Value, ETR.GetMarkCode(mark));
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement(TskXml.Type);
                    writer.WriteStartElement(TskXml.Item);
                    // The type follows the same rule, using markTypes and
                    // ETR.GetMarkTypeCodeOther.
                    if (markType != OTHER.TNE)
                    {
                        writer.WriteAttributeString(TskXml.Value, GetMarkTypeCode(markType, markTypes));
                    }
                    else
                    {
                        writer.WriteAttributeString(TskXml.OtherValue, kontrolaVozidla.TYP);
                        writer.WriteAttributeString(TskXml.Value, ETR.GetMarkTypeCodeOther());
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    WriteEmptyElement(writer, TskXml.Emissions);
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.Registration);
                    // The register country code comes from VehicleCountries, while the driver and
                    // owner codes below come from Countries, matching the lists used to resolve
                    // them.
                    WriteItemElement(writer, TskXml.Country, GetCountryCode(registerCountry, Extensions.CodeListXml.VehicleCountries));
                    WriteItemElement(writer, TskXml.Plate, kontrolaVozidla.SPZ);
                    WriteEmptyElement(writer, TskXml.Period);
                    writer.WriteStartElement(TskXml.LastInspection);
                    WriteEmptyElement(writer, TskXml.InspectionDate);
                    WriteEmptyElement(writer, TskXml.InspectionNumber);
                    writer.WriteEndElement();
                    writer.WriteStartElement(TskXml.NextInspection);
                    WriteEmptyElement(writer, TskXml.InspectionDate);
                    WriteEmptyElement(writer, TskXml.InspectionNumber);
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.Technical);
                    WriteEmptyElement(writer, TskXml.Technical1);
                    WriteEmptyElement(writer, TskXml.VehicleType);
                    WriteEmptyElement(writer, TskXml.Technical2);
                    WriteEmptyElement(writer, TskXml.Technical3);
                    WriteEmptyElement(writer, TskXml.Technical4);
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.Group1);
                    WriteEmptyElement(writer, TskXml.Group1Item1);
                    WriteEmptyElement(writer, TskXml.Group1Item2);
                    WriteEmptyElement(writer, TskXml.Group1Item3);
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.Group2);
                    WriteEmptyElement(writer, TskXml.Group2Item1);
                    WriteEmptyElement(writer, TskXml.Group2Item2);
                    WriteEmptyElement(writer, TskXml.Group2Item3);
                    WriteEmptyElement(writer, TskXml.Group2Item4);
                    WriteEmptyElement(writer, TskXml.Group2Item5);
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.DriverSection);
                    WriteItemElement(writer, TskXml.Place, kontrola.MISTO_KONTROLY);
                    // The driver element is named by Report.DRIVER_NAME, the same constant used as
                    // the report item name.
                    writer.WriteStartElement(Report.DRIVER_NAME);
                    // ridic is not null here, because the send checks stop when no driver is
                    // loaded.
                    WriteItemElement(writer, TskXml.FirstName, ridic.JMENO);
                    WriteItemElement(writer, TskXml.Name, ridic.PRIJMENI);
                    // City and street are cut to 30 characters; the operator name below is cut to
                    // 50.
                    WriteItemElement(writer, TskXml.City, Truncate(ridic.MESTO, 30));
                    writer.WriteStartElement(TskXml.BirthDate);
                    // A birth year of 1900 or earlier writes TskXml.EmptyValue as text instead of
                    // an Item child.
                    if (ridic.DATNAROZ.Year > 1900)
                    {
                        writer.WriteStartElement(TskXml.Item);
                        writer.WriteAttributeString(TskXml.Value, ridic.DATNAROZ.ToString(TskXml.BirthDateFormat));
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteValue(TskXml.EmptyValue);
                    }
                    writer.WriteEndElement();
                    WriteEmptyElement(writer, TskXml.DriverExtra);
                    WriteItemElement(writer, TskXml.Street, Truncate(ridic.ULICE, 30));
                    WriteItemElement(writer, TskXml.Zip, ridic.PSC);
                    WriteItemElement(writer, TskXml.CountryCode, GetCountryCode(driverCountry, Extensions.CodeListXml.Countries));
                    writer.WriteEndElement();
                    // stationName, not the station code, is written as Station.
                    WriteItemElement(writer, TskXml.Station, stationName);
                    WriteItemElement(writer, TskXml.InspectorFirstName, uzivatel.JMENO);
                    WriteItemElement(writer, TskXml.InspectorLastName, uzivatel.PRIJMENI);
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.Operator);
                    WriteEmptyElement(writer, TskXml.FirstName);
                    // Operator data comes from firma for a foreign owner and from the inspection's
                    // FRM_* fields otherwise.
                    if (foreignOwner)
                    {
                        WriteItemElement(writer, TskXml.Name, Truncate(firma.NAZEV, 50));
                    }
                    else
                    {
                        WriteItemElement(writer, TskXml.Name, Truncate(kontrola.FRM_NAZEV, 50));
                    }
                    WriteItemElement(writer, TskXml.CountryCode, GetCountryCode(ownerCountry, Extensions.CodeListXml.Countries));
                    if (foreignOwner)
                    {
                        WriteItemElement(writer, TskXml.Street, Truncate(firma.ULICE, 30));
                        WriteItemElement(writer, TskXml.City, Truncate(firma.MESTO, 30));
                        WriteItemElement(writer, TskXml.Zip, firma.PSC);
                    }
                    else
                    {
                        WriteItemElement(writer, TskXml.Street, Truncate(kontrola.FRM_ULICE, 30));
                        WriteItemElement(writer, TskXml.City, Truncate(kontrola.FRM_MESTO, 30));
                        WriteItemElement(writer, TskXml.Zip, kontrola.FRM_PSC);
                    }
                    WriteEmptyElement(writer, TskXml.Phone);
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.Inspection);
                    writer.WriteStartElement(TskXml.Staff);
                    WriteItemElement(writer, TskXml.PersonalNumber, uzivatel.OSOBNICISLO);
                    WriteEmptyElement(writer, TskXml.Date);
                    // Start and end time are both the moment of writing.
                    WriteItemElement(writer, TskXml.TimeStart, DateTime.Now.ToString(TskXml.DateTimeFormat));
                    WriteItemElement(writer, TskXml.TimeEnd, DateTime.Now.ToString(TskXml.DateTimeFormat));
                    WriteEmptyElement(writer, TskXml.Duration);
                    writer.WriteEndElement();
                    // The odometer double is formatted with the current culture.
                    WriteItemElement(writer, TskXml.Odometer, kontrolaVozidla.Params.GetDouble(Report.KM_DOUBLE_DRIVING).ToString());
                    // Defects is written here only when there is at least one id; the Findings and
                    // Recheck sections carry empty Defects elements of their own.
                    if (defectIds.Count > 0)
                    {
                        writer.WriteStartElement(TskXml.Defects);
                        foreach (string defectId in defectIds)
                        {
                            writer.WriteStartElement(TskXml.Item);
                            writer.WriteAttributeString(TskXml.Value, defectId);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }

                    writer.WriteStartElement(TskXml.Print);
                    writer.WriteStartElement(TskXml.Language);
                    WriteItemElement(writer, TskXml.LanguageCode, ItemCodes.Item1);
                    WriteEmptyElement(writer, TskXml.Print1);
                    WriteEmptyElement(writer, TskXml.Print2);
                    WriteEmptyElement(writer, TskXml.Print3);
                    WriteItemElement(writer, TskXml.Issuer, uzivatel.STR_UZIVATEL + TskXml.IssuerSeparator + uzivatel.OSOBNICISLO);
                    WriteEmptyElement(writer, TskXml.Print4);
                    WriteEmptyElement(writer, TskXml.Print5);
                    WriteEmptyElement(writer, TskXml.Print6);
                    writer.WriteEndElement();
                    writer.WriteStartElement(TskXml.Points);
                    // Index i is written as i + 1. Example: marks stored for indices 0 and 4 give
                    // Item values "1" and "5".
                    for (int i = 0; i < 11; i++)
                    {
                        if (kontrolaVozidla.Params.GetString(CheckData.P_ROB_Empty + i.ToString()) != string.Empty)
                        {
                            writer.WriteStartElement(TskXml.Item);
                            writer.WriteAttributeString(TskXml.Value, (i + 1).ToString());
                            writer.WriteEndElement();
                        }
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement(TskXml.Specs);
                    for (int i = 0; i < 11; i++)
                    {
                        if (kontrolaVozidla.Params.GetString(CheckData.Specs + i.ToString()) != string.Empty)
                        {
                            writer.WriteStartElement(TskXml.Item);
                            writer.WriteAttributeString(TskXml.Value, (i + 1).ToString());
                            writer.WriteEndElement();
                        }
                    }
                    writer.WriteEndElement();
                    // An external Stav writes ItemCodes.Item1 and anything else Item2; the send
                    // checks already required one of the two states.
                    if (kontrolaVozidla.Params.GetString(CheckData.Stav) == PREVOZ.EXTERNAL)
                    {
                        WriteItemElement(writer, TskXml.Transport, ItemCodes.Item1);
                    }
                    else
                    {
                        WriteItemElement(writer, TskXml.Transport, ItemCodes.Item2);
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.Findings);
                    WriteEmptyElement(writer, TskXml.Defects);
                    WriteEmptyElement(writer, TskXml.Findings1);
                    writer.WriteEndElement();
                    // Rating is Item3 when any item has DEFECT relevance, Item2 with MAJOUR but no
                    // DEFECT, and Item1 otherwise.
                    if (relevances.Contains(Elevance.DEFECT))
                    {
                        WriteItemElement(writer, TskXml.Rating, ItemCodes.Item3);
                    }
                    else if (relevances.Contains(Elevance.MAJOUR))
                    {
                        WriteItemElement(writer, TskXml.Rating, ItemCodes.Item2);
                    }
                    else
                    {
                        WriteItemElement(writer, TskXml.Rating, ItemCodes.Item1);
                    }
                    WriteEmptyElement(writer, TskXml.Rating1);
                    WriteEmptyElement(writer, TskXml.Rating2);
                    WriteEmptyElement(writer, TskXml.Rating3);
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.Recheck);
                    writer.WriteStartElement(TskXml.Staff);
                    WriteEmptyElement(writer, TskXml.PersonalNumber);
                    WriteEmptyElement(writer, TskXml.Date);
                    WriteEmptyElement(writer, TskXml.TimeStart);
                    WriteEmptyElement(writer, TskXml.TimeEnd);
                    WriteEmptyElement(writer, TskXml.Duration);
                    writer.WriteEndElement();
                    WriteEmptyElement(writer, TskXml.Odometer);
                    WriteEmptyElement(writer, TskXml.Defects);
                    WriteEmptyElement(writer, TskXml.Note);
                    WriteEmptyElement(writer, TskXml.Rating);
                    writer.WriteStartElement(TskXml.Attachment);
                    writer.WriteStartElement(TskXml.AttachmentItem);
                    WriteEmptyElement(writer, TskXml.Code);
                    WriteEmptyElement(writer, TskXml.AttachmentNote);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.Approval);
                    WriteEmptyElement(writer, TskXml.Staff);
                    WriteEmptyElement(writer, TskXml.Approval1);
                    WriteEmptyElement(writer, TskXml.Approval2);
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.Closing);
                    WriteEmptyElement(writer, TskXml.Closing1);
                    WriteEmptyElement(writer, TskXml.Closing2);
                    WriteEmptyElement(writer, TskXml.Closing3);
                    WriteEmptyElement(writer, TskXml.Note);
                    WriteEmptyElement(writer, TskXml.Closing4);
                    WriteEmptyElement(writer, TskXml.Closing5);
                    // ClosingDate is the current time in TskXml.ClosingDateFormat.
                    WriteItemElement(writer, TskXml.ClosingDate, DateTime.Now.ToString(TskXml.ClosingDateFormat));
                    writer.WriteEndElement();

                    writer.WriteStartElement(TskXml.Pdf);
                    writer.WriteStartElement(TskXml.Document);
                    writer.WriteStartElement(TskXml.FileName);
                    // File name: the archive name of the first export entry, Time.Sep, the GUID
                    // and TskXml.FileExtension.
                    writer.WriteValue(exportData[0].KONTEXT_NAME + Time.Sep + guid.ToString() + TskXml.FileExtension);
                    writer.WriteEndElement();
                    writer.WriteStartElement(TskXml.Data);
                    // WriteString escapes text where needed; base64 output contains no characters
                    // that need it.
                    writer.WriteString(base64);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    // WriteEndDocument closes Root, and disposing the writer flushes and closes
                    // the file.
                    writer.WriteEndDocument();
                }
            }
        }

        /// <summary>
        /// Writes an element whose only content is TskXml.EmptyValue as text.
        /// </summary>
        private void WriteEmptyElement(XmlWriter writer, string name)
        {
            writer.WriteStartElement(name);
            writer.WriteValue(TskXml.EmptyValue);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes name with one TskXml.Item child whose TskXml.Value attribute holds value; every
        /// filled field in the XML takes this shape.
        /// </summary>
        private void WriteItemElement(XmlWriter writer, string name, string value)
        {
            writer.WriteStartElement(name);
            writer.WriteStartElement(TskXml.Item);
            writer.WriteAttributeString(TskXml.Value, value);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Keeps the first length UTF-16 characters, and shorter text comes back unchanged.
        /// Example: "ABCDEFG" with length 3 gives "ABC".
        /// </summary>
        private string Truncate(string text, int length)
        {
            if (text.Length > length)
            {
                return text.Remove(length, text.Length - length);
            }

            return text;
        }

        /// <summary>
        /// Reverse lookup: returns the first key whose value equals code by ordinal comparison, or
        /// empty when none matches.
        /// </summary>
        private string GetStrediskoName(string code, Dictionary<string, string> list)
        {
            foreach (var item in list)
            {
                if (item.Value == code)
                {
                    return item.Key;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Returns code itself when some country name equals it exactly, otherwise empty, so it
        /// works as a membership test that keeps the text only on an exact match.
        /// </summary>
        private string GetCountryName(string code, List<XCountry> list)
        {
            foreach (var item in list)
            {
                if (code == item.name)
                {
                    return item.name;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Maps an exact country name to its pk_countryID, or to empty.
        /// </summary>
        private string GetCountryCode(string name, List<XCountry> list)
        {
            foreach (var item in list)
            {
                if (name == item.name)
                {
                    return item.pk_countryID;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Same as the Countries overload, checked against vehicle countries.
        /// </summary>
        private string GetCountryName(string code, List<XVehicleCountry> list)
        {
            foreach (var item in list)
            {
                if (code == item.name)
                {
                    return item.name;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Maps an exact name to pk_vehiclecountryID, or to empty.
        /// </summary>
        private string GetCountryCode(string name, List<XVehicleCountry> list)
        {
            foreach (var item in list)
            {
                if (name == item.name)
                {
                    return item.pk_vehiclecountryID;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Maps an exact, case-sensitive name to pk_vehiclemarkID; GetMarkTypes relies on it.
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
        /// Only the input is upper-cased, so list names match only when stored in upper case; the
        /// list's own name is returned.
        /// </summary>
        private string FindMarkName(string name, List<XVehicleMark> list)
        {
            foreach (var item in list)
            {
                if (item.name == name.ToUpper())
                {
                    return item.name;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Uses the same match as FindMarkName but returns the mark's id for the XML.
        /// </summary>
        private string GetMarkCode(string text, List<XVehicleMark> list)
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

        /// <summary>
        /// Resolves the mark name to its id through Extensions.CodeListXml.VehicleMarks, then returns that mark's types
        /// in list order.
        /// </summary>
        private List<XVehicleMarkType> GetMarkTypes(string code, List<XVehicleMarkType> list)
        {
            List<XVehicleMarkType> result = new List<XVehicleMarkType>();
            string id = GetVehMarkCode(code, Extensions.CodeListXml.VehicleMarks);

            foreach (var item in list)
            {
                if (item.fk_vehiclemarkID == id)
                {
                    result.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// Case-insensitive on both sides; it returns the list spelling, so a stored TYP in another
        /// case is shown in the list's case.
        /// </summary>
        private string FindMarkTypeName(string name, List<XVehicleMarkType> list)
        {
            foreach (var item in list)
            {
                if (item.type.ToUpper() == name.ToUpper())
                {
                    return item.type;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Case-insensitive on both sides, matching FindMarkTypeName.
        /// </summary>
        private string GetMarkTypeCode(string name, List<XVehicleMarkType> list)
        {
            foreach (var item in list)
            {
                if (item.type.ToUpper() == name.ToUpper())
                {
                    return item.pk_vehiclemarktypeID;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Case-insensitive; it returns the list spelling, which UpdateReport compares with the
        /// stored category to drop categories that are no longer listed.
        /// </summary>
        private string GetVehicleCategoryName(string name, List<XVehicleCategory> list)
        {
            foreach (var item in list)
            {
                if (item.name.ToUpper() == name.ToUpper())
                {
                    return item.name;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Maps a name, case-insensitively, to pk_vehiclecategoryID, or to empty.
        /// </summary>
        private string GetVehicleCategoryCode(string name, List<XVehicleCategory> list)
        {
            foreach (var item in list)
            {
                if (item.name.ToUpper() == name.ToUpper())
                {
                    return item.pk_vehiclecategoryID;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Maps an exact name to pk_vehicletypeID, or to empty.
        /// </summary>
        private string GetVehicleTypeCode(string name, List<XVehicleType> list)
        {
            foreach (var item in list)
            {
                if (name == item.name)
                {
                    return item.pk_vehicletypeID;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Two steps: rows of Category2Types whose Fk_vehicleType equals the type's id supply
        /// ids from Fk_vehicleCategory. Those ids are then matched against pk_vehiclecategoryID. The
        /// result follows the order of the link rows, and a repeated link yields a repeated
        /// category.
        /// </summary>
        private List<XVehicleCategory> GetCategories(string type)
        {
            List<XVehicleCategory> result = new List<XVehicleCategory>();

            List<string> id = new List<string>();

            string typeID = GetVehicleTypeCode(type, Extensions.CodeListXml.VehicleTypes);

            foreach (XVehicleCategory2Type item in Extensions.CodeListXml.VehicleCategory2Types)
            {
                if (item.Fk_vehicleType == typeID)
                {
                    id.Add(item.Fk_vehicleCategory);
                }
            }

            foreach (var item in id)
            {
                foreach (XVehicleCategory vehicleCategory in Extensions.CodeListXml.VehicleCategories)
                {
                    if (item == vehicleCategory.pk_vehiclecategoryID)
                    {
                        result.Add(vehicleCategory);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first defect whose code equals the given code exactly; null when none does,
        /// which CheckDefectByRegister reports with a message.
        /// </summary>
        private XDefect GetDefectByCode(string code)
        {
            foreach (XDefect item in Extensions.CodeListXml.Defects)
            {
                if (item.code == code)
                {
                    return item;
                }
            }

            return null;
        }
    }
}
