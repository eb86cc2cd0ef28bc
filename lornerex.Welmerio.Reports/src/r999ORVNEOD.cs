/*
 * Builds an interactive report for one vehicle check. MakeReport loads the user and its params,
 * the driver check, the trailer and the vehicle, plus the driver when a driver check exists, all
 * through one commander. It then runs a one-time text setup guarded by a marker in the vehicle
 * check's Params, reloads the template and calls UpdateReport. UpdateReport refreshes the vehicle,
 * user, driver and trailer as the flags and stored ids require, clears the pages and fills one
 * intro block with user, driver, vehicle and control-date values. ActiveItemClicked edits the
 * shared objects for the clicked item, sets flags and always ends with UpdateReport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using lornerex.Libs.Report;

using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.DBII;
using lornerex.Welmerio.Data;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
public class r999ORVNEOD : milaBexReport
{
	bbDBAppInfo appInfo = null;
	bbKONTROLA kontrola = null;
	bbKONTROLARIDICI kontrolaRidici = null;
	bbKONTROLAVOZIDLA kontrolaVozidla = null;
	/// <summary>
	/// Dirty flags and stored ids; UpdateReport refreshes the matching record when a flag is set or
	/// a stored id differs from the vehicle check's id.
	/// </summary>
	bool vehicleChanged = false;
	bbKONTROLAVOZIDLA kontrolaPrives = null;
	bbKONTROLAUZIVATEL workingPerson = null;
	bool userChanged = false;
	bool driverChanged = false;
	long driverId = 0;
	bool trailerChanged = false;
	long trailerId = 0;
	/// <summary>
	/// Replaced by bbVOZIDLO.LoadByID in MakeReport.
	/// </summary>
	bbVOZIDLO vozidlo = new bbVOZIDLO();
	bbRIDIC ridic = null;
	bbFIRMA firma = new bbFIRMA();
	/// <summary>
	/// Passed by ref to the help handlers; ActiveItemClicked rebuilds whatever its value is.
	/// </summary>
	bool helpShown = false;
	List<string> items = new List<string>();

	public r999ORVNEOD()
	{
	}

	public r999ORVNEOD(bbLng lng)
	{
		ucLoad();
	}

	/// <summary>
	/// Loads and localizes the layout from the embedded resource; MakeReport calls it again so each
	/// run starts from a fresh template.
	/// </summary>
	void ucLoad()
	{
		Template = bbReportItemDocument.LoadFromResource(ReportResources.R999ORVNEOD());
		Template.Localize(GetType(), null);
	}

	bbDataIVVozidlo aetrData = new bbDataIVVozidlo();

	public override string ReportID //ID value for report
	{
		get
		{
			return ItemKeys.ReportId999();
		}
	}

	public override string ReportName
	{
		get
		{
			return ItemKeys.ReportName999();
		}
	}

	public override string ReportDescription
	{
		get
		{
			return ItemKeys.ReportDescription999();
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
			return [ItemKeys.WorkGroup999()];
		}
	}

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
	//screen expecting info from main
	public override milaBexReportParams.ReportParamType[] RequiredParams
	{
		get
		{
			return new[]{
				milaBexReportParams.ReportParamType.AppInfo,
				milaBexReportParams.ReportParamType.Kontrola,
				milaBexReportParams.ReportParamType.KontrolaVozidla
			};
		}
	}

	public override void MakeReport(milaBexReportParams reportparams)
	{
		appInfo = reportparams.Info;
		kontrola = reportparams.Kontrola;
		kontrolaVozidla = reportparams.KontrolaVozidla;

		// One commander serves all loads; LoadDriver and LoadTrailer store the ids they loaded
		// into driverId and trailerId, which UpdateReport later compares.
		using (bbDBCommander DC = appInfo.Database.CreateCommander())
		{
			workingPerson = r9XX.LoadUser(DC, kontrola);
			// The user's params are loaded while the commander is still open.
			workingPerson.ParamsLoad(DC);
			kontrolaRidici = r9XX.LoadDriver(DC, kontrolaVozidla, ref driverId);
			kontrolaPrives = r9XX.LoadTrailer(DC, kontrolaVozidla, ref trailerId);
			vozidlo = bbVOZIDLO.LoadByID(DC, kontrolaVozidla.ID_VOZIDLA);

			// The driver record is loaded only when a driver check exists; otherwise ridic stays
			// null.
			if (kontrolaRidici != null)
			{

				ridic = bbRIDIC.LoadByID(DC, kontrolaRidici.ID_RIDICI);
			}
		}

		// An empty marker means this vehicle check is opening the report for the first time, so
		// the signer and report text are initialised for the user and the marker is stored, making
		// the block run once per check.
		if (kontrolaVozidla.Params.GetString($"{ReportID}{ItemKeys.FirstRunSuffix()}") == string.Empty)
		{
			r9XX.FirstInitText(appInfo, kontrola, workingPerson, [ItemKeys.SignerKey(), $"{ReportID}{ItemKeys.SuffixText()}"], ref userChanged);
			kontrolaVozidla.Params.SetString($"{ReportID}{ItemKeys.FirstRunSuffix()}", ItemKeys.FirstRunValue());
		}


		ucLoad();

		UpdateReport();
	}

	public void UpdateReport()
	{


		// The vehicle is refreshed first, then the user, driver and trailer.
		if (vehicleChanged)
		{
			r9XX.UpdateVOZIDLO(appInfo, kontrolaVozidla, ref vozidlo, ref vehicleChanged);
		}

		if (userChanged)
		{

			r9XX.UpdateUser(appInfo, ref workingPerson, ref userChanged);
		}

		// A differing ID_KRIDIC means another driver check was linked; driverChanged from a driver
		// click asks for a further call while one is loaded, and both checks can run in one
		// rebuild.
		if (driverId != kontrolaVozidla.ID_KRIDIC)
		{
			r9XX.UpdateDriver(appInfo, kontrolaVozidla, ref kontrolaRidici, ref ridic, ref driverId, ref driverChanged);
		}

		if (driverChanged && kontrolaRidici != null)
		{
			r9XX.UpdateDriver(appInfo, kontrolaVozidla, ref kontrolaRidici, ref ridic, ref driverId, ref driverChanged);
		}

		// Same two checks for the trailer, using ID_KPRIVES and trailerChanged.
		if (trailerId != kontrolaVozidla.ID_KPRIVES)
		{
			r9XX.UpdateTrailer(appInfo, kontrolaVozidla, ref kontrolaPrives, ref trailerId, ref trailerChanged);
		}

		if (trailerChanged && kontrolaPrives != null)
		{
			r9XX.UpdateTrailer(appInfo, kontrolaVozidla, ref kontrolaPrives, ref trailerId, ref trailerChanged);
		}


		// all works and we will create output
		Pages.ClearDocument();

		items.Clear();

		//NEW SEKCE
		AddBlock(ItemKeys.BlockIntro());


		rXXX.SetValue(this, workingPerson, ItemKeys.UserHeader());

		// Driver fields are filled only when a driver check is loaded.
		if (kontrolaRidici != null)
		{
			SetValue(ItemKeys.DriverSurname(), ItemKeys.ValueText(), kontrolaRidici.PRIJMENI);
			SetValue(ItemKeys.DriverName(), ItemKeys.ValueText(), kontrolaRidici.JMENO);
			rXXX.SetValueTable(this, ItemKeys.DriverAddress(), [kontrolaRidici.ULICE, kontrolaRidici.PSC, kontrolaRidici.MESTO]);
			rXXX.SetValueTable(this, ItemKeys.DriverBirthDate(), kontrolaRidici.DATNAROZ.ToShortDateString());

			// Any exception while setting the birth number, including a null driver record,
			// deactivates that item instead of stopping the report.
			try
			{
				rXXX.SetValueTable(this, ItemKeys.DriverBirthNumber(), ridic.RODNECISLO);
			}
			catch
			{
				rXXX.SetValueDeActive(this, ItemKeys.DriverBirthNumber());
			}
		}



		SetValue(ItemKeys.CarItem(), ItemKeys.ValueText(), kontrolaVozidla.SPZ);


		rXXX.SetValueTable(this, ItemKeys.VinItem(), vozidlo.VYRCISVIN);
		if (kontrolaVozidla != null)
		{
			rXXX.SetValue(this, kontrolaVozidla, [ItemKeys.VehicleText1(), ItemKeys.VehicleText2()]);
		}
		else
		{
			rXXX.SetValueDeActive(this, [ItemKeys.VehicleText1(), ItemKeys.VehicleText2()]);
		}


		rXXX.SetValueDateShort(this, kontrolaVozidla, ItemKeys.VehicleDate());

		r9XX.UserSet(this, workingPerson);


		// MinValue means no control date is stored, so the check's CAS is shown in local time and
		// the clear item is disabled; a stored date is shown and enables clearing.
		if (kontrola.Params.GetDateTime(ItemKeys.ControlDate()) == DateTime.MinValue)
		{
			SetValue(ItemKeys.ControlDate(), ItemKeys.ValueText(), kontrola.CAS.ToLocalTime().ToShortDateString());
			SetValue(ItemKeys.ControlDateClear(), ItemKeys.ValueActive(), false);
		}
		else
		{
			SetValue(ItemKeys.ControlDate(), ItemKeys.ValueText(), kontrola.Params.GetDateTime(ItemKeys.ControlDate()).ToShortDateString());
			SetValue(ItemKeys.ControlDateClear(), ItemKeys.ValueActive(), true);
		}
	}


	/// <summary>
	/// Separate ifs let one name trigger several handlers, and the rebuild at the end runs after
	/// every click, help clicks included.
	/// </summary>
	public override void ActiveItemClicked(bbReportItem item, object userParams)
	{

		// Clicking any driver field raises the driver event and marks the driver for refresh.
		if (item.Name == ItemKeys.DriverName() || item.Name == ItemKeys.DriverSurname() || item.Name == ItemKeys.DriverAddress() || item.Name == ItemKeys.DriverBirthDate() || item.Name == ItemKeys.DriverBirthNumber())
		{
			DoReportEvent(ItemKeys.EventDriverData(), null);
			driverChanged = true;
		}

		if (item.Name == ItemKeys.CarItem() || item.Name == ItemKeys.VinItem())
		{
			DoReportEvent(ItemKeys.EventCar(), null);
			vehicleChanged = true;
		}

		if (item.Name == ItemKeys.UserHeader())
		{
			rXXX.XTextDB(appInfo, workingPerson, item.Name, ref userChanged);
		}

		if (item.Name == ItemKeys.VehicleText2())
		{
			rXXX.XText(kontrolaVozidla, item.Name);
		}

		if (item.Name == ItemKeys.VehicleText1())
		{
			rXXX.XText(kontrolaVozidla, item.Name);
		}
		if (item.Name == ItemKeys.CheckItem1())
		{
			rXXX.XCheck(kontrolaVozidla, ItemKeys.CheckKey1());
		}
		// The check item and its key both toggle the value stored under CheckKey1.
		if (item.Name == ItemKeys.CheckKey1())
		{
			rXXX.XCheck(kontrolaVozidla, item.Name);
		}
		if (item.Name == ItemKeys.PreFillItem())
		{
			// Prefills from the text stored under PreFillSource; the clear item below writes an
			// empty string under PreFillItem.
			rXXX.XTextPreFill(kontrolaVozidla, item.Name, kontrolaVozidla.Params.GetString(ItemKeys.PreFillSource()));
		}
		if (item.Name == ItemKeys.PreFillClear())
		{
			kontrolaVozidla.Params.SetString(ItemKeys.PreFillItem(), string.Empty);
		}
		if (item.Name == ItemKeys.VehicleText3())
		{
			rXXX.XText(kontrolaVozidla, item.Name);
		}
		if (item.Name == ItemKeys.VehicleDate())
		{
			rXXX.XDate(kontrolaVozidla, item.Name);
		}
		if (item.Name == ItemKeys.VehicleText4())
		{
			rXXX.XText(kontrolaVozidla, item.Name);
		}
		if (item.Name == ItemKeys.CheckKey2() || item.Name == ItemKeys.CheckItem2())
		{
			rXXX.XCheck(kontrolaVozidla, ItemKeys.CheckKey2());
		}
		if (item.Name == ItemKeys.TreeItem())
		{
			// The selection is stored as one string joined by ListSeparator under ReportID plus
			// the tree suffix; it is split for the dialog and joined back only when the dialog
			// returns OK.
			var selected = r9XX.STR_LIST(kontrolaVozidla.Params.GetString($"{ReportID}{ItemKeys.TreeSuffix()}"), ItemKeys.ListSeparator());
			using (frmReportTree box = new frmReportTree(GetValue(item.Name, ItemKeys.ValueText()), selected, ReportID))
			{
				if (box.ShowDialog() == DialogResult.OK)
				{
					kontrolaVozidla.Params.SetString($"{ReportID}{ItemKeys.TreeSuffix()}", r9XX.STR_LIST(selected, ItemKeys.ListSeparator()));
				}
			}
		}

		if (item.Name == $"{ReportID}{ItemKeys.TextSuffix()}")
		{
			rXXX.XText(kontrolaVozidla, item.Name);
		}

		if (item.Name == ItemKeys.SignerItem())
		{
			rXXX.XTextDB(appInfo, workingPerson, ItemKeys.SignerKey(), ref userChanged);
		}
		if (item.Name == ItemKeys.SignerDeleteItem())
		{
			r9XX.ItemDeleteDB(appInfo, workingPerson, ItemKeys.SignerKey(), ref userChanged);
		}
		if (item.Name == ItemKeys.ControlDate())
		{
			rXXX.XDate(kontrola, item.Name);
		}
		if (item.Name == ItemKeys.ControlDateClear())
		{
			r9XX.XDateClear(kontrola, ItemKeys.ControlDate());
		}
		if (item.Name == ItemKeys.CheckKey3())
		{
			rXXX.XCheck(kontrolaVozidla, item.Name);
		}
		if (item.Name == ItemKeys.CheckItem3())
		{
			rXXX.XCheck(kontrolaVozidla, ItemKeys.CheckKey3());
		}
		if (item.Name == $"{ReportID}{ItemKeys.CheckSuffix()}")
		{
			rXXX.XCheck(kontrolaVozidla, item.Name);
		}
		if (item.Name == $"{ReportID}{ItemKeys.NumericSuffix()}")
		{
			r9XX.XNumeric(kontrolaVozidla, item.Name);
		}

		if (item.Name == ItemKeys.HelpItem3())
		{
			rXXX.XHelp(ItemKeys.HelpTopic3(), ref helpShown);
		}
		if (item.Name == ItemKeys.HelpItem4())
		{
			rXXX.XHelp(ItemKeys.HelpTopic4(), ref helpShown);
		}
		if (item.Name == ItemKeys.HelpItem1())
		{
			rXXX.XHelp(ItemKeys.HelpTopic1(), ref helpShown);
		}
		if (item.Name == ItemKeys.HelpItem2())
		{
			rXXX.XHelp(ItemKeys.HelpTopic2(), ref helpShown);
		}
		// Matched by LockID, so any item locked to HelpLockItem opens the fifth help topic.
		if (item.LockID == ItemKeys.HelpLockItem())
		{
			rXXX.XHelp(ItemKeys.HelpTopic5(), ref helpShown);
		}
		UpdateReport();
	}
}
}
