/*
 * Builds an editable, Czech-only inspection report for one driver check, filling a resource
 * template with check, firm, driver, co-driver, vehicle, trailer and user data. MakeReport stores
 * the parameters, reloads the template, reads the related records through one database commander,
 * seeds some default text on first use and then calls UpdateReport. UpdateReport clears the pages
 * and rebuilds every block and field from the cached fields. It picks block variants through the
 * mainInfringement suffix, which comes from the check's people and goods flags. ActiveItemClicked
 * writes each click back into the check, driver-control or user records, sets change flags and
 * raises helper events, then redraws unless mainAdd was set. All three share the private fields,
 * so MakeReport must run before UpdateReport or any click.
 */
namespace lornerex.Welmerio.Reports
{
    using lornerex.Libs.Report;
    using lornerex.Libs;
    using System;
    using System.Windows.Forms;
    using lornerex.Welmerio.Data;
    using lornerex.Welmerio.Bussiness;
    using lornerex.Welmerio.Objects;
    using lornerex.App;
    using lornerex.Welmerio;
    using lornerex.Welmerio.AetrIII.Core;
    using System.Drawing;
    using lornerex.DBII;
    using Forms;
    using Properties;

    /// <summary>
    /// Contains class for printing user report (MS).
    /// </summary>
    public class r1008POLSODT : milaBexReport
    {
        #region Defs

        /// <summary>
        /// Application info from the parameters; its Database opens the commander in MakeReport,
        /// and it is passed to every helper that writes user, co-driver, vehicle or trailer
        /// changes.
        /// </summary>
        private bbDBAppInfo mainInfo;
        /// <summary>
        /// The check record; its FIR_* flags choose page variants and traffic texts, and its Params
        /// hold many typed-in values such as TIME_FROM, DEV_DATE, INFO and USER_NAME.
        /// </summary>
        private bbKONTROLA mainKontrola;
        
        /// <summary>
        /// Driver-control record; its Params keep checkbox states, comments and the one-time
        /// NOT_ALLOWED marker, and its ID_KSPOLUJEZDEC, ID_KVOZIDLO and ID_KPRIVES are compared
        /// with the cached ids.
        /// </summary>
        private bbKONTROLARIDICI mainDriverControl;
        /// <summary>
        /// Co-driver row loaded for the driver control; null means the co-driver fields are
        /// rendered empty.
        /// </summary>
        private bbKONTROLARIDICI coDriverControl;
        /// <summary>
        /// Vehicle row; null clears the car fields and disables the manufacture-date controls.
        /// </summary>
        private bbKONTROLAVOZIDLA mainVehicle;
        /// <summary>
        /// Trailer row; null clears the trailer fields.
        /// </summary>
        private bbKONTROLAVOZIDLA mainTrailer;
        /// <summary>
        /// Driver data whose Aetr part supplies the messages that drive the automatic checkboxes.
        /// </summary>
        private bbDataIVRidic mainDataDriver;
        private milaBexReportParams mainReportParams;
        /// <summary>
        /// Every user row loaded for this check and its user; each entry becomes one BLOCK1 near
        /// the end of the report.
        /// </summary>
        private bbKONTROLAUZIVATEL[] mainKONTROLAUZIVATEL;
        /// <summary>
        /// The single user row whose Params hold USER_SPECIFI and other user texts; clicks edit it
        /// and set userChanged.
        /// </summary>
        private bbKONTROLAUZIVATEL mainKONTROLAUZIVATELMin;
        private bbUZIVATEL mainUzivatel = new bbUZIVATEL();
        /// <summary>
        /// Set through ref by some click handlers; when true at the end of ActiveItemClicked the
        /// redraw is skipped once and the flag is cleared.
        /// </summary>
        private bool mainAdd;
        /// <summary>
        /// Ids cached by the Load helpers through ref; UpdateReport reloads the matching entity
        /// when a cached id no longer equals the driver control's current id.
        /// </summary>
        private long mainidKSPOLUJEZDEC;
        private long mainidKVOZIDLO;
        private long mainidKPRIVES;
        /// <summary>
        /// Change flags raised by clicks on co-driver, vehicle, trailer or user fields and passed
        /// by ref to the update helpers in UpdateReport.
        /// </summary>
        private bool coDriverChanged;
        private bool vehicleChanged;
        private bool trailerChanged;
        private bool userChanged;
        /// <summary>
        /// Suffix appended to the PAGE1 and PAGE2 block names: C.FLAG_KM1 for the people variant,
        /// empty otherwise; many branches test it against empty.
        /// </summary>
        private string mainInfringement = string.Empty;
        /// <summary>
        /// Both values are passed by ref to rXXX.PrepareNorms on every redraw.
        /// </summary>
        private AetrResult mainResult;
        private AetrResults mainResults = new AetrResults();

        #endregion

        #region Construct

        /// <summary>
        /// Leaves Template unset; MakeReport loads it before any page is built.
        /// </summary>
        public r1008POLSODT()
        {
        }

        //Constructor.
        public r1008POLSODT(bbLng lng)
        {
            // Loads the template at construction so the instance has one before MakeReport runs.
            localLoadReportTemplate();
        }

        /// <summary>
        /// Initialize report template.
        /// </summary>
        void localLoadReportTemplate()
        {
            // Assigns a new document parsed from the embedded resource, so every call starts from
            // the blank template, then localizes it for this report type.
            Template = bbReportItemDocument.LoadFromResource(Resources.r1008POLSODT);
            Template.Localize(this.GetType());
        }

        #endregion

        #region Overrides

        /// <summary>
        /// ID of report.
        /// </summary>
        public override string ReportID => C.r1008POLSODT_ID;

        /// <summary>
        /// Name of report.
        /// </summary>
        public override string ReportName => C.r1008POLSODT_REPORTNAME;

        /// <summary>
        /// Description of report.
        /// </summary>
        public override string ReportDescription => C.r1008POLSODT_REPORTDESCRIPTION;

        /// <summary>
        /// Report group information.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup => new grpKrajskeUrady();

