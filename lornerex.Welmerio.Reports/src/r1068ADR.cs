/*
 * Builds an interactive report for a vehicle check that covers the driver, co-driver, car, trailer
 * and a list of ADR items, and reacts to clicks on its active items. MakeReport loads the user,
 * co-driver, car, trailer and their vehicle records through one database commander, runs a
 * one-time text setup, then reloads the template and calls UpdateReport. UpdateReport clears the
 * pages, refreshes any party whose id differs from the driver's current id or that a click flagged
 * as changed, recomputes ADR totals only when adrLoaded is false, and lays out the header, data,
 * ADR rows, footer and end blocks. ActiveItemClicked changes driver, kontrola or user params or
 * the ADR list according to the clicked item's Name or LockID, then rebuilds through UpdateReport
 * unless a help call set skipUpdate. The ADR list is held both in adrItems and serialised in the
 * driver's params, and each add, edit or delete rewrites that string and clears adrLoaded.
 */
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System.Collections.Generic;
using System;
using System.Drawing;
using lornerex.DBII;
using System.Windows.Forms;
using System.Text;

namespace lornerex.Welmerio.Reports
{
	public partial class r1068ADR : milaBexReport
	{
        bbKONTROLA kontrola;
		bbDBAppInfo appInfo;
		bbKONTROLAVOZIDLA car;
		bbKONTROLAVOZIDLA trailer;
		bbKONTROLARIDICI driver;
		bbKONTROLARIDICI coDriver;
		bbKONTROLAUZIVATEL user;

		bbVOZIDLO carVehicle;
		bbVOZIDLO trailerVehicle;
		/// <summary>
		/// Set through ref by the r9XX and rXXX user-text helpers; UpdateReport passes it to
		/// r9XX.UpdateUser when true.
		/// </summary>
		bool userChanged;
        bool coDriverChanged;
        /// <summary>
        /// Passed by ref to the r9XX co-driver loader and updater; UpdateReport compares it with
        /// driver.ID_KSPOLUJEZDEC and calls the update when they differ. carId and trailerId play
        /// the same role against ID_KVOZIDLO and ID_KPRIVES.
        /// </summary>
        long coDriverId;
        bool carChanged;
        long carId;
        bool trailerChanged;
        long trailerId;
        /// <summary>
        /// Set by rXXX.XHelp through ref; when true, ActiveItemClicked skips one rebuild and resets
        /// it.
        /// </summary>
        bool skipUpdate;

        /// <summary>
        /// False means the next UpdateReport must parse the ADR items from the driver's params and
        /// recompute all totals. It starts false, so the first rebuild always parses.
        /// </summary>
        bool adrLoaded;
        /// <summary>
        /// adrTotal sums the amounts of all items whatever their unit, while each unit total counts
        /// only items whose unit equals the matching key. An item with any other unit therefore
        /// appears in adrTotal alone.
        /// </summary>
        int adrTotal;
        int firstUnitTotal;
        int secondUnitTotal;
        int thirdUnitTotal;

        List<ADRItem> adrItems = new List<ADRItem>();

        public r1068ADR ()
		{
		}

		public r1068ADR (bbLng lng)
		{
			LoadTemplate ();
		}

		/// <summary>
		/// Replaces Template with a fresh copy from resources and localizes it for this type,
		/// discarding any blocks added earlier.
		/// </summary>
		void LoadTemplate ()
		{
			Template = bbReportItemDocument.LoadFromResource(ReportResources.Template);
			Template.Localize (GetType (), null);
		}
		#region Report Info
		public override string ReportID { get { return ReportKeys.ReportId; } }
		public override string ReportName { get { return (string)REPLNG.str902adr; } }
		public override string ReportDescription { get { return ReportKeys.ReportDescription; } }
		public override milaBexReportGroupInfo ReportGroup { get { return new grpPCR (); } }
		public override string[] WorkGroups { get { return new string[] { ReportKeys.WorkGroup }; } }
		protected override bool LanguageEnabledCode (string language) { return language == ReportKeys.LanguageCode; }
        
        public override Image ReportIcon { get { return ReportImages.Icon; } }

		/// <summary>
		/// MakeReport reads exactly these three values from the params: Info, Kontrola and
		/// KontrolaRidici.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams { get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici }; } }

		#endregion

