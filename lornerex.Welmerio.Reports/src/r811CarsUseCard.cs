/*
 * Tabulates the periods in which each tachograph card was used in the control's vehicles, split
 * into cards of the control's drivers and other cards. For each vehicle, the cards recorded by the
 * vehicle unit are sorted by Exist into driverCards or otherCards. Each driver's downloaded card
 * files are then folded into driverCards. ProcessObject keeps one entry per holder name and card
 * number and recomputes its start and end from every matching record. Both lists are sorted by
 * name and card number and rendered as two tables. Clicking a row with a card key opens a detail
 * preview without rebuilding this report.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Základní sestava kontroly - tachodata driver card a veh - follow tachosoubory c.811
    /// </summary>
    public partial class r811CarsUseCard : milaBexReport
    {
        /// <summary>
        /// Control supplied by the report parameters; when it is null, MakeReport builds nothing.
        /// </summary>
        private bbKONTROLA kontrola;
        private bbDBAppInfo info;
        private bbKONTROLAUZIVATEL user;
        /// <summary>
        /// Passed by ref to FirstInitText and XTextDB; when true at the start of a rebuild, the
        /// text is written through r9XX.UpdateUser.
        /// </summary>
        private bool textChanged;
        /// <summary>
        /// Set after the detail preview or the message box so that the following rebuild in
        /// ActiveItemClicked is skipped once.
        /// </summary>
        private bool skipUpdate;
        /// <summary>
        /// Per-row result of the overlap test against the previous driver-card row.
        /// </summary>
        private bool overlap;

        /// <summary>
        /// One NormInterval per card of a control driver. GROUP holds the holder name, NormKod the
        /// card number, and Note and Note1 the vehicle plates tied to the start and end.
        /// </summary>
        List<NormInterval> driverCards = new List<NormInterval>();
        /// <summary>
        /// Cards seen in the vehicles that Exist did not match to any driver of the control.
        /// </summary>
        List<NormInterval> otherCards = new List<NormInterval>();
        /// <summary>
        /// Group, card number and end of the previously rendered driver-card row; DoUpdateReport
        /// resets all three before each build.
        /// </summary>
        string lastGroup = string.Empty;
        string lastCardNumber = string.Empty;
        DateTime lastEnd = DateTime.MinValue;

        TG_WAIT wait = new TG_WAIT();
        /// <summary>
        /// bbKONTROLARIDICI records loaded in MakeReport; also used by Exist to classify cards.
        /// </summary>
        object[] drivers;
        /// <summary>
        /// bbKONTROLAVOZIDLA records; sorted on rebuild and passed to the detail report on row
        /// click.
        /// </summary>
        object[] vehicles;

        #region PriConstructors
        public r811CarsUseCard()
            : base()
		{

		}

        /// <summary>
        /// Loads the template at construction instead of waiting for MakeReport.
        /// </summary>
        public r811CarsUseCard(bbLng lng)
        { 
            LoadTemplate();
        }

        /// <summary>
        /// Loads the layout resource named by Settings.ReportR811CarsUseCard and localizes it for
        /// this report type.
        /// </summary>
        private void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(Settings.ReportR811CarsUseCard);
            Template.Localize(GetType());
        }

        #endregion PriConstructors

        #region pi
        public override string ReportID
        {
            get { return bbReportParamsFiro.R811CarsUseCard; }
        }

        public override string ReportName
        {
            get { return REPLNG.r811CarsUseCard; }      //"Souhrnné výkony řidičských karet a vozidel"
        }

        public override string ReportDescription
        {
            get { return REPLNG.r811note; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpKontrolaVsechVozidel(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { bbReportParamsFiro.R810DriversNoDataWork }; }        //Kontroly
        }

        public override Image ReportIcon
        {
            get { return Resources.Peripherie_O2_PCS_PC10152519; }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
				       	{
				       		milaBexReportParams.ReportParamType.AppInfo,
				       		milaBexReportParams.ReportParamType.Kontrola
				       	};
            }
        }

        #endregion
 
        #region PrOther

        /// <summary>
        /// Loads the user, the vehicles and the drivers of the control with one commander, seeds
        /// texts on the first build, then reloads the template and builds.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            info = reportparams.Info;
            kontrola = reportparams.Kontrola;
            if (kontrola == null) return;

            using (var cmd = info.Database.CreateCommander())     //objekty
            {
                user = r9XX.LoadUser(cmd, kontrola);

                vehicles = bbKONTROLAVOZIDLA.Load(cmd, kontrola.ID_KONTROLA);

                drivers = bbKONTROLARIDICI.Load(cmd, kontrola.ID_KONTROLA);

                // The flag key ReportID + bbStorage.Checked makes the text seeding happen only
                // once per control.
                if (kontrola.Params.GetString(ReportID + bbStorage.Checked) == string.Empty)       //check - jen poprve
                {
                    r9XX.FirstInitText(info, kontrola, user, new string[] { bbReportParamsFiro.XText, bbReportParamsFiro.R810DriversNoDataXText1 }, ref textChanged);
                    kontrola.Params.SetString(ReportID + bbStorage.Checked, bbStorage.True);
                }
            }

            LoadTemplate();
            UpdateReport();
        }

     
        public void UpdateReport()
        {
            try
            {
                DoUpdateReport();
            }
            finally
            {
                wait.Hide();
            }
        }

        /// <summary>
        /// Provede nové sestavení sestavy. Do dat je automaticky přidána Hlavička
        /// </summary>
        public void DoUpdateReport()
        {
            // Rebuilds reuse this instance. Without clearing the lists and resetting the
            // previous-row state, rows would repeat, intervals would merge with the last build's
            // values, and the first row could be compared with the last build's final row.
            Pages.ClearDocument();
            driverCards.Clear();
            otherCards.Clear();

            lastGroup = string.Empty;
            lastCardNumber = string.Empty;
            lastEnd = DateTime.MinValue;

            if (textChanged)
                r9XX.UpdateUser(info, ref user, ref textChanged);         //update user: zapis do db xtext
            // Cancellation is enabled before the vehicle loop, which checks wait.STORNO once per
            // vehicle.
            wait.StornoEnable();

            AddBlock(bbReportBlocks.Head);      //Hlavička
            r9XX.UserSet(this, user);     //set user
            r9XX.SetValue(this, user, bbReportParamsFiro.R810DriversNoDataXText1);

            SetValue(bbReportBlocksFiro.FirmaCJ, bbReportBlocks.Text, kontrola.CJ);
            r9XX.UserSet(this, user);     //set user
            SetValue(bbReportBlocksFiro.FirmaName, bbReportBlocks.Text, kontrola.FRM_NAZEV);

            AddBlock(bbReportBlocks.Foot);
            rXXX.FootService(this, info);

            //Obsluha dat.
            bbPropertyComparer czc = new bbPropertyComparer();
            using (var cmd = info.Database.CreateCommander())
            {
                // Vehicles are sorted by SPZ, so cards are collected in plate order.
                czc.Add(nameof(bbKONTROLAVOZIDLA.SPZ), true);
                vehicles = czc.SortArray(vehicles);

                //vozidla
                int i1 = 0;
                foreach (bbKONTROLAVOZIDLA item in vehicles)
                {
                    // Progress is logged before the cancel check, and a cancel returns before any
                    // table is added.
                    wait.Log(item.SPZ, 0, vehicles.Length, i1++);
                    if (wait.STORNO) { return; }


                    //start
                    DateTime start = new DateTime();
                    DateTime stop = new DateTime();

                    // Each vehicle's own CAS_OD and CAS_DO are used only if they fall after
                    // 1900-01-01; otherwise the control's range applies. For example, an unset
                    // DateTime.MinValue falls back to kontrola.CAS_OD.
                    if (item.CAS_OD > new DateTime(1900, 1, 1))
                    {
                        start = item.CAS_OD;
                    }
                    else
                    {
                        start = kontrola.CAS_OD;
                    }

                    if (item.CAS_DO > new DateTime(1900, 1, 1))
                    {
                        stop = item.CAS_DO;
                    }
                    else
                    {
                        stop = kontrola.CAS_DO;
                    }


                    // Čtení vozidel.
                    var w = new bbDataIVVozidlo();
                    // Loads the vehicle unit downloads for this vehicle and range within the
                    // control.
                    w.Load(cmd, start, stop, item.ID_VOZIDLA, kontrola.ID_KONTROLA, false);
                    foreach (bbDigitachImportII read in w.VycteniVozidel)
                    {
                        foreach (bbDigitachKartaVeVozidle kvv in read.Ridici.KartyVeVozidle)
                        {
                            // Cards matching a control driver go to driverCards and all others to
                            // otherCards, each tagged with this vehicle's plate.
                            if (Exist(drivers, kvv))
                            {
                                ProcessObject(driverCards, kvv, item.SPZ);
                            }
                            else
                            {
                                ProcessObject(otherCards, kvv, item.SPZ);
                            }
                        }
                    }
                }

                //drivers
                DateTime _start = new DateTime();
                DateTime _stop = new DateTime();

                foreach (bbKONTROLARIDICI di in drivers)
                {
                    //start
                    if (di.CAS_OD > new DateTime(1900, 1, 1))
                    {
                        _start = di.CAS_OD;
                    }
                    else
                    {
                        _start = kontrola.CAS_OD;
                    }

                    // Same rule as for the start: a date not after 1900-01-01 falls back to the
                    // control's CAS_DO.
                    if (di.CAS_DO > new DateTime(1900, 1, 1))
                    {
                        _stop = di.CAS_DO;
                    }
                    else
                    {
                        _stop = kontrola.CAS_DO;
                    }


                    var w = new bbDataIVRidic();
                    // Loads the driver's card downloads for the resolved range within the control.
                    w.Load(cmd, _start, _stop, di.ID_RIDICI, kontrola.ID_KONTROLA);

                    // Slity - importu.
                    foreach (var read in w.VycteniKaret.Items)
                    {
                        // Import.
                        var i = read.GetImport();
                        // Each card download is folded into driverCards by holder name and card
                        // number, using its DataRange as the interval.
                        ProcessObject(driverCards, i);
                    }
                }

                // Sorts by holder name, then card number. Rows for cards of the same holder become
                // adjacent, which the overlap test below needs.
                driverCards.Sort((c, d) =>
                {
                    int result = c.GROUP.CompareTo(d.GROUP);
                    if (result == 0) result = c.NormKod.CompareTo(d.NormKod);
                    return result;
                });

                otherCards.Sort((c, d) =>
                {
                    int result = c.GROUP.CompareTo(d.GROUP);
                    if (result == 0) result = c.NormKod.CompareTo(d.NormKod);
                    return result;
                });

                AddBlock(bbReportBlocksFiro.CardCars);      //add - drivers
                foreach (var norm in driverCards)
                {
                    // Flags a row whose holder matches the previous row and whose card number
                    // matches except for its last two characters, when the previous row ends after
                    // this row starts. Example: previous card "ABC01" ending at 10:00 and this
                    // card "ABC02" starting at 09:00 overlap. Because && short-circuits, Remove on
                    // lastCardNumber runs only after the group matches.
                    if (lastGroup == norm.GROUP && lastCardNumber.Remove(lastCardNumber.Length - 2) == norm.NormKod.Remove(norm.NormKod.Length - 2) && lastEnd > norm.CAS_OD)  //rozdíl pokud jsou 2 karty téhož řidiče v kontrole
                    {
                        overlap = true;
                    }
                    else
                    {
                        overlap = false;
                    }

                    AddBlock(bbReportParamsFiro.Table_row);
                    SetValue(bbReportParamsFiro.Table_row, bbReportBlocks.Text, norm.GROUP);
                    SetValue(bbReportParamsFiro.Table_row2, bbReportBlocks.Text, norm.NormKod);

                    // Overlapping rows get both time columns in red.
                    if (overlap)
                    {
                        SetValue(bbReportParamsFiro.Table_row3, bbReportBlocks.Color, Color.Red);
                        SetValue(bbReportParamsFiro.Table_row4, bbReportBlocks.Color, Color.Red);

                        // A stored start plate adds the plate and an asterisk to the start time
                        // and makes the detail cell visible, carrying the card number under the
                        // card key.
                        if (norm.Note != string.Empty)
                        {
                            SetValue(bbReportParamsFiro.Table_row3, bbReportBlocks.Text, norm.CAS_OD.ToString() + " " + norm.Note + " *");
                            SetValue(bbReportBlocksFiro.Table_cell_row, bbReportBlocks.Visible, true);
                            SetValue(bbReportBlocksFiro.Table_cell_row, bbReportBlocksFiro.Table_cell__Card_key, norm.NormKod);
                        }
                        else
                        {
                            SetValue(bbReportParamsFiro.Table_row3, bbReportBlocks.Text, norm.CAS_OD.ToString());
                            SetValue(bbReportBlocksFiro.Table_cell_row, bbReportBlocks.Visible, false);
                        }

                        // In the overlap branch, the end plate is shown only when Note1 is
                        // non-empty, independently of Note.
                        if (norm.Note1 != string.Empty)
                        {
                            SetValue(bbReportParamsFiro.Table_row4, bbReportBlocks.Text, norm.CAS_DO.ToString() + " " + norm.Note1 + " *");
                        }
                        else
                        {
                            SetValue(bbReportParamsFiro.Table_row4, bbReportBlocks.Text, norm.CAS_DO.ToString());
                        }
                    }
                    else
                    {
                        // Outside the overlap branch, a non-empty Note decides both columns; the
                        // end column is then suffixed with Note1 and an asterisk.
                        if (norm.Note != string.Empty)
                        {
                            SetValue(bbReportParamsFiro.Table_row3, bbReportBlocks.Text, norm.CAS_OD.ToString() + " " + norm.Note + " *");
                            SetValue(bbReportParamsFiro.Table_row4, bbReportBlocks.Text, norm.CAS_DO.ToString() + " " + norm.Note1 + " *");
                            SetValue(bbReportBlocksFiro.Table_cell_row, bbReportBlocks.Visible, true);
                            SetValue(bbReportBlocksFiro.Table_cell_row, bbReportBlocksFiro.Table_cell__Card_key, norm.NormKod);
                        }
                        else
                        {
                            SetValue(bbReportParamsFiro.Table_row3, bbReportBlocks.Text, norm.CAS_OD.ToString());
                            SetValue(bbReportParamsFiro.Table_row4, bbReportBlocks.Text, norm.CAS_DO.ToString());
                            SetValue(bbReportBlocksFiro.Table_cell_row, bbReportBlocks.Visible, false);
                        }
                    }

                    // The previous-row state is updated after every row, so each row is compared
                    // only with the row directly before it.
                    lastGroup = norm.GROUP;
                    lastCardNumber = norm.NormKod;
                    lastEnd = norm.CAS_DO;

                }

                // The table of other cards uses the same cell layout without the overlap test.
                AddBlock(bbReportBlocksFiro.CardCars2);     //add - cars
                foreach (var norm in otherCards)
                {
                    AddBlock(bbReportParamsFiro.Table_row);
                    SetValue(bbReportParamsFiro.Table_row, bbReportBlocks.Text, norm.GROUP);
                    SetValue(bbReportParamsFiro.Table_row2, bbReportBlocks.Text, norm.NormKod);

                    if (norm.Note != string.Empty)
                    {
                        SetValue(bbReportParamsFiro.Table_row3, bbReportBlocks.Text, norm.CAS_OD.ToString() + " " + norm.Note + " *");
                        SetValue(bbReportParamsFiro.Table_row4, bbReportBlocks.Text, norm.CAS_DO.ToString() + " " + norm.Note1 + " *");
                        SetValue(bbReportBlocksFiro.Table_cell_row, bbReportBlocks.Visible, true);
                        SetValue(bbReportBlocksFiro.Table_cell_row, bbReportBlocksFiro.Table_cell__Card_key, norm.NormKod);
                    }
                    else
                    {
                        SetValue(bbReportParamsFiro.Table_row3, bbReportBlocks.Text, norm.CAS_OD.ToString());
                        SetValue(bbReportParamsFiro.Table_row4, bbReportBlocks.Text, norm.CAS_DO.ToString());
                        SetValue(bbReportBlocksFiro.Table_cell_row, bbReportBlocks.Visible, false);
                    }
                }
            }
        }

        /// <summary>
        /// Zjistí, zda se karta vyskytuje v poli řidičů kontroly
        /// </summary>
        /// <param name="drivers">Pole řidičů kontroly</param>
        /// <param name="c">Karta ve vozidle z tachografu</param>
        /// <returns></returns>
        public bool Exist(object[] drivers, bbDigitachKartaVeVozidle c)
        {
            // Matches on exact holder name and on card number with the last two characters removed
            // from both sides. The first hit returns true, and an empty array returns false.
            foreach (bbKONTROLARIDICI item in drivers)
            {
                if (item.STR_RIDIC == c.IWRecord.CardHolderName.ToString() && item.CISLOKARTY.Remove(item.CISLOKARTY.Length - 2) == c.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString().Remove(c.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString().Length - 2))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Vehicle-record overload, keyed by the DB driver name and the full card number. On a
        /// match, Note takes the plate when the new insertion is before the stored start, and Note1
        /// takes it when the new withdrawal is after the stored end. Start and end are then
        /// recomputed by rXXX.GetLowDate and GetHighDate. Example: a stored 08:00-12:00 entry and a
        /// new 07:00-11:00 insertion in plate B set Note to B.
        /// </summary>
        public void ProcessObject(List<NormInterval> list, bbDigitachKartaVeVozidle c, string car)
        {
            foreach (var norm in list)
            {
                if (norm.GROUP == c.Ridic.DBRidic.STR_RIDIC && norm.NormKod == c.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString())   //same
                {
                    if (norm.CAS_OD > c.IWRecord.CardInsertionTime.Value)
                    {
                        norm.Note = car;
                    }

                    if (norm.CAS_DO < c.IWRecord.CardWithdrawalTime.Value)
                    {
                        norm.Note1 = car;
                    }

                    norm.CAS_OD = rXXX.GetLowDate(norm.CAS_OD, c.IWRecord.CardInsertionTime.Value);
                    norm.CAS_DO = rXXX.GetHighDate(norm.CAS_DO, c.IWRecord.CardWithdrawalTime.Value);

                    // Returns after the first match, so a record updates at most one entry.
                    return;
                }
            }

            // A new entry starts with both Note and Note1 set to the current plate.
            list.Add(new NormInterval(
                c.IWRecord.CardInsertionTime.Value,
                c.IWRecord.CardWithdrawalTime.Value,
                c.Ridic.DBRidic.STR_RIDIC,
                c.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString(),
                car,
                car));
        }

        /// <summary>
        /// Card-download overload, keyed by the cardholder name and card number from the card
        /// identification. On a match, only the dates are recomputed from DataRange; Note and Note1
        /// stay unchanged.
        /// </summary>
        public void ProcessObject(List<NormInterval> list, bbDigitachImportII i)     //zpracuj data adresář
        {
            foreach (var norm in list)
            {
                if (norm.GROUP == i.Ridic.IdentifikaceKartyRidice.DriverCardHolderIdentification.CardHolderName.ToString() && norm.NormKod == i.Ridic.IdentifikaceKartyRidice.CardIdentification.CardNumber.ToString())
                {
                    norm.CAS_OD = rXXX.GetLowDate(norm.CAS_OD, i.DataRange.CAS_OD);
                    norm.CAS_DO = rXXX.GetHighDate(norm.CAS_DO, i.DataRange.CAS_DO);

                    return;
                }
            }

            // A new entry from a card download takes its interval from DataRange and holds no
            // plate.
            list.Add(new NormInterval(
                i.DataRange.CAS_OD,
                i.DataRange.CAS_DO,
                i.Ridic.IdentifikaceKartyRidice.DriverCardHolderIdentification.CardHolderName.ToString(),
                i.Ridic.IdentifikaceKartyRidice.CardIdentification.CardNumber.ToString(),
                string.Empty));
        }

        #endregion PrOther

        /// <summary>
        /// Returns an image only for the R810DriversNoDataImage name and null for every other name.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == bbReportParamsFiro.R810DriversNoDataImage)
                return Resources.Office_Log_Mini;

            return null;
        }

        /// <summary>
        /// Handles clicks. The XText1 item edits the report text. A table cell opens the
        /// r816CarsUseCardDetail preview for its LockID, or shows an information message when
        /// LockID is empty. Every other click rebuilds the report.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == bbReportParamsFiro.R810DriversNoDataXText1)
            {
                rXXX.XTextDB(info, user, bbReportParamsFiro.R810DriversNoDataXText1, ref textChanged);
            }

            if (item.Name == bbReportBlocksFiro.Table_cell_row)
            {
                if (item.LockID != string.Empty)
                {
                    using (var frm = new frmbbReportPreview(new r816CarsUseCardDetail(item.LockID, kontrola, info, user, vehicles), lornerex.Welmerio.Bussiness.bbStorage.TemporaryCSVFile))
                    {
                        frm.ShowDialog();
                        // The modal preview has closed by this point; the flag stops the rebuild
                        // that would otherwise follow.
                        skipUpdate = true;
                    }
                }
                else
                {
                    TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.iddrivererr, r100DokladLNG.OK, null);
                    skipUpdate = true;
                }
            }

            // A set skipUpdate suppresses exactly one rebuild and is then cleared.
            if (!skipUpdate)
            {
                UpdateReport();
            }
            else
            {
                skipUpdate = false;
            }
        }
    }
}
