/*
 * Builds and refreshes an interactive, Czech-only form for one roadside check. It fills the form
 * from the check record, the checked driver entry, the co-driver, vehicle and trailer records, and
 * the recorded driver data. MakeReport stores the incoming parameters, loads the related records
 * through one database commander, runs a one-time text initialisation and then calls UpdateReport.
 * UpdateReport clears the page and rebuilds it top to bottom; the Fir suffix chooses between two
 * block variants and two sets of checkbox items. ActiveItemClicked writes the user's edits back
 * into the check, driver entry, vehicle or user records and sets flags that make the next rebuild
 * reload changed records. It then rebuilds the form, unless the xxx flag asks to skip one rebuild.
 */
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    ///report rozpracování kontroly
    /// </summary>
    public class r1024POL : milaBexReport
    {
        /// <summary>
        /// Application context. Its Database opens the commander used in MakeReport, and it is
        /// passed to every helper call that writes through the database.
        /// </summary>
        private bbDBAppInfo m_info;
        /// <summary>
        /// The check record. It supplies company data, transport flags, times, and the Params store
        /// that many click handlers write free text and dates into.
        /// </summary>
        private bbKONTROLA m_kontrola;
        /// <summary>
        /// Checked driver entry within the check. Its IDs point at the co-driver, vehicle and
        /// trailer, its CAS_OD/CAS_DO bound the driver-data messages, and its Params holds most
        /// checkbox states.
        /// </summary>
        private bbKONTROLARIDICI m_kr;
        /// <summary>
        /// Co-driver record, loaded from m_kr and replaceable by r9XX.UpdateCoDriver through its
        /// ref argument. Null blanks the co-driver cells.
        /// </summary>
        private bbKONTROLARIDICI m_kr2;
        /// <summary>
        /// Vehicle record; null blanks the vehicle cells. The year-of-manufacture override and the
        /// tachograph serial number are kept in its Params.
        /// </summary>
        private bbKONTROLAVOZIDLA m_kv;
        /// <summary>
        /// Trailer record, handled like m_kv but with fewer cells and no Params-based values.
        /// </summary>
        private bbKONTROLAVOZIDLA m_kp;
        /// <summary>
        /// Recorded driver data whose Aetr messages feed the checkbox pre-fill and the norm
        /// preparation on each rebuild.
        /// </summary>
        private lornerex.Welmerio.Data.bbDataIVRidic m_dataidic;
        private milaBexReportParams m_params;
        /// <summary>
        /// Passed by ref to the settings and help handlers. When they leave it true,
        /// ActiveItemClicked skips the following rebuild and resets it to false.
        /// </summary>
        private Boolean xxx = false;   //xxx nezmenit
        /// <summary>
        /// Set when a co-driver cell is clicked, so the next UpdateReport calls r9XX.UpdateCoDriver
        /// again even if the co-driver ID has not changed.
        /// </summary>
        private Boolean m_mess = false;
        /// <summary>
        /// Vehicle counterpart of m_mess. It is also passed by ref to the year-of-manufacture and
        /// tachograph serial handlers.
        /// </summary>
        private Boolean m_messvoz = false;
        /// <summary>
        /// Trailer counterpart of m_mess, set when a trailer cell is clicked.
        /// </summary>
        private Boolean m_messpriv = false;
        /// <summary>
        /// Passed by ref to FirstInitText and to the handlers that write texts into m_UZ. When it
        /// is true, UpdateReport asks r9XX.UpdateUser to refresh m_UZ before drawing.
        /// </summary>
        private Boolean m_messtest = false;
        /// <summary>
        /// Suffix appended to block names. It holds Command.strplusal when the check covers persons
        /// only and is empty otherwise, which selects the other template variant and item lists.
        /// </summary>
        private string Fir = String.Empty;  //prazdne
        bbUZIVATEL m_user = new bbUZIVATEL();
        /// <summary>
        /// Entries loaded for the check and its user. UpdateReport adds one personnel-number block
        /// per entry.
        /// </summary>
        private bbKONTROLAUZIVATEL[] m_UZKTO;
        /// <summary>
        /// The check user's record whose Params hold the institution name and other texts shown on
        /// the form.
        /// </summary>
        private bbKONTROLAUZIVATEL m_UZ;
        /// <summary>
        /// Co-driver ID as last loaded, compared against m_kr.ID_KSPOLUJEZDEC to detect that the
        /// driver entry now points at another co-driver.
        /// </summary>
        private long m_idk2;
        /// <summary>
        /// Vehicle ID as last loaded, compared with m_kr.ID_KVOZIDLO on each rebuild.
        /// </summary>
        private long m_idv;
        /// <summary>
        /// Trailer ID as last loaded, compared with m_kr.ID_KPRIVES on each rebuild.
        /// </summary>
        private long m_idp;
        /// <summary>
        /// Both norm result holders are filled by rXXX.PrepareNorms on every rebuild.
        /// </summary>
        private AetrResult AResult;
        private AetrResults AResults = new AetrResults();



        /// <summary>
        /// Leaves Template unset; MakeReport loads it before building anything.
        /// </summary>
        public r1024POL()
        {
        }



        /// <summary>
        /// Loads the template at construction time; MakeReport loads it again.
        /// </summary>
        public r1024POL(lornerex.App.bbLng lng)
        {
            LoadReport();
        }




        /// <summary>
        /// Replaces Template with a fresh copy from resources, so each MakeReport starts from a
        /// newly loaded document.
        /// </summary>
        void LoadReport()
        {
            // Loads the template document from the embedded bbReport resource.
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.bbReport);

            // Localises the item texts for this report's concrete type.
            Template.Localize(this.GetType(), null);
        }

        public override string ReportID
        {
            // Also used as the key prefix for the first-initialisation marker stored in
            // m_kr.Params.
            get { return Command.strfrmr1024POL08; }
        }

        public override string ReportName
        {
            get { return REPLNG.strpolicejnikontrola; }
        }

        public override string ReportDescription
        {
            get { return Command.strfrmbb1024POL08; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            // Returns a new group instance on each access.
            get { return new grpExpired(); }
        }

        public override string[] WorkGroups
        {
            // Lists only the reports-administration role.
            get { return new string[] { Command.strROLEREPORTSADMINISTRATION }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return Properties.Resources.reporticoPOL; }
        }

        /// <summary>
        /// The report is offered only for the single language ID compared here.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == Command.strplCZLanguageID;
        }

        /// <summary>
        /// These four parameter types are the ones MakeReport reads: Info, Kontrola, KontrolaRidici
        /// and DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic }; }
        }


        /// <summary>
        /// Order matters here. The fields must be set before the record loads, which read
        /// m_kontrola and m_kr. The loads must finish before UpdateReport, which uses every loaded
        /// record.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            m_info = reportparams.Info;
            m_kontrola = reportparams.Kontrola;
            m_dataidic = reportparams.DataDriver;
            m_kr = reportparams.KontrolaRidici;
            m_params = reportparams;

            LoadReport();

            // The commander is disposed when this block ends. Later refreshes therefore go through
            // the r9XX update helpers with m_info instead.
            using (var c = m_info.Database.CreateCommander())
            {
                m_user = bbUZIVATEL.LoadByID(c, m_kontrola.ID_UZIVATEL);

                // m_UZ and m_UZKTO both come from the check and its user ID, and m_user is loaded
                // by that same user ID.
                m_UZ = r9XX.LoadUser(c, m_kontrola);
                m_UZKTO = bbKONTROLAUZIVATEL.Load(c, m_kontrola.ID_KONTROLA, m_kontrola.ID_UZIVATEL);
                // The ref arguments receive the ID of each loaded record. UpdateReport compares
                // these cached IDs with m_kr to notice a changed co-driver, vehicle or trailer.
                m_kr2 =  r9XX.LoadCoDriver(c, m_kr, ref m_idk2);
                m_kv =  r9XX.LoadCar(c, m_kr, ref m_idv);
                m_kp =  r9XX.LoadTrailer(c, m_kr, ref m_idp);

            }

            // The per-report marker in m_kr.Params is empty until the first run. FirstInitText
            // runs then, and storing strZERO under the same key keeps later MakeReport calls on
            // this entry from repeating it.
            if (m_kr.Params.GetString(this.ReportID + Command.strFIR_MISTO_KONTROLY) == String.Empty)
            {
                // m_messtest is passed by ref; if it comes back true, UpdateReport refreshes m_UZ
                // before drawing.
                r9XX.FirstInitText(m_info, m_kontrola, m_UZ, new string[] { Command.strpolicejnikontrola, Command.strkontrolprovadinazevinstituce }, ref m_messtest);
                m_kr.Params.SetString(this.ReportID + Command.strFIR_MISTO_KONTROLY, Command.strZERO);
            }
                
            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole form from current state. It is called at the end of MakeReport and
        /// after every click unless xxx suppresses it.
        /// </summary>
        public void UpdateReport()
        {
            // Runs first, so the institution texts read later by UpdateKon and the user setters
            // come from the refreshed user record.
            if (this.m_messtest == true)
            {
                r9XX.UpdateUser(m_info, ref this.m_UZ, ref this.m_messtest);
            }

            // Each related record has two refresh triggers: a changed ID in m_kr, or a pending
            // flag from a click handler. Example: clicking the co-driver name sets m_mess, so even
            // with m_idk2 equal to ID_KSPOLUJEZDEC the second branch calls UpdateCoDriver, as long
            // as a co-driver is loaded. When the ID differs, the first call runs, and the second
            // runs too if the flag is true afterwards.
            if (this.m_idk2 != m_kr.ID_KSPOLUJEZDEC)
            {
                r9XX.UpdateCoDriver(m_info, m_kr, ref this.m_kr2, ref this.m_idk2, ref this.m_mess);
            }
            if (this.m_mess == true && this.m_kr2 != null)
            {
                r9XX.UpdateCoDriver(m_info, m_kr, ref this.m_kr2, ref this.m_idk2, ref this.m_mess);
            }
            // Same two-step refresh for the vehicle, using m_idv and m_messvoz.
            if (this.m_idv != m_kr.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(m_info, m_kr, ref this.m_kv, ref this.m_idv, ref this.m_messvoz);
            }
            if (this.m_messvoz == true && this.m_kv != null)
            {
                r9XX.UpdateCar(m_info, m_kr, ref this.m_kv, ref this.m_idv, ref this.m_messvoz);
            }
            // Same two-step refresh for the trailer, using m_idp and m_messpriv.
            if (this.m_idp != m_kr.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(m_info, m_kr, ref this.m_kp, ref this.m_idp, ref this.m_messpriv);
            }
            if (this.m_messpriv == true && this.m_kp != null)
            {
                r9XX.UpdateTrailer(m_info, m_kr, ref this.m_kp, ref this.m_idp, ref this.m_messpriv);
            }

            // The page is emptied before every rebuild, so every block and value below is added
            // anew, in this order.
            Pages.ClearDocument();

            // Fir is non-empty only when the persons flag is set and the goods flag is not. OSOBY
            // true with ZBOZI false gives strplusal. ZBOZI true clears Fir whatever OSOBY holds,
            // and both false also leave it empty.
            if (this.m_kontrola.FIR_OSOBY_BOOL == true)
            {
                this.Fir = Command.strplusal;
            }
            else
            {
                this.Fir = String.Empty;
            }

            if (this.m_kontrola.FIR_ZBOZI_BOOL == true)
            {
                this.Fir = String.Empty;
            }

            // The heading block name carries the Fir suffix, so each variant has its own heading
            // block.
            AddBlock(Command.strspanHorFirDoc + this.Fir);

            // These fill the first part of the form. UpdateTraffic and UpdateCar read Fir, so it
            // must be settled before they run.
            UpdateTraffic();
            UpdateFirm();
            UpdateDriver();
            UpdateCoDriver();
            UpdateKon();
            UpdateCar();
            UpdateTrailer();

            // Prepares norm results into AResult and AResults from the driver data and the driver
            // entry.
            rXXX.PrepareNorms(this, this.m_dataidic, this.m_kr, ref this.AResult, ref this.AResults);
            // Builds two message sets for the driver entry's interval from CAS_OD to CAS_DO: one
            // from the Aetr message list and one from the user side. Each set then pre-fills
            // checkboxes according to Fir.
            AetrMessages am = rXXX.GetMessOnce(this.m_dataidic.Aetr.Messages, m_kr.CAS_OD, m_kr.CAS_DO);
            AetrMessages amu = rXXX.GetMessOnceUser(this.m_dataidic.Aetr, m_kr.CAS_OD, m_kr.CAS_DO);
            r9XX.UpdateCheckboxs(this, am, m_kr, this.Fir);
            r9XX.UpdateCbxByMessUser(this, amu, m_kr, this.Fir);

            // Runs after the message-based pre-fill and passes the first-page checkbox names with
            // m_kr.
            UpdateCheckPG1();

            // Two further items are read from m_kr after the first-page checkboxes.
            r9XX.SetValue(this, m_kr, new string[] { Command.strOSTATNI_CHV, Command.strOSTATNI_CHR });

            // The variant without Fir shows the external-event text and fills the trailer cells
            // again. The persons variant shows the three exit-control texts and the optional
            // person choice.
            if (this.Fir == String.Empty)
            {
                SetValue(Command.strKONTROLA_VNEJSI_UDALOST, Command.strValue, m_kontrola.Params.GetString(Command.strKONTROLA_VNEJSI_UDALOST));
                UpdateTrailer();
            }
            else
            {
                r9XX.SetValue(this, m_kontrola, new string[] { Command.strkontrolavyjezdovoumotocyklu, Command.strkontrolavyjezdovemuosoby, Command.strkontrolavyjezdovemuvozidlu });
                // The person combo value is written only when one has been chosen.
                if (m_kontrola.Params.GetString(Command.strKONTROLA_OSOBA) != String.Empty)
                {
                    SetValue(Command.strKONTROLA_OSOBA, Command.strValue, m_kontrola.Params.GetString(Command.strKONTROLA_OSOBA));
                }
            }

            // Second-part block, again selected by Fir. Its items come from m_kr, with two extra
            // items only in the persons variant.
            AddBlock(Command.strspanHorUNKDoc + this.Fir);
            r9XX.SetValue(this, m_kr, new string[] { Command.strkontrolatachografuvozidle, Command.strkontrolatachografuvozidlezvlastnisoupisu, Command.strokrajovaomeztkontrolytty, Command.strDOKLADYOVOZIDLE, Command.strmimopristavnikontrolaprovedenazavadnistavvozidla, Command.strvozidlovyvedenozpolicejnihokontrolnihobodustavkukontrolanedbavykoneovozidle, Command.strbyloprovedenostavebniopatreni, Command.strvysledekkontroly, Command.strvysledekkontroly2, Command.strotazkarikterapisnezabazeje2, Command.strvozidlodalejzpolicejnihokontrolnihobodu });
            if (this.Fir != String.Empty)
            {
                r9XX.SetValue(this, m_kr, new string[] { Command.strnalozenoukladnipolicejninamerusneuzavreny, Command.strnalozenousplatknekoronpredandispoz });
            }
            UpdateCheckPG2();

            // Free text from the check's Params, written even when the stored value is empty.
            SetValue(Command.strkeabojeodmitnutoprijitzpravusmsnaceneuvezene, Command.strValue, m_kontrola.Params.GetString(Command.strkeabojeodmitnutoprijitzpravusmsnaceneuvezene));
            r9XX.UserSet(this, m_UZ);
            r9XX.UserPersNumberSet(this, m_UZ);

            // A MinValue date means no date is stored; the check's CAS in local time is then shown
            // and the lock checkbox is cleared. Once a date has been picked, the stored date is
            // shown and the box is ticked. Clicking the box runs XDateClear on the same key.
            if (m_kontrola.Params.GetDateTime(Command.strDATE) == DateTime.MinValue)
            {
                SetValue(Command.strDATE, Command.strValue, m_kontrola.CAS.ToLocalTime().ToShortDateString());
                SetValue(Command.strDATELOK, Command.strCheckBoxS, false);
            }
            else
            {
                SetValue(Command.strDATE, Command.strValue, m_kontrola.Params.GetDateTime(Command.strDATE).ToShortDateString());
                SetValue(Command.strDATELOK, Command.strCheckBoxS, true);
            }




            // Adds one personnel-number block per entry in m_UZKTO and fills it with that entry's
            // two values. The end block is added even when the array is empty.
            if (m_UZKTO.Length != 0)
            {
                foreach (var x in m_UZKTO)
                {
                    AddBlock(Command.strzarizenikpozadavku);
                    // Both items use the same names in every repeated block.
                    SetValue(Command.strpanPersNumberChecked, Command.strValue, x.STR_KONTROLAKONTROLAUZIVATEL);
                    SetValue(Command.strpanPersNumber, Command.strValue, x.OSOBNICISLO);
                }
            }
            AddBlock(Command.strpanPersNumberEnd);

            AddBlock(Command.strradekedit6zakazaninalozky);

            // The bottom text is written only when m_kr.Params holds one.
            if (m_kr.Params.GetString(Command.strBOTTOMPANA) != String.Empty)
            {
                SetValue(Command.strBOTTOMPANA, Command.strValue, m_kr.Params.GetString(Command.strBOTTOMPANA));
            }
        }

        /// <summary>
        /// Fills the two transport-kind cells from the check's flags. For domestic and
        /// international, a single set flag shows that text; both set or both clear show the
        /// combined domestic/international text.
        /// </summary>
        public void UpdateTraffic()
        {
            if ((this.m_kontrola.FIR_VNITROSTATNI_BOOL == true) && (this.m_kontrola.FIR_MEZINARODNI_BOOL == true))
            {
                SetValue(Command.strTEXTPREPRAVYVOLBA, Command.strValue, Command.strVnitrostatniMezinarodni);
            }
            if ((this.m_kontrola.FIR_VNITROSTATNI_BOOL == true) && (this.m_kontrola.FIR_MEZINARODNI_BOOL == false))
            {
                SetValue(Command.strTEXTPREPRAVYVOLBA, Command.strValue, REPLNG.DopVnitrostatni);
            }
            if ((this.m_kontrola.FIR_VNITROSTATNI_BOOL == false) && (this.m_kontrola.FIR_MEZINARODNI_BOOL == true))
            {
                SetValue(Command.strTEXTPREPRAVYVOLBA, Command.strValue, REPLNG.DopMezinarodni);
            }
            if ((this.m_kontrola.FIR_VNITROSTATNI_BOOL == false) && (this.m_kontrola.FIR_MEZINARODNI_BOOL == false))
            {
                SetValue(Command.strTEXTPREPRAVYVOLBA, Command.strValue, Command.strVnitrostatniMezinarodni);
            }
            // For own and foreign transport, exactly one set flag shows its text. With both clear
            // or both set, the variant without Fir shows the text stored in Params, which is how
            // the third combo choice appears. The persons variant joins own and foreign with a
            // slash.
            if (m_kontrola.FIR_VLASTNI_BOOL == true && this.m_kontrola.FIR_CIZI_BOOL == false)
            {
                SetValue(Command.strTEXTPREPRAVAVOLBA, Command.strValue, REPLNG.DopVlastni);
            }
            if (m_kontrola.FIR_VLASTNI_BOOL == false && this.m_kontrola.FIR_CIZI_BOOL == true)
            {
                SetValue(Command.strTEXTPREPRAVAVOLBA, Command.strValue, REPLNG.DopCizi);
            }
            if (this.Fir == String.Empty)
            {
                if (m_kontrola.FIR_VLASTNI_BOOL == false && this.m_kontrola.FIR_CIZI_BOOL == false)
                {
                    SetValue(Command.strTEXTPREPRAVAVOLBA, Command.strValue, m_kontrola.Params.GetString(Command.strTEXTPREPRAVAVOLBA));
                }
                if (m_kontrola.FIR_VLASTNI_BOOL == true && this.m_kontrola.FIR_CIZI_BOOL == true)
                {
                    SetValue(Command.strTEXTPREPRAVAVOLBA, Command.strValue, m_kontrola.Params.GetString(Command.strTEXTPREPRAVAVOLBA));
                }
            }
            else
            {
                if (m_kontrola.FIR_VLASTNI_BOOL == false && this.m_kontrola.FIR_CIZI_BOOL == false)
                {
                    SetValue(Command.strTEXTPREPRAVAVOLBA, Command.strValue, REPLNG.DopVlastni + Command.strslash + REPLNG.DopCizi);
                }
                if (m_kontrola.FIR_VLASTNI_BOOL == true && this.m_kontrola.FIR_CIZI_BOOL == true)
                {
                    SetValue(Command.strTEXTPREPRAVAVOLBA, Command.strValue, REPLNG.DopVlastni + Command.strslash + REPLNG.DopCizi);
                }
            }

            // The optional item combo text is written only when it is set.
            if (m_kontrola.Params.GetString(Command.strTEXTPREPRAVAPOLOZKY1) != String.Empty)
            {
                SetValue(Command.strTEXTPREPRAVAPOLOZKY1, Command.strValue, m_kontrola.Params.GetString(Command.strTEXTPREPRAVAPOLOZKY1));
            }

        }

        /// <summary>
        /// Fills company name, address, registration number and state from the check record.
        /// </summary>
        public void UpdateFirm()
        {
            SetValue(Command.strFIRMANAZEV, Command.strValue, m_kontrola.FRM_NAZEV);
            // The address is passed as street, city and post code for the table cell.
            r9XX.SetValueTable(this, Command.strTABLEFIRMAADRESA, new string[] { m_kontrola.FRM_ULICE, m_kontrola.FRM_MESTO, m_kontrola.FRM_PSC });
            r9XX.SetValueTable(this, Command.strTABLEIC, m_kontrola.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, Command.strTABLESTAT, m_kontrola.FRM_STAT_STR);
        }

        /// <summary>
        /// A null driver entry blanks the name and the table cells. Otherwise the name is first
        /// name, surname and suffix joined with spaces.
        /// </summary>
        public void UpdateDriver()
        {
            if (m_kr != null)
            {
                SetValue(Command.strRIDIJMENO, Command.strValue, m_kr.JMENO + Command.strspace + m_kr.PRIJMENI + Command.strspace + m_kr.PRIPIS);
                r9XX.SetValueTable(this, Command.strTABLERIDÍČADRESA, new string[] { m_kr.ULICE, m_kr.MESTO, m_kr.PSC });
                r9XX.SetValueTable(this, Command.strTABLESTATNAROZ, m_kr.STR_STAT);
                r9XX.SetValueTable(this, Command.strTABLERIDIČRP, m_kr.CISLO_RP);
                r9XX.SetValueTable(this, Command.strTABLERIDITILNAROZ, m_kr.DATNAROZ);

            }
            else
            {
                SetValue(Command.strRIDIJMENO, Command.strValue, String.Empty);
                // The birth-date cell is cleared with SetValue rather than through SetValueEmpty.
                r9XX.SetValueEmpty(this, new string[] { Command.strTABLERIDÍČADRESA, Command.strTABLESTATNAROZ, Command.strTABLERIDIČRP });
                SetValue(Command.strTABLERIDITILNAROZ, Command.strValue, String.Empty);
            }
        }

        /// <summary>
        /// Co-driver counterpart of UpdateDriver, reading m_kr2.
        /// </summary>
        public void UpdateCoDriver()
        {
            if (m_kr2 != null)
            {
                SetValue(Command.strSPOLEHOJMENO, Command.strValue, this.m_kr2.JMENO + Command.strspace + this.m_kr2.PRIJMENI + Command.strspace + this.m_kr2.PRIPIS);
                r9XX.SetValueTable(this, Command.strTABLESPOLADRES, new string[] { m_kr2.ULICE, m_kr2.MESTO, m_kr2.PSC });
                r9XX.SetValueTable(this, Command.strTABLESPOLSTATROD, m_kr2.STR_STAT);
                r9XX.SetValueTable(this, Command.strTABLESPOLRP, m_kr2.CISLO_RP);
                r9XX.SetValueTable(this, Command.strTABLESPOLDATNAROZ, m_kr2.DATNAROZ);

            }
            else
            {
                SetValue(Command.strSPOLEHOJMENO, Command.strValue, String.Empty);
                r9XX.SetValueEmpty(this, new string[] { Command.strTABLESPOLADRES, Command.strTABLESPOLSTATROD, Command.strTABLESPOLRP });
                SetValue(Command.strTABLESPOLDATNAROZ, Command.strValue, String.Empty);
            }
        }

        /// <summary>
        /// Fills the institution and check details. The institution name comes from m_UZ, which
        /// UpdateUser refreshes when m_messtest is set.
        /// </summary>
        public void UpdateKon()
        {
            SetValue(Command.strkontrolprovadinazevinstituce, Command.strValue, this.m_UZ.Params.GetString(Command.strkontrolprovadinazevinstituce));
            SetValue(Command.strkontrolovanyzpoleciinstituce, Command.strValue, m_kontrola.CJ);
            SetValue(Command.strkontrolaprvniprichrozd, Command.strValue, m_kontrola.Params.GetString(Command.strkontrolaprvniprichrozd));
            SetValue(Command.strkontrolapatnastrana, Command.strValue, m_kontrola.Params.GetString(Command.strkontrolapatnastrana));
            // Departure time follows the same pattern as the report date. Without a stored value,
            // the check's CAS in local time is shown, split into a time cell and a date cell by
            // two formats, and the lock box is cleared. Clicking the departure-time item stores
            // DateTime.Now; clicking the lock box clears the stored value again.
            if (m_kontrola.Params.GetDateTime(Command.zkontrolaodchod) == DateTime.MinValue)
            {
                SetValue(Command.strkontrolaodchodkontroladatum, Command.strValue, m_kontrola.CAS.ToLocalTime().ToString(Command.strshortTimeFormat));
                SetValue(Command.zkontrolaodchod, Command.strValue, m_kontrola.CAS.ToLocalTime().ToString(Command.strshortDateFormatOnly));
                SetValue(Command.strzkontrolaodchodlok, Command.strCheckBoxS, false);
            }
            else
            {
                SetValue(Command.strkontrolaodchodkontroladatum, Command.strValue, m_kontrola.Params.GetDateTime(Command.zkontrolaodchod).ToString(Command.strshortTimeFormat));
                SetValue(Command.zkontrolaodchod, Command.strValue, m_kontrola.Params.GetDateTime(Command.zkontrolaodchod).ToString(Command.strshortDateFormatOnly));
                SetValue(Command.strzkontrolaodchodlok, Command.strCheckBoxS, true);
            }
            SetValue(Command.strTABLEMISTO, Command.strValue, m_kontrola.MISTO_KONTROLY);
            // Interval cell: CAS_OD in local time, a minus sign, then the end time as formatted by
            // Fmt.GetCheckTo.
            SetValue(Command.strCIL, Command.strValue, m_kr.CAS_OD.ToLocalTime().ToString(Command.strTimeFormat) + Command.strminus + Fmt.GetCheckTo(m_kr.CAS_DO.ToLocalTime()));
        }

        /// <summary>
        /// Vehicle cells. Make and type are joined with a space, and the state text is looked up by
        /// bbSTAT from STATEVID.
        /// </summary>
        public void UpdateCar()
        {
            if (m_kv != null)
            {
                SetValue(Command.strSPZVOZIDLO, Command.strValue, this.m_kv.SPZ);
                r9XX.SetValueTable(this, Command.strTABLEZNACKAAMODEL, m_kv.ZNACKA + Command.strspace + m_kv.TYP);
                r9XX.SetValueTable(this, Command.strTABLESTATVZ, bbSTAT.STR_STAT(m_kv.STATEVID));
                // Year of manufacture shows ROKVYR as a number. If a date override is stored in
                // the vehicle's Params, that date is shown instead and the clear box is ticked.
                if (m_kv.Params.GetDateTime(Command.strrokvyr) == DateTime.MinValue)
                {
                    SetValue(Command.strVOZROK, Command.strValue, m_kv.ROKVYR.ToString());
                    SetValue(Command.strVOZROKCLEAR, Command.strCheckBoxS, false);
                }
                else
                {
                    SetValue(Command.strVOZROK, Command.strValue, m_kv.Params.GetDateTime(Command.strrokvyr).ToShortDateString());
                    SetValue(Command.strVOZROKCLEAR, Command.strCheckBoxS, true);
                }
                r9XX.SetValueTable(this, Command.strTABLEMASAVOZ, m_kv.HMOTNOST);
                r9XX.SetValueTable(this, Command.strTABLETYPTAKOGRAF, m_kv.STR_TACHOGRAF);
                // The tachograph serial number is written or cleared only when Fir is set.
                if (this.Fir != String.Empty)
                {
                    SetValue(Command.strTACHOGRAFYSERIOVECISLO, Command.strValue, m_kv.Params.GetString(Command.strTACHOGRAFYSERIOVECISLODB).ToString());
                    SetValue(Command.strTACHOGRAFYSERIOVECISLO, Command.strCheckBoxS, true);
                }
            }
            else
            {
                SetValue(Command.strSPZVOZIDLO, Command.strValue, String.Empty);
                // VOZROK is blanked and its checkbox state cleared along with the clear box.
                r9XX.SetValueEmpty(this, new string[] { Command.strTABLEZNACKAAMODEL, Command.strTABLESTATVZ, Command.strVOZROK, Command.strTABLEMASAVOZ });
                r9XX.SetValueEmpty(this, Command.strTABLETYPTAKOGRAF);
                SetValue(Command.strVOZROK, Command.strCheckBoxS, false);
                SetValue(Command.strVOZROKCLEAR, Command.strCheckBoxS, false);
                if (this.Fir != String.Empty)
                {
                    SetValue(Command.strTACHOGRAFYSERIOVECISLO, Command.strValue, String.Empty);
                    SetValue(Command.strTACHOGRAFYSERIOVECISLO, Command.strCheckBoxS, false);
                }
            }
        }

        /// <summary>
        /// Trailer cells. Make and type are passed to rXXX.SetValueTable as two strings with a
        /// space separator.
        /// </summary>
        public void UpdateTrailer()
        {
            if (m_kp != null)
            {
                SetValue(Command.strSPZPRIVESU, Command.strValue, this.m_kp.SPZ);
                r9XX.SetValueTable(this, Command.strTABLESTATVZPRIVES, this.m_kp.STATEVID_STR);
                r9XX.SetValueTable(this, Command.strTABLEMASSAPRIVES, this.m_kp.HMOTNOST);
                rXXX.SetValueTable(this, Command.strTABLEZNACKAMODELPRIVES, new string[] { m_kp.ZNACKA, m_kp.TYP }, Command.strspace);
            }
            else
            {
                // With no trailer, the plate and the three table cells are emptied.
                SetValue(Command.strSPZPRIVESU, Command.strValue, String.Empty);
                r9XX.SetValueEmpty(this, new string[] { Command.strTABLESTATVZPRIVES, Command.strTABLEMASSAPRIVES, Command.strTABLEZNACKAMODELPRIVES });
            }
        }

        /// <summary>
        /// Pushes checkbox states from m_kr to the first-page items, grouped by page row; Fir
        /// decides which extra groups apply. The click handler routes these names to rXXX.XCheck on
        /// m_kr, so a click and the next rebuild use the same stored value.
        /// </summary>
        public void UpdateCheckPG1()
        {
            r9XX.SetValue(this, m_kr, new string[] { Command.strPRIPOMINKANECONSPOJEMNEAOB, Command.strP101onsultacepolicisty });
            r9XX.SetValue(this, m_kr, new string[] { Command.strTEXTKONTACOVMIMOPRISTAVNUCH, Command.strP102kontropatubrdoklosobzboz, Command.strP202kvarRidic, Command.strP203kvarSpolujezdec });
            r9XX.SetValue(this, m_kr, new string[] { Command.strrovnezbytneinformace, Command.strP104delkuudrzevozidlapolidprovoz, Command.strP105nakombvozidlympridavnymvozid, Command.strP204kvarVozidlo, Command.strMAJIUIVYBAVENYCHP103NA, Command.strP106vizmaktuatufvylhzplus, Command.strP107lusenamimorizezavlhco });

            // Without Fir, this page carries the tachograph group from P601 to P617. With Fir, it
            // carries the OS601 to OS614 group instead.
            if (this.Fir == String.Empty)
            {
                r9XX.SetValue(this, m_kr, new string[] { Command.strP108taktugamonitnavozoz, Command.strP109dohlednosnadalekopritazlive, Command.strzakaznakamerovymsystemem });
                r9XX.SetValue(this, m_kr, new string[] { Command.strTEXTASBSDALEKOVEATMALE, Command.strP201mapadasboxplus, Command.strP4zvolenoudelikvizkaprov, Command.strP601stavozidluodovpozaz3, Command.strP602stavpoadavkuodosvodiczisintotachografuznac, Command.strP603stavpoadyskinprovedprotipozaz3, Command.strP604typyaparatutachografudoryheltamek, Command.strP605copomelazavadaneisttachodo11let, Command.strP607kompradmerezkarustachograp, Command.strP608copomelspatnyvypisz5048, Command.strP609copomephustupisemzakryomezpouhoosahuodtacho, Command.strP610copomezavadvzajemnebezpodminkpoz3, Command.strP611copomelinrypotiskuspinapotapouze24hobd, Command.strP612coupomelzavadminsoufspravneautomhodinyvererejnresetujemeandsetrving, Command.strP613manipulacestachodiskyoraneproblsoudem, Command.strP614CHBOX, Command.strP615CHBOX, Command.strP616CHBOX, Command.strP617CHBOX });
            }
            else
            {
                r9XX.SetValue(this, m_kr, new string[] { Command.strP109CHBOX, Command.strP203kvarSpolujezdec, Command.strOSTATNI_CHV });
                r9XX.SetValue(this, m_kr, new string[] { Command.strOS601CHBOX, Command.strOS602CHBOX, Command.strOS603CHBOX, Command.strOS604CHBOX, Command.strOS605CHBOX, Command.strOS606CHBOX, Command.strOS607CHBOX, Command.strOS608CHBOX, Command.strOS609CHBOX, Command.strOS610CHBOX, Command.strOS611CHBOX, Command.strOS612CHBOX, Command.strOS613CHBOX, Command.strOS614CHBOX });
            }
        }

        /// <summary>
        /// Sets the second-page checkbox states and texts. The bottom text and the confirmation
        /// number are written only when stored.
        /// </summary>
        public void UpdateCheckPG2()
        {
            r9XX.SetValue(this, m_kr, new string[] { Command.strP101koeabozadatodsouceporaprovupkontrolochozadneusvedcknam, Command.strP102kamalodpovestopospolujzview });
            r9XX.SetValue(this, m_kr, new string[] { Command.strP201kzjemnavyclbezvubaz3, Command.strPUPKVCHMVKRVWC });
            if (m_kr.Params.GetString(Command.strBOTTOMPANB) != String.Empty)
            {
                SetValue(Command.strBOTTOMPANB, Command.strValue, m_kr.Params.GetString(Command.strBOTTOMPANB));
            }
            if (m_kr.Params.GetString(Command.strPOTVRZENICIASLA) != String.Empty)
            {
                SetValue(Command.strPOTVRZENICIASLA, Command.strValue, m_kr.Params.GetString(Command.strPOTVRZENICIASLA));
            }
            // Without Fir, a short list of items is set here. With Fir, the tachograph group that
            // UpdateCheckPG1 skipped for that variant is set here, along with the shared items.
            if (Fir == String.Empty)
            {
                r9XX.SetValue(this, m_kr, new string[] { Command.strPOTVRZOVATIASLO, Command.strZARIZENIODESILAM, Command.strDATUMNAPLNENTACHO, Command.strJMENOVLASTNIKAPLYNU, Command.strNAAZAVAZADIIUZAVRENY });
                r9XX.SetValue(this, m_kr, new string[] { Command.strSKUPINA });
            }
            else
            {
                r9XX.SetValue(this, m_kr, new string[] { Command.strTEXTASBSDALEKOVEATMALE, Command.strP201mapadasboxplus, Command.strP4zvolenoudelikvizkaprov, Command.strP601stavozidluodovpozaz3, Command.strP602stavpoadavkuodosvodiczisintotachografuznac, Command.strP603stavpoadyskinprovedprotipozaz3, Command.strP604typyaparatutachografudoryheltamek, Command.strP605copomelazavadaneisttachodo11let, Command.strP607kompradmerezkarustachograp, Command.strP608copomelspatnyvypisz5048, Command.strPOTVRZOVATIASLO, Command.strZARIZENIODESILAM, Command.strDATUMNAPLNENTACHO, Command.strJMENOVLASTNIKAPLYNU, Command.strP609copomephustupisemzakryomezpouhoosahuodtacho, Command.strP610copomezavadvzajemnebezpodminkpoz3, Command.strP611copomelinrypotiskuspinapotapouze24hobd, Command.strP612coupomelzavadminsoufspravneautomhodinyvererejnresetujemeandsetrving, Command.strP613manipulacestachodiskyoraneproblsoudem, Command.strP614CHBOX, Command.strP615CHBOX, Command.strP616CHBOX, Command.strP617CHBOX, Command.strNAAZAVAZADIIUZAVRENY });
            }


        }
        /// <summary>
        /// Dispatches a clicked form item by its Name, or in two cases by its LockID. The checks
        /// are independent ifs, so an item matching several conditions runs every matching action
        /// in order. Most branches raise a report event for an edit dialog, write a text, date,
        /// combo or checkbox value into a record's Params, or open a dialog. At the end the form is
        /// rebuilt once unless xxx was set.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, Object userParams)
        {

            // The event names select the edit dialog. For co-driver, vehicle and trailer cells the
            // matching flag is also set, so the following UpdateReport reloads that record.
            if (item.Name == Command.strFIRMANAZEV || item.Name == Command.strTABLEFIRMAADRESA)
            {
                DoReportEvent(Command.strbbCMPOLICEDRUHA, null);
            }
            if (item.Name == Command.strRIDIJMENO || item.Name == Command.strTABLERIDIČRP || item.Name == Command.strTABLESTATNAROZ || item.Name == Command.strTABLERIDÍČADRESA || item.Name == Command.strTABLERIDITILNAROZ)
            {
                DoReportEvent(Command.strbbCMRIDIC, null);
            }
            if (item.Name == Command.strSPOLEHOJMENO || item.Name == Command.strTABLESPOLRP || item.Name == Command.strTABLESPOLADRES || item.Name == Command.strTABLESPOLSTATROD || item.Name == Command.strTABLESPOLDATNAROZ)
            {
                DoReportEvent(Command.strbbCMSPOLUJEZDEC, null);
                this.m_mess = true;
            }
            if (item.Name == Command.strSPZVOZIDLO || item.Name == Command.strTABLEZNACKAAMODEL || item.Name == Command.strTABLESTATVZ || item.Name == Command.strTABLEMASAVOZ || item.Name == Command.strTABLETYPTAKOGRAF)
            {
                DoReportEvent(Command.strbb1024VOZIDLO, null);
                m_messvoz = true;
            }
            if (item.Name == Command.strSPZPRIVESU || item.Name == Command.strTABLESTATVZPRIVES || item.Name == Command.strTABLEMASSAPRIVES || item.Name == Command.strTABLEZNACKAMODELPRIVES)
            {
                DoReportEvent(Command.strbbCMPRIVES, null);
                m_messpriv = true;
            }
            if (item.Name == Command.strTABLEMISTO)
            {
                DoReportEvent(Command.strbbCMMISTO, null);
            }
            if (item.Name == Command.strkontrolovanyzpoleciinstituce)
            {
                DoReportEvent(Command.strbbCMMISTO2, null);
            }
            // Stores the current time as the departure time; the rebuild then shows it and ticks
            // the lock box.
            if (item.Name == Command.strVUDAJEOCASEODCHODU)
            {
                m_kontrola.Params.SetDateTime(Command.zkontrolaodchod, DateTime.Now);
            }
            if (item.LockID == Command.zkontrolaodchod)
            {
                // Items locked to the departure-time key open the date editor on the check record
                // with the grid date-time format.
                r9XX.XDate(m_kontrola, item.LockID, Command.strgridColumnDateTimeFormat);
            }
            if (item.Name == Command.strzkontrolaodchodlok)
            {
                r9XX.XDateClear(this.m_kontrola, Command.zkontrolaodchod);
            }
            // Texts written through m_info into the user record pass m_messtest by ref, so
            // UpdateReport can refresh m_UZ.
            if (item.Name == Command.strkontrolprovadinazevinstituce)
            {
                rXXX.XTextDB(m_info, this.m_UZ, item.Name, ref this.m_messtest);
            }
            // Date override for the year of manufacture, stored on the vehicle record with
            // m_messvoz so the vehicle is reloaded.
            if (item.Name == Command.strVOZROK)
            {
                rXXX.XDateDB(m_info, m_kv, Command.strrokvyr, ref this.m_messvoz);
            }
            if (item.Name == Command.strVOZROKCLEAR)
            {
                rXXX.XDateDBClear(m_info, m_kv, Command.strrokvyr, ref this.m_messvoz);
            }
            if (item.Name == Command.strkontrolapatnastrana)
            {
                rXXX.XText(m_kontrola, item.Name);
            }
            if (item.Name == Command.strKONTROLA_VNEJSI_UDALOST)
            {
                rXXX.XText(m_kontrola, item.Name);
            }
            if (item.Name == Command.strkontrolaprvniprichrozd)
            {
                rXXX.XText(m_kontrola, item.Name);
            }
            if (item.Name == Command.strkontrolavyjezdovoumotocyklu)
            {
                rXXX.XText(m_kontrola, item.Name);
            }
            if (item.Name == Command.strkontrolavyjezdovemuosoby)
            {
                rXXX.XText(m_kontrola, item.Name);
            }
            if (item.Name == Command.strkontrolavyjezdovemuvozidlu)
            {
                rXXX.XText(m_kontrola, item.Name);
            }
            if (item.Name == Command.strTACHOGRAFYSERIOVECISLO)
            {
                rXXX.XTextDB(m_info, m_kv, Command.strTACHOGRAFYSERIOVECISLODB, ref this.m_messvoz);
            }
            if (item.Name == Command.strkontrolakdy)
            {
                rXXX.XText(m_kontrola, item.Name);
            }
            if (item.Name == Command.strKONTROLATEXT2)
            {
                rXXX.XText(m_kontrola, item.Name);
            }
            if (item.Name == Command.strKONTROLATEXT3)
            {
                rXXX.XText(m_kontrola, item.Name);
            }
            if (item.Name == Command.strKONTROLATEXT4)
            {
                rXXX.XText(m_kontrola, item.Name);
            }
            // Sets the goods and persons flags that the next UpdateReport reads to compute Fir.
            // Clicking strFIR_OSOBY sets ZBOZI and clears OSOBY, which gives an empty Fir.
            // Clicking strFIR_ZBOZI does the reverse and gives strplusal.
            if (item.Name == Command.strFIR_OSOBY)
            {
                m_kontrola.FIR_ZBOZI_BOOL = true;
                m_kontrola.FIR_OSOBY_BOOL = false;
            }
            if (item.Name == Command.strFIR_ZBOZI)
            {
                m_kontrola.FIR_OSOBY_BOOL = true;
                m_kontrola.FIR_ZBOZI_BOOL = false;
            }
            // After the combo stores its choice, the flags are derived from it. The domestic text
            // sets only the domestic flag; any other stored value, including none, sets only the
            // international flag.
            if (item.Name == Command.strTEXTPREPRAVYVOLBA)
            {
                r9XX.XCombo(m_kontrola, item.Name, new string[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni });
                if (m_kontrola.Params.GetString(Command.strTEXTPREPRAVYVOLBA) == REPLNG.DopVnitrostatni)
                {
                    m_kontrola.FIR_VNITROSTATNI_BOOL = true;
                    m_kontrola.FIR_MEZINARODNI_BOOL = false;
                }
                else
                {
                    m_kontrola.FIR_MEZINARODNI_BOOL = true;
                    m_kontrola.FIR_VNITROSTATNI_BOOL = false;
                }
            }
            // The variant without Fir offers a third choice, strOSTATNI. Choosing it clears both
            // flags, so UpdateTraffic falls back to showing the stored text. The persons variant
            // offers only own and foreign.
            if (item.Name == Command.strTEXTPREPRAVAVOLBA)
            {
                if (this.Fir == String.Empty)
                {
                    r9XX.XCombo(m_kontrola, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi, Command.strOSTATNI });
                }
                else
                {
                    r9XX.XCombo(m_kontrola, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi });
                }
                if (m_kontrola.Params.GetString(Command.strTEXTPREPRAVAVOLBA) == REPLNG.DopVlastni)
                {
                    m_kontrola.FIR_VLASTNI = Command.strFIR_TRUE;
                    m_kontrola.FIR_CIZI = Command.strFIR_FALSE;
                }
                if (m_kontrola.Params.GetString(Command.strTEXTPREPRAVAVOLBA) == REPLNG.DopCizi)
                {
                    m_kontrola.FIR_VLASTNI = Command.strFIR_FALSE;
                    m_kontrola.FIR_CIZI = Command.strFIR_TRUE;
                }
                if (m_kontrola.Params.GetString(Command.strTEXTPREPRAVAVOLBA) != REPLNG.DopCizi && m_kontrola.Params.GetString(Command.strTEXTPREPRAVAVOLBA) != REPLNG.DopVlastni)
                {
                    m_kontrola.FIR_VLASTNI = Command.strFIR_FALSE;
                    m_kontrola.FIR_CIZI = Command.strFIR_FALSE;
                }
            }
            if (item.Name == Command.strKONTROLA_OSOBA)
            {
                // The person and item combos only store the chosen text; no flags depend on them.
                r9XX.XCombo(m_kontrola, item.Name, new string[] { Command.strKONTROLA_OSOBA1, Command.strKONTROLA_OSOBA2, Command.strKONTROLA_OSOBA3, Command.strKONTROLA_OSOBA4 });
            }
            if (item.Name == Command.strTEXTPREPRAVAPOLOZKY1)
            {
                r9XX.XCombo(m_kontrola, item.Name, new string[] { Command.strZVOLTEPOLOZKU, Command.strDANGEROUS });
            }
            // These checkbox items are stored on the driver entry through rXXX.XCheck.
            // UpdateCheckPG1, UpdateCheckPG2 and the lists in UpdateReport read them back through
            // r9XX.SetValue.
            if (item.Name == Command.strP107CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP106CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP108CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP109CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP104CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strPRIPOMINKANECONSPOJEMNEAOB)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP101onsultacepolicisty)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strTEXTKONTACOVMIMOPRISTAVNUCH)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP102kontropatubrdoklosobzboz)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP202kvarRidic)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP203kvarSpolujezdec)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP108taktugamonitnavozoz)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP109dohlednosnadalekopritazlive)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strzakaznakamerovymsystemem)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strrovnezbytneinformace)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP104delkuudrzevozidlapolidprovoz)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP105nakombvozidlympridavnymvozid)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP204kvarVozidlo)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strMAJIUIVYBAVENYCHP103NA)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP106vizmaktuatufvylhzplus)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP107lusenamimorizezavlhco)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOSTATNI_CHV)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOSTATNI_CHR)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strTEXTASBSDALEKOVEATMALE)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP201mapadasboxplus)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP4zvolenoudelikvizkaprov)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP601stavozidluodovpozaz3)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP602stavpoadavkuodosvodiczisintotachografuznac)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP603stavpoadyskinprovedprotipozaz3)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP604typyaparatutachografudoryheltamek)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP605copomelazavadaneisttachodo11let)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP607kompradmerezkarustachograp)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP608copomelspatnyvypisz5048)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strPOTVRZOVATIASLO)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strZARIZENIODESILAM)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strkontrolatachografuvozidle)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strDATUMNAPLNENTACHO)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strJMENOVLASTNIKAPLYNU)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP609copomephustupisemzakryomezpouhoosahuodtacho)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP610copomezavadvzajemnebezpodminkpoz3)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP611copomelinrypotiskuspinapotapouze24hobd)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP612coupomelzavadminsoufspravneautomhodinyvererejnresetujemeandsetrving)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP613manipulacestachodiskyoraneproblsoudem)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP614CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP615CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP616CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP617CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strNAAZAVAZADIIUZAVRENY)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strkontrolatachografuvozidlezvlastnisoupisu)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strokrajovaomeztkontrolytty)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strDOKLADYOVOZIDLE)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strmimopristavnikontrolaprovedenazavadnistavvozidla)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strnalozenoukladnipolicejninamerusneuzavreny)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            // These four items go through r9XX.XCheckErr rather than rXXX.XCheck.
            if (item.Name == Command.strvozidlovyvedenozpolicejnihokontrolnihobodustavkukontrolanedbavykoneovozidle)
            {
                r9XX.XCheckErr(m_kr, item.Name);
            }
            if (item.Name == Command.strERR1CHBOX)
            {
                r9XX.XCheckErr(m_kr, item.Name);
            }
            if (item.Name == Command.strbyloprovedenostavebniopatreni)
            {
                r9XX.XCheckErr(m_kr, item.Name);
            }
            if (item.Name == Command.strERR2CHBOX)
            {
                r9XX.XCheckErr(m_kr, item.Name);
            }
            if (item.Name == Command.strvysledekkontroly)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strvysledekkontroly2)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strotazkarikterapisnezabazeje2)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strvozidlodalejzpolicejnihokontrolnihobodu)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strnalozenousplatknekoronpredandispoz)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP107CHBOXP2)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP101koeabozadatodsouceporaprovupkontrolochozadneusvedcknam)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP102kamalodpovestopospolujzview)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS601CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP106CHBOXP2)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS602CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS603CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS604CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP108CHBOXP2)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS605CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS606CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS607CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS608CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS609CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS610CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS611CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS612CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS613CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strOS614CHBOX)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strP201kzjemnavyclbezvubaz3)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strPUPKVCHMVKRVWC)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            // The bottom texts and the confirmation number are stored on the driver entry, where
            // UpdateReport and UpdateCheckPG2 read them.
            if (item.Name == Command.strBOTTOMPANB)
            {
                rXXX.XText(m_kr, item.Name);
            }
            if (item.Name == Command.strPOTVRZENICIASLA)
            {
                rXXX.XText(m_kr, item.Name);
            }
            if (item.Name == Command.strBOTTOMPANA)
            {
                rXXX.XText(m_kr, item.Name);
            }
            if (item.Name == Command.strSKUPINA)
            {
                rXXX.XCheck(m_kr, item.Name);
            }
            if (item.Name == Command.strkeabojeodmitnutoprijitzpravusmsnaceneuvezene)
            {
                rXXX.XText(m_kontrola, item.Name);
            }
            // Texts and deletions on the user record each pass m_messtest, so the user is
            // refreshed on the next rebuild.
            if (item.Name == Command.strPOLICEJNIKONTROLATEXT)
            {
                rXXX.XTextDB(m_info, m_UZ, Command.strpolicejnikontrola, ref m_messtest);
            }
            if (item.Name == Command.strTABLEFIRMANAZEV)
            {
                r9XX.ItemDeleteDB(this.m_info, this.m_UZ, Command.strpolicejnikontrola, ref this.m_messtest);
            }
            if (item.Name == Command.strTABLEFIRMAZMENA)
            {
                rXXX.XTextDB(m_info, this.m_UZ, item.Name, ref this.m_messtest);
            }
            if (item.Name == Command.strTABLEFRIMAZMENACLEAR)
            {
                r9XX.ItemDeleteDB(this.m_info, this.m_UZ, Command.strTABLEFIRMAZMENA, ref this.m_messtest);
            }
            // The report date is edited on the check record; the lock box clears it back to the
            // check's own time.
            if (item.Name == Command.strDATE)
            {
                rXXX.XDate(m_kontrola, item.Name);
            }
            if (item.Name == Command.strDATELOK)
            {
                r9XX.XDateClear(m_kontrola, Command.strDATE);
            }
            // Opens a preview of a separate r934UNKAct report built from the same info, check,
            // driver entry and driver data, with a temporary CSV file. The dialog is modal, and
            // the form is disposed when it closes.
            if (item.Name == Command.strTISK)
            {
                using (frmbbReportPreview f = new frmbbReportPreview(new r934UNKAct(this.m_info, this.m_kontrola, this.m_kr, this.m_dataidic), bbStorage.TemporaryCSVFile))
                {
                    f.ShowDialog();
                }
            }
            // The settings and help actions receive xxx by ref; if they leave it true, the rebuild
            // below is skipped once.
            if (item.Name == Command.strSETBUTTON)
            {
                rXXX.XSet(new string[] { Command.strSETITEMS }, ref this.xxx);
            }
            if (item.Name == Command.strHELPTESTS)
            {
                rXXX.XHelp(Command.strHelpFileHTMLTestsPage, ref this.xxx);
            }
            if (item.Name == Command.strHELPAKTIVITY)
            {
                rXXX.XHelp(Command.strHelpFileHTMLAktivitySlozek, ref this.xxx);
            }
            if (item.Name == Command.strHELPINSPEKCE)
            {
                rXXX.XHelp(Command.strHelpFileHTMLInfoPoInspekci, ref this.xxx);
            }
            if (item.Name == Command.strzpolicejnihokontrolnihobodu)
            {
                rXXX.XHelp(Command.strHelpFileHTMLTestsPage2, ref this.xxx);
            }
            // For this LockID and the next name, the help call receives the item's own identifier
            // as the help target.
            if (item.LockID == Command.strMISTOKONTROLY)
            {
                rXXX.XHelp(item.LockID, ref this.xxx);
            }
            if (item.Name == Command.strdohlednosnadalekou)
            {
                rXXX.XHelp(item.Name, ref this.xxx);
            }
            // Every other click ends in a full rebuild, so the form shows the values just written.
            // When xxx is true it is reset, so only this one click skips the rebuild.
            if (this.xxx == false)
            {
                UpdateReport();
            }
            else
            {
                xxx = false;
            }
        }
    }
}
