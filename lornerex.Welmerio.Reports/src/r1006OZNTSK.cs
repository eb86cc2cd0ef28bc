/*
 * Builds an interactive page for one Kontrola and its KontrolaVozidla record. MakeReport loads the
 * related records through one database commander, runs a one-time setup guarded by a key in
 * Params, reads five images and draws the page for the first time. ActiveItemClicked maps each
 * clicked item name to an editor, a check toggle, a date picker or a report event, and may raise
 * the bln… flags. It then calls UpdateReport again, unless a help call set blnHelp. UpdateReport
 * first acts on those flags, then clears the pages and adds every block again in a fixed order,
 * choosing blocks and texts from strings stored in Params.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports;

/// <summary>
/// The fields keep the loaded records, images and pending-write flags between clicks. Every
/// UpdateReport and ActiveItemClicked call reads and changes this shared state, so a value stays
/// until a later load or update call replaces it.
/// </summary>
public class r1006OZNTSK : milaBexReport
{
	private bbDBAppInfo app;

	/// <summary>
	/// Starts as an empty object and is replaced in MakeReport by the record for
	/// MOZOnKONTROLAVOZIDLA.ID_VOZIDLA.
	/// </summary>
	private bbVOZIDLO MOZOnVOZIDLO = new bbVOZIDLO();

	/// <summary>
	/// Stays an empty object unless MakeReport or UpdateTrailer finds a second KontrolaVozidla
	/// record to load it for.
	/// </summary>
	private bbVOZIDLO MOZPrVOZIDLO = new bbVOZIDLO();

	private bbKONTROLA MOZOnKONTROLA;

	private bbKONTROLARIDICI MOZKRIDICI;

	private bbKONTROLAVOZIDLA MOZOnKONTROLAVOZIDLA;

	/// <summary>
	/// Null when r9XX.LoadTrailer returns no record. Many branches of UpdateReport and the click
	/// handler test this field for null.
	/// </summary>
	private bbKONTROLAVOZIDLA MOZPrKONTROLAVOZIDLA;

	private bbKONTROLAUZIVATEL MOZKONTROLAUZIVATEL;

	/// <summary>
	/// Replaced only when the first record has a non-zero ID_FIRMY, so with ID_FIRMY 0 it keeps its
	/// empty defaults.
	/// </summary>
	private bbFIRMA frmFIRMA = new bbFIRMA();

	/// <summary>
	/// The five images are null when nothing is stored. GetImage hands them out by item name, and
	/// UpdateReport hides the delete items TXT_grid and BTN_RAZITKO when their image is null.
	/// </summary>
	private Image MOZGuidPodpisUzivatel;

	private Image MOZGuidPodpisUzivatel1;

	private Image MOZGuidRazitko;

	private Image MOZGuidPodpisRidic;

	private Image MOZGuidPodpisSchvalil;

	/// <summary>
	/// The bln…Zapis flags mark data that must be written or reloaded. Clicks and ref arguments set
	/// them, and the guarded calls at the start of UpdateReport act on them; those calls may clear
	/// them again through ref.
	/// </summary>
	private bool blnZapisUzivatel;

	private bool blnZapisRidic;

	private bool blnZapisOn;

	private bool blnZapisPr;

	private bool blnZapisPodpisy;

	/// <summary>
	/// Set through ref by rXXX.XHelp. While it is true, the click handler skips the redraw once and
	/// then clears it.
	/// </summary>
	private bool blnHelp;

	/// <summary>
	/// Holds the ID_KRIDIC value that was in effect at the last load. UpdateReport compares it with
	/// the current value to notice a change.
	/// </summary>
	private long MOZIDRIDICI;

	/// <summary>
	/// Holds the ID_KPRIVES value that was in effect at the last load, and is compared the same
	/// way.
	/// </summary>
	private long MOZIDKPRIVES;

	/// <summary>
	/// User-edited texts keyed by code, parsed from the Params strings. An entry overrides the
	/// default STKErr text for its code, and the click handler adds or removes entries.
	/// </summary>
	private Dictionary<string, string> MOZOnTSKText = new Dictionary<string, string>();

	private Dictionary<string, string> MOZPrTSKText = new Dictionary<string, string>();

	/// <summary>
	/// Recomputed on every UpdateReport from Params TSK_CHK_RAZITKO: true when that string is
	/// non-empty. It picks the sample or stamp texts and changes what a click on TSK_RAZITKO_DATM
	/// does.
	/// </summary>
	private bool blnVzorek;

	/// <summary>
	/// True only when the record's ID_FIRMY is non-zero and differs from the Kontrola's ID_FIRMY.
	/// For example, 5 against 7 gives true and frmFIRMA is shown; 0 or 7 against 7 gives false and
	/// the Kontrola's FRM_ fields are shown.
	/// </summary>
	private bool blnCurrentFirmIC;

	/// <summary>
	/// Leaves Template unset; MakeReport loads it before the first draw.
	/// </summary>
	public r1006OZNTSK()
	{
	}

	/// <summary>
	/// Loads the template right away.
	/// </summary>
	public r1006OZNTSK(bbLng lng)
	{
		InitializeReport();
	}

	/// <summary>
	/// Loads the template from the embedded RPT1006OZNTSK resource and localizes it for the runtime
	/// type. MakeReport calls this again, so every run starts from a fresh template.
	/// </summary>
	private void InitializeReport()
	{
		base.Template = bbReportItemDocument.LoadFromResource(Resources.RPT1006OZNTSK);
		base.Template.Localize(GetType());
	}

	public override string ReportID => Res.RID_OZN_TSK;

	public override string ReportName => Res.R_OZN_TSK;

	public override string ReportDescription => Res.R_OZN_TSK_D;

	public override milaBexReportGroupInfo ReportGroup => new grpExpired();

	public override string[] WorkGroups => new string[1] { Res.AUTH_WG_TESTS };

	public override Image ReportIcon => Resources.ICO032;

	/// <summary>
	/// Only Res.DEF_LNG is enabled; every other language string returns false.
	/// </summary>
	protected override bool LanguageEnabledCode(string language)
	{
		return language == Res.DEF_LNG;
	}

	/// <summary>
	/// These are the three values MakeReport reads from reportparams: Info, Kontrola and
	/// KontrolaVozidla.
	/// </summary>
	public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[3]
	{
		milaBexReportParams.ReportParamType.AppInfo,
		milaBexReportParams.ReportParamType.Kontrola,
		milaBexReportParams.ReportParamType.KontrolaVozidla
	};

	/// <summary>
	/// Needs all three required parameters; MOZOnKONTROLAVOZIDLA is read without a null check. The
	/// loads must finish before the first-init step, because that step reads MOZKONTROLAUZIVATEL.
	/// </summary>
	public override void MakeReport(milaBexReportParams reportparams)
	{
		MOZOnKONTROLA = reportparams.Kontrola;
		app = reportparams.Info;
		MOZOnKONTROLAVOZIDLA = reportparams.KontrolaVozidla;
		// One commander serves every load in this block, and the using statement disposes it
		// before the Params work starts.
		using (bbDBCommander c = app.Database.CreateCommander())
		{
			MOZKONTROLAUZIVATEL = r9XX.LoadUser(c, MOZOnKONTROLA);
			// The ref argument records the current driver id in MOZIDRIDICI, so UpdateReport can
			// notice a later change of ID_KRIDIC.
			MOZKRIDICI = r9XX.LoadDriver(c, MOZOnKONTROLAVOZIDLA, ref MOZIDRIDICI);
			// The ref argument records MOZIDKPRIVES in the same way, for a later change of
			// ID_KPRIVES.
			MOZPrKONTROLAVOZIDLA = r9XX.LoadTrailer(c, MOZOnKONTROLAVOZIDLA, ref MOZIDKPRIVES);
			MOZOnVOZIDLO = bbVOZIDLO.LoadByID(c, MOZOnKONTROLAVOZIDLA.ID_VOZIDLA);
			if (MOZPrKONTROLAVOZIDLA != null)
			{
				MOZPrVOZIDLO = bbVOZIDLO.LoadByID(c, MOZPrKONTROLAVOZIDLA.ID_VOZIDLA);
			}
			// An ID_FIRMY of 0 means there is no firm to load, so frmFIRMA keeps its defaults.
			if (MOZOnVOZIDLO.ID_FIRMY != 0L)
			{
				frmFIRMA = bbFIRMA.LoadByID(c, MOZOnVOZIDLO.ID_FIRMY);
			}
		}
		// The one-time setup runs only while the key ReportID + CHK_FIRST_INIT is empty. Storing
		// CHK_FIRST_INIT_VALUE right after the setup makes later MakeReport calls for the same
		// record skip it. FirstInit receives four default text item names and four image names,
		// and may raise blnZapisUzivatel and blnZapisPodpisy through ref.
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(ReportID + Res.CHK_FIRST_INIT) == string.Empty)
		{
			r9XX.FirstInit(app, MOZOnKONTROLA, MOZKONTROLAUZIVATEL, new string[4]
			{
				Res.DEF_TSKONTROLOR_NAZEV,
				Res.DEF_TSKONTROLOR_FUNK,
				Res.DEF_TSKONTROLOR_ZARADENI,
				Res.DEF_TSKONTROLOR_ZRIDTSK
			}, new string[4]
			{
				Res.TSK_USER_ICO1,
				Res.TSK_USER_ICO2,
				Res.TSK_USER_ICO3,
				Res.TSK_USER_ICO4
			}, ref blnZapisUzivatel, ref blnZapisPodpisy);
			MOZOnKONTROLAVOZIDLA.Params.SetString(ReportID + Res.CHK_FIRST_INIT, Res.CHK_FIRST_INIT_VALUE);
			// Fills TSK_DYCO_DATUM only while it still holds DateTime.MinValue, using the local
			// time of Kontrola.CAS. A date that is already set is kept.
			if (MOZOnKONTROLAVOZIDLA.Params.GetDateTime(Res.TSK_DYCO_DATUM) == DateTime.MinValue)
			{
				MOZOnKONTROLAVOZIDLA.Params.SetDateTime(Res.TSK_DYCO_DATUM, MOZOnKONTROLA.CAS.ToLocalTime());
			}
		}
		// Reads the five images by their item names; each call may raise blnZapisPodpisy through
		// ref.
		MOZGuidPodpisUzivatel = r9XX.GetImageBlob(MOZKONTROLAUZIVATEL, Res.TSK_USER_ICO1, ref blnZapisPodpisy);
		MOZGuidPodpisUzivatel1 = r9XX.GetImageBlob(MOZKONTROLAUZIVATEL, Res.TSK_USER_ICO2, ref blnZapisPodpisy);
		MOZGuidPodpisRidic = r9XX.GetImageBlob(MOZKONTROLAUZIVATEL, Res.TSK_USER_ICO3, ref blnZapisPodpisy);
		MOZGuidPodpisSchvalil = r9XX.GetImageBlob(MOZKONTROLAUZIVATEL, Res.TSK_USER_ICO4, ref blnZapisPodpisy);
		MOZGuidRazitko = r9XX.GetImageBlob(MOZKONTROLAUZIVATEL, Res.TSK_RAZITKO_ID, ref blnZapisPodpisy);
		InitializeReport();
		UpdateReport();
	}

	/// <summary>
	/// Runs after MakeReport and after every click. The first part writes or reloads the pending
	/// data; the rest rebuilds the whole page from the current state, so any value changed in
	/// Params shows up on the next call.
	/// </summary>
	public void UpdateReport()
	{
		if (blnZapisOn)
		{
			// UpdateVOZIDLO may replace MOZOnVOZIDLO, and UpdateFirm reads its ID_FIRMY
			// afterwards, so these two calls must keep this order.
			r9XX.UpdateVOZIDLO(app, MOZOnKONTROLAVOZIDLA, ref MOZOnVOZIDLO, ref blnZapisOn);
			r9XX.UpdateFirm(app, ref frmFIRMA, MOZOnVOZIDLO.ID_FIRMY);
		}
		if (blnZapisUzivatel)
		{
			r9XX.UpdateUser(app, ref MOZKONTROLAUZIVATEL, ref blnZapisUzivatel);
		}
		// Reloads all five images after a signature change, so GetImage returns the new ones.
		if (blnZapisPodpisy)
		{
			MOZGuidPodpisUzivatel = r9XX.GetImageBlob(MOZKONTROLAUZIVATEL, Res.TSK_USER_ICO1, ref blnZapisPodpisy);
			MOZGuidPodpisUzivatel1 = r9XX.GetImageBlob(MOZKONTROLAUZIVATEL, Res.TSK_USER_ICO2, ref blnZapisPodpisy);
			MOZGuidPodpisRidic = r9XX.GetImageBlob(MOZKONTROLAUZIVATEL, Res.TSK_USER_ICO3, ref blnZapisPodpisy);
			MOZGuidPodpisSchvalil = r9XX.GetImageBlob(MOZKONTROLAUZIVATEL, Res.TSK_USER_ICO4, ref blnZapisPodpisy);
			MOZGuidRazitko = r9XX.GetImageBlob(MOZKONTROLAUZIVATEL, Res.TSK_RAZITKO_ID, ref blnZapisPodpisy);
		}
		// A changed ID_KRIDIC makes UpdateDriver run. A second call runs when blnZapisRidic is
		// still set afterwards and a driver record is present.
		if (MOZIDRIDICI != MOZOnKONTROLAVOZIDLA.ID_KRIDIC)
		{
			r9XX.UpdateDriver(app, MOZOnKONTROLAVOZIDLA, ref MOZKRIDICI, ref MOZIDRIDICI, ref blnZapisRidic);
		}
		if (blnZapisRidic && MOZKRIDICI != null)
		{
			r9XX.UpdateDriver(app, MOZOnKONTROLAVOZIDLA, ref MOZKRIDICI, ref MOZIDRIDICI, ref blnZapisRidic);
		}
		// Same pattern for ID_KPRIVES and blnZapisPr, which keep MOZPrKONTROLAVOZIDLA and
		// MOZPrVOZIDLO in step with the current id.
		if (MOZIDKPRIVES != MOZOnKONTROLAVOZIDLA.ID_KPRIVES)
		{
			r9XX.UpdateTrailer(app, MOZOnKONTROLAVOZIDLA, ref MOZPrKONTROLAVOZIDLA, ref MOZPrVOZIDLO, ref MOZIDKPRIVES, ref blnZapisPr);
		}
		if (blnZapisPr && MOZPrKONTROLAVOZIDLA != null)
		{
			r9XX.UpdateTrailer(app, MOZOnKONTROLAVOZIDLA, ref MOZPrKONTROLAVOZIDLA, ref MOZPrVOZIDLO, ref MOZIDKPRIVES, ref blnZapisPr);
		}
		// Starts from an empty document, so every AddBlock below adds a block that was not there
		// before, in the order the calls run.
		base.Pages.ClearDocument();
		MOZOnTSKText.Clear();
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_CHK_RAZITKO) == string.Empty)
		{
			blnVzorek = false;
		}
		else
		{
			blnVzorek = true;
		}
		AddBlock(Res.BLK_HEAD);
		rXXX.UpdateHeadPCR(this, MOZKONTROLAUZIVATEL, MOZGuidPodpisUzivatel, MOZGuidPodpisUzivatel1, MOZGuidPodpisRidic);
		AddBlock(Res.BLK_PROV_PLAT);
		// Only the exact value TSK_CHK_ANO shows the ANO text; any other value, including an empty
		// string, shows the NE text.
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_CHK_NE_ANO) == Res.TSK_CHK_ANO)
		{
			SetValue(Res.TSK_CHK_NE_ANO, Res.VALUE, Res.TSK_CHK_ANO_V);
		}
		else
		{
			SetValue(Res.TSK_CHK_NE_ANO, Res.VALUE, Res.TSK_CHK_NE_V);
		}
		SetValue(Res.CBX_NOTE, Res.VALUE, MOZOnKONTROLA.CJ);
		rXXX.SetValueDateShort(this, MOZOnKONTROLAVOZIDLA, Res.TSK_DYCO_DATUM);
		// Without a driver record, both driver items are hidden instead of showing empty values.
		if (MOZKRIDICI == null)
		{
			SetValue(Res.TXT_RIDICI, Res.VISIBEL, false);
			SetValue(Res.TSK_ICO3, Res.VISIBEL, false);
		}
		else
		{
			SetValue(Res.TXT_RIDICI, Res.VISIBEL, true);
			SetValue(Res.TSK_ICO3, Res.VISIBEL, true);
			r9XX.SetValue(this, MOZKRIDICI, new string[2]
			{
				Res.TXT_RIDICI,
				Res.TSK_ICO3
			});
		}
		// Picks the source for the operator items: the loaded frmFIRMA, or the firm fields stored
		// on the Kontrola.
		if (MOZOnVOZIDLO.ID_FIRMY != 0L && MOZOnVOZIDLO.ID_FIRMY != MOZOnKONTROLA.ID_FIRMY)
		{
			blnCurrentFirmIC = true;
		}
		else
		{
			blnCurrentFirmIC = false;
		}
		if (blnCurrentFirmIC)
		{
			SetValue(Res.TXT_PROVOZOVATEL, Res.VALUE, frmFIRMA.NAZEV);
			rXXX.SetValueTable(this, Res.BTN_PROVOZOVATEL, frmFIRMA.ULICE, frmFIRMA.MESTO, frmFIRMA.PSC, frmFIRMA.STR_STAT);
			// With blnVzorek set, the stored TSK_VZOREK_DATUM is shown in green. Otherwise the
			// firm's ICO_NOGUID is shown on a light-blue background.
			if (blnVzorek)
			{
				SetValue(Res.TSK_CHK_RAZITKO, Res.VALUE, Res.TSK_VZOREK_TIS);
				SetValue(Res.TSK_RAZITKO_TEXT, Res.VALUE, Res.TSK_VZOREK_TXT);
				SetValue(Res.TSK_RAZITKO_DATM, Res.VALUE, MOZOnKONTROLAVOZIDLA.Params.GetDateTime(Res.TSK_VZOREK_DATUM).ToShortDateString());
				SetValue(Res.TSK_RAZITKO_DATM, Res.COLOUR, Color.LawnGreen);
				SetValue(Res.TSK_RAZITKO_DATM, Res.VISIBEL, true);
			}
			else
			{
				SetValue(Res.TSK_CHK_RAZITKO, Res.VALUE, Res.TSK_RAZITKO_TIS);
				SetValue(Res.TSK_RAZITKO_TEXT, Res.VALUE, Res.TSK_RAZITKO_TXT);
				SetValue(Res.TSK_RAZITKO_DATM, Res.COLOUR, Color.LightBlue);
				rXXX.SetValueTable(this, Res.TSK_RAZITKO_DATM, frmFIRMA.ICO_NOGUID);
			}
			// Only in the frmFIRMA branch are the operator items deactivated.
			rXXX.SetValueDeActive(this, Res.TXT_PROVOZOVATEL, Res.BTN_PROVOZOVATEL);
		}
		else
		{
			SetValue(Res.TXT_PROVOZOVATEL, Res.VALUE, MOZOnKONTROLA.FRM_NAZEV);
			rXXX.SetValueTable(this, Res.BTN_PROVOZOVATEL, MOZOnKONTROLA.FRM_ULICE, MOZOnKONTROLA.FRM_MESTO, MOZOnKONTROLA.FRM_PSC, MOZOnKONTROLA.FRM_STAT_STR);
			if (blnVzorek)
			{
				SetValue(Res.TSK_CHK_RAZITKO, Res.VALUE, Res.TSK_VZOREK_TIS);
				SetValue(Res.TSK_RAZITKO_TEXT, Res.VALUE, Res.TSK_VZOREK_TXT);
				SetValue(Res.TSK_RAZITKO_DATM, Res.VALUE, MOZOnKONTROLAVOZIDLA.Params.GetDateTime(Res.TSK_VZOREK_DATUM).ToShortDateString());
				SetValue(Res.TSK_RAZITKO_DATM, Res.COLOUR, Color.LawnGreen);
				SetValue(Res.TSK_RAZITKO_DATM, Res.VISIBEL, true);
			}
			else
			{
				SetValue(Res.TSK_CHK_RAZITKO, Res.VALUE, Res.TSK_RAZITKO_TIS);
				SetValue(Res.TSK_RAZITKO_TEXT, Res.VALUE, Res.TSK_RAZITKO_TXT);
				SetValue(Res.TSK_RAZITKO_DATM, Res.COLOUR, Color.LightBlue);
				rXXX.SetValueTable(this, Res.TSK_RAZITKO_DATM, MOZOnKONTROLA.FRM_ICO_NOGUID);
			}
		}
		SetValue(Res.POZNAVACIKOD, Res.VALUE, MOZOnKONTROLAVOZIDLA.SPZ);
		r9XX.SetValueTable(this, Res.TSK_BTN_SPZ, MOZOnKONTROLAVOZIDLA.ZNACKA, MOZOnKONTROLAVOZIDLA.TYP);
		SetValue(Res.TXT_VIN, Res.VALUE, MOZOnVOZIDLO.VYRCISVIN);
		// A non-empty TSK_OPIS_VIN hides its own item. The same string also decides, further down,
		// whether BLK_RAZITKO is added.
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_OPIS_VIN) != string.Empty)
		{
			SetValue(Res.TSK_OPIS_VIN, Res.VISIBEL, false);
		}
		else
		{
			SetValue(Res.TSK_OPIS_VIN, Res.VISIBEL, true);
		}
		// There are three cases. A non-zero ID_KPRIVES hides TSK_PRIVES. Otherwise a non-empty
		// TSK_PRIVES picks the VEDLE caption. Otherwise the ZA caption is shown and TSK_PRIVES_BEZ
		// is cleared, which keeps BLK_NE_ANO out further down.
		if (MOZOnKONTROLAVOZIDLA.ID_KPRIVES != 0L)
		{
			SetValue(Res.TSK_PRIVES, Res.VISIBEL, false);
		}
		else if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_PRIVES) != string.Empty)
		{
			SetValue(Res.TSK_PRIVES, Res.VALUE, Res.TSK_PODTITULEK_VEDLE);
		}
		else
		{
			SetValue(Res.TSK_PRIVES, Res.VALUE, Res.TSK_PODTITULEK_ZA);
			MOZOnKONTROLAVOZIDLA.Params.SetString(Res.TSK_PRIVES_BEZ, string.Empty);
		}
		// BLK_PRIVES depends only on the TSK_PRIVES string, not on ID_KPRIVES. Without a loaded
		// second record, TSK_PRIVES_BEZ is cleared and the block's items are emptied and
		// deactivated.
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_PRIVES) != string.Empty)
		{
			AddBlock(Res.BLK_PRIVES);
			if (MOZPrKONTROLAVOZIDLA == null)
			{
				SetValue(Res.TSK_PRIVES_BEZ, Res.VISIBEL, false);
				MOZOnKONTROLAVOZIDLA.Params.SetString(Res.TSK_PRIVES_BEZ, string.Empty);
			}
			else if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_PRIVES_BEZ) != string.Empty)
			{
				SetValue(Res.TSK_PRIVES_BEZ, Res.VISIBEL, false);
			}
			else
			{
				SetValue(Res.TSK_PRIVES_BEZ, Res.VISIBEL, true);
			}
			if (MOZPrKONTROLAVOZIDLA != null)
			{
				SetValue(Res.BLK_PRIVES, Res.VALUE, MOZPrKONTROLAVOZIDLA.SPZ);
				r9XX.SetValueTable(this, Res.TSK_BTN_PR_ZNACKA, MOZPrKONTROLAVOZIDLA.ZNACKA, MOZPrKONTROLAVOZIDLA.TYP);
				SetValue(Res.TSK_VIN_PR, Res.VALUE, MOZPrVOZIDLO.VYRCISVIN);
				r9XX.SetValueActive(this, MOZPrKONTROLAVOZIDLA, Res.TSK_PRIVES_OPIS);
			}
			else
			{
				r9XX.SetValueEmpty(this, Res.BLK_PRIVES, Res.TSK_BTN_PR_ZNACKA, Res.TSK_PRIVES_OPIS, Res.TSK_VIN_PR);
				r9XX.SetValueDeActive(this, Res.TSK_PRIVES_OPIS);
			}
		}
		AddBlock(Res.BLK_POJISTENI);
		// DATE_POJISTENI lives in the Kontrola's Params. While it is MinValue, the local time of
		// Kontrola.CAS is shown instead. The date part goes to TSK_POJIST_NAZEV and the time part
		// to DATE_POJISTENI.
		if (MOZOnKONTROLA.Params.GetDateTime(Res.DATE_POJISTENI) == DateTime.MinValue)
		{
			SetValue(Res.TSK_POJIST_NAZEV, Res.VALUE, MOZOnKONTROLA.CAS.ToLocalTime().ToString(Res.TIME_DD_MM_YYYY));
			SetValue(Res.DATE_POJISTENI, Res.VALUE, MOZOnKONTROLA.CAS.ToLocalTime().ToString(Res.TIME_HH_MM));
		}
		else
		{
			SetValue(Res.TSK_POJIST_NAZEV, Res.VALUE, MOZOnKONTROLA.Params.GetDateTime(Res.DATE_POJISTENI).ToString(Res.TIME_DD_MM_YYYY));
			SetValue(Res.DATE_POJISTENI, Res.VALUE, MOZOnKONTROLA.Params.GetDateTime(Res.DATE_POJISTENI).ToString(Res.TIME_HH_MM));
		}
		SetValue(Res.TSK_POJIST_MISTO, Res.VALUE, MOZOnKONTROLA.MISTO_KONTROLY);
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_OSOBNI_NEOSOBNI) != string.Empty)
		{
			SetValue(Res.TSK_OSOBNI_NEOSOBNI, Res.VISIBEL, false);
		}
		else
		{
			SetValue(Res.TSK_OSOBNI_NEOSOBNI, Res.VISIBEL, true);
		}
		// The three texts depend only on whether a second KontrolaVozidla record is loaded.
		if (MOZPrKONTROLAVOZIDLA != null)
		{
			SetValue(Res.TSK_ZPUSOB_NELZE, Res.VALUE, Res.TSK_ZPUSOBEK_JIZDY_P);
			SetValue(Res.TSK_ZPUSOB_NELZE1, Res.VALUE, Res.TSK_ZPUSOBEK_POHONU_T);
			SetValue(Res.TSK_ZPUSOB_NELZE2, Res.VALUE, Res.TSK_ZPUSOBEK_JIZDY_T);
		}
		else
		{
			SetValue(Res.TSK_ZPUSOB_NELZE, Res.VALUE, Res.TSK_ZPUSOBEK_JIZDY_N);
			SetValue(Res.TSK_ZPUSOB_NELZE1, Res.VALUE, Res.TSK_ZPUSOBEK_POHONU_N);
			SetValue(Res.TSK_ZPUSOB_NELZE2, Res.VALUE, Res.TSK_ZPUSOBEK_JIZDY_ZKB);
		}
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_ZPUSOB_DOJEZDU) != string.Empty)
		{
			SetValue(Res.TSK_ZPUSOB_DOJEZDU, Res.VALUE, Res.TSK_KONTROLA_MISTO_B);
		}
		else
		{
			SetValue(Res.TSK_ZPUSOB_DOJEZDU, Res.VALUE, Res.TSK_KONTROLA_MISTO);
		}
		if (MOZKRIDICI != null)
		{
			SetValue(Res.TSK_RIDIC_NAZEV, Res.VALUE, MOZKRIDICI.STR_RIDIC);
			r9XX.SetValueTable(this, Res.TSK_BTN_RIDIC_DATUM_NARODENI, MOZKRIDICI.DATNAROZ);
			r9XX.SetValueTable(this, Res.TSK_BTN_RIDIC_ADRESA, MOZKRIDICI.ULICE, MOZKRIDICI.MESTO, MOZKRIDICI.PSC);
		}
		else
		{
			SetValue(Res.TSK_RIDIC_NAZEV, Res.VALUE, string.Empty);
			r9XX.SetValueEmpty(this, Res.TSK_BTN_RIDIC_DATUM_NARODENI, Res.TSK_BTN_RIDIC_ADRESA);
		}
		// An empty TSK_RAZITKO_D_Z shows only the date with PLATNE_DO. Otherwise the date,
		// DATE_SEPAR and the time are shown with ZKOUMANE_DOKLADY.
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_OPIS_VIN) != string.Empty)
		{
			AddBlock(Res.BLK_RAZITKO);
			if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_RAZITKO_D_Z) == string.Empty)
			{
				SetValue(Res.TSK_RAZITKO_DATUM, Res.VALUE, MOZOnKONTROLAVOZIDLA.Params.GetDateTime(Res.TSK_RAZITKO_DATUM).ToShortDateString());
				SetValue(Res.TSK_RAZITKO_D_Z, Res.VALUE, Res.TSK_PLATNE_DO);
			}
			else
			{
				SetValue(Res.TSK_RAZITKO_DATUM, Res.VALUE, MOZOnKONTROLAVOZIDLA.Params.GetDateTime(Res.TSK_RAZITKO_DATUM).ToString(Res.TSK_TIME_DD_MM_YYYY) + Res.DATE_SEPAR + MOZOnKONTROLAVOZIDLA.Params.GetDateTime(Res.TSK_RAZITKO_DATUM).ToString(Res.TSK_TIME_HH_MM));
				SetValue(Res.TSK_RAZITKO_D_Z, Res.VALUE, Res.TSK_ZKOUMANE_DOKLADY);
			}
		}
		// Same pattern as BLK_RAZITKO, except that a MinValue date shows an empty string.
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_PRIVES_BEZ) != string.Empty)
		{
			AddBlock(Res.BLK_NE_ANO);
			if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_CHK_NE_STAV) == string.Empty)
			{
				rXXX.SetValueDateShort(this, MOZOnKONTROLAVOZIDLA, Res.TSK_TSK_DATUM);
				SetValue(Res.TSK_CHK_NE_STAV, Res.VALUE, Res.TSK_PLATNE_DO);
			}
			else
			{
				if (MOZOnKONTROLAVOZIDLA.Params.GetDateTime(Res.TSK_TSK_DATUM) != DateTime.MinValue)
				{
					SetValue(Res.TSK_TSK_DATUM, Res.VALUE, MOZOnKONTROLAVOZIDLA.Params.GetDateTime(Res.TSK_TSK_DATUM).ToString(Res.TSK_TIME_DD_MM_YYYY) + Res.DATE_SEPAR + MOZOnKONTROLAVOZIDLA.Params.GetDateTime(Res.TSK_TSK_DATUM).ToString(Res.TSK_TIME_HH_MM));
				}
				else
				{
					SetValue(Res.TSK_TSK_DATUM, Res.VALUE, string.Empty);
				}
				SetValue(Res.TSK_CHK_NE_STAV, Res.VALUE, Res.TSK_ZKOUMANE_DOKLADY);
			}
		}
		List<STKErr> MOZListSTKErrOn = new List<STKErr>();
		List<STKErr> MOZListSTKErrPr = new List<STKErr>();
		StringBuilder sbtxt = new StringBuilder();
		// Parses the stored overrides on every redraw, so the dictionaries match Params.
		// MOZPrTSKText is parsed again only when a second record is loaded.
		MOZOnTSKText = rXXX.GetTSKUserText(MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_TEXT_STK));
		if (MOZPrKONTROLAVOZIDLA != null)
		{
			MOZPrTSKText = rXXX.GetTSKUserText(MOZPrKONTROLAVOZIDLA.Params.GetString(Res.TSK_PR_TEXT_STK));
		}
		// The whole STK section appears only when TSK_OSOBNI_NEOSOBNI is non-empty. sbtxt collects
		// its text, and each code adds "Kod + TSK_SEPAR + text + TSK_TEXT_RELE + Relevance +
		// TSK_TEXT_RELE_END", with the text taken from the override dictionary or the STKErr
		// default.
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_OSOBNI_NEOSOBNI) != string.Empty)
		{
			sbtxt.Append(Res.TSK_CHECK_TXT_TSK);
			AddBlock(Res.BLK_STK);
			StringBuilder sbText = new StringBuilder();
			// The payment text depends on both DoneTSK results. First and second done gives
			// getMOZPlatby(3). First done with the second not done or absent gives 1. First not
			// done with the second done gives 2. First not done with the second not done or absent
			// leaves TSK_BTN_PLATBY unset.
			if (rXXX.DoneTSK(MOZOnKONTROLAVOZIDLA, Res.REPORTID_OZN_TSK))
			{
				// Splits the stored code string with Res.TSK_STRIKA. An empty list adds only
				// TSK_CHECK_TXT and no codes.
				List<string> rptids = r9XX.STR_LIST(MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_STK_KODY), Res.TSK_STRIKA);
				if (rptids.Count == 0)
				{
					sbtxt.Append(Res.TSK_CHECK_TXT);
				}
				else
				{
					foreach (string rptid in rptids)
					{
						STKErr stkErr = STK.GetCaption(ReportID, rptid);
						MOZListSTKErrOn.Add(stkErr);
						sbtxt.Append(stkErr.Kod + Res.TSK_SEPAR + rXXX.GetTSKTextByCode(stkErr.Kod, MOZOnTSKText, stkErr) + Res.TSK_TEXT_RELE + stkErr.Relevance + Res.TSK_TEXT_RELE_END);
					}
				}
				if (MOZPrKONTROLAVOZIDLA != null)
				{
					if (rXXX.DoneTSK(MOZPrKONTROLAVOZIDLA, Res.REPORTID_OZN_TSK))
					{
						List<string> PrStrany = r9XX.STR_LIST(MOZPrKONTROLAVOZIDLA.Params.GetString(Res.TSK_STK_KODY), Res.TSK_STRIKA);
						if (PrStrany.Count == 0)
						{
							sbtxt.Append(Res.TSK_CHECK_PR_TXT);
						}
						else
						{
							sbtxt.Append(Res.TSK_CHECK_TXT1);
							foreach (string PrStrana in PrStrany)
							{
								STKErr stkErr = STK.GetCaption(ReportID, PrStrana);
								MOZListSTKErrPr.Add(stkErr);
								sbtxt.Append(stkErr.Kod + Res.TSK_SEPAR + rXXX.GetTSKTextByCode(stkErr.Kod, MOZPrTSKText, stkErr) + Res.TSK_TEXT_RELE + stkErr.Relevance + Res.TSK_TEXT_RELE_END);
							}
						}
						sbText.Append(getMOZPlatby(3));
						SetValue(Res.TSK_BTN_PLATBY, Res.VALUE, sbText.ToString());
					}
					else
					{
						sbText.Append(getMOZPlatby(1));
						SetValue(Res.TSK_BTN_PLATBY, Res.VALUE, sbText.ToString());
						sbtxt.Append(Res.TSK_CHK_PR_TXT_2);
					}
				}
				else
				{
					sbText.Append(getMOZPlatby(1));
					SetValue(Res.TSK_BTN_PLATBY, Res.VALUE, sbText.ToString());
				}
			}
			else
			{
				sbtxt.Append(Res.TSK_CHK_PR_TXT);
				if (MOZPrKONTROLAVOZIDLA != null)
				{
					if (rXXX.DoneTSK(MOZPrKONTROLAVOZIDLA, Res.REPORTID_OZN_TSK))
					{
						List<string> PrStrany2 = r9XX.STR_LIST(MOZPrKONTROLAVOZIDLA.Params.GetString(Res.TSK_STK_KODY), Res.TSK_STRIKA);
						if (PrStrany2.Count == 0)
						{
							sbtxt.Append(Res.TSK_CHECK_PR_TXT);
						}
						else
						{
							sbtxt.Append(Res.TSK_CHECK_TXT1);
							foreach (string part in PrStrany2)
							{
								STKErr stkErr = STK.GetCaption(ReportID, part);
								MOZListSTKErrPr.Add(stkErr);
								sbtxt.Append(stkErr.Kod + Res.TSK_SEPAR + rXXX.GetTSKTextByCode(stkErr.Kod, MOZPrTSKText, stkErr) + Res.TSK_TEXT_RELE + stkErr.Relevance + Res.TSK_TEXT_RELE_END);
							}
						}
						sbText.Append(getMOZPlatby(2));
						SetValue(Res.TSK_BTN_PLATBY, Res.VALUE, sbText.ToString());
					}
					else
					{
						sbtxt.Append(Res.TSK_CHK_PR_TXT_2);
					}
				}
			}
			// The collected text goes into its own block, added after the STK and payment items.
			AddBlock(Res.TSK_BTN_STK);
			SetValue(Res.TSK_BTN_STK, Res.VALUE, sbtxt.ToString());
		}
		// The same TSK_SLOUCENI_ZAPSANI string later picks between DODANO and DOPLNENO in
		// BLK_ZAPIS_1.
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_SLOUCENI_ZAPSANI) == string.Empty)
		{
			AddBlock(Res.BLK_RESULT);
			if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_TEXT_VYSL) != string.Empty)
			{
				SetValue(Res.TSK_TEXT_VYSL, Res.VALUE, MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_TEXT_VYSL));
			}
		}
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_TEXT_ZAV) == string.Empty)
		{
			AddBlock(Res.BLK_SHRNUTI);
			if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_BTN_ZAV_TEXT1) != string.Empty)
			{
				SetValue(Res.TSK_BTN_ZAV_TEXT1, Res.VALUE, MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_BTN_ZAV_TEXT1));
			}
		}
		// TSK_ZPUSOB_DOJEZDU, which also picked the KONTROLA_MISTO text above, chooses between two
		// closing blocks. The operator name is hidden when it comes from frmFIRMA.
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_ZPUSOB_DOJEZDU) != string.Empty)
		{
			AddBlock(Res.BLK_ZAVER);
			if (blnCurrentFirmIC)
			{
				SetValue(Res.TXT_PROVOZOVATEL, Res.VALUE, frmFIRMA.NAZEV);
				SetValue(Res.TXT_PROVOZOVATEL, Res.VISIBEL, false);
			}
			else
			{
				SetValue(Res.TXT_PROVOZOVATEL, Res.VALUE, MOZOnKONTROLA.FRM_NAZEV);
				SetValue(Res.TXT_PROVOZOVATEL, Res.VISIBEL, true);
			}
			rXXX.SetValue(this, MOZOnKONTROLAVOZIDLA, Res.TSK_BTN_PRIVES);
			rXXX.SetValue(this, MOZOnKONTROLAVOZIDLA, Res.TSK_PRIVES_1);
		}
		else
		{
			AddBlock(Res.BLK_ZAVER1);
			if (blnCurrentFirmIC)
			{
				SetValue(Res.TXT_PROVOZOVATEL, Res.VALUE, frmFIRMA.NAZEV);
				SetValue(Res.TXT_PROVOZOVATEL, Res.VISIBEL, false);
			}
			else
			{
				SetValue(Res.TXT_PROVOZOVATEL, Res.VALUE, MOZOnKONTROLA.FRM_NAZEV);
				SetValue(Res.TXT_PROVOZOVATEL, Res.VISIBEL, true);
			}
			rXXX.SetValue(this, MOZOnKONTROLAVOZIDLA, Res.TSK_BTN_PRIVES1);
			rXXX.SetValue(this, MOZOnKONTROLAVOZIDLA, Res.TSK_BTN_PRIVES2);
			rXXX.SetValue(this, MOZOnKONTROLAVOZIDLA, Res.BTN_ZKOUSKA_STANICE);
		}
		AddBlock(Res.BLK_ZAPIS_1);
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_TEXT_ZAV) == string.Empty)
		{
			SetValue(Res.TSK_TEXT_ZAV, Res.VALUE, Res.TSK_PRIVES_TXT);
		}
		else
		{
			SetValue(Res.TSK_TEXT_ZAV, Res.VALUE, Res.TSK_PRIVES_TXT_1);
		}
		if (MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_SLOUCENI_ZAPSANI) == string.Empty)
		{
			SetValue(Res.TSK_SLOUCENI_ZAPSANI, Res.VALUE, Res.TSK_DODANO_TXT);
		}
		else
		{
			SetValue(Res.TSK_SLOUCENI_ZAPSANI, Res.VALUE, Res.TSK_DOPLNENO_TXT);
		}
		r9XX.UserSet(this, MOZKONTROLAUZIVATEL);
		r9XX.SetValue(this, MOZKONTROLAUZIVATEL, Res.BTN_ZPRACOVAVATEL_UPD, Res.BTN_DATE_ZPRACOVAVATEL);
		AddBlock(Res.BLK_ZAPIS);
		r9XX.SetValue(this, MOZKONTROLAUZIVATEL, Res.DEF_TSKONTROLOR_ZRIDTSK);
		// These delete items are visible only when there is an image to delete. A click on
		// TXT_grid removes ICO4, and a click on BTN_RAZITKO removes the stamp.
		if (MOZGuidPodpisSchvalil == null)
		{
			SetValue(Res.TXT_grid, Res.VISIBEL, false);
		}
		else
		{
			SetValue(Res.TXT_grid, Res.VISIBEL, true);
		}
		if (MOZGuidRazitko == null)
		{
			SetValue(Res.BTN_RAZITKO, Res.VISIBEL, false);
		}
		else
		{
			SetValue(Res.BTN_RAZITKO, Res.VISIBEL, true);
		}
	}

	/// <summary>
	/// Names match the keys used for loading and storing. Any other name, or an image not yet
	/// loaded, returns null.
	/// </summary>
	public override Image GetImage(string name)
	{
		if (name == Res.TSK_USER_ICO1)
		{
			return MOZGuidPodpisUzivatel;
		}
		if (name == Res.TSK_USER_ICO2)
		{
			return MOZGuidPodpisUzivatel1;
		}
		if (name == Res.TSK_USER_ICO3)
		{
			return MOZGuidPodpisRidic;
		}
		if (name == Res.TSK_USER_ICO4)
		{
			return MOZGuidPodpisSchvalil;
		}
		if (name == Res.TSK_RAZITKO_ID)
		{
			return MOZGuidRazitko;
		}
		return null;
	}

	/// <summary>
	/// The argument c selects a text set. An empty TSK_NAZEV_ZPRAC in the user's Params gives a
	/// fixed text; otherwise the name is wrapped in a prefix and suffix. For example, c=2 with the
	/// name N gives TSK_PLATI_TXT_B + N + TSK_PLATI_TXT_C, and c=3 keeps prefix B but ends with
	/// TSK_PLATI_TXT_E. Any other c gives TSK_PLATI_TXT.
	/// </summary>
	private string getMOZPlatby(int c)
	{
		switch (c)
		{
		case 1:
			if (MOZKONTROLAUZIVATEL.Params.GetString(Res.TSK_NAZEV_ZPRAC) == string.Empty)
			{
				return Res.TSK_PLATI_TXT;
			}
			return Res.TSK_PLATI_TXT_1 + MOZKONTROLAUZIVATEL.Params.GetString(Res.TSK_NAZEV_ZPRAC) + Res.TSK_PLATI_TXT_2;
		case 2:
			if (MOZKONTROLAUZIVATEL.Params.GetString(Res.TSK_NAZEV_ZPRAC) == string.Empty)
			{
				return Res.TSK_PLATI_TXT_A;
			}
			return Res.TSK_PLATI_TXT_B + MOZKONTROLAUZIVATEL.Params.GetString(Res.TSK_NAZEV_ZPRAC) + Res.TSK_PLATI_TXT_C;
		case 3:
			if (MOZKONTROLAUZIVATEL.Params.GetString(Res.TSK_NAZEV_ZPRAC) == string.Empty)
			{
				return Res.TSK_PLATI_TXT_D;
			}
			return Res.TSK_PLATI_TXT_B + MOZKONTROLAUZIVATEL.Params.GetString(Res.TSK_NAZEV_ZPRAC) + Res.TSK_PLATI_TXT_E;
		default:
			return Res.TSK_PLATI_TXT;
		}
	}

	/// <summary>
	/// Every test is a separate if, so all handlers whose name matches run, in source order. Events
	/// and editors run before the flags are raised, and the final UpdateReport then acts on those
	/// flags.
	/// </summary>
	public override void ActiveItemClicked(bbReportItem item, object userParams)
	{
		if (item.Name == Res.TXT_PROVOZOVATEL || item.Name == Res.BTN_PROVOZOVATEL)
		{
			DoReportEvent(Res.SHOW_FORM_FIRMA);
		}
		// What a click on TSK_RAZITKO_DATM does depends on blnVzorek: without it, the firm form
		// opens; with it, a picker edits TSK_VZOREK_DATUM.
		if (!blnVzorek)
		{
			if (item.Name == Res.TSK_RAZITKO_DATM)
			{
				DoReportEvent(Res.SHOW_FORM_FIRMA);
			}
		}
		else if (item.Name == Res.TSK_RAZITKO_DATM)
		{
			rXXX.XDate(MOZOnKONTROLAVOZIDLA, Res.TSK_VZOREK_DATUM);
		}
		if (item.Name == Res.TSK_RIDIC_NAZEV || item.Name == Res.TSK_BTN_RIDIC_DATUM_NARODENI || item.Name == Res.TSK_BTN_RIDIC_ADRESA)
		{
			DoReportEvent(Res.SEL_RIDICI);
			// Raised after the selection event, so the redraw runs UpdateDriver while a driver
			// record is present.
			blnZapisRidic = true;
		}
		if (item.Name == Res.TSK_BTN_SPZ || item.Name == Res.POZNAVACIKOD)
		{
			DoReportEvent(Res.ONVEHICLE);
			// Makes the redraw run UpdateVOZIDLO and then UpdateFirm.
			blnZapisOn = true;
		}
		if (item.Name == Res.TSK_BTN_PR_ZNACKA || item.Name == Res.BLK_PRIVES)
		{
			DoReportEvent(Res.PRVEHICLE);
			blnZapisPr = true;
		}
		if (item.Name == Res.TSK_POJIST_MISTO)
		{
			DoReportEvent(Res.SEL_MISTO);
		}
		if (item.Name == Res.TSK_USER_ICO1)
		{
			// The image field is passed by ref, so the new image is available to GetImage right
			// after the call.
			r9XX.XFileDB(app, MOZKONTROLAUZIVATEL, item.Name, ref MOZGuidPodpisUzivatel, ref blnZapisUzivatel, ref blnZapisPodpisy);
		}
		if (item.Name == Res.TSK_USER_ICO2)
		{
			r9XX.XFileDB(app, MOZKONTROLAUZIVATEL, item.Name, ref MOZGuidPodpisUzivatel1, ref blnZapisUzivatel, ref blnZapisPodpisy);
		}
		if (item.Name == Res.TSK_USER_ICO3)
		{
			r9XX.XFileDB(app, MOZKONTROLAUZIVATEL, item.Name, ref MOZGuidPodpisRidic, ref blnZapisUzivatel, ref blnZapisPodpisy);
		}
		if (item.Name == Res.TSK_USER_ICO4)
		{
			r9XX.XFileDB(app, MOZKONTROLAUZIVATEL, item.Name, ref MOZGuidPodpisSchvalil, ref blnZapisUzivatel, ref blnZapisPodpisy);
		}
		if (item.Name == Res.TSK_RAZITKO_ID)
		{
			r9XX.XFileDB(app, MOZKONTROLAUZIVATEL, item.Name, ref MOZGuidRazitko, ref blnZapisUzivatel, ref blnZapisPodpisy);
		}
		// Each delete item removes one stored image by its key; ICO4 and the stamp are removed
		// through the visibility-guarded items TXT_grid and BTN_RAZITKO.
		if (item.Name == Res.TSK_GUID_DEL_1)
		{
			r9XX.XFileDel(app, MOZKONTROLAUZIVATEL, Res.TSK_USER_ICO1, ref blnZapisPodpisy, ref blnZapisUzivatel);
		}
		if (item.Name == Res.TSK_GUID_DEL_2)
		{
			r9XX.XFileDel(app, MOZKONTROLAUZIVATEL, Res.TSK_USER_ICO2, ref blnZapisPodpisy, ref blnZapisUzivatel);
		}
		if (item.Name == Res.TSK_GUID_DEL_3)
		{
			r9XX.XFileDel(app, MOZKONTROLAUZIVATEL, Res.TSK_USER_ICO3, ref blnZapisPodpisy, ref blnZapisUzivatel);
		}
		if (item.Name == Res.TXT_grid)
		{
			r9XX.XFileDel(app, MOZKONTROLAUZIVATEL, Res.TSK_USER_ICO4, ref blnZapisPodpisy, ref blnZapisUzivatel);
		}
		if (item.Name == Res.BTN_RAZITKO)
		{
			r9XX.XFileDel(app, MOZKONTROLAUZIVATEL, Res.TSK_RAZITKO_ID, ref blnZapisPodpisy, ref blnZapisUzivatel);
		}
		if (item.Name == Res.DEF_TSKONTROLOR_NAZEV)
		{
			rXXX.XTextDB(app, MOZKONTROLAUZIVATEL, item.Name, ref blnZapisUzivatel);
		}
		if (item.Name == Res.DEF_TSKONTROLOR_FUNK)
		{
			rXXX.XTextDB(app, MOZKONTROLAUZIVATEL, item.Name, ref blnZapisUzivatel);
		}
		if (item.Name == Res.DEF_TSKONTROLOR_ZARADENI)
		{
			rXXX.XTextDB(app, MOZKONTROLAUZIVATEL, item.Name, ref blnZapisUzivatel);
		}
		if (item.Name == Res.DEF_TSKONTROLOR_ZRIDTSK)
		{
			rXXX.XTextDB(app, MOZKONTROLAUZIVATEL, item.Name, ref blnZapisUzivatel);
		}
		// Writes the current local time into DATE_POJISTENI.
		if (item.Name == Res.DEBUG_DATUM)
		{
			MOZOnKONTROLA.Params.SetDateTime(Res.DATE_POJISTENI, DateTime.Now);
		}
		// This one test uses LockID instead of Name, so it can match items whose names differ.
		if (item.LockID == Res.DATE_POJISTENI)
		{
			r9XX.XDate(MOZOnKONTROLA, item.LockID, Res.POJIST_DATUM_TITLE);
		}
		if (item.Name == Res.DATE_CLEAR)
		{
			r9XX.XDateClear(MOZOnKONTROLA, Res.DATE_POJISTENI);
		}
		if (item.Name == Res.TSK_CHK_NE_ANO)
		{
			rXXX.XCombo(MOZOnKONTROLAVOZIDLA, item.Name, new List<string>
			{
				Res.TSK_CHK_ANO,
				Res.TSK_CHK_NE
			});
		}
		if (item.Name == Res.TSK_CHK_RAZITKO)
		{
			rXXX.XCheck(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TSK_OPIS_VIN)
		{
			rXXX.XCheck(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		// The reset buttons clear a Params string, which UpdateReport reads as unchecked. Clearing
		// TSK_OPIS_VIN, for example, shows its item again and drops BLK_RAZITKO.
		if (item.Name == Res.BTN_RESET_ZAPIS)
		{
			MOZOnKONTROLAVOZIDLA.Params.SetString(Res.TSK_OPIS_VIN, string.Empty);
		}
		if (item.Name == Res.TSK_PRIVES_BEZ)
		{
			rXXX.XCheck(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.BTN_RESET_SLOUCENI)
		{
			MOZOnKONTROLAVOZIDLA.Params.SetString(Res.TSK_PRIVES_BEZ, string.Empty);
		}
		if (item.Name == Res.TSK_OSOBNI_NEOSOBNI)
		{
			rXXX.XCheck(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.BTN_RESET_OSOBNI)
		{
			MOZOnKONTROLAVOZIDLA.Params.SetString(Res.TSK_OSOBNI_NEOSOBNI, string.Empty);
		}
		if (item.Name == Res.TSK_TEXT_ZAV)
		{
			rXXX.XCheck(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TSK_ZPUSOB_DOJEZDU)
		{
			rXXX.XCheck(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TSK_SLOUCENI_ZAPSANI)
		{
			rXXX.XCheck(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TXT_RIDICI)
		{
			rXXX.XTextDB(app, MOZKRIDICI, item.Name, ref blnZapisRidic);
		}
		if (item.Name == Res.TSK_ICO3)
		{
			rXXX.XTextDB(app, MOZKRIDICI, item.Name, ref blnZapisRidic);
		}
		if (item.Name == Res.TSK_DYCO_DATUM)
		{
			r9XX.XDate(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TSK_PRIVES)
		{
			rXXX.XCheck(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TSK_RAZITKO_DATUM)
		{
			r9XX.XDate(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TSK_TSK_DATUM)
		{
			r9XX.XDate(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TSK_RAZITKO_D_Z)
		{
			rXXX.XCheck(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TSK_CHK_NE_STAV)
		{
			rXXX.XCheck(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TSK_NAZEV_ZPRAC)
		{
			rXXX.XTextDB(app, MOZKONTROLAUZIVATEL, item.Name, ref blnZapisUzivatel);
		}
		// Opens one modal editor per stored code, in turn. On OK, the old entry is removed first,
		// so Dictionary.Add cannot throw for a duplicate key. Empty text stores the dictionary
		// without the entry, which brings back the default text. Text that differs from
		// stkErr2.Text is added and stored. Cancel changes nothing.
		if (item.Name == Res.TSK_BTN_STK)
		{
			foreach (string rptid2 in r9XX.STR_LIST(MOZOnKONTROLAVOZIDLA.Params.GetString(Res.TSK_STK_KODY), Res.TSK_STRIKA))
			{
				STKErr stkErr2 = STK.GetCaption(Res.REPORTID_OZN_TSK, rptid2);
				using frmbbReportEditText frmEditText = new frmbbReportEditText(rptid2 + Res.EDIT_TSK_ON_TEXT, rXXX.GetTSKTextByCode(rptid2, MOZOnTSKText, stkErr2));
				if (frmEditText.ShowDialog() == DialogResult.OK)
				{
					MOZOnTSKText.Remove(rptid2);
					if (frmEditText.TEXT == string.Empty)
					{
						MOZOnKONTROLAVOZIDLA.Params.SetString(Res.TSK_TEXT_STK, rXXX.GetStringTSKUserText(MOZOnTSKText));
					}
					else if (frmEditText.TEXT != stkErr2.Text)
					{
						MOZOnTSKText.Add(rptid2, frmEditText.TEXT);
						MOZOnKONTROLAVOZIDLA.Params.SetString(Res.TSK_TEXT_STK, rXXX.GetStringTSKUserText(MOZOnTSKText));
					}
				}
			}
			// Same editing for the second record, stored under TSK_PR_TEXT_STK.
			if (MOZPrKONTROLAVOZIDLA != null)
			{
				foreach (string rptid3 in r9XX.STR_LIST(MOZPrKONTROLAVOZIDLA.Params.GetString(Res.TSK_STK_KODY), Res.TSK_STRIKA))
				{
					STKErr stkErr3 = STK.GetCaption(Res.REPORTID_OZN_TSK, rptid3);
					using frmbbReportEditText frmEditText2 = new frmbbReportEditText(rptid3 + Res.EDIT_TSK_PR_TEXT, rXXX.GetTSKTextByCode(rptid3, MOZPrTSKText, stkErr3));
					if (frmEditText2.ShowDialog() == DialogResult.OK)
					{
						MOZPrTSKText.Remove(rptid3);
						if (frmEditText2.TEXT == string.Empty)
						{
							MOZPrKONTROLAVOZIDLA.Params.SetString(Res.TSK_PR_TEXT_STK, rXXX.GetStringTSKUserText(MOZPrTSKText));
						}
						else if (frmEditText2.TEXT != stkErr3.Text)
						{
							MOZPrTSKText.Add(rptid3, frmEditText2.TEXT);
							MOZPrKONTROLAVOZIDLA.Params.SetString(Res.TSK_PR_TEXT_STK, rXXX.GetStringTSKUserText(MOZPrTSKText));
						}
					}
				}
			}
		}
		if (item.Name == Res.TSK_TEXT_VYSL)
		{
			// An empty result text is first seeded with TSK_SYMBOLLINK, so the editor opens with
			// that value.
			if (MOZOnKONTROLAVOZIDLA.Params.GetString(item.Name) == string.Empty)
			{
				MOZOnKONTROLAVOZIDLA.Params.SetString(item.Name, Res.TSK_SYMBOLLINK);
			}
			rXXX.XText(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TSK_BTN_ZAV_TEXT1)
		{
			rXXX.XText(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TSK_BTN_PRIVES1 || item.Name == Res.TSK_BTN_PRIVES2 || item.Name == Res.TSK_BTN_PRIVES || item.Name == Res.TSK_PRIVES_1)
		{
			rXXX.XText(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TSK_CHECK_PR_UZ)
		{
			r9XX.XCombo(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.BTN_ZKOUSKA_STANICE)
		{
			r9XX.XCombo(MOZOnKONTROLAVOZIDLA, item.Name);
		}
		if (item.Name == Res.TSK_PRIVES_OPIS)
		{
			r9XX.XComboDB(app, MOZPrKONTROLAVOZIDLA, item.Name, ref blnZapisPr);
		}
		if (item.Name == Res.BTN_UPDATE_DATE)
		{
			rXXX.XTextDB(app, MOZKONTROLAUZIVATEL, Res.TXT_ZPRACOVAVATEL, ref blnZapisUzivatel);
		}
		if (item.Name == Res.BTN_DELETE_ZPRACOVAVATEL)
		{
			r9XX.ItemDeleteDB(app, MOZKONTROLAUZIVATEL, Res.TXT_ZPRACOVAVATEL, ref blnZapisUzivatel);
		}
		if (item.Name == Res.BTN_ZPRACOVAVATEL_UPD)
		{
			rXXX.XTextDB(app, MOZKONTROLAUZIVATEL, item.Name, ref blnZapisUzivatel);
		}
		if (item.Name == Res.BTN_DATE_ZPRACOVAVATEL)
		{
			rXXX.XTextDB(app, MOZKONTROLAUZIVATEL, item.Name, ref blnZapisUzivatel);
		}
		// Both help items go through XHelp, which raises blnHelp through ref.
		if (item.Name == Res.TSK_BTN_HELP1)
		{
			rXXX.XHelp(Res.HELP1_ID, ref blnHelp);
		}
		if (item.Name == Res.TSK_RAZITKO_TEXT)
		{
			rXXX.XHelp(Res.HELP2_ID, ref blnHelp);
		}
		// After a help call the page is not redrawn, and the flag is cleared so that the next
		// click redraws again.
		if (!blnHelp)
		{
			UpdateReport();
		}
		else
		{
			blnHelp = false;
		}
	}
}
