/*
 * Builds a per-record report for one user over a date interval. Each bbKONTROLA record gets one
 * block, filled with counts taken from its bbKONTROLARIDICI and bbKONTROLAVOZIDLA rows and the
 * data loaded for them, and a footer block holds the totals. MakeReport copies the host's
 * parameters into fields, reloads the template and calls UpdateReport, which wraps DoUpdateReport
 * so the wait indicator is hidden afterwards. DoUpdateReport rebuilds the whole document from
 * CAS_OD, CAS_DO and ID_USER, so a change to those fields shows on the next render.
 * ActiveItemClicked lets the user change the interval or raise an event, then re-renders.
 */
namespace lornerex.Welmerio.Reports;
using System.Drawing;
using System.Windows.Forms;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

public class r707UserChecks : milaBexReport
{
	//     ##   #####  ######     ###### #    # #    #  ####
	//    #  #  #    # #          #      #    # ##   # #    #
	//   #    # #####  #####      #####  #    # # #  # #
	//   ###### #    # #          #      #    # #  # # #
	//   #    # #    # #          #      #    # #   ## #    #
	//   #    # #####  ######     #       ####  #    #  ####

	#region Service Data

	bbDBAppInfo? appInfo;
	/// <summary>
	/// Selects the user whose records are shown; 0 means the logged-in user from appInfo is used
	/// instead.
	/// </summary>
	private long ID_USER;
	/// <summary>
	/// Last user loaded by DoUpdateReport; it stays null, and the body stays empty, when the lookup
	/// finds nobody.
	/// </summary>
	private bbUZIVATEL? user;
	/// <summary>
	/// Records of the current render, declared as object[], so the foreach in DoUpdateReport casts
	/// each element to bbKONTROLA.
	/// </summary>
	private object[] kontroly = [];

	/// <summary>
	/// Working interval in local time, recomputed from CAS_OD and CAS_DO at the start of each
	/// render and possibly replaced by the one-month fallback.
	/// </summary>
	DateTime cas_od = DateTime.MaxValue;
	DateTime cas_do = DateTime.MaxValue;
	/// <summary>
	/// Interval as received from MakeReport or the interval dialog, kept unconverted so each render
	/// starts from the same values.
	/// </summary>
	DateTime CAS_OD = DateTime.MinValue;
	DateTime CAS_DO = DateTime.MinValue;
	/// <summary>
	/// Parameter object handed to the interval dialog in ActiveItemClicked; it is a separate object
	/// from the one MakeReport receives.
	/// </summary>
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

	public r707UserChecks()
	{
	}

	/// <summary>
	/// Loads the template at construction; the parameterless constructor leaves Template unset
	/// until MakeReport calls Initialization.
	/// </summary>
	public r707UserChecks(bbLng lng)
	{
		Initialization();
	}

	/// <summary>
	/// Initialize report schema
	/// </summary>
	private void Initialization()
	{
		// Template is reassigned on every call, so MakeReport always renders into a freshly
		// loaded, localized document.
		Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧춇());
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

	public override string ReportID => a.bm.춵춎();
	public override string ReportName => REPLNG.r700UserChecks;
	public override string ReportDescription => a.bm.췧춚();
	public override milaBexReportGroupInfo ReportGroup => new grpUser();
	public override string[] WorkGroups => [a.bm.춵췰()];
	public override Image? ReportIcon => global::춧.춌.춆();

