/*
 * Builds two report documents from templates. r934UNKAct lists the intervals in
 * CurrDataDriver.Aetr.DobyNezname that overlap the selected driver period and sorts each one into
 * a row type. The choice depends on whether a bbDOKLAD with the same start and end exists, on the
 * interval length against Tachograph.MinIntervalBreaks, and on a per-driver list of bbUNKact
 * records. MakeReport stores the parameters, loads the user, runs a one-time text setup and then
 * calls UpdateReport. UpdateReport rebuilds the page from the database, and ActiveItemClicked
 * sends each click to a handler, saves the bbUNKact list and rebuilds. r935UREDZAZN only lays out
 * fixed blocks from its own template and rebuilds them on any click.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
	#region r934UNKAct

	public class r934UNKAct : milaBexReport
	{
		/// <summary>
		/// Set to true only by the four-argument constructor; ActiveItemClicked uses it to choose
		/// which help URL to open.
		/// </summary>
		bool freeze;
		bbDBAppInfo info;
		bbKONTROLA Curr_Kontrola;
		bbKONTROLARIDICI Curr_KontrolaRidici;
		bbDataIVRidic CurrDataDriver;
		bbKONTROLAUZIVATEL CurrUser;
		/// <summary>
		/// Passed by ref to the r9XX and rXXX helpers; while it is true, UpdateReport first calls
		/// r9XX.UpdateUser.
		/// </summary>
		bool new_report;
		/// <summary>
		/// Documents for the driver period, reloaded by every UpdateReport and searched by
		/// AetrIntervalDoklad.
		/// </summary>
		object[] doklady = null;
		/// <summary>
		/// Set by rXXX.XHelp through ref; when it is true after a click, the rebuild is skipped
		/// once and the flag is reset.
		/// </summary>
		bool help_clicked;
		/// <summary>
		/// Classification records for this driver, keyed by exact start and end. UpdateReport
		/// reloads them, the click handlers change them, and bbUNKact.Save writes them back.
		/// </summary>
		List<bbUNKact> unkacts = new List<bbUNKact>();

		public r934UNKAct() { }

		/// <summary>
		/// Only loads the template. The fields stay unset, so MakeReport must run before
		/// UpdateReport, which dereferences them.
		/// </summary>
		public r934UNKAct(bbLng lng) : base()
		{
			Report_Init();
		}

		/// <summary>
		/// Called from the bbLng constructor and again by every MakeReport, so the template is
		/// reloaded and localized for the runtime type each time.
		/// </summary>
		void Report_Init()
		{
			Template = bbReportItemDocument.LoadFromResource(milaBexReportsResources.TBL934SpinavaDoba);
			Template.Localize(GetType());
		}
		public override string ReportID { get { return r934UNKACT.REPORTID; } }

		public override string ReportName { get { return REPLNG.str934dobaneznama; } }

		public override string ReportDescription { get { return r934UNKACT.REPORTDESCRIPTION; } }

		public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }

		public override string[] WorkGroups { get { return new string[] { r934UNKACT.WORKGROUP }; } }

		public override Image ReportIcon { get { return bbImages.rUNKnownTime; } }

		/// <summary>
		/// These four types match the four properties that MakeReport reads from
		/// milaBexReportParams.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[] 
				{
					milaBexReportParams.ReportParamType.AppInfo,
					milaBexReportParams.ReportParamType.Kontrola,
					milaBexReportParams.ReportParamType.KontrolaRidici,
					milaBexReportParams.ReportParamType.DataRidic,
				};
			}
		}

		/// <summary>
		/// Wraps the arguments into milaBexReportParams and builds the report at once; MakeReport
		/// then assigns the same fields again from those params.
		/// </summary>
		public r934UNKAct(bbDBAppInfo info, bbKONTROLA kontrola, bbKONTROLARIDICI selectdriver, bbDataIVRidic datadriver)
		{
			milaBexReportParams r_params = new milaBexReportParams(info, kontrola, selectdriver, datadriver);
			this.info = info;
			this.Curr_Kontrola = kontrola;
			Curr_KontrolaRidici = selectdriver;
			CurrDataDriver = datadriver;
			freeze = true;
			MakeReport(r_params);
		}

		public override void MakeReport(milaBexReportParams reportparams)
		{
			info = reportparams.Info;
			Curr_Kontrola = reportparams.Kontrola;
			Curr_KontrolaRidici = reportparams.KontrolaRidici;
			CurrDataDriver = reportparams.DataDriver;
			Report_Init();
			// The commander is disposed right after the user is loaded.
			using (bbDBCommander c = info.Database.CreateCommander())
			{
				CurrUser = r9XX.LoadUser(c, Curr_Kontrola);
			}
			// The key ReportID + REPORTDESIGN_SEVERALREPORTS is empty until the first run. That
			// run sets up the listed texts (FirstInitText may set new_report by ref) and then sets
			// the key, so later MakeReport calls skip this setup.
			if (Curr_KontrolaRidici.Params.GetString(ReportID + r934UNKACT.REPORTDESIGN_SEVERALREPORTS) == string.Empty)
			{
				r9XX.FirstInitText(info, Curr_Kontrola, CurrUser, new string[]{r934UNKACT.ITEMINFO_POZNAMKAODPISU,r934UNKACT.ITEMINFO_POSLPORUS,r934UNKACT.ITEMINFO_POZNAMKAPODPISOVATELE,r934UNKACT.ITEMINFO_POZNAMKADATUM,ReportID + r934UNKACT.ITEMINFO_POZNAMKAVYHOTOVENI}, ref new_report);
				Curr_KontrolaRidici.Params.SetString(ReportID + r934UNKACT.REPORTDESIGN_SEVERALREPORTS, r934UNKACT.REPORTDESIGN_SET);
			}
			UpdateReport();
		}

		/// <summary>
		/// Rebuilds the whole document. ClearDocument comes first, so repeated calls after clicks
		/// do not stack blocks.
		/// </summary>
		public void UpdateReport()
		{
			Pages.ClearDocument();

			if (new_report) r9XX.UpdateUser(info, ref CurrUser, ref new_report);
			// The two flags count as unset when they are empty strings, and only then do the loop
			// below add the related rows; ActiveItemClicked toggles them through rXXX.XCheck.
			string FlagDobaPredmetne = Curr_KontrolaRidici.Params.GetString(r934UNKACT.PARAMTEXT_DOBAPREDMETNE);
			string FlagCelaUNK = Curr_KontrolaRidici.Params.GetString(r934UNKACT.PARAMTEXT_CELAUNK);
			// Replaces the in-memory list with the stored one. Changes made by handlers survive
			// only because ActiveItemClicked saves the list before it calls this method.
			unkacts = bbUNKact.Load(Curr_KontrolaRidici, Curr_KontrolaRidici.ID_RIDICI);
			using (bbDBCommander c = info.Database.CreateCommander())
			{
				doklady = bbDOKLAD.Load(c, info, Curr_KontrolaRidici.CAS_OD, Curr_KontrolaRidici.CAS_DO, Curr_KontrolaRidici.ID_RIDICI, string.Empty, Curr_Kontrola.ID_KONTROLA, 0);
			}

			AddBlock(r934UNKACT.ITEMINFO_BLOK);
			SetValue(r934UNKACT.ITEMINFO_CJ, r934UNKACT.PARAMTEXT_VALUE, Curr_Kontrola.CJ);
			r9XX.SetValue(this, CurrUser, r934UNKACT.ITEMINFO_POSLPORUS);
			r9XX.UserSet(this, CurrUser);
			SetValue(r934UNKACT.ITEMINFO_KONTROLAFORMULAR, r934UNKACT.PARAMTEXT_VALUE, Curr_Kontrola.FRM_NAZEV);
			Fmt.SetReportInterval(this, Curr_KontrolaRidici.CAS_OD, Curr_KontrolaRidici.CAS_DO);
			if (Curr_KontrolaRidici != null)
			{
				SetValue(r934UNKACT.ITEMINFO_ICDVORIDIC, r934UNKACT.PARAMTEXT_VALUE, Curr_KontrolaRidici.STR_RIDIC);
				SetValue(r934UNKACT.ITEMINFO_VYSPSKARTY, r934UNKACT.PARAMTEXT_VALUE, Curr_KontrolaRidici.CISLOKARTY);
			}
			else
			{
				r9XX.SetValueEmpty(this, new string[]{r934UNKACT.ITEMINFO_ICDVORIDIC,r934UNKACT.ITEMINFO_VYSPSKARTY});
			}
			r9XX.SetValue(this, Curr_KontrolaRidici, new string[] {r934UNKACT.PARAMTEXT_DOBAPREDMETNE, r934UNKACT.PARAMTEXT_CELAUNK });
			rXXX.SetValue(this, CurrUser, ReportID + r934UNKACT.ITEMINFO_POZNAMKAVYHOTOVENI);
			rXXX.FootService(this, info);
			SetValue(r934UNKACT.ITEMINFO_ADVORYRIDIC, r934UNKACT.PARAMTEXT_VALUE, Tachograph.MinIntervalBreaks.ToString());

			foreach (AetrInterval ai in CurrDataDriver.Aetr.DobyNezname.Items)
			{
				// The overlap test is inclusive at both ends. An interval from 06:00 to 08:00 is
				// kept for a period that starts at 08:00.
				if (ai.CAS_DO >= Curr_KontrolaRidici.CAS_OD && ai.CAS_OD <= Curr_KontrolaRidici.CAS_DO)
				{
					// Only intervals of positive length take this branch; zero or negative lengths
					// go to the last else.
					if ((ai.CAS_DO - ai.CAS_OD).TotalMinutes > 0)
					{
						// A document counts only when its start and end both equal the interval's
						// exactly.
						bbDOKLAD d = AetrIntervalDoklad(doklady, ai.CAS_OD, ai.CAS_DO);
						if (d != null)
						{
							// With a matching document, the row appears only while FlagCelaUNK is
							// unset. The stored classification for this interval is dropped either
							// way.
							if (FlagCelaUNK == string.Empty)
							{
								AetrIntervalAdd(ai);
								SetValue(r934UNKACT.ITEMINFO_DOKLPRVEK, r934UNKACT.PARAMTEXT_VISIBLE, false);
								SetValue(r934UNKACT.ITEMINFO_DOKLPRVEK, r934UNKACT.PARAMTEXT_ITEMCOLOR, Color.Black);

								SetValue(r934UNKACT.ITEMINFO_DOKLPRVEK, r934UNKACT.PARAMTEXT_VALUE, d.TYP_STR);
								SetValue(r934UNKACT.ITEMINFO_ICDVORIDIC_TEXT, r934UNKACT.PARAMTEXT_ICONIMGNAME, r934UNKACT.IMGINDX_ICDVORIDIC);
								SetValue(r934UNKACT.ITEMINFO_TEXTKLASIFIK, r934UNKACT.PARAMTEXT_VALUE, d.TYP_STR);
							}
							unkacts = UserUnkAct_delete(unkacts, ai.CAS_OD, ai.CAS_DO);
						}
						else if ((ai.CAS_DO - ai.CAS_OD).TotalMinutes > Tachograph.MinIntervalBreaks)
						{
							string unkact = UserUnkAct_unkown(unkacts, ai.CAS_OD, ai.CAS_DO);
							// The three checks are independent. Each adds a row only for its own
							// classification, so a PREDMETNE interval adds no row while
							// FlagDobaPredmetne is set, and a Typ of any other value adds none.
							// Records on this branch are not removed from unkacts.
							if (unkact == string.Empty)
							{
								AetrIntervalAdd(ai);
								SetValue(r934UNKACT.ITEMINFO_UNKACTMSG, r934UNKACT.PARAMTEXT_VISIBLE, false);
								SetValue(r934UNKACT.ITEMINFO_UNKACTMSG, r934UNKACT.PARAMTEXT_ITEMCOLOR, Color.Black);
								SetValue(r934UNKACT.ITEMINFO_TEXTKLASIFIK, r934UNKACT.PARAMTEXT_ICONIMGNAME, r934UNKACT.IMGINDX_NEUROCNODRIVER);
								SetValue(r934UNKACT.ITEMINFO_UNKNOWNDATA, r934UNKACT.PARAMTEXT_VALUE, REPLNG.UNKnezpracovane);
							}
							if ((unkact == r934UNKACT.PARAMTEXT_PREDMETNE) && (FlagDobaPredmetne == string.Empty))
							{
								AetrIntervalAdd(ai);
								SetValue(r934UNKACT.ITEMINFO_ICDVORIDICPOM, r934UNKACT.PARAMTEXT_VISIBLE, false);
								SetValue(r934UNKACT.ITEMINFO_ICDVORIDICPOM, r934UNKACT.PARAMTEXT_ITEMCOLOR, Color.Black);
								SetValue(r934UNKACT.ITEMINFO_TEXTKLASIFIK, r934UNKACT.PARAMTEXT_ICONIMGNAME, r934UNKACT.IMGINDX_MANULADJUST);
								SetValue(r934UNKACT.ITEMINFO_UNKNOWNDATA, r934UNKACT.PARAMTEXT_VALUE, REPLNG.UNKbezpredmetne);
							}
							if (unkact == r934UNKACT.PARAMTEXT_MANUALINSERT)
							{
								AetrIntervalAdd(ai);
								SetValue(r934UNKACT.ITEMINFO_DOKLCTDDELETE, r934UNKACT.PARAMTEXT_VISIBLE, false);
								SetValue(r934UNKACT.ITEMINFO_DOKLCTDDELETE, r934UNKACT.PARAMTEXT_ITEMCOLOR, Color.Black);
								SetValue(r934UNKACT.ITEMINFO_TEXTKLASIFIK, r934UNKACT.PARAMTEXT_ICONIMGNAME, r934UNKACT.IMGINDX_NEWSECTION);
								SetValue(r934UNKACT.ITEMINFO_UNKNOWNDATA, r934UNKACT.PARAMTEXT_VALUE, REPLNG.UNKporusene);
							}
						}
						else
						{
							//interval je <= MinIntervalBreaks, v rozmezí mezi end/start activity
							if (FlagCelaUNK == string.Empty)
							{
								AetrIntervalAdd(ai);
								SetValue(r934UNKACT.ITEMINFO_DOKLCTDDELETE, r934UNKACT.PARAMTEXT_VISIBLE, false);
								SetValue(r934UNKACT.ITEMINFO_DOKLCTDDELETE, r934UNKACT.PARAMTEXT_ITEMCOLOR, Color.Black);
								SetValue(r934UNKACT.ITEMINFO_TEXTKLASIFIK, r934UNKACT.PARAMTEXT_ICONIMGNAME, r934UNKACT.IMGINDX_MANULADJUST);
								SetValue(r934UNKACT.ITEMINFO_UNKACTMSG, r934UNKACT.PARAMTEXT_VISIBLE, false);
								SetValue(r934UNKACT.ITEMINFO_DOKLPRVEK, r934UNKACT.PARAMTEXT_VISIBLE, false);
								SetValue(r934UNKACT.ITEMINFO_UNKNOWNDATA, r934UNKACT.PARAMTEXT_VALUE, REPLNG.UNKbezpredmetne);
							}

							// Short intervals keep no stored classification, so their records are
							// filtered out before the save.
							unkacts = UserUnkAct_delete(unkacts, ai.CAS_OD, ai.CAS_DO);
						}
					}
					else
					{
						// Zero-length or reversed intervals are handled like short ones: a row
						// only while FlagCelaUNK is unset, and the stored record is dropped.
						if (FlagCelaUNK == string.Empty)
						{
							AetrIntervalAdd(ai);
							SetValue(r934UNKACT.ITEMINFO_DOKLCTDDELETE, r934UNKACT.PARAMTEXT_VISIBLE, false);
							SetValue(r934UNKACT.ITEMINFO_DOKLCTDDELETE, r934UNKACT.PARAMTEXT_ITEMCOLOR, Color.Black);
							SetValue(r934UNKACT.ITEMINFO_TEXTKLASIFIK, r934UNKACT.PARAMTEXT_ICONIMGNAME, r934UNKACT.IMGINDX_MANULADJUST);
							SetValue(r934UNKACT.ITEMINFO_UNKACTMSG, r934UNKACT.PARAMTEXT_VISIBLE, false);
							SetValue(r934UNKACT.ITEMINFO_DOKLPRVEK, r934UNKACT.PARAMTEXT_VISIBLE, false);
							SetValue(r934UNKACT.ITEMINFO_UNKNOWNDATA, r934UNKACT.PARAMTEXT_VALUE, REPLNG.UNKbezpredmetne);
						}
						unkacts = UserUnkAct_delete(unkacts, ai.CAS_OD, ai.CAS_DO);
					}
				}
			}
			// Saves the filtered list. Records for intervals outside the overlap test are never
			// touched by the loop, so they stay.
			bbUNKact.Save(Curr_KontrolaRidici, unkacts, Curr_KontrolaRidici.ID_RIDICI);

			r9XX.UserSet(this, CurrUser);
		}

		/// <summary>
		/// Adds one row block. It holds the local start and end times, and the duration as a
		/// TimeSpan string, so 90 minutes shows as 01:30:00.
		/// </summary>
		void AetrIntervalAdd(AetrInterval ai)
		{
			AddBlock(r934UNKACT.ITEMINFO_POPISDIFER);
			SetValue(r934UNKACT.ITEMINFO_ASPRVEKAZ, r934UNKACT.PARAMTEXT_VALUE, ai.CAS_OD.ToLocalTime().ToString());
			SetValue(r934UNKACT.ITEMINFO_ASPRVEKDO, r934UNKACT.PARAMTEXT_VALUE, ai.CAS_DO.ToLocalTime().ToString());
			SetValue(r934UNKACT.ITEMINFO_DIFERENCE, r934UNKACT.PARAMTEXT_VALUE, (ai.CAS_DO - ai.CAS_OD).ToString());

			// The same interval text goes into the PARAMTEXT_INTERVAL parameter of all four
			// clickable items. It is built from CAS_OD and CAS_DO without the ToLocalTime
			// conversion used above.
			SetValue(r934UNKACT.ITEMINFO_UNKACTMSG, r934UNKACT.PARAMTEXT_INTERVAL, ai.CAS_OD.ToShortDateString() + r934UNKACT.PARAMTEXT_DATETIMESEPARATE + ai.CAS_OD.ToShortTimeString() + r934UNKACT.PARAMTEXT_INTERVALSEPARATE + ai.CAS_DO.ToShortDateString() + r934UNKACT.PARAMTEXT_DATETIMESEPARATE + ai.CAS_DO.ToShortTimeString());
			SetValue(r934UNKACT.ITEMINFO_DOKLPRVEK, r934UNKACT.PARAMTEXT_INTERVAL, ai.CAS_OD.ToShortDateString() + r934UNKACT.PARAMTEXT_DATETIMESEPARATE + ai.CAS_OD.ToShortTimeString() + r934UNKACT.PARAMTEXT_INTERVALSEPARATE + ai.CAS_DO.ToShortDateString() + r934UNKACT.PARAMTEXT_DATETIMESEPARATE + ai.CAS_DO.ToShortTimeString());
			SetValue(r934UNKACT.ITEMINFO_DOKLCTDDELETE, r934UNKACT.PARAMTEXT_INTERVAL, ai.CAS_OD.ToShortDateString() + r934UNKACT.PARAMTEXT_DATETIMESEPARATE + ai.CAS_OD.ToShortTimeString() + r934UNKACT.PARAMTEXT_INTERVALSEPARATE + ai.CAS_DO.ToShortDateString() + r934UNKACT.PARAMTEXT_DATETIMESEPARATE + ai.CAS_DO.ToShortTimeString());
			SetValue(r934UNKACT.ITEMINFO_ICDVORIDICPOM, r934UNKACT.PARAMTEXT_INTERVAL, ai.CAS_OD.ToShortDateString() + r934UNKACT.PARAMTEXT_DATETIMESEPARATE + ai.CAS_OD.ToShortTimeString() + r934UNKACT.PARAMTEXT_INTERVALSEPARATE + ai.CAS_DO.ToShortDateString() + r934UNKACT.PARAMTEXT_DATETIMESEPARATE + ai.CAS_DO.ToShortTimeString());
		}

		/// <summary>
		/// Linear scan that returns the first document whose start and end match exactly, or null.
		/// Every element is cast to bbDOKLAD by the foreach, so any other type throws
		/// InvalidCastException.
		/// </summary>
		bbDOKLAD AetrIntervalDoklad(object[] _doklady, DateTime start, DateTime end)
		{
			foreach (bbDOKLAD doklad in _doklady)
			{
				if (doklad.CAS_OD == start && doklad.CAS_DO == end)
				{
					return doklad;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns true when bbDOKLAD.Load finds nothing for the interval, or after it deletes all
		/// the documents found. It returns false only when documents exist and
		/// bbPRAVA.PravoEditaceDokladu denies editing, after a message is shown; callers go on only
		/// on true.
		/// </summary>
		bool DokladDelete(bbDBAppInfo info, DateTime start, DateTime end, long id_driver)
		{
			using (bbDBCommander c = info.Database.CreateCommander())
			{
				object[] _dokladRemove = bbDOKLAD.Load(c, info, start, end, id_driver, string.Empty, Curr_Kontrola.ID_KONTROLA, 0);
				if (_dokladRemove.Length > 0)
				{
					if (bbPRAVA.PravoEditaceDokladu(info))
					{
						foreach (bbDOKLAD dokl in _dokladRemove)
						{
							c.Delete(dokl);
						}
						// Raised once after all deletions, not once per deleted document.
						DoReportEvent(r934UNKACT.PARAMTEXT_DLGREFREZ);
						return true;
					}
					else
					{
						TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.dokladdelete, r100DokladLNG.OK, null);
						return false;
					}
				}
				else
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Entries in CurrDataDriver.Aetr.UserMessages come first: an exact match returns
		/// PARAMTEXT_MANUALINSERT whatever the stored record says. Next comes the Typ of the first
		/// matching stored record, and string.Empty when nothing matches.
		/// </summary>
		string UserUnkAct_unkown(List<bbUNKact> _unkActs, DateTime start, DateTime end)
		{
			foreach (AetrMessage error in CurrDataDriver.Aetr.UserMessages)
			{
				if (error.CAS_OD == start && error.CAS_DO == end)
				{
					return r934UNKACT.PARAMTEXT_MANUALINSERT;
				}
			}

			foreach (bbUNKact unkact in _unkActs)
			{
				if (unkact.Casod == start && unkact.Casdo == end)
				{
					return unkact.Typ;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns a new list without every record whose start and end equal the given interval,
		/// duplicates included; the list passed in is left unchanged.
		/// </summary>
		List<bbUNKact> UserUnkAct_delete(List<bbUNKact> _unkActs, DateTime start, DateTime end)
		{
			List<bbUNKact> _new_unkActs = new List<bbUNKact>();
			foreach (bbUNKact unkact in _unkActs)
			{
				if (!((unkact.Casod == start) && (unkact.Casdo == end)))
				{
					_new_unkActs.Add(unkact);
				}
			}
			return _new_unkActs;
		}

		void UserUnkAct_update(List<bbUNKact> _unkActs, DateTime start, DateTime end, string typ)
		{
			foreach (bbUNKact unkact in _unkActs)
			{
				if (unkact.Casod == start && unkact.Casdo == end)
				{
					unkact.Typ = typ;
				}
			}
		}

		/// <summary>
		/// Maps template image names to images. Any other name gets null.
		/// </summary>
		public override Image GetImage(string name)
		{
			if (name == r934UNKACT.IMGINDX_ICDVORIDIC) return bbImages.rAsprPriznako;
			if (name == r934UNKACT.IMGINDX_MANULADJUST) return bbImages.rAsprNoklMezery;
			if (name == r934UNKACT.IMGINDX_NEWSECTION) return bbImages.rAsprNovyCasUsek;
			if (name == r934UNKACT.IMGINDX_NEUROCNODRIVER) return bbImages.rUNKnownTime;
			if (name == r934UNKACT.PARAMTEXT_DOKLADINSERT) return bbImages.rDoHlaseni;
			if (name == r934UNKACT.IMGINDX_HELP) return bbImages.rHelp;
			return null;
		}

		/// <summary>
		/// Opens a selection dialog preset to the interval read from item.LockID through
		/// ReportTools. On OK the document is finalized and inserted only if the user has edit
		/// rights and AllreadyExists finds no duplicate; otherwise a message is shown. Cancel
		/// changes nothing.
		/// </summary>
		void AddDoklad(bbReportItem item)
		{
			using (frmREPSelect clsCjRType = new frmREPSelect(info, REPLNG.str934SelectTypeActivity, ReportTools.MakeDateFromId(item.LockID), ReportTools.MakeDateToFromId(item.LockID), Curr_KontrolaRidici, true))
			{
				if (clsCjRType.ShowDialog() == DialogResult.OK)
				{
					bbDOKLAD dokl = clsCjRType.doklad;
					dokl = r9XX.DokladFinal(dokl, Curr_Kontrola, Curr_KontrolaRidici);
					using (bbDBCommander c = info.Database.CreateCommander())
					{
						if (bbPRAVA.PravoEditaceDokladu(info))
						{
							if (dokl.AllreadyExists(c) == null)
							{
								c.Insert(dokl);
								DoReportEvent(r934UNKACT.PARAMTEXT_DLGREFREZ);
							}
							else
							{
								TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.dokladexist + r934UNKACT.PARAMTEXT_DATETIMESEPARATE + Curr_KontrolaRidici.STR_RIDIC, r100DokladLNG.OK, null);
							}
						}
						else
						{
							TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.prava, r100DokladLNG.OK, null);
						}
					}
				}
			}
		}

		/// <summary>
		/// Deletes the interval's documents first and stops if DokladDelete returns false. With
		/// manual norm checking on, it stores a driver message for the interval. Otherwise it marks
		/// the stored record PARAMTEXT_MANUALINSERT, adding a record when none matches.
		/// </summary>
		void CTDDelete(bbReportItem item)
		{
			DateTime start = ReportTools.MakeDateFromId(item.LockID);
			DateTime end = ReportTools.MakeDateToFromId(item.LockID);
			if (DokladDelete(info, start, end, Curr_KontrolaRidici.ID_RIDICI))
			{
				if (bbUSEROPTIONS.UseManualNormChecking())
				{
					AetrMessage[] messages = AetrManager.SeznamManualnichPoruseni(Curr_KontrolaRidici.CAS_DO);
					bbAETRMSG ManualDriverMessage = new bbAETRMSG();
					foreach (AetrMessage message in messages)
					{
						// Only the first n_165_msg_NedoplnilZaznamyNaList in the list is used; the
						// break stops the loop. If there is none, nothing is inserted, but the
						// refresh event is still raised.
						if (message is n_165_msg_NedoplnilZaznamyNaList)
						{
							ManualDriverMessage.KOD = message.ID;
							ManualDriverMessage.TEXT = message.Text;
							ManualDriverMessage.CAS_OD = start;
							ManualDriverMessage.CAS_DO = end;
							ManualDriverMessage.ID_RIDICI = Curr_KontrolaRidici.ID_RIDICI;
							ManualDriverMessage.ID_KONTROLA = Curr_Kontrola.ID_KONTROLA;
							ManualDriverMessage.ID_UZIVATEL = CurrUser.ID_UZIVATEL;
							using (bbDBCommander c = info.Database.CreateCommander())
							{
								if (ManualDriverMessage.AllreadyExists(c) == null)
								{
									ManualDriverMessage.Insert(c);
								}
								// Reloads the driver data for the whole period on the same
								// commander, after the insert.
								CurrDataDriver.Load(c, Curr_KontrolaRidici.CAS_OD, Curr_KontrolaRidici.CAS_DO, Curr_KontrolaRidici.ID_RIDICI, Curr_Kontrola.ID_KONTROLA);
							}
							break;
						}
					}
					DoReportEvent(r934UNKACT.PARAMTEXT_DLGREFREZ);
				}
				else
				{
					foreach (bbUNKact unkact in unkacts)
					{
						// The return leaves after the first matching record, so only that record
						// is updated and no duplicate is added.
						if (unkact.Casod == start && unkact.Casdo == end)
						{
							unkact.Typ = r934UNKACT.PARAMTEXT_MANUALINSERT;
							return;
						}
					}
					bbUNKact new_unkact = new bbUNKact(start, end, r934UNKACT.PARAMTEXT_MANUALINSERT);
					unkacts.Add(new_unkact);
				}
			}
		}

		/// <summary>
		/// Same pattern as the non-manual branch of CTDDelete, with PARAMTEXT_PREDMETNE as the
		/// type: update the first matching record or add a new one, once the documents are deleted.
		/// </summary>
		void PredmetneEvents(bbReportItem item)
		{
			DateTime start = ReportTools.MakeDateFromId(item.LockID);
			DateTime end = ReportTools.MakeDateToFromId(item.LockID);
			if (DokladDelete(info, start, end, Curr_KontrolaRidici.ID_RIDICI))
			{
				foreach (bbUNKact unkact in unkacts)
				{
					if (unkact.Casod == start && unkact.Casdo == end)
					{
						unkact.Typ=r934UNKACT.PARAMTEXT_PREDMETNE;
						return;
					}
				}
				bbUNKact new_unkact = new bbUNKact(start, end, r934UNKACT.PARAMTEXT_PREDMETNE);
				unkacts.Add(new_unkact);
			}
		}

		/// <summary>
		/// After DokladDelete succeeds, keeps only the records whose start or end differs from the
		/// interval, so all records for that interval are removed.
		/// </summary>
		void PredmetneDelete(bbReportItem item)
		{
			List<bbUNKact> _new_unkacts = new List<bbUNKact>();
			DateTime start = ReportTools.MakeDateFromId(item.LockID);
			DateTime end = ReportTools.MakeDateToFromId(item.LockID);
			if (DokladDelete(info, start, end, Curr_KontrolaRidici.ID_RIDICI))
			{
				foreach (bbUNKact unkact in unkacts)
				{
					if (!((unkact.Casod == start) && (unkact.Casdo == end)))
					{
						_new_unkacts.Add(unkact);
					}
				}
				unkacts = _new_unkacts;
			}
		}

		/// <summary>
		/// Each check compares the item name on its own, so a name matching several constants runs
		/// several actions. The order is handler, save of unkacts, help box, then rebuild.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == r934UNKACT.ITEMINFO_POSLPORUS) rXXX.XTextDB(info, CurrUser, r934UNKACT.ITEMINFO_POSLPORUS, ref new_report);
			if (item.Name == r934UNKACT.ITEMINFO_POZNAMKAODPISUTEXT) rXXX.XTextDB(info, CurrUser, r934UNKACT.ITEMINFO_POZNAMKAODPISU, ref new_report);
			if (item.Name == r934UNKACT.ITEMINFO_POZNAMKAODPISUDATA) r9XX.ItemDeleteDB(info, CurrUser, r934UNKACT.ITEMINFO_POZNAMKAODPISU, ref new_report);
			if (item.Name == r934UNKACT.PARAMTEXT_DOBAPREDMETNE) rXXX.XCheck(Curr_KontrolaRidici, item.Name);
			if (item.Name == r934UNKACT.PARAMTEXT_CELAUNK) rXXX.XCheck(Curr_KontrolaRidici, item.Name);
			if (item.Name == r934UNKACT.ITEMINFO_REPORTPOZNAMKAVYHOTOVENI) r9XX.XCheckDB(info, CurrUser, item.Name, ref new_report);
			if (item.Name == r934UNKACT.ITEMINFO_POZNAMKAPODPISOVATELE) rXXX.XTextDB(info, CurrUser, item.Name, ref new_report);
			if (item.Name == r934UNKACT.ITEMINFO_POZNAMKADATUM) rXXX.XTextDB(info, CurrUser, item.Name, ref new_report);
			if (item.Name == r934UNKACT.ITEMINFO_POZNAMKAODPISUDATADEL) r9XX.ItemDeleteDB(info, CurrUser, r934UNKACT.ITEMINFO_POZNAMKAPODPISOVATELE, ref new_report);
			if (item.Name == r934UNKACT.ITEMINFO_POZNAMKADATUMDEL) r9XX.ItemDeleteDB(info, CurrUser, r934UNKACT.ITEMINFO_POZNAMKADATUM, ref new_report);
			if (item.Name == r934UNKACT.ITEMINFO_HELP)
			{
				// A report built with the four-argument constructor has freeze set and uses
				// PARAMTEXT_HELPURL; any other uses PARAMTEXT_HELPURLREP.
				if (!freeze) rXXX.XHelp(r934UNKACT.PARAMTEXT_HELPURLREP, ref help_clicked);
				else rXXX.XHelp(r934UNKACT.PARAMTEXT_HELPURL, ref help_clicked);
			}
			if (item.Name == r934UNKACT.ITEMINFO_UNKACTMSG) PredmetneDelete(item);
			if (item.Name == r934UNKACT.ITEMINFO_ICDVORIDICPOM) PredmetneEvents(item);
			if (item.Name == r934UNKACT.ITEMINFO_DOKLPRVEK) AddDoklad(item);
			if (item.Name == r934UNKACT.ITEMINFO_DOKLCTDDELETE) CTDDelete(item);
			// Runs on every click and before UpdateReport, because UpdateReport reloads unkacts
			// from storage; without it, handler changes would be lost.
			bbUNKact.Save(Curr_KontrolaRidici, unkacts, Curr_KontrolaRidici.ID_RIDICI);
			if (item.Name == r934UNKACT.ITEMINFO_HELPBOX) rXXX.XHelp(r934UNKACT.PARAMTEXT_HELPREPURL, ref help_clicked);
			// A help click skips the rebuild only once, because the flag is cleared here.
			if (!help_clicked)
			{
				UpdateReport();
			}
			else
			{
				help_clicked = false;
			}
		}
	}
	#endregion

	#region 935
	/// <summary>
	/// Builds a fixed layout from the TBL935UpravaZaznamu template and lays out the same blocks
	/// again on every click.
	/// </summary>
	public class r935UREDZAZN : bbReport
	{
		bbDBAppInfo info;
		bbKONTROLA Curr_Kontrola;

		public r935UREDZAZN(bbDBAppInfo info, bbKONTROLA kontrola)
		{
			this.info = info;
			Curr_Kontrola = kontrola;
			MakeReport();
		}

		/// <summary>
		/// Only loads the template; MakeReport or UpdateReport must run before any blocks exist.
		/// </summary>
		public r935UREDZAZN(bbLng lng) : base()
		{

			Report_Init();
		}

		void Report_Init()
		{
			Template = bbReportItemDocument.LoadFromResource(milaBexReportsResources.TBL935UpravaZaznamu);
			Template.Localize(GetType());
		}

		public void MakeReport()
		{
			Report_Init();
			UpdateReport();
		}

		/// <summary>
		/// Clears the page and adds ID_BLOK, ID_UCTO and ID_ADMIN, then ID_BLOKA, in that order, so
		/// repeated calls yield the same document.
		/// </summary>
		public void UpdateReport()
		{
			Pages.ClearDocument();

			AddBlock(r935UPRAVAZAZN.ID_BLOK);
			AddBlock(r935UPRAVAZAZN.ID_UCTO);
			AddBlock(r935UPRAVAZAZN.ID_ADMIN);
			GetValue(r935UPRAVAZAZN.ID_UCTO, r935UPRAVAZAZN.ID_TEXTSM, r935UPRAVAZAZN.TEXT_EDITTIME);
			GetValue(r935UPRAVAZAZN.ID_ADMIN, r935UPRAVAZAZN.ID_ADMIN, r935UPRAVAZAZN.TEXT_ADMINISTRATOR);
			AddBlock(r935UPRAVAZAZN.ID_BLOKA);
		}

		/// <summary>
		/// Every click, whatever the item, only rebuilds the same content.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			UpdateReport();
		}
	}
	#endregion
}
