/*
 * Creates one document per selected driver from a single template document, stores each new one in
 * the database and renders all of them into one printable report. MakeReport checks the
 * parameters, loads the current user and their stredisko, inserts each new bbDOKLAD or reuses a
 * matching stored one, collects them in vytvoreneDoklady, and then calls UpdateReport.
 * UpdateReport redraws every collected document; on the way, CompleteDoklad may fill in missing
 * place and date fields, save them, and choose help texts. ActiveItemClicked edits stored
 * parameters or shows help for clicked items, then redraws. UpdateReport depends on appInfo and
 * uzivatel, which only MakeReport sets.
 */
namespace lornerex.Welmerio.Reports
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using lornerex.App;
	using lornerex.DBII;
	using lornerex.Welmerio.Bussiness;
	using lornerex.Welmerio.Forms;
	using lornerex.Welmerio.Objects;
	using lornerex.Libs.Report;

	/// <summary>
	/// Report listed under grpMass; RequiredParams names the four inputs that MakeReport reads from
	/// milaBexReportParams.
	/// </summary>
	public class r101DokladMass : milaBexReport
	{
		/// <summary>
		/// Supplies the database and the rights check; when it is null, MakeReport returns without
		/// showing anything.
		/// </summary>
		bbDBAppInfo appInfo;

		/// <summary>
		/// casOd and casDo are used only to check that the interval is not empty; each document
		/// takes its own times from vzorDoklad.
		/// </summary>
		DateTime casOd = DateTime.MinValue;
		DateTime casDo = DateTime.MinValue;

		/// <summary>
		/// Helper dialogs set this through a ref parameter; ActiveItemClicked reads it to skip one
		/// redraw and then clears it.
		/// </summary>
		bool skipUpdate;

		List<bbRIDIC> drivers;
		bbDOKLAD vzorDoklad;
		/// <summary>
		/// The documents that UpdateReport renders; MakeReport appends to this list and
		/// UpdateReport only reads it.
		/// </summary>
		List<bbDOKLAD> vytvoreneDoklady = new List<bbDOKLAD>();

		/// <summary>
		/// Built from the current thread culture and written into the report by the first layout in
		/// UpdateReport.
		/// </summary>
		string cultureName = string.Empty;
		/// <summary>
		/// Loaded in MakeReport; FillUzivatel uses it without a null check, so UpdateReport needs
		/// it to be loaded first.
		/// </summary>
		bbUZIVATEL uzivatel;
		/// <summary>
		/// May be null when the user's stredisko is not found; the Fill methods then take their
		/// text from stored report parameters.
		/// </summary>
		bbSTREDISKO stredisko;

		/// <summary>
		/// Re-read from settings on each UpdateReport; CompleteDoklad fills a blank field only when
		/// its matching flag is true.
		/// </summary>
		bool autoMistoVytvoreni;
		bool autoDatVytvoreni;
		bool autoMistoPodpisu;
		bool autoDatPodpisu;

		/// <summary>
		/// Help texts chosen by CompleteDoklad and shown when the matching item is clicked; they
		/// are shared across documents, so the last document rendered sets them.
		/// </summary>
		string helpMistoVytvoreni = string.Empty;
		string helpDatVytvoreni = string.Empty;
		string helpMistoPodpisu = string.Empty;
		string helpDatPodpisu = string.Empty;

		/// <summary>
		/// Does not load a template; only the bbLng constructor does.
		/// </summary>
		public r101DokladMass()
			: base()
		{
		}

		/// <summary>
		/// The lng argument is not used; this constructor only loads the template.
		/// </summary>
		public r101DokladMass(bbLng lng)
			: base()
		{
			LoadTemplate();
		}

		/// <summary>
		/// Replaces Template with the one stored as a resource and localizes it for this type;
		/// MakeReport calls it again just before UpdateReport, so rendering starts from the
		/// resource template.
		/// </summary>
		void LoadTemplate()
		{
			this.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.춋());
			this.Template.Localize(this.GetType(), null);
		}

		public override string ReportID
		{
			get
			{
				return a.bm.췭췍();
			}
		}

		public override string ReportName
		{
			get
			{
				return REPLNG.r101;
			}
		}

		public override string ReportDescription
		{
			get
			{
				return a.bm.췧춚();
			}
		}

		public override milaBexReportGroupInfo ReportGroup
		{
			get
			{
				return new grpMass();
			}
		}

		public override string[] WorkGroups
		{
			get
			{
				return new string[] { a.bm.췂췹() };
			}
		}

		public override Image ReportIcon
		{
			get
			{
				return global::춧.춌.춎();
			}
		}

		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Doklad, milaBexReportParams.ReportParamType.ListDrivers };
			}
		}

		/// <summary>
		/// The checks run in order: a null appInfo returns silently, while a missing template
		/// document, an empty interval (casOd equal to or after casDo) or an empty driver list each
		/// show a message and return. Only after all checks pass are documents inserted and
		/// rendered.
		/// </summary>
		public override void MakeReport(milaBexReportParams reportparams)
		{
			appInfo = reportparams.Info;
			casOd = reportparams.CAS_OD;
			casDo = reportparams.CAS_DO;
			vzorDoklad = reportparams.Doklad;
			drivers = reportparams.ListDrivers;
			System.Globalization.CultureInfo ci 
					= System.Threading.Thread.CurrentThread
						.CurrentCulture;
			cultureName = global::춧.춫.췧(ci.ToString());
			
			if (appInfo == null)
			{
				return;
			}

			if (vzorDoklad == null)
			{
				TG_MESSAGE.Show(r100DokladLNG.informace,
				r100DokladLNG.doklad, r100DokladLNG.OK, null);
				return;
			}
			
			if (casOd >= casDo)
			{
				TG_MESSAGE.Show(r100DokladLNG.informace,
				r100DokladLNG.casoveobdobi, r100DokladLNG.OK, null);
				return;
			}
			
			if (drivers.Count < 1)
			{
				TG_MESSAGE.Show(r100DokladLNG.informace,
				r100DokladLNG.ridici, r100DokladLNG.OK, null);
				return;
			}

			// The commander is disposed when the loop and rendering finish.
			using (bbDBCommander objCommander = appInfo.Database.CreateCommander())
			{
				// The user is read again by ID from the database; if no row is found, the method
				// returns without creating any documents.
				uzivatel = bbUZIVATEL.LoadByID(objCommander,
					appInfo.Uzivatel.ID_UZIVATEL);
				if (uzivatel == null)
				{
					return;
				}
				stredisko = bbSTREDISKO.LoadByID(objCommander,
					uzivatel.ID_STREDISKA);

				// Each new document copies times, type, places and dates from vzorDoklad; the
				// driver ID comes from the loop, and the group and user IDs come from the loaded
				// user.
				foreach (bbRIDIC objRidici in drivers)
				{
					bbDOKLAD newDoklad = new bbDOKLAD();
					newDoklad.CAS_OD = vzorDoklad.CAS_OD;
					newDoklad.CAS_DO = vzorDoklad.CAS_DO;
					newDoklad.ID_RIDICI = objRidici.ID_RIDICI;
					newDoklad.ID_WEBGROUP = uzivatel.ID_WEBGROUP;
					newDoklad.TYP = vzorDoklad.TYP;
					newDoklad.ID_UZIVATEL = uzivatel.ID_UZIVATEL;
					newDoklad.MISTO_VYTVORENI = vzorDoklad.MISTO_VYTVORENI;
					newDoklad.DAT_VYTVORENI = vzorDoklad.DAT_VYTVORENI;
					newDoklad.MISTO_PODPISU = vzorDoklad.MISTO_PODPISU;
					newDoklad.DAT_PODPISU = vzorDoklad.DAT_PODPISU;

					// The rights check runs for each driver. If it fails, the method returns at
					// once: documents already inserted for earlier drivers stay in the database
					// and in the list, but no report is rendered.
					if (lornerex.Welmerio.Objects.bbPRAVA.PravoEditaceDokladu(appInfo))
					{
						// A null result means no matching document exists yet, so the new one is
						// inserted and listed. Otherwise the existing document is listed instead,
						// and a message names the driver.
						if (newDoklad.AllreadyExists(objCommander) == null)
						{
							objCommander.Insert(newDoklad, bbDBUpdateMode.MarkDatChange);
							vytvoreneDoklady.Add(newDoklad);
						}
						else
						{
							vytvoreneDoklady.Add(newDoklad.AllreadyExists(objCommander) as bbDOKLAD);
							TG_MESSAGE.Show(r100DokladLNG.informace,
							r100DokladLNG.dokladexist
							+ a.bm.췧춾() + objRidici.STR_RIDIC, r100DokladLNG.OK, null);
							continue;
						}
					}
					else
					{
						TG_MESSAGE.Show(r100DokladLNG.informace,
						r100DokladLNG.prava, r100DokladLNG.OK, null);
						return;
					}
				}

				// Reloads the template before drawing the collected documents.
				LoadTemplate();
				UpdateReport();
			}
		}

		/// <summary>
		/// Draws every collected document. It saves the current language code, switches to the
		/// stored document language when one is set, and restores the saved code at the end. The
		/// pages are cleared first, so each call redraws everything.
		/// </summary>
		public void UpdateReport()
		{
			string loccode = bbApp.Lng.LOC_CODE_CURRENT;
			string paramLocCodeDoklad = REPParams.GetParam(a.bm.췰춾());
			// An empty parameter keeps the current language.
			if (paramLocCodeDoklad != string.Empty)
			{
				bbApp.Lng.LOC_CODE_CURRENT = paramLocCodeDoklad;
			}
			this.Template.Localize(this.GetType(), null);

			autoMistoVytvoreni = global::춧.췾.췰();
			autoDatVytvoreni = global::춧.췾.췎();
			autoMistoPodpisu = global::춧.췾.춻();
			autoDatPodpisu = global::춧.췾.췊();

			this.Pages.ClearDocument();

			using (bbDBCommander objCommander = appInfo.Database.CreateCommander())
			{
				foreach (bbDOKLAD actDoklad in vytvoreneDoklady)
				{
					bbRIDIC objRidic = bbRIDIC.LoadByID(objCommander,
							actDoklad.ID_RIDICI);

					// Documents whose TYP Fmt.GetDokladOfficial rejects produce no output at all.
					if (Fmt.GetDokladOfficial(actDoklad.TYP))
					{
						// Chooses between two layouts by a stored parameter, which the item
						// handled at ActiveItemClicked toggles. The first layout adds the language
						// selector and culture name and uses FillStrediskoFull; the second uses
						// FillStredisko, which shows STR_STAT in its own item.
						if (REPParams.GetParam(a.bm.췰춛()) != a.bm.춐())
						{
							this.AddBlock(a.bm.춺춹());

							this.SetValue(a.bm.췰츂(), a.bm.췥(), a.bm.췰췒());
							SetLanguage(paramLocCodeDoklad);
							this.AddBlock(a.bm.춺춣());
							this.SetValue(a.bm.췰춊(), a.bm.췥(), paramLocCodeDoklad);
							this.SetValue(a.bm.췰췲(), a.bm.췥(), cultureName);

							this.AddBlock(a.bm.췧춎());
							FillStrediskoFull();
							FillUzivatel();
							FillRidic(objRidic);
							FillObdobi(actDoklad.CAS_OD.ToLocalTime(), actDoklad.CAS_DO.ToLocalTime());
							this.AddBlock(a.bm.췰춈());
							#region CheckList
							// Each comparison marks the checklist item tied to that type value; a
							// TYP that matches none leaves every item unmarked.
							if (actDoklad.TYP == a.bm.췳춖())
							{
								this.SetValue(a.bm.췰춑(), a.bm.췥(), a.bm.춐());
							}
							if (actDoklad.TYP == a.bm.췳췟())
							{
								this.SetValue(a.bm.췰춞(), a.bm.췥(), a.bm.춐());
							}
							if (actDoklad.TYP == a.bm.췳췑())
							{
								this.SetValue(a.bm.췰충(), a.bm.췥(), a.bm.춐());
							}
							if (actDoklad.TYP == a.bm.췧췁())
							{
								this.SetValue(a.bm.췰췐(), a.bm.췥(), a.bm.춐());
							}
							if (actDoklad.TYP == a.bm.췧춨())
							{
								this.SetValue(a.bm.췰춿(), a.bm.췥(), a.bm.춐());
							}
							if (actDoklad.TYP == a.bm.췧출())
							{
								this.SetValue(a.bm.췰춋(), a.bm.췥(), a.bm.춐());
							}
							#endregion
							this.AddBlock(a.bm.췖췬());

							// Called last because CompleteDoklad may change actDoklad and the help
							// texts.
							FillPodpis(objCommander, objRidic, actDoklad);
						}
						else
						{
							this.AddBlock(a.bm.췰췀());

							this.SetValue(a.bm.췰츂(), a.bm.췥(), a.bm.췰춦());
							this.AddBlock(a.bm.춺춣());
							this.AddBlock(a.bm.췰췂());
							FillStredisko();
							FillUzivatel();
							FillRidic(objRidic);
							FillObdobi(actDoklad.CAS_OD.ToLocalTime(), actDoklad.CAS_DO.ToLocalTime());
							this.AddBlock(a.bm.췰췝());
							#region CheckList
							if (actDoklad.TYP == a.bm.췳춖())
							{
								this.SetValue(a.bm.췰춑(), a.bm.췥(), a.bm.춐());
							}
							if (actDoklad.TYP == a.bm.췳췟())
							{
								this.SetValue(a.bm.췰춞(), a.bm.췥(), a.bm.춐());
							}
							if (actDoklad.TYP == a.bm.췳췑())
							{
								this.SetValue(a.bm.췰충(), a.bm.췥(), a.bm.춐());
							}
							if (actDoklad.TYP == a.bm.췧췁())
							{
								this.SetValue(a.bm.췰췐(), a.bm.췥(), a.bm.춐());
							}
							if (actDoklad.TYP == a.bm.췧춨())
							{
								this.SetValue(a.bm.췰춿(), a.bm.췥(), a.bm.춐());
							}
							if (actDoklad.TYP == a.bm.췧출())
							{
								this.SetValue(a.bm.췰춋(), a.bm.췥(), a.bm.춐());
							}
							#endregion
							this.AddBlock(a.bm.췰췘());

							FillPodpis(objCommander, objRidic, actDoklad);
						}
					}
				}

				// Restores the language code saved at the start of the method.
				bbApp.Lng.LOC_CODE_CURRENT = loccode;
			}
		}

		/// <summary>
		/// First resets all eight language items to one value of the same property, then gives the
		/// item whose name equals s a different value and sets a flag on it. An empty s leaves
		/// every item reset.
		/// </summary>
		void SetLanguage(string s)
		{
			foreach (string nameLab in new string[] {
				a.bm.췳춟(), a.bm.췜춴(), a.bm.췳췞(), a.bm.췳췯(), a.bm.췳출(),
				a.bm.췳췁(), a.bm.췰췺(), a.bm.췰춓()
				})
			{
				this.SetValue(nameLab, a.bm.췰춢(), a.bm.췰췼());
			}

			if (s != string.Empty)
			{
				this.SetValue(s, a.bm.췰춢(), a.bm.췰췈());
				this.SetValue(s, a.bm.췰췙(), true);
			}
		}

		/// <summary>
		/// With a stredisko, the five fields show its record and their flag is false. Without one,
		/// the flag is true and the text comes from stored parameters, which ActiveItemClicked lets
		/// the user edit through XText.
		/// </summary>
		void FillStrediskoFull()
		{
			if (stredisko != null)
			{
				this.SetValue(a.bm.췰춲(), a.bm.췊(), false);
				this.SetValue(a.bm.췰춯(), a.bm.췊(), false);
				this.SetValue(a.bm.췰췉(), a.bm.췊(), false);
				this.SetValue(a.bm.췰췻(), a.bm.췊(), false);
				this.SetValue(a.bm.췰춠(), a.bm.췊(), false);

				this.SetValue(a.bm.췰춲(), a.bm.췥(), stredisko.NAZEV);
				// Street, PSC, city and STR_STAT are joined into one item, with the same separator
				// between each pair.
				this.SetValue(a.bm.췰춯(), a.bm.췥(),
					stredisko.ULICE + a.bm.췍() + stredisko.PSC + a.bm.췍()
						+ stredisko.MESTO + a.bm.췍() + stredisko.STR_STAT);
				this.SetValue(a.bm.췰췉(), a.bm.췥(), stredisko.TELEFON);
				this.SetValue(a.bm.췰췻(), a.bm.췥(), stredisko.FAX);
				this.SetValue(a.bm.췰춠(), a.bm.췥(), stredisko.EMAIL);
			}
			else
			{
				this.SetValue(a.bm.췰춲(), a.bm.췊(), true);
				this.SetValue(a.bm.췰춯(), a.bm.췊(), true);
				this.SetValue(a.bm.췰췉(), a.bm.췊(), true);
				this.SetValue(a.bm.췰췻(), a.bm.췊(), true);
				this.SetValue(a.bm.췰춠(), a.bm.췊(), true);

				this.SetValue(a.bm.췰춲(), a.bm.췥(),
					REPParams.GetParam(a.bm.췰춲()));
				// The address item reads its parameter key from a.bm.췰춏(), not from its own item
				// name; ActiveItemClicked edits that same key.
				this.SetValue(a.bm.췰춯(), a.bm.췥(),
					REPParams.GetParam(a.bm.췰춏()));
				this.SetValue(a.bm.췰췉(), a.bm.췥(),
					REPParams.GetParam(a.bm.췰췉()));
				this.SetValue(a.bm.췰췻(), a.bm.췥(),
					REPParams.GetParam(a.bm.췰췻()));
				this.SetValue(a.bm.췰춠(), a.bm.췥(),
					REPParams.GetParam(a.bm.췰춠()));
			}

			// Applied to the text set above, whichever source it came from.
			ReportHelper.MarkIfEmpty(this, new string[] {
				a.bm.췰춲(), a.bm.췰춯(), a.bm.췰췉(), a.bm.췰췻(), a.bm.췰춠() });

		}

		/// <summary>
		/// Works like FillStrediskoFull, except that STR_STAT goes into its own item and is not
		/// joined to the address.
		/// </summary>
		void FillStredisko()
		{
			if (stredisko != null)
			{
				this.SetValue(a.bm.췰춲(), a.bm.췊(), false);
				this.SetValue(a.bm.췰춯(), a.bm.췊(), false);
				this.SetValue(a.bm.췰춱(), a.bm.췊(), false);
				this.SetValue(a.bm.췰췉(), a.bm.췊(), false);
				this.SetValue(a.bm.췰췻(), a.bm.췊(), false);
				this.SetValue(a.bm.췰춠(), a.bm.췊(), false);

				this.SetValue(a.bm.췰춲(), a.bm.췥(), stredisko.NAZEV);
				this.SetValue(a.bm.췰춯(), a.bm.췥(), stredisko.ULICE
					+ a.bm.췍() + stredisko.PSC + a.bm.췍() + stredisko.MESTO);
				this.SetValue(a.bm.췰춱(), a.bm.췥(), stredisko.STR_STAT);
				this.SetValue(a.bm.췰췉(), a.bm.췥(), stredisko.TELEFON);
				this.SetValue(a.bm.췰췻(), a.bm.췥(), stredisko.FAX);
				this.SetValue(a.bm.췰춠(), a.bm.췥(), stredisko.EMAIL);
			}
			else
			{
				this.SetValue(a.bm.췰춲(), a.bm.췊(), true);
				this.SetValue(a.bm.췰춯(), a.bm.췊(), true);
				this.SetValue(a.bm.췰춱(), a.bm.췊(), true);
				this.SetValue(a.bm.췰췉(), a.bm.췊(), true);
				this.SetValue(a.bm.췰췻(), a.bm.췊(), true);
				this.SetValue(a.bm.췰춠(), a.bm.췊(), true);

				this.SetValue(a.bm.췰춲(), a.bm.췥(),
					REPParams.GetParam(a.bm.췰춲()));
				this.SetValue(a.bm.췰춯(), a.bm.췥(),
					REPParams.GetParam(a.bm.췰춏()));
				this.SetValue(a.bm.췰춱(), a.bm.췥(),
					REPParams.GetParam(a.bm.췰춱()));
				this.SetValue(a.bm.췰췉(), a.bm.췥(),
					REPParams.GetParam(a.bm.췰췉()));
				this.SetValue(a.bm.췰췻(), a.bm.췥(),
					REPParams.GetParam(a.bm.췰췻()));
				this.SetValue(a.bm.췰춠(), a.bm.췥(),
					REPParams.GetParam(a.bm.췰춠()));
			}

			ReportHelper.MarkIfEmpty(this, new string[] {
				a.bm.췰춲(), a.bm.췰춯(), a.bm.췰춱(), a.bm.췰췉(), a.bm.췰췻(), a.bm.췰춠() });
		}

		/// <summary>
		/// uzivatel must be non-null here; MakeReport ensures this before rendering.
		/// </summary>
		void FillUzivatel()
		{
			this.SetValue(a.bm.췰췕(), a.bm.췥(), uzivatel.STR_UZIVATEL);
			this.SetValue(a.bm.췥췝(), a.bm.췥(), uzivatel.POZICE);

			ReportHelper.MarkIfEmpty(this, new string[] { a.bm.췰췕(), a.bm.췥췝() });
		}

		/// <summary>
		/// Fills in the driver's name, birth date, identity number and start date. Dates outside
		/// the range described below are shown as empty text.
		/// </summary>
		void FillRidic(bbRIDIC myRidic)
		{
			this.SetValue(a.bm.축(), a.bm.췥(),
				myRidic.STR_RIDIC);

			// The birth date is shown only when it falls within the last 100 years and before
			// today; DateTime.MinValue, for example, gives empty text.
			if (myRidic.DATNAROZ > DateTime.Today.AddYears(-100) &&
				myRidic.DATNAROZ < DateTime.Today)
			{
				this.SetValue(a.bm.췰췵(), a.bm.췥(),
					Fmt.NearStartOfTheDay(myRidic.DATNAROZ)
					.ToString(a.bm.췰()));
			}
			else
			{
				this.SetValue(a.bm.췰췵(), a.bm.췥(), string.Empty);
			}

			// Both items receive the driver ID in a second property; the click handler builds the
			// override key from item.LockID plus the same suffix used below.
			this.SetValue(a.bm.췰춹(), a.bm.췖충(), myRidic.ID_RIDICI.ToString());
			this.SetValue(a.bm.췰춒(), a.bm.췖충(), myRidic.ID_RIDICI.ToString());
			// A stored override, keyed by the driver ID plus a suffix, takes precedence. Otherwise
			// the first non-empty value of CISLO_RP, CISLO_OP and CISLOPASU is used: for example,
			// an empty CISLO_RP with a filled CISLO_OP shows CISLO_OP.
			if (REPParams.GetParam(myRidic.ID_RIDICI.ToString() + a.bm.췰춘()) != string.Empty)
			{
				this.SetValue(a.bm.췰춹(), a.bm.췥(), REPParams.GetParam(myRidic.ID_RIDICI.ToString() + a.bm.췰춘()));
				// The second item is flagged only while an override exists; clicking it sets the
				// override to empty.
				this.SetValue(a.bm.췰춒(), a.bm.췊(), true);
			}
			else
			{
				this.SetValue(a.bm.췰춒(), a.bm.췊(), false);
				if (myRidic.CISLO_RP != string.Empty)
				{
					this.SetValue(a.bm.췰춹(), a.bm.췥(),
						myRidic.CISLO_RP);
				}
				else if (myRidic.CISLO_OP != string.Empty)
				{
					this.SetValue(a.bm.췰춹(), a.bm.췥(),
						myRidic.CISLO_OP);
				}
				else if (myRidic.CISLOPASU != string.Empty)
				{
					this.SetValue(a.bm.췰춹(), a.bm.췥(),
						myRidic.CISLOPASU);
				}
				else
				{
					this.SetValue(a.bm.췰춹(), a.bm.췥(), string.Empty);
				}
			}

			// Unlike the birth date, the start date may equal today.
			if (myRidic.DAT_NASTUPU > DateTime.Today.AddYears(-100) &&
				myRidic.DAT_NASTUPU <= DateTime.Today)
			{
				this.SetValue(a.bm.췰춐(), a.bm.췥(),
						Fmt.NearStartOfTheDay(myRidic.DAT_NASTUPU)
						.ToShortDateString());
			}
			else
			{
				this.SetValue(a.bm.췰춐(), a.bm.췥(), string.Empty);
			}

			ReportHelper.MarkIfEmpty(this, new string[] { a.bm.축(), a.bm.췰췵(),
				a.bm.췰춹(), a.bm.췰춐() });
		}

		/// <summary>
		/// Callers pass times already converted to local; each bound is written as a short time and
		/// as a date in one format.
		/// </summary>
		void FillObdobi(DateTime _obd_od, DateTime _obd_do)
		{
			this.SetValue(a.bm.췰춵(), a.bm.췥(),
				_obd_od.ToShortTimeString());
			this.SetValue(a.bm.췰츃(), a.bm.췥(),
				_obd_od.ToString(a.bm.췰()));
			this.SetValue(a.bm.췰췷(), a.bm.췥(),
				_obd_do.ToShortTimeString());
			this.SetValue(a.bm.췰췮(), a.bm.췥(),
				_obd_do.ToString(a.bm.췰()));
		}

		/// <summary>
		/// CompleteDoklad runs first because it may fill in the four fields that are written below.
		/// </summary>
		void FillPodpis(bbDBCommander commander, bbRIDIC myRidic, bbDOKLAD actDoklad)
		{
			CompleteDoklad(commander, actDoklad);

			this.SetValue(a.bm.췰췦(), a.bm.췥(),
				actDoklad.MISTO_VYTVORENI);
			this.SetValue(a.bm.췰춝(), a.bm.췥(),
				actDoklad.DAT_VYTVORENI.ToLocalTime().ToString(a.bm.췰()));
			this.GetValue(a.bm.췰춝(), a.bm.췰춢());
			this.SetValue(a.bm.췰춍(), a.bm.췥(),
				actDoklad.MISTO_PODPISU);
			this.SetValue(a.bm.췰췣(), a.bm.췥(),
				actDoklad.DAT_PODPISU.ToLocalTime().ToString(a.bm.췰()));


			ReportHelper.MarkIfEmpty(this, new string[] {
				a.bm.췰췦(), a.bm.췰춝(), a.bm.췰춍(), a.bm.췰췣() });
		}

		/// <summary>
		/// A place counts as missing when it is an empty string, and a date counts as missing when
		/// it is older than 100 years. The values filled in are written into actDoklad in memory,
		/// so they appear in the report even when they are not saved, and later redraws no longer
		/// treat those fields as missing. Fields that are missing and not filled get their item
		/// flagged along with a help text.
		/// </summary>
		void CompleteDoklad(bbDBCommander commander, bbDOKLAD actDoklad)
		{
			bool doplnenMistoVytvoreni = false;
			bool doplnenDatVytvoreni = false;
			bool doplnenMistoPodpisu = false;
			bool doplnenDatPodpisu = false;

			if (actDoklad.MISTO_VYTVORENI == string.Empty)
			{
				if (autoMistoVytvoreni)
				{
					if (stredisko != null)
					{
						// The stredisko city is used; if it is empty or there is no stredisko, the
						// field stays missing.
						actDoklad.MISTO_VYTVORENI = stredisko.MESTO;
					}
					else
					{
						actDoklad.MISTO_VYTVORENI = string.Empty;
					}

					if (actDoklad.MISTO_VYTVORENI != string.Empty)
					{
						doplnenMistoVytvoreni = true;
					}
					else
					{
						helpMistoVytvoreni = a.bm.췥춹();
						this.SetValue(a.bm.췰췩(), a.bm.췊(), true);
					}
				}
				else
				{
					helpMistoVytvoreni = a.bm.췥충();
					this.SetValue(a.bm.췰췩(), a.bm.췊(), true);
				}
			}
			if (actDoklad.DAT_VYTVORENI < DateTime.Today.AddYears(-100))
			{
				if (autoDatVytvoreni)
				{
					// If the period has not ended yet, the date becomes one minute after its local
					// end. For example, with CAS_DO at 18:00 local tomorrow, the date is 18:01
					// tomorrow. Otherwise the date becomes today at midnight.
					DateTime dt_Now = DateTime.Now;
					if (dt_Now < actDoklad.CAS_DO.ToLocalTime())
					{
						actDoklad.DAT_VYTVORENI = actDoklad.CAS_DO.ToLocalTime()
					.AddMinutes(1);
					}
					else
					{
						actDoklad.DAT_VYTVORENI = DateTime.Today;
					}

					doplnenDatVytvoreni = true;
				}
				else
				{
					helpDatVytvoreni = a.bm.췥충();
					this.SetValue(a.bm.췰췴(), a.bm.췊(), true);
				}
			}
			if (actDoklad.MISTO_PODPISU == string.Empty)
			{
				if (autoMistoPodpisu)
				{
					if (stredisko != null)
					{
						actDoklad.MISTO_PODPISU = stredisko.MESTO;
					}
					else
					{
						actDoklad.MISTO_PODPISU = string.Empty;
					}

					if (actDoklad.MISTO_PODPISU != string.Empty)
					{
						doplnenMistoPodpisu = true;
					}
					else
					{
						helpMistoPodpisu = a.bm.췥춹();
						this.SetValue(a.bm.췰췫(), a.bm.췊(), true);
					}
				}
				else
				{
					helpMistoPodpisu = a.bm.췥충();
					this.SetValue(a.bm.췰췫(), a.bm.췊(), true);
				}
			}
			if (actDoklad.DAT_PODPISU < DateTime.Today.AddYears(-100))
			{
				if (autoDatPodpisu)
				{
					DateTime dt_Now = DateTime.Now;
					if (dt_Now < actDoklad.CAS_DO.ToLocalTime())
					{
						actDoklad.DAT_PODPISU = actDoklad.CAS_DO.ToLocalTime()
					.AddMinutes(1);
					}
					else
					{
						actDoklad.DAT_PODPISU = DateTime.Today;
					}

					doplnenDatPodpisu = true;
				}
				else
				{
					helpDatPodpisu = a.bm.췥충();
					this.SetValue(a.bm.췰췋(), a.bm.췊(), true);
				}
			}

			// Filled values are saved only when the setting checked next allows it and the user
			// has edit rights; in that case each filled item is flagged and coloured green.
			// Otherwise the items are flagged with a different help text, depending on which of
			// the two conditions failed.
			if (doplnenMistoVytvoreni || doplnenDatVytvoreni ||
							doplnenMistoPodpisu || doplnenDatPodpisu)
			{
				if (global::춧.췾.췖())
				{
					if (bbPRAVA.PravoEditaceDokladu(appInfo))
					{
						commander.Update(actDoklad, true, bbDBUpdateMode.MarkDatChange);
						if (doplnenMistoVytvoreni)
						{
							this.SetValue(a.bm.췰췩(), a.bm.췊(), true);
							this.SetValue(a.bm.췰췩(), a.bm.췰췅(), Color.Green);
							helpMistoVytvoreni = a.bm.췥춯();
						}
						if (doplnenDatVytvoreni)
						{
							this.SetValue(a.bm.췰췴(), a.bm.췊(), true);
							this.SetValue(a.bm.췰췴(), a.bm.췰췅(), Color.Green);
							helpDatVytvoreni = a.bm.췥춯();
						}
						if (doplnenMistoPodpisu)
						{
							this.SetValue(a.bm.췰췫(), a.bm.췊(), true);
							this.SetValue(a.bm.췰췫(), a.bm.췰췅(), Color.Green);
							helpMistoPodpisu = a.bm.췥춯();
						}
						if (doplnenDatPodpisu)
						{
							this.SetValue(a.bm.췰췋(), a.bm.췊(), true);
							this.SetValue(a.bm.췰췋(), a.bm.췰췅(), Color.Green);
							helpDatPodpisu = a.bm.췥춯();
						}
					}
					else
					{
						if (doplnenMistoVytvoreni)
						{
							this.SetValue(a.bm.췰췩(), a.bm.췊(), true);
							helpMistoVytvoreni = a.bm.췥춊();
						}
						if (doplnenDatVytvoreni)
						{
							this.SetValue(a.bm.췰췴(), a.bm.췊(), true);
							helpDatVytvoreni = a.bm.췥춊();
						}
						if (doplnenMistoPodpisu)
						{
							this.SetValue(a.bm.췰췫(), a.bm.췊(), true);
							helpMistoPodpisu = a.bm.췥춊();
						}
						if (doplnenDatPodpisu)
						{
							this.SetValue(a.bm.췰췋(), a.bm.췊(), true);
							helpDatPodpisu = a.bm.췥춊();
						}
					}
				}
				else
				{
					if (doplnenMistoVytvoreni)
					{
						this.SetValue(a.bm.췰췩(), a.bm.췊(), true);
						helpMistoVytvoreni = a.bm.췥춒();
					}
					if (doplnenDatVytvoreni)
					{
						this.SetValue(a.bm.췰췴(), a.bm.췊(), true);
						helpDatVytvoreni = a.bm.췥춒();
					}
					if (doplnenMistoPodpisu)
					{
						this.SetValue(a.bm.췰췫(), a.bm.췊(), true);
						helpMistoPodpisu = a.bm.췥춒();
					}
					if (doplnenDatPodpisu)
					{
						this.SetValue(a.bm.췰췋(), a.bm.췊(), true);
						helpDatPodpisu = a.bm.췥춒();
					}
				}
			}

		}

		/// <summary>
		/// Only the one image name handled here returns an image; any other name returns null.
		/// </summary>
		public override Image GetImage(string name)
		{
			if (name == a.bm.춺춭())
			{
				return global::춧.춌.췡();
			}
			return null;
		}

		/// <summary>
		/// Opens an editor prefilled with the stored parameter and saves the text only when the
		/// user confirms with OK. It does not set skipUpdate, so the report redraws afterwards.
		/// </summary>
		public void XText(string name)
		{
			using (frmbbReportEditText frmText = new frmbbReportEditText(
				REPParams.GetParam(name)))
			{
				if (frmText.ShowDialog() == DialogResult.OK)
				{
					REPParams.SetParam(name, frmText.TEXT);
				}
			}
		}

		/// <summary>
		/// The checks are independent ifs, not else-ifs, so an item that matches more than one
		/// condition triggers each matching action. After handling, the report redraws unless a
		/// helper set skipUpdate, which is then cleared for the next click.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == a.bm.춺춙())
			{
				ReportHelper.ShowConfig(appInfo, a.bm.춫췮(), ref skipUpdate);
			}
			// Toggles the parameter that selects the layout in UpdateReport.
			if (item.Name == a.bm.췰츂())
			{
				ReportHelper.ToggleParam(appInfo, a.bm.췰춛());
			}
			if (item.Name == a.bm.췰춲())
			{
				XText(a.bm.췰춲());
			}
			if (item.Name == a.bm.췰춯())
			{
				XText(a.bm.췰춏());
			}
			if (item.Name == a.bm.췰췉())
			{
				XText(a.bm.췰췉());
			}
			if (item.Name == a.bm.췰췻())
			{
				XText(a.bm.췰췻());
			}
			if (item.Name == a.bm.췰춠())
			{
				XText(a.bm.췰춠());
			}
			// Edits the identity override for the driver whose ID is the item's LockID; the clear
			// action below empties the same key.
			if (item.Name == a.bm.췰춹())
			{
				rXXX.XText(appInfo, item.LockID + a.bm.췰춘());
			}
			if (item.Name == a.bm.췰춒())
			{
				REPParams.SetParam(item.LockID + a.bm.췰춘(), string.Empty);
			}
			// Matches the language items by LockID, not by name, and passes the item name, which
			// is the language code, to XLang.
			if (item.LockID == a.bm.췰췼())
			{
				r9XX.XLang(appInfo, a.bm.췰춾(), item.Name);
			}
			// Passes an empty code to XLang; UpdateReport then keeps the current language.
			if (item.Name == a.bm.췰춸())
			{
				r9XX.XLang(appInfo, a.bm.췰춾(), string.Empty);
			}
			if (item.Name == a.bm.췰춪())
			{
				rXXX.XHelp(a.bm.췥춈(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰췃())
			{
				rXXX.XHelp(a.bm.췥춿(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰취())
			{
				rXXX.XHelp(a.bm.췥췀(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰춉())
			{
				rXXX.XHelp(a.bm.췥췒(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰췬())
			{
				rXXX.XHelp(a.bm.췥춑(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰춬())
			{
				rXXX.XHelp(a.bm.췥췘(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰춰())
			{
				rXXX.XHelp(a.bm.췥췕(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰췤())
			{
				rXXX.XHelp(a.bm.췥췵(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰춗())
			{
				rXXX.XHelp(a.bm.췥춐(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰추())
			{
				rXXX.XHelp(a.bm.췥춦(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰츁())
			{
				rXXX.XHelp(a.bm.췥춵(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰췪())
			{
				rXXX.XHelp(a.bm.췥춲(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰춭())
			{
				rXXX.XHelp(a.bm.췥췷(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰춑())
			{
				rXXX.XHelp(a.bm.췥춨(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰춞())
			{
				rXXX.XHelp(a.bm.췥츀(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰충())
			{
				rXXX.XHelp(a.bm.췥췠(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰췐())
			{
				rXXX.XHelp(a.bm.췥춇(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰춿())
			{
				rXXX.XHelp(a.bm.췥췚(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰춋())
			{
				rXXX.XHelp(a.bm.췥춮(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰춙())
			{
				rXXX.XHelp(a.bm.췥췂(), ref skipUpdate);
			}
			if (item.Name == a.bm.췰췛())
			{
				rXXX.XHelp(a.bm.췥춞(), ref skipUpdate);
			}
			if (item.Name == a.bm.췎춧())
			{
				rXXX.XHelp(a.bm.췥춋(), ref skipUpdate);
			}
			if (item.Name == a.bm.췎췧())
			{
				rXXX.XHelp(a.bm.췥췦(), ref skipUpdate);
			}
			// The four items below show the help text that CompleteDoklad chose last for each
			// field.
			if (item.Name == a.bm.췰췩())
			{
				rXXX.XHelp(helpMistoVytvoreni, ref skipUpdate);
			}
			if (item.Name == a.bm.췰췴())
			{
				rXXX.XHelp(helpDatVytvoreni, ref skipUpdate);
			}
			if (item.Name == a.bm.췰췫())
			{
				rXXX.XHelp(helpMistoPodpisu, ref skipUpdate);
			}
			if (item.Name == a.bm.췰췋())
			{
				rXXX.XHelp(helpDatPodpisu, ref skipUpdate);
			}

			// Redraws using the parameters that the actions above may have changed.
			if (!skipUpdate)
			{
				UpdateReport();
			}
			else
			{
				skipUpdate = false;
			}
		}
	}
}
