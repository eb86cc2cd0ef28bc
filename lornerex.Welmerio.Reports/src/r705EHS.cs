/*
 * Builds a statistics report from inspection records (bbKONTROLA) loaded for the current user's
 * web group between two dates, and renders it into a template of blocks. MakeReport checks the
 * inputs, loads the records and validates them. If any record fails validation, UpdateBadChecks
 * lists those records with per-rule indicator images. Otherwise UpdateReport zeroes every counter,
 * runs CountChecks to sort each record into road or firm tallies, and fills the blocks from those
 * tallies and from text the user has stored in REPParams. ActiveItemClicked opens edit, date or
 * help dialogs for clickable items, saves the result in REPParams and then rebuilds the report, so
 * the counter fields and _stats are rebuilt from _checks on every pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
namespace lornerex.Welmerio.Reports;
/// <summary>
/// Report object whose counter fields are only meaningful between a ResetCounters call and the end
/// of the following UpdateReport. Anything that reads them outside that window sees totals from the
/// last rebuild.
/// </summary>
public class r705EHS : bbReport
{
	/// <summary>
	/// Application context giving the database and the logged-in user. Only the date-range
	/// constructor assigns it. CountChecks, GetDriverCount and GetUserInfo all dereference it, so
	/// they need an instance built through that constructor.
	/// </summary>
	private bbDBAppInfo _info;
	/// <summary>
	/// Records loaded once in MakeReport. UpdateReport counts them again on every rebuild, so a
	/// click-driven refresh does not go back to bbKONTROLA.Load.
	/// </summary>
	private object[] _checks;
	/// <summary>
	/// Set by ShowHelp so that the click handler skips exactly one rebuild. The handler clears it
	/// again after the skip.
	/// </summary>
	private bool _helpShown;
	/// <summary>
	/// Road-record check counts, split three ways by FIR_ZEME into A, B and Other, then into
	/// passenger or goods. AddCheck adds one per road record.
	/// </summary>
	private int _roadOtherPassengerChecks;
	private int _roadBPassengerChecks;
	private int _roadAPassengerChecks;
	private int _roadOtherGoodsChecks;
	private int _roadBGoodsChecks;
	private int _roadAGoodsChecks;
	/// <summary>
	/// Sums of ZKONTROL_DNU for the same six road groups as the check counts above.
	/// </summary>
	private int _roadOtherPassengerDays;
	private int _roadBPassengerDays;
	private int _roadAPassengerDays;
	private int _roadOtherGoodsDays;
	private int _roadBGoodsDays;
	private int _roadAGoodsDays;
	/// <summary>
	/// Road records counted by VOZIDLO_TACHOGRAF. Records whose value matches neither of the two
	/// compared keys are counted in no tachograph field.
	/// </summary>
	private int _roadOtherTachoKind1;
	private int _roadBTachoKind1;
	private int _roadATachoKind1;
	private int _roadOtherTachoKind2;
	private int _roadBTachoKind2;
	private int _roadATachoKind2;
	/// <summary>
	/// Firm-record tallies. These counts add the number of loaded drivers per record rather than
	/// one, because AddCheck treats non-road types that way.
	/// </summary>
	private int _firmPassengerChecks;
	private int _firmGoodsChecks;
	private int _firmPassengerDays;
	private int _firmGoodsDays;
	private int _firmOwnAccountChecks;
	private int _firmHireChecks;
	private int _firmOwnAccountDays;
	private int _firmHireDays;
	/// <summary>
	/// Running sums of ERR_1 to ERR_7 for each road group, filled through AddErrors by reference.
	/// The digit in the name is the ERR field it sums.
	/// </summary>
	private int _roadOtherPassengerErr1;
	private int _roadBPassengerErr1;
	private int _roadAPassengerErr1;
	private int _roadOtherGoodsErr1;
	private int _roadBGoodsErr1;
	private int _roadAGoodsErr1;
	private int _roadOtherPassengerErr2;
	private int _roadBPassengerErr2;
	private int _roadAPassengerErr2;
	private int _roadOtherGoodsErr2;
	private int _roadBGoodsErr2;
	private int _roadAGoodsErr2;
	private int _roadOtherPassengerErr3;
	private int _roadBPassengerErr3;
	private int _roadAPassengerErr3;
	private int _roadOtherGoodsErr3;
	private int _roadBGoodsErr3;
	private int _roadAGoodsErr3;
	private int _roadOtherPassengerErr4;
	private int _roadBPassengerErr4;
	private int _roadAPassengerErr4;
	private int _roadOtherGoodsErr4;
	private int _roadBGoodsErr4;
	private int _roadAGoodsErr4;
	private int _roadOtherPassengerErr5;
	private int _roadBPassengerErr5;
	private int _roadAPassengerErr5;
	private int _roadOtherGoodsErr5;
	private int _roadBGoodsErr5;
	private int _roadAGoodsErr5;
	private int _roadOtherPassengerErr6;
	private int _roadBPassengerErr6;
	private int _roadAPassengerErr6;
	private int _roadOtherGoodsErr6;
	private int _roadBGoodsErr6;
	private int _roadAGoodsErr6;
	private int _roadOtherPassengerErr7;
	private int _roadBPassengerErr7;
	private int _roadAPassengerErr7;
	private int _roadOtherGoodsErr7;
	private int _roadBGoodsErr7;
	private int _roadAGoodsErr7;
	/// <summary>
	/// Running sums of ERR_1 to ERR_7 for firm records, split only into passenger and goods.
	/// </summary>
	private int _firmPassengerErr1;
	private int _firmGoodsErr1;
	private int _firmPassengerErr2;
	private int _firmGoodsErr2;
	private int _firmPassengerErr3;
	private int _firmGoodsErr3;
	private int _firmPassengerErr4;
	private int _firmGoodsErr4;
	private int _firmPassengerErr5;
	private int _firmGoodsErr5;
	private int _firmPassengerErr6;
	private int _firmGoodsErr6;
	private int _firmPassengerErr7;
	private int _firmGoodsErr7;
	/// <summary>
	/// Fleet-size band tallies: checks, loaded drivers and PRESTUPKU for each band. The number in
	/// the name is the lower bound that GetFleetCategory returns for the band.
	/// </summary>
	private int _fleet1Checks;
	private int _fleet1Drivers;
	private int _fleet1Offences;
	private int _fleet2Checks;
	private int _fleet2Drivers;
	private int _fleet2Offences;
	private int _fleet6Checks;
	private int _fleet6Drivers;
	private int _fleet6Offences;
	private int _fleet11Checks;
	private int _fleet11Drivers;
	private int _fleet11Offences;
	private int _fleet21Checks;
	private int _fleet21Drivers;
	private int _fleet21Offences;
	private int _fleet51Checks;
	private int _fleet51Drivers;
	private int _fleet51Offences;
	private int _fleet201Checks;
	private int _fleet201Drivers;
	private int _fleet201Offences;
	private int _fleet501Checks;
	private int _fleet501Drivers;
	private int _fleet501Offences;
	/// <summary>
	/// DateTime.MinValue means the date is unset. MakeReport refuses to load data unless both dates
	/// are later than MinValue and _dateFrom is not after _dateTo.
	/// </summary>
	private DateTime _dateFrom = DateTime.MinValue;
	private DateTime _dateTo = DateTime.MinValue;
	/// <summary>
	/// Progress window handed to the validator. MakeReport hides it in a finally block once
	/// validation ends.
	/// </summary>
	private TG_WAIT _wait = new TG_WAIT();
	/// <summary>
	/// Records that ValidateCheck rejected. A non-empty list switches MakeReport to the bad-checks
	/// view instead of the statistics.
	/// </summary>
	private List<bbKONTROLA> _badChecks = new List<bbKONTROLA>();
	/// <summary>
	/// One StatsEHSt42 entry per distinct pair of VOZIDLO_STATEVID and TYP_SILNICE among road
	/// records. AddStat adds an entry only when no existing one matches the pair.
	/// </summary>
	private List<StatsEHSt42> _stats = new List<StatsEHSt42>();
	/// <summary>
	/// Stores the context and date range and then runs MakeReport immediately. A constructed
	/// instance therefore already holds either the statistics or the bad-checks list.
	/// </summary>
	public r705EHS(bbDBAppInfo info, DateTime casod, DateTime casdo)
	{
		_info = info;
		_dateFrom = casod;
		_dateTo = casdo;
		MakeReport(info);
	}
	/// <summary>
	/// Only loads and localises the template. No records are loaded, and _info and the dates stay
	/// at their defaults, so MakeReport on such an instance returns early.
	/// </summary>
	public r705EHS(bbLng lng)
	{
		InitializeComponent();
	}
	/// <summary>
	/// Loads the report template from an embedded resource and localises it for this report type.
	/// Every later AddBlock and SetValue works against this template.
	/// </summary>
	private void InitializeComponent()
	{
		this.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧츀());
		this.Template.Localize(this.GetType(), null);
	}
	/// <summary>
	/// Loads the template before the guard so that a rejected call still leaves an empty but valid
	/// document. It returns without loading anything when info is null, either date is still
	/// MinValue, or the range runs backwards.
	/// </summary>
	public void MakeReport(bbDBAppInfo info)
	{
		InitializeComponent();
		if (info == null || !(_dateFrom > DateTime.MinValue) || !(_dateTo > DateTime.MinValue) || _dateFrom > _dateTo)
		{
			return;
		}
		using bbDBCommander bbDBCommander = info.Database.CreateCommander();
		// Clears the stored value for the date item, so FillSignature falls back to today's date
		// unless the user later picks one in SelectDate.
		REPParams.SetParam(a.bm.춻췵(), string.Empty);
		// Loads every record of the user's web group inside the date range. The remaining filter
		// arguments are passed as an empty string and zeros.
		_checks = bbKONTROLA.Load(bbDBCommander, info.Uzivatel.ID_WEBGROUP, _dateFrom, _dateTo, string.Empty, 0L, 0L, 0L, 0L, 0L);
		// The finally block hides the wait window even if GetNoValidateList throws. The exception
		// still propagates out of MakeReport.
		try
		{
			_badChecks = ValidateCheck.GetNoValidateList(_checks, a.bm.춻춹(), _wait);
		}
		finally
		{
			((Control)(object)_wait).Hide();
		}
		// With no failing records the full statistics are built. Otherwise the report shows only
		// the failing records, and their statistics are never counted.
		if (_badChecks.Count == 0)
		{
			UpdateReport();
		}
		else
		{
			UpdateBadChecks(bbDBCommander, _badChecks);
		}
	}
	/// <summary>
	/// Rebuilds the statistics view from _checks. Counters are zeroed first, so repeated calls from
	/// item clicks never add to the totals of an earlier pass.
	/// </summary>
	public void UpdateReport()
	{
		// Clears the page before adding blocks, so a previous bad-checks list or statistics page
		// does not stay above the new one.
		this.Pages.ClearDocument();
		ResetCounters();
		// All five blocks are added before any is filled, so every block exists when the
		// SelectBlock calls below run.
		this.AddBlock(a.bm.췎춞());
		this.AddBlock(a.bm.췎충());
		this.AddBlock(a.bm.춻춒());
		this.AddBlock(a.bm.춻춘());
		this.AddBlock(a.bm.춻춐());
		// Each SelectBlock is followed by the Fill method for the items of that block. Keep each
		// pair together if the order changes.
		this.SelectBlock(a.bm.췎춞());
		// CountChecks must finish before any Fill method, because those methods only read the
		// counter fields it sets.
		CountChecks(_checks);
		FillSummary();
		this.SelectBlock(a.bm.췎충());
		FillRoadsideDetails();
		this.SelectBlock(a.bm.춻춒());
		FillCompanyDetails();
		this.SelectBlock(a.bm.춻춘());
		FillFleetSizes();
		this.SelectBlock(a.bm.춻춐());
		FillSignature();
	}
	/// <summary>
	/// Lists each failing record with its time, type, centre and user, followed by one pass-or-fail
	/// image name for each of seven validation rules. cmd must still be open, because centre names
	/// are looked up per record.
	/// </summary>
	public void UpdateBadChecks(bbDBCommander cmd, List<bbKONTROLA> badchecks)
	{
		this.Pages.ClearDocument();
		this.AddBlock(a.bm.춺춹());
		this.AddBlock(a.bm.춺춣());
		// Stamps the list with the local time at which it was generated.
		this.SetValue(a.bm.춺춤(), a.bm.췥(), DateTime.Now.ToString());
		foreach (bbKONTROLA badcheck in badchecks)
		{
			this.AddBlock(a.bm.춻춵());
			// CAS is converted to local time before display.
			this.SetValue(a.bm.췖췡(), a.bm.췥(), badcheck.CAS.ToLocalTime().ToString());
			this.SetValue(a.bm.췖췮(), a.bm.췥(), Fmt.GetTypeCheck(badcheck.TYP));
			// A centre ID of zero means the record has no centre, so no lookup is made and the
			// cell is left empty.
			if (badcheck.UZIVATEL_ID_STREDISKA != 0)
			{
				bbSTREDISKO bbSTREDISKO = bbSTREDISKO.LoadByID(cmd, badcheck.UZIVATEL_ID_STREDISKA);
				this.SetValue(a.bm.춻츃(), a.bm.췥(), bbSTREDISKO.NAZEV);
			}
			else
			{
				this.SetValue(a.bm.춻츃(), a.bm.췥(), string.Empty);
			}
			this.SetValue(a.bm.췰췕(), a.bm.췥(), badcheck.STR_UZIVATEL);
			// GetValidate returns the rule codes this record breaks. Each of the seven checks
			// below sets its cell to the image name a.bm.춻춝() when the code is present and
			// a.bm.춺췧() when it is not. GetImage turns those names into images.
			ArrayList validate = ValidateCheck.GetValidate(badcheck, a.bm.춻춹(), a.bm.춻췷());
			if (validate.Contains(a.bm.춻췮()))
			{
				this.SetValue(a.bm.춻췦(), a.bm.췖춉(), a.bm.춻춝());
			}
			else
			{
				this.SetValue(a.bm.춻췦(), a.bm.췖춉(), a.bm.춺췧());
			}
			if (validate.Contains(a.bm.춻춢()))
			{
				this.SetValue(a.bm.춻춍(), a.bm.췖춉(), a.bm.춻춝());
			}
			else
			{
				this.SetValue(a.bm.춻춍(), a.bm.췖춉(), a.bm.춺췧());
			}
			if (validate.Contains(a.bm.춻췣()))
			{
				this.SetValue(a.bm.춻췩(), a.bm.췖춉(), a.bm.춻춝());
			}
			else
			{
				this.SetValue(a.bm.춻췩(), a.bm.췖춉(), a.bm.춺췧());
			}
			if (validate.Contains(a.bm.춻췴()))
			{
				this.SetValue(a.bm.춻췫(), a.bm.췖춉(), a.bm.춻춝());
			}
			else
			{
				this.SetValue(a.bm.춻췫(), a.bm.췖춉(), a.bm.춺췧());
			}
			if (validate.Contains(a.bm.춻췋()))
			{
				this.SetValue(a.bm.춻췅(), a.bm.췖춉(), a.bm.춻춝());
			}
			else
			{
				this.SetValue(a.bm.춻췅(), a.bm.췖춉(), a.bm.춺췧());
			}
			if (validate.Contains(a.bm.춻췺()))
			{
				this.SetValue(a.bm.춻춓(), a.bm.췖춉(), a.bm.춻춝());
			}
			else
			{
				this.SetValue(a.bm.춻춓(), a.bm.췖춉(), a.bm.춺췧());
			}
			if (validate.Contains(a.bm.춻췼()))
			{
				this.SetValue(a.bm.춻췈(), a.bm.췖춉(), a.bm.춻춝());
			}
			else
			{
				this.SetValue(a.bm.춻췈(), a.bm.췖춉(), a.bm.춺췧());
			}
		}
	}
	/// <summary>
	/// Routes each record by TYP. Records equal to a.bm.췾() go to the road counters and _stats. All
	/// others go to the firm counters and the fleet bands. Within each route a record is classed as
	/// passenger or goods, and firm records are also classed as own-account or hire.
	/// </summary>
	private void CountChecks(object[] kontroly)
	{
		using bbDBCommander bbDBCommander = _info.Database.CreateCommander();
		foreach (bbKONTROLA kontrola in kontroly)
		{
			// Road records also add to _stats before the country split, so the per-country tables
			// in FillSummary cover every road record, whatever its FIR_ZEME.
			if (kontrola.TYP == a.bm.췾())
			{
				AddStat(kontrola);
				// FIR_ZEME picks group A when it equals a.bm.췧췺() and group B when it equals
				// a.bm.췾(). Any other value, including unexpected ones, falls into the Other
				// group.
				if (kontrola.FIR_ZEME == a.bm.췧췺())
				{
					if (kontrola.VOZIDLO_TACHOGRAF == a.bm.춧())
					{
						_roadATachoKind2++;
					}
					if (kontrola.VOZIDLO_TACHOGRAF == a.bm.췎춿())
					{
						_roadATachoKind1++;
					}
					// A record is passenger only when FIR_OSOBY equals a.bm.췎춿() and FIR_ZBOZI
					// does not. The next condition covers the other three combinations, so each
					// record lands in exactly one of passenger or goods. For example, both flags
					// set means goods.
					if (kontrola.FIR_OSOBY == a.bm.췎춿() && kontrola.FIR_ZBOZI != a.bm.췎춿())
					{
						AddCheck(kontrola, ref _roadAPassengerChecks, ref _roadAPassengerDays);
						AddErrors(kontrola, ref _roadAPassengerErr1, ref _roadAPassengerErr2, ref _roadAPassengerErr3, ref _roadAPassengerErr4, ref _roadAPassengerErr5, ref _roadAPassengerErr6, ref _roadAPassengerErr7);
					}
					// Goods branch. It covers FIR_OSOBY unset with FIR_ZBOZI set, both unset, and
					// both set.
					if ((kontrola.FIR_OSOBY != a.bm.췎춿() && kontrola.FIR_ZBOZI == a.bm.췎춿()) || (kontrola.FIR_OSOBY != a.bm.췎춿() && kontrola.FIR_ZBOZI != a.bm.췎춿()) || (kontrola.FIR_OSOBY == a.bm.췎춿() && kontrola.FIR_ZBOZI == a.bm.췎춿()))
					{
						AddCheck(kontrola, ref _roadAGoodsChecks, ref _roadAGoodsDays);
						AddErrors(kontrola, ref _roadAGoodsErr1, ref _roadAGoodsErr2, ref _roadAGoodsErr3, ref _roadAGoodsErr4, ref _roadAGoodsErr5, ref _roadAGoodsErr6, ref _roadAGoodsErr7);
					}
				}
				else if (kontrola.FIR_ZEME == a.bm.췾())
				{
					if (kontrola.VOZIDLO_TACHOGRAF == a.bm.춧())
					{
						_roadBTachoKind2++;
					}
					if (kontrola.VOZIDLO_TACHOGRAF == a.bm.췎춿())
					{
						_roadBTachoKind1++;
					}
					if (kontrola.FIR_OSOBY == a.bm.췎춿() && kontrola.FIR_ZBOZI != a.bm.췎춿())
					{
						AddCheck(kontrola, ref _roadBPassengerChecks, ref _roadBPassengerDays);
						AddErrors(kontrola, ref _roadBPassengerErr1, ref _roadBPassengerErr2, ref _roadBPassengerErr3, ref _roadBPassengerErr4, ref _roadBPassengerErr5, ref _roadBPassengerErr6, ref _roadBPassengerErr7);
					}
					if ((kontrola.FIR_OSOBY != a.bm.췎춿() && kontrola.FIR_ZBOZI == a.bm.췎춿()) || (kontrola.FIR_OSOBY != a.bm.췎춿() && kontrola.FIR_ZBOZI != a.bm.췎춿()) || (kontrola.FIR_OSOBY == a.bm.췎춿() && kontrola.FIR_ZBOZI == a.bm.췎춿()))
					{
						AddCheck(kontrola, ref _roadBGoodsChecks, ref _roadBGoodsDays);
						AddErrors(kontrola, ref _roadBGoodsErr1, ref _roadBGoodsErr2, ref _roadBGoodsErr3, ref _roadBGoodsErr4, ref _roadBGoodsErr5, ref _roadBGoodsErr6, ref _roadBGoodsErr7);
					}
				}
				else
				{
					// Tachograph and passenger or goods rules identical to groups A and B, applied
					// to records from any other FIR_ZEME value.
					if (kontrola.VOZIDLO_TACHOGRAF == a.bm.춧())
					{
						_roadOtherTachoKind2++;
					}
					if (kontrola.VOZIDLO_TACHOGRAF == a.bm.췎춿())
					{
						_roadOtherTachoKind1++;
					}
					if (kontrola.FIR_OSOBY == a.bm.췎춿() && kontrola.FIR_ZBOZI != a.bm.췎춿())
					{
						AddCheck(kontrola, ref _roadOtherPassengerChecks, ref _roadOtherPassengerDays);
						AddErrors(kontrola, ref _roadOtherPassengerErr1, ref _roadOtherPassengerErr2, ref _roadOtherPassengerErr3, ref _roadOtherPassengerErr4, ref _roadOtherPassengerErr5, ref _roadOtherPassengerErr6, ref _roadOtherPassengerErr7);
					}
					if ((kontrola.FIR_OSOBY != a.bm.췎춿() && kontrola.FIR_ZBOZI == a.bm.췎춿()) || (kontrola.FIR_OSOBY != a.bm.췎춿() && kontrola.FIR_ZBOZI != a.bm.췎춿()) || (kontrola.FIR_OSOBY == a.bm.췎춿() && kontrola.FIR_ZBOZI == a.bm.췎춿()))
					{
						AddCheck(kontrola, ref _roadOtherGoodsChecks, ref _roadOtherGoodsDays);
						AddErrors(kontrola, ref _roadOtherGoodsErr1, ref _roadOtherGoodsErr2, ref _roadOtherGoodsErr3, ref _roadOtherGoodsErr4, ref _roadOtherGoodsErr5, ref _roadOtherGoodsErr6, ref _roadOtherGoodsErr7);
					}
				}
			}
			else
			{
				// Firm records follow the same passenger or goods rule. Here AddCheck adds the
				// record's driver count, which costs one database load.
				if (kontrola.FIR_OSOBY == a.bm.췎춿() && kontrola.FIR_ZBOZI != a.bm.췎춿())
				{
					AddCheck(kontrola, ref _firmPassengerChecks, ref _firmPassengerDays);
					AddErrors(kontrola, ref _firmPassengerErr1, ref _firmPassengerErr2, ref _firmPassengerErr3, ref _firmPassengerErr4, ref _firmPassengerErr5, ref _firmPassengerErr6, ref _firmPassengerErr7);
				}
				if ((kontrola.FIR_OSOBY != a.bm.췎춿() && kontrola.FIR_ZBOZI == a.bm.췎춿()) || (kontrola.FIR_OSOBY != a.bm.췎춿() && kontrola.FIR_ZBOZI != a.bm.췎춿()) || (kontrola.FIR_OSOBY == a.bm.췎춿() && kontrola.FIR_ZBOZI == a.bm.췎춿()))
				{
					AddCheck(kontrola, ref _firmGoodsChecks, ref _firmGoodsDays);
					AddErrors(kontrola, ref _firmGoodsErr1, ref _firmGoodsErr2, ref _firmGoodsErr3, ref _firmGoodsErr4, ref _firmGoodsErr5, ref _firmGoodsErr6, ref _firmGoodsErr7);
				}
				// Own-account applies only when FIR_VLASTNI is set and FIR_CIZI is not. The next
				// condition takes the other three combinations, so each firm record is counted
				// exactly once as own-account or hire.
				if (kontrola.FIR_VLASTNI == a.bm.췎춿() && kontrola.FIR_CIZI != a.bm.췎춿())
				{
					AddCheck(kontrola, ref _firmOwnAccountChecks, ref _firmOwnAccountDays);
				}
				if ((kontrola.FIR_VLASTNI != a.bm.췎춿() && kontrola.FIR_CIZI == a.bm.췎춿()) || (kontrola.FIR_VLASTNI == a.bm.췎춿() && kontrola.FIR_CIZI == a.bm.췎춿()) || (kontrola.FIR_VLASTNI != a.bm.췎춿() && kontrola.FIR_CIZI != a.bm.췎춿()))
				{
					AddCheck(kontrola, ref _firmHireChecks, ref _firmHireDays);
				}
				// Each firm record loads its driver list two or three times: once for passenger or
				// goods, once for own-account or hire, and once more here when FIR_VOZIDEL is at
				// least 1.
				AddFleetSize(kontrola);
			}
		}
	}
	/// <summary>
	/// Writes the first block: stored header texts, the date range, road check counts per group
	/// with their sums, the _stats tables, and the tachograph counts. It must run after CountChecks
	/// in the same rebuild.
	/// </summary>
	private void FillSummary()
	{
		// Header cells read REPParams under the same item name that ActiveItemClicked uses when it
		// saves the user's text, so an edit appears after the rebuild that follows the click.
		this.SetValue(a.bm.췎춻(), a.bm.췥(), REPParams.GetParam(a.bm.췎춻()));
		// Dates use the short date format of the current culture.
		this.SetValue(a.bm.춺춢(), a.bm.췥(), _dateFrom.ToShortDateString());
		this.SetValue(a.bm.춺춍(), a.bm.췥(), _dateTo.ToShortDateString());
		this.SetValue(a.bm.춻췙(), a.bm.췥(), REPParams.GetParam(a.bm.춻췙()));
		this.SetValue(a.bm.춻춸(), a.bm.췥(), REPParams.GetParam(a.bm.춻춸()));
		this.SetValue(a.bm.춻춪(), a.bm.췥(), REPParams.GetParam(a.bm.춻춪()));
		this.SetValue(a.bm.춻췃(), a.bm.췥(), REPParams.GetParam(a.bm.춻췃()));
		// Each group writes passenger, goods and their sum. For example, 3 passenger and 5 goods
		// checks in group B give 3, 5 and 8.
		this.SetValue(a.bm.춻취(), a.bm.췥(), _roadOtherPassengerChecks.ToString());
		this.SetValue(a.bm.춻춉(), a.bm.췥(), _roadOtherGoodsChecks.ToString());
		this.SetValue(a.bm.춻췬(), a.bm.췥(), (_roadOtherPassengerChecks + _roadOtherGoodsChecks).ToString());
		this.SetValue(a.bm.춻춬(), a.bm.췥(), _roadBPassengerChecks.ToString());
		this.SetValue(a.bm.춻춰(), a.bm.췥(), _roadBGoodsChecks.ToString());
		this.SetValue(a.bm.춻췤(), a.bm.췥(), (_roadBPassengerChecks + _roadBGoodsChecks).ToString());
		this.SetValue(a.bm.춻춗(), a.bm.췥(), _roadAPassengerChecks.ToString());
		this.SetValue(a.bm.춻추(), a.bm.췥(), _roadAGoodsChecks.ToString());
		this.SetValue(a.bm.춻츁(), a.bm.췥(), (_roadAPassengerChecks + _roadAGoodsChecks).ToString());
		// Totals row: the same three column keys that each country row uses below, counted over
		// all _stats entries.
		this.SetValue(a.bm.춻췪(), a.bm.췥(), StatsEHSt42.GetCountAll(_stats, a.bm.췖췽()));
		this.SetValue(a.bm.춻춭(), a.bm.췥(), StatsEHSt42.GetCountAll(_stats, a.bm.췓춱()));
		this.SetValue(a.bm.춻춙(), a.bm.췥(), StatsEHSt42.GetCountAll(_stats, a.bm.췓췕()));
		// Each following triple converts one country key with bbSTAT.KOD2toKOD3 and asks GetCount
		// for the three column keys of the totals row. The converted code has to match the form
		// stored in Voz_stat by AddStat.
		this.SetValue(a.bm.춻췛(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췎춿()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춧(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췎춿()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췧(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췎춿()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췓(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췜()), a.bm.췖췽()));
		this.SetValue(a.bm.췊췾(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췜()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췍(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췜()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췳(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춫()), a.bm.췖췽()));
		this.SetValue(a.bm.췊츅(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춫()), a.bm.췓춱()));
		this.SetValue(a.bm.췊춌(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춫()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췥(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춺()), a.bm.췖췽()));
		this.SetValue(a.bm.췊췖(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춺()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췰(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춺()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췎(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춻()), a.bm.췖췽()));
		this.SetValue(a.bm.췊췊(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춻()), a.bm.췓춱()));
		this.SetValue(a.bm.췊춳(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춻()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췇(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.춧()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춴(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.춧()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췆(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.춧()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췗(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췱()), a.bm.췖췽()));
		this.SetValue(a.bm.췊췏(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췱()), a.bm.췓춱()));
		this.SetValue(a.bm.췊축(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췱()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췔(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췾()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춽(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췾()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췭(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췾()), a.bm.췓췕()));
		this.SetValue(a.bm.췊춶(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춣()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춤(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춣()), a.bm.췓춱()));
		this.SetValue(a.bm.췊춆(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춣()), a.bm.췓췕()));
		this.SetValue(a.bm.췊춡(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췳췆()), a.bm.췖췽()));
		this.SetValue(a.bm.췊췽(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췳췆()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췡(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췳췆()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췄(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춷()), a.bm.췖췽()));
		this.SetValue(a.bm.췊췹(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춷()), a.bm.췓춱()));
		this.SetValue(a.bm.췊춖(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춷()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췟(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췑()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춎(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췑()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췌(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췑()), a.bm.췓췕()));
		this.SetValue(a.bm.췊춚(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊츄()), a.bm.췖췽()));
		this.SetValue(a.bm.췊췢(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊츄()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췶(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊츄()), a.bm.췓췕()));
		this.SetValue(a.bm.췊춼(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췸()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춥(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췸()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췿(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췸()), a.bm.췓췕()));
		this.SetValue(a.bm.췊춟(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췳츂()), a.bm.췖췽()));
		this.SetValue(a.bm.췊췞(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췳츂()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췯(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췳츂()), a.bm.췓췕()));
		this.SetValue(a.bm.췊출(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췁()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춨(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췁()), a.bm.췓춱()));
		this.SetValue(a.bm.췊츀(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췁()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췠(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춇()), a.bm.췖췽()));
		this.SetValue(a.bm.췊췚(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춇()), a.bm.췓춱()));
		this.SetValue(a.bm.췊춮(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춇()), a.bm.췓췕()));
		this.SetValue(a.bm.췊춾(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춛()), a.bm.췖췽()));
		this.SetValue(a.bm.췊츂(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춛()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췒(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춛()), a.bm.췓췕()));
		this.SetValue(a.bm.췊춊(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췲()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춈(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췲()), a.bm.췓춱()));
		this.SetValue(a.bm.췊춑(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췲()), a.bm.췓췕()));
		this.SetValue(a.bm.췊춞(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊충()), a.bm.췖췽()));
		this.SetValue(a.bm.췊췐(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊충()), a.bm.췓춱()));
		this.SetValue(a.bm.췊춿(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊충()), a.bm.췓췕()));
		this.SetValue(a.bm.췊춋(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췀()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춦(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췀()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췂(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췀()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췝(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췘()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춲(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췘()), a.bm.췓춱()));
		this.SetValue(a.bm.췊춯(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췘()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췉(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췻()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춠(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췻()), a.bm.췓춱()));
		this.SetValue(a.bm.췊춏(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췻()), a.bm.췓췕()));
		this.SetValue(a.bm.췊춱(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췕()), a.bm.췖췽()));
		this.SetValue(a.bm.췊췵(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췕()), a.bm.췓춱()));
		this.SetValue(a.bm.췊춹(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췕()), a.bm.췓췕()));
		this.SetValue(a.bm.췊춒(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춘()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춐(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춘()), a.bm.췓춱()));
		this.SetValue(a.bm.췊춵(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춘()), a.bm.췓췕()));
		this.SetValue(a.bm.췊츃(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췷()), a.bm.췖췽()));
		this.SetValue(a.bm.췊췮(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췷()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췦(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췷()), a.bm.췓췕()));
		this.SetValue(a.bm.췊춝(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춢()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춍(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춢()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췣(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊춢()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췩(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췴()), a.bm.췖췽()));
		this.SetValue(a.bm.췊췫(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췴()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췋(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췴()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췅(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췺()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춓(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췺()), a.bm.췓춱()));
		this.SetValue(a.bm.췊췼(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췺()), a.bm.췓췕()));
		this.SetValue(a.bm.췊췈(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췙()), a.bm.췖췽()));
		this.SetValue(a.bm.췊춸(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췙()), a.bm.췓춱()));
		this.SetValue(a.bm.췊춪(), a.bm.췥(), StatsEHSt42.GetCount(ref _stats, bbSTAT.KOD2toKOD3(a.bm.췊췙()), a.bm.췓췕()));
		// Remainder row from GetCountOther, using the same three column keys.
		this.SetValue(a.bm.췊췃(), a.bm.췥(), StatsEHSt42.GetCountOther(_stats, a.bm.췖췽()));
		this.SetValue(a.bm.췊취(), a.bm.췥(), StatsEHSt42.GetCountOther(_stats, a.bm.췓춱()));
		this.SetValue(a.bm.췊춉(), a.bm.췥(), StatsEHSt42.GetCountOther(_stats, a.bm.췓췕()));
		// Tachograph kind 1, kind 2 and their sum per road group. Records matching neither
		// tachograph key add to none of these.
		this.SetValue(a.bm.췊췬(), a.bm.췥(), _roadOtherTachoKind1.ToString());
		this.SetValue(a.bm.췊춬(), a.bm.췥(), _roadOtherTachoKind2.ToString());
		this.SetValue(a.bm.췊춰(), a.bm.췥(), (_roadOtherTachoKind1 + _roadOtherTachoKind2).ToString());
		this.SetValue(a.bm.췊췤(), a.bm.췥(), _roadBTachoKind1.ToString());
		this.SetValue(a.bm.췊춗(), a.bm.췥(), _roadBTachoKind2.ToString());
		this.SetValue(a.bm.췊추(), a.bm.췥(), (_roadBTachoKind1 + _roadBTachoKind2).ToString());
		this.SetValue(a.bm.췊츁(), a.bm.췥(), _roadATachoKind1.ToString());
		this.SetValue(a.bm.췊췪(), a.bm.췥(), _roadATachoKind2.ToString());
		this.SetValue(a.bm.췊춭(), a.bm.췥(), (_roadATachoKind1 + _roadATachoKind2).ToString());
	}
	/// <summary>
	/// Writes the road detail block: inspection days per group with sums, the error counts, and the
	/// cells that are not counted from records. Those cells take stored REPParams text, which
	/// ValueOrZero replaces when empty.
	/// </summary>
	private void FillRoadsideDetails()
	{
		// These two cells show the stored text as is, with no fallback, so they stay blank until
		// the user enters something.
		this.SetValue(a.bm.췊춙(), a.bm.췥(), REPParams.GetParam(a.bm.췊춙()));
		this.SetValue(a.bm.췊췛(), a.bm.췥(), REPParams.GetParam(a.bm.췊췛()));
		// Day sums follow the same passenger, goods and total layout as the check counts. For
		// example, 10 and 4 days give a total of 14.
		this.SetValue(a.bm.춳춧(), a.bm.췥(), _roadOtherPassengerDays.ToString());
		this.SetValue(a.bm.춳췧(), a.bm.췥(), _roadOtherGoodsDays.ToString());
		this.SetValue(a.bm.춳췓(), a.bm.췥(), (_roadOtherPassengerDays + _roadOtherGoodsDays).ToString());
		this.SetValue(a.bm.춳췜(), a.bm.췥(), _roadBPassengerDays.ToString());
		this.SetValue(a.bm.춳췾(), a.bm.췥(), _roadBGoodsDays.ToString());
		this.SetValue(a.bm.춳췍(), a.bm.췥(), (_roadBPassengerDays + _roadBGoodsDays).ToString());
		this.SetValue(a.bm.춳췳(), a.bm.췥(), _roadAPassengerDays.ToString());
		this.SetValue(a.bm.춳춫(), a.bm.췥(), _roadAGoodsDays.ToString());
		this.SetValue(a.bm.춳츅(), a.bm.췥(), (_roadAPassengerDays + _roadAGoodsDays).ToString());
		// For each group, error sums 1 to 4, 6 and 7 come from the counters, and the remaining
		// cells come from stored parameters.
		this.SetValue(a.bm.춳춌(), a.bm.췥(), _roadOtherPassengerErr1.ToString());
		this.SetValue(a.bm.춳췥(), a.bm.췥(), _roadOtherPassengerErr2.ToString());
		this.SetValue(a.bm.춳춺(), a.bm.췥(), _roadOtherPassengerErr3.ToString());
		this.SetValue(a.bm.춳췖(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췰())));
		this.SetValue(a.bm.춳췎(), a.bm.췥(), _roadOtherPassengerErr4.ToString());
		this.SetValue(a.bm.춳춻(), a.bm.췥(), _roadOtherPassengerErr6.ToString());
		this.SetValue(a.bm.춳췊(), a.bm.췥(), _roadOtherPassengerErr7.ToString());
		this.SetValue(a.bm.춳춳(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췇())));
		this.SetValue(a.bm.춳춴(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췆())));
		this.SetValue(a.bm.춳췗(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췱())));
		this.SetValue(a.bm.춳췏(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳축())));
		this.SetValue(a.bm.춳췔(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춽())));
		this.SetValue(a.bm.춳췭(), a.bm.췥(), _roadBPassengerErr1.ToString());
		this.SetValue(a.bm.춳춶(), a.bm.췥(), _roadBPassengerErr2.ToString());
		this.SetValue(a.bm.춳춣(), a.bm.췥(), _roadBPassengerErr3.ToString());
		this.SetValue(a.bm.춳춤(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춆())));
		this.SetValue(a.bm.춳춡(), a.bm.췥(), _roadBPassengerErr4.ToString());
		this.SetValue(a.bm.춳췽(), a.bm.췥(), _roadBPassengerErr6.ToString());
		this.SetValue(a.bm.춳췡(), a.bm.췥(), _roadBPassengerErr7.ToString());
		this.SetValue(a.bm.춳췄(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춷())));
		this.SetValue(a.bm.춳췹(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춖())));
		this.SetValue(a.bm.춳췟(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췑())));
		this.SetValue(a.bm.춳춎(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췌())));
		this.SetValue(a.bm.춳춚(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳츄())));
		this.SetValue(a.bm.춳췢(), a.bm.췥(), _roadAPassengerErr1.ToString());
		this.SetValue(a.bm.춳췶(), a.bm.췥(), _roadAPassengerErr2.ToString());
		this.SetValue(a.bm.춳춼(), a.bm.췥(), _roadAPassengerErr3.ToString());
		this.SetValue(a.bm.춳췸(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춥())));
		this.SetValue(a.bm.춳췿(), a.bm.췥(), _roadAPassengerErr4.ToString());
		this.SetValue(a.bm.춳춟(), a.bm.췥(), _roadAPassengerErr6.ToString());
		this.SetValue(a.bm.춳췞(), a.bm.췥(), _roadAPassengerErr7.ToString());
		this.SetValue(a.bm.춳췯(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳출())));
		this.SetValue(a.bm.춳췁(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춨())));
		this.SetValue(a.bm.춳츀(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췠())));
		this.SetValue(a.bm.춳춇(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췚())));
		this.SetValue(a.bm.춳춮(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춾())));
		this.SetValue(a.bm.춳춛(), a.bm.췥(), _roadOtherGoodsErr1.ToString());
		this.SetValue(a.bm.춳츂(), a.bm.췥(), _roadOtherGoodsErr2.ToString());
		this.SetValue(a.bm.춳췒(), a.bm.췥(), _roadOtherGoodsErr3.ToString());
		this.SetValue(a.bm.춳춊(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췲())));
		this.SetValue(a.bm.춳춈(), a.bm.췥(), _roadOtherGoodsErr4.ToString());
		this.SetValue(a.bm.춳춑(), a.bm.췥(), _roadOtherGoodsErr6.ToString());
		this.SetValue(a.bm.춳춞(), a.bm.췥(), _roadOtherGoodsErr7.ToString());
		this.SetValue(a.bm.춳충(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췐())));
		this.SetValue(a.bm.춳춿(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춋())));
		this.SetValue(a.bm.춳췀(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춦())));
		this.SetValue(a.bm.춳췂(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췝())));
		this.SetValue(a.bm.춳췘(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춲())));
		this.SetValue(a.bm.춳춯(), a.bm.췥(), _roadBGoodsErr1.ToString());
		this.SetValue(a.bm.춳췉(), a.bm.췥(), _roadBGoodsErr2.ToString());
		this.SetValue(a.bm.춳췻(), a.bm.췥(), _roadBGoodsErr3.ToString());
		this.SetValue(a.bm.춳춠(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춏())));
		this.SetValue(a.bm.춳춱(), a.bm.췥(), _roadBGoodsErr4.ToString());
		this.SetValue(a.bm.춳췕(), a.bm.췥(), _roadBGoodsErr6.ToString());
		this.SetValue(a.bm.춳췵(), a.bm.췥(), _roadBGoodsErr7.ToString());
		this.SetValue(a.bm.춳춹(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춒())));
		this.SetValue(a.bm.춳춘(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춐())));
		this.SetValue(a.bm.춳춵(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳츃())));
		this.SetValue(a.bm.춳췷(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췮())));
		this.SetValue(a.bm.춳췦(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춝())));
		this.SetValue(a.bm.춳춢(), a.bm.췥(), _roadAGoodsErr1.ToString());
		this.SetValue(a.bm.춳춍(), a.bm.췥(), _roadAGoodsErr2.ToString());
		this.SetValue(a.bm.춳췣(), a.bm.췥(), _roadAGoodsErr3.ToString());
		this.SetValue(a.bm.춳췩(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췴())));
		this.SetValue(a.bm.춳췫(), a.bm.췥(), _roadAGoodsErr4.ToString());
		this.SetValue(a.bm.춳췋(), a.bm.췥(), _roadAGoodsErr6.ToString());
		this.SetValue(a.bm.춳췅(), a.bm.췥(), _roadAGoodsErr7.ToString());
		this.SetValue(a.bm.춳췺(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춓())));
		this.SetValue(a.bm.춳췼(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췈())));
		this.SetValue(a.bm.춳췙(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춸())));
		this.SetValue(a.bm.춳춪(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳췃())));
		this.SetValue(a.bm.춳취(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.춳춉())));
	}
	/// <summary>
	/// Writes the firm block: check and day counts for passenger, goods, hire and own-account,
	/// error sums, and stored values read under the same name as the cell they fill.
	/// </summary>
	private void FillCompanyDetails()
	{
		// Check counts here are driver totals, because AddCheck adds the driver count for firm
		// records. A record with three drivers adds 3.
		this.SetValue(a.bm.춳췬(), a.bm.췥(), _firmPassengerChecks.ToString());
		this.SetValue(a.bm.춳춬(), a.bm.췥(), _firmPassengerDays.ToString());
		this.SetValue(a.bm.춳춰(), a.bm.췥(), _firmGoodsChecks.ToString());
		this.SetValue(a.bm.춳췤(), a.bm.췥(), _firmGoodsDays.ToString());
		this.SetValue(a.bm.춳춗(), a.bm.췥(), _firmHireChecks.ToString());
		this.SetValue(a.bm.춳추(), a.bm.췥(), _firmHireDays.ToString());
		this.SetValue(a.bm.춳츁(), a.bm.췥(), _firmOwnAccountChecks.ToString());
		this.SetValue(a.bm.춳췪(), a.bm.췥(), _firmOwnAccountDays.ToString());
		this.SetValue(a.bm.춳춭(), a.bm.췥(), _firmPassengerErr1.ToString());
		this.SetValue(a.bm.춳춙(), a.bm.췥(), _firmPassengerErr2.ToString());
		this.SetValue(a.bm.춳췛(), a.bm.췥(), _firmPassengerErr3.ToString());
		// The parameter read and the cell written share one name, so the text saved by XText for
		// this item is shown here on the next rebuild.
		this.SetValue(a.bm.췇춧(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇춧())));
		this.SetValue(a.bm.췇췧(), a.bm.췥(), _firmPassengerErr4.ToString());
		this.SetValue(a.bm.췇췓(), a.bm.췥(), _firmPassengerErr6.ToString());
		this.SetValue(a.bm.췇췜(), a.bm.췥(), _firmPassengerErr7.ToString());
		this.SetValue(a.bm.췇췾(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇췾())));
		this.SetValue(a.bm.췇췍(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇췍())));
		this.SetValue(a.bm.췇췳(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇췳())));
		this.SetValue(a.bm.췇춫(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇춫())));
		this.SetValue(a.bm.췇츅(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇츅())));
		this.SetValue(a.bm.췇춌(), a.bm.췥(), _firmGoodsErr1.ToString());
		this.SetValue(a.bm.췇췥(), a.bm.췥(), _firmGoodsErr2.ToString());
		this.SetValue(a.bm.췇춺(), a.bm.췥(), _firmGoodsErr3.ToString());
		this.SetValue(a.bm.췇췖(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇췖())));
		this.SetValue(a.bm.췇췰(), a.bm.췥(), _firmGoodsErr4.ToString());
		this.SetValue(a.bm.췇췎(), a.bm.췥(), _firmGoodsErr6.ToString());
		this.SetValue(a.bm.췇춻(), a.bm.췥(), _firmGoodsErr7.ToString());
		this.SetValue(a.bm.췇췊(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇췊())));
		this.SetValue(a.bm.췇춳(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇춳())));
		this.SetValue(a.bm.췇췇(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇췇())));
		this.SetValue(a.bm.췇춴(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇춴())));
		this.SetValue(a.bm.췇췆(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇췆())));
	}
	/// <summary>
	/// Writes the fleet-band block. For each of the eight bands it shows the check count, driver
	/// total and offence total, followed by stored values.
	/// </summary>
	private void FillFleetSizes()
	{
		this.SetValue(a.bm.췇췗(), a.bm.췥(), _fleet1Checks.ToString());
		this.SetValue(a.bm.췇췱(), a.bm.췥(), _fleet2Checks.ToString());
		this.SetValue(a.bm.췇췏(), a.bm.췥(), _fleet6Checks.ToString());
		this.SetValue(a.bm.췇축(), a.bm.췥(), _fleet11Checks.ToString());
		this.SetValue(a.bm.췇췔(), a.bm.췥(), _fleet21Checks.ToString());
		this.SetValue(a.bm.췇춽(), a.bm.췥(), _fleet51Checks.ToString());
		this.SetValue(a.bm.췇췭(), a.bm.췥(), _fleet201Checks.ToString());
		this.SetValue(a.bm.췇춶(), a.bm.췥(), _fleet501Checks.ToString());
		this.SetValue(a.bm.췇춣(), a.bm.췥(), _fleet1Drivers.ToString());
		this.SetValue(a.bm.췇춤(), a.bm.췥(), _fleet2Drivers.ToString());
		this.SetValue(a.bm.췇춆(), a.bm.췥(), _fleet6Drivers.ToString());
		this.SetValue(a.bm.췇춡(), a.bm.췥(), _fleet11Drivers.ToString());
		this.SetValue(a.bm.췇췽(), a.bm.췥(), _fleet21Drivers.ToString());
		this.SetValue(a.bm.췇췡(), a.bm.췥(), _fleet51Drivers.ToString());
		this.SetValue(a.bm.췇췄(), a.bm.췥(), _fleet201Drivers.ToString());
		this.SetValue(a.bm.췇춷(), a.bm.췥(), _fleet501Drivers.ToString());
		this.SetValue(a.bm.췇췹(), a.bm.췥(), _fleet1Offences.ToString());
		this.SetValue(a.bm.췇춖(), a.bm.췥(), _fleet2Offences.ToString());
		this.SetValue(a.bm.췇췟(), a.bm.췥(), _fleet6Offences.ToString());
		this.SetValue(a.bm.췇췑(), a.bm.췥(), _fleet11Offences.ToString());
		this.SetValue(a.bm.췇춎(), a.bm.췥(), _fleet21Offences.ToString());
		this.SetValue(a.bm.췇췌(), a.bm.췥(), _fleet51Offences.ToString());
		this.SetValue(a.bm.췇춚(), a.bm.췥(), _fleet201Offences.ToString());
		this.SetValue(a.bm.췇츄(), a.bm.췥(), _fleet501Offences.ToString());
		// Numeric cells fall back through ValueOrZero, and text cells fall back to Fmt.GetInitText
		// for their own name.
		this.SetValue(a.bm.췇췢(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇췢())));
		this.SetValue(a.bm.췇췶(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇췶())));
		this.SetValue(a.bm.췇춼(), a.bm.췥(), ValueOrZero(REPParams.GetParam(a.bm.췇춼())));
		this.SetValue(a.bm.췳췔(), a.bm.췥(), ValueOrInitText(REPParams.GetParam(a.bm.췳췔()), a.bm.췳췔()));
		this.SetValue(a.bm.췳춽(), a.bm.췥(), ValueOrInitText(REPParams.GetParam(a.bm.췳춽()), a.bm.췳춽()));
		this.SetValue(a.bm.췳췭(), a.bm.췥(), ValueOrInitText(REPParams.GetParam(a.bm.췳췭()), a.bm.췳췭()));
		this.SetValue(a.bm.췳춶(), a.bm.췥(), ValueOrInitText(REPParams.GetParam(a.bm.췳춶()), a.bm.췳춶()));
		this.SetValue(a.bm.췳춣(), a.bm.췥(), ValueOrInitText(REPParams.GetParam(a.bm.췳춣()), a.bm.췳춣()));
		// Shown as stored with no fallback, so an empty parameter leaves the cell empty.
		this.SetValue(a.bm.췇췸(), a.bm.췥(), REPParams.GetParam(a.bm.췇췸()));
		this.SetValue(a.bm.췳춤(), a.bm.췥(), ValueOrInitText(REPParams.GetParam(a.bm.췳춤()), a.bm.췳춤()));
		this.SetValue(a.bm.췳춆(), a.bm.췥(), ValueOrInitText(REPParams.GetParam(a.bm.췳춆()), a.bm.췳춆()));
		this.SetValue(a.bm.췇춥(), a.bm.췥(), REPParams.GetParam(a.bm.췇춥()));
	}
	/// <summary>
	/// Writes the signature block. Six items fall back to initial text and six fall back to fields
	/// of the logged-in user. The date item uses the stored date or else today.
	/// </summary>
	private void FillSignature()
	{
		this.SetValue(a.bm.췳춡(), a.bm.췥(), ValueOrInitText(REPParams.GetParam(a.bm.췳춡()), a.bm.췳춡()));
		this.SetValue(a.bm.췳췽(), a.bm.췥(), ValueOrInitText(REPParams.GetParam(a.bm.췳췽()), a.bm.췳췽()));
		this.SetValue(a.bm.췳췡(), a.bm.췥(), ValueOrInitText(REPParams.GetParam(a.bm.췳췡()), a.bm.췳췡()));
		this.SetValue(a.bm.췳췄(), a.bm.췥(), ValueOrInitText(REPParams.GetParam(a.bm.췳췄()), a.bm.췳췄()));
		this.SetValue(a.bm.췳춷(), a.bm.췥(), ValueOrInitText(REPParams.GetParam(a.bm.췳춷()), a.bm.췳춷()));
		this.SetValue(a.bm.췳췹(), a.bm.췥(), ValueOrInitText(REPParams.GetParam(a.bm.췳췹()), a.bm.췳췹()));
		// ValueOrUserInfo receives the item name as its key, and GetUserInfo matches on these same
		// six names.
		this.SetValue(a.bm.췇췿(), a.bm.췥(), ValueOrUserInfo(REPParams.GetParam(a.bm.췇췿()), a.bm.췇췿()));
		this.SetValue(a.bm.췇춟(), a.bm.췥(), ValueOrUserInfo(REPParams.GetParam(a.bm.췇춟()), a.bm.췇춟()));
		this.SetValue(a.bm.췇췞(), a.bm.췥(), ValueOrUserInfo(REPParams.GetParam(a.bm.췇췞()), a.bm.췇췞()));
		this.SetValue(a.bm.췇췯(), a.bm.췥(), ValueOrUserInfo(REPParams.GetParam(a.bm.췇췯()), a.bm.췇췯()));
		this.SetValue(a.bm.췇출(), a.bm.췥(), ValueOrUserInfo(REPParams.GetParam(a.bm.췇출()), a.bm.췇출()));
		this.SetValue(a.bm.췇췁(), a.bm.췥(), ValueOrUserInfo(REPParams.GetParam(a.bm.췇췁()), a.bm.췇췁()));
		// MakeReport clears this parameter, so a fresh report shows today's date until SelectDate
		// stores another. DateTime.Today is already local, so ToLocalTime leaves it as it is.
		if (REPParams.GetParam(a.bm.춻췵()) != string.Empty)
		{
			this.SetValue(a.bm.춻췵(), a.bm.췥(), REPParams.GetParam(a.bm.춻췵()));
		}
		else
		{
			this.SetValue(a.bm.춻췵(), a.bm.췥(), DateTime.Today.ToLocalTime().ToShortDateString());
		}
	}
	/// <summary>
	/// Returns the text, or a.bm.췖췽() when it is exactly the empty string. A null text is not equal
	/// to string.Empty, so it is returned unchanged.
	/// </summary>
	private string ValueOrZero(string text)
	{
		string result = string.Empty;
		if (text == string.Empty)
		{
			result = a.bm.췖췽();
		}
		else
		{
			result = text;
		}
		return result;
	}
	/// <summary>
	/// Same pattern as ValueOrZero, but an empty text is replaced by the user field that
	/// GetUserInfo maps to key.
	/// </summary>
	private string ValueOrUserInfo(string text, string key)
	{
		string result = string.Empty;
		if (text == string.Empty)
		{
			result = GetUserInfo(key);
		}
		else
		{
			result = text;
		}
		return result;
	}
	/// <summary>
	/// Maps six item names to fields of the logged-in user. The address joins PSC, MESTO and ULICE
	/// with a.bm.췍() between each pair. Any other key gives an empty string.
	/// </summary>
	private string GetUserInfo(string key)
	{
		if (key == a.bm.췇췿())
		{
			return _info.Uzivatel.STR_UZIVATEL;
		}
		if (key == a.bm.췇춟())
		{
			return _info.Uzivatel.POZICE;
		}
		if (key == a.bm.췇췞())
		{
			return _info.Uzivatel.STR_STREDISKO;
		}
		if (key == a.bm.췇췯())
		{
			return _info.Uzivatel.PSC + a.bm.췍() + _info.Uzivatel.MESTO + a.bm.췍() + _info.Uzivatel.ULICE;
		}
		if (key == a.bm.췇출())
		{
			return _info.Uzivatel.TELEFON;
		}
		if (key == a.bm.췇췁())
		{
			return _info.Uzivatel.POZNAMKA;
		}
		return string.Empty;
	}
	/// <summary>
	/// Same pattern, with Fmt.GetInitText(key) as the fallback for empty text.
	/// </summary>
	private string ValueOrInitText(string text, string key)
	{
		string result = string.Empty;
		if (text == string.Empty)
		{
			result = Fmt.GetInitText(key);
		}
		else
		{
			result = text;
		}
		return result;
	}
	/// <summary>
	/// Adds the record to the band chosen by GetFleetCategory: one check, its loaded driver count,
	/// and its PRESTUPKU. Category 0, given for fewer than one vehicle, is not counted. For
	/// example, FIR_VOZIDEL 15 gives band 11.
	/// </summary>
	private void AddFleetSize(bbKONTROLA kontrola)
	{
		switch (GetFleetCategory(kontrola))
		{
		case 0:
		case 3:
		case 4:
		case 5:
			break;
		case 1:
			_fleet1Checks++;
			_fleet1Drivers += GetDriverCount(kontrola);
			_fleet1Offences += kontrola.PRESTUPKU;
			break;
		case 2:
			_fleet2Checks++;
			_fleet2Drivers += GetDriverCount(kontrola);
			_fleet2Offences += kontrola.PRESTUPKU;
			break;
		case 6:
			_fleet6Checks++;
			_fleet6Drivers += GetDriverCount(kontrola);
			_fleet6Offences += kontrola.PRESTUPKU;
			break;
		case 11:
			_fleet11Checks++;
			_fleet11Drivers += GetDriverCount(kontrola);
			_fleet11Offences += kontrola.PRESTUPKU;
			break;
		case 21:
			_fleet21Checks++;
			_fleet21Drivers += GetDriverCount(kontrola);
			_fleet21Offences += kontrola.PRESTUPKU;
			break;
		case 51:
			_fleet51Checks++;
			_fleet51Drivers += GetDriverCount(kontrola);
			_fleet51Offences += kontrola.PRESTUPKU;
			break;
		case 201:
			_fleet201Checks++;
			_fleet201Drivers += GetDriverCount(kontrola);
			_fleet201Offences += kontrola.PRESTUPKU;
			break;
		case 501:
			_fleet501Checks++;
			_fleet501Drivers += GetDriverCount(kontrola);
			_fleet501Offences += kontrola.PRESTUPKU;
			break;
		}
	}
	/// <summary>
	/// Opens its own commander for each call and returns the number of drivers loaded for the
	/// record's ID_KONTROLA. Each call is a separate database load.
	/// </summary>
	private int GetDriverCount(bbKONTROLA kontrola)
	{
		using bbDBCommander bbDBCommander = _info.Database.CreateCommander();
		return bbKONTROLARIDICI.Load(bbDBCommander, kontrola.ID_KONTROLA).Length;
	}
	/// <summary>
	/// Maps FIR_VOZIDEL to the lower bound of its band: 1; 2 to 5; 6 to 10; 11 to 20; 21 to 50; 51
	/// to 200; 201 to 500; 501 and up. Zero or negative gives 0. For example, 200 maps to 51 and
	/// 201 maps to 201.
	/// </summary>
	private int GetFleetCategory(bbKONTROLA kontrola)
	{
		if (kontrola.FIR_VOZIDEL == 1)
		{
			return 1;
		}
		if (kontrola.FIR_VOZIDEL >= 2 && kontrola.FIR_VOZIDEL < 6)
		{
			return 2;
		}
		if (kontrola.FIR_VOZIDEL >= 6 && kontrola.FIR_VOZIDEL < 11)
		{
			return 6;
		}
		if (kontrola.FIR_VOZIDEL >= 11 && kontrola.FIR_VOZIDEL < 21)
		{
			return 11;
		}
		if (kontrola.FIR_VOZIDEL >= 21 && kontrola.FIR_VOZIDEL < 51)
		{
			return 21;
		}
		if (kontrola.FIR_VOZIDEL >= 51 && kontrola.FIR_VOZIDEL < 201)
		{
			return 51;
		}
		if (kontrola.FIR_VOZIDEL >= 201 && kontrola.FIR_VOZIDEL < 501)
		{
			return 201;
		}
		if (kontrola.FIR_VOZIDEL >= 501)
		{
			return 501;
		}
		return 0;
	}
	/// <summary>
	/// Adds one check for road-type records and the loaded driver count for all others. It always
	/// adds ZKONTROL_DNU to days. For example, a firm record with 2 drivers and 20 days adds 2 and
	/// 20.
	/// </summary>
	private void AddCheck(bbKONTROLA kontrola, ref int count, ref int days)
	{
		if (kontrola.TYP == a.bm.췾())
		{
			count++;
		}
		else
		{
			count += GetDriverCount(kontrola);
		}
		days += kontrola.ZKONTROL_DNU;
	}
	/// <summary>
	/// Adds the seven ERR fields into whichever counters CountChecks passed by reference. One
	/// method can therefore serve every group without knowing which group it updates.
	/// </summary>
	private void AddErrors(bbKONTROLA kontrola, ref int err1, ref int err2, ref int err3, ref int err4, ref int err5, ref int err6, ref int err7)
	{
		err1 += kontrola.ERR_1;
		err2 += kontrola.ERR_2;
		err3 += kontrola.ERR_3;
		err4 += kontrola.ERR_4;
		err5 += kontrola.ERR_5;
		err6 += kontrola.ERR_6;
		err7 += kontrola.ERR_7;
	}
	/// <summary>
	/// Finds the _stats entry for this record's vehicle country and road type and increments its
	/// Count. It adds a new entry when none exists, so each pair appears at most once. The
	/// empty-list branch does the same as the not-found case.
	/// </summary>
	private void AddStat(bbKONTROLA kontrola)
	{
		bool found = false;
		if (_stats.Count > 0)
		{
			foreach (StatsEHSt42 item in _stats)
			{
				if (item.Voz_stat == kontrola.VOZIDLO_STATEVID && item.Typ_silnice == kontrola.TYP_SILNICE)
				{
					item.Count++;
					found = true;
				}
			}
			if (!found)
			{
				_stats.Add(new StatsEHSt42(kontrola.VOZIDLO_STATEVID, kontrola.TYP_SILNICE));
			}
		}
		else
		{
			_stats.Add(new StatsEHSt42(kontrola.VOZIDLO_STATEVID, kontrola.TYP_SILNICE));
		}
	}
	/// <summary>
	/// Zeroes every counter and empties _stats before a recount. A new counter field has to be
	/// added here, or it would keep growing across click-driven rebuilds.
	/// </summary>
	private void ResetCounters()
	{
		_stats.Clear();
		_roadOtherPassengerChecks = 0;
		_roadBPassengerChecks = 0;
		_roadAPassengerChecks = 0;
		_roadOtherGoodsChecks = 0;
		_roadBGoodsChecks = 0;
		_roadAGoodsChecks = 0;
		_roadOtherPassengerDays = 0;
		_roadBPassengerDays = 0;
		_roadAPassengerDays = 0;
		_roadOtherGoodsDays = 0;
		_roadBGoodsDays = 0;
		_roadAGoodsDays = 0;
		_roadOtherTachoKind1 = 0;
		_roadBTachoKind1 = 0;
		_roadATachoKind1 = 0;
		_roadOtherTachoKind2 = 0;
		_roadBTachoKind2 = 0;
		_roadATachoKind2 = 0;
		_firmPassengerChecks = 0;
		_firmGoodsChecks = 0;
		_firmPassengerDays = 0;
		_firmGoodsDays = 0;
		_firmOwnAccountChecks = 0;
		_firmHireChecks = 0;
		_firmOwnAccountDays = 0;
		_firmHireDays = 0;
		_roadOtherPassengerErr1 = 0;
		_roadBPassengerErr1 = 0;
		_roadAPassengerErr1 = 0;
		_roadOtherGoodsErr1 = 0;
		_roadBGoodsErr1 = 0;
		_roadAGoodsErr1 = 0;
		_roadOtherPassengerErr2 = 0;
		_roadBPassengerErr2 = 0;
		_roadAPassengerErr2 = 0;
		_roadOtherGoodsErr2 = 0;
		_roadBGoodsErr2 = 0;
		_roadAGoodsErr2 = 0;
		_roadOtherPassengerErr3 = 0;
		_roadBPassengerErr3 = 0;
		_roadAPassengerErr3 = 0;
		_roadOtherGoodsErr3 = 0;
		_roadBGoodsErr3 = 0;
		_roadAGoodsErr3 = 0;
		_roadOtherPassengerErr4 = 0;
		_roadBPassengerErr4 = 0;
		_roadAPassengerErr4 = 0;
		_roadOtherGoodsErr4 = 0;
		_roadBGoodsErr4 = 0;
		_roadAGoodsErr4 = 0;
		_roadOtherPassengerErr5 = 0;
		_roadBPassengerErr5 = 0;
		_roadAPassengerErr5 = 0;
		_roadOtherGoodsErr5 = 0;
		_roadBGoodsErr5 = 0;
		_roadAGoodsErr5 = 0;
		_roadOtherPassengerErr6 = 0;
		_roadBPassengerErr6 = 0;
		_roadAPassengerErr6 = 0;
		_roadOtherGoodsErr6 = 0;
		_roadBGoodsErr6 = 0;
		_roadAGoodsErr6 = 0;
		_roadOtherPassengerErr7 = 0;
		_roadBPassengerErr7 = 0;
		_roadAPassengerErr7 = 0;
		_roadOtherGoodsErr7 = 0;
		_roadBGoodsErr7 = 0;
		_roadAGoodsErr7 = 0;
		_firmPassengerErr1 = 0;
		_firmGoodsErr1 = 0;
		_firmPassengerErr2 = 0;
		_firmGoodsErr2 = 0;
		_firmPassengerErr3 = 0;
		_firmGoodsErr3 = 0;
		_firmPassengerErr4 = 0;
		_firmGoodsErr4 = 0;
		_firmPassengerErr5 = 0;
		_firmGoodsErr5 = 0;
		_firmPassengerErr6 = 0;
		_firmGoodsErr6 = 0;
		_firmPassengerErr7 = 0;
		_firmGoodsErr7 = 0;
		_fleet1Checks = 0;
		_fleet1Drivers = 0;
		_fleet1Offences = 0;
		_fleet2Checks = 0;
		_fleet2Drivers = 0;
		_fleet2Offences = 0;
		_fleet6Checks = 0;
		_fleet6Drivers = 0;
		_fleet6Offences = 0;
		_fleet11Checks = 0;
		_fleet11Drivers = 0;
		_fleet11Offences = 0;
		_fleet21Checks = 0;
		_fleet21Drivers = 0;
		_fleet21Offences = 0;
		_fleet51Checks = 0;
		_fleet51Drivers = 0;
		_fleet51Offences = 0;
		_fleet201Checks = 0;
		_fleet201Drivers = 0;
		_fleet201Offences = 0;
		_fleet501Checks = 0;
		_fleet501Drivers = 0;
		_fleet501Offences = 0;
	}
	/// <summary>
	/// Resolves the image names used as item values, such as the two set by UpdateBadChecks, into
	/// images. Any other name returns null.
	/// </summary>
	public override Image GetImage(string name)
	{
		if (name == a.bm.춺췧())
		{
			return global::춧.춌.췱();
		}
		if (name == a.bm.춻춝())
		{
			return global::춧.춌.췌();
		}
		if (name == a.bm.춺춭())
		{
			return global::춧.춌.췡();
		}
		return null;
	}
	/// <summary>
	/// Opens a date picker seeded with date. Only OK stores the chosen DATE under name. Cancel
	/// leaves the stored value as it was.
	/// </summary>
	private void SelectDate(string name, DateTime date)
	{
		using frmReportDate frmReportDate = new frmReportDate(date);
		if (frmReportDate.ShowDialog() == DialogResult.OK)
		{
			REPParams.SetParam(name, frmReportDate.DATE);
		}
	}
	/// <summary>
	/// Opens a text editor prefilled with the stored value for name. Only OK replaces it, and the
	/// caller's rebuild then shows the new text.
	/// </summary>
	public void XText(string name)
	{
		using frmbbReportEditText frmbbReportEditText = new frmbbReportEditText(REPParams.GetParam(name));
		if (frmbbReportEditText.ShowDialog() == DialogResult.OK)
		{
			REPParams.SetParam(name, frmbbReportEditText.TEXT);
		}
	}
	/// <summary>
	/// Raises _helpShown before opening the dialog, so ActiveItemClicked skips the rebuild that
	/// would otherwise follow.
	/// </summary>
	private void ShowHelp(string name)
	{
		_helpShown = true;
		using frmReportHelp frmReportHelp = new frmReportHelp(name);
		if (frmReportHelp.ShowDialog() == DialogResult.OK)
		{
			frmReportHelp.Close();
		}
	}
	/// <summary>
	/// Each if compares the clicked item name with one editable item and opens XText for that same
	/// name. After handling, the report is rebuilt through UpdateReport, including for names
	/// matching none of the branches.
	/// </summary>
	public override void ActiveItemClicked(bbReportItem item, object userParams)
	{
		if (item.Name == a.bm.췎춻())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춻췙())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춻춸())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춻춪())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춻췃())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췊춙())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췊췛())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췖())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춳())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춴())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췗())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췏())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췔())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춤())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췄())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췹())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췟())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춎())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춚())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췸())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췯())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췁())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳츀())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춇())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춮())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춊())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳충())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춿())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췀())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췂())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췘())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춠())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춹())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춘())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춵())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췷())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췦())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췩())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췺())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췼())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳췙())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳춪())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.춳취())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇춧())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췾())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췍())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췳())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇춫())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇츅())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췖())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췊())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇춳())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췇())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇춴())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췆())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췢())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췶())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇춼())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췳췔())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췳춽())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췳췭())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췳춶())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췳춣())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췸())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췳춤())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췳춆())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇춥())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췳춡())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췳췽())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췳췡())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췳췄())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췳춷())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췳췹())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췿())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇춟())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췞())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췯())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇출())
		{
			XText(item.Name);
		}
		if (item.Name == a.bm.췇췁())
		{
			XText(item.Name);
		}
		// An empty stored date is first seeded with today, so Convert.ToDateTime has text to
		// parse. Both conversions use the current culture, so the round trip matches.
		if (item.Name == a.bm.춻췵())
		{
			if (REPParams.GetParam(item.Name) == string.Empty)
			{
				REPParams.SetParam(item.Name, DateTime.Now.ToShortDateString());
			}
			SelectDate(item.Name, Convert.ToDateTime(REPParams.GetParam(item.Name)));
		}
		// The help item opens a dialog and leaves REPParams unchanged.
		if (item.Name == a.bm.췥츂())
		{
			ShowHelp(item.Name);
		}
		// A rebuild follows every click except one that showed help. The flag is then cleared, so
		// the next click rebuilds again.
		if (!_helpShown)
		{
			UpdateReport();
			return;
		}
		_helpShown = false;
	}
}
