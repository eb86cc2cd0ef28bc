/*
 * Builds an interactive report from a check record and its vehicle-level record. MakeReport must
 * run first: it stores the parameters, loads the user, driver, trailer and vehicle rows through
 * one database commander, and renders. Each click in ActiveItemClicked stores an answer in the
 * Params of those records or sets a change flag, then calls UpdateReport. UpdateReport hands
 * flagged records to the r9XX update helpers, clears the pages and rebuilds every block. Static
 * lookup tables map codes to STKErr entries and group captions, and these serve both the rendered
 * body and the selection tree.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.Welmerio.Reports;

namespace lornerex.Welmerio.Reports
{
	//*****************************************
	//*****************************************
	public class r1010ORV : milaBexReport
	{
        /// <summary>
        /// Set only by the four-argument constructor, before MakeReport runs; UpdateReport passes
        /// it as the boolean value of the item bm.춠춆().
        /// </summary>
        public bool ETR;
        /// <summary>
        /// Set to true after the bm.춠춆() item is clicked and Archive has run.
        /// </summary>
        public bool ETRexportdone;
        /// <summary>
        /// Replaced in MakeReport by the row found by kontrolaVehicle.ID_VOZIDLA, and passed by ref
        /// to r9XX.UpdateVOZIDLO when vehicleChanged is set.
        /// </summary>
        private bbVOZIDLO selectVehicle = new bbVOZIDLO();
        private bbDBAppInfo appInfo;
		private bbKONTROLA kontrola;
        private bbKONTROLARIDICI kontrolaDriver;
        private bbKONTROLAVOZIDLA kontrolaVehicle;
		/// <summary>
		/// This flag and the other change flags are set by clicks or by helpers that take them by
		/// ref. UpdateReport reads them before rebuilding the pages.
		/// </summary>
		private bool vehicleChanged = false;
		private bbKONTROLAVOZIDLA kontrolaTrailer;
		private bbKONTROLAUZIVATEL user;
        private bbFIRMA company = new bbFIRMA();
		private bool userChanged = false;
        private List<string> texts = new List<string>();
		private bool driverChanged = false;
		/// <summary>
		/// Filled by ref from r9XX.LoadDriver. UpdateReport compares it with
		/// kontrolaVehicle.ID_KRIDIC to notice that another driver has been assigned.
		/// </summary>
		private long driverId = 0;
		private bool trailerChanged = false;
		/// <summary>
		/// Filled by ref from r9XX.LoadTrailer, and compared with kontrolaVehicle.ID_KPRIVES in the
		/// same way as driverId.
		/// </summary>
		private long trailerId = 0;
        private bbDataIVVozidlo vehicleData = new bbDataIVVozidlo();
        /// <summary>
        /// Stays null unless MakeReport found a driver row, or until r9XX.UpdateDriver replaces it
        /// by ref.
        /// </summary>
        private bbRIDIC driver = null;
		/// <summary>
		/// One flag is shared by every XHelp call, whichever help item was clicked.
		/// </summary>
		private bool helpShown;
        /// <summary>
        /// The list handed to Archive when the archive item is clicked.
        /// </summary>
        public List < milaBexReport.ExportData > Exdata = new List<milaBexReport.ExportData>();

		//******************************************************
		public r1010ORV()
		{
		}
		/// <summary>
		/// Loads only the template; nothing is rendered until MakeReport supplies the check data.
		/// </summary>
		public r1010ORV(bbLng lng)
		{
			LoadTemplate();
		}

		/// <summary>
		/// Reloads Template from the report resources and localizes it by this class's type.
		/// MakeReport calls it again so that each build starts from the template.
		/// </summary>
		private void LoadTemplate()
		{
			this.Template = bbReportItemDocument.LoadFromResource(ReportResources.Template1010ORV());
			this.Template.Localize(this.GetType());
		}

		/// <summary>
		/// Also used as a prefix for several Params keys, such as ReportID + bm.춲췦(), so those keys
		/// belong to this report only.
		/// </summary>
		public override string ReportID
		{
			get { return bm.춠췰(); }
		}

		public override string ReportName
		{
			get { return bm.춠췎(); }
		}

		public override string ReportDescription
		{
			get { return bm.춠춻(); }
		}

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }

		public override string[] WorkGroups
		{
			get { return new string[] { bm.춲췮() }; }
		}

		/// <summary>
		/// Enables the report for exactly one language code.
		/// </summary>
		protected override bool LanguageEnabledCode(string language)
		{
			return (language == bm.췳춟());
		}

		public override Image ReportIcon
		{
			get { return ReportIcons.ReportIcon(); }
		}

		/// <summary>
		/// These are the three parameters MakeReport reads: Info, Kontrola and KontrolaVozidla.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaVozidla }; }
		}

        
        /// <summary>
        /// Renders the current report into an in-memory PDF, then calls the base Archive with this
        /// report's ID.
        /// </summary>
        public override void Archive(List<ExportData> data, string id, string name) {

            MemoryStream ms = new MemoryStream();
            ExportToPdf(ms, true);
            byte[] datos = ms.ToArray();
            base.Archive(data, ReportID, bm.춠췊());

        }

		//******************************************************
		public r1010ORV(bbDBAppInfo info, bbKONTROLA kontrola, bbKONTROLAVOZIDLA selectcar, bbDataIVVozidlo datacar)
		{
			// Packs the arguments the way RequiredParams lists them, so the report is built right
			// away without the caller making a parameter object.
			milaBexReportParams reportParams = new milaBexReportParams(info, kontrola, selectcar, datacar);
            // Must be set before MakeReport, because UpdateReport reads it during the first
            // render.
            this.ETR = true;
			MakeReport(reportParams);
		}

        //*****************************************
        //*****************************************
        //*****************************************
        public override void MakeReport(milaBexReportParams reportparams)
		{
			// The later methods all dereference these three fields, so none of them may run before
			// this assignment.
			appInfo = reportparams.Info;
			kontrola = reportparams.Kontrola;
			kontrolaVehicle = reportparams.KontrolaVozidla;

			// All loads share one commander, which is disposed when the block ends.
			using (bbDBCommander mm = appInfo.Database.CreateCommander())
			{
				user = r9XX.LoadUser(mm, kontrola);
				user.ParamsLoad(mm);

				// Besides the rows, these calls write the loaded IDs into driverId and trailerId
				// by ref. These IDs are the baseline for the reassignment checks in UpdateReport.
				kontrolaDriver = r9XX.LoadDriver(mm, kontrolaVehicle, ref driverId);
				kontrolaTrailer = r9XX.LoadTrailer(mm, kontrolaVehicle, ref trailerId);
                selectVehicle = bbVOZIDLO.LoadByID(mm, kontrolaVehicle.ID_VOZIDLA);
                // The driver record is loaded only when a driver row exists for the vehicle check;
                // otherwise driver stays null.
                if (kontrolaDriver != null)
                {
                    driver = bbRIDIC.LoadByID(mm, kontrolaDriver.ID_RIDICI);
                }
            }

			// Runs first-time setup once per vehicle check. While the report-scoped marker key is
			// empty, FirstInitText prepares the user's text entries, which may set userChanged by
			// ref. The marker is then filled, so later builds skip this step.
			if (kontrolaVehicle.Params.GetString(ReportID + bm.춲췦()) == string.Empty)
			{
				r9XX.FirstInitText(appInfo, kontrola, user, new string[] { bm.췗춦(), ReportID + bm.춯췻() }, ref userChanged);

                kontrolaVehicle.Params.SetString(ReportID + bm.춲췦(), bm.춐());
			}

			// The template is reloaded before the render, because UpdateReport clears and re-adds
			// blocks on it.
			LoadTemplate();
			UpdateReport();
		}

        //*******************************************
        //*******************************************
        //******************************************
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Clicking any driver field raises a report event and flags the driver. UpdateReport
            // then calls r9XX.UpdateDriver, but only while kontrolaDriver is not null.
            if (item.Name == bm.췻츅() || item.Name == bm.췻춌() || item.Name == bm.췆춪() ||
           item.Name == bm.췆춮() || item.Name == bm.춽춻())
            {
                DoReportEvent(bm.춯췐());
                driverChanged = true;
            }

            // Clicking the registration or VIN item raises an event and flags the vehicle for
            // r9XX.UpdateVOZIDLO.
            if (item.Name == bm.췗() || item.Name == bm.췖춥())
            {
                DoReportEvent(bm.춤췸());
                vehicleChanged = true;
            }


            if (item.Name == bm.췰축())
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);

            if (item.Name == bm.춠췇())
                rXXX.XText(kontrolaVehicle, item.Name);

            if (item.Name == bm.춠춳())
                rXXX.XText(kontrolaVehicle, item.Name);

            // This item and the next one both write to the key bm.춠춴(). UpdateReport shows them as
            // a pair: one is marked when the key is empty, the other when it is filled.
            if (item.Name == bm.춠췔())
                rXXX.XCheck(kontrolaVehicle, bm.춠춴());

            if (item.Name == bm.춠춴())
                rXXX.XCheck(kontrolaVehicle, item.Name);

            // The prefill value is the page list that the last UpdateReport computed and stored
            // under bm.춠췏().
            if (item.Name == bm.춠췗())
                rXXX.XTextPreFill(kontrolaVehicle, item.Name, kontrolaVehicle.Params.GetString(bm.춠췏()));

            // Clears the typed override of the page list. On the next render the key is empty, so
            // the computed list is shown again and bm.춠췱() is set to false.
            if (item.Name == bm.춠췱())
                kontrolaVehicle.Params.SetString(bm.춠췗(), string.Empty);

            if (item.Name == bm.춠춽())
                rXXX.XText(kontrolaVehicle, item.Name);

            if (item.Name == bm.춠춶())
                rXXX.XText(kontrolaVehicle, item.Name);

            // Both options of this second pair write to the one key bm.춠춡().
            if (item.Name == bm.춠춡() || item.Name == bm.춠췽())
                rXXX.XCheck(kontrolaVehicle, bm.춠춡());

            // Parses the stored selection into a list by the separator and opens a tree form over
            // it. On OK, that same list instance is joined and written back, so the selection only
            // changes through edits the form makes to it.
            if (item.Name == bm.춠췭())
            {
                List<string> selected = r9XX.STR_LIST(kontrolaVehicle.Params.GetString(bm.춠축()), bm.춵());
                using (frmReportTree form = new frmReportTree(GetValue(bm.췖췬(), item.Name, bm.췥()), selected, bm.췥춭()))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                        kontrolaVehicle.Params.SetString(bm.춠축(), r9XX.STR_LIST(selected, bm.춵()));
                }
            }


            // Archives with Exdata and records that the export ran.
            if (item.Name == bm.춠춆()){
                Archive(Exdata, ReportID, bm.춠췡());
                ETRexportdone = true;
            }


            if (item.Name == ReportID + bm.춲춥())
                rXXX.XText(kontrolaVehicle, item.Name);

            if (item.Name == bm.췰췕())
                rXXX.XTextDB(appInfo, user, bm.췗춦(), ref userChanged);

            if (item.Name == bm.췱춻())
                r9XX.ItemDeleteDB(appInfo, user, bm.췗춦(), ref userChanged);

            // The date and its clear item are kept in the check record's Params, not in the
            // vehicle check's.
            if (item.Name == bm.췻췢())
                r9XX.XDate(kontrola, item.Name, bm.췧췅());

            if (item.Name == bm.췻췶())
                r9XX.XDateClear(kontrola, bm.췻췢());

            // These two items share the key bm.춯췈(), in the same way as the pairs above.
            if (item.Name == bm.춯췈())
                rXXX.XCheck(kontrolaVehicle, item.Name);

            if (item.Name == bm.춯췙())
                rXXX.XCheck(kontrolaVehicle, bm.춯췈());

            if (item.Name == ReportID + bm.춯췫())
                rXXX.XCheck(kontrolaVehicle, item.Name);

            if (item.Name == ReportID + bm.춯췅())
                r9XX.XNumeric(kontrolaVehicle, item.Name);


            // Each help item opens its own help entry. The last case matches on LockID, so any
            // item carrying that lock opens it.
            if (item.Name == bm.췉췊())
                rXXX.XHelp(bm.췥췴(), ref helpShown);

            if (item.Name == bm.췉춳())
                rXXX.XHelp(bm.췥췮(), ref helpShown);

            if (item.Name == bm.춯춲())
                rXXX.XHelp(bm.췥췐(), ref helpShown);

            if (item.Name == bm.췰춬())
                rXXX.XHelp(bm.췥췉(), ref helpShown);

            if (item.LockID == bm.췉췇())
                rXXX.XHelp(bm.췥춱(), ref helpShown);

            UpdateReport();
        }

        //*****************************************
        //*****************************************
        //*****************************************
        public void UpdateReport()
		{
			if (vehicleChanged)
				r9XX.UpdateVOZIDLO(appInfo, kontrolaVehicle, ref selectVehicle, ref vehicleChanged);

			if (userChanged)
				r9XX.UpdateUser(appInfo, ref user, ref userChanged);

			// A differing ID means the vehicle check now points to another driver, so the driver
			// is reloaded even when no driver item was clicked. The trailer check below works the
			// same way.
			if (driverId != kontrolaVehicle.ID_KRIDIC)
				r9XX.UpdateDriver(appInfo, kontrolaVehicle, ref kontrolaDriver, ref driver, ref driverId, ref driverChanged);

			if (driverChanged && kontrolaDriver != null)
                r9XX.UpdateDriver(appInfo, kontrolaVehicle, ref kontrolaDriver, ref driver, ref driverId, ref driverChanged);

			if (trailerId != kontrolaVehicle.ID_KPRIVES)
				r9XX.UpdateTrailer(appInfo, kontrolaVehicle, ref kontrolaTrailer, ref trailerId, ref trailerChanged);

			if (trailerChanged && kontrolaTrailer != null)
				r9XX.UpdateTrailer(appInfo, kontrolaVehicle, ref kontrolaTrailer, ref trailerId, ref trailerChanged);

			// The document is cleared first; without this each render would append to the previous
			// one.
			this.Pages.ClearDocument();
			this.AddBlock(bm.춺춹());

			rXXX.SetValue(this, user, bm.췰축());


			// Driver values are written only when a driver row exists; otherwise the template's
			// fields stay as loaded.
			if (kontrolaDriver != null)
			{
				this.SetValue(bm.췻춌(), bm.췥(), kontrolaDriver.PRIJMENI);
				this.SetValue(bm.췻츅(), bm.췥(), kontrolaDriver.JMENO);
                rXXX.SetValueTable(this, bm.췆춪(), new string[] { kontrolaDriver.ULICE, kontrolaDriver.PSC, kontrolaDriver.MESTO });
                rXXX.SetValueTable(this, bm.췆춮(), kontrolaDriver.DATNAROZ.ToShortDateString());
                // Any exception while reading or writing this value deactivates the item instead
                // of aborting the render.
                try
                {
                    rXXX.SetValueTable(this, bm.춽춻(), driver.RODNECISLO);
                }
                catch
                {
                    rXXX.SetValueDeActive(this, bm.춽춻());
                }

            }
            this.SetValue(bm.췗(), bm.췥(), kontrolaVehicle.SPZ);
            rXXX.SetValueTable(this, bm.췖춥(), selectVehicle.VYRCISVIN);

            if (kontrolaVehicle != null)
                rXXX.SetValue(this, kontrolaVehicle, bm.춠춳(), bm.춠췇());
            else
                rXXX.SetValueDeActive(this, bm.춠춳(), bm.춠췇());

            #region body konfrota

            // Chooses the source of codes by the key bm.춠춴(). When it is empty, codes come from
            // bm.춠췆(); otherwise they come from the tree selection under bm.춠축(). Codes unknown to
            // GetError are skipped. pages keeps each distinct group once, in first-seen order. For
            // example, codes in groups P, P, Q give the list P, Q.
            List<STKErr> errors = new List<STKErr>();
            List<string> pages = new List<string>();
            if (kontrolaVehicle.Params.GetString(bm.춠춴()) == string.Empty)
            {

                foreach (string s in r9XX.STR_LIST(kontrolaVehicle.Params.GetString(bm.춠췆()), bm.춵()))
                {
                    STKErr error = GetError(s);
                    if (error != null)
                    {
                        errors.Add(error);
                        if (!pages.Contains(error.PageParent))
                            pages.Add(error.PageParent);
                    }
                }
                // Shows the computed page list unless an override is stored, and sets bm.춠췱() to
                // say which case applies. The computed list is then always saved under bm.춠췏() for
                // prefill.
                if (kontrolaVehicle.Params.GetString(bm.춠췗()) == string.Empty)
                {
                    this.SetValue(bm.춠췗(), bm.췥(), r9XX.STR_LIST(pages, bm.춵()));
                    this.SetValue(bm.춠췱(), bm.췊(), false);
                }
                else
                {
                    rXXX.SetValue(this, kontrolaVehicle, bm.춠췗());
                    this.SetValue(bm.춠췱(), bm.췊(), true);
                }
                kontrolaVehicle.Params.SetString(bm.춠췏(), r9XX.STR_LIST(pages, bm.춵()));

                // Adds one block per code. The block name is a prefix plus the suffix from
                // GetBlockKind, and the text is the code, a separator and the code's description.
                foreach (STKErr item in errors)
                {
                    this.AddBlock(bm.춍() + GetBlockKind(item.Kod));
                    this.SetValue(bm.춍(), bm.췥(), item.Kod + bm.췧춾() + item.Text);
                }
            }
            else
            {
                foreach (string s in r9XX.STR_LIST(kontrolaVehicle.Params.GetString(bm.춠축()), bm.춵()))
                {
                    STKErr error = GetError(s);
                    if (error != null)
                    {
                        errors.Add(error);
                        if (!pages.Contains(error.PageParent))
                            pages.Add(error.PageParent);
                    }
                }
                if (kontrolaVehicle.Params.GetString(bm.춠췗()) == string.Empty)
                {
                    this.SetValue(bm.춠췗(), bm.췥(), r9XX.STR_LIST(pages, bm.춵()));
                    this.SetValue(bm.춠췱(), bm.췊(), false);
                }
                else
                {
                    rXXX.SetValue(this, kontrolaVehicle, bm.춠췗());
                    this.SetValue(bm.춠췱(), bm.췊(), true);
                }
                kontrolaVehicle.Params.SetString(bm.춠췏(), r9XX.STR_LIST(pages, bm.춵()));

                foreach (STKErr item in errors)
                {
                    this.AddBlock(bm.춍() + GetBlockKind(item.Kod));

                    this.SetValue(bm.춍(), bm.췥(), item.Kod + bm.췧춾() + item.Text);
                }
            }
            this.AddBlock(bm.췖췬());
            // When bm.춠춴() is filled, the second option is marked and the dependent items keep
            // their values. Otherwise the first option is marked and the dependent items are
            // deactivated and emptied.
            if (kontrolaVehicle.Params.GetString(bm.춠춴()) != string.Empty)
            {
                this.SetValue(bm.춠췔(), bm.췥(), string.Empty);
                this.SetValue(bm.춠춴(), bm.췥(), bm.춐());
                rXXX.SetValue(this, kontrolaVehicle, bm.춠춽());
            }
            else
            {
                this.SetValue(bm.춠췔(), bm.췥(), bm.춐());
                this.SetValue(bm.춠춴(), bm.췥(), string.Empty);
                rXXX.SetValueDeActive(this, bm.춠춽(), bm.춠췭());
                rXXX.SetValueEmpty(this, bm.춠춽(), bm.춠췭());
            }

            #endregion

            rXXX.SetValue(this, kontrolaVehicle, bm.춠춶());

            base.AddBlock(bm.춠춣());
            base.AddBlock(bm.춠춤());

            if (this.ETR)
            {
                base.SetValue(bm.춠춆(), bm.췊(), true);
            }
            else
            {
                base.SetValue(bm.춠춆(), bm.췊(), false);
            }

            rXXX.SetValue(this, kontrolaVehicle, bm.춠춡());
            // Marks exactly one option of the second pair, depending on whether bm.춠춡() holds a
            // value.
            if (kontrolaVehicle.Params.GetString(bm.춠춡()) == string.Empty)
            {
                this.SetValue(bm.춠춡(), bm.췥(), string.Empty);
                this.SetValue(bm.춠췽(), bm.췥(), bm.춐());
            }
            else
            {
                this.SetValue(bm.춠춡(), bm.췥(), bm.춐());
                this.SetValue(bm.춠췽(), bm.췥(), string.Empty);
            }
            r9XX.UserSet(this, user);

            // With no stored date, the check's CAS time is shown in local time and the clear item
            // is false. A stored date is shown as it is and sets the clear item to true.
            if (kontrola.Params.GetDateTime(bm.췻췢()) == DateTime.MinValue)
            {
                this.SetValue(bm.췻췢(), bm.췥(), kontrola.CAS.ToLocalTime().ToString(bm.췳()));
                this.SetValue(bm.췻췶(), bm.췊(), false);
            }
            else
            {
                this.SetValue(bm.췻췢(), bm.췥(), kontrola.Params.GetDateTime(bm.췻췢()).ToString(bm.췳()));
                this.SetValue(bm.췻췶(), bm.췊(), true);
            }

        }

        //**************************************
        //*****************************************
        //******************************************
        private static string GetBlockKind(string c) {
			if (c == bm.춎췌()) return bm.췓춱();
			if (c == bm.춠췄()) return bm.췓춱();
			if (c == bm.췌췚()) return bm.췓춱();
			if (c == bm.춚췈()) return bm.췓춱();
			if (c == bm.츄춌()) return bm.췓춱();
			if (c == bm.췶췉()) return bm.췓춱();
			if (c == bm.춼췻()) return bm.췓춱();
			if (c == bm.춼춹()) return bm.췓춱();
			if (c == bm.춼츃()) return bm.췓춱();
			if (c == bm.췸춤()) return bm.췓춱();

			if (c == bm.췌췯()) return bm.췓췕();
			if (c == bm.춎췁()) return bm.췓췕();
			if (c == bm.춎츀()) return bm.췓췕();
			if (c == bm.췌춙()) return bm.췓췕();
			if (c == bm.춎췻()) return bm.췓췕();
			if (c == bm.춎츃()) return bm.췓췕();
			if (c == bm.춎췛()) return bm.췓췕();
			if (c == bm.춚춑()) return bm.췓췕();
			if (c == bm.츄츅()) return bm.췓췕();
			if (c == bm.춼츂()) return bm.췓췕();
			if (c == bm.춼췷()) return bm.췓췕();
			if (c == bm.췸춖()) return bm.췓췕();
			if (c == bm.췸츄()) return bm.췓췕();

			if (c == bm.춎췷()) return bm.췓췵();
			if (c == bm.췶춠()) return bm.췓췵();
			if (c == bm.춥췃()) return bm.췓췵();

			if (c == bm.췌춇()) return bm.춯춗();

			return bm.췓췵();
		}
		//******************************************
		//*******************************************
		//******************************************
		private static STKErr GetError(string c)
		{
			if (c == bm.춥츃()) return new STKErr(c, bm.춮췰(), bm.췓춓(), bm.춠춷());
			if (c == bm.춎췌()) return new STKErr(c, bm.춠췹(), bm.췓춓(), bm.춠춖());
			if (c == bm.춎췁()) return new STKErr(c, bm.춠췟(), bm.췓춓(), bm.춠춖());
			if (c == bm.춎츀()) return new STKErr(c, bm.춟췁(), bm.췓춓(), bm.춠춖());
			if (c == bm.춎췻()) return new STKErr(c, bm.춟춘(), bm.췓춓(), bm.춠춖());
			if (c == bm.춎츃()) return new STKErr(c, bm.춟췫(), bm.췓춓(), bm.춠춖());
			if (c == bm.춎췷()) return new STKErr(c, bm.춟췅(), bm.췓춓(), bm.춠춖());
			if (c == bm.춎췛()) return new STKErr(c, bm.췞췖(), bm.췓춓(), bm.춠춖());

			if (c == bm.췌췯()) return new STKErr(c, bm.췞췝(), bm.췓춓(), bm.춠춖());
			if (c == bm.췌춇()) return new STKErr(c, bm.췞춏(), bm.췓춓(), bm.춠춖());
			if (c == bm.췌췚()) return new STKErr(c, bm.췞춱(), bm.췓춓(), bm.춠춖());
			if (c == bm.췌춙()) return new STKErr(c, bm.췯췽(), bm.췓춓(), bm.춠춖());

			if (c == bm.츄츅()) return new STKErr(c, bm.출춲(), bm.췓춓(), bm.춠췑());
			if (c == bm.츄춌()) return new STKErr(c, bm.출춯(), bm.췓춓(), bm.춠췑());

			if (c == bm.춼췻()) return new STKErr(c, bm.췠췵(), bm.췓춓(), bm.춠춎());
			if (c == bm.춼춹()) return new STKErr(c, bm.췠츃(), bm.췓춓(), bm.춠춎());
			if (c == bm.춼츃()) return new STKErr(c, bm.췠춢(), bm.췓춓(), bm.춠춎());
			if (c == bm.춼췷()) return new STKErr(c, bm.췠춍(), bm.췓춓(), bm.춠춎());
			if (c == bm.춥췃()) return new STKErr(c, bm.춮췟(), bm.췓춓(), bm.춠춎());

			if (c == bm.춼츂()) return new STKErr(c, bm.췠춊(), bm.췓춓(), bm.춠췌());

			if (c == bm.춼춞()) return new STKErr(c, bm.췠췐(), bm.췓춓(), bm.춠춚());
			if (c == bm.췸춷()) return new STKErr(c, bm.춇췸(), bm.췓춓(), bm.춠춚());
			if (c == bm.췸춖()) return new STKErr(c, bm.춇췿(), bm.췓춓(), bm.춠춚());

			if (c == bm.춼췥()) return new STKErr(c, bm.췠췾(), bm.췓춓(), bm.춠츄());
			if (c == bm.춼췖()) return new STKErr(c, bm.췠췳(), bm.췓춓(), bm.춠츄());

			if (c == bm.췶췉()) return new STKErr(c, bm.츀춊(), bm.췓춓(), bm.춠췢());
			if (c == bm.췶춠()) return new STKErr(c, bm.츀춑(), bm.췓춓(), bm.춠췢());
			if (c == bm.췸춤()) return new STKErr(c, bm.춇췑(), bm.췓춓(), bm.춠췶());
			if (c == bm.췸츄()) return new STKErr(c, bm.춇춨(), bm.췓춓(), bm.춠춼());

			if (c == bm.춚춑()) return new STKErr(c, bm.춠췸(), bm.췓춓(), bm.춠춥());
			if (c == bm.춚췈()) return new STKErr(c, bm.춠췿(), bm.췓춓(), bm.춠춥());

			if (c == bm.췶췃()) return new STKErr(c, bm.츀췋(), bm.췓춓(), bm.춠춟());
			if (c == bm.췶춰()) return new STKErr(c, bm.츀췙(), bm.췓춓(), bm.춠춟());
			if (c == bm.췶츁()) return new STKErr(c, bm.츀취(), bm.췓춓(), bm.춠춟());

			if (c == bm.춼췝()) return new STKErr(c, bm.춠췞(), bm.췓춓(), bm.춠췯());
			if (c == bm.춼춠()) return new STKErr(c, bm.췠춹(), bm.췓춓(), bm.춠췯());
			if (c == bm.춼췅()) return new STKErr(c, bm.췠췙(), bm.췓춓(), bm.춠췯());
			if (c == bm.춼춸()) return new STKErr(c, bm.췠췬(), bm.췓춓(), bm.춠췯());
			if (c == bm.췸췶()) return new STKErr(c, bm.춇췠(), bm.췓춓(), bm.춠췯());
			if (c == bm.췿췆()) return new STKErr(c, bm.춮췘(), bm.췓춓(), bm.춠췯());

			return null;
		}
		//*****************************
		//*********************************
		//*********************************
		public static TreeNode TreeNodeAdds(TreeNode t, List<string> acterr)
		{
			List<STKErr> adds = new List<STKErr>();
			adds = GetDNCaptions(t.ToolTipText);
			if (adds.Count == 0) { adds = GetItems(t.ToolTipText); }

			foreach (STKErr add in adds ) {
				TreeNode node = STK.GetTreeNode(add, acterr);
				t.Nodes.Add(node); }
			return t;
		}
		//**********************************
		//***********************************
		//***********************************
		public static List<STKErr> GetDNCaptions(string kod)
		{
			List<string> codes = new List<string>();
			List<STKErr> us = new List<STKErr>();
			if (kod == bm.췥춙())
			{
				codes.Add(bm.춠춖());
				codes.Add(bm.춠췑());
				codes.Add(bm.춠춎());
				codes.Add(bm.춠춚());
				codes.Add(bm.춠출());
				codes.Add(bm.춠췢());
				codes.Add(bm.춠췶());
				codes.Add(bm.춠춼());
				codes.Add(bm.춠춥());
			}
			foreach (string code in codes)
				us.Add(GetDNCaption(code));

			return us;
		}
		//**********************************
		//********************************
		//**********************************
		public static STKErr GetDNCaption(string kode)
		{
			if (kode == bm.춠춖()) return new STKErr(kode, bm.춠췁());
			if (kode == bm.춠췑()) return new STKErr(kode, bm.춠춨());
			if (kode == bm.춠춎()) return new STKErr(kode, bm.춠츀());
			if (kode == bm.춠춚()) return new STKErr(kode, bm.춠췠());
			if (kode == bm.춠출()) return new STKErr(kode, bm.춠춇());
			if (kode == bm.춠췢()) return new STKErr(kode, bm.춠췚());
			if (kode == bm.춠췶()) return new STKErr(kode, bm.춠춮());
			if (kode == bm.춠춼()) return new STKErr(kode, bm.춠춾());
			if (kode == bm.춠춥()) return new STKErr(kode, bm.춠춛());
			return null;
		}
		//*******************************************
		//*********************************************
		//*********************************************
		public static List<STKErr> GetItems(string kod)
		{
			List<string> kods = new List<string>();
			List<STKErr> items = new List<STKErr>();
			if (kod == bm.춠춖())
			{
				kods.Add(bm.춎췌());
				kods.Add(bm.춎췁());
				kods.Add(bm.춎츀());
				kods.Add(bm.춎췻());
				kods.Add(bm.춎츃());
				kods.Add(bm.춎췷());
				kods.Add(bm.춎췛());
				kods.Add(bm.췌췯());
				kods.Add(bm.췌춇());
				kods.Add(bm.췌췚());
				kods.Add(bm.췌춙());
			}
			else if (kod == bm.춠췑())
			{
				kods.Add(bm.츄츅());
				kods.Add(bm.츄춌());
			}
			else if (kod == bm.춠춎())
			{
				kods.Add(bm.춼췻());
				kods.Add(bm.춼춹());
				kods.Add(bm.춼츃());
				kods.Add(bm.춼췷());
				kods.Add(bm.춥췃());
			}
			else if (kod == bm.춠춚())
			{
				kods.Add(bm.춼츂());
				kods.Add(bm.췸춖());
			}
			else if (kod == bm.춠출())
			{
				kods.Add(bm.춼츂());
				kods.Add(bm.췸춖());
			}
			else if (kod == bm.춠췢())
			{
				kods.Add(bm.췶췉());
				kods.Add(bm.췶춠());
			}
			else if (kod == bm.춠췶())
			{
				kods.Add(bm.췸춤());
			}
			else if (kod == bm.춠춼())
			{
				kods.Add(bm.췸츄());
			}
			else if (kod == bm.춠춥())
			{
				kods.Add(bm.춚춑());
				kods.Add(bm.춚췈());
			}

			foreach (string code in kods)
				items.Add(GetError(code));

			return items;
		}
    }
}