        /// <summary>
        /// Allowed work-groups.
        /// </summary>
        public override string[] WorkGroups => new string[] { C.WG_KM };

        /// <summary>
        /// Icon.
        /// </summary>
        public override Image ReportIcon => Resources.AD;

        /// <summary>
        /// Returns true only when the requested language equals C.cCZE, so no other language is
        /// offered.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == C.cCZE;
        }
        /// <summary>
        /// MakeReport reads exactly these four parts of the parameters: Info, Kontrola,
        /// KontrolaRidici and DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[]
        {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaRidici,
            milaBexReportParams.ReportParamType.DataRidic
        };

        /// <summary>
        /// Caches the parameters in fields, reloads the template, loads the related records and
        /// then renders through UpdateReport; later clicks reuse these cached fields.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            mainInfo = reportparams.Info;
            mainKontrola = reportparams.Kontrola;
            mainDataDriver = reportparams.DataDriver;
            mainDriverControl = reportparams.KontrolaRidici;
            mainReportParams = reportparams;

            // Reloading here means a repeated MakeReport starts from a blank template rather than
            // the pages of an earlier run.
            localLoadReportTemplate();

            // All loads share one commander that is disposed when the block ends, so no later step
            // keeps a database command open from here.
            using (var command = mainInfo.Database.CreateCommander())
            {
                mainUzivatel = bbUZIVATEL.LoadByID(command, mainKontrola.ID_UZIVATEL);
                mainKONTROLAUZIVATELMin = r9XX.LoadUser(command, mainKontrola);
                mainKONTROLAUZIVATEL = bbKONTROLAUZIVATEL.Load(command, mainKontrola.ID_KONTROLA,mainKontrola.ID_UZIVATEL);
                // The cached ids go in by ref, so these calls can set the values that UpdateReport
                // later compares with the driver control's ID_K* fields.
                coDriverControl = r9XX.LoadCoDriver(command, mainDriverControl, ref mainidKSPOLUJEZDEC);
                mainVehicle = r9XX.LoadCar(command, mainDriverControl, ref mainidKVOZIDLO);
                mainTrailer = r9XX.LoadTrailer(command, mainDriverControl, ref mainidKPRIVES);
            }

