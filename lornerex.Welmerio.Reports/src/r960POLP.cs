/*
 * Builds and repeatedly rebuilds a multi-page, clickable report document from a kontrola record,
 * its kontrolaRidici record and the dataRidic data handed in through milaBexReportParams.
 * MakeReport stores those inputs, loads the template and the related inspector, inspector list,
 * co-driver, car and trailer through one database commander, writes default texts once per
 * kontrolaRidici, and then calls UpdateReport. UpdateReport refreshes any related record whose ID
 * or change flag says it is stale, clears the document and adds the three pages block by block,
 * filling each from the Update* methods. ActiveItemClicked maps a clicked item's name or LockID to
 * an edit, a report event or a help display, records what changed in the shared flags, and
 * rebuilds the whole document unless a help text was just shown. The suffix field, chosen from
 * FIR_OSOBY_BOOL and FIR_ZBOZI_BOOL, selects both the block variant and which field groups are
 * written.
 */
using System;
using System.Data;

using lornerex;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs;
using lornerex.IO;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;

using System.Windows.Forms;
using system = System;

namespace lornerex.Welmerio.Reports
{
    public class r960POLP: milaBexReport
    {
        /// <summary>
        /// Copied from the report parameters in MakeReport; its Database creates the commander for
        /// the initial loads, and it is handed to every r9XX/rXXX helper that touches the database.
        /// </summary>
        bbDBAppInfo appInfo;
        bbKONTROLA kontrola; //aktualni kontrola silnicni
        /// <summary>
        /// Source of most checkbox and text values through its Params; its ID_KSPOLUJEZDEC,
        /// ID_KVOZIDLO and ID_KPRIVES are compared with the cached IDs below on every rebuild.
        /// </summary>
        bbKONTROLARIDICI kontrolaRidici; // aktualni ridic
        bbKONTROLARIDICI coDriver; //cospolujedouci
        bbKONTROLAVOZIDLA car; //aktualni vozidlo
        bbKONTROLAVOZIDLA trailer; //privesny vuz
        bbDataIVRidic dataRidic;
        milaBexReportParams reportParams;
        /// <summary>
        /// Filled in MakeReport from the kontrola ID and user ID; each element becomes one row
        /// block on the third page, and UpdateReport reads its Length.
        /// </summary>
        bbKONTROLAUZIVATEL[] kontrolori;//kontrolor
        bbKONTROLAUZIVATEL kontrolor;  //aktualni kontrolor
        bbUZIVATEL uzivatel = new bbUZIVATEL();
        /// <summary>
        /// Set through ref by rXXX.XHelp; when it is true at the end of ActiveItemClicked that
        /// click skips the rebuild and the flag is reset, so one help display suppresses exactly
        /// one UpdateReport.
        /// </summary>
        Boolean helpShown;
        /// <summary>
        /// Filled by r9XX.LoadCoDriver via ref; UpdateReport compares it with
        /// kontrolaRidici.ID_KSPOLUJEZDEC to notice that a different co-driver has been assigned
        /// since the last load.
        /// </summary>
        long coDriverID;

        /// <summary>
        /// Same pattern as coDriverID, filled by r9XX.LoadCar and compared with
        /// kontrolaRidici.ID_KVOZIDLO.
        /// </summary>
        long carID;
        /// <summary>
        /// Same pattern, filled by r9XX.LoadTrailer and compared with kontrolaRidici.ID_KPRIVES.
        /// </summary>
        long trailerID;

        /// <summary>
        /// Set to true in ActiveItemClicked when a co-driver item is clicked and passed by ref to
        /// r9XX.UpdateCoDriver, which then decides its new value.
        /// </summary>
        Boolean coDriverChanged;
        /// <summary>
        /// Set by clicks on car items and by the POSTRANNI text edit; drives the second
        /// r9XX.UpdateCar call in UpdateReport.
        /// </summary>
        Boolean carChanged;
        /// <summary>
        /// Raised through ref by FirstInitText, XTextDB and ItemDeleteDB; when true, UpdateReport
        /// calls r9XX.UpdateUser before drawing anything.
        /// </summary>
        Boolean userChanged;
        /// <summary>
        /// Set by clicks on trailer items; drives the second r9XX.UpdateTrailer call in
        /// UpdateReport.
        /// </summary>
        Boolean trailerChanged;
        /// <summary>
        /// Appended to the PG1 and PG2 block names; string.Empty selects one template variant and
        /// bm.chbPersonnalCar the other, and the same test picks which field groups the Update*
        /// methods write.
        /// </summary>
        string suffix = string.Empty;
        /// <summary>
        /// Both result holders are passed by ref to rXXX.PrepareNorms on every rebuild, so their
        /// contents carry over between rebuilds of the same instance.
        /// </summary>
        AetrResult aetrResult;
        AetrResults aetrResults = new AetrResults();

        /// <summary>
        /// Leaves Template unassigned; MakeReport loads it, so an instance made this way is ready
        /// once MakeReport runs.
        /// </summary>
        public r960POLP()
        {
 
        }

        /// <summary>
        /// Loads the template immediately; the lng argument is not read here.
        /// </summary>
        public r960POLP(bbLng lng)
        {
            InitializeComponent(); 
        } 

        /// <summary>
        /// Loads the page template from the embedded resource and localizes it for this type;
        /// MakeReport calls it again so every run starts from a fresh template before blocks are
        /// added.
        /// </summary>
        private void InitializeComponent()
        {
            Template = bbReportItemDocument.LoadFromResource(Reports.Report_960.POLP.Template);
            Template.Localize(GetType(),null);
        } 

