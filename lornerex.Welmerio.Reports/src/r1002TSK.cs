/*
 * Builds an interactive report page for one vehicle within an inspection, filling template items
 * from the inspection, vehicle, driver, trailer, company and user records and reacting to clicks
 * on its items. MakeReport takes the parameters, loads the related records through one database
 * commander, seeds per-report check keys the first time, then calls UpdateReport. Each click
 * handled by ActiveItemClicked changes fields or stored parameters and then ends with
 * UpdateReport. UpdateReport reloads anything flagged, rebuilds the pages from scratch and derives
 * nine per-group check states from the stored list of selected codes. State is shared through the
 * fields and through string parameters of the vehicle check and the user, keyed mostly by ReportID
 * plus a suffix; MakeReport must run before UpdateReport or any click, because those records are
 * null until then.
 */
namespace lornerex.Welmerio.Reports
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    using lornerex.App;
    using lornerex.Libs.Report;
    using lornerex.Welmerio.Bussiness;
    using lornerex.Welmerio.Data;
    using lornerex.Welmerio.Forms;
    using lornerex.Welmerio.Objects;

    public class r1002TSK : milaBexReport
    {
        #region Fields
        /// <summary>
        /// Context, inspection and vehicle-check records handed in by MakeReport; kvoz.Params is
        /// the persistent store for almost every check, text and selection on this page.
        /// </summary>
        private bbDBAppInfo info;
        private bbKONTROLA kontr;
        private bbKONTROLARIDICI ridic;
        private bbKONTROLAVOZIDLA kvoz;
        /// <summary>
        /// Set by clicks on the registration or vehicle-table items; the next UpdateReport passes
        /// it by ref to r9XX.UpdateVOZIDLO to reload voz.
        /// </summary>
        private bool balikreloadZnacka = false;

        /// <summary>
        /// Starts as an empty record and is replaced in MakeReport by bbVOZIDLO.LoadByID using
        /// kvoz.ID_VOZIDLA.
        /// </summary>
        private bbVOZIDLO voz = new bbVOZIDLO();

        private bbKONTROLAVOZIDLA kprives;
        /// <summary>
        /// User record from r9XX.LoadUser whose Params hold per-user settings keyed by ReportID;
        /// uloaditParamKUZByl is set by ref in FirstInitText, XCheckDB, XTextDB and ItemDeleteDB,
        /// and while it is true UpdateReport calls r9XX.UpdateUser.
        /// </summary>
        private bbKONTROLAUZIVATEL kuzivatel = null;
        private bool uloaditParamKUZByl = false;

        private bbFIRMA vozdrz = new bbFIRMA();

        /// <summary>
        /// idnow and idprivnow hold the IDs last passed to the driver and trailer loaders;
        /// UpdateReport compares them with kvoz.ID_KRIDIC and ID_KPRIVES, while reloadRidic and
        /// reloadPrives request a reload even when the IDs match.
        /// </summary>
        private bool reloadRidic = false;
        private long idnow;
        private bool reloadPrives = false;
        private long idprivnow;
        /// <summary>
        /// Recomputed on every UpdateReport from a kvoz parameter: an empty value means relevance
        /// is shown next to each selected code.
        /// </summary>
        private bool zobrazitRelevanci = false;
        /// <summary>
        /// Passed by ref to rXXX.XSet and rXXX.XHelp from the click handler.
        /// </summary>
        private bool napoveda = false;

        /// <summary>
        /// Page parents of the selected codes, gathered during UpdateReport; cleared at the start
        /// of each update and used in the last block to colour the matching page items.
        /// </summary>
        private List<string> stranky = new List<string>();

        private bbDataIVVozidlo dataVozidlo = new bbDataIVVozidlo();
        #endregion Fields
        #region Constructors
        public r1002TSK()
        {
        }

        /// <summary>
        /// Loads the template at once, whereas the parameterless constructor leaves Template unset
        /// until MakeReport calls LoadTemplate.
        /// </summary>
        public r1002TSK(bbLng lng)
        {
            this.LoadTemplate();
        }

        private void LoadTemplate()
        {
            // Reads the layout document from a resource and localizes it for this report type;
            // MakeReport calls it again so each run starts from an unmodified template.
            this.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.춊());
            this.Template.Localize(this.GetType(), null);
        }
        #endregion Constructors
        #region Report definition

        /// <summary>
        /// ID sestavy.
        /// </summary>
        public override string ReportID
        {
            get
            {
                // Also the prefix of most parameter keys used below, so changing it would stop the
                // page from finding values already stored on vehicle checks and users.
                return a.bm.춟췎();
            }
        }

        /// <summary>
        /// Jméno sestavy. Zobrazuje se v seznamu.
        /// </summary>
        public override string ReportName
        {
            get
            {
                return REPLNG.r953STK;
            }
        }

        /// <summary>
        /// Popis sestavy.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return a.bm.춯췉();
            }
        }

        /// <summary>
        /// Skupina sestavy.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                // A new group object is returned on every read.
                return new grpExpired();
            }
        }

        /// <summary>
        /// Definice pracovních skupin uživatelů, které mají přístup k sestavě.
        /// </summary>
        public override string[] WorkGroups
        {
            get
            {
                return new string[] { a.bm.춲췮(), };
            }
        }

        /// <summary>
        /// Aktivace překladu kodu
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == a.bm.췳춟();
        }

        /// <summary>
        /// Obrázek sestavy
        /// </summary>
        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return global::춧.춌.춆();
            }
        }

        /// <summary>
        /// Seznam požadovaných parametrů sestavy
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            // MakeReport reads exactly these three: Info, Kontrola and KontrolaVozidla.
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaVozidla }; }
        }

        /// <summary>
        /// Vytvoření sestavy.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.info = reportparams.Info;
            this.kontr = reportparams.Kontrola;
            this.kvoz = reportparams.KontrolaVozidla;

            // All initial loads share one commander, which is disposed before UpdateReport opens
            // its own when it needs the vehicle's company.
            using (var db = this.info.Database.CreateCommander())
            {
                // ParamsLoad is called directly on the returned user, so this code expects
                // LoadUser to return a record.
                this.kuzivatel = r9XX.LoadUser(db, this.kontr);
                this.kuzivatel.ParamsLoad(db);
                // The ID fields go in by ref, giving UpdateReport its baseline for deciding later
                // whether the driver or trailer changed.
                this.ridic = r9XX.LoadDriver(db, this.kvoz, ref idnow);
                this.kprives = r9XX.LoadTrailer(db, this.kvoz, ref idprivnow);
                this.voz = bbVOZIDLO.LoadByID(db, this.kvoz.ID_VOZIDLA);
            }

            // An empty value under this key means the vehicle check has not been set up for this
            // report yet; the key is filled right after, so this block runs once per vehicle
            // check. FirstInitText is given the same user key that InitChecks reads, so it must
            // run first.
            if (this.kvoz.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
            {
                r9XX.FirstInitText(this.info, this.kontr, this.kuzivatel, new string[] { a.bm.췗춦(), ReportID + a.bm.춯췻() }, ref this.uloaditParamKUZByl);
                this.kvoz.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
                this.InitChecks();
            }

            // The template is reloaded before UpdateReport so values from any earlier run do not
            // carry over.
            this.LoadTemplate();
            this.UpdateReport();
        }
        #endregion Report definition
        #region Update

        /// <summary>
        /// Updatuje stav reportu.
        /// </summary>
        public void UpdateReport()
        {
            // Flagged records are reloaded first so the values written below come from current
            // data.
            if (this.balikreloadZnacka)
            {
                r9XX.UpdateVOZIDLO(this.info, this.kvoz, ref this.voz, ref this.balikreloadZnacka);
            }

            if (this.uloaditParamKUZByl)
            {
                r9XX.UpdateUser(this.info, ref this.kuzivatel, ref this.uloaditParamKUZByl);
            }

            // Reloads the driver when the vehicle check now points at a different driver ID.
            if (this.idnow != this.kvoz.ID_KRIDIC)
            {
                r9XX.UpdateDriver(this.info, this.kvoz, ref this.ridic, ref this.idnow, ref this.reloadRidic);
            }

            // Click-forced reload, applied only while a driver is loaded; both this and the ID
            // check can run in one pass.
            if (this.reloadRidic && this.ridic != null)
            {
                r9XX.UpdateDriver(this.info, this.kvoz, ref this.ridic, ref this.idnow, ref this.reloadRidic);
            }

            // Same two-step reload for the trailer, keyed on ID_KPRIVES and reloadPrives.
            if (this.idprivnow != this.kvoz.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(this.info, this.kvoz, ref this.kprives, ref this.idprivnow, ref this.reloadPrives);
            }

            if (this.reloadPrives && this.kprives != null)
            {
                r9XX.UpdateTrailer(this.info, this.kvoz, ref this.kprives, ref this.idprivnow, ref this.reloadPrives);
            }

            // The document and the page list are rebuilt on every update, so blocks are never
            // added twice.
            this.Pages.ClearDocument();
            this.stranky.Clear();

            // The item read here is toggled by the click on the relevance item through rXXX.XCheck
            // on this same key, so an empty stored value means relevance is shown by default.
            if (this.kvoz.Params.GetString(this.ReportID + a.bm.춯춠()) != string.Empty)
            {
                this.zobrazitRelevanci = false;
            }
            else
            {
                this.zobrazitRelevanci = true;
            }

            // Blocks are added in a fixed order; the numeric block further down appears only when
            // its kvoz key holds the marker value.
            this.AddBlock(a.bm.췎춞());

            rXXX.SetValue(this, this.kvoz, this.ReportID + a.bm.춯춏());

            // The place of inspection is written only when present, otherwise the template's own
            // text stays.
            if (this.kontr.MISTO_KONTROLY != string.Empty)
            {
                this.SetValue(a.bm.춌(), a.bm.췥(), this.kontr.MISTO_KONTROLY);
            }

            // CAS is converted to local time before being split into short date and short time in
            // the current culture.
            this.SetValue(a.bm.췖(), a.bm.췥(), this.kontr.CAS.ToLocalTime().ToShortDateString());
            this.SetValue(a.bm.춺(), a.bm.췥(), this.kontr.CAS.ToLocalTime().ToShortTimeString());

            this.SetValue(a.bm.췖췈(), a.bm.췥(), bbSTAT.STR_STAT(this.kvoz.STATEVID) + a.bm.췍() + this.kvoz.SPZ);

            r9XX.SetValueTable(this, a.bm.춯춱(), this.voz.VYRCISVIN, this.voz.ZNACKA, this.voz.TYP);

            // The six kind items are all cleared first, then the one whose name equals kvoz.DRUH
            // receives the marker and the fallback item is cleared; if DRUH matches none of them
            // the fallback item gets the marker instead. For example, DRUH equal to the third name
            // marks only that item.
            List<string> druhy = new List<string>() { a.bm.춯췕(), a.bm.춯췵(), a.bm.춯춹(), a.bm.춯춒(), a.bm.춯춘(), a.bm.춯춐() };
            foreach (var item in druhy)
            {
                this.SetValue(item, a.bm.췥(), string.Empty);
            }

            if (druhy.Contains(this.kvoz.DRUH))
            {
                if (this.kvoz.DRUH != string.Empty)
                {
                    this.SetValue(this.kvoz.DRUH, a.bm.췥(), a.bm.춐());
                    this.SetValue(a.bm.춯춵(), a.bm.췥(), string.Empty);
                }
            }
            else
            {
                this.SetValue(a.bm.춯춵(), a.bm.췥(), a.bm.춐());
            }

            r9XX.SetValueDoubleKmActive(this, this.kvoz, a.bm.췥췬());

            // Company text: a fixed text when the inspection has no company (ID_FIRMY 0),
            // otherwise its name and address joined by Fmt.TextOddCarkou.
            StringBuilder sb = new StringBuilder();
            if (this.kontr.ID_FIRMY == 0)
            {
                sb.Append(a.bm.췎출());
            }
            else
            {
                sb.Append(Fmt.TextOddCarkou(new[] { this.kontr.FRM_NAZEV, this.kontr.FRM_STAT_STR, this.kontr.FRM_PSC, this.kontr.FRM_MESTO, this.kontr.FRM_ULICE }));
            }

            // The vehicle's own company is appended after a separator only when it is set and
            // differs; with inspection company 5, vehicle company 7 gives both, while 5 or 0 gives
            // one. A separate commander is opened only for that case.
            if (this.voz.ID_FIRMY != 0 && this.voz.ID_FIRMY != this.kontr.ID_FIRMY)
            {
                using (var db = this.info.Database.CreateCommander())
                {
                    var firm = bbFIRMA.LoadByID(db, this.voz.ID_FIRMY);
                    sb.Append(a.bm.춫춫() + Fmt.TextOddCarkou(new[] { firm.NAZEV, firm.STR_STAT, firm.PSC, firm.MESTO, firm.ULICE }));
                }
            }

            this.SetValue(a.bm.춲춉(), a.bm.췥(), sb.ToString());

            // Without a eurolicence on the inspection the item is filled by r9XX.SetValue from the
            // inspection record, otherwise the licence goes into the table item.
            if (this.kontr.FRM_EUROLICENCE == string.Empty)
            {
                r9XX.SetValue(this, this.kontr, a.bm.췗출());
            }
            else
            {
                r9XX.SetValueTable(this, a.bm.췗출(), this.kontr.FRM_EUROLICENCE);
            }

            // Driver items are filled only when a driver is loaded; otherwise the fresh template's
            // values remain.
            if (this.ridic != null)
            {
                this.SetValue(a.bm.춺춟(), a.bm.췥(), this.ridic.STR_RIDIC);
                r9XX.SetValueTable(this, a.bm.춲췫(), this.ridic.STR_STAT);
            }

            // The two items are kept mutually exclusive: an empty user setting checks the first
            // and unchecks the second, any other value does the opposite.
            if (this.kuzivatel.Params.GetString(this.ReportID + a.bm.춯췻()) == string.Empty)
            {
                this.SetValue(a.bm.춯츃(), a.bm.췊(), true);
                this.SetValue(a.bm.춯췷(), a.bm.췊(), false);
            }
            else
            {
                this.SetValue(a.bm.춯츃(), a.bm.췊(), false);
                this.SetValue(a.bm.춯췷(), a.bm.췊(), true);
            }

            // Each selected code's group is its first character, kept by Remove(1), so every code
            // needs at least one character. For example, codes 12, 15 and 30 give groups 1 and 3.
            List<string> list = r9XX.STR_LIST(this.kvoz.Params.GetString(this.ReportID + a.bm.춯췮()), a.bm.춵());
            List<string> skupiny = new List<string>();
            foreach (var item in list)
            {
                if (!skupiny.Contains(item.Remove(1)))
                {
                    skupiny.Add(item.Remove(1));
                }
            }

            // Groups 0 to 8 are checked; a group with selected codes gets its has-codes key and
            // the key XCheckNo manages set and the key XCheckYes manages cleared, while any other
            // group only loses its has-codes key and keeps its yes/no state.
            for (int i = 0; i < 9; i++)
            {
                if (skupiny.Contains(i.ToString()))
                {
                    this.kvoz.Params.SetString(this.ReportID + a.bm.춯췦() + i.ToString(), a.bm.춐());
                    this.kvoz.Params.SetString(this.ReportID + a.bm.췑춏() + i.ToString(), a.bm.춐());
                    this.kvoz.Params.SetString(this.ReportID + a.bm.춯춝() + i.ToString(), string.Empty);
                }
                else
                {
                    this.kvoz.Params.SetString(this.ReportID + a.bm.춯췦() + i.ToString(), string.Empty);
                }
            }

            // Copies the per-group keys just written into the report items, so it must come after
            // the loop.
            this.UpdateCheck();

            // For each selected code, distinct relevance values and page parents are collected and
            // the code text is built, with the relevance appended when it is shown; the header
            // item is set only when at least one code exists.
            StringBuilder kody = new StringBuilder();
            List<string> relevance = new List<string>();
            foreach (var item in list)
            {
                STKErr err = STK.GetCaption(this.ReportID, item);
                if (!relevance.Contains(err.Relevance))
                {
                    relevance.Add(err.Relevance);
                }

                if (!this.stranky.Contains(err.PageParent))
                {
                    this.stranky.Add(err.PageParent);
                }

                if (this.zobrazitRelevanci)
                {
                    this.SetValue(a.bm.춯춢(), a.bm.췥(), a.bm.춯춍());
                    kody = r9XX.STR_LISTAPP(kody, err.Kod + a.bm.춯췣() + err.Relevance + a.bm.췗춸(), a.bm.췍());
                }
                else
                {
                    this.SetValue(a.bm.춯춢(), a.bm.췥(), a.bm.춯췩());
                    kody = r9XX.STR_LISTAPP(kody, err.Kod, a.bm.췍());
                }
            }

            // When the global condition is false, both items come straight from kvoz parameters;
            // otherwise relevance overrides them, and the second check runs last so its clearing
            // of the first item wins.
            if (!global::춧.췾.춼())
            {
                r9XX.SetValue(this, this.kvoz, this.ReportID + a.bm.췖췹());
                r9XX.SetValue(this, this.kvoz, this.ReportID + a.bm.춯췴());
            }
            else
            {
                // A code of this relevance forces the item to the marker in dark orange; without
                // one the stored value is used in yellow.
                if (relevance.Contains(a.bm.췊췜()))
                {
                    this.SetValue(this.ReportID + a.bm.춯췴(), a.bm.췥(), a.bm.춐());
                    this.SetValue(this.ReportID + a.bm.춯췴(), a.bm.췰췅(), Color.DarkOrange);
                }
                else
                {
                    r9XX.SetValue(this, this.kvoz, this.ReportID + a.bm.춯췴());
                    this.SetValue(this.ReportID + a.bm.춯췴(), a.bm.췰췅(), Color.Yellow);
                }

                // A code of this relevance marks this item in dark orange and also clears and
                // unchecks the item above.
                if (relevance.Contains(a.bm.췓춓()))
                {
                    this.SetValue(this.ReportID + a.bm.췖췹(), a.bm.췥(), a.bm.춐());
                    this.SetValue(this.ReportID + a.bm.췖췹(), a.bm.췰췅(), Color.DarkOrange);
                    this.SetValue(this.ReportID + a.bm.춯췴(), a.bm.췥(), string.Empty);
                    this.SetValue(this.ReportID + a.bm.춯췴(), a.bm.췊(), false);
                }
                else
                {
                    r9XX.SetValue(this, this.kvoz, this.ReportID + a.bm.췖췹());
                    this.SetValue(this.ReportID + a.bm.췖췹(), a.bm.췰췅(), Color.Yellow);
                }
            }

            // The generated code text is placed before the user's stored free text with a
            // separator; with no codes only the stored text is shown.
            if (kody.Length > 0)
            {
                this.SetValue(this.ReportID + a.bm.춲춥(), a.bm.췥(), kody.ToString() + a.bm.췧춹() + this.kvoz.Params.GetString(this.ReportID + a.bm.춲춥()));
            }
            else
            {
                r9XX.SetValue(this, this.kvoz, this.ReportID + a.bm.춲춥());
            }

            // The extra numeric block is added only when the kvoz flag holds the marker; a suffix
            // is appended to its value only when that value is not empty.
            if (this.kvoz.Params.GetString(this.ReportID + a.bm.춯췫()) == a.bm.춐())
            {
                this.SetValue(this.ReportID + a.bm.춯췫(), a.bm.췥(), a.bm.춯췋());
                this.AddBlock(a.bm.춯췅());
                r9XX.SetValueDouble(this, this.kvoz, this.ReportID + a.bm.춯췅());
                if (this.GetValue(this.ReportID + a.bm.춯췅(), a.bm.췥()) != string.Empty)
                {
                    this.SetValue(this.ReportID + a.bm.춯췅(), a.bm.췥(), this.GetValue(this.ReportID + a.bm.춯췅(), a.bm.췥()) + a.bm.춯췺());
                }
            }
            else
            {
                this.SetValue(this.ReportID + a.bm.춯췫(), a.bm.췥(), a.bm.춯춓());
            }

            this.AddBlock(a.bm.춯췼());

            // Fills the user items and the driver name, or an empty name when no driver is loaded.
            r9XX.UserSet(this, this.kuzivatel);
            if (this.ridic != null)
            {
                this.SetValue(a.bm.춺춡(), a.bm.췥(), this.ridic.STR_RIDIC);
            }
            else
            {
                this.SetValue(a.bm.춺춡(), a.bm.췥(), string.Empty);
            }

            // The two items share one kvoz key: empty checks the first, any value checks the
            // second and also sets a third item's text.
            if (this.kvoz.Params.GetString(a.bm.춯췈()) == string.Empty)
            {
                this.SetValue(a.bm.춯췈(), a.bm.췊(), true);
                this.SetValue(a.bm.춯췙(), a.bm.췊(), false);
            }
            else
            {
                this.SetValue(a.bm.춯췈(), a.bm.췊(), false);
                this.SetValue(a.bm.춯춸(), a.bm.췥(), a.bm.춯춪());
                this.SetValue(a.bm.춯췙(), a.bm.췊(), true);
            }

            // In the last block, every page parent collected from the selected codes except one
            // excluded value colours the item named by a fixed prefix plus that parent in coral.
            this.AddBlock(a.bm.췎충());
            foreach (string item in this.stranky)
            {
                if (item != a.bm.출춾())
                {
                    this.SetValue(a.bm.춯췃() + item, a.bm.춺췫(), System.Drawing.Color.Coral);
                }
            }
        }

        /// <summary>
        /// Runs only on first initialisation: the user's setting decides for all nine groups
        /// whether the key XCheckYes manages or the one XCheckNo manages starts marked.
        /// </summary>
        private void InitChecks()
        {
            string offline = this.kuzivatel.Params.GetString(this.ReportID + a.bm.춯췻());
            for (int i = 0; i < 9; i++)
            {
                if (offline == string.Empty)
                {
                    this.kvoz.Params.SetString(this.ReportID + a.bm.춯춝() + i.ToString(), a.bm.춐());
                }
                else
                {
                    this.kvoz.Params.SetString(this.ReportID + a.bm.췑춏() + i.ToString(), a.bm.춐());
                }
            }
        }

        /// <summary>
        /// Writes the three per-group keys for groups 0 to 8 from kvoz parameters into report items
        /// of the same names, 27 items in all.
        /// </summary>
        public void UpdateCheck()
        {
            for (int i = 0; i < 9; i++)
            {
                r9XX.SetValue(this, this.kvoz, this.ReportID + a.bm.춯춝() + i.ToString());
                r9XX.SetValue(this, this.kvoz, this.ReportID + a.bm.췑춏() + i.ToString());
                r9XX.SetValue(this, this.kvoz, this.ReportID + a.bm.춯췦() + i.ToString());
            }
        }

        /// <summary>
        /// Toggles the item name for one group. When it is marked, the group's selected codes are
        /// listed for confirmation; only STORNO aborts with nothing changed, otherwise those codes
        /// are removed from the stored list, the item is cleared and the group's paired key is
        /// marked. For example, codes 31, 32 and 51 with group 3 leave only 51.
        /// </summary>
        private void XCheckYes(string name, string number)
        {
            if (this.kvoz.Params.GetString(name) == a.bm.춐())
            {
                var vybrane = r9XX.STR_LIST(this.kvoz.Params.GetString(this.ReportID + a.bm.춯췮()), a.bm.춵());
                var nochecked = new List<string>();
                var checkedd = new List<string>();
                foreach (var item in vybrane)
                {
                    if (item.Remove(1) == number)
                    {
                        if (!checkedd.Contains(item))
                        {
                            checkedd.Add(item);
                        }
                    }
                    else
                    {
                        nochecked.Add(item);
                    }
                }

                // Codes of other groups are kept in nochecked with duplicates, so only the
                // confirmed group's codes leave the stored list.
                if (checkedd.Count > 0)
                {
                    if (TG_MESSAGE.Show(REPLNG.strwarning, a.bm.춯취() + r9XX.STR_LIST(checkedd, a.bm.춵()), REPLNG.strbutok, REPLNG.strbutstorno, null) == TG_MESSAGE.TG_MESSAGE_RESULT.STORNO)
                    {
                        return;
                    }

                    this.kvoz.Params.SetString(this.ReportID + a.bm.춯췮(), r9XX.STR_LIST(nochecked, a.bm.춵()));
                }

                this.kvoz.Params.SetString(name, string.Empty);
                this.kvoz.Params.SetString(this.ReportID + a.bm.춯춝() + number, a.bm.춐());
            }
            else
            {
                this.kvoz.Params.SetString(name, a.bm.춐());
                this.kvoz.Params.SetString(this.ReportID + a.bm.춯춝() + number, string.Empty);
            }
        }

        /// <summary>
        /// Mirror of XCheckYes for the other item of the pair: unmarking needs no confirmation,
        /// while marking first asks before removing the group's selected codes and aborts on
        /// STORNO.
        /// </summary>
        public void XCheckNo(string name, string number)
        {
            if (this.kvoz.Params.GetString(name) == a.bm.춐())
            {
                this.kvoz.Params.SetString(name, string.Empty);
                this.kvoz.Params.SetString(this.ReportID + a.bm.췑춏() + number, a.bm.춐());
            }
            else
            {
                var vybrane = r9XX.STR_LIST(this.kvoz.Params.GetString(this.ReportID + a.bm.춯췮()), a.bm.춵());
                if (vybrane.Count > 0)
                {
                    var checkedd = new List<string>();
                    var nochecked = new List<string>();
                    foreach (var item in vybrane)
                    {
                        if (item.Remove(1) == number)
                        {
                            if (!checkedd.Contains(item))
                            {
                                checkedd.Add(item);
                            }
                        }
                        else
                        {
                            nochecked.Add(item);
                        }
                    }

                    if (checkedd.Count > 0)
                    {
                        if (TG_MESSAGE.Show(REPLNG.strwarning, a.bm.춯취() + r9XX.STR_LIST(checkedd, a.bm.춵()), REPLNG.strbutok, REPLNG.strbutstorno, null) == TG_MESSAGE.TG_MESSAGE_RESULT.STORNO)
                        {
                            return;
                        }

                        this.kvoz.Params.SetString(this.ReportID + a.bm.춯췮(), r9XX.STR_LIST(nochecked, a.bm.춵()));
                    }
                }

                this.kvoz.Params.SetString(name, a.bm.춐());
                this.kvoz.Params.SetString(this.ReportID + a.bm.췑춏() + number, string.Empty);
            }
        }

        /// <summary>
        /// Lists the group's selected codes in a message and returns; the answer is not used and
        /// nothing is stored.
        /// </summary>
        private void ShowChecked(string number)
        {
            var vybrane = r9XX.STR_LIST(this.kvoz.Params.GetString(this.ReportID + a.bm.춯췮()), a.bm.춵());
            var nochecked = new List<string>();
            var checkedd = new List<string>();
            foreach (var item in vybrane)
            {
                if (item.Remove(1) == number)
                {
                    if (!checkedd.Contains(item))
                    {
                        checkedd.Add(item);
                    }
                }
                else
                {
                    nochecked.Add(item);
                }
            }

            if (checkedd.Count > 0)
            {
                TG_MESSAGE.Show(REPLNG.strwarning, a.bm.춯취() + r9XX.STR_LIST(checkedd, a.bm.춵()), REPLNG.strbutok, REPLNG.strbutstorno, null);
                return;
            }
        }
        #endregion Update
        #region Events
        /// <summary>
        /// V sestavě bylo kliknuto na položku.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Driver items raise a report event and force a driver reload on the next update.
            if (item.Name == a.bm.춺춟() || item.Name == a.bm.춲췫())
            {
                this.DoReportEvent(a.bm.춯췐(), null);
                this.reloadRidic = true;
            }

            // The registration and vehicle-table items both raise the same event and request a
            // vehicle reload.
            if (item.Name == a.bm.췖췈())
            {
                this.DoReportEvent(a.bm.춤췸(), null);
                this.balikreloadZnacka = true;
            }

            if (item.Name == a.bm.춲춉() || item.Name == a.bm.췗출())
            {
                this.DoReportEvent(a.bm.춯충(), null);
            }

            if (item.Name == a.bm.춌())
            {
                this.DoReportEvent(a.bm.춯춋(), null);
            }

            if (item.Name == a.bm.춯춱())
            {
                this.DoReportEvent(a.bm.춤췸(), null);
                this.balikreloadZnacka = true;
            }

            // Each pair of items for one group maps to XCheckNo or XCheckYes with the group
            // number; the item's own name is the key being toggled.
            if (item.Name == this.ReportID + a.bm.춯춉())
            {
                this.XCheckNo(item.Name, a.bm.췖췽());
            }

            if (item.Name == this.ReportID + a.bm.춯췬())
            {
                this.XCheckNo(item.Name, a.bm.췓춱());
            }

            if (item.Name == this.ReportID + a.bm.춯춬())
            {
                this.XCheckNo(item.Name, a.bm.췓췕());
            }

            if (item.Name == this.ReportID + a.bm.춯춰())
            {
                this.XCheckNo(item.Name, a.bm.췓췵());
            }

            if (item.Name == this.ReportID + a.bm.춯췤())
            {
                this.XCheckNo(item.Name, a.bm.춯춗());
            }

            if (item.Name == this.ReportID + a.bm.춯추())
            {
                this.XCheckNo(item.Name, a.bm.춯츁());
            }

            if (item.Name == this.ReportID + a.bm.춯췪())
            {
                this.XCheckNo(item.Name, a.bm.춯춭());
            }

            if (item.Name == this.ReportID + a.bm.춯춙())
            {
                this.XCheckNo(item.Name, a.bm.춯췛());
            }

            if (item.Name == this.ReportID + a.bm.췉춧())
            {
                this.XCheckNo(item.Name, a.bm.췉췧());
            }

            if (item.Name == this.ReportID + a.bm.췉췓())
            {
                this.XCheckNo(item.Name, a.bm.춮췫());
            }

            if (item.Name == this.ReportID + a.bm.췉췜())
            {
                this.XCheckYes(item.Name, a.bm.췖췽());
            }

            if (item.Name == this.ReportID + a.bm.췉췾())
            {
                this.XCheckYes(item.Name, a.bm.췓춱());
            }

            if (item.Name == this.ReportID + a.bm.췉췍())
            {
                this.XCheckYes(item.Name, a.bm.췓췕());
            }

            if (item.Name == this.ReportID + a.bm.췉췳())
            {
                this.XCheckYes(item.Name, a.bm.췓췵());
            }

            if (item.Name == this.ReportID + a.bm.췉춫())
            {
                this.XCheckYes(item.Name, a.bm.춯춗());
            }

            if (item.Name == this.ReportID + a.bm.췉츅())
            {
                this.XCheckYes(item.Name, a.bm.춯츁());
            }

            if (item.Name == this.ReportID + a.bm.췉춌())
            {
                this.XCheckYes(item.Name, a.bm.춯춭());
            }

            if (item.Name == this.ReportID + a.bm.췉췥())
            {
                this.XCheckYes(item.Name, a.bm.춯췛());
            }

            if (item.Name == this.ReportID + a.bm.췉춺())
            {
                this.XCheckYes(item.Name, a.bm.췉췧());
            }

            if (item.Name == this.ReportID + a.bm.췉췖())
            {
                this.XCheckYes(item.Name, a.bm.춮췫());
            }

            if (item.Name == this.ReportID + a.bm.춯춏())
            {
                rXXX.XText(this.kvoz, item.Name);
            }

            if (item.Name == a.bm.춯춢())
            {
                rXXX.XCheck(this.kvoz, this.ReportID + a.bm.춯춠());
            }

            if (item.Name == a.bm.춺춙())
            {
                rXXX.XSet(new string[] { a.bm.춫춓() }, ref this.napoveda);
            }

            if (item.Name == a.bm.췥췬())
            {
                r9XX.XNumeric(this.kvoz, item.Name);
            }

            // Matched by LockID rather than name; the same list object given to the tree dialog is
            // written back to kvoz only on OK.
            if (item.LockID == a.bm.췉췰())
            {
                System.Collections.Generic.List<string> list = r9XX.STR_LIST(this.kvoz.Params.GetString(this.ReportID + a.bm.춯췮()), a.bm.춵());
                using (frmReportTree frm = new frmReportTree(this.GetValue(item.Name, a.bm.췥()), list, this.ReportID))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        this.kvoz.Params.SetString(this.ReportID + a.bm.춯췮(), r9XX.STR_LIST(list, a.bm.춵()));
                    }
                }
            }

            // Both items flip the same user key, which is why their check states are derived from
            // it in UpdateReport; the ref flag makes the next update save the user.
            if (item.Name == a.bm.춯츃())
            {
                r9XX.XCheckDB(this.info, this.kuzivatel, this.ReportID + a.bm.춯췻(), ref this.uloaditParamKUZByl);
            }

            if (item.Name == a.bm.춯췷())
            {
                r9XX.XCheckDB(this.info, this.kuzivatel, this.ReportID + a.bm.춯췻(), ref this.uloaditParamKUZByl);
            }

            if (item.Name == a.bm.췉췎())
            {
                rXXX.XCheck(this.kvoz, item.Name);
            }

            if (item.Name == a.bm.췉춻())
            {
                rXXX.XCheck(this.kvoz, item.Name);
            }

            if (item.Name == this.ReportID + a.bm.춲춥())
            {
                rXXX.XText(this.kvoz, item.Name);
            }

            // Edit and delete act on the same user key that FirstInitText was given, marking the
            // user for saving.
            if (item.Name == a.bm.췰췕())
            {
                rXXX.XTextDB(this.info, this.kuzivatel, a.bm.췗춦(), ref this.uloaditParamKUZByl);
            }

            if (item.Name == a.bm.췱춻())
            {
                r9XX.ItemDeleteDB(this.info, this.kuzivatel, a.bm.췗춦(), ref this.uloaditParamKUZByl);
            }

            if (item.Name == a.bm.춯췈())
            {
                rXXX.XCheck(this.kvoz, item.Name);
            }

            // This item toggles its partner's key, so the pair shares one stored value.
            if (item.Name == a.bm.춯췙())
            {
                rXXX.XCheck(this.kvoz, a.bm.춯췈());
            }

            if (item.Name == this.ReportID + a.bm.춯췫())
            {
                rXXX.XCheck(this.kvoz, item.Name);
            }

            if (item.Name == this.ReportID + a.bm.춯췅())
            {
                r9XX.XNumeric(this.kvoz, item.Name);
            }

            // Help items pass their help text key and the napoveda flag to rXXX.XHelp.
            if (item.Name == a.bm.췉췊())
            {
                rXXX.XHelp(a.bm.췥췴(), ref this.napoveda);
            }

            if (item.Name == a.bm.췉춳())
            {
                rXXX.XHelp(a.bm.췥췮(), ref this.napoveda);
            }

            if (item.Name == a.bm.춯춲())
            {
                rXXX.XHelp(a.bm.췥췐(), ref this.napoveda);
            }

            if (item.Name == a.bm.췰춬())
            {
                rXXX.XHelp(a.bm.췥췉(), ref this.napoveda);
            }

            if (item.LockID == a.bm.췉췇())
            {
                rXXX.XHelp(a.bm.췥춱(), ref this.napoveda);
            }

            // Rebuilds the whole page so every change above becomes visible.
            this.UpdateReport();
        }
        #endregion Events
    }
}
