/*
 * Builds an interactive report document from a resource template and fills it from a control
 * record, its driver record, linked co-driver, vehicle and trailer records, and the inspecting
 * users. MakeReport copies the parameters into fields, reads the linked people and vehicles
 * through one database commander, runs a one-time first initialisation for the driver record, and
 * then calls UpdateReport. UpdateReport refreshes any linked record whose ID changed or that a
 * click marked for editing, clears the pages and appends every block again in a fixed order. The
 * block variant depends on a suffix chosen from the control's flags. ActiveItemClicked writes each
 * clicked item's new value back into the control or driver record and then rebuilds through
 * UpdateReport, unless a handler asked to skip that rebuild. The IDs, edit flags and suffix are
 * fields, so they carry over from one call to the next.
 */
using System;
using System.Windows.Forms;

using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.AetrIII.Core;
using System.Drawing;
using a;

namespace lornerex.Welmerio.Reports
{
	public class r971POLP : milaBexReport
	{
        /// <summary>
        /// Set from the parameters in MakeReport. Its Database supplies the commander for the
        /// initial loads, and the instance is passed to the r9XX and rXXX helpers that write edits
        /// back.
        /// </summary>
        private bbDBAppInfo m_info;           // informations
        /// <summary>
        /// Suffix appended to block names in UpdateReport, so each block name selects one of two
        /// template variants. It is either empty or the value from bm.췻췡(). UpdateCar,
        /// UpdateCheckPG1, UpdateCheckPG2 and UpdateReport each branch on whether it is empty.
        /// </summary>
        private string m_checker = string.Empty;
        /// <summary>
        /// Besides identifying the report, this value is the prefix of the Params key that
        /// MakeReport uses to mark the first initialisation of a driver record.
        /// </summary>
        public override string ReportID { get { return bm.춝춿(); } }
        public override string ReportName { get { return REPLNG.strpolicejnikontrola; } }
        public override string ReportDescription { get { return bm.춝춋(); } }
        /// <summary>
        /// A new group object is created on every read of the property.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }
        public override string[] WorkGroups { get { return new string[] { bm.췉춰() }; } }
        public override System.Drawing.Image ReportIcon { get { return global::춧.춌.춆(); } }

        /// <summary>
        /// Leaves Template unset; MakeReport loads it before anything is filled.
        /// </summary>
        public r971POLP() { }
        /// <summary>
        /// The language argument is not read; the template is loaded straight away.
        /// </summary>
        public r971POLP(lornerex.App.bbLng lng) { LoadTemplate(); }
        /// <summary>
        /// Replaces Template on every call. MakeReport calls it on each build, so values written
        /// into a previous template object do not survive a new MakeReport.
        /// </summary>
        private void LoadTemplate()
        {
            // The template is loaded from an embedded resource and then localized against this
            // report's type.
            Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췓췡());
            Template.Localize(GetType(), null);
        }

        /// <summary>
        /// Only one language code enables the report, and string == is an exact, case-sensitive
        /// comparison.
        /// </summary>
        protected override bool LanguageEnabledCode(string language) { return language == bm.췳춟(); }

        /// <summary>
        /// MakeReport reads Info, Kontrola, KontrolaRidici and DataDriver from the parameter
        /// object, so the caller must supply these.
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

        private bbKONTROLA m_control;                                  // informace o lustraci
        private bbKONTROLARIDICI m_coridic;                            // informace o ridici
        private bbKONTROLARIDICI m_extra;                              // informace o spolujezdci
        private bbKONTROLAVOZIDLA m_vehicle;                           // informace o vozidlu
        private bbKONTROLAVOZIDLA m_extra2;                            // informace o privesu
        /// <summary>
        /// Its Aetr.Messages are filtered to the driver's time span in UpdateReport, and the object
        /// is also handed to PrepareNorms and to the preview report.
        /// </summary>
        private bbDataIVRidic m_databz;                                // nactene informace
        private milaBexReportParams m_reportparams = null;                    // informace o lustraci
        /// <summary>
        /// Loaded once in MakeReport. UpdateReport reads its Length and adds one block per element,
        /// so it must not be null when UpdateReport runs.
        /// </summary>
        private bbKONTROLAUZIVATEL[] m_users = null;                   // informace o inspektorech
        /// <summary>
        /// Loaded in MakeReport and replaceable by UpdateUser through ref. UpdateKon reads its
        /// Params without a null check.
        /// </summary>
        private bbKONTROLAUZIVATEL m_instructor = null;                // informace o instruktorovi
        private bbUZIVATEL m_officer = new bbUZIVATEL();               // informace o uzivateli
        /// <summary>
        /// Passed by ref to PrepareNorms on every rebuild together with m_akresult.
        /// </summary>
        private AetrResults m_akresults = new AetrResults();
        //
        private bool m_skipUpdate;
        /// <summary>
        /// Together with m_vehID and m_tdrID, this records which linked record the loaded object
        /// came from. UpdateReport compares it with the driver record's current ID and calls the
        /// matching update helper when the two differ.
        /// </summary>
        private long m_codrID;                        // ID spolujezdce
        private long m_vehID;                         // ID auta
        private long m_tdrID;                         // ID privesu
        //
        private bool m_koridnew;             // info pri editaci o poslanem pozadavku, uz se prepisem informace
        private bool m_vehnew;               // stejne jako fir u auta
        private bool m_tsrnew;               // stejne jako fir u privesu
        //
        private bool m_officeredit;           // priznak, jestli editovat uzivatele
        //
        private AetrResult m_akresult;


