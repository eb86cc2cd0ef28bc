/*
 * Builds an editable report from a template resource and fills it from the check, the driver
 * record, the driver's vehicle and trailer, and a user record. MakeReport loads the user, vehicle
 * and trailer through one commander and seeds texts once per driver record, guarded by a Params
 * marker. It then reloads the template and renders. UpdateReport clears the document, reloads
 * user, vehicle and trailer where their ids or change flags call for it, and adds four blocks in a
 * fixed order, writing each block's values right after it. ActiveItemClicked maps clicks to host
 * events, Params edits, date changes or help, and re-renders unless help was shown.
 */
namespace lornerex.Welmerio.Reports
{
    using System;
    using System.Text;
    using System.Windows.Forms;

    using lornerex.App;
    using lornerex.DBII;
    using lornerex.Libs.Report;
    using lornerex.Welmerio.Bussiness;
    using lornerex.Welmerio.Objects;

    public class r1040ZakazJizNKV : milaBexReport
    {
        #region Internal Params
        private bbKONTROLA kontrola;
        private bbDBAppInfo appInfo;
        private bbKONTROLARIDICI kontrolaRidici;
        /// <summary>
        /// Vehicle and trailer may be null when the driver record has none; FillDriverValues
        /// handles that case separately.
        /// </summary>
        private bbKONTROLAVOZIDLA vozidlo;
        private bbKONTROLAVOZIDLA prives;
        private bbKONTROLAUZIVATEL uzivatel;
        private bool userChanged;
        /// <summary>
        /// Set by clicks on vehicle or trailer items after the host event, so UpdateReport reloads
        /// the object even when its id has not changed.
        /// </summary>
        private bool carChanged;
        private bool trailerChanged;
        /// <summary>
        /// Ids of the vehicle and trailer currently loaded; UpdateReport compares them with
        /// ID_KVOZIDLO and ID_KPRIVES on the driver record to spot a switch.
        /// </summary>
        private long vozidloId;
        private long privesId;
        /// <summary>
        /// Set through XHelp when a help item was handled; it makes ActiveItemClicked skip the
        /// rebuild once.
        /// </summary>
        private bool helpShown;
        /// <summary>
        /// Set to empty or to RP.KEY_INS_DB_OLD_TXT by clicks on the two KEY_INS_DB_OLD items.
        /// </summary>
        private string oldText = string.Empty;
        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public r1040ZakazJizNKV()
            : base()
        {
        }

        /// <summary>
        /// Constructor with language.
        /// </summary>
        /// <param name="lng">Language.</param>
        public r1040ZakazJizNKV(bbLng lng)
            : base()
        {
            // Only this constructor loads the template at once; the parameterless one waits for
            // MakeReport.
            this.Template_Load();
        }

        /// <summary>
        /// Template_Load.
        /// </summary>
        private void Template_Load()
        {
            this.Template = bbReportItemDocument.LoadFromResource(REP.r1040_ZJIZTP);
            this.Template.Localize(this.GetType(), null);
        }
        #endregion

        #region Override Properties

        /// <summary>
        /// Zakaz jizdy. 
        /// </summary>
        public override string ReportID
        {
            get
            {
                return RP.i1040ID;
            }
        }

        /// <summary>
        /// Zakaz jizdy
        /// </summary>
        public override string ReportName
        {
            get
            {
                return REPLNG.r1028ZakazJiz;
            }
        }

