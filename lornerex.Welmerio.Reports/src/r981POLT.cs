/*
 * Builds an inspection results protocol from a check record, its driver check, driver data,
 * vehicle, trailer and examiner record. MakeReport stores the inputs in fields, loads the
 * template, reads the user, users, car and trailer through one commander, seeds some texts on the
 * first run only, and then calls UpdateReport. UpdateReport clears the pages, saves pending user,
 * car and trailer edits, then adds the blocks in a fixed order and fills their values. The variant
 * field, chosen from the goods and persons flags, picks which subject and data blocks are added.
 * ActiveItemClicked routes each click by item name or lock id to a helper or toggles a flag on the
 * check, then rebuilds through UpdateReport unless a help item handled the click. Both later
 * methods read the fields that MakeReport sets.
 */
using System;
using System.Windows.Forms;
using lornerex.DBII;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.Report;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report protokol o vysledcich kontroly.
    /// </summary>
    public class r981POLT : milaBexReport
    {
        /// <summary>
        /// Does not call Init, so the template stays unset until MakeReport loads it.
        /// </summary>
        public r981POLT() : base () { }
        /// <summary>
        /// Loads the template at once; MakeReport calls Init again, so the template is loaded anew
        /// on every generation.
        /// </summary>
        public r981POLT(lornerex.App.bbLng lng) : base () { Init(); }

        /// <summary>
        /// Inicializace reportu.
        /// </summary>
        private void Init()
        {
            // Natahnu vzhled z resource.
            base.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(bbCONST.R981LOAD);
            // Lokalizace reportu
            base.Template.Localize(this.GetType(), null);
        }

        /// <summary>
        /// ID nazev reportu.
        /// </summary>
        public override string ReportID { get { return Identifier.Report981POLT; } }

        /// <summary>
        /// Nazev reportu.
        /// </summary>
        public override string ReportName { get { return (string)REPLNG.str926protokolovysledcichkontroly; } }

        /// <summary>
        /// Popisek reportu.
        /// </summary>
        public override string ReportDescription { get { return Identifier.Report981POLT_DESCRIPTION; } }

        /// <summary>
        /// Skupina reportu.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }

        /// <summary>
        /// Pracovni skupiny, ktere mohou report vyplnovat.
        /// </summary>
        public override string[] WorkGroups { get { return new string[] { Identifier.WorkGroupExaminer }; } }

        /// <summary>
        /// Ikona reportu.
        /// </summary>
        public override System.Drawing.Image ReportIcon { get { return bbREPICONS.r981POLT; } }

        /// <summary>
        /// Dostupne jazyky.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            // Only the English identifier returns true; every other language code is disabled for
            // this report.
            return language == Identifier.LanguageEnglish;
        }

        /// <summary>
        /// Pozadovane parametry.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // MakeReport reads Info, Kontrola, KontrolaRidici and DataDriver from the
                // parameter object, which matches these four requested types.
                return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo,
                                                                   milaBexReportParams.ReportParamType.Kontrola,
                                                                   milaBexReportParams.ReportParamType.KontrolaRidici,
                                                                   milaBexReportParams.ReportParamType.DataRidic, };
            }
        }

        /// <summary>
        /// Datovy zdroj.
        /// </summary>
        private bbDBAppInfo appInfo;

        /// <summary>
        /// Objekt Kontrola.
        /// </summary>
        private bbKONTROLA kontrola;

        /// <summary>
        /// Kontrola ridice.
        /// </summary>
        private bbKONTROLARIDICI kontrolaRidici;

        /// <summary>
        /// Vozidlo.
        /// </summary>
        private bbKONTROLAVOZIDLA car;

        /// <summary>
        /// Privesek.
        /// </summary>
        private bbKONTROLAVOZIDLA trailer;

        /// <summary>
        /// Nactena obsluha.
        /// </summary>
        private bbKONTROLAUZIVATEL user;

        /// <summary>
        /// Nactene obsluhy.
        /// </summary>
        private bbKONTROLAUZIVATEL[] users;

        /// <summary>
        /// Puvodni vozidlo.
        /// </summary>
        private long carId = 0;

        /// <summary>
        /// Puvodni privesek.
        /// </summary>
        private long trailerId = 0;

        /// <summary>
        /// Nactene parametry.
        /// </summary>
        private milaBexReportParams reportParams;

        /// <summary>
        /// Data ridice.
        /// </summary>
        private bbDataIVRidic dataDriver = new bbDataIVRidic();

        /// <summary>
        /// Vysledek vyhodnoceni.
        /// </summary>
        private AetrResult aetrResult;

        /// <summary>
        /// Starts as a non-null empty collection and is passed by ref to PrepareNorms on each
        /// UpdateReport; its Count then decides how the norm selector is checked and labelled.
        /// </summary>
        private AetrResults aetrResults = new AetrResults();

        /// <summary>
        /// Set to true when a vehicle item is clicked or a vehicle text is edited, so the next
        /// UpdateReport calls UpdateCar; the helper gets it by ref and can reset it.
        /// </summary>
        private bool carChanged = false;

        /// <summary>
        /// Trailer counterpart of carChanged: set by trailer item clicks and passed by ref to
        /// UpdateTrailer in UpdateReport.
        /// </summary>
        private bool trailerChanged = false;

        /// <summary>
        /// Raised by FirstInitText, XTextDB, XCheckDB and ItemDeleteDB through ref arguments; when
        /// true, UpdateReport calls UpdateUser before it fills any block.
        /// </summary>
        private bool userChanged = false;

        /// <summary>
        /// Passed by ref to XHelp only; when it is true after a click, the report is not rebuilt
        /// and the flag is reset for the next click.
        /// </summary>
        private bool helpHandled = false;

        /// <summary>
        /// Empty until the first UpdateReport. SetTransport may set it to Zarizeni or Majetek, and
        /// it then falls back to Majetek. It is never reset to empty, so clearing both the goods
        /// and persons flags keeps the last variant; for example, goods on gives Zarizeni, and
        /// turning goods off later still leaves Zarizeni.
        /// </summary>
        private string variant = string.Empty;

        /// <summary>
        /// Vygeneruje report z parametru.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportsparam)
        {
            // Vstupy
            appInfo = reportsparam.Info;
            // The inputs are kept in fields because UpdateReport and the click handler read them
            // long after this call returns.
            kontrola = reportsparam.Kontrola;
            kontrolaRidici = reportsparam.KontrolaRidici;
            dataDriver = reportsparam.DataDriver;
            reportParams = reportsparam;

            // The template is reloaded here even if the constructor already loaded it, so each
            // generation starts from the resource layout.
            Init();

            // All four loads share one commander, and the commander is disposed at the end of the
            // block. carId and trailerId are passed by ref so the helpers can set them, and
            // UpdateReport later compares them with the ids on the driver check to spot a changed
            // vehicle or trailer.
            using (bbDBCommander dbc = appInfo.Database.CreateCommander())
            {
                // Load uzivatel
                user = r9XX.LoadUser(dbc, kontrola);

                // Load obsluhy
                users = bbKONTROLAUZIVATEL.Load(dbc, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);

                // Load car
                car = r9XX.LoadCar(dbc, kontrolaRidici, ref carId);

                // Load trailer
                trailer = r9XX.LoadTrailer(dbc, kontrolaRidici, ref trailerId);
            }

            // The seeding flag is stored in the driver check params under ReportID plus
            // FirstInitText. An empty value means the texts were never seeded for this report;
            // once the flag is set, later MakeReport calls skip both FirstInitText calls.
            if (kontrolaRidici.Params.GetString(ReportID + Identifier.FirstInitText) == string.Empty)
            {
                // Seeds the user-bound sign, place, name and personal number keys; userChanged is
                // passed by ref, so a seeded value makes the next UpdateReport save the user.
                r9XX.FirstInitText(appInfo, kontrola, user, new string[] { Identifier.XSignDocks, Identifier.XPlaceInspectionDocks, Identifier.XSignDriverDocks, Identifier.XPersonalNumber, Identifier.XNameDocks }, ref userChanged);
                // Seeds the inspection date and mileage keys on the check record itself rather
                // than on the user.
                r9XX.FirstInitText(appInfo, kontrola, new string[] { Identifier.DateInspectionThe, Identifier.DateInspectionFrom, Identifier.DateInspectionTo, Identifier.MileageOdometerKM, Identifier.MileageTachometerKM });

                // The flag is written only after both seeding calls have run, so a call that
                // throws leaves the texts to be seeded again next time.
                kontrolaRidici.Params.SetString(ReportID + Identifier.FirstInitText, Identifier.Ano);
            }

            // The first rendering goes through the same path that every click later uses.
            UpdateReport();
        }

        /// <summary>
        /// Update.
        /// </summary>
        public void UpdateReport()
        {
            // The pages are cleared first because every click calls this method again; without it
            // the blocks would be appended after the previous output.
            this.Pages.ClearDocument();

            // Save uzivatel
            if (userChanged)
            {
                // user is passed by ref, so the helper may replace the record before the sign
                // block and the user values at the end read it.
                r9XX.UpdateUser(appInfo, ref user, ref userChanged);
            }

            // Zmena vozidla, save
            if (carId != kontrolaRidici.ID_KVOZIDLO)
            {
                // The driver check now points to a vehicle id other than the one loaded, so
                // UpdateCar gets car, carId and carChanged by ref and can swap them.
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carId, ref carChanged);
            }

            // Saves pending edits of the current vehicle; the null test skips the call when no
            // vehicle is loaded. Both calls can run in one pass if carChanged is still true after
            // the id swap.
            if (carChanged && car is object)
            {
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carId, ref carChanged);
            }

            // Zmena privesu, save
            if (trailerId != kontrolaRidici.ID_KPRIVES)
            {
                // Same as for the vehicle: a different ID_KPRIVES on the driver check lets
                // UpdateTrailer replace trailer and trailerId through ref.
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);
            }

            if (trailerChanged && trailer is object)
            {
                // Saves pending trailer edits, skipped when no trailer record is loaded.
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);
            }

            AddBlock(Identifier.BlockHeader);
            AddBlock(Identifier.BlockTexts);
            // Fills the transport flags and may set variant, so it has to run before the subject
            // and data block names are built from variant below.
            SetTransport();

            // With neither goods nor persons set and no earlier choice, the Majetek layout is
            // used.
            if (variant == string.Empty)
            {
                variant = Identifier.Majetek;
            }

            // These keys are prefixed with ReportID, so their stored values belong to this report
            // and not to other reports that use the same driver check.
            rXXX.SetValue(this, kontrolaRidici, ReportID + Identifier.Mileage);
            rXXX.SetValue(this, kontrolaRidici, ReportID + Identifier.IDVehicleEID);

            // Company, driver, vehicle, header, date and driver values are all written after the
            // header block exists, so their items can be found in the page.
            KontrolaReportValues.SetCompany(this, kontrola);
            KontrolaReportValues.SetDriver(this, kontrolaRidici, true);
            KontrolaReportValues.SetVehicles(this, car, trailer, true);
            KontrolaReportValues.SetHeader(this, kontrola, kontrolaRidici, car, user);
            SetDates();
            KontrolaReportValues.SetDriverValues(this, kontrolaRidici);

            // The block name is BlockSubject plus variant; for example, with goods set it is
            // BlockSubject + Zarizeni, and SetSubject then fills only four check items.
            AddBlock(Identifier.BlockSubject + variant);
            SetSubject();

            // The data block also follows variant, and SetData writes the item list that belongs
            // to it.
            AddBlock(Identifier.BlockData + variant);
            SetData();

            AddBlock(Identifier.BlockAttachments);
            SetAttachments();

            AddBlock(Identifier.BlockNorms);

            // PrepareNorms gets both results by ref: aetrResult is the single chosen evaluation,
            // or null, and aetrResults is the whole set.
            rXXX.PrepareNorms(this, dataDriver, kontrolaRidici, ref aetrResult, ref aetrResults);

            AetrMessages mes = new AetrMessages();

            // The selector check is on whenever at least one result exists; the single-result
            // branch below may switch it back off.
            if (aetrResults.Count > 0)
            {
                this.SetValue(Identifier.XNormSelect, Identifier.Check, true);
            }
            else
            {
                this.SetValue(Identifier.XNormSelect, Identifier.Check, false);
            }

            // When one result is chosen, its norm description is shown and its messages go to
            // GetMessOnce, limited to the driver check window from CAS_OD to CAS_DO.
            if (aetrResult is object)
            {
                this.SetValue(Identifier.XNormSelect, Identifier.Text, aetrResult.Norma.Description);

                rXXX.GetMessOnce(aetrResult.Messages, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO);
            }
            else if (aetrResults.Count == 1)
            {
                this.SetValue(Identifier.XNormSelect, Identifier.Check, false);
                this.SetValue(Identifier.XNormSelect, Identifier.Text, aetrResults[0].Norma.Description);
            }
            else
            {
                this.SetValue(Identifier.XNormSelect, Identifier.Text, rXXX.GetNormsDescription(aetrResults));
            }

            // The array lists the error items that SetAetrErrors fills from the evaluation and the
            // driver check.
            KontrolaReportValues.SetAetrErrors(this, aetrResult, aetrResults, kontrolaRidici, new string[] { Identifier.XNorm, Identifier.XNOTOnlyOne, Identifier.XNotDownloaded, Identifier.XPartiallyDownloaded, Identifier.XCheckDriverCard, });
            SetNormChecks();

            // Text waiting in XDescriptionDataFileStr is put in front of the protocol text with a
            // NewLine between them, then cleared so it is merged only once. For example, "A" and
            // "B" become "A", NewLine, "B", and the data string becomes empty.
            if (kontrolaRidici.Params.GetString(Identifier.XDescriptionDataFileStr) != string.Empty)
            {
                kontrolaRidici.Params.SetString(Identifier.XDescriptionFileProtocol, kontrolaRidici.Params.GetString(Identifier.XDescriptionDataFileStr) + Identifier.NewLine + kontrolaRidici.Params.GetString(Identifier.XDescriptionFileProtocol));
                kontrolaRidici.Params.SetString(Identifier.XDescriptionDataFileStr, string.Empty);
            }

            // The Trim test treats an error string of only whitespace as no error.
            string err = bbUNKact.LoadErr(kontrolaRidici);

            if (err.Trim() != string.Empty)
            {
                // Only the displayed value gets the label, separator and error text; the stored
                // XDescriptionFileProtocol param itself is left unchanged.
                this.SetValue(Identifier.XDescriptionFileProtocol, Identifier.Text, bbREPLNG.str941unitnameactivitieswithcode + Identifier.ErrorSeparator + err + Identifier.NewLine + kontrolaRidici.Params.GetString(Identifier.XDescriptionFileProtocol));
            }
            else
            {
                // Without errors the stored protocol text is shown as it is.
                r9XX.SetValue(this, kontrolaRidici, Identifier.XDescriptionFileProtocol);
            }

            r9XX.SetValue(this, kontrolaRidici, Identifier.TotalProcessed);

            r9XX.SetValue(this, kontrolaRidici, new string[] { Identifier.XMonth, Identifier.XYear, Identifier.XTime, Identifier.XDate, Identifier.XDateforms, });

            // The stored XSignImage value Ano selects the on text; any other value, including
            // empty, selects the off text.
            if (user.Params.GetString(Identifier.XSignImage) == Identifier.Ano)
            {
                this.SetValue(Identifier.XSignImage, Identifier.Text, Identifier.XSignImageOn);
            }
            else
            {
                this.SetValue(Identifier.XSignImage, Identifier.Text, Identifier.XSignImageOff);
            }

            // The sign block name follows the raw stored value, for example BlockSign + Ano when
            // the image is on, so the on and off layouts are separate blocks.
            AddBlock(Identifier.BlockSign + user.Params.GetString(Identifier.XSignImage));
            // The user-bound values are written after the sign block is added, because they sit in
            // that block.
            r9XX.UserSet(this, user);
            r9XX.UserPersNumberSet(this, user);
            r9XX.SetValue(this, user, new string[] { Identifier.XNameDocks, Identifier.XPersonalNumber });
        }

        /// <summary>
        /// Writes the six result checks, the seventh result, three regulation checks and three
        /// conclusion checks from the driver check params into the norms block.
        /// </summary>
        private void SetNormChecks()
        {
            r9XX.SetValue(this, kontrolaRidici, new string[] { Identifier.XResult1, Identifier.XResult2, Identifier.XResult3, Identifier.XResult4, Identifier.XResult5, Identifier.XResult6 });
            r9XX.SetValue(this, kontrolaRidici, new string[] { Identifier.XResult7 });
            r9XX.SetValue(this, kontrolaRidici, new string[] { Identifier.XRegulation1, Identifier.XRegulation2, Identifier.XRegulation3 });
            r9XX.SetValue(this, kontrolaRidici, new string[] { Identifier.XConclusion1, Identifier.XConclusion2, Identifier.XConclusion3 });
        }

        /// <summary>
        /// Fills the seven attachment check items from the driver check params.
        /// </summary>
        private void SetAttachments()
        {
            r9XX.SetValue(this, kontrolaRidici, new string[] { Identifier.XAttachment1, Identifier.XAttachment2, Identifier.XAttachment3, Identifier.XAttachment4, Identifier.XAttachment5, Identifier.XAttachment6, Identifier.XAttachment7 });
        }

        /// <summary>
        /// The Majetek list has sixteen items, including DigitalCable, programmingUnit and
        /// TheWorkOnFileExtraction. The other variant has fourteen, drops those three and adds
        /// OtherADPdevice, which matches the items of the data block for that variant.
        /// </summary>
        private void SetData()
        {
            if (variant == Identifier.Majetek)
            {
                r9XX.SetValue(this, kontrolaRidici, new string[] { Identifier.XManual, Identifier.XExaminationRecord, Identifier.XVIassembleranalyzer, Identifier.XRecordSensor, Identifier.XDigitalCable, Identifier.XRecompiledDigitalData, Identifier.XStarscomputers, Identifier.XCheckingComputer, Identifier.XprogrammingUnit, Identifier.XTheWorkOnFileExtraction, Identifier.XTheSoftware, Identifier.XOperationalGuidance, Identifier.XLogger, Identifier.XRFID, Identifier.XOther, Identifier.XnotCompleted });
            }
            else
            {
                r9XX.SetValue(this, kontrolaRidici, new string[] { Identifier.XManual, Identifier.XExaminationRecord, Identifier.XVIassembleranalyzer, Identifier.XRecordSensor, Identifier.XRecompiledDigitalData, Identifier.XOtherADPdevice, Identifier.XStarscomputers, Identifier.XCheckingComputer, Identifier.XTheSoftware, Identifier.XOperationalGuidance, Identifier.XLogger, Identifier.XRFID, Identifier.XOther, Identifier.XnotCompleted });
            }
        }

        /// <summary>
        /// Majetek shows nine subject checks; every other variant shows only the first four, from
        /// identification to text.
        /// </summary>
        private void SetSubject()
        {
            if (variant == Identifier.Majetek)
            {
                r9XX.SetValue(this, kontrolaRidici, new string[] { Identifier.XIdentification, Identifier.XTypeApproval, Identifier.XIntegrity, Identifier.XText, Identifier.XWriteCard, Identifier.XSerial, Identifier.XManufactureDate, Identifier.XTesting, Identifier.XLast });
            }
            else
            {
                r9XX.SetValue(this, kontrolaRidici, new string[] { Identifier.XIdentification, Identifier.XTypeApproval, Identifier.XIntegrity, Identifier.XText });
            }
        }

        /// <summary>
        /// Each flag becomes Ano or empty. Goods sets variant to Zarizeni and persons sets it to
        /// Majetek; because persons is tested second, Majetek wins if both flags are true. The
        /// click handler keeps the two flags exclusive when one is turned on.
        /// </summary>
        private void SetTransport()
        {
            if (kontrola.FIR_VNITROSTATNI_BOOL)
            {
                this.SetValue(Identifier.XDomestic, Identifier.Text, Identifier.Ano);
            }
            else
            {
                this.SetValue(Identifier.XDomestic, Identifier.Text, string.Empty);
            }

            if (kontrola.FIR_MEZINARODNI_BOOL)
            {
                this.SetValue(Identifier.XInternational, Identifier.Text, Identifier.Ano);
            }
            else
            {
                this.SetValue(Identifier.XInternational, Identifier.Text, string.Empty);
            }

            if (kontrola.FIR_ZBOZI_BOOL)
            {
                this.SetValue(Identifier.XGoods, Identifier.Text, Identifier.Ano);
                variant = Identifier.Zarizeni;
            }
            else
            {
                this.SetValue(Identifier.XGoods, Identifier.Text, string.Empty);
            }

            if (kontrola.FIR_OSOBY_BOOL)
            {
                this.SetValue(Identifier.XPerson, Identifier.Text, Identifier.Ano);
                variant = Identifier.Majetek;
            }
            else
            {
                this.SetValue(Identifier.XPerson, Identifier.Text, string.Empty);
            }

            if (kontrola.FIR_VLASTNI_BOOL)
            {
                this.SetValue(Identifier.XOwn, Identifier.Text, Identifier.Ano);
            }
            else
            {
                this.SetValue(Identifier.XOwn, Identifier.Text, string.Empty);
            }

            if (kontrola.FIR_CIZI_BOOL)
            {
                this.SetValue(Identifier.XForeign, Identifier.Text, Identifier.Ano);
            }
            else
            {
                this.SetValue(Identifier.XForeign, Identifier.Text, string.Empty);
            }
        }

        /// <summary>
        /// Writes the inspection date and odometer values stored on the check record into the
        /// header items.
        /// </summary>
        private void SetDates()
        {
            r9XX.SetValue(this, kontrola, new string[] { Identifier.DateInspectionThe, Identifier.DateInspectionFrom, Identifier.DateInspectionTo, Identifier.MileageOdometerKM });
        }

        /// <summary>
        /// Obsluha kliknuti na aktivni prvek.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // The tests are independent ifs with no else, so an item that matches several tests,
            // by name and by lock id, runs every matching action before the single rebuild at the
            // end.
            if (item.Name == Identifier.XDriverHelp)
            {
                // Events are raised with null arguments; the listener decides what to open.
                DoReportEvent(Identifier.EventDriver, null);
            }
            if (item.Name == Identifier.XInspectionHelp || item.Name == Identifier.XInspection1 || item.Name == Identifier.XInspection2 || item.Name == Identifier.XInspection3)
            {
                DoReportEvent(Identifier.EventInspection, null);
            }
            if (item.Name == Identifier.XCarHelp || item.Name == Identifier.XCar1 || item.Name == Identifier.XCar2 || item.Name == Identifier.XCar3 || item.Name == Identifier.XCar4 || item.Name == Identifier.XCar5 || item.Name == Identifier.XCar6)
            {
                // Setting carChanged after the event makes the next UpdateReport save the vehicle
                // through UpdateCar.
                DoReportEvent(Identifier.EventCar, null);
                carChanged = true;
            }
            if (item.Name == Identifier.XTrailerHelp || item.Name == Identifier.XTrailer1 || item.Name == Identifier.XTrailer2 || item.Name == Identifier.XTrailer3 || item.Name == Identifier.XTrailer4 || item.Name == Identifier.XTrailer5)
            {
                // Same for the trailer: the flag makes UpdateReport call UpdateTrailer.
                DoReportEvent(Identifier.EventTrailer, null);
                trailerChanged = true;
            }
            if (item.Name == Identifier.XEventItem1)
            {
                DoReportEvent(Identifier.EventItem1, null);
            }
            if (item.Name == Identifier.XEventItem2)
            {
                DoReportEvent(Identifier.EventItem2, null);
            }
            if (item.LockID == Identifier.DateLock)
            {
                // This test uses LockID, not Name, so every item locked to DateLock edits the
                // check date in DateFormat.
                r9XX.XDate(kontrola, item.LockID, Identifier.DateFormat);
            }
            if (item.Name == Identifier.XDateClear)
            {
                // Clears the date linked to DateLock on the check record.
                r9XX.XDateClear(kontrola, Identifier.DateLock);
            }
            if (item.Name == Identifier.XPlaceInspectionDocks)
            {
                // The inspection place for documents is stored on the user record; userChanged
                // comes back by ref and makes the next UpdateReport save the user.
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }
            if (item.Name == Identifier.XPlaceInspection)
            {
                // XText keeps the value on the driver check, while XTextDB above writes through
                // appInfo to a database record.
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XRefObjectProcessing)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XCarText1)
            {
                // Vehicle texts are edited through the database helper with carChanged by ref, so
                // the vehicle is saved on the rebuild.
                rXXX.XTextDB(appInfo, car, item.Name, ref carChanged);
            }
            if (item.Name == Identifier.XCarText2)
            {
                rXXX.XTextDB(appInfo, car, item.Name, ref carChanged);
            }
            if (item.Name == Identifier.MileageTachometerKM)
            {
                // Tachometer mileage, like the dates below, is stored on the check record and not
                // on the driver check.
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == Identifier.XCarText3)
            {
                rXXX.XTextDB(appInfo, car, item.Name, ref carChanged);
            }
            if (item.Name == Identifier.DateInspectionThe)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == Identifier.DateInspectionFrom)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == Identifier.DateInspectionTo)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == Identifier.MileageOdometerKM)
            {
                rXXX.XText(kontrola, item.Name);
            }
            // Clicking goods turns it off if it is on. Turning it on also clears persons, so the
            // two flags never end up both true from here. For example, goods false and persons
            // true, then a click on goods, gives goods true and persons false, and SetTransport
            // then picks Zarizeni.
            if (item.Name == Identifier.XGoods)
            {
                if (kontrola.FIR_ZBOZI_BOOL)
                {
                    kontrola.FIR_ZBOZI_BOOL = false;
                }
                else
                {
                    kontrola.FIR_ZBOZI_BOOL = true;
                    kontrola.FIR_OSOBY_BOOL = false;
                }
            }
            // Mirror of goods: turning persons on clears goods, which leads SetTransport to pick
            // Majetek.
            if (item.Name == Identifier.XPerson)
            {
                if (kontrola.FIR_OSOBY_BOOL)
                {
                    kontrola.FIR_OSOBY_BOOL = false;
                }
                else
                {
                    kontrola.FIR_OSOBY_BOOL = true;
                    kontrola.FIR_ZBOZI_BOOL = false;
                }
            }
            // Domestic and international are made exclusive in the same way: turning one on clears
            // the other, and turning one off leaves the other unchanged.
            if (item.Name == Identifier.XDomestic)
            {
                if (kontrola.FIR_VNITROSTATNI_BOOL)
                {
                    kontrola.FIR_VNITROSTATNI_BOOL = false;
                }
                else
                {
                    kontrola.FIR_VNITROSTATNI_BOOL = true;
                    kontrola.FIR_MEZINARODNI_BOOL = false;
                }
            }
            if (item.Name == Identifier.XInternational)
            {
                if (kontrola.FIR_MEZINARODNI_BOOL)
                {
                    kontrola.FIR_MEZINARODNI_BOOL = false;
                }
                else
                {
                    kontrola.FIR_MEZINARODNI_BOOL = true;
                    kontrola.FIR_VNITROSTATNI_BOOL = false;
                }
            }
            // Own and foreign follow the same pattern: turning one on clears the other.
            if (item.Name == Identifier.XOwn)
            {
                if (kontrola.FIR_VLASTNI_BOOL)
                {
                    kontrola.FIR_VLASTNI_BOOL = false;
                }
                else
                {
                    kontrola.FIR_VLASTNI_BOOL = true;
                    kontrola.FIR_CIZI_BOOL = false;
                }
            }
            if (item.Name == Identifier.XForeign)
            {
                if (kontrola.FIR_CIZI_BOOL)
                {
                    kontrola.FIR_CIZI_BOOL = false;
                }
                else
                {
                    kontrola.FIR_CIZI_BOOL = true;
                    kontrola.FIR_VLASTNI_BOOL = false;
                }
            }
            if (item.Name == Identifier.XIdentification)
            {
                // Subject, data, attachment, result, regulation and conclusion checks all go to
                // XCheck with the item name as the key on the driver check params.
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XTypeApproval)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XIntegrity)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XText)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XWriteCard)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XSerial)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XManufactureDate)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XTesting)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XLast)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XManual)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XExaminationRecord)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XVIassembleranalyzer)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XRecordSensor)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XDigitalCable)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XRecompiledDigitalData)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XOtherADPdevice)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XStarscomputers)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XCheckingComputer)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XprogrammingUnit)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XTheWorkOnFileExtraction)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XTheSoftware)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XOperationalGuidance)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XLogger)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XRFID)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XOther)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XnotCompleted)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XAttachment1)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XAttachment2)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XAttachment3)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XAttachment4)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XAttachment5)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XAttachment6)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XAttachment7)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XResult1)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XResult2)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XResult3)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XResult4)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XResult5)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XResult6)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XResult7)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XNorm)
            {
                // The evaluation error items pass aetrResult as well, so XCheckErr can use the
                // current evaluation; it is null when no single result is chosen.
                r9XX.XCheckErr(aetrResult, kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XPartiallyDownloaded)
            {
                r9XX.XCheckErr(aetrResult, kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XNOTOnlyOne)
            {
                r9XX.XCheckErr(aetrResult, kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XNotDownloaded)
            {
                r9XX.XCheckErr(aetrResult, kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XCheckDriverCard)
            {
                r9XX.XCheckErr(aetrResult, kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XResultOther)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XRegulation1)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XRegulation2)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XRegulation3)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XConclusion1)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XConclusion2)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XConclusion3)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.TotalProcessed)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XDescriptionFileProtocol)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XNormSelect)
            {
                // The norm list is built from both evaluation results, and the selection is kept
                // on the driver check under NormParam.
                r9XX.XCombo(kontrolaRidici, Identifier.NormParam, rXXX.GetNormsList(ReportID, aetrResult, aetrResults));
            }
            if (item.Name == Identifier.XPrint)
            {
                // Opens a modal preview of the r934UNKAct report made from the same check, driver
                // check and driver data, with bbStorage.TemporaryCSVFile as the second argument.
                // The using block disposes the form once the dialog closes, and the report is then
                // rebuilt as for any other click.
                using (frmbbReportPreview prev = new frmbbReportPreview(new r934UNKAct(appInfo, kontrola, kontrolaRidici, dataDriver), bbStorage.TemporaryCSVFile))
                {
                    prev.ShowDialog();
                }
            }
            if (item.Name == Identifier.XMonth)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XYear)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XTime)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XDate)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XDateforms)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == Identifier.XSignImage)
            {
                // The sign image switch is stored on the user record; this stored value picks the
                // sign block in UpdateReport.
                r9XX.XCheckDB(appInfo, user, item.Name, ref userChanged);
            }
            if (item.Name == Identifier.XExaminerApproval)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == Identifier.XsendDT)
            {
                // The XsendDT button edits the XSignDocks key rather than its own name, so the
                // value lands where the sign block reads it.
                rXXX.XTextDB(appInfo, user, Identifier.XSignDocks, ref userChanged);
            }
            if (item.Name == Identifier.XclearDT)
            {
                // The clear buttons delete user keys: XclearDT removes XSignDocks and XclearT
                // removes XSignDriverDocks, each raising userChanged by ref.
                r9XX.ItemDeleteDB(appInfo, user, Identifier.XSignDocks, ref userChanged);
            }
            if (item.Name == Identifier.XSignDriverDocks)
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }
            if (item.Name == Identifier.XclearT)
            {
                r9XX.ItemDeleteDB(appInfo, user, Identifier.XSignDriverDocks, ref userChanged);
            }
            if (item.Name == Identifier.XNameDocks)
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }
            if (item.Name == Identifier.XPersonalNumber)
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }
            // help
            if (item.Name == Identifier.XUnitNameSave)
            {
                // These help calls are the only ones that can set helpHandled, so only they can
                // stop the rebuild below.
                rXXX.XHelp(Identifier.XUnitNameHelp, ref helpHandled);
            }
            if (item.Name == Identifier.XGenerateXMLHelp)
            {
                rXXX.XHelp(Identifier.XGenerateXML, ref helpHandled);
            }
            if (item.Name == Identifier.XProtocolCDSave)
            {
                rXXX.XHelp(Identifier.XProtocolCDHelp, ref helpHandled);
            }
            if (item.Name == Identifier.XOtherHelp)
            {
                rXXX.XHelp(Identifier.XOtherHelpText, ref helpHandled);
            }
            if (item.LockID == Identifier.XSignPlace)
            {
                // This is matched by lock id, so every item locked to XSignPlace shows the help
                // under that key.
                rXXX.XHelp(item.LockID, ref helpHandled);
            }

            // A help click leaves the current pages as they are; any other click rebuilds them
            // from the updated records.
            if (helpHandled == false)
            {
                UpdateReport();
            }
            else
            {
                // The flag is reset so that the next click rebuilds the report again.
                helpHandled = false;
            }
        }
    }

}