	/// <summary>
	/// MakeReport reads these three inputs: Info, the CAS_OD/CAS_DO interval and ID_USER.
	/// </summary>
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
		// Stored as given; ToLocalTime is applied in DoUpdateReport, so values that come later
		// from the dialog go through the same conversion.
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
		// The finally hides the wait indicator also when DoUpdateReport returns early or throws.
		try { DoUpdateReport(); }
		finally
		{
			TGWAIT.Hide();
		}
	}

	/// <summary>
	/// The itemsNcount locals hold the numbers of the current record and are reset per record. The
	/// itemsNcountsum locals and zp_sum add up over all records for the footer, and counter counts
	/// the records processed.
	/// </summary>
	public void DoUpdateReport()
	{
		int items1count = 0;
		int items2count = 0;
		int items3count = 0;
		int items4count = 0;
		int items5count = 0;
		int items6count = 0;
		int items7count = 0;
		int counter = 0;

		int items1countsum = 0;
		int items2countsum = 0;
		int items3countsum = 0;
		int items4countsum = 0;
		int items5countsum = 0;
		int items6countsum = 0;
		int items7countsum = 0;
		int items8countsum = 0;

		double zp_sum = 0;

		// Clearing first keeps a re-render from ActiveItemClicked from appending to the previous
		// pages.
		Pages.ClearDocument();
		cas_od = CAS_OD.ToLocalTime();
		cas_do = CAS_DO.ToLocalTime();

		AddBlock(a.bm.춺춹());

		//
		// Zadane datumove rozmezi
		// Pokud jsou pouzita vsechna data => zadne pomerove rozmezi dnu
		//
		if ((cas_od == cas_do) || (cas_od > cas_do))
		{
			// An empty or reversed interval, such as two equal defaults, falls back to the month
			// ending today; AddMonths clamps the day, so from a 31st it lands on the last day of a
			// shorter previous month.
			cas_do = DateTime.Today;
			cas_od = cas_do.AddMonths(-1);
		}

		//
		// Atributy reportu, parametry
		//
		SetValue(a.bm.췰축(), a.bm.췥(), REPParams.GetParam(a.bm.췰축()));
		// Shows the interval actually used for the query, so after the fallback the page shows the
		// substituted month rather than the stored values.
		SetValue(a.bm.췜췓(), a.bm.췥(), $"{cas_od.ToString(a.bm.췳())}{a.bm.춫()}{cas_do.ToString(a.bm.췳())}");

		//
		// Pata
		//
		AddBlock(a.bm.췂췮());
		// Fills the footer block just added before the body; SelectBlock below switches back to
		// the first block, so the user's name and number land there.
		rXXX.FootService(this, appInfo);


		//
		// Jadro reportu
		//
		SelectBlock(a.bm.춺춹());

		using bbDBCommander dbcmd = appInfo.Database.CreateCommander();


		//
		// Uziv z parametru nebo prihlaseny uziv
		//
		if (ID_USER != 0) user = bbUZIVATEL.LoadByID(dbcmd, ID_USER);
		else user = bbUZIVATEL.LoadByID(dbcmd, appInfo.Uzivatel.ID_UZIVATEL);

		// Without a user, the header and footer stay rendered and the body is empty.
		if (user == null) return;

		SetValue(a.bm.췗춦(), a.bm.췥(), user.STR_UZIVATEL);
		SetValue(a.bm.춵췓(), a.bm.췥(), user.OSOBNICISLO);

		// Records are filtered by the user's web group, the working interval, the user's own ID
		// and ID_STREDISKA; the empty string and zeros are passed as they are for the remaining
		// arguments.
		kontroly = bbKONTROLA.Load(dbcmd, user.ID_WEBGROUP, cas_od,
				  cas_do, string.Empty, 0, 0, 0,
				  user.ID_UZIVATEL, user.ID_STREDISKA);


		foreach (bbKONTROLA kontrola in kontroly)
		{
			// counter++ passes the zero-based index and then increments, so after the loop counter
			// equals kontroly.Length and is reused in the footer.
			TGWAIT.Log(kontrola.CAS.ToLocalTime().ToString(), 0, kontroly.Length, counter++);

			items1count = 0;
			items2count = 0;
			items3count = 0;
			items4count = 0;
			items5count = 0;
			items6count = 0;
			items7count = 0;

			// One block per record; the SetValue calls that follow write into it.
			AddBlock(a.bm.췝춪());
			SetValue(a.bm.췣(), a.bm.췥(), kontrola.CAS.ToLocalTime().ToString(a.bm.췳()));

			bbKONTROLARIDICI[] ridici = bbKONTROLARIDICI.Load(dbcmd, kontrola.ID_KONTROLA!);
			bbKONTROLAVOZIDLA[] vozidla = bbKONTROLAVOZIDLA.Load(dbcmd, kontrola.ID_KONTROLA!);

			SetValue(a.bm.춺췞(), a.bm.췥(), ridici.Length.ToString());
			SetValue(a.bm.춐췄(), a.bm.췥(), vozidla.Length.ToString());

			foreach (bbKONTROLARIDICI ridic in ridici)
			{
				// Data is loaded per row over that row's own CAS_OD..CAS_DO, not over the report
				// interval. items2count takes ZKONTROL_DNU from the row itself, and the other
				// counts take the sizes of the loaded collections.
				bbDataIVRidic data = new bbDataIVRidic();
				data.Load(dbcmd, ridic.CAS_OD, ridic.CAS_DO, ridic.ID_RIDICI, ridic.ID_KONTROLA);

				items2count += ridic.ZKONTROL_DNU;
				items3count += data.VycteniKaret.Items.Count;
				items5count += data.DatablocksII.Kotoucky.Count;
				items6count += data.Doklady.Items.Count;
				items7count += data.Poruchy.Items.Count;
			}

			foreach (bbKONTROLAVOZIDLA vozidlo in vozidla)
			{
				bbDataIVVozidlo data = new bbDataIVVozidlo();
				data.Load(dbcmd, vozidlo.CAS_OD, vozidlo.CAS_DO, vozidlo.ID_VOZIDLA, vozidlo.ID_KONTROLA);
				items4count += data.VycteniVozidel.Count;
			}


			// The sums are shifted against the per-record counters: items1countsum and
			// items3countsum add the row counts, and items4countsum to items8countsum add
			// items3count to items7count. For example, 2 bbKONTROLARIDICI rows, 1
			// bbKONTROLAVOZIDLA row and items3count 5 raise those three totals by 2, 1 and 5.
			items1countsum += ridici.Length;
			items2countsum += items2count;
			items3countsum += vozidla.Length;
			items4countsum += items3count;
			items5countsum += items4count;
			items6countsum += items5count;
			items7countsum += items6count;
			items8countsum += items7count;
			zp_sum += kontrola.POKUTA;

			SetValue(a.bm.춺췞(), a.bm.췥(), ridici.Length.ToString());
			SetValue(a.bm.춲춺(), a.bm.췥(), items2count.ToString());
			SetValue(a.bm.춐췄(), a.bm.췥(), vozidla.Length.ToString());
			SetValue(a.bm.춵췌(), a.bm.췥(), items3count.ToString());
			SetValue(a.bm.춵춚(), a.bm.췥(), items4count.ToString());
			SetValue(a.bm.춵츄(), a.bm.췥(), items5count.ToString());
			SetValue(a.bm.춵췢(), a.bm.췥(), items6count.ToString());
			SetValue(a.bm.춵췆(), a.bm.췥(), items7count.ToString());
			SetValue(a.bm.춵췗(), a.bm.췥(), kontrola.POKUTA.ToString());
		}

		//
		// sumarni tabulky - pata
		//
		AddBlock(a.bm.췖춚());
		// The footer label is the prefix from a.bm.춵췶() followed by the number of records
		// processed.
		SetValue(a.bm.춐축(), a.bm.췥(), $"{a.bm.춵췶()}{counter}");
		SetValue(a.bm.춺췞(), a.bm.췥(), items1countsum.ToString());
		SetValue(a.bm.춲춺(), a.bm.췥(), items2countsum.ToString());
		SetValue(a.bm.춐췄(), a.bm.췥(), items3countsum.ToString());
		SetValue(a.bm.춵췌(), a.bm.췥(), items4countsum.ToString());
		SetValue(a.bm.춵춚(), a.bm.췥(), items5countsum.ToString());
		SetValue(a.bm.춵츄(), a.bm.췥(), items6countsum.ToString());
		SetValue(a.bm.춵췢(), a.bm.췥(), items7countsum.ToString());
		SetValue(a.bm.춵췆(), a.bm.췥(), items8countsum.ToString());
		// zp_sum is a double, so ToString formats it with the current culture.
		SetValue(a.bm.춵췗(), a.bm.췥(), zp_sum.ToString());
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
			// The dialog edits only the interval. On OK, the raw values replace CAS_OD and CAS_DO,
			// and the re-render below converts and checks them.
			frmREPSelect frm = new(appInfo!, selectParams, milaBexReportParams.ReportParamType.Interval);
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

		// Every click re-renders, also after a cancelled dialog or a click on an item that matches
		// none of the names above.
		UpdateReport();
	}

	#endregion
}
