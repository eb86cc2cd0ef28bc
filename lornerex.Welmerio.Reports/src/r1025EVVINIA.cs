/*
 * Builds an interactive report form for one driver from a control record, that driver's control
 * entry and the driver's recorded data, enabled only for the language matching bbC4iTexts.LNG_ENG.
 * MakeReport stores the parameters in fields, loads the control user, co-driver, car and trailer
 * through one database commander, seeds default texts the first time the driver is seen, and then
 * calls UpdateReport. UpdateReport saves pending edits of the linked records, clears the pages and
 * rebuilds the form block by block, choosing one of two layouts through blockSuffix.
 * ActiveItemClicked routes each clicked item by name to an edit, event or help helper and then
 * rebuilds the whole form, unless a helper asked to skip that one rebuild.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
    public class r1025EVVINIA : milaBexReport
    {
        /// <summary>
        /// Application context with the database; it is taken from the parameters in MakeReport and
        /// passed to every helper that writes to the database.
        /// </summary>
        bbDBAppInfo appInfo;
        /// <summary>
        /// The control record. Its fields and Params bag hold most editable values, and its
        /// FIR_OSOBY_BOOL and FIR_ZBOZI_BOOL flags choose the layout variant on every rebuild.
        /// </summary>
        bbKONTROLA control;
        /// <summary>
        /// driver comes from the parameters. coDriver is loaded through the driver and can be null;
        /// UpdateCoDriver then blanks the co-driver fields.
        /// </summary>
        bbKONTROLARIDICI driver, coDriver;
        /// <summary>
        /// Loaded through the driver like coDriver. Either can be null, and the render and update
        /// code checks for that before using them.
        /// </summary>
        bbKONTROLAVOZIDLA car, trailer;
        bbDataIVRidic dataDriver;
        milaBexReportParams reportParams;
        /// <summary>
        /// Every user row loaded for this control and its user. Each row adds one eStart block near
        /// the end of the form.
        /// </summary>
        bbKONTROLAUZIVATEL[] controlUsers;
        /// <summary>
        /// The single user row returned by r9XX.LoadUser. Its Params hold FIR_SPZ and the texts
        /// edited through bNameDriver and rOdpocetJmeno.
        /// </summary>
        bbKONTROLAUZIVATEL controlUser;        
        /// <summary>
        /// Help and setting helpers receive this by ref. When it comes back true, ActiveItemClicked
        /// skips the rebuild and resets the flag, so it suppresses exactly one rebuild.
        /// </summary>
        bool skipUpdate;
        /// <summary>
        /// Ids of the currently loaded linked records, filled by ref in MakeReport. UpdateReport
        /// compares them with the driver's ID_KSPOLUJEZDEC, ID_KVOZIDLO and ID_KPRIVES to notice
        /// that the driver now points to another record.
        /// </summary>
        long coDriverId, carId, trailerId;
        /// <summary>
        /// Dirty flags. Click handlers set them directly or pass them by ref to database edit
        /// helpers, and UpdateReport hands them to the matching update helper before rendering.
        /// </summary>
        bool coDriverChanged, userChanged, carChanged, trailerChanged;
        /// <summary>
        /// Either C3Texts.Txt or empty. It is appended to the start and middle block names and
        /// passed to the checkbox helpers, so the layout and the set of fields that get filled
        /// always follow the same variant.
        /// </summary>
        string blockSuffix = string.Empty;
        bbUZIVATEL user = new bbUZIVATEL();
        /// <summary>
        /// Passed by ref with aetrResult to rXXX.PrepareNorms on every rebuild, so the helper can
        /// replace either of them.
        /// </summary>
        AetrResults aetrResults = new AetrResults();
        AetrResult aetrResult;
        public r1025EVVINIA()
        {
        }
        /// <summary>
        /// Loads the template at construction; the language argument is not read in this body.
        /// </summary>
        public r1025EVVINIA(bbLng lng)
        {
            LoadTemplate(bbRes.Report());
        }
        /// <summary>
        /// Parses a new template document from the resource bytes and localizes it for this report
        /// type. MakeReport calls it again, so each MakeReport starts from an unfilled template
        /// rather than from the last rendered one.
        /// </summary>
        void LoadTemplate(byte[] data)
        {
            this.Template = bbReportItemDocument.LoadFromResource(data);
            this.Template.Localize(this.GetType());
        }
        #region bbReports Members
        /// <summary>
        /// Besides identifying the report, this value prefixes the Params key of the title text in
        /// MakeReport, so changing it makes every driver look unseen and the default texts get
        /// seeded again.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return bbC4iTexts.ID1025;
            }
        }
        public override string ReportName
        {
            get
            {
                return bbC4iTexts.Name1025;
            }
        }
        public override string ReportDescription
        {
            get
            {
                return bbC4iTexts.Desc1025;
            }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                // A new group object is created on each read.
                return new grpExpired();
            }
        }
        public override string[] WorkGroups
        {
            get
            {
                return new string[] { bbC4iTexts.Edit990 };
            }
        }
        public override Image ReportIcon
        {
            get
            {
                return bbRes.EVVINIA();
            }
        }
        protected override bool LanguageEnabledCode(string language)
        {
            // Plain string equality: only the exact LNG_ENG code enables the report.
            return language == bbC4iTexts.LNG_ENG;
        }
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // These are the four parameters MakeReport reads (Info, Kontrola, KontrolaRidici,
                // DataDriver). MakeReport dereferences Info, Kontrola and KontrolaRidici without
                // null checks, so the caller must supply them.
                return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic };
            }
        }
        /// <summary>
        /// Entry point for a fresh render. It stores the parameters, reloads the template, loads
        /// the linked records once, seeds first-run defaults and then delegates all drawing to
        /// UpdateReport, which is also the method every click handler reruns.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            appInfo = reportparams.Info;
            control = reportparams.Kontrola;
            dataDriver = reportparams.DataDriver;
            driver = reportparams.KontrolaRidici;
            reportParams = reportparams;

            // Reloads the template even if the constructor already loaded it, so a second
            // MakeReport on the same instance does not keep blocks from the previous run.
            LoadTemplate(bbRes.Report());

            //*Load from DB
            using (bbDBCommander dbc = appInfo.Database.CreateCommander())
            {
                user = bbUZIVATEL.LoadByID(dbc, control.ID_UZIVATEL);

                // controlUser and controlUsers come from separate loads: the first feeds the
                // FIR_SPZ and signature fields, and the second feeds the repeated eStart blocks.
                controlUser = r9XX.LoadUser(dbc, control);
                controlUsers = bbKONTROLAUZIVATEL.Load(dbc, control.ID_KONTROLA, control.ID_UZIVATEL);

                // Each loader also writes the loaded record's id into the ref field. UpdateReport
                // uses that id later to detect that the driver has been linked to a different
                // record.
                coDriver = r9XX.LoadCoDriver(dbc, driver, ref coDriverId);
                car = r9XX.LoadCar(dbc, driver, ref carId);
                trailer = r9XX.LoadTrailer(dbc, driver, ref trailerId);
            }
            // An empty title entry in the driver's Params marks the first render for this driver.
            // The block seeds the user's default texts for dopFIR_ZBOZI_TYP and FIR_SPZ (possibly
            // setting userChanged by ref) and writes the title, so later renders skip it.
            if (driver.Params.GetString(ReportID + C3Texts.TitleText) == string.Empty)
            {
                r9XX.FirstInitText(appInfo, control, controlUser, new string[] { C3Texts.dopFIR_ZBOZI_TYP, C3Texts.FIR_SPZ }, ref userChanged);

                // The stored value is CAP.bPoSoD followed by a full stop; any non-empty value here
                // blocks re-seeding.
                driver.Params.SetString(ReportID + C3Texts.TitleText, CAP.bPoSoD + ".");
            }

            // If the seeding above set userChanged, the first step of UpdateReport saves the user
            // before rendering.
            UpdateReport();
        }
        #endregion
        #region Update
        /// <summary>
        /// Full rebuild: it first brings the linked records in line with the driver and the dirty
        /// flags, then clears the pages and appends blocks in a fixed order: start, middle, one
        /// eStart per control user, eEnd and the last block. Fields are filled after the block that
        /// holds them is added.
        /// </summary>
        public void UpdateReport()
        {
            // Saves pending edits of the control user before its Params are rendered; the helper
            // receives the record and the flag by ref.
            if (userChanged)
            {
                r9XX.UpdateUser(appInfo, ref this.controlUser, ref this.userChanged);
            }
            // A mismatch means the driver now points to another co-driver. The helper receives the
            // record, the id and the flag by ref, so it can replace all three.
            if (coDriverId != driver.ID_KSPOLUJEZDEC)
            {
                r9XX.UpdateCoDriver(appInfo, driver, ref coDriver, ref coDriverId, ref coDriverChanged);
            }
            // A flag set by a click runs the same helper, but only when a co-driver is loaded;
            // with a null record this method leaves the flag untouched.
            if (coDriverChanged)
            {
                if (coDriver != null)
                {
                    r9XX.UpdateCoDriver(appInfo, driver, ref coDriver, ref coDriverId, ref coDriverChanged);
                }
            }
            // Same id check and flag handling as for the co-driver, applied to the car.
            if (carId != driver.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(appInfo, driver, ref car, ref carId, ref carChanged);
            }
            if (carChanged)
            {
                if (car != null)
                {
                    r9XX.UpdateCar(appInfo, driver, ref car, ref carId, ref carChanged);
                }
            }
            // Same pattern for the trailer, compared against ID_KPRIVES.
            if (trailerId != driver.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(appInfo, driver, ref trailer, ref trailerId, ref trailerChanged);
            }
            if (trailerChanged)
            {
                if (trailer != null)
                {
                    r9XX.UpdateTrailer(appInfo, driver, ref trailer, ref trailerId, ref trailerChanged);
                }
            }

            // Everything is drawn again from scratch on each update. The AddBlock calls below
            // append in sequence, so their order in this method is the page order.
            this.Pages.ClearDocument();
            // FIR_ZBOZI_BOOL overrides FIR_OSOBY_BOOL. OSOBY true and ZBOZI false gives
            // C3Texts.Txt; both true, or OSOBY false, gives an empty suffix.
            if (control.FIR_OSOBY_BOOL)
            {
                blockSuffix = C3Texts.Txt;
            }
            else
            {
                blockSuffix = string.Empty;
            }
            if (control.FIR_ZBOZI_BOOL)
            {
                blockSuffix = string.Empty;
            }

            // The start block is chosen by the suffix, for example bStart alone when the suffix is
            // empty. The traffic, firm, people, control and vehicle fields below are filled into
            // it.
            AddBlock(C3Texts.bStart + blockSuffix);

            UpdateTraffic();

            UpdateFirm();
            UpdateDriver();
            UpdateCoDriver();
            UpdateKon();
            UpdateCar();
            UpdateTrailer();

            // Fills the rOdpocetMaxDoby field from the driver.
            rXXX.SetValue(this, driver, LNG_CAS.rOdpocetMaxDoby);

            // Evaluates the driver's data into the aetrResult fields; the messages below are
            // reduced with GetMessOnce to those for the checked interval driver.CAS_OD to
            // driver.CAS_DO.
            rXXX.PrepareNorms(this, dataDriver, driver, ref aetrResult, ref aetrResults);

            AetrMessages messages = rXXX.GetMessOnce(dataDriver.Aetr.Messages, driver.CAS_OD, driver.CAS_DO);
            AetrMessages messusr = rXXX.GetMessOnceUser(dataDriver.Aetr, driver.CAS_OD, driver.CAS_DO);

            // Two sources tick checkboxes: messages from the recorded data and user-level
            // messages. Both receive blockSuffix, so they target the fields of the active variant.
            r9XX.UpdateCheckboxs(this, messages, driver, blockSuffix);
            r9XX.UpdateCbxByMessUser(this, messusr, driver, blockSuffix);

            UpdateCheckPG1();

            //*Typ
            if (blockSuffix == string.Empty)
            {
                r9XX.SetValue(this, driver, new string[] { LNG_CAS.Spka, LNG_CAS.Traktorovy, LNG_CAS.Tahac });

                this.SetValue(C3Texts.pekzad, C3Texts.S, control.Params.GetString(C3Texts.pekzad));

                UpdateTrailer();

                r9XX.SetValue(this, driver, new string[] { LNG_CAS.FIR_TRAZAV, LNG_CAS.FIR_TRAPOD, LNG_CAS.FIR_TRAKAMAXPNS });
            }
            else
            {
                r9XX.SetValue(this, driver, new string[] { LNG_CAS.Spka, LNG_CAS.Traktorovy });

                r9XX.SetValue(this, control, new string[] { LNG_CAS.RidicInfo, LNG_CAS.RidicVahzlW, LNG_CAS.RidicVzvazT });

                // Written only when a value is stored, so an empty value leaves the template's own
                // content in the field.
                if (control.Params.GetString(LNG_CAS.dopFIR_SECNAVRAT) != string.Empty)
                {
                    this.SetValue(LNG_CAS.dopFIR_SECNAVRAT, C3Texts.S, control.Params.GetString(LNG_CAS.dopFIR_SECNAVRAT));
                }
            }
            // Middle block of the same variant; the second group of checkboxes and the signature
            // fields below belong to it.
            AddBlock(C3Texts.bMiddle + blockSuffix);

            rXXX.SetValue(this, driver, LNG_CAS.rOdpocetOznamU);

            r9XX.SetValue(this, driver, new string[] { LNG_CAS.Absence, LNG_CAS.Nehodove, LNG_CAS.Chybejici, LNG_CAS.Poruseni, LNG_CAS.Pokuty, LNG_CAS.HistoricNehody, LNG_CAS.HistoricDodatky, LNG_CAS.HistoricChyby, LNG_CAS.HistoricPoruseni, LNG_CAS.HistoricPokuty });

            // Only the Txt variant fills Tahac, PokutyUkladane and PokutyPro here; the empty
            // variant filled Tahac in the start block.
            if (blockSuffix != string.Empty)
            {
                r9XX.SetValue(this, driver, new string[] { LNG_CAS.Tahac, LNG_CAS.PokutyUkladane, LNG_CAS.PokutyPro });
            }
            UpdateCheckPG2();

            this.SetValue(C3Texts.fBigRadioSigned, C3Texts.S, control.Params.GetString(C3Texts.fBigRadioSigned));

            r9XX.UserSet(this, controlUser);
            r9XX.UserPersNumberSet(this, controlUser);
            //Datum podpisu
            if (control.Params.GetDateTime(LNG_CAS.dopFIR_PODPISDATUM) == DateTime.MinValue)
            {
                this.SetValue(LNG_CAS.dopFIR_PODPISDATUM, C3Texts.S, control.CAS.ToLocalTime().ToShortDateString());
                this.SetValue(LNG_CAS.dopFIR_PODPISCHECKED, C3Texts.B, false);
            }
            else
            {
                this.SetValue(LNG_CAS.dopFIR_PODPISDATUM, C3Texts.S, control.Params.GetDateTime(LNG_CAS.dopFIR_PODPISDATUM).ToShortDateString());
                this.SetValue(LNG_CAS.dopFIR_PODPISCHECKED, C3Texts.B, true);
            }

            // Adds one eStart block per user row and fills it right after adding it. With three
            // rows there are three blocks, each with its own name and personal number; with no
            // rows only the closing blocks follow.
            if (controlUsers.Length != 0)
            {
                foreach (bbKONTROLAUZIVATEL c in controlUsers)
                {
                    AddBlock(C3Texts.eStart);
                    this.SetValue(LNG_CAS.dopFIR_OZNAM_PRIJMENI, C3Texts.S, c.STR_KONTROLAKONTROLAUZIVATEL);
                    this.SetValue(LNG_CAS.dopFIR_OZNAM_PERCISLO, C3Texts.S, c.OSOBNICISLO);
                }
            }

            AddBlock(C3Texts.eEnd);
            // The closing blocks are always appended. The result description below is filled after
            // them, and only when a stored value exists.
            AddBlock(rXXX.FIR_LastBlockResource0);

            if (driver.Params.GetString(LNG_CAS.rOdpocetVysledykPopis) != string.Empty)
            {
                this.SetValue(LNG_CAS.rOdpocetVysledykPopis, C3Texts.S, driver.Params.GetString(LNG_CAS.rOdpocetVysledykPopis));
            }
        }
        /// <summary>
        /// Maps the two traffic flags of the control to one text. Exactly one of the four
        /// conditions holds, so exactly one SetValue runs.
        /// </summary>
        public void UpdateTraffic()
        {
            //*Vnitrostatni/Vnitrostatni + mezinarodni/Mezinarodni/Nikde
            if (control.FIR_VNITROSTATNI_BOOL && control.FIR_MEZINARODNI_BOOL == true)
            {
                // Both flags true and both false show the same combined text; only one flag set
                // shows that single text.
                SetValue(LNG_CAS.FIR_TRANSPOTR_TYPE, C3Texts.S, LNG_REPL.DopVnitrostatniAMezinarodni);
            }
            if (control.FIR_VNITROSTATNI_BOOL && !control.FIR_MEZINARODNI_BOOL)
            {
                SetValue(LNG_CAS.FIR_TRANSPOTR_TYPE, C3Texts.S, (string)REPLNG.DopVnitrostatni);
            }
            if (!control.FIR_VNITROSTATNI_BOOL && control.FIR_MEZINARODNI_BOOL)
            {
                SetValue(LNG_CAS.FIR_TRANSPOTR_TYPE, C3Texts.S, (string)REPLNG.DopMezinarodni);
            }
            if (!control.FIR_VNITROSTATNI_BOOL && !control.FIR_MEZINARODNI_BOOL)
            {
                SetValue(LNG_CAS.FIR_TRANSPOTR_TYPE, C3Texts.S, LNG_REPL.DopVnitrostatniAMezinarodni);
            }
            //*Prepravy/Vlastni/Cizi
            if (control.FIR_VLASTNI_BOOL && control.FIR_CIZI_BOOL)
            {
                SetValue(LNG_CAS.FIR_VLASTNICIZI, C3Texts.S, (string)REPLNG.DopVlastni + LNG_CAS.SlashAX + (string)REPLNG.DopCizi);
            }
            if (control.FIR_VLASTNI_BOOL && !control.FIR_CIZI_BOOL)
            {
                SetValue(LNG_CAS.FIR_VLASTNICIZI, C3Texts.S, (string)REPLNG.DopVlastni);
            }
            if (!control.FIR_VLASTNI_BOOL && control.FIR_CIZI_BOOL)
            {
                SetValue(LNG_CAS.FIR_VLASTNICIZI, C3Texts.S, (string)REPLNG.DopCizi);
            }
            if (!control.FIR_VLASTNI_BOOL && !control.FIR_CIZI_BOOL)
            {
                SetValue(LNG_CAS.FIR_VLASTNICIZI, C3Texts.S, (string)REPLNG.DopVlastni + LNG_CAS.SlashAX + (string)REPLNG.DopCizi);
            }
            // The result text is shown only when something is stored under rOdpocetVysledek.
            if (control.Params.GetString(LNG_CAS.rOdpocetVysledek) != string.Empty)
            {
                this.SetValue(LNG_CAS.rOdpocetVysledek, C3Texts.S, control.Params.GetString(LNG_CAS.rOdpocetVysledek));
            }
        }
        /// <summary>
        /// Firm data comes straight from the control. The address is passed as a three-part table
        /// in the order FRM_ULICE, FRM_MESTO, FRM_PSC.
        /// </summary>
        public void UpdateFirm()
        {
            this.SetValue(LNG_CAS.FIR_NAZEV, C3Texts.S, control.FRM_NAZEV);
            r9XX.SetValueTable(this, LNG_CAS.FIR_ADRESA, new string[] { control.FRM_ULICE, control.FRM_MESTO, control.FRM_PSC });
            r9XX.SetValueTable(this, LNG_CAS.FIR_ICO, control.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, LNG_CAS.FIR_AFIELD, control.FRM_STAT_STR);
        }
        /// <summary>
        /// Fills the driver name as JMENO, PRIJMENI and PRIPIS joined by C3Texts.Space, plus the
        /// address table, state, CISLO_RP and birth date. A null driver blanks the same fields.
        /// </summary>
        public void UpdateDriver()
        {
            if (driver != null)
            {
                this.SetValue(C3Texts.fDriver, C3Texts.S, driver.JMENO + C3Texts.Space + driver.PRIJMENI + C3Texts.Space + driver.PRIPIS);
                r9XX.SetValueTable(this, C3Texts.fDriverAdress, new string[] { driver.ULICE, driver.MESTO, driver.PSC });
                r9XX.SetValueTable(this, C3Texts.fDriverStat, driver.STR_STAT);
                r9XX.SetValueTable(this, LNG_CAS.Csrp, driver.CISLO_RP);
                r9XX.SetValueTable(this, C3Texts.pDriverBirth, driver.DATNAROZ);
            }
            else
            {
                this.SetValue(C3Texts.fDriver, C3Texts.S, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { C3Texts.fDriverAdress, C3Texts.fDriverStat, LNG_CAS.Csrp });
                this.SetValue(C3Texts.pDriverBirth, C3Texts.S, string.Empty);
            }
        }
        /// <summary>
        /// Same layout as UpdateDriver for the co-driver fields. A null coDriver, such as one not
        /// linked, blanks them.
        /// </summary>
        public void UpdateCoDriver()
        {
            if (coDriver != null)
            {
                this.SetValue(C3Texts.gfOCoDriver, C3Texts.S, coDriver.JMENO + C3Texts.Space + coDriver.PRIJMENI + C3Texts.Space + coDriver.PRIPIS);
                r9XX.SetValueTable(this, C3Texts.oDriverAdress, new string[] { coDriver.ULICE, coDriver.MESTO, coDriver.PSC });
                r9XX.SetValueTable(this, C3Texts.oDriverStat, coDriver.STR_STAT);
                r9XX.SetValueTable(this, C3Texts.gfOCSRP, coDriver.CISLO_RP);
                r9XX.SetValueTable(this, C3Texts.pCoDriverBirth, coDriver.DATNAROZ);
            }
            else
            {
                this.SetValue(C3Texts.gfOCoDriver, C3Texts.S, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { C3Texts.oDriverAdress, C3Texts.oDriverStat, C3Texts.gfOCSRP });
                this.SetValue(C3Texts.pCoDriverBirth, C3Texts.S, string.Empty);
            }
        }
        /// <summary>
        /// Fills the control identification fields. FIR_SPZ is read from the control user's Params,
        /// the others from the control and its Params.
        /// </summary>
        public void UpdateKon()
        {
            this.SetValue(C3Texts.FIR_SPZ, C3Texts.S, controlUser.Params.GetString(C3Texts.FIR_SPZ));
            this.SetValue(LNG_CAS.Ncj, C3Texts.S, control.CJ);
            this.SetValue(LNG_CAS.Msp, C3Texts.S, control.Params.GetString(LNG_CAS.Msp));
            this.SetValue(LNG_CAS.Ncv, C3Texts.S, control.Params.GetString(LNG_CAS.Ncv));
            // A date stored under Dod (written as DateTime.Now by the rOdpocetCasKontroly click,
            // cleared by the dDatumCD click) overrides control.CAS. Both Dko and Dod use the same
            // source in two formats. control.CAS goes through ToLocalTime, while the stored date
            // is formatted as it is.
            if (control.Params.GetDateTime(LNG_CAS.Dod) == DateTime.MinValue)
            {
                this.SetValue(LNG_CAS.Dko, C3Texts.S, control.CAS.ToLocalTime().ToString(C3Texts.DateTimeFormatS));
                this.SetValue(LNG_CAS.Dod, C3Texts.S, control.CAS.ToLocalTime().ToString(C3Texts.DateFormatS));
                this.SetValue(LNG_CAS.dDatumCD, C3Texts.B, false);
            }
            else
            {
                this.SetValue(LNG_CAS.Dko, C3Texts.S, control.Params.GetDateTime(LNG_CAS.Dod).ToString(C3Texts.DateTimeFormatS));
                this.SetValue(LNG_CAS.Dod, C3Texts.S, control.Params.GetDateTime(LNG_CAS.Dod).ToString(C3Texts.DateFormatS));
                this.SetValue(LNG_CAS.dDatumCD, C3Texts.B, true);
            }
            this.SetValue(C3Texts.fPlaceControl, C3Texts.S, control.MISTO_KONTROLY);
            // Shows the checked interval: CAS_OD in local time with the from and to formats
            // concatenated, then LNG_CAS.LowerCase, then Fmt.GetCheckTo of the local CAS_DO.
            // driver is not checked for null here.
            this.SetValue(LNG_CAS.vTimeCheckFromTo, C3Texts.S, driver.CAS_OD.ToLocalTime().ToString(C3Texts.FormatCasTecFrom + C3Texts.FormatCasTecTo) + LNG_CAS.LowerCase + Fmt.GetCheckTo(driver.CAS_DO.ToLocalTime()));
        }
        /// <summary>
        /// Fills the car fields, or blanks them for a null car. With a non-empty suffix it also
        /// fills the tachograph person description, setting both the text and the checked state of
        /// the same item.
        /// </summary>
        public void UpdateCar()
        {
            if (car != null)
            {
                this.SetValue(C3Texts.oLamaSPZ, C3Texts.S, car.SPZ);
                r9XX.SetValueTable(this, C3Texts.oLamaZnak, new string[] { car.ZNACKA, car.TYP });
                r9XX.SetValueTable(this, C3Texts.oLamaSt, car.STATEVID_STR);
                // A date stored under dopFIR_VOZVYROCI replaces the numeric ROKVYR and ticks
                // dopFIR_VOZVYRVARANO. The oLamaYear and VOZVYRVARANO clicks set and clear that
                // date through the database and carChanged.
                if (car.Params.GetDateTime(LNG_CAS.dopFIR_VOZVYROCI) == DateTime.MinValue)
                {
                    this.SetValue(C3Texts.oLamaYear, C3Texts.S, car.ROKVYR.ToString());
                    this.SetValue(LNG_CAS.dopFIR_VOZVYRVARANO, C3Texts.B, false);
                }
                else
                {
                    this.SetValue(C3Texts.oLamaYear, C3Texts.S, car.Params.GetDateTime(LNG_CAS.dopFIR_VOZVYROCI).ToShortDateString());
                    this.SetValue(LNG_CAS.dopFIR_VOZVYRVARANO, C3Texts.B, true);
                }
                r9XX.SetValueTable(this, LNG_CAS.SVZP, car.HMOTNOST);
                r9XX.SetValueTable(this, C3Texts.ApState, car.STR_TACHOGRAF);

                if (blockSuffix != string.Empty)
                {
                    this.SetValue(LNG_CAS.FIR_TACHOGRAFOSOBAPOP, C3Texts.S, car.Params.GetString(LNG_CAS.rOdpocetDopPopis).ToString());
                    this.SetValue(LNG_CAS.FIR_TACHOGRAFOSOBAPOP, C3Texts.B, true);
                }
            }
            else
            {
                this.SetValue(C3Texts.oLamaSPZ, C3Texts.S, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { C3Texts.oLamaZnak, C3Texts.oLamaSt, C3Texts.oLamaYear, LNG_CAS.SVZP });
                r9XX.SetValueEmpty(this, C3Texts.ApState);
                this.SetValue(C3Texts.oLamaYear, C3Texts.B, false);
                this.SetValue(LNG_CAS.dopFIR_VOZVYRVARANO, C3Texts.B, false);
                
                if (blockSuffix != string.Empty)
                {
                    this.SetValue(LNG_CAS.FIR_TACHOGRAFOSOBAPOP, C3Texts.S, string.Empty);
                    this.SetValue(LNG_CAS.FIR_TACHOGRAFOSOBAPOP, C3Texts.B, false);
                }
            }
        }
        /// <summary>
        /// Trailer plate, state and HMOTNOST, or empty fields when no trailer is linked.
        /// UpdateReport can call it twice in one rebuild, and each call writes the same values.
        /// </summary>
        public void UpdateTrailer()
        {
            if (trailer != null)
            {
                this.SetValue(LNG_CAS.FIR_PRIVESSPZ, C3Texts.S, trailer.SPZ);
                r9XX.SetValueTable(this, LNG_CAS.ApPrState, trailer.STATEVID_STR);
                r9XX.SetValueTable(this, LNG_CAS.FIR_PRIVESSVZP, trailer.HMOTNOST);
            }
            else
            {
                this.SetValue(LNG_CAS.FIR_PRIVESSPZ, C3Texts.S, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { LNG_CAS.ApPrState, LNG_CAS.FIR_PRIVESSVZP });
            }
        }
        /// <summary>
        /// First checkbox group. The first four calls run in both variants. The long list in the
        /// empty-suffix branch is filled by UpdateCheckPG2 in the Txt variant instead, so each
        /// variant fills that list exactly once.
        /// </summary>
        public void UpdateCheckPG1()
        {
            r9XX.SetValue(this, driver, new string[] { LNG_CAS.FIR_SPAMAX, LNG_CAS.FIR_TRAKAMAX });
            r9XX.SetValue(this, driver, new string[] { LNG_CAS.FIR_SPAZAV, LNG_CAS.FIR_SPAPOD, LNG_CAS.FIR_TRAZAV, LNG_CAS.FIR_TRAPOD });
            r9XX.SetValue(this, driver, new string[] { LNG_CAS.Dis, LNG_CAS.DvaTydny, LNG_CAS.H, LNG_CAS.H24, LNG_CAS.H46, LNG_CAS.H56, LNG_CAS.H68 });
            r9XX.SetValue(this, driver, new string[] { LNG_CAS.S45 });
            if (blockSuffix == string.Empty)
            {
                r9XX.SetValue(this, driver, new string[] { LNG_CAS.FIR_ZKCELK, LNG_CAS.FIR_TRAKAMAXPNS, LNG_CAS.FIR_TRAKAMAXR });
                r9XX.SetValue(this, driver, new string[] { LNG_CAS.FIR_TRAKAMINRZK, LNG_CAS.Dtan, LNG_CAS.Zts, LNG_CAS.Pzs, LNG_CAS.Dbs, LNG_CAS.Psi, LNG_CAS.Dapd, LNG_CAS.Abs, LNG_CAS.Snstm, LNG_CAS.Spo, LNG_CAS.Bkilo, LNG_CAS.Sspd, LNG_CAS.Spmz, LNG_CAS.Ciapz, LNG_CAS.Ctpp, LNG_CAS.Ctpo, LNG_CAS.Rtp, LNG_CAS.Rvtp, LNG_CAS.Jjt, ID_CAS.Svz });
            }
            else
            {
                r9XX.SetValue(this, driver, new string[] { LNG_CAS.Nll, LNG_CAS.FIR_TRAPOD });
                r9XX.SetValue(this, driver, new string[] { LNG_CAS.Ptto, LNG_CAS.Ktt, LNG_CAS.Ccj, LNG_CAS.Ztdrl, LNG_CAS.Zdat, LNG_CAS.Dll, LNG_CAS.Snn, LNG_CAS.Pko, LNG_CAS.Zkm, LNG_CAS.Idd, LNG_CAS.Ttpz });
            }
        }
        /// <summary>
        /// Second checkbox group plus the unlock note and the fault note. Its variant branch
        /// mirrors the one in UpdateCheckPG1.
        /// </summary>
        public void UpdateCheckPG2()
        {
            r9XX.SetValue(this, driver, new string[] { LNG_CAS.Sposutr, LNG_CAS.Ssveobr, LNG_CAS.FIR_TYPAKTIVITY_IV15 });
            r9XX.SetValue(this, driver, new string[] { LNG_CAS.Gs, LNG_CAS.Gj });
            r9XX.SetValue(this, driver, new string[] { LNG_CAS.Gzapisoi, LNG_CAS.Gzpisol });
            // A non-blank error text from bbUNKact.LoadErr takes priority. It is shown as
            // CAP.bNotketrt, a space, the error, LNG_CAS.Brackets and the stored note. Without an
            // error, only a non-empty stored note is shown.
            string ActErr = bbUNKact.LoadErr(driver);
            if (ActErr.Trim() != string.Empty)
            {
                this.SetValue(C3Texts.fUnlockNote, C3Texts.S, CAP.bNotketrt + C3Texts.Space + ActErr + LNG_CAS.Brackets + driver.Params.GetString(C3Texts.fUnlockNote));
            }
            else if (driver.Params.GetString(C3Texts.fUnlockNote) != string.Empty)
            {
                this.SetValue(C3Texts.fUnlockNote, C3Texts.S, driver.Params.GetString(C3Texts.fUnlockNote));
            }
            if (driver.Params.GetString(LNG_CAS.FIR_ZNAMkONTROLAPORUCHAZ) != string.Empty)
            {
                this.SetValue(LNG_CAS.FIR_ZNAMkONTROLAPORUCHAZ, C3Texts.S, driver.Params.GetString(LNG_CAS.FIR_ZNAMkONTROLAPORUCHAZ));
            }
            if (blockSuffix == string.Empty)
            {
                r9XX.SetValue(this, driver, new string[] { LNG_CAS.ZLAKTHDISP });
            }
            else
            {
                r9XX.SetValue(this, driver, new string[] { LNG_CAS.FIR_TRAKAMINRZK, LNG_CAS.Dtan, LNG_CAS.Zts, LNG_CAS.Pzs, LNG_CAS.Dbs, LNG_CAS.Psi, LNG_CAS.Dapd, LNG_CAS.Abs, LNG_CAS.Snstm, LNG_CAS.Spo, LNG_CAS.Bkilo, LNG_CAS.Sspd, LNG_CAS.Spmz, LNG_CAS.Ciapz, LNG_CAS.Ctpp, LNG_CAS.Ctpo, LNG_CAS.Rtp, LNG_CAS.Rvtp, LNG_CAS.Jjt, ID_CAS.Svz });
            }
        }
        #endregion
        #region Reports Events
        /// <summary>
        /// Handles a click on a form item. The ifs have no else, so every matching branch runs, and
        /// then the report is rebuilt once at the end unless skipUpdate was set. Most branches edit
        /// a record field or Params entry; event branches raise DoReportEvent for the host.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            //Sender
            if (item.Name == LNG_CAS.FIR_NAZEV || item.Name == LNG_CAS.FIR_ADRESA || item.Name == LNG_CAS.FIR_AFIELD)
            {
                DoReportEvent(C3Texts.EventFirm, null);//	Firem				- Udalost na vyber firmy
            }
            //Driver
            if (item.Name == C3Texts.fDriver || item.Name == LNG_CAS.Csrp || item.Name == C3Texts.fDriverStat || item.Name == C3Texts.fDriverAdress || item.Name == C3Texts.pDriverBirth)
            {
                // Only raises the event; unlike the co-driver, car and trailer branches, it sets
                // no dirty flag.
                DoReportEvent(C3Texts.EventDriver, null);
            }
            //Co-driver
            if (item.Name == C3Texts.gfOCoDriver || item.Name == C3Texts.gfOCSRP || item.Name == C3Texts.oDriverStat || item.Name == C3Texts.oDriverAdress || item.Name == C3Texts.pCoDriverBirth)
            {
                DoReportEvent(C3Texts.EventCoDriver, null);
                // Set after the event so the next UpdateReport runs r9XX.UpdateCoDriver, provided
                // a co-driver is loaded.
                coDriverChanged = true;
            }
            //Car
            if (item.Name == C3Texts.oLamaSPZ || item.Name == C3Texts.oLamaSt || item.Name == LNG_CAS.SVZP || item.Name == C3Texts.ApState || item.Name == C3Texts.oLamaZnak)
            {
                DoReportEvent(C3Texts.EventCar, null);
                carChanged = true;
            }
            //Trailer
            if (item.Name == LNG_CAS.FIR_PRIVESSPZ || item.Name == LNG_CAS.ApPrState || item.Name == LNG_CAS.FIR_PRIVESSVZP)
            {
                DoReportEvent(C3Texts.EventTrailer, null);
                trailerChanged = true;
            }
            //Mista
            if (item.Name == C3Texts.fPlaceControl)
            {
                DoReportEvent(C3Texts.EventPlace, null);
            }
            //Datum kontroli
            if (item.Name == LNG_CAS.Ncj)
            {
                DoReportEvent(C3Texts.EventDateControl, null);
            }
            // Stamps the current time as the control date. The rebuild then shows it through
            // UpdateKon with the dDatumCD box ticked.
            if (item.Name == ID_CAS.rOdpocetCasKontroly)
            {
                control.Params.SetDateTime(LNG_CAS.Dod, DateTime.Now);
            }
            // Matched on LockID rather than Name, so any item locked to Dod edits that date,
            // passing LNG_CAS.Konec as a further argument.
            if (item.LockID == LNG_CAS.Dod)
            {
                r9XX.XDate(control, item.LockID, LNG_CAS.Konec);
            }
            if (item.Name == LNG_CAS.dDatumCD)
            {
                r9XX.XDateClear(control, LNG_CAS.Dod);
            }
            // Edits FIR_SPZ in the control user's Params through the database. userChanged comes
            // back by ref and is handled at the start of UpdateReport.
            if (item.Name == C3Texts.FIR_SPZ)
            {
                rXXX.XTextDB(appInfo, controlUser, item.Name, ref userChanged);
            }
            if (item.Name == LNG_CAS.rOdpocetMaxDoby)
            {
                rXXX.XText(driver, item.Name);
            }
            if (item.Name == LNG_CAS.rOdpocetOznamU)
            {
                rXXX.XText(driver, item.Name);
            }
            // Sets or clears the car's date under dopFIR_VOZVYROCI; carChanged by ref makes
            // UpdateReport pass the car to r9XX.UpdateCar.
            if (item.Name == C3Texts.oLamaYear)
            {
                rXXX.XDateDB(appInfo, car, LNG_CAS.dopFIR_VOZVYROCI, ref carChanged);
            }
            if (item.Name == LNG_CAS.dopFIR_VOZVYRVARANO)
            {
                rXXX.XDateDBClear(appInfo, car, LNG_CAS.dopFIR_VOZVYROCI, ref carChanged);
            }
            if (item.Name == LNG_CAS.Ncv)
            {
                rXXX.XText(control, item.Name);
            }
            if (item.Name == C3Texts.pekzad)
            {
                rXXX.XText(control, item.Name);
            }
            if (item.Name == LNG_CAS.Msp)
            {
                rXXX.XText(control, item.Name);
            }
            if (item.Name == LNG_CAS.RidicInfo)
            {
                rXXX.XText(control, item.Name);
            }
            if (item.Name == LNG_CAS.RidicVahzlW)
            {
                rXXX.XText(control, item.Name);
            }
            if (item.Name == LNG_CAS.RidicVzvazT)
            {
                rXXX.XText(control, item.Name);
            }
            if (item.Name == LNG_CAS.FIR_TACHOGRAFOSOBAPOP)
            {
                // The tachograph description is stored in the car's Params under rOdpocetDopPopis,
                // not under the clicked item's name, which is the key UpdateCar reads back.
                rXXX.XTextDB(appInfo, car, LNG_CAS.rOdpocetDopPopis, ref carChanged);
            }
            if (item.Name == LNG_CAS.bExpirTransptrType)
            {
                rXXX.XText(control, item.Name);
            }
            if (item.Name == LNG_CAS.bExpirTypeP)
            {
                rXXX.XText(control, item.Name);
            }
            if (item.Name == LNG_CAS.bExpirTransptrCZ)
            {
                rXXX.XText(control, item.Name);
            }
            if (item.Name == LNG_CAS.bExpirRidId)
            {
                rXXX.XText(control, item.Name);
            }
            // The two expir items set FIR_ZBOZI_BOOL and FIR_OSOBY_BOOL as opposites. On rebuild
            // this switches blockSuffix and so the layout: expirTRUE gives the empty suffix and
            // expirFALSE gives C3Texts.Txt.
            if (item.Name == LNG_CAS.expirTRUE)
            {
                control.FIR_ZBOZI_BOOL = true;
                control.FIR_OSOBY_BOOL = false;
            }
            if (item.Name == LNG_CAS.expirFALSE)
            {
                control.FIR_OSOBY_BOOL = true;
                control.FIR_ZBOZI_BOOL = false;
            }
            //*Vnitrostatni/Vnitrostatni + mezinarodni/Mezinarodni/Nikde
            if (item.Name == LNG_CAS.FIR_TRANSPOTR_TYPE)
            {
                // After the combo edit, the stored string decides the flags. Only an exact match
                // with DopVnitrostatni sets the domestic flag; any other value, including empty,
                // sets the international one.
                r9XX.XCombo(control, item.Name, new string[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni });
                if (control.Params.GetString(LNG_CAS.FIR_TRANSPOTR_TYPE) == REPLNG.DopVnitrostatni)
                {
                    control.FIR_VNITROSTATNI_BOOL = true;
                    control.FIR_MEZINARODNI_BOOL = false;
                }
                else
                {
                    control.FIR_MEZINARODNI_BOOL = true;
                    control.FIR_VNITROSTATNI_BOOL = false;
                }
            }
            //*Prepravy/Vlastni/Cizi
            if (item.Name == LNG_CAS.FIR_VLASTNICIZI)
            {
                // Same pattern, but the result is written to the string properties FIR_VLASTNI and
                // FIR_CIZI using ID_RET.IdStrue and IdSfalse.
                r9XX.XCombo(control, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi });
                if (control.Params.GetString(LNG_CAS.FIR_VLASTNICIZI) == REPLNG.DopVlastni)
                {
                    control.FIR_VLASTNI = ID_RET.IdStrue;
                    control.FIR_CIZI = ID_RET.IdSfalse;
                }
                else
                {
                    control.FIR_VLASTNI = ID_RET.IdSfalse;
                    control.FIR_CIZI = ID_RET.IdStrue;
                }
            }
            if (item.Name == LNG_CAS.dopFIR_SECNAVRAT)
            {
                // Four fixed choices for the return field. The chosen text is shown in the Txt
                // variant only, and only when it is non-empty.
                r9XX.XCombo(control, item.Name, new string[] { LNG_REPL.CadUspesne, LNG_REPL.CadSnizenPoc, LNG_REPL.CadJinyOvodPrer, LNG_REPL.CadPocetDni });
            }
            if (item.Name == LNG_CAS.rOdpocetVysledek)
            {
                r9XX.XCombo(control, item.Name, new string[] { LNG_CAS.FIR_TACHOGRAFOSOBAPOPmax, LNG_CAS.FIR_TACHOGRAFOSOBAPOPjin });
            }
            // From here, each checkbox item is passed by name to rXXX.XCheck with the driver
            // record; the rebuild then re-reads it through the r9XX.SetValue lists.
            if (item.Name == ID_CAS.rOdpocetDobaOdpocinku11)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == ID_CAS.eEndWithBreak)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == ID_CAS.dReportDIS)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Nll)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == ID_CAS.rOdpocetDobaJizdy45)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.FIR_SPAMAX)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.FIR_TRAKAMAX)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.FIR_SPAZAV)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.FIR_SPAPOD)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.FIR_TRAZAV)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.FIR_TRAPOD)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.FIR_ZKCELK)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.FIR_TRAKAMAXPNS)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.FIR_TRAKAMAXR)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Dis)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.DvaTydny)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.H)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.H24)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.H46)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.H56)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.H68)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Spka)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Traktorovy)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.S45)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.FIR_TRAKAMINRZK)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Dtan)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Zts)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Pzs)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Dbs)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Psi)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Dapd)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Abs)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Snstm)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Spo)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Bkilo)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Tahac)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Sposutr)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Ssveobr)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Sspd)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Spmz)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Ciapz)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Ctpp)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Ctpo)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Rtp)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Rvtp)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Jjt)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == ID_CAS.Svz)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.FIR_TYPAKTIVITY_IV15)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Absence)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Nehodove)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Chybejici)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Poruseni)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.PokutyUkladane)
            {
                rXXX.XCheck(driver, item.Name);
            }
            // These four items use r9XX.XCheckErr instead of rXXX.XCheck.
            if (item.Name == LNG_CAS.Pokuty)
            {
                r9XX.XCheckErr(driver, item.Name);
            }
            if (item.Name == LNG_CAS.rOdpocetVnitrostatni)
            {
                r9XX.XCheckErr(driver, item.Name);
            }
            if (item.Name == LNG_CAS.HistoricNehody)
            {
                r9XX.XCheckErr(driver, item.Name);
            }
            if (item.Name == LNG_CAS.rOdpocetMimoradnyPripad)
            {
                r9XX.XCheckErr(driver, item.Name);
            }
            if (item.Name == LNG_CAS.HistoricDodatky)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.HistoricChyby)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.HistoricPoruseni)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.HistoricPokuty)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.PokutyPro)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Ntt)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Gs)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Gj)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Ptto)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Ntk)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Ktt)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Nnasnn)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Ccj)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Nndat)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Ztdrl)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Zdat)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Dll)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Snn)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Pko)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Zkm)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Idd)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Naalmultitacho)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Ntpozk3)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Ttpz)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Gzapisoi)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == LNG_CAS.Gzpisol)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == C3Texts.fUnlockNote)
            {
                rXXX.XText(driver, item.Name);
            }
            if (item.Name == LNG_CAS.FIR_ZNAMkONTROLAPORUCHAZ)
            {
                rXXX.XText(driver, item.Name);
            }
            if (item.Name == LNG_CAS.rOdpocetVysledykPopis)
            {
                rXXX.XText(driver, item.Name);
            }
            if (item.Name == LNG_CAS.ZLAKTHDISP)
            {
                rXXX.XCheck(driver, item.Name);
            }
            if (item.Name == C3Texts.fBigRadioSigned)
            {
                rXXX.XText(control, item.Name);
            }
            // bNameDriver edits the user's dopFIR_ZBOZI_TYP text through the database and bState
            // deletes it; rOdpocetJmeno and rOdpocetOsobPC form the same edit and delete pair for
            // rOdpocetJmeno. All four report back through userChanged.
            if (item.Name == LNG_CAS.bNameDriver)
            {
                rXXX.XTextDB(appInfo, controlUser, C3Texts.dopFIR_ZBOZI_TYP, ref userChanged);
            }
            if (item.Name == LNG_CAS.bState)
            {
                r9XX.ItemDeleteDB(appInfo, controlUser, C3Texts.dopFIR_ZBOZI_TYP, ref userChanged);
            }
            if (item.Name == LNG_CAS.rOdpocetJmeno)
            {
                rXXX.XTextDB(appInfo, controlUser, item.Name, ref userChanged);
            }
            if (item.Name == LNG_CAS.rOdpocetOsobPC)
            {
                r9XX.ItemDeleteDB(appInfo, controlUser, LNG_CAS.rOdpocetJmeno, ref userChanged);
            }
            //*Datum podpisu
            if (item.Name == LNG_CAS.dopFIR_PODPISDATUM)
            {
                // Sets the signing date; the dopFIR_PODPISCHECKED click clears it, and the
                // signing-date block in UpdateReport picks the display branch from that stored
                // value.
                rXXX.XDate(control, item.Name);
            }
            if (item.Name == LNG_CAS.dopFIR_PODPISCHECKED)
            {
                r9XX.XDateClear(control, LNG_CAS.dopFIR_PODPISDATUM);
            }
            // Opens a modal preview of r934UNKAct built from the same control, driver and data.
            // The form is disposed by the using block, and the rebuild below still runs when the
            // dialog closes.
            if (item.Name == C3Texts.fDataLink)
            {
                using (frmbbReportPreview preview = new frmbbReportPreview(new r934UNKAct(appInfo, control, driver, dataDriver), lornerex.Welmerio.Bussiness.bbStorage.TemporaryCSVFile))
                {
                    preview.ShowDialog();
                }
            }
            // The settings and help helpers receive skipUpdate by ref and can set it so that this
            // click does not trigger a rebuild.
            if (item.Name == C3Texts.ReadSetting)
            {
                rXXX.XSet(new string[] { LNG_REPL.HelpPrerNoteS }, ref skipUpdate);
            }
            if (item.Name == C3Texts.EventHelp)
            {
                rXXX.XHelp(C3Help.RidF + C3Help.F1025ID, ref skipUpdate);
            }
            if (item.Name == C3Texts.EventCHelp)
            {
                rXXX.XHelp(C3Help.Legis + C3Help.F1025ID, ref skipUpdate);
            }
            if (item.Name == C3Texts.fFirmHelp)
            {
                rXXX.XHelp(C3Help.Firma + C3Help.F1025ID, ref skipUpdate);
            }
            if (item.Name == C3Texts.fNote)
            {
                rXXX.XHelp(C3Help.FirmW + C3Help.F1025ID, ref skipUpdate);
            }
            // Matched on LockID, and the LockID itself is passed as the help key.
            if (item.LockID == ID_CAS.rOdpocetAktualniUzivatel)
            {
                rXXX.XHelp(item.LockID, ref skipUpdate);
            }

            // A skipped rebuild consumes the flag, so the next click rebuilds normally again.
            if (!skipUpdate)
            {
                UpdateReport();
            }
            else
            {
                skipUpdate = false;
            }
        }
        #endregion
    }
}
