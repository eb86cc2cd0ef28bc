/*
 * Builds and redraws an interactive report page from a control record, its driver control record,
 * and the related user, co-driver, car and trailer records. It also lets the user edit a list of
 * ADR items that is kept as one string in the driver control's parameters. MakeReport must run
 * first: it stores the parameters, loads the related records and the template, and then calls
 * UpdateReport. UpdateReport clears the pages, resyncs any related record whose cached ID or
 * change flag differs, re-parses the item list when needed and fills the blocks. ActiveItemClicked
 * changes parameters, flags or the item list, then redraws through UpdateReport unless a help call
 * asked to skip.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Strings = a.bm;
using ReportResources = 춧.춌;
using AdrTools = lornerex.Welmerio.Reports.bbReports;
using ReportTools = 춧.췇;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// 1057 - Доставка опасных грузов - ADR - Информация для водителя
	/// </summary>
	public class r1057ADR : milaBexReport
	{
		#region Private Variables
		bbKONTROLA kontrola = null;
		bbDBAppInfo appInfo = null;
		bbKONTROLAVOZIDLA carControl = null;
		bbKONTROLAVOZIDLA trailerControl = null;
		bbKONTROLARIDICI driverControl = null;
		bbKONTROLARIDICI coDriverControl = null;
		bbKONTROLAUZIVATEL user = null;
		bbVOZIDLO car = null;
		bbVOZIDLO trailer = null;
		/// <summary>
		/// UpdateReport compares these flags and cached IDs against driverControl.
		/// ActiveItemClicked sets the flags, and each flag is passed by ref to its update helper
		/// together with its ID.
		/// </summary>
		bool userChanged = false;
		bool coDriverChanged = false;
		long coDriverID = 0;
		bool carChanged = false;
		long carID = 0;
		bool trailerChanged = false;
		long trailerID = 0;
		/// <summary>
		/// rXXX.XHelp sets this by ref. When it is true, the current click skips its redraw and the
		/// flag is reset.
		/// </summary>
		bool skipUpdate = false;

		/// <summary>
		/// False means UpdateReport must re-read adrItems from the stored string and recompute the
		/// four sums below. Every add, edit or delete sets it back to false.
		/// </summary>
		bool itemsLoaded = false;
		/// <summary>
		/// totalAmount sums all item amounts. The other three sum only items whose unit equals one
		/// of three fixed unit strings, so an item with any other unit counts in the total alone.
		/// </summary>
		int totalAmount = 0;
		int firstUnitAmount = 0;
		int secondUnitAmount = 0;
		int thirdUnitAmount = 0;

		/// <summary>
		/// Working copy of the items. Row indexes written into the report refer to positions in
		/// this list.
		/// </summary>
		List<ADRItem> adrItems = new List<ADRItem>();
		#endregion
		#region Constructror
		/// <summary>
		/// Leaves Template unset; MakeReport loads it before drawing.
		/// </summary>
		public r1057ADR()
		{
		}
		public r1057ADR(bbLng lng) : base()
		{
			LoadTemplate();
		}
		/// <summary>
		/// Loads the template from a resource and localizes it for this type. MakeReport calls it
		/// again so each run starts from a fresh template.
		/// </summary>
		void LoadTemplate()
		{
			this.Template = bbReportItemDocument.LoadFromResource(춧.췇.췪());
			this.Template.Localize(this.GetType(), null);
		}
		#endregion

		#region Override Property
		public override string ReportID
		{
			get { return Strings.춘췳(); }
		}
		public override string ReportName
		{
			get { return REPLNG.str902adr; }
		}
		public override string ReportDescription
		{
			get { return Strings.췧춚(); }
		}
		public override milaBexReportGroupInfo ReportGroup
		{
			get { return new grpExpired(); }
		}
		public override string[] WorkGroups
		{
			get { return new string[] { Strings.췉춰() }; }
		}
		protected override bool LanguageEnabledCode(string language)
		{
			// Only one language code enables this report.
			return (language == Strings.췳춟());
		}
		public override Image ReportIcon
		{
			get { return ReportResources.춆(); }
		}
		/// <summary>
		/// MakeReport reads exactly these three parameters: Info, Kontrola and KontrolaRidici.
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
		#endregion

		#region Util
		public override void MakeReport(milaBexReportParams reportparams)
		{
			appInfo = reportparams.Info;
			kontrola = reportparams.Kontrola;
			driverControl = reportparams.KontrolaRidici;

			// The IDs filled by ref here become the baseline that UpdateReport compares with
			// driverControl's current IDs. The vehicle records load only when their control record
			// was found.
			using (bbDBCommander BC = appInfo.Database.CreateCommander())
			{
				user = r9XX.LoadUser(BC, kontrola);
				coDriverControl = r9XX.LoadCoDriver(BC, driverControl, ref coDriverID);
				carControl = r9XX.LoadCar(BC, driverControl, ref carID);
				trailerControl = r9XX.LoadTrailer(BC, driverControl, ref trailerID);

				if (carControl != null)
				{
					car = bbVOZIDLO.LoadByID(BC, carControl.ID_VOZIDLA);
				}
				if (trailerControl != null)
				{
					trailer = bbVOZIDLO.LoadByID(BC, trailerControl.ID_VOZIDLA);
				}
			}

			// The key made of ReportID plus a fixed suffix marks first use per driver control
			// record. While it is empty, the user texts are seeded once and the key is filled, so
			// later runs skip this step.
			if (driverControl.Params.GetString(ReportID + Strings.춲췦()) == string.Empty)
			{
				r9XX.FirstInitText(appInfo, kontrola, user, new string[] { Strings.췗춦(), Strings.췰축() }, ref userChanged);
				driverControl.Params.SetString(ReportID + Strings.춲췦(), Strings.춐());
			}

			// Reloading the template before drawing ensures no blocks from an earlier run remain.
			LoadTemplate();
			UpdateReport();
		}
		/// <summary>
		/// Redraws everything from the current fields, so appInfo, kontrola, driverControl and user
		/// must already be set by MakeReport.
		/// </summary>
		public void UpdateReport()
		{
			this.Pages.ClearDocument();

			if (userChanged)
			{
				r9XX.UpdateUser(appInfo, ref user, ref userChanged);
			}

			// A differing ID means driverControl now points to another co-driver. The update call
			// reloads it and refreshes the cached ID by ref. Car and trailer follow the same
			// pattern, and a set change flag triggers another update call.
			if (coDriverID != driverControl.ID_KSPOLUJEZDEC)
			{
				r9XX.UpdateCoDriver(appInfo, driverControl, ref coDriverControl, ref coDriverID, ref coDriverChanged);
			}
			if (coDriverChanged && (coDriverControl != null))
			{
				r9XX.UpdateCoDriver(appInfo, driverControl, ref coDriverControl, ref coDriverID, ref coDriverChanged);
			}
			if (carID != driverControl.ID_KVOZIDLO)
			{
				r9XX.UpdateCar(appInfo, driverControl, ref carControl, ref carID, ref carChanged);
			}
			// The car's vehicle record is reloaded only in this branch, after its control record
			// has been refreshed.
			if (carChanged && (carControl != null))
			{
				r9XX.UpdateCar(appInfo, driverControl, ref carControl, ref carID, ref carChanged);
				using (bbDBCommander BC = appInfo.Database.CreateCommander())
				{
					car = bbVOZIDLO.LoadByID(BC, carControl.ID_VOZIDLA);
				}
			}
			if (trailerID != driverControl.ID_KPRIVES)
			{
				r9XX.UpdateTrailer(appInfo, driverControl, ref trailerControl, ref trailerID, ref trailerChanged);
				using (bbDBCommander BC = appInfo.Database.CreateCommander())
				{
					if (trailerControl != null)
						trailer = bbVOZIDLO.LoadByID(BC, trailerControl.ID_VOZIDLA);
				}
			}
			if (trailerChanged && (trailerControl != null))
			{
				r9XX.UpdateTrailer(appInfo, driverControl, ref trailerControl, ref trailerID, ref trailerChanged);
				using (bbDBCommander BC = appInfo.Database.CreateCommander())
				{
					trailer = bbVOZIDLO.LoadByID(BC, trailerControl.ID_VOZIDLA);
				}
			}
			// Example: two items with amounts 5 and 3, in the first and second unit, give
			// totalAmount 8, firstUnitAmount 5, secondUnitAmount 3 and thirdUnitAmount 0.
			if (!itemsLoaded)
			{
				totalAmount = 0;
				firstUnitAmount = 0;
				secondUnitAmount = 0;
				thirdUnitAmount = 0;

				// When the stored string is empty, adrItems is not reassigned and keeps its
				// current contents.
				if (driverControl.Params.GetString(Strings.췵췓()) != string.Empty)
				{
					adrItems = AdrTools.GetADRItems(driverControl.Params.GetString(Strings.췵췓()));

					foreach (ADRItem adr in adrItems)
					{
						totalAmount = totalAmount + adr.amount;

						if (adr.unit == Strings.췳춿())
						{
							firstUnitAmount = firstUnitAmount + adr.amount;
						}
						if (adr.unit == Strings.췳춋())
						{
							secondUnitAmount = secondUnitAmount + adr.amount;
						}
						if (adr.unit == Strings.췳췀())
						{
							thirdUnitAmount = thirdUnitAmount + adr.amount;
						}
					}
				}

				itemsLoaded = true;
			}

			AddBlock(Strings.춺춹());
			SetValue(Strings.췰축(), Strings.췥(), user.Params.GetString(Strings.췰축()));
			SetValue(Strings.췗췁(), Strings.췥(), kontrola.CJ);

			AddBlock(Strings.췎춞());
			AdrTools.SetHeadInfo(this, kontrola, user, driverControl, carControl);
			AdrTools.SetHeadVeh(this, carControl);
			AdrTools.SetHeadTTVehicle(this, trailerControl);
			AdrTools.SetHeadFirm(this, kontrola);
			AdrTools.SetHeadDriver(this, driverControl);
			AdrTools.SetHeadVehTransp(this, coDriverControl);

			// With no items, one empty row is drawn. A boolean property is set true on the row and
			// false on three other items.
			if (adrItems.Count == 0)
			{
				SetValue(Strings.췵췜(), Strings.췥(), string.Empty);
				SetValue(Strings.췵췜(), Strings.췊(), true);
				SetValue(Strings.췵췾(), Strings.췊(), false);
				SetValue(Strings.췵췍(), Strings.췊(), false);
				SetValue(Strings.췵췳(), Strings.췊(), false);
			}
			else
			{
				for (int i = 0; i < adrItems.Count; i++)
				{
					// A single item gets only its own row. With two or more items, the first pass
					// writes a summary row and then adds a block for item 0.
					if (i == 0)
					{
						if (adrItems.Count == 1)
						{
							// Joins the UN number, packing, amount and unit with fixed separators.
							// The index i is written onto the edit and delete items so a click can
							// find the item's position.
							SetValue(Strings.췵췜(), Strings.췥(), Strings.췵춫() + adrItems[i].UN + Strings.췵츅() + adrItems[i].obalsk + Strings.췵춌() + adrItems[i].amount + Strings.췧춾() + adrItems[i].unit);
							SetValue(Strings.췵췜(), Strings.췊(), false);
							SetValue(Strings.췵췾(), Strings.췖충(), i.ToString());
							SetValue(Strings.췵췍(), Strings.췖충(), i.ToString());
							SetValue(Strings.췵췳(), Strings.췊(), true);
						}
						else
						{
							// Lists only non-zero unit sums, in the order first, second, third,
							// with a separator between them. For example, sums of 0, 4 and 2 give
							// 4 with the second unit, the separator, then 2 with the third unit.
							StringBuilder SB = new StringBuilder();

							if (firstUnitAmount > 0)
							{
								SB.Append(firstUnitAmount + Strings.췳춿());

								if (secondUnitAmount > 0)
								{
									SB.Append(Strings.췍() + secondUnitAmount + Strings.췳춋());
								}
								if (thirdUnitAmount > 0)
								{
									SB.Append(Strings.췍() + thirdUnitAmount + Strings.췳췀());
								}
							}
							else
							{
								if (secondUnitAmount > 0)
								{
									SB.Append(secondUnitAmount + Strings.췳춋());
									if (thirdUnitAmount > 0)
									{
										SB.Append(Strings.췍() + thirdUnitAmount + Strings.췳췀());
									}
								}
								else
								{
									if (thirdUnitAmount > 0)
									{
										SB.Append(thirdUnitAmount + Strings.췳췀());
									}
								}
							}


							// The summary row shows the total followed by the breakdown. Its edit
							// and delete items get an empty index.
							SetValue(Strings.췵췜(), Strings.췥(), Strings.췵췥() + totalAmount + Strings.췗췅() + SB + Strings.췜츅());
							SetValue(Strings.췵췜(), Strings.췊(), false);
							SetValue(Strings.췵췳(), Strings.췊(), false);
							SetValue(Strings.췵췾(), Strings.췖충(), string.Empty);
							SetValue(Strings.췵췍(), Strings.췖충(), string.Empty);
							SetValue(Strings.췵췾(), Strings.췊(), false);
							SetValue(Strings.췵췍(), Strings.췊(), false);
							AddBlock(Strings.춍());
							SetValue(Strings.췵췜(), Strings.췥(), Strings.췵춫() + adrItems[i].UN + Strings.췵츅() + adrItems[i].obalsk + Strings.췵춌() + adrItems[i].amount + Strings.췧춾() + adrItems[i].unit);
							SetValue(Strings.췵췜(), Strings.췊(), false);
							SetValue(Strings.췵췾(), Strings.췖충(), i.ToString());
							SetValue(Strings.췵췍(), Strings.췖충(), i.ToString());
							SetValue(Strings.췵췳(), Strings.췊(), false);
						}
					}
					else
					{
						// Each further item gets its own block. As with a single item, only the
						// last row sets that boolean to true.
						AddBlock(Strings.춍());
						SetValue(Strings.췵췜(), Strings.췥(), Strings.췵춫() + adrItems[i].UN + Strings.췵츅() + adrItems[i].obalsk + Strings.췵춌() + adrItems[i].amount + Strings.췧춾() + adrItems[i].unit);
						SetValue(Strings.췵췾(), Strings.췖충(), i.ToString());
						SetValue(Strings.췵췍(), Strings.췖충(), i.ToString());

						if (i + 1 == adrItems.Count)
						{
							SetValue(Strings.췵췳(), Strings.췊(), true);
						}
						else
						{
							SetValue(Strings.췵췳(), Strings.췊(), false);
						}
					}
				}
			}

			// Draws the driver information block, two driver parameters through SetValueNoEmpty,
			// the user data and then the footer.
			AddBlock(Strings.췵춺());

			AdrTools.SetHeadDriverInfo(this, driverControl);
			rXXX.SetValueNoEmpty(this, driverControl, Strings.췵췖());
			rXXX.SetValueNoEmpty(this, driverControl, Strings.췵췰());

			r9XX.UserSet(this, user);

			//Footer
			AddBlock(Strings.춺춣());
		}
		/// <summary>
		/// Compares the clicked item's Name or LockID with fixed strings. The checks are separate
		/// ifs, so an item matching several runs each one, and the report is redrawn at the end
		/// unless skipUpdate was set.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, Object userParams)
		{
			if (item.Name == Strings.췏())
			{
				this.DoReportEvent(Strings.춯충(), null);
			}
			if (item.Name == Strings.축())
			{
				this.DoReportEvent(Strings.춯췐(), null);
			}
			// Setting the flag makes the next UpdateReport call the co-driver update again. The
			// car and trailer items below work the same way.
			if (item.Name == Strings.췔())
			{
				this.DoReportEvent(Strings.췻췃(), null);
				coDriverChanged = true;
			}
			if (item.Name == Strings.췗())
			{
				this.DoReportEvent(Strings.춤췸(), null);
				carChanged = true;
			}
			if (item.Name == Strings.췱())
			{
				this.DoReportEvent(Strings.춯춿(), null);
				trailerChanged = true;
			}
			if (item.Name == Strings.춌())
			{
				this.DoReportEvent(Strings.춯춋(), null);
			}
			if (item.Name == Strings.췗췁())
			{
				this.DoReportEvent(Strings.춯췀(), null);
			}

			// Stores the company name, street, city and postal code from kontrola as one
			// separator-joined string. The next item does the same under another key.
			if (item.Name == Strings.춴())
			{
				driverControl.Params.SetString(Strings.춳(), kontrola.FRM_NAZEV + Strings.췍() + kontrola.FRM_ULICE + Strings.췍() + kontrola.FRM_MESTO + Strings.췍() + kontrola.FRM_PSC);
			}
			if (item.Name == Strings.췆())
			{
				driverControl.Params.SetString(Strings.췇(), kontrola.FRM_NAZEV + Strings.췍() + kontrola.FRM_ULICE + Strings.췍() + kontrola.FRM_MESTO + Strings.췍() + kontrola.FRM_PSC);
			}

			if (item.Name == Strings.췵춻())
			{
				AdrTools.Execute(춧.췇.췓());
			}
			if ((item.Name == Strings.췵췊()) || (item.Name == Strings.췵춳()))
			{
				AdrTools.Execute(춧.췇.췜());
			}
			if ((item.Name == Strings.췵췇()) || (item.Name == Strings.췵춴()))
			{
				AdrTools.Execute(춧.췇.췾());
			}

			if (item.Name == Strings.춯춦())
			{
				kontrola.Params.SetDateTime(Strings.춺(), DateTime.Now);
			}
			// Matches on LockID rather than Name, so every item carrying that lock reaches the
			// date helper.
			if (item.LockID == Strings.춺())
			{
				r9XX.XDate(kontrola, item.LockID, Strings.췧췅());
			}
			if (item.Name == Strings.춻())
			{
				r9XX.XDateClear(kontrola, Strings.춺());
			}
			if (item.Name == Strings.췰축())
			{
				rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
			}
			if (item.Name == Strings.춳())
			{
				rXXX.XText(driverControl, item.Name);
			}
			if (item.Name == Strings.췇())
			{
				rXXX.XText(driverControl, item.Name);
			}
			if (item.Name == Strings.췵췖())
			{
				rXXX.XText(driverControl, item.Name);
			}
			if (item.Name == Strings.췵췰())
			{
				rXXX.XText(driverControl, item.Name);
			}
			if (item.Name == Strings.췰췕())
			{
				rXXX.XTextDB(appInfo, user, Strings.췗춦(), ref userChanged);
			}
			if (item.Name == Strings.췱춻())
			{
				r9XX.ItemDeleteDB(appInfo, user, Strings.췗춦(), ref userChanged);
			}

			// On OK, the new item is appended, the whole list is written back as one string, and
			// itemsLoaded is cleared so the redraw recomputes the sums.
			if ((item.Name == Strings.췵췜()) || (item.Name == Strings.췵췳()))
			{
				using (frmADRItem f = new frmADRItem())
				{
					if (f.ShowDialog() == DialogResult.OK)
					{
						adrItems.Add(new ADRItem(f.UNNumber, f.Pack, f.Many, f.Unit));
						driverControl.Params.SetString(Strings.췵췓(), AdrTools.GetADRStringItems(adrItems));

						itemsLoaded = false;
					}
				}
			}
			if ((item.Name == Strings.췵췾()))
			{
				// Rows carry their position in adrItems, so items sharing a UN number stay apart.
				int index = int.Parse(item.LockID);

				using (frmADRItem f = new frmADRItem(adrItems[index]))
				{
					if (f.ShowDialog() == DialogResult.OK)
					{
						// Removing and then inserting at the same index keeps the edited item in
						// its place.
						adrItems.RemoveAt(index);
						adrItems.Insert(index, new ADRItem(f.UNNumber, f.Pack, f.Many, f.Unit));
						driverControl.Params.SetString(Strings.췵췓(), AdrTools.GetADRStringItems(adrItems));

						itemsLoaded = false;
					}
				}
			}
			if ((item.Name == Strings.췵췍()))
			{
				// LockID must parse as a valid position in adrItems; otherwise Parse or RemoveAt
				// throws.
				int index = int.Parse(item.LockID);

				adrItems.RemoveAt(index);
				driverControl.Params.SetString(Strings.췵췓(), AdrTools.GetADRStringItems(adrItems));

				itemsLoaded = false;
			}


			if (item.Name == Strings.춤())
			{
				rXXX.XCheck(driverControl, Strings.춽());
			}
			if (item.Name == Strings.춆())
			{
				rXXX.XCheck(driverControl, Strings.춽());
			}
			if (item.Name == Strings.췭())
			{
				// Each of these three items passes the other two names to XCheckOtherClear, so the
				// three are handled as one group.
				r9XX.XCheckOtherClear(driverControl, item.Name, new string[] { Strings.춶(), Strings.춣() });
			}
			if (item.Name == Strings.춶())
			{
				r9XX.XCheckOtherClear(driverControl, item.Name, new string[] { Strings.췭(), Strings.춣() });
			}
			if (item.Name == Strings.춣())
			{
				r9XX.XCheckOtherClear(driverControl, item.Name, new string[] { Strings.췭(), Strings.춶() });
			}

			// Toggles the clicked flag parameter. Related keys are the item name with every
			// trailing K removed plus a suffix, so a name ending in KK loses both. Turning the
			// flag on clears one related key; turning it off clears another.
			if ((item.LockID == Strings.췵췆()))
			{
				if (driverControl.Params.GetString(item.Name) == string.Empty)
				{
					driverControl.Params.SetString(item.Name, Strings.춐());
					driverControl.Params.SetString(item.Name.TrimEnd('K') + Strings.췖춦(), string.Empty);
				}
				else
				{
					driverControl.Params.SetString(item.Name, string.Empty);
					driverControl.Params.SetString(item.Name.TrimEnd('K') + Strings.췊췀(), string.Empty);
				}
			}
			// Same toggle with trailing P. Turning it on also sets one related key and clears
			// another; turning it off leaves both unchanged.
			if ((item.LockID == Strings.췵췗()))
			{
				if (driverControl.Params.GetString(item.Name) == string.Empty)
				{
					driverControl.Params.SetString(item.Name, Strings.춐());
					driverControl.Params.SetString(item.Name.TrimEnd('P') + Strings.췧(), Strings.춐());
					driverControl.Params.SetString(item.Name.TrimEnd('P') + Strings.췖춦(), string.Empty);
				}
				else
				{
					driverControl.Params.SetString(item.Name, string.Empty);
				}
			}
			// Same toggle with trailing N. Turning it on clears two related keys; turning it off
			// clears only the flag itself.
			if ((item.LockID == Strings.췵췱()))
			{
				if (driverControl.Params.GetString(item.Name) == string.Empty)
				{
					driverControl.Params.SetString(item.Name, Strings.춐());
					driverControl.Params.SetString(item.Name.TrimEnd('N') + Strings.췧(), string.Empty);
					driverControl.Params.SetString(item.Name.TrimEnd('N') + Strings.췊췀(), string.Empty);
				}
				else
				{
					driverControl.Params.SetString(item.Name, string.Empty);
				}
			}

			if (item.Name == Strings.춡())
			{
				r9XX.XCheckOtherClear(driverControl, item.Name, new string[] { Strings.췽(), Strings.췡() });
			}
			if (item.Name == Strings.췽())
			{
				r9XX.XCheckOtherClear(driverControl, item.Name, new string[] { Strings.춡(), Strings.췡() });
			}
			if (item.Name == Strings.췡())
			{
				r9XX.XCheckOtherClear(driverControl, item.Name, new string[] { Strings.춡(), Strings.췽() });
			}

			// XHelp may set skipUpdate by ref, which suppresses the redraw for this click only.
			if (item.Name == Strings.춯춲())
			{
				rXXX.XHelp(Strings.췥췐(), ref skipUpdate);
			}
			if (item.Name == Strings.췰춬())
			{
				rXXX.XHelp(Strings.췥췉(), ref skipUpdate);
			}

			// skipUpdate is reset here so the next click redraws again.
			if (!skipUpdate)
			{
				UpdateReport();
			}
			else
			{
				skipUpdate = false;
			}
		}
		#endregion
	}
}
