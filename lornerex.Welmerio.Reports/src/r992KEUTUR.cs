/*
 * Builds and rebuilds an editable check report from the parameters handed to MakeReport, keeping
 * the loaded records in fields that all three public methods share. MakeReport copies the
 * parameters, loads the user, the centre, the vehicle and the trailer through one database
 * commander, runs a one-time initialisation guarded by a flag parameter, then reloads the template
 * and calls UpdateReport. UpdateReport writes back pending user, vehicle and trailer changes,
 * clears the pages and fills two blocks: the first with norms, header data and errors, the second
 * with messages and the note overflow. ActiveItemClicked edits the shared records according to the
 * clicked item's name, then calls UpdateReport again unless a help item was shown.
 */
namespace lornerex.Welmerio.Reports
{
	using System;
	using System.Drawing;
	using lornerex.App;
	using lornerex.DBII;
	using lornerex.Welmerio.Bussiness;
	using lornerex.Libs.Report;
	using lornerex.Welmerio.AetrIII.Core;
	using lornerex.Welmerio.Data;
	using lornerex.Welmerio.Objects;

	public class r992KEUTUR : milaBexReport
	{
		private bbDBAppInfo appInfo;
		
		private bbKONTROLA kontrola;	
		
		private bbKONTROLARIDICI kontrolaRidici;	
		
		private bbKONTROLAVOZIDLA vehicle;
		
		private bbKONTROLAVOZIDLA trailer;
		
		private bbDataIVRidic driverData = new bbDataIVRidic();		

		private milaBexReportParams reportParams;		

		private bbKONTROLAUZIVATEL[] kontrolaUsers;
		
		private bbKONTROLAUZIVATEL kontrolaUser;		
		
		private bbSTREDISKO stredisko;
		
		/// <summary>
		/// Id of the vehicle that was last loaded; UpdateReport compares it with
		/// kontrolaRidici.ID_KVOZIDLO to see whether another vehicle has been chosen since then.
		/// </summary>
		private long vehicleId;

		/// <summary>
		/// Id of the trailer that was last loaded, used against kontrolaRidici.ID_KPRIVES in the
		/// same way as vehicleId.
		/// </summary>
		private long trailerId;
		
		private AetrResults aetrResults = new AetrResults();
		
		private AetrResult aetrResult;
		
		/// <summary>
		/// Set by vehicle clicks in ActiveItemClicked and passed by ref into UpdateCar, so the next
		/// UpdateReport writes the vehicle back.
		/// </summary>
		private bool vehicleChanged;
		
		private bool trailerChanged;

		/// <summary>
		/// First part of the wrapped note, shown in the first block; noteOverflow holds the rest,
		/// shown in the second block.
		/// </summary>
		private string noteText = string.Empty;

		private string noteOverflow = string.Empty;			

		/// <summary>
		/// Error text gathered during one UpdateReport run. It is reset at the start of each run so
		/// text from an earlier run does not build up.
		/// </summary>
		private string errorNote = string.Empty;
		
		private bool userChanged;
		
		private bool imageChanged;
		
		private System.Drawing.Image userImage;
		
		/// <summary>
		/// Set by XHelp when a help item is shown; it makes ActiveItemClicked skip one rebuild and
		/// is then cleared.
		/// </summary>
		private bool helpShown;
		
		/// <summary>
		/// Position handed from the error listing in the first block to SetZL in the second, so the
		/// second block continues where the first stopped.
		/// </summary>
		private int errorIndex;		

		public r992KEUTUR()
		{}

		/// <summary>
		/// Loads the template during construction, so the report has a layout before MakeReport
		/// runs.
		/// </summary>
		public r992KEUTUR(bbLng lng)
		{
			LoadTemplate();
		}

		/// <summary>
		/// Loads the layout from an embedded resource and localises it for the runtime type, which
		/// also covers subclasses. Each call replaces the previous template.
		/// </summary>
		private void LoadTemplate()
		{			
			base.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췓췯());
			
			base.Template.Localize(base.GetType());
		}

		public override string ReportID { get	{	return a.bm.췑췤();	}	}

		public override string ReportName { get { return (string)REPLNG.str900kontrolaeu + a.bm.췑췹();	}	}

