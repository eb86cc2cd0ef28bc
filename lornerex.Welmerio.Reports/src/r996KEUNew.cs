/*
 * Builds a two-block inspection protocol for one driver control out of that control, its parent
 * control, the car, the trailer, the user and the user's centre, and builds it again after each
 * handled click. MakeReport loads these records once through a database commander, runs first-time
 * setup if needed and calls UpdateReport. ActiveItemClicked changes params, flags or fields on the
 * loaded records, raises report events for dialogs handled elsewhere, and then calls UpdateReport
 * unless help was shown. UpdateReport switches the application language to the protocol language,
 * fills both blocks from the records, collects error codes into errorList, and puts the language
 * back at the end. The SawoExport click archives the protocol as PDF into exportData, and XmlExp
 * then writes an XML record that embeds the first archived file and the error list from the last
 * rebuild.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Extensions;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using System.Xml;
using System.IO;
using System.Text;
using System.Linq;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report that lays out the EU inspection protocol over two blocks and keeps its editing state
    /// in fields between MakeReport and the rebuilds that follow each click.
    /// </summary>
    public partial class r996KEUNew : milaBexReport
    {
        /// <summary>
        /// Replaced in MakeReport by the driver data from the parameters; UpdateReport passes it to
        /// PrepareNorms and reads its Aetr.UserMessages for the user-entered errors.
        /// </summary>
        bbDataIVRidic dataRidic = new bbDataIVRidic();
        bbDataIVVozidlo dataVozidlo = new bbDataIVVozidlo();
        /// <summary>
        /// The control record from the parameters. Click handlers change its fine, currency,
        /// transport flags and operation params in place, and both UpdateReport and XmlExp read
        /// those values back from it.
        /// </summary>
        bbKONTROLA kontrola;
        /// <summary>
        /// Supplies the database for MakeReport's commander and is handed to every helper that
        /// writes user, car or trailer data back to the database.
        /// </summary>
        bbDBAppInfo appInfo;
        /// <summary>
        /// The driver control that carries most of the report's state: checkbox and text values
        /// live in its Params, and ID_KVOZIDLO and ID_KPRIVES select which car and trailer belong
        /// to it. Most code in this class dereferences it without a null check.
        /// </summary>
        bbKONTROLARIDICI kontrolaRidici;
        /// <summary>
        /// The car record; it stays null when none could be loaded, which is why UpdateReport and
        /// XmlExp test it before reading SPZ, DRUH, STATEVID or TACHOGRAF.
        /// </summary>
        bbKONTROLAVOZIDLA vozidlo;
        /// <summary>
        /// The trailer record; it is reloaded only through UpdateTrailer and is otherwise passed as
        /// it is to the helper that fills the vehicle items.
        /// </summary>
        bbKONTROLAVOZIDLA prives;
        milaBexReportParams reportParams;
        bbKONTROLAUZIVATEL[] kontrolaUzivatele;
        /// <summary>
        /// The user record for this control. Its Params hold the name, street, city, phone, unit
        /// and stamp image that the user items edit, and UpdateUser can replace the whole object by
        /// ref.
        /// </summary>
        bbKONTROLAUZIVATEL kontrolaUzivatel;
        /// <summary>
        /// The centre of the user loaded in MakeReport; XmlExp uses its fields first for the
        /// authority header and falls back to the user params only when this is null.
        /// </summary>
        bbSTREDISKO stredisko;
        /// <summary>
        /// Id of the car currently loaded into vozidlo; UpdateReport compares it with ID_KVOZIDLO.
        /// </summary>
        long idVozidlo;
        /// <summary>
        /// Id of the trailer currently loaded into prives; UpdateReport compares it with
        /// ID_KPRIVES.
        /// </summary>
        long idPrives;
        /// <summary>
        /// PrepareNorms fills this field and aetrResult by ref on every rebuild; the aggregate
        /// results are read only when no single result was produced.
        /// </summary>
        AetrResults aetrResults = new AetrResults();
        /// <summary>
        /// Null after PrepareNorms means the aggregate aetrResults are used to get the error
        /// messages.
        /// </summary>
        AetrResult aetrResult;
        /// <summary>
        /// Set by click handlers and helper calls; UpdateReport reads them to reload the car,
        /// trailer, user or stamp.
        /// </summary>
        bool updateCar;
        /// <summary>
        /// Set by the trailer items; UpdateReport then reloads the trailer, but only when one is
        /// already loaded.
        /// </summary>
        bool updateTrailer;
        /// <summary>
        /// Passed by ref to the helpers that edit user data, such as XTextDB, XComboDB and XFileDB,
        /// and to FirstInit; when set, the next rebuild calls UpdateUser before anything else reads
        /// the user.
        /// </summary>
        bool updateUser;
        /// <summary>
        /// Set through FirstInit, XFileDB and XFileDel; GetImageBlob receives it by ref when it
        /// reloads the stamp.
        /// </summary>
        bool updateImage;
        /// <summary>
        /// The stamp picture handed out by GetImage; whether it is null decides if the delete-stamp
        /// item is shown.
        /// </summary>
        Image image;
        /// <summary>
        /// Set by XHelp; a click that showed help does not rebuild the report.
        /// </summary>
        bool helpShown;
        /// <summary>
        /// Set while UpdateReport rebuilds after the tachograph prompt, so that rebuild does not
        /// prompt again.
        /// </summary>
        bool tachoRebuild;
        /// <summary>
        /// Reset to zero at the start of each rebuild and advanced by ref by KodAddNew while it
        /// writes the error codes of each message type in turn.
        /// </summary>
        int textBoxCounter;
        /// <summary>
        /// The note text for page 1 and its overflow for page 2, both written by WrapText inside
        /// SetNote on every rebuild.
        /// </summary>
        string printNote = string.Empty;
        string printNoteEx = string.Empty;
        /// <summary>
        /// Own error text gathered by KodAddNew during a rebuild and placed in front of the note.
        /// </summary>
        string ownErrors = string.Empty;
        /// <summary>
        /// Filled on each rebuild as "code" + ErrorSeparator + "note"; XmlExp writes only entries
        /// that split into exactly two parts.
        /// </summary>
        List<string> errorList = new List<string>();
        /// <summary>
        /// Filled through Archive; XmlExp reads its first entry for the PDF attachment.
        /// </summary>
        List<ExportData> exportData = new List<ExportData>();
        string pdfData = string.Empty;
        /// <summary>
        /// Written as the deadline date and time when no deadline is stored.
        /// </summary>
        DateTime emptyDate = new DateTime(2000, 1, 1);

        /// <summary>
        /// Does not load the template; MakeReport loads it before the first build.
        /// </summary>
        public r996KEUNew()
        {
        }

        /// <summary>
        /// Loads the template right away, in whatever language is current at construction;
        /// MakeReport loads it again before the first build.
        /// </summary>
        public r996KEUNew(bbLng lng)
        {
            LoadTemplate();
        }

        /// <summary>
        /// Loads the template from resources and localizes it in the language that is current at
        /// the time of the call.
        /// </summary>
        void LoadTemplate()
        {
            // LoadFromResource gives a fresh document, so whatever the previous template held is
            // dropped along with it.
            base.Template = bbReportItemDocument.LoadFromResource(ReportTemplates.KontrolaEU());
            base.Template.Localize(GetType());
        }

        /// <summary>
        /// Besides naming the report, the id is the prefix of the language and first-init keys in
        /// the driver control params and the id under which Archive stores the PDF.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return ReportStrings.ReportId();
            }
        }

        /// <summary>
        /// The display name comes from the localized string table, so it follows the language that
        /// is current when the property is read.
        /// </summary>
        public override string ReportName
        {
            get
            {
                return (string)REPLNG.str900kontrolaeu;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return ReportStrings.Description();
            }
        }

        /// <summary>
        /// A new group object is returned on each read.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpExpired();
            }
        }

        /// <summary>
        /// The report belongs to one work group only.
        /// </summary>
        public override string[] WorkGroups
        {
            get
            {
                return new string[] { ReportStrings.WorkGroup() };
            }
        }

        /// <summary>
        /// The icon comes from the report icon resources.
        /// </summary>
        public override Image ReportIcon
        {
            get
            {
                return ReportIcons.KontrolaEU();
            }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // MakeReport reads exactly these four parameters.
                return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic };
            }
        }

        /// <summary>
        /// Renders the protocol to PDF in memory and keeps it as Base64. The base archive always
        /// gets ReportID and ArchiveName, whatever id and name are passed in.
        /// </summary>
        public override void Archive(List<milaBexReport.ExportData> data, string id, string name)
        {
            // The PDF is rendered from the pages as UpdateReport last built them, so the archived
            // file matches what is on screen only if a rebuild has run since the last change.
            MemoryStream memoryStream = new MemoryStream();
            ExportToPdf(memoryStream, true);
            byte[] byteArray = memoryStream.ToArray();
            // Base64 conversion comes from the lornerex.Extensions helpers.
            pdfData = byteArray.ToBase64String();

            // The list passed as data is the one the base archive fills; the SawoExport handler
            // passes exportData, whose first entry XmlExp later embeds.
            base.Archive(data, ReportID, ReportStrings.ArchiveName());
        }

        /// <summary>
        /// Entry point. It stores the parameters, loads the user, centre, car and trailer through
        /// one database commander, runs first-time setup once per driver control, then loads the
        /// stamp and builds the report.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // Every later step dereferences these records, so the parameters must carry all four
            // values listed in RequiredParams.
            appInfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrolaRidici = reportparams.KontrolaRidici;
            dataRidic = reportparams.DataDriver;
            // The whole parameter set is kept as well as the four values taken from it.
            reportParams = reportparams;
            

            // All database reads below share this one commander, and it is disposed when the block
            // ends, before the stamp is read.
            using (bbDBCommander db = appInfo.Database.CreateCommander())
            {
                // kontrolaUzivatel is used right after this without a null check, so the control
                // must have a user that can be loaded.
                kontrolaUzivatel = r9XX.LoadUser(db, kontrola);
                // Loads the user rows that match both the control id and the user id.
                kontrolaUzivatele = bbKONTROLAUZIVATEL.Load(db, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
                
                // The user record is loaded only to reach the centre id.
                bbUZIVATEL uzivatel = bbUZIVATEL.LoadByID(db, kontrolaUzivatel.ID_UZIVATEL);

                // The centre is found through the user's ID_STREDISKA; XmlExp tests the result for
                // null before using it.
                stredisko = bbSTREDISKO.LoadByID(db, uzivatel.ID_STREDISKA);
                // The ref ids record which car and trailer were loaded; UpdateReport compares them
                // with the control to spot a change.
                vozidlo = r9XX.LoadCar(db, kontrolaRidici, ref idVozidlo);
                // Like the car, the trailer is loaded by the id stored on the driver control, and
                // idPrives receives that id by ref.
                prives = r9XX.LoadTrailer(db, kontrolaRidici, ref idPrives);

                // An empty key means this driver control was never set up for this report. Once
                // FirstInit has run, the key is set to Checked so setup happens only once, and
                // "deadline not set" starts out ticked.
                if (kontrolaRidici.Params.GetString(ReportID + ReportStrings.FirstInitKey()) == string.Empty)
                {
                    // FirstInit gets the five user text param names and the stamp param name, and
                    // may set updateUser and updateImage by ref; those flags are then acted on by
                    // GetImageBlob below and by the first UpdateReport.
                    r9XX.FirstInit(appInfo, kontrola, kontrolaUzivatel, new string[] { ReportStrings.UserName(), ReportStrings.UserStreet(), ReportStrings.UserCity(), ReportStrings.UserPhone(), ReportStrings.UserUnit() }, new string[] { ReportStrings.StampImage() }, ref updateUser, ref updateImage);
                    // The key is written only after FirstInit returns, so if FirstInit throws, the
                    // key stays empty and setup is tried again the next time the report is made.
                    kontrolaRidici.Params.SetString(ReportID + ReportStrings.FirstInitKey(), ReportStrings.Checked());
                    kontrolaRidici.Params.SetString(ReportStrings.DeadlineNotSet(), ReportStrings.Checked());
                }
            }

            // The stamp is read after the commander is disposed.
            image = r9XX.GetImageBlob(kontrolaUzivatel, ReportStrings.StampImage(), ref updateImage);

            // The template is reloaded before building, because UpdateReport localizes it and
            // fills it.
            LoadTemplate();
            // First build. After this, UpdateReport runs again from ActiveItemClicked and, once,
            // from itself after the tachograph prompt.
            UpdateReport();
        }

        /// <summary>
        /// Rebuilds both pages from scratch out of the stored control state. It runs after
        /// MakeReport and after every handled click, so each value shown must come from fields or
        /// params, not from the page.
        /// </summary>
        public void UpdateReport()
        {
            // Holds the application language so it can be put back at the end; the report is built
            // in the protocol language, which may differ.
            string LOC_CODE = bbApp.Lng.LOC_CODE_CURRENT;

            // Jazyk protokolu
            string temp = kontrolaRidici.Params.GetString(ReportID + ReportStrings.LanguageKey());
            // An empty stored language means the protocol follows the current application
            // language.
            if (temp != string.Empty)
            {
                // temp itself is also passed on to UpdateLang below, so that call receives the
                // stored code, which may be empty, and not necessarily the language now in effect.
                bbApp.Lng.LOC_CODE_CURRENT = temp;
            }
            // Localizing has to come after the language switch, or the template text stays in the
            // previous language.
            Template.Localize(GetType());

            // Aktualizace obrazku
            if (updateUser)
            {
                // The user is refreshed before the stamp, so a stamp reloaded in the next step is
                // read from the current user record.
                r9XX.UpdateUser(appInfo, ref kontrolaUzivatel, ref updateUser);
            }
            if (updateImage)
            {
                // GetImageBlob gets the flag by ref, so whether it stays set for the next rebuild
                // is up to that helper.
                image = r9XX.GetImageBlob(kontrolaUzivatel, ReportStrings.StampImage(), ref updateImage);
            }

            // Auta
            if (idVozidlo != kontrolaRidici.ID_KVOZIDLO)
            {
                // Example: the car with id 12 was loaded and the driver control now holds
                // ID_KVOZIDLO 15, so the car is reloaded and idVozidlo receives the new id by ref,
                // and the next rebuild skips this step.
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref vozidlo, ref idVozidlo, ref updateCar);
            }
            // A change made in the car dialog sets updateCar; a reload is tried only when a car is
            // already loaded.
            if (updateCar == true)
            {
                if (vozidlo != null)
                {
                    // This second call can run in the same pass as the one above when the flag is
                    // still set after it, which reloads the car twice.
                    r9XX.UpdateCar(appInfo, kontrolaRidici, ref vozidlo, ref idVozidlo, ref updateCar);
                }
            }
            if (idPrives != kontrolaRidici.ID_KPRIVES)
            {
                // Same check as for the car: a trailer id that differs from the loaded one
                // triggers a reload, and idPrives is updated by ref.
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref prives, ref idPrives, ref updateTrailer);
            }
            if (updateTrailer == true)
            {
                if (prives != null)
                {
                    // As with the car, the flag alone never loads a trailer when none is loaded
                    // yet.
                    r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref prives, ref idPrives, ref updateTrailer);
                }
            }

            // Both are reset on each pass because KodAddNew appends to them; otherwise codes and
            // notes would pile up over repeated rebuilds.
            ownErrors = string.Empty; //vlastní chyby
            textBoxCounter = 0; //pocitadlo textboxu

            //Clear document
            Pages.ClearDocument();

            // Cleared here so that XmlExp, which reads this list, only sees the codes written
            // during the latest rebuild.
            errorList.Clear(); //zde je ukládán seznam MUCA chyb (kod + poznámka), slouží pro zpětný přesun do dokumentu včetně poznámek (MSN/30).

            // Both blocks must exist before SelectBlock; SetValue calls without a block name write
            // into whichever block is selected.
            AddBlock(ReportStrings.BlockPage1());
            // Adding the blocks right after ClearDocument means every rebuild starts from two
            // empty pages.
            AddBlock(ReportStrings.BlockPage2());

            SelectBlock(ReportStrings.BlockPage1());
            // UpdateLang gets the four language item names together with the stored code.
            r9XX.UpdateLang(this, temp, new string[] { ReportStrings.Language1(), ReportStrings.Language2(), ReportStrings.Language3(), ReportStrings.Language4() });

            // The delete-stamp item is shown only when a stamp image is loaded.
            if (image == null)
            {
                // The delete-stamp item is hidden when there is nothing to delete.
                SetValue(ReportStrings.StampImageDelete(), ReportStrings.PropVisible(), false);
            }
            else
            {
                SetValue(ReportStrings.StampImageDelete(), ReportStrings.PropVisible(), true);
            }

            // The SAWO open and export items are shown only when the protocol language equals
            // Language2.
            if (bbApp.Lng.LOC_CODE_CURRENT == ReportStrings.Language2())
            {
                // The SAWO items depend on the protocol language, not on the application language
                // saved at the start.
                SetValue(ReportStrings.SawoOpen(), ReportStrings.PropVisible(), true);
                SetValue(ReportStrings.SawoExport(), ReportStrings.PropVisible(), true);
            }
            else
            {
                SetValue(ReportStrings.SawoOpen(), ReportStrings.PropVisible(), false);
                SetValue(ReportStrings.SawoExport(), ReportStrings.PropVisible(), false);
            }

            // PrepareNorms must run before GetErrors further down, because it fills the aetrResult
            // and aetrResults that GetErrors reads.
            rXXX.PrepareNorms(this, dataRidic, kontrolaRidici, ref aetrResult, ref aetrResults);

            // Fills the issuing unit items from the centre and the user.
            r9XX.SetValueZam(this, stredisko, kontrolaUzivatel);

            // Fills the general form items from the application info, both control records and the
            // user.
            r9XX.SetFormInfo(this, appInfo, kontrola, kontrolaRidici, kontrolaUzivatel);

            // The amount is turned into text with the current culture of the thread.
            SetValue(ReportStrings.Fine(), ReportStrings.PropText(), kontrola.POKUTA.ToString());
            SetValue(ReportStrings.Currency(), ReportStrings.PropText(), kontrola.MENA);
            // The clear button is shown when a currency is entered or the amount is positive; a
            // blank currency together with zero hides it.
            if (kontrola.MENA.Trim() != string.Empty || kontrola.POKUTA > 0.0d)
            {
                // Example: MENA "EUR" with POKUTA 0 shows the clear button; MENA "  " with POKUTA
                // 0 hides it, because the currency is trimmed first.
                SetValue(ReportStrings.FineClear(), ReportStrings.PropVisible(), true);
            }
            else
            {
                SetValue(ReportStrings.FineClear(), ReportStrings.PropVisible(), false);
            }

            //500 kontroly
            if (Thread.CurrentThread.CurrentCulture.Name == ReportStrings.CultureName())
            {
                // The check uses the culture of the current thread, not the protocol language
                // picked above; when the names differ, the unit item keeps the visibility the
                // template gives it.
                SetValue(ReportStrings.UserUnit(), ReportStrings.PropVisible(), true);
                string juednotkaControl = kontrolaUzivatel.Params.GetString(ReportStrings.UserUnit());
                if ( juednotkaControl != string.Empty) {
                    // An empty unit param leaves the template's own text in place.
                    SetValue(ReportStrings.UserUnit(), ReportStrings.PropText(), juednotkaControl);
                }
            }

            // This runs after the block above, so when no fine is marked as imposed it hides the
            // fine, currency and clear button whatever the amount or currency is.
            if (kontrolaRidici.Params.GetString(ReportStrings.FineImposed()) != ReportStrings.Checked())
            {
                // The fine text is reset to FineDefault even though the item is hidden right
                // after, so no old amount stays in it.
                SetValue(ReportStrings.Fine(), ReportStrings.PropText(), ReportStrings.FineDefault());
                SetValue(ReportStrings.Fine(), ReportStrings.PropVisible(), false);
                // The currency is blanked only on the page; kontrola.MENA itself is not changed
                // here.
                SetValue(ReportStrings.Currency(), ReportStrings.PropText(), string.Empty);
                SetValue(ReportStrings.Currency(), ReportStrings.PropVisible(), false);
                SetValue(ReportStrings.FineClear(), ReportStrings.PropVisible(), false);
            }

            // Fills the car and trailer items; vozidlo or prives may be null at this point.
            r9XX.SetValue(this, vozidlo, prives);
            // These helper overloads fill the control items and then the driver control items.
            r9XX.SetValue(this, kontrola);
            r9XX.SetValue(this, kontrolaRidici);

            // Ridic
            if (kontrolaRidici != null)
            {
                // CISLO_OP is passed before CISLOPASU.
                r9XX.SetValueTableFirstNotNull(this, ReportStrings.DriverDocument(), new string[] { kontrolaRidici.CISLO_OP, kontrolaRidici.CISLOPASU });
            }
            else
            {
                // With no driver control the document item is made inactive instead of filled.
                r9XX.SetValueDeActive(this, ReportStrings.DriverDocument());
            }

            // Fills the items that need the control and the driver control together.
            r9XX.SetValue(this, kontrola, kontrolaRidici);

            // B and C are shown only while A is set.
            if (rXXX.GetBool(kontrolaRidici, ReportStrings.OptionA()) == true)
            {
                // B and C become visible only while option A is set in the driver control params.
                SetValue(ReportStrings.OptionB(), ReportStrings.PropVisible(), true);
                SetValue(ReportStrings.OptionC(), ReportStrings.PropVisible(), true);
            }
            else
            {
                SetValue(ReportStrings.OptionB(), ReportStrings.PropVisible(), false);
                SetValue(ReportStrings.OptionC(), ReportStrings.PropVisible(), false);
            }

            // The stored state of all four options is written after the visibility above, so
            // hidden B and C still carry their values.
            rXXX.SetValue(this, kontrolaRidici, ReportStrings.OptionNone());
            rXXX.SetValue(this, kontrolaRidici, ReportStrings.OptionA());
            rXXX.SetValue(this, kontrolaRidici, ReportStrings.OptionB());
            rXXX.SetValue(this, kontrolaRidici, ReportStrings.OptionC());

            // Chyby
            AetrMessages errors = new AetrMessages();

            // A single result takes precedence; the aggregate results are used only when there is
            // none.
            if (aetrResult != null)
            {
                // GetErrors takes the driver control as well, alongside the result.
                errors = r9XX.GetErrors(aetrResult, kontrolaRidici);
            }
            else
            {
                errors = r9XX.GetErrors(aetrResults, kontrolaRidici);
            }

            //Uzivatelske chyby
            //v případě automatické kontroly se zapisují uživatelské chyby
            foreach (AetrMessage message in dataRidic.Aetr.UserMessages)
            {
                // A user message is taken only when its end time lies after CAS_OD and at or
                // before CAS_DO. For example, a message ending exactly at CAS_OD is left out, and
                // one ending exactly at CAS_DO is kept.
                if (message.CAS_DO > kontrolaRidici.CAS_OD && message.CAS_DO <= kontrolaRidici.CAS_DO)
                {
                    // Both flags must be set; a user message that is not printable never reaches
                    // the protocol.
                    if (message.User == true && message.Printable == true)
                    {
                        // User messages are added after the automatic ones, so their types can
                        // extend the type list built below.
                        errors.Add(message);
                    }
                }
            }

            //ziiskani typu chyb
            List<Type> typy = new List<Type>();

            // Each message type is recorded once, in the order it is first met. Example: messages
            // of types X, X, Y, X give the list X, Y, so the loops below run twice.
            foreach (AetrMessage message in errors)
            {
                Type typ = message.GetType();
                if (!(typy.Contains(typ)))
                {
                    typy.Add(typ);
                }
            }

            foreach (Type typ in typy)
            {
                // KodAddNew gets the whole message list together with one type per call, and the
                // language passed is the protocol language currently set, so codes and notes come
                // out in that language.
                r9XX.KodAddNew(typ, this, errors, kontrolaRidici, ref textBoxCounter, ref ownErrors, ref errorList, bbApp.Lng.LOC_CODE_CURRENT);
            }
            
            // Everything from here up to the note writes into page 2.
            SelectBlock(ReportStrings.BlockPage2());
            // The AutoFill names are cleared on the driver control before the NoPrefix boxes are
            // reset and the type loop sets the boxes again.
            r9XX.ClearAutoFillCheck(kontrolaRidici, new string[] { 
                ReportStrings.AutoFill01(),
                ReportStrings.AutoFill02(),
                ReportStrings.AutoFill03(),
                ReportStrings.AutoFill04(),
                ReportStrings.AutoFill05(),
                ReportStrings.AutoFill06(),
                ReportStrings.AutoFill07(),
                ReportStrings.AutoFill08(),
                ReportStrings.AutoFill09(),
                ReportStrings.AutoFill08(),
                ReportStrings.AutoFill10(),
                ReportStrings.AutoFill11(),
                ReportStrings.AutoFill12(),
                ReportStrings.AutoFill13() });
            
            //prvni vycisteni checkboxu
            for (int i = 1; i < 66; i++)
            {
                // Both the page item and the stored param are cleared for each name from NoPrefix
                // + "1" to NoPrefix + "65", so a box ticked by an earlier rebuild stays ticked
                // only if the type loop below sets it again.
                SetValue(ReportStrings.NoPrefix() + (i.ToString()), ReportStrings.PropText(), string.Empty);
                kontrolaRidici.Params.SetString(ReportStrings.NoPrefix() + (i.ToString()), string.Empty);
            }

            //vyvolani dalsi kontroly
            foreach (Type typ in typy)
            {
                // CbxNameByType gives the checkbox param name for a message type; tachograph types
                // can get a different name below.
                string nameCbx = r9XX.CbxNameByType(typ, kontrolaRidici);

                // Only the tachograph type gets this extra handling; every other type goes
                // straight to being marked Checked.
                if (nameCbx == ReportStrings.CbxTachograph())
                {
                    // The car event is raised in finally, so the car dialog still opens if the
                    // message box throws. updateCar makes the next UpdateReport reload the car.
                    if (vozidlo == null)
                    {
                        try
                        {
                            // With no car loaded, the user is told first and the car dialog is
                            // opened afterwards through the event.
                            TG_MESSAGE.Show((string)REPLNG.r996warnocarcap, (string)REPLNG.r996warnocartext, (string)REPLNG.OK, null);
                        }
                        finally
                        {
                            DoReportEvent(ReportStrings.EventCar(), null);
                            updateCar = true;
                        }
                    }
                    else
                    {
                        // Any TACHOGRAF value other than FlagSet, TachoDigital or TachoSmart opens
                        // the car dialog and rebuilds the report at once, so the edited car is
                        // used.
                        if (!tachoRebuild && vozidlo.TACHOGRAF != ReportStrings.FlagSet() && vozidlo.TACHOGRAF != ReportStrings.TachoDigital() && vozidlo.TACHOGRAF != ReportStrings.TachoSmart())
                        {
                            try
                            {
                                // The message includes the car's SPZ between the two localized
                                // text parts.
                                TG_MESSAGE.Show((string)REPLNG.r996warnotachocap, (string)REPLNG.r996warnotachotext1 + vozidlo.SPZ + (string)REPLNG.r996warnotachotext2, (string)REPLNG.OK, null);
                            }
                            finally
                            {
                                DoReportEvent(ReportStrings.EventCar(), null);
                                updateCar = true;
                                tachoRebuild = true;
                                try
                                {
                                    // The nested rebuild clears and builds both pages again. When
                                    // it returns, this pass carries on with the rest of its type
                                    // loop and the following steps on the rebuilt document,
                                    // reading vozidlo as the nested call left it.
                                    UpdateReport();
                                }
                                finally
                                {
                                    // Reset in finally, so a failing nested rebuild does not leave
                                    // later rebuilds without this prompt.
                                    tachoRebuild = false;
                                }
                            }
                        }

                        // Digital and smart tachographs share the Digital checkboxes; every other
                        // TACHOGRAF value uses the Analog ones. Types outside these seven keep the
                        // name returned by CbxNameByType.
                        if (vozidlo.TACHOGRAF == ReportStrings.TachoDigital() || vozidlo.TACHOGRAF == ReportStrings.TachoSmart())
                        {
                            // Example: on a car whose TACHOGRAF equals TachoDigital, a calibration
                            // message sets DigitalCalibration; on a car with FlagSet, the same
                            // message sets AnalogCalibration.
                            if (typ == typeof(n_165_msg_NeinstalovanyNeaktivovanyTachograf))
                            {
                                nameCbx = ReportStrings.DigitalNotInstalled();
                            }
                            if (typ == typeof(n_165_msg_NespravneKalibrovanyTachograf))
                            {
                                nameCbx = ReportStrings.DigitalCalibration();
                            }
                            if (typ == typeof(n_165_msg_NespravneOpravenyTachograf))
                            {
                                nameCbx = ReportStrings.DigitalRepair();
                            }
                            if (typ == typeof(n_165_msg_ChybejiciMontazniStitek))
                            {
                                nameCbx = ReportStrings.DigitalPlaque();
                            }
                            if (typ == typeof(n_165_msg_ChybejiciPlomby))
                            {
                                nameCbx = ReportStrings.DigitalSeals();
                            }
                            if (typ == typeof(n_165_msg_NeprovedenaDvouletaKontrola))
                            {
                                nameCbx = ReportStrings.DigitalInspection();
                            }
                            if (typ == typeof(n_165_msg_NepovolenePropojeniNeboPrepinac))
                            {
                                nameCbx = ReportStrings.DigitalManipulation();
                            }
                        }
                        else
                        {
                            // The Analog names are used for FlagSet as well as for any value that
                            // is neither digital nor smart.
                            if (typ == typeof(n_165_msg_NeinstalovanyNeaktivovanyTachograf))
                            {
                                nameCbx = ReportStrings.AnalogNotInstalled();
                            }
                            if (typ == typeof(n_165_msg_NespravneKalibrovanyTachograf))
                            {
                                nameCbx = ReportStrings.AnalogCalibration();
                            }
                            if (typ == typeof(n_165_msg_NespravneOpravenyTachograf))
                            {
                                nameCbx = ReportStrings.AnalogRepair();
                            }
                            if (typ == typeof(n_165_msg_ChybejiciMontazniStitek))
                            {
                                nameCbx = ReportStrings.AnalogPlaque();
                            }
                            if (typ == typeof(n_165_msg_ChybejiciPlomby))
                            {
                                nameCbx = ReportStrings.AnalogSeals();
                            }
                            if (typ == typeof(n_165_msg_NeprovedenaDvouletaKontrola))
                            {
                                nameCbx = ReportStrings.AnalogInspection();
                            }
                            if (typ == typeof(n_165_msg_NepovolenePropojeniNeboPrepinac))
                            {
                                nameCbx = ReportStrings.AnalogManipulation();
                            }
                        }

                        // The mapped name, Digital or Analog, is stored as Checked.
                        kontrolaRidici.Params.SetString(nameCbx, ReportStrings.Checked());
                    }
                }

                // Every type in the list, tachograph or not, ends with its checkbox param set to
                // Checked.
                kontrolaRidici.Params.SetString(nameCbx, ReportStrings.Checked());
            }


            //nasledne pek vycisteni checkboxu
            for (int i = 1; i < 66; i++)
            {
                // The boxes are written to the page only after the type loop, so the page shows
                // exactly the boxes set in this pass.
                rXXX.SetValue(this, kontrolaRidici, ReportStrings.NoPrefix() + (i.ToString()));
            }

            // UpdateAutFillCheck gets the Error item names and fills those items on the page from
            // the driver control.
            r9XX.UpdateAutFillCheck(this, kontrolaRidici, new string[] { 
                ReportStrings.Error01(),
                ReportStrings.Error02(),
                ReportStrings.Error03(),
                ReportStrings.Error04(),
                ReportStrings.Error05(),
                ReportStrings.Error06(),
                ReportStrings.Error07(),
                ReportStrings.Error08(),
                ReportStrings.Error09(),
                ReportStrings.Error08(),
                ReportStrings.Error10(),
                ReportStrings.Error11(),
                ReportStrings.Error12(),
                ReportStrings.ErrorOther() });

            //poznámky
            if (ownErrors != string.Empty)
            {
                // Only the displayed text carries the own errors; the Note param stays as the user
                // typed it. Example: own errors "E1" and note "late" show as "E1" + NoteSeparator
                // + "late".
                SetNote(ownErrors + ReportStrings.NoteSeparator() + kontrolaRidici.Params.GetString(ReportStrings.Note()), ref printNote, ref printNoteEx, 10, 145);
            }
            else
            {
                // Without own errors the stored note is shown unchanged.
                SetNote(kontrolaRidici.Params.GetString(ReportStrings.Note()), ref printNote, ref printNoteEx, 10, 145);
            }

            // Puts back the application language saved at the start of the method.
            bbApp.Lng.LOC_CODE_CURRENT = LOC_CODE;
        }

        /// <summary>
        /// Splits item into the page 1 note and the page 2 overflow using XLen with the limits
        /// maxChar and maxChar2; UpdateReport passes 10 and 145. Both fields are written every
        /// time, so a shorter note also clears any overflow left from before.
        /// </summary>
        void SetNote(string item, ref string prntNote, ref string prntNoteEx, int maxChar, int maxChar2)
        {
            
            // WrapText writes both parts by ref using the two limits, so the caller's printNote
            // and printNoteEx are replaced on each call.
            r9XX.WrapText(item, ref prntNote, ref prntNoteEx, maxChar, maxChar2);

            // The "more" marker is transparent when there is overflow text and silver when there
            // is none.
            if (prntNoteEx != string.Empty)
            {
                SetValue(ReportStrings.BlockPage1(), ReportStrings.NoteMore(), ReportStrings.PropBackColor(), Color.Transparent);
            }
            else
            {
                SetValue(ReportStrings.BlockPage1(), ReportStrings.NoteMore(), ReportStrings.PropBackColor(), Color.Silver);
            }

            // Both writes name their block, so they land on the right page even though page 2 is
            // the selected block when UpdateReport calls this method.
            SetValue(ReportStrings.BlockPage1(), ReportStrings.Note(), ReportStrings.PropText(), prntNote);
            SetValue(ReportStrings.BlockPage2(), ReportStrings.NoteEx(), ReportStrings.PropText(), prntNoteEx);
        }

        /// <summary>
        /// Only the stamp image name returns an image; every other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            // Called while the document is drawn; the stamp is the only image this report
            // provides.
            if (name == ReportStrings.StampImage())
            {
                return image;
            }
            return null;
        }

        /// <summary>
        /// Opens the numeric dialog seeded with the current fine; cancelling leaves everything
        /// unchanged.
        /// </summary>
        void EditFine()
        {
            // The dialog starts at the current POKUTA and uses FineFormat; the using block
            // disposes it whether or not the user confirms.
            using (frmReportNumeric form = new frmReportNumeric(kontrola.POKUTA, 1, ReportStrings.FineFormat()))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The confirmed number is read from the dialog's TIMESPAN property.
                        kontrola.POKUTA = form.TIMESPAN;

                        // A positive amount marks the fine as imposed, clears waived and sets the
                        // count to 1. Zero or less clears imposed and sets the count to 0 but
                        // leaves waived as it is.
                        if (kontrola.POKUTA > 0)
                        {
                            // Example: entering 200 ticks imposed, clears waived and sets
                            // POCET_POKUT to 1; entering 0 clears imposed and sets it to 0.
                            kontrolaRidici.Params.SetString(ReportStrings.FineImposed(), ReportStrings.Checked());
                            kontrolaRidici.Params.SetString(ReportStrings.FineWaived(), string.Empty);
                            kontrola.POCET_POKUT = 1;
                        }
                        else
                        {
                            kontrolaRidici.Params.SetString(ReportStrings.FineImposed(), string.Empty);
                            kontrola.POCET_POKUT = 0;
                        }
                    }
                    catch
                    {
                        // If the exception comes after the assignment above, POKUTA keeps the new
                        // amount while the imposed flag and the count are reset.
                        kontrolaRidici.Params.SetString(ReportStrings.FineImposed(), string.Empty);
                        kontrola.POCET_POKUT = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches a click by item name. The checks are separate ifs, not else-ifs, so every
        /// matching branch runs, and afterwards the report is rebuilt unless help was shown.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Language items are recognised by LockID rather than name; the item's name is stored
            // as the protocol language code.
            if (item.LockID == ReportStrings.LanguageKey())
            {
                // The code is only stored here; UpdateReport reads it at the start of the rebuild
                // that follows this click.
                r9XX.XLang(kontrolaRidici, ReportID + ReportStrings.LanguageKey(), item.Name);
            }

            // Storing an empty code makes the protocol follow the application language again.
            if (item.Name == ReportStrings.LanguageReset())
            {
                r9XX.XLang(kontrolaRidici, ReportID + ReportStrings.LanguageKey(), string.Empty);
            }

            //SettingsChanged
            if (item.Name == ReportStrings.Settings1() || item.Name == ReportStrings.Settings2() || item.Name == ReportStrings.Settings3() || item.Name == ReportStrings.Settings4() || item.Name == ReportStrings.Settings5() || item.Name == ReportStrings.Settings6())
            {
                // Any of the six settings items raises the settings event; the dialog itself is
                // handled outside this class.
                DoReportEvent(ReportStrings.EventSettings(), null);
            }
            if (item.Name == ReportStrings.Driver1() || item.Name == ReportStrings.Driver2() || item.Name == ReportStrings.Driver3() || item.Name == ReportStrings.Driver4() || item.Name == ReportStrings.DriverDocument() || item.Name == ReportStrings.Driver6() || item.Name == ReportStrings.Driver7() || item.Name == ReportStrings.Driver8() || item.Name == ReportStrings.Driver9() || item.Name == ReportStrings.Driver10())
            {
                // The driver document item is among the driver items, so clicking it opens the
                // driver dialog as well.
                DoReportEvent(ReportStrings.EventDriver(), null);
            }
            if (item.Name == ReportStrings.Car1() || item.Name == ReportStrings.Car2() || item.Name == ReportStrings.Car3() || item.Name == ReportStrings.Car4() || item.Name == ReportStrings.Car5() || item.Name == ReportStrings.Car6())
            {
                DoReportEvent(ReportStrings.EventCar(), null);
                // The event is raised before the flag is set, so the rebuild at the end of this
                // method reloads the car after the dialog has changed it.
                updateCar = true;
            }
            if (item.Name == ReportStrings.Trailer1() || item.Name == ReportStrings.Trailer2() || item.Name == ReportStrings.Trailer3() || item.Name == ReportStrings.Trailer4())
            {
                DoReportEvent(ReportStrings.EventTrailer(), null);
                // Same as for the car: the rebuild that follows reloads the trailer, provided one
                // is loaded.
                updateTrailer = true;
            }
            if (item.Name == ReportStrings.Control())
            {
                // The control item raises its own event; no flag is set, because the control
                // fields are read directly on every rebuild.
                DoReportEvent(ReportStrings.EventControl(), null);
            }
            if (item.Name == ReportStrings.Company1() || item.Name == ReportStrings.Company2() || item.Name == ReportStrings.Company3() || item.Name == ReportStrings.Company4())
            {
                DoReportEvent(ReportStrings.EventCompany(), null);
            }

            //Usta-XXX
            if (item.Name == ReportStrings.StampImage())
            {
                // XFileDB may replace image by ref and sets the user and image flags, so the
                // rebuild shows the new stamp and the delete item.
                r9XX.XFileDB(appInfo, kontrolaUzivatel, item.Name, ref image, ref updateUser, ref updateImage);
            }
            if (item.Name == ReportStrings.StampImageDelete())
            {
                // After deletion the flags make the rebuild reload the stamp from the user record,
                // and a null image then hides the delete item.
                r9XX.XFileDel(appInfo, kontrolaUzivatel, ReportStrings.StampImage(), ref updateImage, ref updateUser);
            }
            if (item.Name == ReportStrings.UserName())
            {
                // The four user text items are written to the database through the user record,
                // and updateUser makes the rebuild reload that user.
                rXXX.XTextDB(appInfo, kontrolaUzivatel, item.Name, ref updateUser);
            }
            if (item.Name == ReportStrings.UserStreet())
            {
                rXXX.XTextDB(appInfo, kontrolaUzivatel, item.Name, ref updateUser);
            }
            if (item.Name == ReportStrings.UserCity())
            {
                rXXX.XTextDB(appInfo, kontrolaUzivatel, item.Name, ref updateUser);
            }
            if (item.Name == ReportStrings.UserPhone())
            {
                rXXX.XTextDB(appInfo, kontrolaUzivatel, item.Name, ref updateUser);
            }

            if (item.Name == ReportStrings.UserTextEdit())
            {
                // The edit item writes to the UserText param, not to a param named after the item.
                rXXX.XTextDB(appInfo, kontrolaUzivatel, ReportStrings.UserText(), ref updateUser);
            }
            if (item.Name == ReportStrings.UserTextDelete())
            {
                // Deleting removes the UserText value from the user record in the database.
                r9XX.ItemDeleteDB(appInfo, kontrolaUzivatel, ReportStrings.UserText(), ref updateUser);
            }

            if (item.Name == ReportStrings.PersonName())
            {
                // The person fields are stored only in the driver control params; XmlExp writes
                // them into the person element.
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.PersonState())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.PersonAddress())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            //Rz-XXX
            if (item.Name == ReportStrings.CarPlate())
            {
                // The plate is edited on the car record, and updateCar makes the rebuild reload
                // the car so the new plate is shown.
                r9XX.XNumericDB(appInfo, vozidlo, item.Name, ref updateCar); //pokus o opravu chyby při vyplnění rz.
            }

            //Datum-XXX
            if (item.Name == ReportStrings.DeadlineDate1() || item.Name == ReportStrings.DeadlineDate2())
            {
                // Both deadline items edit the same DeadlineDate param together with its text key.
                r9XX.XDate(kontrolaRidici, ReportStrings.DeadlineDate(), ReportStrings.DeadlineDateText());
                // Example: picking a date unticks "deadline not set", and XmlExp then writes that
                // date instead of emptyDate.
                if (kontrolaRidici.Params.GetDateTime(ReportStrings.DeadlineDate()) != DateTime.MinValue)
                {
                    kontrolaRidici.Params.SetString(ReportStrings.DeadlineNotSet(), string.Empty);
                }
            }

            //bbCombo-XXX
            if (item.Name == ReportStrings.UserUnit())
            {
                // The unit combo writes to the user record, so it is shown again only after
                // updateUser reloads the user.
                r9XX.XComboDB(appInfo, kontrolaUzivatel, item.Name, ref updateUser);
            }
            // Ticking "deadline not set" resets the stored date to DateTime.MinValue, the value
            // XmlExp reads as no deadline.
            if (item.Name == ReportStrings.DeadlineNotSet())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
                if (kontrolaRidici.Params.GetString(ReportStrings.DeadlineNotSet()) == ReportStrings.Checked())
                {
                    kontrolaRidici.Params.SetDateTime(ReportStrings.DeadlineDate(), DateTime.MinValue);
                }
            }
            if (item.Name == ReportStrings.Note())
            {
                // The note is stored as typed; SetNote splits it between the pages on the next
                // rebuild.
                rXXX.XText(kontrolaRidici, item.Name);
            }

            //bbCombo-Default
            if (item.Name == ReportStrings.Result1())
            {
                // Results 1 and 2 are text values, results 3 to 5 are tick boxes; all five are
                // written to the XML result element.
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Result2())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            //bbCombo
            if (item.Name == ReportStrings.Result3())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Result4())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Result5())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            // None clears A, B and C; A clears None; B and C clear each other.
            if (item.Name == ReportStrings.OptionNone())
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, new string[] { ReportStrings.OptionA(), ReportStrings.OptionB(), ReportStrings.OptionC() });
            }
            if (item.Name == ReportStrings.OptionA())
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, ReportStrings.OptionNone());
            }
            if (item.Name == ReportStrings.OptionB())
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, ReportStrings.OptionC());
            }
            if (item.Name == ReportStrings.OptionC())
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, ReportStrings.OptionB());
            }

            if (item.Name == ReportStrings.Fine())
            {
                // EditFine keeps the imposed flag and the fine count in step with the amount.
                EditFine();
            }
            if (item.Name == ReportStrings.Currency())
            {
                // The currency combo works on the control record, which is read straight back on
                // the next rebuild.
                r9XX.XComboCurrency(kontrola);
            }
            // Clears amount, currency, imposed flag and fine count together; the waived flag is
            // left as it is.
            if (item.Name == ReportStrings.FineClear())
            {
                kontrola.MENA = string.Empty;
                kontrola.POKUTA = 0;
                kontrolaRidici.Params.SetString(ReportStrings.FineImposed(), string.Empty);
                kontrola.POCET_POKUT = 0;
            }
            if (item.Name == ReportStrings.Sanction1())
            {
                // Sanctions 1 to 3 are plain tick boxes and are written to the XML sanctions
                // element as stored.
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            // Fine imposed and fine waived clear each other.
            if (item.Name == ReportStrings.FineImposed())
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, ReportStrings.FineWaived());
            }
            if (item.Name == ReportStrings.Sanction2())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Sanction3())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.FineWaived())
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, ReportStrings.FineImposed());
            }

            // Setting domestic unsets international and the reverse; unsetting one leaves the
            // other unchanged. Goods and passengers below follow the same rule.
            if (item.Name == ReportStrings.Domestic())
            {
                // Example: with International set, clicking Domestic sets FIR_VNITROSTATNI and
                // unsets FIR_MEZINARODNI; clicking Domestic again only unsets FIR_VNITROSTATNI.
                if (kontrola.FIR_VNITROSTATNI == ReportStrings.FlagSet())
                {
                    kontrola.FIR_VNITROSTATNI = ReportStrings.FlagUnset();
                }
                else
                {
                    kontrola.FIR_VNITROSTATNI = ReportStrings.FlagSet();
                    kontrola.FIR_MEZINARODNI = ReportStrings.FlagUnset();
                }
            }
            if (item.Name == ReportStrings.International())
            {
                if (kontrola.FIR_MEZINARODNI == ReportStrings.FlagSet())
                {
                    kontrola.FIR_MEZINARODNI = ReportStrings.FlagUnset();
                }
                else
                {
                    kontrola.FIR_MEZINARODNI = ReportStrings.FlagSet();
                    kontrola.FIR_VNITROSTATNI = ReportStrings.FlagUnset();
                }
            }
            if (item.Name == ReportStrings.Goods())
            {
                if (kontrola.FIR_ZBOZI == ReportStrings.FlagSet())
                {
                    kontrola.FIR_ZBOZI = ReportStrings.FlagUnset();
                }
                else
                {
                    kontrola.FIR_ZBOZI = ReportStrings.FlagSet();
                    kontrola.FIR_OSOBY = ReportStrings.FlagUnset();
                }
            }
            if (item.Name == ReportStrings.Passengers())
            {
                if (kontrola.FIR_OSOBY == ReportStrings.FlagSet())
                {
                    kontrola.FIR_OSOBY = ReportStrings.FlagUnset();
                }
                else
                {
                    kontrola.FIR_OSOBY = ReportStrings.FlagSet();
                    kontrola.FIR_ZBOZI = ReportStrings.FlagUnset();
                }
            }


            // The three operation flags live on the control, not on the driver's control, and only
            // one of them can be set at a time.
            if (item.Name == ReportStrings.Operation1())
            {
                // Unlike most items, these go to the control's params, which XmlExp reads to
                // choose the operation value.
                r9XX.XCheckOtherClear(kontrola, item.Name, new string[] { ReportStrings.Operation2(), ReportStrings.Operation3() });
            }
            if (item.Name == ReportStrings.Operation2())
            {
                r9XX.XCheckOtherClear(kontrola, item.Name, new string[] { ReportStrings.Operation1(), ReportStrings.Operation3() });
            }
            if (item.Name == ReportStrings.Operation3())
            {
                r9XX.XCheckOtherClear(kontrola, item.Name, new string[] { ReportStrings.Operation1(), ReportStrings.Operation2() });
            }

            // These items tick and untick the digital tachograph boxes by hand; on rebuild the
            // type loop can also set DigitalNotInstalled to DigitalManipulation when matching
            // messages are found.
            if (item.Name == ReportStrings.DigitalNone())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.DigitalNotInstalled())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.DigitalCalibration())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.DigitalRepair())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.DigitalPlaque())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.DigitalSeals())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.DigitalInspection())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.DigitalManipulation())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.DigitalOther())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            //Ostatní
            if (item.Name == ReportStrings.Error01())
            {
                // The Error items go through XCheckErr rather than XCheck, and UpdateAutFillCheck
                // reads their state on the next rebuild.
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Error02())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Error03())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Error04())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == ReportStrings.Error05())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == ReportStrings.Error06())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Error07())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Error08())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Error09())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Error10())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Error11())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Error12())
            {
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            }

            if (item.Name == ReportStrings.ErrorOther())
            {
                // The remaining items are plain toggles on the driver control params, each stored
                // under its own item name.
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == ReportStrings.Other1())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            // These tick and untick the analog tachograph boxes; as with the digital ones, the
            // rebuild can also set several of them from the message types.
            if (item.Name == ReportStrings.AnalogNone())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.AnalogOther())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.AnalogNotInstalled())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.AnalogExtra())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.AnalogCalibration())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.AnalogRepair())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.AnalogPlaque())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.AnalogSeals())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.AnalogInspection())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.AnalogManipulation())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            // Each infringement item toggles its own param; none of them clears another.
            if (item.Name == ReportStrings.Infringement01())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement02())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement03())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement04())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Other2())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement05())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement06())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement07())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement08())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement09())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement10())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement11())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement12())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement13())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement14())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement15())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement16())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement17())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement18())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement19())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement20())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement21())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement22())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement23())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement24())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement25())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Other3())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement26())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement27())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement28())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement29())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement30())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement31())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement32())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement33())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement34())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement35())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement36())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Other4())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement37())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement38())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement39())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement40())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement41())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement42())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement43())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement44())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Infringement45())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Other5())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Other6())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == ReportStrings.Other7())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            //Archiv
            if (item.Name == ReportStrings.SawoExport())
            {
                // The archive runs before the save dialog, so exportData already holds an entry
                // when XmlExp reads exportData[0] below.
                Archive(exportData, ReportID, ReportStrings.ArchivePrefix() + kontrola.CJ);

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                // The dialog is given the export extension and a suggested name before it opens.
                saveFileDialog.DefaultExt = ReportStrings.FileExtension();
                // The name is FilePrefix, then the control date and time in local time, then CJ,
                // then the export date and time, joined by FileSeparator.
                saveFileDialog.FileName = ReportStrings.FilePrefix() + kontrola.CAS.ToLocalTime().ToString(ReportStrings.FormatFileDate()) + ReportStrings.FileSeparator() + kontrola.CAS.ToLocalTime().ToString(ReportStrings.FormatFileTime()) + ReportStrings.FileSeparator() + kontrola.CJ + ReportStrings.FileSeparator() + DateTime.Now.ToString(ReportStrings.FormatFileDate()) + ReportStrings.FileSeparator() + DateTime.Now.ToString(ReportStrings.FormatFileTime());
                // Cancelling skips the XML write.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    XmlExp(saveFileDialog.FileName);
                }

                // The SAWO form receives the file name the save dialog holds.
                using (frmSAWO form = new frmSAWO(saveFileDialog.FileName))
                {
                    form.ShowDialog();
                }
            }

            //Archiv
            if (item.Name == ReportStrings.SawoOpen())
            {
                // Opened with an empty path, the SAWO form starts without a file.
                using (frmSAWO form = new frmSAWO(string.Empty))
                {
                    form.ShowDialog();
                }
            }

            if (item.Name == ReportStrings.Help1())
            {
                // Help items pick a topic and report through helpShown whether help was shown.
                rXXX.XHelp(ReportStrings.HelpTopic1(), ref helpShown);
            }

            if (item.Name == ReportStrings.Help2())
            {
                rXXX.XHelp(ReportStrings.HelpTopic2(), ref helpShown);
            }
            if (item.Name == ReportStrings.Help3())
            {
                rXXX.XHelp(ReportStrings.HelpTopic3(), ref helpShown);
            }
            if (item.Name == ReportStrings.Help4())
            {
                // Help4 opens the same topic as Help3.
                rXXX.XHelp(ReportStrings.HelpTopic3(), ref helpShown);
            }
            if (item.Name == ReportStrings.Help5())
            {
                rXXX.XHelp(ReportStrings.HelpTopic4(), ref helpShown);
            }
            if (item.Name == ReportStrings.Help6() || item.Name == ReportStrings.Help7() || item.Name == ReportStrings.Help8())
            {
                // Help6, Help7 and Help8 share one topic.
                rXXX.XHelp(ReportStrings.HelpTopic5(), ref helpShown);
            }

            // XHelp sets helpShown when it shows help; that click then skips the rebuild once, and
            // the flag is reset for the next click.
            if (helpShown)
            {
                helpShown = false;
            }
            else
            {
                UpdateReport();
            }
        }

        /// <summary>
        /// Builds the same suggested file name as the SawoExport handler but does not archive
        /// first, so exportData must already hold an entry before XmlExp runs.
        /// </summary>
        void ExportXml()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = ReportStrings.FileExtension();
            // The name mixes the control time in local time, the control CJ and the current time,
            // so two exports of the same control at different times get different names.
            saveFileDialog.FileName = ReportStrings.FilePrefix() + kontrola.CAS.ToLocalTime().ToString(ReportStrings.FormatFileDate()) + ReportStrings.FileSeparator() + kontrola.CAS.ToLocalTime().ToString(ReportStrings.FormatFileTime()) + ReportStrings.FileSeparator() + kontrola.CJ + ReportStrings.FileSeparator() + DateTime.Now.ToString(ReportStrings.FormatFileDate()) + ReportStrings.FileSeparator() + DateTime.Now.ToString(ReportStrings.FormatFileTime());
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                XmlExp(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Writes the electronic exchange record to FILEPATH. It reads exportData[0], so exportData
        /// must already hold at least one entry, as filled by Archive in the SawoExport handler.
        /// </summary>
        void XmlExp(string FILEPATH)
        {
            // The first export entry's file bytes are embedded as Base64 in the attachment element
            // at the end.
            string data = exportData[0].FILE_DATA.ToBase64String();

            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            // UTF-8 with no byte order mark; because OmitXmlDeclaration is set, WriteStartDocument
            // writes no XML declaration either.
            xmlSettings.Encoding = new UTF8Encoding(false);
            xmlSettings.Indent = true;
            // Indent with empty IndentChars puts every element on its own line with no leading
            // spaces.
            xmlSettings.IndentChars = string.Empty;
            xmlSettings.OmitXmlDeclaration = true;

            // Creating the writer on a path replaces any existing file of that name, and the using
            // block closes the file at the end.
            using (XmlWriter writer = XmlWriter.Create(FILEPATH, xmlSettings))
            {
                writer.WriteStartDocument();
                // Every element name comes from ReportStrings, so the tag names can be changed
                // there without touching this method.
                writer.WriteStartElement(ReportStrings.XmlRoot());


                // The header opens with the authority, and the authority with its name.
                writer.WriteStartElement(ReportStrings.XmlHeader());
                writer.WriteStartElement(ReportStrings.XmlAuthority());
                writer.WriteStartElement(ReportStrings.XmlName());

                // Authority fields come from the centre when it was loaded, otherwise from the
                // user's params, otherwise empty. Country, post code and email have no user
                // fallback.
                if (stredisko != null)
                {
                    writer.WriteValue(stredisko.NAZEV);
                }
                else if (kontrolaUzivatel != null)
                {
                    writer.WriteValue(kontrolaUzivatel.Params.GetString(ReportStrings.UserName()));
                }
                else
                {
                    writer.WriteValue(string.Empty);
                }

                writer.WriteEndElement();
                // The address holds street, city, country, post code, contact and email, in that
                // order.
                writer.WriteStartElement(ReportStrings.XmlAddress());
                writer.WriteStartElement(ReportStrings.XmlStreet());

                if (stredisko != null)
                {
                    writer.WriteValue(stredisko.ULICE);
                }
                else if (kontrolaUzivatel != null)
                {
                    writer.WriteValue(kontrolaUzivatel.Params.GetString(ReportStrings.UserStreet()));
                }
                else
                {
                    writer.WriteValue(string.Empty);
                }


                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlCity());

                if (stredisko != null)
                {
                    writer.WriteValue(stredisko.MESTO);
                }
                else if (kontrolaUzivatel != null)
                {
                    writer.WriteValue(kontrolaUzivatel.Params.GetString(ReportStrings.UserCity()));
                }
                else
                {
                    writer.WriteValue(string.Empty);
                }


                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlCountry());

                if (stredisko != null)
                {
                    // Country, post code and email come only from the centre.
                    writer.WriteValue(stredisko.STR_STAT);
                }
                else
                {
                    writer.WriteValue(string.Empty);
                }


                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlPostCode());

                if (stredisko != null)
                {
                    writer.WriteValue(stredisko.PSC);
                }
                else
                {
                    writer.WriteValue(string.Empty);
                }


                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlContact());

                if (stredisko != null)
                {
                    writer.WriteValue(stredisko.TELEFON);
                }
                else if (kontrolaUzivatel != null)
                {
                    writer.WriteValue(kontrolaUzivatel.Params.GetString(ReportStrings.UserPhone()));
                }
                else
                {
                    writer.WriteValue(string.Empty);
                }


                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlEmail());

                if (stredisko != null)
                {
                    writer.WriteValue(stredisko.EMAIL);
                }
                else
                {
                    writer.WriteValue(string.Empty);
                }


                writer.WriteEndElement();
                // Closes address, authority and header, in that order.
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteStartElement(ReportStrings.XmlRecordNumber());
                // CJ also appears in the suggested file name and the attachment name.
                writer.WriteValue(kontrola.CJ);
                writer.WriteEndElement();
                // The sanction values are written exactly as stored in the driver control params,
                // ticked or empty.
                writer.WriteStartElement(ReportStrings.XmlSanctions());
                writer.WriteStartElement(ReportStrings.XmlSanction1());

                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.Sanction1()));

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlFineImposed());

                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.FineImposed()));
                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlSanction2());

                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.Sanction2()));
                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlSanction3());

                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.Sanction3()));
                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlFineWaived());

                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.FineWaived()));
                writer.WriteEndElement();
                writer.WriteEndElement();
                // The control element holds the country, the user's names and number, the place,
                // the local date and time, and the road type.
                writer.WriteStartElement(ReportStrings.XmlControl());
                writer.WriteStartElement(ReportStrings.XmlControlCountry());

                writer.WriteValue(kontrola.STAT);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlFirstName());

                writer.WriteValue(kontrolaUzivatel.JMENO);
                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlSurname());

                writer.WriteValue(kontrolaUzivatel.PRIJMENI);
                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlPersonalNumber());

                writer.WriteValue(kontrolaUzivatel.OSOBNICISLO);
                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlPlace());

                writer.WriteValue(kontrola.MISTO_KONTROLY);
                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlDate());

                // CAS is converted to local time before formatting, in the same way as in the
                // suggested file name.
                writer.WriteValue(kontrola.CAS.ToLocalTime().ToString(ReportStrings.FormatDate()));
                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlTime());

                writer.WriteValue(kontrola.CAS.ToLocalTime().ToString(ReportStrings.FormatTime()));
                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlRoadType());

                // Any road type other than XmlValue1 or XmlValue2 is written as XmlRoadDefault, so
                // the element only ever holds one of three values.
                if (kontrola.TYP_SILNICE != ReportStrings.XmlValue1() && kontrola.TYP_SILNICE != ReportStrings.XmlValue2())
                {
                    writer.WriteValue(ReportStrings.XmlRoadDefault());
                }
                else
                {
                    writer.WriteValue(kontrola.TYP_SILNICE);
                }

                writer.WriteEndElement();
                writer.WriteEndElement();
                // The vehicle element is written from the car only; the trailer does not appear in
                // the XML.
                writer.WriteStartElement(ReportStrings.XmlVehicle());
                writer.WriteStartElement(ReportStrings.XmlPlate());

                if (vozidlo != null)
                {
                    writer.WriteValue(vozidlo.SPZ);
                }
                else
                {
                    writer.WriteValue(string.Empty);
                }

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlVehicleType());

                if (vozidlo != null)
                {
                    writer.WriteValue(vozidlo.DRUH);
                }
                else
                {
                    writer.WriteValue(string.Empty);
                }

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlCountryCode());

                if (vozidlo != null)
                {
                    writer.WriteValue(vozidlo.STATEVID);
                }
                else
                {
                    writer.WriteValue(string.Empty);
                }

                writer.WriteEndElement();
                writer.WriteEndElement();

                // Company data is taken only from the FRM fields of the control.
                writer.WriteStartElement(ReportStrings.XmlCompany());
                writer.WriteStartElement(ReportStrings.XmlName());

                writer.WriteValue(kontrola.FRM_NAZEV);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlCompanyId());

                writer.WriteValue(kontrola.FRM_ICO);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlCountryCode());

                writer.WriteValue(kontrola.FRM_STAT);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlAddress());
                writer.WriteStartElement(ReportStrings.XmlStreet());

                writer.WriteValue(kontrola.FRM_ULICE);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlCity());

                writer.WriteValue(kontrola.FRM_MESTO);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlCountry());

                writer.WriteValue(kontrola.FRM_STAT_STR);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlPostCode());

                writer.WriteValue(kontrola.FRM_PSC);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlContact());

                writer.WriteValue(kontrola.FRM_KONTAKT);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlEmail());

                // The company email element is always written empty.
                writer.WriteValue(string.Empty); //FRM_EMAIL

                writer.WriteEndElement();
                // These two calls close the company address and then the company.
                writer.WriteEndElement();
                writer.WriteEndElement();
                // Driver data comes from the driver control's own fields, not from its params.
                writer.WriteStartElement(ReportStrings.XmlDriver());
                writer.WriteStartElement(ReportStrings.XmlName());

                writer.WriteValue(kontrolaRidici.STR_RIDIC);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlBirthDate());

                // The birth date is formatted as stored, without ToLocalTime, unlike the control
                // and period times.
                writer.WriteValue(kontrolaRidici.DATNAROZ.ToString(ReportStrings.FormatDate()));

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlCardNumber());

                writer.WriteValue(kontrolaRidici.CISLOKARTY);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlPassport());

                writer.WriteValue(kontrolaRidici.CISLOPASU);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlCountryCode());

                writer.WriteValue(kontrolaRidici.STAT);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlAddress());
                writer.WriteStartElement(ReportStrings.XmlStreet());

                writer.WriteValue(kontrolaRidici.ULICE);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlCity());

                writer.WriteValue(kontrolaRidici.MESTO);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlCountry());

                writer.WriteValue(kontrolaRidici.STR_STAT);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlPostCode());

                writer.WriteValue(kontrolaRidici.PSC);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlContact());

                writer.WriteValue(kontrolaRidici.TELEFON);

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlEmail());

                writer.WriteValue(string.Empty); //EMAIL

                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();

                // The person element is filled from the three params set by the person text items.
                writer.WriteStartElement(ReportStrings.XmlPerson());
                writer.WriteStartElement(ReportStrings.XmlName());

                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.PersonName()));

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlCountryCode());

                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.PersonState()));

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlAddress());

                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.PersonAddress()));

                writer.WriteEndElement();
                writer.WriteEndElement();

                // The transport element holds domestic, passengers, tachograph and operation
                // values.
                writer.WriteStartElement(ReportStrings.XmlTransport());
                writer.WriteStartElement(ReportStrings.XmlDomestic());

                // FIR_VNITROSTATNI_BOOL true writes XmlValue1 and false writes XmlValue2.
                if (kontrola.FIR_VNITROSTATNI_BOOL == true)
                {
                    writer.WriteValue(ReportStrings.XmlValue1());
                }
                else
                {
                    writer.WriteValue(ReportStrings.XmlValue2());
                }

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlPassengers());

                // Here true writes XmlValue2 and false writes XmlValue1, so the mapping runs the
                // other way from the domestic element above.
                if (kontrola.FIR_OSOBY_BOOL == true)
                {
                    writer.WriteValue(ReportStrings.XmlValue2());
                }
                else
                {
                    writer.WriteValue(ReportStrings.XmlValue1());
                }

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlTachograph());

                // FlagSet gives XmlValue1 and any other TACHOGRAF value, digital and smart
                // included, gives XmlValue2; with no car the element is empty.
                if (vozidlo != null)
                {
                    if (vozidlo.TACHOGRAF == ReportStrings.FlagSet())
                    {
                        writer.WriteValue(ReportStrings.XmlValue1());
                    }
                    else
                    {
                        writer.WriteValue(ReportStrings.XmlValue2());
                    }
                }
                else
                {
                    writer.WriteValue(string.Empty);
                }

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlOperation());

                // The first operation with a non-empty param wins; when none is set the element is
                // written empty.
                if (kontrola.Params.GetString(ReportStrings.Operation1()) != string.Empty)
                {
                    writer.WriteValue(ReportStrings.XmlOperation1());
                }
                else if (kontrola.Params.GetString(ReportStrings.Operation2()) != string.Empty)
                {
                    writer.WriteValue(ReportStrings.XmlOperation2());
                }
                else if (kontrola.Params.GetString(ReportStrings.Operation3()) != string.Empty)
                {
                    writer.WriteValue(ReportStrings.XmlOperation3());
                }
                writer.WriteEndElement();
                writer.WriteEndElement();

                // Both ends of the checked period are converted to local time and split into date
                // and time elements.
                writer.WriteStartElement(ReportStrings.XmlPeriod());
                writer.WriteStartElement(ReportStrings.XmlFromDate());

                writer.WriteValue(kontrolaRidici.CAS_OD.ToLocalTime().ToString(ReportStrings.FormatDate()));

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlFromTime());

                writer.WriteValue(kontrolaRidici.CAS_OD.ToLocalTime().ToString(ReportStrings.FormatTime()));
                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlToDate());

                writer.WriteValue(kontrolaRidici.CAS_DO.ToLocalTime().ToString(ReportStrings.FormatDate()));

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlToTime());

                writer.WriteValue(kontrolaRidici.CAS_DO.ToLocalTime().ToString(ReportStrings.FormatTime()));

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlDays());

                // The number of checked days is written as stored on the driver control.
                writer.WriteValue(kontrolaRidici.ZKONTROL_DNU);

                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteStartElement(ReportStrings.XmlInfringements());

                // Each entry is "code" + ErrorSeparator + "note", as collected during
                // UpdateReport, so the list reflects the last rebuild.
                foreach (string row in errorList)
                {
                    // Example: if STR_LIST yields the two parts "A12" and "late", the infringement
                    // gets code "A12", an empty severity and description "late".
                    List<string> rowPair = r9XX.STR_LIST(row, ReportStrings.ErrorSeparator());

                    if (rowPair.Count == 2) //musí obsahovat 2 hodnoty, jinak se nezapisuje.
                    {
                        writer.WriteStartElement(ReportStrings.XmlInfringement());
                        writer.WriteStartElement(ReportStrings.XmlCode());

                        writer.WriteValue(rowPair[0]);

                        writer.WriteEndElement();
                        // The severity element is always written empty.
                        writer.WriteStartElement(ReportStrings.XmlSeverity());
                        writer.WriteEndElement();
                        writer.WriteStartElement(ReportStrings.XmlDescription());

                        writer.WriteValue(rowPair[1]);

                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                }

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlDeadline());

                // DateTime.MinValue in the deadline param means no deadline; the click handlers
                // store it when "not set" is ticked.
                if (kontrolaRidici.Params.GetDateTime(ReportStrings.DeadlineDate()) != DateTime.MinValue)
                {
                    writer.WriteStartElement(ReportStrings.XmlToDate());

                    // The deadline is formatted as stored, without ToLocalTime, unlike the control
                    // and period times.
                    writer.WriteValue(kontrolaRidici.Params.GetDateTime(ReportStrings.DeadlineDate()).ToString(ReportStrings.FormatDate()));
                    writer.WriteEndElement();
                    writer.WriteStartElement(ReportStrings.XmlToTime());

                    writer.WriteValue(kontrolaRidici.Params.GetDateTime(ReportStrings.DeadlineDate()).ToString(ReportStrings.FormatTime()));
                    writer.WriteEndElement();
                }
                else
                {
                    // Without a deadline, emptyDate is written so both date and time elements
                    // still carry a formatted value.
                    writer.WriteStartElement(ReportStrings.XmlToDate());

                    writer.WriteValue(emptyDate.ToString(ReportStrings.FormatDate()));

                    writer.WriteEndElement();
                    writer.WriteStartElement(ReportStrings.XmlToTime());

                    writer.WriteValue(emptyDate.ToString(ReportStrings.FormatTime()));

                    writer.WriteEndElement();
                }

                writer.WriteStartElement(ReportStrings.XmlDeadlineNotSet());
                // The "not set" flag is written as its stored string, whether or not a date was
                // written above.
                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.DeadlineNotSet()));

                writer.WriteEndElement();
                writer.WriteEndElement();

                // Only the stored note goes here, without the own errors that UpdateReport puts in
                // front of it on page 1.
                writer.WriteStartElement(ReportStrings.XmlNote());
                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.Note()));

                writer.WriteEndElement();
                // Result values are written exactly as stored in the driver control params.
                writer.WriteStartElement(ReportStrings.XmlResult());
                writer.WriteStartElement(ReportStrings.XmlResult1());

                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.Result1()));

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlResult2());

                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.Result2()));

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlResult3());

                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.Result3()));

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlResult4());

                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.Result4()));

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlResult5());

                writer.WriteValue(kontrolaRidici.Params.GetString(ReportStrings.Result5()));

                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteStartElement(ReportStrings.XmlFine());

                // The amount uses the current culture's number format, so 12.5 can come out as
                // "12,5". For example, POKUTA 1500 and MENA "EUR" give "1500" + FineSeparator +
                // "EUR".
                writer.WriteValue(kontrola.POKUTA.ToString() + ReportStrings.FineSeparator() + kontrola.MENA);

                writer.WriteEndElement();
                // The attachment list holds one attachment, built from the first export entry.
                writer.WriteStartElement(ReportStrings.XmlAttachments());
                writer.WriteStartElement(ReportStrings.XmlAttachment());

                writer.WriteStartElement(ReportStrings.XmlFileName());

                // The attachment name is KONTEXT_NAME + FileSeparator + CJ + PdfExtension.
                writer.WriteValue(exportData[0].KONTEXT_NAME + ReportStrings.FileSeparator() + kontrola.CJ.ToString() + ReportStrings.PdfExtension());

                writer.WriteEndElement();
                writer.WriteStartElement(ReportStrings.XmlFileData());

                // WriteString escapes text, which leaves Base64 characters unchanged.
                writer.WriteString(data);

                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                // Closes any elements still open and ends the document.
                writer.WriteEndDocument();
                // Flush pushes the buffered XML to the file before the using block disposes the
                // writer.
                writer.Flush();
            }
        }
    }
}