            // One-time seeding keyed by ReportID + C.NOT_ALLOWED in the driver control's Params:
            // while that key is empty the profession, specification and name texts are initialised
            // and the key is set to C.STR_YES, so a later MakeReport on the same driver control
            // skips this step.
            if(mainDriverControl.Params.GetString(ReportID + C.NOT_ALLOWED) == string.Empty)
            {
                r9XX.FirstInitText(mainInfo, mainKontrola, mainKONTROLAUZIVATELMin, new string[] { C.USER_PROFESION, C.USER_SPECIFI }, ref userChanged);
                r9XX.FirstInitText(mainInfo, mainKontrola, new string[] { C.USER_NAME });
                mainDriverControl.Params.SetString(ReportID + C.NOT_ALLOWED, C.STR_YES);
            }
            // Rendering only happens after every field above is set, since UpdateReport reads them
            // all.
            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole report from the cached state: it first syncs changed or re-selected
        /// co-driver, vehicle, trailer and user data, then clears the document and adds PAGE1,
        /// PAGE2, the user blocks, BLOCK2 and PAGE3 in that order, filling each block's fields
        /// right after adding it.
        /// </summary>
        public void UpdateReport()
        {
            //User update.
            if (userChanged) r9XX.UpdateUser(mainInfo, ref mainKONTROLAUZIVATELMin, ref userChanged);
            // A different co-driver id on the driver control means another co-driver was chosen,
            // so the cached row and id are refreshed through ref.
            if (mainidKSPOLUJEZDEC != mainDriverControl.ID_KSPOLUJEZDEC)
                r9XX.UpdateCoDriver(mainInfo, mainDriverControl, ref coDriverControl, ref mainidKSPOLUJEZDEC, ref coDriverChanged);
            // A click on a co-driver field sets coDriverChanged; if a co-driver exists the helper
            // runs again with the flag by ref. The car and trailer pairs below follow the same
            // pattern.
            if (coDriverChanged && coDriverControl != null) r9XX.UpdateCoDriver(mainInfo, mainDriverControl, ref coDriverControl,  ref mainidKSPOLUJEZDEC, ref coDriverChanged);
            //Car
            if (mainidKVOZIDLO != mainDriverControl.ID_KVOZIDLO)
                r9XX.UpdateCar(mainInfo, mainDriverControl, ref mainVehicle, ref mainidKVOZIDLO, ref vehicleChanged);
            // Skipped when no vehicle is loaded, even if vehicleChanged is set.
            if (vehicleChanged && mainVehicle != null) r9XX.UpdateCar(mainInfo, mainDriverControl, ref mainVehicle,  ref mainidKVOZIDLO, ref vehicleChanged);
            //Trailer
            if (mainidKPRIVES != mainDriverControl.ID_KPRIVES)
                r9XX.UpdateTrailer(mainInfo, mainDriverControl, ref mainTrailer, ref mainidKPRIVES, ref trailerChanged);
            if (trailerChanged && mainTrailer != null) r9XX.UpdateTrailer(mainInfo, mainDriverControl, ref mainTrailer, ref mainidKPRIVES, ref trailerChanged);
            // Empties the pages so the AddBlock calls below start from an empty document on every
            // redraw.
            Pages.ClearDocument();
            //Decide whether it is a check of people or goods.
            if(mainKontrola.FIR_OSOBY_BOOL == true) mainInfringement = C.FLAG_KM1;
            else mainInfringement = string.Empty;
            if (mainKontrola.FIR_ZBOZI_BOOL == true) mainInfringement = string.Empty;
            // Block name is PAGE1 plus the suffix, so the people check and the other checks use
            // different template blocks.
            AddBlock(C.PAGE1 + mainInfringement);
  
            // These fill the fields of the PAGE1 block just added, so they must follow the
            // AddBlock call.
            UpdateTraffic();
            UpdateFirm();
            UpdateDriver();
            UpdateCoDriver();
            UpdateKon();
            UpdateCar();
            UpdateTrailer();
            //pg1
            rXXX.SetValue(this, mainDriverControl, ReportID + C.PG1_ITEM);
            // Page-level items keyed by ReportID plus the PG1 and PG2 item names, read from the
            // driver control.
            rXXX.SetValue(this, mainDriverControl, ReportID + C.PG2_ITEM);
            
            // Get messages.
            rXXX.PrepareNorms(this, mainDataDriver, mainDriverControl, ref mainResult, ref mainResults);
            // Only messages within the driver control's CAS_OD to CAS_DO window are used, both
            // from the general message list and from the user-side data.
            AetrMessages messT = rXXX.GetMessOnce(mainDataDriver.Aetr.Messages, mainDriverControl.CAS_OD, mainDriverControl.CAS_DO);
            AetrMessages messTU = rXXX.GetMessOnceUser(mainDataDriver.Aetr, mainDriverControl.CAS_OD, mainDriverControl.CAS_DO);
            // The message-based checkbox updates run before UpdateCheckPG1, which then sets the
            // listed checkboxes from the driver control.
            r9XX.UpdateCheckboxs(this, messT, mainDriverControl, mainInfringement);
            r9XX.UpdateCbxByMessUser(this, messTU, mainDriverControl, mainInfringement);
            UpdateCheckPG1();

            // Empty suffix is the non-people variant: it shows the stored INFO text, runs
            // UpdateTrailer again and sets its own checkbox group.
            if (mainInfringement == string.Empty)
            {
                SetValue(C.INFO, C.CONTENT, mainKontrola.Params.GetString(C.INFO));
                UpdateTrailer();
                r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXD1S1, C.CHECKBOXO, C.CHECKBOXD1S12 });
                r9XX.SetValue(this, mainDriverControl, new string[] {C.CHECKBOXGEN});
            }
            else
            {
                // People variant: copies the person and licence fields from the check, and
                // DEV_GOODS only when it holds a stored value.
                r9XX.SetValue(this, mainKontrola, new string[] { C.DEV_PERSON, C.LICENCE_CAA, C.LICENCE_PROVINCE });
                if (mainKontrola.Params.GetString(C.DEV_GOODS) != string.Empty) SetValue(C.DEV_GOODS, C.CONTENT, mainKontrola.Params.GetString(C.DEV_GOODS));
            }

            // Second page block, again suffixed so its variant matches the first page.
            AddBlock(C.PAGE2 + mainInfringement);
            // These ten driver-control items are set for both variants; the GEN group below only
            // for the people variant.
            r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOX1,C.CHECKBOX2,C.CHECKBOX3,C.CHECKBOX4,C.CHECKBOX5,C.ACTIVITY,C.CHECKBOX7,C.CHECKBOX8,C.CHECKBOX9,C.CHECKBOX10 });
            
            if (mainInfringement != string.Empty)
            {
                r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXGEN, C.CHECKBOXGEN2, C.CHECKBOXGEN3,  C.CHECKBOXGEN4 });
            }

            // Must follow the PAGE2 AddBlock because it fills that page's comment and checkbox
            // items.
            UpdateCheckPG2();
            
            // User name, user row data and personal number are filled before the date and user
            // blocks.
            SetValue(C.USER_NAME, C.CONTENT, mainKontrola.Params.GetString(C.USER_NAME));
            r9XX.UserSet(this, mainKONTROLAUZIVATELMin);
            r9XX.UserPersNumberSet(this, mainKONTROLAUZIVATELMin);
            // DateTime.MinValue means no date has been stored: the check's CAS converted to local
            // time is shown and CHECK_DEVDATE is disabled; once a date is stored it is shown
            // instead and the box is enabled.
            if (mainKontrola.Params.GetDateTime(C.DEV_DATE) == DateTime.MinValue)
            {
                SetValue(C.DEV_DATE, C.CONTENT, mainKontrola.CAS.ToLocalTime().ToShortDateString());
                SetValue(C.CHECK_DEVDATE, C.ENABLED, false);
            }
            else
            {
                SetValue(C.DEV_DATE, C.CONTENT,mainKontrola.Params.GetDateTime(C.DEV_DATE).ToShortDateString());
                SetValue(C.CHECK_DEVDATE, C.ENABLED, true);
            }
            if (mainKONTROLAUZIVATEL.Length > 0)
            {
                // One BLOCK1 per loaded user row, in array order, each filled with that row's name
                // and personal number right after it is added.
                foreach (var item in mainKONTROLAUZIVATEL)
                {
                    AddBlock(C.BLOCK1);
                    SetValue(C.BLOCK_CONTROLED_NAME, C.CONTENT, item.STR_KONTROLAKONTROLAUZIVATEL);
                    SetValue(C.BLOCK_CONTROLED_LIC, C.CONTENT, item.OSOBNICISLO);
                }
            }
            // BLOCK2 and PAGE3 always follow the user blocks, also when no user rows exist.
            AddBlock(C.BLOCK2);
            AddBlock(C.PAGE3);
            // The supplement text is written only when stored, leaving the template default
            // otherwise.
            if (mainDriverControl.Params.GetString(C.PAGE3_INFORMATION_SUPLEMENT) != string.Empty)
                SetValue(C.PAGE3_INFORMATION_SUPLEMENT, C.CONTENT, mainDriverControl.Params.GetString(C.PAGE3_INFORMATION_SUPLEMENT));
        
            
        }

        /// <summary>
        /// Maps the check's two pairs of flags to texts: for traffic, one true flag gives its own
        /// text and both true or both false give C.DOP_COMBINED_TRAFFIC; for application, one true
        /// flag gives its text and otherwise both texts joined with C.COMMA.
        /// </summary>
        public void UpdateTraffic()
        {
            // Each pair of flags matches exactly one of the four conditions, so the field is
            // written once per call.
            if (mainKontrola.FIR_VNITROSTATNI_BOOL && mainKontrola.FIR_MEZINARODNI_BOOL)
                SetValue(C.DOP_TRAFFIC, C.CONTENT, C.DOP_COMBINED_TRAFFIC);
            if(mainKontrola.FIR_VNITROSTATNI_BOOL == true && mainKontrola.FIR_MEZINARODNI_BOOL == false)
                SetValue(C.DOP_TRAFFIC, C.CONTENT, REPLNG.DopVnitrostatni);
            if (mainKontrola.FIR_VNITROSTATNI_BOOL == false && mainKontrola.FIR_MEZINARODNI_BOOL == true)
                SetValue(C.DOP_TRAFFIC, C.CONTENT, REPLNG.DopMezinarodni);
            if (mainKontrola.FIR_VNITROSTATNI_BOOL == false && mainKontrola.FIR_MEZINARODNI_BOOL == false)
                SetValue(C.DOP_TRAFFIC, C.CONTENT, C.DOP_COMBINED_TRAFFIC);

            if (mainKontrola.FIR_VLASTNI_BOOL && mainKontrola.FIR_CIZI_BOOL)
                SetValue(C.DOP_APPLICATION, C.CONTENT, REPLNG.DopVlastni + C.COMMA + REPLNG.DopCizi);
            if (mainKontrola.FIR_VLASTNI_BOOL == true && mainKontrola.FIR_CIZI_BOOL == false)
                SetValue(C.DOP_APPLICATION, C.CONTENT, REPLNG.DopVlastni);
            if (mainKontrola.FIR_VLASTNI_BOOL == false && mainKontrola.FIR_CIZI_BOOL == true)
                SetValue(C.DOP_APPLICATION, C.CONTENT, REPLNG.DopCizi);
            if (mainKontrola.FIR_VLASTNI_BOOL == false && mainKontrola.FIR_CIZI_BOOL == false)
                SetValue(C.DOP_APPLICATION, C.CONTENT, REPLNG.DopVlastni + C.COMMA + REPLNG.DopCizi);

            // State is written only when stored, so an empty value leaves the template's content.
            if (mainKontrola.Params.GetString(C.DOP_STAT) != string.Empty) 
                SetValue(C.DOP_STAT, C.CONTENT, mainKontrola.Params.GetString(C.DOP_STAT));
        }
        /// <summary>
        /// Fills firm name, address, ICO and state from the check; the address table gets street,
        /// city and postcode in that order.
        /// </summary>
        public void UpdateFirm()
        {
            SetValue(C.FRM_NAME, C.CONTENT, mainKontrola.FRM_NAZEV);
            r9XX.SetValueTable(this, C.FRM_ADRESS, new String[]
            {
                mainKontrola.FRM_ULICE,
                mainKontrola.FRM_MESTO,
                mainKontrola.FRM_PSC
            });
            r9XX.SetValueTable(this, C.FRM_ICO, mainKontrola.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, C.FRM_KON_STAT, mainKontrola.FRM_STAT_STR);
        }
        /// <summary>
        /// Fills the driver fields from the driver control, or clears them when it is null.
        /// </summary>
        public void UpdateDriver()
        {
            if (mainDriverControl != null)
            {
                // Name is JMENO, PRIJMENI and PRIPIS joined by single spaces; for example an empty
                // PRIPIS still leaves a trailing space after the surname.
                SetValue(C.DRI_NAME, C.CONTENT, mainDriverControl.JMENO + " " + mainDriverControl.PRIJMENI + " " + mainDriverControl.PRIPIS);
                r9XX.SetValueTable(this, C.DRI_ADRESS, new String[]
                {
                    mainDriverControl.ULICE,
                    mainDriverControl.MESTO,
                    mainDriverControl.PSC
                });
                r9XX.SetValueTable(this, C.DRI_KON_STAT, mainDriverControl.STR_STAT);
                r9XX.SetValueTable(this, C.DRI_LIC, mainDriverControl.CISLO_RP);
                r9XX.SetValueTable(this, C.DRI_DOB, mainDriverControl.DATNAROZ);
            }
            else
            {
                SetValue(C.DRI_NAME, C.CONTENT,string.Empty);
                // Clears the table items together; name and date of birth are cleared separately
                // through SetValue.
                r9XX.SetValueEmpty(this, new String[]
                {
                    C.DRI_ADRESS,
                    C.DRI_KON_STAT,
                    C.DRI_LIC,
                });
                SetValue(C.DRI_DOB, C.CONTENT, string.Empty);
            }
        }

        /// <summary>
        /// Same layout as UpdateDriver but for the co-driver row, which is null when none was
        /// loaded.
        /// </summary>
        public void UpdateCoDriver()
        {
            if (coDriverControl != null)
            {
                SetValue(C.CD_NAME, C.CONTENT, coDriverControl.JMENO + " " + coDriverControl.PRIJMENI + " " + coDriverControl.PRIPIS);
                r9XX.SetValueTable(this, C.CD_ADRESS, new String[]
                {
                    coDriverControl.ULICE,
                    coDriverControl.MESTO,
                    coDriverControl.PSC
                });
                r9XX.SetValueTable(this, C.CD_KON_STAT, coDriverControl.STR_STAT);
                r9XX.SetValueTable(this, C.CD_LIC, coDriverControl.CISLO_RP);
                r9XX.SetValueTable(this, C.CD_DOB, coDriverControl.DATNAROZ);
            }
            else
            {
                SetValue(C.CD_NAME, C.CONTENT, string.Empty);
                r9XX.SetValueEmpty(this, new String[]
                {
                    C.CD_ADRESS,
                    C.CD_KON_STAT,
                    C.CD_LIC
                });
                SetValue(C.CD_DOB, C.CONTENT, string.Empty);
            }
        }

        /// <summary>
        /// Fills the user's specification, check number, issuing state, goods fields, check time
        /// and place, and the checked period.
        /// </summary>
        public void UpdateKon()
        {
            SetValue(C.USER_SPECIFI, C.CONTENT, mainKONTROLAUZIVATELMin.Params.GetString(C.USER_SPECIFI));
            SetValue(C.DEV_ACTIVITY, C.CONTENT,mainKontrola.CJ);
            // rXXX.SetValueNoEmpty takes its value from the driver control under C.ISSUING_STAT.
            rXXX.SetValueNoEmpty(this, mainDriverControl, C.ISSUING_STAT);
            SetValue(C.GOODS_KIND_TRANSPORTATION, C.CONTENT, mainKontrola.Params.GetString(C.GOODS_KIND_TRANSPORTATION));
            SetValue(C.GOODS_MASS, C.CONTENT, mainKontrola.Params.GetString(C.GOODS_MASS));
            // Without a stored TIME_FROM the check's CAS in local time is used and CHECK_TIME is
            // disabled; a stored TIME_FROM is formatted as is and enables CHECK_TIME. Fmt6 and
            // Fmt5 give the two displayed forms.
            if (mainKontrola.Params.GetDateTime(C.TIME_FROM) == DateTime.MinValue)
            {
                SetValue(C.TIME_LOCATION, C.CONTENT, mainKontrola.CAS.ToLocalTime().ToString(C.Fmt6));
                SetValue(C.TIME_FROM, C.CONTENT, mainKontrola.CAS.ToLocalTime().ToString(C.Fmt5));
                SetValue(C.CHECK_TIME, C.ENABLED, false);
            }
            else
            {
                SetValue(C.TIME_LOCATION, C.CONTENT, mainKontrola.Params.GetDateTime(C.TIME_FROM).ToString(C.Fmt6));
                SetValue(C.TIME_FROM, C.CONTENT, mainKontrola.Params.GetDateTime(C.TIME_FROM).ToString(C.Fmt5));
                SetValue(C.CHECK_TIME, C.ENABLED, true);
            }
            SetValue(C.LOCATION, C.CONTENT, mainKontrola.MISTO_KONTROLY);
            // Period start in local time with Fmt1, a C.WHITESPACE separator, then Fmt.GetCheckTo
            // applied to the local end time.
            SetValue(C.FROM, C.CONTENT, mainDriverControl.CAS_OD.ToLocalTime().ToString(C.Fmt1) + C.WHITESPACE + Fmt.GetCheckTo(mainDriverControl.CAS_DO.ToLocalTime()));
        }
        /// <summary>
        /// Fills vehicle fields or clears them when no vehicle is loaded; the ADR mass item is
        /// touched only in the people variant.
        /// </summary>
        public void UpdateCar()
        {
            if (mainVehicle != null)
            {
                SetValue(C.CAR_LICENSE, C.CONTENT, mainVehicle.SPZ);
                r9XX.SetValueTable(this, C.CAR_BRAND_TYPE,new string[]
                {
                    mainVehicle.ZNACKA,
                    mainVehicle.TYP
                });
                // The state is resolved from the vehicle's STATEVID code.
                r9XX.SetValueTable(this, C.CAR_PROVINCE, bbSTAT.STR_STAT(mainVehicle.STATEVID));
                // A stored MANUFACTURE_DATE replaces the plain ROKVYR year and enables its clear
                // checkbox; without it the year is shown and the checkbox is disabled.
                if (mainVehicle.Params.GetDateTime(C.MANUFACTURE_DATE) == DateTime.MinValue)
                {
                    SetValue(C.CAR_MANUFACTURE_YEAR, C.CONTENT, mainVehicle.ROKVYR.ToString());
                    SetValue(C.CHECK_CARMANUFACTUREDATE, C.ENABLED, false);
                }
                else
                {
                    SetValue(C.CAR_MANUFACTURE_YEAR, C.CONTENT,mainVehicle.Params.GetDateTime(C.MANUFACTURE_DATE).ToShortDateString());
                    SetValue(C.CHECK_CARMANUFACTUREDATE, C.ENABLED, true);
                }
                r9XX.SetValueTable(this, C.CAR_TACHOGRAPH, mainVehicle.HMOTNOST);
                r9XX.SetValueTable(this, C.CAR_NORM, mainVehicle.STR_TACHOGRAF);
                // Only in the people variant: shows and enables CAR_ADR_MASS from the vehicle's
                // ADR_MASS parameter.
                if (mainInfringement != string.Empty)
                {
                    SetValue(C.CAR_ADR_MASS, C.CONTENT,mainVehicle.Params.GetString(C.ADR_MASS).ToString());
                    SetValue(C.CAR_ADR_MASS, C.ENABLED, true);
                }
           }
            else
            {
                SetValue(C.CAR_LICENSE, C.CONTENT, string.Empty);
                // Clears the table items; CAR_NORM is cleared by its own call, and the
                // manufacture-year item and its checkbox are disabled.
                r9XX.SetValueEmpty(this, new String[]
                {
                    C.CAR_BRAND_TYPE,
                    C.CAR_PROVINCE,
                    C.CAR_MANUFACTURE_YEAR,
                    C.CAR_TACHOGRAPH
                });
                r9XX.SetValueEmpty(this, C.CAR_NORM);
                SetValue(C.CAR_MANUFACTURE_YEAR, C.ENABLED, false);
                SetValue(C.CHECK_CARMANUFACTUREDATE, C.ENABLED, false);
                // Mirrors the filled branch: the ADR mass item is cleared and disabled only in the
                // people variant.
                if (mainInfringement != string.Empty)
                {
                    SetValue(C.CAR_ADR_MASS, C.CONTENT, string.Empty);
                    SetValue(C.CAR_ADR_MASS, C.ENABLED, false);
                }
            }
        }

        /// <summary>
        /// Fills licence plate, state and mass from the trailer or clears them when none is loaded;
        /// UpdateReport may call this twice per redraw.
        /// </summary>
        public void UpdateTrailer()
        {
            if (mainTrailer != null)
            {
                SetValue(C.TRAILERLICENSE, C.CONTENT, mainTrailer.SPZ);
                r9XX.SetValueTable(this, C.TRAILERPROVINCE, mainTrailer.STATEVID_STR);
                r9XX.SetValueTable(this, C.TRAILERMASS, mainTrailer.HMOTNOST);
            }
            else
            {
                SetValue(C.TRAILERLICENSE, C.CONTENT, string.Empty);
                r9XX.SetValueEmpty(this, new String[]
                {
                    C.TRAILERPROVINCE,
                    C.TRAILERMASS
                });
            }
        }
        /// <summary>
        /// Update whole check report's checkboxes for first page.
        /// Dynamically adjust checkbox items based on the user inputs.
        /// </summary>
        public void UpdateCheckPG1()
        {
            // Sets the first-page checkboxes from the driver control; the common group is set
            // first, then the people or other-variant group chosen by mainInfringement.
            r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXPK, C.CHECKBOXPA, C.CHECKBOXCE });
            r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXCC2R, C.CHECKBOXKPAOC });
            r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXD1, C.CHECKBOXEBE1, C.CHECKBOXD1S1 });
            r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXD1S2, C.CHECKBOXD1S3, C.CHECKBOXD1S2P1, C.CHECKBOXD1S3P1, C.CHECKBOXD1S2P2, C.CHECKBOXD1S3P2, C.CHECKBOXD1S4 });
            r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXD1S5 });
            //if it is a check to people
            if (mainInfringement == string.Empty)
            {
                // Empty suffix branch: sets the D2, GEN and licence checkbox group on page one.
                r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXO, C.CHECKBOXAA1, C.CHECKBOXD1S12 });
                r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXES1, C.CHECKBOXGEN, C.CHECKBOXD2, C.CHECKBOXD2S1, C.CHECKBOXD2S2, C.CHECKBOXD2S3, C.CHECKBOXD2S3P1, C.CHECKBOXD2S3P2, C.CHECKBOXD2S3P3, C.CHECKBOXD2S4, C.CHECKBOXD2S5, C.CHECKBOXEELIC, C.CHECKBOXICC, C.CHECKBOXKBPOVAMEZ, C.CHECKBOXKBPOVAVNIT, C.CHECKBOXD2S6 });
            }
            else
            {
                //if it is a check of dangerous goods
                r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXADR });
                // Non-empty suffix branch: sets the ADR and D1S8 related group; the D2 group moves
                // to page two in this variant (see UpdateCheckPG2).
                r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXD1S13, C.CHECKBOXD2S7, C.CHECKBOXD1S7, C.CHECKBOXD1S8B, C.CHECKBOXD1S8C, C.CHECKBOXD1S8D, C.CHECKBOXD1S8D6, C.CHECKBOXF1S6,
                    C.CHECKBOXD1S8H, C.CHECKBOXE, C.CHECKBOXG1, C.CHECKBOXK, C.CHECKBOXK1, C.CHECKBOXO1, C.CHECKBOXD }); 
            }
        }

        /// <summary>
        /// Update whole check report's checkboxes for second page.
        /// Dynamically adjust checkbox items based on the user inputs.
        /// </summary>
        public void UpdateCheckPG2()
        {
            // Sets the page-two checkboxes and the comment fields; the checkbox group differs by
            // variant.
            r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXDDP, C.CHECKBOXDDR, C.CHECKBOXDD });
            // LoadErr's text drives the comment: when p is not blank after Trim, the comment
            // becomes Resources.KmOdm1, a space, p, C.ANOTE and the stored comment; otherwise only
            // a non-empty stored comment is shown.
            string p = bbUNKact.LoadErr(mainDriverControl);
            if (p.Trim() != string.Empty)
            {
                SetValue(C.COMMENT, C.CONTENT, Resources.KmOdm1 + " " + p + C.ANOTE + mainDriverControl.Params.GetString(C.COMMENT));
            }
            else if (mainDriverControl.Params.GetString(C.COMMENT) != string.Empty)
                SetValue(C.COMMENT, C.CONTENT, mainDriverControl.Params.GetString(C.COMMENT));
            // Written only when stored, so the template default stays otherwise.
            if (mainDriverControl.Params.GetString(C.DRIVER_CYKL_REST_EXT_COMM) != string.Empty)
                SetValue(C.DRIVER_CYKL_REST_EXT_COMM, C.CONTENT, mainDriverControl.Params.GetString(C.DRIVER_CYKL_REST_EXT_COMM));
            // Empty suffix sets only CHECKBOXDRGEN; the people variant sets the D2 and GEN group
            // here instead of on page one.
            if (mainInfringement == string.Empty)
            {
                r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXDRGEN});
            }
            else
            {
                r9XX.SetValue(this, mainDriverControl, new string[] { C.CHECKBOXES1, C.CHECKBOXGEN, C.CHECKBOXD2, C.CHECKBOXD2S1, C.CHECKBOXD2S2, C.CHECKBOXD2S3, C.CHECKBOXD2S3P1, C.CHECKBOXD2S3P2, C.CHECKBOXD2S3P3, C.CHECKBOXD2S4, C.CHECKBOXD2S5, C.CHECKBOXEELIC, C.CHECKBOXICC, C.CHECKBOXKBPOVAMEZ, C.CHECKBOXKBPOVAVNIT, C.CHECKBOXD2S6 });
            }
        }

        //PG1
        /// <summary>
        /// Method for clicking event on the user-defined report's items.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Dispatches a click by item name or LockID; each test is a separate if, so an item
            // matching several tests runs each handler in order. At the end the report is redrawn
            // unless mainAdd was raised.
            if (item.Name == C.FRM_NAME || item.Name == C.FRM_ADRESS || item.Name == C.FRM_KON_STAT) DoReportEvent(C.HELPER_XF, null);
            if (item.Name == C.DRI_NAME || item.Name == C.DRI_LIC || item.Name == C.DRI_KON_STAT || item.Name == C.DRI_ADRESS || item.Name == C.DRI_DOB) DoReportEvent(C.HELPER_XD, null);
            // Besides the helper event, marks the co-driver as changed so the next UpdateReport
            // passes the flag to r9XX.UpdateCoDriver; car and trailer clicks below do the same.
            if (item.Name == C.CD_NAME || item.Name == C.CD_LIC || item.Name == C.CD_KON_STAT || item.Name == C.CD_ADRESS || item.Name == C.CD_DOB) { DoReportEvent(C.HELPER_XSD, null); coDriverChanged = true; }
            if (item.Name == C.CAR_LICENSE || item.Name == C.CAR_PROVINCE || item.Name == C.CAR_TACHOGRAPH || item.Name == C.CAR_NORM || item.Name == C.CAR_BRAND_TYPE) { DoReportEvent(C.HELPER_XOA, null); vehicleChanged = true; }
            if (item.Name == C.TRAILERLICENSE || item.Name == C.TRAILERPROVINCE || item.Name == C.TRAILERMASS) { DoReportEvent(C.HELPER_XP, null); trailerChanged = true; }
            if (item.Name == C.LOCATION) DoReportEvent(C.HELPER_XK, null);
            if (item.Name == C.DEV_ACTIVITY) DoReportEvent(C.HELPER_XB, null);
            // Stores the current local time in TIME_FROM; UpdateKon then shows it and enables
            // CHECK_TIME.
            if (item.Name == C.BTNTIME) mainKontrola.Params.SetDateTime(C.TIME_FROM, DateTime.Now);
            // Matched by LockID, not Name, so any item locked to TIME_FROM opens the date edit
            // with Fmt2.
            if (item.LockID == C.TIME_FROM) r9XX.XDate(mainKontrola, item.LockID, C.Fmt2);
            // Clears the stored TIME_FROM, which makes UpdateKon fall back to the check's CAS.
            if (item.Name == C.CHECK_TIME) r9XX.XDateClear(mainKontrola, C.TIME_FROM);
            if (item.Name == C.ISSUING_STAT) rXXX.XCombo(mainDriverControl, item.Name);
            // User texts go through the DB variant, which takes userChanged by ref so UpdateReport
            // can call r9XX.UpdateUser.
            if (item.Name == C.USER_SPECIFI) rXXX.XTextDB(mainInfo, mainKONTROLAUZIVATELMin, item.Name, ref userChanged);
            if (item.Name == C.MOMENTARY_LOCATION) rXXX.XText(mainDriverControl, item.Name);
            if (item.Name == C.TO) rXXX.XText(mainDriverControl, item.Name);
            // Manufacture date is written to the vehicle's MANUFACTURE_DATE through the DB
            // variant, flagging vehicleChanged.
            if (item.Name == C.CAR_MANUFACTURE_YEAR) rXXX.XDateDB(mainInfo, mainVehicle, C.MANUFACTURE_DATE, ref vehicleChanged);
            if (item.Name == C.CHECK_CARMANUFACTUREDATE) rXXX.XDateDBClear(mainInfo, mainVehicle, C.MANUFACTURE_DATE, ref vehicleChanged);
            if (item.Name == C.GOODS_MASS) rXXX.XText(mainKontrola, item.Name);
            if (item.Name == C.INFO) rXXX.XText(mainKontrola, item.Name);
            if (item.Name == C.GOODS_KIND_TRANSPORTATION) rXXX.XText(mainKontrola, item.Name);
            if (item.Name == C.DEV_PERSON) rXXX.XText(mainKontrola, item.Name);
            if (item.Name == C.LICENCE_CAA) rXXX.XText(mainKontrola, item.Name);
            if (item.Name == C.LICENCE_PROVINCE) rXXX.XText(mainKontrola, item.Name);
            // ADR mass is stored in the vehicle's Params under ADR_MASS, not in the check, and
            // flags vehicleChanged.
            if (item.Name == C.CAR_ADR_MASS) rXXX.XTextDB(mainInfo, mainVehicle, C.ADR_MASS, ref vehicleChanged);
            if (item.Name == C.LICENCE_NUMBER) rXXX.XText(mainKontrola, item.Name);
            if (item.Name == C.DEV_TEXT1) rXXX.XText(mainKontrola, item.Name);
            if (item.Name == C.DEV_TEXT2) rXXX.XText(mainKontrola, item.Name);
            if (item.Name == C.DEV_TEXT3) rXXX.XText(mainKontrola, item.Name);
            // The two blocks set the people and goods flags as exclusive opposites; on redraw the
            // people flag alone yields the C.FLAG_KM1 suffix.
            if (item.Name == C.BLOCK_FIND_INFRINGEMENT)
            {
                mainKontrola.FIR_ZBOZI_BOOL = true;
                mainKontrola.FIR_OSOBY_BOOL = false;
            }
            if (item.Name == C.BLOCK_FIND_VIOLATION)
            {
                mainKontrola.FIR_OSOBY_BOOL = true;
                mainKontrola.FIR_ZBOZI_BOOL = false;
            }
            //Filling in combo boxes.
            if (item.Name == C.DOP_TRAFFIC)
            {
                // After the combo stores its choice, the flags follow it: DopVnitrostatni sets
                // domestic only, and any other stored value, including empty, sets international
                // only.
                r9XX.XCombo(mainKontrola, item.Name, new string[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni });
                if (mainKontrola.Params.GetString(C.DOP_TRAFFIC) == REPLNG.DopVnitrostatni)
                {
                    mainKontrola.FIR_VNITROSTATNI_BOOL = true;
                    mainKontrola.FIR_MEZINARODNI_BOOL = false;
                }
                else
                {
                    mainKontrola.FIR_MEZINARODNI_BOOL = true;
                    mainKontrola.FIR_VNITROSTATNI_BOOL = false;
                }
            }
            if (item.Name == C.DOP_APPLICATION)
            {
                // Same pattern as traffic, but sets FIR_VLASTNI and FIR_CIZI to C.SVT_YES or
                // C.SVT_NO; a value other than DopVlastni selects the second option.
                r9XX.XCombo(mainKontrola, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi });
                if (mainKontrola.Params.GetString(C.DOP_APPLICATION) == REPLNG.DopVlastni)
                {
                    mainKontrola.FIR_VLASTNI = C.SVT_YES;
                    mainKontrola.FIR_CIZI = C.SVT_NO;
                }
                else
                {
                    mainKontrola.FIR_VLASTNI = C.SVT_NO;
                    mainKontrola.FIR_CIZI = C.SVT_YES;
                }
            }
            // Offers the four checkpoint constants as the DEV_GOODS choices.
            if (item.Name == C.DEV_GOODS) r9XX.XCombo(mainKontrola, item.Name, new string[] { C.CHECKPOINT_CZE, C.CHECKPOINT_SVK, C.CHECKPOINT_HUN, C.CHECKPOINT_AUT });
            // Offers the two C.CAR_INFORMATION constants for DOP_STAT.
            if (item.Name == C.DOP_STAT) r9XX.XCombo(mainKontrola, item.Name, new string[] { C.CAR_INFORMATION_INTERNAL, C.CAR_INFORMATION_FAT});
            //Driver Control Filling of checkboxes. 1st page and its subparts
            if (item.Name == C.CHECKBOXPK) rXXX.XCheck(mainDriverControl, item.Name);
            // Each checkbox toggles its own entry in the driver control's Params under the item's
            // name.
            if (item.Name == C.CHECKBOXPA) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXCE) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXADR) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S4P1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXCC2R) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXKPAOC) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXEBE1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXO) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXAA1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S12) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S5) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S2) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S3) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S2P1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S3P1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S2P2) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S3P2) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S4) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXES1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXGEN) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD2) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD2S1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD2S2) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD2S3) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD2S3P1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD2S3P2) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD2S3P3) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD2S4) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD2S5) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXEELIC) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXICC) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXKBPOVAMEZ) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXKBPOVAVNIT) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD2S6) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXDD) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S8) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOX1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOX2) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOX3) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOX4) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXGEN2) rXXX.XCheck(mainDriverControl, item.Name);
            // These four use r9XX.XCheckErr instead of rXXX.XCheck; the rest of the checkboxes
            // here use XCheck.
            if (item.Name == C.CHECKBOX5) r9XX.XCheckErr(mainDriverControl, item.Name);
            if (item.Name == C.ACTIVITY) r9XX.XCheckErr(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXGEN3) r9XX.XCheckErr(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOX6) r9XX.XCheckErr(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOX7) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOX8) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOX9) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOX10) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXGEN4) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXDRGEN1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S13) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD2S7) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S7) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S8B) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S8C) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXF) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S8D) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S8D6) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXF1S6) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD1S8H) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXE) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXG1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXK) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXK1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXO1) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXD) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXDDP) rXXX.XCheck(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXDDR) rXXX.XCheck(mainDriverControl, item.Name);
            //Driver Control. Filling or typing in text fields.
            if (item.Name == C.COMMENT) rXXX.XText(mainDriverControl, item.Name);
            // Free text stored in the driver control's Params, read back by UpdateCheckPG2 and the
            // PAGE3 section.
            if (item.Name == C.DRIVER_CYKL_REST_EXT_COMM) rXXX.XText(mainDriverControl, item.Name);
            if (item.Name == C.PAGE3_INFORMATION_SUPLEMENT) rXXX.XText(mainDriverControl, item.Name);
            if (item.Name == C.CHECKBOXDRGEN) rXXX.XCheck(mainDriverControl, item.Name);

            // USER_NAME lives in the check's Params, seeded once in MakeReport and shown by
            // UpdateReport.
            if (item.Name == C.USER_NAME) rXXX.XText(mainKontrola, item.Name);
            // Edit and delete buttons change user parameters through the DB helpers, setting
            // userChanged for the next UpdateReport.
            if (item.Name == C.BTNNAMEUSER) rXXX.XTextDB(mainInfo, mainKONTROLAUZIVATELMin, C.USER_PROFESION, ref userChanged);
            if (item.Name == C.BTNDELNAMEUSER) r9XX.ItemDeleteDB(mainInfo, mainKONTROLAUZIVATELMin, C.USER_PROFESION, ref userChanged);
            if (item.Name == C.BTNLIC) rXXX.XTextDB(mainInfo, mainKONTROLAUZIVATELMin, item.Name, ref userChanged);
            if (item.Name == C.BTNDELLIC) r9XX.ItemDeleteDB(mainInfo, mainKONTROLAUZIVATELMin, C.BTNLIC, ref userChanged);
            // DEV_DATE stored here makes UpdateReport show it and enable CHECK_DEVDATE; the clear
            // click below returns it to the CAS fallback.
            if (item.Name == C.DEV_DATE) rXXX.XDate(mainKontrola, item.Name);
            if (item.Name == C.CHECK_DEVDATE) r9XX.XDateClear(mainKontrola, C.DEV_DATE);
            if (item.Name == C.PROMPT_kmNEP1)
            {
                // Opens a modal preview of an r934UNKAct report built from the same cached
                // objects, and disposes the window after it closes.
                using (var prev = new frmbbReportPreview(new r934UNKAct(mainInfo, mainKontrola, mainDriverControl,mainDataDriver), bbStorage.TemporaryCSVFile)) prev.ShowDialog();
            }
            // XSet gets mainAdd by ref, so this click can suppress the redraw at the end.
            if (item.Name == C.PROMPT_RESTRICTED_ACCESS) rXXX.XSet(new String[] { C.STR_YES }, ref mainAdd);
            // The helper clicks also get mainAdd by ref; when one sets it, the report is not
            // rebuilt for this click.
            if (item.Name == C.HELPER_XSD) rXXX.XHelp(C.HELPER_XSD_ITEM,ref mainAdd);
            if (item.Name == C.HELPER_XF) rXXX.XHelp(C.HELPER_XF_ITEM, ref mainAdd);
            if (item.Name == C.HELPER_XTM) rXXX.XHelp(C.HELPER_XTM_ITEM, ref mainAdd);
            if (item.Name == C.HELPER_XOA) rXXX.XHelp(C.HELPER_XOA_ITEM, ref mainAdd);
            // Matched by LockID, so items locked to ISSUING_STAT open the help with that id.
            if (item.LockID == C.ISSUING_STAT) rXXX.XHelp(item.LockID, ref mainAdd);
            // Rebuilds after the click so edits show at once; when mainAdd was set it is only
            // reset, so the following click redraws again.
            if (mainAdd == false) UpdateReport();
            else mainAdd = false;
            
        }
    }
    #endregion Overrides
}