		public override string ReportDescription { get	{	return a.bm.췧춚();	}	}

		public override milaBexReportGroupInfo ReportGroup { get { return new grpTUR();	}	}

		public override string[] WorkGroups	{		get	{	return new string[]{a.bm.췉춰()};	}	}

		public override Image ReportIcon { get { return global::춧.춌.춆();	}	}

		/// <summary>
		/// These are the four parameters that MakeReport reads: Info, Kontrola, KontrolaRidici and
		/// DataDriver.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams { get { return new milaBexReportParams.ReportParamType[]{milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic};	} }

		public override void MakeReport(milaBexReportParams reportparams)
		{
			appInfo = reportparams.Info;
			
			kontrola = reportparams.Kontrola;
			
			kontrolaRidici = reportparams.KontrolaRidici;
			
			driverData = reportparams.DataDriver;			
			
			reportParams = reportparams;
			
			// Every load below shares this commander, and it is disposed when the block ends; the
			// image load at the end of the method runs after that.
			using (bbDBCommander commander = appInfo.Database.CreateCommander())
			{
				kontrolaUser = r9XX.LoadUser(commander, kontrola);
				
				// Loads the user list for this check; the single kontrolaUser loaded just above
				// decides which centre is loaded next, through the user's ID_STREDISKA.
				kontrolaUsers = bbKONTROLAUZIVATEL.Load(commander, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
				
				bbUZIVATEL uzivatel = bbUZIVATEL.LoadByID(commander, kontrolaUser.ID_UZIVATEL);
				
				stredisko = bbSTREDISKO.LoadByID(commander, uzivatel.ID_STREDISKA);
				
				// LoadCar and LoadTrailer fill vehicleId and trailerId by ref, which sets the
				// baseline UpdateReport compares against.
				vehicle = r9XX.LoadCar(commander, kontrolaRidici, ref vehicleId);
				
				trailer = r9XX.LoadTrailer(commander, kontrolaRidici, ref trailerId);
				
				// The key is ReportID plus a fixed suffix. An empty value means this report has
				// not yet been initialised for this check record. After FirstInit both keys are
				// set, so later MakeReport calls skip this block.
				if (kontrolaRidici.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
				{				
					// The four user keys in the first array are the same four that
					// ActiveItemClicked edits with XTextDB; FirstInit may set userChanged and
					// imageChanged by ref.
					r9XX.FirstInit(appInfo, kontrola, kontrolaUser, new string[]{a.bm.췆췆(), a.bm.췆췗(), a.bm.췆췱(), a.bm.췆췏(), a.bm.춫췏()}, new string[]{a.bm.췱췽()}, ref userChanged, ref imageChanged);				
					
					kontrolaRidici.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
					
					// Sets the same value that the checkbox branch in ActiveItemClicked compares
					// against, so a new record starts with that box checked and no date.
					kontrolaRidici.Params.SetString(a.bm.췆췟(), a.bm.춐());
				}
			}
			
			userImage = r9XX.GetImageBlob(kontrolaUser, a.bm.췱췽(), ref imageChanged);
			
			// The template is loaded again so that each MakeReport starts from a fresh layout
			// rather than one filled by an earlier run.
			LoadTemplate();
			
			UpdateReport();
		}

		public void UpdateReport()
		{
			// Localisation is repeated on every rebuild because the template is filled again each
			// time.
			base.Template.Localize(base.GetType());			
			
			// These thirteen keys are the same list that is passed to r9XX.SetValue further down
			// and the same set handled by XCheckErr in ActiveItemClicked; a key added here has to
			// be added in all three places.
			r9XX.SetValueParams(kontrolaRidici, new string[]{a.bm.췱춷(), a.bm.췱췹(), a.bm.췱춖(), a.bm.췱췟(), a.bm.췱췑(), a.bm.췱춎(), a.bm.췱췌(), a.bm.췱춚(), a.bm.췱츄(), a.bm.췱췢(), a.bm.췱췶(), a.bm.췱춼(), a.bm.췱췸()});
			
			if (userChanged)
			{				
				r9XX.UpdateUser(appInfo, ref kontrolaUser, ref userChanged);
			}
			
			// Two separate checks: the first catches a switch to another vehicle id, the second
			// catches edits that are flagged by vehicleChanged. Both can run in one call if the
			// flag is still set after the first UpdateCar.
			if (vehicleId != kontrolaRidici.ID_KVOZIDLO)
			{
				r9XX.UpdateCar(appInfo, kontrolaRidici, ref vehicle, ref vehicleId, ref vehicleChanged);
			}
			
			if (vehicleChanged && vehicle != null)
			{
				r9XX.UpdateCar(appInfo, kontrolaRidici, ref vehicle, ref vehicleId, ref vehicleChanged);
			}
			
			// The same two-step update as for the vehicle, driven by trailerId and trailerChanged.
			if (trailerId != kontrolaRidici.ID_KPRIVES)
			{
				r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);
			}
			
			if (trailerChanged && trailer != null)
			{
				r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);
			}

			errorNote = string.Empty;
			
			// The document is emptied and both blocks are added again in this order. The first is
			// selected so the following SetValue calls write into it, until the second is selected
			// before SetZL.
			base.Pages.ClearDocument();
			
			base.AddBlock(a.bm.췎춞());
			
			base.AddBlock(a.bm.췎충());
			
			base.SelectBlock(a.bm.췎춞());
			
			// PrepareNorms fills either the single aetrResult or the aetrResults collection. The
			// branch below uses the single result's description when one exists, and otherwise a
			// description built from the whole collection.
			rXXX.PrepareNorms(this, driverData, kontrolaRidici, ref aetrResult, ref aetrResults);

			if (aetrResult != null)
			{
				base.SetValue(a.bm.췷췽(), a.bm.췥(), aetrResult.Norma.Description + (string)REPLNG.strcaption3821);
			}
			else
			{
				base.SetValue(a.bm.췷췽(), a.bm.췥(), rXXX.GetNormsDescription(aetrResults) + (string)REPLNG.strcaption3821);
			}
			
			r9XX.SetValueZam(this, stredisko, kontrolaUser);

			r9XX.SetFormInfo(this, appInfo, kontrola, kontrolaRidici, kontrolaUser);

			r9XX.SetValue(this, vehicle, trailer);

			r9XX.SetValue(this, kontrola);

			r9XX.SetValue(this, kontrolaRidici);

			r9XX.SetValue(this, kontrola, kontrolaRidici);

			// This empty instance is always replaced by one of the two GetErrors calls below.
			AetrMessages errors = new AetrMessages();

			if (aetrResult != null)
			{
				errors = r9XX.GetErrors(aetrResult, kontrolaRidici);
			}
			else
			{
				errors = r9XX.GetErrors(aetrResults, kontrolaRidici);
			}
			
			// errorIndex and errorNote are passed by ref, so their values after this call are the
			// ones that SetZL takes up for the second block.
			r9XX.SetValue(this, errors, kontrolaRidici, ref errorIndex, ref errorNote);

			base.SelectBlock(a.bm.췎충());
			
			// Only messages inside the check's CAS_OD to CAS_DO window go to the second block, and
			// SetZL may add to errorNote.
			r9XX.SetZL(this, driverData.Aetr.Messages.GetMessages(kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO), kontrola, kontrolaRidici, errorIndex, ref errorNote);			

			r9XX.SetValue(this, kontrolaRidici, new string[]{a.bm.췱춷(), a.bm.췱췹(), a.bm.췱춖(), a.bm.췱췟(), a.bm.췱췑(), a.bm.췱춎(), a.bm.췱췌(), a.bm.췱춚(), a.bm.췱츄(), a.bm.췱췢(), a.bm.췱췶(), a.bm.췱춼(), a.bm.췱췸()});				

			// When errors produced text, it is put in front of the user's note with a separator,
			// so both pass through the same wrapping and overflow handling.
			if (errorNote != string.Empty)
			{
				SetNote(errorNote + a.bm.췧춹() + kontrolaRidici.Params.GetString(a.bm.췱췄()), ref noteText, ref noteOverflow, 10, 145);
			}
			else
			{
				SetNote(kontrolaRidici.Params.GetString(a.bm.췱췄()), ref noteText, ref noteOverflow, 10, 145);
			}
		}
		