        public override void MakeReport(milaBexReportParams reportparams)
        {
            // Every field is assigned before any loading or filling, because the helpers called
            // below read these fields.
            m_info = reportparams.Info;                                                     // informace
            m_control = reportparams.Kontrola;                                          // kontrola
            m_databz = reportparams.DataDriver;                                         // incializace dat z tela
            m_coridic = reportparams.KontrolaRidici;                                    // kontrolaridici nebo hlavni    
            // The whole parameter object is kept as well as the individual values picked out of
            // it.
            m_reportparams = reportparams;
            //
            LoadTemplate();
            //
            using (var c = m_info.Database.CreateCommander())
            {
                // All four loads share one commander. It is disposed at the end of the using
                // block, before FirstInitText and UpdateReport open their own access through
                // m_info.
                m_officer = bbUZIVATEL.LoadByID(c, m_control.ID_UZIVATEL);
                // The instructor is derived from the control record; UpdateKon, UserSet and
                // UserPersNumberSet later read it.
                m_instructor = r9XX.LoadUser(c, m_control);
                m_users = bbKONTROLAUZIVATEL.Load(c, m_control.ID_KONTROLA, m_control.ID_UZIVATEL);           // instruktora a inspektory nacitam
                // nacteni ostatnich osob
                m_extra = r9XX.LoadCoDriver(c, m_coridic, ref m_codrID);
                m_vehicle = r9XX.LoadCar(c, m_coridic, ref m_vehID);
                m_extra2 = r9XX.LoadTrailer(c, m_coridic, ref m_tdrID);
            }
            // neda se zjistit cislo uzivatele hned, musim se zeptat
            if (m_coridic.Params.GetString(ReportID + bm.춲췦()) == string.Empty) // pokud je prazdny udaj kontrolujiciho
            {
                // FirstInitText receives the two keys and may set m_officeredit by ref, which
                // makes the following UpdateReport call UpdateUser.
                r9XX.FirstInitText(m_info, m_control, m_instructor, new string[] { bm.췗춦(), bm.췰축() }, ref m_officeredit);
                m_coridic.Params.SetString(ReportID + bm.춲췦(), bm.춐()); // zmena stavu, az druhe hlaska se uz neobjevi
            }
            // The first rendering goes through the same path that every later click uses.
            UpdateReport();
        }
        public void UpdateReport()
        {
            // Runs first so the instructor object is current before UpdateKon, UserSet and
            // UserPersNumberSet read it.
            if (m_officeredit) { r9XX.UpdateUser(m_info, ref m_instructor, ref m_officeredit); } // editace
            // update poslaneho spolujezdce
            if (m_codrID != m_coridic.ID_KSPOLUJEZDEC)
            {
                r9XX.UpdateCoDriver(m_info, m_coridic, ref m_extra, ref m_codrID, ref m_koridnew);
            }
            // Runs only while a click has marked the co-driver for editing and a co-driver object
            // exists. With no co-driver loaded, the flag stays as it is.
            if (m_koridnew == true && m_extra != null) // editace
            {
                r9XX.UpdateCoDriver(m_info, m_coridic, ref m_extra, ref m_codrID, ref m_koridnew);
            }
            // update poslaneho auta
            if (m_vehID != m_coridic.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(m_info, m_coridic, ref m_vehicle, ref m_vehID, ref m_vehnew);
            }
            if (m_vehnew == true && m_vehicle != null) // editace
            {
                r9XX.UpdateCar(m_info, m_coridic, ref m_vehicle, ref m_vehID, ref m_vehnew);
            }
            // update privesu
            if (m_tdrID != m_coridic.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(m_info, m_coridic, ref m_extra2, ref m_tdrID, ref m_tsrnew);
            }
            if (m_tsrnew == true && m_extra2 != null) // editace
            {
                r9XX.UpdateTrailer(m_info, m_coridic, ref m_extra2, ref m_tdrID, ref m_tsrnew);
            }
            // Removes all blocks from the previous pass. Every block below is appended again, so
            // the order of the AddBlock calls is the order on the pages.
            Pages.ClearDocument();
            // vytvoreni ulohy
            if (m_control.FIR_OSOBY_BOOL == true) { m_checker = bm.췻췡(); } else { m_checker = string.Empty; }
            if (m_control.FIR_ZBOZI_BOOL == true) { m_checker = string.Empty; }
            // First block, in the variant that matches the suffix. The Update methods below fill
            // items inside it and rely on m_checker already being set.
            AddBlock(bm.췎춞() + m_checker);
            UpdateTraffic();
            UpdateFirm();
            UpdateDriver();
            UpdateCoDriver();
            UpdateKon();
            UpdateCar();
            UpdateTrailer();
            UpdateCheckPG1();
            // In the empty-suffix variant, a control value is written into the item with the same
            // key, the trailer fields are filled a second time, and three check values are taken
            // from the driver record.
            if (m_checker == string.Empty) // kdyz neni checker
            {
                SetValue(bm.췆췺(), bm.췥(), m_control.Params.GetString(bm.췆췺()));
                UpdateTrailer();
                r9XX.SetValue(this, m_coridic, new string[] { bm.췻췹(), bm.췻춖(), bm.췻췟() });
            }
            else // vyplneni checkeru
            {
                // In the suffix variant, three text values come from the control record.
                r9XX.SetValue(this, m_control, new string[] { bm.췻췑(), bm.췻춎(), bm.췻췌() });
                // The stored value is written only when it is non-empty, so the template's own
                // default stays visible otherwise.
                if (m_control.Params.GetString(bm.췻춚()) != string.Empty)
                {
                    SetValue(bm.췻춚(), bm.췥(), m_control.Params.GetString(bm.췻춚()));
                }
            }
            // create report part
            AddBlock(bm.췎충() + m_checker);
            // Fills m_akresult and m_akresults by ref on every rebuild from the driver data and
            // the driver record.
            rXXX.PrepareNorms(this, m_databz, m_coridic, ref m_akresult, ref m_akresults);
            // Only the messages within the driver record's CAS_OD to CAS_DO span are passed on to
            // UpdateCheckboxs.
            AetrMessages ao = rXXX.GetMessOnce(m_databz.Aetr.Messages, m_coridic.CAS_OD, m_coridic.CAS_DO);  // souhrny seznam neukoncenych udalosti 
            r9XX.UpdateCheckboxs(this, ao, m_coridic, m_checker);
            r9XX.SetValue(this, m_coridic, new string[] { bm.춽췝(), bm.춽췘(), bm.춽춲(), bm.춽춯(), bm.춽췉(), bm.췻츄(), bm.춽췻(), bm.춽춠(), bm.춽춏(), bm.춽춱() });
            if (m_checker != string.Empty) // kdyz je checker
            {
                // Three extra check values exist only in the suffix variant's block.
                r9XX.SetValue(this, m_coridic, new string[] { bm.춽췕(), bm.춽췵(), bm.춽춒() });
            }
            UpdateCheckPG2();
            r9XX.UserSet(this, m_instructor);
            r9XX.UserPersNumberSet(this, m_instructor);
            AddBlock(bm.춺춣());
            // Each user appends one block holding a name and a personal number. For example, three
            // users produce three blocks between the fixed block before the loop and the closing
            // block after it.
            if (m_users.Length > 0)
            {
                foreach (bbKONTROLAUZIVATEL ou in m_users)
                {
                    AddBlock(bm.췻춼());
                    SetValue(bm.췻췸(), bm.췥(), ou.STR_KONTROLAKONTROLAUZIVATEL);
                    SetValue(bm.췻춥(), bm.췥(), ou.OSOBNICISLO);
                }
            }
            // The closing block is appended last.
            AddBlock(bm.췻췿());
        }

