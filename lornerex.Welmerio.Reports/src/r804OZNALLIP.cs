/*
 * Builds report 804 for one inspection, listing the messages found in the tachograph data of its
 * drivers and letting the user edit header and page-two fields by clicking them. MakeReport loads
 * the user and driver list once, seeds defaults on first use and then calls UpdateReport, which
 * rebuilds the whole document block by block. Clicks arrive in ActiveItemClicked, which opens the
 * matching editor and then either refreshes only the editable values through UpdateReportSmall or
 * rebuilds everything. The fields hold the state these methods share across clicks, including the
 * norm lists needed later to fill the norm combo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Libs = lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.DBII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.App;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// 804 OZNAMENI KRAJSKEMU URADU NA JEHO ZADOSTI, HLASENI
	/// </summary>	
	public class r804OZNALLIP : milaBexReport
	{
		/// <summary>
		/// Inspection passed in through MakeReport; its Params store the user's edits and
		/// selections, so every update reads them again from here.
		/// </summary>
		bbKONTROLA inspection;
		bbDBAppInfo appInfo;
		bbKONTROLAUZIVATEL user;
		/// <summary>
		/// Set by the editors in ActiveItemClicked when user data changes; the next update calls
		/// r9XX.UpdateUser with it before any values are written.
		/// </summary>
		bool userChanged;
		bbKONTROLARIDICI[] drivers;
		/// <summary>
		/// Chooses between the small and the full refresh at the end of ActiveItemClicked, and is
		/// cleared there before the small refresh runs.
		/// </summary>
		bool changed;

		AetrMessages messages = new AetrMessages();
		/// <summary>
		/// Progress window shown while drivers are processed; it also reports cancellation through
		/// STORNO.
		/// </summary>
		TG_WAIT wait = new TG_WAIT();

		/// <summary>
		/// Passed by ref into rXXX.PrepareNorms for every driver and kept between rebuilds;
		/// availableNorms is also read by ActiveItemClicked to build the norm combo list.
		/// </summary>
		AetrResults results =	new AetrResults();
		AetrResult norm;
		AetrResults availableNorms = new AetrResults();

		/// <summary>
		/// Widened by ReportHelper.ExtendRange from each processed driver's period.
		/// </summary>
		DateTime periodFrom = DateTime.MinValue;
		DateTime periodTo = DateTime.MinValue;

		#region LANGUAGE SETUP
		public r804OZNALLIP() 
		{

		}
		
		/// <summary>
		/// The language argument is not used; this constructor only loads the template.
		/// </summary>
		public r804OZNALLIP(bbLng lng) 
		{   
			this.LoadTemplate();
		}   

		void LoadTemplate()
		{
			// Loads the template from resources and localizes it for this type; both MakeReport
			// and this constructor rely on it before any block is added.
			Template = bbReportItemDocument.LoadFromResource(global::ReportHelpers.Templates.Report804());
			Template.Localize(GetType(), null);
		}

		#endregion

		public override string ReportID
		{
			get
			{
				return "804";
			}
		}
		public override string ReportName
		{
			get
			{
				return (string)REPLNG.stroznamenikrajskemuuradu;
			}
		}
		public override string ReportDescription
		{
			get
			{
				return ReportTexts.Keys.Description804();
			}
		}

		public override milaBexReportGroupInfo ReportGroup
		{
			get
			{
				return new grpIP();
			}
		}
		public override string[] WorkGroups
		{
			get
			{
				return new string[] { ReportTexts.Keys.WorkGroup() };
			}
		}

		public override Image ReportIcon
		{
			get
			{
				return global::ReportHelpers.Icons.Report();
			}
		}

		protected override bool LanguageEnabledCode(string language)
		{
			return (language == ReportTexts.Keys.LanguageCode());
		}

		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[] {milaBexReportParams.ReportParamType.AppInfo,
																  milaBexReportParams.ReportParamType.Kontrola };
			}
		}

		/// <summary>
		/// Loads the user and drivers through a single commander, then seeds first-use values,
		/// reloads the template and builds the whole report.
		/// </summary>
		public override void MakeReport(milaBexReportParams reportparams)
		{
			appInfo = reportparams.Info;
			inspection = reportparams.Kontrola;

			using (bbDBCommander c = appInfo.Database.CreateCommander())
			{
				user = r9XX.LoadUser(c, inspection);
				drivers = bbKONTROLARIDICI.Load(c, inspection.ID_KONTROLA);
			}

			// The printed flag is keyed by ReportID, so this block runs only while the flag is
			// empty; once it is set in inspection.Params, later calls on the same inspection skip
			// the seeding.
			if (inspection.Params.GetString(ReportID + ReportTexts.Keys.PrintedKey()) == string.Empty)
			{
				r9XX.FirstInitText(appInfo, inspection, user,
								   new String[] {  ReportTexts.Keys.UserName(),
												   ReportTexts.Keys.UserPosition() },
												   ref userChanged);

				inspection.Params.SetString(ReportID + ReportTexts.Keys.PrintedKey(), ReportTexts.Keys.Yes());
				// A report date already stored by another report or an earlier edit is kept; only
				// the MinValue default is replaced by the local inspection time.
				if (inspection.Params.GetDateTime(ReportTexts.Keys.ReportDate()) == DateTime.MinValue)
				{
					inspection.Params.SetDateTime(ReportTexts.Keys.ReportDate(), inspection.CAS.ToLocalTime());
				}
			}

			// Reloaded so the rebuild starts from a fresh template instead of the document left by
			// an earlier build.
			LoadTemplate();

			UpdateReport();

		}

		/// <summary>
		/// The finally hides the progress window even when DoUpdateReport returns early on cancel
		/// or throws.
		/// </summary>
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
		/// Rebuilds the document from scratch, in order: title and header, per-driver message
		/// collection, norm, firm and inspection values, optional driver list, sorted messages,
		/// note and page two.
		/// </summary>
		public void DoUpdateReport()
		{

			// Clearing first means repeated rebuilds do not append a second copy of every block.
			Pages.ClearDocument();

			if (userChanged)
			{
				r9XX.UpdateUser(appInfo, ref user, ref userChanged);
			}

			
			AddBlock(ReportTexts.Keys.TitleBlock());
			AddBlock(ReportTexts.Keys.HeaderBlock());

			// mc gathers norm messages and muser the user messages across all drivers, so each
			// list is sorted once after the loop.
			AetrMessages mc = new AetrMessages();
			AetrMessages muser = new AetrMessages();

			string info = rXXX.FindGroup(ReportID, inspection);

			// An empty value, or one equal to the REPLNG.normall label, selects all norms; any
			// other value names one norm.
			string sform = inspection.Params.GetString(ReportID + ReportTexts.Keys.NormKey());
			if (sform == (string)REPLNG.normall)
			{
				sform = string.Empty;
			}

			int i = 0;

			using (bbDBCommander c = appInfo.Database.CreateCommander())
			{
				foreach (bbKONTROLARIDICI rid in drivers)
				{
					wait.Log(rid.STR_RIDIC, 0, drivers.Length, i++);

					// On cancel the method returns at once, leaving the document with only the
					// blocks added so far; UpdateReport still hides the window.
					wait.StornoEnable();
					if (wait.STORNO)
					{
						return;
					}

					bbDataIVRidic rdata = new bbDataIVRidic();
					rdata.Load(c, rid.CAS_OD, rid.CAS_DO, rid.ID_RIDICI, inspection.ID_KONTROLA);

					if (rdata != null)
					{
						if (rdata.Aetr != null)
						{

							// Synchronization with the database runs only when the loaded data has
							// an Aetr part.
							bbAETR_NOPRINT.SynchronizeFromDB(c, rid.ID_RIDICI, inspection.ID_KONTROLA, rdata.Aetr.Messages);
						}

						Common.ReportHelper.ExtendRange(ref periodFrom, ref periodTo, rid);

						// Fills norm, results and availableNorms for this driver; the next step
						// reads whichever of them the norm selection chose.
						rXXX.PrepareNorms(this, sform, info, ref norm, ref results, rdata, inspection, ref availableNorms);

						// With one norm selected only its messages are collected; otherwise
						// messages from all results, in both cases limited to the driver's period.
						if (sform != string.Empty)
						{
							rXXX.GetMessOnce(norm, rid.CAS_OD, rid.CAS_DO, ref mc);
						}
						else
						{
							rXXX.GetMessOnce(results, rid.CAS_OD, rid.CAS_DO, ref mc);
						}

						rXXX.GetMessOnceUser(rdata.Aetr, rid.CAS_OD, rid.CAS_DO, ref muser);
					}
				}

			}
			// The norm item is made active, and so clickable, only when more than one norm is
			// available, since with one there is nothing to choose.
			if (availableNorms.Count > 1)
			{
				SetValue(ReportTexts.Keys.NormItem(), ReportTexts.Keys.ActiveProperty(), true);
			}
			else
			{
				SetValue(ReportTexts.Keys.NormItem(), ReportTexts.Keys.ActiveProperty(), false);
			}

			// Shows the selected norm or, for all norms, a description built from availableNorms.
			if (sform != string.Empty)
			{
				SetValue(ReportTexts.Keys.NormItem(), ReportTexts.Keys.TextProperty(), sform);
			}
			else
			{
				SetValue(ReportTexts.Keys.NormItem(), ReportTexts.Keys.TextProperty(), rXXX.GetNormsDescription(availableNorms));
			}

			UpdateFirm(this, inspection);

			FillInspectionInfo();

			// The driver list block is added only when the check stored under ReportID plus the
			// drivers key equals the yes value; the check item shows the matching mark either way.
			if (inspection.Params.GetString(ReportID + ReportTexts.Keys.DriversBlock()) == ReportTexts.Keys.Yes())
			{
				SetValue(ReportTexts.Keys.DriversCheckItem(), ReportTexts.Keys.TextProperty(), ReportTexts.Keys.CheckedMark());
				AddBlock(ReportTexts.Keys.DriversBlock());

				SetValue(ReportTexts.Keys.DriversItem(), ReportTexts.Keys.TextProperty(), GetDrivers(drivers));
			}
			else
			{
				SetValue(ReportTexts.Keys.DriversCheckItem(), ReportTexts.Keys.TextProperty(), ReportTexts.Keys.UncheckedMark());
			}

			AddBlock(ReportTexts.Keys.MessagesBlock()); 

			// Both lists are sorted by the same key, and norm messages are printed before user
			// messages, each as its own message block.
			Array userlist = rXXX.Sort(mc, ReportTexts.Keys.SortKey(), true);
			Array listuser = rXXX.Sort(muser, ReportTexts.Keys.SortKey(), true);

			foreach (AetrMessage msg in userlist)
			{
				AddBlock(ReportTexts.Keys.MessageBlock());
				SetValue(ReportTexts.Keys.MessageItem(), ReportTexts.Keys.TextProperty(), rXXX.StrMess(msg));
			}

			foreach (AetrMessage am in listuser)
			{
				AddBlock(ReportTexts.Keys.MessageBlock());
				SetValue(ReportTexts.Keys.MessageItem(), ReportTexts.Keys.TextProperty(), rXXX.StrMess(am));
			}

			AddBlock(ReportTexts.Keys.NoteBlock());

			SetValue(ReportTexts.Keys.NoteItem(), ReportTexts.Keys.TextProperty(), inspection.Params.GetString(ReportTexts.Keys.NoteKey()));
			AddBlock(ReportTexts.Keys.Page2Block());
			UpdatePage2(this, inspection);

		}

		/// <summary>
		/// Rewrites values in blocks already in the document, selecting them instead of adding new
		/// ones, so no driver data is reloaded; it fits edits that do not change the message lists.
		/// </summary>
		public void UpdateReportSmall()
		{
			if (userChanged)
			{
				r9XX.UpdateUser(appInfo, ref user, ref userChanged);
			}
			SelectBlock(ReportTexts.Keys.HeaderBlock());

			UpdateFirm(this, inspection);

			FillInspectionInfo();

			SelectBlock(ReportTexts.Keys.NoteBlock());

			SetValue(ReportTexts.Keys.NoteItem(), ReportTexts.Keys.TextProperty(), inspection.Params.GetString(ReportTexts.Keys.NoteKey()));

			SelectBlock(ReportTexts.Keys.Page2Block());

			UpdatePage2(this, inspection);
		}

		/// <summary>
		/// Writes the inspection's number, user position and function, editable texts and dates,
		/// and the local date, time and place of the inspection into the current block.
		/// </summary>
		void FillInspectionInfo()
		{
			SetValue(ReportTexts.Keys.CjItem(), ReportTexts.Keys.TextProperty(), inspection.CJ);

			r9XX.SetValue(this, user, ReportTexts.Keys.UserPosition());
			r9XX.SetValue(this, user, ReportTexts.Keys.UserFunction());

			r9XX.SetValue(this, inspection, new String[] { ReportTexts.Keys.InspectionText1(), ReportTexts.Keys.InspectionText2() });
			r9XX.SetValueDateTime(this, inspection, ReportTexts.Keys.InspectionDate());
			r9XX.SetValueDateTime(this, inspection, ReportTexts.Keys.ReportDate());

			SetValue(ReportTexts.Keys.DateItem(), ReportTexts.Keys.TextProperty(), inspection.CAS.ToLocalTime().ToLongDateString());
			SetValue(ReportTexts.Keys.TimeItem(), ReportTexts.Keys.TextProperty(), inspection.CAS.ToLocalTime().ToShortTimeString());
			SetValue(ReportTexts.Keys.PlaceItem(), ReportTexts.Keys.TextProperty(), inspection.MISTO_KONTROLY);
		}

		/// <summary>
		/// The signature is written only when the user has one stored, so an empty value leaves the
		/// template's placeholder in place.
		/// </summary>
		public void UpdatePage2(bbReport rep, bbKONTROLA kontrola)
		{
			if (user.Params.GetString(ReportTexts.Keys.UserSignature()) != string.Empty)
			{
				r9XX.SetValue(rep, user, ReportTexts.Keys.UserSignature());
			}
			r9XX.SetValue(rep, kontrola, ReportTexts.Keys.Page2Text());
			r9XX.UserSet(rep, user);
		}

		/// <summary>
		/// Joins driver names with the separator, e.g. names A and B give A, separator, B; an empty
		/// array gives an empty string, and because the test is on f being empty, a leading empty
		/// name means the next name gets no separator.
		/// </summary>
		public string GetDrivers(object[] dlist)
		{
			string f = string.Empty;

			foreach (bbKONTROLARIDICI driver in dlist)
			{
				if (f == string.Empty)
				{
					f = driver.STR_RIDIC;
				}
				else
				{
					f = f + ReportTexts.Keys.Separator() + driver.STR_RIDIC;
				}
			}
			return f;
		}

		/// <summary>
		/// Each matching branch opens an editor; edits to firm, place, user texts, dates, note and
		/// page-two text set changed, which leads to the small refresh.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if ( item.Name == ReportTexts.Keys.FirmNameItem()  
			  || item.Name == ReportTexts.Keys.FirmAddressItem() 
			  || item.Name == ReportTexts.Keys.FirmIcoItem()
			  || item.Name == ReportTexts.Keys.FirmLicenceItem())
			{
				DoReportEvent(ReportTexts.Keys.EditFirmEvent(), null);
				changed = true;
			}

			if (item.Name == ReportTexts.Keys.PlaceItem())
			{
				DoReportEvent(ReportTexts.Keys.EditPlaceEvent(), null);
				changed = true;
			}

			if (item.Name == ReportTexts.Keys.UserPosition())
			{
				rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
				changed = true;
			}

			if (item.Name == ReportTexts.Keys.UserFunction() )
			{
				rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
				changed = true;
			}

			if (item.Name == ReportTexts.Keys.ReportDate() )
			{
				r9XX.XDate(inspection, item.Name);
				changed = true;
			}

			if (item.Name == ReportTexts.Keys.InspectionText1() )
			{
				rXXX.XText(inspection, item.Name);
				changed = true;
			}

			if (item.Name == ReportTexts.Keys.LicenceKey() )
			{
				rXXX.XText(inspection, item.Name);
				changed = true;
			}

			if (item.Name == ReportTexts.Keys.InspectionText2() )
			{
				rXXX.XText(inspection, item.Name);
				changed = true;
			}

			if (item.Name == ReportTexts.Keys.InspectionDate() )
			{
				r9XX.XDate(inspection, item.Name);
				changed = true;
			}

			// The norm combo and driver check leave changed false, so they fall through to a full
			// rebuild that reruns the norm selection and adds or drops the driver block.
			if (item.Name == ReportTexts.Keys.NormItem() )
			{
				r9XX.XCombo(inspection, ReportTexts.Keys.NormItem(),
							rXXX.GetNormsList(ReportID, availableNorms));
			}

			if (item.Name == ReportTexts.Keys.DriversCheckItem() )
			{
				rXXX.XCheck(inspection, ReportID + ReportTexts.Keys.DriversBlock());
			}

			if (item.Name == ReportTexts.Keys.NoteKey() )
			{
				rXXX.XText(inspection, item.Name);
				changed = true;
			}

			// A signature edit also leaves changed false, so it triggers a full rebuild.
			if (item.Name == ReportTexts.Keys.UserSignature() )
			{
				rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
			}

			if (item.Name == ReportTexts.Keys.Page2Text() )
			{
				rXXX.XText(inspection, item.Name);
				changed = true;
			}

			if (item.Name == ReportTexts.Keys.UserNameItem() )
			{
				rXXX.XTextDB(appInfo, user, ReportTexts.Keys.UserName(), ref userChanged);
				changed = true;
			}
			if (item.Name == ReportTexts.Keys.UserNameDeleteItem())
			{
				r9XX.ItemDeleteDB(appInfo, user, ReportTexts.Keys.UserName(), ref userChanged);
				changed = true;
			}

			if (changed)
			{
				changed = false;
				UpdateReportSmall();
			}
			else
			{
				// Any click not matched above, or one that leaves changed false, rebuilds the
				// whole report.
				UpdateReport();
			}
		}

		/// <summary>
		/// Writes the firm name, ICO and licence into the currently selected block of rep.
		/// </summary>
		public void UpdateFirm(bbReport rep, bbKONTROLA kontrola)
		{
			rep.SetValue(ReportTexts.Keys.FirmNameItem(), ReportTexts.Keys.TextProperty(), kontrola.FRM_NAZEV);
			// The address is postal code, city, street and state joined by the separator, in that
			// order.
			rep.SetValue(ReportTexts.Keys.FirmAddressItem(), ReportTexts.Keys.TextProperty(), kontrola.FRM_PSC + ReportTexts.Keys.Separator() + kontrola.FRM_MESTO + ReportTexts.Keys.Separator() + kontrola.FRM_ULICE + ReportTexts.Keys.Separator() + kontrola.FRM_STAT);
			rep.SetValue(ReportTexts.Keys.FirmIcoItem(), ReportTexts.Keys.TextProperty(), kontrola.FRM_ICO_NOGUID);

			// With no eurolicence on the inspection the licence text is read from
			// inspection.Params under LicenceKey and the item is made active; otherwise the
			// eurolicence value is written through r9XX.SetValueTable.
			if (kontrola.FRM_EUROLICENCE == string.Empty)
			{
				SetValue(ReportTexts.Keys.FirmLicenceItem(), ReportTexts.Keys.TextProperty(), kontrola.Params.GetString(ReportTexts.Keys.LicenceKey()));
				SetValue(ReportTexts.Keys.FirmLicenceItem(), ReportTexts.Keys.ActiveProperty(), true);
			}
			else
			{
				r9XX.SetValueTable(rep, ReportTexts.Keys.FirmLicenceItem(), kontrola.FRM_EUROLICENCE);
			}

		}

	}
}
