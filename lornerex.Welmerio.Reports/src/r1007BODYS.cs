/*
 * Builds an interactive report listing the tachograph rule-violation messages for one driver
 * check. MakeReport loads the user, vehicle and trailer from the database, runs one-time setup,
 * reloads the template and calls UpdateReport. UpdateReport switches the app language to the
 * report language, refreshes changed objects and rebuilds every block. Messages are filtered by
 * IsToPrintMessages, optionally narrowed to those IsRedMessage picks, and labelled by
 * FindExpireType. ActiveItemClicked turns clicks into parameter or database changes and re-renders
 * unless a handler set skipUpdate. The fields carry state between these calls, so MakeReport must
 * run before UpdateReport or any click.
 */
using System;
using System.Drawing;
using System.Text;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Normy;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Встроенный отчет, вывод сообщений о тахографе.
    /// </summary>
	public class r1007BODYS : milaBexReport
	{
		#region дизайн

		/// <summary>
		/// Loads no template itself; MakeReport calls InitTemplate before anything is rendered.
		/// </summary>
		public r1007BODYS()
		{
		}

		public r1007BODYS(lornerex.App.bbLng lng)
		{
			InitTemplate();
		}

		/// <summary>
		/// Loads the layout from the embedded resource and localizes it for this report type; it
		/// runs from the constructor and again in each MakeReport, so every run starts from a fresh
		/// template.
		/// </summary>
		void InitTemplate()
		{
			Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Resource.r1007BODYS);

			// Uses whatever language is current at the call; UpdateReport localizes again after
			// switching to the report language.
			Template.Localize(GetType());
		}

		#endregion

		#region инициализация, параметры

		public override string ReportID
		{
			get
			{
				return a.bm.췻췔();
			}
		}
		public override string ReportName
		{
			get
			{
				return REPLNG.r958BODYS;
			}
		}
		public override string ReportDescription
		{
			get
			{
				return a.bm.췻춽();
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
				return new string[] { a.bm.췉춰() };
			}
		}
		public override Image ReportIcon
		{
			get
			{
				return Resource.DOWNLOAD;
			}
		}
		/// <summary>
		/// The report is offered only for the single language code compared here.
		/// </summary>
		protected override bool LanguageEnabledCode(string language)
		{
			return language == a.bm.췳춟();
		}
		/// <summary>
		/// MakeReport reads these four from the parameters as Info, Kontrola, KontrolaRidici and
		/// DataDriver.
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
				milaBexReportParams.ReportParamType.DataRidic
			};
			}
		}

		#endregion

		#region отчет генерация

		/// <summary>
		/// Set by MakeReport and read by UpdateReport and ActiveItemClicked, so both depend on
		/// MakeReport having run.
		/// </summary>
		lornerex.Welmerio.Objects.bbKONTROLA kontrola;
		lornerex.Welmerio.Objects.bbKONTROLARIDICI kontrolaRidici;
		/// <summary>
		/// This initial instance is replaced by reportparams.DataDriver in MakeReport.
		/// </summary>
		lornerex.Welmerio.Data.bbDataIVRidic dataRidic = new lornerex.Welmerio.Data.bbDataIVRidic();


		lornerex.Welmerio.Objects.bbKONTROLAVOZIDLA vozidlo;
		lornerex.Welmerio.Objects.bbKONTROLAVOZIDLA prives;

		lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL uzivatel;

		/// <summary>
		/// Holds the id that vozidlo was loaded for; UpdateReport compares it with ID_KVOZIDLO to
		/// notice that the check now points to another vehicle.
		/// </summary>
		long idVozidlo;
		/// <summary>
		/// Set by the vehicle click handler so the next UpdateReport reloads the vehicle even when
		/// its id is unchanged.
		/// </summary>
		bool updateVozidlo;

		long idPrives;
		bool updatePrives;

		/// <summary>
		/// Raised by FirstInitText or the text click handlers and passed to UpdateUser on the next
		/// render.
		/// </summary>
		bool updateUzivatel;

		lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo;

		// AETR
		AetrResult aetrResult;
		AetrResults aetrResults = new AetrResults();

		bool isUtc;
		/// <summary>
		/// Set through ref by some click handlers to suppress one re-render; ActiveItemClicked
		/// clears it afterwards.
		/// </summary>
		bool skipUpdate;
		bool printAll = true;
		public override void MakeReport(milaBexReportParams reportparams)
		{
			appInfo = reportparams.Info;

			kontrola = reportparams.Kontrola;
			kontrolaRidici = reportparams.KontrolaRidici;
			dataRidic = reportparams.DataDriver;

			// The commander is disposed when the using block ends, so all loading must happen
			// inside it.
			using (lornerex.DBII.bbDBCommander cmd = appInfo.Database.CreateCommander())
			{
				uzivatel = r9XX.LoadUser(cmd, kontrola);

				// LoadCar and LoadTrailer write the id they loaded into the ref fields used later
				// for change detection.
				vozidlo = r9XX.LoadCar(cmd, kontrolaRidici, ref idVozidlo);
				prives = r9XX.LoadTrailer(cmd, kontrolaRidici, ref idPrives);

				// An empty value under this key marks the first run for this check; FirstInitText
				// fills the user texts and then the marker is stored, so this runs once per check.
				if (kontrolaRidici.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
				{
					r9XX.FirstInitText(appInfo, kontrola, uzivatel, new string[] { a.bm.췗춦(), a.bm.췰축() }, ref updateUzivatel);

					kontrolaRidici.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
				}
			}

			InitTemplate();

			UpdateReport();
		}
		/// <summary>
		/// Rebuilds the whole document; the app-wide language is changed for the duration and
		/// restored at the end.
		/// </summary>
		public void UpdateReport()
		{
			// Saved so the global language can be put back at the end of the method.
			string currentLanguage = lornerex.App.bbApp.Lng.LOC_CODE_CURRENT;

			string reportLanguage = kontrolaRidici.Params.GetString(ReportID + a.bm.췰췼());

			// An empty report language keeps the current app language.
			if (reportLanguage != string.Empty)
				lornerex.App.bbApp.Lng.LOC_CODE_CURRENT = reportLanguage;

			Template.Localize(GetType());
			
			if (updateUzivatel)
			{
				r9XX.UpdateUser(appInfo, ref uzivatel, ref updateUzivatel);
			}

			// Reloads the vehicle when the check refers to a different id; the next check reloads
			// it again when a click has flagged it.
			if (idVozidlo != kontrolaRidici.ID_KVOZIDLO)
			{
				r9XX.UpdateCar(appInfo, kontrolaRidici, ref vozidlo, ref idVozidlo, ref updateVozidlo);
			}
			if (updateVozidlo == true && vozidlo != null)
			{
				r9XX.UpdateCar(appInfo, kontrolaRidici, ref vozidlo, ref idVozidlo, ref updateVozidlo);
			}

			if (idPrives != kontrolaRidici.ID_KPRIVES)
			{
				r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref prives, ref idPrives, ref updatePrives);
			}
			if (updatePrives == true && prives != null)
			{
				r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref prives, ref idPrives, ref updatePrives);
			}

			// Clears earlier output, so each call renders the document from scratch.
			Pages.ClearDocument();

			AddBlock(a.bm.춺춹());

			r9XX.SetValue(this, uzivatel, a.bm.췰축());

			r9XX.UpdateLang(this, reportLanguage, new string[] { a.bm.췳춟(), a.bm.췜춴(), a.bm.췳췞(), a.bm.췳췯(), a.bm.췳출(), a.bm.췳췁() });

			// A non-empty value selects UTC; isUtc then drives the interval header and every
			// message time through DateFinal.
			if (kontrolaRidici.Params.GetString(ReportID + a.bm.춫춲()) != string.Empty)
			{
				isUtc = true;
				SetValue(a.bm.췖춷(), a.bm.췥(), REPLNG.strUTC);
			}
			else
			{
				isUtc = false;
				SetValue(a.bm.췖춷(), a.bm.췥(), REPLNG.strLOCAL);
			}

			Fmt.SetReportInterval(this, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO, reportLanguage, isUtc);

			r906.UpdateKon(this, kontrola, kontrolaRidici, uzivatel, vozidlo, prives);

			// Adds the vehicle block only when a vehicle was loaded, then switches back to the
			// header block.
			if (vozidlo != null)
			{
				AddBlock(a.bm.췖췈());

				SetValue(a.bm.췗(), a.bm.췥(), vozidlo.SPZ);

				SelectBlock(a.bm.춺춹());
			}
			if (prives != null)
			{
				AddBlock(a.bm.춲췙());

				SetValue(a.bm.췱(), a.bm.췥(), prives.SPZ);

				SelectBlock(a.bm.춺춹());
			}

			// Fills aetrResult and aetrResults through ref; which one is set decides the branch
			// below.
			rXXX.PrepareNorms(this, dataRidic, kontrolaRidici, ref aetrResult, ref aetrResults);

			// общая табличка
			r9XX.FootService(this);

			AddBlock(a.bm.췝춪());

			// An empty filter parameter prints all messages; any value prints only red ones in the
			// single-result branch.
			if (kontrolaRidici.Params.GetString(ReportID + a.bm.춺춧()) == string.Empty)
			{
				printAll = true;
			}
			else
			{
				printAll = false;
			}
			r9XX.SetValue(this, kontrolaRidici, ReportID + a.bm.춺춧());

			AddBlock(a.bm.췖춋());

			rXXX.GetUserDescription(rXXX.GetBool(kontrolaRidici.Params.GetString(a.bm.췻췭())), rXXX.GetBool(kontrolaRidici.Params.GetString(a.bm.췻춶())));

			if (aetrResult != null)
			{
				// Messages are first filtered to errors inside the check interval, then ordered by
				// rXXX.Sort.
				foreach (AetrMessage mess in rXXX.Sort(IsToPrintMessages(aetrResult.Messages, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO, false), a.bm.췟춸(), true))
				{
					bool isRedMessage = IsRedMessage(mess);

					if (printAll || isRedMessage)
					{
						AddBlock(a.bm.춺춧());

						// Builds the period line as vykazod, separator, start time, separator,
						// vykazdo, separator, end time, with both times passed through DateFinal
						// using isUtc.
						SetValue(a.bm.췖췻(), a.bm.췥(), REPLNG.vykazod + a.bm.췧춾() + rXXX.DateFinal(mess.CAS_OD, isUtc).ToString(a.bm.췳()) + a.bm.췧춾() + REPLNG.vykazdo + a.bm.췧춾() + rXXX.DateFinal(mess.CAS_DO, isUtc).ToString(a.bm.췳()));

						// The paragraph part is appended only when Odstavec is non-empty;
						// otherwise only the article is shown.
						if (mess.Odstavec != string.Empty)
						{
							SetValue(a.bm.췗췣(), a.bm.췥(), REPLNG.clanek + a.bm.췧춾() + mess.Clanek.ToString() + a.bm.췧춾() + REPLNG.odstavec + a.bm.췧춾() + mess.Odstavec.ToString());
						}
						else
						{
							SetValue(a.bm.췗췣(), a.bm.췥(), REPLNG.clanek + a.bm.췧춾() + mess.Clanek.ToString());
						}

						SetValue(a.bm.췗췩(), a.bm.췥(), mess.Zakon);

						// A severity is written only for Error messages whose severity is neither
						// Zadne nor Nejzavaznejsi.
						if (mess.Type == AetrMessage.AetrMessageType.Error && mess.Zavaznost != AetrMessage.AetrMessageZavaznost.Zadne && mess.Zavaznost != AetrMessage.AetrMessageZavaznost.Nejzavaznejsi)
						{
							// Only Mirne and Zavazne get one of the two severity texts; any other
							// severity leaves the field unset.
							if (mess.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne)
							{
								SetValue(a.bm.춺췼(), a.bm.췥(), a.bm.췳췇());
							}
							if (mess.Zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne)
							{
								SetValue(a.bm.춺췼(), a.bm.췥(), a.bm.춺췈());
							}
						}

						// For the two PrekrocenaDobaMeziTOD types the text is rebuilt by
						// rXXX.GetMessage in the report language when that parameter is set;
						// otherwise mess.Text is used, as for every other type.
						if (mess is n_561_msg_PrekrocenaDobaMeziTOD || mess is n_AETR_msg_PrekrocenaDobaMeziTOD)
						{
							if (kontrolaRidici.Params.GetString(a.bm.췗췴()) != string.Empty)
							{
								SetValue(a.bm.춺츁(), a.bm.췥(), rXXX.GetMessage(this, mess, rXXX.FillLengthMess(mess), reportLanguage));
							}
							else
							{
								SetValue(a.bm.춺츁(), a.bm.췥(), mess.Text);
							}
						}
						else
						{
							SetValue(a.bm.춺츁(), a.bm.췥(), mess.Text);
						}
						SetValue(a.bm.췻춣(), a.bm.췥(), mess.Procent_STR);
						SetValue(a.bm.췻춤(), a.bm.췥(), FindExpireType(mess));

						// Red messages have both the percentage and the expiry-type fields
						// coloured red.
						if (isRedMessage)
						{
							SetValue(a.bm.췻춣(), a.bm.춺췹(), Color.Red);
							SetValue(a.bm.췻춤(), a.bm.춺췹(), Color.Red);
						}
					}
				}
			}
			else
			{
				// Multi-norm branch: each result gets a heading block with its norm description,
				// followed by its rows; here the filter reads the parameter through rXXX.GetBool
				// instead of printAll.
				foreach (AetrResult Result in aetrResults)
				{
					AddBlock(a.bm.춺췅());

					SetValue(a.bm.춺췺(), a.bm.췥(), Result.Norma.Description);

					foreach (AetrMessage mess in rXXX.Sort(IsToPrintMessages(Result.Messages, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO, false), a.bm.췟춸(), true))
					{
						bool isRedMessage = IsRedMessage(mess);

						if (!rXXX.GetBool(kontrolaRidici.Params.GetString(ReportID + a.bm.춺춧())) || IsRedMessage(mess))
						{
							AddBlock(a.bm.춺춧());

							SetValue(a.bm.췖췻(), a.bm.췥(), REPLNG.vykazod + a.bm.췧춾() + rXXX.DateFinal(mess.CAS_OD, isUtc).ToString(a.bm.췳()) + a.bm.췧춾() + REPLNG.vykazdo + a.bm.췧춾() + rXXX.DateFinal(mess.CAS_DO, isUtc).ToString(a.bm.췳()));

							if (mess.Odstavec != string.Empty)
							{
								SetValue(a.bm.췗췣(), a.bm.췥(), REPLNG.clanek + a.bm.췧춾() + mess.Clanek.ToString() + a.bm.췧춾() + REPLNG.odstavec + a.bm.췧춾() + mess.Odstavec.ToString());
							}
							else
							{
								SetValue(a.bm.췗췣(), a.bm.췥(), REPLNG.clanek + a.bm.췧춾() + mess.Clanek.ToString());
							}

							SetValue(a.bm.췗췩(), a.bm.췥(), mess.Zakon);

							if (mess.Type == AetrMessage.AetrMessageType.Error && mess.Zavaznost != AetrMessage.AetrMessageZavaznost.Zadne && mess.Zavaznost != AetrMessage.AetrMessageZavaznost.Nejzavaznejsi)
							{
								if (mess.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne)
								{
									SetValue(a.bm.춺췼(), a.bm.췥(), a.bm.췳췇());
								}
								if (mess.Zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne)
								{
									SetValue(a.bm.춺췼(), a.bm.췥(), a.bm.춺췈());
								}
							}

							if (mess is n_561_msg_PrekrocenaDobaMeziTOD || mess is n_AETR_msg_PrekrocenaDobaMeziTOD)
							{
								if (kontrolaRidici.Params.GetString(a.bm.췗췴()) != string.Empty)
								{
									SetValue(a.bm.춺츁(), a.bm.췥(), rXXX.GetMessage(this, mess, rXXX.FillLengthMess(mess), reportLanguage));
								}
								else
								{
									SetValue(a.bm.춺츁(), a.bm.췥(), mess.Text);
								}
							}
							else
							{
								SetValue(a.bm.춺츁(), a.bm.췥(), mess.Text);
							}
							SetValue(a.bm.췻춣(), a.bm.췥(), mess.Procent_STR);
							SetValue(a.bm.췻춤(), a.bm.췥(), FindExpireType(mess));

							if (isRedMessage)
							{
								SetValue(a.bm.췻춣(), a.bm.춺췹(), Color.Red);
								SetValue(a.bm.췻춤(), a.bm.춺췹(), Color.Red);
							}
						}
					}
				}
			}

			// Closing block, added after all message rows.
			AddBlock(a.bm.춺춆());

			// Puts back the language saved at the start of the method.
			lornerex.App.bbApp.Lng.LOC_CODE_CURRENT = currentLanguage;
		}

		/// <summary>
		/// Returns a new collection holding only printable Error messages with Procent above zero
		/// that overlap the open interval from cas1 to cas2. Example: with an interval of 1.3 to
		/// 8.3, a message from 28.2 to 2.3 is kept because it ends after 1.3 and starts before 8.3,
		/// while one ending exactly at 1.3 is dropped. Empty input gives an empty result and the
		/// input is left unchanged.
		/// </summary>
		AetrMessages IsToPrintMessages(AetrMessages mes, DateTime cas1, DateTime cas2, bool ref450)
		{
			AetrMessages mess2 = new AetrMessages();

			foreach (AetrMessage mess in mes)
			{
				if (mess.CAS_DO > cas1 && mess.CAS_OD < cas2 && mess.Printable == true && mess.Procent > 0 
					&& mess.Type == AetrMessage.AetrMessageType.Error)
				{
					mess2.Add(mess);
				}
			}

			return mess2;
		}

		/// <summary>
		/// True only for the listed message types with Procent of at least 20; for example Procent
		/// 19 gives false and 20 gives true, and any other type gives false whatever its Procent.
		/// </summary>
		bool IsRedMessage(AetrMessage mess)
		{
			if (mess is n_561_2017_msg_NedodrzeniPrestavkyVRizeni
				|| mess is N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna
				|| mess is n_561_msg_NedodrzeniPrestavkyVRizeni
				|| mess is n_AETR_msg_NedodrzeniPrestavkyVRizeni
				|| mess is n_561_2017_msg_PrekroceniDenniDobyRizeni10Hodin
				|| mess is n_561_2017_msg_PrekroceniDenniDobyRizeni9Hodin
				|| mess is n_561_msg_DobaRizeniDelsiJak10Hodin
				|| mess is n_AETR_msg_DobaRizeniDelsiJak10Hodin
				|| mess is n_561_msg_DobaRizeniProdlouzenaNad9Hodin
				|| mess is n_AETR_msg_DobaRizeniProdlouzenaNad9Hodin
				|| mess is n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin
				|| mess is n_561_msg_DobaRizeniVTydnuViceNez56Hodin
				|| mess is n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin
				|| mess is n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin
				|| mess is n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin
				|| mess is n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin
				|| mess is n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod9Hodin
				|| mess is n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin
				|| mess is n_561_msg_DobaOdpocinkuPod11Hodin
				|| mess is n_AETR_msg_DobaOdpocinkuPod11Hodin
				|| mess is n_561_2017_msg_DobaOdpocinkuDelenaNedostatecna
				|| mess is n_561_msg_DobaOdpocinkuPod9Hodin
				|| mess is n_AETR_msg_DobaOdpocinkuPod9Hodin
				|| mess is n_561_2017_msg_DobaOdpocinku30Pod9Hodin
				|| mess is n_561_msg_DobaOdpocinku30Pod9Hodin
				|| mess is n_AETR_msg_DobaOdpocinku30Pod9Hodin
				|| mess is n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna
				|| mess is n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna)
			{
				if (mess.Procent >= 20)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns empty text for Procent -1; messages reaching here through IsToPrintMessages
		/// always have Procent above zero. The listed types get strdobarizeniprekrocena, and every
		/// other type, including the rest-time messages, gets strdobaodpocinkuzkracena.
		/// </summary>
		string FindExpireType(AetrMessage mess)
		{
			if (mess.Procent == -1)
			{
				return string.Empty;
			}
			if (mess is n_561_2017_msg_NedodrzeniPrestavkyVRizeni
				|| mess is n_561_2017_msg_PrekroceniDenniDobyRizeni9Hodin
				|| mess is n_561_2017_msg_PrekroceniDenniDobyRizeni10Hodin
				|| mess is n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin
				|| mess is n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin
				|| mess is n_561_msg_NedodrzeniPrestavkyVRizeni
				|| mess is n_561_msg_DobaRizeniProdlouzenaNad9Hodin
				|| mess is n_561_msg_DobaRizeniDelsiJak10Hodin
				|| mess is n_561_msg_DobaRizeniVTydnuViceNez56Hodin
				|| mess is n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin
				|| mess is n_AETR_msg_NedodrzeniPrestavkyVRizeni

				|| mess is n_AETR_msg_DobaRizeniProdlouzenaNad9Hodin
				|| mess is n_AETR_msg_DobaRizeniDelsiJak10Hodin
				|| mess is n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin
				|| mess is n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin

				|| mess is n_589_MHD_msg_DobaRizeniDelsiJak10Hodin
				|| mess is n_589_MHD_msg_DobaRizeniVeDvouTydnechDelsiJak100Hodin
				|| mess is n_589_MHD_msg_NedodrzeniPrestavkyVRizeni
				|| mess is n_CZ13_MHD_msg_NedodrzeniPrestavkyVRizeni
				|| mess is n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna
				|| mess is N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna
				|| mess is n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna
				)
			{
				return REPLNG.strdobarizeniprekrocena;
			}
			return REPLNG.strdobaodpocinkuzkracena;
		}

		/// <summary>
		/// Only one image name is served; every other name yields null.
		/// </summary>
		public override Image GetImage(string name)
		{
			if (name == a.bm.춺춭())
			{
				return Resource.green;
			}
			return null;
		}
		#endregion

		#region события

		/// <summary>
		/// The checks are independent ifs, so one item can trigger several handlers; most of them
		/// change check parameters or user data, and the report is then re-rendered unless a
		/// handler set skipUpdate.
		/// </summary>
		public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
		{
			// Items in the language group store their own name as the report language; the item
			// tested next clears it back to the app language.
			if (item.LockID == a.bm.췰췼())
			{
				r9XX.XLang(kontrolaRidici, ReportID + a.bm.췰췼(), item.Name);
			}
			if (item.Name == a.bm.췰춸())
			{
				r9XX.XLang(kontrolaRidici, ReportID + a.bm.췰췼(), string.Empty);
			}

			if (item.Name == a.bm.춺췕())
			{
				DoReportEvent(a.bm.춯췀(), null);
			}
			if (item.Name == a.bm.췏())
			{
				DoReportEvent(a.bm.춯충(), null);
			}
			if (item.Name == a.bm.축())
			{
				DoReportEvent(a.bm.춯췐(), null);
			}
			if (item.Name == a.bm.췗())
			{
				// After raising the vehicle event the flag makes the next UpdateReport reload the
				// vehicle.
				DoReportEvent(a.bm.춤췸(), null);
				updateVozidlo = true;
			}
			if (item.Name == a.bm.췱())
			{
				DoReportEvent(a.bm.춯춿(), null);
				updatePrives = true;
			}
			if (item.Name == ReportID + a.bm.춺춧())
			{
				rXXX.XCheck(kontrolaRidici, item.Name);
			}
			if (item.Name == a.bm.췖춷())
			{
				r9XX.XComboUTC(kontrolaRidici, ReportID);
			}
			if (item.Name == a.bm.췘췉())
			{
				// XSet and the XHelp calls below may set skipUpdate through ref so this click does
				// not re-render.
				rXXX.XSet(new string[] { a.bm.춫췴() }, ref skipUpdate);
			}
			if (item.Name == a.bm.췝췙())
			{
				rXXX.XGroupResult(ReportID, kontrolaRidici);
			}
			if (item.Name == a.bm.췝춸())
			{
				r9XX.XCombo(kontrolaRidici, ReportID + a.bm.춺츄(), rXXX.GetNormsList(ReportID, aetrResult, aetrResults));
			}
			if (item.Name == a.bm.췰췕())
			{
				rXXX.XTextDB(appInfo, uzivatel, a.bm.췗춦(), ref updateUzivatel);
			}
			if (item.Name == a.bm.췱춻())
			{
				r9XX.ItemDeleteDB(appInfo, uzivatel, a.bm.췗춦(), ref updateUzivatel);
			}
			if (item.Name == a.bm.췰축())
			{
				rXXX.XTextDB(appInfo, uzivatel, a.bm.췰축(), ref updateUzivatel);
			}
			if (item.Name == a.bm.췏췧())
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == a.bm.췰춬())
			{
				rXXX.XHelp(a.bm.췥췉(), ref skipUpdate);
			}
			if (item.Name == a.bm.췥춏())
			{
				rXXX.XHelp(item.Name, ref skipUpdate);
			}

			// The flag is cleared after a skipped render so the next click renders again.
			if (!skipUpdate)
			{
				UpdateReport();
			}
			else
			{
				skipUpdate = false;
			}
		}

		#endregion
	}
}