        /// <summary>
        /// Each of the two boolean pairs is tested in all four combinations, so exactly one branch
        /// per pair writes its item.
        /// </summary>
        public void UpdateTraffic()
        {
            // Both set and both cleared show the same value from bm.췻췯(); a single set flag shows
            // its own localized text.
            if (m_control.FIR_VNITROSTATNI_BOOL && m_control.FIR_MEZINARODNI_BOOL)
            {
                SetValue(bm.췻췞(), bm.췥(), bm.췻췯());
            }
            if (m_control.FIR_VNITROSTATNI_BOOL && !m_control.FIR_MEZINARODNI_BOOL)
            {
                SetValue(bm.췻췞(), bm.췥(), (string)REPLNG.DopVnitrostatni);
            }
            if (!m_control.FIR_VNITROSTATNI_BOOL && m_control.FIR_MEZINARODNI_BOOL)
            {
                SetValue(bm.췻췞(), bm.췥(), (string)REPLNG.DopMezinarodni);
            }
            if (!m_control.FIR_VNITROSTATNI_BOOL && !m_control.FIR_MEZINARODNI_BOOL)
            {
                SetValue(bm.췻췞(), bm.췥(), bm.췻췯());
            }
            // Example: both ownership flags true, or both false, give DopVlastni + separator +
            // DopCizi. Only the own flag gives DopVlastni alone.
            if (m_control.FIR_VLASTNI_BOOL && m_control.FIR_CIZI_BOOL)
            {
                SetValue(bm.췻출(), bm.췥(), (string)REPLNG.DopVlastni + bm.춫춫() + (string)REPLNG.DopCizi);
            }
            if (m_control.FIR_VLASTNI_BOOL && !m_control.FIR_CIZI_BOOL)
            {
                SetValue(bm.췻출(), bm.췥(), (string)REPLNG.DopVlastni);
            }
            if (!m_control.FIR_VLASTNI_BOOL && m_control.FIR_CIZI_BOOL)
            {
                SetValue(bm.췻출(), bm.췥(), (string)REPLNG.DopCizi);
            }
            if (!m_control.FIR_VLASTNI_BOOL && !m_control.FIR_CIZI_BOOL)
            {
                SetValue(bm.췻출(), bm.췥(), (string)REPLNG.DopVlastni + bm.춫춫() + (string)REPLNG.DopCizi);
            }
            // The stored start value is shown only when non-empty; otherwise the template text
            // stays.
            if (m_control.Params.GetString(bm.췻췁()) != string.Empty)
            {
                SetValue(bm.췻췁(), bm.췥(), m_control.Params.GetString(bm.췻췁()));
            }
        }

