/*
 * Builds an editable report document for one control of one driver and keeps it in step with the
 * records behind it. MakeReport stores the incoming parameters, loads a fresh template and loads
 * the protocol user, the participant users, the co-driver, the car and the trailer through a
 * single database commander. It then seeds first-run text once per driver and calls UpdateReport.
 * UpdateReport reloads any cached co-driver, car or trailer that went stale, clears the page and
 * rebuilds every block and value. Many sections take one of two layouts depending on correcttext.
 * ActiveItemClicked turns a click on a named item into an edit of the control, driver, car or user
 * record, or raises a report event, and then runs UpdateReport again unless a help action was
 * handled. The f-prefixed fields and change flags are the shared state: clicks set them and
 * UpdateReport reads them.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using Fmt = lornerex.Welmerio.Reports.Fmt;

using lornerex.DBII;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.AetrIII.Core;

using static lornerex.Welmerio.Reports.milaBexReportParams;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report class that overrides the base report's identity properties, the language check,
    /// MakeReport and the click handler; all rendering goes through the inherited AddBlock,
    /// SetValue and Pages members and through the r9XX and rXXX helpers.
    /// </summary>
    public class r1033POL : milaBexReport
    {
        #region Fields...

        /// <summary>
        /// Layout switch and block-name suffix, recomputed at the start of every UpdateReport from
        /// the control's FIR_OSOBY_BOOL and FIR_ZBOZI_BOOL flags. An empty value selects one layout
        /// and a non-empty value selects the other. UpdateTraffic, UpdateCar, UpdateCheckPG1,
        /// UpdateCheckPG2 and the click handler all branch on it, so they only see a current value
        /// when they run after it is set in UpdateReport.
        /// </summary>
        private string correcttext = string.Empty;

        /// <summary>
        /// Application info taken from the report parameters; its Database creates the commander in
        /// MakeReport, and it is passed to every helper call that writes back to the database.
        /// </summary>
        private bbDBAppInfo fFinfo;
        /// <summary>
        /// Starts as a new instance so the field is never null before MakeReport replaces it with
        /// the user loaded by the control's ID_UZIVATEL.
        /// </summary>
        private bbUZIVATEL fUser = new bbUZIVATEL();
        
        /// <summary>
        /// The control record. Its FIR_* flags and Params store most of the form's choices and
        /// texts, and the click handler writes to them directly.
        /// </summary>
        private bbKONTROLA fControl;

        /// <summary>
        /// The driver record from the parameters. Its current co-driver, car and trailer ids are
        /// compared with the cached ids on every UpdateReport, and its Params hold the checkbox and
        /// text values of the checklist sections.
        /// </summary>
        private bbKONTROLARIDICI fDriver;
        /// <summary>
        /// Co-driver, car and trailer loaded from the driver; each can be null, and the Update*
        /// methods render a null record as blank, hidden items.
        /// </summary>
        private bbKONTROLARIDICI fCoDriver;
        private bbKONTROLAVOZIDLA fCar;
        private bbKONTROLAVOZIDLA fTrailer;

        /// <summary>
        /// Driver data whose Aetr messages are filtered to the driver's time window in
        /// UpdateReport.
        /// </summary>
        private bbDataIVRidic fData;

        private milaBexReportParams fParams;

        /// <summary>
        /// Participant users of this control, loaded by control id and user id. Each element adds
        /// one participant block near the end of the document.
        /// </summary>
        private bbKONTROLAUZIVATEL[] fKUser;
        /// <summary>
        /// User record loaded by r9XX.LoadUser for the control. Its Params supply the CDRIVERNAME
        /// label, the user and personal-number items, and the texts edited by the CPROTOKOLANT,
        /// ONINO, CDELS and sig2 clicks.
        /// </summary>
        private bbKONTROLAUZIVATEL fProtocolkaOni;

        /// <summary>
        /// Set by reference in the help and XSet calls of the click handler. While it is true, that
        /// click skips the rebuild, and the flag is then reset to false.
        /// </summary>
        private bool helpChange = false;

        /// <summary>
        /// Ids of the co-driver, car and trailer that are currently cached, filled by reference in
        /// the MakeReport loads. UpdateReport compares them with the driver's ID_KSPOLUJEZDEC,
        /// ID_KVOZIDLO and ID_KPRIVES to detect that the driver now points at another record.
        /// </summary>
        private long fIDKSPolujezdec = 0;
        private long fIDKVozidlo = 0;
        private long fIDKPrives = 0;

        /// <summary>
        /// Reload requests. The co-driver, car and trailer flags are set by clicks on their items
        /// or by date and text edits. The user flag is set by first-run init and user edits. Each
        /// flag is passed by reference to the matching update helper.
        /// </summary>
        private bool fCoDriverChange = false;
        private bool fCarChange = false;
        private bool fTrailerChange = false;
        private bool fKUserChange = false;

        /// <summary>
        /// Passed by reference, together with fAetrResults, to rXXX.PrepareNorms on each rebuild.
        /// </summary>
        private AetrResult fHrLim;


        /// <summary>
        /// Created up front so the first PrepareNorms call receives an existing results object.
        /// </summary>
        private AetrResults fAetrResults = new AetrResults();

        #endregion

        #region Constructors...

        /// <summary>
        /// Runs only the base constructor; the template is loaded later, when MakeReport calls
        /// MadeReport.
        /// </summary>
        public r1033POL() : base() { }

        /// <summary>
        /// Loads and localizes the template at construction, so the report has a document before
        /// MakeReport is called.
        /// </summary>
        public r1033POL(bbLng lng)
        {
           
            MadeReport();

        }


        #endregion Constructors...

        #region Template&Language management...

        /// <summary>
        /// Replaces Template with a new copy loaded from the resource and localizes it for this
        /// report type. MakeReport calls this before any values are set, so each MakeReport starts
        /// from the template's own contents.
        /// </summary>
        private void MadeReport()
        {
            this.Template = bbReportItemDocument.LoadFromResource(REP.r1033POLTemplate);
            this.Template.Localize(this.GetType());
        }

        #endregion Template&Language management...

        #region Overrided methods...

        /// <summary>
        /// The id also serves as a prefix of the first-run key that MakeReport stores in the
        /// driver's Params, so the marker is kept per report.
        /// </summary>
        public override string ReportID
        {
            get { return a.bm.ID1033(); }
        }

        public override string ReportName
        {
            get { return REPLNG.strpolicejnikontrola; }
        }

        public override string ReportDescription
        {
            get { return string.Empty; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpPCR(); }
        }

        /// <summary>
        /// The report is offered to a single work group.
        /// </summary>
        public override string[] WorkGroups
        {
            get { return new[] { a.bm.ZAMESTNANEC() }; }
        }

        public override Image ReportIcon
        {
            get { return IMG.ReportIcon; }
        }

        /// <summary>
        /// Enabled for exactly one language code; every other code returns false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == a.bm.CLANGUAGECZ();
        }

        /// <summary>
        /// The four parameter kinds listed here are the ones MakeReport reads: Info, Kontrola,
        /// KontrolaRidici and DataDriver.
        /// </summary>
        public override ReportParamType[] RequiredParams
        {
            get { return new[] { ReportParamType.AppInfo, ReportParamType.Kontrola, ReportParamType.KontrolaRidici, ReportParamType.DataRidic }; }
        }

        /// <summary>
        /// Requires non-null Info, Kontrola and KontrolaRidici: the control's ids, the driver and
        /// the driver's Params are all used without null checks. The order matters. The template
        /// must exist before UpdateReport sets values, the ref ids must be filled before
        /// UpdateReport compares them, and first-run text must be written before the first render
        /// reads it.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            fFinfo = reportparams.Info;
            fControl = reportparams.Kontrola;

            fData = reportparams.DataDriver;
            fDriver = reportparams.KontrolaRidici;
            fParams = reportparams;
            
            // Reloads the template, so values left from an earlier MakeReport on this instance are
            // dropped.
            MadeReport();


            // All loads share one commander, and the using block disposes it even if a load
            // throws.
            using (bbDBCommander c = fFinfo.Database.CreateCommander())
            {
                fUser = bbUZIVATEL.LoadByID(c, fControl.ID_UZIVATEL);

                fProtocolkaOni = r9XX.LoadUser(c, fControl);

                // Returns an array that UpdateReport iterates via Length and foreach.
                fKUser = bbKONTROLAUZIVATEL.Load(c, fControl.ID_KONTROLA, fControl.ID_UZIVATEL);

                // The ref argument receives the id of the co-driver that was loaded. UpdateReport
                // later compares it with fDriver.ID_KSPOLUJEZDEC to decide whether to reload; the
                // car and trailer loads below work the same way.
                fCoDriver = r9XX.LoadCoDriver(c, fDriver, ref fIDKSPolujezdec);
          
                fCar = r9XX.LoadCar(c, fDriver, ref fIDKVozidlo);
                fTrailer = r9XX.LoadTrailer(c, fDriver, ref fIDKPrives);

            }

            // First-run gate: the key is ReportID followed by the AFIRSET constant. While the
            // stored string is empty, FirstInitText seeds the two named user texts and may raise
            // fKUserChange. The marker is then set to AYES, so later MakeReport calls for the same
            // driver Params skip the seeding.
            if (fDriver.Params.GetString(ReportID + a.bm.AFIRSET()) == string.Empty)
            {
                r9XX.FirstInitText(fFinfo, fControl, fProtocolkaOni, new[] { a.bm.NAZEVPROTOKOLANTAONI(), a.bm.CDRIVERNAME() }, ref fKUserChange);

                fDriver.Params.SetString(ReportID + a.bm.AFIRSET(), a.bm.AYES());
            }

            // Renders the document. Because the seeding may have set fKUserChange, the first thing
            // UpdateReport does is push the user changes.
            UpdateReport();

        }

        /// <summary>
        /// Rebuild of the whole document, in four steps: sync changed records, clear the page,
        /// choose the layout variant, then add blocks in order and fill their values. It runs after
        /// MakeReport and after each click that is not a help click.
        /// </summary>
        public void UpdateReport()
        {

            // Pending user edits are handled before anything reads fProtocolkaOni for display.
            if (fKUserChange)
            {
                r9XX.UpdateUser(fFinfo, ref fProtocolkaOni, ref fKUserChange);
            }

            // Two triggers per related record. First, an id mismatch means the driver now
            // references a different co-driver; for example, a cached id of 5 against a driver id
            // of 7 reloads. Second, a raised change flag means the cached record was edited. The
            // second check runs after the first and is skipped when no co-driver is cached.
            if (fIDKSPolujezdec != fDriver.ID_KSPOLUJEZDEC)
            {
                r9XX.UpdateCoDriver(fFinfo, fDriver, ref fCoDriver, ref fIDKSPolujezdec, ref fCoDriverChange);
            }
            if (fCoDriverChange && fCoDriver != null)
            {
                r9XX.UpdateCoDriver(fFinfo, fDriver, ref fCoDriver, ref fIDKSPolujezdec, ref fCoDriverChange);
            }

            // Same two-trigger sync for the car, driven by fIDKVozidlo and fCarChange.
            if (fIDKVozidlo != fDriver.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(fFinfo, fDriver, ref fCar, ref fIDKVozidlo, ref fCarChange);
            }
            if (fCarChange && fCar != null)
            {
                r9XX.UpdateCar(fFinfo, fDriver, ref fCar, ref fIDKVozidlo, ref fCarChange);
            }

            // Same two-trigger sync for the trailer, driven by fIDKPrives and fTrailerChange.
            if (fIDKPrives != fDriver.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(fFinfo, fDriver, ref fTrailer, ref fIDKPrives, ref fTrailerChange);
            }
            if (fTrailerChange && fTrailer != null)
            {
                r9XX.UpdateTrailer(fFinfo, fDriver, ref fTrailer, ref fIDKPrives, ref fTrailerChange);
            }


            // Empties the document so the AddBlock calls below build it from scratch. A value set
            // before this line would be lost.
            Pages.ClearDocument();


            // The goods flag wins over the persons flag. Persons only gives mcoper, goods set
            // gives empty whatever the persons flag holds, and neither gives empty. The clicks on
            // CGTINCOLT and CGTEXTCOLT keep the two flags exclusive.
            if (fControl.FIR_OSOBY_BOOL)
            {
                correcttext = a.bm.mcoper();
            }
            else { correcttext = string.Empty; }
            if (fControl.FIR_ZBOZI_BOOL) 
            {
                correcttext = string.Empty;   
            }

            // The main block name carries the suffix, so the layout variant picks which block is
            // added. All following section updates fill items in it.
            AddBlock(a.bm.BMAIN() + correcttext);
            UpdateTraffic();
            UpdateFirm();
            UpdateDriver();

            UpdateCoDriver();

            UpdateKon();


            UpdateCar();

            UpdateTrailer();


            // ZAKON DPP OD 09 001

            rXXX.PrepareNorms(this, fData, fDriver, ref fHrLim, ref fAetrResults);


            // Both message sets are limited to the driver's CAS_OD to CAS_DO window. The first
            // comes from the message list alone and the second from the whole Aetr object. They
            // drive the automatic checkbox states below.
            AetrMessages forOnce = rXXX.GetMessOnce(fData.Aetr.Messages, fDriver.CAS_OD, fDriver.CAS_DO);
            AetrMessages forOnceUser = rXXX.GetMessOnceUser(fData.Aetr, fDriver.CAS_OD, fDriver.CAS_DO);
            
            r9XX.UpdateCheckboxs(this, forOnce, fDriver, correcttext);

            r9XX.UpdateCbxByMessUser(this, forOnceUser, fDriver, correcttext);

            // ZAKON DPP OD 09 002

            UpdateCheckPG1();

            // Z8XXX4 is filled in both layouts. Z8XXX3 and Z8XXX5 are filled here only in the
            // empty layout; the other layout fills them after the question block is added.
            r9XX.SetValue(this, fDriver, new[] { a.bm.Z8XXX4OBJ() });

            if (correcttext == String.Empty)
            { 
                r9XX.SetValue(this, fDriver, new[] { a.bm.Z8XXX3OBJ(), a.bm.Z8XXX5OBJ() }); 
            }

            // SPECIFIC

            if (correcttext == string.Empty)
            {
                // Empty layout: shows the stored control type text and fills the trailer items a
                // second time.
                SetValue(a.bm.KCONTROLTYPE(), a.bm.PLABEL(), fControl.Params.GetString(a.bm.KCONTROLTYPE()));

                UpdateTrailer();

            }
            else
            {
                // Non-empty layout: fills three control items, and the COMC label only when a
                // value is stored, so the template's default text stays otherwise.
                r9XX.SetValue(this, fControl, new[] { a.bm.PTEXT(), a.bm.PCHECK(), a.bm.COM() });  
                if (fControl.Params.GetString(a.bm.COMC()) != string.Empty) 
                {
                    SetValue(a.bm.COMC(), a.bm.PLABEL(), fControl.Params.GetString(a.bm.COMC()));
                }
            }

            // The question block is also chosen by the suffix, and the driver values after it go
            // into that block.
            AddBlock(a.bm.BQUEST() + correcttext);

            r9XX.SetValue(this, fDriver, new[] { a.bm.Z8XXX9OBJ(), a.bm.Z8XXX6OBJ(), a.bm.Z8XXX7OBJ(), a.bm.Z8XXX2OBJ(), a.bm.Z8XXX1OBJ(), a.bm.Z8XXX8OBJ(), a.bm.Z8XXX10OBJ(), a.bm.Z8XXX23OBJ(), a.bm.Z8XXX24OBJ(), a.bm.Z8XXX12OBJ() });
            if (correcttext != string.Empty)
            {
                // Extra question items that exist only in the non-empty layout.
                r9XX.SetValue(this, fDriver, new[] { a.bm.Z8XXX3OBJ(), a.bm.Z8XXX5OBJ(), a.bm.Z8XXX14OBJ(), a.bm.Z8XXX13OBJ() });
            } 

            UpdateCheckPG2();

            // Problem text is taken from the control's Params, whether or not it is empty.
            SetValue(a.bm.CDRIVERPROBLEM(), a.bm.PLABEL(), fControl.Params.GetString(a.bm.CDRIVERPROBLEM()));

            // Signature-side user name and personal number both come from the protocol user
            // record.
            r9XX.UserSet(this, fProtocolkaOni);

            r9XX.UserPersNumberSet(this, fProtocolkaOni);

            // A stored value equal to DateTime.MinValue counts as not set. The label then shows
            // the control's CAS as a local short date and the visibility item is false. A stored
            // date is shown as is, with visibility true.
            if (fControl.Params.GetDateTime(a.bm.CBUTTONPTIME()) == DateTime.MinValue)
            {
                SetValue(a.bm.CBUTTONPTIME(), a.bm.PLABEL(), fControl.CAS.ToLocalTime().ToShortDateString());
                SetValue(a.bm.CBUTTONPTIME_VISIBLE(), a.bm.VISIBLE(), false);
            }
            else
            {
                SetValue(a.bm.CBUTTONPTIME(), a.bm.PLABEL(), fControl.Params.GetDateTime(a.bm.CBUTTONPTIME()).ToShortDateString());
                SetValue(a.bm.CBUTTONPTIME_VISIBLE(), a.bm.VISIBLE(), true);
            }

            // PARTICIPANT

            if (fKUser.Length > 0)
            {
                // One participant block per loaded user, each followed by that user's name and
                // personal number. With no participants, no such block is added.
                foreach (var kuser in fKUser)
                {
                    AddBlock(a.bm.CARESENSTETION());
                    SetValue(a.bm.CARESENSTETIONNAME(), a.bm.PLABEL(), kuser.STR_KONTROLAKONTROLAUZIVATEL);
                    SetValue(a.bm.CKPNO(), a.bm.PLABEL(), kuser.OSOBNICISLO);
                }
            }

            // Signature and background blocks come last, after every participant block.
            AddBlock(a.bm.BSIGN());
            AddBlock(a.bm.BBACKGROUND());
            
            // The driver object name overrides the template text only when one is stored.
            if (fDriver.Params.GetString(a.bm.CDRIVEROBJNAZEV()) != string.Empty)
            {
                SetValue(a.bm.CDRIVEROBJNAZEV(), a.bm.PLABEL(), fDriver.Params.GetString(a.bm.CDRIVEROBJNAZEV()));
            }
        }

        /// <summary>
        /// Fills the traffic-type and ownership labels from the control's flags and stored combo
        /// texts.
        /// </summary>
        public void UpdateTraffic()
        {
            // The four cases of the domestic and international flags are disjoint, and together
            // they cover every combination, so the label is always set. Both true shows the
            // combined constant. One true shows its own text. Both false shows the stored combo
            // text or, if none is stored, the combined constant.
            if (fControl.FIR_VNITROSTATNI_BOOL && fControl.FIR_MEZINARODNI_BOOL)
            {
                SetValue(a.bm.CMEZINARODNIVNITROSTATNIOBJ(), a.bm.PLABEL(), a.bm.BVNITROSTATNIMEZINARODNI()); 
            }
        
            if (fControl.FIR_VNITROSTATNI_BOOL && !fControl.FIR_MEZINARODNI_BOOL)
            {
                SetValue(a.bm.CMEZINARODNIVNITROSTATNIOBJ(), a.bm.PLABEL(), REPLNG.DopVnitrostatni);
            }

            if (!fControl.FIR_VNITROSTATNI_BOOL && fControl.FIR_MEZINARODNI_BOOL)
            {
                SetValue(a.bm.CMEZINARODNIVNITROSTATNIOBJ(), a.bm.PLABEL(), REPLNG.DopMezinarodni);
            }

            if (!fControl.FIR_VNITROSTATNI_BOOL && !fControl.FIR_MEZINARODNI_BOOL)
            {
                
                if (fControl.Params.GetString(a.bm.CMEZINARODNIVNITROSTATNIOBJ()) == string.Empty)
                {
                    SetValue(a.bm.CMEZINARODNIVNITROSTATNIOBJ(), a.bm.PLABEL(), a.bm.BVNITROSTATNIMEZINARODNI());   
                }
                else
                {
                    SetValue(a.bm.CMEZINARODNIVNITROSTATNIOBJ(), a.bm.PLABEL(), fControl.Params.GetString(a.bm.CMEZINARODNIVNITROSTATNIOBJ()));
                }

                
                
            }


            // Exactly one ownership flag set gives that single text in both layouts. The
            // both-false and both-true cases are handled below per layout, so every combination
            // sets the label.
            if (fControl.FIR_VLASTNI_BOOL && !fControl.FIR_CIZI_BOOL)
            {
                SetValue(a.bm.CCIZIVLASTNIOBJ(), a.bm.PLABEL(), REPLNG.DopVlastni);
            }

            if (!fControl.FIR_VLASTNI_BOOL && fControl.FIR_CIZI_BOOL)
            {
                SetValue(a.bm.CCIZIVLASTNIOBJ(), a.bm.PLABEL(), REPLNG.DopCizi);
            }

            // Empty layout, both false: shows the stored text or a default joined with ASLOMITKO
            // and suffixed with ARVACNORMA. Both true shows the stored text even when it is empty.
            if (correcttext == string.Empty)
            {
                if (!fControl.FIR_VLASTNI_BOOL && !fControl.FIR_CIZI_BOOL)
                {
                    if (fControl.Params.GetString(a.bm.CCIZIVLASTNIOBJ()) == string.Empty)
                    {
                        SetValue(a.bm.CCIZIVLASTNIOBJ(), a.bm.PLABEL(), REPLNG.DopVlastni + a.bm.ASLOMITKO() + REPLNG.DopCizi + a.bm.ARVACNORMA());
                    }
                    else
                    {
                        SetValue(a.bm.CCIZIVLASTNIOBJ(), a.bm.PLABEL(), fControl.Params.GetString(a.bm.CCIZIVLASTNIOBJ()));
                    }
                }

                if (fControl.FIR_VLASTNI_BOOL && fControl.FIR_CIZI_BOOL)
                {
                    SetValue(a.bm.CCIZIVLASTNIOBJ(), a.bm.PLABEL(), fControl.Params.GetString(a.bm.CCIZIVLASTNIOBJ()));
                }
            }
            else
            {
                // Non-empty layout: both false and both true show the same joined pair without the
                // suffix, and stored text is not used.
                if (!fControl.FIR_VLASTNI_BOOL && !fControl.FIR_CIZI_BOOL)
                {
                    SetValue(a.bm.CCIZIVLASTNIOBJ(), a.bm.PLABEL(), REPLNG.DopVlastni + a.bm.ASLOMITKO() + REPLNG.DopCizi);
                }

                if (fControl.FIR_VLASTNI_BOOL && fControl.FIR_CIZI_BOOL)
                {
                    SetValue(a.bm.CCIZIVLASTNIOBJ(), a.bm.PLABEL(), REPLNG.DopVlastni + a.bm.ASLOMITKO() + REPLNG.DopCizi);
                }

            }

            // The object name replaces the template text only when a value is stored.
            if (fControl.Params.GetString(a.bm.COBJNAZEV()) != string.Empty)
            {
                SetValue(a.bm.COBJNAZEV(), a.bm.PLABEL(), fControl.Params.GetString(a.bm.COBJNAZEV()));
            }
        }

        /// <summary>
        /// Fills firm name, address, company number and state. The address table gets street, city
        /// and postal code in that order.
        /// </summary>
        public void UpdateFirm()
        {
            SetValue(a.bm.CFRMA(), a.bm.PLABEL(), fControl.FRM_NAZEV);

            r9XX.SetValueTable(this, a.bm.BFIRMADR(), new[] { fControl.FRM_ULICE, fControl.FRM_MESTO, fControl.FRM_PSC });
            r9XX.SetValueTable(this, a.bm.CFIRMICO(), fControl.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, a.bm.BFIRMSTAT(), fControl.FRM_STAT_STR);
        }

        /// <summary>
        /// Name is first name, surname and note joined with the AKV1 separator. When there is no
        /// driver, the same items are blanked, so no values from an earlier render remain.
        /// </summary>
        public void UpdateDriver()
        {
            if (fDriver != null)
            {

                SetValue(a.bm.CDRIVERNAME_OLD(), a.bm.PLABEL(), fDriver.JMENO + a.bm.AKV1() + fDriver.PRIJMENI + a.bm.AKV1() + fDriver.PRIPIS);
                r9XX.SetValueTable(this, a.bm.CDRIVERADR(), new[] { fDriver.ULICE, fDriver.MESTO, fDriver.PSC });
                r9XX.SetValueTable(this, a.bm.CDRIVERSTAT(), fDriver.STR_STAT);
                r9XX.SetValueTable(this, a.bm.NOLDCARD(), fDriver.CISLO_RP);
                r9XX.SetValueTable(this, a.bm.CDRIVERBD(), fDriver.DATNAROZ);
            }
            else
            {
                SetValue(a.bm.CDRIVERNAME_OLD(), a.bm.PLABEL(), string.Empty);
                r9XX.SetValueEmpty(this, new[] { a.bm.CDRIVERADR(), a.bm.CDRIVERSTAT(), a.bm.NOLDCARD() });
                SetValue(a.bm.CDRIVERBD(), a.bm.PLABEL(), string.Empty);
            }
        }

        /// <summary>
        /// Same layout as the driver section. A null co-driver, for example one absent at load
        /// time, blanks every co-driver item.
        /// </summary>
        public void UpdateCoDriver()
        {
            if (fCoDriver != null)
            {
                SetValue(a.bm.CCO(), a.bm.PLABEL(), fCoDriver.JMENO + a.bm.AKV1() + fCoDriver.PRIJMENI + a.bm.AKV1() + fCoDriver.PRIPIS);
                r9XX.SetValueTable(this, a.bm.BCOADR(), new[] { fCoDriver.ULICE, fCoDriver.MESTO, fCoDriver.PSC });
                r9XX.SetValueTable(this, a.bm.BCOSTAT(), fCoDriver.STR_STAT);
                r9XX.SetValueTable(this, a.bm.NCOCARD(), fCoDriver.CISLO_RP);
                r9XX.SetValueTable(this, a.bm.BCOBD(), fCoDriver.DATNAROZ);
            }
            else
            {
                SetValue(a.bm.CCO(), a.bm.PLABEL(), string.Empty);
                r9XX.SetValueEmpty(this, new[] { a.bm.BCOADR(), a.bm.BCOSTAT(), a.bm.NCOCARD() });
                SetValue(a.bm.BCOBD(), a.bm.PLABEL(), string.Empty);
            }
        }

        /// <summary>
        /// Fills protocol name, case number, firm registration, place, a stored hour and the
        /// control place and time span.
        /// </summary>
        public void UpdateKon()
        {
            SetValue(a.bm.CDRIVERNAME(), a.bm.PLABEL(), fProtocolkaOni.Params.GetString(a.bm.CDRIVERNAME())); 
            
            SetValue(a.bm.CORDERNO(), a.bm.PLABEL(), fControl.CJ);
            SetValue(a.bm.CFIRMREGN(), a.bm.PLABEL(), fControl.Params.GetString(a.bm.CFIRMREGN()));
            SetValue(a.bm.CPLACE(), a.bm.PLABEL(), fControl.Params.GetString(a.bm.CPLACE()));
            var d1 = fControl.Params.GetDateTime(a.bm.CCH());
            var d2 = fControl.Params.GetDateTime(a.bm.CCHH());

            // A stored CCHH equal to DateTime.MinValue means no hour was entered. Both labels are
            // then formatted from the control's CAS in local time with the AHH and AH formats, and
            // the visibility item is false. Otherwise the stored value is formatted as is and
            // shown; a click on CCHNOW stores local DateTime.Now there.
            if (fControl.Params.GetDateTime(a.bm.CCHH()) == DateTime.MinValue)
            {
                SetValue(a.bm.CCH(), a.bm.PLABEL(), fControl.CAS.ToLocalTime().ToString(a.bm.AHH()));
                SetValue(a.bm.CCHH(), a.bm.PLABEL(), fControl.CAS.ToLocalTime().ToString(a.bm.AH()));
                SetValue(a.bm.CCHH_VISIBLE(), a.bm.VISIBLE(), false);
            }
            else
            {
                SetValue(a.bm.CCH(), a.bm.PLABEL(), fControl.Params.GetDateTime(a.bm.CCHH()).ToString(a.bm.AHH()));
                SetValue(a.bm.CCHH(), a.bm.PLABEL(), fControl.Params.GetDateTime(a.bm.CCHH()).ToString(a.bm.AH()));
                SetValue(a.bm.CCHH_VISIBLE(), a.bm.VISIBLE(), true);
            }
                SetValue(a.bm.CCONTROLPLACE(), a.bm.PLABEL(), fControl.MISTO_KONTROLY);
                // Span text is the start time in local time with the APAUZASTART format, then
                // ATIMETO, then Fmt.GetCheckTo applied to the local end time.
                SetValue(a.bm.CCONTROLTIME(), a.bm.PLABEL(), fControl.CAS_OD.ToLocalTime().ToString(a.bm.APAUZASTART()) + a.bm.ATIMETO() + Fmt.GetCheckTo(fControl.CAS_DO.ToLocalTime()));
        }

        /// <summary>
        /// Fills the car's plate, make with type, state, in-service date or year, weight and
        /// tachograph. Items that exist only in the non-empty layout are written only then.
        /// </summary>
        public void UpdateCar()
        {
            if (fCar != null)
            {
                SetValue(a.bm.CSPZ(), a.bm.PLABEL(), fCar.SPZ);
                r9XX.SetValueTable(this, a.bm.BCARMARK(), fCar.ZNACKA + a.bm.AKV1() + fCar.TYP);
                r9XX.SetValueTable(this, a.bm.BCARSTATE(), fCar.STATEVID_STR);
                // A stored CPROVOZP date is shown as a short date and made visible. Otherwise the
                // manufacture year ROKVYR is shown and the visibility item is false.
                if (fCar.Params.GetDateTime(a.bm.CPROVOZP()) == DateTime.MinValue)
                {
                    SetValue(a.bm.CPROVOZ(), a.bm.PLABEL(), fCar.ROKVYR.ToString());
                    SetValue(a.bm.CPROVOZ_VISIBLE(), a.bm.VISIBLE(), false);
                }
                else
                {
                    SetValue(a.bm.CPROVOZ(), a.bm.PLABEL(), fCar.Params.GetDateTime(a.bm.CPROVOZP()).ToShortDateString());
                    SetValue(a.bm.CPROVOZ_VISIBLE(), a.bm.VISIBLE(), true);
                }

                r9XX.SetValueTable(this, a.bm.BCARWEIGHT(), fCar.HMOTNOST);
                r9XX.SetValueTable(this, a.bm.CSPZ_TACHOGRAPH(), fCar.STR_TACHOGRAF);
                // CTICCONN is written and shown only in the non-empty layout; its text comes from
                // the car's CTICCONN2OBJ param, which the CTICCONN click edits.
                if (correcttext != string.Empty) 
                {
                    SetValue(a.bm.CTICCONN(), a.bm.PLABEL(), fCar.Params.GetString(a.bm.CTICCONN2OBJ()).ToString());
                    SetValue(a.bm.CTICCONN(), a.bm.VISIBLE(), true);
                }
            }
            else
            {
                // No car: blanks the car items and hides both in-service items.
                SetValue(a.bm.CSPZ(), a.bm.PLABEL(), string.Empty);
                r9XX.SetValueEmpty(this, new[] { a.bm.BCARMARK(), a.bm.BCARSTATE(), a.bm.CPROVOZ(), a.bm.BCARWEIGHT() });
                r9XX.SetValueEmpty(this, a.bm.CSPZ_TACHOGRAPH());
                SetValue(a.bm.CPROVOZ(), a.bm.VISIBLE(), false);
                SetValue(a.bm.CPROVOZ_VISIBLE(), a.bm.VISIBLE(), false);
                if (correcttext != string.Empty)
                {
                    SetValue(a.bm.CTICCONN(), a.bm.PLABEL(), string.Empty);
                    SetValue(a.bm.CTICCONN(), a.bm.VISIBLE(), false);
                }
            }
        }

        /// <summary>
        /// Fills the trailer items. The construction-date item reads a date stored on the car,
        /// under CIRPT, not on the trailer; the CTCONSTRUCTIONY click writes that same car param.
        /// </summary>
        public void UpdateTrailer()
        {
            if (fTrailer != null)
            {
                SetValue(a.bm.CCSPZ(), a.bm.PLABEL(), fTrailer.SPZ);
                r9XX.SetValueTable(this, a.bm.BTRAILERSTATE(), fTrailer.STATEVID_STR);
                r9XX.SetValueTable(this, a.bm.BTRAILERWEIGHT(), fTrailer.HMOTNOST);
                // Make and type are passed separately and joined by the helper with the AKV1
                // separator.
                rXXX.SetValueTable(this, a.bm.BTRAILERMARK(), new[] { fTrailer.ZNACKA, fTrailer.TYP }, a.bm.AKV1());
                // The null-car test comes first, so the car's Params are never read without a car.
                // In that case, or with no stored CIRPT, the trailer's ROKVYR is shown and the
                // visibility item is false.
                if (fCar == null || fCar.Params.GetDateTime(a.bm.CIRPT()) == DateTime.MinValue)
                {
                    SetValue(a.bm.CTCONSTRUCTIONY(), a.bm.PLABEL(), fTrailer.ROKVYR.ToString());
                    SetValue(a.bm.CTCONSTRUCTIONY_VISIBLE(), a.bm.VISIBLE(), false);
                }
                else
                {
                    SetValue(a.bm.CTCONSTRUCTIONY(), a.bm.PLABEL(), fCar.Params.GetDateTime(a.bm.CIRPT()).ToShortDateString());
                    SetValue(a.bm.CTCONSTRUCTIONY_VISIBLE(), a.bm.VISIBLE(), true);
                }
            }
            else
            {
                // No trailer: blanks the trailer items and hides both construction items.
                SetValue(a.bm.CCSPZ(), a.bm.PLABEL(), string.Empty);
                r9XX.SetValueEmpty(this, new[] { a.bm.BTRAILERSTATE(), a.bm.BTRAILERWEIGHT(), a.bm.BTRAILERMARK(), a.bm.CTCONSTRUCTIONY() });
                SetValue(a.bm.CTCONSTRUCTIONY(), a.bm.VISIBLE(), false);
                SetValue(a.bm.CTCONSTRUCTIONY_VISIBLE(), a.bm.VISIBLE(), false);
            }
        }

        /// <summary>
        /// Copies the first checklist page from the driver's Params into the document. The first
        /// four groups are common, and the rest depend on the layout.
        /// </summary>
        public void UpdateCheckPG1()
        {
            r9XX.SetValue(this, fDriver, new[] { a.bm.NXX1OBJ(), a.bm.NXX2OBJ() });
            r9XX.SetValue(this, fDriver, new[] { a.bm.NXX3OBJ(), a.bm.NXX4OBJ(), a.bm.NXX5OBJ() });
            r9XX.SetValue(this, fDriver, new[] { a.bm.NXX6OBJ(), a.bm.NXX7OBJ(), a.bm.NXX8OBJ(), a.bm.NXX9OBJ(), a.bm.NXX10OBJ(), a.bm.NXX11OBJ(), a.bm.NXX12OBJ() });
            r9XX.SetValue(this, fDriver, new[] { a.bm.Z8XXX11OBJ(), a.bm.NXX13OBJ(), a.bm.NXX14OBJ(), a.bm.NXX15OBJ() });

            if (correcttext == string.Empty)
            {
                r9XX.SetValue(this, fDriver, new[] { a.bm.NXX16OBJ(), a.bm.NXX17OBJ(), a.bm.NXX18OBJ() });
                r9XX.SetValue(this, fDriver, new[] { a.bm.SXX1OBJ(), a.bm.SXX2OBJ(), a.bm.SXX3OBJ(), a.bm.SXX4OBJ(), a.bm.SXX5OBJ(), a.bm.SXX6OBJ(), a.bm.SXX7OBJ(), a.bm.SXX8OBJ(), a.bm.SXX9OBJ(), a.bm.SXX10OBJ(), a.bm.SWWW1OBJ(), a.bm.SWWW2OBJ(), a.bm.SWWW3OBJ(), a.bm.SWWW4OBJ(), a.bm.SWWW5OBJ(), a.bm.SWWW6OBJ(), a.bm.SWWW7OBJ(), a.bm.SWWW8OBJ(), a.bm.Z8XXX5OBJ() });
            }

            else
            {
                r9XX.SetValue(this, fDriver, new[] { a.bm.NXX19OBJ(), a.bm.Z8XXX11OBJ() });

                r9XX.SetValue(this, fDriver, new[] { a.bm.FX1OBJ(), a.bm.FX2OBJ(), a.bm.FX3OBJ(), a.bm.FX4OBJ(), a.bm.FX5OBJ(), a.bm.FX6OBJ(), a.bm.FX7OBJ(), a.bm.FX8OBJ(), a.bm.FX9OBJ(), a.bm.FX10OBJ(), a.bm.FX11OBJ(), a.bm.FX12OBJ(), a.bm.FX13OBJ(), a.bm.FX14OBJ() });
            }
        }
        /// <summary>
        /// Copies the second checklist page. The two free-text items are written only when
        /// non-empty, and the remaining groups depend on the layout.
        /// </summary>
        public void UpdateCheckPG2()
        {

            r9XX.SetValue(this, fDriver, new[] { a.bm.KXX1OBJ(), a.bm.KXX2OBJ() });
            r9XX.SetValue(this, fDriver, new[] { a.bm.K15XX1OBJ(), a.bm.K15XX2OBJ(), a.bm.K15XX3OBJ() });
            r9XX.SetValue(this, fDriver, new[] { a.bm.K15XX4OBJ() });

            if (fDriver.Params.GetString(a.bm.TR2XXX33TEXTBOXXX()) != string.Empty)
            {
                SetValue(a.bm.TR2XXX33TEXTBOXXX(), a.bm.PLABEL(), fDriver.Params.GetString(a.bm.TR2XXX33TEXTBOXXX()));
            }

            if (fDriver.Params.GetString(a.bm.S2XXXOBJ()) != string.Empty)
            {
                SetValue(a.bm.S2XXXOBJ(), a.bm.PLABEL(), fDriver.Params.GetString(a.bm.S2XXXOBJ()));
            }


            if (correcttext == string.Empty)
            {
                r9XX.SetValue(this, fDriver, new[] { a.bm.SXX11OBJ(), a.bm.SXX12OBJ() });
                r9XX.SetValue(this, fDriver, new[] { a.bm.KXX3OBJ() });
                r9XX.SetValue(this, fDriver, new[] { a.bm.SWWW9OBJ(), a.bm.SWWW10OBJ() });
                r9XX.SetValue(this, fDriver, new[] { a.bm.FX1OBJ(), a.bm.FX15OBJ(), a.bm.FX2OBJ(), a.bm.FX3OBJ(), a.bm.FX4OBJ() });
            }
            else
            {
                r9XX.SetValue(this, fDriver, new[] { a.bm.SXX1OBJ(), a.bm.SXX2OBJ(), a.bm.SXX3OBJ(), a.bm.SXX4OBJ(), a.bm.SXX5OBJ(), a.bm.SXX6OBJ(), a.bm.SXX7OBJ(), a.bm.SXX8OBJ(), a.bm.SXX9OBJ(), a.bm.SXX11OBJ(), a.bm.SXX12OBJ(), a.bm.SXX10OBJ(), a.bm.SWWW1OBJ(), a.bm.SWWW2OBJ(), a.bm.SWWW3OBJ(), a.bm.SWWW4OBJ(), a.bm.SWWW5OBJ(), a.bm.SWWW6OBJ(), a.bm.SWWW7OBJ(), a.bm.SWWW8OBJ(), a.bm.Z8XXX5OBJ() });
                r9XX.SetValue(this, fDriver, new[] { a.bm.KXX4OBJ() });
            }
        }

        /// <summary>
        /// Each branch compares the clicked item's Name, or in two places its LockID, with a
        /// constant. None of them uses else, so an item that matches several constants runs every
        /// matching branch. The final step rebuilds the document unless a help action set
        /// helpChange.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            
            #region FIRMA Click...

            // Firm and driver clicks only raise a report event and set no change flag, so the next
            // rebuild shows whatever those records hold in memory.
            if (item.Name == a.bm.CFRMA() || item.Name == a.bm.BFIRMADR())
            {
                DoReportEvent(a.bm.FIRMAUPDATE());
            }

            #endregion FIRMA Click...

            #region RIDIC Click...

            if (item.Name == a.bm.CDRIVERNAME_OLD() || item.Name == a.bm.NOLDCARD() || item.Name == a.bm.CDRIVERSTAT() || item.Name == a.bm.CDRIVERADR() || item.Name == a.bm.CDRIVERBD())
            {
                DoReportEvent(a.bm.DRIVEUPDATE());
            }

            #endregion RIDIC Click...

            #region POLUJEZDEC Click...

            // Besides the event, co-driver, car and trailer clicks raise their change flag.
            // UpdateReport then passes that record to its update helper on the same click's
            // rebuild.
            if (item.Name == a.bm.CCO() || item.Name == a.bm.NCOCARD() || item.Name == a.bm.BCOSTAT() || item.Name == a.bm.BCOADR() || item.Name == a.bm.BCOBD())
            {
                DoReportEvent(a.bm.POLUJEZDEUPDATE());
                fCoDriverChange = true;
            }

            #endregion POLUJEZDEC Click...

            #region VOZIDLO Click...

            if (item.Name == a.bm.CSPZ() || item.Name == a.bm.BCARSTATE() || item.Name == a.bm.BCARWEIGHT() || item.Name == a.bm.CSPZ_TACHOGRAPH() || item.Name == a.bm.BCARMARK())
            {
                DoReportEvent(a.bm.VEHICLEUPDATE());
                fCarChange = true;
            }

            #endregion VOZIDLO Click...

            #region PRIVES Click...

            if (item.Name == a.bm.CCSPZ() || item.Name == a.bm.BTRAILERSTATE() || item.Name == a.bm.BTRAILERWEIGHT() || item.Name == a.bm.BTRAILERMARK())
            {
                DoReportEvent(a.bm.PRIVESUPDATE());
                fTrailerChange = true;
            }

            #endregion PRIVES Click...

            #region KON Click...

            if (item.Name == a.bm.CCONTROLPLACE())
            {
                DoReportEvent(a.bm.KONPLACEUPDATE());
            }

            #endregion KON Click...

            #region KON DATE Click

            if (item.Name == a.bm.CORDERNO())
            {
                DoReportEvent(a.bm.KONNOUPDATE());
            }

            // Stores the current local time as the hour, which UpdateKon then shows and makes
            // visible.
            if (item.Name == a.bm.CCHNOW())
            {
                fControl.Params.SetDateTime(a.bm.CCHH(), DateTime.Now);
            }
            // Matched on LockID rather than Name, so any item locked to CCHH opens the hour edit.
            if (item.LockID == a.bm.CCHH())
            {
                r9XX.XDate(fControl, item.LockID, a.bm.ACHH());
            }
            // The visibility item doubles as a clear button: clearing the stored hour makes
            // UpdateKon fall back to the control time.
            if (item.Name == a.bm.CCHH_VISIBLE())
            {
                r9XX.XDateClear(fControl, a.bm.CCHH());
            }
            if (item.Name == a.bm.CDRIVERNAME())
            {
                rXXX.XTextDB(fFinfo, fProtocolkaOni, item.Name, ref fKUserChange);
            }

            #endregion KON DATE Click

            #region VOZIDLO DATE Click

            // The car date edits and clears write to the car's Params through the database helpers
            // and raise fCarChange. CIRPT is the date that UpdateTrailer shows for the trailer.
            if (item.Name == a.bm.CPROVOZ()) { rXXX.XDateDB(fFinfo, fCar, a.bm.CPROVOZP(), ref fCarChange); }
            if (item.Name == a.bm.CTCONSTRUCTIONY()) { rXXX.XDateDB(fFinfo, fCar, a.bm.CIRPT(), ref fCarChange); }

            if (item.Name == a.bm.CPROVOZ_VISIBLE()) { rXXX.XDateDBClear(fFinfo, fCar, a.bm.CPROVOZP(), ref fCarChange); }
            if (item.Name == a.bm.CTCONSTRUCTIONY_VISIBLE()) { rXXX.XDateDBClear(fFinfo, fCar, a.bm.CIRPT(), ref fCarChange); }


            #endregion VOZIDLO DATE Click

            #region FIRMA DATE Click

            // Plain text edits stored on the control's Params under the item's own name, which is
            // the key the render methods read back.
            if (item.Name == a.bm.CPLACE()) { rXXX.XText(fControl, item.Name); }
            if (item.Name == a.bm.KCONTROLTYPE()) { rXXX.XText(fControl, item.Name); }
            if (item.Name == a.bm.CFIRMREGN()) { rXXX.XText(fControl, item.Name); }
            if (item.Name == a.bm.PTEXT()) { rXXX.XText(fControl, item.Name); }
            if (item.Name == a.bm.PCHECK()) { rXXX.XText(fControl, item.Name); }
            if (item.Name == a.bm.COM()) { rXXX.XText(fControl, item.Name); }

            // Writes to the car under CTICCONN2OBJ, the key UpdateCar reads for the CTICCONN
            // label.
            if (item.Name == a.bm.CTICCONN()) { rXXX.XTextDB(fFinfo, fCar, a.bm.CTICCONN2OBJ(), ref fCarChange); }

            if (item.Name == a.bm.CNOTE1()) { rXXX.XText(fControl, item.Name); }
            if (item.Name == a.bm.CNOTE2()) { rXXX.XText(fControl, item.Name); }
            if (item.Name == a.bm.CNOTE3()) { rXXX.XText(fControl, item.Name); }
            if (item.Name == a.bm.CNOTE4()) { rXXX.XText(fControl, item.Name); }

            // These two clicks set the persons and goods flags as an exclusive pair, so the next
            // rebuild switches correcttext and with it the whole layout.
            if (item.Name == a.bm.CGTINCOLT())
            {
                fControl.FIR_ZBOZI_BOOL = true;
                fControl.FIR_OSOBY_BOOL = false;
            }

            if (item.Name == a.bm.CGTEXTCOLT())
            {
                fControl.FIR_OSOBY_BOOL = true;
                fControl.FIR_ZBOZI_BOOL = false;
            }
            // After the combo stores the chosen text, the flags are derived from it. Vnitrostatni
            // gives domestic true and international false. Mezinarodni gives the reverse. Anything
            // else, including the combined norm option, clears both, and UpdateTraffic then shows
            // the stored text.
            if (item.Name == a.bm.CMEZINARODNIVNITROSTATNIOBJ()) 
            {

                r9XX.XCombo(fControl, item.Name, new[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni, a.bm.BVNITROSTATNIMEZINARODNINORMA() });

                if (fControl.Params.GetString(a.bm.CMEZINARODNIVNITROSTATNIOBJ()) == REPLNG.DopVnitrostatni)
                {
                    fControl.FIR_VNITROSTATNI_BOOL = true;
                    fControl.FIR_MEZINARODNI_BOOL = false;
                }
                if (fControl.Params.GetString(a.bm.CMEZINARODNIVNITROSTATNIOBJ()) == REPLNG.DopMezinarodni)
                {
                    fControl.FIR_MEZINARODNI_BOOL = true;
                    fControl.FIR_VNITROSTATNI_BOOL = false;
                }
                if (fControl.Params.GetString(a.bm.CMEZINARODNIVNITROSTATNIOBJ()) != REPLNG.DopVnitrostatni && fControl.Params.GetString(a.bm.CMEZINARODNIVNITROSTATNIOBJ()) != REPLNG.DopMezinarodni)
                {
                    fControl.FIR_MEZINARODNI_BOOL = false;
                    fControl.FIR_VNITROSTATNI_BOOL = false;
                }
               
            }
            if (item.Name == a.bm.CCIZIVLASTNIOBJ()) 
            {

                // The empty layout offers a third norm option; the non-empty layout offers only
                // the two single choices.
                if (correcttext == string.Empty)
                {
                    r9XX.XCombo(fControl, item.Name, new[] { REPLNG.DopVlastni, REPLNG.DopCizi, a.bm.BCIZIVLASTNINORMA() });
                }
                else
                {
                    r9XX.XCombo(fControl, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi });
                }

                // The ownership flags are assigned the string constants BFIRMINTOP and AFIRMINLOF
                // rather than booleans, and the chosen text decides which flag gets which. Any
                // other text gives both flags AFIRMINLOF, the same result as neither choice.
                if (fControl.Params.GetString(a.bm.CCIZIVLASTNIOBJ()) == REPLNG.DopVlastni)
                {
                    fControl.FIR_VLASTNI = a.bm.BFIRMINTOP();
                    fControl.FIR_CIZI = a.bm.AFIRMINLOF();
                }
                if (fControl.Params.GetString(a.bm.CCIZIVLASTNIOBJ()) == REPLNG.DopCizi)
                {
                    fControl.FIR_VLASTNI = a.bm.AFIRMINLOF();
                    fControl.FIR_CIZI = a.bm.BFIRMINTOP();
                }
                if (fControl.Params.GetString(a.bm.CCIZIVLASTNIOBJ()) != REPLNG.DopCizi && fControl.Params.GetString(a.bm.CCIZIVLASTNIOBJ()) != REPLNG.DopVlastni)
                {
                    fControl.FIR_VLASTNI = a.bm.AFIRMINLOF();
                    fControl.FIR_CIZI = a.bm.AFIRMINLOF();
                }
               
            }
            // Combo choices saved on the control under the item's name and shown by the render
            // methods only when non-empty.
            if (item.Name == a.bm.COMC()) 
            { 
                r9XX.XCombo(fControl, item.Name, new[] { a.bm.COMC_TX1(), a.bm.COMC_TX2(), a.bm.COMC_TX3(), a.bm.COMC_TX4() }); 
            }
            if (item.Name == a.bm.COBJNAZEV()) 
            {
                r9XX.XCombo(fControl, item.Name, new[] { a.bm.COBJNAZEV_TX1(), a.bm.COBJNAZEV_TX2() });
            }

            #endregion FIRMA DATE Click

            #region DRIVERXX Click

            // Checklist toggles stored on the driver's Params under the item's name;
            // UpdateCheckPG1, UpdateCheckPG2 and UpdateReport read them back by the same names.
            if (item.Name == a.bm.NXX20OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX21OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX22OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX19OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX23OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            if (item.Name == a.bm.NXX1OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX2OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX3OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX4OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX5OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            if (item.Name == a.bm.NXX16OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX24OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX17OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX18OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            if (item.Name == a.bm.NXX6OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX7OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX8OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX9OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX10OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX11OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX12OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            if (item.Name == a.bm.Z8XXX11OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.Z8XXX4OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX13OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX14OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.NXX15OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            if (item.Name == a.bm.SXX1OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SXX2OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SXX3OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SXX4OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SXX5OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SXX6OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SXX7OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SXX8OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SXX9OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            if (item.Name == a.bm.Z8XXX3OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SXX11OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SXX12OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SXX10OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            if (item.Name == a.bm.SWWW1OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SWWW2OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SWWW3OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SWWW4OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SWWW5OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SWWW6OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SWWW7OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SWWW8OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            if (item.Name == a.bm.Z8XXX5OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.Z8XXX9OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.Z8XXX6OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.Z8XXX7OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.Z8XXX2OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.Z8XXX14OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            // These four items go through r9XX.XCheckErr rather than rXXX.XCheck.
            if (item.Name == a.bm.Z8XXX1OBJ()) { r9XX.XCheckErr(fDriver, item.Name); }
            if (item.Name == a.bm.KXX4OBJ()) { r9XX.XCheckErr(fDriver, item.Name); }
            if (item.Name == a.bm.Z8XXX8OBJ()) { r9XX.XCheckErr(fDriver, item.Name); }
            if (item.Name == a.bm.Z8XXX15OBJ()) { r9XX.XCheckErr(fDriver, item.Name); }

            if (item.Name == a.bm.Z8XXX10OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.Z8XXX23OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.Z8XXX24OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.Z8XXX12OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.Z8XXX13OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.Z8XXX16OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            if (item.Name == a.bm.SWWW9OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.SWWW10OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            if (item.Name == a.bm.FX1OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX15OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX2OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX3OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX4OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX16OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX5OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX6OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX7OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX8OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX9OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX10OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX11OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX12OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX13OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.FX14OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            if (item.Name == a.bm.KXX1OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.KXX2OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.K15XX1OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.K15XX2OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.K15XX3OBJ()) { rXXX.XCheck(fDriver, item.Name); }
            if (item.Name == a.bm.K15XX4OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            // Free-text items on the driver, read back by UpdateCheckPG2 and by the end of
            // UpdateReport.
            if (item.Name == a.bm.TR2XXX33TEXTBOXXX()) { rXXX.XText(fDriver, item.Name); }
            if (item.Name == a.bm.S2XXXOBJ()) { rXXX.XText(fDriver, item.Name); }
            if (item.Name == a.bm.CDRIVEROBJNAZEV()) { rXXX.XText(fDriver, item.Name); }

            if (item.Name == a.bm.KXX3OBJ()) { rXXX.XCheck(fDriver, item.Name); }

            #endregion DRIVERXX Click

            #region XX1XX Click

            if (item.Name == a.bm.CDRIVERPROBLEM()) { rXXX.XText(fControl, item.Name); }

            // Protocol-name and ONINO edits are saved through the database helper on the protocol
            // user and raise fKUserChange. CDELS and sig2 delete those same two values.
            if (item.Name == a.bm.CPROTOKOLANT()) 
            {
                rXXX.XTextDB(fFinfo, fProtocolkaOni, a.bm.NAZEVPROTOKOLANTAONI(), ref fKUserChange); 
            }

            if (item.Name == a.bm.CDELS()) { r9XX.ItemDeleteDB(fFinfo, fProtocolkaOni, a.bm.NAZEVPROTOKOLANTAONI(), ref fKUserChange); }
            if (item.Name == a.bm.ONINO()) { rXXX.XTextDB(fFinfo, fProtocolkaOni, item.Name, ref fKUserChange); }
            if (item.Name == a.bm.sig2()) { r9XX.ItemDeleteDB(fFinfo, fProtocolkaOni, a.bm.ONINO(), ref fKUserChange); }

            // Sign-off date edit and clear on the control; a cleared date is shown as the control
            // date with its visibility item false.
            if (item.Name == a.bm.CBUTTONPTIME()) { rXXX.XDate(fControl, item.Name); }
            if (item.Name == a.bm.CBUTTONPTIME_VISIBLE()) { r9XX.XDateClear(fControl, a.bm.CBUTTONPTIME()); }

            // Opens a modal preview of a second report built from the same info, control, driver
            // and data. The using block disposes the form once the dialog closes, and the rebuild
            // follows afterwards.
            if (item.Name == a.bm.CQUESTIONS())
            {
                using (frmbbReportPreview f = new frmbbReportPreview(new r934UNKAct(fFinfo, fControl, fDriver, fData), bbStorage.TemporaryCSVFile))
                    f.ShowDialog();
            }

            // Help and settings items pass helpChange by reference. When it comes back true, this
            // click skips the rebuild below.
            if (item.Name == a.bm.IMJOBSB())
            {
                rXXX.XSet(new[] { a.bm.BPVSET() }, ref helpChange);
            }

            if (item.Name == a.bm.IMADMINSB()) { rXXX.XHelp(a.bm.PXXXM7(), ref helpChange); }

            if (item.Name == a.bm.ILAWSB()) { rXXX.XHelp(a.bm.PXXXM4(), ref helpChange); }

            if (item.Name == a.bm.IMENTERSB()) { rXXX.XHelp(a.bm.PXXXM1(), ref helpChange); }

            if (item.Name == a.bm.IMSISB()) { rXXX.XHelp(a.bm.PXXXM3(), ref helpChange); }

            // Matched on LockID, so any item locked to BSECNAME opens that help.
            if (item.LockID == a.bm.BSECNAME()) 
            {
                rXXX.XHelp(item.LockID, ref helpChange); 
            }

            if (item.Name == a.bm.ISECRETARYSB()) { rXXX.XHelp(item.Name, ref helpChange); }

            #endregion XX1XX Click

            // Rebuilds the document after every edit, so values changed by the branches above show
            // at once.
            if (!helpChange)
            {
                UpdateReport();
            }
            else
            {
                // The flag is reset, so only the click that raised it skips the rebuild.
                helpChange = false;
            }
            
        }

        #endregion Overrided methods...
    }
}
