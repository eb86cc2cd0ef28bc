/*
 * Builds an info report for a driver check. MakeReport stores the check, the driver record and the
 * application info, loads the user through a commander that is disposed straight away, reloads the
 * template and builds the report. UpdateReport clears the pages and adds a header block with the
 * user text and CJ, then a fixed run of blocks whose names end in blockSuffix, then the driver
 * name and a date. ActiveItemClicked edits the user text or the check's date, switches blockSuffix
 * between empty and one alternate value, and rebuilds after every click.
 */
namespace lornerex.Welmerio.Reports
{
    using lornerex.App;
    using lornerex.DBII;
    using lornerex.Libs.Report;
    using lornerex.Welmerio.Bussiness;
    using lornerex.Welmerio.Objects;
    using System;
    using System.Drawing;

    public class r1059BAIL111Info : milaBexReport
    {
        private bbKONTROLA kontrola;
        private bbKONTROLARIDICI kontrolaRidici;
        private bbKONTROLAUZIVATEL user;
        /// <summary>
        /// Raised by ref from rXXX.XTextDB; UpdateReport reloads the user while it is true.
        /// </summary>
        private bool userChanged;
        private bbDBAppInfo appInfo;
        /// <summary>
        /// Added to every block name in UpdateReport. Empty selects the default blocks, and the
        /// alternate value set by a click selects blocks with that ending in the template.
        /// </summary>
        private string blockSuffix;

        public r1059BAIL111Info()
        {
            this.blockSuffix = string.Empty;
        }

        public r1059BAIL111Info(bbLng lng) : this()
        {
            this.LoadTemplate();
        }
        private void LoadTemplate()
        {
            base.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.춙());
            base.Template.Localize(base.GetType(), null);
        }

        public override string ReportID =>
            a.bm.춘춴();

        public override string ReportName =>
            REPLNG.r1059BAIL111Info;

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

        public override Image ReportIcon =>
            global::춧.춌.춆();

        protected override bool LanguageEnabledCode(string language) =>
            (language == a.bm.췳춟());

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
            this.kontrola = reportparams.Kontrola;
            this.kontrolaRidici = reportparams.KontrolaRidici;
            this.appInfo = reportparams.Info;
            using (bbDBCommander commander = this.appInfo.Database.CreateCommander())
            {
                this.user = r9XX.LoadUser(commander, this.kontrola);
            }
            this.LoadTemplate();
            this.UpdateReport();
        }
        public void UpdateReport()
        {
            // Each call builds the whole document again from an empty state, so changing
            // blockSuffix swaps the whole set of blocks.
            base.Pages.ClearDocument();
            if (this.userChanged)
            {
                r9XX.UpdateUser(this.appInfo, ref this.user, ref this.userChanged);
            }
            base.AddBlock(a.bm.췉췏() + this.blockSuffix);
            base.SetValue(a.bm.췰축(), a.bm.췥(), this.user.Params.GetString(a.bm.췰축()));
            base.SetValue(a.bm.춺췕(), a.bm.췥(), this.kontrola.CJ);
            base.AddBlock(a.bm.췉춚() + this.blockSuffix);
            base.AddBlock(a.bm.춠췕() + this.blockSuffix);
            base.AddBlock(a.bm.춠췵() + this.blockSuffix);
            base.AddBlock(a.bm.춠춹() + this.blockSuffix);
            base.AddBlock(a.bm.춠춒() + this.blockSuffix);
            base.AddBlock(a.bm.춠춘() + this.blockSuffix);
            base.AddBlock(a.bm.춠춐() + this.blockSuffix);
            base.AddBlock(a.bm.춠춵() + this.blockSuffix);
            base.AddBlock(a.bm.춠츃() + this.blockSuffix);
            base.AddBlock(a.bm.춠췷() + this.blockSuffix);
            base.SetValue(a.bm.축(), a.bm.췥(), this.kontrolaRidici.STR_RIDIC);
            // With no stored date (MinValue), the check's CAS time converted to local time is
            // shown and the flag item is false. A stored date is shown unconverted and the flag is
            // true; both use the same format string.
            if (this.kontrola.Params.GetDateTime(a.bm.춺()) == DateTime.MinValue)
            {
                base.SetValue(a.bm.췖(), a.bm.췥(), this.kontrola.CAS.ToLocalTime().ToString(a.bm.췰()));
                base.SetValue(a.bm.춻(), a.bm.췊(), false);
            }
            else
            {
                base.SetValue(a.bm.췖(), a.bm.췥(), this.kontrola.Params.GetDateTime(a.bm.춺()).ToString(a.bm.췰()));
                base.SetValue(a.bm.춻(), a.bm.췊(), true);
            }
        }

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == a.bm.축())
            {
                base.DoReportEvent(a.bm.춯췐(), null);
            }
            if (item.Name == a.bm.춺췕())
            {
                base.DoReportEvent(a.bm.춯췀(), null);
            }
            if (item.Name == a.bm.췰축())
            {
                rXXX.XTextDB(this.appInfo, this.user, a.bm.췰축(), ref this.userChanged);
            }
            // Stamps the current time into the check's date key, which replaces the CAS fallback
            // on the next rebuild.
            if (item.Name == a.bm.춯춦())
            {
                this.kontrola.Params.SetDateTime(a.bm.춺(), DateTime.Now);
            }
            // Matched by LockID, so every item in that lock group opens the date editor for the
            // check's date key.
            if (item.LockID == a.bm.춺())
            {
                r9XX.XDate(this.kontrola, item.LockID, a.bm.춧());
            }
            // Clears the stored date, so the display goes back to the CAS time.
            if (item.Name == a.bm.춻())
            {
                r9XX.XDateClear(this.kontrola, a.bm.춺());
            }
            // These two items switch between the default block set and the alternate one.
            if (item.Name == a.bm.췰춸())
            {
                this.blockSuffix = string.Empty;
            }
            if (item.Name == a.bm.춠춱())
            {
                this.blockSuffix = a.bm.췳췞();
            }
            // This report has no help flag, so every click ends with a full rebuild.
            this.UpdateReport();
        }
    }
}