        public void UpdateFirm()
        {
            SetValue(bm.췏(), bm.췥(), m_control.FRM_NAZEV);
            // The three address parts are passed as one array, and the helper places them together
            // in a table item.
            r9XX.SetValueTable(this, bm.췰춯(), new string[] { m_control.FRM_ULICE, m_control.FRM_MESTO, m_control.FRM_PSC });
            r9XX.SetValueTable(this, bm.췆췚(), m_control.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, bm.췰춱(), m_control.FRM_STAT_STR);
        }

        /// <summary>
        /// With no driver record, the same items are cleared instead of filled. Clearing keeps the
        /// previous pass's values from showing, even though ClearDocument re-adds blocks from the
        /// template.
        /// </summary>
        public void UpdateDriver()
        {
            if (m_coridic != null)
            {
                SetValue(bm.축(), bm.췥(), m_coridic.STR_RIDIC);
                r9XX.SetValueTable(this, bm.췆춪(), new string[] { m_coridic.ULICE, m_coridic.MESTO, m_coridic.PSC });
                r9XX.SetValueTable(this, bm.췆춾(), m_coridic.STR_STAT);
                r9XX.SetValueTable(this, bm.췻춺(), m_coridic.CISLO_RP);
                r9XX.SetValueTable(this, bm.췰췵(), m_coridic.DATNAROZ);
                // The return keeps the clearing code below from overwriting the values just
                // written.
                return;
            }
            SetValue(bm.축(), bm.췥(), string.Empty);
            r9XX.SetValueEmpty(this, new string[] { bm.췆춪(), bm.췆춾(), bm.췻춺() });
            SetValue(bm.췰췵(), bm.췥(), string.Empty);
        }

        public void UpdateCoDriver()
        {
            // m_extra is null when no co-driver was loaded; the items are then emptied.
            if (m_extra != null)
            {
                SetValue(bm.췔(), bm.췥(), m_extra.STR_RIDIC);
                r9XX.SetValueTable(this, bm.췻춨(), new string[] { m_extra.ULICE, m_extra.MESTO, m_extra.PSC });
                r9XX.SetValueTable(this, bm.췻츀(), m_extra.STR_STAT);
                r9XX.SetValueTable(this, bm.췻췠(), m_extra.CISLO_RP);
                r9XX.SetValueTable(this, bm.췻춇(), m_extra.DATNAROZ);
                return;
            }
            SetValue(bm.췔(), bm.췥(), string.Empty);
            r9XX.SetValueEmpty(this, new string[] { bm.췻춨(), bm.췻츀(), bm.췻췠() });
            SetValue(bm.췻춇(), bm.췥(), string.Empty);
        }

