/*
 * Builds and drives an interactive report for one roadside check, filling a loaded template from
 * the check, the driver record, the logged-in user, the co-driver, the car and the trailer.
 * MakeReport takes the parameters, loads the related records through one database commander, runs
 * a one-time text initialisation and then calls UpdateReport. UpdateReport clears the pages,
 * re-syncs any related record whose id or changed flag says it is stale, rebuilds the ADR item
 * list and totals when needed, and fills the page blocks in order. ActiveItemClicked maps each
 * clicked template item to an edit handler or a parameter change, then redraws through
 * UpdateReport. The ADR items persist as one string in the driver's parameters under the KELSbb
 * key, and the in-memory list is rebuilt from that string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using lornerex.Libs.Report;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report class whose field state lives across repeated UpdateReport calls, so flags and cached
    /// ids set by a click are seen by the next redraw.
    /// </summary>
    public class r1037ADR : milaBexReport
    {
        #region Privates

        /// <summary>
        /// The check being reported on; supplies CJ, the firm fields and its own Params store.
        /// </summary>
        bbKONTROLA kontrola;
        /// <summary>
        /// Application info whose Database opens every commander used here.
        /// </summary>
        bbDBAppInfo info;

        /// <summary>
        /// Car and trailer links of the driver record, loaded by r9XX with their ids cached in
        /// carid and trailerid.
        /// </summary>
        bbKONTROLAVOZIDLA car;
        bbKONTROLAVOZIDLA trailer;

        /// <summary>
        /// The driver record from the parameters; its Params store holds most editable report
        /// values, including the serialized ADR list.
        /// </summary>
        bbKONTROLARIDICI driver;
        bbKONTROLARIDICI codriver;

        /// <summary>
        /// User record whose Params hold the JUDGEKU and LKD texts; loggerchanged marks it for
        /// r9XX.UpdateUser on the next redraw.
        /// </summary>
        bbKONTROLAUZIVATEL logger;

        /// <summary>
        /// Vehicle records loaded by the ID_VOZIDLA of car and trailer; null when the link is null.
        /// </summary>
        bbVOZIDLO carveh;
        bbVOZIDLO trailerveh;

        /// <summary>
        /// Set by click handlers and r9XX helpers; UpdateReport passes each flag by ref to the
        /// matching r9XX update call.
        /// </summary>
        bool loggerchanged;
        bool codriverchanged;
        /// <summary>
        /// Id seen at the last load; UpdateReport compares it with driver.ID_KSPOLUJEZDEC to detect
        /// a co-driver change made elsewhere.
        /// </summary>
        long codriverid;

        bool carchanged;
        /// <summary>
        /// Compared with driver.ID_KVOZIDLO in UpdateReport.
        /// </summary>
        long carid;

        bool trailerchanged;
        /// <summary>
        /// Compared with driver.ID_KPRIVES in UpdateReport.
        /// </summary>
        long trailerid;

        /// <summary>
        /// Passed by ref to rXXX.XHelp; when it comes back true the redraw after the click is
        /// skipped once.
        /// </summary>
        bool needhelp;
        /// <summary>
        /// True while unItems and the totals match the KELSbb string; every ADR edit sets it false
        /// so the next UpdateReport parses the string again.
        /// </summary>
        bool adrchanged;
        /// <summary>
        /// Totals summed from unItems: unCount over all items, the others per unit. An item whose
        /// unit matches none of the three units only adds to unCount.
        /// </summary>
        int unCount;
        int unMany;
        int unKilo;
        int unLitr;

        /// <summary>
        /// Working copy of the ADR items; an item's index in this list is what the edit and remove
        /// fields carry.
        /// </summary>
        List<ADRItem> unItems = new List<ADRItem>();

        #endregion

        #region Ctor

        /// <summary>
        /// Leaves Template unset; MakeReport loads it through Complete before drawing.
        /// </summary>
        public r1037ADR() { }

        public r1037ADR(bbLng lng)
        {
            Complete();
        }

        /// <summary>
        /// Loads the template from the embedded resource and localizes it for this report type;
        /// MakeReport calls it again, so each run starts from a fresh template.
        /// </summary>
        private void Complete()
        {
            // Template is replaced, not merged, so any values set on the previous template are
            // dropped.
            Template = bbReportItemDocument.LoadFromResource(bc.bbResourceCS.RWHEntityM());
            Template.Localize(GetType());
        }

        #endregion

        #region milaBexReport

        public override string ReportID
        {
            get { return bc.bbCodeCS.r1037ADR(); }
        }

        public override string ReportName
        {
            get { return REPLNG.str902adr; }
        }

        public override string ReportDescription
        {
            get { return bc.bbCodeCS.Default(); }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[]
            {
                bc.bbCodeCS.GRUPA37()
            }; }
        }

        /// <summary>
        /// The report is offered only for the one culture returned by CulCS.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == bc.bbCodeCS.CulCS();
        }
        
        public override System.Drawing.Image ReportIcon
        {
            get { return global::lornerex.Welmerio.Reports.Properties.Resources.Z1036_CR; }
        }

        /// <summary>
        /// These three parameters are the ones MakeReport reads: Info, Kontrola and KontrolaRidici.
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
        /// Must run before UpdateReport or ActiveItemClicked, since both use info, kontrola and
        /// driver without null checks.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            info = reportparams.Info;
            kontrola = reportparams.Kontrola;
            driver = reportparams.KontrolaRidici;

            // One commander serves all the initial loads and is disposed before the report is
            // drawn.
            using (var cmd = info.Database.CreateCommander())
            {
                logger = r9XX.LoadUser(cmd, kontrola);

                // Each loader also writes the linked id into the cached field by ref, so the later
                // comparisons in UpdateReport start equal.
                codriver = r9XX.LoadCoDriver(cmd, driver, ref codriverid);
                car = r9XX.LoadCar(cmd, driver, ref carid);
                trailer = r9XX.LoadTrailer(cmd, driver, ref trailerid);

                // Vehicles are loaded only for links that exist; otherwise carveh and trailerveh
                // stay null.
                if (car != null) carveh = bbVOZIDLO.LoadByID(cmd, car.ID_VOZIDLA);
                if (trailer != null) trailerveh = bbVOZIDLO.LoadByID(cmd, trailer.ID_VOZIDLA);
            }
            
            // The ReportID plus JUDGEKUS key acts as a done-marker in the driver's Params, so
            // FirstInitText runs once per driver record; setting it to CHKD afterwards keeps it
            // from running again on later opens.
            if (driver.Params.GetString(ReportID + bc.bbCodeCS.JUDGEKUS()) == string.Empty)
            {
                r9XX.FirstInitText(info, kontrola, logger, new string[] { bc.bbCodeCS.LKD(), bc.bbCodeCS.JUDGEKU() }, ref loggerchanged);
                driver.Params.SetString(ReportID + bc.bbCodeCS.JUDGEKUS(), bc.bbCodeCS.CHKD());
            }

            // The template is reloaded just before the first draw.
            Complete();
            UpdateReport();
        }

        /// <summary>
        /// Redraws the whole report from current state; safe to call repeatedly because
        /// Pages.ClearDocument empties all blocks first.
        /// </summary>
        public void UpdateReport()
        {
            Pages.ClearDocument();


            // Pending user text changes are pushed through r9XX.UpdateUser, which gets
            // loggerchanged by ref.
            if (loggerchanged)
            {
                r9XX.UpdateUser(info, ref logger, ref loggerchanged);
            }

            // Two triggers refresh the co-driver: an id mismatch means the driver record now links
            // another co-driver, and the changed flag set by the Report1Edit1 click means the
            // linked record may have been edited.
            if (codriverid != driver.ID_KSPOLUJEZDEC)
            {
                r9XX.UpdateCoDriver(info, driver, ref codriver, ref codriverid, ref codriverchanged);
            }

            if (codriverchanged && codriver != null)
            {
                r9XX.UpdateCoDriver(info, driver, ref codriver, ref codriverid, ref codriverchanged);
            }

            // Same pattern for the car; only the changed-flag branch also reloads carveh.
            if (carid != driver.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(info, driver, ref car, ref carid, ref carchanged);
            }

            if (carchanged && car != null)
            {
                r9XX.UpdateCar(info, driver, ref car, ref carid, ref carchanged);

                using (var cmd = info.Database.CreateCommander())
                {
                    carveh = bbVOZIDLO.LoadByID(cmd, car.ID_VOZIDLA);
                }
            }

            // A trailer id mismatch refreshes the trailer and reloads trailerveh, setting it to
            // null when the trailer link is gone.
            if (trailerid != driver.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(info, driver, ref trailer, ref trailerid, ref trailerchanged);

                using (var cmd = info.Database.CreateCommander())
                {
                    trailerveh = trailer != null ? bbVOZIDLO.LoadByID(cmd, trailer.ID_VOZIDLA) : null;
                }
            }

            // After an edit through Report1Edit3, the trailer and its vehicle record are loaded
            // again.
            if (trailerchanged && trailer != null)
            {
                r9XX.UpdateTrailer(info, driver, ref trailer, ref trailerid, ref trailerchanged);

                using (var cmd = info.Database.CreateCommander())
                {
                    trailerveh = bbVOZIDLO.LoadByID(cmd, trailer.ID_VOZIDLA);
                }
            }

            #region ADR

            // Rebuilds the list and totals only when they are stale, so redraws caused by
            // unrelated clicks keep unItems as it is.
            if (!adrchanged)
            {
                // Totals are reset first, so an empty or missing KELSbb string leaves them at
                // zero.
                unCount = 0;
                unMany = 0;
                unKilo = 0;
                unLitr = 0;

                // With an empty string the list is not parsed and unItems keeps its previous
                // contents.
                if (driver.Params.GetString(bc.bbCodeCS.KELSbb()) != string.Empty)
                {
                    unItems = bbReports.GetADRItems(driver.Params.GetString(bc.bbCodeCS.KELSbb()));

                    // Example: items of 3 in ADRUnit1, 5 in ADRUnit2 and 2 in ADRUnit3 give
                    // unCount 10, unMany 3, unKilo 5 and unLitr 2.
                    foreach (var it in unItems)
                    {
                        unCount = unCount + it.amount;

                        if (it.unit == bc.bbCodeCS.ADRUnit1())
                            unMany = unMany + it.amount;

                        if (it.unit == bc.bbCodeCS.ADRUnit2())
                            unKilo = unKilo + it.amount;

                        if (it.unit == bc.bbCodeCS.ADRUnit3())
                            unLitr = unLitr + it.amount;
                    }
                }

                adrchanged = true;
            }

            #endregion

            // Values set after each AddBlock fill that block, which is why the ADR part sets the
            // same field names again after each ADRMasterBlock.
            AddBlock(bc.bbCodeCS.Strana1());

                SetValue(bc.bbCodeCS.JUDGEKU(), bc.bbCodeCS.bbValue(), logger.Params.GetString(bc.bbCodeCS.JUDGEKU()));
                SetValue(bc.bbCodeCS.CJ(), bc.bbCodeCS.bbValue(), kontrola.CJ);

            AddBlock(bc.bbCodeCS.Strana2());

                // Header helpers fill the check, car, trailer, firm, driver and co-driver fields
                // of the second page; car, trailer or codriver may be null here.
                bbReports.SetHeadInfo(this, kontrola, logger, driver, car);
                bbReports.SetHeadVeh(this, car);
                bbReports.SetHeadTTVehicle(this, trailer);
                bbReports.SetHeadFirm(this, kontrola);

                bbReports.SetHeadDriver(this, driver);
                bbReports.SetHeadVehTransp(this, codriver);

                #region ADR

                // No items: the first field is shown with empty text and the edit, remove and add
                // fields are all hidden.
                if (unItems.Count == 0)
                {
                    SetValue(bc.bbCodeCS.ADRSuffix1(), bc.bbCodeCS.bbValue(), string.Empty);
                    SetValue(bc.bbCodeCS.ADRSuffix1(), bc.bbCodeCS.SHOWME(), true);
                    SetValue(bc.bbCodeCS.ADRPrefix2(), bc.bbCodeCS.SHOWME(), false);
                    SetValue(bc.bbCodeCS.ADRSuffix2(), bc.bbCodeCS.SHOWME(), false);
                    SetValue(bc.bbCodeCS.ADRPrefix3(), bc.bbCodeCS.SHOWME(), false);
                    SetValue(bc.bbCodeCS.ADRSuffix3(), bc.bbCodeCS.SHOWME(), false);
                }
                else
                {
                    for (int i = 0; i < unItems.Count; i++)
                    {
                        if (i == 0)
                        {
                            // Exactly one item: the item line is written into the first row with
                            // its edit and remove fields tagged with index 0, and the add field is
                            // shown in that same row.
                            if (unItems.Count == 1)
                            {
                                SetValue(bc.bbCodeCS.ADRSuffix1(), bc.bbCodeCS.bbValue(),
                                    bc.bbCodeCS.ADRFull()[0] + unItems[i].UN + bc.bbCodeCS.ADRFull()[1] + unItems[i].obalsk + bc.bbCodeCS.ADRFull()[2] + unItems[i].amount + bc.bbCodeCS.ADRFull()[3] + unItems[i].unit + bc.bbCodeCS.ADRFull()[4]
                                );

                                SetValue(bc.bbCodeCS.ADRSuffix1(), bc.bbCodeCS.SHOWME(), false);
                                // ADRChoosed stores the item's position in unItems. A later
                                // click on the edit or remove field gets it back as item.LockID
                                // to find the entry, so entries sharing a UN number stay apart.
                                SetValue(bc.bbCodeCS.ADRPrefix2(), bc.bbCodeCS.ADRChoosed(), i.ToString());
                                SetValue(bc.bbCodeCS.ADRSuffix2(), bc.bbCodeCS.ADRChoosed(), i.ToString());
                                SetValue(bc.bbCodeCS.ADRPrefix3(), bc.bbCodeCS.SHOWME(), true);
                            }
                            else
                            {
                                // Builds the per-unit part of the summary, joining only non-zero
                                // totals with ADRJoin in the order unit 1, 2, 3. With the totals
                                // 3, 5 and 2 from the example it becomes 3, unit 1, join, 5, unit
                                // 2, join, 2, unit 3.
                                StringBuilder veci = new StringBuilder();

                                if (unMany > 0)
                                {
                                    veci.Append(unMany.ToString() + bc.bbCodeCS.ADRUnit1());
                                    if (unKilo > 0) veci.Append(bc.bbCodeCS.ADRJoin() + unKilo.ToString() + bc.bbCodeCS.ADRUnit2());
                                    if (unLitr > 0) veci.Append(bc.bbCodeCS.ADRJoin() + unLitr.ToString() + bc.bbCodeCS.ADRUnit3());
                                }
                                else if (unKilo > 0)
                                {
                                    veci.Append(unKilo.ToString() + bc.bbCodeCS.ADRUnit2());
                                    if (unLitr > 0) veci.Append(bc.bbCodeCS.ADRJoin() + unLitr.ToString() + bc.bbCodeCS.ADRUnit3());
                                }
                                else if (unLitr > 0)
                                {
                                    veci.Append(unLitr.ToString() + bc.bbCodeCS.ADRUnit3());
                                }

                                // The summary row uses the ADRFull pieces at positions 5 and 6,
                                // while item rows use positions 0 to 4.
                                SetValue(bc.bbCodeCS.ADRSuffix1(), bc.bbCodeCS.bbValue(),
                                    bc.bbCodeCS.ADRFull()[5] + unCount + bc.bbCodeCS.ADRAddon() + veci + bc.bbCodeCS.ADRFull()[6]
                                );

                                SetValue(bc.bbCodeCS.ADRSuffix1(), bc.bbCodeCS.SHOWME(), false);
                                // The summary row hides the remove field; its add field is hidden
                                // further down so the add field appears only on the last row.
                                SetValue(bc.bbCodeCS.ADRSuffix3(), bc.bbCodeCS.SHOWME(), false);

                                // The item references are cleared before hiding, so the summary row
                                // cannot point to any single item.
                                SetValue(bc.bbCodeCS.ADRPrefix2(), bc.bbCodeCS.ADRChoosed(), string.Empty);
                                SetValue(bc.bbCodeCS.ADRSuffix2(), bc.bbCodeCS.ADRChoosed(), string.Empty);

                                SetValue(bc.bbCodeCS.ADRPrefix2(), bc.bbCodeCS.SHOWME(), false);
                                SetValue(bc.bbCodeCS.ADRSuffix2(), bc.bbCodeCS.SHOWME(), false);

                                // Item 0 goes into a new row below the summary, so with several
                                // items there is one row more than there are items.
                                AddBlock(bc.bbCodeCS.ADRMasterBlock());

                                SetValue(bc.bbCodeCS.ADRSuffix1(), bc.bbCodeCS.bbValue(),
                                    bc.bbCodeCS.ADRFull()[0] + unItems[i].UN + bc.bbCodeCS.ADRFull()[1] + unItems[i].obalsk + bc.bbCodeCS.ADRFull()[2] + unItems[i].amount + bc.bbCodeCS.ADRFull()[3] + unItems[i].unit + bc.bbCodeCS.ADRFull()[4]
                                );

                                SetValue(bc.bbCodeCS.ADRSuffix1(), bc.bbCodeCS.SHOWME(), false);
                                SetValue(bc.bbCodeCS.ADRPrefix2(), bc.bbCodeCS.ADRChoosed(), i.ToString());
                                SetValue(bc.bbCodeCS.ADRSuffix2(), bc.bbCodeCS.ADRChoosed(), i.ToString());
                                SetValue(bc.bbCodeCS.ADRPrefix3(), bc.bbCodeCS.SHOWME(), false);
                            }
                        }
                        else
                        {
                            // Each later item gets its own row, tagged with its index for edit and
                            // remove.
                            AddBlock(bc.bbCodeCS.ADRMasterBlock());

                            SetValue(bc.bbCodeCS.ADRSuffix1(), bc.bbCodeCS.bbValue(),
                                bc.bbCodeCS.ADRFull()[0] + unItems[i].UN + bc.bbCodeCS.ADRFull()[1] + unItems[i].obalsk + bc.bbCodeCS.ADRFull()[2] + unItems[i].amount + bc.bbCodeCS.ADRFull()[3] + unItems[i].unit + bc.bbCodeCS.ADRFull()[4]
                            );

                            SetValue(bc.bbCodeCS.ADRPrefix2(), bc.bbCodeCS.ADRChoosed(), i.ToString());
                            SetValue(bc.bbCodeCS.ADRSuffix2(), bc.bbCodeCS.ADRChoosed(), i.ToString());

                            // Only the last row shows the add field; every earlier row hides it.
                            if ((i + 1) == unItems.Count) SetValue(bc.bbCodeCS.ADRPrefix3(), bc.bbCodeCS.SHOWME(), true);
                            else SetValue(bc.bbCodeCS.ADRPrefix3(), bc.bbCodeCS.SHOWME(), false);
                        }
                    }
                }

                #endregion
                    
            // Third page: driver details, the three free-text inputs and the user block.
            AddBlock(bc.bbCodeCS.Strana3());

                bbReports.SetHeadDriverInfo(this, driver);

                // Each of the three input fields is filled through rXXX.SetValueNoEmpty under its
                // own key.
                rXXX.SetValueNoEmpty(this, driver, bc.bbCodeCS.Report1Input7());
                rXXX.SetValueNoEmpty(this, driver, bc.bbCodeCS.Report1Input8());
                rXXX.SetValueNoEmpty(this, driver, bc.bbCodeCS.Report1Input9());

                r9XX.UserSet(this, logger);

            // Closing block added last, after all page content.
            AddBlock(bc.bbCodeCS.StranaK());
        }

        /// <summary>
        /// Every condition is checked in turn with no else, so an item whose name or LockID matches
        /// several of them triggers each matching action; one redraw follows at the end.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            #region Common

            if (item.Name == bc.bbCodeCS.EDIT1())
                DoReportEvent(bc.bbCodeCS.HandlerEdit1(), null);

            if (item.Name == bc.bbCodeCS.EDIT2())
                DoReportEvent(bc.bbCodeCS.HandlerEdit2(), null);

            // The edit handlers only raise events; the changed flags set here make the next
            // UpdateReport reload the co-driver, car or trailer.
            if (item.Name == bc.bbCodeCS.Report1Edit1())
            {
                DoReportEvent(bc.bbCodeCS.HandlerRidic(), null);
                codriverchanged = true;
            }

            if (item.Name == bc.bbCodeCS.Report1Edit2())
            {
                DoReportEvent(bc.bbCodeCS.HandlerKola(), null);
                carchanged = true;
            }

            if (item.Name == bc.bbCodeCS.Report1Edit3())
            {
                DoReportEvent(bc.bbCodeCS.HandlerPrivez(), null);
                trailerchanged = true;
            }

            if (item.Name == bc.bbCodeCS.KONTROLA())
                DoReportEvent(bc.bbCodeCS.HandlerKontrolor(), null);

            if (item.Name == bc.bbCodeCS.CJ())
                DoReportEvent(bc.bbCodeCS.HandlerKontrola(), null);

            // Stores kontrola's FRM_NAZEV, FRM_ULICE, FRM_MESTO and FRM_PSC joined by the
            // Report1Edit5 separator; PLACE2 writes under Report1Edit4 and PLACE1 under
            // Report1Edit6.
            if (item.Name == bc.bbCodeCS.PLACE2())
            {
                driver.Params.SetString(bc.bbCodeCS.Report1Edit4(), kontrola.FRM_NAZEV + bc.bbCodeCS.Report1Edit5() + kontrola.FRM_ULICE + bc.bbCodeCS.Report1Edit5() + kontrola.FRM_MESTO + bc.bbCodeCS.Report1Edit5() + kontrola.FRM_PSC);
            }

            if (item.Name == bc.bbCodeCS.PLACE1())
            {
                driver.Params.SetString(bc.bbCodeCS.Report1Edit6(), kontrola.FRM_NAZEV + bc.bbCodeCS.Report1Edit5() + kontrola.FRM_ULICE + bc.bbCodeCS.Report1Edit5() + kontrola.FRM_MESTO + bc.bbCodeCS.Report1Edit5() + kontrola.FRM_PSC);
            }

            if (item.Name == bc.bbCodeCS.CASboth())
                bbReports.Execute(bc.bbResourceMS.NKA());

            if (item.Name == bc.bbCodeCS.CASboth2() || item.Name == bc.bbCodeCS.CASfrom())
                bbReports.Execute(bc.bbResourceMS.AKN());

            if (item.Name == bc.bbCodeCS.CASboth3() || item.Name == bc.bbCodeCS.CASfrom2())
                bbReports.Execute(bc.bbResourceMS.ANK());

            // STAMP stores the current time under STAMPK, a field whose LockID is STAMPK is edited
            // through r9XX.XDate, and STAMPC clears it.
            if (item.Name == bc.bbCodeCS.STAMP())
                kontrola.Params.SetDateTime(bc.bbCodeCS.STAMPK(), DateTime.Now);

            if (item.LockID == bc.bbCodeCS.STAMPK())
                r9XX.XDate(kontrola, item.LockID, bc.bbCodeCS.Report1Input1());

            if (item.Name == bc.bbCodeCS.STAMPC())
                r9XX.XDateClear(kontrola, bc.bbCodeCS.STAMPK());

            // The JUDGEKU and LKD texts are stored on the user record, so these handlers go
            // through the database helpers and set loggerchanged.
            if (item.Name == bc.bbCodeCS.JUDGEKU())
                rXXX.XTextDB(info, logger, item.Name, ref loggerchanged);

            if (item.Name == bc.bbCodeCS.Report1Edit4())
                rXXX.XText(driver, item.Name);

            if (item.Name == bc.bbCodeCS.Report1Edit6())
                rXXX.XText(driver, item.Name);

            if (item.Name == bc.bbCodeCS.Report1Input7())
                rXXX.XText(driver, item.Name);

            if (item.Name == bc.bbCodeCS.Report1Input8())
                rXXX.XText(driver, item.Name);

            if (item.Name == bc.bbCodeCS.Report1Input9())
                rXXX.XText(driver, item.Name);

            if (item.Name == bc.bbCodeCS.JUDGENKU())
                rXXX.XTextDB(info, logger, bc.bbCodeCS.LKD(), ref loggerchanged);

            if (item.Name == bc.bbCodeCS.JUDGECLE())
                r9XX.ItemDeleteDB(info, logger, bc.bbCodeCS.LKD(), ref loggerchanged);

            // Adding appends the new item at the end, saves the whole list to KELSbb and marks the
            // totals stale; a cancelled dialog changes nothing.
            if (item.Name == bc.bbCodeCS.ADRSuffix1() || item.Name == bc.bbCodeCS.ADRPrefix3())
            {
                using (var frmadr = new frmADRItem())
                {
                    if (frmadr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        unItems.Add(new ADRItem(frmadr.UNNumber, frmadr.Pack, frmadr.Many, frmadr.Unit));
                        driver.Params.SetString(bc.bbCodeCS.KELSbb(), bbReports.GetADRStringItems(unItems));
                        adrchanged = false;
                    }
                }
            }

            if (item.Name == bc.bbCodeCS.ADRPrefix2())
            {
                // int.Parse throws if LockID is not a number; the index is valid because each list
                // change is followed by a redraw that renumbers every row.
                int index = int.Parse(item.LockID);

                using (var frmadr = new frmADRItem(unItems[index]))
                {
                    if (frmadr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Removing and inserting at the same index replaces the item in place, so
                        // row order stays as it was.
                        unItems.RemoveAt(index);
                        unItems.Insert(index, new ADRItem(frmadr.UNNumber, frmadr.Pack, frmadr.Many, frmadr.Unit));

                        driver.Params.SetString(bc.bbCodeCS.KELSbb(), bbReports.GetADRStringItems(unItems));
                        adrchanged = false;
                    }
                }
            }

            if (item.Name == bc.bbCodeCS.ADRSuffix2())
            {
                int index = int.Parse(item.LockID);

                // After a removal the saved string and the redraw renumber the remaining rows, so
                // no row keeps an index that is now shifted.
                unItems.RemoveAt(index);

                driver.Params.SetString(bc.bbCodeCS.KELSbb(), bbReports.GetADRStringItems(unItems));
                adrchanged = false;
            }

            if (item.Name == bc.bbCodeCS.Report1Cond())
                rXXX.XCheck(driver, bc.bbCodeCS.CONDCHK());

            if (item.Name == bc.bbCodeCS.Report1Cond2())
                rXXX.XCheck(driver, bc.bbCodeCS.CONDCHK());

            // The three CHRA fields act as one choice: checking one clears the other two. ERRB,
            // ERRN and Report1Cond1 below work the same way.
            if (item.Name == bc.bbCodeCS.CHRAD())
                r9XX.XCheckOtherClear(driver, item.Name, new string[] { bc.bbCodeCS.CHRAU(), bc.bbCodeCS.CHRAN() });

            if (item.Name == bc.bbCodeCS.CHRAU())
                r9XX.XCheckOtherClear(driver, item.Name, new string[] { bc.bbCodeCS.CHRAD(), bc.bbCodeCS.CHRAN() });

            if (item.Name == bc.bbCodeCS.CHRAN())
                r9XX.XCheckOtherClear(driver, item.Name, new string[] { bc.bbCodeCS.CHRAD(), bc.bbCodeCS.CHRAU() });

            // Toggles a field tagged ADRLock1. TrimEnd removes every trailing 'K' from the name to
            // get the base key for related fields. Checking clears the base plus ADRSuffix field;
            // unchecking clears the base plus ADRPrefix field.
            if (item.LockID == bc.bbCodeCS.ADRLock1())
            {
                if (driver.Params.GetString(item.Name) == string.Empty)
                {
                    driver.Params.SetString(item.Name, bc.bbCodeCS.CHKD());
                    driver.Params.SetString(item.Name.TrimEnd('K') + bc.bbCodeCS.ADRSuffix(), string.Empty);
                }
                else
                {
                    driver.Params.SetString(item.Name, string.Empty);
                    driver.Params.SetString(item.Name.TrimEnd('K') + bc.bbCodeCS.ADRPrefix(), string.Empty);
                }
            }

            // For ADRLock2, checking also sets the base plus ADRSign field to CHKD and clears the
            // base plus ADRSuffix field; unchecking clears only the clicked field.
            if (item.LockID == bc.bbCodeCS.ADRLock2())
            {
                if (driver.Params.GetString(item.Name) == string.Empty)
                {
                    driver.Params.SetString(item.Name, bc.bbCodeCS.CHKD());
                    driver.Params.SetString(item.Name.TrimEnd('P') + bc.bbCodeCS.ADRSign(), bc.bbCodeCS.CHKD());
                    driver.Params.SetString(item.Name.TrimEnd('P') + bc.bbCodeCS.ADRSuffix(), string.Empty);
                }
                else
                {
                    driver.Params.SetString(item.Name, string.Empty);
                }
            }

            // For ADRLock3, checking clears the base plus ADRSign and base plus ADRPrefix fields;
            // unchecking clears only the clicked field.
            if (item.LockID == bc.bbCodeCS.ADRLock3())
            {
                if (driver.Params.GetString(item.Name) == string.Empty)
                {
                    driver.Params.SetString(item.Name, bc.bbCodeCS.CHKD());
                    driver.Params.SetString(item.Name.TrimEnd('N') + bc.bbCodeCS.ADRSign(), string.Empty);
                    driver.Params.SetString(item.Name.TrimEnd('N') + bc.bbCodeCS.ADRPrefix(), string.Empty);
                }
                else
                {
                    driver.Params.SetString(item.Name, string.Empty);
                }
            }

            if (item.Name == bc.bbCodeCS.Report1Cond1())
                r9XX.XCheckOtherClear(driver, item.Name, new string[] { bc.bbCodeCS.ERRB(), bc.bbCodeCS.ERRN() });

            if (item.Name == bc.bbCodeCS.ERRB())
                r9XX.XCheckOtherClear(driver, item.Name, new string[] { bc.bbCodeCS.Report1Cond1(), bc.bbCodeCS.ERRN() });

            if (item.Name == bc.bbCodeCS.ERRN())
                r9XX.XCheckOtherClear(driver, item.Name, new string[] { bc.bbCodeCS.Report1Cond1(), bc.bbCodeCS.ERRB() });

            if (item.Name == bc.bbCodeCS.HELP1())
                rXXX.XHelp(bc.bbCodeCS.ADRReport1(), ref needhelp);

            if (item.Name == bc.bbCodeCS.JUDGEINFO())
                rXXX.XHelp(bc.bbCodeCS.ADRReport2(), ref needhelp);

            #endregion

            // Each click is followed by a full redraw unless a help handler set needhelp, in which
            // case the flag is reset and the report is left as drawn.
            if (!needhelp) UpdateReport();
            else needhelp = false;
        }

        #endregion
    }
}
