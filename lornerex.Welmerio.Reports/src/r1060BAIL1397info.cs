/*
 * Shows one block holding the driver's name for a driver check. MakeReport stores the parameters,
 * loads the user, writes a first-run marker into the driver's Params when it is absent, reloads
 * the template and builds the report. Clicks raise a driver event, edit two check texts or one
 * driver date, or show help. The report is rebuilt after each click unless help was shown.
 */
namespace lornerex.Welmerio.Reports
{
    using lornerex.App;
    using lornerex.DBII;
    using lornerex.Libs.Report;
    using lornerex.Welmerio.Bussiness;
    using lornerex.Welmerio.Objects;
    using System.Drawing;

    public class r1060BAIL1397info : milaBexReport
    {
        private bbDBAppInfo appInfo;
        private bbKONTROLA kontrola;
        private bbKONTROLARIDICI kontrolaRidici;
        private bbKONTROLAUZIVATEL user;
        private milaBexReportParams reportParams;
        /// <summary>
        /// Raised by ref from rXXX.XHelp; the click handler then skips one rebuild and resets the
        /// flag.
        /// </summary>
        private bool helpShown;

        public r1060BAIL1397info()
        {
        }

        /// <summary>
        /// The lng argument is not read; the template is loaded here so the report has a document
        /// before MakeReport loads it again.
        /// </summary>
        public r1060BAIL1397info(bbLng lng) : this()
        {
            this.LoadTemplate();
        }
        private void LoadTemplate()
        {
            base.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췛());
            base.Template.Localize(base.GetType(), null);
        }

        public override string ReportID =>
            a.bm.춘췗();

        public override string ReportName =>
            REPLNG.r1015BAIL1397Info;

        public override string ReportDescription =>
            a.bm.춘췆();

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpPCR();
            }
        }

        public override string[] WorkGroups =>
            new string[] { a.bm.췉춰() };

        protected override bool LanguageEnabledCode(string language) =>
            (language == a.bm.췳춟());

        public override Image ReportIcon =>
            global::춧.춌.춆();

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici
                };
            }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.appInfo = reportparams.Info;
            this.kontrola = reportparams.Kontrola;
            this.kontrolaRidici = reportparams.KontrolaRidici;
            this.reportParams = reportparams;
            using (bbDBCommander commander = this.appInfo.Database.CreateCommander())
            {
                this.user = r9XX.LoadUser(commander, this.kontrola);
            }
            // An empty value under ReportID plus a fixed suffix marks the first run on this driver
            // record; only the marker is written, with no texts seeded.
            if (this.kontrolaRidici.Params.GetString(this.ReportID + a.bm.춲췦()) == string.Empty)
            {
                this.kontrolaRidici.Params.SetString(this.ReportID + a.bm.춲췦(), a.bm.춐());
            }
            this.LoadTemplate();
            this.UpdateReport();
        }

        public void UpdateReport()
        {
            // Only the driver name is written; the values edited by clicks are not set here.
            base.Pages.ClearDocument();
            base.AddBlock(a.bm.췧춎());
            base.SetValue(a.bm.축(), a.bm.췥(), this.kontrolaRidici.STR_RIDIC);
        }

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == a.bm.축())
            {
                base.DoReportEvent(a.bm.춯췐(), null);
            }
            // These two text items store their values on the check rather than on the driver
            // record.
            if (item.Name == a.bm.췏춈())
            {
                rXXX.XText(this.kontrola, item.Name);
            }
            if (item.Name == a.bm.췏춑())
            {
                rXXX.XText(this.kontrola, item.Name);
            }
            // The date editor is called with only the item name, without the format argument used
            // in the other reports.
            if (item.Name == a.bm.춠췦())
            {
                r9XX.XDate(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.춠춝())
            {
                rXXX.XHelp(a.bm.췥췣(), ref this.helpShown);
            }
            if (item.Name == a.bm.춠춢())
            {
                rXXX.XHelp(a.bm.췥췩(), ref this.helpShown);
            }
            // When help was shown, the rebuild is skipped once and the flag is reset, so the next
            // click rebuilds as normal.
            if (!this.helpShown)
            {
                this.UpdateReport();
            }
            else
            {
                this.helpShown = false;
            }
        }
    }
}
