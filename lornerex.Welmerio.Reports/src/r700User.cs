/*
 * Builds a per-day summary of inspection checks for one user, one centre or the whole group over a
 * date range, plus a totals row, and handles edits made on the rendered report. MakeReport stores
 * the app context, requested range and user id, loads the template with INIT, then calls
 * UpdateReport. UpdateReport rebuilds the whole document: header, permission-driven level options,
 * filter choice, the loaded checks bucketed by day, then totals. ActiveItemClicked lets the user
 * change parameters on the rendered report and always ends by calling UpdateReport again. The X*
 * helpers edit fields of hrtKONTROLA_ITEM through dialogs.
 */
namespace lornerex.Welmerio.Reports {
    using System;
    using System.Data;
    using System.Drawing;
    using lornerex.App;
    using lornerex.DBII;
    using lornerex.Libs.Report;
    using lornerex.Welmerio;
    using lornerex.Welmerio.AetrIII;
    using lornerex.Welmerio.AetrIII.Core;
    using lornerex.Welmerio.Bussiness;
    using lornerex.Welmerio.Objects;

    public class r700User : milaBexReport {

        /// <summary>
        /// Checks loaded for the whole range in one query; the day loop filters this array instead
        /// of querying per day.
        /// </summary>
        private object[] hrtKONTROLA = null;
        /// <summary>
        /// Working range in local time; UpdateReport advances casOD one day per pass, so after a
        /// rebuild it sits one day past casDO.
        /// </summary>
        private DateTime casOD = DateTime.MaxValue;        
        private DateTime casDO = DateTime.MaxValue;
        /// <summary>
        /// Range as requested, kept separate so each rebuild can convert it again and the interval
        /// dialog can replace it.
        /// </summary>
        private DateTime searchCASOD = DateTime.MinValue;        
        private DateTime searchCASDO = DateTime.MinValue;
        /// <summary>
        /// 0 means the report is built for the logged-in application user.
        /// </summary>
        private long idUzivatel = 0;
        private bbUZIVATEL hrtUZIVATEL = null;
        private milaBexReportParams sss = new milaBexReportParams();
        private bbSTREDISKO hrtStredisko = new bbSTREDISKO();
        /// <summary>
        /// Filters passed to bbKONTROLA.Load; both are set to 0 for the all-checks level.
        /// </summary>
        private long idStredisko = 0;
        private long idUzivatelFiltr = 0;
        private AetrIII.Aetr hrtAETR;
        private bbDBAppInfo hrtAPP;
        private bbKONTROLA hrtKONTROLA_ITEM;
        private bool isBySkupina = false;
        private bool isMySkupina = false;
        /// <summary>
        /// Passed to the numeric dialog in XNumeric.
        /// </summary>
        private double intervalCASY = 0.5;        

        public r700User() {
        }

        public r700User(bbLng lng) {
            this.INIT();
        }

        private void INIT() {
            // The template is reloaded on each MakeReport, so values set on an earlier template do
            // not carry over.
            this.Template = bbReportItemDocument.LoadFromResource(r_700_USER.Xml700());
            this.Template.Localize(this.GetType());
        }

        public override string ReportID {
            get {
                return REPNAMES.ReportIDx();
            }
        }

        public override string ReportName {
            get {
                return REPLNG.str700User;
            }
        }

        public override string ReportDescription {
            get {
                return REPNAMES.REPReportDescription;
            }
        }

        public override milaBexReportGroupInfo ReportGroup {
            get {
                return new grpUser();
            }
        }

        public override string[] WorkGroups {
            get {
                return new string[] {
                    REPNAMES.REPReportSkupinaOsobniUdaje
                };               
            }
        }

        public override Image ReportIcon {
            get {
                return r_ICONY.Ico01();
            }
        }

