/*
 * Builds an interactive report for one vehicle check inside an inspection. It loads the user,
 * driver, trailer and vehicle records, fills a resource template from them and from the check's
 * parameter store, and rebuilds the whole document after each click. MakeReport loads the data and
 * calls UpdateReport. ActiveItemClicked sends each click to helpers that edit stored parameters or
 * set change flags, then calls UpdateReport again so those flags are acted on and the page is
 * redrawn. GetItem and GetPage map code strings to STKErr entries and block suffixes, and the
 * static tree helpers group the same codes for a selection dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.IO.Compression;
using System.Windows.Forms;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Most of the report's per-document state lives in kontrolaVozidla.Params and kontrola.Params.
    /// That is why UpdateReport can clear and rebuild every page from stored values alone.
    /// </summary>
    public class r1048DrzORV : milaBexReport
    {
        /// <summary>
        /// Vehicle record loaded in MakeReport by kontrolaVozidla.ID_VOZIDLA. When vozidloChanged
        /// is set, UpdateReport passes it by ref to r9XX.UpdateVOZIDLO, which may replace it.
        /// </summary>
        bbVOZIDLO vozidlo = new bbVOZIDLO();
        bbDBAppInfo appInfo;
        /// <summary>
        /// Passed unchanged to Archive when the export item is clicked.
        /// </summary>
        public List<ExportData> Exdata = new List<ExportData>();

        /// <summary>
        /// Inspection record from the report parameters. Its Params hold the user date shown at the
        /// end of UpdateReport.
        /// </summary>
        bbKONTROLA kontrola;
        bbKONTROLARIDICI kontrolaRidici;
        bbKONTROLAVOZIDLA kontrolaVozidla;
        /// <summary>
        /// Set by clicks on vehicle items and handed by ref to r9XX.UpdateVOZIDLO, so that call
        /// decides when it is cleared.
        /// </summary>
        bool vozidloChanged = false;

        /// <summary>
        /// Trailer check record from r9XX.LoadTrailer. It can be null, so UpdateReport only repeats
        /// the trailer update when it is present.
        /// </summary>
        bbKONTROLAVOZIDLA kontrolaPrives;
        bbKONTROLAUZIVATEL uzivatel;
        /// <summary>
        /// Set by the user-text helpers and FirstInitText through ref arguments. UpdateReport then
        /// saves the user via r9XX.UpdateUser.
        /// </summary>
        bool uzivatelChanged = false;

        bbFIRMA firma = new bbFIRMA();

        List<string> values = new List<string>();

        bbDataIVVozidlo dataVozidlo = new bbDataIVVozidlo();

        bool ridicChanged = false;
        /// <summary>
        /// Filled through a ref by r9XX.LoadDriver. UpdateReport compares it with
        /// kontrolaVozidla.ID_KRIDIC to detect that a different driver was linked since the last
        /// load.
        /// </summary>
        long ridicId = 0;

        bool privesChanged = false;
        /// <summary>
        /// Trailer counterpart of ridicId, compared with kontrolaVozidla.ID_KPRIVES.
        /// </summary>
        long privesId = 0;

        /// <summary>
        /// Loaded only when a driver check record exists, so it stays null otherwise.
        /// </summary>
        private bbRIDIC ridic;

        /// <summary>
        /// Shared by every XHelp call through ref, so all help items use one flag.
        /// </summary>
        bool helpShown = false;

        /// <summary>
        /// Set to true only by the four-argument constructor.
        /// </summary>
        public bool ETR = false;
        /// <summary>
        /// Set right after the export click has run Archive.
        /// </summary>
        public bool ETRexportdone = false;

        /// <summary>
        /// Leaves Template unset; MakeReport loads it before anything is drawn.
        /// </summary>
        public r1048DrzORV() { }
        /// <summary>
        /// Loads the template at once, so the report has a layout before MakeReport runs.
        /// </summary>
        public r1048DrzORV(bbLng lng)
        {
            InitTemplate();
        }
        /// <summary>
        /// Loads the layout from an embedded resource and localizes it against this type. Because
        /// MakeReport calls it again, each MakeReport starts from a fresh template.
        /// </summary>
        private void InitTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(bpj.bpk());
            Template.Localize(GetType(), null);
        }

        /// <summary>
        /// Also used as a prefix for parameter keys and item names, such as ReportID + bpj.bpr().
        /// Changing it changes which stored values are found.
        /// </summary>
        public override string ReportID
        {
            get { return bpj.bpl(); }
        }
        public override string ReportName
        {
            get { return bpj.bpm(); }
        }
        public override string ReportDescription
        {
            get { return bpj.bpn(); }
        }

        /// <summary>This report belong to the follow report group</summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            // Returns a new group instance on every read.
            get { return new grpPCR(); }
        }

        /// <summary>This report belong to follow work groups</summary>
        public override string[] WorkGroups
        {
            // The report belongs to a single work group, the key returned by bpj.bpo().
            get { return new string[] { bpj.bpo() }; }
        }
        /// <summary>
        /// Enables exactly one language, the one equal to bpj.bpp().
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == bpj.bpp();
        }

        public override Image ReportIcon
        {
            get
            {
                return global::lornerex.Welmerio.Reports.Resources.r911DrzNE();
            }
        }

        /// <summary>
        /// MakeReport reads Info, Kontrola and KontrolaVozidla from its parameters, so these are
        /// the three types required.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaVozidla };
            }
        }

        /// <summary>
        /// ExportToPdf first writes the rendered document into a memory stream. The base Archive
        /// then receives ReportID and bpj.bpq() as id and name, together with the given data list.
        /// </summary>
        public override void Archive(List<ExportData> data, string id, string name)
        {
            MemoryStream stream = new MemoryStream();
            this.ExportToPdf(stream, true);
            byte[] byteInfo = stream.ToArray();
            base.Archive(data, ReportID, bpj.bpq());
        }


        /// <summary>
        /// Builds the report straight away without a UI click. It wraps the arguments in
        /// milaBexReportParams and marks the instance with ETR; the template is loaded inside
        /// MakeReport.
        /// </summary>
        public r1048DrzORV(bbDBAppInfo info, bbKONTROLA kontrola, bbKONTROLAVOZIDLA selectcar, bbDataIVVozidlo datacar)
        {
            milaBexReportParams bExternG;
            bExternG = new milaBexReportParams(info, kontrola, selectcar, datacar);
            ETR = true;
            MakeReport(bExternG);
        }
        #region Methods
        /// <summary>
        /// Order matters here: records are loaded first, then one-time initialization runs, then
        /// the template is reloaded, and only then is UpdateReport drawn from the loaded state.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            appInfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrolaVozidla = reportparams.KontrolaVozidla;

            // One commander serves every load and is disposed when the using block ends, so no
            // database work follows inside this method.
            using (bbDBCommander cmd = appInfo.Database.CreateCommander())
            {
                uzivatel = r9XX.LoadUser(cmd, kontrola);
                // The user's parameters are loaded right after the user, before FirstInitText
                // below can read or change them.
                uzivatel.ParamsLoad(cmd);
                // May return null when no driver is linked. In that case ridic is not loaded and
                // the driver fields are skipped in UpdateReport.
                kontrolaRidici = r9XX.LoadDriver(cmd, kontrolaVozidla, ref ridicId);
                kontrolaPrives = r9XX.LoadTrailer(cmd, kontrolaVozidla, ref privesId);
                vozidlo = bbVOZIDLO.LoadByID(cmd, kontrolaVozidla.ID_VOZIDLA);
                if (kontrolaRidici != null)
                {
                    ridic = bbRIDIC.LoadByID(cmd, kontrolaRidici.ID_RIDICI);
                }
            }

            // An empty value under ReportID + bpj.bpr() marks a check that has not yet been set up
            // for this report. FirstInitText seeds user text and may set uzivatelChanged. Storing
            // bpj.bpu() under the same key then stops the seeding from running on later calls.
            if (kontrolaVozidla.Params.GetString(ReportID + bpj.bpr()) == string.Empty)
            {
                r9XX.FirstInitText(appInfo, kontrola, uzivatel, new string[] { bpj.bps(), ReportID + bpj.bpt() }, ref uzivatelChanged);
                kontrolaVozidla.Params.SetString(ReportID + bpj.bpr(), bpj.bpu());
            }

            InitTemplate();

            UpdateReport();
        }
        /// <summary>
        /// First saves or reloads any pending changes signalled by the flags and ids, then clears
        /// the document and adds every block again in order. The AddBlock sequence sets the page
        /// order.
        /// </summary>
        public void UpdateReport()
        {
            if (vozidloChanged)
            {
                r9XX.UpdateVOZIDLO(appInfo, kontrolaVozidla, ref vozidlo, ref vozidloChanged);
            }

            if (uzivatelChanged)
            {
                r9XX.UpdateUser(appInfo, ref uzivatel, ref uzivatelChanged);
            }

            // A mismatch means the check now points at another driver. UpdateDriver gets every
            // driver field by ref so it can refresh kontrolaRidici, ridic, ridicId and
            // ridicChanged together.
            if (ridicId != kontrolaVozidla.ID_KRIDIC)
            {
                r9XX.UpdateDriver(appInfo, kontrolaVozidla, ref kontrolaRidici, ref ridic, ref ridicId, ref ridicChanged);
            }
            // A separate test for edits to the current driver. Both calls can run in one pass when
            // the id changed and the flag was set.
            if (ridicChanged && kontrolaRidici != null)
            {
                r9XX.UpdateDriver(appInfo, kontrolaVozidla, ref kontrolaRidici, ref ridic, ref ridicId, ref ridicChanged);
            }

            // Same two-step handling for the trailer, keyed on ID_KPRIVES and privesChanged.
            if (privesId != kontrolaVozidla.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(appInfo, kontrolaVozidla, ref kontrolaPrives, ref privesId, ref privesChanged);
            }
            if (privesChanged && kontrolaPrives != null)
            {
                r9XX.UpdateTrailer(appInfo, kontrolaVozidla, ref kontrolaPrives, ref privesId, ref privesChanged);
            }

            // Clearing removes every block, so every value below is written into blocks added
            // after this point.
            Pages.ClearDocument();
            AddBlock(bpj.bpv());
            rXXX.SetValue(this, uzivatel, bpj.bpw());

            // Two-state choice stored under bpj.bpx(). Empty leaves the template defaults, a value
            // equal to bpj.bpy() sets one pair of texts, and any other non-empty value sets the
            // other pair.
            if (kontrolaVozidla.Params.GetString(bpj.bpx()) != string.Empty)
            {
                if (kontrolaVozidla.Params.GetString(bpj.bpx()) == bpj.bpy())
                {
                    SetValue(bpj.bpz(), bpj.bqa(), bpj.bqb());
                    SetValue(bpj.bpx(), bpj.bqa(), bpj.bqc());
                }
                else
                {
                    SetValue(bpj.bpz(), bpj.bqa(), bpj.bqd());
                    SetValue(bpj.bpx(), bpj.bqa(), bpj.bqe());
                }
            }
            // Same three-way handling for the value under bpj.bqf(), which needs only one display
            // item.
            if (kontrolaVozidla.Params.GetString(bpj.bqf()) != string.Empty)
            {
                if (kontrolaVozidla.Params.GetString(bpj.bqf()) == bpj.bqg())
                {
                    SetValue(bpj.bqf(), bpj.bqa(), bpj.bqh());
                }
                else
                {
                    SetValue(bpj.bqf(), bpj.bqa(), bpj.bqi());
                }
            }

            // Driver fields are filled only when a driver check record exists.
            if (kontrolaRidici != null)
            {
                SetValue(bpj.bqj(), bpj.bqa(), kontrolaRidici.PRIJMENI);
                SetValue(bpj.bqk(), bpj.bqa(), kontrolaRidici.JMENO);
                rXXX.SetValueTable(this, bpj.bql(), new string[] { kontrolaRidici.ULICE, kontrolaRidici.PSC, kontrolaRidici.MESTO });
                r9XX.SetValueTable(this, bpj.bqm(), kontrolaRidici.DATNAROZ);
                // Any exception while reading or setting this value deactivates the item instead
                // of stopping the rebuild.
                try
                {
                    rXXX.SetValueTable(this, bpj.bqn(), ridic.RODNECISLO);
                }
                catch
                {
                    rXXX.SetValueDeActive(this, bpj.bqn());
                }
            }

            SetValue(bpj.bqo(), bpj.bqa(), kontrolaVozidla.SPZ);

            #region Notes
            // The lines above already read kontrolaVozidla, so the else branch is reached only if
            // it is null at this point.
            if (kontrolaVozidla != null)
            {
                rXXX.SetValue(this, kontrolaVozidla, new string[] { bpj.bqp(), bpj.bqq() });
            }
            else
            {
                rXXX.SetValueDeActive(this, new string[] { bpj.bqp(), bpj.bqq() });
            }

            // items collects the recognized codes, and pagenums collects their distinct PageParent
            // values in first-seen order. For example, three codes whose parents are A, B, A give
            // pagenums [A, B].
            List<STKErr> items = new List<STKErr>();
            List<string> pagenums = new List<string>();

            // The flag under bpj.bqr() picks the source list. When it is empty, codes come from
            // the key bpj.bqs(); otherwise they come from bpj.bra(), the key the tree dialog
            // writes. Apart from that key, both branches do the same work.
            if (kontrolaVozidla.Params.GetString(bpj.bqr()) == string.Empty)
            {
                foreach (string actssplites in r9XX.STR_LIST(kontrolaVozidla.Params.GetString(bpj.bqs()), bpj.bqt()))
                {
                    // GetItem returns null for unknown codes, so those are dropped and never add a
                    // page number.
                    STKErr acterr = GetItem(actssplites);
                    if (acterr != null)
                    {
                        items.Add(acterr);
                        if (!pagenums.Contains(acterr.PageParent))
                        {
                            pagenums.Add(acterr.PageParent);
                        }
                    }
                }
                // With no stored override under bpj.bqu(), the computed page list is shown and the
                // reset item bpj.bqv() is passed false. With an override, the stored text is shown
                // and the reset item is passed true.
                if (kontrolaVozidla.Params.GetString(bpj.bqu()) == string.Empty)
                {
                    SetValue(bpj.bqu(), bpj.bqa(), r9XX.STR_LIST(pagenums, bpj.bqt()));
                    SetValue(bpj.bqv(), bpj.bqw(), false);
                }
                else
                {
                    rXXX.SetValue(this, kontrolaVozidla, bpj.bqu());
                    SetValue(bpj.bqv(), bpj.bqw(), true);
                }
                // The computed list is always stored under bpj.bqx(), even when an override is
                // shown, because a click on bpj.bqu() uses it as prefill text.
                kontrolaVozidla.Params.SetString(bpj.bqx(), r9XX.STR_LIST(pagenums, bpj.bqt()));

                foreach (STKErr item in items)
                {
                    // The block name is bpj.bqy() plus the group suffix from GetPage, so each
                    // code's group selects the block variant. The text is the code, the bpj.bqz()
                    // separator, then the item text.
                    AddBlock(bpj.bqy() + GetPage(item.Kod));
                    SetValue(bpj.bqy(), bpj.bqa(), item.Kod + bpj.bqz() + item.Text);
                }
            }
            else
            {
                foreach (string actssplites in r9XX.STR_LIST(kontrolaVozidla.Params.GetString(bpj.bra()), bpj.bqt()))
                {
                    STKErr acterr = GetItem(actssplites);
                    if (acterr != null)
                    {
                        items.Add(acterr);
                        if (!pagenums.Contains(acterr.PageParent))
                        {
                            pagenums.Add(acterr.PageParent);
                        }
                    }
                }
                if (kontrolaVozidla.Params.GetString(bpj.bqu()) == string.Empty)
                {
                    SetValue(bpj.bqu(), bpj.bqa(), r9XX.STR_LIST(pagenums, bpj.bqt()));
                    SetValue(bpj.bqv(), bpj.bqw(), false);
                }
                else
                {
                    rXXX.SetValue(this, kontrolaVozidla, bpj.bqu());
                    SetValue(bpj.bqv(), bpj.bqw(), true);
                }
                kontrolaVozidla.Params.SetString(bpj.bqx(), r9XX.STR_LIST(pagenums, bpj.bqt()));

                foreach (STKErr item in items)
                {
                    AddBlock(bpj.bqy() + GetPage(item.Kod));
                    SetValue(bpj.bqy(), bpj.bqa(), item.Kod + bpj.bqz() + item.Text);
                }
            }
            #endregion

            // The block bpj.brb() also provides the caption text read when the tree dialog opens.
            AddBlock(bpj.brb());
            #region Approved
            // A non-empty bpj.bqr() flag shows bpj.bpu() on the bpj.bqr() item, blanks bpj.brd()
            // and fills bpj.bre(). When the flag is empty, it is the reverse, and bpj.bre() and
            // bpj.brf() are both deactivated and emptied.
            if (kontrolaVozidla.Params.GetString(bpj.bqr()) != string.Empty)
            {
                SetValue(bpj.brd(), bpj.bqa(), string.Empty);
                SetValue(bpj.bqr(), bpj.bqa(), bpj.bpu());
                rXXX.SetValue(this, kontrolaVozidla, bpj.bre());
            }
            else
            {
                SetValue(bpj.brd(), bpj.bqa(), bpj.bpu());
                SetValue(bpj.bqr(), bpj.bqa(), string.Empty);
                rXXX.SetValueDeActive(this, new string[] { bpj.bre(), bpj.brf() });
                rXXX.SetValueEmpty(this, new string[] { bpj.bre(), bpj.brf() });
            }
            #endregion
            rXXX.SetValue(this, kontrolaVozidla, bpj.brg());
            #region Buttons
            AddBlock(bpj.brh());
            AddBlock(bpj.bri());
            // Repeats the bpj.bpx() test from the top of the page to label the button items with
            // matching captions.
            if (kontrolaVozidla.Params.GetString(bpj.bpx()) != string.Empty)
            {
                if (kontrolaVozidla.Params.GetString(bpj.bpx()) == bpj.bpy())
                {
                    SetValue(bpj.brj(), bpj.bqa(), bpj.brk());
                    SetValue(bpj.brl(), bpj.bqa(), bpj.brm());
                }
                else
                {
                    SetValue(bpj.brj(), bpj.bqa(), bpj.bwb());
                    SetValue(bpj.brl(), bpj.bqa(), bpj.brn());
                }
            }
            if (kontrolaVozidla.Params.GetString(bpj.bqf()) != string.Empty)
            {
                if (kontrolaVozidla.Params.GetString(bpj.bqf()) == bpj.bqg())
                {
                    SetValue(bpj.bro(), bpj.bqa(), bpj.brp());
                }
                else
                {
                    SetValue(bpj.bro(), bpj.bqa(), bpj.brq());
                }
            }
            #endregion
            r9XX.UserSet(this, uzivatel);
            // DateTime.MinValue means no date is stored under bpj.brr(). The check's CAS time is
            // then shown in local time, and the clear item bpj.brs() is passed false. A stored
            // date is shown as is with bpj.brs() passed true.
            if (kontrola.Params.GetDateTime(bpj.brr()) == DateTime.MinValue)
            {
                SetValue(bpj.brr(), bpj.bqa(), kontrola.CAS.ToLocalTime().ToString(bpj.brv()));
                SetValue(bpj.brs(), bpj.bqw(), false);
            }
            else
            {
                SetValue(bpj.brr(), bpj.bqa(), kontrola.Params.GetDateTime(bpj.brr()).ToString(bpj.brv()));
                SetValue(bpj.brs(), bpj.bqw(), true);
            }
        }
        /// <summary>
        /// Each test below runs on its own with no else, so a name matching several tests triggers
        /// each matching branch. The final UpdateReport acts on the flags set here and redraws the
        /// page.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // A click on any of the five driver fields raises event bpj.brt() and sets
            // ridicChanged, which makes the next UpdateReport call r9XX.UpdateDriver.
            if (item.Name == bpj.bqn() || item.Name == bpj.bqm() || item.Name == bpj.bql() || item.Name == bpj.bqk() || item.Name == bpj.bqj())
            {
                DoReportEvent(bpj.brt(), null);
                ridicChanged = true;
            }
            // Vehicle fields raise bpj.brw() and set vozidloChanged for the UpdateVOZIDLO step.
            if (item.Name == bpj.bqo() || item.Name == bpj.bwc())
            {
                DoReportEvent(bpj.brw(), null);
                vozidloChanged = true;
            }

            if (item.Name == bpj.bpw())
            {
                rXXX.XTextDB(appInfo, uzivatel, item.Name, ref uzivatelChanged);
            }

            // Two display items and two button items all toggle the same stored key bpj.bpx().
            if (item.Name == bpj.brj() || item.Name == bpj.bpx() || item.Name == bpj.bpz() || item.Name == bpj.brl())
            {
                r9XX.XCombo(kontrolaVozidla, bpj.bpx());
            }
            if (item.Name == bpj.bqf() || item.Name == bpj.bro())
            {
                r9XX.XCombo(kontrolaVozidla, bpj.bqf());
            }
            if (item.Name == bpj.bqq())
            {
                rXXX.XText(kontrolaVozidla, item.Name);
            }
            if (item.Name == bpj.bqp())
            {
                rXXX.XText(kontrolaVozidla, item.Name);
            }

            // Both bpj.brd() and bpj.bqr() toggle the key bpj.bqr(), so either box flips the state
            // that picks the code source list and the approved section.
            if (item.Name == bpj.brd())
            {
                rXXX.XCheck(kontrolaVozidla, bpj.bqr());
            }
            if (item.Name == bpj.bqr())
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            // The edit box starts from the page list that UpdateReport stored under bpj.bqx().
            if (item.Name == bpj.bqu())
            {
                rXXX.XTextPreFill(kontrolaVozidla, item.Name, kontrolaVozidla.Params.GetString(bpj.bqx()));
            }
            // Clearing the override makes the next UpdateReport show the computed page list again.
            if (item.Name == bpj.bqv())
            {
                kontrolaVozidla.Params.SetString(bpj.bqu(), string.Empty);
            }
            if (item.Name == bpj.bre())
            {
                rXXX.XText(kontrolaVozidla, item.Name);
            }
            if (item.Name == bpj.brg())
            {
                rXXX.XText(kontrolaVozidla, item.Name);
            }
            // Opens the code tree with the codes currently stored under bpj.bra(). The select list
            // given to the dialog is written back only when it closes with OK, so Cancel keeps the
            // stored codes.
            if (item.Name == bpj.brf())
            {
                List<string> select = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(bpj.bra()), bpj.bqt());
                using (frmReportTree tree = new frmReportTree(this.GetValue(bpj.brb(), item.Name, bpj.bqa()), select, bpj.bwd()))
                {
                    if (tree.ShowDialog() == DialogResult.OK)
                    {
                        kontrolaVozidla.Params.SetString(bpj.bra(), r9XX.STR_LIST(select, bpj.bqt()));
                    }
                }
            }

            // Archives with the Exdata list and then records that the export was done.
            if (item.Name == bpj.bsd())
            {
                Archive(Exdata, ReportID, bpj.bse());
                ETRexportdone = true;
            }

            if (item.Name == ReportID + bpj.brx())
            {
                rXXX.XText(kontrolaVozidla, item.Name);
            }

            // Edits and deletes the user text under bpj.bps(), the same key FirstInitText seeds in
            // MakeReport.
            if (item.Name == bpj.bsg())
            {
                rXXX.XTextDB(appInfo, uzivatel, bpj.bps(), ref uzivatelChanged);
            }

            if (item.Name == bpj.bsh())
            {
                r9XX.ItemDeleteDB(appInfo, uzivatel, bpj.bps(), ref uzivatelChanged);
            }

            // The date is stored in kontrola.Params, not in the vehicle check, so it applies to
            // the whole inspection.
            if (item.Name == bpj.brr())
            {
                r9XX.XDate(kontrola, item.Name, bpj.bsi());
            }

            if (item.Name == bpj.brs())
            {
                r9XX.XDateClear(kontrola, bpj.brr());
            }
            if (item.Name == bpj.bsj())
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            // A second item that toggles the same key as bpj.bsj().
            if (item.Name == bpj.bsk())
            {
                rXXX.XCheck(kontrolaVozidla, bpj.bsj());
            }

            if (item.Name == ReportID + bpj.bsl())
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }

            if (item.Name == ReportID + bpj.bwf())
            {
                r9XX.XNumeric(kontrolaVozidla, item.Name);
            }

            if (item.Name == bpj.bsm())
            {
                rXXX.XHelp(bpj.bsn(), ref helpShown);
            }

            if (item.Name == bpj.bur())
            {
                rXXX.XHelp(bpj.buq(), ref helpShown);
            }

            if (item.Name == bpj.buv())
            {
                rXXX.XHelp(bpj.bup(), ref helpShown);
            }

            if (item.Name == bpj.bty())
            {
                rXXX.XHelp(bpj.bts(), ref helpShown);
            }

            // Matched by LockID instead of Name, so any item with that lock shows this help.
            if (item.LockID == bpj.bwe())
            {
                rXXX.XHelp(bpj.bsb(), ref helpShown);
            }

            UpdateReport();
        }
        /// <summary>
        /// Returns the block suffix for a code. The first list maps to bpj.bsy(), the second to
        /// bpj.bxz(), bpj.btv() alone to bpj.byb(), and every other code, unknown ones included, to
        /// bpj.bya(). For example, bpj.btj() is in no list and gets bpj.bya().
        /// </summary>
        private static string GetPage(string kod)
        {
            if (kod == bpj.bsz() || kod == bpj.bvi() || kod == bpj.btx() || kod == bpj.buy() || kod == bpj.bud()
                || kod == bpj.bus() || kod == bpj.btp() || kod == bpj.btr() || kod == bpj.btt() || kod == bpj.buu())
            {
                return bpj.bsy();
            }
            if (kod == bpj.btn() || kod == bpj.btb() || kod == bpj.btd() || kod == bpj.btz() || kod == bpj.btf()
                || kod == bpj.bth() || kod == bpj.btl() || kod == bpj.bux() || kod == bpj.bub() || kod == bpj.buj()
                || kod == bpj.buf() || kod == bpj.bum() || kod == bpj.buw())
            {
                return bpj.bxz();
            }
            if (kod == bpj.btv())
            {
                return bpj.byb();
            }
            return bpj.bya();
        }
        /// <summary>
        /// Linear lookup from code to a new STKErr holding the code, its text, bpj.bsx() and a
        /// group code. Unknown codes return null. For example, bpj.btb() gets group bpj.bvx(), and
        /// GetItems(bpj.bvx()) lists bpj.btb() in return.
        /// </summary>
        private static STKErr GetItem(string kod)
        {
            if (kod == bpj.bsr())
                return new STKErr(kod, bpj.bto(), bpj.bsx(), bpj.bxi());
            if (kod == bpj.bsz())
                return new STKErr(kod, bpj.bvj(), bpj.bsx(), bpj.bvx());
            if (kod == bpj.btb())
                return new STKErr(kod, bpj.bvk(), bpj.bsx(), bpj.bvx());
            if (kod == bpj.btd())
                return new STKErr(kod, bpj.bvl(), bpj.bsx(), bpj.bvx());
            if (kod == bpj.btf())
                return new STKErr(kod, bpj.bvm(), bpj.bsx(), bpj.bvx());
            if (kod == bpj.bth())
                return new STKErr(kod, bpj.bvn(), bpj.bsx(), bpj.bvx());
            if (kod == bpj.btj())
                return new STKErr(kod, bpj.bvo(), bpj.bsx(), bpj.bvx());
            if (kod == bpj.btl())
                return new STKErr(kod, bpj.bvp(), bpj.bsx(), bpj.bvx());
            if (kod == bpj.btn())
                return new STKErr(kod, bpj.bvq(), bpj.bsx(), bpj.bvx());
            if (kod == bpj.btv())
                return new STKErr(kod, bpj.bvr(), bpj.bsx(), bpj.bvx());
            if (kod == bpj.btx())
                return new STKErr(kod, bpj.bvs(), bpj.bsx(), bpj.bvx());
            if (kod == bpj.btz())
                return new STKErr(kod, bpj.bvt(), bpj.bsx(), bpj.bvx());
            if (kod == bpj.bub())
                return new STKErr(kod, bpj.bvu(), bpj.bsx(), bpj.bvy());
            if (kod == bpj.bud())
                return new STKErr(kod, bpj.bwg(), bpj.bsx(), bpj.bvy());
            if (kod == bpj.btp())
                return new STKErr(kod, bpj.bwh(), bpj.bsx(), bpj.bvz());
            if (kod == bpj.btr())
                return new STKErr(kod, bpj.bwi(), bpj.bsx(), bpj.bvz());
            if (kod == bpj.btt())
                return new STKErr(kod, bpj.bwj(), bpj.bsx(), bpj.bvz());
            if (kod == bpj.buf())
                return new STKErr(kod, bpj.bwk(), bpj.bsx(), bpj.bvz());
            if (kod == bpj.buh())
                return new STKErr(kod, bpj.bwl(), bpj.bsx(), bpj.bvz());
            if (kod == bpj.buj())
                return new STKErr(kod, bpj.bwm(), bpj.bsx(), bpj.bxo());
            if (kod == bpj.buk())
                return new STKErr(kod, bpj.bwn(), bpj.bsx(), bpj.bwa());
            if (kod == bpj.bul())
                return new STKErr(kod, bpj.bwo(), bpj.bsx(), bpj.bwa());
            if (kod == bpj.bum())
                return new STKErr(kod, bpj.bwp(), bpj.bsx(), bpj.bwa());
            if (kod == bpj.bun())
                return new STKErr(kod, bpj.bwq(), bpj.bsx(), bpj.bxp());
            if (kod == bpj.buo())
                return new STKErr(kod, bpj.bwr(), bpj.bsx(), bpj.bxp());
            if (kod == bpj.bus())
                return new STKErr(kod, bpj.bws(), bpj.bsx(), bpj.bxk());
            if (kod == bpj.but())
                return new STKErr(kod, bpj.bwt(), bpj.bsx(), bpj.bxk());
            if (kod == bpj.buu())
                return new STKErr(kod, bpj.bwu(), bpj.bsx(), bpj.bxl());
            if (kod == bpj.buw())
                return new STKErr(kod, bpj.bwv(), bpj.bsx(), bpj.bxm());
            if (kod == bpj.bux())
                return new STKErr(kod, bpj.bww(), bpj.bsx(), bpj.bxn());
            if (kod == bpj.buy())
                return new STKErr(kod, bpj.bwx(), bpj.bsx(), bpj.bxn());
            if (kod == bpj.buz())
                return new STKErr(kod, bpj.bwy(), bpj.bsx(), bpj.bxq());
            if (kod == bpj.bva())
                return new STKErr(kod, bpj.bwz(), bpj.bsx(), bpj.bxq());
            if (kod == bpj.bvb())
                return new STKErr(kod, bpj.bxa(), bpj.bsx(), bpj.bxq());
            if (kod == bpj.bvc())
                return new STKErr(kod, bpj.bxb(), bpj.bsx(), bpj.bxr());
            if (kod == bpj.bvd())
                return new STKErr(kod, bpj.bxc(), bpj.bsx(), bpj.bxr());
            if (kod == bpj.bve())
                return new STKErr(kod, bpj.bxe(), bpj.bsx(), bpj.bxr());
            if (kod == bpj.bvf())
                return new STKErr(kod, bpj.bxf(), bpj.bsx(), bpj.bxr());
            if (kod == bpj.bvg())
                return new STKErr(kod, bpj.bxg(), bpj.bsx(), bpj.bxr());
            if (kod == bpj.bvh())
                return new STKErr(kod, bpj.bxh(), bpj.bsx(), bpj.bxr());
            return null;
        }
        /// <summary>
        /// Uses the node's ToolTipText as a code. Captions are tried first; an empty result means
        /// the node is a group, so its member items are added instead. A bpj.bvv() root therefore
        /// gets group nodes, and each group node gets item nodes, all built by STK.GetTreeNode with
        /// acterr.
        /// </summary>
        public static TreeNode TreeNodeAdds(TreeNode t, List<string> acterr)
        {
            List<STKErr> items = new List<STKErr>();
            items = GetDNCaptions(t.ToolTipText);
            if (items.Count == 0)
            {
                items = GetItems(t.ToolTipText);
            }
            foreach (STKErr item in items)
            {
                TreeNode node = STK.GetTreeNode(item, acterr);
                t.Nodes.Add(node);
            }
            return t;
        }
        /// <summary>
        /// Only bpj.bvv() yields codes: nine group captions. Any other input gives an empty list,
        /// which TreeNodeAdds reads as "not a root".
        /// </summary>
        public static List<STKErr> GetDNCaptions(string kod)
        {
            List<string> codes = new List<string>();
            List<STKErr> captions = new List<STKErr>();

            if (kod == bpj.bvv())
            {
                codes.Add(bpj.bvx());
                codes.Add(bpj.bvy());
                codes.Add(bpj.bvz());
                codes.Add(bpj.bwa());
                codes.Add(bpj.bxj());
                codes.Add(bpj.bxk());
                codes.Add(bpj.bxl());
                codes.Add(bpj.bxm());
                codes.Add(bpj.bxn());
            }

            foreach (string code in codes)
            {
                // Each of the nine codes has a case in GetDNCaption, so no null entries are added
                // here.
                captions.Add(GetDNCaption(code));
            }
            return captions;
        }
        /// <summary>
        /// Builds a caption entry with only code and text. Unknown codes return null.
        /// </summary>
        public static STKErr GetDNCaption(string kode)
        {
            if (kode == bpj.bvx())
                return new STKErr(kode, bpj.bvw());
            if (kode == bpj.bvy())
                return new STKErr(kode, bpj.bue());
            if (kode == bpj.bvz())
                return new STKErr(kode, bpj.bxs());
            if (kode == bpj.bwa())
                return new STKErr(kode, bpj.bxt());
            if (kode == bpj.bxj())
                return new STKErr(kode, bpj.bxu());
            if (kode == bpj.bxk())
                return new STKErr(kode, bpj.bxv());
            if (kode == bpj.bxl())
                return new STKErr(kode, bpj.bxw());
            if (kode == bpj.bxm())
                return new STKErr(kode, bpj.bxx());
            if (kode == bpj.bxn())
                return new STKErr(kode, bpj.bxy());
            return null;
        }
        /// <summary>
        /// Lists the member codes of a group. bpj.bwa() and bpj.bxj() list the same two codes, and
        /// an unknown group gives an empty list, so its node gets no children. Every listed code
        /// has a case in GetItem, so the result holds no nulls.
        /// </summary>
        public static List<STKErr> GetItems(string kod)
        {
            List<string> codes = new List<string>();
            List<STKErr> items = new List<STKErr>();
            if (kod == bpj.bvx())
            {
                codes.Add(bpj.bsz());
                codes.Add(bpj.btb());
                codes.Add(bpj.btd());
                codes.Add(bpj.btf());
                codes.Add(bpj.bth());
                codes.Add(bpj.btj());
                codes.Add(bpj.btl());
                codes.Add(bpj.btn());
                codes.Add(bpj.btv());
                codes.Add(bpj.btx());
                codes.Add(bpj.btz());
            }
            else if (kod == bpj.bvy())
            {
                codes.Add(bpj.bub());
                codes.Add(bpj.bud());
            }
            else if (kod == bpj.bvz())
            {
                codes.Add(bpj.btp());
                codes.Add(bpj.btr());
                codes.Add(bpj.btt());
                codes.Add(bpj.buf());
                codes.Add(bpj.buh());
            }
            else if (kod == bpj.bwa())
            {
                codes.Add(bpj.buj());
                codes.Add(bpj.bum());
            }
            else if (kod == bpj.bxj())
            {
                codes.Add(bpj.buj());
                codes.Add(bpj.bum());
            }
            else if (kod == bpj.bxk())
            {
                codes.Add(bpj.bus());
                codes.Add(bpj.but());
            }
            else if (kod == bpj.bxl())
            {
                codes.Add(bpj.buu());
            }
            else if (kod == bpj.bxm())
            {
                codes.Add(bpj.buw());
            }
            else if (kod == bpj.bxn())
            {
                codes.Add(bpj.bux());
                codes.Add(bpj.buy());
            }
            foreach (string code in codes)
            {
                items.Add(GetItem(code));
            }
            return items;
        }
        #endregion
    }
}
