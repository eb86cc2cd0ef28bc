/*
 * Builds an interactive, template-based form report from a control record (Kon), the checked
 * driver record (Ridic) and the driver's data (DataR), and rebuilds it after each click on an
 * active item. MakeReport stores the parameter objects and loads the related user, participants,
 * co-driver, car and trailer through one database commander. It seeds the initial texts once per
 * driver record, then calls UpdateReport. UpdateReport reloads any related object whose ID or
 * selection flag changed, clears the pages and adds every block again in a fixed order. strSubject
 * picks between two variants of several sections. ActiveItemClicked turns a click into a report
 * event, an edit of a value stored on Kon, Ridic, Car or PUser, or a flag change, and then
 * rebuilds unless a handler set EmptyReport.
 */
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    ///     Kontrola ridiè - POLICEJNÍ PRÙVODILKA PRO KONTROLU
    /// </summary>
    public class r961POLCB : milaBexReport
    {
        #region Member Variable
        /// <summary>
        /// Context objects are copied from the parameters in MakeReport and stay null until then,
        /// so UpdateReport and ActiveItemClicked may only run after MakeReport.
        /// </summary>
        bbDBAppInfo App;
        bbKONTROLA Kon;
        bbKONTROLARIDICI Ridic;
        /// <summary>
        /// CoDriver, Car and Trailer are loaded from Ridic and may be null. The matching Update
        /// methods write empty values for a null object instead of reading it.
        /// </summary>
        bbKONTROLARIDICI CoDriver;
        bbKONTROLAVOZIDLA Car;
        bbKONTROLAVOZIDLA Trailer;
        bbDataIVRidic DataR;
        milaBexReportParams Cur;

        /// <summary>
        ///     Úèastníci kontroly
        /// </summary>
        private bbKONTROLAUZIVATEL[] PKon;
        /// <summary>
        /// Supplies the stored texts read under PER_NUMBER and TABLE2_1. It is replaced through
        /// r9XX.UpdateUser whenever ChanUsers is true at the start of UpdateReport.
        /// </summary>
        private bbKONTROLAUZIVATEL PUser;
        /// <summary>
        /// Handlers receive this by ref. When it is true at the end of ActiveItemClicked, that
        /// click's rebuild is skipped and the flag is reset, so the skip lasts for one click only.
        /// </summary>
        private bool EmptyReport;
        /// <summary>
        /// IDs that match the loaded CoDriver, Car and Trailer. UpdateReport compares them with
        /// Ridic's current IDs and reloads the object when they differ.
        /// </summary>
        private long CoDriverID;         // ID osoby
        private long CarID;
        private long TrailerID;
        /// <summary>
        /// Selection flags are set to true by clicks on the co-driver, vehicle or trailer fields.
        /// They are passed by ref to the r9XX update calls in UpdateReport, which run while a flag
        /// is still true.
        /// </summary>
        private bool VyberKspoluJezdec; // Vybrán kspoluJezdec
        private bool VyberKvozidlo;     // Vybrán Vozidlo
        /// <summary>
        /// Goes by ref into FirstInitText, XTextDB and ItemDeleteDB. When true, the next
        /// UpdateReport reloads PUser first.
        /// </summary>
        private bool ChanUsers;
        private bool VyberKprives;      // Vybrán Privjezd
        /// <summary>
        /// Filled by ref, together with NormResults, by rXXX.PrepareNorms during each rebuild.
        /// </summary>
        private AetrResult NormResult;

        #endregion
        #region Constructor
        /// <summary>
        /// Suffix recomputed on every rebuild from Kon's goods and persons flags. It is appended to
        /// the two main block names, and its emptiness decides which variant of several sections
        /// gets filled.
        /// </summary>
        private string strSubject = string.Empty;
        /// <summary>
        /// Replaced in MakeReport by the user record loaded for Kon.ID_UZIVATEL.
        /// </summary>
        private bbUZIVATEL userInf = new bbUZIVATEL();
        private AetrResults NormResults = new AetrResults();
        /// <summary>
        /// Leaves Template unset. MakeReport loads it through InitRepro before any page is built.
        /// </summary>
        public r961POLCB()
        {
        }
        /// <summary>
        ///     Konstruktor s parametrem jazyka pro pevné texty v PDF.
        /// </summary>
        /// <param name="lng">jazyk - neplatí pro celý PDF, pouze pro staté texty</param>
        public r961POLCB(bbLng lng)
        {
            // Loads the template at once, so Template is available even before MakeReport runs.
            InitRepro();
        }
        /// <summary>
        /// Loads the report layout from an embedded resource and localizes its texts by this type.
        /// MakeReport calls it again, so each run works on a freshly loaded Template object.
        /// </summary>
        private void InitRepro()
        {
            Template = bbReportItemDocument.LoadFromResource(Resources.r961POLCB_Get_CZ());
            Template.Localize(GetType());
        }
        #endregion
        #region Private property
        /// <summary>
        /// Besides identifying the report, it is the prefix of the key in Ridic.Params that marks
        /// the one-time text setup as done.
        /// </summary>
        public override string ReportID
        {
            get { return r961POLCB_txt.r03_ReportID(); }
        }
        public override string ReportName
        {
            get { return REPLNG.strpolicejnikontrola; }
        }
        public override string ReportDescription
        {
            get { return r961POLCB_txt.r961POLCB_Get_rDesc(); }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpKrajskeUrady(); }
        }
        public override string[] WorkGroups
        {
            get { return new string[] { r961POLCB_txt.r961POLCB_Get_WorkGroups() }; }
        }
        public override Image ReportIcon
        {
            get { return Resources.r9XX(); }
        }
        /// <summary>
        /// Returns true for exactly one language code, the one returned by r961POLCB_txt.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == r961POLCB_txt.r961POLCB_Get_Local();
        }
        /// <summary>
        /// These four types match the four properties MakeReport reads: Info, Kontrola,
        /// KontrolaRidici and DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] {milaBexReportParams.ReportParamType.AppInfo, 
                                                                     milaBexReportParams.ReportParamType.Kontrola,
                                                                    milaBexReportParams.ReportParamType.KontrolaRidici,
                                                                     milaBexReportParams.ReportParamType.DataRidic};
            }
        }
        #endregion
        #region Public method
        /// <summary>
        /// Element pro vytvoøení sestavy do PDF
        /// </summary>
        /// <param name="reportparams">parametry sestavy</param>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // The fields must be set before InitRepro and the loads below, because every later
            // step reads them.
            App = reportparams.Info;
            Kon = reportparams.Kontrola;
            DataR = reportparams.DataDriver;
            Ridic = reportparams.KontrolaRidici;
            Cur = reportparams;
            InitRepro();
            // All loads share this single commander, which is disposed when the using block ends.
            // No database reads happen here after that point.
            using (var c = App.Database.CreateCommander())
            {
                userInf = bbUZIVATEL.LoadByID(c, Kon.ID_UZIVATEL);
                // PKon holds the participants of this control other than Kon's own user id passed
                // as the filter; UpdateReport adds one block per entry.
                PUser = r9XX.LoadUser(c, Kon);
                PKon = bbKONTROLAUZIVATEL.Load(c, Kon.ID_KONTROLA, Kon.ID_UZIVATEL);
                // The ID fields go by ref so each loader can record which object it loaded.
                // UpdateReport then uses them to detect when Ridic points elsewhere.
                CoDriver = r9XX.LoadCoDriver(c, Ridic, ref CoDriverID);
                Car = r9XX.LoadCar(c, Ridic, ref CarID);
                Trailer = r9XX.LoadTrailer(c, Ridic, ref TrailerID);
            }
            //  Úvodní nastavení
            if (Ridic.Params.GetString(ReportID + r961POLCB_txt.r961POLCB_Get_Init()) == string.Empty)
            {
                r9XX.FirstInitText(App, Kon, PUser, new string[] { r961POLCB_txt.r961POLCB_Get_Init1(), r961POLCB_txt.r961POLCB_Get_Init2() }, ref ChanUsers);
                Ridic.Params.SetString(ReportID + r961POLCB_txt.r961POLCB_Get_Init(), r961POLCB_txt.r961POLCB_Get_ControlPS());
            }
            // Builds the pages. The same method is called again after each handled click.
            UpdateReport();
        }

        /// <summary>
        ///     Metoda pro pøenaètení form po každé zmìnì vyplnìného údaje. Tím se zaruèí, že se
        ///     zapíší pouze správné, jinak se nastaví na hodnotu ".", kterou není nutné psát
        /// </summary>
        public void UpdateReport()
        {
            #region Pøenaètení Objektù
            // Edits made through the user-editing handlers set ChanUsers, so PUser is reloaded
            // before its texts are read below.
            if (ChanUsers)
            {
                r9XX.UpdateUser(App, ref PUser, ref ChanUsers);
            }
            // Reload when Ridic now names a different co-driver than the one cached in CoDriverID.
            if (CoDriverID != Ridic.ID_KSPOLUJEZDEC)
            {
                r9XX.UpdateCoDriver(App, Ridic, ref CoDriver, ref CoDriverID, ref VyberKspoluJezdec);
            }
            // Reload also when a click on the co-driver fields set the flag, even if the ID did
            // not change. Both this call and the one above can run in a single pass.
            if (VyberKspoluJezdec && CoDriver != null)
            {
                r9XX.UpdateCoDriver(App, Ridic, ref CoDriver, ref CoDriverID, ref VyberKspoluJezdec);
            }
            // Same two-step refresh for the vehicle, keyed on Ridic.ID_KVOZIDLO and VyberKvozidlo.
            if (CarID != Ridic.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(App, Ridic, ref Car, ref CarID, ref VyberKvozidlo);
            }
            if (VyberKvozidlo && Car != null)
            {
                r9XX.UpdateCar(App, Ridic, ref Car, ref CarID, ref VyberKvozidlo);
            }
            // Same two-step refresh for the trailer, keyed on Ridic.ID_KPRIVES and VyberKprives.
            if (TrailerID != Ridic.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(App, Ridic, ref Trailer, ref TrailerID, ref VyberKprives);
            }
            if (VyberKprives && Trailer != null)
            {
                r9XX.UpdateTrailer(App, Ridic, ref Trailer, ref TrailerID, ref VyberKprives);
            }
            #endregion

            // The rest of the method only adds blocks, so every rebuild starts from empty pages.
            Pages.ClearDocument();

            // Persons flag set gives the suffix; otherwise strSubject is empty. A set goods flag
            // below overrides this. For example, persons=true with goods=false gives the suffix,
            // while persons=true with goods=true gives an empty string. ActiveItemClicked keeps
            // the two flags mutually exclusive.
            if (Kon.FIR_OSOBY_BOOL)
            {
                strSubject = r9XX_txt.r03_Essence_V();
            }
            else
            {
                strSubject = string.Empty;
            }
            if (Kon.FIR_ZBOZI_BOOL)
            {
                strSubject = string.Empty;
            }

            // Block name is the base name plus the suffix, so the template must contain both the
            // plain and the suffixed version of this block.
            AddBlock(r9XX_txt.r03_BlockPro01_R() + strSubject);
            // These fill the fields of the block just added, in the order they appear on the first
            // page.
            UpdateTraffic();    //Typ pøepravy
            UpdateFirm();
            UpdateDriver();
            UpdateCoDriver();
            UpdateKon();
            UpdateCar();
            UpdateTrailer();
            UpdateCheckPG1();

            //atributy pro "místo" pro PS tabulku
            if (strSubject == string.Empty)
            {
                // Empty-suffix variant: place of control from Kon.Params, the trailer fields, and
                // the time-interval checkboxes from Ridic.
                SetValue(r961POLCB_txt.r961POLCB_Get_MIS(), r9XX_txt.r03_R_action(), Kon.Params.GetString(r961POLCB_txt.r961POLCB_Get_MIS()));
                UpdateTrailer(); //atributy pro "Vozidlo nebo souprava" pro PS tabulku
                r9XX.SetValue(this, Ridic, new string[] { r9XX_txt.r03_CAS_OD_R(), r9XX_txt.r03_CAS_DO_R(), r9XX_txt.r03_CAS_Check() });
            }
            else
            {
                // Suffixed variant: three Kon texts instead. The place-of-control combo value is
                // shown only once one has been chosen.
                r9XX.SetValue(this, Kon, new string[] { r9XX_txt.r03_MIS_VEC_R(), r9XX_txt.r03_MIS_CJ_R(), r9XX_txt.r03_MIS_FRM_R() });
                if (Kon.Params.GetString(r9XX_txt.r03_MISTO_KONTROLY_R()) != string.Empty)
                {
                    SetValue(r9XX_txt.r03_MISTO_KONTROLY_R(), r9XX_txt.r03_R_action(), Kon.Params.GetString(r9XX_txt.r03_MISTO_KONTROLY_R()));
                }
            }
            // Second block, again in the plain or suffixed version that matches the first one.
            AddBlock(r9XX_txt.r03_BlockPro02_G() + strSubject);

            // Computes the norm results for the checked driver. They are kept in NormResult and
            // NormResults between rebuilds.
            rXXX.PrepareNorms(this, DataR, Ridic, ref NormResult, ref NormResults);
            // Takes the analysis messages from DataR that fall within Ridic's CAS_OD to CAS_DO
            // interval.
            AetrMessages okl = rXXX.GetMessOnce(DataR.Aetr.Messages, Ridic.CAS_OD, Ridic.CAS_DO);           //zkontroluje celý interval ze záložky ná vykreslí vsechny chyby do sekci
            // Those messages drive the checkboxes, and strSubject selects which variant of the
            // checkbox set is used.
            r9XX.UpdateCheckboxs(this, okl, Ridic, strSubject);

            //Zaškrtání PS checkboxù dle chyb a nastavení èasu náètu pro chyby (dle výbìru) - podle èasového intervalu zobrazí pouze dílèí informace
            r9XX.SetValue(this, Ridic, r9XX_txt.r03_OPERATIONS_4(), r9XX_txt.r03_TACHO_3(), r9XX_txt.r03_TACHO_1(),
                                                r9XX_txt.r03_DTACHO(), r9XX_txt.r03_OPERATIONS_3(),
                                                r9XX_txt.r03_RP(), r9XX_txt.r03_ROZP_MAX(), r9XX_txt.r03_OSTAT_DOPR(),
                                                r9XX_txt.r03_CHECKCARD(), r9XX_txt.r03_CHECKOTHER());
            // The goods-related checkboxes exist only in the suffixed variant.
            if (strSubject != string.Empty)
            {
                r9XX.SetValue(this, Ridic, r9XX_txt.r03_ZBO_SYS(), r9XX_txt.r03_ZBO_INCORECT(), r9XX_txt.r03_ZBO_TMAZAN(),
                             r9XX_txt.r03_ZBO_TVYMAZAN(), r9XX_txt.r03_ZBO_DIST());
            }
            UpdateCheckPG2();  //Ostatní související informace o kontrole a pøípadném pochybení

            //Zobrazení jména a pøíjmení policisty a pøídìleného služebního èísla
            SetValue(r961POLCB_txt.r961POLCB_Get_PER_NUMBER(), r9XX_txt.r03_R_action(), PUser.Params.GetString(r961POLCB_txt.r961POLCB_Get_PER_NUMBER()));
            SetValue(r961POLCB_txt.r961POLCB_Get_OSOBNI_CISLO(), r9XX_txt.r03_R_action(), Ridic.Params.GetString(r961POLCB_txt.r961POLCB_Get_OSOBNI_CISLO()));
            r9XX.UserSet(this, PUser);     //Nabídka pro výbìr pøihlášené osoby
            r9XX.UserPersNumberSet(this, PUser); //Nabídka pro výbìr pøihlášené osoby
            AddBlock(r9XX_txt.r03_CHECK_PARTY());  // Kontrola provedena
            // Adds one block per participant, filled with that participant's name and personal
            // number. With zero participants, only the closing block follows.
            if (PKon.Length != 0)
            {
                foreach (bbKONTROLAUZIVATEL Co in PKon)
                {
                    AddBlock(r9XX_txt.r03_BlockEmp_25());
                    SetValue(r9XX_txt.r03_UNam_25(), r9XX_txt.r03_R_action(), Co.STR_KONTROLAKONTROLAUZIVATEL);
                    SetValue(r9XX_txt.r03_REGNUM_25(), r9XX_txt.r03_R_action(), Co.OSOBNICISLO);
                }
            }
            // Closing block, always last.
            AddBlock(r9XX_txt.r03_CUNClose_25());
        }
        #endregion
        #region Protected method
        /// <summary>
        ///     Typ pøepravy
        /// </summary>
        public void UpdateTraffic()
        {
            // The four conditions cover all flag combinations exactly once. Domestic only shows
            // the domestic text, international only shows the international text, and both true or
            // both false show the generic r03_DOP text.
            if (Kon.FIR_VNITROSTATNI_BOOL && Kon.FIR_MEZINARODNI_BOOL)
            {
                SetValue(r9XX_txt.r03_DOPRAVA_R(), r9XX_txt.r03_R_action(), r9XX_txt.r03_DOP());
            }
            if (Kon.FIR_VNITROSTATNI_BOOL && !Kon.FIR_MEZINARODNI_BOOL)
            {
                SetValue(r9XX_txt.r03_DOPRAVA_R(), r9XX_txt.r03_R_action(), REPLNG.DopVnitrostatni);
            }
            if (!Kon.FIR_VNITROSTATNI_BOOL && Kon.FIR_MEZINARODNI_BOOL)
            {
                SetValue(r9XX_txt.r03_DOPRAVA_R(), r9XX_txt.r03_R_action(), REPLNG.DopMezinarodni);
            }
            if (!Kon.FIR_VNITROSTATNI_BOOL && !Kon.FIR_MEZINARODNI_BOOL)
            {
                SetValue(r9XX_txt.r03_DOPRAVA_R(), r9XX_txt.r03_R_action(), r9XX_txt.r03_DOP());
            }
            //ZKONTROLOVANE POCHYBENI
            if (Kon.Params.GetString(r961POLCB_txt.r961POLCB_Get_POCH()) == string.Empty)
            {
                SetValue(r961POLCB_txt.r961POLCB_Get_POCH(), r9XX_txt.r03_R_action(), r961POLCB_txt.r03_POCH());
            }
            else
            {
                SetValue(r961POLCB_txt.r961POLCB_Get_POCH(), r9XX_txt.r03_R_action(), Kon.Params.GetString(r961POLCB_txt.r961POLCB_Get_POCH()));
            }
            // Kontrola ukonèena passsanger
            if (Kon.Params.GetString(r961POLCB_txt.r961POLCB_Get_P_UKONCENA()) != string.Empty)
            {
                SetValue(r961POLCB_txt.r961POLCB_Get_P_UKONCENA(), r9XX_txt.r03_R_action(), Kon.Params.GetString(r961POLCB_txt.r961POLCB_Get_P_UKONCENA()));
            }

        }
        /// <summary>
        ///     Ovìøovaná firma
        /// </summary>
        public void UpdateFirm()
        {
            // Company name and three table rows: street, city and postal code in the first row,
            // the ID number in the second, the country name in the third.
            SetValue(r9XX_txt.r03_FIRMAS_V(), r9XX_txt.r03_R_action(), Kon.FRM_NAZEV);
            r9XX.SetValueTable(this, r961POLCB_txt.r961POLCB_Get_Tab_Fir1(), Kon.FRM_ULICE, Kon.FRM_MESTO, Kon.FRM_PSC);
            r9XX.SetValueTable(this, r961POLCB_txt.r961POLCB_Get_Tab_Fir2(), Kon.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, r961POLCB_txt.r961POLCB_Get_Tab_Fir3(), Kon.FRM_STAT_STR);
        }
        /// <summary>
        ///     Kontrolovaný øidiè
        /// </summary>
        public void UpdateDriver()
        {
            // With no driver, the fields are written as empty values so they stay blank rather
            // than missing.
            if (Ridic != null)
            {
                SetValue(r9XX_txt.r03_NAMEDRIVER_B(), r9XX_txt.r03_R_action(), Ridic.STR_RIDIC);
                r9XX.SetValueTable(this, r9XX_txt.r03_TABLE3DRIVER_1(), Ridic.ULICE, Ridic.MESTO, Ridic.PSC);
                r9XX.SetValueTable(this, r9XX_txt.r03_TABLE3DRIVER_2(), Ridic.STR_STAT);
                r9XX.SetValueTable(this, r961POLCB_txt.r961POLCB_Get_Tab_Dri4(), Ridic.CISLO_RP);
                r9XX.SetValueTable(this, r9XX_txt.r03_TABLE3DRIVER_3(), Ridic.DATNAROZ);
            }
            else
            {
                SetValue(r9XX_txt.r03_NAMEDRIVER_B(), r9XX_txt.r03_R_action(), string.Empty);
                r9XX.SetValueEmpty(this, r9XX_txt.r03_TABLE3DRIVER_1(), r9XX_txt.r03_TABLE3DRIVER_2(), r961POLCB_txt.r961POLCB_Get_Tab_Dri4());
                SetValue(r9XX_txt.r03_TABLE3DRIVER_3(), r9XX_txt.r03_R_action(), string.Empty);
            }
        }

        /// <summary>
        ///     Informace o kontrolovaném spolujezdci
        /// </summary>
        public void UpdateCoDriver()
        {
            if (CoDriver != null)
            {
                // Same five fields as UpdateDriver, but for the co-driver and under this report's
                // own field names. They are blanked when no co-driver is loaded.
                SetValue(r961POLCB_txt.r961POLCB_Get_NamFir_R(), r9XX_txt.r03_R_action(), CoDriver.STR_RIDIC);
                r9XX.SetValueTable(this, r961POLCB_txt.r961POLCB_Get_Tab_VL1(), CoDriver.ULICE, CoDriver.MESTO, CoDriver.PSC);
                r9XX.SetValueTable(this, r961POLCB_txt.r961POLCB_Get_Tab_VL2(), CoDriver.STR_STAT);
                r9XX.SetValueTable(this, r961POLCB_txt.r961POLCB_Get_Tab_VL4(), CoDriver.CISLO_RP);
                r9XX.SetValueTable(this, r961POLCB_txt.r961POLCB_Get_Tab_VL3(), CoDriver.DATNAROZ);
            }
            else
            {
                SetValue(r961POLCB_txt.r961POLCB_Get_NamFir_R(), r9XX_txt.r03_R_action(), string.Empty);
                r9XX.SetValueEmpty(this, r961POLCB_txt.r961POLCB_Get_Tab_VL1(), r961POLCB_txt.r961POLCB_Get_Tab_VL2(), r961POLCB_txt.r961POLCB_Get_Tab_VL4());
                SetValue(r961POLCB_txt.r961POLCB_Get_Tab_VL3(), r9XX_txt.r03_R_action(), string.Empty);
            }
        }
        /// <summary>
        ///     Kontrola
        /// </summary>
        public void UpdateKon()
        {
            // TABLE2_1 is read from the PUser record, so it follows the logged-in officer rather
            // than this control.
            SetValue(r961POLCB_txt.r961POLCB_Get_TABLE2_1(), r9XX_txt.r03_R_action(), PUser.Params.GetString(r961POLCB_txt.r961POLCB_Get_TABLE2_1()));
            SetValue(r961POLCB_txt.r961POLCB_Get_TABLE2_2(), r9XX_txt.r03_R_action(), Kon.CJ);
            SetValue(r9XX_txt.r10_a_pocty(), r9XX_txt.r03_R_action(), Kon.Params.GetString(r9XX_txt.r10_a_pocty()));
            SetValue(r9XX_txt.r10_header(), r9XX_txt.r03_R_action(), Kon.Params.GetString(r9XX_txt.r10_header()));

            // A stored date equal to DateTime.MinValue counts as no override. The control's own
            // time Kon.CAS is then shown in local time and the override checkbox is unticked. Any
            // other stored date, for example one set by the TODAY item, is shown as stored and the
            // checkbox is ticked.
            if (Kon.Params.GetDateTime(r9XX_txt.r03_CONTROLRISKOPEN()) == DateTime.MinValue)
            {
                SetValue(r9XX_txt.r03_CONTROLDATE(), r9XX_txt.r03_R_action(), Kon.CAS.ToLocalTime().ToString(r9XX_txt.r03_SystemFormatDateTime()));
                SetValue(r9XX_txt.r03_CONTROLTIME(), r9XX_txt.r03_R_action(), Kon.CAS.ToLocalTime().ToString(r9XX_txt.r03_SystemFormatMMhh()));
                SetValue(r9XX_txt.r03_CONTROLDATEZ(), r9XX_txt.r03_R_CHECK(), false);
            }
            else
            {
                SetValue(r961POLCB_txt.r961POLCB_Get_CONTROLDATE(), r9XX_txt.r03_R_action(), Kon.Params.GetDateTime(r9XX_txt.r03_CONTROLRISKOPEN()).ToString(r9XX_txt.r03_SystemFormatDateTime()));
                SetValue(r9XX_txt.r03_CONTROLTIME(), r9XX_txt.r03_R_action(), Kon.Params.GetDateTime(r9XX_txt.r03_CONTROLRISKOPEN()).ToString(r9XX_txt.r03_SystemFormatMMhh()));
                SetValue(r9XX_txt.r03_CONTROLDATEZ(), r9XX_txt.r03_R_CHECK(), true);
            }
            // Place of control from the Kon record. In the empty-suffix variant, UpdateReport
            // later writes the stored text under the same field name.
            SetValue(r961POLCB_txt.r961POLCB_Get_MIS(), r9XX_txt.r03_R_action(), Kon.MISTO_KONTROLY);
            // Checked period built as the local start time, a separator text, and the local end
            // time, each formatted by Fmt.
            SetValue(r9XX_txt.r03_CON_PER(), r9XX_txt.r03_R_action(), Fmt.GetCTime(Ridic.CAS_OD.ToLocalTime()) + r9XX_txt.r03_trou() + Fmt.GetCheckTo(Ridic.CAS_DO.ToLocalTime()));
        }
        /// <summary>
        ///     Informace o kontrolovaném vozidle
        /// </summary>
        public void UpdateCar()
        {
            if (Car != null)
            {
                // Registration plate, make and type, country name resolved from the STATEVID code
                // by bbSTAT, year of manufacture, weight and tachograph.
                SetValue(r9XX_txt.r03_REGCAR_B(), r9XX_txt.r03_R_action(), Car.SPZ);
                r9XX.SetValueTable(this, r9XX_txt.r03_TABLE3CAR_1(), Car.ZNACKA, Car.TYP);
                r9XX.SetValueTable(this, r9XX_txt.r03_TABLE3CAR_2(), bbSTAT.STR_STAT(Car.STATEVID));
                r9XX.SetValueTable(this, r9XX_txt.r03_TABLE3CAR_3(), Car.ROKVYR);
                r9XX.SetValueTable(this, r961POLCB_txt.r961POLCB_Get_Tab_Car5(), Car.HMOTNOST);
                r9XX.SetValueTable(this, r9XX_txt.r03_TABLE3CAR_4(), Car.STR_TACHOGRAF);
                // Only the suffixed variant has this field. It shows the vehicle text stored in
                // Car.Params under the VozZat key and ticks its checkbox, or blanks and unticks it
                // when there is no car.
                if (strSubject != string.Empty)
                {
                    SetValue(r961POLCB_txt.r961POLCB_Get_Fir_10a(), r9XX_txt.r03_R_action(), Car.Params.GetString(r961POLCB_txt.r961POLCB_Get_VozZat()).ToString());
                    SetValue(r961POLCB_txt.r961POLCB_Get_Fir_10a(), r9XX_txt.r03_R_CHECK(), true);
                }
            }
            else
            {
                SetValue(r9XX_txt.r03_REGCAR_B(), r9XX_txt.r03_R_action(), string.Empty);
                r9XX.SetValueEmpty(this, r9XX_txt.r03_TABLE3CAR_1(), r9XX_txt.r03_TABLE3CAR_2(), r9XX_txt.r03_TABLE3CAR_3(), r961POLCB_txt.r961POLCB_Get_Tab_Car5());
                r9XX.SetValueEmpty(this, r9XX_txt.r03_TABLE3CAR_4());
                if (strSubject != string.Empty)
                {
                    SetValue(r961POLCB_txt.r961POLCB_Get_Fir_10a(), r9XX_txt.r03_R_action(), string.Empty);
                    SetValue(r961POLCB_txt.r961POLCB_Get_Fir_10a(), r9XX_txt.r03_R_CHECK(), false);
                }
            }
        }
        /// <summary> 
        ///     Informace o kontrolovaném pøívìsu
        /// </summary>
        public void UpdateTrailer()
        {
            // Trailer plate, country and weight, or empty values when no trailer is loaded.
            if (Trailer != null)
            {
                SetValue(r9XX_txt.r03_REG_2_B(), r9XX_txt.r03_R_action(), Trailer.SPZ);
                r9XX.SetValueTable(this, r9XX_txt.r03_TABLE3_2_1(), Trailer.STATEVID_STR);
                r9XX.SetValueTable(this, r961POLCB_txt.r961POLCB_Get_Tab_Trai2(), Trailer.HMOTNOST);
            }
            else
            {
                SetValue(r9XX_txt.r03_REG_2_B(), r9XX_txt.r03_R_action(), string.Empty);
                r9XX.SetValueEmpty(this, r9XX_txt.r03_TABLE3_2_1(), r961POLCB_txt.r961POLCB_Get_Tab_Trai2());
            }
        }
        /// <summary>
        ///     Kontrola øidièe (dle èasového intervalu) - èast stránky 1 - Èást3
        /// </summary>
        public void UpdateCheckPG1()
        {
            // Each call hands Ridic and a set of field names to r9XX.SetValue, which fills the
            // page-1 checkboxes from values stored under those names. ActiveItemClicked edits the
            // same names through rXXX.XCheck.
            r9XX.SetValue(this, Ridic, r9XX_txt.r03_OPERATIONS_N(), r9XX_txt.r03_RP_R(), r9XX_txt.r03_R_EQ());
            r9XX.SetValue(this, Ridic, r9XX_txt.r03_CIN_2_R(), r9XX_txt.r03_R_NOS_D());
            r9XX.SetValue(this, Ridic, r9XX_txt.r03_CIN_3_R(), r9XX_txt.r03_R_NOS_L(), r9XX_txt.r03_CAS_OD_R());
            r9XX.SetValue(this, Ridic, r9XX_txt.r03_OPERATIONS_5(), r9XX_txt.r03_OPERATIONS_1(),
                                                       r9XX_txt.r03_RHOURAFTERS(), r9XX_txt.r03_RDENOUREAT(),
                                                       r9XX_txt.r03_OPERATIONS_2(), r9XX_txt.r03_RHOUR3REG(), r9XX_txt.r03_RHOUR3TOTAL());
            r9XX.SetValue(this, Ridic, r9XX_txt.r03_OPERATIONS_5(), r9XX_txt.r03_OPERATIONS_1(),
                                                      r9XX_txt.r03_RHOURAFTERS(), r9XX_txt.r03_RDENOUREAT(),
                                                      r9XX_txt.r03_OPERATIONS_2(), r9XX_txt.r03_RHOUR3REG(), r9XX_txt.r03_RHOUR3TOTAL());
            // Empty suffix fills the control-detail checkboxes. The suffixed variant fills the
            // N/L/M/D/O/P grid and r03_Check_0_a instead, and shows the control-detail set on page
            // 2 in UpdateCheckPG2.
            if (strSubject == string.Empty)
            {
                r9XX.SetValue(this, Ridic, r9XX_txt.r03_CAS_DO_R(), r9XX_txt.r03_CIN_1_R(), r9XX_txt.r03_CAS_Check());
                r9XX.SetValue(this, Ridic, r9XX_txt.r03_CheckO_f(), r9XX_txt.r03_CheckO_2_R(), r9XX_txt.r03_CIN_2_a(),
                              r9XX_txt.r03_CIN_3_a(), r9XX_txt.r03_CIN_1_a(), r9XX_txt.r03_CheckD_2_R(), server_txt.r03_Check(),
                                                          r9XX_txt.r03_Check_r(), r9XX_txt.r03_CHECK_UDAJ_2(), r9XX_txt.r03_CHECK_UDAJ_L(), r9XX_txt.r03_CHECK_UDAJ_1(),
                                                          r9XX_txt.r03_CHECK_UDAJ_P(), r9XX_txt.r03_Check_e(), r9XX_txt.r03_CHECK_UDAJ_M(), r9XX_txt.r03_Check_s(), r9XX_txt.r03_Check_u());
            }
            else
            {
                r9XX.SetValue(this, Ridic, r9XX_txt.r03_Check_0_a());
                r9XX.SetValue(this, Ridic, r9XX_txt.r03_N1(), r9XX_txt.r03_L1(), r9XX_txt.r03_M1(),
                              r9XX_txt.r03_D1(), r9XX_txt.r03_O1(), r9XX_txt.r03_P1(), r9XX_txt.r03_N2(),
                                                          r9XX_txt.r03_L2(), r9XX_txt.r03_M2(), r9XX_txt.r03_D2(), r9XX_txt.r03_O2(),
                                                          r9XX_txt.r03_P2(), r9XX_txt.r03_D17(), r9XX_txt.r03_L17(), r9XX_txt.r03_O17(), r9XX_txt.r03_P17());
            }
        }

        /// <summary>
        ///     Kontrola øidièe (dle èasového intervalu) - èast stránky 2
        /// </summary>
        public void UpdateCheckPG2()
        {
            // Page-2 tachograph, data and digital-tachograph checkboxes, read from Ridic by name.
            r9XX.SetValue(this, Ridic, r961POLCB_txt.r961POLCB_Get_TACHO_1_R(), r961POLCB_txt.r961POLCB_Get_TACHO_2_R());
            r9XX.SetValue(this, Ridic, r961POLCB_txt.r961POLCB_Get_DATA_D(), r961POLCB_txt.r961POLCB_Get_DATA_K(), r961POLCB_txt.r961POLCB_Get_DATA_Z());

            r9XX.SetValue(this, Ridic, r961POLCB_txt.r961POLCB_Get_DTACHO_1(), r961POLCB_txt.r961POLCB_Get_DTACHO_2(), r961POLCB_txt.r961POLCB_Get_DT_Z());
            // Errors found for the driver record are merged in front of the user's own text. With
            // errors, the field shows TacInfo, a separator, the error text, the ToTime text, then
            // the stored text. Whitespace-only errors count as none. Without errors, the stored
            // text is shown only if it is non-empty.
            string strUNKact = bbUNKact.LoadErr(Ridic);
            if (strUNKact.Trim() != string.Empty)
            {
                SetValue(r961POLCB_txt.r961POLCB_Get_UNK_POCHWITHPOK(), r9XX_txt.r03_R_action(),
                                    r961POLCB_txt.r961POLCB_Get_TacInfo() + access_txt.r03_doubleD() + strUNKact + server_txt.r03_ToTime() + Ridic.Params.GetString(r961POLCB_txt.r961POLCB_Get_UNK_POCHWITHPOK()));
            }
            else if (Ridic.Params.GetString(r961POLCB_txt.r961POLCB_Get_UNK_POCHWITHPOK()) != string.Empty)
            {
                SetValue(r961POLCB_txt.r961POLCB_Get_UNK_POCHWITHPOK(), r9XX_txt.r03_R_action(), Ridic.Params.GetString(r961POLCB_txt.r961POLCB_Get_UNK_POCHWITHPOK()));
            }
            // Free texts entered through ActiveItemClicked are shown only once something has been
            // stored.
            if (Ridic.Params.GetString(r961POLCB_txt.r961POLCB_Get_TACOTEXT()) != string.Empty)
            {
                SetValue(r961POLCB_txt.r961POLCB_Get_TACOTEXT(), r9XX_txt.r03_R_action(), Ridic.Params.GetString(r961POLCB_txt.r961POLCB_Get_TACOTEXT()));
            }
            if (Ridic.Params.GetString(r961POLCB_txt.r961POLCB_Get_CALIBRATION()) != string.Empty)
            {
                SetValue(r961POLCB_txt.r961POLCB_Get_CALIBRATION(), r9XX_txt.r03_R_action(), Ridic.Params.GetString(r961POLCB_txt.r961POLCB_Get_CALIBRATION()));
            }
            // Zámìry pøi kontrole
            if (strSubject == string.Empty)
            {
                // Empty suffix shows one checkbox here. The suffixed variant shows the
                // control-detail set that page 1 shows for the empty suffix.
                r9XX.SetValue(this, Ridic, r9XX_txt.r03_OPERATIONS_6());
            }
            else
            {
                r9XX.SetValue(this, Ridic, r9XX_txt.r03_CheckO_f(), r9XX_txt.r03_CheckO_2_R(), r9XX_txt.r03_CIN_2_a(),
                              r9XX_txt.r03_CIN_3_a(), r9XX_txt.r03_CIN_1_a(), r9XX_txt.r03_CheckD_2_R(), server_txt.r03_Check(),
                                                          r9XX_txt.r03_Check_r(), r9XX_txt.r03_CHECK_UDAJ_2(), r9XX_txt.r03_CHECK_UDAJ_L(), r9XX_txt.r03_CHECK_UDAJ_1(),
                                                          r9XX_txt.r03_CHECK_UDAJ_P(), r9XX_txt.r03_Check_e(), r9XX_txt.r03_CHECK_UDAJ_M(), r9XX_txt.r03_Check_s(), r9XX_txt.r03_Check_u());
            }
        }
        #endregion
        #region ActiveReport
        /// <summary>
        /// Metoda pro ovládání událostí pro aktivní prvky v PDF.
        /// </summary>
        /// <param name="item">Prvek, který je možné ovládat</param>
        /// <param name="userParams">uživatelské parametry poslané dle události PassParam (zatím se nepoužívá)</param>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            //výbìry dle názvu
            if (item.Name == r9XX_txt.r03_FIRMAS_V() || item.Name == r961POLCB_txt.r961POLCB_Get_Tab_Fir1())
            {
                // Company fields raise an event for the host to handle. This class does not change
                // any data for them.
                DoReportEvent(r9XX_txt.r03_LCUN(), null);
            }
            if ((item.Name == r9XX_txt.r03_NAMEDRIVER_B() || item.Name == r961POLCB_txt.r961POLCB_Get_Tab_Dri4() || item.Name == r9XX_txt.r03_TABLE3DRIVER_2() || item.Name == r9XX_txt.r03_TABLE3DRIVER_1()) || item.Name == r9XX_txt.r03_TABLE3DRIVER_3())
            {
                // Any of the five driver fields raises the same driver-selection event.
                DoReportEvent(r9XX_txt.r03_PUN(), null);
            }
            if ((item.Name == r961POLCB_txt.r961POLCB_Get_NamFir_R()) || item.Name == r961POLCB_txt.r961POLCB_Get_Tab_VL4() || item.Name == r961POLCB_txt.r961POLCB_Get_Tab_VL2() || item.Name == r961POLCB_txt.r961POLCB_Get_Tab_VL1() || item.Name == r961POLCB_txt.r961POLCB_Get_Tab_VL3())
            {
                DoReportEvent(r9XX_txt.r03_SPUN(), null);
                // The flag makes the rebuild at the end of this method reload the co-driver, even
                // when Ridic's co-driver ID did not change.
                VyberKspoluJezdec = true;
            }
            if (item.Name == r9XX_txt.r03_REGCAR_B() || item.Name == r9XX_txt.r03_TABLE3CAR_2() || item.Name == r9XX_txt.r03_TABLE3CAR_3() || item.Name == r961POLCB_txt.r961POLCB_Get_Tab_Car5() ||
                item.Name == r9XX_txt.r03_TABLE3CAR_4() || item.Name == r9XX_txt.r03_TABLE3CAR_1())
            {
                DoReportEvent(r9XX_txt.r03_VUN(), null);
                // Same pattern for the six vehicle fields.
                VyberKvozidlo = true;
            }
            if (item.Name == r9XX_txt.r03_REG_2_B() || item.Name == r9XX_txt.r03_TABLE3_2_1() || item.Name == r961POLCB_txt.r961POLCB_Get_Tab_Trai2())
            {
                DoReportEvent(r9XX_txt.r03_S2UN(), null);
                // Same pattern for the three trailer fields.
                VyberKprives = true;
            }
            if (item.Name == r9XX_txt.r03_MISTO_R())
            {
                DoReportEvent(r9XX_txt.r03_ControlTimeToCur(), null);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_TABLE2_2())
            {
                DoReportEvent(r9XX_txt.r03_DT(), null);
            }
            if (item.Name == r9XX_txt.r03_TODAY())
            {
                // Stores the current local time as the override date. UpdateKon then shows it and
                // ticks r03_CONTROLDATEZ.
                Kon.Params.SetDateTime(r9XX_txt.r03_CONTROLRISKOPEN(), DateTime.Now);
            }
            if (item.LockID == r9XX_txt.r03_CONTROLRISKOPEN())
            {
                // Matched by LockID, so every item locked to the override-date key opens the date
                // entry for it.
                r9XX.XDate(Kon, item.LockID, r9XX_txt.r03_RisckHpenString());
            }
            if (item.Name == r9XX_txt.r03_CONTROLDATEZ())
            {
                // Clearing the override sends UpdateKon back to showing Kon.CAS, provided the
                // cleared value reads as DateTime.MinValue.
                r9XX.XDateClear(Kon, r9XX_txt.r03_CONTROLRISKOPEN());
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_TABLE2_1())
            {
                // Edits the text stored on the PUser record. ChanUsers goes by ref, so a change
                // makes the next UpdateReport reload PUser.
                rXXX.XTextDB(App, PUser, item.Name, ref ChanUsers);
            }
            if (item.Name == r9XX_txt.r10_header())
            {
                // Text edits stored in Kon.Params under the item's own name. UpdateKon and
                // UpdateReport read them back under the same names.
                rXXX.XText(Kon, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_MIS())
            {
                rXXX.XText(Kon, item.Name);
            }
            if (item.Name == r9XX_txt.r10_a_pocty())
            {
                rXXX.XText(Kon, item.Name);
            }
            if (item.Name == r9XX_txt.r03_MIS_VEC_R())
            {
                rXXX.XText(Kon, item.Name);
            }
            if (item.Name == r9XX_txt.r03_MIS_CJ_R())
            {
                rXXX.XText(Kon, item.Name);
            }
            if (item.Name == r9XX_txt.r03_MIS_FRM_R())
            {
                rXXX.XText(Kon, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_Fir_10a())
            {
                // Edits the VozZat text on the Car record. The vehicle flag goes by ref so the car
                // can be reloaded afterwards. UpdateCar then shows the text in the suffixed
                // variant.
                rXXX.XTextDB(App, Car, r961POLCB_txt.r961POLCB_Get_VozZat(), ref VyberKvozidlo);
            }
            if (item.Name == r9XX_txt.r03_Text_1_26())
            {
                rXXX.XText(Kon, item.Name);
            }
            if (item.Name == r9XX_txt.r03_Text_2_26())
            {
                rXXX.XText(Kon, item.Name);
            }
            if (item.Name == r9XX_txt.r03_Text_3_26())
            {
                rXXX.XText(Kon, item.Name);
            }
            if (item.Name == r9XX_txt.r03_Text_4_26())
            {
                rXXX.XText(Kon, item.Name);
            }
            if (item.Name == r9XX_txt.r03_Check_af())
            {
                // The goods and persons flags are set as a pair so only one is true. Goods gives
                // an empty strSubject on the next rebuild. Persons gives the suffix and switches
                // several sections to their other variant.
                Kon.FIR_ZBOZI_BOOL = true;
                Kon.FIR_OSOBY_BOOL = false;
            }
            if (item.Name == r9XX_txt.r03_Check_ah())
            {
                Kon.FIR_OSOBY_BOOL = true;
                Kon.FIR_ZBOZI_BOOL = false;
            }
            if (item.Name == r9XX_txt.r03_DOPRAVA_R())
            {
                // After the combo, a stored value equal to the domestic text sets domestic only.
                // Any other value, including one left unchanged, sets international only, and
                // UpdateTraffic shows the matching text.
                r9XX.XCombo(Kon, item.Name, REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni);
                if (Kon.Params.GetString(r9XX_txt.r03_DOPRAVA_R()) == REPLNG.DopVnitrostatni)
                {
                    Kon.FIR_VNITROSTATNI_BOOL = true;
                    Kon.FIR_MEZINARODNI_BOOL = false;
                }
                else
                {
                    Kon.FIR_MEZINARODNI_BOOL = true;
                    Kon.FIR_VNITROSTATNI_BOOL = false;
                }
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_POCH())
            {
                // Three choices stored in Kon.Params under the POCH name. UpdateTraffic falls back
                // to a default text while none is stored.
                r9XX.XCombo(Kon, item.Name, r961POLCB_txt.r961POLCB_Get_POCH_1(), r961POLCB_txt.r961POLCB_Get_POCH_2(), r961POLCB_txt.r961POLCB_Get_POCH_3());
            }
            if (item.Name == r9XX_txt.r03_MISTO_KONTROLY_R())
            {
                // Four choices for how the control ended. UpdateReport shows the value only in the
                // suffixed variant and only once it is set.
                r9XX.XCombo(Kon, item.Name, r961POLCB_txt.r961POLCB_Get_KONTROLU_UKONCENO(), r961POLCB_txt.r961POLCB_Get_KONTROLU_PREVZAL(),
                                                        r961POLCB_txt.r961POLCB_Get_UKONCENO_OBCANEM(), r961POLCB_txt.r961POLCB_Get_UKONCENA_JINY_DUVOD());
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_P_UKONCENA())
            {
                r9XX.XCombo(Kon, item.Name, r961POLCB_txt.r961POLCB_Get_NA_UTVARU_ORG_CONTROLUJICI(), r961POLCB_txt.r961POLCB_Get_NA_UTVARU_KONTROLU_PREVZAL());
            }
            if (item.Name == r9XX_txt.r03_OPERATIONS_N())
            {
                // Checkbox clicks are stored on Ridic under the item's name. The r9XX.SetValue
                // calls in the page-building methods read them back under the same names.
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_RP_R())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_R_EQ())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_Check_0_a())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_Check_ad())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CIN_2_R())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_R_NOS_D())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CIN_3_R())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_R_NOS_L())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CAS_OD_R())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CAS_DO_R())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CIN_1_R())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CAS_Check())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_Check_ae())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_OPERATIONS_5())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_OPERATIONS_1())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_RHOURAFTERS())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_RDENOUREAT())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_OPERATIONS_2())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_RHOUR3REG())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_RHOUR3TOTAL())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CheckO_f())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CheckO_2_R())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CIN_2_a())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CIN_3_a())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CIN_1_a())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CheckD_2_R())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == server_txt.r03_Check())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_Check_r())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CHECK_UDAJ_2())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CHECK_UDAJ_L())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CHECK_UDAJ_1())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CHECK_UDAJ_P())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_Check_e())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CHECK_UDAJ_M())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_Check_s())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_Check_u())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_TACHO_1_R())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_TACHO_2_R())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_OPERATIONS_4())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_TACHO_3())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_TACHO_1())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_DTACHO())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_ZBO_SYS())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_OPERATIONS_3())
            {
                // These four names go through r9XX.XCheckErr instead of rXXX.XCheck.
                r9XX.XCheckErr(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_RP())
            {
                r9XX.XCheckErr(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_ZBO_INCORECT())
            {
                r9XX.XCheckErr(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_ZBO_TMAZAN())
            {
                r9XX.XCheckErr(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_ROZP_MAX())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_OSTAT_DOPR())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CHECKCARD())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_CHECKOTHER())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_ZBO_TVYMAZAN())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_ZBO_DIST())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_N1())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_L1())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_M1())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_D1())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_O1())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_P1())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_N2())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_L2())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_M2())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_D2())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_O2())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_P2())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_D17())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_L17())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_O17())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_P17())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_UNK_POCHWITHPOK())
            {
                // Free texts stored on Ridic. UpdateCheckPG2 shows them, and the first one is
                // merged with the loaded error text.
                rXXX.XText(Ridic, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_TACOTEXT())
            {
                rXXX.XText(Ridic, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_CALIBRATION())
            {
                rXXX.XText(Ridic, item.Name);
            }
            if (item.Name == r9XX_txt.r03_OPERATIONS_6())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_DATA_D())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_DATA_K())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_DATA_Z())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_OSOBNI_CISLO())
            {
                // Two-choice combo stored on Ridic. UpdateReport shows it next to the officer's
                // personal number.
                r9XX.XCombo(Ridic, item.Name, r961POLCB_txt.r961POLCB_Get_NA_UTVARU_ORG_CONTROLUJICI(), r961POLCB_txt.r961POLCB_Get_NA_UTVARU_KONTROLU_PREVZAL());
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_DTACHO_1())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_DTACHO_2())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_DT_Z())
            {
                rXXX.XCheck(Ridic, item.Name);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_PER_NUMBER())
            {
                // Personal-number edits are stored on PUser and reloaded through ChanUsers.
                rXXX.XTextDB(App, PUser, r961POLCB_txt.r961POLCB_Get_PER_NUMBER(), ref ChanUsers);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_USER_EDIT())
            {
                // Edits the same PUser key that FirstInitText seeded in MakeReport.
                rXXX.XTextDB(App, PUser, r961POLCB_txt.r961POLCB_Get_Init1(), ref ChanUsers);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_USER_DEL())
            {
                // Deletion also goes through ChanUsers, so the next rebuild reloads PUser.
                r9XX.ItemDeleteDB(App, PUser, r961POLCB_txt.r961POLCB_Get_Init1(), ref ChanUsers);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_USER_NUMBER())
            {
                rXXX.XTextDB(App, PUser, item.Name, ref ChanUsers);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_USER_NUMBER_DEL())
            {
                r9XX.ItemDeleteDB(App, PUser, r961POLCB_txt.r961POLCB_Get_USER_NUMBER(), ref ChanUsers);
            }
            if (item.Name == r961POLCB_txt.r961POLCB_Get_UNK_ACT())
            {
                // Opens a second report with the same context in a modal preview. ShowDialog
                // blocks until the preview is closed, the using block disposes it, and then the
                // rebuild below runs.
                using (var preview = new frmbbReportPreview(new r934UNKAct(App, Kon, Ridic, DataR), bbStorage.TemporaryCSVFile))
                {
                    preview.ShowDialog();
                }
            }
            if (item.Name == r9XX_txt.r03_LoadFromTemplete())
            {
                // XSet may set EmptyReport through the ref parameter, which skips the rebuild for
                // this click.
                rXXX.XSet(new string[] { r9XX_txt.r03_DSAVE() }, ref EmptyReport);
            }
            /// Nápovìda
            if (item.Name == r9XX_txt.r03_HELP_OTAC())
            {
                // Help items pass EmptyReport by ref like XSet, so showing help can leave the
                // current pages as they are.
                rXXX.XHelp(r9XX_txt.r03_ControlEquip(), ref EmptyReport);
            }
            if (item.Name == r9XX_txt.r03_HELP_TRANSPORT())
            {
                rXXX.XHelp(r9XX_txt.r03_TravelDocs(), ref EmptyReport);
            }
            if (item.Name == r9XX_txt.r03_HELP_PROVOZ())
            {
                rXXX.XHelp(r9XX_txt.r03_LocalText(), ref EmptyReport);
            }
            if (item.Name == r9XX_txt.r03_HELP_T())
            {
                rXXX.XHelp(r9XX_txt.r03_ToHeadText(), ref EmptyReport);
            }
            // Matched by LockID and passed on as the help key itself.
            if (item.LockID == r9XX_txt.r03_HELP_AK())
            {
                rXXX.XHelp(item.LockID, ref EmptyReport);
            }
            // Default path: rebuild from the stored values. When a handler asked to skip, the flag
            // is reset so the next click rebuilds again.
            if (!EmptyReport)
            {
                UpdateReport();
            }
            else
            {
                EmptyReport = false;
            }
        }
        #endregion
    }
}
