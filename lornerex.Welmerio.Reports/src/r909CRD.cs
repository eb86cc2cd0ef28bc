/*
 * Fills a report form from one control record, its driver record and the users linked to that
 * control. MakeReport stores the three inputs in fields, loads the users through a database
 * commander, and seeds texts the first time this report is used for a driver. It then reloads and
 * fills the template through UpdateReport. UpdateReport saves a changed user, then fills the
 * driver, control, text and check fields in that order. ActiveItemClicked routes a clicked item to
 * an edit helper that writes into the driver's Params or the user record, then redraws by calling
 * UpdateReport.
 */
using System;
using System.Text;
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.DBII;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public class r909CRD :
        milaBexReport
    {
        bbDBAppInfo apinfo;
        bbKONTROLA kontrola;
        bbKONTROLARIDICI kontrolaridici;
        /// <summary>
        /// All user rows loaded for the control's ID_KONTROLA and ID_UZIVATEL; CoUsersSet and
        /// GetSTRCoUsers read them to show and prefill the co-user list.
        /// </summary>
        bbKONTROLAUZIVATEL[] kontroladals;
        /// <summary>
        /// The user row returned by r9XX.LoadUser for the current control; text edits through
        /// XTextDB and ItemDeleteDB change it by ref.
        /// </summary>
        bbKONTROLAUZIVATEL kontroladal;
        /// <summary>
        /// Raised by ref in r9XX.FirstInitText, rXXX.XTextDB and r9XX.ItemDeleteDB; while it is
        /// true, UpdateReport hands kontroladal and the flag to r9XX.UpdateUser.
        /// </summary>
        bool kontroladal_changed = false;
        /// <summary>
        /// Set by ref in rXXX.XHelp; when it is true after a click, ActiveItemClicked skips one
        /// redraw and clears the flag.
        /// </summary>
        bool kntrb_chng_manual = false;

        public r909CRD()
        {
        }

        /// <summary>
        /// Loads the template right away, so this instance has a layout before MakeReport runs.
        /// </summary>
        public r909CRD(bbLng lng)
        {
            TemplateLoad();
        }

        /// <summary>
        /// Assigns Template from the embedded resource and localizes it against this type.
        /// MakeReport calls this again so that each run fills the layout from the resource.
        /// </summary>
        private void TemplateLoad()
        {
            Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧췦);
            Template.Localize(this.GetType(), null);
        }

        public override string ReportID
        {
            get { return a.bm.췷췮(); }
        }
        public override string ReportName
        {
            get { return REPLNG.strzadrzenikarty; }
        }
        public override string ReportDescription
        {
            get { return a.bm.췧춚(); }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }
        public override string[] WorkGroups
        {
            get { return new string[] { a.bm.췉춰() }; }
        }
        /// <summary>
        /// Only the one language string from a.bm.췳춟() enables this report; every other language
        /// returns false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == a.bm.췳춟();
        }
        public override System.Drawing.Image ReportIcon
        {
            get { return global::춧.춌.coview; }
        }
        /// <summary>
        /// MakeReport reads Info, Kontrola and KontrolaRidici from the params, so callers must
        /// supply these three.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] {
                milaBexReportParams.ReportParamType.AppInfo,
                milaBexReportParams.ReportParamType.Kontrola,
                milaBexReportParams.ReportParamType.KontrolaRidici
            };
            }
        }
        /// <summary>
        /// Order matters: fields are assigned first because the database loads, the first-run text
        /// seeding and UpdateReport all read them.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            apinfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrolaridici = reportparams.KontrolaRidici;

            // The commander is disposed once both loads finish; later saves go through apinfo
            // inside r9XX.UpdateUser.
            using (bbDBCommander c = apinfo.Database.CreateCommander())
            {
                kontroladal = r9XX.LoadUser(c, kontrola);
                kontroladals = bbKONTROLAUZIVATEL.Load(c, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
            }

            // First-run guard keyed by ReportID plus a suffix. An empty value means the texts were
            // never seeded for this driver. After seeding, the key is set to a.bm.춐(), so the next
            // MakeReport skips this block.
            if (kontrolaridici.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
            {
                r9XX.FirstInitText(apinfo, kontrola, kontroladal, new string[] { a.bm.췗춦(), a.bm.췰축() }, ref kontroladal_changed);
                r9XX.FirstInitText(apinfo, kontrola, new string[] { a.bm.췱췗() });

                kontrolaridici.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
            }

            // Reloads the template after seeding, so the block added next and all values are
            // applied to the resource layout.
            TemplateLoad();
            AddBlock(a.bm.췎춞());

            UpdateReport();
        }

        /// <summary>
        /// Also called after every click that doesn't set kntrb_chng_manual, so it must be able to
        /// run many times over one loaded template.
        /// </summary>
        public void UpdateReport()
        {
            rXXX.TestExpiredGroup(this);
            // Saves the user row only when an earlier step marked it changed; UpdateUser takes the
            // flag by ref.
            if (kontroladal_changed)
                r9XX.UpdateUser(apinfo, ref kontroladal, ref kontroladal_changed);

            // Without a stored value, the combo gets the default from a.bm.췷췦(); otherwise the
            // stored driver parameter is shown.
            if (kontrolaridici.Params.GetString(a.bm.춫춶()) == string.Empty)
                SetValue(a.bm.춫춶(), a.bm.췥(), a.bm.췷췦());
            else
                r9XX.SetValue(this, kontrolaridici, a.bm.춫춶());

            this.SetDriverValues();
            this.SetControlValues();
            this.SetTextValues();
            this.SetCheckValues();
        }

        /// <summary>
        /// When kontrolaridici is null, the three name, birth date and address fields are blanked
        /// instead of filled.
        /// </summary>
        void SetDriverValues()
        {
            if (kontrolaridici != null)
            {
                SetValue(a.bm.축(), a.bm.췥(), kontrolaridici.STR_RIDIC);
                r9XX.SetValueTable(this, a.bm.췆춮(), kontrolaridici.DATNAROZ);
                // The address cell is built from street, town and postal code in that order.
                r9XX.SetValueTable(this, a.bm.췆춪(), new string[] {
                kontrolaridici.ULICE,
                kontrolaridici.MESTO,
                kontrolaridici.PSC
            });
                r9XX.SetValue(this, kontrolaridici, a.bm.췏췰());

                // A stored text wins; without one, the field shows the driver's STR_RIDIC, the
                // same value XTextPreFill offers on click.
                if (kontrolaridici.Params.GetString(a.bm.췏췎()) != string.Empty)
                    r9XX.SetValue(this, kontrolaridici, a.bm.췏췎());
                else
                    SetValue(a.bm.췏췎(), a.bm.췥(), kontrolaridici.STR_RIDIC);
            }
            else
                r9XX.SetValueEmpty(this, new string[] { a.bm.축(), a.bm.췆춮(), a.bm.췆춪() });
        }

        void SetControlValues()
        {
            r9XX.SetValue(this, kontroladal, a.bm.췰축());
            r9XX.SetValue(this, kontrolaridici, a.bm.췷춝());
            SetValue(a.bm.춺췕(), a.bm.췥(), kontrola.CJ);
            r9XX.SetValue(this, kontrolaridici, a.bm.췷춝());
            // An unset date (MinValue) is seeded from the control time, converted to local time,
            // and stored in Params, so later redraws show the stored value rather than a new
            // default.
            if (kontrolaridici.Params.GetDateTime(a.bm.췷춢()) == DateTime.MinValue)
                kontrolaridici.Params.SetDateTime(a.bm.췷춢(), kontrola.CAS.ToLocalTime());
            r9XX.SetValueDateTime(this, kontrolaridici, a.bm.췷춢());
            kontrolaridici.Params.GetDateTime(a.bm.췷춢());
            SetValue(a.bm.췖췻(), a.bm.췥(), kontrola.CAS.ToLocalTime().ToShortDateString());
            SetValue(a.bm.췖췡(), a.bm.췥(), kontrola.CAS.ToLocalTime().ToShortTimeString());
            // The second date stays unset until the stamp item is clicked. When it is set, date
            // and time are shown and the flag item is true. When it is reset to MinValue, both
            // cells are blanked and the flag is false.
            if (kontrolaridici.Params.GetDateTime(a.bm.췷춍()) != DateTime.MinValue)
            {
                SetValue(a.bm.췷췣(), a.bm.췥(), kontrolaridici.Params.GetDateTime(a.bm.췷춍()).ToShortDateString());
                SetValue(a.bm.췷췩(), a.bm.췥(), kontrolaridici.Params.GetDateTime(a.bm.췷춍()).ToShortTimeString());
                SetValue(a.bm.췷췴(), a.bm.췊(), true);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { a.bm.췷췣(), a.bm.췷췩() });
                SetValue(a.bm.췷췴(), a.bm.췊(), false);
            }
            // Position and co-user fields come last because they read kontroladal and kontroladals
            // loaded in MakeReport.
            r9XX.UserSetPosition(this, kontrola, kontroladal);
            r9XX.CoUsersSet(this, kontrola, kontroladals, a.bm.췷췄());
            r9XX.SetValue(this, kontrolaridici, a.bm.췷췫());
        }

        void SetTextValues()
        {
            r9XX.SetValue(this, kontrolaridici, new string[] {
            a.bm.췏췾(),
            a.bm.췏췳(),
            a.bm.췏츅(),
            a.bm.췏췥(),
            a.bm.췏췖()
        });
        }

        /// <summary>
        /// Four independent toggles share one pattern. When the stored parameter equals a.bm.춐(),
        /// the paired items are drawn Black, the text is set to a.bm.췜() and the boolean is true.
        /// Otherwise they are Transparent, the text is a.bm.췖춲() and the boolean is false. A
        /// parameter that was never set counts as off.
        /// </summary>
        void SetCheckValues()
        {
            if (kontrolaridici.Params.GetString(a.bm.췏췍()) == a.bm.춐())
            {
                Check(new string[]
                {
                a.bm.췷췋(),
                a.bm.췏췳()
            }, a.bm.춺췹(), System.Drawing.Color.Black);
                SetValue(a.bm.췏췍(), a.bm.췥(), a.bm.췜());
                SetValue(a.bm.췏췳(), a.bm.췊(), true);
            }
            else
            {
                Check(new string[]
                {
                a.bm.췷췋(),
                a.bm.췏췳()
            }, a.bm.춺췹(), System.Drawing.Color.Transparent);
                SetValue(a.bm.췏췍(), a.bm.췥(), a.bm.췖춲());
                SetValue(a.bm.췏췳(), a.bm.췊(), false);
            }

            if (kontrolaridici.Params.GetString(a.bm.췏춫()) == a.bm.춐())
            {
                Check(new string[]
                {
                a.bm.췷췅(),
                a.bm.췏츅()
            }, a.bm.춺췹(), System.Drawing.Color.Black);
                SetValue(a.bm.췏춫(), a.bm.췥(), a.bm.췜());
                SetValue(a.bm.췏츅(), a.bm.췊(), true);
            }
            else
            {
                Check(new string[]
                {
                a.bm.췷췅(),
                a.bm.췏츅()
            }, a.bm.춺췹(), System.Drawing.Color.Transparent);
                SetValue(a.bm.췏춫(), a.bm.췥(), a.bm.췖춲());
                SetValue(a.bm.췏츅(), a.bm.췊(), false);
            }

            if (kontrolaridici.Params.GetString(a.bm.췏춌()) == a.bm.춐())
            {
                Check(new string[]
                {
                a.bm.췷췺(),
                a.bm.췏췥()
            }, a.bm.춺췹(), System.Drawing.Color.Black);
                SetValue(a.bm.췏춌(), a.bm.췥(), a.bm.췜());
                SetValue(a.bm.췏췥(), a.bm.췊(), true);
            }
            else
            {
                Check(new string[]
                {
                a.bm.췷췺(),
                a.bm.췏췥()
            }, a.bm.춺췹(), System.Drawing.Color.Transparent);
                SetValue(a.bm.췏춌(), a.bm.췥(), a.bm.췖춲());
                SetValue(a.bm.췏췥(), a.bm.췊(), false);
            }

            if (kontrolaridici.Params.GetString(a.bm.췏춺()) == a.bm.춐())
            {
                Check(new string[]
                {
                a.bm.췷춓(),
                a.bm.췏췖()
            }, a.bm.춺췹(), System.Drawing.Color.Black);
                SetValue(a.bm.췏췖(), a.bm.췊(), true);
                SetValue(a.bm.췏춺(), a.bm.췥(), a.bm.췜());
            }
            else
            {
                Check(new string[]
                {
                a.bm.췷춓(),
                a.bm.췏췖()
            }, a.bm.춺췹(), System.Drawing.Color.Transparent);
                SetValue(a.bm.췏췖(), a.bm.췊(), false);
                SetValue(a.bm.췏춺(), a.bm.췥(), a.bm.췖춲());
            }
        }

        /// <summary>
        /// Applies one property d with value e to every item named in c; an empty array changes
        /// nothing.
        /// </summary>
        void Check(string[] c, string d, object e)
        {
            foreach (string s in c)
            {
                SetValue(s, d, e);
            }
        }

        /// <summary>
        /// Each matching branch writes through a helper into Params or the user row. The redraw at
        /// the end then shows the new values.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == a.bm.춫춶())
                r9XX.XCombo(kontrolaridici, item.Name);

            if (item.Name == a.bm.췰축())
                rXXX.XTextDB(apinfo, kontroladal, item.Name, ref kontroladal_changed);

            if (item.Name == a.bm.췷춝())
                rXXX.XText(kontrolaridici, item.Name);
            // The driver name, birth date and address items are not edited here; they raise a
            // report event for the host to handle.
            if (item.Name == a.bm.축() || item.Name == a.bm.췆춪() || item.Name == a.bm.췆춮())
                DoReportEvent(a.bm.춯췐(), null);

            if (item.Name == a.bm.췷춢())
                r9XX.XDate(kontrolaridici, item.Name);

            if (item.Name == a.bm.췏췾())
                rXXX.XText(kontrolaridici, item.Name);
            if (item.Name == a.bm.췏췳())
                rXXX.XText(kontrolaridici, item.Name);
            if (item.Name == a.bm.췏츅())
                rXXX.XText(kontrolaridici, item.Name);
            if (item.Name == a.bm.췏췥())
                rXXX.XText(kontrolaridici, item.Name);
            if (item.Name == a.bm.췏췖())
                rXXX.XText(kontrolaridici, item.Name);
            if (item.Name == a.bm.췏췰())
                rXXX.XText(kontrolaridici, a.bm.췏췰());

            // Both items act on the user text key a.bm.췗춦(), one to edit it and one to delete it,
            // and they raise kontroladal_changed for the next UpdateReport.
            if (item.Name == a.bm.췰췕())
                rXXX.XTextDB(apinfo, kontroladal, a.bm.췗춦(), ref kontroladal_changed);
            if (item.Name == a.bm.췱춻())
                r9XX.ItemDeleteDB(apinfo, kontroladal, a.bm.췗춦(), ref kontroladal_changed);

            if (item.Name == a.bm.췷췄())
                r9XX.XTextPreFill(kontrola, a.bm.췱췗(), r9XX.GetSTRCoUsers(kontroladals));
            if (item.Name == a.bm.춽춇())
                r9XX.CoUsersClear(this, kontrola);

            if (item.Name == a.bm.췏췎())
                r9XX.XTextPreFill(kontrolaridici, a.bm.췏췎(), kontrolaridici.STR_RIDIC);

            if (item.Name == a.bm.췷췫())
                rXXX.XText(kontrolaridici, item.Name);

            // Stamps the second date with the current local time; the item in the next branch
            // resets it to MinValue, which hides it on redraw.
            if (item.Name == a.bm.췷췼())
                kontrolaridici.Params.SetDateTime(a.bm.췷춍(), DateTime.Now);
            if (item.Name == a.bm.췷췴())
                kontrolaridici.Params.SetDateTime(a.bm.췷춍(), DateTime.MinValue);
            if (item.Name == a.bm.췷췣() || item.Name == a.bm.췷췩())
                r9XX.XDate(kontrolaridici, a.bm.췷춍(), a.bm.췧췅());

            if (item.Name == a.bm.췏췍())
                rXXX.XCheck(kontrolaridici, item.Name);
            if (item.Name == a.bm.췏춫())
                rXXX.XCheck(kontrolaridici, item.Name);
            if (item.Name == a.bm.췏춌())
                rXXX.XCheck(kontrolaridici, item.Name);
            if (item.Name == a.bm.췏춺())
                rXXX.XCheck(kontrolaridici, item.Name);

            if (item.Name == a.bm.췰춬())
                rXXX.XHelp(a.bm.췥췉(), ref kntrb_chng_manual);
            if (item.Name == a.bm.췥췝())
                rXXX.XHelp(item.Name, ref kntrb_chng_manual);

            // A help click that raises kntrb_chng_manual suppresses exactly one redraw, and the
            // flag is cleared for the next click.
            if (!kntrb_chng_manual)
                UpdateReport();
            else
                kntrb_chng_manual = false;
        }
    }
}
