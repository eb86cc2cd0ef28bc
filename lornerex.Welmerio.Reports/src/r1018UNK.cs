/*
 * Lists the intervals from xDataRidic.DobaNeznamaBezDokladu that overlap the xRidic CAS_OD–CAS_DO
 * window as report blocks, and lets the user classify, document or annotate each one. For each
 * interval, UpdateReport checks four sources in a fixed order: an overlapping user AETR message
 * whose ID is in the filter list, then a covering bbDOKLAD, then a classification stored in
 * xUNKact, and otherwise it marks the interval unprocessed. MakeReport has to run first, because
 * it fills the fields that UpdateReport and every click handler read. ActiveItemClicked dispatches
 * clicks to handlers that insert or delete database records or change xUNKact, saves xUNKact, and
 * then renders again. Intervals are identified everywhere by exact equality of their start and
 * end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Each instance holds the state of one report run: the parameters stored by MakeReport, the
    /// loaded documents and messages, and the xUNKact list, which is reloaded and saved around
    /// every render.
    /// </summary>
    [bbLngLevelEVERAttribute]
    public class r1018UNK : milaBexReport
    {
        /// <summary>
        /// Source of the database; each handler opens its own short-lived commander from it and
        /// disposes it inside a using block.
        /// </summary>
        private bbDBAppInfo xInfo;
        private bbKONTROLA xKontrola;
        /// <summary>
        /// Supplies the window bounds, ID_RIDICI and the Params store that holds report settings
        /// such as SHOWGRID and CHANGEDATETYPE; it is also passed to bbUNKact.LoadUData and
        /// bbUNKact.Save.
        /// </summary>
        private bbKONTROLARIDICI xRidic;
        private bbDataIVRidic xDataRidic;
        private bbKONTROLAUZIVATEL xUser;
        /// <summary>
        /// Set through ref by the r9XX and rXXX edit helpers; while it is true, UpdateReport writes
        /// xUser back with r9XX.UpdateUser before it fills the header.
        /// </summary>
        private bool xUserChanged = false;
        /// <summary>
        /// Documents for the window, loaded on every UpdateReport; bbUNKact.FindD searches them and
        /// N_edit deletes from them.
        /// </summary>
        private object[] xDoklady;
        /// <summary>
        /// Set by rXXX.XHelp; when it is true, the click that set it skips the re-render once and
        /// resets the flag.
        /// </summary>
        private bool xShowPage = false;

        /// <summary>
        /// Chosen on every UpdateReport from the CHANGEDATETYPE parameter and passed to every
        /// rXXX.DateFinal call, so all interval times use one mode.
        /// </summary>
        private bool xUTCTime = false;
        /// <summary>
        /// Stored classifications, each keyed by exact start and end; UpdateReport reloads the
        /// list, click handlers change it, and it is saved after each click and at the end of each
        /// render.
        /// </summary>
        private List<bbUNKact> xUNKact = new List<bbUNKact>();
        /// <summary>
        /// Filter list built once in MakeReport; it decides which user messages count as matches
        /// and supplies the choices for the combo in N_PORUSENISelect.
        /// </summary>
        private AetrMessages ManualniPoruseni = new AetrMessages();
        /// <summary>
        /// User messages that overlap the window and whose ID is in ManualniPoruseni; rebuilt on
        /// every UpdateReport and searched by AetrBelongTo, including from click handlers between
        /// renders.
        /// </summary>
        private AetrMessages Message = new AetrMessages();
        private List<bbUNKact> xUNKlist = new List<bbUNKact>();

        /// <summary>
        /// Localized report name returned by ReportName, with one text per language in the order
        /// the constructor takes them.
        /// </summary>
        public static bbL str934dobaneznama = new bbL(
            "Doba neznáma",//CS
            "Не се знае");//BG
        #region konstruktor
        /// <summary>
        /// Leaves Template unset; MakeReport loads it through IniT before it renders anything.
        /// </summary>
        public r1018UNK()
        {
        }

        /// <summary>
        /// Loads the template at construction, so report metadata and the template are available
        /// before MakeReport is called.
        /// </summary>
        public r1018UNK(bbLng lng)
        {
            IniT();
        }

        /// <summary>
        /// Localize works on Template, so the resource has to be loaded into base.Template first.
        /// </summary>
        private void IniT()
        {
            base.Template = bbReportItemDocument.LoadFromResource(R1Lng.Zdroje.r100DobaNeznama.xml);
            Template.Localize(this.GetType(), null);
        }
        #endregion konstruktor
        #region init
        public override string ReportID
        {
            get { return RepID.r1018UNK; }
        }

        public override string ReportName
        {
            get { return str934dobaneznama; }
        }

        public override string ReportDescription
        {
            get { return ReportDef.r100DobaNeznamaDesc; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpOther(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { Constants.GPKONTROLORREPORT }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return R1Lng.Zdroje.Resources.t104storage; }
        }

        /// <summary>
        /// MakeReport reads exactly these four values from milaBexReportParams: Info, Kontrola,
        /// KontrolaRidici and DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] {
                        milaBexReportParams.ReportParamType.AppInfo,//DB
                        milaBexReportParams.ReportParamType.Kontrola,
                        milaBexReportParams.ReportParamType.KontrolaRidici,
                        milaBexReportParams.ReportParamType.DataRidic
                    };
            }
        }
        #endregion init
        #region filter to list AetrMessage
        /// <summary>
        /// Builds the filter by going through five message IDs in a fixed order and, for each one,
        /// scanning the manual list for xRidic.CAS_DO, so the result is grouped by ID in that
        /// order. The manual list is fetched anew for each ID, every entry with a matching ID is
        /// added, and an ID with no entry adds nothing.
        /// </summary>
        private AetrMessages ReportMessages()
        {
            var FilterMessage = new AetrMessages();

            List<string> TMsgIDs = new List<string>();
            TMsgIDs.Add(Constants.UTC);
            TMsgIDs.Add(Constants.SPEED);
            TMsgIDs.Add(Constants.SPEEDLOW);
            TMsgIDs.Add(Constants.TRUE);
            TMsgIDs.Add(Constants.CALIBRATESTART);

            foreach (string TMsgID in TMsgIDs)
            {
                foreach (AetrMessage item in AetrManager.SeznamManualnichPoruseni(xRidic.CAS_DO))
                {
                    if (item.ID == TMsgID)
                    {
                        FilterMessage.Add(item);
                    }
                }
            }
            return FilterMessage;
        }
        #endregion filter to list AetrMessage
        /// <summary>
        /// The order matters: the parameters are stored before IniT and the user load, the
        /// first-run defaults are seeded, and the filter is built before UpdateReport, which
        /// matches messages against it.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            xInfo = reportparams.Info;
            xKontrola = reportparams.Kontrola;
            xRidic = reportparams.KontrolaRidici;
            xDataRidic = reportparams.DataDriver;
            IniT();
            using (bbDBCommander comm = xInfo.Database.CreateCommander())
            {
                xUser = r9XX.LoadUser(comm, xKontrola);
            }

            // An empty SHOWGRID value for this report ID marks a first run: the default user texts
            // are seeded and the flag is set to YES, so the seeding runs once per xRidic.Params.
            if (xRidic.Params.GetString(ReportID + Constants.SHOWGRID) == string.Empty)
            {
                r9XX.FirstInitText(xInfo, xKontrola, xUser, new string[] {
                    Constants.NAZEV1, Constants.NAZEV1FONT, Constants.NAZEV2, Constants.NAZEV2FONT, ReportID + Constants.SHOWDATA},
                     ref xUserChanged);

                xRidic.Params.SetString(ReportID + Constants.SHOWGRID, Constants.YES);
            }

            // Built here rather than in UpdateReport, so every later render and click reuses the
            // same filter.
            ManualniPoruseni = ReportMessages();
            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole document from the current data. It is called at the end of MakeReport
        /// and after every click that does not open the help page.
        /// </summary>
        public void UpdateReport()
        {
            // Clearing the pages and Message stops repeated renders from appending to earlier
            // output or keeping stale message matches.
            Pages.ClearDocument();
            Message.Clear();

            // Writes pending user edits from clicks before the header below reads xUser.
            if (xUserChanged)
            {
                r9XX.UpdateUser(xInfo, ref xUser, ref xUserChanged);
            }

            // Reloading replaces the in-memory list, so ActiveItemClicked saves its changes before
            // it calls this method; otherwise they would be lost.
            xUNKact = bbUNKact.LoadUData(xRidic, xRidic.ID_RIDICI);

            using (bbDBCommander comm = xInfo.Database.CreateCommander())
            {
                // Loads the documents in the window for this driver and control; a new commander
                // is opened because the one from MakeReport is already disposed.
                xDoklady = bbDOKLAD.Load(comm, xInfo, xRidic.CAS_OD, xRidic.CAS_DO, xRidic.ID_RIDICI, string.Empty, xKontrola.ID_KONTROLA, 0);
            }
            // The header block has to exist before the SetValue calls below fill its items.
            AddBlock(REPLNG.blk1);

            SetValue(REPLNG.REPORTDATUM, REPLNG.Value, xKontrola.CJ);
            r9XX.SetValue(this, xUser, Constants.NAZEV1FONT);
            r9XX.UserSet(this, xUser);


            SetValue(REPLNG.REPORTfirma, REPLNG.Value, xKontrola.FRM_NAZEV);
            if (xRidic != null)
            {
                SetValue(REPLNG.REPORTmeno, REPLNG.Value, xRidic.STR_RIDIC);
                SetValue(REPLNG.REPORTkarta, REPLNG.Value, xRidic.CISLOKARTY);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] {
                 REPLNG.REPORTmeno,REPLNG.REPORTkarta});
            }
            rXXX.SetValue(this, xUser, ReportID + Constants.SHOWDATA);
            //zmena casu
            if (xRidic.Params.GetString(ReportID + Constants.CHANGEDATETYPE) == Constants.YES)
            {
                // CHANGEDATETYPE equal to YES selects UTC; any other value, including an unset
                // one, selects local time.
                xUTCTime = true;
                SetValue(REPLNG.CHANGEDATERADIO, REPLNG.Value, (string)REPLNG.strUTCtime);
            }
            else
            {
                xUTCTime = false;
                SetValue(REPLNG.CHANGEDATERADIO, REPLNG.Value, (string)REPLNG.strLOCALtime);
            }
            // Shows the window in the header in the same time mode that the interval rows use.
            Fmt.SetReportInterval(this, xRidic.CAS_OD, xRidic.CAS_DO, xUTCTime);

            rXXX.FootService(this, xInfo);

            // Displays the threshold that also hides short unprocessed intervals further down.
            SetValue(REPLNG.VERZE, REPLNG.Value, bbReport.GetntUKNIdTrain().ToString());

            // The overlap test is strict on both ends. With a window of 8:00–16:00, a message at
            // 7:00–8:00 is left out and one at 7:00–8:01 is kept.
            foreach (AetrMessage itemAetr in xDataRidic.Aetr.UserMessages)
            {
                if (itemAetr.CAS_OD < xRidic.CAS_DO && itemAetr.CAS_DO > xRidic.CAS_OD)
                {
                    // The break adds each user message once, even if its ID appears more than once
                    // in ManualniPoruseni.
                    foreach (AetrMessage itemManual in ManualniPoruseni)
                    {
                        if (itemAetr.ID == itemManual.ID)
                        {
                            Message.Add(itemAetr);
                            break; //nemusime testovat vice
                        }
                    }
                }
            }


            #region report
            // Holds the classification of each interval for this render only; unlike xUNKact, it
            // is never saved.
            List<bbUNKact> Curves = new List<bbUNKact>();
            foreach (var item in xDataRidic.DobaNeznamaBezDokladu.Items)
            {
                // This overlap test is inclusive, unlike the message test above. An interval that
                // ends exactly at CAS_OD passes here, but if it is clipped it becomes zero length
                // and the one-minute test drops it.
                if (item.End >= xRidic.CAS_OD && item.Begin <= xRidic.CAS_DO)
                {
                    // Clipping assigns to the item itself rather than a copy, so the Begin and End
                    // held in xDataRidic stay clipped for later renders until the data is loaded
                    // again.
                    if (GlobalApp.TrimIntervals())//oriznuti intervalu
                    {
                        if (item.Begin < xRidic.CAS_OD)
                        {
                            item.Begin = xRidic.CAS_OD;
                        }
                        if (item.End > xRidic.CAS_DO)
                        {
                            item.End = xRidic.CAS_DO;
                        }
                    }

                    // Intervals shorter than one minute are neither rendered nor passed to any
                    // save. For example, 10:00:00–10:00:59 is about 0.98 minutes and is skipped.
                    if ((item.End - item.Begin).TotalMinutes >= 1)
                    {
                        #region bez interniho dokladu
                        // A message wins only when its CAS_OD and CAS_DO equal the interval bounds
                        // exactly, as they are after any clipping.
                        AetrMessage AetrEditMsg = AetrBelongTo(new AetrInterval(item.Begin, item.End));
                        if (AetrEditMsg != null)
                        {
                            Curves.Add(new bbUNKact(
                                item.Begin,
                                item.End,
                                Constants.UNKbezpredmetne,
                                AetrEditMsg.ZakonClanekOdstavecPoruseni
                                ));

                            // Once a message classifies the interval, any stored classification
                            // for the same bounds is removed; the change is persisted by the save
                            // at the end of this method.
                            xUNKact = UserDeleteAetrAutoMsg(xUNKact, item.Begin, item.End);
                        }
                        #endregion bez interniho dokladu
                        else
                        {
                            #region doklad interni
                            // Second in priority: bbUNKact.FindD decides whether a loaded document
                            // covers this interval.
                            bbDOKLAD jeDoklad = bbUNKact.FindD(new AetrInterval(item.Begin, item.End), xDoklady);
                            if (jeDoklad != null)
                            {
                                Curves.Add(new bbUNKact(
                                  item.Begin,
                                  item.End,
                                  Constants.UNKbezdokladu,
                                  jeDoklad.TYP_STR));

                                xUNKact = UserDeleteAetrAutoMsg(xUNKact, item.Begin, item.End);

                                // Saves at once after the removal; the final save at the end of
                                // the render writes the list again.
                                bbUNKact.Save(xRidic, xUNKact, xRidic.ID_RIDICI);
                            }
                            #endregion doklad interni
                            else
                            {
                                #region ulozeno
                                // Third in priority: a classification stored earlier by a click
                                // handler, such as the UNKbezregulerne type set by N_info.
                                bbUNKact bbUNKactExists = UNKactExists(new AetrInterval(item.Begin, item.End));
                                if (bbUNKactExists != null)
                                {
                                    Curves.Add(new bbUNKact(
                                      item.Begin,
                                      item.End,
                                      bbUNKactExists.Typ
                                      ));
                                }
                                #endregion ulozeno
                                else
                                {
                                    #region OUTCOME
                                    // Nothing has classified this interval; the rendering loop
                                    // shows it only if it is longer than the threshold.
                                    Curves.Add(new bbUNKact(
                                      item.Begin,
                                      item.End,
                                      Constants.UNKnezpracovane
                                      ));
                                    #endregion OUTCOME
                                }
                            }
                        }
                    }
                }
            }

            // Each type selects a block layout and an icon; an item whose Typ matches none of the
            // five checks adds no block.
            foreach (bbUNKact item in Curves)
            {
                // Both types share the list block and differ only in their icon.
                if (item.Typ == Constants.UNKbezpredmetne || item.Typ == Constants.UNKbezdokladu)
                {
                    AddBlock(REPLNG.blkCurveList);
                    SetValue(REPLNG.blkCurveItemOD, REPLNG.Value, rXXX.DateFinal(item.Casod, xUTCTime).ToString());
                    SetValue(REPLNG.blkCurveItemDO, REPLNG.Value, rXXX.DateFinal(item.Casdo, xUTCTime).ToString());
                    SetValue(REPLNG.blkCurveItemINTERVAldel, REPLNG.Value, (item.Casdo - item.Casod).ToString());

                    SetValue(REPLNG.REPORTlist, REPLNG.Value, item.Text);
                    // The note has the form "start - end : Typ", with short date and time for each
                    // bound.
                    SetValue(REPLNG.selectlist, REPLNG.REPORTnote, item.Casod.ToShortDateString() + " " + item.Casod.ToShortTimeString()
                        + " - " + item.Casdo.ToShortDateString() + " " + item.Casdo.ToShortTimeString()
                        + " : " + item.Typ);

                    if (item.Typ == Constants.UNKbezpredmetne)
                    {
                        SetValue(REPLNG.blkCurveItemReportResult, REPLNG.REPORTimage, REPLNG.LogoPoru);
                    }
                    if (item.Typ == Constants.UNKbezdokladu)
                    {
                        SetValue(REPLNG.blkCurveItemReportResult, REPLNG.REPORTimage, REPLNG.LogoDokl);
                    }
                }

                // The editable block for intervals the user marked: the porus and deny rows get
                // notes, and the zakaz row is shown unchecked in black.
                if (item.Typ == Constants.UNKbezregulerne)
                {
                    AddBlock(REPLNG.blk4B);
                    SetValue(REPLNG.blkCurveItemOD, REPLNG.Value, rXXX.DateFinal(item.Casod, xUTCTime).ToString());
                    SetValue(REPLNG.blkCurveItemDO, REPLNG.Value, rXXX.DateFinal(item.Casdo, xUTCTime).ToString());
                    SetValue(REPLNG.blkCurveItemINTERVAldel, REPLNG.Value, (item.Casdo - item.Casod).ToString());
                    SetValue(REPLNG.blk4Bpruh, REPLNG.REPORTnote, item.Casod.ToShortDateString() + " " + item.Casod.ToShortTimeString()
                        + " - " + item.Casdo.ToShortDateString() + " " + item.Casdo.ToShortTimeString());

                    SetValue(REPLNG.blk4Bporus, REPLNG.REPORTnote, item.Casod.ToShortDateString() + " " + item.Casod.ToShortTimeString()
                        + " - " + item.Casdo.ToShortDateString() + " " + item.Casdo.ToShortTimeString());

                    SetValue(REPLNG.blk4Bdeny, REPLNG.REPORTbool, GlobalApp.WeekdayDeny());
                    SetValue(REPLNG.blk4Bdeny, REPLNG.REPORTnote, item.Casod.ToShortDateString() + " " + item.Casod.ToShortTimeString()
                        + " - " + item.Casdo.ToShortDateString() + " " + item.Casdo.ToShortTimeString());

                    SetValue(REPLNG.blk4Bzakaz, REPLNG.REPORTbool, false);
                    SetValue(REPLNG.blk4Bzakaz, REPLNG.REPORTnoteColor, Color.Black);

                    SetValue(REPLNG.blkCurveItemReportResult, REPLNG.REPORTimage, REPLNG.LogoPoruXL);

                    SetValue(REPLNG.blkTextKD, REPLNG.Value, (string)REPLNG.UNKbezpredmetne);
                }

                // Same block as above, but the zakaz row gets a note and the porus row is shown
                // unchecked in black.
                if (item.Typ == Constants.UNKpredmetne)
                {
                    AddBlock(REPLNG.blk4B);
                    SetValue(REPLNG.blkCurveItemOD, REPLNG.Value, rXXX.DateFinal(item.Casod, xUTCTime).ToString());
                    SetValue(REPLNG.blkCurveItemDO, REPLNG.Value, rXXX.DateFinal(item.Casdo, xUTCTime).ToString());
                    SetValue(REPLNG.blkCurveItemINTERVAldel, REPLNG.Value, (item.Casdo - item.Casod).ToString());
                    SetValue(REPLNG.blk4Bpruh, REPLNG.REPORTnote, item.Casod.ToShortDateString() + " " + item.Casod.ToShortTimeString()
                        + " - " + item.Casdo.ToShortDateString() + " " + item.Casdo.ToShortTimeString());

                    SetValue(REPLNG.blk4Bzakaz, REPLNG.REPORTnote, item.Casod.ToShortDateString() + " " + item.Casod.ToShortTimeString()
                        + " - " + item.Casdo.ToShortDateString() + " " + item.Casdo.ToShortTimeString());

                    SetValue(REPLNG.blk4Bdeny, REPLNG.REPORTbool, GlobalApp.WeekdayDeny());
                    SetValue(REPLNG.blk4Bdeny, REPLNG.REPORTnote, item.Casod.ToShortDateString() + " " + item.Casod.ToShortTimeString()
                        + " - " + item.Casdo.ToShortDateString() + " " + item.Casdo.ToShortTimeString());

                    SetValue(REPLNG.blk4Bporus, REPLNG.REPORTbool, false);
                    SetValue(REPLNG.blk4Bporus, REPLNG.REPORTnoteColor, Color.Black);

                    SetValue(REPLNG.blkCurveItemReportResult, REPLNG.REPORTimage, REPLNG.LogoPoru);

                    SetValue(REPLNG.blkTextKD, REPLNG.Value, (string)REPLNG.UNKporusene);
                }

                // Shown only when the length is strictly greater than the threshold in minutes. If
                // GetntUKNIdTrain returned 30, a 30-minute interval would stay hidden and a
                // 31-minute one would be shown.
                if (item.Typ == Constants.UNKnezpracovane)
                {
                    if ((item.Casdo - item.Casod).TotalMinutes > bbReport.GetntUKNIdTrain())
                    {
                        // Every clickable row gets a note for this interval, so zakaz, pruh, porus
                        // and deny are all offered for an unprocessed interval.
                        AddBlock(REPLNG.blk4B);
                        SetValue(REPLNG.blkCurveItemOD, REPLNG.Value, rXXX.DateFinal(item.Casod, xUTCTime).ToString());
                        SetValue(REPLNG.blkCurveItemDO, REPLNG.Value, rXXX.DateFinal(item.Casdo, xUTCTime).ToString());
                        SetValue(REPLNG.blkCurveItemINTERVAldel, REPLNG.Value, (item.Casdo - item.Casod).ToString());

                        SetValue(REPLNG.blk4Bpruh, REPLNG.REPORTnote, item.Casod.ToShortDateString() + " " + item.Casod.ToShortTimeString()
                            + " - " + item.Casdo.ToShortDateString() + " " + item.Casdo.ToShortTimeString());

                        SetValue(REPLNG.blk4Bzakaz, REPLNG.REPORTnote, item.Casod.ToShortDateString() + " " + item.Casod.ToShortTimeString()
                        + " - " + item.Casdo.ToShortDateString() + " " + item.Casdo.ToShortTimeString());

                        SetValue(REPLNG.blk4Bporus, REPLNG.REPORTnote, item.Casod.ToShortDateString() + " " + item.Casod.ToShortTimeString()
                        + " - " + item.Casdo.ToShortDateString() + " " + item.Casdo.ToShortTimeString());

                        SetValue(REPLNG.blk4Bdeny, REPLNG.REPORTbool, GlobalApp.WeekdayDeny());
                        SetValue(REPLNG.blk4Bdeny, REPLNG.REPORTnote, item.Casod.ToShortDateString() + " " + item.Casod.ToShortTimeString()
                        + " - " + item.Casdo.ToShortDateString() + " " + item.Casdo.ToShortTimeString());

                        SetValue(REPLNG.blkCurveItemReportResult, REPLNG.REPORTimage, REPLNG.LogoPored);

                        SetValue(REPLNG.blkTextKD, REPLNG.Value, (string)REPLNG.UNKnezpracovane);
                    }
                }
            }
            #endregion   report
            // Persists the removals made during classification for intervals that now match a
            // message or a document.
            bbUNKact.Save(xRidic, xUNKact, xRidic.ID_RIDICI);
            // Applies the user settings again after the interval blocks have been added.
            r9XX.UserSet(this, xUser);
        }

        /// <summary>
        /// Maps each logo name used in the blocks to its resource image; any other name returns
        /// null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == REPLNG.LogoPored)
                return R1Lng.Zdroje.Resources.t105nezpracovane;

            if (name == REPLNG.LogoDokl)
                return R1Lng.Zdroje.Resources.t105dokladusero;

            if (name == REPLNG.LogoPoru)
                return R1Lng.Zdroje.Resources.t105porusenimanualni;

            if (name == REPLNG.LogoPoruXL)
                return R1Lng.Zdroje.Resources.t105porusenimanualniXL;

            if (name == REPLNG.LogoPoruXXL)
                return R1Lng.Zdroje.Resources.t105porusenimanualniXXL;

            if (name == REPLNG.LogoInfoXXL)
                return R1Lng.Zdroje.Resources.t105infomanualniXXL;

            return null;
        }

        #region ActiveItemClicked
        /// <summary>
        /// Every check below is a separate if rather than an else-if, so the handler runs for each
        /// matching name. After the handlers, xUNKact is saved and the report is re-rendered unless
        /// the help page was just opened.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == Constants.NAZEV1FONT)
            {
                rXXX.XTextDB(xInfo, xUser, Constants.NAZEV1FONT, ref xUserChanged);
            }

            if (item.Name == REPLNG.logoEDIT)
            {
                rXXX.XTextDB(xInfo, xUser, Constants.NAZEV1, ref xUserChanged);
            }

            if (item.Name == REPLNG.logoDEL)
            {
                r9XX.ItemDeleteDB(xInfo, xUser, Constants.NAZEV1, ref xUserChanged);
            }

            // UpdateReport reads the time mode from xRidic.Params, so the re-render below shows
            // the new choice.
            if (item.Name == REPLNG.CHANGEDATERADIO)
            {
                r9XX.XComboUTC(xRidic, ReportID);
            }

            if (item.Name == ReportID + Constants.EDITDOKL)
            {
                rXXX.XCheck(xRidic, item.Name);
            }

            if (item.Name == ReportID + Constants.EDITPORU)
            {
                rXXX.XCheck(xRidic, item.Name);
            }
            #region info grid
            if (item.Name == ReportID + Constants.SHOWDATA)
            {
                r9XX.XCheckDB(xInfo, xUser, item.Name, ref xUserChanged);
            }

            if (item.Name == Constants.NAZEV2)
            {
                rXXX.XTextDB(xInfo, xUser, item.Name, ref xUserChanged);
            }

            if (item.Name == Constants.NAZEV2FONT)
            {
                rXXX.XTextDB(xInfo, xUser, item.Name, ref xUserChanged);
            }

            if (item.Name == EDTLNG.DelTex)
            {
                r9XX.ItemDeleteDB(xInfo, xUser, Constants.NAZEV2, ref xUserChanged);
            }

            if (item.Name == EDTLNG.DelFot)
            {
                r9XX.ItemDeleteDB(xInfo, xUser, Constants.NAZEV2FONT, ref xUserChanged);
            }
            #endregion info grid

            // Reloads xDataRidic after the date parameter is edited, so intervals and messages are
            // rebuilt from fresh data.
            if (item.Name == REPLNG.blkMessagePored)
            {
                ReportHelper.EditDateParam(xInfo, REPLNG.POREDINFOdate);
                using (bbDBCommander comm = xInfo.Database.CreateCommander())
                {
                    xDataRidic.Load(comm, xRidic.CAS_OD, xRidic.CAS_DO, xRidic.ID_RIDICI, xKontrola.ID_KONTROLA);
                }
            }

            // The blk4B rows act on the interval taken from the clicked item's LockID through
            // ReportTools.
            if (item.Name == REPLNG.blk4Bzakaz)
            {
                N_info(item);
            }

            if (item.Name == REPLNG.blk4Bpruh)
            {
                N_MD100DOKLADAdd(item);
            }

            if (item.Name == REPLNG.selectlist)
            {
                N_edit(item);
            }

            if (item.Name == REPLNG.blk4Bporus)
            {
                N_MD100PORUSENIAdd(item);
            }

            if (item.Name == REPLNG.blk4Bdeny)
            {
                N_PORUSENISelect(item);
            }

            // Must run before UpdateReport reloads xUNKact, or changes made by N_info would be
            // discarded.
            bbUNKact.Save(xRidic, xUNKact, xRidic.ID_RIDICI);

            if (item.Name == REPLNG.REPORTHELP)
            {
                rXXX.XHelp(ReportGrid.NoGridItem, ref xShowPage);
            }

            // A click that opens help leaves the page as it is; the flag is reset so the next
            // click renders again.
            if (xShowPage == false)
            {
                UpdateReport();
            }
            else
            {
                xShowPage = false;
            }
        }

        /// <summary>
        /// Adds a document for the clicked interval through a selection dialog. The rights check
        /// comes before the duplicate check, and each failure only shows a message box.
        /// </summary>
        private void N_MD100DOKLADAdd(bbReportItem item)
        {
            using (frmREPSelect frm = new frmREPSelect(xInfo, Constants.DOKLADTYP, ReportTools.MakeDateFromId(item.LockID), ReportTools.MakeDateToFromId(item.LockID), xRidic, true))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    bbDOKLAD bbDOKLAD = frm.doklad;
                    // r9XX.DokladFinal fills in the rest of the chosen document before the
                    // duplicate check and the insert.
                    bbDOKLAD = r9XX.DokladFinal(bbDOKLAD, xKontrola, xRidic);

                    using (bbDBCommander comm = xInfo.Database.CreateCommander())
                    {
                        if (bbPRAVA.PravoEditaceDokladu(xInfo))
                        {
                            // Inserts only when no identical document is found, so clicking twice
                            // does not duplicate it.
                            if (bbDOKLAD.AllreadyExists(comm) == null)
                            {
                                comm.Insert(bbDOKLAD);

                                // Drops any stored classification for the exact LockID bounds,
                                // because the new document now classifies the interval.
                                xUNKact = UserDeleteAetrAutoMsg(xUNKact, ReportTools.MakeDateFromId(item.LockID), ReportTools.MakeDateToFromId(item.LockID));
                                bbUNKact.Save(xRidic, xUNKact, xRidic.ID_RIDICI);

                                DoReportEvent(REPLNG.filterEvent, null);
                            }
                            else
                            {
                                TG_MESSAGE.Show(r100DokladLNG.informace, (string)r100DokladLNG.dokladexist + " " + xRidic.STR_RIDIC, r100DokladLNG.OK);
                            }
                        }
                        else
                        {
                            TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.prava, r100DokladLNG.OK);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores a manual message of the type given by GlobalApp.PoredMessage for the clicked
        /// interval. If that message is not found, nothing is stored, but filterEvent is still
        /// raised.
        /// </summary>
        private void N_MD100PORUSENIAdd(bbReportItem item)
        {
            DateTime finalOd = ReportTools.MakeDateFromId(item.LockID);
            DateTime finalDo = ReportTools.MakeDateToFromId(item.LockID);

            AetrMessage poredMsg = rXXX.GetUMsg(GlobalApp.PoredMessage());
            if (poredMsg != null)
            {
                bbAETRMSG bbAETRMSG = new bbAETRMSG();
                bbAETRMSG.KOD = poredMsg.ID;
                bbAETRMSG.TEXT = poredMsg.Text;
                bbAETRMSG.CAS_OD = finalOd;
                bbAETRMSG.CAS_DO = finalDo;
                bbAETRMSG.ID_RIDICI = xRidic.ID_RIDICI;
                bbAETRMSG.ID_KONTROLA = xKontrola.ID_KONTROLA;
                bbAETRMSG.ID_UZIVATEL = xUser.ID_UZIVATEL;

                using (bbDBCommander comm = xInfo.Database.CreateCommander())
                {
                    // Skips the insert when an identical record exists, but still reloads
                    // xDataRidic so the next render sees the current database state.
                    if (bbAETRMSG.AllreadyExists(comm) == null)
                    {
                        bbAETRMSG.Insert(comm);
                    }

                    xDataRidic.Load(comm, xRidic.CAS_OD, xRidic.CAS_DO, xRidic.ID_RIDICI, xKontrola.ID_KONTROLA);
                }
            }

            DoReportEvent(REPLNG.filterEvent, null);
        }

        /// <summary>
        /// Marks the clicked interval UNKbezregulerne in memory. The first entry with exactly the
        /// same bounds is updated in place; otherwise a new entry is appended. ActiveItemClicked
        /// saves the change.
        /// </summary>
        private void N_info(bbReportItem item)
        {
            DateTime CAS_OD = ReportTools.MakeDateFromId(item.LockID);
            DateTime CAS_DO = ReportTools.MakeDateToFromId(item.LockID);

            for (int i = 0; i < xUNKact.Count; i++)
            {
                if (xUNKact[i].Casod == CAS_OD && xUNKact[i].Casdo == CAS_DO)
                {
                    xUNKact[i].Typ = Constants.UNKbezregulerne;
                    return;
                }
            }
            bbUNKact NDinfo = new bbUNKact(CAS_OD, CAS_DO, Constants.UNKbezregulerne);
            xUNKact.Add(NDinfo);
        }

        /// <summary>
        /// Reads the interval bounds and type from LockID: it splits on ';' and then on ',', parses
        /// a token containing " - " as start (the text before the first '-') and end (the text
        /// after it), and uses any other token as Typ, with the last such token winning. For
        /// example, the tokens "A - B" and "T" give Casod A, Casdo B and Typ T.
        /// </summary>
        private void N_edit(bbReportItem item)
        {
            bbUNKact bbUNKact = new bbUNKact(DateTime.MinValue, DateTime.MinValue, string.Empty);

            foreach (string itemstring2 in item.LockID.Split(';'))
            {
                foreach (string itemstring3 in itemstring2.Split(','))
                {
                    if (itemstring3.Trim().Contains(" - "))
                    {
                        bbUNKact.Casod = Fmt.ConvertStringToDate((itemstring3.Remove((itemstring3.IndexOf('-')))));
                        bbUNKact.Casdo = Fmt.ConvertStringToDate((itemstring3.Remove(0, (itemstring3.IndexOf('-')) + 1)));
                    }
                    else
                    {
                        bbUNKact.Typ = itemstring3.Trim();
                    }
                }
            }

            // Removes the user message that classified this interval, if it is still in Message.
            if (bbUNKact.Typ == Constants.UNKbezpredmetne)
            {
                AetrMessage EditAetrMsg = AetrBelongTo(new AetrInterval(bbUNKact.Casod, bbUNKact.Casdo));

                if (EditAetrMsg != null)
                {
                    using (bbDBCommander comm = xInfo.Database.CreateCommander())
                    {
                        // Loads the records for the whole control period, using the xKontrola
                        // bounds, and picks the first one whose text and times equal the matched
                        // message.
                        bbAETRMSG[] msg = bbAETRMSG.Load(comm, xKontrola.ID_KONTROLA, xDataRidic.Ridic.ID_RIDICI, xKontrola.CAS_OD, xKontrola.CAS_DO);
                        bbAETRMSG msg2 = new bbAETRMSG();

                        foreach (bbAETRMSG item4 in msg)
                        {
                            if (item4.TEXT == EditAetrMsg.UserText && item4.CAS_OD == EditAetrMsg.CAS_OD && item4.CAS_DO == EditAetrMsg.CAS_DO)
                            {
                                msg2 = item4;
                                break;//nemusime testovat vice
                            }
                        }

                        // msg2 stays the freshly constructed instance when nothing matches; the
                        // delete is skipped whenever its ID_AETRMSG is zero.
                        if (msg2.ID_AETRMSG != 0)
                        {
                            comm.Delete(msg2);
                        }
                        xDataRidic.Load(comm, xRidic.CAS_OD, xRidic.CAS_DO, xRidic.ID_RIDICI, xKontrola.ID_KONTROLA);
                    }

                    DoReportEvent(REPLNG.filterEvent, null);
                }
            }

            // Deletes the document that covers this interval, if bbUNKact.FindD finds one and the
            // user has edit rights.
            if (bbUNKact.Typ == Constants.UNKbezdokladu)
            {
                bbDOKLAD jeDoklad = bbUNKact.FindD(new AetrInterval(bbUNKact.Casod, bbUNKact.Casdo), xDoklady);
                // Compares by reference, so only the very instance returned by FindD is deleted.
                foreach (bbDOKLAD doklad in xDoklady)
                {
                    if (jeDoklad != null && doklad == jeDoklad && bbPRAVA.PravoEditaceDokladu(xInfo))
                    {
                        using (bbDBCommander comm = xInfo.Database.CreateCommander())
                        {
                            comm.Delete(doklad);
                        }
                        DoReportEvent(REPLNG.filterEvent, null);
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick one of the filtered manual messages and stores it for the clicked
        /// interval. This runs only while GlobalApp.WeekdayDeny is true.
        /// </summary>
        private void N_PORUSENISelect(bbReportItem item)
        {
            string msgKey = string.Empty;
            DateTime finalOd = ReportTools.MakeDateFromId(item.LockID);
            DateTime finalDo = ReportTools.MakeDateToFromId(item.LockID);

            if (GlobalApp.WeekdayDeny())
            {
                rXXX.XCombo(xRidic, msgKey, rXXX.GetUserMsgListText(ManualniPoruseni));
                // The combo's choice is read back from xRidic.Params under the same key that was
                // passed to rXXX.XCombo.
                msgKey = xRidic.Params.GetString(msgKey);
                // NONE means no choice was made, so nothing is stored and no event is raised.
                if (msgKey != Constants.NONE)
                {
                    AetrMessage selMsg = rXXX.GetUMsgBySTR(msgKey);
                    if (selMsg != null)
                    {
                        bbAETRMSG bbAETRMSG = new bbAETRMSG();
                        bbAETRMSG.KOD = selMsg.ID;
                        bbAETRMSG.TEXT = selMsg.Text;
                        bbAETRMSG.CAS_OD = finalOd;
                        bbAETRMSG.CAS_DO = finalDo;
                        bbAETRMSG.ID_RIDICI = xRidic.ID_RIDICI;
                        bbAETRMSG.ID_KONTROLA = xKontrola.ID_KONTROLA;
                        bbAETRMSG.ID_UZIVATEL = xUser.ID_UZIVATEL;

                        using (bbDBCommander comm = xInfo.Database.CreateCommander())
                        {
                            // As in N_MD100PORUSENIAdd, an identical record is not inserted twice,
                            // and the data is reloaded either way.
                            if (bbAETRMSG.AllreadyExists(comm) == null)
                            {
                                bbAETRMSG.Insert(comm);
                            }

                            xDataRidic.Load(comm, xRidic.CAS_OD, xRidic.CAS_DO, xRidic.ID_RIDICI, xKontrola.ID_KONTROLA);
                        }
                    }
                    DoReportEvent(REPLNG.filterEvent, null);
                }
            }
        }

        #region lib
        /// <summary>
        /// Returns the first message in Message with exactly these bounds, or null. Message comes
        /// from the last render, so callers outside UpdateReport see that render's matches.
        /// </summary>
        private AetrMessage AetrBelongTo(AetrInterval interval)
        {
            foreach (AetrMessage item in Message)
            {
                if (interval.CAS_OD == item.CAS_OD && interval.CAS_DO == item.CAS_DO)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first document in xDoklady whose bounds equal the interval exactly, or null.
        /// </summary>
        private bbDOKLAD DokladBelongTo(AetrInterval interval)
        {
            foreach (bbDOKLAD item in xDoklady)
            {
                if (interval.CAS_OD == item.CAS_OD && interval.CAS_DO == item.CAS_DO)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first stored classification with exactly these bounds, or null; a duplicate
        /// entry further down the list is never returned.
        /// </summary>
        private bbUNKact UNKactExists(AetrInterval interval)
        {
            foreach (bbUNKact UNKact in xUNKact)
            {
                if (interval.CAS_OD == UNKact.Casod && interval.CAS_DO == UNKact.Casdo)
                {
                    return UNKact;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a new list without every entry whose bounds equal d1 and d2 exactly; the input
        /// list is not changed, so callers must assign the result. An empty input gives an empty
        /// list.
        /// </summary>
        private List<bbUNKact> UserDeleteAetrAutoMsg(List<bbUNKact> Curves, DateTime d1, DateTime d2)
        {
            List<bbUNKact> NewCurves = new List<bbUNKact>();
            foreach (bbUNKact item in Curves)
            {
                if (item.Casod == d1 && item.Casdo == d2)
                {
                    continue;
                }
                NewCurves.Add(item);
            }
            return NewCurves;
        }
        #endregion

        #endregion ActiveItemClicked
    }
}