		public override void MakeReport(milaBexReportParams reportparams)
		{
			appInfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
			driver = reportparams.KontrolaRidici;

			// A single commander serves all the loads below and is disposed when the block ends.
			using (bbDBCommander c = appInfo.Database.CreateCommander())
			{
				user = r9XX.LoadUser(c, kontrola);
				coDriver = r9XX.LoadCoDriver(c, driver, ref coDriverId);
				car = r9XX.LoadCar(c, driver, ref carId);
                trailer = r9XX.LoadTrailer(c, driver, ref trailerId);

                // When no car or trailer is loaded, the matching vehicle record is left as it was,
                // which is null on a first run.
                if (car != null)
                    carVehicle = bbVOZIDLO.LoadByID(c, car.ID_VOZIDLA);
                if (trailer != null)
                    trailerVehicle = bbVOZIDLO.LoadByID(c, trailer.ID_VOZIDLA);
            }

            // An empty value under ReportID plus InitSuffix marks a first run for this driver.
            // FirstInitText runs then, and the stored marker makes later runs skip it.
            if (driver.Params.GetString(ReportID + ReportKeys.InitSuffix) == string.Empty)
			{
				r9XX.FirstInitText(appInfo, kontrola, user, new string[] { ReportKeys.UserNoteKey, ReportKeys.UserTextItem }, ref userChanged);
				driver.Params.SetString(ReportID + ReportKeys.InitSuffix, ReportKeys.CheckedValue());
			}

            // The template is reloaded after the data is loaded, so each MakeReport starts from a
            // clean template.
            LoadTemplate();
			UpdateReport();
		}