        /// <summary>
        /// Also used as the prefix of the once-only initialization marker stored in
        /// kontrolaRidici.Params.
        /// </summary>
        public override string ReportID { get { return bm.Unikal; } }
        public override string ReportName { get { return REPLNG.strpolicejnikontrola; } }
        public override string ReportDescription { get { return bm.Popis; } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }
        public override string[] WorkGroups { get { return new string[] { bm.Pracovniposice }; } }
        public override System.Drawing.Image ReportIcon { get { return Zdroj.reportCAS; } }
        protected override Boolean LanguageEnabledCode(string language) 
        { 
            // The report is offered only for the one language equal to bm.Language; any other
            // language string returns false.
            return (language==bm.Language); 
        }
        /// <summary>
        /// These four parameter types match exactly what MakeReport reads: Info, Kontrola,
        /// KontrolaRidici and DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        { 
            get 
            { 
                return new milaBexReportParams.ReportParamType[] { 
                    milaBexReportParams.ReportParamType.AppInfo, 
                    milaBexReportParams.ReportParamType.Kontrola, 
                    milaBexReportParams.ReportParamType.KontrolaRidici, 
                    milaBexReportParams.ReportParamType.DataRidic }; 
            } 
        } 

        /// <summary>
        /// Entry point for a report run: stores the inputs, reloads the template, loads the related
        /// records, performs the first-time initialization and then draws the document through
        /// UpdateReport.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            appInfo = reportparams.Info; 
            kontrola = reportparams.Kontrola; 
            dataRidic = reportparams.DataDriver; 
            kontrolaRidici = reportparams.KontrolaRidici;
            reportParams = reportparams;
            // Runs after the fields are assigned, and before any block is added, so the document
            // is built on a newly loaded template.
            InitializeComponent();
            
            //načtené objekty pro editaci
            using (bbDBCommander comm = appInfo.Database.CreateCommander()) 
            { 
                // The commander is disposed at the end of the using block, so all database loads
                // needed for the first drawing happen here together.
                uzivatel = bbUZIVATEL.LoadByID(comm, kontrola.ID_UZIVATEL); 
                // kontrolor is read later by UpdateKon, UserSet and UserPersNumberSet, so it must
                // be loaded before UpdateReport runs.
                kontrolor = r9XX.LoadUser(comm, kontrola); 
                kontrolori = bbKONTROLAUZIVATEL.Load(comm, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
                // The ref ID arguments are filled with the IDs of the loaded records, so the first
                // UpdateReport sees matching IDs unless kontrolaRidici points elsewhere.
                coDriver = r9XX.LoadCoDriver(comm, kontrolaRidici, ref coDriverID); //co-ridič
                car = r9XX.LoadCar(comm, kontrolaRidici, ref carID); //vozidlo
                trailer = r9XX.LoadTrailer(comm, kontrolaRidici, ref trailerID);
            }

            //vyplnění defaultních textů pro PG1 u svazeného kůdu
            if (kontrolaRidici.Params.GetString(ReportID + bm.Judge)==string.Empty)
            {
                // May set userChanged through ref, which makes the following UpdateReport call
                // r9XX.UpdateUser first.
                r9XX.FirstInitText(appInfo, kontrola, kontrolor, new string[] { bm.ZRidic, bm.ZUzivatel}, ref userChanged);
                // Writing the marker after the defaults keeps the initialization from running
                // again and overwriting texts the user has since edited.
                kontrolaRidici.Params.SetString(ReportID + bm.Judge, bm.Value);
            }
            //aktualizace reportu
            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole document from the current field values; it is called at the end of
        /// MakeReport and after most clicks, so everything it writes must be derivable from the
        /// records and flags alone.
        /// </summary>
        public void UpdateReport()
        {
            //aktualizace uživatele
            if (userChanged == true)
            {
                // Runs before any drawing so that UserSet and UpdateKon read the refreshed
                // kontrolor.
                r9XX.UpdateUser(appInfo, ref kontrolor, ref userChanged);
            }

            //aktualizace spolujedoucího
            if (coDriverID != kontrolaRidici.ID_KSPOLUJEZDEC)
            {
                r9XX.UpdateCoDriver(appInfo, kontrolaRidici, ref coDriver, ref coDriverID, ref coDriverChanged);
            }
            // A second call happens only when the flag is still true after the ID check and a
            // co-driver exists; with coDriver null the flag is left as it is.
            if (coDriverChanged == true && coDriver != null)
            {
                r9XX.UpdateCoDriver(appInfo, kontrolaRidici, ref coDriver, ref coDriverID, ref coDriverChanged);
            }

            //aktualizace vozidla
            if (carID != kontrolaRidici.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carID, ref carChanged);
            }
            if (carChanged == true && car != null)
            {
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carID, ref carChanged);
            }

