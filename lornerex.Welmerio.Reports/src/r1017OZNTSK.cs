/*
 * Builds an interactive report over one kontrola record and one kontrolaVozidla record (with an
 * optional trailer). MakeReport loads the related driver, trailer, vozidlo, firma and user records
 * through one database commander, seeds parameters on the first run, loads five images and then
 * calls UpdateReport. UpdateReport first writes back pending vehicle, user, image, driver and
 * trailer changes, then clears the pages and re-adds template blocks, filling items mostly from
 * the Params bags of kontrola and kontrolaVozidla. ActiveItemClicked reacts to a clicked item by
 * editing a parameter, raising a report event or setting a changed flag, and then re-renders
 * through UpdateReport. The changed flags, cached ids and images are fields shared by these
 * methods, so a click's effect shows only after that next UpdateReport.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    public class r1017OZNTSK : milaBexReport
    {
        /// <summary>
        /// Records and caches shared by MakeReport, UpdateReport and ActiveItemClicked; most are
        /// set in MakeReport and refreshed by UpdateReport when a flag or id says they are stale.
        /// </summary>
        private bbDBAppInfo appInfo;
        private bbKONTROLA kontrola;
        /// <summary>
        /// MakeReport replaces this with the record loaded for kontrolaVozidla.ID_VOZIDLA; the
        /// initial empty instance only covers reads before that load.
        /// </summary>
        private bbVOZIDLO vozidlo = new bbVOZIDLO();
        private bbKONTROLARIDICI driver;
        private bbKONTROLAVOZIDLA kontrolaVozidla;
        private bbKONTROLAVOZIDLA trailer;
        /// <summary>
        /// Stays an empty instance when no trailer is loaded, because MakeReport loads it only for
        /// a non-null trailer.
        /// </summary>
        private bbVOZIDLO trailerVozidlo = new bbVOZIDLO();
        /// <summary>
        /// Stays an empty instance when the vehicle's ID_FIRMY is 0, since MakeReport loads a firm
        /// only for a non-zero id.
        /// </summary>
        private bbFIRMA firma = new bbFIRMA();
        /// <summary>
        /// Per-code replacement texts for the vehicle's listed codes; UpdateReport re-parses them
        /// from a Params string on every render, and the results-item click edits them and
        /// serializes them back.
        /// </summary>
        private Dictionary<string, string> userTexts = new Dictionary<string, string>();
        /// <summary>
        /// Same as userTexts but for the trailer, parsed from and written to trailer.Params; left
        /// empty when there is no trailer.
        /// </summary>
        private Dictionary<string, string> trailerUserTexts = new Dictionary<string, string>();
        private bbKONTROLAUZIVATEL user;
        /// <summary>
        /// Images handed to the template through GetImage; null means the template gets no image
        /// for that name.
        /// </summary>
        private Image? headImage1;
        private Image? headImage2;
        private Image? headImage3;
        private Image? extraImage1;
        private Image? extraImage2;
        /// <summary>
        /// Set through the image helpers; while true, UpdateReport re-reads all five images from
        /// the user record.
        /// </summary>
        private bool imagesChanged;
        /// <summary>
        /// Set by the help helpers during a click; it suppresses exactly one re-render at the end
        /// of ActiveItemClicked and is then reset.
        /// </summary>
        private bool helpShown;
        /// <summary>
        /// Set by clicks on driver, vehicle, trailer or user items and passed by ref to the update
        /// helpers in UpdateReport, which receive them for clearing.
        /// </summary>
        private bool driverChanged;
        private bool vehicleChanged;
        private bool trailerChanged;
        private bool userChanged;
        /// <summary>
        /// Ids of the currently loaded driver and trailer; UpdateReport compares them with
        /// kontrolaVozidla.ID_KRIDIC and ID_KPRIVES to detect a reassignment.
        /// </summary>
        private long driverId;
        private long trailerId;
        /// <summary>
        /// Recomputed on each render: true only when the vehicle has a firm id that is non-zero and
        /// differs from kontrola.ID_FIRMY.
        /// </summary>
        private bool foreignFirm;
        /// <summary>
        /// Recomputed on each render from whether a Params string is non-empty; ActiveItemClicked
        /// also reads it to decide how the date item reacts.
        /// </summary>
        private bool checkDone;

        /// <summary>
        /// Leaves Template unset; MakeReport loads it before the first render.
        /// </summary>
        public r1017OZNTSK()
        {
        }

        /// <summary>
        /// Loads and localizes the template right away.
        /// </summary>
        public r1017OZNTSK(bbLng lng)
        {
            LoadTemplate();
        }

        /// <summary>
        /// Loads the template from an embedded resource and localizes it for this report type;
        /// MakeReport calls it again so every run starts from a freshly loaded template.
        /// </summary>
        private void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췉());
            Template.Localize(GetType(), null);
        }

        /// <summary>
        /// ReportID also serves as the prefix of the first-initialization marker key in
        /// kontrolaVozidla.Params and as the report id passed to STK.GetCaption.
        /// </summary>
        public override string ReportID => a.bm.춠췣();

        public override string ReportName => a.bm.춶췫();

        public override string ReportDescription => a.bm.췧춚();

        /// <summary>
        /// A new group info object is created on each access.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup => new grpPCR();

        public override string[] WorkGroups =>
        [
            a.bm.춲췮()
        ];

        public override Image ReportIcon => global::춧.춌.춆();

        /// <summary>
        /// Enabled for exactly one language code; every other code returns false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == a.bm.췳춟();
        }

        /// <summary>
        /// The host has to supply these three; MakeReport reads reportparams.Info, Kontrola and
        /// KontrolaVozidla.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams =>
        [
            milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaVozidla
        ];

        /// <summary>
        /// Entry point for a run: it loads records, performs the one-time initialization, loads
        /// images and renders. Every field it sets is later read by UpdateReport and
        /// ActiveItemClicked.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            kontrola = reportparams.Kontrola;
            appInfo = reportparams.Info;
            kontrolaVozidla = reportparams.KontrolaVozidla;

            // All loads share one commander, which is disposed when the block ends.
            using (DBII.bbDBCommander dbc = appInfo.Database.CreateCommander())
            {
                user = r9XX.LoadUser(dbc, kontrola);
                // driverId and trailerId are passed by ref so the helpers record which ids were
                // loaded; UpdateReport compares them later.
                driver = r9XX.LoadDriver(dbc, kontrolaVozidla, ref driverId);
                trailer = r9XX.LoadTrailer(dbc, kontrolaVozidla, ref trailerId);
                vozidlo = bbVOZIDLO.LoadByID(dbc, kontrolaVozidla.ID_VOZIDLA);
                // The trailer's own vehicle record is needed only for its VIN, so it is skipped
                // when there is no trailer.
                if (trailer != null) trailerVozidlo = bbVOZIDLO.LoadByID(dbc, trailer.ID_VOZIDLA);
                if (vozidlo.ID_FIRMY != 0) firma = bbFIRMA.LoadByID(dbc, vozidlo.ID_FIRMY);
            }

            // An empty marker under ReportID plus a suffix means this report has never been
            // initialized for this kontrolaVozidla. FirstInit runs once, and the marker is then
            // set, so reopening the report skips this block.
            if (kontrolaVozidla.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
            {
                // FirstInit receives four text item names and four image item names and may set
                // userChanged and imagesChanged, which the first UpdateReport then acts on.
                r9XX.FirstInit(appInfo, kontrola, user, new string[] { a.bm.췱축(), a.bm.췱췔(), a.bm.췱춽(), a.bm.췱췭() },
                    new string[] { a.bm.췱춶(), a.bm.췱춣(), a.bm.췱춤(), a.bm.췱춆() }, ref userChanged, ref imagesChanged);
                kontrolaVozidla.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
                // The date parameter is seeded from kontrola.CAS in local time only while it is
                // still unset (DateTime.MinValue), so a date already entered is kept.
                if (kontrolaVozidla.Params.GetDateTime(a.bm.췉췆()) == DateTime.MinValue)
                    kontrolaVozidla.Params.SetDateTime(a.bm.췉췆(), kontrola.CAS.ToLocalTime());
            }

            // The fifth image uses a key that is not among the four passed to FirstInit.
            headImage1 = r9XX.GetImageBlob(user, a.bm.췱춶(), ref imagesChanged);
            headImage2 = r9XX.GetImageBlob(user, a.bm.췱춣(), ref imagesChanged);
            headImage3 = r9XX.GetImageBlob(user, a.bm.췱춤(), ref imagesChanged);
            extraImage1 = r9XX.GetImageBlob(user, a.bm.췱춆(), ref imagesChanged);
            extraImage2 = r9XX.GetImageBlob(user, a.bm.췉췗(), ref imagesChanged);
            LoadTemplate();

            UpdateReport();
        }

        /// <summary>
        /// Renders the report and can be called repeatedly. It first brings cached records in line
        /// with pending changes and then rebuilds every block from scratch, so nothing from the
        /// previous render survives except fields and Params.
        /// </summary>
        public void UpdateReport()
        {
            if (vehicleChanged)
            {
                // The firm is refreshed after the vehicle because it is looked up by the possibly
                // changed vozidlo.ID_FIRMY.
                r9XX.UpdateVOZIDLO(appInfo, kontrolaVozidla, ref vozidlo, ref vehicleChanged);
                r9XX.UpdateFirm(appInfo, ref firma, vozidlo.ID_FIRMY);
            }

            if (userChanged)
            {
                // The user is refreshed before the images, because the images are read from this
                // user record.
                r9XX.UpdateUser(appInfo, ref user, ref userChanged);
            }

            if (imagesChanged)
            {
                headImage1 = r9XX.GetImageBlob(user, a.bm.췱춶(), ref imagesChanged);
                headImage2 = r9XX.GetImageBlob(user, a.bm.췱춣(), ref imagesChanged);
                headImage3 = r9XX.GetImageBlob(user, a.bm.췱춤(), ref imagesChanged);
                extraImage1 = r9XX.GetImageBlob(user, a.bm.췱춆(), ref imagesChanged);
                extraImage2 = r9XX.GetImageBlob(user, a.bm.췉췗(), ref imagesChanged);
            }

            // A reassigned driver is reloaded, for example when driverId is 5 and ID_KRIDIC is now
            // 7. The next line also reloads when a driver item was clicked and a driver exists.
            if (driverId != kontrolaVozidla.ID_KRIDIC)
                r9XX.UpdateDriver(appInfo, kontrolaVozidla, ref driver, ref driverId, ref driverChanged);
            if (driverChanged && driver != null)
                r9XX.UpdateDriver(appInfo, kontrolaVozidla, ref driver, ref driverId, ref driverChanged);
            // Same reassignment and flag logic as for the driver, applied to the trailer and its
            // vehicle record.
            if (trailerId != kontrolaVozidla.ID_KPRIVES)
                r9XX.UpdateTrailer(appInfo, kontrolaVozidla, ref trailer, ref trailerVozidlo, ref trailerId, ref trailerChanged);
            if (trailerChanged && trailer != null)
                r9XX.UpdateTrailer(appInfo, kontrolaVozidla, ref trailer, ref trailerVozidlo, ref trailerId, ref trailerChanged);

            // The document and the parsed texts are cleared so that the blocks added below are the
            // only content of this render.
            Pages.ClearDocument();
            userTexts.Clear();

            // checkDone is true for any non-empty value stored under this key.
            if (kontrolaVozidla.Params.GetString(a.bm.췉췱()) == string.Empty) checkDone = false;
            else checkDone = true;

            AddBlock(a.bm.춺춹());
            rXXX.UpdateHeadPCR(this, user, headImage1, headImage2, headImage3);

            AddBlock(a.bm.췉췏());
            // Two-state selection: a stored value equal to one constant shows one caption, and any
            // other value, including empty, shows the other.
            if (kontrolaVozidla.Params.GetString(a.bm.췻췱()) == a.bm.췻춧())
                SetValue(a.bm.췻췱(), a.bm.췥(), a.bm.췻췏());
            else
                SetValue(a.bm.췻췱(), a.bm.췥(), a.bm.췻축());

            SetValue(a.bm.췗췁(), a.bm.췥(), kontrola.CJ);

            rXXX.SetValueDateShort(this, kontrolaVozidla, a.bm.췉췆());

            // Both driver items get their boolean property false when no driver is loaded;
            // otherwise it is true and they are filled from the driver.
            if (driver == null)
            {
                SetValue(a.bm.췏츃(), a.bm.췊(), false);
                SetValue(a.bm.췉췭(), a.bm.췊(), false);
            }
            else
            {
                SetValue(a.bm.췏츃(), a.bm.췊(), true);
                SetValue(a.bm.췉췭(), a.bm.췊(), true);

                r9XX.SetValue(this, driver, new string[] { a.bm.췏츃(), a.bm.췉췭() });
            }

            // Worked case: vehicle firm 12 with kontrola firm 3 gives true; firm 0 or 3 gives
            // false.
            if (vozidlo.ID_FIRMY != 0 && vozidlo.ID_FIRMY != kontrola.ID_FIRMY)
                foreignFirm = true;
            else
                foreignFirm = false;

            // A foreign firm is shown from the loaded firma record, otherwise from kontrola's FRM_
            // fields. Within each branch, a done check shows the stored date in LawnGreen, and an
            // open check shows LightBlue with the firm's ICO_NOGUID.
            if (foreignFirm)
            {
                SetValue(a.bm.춲춉(), a.bm.췥(), firma.NAZEV);
                rXXX.SetValueTable(this, a.bm.춲췬(), new string[] { firma.ULICE, firma.MESTO, firma.PSC, firma.STR_STAT });
                if (checkDone)
                {
                    SetValue(a.bm.췉췱(), a.bm.췥(), a.bm.췉춶());
                    SetValue(a.bm.췉춣(), a.bm.췥(), a.bm.췉춤());
                    SetValue(a.bm.췉춆(), a.bm.췥(), kontrolaVozidla.Params.GetDateTime(a.bm.췉췙()).ToShortDateString());
                    SetValue(a.bm.췉춆(), a.bm.췰췅(), Color.LawnGreen);
                    SetValue(a.bm.췉춆(), a.bm.췊(), true);
                }
                else
                {
                    SetValue(a.bm.췉췱(), a.bm.췥(), a.bm.췉췽());
                    SetValue(a.bm.췉춣(), a.bm.췥(), a.bm.췉췡());
                    SetValue(a.bm.췉춆(), a.bm.췰췅(), Color.LightBlue);

                    rXXX.SetValueTable(this, a.bm.췉춆(), firma.ICO_NOGUID);
                }

                // For a foreign firm the name and address items are deactivated after being
                // filled.
                rXXX.SetValueDeActive(this, new string[] { a.bm.춲춉(), a.bm.춲췬() });
            }
            else
            {
                SetValue(a.bm.춲춉(), a.bm.췥(), kontrola.FRM_NAZEV);
                rXXX.SetValueTable(this, a.bm.춲췬(), new string[] { kontrola.FRM_ULICE, kontrola.FRM_MESTO, kontrola.FRM_PSC, kontrola.FRM_STAT_STR });
                if (checkDone)
                {
                    SetValue(a.bm.췉췱(), a.bm.췥(), a.bm.췉춶());
                    SetValue(a.bm.췉춣(), a.bm.췥(), a.bm.췉춤());
                    SetValue(a.bm.췉춆(), a.bm.췥(), kontrolaVozidla.Params.GetDateTime(a.bm.췉췙()).ToShortDateString());
                    SetValue(a.bm.췉춆(), a.bm.췰췅(), Color.LawnGreen);
                    SetValue(a.bm.췉춆(), a.bm.췊(), true);
                }
                else
                {
                    SetValue(a.bm.췉췱(), a.bm.췥(), a.bm.췉췽());
                    SetValue(a.bm.췉춣(), a.bm.췥(), a.bm.췉췡());
                    SetValue(a.bm.췉춆(), a.bm.췰췅(), Color.LightBlue);
                    rXXX.SetValueTable(this, a.bm.췉춆(), kontrola.FRM_ICO_NOGUID);
                }
            }

            SetValue(a.bm.췖췈(), a.bm.췥(), kontrolaVozidla.SPZ);

            // Make and type go into one table item as a two-element array.
            r9XX.SetValueTable(this, a.bm.췉췄(), new string[] { kontrolaVozidla.ZNACKA, kontrolaVozidla.TYP });
            SetValue(a.bm.춯춱(), a.bm.췥(), vozidlo.VYRCISVIN);

            // The item's boolean property is the inverse of whether the parameter holds a value.
            if (kontrolaVozidla.Params.GetString(a.bm.췉춷()) != string.Empty)
                SetValue(a.bm.췉춷(), a.bm.췊(), false);
            else
                SetValue(a.bm.췉춷(), a.bm.췊(), true);

            // When this parameter is empty, the trailer-date parameter is also cleared, which
            // keeps the trailer-date block hidden further down.
            if (kontrolaVozidla.Params.GetString(a.bm.췉췹()) != string.Empty)
            {
                SetValue(a.bm.췉췹(), a.bm.췥(), a.bm.췉춖());
            }
            else
            {
                SetValue(a.bm.췉췹(), a.bm.췥(), a.bm.췉췟());
                kontrolaVozidla.Params.SetString(a.bm.췉췑(), string.Empty);
            }

            // The trailer block is added only when the parameter is set; its trailer-date item is
            // turned off and its parameter cleared when no trailer is loaded.
            if (kontrolaVozidla.Params.GetString(a.bm.췉췹()) != string.Empty)
            {
                AddBlock(a.bm.춲췙());
                if (trailer == null)
                {
                    SetValue(a.bm.췉췑(), a.bm.췊(), false);
                    kontrolaVozidla.Params.SetString(a.bm.췉췑(), string.Empty);
                }
                else
                {
                    if (kontrolaVozidla.Params.GetString(a.bm.췉췑()) != string.Empty)
                        SetValue(a.bm.췉췑(), a.bm.췊(), false);
                    else
                        SetValue(a.bm.췉췑(), a.bm.췊(), true);
                }

                if (trailer != null)
                {
                    SetValue(a.bm.춲췙(), a.bm.췥(), trailer.SPZ);
                    r9XX.SetValueTable(this, a.bm.췉춎(), new string[] { trailer.ZNACKA, trailer.TYP });
                    SetValue(a.bm.췉췌(), a.bm.췥(), trailerVozidlo.VYRCISVIN);

                    r9XX.SetValueActive(this, trailer, a.bm.춫췎());
                }
                else
                {
                    // Without a trailer, its items are emptied and the combo item is deactivated
                    // instead of being left with stale values.
                    r9XX.SetValueEmpty(this, new string[] { a.bm.춲췙(), a.bm.췉춎(), a.bm.춫췎(), a.bm.췉췌() });
                    r9XX.SetValueDeActive(this, a.bm.춫췎());
                }
            }

            AddBlock(a.bm.췉춚());

            // An explicit date in kontrola.Params overrides kontrola.CAS; both values are shown in
            // the same two formats.
            if (kontrola.Params.GetDateTime(a.bm.춺()) == DateTime.MinValue)
            {
                SetValue(a.bm.췖(), a.bm.췥(), kontrola.CAS.ToLocalTime().ToString(a.bm.췰()));
                SetValue(a.bm.춺(), a.bm.췥(), kontrola.CAS.ToLocalTime().ToString(a.bm.췎()));
            }
            else
            {
                SetValue(a.bm.췖(), a.bm.췥(), kontrola.Params.GetDateTime(a.bm.춺()).ToString(a.bm.췰()));
                SetValue(a.bm.춺(), a.bm.췥(), kontrola.Params.GetDateTime(a.bm.춺()).ToString(a.bm.췎()));
            }

            SetValue(a.bm.춌(), a.bm.췥(), kontrola.MISTO_KONTROLY);

            if (kontrolaVozidla.Params.GetString(a.bm.췉츄()) != string.Empty)
                SetValue(a.bm.췉츄(), a.bm.췊(), false);
            else
                SetValue(a.bm.췉츄(), a.bm.췊(), true);

            // Three captions switch as a set depending on whether a trailer is loaded.
            if (trailer != null)
            {
                SetValue(a.bm.췉췢(), a.bm.췥(), a.bm.췉췶());
                SetValue(a.bm.췉춼(), a.bm.췥(), a.bm.췉췸());
                SetValue(a.bm.췉춥(), a.bm.췥(), a.bm.췉췿());
            }
            else
            {
                SetValue(a.bm.췉췢(), a.bm.췥(), a.bm.춣츁());
                SetValue(a.bm.췉춼(), a.bm.췥(), a.bm.췉춟());
                SetValue(a.bm.췉춥(), a.bm.췥(), a.bm.췉췞());
            }

            if (kontrolaVozidla.Params.GetString(a.bm.췉췯()) != string.Empty)
                SetValue(a.bm.췉췯(), a.bm.췥(), a.bm.췉출());
            else
                SetValue(a.bm.췉췯(), a.bm.췥(), a.bm.췉췁());

            // Without a driver, the name is set to an empty string and the birth date and address
            // items are emptied.
            if (driver != null)
            {
                SetValue(a.bm.춺춟(), a.bm.췥(), driver.STR_RIDIC);
                r9XX.SetValueTable(this, a.bm.춲췋(), driver.DATNAROZ);
                r9XX.SetValueTable(this, a.bm.춲췴(), new string[] { driver.ULICE, driver.MESTO, driver.PSC });
            }
            else
            {
                SetValue(a.bm.춺춟(), a.bm.췥(), string.Empty);
                r9XX.SetValueEmpty(this, new string[] { a.bm.춲췋(), a.bm.춲췴() });
            }

            // The date block appears only when its check parameter is set; an empty companion
            // parameter shows the date alone, otherwise date, separator and time.
            if (kontrolaVozidla.Params.GetString(a.bm.췉춷()) != string.Empty)
            {
                AddBlock(a.bm.췉춨());
                if (kontrolaVozidla.Params.GetString(a.bm.췉츀()) == string.Empty)
                {
                    SetValue(a.bm.췉췠(), a.bm.췥(), kontrolaVozidla.Params.GetDateTime(a.bm.췉췠()).ToShortDateString());
                    SetValue(a.bm.췉츀(), a.bm.췥(), a.bm.췉춇());
                }
                else
                {
                    SetValue(a.bm.췉췠(), a.bm.췥(),
                        kontrolaVozidla.Params.GetDateTime(a.bm.췉췠()).ToString(a.bm.췉췚()) + a.bm.췉춮() +
                        kontrolaVozidla.Params.GetDateTime(a.bm.췉췠()).ToString(a.bm.췉춾()));

                    SetValue(a.bm.췉츀(), a.bm.췥(), a.bm.췉춛());
                }
            }

            // Same pattern for the trailer date, except that an unset date (DateTime.MinValue) in
            // date-and-time mode renders as empty text.
            if (kontrolaVozidla.Params.GetString(a.bm.췉췑()) != string.Empty)
            {
                AddBlock(a.bm.췉츂());
                if (kontrolaVozidla.Params.GetString(a.bm.췉췒()) == string.Empty)
                {
                    rXXX.SetValueDateShort(this, kontrolaVozidla, a.bm.췉춊());
                    SetValue(a.bm.췉췒(), a.bm.췥(), a.bm.췉춇());
                }
                else
                {
                    if (kontrolaVozidla.Params.GetDateTime(a.bm.췉춊()) != DateTime.MinValue)
                    {
                        SetValue(a.bm.췉춊(), a.bm.췥(),
                            kontrolaVozidla.Params.GetDateTime(a.bm.췉춊()).ToString(a.bm.췉췚()) + a.bm.췉춮() +
                            kontrolaVozidla.Params.GetDateTime(a.bm.췉춊()).ToString(a.bm.췉춾()));
                    }
                    else
                    {
                        SetValue(a.bm.췉춊(), a.bm.췥(), string.Empty);
                    }

                    SetValue(a.bm.췉췒(), a.bm.췥(), a.bm.췉춛());
                }
            }

            var err = new List<STKErr>();
            var err_RIDIC = new List<STKErr>();

            // Collects the text shown in the results item: a heading, then one line per reported
            // code for the vehicle and then for the trailer.
            StringBuilder err_build = new();

            // Override texts are parsed afresh on every render; the trailer's texts come from
            // trailer.Params and are kept from the last parse when there is no trailer.
            userTexts = rXXX.GetTSKUserText(kontrolaVozidla.Params.GetString(a.bm.췉췲()));
            if (trailer != null) trailerUserTexts = rXXX.GetTSKUserText(trailer.Params.GetString(a.bm.췉춈()));

            // The whole results section is built only while this check parameter is set.
            if (kontrolaVozidla.Params.GetString(a.bm.췉츄()) != string.Empty)
            {
                err_build.Append(a.bm.췉춑());
                AddBlock(a.bm.췉춞());

                StringBuilder s_out_append = new();
                // Vehicle part done: the stored code list is split on a separator. An empty list
                // appends one fixed line; otherwise each code adds code, text (override or default
                // caption) and relevance, so two codes give two lines.
                if (rXXX.DoneTSK(kontrolaVozidla, a.bm.췑춐()))
                {
                    List<string> test_not_ok = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(a.bm.춠췩()), a.bm.춵());

                    if (test_not_ok.Count == 0)
                    {
                        err_build.Append(a.bm.췉췐());
                    }
                    else
                    {
                        foreach (var code in test_not_ok)
                        {
                            STKErr itm = STK.GetCaption(ReportID, code);
                            err.Add(itm);
                            err_build.Append(itm.Kod + a.bm.췧춾() + rXXX.GetTSKTextByCode(itm.Kod, userTexts, itm) + a.bm.춯췣() +
                                             itm.Relevance + a.bm.췉춿());
                        }
                    }

                    // The result caption depends on which checks are done: 3 when vehicle and
                    // trailer are both done, 1 when only the vehicle is done or there is no
                    // trailer, and 2 when only the trailer is done.
                    if (trailer != null)
                    {
                        if (rXXX.DoneTSK(trailer, a.bm.췑춐()))
                        {
                            List<string> test_not_ok_RIDIC = r9XX.STR_LIST(trailer.Params.GetString(a.bm.춠췴()), a.bm.춵());

                            if (test_not_ok_RIDIC.Count == 0)
                            {
                                err_build.Append(a.bm.췉춋());
                            }
                            else
                            {
                                err_build.Append(a.bm.췉췀());
                                foreach (var code in test_not_ok_RIDIC)
                                {
                                    STKErr itm = STK.GetCaption(ReportID, code);
                                    err_RIDIC.Add(itm);
                                    err_build.Append(itm.Kod + a.bm.췧춾() + rXXX.GetTSKTextByCode(itm.Kod, trailerUserTexts, itm) + a.bm.춯췣() +
                                                     itm.Relevance + a.bm.췉춿());
                                }
                            }

                            s_out_append.Append(GetTskResultText(3));
                            SetValue(a.bm.췉춦(), a.bm.췥(), s_out_append.ToString());
                        }
                        else
                        {
                            s_out_append.Append(GetTskResultText(1));
                            SetValue(a.bm.췉춦(), a.bm.췥(), s_out_append.ToString());
                            err_build.Append(a.bm.췉췂());
                        }
                    }
                    else
                    {
                        s_out_append.Append(GetTskResultText(1));
                        SetValue(a.bm.췉춦(), a.bm.췥(), s_out_append.ToString());
                    }
                }
                else
                {
                    // Vehicle part not done: a fixed line is appended, and only the trailer's
                    // codes can follow.
                    err_build.Append(a.bm.췉췝());
                    if (trailer != null)
                    {
                        if (rXXX.DoneTSK(trailer, a.bm.췑춐()))
                        {
                            List<string> test_not_ok_RIDIC = r9XX.STR_LIST(trailer.Params.GetString(a.bm.춠췫()), a.bm.춵());

                            if (test_not_ok_RIDIC.Count == 0)
                            {
                                err_build.Append(a.bm.췉춋());
                            }
                            else
                            {
                                err_build.Append(a.bm.췉췀());
                                foreach (var code in test_not_ok_RIDIC)
                                {
                                    STKErr itm = STK.GetCaption(ReportID, code);
                                    err_RIDIC.Add(itm);
                                    err_build.Append(itm.Kod + a.bm.췧춾() + rXXX.GetTSKTextByCode(itm.Kod, trailerUserTexts, itm) + a.bm.춯췣() +
                                                     itm.Relevance + a.bm.췉춿());
                                }
                            }

                            s_out_append.Append(GetTskResultText(2));
                            SetValue(a.bm.췉춦(), a.bm.췥(), s_out_append.ToString());
                        }
                        else
                        {
                            err_build.Append(a.bm.췉췂());
                        }
                    }
                }

                // The results block always follows and shows the accumulated text.
                AddBlock(a.bm.췉췘());
                SetValue(a.bm.췉췘(), a.bm.췥(), err_build.ToString());
            }

            // These two blocks appear only while their parameters are empty, and their text item
            // is filled only when a stored text exists.
            if (kontrolaVozidla.Params.GetString(a.bm.췉춲()) == string.Empty)
            {
                AddBlock(a.bm.췉춯());
                if (kontrolaVozidla.Params.GetString(a.bm.췉췉()) != string.Empty)
                    SetValue(a.bm.췉췉(), a.bm.췥(), kontrolaVozidla.Params.GetString(a.bm.췉췉()));
            }

            if (kontrolaVozidla.Params.GetString(a.bm.췉췻()) == string.Empty)
            {
                AddBlock(a.bm.춲춥());
                if (kontrolaVozidla.Params.GetString(a.bm.췉춠()) != string.Empty)
                    SetValue(a.bm.췉춠(), a.bm.췥(), kontrolaVozidla.Params.GetString(a.bm.췉춠()));
            }

            // The parameter selects which of two signature blocks is added. In both, the firm name
            // comes from the same foreign or own source as above, and its boolean property is
            // false for a foreign firm.
            if (kontrolaVozidla.Params.GetString(a.bm.췉췯()) != string.Empty)
            {
                AddBlock(a.bm.췉춏());

                if (foreignFirm)
                {
                    SetValue(a.bm.춲춉(), a.bm.췥(), firma.NAZEV);
                    SetValue(a.bm.춲춉(), a.bm.췊(), false);
                }
                else
                {
                    SetValue(a.bm.춲춉(), a.bm.췥(), kontrola.FRM_NAZEV);
                    SetValue(a.bm.춲춉(), a.bm.췊(), true);
                }

                rXXX.SetValue(this, kontrolaVozidla, a.bm.췉춱());
                rXXX.SetValue(this, kontrolaVozidla, a.bm.췉췕());
            }
            else
            {
                AddBlock(a.bm.췉췵());
                if (foreignFirm)
                {
                    SetValue(a.bm.춲춉(), a.bm.췥(), firma.NAZEV);
                    SetValue(a.bm.춲춉(), a.bm.췊(), false);
                }
                else
                {
                    SetValue(a.bm.춲춉(), a.bm.췥(), kontrola.FRM_NAZEV);
                    SetValue(a.bm.춲춉(), a.bm.췊(), true);
                }

                rXXX.SetValue(this, kontrolaVozidla, a.bm.췉춹());
                rXXX.SetValue(this, kontrolaVozidla, a.bm.췉춒());
                rXXX.SetValue(this, kontrolaVozidla, a.bm.춫춷());
            }

            AddBlock(a.bm.춺춆());

            // Each caption pair follows whether its parameter is empty, matching the conditions
            // that added or skipped the blocks above.
            if (kontrolaVozidla.Params.GetString(a.bm.췉췻()) == string.Empty)
                SetValue(a.bm.췉췻(), a.bm.췥(), a.bm.췉츃());
            else
                SetValue(a.bm.췉췻(), a.bm.췥(), a.bm.췉췷());

            if (kontrolaVozidla.Params.GetString(a.bm.췉춲()) == string.Empty)
                SetValue(a.bm.췉춲(), a.bm.췥(), a.bm.췉췮());
            else
                SetValue(a.bm.췉춲(), a.bm.췥(), a.bm.췉췦());

            r9XX.UserSet(this, user);
            r9XX.SetValue(this, user, new string[] { a.bm.췉춝(), a.bm.췉춢() });

            AddBlock(a.bm.춺춣());
            r9XX.SetValue(this, user, a.bm.췱췭());
            // The boolean property of the two image-delete items follows whether the corresponding
            // extra image is loaded.
            if (extraImage1 == null) SetValue(a.bm.췉춍(), a.bm.췊(), false);
            else SetValue(a.bm.췉춍(), a.bm.췊(), true);
            if (extraImage2 == null) SetValue(a.bm.췉췣(), a.bm.췊(), false);
            else SetValue(a.bm.췉췣(), a.bm.췊(), true);
        }

        /// <summary>
        /// The template asks for images by item name; the five known names map to the cached
        /// fields, and any other name gets null.
        /// </summary>
        public override Image? GetImage(string name)
        {
            if (name == a.bm.췱춶()) return headImage1;
            if (name == a.bm.췱춣()) return headImage2;
            if (name == a.bm.췱춤()) return headImage3;
            if (name == a.bm.췱춆()) return extraImage1;
            if (name == a.bm.췉췗()) return extraImage2;
            return null;
        }

        /// <summary>
        /// Builds the result caption for code c (1, 2 or 3). When the user has no stored text, each
        /// code returns its own fixed text; otherwise the stored text is wrapped between a prefix
        /// and a shared suffix, and codes 2 and 3 share that prefix. Any other c behaves like case
        /// 1 without a stored text.
        /// </summary>
        private string GetTskResultText(int c)
        {
            switch (c)
            {
                case 1:
                    if (user.Params.GetString(a.bm.췉췩()) == string.Empty) return a.bm.춠췋();
                    return a.bm.춠췅() + user.Params.GetString(a.bm.췉췩()) + a.bm.춠췺();
                case 2:
                    if (user.Params.GetString(a.bm.췉췩()) == string.Empty) return a.bm.춠춓();
                    return a.bm.춠췼() + user.Params.GetString(a.bm.췉췩()) + a.bm.춠췺();
                case 3:
                    if (user.Params.GetString(a.bm.췉췩()) == string.Empty) return a.bm.춠췈();
                    return a.bm.춠췼() + user.Params.GetString(a.bm.췉췩()) + a.bm.춠췺();
                default:
                    return a.bm.춠췋();
            }
        }

        /// <summary>
        /// Handles a click on a report item. The tests are independent ifs, not else-ifs, so a name
        /// matching several conditions runs each matching action. The method then re-renders unless
        /// a help action ran.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Clicking the firm name or address raises a report event for the host to handle.
            if (item.Name == a.bm.춲춉() || item.Name == a.bm.춲췬()) DoReportEvent(a.bm.춯충(), null);
            // The same date item raises that event while the check is open and edits the stored
            // date once the check is done.
            if (!checkDone)
            {
                if (item.Name == a.bm.췉춆()) DoReportEvent(a.bm.춯충(), null);
            }
            else
            {
                if (item.Name == a.bm.췉춆()) rXXX.XDate(kontrolaVozidla, a.bm.췉췙());
            }

            // Driver items raise an event and set driverChanged, so the next UpdateReport reloads
            // the driver.
            if (item.Name == a.bm.춺춟() || item.Name == a.bm.춲췋() || item.Name == a.bm.춲췴())
            {
                DoReportEvent(a.bm.춯췐(), null);
                driverChanged = true;
            }

            if (item.Name == a.bm.췉췄() || item.Name == a.bm.췖췈())
            {
                DoReportEvent(a.bm.춤췸(), null);
                vehicleChanged = true;
            }

            if (item.Name == a.bm.췉춎() || item.Name == a.bm.춲췙())
            {
                DoReportEvent(a.bm.춯춿(), null);
                trailerChanged = true;
            }

            if (item.Name == a.bm.춌()) DoReportEvent(a.bm.춯춋(), null);

            // Each image item passes its own image field by ref to the helper, which can replace
            // the image and set both flags.
            if (item.Name == a.bm.췱춶())
            {
                r9XX.XFileDB(appInfo, user, item.Name, ref headImage1, ref userChanged, ref imagesChanged);
            }

            if (item.Name == a.bm.췱춣())
            {
                r9XX.XFileDB(appInfo, user, item.Name, ref headImage2, ref userChanged, ref imagesChanged);
            }

            if (item.Name == a.bm.췱춤())
            {
                r9XX.XFileDB(appInfo, user, item.Name, ref headImage3, ref userChanged, ref imagesChanged);
            }

            if (item.Name == a.bm.췱춆())
            {
                r9XX.XFileDB(appInfo, user, item.Name, ref extraImage1, ref userChanged, ref imagesChanged);
            }

            if (item.Name == a.bm.췉췗())
            {
                r9XX.XFileDB(appInfo, user, item.Name, ref extraImage2, ref userChanged, ref imagesChanged);
            }

            // Each delete item maps to the storage key of one image and may set the flags that
            // trigger a reload in UpdateReport.
            if (item.Name == a.bm.췟츂())
            {
                r9XX.XFileDel(appInfo, user, a.bm.췱춶(), ref imagesChanged, ref userChanged);
            }

            if (item.Name == a.bm.췟췒())
            {
                r9XX.XFileDel(appInfo, user, a.bm.췱춣(), ref imagesChanged, ref userChanged);
            }

            if (item.Name == a.bm.췟춊())
            {
                r9XX.XFileDel(appInfo, user, a.bm.췱춤(), ref imagesChanged, ref userChanged);
            }

            if (item.Name == a.bm.췉춍())
            {
                r9XX.XFileDel(appInfo, user, a.bm.췱춆(), ref imagesChanged, ref userChanged);
            }

            if (item.Name == a.bm.췉췣())
            {
                r9XX.XFileDel(appInfo, user, a.bm.췉췗(), ref imagesChanged, ref userChanged);
            }

            if (item.Name == a.bm.췱축())
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }

            if (item.Name == a.bm.췱췔())
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }

            if (item.Name == a.bm.췱춽())
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }

            if (item.Name == a.bm.췱췭())
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }

            if (item.Name == a.bm.춯춦())
            {
                // Stores the current time, which the next render shows instead of kontrola.CAS.
                kontrola.Params.SetDateTime(a.bm.춺(), DateTime.Now);
            }

            // Matched on LockID rather than Name, so any item locked to this key opens the date
            // editor.
            if (item.LockID == a.bm.춺())
            {
                r9XX.XDate(kontrola, item.LockID, a.bm.췧췅());
            }

            if (item.Name == a.bm.춻())
            {
                r9XX.XDateClear(kontrola, a.bm.춺());
            }

            if (item.Name == a.bm.췻췱())
            {
                // The two listed values are the ones the selection item uses; UpdateReport
                // compares the stored value with the first.
                rXXX.XCombo(kontrolaVozidla, item.Name, new List<string> { a.bm.췻춧(), a.bm.췻췎() });
            }

            if (item.Name == a.bm.췉췱())
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췉춷())
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }

            // Clear items empty a check parameter, which hides the related block on the next
            // render.
            if (item.Name == a.bm.췉춸())
            {
                kontrolaVozidla.Params.SetString(a.bm.췉춷(), string.Empty);
            }

            if (item.Name == a.bm.췉췑())
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췉춪())
            {
                kontrolaVozidla.Params.SetString(a.bm.췉췑(), string.Empty);
            }

            if (item.Name == a.bm.췉츄())
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췉췃())
            {
                kontrolaVozidla.Params.SetString(a.bm.췉츄(), string.Empty);
            }

            if (item.Name == a.bm.췉췻())
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췉췯())
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췉춲())
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췏츃())
            {
                rXXX.XTextDB(appInfo, driver, item.Name, ref driverChanged);
            }

            if (item.Name == a.bm.췉췭())
            {
                rXXX.XTextDB(appInfo, driver, item.Name, ref driverChanged);
            }

            if (item.Name == a.bm.췉췆())
            {
                r9XX.XDate(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췉췹())
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췉췠())
            {
                r9XX.XDate(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췉춊())
            {
                r9XX.XDate(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췉츀())
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췉췒())
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췉췩())
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }

            // Opens an edit window for each listed vehicle code. On OK the existing override is
            // removed first. Empty text leaves the default caption, text equal to the default
            // stores nothing, and any other text is stored; in both stored and cleared cases the
            // texts are serialized back into Params.
            if (item.Name == a.bm.췉췘())
            {
                foreach (string code in r9XX.STR_LIST(kontrolaVozidla.Params.GetString(a.bm.춠췴()), a.bm.춵()))
                {
                    STKErr itm = STK.GetCaption(a.bm.췯춾(), code);
                    using (frmbbReportEditText frm = new frmbbReportEditText(code + a.bm.췉취(), rXXX.GetTSKTextByCode(code, userTexts, itm)))
                    {
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            userTexts.Remove(code);
                            if (frm.TEXT == string.Empty)
                            {
                                kontrolaVozidla.Params.SetString(a.bm.췉췲(), rXXX.GetStringTSKUserText(userTexts));
                            }
                            else if (frm.TEXT != itm.Text)
                            {
                                userTexts.Add(code, frm.TEXT);
                                kontrolaVozidla.Params.SetString(a.bm.췉췲(), rXXX.GetStringTSKUserText(userTexts));
                            }
                        }
                    }
                }

                // Same editing for the trailer's codes, with the result saved into trailer.Params.
                if (trailer != null)
                {
                    foreach (string code in r9XX.STR_LIST(trailer.Params.GetString(a.bm.춠췴()), a.bm.춵()))
                    {
                        STKErr itm = STK.GetCaption(a.bm.췯춾(), code);
                        using (frmbbReportEditText frm = new frmbbReportEditText(code + a.bm.췉춉(), rXXX.GetTSKTextByCode(code, trailerUserTexts, itm)))
                        {
                            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                trailerUserTexts.Remove(code);
                                if (frm.TEXT == string.Empty)
                                {
                                    trailer.Params.SetString(a.bm.췉춈(), rXXX.GetStringTSKUserText(trailerUserTexts));
                                }
                                else if (frm.TEXT != itm.Text)
                                {
                                    trailerUserTexts.Add(code, frm.TEXT);
                                    trailer.Params.SetString(a.bm.췉춈(), rXXX.GetStringTSKUserText(trailerUserTexts));
                                }
                            }
                        }
                    }
                }
            }

            if (item.Name == a.bm.췉췉())
            {
                // An empty text parameter is seeded with a default before editing, so the editor
                // opens with that text.
                if (kontrolaVozidla.Params.GetString(item.Name) == string.Empty)
                    kontrolaVozidla.Params.SetString(item.Name, a.bm.춠췙());
                rXXX.XText(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췉춠())
            {
                rXXX.XText(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.췉춹() || item.Name == a.bm.췉춒() || item.Name == a.bm.췉춱() || item.Name == a.bm.췉췕())
            {
                rXXX.XText(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.춫춻())
            {
                r9XX.XCombo(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.춫춷())
            {
                r9XX.XCombo(kontrolaVozidla, item.Name);
            }

            if (item.Name == a.bm.춫췎())
            {
                // The trailer combo edits the trailer record and sets trailerChanged.
                r9XX.XComboDB(appInfo, trailer, item.Name, ref trailerChanged);
            }

            if (item.Name == a.bm.췰췕())
            {
                // Edits and deletes both use a fixed key rather than the clicked item's name.
                rXXX.XTextDB(appInfo, user, a.bm.췗춦(), ref userChanged);
            }

            if (item.Name == a.bm.췱춻())
            {
                r9XX.ItemDeleteDB(appInfo, user, a.bm.췗춦(), ref userChanged);
            }

            if (item.Name == a.bm.췉춝())
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }

            if (item.Name == a.bm.췉춢())
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }

            if (item.Name == a.bm.췰춬())
            {
                // XHelp sets helpShown, which skips the re-render below.
                rXXX.XHelp(a.bm.췥췉(), ref helpShown);
            }

            if (item.Name == a.bm.췉춣())
            {
                rXXX.XHelp(a.bm.췥췲(), ref helpShown);
            }

            // Re-renders after every click except one that showed help; the flag is reset so the
            // next click renders again.
            if (!helpShown)
            {
                UpdateReport();
            }
            else
                helpShown = false;
        }
    }
}
