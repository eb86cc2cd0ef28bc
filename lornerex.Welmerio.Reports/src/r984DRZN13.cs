/*
 * Builds a fillable report from an embedded template, using a control record (K), a driver record
 * (KR), a user record (KU) and an optional car record (KV). MakeReport stores the parameters and
 * loads the user, car and trailer through r9XX on one database commander. On the first run for a
 * driver record it also seeds stored user text. UpdateReport then clears the pages and rebuilds
 * the document, choosing between two layouts by a flag read from KR.Params. ActiveItemClicked maps
 * each clicked item name to a form event or a parameter edit, then rebuilds the document unless a
 * help action set isHelp.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Text;
using a;

namespace lornerex.Welmerio.Reports
{
    public class r984DRZN13 : milaBexReport
    {
        /// <summary>
        /// Passed by ref to rXXX.XHelp; when it comes back true, ActiveItemClicked skips the
        /// rebuild and resets it to false.
        /// </summary>
        private bool isHelp = false;
        /// <summary>
        /// Recomputed at the start of every UpdateReport from KR.Params; it picks the text pair and
        /// the blocks written for the two states.
        /// </summary>
        private bool isActive = false;

        private bbKONTROLA K;
        private bbDBAppInfo appInfo;
        private bbKONTROLARIDICI KR;
        private bbKONTROLAVOZIDLA KV;
        /// <summary>
        /// Filled in MakeReport by r9XX.LoadTrailer, which also receives trailerId by ref.
        /// </summary>
        private bbKONTROLAVOZIDLA KZ;
        private bbKONTROLAUZIVATEL KU;
        /// <summary>
        /// Set by clicks on car items; while true and KV is non-null, UpdateReport calls UpdateCar
        /// again, passing this flag by ref.
        /// </summary>
        private bool KRNeedUpdate = false;
        /// <summary>
        /// Compared with KR.ID_KVOZIDLO on every update; a mismatch makes UpdateCar refresh KV and
        /// this id by ref.
        /// </summary>
        private long carId;
        private long trailerId;
        private string activeState = string.Empty;
        /// <summary>
        /// Passed by ref to the helpers that edit KU fields; when true, UpdateReport first calls
        /// UpdateUser so the header and user block show current values.
        /// </summary>
        private bool userUpdate;

        /// <summary>
        /// Leaves Template unset; MakeReport calls InitReport, so a template is loaded either way.
        /// </summary>
        public r984DRZN13() { }

        public r984DRZN13(bbLng lng)
        {
            InitReport();
        }

        /// <summary>
        /// Loads the template from the embedded resource and localizes it for this type; each call
        /// replaces the previous template.
        /// </summary>
        private void InitReport()
        {
            Template = bbReportItemDocument.LoadFromResource(global::Resource.Resource.r984_DRZN_13);
            Template.Localize(this.GetType());
        }

        public override string ReportID
        {
            // Also used as the prefix of the one-time-init key in KR.Params.
            get { return bm.춢췊(); }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.r959DRZN13;
            }
        }

        public override string ReportDescription
        {
            get { return bm.춢춳(); }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { bm.췉춰() }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return global::Resource.PIC.mat_r984(); }
        }


        /// <summary>
        /// Only the one language code compared here is enabled; any other returns false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == bm.췳춟();
        }

        /// <summary>
        /// MakeReport reads exactly these three values from the parameters: Info, Kontrola and
        /// KontrolaRidici.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                };
            }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.appInfo = reportparams.Info;
            this.K = reportparams.Kontrola;
            this.KR = reportparams.KontrolaRidici;

            // One commander serves all three loads and is disposed when the using block ends.
            using (bbDBCommander c = appInfo.Database.CreateCommander())
            {
                this.KU = r9XX.LoadUser(c, this.K);
                this.KV = r9XX.LoadCar(c, this.KR, ref this.carId);
                this.KZ = r9XX.LoadTrailer(c, this.KR, ref this.trailerId);
            }
            // One-time guard keyed by ReportID plus a suffix: an empty string means the report has
            // not run for this driver record, so three user text fields are seeded and the marker
            // is written, and later calls skip this branch.
            if (this.KR.Params.GetString(this.ReportID + bm.춲췦()) == string.Empty)
            {
                r9XX.FirstInitText(this.appInfo, this.K, this.KU, new string[] { bm.췕췥(), bm.췕춺(), bm.췗춦() }, ref userUpdate);
                this.KR.Params.SetString(this.ReportID + bm.춲췦(), bm.춐());
            }

            // Reloads the template after the data loads, so UpdateReport starts from a fresh
            // document.
            InitReport();
            UpdateReport();
        }

        /// <summary>
        /// Clears the pages first, so the rebuild after each click does not add duplicate blocks.
        /// Cached user and car data are refreshed before any value is written.
        /// </summary>
        public void UpdateReport()
        {
            this.Pages.ClearDocument();

            // True only when the stored value equals this exact constant; an empty or any other
            // value gives false.
            if (this.KR.Params.GetString(bm.춫췑()) == bm.춫츀())
            { isActive = true; }
            else
            { isActive = false; }

            if (this.userUpdate)
            { r9XX.UpdateUser(this.appInfo, ref this.KU, ref this.userUpdate); }

            // KR's vehicle id can change through a form event; when it differs from the cached
            // carId, the car is reloaded.
            if (this.carId != this.KR.ID_KVOZIDLO)
            { r9XX.UpdateCar(this.appInfo, this.KR, ref this.KV, ref this.carId, ref this.KRNeedUpdate); }

            // A second refresh for clicks on car items, run only while a car is loaded.
            if ((this.KRNeedUpdate) && (this.KV != null))
            { r9XX.UpdateCar(this.appInfo, this.KR, ref this.KV, ref this.carId, ref this.KRNeedUpdate); }

            // hlavička
            this.AddBlock(bm.췎춞());
            this.SetValue(bm.췰축(), bm.췥(), this.KU.Params.GetString(bm.췰축()));
            this.SetValue(bm.춺췕(), bm.췥(), this.K.CJ);

            FillDriver();
            if (this.isActive)
            {
                this.SetValue(bm.췕췖(), bm.췥(), bm.췕췰());
                this.SetValue(bm.췕췎(), bm.췥(), bm.췕춻());
            }
            else
            {
                this.SetValue(bm.췕췖(), bm.췥(), bm.췕췊());
                this.SetValue(bm.췕췎(), bm.췥(), bm.췕춳());
            }
            // The same item names are edited in ActiveItemClicked with XNumeric and XText.
            r9XX.SetValueDouble(this, this.KR, bm.췕췇());
            r9XX.SetValue(this, this.KR, bm.췕춴());

            if (this.isActive)
            {
                this.AddBlock(bm.췕췆());
                // In the active state, only the block and field for that state are written.
                rXXX.SetValueNoEmpty(this, this.KR, bm.췕췗());
            }
            else
            {
                this.AddBlock(bm.췕췱());
                r9XX.LokalitaSet(this, bm.췕췏(), this.KR, this.K);
                rXXX.SetValue(this, this.KR, bm.췕축());
            }

            // DateTime.MinValue marks an unset time. When a time is set, its date and time go into
            // two items and the boolean item is set true; clicking that boolean item resets the
            // time to MinValue.
            if (this.KR.Params.GetDateTime(bm.췕췔()) != DateTime.MinValue)
            {
                this.SetValue(bm.췕췔(), bm.췥(), this.KR.Params.GetDateTime(bm.췕췔()).ToShortDateString());
                this.SetValue(bm.췕춽(), bm.췥(), this.KR.Params.GetDateTime(bm.췕췔()).ToShortTimeString());
                this.SetValue(bm.췕췭(), bm.췊(), true);
            }
            else
            {
                // If no time is stored, both items are blanked and the boolean item is false.
                r9XX.SetValueEmpty(this, new string[] { bm.췕췔(), bm.췕춽() });
                this.SetValue(bm.췕췭(), bm.췊(), false);
            }

            rXXX.SetValue(this, this.KR, bm.췕춶());

            this.AddBlock(bm.췕춣());
            r9XX.UserSet(this, this.KU);
            r9XX.SetValue(this, this.KU, new string[] { bm.췕췥() });

            // The closing block also depends on isActive.
            if (this.isActive)
            { this.AddBlock(bm.춠춣()); }
            else
            { this.AddBlock(bm.췖췬()); }

            // Same unset and set pattern for the second stored time, whose clear item is handled
            // at the matching branch in ActiveItemClicked.
            if (this.KR.Params.GetDateTime(bm.췕춤())!= DateTime.MinValue)
            {
                this.SetValue(bm.췕춤(), bm.췥(), this.KR.Params.GetDateTime(bm.췕춤()).ToShortDateString());
                this.SetValue(bm.췕춆(), bm.췥(), this.KR.Params.GetDateTime(bm.췕춤()).ToShortTimeString());
                this.SetValue(bm.췕춡(), bm.췊(), true);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { bm.췕춤(), bm.췕춆() });
                this.SetValue(bm.췕춡(), bm.췊(), false);
            }
        }

        /// <summary>
        /// pomocná metoda pro vyplnění sekce řidiče
        /// </summary>
        private void FillDriver()
        {
            // Name, birth date and address come from KR. The plate and make/type come from KV when
            // it is loaded; otherwise the plate is blanked and the make/type item is deactivated,
            // so nothing reads from a null KV.
            this.SetValue(bm.췻츅(), bm.췥(), this.KR.JMENO);
            this.SetValue(bm.췻춌(), bm.췥(), this.KR.PRIJMENI);
            r9XX.SetValueTable(this, bm.췆춮(), this.KR.DATNAROZ);
            r9XX.SetValueTable(this, bm.췆춪(), new string[] { this.KR.ULICE, this.KR.MESTO, this.KR.PSC, this.KR.STR_STAT });

            if ((this.KV != null))
            {
                this.SetValue(bm.췗(), bm.췥(), this.KV.SPZ);
                r9XX.SetValueTable(this, bm.췱췳(), new string[] { this.KV.ZNACKA, this.KV.TYP });
            }
            else
            {
                this.SetValue(bm.췗(), bm.췥(), string.Empty);
                r9XX.SetValueDeActive(this, new string[] { bm.췱췳() });
            }
        }

        /// <summary>
        /// Each check is an independent if, so every branch whose name matches runs; then the
        /// document is rebuilt once at the end.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == bm.췰춸()) { this.activeState = string.Empty; }
            if (item.Name == bm.춠춱()) { this.activeState = bm.췳췞(); }

            if ((item.Name == bm.축()) || (item.Name == bm.췆춮()) || (item.Name == bm.췆춪()))
            { DoReportEvent(bm.춯췐()); }

            // The flag makes the next UpdateReport reload the car after the car form event.
            if ((item.Name == bm.췗()) || (item.Name == bm.췱췳()))
            {
                DoReportEvent(bm.춤췸());
                this.KRNeedUpdate = true;
            }

            if ((item.Name == bm.췏()) || (item.Name == bm.췰춯()))
            { DoReportEvent(bm.춯충()); }

            if (item.Name == bm.췆췙())
            { DoReportEvent(bm.춯춋()); }

            if (item.Name == bm.춺췕())
            { DoReportEvent(bm.춯췀()); }

            if (item.Name == bm.췰축())
            { rXXX.XTextDB(this.appInfo, this.KU, item.Name, ref this.userUpdate); }

            // All three state items edit the same parameter key that UpdateReport reads into
            // isActive.
            if (item.Name == bm.췕췖() || item.Name == bm.췕췎() || item.Name == bm.췕췽())
            { r9XX.XCombo(this.KR, bm.춫췑()); }

            if (item.Name == bm.췕췇())
            { r9XX.XNumeric(this.KR, item.Name); }

            if (item.Name == bm.췕춴())
            { rXXX.XText(this.KR, item.Name); }

            if (item.Name == bm.췕췡())
            { rXXX.XText(this.KR, item.Name); }

            if (item.Name == bm.췕췏())
            { rXXX.XText(this.KR, item.Name); }

            if (item.Name == bm.춽췙())
            { r9XX.LokalitaClear(this.KR, bm.췕췏()); }

            if (item.Name == bm.췕췗())
            { rXXX.XText(this.KR, item.Name); }

            if (item.Name == bm.췕축())
            { rXXX.XText(this.KR, item.Name); }

            if (item.Name == bm.췕춶())
            { rXXX.XText(this.KR, item.Name); }

            if (item.Name == bm.췕춺())
            { rXXX.XTextDB(this.appInfo, this.KU, item.Name, ref this.userUpdate); }

            if (item.Name == bm.췕췥())
            { rXXX.XTextDB(this.appInfo, this.KU, item.Name, ref this.userUpdate); }



            // The "now" item stamps the current time; the clear item writes MinValue, which
            // UpdateReport treats as unset.
            if (item.Name == bm.췕췄())
            { this.KR.Params.SetDateTime(bm.췕췔(), DateTime.Now); }
            if (item.Name == bm.췕췭())
            { this.KR.Params.SetDateTime(bm.췕췔(), DateTime.MinValue); }

            // The date item and the time item both edit the single stored DateTime.
            if ((item.Name == bm.췕췔())||(item.Name == bm.췕춽()))
            { r9XX.XDate(this.KR, bm.췕췔(), bm.췧췅()); }

            // A separate DateTime key with its own set, clear and edit items, edited with a
            // different format argument.
            if (item.Name == bm.췕춷())
            { this.KR.Params.SetDateTime(bm.췕췹(), DateTime.Now); }
            if (item.Name == bm.췕춖())
            { this.KR.Params.SetDateTime(bm.췕췹(), DateTime.MinValue); }

            if (item.Name == bm.췕췹())
            { r9XX.XDate(this.KR, bm.췕췹(), bm.춧()); }


            if (item.Name == bm.췕췟())
            { this.KR.Params.SetDateTime(bm.췕춤(), DateTime.Now); }

            if (item.Name == bm.췕춡())
            { this.KR.Params.SetDateTime(bm.췕춤(), DateTime.MinValue); }

            if ((item.Name == bm.췕춤()) || (item.Name == bm.췕춆()))
            { r9XX.XDate(this.KR, bm.췕춤(), bm.췧췅()); }




            // Both items act on the same user field key that FirstInitText seeded in MakeReport,
            // one editing it and one deleting it.
            if (item.Name == bm.췰췕())
            { rXXX.XTextDB(this.appInfo, this.KU, bm.췗춦(), ref this.userUpdate); }
            if (item.Name == bm.췱춻())
            { r9XX.ItemDeleteDB(this.appInfo, this.KU, bm.췗춦(), ref this.userUpdate); }



            if (item.Name == bm.춯춲())
            { rXXX.XHelp(bm.췥췐(), ref this.isHelp); }
            if (item.Name == bm.췰춬())
            { rXXX.XHelp(bm.췥췉(), ref this.isHelp); }

            // This help entry is matched by LockID rather than by Name. Any help action leaves
            // isHelp true, so the rebuild below is skipped once.
            if (item.LockID == bm.췥춘())
            { rXXX.XHelp(item.LockID, ref this.isHelp); }

            // vrací výstup průběžně aktualizovaný pomocí parametrů
            if (!this.isHelp)
            { UpdateReport(); }
            else
            { this.isHelp = false; }

        }



    }
}