        public void UpdateKon()
        {
            // m_instructor and m_coridic are both dereferenced here without null checks.
            SetValue(bm.췰축(), bm.췥(), m_instructor.Params.GetString(bm.췰축()));
            SetValue(bm.춺췕(), bm.췥(), m_control.CJ);
            SetValue(bm.췆췋(), bm.췥(), m_control.Params.GetString(bm.췆췋()));
            SetValue(bm.췆췅(), bm.췥(), m_control.Params.GetString(bm.췆췅()));
            // MinValue means no closing time has been stored. The control's CAS is then shown in
            // local time, and the related item's boolean is set to false.
            if (m_control.Params.GetDateTime(bm.춺()) == DateTime.MinValue)
            {
                DateTime cas = m_control.CAS.ToLocalTime();
                SetValue(bm.췖(), bm.췥(), cas.ToString(bm.췰()));
                SetValue(bm.춺(), bm.췥(), cas.ToString(bm.췎()));
                SetValue(bm.춻(), bm.췊(), false);
            }
            else
            {
                // A stored closing time is shown without conversion and marks the related item
                // true. Clicking the item tested with bm.춯춦() stores DateTime.Now, and clicking
                // the one named bm.춻() clears the value again.
                DateTime cas = m_control.Params.GetDateTime(bm.춺());
                SetValue(bm.췖(), bm.췥(), cas.ToString(bm.췰()));
                SetValue(bm.춺(), bm.췥(), cas.ToString(bm.췎()));
                SetValue(bm.춻(), bm.췊(), true);
            }
            SetValue(bm.췆췙(), bm.췥(), m_control.MISTO_KONTROLY);
            // Example: a span from CAS_OD to CAS_DO becomes the start in local time formatted with
            // bm.췳(), a separator, and whatever Fmt.GetCheckTo returns for the local end time.
            string period = m_coridic.CAS_OD.ToLocalTime().ToString(bm.췳()) + bm.춫() + Fmt.GetCheckTo(m_coridic.CAS_DO.ToLocalTime());
            SetValue(bm.췎췒(), bm.췥(), period);
        }

        public void UpdateCar()
        {
            if (m_vehicle != null)
            {
                SetValue(bm.췗(), bm.췥(), m_vehicle.SPZ);
                r9XX.SetValueTable(this, bm.췆취(), new string[] { m_vehicle.ZNACKA, m_vehicle.TYP });
                // The state name is looked up from the vehicle's state value rather than read as a
                // stored text.
                r9XX.SetValueTable(this, bm.췆췿(), bbSTAT.STR_STAT(m_vehicle.STATEVID));
                r9XX.SetValueTable(this, bm.췆췃(), m_vehicle.ROKVYR);
                r9XX.SetValueTable(this, bm.췆춥(), m_vehicle.HMOTNOST);
                r9XX.SetValueTable(this, bm.췆춉(), m_vehicle.STR_TACHOGRAF);
                // The vehicle item from bm.췻춾() exists only in the suffix variant. Its text comes
                // from the vehicle's Params, and the same item's boolean follows whether a vehicle
                // exists.
                if (m_checker != string.Empty)
                {
                    SetValue(bm.췻춾(), bm.췥(), m_vehicle.Params.GetString(bm.췻춛()).ToString());
                    SetValue(bm.췻춾(), bm.췊(), true);
                }
            }
            else
            {
                SetValue(bm.췗(), bm.췥(), string.Empty);
                r9XX.SetValueEmpty(this, new string[] { bm.췆취(), bm.췆췿(), bm.췆췃(), bm.췆춥() });
                // The tachograph item is cleared by the single-name overload, separately from the
                // other four items.
                r9XX.SetValueEmpty(this, bm.췆춉());
                if (m_checker != string.Empty)
                {
                    SetValue(bm.췻춾(), bm.췥(), string.Empty);
                    SetValue(bm.췻춾(), bm.췊(), false);
                }
            }
        }

        public void UpdateTrailer()
        {
            // Registration, state and weight are filled only when a trailer is loaded; otherwise
            // all three items are emptied.
            if (m_extra2 != null)
            {
                SetValue(bm.췱(), bm.췥(), m_extra2.SPZ);
                r9XX.SetValueTable(this, bm.췆췁(), m_extra2.STATEVID_STR);
                r9XX.SetValueTable(this, bm.췆출(), m_extra2.HMOTNOST);
                return;
            }
            SetValue(bm.췱(), bm.췥(), string.Empty);
            r9XX.SetValueEmpty(this, new string[] { bm.췆췁(), bm.췆출() });
        }

