using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Extensions;
using lornerex.Libs.Report;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report r1055KEUsw
    /// </summary>
    public class r1055KEUsw : milaBexReport
    {
        /// <summary>
        /// The inspection record handed in by MakeReport. Click handlers edit its fine, currency
        /// and FIR flags directly, UpdateReport shows those values, and the export checks and
        /// SaveTheNFile read them, so all three work on the same instance.
        /// </summary>
        private bbKONTROLA kontrola;
        /// <summary>
        /// Application context from the report parameters. MakeReport takes its Database to open a
        /// commander, and the update, file and text helpers receive it so they can store user and
        /// vehicle changes.
        /// </summary>
        private bbDBAppInfo appInfo;

        /// <summary>
        /// Starts as an empty object, so the field holds an instance before MakeReport runs.
        /// MakeReport replaces it with the driver data from the parameters; UpdateReport passes it
        /// to PrepareNorms and reads its AETR user messages.
        /// </summary>
        private bbDataIVRidic dataRidic = new bbDataIVRidic();
        private bbDataIVVozidlo dataVozidlo = new bbDataIVVozidlo();
        
        /// <summary>
        /// The driver check record. Its Params bag is the main store of this report: checkbox
        /// states, the language choice, the trailer lines, witness values and the memo text all
        /// live there under item names. That is why they survive each UpdateReport, which clears
        /// the page but not the params.
        /// </summary>
        private bbKONTROLARIDICI kontrolaRidici;
        /// <summary>
        /// Vehicle linked to the driver check; it can be null when none is linked. UpdateReport
        /// reloads it when the linked id changes, and the tachograph mapping, the export checks and
        /// SaveTheNFile all read it, most of them after a null test.
        /// </summary>
        private bbKONTROLAVOZIDLA vozidlo;
        private bbKONTROLAVOZIDLA prives;        
        private milaBexReportParams reportParams;
        private bbKONTROLAUZIVATEL[] uzivatele;
        /// <summary>
        /// The user record for this inspection, loaded by LoadUser. Its Params hold user-level
        /// settings such as ParamCode and the logo blob, and UpdateUser may replace the whole
        /// object through ref whenever updateUser is set.
        /// </summary>
        private bbKONTROLAUZIVATEL uzivatel;
        /// <summary>
        /// Centre of the user's account, found through the user's ID_STREDISKA. UpdateCenter shows
        /// it on the page, the export refuses to run while it is null or lacks city, street, state
        /// or code, and SaveTheNFile writes it as the agency block.
        /// </summary>
        private bbSTREDISKO stredisko;
        /// <summary>
        /// Ids of the vehicle and trailer currently loaded, set through ref by LoadCar, LoadTrailer
        /// and the update helpers. UpdateReport compares them with the ids on the driver check to
        /// notice a relink; before MakeReport both are 0.
        /// </summary>
        private long vozidloId;
        private long privesId;


        /// <summary>
        /// Aggregate evaluation results. PrepareNorms receives this field and aetrResult by ref on
        /// every rebuild, and GetErrors reads this one only when aetrResult is null.
        /// </summary>
        private AetrResults aetrResults = new AetrResults();
        private AetrResult aetrResult;
        /// <summary>
        /// Request to reload the vehicle on the next rebuild. Click handlers and both tachograph
        /// warnings set it; UpdateReport acts on it only when a vehicle is loaded, and the update
        /// helper receives it by ref so it can change it.
        /// </summary>
        private bool updateCar;
        /// <summary>
        /// Re-entry guard for the tachograph-type warning. While it is true, a nested UpdateReport
        /// skips the warning branch, so the warning cannot start yet another rebuild; the finally
        /// block around the nested call sets it back to false.
        /// </summary>
        private bool tachoRebuild;
        /// <summary>
        /// Same role as updateCar, for the trailer; the lock, close and print items set it, and
        /// UpdateReport honours it only when a trailer is loaded.
        /// </summary>
        private bool updateTrailer;
        /// <summary>
        /// Set when user data changed, by FirstInit or by the file, text, combo and delete helpers;
        /// the next UpdateReport then reloads the user through UpdateUser before anything is drawn.
        /// </summary>
        private bool updateUser;
        /// <summary>
        /// Set when the logo blob needs reading again; UpdateReport then calls GetImageBlob, which
        /// also receives the flag by ref and can change it.
        /// </summary>
        private bool updateLogo;
        /// <summary>
        /// Logo image shown on the page and handed out by GetImage. A null value hides the logo
        /// item on each rebuild, and a non-null one shows it.
        /// </summary>
        private System.Drawing.Image logo;
        /// <summary>
        /// Outputs of GetTextSize: memoText gets the part of the combined memo that fits the detail
        /// block and memoOverflow the rest, which is written into the codes block.
        /// </summary>
        private string memoText = string.Empty;
        private string memoOverflow = string.Empty;
        /// <summary>
        /// Text generated from the finding codes. KodAddNew appends to it through ref during each
        /// rebuild, and GetTextSize places it ahead of the user's memo.
        /// </summary>
        private string kodText = string.Empty;
        private string otherText = string.Empty;
        /// <summary>
        /// Norm entries gathered by KodAddNew during the latest rebuild. SaveTheNFile splits each
        /// entry into id and point for the Norm block of the XML.
        /// </summary>
        private List<string> normy = new List<string>();
        /// <summary>
        /// Export list handed to Archive when exporting; SaveTheNFile reads element 0 for the
        /// embedded file data and for its context name.
        /// </summary>
        private List<milaBexReport.ExportData> exportData = new List<milaBexReport.ExportData>();
        /// <summary>
        /// Base64 text of the PDF rendered by the latest Archive call; each call overwrites it.
        /// </summary>
        private string pdfBase64 = string.Empty;
        private DateTime minDate = new DateTime(2000, 01, 01);
        /// <summary>
        /// Set through ref by XHelp when a click opened help. ActiveItemClicked reads it at the end
        /// to skip the rebuild, then resets it for the next click.
        /// </summary>
        private bool helpShown;
        /// <summary>
        /// Running count of added codes, passed by ref to KodAddNew and reset to 0 together with
        /// kodText at the start of each rebuild.
        /// </summary>
        private int kodCount;
        /// <summary>
        /// Leaves Template unset. MakeReport calls InitReport itself, so a report created this way
        /// still gets a template before its first rebuild.
        /// </summary>
        public r1055KEUsw()
        {
        }

        /// <summary>
        /// The lng argument is not stored; the constructor only loads and localizes the template
        /// for the application language in effect.
        /// </summary>
        public r1055KEUsw(bbLng lng)
        {
            InitReport();
        }

        /// <summary>
        /// Replaces Template with a new copy loaded from the embedded resource and localizes it.
        /// MakeReport calls it again right before the first UpdateReport, so the first page build
        /// starts from an unmodified template.
        /// </summary>
        private void InitReport()
        {
            // SetValue calls and the click handler address the template's items by the
            // fWelmerioReportREPLNG names, so the resource and those names have to stay in step.
            Template = bbReportItemDocument.LoadFromResource(global::REPLNG.TemplateReportREPLNG);
            // Localize uses the language in effect at this moment; UpdateReport calls it again
            // after switching to the report's own language.
            Template.Localize(GetType());          
        }

        /// <summary>
        /// Gets report's unique ID
        /// </summary>
        public override string ReportID
        {
            get
            {
                // ReportID is also the prefix of per-report param keys (ReportID plus
                // ParamSelectLang or FuncReplngSelectLang), so changing it detaches the stored
                // language choice and the first-run marker from existing driver checks.
                return fWelmerioReportREPLNG.ReportID;
            }
        }

        /// <summary>
        /// Gets report's friendly name
        /// </summary>
        public override string ReportName
        {
            get
            {
                return global::REPLNG.str900kontrolaeu;
            }
        }

        /// <summary>
        /// Gets report's description
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return fWelmerioReportREPLNG.ReportDescription;
            }
        }

        /// <summary>
        /// Gets report grouping information
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                // A new group object is created on each read of the property.
                return new grpExpired();
            }
        }

        /// <summary>
        /// Gets report's workgroups
        /// </summary>
        public override string[] WorkGroups
        {
            get
            {
                // The report belongs to exactly one workgroup.
                return new string[] { fWelmerioReportREPLNG.WorkGroup };
            }
        }

        /// <summary>
        /// Gets report's icon
        /// </summary>
        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return global::REPLNG.GreenCarCHM;
            }
        }

        /// <summary>
        /// Gets required parameters
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // MakeReport reads Info, Kontrola, KontrolaRidici and DataDriver from its
                // parameters; these four entries list those inputs.
                return new milaBexReportParams.ReportParamType[]
                {            
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                    milaBexReportParams.ReportParamType.DataRidic
                };
            }
        }

        /// <summary>
        /// Archives the report
        /// </summary>
        /// <param name="data">List of export data</param>
        public override void Archive(List<milaBexReport.ExportData> data, string id, string name)
        {
            // Renders the report to PDF in memory and keeps it as Base64 before handing the export
            // list to the base class. The call passes ReportID and ReportNameCBX.
            System.IO.MemoryStream tCache = new System.IO.MemoryStream();

            // Renders the page as it stands, so an Archive made right after UpdateReport captures
            // what the user currently sees, including the wrapped memo and the ticked codes.
            ExportToPdf(tCache, true);
            // ToArray copies the whole written buffer whatever the stream position is, so the
            // render does not need a rewind.
            byte[] tFileData = tCache.ToArray();
            // Base64 turns every 3 bytes into 4 characters; for example, a 300-byte PDF becomes a
            // 400-character string.
            pdfBase64 = tFileData.ToBase64String();
            base.Archive(data, ReportID, fWelmerioReportREPLNG.ReportNameCBX);
        }

        /// <summary>
        /// Makes report and prepares
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            //INIT
            appInfo = reportparams.Info;
            // The records are stored before the commander opens, because the loaders inside the
            // using block read kontrola and kontrolaRidici.
            kontrola = reportparams.Kontrola;
            kontrolaRidici = reportparams.KontrolaRidici;
            dataRidic = reportparams.DataDriver;
            reportParams = reportparams;

            // The commander is disposed at the end of this block, so every load that needs it
            // happens inside; the logo read after the block works only from the already loaded
            // user.
            using (lornerex.DBII.bbDBCommander tComm = appInfo.Database.CreateCommander())
            {
                // The user comes from the inspection, and uzivatele gets the user entries for this
                // inspection id and user id.
                uzivatel = r9XX.LoadUser(tComm, kontrola);
                uzivatele = bbKONTROLAUZIVATEL.Load(tComm, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
                // The user's full record is loaded only to reach ID_STREDISKA for the centre
                // lookup; tUser is not kept after this block.
                bbUZIVATEL tUser = bbUZIVATEL.LoadByID(tComm, uzivatel.ID_UZIVATEL);
                // Nothing here tests the centre for null; the export handler does so before any
                // XML is written.
                stredisko = bbSTREDISKO.LoadByID(tComm, tUser.ID_STREDISKA);
                // LoadCar and LoadTrailer set vozidloId and privesId through ref; UpdateReport
                // later compares those ids with the driver check's ID_KVOZIDLO and ID_KPRIVES.
                vozidlo = r9XX.LoadCar(tComm, kontrolaRidici, ref vozidloId);
                prives = r9XX.LoadTrailer(tComm, kontrolaRidici, ref privesId);

                // First-time setup runs only while the per-report key ReportID + ParamSelectLang
                // is empty. Setting the key below keeps FirstInit from running again for this
                // driver check. ValueParamStariRidic starts ticked.
                if (kontrolaRidici.Params.GetString(ReportID + fWelmerioReportREPLNG.ParamSelectLang) == string.Empty)
                {
                    // FirstInit receives the text param names and the image param names as two
                    // separate lists, and may raise updateUser and updateLogo through ref, so the
                    // first rebuild below reloads whatever it changed.
                    r9XX.FirstInit(appInfo, kontrola, uzivatel,
                        new string[]
                        {
                            fWelmerioReportREPLNG.ParamNameFirmaAdresa,
                            fWelmerioReportREPLNG.ParamNameFirmaICO,
                            fWelmerioReportREPLNG.ParamPodpis,
                            fWelmerioReportREPLNG.ParamDGVM,
                            fWelmerioReportREPLNG.ParamCode
                        },
                        new string[]
                        {
                            fWelmerioReportREPLNG.ParamLogo
                        },
                        ref updateUser, ref updateLogo);
                    // The marker is stored on kontrolaRidici.Params under ReportID plus
                    // ParamSelectLang, so it is kept per driver check and per report.
                    kontrolaRidici.Params.SetString(ReportID + fWelmerioReportREPLNG.ParamSelectLang, fWelmerioReportREPLNG.truee);
                    kontrolaRidici.Params.SetString(fWelmerioReportREPLNG.ValueParamStariRidic, fWelmerioReportREPLNG.truee);
                }
            }
            // Loaded after the commander is disposed. The ref flag reports whether the logo still
            // needs a reload in UpdateReport.
            logo = r9XX.GetImageBlob(uzivatel, fWelmerioReportREPLNG.ParamLogo, ref updateLogo);

            // The template is loaded again here, after all data is in place, and UpdateReport then
            // builds the first page from it.
            InitReport();
            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole page from the stored records and params. MakeReport calls it, most
        /// clicks end with it, and it calls itself once after a tachograph-type warning, so it has
        /// to give the same page for the same stored state.
        /// </summary>
        public void UpdateReport()
        {
            // The application language is switched to the report's chosen language while the
            // report is rebuilt, then set back to this saved value at the end. Localized template
            // text and codes therefore follow the report's language, not the user interface's.
            string tCurrentLang  = bbApp.Lng.LOC_CODE_CURRENT;

            // The report language is read from ReportID plus FuncReplngSelectLang, the key that
            // the language menu in ActiveItemClicked writes. It is not the ParamSelectLang key
            // that MakeReport uses as its first-run marker.
            string tReportLang = kontrolaRidici.Params.GetString(string.Concat(ReportID, fWelmerioReportREPLNG.FuncReplngSelectLang));

            // An empty value means no language was picked, so the interface language stays in
            // effect for this rebuild.
            if (tReportLang != string.Empty)
            {
                bbApp.Lng.LOC_CODE_CURRENT = tReportLang;
            }

            // Localize must run after the language switch, or the template keeps the previous
            // language.
            Template.Localize(GetType());

            // The reloads run before anything is drawn, so the page and a later export use the
            // reloaded user, logo, vehicle and trailer.
            if (updateUser)
            {
                // UpdateUser may change both uzivatel and updateUser through ref; the logo check
                // below then reads the possibly new user.
                r9XX.UpdateUser(appInfo, ref uzivatel, ref updateUser);
            }
            if (updateLogo)
            {
                logo = r9XX.GetImageBlob(uzivatel, fWelmerioReportREPLNG.ParamLogo, ref updateLogo);
            }

            // The car is reloaded when the driver record now points at a different vehicle id.
            // updateCar forces a refresh of the same car, but only if one is loaded.
            if (vozidloId != kontrolaRidici.ID_KVOZIDLO)
            {
                // UpdateCar gets vozidlo, vozidloId and updateCar by ref, so it can swap the
                // vehicle, record its new id and change the request flag in one call.
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref vozidlo, ref vozidloId, ref updateCar);
            }
            if (updateCar)
            {
                // The null test keeps a pending reload from running while no vehicle is linked;
                // the flag then stays as it is until a later rebuild.
                if (vozidlo != null) r9XX.UpdateCar(appInfo, kontrolaRidici, ref vozidlo, ref vozidloId, ref updateCar);
            }

            // Same rule as the vehicle above, applied to the trailer.
            if (privesId != kontrolaRidici.ID_KPRIVES)
            {
                // Same handling for the trailer, comparing privesId with ID_KPRIVES.
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref prives, ref privesId, ref updateTrailer);
            }
            if (updateTrailer)
            {
                if (prives != null) r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref prives, ref privesId, ref updateTrailer);
            }

            // These are reset on every rebuild because the code loop appends to them.
            kodText = string.Empty; kodCount = 0;

            //INIT REPORT
            Pages.ClearDocument();
            // Norms are collected again on every rebuild. Clearing them avoids duplicates in the
            // page and in the XML export.
            normy.Clear();
            // The detail block is selected for the field values written next; the codes block is
            // selected only after every code type has been added.
            AddBlock(fWelmerioReportREPLNG.BlockReportDetail);
            AddBlock(fWelmerioReportREPLNG.BlockKody);
            SelectBlock(fWelmerioReportREPLNG.BlockReportDetail);

            // UpdateLang gets the report language, which may be empty, and the names of the items
            // it handles.
            r9XX.UpdateLang(this, tReportLang,
                new string[]
                {
                    fWelmerioReportREPLNG.NameFirmaAdresa,
                    fWelmerioReportREPLNG.CZE,
                    fWelmerioReportREPLNG.NameFirmaICO,
                    fWelmerioReportREPLNG.NameDGVM                    
                });

            // The logo image is shown only when a logo blob was loaded.
            if (logo == null)
            {
                // Both branches set the property, so the logo item follows the current value of
                // logo after a load or a delete.
                SetValue(fWelmerioReportREPLNG.ImageLogo, fWelmerioReportREPLNG.Visible, false);
            }
            else
            {
                SetValue(fWelmerioReportREPLNG.ImageLogo, fWelmerioReportREPLNG.Visible, true);
            }

            // The XSD and export buttons are visible only when the report language in effect is
            // CZE.
            if (bbApp.Lng.LOC_CODE_CURRENT == fWelmerioReportREPLNG.CZE)
            {
                // The comparison uses the language in effect after the switch above, so choosing
                // CZE as the report language shows these buttons even under another interface
                // language.
                SetValue(fWelmerioReportREPLNG.ImageXSD, fWelmerioReportREPLNG.Visible, true);
                SetValue(fWelmerioReportREPLNG.ExportReport, fWelmerioReportREPLNG.Visible, true);
            }
            else
            {
                SetValue(fWelmerioReportREPLNG.ImageXSD, fWelmerioReportREPLNG.Visible, false);
                SetValue(fWelmerioReportREPLNG.ExportReport, fWelmerioReportREPLNG.Visible, false);
            }

            // PrepareNorms runs before the codes are built, and GetErrors further down reads the
            // results it leaves in aetrResult or aetrResults.
            rXXX.PrepareNorms(this, dataRidic, kontrolaRidici, ref aetrResult, ref aetrResults);

            // The centre and header blocks are filled from the records loaded by MakeReport and
            // possibly reloaded above.
            xxx.Reports.KEU.UpdateCenter(this, stredisko, uzivatel);
            // UpdateInfoCheck receives the user as well as both check records.
            xxx.Reports.KEU.UpdateInfoCheck(this, appInfo, kontrola, kontrolaRidici, uzivatel);

            // The fine is written with the numeric ToString of the current thread culture; the
            // ParamOZ check further down may replace this text with DefaultPrice.
            SetValue(fWelmerioReportREPLNG.NamePokuta, fWelmerioReportREPLNG.Value, kontrola.POKUTA.ToString());
            SetValue(fWelmerioReportREPLNG.NameMENA, fWelmerioReportREPLNG.Value, kontrola.MENA);
            // The clear-currency button shows when either a currency or a positive fine is
            // present. The ParamOZ check below can hide it again.
            if (kontrola.MENA.Trim() != string.Empty || kontrola.POKUTA > 0)
            {
                // Example: MENA "EUR" with POKUTA 0 shows the button, and so does a blank MENA
                // with POKUTA 200; MENA "  " with POKUTA 0 hides it, because the currency is
                // trimmed before the test.
                SetValue(fWelmerioReportREPLNG.ImageMENA, fWelmerioReportREPLNG.Visible, true);
            }
            else
            {
                SetValue(fWelmerioReportREPLNG.ImageMENA, fWelmerioReportREPLNG.Visible, false);
            }

            // This follows the thread culture, not the report language selected above.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == fWelmerioReportREPLNG.ENG_US)
            {
                // The code item is made visible only here; under any other culture this method
                // does not touch its visibility.
                SetValue(fWelmerioReportREPLNG.ParamCode, fWelmerioReportREPLNG.Visible, true);
                string tCode = uzivatel.Params.GetString(fWelmerioReportREPLNG.ParamCode);
                // An empty stored code leaves the item's template value in place.
                if (tCode != string.Empty)
                {
                    SetValue(fWelmerioReportREPLNG.ParamCode, fWelmerioReportREPLNG.Value, tCode);
                }
            }

            // This must come after the fine and currency are set above. Without ParamOZ set to
            // truee, it resets the fine text to DefaultPrice and hides fine, currency and the
            // clear button, whatever kontrola holds.
            if (kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.ParamOZ) != fWelmerioReportREPLNG.truee)
            {
                SetValue(fWelmerioReportREPLNG.NamePokuta, fWelmerioReportREPLNG.Value, fWelmerioReportREPLNG.DefaultPrice);
                SetValue(fWelmerioReportREPLNG.NamePokuta, fWelmerioReportREPLNG.Visible, false);
                SetValue(fWelmerioReportREPLNG.NameMENA, fWelmerioReportREPLNG.Value, string.Empty);
                SetValue(fWelmerioReportREPLNG.NameMENA, fWelmerioReportREPLNG.Visible, false);
                SetValue(fWelmerioReportREPLNG.ImageMENA, fWelmerioReportREPLNG.Visible, false);
            }
            // The vehicle, inspection and driver-check values are written after the fine block and
            // before the tachograph options.
            r9XX.SetValue(this, vozidlo, prives);

            r9XX.SetValue(this, kontrola);

            r9XX.SetValue(this, kontrolaRidici);

            if (kontrolaRidici != null)
            {
                // The identity document shown is the first non-null of CISLO_OP and CISLOPASU.
                r9XX.SetValueTableFirstNotNull(this, fWelmerioReportREPLNG.NameNameJmenoORE, new string[] { kontrolaRidici.CISLO_OP, kontrolaRidici.CISLOPASU });
            }
            else
            {
                r9XX.SetValueDeActive(this, fWelmerioReportREPLNG.NameNameJmenoORE);
            }

            // This overload receives the inspection and the driver check together.
            r9XX.SetValue(this, kontrola, kontrolaRidici);

            // The options for TachoAddFour and TachoAddFive are shown only when TachoAddThree is
            // ticked.
            if (rXXX.GetBool(kontrolaRidici, fWelmerioReportREPLNG.ValueParamTachoAddThree))
            {
                // Both branches set both items, so the two options disappear on the rebuild right
                // after TachoAddThree is cleared.
                SetValue(fWelmerioReportREPLNG.ValueParamTachoAddFour, fWelmerioReportREPLNG.Visible, true);
                SetValue(fWelmerioReportREPLNG.ValueParamTachoAddFive, fWelmerioReportREPLNG.Visible, true);
            }
            else
            {
                SetValue(fWelmerioReportREPLNG.ValueParamTachoAddFour, fWelmerioReportREPLNG.Visible, false);
                SetValue(fWelmerioReportREPLNG.ValueParamTachoAddFive, fWelmerioReportREPLNG.Visible, false);
            }

            // Copies the four stored tachograph choices onto the page once their visibility is
            // settled.
            rXXX.SetValue(this, kontrolaRidici, fWelmerioReportREPLNG.ValueParamTachoAddZero);
            rXXX.SetValue(this, kontrolaRidici, fWelmerioReportREPLNG.ValueParamTachoAddThree);
            rXXX.SetValue(this, kontrolaRidici, fWelmerioReportREPLNG.ValueParamTachoAddFour);
            rXXX.SetValue(this, kontrolaRidici, fWelmerioReportREPLNG.ValueParamTachoAddFive);

            AetrMessages tErrors = new AetrMessages();
            // A single evaluated result takes precedence over the aggregate results when
            // PrepareNorms has produced one.
            if (aetrResult != null)
            {
                // GetErrors also receives kontrolaRidici; the user messages below are added to
                // whichever collection it returns.
                tErrors = r9XX.GetErrors(aetrResult, kontrolaRidici);
            }
            else
            {
                tErrors = r9XX.GetErrors(aetrResults, kontrolaRidici);
            }

            // User-entered AETR messages are added only when they are user messages, marked
            // printable, and end inside the checked period. The period is open at the start and
            // closed at the end. With CAS_OD 08:00 and CAS_DO 18:00, a message ending at 08:00 is
            // left out, and one ending at 18:00 is kept.
            foreach (AetrMessage tMessage in dataRidic.Aetr.UserMessages)
            {
                if (tMessage.CAS_DO > kontrolaRidici.CAS_OD && tMessage.CAS_DO <= kontrolaRidici.CAS_DO && tMessage.User && tMessage.Printable)
                {
                    tErrors.Add(tMessage);
                }
            }

            // Collects each message type once, in the order it first appears. The code blocks are
            // therefore added once per type, in that order, however many messages share a type.
            List<Type> tTypes = new List<Type>();
            foreach (AetrMessage tMessage in tErrors)
            {
                // GetType returns the runtime type, so two message classes count as separate types
                // even when one derives from the other.
                Type tMessageType = tMessage.GetType();
                if (!tTypes.Contains(tMessageType))
                {
                    tTypes.Add(tMessageType);
                }
            }

            foreach (Type tType in tTypes)
            {
                // KodAddNew accumulates into kodCount, kodText and normy through ref. That is why
                // they are reset earlier in each rebuild.
                r9XX.KodAddNew(tType, this, tErrors, kontrolaRidici, ref kodCount, ref kodText, ref normy, bbApp.Lng.LOC_CODE_CURRENT);
            }

            // From here on the codes block is the selected block; GetTextSize names its target
            // blocks explicitly and does not depend on this selection.
            SelectBlock(fWelmerioReportREPLNG.BlockKody);

            // The auto-fill param names are passed before the code flags are cleared and set again
            // below.
            r9XX.ClearAutoFillCheck(kontrolaRidici,
                new string[]
                {
                    fWelmerioReportREPLNG.ParamAuto1,
                    fWelmerioReportREPLNG.ParamAuto2,
                    fWelmerioReportREPLNG.ParamAuto3,
                    fWelmerioReportREPLNG.ParamAuto4,
                    fWelmerioReportREPLNG.ParamAuto5,
                    fWelmerioReportREPLNG.ParamAuto6,
                    fWelmerioReportREPLNG.ParamAuto7,
                    fWelmerioReportREPLNG.ParamAuto8,
                    fWelmerioReportREPLNG.ParamAuto9,
                    fWelmerioReportREPLNG.ParamAuto8,
                    fWelmerioReportREPLNG.ParamAuto10,
                    fWelmerioReportREPLNG.ParamAuto11,
                    fWelmerioReportREPLNG.ParamAuto12,
                    fWelmerioReportREPLNG.ParamAuto13
                });

            // Clears code checkboxes 1 to 65 (i < 66), both on the page and in the stored params,
            // before they are set again from the current messages. Without this, a code from an
            // earlier rebuild would stay ticked after its message disappeared.
            for (int i = 1; i < 66; i++)
            {
                // i.ToString() has no padding, so the names run from the prefix plus "1" to the
                // prefix plus "65", for example the prefix plus "7", not plus "07".
                SetValue(string.Concat(fWelmerioReportREPLNG.CbxKodPrefix, i.ToString()), fWelmerioReportREPLNG.Value, string.Empty);
                // The stored params are cleared as well as the page items, so the copy loop
                // further down finds empty values for every box that this rebuild does not set.
                kontrolaRidici.Params.SetString(string.Concat(fWelmerioReportREPLNG.CbxKodPrefix, i.ToString()), string.Empty);
            }

            // Each message type sets the checkbox named for it. Tachograph findings are instead
            // remapped to one of seven items, chosen by the vehicle's tachograph type. Types not
            // listed below keep the name CbxNameByType returned.
            foreach (Type tType in tTypes)
            {
                // CbxNameByType gives the param name for a type; only the value CbxTacho takes the
                // remapping path below.
                string tName = r9XX.CbxNameByType(tType, kontrolaRidici);
                if (tName == fWelmerioReportREPLNG.CbxTacho)
                {
                    // With no vehicle there is no tachograph type to map from. The user is warned,
                    // a vehicle transfer event is raised, and the next rebuild reloads the car.
                    // The unmapped name is still set further down.
                    if (vozidlo == null)
                    {
                        // finally makes sure the event is raised and the reload is requested even
                        // if showing the message throws.
                        try
                        {
                            TG_MESSAGE.Show(global::REPLNG.r996warnocarcap, global::REPLNG.r996warnocartext, global::REPLNG.OK, null);
                        }
                        finally
                        {
                            // The event is raised and the reload requested without a nested
                            // rebuild here, unlike the tachograph-type warning; the next
                            // UpdateReport serves the request.
                            DoReportEvent(fWelmerioReportREPLNG.EventTrans, null);
                            // With no vehicle, tName stays CbxTacho and is set by the last
                            // statement in the loop.
                            updateCar = true;
                        }
                    }
                    else
                    {
                        // A tachograph value outside ValueA, TachoType2 and TachoType3 produces a
                        // warning naming the registration number. A rebuild is then requested.
                        if (!tachoRebuild && vozidlo.TACHOGRAF != fWelmerioReportREPLNG.ValueA && vozidlo.TACHOGRAF != fWelmerioReportREPLNG.TachoType2 && vozidlo.TACHOGRAF != fWelmerioReportREPLNG.TachoType3)
                        {
                            try
                            {
                                TG_MESSAGE.Show(global::REPLNG.r996warnotachocap, string.Concat(global::REPLNG.r996warnotachotext1, vozidlo.SPZ, global::REPLNG.r996warnotachotext2), global::REPLNG.OK, null);
                            }
                            finally
                            {
                                // updateCar is set before the nested rebuild, so that rebuild
                                // reloads the vehicle and the mapping below then reads TACHOGRAF
                                // from the reloaded record.
                                DoReportEvent(fWelmerioReportREPLNG.EventTrans, null);
                                updateCar = true;
                                // The flag is raised before the nested call and lowered in the
                                // inner finally, so the nested rebuild never shows this warning,
                                // while later rebuilds can show it again if the value is still
                                // outside the three allowed ones.
                                tachoRebuild = true;
                                try
                                {
                                    // The nested rebuild clears the page and redoes every step,
                                    // and on return this call continues its loop over the page
                                    // that rebuild left. The nested call saves the language in
                                    // effect, already the report language, and restores that same
                                    // value, so this call's final restore still returns to the
                                    // interface language.
                                    UpdateReport();
                                }
                                finally
                                {
                                    tachoRebuild = false;
                                }
                            }
                        }

                        // TachoType2 and TachoType3 map to the KonD items. Every other value,
                        // including ValueA, maps to the KonA items.
                        if (vozidlo.TACHOGRAF == fWelmerioReportREPLNG.TachoType2 || vozidlo.TACHOGRAF == fWelmerioReportREPLNG.TachoType3)
                        {
                            // Each test names a different type, so at most one assignment runs; a
                            // tachograph type not listed keeps the CbxTacho name.
                            if (tType == typeof(n_165_msg_NeinstalovanyNeaktivovanyTachograf))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonD1;
                            }
                            if (tType == typeof(n_165_msg_NespravneKalibrovanyTachograf))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonD2;
                            }
                            if (tType == typeof(n_165_msg_NespravneOpravenyTachograf))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonD3;
                            }
                            if (tType == typeof(n_165_msg_ChybejiciMontazniStitek))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonD4;
                            }
                            if (tType == typeof(n_165_msg_ChybejiciPlomby))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonD5;
                            }
                            if (tType == typeof(n_165_msg_NeprovedenaDvouletaKontrola))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonD6;
                            }
                            if (tType == typeof(n_165_msg_NepovolenePropojeniNeboPrepinac))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonD7;
                            }
                        }
                        else
                        {
                            // Example: with TACHOGRAF equal to ValueA, a
                            // n_165_msg_NespravneKalibrovanyTachograf message sets ParamKonA2;
                            // with TachoType2 the same message would set ParamKonD2.
                            if (tType == typeof(n_165_msg_NeinstalovanyNeaktivovanyTachograf))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonA1;
                            }
                            if (tType == typeof(n_165_msg_NespravneKalibrovanyTachograf))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonA2;
                            }
                            if (tType == typeof(n_165_msg_NespravneOpravenyTachograf))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonA3;
                            }
                            if (tType == typeof(n_165_msg_ChybejiciMontazniStitek))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonA4;
                            }
                            if (tType == typeof(n_165_msg_ChybejiciPlomby))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonA5;
                            }
                            if (tType == typeof(n_165_msg_NeprovedenaDvouletaKontrola))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonA6;
                            }
                            if (tType == typeof(n_165_msg_NepovolenePropojeniNeboPrepinac))
                            {
                                tName = fWelmerioReportREPLNG.ParamKonA7;
                            }
                        }
                        kontrolaRidici.Params.SetString(tName, fWelmerioReportREPLNG.truee);
                    }
                }
                // Sets the stored flag for every listed type, tachograph or not, so while a
                // finding is reported its flag is set to truee on each rebuild, including the
                // rebuild that follows a click that unticked it.
                kontrolaRidici.Params.SetString(tName, fWelmerioReportREPLNG.truee);
            }

            // Copies the stored code flags, just set above, back onto the page for boxes 1 to 65.
            for (int i = 1; i < 66; i++)
            {
                rXXX.SetValue(this, kontrolaRidici, string.Concat(fWelmerioReportREPLNG.CbxKodPrefix, i.ToString()));
            }

            // UpdateAutFillCheck runs after the code flags are set and copied onto the page.
            r9XX.UpdateAutFillCheck(this, kontrolaRidici,
                new string[]
                {
                    fWelmerioReportREPLNG.ParamErr1,
                    fWelmerioReportREPLNG.ParamErr2,
                    fWelmerioReportREPLNG.ParamErr3,
                    fWelmerioReportREPLNG.ParamErr4,
                    fWelmerioReportREPLNG.ParamErr5,
                    fWelmerioReportREPLNG.ParamErr6,
                    fWelmerioReportREPLNG.ParamErr7,
                    fWelmerioReportREPLNG.ParamErr8,
                    fWelmerioReportREPLNG.ParamErr9,
                    fWelmerioReportREPLNG.ParamErr8,
                    fWelmerioReportREPLNG.ParamErr10,
                    fWelmerioReportREPLNG.ParamErr11,
                    fWelmerioReportREPLNG.ParamErr12,
                    fWelmerioReportREPLNG.ParamErrOther
                });
            
            // The generated code text goes in front of the user's own memo, separated by
            // CharSpaceEnd. Both go through the same size limit.
            if (kodText != string.Empty)
            {
                // Example: kodText "A; B" and a memo "late" give "A; B" followed by CharSpaceEnd
                // and "late", and that whole string is wrapped; memoText and memoOverflow are
                // written again on each rebuild.
                GetTextSize(kodText + fWelmerioReportREPLNG.CharSpaceEnd + kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.MemoOther3same), ref memoText, ref memoOverflow);
            }
            else
            {
                // With no codes only the stored memo is wrapped. Either way the full param value
                // is wrapped again on each rebuild, so editing the memo moves the split between
                // the two memo items.
                GetTextSize(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.MemoOther3same), ref memoText, ref memoOverflow);
            }

            //Return of language
            bbApp.Lng.LOC_CODE_CURRENT = tCurrentLang;
        }

        /// <summary>
        /// Fits intext into at most `lines` lines of `width` (by default 10 × 145). The part that
        /// fits goes to the memo on the detail block, and the rest goes to the overflow memo on the
        /// codes block. NameP1S4 turns transparent when there is overflow and silver when there is
        /// none.
        /// </summary>
        private void GetTextSize(string intext, ref string outtext, ref string overflow, int lines = 10, int width = 145)
        {
            r9XX.WrapText(intext, ref outtext, ref overflow, lines, width);
            // The background is set in both branches, so it turns silver again on the first
            // rebuild where the text fits.
            if (overflow != string.Empty)
            {
                SetValue(fWelmerioReportREPLNG.BlockReportDetail, fWelmerioReportREPLNG.NameP1S4, fWelmerioReportREPLNG.ParamBackColor, System.Drawing.Color.Transparent);
            }
            else
            {
                SetValue(fWelmerioReportREPLNG.BlockReportDetail, fWelmerioReportREPLNG.NameP1S4, fWelmerioReportREPLNG.ParamBackColor, System.Drawing.Color.Silver);
            }

            // The detail memo gets only the fitted part; the stored param keeps the full text,
            // which is what SaveTheNFile exports.
            SetValue(fWelmerioReportREPLNG.BlockReportDetail, fWelmerioReportREPLNG.MemoOther3same, fWelmerioReportREPLNG.Value, outtext);
            // An empty overflow writes an empty value, so text left in the codes block by an
            // earlier rebuild is replaced.
            SetValue(fWelmerioReportREPLNG.BlockKody, fWelmerioReportREPLNG.MemoOVerflow, fWelmerioReportREPLNG.Value, overflow);
        }        

        /// <summary>
        /// The logo is the only image this report supplies. Any other name returns null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == fWelmerioReportREPLNG.ParamLogo)
            {
                // May be null when no logo is loaded; callers then get null, as for any other
                // name.
                return logo;
            }
            return null;
        }        

        /// <summary>
        /// Asks for the fine, starting from the current amount with a step of 1. A positive amount
        /// sets ParamOZ, clears ParamBezOZ, and counts one fine. Zero or less clears ParamOZ and
        /// the count but leaves ParamBezOZ alone. Cancel changes nothing.
        /// </summary>
        private void ChekValueOZ()
        {
            // The dialog is seeded with the current fine and a step of 1, and the using block
            // disposes it whether or not the user confirms.
            using (frmReportNumeric tForm = new frmReportNumeric(kontrola.POKUTA, 1d, fWelmerioReportREPLNG.PokutaCaption))
            {
                if (tForm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // TIMESPAN carries the entered number back from the dialog. The fine is
                        // stored before the sign test, so even a zero or negative entry replaces
                        // the old amount.
                        kontrola.POKUTA = tForm.TIMESPAN;
                        // Example: entering 250 sets ParamOZ to truee, clears ParamBezOZ and sets
                        // POCET_POKUT to 1; entering 0 clears ParamOZ and sets POCET_POKUT to 0,
                        // and the rebuild that follows then hides the fine.
                        if (kontrola.POKUTA > 0)
                        {
                            kontrolaRidici.Params.SetString(fWelmerioReportREPLNG.ParamOZ, fWelmerioReportREPLNG.truee);
                            kontrolaRidici.Params.SetString(fWelmerioReportREPLNG.ParamBezOZ, string.Empty);
                            // The count is set to 1, not incremented, so a previous count of 3
                            // also becomes 1.
                            kontrola.POCET_POKUT = 1;
                        }
                        else
                        {
                            kontrolaRidici.Params.SetString(fWelmerioReportREPLNG.ParamOZ, string.Empty);
                            kontrola.POCET_POKUT = 0;
                        }
                    }
                    catch
                    {
                        // Any failure while applying the value falls back to the same state as a
                        // zero fine.
                        kontrolaRidici.Params.SetString(fWelmerioReportREPLNG.ParamOZ, string.Empty);
                        kontrola.POCET_POKUT = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Active item pressed
        /// </summary>
        /// <param name="item">Item</param>
        /// <param name="userParams">Params</param>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            //Menu
            if (item.LockID == fWelmerioReportREPLNG.FuncReplngSelectLang)
            {
                // Every test below is a separate if, not else-if, so each matching branch runs.
                // Language items are matched by LockID, and the clicked item's Name is stored
                // under ReportID plus FuncReplngSelectLang, the key UpdateReport reads.
                r9XX.XLang(kontrolaRidici, ReportID + fWelmerioReportREPLNG.FuncReplngSelectLang, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.FuncReplngDeleteLang)
            {
                // Storing an empty value makes the rebuild at the end of this method keep the
                // interface language.
                r9XX.XLang(kontrolaRidici, ReportID + fWelmerioReportREPLNG.FuncReplngSelectLang, string.Empty);
            }
            //Events            
            if (item.Name == fWelmerioReportREPLNG.NameNameFirmaAdresa ||
                item.Name == fWelmerioReportREPLNG.NameNameRIDICNapsal || item.Name == fWelmerioReportREPLNG.NameNameJmenoPrijmeni ||
                item.Name == fWelmerioReportREPLNG.NameNameFirmaNazev || item.Name == fWelmerioReportREPLNG.NameNameRidicJmeno ||
                item.Name == fWelmerioReportREPLNG.NameNameNazevSpzTyp)
            {
                // These items only raise EventMake; no reload flag is set, so the rebuild below
                // uses the data already loaded.
                DoReportEvent(fWelmerioReportREPLNG.EventMake, null);
            }
            if (item.Name == fWelmerioReportREPLNG.NameNameFirmaICO || item.Name == fWelmerioReportREPLNG.NameNameFirmaMestoStat ||
                item.Name == fWelmerioReportREPLNG.NameNameDatumStatRidice || item.Name == fWelmerioReportREPLNG.NameNameFirmaMestoStatTlf ||
                item.Name == fWelmerioReportREPLNG.NameNameJmenoORE || item.Name == fWelmerioReportREPLNG.NameNameJmenoUliceMestoSt ||
                item.Name == fWelmerioReportREPLNG.NameParamStatEvK || item.Name == fWelmerioReportREPLNG.NameNameRidicAdresa ||
                item.Name == fWelmerioReportREPLNG.NameNameRidicKontakt || item.Name == fWelmerioReportREPLNG.NameParamStatEvKPrives)
            {
                // EventApply is raised without setting a reload flag.
                DoReportEvent(fWelmerioReportREPLNG.EventApply, null);
            }
            if (item.Name == fWelmerioReportREPLNG.NameParamCJ || item.Name == fWelmerioReportREPLNG.NameParamFRMNAZEV ||
                item.Name == fWelmerioReportREPLNG.NameParamFRMICO || item.Name == fWelmerioReportREPLNG.NameParamFRMSTAT ||
                item.Name == fWelmerioReportREPLNG.NameParamFRMMESTO || item.Name == fWelmerioReportREPLNG.NameParamFRMSTREET)                
            {
                DoReportEvent(fWelmerioReportREPLNG.EventTrans, null);
                // Firm and case-number items also request a vehicle reload; UpdateReport honours
                // it only when a vehicle is loaded.
                updateCar = true;
            }
            if (item.Name == fWelmerioReportREPLNG.ImageLock || item.Name == fWelmerioReportREPLNG.ImageLockP ||
                item.Name == fWelmerioReportREPLNG.ImageClose || item.Name == fWelmerioReportREPLNG.ImagePrint)
            {
                DoReportEvent(fWelmerioReportREPLNG.EventOpen, null);
                // Lock, close and print items request a trailer reload, honoured only when a
                // trailer is loaded.
                updateTrailer = true;
            }
            if (item.Name == fWelmerioReportREPLNG.NameVervoer)
            {
                DoReportEvent(fWelmerioReportREPLNG.EventSpecial, null);
            }
            if (item.Name == fWelmerioReportREPLNG.ImagePictDB || item.Name == fWelmerioReportREPLNG.ImagePictDBDel ||
                item.Name == fWelmerioReportREPLNG.ImagePictKodDB || item.Name == fWelmerioReportREPLNG.ImagePictKodDBDel)
            {
                // Picture items raise EventChange only.
                DoReportEvent(fWelmerioReportREPLNG.EventChange, null);
            }

            if (item.Name == fWelmerioReportREPLNG.ParamLogo)
            {
                // XFileDB gets logo, updateUser and updateLogo by ref, so the new image and the
                // reload requests reach the rebuild at the end of this method.
                r9XX.XFileDB(appInfo, uzivatel, item.Name, ref logo, ref updateUser, ref updateLogo);
            }
            if (item.Name == fWelmerioReportREPLNG.ImageLogo)
            {
                // The delete works on ParamLogo even though the clicked item is ImageLogo; the ref
                // flags let the rebuild reload the user and the logo.
                r9XX.XFileDel(appInfo, uzivatel, fWelmerioReportREPLNG.ParamLogo, ref updateLogo, ref updateUser);
            }            

            if (item.Name == fWelmerioReportREPLNG.ParamNameFirmaAdresa)
            {                   
                // These texts are edited on the user record with updateUser passed by ref, so the
                // rebuild at the end reloads the user.
                rXXX.XTextDB(appInfo, uzivatel, item.Name, ref updateUser);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamNameFirmaICO)
            {
                rXXX.XTextDB(appInfo, uzivatel, item.Name, ref updateUser);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamPodpis)
            {
                rXXX.XTextDB(appInfo, uzivatel, item.Name, ref updateUser);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamDGVM)
            {
                rXXX.XTextDB(appInfo, uzivatel, item.Name, ref updateUser);
            }
            if (item.Name == fWelmerioReportREPLNG.ImageNameSignature)
            {
                // The signature image item edits the ValueParamSignature value rather than a param
                // named after the item.
                rXXX.XTextDB(appInfo, uzivatel, fWelmerioReportREPLNG.ValueParamSignature, ref updateUser);
            }
            if (item.Name == fWelmerioReportREPLNG.ImageHandSignatureDel)
            {
                // The delete clears the same ValueParamSignature value that the signature image
                // item edits.
                r9XX.ItemDeleteDB(appInfo, uzivatel, fWelmerioReportREPLNG.ValueParamSignature, ref updateUser);
            }

            if (item.Name == fWelmerioReportREPLNG.NameParamSPZ2)
            {
                // The three trailer lines are stored on the driver check; the export requires SPZ3
                // and SPZ4 once SPZ2 holds text.
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.NameParamSPZ3)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.NameParamSPZ4)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == fWelmerioReportREPLNG.NameParamSPZ)
            {
                // The registration number is edited on the vehicle record, with updateCar by ref
                // so the vehicle can be reloaded on the rebuild.
                r9XX.XNumericDB(appInfo, vozidlo, item.Name, ref updateCar);
            }

            if (item.Name == fWelmerioReportREPLNG.NameParamDriverDate || item.Name == fWelmerioReportREPLNG.NameParamDriverTime)
            {
                // Entering a driver date clears ValueParamStariRidic. Ticking it (below) resets
                // the date to MinValue. The two never hold values at the same time after a click.
                r9XX.XDate(kontrolaRidici, fWelmerioReportREPLNG.ValueParamDriverDateTime, fWelmerioReportREPLNG.DriverDateCaption);
                if (kontrolaRidici.Params.GetDateTime(fWelmerioReportREPLNG.ValueParamDriverDateTime) != DateTime.MinValue)
                {
                    kontrolaRidici.Params.SetString(fWelmerioReportREPLNG.ValueParamStariRidic, string.Empty);
                }
            }

            if (item.Name == fWelmerioReportREPLNG.ParamCode)
            {
                // The code is chosen through a combo and stored on the user; UpdateReport shows it
                // only under the ENG_US culture.
                r9XX.XComboDB(appInfo, uzivatel, item.Name, ref updateUser);
            }
            if (item.Name == fWelmerioReportREPLNG.ValueParamStariRidic)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
                if (kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.ValueParamStariRidic) == fWelmerioReportREPLNG.truee)
                {
                    kontrolaRidici.Params.SetDateTime(fWelmerioReportREPLNG.ValueParamDriverDateTime, DateTime.MinValue);
                }
            }
            if (item.Name == fWelmerioReportREPLNG.MemoOther3same)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }


            if (item.Name == fWelmerioReportREPLNG.NameParamSvedekOdchyl)
            {
                // Witness deviation and length are stored as numbers; SaveTheNFile writes the
                // falsee constant for either one left empty.
                rXXX.XTextToDouble(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.NameParamSvedekDelka)
            {
                rXXX.XTextToDouble(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.NameParamSvedekWork)
            {
                // These three witness flags are written to the XML exactly as stored, so an
                // unticked flag gives an empty element.
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.NameParamSvedekOK)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.NameParamSvedekServer)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            // Ticking TachoAddZero clears TachoAddThree, TachoAddFour and TachoAddFive.
            // TachoAddThree clears TachoAddZero. TachoAddFour and TachoAddFive clear each other.
            if (item.Name == fWelmerioReportREPLNG.ValueParamTachoAddZero)
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name,
                    new string[]
                    {
                        fWelmerioReportREPLNG.ValueParamTachoAddThree,
                        fWelmerioReportREPLNG.ValueParamTachoAddFour,
                        fWelmerioReportREPLNG.ValueParamTachoAddFive
                    });
            }
            if (item.Name == fWelmerioReportREPLNG.ValueParamTachoAddThree)
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, fWelmerioReportREPLNG.ValueParamTachoAddZero);
            }
            if (item.Name == fWelmerioReportREPLNG.ValueParamTachoAddFour)
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, fWelmerioReportREPLNG.ValueParamTachoAddFive);
            }
            if (item.Name == fWelmerioReportREPLNG.ValueParamTachoAddFive)
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, fWelmerioReportREPLNG.ValueParamTachoAddFour);
            }
            if (item.Name == fWelmerioReportREPLNG.NamePokuta)
            {
                // Opens the fine dialog; the rebuild after it shows or hides the fine according to
                // the ParamOZ value the dialog left.
                ChekValueOZ();
            }
            if (item.Name == fWelmerioReportREPLNG.NameMENA)
            {
                // The currency combo edits kontrola.MENA directly; the rebuild shows it only while
                // ParamOZ is truee.
                r9XX.XComboCurrency(kontrola);
            }
            // Clears currency, fine, ParamOZ and the fine count together, so the page and the
            // export both show no fine.
            if (item.Name == fWelmerioReportREPLNG.ImageMENA)
            {
                kontrola.MENA = string.Empty;
                kontrola.POKUTA = 0;
                kontrolaRidici.Params.SetString(fWelmerioReportREPLNG.ParamOZ, string.Empty);
                kontrola.POCET_POKUT = 0;
            }

            if (item.Name == fWelmerioReportREPLNG.NameParamInspectionConc)
            {
                // This flag and the two below are exported as their raw stored values in the Ridic
                // block of the XML.
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            // ParamOZ and ParamBezOZ clear each other.
            if (item.Name == fWelmerioReportREPLNG.ParamOZ)
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, fWelmerioReportREPLNG.ParamBezOZ);
            }
            if (item.Name == fWelmerioReportREPLNG.NameConc)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ValueParamNasWithoutDriver)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamBezOZ)
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, fWelmerioReportREPLNG.ParamOZ);
            }

            // Each click toggles between A and N. Turning one of the pair on turns the other off.
            // Turning it off leaves both at N, which the export check then rejects.
            if (item.Name == fWelmerioReportREPLNG.NameFirVnitrostatni)
            {
                if (kontrola.FIR_VNITROSTATNI == fWelmerioReportREPLNG.ValueA)
                {
                    kontrola.FIR_VNITROSTATNI = fWelmerioReportREPLNG.ValueN;
                }
                else
                {
                    kontrola.FIR_VNITROSTATNI = fWelmerioReportREPLNG.ValueA;
                    kontrola.FIR_MEZINARODNI = fWelmerioReportREPLNG.ValueN;
                }
            }
            // Example: starting from FIR_VNITROSTATNI A and FIR_MEZINARODNI N, a click here gives
            // FIR_MEZINARODNI A and FIR_VNITROSTATNI N; a second click gives both N, which the
            // export then refuses.
            if (item.Name == fWelmerioReportREPLNG.NameFirMezinarodni)
            {
                if (kontrola.FIR_MEZINARODNI == fWelmerioReportREPLNG.ValueA)
                {
                    kontrola.FIR_MEZINARODNI = fWelmerioReportREPLNG.ValueN;
                }
                else
                {
                    kontrola.FIR_MEZINARODNI = fWelmerioReportREPLNG.ValueA;
                    kontrola.FIR_VNITROSTATNI = fWelmerioReportREPLNG.ValueN;
                }
            }
            if (item.Name == fWelmerioReportREPLNG.NameFirZbozi)
            {
                if (kontrola.FIR_ZBOZI == fWelmerioReportREPLNG.ValueA)
                {
                    kontrola.FIR_ZBOZI = fWelmerioReportREPLNG.ValueN;
                }
                else
                {
                    kontrola.FIR_ZBOZI = fWelmerioReportREPLNG.ValueA;
                    kontrola.FIR_OSOBY = fWelmerioReportREPLNG.ValueN;
                }
            }
            if (item.Name == fWelmerioReportREPLNG.NameFirOsoby)
            {
                if (kontrola.FIR_OSOBY == fWelmerioReportREPLNG.ValueA)
                {
                    kontrola.FIR_OSOBY = fWelmerioReportREPLNG.ValueN;
                }
                else
                {
                    kontrola.FIR_OSOBY = fWelmerioReportREPLNG.ValueA;
                    kontrola.FIR_ZBOZI = fWelmerioReportREPLNG.ValueN;
                }
            }

            // The three findings clear each other, so at most one is set when the export reads
            // them.
            if (item.Name == fWelmerioReportREPLNG.NameParamFIR_I_K)
            {
                r9XX.XCheckOtherClear(kontrola, item.Name, new string[] { fWelmerioReportREPLNG.NameParamFIR_I_Z, fWelmerioReportREPLNG.NameParamFIR_I_P });
            }
            if (item.Name == fWelmerioReportREPLNG.NameParamFIR_I_Z)
            {
                r9XX.XCheckOtherClear(kontrola, item.Name, new string[] { fWelmerioReportREPLNG.NameParamFIR_I_K, fWelmerioReportREPLNG.NameParamFIR_I_P });
            }
            if (item.Name == fWelmerioReportREPLNG.NameParamFIR_I_P)
            {
                r9XX.XCheckOtherClear(kontrola, item.Name, new string[] { fWelmerioReportREPLNG.NameParamFIR_I_K, fWelmerioReportREPLNG.NameParamFIR_I_Z });
            }

            // Plain toggles of a param named after the item. The KonD and KonA items among them
            // are also the targets of the tachograph remapping in UpdateReport.
            if (item.Name == fWelmerioReportREPLNG.ParamKon1)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonD1)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonD2)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonD3)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonD4)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonD5)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonD6)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonD7)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon2)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == fWelmerioReportREPLNG.ParamErr1)
            {
                // Error items 1 to 12 go through XCheckErr, while ParamErrOther further down uses
                // the plain XCheck.
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamErr2)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamErr3)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamErr4)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamErr5)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamErr6)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamErr7)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamErr8)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamErr9)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamErr10)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamErr11)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamErr12)
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == fWelmerioReportREPLNG.ParamErrOther)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            // The remaining Kon items up to ParamKon57 and KonA1 to KonA7 are plain toggles of a
            // param named after the item.
            if (item.Name == fWelmerioReportREPLNG.ParamKon3)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon4)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon5)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonA1)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon6)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonA2)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonA3)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonA4)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonA5)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonA6)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKonA7)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon7)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon8)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon9)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon10)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon11)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon12)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon13)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon14)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon15)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon16)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon17)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon18)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon19)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon20)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon21)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon22)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon23)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon24)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon25)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon26)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon27)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon28)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon29)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon30)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon31)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon32)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon33)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon34)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon35)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon36)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon37)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon38)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon39)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon40)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon41)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon42)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon43)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon44)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon45)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon46)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon47)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon48)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon49)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon50)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon51)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon52)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon53)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon54)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon55)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon56)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == fWelmerioReportREPLNG.ParamKon57)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            //Output
            if (item.Name == fWelmerioReportREPLNG.ExportReport)
            {
                // Export checks run in a fixed order. The first missing value shows its own
                // message and returns, so the user fixes one field per attempt. These returns also
                // skip the UpdateReport call at the end of this method.
                if (stredisko == null)
                {
                    // The centre is checked first; SaveTheNFile reads stredisko with no null test.
                    TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoCaptionCenter, fWelmerioReportREPLNG.ExportOK, null);
                    return;
                }
                else
                {
                    // These four are tested in this order, and the first empty one decides the
                    // message; for example, a centre lacking both city and street reports NoSCity
                    // only.
                    if (stredisko.MESTO == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoSCity, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    if (stredisko.ULICE == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoSStreet, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    if (stredisko.STAT == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoScountry, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    if (stredisko.KOD == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoScode, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    // The case number is required because it goes into the XML, the suggested file
                    // name and the embedded file's name.
                    if (kontrola.CJ == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoCJ, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    // SaveTheNFile writes the inspector's first name, last name and personal
                    // number without further tests, so each one is required here.
                    if (uzivatel.JMENO == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoUCFirst, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    if (uzivatel.PRIJMENI == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoUCLast, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    if (uzivatel.OSOBNICISLO == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoUCCode, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    // This is the only check that uses the ExportPlace caption instead of Export.
                    if (kontrola.MISTO_KONTROLY == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.ExportPlace, fWelmerioReportREPLNG.NoPlaceInspection, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    // The vehicle must exist, and its type and state of registration must be
                    // non-blank after Trim, so whitespace-only values are rejected. Most other
                    // fields here are compared with string.Empty without trimming, so a single
                    // space passes them.
                    if (vozidlo == null)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoSpz, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    else if (vozidlo.DRUH.Trim() == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoType, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    else if (vozidlo.STATEVID.Trim() == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoStateReq, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    // The firm name and FRM_ICO_NOGUID are tested for empty before the length rule
                    // below, so an empty identifier gets NoICO rather than NoICOAll.
                    if (kontrola.FRM_NAZEV == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoAgencyName, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    if (kontrola.FRM_ICO_NOGUID == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoICO, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    // For FRM_STAT equal to ParamCZE, the identifier must be exactly 8 characters.
                    // For example, "1234567" (7) and "123456789" (9) both stop the export. For
                    // other states, only a non-empty value is required.
                    if (kontrola.FRM_STAT == fWelmerioReportREPLNG.ParamCZE && kontrola.FRM_ICO_NOGUID.Length != 8)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoICOAll, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    // FRM_STAT is tested for empty only after the length rule, which compares it
                    // with ParamCZE.
                    if (kontrola.FRM_MESTO == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoAgencyCity, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    if (kontrola.FRM_ULICE == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoAgencyStreet, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    if (kontrola.FRM_STAT == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoAgencyCountry, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    // DateTime.MinValue is the "no birth date" marker. The driver's country is
                    // trimmed before the check, but city and street are not.
                    if (kontrolaRidici.DATNAROZ == DateTime.MinValue)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoDriverDate, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    else if (kontrolaRidici.STAT.Trim() == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoDriverCountry, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    else if (kontrolaRidici.MESTO == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoDriverCity, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    else if (kontrolaRidici.ULICE == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoDriverStreet, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    // An entry in NameParamSPZ2 makes NameParamSPZ3 and NameParamSPZ4 mandatory.
                    // SaveTheNFile writes all three together only when NameParamSPZ2 is non-empty,
                    // so no partial block can be exported.
                    if (kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSPZ2) != string.Empty)
                    {
                        if (kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSPZ3) == string.Empty)
                        {
                            TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoValueP1, fWelmerioReportREPLNG.ExportOK, null);
                            return;
                        }
                        if (kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSPZ4) == string.Empty)
                        {
                            TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoValueEUInfo, fWelmerioReportREPLNG.ExportOK, null);
                            return;
                        }
                    }
                    // The toggles in this method allow both flags to be N. This check and the next
                    // one are what force at least one choice in each pair before export.
                    if (!kontrola.FIR_VNITROSTATNI_BOOL && !kontrola.FIR_MEZINARODNI_BOOL)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoMissin2, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    if (!kontrola.FIR_ZBOZI_BOOL && !kontrola.FIR_OSOBY_BOOL)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoMissin1, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }
                    // At least one of the three findings must be set. In the XML they are read in
                    // the order K, Z, P, and the first one set wins.
                    if (kontrola.Params.GetString(fWelmerioReportREPLNG.NameParamFIR_I_K) == string.Empty &&
                        kontrola.Params.GetString(fWelmerioReportREPLNG.NameParamFIR_I_Z) == string.Empty &&
                        kontrola.Params.GetString(fWelmerioReportREPLNG.NameParamFIR_I_P) == string.Empty)
                    {
                        TG_MESSAGE.Show(fWelmerioReportREPLNG.Export, fWelmerioReportREPLNG.NoOpinion, fWelmerioReportREPLNG.ExportOK, null);
                        return;
                    }

                    // Archive runs before the save dialog opens, so the PDF is rendered and
                    // exportData is filled even if the user then cancels. SaveTheNFile depends on
                    // this order.
                    Archive(exportData, ReportID, fWelmerioReportREPLNG.Ext + kontrola.CJ);
                                        
                    SaveFileDialog tOpenDialog = new SaveFileDialog();
                    // With DefaultExt set, a name typed without an extension gets the xml
                    // extension from the dialog.
                    tOpenDialog.DefaultExt = fWelmerioReportREPLNG.xml;

                    // The suggested file name combines the inspection's local date and time, the
                    // case number passed through CorectNameFile with '-', and the current date and
                    // time, joined by ValueDate.
                    tOpenDialog.FileName =
                        string.Concat(fWelmerioReportREPLNG.Kontrola,
                        kontrola.CAS.ToLocalTime().ToString(fWelmerioReportREPLNG.DFformString), fWelmerioReportREPLNG.ValueDate,
                        kontrola.CAS.ToLocalTime().ToString(fWelmerioReportREPLNG.dateFormat), fWelmerioReportREPLNG.ValueDate, xxx.FMT.CorectNameFile(kontrola.CJ, '-'),
                        fWelmerioReportREPLNG.ValueDate, DateTime.Now.ToString(fWelmerioReportREPLNG.DFformString), fWelmerioReportREPLNG.ValueDate, DateTime.Now.ToString(fWelmerioReportREPLNG.dateFormat));

                    // Cancel skips the file write but not the validation dialog below.
                    if (tOpenDialog.ShowDialog() == DialogResult.OK)
                    {
                        SaveTheNFile(tOpenDialog.FileName);
                    }                    

                    // The validation dialog receives the chosen path. With an empty name it opens
                    // without a file.
                    using (frmSAWO tXSD = new frmSAWO(tOpenDialog.FileName))
                    {
                        // The dialog opens whether the save was confirmed or cancelled; afterwards
                        // control falls through to the help tests and then to the rebuild.
                        tXSD.ShowDialog();
                    }
                }
            }

            if (item.Name == fWelmerioReportREPLNG.ImageXSD)
            {
                // The XSD item opens the same validation dialog with no file.
                using (frmSAWO tXSD = new frmSAWO(string.Empty))
                {
                    tXSD.ShowDialog();
                }
            }

            if (item.Name == fWelmerioReportREPLNG.Help1)
            {
                // Each help item passes its help text and helpShown by ref; when XHelp reports
                // help as shown, the rebuild at the end is skipped for this click.
                rXXX.XHelp(fWelmerioReportREPLNG.Help2, ref helpShown);
            }
            if (item.Name == fWelmerioReportREPLNG.Help1B)
            {
                rXXX.XHelp(fWelmerioReportREPLNG.Help3, ref helpShown);
            }
            if (item.Name == fWelmerioReportREPLNG.Help1C)
            {
                rXXX.XHelp(fWelmerioReportREPLNG.Help4, ref helpShown);
            }
            if (item.Name == fWelmerioReportREPLNG.Help1D)
            {
                rXXX.XHelp(fWelmerioReportREPLNG.Help4, ref helpShown);
            }
            if (item.Name == fWelmerioReportREPLNG.Help1E)
            {
                rXXX.XHelp(fWelmerioReportREPLNG.Help5, ref helpShown);
            }

            if (item.Name == fWelmerioReportREPLNG.ImageTyp1Hand || item.Name == fWelmerioReportREPLNG.ImageTyp2Hand || item.Name == fWelmerioReportREPLNG.ImageTyp3Hand)
            {
                // The three hand-signature type images share the Help6 text.
                rXXX.XHelp(fWelmerioReportREPLNG.Help6, ref helpShown);
            }

            // Every click is followed by a rebuild, except one that only showed help. In that case
            // the flag is reset so the next click rebuilds again.
            if (!helpShown)
            {
                UpdateReport();
            }
            else
            {
                helpShown = false;
            }
        }

        /// <summary>
        /// Writes the inspection as an XML file at FileName. Precondition: Archive must already
        /// have filled exportData, because the embedded document and its name both come from
        /// exportData[0]. The export handler reaches this only after every required field has
        /// passed its check. So stredisko, vozidlo, kontrola.CJ and the driver's address fields are
        /// known to be present, and the values written below are not checked again.
        /// </summary>
        private void SaveTheNFile(string FileName)
        {
            // The archived file is encoded before XmlWriter.Create opens FileName. If exportData
            // is empty, exportData[0] throws ArgumentOutOfRangeException here, before the target
            // file is created or truncated.
            string zipnodedata = exportData[0].FILE_DATA.ToBase64String();

            // UTF8Encoding(false) writes no byte order mark. Indent with empty IndentChars puts
            // each element on its own line with no leading spaces. OmitXmlDeclaration means the
            // WriteStartDocument call below writes no XML declaration.
            using (XmlWriter tWriter = XmlWriter.Create(FileName, new XmlWriterSettings()
            {
                Encoding = new System.Text.UTF8Encoding(false),
                Indent = true,
                IndentChars = string.Empty,
                OmitXmlDeclaration = true
            })
            )
            {
                tWriter.WriteStartDocument();            
                // sawo is the only element name written as a literal; every other name comes from
                // fWelmerioReportREPLNG.
                tWriter.WriteStartElement("sawo");
                // controlAgency stays open until WriteEndDocument, so every block from FirstCJ to
                // Sign is written inside it; the nesting holds only because each WriteStartElement
                // is matched by its own WriteEndElement.
                tWriter.WriteStartElement(fWelmerioReportREPLNG.controlAgency);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstLoginData);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.name);
                // NAZEV is not among the export checks, so an empty centre name is written as an
                // empty element.
                tWriter.WriteValue(stredisko.NAZEV);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.SecondAddress);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.street);
                tWriter.WriteValue(stredisko.ULICE);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.city);
                tWriter.WriteValue(stredisko.MESTO);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.country);
                tWriter.WriteValue(stredisko.STR_STAT);
                tWriter.WriteEndElement();
                // Postcode, phone and e-mail are optional and written only when non-empty. Street,
                // city and country are always written. Country comes from STR_STAT, while the
                // export check looks at STAT.
                if (stredisko.PSC != string.Empty)
                {
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.zip);
                    tWriter.WriteValue(stredisko.PSC);
                    tWriter.WriteEndElement();
                }
                if (stredisko.TELEFON != string.Empty)
                {
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstPhone);
                    tWriter.WriteValue(stredisko.TELEFON);
                    tWriter.WriteEndElement();
                }
                if (stredisko.EMAIL != string.Empty)
                {
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.FirsEmail);
                    tWriter.WriteValue(stredisko.EMAIL);
                    tWriter.WriteEndElement();
                }
                // Closes SecondAddress and then FirstLoginData; controlAgency remains open.
                tWriter.WriteEndElement();
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstCJ);
                // CJ is known to be non-empty here from the export checks.
                tWriter.WriteValue(kontrola.CJ);
                tWriter.WriteEndElement();
                // The Ridic block writes five driver-check flags as stored, so any unset flag
                // yields an empty element.
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Ridic);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.ElementInspectionConc);
                tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamInspectionConc));
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.ElementOZ);
                tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.ParamOZ));
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.ElementConc);
                tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameConc));
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.ElementNasWithoutDriver);
                tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.ValueParamNasWithoutDriver));
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.ElementBezOZ);
                tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.ParamBezOZ));
                tWriter.WriteEndElement();
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Inspection);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstKode);
                // The centre code goes into the Inspection block, not into the agency block above.
                tWriter.WriteValue(stredisko.KOD);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstFirstName);
                tWriter.WriteValue(uzivatel.JMENO);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.lastName);
                tWriter.WriteValue(uzivatel.PRIJMENI);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstPersonalId);
                tWriter.WriteValue(uzivatel.OSOBNICISLO);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstPlace);
                tWriter.WriteValue(kontrola.MISTO_KONTROLY);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Control);
                // Inspection date and time are converted with ToLocalTime before formatting. A
                // stored value of unspecified kind is treated as UTC by that conversion.
                tWriter.WriteValue(kontrola.CAS.ToLocalTime().ToString(fWelmerioReportREPLNG.XmlDateFormat));
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstHovor);
                // The same local instant as the Control element, formatted with timeFormat for the
                // time part.
                tWriter.WriteValue(kontrola.CAS.ToLocalTime().ToString(fWelmerioReportREPLNG.timeFormat));
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstOther);
                // Any TYP_SILNICE value other than the falsee or True constants, including an
                // empty one, is exported as One.
                if (kontrola.TYP_SILNICE != fWelmerioReportREPLNG.falsee && kontrola.TYP_SILNICE != fWelmerioReportREPLNG.True)
                {
                    tWriter.WriteValue(fWelmerioReportREPLNG.One);
                }
                else
                {
                    tWriter.WriteValue(kontrola.TYP_SILNICE);
                }
                tWriter.WriteEndElement();
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstLoginCheckpoint);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstOther2);
                if (vozidlo != null)
                {
                    // These three vehicle reads are guarded against a null vehicle and write an
                    // empty element in that case.
                    tWriter.WriteValue(vozidlo.SPZ);
                }
                else
                {
                    tWriter.WriteValue(String.Empty);
                }
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Datum);
                if (vozidlo != null)
                {
                    tWriter.WriteValue(vozidlo.DRUH);
                }
                else
                {
                    tWriter.WriteValue(String.Empty);
                }
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Place);
                if (vozidlo != null)
                {
                    tWriter.WriteValue(vozidlo.STATEVID);
                }
                else
                {
                    tWriter.WriteValue(String.Empty);
                }
                tWriter.WriteEndElement();
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstOther3);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.name);
                tWriter.WriteValue(kontrola.FRM_NAZEV);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Copet);
                // The identifier written is FRM_ICO, while the export checks tested
                // FRM_ICO_NOGUID.
                tWriter.WriteValue(kontrola.FRM_ICO);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Place);
                // Place holds FRM_STAT and the address country holds FRM_STAT_STR, so the firm's
                // state appears in both forms.
                tWriter.WriteValue(kontrola.FRM_STAT);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.SecondAddress);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.street);
                tWriter.WriteValue(kontrola.FRM_ULICE);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.city);
                tWriter.WriteValue(kontrola.FRM_MESTO);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.country);
                tWriter.WriteValue(kontrola.FRM_STAT_STR);
                tWriter.WriteEndElement();
                // Postcode and contact are optional for the firm, as they are for the centre.
                if (kontrola.FRM_PSC != string.Empty)
                {
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.zip);
                    tWriter.WriteValue(kontrola.FRM_PSC);
                    tWriter.WriteEndElement();
                }
                if (kontrola.FRM_KONTAKT != string.Empty)
                {
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstPhone);
                    tWriter.WriteValue(kontrola.FRM_KONTAKT);
                    tWriter.WriteEndElement();
                }
                tWriter.WriteEndElement();
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Driver);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.name);
                // The driver's name comes from STR_RIDIC, which is not among the export checks.
                tWriter.WriteValue(kontrolaRidici.STR_RIDIC);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstLoginFormat);
                // The birth date is written as stored, with no ToLocalTime, unlike the inspection
                // and period times.
                tWriter.WriteValue(kontrolaRidici.DATNAROZ.ToString(fWelmerioReportREPLNG.XmlDateFormat));
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Turn);
                // An empty card number is replaced by the NoCardD constant, so the element is
                // always present and never empty.
                if (kontrolaRidici.CISLOKARTY == string.Empty)
                {
                    tWriter.WriteValue(fWelmerioReportREPLNG.NoCardD);
                }
                else
                {
                    tWriter.WriteValue(kontrolaRidici.CISLOKARTY);
                }
                tWriter.WriteEndElement();
                // The passport element is written only when a passport number exists, while the
                // card element is always present.
                if (kontrolaRidici.CISLOPASU != string.Empty)
                {
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstPas);
                    tWriter.WriteValue(kontrolaRidici.CISLOPASU);
                    tWriter.WriteEndElement();
                }
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Place);
                // Place takes STAT, the value checked after trimming; the address country below
                // takes STR_STAT.
                tWriter.WriteValue(kontrolaRidici.STAT);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.SecondAddress);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.street);
                tWriter.WriteValue(kontrolaRidici.ULICE);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.city);
                tWriter.WriteValue(kontrolaRidici.MESTO);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.country);
                tWriter.WriteValue(kontrolaRidici.STR_STAT);
                tWriter.WriteEndElement();
                if (kontrolaRidici.PSC != string.Empty)
                {
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.zip);
                    tWriter.WriteValue(kontrolaRidici.PSC);
                    tWriter.WriteEndElement();
                }
                if (kontrolaRidici.TELEFON != string.Empty)
                {
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstPhone);
                    tWriter.WriteValue(kontrolaRidici.TELEFON);
                    tWriter.WriteEndElement();
                }
                tWriter.WriteEndElement();
                tWriter.WriteEndElement();
                // The trailer block is optional and keyed on NameParamSPZ2 alone, matching the
                // export check that requires SPZ3 and SPZ4 whenever SPZ2 is set.
                if (kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSPZ2) != string.Empty)
                {
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.FirsttowModel);
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.name);
                    tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSPZ2));
                    tWriter.WriteEndElement();
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.Place);
                    tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSPZ3));
                    tWriter.WriteEndElement();
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.SecondAddress);
                    tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSPZ4));
                    tWriter.WriteEndElement();
                    tWriter.WriteEndElement();
                }
                // Evidence holds four elements derived from the inspection's FIR flags and params
                // and from the vehicle's tachograph type.
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Evidence);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstDomestic);
                if (kontrola.FIR_VNITROSTATNI_BOOL)
                {
                    tWriter.WriteValue(fWelmerioReportREPLNG.falsee);
                }
                else
                {
                    tWriter.WriteValue(fWelmerioReportREPLNG.True);
                }
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.International);
                if (kontrola.FIR_ZBOZI_BOOL)
                {
                    tWriter.WriteValue(fWelmerioReportREPLNG.True);
                }
                else
                {
                    tWriter.WriteValue(fWelmerioReportREPLNG.falsee);
                }
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstOther4);
                // vozidlo is dereferenced without a null guard. The export checks have already
                // returned when vozidlo is null, which is the only path shown into this method.
                if (vozidlo.TACHOGRAF == fWelmerioReportREPLNG.ValueA)
                {
                    tWriter.WriteValue(fWelmerioReportREPLNG.falsee);
                }
                else
                {
                    tWriter.WriteValue(fWelmerioReportREPLNG.True);
                }
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstOther5);
                // Exactly one value is written when one of the three params is set, checked in the
                // order K, Z, P. If none is set, the element is left empty. The export checks
                // prevent that case.
                if (kontrola.Params.GetString(fWelmerioReportREPLNG.NameParamFIR_I_K) != string.Empty)
                {
                    tWriter.WriteValue(fWelmerioReportREPLNG.ZERO);
                }
                else if (kontrola.Params.GetString(fWelmerioReportREPLNG.NameParamFIR_I_Z) != string.Empty)
                {
                    tWriter.WriteValue(fWelmerioReportREPLNG.Three);
                }
                else if (kontrola.Params.GetString(fWelmerioReportREPLNG.NameParamFIR_I_P) != string.Empty)
                {
                    tWriter.WriteValue(fWelmerioReportREPLNG.Four);
                }
                tWriter.WriteEndElement();
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Date);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.start);
                // Start and end of the checked period are each split into a date element and a
                // time element taken from the same local instant.
                tWriter.WriteValue(kontrolaRidici.CAS_OD.ToLocalTime().ToString(fWelmerioReportREPLNG.XmlDateFormat));
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirsLoginTime);
                tWriter.WriteValue(kontrolaRidici.CAS_OD.ToLocalTime().ToString(fWelmerioReportREPLNG.timeFormat));
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.end);
                tWriter.WriteValue(kontrolaRidici.CAS_DO.ToLocalTime().ToString(fWelmerioReportREPLNG.XmlDateFormat));
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirsttimeEnd);
                tWriter.WriteValue(kontrolaRidici.CAS_DO.ToLocalTime().ToString(fWelmerioReportREPLNG.timeFormat));
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstTOtal);
                // WriteValue formats the checked-days value by XML rules, independent of the
                // thread culture.
                tWriter.WriteValue(kontrolaRidici.ZKONTROL_DNU);
                tWriter.WriteEndElement();
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Norm);
                // normy is rebuilt by every UpdateReport. The exported norms are therefore those
                // found by the most recent rebuild, not a fresh evaluation.
                foreach (string tNorm in normy)
                {
                    // Each collected norm is split on NormDeclim. Only entries that yield exactly
                    // two parts are written, as id and point. For example,
                    // "<id><NormDeclim><point>" gives one element. An entry with no delimiter, or
                    // with two delimiters, is skipped without notice.
                    List<string> tNormRow = r9XX.STR_LIST(tNorm, fWelmerioReportREPLNG.NormDeclim);

                    if (tNormRow.Count == 2)
                    {
                        tWriter.WriteStartElement(fWelmerioReportREPLNG.FirtOtherNorm);
                        tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstNormId);
                        tWriter.WriteValue(tNormRow[0]);
                        tWriter.WriteEndElement();
                        tWriter.WriteStartElement(fWelmerioReportREPLNG.Point);
                        tWriter.WriteValue(tNormRow[1]);
                        tWriter.WriteEndElement();
                        tWriter.WriteEndElement();
                    }
                }
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Error);
                // The driver date/time is emitted only when set. MinValue means "not entered",
                // which is what checking ValueParamStariRidic stores.
                if (kontrolaRidici.Params.GetDateTime(fWelmerioReportREPLNG.ValueParamDriverDateTime) != DateTime.MinValue)
                {
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.end);
                    // The driver date is formatted as stored, without ToLocalTime, for both the
                    // date and the time element.
                    tWriter.WriteValue(kontrolaRidici.Params.GetDateTime(fWelmerioReportREPLNG.ValueParamDriverDateTime).ToString(fWelmerioReportREPLNG.XmlDateFormat));
                    tWriter.WriteEndElement();
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.FirsttimeEnd);
                    tWriter.WriteValue(kontrolaRidici.Params.GetDateTime(fWelmerioReportREPLNG.ValueParamDriverDateTime).ToString(fWelmerioReportREPLNG.timeFormat));
                    tWriter.WriteEndElement();
                }
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstCode);
                // FirstCode carries the ValueParamStariRidic flag, truee or empty. After a click
                // on either item, the Error block holds date and time with an empty code, the
                // truee code without date and time, or neither.
                tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.ValueParamStariRidic));
                tWriter.WriteEndElement();
                tWriter.WriteEndElement();
                // The memo is exported in full from the stored param; the wrapped memoText and the
                // generated kodText are not part of it.
                if (kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.MemoOther3same) != string.Empty)
                {
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstLang);
                    tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.MemoOther3same));
                    tWriter.WriteEndElement();
                }
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Others);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstTipKo);
                // Empty witness values are exported as the falsee constant rather than as an empty
                // element.
                if (kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSvedekOdchyl) != string.Empty)
                {
                    tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSvedekOdchyl));
                }
                else
                {
                    tWriter.WriteValue(fWelmerioReportREPLNG.falsee);
                }
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.FirstOZ);
                if (kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSvedekDelka) != string.Empty)
                {
                    tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSvedekDelka));
                }
                else
                {
                    tWriter.WriteValue(fWelmerioReportREPLNG.falsee);
                }
                tWriter.WriteEndElement();
                // Unlike the two values above, these flags have no fallback and can give empty
                // elements.
                tWriter.WriteStartElement(fWelmerioReportREPLNG.ElementSvedekWork);
                tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSvedekWork));
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.ElementSvedekOK);
                tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSvedekOK));
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.ElementSvedekServer);
                tWriter.WriteValue(kontrolaRidici.Params.GetString(fWelmerioReportREPLNG.NameParamSvedekServer));
                tWriter.WriteEndElement();
                tWriter.WriteEndElement();
                // The fine element appears only for a positive amount. It is formatted as amount,
                // PokutaSeparator, currency. With a zero fine the currency is not exported, even
                // if one was chosen.
                if (kontrola.POKUTA > 0)
                {
                    tWriter.WriteStartElement(fWelmerioReportREPLNG.ElementPokuta);
                    // Example: POKUTA 500 and MENA "EUR" give "500", then PokutaSeparator, then
                    // "EUR". The amount uses the numeric ToString of the thread culture, unlike
                    // the WriteValue calls elsewhere.
                    tWriter.WriteValue(kontrola.POKUTA.ToString() + fWelmerioReportREPLNG.PokutaSeparator + kontrola.MENA);
                    tWriter.WriteEndElement();
                }
                tWriter.WriteStartElement(fWelmerioReportREPLNG.Sign);
                tWriter.WriteStartElement(fWelmerioReportREPLNG.name);
                // The embedded file's name is built from the archive's context name, ValueDate and
                // the case number, ending in DOTxml.
                tWriter.WriteValue(exportData[0].KONTEXT_NAME + fWelmerioReportREPLNG.ValueDate + kontrola.CJ.ToString() + fWelmerioReportREPLNG.DOTxml);
                tWriter.WriteEndElement();
                tWriter.WriteStartElement(fWelmerioReportREPLNG.LoginSignatureBase64);
                // WriteString escapes as needed. Base64 text uses only characters that need no
                // escaping, so the content is written unchanged.
                tWriter.WriteString(zipnodedata);
                tWriter.WriteEndElement();
                tWriter.WriteEndElement();           
                // WriteEndDocument closes every element still open, here controlAgency and then
                // sawo.
                tWriter.WriteEndDocument();           
                // Flush pushes buffered output to the file before the using block disposes the
                // writer.
                tWriter.Flush();            
            }
        }
    }
}
