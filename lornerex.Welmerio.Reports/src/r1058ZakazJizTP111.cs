/*
 * Builds an interactive report for one driver check. MakeReport takes the check, the driver record
 * and the application info from the parameters, and loads the user, car and trailer through one
 * database commander. The first time this ReportID runs on a driver record, it also seeds the user
 * texts and writes a marker into the driver's Params. UpdateReport clears the pages and rebuilds
 * every block and value from the current state of those objects. ActiveItemClicked turns each
 * clicked template item into a report event, a Params edit or a user-text edit, then calls
 * UpdateReport again unless help was shown. The loaded user and car, their ids and the change
 * flags are fields shared by these methods.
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

    public class r1058ZakazJizTP111 : milaBexReport
    {
        /// <summary>
        /// The check, application info and driver record are assigned in MakeReport; UpdateReport
        /// and the click handler read them only after that call.
        /// </summary>
        private bbKONTROLA kontrola;
        private bbDBAppInfo appInfo;
        private bbKONTROLARIDICI kontrolaRidici;
        private bbKONTROLAVOZIDLA car;
        private bbKONTROLAVOZIDLA trailer;
        private bbKONTROLAUZIVATEL user;
        /// <summary>
        /// Set when a car item is clicked; the next UpdateReport then reloads the car through
        /// r9XX.UpdateCar, which receives this flag by ref.
        /// </summary>
        private bool carChanged;
        /// <summary>
        /// Raised by ref from the user-text helpers and from FirstInitText; while it is true,
        /// UpdateReport reloads the user before writing any values.
        /// </summary>
        private bool userChanged;
        /// <summary>
        /// Id of the car held in car, filled by ref in MakeReport. Every UpdateReport compares it
        /// with the driver record's ID_KVOZIDLO to notice that the driver now points at another
        /// vehicle.
        /// </summary>
        private long carId;
        /// <summary>
        /// Filled by ref from LoadTrailer in MakeReport.
        /// </summary>
        private long trailerId;
        /// <summary>
        /// Raised by ref from rXXX.XHelp; the click handler then skips one rebuild and resets it.
        /// </summary>
        private bool helpShown;
        private string blockSuffix;

        public r1058ZakazJizTP111()
        {
            this.blockSuffix = string.Empty;
        }

        /// <summary>
        /// The lng argument is not read; the constructor only loads the template, so the report has
        /// a document before MakeReport is called, and MakeReport loads it again.
        /// </summary>
        public r1058ZakazJizTP111(bbLng lng) : this()
        {
            this.LoadTemplate();
        }
        /// <summary>
        /// Replaces Template with a newly loaded document from the embedded resource and localizes
        /// it for this report's type. Each call discards the previous template object.
        /// </summary>
        private void LoadTemplate()
        {
            base.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.춭());
            base.Template.Localize(base.GetType(), null);
        }

        public override string ReportID =>
            a.bm.춘춫();

        public override string ReportName =>
            REPLNG.r1042ZakazJizTP111;

        public override string ReportDescription =>
            a.bm.춘츅();

        public override milaBexReportGroupInfo ReportGroup =>
            new grpPCR();

        public override string[] WorkGroups =>
            new string[] { a.bm.췉춰() };

        public override Image ReportIcon =>
            global::춧.춌.춆();

        /// <summary>
        /// Only the one language key returned here enables the report; any other language string
        /// gives false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language) =>
            (language == a.bm.췳춟());

        /// <summary>
        /// The host has to supply these three parameters; MakeReport reads Info, Kontrola and
        /// KontrolaRidici directly and uses them straight away.
        /// </summary>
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

        /// <summary>
        /// Order matters here. The fields are stored, the data is loaded, first-run defaults are
        /// seeded, the template is reloaded and the report is built; UpdateReport depends on user,
        /// car and carId being set by the steps before it.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.appInfo = reportparams.Info;
            this.kontrola = reportparams.Kontrola;
            this.kontrolaRidici = reportparams.KontrolaRidici;
            // The commander is disposed as soon as the three loads finish; later reloads in
            // UpdateReport go through appInfo rather than through this commander.
            using (bbDBCommander commander = this.appInfo.Database.CreateCommander())
            {
                this.user = r9XX.LoadUser(commander, this.kontrola);
                // carId and trailerId are filled by ref so that UpdateReport has a starting id to
                // compare with the driver record.
                this.car = r9XX.LoadCar(commander, this.kontrolaRidici, ref this.carId);
                this.trailer = r9XX.LoadTrailer(commander, this.kontrolaRidici, ref this.trailerId);
            }
            // An empty marker value under ReportID plus a fixed suffix means this report has not
            // run on this driver record. Three user texts are then seeded once, and the marker is
            // written so that later MakeReport calls skip this block.
            if (this.kontrolaRidici.Params.GetString(this.ReportID + a.bm.춲췦()) == string.Empty)
            {
                r9XX.FirstInitText(this.appInfo, this.kontrola, this.user, new string[] { a.bm.췕췥(), a.bm.췕춺(), a.bm.췗춦() }, ref this.userChanged);
                this.kontrolaRidici.Params.SetString(this.ReportID + a.bm.춲췦(), a.bm.춐());
            }
            // The template is loaded after the data, so the build below starts from a newly loaded
            // document.
            this.LoadTemplate();
            this.UpdateReport();
        }

        public void UpdateReport()
        {
            // Clearing first means every call builds the whole output again; the AddBlock and
            // SetValue calls below start from an empty document.
            base.Pages.ClearDocument();
            rXXX.GetBool(this.kontrolaRidici, a.bm.췵춹());
            rXXX.GetBool(this.kontrolaRidici, a.bm.췵춒());
            rXXX.GetBool(this.kontrolaRidici, a.bm.췵춘());
            // The user is reloaded only after a text edit has flagged it; UpdateUser receives both
            // the user and the flag by ref.
            if (this.userChanged)
            {
                r9XX.UpdateUser(this.appInfo, ref this.user, ref this.userChanged);
            }
            // The car is reloaded when the driver record names a different vehicle. For example,
            // carId 5 with ID_KVOZIDLO 7 calls UpdateCar, which receives carId by ref.
            if (this.carId != this.kontrolaRidici.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(this.appInfo, this.kontrolaRidici, ref this.car, ref this.carId, ref this.carChanged);
            }
            // A click on a car item sets carChanged, but the second reload runs only when a car
            // object is loaded; with a null car this step is skipped.
            if (this.carChanged && (this.car != null))
            {
                r9XX.UpdateCar(this.appInfo, this.kontrolaRidici, ref this.car, ref this.carId, ref this.carChanged);
            }
            // The first block holds the user text and the check's CJ value, followed by the
            // driver, car, company and detail values in that order.
            base.AddBlock(a.bm.췎춞());
            base.SetValue(a.bm.췰축(), a.bm.췥(), this.user.Params.GetString(a.bm.췰축()));
            base.SetValue(a.bm.춺췕(), a.bm.췥(), this.kontrola.CJ);
            this.SetDriver();
            this.SetCar();
            this.SetCompany();
            this.SetDetails();
            // The second block holds two driver texts, the user data and further Params values;
            // the number value and the check values are written again for this block.
            base.AddBlock(a.bm.췎충());
            base.SetValue(a.bm.춘춌(), a.bm.췥(), this.kontrolaRidici.Params.GetString(a.bm.춘춌()));
            base.SetValue(a.bm.췵춎(), a.bm.췥(), this.kontrolaRidici.Params.GetString(a.bm.췵춎()));
            r9XX.UserSet(this, this.user);
            rXXX.SetValueDouble(this, this.kontrolaRidici, a.bm.췵췢(), a.bm.췕춢());
            r9XX.SetValue(this, this.kontrolaRidici, a.bm.췵췴());
            rXXX.SetValue(this, this.kontrolaRidici, new string[] { a.bm.췵췫(), a.bm.췵췋(), a.bm.췵췅(), a.bm.춘췥(), a.bm.춘춺() });
            // The driver is also written as one table row: name, birth date as a short date
            // string, street, city, postcode and country string.
            rXXX.SetValueTable(this, a.bm.축(), new string[] { this.kontrolaRidici.STR_RIDIC, this.kontrolaRidici.DATNAROZ.ToShortDateString(), this.kontrolaRidici.ULICE, this.kontrolaRidici.MESTO, this.kontrolaRidici.PSC, this.kontrolaRidici.STR_STAT });
            // DateTime.MinValue marks an unset date. A set date splits into a short date item and
            // a short time item, and the flag item is set to true; an unset date empties both
            // items and sets the flag to false.
            if (this.kontrolaRidici.Params.GetDateTime(a.bm.췵췺()) != DateTime.MinValue)
            {
                base.SetValue(a.bm.췵췺(), a.bm.췥(), this.kontrolaRidici.Params.GetDateTime(a.bm.췵췺()).ToShortDateString());
                base.SetValue(a.bm.췵춓(), a.bm.췥(), this.kontrolaRidici.Params.GetDateTime(a.bm.췵췺()).ToShortTimeString());
                base.SetValue(a.bm.췵췼(), a.bm.췊(), true);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { a.bm.췵췺(), a.bm.췵춓() });
                base.SetValue(a.bm.췵췼(), a.bm.췊(), false);
            }
        }

        /// <summary>
        /// Writes the first and last name as plain text, and the birth date and the four address
        /// parts into their table items through r9XX.SetValueTable.
        /// </summary>
        private void SetDriver()
        {
            base.SetValue(a.bm.췻츅(), a.bm.췥(), this.kontrolaRidici.JMENO);
            base.SetValue(a.bm.췻춌(), a.bm.췥(), this.kontrolaRidici.PRIJMENI);
            r9XX.SetValueTable(this, a.bm.췆춮(), this.kontrolaRidici.DATNAROZ);
            r9XX.SetValueTable(this, a.bm.췆춪(), new string[] { this.kontrolaRidici.ULICE, this.kontrolaRidici.MESTO, this.kontrolaRidici.PSC, this.kontrolaRidici.STR_STAT });
        }

        /// <summary>
        /// Company data comes from the check, not from the driver record: the name as text and the
        /// street, city, postcode and country as table parts.
        /// </summary>
        private void SetCompany()
        {
            base.SetValue(a.bm.췏(), a.bm.췥(), this.kontrola.FRM_NAZEV);
            r9XX.SetValueTable(this, a.bm.췰춯(), new string[] { this.kontrola.FRM_ULICE, this.kontrola.FRM_MESTO, this.kontrola.FRM_PSC, this.kontrola.FRM_STAT_STR });
        }

        /// <summary>
        /// The car's SPZ goes into two items. With no car loaded, both items get empty strings
        /// instead of reading from a null car.
        /// </summary>
        private void SetCar()
        {
            if (this.car != null)
            {
                base.SetValue(a.bm.췗(), a.bm.췥(), this.car.SPZ);
                base.SetValue(a.bm.췻췖(), a.bm.췥(), this.car.SPZ);
            }
            else
            {
                base.SetValue(a.bm.췗(), a.bm.췥(), string.Empty);
                base.SetValue(a.bm.췻췖(), a.bm.췥(), string.Empty);
            }
        }

        /// <summary>
        /// Copies the check and text values for the detail section from the driver's Params, in
        /// three groups plus the number value. Two optional texts are written only when they are
        /// not empty, followed by the location and one more optional date.
        /// </summary>
        private void SetDetails()
        {
            r9XX.SetValue(this, this.kontrolaRidici, new string[] { a.bm.춘췖(), a.bm.춘췰(), a.bm.췵춹(), a.bm.췵춒(), a.bm.췵춘() });
            r9XX.SetValue(this, this.kontrolaRidici, new string[] { a.bm.춘췎(), a.bm.춘춻(), a.bm.춘췊() });
            r9XX.SetValue(this, this.kontrolaRidici, new string[] { a.bm.춘춳(), a.bm.춘췇() });
            rXXX.SetValueDouble(this, this.kontrolaRidici, a.bm.췵췢(), a.bm.췕춢());
            // These two texts are skipped when their Params value is empty, so the template's own
            // content for those items is left as it is.
            if (this.kontrolaRidici.Params.GetString(a.bm.췵춸()) != string.Empty)
            {
                r9XX.SetValue(this, this.kontrolaRidici, a.bm.췵춸());
            }
            if (this.kontrolaRidici.Params.GetString(a.bm.췵춪()) != string.Empty)
            {
                r9XX.SetValue(this, this.kontrolaRidici, a.bm.췵춪());
            }
            r9XX.LokalitaSet(this, a.bm.췵췃(), this.kontrolaRidici, this.kontrola);
            // The same MinValue rule as in UpdateReport, applied to a second date key with its own
            // date, time and flag items.
            if (this.kontrolaRidici.Params.GetDateTime(a.bm.췵취()) != DateTime.MinValue)
            {
                base.SetValue(a.bm.췵취(), a.bm.췥(), this.kontrolaRidici.Params.GetDateTime(a.bm.췵취()).ToShortDateString());
                base.SetValue(a.bm.췵춉(), a.bm.췥(), this.kontrolaRidici.Params.GetDateTime(a.bm.췵취()).ToShortTimeString());
                base.SetValue(a.bm.췵췬(), a.bm.췊(), true);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { a.bm.췵취(), a.bm.췵춉() });
                base.SetValue(a.bm.췵췬(), a.bm.췊(), false);
            }
        }

        /// <summary>
        /// Each condition is tested on every click, with no else between them, so one item can
        /// trigger more than one branch. Once all branches have run, the report is rebuilt unless a
        /// help branch raised helpShown.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // The driver's name, birth date and address items all raise the same host event; the
            // report itself does not change the driver record here.
            if (((item.Name == a.bm.축()) || (item.Name == a.bm.췆춮())) || (item.Name == a.bm.췆춪()))
            {
                base.DoReportEvent(a.bm.춯췐(), null);
            }
            // Car item clicks raise a host event and set carChanged, so the rebuild that follows
            // reloads the car.
            if ((item.Name == a.bm.췗()) || (item.Name == a.bm.췱췳()))
            {
                base.DoReportEvent(a.bm.춤췸(), null);
                this.carChanged = true;
            }
            if ((item.Name == a.bm.췏()) || (item.Name == a.bm.췰춯()))
            {
                base.DoReportEvent(a.bm.춯충(), null);
            }
            if (item.Name == a.bm.췆췙())
            {
                base.DoReportEvent(a.bm.춯춋(), null);
            }
            if (item.Name == a.bm.춺췕())
            {
                base.DoReportEvent(a.bm.춯췀(), null);
            }
            // The user text is edited through the database helper, and the userChanged flag it
            // sets by ref makes UpdateReport reload the user.
            if (item.Name == a.bm.췰축())
            {
                rXXX.XTextDB(this.appInfo, this.user, item.Name, ref this.userChanged);
            }
            // All three combo items edit the same single Params key, whichever item was clicked.
            if (((item.Name == a.bm.췕췖()) || (item.Name == a.bm.췕췎())) || (item.Name == a.bm.췕췽()))
            {
                r9XX.XCombo(this.kontrolaRidici, a.bm.춫췥());
            }
            // Each check item toggles the Params entry named after the item itself; SetDetails and
            // UpdateReport read these entries back.
            if (item.Name == a.bm.춘췖())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.춘췰())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.췵춹())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.춘췎())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.춘춻())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.춘췊())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.췵춒())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.췵춘())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.춘춳())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.춘췇())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.췵췫())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.췵췋())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.췵췅())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.춘췥())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.춘춺())
            {
                rXXX.XCheck(this.kontrolaRidici, item.Name);
            }
            // The number item is parsed into a double entry; SetValueDouble in UpdateReport and
            // SetDetails reads it back.
            if (item.Name == a.bm.췵췢())
            {
                rXXX.XTextToDouble(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.췵춸())
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.췵췃())
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }
            // Clears the location entry that SetDetails writes through LokalitaSet.
            if (item.Name == a.bm.춽췙())
            {
                r9XX.LokalitaClear(this.kontrolaRidici, a.bm.췵췃());
            }
            if (item.Name == a.bm.췵춪())
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.췕춺())
            {
                rXXX.XTextDB(this.appInfo, this.user, item.Name, ref this.userChanged);
            }
            if (item.Name == a.bm.췵춎())
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.춘춌())
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }
            // One item stamps the date key with the current time and another resets it to
            // MinValue, which SetDetails treats as unset. The same pattern repeats below for two
            // more date keys.
            if (item.Name == a.bm.췵췤())
            {
                this.kontrolaRidici.Params.SetDateTime(a.bm.췵취(), DateTime.Now);
            }
            if (item.Name == a.bm.췵췬())
            {
                this.kontrolaRidici.Params.SetDateTime(a.bm.췵취(), DateTime.MinValue);
            }
            // Clicking either the date item or the time item opens one date editor for the same
            // key.
            if ((item.Name == a.bm.췵취()) || (item.Name == a.bm.췵춉()))
            {
                r9XX.XDate(this.kontrolaRidici, a.bm.췵취(), a.bm.췧췅());
            }
            if (item.Name == a.bm.췵춗())
            {
                this.kontrolaRidici.Params.SetDateTime(a.bm.췵춬(), DateTime.Now);
            }
            if (item.Name == a.bm.췵춰())
            {
                this.kontrolaRidici.Params.SetDateTime(a.bm.췵춬(), DateTime.MinValue);
            }
            if (item.Name == a.bm.췵춬())
            {
                r9XX.XDate(this.kontrolaRidici, a.bm.췵춬(), a.bm.춧());
            }
            if (item.Name == a.bm.췵췴())
            {
                rXXX.XText(this.kontrolaRidici, item.Name);
            }
            if (item.Name == a.bm.췵추())
            {
                this.kontrolaRidici.Params.SetDateTime(a.bm.췵췺(), DateTime.Now);
            }
            if (item.Name == a.bm.췵췼())
            {
                this.kontrolaRidici.Params.SetDateTime(a.bm.췵췺(), DateTime.MinValue);
            }
            if ((item.Name == a.bm.췵췺()) || (item.Name == a.bm.췵춓()))
            {
                r9XX.XDate(this.kontrolaRidici, a.bm.췵췺(), a.bm.췧췅());
            }
            // Unlike the other text items, these two edit and delete a user text stored under a
            // key different from the clicked item's name.
            if (item.Name == a.bm.췰췕())
            {
                rXXX.XTextDB(this.appInfo, this.user, a.bm.췗춦(), ref this.userChanged);
            }
            if (item.Name == a.bm.췱춻())
            {
                r9XX.ItemDeleteDB(this.appInfo, this.user, a.bm.췗춦(), ref this.userChanged);
            }
            if (item.Name == a.bm.춯춲())
            {
                rXXX.XHelp(a.bm.췥췐(), ref this.helpShown);
            }
            if (item.Name == a.bm.췰춬())
            {
                rXXX.XHelp(a.bm.췥췉(), ref this.helpShown);
            }
            // Matched by LockID instead of Name, so any item in that lock group shows help for the
            // group's id.
            if (item.LockID == a.bm.췥춘())
            {
                rXXX.XHelp(item.LockID, ref this.helpShown);
            }
            // When help was shown, the rebuild is skipped once and the flag is cleared, so the
            // next click rebuilds as normal.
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
