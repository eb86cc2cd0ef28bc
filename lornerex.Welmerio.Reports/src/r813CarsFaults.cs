/*
 * Builds a report that lists every vehicle of a control with a count of harsh speed changes and a
 * count of recorded faults per group. MakeReport stores the app info and control, loads the user,
 * vehicles and cards, runs the first-time text setup once per control, then reloads the template
 * and calls UpdateReport. UpdateReport wraps DoUpdateReport so the wait window is always hidden,
 * and DoUpdateReport writes the header and then one row per vehicle in SPZ order.
 * ActiveItemClicked reacts to clicks on active items and rebuilds through the same UpdateReport
 * path. The Faults list is shared state that is refilled for each vehicle.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.App;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.Data;
using lornerex.DBII;
using lornerex.Welmerio.Digitach;
using Lex = a.bm;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Per vehicle, counts harsh accelerations and recorded faults grouped by kind.
    /// </summary>
    public class r813CarsFaults : milaBexReport
    {
        /// <summary>
        /// Shows progress per vehicle and carries the cancel flag read in the vehicle loop.
        /// UpdateReport hides it.
        /// </summary>
        TG_WAIT RepWait = new TG_WAIT();
        bbKONTROLA m_kontrola;
        bbDBAppInfo m_info;
        bbKONTROLAUZIVATEL m_user;
        object[] m_cards;
        object[] m_vozidla;
        /// <summary>
        /// Raised through ref by rXXX.XSet in ActiveItemClicked. While raised, one rebuild is
        /// skipped and the flag is then cleared.
        /// </summary>
        bool m_modified;
        /// <summary>
        /// Raised through ref by the first-time text setup or by text edits. DoUpdateReport then
        /// passes it to r9XX.UpdateUser before the header reads m_user.
        /// </summary>
        bool m_newUser;
        /// <summary>
        /// Fault groups of the vehicle currently being written, reused across vehicles.
        /// </summary>
        List<StatItem> Faults = new List<StatItem>();

        /// <summary>
        /// Leaves Template unset. MakeReport calls Init before any build.
        /// </summary>
        public r813CarsFaults() { }

        public r813CarsFaults(bbLng lng)
        {
            Init();
        }

        /// <summary>
        /// Loads the layout from resources and localizes it for this report type. MakeReport calls
        /// it again, so each build drops the previous layout.
        /// </summary>
        void Init()
        {
            Template = bbReportItemDocument.LoadFromResource(lornerex.Welmerio.Tepmlates.r813CarsFaults());
            Template.Localize(this.GetType(), null);
        }

        /// <summary>
        /// Also prefixes the key of the STAV marker in the control's params, so the
        /// once-per-control text setup is tracked per report.
        /// </summary>
        public override string ReportID
        {
            get { return (Lex.r813CarsFaults); }
        }

        public override string ReportName
        {
            get { return (REPLNG.r813CarsFaults); }
        }

        public override string ReportDescription
        {
            get { return (REPLNG.r813note); }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return (new grpKontrolaVsechVozidel()); }
        }

        public override string[] WorkGroups
        {
            get { return (new string[] { Lex.r900 }); }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return (lornerex.Welmerio.Properties.Resources.I025); }
        }

        /// <summary>
        /// MakeReport reads both of these from the params it receives.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return (new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola }); }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            m_info = reportparams.Info;
            m_kontrola = reportparams.Kontrola;

            // A missing control ends the call before any data is loaded, so no document is built.
            if (m_kontrola == null)
                return;

            using (bbDBCommander db = m_info.Database.CreateCommander())
            {
                // Loaded first because FirstInitText below works on this user.
                m_user = r9XX.LoadUser(db, m_kontrola);

                m_vozidla = bbKONTROLAVOZIDLA.Load(db, m_kontrola.ID_KONTROLA);
                m_cards = bbKONTROLARIDICI.Load(db, m_kontrola.ID_KONTROLA);

                // An empty marker means this report has never set up its texts for this control.
                // Writing DONE right after keeps later opens from overwriting edited texts.
                if (m_kontrola.Params.GetString(ReportID + Lex.STAV) == string.Empty)
                {
                    r9XX.FirstInitText(m_info, m_kontrola, m_user, new string[] { Lex.INFO, Lex.LOCUSER }, ref m_newUser);
                    m_kontrola.Params.SetString(ReportID + Lex.STAV, Lex.DONE);
                }
            }

            // The fresh template has to be in place before UpdateReport adds blocks to it.
            Init();
            UpdateReport();
        }

        /// <summary>
        /// Called from MakeReport and after every handled click. The finally block hides the wait
        /// window on cancel and on exceptions.
        /// </summary>
        public void UpdateReport()
        {
            try
            {
                DoUpdateReport();
            }
            finally
            {
                RepWait.Hide();
            }
        }

        public void DoUpdateReport()
        {
            // Without this, a rebuild would add blocks after those of the previous build.
            Pages.ClearDocument();

            if (m_newUser)
                r9XX.UpdateUser(m_info, ref m_user, ref m_newUser);

            // Enables cancelling from the wait window.
            RepWait.StornoEnable();

            AddBlock(Lex.HEAD);
            r9XX.UserSet(this, m_user);
            r9XX.SetValue(this, m_user, Lex.LOCUSER);
            SetValue(Lex.CJEV, Lex.VALUE, m_kontrola.CJ);

            r9XX.UserSet(this, m_user);
            SetValue(Lex.FORM, Lex.VALUE, m_kontrola.FRM_NAZEV);

            AddBlock(Lex.HEADL);
            rXXX.FootService(this, m_info);

            bbPropertyComparer c = new bbPropertyComparer();

            using (bbDBCommander db = m_info.Database.CreateCommander())
            {        
                // The sorted array replaces m_vozidla, so rows and progress both follow SPZ order.
                c.Add(Lex.SPZ, true);
                m_vozidla = c.SortArray(m_vozidla);
                int i = 0;       

                foreach (bbKONTROLAVOZIDLA vozidlo in m_vozidla)
                {

                    // Counts are per vehicle, so groups from the previous vehicle must not carry
                    // over.
                    Faults.Clear();

                    // Progress is logged before the cancel check. i counts vehicles from zero.
                    RepWait.Log(vozidlo.SPZ, 0, m_vozidla.Length, i++);

                    // Returning here keeps the rows already written. UpdateReport's finally still
                    // hides the window.
                    if (RepWait.STORNO) return;
                    DateTime datumod;
                    datumod = default;
                    DateTime datumdo;
                    datumdo = default;

                    // A date at or before 1900-01-01, such as an unset DateTime.MinValue, falls
                    // back to the control's period.
                    if (vozidlo.CAS_OD > new DateTime(1900, 1, 1))
                        datumod = vozidlo.CAS_OD;
                    else
                        datumod = m_kontrola.CAS_OD;

                    if (vozidlo.CAS_DO > new DateTime(1900, 1, 1))
                        datumdo = vozidlo.CAS_DO;
                    else
                        datumdo = m_kontrola.CAS_DO;

                    // Both Rychlosti and Poruchy, read below, come from this load and are limited
                    // to datumod to datumdo.
                    bbDataIVVozidlo DataOne = new bbDataIVVozidlo();
                    DataOne.Load(db, datumod, datumdo, vozidlo.ID_VOZIDLA, m_kontrola.ID_KONTROLA, false);

                    // The row is added before any data check, so a vehicle with no data still gets
                    // its SPZ line.
                    AddBlock(Lex.ITEMC);
                    SetValue(Lex.ITEMC, Lex.VALUE, vozidlo.SPZ);

                    // No speed samples shows a placeholder rather than 0, so that no data is not
                    // read as no events.
                    if (DataOne.Rychlosti.Items.Count == 0)
                    {

                        SetValue(Lex.IRPUFR, Lex.VALUE, Lex.MIN3);
                    }
                    else
                    {
                        int accelCount = 0;
                        // Only samples with a magnitude strictly above this threshold count.
                        double max = bbReport.GetAccel();

                        // Example: a threshold of 2.0 with samples 1.5, -2.5, 3.0 and 2.0 gives a
                        // count of 2. The sample equal to the threshold does not count.
                        foreach (bbDigitachSpeed speed in DataOne.Rychlosti.Items)
                        {
                            // Abs counts hard braking (negative accel) as well as acceleration.
                            if (Math.Abs(speed.accel) > max)
                            {
                                accelCount++;
                            }
                        }

                        SetValue(Lex.IRPUFR, Lex.VALUE, accelCount.ToString());
                    }

                    // Faults are grouped by description, so different codes in the same group add
                    // up to one count.
                    foreach (bbDigitachFault porucha in DataOne.Poruchy.Items)
                    {
                        // Codes outside every group come back as Lex.USE and are still collected.
                        string groupIdent = GetFaultDescriptionFor(porucha.Typ.Value);

                        // The group ident is compared as a string. Each group gets one StatItem
                        // per vehicle.
                        if (!StatItem.Exists(Faults, groupIdent))
                        {
                            // The first fault of a group only creates its item. Each later fault
                            // of that group adds one to the matching item.
                            Faults.Add(new StatItem(groupIdent));
                        }
                        else
                        {
                            // Each ident is held once, so exactly one item matches.
                            foreach (StatItem item in Faults)
                            {
                                if (item.Ident == groupIdent)
                                    item.Count += 1;
                            }
                        }
                    }

                    // The ident also names the template field. Codes with no group (Lex.USE) have
                    // no field, so they are not written.
                    foreach(StatItem item in Faults)
                    {
                        if(item.Ident != Lex.USE)
                        {
                            // A group with no faults on this vehicle gets no SetValue call.
                            SetValue(item.Ident, Lex.VALUE, item.Count.ToString());  
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a fault code byte to one of five group idents. Any code not listed falls to
        /// Lex.USE.
        /// </summary>
        private string GetFaultDescriptionFor(byte c)
        {
            // The byte is formatted with the Lex.DONE format string, and the case labels must
            // match that formatted text.
            string code = c.ToString(Lex.DONE).ToString();

            // Five groups are built. ob101 and ob105 each take one code, ob102 takes four, ob103
            // sixteen and ob104 eight.
            switch (code)
            {
                case Lex.ob8a:
                    return (Lex.ob101);
                case Lex.ob9a:
                case Lex.ob1a:
                case Lex.ob3a:
                case Lex.obAa:
                    return (Lex.ob102);
                case Lex.ob8b:
                case Lex.ob9b:
                case Lex.ob1b:
                case Lex.ob1c:
                case Lex.ob3b:
                case Lex.ob3c:
                case Lex.ob0a:
                case Lex.ob0b:
                case Lex.ob0c:
                case Lex.ob5a:
                case Lex.ob5b:
                case Lex.ob6a:
                case Lex.ob7a:
                case Lex.ob2a:
                case Lex.ob2b:
                case Lex.ob4a:
                    return (Lex.ob103);
                case Lex.ob1d:
                case Lex.ob3d:
                case Lex.ob5c:
                case Lex.ob6b:
                case Lex.ob2c:
                case Lex.ob2d:
                case Lex.ob4b:
                case Lex.ob4c:
                    return (Lex.ob104);
                case Lex.ob4d:
                    return (Lex.ob105);
                default:
                    break;
            }

            // The default case breaks out of the switch to reach this return.
            return (Lex.USE);         
        }

        /// <summary>
        /// Only the LOGO name supplies an image. Every other name gets null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == (Lex.LOGO))
                return (lornerex.Welmerio.Properties.Resources.root);
            return (null);
        }

        /// <summary>
        /// Each item name raises its own event or edit. USERSET can raise m_modified, which skips
        /// the rebuild once.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // These checks are separate ifs, not else-ifs. A click on an item that matches none of
            // them still leads to a rebuild.
            if (item.Name == (Lex.FORM))
            {
                DoReportEvent(Lex.OPENIRPU, null);
            }

            if (item.Name == (Lex.RQRKTXT))
            {
                DoReportEvent(Lex.OPENRQRKTR, null);
            }

            if (item.Name == (Lex.LOCUSER))
            {
                rXXX.XTextDB(m_info, m_user, Lex.LOCUSER, ref m_newUser);
            }

            // LOCUSER2 edits the INFO text, not a text of its own name.
            if (item.Name == (Lex.LOCUSER2))
            {
                rXXX.XTextDB(m_info, m_user, Lex.INFO, ref m_newUser);
            }

            // Deletes the INFO text. m_newUser can be raised here, so the rebuild below first
            // applies the user change.
            if (item.Name == (Lex.DELIRPU))
            {
                r9XX.ItemDeleteDB(m_info, m_user, Lex.INFO, ref m_newUser);
            }

            if (item.Name == (Lex.USERSET))
            {
                // Opens the settings for TEXTS and can raise m_modified, which skips the rebuild
                // that follows.
                rXXX.XSet(new string[] { Lex.TEXTS }, ref m_modified);
            }

            // Rebuilds unless settings were just changed. The flag is cleared so the next click
            // rebuilds.
            if (!m_modified)
            {
                UpdateReport();
            }
            else
            {
                m_modified = false;
            }
        }
    }
}
