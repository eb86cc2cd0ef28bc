/*
 * Builds a template-based report from the mKontrola, mKontrolaRidici and user records, and keeps
 * it in step with edits made by clicking its active items. MakeReport stores the passed parameters
 * and loads the mRidic and user records through one database commander. The first time it runs for
 * an mKontrolaRidici record, it also seeds defaults. It then reloads the template, adds one block
 * and fills it through UpdateReport. ActiveItemClicked sends each item to an editor or a report
 * event, raises mUpdateRidic or mUpdateUser when a record must be reloaded or saved, and then
 * redraws through UpdateReport unless a help group was opened.
 */
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;
namespace lornerex.Welmerio.Reports {
    public class r924BAIL : milaBexReport {
        private bbDBAppInfo mAppInfo;
        private bbKONTROLA mKontrola;
        private bbKONTROLARIDICI mKontrolaRidici;
        private bbKONTROLAUZIVATEL mKontrolaUzivatel;
        private milaBexReportParams mReportParams;
        private bbRIDIC mRidic;

        /// <summary>
        /// UpdateReport reads and clears the two update flags. mOpenGroup is set by help actions so
        /// that the next redraw is skipped once.
        /// </summary>
        private bool mUpdateRidic = false;
        private bool mUpdateUser = false;
        private bool mOpenGroup = false;

        /// <summary>
        /// This constructor leaves Template unset, so MakeReport must load it before any block is
        /// added.
        /// </summary>
        public r924BAIL() { }

        /// <summary>
        /// Loads the template at once so the instance has one before MakeReport is called.
        /// </summary>
        public r924BAIL(lornerex.App.bbLng lng) {
            DoInitLanguage();
        }

        private void DoInitLanguage() {

            // Loading from the resource replaces any earlier template, so each call starts from a
            // fresh document before blocks are added.
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.FN924BAILTemplate);
            Template.Localize(this.GetType());
        }