        /// <summary>
        /// Zakaz jizdy
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return RP.d1040ZakazJizd;
            }
        }

        /// <summary>
        /// Základní.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpPCR();
            }
        }

        /// <summary>
        /// Work groups...
        /// </summary>
        public override string[] WorkGroups
        {
            get
            {
                return new string[] { RP.rpZNACKA };
            }
        }

        /// <summary>
        /// Get report icon..
        /// </summary>
        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return PIC.report;
            }
        }

        /// <summary>
        /// Language enabled code.
        /// </summary>
        /// <param name="language">Language.</param>
        /// <returns>Yes/No.</returns>
        protected override bool LanguageEnabledCode(string language)
        {
            // Only the language code equal to RP.L1 is enabled.
            return language == RP.L1;
        }

        /// <summary>
        /// Required params.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // MakeReport reads Info, Kontrola and KontrolaRidici from its parameter object.
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo
                    , milaBexReportParams.ReportParamType.Kontrola
                    , milaBexReportParams.ReportParamType.KontrolaRidici
                };
            }
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Make report...
        /// </summary>
        /// <param name="reportparams">Report params.</param>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // Kept in fields for UpdateReport and ActiveItemClicked, so MakeReport must run before
            // any click.
            this.appInfo = reportparams.Info;
            this.kontrola = reportparams.Kontrola;
            this.kontrolaRidici = reportparams.KontrolaRidici;

            // The id fields go by ref, so the loaders record which vehicle and trailer ids were
            // loaded; UpdateReport compares against these.
            using (bbDBCommander connection = this.appInfo.Database.CreateCommander())
            {
                this.uzivatel = r9XX.LoadUser(connection, this.kontrola);
                this.vozidlo = r9XX.LoadCar(connection, this.kontrolaRidici, ref this.vozidloId);
                this.prives = r9XX.LoadTrailer(connection, this.kontrolaRidici, ref this.privesId);
            }

            // The marker key is this report's ID plus RP.ACT_INIT; the address and KEY_INS_DB
            // texts are seeded only while it is empty, and it is then set to RP.ACT_INIT_OK.
            if (this.kontrolaRidici.Params.GetString(this.ReportID + RP.ACT_INIT) == string.Empty)
            {
                r9XX.FirstInitText(this.appInfo, this.kontrola, this.uzivatel, new string[] { RP.ADR_MESTO, RP.ADR_ULICE, RP.KEY_INS_DB }, ref this.userChanged);
                this.kontrolaRidici.Params.SetString(this.ReportID + RP.ACT_INIT, RP.ACT_INIT_OK);
            }

            this.Template_Load();
            this.UpdateReport();
        }

        /// <summary>
        /// Update report after params changed.
        /// </summary>
        public void UpdateReport()
        {
            // Here the document is cleared before the user, vehicle and trailer are refreshed; the
            // blocks below are built only afterwards.
            this.Pages.ClearDocument();

            if (this.userChanged)
            {
                r9XX.UpdateUser(this.appInfo, ref this.uzivatel, ref this.userChanged);
            }

            // If the driver record now points at a different vehicle than the one loaded (e.g.
            // loaded id 5, record now 7), UpdateCar reloads the vehicle and may change vozidlo,
            // vozidloId and carChanged by ref.
            if (this.vozidloId != this.kontrolaRidici.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(this.appInfo, this.kontrolaRidici, ref this.vozidlo, ref this.vozidloId, ref this.carChanged);
            }

            // A click on a vehicle item sets carChanged, which forces a reload even with an
            // unchanged id; it is skipped when no vehicle is loaded.
            if (this.carChanged && this.vozidlo != null)
            {
                r9XX.UpdateCar(this.appInfo, this.kontrolaRidici, ref this.vozidlo, ref this.vozidloId, ref this.carChanged);
            }

            // Same id check and change-flag reload for the trailer, using ID_KPRIVES and
            // trailerChanged.
            if (this.privesId != this.kontrolaRidici.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(this.appInfo, this.kontrolaRidici, ref this.prives, ref this.privesId, ref this.trailerChanged);
            }

            if (this.trailerChanged && this.prives != null)
            {
                r9XX.UpdateTrailer(this.appInfo, this.kontrolaRidici, ref this.prives, ref this.privesId, ref this.trailerChanged);
            }

            // Blocks are added in the order B1_COMPLEX, B2_KONTROLOVANA, B3_OZNAMENI, B4_PODPISY,
            // and each block's values are set right after it is added.
            this.AddBlock(RP.B1_COMPLEX);
            // Read from the user record's Params, so the user must be loaded.
            this.SetValue(RP.KEY_INS_DB_USER, RP.TPL_VALUE, this.uzivatel.Params.GetString(RP.KEY_INS_DB_USER));
            this.SetValue(RP.ZJ_CJ, RP.TPL_VALUE, this.kontrola.CJ);
            this.FillDriverValues();
            r9XX.SetValue(this, this.kontrolaRidici, RP.ZJ_IDK);
            this.AddBlock(RP.B2_KONTROLOVANA);
            r9XX.LokalitaSet(this, RP.ADR_LOK, this.kontrolaRidici, this.kontrola);

            r9XX.SetValue(this, this.kontrolaRidici, RP.ZJ_VOZIDLO);

            rXXX.SetValue(this, this.kontrolaRidici, RP.ZJ_JE_VOZIDLO);
            rXXX.SetValueNoEmpty(this, this.kontrolaRidici, RP.ZJ_TYP_ROZVAZKU);

            // DateTime.MinValue means no start date: date and time are emptied and the flag is
            // false. Otherwise the short date and time are formatted with the current culture.
            if (this.kontrolaRidici.Params.GetDateTime(RP.ZJ_DATE_START) != DateTime.MinValue)
            {
                this.SetValue(RP.ZJ_DATE_START, RP.TPL_VALUE, this.kontrolaRidici.Params.GetDateTime(RP.ZJ_DATE_START).ToShortDateString());
                this.SetValue(RP.ZJ_TIME_START, RP.TPL_VALUE, this.kontrolaRidici.Params.GetDateTime(RP.ZJ_DATE_START).ToShortTimeString());
                this.SetValue(RP.ZJ_DATEUSE_START, RP.BOOL_VALUE, true);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { RP.ZJ_DATE_START, RP.ZJ_TIME_START });
                this.SetValue(RP.ZJ_DATEUSE_START, RP.BOOL_VALUE, false);
            }

            this.AddBlock(RP.B3_OZNAMENI);
            r9XX.UserSet(this, this.uzivatel);

            this.AddBlock(RP.B4_PODPISY);

            // The end date follows the same rule as the start date, with its own flag
            // RP.ZJ_DATEUSE_END.
            if (this.kontrolaRidici.Params.GetDateTime(RP.ZJ_DATE_END) != DateTime.MinValue)
            {
                this.SetValue(RP.ZJ_DATE_END, RP.TPL_VALUE, this.kontrolaRidici.Params.GetDateTime(RP.ZJ_DATE_END).ToShortDateString());
                this.SetValue(RP.ZJ_TIME_END, RP.TPL_VALUE, this.kontrolaRidici.Params.GetDateTime(RP.ZJ_DATE_END).ToShortTimeString());
                this.SetValue(RP.ZJ_DATEUSE_END, RP.BOOL_VALUE, true);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { RP.ZJ_DATE_END, RP.ZJ_TIME_END });
                this.SetValue(RP.ZJ_DATEUSE_END, RP.BOOL_VALUE, false);
            }			
        }

        /// <summary>
        /// The driver record is read without a null check, so it must be present; only vehicle and
        /// trailer have an empty branch.
        /// </summary>
        private void FillDriverValues()
        {
            this.SetValue(RP.ZJ_RIDIC_JMENO, RP.TPL_VALUE, this.kontrolaRidici.JMENO);
            this.SetValue(RP.ZJ_PRIJMENI, RP.TPL_VALUE, this.kontrolaRidici.PRIJMENI);
            r9XX.SetValueTable(this, RP.ZJ_RIDIC_DATNAROZ, this.kontrolaRidici.DATNAROZ);
            // Address parts are passed in the order street, town, post code, state.
            r9XX.SetValueTable(this, RP.ZJ_ADRESA, new string[]{this.kontrolaRidici.ULICE, this.kontrolaRidici.MESTO, this.kontrolaRidici.PSC, this.kontrolaRidici.STR_STAT});
          
            if (this.vozidlo != null)
            {
                this.SetValue(RP.ZJ_SPZTAH, RP.TPL_VALUE, this.vozidlo.SPZ);
                r9XX.SetValueTable(this, RP.ZJ_AUTO, new string[]{this.vozidlo.ZNACKA, this.vozidlo.TYP});
            }
            else
            {
                this.SetValue(RP.ZJ_SPZTAH, RP.TPL_VALUE, string.Empty);
                // With no vehicle, the plate is blanked and the ZJ_AUTO item is deactivated rather
                // than emptied.
                r9XX.SetValueDeActive(this, new string[] { RP.ZJ_AUTO });
            }

            if (this.prives != null)
            {
                this.SetValue(RP.ZJ_SPZPRIV, RP.TPL_VALUE, this.prives.SPZ);
            }
            else
            {
                this.SetValue(RP.ZJ_SPZPRIV, RP.TPL_VALUE, string.Empty);
            }
        }

        /// <summary>
        /// Item has been click.
        /// </summary>
        /// <param name="item">Item</param>
        /// <param name="userParams">Params.</param>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == RP.KEY_INS_DB_OLD)
            {
                this.oldText = string.Empty;
            }
            if (item.Name == RP.KEY_INS_DB_OLDB)
            {
                this.oldText = RP.KEY_INS_DB_OLD_TXT;
            }

            // The branches are separate ifs, so every match runs. Driver items raise RP.EV_PRUMETR
            // for the host to handle.
            if (item.Name == RP.ZJ_RIDIC ||
                item.Name == RP.ZJ_RIDIC_DATNAROZ ||
                item.Name == RP.ZJ_ADRESA)
            {
                this.DoReportEvent(RP.EV_PRUMETR, null);
            }

            // Raising the event and then setting carChanged makes the next UpdateReport reload the
            // vehicle, picking up edits made by the host.
            if (item.Name == RP.ZJ_SPZTAH ||
                item.Name == RP.ZJ_AUTO)
            {
                this.DoReportEvent(RP.EV_VOZIDLO, null);
                this.carChanged = true;
            }

            // Same for the trailer: the event is raised, then trailerChanged forces a reload.
            if (item.Name == RP.ZJ_SPZPRIV)
            {
                this.DoReportEvent(RP.EV_PRIVES, null);
                this.trailerChanged = true;
            }

            if (item.Name == RP.ADR_FIRMA ||
                item.Name == RP.ADR_FIRMA_ULICE)
            {
                this.DoReportEvent(RP.EV_OPERATOR, null);
            }

            if (item.Name == RP.ADR_HOUSENUM)
            {
                this.DoReportEvent(RP.EV_MISTO_VYKONA, null);
            }

            if (item.Name == RP.ZJ_CJ)
            {
                this.DoReportEvent(RP.EV_KONTROLA, null);
            }

            if (item.Name == RP.KEY_INS_DB_USER)
            {
                rXXX.XTextDB(this.appInfo, this.uzivatel, item.Name, ref this.userChanged);
            }

            if (item.Name == RP.ADR_LOK)
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }

            // LokalitaClear resets the RP.ADR_LOK value on the driver record.
            if (item.Name == RP.ADR_LOKCLEAR)
            {
                r9XX.LokalitaClear(this.kontrolaRidici, RP.ADR_LOK);
            }

            if (item.Name == RP.ADR_MISTO)
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }

            // Yes/no choices come from the RP.SEGLST_YESNO list and are stored under the item
            // name.
            if (item.Name == RP.ZJ_VOZIDLO)
            {
                rXXX.XCombo(this.kontrolaRidici, item.Name, RP.SEGLST_YESNO);
            }

            if (item.Name == RP.ZJ_JE_VOZIDLO)
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }

            if (item.Name == RP.ZJ_TYP_ROZVAZKU)
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }

            if (item.Name == RP.ZJ_IDK)
            {
                rXXX.XCombo(this.kontrolaRidici, item.Name, RP.SEGLST_YESNO);
            }

            // ZJ_DATEUSE_START_USE stores the current time as the start; ZJ_DATEUSE_START below
            // stores MinValue, which UpdateReport renders as empty with the flag false.
            if (item.Name == RP.ZJ_DATEUSE_START_USE)
            {
                this.kontrolaRidici.Params.SetDateTime(RP.ZJ_DATE_START, DateTime.Now);
            }

            if (item.Name == RP.ZJ_DATEUSE_START)
            {
                this.kontrolaRidici.Params.SetDateTime(RP.ZJ_DATE_START, DateTime.MinValue);
            }

            // Either the date item or the time item opens one combined date-time editor for
            // RP.ZJ_DATE_START.
            if (item.Name == RP.ZJ_DATE_START ||
                item.Name == RP.ZJ_TIME_START)
            {
                r9XX.XDate(this.kontrolaRidici, RP.ZJ_DATE_START, RP.F1_DATETIME);
            }

            // These three items set, clear or edit the RP.ZJ_DATE_USED value on the driver record.
            if (item.Name == RP.ZJ_DATE_USE_ENDUSE)
            {
                this.kontrolaRidici.Params.SetDateTime(RP.ZJ_DATE_USED, DateTime.Now);
            }

            if (item.Name == RP.ZJ_DATE_USEEND)
            {
                this.kontrolaRidici.Params.SetDateTime(RP.ZJ_DATE_USED, DateTime.MinValue);
            }

            if (item.Name == RP.ZJ_DATE_USED)
            {
                r9XX.XDate(this.kontrolaRidici, RP.ZJ_DATE_USED, RP.DATE_TIME);
            }

            // ZJ_DATEUSE_USED stores the current time as the end date; ZJ_DATEUSE_END below clears
            // it to MinValue.
            if (item.Name == RP.ZJ_DATEUSE_USED)
            {
                this.kontrolaRidici.Params.SetDateTime(RP.ZJ_DATE_END, DateTime.Now);
            }

            if (item.Name == RP.ZJ_DATEUSE_END)
            {
                this.kontrolaRidici.Params.SetDateTime(RP.ZJ_DATE_END, DateTime.MinValue);
            }

            if (item.Name == RP.ZJ_DATE_END ||
                item.Name == RP.ZJ_TIME_END)
            {
                r9XX.XDate(this.kontrolaRidici, RP.ZJ_DATE_END, RP.F1_DATETIME);
            }

            if (item.Name == RP.ACT_SAVE_DB)
            {
                // Saves the RP.KEY_INS_DB text into the user record, reporting through
                // userChanged; the delete action below removes it.
                rXXX.XTextDB(this.appInfo, this.uzivatel, RP.KEY_INS_DB, ref this.userChanged);
            }

            if (item.Name == RP.ACT_DEL_DB)
            {
                r9XX.ItemDeleteDB(this.appInfo, this.uzivatel, RP.KEY_INS_DB, ref this.userChanged);
            }

            if (item.Name == RP.ACT_HELP_O_OPERATORU)
            {
                // XHelp takes helpShown by ref, and that flag decides whether this click ends in a
                // rebuild.
                rXXX.XHelp(RP.T_HELP4_O_FIRME, ref this.helpShown);
            }

            if (item.Name == RP.ACT_HELP_O_VOZIKDLE)
            {
                rXXX.XHelp(RP.T_HELP4_O_VOZIDLE, ref this.helpShown);
            }

            // Matched on LockID, so every item locked to RP.T_HELP4_ITEM shows help keyed by that
            // lock id.
            if (item.LockID == RP.T_HELP4_ITEM)
            {
                rXXX.XHelp(item.LockID, ref this.helpShown);
            }

            // After help is shown the rebuild is skipped and the flag is reset for the next click;
            // every other click ends in UpdateReport.
            if (!this.helpShown)
            {
                this.UpdateReport();
            }
            else
            {
                this.helpShown = false;
            }
        }
        #endregion
    }
}