		/// <summary>
		/// WrapText splits text into firstPart and restPart using the given limits; with the values
		/// used here, 10 lines and 145 per line, anything beyond the first block's space goes to
		/// restPart.
		/// </summary>
		private void SetNote(string text, ref string firstPart, ref string restPart, int lineCount, int lineLength)
		{
			r9XX.WrapText(text, ref firstPart, ref restPart, lineCount, lineLength);

			// The marker item's colour depends on whether there is overflow: Transparent when
			// restPart holds text and Silver when it is empty.
			if (restPart != string.Empty)
			{
				base.SetValue(a.bm.췎춞(), a.bm.춒췗(), a.bm.춺췹(), Color.Transparent);
			}
			else
			{
				base.SetValue(a.bm.췎춞(), a.bm.춒췗(), a.bm.춺췹(), Color.Silver);
			}
			
			base.SetValue(a.bm.췎춞(), a.bm.췱췄(), a.bm.췥(), firstPart);
			
			// The overflow is written into the second block, so a long note continues there; an
			// empty restPart clears that item.
			base.SetValue(a.bm.췎충(), a.bm.춒췱(), a.bm.췥(), restPart);
		}

		/// <summary>
		/// Only one image name is answered from resources; any other name gets null.
		/// </summary>
		public override Image GetImage(string name)
		{
			if (name == a.bm.췱췊())
			{
				return global::춧.춳.췜();
			}

			return null;
		}

