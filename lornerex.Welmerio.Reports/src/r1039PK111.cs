/*
 * Builds an editable report from a template resource and fills it from three sources: the check
 * record, the driver record and a user record loaded from the database. MakeReport stores the
 * inputs and loads the user. It then runs a one-time text seeding, guarded by a marker in the
 * driver record's Params, reloads the template and renders through UpdateReport. UpdateReport
 * clears the document and adds four blocks, each filled by the same two helpers, so all four
 * blocks repeat the common and driver values. ActiveItemClicked turns a click on a named item into
 * a host event, an edit of a Params value or a help message, and always re-renders afterwards.
 */
namespace lornerex.Welmerio.Reports
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using lornerex.App;
    using lornerex.DBII;
    using lornerex.Libs.Report;
    using lornerex.Welmerio.Bussiness;
    using lornerex.Welmerio.Forms;
    using lornerex.Welmerio.Objects;

    public class r1039PK111 : milaBexReport
    {
        #region Internal Parameters

        private bbKONTROLA kontrola;
        private bbDBAppInfo appInfo;
        /// <summary>
        /// Driver record for the check; most stored values of the report live in its Params, keyed
        /// by template item names.
        /// </summary>
        private bbKONTROLARIDICI kontrolaRidici;
        /// <summary>
        /// Loaded in MakeReport for the current check and passed by ref to UpdateUser, so that call
        /// may replace the instance.
        /// </summary>
        private bbKONTROLAUZIVATEL uzivatel;
        /// <summary>
        /// Set through the user-text helpers when the user record has been edited; UpdateReport
        /// checks it first and hands it by ref to UpdateUser together with the user.
        /// </summary>
        private bool userChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// default Constructor.
        /// </summary>
        public r1039PK111()
            : base()
        {
        }

        /// <summary>
        /// Constructor with language.
        /// </summary>
        /// <param name="lng">Language.</param>
        public r1039PK111(bbLng lng)
            : base()
        {
            // Only this constructor loads the template at once; the parameterless one leaves
            // Template unset until MakeReport calls Template_Load.
            this.Template_Load();
        }

        /// <summary>
        /// Template_Load.
        /// </summary>
        private void Template_Load()
        {
            // Localizing against this type's name means the template texts are looked up for this
            // report class.
            this.Template = bbReportItemDocument.LoadFromResource(REP.r1039_PK_1_1);
            this.Template.Localize(this.GetType(), null);
        }

        #endregion

        #region Override Properties

        /// <summary>
        /// Přehled výsledku kontroly. 
        /// </summary>
        public override string ReportID
        {
            get
            {
                return RP.i1039ID;
            }
        }

        /// <summary>
        /// Přehled výsledku kontroly
        /// </summary>
        public override string ReportName
        {
            get
            {
                return RP.i1039NM;
            }
        }

        /// <summary>
        /// Přehled výsledku kontroly
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return RP.i1039D1;
            }
        }

        /// <summary>
        /// Základní.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpExpired();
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
                // MakeReport reads exactly these three values from its parameter object: Info,
                // Kontrola and KontrolaRidici.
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
            // Kept in fields because UpdateReport and ActiveItemClicked work on them later, so
            // MakeReport must run before any click is handled.
            this.appInfo = reportparams.Info;
            this.kontrola = reportparams.Kontrola;
            this.kontrolaRidici = reportparams.KontrolaRidici;

            // The commander is used only for loading the user and is disposed right after; later
            // writes go through appInfo.
            using (bbDBCommander connection = this.appInfo.Database.CreateCommander())
            {
                this.uzivatel = r9XX.LoadUser(connection, this.kontrola);
            }

            // The marker key is this report's ID plus RP.ACT_INIT, so every report keeps its own
            // marker in the shared driver Params. An empty value means this report has not yet
            // been set up for this driver record. After seeding, the marker is set to
            // RP.ACT_INIT_OK, so later MakeReport calls keep the texts the user edited.
            if (this.kontrolaRidici.Params.GetString(this.ReportID + RP.ACT_INIT) == string.Empty)
            {
                // Seeds the listed keys from the check and user records; may set userChanged,
                // which the UpdateReport call below then persists.
                r9XX.FirstInitText(this.appInfo, this.kontrola, this.uzivatel, new string[] { RP.ULICE, RP.MISTO, RP.KEY_INS_DB }, ref this.userChanged);
                this.kontrolaRidici.Params.SetString(this.ReportID + RP.ACT_INIT, RP.ACT_INIT_OK);
            }

            // The template is reloaded on every make so rendering starts from the resource again,
            // not from a document left by an earlier run.
            this.Template_Load();
            this.UpdateReport();
        }

        /// <summary>
        /// Update report after params changed.
        /// </summary>
        public void UpdateReport()
        {
            // The user is written back before the document is rebuilt, so the values rendered
            // below come from the updated record.
            if (this.userChanged)
            {
                r9XX.UpdateUser(this.appInfo, ref this.uzivatel, ref this.userChanged);
            }

            // Clearing first keeps repeated calls from appending a second set of blocks.
            this.Pages.ClearDocument();
            this.AddBlock(RP.B1_COMPLEX);

            // Each AddBlock is followed by both fill helpers, so any value written by
            // FillCommonValues or FillDriverValues appears in all four blocks.
            this.FillCommonValues();
            this.FillDriverValues();
            this.AddBlock(RP.B1_PERIODIC);
            this.FillCommonValues();
            this.FillDriverValues();
            this.AddBlock(RP.B2_COMPLEX);
            this.FillCommonValues();
            this.FillDriverValues();
            this.AddBlock(RP.B2_PERIODIC);
            this.FillCommonValues();
            this.FillDriverValues();
        }

        /// <summary>
        /// Writes the check-level values: record number, name, operator, odometer, brakes, place of
        /// check, start and end dates, street and user fields.
        /// </summary>
        private void FillCommonValues()
        {
            rXXX.SetValue(this, this.kontrolaRidici, RP.ZJ_CISLO_ZAP);
            rXXX.SetValue(this, this.kontrolaRidici, RP.ZJ_JMENO);

            // The operator line is built from five firm fields of the check, in the order name,
            // street, town, post code, state.
            r9XX.SetValue(this, RP.I1_OPERATOR, new string[] { this.kontrola.FRM_NAZEV, this.kontrola.FRM_ULICE, this.kontrola.FRM_MESTO, this.kontrola.FRM_PSC, this.kontrola.FRM_STAT_STR });

            // A stored odometer of exactly 0 counts as not entered: the value and the measured
            // text are blanked and the flag is false. Any other number, e.g. 12345, is written
            // with the RP.L1_KM unit and the flag set true.
            if (this.kontrolaRidici.Params.GetDouble(RP.ZJ_TACHOMETR) != 0d)
            {
                rXXX.SetValueDouble(this, this.kontrolaRidici, RP.ZJ_TACHOMETR, RP.L1_KM);
                this.SetValue(RP.L1_ODOMETER_MEASURED, RP.BOOL_VALUE, true);
                rXXX.SetValue(this, this.kontrolaRidici, RP.L1_ODOMETER_MEASURED);
            }
            else
            {
                this.SetValue(RP.ZJ_TACHOMETR, RP.TPL_VALUE, string.Empty);
                this.SetValue(RP.L1_ODOMETER_MEASURED, RP.BOOL_VALUE, false);
                this.SetValue(RP.L1_ODOMETER_MEASURED, RP.TPL_VALUE, string.Empty);
            }

            rXXX.SetValue(this, this.kontrolaRidici, RP.ZJ_BRZDY);
            this.SetValue(RP.MISTO_KONTROLY, RP.TPL_VALUE, this.kontrola.MISTO_KONTROLY);

            // DateTime.MinValue means no start date was entered. The check's own CAS, converted to
            // local time, then fills DATE_START_USED with the date and DATE_START with the time,
            // and DATE_START_USE is false. Once a start date is stored, it replaces CAS and the
            // flag becomes true.
            if (this.kontrolaRidici.Params.GetDateTime(RP.DATE_START) == DateTime.MinValue)
            {
                this.SetValue(RP.DATE_START_USED, RP.TPL_VALUE, this.kontrola.CAS.ToLocalTime().ToString(RP.F1_DATE));
                this.SetValue(RP.DATE_START, RP.TPL_VALUE, this.kontrola.CAS.ToLocalTime().ToString(RP.F1_TIME));
                this.SetValue(RP.DATE_START_USE, RP.BOOL_VALUE, false);
            }
            else
            {
                this.SetValue(RP.DATE_START_USED, RP.TPL_VALUE, this.kontrolaRidici.Params.GetDateTime(RP.DATE_START).ToString(RP.F1_DATE));
                this.SetValue(RP.DATE_START, RP.TPL_VALUE, this.kontrolaRidici.Params.GetDateTime(RP.DATE_START).ToString(RP.F1_TIME));
                this.SetValue(RP.DATE_START_USE, RP.BOOL_VALUE, true);
            }

            // The end date has no fallback; when unset, the field stays empty and DATE_END_USE is
            // false.
            if (this.kontrolaRidici.Params.GetDateTime(RP.DATE_END) == DateTime.MinValue)
            {
                this.SetValue(RP.DATE_END, RP.TPL_VALUE, string.Empty);
                this.SetValue(RP.DATE_END_USE, RP.BOOL_VALUE, false);
            }
            else
            {
                this.SetValue(RP.DATE_END, RP.TPL_VALUE, this.kontrolaRidici.Params.GetDateTime(RP.DATE_END).ToString(RP.F1_DATE));
                this.SetValue(RP.DATE_END_USE, RP.BOOL_VALUE, true);
            }

            // The street comes from driver Params, where FirstInitText may have seeded it under
            // RP.ULICE.
            this.SetValue(RP.ULICE, RP.TPL_VALUE, this.kontrolaRidici.Params.GetString(RP.ULICE));
            r9XX.SetValue(this, this.uzivatel, RP.KEY_INS_DB_USER);
            r9XX.UserSet(this, this.uzivatel);
        }

        /// <summary>
        /// Fills the driver fields; with no driver record all four are set to empty text instead.
        /// </summary>
        private void FillDriverValues()
        {
            if (this.kontrolaRidici != null)
            {
                // First name, surname and suffix are joined with RP.B3_SPACE; empty parts still
                // leave their separators.
                this.SetValue(RP.ZJ_POPIS, RP.TPL_VALUE, this.kontrolaRidici.JMENO + RP.B3_SPACE + this.kontrolaRidici.PRIJMENI + RP.B3_SPACE + this.kontrolaRidici.PRIPIS);
                // Address parts are passed in the order town, post code, street.
                r9XX.SetValueTable(this, RP.ZJ_ADDRESS, new string[]{this.kontrolaRidici.MESTO, this.kontrolaRidici.PSC, this.kontrolaRidici.ULICE});
                r9XX.SetValueTable(this, RP.ZJ_DATNAROZ, this.kontrolaRidici.DATNAROZ);
                // The identity card number is offered before the passport number, so it takes
                // precedence in the first-not-null choice.
                r9XX.SetValueTableFirstNotNull(this, RP.ZJ_DOKLAD, new string[] { this.kontrolaRidici.CISLO_OP, this.kontrolaRidici.CISLOPASU });
            }
            else
            {
                this.SetValue(RP.ZJ_POPIS, RP.TPL_VALUE, string.Empty);
                this.SetValue(RP.ZJ_ADDRESS, RP.TPL_VALUE, string.Empty);
                this.SetValue(RP.ZJ_DATNAROZ, RP.TPL_VALUE, string.Empty);
                this.SetValue(RP.ZJ_DOKLAD, RP.TPL_VALUE, string.Empty);
            }
        }

        /// <summary>
        /// Item has been click.
        /// </summary>
        /// <param name="item">Item</param>
        /// <param name="userParams">Params.</param>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // The branches are separate ifs, not else-ifs, so every matching branch runs. Driver
            // items raise RP.EV_PRUMETR for the host to handle; the method does not edit them
            // itself.
            if (item.Name == RP.ZJ_POPIS ||
                item.Name == RP.ZJ_DATNAROZ ||
                item.Name == RP.ZJ_ADDRESS ||
                item.Name == RP.ZJ_DOKLAD)
            {
                this.DoReportEvent(RP.EV_PRUMETR, null);
            }

            if (item.Name == RP.I1_OPERATOR)
            {
                this.DoReportEvent(RP.EV_OPERATOR, null);
            }

            if (item.Name == RP.MISTO_KONTROLY)
            {
                this.DoReportEvent(RP.EV_MISTO_VYKONA, null);
            }

            if (item.Name == RP.ZJ_CJ)
            {
                this.DoReportEvent(RP.EV_KONTROLA, null);
            }

            if (item.Name == RP.ZJ_CISLO_ZAP)
            {
                // These branches edit a Params value of the driver record keyed by the clicked
                // item's name; the new value shows after the re-render at the end.
                rXXX.XText(this.kontrolaRidici, item.Name);
            }

            if (item.Name == RP.ZJ_JMENO)
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }

            if (item.Name == RP.ZJ_TACHOMETR)
            {
                // The odometer is edited as a number, which FillCommonValues then compares with 0.
                rXXX.XTextToDouble(this.kontrolaRidici, item.Name);
            }

            if (item.Name == RP.L1_ODOMETER_MEASURED)
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }

            if (item.Name == RP.ZJ_BRZDY)
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }

            // Appends a suffix to the current ZJ_BRZDY text: when text exists it becomes that text
            // plus RP.TX_CHECKED, and when empty it becomes just RP.TX_CROSSCHECKED. Each click
            // appends again, so two clicks add two suffixes.
            if (item.Name == RP.ACT_ZJ_CJ_CHECKED)
            {
                StringBuilder text = new StringBuilder();
                text.Append(this.kontrolaRidici.Params.GetString(RP.ZJ_BRZDY));

                if (text.Length > 0)
                {
                    text.Append(RP.TX_CHECKED);
                }
                else
                {
                    text.Append(RP.TX_CROSSCHECKED);
                }

                this.kontrolaRidici.Params.SetString(RP.ZJ_BRZDY, text.ToString());
            }

            // Same pattern as above, with the partial suffixes RP.TX_PARTIALY and
            // RP.TX_N_CROSSCHECKED.
            if (item.Name == RP.ACT_ZJ_CJ_PARTIALY)
            {
                StringBuilder text = new StringBuilder();
                text.Append(this.kontrolaRidici.Params.GetString(RP.ZJ_BRZDY));

                if (text.Length > 0)
                {
                    text.Append(RP.TX_PARTIALY);
                }
                else
                {
                    text.Append(RP.TX_N_CROSSCHECKED);
                }

                this.kontrolaRidici.Params.SetString(RP.ZJ_BRZDY, text.ToString());
            }

            // Same pattern, with the not-checked suffixes RP.TX_NOT_CHECKED and
            // RP.TX_NOT_CROSSCHECKED.
            if (item.Name == RP.ACT_ZJ_CJ_NOTCHECKED)
            {
                StringBuilder text = new StringBuilder();
                text.Append(this.kontrolaRidici.Params.GetString(RP.ZJ_BRZDY));

                if (text.Length > 0)
                {
                    text.Append(RP.TX_NOT_CHECKED);
                }
                else
                {
                    text.Append(RP.TX_NOT_CROSSCHECKED);
                }

                this.kontrolaRidici.Params.SetString(RP.ZJ_BRZDY, text.ToString());
            }

            if (item.Name == RP.ACT_CHECKED)
            {
                // Help-only items show a message; the report is still rebuilt at the end of the
                // method.
                TG_MESSAGE.Show(RP.T_HELP3_CHECKED, RP.T_HELP3_CHECKED_TX, RP.T_HELP3_CAPTION, null);
            }

            if (item.Name == RP.ACT_PARTIALY)
            {
                TG_MESSAGE.Show(RP.T_HELP3_PARTIALY, RP.T_HELP3_PARTIALY_TX, RP.T_HELP3_CAPTION, null);
            }

            if (item.Name == RP.ACT_NOT_CROSSCHECKED)
            {
                TG_MESSAGE.Show(RP.T_HELP3_NOT_CROSSCHECKED, RP.T_HELP3_NOT_CROSSCHECKED_TX, RP.T_HELP3_CAPTION, null);
            }

            if (item.Name == RP.ACT_DATE_START_NOW)
            {
                // Storing the current time makes FillCommonValues show this value instead of the
                // check's CAS and set DATE_START_USE true.
                this.kontrolaRidici.Params.SetDateTime(RP.DATE_START, DateTime.Now);
            }

            // Matched on LockID rather than Name, so any item locked to DATE_START opens the date
            // editor.
            if (item.LockID == RP.DATE_START)
            {
                rXXX.XDate(this.kontrolaRidici, RP.DATE_START, RP.F1_DATETIME);
            }

            if (item.Name == RP.DATE_START_USE)
            {
                // Clearing the stored start date brings back the CAS fallback on the next render.
                rXXX.XDateClear(this.kontrolaRidici, RP.DATE_START);
            }

            if (item.Name == RP.ACT_DATE_END_NOW)
            {
                this.kontrolaRidici.Params.SetDateTime(RP.DATE_END, DateTime.Now);
            }

            if (item.LockID == RP.DATE_END)
            {
                rXXX.XDate(this.kontrolaRidici, RP.DATE_END, RP.DATE_TIME);
            }

            if (item.Name == RP.DATE_END_USE)
            {
                rXXX.XDateClear(this.kontrolaRidici, RP.DATE_END);
            }
          
            if (item.Name == RP.ULICE)
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }

            if (item.Name == RP.KEY_INS_DB_USER)
            {
                // Edits user-record text and may set userChanged, which the UpdateReport call
                // below persists.
                rXXX.XTextDB(this.appInfo, this.uzivatel, item.Name, ref this.userChanged);
            }

            if (item.Name == RP.ACT_SAVE_DB)
            {
                // Saves the text under RP.KEY_INS_DB into the user record; the delete action below
                // removes it, both reporting through userChanged.
                rXXX.XTextDB(this.appInfo, this.uzivatel, RP.KEY_INS_DB, ref this.userChanged);
            }

            if (item.Name == RP.ACT_DEL_DB)
            {
                r9XX.ItemDeleteDB(this.appInfo, this.uzivatel, RP.KEY_INS_DB, ref this.userChanged);
            }

            // Every click ends in a full rebuild, even when no branch matched.
            this.UpdateReport();
        }
        #endregion
    }
}
