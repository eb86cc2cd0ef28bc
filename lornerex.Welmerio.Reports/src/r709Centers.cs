/*
 * Groups the users of a chosen or logged-in user's web group by bbSTREDISKO over a date interval,
 * and only when bbPRAVA.PravoNaAdministraci allows it. Each entry gets a summary row followed by
 * one row per user, and a grand-total footer comes last. For each entry, users with a matching
 * ID_STREDISKA become StatCheck items in uzivreport, filled from their bbKONTROLA records. These
 * are summed into a StatCheck for the entry and then into centerreport. ActiveItemClicked changes
 * the interval, toggles lockID entries or raises an event, then re-renders.
 */
namespace lornerex.Welmerio.Reports;
using System.Drawing;
using System.Windows.Forms;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

public class r709Centers : milaBexReport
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
	/// 0 means the logged-in user; the chosen user only supplies the web group whose entries and
	/// users are loaded.
	/// </summary>
	private long ID_USER;
	private bbUZIVATEL? user;

	DateTime cas_od = DateTime.MaxValue;
	DateTime cas_do = DateTime.MaxValue;
	DateTime CAS_OD = DateTime.MinValue;
	DateTime CAS_DO = DateTime.MinValue;
	milaBexReportParams selectParams = new milaBexReportParams();
	TG_WAIT TGWAIT = new TG_WAIT();
	/// <summary>
	/// LockID values toggled by clicks in ActiveItemClicked: a value is added when absent and
	/// removed when present, so the list never holds duplicates.
	/// </summary>
	List<string> lockID = new List<string>();
	/// <summary>
	/// Per-user statistics for the entry being processed, cleared at the start of each entry; its
	/// last element is the user currently being summed.
	/// </summary>
	List<StatCheck> uzivreport = new();
	/// <summary>
	/// Grand totals across all entries; DoUpdateReport replaces it at the start of each render.
	/// </summary>
	StatCheck centerreport = new(6);

	#endregion

	//     ##   #####  # #    # #  ####    ##   #      # ###### ##### #   ##   ##### #  ####  #    #
	//    #  #  #    # # ##   # # #       #  #  #      #     #    #   #  #  #    #   # #    # ##   #
	//   #    # #    # # # #  # #  ####  #    # #      #    #     #   # #    #   #   # #    # # #  #
	//   ###### #####  # #  # # #      # ###### #      #   #      #   # ######   #   # #    # #  # #
	//   #    # #      # #   ## # #    # #    # #      #  #       #   # #    #   #   # #    # #   ##
	//   #    # #      # #    # #  ####  #    # ###### # ######  #   # #    #   #   #  ####  #    #

	#region Initialization

	public r709Centers()
	{
	}

	public r709Centers(bbLng lng)
	{
		Initialization();
	}

	/// <summary>
	/// Initialize report schema
	/// </summary>
	private void Initialization()
	{
		// Reassigned on every call, so each MakeReport starts from a fresh localized template.
		Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧춮());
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

	public override string ReportID => a.bm.춵춥();
	public override string ReportName => REPLNG.r709Centers;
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
		cas_od = CAS_OD.ToLocalTime();
		// Converted on each render, so an interval from the dialog is handled like the initial
		// parameters.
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
		// veskerá strediska z ORG uzivatele
		//
		object[] strediska = bbSTREDISKO.Load(dbcmd, user.ID_WEBGROUP);

		//
		// veskeri uzivatele z ORG uzivatele
		//
		bbUZIVATEL[] users = bbUZIVATEL.Load(dbcmd, user.ID_WEBGROUP, false);

		// Without this reset, every re-render from ActiveItemClicked would add onto the totals of
		// the previous render.
		centerreport = new(6);

		int counter = 0;

		// strediska is object[], so the foreach casts each element to bbSTREDISKO.
		foreach (bbSTREDISKO stredisko in strediska)
		{
			// Progress counts entries, not users; Log2 below names the user being processed within
			// the entry.
			TGWAIT.Log(stredisko.NAZEV, 0, strediska.Length, counter++);
			TGWAIT.StornoEnable();


			uzivreport.Clear();

			// Every user is tested against every entry, so a user whose ID_STREDISKA matches no
			// loaded entry appears in no row and no total.
			foreach (bbUZIVATEL uzivatel in users)
			{
				if (uzivatel.ID_STREDISKA == stredisko.ID_STREDISKA)
				{
					TGWAIT.Log2(uzivatel.STR_UZIVATEL);

					// The new item is appended first, so uzivreport[^1] in the loop below refers
					// to it.
					uzivreport.Add(new StatCheck(uzivatel.STR_UZIVATEL, 6));

					bbKONTROLA[] kontroly = bbKONTROLA.Load(dbcmd, uzivatel.ID_WEBGROUP, cas_od,
					  cas_do, string.Empty, 0, 0, 0,
					  uzivatel.ID_UZIVATEL, uzivatel.ID_STREDISKA);

					foreach (bbKONTROLA kontrola in kontroly)
					{
						bbKONTROLARIDICI[] ridici = bbKONTROLARIDICI.Load(dbcmd, kontrola.ID_KONTROLA!);
						bbKONTROLAVOZIDLA[] vozidla = bbKONTROLAVOZIDLA.Load(dbcmd, kontrola.ID_KONTROLA!);

						// Items[0] and Items[1] split records by TYP, so together they equal the
						// record count. Items[2] to Items[5] and Penalty add the row counts,
						// ZKONTROL_DNU, PRESTUPKU and POKUTA.
						if (kontrola.TYP == a.bm.췾()) uzivreport[^1].Items[0]++;
						else uzivreport[^1].Items[1]++;

						uzivreport[^1].Items[2] += ridici.Length;
						uzivreport[^1].Items[3] += vozidla.Length;
						uzivreport[^1].Items[4] += kontrola.ZKONTROL_DNU;
						uzivreport[^1].Items[5] += kontrola.PRESTUPKU;
						uzivreport[^1].Penalty += kontrola.POKUTA;

					}
				}
			}

			//
			// centrum
			//
			StatCheck stpriv = new StatCheck(stredisko.NAZEV, 6);

			// The entry's summary is the slot-by-slot sum of its users: Items[2] values of 3 and 4
			// give 7. An entry with no matching users still gets a row of zeros.
			foreach (StatCheck sc in uzivreport)
			{
				stpriv.Items[0] += sc.Items[0];
				stpriv.Items[1] += sc.Items[1];
				stpriv.Items[2] += sc.Items[2];
				stpriv.Items[3] += sc.Items[3];
				stpriv.Items[4] += sc.Items[4];
				stpriv.Items[5] += sc.Items[5];
				stpriv.Penalty += sc.Penalty;
			}

			//
			// Podrejsi
			//
			AddBlock(a.bm.췰축());
			// The summary row is written before its users' rows, so each entry reads as a heading
			// with its users below it.
			SetValue(a.bm.췰축(), a.bm.췥(), stpriv.User);
			SetValue(a.bm.춵춴(), a.bm.췥(), stpriv.Items[0].ToString());
			SetValue(a.bm.춲춉(), a.bm.췥(), stpriv.Items[1].ToString());
			SetValue(a.bm.춺췞(), a.bm.췥(), stpriv.Items[2].ToString());
			SetValue(a.bm.춐췄(), a.bm.췥(), stpriv.Items[3].ToString());
			SetValue(a.bm.춲춺(), a.bm.췥(), stpriv.Items[4].ToString());
			SetValue(a.bm.춵췆(), a.bm.췥(), stpriv.Items[5].ToString());
			SetValue(a.bm.춵췗(), a.bm.췥(), stpriv.Penalty.ToString());

			//
			// Uzivatele
			//
			foreach (StatCheck sc in uzivreport)
			{
				// One block per user, in the order the users appear in users; no sorting happens
				// here.
				AddBlock(a.bm.췗춦());
				SetValue(a.bm.췗춦(), a.bm.췥(), sc.User);
				SetValue(a.bm.춵춴(), a.bm.췥(), sc.Items[0].ToString());
				SetValue(a.bm.춲춉(), a.bm.췥(), sc.Items[1].ToString());
				SetValue(a.bm.춺췞(), a.bm.췥(), sc.Items[2].ToString());
				SetValue(a.bm.춐췄(), a.bm.췥(), sc.Items[3].ToString());
				SetValue(a.bm.춲춺(), a.bm.췥(), sc.Items[4].ToString());
				SetValue(a.bm.춵췆(), a.bm.췥(), sc.Items[5].ToString());
				SetValue(a.bm.춵췗(), a.bm.췥(), sc.Penalty.ToString());
			}

			//
			// Celkem
			//
			centerreport.Items[0] += stpriv.Items[0];
			// Each summary already sums its users, so the footer equals the total over every user
			// who matched some entry.
			centerreport.Items[1] += stpriv.Items[1];
			centerreport.Items[2] += stpriv.Items[2];
			centerreport.Items[3] += stpriv.Items[3];
			centerreport.Items[4] += stpriv.Items[4];
			centerreport.Items[5] += stpriv.Items[5];
			centerreport.Penalty += stpriv.Penalty;
		}

		//
		// Celkem
		//
		AddBlock(a.bm.췖춚());
		// Written once, after all entries, into the footer block added just above.
		SetValue(a.bm.춵췱(), a.bm.췥(), centerreport.Items[0].ToString());
		SetValue(a.bm.춐췘(), a.bm.췥(), centerreport.Items[1].ToString());
		SetValue(a.bm.춺췞(), a.bm.췥(), centerreport.Items[2].ToString());
		SetValue(a.bm.춐췄(), a.bm.췥(), centerreport.Items[3].ToString());
		SetValue(a.bm.춲춺(), a.bm.췥(), centerreport.Items[4].ToString());
		SetValue(a.bm.춵췆(), a.bm.췥(), centerreport.Items[5].ToString());
		SetValue(a.bm.춵췗(), a.bm.췥(), centerreport.Penalty.ToString());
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
			if (frm.ShowDialog() == DialogResult.OK)
			{
				CAS_OD = frm.CASOD;
				CAS_DO = frm.CASDO;
			}
		}
		if (item.Name == a.bm.춵췿())
		{
			// List.Remove drops the single stored copy, so a second click on the same LockID
			// undoes the first.
			if (lockID.Contains(item.LockID)) lockID.Remove(item.LockID);
			else lockID.Add(item.LockID);
		}

		if (item.Name == a.bm.췰췕())
		{
			DoReportEvent(a.bm.춵췹());
		}

		// Every click re-renders, also after a cancelled dialog or a lockID toggle.
		UpdateReport();
	}

	#endregion
}
