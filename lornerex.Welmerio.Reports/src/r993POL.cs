/*
 * Builds an interactive report form from a template stored as a resource. The report is enabled
 * only for bbLng.CZ. MakeReport takes the parameter set and loads the owning user, the extra
 * users, the co-driver, the car and the trailer through one database commander. It seeds user text
 * once per driver record and then calls UpdateReport. UpdateReport reloads any of those records
 * whose ID changed or whose refresh flag is set, clears the document, and rebuilds it block by
 * block from the check record, the driver record and the users' Params. ActiveItemClicked turns a
 * clicked item name into a Params edit, a report event, a flag change or a help call, then
 * rebuilds unless lTisk was raised.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Xml.Serialization;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// The whole form is rebuilt from scratch by UpdateReport each time, so every value shown must
	/// be derivable from the loaded records and their Params rather than from earlier document
	/// state.
	/// </summary>
	public class r993POL : milaBexReport
	{
		/// <summary>
		/// Starts as an empty instance and is replaced by bbUZIVATEL.LoadByID in MakeReport, keyed
		/// by the check's ID_UZIVATEL.
		/// </summary>
		lornerex.Welmerio.Objects.bbUZIVATEL mOwner = new lornerex.Welmerio.Objects.bbUZIVATEL();

		/// <summary>
		/// The next four fields are copied from the milaBexReportParams in MakeReport. UpdateReport
		/// and ActiveItemClicked dereference them without null checks, except for the co-driver,
		/// car and trailer records.
		/// </summary>
		bbDBAppInfo mAppInfo = null;
		bbKONTROLA mKontrola = null;
		bbKONTROLARIDICI mKontrolaRidic = null;
		/// <summary>
		/// Co-driver record returned by r9XX.LoadCoDriver. It stays null when there is none, and
		/// UpdateCoDriver then blanks the co-driver items.
		/// </summary>
		lornerex.Welmerio.Objects.bbKONTROLARIDICI mKontrolaSpRidic = null;
		/// <summary>
		/// Car and trailer records may be null, in which case UpdateCar and UpdateTrailer write
		/// empty values instead of record data.
		/// </summary>
		bbKONTROLAVOZIDLA mKontrolaCar = null;
		bbKONTROLAVOZIDLA mKontrolaTrailer = null;
		bbDataIVRidic mKontrolaDriver = null;
		milaBexReportParams lReportParams = null;

		/// <summary>
		/// Either empty or REPLNG.strbodyPhysicalEntity. It is appended to block names and selects
		/// which set of items is filled, so it must be set before the Update* helpers run.
		/// </summary>
		string Text = string.Empty;
		/// <summary>
		/// Raised through ref by the XSet and XHelp calls in ActiveItemClicked. While true, the
		/// final UpdateReport of that click is skipped and the flag is reset.
		/// </summary>
		bool lTisk = false;
		/// <summary>
		/// The ID fields hold the co-driver, car and trailer IDs as last loaded through ref.
		/// UpdateReport compares them with the driver record's ID_KSPOLUJEZDEC, ID_KVOZIDLO and
		/// ID_KPRIVES to detect a change.
		/// </summary>
		long lIDKSPOLUJEZDEC = 0;
		long lIDKVOZIDLO = 0;
		long lIDKPRIVES = 0;
		/// <summary>
		/// ActiveItemClicked sets these flags, and the r9XX and rXXX helpers receive them by ref.
		/// UpdateReport reloads the matching record while a flag is set.
		/// </summary>
		bool lRefreshCoDriver = false;
		bool lRefreshCar = false;
		bool lRefreshTrailer = false;
		bool lRefreshUser = false;

		/// <summary>
		/// Additional users attached to the check. UpdateReport adds one strSpolKontrola block per
		/// element.
		/// </summary>
		lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL[] mKontrolaUser = null;
		/// <summary>
		/// User record whose Params supply the ipmederecknikontroluC text and other user-level
		/// values. It is reloaded via UpdateUser when lRefreshUser is set.
		/// </summary>
		lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL mKontrolaUserOwner = null;

		/// <summary>
		/// Both fields are passed by ref to rXXX.PrepareNorms on every rebuild. NormResults starts
		/// as an empty collection, while NormResult starts null.
		/// </summary>
		AetrResult NormResult = null;
		AetrResults NormResults = new AetrResults();

		/// <summary>
		/// Leaves Template unset. MakeReport loads it through UpdateLng, so this constructor is
		/// usable only when MakeReport follows.
		/// </summary>
		public r993POL() { }

		/// <summary>
		/// The lng argument is not read. The template is loaded immediately and loaded again in
		/// MakeReport.
		/// </summary>
		public r993POL(bbLng lng) : base()
		{
			this.UpdateLng();
		}

		/// <summary>
		/// Reloads the template from the embedded xr993POL resource and localizes it for this type.
		/// Running it at the start of MakeReport gives each report run a fresh template.
		/// </summary>
		private void UpdateLng()
		{
			this.Template = bbReportItemDocument.LoadFromResource(Properties.Resources.xr993POL);
			this.Template.Localize(this.GetType(), null);
		}

		/// <summary>
		/// ReportID also serves as the prefix of the driver-record Params key that marks first-time
		/// initialization in MakeReport.
		/// </summary>
		public override string ReportID { get { return REPLNG.strpolicejnikontrolaID; } }
		public override string ReportName { get { return REPLNG.strpolicejnikontrola; } }
		public override string ReportDescription { get { return REPLNG.strpolicejnikontroladesc; } }
		public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }
		public override string[] WorkGroups { get { return new string[] { bbWorkGroup.CONTROL }; } }
		public override System.Drawing.Image ReportIcon { get { return Properties.Resources.control; } }
		protected override bool LanguageEnabledCode(string language) { return (language == bbLng.CZ); }
		/// <summary>
		/// These are the four inputs MakeReport reads: Info, Kontrola, KontrolaRidici and
		/// DataDriver.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[] {
					milaBexReportParams.ReportParamType.AppInfo,
					milaBexReportParams.ReportParamType.Kontrola,
					milaBexReportParams.ReportParamType.KontrolaRidici,
					milaBexReportParams.ReportParamType.DataRidic
				};
			}
		}

		/// <summary>
		/// Entry point for a report run. It captures the parameters, reloads the template, loads
		/// related records, performs one-time text seeding, and then renders through UpdateReport.
		/// </summary>
		public override void MakeReport(milaBexReportParams reportparams)
		{
			this.mAppInfo = reportparams.Info;
			this.mKontrola = reportparams.Kontrola;
			this.mKontrolaDriver = reportparams.DataDriver;
			this.mKontrolaRidic = reportparams.KontrolaRidici;
			this.lReportParams = reportparams;

			this.UpdateLng();
			// One commander is shared by all loads and disposed when the block ends, so every
			// database read for the run happens inside this block.
			using (bbDBCommander dbcomm = mAppInfo.Database.CreateCommander())
			{
				mOwner = bbUZIVATEL.LoadByID(dbcomm, mKontrola.ID_UZIVATEL);

				mKontrolaUserOwner = r9XX.LoadUser(dbcomm, mKontrola);
				mKontrolaUser = bbKONTROLAUZIVATEL.Load(dbcomm, mKontrola.ID_KONTROLA, mKontrola.ID_UZIVATEL);

				// Each loader receives the matching ID field by ref. This lets UpdateReport later
				// compare the loaded ID with the driver record and skip a reload when nothing
				// changed.
				mKontrolaSpRidic = r9XX.LoadCoDriver(dbcomm,mKontrolaRidic,ref lIDKSPOLUJEZDEC);
				mKontrolaCar = r9XX.LoadCar(dbcomm, mKontrolaRidic, ref lIDKVOZIDLO);
				mKontrolaTrailer = r9XX.LoadTrailer(dbcomm, mKontrolaRidic, ref lIDKPRIVES);

			}
			// The marker key is ReportID plus REPLNG.Ridic and is stored on the driver record. The
			// first run for a driver record finds it empty, calls FirstInitText for the two user
			// keys, and writes REPLNG.ANO, so later runs skip the seeding.
			if (mKontrolaRidic.Params.GetString(ReportID + REPLNG.Ridic) == string.Empty)
			{
				r9XX.FirstInitText(mAppInfo,mKontrola,mKontrolaUserOwner,new string[] {REPLNG.ipmednicheckrv,REPLNG.ipmederecknikontroluC},ref lRefreshUser);
				mKontrolaRidic.Params.SetString(ReportID + REPLNG.Ridic, REPLNG.ANO);
			}

			UpdateReport();
		}

		/// <summary>
		/// Rebuilds the whole form. It also runs after almost every click. Reload steps come first
		/// so that the rendering below reads current records.
		/// </summary>
		public void UpdateReport()
		{
			// Set by a text or delete action on the user in ActiveItemClicked, or by
			// FirstInitText. UpdateUser receives both the record and the flag by ref.
			if (lRefreshUser)
			{
				r9XX.UpdateUser(mAppInfo, ref mKontrolaUserOwner, ref lRefreshUser);
			}

			// For each of the co-driver, car and trailer, the first block reacts to an ID change
			// on the driver record. The second block runs whenever the refresh flag is still set
			// after the first and a record is loaded. Example: clicking strspz sets lRefreshCar
			// while ID_KVOZIDLO is unchanged, so only the second UpdateCar call runs.
			if (lIDKSPOLUJEZDEC != mKontrolaRidic.ID_KSPOLUJEZDEC)
			{
				r9XX.UpdateCoDriver(mAppInfo, mKontrolaRidic, ref mKontrolaSpRidic, ref lIDKSPOLUJEZDEC, ref lRefreshCoDriver);
			}
			if (lRefreshCoDriver && mKontrolaSpRidic != null)
			{
				r9XX.UpdateCoDriver(mAppInfo, mKontrolaRidic, ref mKontrolaSpRidic, ref lIDKSPOLUJEZDEC, ref lRefreshCoDriver);
			}

			if (lIDKVOZIDLO != mKontrolaRidic.ID_KVOZIDLO)
			{
				r9XX.UpdateCar(mAppInfo, mKontrolaRidic, ref mKontrolaCar, ref lIDKVOZIDLO, ref lRefreshCar);
			}
			if (lRefreshCar && mKontrolaCar != null)
			{
				r9XX.UpdateCar(mAppInfo, mKontrolaRidic, ref mKontrolaCar, ref lIDKVOZIDLO, ref lRefreshCar);
			}

			if (lIDKPRIVES != mKontrolaRidic.ID_KPRIVES)
			{
				r9XX.UpdateTrailer(mAppInfo, mKontrolaRidic, ref mKontrolaTrailer, ref lIDKPRIVES, ref lRefreshTrailer);
			}
			if (lRefreshTrailer && mKontrolaTrailer != null)
			{
				r9XX.UpdateTrailer(mAppInfo, mKontrolaRidic, ref mKontrolaTrailer, ref lIDKPRIVES, ref lRefreshTrailer);
			}

			// Discards all blocks from the previous rendering, because every call below adds
			// blocks anew.
			this.Pages.ClearDocument();

			// Example of the selection: FIR_OSOBY_BOOL true with FIR_ZBOZI_BOOL false gives
			// strbodyPhysicalEntity. If FIR_ZBOZI_BOOL is also true, the later check resets Text
			// to empty, because the goods check runs second.
			if (mKontrola.FIR_OSOBY_BOOL)
			{
				this.Text = REPLNG.strbodyPhysicalEntity;
			}
			else
			{
				this.Text = string.Empty;
			}

			if (mKontrola.FIR_ZBOZI_BOOL)
			{
				this.Text = string.Empty;
			}

			// The first page block is chosen by appending Text, so the empty and the non-empty
			// variant use different template blocks.
			this.AddBlock(REPLNG.strPage + Text);
			UpdateTraffic();
			UpdateFirm();
			UpdateDriver();
			UpdateCoDriver();
			UpdateKon();
			UpdateCar();
			UpdateTrailer();

			// Fills NormResult and NormResults through ref from the driver data and the driver
			// record.
			rXXX.PrepareNorms(this, mKontrolaDriver, mKontrolaRidic, ref NormResult, ref NormResults);

			// Both message sets are limited to the driver record's CAS_OD to CAS_DO interval. They
			// are then used to preset checkbox items in the current Text variant.
			AetrMessages messagesOnce = rXXX.GetMessOnce(mKontrolaDriver.Aetr.Messages, mKontrolaRidic.CAS_OD, mKontrolaRidic.CAS_DO);
			AetrMessages messagesOnceUser = rXXX.GetMessOnceUser(mKontrolaDriver.Aetr, mKontrolaRidic.CAS_OD, mKontrolaRidic.CAS_DO);

			r9XX.UpdateCheckboxs(this, messagesOnce, mKontrolaRidic, Text);
			r9XX.UpdateCbxByMessUser(this, messagesOnceUser, mKontrolaRidic, Text);
			
			// Must run after the checkbox presets above, since it writes values for items from the
			// same driver record.
			UpdateCheckPG1();

			// Empty-Text variant: the control location comes from the check's Params, and the
			// remaining values come from the driver record.
			if (Text == string.Empty)
			{
				this.SetValue(REPLNG.umisteniKontrolyC, Fmt.FormV, mKontrola.Params.GetString(REPLNG.umisteniKontrolyC));
				UpdateTrailer();

				r9XX.SetValue(this, mKontrolaRidic, new string[]{ REPLNG.nejsousluzebnejakyhokoliekzaznamu00,
					REPLNG.dodatecnapoznamka,
					REPLNG.dodatecnapoznamkazaznam
				});

				rXXX.SetValue(this, mKontrolaRidic, new string[]{ 
					REPLNG.cbxVozidlopneumatikyvyhovujioprahodnenevykazujezjevneposkozen,
					REPLNG.cbxVozidlopneumatikyvyhovujiostatnivozidlaneexistujezadnezjevneamaterialniproblemysprovozemvozidla,
				});
			}
			else
			{
				// Non-empty variant: notes are taken from the check record's Params instead of the
				// driver record.
				r9XX.SetValue(this, mKontrola, new string[]{
					REPLNG.firemnipoznamkaC,
					REPLNG.firemnipoznamkaBoschC,
					REPLNG.dodatecnapoznamkaFO
				});
				// interlijekFO is written only when a value is stored, leaving the template's own
				// value otherwise.
				if (mKontrola.Params.GetString(REPLNG.interlijekFO) != string.Empty)
				{
					this.SetValue(REPLNG.interlijekFO, Fmt.FormV, mKontrola.Params.GetString(REPLNG.interlijekFO));
				}
			}
			// Closing block of the first page, chosen by Text in the same way as the opening
			// block.
			this.AddBlock(REPLNG.PageStrEnd + Text);

			// These items are filled for both variants after the closing block has been added.
			rXXX.SetValue(this, mKontrolaRidic, new string[]{ 
					REPLNG.NoPrestojkuCas,
					REPLNG.NoPrestojkuCasKBar,
					REPLNG.NoPrestojkuCasKFoto,
					REPLNG.NoPrestojkuCasameraPretlacna,
					REPLNG.NoPrestojkuCasStar,
					REPLNG.cbxjizdaaprestavkaproblemtisk,
					REPLNG.cbxjizdaaprestavkafoto,
					REPLNG.cbxjizdaaprestavkavolba,
					REPLNG.cbxjizdaaprestavkacasodjizdy,
					REPLNG.cbxjizdaaprestavkabylmimoprovoz
				});

			// Items filled only in the non-empty variant.
			if (Text != string.Empty)
			{
				rXXX.SetValue(this, mKontrolaRidic, new string[]{ 
					REPLNG.cbxVozidlopneumatikyvyhovujioprahodnenevykazujezjevneposkozen,
					REPLNG.cbxVozidlopneumatikyvyhovujiostatnivozidlaneexistujezadnezjevneamaterialniproblemysprovozemvozidla,
					REPLNG.pripadyZtizeneidentifikaceziskaniKotazenKodukaza,
					REPLNG.priZtizeneidentifikaceziskaniKopisik,
					REPLNG.zibytkoveidentifikaceZaznamuziskaniKlimi
				});
			}

			UpdateCheckPG2();

			// The signature text is read from the check record's Params, where a click on
			// signatureC stores it through XText.
			this.SetValue(REPLNG.signatureC, Fmt.FormV, mKontrola.Params.GetString(REPLNG.signatureC));


			r9XX.UserSet(this, mKontrolaUserOwner);
			r9XX.UserPersNumberSet(this, mKontrolaUserOwner);

			// DateTime.MinValue means no date is stored. The fallback shows the check time CAS,
			// converted to local time, with the checkbox off. A stored date is shown without
			// conversion and with the checkbox on.
			if (mKontrola.Params.GetDateTime(REPLNG.kdyJsemUplynulC) == DateTime.MinValue)
			{
				this.SetValue(REPLNG.kdyJsemUplynulC,Fmt.FormV,mKontrola.CAS.ToLocalTime().ToShortDateString());
				this.SetValue(REPLNG.cbkdyJsemUplynulC,Fmt.FormB,false);
			}
			else
			{
				this.SetValue(REPLNG.kdyJsemUplynulC, Fmt.FormV, mKontrola.Params.GetDateTime(REPLNG.kdyJsemUplynulC).ToShortDateString());
				this.SetValue(REPLNG.cbkdyJsemUplynulC,Fmt.FormB,true);
			}

			// Each additional user adds its own block with name and personal number, so three
			// users give three strSpolKontrola blocks. With none, no block is added.
			if (mKontrolaUser.Length > 0)
			{
				foreach (lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL kua in mKontrolaUser)
				{
					this.AddBlock(REPLNG.strSpolKontrola);
					this.SetValue(REPLNG.strjmenospolkontroly, Fmt.FormV, kua.STR_KONTROLAKONTROLAUZIVATEL);
					this.SetValue(REPLNG.strosobnicisloksp, Fmt.FormV, kua.OSOBNICISLO);
				}
			}

			// The end block and then the page break close the page. The note below is written only
			// after both.
			this.AddBlock(REPLNG.PageEnd);
			this.AddBlock(REPLNG.PageBrake);

			// The note is written only when stored, so an empty note leaves the template value.
			if (mKontrolaRidic.Params.GetString(REPLNG.Poznamka) != string.Empty)
			{
				this.SetValue(REPLNG.Poznamka, Fmt.FormV, mKontrolaRidic.Params.GetString(REPLNG.Poznamka));
			}
		}


		/// <summary>
		/// Maps two pairs of flags to text. Domestic and international together, or neither, show
		/// REPLNG.ignoruji. Own and foreign together, or neither, show DopVlastni, StrDPOMLomitko
		/// and DopCizi joined. Example: own true and foreign false shows only DopVlastni.
		/// </summary>
		public void UpdateTraffic()
		{
			if ((mKontrola.FIR_VNITROSTATNI_BOOL) && (mKontrola.FIR_MEZINARODNI_BOOL))
			{
				this.SetValue(REPLNG.donotdoprava, Fmt.FormV, REPLNG.ignoruji);
			}
			if ((mKontrola.FIR_VNITROSTATNI_BOOL) && (!mKontrola.FIR_MEZINARODNI_BOOL))
			{
				this.SetValue(REPLNG.donotdoprava, Fmt.FormV, REPLNG.DopVnitrostatni);
			}
			if ((!mKontrola.FIR_VNITROSTATNI_BOOL) && (mKontrola.FIR_MEZINARODNI_BOOL))
			{
				this.SetValue(REPLNG.donotdoprava, Fmt.FormV, REPLNG.DopMezinarodni);
			}
			if ((!mKontrola.FIR_VNITROSTATNI_BOOL) && (!mKontrola.FIR_MEZINARODNI_BOOL))
			{
				this.SetValue(REPLNG.donotdoprava, Fmt.FormV, REPLNG.ignoruji);
			}

			if ((mKontrola.FIR_VLASTNI_BOOL) && (mKontrola.FIR_CIZI_BOOL))
			{
				this.SetValue(REPLNG.donotdovozidlo, Fmt.FormV, REPLNG.DopVlastni + REPLNG.StrDPOMLomitko + REPLNG.DopCizi);
			}
			if ((mKontrola.FIR_VLASTNI_BOOL) && (!mKontrola.FIR_CIZI_BOOL))
			{
				this.SetValue(REPLNG.donotdovozidlo, Fmt.FormV, REPLNG.DopVlastni);
			}
			if ((!mKontrola.FIR_VLASTNI_BOOL) && (mKontrola.FIR_CIZI_BOOL))
			{
				this.SetValue(REPLNG.donotdovozidlo, Fmt.FormV, REPLNG.DopCizi);
			}
			if ((!mKontrola.FIR_VLASTNI_BOOL) && (!mKontrola.FIR_CIZI_BOOL))
			{
				this.SetValue(REPLNG.donotdovozidlo, Fmt.FormV, REPLNG.DopVlastni + REPLNG.StrDPOMLomitko + REPLNG.DopCizi);
			}

			// csfgd is written only when its combo has stored a value.
			if (mKontrola.Params.GetString(REPLNG.csfgd) != string.Empty)
			{
				this.SetValue(REPLNG.csfgd, Fmt.FormV, mKontrola.Params.GetString(REPLNG.csfgd));
			}
		}

		/// <summary>
		/// Address parts are passed as one array in street, city, postcode order, and the
		/// r9XX.SetValueTable overload writes them to the single strdopukz item.
		/// </summary>
		public void UpdateFirm()
		{
			this.SetValue(REPLNG.strdopnazev, Fmt.FormV, mKontrola.FRM_NAZEV);
			r9XX.SetValueTable(this, REPLNG.strdopukz, new string[] {
				mKontrola.FRM_ULICE,
				mKontrola.FRM_MESTO,
				mKontrola.FRM_PSC
			});
			r9XX.SetValueTable(this, REPLNG.strdopico, mKontrola.FRM_ICO_NOGUID);
			r9XX.SetValueTable(this, REPLNG.strdopicostat, mKontrola.FRM_STAT_STR);
		}

		/// <summary>
		/// Without a driver record, every driver item is blanked so that no value from an earlier
		/// rendering remains.
		/// </summary>
		public void UpdateDriver()
		{
			if (mKontrolaRidic != null)
			{
				// The name is built as first name, space, surname, space, PRIPIS, so an empty
				// PRIPIS leaves a trailing space.
				this.SetValue(REPLNG.strdopridic, Fmt.FormV, mKontrolaRidic.JMENO + REPLNG.StrSpace + mKontrolaRidic.PRIJMENI + REPLNG.StrSpace + mKontrolaRidic.PRIPIS);
				r9XX.SetValueTable(this, REPLNG.strdopridicadresa, new string[] {
					mKontrolaRidic.ULICE,
					mKontrolaRidic.MESTO,
					mKontrolaRidic.PSC
				});
				r9XX.SetValueTable(this, REPLNG.strdopridicicostat, mKontrolaRidic.STR_STAT);
				r9XX.SetValueTable(this, REPLNG.strdopridicrp, mKontrolaRidic.CISLO_RP);
				r9XX.SetValueTable(this, REPLNG.dopridicdatumarok, mKontrolaRidic.DATNAROZ);
			}
			else
			{
				this.SetValue(REPLNG.strdopridic, Fmt.FormV, string.Empty);
				r9XX.SetValueEmpty(this, new string[] { REPLNG.strdopridicadresa, REPLNG.strdopridicicostat, REPLNG.strdopridicrp });
				this.SetValue(REPLNG.dopridicdatumarok, Fmt.FormV, string.Empty);
			}
		}

		/// <summary>
		/// Mirrors UpdateDriver for the co-driver record, with its own item names, including the
		/// blanking when the record is null.
		/// </summary>
		public void UpdateCoDriver()
		{
			if (mKontrolaSpRidic != null)
			{
				this.SetValue(REPLNG.strdopspolridic, Fmt.FormV, mKontrolaSpRidic.JMENO + REPLNG.StrSpace + mKontrolaSpRidic.PRIJMENI + REPLNG.StrSpace + mKontrolaSpRidic.PRIPIS);
				r9XX.SetValueTable(this, REPLNG.strdopspolridicadresa, new string[] {
					mKontrolaSpRidic.ULICE,
					mKontrolaSpRidic.MESTO,
					mKontrolaSpRidic.PSC
				});
				r9XX.SetValueTable(this, REPLNG.strdopspolridicstat, mKontrolaSpRidic.STR_STAT);
				r9XX.SetValueTable(this, REPLNG.strdopspolridicrp, mKontrolaSpRidic.CISLO_RP);
				r9XX.SetValueTable(this, REPLNG.datumarokdopspolridic, mKontrolaSpRidic.DATNAROZ);
			}
			else
			{
				this.SetValue(REPLNG.strdopspolridic, Fmt.FormV, string.Empty);
				r9XX.SetValueEmpty(this,new string[] {
					REPLNG.strdopspolridicadresa,
					REPLNG.strdopspolridicstat,
					REPLNG.strdopspolridicrp
				});
				this.SetValue(REPLNG.datumarokdopspolridic, Fmt.FormV, string.Empty);
			}
		}

		/// <summary>
		/// Writes user, check and time items. It reads mKontrolaUserOwner.Params directly, so it
		/// relies on MakeReport having loaded that user.
		/// </summary>
		public void UpdateKon()
		{
			this.SetValue(REPLNG.ipmederecknikontroluC, Fmt.FormV, mKontrolaUserOwner.Params.GetString(REPLNG.ipmederecknikontroluC));
			this.SetValue(REPLNG.jmenoC, Fmt.FormV, mKontrola.CJ);
			this.SetValue(REPLNG.kodpoliceC, Fmt.FormV, mKontrola.Params.GetString(REPLNG.kodpoliceC));
			this.SetValue(REPLNG.cisloC, Fmt.FormV, mKontrola.Params.GetString(REPLNG.cisloC));

			// If kdyC is unset, the check time CAS in local time is split into a date (dajDMY) and
			// a time (dajHM), and cbhodin is off. A stored kdyC is formatted the same way without
			// local conversion, and cbhodin is on.
			if (mKontrola.Params.GetDateTime(REPLNG.kdyC) == DateTime.MinValue)
			{
				this.SetValue(REPLNG.strdni, Fmt.FormV, mKontrola.CAS.ToLocalTime().ToString(REPLNG.dajDMY));
				this.SetValue(REPLNG.kdyC, Fmt.FormV, mKontrola.CAS.ToLocalTime().ToString(REPLNG.dajHM));
				this.SetValue(REPLNG.cbhodin, Fmt.FormB, false);
			}
			else
			{
				this.SetValue(REPLNG.strdni, Fmt.FormV, mKontrola.Params.GetDateTime(REPLNG.kdyC).ToString(REPLNG.dajDMY));
				this.SetValue(REPLNG.kdyC, Fmt.FormV, mKontrola.Params.GetDateTime(REPLNG.kdyC).ToString(REPLNG.dajHM));
				this.SetValue(REPLNG.cbhodin, Fmt.FormB, true);
			}
			this.SetValue(REPLNG.UmistnitkontrolyC, Fmt.FormV, mKontrola.MISTO_KONTROLY);
			// The checked interval is shown as CAS_OD in local time formatted with dajDM, then
			// StrPomlcka, then Fmt.GetCheckTo of CAS_DO in local time.
			this.SetValue(REPLNG.kontroladneC, Fmt.FormV, mKontrolaRidic.CAS_OD.ToLocalTime().ToString(REPLNG.dajDM) + REPLNG.StrPomlcka + Fmt.GetCheckTo(mKontrolaRidic.CAS_DO.ToLocalTime()));
		}

		/// <summary>
		/// With a car record, the production item shows the ROKVYR year when no DatVyroby date is
		/// stored, otherwise the stored short date. cbDatVyroby reflects which source was used.
		/// </summary>
		public void UpdateCar()
		{
			if (mKontrolaCar != null)
			{
				this.SetValue(REPLNG.strspz, Fmt.FormV, mKontrolaCar.SPZ);
				r9XX.SetValueTable(this, REPLNG.strznacka, mKontrolaCar.ZNACKA + REPLNG.StrSpace + mKontrolaCar.TYP);
				r9XX.SetValueTable(this, REPLNG.strdskategorie, bbSTAT.STR_STAT(mKontrolaCar.STATEVID));

				if (mKontrolaCar.Params.GetDateTime(REPLNG.DatVyroby) == DateTime.MinValue)
				{
					this.SetValue(REPLNG.strdatvyroby, Fmt.FormV, mKontrolaCar.ROKVYR.ToString());
					this.SetValue(REPLNG.cbDatVyroby, Fmt.FormB, false);
				}
				else
				{
					this.SetValue(REPLNG.strdatvyroby, Fmt.FormV, mKontrolaCar.Params.GetDateTime(REPLNG.DatVyroby).ToShortDateString());
					this.SetValue(REPLNG.cbDatVyroby, Fmt.FormB, true);
				}

				r9XX.SetValueTable(this, REPLNG.strdmnhmotn, mKontrolaCar.HMOTNOST);
				r9XX.SetValueTable(this, REPLNG.strdtydalekospojite, mKontrolaCar.STR_TACHOGRAF);

				// Only in the non-empty Text variant: the item named csozcskuspchkotbljznakemn
				// shows the car Params value stored under the longer key ending in cdka, and its
				// boolean is set on.
				if (Text != string.Empty)
				{
					this.SetValue(REPLNG.csozcskuspchkotbljznakemn, Fmt.FormV, mKontrolaCar.Params.GetString(REPLNG.csozcskuspchkotbljznakemncdka).ToString());
					this.SetValue(REPLNG.csozcskuspchkotbljznakemn, Fmt.FormB, true);
				}
			}
			else
			{
				// Without a car, all car items are blanked and both the production item and its
				// checkbox get a false boolean.
				this.SetValue(REPLNG.strspz, Fmt.FormV, string.Empty);
				r9XX.SetValueEmpty(this, new string[] {
					REPLNG.strznacka,
					REPLNG.strdskategorie,
					REPLNG.strdatvyroby,
					REPLNG.strdmnhmotn
				});
				r9XX.SetValueEmpty(this, REPLNG.strdtydalekospojite);

				this.SetValue(REPLNG.strdatvyroby, Fmt.FormB, false);
				this.SetValue(REPLNG.cbDatVyroby, Fmt.FormB, false);

				if (Text != string.Empty)
				{
					this.SetValue(REPLNG.csozcskuspchkotbljznakemn, Fmt.FormV, string.Empty);
					this.SetValue(REPLNG.csozcskuspchkotbljznakemn, Fmt.FormB, false);
				}
			}
		}

		/// <summary>
		/// Fills trailer items from mKontrolaTrailer, or blanks them when no trailer is loaded.
		/// </summary>
		public void UpdateTrailer()
		{
            if (mKontrolaTrailer != null)
            {
                this.SetValue(REPLNG.strdsoupravavozidlspz, Fmt.FormV, mKontrolaTrailer.SPZ);
                r9XX.SetValueTable(this, REPLNG.dsoupravavozidlmnty, mKontrolaTrailer.STATEVID_STR);
                r9XX.SetValueTable(this, REPLNG.dsoupravavozidlprvkycislohmotn, mKontrolaTrailer.HMOTNOST);
                // Brand and type are passed as an array with REPLNG.StrSpace as separator, through
                // the rXXX overload rather than r9XX.
                rXXX.SetValueTable(this, REPLNG.dsoupravavozidlprvkyzelezacestn, new string[] { mKontrolaTrailer.ZNACKA, mKontrolaTrailer.TYP }, REPLNG.StrSpace);
            }
            else
            {
                this.SetValue(REPLNG.strdsoupravavozidlspz, Fmt.FormV, string.Empty);
                r9XX.SetValueEmpty(this, new string[] {
                    REPLNG.dsoupravavozidlmnty,
                    REPLNG.dsoupravavozidlprvkycislohmotn,
                    REPLNG.dsoupravavozidlprvkyzelezacestn
                });
            }
		}

		/// <summary>
		/// Copies stored checkbox and text values of the first page from the driver record. The
		/// lists after the common groups depend on Text, matching the block variant added in
		/// UpdateReport.
		/// </summary>
		public void UpdateCheckPG1()
		{
			r9XX.SetValue(this, mKontrolaRidic, new string[] {
				REPLNG.jizdatudyjizdadopovolena,
				REPLNG.jizdadopsekundy,
				REPLNG.odjezdslevitkoast
			});
			r9XX.SetValue(this, mKontrolaRidic, new string[] { 
				REPLNG.souhrnpisemneinfoojizdachvykonpracprohlasenyoridici,
				REPLNG.souhrnpisemnyvykonprovedensvavozidlem
			});
			r9XX.SetValue(this, mKontrolaRidic, new string[] { 
				REPLNG.prerusovanijizdy00,
				REPLNG.prekryvanijiznazadnezaznamy00,
				REPLNG.nejsousluzebnejakyhokoliekzaznamu00
			});
			r9XX.SetValue(this, mKontrolaRidic, new string[] {
				REPLNG.denniidentifZaznam,
				REPLNG.maloZapisuvektivitach,
				REPLNG.chybejiceZaznamyoOdpocikulturu,
				REPLNG.jissezneplatnilaPodpokuKodkeMistnimu,
				REPLNG.jizdaseznemofoVektivitachnapistporuseniPredpisu,
				REPLNG.odmenjizdazpuszsebezapis,
				REPLNG.uvedeundatumrocisnistkazdyZaznam
			});
			r9XX.SetValue(this, mKontrolaRidic, new string[] {
				REPLNG.denniidentifZaznam,
				REPLNG.maloZapisuvektivitach,
				REPLNG.chybejiceZaznamyoOdpocikulturu,
				REPLNG.jissezneplatnilaPodpokuKodkeMistnimu,
				REPLNG.jizdaseznemofoVektivitachnapistporuseniPredpisu,
				REPLNG.odmenjizdazpuszsebezapis,
				REPLNG.uvedeundatumrocisnistkazdyZaznam
			});
			if (Text == string.Empty)
			{
				r9XX.SetValue(this, mKontrolaRidic, new string[]{
					REPLNG.dodatecnapoznamka,
					REPLNG.cbxPouzitidoba0312hodinpripouzitiostatnich,
					REPLNG.dodatecnapoznamkazaznam
				});
				r9XX.SetValue(this, mKontrolaRidic, new string[] {
					REPLNG.cbxPouzitcoklivnitrostatni,
					REPLNG.cbxVozidlopneumatikyvyhovujioprahodnenevykazujezjevneposkozen,
					REPLNG.cbxPouzitiidobaaktivniztizenihodinpripouzitiostatnich,
					REPLNG.cbxVytiskncistkynavaznedilcimpripouzitidenniho,
					REPLNG.cbxVytiskncistkynavazednedilcimpripouzitiidenniho,
					REPLNG.cbxVytisknsouhrnduvprubehcinnosti,
					REPLNG.cbxVytisksouhrnduvprubehcinnosti,
					REPLNG.cbxvytisknsouhrnonastrojilecudpripouzitidenniho,
					REPLNG.cbxJinyponecistkynavaznednulci,
					REPLNG.cbxJinyponecistkynavazedN0,
					REPLNG.cbxJinynedosladekzaruceniSysPripouzitiDenniho,
					REPLNG.cbxJinynedosladekzaruceniSyspripouzitiidenniho,
					REPLNG.cbxJinyulozenicistkynackonnectbloku,
					REPLNG.cbxJinyulozenicistkynackonnectbloku00,
					REPLNG.cbxVozidlopneumatikyvyhovujiostatnivozidlaneexistujezadnezjevneamaterialniproblemysprovozemvozidla,
					REPLNG.cbxidentifikacnichudajzamestnanceaplozceudaju
				});
			}
			else
			{
				r9XX.SetValue(this, mKontrolaRidic, new string[] {
					REPLNG.cbxPouzitcoklivFOmezinarodni
				});
				r9XX.SetValue(this, mKontrolaRidic, new string[]{
					REPLNG.doplnVozidlopneumatikyvyhovujiopahrodopravniho,
					REPLNG.doplnOstatnivozidlaexistujeprovozem,
					REPLNG.chcnNza1sazdnzacakvence,
					REPLNG.sbqdoklad_FO,
					REPLNG.sbqlatkyznacka_FO,
					REPLNG.sbqtypprovede_FO,
					REPLNG.sbqdokpripnavoz_FO,
					REPLNG.sbqkapacit_FO,
					REPLNG.sbqnazevfirma_FO,
					REPLNG.sbqico_FO,
					REPLNG.sbqsidlo_FO,
					REPLNG.sbqstat_FO,
					REPLNG.sbqpocetsedad_FO,
					REPLNG.sbqopravneni_FO,
					REPLNG.sbqupln_FO
				});
			}
		}

		/// <summary>
		/// Fills items on the second page from the driver record and an error text computed for it.
		/// </summary>
		public void UpdateCheckPG2()
		{
			r9XX.SetValue(this, mKontrolaRidic, new string[] {
				REPLNG.setkreportystazacoalsospravnostgarni,
				REPLNG.setkrecordohlasene,
				REPLNG.cbxdohlaseneSdnKz
			});
			string errText = string.Empty;
			// If the loaded error text is not blank after trimming, the item shows the resource
			// prefix, a space, the error text, REPLNG.sqafcie and the stored note. Otherwise only
			// the stored note is shown, and only when it is non-empty.
			errText = bbUNKact.LoadErr(this.mKontrolaRidic);
			if (errText.Trim() != string.Empty)
			{
				this.SetValue(REPLNG.dopepokytyzprqqkarty, Fmt.FormV, Properties.Resources.pepokytyzconst + REPLNG.StrSpace + errText + REPLNG.sqafcie + mKontrolaRidic.Params.GetString(REPLNG.dopepokytyzprqqkarty));
			}
			else
			{
				if (mKontrolaRidic.Params.GetString(REPLNG.dopepokytyzprqqkarty) != string.Empty)
				{
					this.SetValue(REPLNG.dopepokytyzprqqkarty, Fmt.FormV, mKontrolaRidic.Params.GetString(REPLNG.dopepokytyzprqqkarty));
				}
			}
			if (mKontrolaRidic.Params.GetString(REPLNG.result) != string.Empty)
			{
				this.SetValue(REPLNG.result, Fmt.FormV, mKontrolaRidic.Params.GetString(REPLNG.result));
			}
			// The empty variant fills only chtenidatovhozaznamudat. The other variant fills the
			// longer checkbox list that UpdateCheckPG1 handles for the empty variant.
			if (Text == string.Empty)
			{
				r9XX.SetValue(this, mKontrolaRidic, new string[] {
					REPLNG.chtenidatovhozaznamudat
				});
			}
			else
			{
				r9XX.SetValue(this, mKontrolaRidic, new string[] {
					REPLNG.cbxPouzitcoklivnitrostatni,
					REPLNG.cbxVozidlopneumatikyvyhovujioprahodnenevykazujezjevneposkozen,
					REPLNG.cbxPouzitiidobaaktivniztizenihodinpripouzitiostatnich,
					REPLNG.cbxVytiskncistkynavaznedilcimpripouzitidenniho,
					REPLNG.cbxVytiskncistkynavazednedilcimpripouzitiidenniho,
					REPLNG.cbxVytisknsouhrnduvprubehcinnosti,
					REPLNG.cbxVytisksouhrnduvprubehcinnosti,
					REPLNG.cbxvytisknsouhrnonastrojilecudpripouzitidenniho,
					REPLNG.cbxJinyponecistkynavaznednulci,
					REPLNG.cbxJinyponecistkynavazedN0,
					REPLNG.cbxJinynedosladekzaruceniSysPripouzitiDenniho,
					REPLNG.cbxJinynedosladekzaruceniSyspripouzitiidenniho,
					REPLNG.cbxJinyulozenicistkynackonnectbloku,
					REPLNG.cbxJinyulozenicistkynackonnectbloku00,
					REPLNG.cbxidentifikacnichudajzamestnanceaplozceudaju
				});
			}
		}

		/// <summary>
		/// Every item test below is a separate if, not else-if, so an item matching several names
		/// runs each matching action in order. The method ends with a rebuild unless lTisk was
		/// raised by a set or help action during this click.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			// The first group raises report events named after the section. The co-driver, car and
			// trailer groups also set their refresh flag, so the closing UpdateReport reloads the
			// loaded record.
			if ((item.Name == REPLNG.strdopnazev) || (item.Name == REPLNG.strdopukz))
			{
				this.DoReportEvent(REPLNG.StrDopolni, null);
			}
			if ((item.Name == REPLNG.strdopridic) || (item.Name == REPLNG.strdopridicrp) || (item.Name == REPLNG.strdopridicicostat) || (item.Name == REPLNG.strdopridicadresa) || (item.Name == REPLNG.dopridicdatumarok))
			{
				this.DoReportEvent(REPLNG.StrDopDriver, null);
			}
			if ((item.Name == REPLNG.strdopspolridic) || (item.Name == REPLNG.strdopspolridicrp) || (item.Name == REPLNG.strdopspolridicstat) || (item.Name == REPLNG.strdopspolridicadresa) || (item.Name == REPLNG.datumarokdopspolridic))
			{
				this.DoReportEvent(REPLNG.StrDopSpolRidic, null);
				this.lRefreshCoDriver = true;
			}
			if ((item.Name == REPLNG.strspz) || (item.Name == REPLNG.strdskategorie) || (item.Name == REPLNG.strdmnhmotn) || (item.Name == REPLNG.strdtydalekospojite) || (item.Name == REPLNG.strznacka))
			{
				this.DoReportEvent(REPLNG.StrDopCar, null);
				this.lRefreshCar = true;
			}
			if ((item.Name == REPLNG.strdsoupravavozidlspz) || (item.Name == REPLNG.dsoupravavozidlmnty) || (item.Name == REPLNG.dsoupravavozidlprvkycislohmotn) || (item.Name == REPLNG.dsoupravavozidlprvkyzelezacestn))
			{
				this.DoReportEvent(REPLNG.StrDopTrailer, null);
				this.lRefreshTrailer = true;
			}

			if (item.Name == REPLNG.UmistnitkontrolyC)
			{
				this.DoReportEvent(REPLNG.statrdatumcas, null);
			}
			if (item.Name == REPLNG.jmenoC)
			{
				this.DoReportEvent(REPLNG.StrDopKontrola, null);
			}
			// Stamps kdyC with the current local time, which UpdateKon then shows with cbhodin on.
			if (item.Name == REPLNG.strdobacontroly)
			{
				mKontrola.Params.SetDateTime(REPLNG.kdyC, DateTime.Now);
			}

			// Compared by LockID, not Name, so any item carrying this lock ID opens the date edit
			// in dajDMYHM format.
			if (item.LockID == REPLNG.kdyC)
			{
				r9XX.XDate(mKontrola, item.LockID, REPLNG.dajDMYHM);
			}

			// Clearing kdyC makes UpdateKon fall back to the check time CAS with cbhodin off.
			if (item.Name == REPLNG.cbhodin)
			{
				r9XX.XDateClear(mKontrola, REPLNG.kdyC);
			}
			// Text stored on the user record goes through the database helper, which takes
			// lRefreshUser by ref for the reload in UpdateReport.
			if (item.Name == REPLNG.ipmederecknikontroluC)
			{
				rXXX.XTextDB(mAppInfo, mKontrolaUserOwner, item.Name, ref lRefreshUser);
			}
			// The production date is kept in the car's Params under DatVyroby. The set and clear
			// calls both pass lRefreshCar, so UpdateCar then shows the stored date or the ROKVYR
			// year.
			if (item.Name == REPLNG.strdatvyroby)
			{
				rXXX.XDateDB(mAppInfo,mKontrolaCar,REPLNG.DatVyroby, ref lRefreshCar);
			}
			if (item.Name == REPLNG.cbDatVyroby)
			{
				rXXX.XDateDBClear(mAppInfo, mKontrolaCar, REPLNG.DatVyroby, ref lRefreshCar);
			}
			if (item.Name == REPLNG.cisloC)
			{
				rXXX.XText(mKontrola, item.Name);
			}
			if (item.Name == REPLNG.umisteniKontrolyC)
			{
				rXXX.XText(mKontrola, item.Name);
			}
			if (item.Name == REPLNG.kodpoliceC)
			{
				rXXX.XText(mKontrola, item.Name);
			}
			if (item.Name == REPLNG.firemnipoznamkaC)
			{
				rXXX.XText(mKontrola, item.Name);
			}
			if (item.Name == REPLNG.firemnipoznamkaBoschC)
			{
				rXXX.XText(mKontrola, item.Name);
			}
			if (item.Name == REPLNG.dodatecnapoznamkaFO)
			{
				rXXX.XText(mKontrola, item.Name);
			}
			// The item name differs from the stored key. The value is saved on the car under the
			// cdka-suffixed key that UpdateCar reads.
			if (item.Name == REPLNG.csozcskuspchkotbljznakemn)
			{
				rXXX.XTextDB(mAppInfo, mKontrolaCar, REPLNG.csozcskuspchkotbljznakemncdka, ref lRefreshCar);
			}
			if (item.Name == REPLNG.cszjiskvplsmpojistenjejeho)
			{
				rXXX.XText(mKontrola, item.Name);
			}
			if (item.Name == REPLNG.cszjiskvplsmpojistenjejehocs)
			{
				rXXX.XText(mKontrola, item.Name);
			}
			if (item.Name == REPLNG.cszjiskvplsmpojistenjecesk)
			{
				rXXX.XText(mKontrola, item.Name);
			}
			if (item.Name == REPLNG.cszjiskvplsmpojistenjeanglj)
			{
				rXXX.XText(mKontrola, item.Name);
			}
			// These two items set the goods and persons flags as exclusive opposites. On the next
			// rebuild, goods gives an empty Text and persons gives strbodyPhysicalEntity.
			if (item.Name == REPLNG.strdopzbozi)
			{
				mKontrola.FIR_ZBOZI_BOOL = true;
				mKontrola.FIR_OSOBY_BOOL = false;
			}
			if (item.Name == REPLNG.strdoposoby)
			{
				mKontrola.FIR_OSOBY_BOOL = true;
				mKontrola.FIR_ZBOZI_BOOL = false;
			}
			// After the combo choice, exactly one of the two flags is set. Only a value equal to
			// DopVnitrostatni sets domestic. Any other stored value, including empty, sets
			// international.
			if (item.Name == REPLNG.donotdoprava)
			{
				r9XX.XCombo(mKontrola, item.Name, new string[] {
					REPLNG.DopVnitrostatni,
					REPLNG.DopMezinarodni
				});
				if (mKontrola.Params.GetString(REPLNG.donotdoprava) == REPLNG.DopVnitrostatni)
				{
					mKontrola.FIR_VNITROSTATNI_BOOL = true;
					mKontrola.FIR_MEZINARODNI_BOOL = false;
				}
				else
				{
					mKontrola.FIR_MEZINARODNI_BOOL = true;
					mKontrola.FIR_VNITROSTATNI_BOOL = false;
				}
			}
			// Writes the string fields FIR_VLASTNI and FIR_CIZI with REPLNG.anobr and REPLNG.nebr,
			// not the _BOOL properties that UpdateTraffic reads. Only the exact DopVlastni value
			// selects own.
			if (item.Name == REPLNG.donotdovozidlo)
			{
				r9XX.XCombo(mKontrola, item.Name, new string[] { 
					REPLNG.DopVlastni,
					REPLNG.DopCizi
				});
				if (mKontrola.Params.GetString(REPLNG.donotdovozidlo) == REPLNG.DopVlastni)
				{
					mKontrola.FIR_VLASTNI = REPLNG.anobr;
					mKontrola.FIR_CIZI = REPLNG.nebr;
				}
				else
				{
					mKontrola.FIR_VLASTNI = REPLNG.nebr;
					mKontrola.FIR_CIZI = REPLNG.anobr;
				}
			}

			// Combo with four choices stored in the check's Params. UpdateReport shows it only in
			// the non-empty Text variant and only when it is set.
			if (item.Name == REPLNG.interlijekFO)
			{
				r9XX.XCombo(mKontrola, item.Name, new string[] {
					REPLNG.strAutoprmrtbtrFO, 
					REPLNG.strAutoprmctFO, 
					REPLNG.strAutoprmzkzastbFO,
					REPLNG.strAutoprmnprmrtvFO
				});
			}

			if (item.Name == REPLNG.csfgd)
			{
				r9XX.XCombo(mKontrola, item.Name, new string[] {
					REPLNG.cbxPouzitcolkVmrceno,
					REPLNG.cbxPouzitcolkVmrdejzapsten
				});
			}
			// The checkbox items below toggle their stored value on the driver record under the
			// item's own name. UpdateCheckPG1, UpdateCheckPG2 and the SetValue lists in
			// UpdateReport read these values back.
			if (item.Name == REPLNG.jizdatudyjizdadopovolena)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.jizdadopsekundy)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.odjezdslevitkoast)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxPouzitcoklivFOmezinarodni)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxPouzitcoklivFOmezinarodni00)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.souhrnpisemneinfoojizdachvykonpracprohlasenyoridici)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.souhrnpisemnyvykonprovedensvavozidlem)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.prerusovanijizdy00)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.prekryvanijiznazadnezaznamy00)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.nejsousluzebnejakyhokoliekzaznamu00)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.dodatecnapoznamka)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxPouzitidoba0312hodinpripouzitiostatnich)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.dodatecnapoznamkazaznam)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.komefuncisnistka)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.denniidentifZaznam)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.maloZapisuvektivitach)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.chybejiceZaznamyoOdpocikulturu)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.jissezneplatnilaPodpokuKodkeMistnimu)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.jizdaseznemofoVektivitachnapistporuseniPredpisu)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.odmenjizdazpuszsebezapis)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.uvedeundatumrocisnistkazdyZaznam)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxPouzitcoklivnitrostatni)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxVozidlopneumatikyvyhovujioprahodnenevykazujezjevneposkozen)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxPouzitiidobaaktivniztizenihodinpripouzitiostatnich)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxVytiskncistkynavaznedilcimpripouzitidenniho)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxVytiskncistkynavazednedilcimpripouzitiidenniho)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxVytisknsouhrnduvprubehcinnosti)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxVytisksouhrnduvprubehcinnosti)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxvytisknsouhrnonastrojilecudpripouzitidenniho)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxJinyponecistkynavaznednulci)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxJinyponecistkynavazedN0)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxJinynedosladekzaruceniSysPripouzitiDenniho)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxJinynedosladekzaruceniSyspripouzitiidenniho)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxJinyulozenicistkynackonnectbloku)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxJinyulozenicistkynackonnectbloku00)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxVozidlopneumatikyvyhovujiostatnivozidlaneexistujezadnezjevneamaterialniproblemysprovozemvozidla)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxidentifikacnichudajzamestnanceaplozceudaju)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxdohlaseneSdnKz)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxPrenestKartuDoVoz)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.NoPrestojkuCas)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.NoPrestojkuCasKBar)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.NoPrestojkuCasKFoto)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.NoPrestojkuCasameraPretlacna)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.pripadyZtizeneidentifikaceziskaniKotazenKodukaza)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			// These four items use r9XX.XCheckErr instead of rXXX.XCheck, still keyed by the item
			// name on the driver record.
			if (item.Name == REPLNG.NoPrestojkuCasStar)
			{
				r9XX.XCheckErr(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxjizdaaprestavkaproblemtisk)
			{
				r9XX.XCheckErr(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.priZtizeneidentifikaceziskaniKopisik)
			{
				r9XX.XCheckErr(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.pripadyZtizenaIdentifikaceZaznamukopiepro)
			{
				r9XX.XCheckErr(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxjizdaaprestavkafoto)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxjizdaaprestavkavolba)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxjizdaaprestavkacasodjizdy)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.cbxjizdaaprestavkabylmimoprovoz)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.zibytkoveidentifikaceZaznamuziskaniKlimi)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.priadyZtizeneidentifikaceKopiepro)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.doplnVozidlopneumatikyvyhovujiopahrodopravniho)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.doplnOstatnivozidlaexistujeprovozem)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.chcnNza1sazdnzacakvence)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.sbqdoklad_FO)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.sbqlatkyznacka_FO)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.sbqtyp_FO)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.sbqtypprovede_FO)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.sbqdokpripnavoz_FO)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.sbqkapacit_FO)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.sbqnazevfirma_FO)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.sbqico_FO)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.sbqsidlo_FO)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.sbqstat_FO)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.sbqpocetsedad_FO)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.sbqopravneni_FO)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.sbqupln_FO)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.setkreportystazacoalsospravnostgarni)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.setkrecordohlasene)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			// Free text for these items is stored on the driver record, which UpdateCheckPG2 and
			// the note at the end of UpdateReport read.
			if (item.Name == REPLNG.dopepokytyzprqqkarty)
			{
				rXXX.XText(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.result)
			{
				rXXX.XText(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.Poznamka)
			{
				rXXX.XText(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.chtenidatovhozaznamudat)
			{
				rXXX.XCheck(mKontrolaRidic, item.Name);
			}
			if (item.Name == REPLNG.signatureC)
			{
				rXXX.XText(mKontrola, item.Name);
			}
			// The edit and delete items act on one user-record key in pairs:
			// chctzonetakIdentifiacekarty and strpolicejnikarta for ipmednicheckrv, then the next
			// pair for contrlaSkanUzivatelovKfPolicistaC. All set lRefreshUser.
			if (item.Name == REPLNG.chctzonetakIdentifiacekarty)
			{
				rXXX.XTextDB(mAppInfo, mKontrolaUserOwner, REPLNG.ipmednicheckrv, ref lRefreshUser);
			}
			if (item.Name == REPLNG.strpolicejnikarta)
			{
				r9XX.ItemDeleteDB(mAppInfo, mKontrolaUserOwner, REPLNG.ipmednicheckrv, ref lRefreshUser);
			}
			if (item.Name == REPLNG.contrlaSkanUzivatelovKfPolicistaC)
			{
				rXXX.XTextDB(mAppInfo, mKontrolaUserOwner, item.Name, ref lRefreshUser);
			}
			if (item.Name == REPLNG.strpolicejnikontrolaclear)
			{
				r9XX.ItemDeleteDB(mAppInfo, mKontrolaUserOwner, REPLNG.contrlaSkanUzivatelovKfPolicistaC, ref lRefreshUser);
			}
			// Storing a date switches the UpdateReport display to the stored date with the
			// checkbox on. Clearing it returns to the CAS fallback.
			if (item.Name == REPLNG.kdyJsemUplynulC)
			{
				rXXX.XDate(mKontrola, item.Name);
			}
			if (item.Name == REPLNG.cbkdyJsemUplynulC)
			{
				r9XX.XDateClear(mKontrola, REPLNG.kdyJsemUplynulC);
			}
			// Opens a modal preview of r934UNKAct built from the same app info, check, driver
			// record and driver data, with bbStorage.TemporaryCSVFile. The form is disposed after
			// closing, and the rebuild below still runs unless lTisk is set.
			if (item.Name == REPLNG.strpredstaveKontroly)
			{
				using (frmbbReportPreview fWin = new frmbbReportPreview(new lornerex.Welmerio.Reports.r934UNKAct(this.mAppInfo, this.mKontrola, this.mKontrolaRidic, this.mKontrolaDriver), bbStorage.TemporaryCSVFile))
				{
					fWin.ShowDialog();
				}
			}
			// XSet and the XHelp calls receive lTisk by ref and can suppress the rebuild that ends
			// this method.
			if (item.Name == REPLNG.strsouhrnnyukaz)
			{
                rXXX.XSet(new string[] { REPLNG.strsouhrnnyukaz01 }, ref lTisk);
			}
			if (item.Name == REPLNG.informaceovychozimstavuuziskanymodveruczstorzineck)
			{
				rXXX.XHelp(REPLNG.informaceoztavuuziskanszstorzineckbody, ref lTisk);
			}
			if (item.Name == REPLNG.cszdststatoakomisedopraveje)
			{
				rXXX.XHelp(REPLNG.statoakomisedopraveckych, ref lTisk);
			}
			if (item.Name == REPLNG.shwListekPZzprevedeting)
			{
				rXXX.XHelp(REPLNG.shwListekPZzprevedetingbody, ref lTisk);
			}
			if (item.Name == REPLNG.cbzcctzStravuKz_Ano)
			{
				rXXX.XHelp(REPLNG.cbzcctzStravuKz_Anobody, ref lTisk);
			}
			// Matched by LockID, and the lock ID itself is passed as the help key.
			if (item.LockID == REPLNG.dajZnalost)
			{
				rXXX.XHelp(item.LockID, ref lTisk);
			}
			if (item.Name == REPLNG.datum_narozeni)
			{
				rXXX.XHelp(item.Name, ref lTisk);
			}
			// A rebuild follows every click unless lTisk was raised. In that case the flag is
			// reset here, so the next click rebuilds again.
			if (!lTisk)
			{
				this.UpdateReport();
			}
			else
			{
				lTisk = false;
			}
		}
	}
}