        /// <summary>
        /// Copies stored check values from the driver record into the first-page items.
        /// </summary>
        public void UpdateCheckPG1()
        {
            r9XX.SetValue(this, m_coridic, new string[] { bm.췻츂(), bm.췻췒(), bm.췻춊() });
            r9XX.SetValue(this, m_coridic, new string[] { bm.췻췲(), bm.췻춈() });
            r9XX.SetValue(this, m_coridic, new string[] { bm.췻춑(), bm.췻춞(), bm.췻췹() });
            r9XX.SetValue(this, m_coridic, new string[] { bm.췻충(), bm.췻췐(), bm.췻춿(), bm.췻춋(), bm.췻췀(), bm.췻춦(), bm.췻췂() });
            r9XX.SetValue(this, m_coridic, new string[] { bm.췻춙() });
            // The long list here is the same key list that UpdateCheckPG2 writes in the suffix
            // variant. Those checks therefore sit on the first page without the suffix and on the
            // second page with it.
            if (m_checker == string.Empty)
            {
                r9XX.SetValue(this, m_coridic, new string[] { bm.췻춖(), bm.췻췝(), bm.췻췟() });
                r9XX.SetValue(this, m_coridic, new string[] { bm.춽췫(), bm.춽췋(), bm.췻췘(), bm.췻춲(), bm.췻춯(), bm.췻췉(), bm.췻췻(), bm.췻춠(), bm.췻춏(), bm.췻춱(), bm.췻췕(), bm.췻췵(), bm.췻춹(), bm.췻춒(), bm.춽췅(), bm.췻춘() });
                return;
            }
            // In the suffix variant, a single item and a separate group of sixteen keys are filled
            // instead.
            r9XX.SetValue(this, m_coridic, new string[] { bm.췻춐() });
            r9XX.SetValue(this, m_coridic, new string[] { bm.췻춵(), bm.췻츃(), bm.췻췷(), bm.췻췮(), bm.췻췦(), bm.춠춧(), bm.췻춝(), bm.췻춢(), bm.췻춍(), bm.췻췣(), bm.췻췩(), bm.췻췴(), bm.췻췫(), bm.췻췋(), bm.췻췅(), bm.췻췺() });
        }

        public void UpdateCheckPG2()
        {
            r9XX.SetValue(this, m_coridic, new string[] { bm.췻춓(), bm.췻췼(), bm.췻췈(), bm.췻췛() });
            // Any error text is combined with the stored note. Example: error "E" and note "N"
            // give the prefix text, a separator, "E", a second separator, then "N". Without an
            // error, the note is written only when it is non-empty.
            string err = bbUNKact.LoadErr(m_coridic);
            if (err.Trim() != string.Empty)
            {
                SetValue(bm.췻췙(), bm.췥(), global::춧.췾.췱() + bm.췧춾() + err + bm.춽췚() + m_coridic.Params.GetString(bm.췻췙()));
            }
            else if (m_coridic.Params.GetString(bm.췻췙()) != string.Empty)
            {
                SetValue(bm.췻췙(), bm.췥(), m_coridic.Params.GetString(bm.췻췙()));
            }
            // The two further notes are written only when non-empty, which keeps the template
            // defaults.
            if (m_coridic.Params.GetString(bm.췻춸()) != string.Empty)
            {
                SetValue(bm.췻춸(), bm.췥(), m_coridic.Params.GetString(bm.췻춸()));
            }
            if (m_coridic.Params.GetString(bm.췻춟()) != string.Empty)
            {
                SetValue(bm.췻춟(), bm.췥(), m_coridic.Params.GetString(bm.췻춟()));
            }
            // The empty-suffix variant needs one more check value on this page and returns.
            if (m_checker == string.Empty)
            {
                r9XX.SetValue(this, m_coridic, new string[] { bm.췻춪() });
                return;
            }
            r9XX.SetValue(this, m_coridic, new string[] { bm.춽췫(), bm.춽췋(), bm.췻췘(), bm.췻춲(), bm.췻춯(), bm.췻췉(), bm.췻췻(), bm.췻춠(), bm.췻춏(), bm.췻춱(), bm.췻췕(), bm.췻췵(), bm.췻춹(), bm.췻춒(), bm.춽췅(), bm.췻춘() });
        }

