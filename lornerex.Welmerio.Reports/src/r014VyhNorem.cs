/*
 * Builds a report of rule messages for one driver over a date interval by adding template blocks
 * with AddBlock and filling their items with SetValue. MakeReport copies the interval, driver ID
 * and app info from the parameters, loads the driver's data and record through one commander,
 * reloads the template and renders through UpdateReport. DoUpdateReport rebuilds the whole
 * document on each call, reading switches from REPParams and appInfo, and picks how messages are
 * grouped from selectedResult and separateNorms. ActiveItemClicked changes parameters, sort
 * settings or the grouping flag by the clicked item's name and then re-renders, so state set there
 * carries into the next build.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Design;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.ConstrainedExecution;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports;

public class r014VyhNorem : milaBexReport
{
	private bbDBAppInfo appInfo = null;

	private bbRIDIC driver = null;

	private long driverId = 0L;

	/// <summary>
	/// Set through a ref argument of rXXX.PrepareNorms on every build; when it is non-null, only
	/// its messages are written instead of those of all results.
	/// </summary>
	private AetrResult selectedResult = null;

	private Bitmap image = null;

	/// <summary>
	/// Empty until a sort header is clicked in ActiveItemClicked; passed with sortDescending to
	/// every rXXX.Sort call.
	/// </summary>
	private string sortColumn = string.Empty;

	/// <summary>
	/// True writes one headed section per result; false merges all messages into one sorted table.
	/// It is flipped by a click and can be set false during a build, and either change lasts into
	/// later builds.
	/// </summary>
	private bool separateNorms = true;

	private bool sortDescending = false;

	/// <summary>
	/// Shows build progress; UpdateReport hides it after every build.
	/// </summary>
	private TG_WAIT waitForm = new TG_WAIT();

	private bbDataIVRidic driverData = new bbDataIVRidic();

	/// <summary>
	/// Stay at DateTime.MinValue until MakeReport copies the requested interval.
	/// </summary>
	private DateTime dateFrom = DateTime.MinValue;

	private DateTime dateTo = DateTime.MinValue;

	/// <summary>
	/// Filled through a ref argument of rXXX.PrepareNorms; its count decides which norm caption and
	/// chooser state are shown.
	/// </summary>
	private AetrResults results = new AetrResults();

	public r014VyhNorem()
	{
	}

	/// <summary>
	/// Loads the template at once, whereas the parameterless constructor leaves Template unset
	/// until MakeReport runs.
	/// </summary>
	public r014VyhNorem(bbLng lng)
	{
		FormTemplate();
	}

	/// <summary>
	/// Loads the layout from an embedded resource and localizes its texts for this report type;
	/// MakeReport calls it again so each run starts from a fresh template.
	/// </summary>
	private void FormTemplate()
	{
		base.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.춴());
		base.Template.Localize(GetType());
	}

	public override string ReportID => a.bm.췑췈();

	public override string ReportName => (string)REPLNG.r014;

	public override string ReportDescription => (string)REPLNG.GRP_Err;

	public override milaBexReportGroupInfo ReportGroup => new grpErr();

	public override string[] WorkGroups => new string[3] { a.bm.췂췹(), a.bm.췂춖(), a.bm.췂췟() };

	public override Image ReportIcon => global::춧.춌.췏();

	/// <summary>
	/// MakeReport reads Info, ID_RIDICI, CAS_OD and CAS_DO from the parameters it receives.
	/// </summary>
	public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[4]
	{
		milaBexReportParams.ReportParamType.AppInfo,
		milaBexReportParams.ReportParamType.Interval,
		milaBexReportParams.ReportParamType.Ridic,
		milaBexReportParams.ReportParamType.DataRidic
	};

	/// <summary>
	/// The finally block hides the wait form even when rendering throws; the exception still
	/// reaches the caller.
	/// </summary>
	public void UpdateReport()
	{
		try
		{
			DoUpdateReport();
		}
		finally
		{
			waitForm.Hide();
		}
	}

	public override void MakeReport(milaBexReportParams reportparams)
	{
		appInfo = reportparams.Info;
		driverId = reportparams.ID_RIDICI;
		dateFrom = reportparams.CAS_OD;
		dateTo = reportparams.CAS_DO;
		// The commander is disposed when both loads finish, so neither load may be moved outside
		// this block.
		using (bbDBCommander c2 = appInfo.Database.CreateCommander())
		{
			driverData.Load(c2, dateFrom, dateTo, driverId, 0L);
			// The driver record is loaded by the ID taken from the loaded data, not by driverId
			// directly.
			driver = bbRIDIC.LoadByID(c2, driverData.Ridic.ID_RIDICI);
		}
		FormTemplate();
		UpdateReport();
	}

	/// <summary>
	/// Renders the report from scratch: header and parameter blocks, an optional configuration
	/// table, the message tables, optional correction rows and closing text blocks, in that order.
	/// </summary>
	public void DoUpdateReport()
	{
		waitForm.Log((string)REPLNG.r014building, 0);
		waitForm.ProgressDisable();
		// Clearing first keeps repeated builds from clicks from appending a second copy of the
		// report.
		base.Pages.ClearDocument();
		// These switches, keyed by ReportID plus a suffix, filter and format messages in
		// rXXX.AddResultMess and r906.WriteMessNew; d is read from appInfo instead of REPParams.
		bool c = rXXX.GetBool(REPParams.GetParam(ReportID + a.bm.췝춓()));
		bool d = rXXX.GetBool(appInfo, ReportID + a.bm.췝췼());
		bool e = rXXX.GetBool(REPParams.GetParam(ReportID + a.bm.췝췈()));
		bool f = rXXX.GetBool(REPParams.GetParam(ReportID + a.bm.췖춠()));
		bool g = rXXX.GetBool(REPParams.GetParam(ReportID + a.bm.췓()));
		base.AddBlock(a.bm.춺춹());
		// Must run before the branches below, because it may replace both selectedResult and
		// results.
		rXXX.PrepareNorms(this, driverData, appInfo, ref selectedResult, ref results);
		SetValue(a.bm.췝췙(), a.bm.췊(), rXXX.AreGroups(this, driverData));
		SetValue(a.bm.췝췙(), a.bm.췥(), (string)REPLNG.GroupsRes + a.bm.춺춪() + rXXX.GetGroupDescription(this, driverData.Aetr.Results, appInfo));
		if (results.Count > 0)
		{
			SetValue(a.bm.췝춸(), a.bm.췊(), true);
		}
		else
		{
			SetValue(a.bm.췝춸(), a.bm.췊(), false);
		}
		if (selectedResult != null)
		{
			SetValue(a.bm.췝춸(), a.bm.췥(), (string)REPLNG.Caption906 + a.bm.췧춾() + selectedResult.Norma.Description);
		}
		else if (results.Count == 1)
		{
			SetValue(a.bm.췝춸(), a.bm.췊(), false);
			SetValue(a.bm.췝춸(), a.bm.췥(), (string)REPLNG.Caption906 + a.bm.췧춾() + results[0].Norma.Description);
		}
		else
		{
			SetValue(a.bm.췝춸(), a.bm.췥(), (string)REPLNG.Caption906 + a.bm.췧춾() + rXXX.GetNormsDescription(results));
		}
		rXXX.HeadService(this, appInfo, lornerex.Libs.License.LicenseInfo.MULTILICENSE);
		Fmt.SetReportInterval(this, driverData.CAS_OD, driverData.CAS_DO);
		SetValue(a.bm.축(), a.bm.췥(), driver.STR_RIDIC);
		SetValue(a.bm.췖췑(), a.bm.췥(), driver.CISLOKARTY);
		base.AddBlock(a.bm.췝춪());
		ReportHelper.SetParamValues(this, appInfo, ReportID + a.bm.췝춓(), ReportID + a.bm.췝췈(), ReportID + a.bm.췗춦(), ReportID + a.bm.췓(), ReportID + a.bm.췖췀(), ReportID + a.bm.췝췼(), ReportID + a.bm.췎춆(), ReportID + a.bm.췝췃(), ReportID + a.bm.췝취(), ReportID + a.bm.췝춉(), ReportID + a.bm.췝췬(), ReportID + a.bm.췝춬(), ReportID + a.bm.춺춆());
		// When e is set the item is shown and filled through rXXX.SetValue; otherwise it is
		// blanked, hidden and drawn in lighter colours.
		if (e)
		{
			SetValue(a.bm.췝춰(), a.bm.췊(), true);
			SetValue(a.bm.췝춰(), a.bm.춺췹(), Color.Red);
			SetValue(a.bm.췝췤(), a.bm.춺췹(), Color.Gray);
			rXXX.SetValue(this, appInfo, a.bm.췝춰());
		}
		else
		{
			SetValue(a.bm.췝춰(), a.bm.췥(), string.Empty);
			SetValue(a.bm.췝춰(), a.bm.췊(), false);
			SetValue(a.bm.췝춰(), a.bm.춺췹(), Color.Pink);
			SetValue(a.bm.췝췤(), a.bm.춺췹(), Color.LightGray);
		}
		SelectBlock(a.bm.췝춪());
		// The configuration table appears only when this global parameter is non-empty and gets
		// one row per change that rXXX.GetConfigList returns for the interval.
		if (REPParams.GetParam(a.bm.췝춗()) != string.Empty)
		{
			base.AddBlock(a.bm.췝추());
			List<AetrNormySkupinaZmena> configList = rXXX.GetConfigList(driverData.Aetr, dateFrom, dateTo);
			foreach (AetrNormySkupinaZmena item in configList)
			{
				base.AddBlock(a.bm.췝츁());
				SetValue(a.bm.췖췻(), a.bm.췥(), item.Cas.ToString(a.bm.췳()));
				SetValue(a.bm.췝췪(), a.bm.췥(), item.Norma.Description + a.bm.췧춵() + item.Norma.Group.Description + a.bm.췧츃());
				SetValue(a.bm.췝춭(), a.bm.췥(), item.TimeZoneID);
			}
			base.AddBlock(a.bm.췝춙());
		}
		rXXX.FootService(this, appInfo);
		base.AddBlock(a.bm.췝췛());
		// The grouping toggle's colours show the separateNorms value as it stands before this
		// build.
		if (separateNorms)
		{
			SetValue(a.bm.췘춧(), a.bm.췰췅(), Color.YellowGreen);
			SetValue(a.bm.췘춧(), a.bm.춺췹(), Color.Black);
		}
		else
		{
			SetValue(a.bm.췘춧(), a.bm.춺췹(), Color.White);
		}
		string userDescription = rXXX.GetUserDescription(rXXX.GetBool(REPParams.GetParam(a.bm.췘췧())), rXXX.GetBool(REPParams.GetParam(a.bm.췘췓())));
		// Three cases follow: a selected result, separate sections per result, or one merged table
		// of all results.
		if (selectedResult != null)
		{
			if (userDescription.Length == 0)
			{
				// With a selected result and no user description, grouping is switched off and the
				// toggle hidden; the field keeps false for later builds.
				separateNorms = false;
				SetValue(a.bm.췝췛(), a.bm.췘춧(), a.bm.춺췹(), Color.Transparent);
				SetValue(a.bm.췝췛(), a.bm.췘춧(), a.bm.췊(), false);
			}
			AetrMessages aetrMessages = new AetrMessages();
			if (!separateNorms)
			{
				// Result and user messages go into one collection so a single sort orders them
				// together.
				AetrMessages mess = rXXX.AddResultMess(selectedResult.Messages, dateFrom, dateTo, c, d, e, g);
				rXXX.AddUserMess(mess, driverData.Aetr.UserMessages, dateFrom, dateTo, rXXX.GetBool(appInfo, ReportID + a.bm.췗춦()), rXXX.GetBool(appInfo, ReportID + a.bm.췖췀()));
				Array value = rXXX.Sort(mess, sortColumn, sortDescending);
				r906.WriteMessNew(this, value, REPParams.GetParam(ReportID + a.bm.췝취()), dateFrom, dateTo, c, e, f);
			}
			else
			{
				// Result messages are written first; user messages follow under their own heading
				// only when a description exists.
				r906.WriteMessNew(this, rXXX.Sort(rXXX.AddResultMess(selectedResult.Messages, dateFrom, dateTo, c, d, e, g), sortColumn, sortDescending), REPParams.GetParam(ReportID + a.bm.췝취()), dateFrom, dateTo, c, e, f);
				if (userDescription.Length > 0)
				{
					base.AddBlock(a.bm.춺췅());
					SetValue(a.bm.춺췺(), a.bm.췥(), userDescription);
					AetrMessages userMessages = new AetrMessages();
					rXXX.AddUserMess(userMessages, driverData.Aetr.UserMessages, dateFrom, dateTo, rXXX.GetBool(appInfo, ReportID + a.bm.췗춦()), rXXX.GetBool(appInfo, ReportID + a.bm.췖췀()));
					r906.WriteMessNew(this, rXXX.Sort(userMessages, sortColumn, sortDescending), REPParams.GetParam(ReportID + a.bm.췝취()), dateFrom, dateTo, c, e, f);
				}
			}
		}
		else if (separateNorms)
		{
			// Each result gets a heading with its norm description and its own sorted table, so
			// sorting never mixes results.
			foreach (AetrResult result in results)
			{
				_ = new AetrMessages();
				base.AddBlock(a.bm.춺췅());
				SetValue(a.bm.춺췺(), a.bm.췥(), result.Norma.Description);
				r906.WriteMessNew(this, rXXX.Sort(rXXX.AddResultMess(result.Messages, dateFrom, dateTo, c, d, e, g), sortColumn, sortDescending), REPParams.GetParam(ReportID + a.bm.췝취()), dateFrom, dateTo, c, e, f);
			}
			if (userDescription.Length > 0)
			{
				base.AddBlock(a.bm.춺췅());
				SetValue(a.bm.춺췺(), a.bm.췥(), userDescription);
				AetrMessages userMessages = new AetrMessages();
				rXXX.AddUserMess(userMessages, driverData.Aetr.UserMessages, dateFrom, dateTo, rXXX.GetBool(appInfo, ReportID + a.bm.췗춦()), rXXX.GetBool(appInfo, ReportID + a.bm.췖췀()));
				r906.WriteMessNew(this, rXXX.Sort(userMessages, sortColumn, sortDescending), REPParams.GetParam(ReportID + a.bm.췝취()), dateFrom, dateTo, c, e, f);
			}
		}
		else
		{
			// Messages of all results and the user messages are gathered and sorted once, so the
			// order spans results.
			AetrMessages allMessages = new AetrMessages();
			foreach (AetrResult result in results)
			{
				foreach (AetrMessage message in rXXX.AddResultMess(result.Messages, dateFrom, dateTo, c, d, e, g))
				{
					allMessages.Add(message);
				}
			}
			rXXX.AddUserMess(allMessages, driverData.Aetr.UserMessages, dateFrom, dateTo, rXXX.GetBool(appInfo, ReportID + a.bm.췗춦()), rXXX.GetBool(appInfo, ReportID + a.bm.췖췀()));
			r906.WriteMessNew(this, rXXX.Sort(allMessages, sortColumn, sortDescending), REPParams.GetParam(ReportID + a.bm.췝취()), dateFrom, dateTo, c, e, f);
		}
		// Corrections are listed only when this parameter equals the fixed value a.bm.춐().
		if (REPParams.GetParam(ReportID + a.bm.췝췃()) == a.bm.춐())
		{
			foreach (AetrFix fix in driverData.Aetr.Fix)
			{
				// A correction is kept when its start lies in the half-open local interval; one
				// starting exactly at CAS_DO is left out.
				if (fix.CAS_OD >= driverData.CAS_OD.ToLocalTime() && fix.CAS_OD < driverData.CAS_DO.ToLocalTime())
				{
					base.AddBlock(a.bm.췗춐());
					SetValue(a.bm.췗춵(), a.bm.췖춉(), fix.TYP_PRED);
					SetValue(a.bm.췎춾(), a.bm.춺췫(), Colors.ActivityToColor(fix.TYP_PRED));
					SetValue(a.bm.췗츃(), a.bm.췖춉(), fix.TYP);
					SetValue(a.bm.췗췷(), a.bm.춺췫(), Colors.ActivityToColor(fix.TYP));
					SetValue(a.bm.춺춢(), a.bm.췥(), fix.CAS_OD.ToShortDateString() + a.bm.췧춾() + fix.CAS_OD.ToShortTimeString());
					SetValue(a.bm.춺춍(), a.bm.췥(), fix.CAS_DO.ToShortDateString() + a.bm.췧춾() + fix.CAS_DO.ToShortTimeString());
					SetValue(a.bm.췆췊(), a.bm.췥(), fix.OPRAVIL);
					SetValue(a.bm.췖췻(), a.bm.췥(), fix.CAS_OPRAVY.ToShortDateString() + a.bm.췧춾() + fix.CAS_OPRAVY.ToShortTimeString());
				}
			}
		}
		if (REPParams.GetParam(ReportID + a.bm.췝춬()) == a.bm.춐())
		{
			base.AddBlock(a.bm.췘췜());
			// An empty parameter falls back to the localized default caption; the next check does
			// the same for the text.
			if (REPParams.GetParam(a.bm.췘췾()) == string.Empty)
			{
				SetValue(a.bm.췘췾(), a.bm.췥(), (string)REPLNG.init014captioninstruction);
			}
			else
			{
				SetValue(a.bm.췘췾(), a.bm.췥(), REPParams.GetParam(a.bm.췘췾()));
			}
			if (REPParams.GetParam(a.bm.췘췍()) == string.Empty)
			{
				SetValue(a.bm.췘췍(), a.bm.췥(), (string)REPLNG.init014textinstruction);
			}
			else
			{
				SetValue(a.bm.췘췍(), a.bm.췥(), REPParams.GetParam(a.bm.췘췍()));
			}
		}
		// Each of these closing blocks is added only when its parameter equals a.bm.춐().
		if (REPParams.GetParam(ReportID + a.bm.췝춉()) == a.bm.춐())
		{
			base.AddBlock(a.bm.췝춉());
			SetValue(a.bm.췘췳(), a.bm.췥(), REPParams.GetParam(a.bm.췘췳()));
		}
		if (REPParams.GetParam(ReportID + a.bm.췝췬()) == a.bm.춐())
		{
			base.AddBlock(a.bm.췝췬());
			SetValue(a.bm.췘춫(), a.bm.췥(), REPParams.GetParam(a.bm.췘춫()));
		}
		if (REPParams.GetParam(ReportID + a.bm.춺춆()) == a.bm.춐())
		{
			base.AddBlock(a.bm.춺춆());
		}
	}

	/// <summary>
	/// Writes each message as its own block by type; SECURITY, NORM and REST share the interval,
	/// article, law and text fields, while SERVICE gets its own block with interval and text.
	/// </summary>
	public void WriteMessNew(AetrMessages mess, string comment)
	{
		bool isSecurity = false;
		bool isRest = false;
		bool isNorm = false;
		foreach (AetrMessage item in mess)
		{
			// The flags are reset for every message, so each is judged only by its own type.
			if (item.Type == AetrMessage.AetrMessageType.SECURITY)
			{
				base.AddBlock(a.bm.췗춝());
				isSecurity = true;
			}
			else
			{
				isSecurity = false;
			}
			if (item.Type == AetrMessage.AetrMessageType.NORM)
			{
				base.AddBlock(a.bm.췗춢());
				isNorm = true;
			}
			else
			{
				isNorm = false;
			}
			if (item.Type == AetrMessage.AetrMessageType.SERVICE)
			{
				base.AddBlock(a.bm.췘츅());
				SetValue(a.bm.췖췻(), a.bm.췥(), (string)REPLNG.vykazod + a.bm.췧춾() + item.CAS_OD.ToLocalTime().ToShortDateString() + a.bm.췧춾() + item.CAS_OD.ToLocalTime().ToShortTimeString() + a.bm.췧춾() + (string)REPLNG.vykazdo + a.bm.췧춾() + item.CAS_DO.ToLocalTime().ToShortDateString() + a.bm.췧춾() + item.CAS_DO.ToLocalTime().ToShortTimeString());
				SetValue(a.bm.춺츁(), a.bm.췥(), item.Text);
			}
			if (item.Type == AetrMessage.AetrMessageType.REST)
			{
				base.AddBlock(a.bm.춺춧());
				isRest = true;
			}
			else
			{
				isRest = false;
			}
			if (isSecurity | isRest | isNorm)
			{
				SetValue(a.bm.췖췻(), a.bm.췥(), (string)REPLNG.vykazod + a.bm.췧춾() + item.CAS_OD.ToLocalTime().ToShortDateString() + a.bm.췧춾() + item.CAS_OD.ToLocalTime().ToShortTimeString() + a.bm.췧춾() + (string)REPLNG.vykazdo + a.bm.췧춾() + item.CAS_DO.ToLocalTime().ToShortDateString() + a.bm.췧춾() + item.CAS_DO.ToLocalTime().ToShortTimeString());
				if (item.Odstavec != string.Empty)
				{
					SetValue(a.bm.췗췣(), a.bm.췥(), (string)REPLNG.clanek + a.bm.췧춾() + item.Clanek + a.bm.췧춾() + (string)REPLNG.odstavec + a.bm.췧춾() + item.Odstavec);
				}
				else
				{
					SetValue(a.bm.췗췣(), a.bm.췥(), (string)REPLNG.clanek + a.bm.췧춾() + item.Clanek);
				}
				SetValue(a.bm.췗췩(), a.bm.췥(), item.Zakon);
				// A severity text is set only for REST messages with a severity other than zero
				// and Zadne; only Mirne and VelmiZavazne write a value.
				if (item.Type == AetrMessage.AetrMessageType.REST && item.Zavaznost != 0 && item.Zavaznost != AetrMessage.AetrMessageZavaznost.Zadne)
				{
					if (item.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne)
					{
						SetValue(a.bm.춺췼(), a.bm.췥(), a.bm.췳췇());
					}
					if (item.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne)
					{
						SetValue(a.bm.춺췼(), a.bm.췥(), a.bm.춺췈());
					}
				}
				SetValue(a.bm.춺츁(), a.bm.췥(), item.Text);
				if (item.Type == AetrMessage.AetrMessageType.SECURITY)
				{
					SetValue(a.bm.춺츁(), a.bm.춺췹(), a.bm.췗춬());
				}
				// Detail rows appear only when the message has details and this global parameter
				// is non-empty.
				if (item.DetailMessages != null && REPParams.GetParam(a.bm.췘춌()) != string.Empty)
				{
					foreach (AetrMessage detail in item.DetailMessages)
					{
						base.AddBlock(a.bm.췖춠());
						SetValue(a.bm.췖췻(), a.bm.췥(), (string)REPLNG.vykazod + a.bm.췧춾() + detail.CAS_OD.ToLocalTime().ToShortDateString() + a.bm.췧춾() + detail.CAS_OD.ToLocalTime().ToShortTimeString() + a.bm.췧춾() + (string)REPLNG.vykazdo + a.bm.췧춾() + detail.CAS_DO.ToLocalTime().ToShortDateString() + a.bm.췧춾() + detail.CAS_DO.ToLocalTime().ToShortTimeString());
						if (detail.Odstavec != string.Empty)
						{
							SetValue(a.bm.췗췣(), a.bm.췥(), (string)REPLNG.clanek + a.bm.췧춾() + detail.Clanek + a.bm.췧춾() + (string)REPLNG.odstavec + a.bm.췧춾() + detail.Odstavec);
						}
						else
						{
							SetValue(a.bm.췗췣(), a.bm.췥(), (string)REPLNG.clanek + a.bm.췧춾() + detail.Clanek);
						}
						SetValue(a.bm.췗췩(), a.bm.췥(), detail.Zakon);
						SetValue(a.bm.춺츁(), a.bm.췥(), detail.Text);
					}
				}
			}
			// The extra block follows every non-SECURITY message only when comment equals
			// a.bm.춐().
			if (item.Type != AetrMessage.AetrMessageType.SECURITY && !(comment != a.bm.춐()))
			{
				base.AddBlock(a.bm.췗춰());
			}
		}
	}

	/// <summary>
	/// Maps template image names to images; the first name returns the image field and an unknown
	/// name returns null.
	/// </summary>
	public override Image GetImage(string name)
	{
		if (name == a.bm.춺췪())
		{
			return image;
		}
		if (name == a.bm.췧춟())
		{
			return global::춧.춌.춻();
		}
		if (name == a.bm.췧췯())
		{
			return global::춧.춌.췇();
		}
		if (name == a.bm.췧출())
		{
			return global::춧.춌.춴();
		}
		if (name == a.bm.췓췮())
		{
			return global::춧.춌.춳();
		}
		if (name == a.bm.춺춭())
		{
			return global::춧.춌.췽();
		}
		return null;
	}

	/// <summary>
	/// Each check runs on its own, with no else between them; text items open an editor and switch
	/// items flip a stored parameter through ReportHelper.
	/// </summary>
	public override void ActiveItemClicked(bbReportItem item, object userParams)
	{
		if (item.Name == a.bm.춺춏())
		{
			ReportHelper.EditTextParam(appInfo, item.Name);
		}
		if (item.Name == a.bm.췘췳())
		{
			ReportHelper.EditTextParam(appInfo, item.Name);
		}
		if (item.Name == a.bm.췘춫())
		{
			ReportHelper.EditTextParam(appInfo, item.Name);
		}
		if (item.Name == a.bm.췘췾())
		{
			ReportHelper.EditTextParam(appInfo, item.Name);
		}
		if (item.Name == a.bm.췘췍())
		{
			ReportHelper.EditTextParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.췎춆())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.췖춠())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.췝춓())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.췝췈())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.췓())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.췗춦())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.췖췀())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.췝췼())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.췝췃())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.췝취())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.췝춉())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.췝췬())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.춺춆())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == ReportID + a.bm.췝춬())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == a.bm.췘췥())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		if (item.Name == a.bm.췘춺())
		{
			ReportHelper.ToggleParam(appInfo, item.Name);
		}
		// This flag lives only in this instance and is not stored as a parameter.
		if (item.Name == a.bm.췘춧())
		{
			separateNorms = !separateNorms;
		}
		// A sort header sets its column and flips the direction even when the column changes;
		// starting from false, the first click sorts descending and the next ascending.
		if (item.Name == a.bm.췘췖())
		{
			sortColumn = a.bm.췟춸();
			sortDescending = !sortDescending;
		}
		if (item.Name == a.bm.췘췰())
		{
			sortColumn = a.bm.췘췎();
			sortDescending = !sortDescending;
		}
		if (item.Name == a.bm.췘춻())
		{
			sortColumn = a.bm.췥();
			sortDescending = !sortDescending;
		}
		if (item.Name == a.bm.췝췙())
		{
			rXXX.XGroupResult(ReportID, appInfo);
		}
		// Opens a chooser built from the current results and selection; the choice is stored under
		// ReportID plus a suffix.
		if (item.Name == a.bm.췝춸())
		{
			r9XX.XCombo(appInfo, ReportID + a.bm.춺츄(), rXXX.GetNormsList(ReportID, selectedResult, results));
		}
		// Rebuilds the report after every click, even when no name matched.
		UpdateReport();
	}
}