            //aktualizace přívěsného vozíku
            if (trailerID != kontrolaRidici.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerID, ref trailerChanged);
            }
            if (trailerChanged == true && trailer != null)
            {
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerID, ref trailerChanged);
            }

            // Clearing first keeps repeated rebuilds from stacking a second copy of every page
            // block.
            Pages.ClearDocument();

            // Resulting suffix by flags: FIR_OSOBY_BOOL true and FIR_ZBOZI_BOOL false gives
            // bm.chbPersonnalCar; FIR_ZBOZI_BOOL true gives string.Empty whatever FIR_OSOBY_BOOL
            // is; both false gives string.Empty.
            if (kontrola.FIR_OSOBY_BOOL == true) 
            {  
                suffix = bm.chbPersonnalCar; 
            } 
            else 
            { 
                suffix = string.Empty;
            }
            //zvoleno zboží
            if (kontrola.FIR_ZBOZI_BOOL == true) 
            {  
                suffix = string.Empty;
            }

            // Page one is added before the Update* calls below, which fill the items of this
            // block.
            AddBlock(bm.PG1BlockName + suffix);
            
            //dopravce
            UpdateTraffic();
            //firma
            UpdateFirm();
            //ridič
            UpdateDriver();
            //spolujedoucí
            UpdateCoDriver();
            //kontrola
            UpdateKon();
            //vozidlo
            UpdateCar();
            //přívěs
            UpdateTrailer();
            //PG1
            UpdateCheckPG1();

            // The empty suffix is the goods variant: the goods text, trailer fields and three
            // kontrolaRidici keys are written; otherwise three kontrola keys and the optional
            // choice are written.
            if (suffix == string.Empty)
            {
                SetValue(bm.KONTROLAZBOZI, bm.DataType, kontrola.Params.GetString(bm.KONTROLAZBOZI));
                UpdateTrailer();
                r9XX.SetValue(this, kontrolaRidici, new string[] { bm.SKRZVOZIDLE, bm.SILNICE, bm.LICESCHCETVRTA });
            }
            else
            {
                r9XX.SetValue(this, kontrola, new string[] { bm.KONTROLAOSOBY, bm.KM, bm.HODINY });
                // The choice is written only when a value is stored, so an empty parameter leaves
                // the item untouched.
                if (kontrola.Params.GetString(bm.CHOICE_NEPOUZIT) != string.Empty)
                {
                    SetValue(bm.CHOICE_NEPOUZIT, bm.DataType, kontrola.Params.GetString(bm.CHOICE_NEPOUZIT));
                }
            }

            //druhá stránka
            AddBlock(bm.PG2BlockName + suffix);

            // Recomputes the norm results from dataRidic and kontrolaRidici on every rebuild.
            rXXX.PrepareNorms(this, dataRidic, kontrolaRidici, ref aetrResult, ref aetrResults);
            // GetMessOnce receives the messages from dataRidic.Aetr together with the CAS_OD and
            // CAS_DO times of kontrolaRidici, and the resulting messages set the checkboxes for
            // the current suffix.
            r9XX.UpdateCheckboxs(this, rXXX.GetMessOnce(dataRidic.Aetr.Messages, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO), kontrolaRidici, suffix);

            // Keys written in both variants; each key is read from kontrolaRidici.Params by
            // r9XX.SetValue.
            r9XX.SetValue(this, kontrolaRidici, new string[] {
                            bm.SILNICE_DALSIK,
                            bm.SILNICE_K1,
                            bm.SILNICE_K2,
                            bm.SILNICE_ERK,
                            bm.SEPRVNICH,
                            bm.SILNICE_KTV,
                            bm.SILNICE_VZNIK,
                            bm.SILNICE_SPN,
                            bm.MIMORADNEBEZP,
                            bm.CESTAVSLOUPKU
                        });
            // These five keys exist only in the bm.chbPersonnalCar variant, so they are written
            // only when the suffix is not empty.
            if (suffix != string.Empty)
            {
                r9XX.SetValue(this, kontrolaRidici, new string[] {
                            bm.SILNICE_K3,
                            bm.SILNICE_K4,
                            bm.SILNICE_ZMENA,
                            bm.OBRANAROZVOZE,
                            bm.CESTANENI
                        });
            }

            UpdateCheckPG2();

            // Writes the current inspector's name and personal number onto the page-two blocks
            // just filled.
            r9XX.UserSet(this, kontrolor);
            r9XX.UserPersNumberSet(this, kontrolor);
            //kontroloři
            AddBlock(bm.PG3BlockName);
            
            if (kontrolori.Length!=0)
            {
                foreach(bbKONTROLAUZIVATEL KZ in kontrolori)
                {
                    AddBlock(bm.PG3BlockName_1);
                    // Each row receives its own inspector's name and personal number immediately
                    // after its block is added.
                    SetValue(bm.PG3BlockName_1_1, bm.DataType, KZ.STR_KONTROLAKONTROLAUZIVATEL);
                    SetValue(bm.PG3BlockName_1_2, bm.DataType, KZ.OSOBNICISLO);
                }
            }

            // Closing block of the third page, added after all inspector rows.
            AddBlock(bm.PG3BlockName1);
        }

        /// <summary>
        /// aktualizace dopravce
        /// </summary>
        public void UpdateTraffic()
        {
            //vyplneni hodnot z kontroly
            if (kontrola.FIR_VNITROSTATNI_BOOL==true && kontrola.FIR_MEZINARODNI_BOOL==true)
            {
                // Both domestic and international set gives the generic bm.FIR_CHOICE text, as
                // does the case with neither set further below; exactly one set shows its own
                // localized label.
                SetValue(bm.FIR_VVM, bm.DataType, bm.FIR_CHOICE);
            }

            if (kontrola.FIR_VNITROSTATNI_BOOL == true && kontrola.FIR_MEZINARODNI_BOOL == false)
            {
                SetValue(bm.FIR_VVM, bm.DataType, REPLNG.DopVnitrostatni);
            }

            if (kontrola.FIR_VNITROSTATNI_BOOL == false && kontrola.FIR_MEZINARODNI_BOOL == true)
            {
                SetValue(bm.FIR_VVM, bm.DataType, REPLNG.DopMezinarodni);
            }

            if (kontrola.FIR_VNITROSTATNI_BOOL == false && kontrola.FIR_MEZINARODNI_BOOL == false)
            {
                SetValue(bm.FIR_VVM, bm.DataType, bm.FIR_CHOICE);
            }

            // Own and foreign together, or neither of them, show both labels joined by
            // bm.PG3Text_2; exactly one set shows only its label.
            if (kontrola.FIR_VLASTNI_BOOL==true && kontrola.FIR_CIZI_BOOL==true)
            {
                SetValue(bm.FIR_CV, bm.DataType, REPLNG.DopVlastni + bm.PG3Text_2 + REPLNG.DopCizi);
            }

            if (kontrola.FIR_VLASTNI_BOOL == true && kontrola.FIR_CIZI_BOOL == false)
            {
                SetValue(bm.FIR_CV, bm.DataType, REPLNG.DopVlastni);
            }

            if (kontrola.FIR_VLASTNI_BOOL == false && kontrola.FIR_CIZI_BOOL == true)
            {
                SetValue(bm.FIR_CV, bm.DataType, REPLNG.DopCizi);
            }

            if (kontrola.FIR_VLASTNI_BOOL == false && kontrola.FIR_CIZI_BOOL == false)
            {
                SetValue(bm.FIR_CV, bm.DataType, REPLNG.DopVlastni + bm.PG3Text_2 + REPLNG.DopCizi);
            }

            // A stored carrier choice is written only when present, so an empty parameter leaves
            // the item as it is.
            if (kontrola.Params.GetString(bm.PDOPRAVCE_VD) != string.Empty)
            {
                SetValue(bm.PDOPRAVCE_VD, bm.DataType, kontrola.Params.GetString(bm.PDOPRAVCE_VD));
            }
        }

        /// <summary>
        /// aktualizace firmy
        /// </summary>
        public void UpdateFirm()
        {
            // The firm name goes in with SetValue, while address, ICO and state go through
            // r9XX.SetValueTable; the address is passed as street, city and postcode in that
            // order.
            SetValue(bm.NFIRMA, bm.DataType, kontrola.FRM_NAZEV);
            
            r9XX.SetValueTable(this, bm.AFIRMA, new string[] { kontrola.FRM_ULICE, kontrola.FRM_MESTO, kontrola.FRM_PSC });
            r9XX.SetValueTable(this, bm.ICFIRMA, kontrola.FRM_ICO_NOGUID); 
            r9XX.SetValueTable(this, bm.FRM_D, kontrola.FRM_STAT_STR);
        }

        /// <summary>
        /// aktualizace ridice
        /// </summary>
        public void UpdateDriver()
        {
            //pokud je ridic
            if (kontrolaRidici != null)
            {
                SetValue(bm.RRIDIC, bm.DataType, kontrolaRidici.STR_RIDIC);

                r9XX.SetValueTable(this, bm.ARIDIC, new string[] { kontrolaRidici.ULICE, kontrolaRidici.MESTO, kontrolaRidici.PSC });
                r9XX.SetValueTable(this, bm.STATRIDIC, kontrolaRidici.STR_STAT);

                r9XX.SetValueTable(this, bm.PRUKAZ, kontrolaRidici.CISLO_RP);
                r9XX.SetValueTable(this, bm.RIDIC_D, kontrolaRidici.DATNAROZ);
            }
            else //nastavení prázdných hodnot hodnot
            {
                SetValue(bm.RRIDIC, bm.DataType, string.Empty);

                r9XX.SetValueEmpty(this,  new string[] { bm.ARIDIC, bm.STATRIDIC, bm.PRUKAZ});

                SetValue(bm.RIDIC_D, bm.DataType, string.Empty);

            }
        }

        /// <summary>
        /// aktualizace spolujedoucího
        /// </summary>
        public void UpdateCoDriver()
        {
            //pokud je spolujezdec
            if (coDriver != null)
            {
                SetValue(bm.CORIDIC, bm.DataType, coDriver.STR_RIDIC);

                r9XX.SetValueTable(this, bm.ACORIDIC, new string[] { coDriver.ULICE, coDriver.MESTO, coDriver.PSC });
                r9XX.SetValueTable(this, bm.STATCORIDIC, coDriver.STR_STAT);

                r9XX.SetValueTable(this, bm.COPRUKAZ, coDriver.CISLO_RP);
                r9XX.SetValueTable(this, bm.CORIDIC_D, coDriver.DATNAROZ);
            }
            else //nastavení prázdných hodnot hodnot
            {
                SetValue(bm.CORIDIC, bm.DataType, string.Empty);

                r9XX.SetValueEmpty(this,  new string[] { bm.ACORIDIC, bm.STATCORIDIC, bm.COPRUKAZ });

                SetValue(bm.CORIDIC_D, bm.DataType, string.Empty);

            }
        }

        /// <summary>
        /// aktualiazce informaci o kontrole
        /// </summary>
        public void UpdateKon()
        {
            //kontrolor
            SetValue(bm.ZUzivatel, bm.DataType, kontrolor.Params.GetString(bm.ZUzivatel));
            SetValue(bm.KONTROLA, bm.DataType, kontrola.CJ);
            SetValue(bm.SILNICEOD, bm.DataType, kontrola.Params.GetString(bm.SILNICEOD));
            SetValue(bm.SILNICEDO, bm.DataType, kontrola.Params.GetString(bm.SILNICEDO));

            // DateTime.MinValue means no separate control time has been stored: the date and time
            // come from kontrola.CAS converted to local time and the checkbox is cleared;
            // otherwise the stored value is formatted as it is and the checkbox is set.
            if (kontrola.Params.GetDateTime(bm.CAS_KONTROLY2) == DateTime.MinValue)
            {
            //KONTROLA OD
            SetValue(bm.DATUM, bm.DataType, kontrola.CAS.ToLocalTime().ToString(bm.DateFormat));
            SetValue(bm.CAS_KONTROLY2, bm.DataType, kontrola.CAS.ToLocalTime().ToString(bm.TimeFormat));
            //Checkbox bez CAS_KONTROLY2
            SetValue(bm.CHECK_CAS_KONTROLY2, bm.Check, false);
            }
            else
            {
            //KONTROLA OD
            SetValue(bm.DATUM, bm.DataType, kontrola.Params.GetDateTime(bm.CAS_KONTROLY2).ToString(bm.DateFormat));
            SetValue(bm.CAS_KONTROLY2, bm.DataType, kontrola.Params.GetDateTime(bm.CAS_KONTROLY2).ToString(bm.TimeFormat));
            //Checkbox s CAS_KONTROLY2
            SetValue(bm.CHECK_CAS_KONTROLY2, bm.Check, true);
            }
            //místo kontroly
            SetValue(bm.SMNEUVEDENO, bm.DataType, kontrola.MISTO_KONTROLY);
            //DOBA KONTROLY
            SetValue(bm.DOBAKONTROLY, bm.DataType, kontrolaRidici.CAS_OD.ToLocalTime().ToString(bm.DateTimeFormat) + bm.CasovyInterval + kontrolaRidici.CAS_DO.ToLocalTime().ToString(bm.DateTimeFormat));
        }

        /// <summary>
        /// aktualizace vozidla
        /// </summary>
        public void UpdateCar()
        {
            //pokud je vozidlo
            if (car != null)
            {
                // The plate goes in with SetValue, the other car items through r9XX.SetValueTable;
                // make and type are passed together, and the state ID is turned into a string by
                // bbSTAT.STR_STAT.
                SetValue(bm.SPZ_, bm.DataType, car.SPZ);

                r9XX.SetValueTable(this, bm.ZNACKA, new string[] { car.ZNACKA, car.TYP} );
                r9XX.SetValueTable(this, bm.CLENSTATU, bbSTAT.STR_STAT(car.STATEVID) );
                r9XX.SetValueTable(this, bm.ROK, car.ROKVYR );
                r9XX.SetValueTable(this, bm.MNH, car.HMOTNOST );
                r9XX.SetValueTable(this, bm.TACHOGRAF, car.STR_TACHOGRAF);

                //jen při osobní dopravě
                if (suffix != string.Empty)
                {
                SetValue(bm.POSTRANNI, bm.DataType, car.Params.GetString(bm.POSTRANNI_TEXT).ToString());
                SetValue(bm.POSTRANNI, bm.Check, true); 
                }
        }
            else //nastavení prázdných hodnot hodnot
            {
                // With no car every car item is cleared, and in the passenger variant POSTRANNI is
                // emptied and unchecked as well.
                SetValue(bm.SPZ_, bm.DataType, string.Empty);

                r9XX.SetValueEmpty(this, new string[] { bm.ZNACKA, bm.CLENSTATU, bm.ROK, bm.MNH } );

                r9XX.SetValueEmpty(this, bm.TACHOGRAF );
                //jen při osobní dopravě
                if (suffix != string.Empty)
                {
                SetValue(bm.POSTRANNI, bm.DataType, string.Empty);
                SetValue(bm.POSTRANNI, bm.Check, false); 
                }
            }
        }


        /// <summary>
        /// aktualizace privesu
        /// </summary>
        public void UpdateTrailer()
        {
            //pokud je prives
            if (trailer != null)
            {
                SetValue(bm.SPZ_P, bm.DataType, trailer.SPZ);

                r9XX.SetValueTable(this, bm.PVOZIK, trailer.STATEVID_STR);
                r9XX.SetValueTable(this, bm.MNH_P, trailer.HMOTNOST);
            }
            else //nastavení prázdných hodnot
            {
                SetValue(bm.SPZ_P, bm.DataType, string.Empty);

                r9XX.SetValueEmpty(this, new string[] { bm.PVOZIK, bm.MNH_P});
            }
        }

        /// <summary>
        /// Aktualizace kontrolniho formou PG1
        /// </summary>
        public void UpdateCheckPG1()
        {
            // Writes the page-one checkbox groups from kontrolaRidici.Params.
            r9XX.SetValue(this, kontrolaRidici, new string[]
                {
                   bm.BRZDOVASOUS,
                   bm.Checkbox3,
                   bm.PRSKRVOZIDLE,              
                });

            r9XX.SetValue(this, kontrolaRidici, new string[] 
                {
                    bm.CASOVEUS,                           
                    bm.SILNICESPACENE
                }); 

            r9XX.SetValue(this, kontrolaRidici, new string[] {
                            bm.TLACJ,                         
                            bm.LICESPACENE,                          
                            bm.SKRZVOZIDLE
                        });
            
            r9XX.SetValue(this, kontrolaRidici, new string[] { 
                            bm.V_V,
                            bm.V_CIZICH,                        
                            bm.V_ZJEVNZNAKY,
                            bm.V_NEZJEVNZNAKY,
                            bm.V_STANSKUP,
                            bm.V_STANSKUO,
                            bm.V_SMLOUVY
                        });

            r9XX.SetValue(this, kontrolaRidici, new string[] { 
                            bm.V_V,
                            bm.V_CIZICH,
                            bm.V_ZJEVNZNAKY,
                            bm.V_NEZJEVNZNAKY,
                            bm.V_STANSKUP,
                            bm.V_STANSKUO,
                            bm.V_SMLOUVY
                        });

            // The goods variant writes the road items and the whole camera group on page one; the
            // passenger variant writes the personal-use item and the SILNICE1..SILNICE12P group
            // instead, and its camera group goes on page two in UpdateCheckPG2.
            if ( suffix == string.Empty )
                     {
                        r9XX.SetValue(this, kontrolaRidici, new string[] { 
                            bm.SILNICE,
                            bm.BEZPSILNICE,
                            bm.LICESCHCETVRTA
                        });
                     
                        r9XX.SetValue(this, kontrolaRidici, new string[] { 
                            bm.KAMERASA,
                            bm.KAMK,
                            bm.KAMO,
                            bm.KAMI,
                            bm.KAMV,
                            bm.KAMN,
                            bm.KAMU,
                            bm.KAM1,
                            bm.KAM2,
                            bm.KAM3,
                            bm.SILNICESEPRVNICH,
                            bm.SILNICEKTV,
                            bm.SILNICENEPROJEL,
                            bm.SILNICEUCHET,
                            bm.SILNICENAVADI,
                            bm.SILNICESPN,
                        });
                    }
            else
                     {
                        r9XX.SetValue(this, kontrolaRidici, new string[] { 
                            bm.VOZIDLO_OSOBNEPOUZITK1,
                        });
                     //jen při osobních vozidlech
                        r9XX.SetValue(this, kontrolaRidici, new string[] { 
                            bm.SILNICEDT,
                            bm.SILNICE1,
                            bm.SILNICE2,
                            bm.SILNICE3,
                            bm.SILNICE4,
                            bm.MVOZIDLA,
                            bm.SILNICE5,
                            bm.SILNICE6,
                            bm.SILNICE7,
                            bm.SILNICE8,
                            bm.SILNICE9,
                            bm.SILNICE10L,
                            bm.SILNICE10P,
                            bm.SILNICE12,
                            bm.SILNICE12L,
                            bm.SILNICE12P,
                        });
                     }
        }


        /// <summary>
        /// Aktualizace kontrolniho formou PG2
        /// </summary>
        public void UpdateCheckPG2()
        {
            r9XX.SetValue(this, kontrolaRidici, new string[] { bm.SILNICE11, bm.SILNICE11L });

            // bbUNKact.LoadErr returns a string of codes for kontrolaRidici; a non-blank result
            // after Trim takes priority in the notes item.
            string Vkodu = bbUNKact.LoadErr(kontrolaRidici);
            // With codes present the notes become Zdroj.page_white + bm.SEM_TXT + codes +
            // bm.OBRACENO_TXT + the stored notes; with no codes only non-empty stored notes are
            // written; with neither nothing is written.
            if (Vkodu.Trim() != string.Empty)
             {  SetValue(bm.PGPOZNAMKY, bm.DataType, Zdroj.page_white + bm.SEM_TXT + Vkodu + bm.OBRACENO_TXT + kontrolaRidici.Params.GetString(bm.PGPOZNAMKY )); }
            else if (kontrolaRidici.Params.GetString(bm.PGPOZNAMKY) != string.Empty) 
             {  SetValue(bm.PGPOZNAMKY, bm.DataType, kontrolaRidici.Params.GetString(bm.PGPOZNAMKY)); }

            // PG4DZ and PG4POLD are written only when they hold a value.
            if (kontrolaRidici.Params.GetString(bm.PG4DZ) != string.Empty)
            { SetValue(bm.PG4DZ, bm.DataType, kontrolaRidici.Params.GetString(bm.PG4DZ)); }
            if (kontrolaRidici.Params.GetString(bm.PG4POLD) != string.Empty)
            { SetValue(bm.PG4POLD, bm.DataType, kontrolaRidici.Params.GetString(bm.PG4POLD)); }


            // The goods variant shows only UNK here; the passenger variant shows the camera group,
            // which the goods variant already placed on page one.
            if (suffix == string.Empty)
             {
              r9XX.SetValue(this, kontrolaRidici, new string[]
               {
                 bm.UNK
               });
             }
            else
             {
              r9XX.SetValue(this, kontrolaRidici, new string[]
               {
                bm.KAMERASA,
                bm.KAMK,
                bm.KAMO,
                bm.KAMI,
                bm.KAMV,
                bm.KAMN,
                bm.KAMU,
                bm.KAM1,
                bm.KAM2,
                bm.KAM3,
                bm.SILNICESEPRVNICH,
                bm.SILNICEKTV,
                bm.SILNICENEPROJEL,
                bm.SILNICEUCHET,
                bm.SILNICENAVADI,
                bm.SILNICESPN,
               });
             }
        }

        /// <summary>
        /// uzivatelska aktivita
        /// </summary>
        /// <param name="item"></param>
        /// <param name="userParams"></param>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Clicks on firm, driver, co-driver, car, trailer, place and control items raise a
            // report event; the co-driver, car and trailer branches also raise their change flag
            // so the following UpdateReport re-runs the matching update helper.
            if (item.Name == bm.NFIRMA || item.Name == bm.AFIRMA)
            {
                DoReportEvent(bm.PG1, null);
            }
            if (item.Name == bm.RRIDIC || item.Name == bm.PRUKAZ || item.Name == bm.ARIDIC || item.Name == bm.STATRIDIC || item.Name == bm.RIDIC_D)
            {
                DoReportEvent(bm.PG2, null);
            }
            if (item.Name == bm.CORIDIC || item.Name == bm.COPRUKAZ || item.Name == bm.ACORIDIC || item.Name == bm.STATCORIDIC || item.Name == bm.CORIDIC_D)
            {
                DoReportEvent(bm.PG2CO, null);

                coDriverChanged = true;
            }
            if (item.Name == bm.SPZ_ || item.Name == bm.CLENSTATU || item.Name == bm.ROK || item.Name == bm.MNH || item.Name == bm.TACHOGRAF || item.Name == bm.ZNACKA)
            {
                DoReportEvent(bm.PG2CA, null);

                carChanged = true;
            }
            if (item.Name == bm.SPZ_P || item.Name == bm.PVOZIK || item.Name == bm.MNH_P)
            {
                DoReportEvent(bm.PG2PRI, null);

                trailerChanged = true;
            }
            if (item.Name == bm.SMNEUVEDENO)
            {
                DoReportEvent(bm.PGSTACIONAR, null);
            }
            if (item.Name == bm.KONTROLA)
            {
                DoReportEvent(bm.PGKONTROLOR, null);
            }
            // Stores the current local time as the separate control time; the rebuild at the end
            // then takes the branch of UpdateKon that shows the stored value with its checkbox
            // set.
            if (item.Name == bm.PG4REFRESH)
            {
                kontrola.Params.SetDateTime(bm.CAS_KONTROLY2, system.DateTime.Now);
            }
            // This branch is chosen by LockID, not by Name, so every item locked to CAS_KONTROLY2
            // opens the date edit with the bm.PG4Text1 text.
            if (item.LockID == bm.CAS_KONTROLY2)
            {
                r9XX.XDate(kontrola, item.LockID, bm.PG4Text1);
            }
            if (item.Name == bm.CHECK_CAS_KONTROLY2)
            {
                r9XX.XDateClear(kontrola, bm.CAS_KONTROLY2);
            }
            // Inspector texts go through XTextDB with userChanged by ref, so a change is picked up
            // by r9XX.UpdateUser on the rebuild.
            if (item.Name == bm.ZUzivatel)
            {
                rXXX.XTextDB(appInfo, kontrolor, item.Name, ref userChanged);
            }
            // Plain text fields of kontrola are edited under their own item name, the same key the
            // Update* methods read back.
            if (item.Name == bm.SILNICEDO)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == bm.KONTROLAZBOZI)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == bm.SILNICEOD)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == bm.KONTROLAOSOBY)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == bm.KM)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == bm.HODINY)
            {
                rXXX.XText(kontrola, item.Name);
            }
            // The side text is stored on the car under POSTRANNI_TEXT rather than under the item
            // name, and carChanged is raised through ref.
            if (item.Name == bm.POSTRANNI)
            {
                rXXX.XTextDB(appInfo, car, bm.POSTRANNI_TEXT, ref carChanged);
            }
            if (item.Name == bm.LIST)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == bm.LIST2)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == bm.LIST3)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == bm.LIST4)
            {
                rXXX.XText(kontrola, item.Name);
            }
            // Goods and passenger selections exclude each other; the suffix for the rebuild at the
            // end of this call follows from the pair set here.
            if (item.Name == bm.FIR_ZBOZI)
            {
                kontrola.FIR_ZBOZI_BOOL = true;
                kontrola.FIR_OSOBY_BOOL = false;
            }
            if (item.Name == bm.FIR_OSOBY)
            {
                kontrola.FIR_OSOBY_BOOL = true;
                kontrola.FIR_ZBOZI_BOOL = false;
            }
            if (item.Name == bm.FIR_VVM)
            {
                // After the combo, a stored value equal to the domestic label sets domestic only;
                // any other value, including an empty one, sets international only.
                r9XX.XCombo(kontrola, item.Name, new string[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni });

                if (kontrola.Params.GetString(bm.FIR_VVM) == REPLNG.DopVnitrostatni)
                {
                    kontrola.FIR_VNITROSTATNI_BOOL = true;
                    kontrola.FIR_MEZINARODNI_BOOL = false;
                }
                else
                {
                    kontrola.FIR_MEZINARODNI_BOOL = true;
                    kontrola.FIR_VNITROSTATNI_BOOL = false;
                }
            }
            if (item.Name == bm.FIR_CV)
            {
                // A stored value equal to the own label writes FIR_VLASTNI_TXT and FIR_CIZI_TXT as
                // they are; any other value writes the two texts swapped.
                r9XX.XCombo(kontrola, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi});

                if (kontrola.Params.GetString(bm.FIR_CV) == REPLNG.DopVlastni)
                {
                    kontrola.FIR_VLASTNI = bm.FIR_VLASTNI_TXT;
                    kontrola.FIR_CIZI = bm.FIR_CIZI_TXT;
                }
                else
                {
                    kontrola.FIR_VLASTNI = bm.FIR_CIZI_TXT;
                    kontrola.FIR_CIZI = bm.FIR_VLASTNI_TXT;
                }
            }
            // Both combos offer their fixed strings, and the stored result is read back by
            // UpdateReport and UpdateTraffic.
            if (item.Name == bm.CHOICE_NEPOUZIT)
            {
                r9XX.XCombo(kontrola, item.Name, new string[] { bm.CHOICE_NEPOUZIT_STRING1, bm.CHOICE_NEPOUZIT_STRING2, bm.CHOICE_NEPOUZIT_STRING3, bm.CHOICE_NEPOUZIT_STRING4});
            }
            if (item.Name == bm.PDOPRAVCE_VD)
            {
                r9XX.XCombo(kontrola, item.Name, new string[] { bm.CHOICE_FIRMA_STRING1, bm.CHOICE_FIRMA_STRING2 });
            }

            // Each checkbox item is handed to rXXX.XCheck under its own name, the key that
            // r9XX.SetValue reads when the page is redrawn.
            if (item.Name == bm.BRZDOVASOUS)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.Checkbox3)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.PRSKRVOZIDLE)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.VOZIDLO_OSOBNEPOUZITK1)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.Checkbox2)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.CASOVEUS)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICESPACENE)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.TLACJ)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.LICESPACENE)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SKRZVOZIDLE)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.BEZPSILNICE)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.LICESCHCETVRTA)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.OZ)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.V_V)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.V_CIZICH)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.V_ZJEVNZNAKY)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.V_NEZJEVNZNAKY)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.V_STANSKUP)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.V_STANSKUO)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.V_SMLOUVY)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.KAMERASA)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.KAMK)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.KAMO)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.KAMI)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.KAMV)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.KAMN)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.KAMU)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.KAM1)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.KAM2)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.KAM3)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICESEPRVNICH)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICEKTV)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICENEPROJEL)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICEUCHET)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICENAVADI)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICESPN)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE11)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE11L)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE_DALSIK)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE_K1)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE_K2)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE_ERK)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE_K3)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SEPRVNICH)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE_KTV)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE_K4)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE_ZMENA)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE_VZNIK)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE_SPN)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.MIMORADNEBEZP)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.CESTAVSLOUPKU)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.OBRANAROZVOZE)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.CESTANENI)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICEDT)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE1)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE2)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE3)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE4)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.MVOZIDLA)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE5)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE6)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE7)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE8)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE9)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE10L)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE10P)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE12)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE12L)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.SILNICE12P)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            // Notes and the two page-four texts are edited on kontrolaRidici, where UpdateCheckPG2
            // reads them.
            if (item.Name == bm.PGPOZNAMKY)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.PG4DZ)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.PG4POLD)
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            if (item.Name == bm.UNK)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            // The help and delete items edit or remove the bm.ZRidic text of the inspector rather
            // than a text under their own name, and raise userChanged through ref.
            if (item.Name == bm.HELP_PG1)
            {
                rXXX.XTextDB(appInfo, kontrolor, bm.ZRidic, ref userChanged);
            }
            if (item.Name == bm.ITEMDELETE1)
            {
                r9XX.ItemDeleteDB(appInfo, kontrolor, bm.ZRidic, ref userChanged);
            }
            // The second text and its delete item use bm.PG2UNK as their shared key.
            if (item.Name == bm.PG2UNK)
            {
                rXXX.XTextDB(appInfo, kontrolor, item.Name, ref userChanged);
            }
            if (item.Name == bm.ITEMDELETE2)
            {
                r9XX.ItemDeleteDB(appInfo, kontrolor, bm.PG2UNK, ref userChanged);
            }
            // Opens a modal preview of a separate r934UNKAct report built from the same inputs and
            // a temporary CSV file; the using statement disposes the dialog once it closes.
            if (item.Name == bm.PG4UNK)
            {
                using (frmbbReportPreview dlgPreview = new frmbbReportPreview(new r934UNKAct(appInfo, kontrola, kontrolaRidici, dataRidic), bbStorage.TemporaryCSVFile))
                dlgPreview.ShowDialog();
            }

            // Each help item shows its fixed text and sets helpShown through ref, which cancels
            // this call's rebuild.
            if (item.Name == bm.HELPPG4)
            {
                rXXX.XHelp(bm.PG4Text2, ref helpShown);
            }
            if (item.Name == bm.PG4TXT)
            {
                rXXX.XHelp(bm.PG4Text3, ref helpShown);
            }
            if (item.Name == bm.PG2END)
            {
                rXXX.XHelp(bm.PG4Text4, ref helpShown);
            }
            if (item.Name == bm.PG3HELP)
            {
                rXXX.XHelp(bm.PG4Text5, ref helpShown);
            }
            // Items locked to bm.HELPID show their LockID as the help key.
            if (item.LockID == bm.HELPID)
            {
                rXXX.XHelp(item.LockID, ref helpShown);
            }
            // A shown help resets the flag instead of rebuilding, so the next click rebuilds
            // normally.
            if (helpShown == false)
            {
            UpdateReport();
            }
            else
            {
            helpShown = false;
            }
        }
    }
}