        public override String ReportID => bm.B234;
        public override string ReportName => REPLNG.strpotvrzenioprevzetikauce;
        public override string ReportDescription => bm.B235;
        public override milaBexReportGroupInfo ReportGroup => new grpPCR();
        public override String[] WorkGroups => new String[] { bm.B261 };
        public override Image ReportIcon => Properties.Resources.icn_bail;
        protected override bool LanguageEnabledCode(string language) {
            return language == bm.S40;
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[] {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaRidici  
        };

        public override void MakeReport(milaBexReportParams reportParam) {
            mReportParams = reportParam;
            mAppInfo = reportParam.Info;
            mKontrola = reportParam.Kontrola;
            mKontrolaRidici = reportParam.KontrolaRidici;
            using (var commander = mAppInfo.Database.CreateCommander()) {
                // mRidic is loaded only while it is unset, so a record already held by this
                // instance is kept; UpdateReport reloads it when mUpdateRidic is raised.
                if (mRidic == null) {
                    mRidic = bbRIDIC.LoadByID(commander, mKontrolaRidici.ID_RIDICI);
                }
                mKontrolaUzivatel = r9XX.LoadUser(commander, mKontrola);
            }
            // The marker key is ReportID plus a suffix, so first-run setup is tied to this report;
            // once the marker is stored, later MakeReport calls skip the block.
            if (mKontrolaRidici.Params.GetString(ReportID + bm.B49) == String.Empty) {
                r9XX.FirstInitText(mAppInfo, mKontrola, mKontrolaUzivatel, new string[] { bm.B140, bm.B56 }, ref mUpdateUser);
                mKontrolaRidici.Params.SetString(ReportID + bm.B49, bm.B50);
                // DateTime.MinValue means no date is stored, so only an empty date is set to today
                // and an existing one is kept.
                if (mKontrolaRidici.Params.GetDateTime(bm.B213) == DateTime.MinValue) {
                    mKontrolaRidici.Params.SetDateTime(bm.B213, DateTime.Today);
                }
            }
            // The template is reloaded after the params are seeded, so the block added next is
            // filled from the updated values.
            DoInitLanguage();
            this.AddBlock(bm.B25);
            UpdateReport();
        }
        public void UpdateReport() {
            // The user record is saved or reloaded before the tables are redrawn, so
            // UpdateTableUzivatel shows the latest values.
            rXXX.TestExpiredGroup(this);

            if (mUpdateUser) {
                r9XX.UpdateUser(mAppInfo, ref mKontrolaUzivatel, ref mUpdateUser);
            }
            if (mUpdateRidic) {
                using (var commander = mAppInfo.Database.CreateCommander()) {
                    mRidic = bbRIDIC.LoadByID(commander, mKontrolaRidici.ID_RIDICI);
                }
                // The flag is cleared only after the reload, so one click leads to exactly one
                // database read.
                mUpdateRidic = false;
            }
            UpdateTableRidic();
            UpdateTableUzivatel();
        }
        /// <summary>
        /// Writes the person fields into their table cells; when mKontrolaRidici is null, the same
        /// five cells are blanked instead.
        /// </summary>
        private void UpdateTableRidic() {
            if (mKontrolaRidici != null) {
                this.SetValue(bm.B36, bm.B125, mKontrolaRidici.PRIJMENI);
                r9XX.SetValueTable(this, bm.B38, mKontrolaRidici.JMENO);
                r9XX.SetValueTable(this, bm.B102, mKontrolaRidici.MESTO, mKontrolaRidici.PSC, mKontrolaRidici.ULICE);
                r9XX.SetValueTable(this, bm.B103, mKontrolaRidici.DATNAROZ);
                r9XX.SetValueTable(this, bm.B2, mKontrolaRidici.CISLO_RP);
            } else {
                this.SetValue(bm.B38, bm.B125, String.Empty);
                this.SetValue(bm.B36, bm.B125, String.Empty);
                this.SetValue(bm.B102, bm.B125, String.Empty);
                this.SetValue(bm.B103, bm.B125, String.Empty);
                this.SetValue(bm.B2, bm.B125, String.Empty);
            }
            // Any exception here, including a null mRidic, makes the field inactive instead of
            // filled.
            try {
                r9XX.SetValueTable(this, bm.B180, mRidic.RODNECISLO);
            } catch {

                r9XX.SetValueDeActive(this, bm.B180);
            }


            r9XX.SetValueDateTime(this, mKontrolaRidici, bm.B104);
            r9XX.SetValue(this, mKontrolaRidici, bm.B105);
        }
        private void UpdateTableUzivatel() {
            r9XX.SetValue(this, mKontrolaUzivatel, bm.B56);
            this.SetValue(bm.B116, bm.B125, mKontrola.CJ);

            // A stored zero counts as unset: 1500 is shown as "1500" followed by bm.B250, while 0
            // is shown as bm.B251.
            if (mKontrolaRidici.Params.GetDouble(bm.B16) != 0) {
                this.SetValue(bm.B16, bm.B125, mKontrolaRidici.Params.GetDouble(bm.B16) + bm.B250);
            } else {
                this.SetValue(bm.B16, bm.B125, bm.B251);
            }
            r9XX.SetValue(this, mKontrolaRidici, bm.B15, bm.B17, bm.B14);
            r9XX.SetValueDateTime(this, mKontrolaRidici, bm.B213);
            r9XX.UserSet(this, mKontrolaUzivatel);
        }
        /// <summary>
        /// Copies bm.B140 from the record returned by LoadPosledni only when the current record has
        /// none, always copies bm.B192, and sets bm.B100 to today's short date when it is empty.
        /// </summary>
        private void UpdateKontrolaZnacky(bbDBCommander commander) {
            var old = bbKONTROLA.LoadPosledni(commander, mKontrola.ID_UZIVATEL, mKontrola.ID_KONTROLA, String.Empty);
            if (old != null) {
                old.LoadParamsAndObjectsOld(commander);
                if (mKontrola.GetParamOld(bm.B140) == String.Empty && old.GetParamOld(bm.B140) != String.Empty) {
                    mKontrola.SetParamOld(bm.B140, old.GetParamOld(bm.B140));
                }
                mKontrola.SetParamOld(bm.B192, old.GetParamOld(bm.B192));
            }
            if (mKontrolaRidici.Params.GetString(bm.B100) == String.Empty) {
                mKontrolaRidici.Params.SetString(bm.B100, DateTime.Now.ToShortDateString());
            }

        }

        public override void ActiveItemClicked(bbReportItem item, object userParams) {
            // Clicking any person field raises a report event and flags mRidic for reload, so the
            // next UpdateReport reads it again from the database.
            if (item.Name == bm.B36 || item.Name == bm.B38 || item.Name == bm.B102 || item.Name == bm.B103 || item.Name == bm.B2 || item.Name == bm.B180) {
                DoReportEvent(bm.B211);
                mUpdateRidic = true;
            }
            if (item.Name == bm.B116) {
                DoReportEvent(bm.B210);
            }
            // The DB editors take mUpdateUser by ref, so an edit can ask UpdateReport to save the
            // user record.
            if (item.Name == bm.B56) {
                rXXX.XTextDB(mAppInfo, mKontrolaUzivatel, bm.B56, ref mUpdateUser);
            }

            if (item.Name == bm.B104) {
                r9XX.XDate(mKontrolaRidici, item.Name);
            }
            if (item.Name == bm.B105) {
                rXXX.XText(mKontrolaRidici, item.Name);
            }

            if (item.Name == bm.B16) {
                r9XX.XNum(mKontrolaRidici, item.Name);
            }
            if (item.Name == bm.B17) {
                rXXX.XText(mKontrolaRidici, item.Name);
            }
            if (item.Name == bm.B15) {
                rXXX.XText(mKontrolaRidici, item.Name);
            }
            if (item.Name == bm.B14) {
                rXXX.XText(mKontrolaRidici, item.Name);
            }

            if (item.Name == bm.B213) {
                r9XX.XDate(mKontrolaRidici, item.Name);
            }
            if (item.Name == bm.B157) {
                rXXX.XTextDB(mAppInfo, mKontrolaUzivatel, bm.B140, ref mUpdateUser);
            }
            if (item.Name == bm.B185) {
                r9XX.ItemDeleteDB(mAppInfo, mKontrolaUzivatel, bm.B140, ref mUpdateUser);
            }



            // Help items set mOpenGroup through ref when they open a group.
            if (item.Name == bm.B248) {
                rXXX.XHelp(bm.B133, ref mOpenGroup);
            }
            if (item.Name == bm.B574) {
                rXXX.XHelp(bm.B142, ref mOpenGroup);
            }
            // After a help group opens, the redraw is skipped for this click only, because the
            // flag is reset here.
            if (mOpenGroup == false) {
                UpdateReport();
            } else {
                mOpenGroup = false;
            }
        }
    }
}