		/// <summary>
		/// Every test below is a separate if rather than an else-if, so a name that matches several
		/// conditions runs each of them in order. Whatever matches, the method finishes by
		/// rebuilding the report unless help was shown.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == a.bm.췏() || item.Name == a.bm.췆췚() || item.Name == a.bm.췰춱() || item.Name == a.bm.췆췠() || item.Name == a.bm.췆춨() || item.Name == a.bm.췆춇())
			{
				base.DoReportEvent(a.bm.춯충());
			}
			
			if (item.Name == a.bm.축() || item.Name == a.bm.췆춮() || item.Name == a.bm.춒췏() || item.Name == a.bm.췆춾() || item.Name == a.bm.췆춈() || item.Name == a.bm.췆춛() || item.Name == a.bm.췆츂() || item.Name == a.bm.췆췒() || item.Name == a.bm.췆춊() || item.Name == a.bm.췆췲())
			{
				base.DoReportEvent(a.bm.춯췐());
			}

			// Besides raising the event, vehicle items set vehicleChanged so that the next
			// UpdateReport writes the vehicle back through UpdateCar.
			if (item.Name == a.bm.췗() || item.Name == a.bm.췆췸() || item.Name == a.bm.췆춥() || item.Name == a.bm.췆췿() || item.Name == a.bm.췆췞() || item.Name == a.bm.췆춟())
			{
				base.DoReportEvent(a.bm.춤췸());

				vehicleChanged = true;
			}

			// Trailer items set trailerChanged for the same reason, which triggers UpdateTrailer
			// on the rebuild.
			if (item.Name == a.bm.췱() || item.Name == a.bm.췆췯() || item.Name == a.bm.췆출() || item.Name == a.bm.췆췁())
			{
				base.DoReportEvent(a.bm.춯춿());

				trailerChanged = true;
			}
			
			if (item.Name == a.bm.춌() || item.Name == a.bm.췆췔() || item.Name == a.bm.췆춽() || item.Name == a.bm.췆췭())
			{
				base.DoReportEvent(a.bm.춯춋());
			}

			// These four user-text edits set userChanged by ref, and the next UpdateReport saves
			// the change through UpdateUser.
			if (item.Name == a.bm.췆췆())
			{
				rXXX.XTextDB(appInfo, kontrolaUser, item.Name, ref userChanged);
			}

			if (item.Name == a.bm.췆췗())
			{
				rXXX.XTextDB(appInfo, kontrolaUser, item.Name, ref userChanged);
			}

			if (item.Name == a.bm.췆췱())
			{
				rXXX.XTextDB(appInfo, kontrolaUser, item.Name, ref userChanged);
			}
			
			if (item.Name == a.bm.췆췏())
			{
				rXXX.XTextDB(appInfo, kontrolaUser, item.Name, ref userChanged);
			}