        /// <summary>
        /// MakeReport reads exactly these: Info, CAS_OD/CAS_DO and ID_USER.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams {
            get {
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval,                    
                    milaBexReportParams.ReportParamType.User
                };
            }
        }

        public override void MakeReport(milaBexReportParams reportParams) {
            this.hrtAPP = reportParams.Info;

            this.searchCASOD = reportParams.CAS_OD;
            this.searchCASDO = reportParams.CAS_DO;
            this.idUzivatel = reportParams.ID_USER;

            // INIT must come after the parameters are stored and before UpdateReport, which fills
            // the freshly loaded template.
            this.INIT();
            this.UpdateReport();
        }

        public void UpdateReport() {

            // Clears earlier output so repeated calls from ActiveItemClicked do not append
            // duplicate blocks.
            this.Pages.ClearDocument();

            // Base day            
            this.casOD = searchCASOD.ToLocalTime();
            this.casDO = searchCASDO.ToLocalTime();

            base.AddBlock(r700USER.BLOCK_HEADER());

            // Test correct interval
            if (casOD == casDO || casOD > casDO) {
                casDO = DateTime.Today;
                casOD = casDO.AddMonths(-1);
            }

            // One day call
            int sumAllDay = 0;
            int sumAllDayPROBLEMATICKE = 0;            
            int sumAllPokut = 0;
            int sumAllRzvi = 0;
            int sumAllVozidla = 0;
            int sumAllDnu = 0;
            double sumAllKc = 0.0;

            // Объект выборки данных 
            using (bbDBCommander sqc = hrtAPP.Database.CreateCommander()) {

                // A user that cannot be loaded stops the build after the header, with no results
                // or totals blocks.
                if (idUzivatel != 0) {
                    // Else pouze za konkretniho pouzivatele
                    hrtUZIVATEL = bbUZIVATEL.LoadByID(sqc, idUzivatel);
                } else {
                    // Kdyz 0, tak data za aktualniho uzivatele
                    hrtUZIVATEL = bbUZIVATEL.LoadByID(sqc, hrtAPP.Uzivatel.ID_UZIVATEL);
                }

                if (hrtUZIVATEL == null) {
                    return;
                }

                hrtStredisko = bbSTREDISKO.LoadByID(sqc, hrtUZIVATEL.ID_STREDISKA);
                                
                bbPRAVA_SKUPINY prSkupina = bbPRAVA_SKUPINY.Load(sqc, hrtUZIVATEL.ID_SKUPINA);
                bbPRAVA_UZIVATELE prUzivatel = bbPRAVA_UZIVATELE.Load(sqc, hrtUZIVATEL.ID_UZIVATEL);

                bbPRAVA my_pr = new bbPRAVA();

                isBySkupina = false;
                isMySkupina = false;
                
                // Rights from the user's group come first, then the user's own; a flag only ever
                // goes from false to true, so a right from either source counts.
                foreach (bbPRAVA item in prSkupina) {
                    
                    if (item.KOD == r700USER.PRSKBYSKUPINA()) {
                        isBySkupina = true;
                    }

                    if (item.KOD == r700USER.PRSKMYSKUPINA()) {
                        isMySkupina = true;
                    }

                }

                foreach (bbPRAVA item in prUzivatel) {
                    
                    if (item.KOD == r700USER.PRSKBYSKUPINA()) {
                        isBySkupina = true;
                    }

                    if (item.KOD == r700USER.PRSKMYSKUPINA()) {
                        isMySkupina = true;
                    }
                }             

                // When both rights are present, the my-group option list wins over the by-group
                // list; with neither right the list is empty.
                if(isMySkupina) {
                    base.SetValue(r700USER.NODE_LEVEL(), r700USER.OPTIONS_PARAM(), r_700_USER.OPTIONS0());            
                } else if (isBySkupina) {
                    base.SetValue(r700USER.NODE_LEVEL(), r700USER.OPTIONS_PARAM(), r_700_USER.OPTIONS1());            
                } else {
                    base.SetValue(r700USER.NODE_LEVEL(), r700USER.OPTIONS_PARAM(), string.Empty);
                }

                // Records whether the level selector may be used, which is separate from the
                // option list chosen above.
                if (isMySkupina || isBySkupina) {
                    base.SetValue(r700USER.NODE_LEVEL(), r700USER.OPTIONS_PARAM_ISPERMISS(), true);
                }else {
                    base.SetValue(r700USER.NODE_LEVEL(), r700USER.OPTIONS_PARAM_ISPERMISS(), false);
                }

                base.SetValue(r700USER.NODE_TYPE(), r700USER.TYPE_PARAM(), REPParams.GetParam(r700USER.NODE_TYPE()));                
                
                base.SetValue(r700USER.NODE_INTERVAL(), r700USER.TYPE_PARAM(), this.casOD.ToString(r700USER.CASFORMAT()) + r700USER.CAS_DELIMITER() + this.casDO.ToString(r700USER.CASFORMAT()));
                
                // The chosen level sets the filters: all checks clears both, centre filters by the
                // user's centre (only if it loaded), and anything else falls back to the user's
                // own checks with their centre.
                if (REPParams.GetParam(r700USER.NODE_LEVEL()) == REPLNG.AllChecks) {
                    base.SetValue(r700USER.NODE_LEVEL(), r700USER.TYPE_PARAM(), REPLNG.AllChecks);
                    base.SetValue(r700USER.NODE_LEVEL_DETAIL(), r700USER.TYPE_PARAM(), string.Empty);
                    idUzivatelFiltr = 0;
                    idStredisko = 0;
                }else if (REPParams.GetParam(r700USER.NODE_LEVEL()) == REPLNG.Center && hrtStredisko != null) {
                    base.SetValue(r700USER.NODE_LEVEL(), r700USER.TYPE_PARAM(), REPLNG.Center);
                    base.SetValue(r700USER.NODE_LEVEL_DETAIL(), r700USER.TYPE_PARAM(), hrtStredisko.NAZEV);          
                    idUzivatelFiltr = 0;
                    idStredisko = hrtStredisko.ID_STREDISKA;
                } else {
                    base.SetValue(r700USER.NODE_LEVEL(), r700USER.TYPE_PARAM(), REPLNG.User);
                    base.SetValue(r700USER.NODE_LEVEL_DETAIL(), r700USER.TYPE_PARAM(), hrtUZIVATEL.STR_UZIVATEL);         
                    idUzivatelFiltr = hrtUZIVATEL.ID_UZIVATEL;
                    idStredisko = hrtUZIVATEL.ID_STREDISKA;
                }
                

                rXXX.SetValue(this, hrtAPP, r700USER.NODE_DEPEND());
                base.AddBlock(r700USER.BLOCK_RESULTS());

                rXXX.FootService(this, this.hrtAPP);
                
                // Naplneni dat z databze
                hrtKONTROLA = bbKONTROLA.Load(sqc, hrtUZIVATEL.ID_WEBGROUP, casOD, casDO, string.Empty, 0, 0, 0, idUzivatelFiltr, idStredisko);

                if (hrtUZIVATEL == null) {
                    return;
                }              

                // Visits each day from casOD up to and including casDO; e.g. a range from day 1 to
                // day 3 at the same time of day gives three passes.
                while (casOD <= casDO) {

                    // Сумма по дням
                    int countIsMultiKONTROLA = 0;
                    int countIsSingleKONTROLA = 0;
                    int countRIDIC = 0;
                    int countVOZIDLA = 0;
                    int sumDNU = 0;
                    int sumPokut = 0;
                    double sumKc = 0.0;

                    foreach (bbKONTROLA item2 in hrtKONTROLA) {
                        // Half-open day window [casOD, casOD + 1 day), so a check stamped exactly
                        // at the next midnight counts for the next day only.
                        if (item2.CAS >= casOD && item2.CAS < casOD.AddDays(1)) {

                            // Drivers and vehicles are fetched from the database for every
                            // matching check, so the cost grows with the number of checks in
                            // range.
                            bbKONTROLARIDICI[] prRidic = bbKONTROLARIDICI.Load(sqc, item2.ID_KONTROLA);
                            bbKONTROLAVOZIDLA[] prVozidla = bbKONTROLAVOZIDLA.Load(sqc, item2.ID_KONTROLA);

                            // Any type other than the single-check code is counted as a multi
                            // check.
                            if (item2.TYP != r700USER.SINGLEKONTROLA()) {
                                countIsMultiKONTROLA += 1;                                
                            } else {                                
                                countIsSingleKONTROLA += 1;                                
                            }

                            countRIDIC += prRidic.Length;
                            countVOZIDLA += prVozidla.Length;
                            sumDNU += item2.ZKONTROL_DNU;
                            sumPokut += item2.PRESTUPKU;
                            sumKc += item2.POKUTA;                            
                        }
                    }
                    // A row is written for days with checks, or for every day when the depend
                    // parameter is non-empty, giving rows of zeros.
                    if (countIsMultiKONTROLA + countIsSingleKONTROLA > 0 || REPParams.GetParam(r700USER.NODE_DEPEND()) != string.Empty) {
                        
                        // Pouze pokud jsou data
                        base.AddBlock(r700USER.REPORT_RESULTS());

                        base.SetValue(r700USER.NODE_DATE(), r700USER.TYPE_PARAM(), casOD.ToShortDateString());
                        base.SetValue(r700USER.NODE_MULTIKONTROLA(), r700USER.TYPE_PARAM(), countIsMultiKONTROLA.ToString());
                        base.SetValue(r700USER.NODE_SINGLEKONTROLA(), r700USER.TYPE_PARAM(), countIsSingleKONTROLA.ToString());
                        base.SetValue(r700USER.NODE_SUMRIDIC(), r700USER.TYPE_PARAM(), countRIDIC.ToString());
                        base.SetValue(r700USER.NODE_SUMVOZIDLA(), r700USER.TYPE_PARAM(), countVOZIDLA.ToString());
                        base.SetValue(r700USER.NODE_SUMKONTROLDNU(), r700USER.TYPE_PARAM(), sumDNU.ToString());
                        base.SetValue(r700USER.NODE_SUMPOKUT(), r700USER.TYPE_PARAM(), sumPokut.ToString());
                        base.SetValue(r700USER.NODE_SUMKC(), r700USER.TYPE_PARAM(), sumKc.ToString());

                        // С итогом 
                        sumAllDay += countIsMultiKONTROLA;
                        sumAllDayPROBLEMATICKE += countIsSingleKONTROLA;
                        sumAllPokut += countRIDIC;
                        sumAllVozidla += countVOZIDLA;
                        sumAllDnu += sumDNU;
                        sumAllRzvi += sumPokut;
                        sumAllKc += sumKc;                        
                    }                   

                    casOD = casOD.AddDays(1);
                }

                // The totals block reuses the day-row node names for drivers, vehicles, days,
                // offences and amount, while the check counts use their own result nodes.
                base.AddBlock(r700USER.TOTALY_RESULTS());

                base.SetValue(r700USER.NODE_RESULT_MULTIKONTROLA(), r700USER.TYPE_PARAM(), sumAllDay.ToString());
                base.SetValue(r700USER.NODE_RESULT_SINGLEKONTROLA(), r700USER.TYPE_PARAM(), sumAllDayPROBLEMATICKE.ToString());
                base.SetValue(r700USER.NODE_SUMRIDIC(), r700USER.TYPE_PARAM(), sumAllPokut.ToString());
                base.SetValue(r700USER.NODE_SUMVOZIDLA(), r700USER.TYPE_PARAM(), sumAllVozidla.ToString());
                base.SetValue(r700USER.NODE_SUMKONTROLDNU(), r700USER.TYPE_PARAM(), sumAllDnu.ToString());
                base.SetValue(r700USER.NODE_SUMPOKUT(), r700USER.TYPE_PARAM(), sumAllRzvi.ToString());
                // The amount is formatted with double.ToString and the current culture, with no
                // fixed number of decimals.
                base.SetValue(r700USER.NODE_SUMKC(), r700USER.TYPE_PARAM(), sumAllKc.ToString());
            }           
        }        

        /// <summary>
        /// Works on hrtKONTROLA_ITEM, which must be set before the call. It looks up the last
        /// earlier check for the same user and check id.
        /// </summary>
        public void FirstInit(bbDBCommander cmd) {
            bbKONTROLA posledni = bbKONTROLA.LoadPosledni(cmd, hrtKONTROLA_ITEM.ID_UZIVATEL, hrtKONTROLA_ITEM.ID_KONTROLA, string.Empty);

            if (posledni != null) {
                // Prevzit hodnoty z posledni kontroly
                posledni.LoadParamsAndObjectsOld(cmd);
                hrtKONTROLA_ITEM.SetParamOld(r700USER.NODE_TEXT1(), posledni.GetParamOld(r700USER.NODE_TEXT1()));
                hrtKONTROLA_ITEM.SetParamOld(r700USER.NODE_TEXT2(), posledni.GetParamOld(r700USER.NODE_TEXT2()));
                hrtKONTROLA_ITEM.SetParamOld(r700USER.NODE_TEXT3(), r700USER.DEFAULT_TEXT3());
                hrtKONTROLA_ITEM.SetParamOld(r700USER.NODE_CASNAKONTROLU(), r700USER.DEFAULT_CASNAKONTROLU());
                // The controller value is read under the PARAM_KONTROLOR key but stored under the
                // NODE_KONTROLOR key.
                hrtKONTROLA_ITEM.SetParamOld(r700USER.NODE_KONTROLOR(), posledni.GetParamOld(r700USER.PARAM_KONTROLOR()));
                return;
            }

            // Vychozi hodnoty
            hrtKONTROLA_ITEM.SetParamOld(r700USER.NODE_TEXT1(), r700USER.DEFAULT_TEXT1());
            hrtKONTROLA_ITEM.SetParamOld(r700USER.NODE_TEXT2(), r700USER.DEFAULT_TEXT2());
            hrtKONTROLA_ITEM.SetParamOld(r700USER.NODE_TEXT3(), r700USER.DEFAULT_TEXT3());
            hrtKONTROLA_ITEM.SetParamOld(r700USER.NODE_CASNAKONTROLU(), r700USER.DEFAULT_CASNAKONTROLU());
            hrtKONTROLA_ITEM.SetParamOld(r700USER.NODE_KONTROLOR(), REPLNG.initKontrolor);
        }

        /// <summary>
        /// The dialog opens with the parameter's current value, and only OK writes the edited text
        /// back; cancel leaves it unchanged.
        /// </summary>
        public void XText(string name) {
            using (frmbbReportEditText frm = new frmbbReportEditText(hrtKONTROLA_ITEM.GetParamOld(name))) {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    hrtKONTROLA_ITEM.SetParamOld(name, frm.TEXT);
                }
            }
        }

        /// <summary>
        /// oldvalue seeds the dialog; spolu picks whether the result goes to SPOLU_CAS_NA_KONTROLU
        /// or to CAS_NA_KONTROLU.
        /// </summary>
        public void XNumeric(double oldvalue, bool spolu) {
            using (frmReportNumeric frm = new frmReportNumeric(oldvalue, intervalCASY, r700USER.NUMERIC_CAPTION())) {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    if (spolu) {
                        hrtKONTROLA_ITEM.SPOLU_CAS_NA_KONTROLU = frm.TIMESPAN;
                    } else {
                        hrtKONTROLA_ITEM.CAS_NA_KONTROLU = frm.TIMESPAN;
                    }
                }
            }
        }

        /// <summary>
        /// The text is parsed as a double in the current culture and clamped to 0–99; e.g. "120"
        /// stores 99 and "-3" stores 0.
        /// </summary>
        public void XTextTimeLength(string name) {
            using (frmbbReportEditText frm = new frmbbReportEditText(hrtKONTROLA_ITEM.GetParamOld(name))) {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    try {
                        double hodnota = Convert.ToDouble(frm.TEXT);

                        // Omezeni na rozsah 0 - 99
                        if (hodnota < 0.0) {
                            hodnota = 0.0;
                        }
                        if (hodnota > 99.0) {
                            hodnota = 99.0;
                        }

                        hrtKONTROLA_ITEM.CAS_NA_KONTROLU = hodnota;
                    } catch {
                        hrtKONTROLA_ITEM.CAS_NA_KONTROLU = 0.0;
                        hrtKONTROLA_ITEM.SPOLU_CAS_NA_KONTROLU = 0.0;
                    }
                }
            }
        }

        /// <summary>
        /// Stores a whole-number count with no upper limit; negative input becomes 0.
        /// </summary>
        public void XTextPokut(string name) {
            using (frmbbReportEditText frm = new frmbbReportEditText(hrtKONTROLA_ITEM.GetParamOld(name))) {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    try {
                        int pocet = Convert.ToInt32(frm.TEXT);

                        if (pocet < 0) {
                            pocet = 0;
                        }

                        hrtKONTROLA_ITEM.POCET_POKUT = pocet;
                    } catch {
                        hrtKONTROLA_ITEM.POCET_POKUT = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Only the main node has an icon; every other name returns null.
        /// </summary>
        public override Image GetImage(string name) {            
            if (name == r700USER.NODE_MAIN()) {
                return r_ICONY.Ico01_22();
            }

            return null;
        }             

        /// <summary>
        /// Dispatches on the clicked item's name; the checks are separate ifs, and any click, even
        /// on an unhandled item, ends with a full rebuild.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, Object userParams) {
            
            // Типы объектов на печать         
            if (item.Name == r700USER.NODE_TYPE()) {
                REPSelect.XParamType(hrtAPP, item.Name);
            }

            if (item.Name == r700USER.NODE_INTERVAL()) {
                // The dialog is built from sss, a params object owned by this report rather than
                // the one passed to MakeReport, and asks only for the interval.
                frmREPSelect frm = new frmREPSelect(hrtAPP, this.sss, new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.Interval });
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    // Only the raw range is replaced here; the rebuild below converts it to local
                    // time and applies the empty-range fallback.
                    searchCASOD = frm.CASOD;
                    searchCASDO = frm.CASDO;
                }
            }

            // Срез данных (Компания/Центр/Пользователь)         
            if (item.Name == r700USER.NODE_LEVEL()) {
                // The combo is seeded with the option list that UpdateReport stored on the header
                // block from the user's rights.
                rXXX.XCombo(hrtAPP, r700USER.NODE_LEVEL(), base.GetValue(r700USER.BLOCK_HEADER(), r700USER.NODE_LEVEL(), r700USER.OPTIONS_PARAM()));
            }

            // Выбрать основание проверки
            if (item.Name == r700USER.NODE_DEPEND()) {
                rXXX.XCheck(hrtAPP, item.Name);
            }

            if (item.Name == r700USER.NODE_LEVEL_DETAIL()) {
                // Changing the user is left to whoever handles the change-user event; idUzivatel
                // itself is not changed here.
                this.DoReportEvent(r700USER.EVENT_CHANGEUSER(), null);
            }

            // Rebuilds from the stored fields, so changes made by the handlers above show at once.
            this.UpdateReport();
        }
    }    
}
