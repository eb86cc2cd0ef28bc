/*
 * Builds an interactive report for one driver check. MakeReport copies the parameters and loads
 * the user, car and trailer records through one database commander. It then runs a one-time setup,
 * guarded by a marker in the driver check's Params, reads five images, reloads the template and
 * calls UpdateReport. UpdateReport refreshes whatever the dirty flags and stored ids say has
 * changed, clears the pages and lays out every block again. ActiveItemClicked edits the shared
 * objects and flags for the clicked item, then rebuilds unless a help handler set skipUpdate,
 * while GetImage hands the cached images to the template by item name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using lornerex.Libs.Report;

using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.DBII;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.AetrIII.Core;
using System.Windows.Forms;
using lornerex.App;
using System.Drawing;


namespace lornerex.Welmerio.Reports
{
public class r998OZNN : milaBexReport
{
	/// <summary>
	/// Filled from the parameters in MakeReport and read by every other method, so MakeReport must
	/// run before UpdateReport or ActiveItemClicked.
	/// </summary>
	bbDBAppInfo appInfo = null;
	bbKONTROLA kontrola = null;
	/// <summary>
	/// Set by ref in the help handlers; when true, the next rebuild is skipped once and the flag is
	/// reset.
	/// </summary>
	bool skipUpdate = false;
	bbKONTROLARIDICI kontrolaRidici = null;
	bbKONTROLAVOZIDLA kontrolaVozidla = null;
	bbKONTROLAVOZIDLA kontrolaPrives = null;
	bbKONTROLAUZIVATEL workingPerson = null;
	/// <summary>
	/// Overwritten with the DataDriver parameter in MakeReport.
	/// </summary>
	bbDataIVRidic dataDriver = new bbDataIVRidic();
	milaBexReportParams reportParams = null;

	public r998OZNN()
	{
	}

	/// <summary>
	/// The language argument is not read; this constructor loads the template, which the
	/// parameterless one does not.
	/// </summary>
	public r998OZNN(bbLng lng)
	{
		ucLoad();
	}

	/// <summary>
	/// Loads the layout from the embedded resource and localizes it by this report's type;
	/// MakeReport calls it again, so each run starts from a fresh template.
	/// </summary>
	void ucLoad()
	{
		Template = bbReportItemDocument.LoadFromResource(ReportResources.R998OZNN());
		Template.Localize(GetType(), null);
	}

	public override string ReportID //ID value for report
	{
		get
		{
			return ItemKeys.ReportId998();
		}
	}

	public override string ReportName
	{
		get
		{
			return (string)REPLNG.str998oznameniprestupku;
		}
	}

	public override string ReportDescription
	{
		get
		{
			return string.Empty;
		}
	}

	public override milaBexReportGroupInfo ReportGroup
	{
		get
		{
			return new grpExpired();
		}
	}

	public override string[] WorkGroups
	{
		get
		{
			return [ItemKeys.WorkGroup998()];
		}
	}


	/// <summary>
	/// Only the single language returned by ItemKeys.AllowedLanguage enables this report.
	/// </summary>
	protected override bool LanguageEnabledCode(string language)
	{
		return language == ItemKeys.AllowedLanguage();
	}

	public override Image ReportIcon
	{
		get
		{
			return ReportImages.Icon();
		}
	}

	/// <summary>
	/// MakeReport reads Info, Kontrola, KontrolaRidici and DataDriver from these params.
	/// </summary>
	public override milaBexReportParams.ReportParamType[] RequiredParams
	{
		get
		{
			return new[]{
				milaBexReportParams.ReportParamType.AppInfo,
				milaBexReportParams.ReportParamType.Kontrola,
				milaBexReportParams.ReportParamType.KontrolaRidici,
				milaBexReportParams.ReportParamType.DataRidic
			};
		}
	}

	/// <summary>
	/// Written by rXXX.PrepareNorms on each rebuild; while it stays null, the norms collection
	/// serves as the message source instead.
	/// </summary>
	AetrResult aetrData = null;
	AetrResults norms = new AetrResults();
	/// <summary>
	/// Dirty flags set by clicks or helpers; UpdateReport refreshes the matching record when one is
	/// set, passing the flag by ref so the helper can reset it.
	/// </summary>
	bool carChanged = false;
	bool trailerChanged = false;
	bool userChanged = false;
	/// <summary>
	/// Ids of the car and trailer currently loaded, compared with the driver check's ID_KVOZIDLO
	/// and ID_KPRIVES to notice a switched vehicle.
	/// </summary>
	long carId = 0;
	long trailerId = 0;
	/// <summary>
	/// Cached images returned by GetImage; they are read again from the user's blobs whenever
	/// imagesChanged is set.
	/// </summary>
	Image image1 = null;
	Image image2 = null;
	Image image3 = null;
	Image image4 = null;
	Image image5 = null;
	bool imagesChanged = false;

	public override void MakeReport(milaBexReportParams reportparams)
	{
		reportParams = reportparams;
		appInfo = reportparams.Info;
		kontrola = reportparams.Kontrola;
		kontrolaRidici = reportparams.KontrolaRidici;
		dataDriver = reportparams.DataDriver;

		// One commander serves all three loads and is disposed before the later steps; LoadCar and
		// LoadTrailer also write the ids they loaded into carId and trailerId.
		using (bbDBCommander DC = appInfo.Database.CreateCommander())
		{
			workingPerson = r9XX.LoadUser(DC, kontrola);
			kontrolaVozidla = r9XX.LoadCar(DC, kontrolaRidici, ref carId);
			kontrolaPrives = r9XX.LoadTrailer(DC, kontrolaRidici, ref trailerId);
		}

		// An empty marker under ReportID plus the first-run suffix means this driver check has
		// never opened the report, so the user texts, images and control text are initialised and
		// the marker is stored, making the block run once per check.
		if (kontrolaRidici.Params.GetString($"{ReportID}{ItemKeys.FirstRunSuffix()}") == string.Empty)
		{
			r9XX.FirstInit(appInfo, kontrola, workingPerson, [ItemKeys.UserText1(), ItemKeys.UserText2(), ItemKeys.UserText3(), ItemKeys.UserText4(), ItemKeys.UserText5(), ItemKeys.UserText6()], [ItemKeys.Image1(), ItemKeys.Image2(), ItemKeys.Image3(), ItemKeys.Image4(), ItemKeys.Image5()], ref userChanged, ref imagesChanged);
			r9XX.FirstInitText(appInfo, kontrola, kontrolaRidici, [ItemKeys.ControlText()]);
			kontrolaRidici.Params.SetString($"{ReportID}{ItemKeys.FirstRunSuffix()}", ItemKeys.FirstRunValue());
		}

		// Read after the first-run step, which works on the same user object and can set
		// imagesChanged by ref.
		image1 = r9XX.GetImageBlob(workingPerson, ItemKeys.Image1(), ref imagesChanged);
		image2 = r9XX.GetImageBlob(workingPerson, ItemKeys.Image2(), ref imagesChanged);
		image3 = r9XX.GetImageBlob(workingPerson, ItemKeys.Image3(), ref imagesChanged);
		image4 = r9XX.GetImageBlob(workingPerson, ItemKeys.Image4(), ref imagesChanged);
		image5 = r9XX.GetImageBlob(workingPerson, ItemKeys.Image5(), ref imagesChanged);


		// Reloads the template, replacing the constructor's copy before the first layout.
		ucLoad();
		UpdateReport();
	}

	/// <summary>
	/// Rebuilds the whole document from current state; it runs at the end of MakeReport and after
	/// each click that does not set skipUpdate.
	/// </summary>
	public void UpdateReport()
	{

		// The user is handled first because the image re-read just below takes its blobs from
		// workingPerson.
		if (userChanged)
		{
			r9XX.UpdateUser(appInfo, ref workingPerson, ref userChanged);
		}

		if (imagesChanged)
		{
			image1 = r9XX.GetImageBlob(workingPerson, ItemKeys.Image1(), ref imagesChanged);
			image2 = r9XX.GetImageBlob(workingPerson, ItemKeys.Image2(), ref imagesChanged);
			image3 = r9XX.GetImageBlob(workingPerson, ItemKeys.Image3(), ref imagesChanged);
			image4 = r9XX.GetImageBlob(workingPerson, ItemKeys.Image4(), ref imagesChanged);
			image5 = r9XX.GetImageBlob(workingPerson, ItemKeys.Image5(), ref imagesChanged);
		}

		// Two separate checks: a differing ID_KVOZIDLO means another vehicle was linked, for
		// example carId 5 against 7, and carChanged from a car click asks for a further call while
		// a car is loaded; both can run in one rebuild.
		if (carId != kontrolaRidici.ID_KVOZIDLO)
		{
			r9XX.UpdateCar(appInfo, kontrolaRidici, ref kontrolaVozidla, ref carId, ref carChanged);
		}

		if (carChanged && kontrolaVozidla != null)
		{
			r9XX.UpdateCar(appInfo, kontrolaRidici, ref kontrolaVozidla, ref carId, ref carChanged);
		}

		// Same two checks for the trailer, using ID_KPRIVES and trailerChanged.
		if (trailerId != kontrolaRidici.ID_KPRIVES)
		{
			r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref kontrolaPrives, ref trailerId, ref trailerChanged);
		}

		if (trailerChanged && kontrolaPrives != null)
		{
			r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref kontrolaPrives, ref trailerId, ref trailerChanged);
		}

		// Clears the previous pages, so every block below is added anew on each rebuild.
		Pages.ClearDocument();

		// Blocks are appended in printed order: header, intro, messages, one row per message,
		// place, signature and footer.
		AddBlock(ItemKeys.BlockHeader());
		SetUserImages();

		AddBlock(ItemKeys.BlockIntro());

		// Writes aetrData and norms by ref before the message lists below read them.
		rXXX.PrepareNorms(this, dataDriver, kontrolaRidici, ref aetrData, ref norms);

		AetrMessages messages = new AetrMessages();
		AetrMessages user = new AetrMessages();
		// User messages come from the driver data's Aetr, limited to the CAS_OD to CAS_DO interval
		// of the driver check.
		user = rXXX.GetMessOnceUser(dataDriver.Aetr, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO);

		// Calculated messages come from aetrData when present, otherwise from norms, over the same
		// interval and passed through DistinctMessages.
		if (aetrData != null)
		{
			messages = rXXX.GetMessOnce(aetrData.Messages, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO);
			messages = Common.ReportHelper.DistinctMessages(messages);
		}
		else
		{
			messages = rXXX.GetMessOnce(norms, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO);
			messages = Common.ReportHelper.DistinctMessages(messages);
		}
		// The caption is built from both lists, calculated first and user second.
		List<AetrMessages> messageLists = new List<AetrMessages>
				{
					messages, user
				};
		SetValue(ItemKeys.NormsItem(), ItemKeys.ValueText(), rXXX.GetCaptionFromMsgs(messageLists));

		Common.ReportHelper.SetCarrier(this, kontrola);
		Common.ReportHelper.SetViolationText(this, kontrola);
		Common.ReportHelper.SetVehicles(this, kontrolaVozidla, kontrolaPrives);
		Common.ReportHelper.SetHeader(this, kontrola, kontrolaRidici, workingPerson);
		AddBlock(ItemKeys.BlockMessages());
		SetExtraImages();

		// Both lists are sorted by the same key; calculated rows are written before user rows, and
		// an empty list adds no rows.
		Array sortedMessages = rXXX.Sort(messages, ItemKeys.SortKey(), true);
		Array sortedUser = rXXX.Sort(user, ItemKeys.SortKey(), true);

		foreach (AetrMessage msg in sortedMessages)
		{
			AddBlock(ItemKeys.BlockMessageRow());
			SetValue(ItemKeys.MessageItem(), ItemKeys.ValueText(), rXXX.StrMess(msg));
		}

		foreach (AetrMessage msg in sortedUser)
		{
			AddBlock(ItemKeys.BlockMessageRow());
			SetValue(ItemKeys.MessageItem(), ItemKeys.ValueText(), rXXX.StrMess(msg));
		}


		AddBlock(ItemKeys.BlockPlace());
		r9XX.SetValue(this, kontrolaRidici, ItemKeys.PlaceItem());


		AddBlock(ItemKeys.BlockSignature());
		// The note is written only when the user has a non-empty value stored under UserNote.
		if (workingPerson.Params.GetString((ItemKeys.UserNote())) != string.Empty)
		{
			r9XX.SetValue(this, workingPerson, ItemKeys.UserNote());
		}
		r9XX.SetValue(this, kontrolaRidici, ItemKeys.ControlText());

		AddBlock(ItemKeys.BlockFooter());

		r9XX.UserSet(this, workingPerson);
		r9XX.SetValue(this, workingPerson, ItemKeys.UserText6());



	}

	/// <summary>
	/// Fills the first three user texts and activates each of the first three delete items only
	/// when its image is loaded; for example, a null image2 leaves DeleteImage2 inactive.
	/// </summary>
	void SetUserImages()
	{
		r9XX.SetValue(this, workingPerson, [ItemKeys.UserText1(), ItemKeys.UserText2(), ItemKeys.UserText3()]);

		if (image1 == null)
		{
			SetValue(ItemKeys.DeleteImage1(), ItemKeys.ValueActive(), false);
		}
		else
		{
			SetValue(ItemKeys.DeleteImage1(), ItemKeys.ValueActive(), true);
		}

		if (image2 == null)
		{
			SetValue(ItemKeys.DeleteImage2(), ItemKeys.ValueActive(), false);
		}
		else
		{
			SetValue(ItemKeys.DeleteImage2(), ItemKeys.ValueActive(), true);
		}

		if (image3 == null)
		{
			SetValue(ItemKeys.DeleteImage3(), ItemKeys.ValueActive(), false);
		}
		else
		{
			SetValue(ItemKeys.DeleteImage3(), ItemKeys.ValueActive(), true);
		}
	}


	/// <summary>
	/// Does the same for the fourth text and images four and five, and runs after the messages
	/// block is added.
	/// </summary>
	void SetExtraImages()
	{
		r9XX.SetValue(this, workingPerson, ItemKeys.UserText4());

		if (image4 == null)
		{
			SetValue(ItemKeys.DeleteImage4(), ItemKeys.ValueActive(), false);
		}
		else
		{
			SetValue(ItemKeys.DeleteImage4(), ItemKeys.ValueActive(), true);
		}

		if (image5 == null)
		{
			SetValue(ItemKeys.DeleteImage5(), ItemKeys.ValueActive(), false);
		}
		else
		{
			SetValue(ItemKeys.DeleteImage5(), ItemKeys.ValueActive(), true);
		}

	}





	/// <summary>
	/// Maps an image item name to its cached image; unknown names and unloaded images give null.
	/// </summary>
	public override Image GetImage(string name)
	{
		if (name == ItemKeys.Image1())
		{
			return image1;
		}
		else if (name == ItemKeys.Image2())
		{
			return image2;
		}
		else if (name == ItemKeys.Image3())
		{
			return image3;
		}
		else if (name == ItemKeys.Image4())
		{
			return image4;
		}
		else if (name == ItemKeys.Image5())
		{
			return image5;
		}
		return null;
	}

	/// <summary>
	/// The checks are separate ifs, so an item matching several of them runs every matching
	/// handler; the handlers write to the check, driver check or user objects and set flags, and
	/// the final rebuild applies them.
	/// </summary>
	public override void ActiveItemClicked(bbReportItem item, object userParams)
	{
		if (item.Name == ItemKeys.DriverItem1() || item.Name == ItemKeys.DriverItem2())
		{
			DoReportEvent(ItemKeys.EventDriver(), null);
		}
		if (item.Name == ItemKeys.CarItem())
		{
			DoReportEvent(ItemKeys.EventCar(), null);
			// Makes the next rebuild refresh the car after the event is raised.
			carChanged = true;
		}

		if (item.Name == ItemKeys.TrailerItem())
		{
			DoReportEvent(ItemKeys.EventTrailer(), null);
			trailerChanged = true;
		}
		if (item.Name == ItemKeys.ControlItem())
		{
			DoReportEvent(ItemKeys.EventControl(), null);
		}
		if (item.Name == ItemKeys.Image1())
		{
			// The cached image field is passed by ref so the helper can replace it, together with
			// the user and image flags.
			r9XX.XFileDB(appInfo, workingPerson, item.Name, ref image1, ref userChanged, ref imagesChanged);
		}
		if (item.Name == ItemKeys.Image2())
		{
			r9XX.XFileDB(appInfo, workingPerson, item.Name, ref image2, ref userChanged, ref imagesChanged);
		}

		if (item.Name == ItemKeys.Image3())
		{
			r9XX.XFileDB(appInfo, workingPerson, item.Name, ref image3, ref userChanged, ref imagesChanged);
		}

		if (item.Name == ItemKeys.Image4())
		{
			r9XX.XFileDB(appInfo, workingPerson, item.Name, ref image4, ref userChanged, ref imagesChanged);
		}

		if (item.Name == ItemKeys.Image5())
		{
			r9XX.XFileDB(appInfo, workingPerson, item.Name, ref image5, ref userChanged, ref imagesChanged);
		}

		//File DEL
		if (item.Name == ItemKeys.DeleteImage1())
		{
			// Deletion is keyed by the image name, not by the clicked delete item's name.
			r9XX.XFileDel(appInfo, workingPerson, ItemKeys.Image1(), ref imagesChanged, ref userChanged);
		}
		if (item.Name == ItemKeys.DeleteImage2())
		{
			r9XX.XFileDel(appInfo, workingPerson, ItemKeys.Image2(), ref imagesChanged, ref userChanged);
		}
		if (item.Name == ItemKeys.DeleteImage3())
		{
			r9XX.XFileDel(appInfo, workingPerson, ItemKeys.Image3(), ref imagesChanged, ref userChanged);
		}
		if (item.Name == ItemKeys.DeleteImage4())
		{
			r9XX.XFileDel(appInfo, workingPerson, ItemKeys.Image4(), ref imagesChanged, ref userChanged);
		}
		if (item.Name == ItemKeys.DeleteImage5())
		{
			r9XX.XFileDel(appInfo, workingPerson, ItemKeys.Image5(), ref imagesChanged, ref userChanged);
		}
		if (item.Name == ItemKeys.UserText1())
		{
			rXXX.XTextDB(appInfo, workingPerson, item.Name, ref userChanged);
		}
		if (item.Name == ItemKeys.UserText2())
		{
			rXXX.XTextDB(appInfo, workingPerson, item.Name, ref userChanged);
		}
		if (item.Name == ItemKeys.UserText3())
		{
			rXXX.XTextDB(appInfo, workingPerson, item.Name, ref userChanged);
		}
		if (item.Name == ItemKeys.UserText4())
		{
			rXXX.XTextDB(appInfo, workingPerson, item.Name, ref userChanged);
		}
		if (item.Name == ItemKeys.DateNowItem())
		{
			// Stores the current local time under DateKey in the control's params.
			kontrola.Params.SetDateTime(ItemKeys.DateKey(), DateTime.Now);
		}
		// Matched by LockID rather than Name, so any item locked to DateKey opens the date editor.
		if (item.LockID == ItemKeys.DateKey())
		{
			r9XX.XDate(kontrola, item.LockID, ItemKeys.DateCaption());
		}
		if (item.Name == ItemKeys.DateClearItem())
		{
			r9XX.XDateClear(kontrola, ItemKeys.DateKey());
		}
		if (item.Name == ItemKeys.UserText5())
		{
			rXXX.XTextDB(appInfo, workingPerson, item.Name, ref userChanged);
		}
		if (item.Name == ItemKeys.TextItem1())
		{
			// Stores under TextKey1 instead of the clicked item's name.
			rXXX.XText(kontrolaRidici, ItemKeys.TextKey1());
		}
		if (item.Name == ItemKeys.DateItem1())
		{
			r9XX.XDate(kontrolaRidici, item.Name);
		}
		if (item.Name == ItemKeys.TextItem2())
		{
			rXXX.XText(kontrolaRidici, item.Name);
		}
		if (item.Name == ItemKeys.TextItem3())
		{
			rXXX.XText(kontrolaRidici, item.Name);
		}
		if (item.Name == ItemKeys.ControlTextItem1())
		{
			rXXX.XText(kontrola, item.Name);
		}
		if (item.Name == ItemKeys.ControlTextItem2())
		{
			rXXX.XText(kontrola, item.Name);
		}
		if (item.Name == ItemKeys.ControlDateItem())
		{
			r9XX.XDate(kontrola, item.Name);
		}
		if (item.Name == ItemKeys.PlaceItem())
		{
			rXXX.XText(kontrolaRidici, item.Name);
		}
		if (item.Name == ItemKeys.UserNote())
		{
			rXXX.XTextDB(appInfo, workingPerson, item.Name, ref userChanged);
		}
		if (item.Name == ItemKeys.ControlText())
		{
			rXXX.XText(kontrolaRidici, item.Name);
		}
		if (item.Name == ItemKeys.SignerItem())
		{
			// The signer is edited and deleted under SignerKey rather than the clicked item's
			// name.
			rXXX.XTextDB(appInfo, workingPerson, ItemKeys.SignerKey(), ref userChanged);
		}
		if (item.Name == ItemKeys.SignerDeleteItem())
		{
			r9XX.ItemDeleteDB(appInfo, workingPerson, ItemKeys.SignerKey(), ref userChanged);
		}
		if (item.Name == ItemKeys.UserText6())
		{
			rXXX.XTextDB(appInfo, workingPerson, item.Name, ref userChanged);
		}
		if (item.Name == ItemKeys.NormsItem())
		{
			// The combo list is built from the aetrData and norms left by the last rebuild.
			r9XX.XCombo(kontrolaRidici, ItemKeys.NormsKey(), rXXX.GetNormsList(ReportID, aetrData, norms));
		}
		if (item.Name == ItemKeys.HelpItem1())
		{
			rXXX.XHelp(ItemKeys.HelpTopic1(), ref skipUpdate);
		}
		if (item.Name == ItemKeys.HelpItem2())
		{
			rXXX.XHelp(ItemKeys.HelpTopic2(), ref skipUpdate);
		}
		// After a help click, the rebuild is skipped once and the flag is cleared for the next
		// click.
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
