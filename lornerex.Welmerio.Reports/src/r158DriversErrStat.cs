/*
 * Builds a per-driver table that counts selected rule-violation messages within the chosen period.
 * MakeReport, also called by the four-argument constructor, stores period, firm and database
 * context, reloads the template and calls UpdateReport, which runs DoUpdateReport and always hides
 * the progress dialog. For every driver of the chosen firm, or every driver when the firm id is
 * zero, DoUpdateReport loads the period's data and keeps error messages with one law code. It
 * sorts them by runtime type into seven counters plus a total and writes one row. Header clicks
 * toggle or edit stored parameters and always rebuild the report.
 */
namespace lornerex.Welmerio.Reports
{
	using System;
	using System.Linq;

	using System.Drawing;
	using System.Windows.Forms;

	using lornerex.App;

	using lornerex.DBII;

	using lornerex.Libs.Report;

	using lornerex.Libs;
	using lornerex.Libs.Utils;


	using lornerex.Welmerio.Forms;
	using lornerex.Welmerio.Data;
	using lornerex.Welmerio.Objects;

	using lornerex.Libs.Report;
	using lornerex.Welmerio.AetrIII.Normy;
	using lornerex.Welmerio.AetrIII.Libs;
	using lornerex.Welmerio.AetrIII.Core;
	using lornerex.Welmerio.Bussiness;


	public class r158DriversErrStat : milaBexReport
	{
		/// <summary>
		/// Progress dialog shared by every rebuild; its STORNO flag stops both loops and adds a
		/// closing Storno block.
		/// </summary>
		TG_WAIT wait = new TG_WAIT();

		//Parametry

		private DateTime cas_od = System.DateTime.Today;
		/// <summary>
		/// Report period; both default to today until MakeReport copies the requested interval.
		/// </summary>
		private DateTime cas_do = System.DateTime.Today;

		bbDBAppInfo info;

		long nIDFIRM;
		/// <summary>
		/// Loaded only for a nonzero firm id; while null the header shows the no-firm text.
		/// </summary>
		bbFIRMA firma;

		///<summary>
		/// Konstruktor sestavy
		/// </summary>
		public r158DriversErrStat() : base()
		{
		}

		/// <summary>
		/// Konstruktor sestavy
		/// </summary>
		public r158DriversErrStat(bbLng lng)
		{
			Init_ReportData();
		}

		// Vyplni data sestavy
		private void Init_ReportData()
		{
			// Reloaded on every MakeReport so rows added by DoUpdateReport start from the resource
			// layout.
			this.Template = bbReportItemDocument.LoadFromResource(e01UNKm.USK00021);
			this.Template.Localize(this.GetType());
		}


		/// <summary>
		/// Hlavni identifikace sestavy
		/// </summary>
		public override string ReportID
		{
			get { return FormNames.r158driversErrStat; }
		}

		/// <summary>
		/// Nazev sestavy
		/// </summary>
		public override string ReportName
		{
			get { return REPLNG.r158DriversErrStat; }
		}

		/// <summary>
		/// Popis sestavy
		/// </summary>
		public override string ReportDescription
		{
			get { return FormNames.r158DriversErrStatGroup; }
		}

		/// <summary>
		/// Kategorie sestavy
		/// </summary>
		public override milaBexReportGroupInfo ReportGroup
		{
			get { return new grpErr(); }
		}

		/// <summary>
		/// Pripojene funkce (pro nastaveni prav je nutno dat do reportu i do funkce a nahodit konstrintu v bbFUNCs)
		/// </summary>
		public override string[] WorkGroups
		{
			get { return new string[] { FunctionNames.DRIVERS }; }
		}

		/// <summary>
		/// Ikona
		/// </summary>
		public override System.Drawing.Image ReportIcon
		{
			get { return milaBex.Bussiness.milaBexIcons.BarChart16; }
		}