		public void UpdateReport ()
		{
			// Each call rebuilds the pages from nothing, so every block below is appended again in
			// order.
			Pages.ClearDocument();
            
            if (userChanged == true)	r9XX.UpdateUser(appInfo, ref user, ref userChanged);
			// The first call handles a co-driver id that differs from the driver's. The second
			// handles a click that flagged the co-driver as changed. Both can run in one pass.
			if (coDriverId != driver.ID_KSPOLUJEZDEC) r9XX.UpdateCoDriver(appInfo, driver, ref coDriver, ref coDriverId, ref coDriverChanged);
			if ((coDriverChanged == true) && (coDriver != null)) r9XX.UpdateCoDriver(appInfo, driver, ref coDriver, ref coDriverId, ref coDriverChanged);
            if (carId != driver.ID_KVOZIDLO) r9XX.UpdateCar(appInfo, driver, ref car, ref carId, ref carChanged);

            // A flagged car change is applied only when a car is loaded, and its vehicle record is
            // then reloaded with a new commander.
            if ((carChanged == true) && (car != null))
            {
                r9XX.UpdateCar(appInfo, driver, ref car, ref carId, ref carChanged);
                using (bbDBCommander c = appInfo.Database.CreateCommander())
                {
                    carVehicle = bbVOZIDLO.LoadByID(c, car.ID_VOZIDLA);
                }
            }

            // When the trailer id changed, the trailer is refreshed and its vehicle record is
            // reloaded only if a trailer is still present.
            if (trailerId != driver.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(appInfo, driver, ref trailer, ref trailerId, ref trailerChanged);
                using (bbDBCommander c = appInfo.Database.CreateCommander())
                {
                    if (trailer != null)
                        trailerVehicle = bbVOZIDLO.LoadByID(c, trailer.ID_VOZIDLA);
                }
            }

            if ((trailerChanged == true) && (trailer != null))
            {
                r9XX.UpdateTrailer(appInfo, driver, ref trailer, ref trailerId, ref trailerChanged);
                using (bbDBCommander c = appInfo.Database.CreateCommander())
                {
                    trailerVehicle = bbVOZIDLO.LoadByID(c, trailer.ID_VOZIDLA);
                }
            }

            // Example: stored items of 10 in FirstUnit and 5 in ThirdUnit give adrTotal 15,
            // firstUnitTotal 10, secondUnitTotal 0 and thirdUnitTotal 5. An empty stored string
            // leaves adrItems as it was and all totals at zero.
            if (adrLoaded == false)
            {
                adrTotal = 0;
                firstUnitTotal = 0;
                secondUnitTotal = 0;
                thirdUnitTotal = 0;

                if (driver.Params.GetString(ReportKeys.AdrItemsKey) != string.Empty)
                {
                    adrItems = bbReports.GetADRItems(driver.Params.GetString(ReportKeys.AdrItemsKey));
                    foreach (ADRItem i in adrItems)
                    {
                        adrTotal = adrTotal + i.amount;
                        if (i.unit == ReportKeys.FirstUnit) firstUnitTotal = firstUnitTotal + i.amount;
                        if (i.unit == ReportKeys.SecondUnit) secondUnitTotal = secondUnitTotal + i.amount;
                        if (i.unit == ReportKeys.ThirdUnit) thirdUnitTotal = thirdUnitTotal + i.amount;
                    }
                }
                adrLoaded = true;
            }

			// The header carries the user's stored text and the check's reference number
			// kontrola.CJ.
			AddBlock(ReportKeys.HeaderBlock());
            SetValue(ReportKeys.UserTextItem, ReportKeys.TextProperty(), user.Params.GetString(ReportKeys.UserTextItem));
            SetValue(ReportKeys.ReferenceNumberItem, ReportKeys.TextProperty(), kontrola.CJ);

            AddBlock(ReportKeys.DataBlock);
            bbReports.SetHeadInfo(this, kontrola, user, driver, car);
            bbReports.SetHeadVeh(this, car);
            bbReports.SetHeadTTVehicle(this, trailer);
            bbReports.SetHeadFirm(this, kontrola);
            bbReports.SetHeadDriver(this, driver);
            bbReports.SetHeadVehTransp(this, coDriver);

            // With no items, the text item stays empty but visible and all three buttons are
            // hidden. Clicking the text opens the add dialog, because ActiveItemClicked treats
            // AdrTextItem like AdrAddItem.
            if (adrItems.Count == 0)
            {
                SetValue(ReportKeys.AdrTextItem, ReportKeys.TextProperty(), string.Empty);
                SetValue(ReportKeys.AdrTextItem, ReportKeys.VisibleProperty, true);
                SetValue(ReportKeys.AdrEditItem, ReportKeys.VisibleProperty, false);
                SetValue(ReportKeys.AdrDeleteItem, ReportKeys.VisibleProperty, false);
                SetValue(ReportKeys.AdrAddItem, ReportKeys.VisibleProperty, false);
            }
            else
            {
                for (int i = 0; i < adrItems.Count; i++)
                {
                    // A single item fills the first row itself. Its edit and delete buttons get
                    // index 0, and the add button is shown there because it is also the last row.
                    if (i == 0)
                    {
                        if (adrItems.Count == 1)
                        {
                            SetValue(ReportKeys.AdrTextItem, ReportKeys.TextProperty(), ReportKeys.AdrUnPrefix + adrItems[i].UN.ToString() + ReportKeys.AdrPackPrefix + adrItems[i].obalsk + ReportKeys.AdrAmountPrefix + adrItems[i].amount.ToString() + ReportKeys.AdrUnitSeparator + adrItems[i].unit);
                            SetValue(ReportKeys.AdrTextItem, ReportKeys.VisibleProperty, false);
                            // The edit and delete buttons carry the item's position in adrItems
                            // in LockID. The click handler finds the item again by that value.
                            SetValue(ReportKeys.AdrEditItem, ReportKeys.LockIdProperty, i.ToString());
                            SetValue(ReportKeys.AdrDeleteItem, ReportKeys.LockIdProperty, i.ToString());
                            SetValue(ReportKeys.AdrAddItem, ReportKeys.VisibleProperty, true);
                        }
                        else
                        {
                            // With several items, the first row becomes a summary of the unit
                            // totals. Units with zero totals are left out, and the separator
                            // appears only between parts that are present. Example: totals 0, 3
                            // and 2 give "3" plus SecondUnit, then the separator, then "2" plus
                            // ThirdUnit.
                            StringBuilder x = new StringBuilder();
                            if (firstUnitTotal > 0)
                            {
                                x.Append(firstUnitTotal.ToString() + ReportKeys.FirstUnit);
                                if (secondUnitTotal > 0) x.Append(ReportKeys.Separator + secondUnitTotal.ToString() + ReportKeys.SecondUnit);
                                if (thirdUnitTotal > 0) x.Append(ReportKeys.Separator + thirdUnitTotal.ToString() + ReportKeys.ThirdUnit);
                            }
                            else if (secondUnitTotal > 0)
                            {
                                x.Append(secondUnitTotal.ToString() + ReportKeys.SecondUnit);
                                if (thirdUnitTotal > 0) x.Append(ReportKeys.Separator + thirdUnitTotal.ToString() + ReportKeys.ThirdUnit);
                            }
                            else if (thirdUnitTotal > 0)
                            {
                                x.Append(thirdUnitTotal.ToString() + ReportKeys.ThirdUnit);
                            }

                            SetValue(ReportKeys.AdrTextItem, ReportKeys.TextProperty(), ReportKeys.AdrTotalPrefix + adrTotal.ToString() + ReportKeys.AdrTotalMiddle + x + ReportKeys.AdrTotalSuffix);
                            SetValue(ReportKeys.AdrTextItem, ReportKeys.VisibleProperty, false);
                            SetValue(ReportKeys.AdrAddItem, ReportKeys.VisibleProperty, false);
                            // The summary row's buttons get an empty LockID and are hidden, so
                            // they point at no item.
                            SetValue(ReportKeys.AdrEditItem, ReportKeys.LockIdProperty, string.Empty);
                            SetValue(ReportKeys.AdrDeleteItem, ReportKeys.LockIdProperty, string.Empty);
                            SetValue(ReportKeys.AdrEditItem, ReportKeys.VisibleProperty, false);
                            SetValue(ReportKeys.AdrDeleteItem, ReportKeys.VisibleProperty, false);

                            // Item 0 then gets its own row block after the summary, with index 0
                            // in its LockIDs.
                            AddBlock(ReportKeys.AdrRowBlock);
                            SetValue(ReportKeys.AdrTextItem, ReportKeys.TextProperty(), ReportKeys.AdrUnPrefix + adrItems[i].UN.ToString() + ReportKeys.AdrPackPrefix + adrItems[i].obalsk + ReportKeys.AdrAmountPrefix + adrItems[i].amount.ToString() + ReportKeys.AdrUnitSeparator + adrItems[i].unit);
                            SetValue(ReportKeys.AdrTextItem, ReportKeys.VisibleProperty, false);
                            SetValue(ReportKeys.AdrEditItem, ReportKeys.LockIdProperty, i.ToString());
                            SetValue(ReportKeys.AdrDeleteItem, ReportKeys.LockIdProperty, i.ToString());
                            SetValue(ReportKeys.AdrAddItem, ReportKeys.VisibleProperty, false);
                        }
                    }
                    else
                    {
                        AddBlock(ReportKeys.AdrRowBlock);
                        SetValue(ReportKeys.AdrTextItem, ReportKeys.TextProperty(), ReportKeys.AdrUnPrefix + adrItems[i].UN.ToString() + ReportKeys.AdrPackPrefix + adrItems[i].obalsk + ReportKeys.AdrAmountPrefix + adrItems[i].amount.ToString() + ReportKeys.AdrUnitSeparator + adrItems[i].unit);
                        SetValue(ReportKeys.AdrEditItem, ReportKeys.LockIdProperty, i.ToString());
                        SetValue(ReportKeys.AdrDeleteItem, ReportKeys.LockIdProperty, i.ToString());
                        // Only the last row shows the add button. With three items, it appears
                        // only for i == 2.
                        if ((i + 1) == adrItems.Count) SetValue(ReportKeys.AdrAddItem, ReportKeys.VisibleProperty, true); else SetValue(ReportKeys.AdrAddItem, ReportKeys.VisibleProperty, false);
                    }
                }
            }

            // The footer block follows the ADR rows, and the end block closes the page.
            AddBlock(ReportKeys.FooterBlock());
            bbReports.SetHeadDriverInfo(this, driver);
			rXXX.SetValueNoEmpty (this, driver, ReportKeys.NoteItem1);
			rXXX.SetValueNoEmpty (this, driver, ReportKeys.NoteItem2);
            r9XX.UserSet(this, user);
			AddBlock (ReportKeys.EndBlock);
		}


