/*
 * Lists one row of totals per user over their bbKONTROLA records in a date interval, covering
 * every user in the web group of a chosen or logged-in user, sorted by one property. The body is
 * rendered only when bbPRAVA.PravoNaAdministraci allows it for appInfo; otherwise a single block
 * is added and rendering stops. MakeReport stores the parameters and reloads the template,
 * UpdateReport rebuilds the whole document, and ActiveItemClicked re-renders after each click.
 * There is no totals footer; each user row stands alone.
 */
namespace lornerex.Welmerio.Reports;
using System.Drawing;
using System.Windows.Forms;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

public class r708Users : milaBexReport
{
	//     ##   #####  ######     #####    ##   #####    ##   #    #  ######  ##### ###### #####   ####
	//    #  #  #    # #          #    #  #  #  #    #  #  #  ##  ## #         #   #      #    # #    #
	//   #    # #####  #####      #    # #    # #    # #    # # ## # #####     #   #####  #    # #
	//   ###### #    # #          #####  ###### #####  ###### #    # #         #   #      #####  #
	//   #    # #    # #          #      #    # #   #  #    # #    # #         #   #      #   #  #    #
	//   #    # #####  ######     #      #    # #    # #    # #    # ######    #   ###### #    #  ####

	#region Service Data

	bbDBAppInfo? appInfo;
	/// <summary>
	/// 0 means the logged-in user; the chosen user only supplies the web group whose users are
	/// listed.
	/// </summary>
	private long ID_USER;
	private bbUZIVATEL? user;
	/// <summary>
	/// Overwritten for each listed user inside DoUpdateReport.
	/// </summary>
	private bbKONTROLA[] kontroly = [];

	DateTime cas_od = DateTime.MaxValue;
	DateTime cas_do = DateTime.MaxValue;
	/// <summary>
	/// Interval as received from MakeReport or the dialog; DoUpdateReport converts it into cas_od
	/// and cas_do on every render.
	/// </summary>
	DateTime CAS_OD = DateTime.MinValue;
	DateTime CAS_DO = DateTime.MinValue;
	milaBexReportParams selectParams = new milaBexReportParams();
	TG_WAIT TGWAIT = new TG_WAIT();

	#endregion

	//     ##   #####  # #    # #  ####    ##   #      # ###### ##### #   ##   ##### #  ####  #    #
	//    #  #  #    # # ##   # # #       #  #  #      #     #    #   #  #  #    #   # #    # ##   #
	//   #    # #    # # # #  # #  ####  #    # #      #    #     #   # #    #   #   # #    # # #  #
	//   ###### #####  # #  # # #      # ###### #      #   #      #   # ######   #   # #    # #  # #
	//   #    # #      # #   ## # #    # #    # #      #  #       #   # #    #   #   # #    # #   ##
	//   #    # #      # #    # #  ####  #    # ###### # ######  #   # #    #   #   #  ####  #    #

	#region Initialization

	public r708Users()
	{
	}

	public r708Users(bbLng lng)
	{
		Initialization();
	}