		/// <summary>
		/// Pozadovane parametry
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				// MakeReport reads exactly these: Info, CAS_OD with CAS_DO, and ID_FIRMY.
				return new milaBexReportParams.ReportParamType[]
				{
					milaBexReportParams.ReportParamType.AppInfo,
					milaBexReportParams.ReportParamType.Interval,
					milaBexReportParams.ReportParamType.Firma
				};
			}
		}
		/// <summary>
		/// Konstruktor sestavy
		/// </summary>
		public r158DriversErrStat(bbDBAppInfo info, DateTime casod, DateTime casdo, long id_firm)
		{

			// Inicializuju sestavu pro poskytnuti na zaklade parametru
			milaBexReportParams reportparams = new milaBexReportParams(info);

			// naplnim data sestavicky
			reportparams.CAS_OD = casod;
			reportparams.CAS_DO = casdo;
			// MakeReport runs at once, so constructing the report this way runs the queries and
			// fills the document.
			reportparams.ID_FIRMY = id_firm;

			// Provedu update sestavy
			this.MakeReport(reportparams);
		}

		/// <summary>
		/// Aktualizuje obsah sestavy
		/// </summary>
		public void UpdateReport()
		{
			// The finally hides the progress dialog even when DoUpdateReport returns early for a
			// missing firm or throws.
			try
			{
				DoUpdateReport();
			}
			finally
			{
				wait.Hide();
			}
		}

		/// <summary>
		/// Zadavaci parametry sestavy
		/// </summary>
		/// <param name="reportparams"></param>
		public override void MakeReport(milaBexReportParams reportparams)
		{

			// Inicializujem spojeni s DB
			this.info = reportparams.Info;

			// Prenesu parametry sestavy
			cas_od = reportparams.CAS_OD;
			cas_do = reportparams.CAS_DO;
			nIDFIRM = reportparams.ID_FIRMY;

			// Vyplnim data sestavy
			Init_ReportData();

			// Pridam data do sestavy .....
			UpdateReport();
		}


		public void DoUpdateReport()
		{
			wait.StornoEnable();

			// Clears earlier output so each rebuild after a click replaces the document.
			this.Pages.ClearDocument();

			using (bbDBCommander command = this.info.Database.CreateCommander())
			{
				if (nIDFIRM != 0)
				{
					// A nonzero id with no matching firm ends the rebuild after a message box,
					// leaving an empty document.
					firma = bbFIRMA.LoadByID(command, nIDFIRM);

					if (firma == null)
					{
						MessageBox.Show(REPLNG.NoFirm, REPLNG.CaptionNoFirm);
						return;
					}
				}

				this.AddBlock(FormNames.r158driversErrStatBlockSection1);

				// Rozmer sestav v prepoctu na strany A4 --------
				rXXX.HeadService(this, this.info, lornerex.Libs.License.LicenseInfo.MULTILICENSE);

				//  OBDOBI ---------
				Fmt.SetReportInterval(this, cas_od, cas_do);

				if (firma == null)
				{
					this.SetValue(FormNames.r158driversErrStatText1, FormNames.r158driversErrStatTextValue1, REPLNG.noSelectFirm);
				}
				else
				{
					this.SetValue(FormNames.r158driversErrStatText1, FormNames.r158driversErrStatTextValue1, firma.NAZEV);
				}

				// Pata sestavy
				rXXX.FootService(this, this.info);

				//Hlavička tabulky
				this.AddBlock(FormNames.r158driversErrStatBlockSection2);
				// Table header blocks are added once before the per-driver row blocks.
				this.AddBlock(FormNames.r158driversErrStatBlockSection3);

				object[] drivers;

				//Seraovani.
				bbPropertyComparer comp = new bbPropertyComparer(BizNames.STR_RIDIC, true);

				drivers = bbRIDIC.Load(command, this.info, false);
				// Drivers are sorted by STR_RIDIC so rows follow the driver name order.
				drivers = comp.SortArray(drivers);
				int cursor = 0;

				foreach (bbRIDIC driver in drivers)
				{
					// A zero firm id accepts every driver; skipped drivers still count in
					// drivers.Length, so the progress total is the whole list.
					if (nIDFIRM == driver.ID_FIRMY || nIDFIRM == 0)
					{
						wait.Log(driver.STR_RIDIC, 0, drivers.Length, ++cursor);

						// Cancel leaves the driver loop; the Storno block is then appended after
						// the last row.
						if (wait.STORNO)
						{
							break;
						}

						double docdozaznamduringdrive = 0;
						double docdozaznamWeek = 0;
						double docdozaznam2Weeks = 0;
						double docdozaznammissingbreak = 0;
						double doczaznamobdobivicENez24 = 0;
						double doczaznamobdobivicENez16 = 0;
						double docdozaznamntod = 0;

						double sumarryall = 0;

						bbDataIVRidic idricedata = new bbDataIVRidic();
						idricedata.Load(command, cas_od, cas_do, driver.ID_RIDICI, 0);

						// Only Error-type messages inside the period are requested; the loop below
						// narrows them to one law code.
						AetrMessages lmesages = idricedata.Aetr.Messages.GetMessages(cas_od, cas_do, AetrMessage.AetrMessageType.Error, true);
						AetrMessages sourcelmesages = new AetrMessages();

						foreach (AetrMessage msg in lmesages)
						{
							if (msg.ZakonKod == FormNames.r158driversErrStatErrMessCode3)
							{
								sourcelmesages.Add(msg);
							}
						}
						// This count only decides the gray marking. The printed total is
						// sumarryall, which counts just the fourteen message types below, so other
						// messages with the same code change the colour but no column.
						int countofallerrors = sourcelmesages.Errors;

						this.AddBlock(FormNames.r158driversErrStatBlockSection4);
						// A blank name is replaced by the unknown text so the name cell is never
						// empty.
						if (driver.STR_RIDIC.Trim() != string.Empty)
						{
							this.SetValue(FormNames.r158driversErrStatIzmena1, FormNames.r158driversErrStatTextValue1, driver.STR_RIDIC);
						}
						else
						{
							this.SetValue(FormNames.r158driversErrStatIzmena1, FormNames.r158driversErrStatTextValue1, REPLNG.unknow);
						}

						// Pokud řidič nemá chybu ani jednu, tak barevně odliším
						if (countofallerrors <= 0) this.SetValue(FormNames.r158driversErrStatIzmena1, FormNames.r158driversErrStatColorColor1, Color.Gray);

						int nCursor = 0;
						foreach (AetrMessage msg in sourcelmesages)
						{
							wait.Log2(REPLNG.Caption906 + GlobalSpace.R1, 0, lmesages.Count, ++nCursor);

							// Cancel here stops only this driver's message loop; its partial
							// counts are still written below, and the outer loop stops at the next
							// driver.
							if (wait.STORNO)
							{
								break;
							}

							// Matching uses exact runtime types, so subclasses are not counted.
							// Each counter pairs a 5A type with its PD_CR counterpart, and a
							// message matches at most one pair, so sumarryall equals the sum of
							// the seven counters.
							System.Type tp = msg.GetType();

							if (tp == typeof(n_589_5A_msg_DelkaSmenyPrekracuje13Hodin) ||
								tp == typeof(n_589_PD_CR_msg_DelkaSmenyPrekracuje13Hodin))
							{
								//0|DEB_E589_MSG_0001|Délka pracovní směny překročila 13 hodin
								docdozaznamduringdrive++;
								sumarryall++;
							}
							if (tp == typeof(n_589_PD_CR_msg_DelkaNocniSmenyPrekracuje10Hodin) ||
								tp == typeof(n_589_5A_msg_DelkaNocniSmenyPrekracuje10Hodin))
							{
								// 0|DEB_E589_MSG_0002|Délka noční směny překročila 10 hodin
								docdozaznamWeek++;
								sumarryall++;
							}
							if (tp == typeof(n_589_5A_msg_PracDobaVTydnuViceNez60Hodin) ||
								tp == typeof(n_589_PD_CR_msg_PracDobaVTydnuViceNez60Hodin))
							{
								//0|DEB_E589_MSG_0003|Pracovní doba v týdnu vc než 60 hodin
								docdozaznam2Weeks++;
								sumarryall++;
							}

							if (tp == typeof(n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin) ||
								tp == typeof(n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin))
							{
								//0|DEB_E589_MSG_0008|Neposkytnutí přestávky v práci při směně nad 6 hodin
								docdozaznammissingbreak++;
								sumarryall++;
							}

							if (tp == typeof(n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin) ||
								tp == typeof(n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin))
							{
								//0|DEB_E589_MSG_0009|Vypršel limit pro práci bez přestávky v práci
								doczaznamobdobivicENez24++;
								sumarryall++;
							}

							if (tp == typeof(n_589_PD_CR_msg_NeposkytnutiOdpocinkuMeziSmenami) ||
								tp == typeof(n_589_5A_msg_NeposkytnutiOdpocinkuMeziSmenami))
							{
								//0|DEB_E589_MSG_0011|Neposkytnuto odpočinek mezi směnami
								doczaznamobdobivicENez16++;
								sumarryall++;
							}

							if (tp == typeof(n_589_5A_msg_NeposkytnutiOdpocinkuVTydnu) ||
								tp == typeof(n_589_PD_CR_msg_NeposkytnutiOdpocinkuVTydnu))
							{
								//0|DEB_E589_MSG_0012|Neposkytnut týdenní odpočinek
								docdozaznamntod++;
								sumarryall++;
							}
						}

						// The counters only hold whole numbers, so ToString prints plain values
						// such as 3.
						this.SetValue(FormNames.r158driversErrStatMessageErrCount1, FormNames.r158driversErrStatTextValue1, docdozaznamduringdrive.ToString());
						this.SetValue(FormNames.r158driversErrStatMessageErrCount3, FormNames.r158driversErrStatTextValue1, docdozaznamWeek.ToString());
						this.SetValue(FormNames.r158driversErrStatMessageErrCount5, FormNames.r158driversErrStatTextValue1, docdozaznam2Weeks.ToString());
						this.SetValue(FormNames.r158driversErrStatMessageErrCount7, FormNames.r158driversErrStatTextValue1, docdozaznammissingbreak.ToString());
						this.SetValue(FormNames.r158driversErrStatMessageErrCount9, FormNames.r158driversErrStatTextValue1, doczaznamobdobivicENez24.ToString());
						this.SetValue(FormNames.r158driversErrStatMessageErrCount11, FormNames.r158driversErrStatTextValue1, doczaznamobdobivicENez16.ToString());
						this.SetValue(FormNames.r158driversErrStatMessageErrCount13, FormNames.r158driversErrStatTextValue1, docdozaznamntod.ToString());

						// The total column shows only classified messages, not countofallerrors.
						this.SetValue(FormNames.r158driversErrStatErrCount, FormNames.r158driversErrStatTextValue1, sumarryall.ToString());
					}
				}

				if (wait.STORNO) this.AddBlock(FormNames.r158driversErrStatStorno);
			}
		}

		/// <summary>
		/// Poskytne obrazy pro sestavu
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public override System.Drawing.Image GetImage(string name)
		{
			// Supplies the logo only for the template's image name; any other name gets null.
			if (name == FormNames.imageWelmerio50) return e01UNKm.WelmerioLogo40;
			return null;
		}

		/// <summary>
		/// Prepne hodnotu parametru
		/// </summary>
		/// <param name="name"></param>
		public void XCheck(string name)
		{
			// Pokud je hodnota v parametrech ano, tak ji nahradim za nic
			if (REPParams.GetParam(name) == FormNames.r158driversErrStatTRUE)
			{
				REPParams.SetParam(name, string.Empty);
			}
			else
			{
				REPParams.SetParam(name, FormNames.r158driversErrStatTRUE);
			}
		}

		/// <summary>
		/// Aktualizuje zaskrtnuti checkboxu
		/// </summary>
		/// <param name="name"></param>
		public void XCheck(string name, string[] othernames)
		{
			// Pokud je hodnota v parametrech ano, tak ji nahradim za nic
			string valueToSet;
			// valueToSet is empty in both branches, so every name in othernames is cleared
			// whatever the new state of name; ActiveItemClicked uses this so Choosedal1 and
			// Choosedal2 are never set together.
			if (REPParams.GetParam(name) == FormNames.r158driversErrStatTRUE)
			{
				REPParams.SetParam(name, string.Empty);
				valueToSet = string.Empty;
			}
			else
			{
				REPParams.SetParam(name, FormNames.r158driversErrStatTRUE);
				valueToSet = string.Empty;
			}

			foreach (string value in othernames)
			{
				REPParams.SetParam(value, valueToSet);
			}
		}

		/// <summary>
		/// Edituje textovy parametr
		/// </summary>
		/// <param name="name"></param>
		public void XText(string name)
		{
			// The editor starts with the current value; cancelling leaves the parameter unchanged.
			using (frmbbReportEditText frm = new frmbbReportEditText(REPParams.GetParam(name)))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					REPParams.SetParam(name, frm.TEXT);
				}
			}
		}

		/// <summary>
		/// Zachyceni kliknuti na polozku v sestave
		/// </summary>
		/// <param name="item"></param>
		/// <param name="userParams"></param>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			// Choosedal1 and Choosedal2 clear each other, while Choosedal3 and Choosedal4 toggle
			// on their own.
			if (item.Name == FormNames.r158driversErrStatChoosedal1)
			{
				XCheck(item.Name, new string[] { FormNames.r158driversErrStatChoosedal2 });
			}
			if (item.Name == FormNames.r158driversErrStatChoosedal2)
			{
				XCheck(item.Name, new string[] { FormNames.r158driversErrStatChoosedal1 });
			}

			if (item.Name == FormNames.r158driversErrStatChoosedal4)
			{
				XCheck(item.Name);
			}
			if (item.Name == FormNames.r158driversErrStatChoosedal3)
			{
				XCheck(item.Name);
			}

			if (item.Name == FormNames.r158driversErrStatText2)
			{
				XText(item.Name);
			}

			// Every click rebuilds, including clicks on items not handled above.
			UpdateReport();     // Aktualizace po kazdem kliku

		}

	}
}
