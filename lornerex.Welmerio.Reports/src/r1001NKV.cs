/*
 * Builds and refreshes an interactive report for one vehicle check. MakeReport copies the supplied
 * parameters into fields, reloads the template and reads the user, the check users, the driver,
 * the trailer and the vehicle through a single database commander, then calls UpdateReport.
 * UpdateReport first passes any pending user, vehicle, driver and trailer changes to r9XX helpers,
 * then clears the pages and rebuilds the blocks from the loaded objects, showing computed
 * deviations in red and bold when one reading exceeds its reference. ActiveItemClicked maps a
 * clicked item's name or lock ID to an edit, a raised report event or a help display, and sets the
 * change flags that the next rebuild consumes. It ends by calling UpdateReport unless a help item
 * asked to skip it. UpdateReport and ActiveItemClicked dereference fields that only MakeReport
 * fills, so MakeReport has to run first.
 */
using System;
using System.Text;
using System.Drawing;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;

using lornerex.DBII;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report Jednoduchá předávací zpráva vozue PV 2008.
    /// </summary>
    public class r1001NKV : milaBexReport
    {
        /// <summary>
        /// Creates the report without loading a template; MakeReport loads one before anything is
        /// drawn, so this instance can still be used.
        /// </summary>
        public r1001NKV() { }
        /// <summary>
        /// Loads and localizes the template at construction, so the report is ready before
        /// MakeReport is called.
        /// </summary>
        public r1001NKV(bbLng lng) { ReportRS_r1001NKV();}
        /// <summary>
        /// Replaces Template with a fresh copy from the resource manager and localizes it for this
        /// concrete type. MakeReport calls this on every run, so edits left in an earlier template
        /// do not carry over.
        /// </summary>
        private void ReportRS_r1001NKV() { Template = bbReportItemDocument.LoadFromResource(Properties.Resources.ResourceManager); Template.Localize(GetType()); }

        /// <summary>
        /// The identifier also serves as a prefix for the first-init marker in the vehicle-check
        /// params and as the key of the icon resource.
        /// </summary>
        public override string ReportID { get { return r9XX.reportID; } }
        public override string ReportName { get { return r9XX.reportName; } }

        public override string ReportDescription { get { return r9XX.reportDescription; } }

        /// <summary>
        /// A new group-info instance is built on every read, so callers should not compare the
        /// result by reference.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup { get { return new grpPCR(); } }

        /// <summary>
        /// A single work group, taken from r9XX.
        /// </summary>
        public override string[] WorkGroups { get { return new string[] { r9XX.wg }; } }

        /// <summary>
        /// Looks up the icon by ReportID with dots turned into underscores, for example "a.b"
        /// becomes resource "a_b". If GetObject returns null, the cast also yields null, so callers
        /// must allow for a missing icon.
        /// </summary>
        public override System.Drawing.Image ReportIcon { get { return (Image)global::lornerex.Welmerio.Reports.Properties.Resources.ResourceManager.GetObject(ReportID.Replace(".", "_"), global::lornerex.Welmerio.Reports.Properties.Resources.Culture); } }

        /// <summary>
        /// Only the single language constant from r9XX enables this report; any other code returns
        /// false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language) { return language == r9XX.language; }

        #region Reports params

        /// <summary>
        /// Application info from the parameters; its Database creates the commander in MakeReport
        /// and it is passed to every r9XX/rXXX call that writes to the database.
        /// </summary>
        bbDBAppInfo ReportInfo;
        /// <summary>
        /// The check record. It supplies the header fields, the company block, the licence fields
        /// and the KarticaLastUpdate date in its Params.
        /// </summary>
        bbKONTROLA ReportKontrola;
        /// <summary>
        /// Driver loaded for the vehicle check. It can be null, and UpdateReport then blanks the
        /// driver items.
        /// </summary>
        bbKONTROLARIDICI ReportDriver;
        /// <summary>
        /// The vehicle-check record. Most editable values live in its Params under r9XX keys,
        /// including the indexed keys built by appending 1 to 6 to a base key.
        /// </summary>
        bbKONTROLAVOZIDLA ReportKontrolaVozidla;
        /// <summary>
        /// Trailer record loaded through r9XX.LoadTrailer. It is shown only when the PrivesExist
        /// param is non-empty and is blanked when null.
        /// </summary>
        bbKONTROLAVOZIDLA ReportKontrolaVuzIDLap;
        /// <summary>
        /// Vehicle data from the DataCar parameter; it is used only by the Oprava010lat click.
        /// </summary>
        bbDataIVVozidlo ReportDataIVVozidlo;
        /// <summary>
        /// Keeps the complete parameter object from the last MakeReport call.
        /// </summary>
        milaBexReportParams ReportParamsGlobal;
        /// <summary>
        /// Users attached to the check, loaded with the check ID and the check's user ID.
        /// </summary>
        bbKONTROLAUZIVATEL[] UsersInReport;
        /// <summary>
        /// User record loaded by r9XX.LoadUser. Its Params hold the name, Prevzal and the other
        /// user items rendered in UpdateReport.
        /// </summary>
        bbKONTROLAUZIVATEL User;
        /// <summary>
        /// Starts as an empty instance and is replaced by bbVOZIDLO.LoadByID in MakeReport.
        /// </summary>
        bbVOZIDLO ReportVehicle = new bbVOZIDLO();

        /// <summary>
        /// Set through ref by the user edit helpers; UpdateReport calls r9XX.UpdateUser while it is
        /// true.
        /// </summary>
        bool UzivatelChanged;
        /// <summary>
        /// Driver ID recorded by r9XX.LoadDriver through ref. UpdateReport compares it with
        /// ReportKontrolaVozidla.ID_KRIDIC to detect a driver switch.
        /// </summary>
        long KidricCurrent;
        /// <summary>
        /// Trailer ID recorded by r9XX.LoadTrailer through ref, compared with ID_KPRIVES in the
        /// same way as the driver ID.
        /// </summary>
        long KprivesCurrent;

        /// <summary>
        /// Set to true when a vehicle item is clicked; the rebuild at the end of that click passes
        /// it by ref to r9XX.UpdateVOZIDLO.
        /// </summary>
        bool VoziloChanged;
        /// <summary>
        /// Passed by ref into r9XX.UpdateDriver. The value left after the ID check decides whether
        /// UpdateDriver runs a second time.
        /// </summary>
        bool DriverChanged;
        /// <summary>
        /// Set to true when a trailer item is clicked, and passed by ref to r9XX.XComboDB and
        /// r9XX.UpdateTrailer.
        /// </summary>
        bool TrailerChanged;
        
        /// <summary>
        /// Set through ref by rXXX.XHelp. When true at the end of a click, the rebuild is skipped
        /// once and the flag is reset.
        /// </summary>
        bool HelpInfo;

        /// <summary>
        /// The four parameter kinds match the four members MakeReport reads: Info, Kontrola,
        /// KontrolaVozidla and DataCar.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaVozidla,
                    milaBexReportParams.ReportParamType.DataVozidlo
                };
            }
        }
        #endregion

        /// <summary>
        /// Entry point for building the report. The fields are filled first because every helper
        /// below reads them, and the template is reloaded before any block is added.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            ReportInfo = reportparams.Info;
            ReportKontrola = reportparams.Kontrola;
            ReportDataIVVozidlo = reportparams.DataCar;
            ReportKontrolaVozidla = reportparams.KontrolaVozidla;
            ReportParamsGlobal = reportparams;

            // Reloading here also covers instances built with the parameterless constructor, which
            // never loaded a template.
            ReportRS_r1001NKV();

            // A single commander serves all five loads and is disposed when the block ends, before
            // any rendering starts.
            using (bbDBCommander db = ReportInfo.Database.CreateCommander())
            {
                User = r9XX.LoadUser(db, ReportKontrola);
                UsersInReport = bbKONTROLAUZIVATEL.Load(db, ReportKontrola.ID_KONTROLA, ReportKontrola.ID_UZIVATEL);

                // KidricCurrent is passed by ref, so after this call it holds whatever driver ID
                // LoadDriver recorded. UpdateReport compares against that value.
                ReportDriver = r9XX.LoadDriver(db,ReportKontrolaVozidla, ref KidricCurrent);
                ReportKontrolaVuzIDLap = r9XX.LoadTrailer(db, ReportKontrolaVozidla, ref KprivesCurrent);

                // Replaces the empty vehicle created by the field initializer with the one
                // referenced by the vehicle check.
                ReportVehicle = bbVOZIDLO.LoadByID(db, ReportKontrolaVozidla.ID_VOZIDLA);
            }

            // Převzetí vozidla
            if (ReportKontrolaVozidla.Params.GetString(ReportID + r9XX.reportPreposlano) == string.Empty)
            {
                // Runs only while the per-report marker key (ReportID plus reportPreposlano) is
                // empty in the vehicle-check params. It may set UzivatelChanged through ref, and
                // UpdateReport then acts on that flag.
                r9XX.FirstInitText(ReportInfo, ReportKontrola, User, new string[] { r9XX.UzivatelJmenoAPrijmeni, r9XX.UzivatelJmeno }, ref UzivatelChanged);
                // Writes the marker right after the initialization, so a later MakeReport on the
                // same vehicle check does not repeat FirstInitText.
                ReportKontrolaVozidla.Params.SetString(ReportID + r9XX.reportPreposlano, r9XX.reportPosilatel );
            }
            // Renders the first version of the document and persists whatever FirstInitText
            // flagged as changed.
            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole document from the current objects. It is called at the end of
        /// MakeReport and after most clicks, so it has to produce the same output each time it runs
        /// on unchanged data.
        /// </summary>
        public void UpdateReport()
        {
            #region SaveDB-DataControls
            // Pending edits are saved before Pages.ClearDocument, so the rebuild below reads the
            // objects after the update helpers have run.
            if (UzivatelChanged) r9XX.UpdateUser(ReportInfo, ref User, ref UzivatelChanged);
            if (VoziloChanged) r9XX.UpdateVOZIDLO(ReportInfo, ReportKontrolaVozidla, ref ReportVehicle, ref VoziloChanged);

            // Runs when the vehicle check now points to a driver ID other than the one last
            // recorded. ReportDriver, KidricCurrent and DriverChanged are all passed by ref and
            // may change.
            if (KidricCurrent != ReportKontrolaVozidla.ID_KRIDIC) r9XX.UpdateDriver(ReportInfo, ReportKontrolaVozidla, ref ReportDriver, ref KidricCurrent, ref DriverChanged);
            // Reads DriverChanged and ReportDriver after the ID check above, so both calls can run
            // in the same rebuild. The null check stops this second call when no driver is loaded.
            if (DriverChanged && ReportDriver != null) r9XX.UpdateDriver(ReportInfo, ReportKontrolaVozidla, ref ReportDriver, ref KidricCurrent, ref DriverChanged);

            // Same ID comparison for the trailer: KprivesCurrent against ID_KPRIVES.
            if (KprivesCurrent != ReportKontrolaVozidla.ID_KPRIVES) r9XX.UpdateTrailer(ReportInfo, ReportKontrolaVozidla, ref ReportKontrolaVuzIDLap, ref KprivesCurrent, ref TrailerChanged);
            // Trailer counterpart of the driver pair above; it runs only when TrailerChanged is
            // set and a trailer object is present.
            if (TrailerChanged && ReportKontrolaVuzIDLap != null) r9XX.UpdateTrailer(ReportInfo, ReportKontrolaVozidla, ref ReportKontrolaVuzIDLap, ref KprivesCurrent, ref TrailerChanged);
            #endregion

            // Removes all previously added blocks, so each rebuild starts from an empty document
            // before the blocks are added again in order.
            Pages.ClearDocument();

            // The header block is added first because every SetValue call below addresses items
            // inside the added blocks.
            AddBlock(r9XX.blockHlavicka);

            // The second argument selects which property of the item is written. The same item
            // name gets its text, colour and bold through separate calls with different selectors.
            SetValue(r9XX.UzivatelJmenoAPrijmeni, r9XX.KontrolaPosilatelC, User.Params.GetString(r9XX.UzivatelJmenoAPrijmeni));
            SetValue(r9XX.KontrolaCS, r9XX.KontrolaPosilatelC, ReportKontrola.CJ);

            SetValue(r9XX.KontrolaMistoKontroly, r9XX.KontrolaPosilatelC, ReportKontrola.MISTO_KONTROLY);

            // rXXX.SetValueNoEmpty reads the vehicle-check param named by PoradoveCislo and writes
            // it to the item of the same name.
            rXXX.SetValueNoEmpty(this, ReportKontrolaVozidla, r9XX.PoradoveCislo);
            // datum
            if (ReportKontrola.Params.GetDateTime(r9XX.KarticaLastUpdate) == DateTime.MinValue)
            {
                // DateTime.MinValue means no KarticaLastUpdate was stored, so the check's CAS is
                // shown in local time. SetODateActive is set false for that case.
                SetValue(r9XX.GetODate, r9XX.KontrolaPosilatelC, ReportKontrola.CAS.ToLocalTime().ToString(r9XX.dateF));
                SetValue(r9XX.GetOTime, r9XX.KontrolaPosilatelC, ReportKontrola.CAS.ToLocalTime().ToString(r9XX.timeF));
                SetValue(r9XX.SetODateActive, r9XX.boolF, false);
            }
            else
            {
                // A stored KarticaLastUpdate replaces CAS and is formatted as stored;
                // SetODateActive then becomes true. The SetODateActive click clears this value,
                // which returns the display to CAS.
                SetValue(r9XX.GetODate, r9XX.KontrolaPosilatelC, ReportKontrola.Params.GetDateTime(r9XX.KarticaLastUpdate).ToString(r9XX.dateF));
                SetValue(r9XX.GetOTime, r9XX.KontrolaPosilatelC, ReportKontrola.Params.GetDateTime(r9XX.KarticaLastUpdate).ToString(r9XX.timeF));
                SetValue(r9XX.SetODateActive, r9XX.boolF, true);
            }
            // Adresát - Uzivatel
            r9XX.SetValue(this, User, new string[] { r9XX.UzivatelTel, r9XX.UzivatelEmail });
            ///Datum a čas odeslání
            r9XX.SetValueDateTime(this, User, r9XX.UzivatelDateTime);

            // Reads back the text that SetValueDateTime just wrote, so this line must stay after
            // that call. An empty text switches the active flag off.
            if (GetValue(r9XX.UzivatelDateTime, r9XX.KontrolaPosilatelC) == string.Empty) SetValue(r9XX.UzivatelDateTimeActive, r9XX.boolF, false);
            else SetValue(r9XX.UzivatelDateTimeActive, r9XX.boolF, true);

            // Ridic / Stat
            if (ReportDriver != null)
            {
                // Driver address, state and birth date go through r9XX.SetValueTable, which takes
                // one or more values for a single item.
                SetValue(r9XX.KartRidicStr, r9XX.KontrolaPosilatelC, ReportDriver.STR_RIDIC);
                r9XX.SetValueTable(this, r9XX.KartRidicAdresa, ReportDriver.ULICE, ReportDriver.MESTO, ReportDriver.PSC);
                r9XX.SetValueTable(this, r9XX.KartRidicStatStr, ReportDriver.STR_STAT);
                r9XX.SetValueTable(this, r9XX.KartRidicDatumNaroz, ReportDriver.DATNAROZ);
            }
            else
            {
                // Ridic
                SetValue(r9XX.KartRidicStr, r9XX.KontrolaPosilatelC, string.Empty);
                // Without a loaded driver, the same four driver items are written with empty
                // values instead.
                r9XX.SetValueEmpty(this, new string[] { r9XX.KartRidicAdresa, r9XX.KartRidicStatStr, r9XX.KartRidicDatumNaroz });
            }

            // Vozidlo
            if (ReportKontrolaVozidla != null)
            {
                // Plate, make/type and country come straight from the vehicle-check record. The
                // country code is turned into text by bbSTAT.STR_STAT.
                SetValue(r9XX.KartujeMeSPZ, r9XX.KontrolaPosilatelC, ReportKontrolaVozidla.SPZ);
                r9XX.SetValueTable(this, r9XX.KartooMeZnackaTyp, ReportKontrolaVozidla.ZNACKA, ReportKontrolaVozidla.TYP);
                r9XX.SetValueTable(this, r9XX.KartooMeZeme, bbSTAT.STR_STAT(ReportKontrolaVozidla.STATEVID));
                // The Oprava010lat item is handled by r9XX.SetValueDoubleKmActive when a vehicle
                // check exists, and by r9XX.SetValueDeActive in the other branch.
                r9XX.SetValueDoubleKmActive(this, ReportKontrolaVozidla, r9XX.Oprava010lat);

            }  
            else
            {
                //Vozidlo
                SetValue(r9XX.KartujeMeSPZ, r9XX.KontrolaPosilatelC, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { r9XX.KartooMeZnackaTyp, r9XX.KartooMeZeme });
                // Mirrors the vehicle branch above: blank text for the three vehicle items and the
                // deactivating helper for Oprava010lat.
                r9XX.SetValueDeActive(this, r9XX.Oprava010lat);
            }
            // Privěs Exist
            if (ReportKontrolaVozidla.Params.GetString(r9XX.PrivesExist) != string.Empty)
            {
                // A non-empty PrivesExist param turns on the trailer block. The flag itself is
                // toggled by the PrivesExist click through rXXX.XCheck.
                SetValue(r9XX.PrivesExist, r9XX.KontrolaPosilatelC, r9XX.Yes);
                // The trailer block is added only in this branch, so its items exist in the
                // document only while PrivesExist is set.
                AddBlock(r9XX.blockKartujesme);

                if (ReportKontrolaVuzIDLap != null)
                {
                    // Trailer values come from the separately loaded trailer record. The country
                    // uses its STATEVID_STR text and is not converted through bbSTAT.
                    SetValue(r9XX.PrivesSPZ, r9XX.KontrolaPosilatelC, ReportKontrolaVuzIDLap.SPZ);
                    r9XX.SetValueTable(this, r9XX.PrivesZnackaTyp, ReportKontrolaVuzIDLap.ZNACKA, ReportKontrolaVuzIDLap.TYP);
                    r9XX.SetValueTable(this, r9XX.PrivesZeme, ReportKontrolaVuzIDLap.STATEVID_STR);
                }
                else
                {
                    //Privěs
                    SetValue(r9XX.PrivesSPZ, r9XX.KontrolaPosilatelC, string.Empty);
                    // Trailer flagged but not loaded: the block is shown with empty plate,
                    // make/type and country.
                    r9XX.SetValueEmpty(this, new string[] { r9XX.PrivesZnackaTyp, r9XX.PrivesZeme });
                }
            }
            else
            {
                //Privěs
                SetValue(r9XX.PrivesExist, r9XX.KontrolaPosilatelC, r9XX.No);
            }

            // Added after the optional trailer block, which places the sender company block below
            // it in the document.
            AddBlock(r9XX.blockOdesilame);
            SetValue(r9XX.UzivatelFirma, r9XX.KontrolaPosilatelC, ReportKontrola.FRM_NAZEV);
            // The four company address parts are passed as separate values to a single item.
            r9XX.SetValueTable(this, r9XX.KontrolaPosilatelAdresa, ReportKontrola.FRM_ULICE, ReportKontrola.FRM_MESTO, ReportKontrola.FRM_PSC, ReportKontrola.FRM_STAT_STR);
            r9XX.SetValueTable(this, r9XX.KontrolaPosilatelDIC, ReportKontrola.FRM_ICO_NOGUID);

            //RIDIC
            rXXX.SetValueNoEmpty(this, ReportKontrola, new string[] { r9XX.LicenceTyp, r9XX.LicenceCis, r9XX.LicenceDatumDo });
            //VOZIDLO
            rXXX.SetValue(this, ReportKontrolaVozidla, r9XX.Zadal);
            //KM
            rXXX.SetValueDoubleNoEmpty(this, ReportKontrolaVozidla, new string[] { r9XX.KMVozidla0, r9XX.KMVozidlaT, r9XX.KMVozidlaK, r9XX.KMVozidlaP, r9XX.KMVozidlaV, r9XX.Kilometry01 });
            // Each rXXX.SetValueDoubleNoEmpty call copies a group of numeric vehicle-check params
            // to the items with the same names.
            rXXX.SetValueDoubleNoEmpty(this, ReportKontrolaVozidla, new string[] {r9XX.Dolni01, r9XX.Pneu01, r9XX.Svetla01, r9XX.BOZ01, r9XX.Brzdy01, r9XX.BZV01 });
            rXXX.SetValueDoubleNoEmpty(this, ReportKontrolaVozidla, new string[] { r9XX.Emise01, r9XX.AdBlue01, r9XX.Tacho01, r9XX.Komora01, r9XX.Flek01, r9XX.PravidelnaKontrola01 });

            // Indices 1 to 6 are appended to the base keys, so the Tacho, Flek and Komora params
            // exist in six numbered variants read below.
            for (int i = 1; i < 7; i++)
            {
                double cTacho01 = ReportKontrolaVozidla.Params.GetDouble(r9XX.Tacho01 + i);
                double cFlek01 = ReportKontrolaVozidla.Params.GetDouble(r9XX.Flek01 + i);
                double cKomora01 = ReportKontrolaVozidla.Params.GetDouble(r9XX.Komora01 + i);

                // Both readings must be positive, which also keeps the divisor in the percentage
                // above zero. If either is zero or negative, nothing is written for this index.
                if (cTacho01 > 0 && cFlek01 > 0)
                {
                    if (cTacho01 > cFlek01)
                    {
                        // A Tacho reading above Flek shows the raw difference and its percentage
                        // of Flek, rounded to 2 decimals, in red bold. For example, Tacho 1050 and
                        // Flek 1000 give 50 and 5 followed by the r9XX.Percent text.
                        SetValue(r9XX.KMVozidlaDetail + i, r9XX.KontrolaPosilatelC, (cTacho01 - cFlek01).ToString());
                        SetValue(r9XX.ProcentoOdchylkyLabel + i, r9XX.KontrolaPosilatelC, Math.Round((cTacho01 - cFlek01) / cFlek01 * 100, 2).ToString() + r9XX.Percent);
                        SetValue(r9XX.KMVozidlaDetail + i, r9XX.ColorF, Color.Red);
                        SetValue(r9XX.KMVozidlaDetail + i, r9XX.FontBold, r9XX.boolT);
                        SetValue(r9XX.ProcentoOdchylkyLabel + i, r9XX.ColorF, Color.Red);
                        SetValue(r9XX.ProcentoOdchylkyLabel + i, r9XX.FontBold, r9XX.boolT);
                    }
                    else
                    {
                        // Tacho at or below Flek, equality included, shows the r9XX.Zero text in
                        // both items in black, non-bold.
                        SetValue(r9XX.KMVozidlaDetail + i, r9XX.KontrolaPosilatelC, r9XX.Zero);
                        SetValue(r9XX.ProcentoOdchylkyLabel + i, r9XX.KontrolaPosilatelC, r9XX.Zero);
                        SetValue(r9XX.KMVozidlaDetail + i, r9XX.ColorF, Color.Black);
                        SetValue(r9XX.KMVozidlaDetail + i, r9XX.FontBold, r9XX.boolF);
                        SetValue(r9XX.ProcentoOdchylkyLabel + i, r9XX.ColorF, Color.Black);
                        SetValue(r9XX.ProcentoOdchylkyLabel + i, r9XX.FontBold, r9XX.boolF);
                    }
                }

                // A second, independent check for the same index compares Tacho with Komora and
                // writes only the ODVozidlaLabel item.
                if (cTacho01 > 0 && cKomora01 > 0)
                {
                    if (cTacho01 > cKomora01)
                    {
                        // Tacho above Komora gets the NotProsel text in red bold. An equal or
                        // lower Tacho gets Prosel in black.
                        SetValue(r9XX.ODVozidlaLabel + i, r9XX.KontrolaPosilatelC, r9XX.NotProsel);
                        SetValue(r9XX.ODVozidlaLabel + i, r9XX.ColorF, Color.Red);
                        SetValue(r9XX.ODVozidlaLabel + i, r9XX.FontBold, r9XX.boolT);
                    }
                    else
                    {
                        SetValue(r9XX.ODVozidlaLabel + i, r9XX.KontrolaPosilatelC, r9XX.Prosel);
                        SetValue(r9XX.ODVozidlaLabel + i, r9XX.ColorF, Color.Black);
                        SetValue(r9XX.ODVozidlaLabel + i, r9XX.FontBold, r9XX.boolF);
                    }
                }

            }
            // The second numeric block is added before its day, week and month values are written.
            AddBlock(r9XX.blockPosledni10Cest);
            rXXX.SetValueDoubleNoEmpty(this, ReportKontrolaVozidla, new string[] { r9XX.Den01T, r9XX.Den01K, r9XX.Den01R, r9XX.Den01P, r9XX.Den01V, r9XX.Den01C });
            rXXX.SetValueDoubleNoEmpty(this, ReportKontrolaVozidla, new string[] { r9XX.Tyden01T, r9XX.TYden01K, r9XX.Tyden01KM, r9XX.Tyden01P, r9XX.Tyden01V, r9XX.Tyden01C });
            // The week comparison uses the same scheme as the Tacho/Flek loop, with Tyden01T
            // measured against Tyden01K for indices 1 to 6.
            for (int i = 1; i < 7; i++)
            {
                double cTyden01T = ReportKontrolaVozidla.Params.GetDouble(r9XX.Tyden01T + i);
                // Reads TYden01K, the same key whose items were filled and clicked above, appended
                // with the index.
                double cTyden01K = ReportKontrolaVozidla.Params.GetDouble(r9XX.Tyden01K + i);

                if (cTyden01T > 0 && cTyden01K > 0)
                {
                    if (cTyden01T > cTyden01K)
                    {
                        // For example, 525 against 500 gives a difference of 25 and 5 percent,
                        // shown in red bold. Equal or lower values show Zero in black.
                        SetValue(r9XX.KMTydenOKLabel + i, r9XX.KontrolaPosilatelC, (cTyden01T - cTyden01K).ToString());
                        SetValue(r9XX.ProcentoOdchylkyTydenLabel + i, r9XX.KontrolaPosilatelC, Math.Round((cTyden01T - cTyden01K) / cTyden01K * 100, 2).ToString() + r9XX.Percent);
                        SetValue(r9XX.KMTydenOKLabel + i, r9XX.ColorF, Color.Red);
                        SetValue(r9XX.KMTydenOKLabel + i, r9XX.FontBold, r9XX.boolT);
                        SetValue(r9XX.ProcentoOdchylkyTydenLabel + i, r9XX.ColorF, Color.Red);
                        SetValue(r9XX.ProcentoOdchylkyTydenLabel + i, r9XX.FontBold, r9XX.boolT);
                    }
                    else
                    {
                        SetValue(r9XX.KMTydenOKLabel + i, r9XX.KontrolaPosilatelC, r9XX.Zero);
                        SetValue(r9XX.ProcentoOdchylkyTydenLabel + i, r9XX.KontrolaPosilatelC, r9XX.Zero);
                        SetValue(r9XX.KMTydenOKLabel + i, r9XX.ColorF, Color.Black);
                        SetValue(r9XX.KMTydenOKLabel + i, r9XX.FontBold, r9XX.boolF);
                        SetValue(r9XX.ProcentoOdchylkyTydenLabel + i, r9XX.ColorF, Color.Black);
                        SetValue(r9XX.ProcentoOdchylkyTydenLabel + i, r9XX.FontBold, r9XX.boolF);
                    }
                }
            }
            rXXX.SetValueDoubleNoEmpty(this, ReportKontrolaVozidla, new string[] { r9XX.Mesic01T, r9XX.Mesic01K, r9XX.Mesic01C });
            rXXX.SetValueDoubleNoEmpty(this, ReportKontrolaVozidla, new string[] { r9XX.Mesic01V, r9XX.Mesic01P, r9XX.Mesic01R });
            rXXX.SetValueDoubleNoEmpty(this, ReportKontrolaVozidla, new string[] { r9XX.Mesic02T, r9XX.Mesic02K, r9XX.Mesic02C });

            // Months use only indices 1 to 3. Mesic01T is compared with two references: Mesic02K
            // and Mesic02T.
            for (int i = 1; i < 4; i++)
            {
                double cMesic01 = ReportKontrolaVozidla.Params.GetDouble(r9XX.Mesic01T + i);
                double cMesic02kt = ReportKontrolaVozidla.Params.GetDouble(r9XX.Mesic02K + i);
                double cMesic02ot = ReportKontrolaVozidla.Params.GetDouble(r9XX.Mesic02T + i);

                // First reference: a difference plus a percentage of Mesic02K, with the same
                // positivity guard that keeps the divisor above zero.
                if (cMesic01 > 0 && cMesic02kt > 0)
                {
                    if (cMesic01 > cMesic02kt)
                    {
                        SetValue(r9XX.KMMesicOKLabel + i, r9XX.KontrolaPosilatelC, (cMesic01 - cMesic02kt).ToString());
                        SetValue(r9XX.ProcentoOdchylkyMesicLabel + i, r9XX.KontrolaPosilatelC, Math.Round((cMesic01 - cMesic02kt) / cMesic02kt * 100, 2).ToString() + r9XX.Percent);
                        SetValue(r9XX.KMMesicOKLabel + i, r9XX.ColorF, Color.Red);
                        SetValue(r9XX.KMMesicOKLabel + i, r9XX.FontBold, r9XX.boolT);
                        SetValue(r9XX.ProcentoOdchylkyMesicLabel + i, r9XX.ColorF, Color.Red);
                        SetValue(r9XX.ProcentoOdchylkyMesicLabel + i, r9XX.FontBold, r9XX.boolT);
                    }
                    else
                    {
                        SetValue(r9XX.KMMesicOKLabel + i, r9XX.KontrolaPosilatelC, r9XX.Zero);
                        SetValue(r9XX.ProcentoOdchylkyMesicLabel + i, r9XX.KontrolaPosilatelC, r9XX.Zero);
                        SetValue(r9XX.KMMesicOKLabel + i, r9XX.ColorF, Color.Black);
                        SetValue(r9XX.KMMesicOKLabel + i, r9XX.FontBold, r9XX.boolF);
                        SetValue(r9XX.ProcentoOdchylkyMesicLabel + i, r9XX.ColorF, Color.Black);
                        SetValue(r9XX.ProcentoOdchylkyMesicLabel + i, r9XX.FontBold, r9XX.boolF);
                    }
                }

                // Second reference: only the difference against Mesic02T is shown, with no
                // percentage item.
                if (cMesic01 > 0 && cMesic02ot > 0)
                {
                    if (cMesic01 > cMesic02ot)
                    {
                        // For example, 1200 against 1000 writes 200 in red bold.
                        SetValue(r9XX.ODMesicOKLabel + i, r9XX.KontrolaPosilatelC, (cMesic01 - cMesic02ot).ToString());
                        SetValue(r9XX.ODMesicOKLabel + i, r9XX.ColorF, Color.Red);
                        SetValue(r9XX.ODMesicOKLabel + i, r9XX.FontBold, r9XX.boolT);
                    }
                    else
                    {
                        SetValue(r9XX.ODMesicOKLabel + i, r9XX.KontrolaPosilatelC, r9XX.Zero);
                        SetValue(r9XX.ODMesicOKLabel + i, r9XX.ColorF, Color.Black);
                        SetValue(r9XX.ODMesicOKLabel + i, r9XX.FontBold, r9XX.boolF);
                    }
                }
            }
            rXXX.SetValueNoEmpty(this, ReportKontrolaVozidla, r9XX.BodovyTest);
            // These six point-test values are copied to their items and then read again as doubles
            // for the three comparisons below.
            rXXX.SetValueDoubleNoEmpty(this, ReportKontrolaVozidla, new string[] { r9XX.EvidenceKBT, r9XX.SkutecnostKBT, r9XX.ZakrokKBT, r9XX.UdajBTZT, r9XX.DatumSpecPneuBT, r9XX.UhrnBodu });

            double cEvidenceKBT = ReportKontrolaVozidla.Params.GetDouble(r9XX.EvidenceKBT);
            double cSkutecnostKBT = ReportKontrolaVozidla.Params.GetDouble(r9XX.SkutecnostKBT);
            double cZakrokKBT = ReportKontrolaVozidla.Params.GetDouble(r9XX.ZakrokKBT);
            double cUdajBTZT = ReportKontrolaVozidla.Params.GetDouble(r9XX.UdajBTZT);
            double cDatumSpecPneuBT = ReportKontrolaVozidla.Params.GetDouble(r9XX.DatumSpecPneuBT);
            double cUhrnBodu = ReportKontrolaVozidla.Params.GetDouble(r9XX.UhrnBodu);
            // The point-test comparisons round the difference itself to 2 decimals, unlike the
            // loops above, which print the raw difference. For example, 12.5 against 10 shows 2.5
            // and 25 percent.
            if (cEvidenceKBT > 0 && cSkutecnostKBT > 0)
            {
                if (cEvidenceKBT > cSkutecnostKBT)
                {
                    SetValue(r9XX.OkTNr1Label, r9XX.KontrolaPosilatelC, Math.Round(cEvidenceKBT - cSkutecnostKBT, 2).ToString());
                    SetValue(r9XX.OkTNrLabel, r9XX.KontrolaPosilatelC, Math.Round((cEvidenceKBT-cSkutecnostKBT) / cSkutecnostKBT * 100, 2).ToString() + r9XX.Percent);
                    SetValue(r9XX.OkTNr1Label, r9XX.ColorF, Color.Red);
                    SetValue(r9XX.OkTNr1Label, r9XX.FontBold, r9XX.boolT);
                    SetValue(r9XX.OkTNrLabel, r9XX.ColorF, Color.Red);
                    SetValue(r9XX.OkTNrLabel, r9XX.FontBold, r9XX.boolT);
                }
                else
                {
                    SetValue(r9XX.OkTNr1Label, r9XX.KontrolaPosilatelC, r9XX.Zero);
                    SetValue(r9XX.OkTNrLabel, r9XX.KontrolaPosilatelC, r9XX.Zero);
                    SetValue(r9XX.OkTNr1Label, r9XX.ColorF, Color.Black);
                    SetValue(r9XX.OkTNr1Label, r9XX.FontBold, r9XX.boolF);
                    SetValue(r9XX.OkTNrLabel, r9XX.ColorF, Color.Black);
                    SetValue(r9XX.OkTNrLabel, r9XX.FontBold, r9XX.boolF);
                }
            }
            // Here UdajBTZT is compared with ZakrokKBT, using ZakrokKBT as the base of the
            // percentage.
            if (cUdajBTZT > 0 && cZakrokKBT > 0)
            {
                if (cUdajBTZT > cZakrokKBT)
                {
                    SetValue(r9XX.OkZakroky1Label, r9XX.KontrolaPosilatelC, Math.Round(cUdajBTZT - cZakrokKBT, 2).ToString());
                    SetValue(r9XX.OkZakrokyLabel, r9XX.KontrolaPosilatelC, Math.Round((cUdajBTZT - cZakrokKBT) / cZakrokKBT * 100, 2).ToString() + r9XX.Percent);
                    SetValue(r9XX.OkZakroky1Label, r9XX.ColorF, Color.Red);
                    SetValue(r9XX.OkZakroky1Label, r9XX.FontBold, r9XX.boolT);
                    SetValue(r9XX.OkZakrokyLabel, r9XX.ColorF, Color.Red);
                    SetValue(r9XX.OkZakrokyLabel, r9XX.FontBold, r9XX.boolT);
                }
                else
                {
                    SetValue(r9XX.OkZakroky1Label, r9XX.KontrolaPosilatelC, r9XX.Zero);
                    SetValue(r9XX.OkZakrokyLabel, r9XX.KontrolaPosilatelC, r9XX.Zero);
                    SetValue(r9XX.OkZakroky1Label, r9XX.ColorF, Color.Black);
                    SetValue(r9XX.OkZakroky1Label, r9XX.FontBold, r9XX.boolF);
                    SetValue(r9XX.OkZakrokyLabel, r9XX.ColorF, Color.Black);
                    SetValue(r9XX.OkZakrokyLabel, r9XX.FontBold, r9XX.boolF);
                }
            }

            // Here DatumSpecPneuBT is compared with UhrnBodu, and UhrnBodu is the percentage base.
            // Both must be positive for anything to be written.
            if (cDatumSpecPneuBT > 0 && cUhrnBodu > 0)
            {
                if (cDatumSpecPneuBT > cUhrnBodu)
                {
                    SetValue(r9XX.OkBody1Label, r9XX.KontrolaPosilatelC, Math.Round(cDatumSpecPneuBT - cUhrnBodu, 2).ToString());
                    SetValue(r9XX.OkBodyLabel, r9XX.KontrolaPosilatelC, Math.Round((cDatumSpecPneuBT - cUhrnBodu) / cUhrnBodu * 100, 2).ToString() + r9XX.Percent);
                    SetValue(r9XX.OkBody1Label, r9XX.ColorF, Color.Red);
                    SetValue(r9XX.OkBody1Label, r9XX.FontBold, r9XX.boolT);
                    SetValue(r9XX.OkBodyLabel, r9XX.ColorF, Color.Red);
                    SetValue(r9XX.OkBodyLabel, r9XX.FontBold, r9XX.boolT);
                }
                else
                {
                    SetValue(r9XX.OkBody1Label, r9XX.KontrolaPosilatelC, r9XX.Zero);
                    SetValue(r9XX.OkBodyLabel, r9XX.KontrolaPosilatelC, r9XX.Zero);
                    SetValue(r9XX.OkBody1Label, r9XX.ColorF, Color.Black);
                    SetValue(r9XX.OkBody1Label, r9XX.FontBold, r9XX.boolF);
                    SetValue(r9XX.OkBodyLabel, r9XX.ColorF, Color.Black);
                    SetValue(r9XX.OkBodyLabel, r9XX.FontBold, r9XX.boolF);
                }
            }
            // Same date fallback as the header, but the stored value is OdeslanoDatumCas in the
            // vehicle-check params and the second set of date items and active flag is used. It is
            // set by SetODateNow2 and cleared by SetODateActive2.
            if (ReportKontrolaVozidla.Params.GetDateTime(r9XX.OdeslanoDatumCas) == DateTime.MinValue)
            {
                SetValue(r9XX.GetODate2, r9XX.KontrolaPosilatelC, ReportKontrola.CAS.ToLocalTime().ToString(r9XX.dateF));
                SetValue(r9XX.GetOTime2, r9XX.KontrolaPosilatelC, ReportKontrola.CAS.ToLocalTime().ToString(r9XX.timeF));
                SetValue(r9XX.SetODateActive2, r9XX.boolF, false);
            }
            else
            {
                SetValue(r9XX.GetODate2, r9XX.KontrolaPosilatelC, ReportKontrolaVozidla.Params.GetDateTime(r9XX.OdeslanoDatumCas).ToString(r9XX.dateF));
                SetValue(r9XX.GetOTime2, r9XX.KontrolaPosilatelC, ReportKontrolaVozidla.Params.GetDateTime(r9XX.OdeslanoDatumCas).ToString(r9XX.timeF));
                SetValue(r9XX.SetODateActive2, r9XX.boolF, true);
            }


            r9XX.UserSet(this, User);
            // Prevzal is read from the user's params, where the Prevzal click saves it through
            // rXXX.XTextDB.
            SetValue(r9XX.Prevzal, r9XX.KontrolaPosilatelC, User.Params.GetString(r9XX.Prevzal));
            rXXX.SetValue(this, ReportKontrolaVozidla, r9XX.Odeslal);
            // The driver text is written once more as the last step, so it is the value left in
            // KartRidicStr even if an earlier call in this method wrote that item.
            if (ReportDriver != null)
                 SetValue(r9XX.KartRidicStr, r9XX.KontrolaPosilatelC, ReportDriver.STR_RIDIC);
            
        }
    
        #region ItemClicked
        /// <summary>
        /// Every test below is a separate if, so one click can match several branches, both by Name
        /// and by LockID. Edits change the objects in memory or in the database, and the rebuild at
        /// the end renders the result.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Uzivatel
            if (item.Name == r9XX.UzivatelFirma || item.Name == r9XX.KontrolaPosilatelAdresa || item.Name == r9XX.KontrolaPosilatelDIC) { DoReportEvent(r9XX.ReportEventHlavickaInfoObchodu, null); }

            // Clicking any driver item only raises the driver event. No flag is set here; a driver
            // switch is detected in UpdateReport by comparing IDs.
            if (item.Name == r9XX.KartRidicStr || item.Name == r9XX.KartRidicStatStr || item.Name == r9XX.KartRidicAdresa || item.Name == r9XX.KartRidicDatumNaroz) { DoReportEvent(r9XX.ReportEventRidicInfo, null); }
            // After the vehicle select event is raised, VoziloChanged makes the rebuild at the end
            // of this method call r9XX.UpdateVOZIDLO.
            if (item.Name == r9XX.KartujeMeSPZ || item.Name == r9XX.KartooMeZnackaTyp || item.Name == r9XX.KartooMeZeme)
            {
                DoReportEvent(r9XX.ReportEventVozidloSelect, null);
                VoziloChanged = true;
            }

            // Same pattern for the trailer: the event is raised, then TrailerChanged lets
            // UpdateReport call r9XX.UpdateTrailer, but only when a trailer object is loaded.
            if (item.Name == r9XX.PrivesSPZ || item.Name == r9XX.PrivesZnackaTyp || item.Name == r9XX.PrivesZeme)
            {
                DoReportEvent(r9XX.ReportEventPrivesSelect, null);
                TrailerChanged = true;
            }

            if (item.Name == r9XX.KontrolaMistoKontroly) { DoReportEvent(r9XX.ReportEventMistoReport, null); }

            if (item.Name == r9XX.KontrolaCS) { DoReportEvent(r9XX.ReportEventKontrolaCS, null); }

            // Stores the current local time as KarticaLastUpdate. The rebuild then shows it in
            // place of the check's CAS.
            if (item.Name == r9XX.SetODateNow) { ReportKontrola.Params.SetDateTime(r9XX.KarticaLastUpdate, DateTime.Now); }
            // Matched by LockID rather than Name, so any item locked to KarticaLastUpdate opens
            // the date edit through r9XX.XDate.
            if (item.LockID == r9XX.KarticaLastUpdate) { r9XX.XDate(ReportKontrola, item.LockID, r9XX.GetODateControl); }
            // Clears the stored date, which sends the header back to the CAS fallback on the next
            // rebuild.
            if (item.Name == r9XX.SetODateActive) { r9XX.XDateClear(ReportKontrola, r9XX.KarticaLastUpdate); }

            // User fields are saved through the DB variants, which receive ReportInfo and may set
            // UzivatelChanged, which the rebuild then acts on.
            if (item.Name == r9XX.UzivatelJmeno) { rXXX.XTextDB(ReportInfo, User, item.Name, ref UzivatelChanged); }
            if (item.Name == r9XX.UzivatelTel) { rXXX.XTextDB(ReportInfo, User, item.Name, ref UzivatelChanged); }
            if (item.Name == r9XX.UzivatelEmail) { rXXX.XTextDB(ReportInfo, User, item.Name, ref UzivatelChanged); }
             
            if (item.Name == r9XX.UzivatelDateTime) { rXXX.XDateDB(ReportInfo, User, item.Name, ref UzivatelChanged); }
            // Clicking the active flag removes the stored user date-time. Its rendered text
            // becomes empty, and UpdateReport then switches the flag off.
            if (item.Name == r9XX.UzivatelDateTimeActive) { r9XX.ItemDeleteDB(ReportInfo, User, r9XX.UzivatelDateTime, ref UzivatelChanged); }

            // The trailer combo edits ReportKontrolaVuzIDLap directly and may mark TrailerChanged.
            if (item.Name == r9XX.PrivesCombo) { r9XX.XComboDB(ReportInfo, ReportKontrolaVuzIDLap, item.Name, ref TrailerChanged); }

            // Licence fields are stored on the check record without a database helper, unlike the
            // user fields.
            if (item.Name == r9XX.LicenceTyp) { rXXX.XText(ReportKontrola, item.Name); }
            if (item.Name == r9XX.LicenceCis) { rXXX.XText(ReportKontrola, item.Name); }
            if (item.Name == r9XX.LicenceDatumDo) { rXXX.XText(ReportKontrola, item.Name); }


            if (item.Name == r9XX.Zadal) { rXXX.XText(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Prevzal) { rXXX.XTextDB(ReportInfo, User, item.Name, ref UzivatelChanged); }
            // Toggles the PrivesExist param that decides whether the trailer block is added.
            if (item.Name == r9XX.PrivesExist) { rXXX.XCheck(ReportKontrolaVozidla, item.Name); }

            if (item.Name == r9XX.PoradoveCislo) { rXXX.XText(ReportKontrolaVozidla, item.Name); }
            // Every numeric item is stored through rXXX.XTextToDouble under its own name in the
            // vehicle-check params. These are the keys that UpdateReport reads with GetDouble.
            if (item.Name == r9XX.KMVozidla0) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.KMVozidlaT) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.KMVozidlaK) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.KMVozidlaP) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.KMVozidlaV) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }


            if (item.Name == r9XX.Kilometry01) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Dolni01) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Pneu01) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Svetla01) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.BOZ01) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Brzdy01) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }

            if (item.Name == r9XX.BZV01) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Emise01) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.AdBlue01) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            // Tacho01, Komora01 and Flek01 are stored under the base names here, while the
            // comparison loops in UpdateReport read the same base names with an index of 1 to 6
            // appended.
            if (item.Name == r9XX.Tacho01) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Komora01) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Flek01) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }

            if (item.Name == r9XX.PravidelnaKontrola01) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }

            if (item.Name == r9XX.Den01T) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Den01K) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Den01R) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Den01P) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Den01V) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Den01C) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }

            if (item.Name == r9XX.Tyden01T) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.TYden01K) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Tyden01KM) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Tyden01P) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Tyden01V) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Tyden01C) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }

            if (item.Name == r9XX.Mesic01T) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Mesic01K) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Mesic01C) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Mesic01V) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Mesic01P) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Mesic01R) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }

            if (item.Name == r9XX.Mesic02T) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Mesic02K) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.Mesic02C) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }

            if (item.Name == r9XX.BodovyTest) { rXXX.XText(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.EvidenceKBT) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.SkutecnostKBT) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.ZakrokKBT) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.UdajBTZT) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.DatumSpecPneuBT) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }
            if (item.Name == r9XX.UhrnBodu) { rXXX.XTextToDouble(ReportKontrolaVozidla, item.Name); }

            if (item.Name == r9XX.Odeslal) { rXXX.XText(ReportKontrolaVozidla, item.Name); }

            // The edit item writes to the UzivatelJmenoAPrijmeni key, not to its own name, so the
            // header name item shows the edited text.
            if (item.Name == r9XX.UzivatelJmenoAPrijmeniEdit) { rXXX.XTextDB(ReportInfo, User, r9XX.UzivatelJmenoAPrijmeni, ref UzivatelChanged); }
            // Deletes the stored full name from the user record.
            if (item.Name == r9XX.UzivatelClear) { r9XX.ItemDeleteDB(ReportInfo, User, r9XX.UzivatelJmenoAPrijmeni, ref UzivatelChanged); }
            if (item.Name == r9XX.CanOdeslal) { rXXX.XTextDB(ReportInfo, User, item.Name, ref UzivatelChanged); }
            
            // Works on both the vehicle check and the vehicle data passed to MakeReport.
            if (item.Name == r9XX.Oprava010lat) { rXXX.OdoService(ReportKontrolaVozidla, ReportDataIVVozidlo); }

            // Counterpart of SetODateNow for the second date, stored on the vehicle check under
            // OdeslanoDatumCas.
            if (item.Name == r9XX.SetODateNow2) { ReportKontrolaVozidla.Params.SetDateTime(r9XX.OdeslanoDatumCas, DateTime.Now); }
            if (item.LockID == r9XX.OdeslanoDatumCas) { r9XX.XDate(ReportKontrolaVozidla, item.LockID, r9XX.GetODateControl); }
            if (item.Name == r9XX.SetODateActive2) { r9XX.XDateClear(ReportKontrolaVozidla, r9XX.OdeslanoDatumCas); }

            #region Help
            // Each help item shows its r9XX help text through rXXX.XHelp, which may set HelpInfo
            // through ref.
            if (item.Name == r9XX.HelpBT) { rXXX.XHelp(r9XX.HelpBodovyTest, ref HelpInfo); }
            if (item.Name == r9XX.HelpBTZT) { rXXX.XHelp(r9XX.HelpBodovyTestPoslZ, ref HelpInfo); }
            if (item.Name == r9XX.HelpLogo) { rXXX.XHelp(r9XX.HelpLogoLEasyRise, ref HelpInfo); }
            if (item.Name == r9XX.HelpDemoMode) { rXXX.XHelp(r9XX.HelpDemoModeText, ref HelpInfo); }
            // Matched by LockID, so any item locked to HelpLock shows help, and its lock ID is
            // passed as the text key.
            if (item.LockID == r9XX.HelpLock) { rXXX.XHelp(item.LockID, ref HelpInfo); }

            #endregion

            // When a help item set HelpInfo, this click skips the rebuild and resets the flag so
            // the next click rebuilds as usual. Every other click ends with a full UpdateReport.
            if (!HelpInfo) UpdateReport();
            else HelpInfo = false;
        }
        #endregion
    }
}