		/// <summary>
		/// Each test below is a separate if, so an item whose Name and LockID both match several
		/// conditions triggers each matching action before the one rebuild at the end.
		/// </summary>
		public override void ActiveItemClicked (bbReportItem item, object userParams)
		{
			if (item.Name == ReportKeys.EventItemA) DoReportEvent(ReportKeys.ReportEventA, null);
			if (item.Name == ReportKeys.EventItemB) DoReportEvent(ReportKeys.ReportEventB, null);

			// Raising the event and then setting the changed flag makes the rebuild at the end of
			// this method call the matching r9XX update routine.
			if (item.Name == ReportKeys.CoDriverItem) { DoReportEvent(ReportKeys.CoDriverEvent, null); coDriverChanged = true; }
			if (item.Name == ReportKeys.CarItem) { DoReportEvent(ReportKeys.CarEvent, null); carChanged = true; }
			if (item.Name == ReportKeys.TrailerItem) { DoReportEvent(ReportKeys.TrailerEvent, null); trailerChanged = true; }

			if (item.Name == ReportKeys.EventItemC) DoReportEvent(ReportKeys.ReportEventC, null);
			if (item.Name == ReportKeys.ReferenceNumberItem) DoReportEvent(ReportKeys.ReferenceNumberEvent, null);

			// Copies the firm name, street, city and postal code, joined with Separator, into a
			// driver param.
			if (item.Name == ReportKeys.CopyCompanyItem1)
				driver.Params.SetString(ReportKeys.CompanyText1, kontrola.FRM_NAZEV + ReportKeys.Separator + kontrola.FRM_ULICE + ReportKeys.Separator + kontrola.FRM_MESTO + ReportKeys.Separator + kontrola.FRM_PSC);
			if (item.Name == ReportKeys.CopyCompanyItem2)
				driver.Params.SetString(ReportKeys.CompanyText2, kontrola.FRM_NAZEV + ReportKeys.Separator + kontrola.FRM_ULICE + ReportKeys.Separator + kontrola.FRM_MESTO + ReportKeys.Separator + kontrola.FRM_PSC);

			if (item.Name == ReportKeys.DocumentItem1) bbReports.Execute(ReportResources.Document1);
            if (item.Name == ReportKeys.DocumentItem2 || item.Name == ReportKeys.DocumentItem2Alt) bbReports.Execute(ReportResources.Document2);
            if (item.Name == ReportKeys.DocumentItem3 || item.Name == ReportKeys.DocumentItem3Alt) bbReports.Execute(ReportResources.Document3);

            // Stores the current local time under DateKey in the check's params. Items whose
            // LockID is DateKey open r9XX.XDate, and ClearDateItem clears the date.
            if (item.Name == ReportKeys.SetDateNowItem) kontrola.Params.SetDateTime(ReportKeys.DateKey, System.DateTime.Now);
			if (item.LockID == ReportKeys.DateKey) r9XX.XDate(kontrola, item.LockID, ReportKeys.DateParam);
			if (item.Name == ReportKeys.ClearDateItem) r9XX.XDateClear(kontrola, ReportKeys.DateKey);

			if (item.Name == ReportKeys.UserTextItem) rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
			if (item.Name == ReportKeys.CompanyText1) rXXX.XText(driver, item.Name);
			if (item.Name == ReportKeys.CompanyText2) rXXX.XText(driver, item.Name);
			if (item.Name == ReportKeys.NoteItem1) rXXX.XText(driver, item.Name);
			if (item.Name == ReportKeys.NoteItem2) rXXX.XText(driver, item.Name);

			if (item.Name == ReportKeys.UserNoteItem) rXXX.XTextDB(appInfo, user, ReportKeys.UserNoteKey, ref userChanged);
			if (item.Name == ReportKeys.UserNoteDeleteItem) r9XX.ItemDeleteDB(appInfo, user, ReportKeys.UserNoteKey, ref userChanged);

            // On OK the new item is appended and the whole list is written back to the driver's
            // params. adrLoaded is cleared so the totals are rebuilt. Cancel changes nothing.
            if (item.Name == ReportKeys.AdrTextItem || item.Name == ReportKeys.AdrAddItem)
            {
                using (frmADRItem c = new frmADRItem())
                {
                    if (c.ShowDialog() == DialogResult.OK)
                    {
                        adrItems.Add(new ADRItem(c.UNNumber, c.Pack, c.Many, c.Unit));
                        driver.Params.SetString(ReportKeys.AdrItemsKey, bbReports.GetADRStringItems(adrItems));
                        adrLoaded = false;
                    }
                }
            }

            if (item.Name == ReportKeys.AdrEditItem)
            {
                // The index comes from the LockID that UpdateReport wrote for this row.
                int ix = int.Parse(item.LockID);

                using (frmADRItem c = new frmADRItem(adrItems[ix]))
                {
                    if (c.ShowDialog() == DialogResult.OK)
                    {
                        // Removing and then inserting at the same index replaces the item in
                        // place, so the order of the list stays the same.
                        adrItems.RemoveAt(ix);
                        adrItems.Insert(ix, new ADRItem(c.UNNumber, c.Pack, c.Many, c.Unit));
                        driver.Params.SetString(ReportKeys.AdrItemsKey, bbReports.GetADRStringItems(adrItems));
                        adrLoaded = false;
                    }
                }
            }

            if (item.Name == ReportKeys.AdrDeleteItem)
            {
                int ix = int.Parse(item.LockID);

                // Delete acts at once without a dialog. Later items shift down by one, and the
                // rebuild renumbers their LockIDs.
                adrItems.RemoveAt(ix);
                driver.Params.SetString(ReportKeys.AdrItemsKey, bbReports.GetADRStringItems(adrItems));
                adrLoaded = false;
            }

            // Both items toggle the same CheckKey value.
            if (item.Name == ReportKeys.CheckItemA) rXXX.XCheck(driver, ReportKeys.CheckKey);
			if (item.Name == ReportKeys.CheckItemB) rXXX.XCheck(driver, ReportKeys.CheckKey);

			// Each option in a group of three clears the other two through XCheckOtherClear, so at
			// most one stays checked.
			if (item.Name == ReportKeys.OptionA1) { r9XX.XCheckOtherClear(driver, item.Name, new string[] { ReportKeys.OptionA2, ReportKeys.OptionA3 }); }
			if (item.Name == ReportKeys.OptionA2) { r9XX.XCheckOtherClear(driver, item.Name, new string[] { ReportKeys.OptionA1, ReportKeys.OptionA3 }); }
			if (item.Name == ReportKeys.OptionA3) { r9XX.XCheckOtherClear(driver, item.Name, new string[] { ReportKeys.OptionA1, ReportKeys.OptionA2 }); }
			// Related items share a base name that ends in a letter. TrimEnd removes all trailing
			// K characters to get that base, then a suffix is added. Example: name "7K" addresses
			// "7" plus SuffixB. Checking a K item clears its B sibling, and unchecking it clears
			// its C sibling.
			if (item.LockID == ReportKeys.LockGroupK)
			{
				if (driver.Params.GetString(item.Name) == string.Empty)
				{
					driver.Params.SetString(item.Name, ReportKeys.CheckedValue());
					driver.Params.SetString(item.Name.TrimEnd('K') + ReportKeys.SuffixB, string.Empty);
				}
				else
				{
					driver.Params.SetString(item.Name, string.Empty);
					driver.Params.SetString(item.Name.TrimEnd('K') + ReportKeys.SuffixC, string.Empty);
				}
			}
			// Checking a P item also checks its A sibling and clears its B sibling. Unchecking
			// clears only the P item itself.
			if (item.LockID == ReportKeys.LockGroupP)
			{
				if (driver.Params.GetString(item.Name) == string.Empty)
				{
					driver.Params.SetString(item.Name, ReportKeys.CheckedValue());
					driver.Params.SetString(item.Name.TrimEnd('P') + ReportKeys.SuffixA, ReportKeys.CheckedValue());
					driver.Params.SetString(item.Name.TrimEnd('P') + ReportKeys.SuffixB, string.Empty);
				}
				else
				{
					driver.Params.SetString(item.Name, string.Empty);
				}
			}
			// Checking an N item clears its A and C siblings. Unchecking clears only the N item
			// itself.
			if (item.LockID == ReportKeys.LockGroupN)
			{
				if (driver.Params.GetString(item.Name) == string.Empty)
				{
					driver.Params.SetString(item.Name, ReportKeys.CheckedValue());
					driver.Params.SetString(item.Name.TrimEnd('N') + ReportKeys.SuffixA, string.Empty);
					driver.Params.SetString(item.Name.TrimEnd('N') + ReportKeys.SuffixC, string.Empty);
				}
				else
				{
					driver.Params.SetString(item.Name, string.Empty);
				}
			}

			if (item.Name == ReportKeys.OptionB1) { r9XX.XCheckOtherClear(driver, item.Name, new string[] { ReportKeys.OptionB2, ReportKeys.OptionB3 }); }
			if (item.Name == ReportKeys.OptionB2) { r9XX.XCheckOtherClear(driver, item.Name, new string[] { ReportKeys.OptionB1, ReportKeys.OptionB3 }); }
			if (item.Name == ReportKeys.OptionB3) { r9XX.XCheckOtherClear(driver, item.Name, new string[] { ReportKeys.OptionB1, ReportKeys.OptionB2 }); }

			// A help call can set skipUpdate, so the report is not rebuilt after showing help.
			if (item.Name == ReportKeys.HelpItem1) rXXX.XHelp(ReportKeys.HelpTopic1, ref skipUpdate);
            if (item.Name == ReportKeys.HelpItem2) rXXX.XHelp(ReportKeys.HelpTopic2, ref skipUpdate);

            // Every other click rebuilds the report. After a skip, the flag is reset so the next
            // click rebuilds again.
            if (this.skipUpdate == false) { UpdateReport(); } else { this.skipUpdate = false; }
		}
	}
}
