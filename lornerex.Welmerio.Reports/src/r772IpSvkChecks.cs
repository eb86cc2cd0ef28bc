/*
 * Builds a report of check records for one user over a date interval. MakeReport sets a default
 * interval of one month back to today, resolves the user id, loads the template and calls
 * UpdateReport, which wraps DoUpdateReport so the wait window is hidden even if the build returns
 * early or throws. DoUpdateReport loads bbKONTROLA records and filters them into _grp_sw using two
 * flag parameters. From those it copies records with a matching FRM_STAT into _grp_spu, then
 * writes one block per record and a sum footer for each list. ActiveItemClicked edits values,
 * changes the interval, toggles flags or hides records, and then rebuilds the report. State shared
 * across clicks lives in the casod/casdo fields, the flag booleans and REPParams.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report class whose three required parameters are the application info, the interval and the
    /// user; the interval is also kept in its own fields so the click handler can change it.
    /// </summary>
    public class r772IpSvkChecks : milaBexReport
    {
        /// <summary>
        /// Report ID
        /// </summary>
        public override string ReportID => a.bm.츃춣();
        /// <summary>
        /// Report Name
        /// </summary>
        public override string ReportName => a.bm.츃춧();
        /// <summary>
        /// Report description
        /// </summary>
        public override string ReportDescription => a.bm.췗츃();
        /// <summary>
        /// Report Group
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup => new grpIP();
        /// <summary>
        /// Workgroup
        /// </summary>
        public override string[] WorkGroups => new string[] { a.bm.춵췰() };

        /// <summary>
        /// Is language spupported
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        protected override bool LanguageEnabledCode(string language)
        {
            // Exact, case-sensitive comparison against a single language code, so every other
            // language is reported as unsupported.
            return language == a.bm.췜춴();
        }
        /// <summary>
        /// Report icon
        /// </summary>
        /// <returns></returns>
        public override Image ReportIcon
        {
            get
            {
                return Resources._00214_16x16;
            }
        }
        /// <summary>
        /// Required params
        /// </summary>
        /// <returns></returns>
        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[]
        {
        milaBexReportParams.ReportParamType.AppInfo,
        milaBexReportParams.ReportParamType.Interval,
        milaBexReportParams.ReportParamType.User
        };

        /// <summary>
        /// Zero means no user was passed, and DoUpdateReport then falls back to the application's
        /// current user.
        /// </summary>
        long _id_user;
        bbDBAppInfo _app;
        /// <summary>
        /// Working copies of the interval, recomputed from casod/casdo on every build; the MaxValue
        /// initializers are always overwritten before use.
        /// </summary>
        private DateTime _casod = DateTime.MaxValue;
        private DateTime _casdo = DateTime.MaxValue;
        milaBexReportParams _repparams = new milaBexReportParams();
        bbUZIVATEL _uzivatel;
        TG_WAIT _wait = new TG_WAIT();
        /// <summary>
        /// User-chosen interval, set by MakeReport and by the interval dialog in ActiveItemClicked;
        /// it survives rebuilds, unlike _casod/_casdo.
        /// </summary>
        DateTime casod = DateTime.MinValue;
        DateTime casdo = DateTime.MinValue;

        /// <summary>
        /// Records that pass the flag filter; the lists are cleared at the start of every build so
        /// rows are not duplicated.
        /// </summary>
        List<bbKONTROLA> _grp_sw = new List<bbKONTROLA>();
        /// <summary>
        /// Subset of _grp_sw whose FRM_STAT matches one fixed value; this subset feeds the second
        /// section of the report.
        /// </summary>
        List<bbKONTROLA> _grp_spu = new List<bbKONTROLA>();
        List<bbKONTROLA> _grp_not_s = new List<bbKONTROLA>();
        object[] _result_flds;
        /// <summary>
        /// __sxZB and __sxKT_Edit mirror whether the two flag parameters are non-empty and are
        /// reset on each build; __sxZB_Edit is only passed by reference to the numeric editors.
        /// </summary>
        bool __sxZB = false, __sxZB_Edit, __sxKT_Edit;

        /// <summary>
        /// Group by detail
        /// </summary>
        List<long> _grp_ids = new List<long>();

        /// <summary>
        /// Main Constructor
        /// </summary>
        public r772IpSvkChecks()
        {
        }
        /// <summary>
        /// Next major constructor
        /// </summary>
        /// <param name="lng"></param>
        public r772IpSvkChecks(bbLng lng)
        {
            // Loads the template at construction; MakeReport loads it again before building.
            Initialize();
        }
        /// <summary>
        /// Base Report
        /// </summary>
        private void Initialize()
        {
            // The template comes from an embedded resource and is then localized using this
            // report's type.
            this.Template = bbReportItemDocument.LoadFromResource(Resources.SPKONTROLAIP_772);
            this.Template.Localize(GetType(), null);
        }
        /// <summary>
        /// Parametrizable frame
        /// </summary>
        /// <param name="reportParams"></param>
        public override void MakeReport(milaBexReportParams reportParams)
        {
            _app = reportParams.Info;
            // Today is midnight local time, so on the 15th the default interval runs from midnight
            // on the 15th of the previous month to midnight today.
            casod = DateTime.Today.AddMonths(-1);
            casdo = DateTime.Today;
            this._id_user = reportParams.ID_USER;
            // Reloads the template after the parameters are stored, so the build starts from a
            // fresh template.
            this.Initialize();


            //Nacteni hodonty z predchoziho
            this.UpdateReport();
        }
        /// <summary>
        /// Update
        /// </summary>
        public void UpdateReport()
        {
            // The finally block hides the wait window on every exit path, including the early
            // return when no user is found and any exception.
            try
            {
                DoUpdateReport();
            }
            finally
            {
                this._wait.Hide();
            }
        }
        /// <summary>
        /// Do it result
        /// </summary>
        public void DoUpdateReport()
        {
            // Per-record values, reset for each record inside the loops.
            int hodnot_den_sw = 0;
            int hodnot_dnu_den = 0;
            double kontrol_cena_sw = 0;
            double ctenidavky;


            int enum_cteni;
            // Running totals for the first footer; only the last three are reset and reused for
            // the second footer.
            int sumhodk = 0;
            int sumprest = 0;
            double sumpokuta = 0;
            double sumkontrolacas = 0;
            double sumcektencas = 0;
            int vysledekenum = 0;
            int sumvysledek = 0;


            // The hidden-id list is rebuilt from the stored parameter on every build, so the
            // parameter decides which records are hidden, not earlier in-memory state.
            _grp_ids = generateSelectGrp();

            _grp_sw.Clear();
            _grp_spu.Clear();
            _grp_not_s.Clear();
            // Clears the previous output; without this, each rebuild would append blocks after the
            // old ones.
            Pages.ClearDocument();
            // Local copies are taken here and may be replaced below when the interval is empty or
            // reversed.
            _casod = casod.ToLocalTime();
            _casdo = casdo.ToLocalTime();


            AddBlock(a.bm.춺춹());
            // A non-empty parameter switches the flag on, and the item is colored green on black;
            // otherwise the flag is off and the item is red on white.
            if (REPParams.GetParam(a.bm.츃춤()) != string.Empty)
            {
                __sxZB = true;
                SetValue(a.bm.츃춤(), a.bm.췰췅(), Color.LimeGreen);
                SetValue(a.bm.츃춤(), a.bm.춺췹(), Color.Black);
            }
            else
            {
                __sxZB = false;
                SetValue(a.bm.츃춤(), a.bm.췰췅(), Color.Red);
                SetValue(a.bm.츃춤(), a.bm.춺췹(), Color.White);
            }
            if (REPParams.GetParam(a.bm.츃춆()) != string.Empty)
            {
                __sxKT_Edit = true;
                SetValue(a.bm.츃춆(), a.bm.췰췅(), Color.LimeGreen);
                SetValue(a.bm.츃춆(), a.bm.춺췹(), Color.Black);
            }
            else
            {
                __sxKT_Edit = false;
                SetValue(a.bm.츃춆(), a.bm.췰췅(), Color.Red);
                SetValue(a.bm.츃춆(), a.bm.춺췹(), Color.White);
            }

            //Typujeme da je to denni report
            if (_casod == _casdo || _casod > _casdo) _casdo = (_casod = DateTime.Today).AddDays(1);

            //loads
            bbDBCommander cmd = _app.Database.CreateCommander();
            // An empty or reversed interval has already been replaced by today to tomorrow, for
            // example 10th..10th becomes today 00:00 to tomorrow 00:00.
            using (cmd)
            {
                // Prefers the user id passed in the parameters and otherwise uses the
                // application's current user.
                if (_id_user != 0)
                    _uzivatel = bbUZIVATEL.LoadByID(cmd, _id_user);
                else
                    _uzivatel = bbUZIVATEL.LoadByID(cmd, _app.Uzivatel.ID_UZIVATEL);

                // Leaves the document with only the header block; UpdateReport still hides the
                // wait window.
                if (_uzivatel == null)
                {
                    return;
                }
                //A ted uz muzem vypisovat
                SetValue(a.bm.췗춦(), a.bm.췥(), _uzivatel.STR_UZIVATEL);
                // Start and end use the same format string and are joined by a fixed separator
                // string.
                SetValue(a.bm.츃췧(), a.bm.췥(), string.Concat(_casod.ToString(a.bm.췳()), a.bm.춫(), _casdo.ToString(a.bm.췳())));
                // These values are written only when their parameter is non-empty, while the next
                // three are always written.
                if (REPParams.GetParam(a.bm.츃췓()) != string.Empty)
                    rXXX.SetValue(this, _app, a.bm.츃췓());

                rXXX.SetValue(this, _app, a.bm.츃췜());
                rXXX.SetValue(this, _app, a.bm.츃췾());
                rXXX.SetValueDateShort(this, _app, a.bm.츃췍());
                if (REPParams.GetParam(a.bm.츃췳()) != string.Empty)
                    rXXX.SetValue(this, _app, a.bm.츃췳());

                if (REPParams.GetParam(a.bm.츃춫()) != string.Empty)
                    rXXX.SetValue(this, _app, a.bm.츃춫());


                //FOOT SERVICE
                rXXX.FootService(this, _app);

                //Vsichni uzivatele
                _result_flds = bbKONTROLA.Load(cmd, _uzivatel.ID_WEBGROUP, _casod, _casdo, string.Empty, 0, 0, 0, _uzivatel.ID_UZIVATEL, _uzivatel.ID_STREDISKA);

                // A record is kept when FIR_OSOBY_BOOL is set and __sxKT_Edit is on, or when
                // FIR_ZBOZI_BOOL is set and __sxZB is on; with both flags off the report lists
                // nothing.
                foreach (bbKONTROLA x in _result_flds)
                {
                    if ((x.FIR_OSOBY_BOOL && __sxKT_Edit) || (x.FIR_ZBOZI_BOOL && __sxZB))
                    {
                        _grp_sw.Add(x);
                    }
                }
                // This pass runs before any display loop, which all call ParamsLoad again, so the
                // value stored below is in place before the rows are written.
                foreach (bbKONTROLA x in _grp_sw)
                {

                    if (x.FRM_STAT == a.bm.춶췹())
                    {
                        _grp_spu.Add(x);
                        x.ParamsLoad(cmd);
                        // A stored value of zero gets a default of 0.5 per loaded bbKONTROLARIDICI
                        // row; for example, 6 rows store 3.0.
                        if (x.Params.GetDouble(a.bm.츃츅()) == 0)
                        {
                            bbKONTROLARIDICI[] sw_ridici_presah = bbKONTROLARIDICI.Load(cmd, x.ID_KONTROLA);
                            bbKONTROLA_PAR parametr = new bbKONTROLA_PAR();

                            parametr.ID_KONTROLA = x.ID_KONTROLA;
                            parametr.HOD_CISLO = (double)0.5 * sw_ridici_presah.Length; ;
                            parametr.KOD = a.bm.츃츅();
                            bbKONTROLA_PAR.SetParam(cmd, parametr);
                        }

                    }
                }

                // A single counter numbers the rows of both sections and is not reset between
                // them, so with 4 rows in the first section the second section starts at 5.
                enum_cteni = 0;

                //Kontroly switchi
                AddBlock(a.bm.췂췮());
                foreach (bbKONTROLA x in _grp_sw)
                {

                    // The post-increment passes the old count to the progress log, so the first
                    // row logs 0 and displays 1.
                    _wait.Log(x.CAS.ToLocalTime().ToString(), 0, _result_flds.Length, enum_cteni++);
                    //init values

                    hodnot_den_sw = 0;
                    hodnot_dnu_den = 0;
                    kontrol_cena_sw = 0;
                    ctenidavky = 0;

                    //Write header
                    AddBlock(a.bm.췝춪());

                    // Child rows of this check; their ZKONTROL_DNU values are summed into
                    // hodnot_den_sw.
                    bbKONTROLARIDICI[] ridici_presah = bbKONTROLARIDICI.Load(cmd, x.ID_KONTROLA);

                    //Standardni mess kontroly
                    x.ParamsLoad(cmd);
                    kontrol_cena_sw = x.Params.GetDouble(a.bm.츃츅());
                    ctenidavky = x.Params.GetDouble(a.bm.츃춡());

                    hodnot_dnu_den = x.PRESTUPKU;

                    //O DENECH
                    foreach (bbKONTROLARIDICI ridic in ridici_presah)
                    {
                        new bbDataIVRidic().Load(cmd, ridic.CAS_OD, ridic.CAS_DO, ridic.ID_RIDICI, ridic.ID_KONTROLA);
                        // For example, rows with ZKONTROL_DNU 3 and 5 give hodnot_den_sw = 8.
                        hodnot_den_sw += ridic.ZKONTROL_DNU;

                    }
                    // Totals for the first footer accumulate across every record in _grp_sw.
                    sumhodk = sumhodk + hodnot_den_sw;
                    sumprest = sumprest + hodnot_dnu_den;
                    sumpokuta = sumpokuta + x.POKUTA;
                    sumkontrolacas = sumkontrolacas + kontrol_cena_sw;
                    sumcektencas = sumcektencas + ctenidavky;

                    // The record id is written next to the value so a click can find the record
                    // again; ActiveItemClicked reads it back with long.Parse(item.LockID).
                    SetValue(a.bm.췺(), a.bm.췖충(), x.ID_KONTROLA.ToString());
                    SetValue(a.bm.췺(), a.bm.췥(), kontrol_cena_sw.ToString());

                    SetValue(a.bm.츃췽(), a.bm.췖충(), x.ID_KONTROLA.ToString());
                    SetValue(a.bm.츃췽(), a.bm.췥(), ctenidavky.ToString());

                    SetValue(a.bm.췰췿(), a.bm.췥(), enum_cteni.ToString());
                    SetValue(a.bm.춲춉(), a.bm.췥(), x.STR_FIRMA);
                    SetValue(a.bm.츃춌(), a.bm.췥(), x.FRM_ICO_NOGUID);
                    SetValue(a.bm.췷(), a.bm.췥(), x.FRM_STAT);
                    SetValue(a.bm.춲춺(), a.bm.췥(), hodnot_den_sw.ToString());
                    SetValue(a.bm.춵췆(), a.bm.췥(), hodnot_dnu_den.ToString());
                    SetValue(a.bm.춵췗(), a.bm.췥(), x.POKUTA.ToString());
                }

                //Global sum footer sw
                AddBlock(a.bm.췖춚());
                // First-section footer showing the sums gathered in the loop above.
                SetValue(a.bm.춲춺(), a.bm.췥(), sumhodk.ToString());
                SetValue(a.bm.춵췆(), a.bm.췥(), sumprest.ToString());
                SetValue(a.bm.춵췗(), a.bm.췥(), sumpokuta.ToString());
                SetValue(a.bm.츃췥(), a.bm.췥(), sumkontrolacas.ToString());
                SetValue(a.bm.츃췡(), a.bm.췥(), sumcektencas.ToString());

                // Resets only the totals reused by the second footer; the first three sums are not
                // read again.
                sumcektencas = 0;
                sumkontrolacas = 0;
                sumvysledek = 0;

                //Niche switche kontroly

                AddBlock(a.bm.츃췄());
                // Records whose id is in _grp_ids are skipped entirely: no block is written and
                // they are left out of the sums.
                foreach (bbKONTROLA x in _grp_spu)
                {
                    _wait.Log(x.CAS.ToLocalTime().ToString(), 0, _grp_spu.Count, enum_cteni++);
                    vysledekenum = 0;
                    kontrol_cena_sw = 0;
                    ctenidavky = 0;

                    //For detail
                    if (!isOnList(x.ID_KONTROLA, _grp_ids))
                    {
                        AddBlock(a.bm.츃춷());

                        SetValue(a.bm.츃췹(), a.bm.췖충(), x.ID_KONTROLA.ToString());
                        // vysledekenum is the number of bbKONTROLARIDICI rows loaded for this
                        // check.
                        vysledekenum = bbKONTROLARIDICI.Load(cmd, x.ID_KONTROLA).Count();
                        x.ParamsLoad(cmd);
                        kontrol_cena_sw = x.Params.GetDouble(a.bm.츃츅());
                        ctenidavky = x.Params.GetDouble(a.bm.츃춡());

                        //Global sum 
                        sumvysledek = sumvysledek + vysledekenum;
                        sumkontrolacas = sumkontrolacas + kontrol_cena_sw;
                        sumcektencas = sumcektencas + ctenidavky;


                        //Kontroly ostatnich
                        SetValue(a.bm.췺(), a.bm.췖충(), x.ID_KONTROLA.ToString());
                        SetValue(a.bm.췺(), a.bm.췥(), kontrol_cena_sw.ToString());

                        SetValue(a.bm.츃췽(), a.bm.췖충(), x.ID_KONTROLA.ToString());
                        SetValue(a.bm.츃췽(), a.bm.췥(), ctenidavky.ToString());

                        SetValue(a.bm.췰췿(), a.bm.췥(), enum_cteni.ToString());
                        SetValue(a.bm.춲춉(), a.bm.췥(), x.STR_FIRMA);
                        SetValue(a.bm.츃춌(), a.bm.췥(), x.FRM_ICO_NOGUID);
                        SetValue(a.bm.춺췞(), a.bm.췥(), vysledekenum.ToString());
                    }
                }
                //Global sum footer notsw
                AddBlock(a.bm.츃춖());
                // Second-section footer; it counts only the records that were not hidden.
                SetValue(a.bm.춺췞(), a.bm.췥(), sumvysledek.ToString());
                SetValue(a.bm.츃췥(), a.bm.췥(), sumkontrolacas.ToString());
                SetValue(a.bm.츃췡(), a.bm.췥(), sumcektencas.ToString());
                //Prepare Mess

                if (_grp_ids.Count > 0)
                {
                    // The extra block is added only while at least one record is hidden.
                    AddBlock(a.bm.츃췟());
                }


            }

            //FOOTER REPAIR
            AddBlock(a.bm.췖췬());

            // These footer values are written after the commander is disposed; the early return
            // for a missing user skips them.
            rXXX.SetValue(this, _app, a.bm.츃춺());
            rXXX.SetValue(this, _app, a.bm.츃췖());
            rXXX.SetValue(this, _app, a.bm.츃췰());
            rXXX.SetValue(this, _app, a.bm.츃췎());
            rXXX.SetValue(this, _app, a.bm.츃춻());
        }
        /// <summary>
        /// Return image by item name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override System.Drawing.Image GetImage(string name)
        {
            // Only one item name has an image; every other name gets null.
            if (name == a.bm.춺춭())
                return Resources._00538_64x64;
            return null;
        }
        /// <summary>
        /// Numerical dialog by person
        /// </summary>
        /// <param name="oldvalue"></param>
        /// <param name="check"></param>
        public void XNumeric(double oldvalue, bbKONTROLA check)
        {
            // Opens a numeric dialog preset to oldvalue; check.CAS_NA_KONTROLU changes only when
            // the user confirms with OK.
            using (frmReportNumeric g = new frmReportNumeric(oldvalue, 0.5, a.bm.췺()))
            {
                if (g.ShowDialog() == DialogResult.OK)
                {

                    check.CAS_NA_KONTROLU = g.TIMESPAN;
                }
            }
        }
        //***************************************
        //* Event zpracuj kontrolu poubezp      *
        //***************************************

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // The name checks are independent ifs with no else, so each click runs only its
            // matching branch and then falls through to the rebuild at the end.
            if (item.Name == a.bm.츃췜())
            {
                rXXX.XText(_app, item.Name);
            }
            if (item.Name == a.bm.츃췾())
            {
                rXXX.XText(_app, item.Name);
            }
            if (item.Name == a.bm.츃췍())
            {
                rXXX.XDate(_app, item.Name);
            }
            if (item.Name == a.bm.츃췳())
            {
                rXXX.XText(_app, item.Name);
            }
            if (item.Name == a.bm.츃춫())
            {
                rXXX.XText(_app, item.Name);
            }
            if (item.Name == a.bm.츃췓())
            {
                rXXX.XText(_app, item.Name);
            }
            if (item.Name == a.bm.츃춺())
            {
                rXXX.XText(_app, item.Name);
            }
            if (item.Name == a.bm.츃췖())
            {
                rXXX.XText(_app, item.Name);
            }
            if (item.Name == a.bm.츃췰())
            {
                rXXX.XText(_app, item.Name);
            }
            if (item.Name == a.bm.츃췎())
            {
                rXXX.XText(_app, item.Name);
            }
            if (item.Name == a.bm.츃춻())
            {
                rXXX.XText(_app, item.Name);
            }

            //Upraveni ridice
            if (item.Name == a.bm.췺())
            {
                // Reloads the check by the id stored in the item; long.Parse throws
                // FormatException on a non-numeric LockID, and a missing record skips the edit.
                using (bbDBCommander cmd = _app.Database.CreateCommander())
                {
                    bbKONTROLA X = bbKONTROLA.LoadByID(cmd, long.Parse(item.LockID));
                    if (X != null)
                    {
                        X.ParamsLoad(cmd);
                        rXXX.XNumDB(_app, X, a.bm.츃츅(), 0.5, a.bm.츃췑(), ref __sxZB_Edit);
                    }
                }
            }

            //Upraveni switch
            if (item.Name == a.bm.츃췽())
            {
                // Same as the branch above, but edits the second numeric parameter with its own
                // caption.
                using (bbDBCommander cmd = _app.Database.CreateCommander())
                {
                    bbKONTROLA X = bbKONTROLA.LoadByID(cmd, long.Parse(item.LockID));
                    if (X != null)
                    {
                        X.ParamsLoad(cmd);
                        rXXX.XNumDB(_app, X, a.bm.츃춡(), 0.5, a.bm.츃춎(), ref __sxZB_Edit);
                    }
                }
            }

            //**********************
            //*Display repair dialog
            //**********************
            if (item.Name == a.bm.츃췧())
            {
                // The dialog offers only the interval; casod/casdo change only on OK, and the
                // rebuild at the end applies them.
                frmREPSelect l = new frmREPSelect(_app, _repparams, new milaBexReportParams.ReportParamType[]
                {
                        milaBexReportParams.ReportParamType.Interval
                });
                if (l.ShowDialog() == DialogResult.OK)
                {
                    casod = l.CASOD;
                    casdo = l.CASDO;
                }

            }
            //********************
            //*Invoke report update
            //********************
            if (item.Name == a.bm.췰췕())
            {
                // Raises the report event, and the unconditional UpdateReport below still rebuilds
                // afterwards.
                DoReportEvent(a.bm.춵췹(), null);
            }


            if (item.Name == a.bm.츃춆())
            {
                rXXX.XCheck(_app, item.Name);
            }
            if (item.Name == a.bm.츃춤())
            {
                rXXX.XCheck(_app, item.Name);
            }
            if (item.Name == a.bm.츃췹())
            {
                // Adds the clicked record's id and rewrites the whole list into the parameter;
                // adding the same id twice stores it twice, which isOnList tolerates.
                _grp_ids.Add(long.Parse(item.LockID));
                System.Text.StringBuilder result = new System.Text.StringBuilder();
                foreach (long i in _grp_ids)
                {

                    // The separator is added only before the second and later ids;
                    // generateSelectGrp splits the stored text on ',' when reading it back.
                    if (result.Length > 0)
                    {
                        result.Append(a.bm.춵() + i.ToString());
                    }
                    else
                    {
                        result.Append(i);
                    }

                }

                REPParams.SetParam(a.bm.츃췌(), result.ToString());
            }
            // Clearing the parameter makes generateSelectGrp return an empty list, so every record
            // shows again on the rebuild.
            if (item.Name == a.bm.츃췟())
            {
                REPParams.SetParam(a.bm.츃췌(), string.Empty);
            }


            // Every click ends in a rebuild, whichever branch matched.
            UpdateReport();
        }




        /// <summary>
        /// Sets skupiny.
        /// </summary>
        private List<long> generateSelectGrp()
        {
            // An empty parameter yields an empty list; otherwise each comma-separated piece is
            // parsed, so "12,40" gives [12, 40], and an empty piece such as in "12,,40" makes
            // long.Parse throw.
            List<long> selG = new List<long>();
            string paramGRP = REPParams.GetParam(a.bm.츃췌());
            if (paramGRP != string.Empty)
            {
                string[] group = paramGRP.Split(',');

                foreach (string s in group)
                {
                    selG.Add(long.Parse(s));
                }
            }
            return selG;
        }
        /// <summary>
        /// Return true if value is on list/array
        /// </summary>
        /// <param name="value"></param>
        /// <param name="arraylist"></param>
        /// <returns></returns>
        private bool isOnList(long value, List<long> arraylist)
        {
            // Linear scan returning true on the first equal id, so the cost grows with the number
            // of hidden ids.
            foreach (long i in arraylist)
            {
                if (value == i)
                    return true;
            }
            return false;
        }
    }
}