			// Editing and deleting work on the same user field, which is named by a fixed key
			// rather than by the item's own name.
			if (item.Name == a.bm.췰췕())
			{
				rXXX.XTextDB(appInfo, kontrolaUser, a.bm.췗춦(), ref userChanged);
			}

			if (item.Name == a.bm.췱춻())
			{
				r9XX.ItemDeleteDB(appInfo, kontrolaUser, a.bm.췗춦(), ref userChanged);
			}

			// XText edits store their values in kontrolaRidici.Params under the item's name, where
			// UpdateReport reads them back.
			if (item.Name == a.bm.췆춶())
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췆춣())
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췆춤())
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}

			// A numeric edit on the vehicle record sets vehicleChanged, so the rebuild saves the
			// vehicle.
			if (item.Name == a.bm.췥췬())
			{
				r9XX.XNumericDB(appInfo, vehicle, item.Name, ref vehicleChanged);
			}

			// Both items edit the same date parameter. Once a real date is set (not
			// DateTime.MinValue), the checkbox parameter is cleared, so the date and the box are
			// never both set by these handlers.
			if (item.Name == a.bm.췆췌() || item.Name == a.bm.췆춎())
			{
				r9XX.XDate(kontrolaRidici, a.bm.췆췑(), a.bm.췧췅());

				if (kontrolaRidici.Params.GetDateTime(a.bm.췆췑()) != DateTime.MinValue)
				{
					kontrolaRidici.Params.SetString(a.bm.췆췟(), string.Empty);	
				}
			}
			
			// This is the reverse of the date rule: checking the box resets the date to
			// DateTime.MinValue.
			if (item.Name == a.bm.췆췟())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);

				if (kontrolaRidici.Params.GetString(a.bm.췆췟()) == a.bm.춐())
				{
					kontrolaRidici.Params.SetDateTime(a.bm.췆췑(), DateTime.MinValue);
				}
			}			
			
			if (item.Name == a.bm.췱췄())
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췆춚())
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췆츄())
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}			
			
			if (item.Name == a.bm.췆췢())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췆췶())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}			
			
			if (item.Name == a.bm.췆춼())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췆췀())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			// This item and the one handled further on clear each other, so at most one of the
			// pair stays checked.
			if (item.Name == a.bm.췆춦())
			{
				r9XX.XCheckOtherClear(kontrolaRidici, item.Name, a.bm.췆췘());
			}
			
			if (item.Name == a.bm.췆췂())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췆췝())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췆췘())
			{
				r9XX.XCheckOtherClear(kontrolaRidici, item.Name, a.bm.췆춦());
			}
			
			// Each of the four flags below toggles, and it clears its partner only when it becomes
			// set. For example, if FIR_VNITROSTATNI is already set, the click clears it and leaves
			// FIR_MEZINARODNI as it was; otherwise it is set and FIR_MEZINARODNI is cleared. Both
			// flags of a pair can end up cleared, but never both set by these handlers.
			if (item.Name == a.bm.췆춑())
			{
				if (kontrola.FIR_VNITROSTATNI == a.bm.췎춿())
				{
					kontrola.FIR_VNITROSTATNI = a.bm.췖춦();
				}
				else
				{
					kontrola.FIR_VNITROSTATNI = a.bm.췎춿();
					
					kontrola.FIR_MEZINARODNI = a.bm.췖춦();
				}
			}
			
			if (item.Name == a.bm.췆춞())
			{
				if (kontrola.FIR_MEZINARODNI == a.bm.췎춿())
				{
					kontrola.FIR_MEZINARODNI = a.bm.췖춦();
				}
				else
				{
					kontrola.FIR_MEZINARODNI = a.bm.췎춿();
					
					kontrola.FIR_VNITROSTATNI = a.bm.췖춦();
				}
			}
			
			// FIR_ZBOZI and FIR_OSOBY form a second exclusive pair and follow the same toggle
			// rule.
			if (item.Name == a.bm.췆춿())
			{
				if (kontrola.FIR_ZBOZI == a.bm.췎춿())
				{
					kontrola.FIR_ZBOZI = a.bm.췖춦();
				}
				else
				{
					kontrola.FIR_ZBOZI = a.bm.췎춿();
					
					kontrola.FIR_OSOBY = a.bm.췖춦();
				}
			}
			
			if (item.Name == a.bm.췆춋())
			{
				if (kontrola.FIR_OSOBY == a.bm.췎춿())
				{
					kontrola.FIR_OSOBY = a.bm.췖춦();
				}
				else
				{
					kontrola.FIR_OSOBY = a.bm.췎춿();
					
					kontrola.FIR_ZBOZI = a.bm.췖춦();
				}
			}
			
			// These three items form a group: checking one clears the other two on the kontrola
			// record.
			if (item.Name == a.bm.췆춆())
			{
				r9XX.XCheckOtherClear(kontrola, item.Name, new string[]{a.bm.췆춡(), a.bm.췆췽()});
			}
			
			if (item.Name == a.bm.췆춡())
			{
				r9XX.XCheckOtherClear(kontrola, item.Name, new string[]{a.bm.췆춆(), a.bm.췆췽()});
			}
			
			if (item.Name == a.bm.췆췽())
			{
				r9XX.XCheckOtherClear(kontrola, item.Name, new string[]{a.bm.췆춆(), a.bm.췆춡()});
			}
			
			if (item.Name == a.bm.췍춌())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			// XCheckErr handles the thirteen error keys that UpdateReport also passes to
			// SetValueParams and SetValue.
			if (item.Name == a.bm.췱춷())
			{
				r9XX.XCheckErr(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췱췹())
			{
				r9XX.XCheckErr(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췱춖())
			{
				r9XX.XCheckErr(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췱췟())
			{
				r9XX.XCheckErr(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췱췑())
			{
				r9XX.XCheckErr(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췱춎())
			{
				r9XX.XCheckErr(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췱췌())
			{
				r9XX.XCheckErr(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췱춚())
			{
				r9XX.XCheckErr(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췆춒())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}			
			
			if (item.Name == a.bm.췍췇())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춴())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췆())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췗())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췱())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췏())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍축())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췔())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춽())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췭())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춶())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춣())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춤())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춆())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췆췷())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춡())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췱츄())
			{
				r9XX.XCheckErr(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췱췢())
			{
				r9XX.XCheckErr(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췱췶())
			{
				r9XX.XCheckErr(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췱춼())
			{
				r9XX.XCheckErr(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췱췸())
			{
				r9XX.XCheckErr(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췍춖())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췍췟())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췍췑())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췍춎())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췍췌())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췍춚())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췍츄())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췍췢())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췶())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췍춼())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췍췸())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춥())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췍췿())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춟())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}

			if (item.Name == a.bm.췍췞())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췆췮())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췯())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍출())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췁())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춨())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍츀())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췠())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춇())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췚())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춮())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춾())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춛())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췆췦())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍츂())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췒())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춊())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췲())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춈())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춑())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍춞())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍충())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췍췐())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			if (item.Name == a.bm.췆춝())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			
			// Each XHelp call sets helpShown by ref; some help items share the same help key.
			if (item.Name == a.bm.췰춬())
			{
				rXXX.XHelp(a.bm.췥췉(), ref helpShown);
			}			
			
			if (item.Name == a.bm.춒츀())
			{
				rXXX.XHelp(a.bm.췥춝(), ref helpShown);
			}
			
			if (item.Name == a.bm.춒췠())
			{
				rXXX.XHelp(a.bm.췥춢(), ref helpShown);
			}
			
			if (item.Name == a.bm.춒춇())
			{
				rXXX.XHelp(a.bm.췥춢(), ref helpShown);
			}

			if (item.Name == a.bm.춒췚())
			{
				rXXX.XHelp(a.bm.췥췐(), ref helpShown);
			}
			
			if (item.Name == a.bm.춒춮() || item.Name == a.bm.춒춾() || item.Name == a.bm.춒춛())
			{
				rXXX.XHelp(a.bm.췥춍(), ref helpShown);
			}

			// After a help item the rebuild is skipped once and the flag is reset, so the next
			// click rebuilds again. Every other click, including one with an unmatched name,
			// rebuilds the whole report.
			if (! helpShown)
			{
				UpdateReport();
			}
			else
			{
				helpShown = false;
			}
		}
	}
}
