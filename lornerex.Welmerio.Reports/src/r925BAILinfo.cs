/*
 * Builds a nine-block report whose block and field names end in a variant suffix held in mSex, and
 * fills it from the mKontrola and mKontrolaRidici records plus a date. MakeReport loads the user
 * record. The first time it runs for an mKontrolaRidici record, it also seeds text and a date. It
 * then reloads the template and calls UpdateReport. UpdateReport clears the document and adds all
 * blocks again with the current suffix, so switching the suffix rebuilds the whole layout.
 * ActiveItemClicked edits values, switches mSex between bm.S40 and bm.S20, and redraws unless a
 * help group was opened.
 */
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;
namespace lornerex.Welmerio.Reports {
    public class r925BAILinfo : milaBexReport {
        private bbDBAppInfo mAppInfo;
        private bbKONTROLA mKontrola;
        private bbKONTROLARIDICI mKontrolaRidici;
        private bbKONTROLAUZIVATEL mKontrolaUzivatel;
        private milaBexReportParams mReportParams;

        private bool mOpenGroup = false;
        /// <summary>
        /// The suffix appended to every block name and to the bm.B147 field; it starts at bm.S40.
        /// </summary>
        private string mSex = bm.S40;

        public r925BAILinfo() { }
        public r925BAILinfo(lornerex.App.bbLng lng) {
            DoInitLanguage();
        }
        private void DoInitLanguage() {

            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.FN925BAILinfoTemplate);
            Template.Localize(this.GetType());
        }


        public override String ReportID => bm.B276;
        public override string ReportName => REPLNG.strpoucenidopravce;
        public override String ReportDescription => bm.B262;
        public override milaBexReportGroupInfo ReportGroup => new grpExpired();
        public override String[] WorkGroups => new String[] { bm.B261 };
        protected override bool LanguageEnabledCode(string language) {
            return language == bm.S40;
        }

        public override Image ReportIcon => Properties.Resources.icn_bail;
        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[] {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaRidici
        };

        public override void MakeReport(milaBexReportParams reportparams) {

            mAppInfo = reportparams.Info;
            mKontrola = reportparams.Kontrola;
            mKontrolaRidici = reportparams.KontrolaRidici;
            mReportParams = reportparams;
            using (var commander = mAppInfo.Database.CreateCommander()) {
                mKontrolaUzivatel = r9XX.LoadUser(commander, mKontrola);
            }

            // The marker key is ReportID plus a suffix, so these defaults are seeded only while no
            // marker is stored for this report.
            if (mKontrolaRidici.Params.GetString(ReportID + bm.B49) == String.Empty) {
                r9XX.FirstInitText(mAppInfo, mKontrola, new string[] { bm.B195, bm.B196 });

                mKontrolaRidici.Params.SetString(ReportID + bm.B49, bm.B50);
                // Only an empty date is set, to today's short date string; an existing value is
                // kept.
                if (mKontrolaRidici.Params.GetString(bm.B278) == String.Empty) {
                    mKontrolaRidici.Params.SetString(bm.B278, DateTime.Now.ToShortDateString());
                }
                // First-run setup resets the variant to the default suffix.
                mSex = bm.S40;
            }
            DoInitLanguage();
            UpdateReport();
        }

        public void UpdateReport() {
            rXXX.TestExpiredGroup(this);

            // An empty suffix would build block names with no variant, so it falls back to bm.S40.
            if (mSex == String.Empty) {
                mSex = bm.S40;
            }
            // The document is cleared first so the nine blocks are rebuilt from nothing with the
            // current suffix.
            Pages.ClearDocument();
            this.AddBlock(bm.B279 + mSex);
            this.AddBlock(bm.B280 + mSex);
            this.AddBlock(bm.B281 + mSex);
            this.AddBlock(bm.B282 + mSex);
            this.AddBlock(bm.B283 + mSex);
            this.AddBlock(bm.B284 + mSex);
            this.AddBlock(bm.B285 + mSex);
            this.AddBlock(bm.B286 + mSex);
            this.AddBlock(bm.B287 + mSex);

            // The field name carries the same suffix as the blocks, so the value lands in the
            // variant that is shown.
            r9XX.SetValue(this, mKontrola, bm.B147 + mSex);
            this.SetValue(bm.B44, bm.B125, mKontrolaRidici.STR_RIDIC);


            r9XX.SetValueDateTime(this, mKontrolaRidici, bm.B278);
        }


        public override void ActiveItemClicked(bbReportItem item, object userParams) {
            // This field is not edited here; it is passed on as a report event.
            if (item.Name == bm.B44) {
                DoReportEvent(bm.B211);
            }

            if (item.Name == bm.B195) {
                rXXX.XText(mKontrola, item.Name);
            }
            if (item.Name == bm.B196) {
                rXXX.XText(mKontrola, item.Name);
            }

            if (item.Name == bm.B278) {
                r9XX.XDate(mKontrolaRidici, item.Name);
            }


            // These items only change mSex; the new variant appears when UpdateReport runs at the
            // end of this click.
            if (item.Name == bm.B178) {
                mSex = bm.S40;
            }
            if (item.Name == bm.B288) {
                mSex = bm.S20;
            }


            if (item.Name == bm.B260) {
                rXXX.XHelp(bm.B134, ref mOpenGroup);
            }
            if (item.Name == bm.B289) {
                rXXX.XHelp(bm.B136, ref mOpenGroup);
            }
            // When a help group was opened, the rebuild is skipped once and the flag is reset for
            // the next click.
            if (mOpenGroup == false) {
                UpdateReport();
            } else {
                mOpenGroup = false;
            }
        }
    }
}
