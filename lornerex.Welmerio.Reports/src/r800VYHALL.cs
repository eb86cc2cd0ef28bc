/*
 * Builds a per-driver report for one check record. MakeReport stores the check, loads its user and
 * its bbKONTROLARIDICI rows, seeds user text once per report id, loads the template and builds.
 * DoUpdateReport writes the header blocks and sorts the rows. For each row it loads driver data,
 * synchronizes stored settings, prepares norm results and writes a driver block with its messages.
 * ActiveItemClicked toggles check parameters, changes the message sort or opens help, and rebuilds
 * unless help was shown. The flags live in _kontrola.Params and are read again on every build; the
 * sort choice and the __init and __help flags are fields kept between clicks.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
    public class r800VYHALL : milaBexReport
    {
        /// <summary>
        /// Check passed in by MakeReport; every build reads its parameters and the click handler
        /// toggles them.
        /// </summary>
        bbKONTROLA _kontrola;
        bbDBAppInfo _app;
        bbKONTROLAUZIVATEL _uzivatel;
        object[] _result_flds;
        /// <summary>
        /// Set by reference in FirstInitText and XTextDB; while true, the next build refreshes
        /// _uzivatel through UpdateUser first.
        /// </summary>
        bool __init;
        /// <summary>
        /// Set by reference when help is opened; the click handler then skips one rebuild and
        /// clears it.
        /// </summary>
        bool __help;
        TG_WAIT _wait = new TG_WAIT();
        /// <summary>
        /// Sort key and direction for the message lists, passed to rXXX.Sort; each sort click flips
        /// the direction.
        /// </summary>
        string _usermess_order = string.Empty;
        bool _usermss_order = true;

        
        public override string ReportID => a.bm.췑춪();

        /// <summary>
        /// The name comes from the localized resource rather than from a fixed string.
        /// </summary>
        public override string ReportName => (string)REPLNG.strtiskporuseninorem;

        public override string ReportDescription => a.bm.췧춚();

        public override milaBexReportGroupInfo ReportGroup => new grpKontrolaVsechRidicu();

        public override string[] WorkGroups => new string[] { a.bm.츃춚() };

        public override Image ReportIcon
        {
            get
            {
                return Resources._00214_16x16;
            }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[]
        {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Kontrola
        };

        /// <summary>
        /// Main Constructor
        /// </summary>
        public r800VYHALL()
        {
        }
        /// <summary>
        /// Next major constructor
        /// </summary>
        /// <param name="lng"></param>
        public r800VYHALL(bbLng lng)
        {
            this.Initialize();
        }
        /// <summary>
        /// Base Report
        /// </summary>
        private void Initialize()
        {
            this.Template = bbReportItemDocument.LoadFromResource(Resources.MAIN_EX);
            this.Template.Localize(GetType(), null);
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            _app = reportparams.Info;
            _kontrola = reportparams.Kontrola;

            // With no check, the method returns before loading the template or building anything.
            if (_kontrola == null)
                return;
            using (bbDBCommander cmd = _app.Database.CreateCommander())
            {
                _uzivatel = r9XX.LoadUser(cmd, _kontrola);
                _result_flds = bbKONTROLARIDICI.Load(cmd, _kontrola.ID_KONTROLA);

                // One-time setup keyed by ReportID plus a suffix: the text is seeded only while
                // that parameter is empty, and a marker value is then stored under the same key.
                if (_kontrola.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
                {
                    r9XX.FirstInitText(_app, _kontrola, _uzivatel, new string[] { a.bm.췗춦(), a.bm.췰축() }, ref __init);
                    _kontrola.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
                }
            }


            // The template is loaded after the database work above, and the build follows
            // immediately.
            this.Initialize();
            //Nacteni hodonty z predchoziho
            this.UpdateReport();
        }
        /// <summary>
        /// Update
        /// </summary>
        public void UpdateReport()
        {
            // The finally block hides the wait window even when the build is cancelled or throws.
            try
            {
                DoUpdateReport();
            }
            finally
            {
                _wait.Hide();
            }
        }
        /// <summary>
        /// Do it result
        /// </summary>
        public void DoUpdateReport()
        {

            // Clears earlier output so rebuilding after a click does not append duplicate blocks.
            Pages.ClearDocument();

            //Rebuild Uzivatel
            if (__init)
                r9XX.UpdateUser(_app, ref _uzivatel, ref __init);

            // Enables cancelling; the loop checks STORNO once per driver row.
            _wait.StornoEnable();


            //Write identificaci a filtru
            AddBlock(a.bm.춺춹());
            r9XX.UserSet(this, _uzivatel);
            r9XX.SetValue(this, _uzivatel, a.bm.췰축());
            SetValue(a.bm.춺췕(), a.bm.췥(), _kontrola.CJ);

            //pripraveni zobrazovaneho jmena
            r9XX.UserSet(this, _uzivatel);
            SetValue(a.bm.췏(), a.bm.췥(), _kontrola.FRM_NAZEV);
            SetValue(a.bm.췝췙(), a.bm.췊(), true);
            // Group caption built from a localized prefix, a separator and the check's group
            // description.
            SetValue(a.bm.췝췙(), a.bm.췥(), (string)REPLNG.GroupsRes + a.bm.춺춪() + rXXX.GetGroupDescription(this, _kontrola));


            //Write mess hlavicku
            AddBlock(a.bm.췝춪());
            // Writes the current state of the check parameters that ActiveItemClicked toggles
            // through XCheck.
            r9XX.SetValue(this, _kontrola, new string[]
            {
                a.bm.츃츄(),
                a.bm.츃췢(),
                a.bm.츃췶(),
                a.bm.츃춼(),
                a.bm.츃췸(),
                a.bm.츃춥(),
                a.bm.췗췬(),
                a.bm.츃췿(),
                a.bm.츃춟()
            });

            AddBlock(a.bm.췝췛());


            //FOOT SERVICE
            rXXX.FootService(this, _app);


            //PROGRAMIKA
            bbPropertyComparer bbPropertyComparer = new bbPropertyComparer();


            using (bbDBCommander cmd = _app.Database.CreateCommander())
            {

                //Setridit podle asc
                bbPropertyComparer.Add(a.bm.췧췼(), true);
                // The sorted array replaces the field, so the ascending order persists for later
                // rebuilds.
                _result_flds = bbPropertyComparer.SortArray(_result_flds);


                //Kde nastal problem
                int enum_cteni = 0;
                // The filter flags are read once per build and then used for every driver row.
                bool od = rXXX.GetBool(_kontrola.Params.GetString(a.bm.츃춼()));
                bool doa = rXXX.GetBool(_kontrola, a.bm.츃췶());
                bool na_konci = rXXX.GetBool(_kontrola.Params.GetString(a.bm.츃췸()));
                bool cdo = rXXX.GetBool(_kontrola.Params.GetString(a.bm.츃춥()));
                foreach (bbKONTROLARIDICI x in _result_flds)
                {
                    AetrResults results = new AetrResults();

                    // Progress counts up through the rows; the post-increment means the first row
                    // logs 0.
                    _wait.Log(x.STR_RIDIC, 0, _result_flds.Length, enum_cteni++);
                    // Cancelling leaves the document with the rows written so far, and the finally
                    // in UpdateReport still hides the wait window.
                    if (_wait.STORNO) return;


                    //Tri nejdulezitejsi veci
                    bbDataIVRidic data = new bbDataIVRidic();
                    data.Load(cmd, x.CAS_OD, x.CAS_DO, x.ID_RIDICI, _kontrola.ID_KONTROLA);


                    if (data != null)
                    {
                        //Synchronizace Konfiguraci skupin z aetr storna            
                        if (data.Aetr != null)
                        {
                            bbAETR_NOPRINT.SynchronizeFromDB(cmd, x.ID_RIDICI, _kontrola.ID_KONTROLA, data.Aetr.Messages);
                        }

                        //Obsahuje celou array konfigurace a pro envelopu kde se to nám hodí včetně normy!
                        rXXX.PrepareNorms(this, data, x, _kontrola, ref results);


                        List<AetrMessages> msg = new List<AetrMessages>();
                        msg = rXXX.GetMsgs(msg, results, x.CAS_OD, x.CAS_DO, od, doa, na_konci);

                        AetrMessages aetrusermss = new AetrMessages();
                        aetrusermss = rXXX.GetMsgsUser(data.Aetr.UserMessages, x.CAS_OD, x.CAS_DO, rXXX.GetBool(_kontrola, a.bm.츃츄()), rXXX.GetBool(_kontrola, a.bm.츃췢()));
                        // User messages are added as one extra entry only when at least one falls
                        // inside the interval.
                        if (aetrusermss.Count > 0)
                            msg.Add(aetrusermss);

                        // A driver block is written when there are messages, or for every driver
                        // when the parameter checked here is false.
                        if (msg.Count > 0 || !rXXX.GetBool(_kontrola, a.bm.츃춟()))
                        {
                            // Write header Ridice
                            AddBlock(a.bm.춺춟());
                            SetValue(a.bm.축(), a.bm.췥(), x.STR_RIDIC);
                            SetValue(a.bm.췖췑(), a.bm.췥(), x.CISLOKARTY);

                            //Interval
                            Fmt.SetReportInterval(this, x.CAS_OD, x.CAS_DO);


                            // Zmeny konfigurace
                            if (_kontrola.Params.GetString(a.bm.츃췿()) != string.Empty)
                            {
                                AddBlock(a.bm.췝추());
                                foreach (AetrNormySkupinaZmena z_knfig in rXXX.GetConfigList(data.Aetr, x.CAS_OD, x.CAS_DO))
                                {
                                    AddBlock(a.bm.췝츁());
                                    SetValue(a.bm.췖췻(), a.bm.췥(), z_knfig.Cas.ToLocalTime().ToString(a.bm.췳()));
                                    SetValue(a.bm.췝췪(), a.bm.췥(), z_knfig.Norma.Description + a.bm.췧춵() + z_knfig.Norma.Group.Description + a.bm.췧츃());
                                    SetValue(a.bm.췝춭(), a.bm.췥(), z_knfig.TimeZoneID);
                                }
                                AddBlock(a.bm.췝춙());
                            }


                            // Normy TB
                            if (results != null)
                            {

                                // For each norm, messages are filtered by interval and flags,
                                // sorted by the current key and direction, and then written.
                                foreach (AetrResult tb_normy in results)
                                {
                                    AddBlock(a.bm.춺췅());
                                    SetValue(a.bm.춺췺(), a.bm.췥(), tb_normy.Norma.Description);

                                    //SORT - Solve if correct and print
                                    Array s = rXXX.Sort(rXXX.AddResultMess(tb_normy.Messages, x.CAS_OD, x.CAS_DO, od, doa, na_konci, cdo), _usermess_order, _usermss_order);

                                    r906.WriteMessNew(this, s, _kontrola, x.CAS_OD, x.CAS_DO, od);
                                }
                            }

                            // Usermss
                            string t_user_mess = rXXX.GetUserMessCaption(data, rXXX.GetBool(_kontrola.Params.GetString(a.bm.츃츄())), rXXX.GetBool(_kontrola.Params.GetString(a.bm.츃췢())));
                            // The user-message section is written only when the caption text is
                            // non-empty.
                            if (t_user_mess.Length > 0)
                            {
                                AddBlock(a.bm.춺췅());
                                SetValue(a.bm.춺췺(), a.bm.췥(), t_user_mess);
                                // Solve mess
                                AetrMessages mmm = new AetrMessages();
                                rXXX.AddUserMess(mmm, data.Aetr.UserMessages, x.CAS_OD, x.CAS_DO, rXXX.GetBool(_kontrola, a.bm.츃츄()), rXXX.GetBool(_kontrola, a.bm.츃췢()));

                                r906.WriteMessNew(this, rXXX.Sort(mmm, _usermess_order, _usermss_order), _kontrola, x.CAS_OD, x.CAS_DO, od);
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Return image by item name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == a.bm.춺춭())
                return Resources._00538_64x64;
            return null;
        }
        //***************************************
        //* Event zpracuj kontrolu poubezp      *
        //***************************************

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // The name checks are independent ifs, so only the clicked item's branch runs before
            // the rebuild decision at the end.
            if (item.Name == a.bm.췰축())
            {
                rXXX.XTextDB(_app, _uzivatel, a.bm.췰축(), ref __init);
            }
            if (item.Name == a.bm.츃춼())
            {
                rXXX.XCheck(_kontrola, item.Name);
            }
            if (item.Name == a.bm.츃췸())
            {
                rXXX.XCheck(_kontrola, item.Name);
            }
            if (item.Name == a.bm.츃춥())
            {
                rXXX.XCheck(_kontrola, item.Name);
            }
            if (item.Name == a.bm.츃츄())
            {
                rXXX.XCheck(_kontrola, item.Name);
            }
            if (item.Name == a.bm.츃췢())
            {
                rXXX.XCheck(_kontrola, item.Name);
            }
            if (item.Name == a.bm.츃췶())
            {
                rXXX.XCheck(_kontrola, item.Name);
            }
            if (item.Name == a.bm.췗췬())
            {
                rXXX.XCheck(_kontrola, item.Name);
            }
            if (item.Name == a.bm.츃췿())
            {
                rXXX.XCheck(_kontrola, item.Name);
            }
            if (item.Name == a.bm.츃춟())
            {
                rXXX.XCheck(_kontrola, item.Name);
            }
            //GROUPS
            if (item.Name == a.bm.췝췙())
            {
                rXXX.XGroupResult(ReportID, _kontrola);
            }
            //sortovani mess
            if (item.Name == a.bm.췘췖())
            {
                // Each sort item sets its key and flips the direction, including when a different
                // key is chosen; starting from true, clicking one key gives false and then another
                // key gives true.
                _usermess_order = a.bm.췟춸();
                _usermss_order = !_usermss_order;
            }
            if (item.Name == a.bm.췘췰())
            {
                _usermess_order = a.bm.췘췎();
                _usermss_order = !_usermss_order;
            }
            if (item.Name == a.bm.췘춻())
            {
                _usermess_order = a.bm.췥();
                _usermss_order = !_usermss_order;
            }
            //Stiskni napovedu ext
            if (item.Name == a.bm.췥춏())
            {
                rXXX.XHelp(a.bm.췥춠(), ref __help);
            }

            // After help, the report is not rebuilt, and the flag is cleared so the next click
            // rebuilds as usual.
            if (!__help)
                UpdateReport();
            else
                __help = false;
        }
    }
}