        // kod pro komboboxy a checkboxy
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Every test below is a separate if, not else-if, so all matching branches run for one
            // click. The method always ends by rebuilding through UpdateReport, unless a handler
            // set m_skipUpdate. Firm and driver items only raise report events. Co-driver, vehicle
            // and trailer items also set their edit flags, so the rebuild calls the matching
            // update helper.
            if (item.Name == bm.췏() || item.Name == bm.췰춯())
            {
                DoReportEvent(bm.춯충(), null);
            }
            if (item.Name == bm.축() || item.Name == bm.췻춺() || item.Name == bm.췆춾() || item.Name == bm.췆춪() || item.Name == bm.췰췵())
            {
                DoReportEvent(bm.춯췐(), null);
            }
            if (item.Name == bm.췔() || item.Name == bm.췻췠() || item.Name == bm.췻츀() || item.Name == bm.췻춨() || item.Name == bm.췻춇())
            {
                DoReportEvent(bm.췻췃(), null);
                // The flag makes the next UpdateReport pass call UpdateCoDriver even when the
                // co-driver ID has not changed.
                m_koridnew = true;
            }
            if (item.Name == bm.췗() || item.Name == bm.췆췿() || item.Name == bm.췆췃() || item.Name == bm.췆춥() || item.Name == bm.췆춉() || item.Name == bm.췆취())
            {
                DoReportEvent(bm.춤췸(), null);
                m_vehnew = true;
            }
            if (item.Name == bm.췱() || item.Name == bm.췆췁() || item.Name == bm.췆출())
            {
                DoReportEvent(bm.춯춿(), null);
                m_tsrnew = true;
            }
            if (item.Name == bm.췆췙())
            {
                DoReportEvent(bm.춯춋(), null);
            }
            if (item.Name == bm.춺췕())
            {
                DoReportEvent(bm.춯췀(), null);
            }
            if (item.Name == bm.춯춦())
            {
                // Stores the current local time as the closing time. UpdateKon then shows it and
                // marks the closing item true.
                m_control.Params.SetDateTime(bm.춺(), DateTime.Now);

            }
            // Matched on LockID rather than Name, so every item sharing this lock ID is handled
            // here.
            if (item.LockID == bm.춺())// pro vse s stejnym lockID(datum) 
            {
                r9XX.XDate(m_control, item.LockID, bm.췧췅());
            }
            // Clearing the stored date sets it back to the unset state UpdateKon checks for, and
            // the control's CAS is shown again.
            if (item.Name == bm.춻()) // cas uzavreni
            {
                r9XX.XDateClear(m_control, bm.춺());
            }
            if (item.Name == bm.췰축())            // editace uzivatelu
            {
                // This edit goes through the database helper and may set m_officeredit, which
                // triggers UpdateUser on the rebuild.
                rXXX.XTextDB(m_info, m_instructor, item.Name, ref m_officeredit);
            }
            if (item.Name == bm.췆췅())
            {
                rXXX.XText(m_control, item.Name);
            }
            if (item.Name == bm.췆췺())
            {
                rXXX.XText(m_control, item.Name);
            }
            if (item.Name == bm.췆췋())
            {
                rXXX.XText(m_control, item.Name);
            }
            if (item.Name == bm.췻췑())            // editace checkeru osoby
            {
                rXXX.XText(m_control, item.Name);
            }
            if (item.Name == bm.췻춎())
            {
                rXXX.XText(m_control, item.Name);
            }
            if (item.Name == bm.췻췌())
            {
                rXXX.XText(m_control, item.Name);
            }
            if (item.Name == bm.췻춾())
            {
                // The vehicle's value is edited under a different key than the item's name, and
                // m_vehnew is passed so the helper can mark the vehicle for update.
                rXXX.XTextDB(m_info, m_vehicle, bm.췻춛(), ref m_vehnew);
            }
            if (item.Name == bm.췏충())
            {
                rXXX.XText(m_control, item.Name);
            }
            if (item.Name == bm.췏췐())
            {
                rXXX.XText(m_control, item.Name);
            }
            if (item.Name == bm.췏춿())
            {
                rXXX.XText(m_control, item.Name);
            }
            if (item.Name == bm.췏춋())
            {
                rXXX.XText(m_control, item.Name);
            }
            if (item.Name == bm.췻췬())
            {
                // Selecting goods clears the persons flag, so the next rebuild uses an empty
                // suffix and the plain block variants.
                m_control.FIR_ZBOZI_BOOL = true;
                m_control.FIR_OSOBY_BOOL = false;
            }
            if (item.Name == bm.췻춬())
            {
                // Selecting persons clears the goods flag, so the next rebuild uses the bm.췻췡()
                // suffix and the checker variants.
                m_control.FIR_OSOBY_BOOL = true;
                m_control.FIR_ZBOZI_BOOL = false;
            }
            if (item.Name == bm.췻췞())
            {
                // After the combo stores the choice, only an exact match to DopVnitrostatni sets
                // the domestic flag. Any other stored value, including an empty one, sets the
                // international flag.
                r9XX.XCombo(m_control, item.Name, new string[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni });
                if (m_control.Params.GetString(bm.췻췞()) == REPLNG.DopVnitrostatni)
                {
                    m_control.FIR_VNITROSTATNI_BOOL = true;
                    m_control.FIR_MEZINARODNI_BOOL = false;
                }
                else { m_control.FIR_MEZINARODNI_BOOL = true; m_control.FIR_VNITROSTATNI_BOOL = false; }
            }
            if (item.Name == bm.췻출())
            {
                // Same pattern for ownership, except that the flags are assigned as the two bm
                // values rather than as booleans.
                r9XX.XCombo(m_control, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi });
                if (m_control.Params.GetString(bm.췻출()) == REPLNG.DopVlastni)
                {
                    m_control.FIR_VLASTNI = bm.췎춿();
                    m_control.FIR_CIZI = bm.췖춦();
                }
                else { m_control.FIR_VLASTNI = bm.췖춦(); m_control.FIR_CIZI = bm.췎춿(); }
            }
            // The combo offers four fixed options, and the choice is stored in the control's
            // Params under the item's name.
            if (item.Name == bm.췻춚())// neprubeh spinani disku
            {
                r9XX.XCombo(m_control, item.Name, new string[] { bm.췻춰(), bm.췻췤(), bm.췻춗(), bm.췻추() });
            }
            if (item.Name == bm.췻췁())// spusteni vozidla
            {
                r9XX.XCombo(m_control, item.Name, new string[] { bm.췻츁(), bm.췻췪() });
            }
            // Each check item toggles a value in the driver record's Params under its own name.
            // The r9XX.SetValue calls in UpdateReport and UpdateCheckPG1/2 read these values back
            // under the same names.
            if (item.Name == bm.췻츂())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췒())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춊())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춐())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춭())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췲())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춈())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춑())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춞())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췹())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춖())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췝())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췟())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춙())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻충())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췐())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춿())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춋())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췀())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춦())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췂())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춽췫())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춽췋())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췘())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춲())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춯())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췉())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췻())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춠())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춏())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춱())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췕())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췵())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춹())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춒())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춽췅())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춘())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췈())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췛())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춽췝())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춽췘())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춽춲())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춽춯())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춽췕())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            // These four items go through XCheckErr instead of XCheck, while UpdateReport writes
            // their values like the others.
            if (item.Name == bm.춽췉())
            {
                r9XX.XCheckErr(m_coridic, item.Name);
            }
            if (item.Name == bm.췻츄())
            {
                r9XX.XCheckErr(m_coridic, item.Name);
            }
            if (item.Name == bm.춽췵())
            {
                r9XX.XCheckErr(m_coridic, item.Name);
            }
            if (item.Name == bm.춽춹())
            {
                r9XX.XCheckErr(m_coridic, item.Name);
            }
            if (item.Name == bm.춽췻())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춽춠())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춽춏())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춽춱())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춽춒())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춽춘())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춵())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻츃())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췷())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췮())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췦())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.춠춧())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춝())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춢())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춍())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췣())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췩())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췴())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췫())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췋())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췅())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췺())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춓())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            if (item.Name == bm.췻췼())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            // Free-text notes stored on the driver record; UpdateCheckPG2 shows them on the next
            // rebuild.
            if (item.Name == bm.췻췙())
            {
                rXXX.XText(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춸())
            {
                rXXX.XText(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춟())
            {
                rXXX.XText(m_coridic, item.Name);
            }
            if (item.Name == bm.췻춪())
            {
                rXXX.XCheck(m_coridic, item.Name);
            }
            // Paired add and delete items edit two instructor entries through the database. Each
            // edit may set m_officeredit for the rebuild.
            if (item.Name == bm.췰췕())
            {
                rXXX.XTextDB(m_info, m_instructor, bm.췗춦(), ref m_officeredit);
            }
            if (item.Name == bm.췱춻())
            {
                r9XX.ItemDeleteDB(m_info, m_instructor, bm.췗춦(), ref m_officeredit);
            }
            if (item.Name == bm.췱췆())
            {
                rXXX.XTextDB(m_info, m_instructor, item.Name, ref m_officeredit);
            }
            if (item.Name == bm.춽췠())
            {
                r9XX.ItemDeleteDB(m_info, m_instructor, bm.췱췆(), ref m_officeredit);
            }
            if (item.Name == bm.춠췧())
            {
                // Opens a second report on the same control, driver record and driver data as a
                // modal dialog and disposes the form afterwards. m_skipUpdate is not set, so a
                // rebuild still follows.
                using (frmbbReportPreview preview = new frmbbReportPreview(new r934UNKAct(m_info, m_control, m_coridic, m_databz), bbStorage.TemporaryCSVFile))
                {
                    preview.ShowDialog();
                }
            }
            if (item.Name == bm.췘췉())
            {
                // The settings and help handlers receive m_skipUpdate by ref, so they can suppress
                // the rebuild that would otherwise follow this click.
                rXXX.XSet(new string[] { bm.춫췴() }, ref m_skipUpdate);
            }
            if (item.Name == bm.춠췓())
            {
                rXXX.XHelp(bm.췥춢(), ref m_skipUpdate);
            }
            if (item.Name == bm.춯춲())
            {
                rXXX.XHelp(bm.췥췐(), ref m_skipUpdate);
            }
            if (item.Name == bm.췰춬())
            {
                rXXX.XHelp(bm.췥췉(), ref m_skipUpdate);
            }
            if (item.Name == bm.춯춯())
            {
                rXXX.XHelp(bm.췥츃(), ref m_skipUpdate);
            }
            // Matched on LockID, so any item sharing this lock ID opens the help under that ID.
            // After all the tests, a set skip flag is cleared and the rebuild is skipped;
            // otherwise UpdateReport rebuilds the whole document.
            if (item.LockID == bm.췥춘())
            {
                rXXX.XHelp(item.LockID, ref m_skipUpdate);
            }
            // update reportu
            if (m_skipUpdate) { m_skipUpdate = false; }
            else { UpdateReport(); }
        }
    }
}
