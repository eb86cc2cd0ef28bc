/*
 * Builds two summary reports of inspection records over a date range, each filled from the
 * database into a template loaded from resources. r703STRED covers one centre: it walks the
 * group's users, keeps those assigned to that centre, and adds one row per user with any records.
 * r704CENTR walks every centre of the group and adds one row per centre. Both reports use the same
 * sequence: reload the template, add a header block with the title, add the rows while summing
 * their values, and end with a total block. Each summing pass starts from zeroed counters that the
 * Action method adds to by reference.
 */
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public partial class r703STRED : bbReport
    {
        bbDBAppInfo appInfo;
        long id_stredisko = 0;
        /// <summary>
        /// Both bounds start at MaxValue and are replaced by the constructor that takes a date
        /// range.
        /// </summary>
        DateTime casod = DateTime.MaxValue;
        DateTime casdo = DateTime.MaxValue;
        /// <summary>
        /// Validation happens inside UpdateReport before Initialize. If info is null, the range is
        /// empty, or the centre id is 0, no template is loaded and no blocks are added.
        /// </summary>
        public r703STRED(bbDBAppInfo info, DateTime casod, DateTime casdo, long ID_STREDISKA)
        {
            appInfo = info;
            this.casod = casod;
            this.casdo = casdo;
            id_stredisko = ID_STREDISKA;

            UpdateReport(info, casod, casdo, ID_STREDISKA);
        }
        /// <summary>
        /// Loads only the template and adds no data; the lng argument is not read.
        /// </summary>
        public r703STRED(bbLng lng)
        {
            Initialize();
        }
        void Initialize()
        {
            // Replaces any earlier template, so each UpdateReport call starts from a fresh
            // document rather than adding to old blocks.
            Template = bbReportItemDocument.LoadFromResource(R.Reports.r703STRED);
            Template.Localize(this.GetType(), null);
        }

        /// <summary>
        /// Adds to the caller's counters instead of resetting them, so callers zero them first.
        /// narocnost counts the records and the other four sum per-record fields. For example, two
        /// records with CAS_NA_KONTROLU of 1.5 and 2 and PRESTUPKU of 1 and 0 add 2 to narocnost,
        /// 3.5 to naklady and 1 to prestupku. The foreach casts each element to bbKONTROLA, so an
        /// element of any other type throws. The d1 and d2 arguments are not read.
        /// </summary>
        void Action(DateTime d1, DateTime d2, object[] VSTUPY, ref int narocnost, ref double naklady, ref int prestupku, ref int pocetpokut, ref double pokuty)
        {
            foreach (bbKONTROLA item in VSTUPY)
            {
                narocnost++;
                naklady += item.CAS_NA_KONTROLU;
                prestupku += item.PRESTUPKU;
                pocetpokut += item.POCET_POKUT;
                pokuty += item.POKUTA;
            }
        }


        public void UpdateReport(bbDBAppInfo info, DateTime casod, DateTime casdo, long ID_STREDISKA)
        {
            if (info == null)
                return;

            // The end bound is exclusive, so it must be later than the start. Equal values give an
            // empty range and the method returns.
            if (casod >= casdo)
                return;

            if (ID_STREDISKA == 0)
            {
                // A centre id of 0 shows a message instead of returning silently, because without
                // a centre there is nothing to report.
                TG_MESSAGE.Show(REPLNG.ErrStredCaption, REPLNG.ErrStreText, ReportStrings.MessageIcon(), null);
                return;
            }

            Initialize();
            using (var cmd = info.Database.CreateCommander())
            {
                var ToAdd = bbSTREDISKO.LoadByID(cmd, ID_STREDISKA);
                // An unknown centre stops the report after Initialize, leaving the bare template
                // with no header.
                if (ToAdd == null)
                    return;

                object[] users = bbUZIVATEL.Load(cmd, info.Uzivatel.ID_WEBGROUP, true);
                this.AddBlock(ReportStrings.HeaderBlock());
                // The title shows casdo minus one day because the end bound is exclusive. An end
                // at midnight starting a day displays the previous day as the last day covered.
                this.SetValue(ReportStrings.TitleField(), ReportStrings.TextProperty(), ToAdd.NAZEV + ReportStrings.TitleSeparator() + REPLNG.vobdobi + ReportStrings.Separator() + REPLNG.vykazod + ReportStrings.Separator() + casod.ToLocalTime()
            .ToShortDateString() + ReportStrings.Separator() + REPLNG.vykazdo + ReportStrings.Separator() + casdo.AddDays(-1).ToLocalTime().ToShortDateString());

                ReportHelper.AddHeader(this);

                int uzav_narocnost = 0;
                double uzav_naklady = 0;
                int uzav_prestupku = 0;
                int uzav_pocetp = 0;
                double uzav_pokuty = 0;


                foreach (bbUZIVATEL item in users)
                {
                    // Users from other centres are skipped, so only this centre's staff get rows.
                    if (item.ID_STREDISKA == ID_STREDISKA)
                    {
                        // The user's ID_UZIVATEL is passed with the other filter arguments left at
                        // 0 or empty. The same cmd is reused for every user inside the using
                        // block.
                        object[] VSTUPY = bbKONTROLA.Load(cmd, info.Uzivatel.ID_WEBGROUP, casod, casdo, string.Empty, 0, 0, 0, item.ID_UZIVATEL, 0);

                        int narocnost = 0;
                        double naklady = 0;
                        int prestupku = 0;
                        int pocetpokut = 0;
                        double pokuty = 0;

                        this.Action(casod.ToUniversalTime(), casdo.ToUniversalTime(), VSTUPY, ref narocnost, ref naklady, ref prestupku, ref pocetpokut, ref pokuty);
                        // Users with no records get no row. Their zeros would add nothing to the
                        // totals anyway, so the totals still equal the sum of the visible rows.
                        if (narocnost > 0)
                        {
                            this.AddBlock(ReportStrings.RowBlock());
                            this.SetValue(ReportStrings.UserField(), ReportStrings.TextProperty(), item.STR_UZIVATEL);
                            this.SetValue(ReportStrings.CountField(), ReportStrings.TextProperty(), narocnost.ToString());
                            // The doubles are turned into text with default ToString, so
                            // formatting follows the current culture and shows no fixed number of
                            // decimals.
                            this.SetValue(ReportStrings.CostField(), ReportStrings.TextProperty(), naklady.ToString());
                            this.SetValue(ReportStrings.OffenceField(), ReportStrings.TextProperty(), prestupku.ToString());
                            this.SetValue(ReportStrings.FineCountField(), ReportStrings.TextProperty(), pocetpokut.ToString());
                            this.SetValue(ReportStrings.FineField(), ReportStrings.TextProperty(), pokuty.ToString());

                            // Only listed rows reach the grand totals, which are written once
                            // after the loop.
                            uzav_narocnost += narocnost;
                            uzav_naklady += naklady;
                            uzav_prestupku += prestupku;
                            uzav_pocetp += pocetpokut;
                            uzav_pokuty += pokuty;

                        }
                    }
                }

                // The total block reuses the row field names without a user field, and it is added
                // even when no user qualified. In that case it shows zeros.
                this.AddBlock(ReportStrings.TotalBlock());
                this.SetValue(ReportStrings.CountField(), ReportStrings.TextProperty(), uzav_narocnost.ToString());
                this.SetValue(ReportStrings.CostField(), ReportStrings.TextProperty(), uzav_naklady.ToString());
                this.SetValue(ReportStrings.OffenceField(), ReportStrings.TextProperty(), uzav_prestupku.ToString());
                this.SetValue(ReportStrings.FineCountField(), ReportStrings.TextProperty(), uzav_pocetp.ToString());
                this.SetValue(ReportStrings.FineField(), ReportStrings.TextProperty(), uzav_pokuty.ToString());

            }

        }
        /// <summary>
        /// Supplies the logo to the report engine when asked by name. Any other name returns null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == ReportStrings.LogoImage())
                return R.ResObjects.logo;
            return null;
        }
    }

    public partial class r704CENTR : bbReport
    {
        bbDBAppInfo appInfo;
        DateTime casod = DateTime.MaxValue;
        DateTime casdo = DateTime.MaxValue;

        /// <summary>
        /// Like r703STRED but for every centre in the group, so no centre id is needed.
        /// </summary>
        public r704CENTR(bbDBAppInfo info, DateTime casod, DateTime casdo)
        {
            appInfo = info;
            this.casod = casod;
            this.casdo = casdo;

            UpdateReport(info, casod, casdo);
        }
        public r704CENTR(bbLng lng)
        {
            Initialize();
        }
        void Initialize()
        {
            Template = bbReportItemDocument.LoadFromResource(R.Reports.r704CENTR);
            Template.Localize(this.GetType(), null);
        }

        void Action(DateTime d1, DateTime d2, object[] VSTUPY, ref int narocnost, ref double naklady, ref int prestupku, ref int pocetpokut, ref double pokuty)
        {
            foreach (bbKONTROLA item in VSTUPY)
            {
                narocnost++;
                naklady += item.CAS_NA_KONTROLU;
                prestupku += item.PRESTUPKU;
                pocetpokut += item.POCET_POKUT;
                pokuty += item.POKUTA;
            }
        }


        public void UpdateReport(bbDBAppInfo info, DateTime casod, DateTime casdo)
        {
            if (info == null)
                return;

            // An empty or reversed range returns before Initialize, so the report gets no
            // template.
            if (casod >= casdo)
                return;

            Initialize();
            using (var cmd = info.Database.CreateCommander())
            {

                // The centre list comes from the group of the logged-in user.
                object[] strediska = bbSTREDISKO.Load(cmd, info.Uzivatel.ID_WEBGROUP);

                this.AddBlock(ReportStrings.HeaderBlock());
                this.SetValue(ReportStrings.TitleField(), ReportStrings.TextProperty(), REPLNG.centrala + ReportStrings.TitleSeparator() + REPLNG.vobdobi + ReportStrings.Separator() + REPLNG.vykazod + ReportStrings.Separator() + casod.ToLocalTime()
            .ToShortDateString() + ReportStrings.Separator() + REPLNG.vykazdo + ReportStrings.Separator() + casdo.AddDays(-1).ToLocalTime().ToShortDateString());
                ReportHelper.AddHeader(this);

                int uzav_narocnost = 0;
                double uzav_naklady = 0;
                int uzav_prestupku = 0;
                int uzav_pocetp = 0;
                double uzav_pokuty = 0;

                foreach (bbSTREDISKO stred in strediska)
                {
                    // Each centre's own ID_WEBGROUP and ID_STREDISKA are passed with the user
                    // argument at 0. This differs from r703STRED, which passes the current user's
                    // group and a user id.
                    object[] VSTUPY = bbKONTROLA.Load(cmd, stred.ID_WEBGROUP, casod, casdo, string.Empty, 0, 0, 0, 0, stred.ID_STREDISKA);

                    int narocnost = 0;
                    double naklady = 0;
                    int prestupku = 0;
                    int pocetpokut = 0;
                    double pokuty = 0;

                    Action(casod.ToUniversalTime(), casdo.ToUniversalTime(), VSTUPY, ref narocnost, ref naklady, ref prestupku, ref pocetpokut, ref pokuty);

                    // Unlike r703STRED, a row is added for every centre even when its count is
                    // zero, so all of the group's centres appear.
                    this.AddBlock(ReportStrings.RowBlock());
                    this.SetValue(ReportStrings.CentreField(), ReportStrings.TextProperty(), stred.NAZEV);
                    this.SetValue(ReportStrings.CountField(), ReportStrings.TextProperty(), narocnost.ToString());
                    this.SetValue(ReportStrings.CostField(), ReportStrings.TextProperty(), naklady.ToString());
                    this.SetValue(ReportStrings.OffenceField(), ReportStrings.TextProperty(), prestupku.ToString());
                    this.SetValue(ReportStrings.FineCountField(), ReportStrings.TextProperty(), pocetpokut.ToString());
                    this.SetValue(ReportStrings.FineField(), ReportStrings.TextProperty(), pokuty.ToString());

                    uzav_narocnost += narocnost;
                    uzav_naklady += naklady;
                    uzav_prestupku += prestupku;
                    uzav_pocetp += pocetpokut;
                    uzav_pokuty += pokuty;

                }

                // The grand totals are the sums across all centre rows.
                this.AddBlock(ReportStrings.TotalBlock());
                this.SetValue(ReportStrings.CountField(), ReportStrings.TextProperty(), uzav_narocnost.ToString());
                this.SetValue(ReportStrings.CostField(), ReportStrings.TextProperty(), uzav_naklady.ToString());
                this.SetValue(ReportStrings.OffenceField(), ReportStrings.TextProperty(), uzav_prestupku.ToString());
                this.SetValue(ReportStrings.FineCountField(), ReportStrings.TextProperty(), uzav_pocetp.ToString());
                this.SetValue(ReportStrings.FineField(), ReportStrings.TextProperty(), uzav_pokuty.ToString());

            }

        }
        /// <summary>
        /// The same logo lookup as in r703STRED. Any other image name returns null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == ReportStrings.LogoImage())
                return R.ResObjects.logo;
            return null;
        }
    }
}