	/// <summary>
	/// Initialize report schema
	/// </summary>
	private void Initialization()
	{
		// Reassigned on every call, so each MakeReport starts from a fresh localized template.
		Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧췚());
		Template.Localize(this.GetType());
	}


	#endregion

	//     ##        ##   #####      # #    # ###### #####
	//    #  #      #  #  #    #     # ##   # #      #    #
	//   #    #    #    # #    #     # # #  # #####  #    #
	//   ######    ###### #####      # #  # # #      #####
	//   #    #    #    # #          # #   ## #      #   #
	//   #    #    #    # #          # #    # ###### #    #

	#region GetAPI

	public override string ReportID => a.bm.춵춼();
	public override string ReportName => REPLNG.r708Users;
	public override string ReportDescription => REPLNG.r708UsersNote;
	public override milaBexReportGroupInfo ReportGroup => new grpUsers();
	public override string[] WorkGroups => [a.bm.춵췰()];
	public override Image? ReportIcon => global::춧.춌.춆();

	public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[]
	{
		milaBexReportParams.ReportParamType.AppInfo,
		milaBexReportParams.ReportParamType.Interval,
		milaBexReportParams.ReportParamType.User
	};

	#endregion

	#region MakeReport

	/// <summary>
	/// Create Report
	/// </summary>
	public override void MakeReport(milaBexReportParams reportParams)
	{
		//
		// Zaklady dat
		//
		appInfo = reportParams.Info!;
		CAS_OD = reportParams.CAS_OD;
		CAS_DO = reportParams.CAS_DO;
		ID_USER = reportParams.ID_USER;

		//
		// Load Template
		//
		Initialization();


		UpdateReport();
	}

	#endregion

	#region UpdateReport

	/// <summary>
	/// Update Report
	/// </summary>
	public void UpdateReport()
	{
		// The finally hides the wait indicator both on early return and on exceptions.
		try { DoUpdateReport(); }
		finally
		{
			TGWAIT.Hide();
		}
	}

	public void DoUpdateReport()
	{
		Pages.ClearDocument();
		// Converted on each render, so an interval from the dialog is handled the same way as the
		// initial parameters.
		cas_od = CAS_OD.ToLocalTime();
		cas_do = CAS_DO.ToLocalTime();

		AddBlock(a.bm.춺춹());

		//
		// Zadane datumove rozmezi
		// Pokud jsou pouzita vsechna data => zadne pomerove rozmezi dnu
		//
		if ((cas_od == cas_do) || (cas_od > cas_do))
		{
			// An empty or reversed interval falls back to the month ending today.
			cas_do = DateTime.Today;
			cas_od = cas_do.AddMonths(-1);
		}

		//
		// Atributy reportu, parametry
		//
		SetValue(a.bm.췰축(), a.bm.췥(), REPParams.GetParam(a.bm.췰축()));
		// Shows the interval actually used for the queries, after any fallback.
		SetValue(a.bm.췜췓(), a.bm.췥(), $"{cas_od.ToString(a.bm.췳())}{a.bm.춫()}{cas_do.ToString(a.bm.췳())}");

		//
		// Pata
		//
		rXXX.FootService(this, appInfo);

		//
		// Jadro reportu
		//
		using bbDBCommander dbcmd = appInfo.Database.CreateCommander();

		//
		// Uziv z parametru nebo prihlaseny uziv
		//
		if (ID_USER != 0) user = bbUZIVATEL.LoadByID(dbcmd, ID_USER);
		else user = bbUZIVATEL.LoadByID(dbcmd, appInfo.Uzivatel.ID_UZIVATEL);

		//
		// Bez prav to nejde
		//
		if (!bbPRAVA.PravoNaAdministraci(appInfo)) { AddBlock(a.bm.춵췸()); return; }


		//
		// veskeri uzivatele z ORG uzivatele
		//
		bbUZIVATEL[] users = bbUZIVATEL.Load(dbcmd, user.ID_WEBGROUP, false);

		//
		// Setridit
		//
		bbPropertyComparer c = new bbPropertyComparer();
		c.Add(a.bm.췝췞(), true);
		// The sorted copy drives the loop; users keeps load order, and only its Length serves as
		// the progress total.
		object[] sorted = c.SortArray(users);

		int counter = 0;



		foreach (bbUZIVATEL uz in sorted)
		{
			// counter++ passes the zero-based position before incrementing.
			TGWAIT.Log(uz.STR_UZIVATEL, 0, users.Length, counter++);

			AddBlock(a.bm.췗춦());
			SetValue(a.bm.췗춦(), a.bm.췥(), uz.STR_UZIVATEL);


			// Each user's records are filtered by that user's own web group, ID and ID_STREDISKA
			// over the shared working interval.
			kontroly = bbKONTROLA.Load(dbcmd, uz.ID_WEBGROUP, cas_od,
				  cas_do, string.Empty, 0, 0, 0,
				  uz.ID_UZIVATEL, uz.ID_STREDISKA);


			// Declared inside the loop, so each user's row starts from zero; a user with no
			// records still gets a row of zeros.
			int items1count = 0;
			int items2count = 0;
			int items3count = 0;
			int items4count = 0;
			int items5count = 0;
			int items6count = 0;
			double zp_sum = 0;

			foreach (bbKONTROLA kontrola in kontroly)
			{
				bbKONTROLARIDICI[] ridici = bbKONTROLARIDICI.Load(dbcmd, kontrola.ID_KONTROLA!);
				bbKONTROLAVOZIDLA[] vozidla = bbKONTROLAVOZIDLA.Load(dbcmd, kontrola.ID_KONTROLA!);

				// Each record counts into exactly one of items1count and items2count, so the two
				// add up to kontroly.Length; 3 records with one TYP match show 1 and 2.
				if (kontrola.TYP == a.bm.췾()) items1count++;
				else items2count++;

				items3count += ridici.Length;
				items4count += vozidla.Length;
				// Unlike r707UserChecks, days come from the record's own ZKONTROL_DNU and no
				// per-row data is loaded; only the row counts are used.
				items5count += kontrola.ZKONTROL_DNU;
				items6count += kontrola.PRESTUPKU;
				zp_sum += kontrola.POKUTA;
			}

			// These values fill the user block added at the top of this iteration.
			SetValue(a.bm.춵춴(), a.bm.췥(), items1count.ToString());
			SetValue(a.bm.춲춉(), a.bm.췥(), items2count.ToString());
			SetValue(a.bm.춺췞(), a.bm.췥(), items3count.ToString());
			SetValue(a.bm.춐췄(), a.bm.췥(), items4count.ToString());
			SetValue(a.bm.춲춺(), a.bm.췥(), items5count.ToString());
			SetValue(a.bm.춵췆(), a.bm.췥(), items6count.ToString());
			SetValue(a.bm.춵췗(), a.bm.췥(), zp_sum.ToString());
		}
	}

	#endregion


	//    ######    ##    ###### #####      # #    # ###### #####
	//    #        #  #   #      #    #     # ##   # #      #    #
	//    #####   #    #  #####  #    #     # # #  # #####  #    #
	//    #       ######  #      #####      # #  # # #      #####
	//    #       #    #  #      #          # #   ## #      #   #
	//    ######  #    #  ###### #          # #    # ###### #    #

	#region GetImages

	/// <summary>
	/// Returns Image by name
	/// </summary>
	public override Image? GetImage(string name)
	{
		// Only the one name yields an image; every other name gives null.
		if (name == a.bm.춺춭()) return global::춧.춌.췽();
		return null;
	}

	#endregion

	//    ######   ####   ####  #    # #####      # ##### ###### #    # ###### #    # #####
	//    #       #    # #    # ##   # #    #     #   #   #      ##  ## #      ##   #   #
	//    #####   #    # #      # #  # #    #     #   #   #####  # ## # #####  # #  #   #
	//    #       #    # #      #  # # #    #     #   #   #      #    # #      #  # #   #
	//    #       #    # #    # #   ## #    #     #   #   #      #    # #      #   ##   #
	//    #        ####   ####  #    # #####      #   #   ###### #    # ###### #    #   #

	#region PageItemsEvents

	public override void ActiveItemClicked(bbReportItem item, object? userParams)
	{
		//
		// Jejich akce
		//
		if (item.Name == a.bm.췰축()) ReportHelper.EditDateParam(appInfo!, item.Name);
		if (item.Name == a.bm.췜췓())
		{
			frmREPSelect frm = new(appInfo!, selectParams, milaBexReportParams.ReportParamType.Interval);
			// On OK, the raw dialog values replace CAS_OD and CAS_DO; the re-render below converts
			// and checks them.
			if (frm.ShowDialog() == DialogResult.OK)
			{
				CAS_OD = frm.CASOD;
				CAS_DO = frm.CASDO;
			}
		}
		if (item.Name == a.bm.췰췕())
		{
			DoReportEvent(a.bm.춵췹());
		}

		// Every click re-renders, whether or not an item name matched.
		UpdateReport();
	}

	#endregion
}
