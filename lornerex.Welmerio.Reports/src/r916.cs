/*
 * Builds and drives an interactive report for a kontrola record and its selected car. The static
 * helpers in r916 write values into any bbReport and flip flags stored as strings in the car's
 * Params. r916STKCar loads the user, driver and trailer through one database commander, runs a
 * one-time initialisation guarded by a Params flag, and then rebuilds the whole document in
 * UpdateReport. Clicks on active items arrive in ActiveItemClicked, which edits Params or raises
 * report events and then always calls UpdateReport, so every edit ends in a full redraw. The
 * stk_list Params entry holds the checklist text; rendering reads it, and the list dialogs and
 * clear-confirmation paths rewrite it.
 */
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System.Collections.Generic;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Stateless helpers used by r916STKCar; each writes into the report passed in or mutates the
    /// car passed in, and nothing is cached between calls.
    /// </summary>
    public class r916 : bbReport
    {
        public r916() : base() { }

        /// <summary>
        /// Fills the header fields; selectcar and kontrola are dereferenced without checks, so both
        /// must be non-null, while a null trailer or driver yields an empty field instead of an
        /// exception.
        /// </summary>
        public static void UpdateKon(bbReport rep, bbKONTROLA kontrola, bbKONTROLARIDICI selectdriver, bbKONTROLAVOZIDLA selectcar, bbKONTROLAVOZIDLA selecttrailer)
        {
            rep.SetValue(rXXXForm.misto, rXXXForm.strvalue, kontrola.MISTO_KONTROLY);
            // CAS is converted to local time before formatting, and date and time go to two
            // separate items so each uses its own short format.
            rep.SetValue(rXXXForm.otdatum, rXXXForm.strvalue, kontrola.CAS.ToLocalTime().ToShortDateString());
            rep.SetValue(rXXXForm.otcas, rXXXForm.strvalue, kontrola.CAS.ToLocalTime().ToShortTimeString());
            // Parts are joined with the otpc and otps separators; the car text ends with TYP,
            // while the trailer text below stops at ZNACKA.
            rep.SetValue(rXXXForm.tah, rXXXForm.strvalue, selectcar.STATEVID + rXXXForm.otpc + selectcar.SPZ + rXXXForm.otpc + selectcar.ZNACKA + rXXXForm.otps + selectcar.TYP);
            if (selecttrailer != null)
                rep.SetValue(rXXXForm.pripojak, rXXXForm.strvalue, selecttrailer.STATEVID + rXXXForm.otpc + selecttrailer.SPZ + rXXXForm.otpc + selecttrailer.ZNACKA);
            else
                rep.SetValue(rXXXForm.pripojak, rXXXForm.strvalue, string.Empty);
            // The jih item shows the firm's name, city, postal code and street, in that order.
            rep.SetValue(rXXXForm.jih, rXXXForm.strvalue, kontrola.FRM_NAZEV + rXXXForm.otpc + kontrola.FRM_MESTO + rXXXForm.otpc + kontrola.FRM_PSC + rXXXForm.otpc + kontrola.FRM_ULICE);
            rep.SetValue(rXXXForm.stat, rXXXForm.strvalue, kontrola.FRM_STAT_STR);
            if (selectdriver != null)
                rep.SetValue(rXXXForm.ridic, rXXXForm.strvalue, selectdriver.STR_RIDIC);
            else
                rep.SetValue(rXXXForm.ridic, rXXXForm.strvalue, string.Empty);
        }

        /// <summary>
        /// Copies Params entries trida1 through trida7 into report items of the same names; for
        /// example, i = 3 reads and writes the key trida + "3".
        /// </summary>
        public static void UpdateClass(bbReport rep, bbKONTROLAVOZIDLA selectcar)
        {
            for (int i = 1; i <= 7; i++)
            {
                rep.SetValue(rXXXForm.trida + i.ToString(), rXXXForm.strvalue, selectcar.Params.GetString(rXXXForm.trida + i.ToString()));
            }
        }

        public static void UpdateCheck(bbReport rep, bbKONTROLAVOZIDLA selectcar)
        {
            // Runs rows 1 to 12 (the bound is i < 13) and then copies pren once after the loop.
            for (int i = 1; i < 13; i++)
            {
                r9XX.SetValue(rep, selectcar, rXXXForm.kol + i.ToString());
                // The order of the two visibility writes matters: a non-empty kol entry hides raz,
                // but a non-empty anocol entry then shows it again, so anocol wins when both are
                // set.
                if (selectcar.Params.GetString(rXXXForm.kol + i.ToString()) != string.Empty)
                    rep.SetValue(rXXXForm.raz + i.ToString(), rXXXForm.visible, false);
                r9XX.SetValue(rep, selectcar, rXXXForm.anocol + i.ToString());
                if (selectcar.Params.GetString(rXXXForm.anocol + i.ToString()) != string.Empty)
                    rep.SetValue(rXXXForm.raz + i.ToString(), rXXXForm.visible, true);
                // The raz value itself is copied last, after its visibility has been decided.
                r9XX.SetValue(rep, selectcar, rXXXForm.raz + i.ToString());
            }
            r9XX.SetValue(rep, selectcar, rXXXForm.pren);
        }

        /// <summary>
        /// For each of ten panels, asks STK which stk_list entries belong to that panel and prints
        /// them; the call order here fixes the order of the sections in the remark area that
        /// UpdateReport selected beforehand.
        /// </summary>
        public static void UpdateText(bbReport rep, bbKONTROLAVOZIDLA selectcar)
        {
            XStkPrint(rep, rXXXForm.panel_sila, STK.GetChecked(rXXXForm.panel_sila, selectcar.Params.GetString(rXXXForm.stk_list)));
            XStkPrint(rep, rXXXForm.panel_elpol, STK.GetChecked(rXXXForm.panel_elpol, selectcar.Params.GetString(rXXXForm.stk_list)));
            XStkPrint(rep, rXXXForm.panel_pneu, STK.GetChecked(rXXXForm.panel_pneu, selectcar.Params.GetString(rXXXForm.stk_list)));
            XStkPrint(rep, rXXXForm.panel_brzdy, STK.GetChecked(rXXXForm.panel_brzdy, selectcar.Params.GetString(rXXXForm.stk_list)));
            XStkPrint(rep, rXXXForm.panel_vztah, STK.GetChecked(rXXXForm.panel_vztah, selectcar.Params.GetString(rXXXForm.stk_list)));
            XStkPrint(rep, rXXXForm.panel_ptb, STK.GetChecked(rXXXForm.panel_ptb, selectcar.Params.GetString(rXXXForm.stk_list)));
            XStkPrint(rep, rXXXForm.panel_alkohol, STK.GetChecked(rXXXForm.panel_alkohol, selectcar.Params.GetString(rXXXForm.stk_list)));
            XStkPrint(rep, rXXXForm.panel_rychlost, STK.GetChecked(rXXXForm.panel_rychlost, selectcar.Params.GetString(rXXXForm.stk_list)));
            XStkPrint(rep, rXXXForm.panel_zbytek, STK.GetChecked(rXXXForm.panel_zbytek, selectcar.Params.GetString(rXXXForm.stk_list)));
            XStkPrint(rep, rXXXForm.panel_nahoda, STK.GetChecked(rXXXForm.panel_nahoda, selectcar.Params.GetString(rXXXForm.stk_list)));
        }

        /// <summary>
        /// An empty checklist adds nothing, not even a title. Otherwise it adds one infotask block
        /// with the panel title, then one infotaskitem block per entry.
        /// </summary>
        private static void XStkPrint(bbReport rep, string panel, List<string> checklist)
        {
            if (checklist.Count > 0)
            {
                rep.AddBlock(rXXXForm.infotask);
                rep.SetValue(rXXXForm.task, rXXXForm.strvalue, STK.GetTitle(panel));
                foreach (string textold in checklist)
                {
                    rep.AddBlock(rXXXForm.infotaskitem);
                    // Each entry is passed through STK.GetTextOld and then ReportText.Prepare
                    // before it is written.
                    rep.SetValue(rXXXForm.taskitem, rXXXForm.strvalue, ReportText.Prepare(STK.GetTextOld(textold)));
                }
            }
        }

        /// <summary>
        /// Toggles the flag called name between ano and empty, then clears trida + each othername
        /// whatever the new state; the trida prefix applies only to othernames, so with othernames
        /// {"2","3"} the keys trida2 and trida3 are cleared.
        /// </summary>
        public static void XCheck(bbKONTROLAVOZIDLA car, string name, string[] othernames)
        {
            string prefix = rXXXForm.trida;
            if (car.Params.GetString(name) == rXXXForm.ano)
                car.Params.SetString(name, string.Empty);
            else
                car.Params.SetString(name, rXXXForm.ano);
            foreach (string othername in othernames)
            {
                car.Params.SetString(prefix + othername, string.Empty);
            }
        }

        /// <summary>
        /// Opens the checklist dialog modally and disposes it afterwards; only an OK result changes
        /// anything, and Cancel leaves Params untouched.
        /// </summary>
        public static void XSTKList(bbKONTROLAVOZIDLA car, string name, string group, string checklist)
        {
            using (frmSTK frmstk = new frmSTK(group, checklist))
            {
                if (frmstk.ShowDialog() == DialogResult.OK)
                {
                    // stk_list is replaced wholesale with the dialog's CHECKLIST, and the flag is
                    // then set from whether ACTUALLIST holds anything for this group.
                    car.Params.SetString(rXXXForm.stk_list, frmstk.CHECKLIST);
                    if (STK.IsEmpty(group, frmstk.ACTUALLIST))
                        car.Params.SetString(name, string.Empty);
                    else
                        car.Params.SetString(name, rXXXForm.ano);
                }
            }
        }

        /// <summary>
        /// Toggles the flag called name, and with it the row's kol entry. Turning it on sets name
        /// to ano and clears kol + number. Turning it off sets kol + number to ano and clears raz +
        /// number, so UpdateCheck hides that raz row unless anocol is set.
        /// </summary>
        public static void XCheckCh(bbKONTROLAVOZIDLA car, string name, string number)
        {
            if (car.Params.GetString(name) == rXXXForm.ano)
            {
                List<string> adds = new List<string>();
                List<string> removes = new List<string>();
                // Splits the parsed stk_list for the row's group into adds and removes; a
                // non-empty adds list leads to a confirmation dialog before anything is cleared.
                STK.GetChecked(STK.GetGroup(number), STK.GetChecked(car.Params.GetString(rXXXForm.stk_list)), ref adds, ref removes);
                if (adds.Count > 0)
                {
                    // Only the first button (strbutok) proceeds; any other result leaves the flag,
                    // the row entries and stk_list unchanged.
                    if (TG_MESSAGE.Show(REPLNG.strwarning, REPLNG.strclearlist1 + rXXXForm.otps + STK.GetTitle(STK.GetGroup(number)) + rXXXForm.otps + REPLNG.strclearlist2, REPLNG.strbutok, REPLNG.strbutstorno, null)
                        == TG_MESSAGE.TG_MESSAGE_RESULT.PRVNITLACITKO)
                    {
                        car.Params.SetString(name, string.Empty);
                        car.Params.SetString(rXXXForm.kol + number, rXXXForm.ano);
                        car.Params.SetString(rXXXForm.raz + number, string.Empty);
                        adds.Clear();
                        // stk_list is rebuilt from removes alone, so the entries that went into
                        // adds are dropped from the stored list.
                        car.Params.SetString(rXXXForm.stk_list, STK.GetString(removes));
                    }
                }
                else
                {
                    // With nothing in adds for this group, the flag is cleared without asking and
                    // stk_list is left as it is.
                    car.Params.SetString(name, string.Empty);
                    car.Params.SetString(rXXXForm.kol + number, rXXXForm.ano);
                    car.Params.SetString(rXXXForm.raz + number, string.Empty);
                }
            }
            else
            {
                car.Params.SetString(name, rXXXForm.ano);
                car.Params.SetString(rXXXForm.kol + number, string.Empty);
            }
        }

        /// <summary>
        /// Mirror of XCheckCh for the anocol entry. Clearing a set flag writes ne into anocol +
        /// number and needs no confirmation, while setting the flag may first ask to drop the
        /// group's entries from stk_list.
        /// </summary>
        public static void XCheckNo(bbKONTROLAVOZIDLA car, string name, string number)
        {
            if (car.Params.GetString(name) == rXXXForm.ano)
            {
                car.Params.SetString(name, string.Empty);
                car.Params.SetString(rXXXForm.anocol + number, rXXXForm.ne);
            }
            else
            {
                List<string> adds = new List<string>();
                List<string> removes = new List<string>();
                STK.GetChecked(STK.GetGroup(number), STK.GetChecked(car.Params.GetString(rXXXForm.stk_list)), ref adds, ref removes);
                if (adds.Count > 0)
                {
                    if (TG_MESSAGE.Show(REPLNG.strwarning, REPLNG.strclearlist1 + rXXXForm.otps + STK.GetTitle(STK.GetGroup(number)) + rXXXForm.otps + REPLNG.strclearlist2, REPLNG.strbutok, REPLNG.strbutstorno, null)
                        == TG_MESSAGE.TG_MESSAGE_RESULT.PRVNITLACITKO)
                    {
                        // On confirmation the flag becomes ano, anocol and raz for the row are
                        // cleared, and stk_list keeps only the removes part.
                        car.Params.SetString(name, rXXXForm.ano);
                        car.Params.SetString(rXXXForm.anocol + number, string.Empty);
                        car.Params.SetString(rXXXForm.raz + number, string.Empty);
                        adds.Clear();
                        car.Params.SetString(rXXXForm.stk_list, STK.GetString(removes));
                    }
                }
                else
                {
                    // With nothing in adds for this group, the flag is set and the row entries are
                    // cleared without a dialog, and stk_list is untouched.
                    car.Params.SetString(name, rXXXForm.ano);
                    car.Params.SetString(rXXXForm.anocol + number, string.Empty);
                    car.Params.SetString(rXXXForm.raz + number, string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Report object that owns the loaded records between redraws; MakeReport must run before
    /// UpdateReport or ActiveItemClicked, because those use the fields it sets.
    /// </summary>
    public class r916STKCar : milaBexReport
    {
        /// <summary>
        /// Set in MakeReport and reused for every later database call in UpdateReport and
        /// ActiveItemClicked.
        /// </summary>
        private bbDBAppInfo dbinfo;
        private bbKONTROLA kontrola;
        private bbKONTROLARIDICI selectdriver;
        private bbKONTROLAVOZIDLA selectcar;
        private bbKONTROLAVOZIDLA selecttrailer;
        private bbKONTROLAUZIVATEL userrep;
        /// <summary>
        /// Raised by FirstInitText and ItemDeleteDB; UpdateReport passes it by reference to
        /// UpdateUser when it is true.
        /// </summary>
        private bool userChanged;
        /// <summary>
        /// Set when the driver item is clicked, so the next UpdateReport asks r9XX to refresh the
        /// driver.
        /// </summary>
        private bool driverChanged;
        /// <summary>
        /// Id of the driver currently loaded; UpdateReport compares it with selectcar.ID_KRIDIC to
        /// spot a changed driver.
        /// </summary>
        private long iddriver;
        private bool trailerChanged;
        /// <summary>
        /// Id of the trailer currently loaded, compared with selectcar.ID_KPRIVES in the same way.
        /// </summary>
        private long idtrailer;
        /// <summary>
        /// Passed by reference to rXXX.XHelp from the two help items.
        /// </summary>
        private bool parChanged;
        /// <summary>
        /// Potřebná data pro výpočet
        /// </summary>
        private bbDataIVVozidlo avr = new bbDataIVVozidlo();

        /// <summary>
        /// Leaves Template unset; MakeReport loads it through Language_Init.
        /// </summary>
        public r916STKCar()
            : base()
        {
        }

        /// <summary>
        /// Loads the template at construction; the lng argument is not read here.
        /// </summary>
        public r916STKCar(lornerex.App.bbLng lng)
            : base()
        {
            Language_Init();
        }

        /// <summary>
        /// Loads the report layout from an embedded resource and localizes it against this type;
        /// MakeReport calls it again on every run, so each run starts from a fresh template.
        /// </summary>
        private void Language_Init()
        {
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r916STK);
            Template.Localize(GetType(), null);
        }

        /// <summary>
        /// Also serves as the prefix of the first-initialisation flag key (ReportID + first), so
        /// that flag is kept per report.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return r9XXForm.r916STKCarID;
            }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.r916STK;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return REPLNG.r916note + r9XXForm.r916STKCarNote;
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpExpired();
            }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { r9XXForm.r916workgroup }; }
        }

        /// <summary>
        /// Only the "cz" language code is enabled; every other code returns false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == "cz";
        }

        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return Properties.Resources.r9_16;
            }
        }

        /// <summary>
        /// The three parameters MakeReport reads from milaBexReportParams: Info, Kontrola and
        /// KontrolaVozidla.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaVozidla };
            }
        }

        /// <summary>
        /// Loads selectcar's Params with a short-lived commander before building the parameters, so
        /// MakeReport sees stored flags rather than an empty Params.
        /// </summary>
        public r916STKCar(bbDBAppInfo info, bbKONTROLA kontrola, bbKONTROLAVOZIDLA selectcar, bbDataIVVozidlo datacar)
            : base()
        {
            using (lornerex.DBII.bbDBCommander cmd = info.Database.CreateCommander())
            {
                selectcar.ParamsLoad(cmd);
            }
            milaBexReportParams param = new milaBexReportParams(info, kontrola, selectcar, datacar);
            MakeReport(param);
        }

        /// <summary>
        /// Captures the inputs, loads related records, runs first-time setup once, reloads the
        /// template and then renders; UpdateReport depends on the fields set here.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            dbinfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
            selectcar = reportparams.KontrolaVozidla;
            using (lornerex.DBII.bbDBCommander cmd = dbinfo.Database.CreateCommander())
            {
                // The driver and trailer loaders also write the loaded ids into iddriver and
                // idtrailer by reference, which UpdateReport later compares against the car.
                userrep = r9XX.LoadUser(cmd, kontrola);
                selectdriver = r9XX.LoadDriver(cmd, selectcar, ref iddriver);
                selecttrailer = r9XX.LoadTrailer(cmd, selectcar, ref idtrailer);
            }
            // An empty first flag means the setup has not run for this car and report; once the
            // flag is set to ano, later MakeReport calls skip the block.
            if (selectcar.Params.GetString(ReportID + r9XXForm.first) == string.Empty)
            {
                // Sets kol1 to kol12 to ano before the user text is initialised.
                Clear_PriceAndTrailer();
                r9XX.FirstInitText(dbinfo, kontrola, userrep, new string[] { r9XXForm.otherdocpenalty }, ref userChanged);

                selectcar.Params.SetString(ReportID + r9XXForm.first, rXXXForm.ano);
            }
            Language_Init();

            UpdateReport();
        }

        /// <summary>
        /// Refreshes any changed related records, clears the document and rebuilds every block from
        /// Params, so the output depends only on the current field and Params state.
        /// </summary>
        public void UpdateReport()
        {
            // Runs rXXX.TestExpiredGroup on this report before anything is refreshed or drawn.
            rXXX.TestExpiredGroup(this);

            if (userChanged)
                r9XX.UpdateUser(dbinfo, ref userrep, ref userChanged);
            // The driver is reloaded when the car now points at a different driver id; a second
            // call follows when driverChanged is still set and a driver exists.
            if (iddriver != selectcar.ID_KRIDIC)
                r9XX.UpdateDriver(dbinfo, selectcar, ref selectdriver, ref iddriver, ref driverChanged);
            if (driverChanged && selectdriver != null)
                r9XX.UpdateDriver(dbinfo, selectcar, ref selectdriver, ref iddriver, ref driverChanged);
            // Same two-step refresh for the trailer, keyed on ID_KPRIVES and trailerChanged.
            if (idtrailer != selectcar.ID_KPRIVES)
                r9XX.UpdateTrailer(dbinfo, selectcar, ref selecttrailer, ref idtrailer, ref trailerChanged);
            if (trailerChanged && selecttrailer != null)
                r9XX.UpdateTrailer(dbinfo, selectcar, ref selecttrailer, ref idtrailer, ref trailerChanged);

            // Blocks are added in a fixed order, and the later SelectBlock calls choose where
            // values go: header, class and check values into pages, and checklist sections into
            // remark.
            Pages.ClearDocument();
            AddBlock(rXXXForm.pages);
            AddBlock(rXXXForm.trailer);
            AddBlock(rXXXForm.infotitle);
            AddBlock(rXXXForm.remark);
            SelectBlock(rXXXForm.pages);
            r916.UpdateKon(this, kontrola, selectdriver, selectcar, selecttrailer);
            r916.UpdateClass(this, selectcar);
            r916.UpdateCheck(this, selectcar);
            SelectBlock(rXXXForm.remark);
            r916.UpdateText(this, selectcar);
            // The separator, the eos text, the penalty block and the user data follow the
            // checklist sections.
            AddBlock(rXXXForm.penaltysep);
            SetValue(rXXXForm.eos, rXXXForm.strvalue, selectcar.Params.GetString(rXXXForm.eos));
            AddBlock(rXXXForm.penalty);
            r9XX.UserSet(this, userrep);
            // The ispenalty flag chooses the label: penaltyrem together with a penaltysum block
            // and the sanmeziregion amount, or penaltyadd alone.
            if (selectcar.Params.GetString(rXXXForm.ispenalty) == rXXXForm.ano)
            {
                SetValue(rXXXForm.penalty, rXXXForm.ispenalty, rXXXForm.strvalue, REPLNG.penaltyrem);
                AddBlock(rXXXForm.penaltysum);
                r9XX.SetValueDouble(this, selectcar, rXXXForm.sanmeziregion);
                // The textofpenalty suffix is appended only when the amount text is non-empty, so
                // an empty amount stays empty.
                if (GetValue(rXXXForm.sanmeziregion, rXXXForm.strvalue) != string.Empty)
                    SetValue(rXXXForm.sanmeziregion, rXXXForm.strvalue, GetValue(rXXXForm.sanmeziregion, rXXXForm.strvalue) + rXXXForm.textofpenalty);
            }
            else
                SetValue(rXXXForm.penalty, rXXXForm.ispenalty, rXXXForm.strvalue, REPLNG.penaltyadd);
            // The isdriverpenalty flag chooses between driversignrem with a driverpenaltyinfo
            // block naming the driver, and driversignadd; a missing driver leaves the name empty.
            if (selectcar.Params.GetString(rXXXForm.isdriverpenalty) == rXXXForm.ano)
            {
                SetValue(rXXXForm.penalty, rXXXForm.isdriverpenalty, rXXXForm.strvalue, REPLNG.driversignrem);
                AddBlock(rXXXForm.driverpenaltyinfo);
                if (selectdriver != null)
                    SetValue(rXXXForm.driver, rXXXForm.strvalue, selectdriver.STR_RIDIC);
                else
                    SetValue(rXXXForm.driver, rXXXForm.strvalue, string.Empty);
            }
            else
                SetValue(rXXXForm.penalty, rXXXForm.isdriverpenalty, rXXXForm.strvalue, REPLNG.driversignadd);
        }

        /// <summary>
        /// Needs kontrola and selectcar already set. It marks kol1 to kol12, then loads the
        /// previous kontrola for the same user through LoadPosledni, if one exists.
        /// </summary>
        public void FirstInit(bbDBCommander cmd)
        {
            Clear_PriceAndTrailer();
            bbKONTROLA oldkontrola = bbKONTROLA.LoadPosledni(cmd, kontrola.ID_UZIVATEL, kontrola.ID_KONTROLA, string.Empty);
            if (oldkontrola != null)
            {
                oldkontrola.LoadParamsAndObjectsOld(cmd);

                // otherdocpenalty is carried over only when the current one is empty and the old
                // one is not, so a value already entered is never overwritten.
                if (kontrola.GetParamOld(r9XXForm.otherdocpenalty) == string.Empty && oldkontrola.GetParamOld(r9XXForm.otherdocpenalty) != string.Empty)
                    kontrola.SetParamOld(r9XXForm.otherdocpenalty, oldkontrola.GetParamOld(r9XXForm.otherdocpenalty));
                // isdriverpenalty, by contrast, is copied unconditionally, even when the old value
                // is empty.
                kontrola.SetParamOld(rXXXForm.isdriverpenalty, oldkontrola.GetParamOld(rXXXForm.isdriverpenalty));

            }
        }

        /// <summary>
        /// Sets kol1 to kol12 (i &lt; 13) to ano; UpdateCheck therefore hides each raz row unless
        /// its anocol entry is non-empty.
        /// </summary>
        private void Clear_PriceAndTrailer()
        {
            for (int i = 1; i < 13; i++)
            {
                selectcar.Params.SetString(rXXXForm.kol + i.ToString(), rXXXForm.ano);
            }
        }

        /// <summary>
        /// Each item name is tested in its own if, not an else-chain; whatever matched, the method
        /// ends with a full UpdateReport.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == rXXXForm.ridic)
            {
                // Raises commandnew and sets driverChanged, so the redraw below asks r9XX to
                // refresh the driver.
                DoReportEvent(r9XXForm.commandnew, null);
                driverChanged = true;
            }
            if (item.Name == rXXXForm.tah)
            {
                DoReportEvent(r9XXForm.commandupd, null);
            }
            if (item.Name == rXXXForm.pripojak)
            {
                // Raises commandpri and sets trailerChanged, so the redraw below asks r9XX to
                // refresh the trailer.
                DoReportEvent(r9XXForm.commandpri, null);
                trailerChanged = true;
            }
            if (item.Name == rXXXForm.jih)
            {
                DoReportEvent(r9XXForm.commandmisto, null);
            }
            if (item.Name == rXXXForm.misto)
            {
                DoReportEvent(r9XXForm.commanddate, null);
            }
            // raz11 to raz17 each call XCheckOtherClear with the other six names; only the clicked
            // name is left out of its list.
            if (item.Name == rXXXForm.raz + "11")
            {
                r9XX.XCheckOtherClear(selectcar, item.Name, new string[] { rXXXForm.raz + "12", rXXXForm.raz +
                                "13", rXXXForm.raz + "14", rXXXForm.raz + "15", rXXXForm.raz + "16", rXXXForm.raz + "17" });
            }
            if (item.Name == rXXXForm.raz + "12")
            {
                r9XX.XCheckOtherClear(selectcar, item.Name, new string[] { rXXXForm.raz + "11", rXXXForm.raz +
                                "13", rXXXForm.raz + "14", rXXXForm.raz + "15", rXXXForm.raz + "16", rXXXForm.raz + "17" });
            }
            if (item.Name == rXXXForm.raz + "13")
            {
                r9XX.XCheckOtherClear(selectcar, item.Name, new string[] { rXXXForm.raz + "11", rXXXForm.raz +
                                "12", rXXXForm.raz + "14", rXXXForm.raz + "15", rXXXForm.raz + "16", rXXXForm.raz + "17" });
            }
            if (item.Name == rXXXForm.raz + "14")
            {
                r9XX.XCheckOtherClear(selectcar, item.Name, new string[] { rXXXForm.raz + "11", rXXXForm.raz +
                                "12", rXXXForm.raz + "13", rXXXForm.raz + "15", rXXXForm.raz + "16", rXXXForm.raz + "17" });
            }
            if (item.Name == rXXXForm.raz + "15")
            {
                r9XX.XCheckOtherClear(selectcar, item.Name, new string[] { rXXXForm.raz + "11", rXXXForm.raz +
                                "12", rXXXForm.raz + "13", rXXXForm.raz + "14", rXXXForm.raz + "16", rXXXForm.raz + "17" });
            }
            if (item.Name == rXXXForm.raz + "16")
            {
                r9XX.XCheckOtherClear(selectcar, item.Name, new string[] { rXXXForm.raz + "11", rXXXForm.raz +
                                "12", rXXXForm.raz + "13", rXXXForm.raz + "14", rXXXForm.raz + "15", rXXXForm.raz + "17" });
            }
            if (item.Name == rXXXForm.raz + "17")
            {
                r9XX.XCheckOtherClear(selectcar, item.Name, new string[] { rXXXForm.raz + "11", rXXXForm.raz +
                                "12", rXXXForm.raz + "13", rXXXForm.raz + "14", rXXXForm.raz + "15", rXXXForm.raz + "16" });
            }
            // A null stk_list is turned into an empty string before any list dialog reads it.
            if (selectcar.Params.GetString(rXXXForm.stk_list) == null)
                selectcar.Params.SetString(rXXXForm.stk_list, string.Empty);
            // list11 to list20 map to the ten panels in the same order UpdateText prints them.
            if (item.Name == rXXXForm.list11)
            {
                r916.XSTKList(selectcar, item.Name, rXXXForm.panel_sila, selectcar.Params.GetString(rXXXForm.stk_list));
            }
            if (item.Name == rXXXForm.list12)
            {
                r916.XSTKList(selectcar, item.Name, rXXXForm.panel_elpol, selectcar.Params.GetString(rXXXForm.stk_list));
            }
            if (item.Name == rXXXForm.list13)
            {
                r916.XSTKList(selectcar, item.Name, rXXXForm.panel_pneu, selectcar.Params.GetString(rXXXForm.stk_list));
            }
            if (item.Name == rXXXForm.list14)
            {
                r916.XSTKList(selectcar, item.Name, rXXXForm.panel_brzdy, selectcar.Params.GetString(rXXXForm.stk_list));
            }
            if (item.Name == rXXXForm.list15)
            {
                r916.XSTKList(selectcar, item.Name, rXXXForm.panel_vztah, selectcar.Params.GetString(rXXXForm.stk_list));
            }
            if (item.Name == rXXXForm.list16)
            {
                r916.XSTKList(selectcar, item.Name, rXXXForm.panel_ptb, selectcar.Params.GetString(rXXXForm.stk_list));
            }
            if (item.Name == rXXXForm.list17)
            {
                r916.XSTKList(selectcar, item.Name, rXXXForm.panel_alkohol, selectcar.Params.GetString(rXXXForm.stk_list));
            }
            if (item.Name == rXXXForm.list18)
            {
                r916.XSTKList(selectcar, item.Name, rXXXForm.panel_rychlost, selectcar.Params.GetString(rXXXForm.stk_list));
            }
            if (item.Name == rXXXForm.list19)
            {
                r916.XSTKList(selectcar, item.Name, rXXXForm.panel_zbytek, selectcar.Params.GetString(rXXXForm.stk_list));
            }
            if (item.Name == rXXXForm.list20)
            {
                r916.XSTKList(selectcar, item.Name, rXXXForm.panel_nahoda, selectcar.Params.GetString(rXXXForm.stk_list));
            }
            // add11 to add110 pass linesize[1] to linesize[10] as the row number, so item addK
            // works on the row given by linesize[K].
            if (item.Name == rXXXForm.add11)
            {
                r916.XCheckCh(selectcar, item.Name, rXXXForm.linesize[1]);
            }
            if (item.Name == rXXXForm.add12)
            {
                r916.XCheckCh(selectcar, item.Name, rXXXForm.linesize[2]);
            }
            if (item.Name == rXXXForm.add13)
            {
                r916.XCheckCh(selectcar, item.Name, rXXXForm.linesize[3]);
            }
            if (item.Name == rXXXForm.add14)
            {
                r916.XCheckCh(selectcar, item.Name, rXXXForm.linesize[4]);
            }
            if (item.Name == rXXXForm.add15)
            {
                r916.XCheckCh(selectcar, item.Name, rXXXForm.linesize[5]);
            }
            if (item.Name == rXXXForm.add16)
            {
                r916.XCheckCh(selectcar, item.Name, rXXXForm.linesize[6]);
            }
            if (item.Name == rXXXForm.add17)
            {
                r916.XCheckCh(selectcar, item.Name, rXXXForm.linesize[7]);
            }
            if (item.Name == rXXXForm.add18)
            {
                r916.XCheckCh(selectcar, item.Name, rXXXForm.linesize[8]);
            }
            if (item.Name == rXXXForm.add19)
            {
                r916.XCheckCh(selectcar, item.Name, rXXXForm.linesize[9]);
            }
            if (item.Name == rXXXForm.add110)
            {
                r916.XCheckCh(selectcar, item.Name, rXXXForm.linesize[10]);
            }
            // no11 to no110 use the same linesize mapping for the anocol side, through XCheckNo.
            if (item.Name == rXXXForm.no11)
            {
                r916.XCheckNo(selectcar, item.Name, rXXXForm.linesize[1]);
            }
            if (item.Name == rXXXForm.no12)
            {
                r916.XCheckNo(selectcar, item.Name, rXXXForm.linesize[2]);
            }
            if (item.Name == rXXXForm.no13)
            {
                r916.XCheckNo(selectcar, item.Name, rXXXForm.linesize[3]);
            }
            if (item.Name == rXXXForm.no14)
            {
                r916.XCheckNo(selectcar, item.Name, rXXXForm.linesize[4]);
            }
            if (item.Name == rXXXForm.no15)
            {
                r916.XCheckNo(selectcar, item.Name, rXXXForm.linesize[5]);
            }
            if (item.Name == rXXXForm.no16)
            {
                r916.XCheckNo(selectcar, item.Name, rXXXForm.linesize[6]);
            }
            if (item.Name == rXXXForm.no17)
            {
                r916.XCheckNo(selectcar, item.Name, rXXXForm.linesize[7]);
            }
            if (item.Name == rXXXForm.no18)
            {
                r916.XCheckNo(selectcar, item.Name, rXXXForm.linesize[8]);
            }
            if (item.Name == rXXXForm.no19)
            {
                r916.XCheckNo(selectcar, item.Name, rXXXForm.linesize[9]);
            }
            if (item.Name == rXXXForm.no110)
            {
                r916.XCheckNo(selectcar, item.Name, rXXXForm.linesize[10]);
            }
            // pren, isdriverpenalty and ispenalty are plain flag toggles through rXXX.XCheck on
            // the car's Params.
            if (item.Name == rXXXForm.pren)
            {
                rXXX.XCheck(selectcar, item.Name);
            }
            if (item.Name == rXXXForm.eos)
            {
                rXXX.XText(selectcar, item.Name);
            }
            // The penaltydoc text is stored on kontrola under otherdocpenalty, not in the car's
            // Params.
            if (item.Name == rXXXForm.penaltydoc)
            {
                rXXX.XText(kontrola, r9XXForm.otherdocpenalty);
            }
            if (item.Name == rXXXForm.deleteuser)
            {
                // Deleting through ItemDeleteDB may raise userChanged, which the redraw below
                // turns into an UpdateUser call.
                r9XX.ItemDeleteDB(dbinfo, userrep, r9XXForm.otherdocpenalty, ref userChanged);
            }
            if (item.Name == rXXXForm.isdriverpenalty)
            {
                rXXX.XCheck(selectcar, item.Name);
            }
            if (item.Name == rXXXForm.ispenalty)
            {
                rXXX.XCheck(selectcar, item.Name);
            }
            if (item.Name == rXXXForm.sanmeziregion)
            {
                r9XX.XNumeric(selectcar, item.Name);
            }
            if (item.Name == rXXXForm.helpbutton)
            {
                rXXX.XHelp(rXXXForm.helpcarstk, ref parChanged);
            }
            if (item.Name == rXXXForm.helpremark)
            {
                rXXX.XHelp(rXXXForm.helppar, ref parChanged);
            }
            // Runs after every click, including clicks on unmatched items, so the document always
            // reflects the current Params.
            UpdateReport();
        }
    }
}
