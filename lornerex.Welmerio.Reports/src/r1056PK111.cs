/*
 * Builds a fill-in report from a control record, its driver record and a user record, redrawing it
 * from a resource template after each change. MakeReport stores the three inputs, loads the user
 * through a short-lived database commander, and on first use seeds text once and sets a marker in
 * the driver's params. UpdateReport rebuilds every page from those fields. ActiveItemClicked turns
 * a click on a named item into an edit of the driver params or user record, or into a report
 * event, and then always calls UpdateReport. MakeReport must run first, because the other two
 * methods read the fields it sets.
 */
using lornerex.Welmerio;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.App;
using lornerex.Libs.Report;
using System.Linq;
using System.Data;
using System.Text;
using lornerex.DBII;
using System;
using System.Windows.Forms;
using System.Drawing;


namespace lornerex.Welmerio.Reports
{
    public class r1056PK111 : milaBexReport
    {
        #region interface
        private bbKONTROLA m_Kontrola;
        private bbDBAppInfo m_Info;
        private bbKONTROLARIDICI m_Ridic;
        private bbKONTROLAUZIVATEL m_Uzivatel;
        /// <summary>
        /// Set to true by reference inside the r9XX and rXXX helpers when the user record is
        /// edited; UpdateReport passes it to r9XX.UpdateUser before drawing.
        /// </summary>
        private bool m_UzivatelChanged;

        public r1056PK111() { }
        /// <summary>
        /// The lng argument is not read; the template is loaded at once, whereas the parameterless
        /// constructor leaves Template unset until MakeReport.
        /// </summary>
        public r1056PK111(bbLng lng)
        {
            LoadTemplate();
        }

        private void LoadTemplate()
        {
            // load template
            this.Template = bbReportItemDocument.LoadFromResource(a.j.a());
            // Localizes against the runtime type, so a subclass would be localized under its own
            // type rather than this one.
            this.Template.Localize(this.GetType());
        }
        public override string ReportID
        {
            get { return a.q.o(); }
        }

        public override string ReportName
        {
            get { return a.q.l(); }
        }

        public override string ReportDescription
        {
            get { return a.q.m(); }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new lornerex.Welmerio.Reports.grpPCR(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { a.q.k() }; }
        }

        public override Image ReportIcon
        {
            get { return a.r.a(); }
        }

        protected override bool LanguageEnabledCode(string language)
        {
            // Enables exactly one language: the comparison with a.q.n() is the whole test, and any
            // other string gives false.
            return language == a.q.n() ? true : false;
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            // These three kinds match the Info, Kontrola and KontrolaRidici values that MakeReport
            // reads from the params.
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici }; }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.m_Info = reportparams.Info;
            this.m_Kontrola = reportparams.Kontrola;
            this.m_Ridic = reportparams.KontrolaRidici;
            // The commander is disposed as soon as the user is loaded; later user writes go
            // through m_Info instead.
            using (bbDBCommander commander = this.m_Info.Database.CreateCommander())
            {
                this.m_Uzivatel = r9XX.LoadUser(commander, this.m_Kontrola);
            }

            // The key is ReportID plus a fixed suffix, so the one-time seeding is tracked per
            // report in the driver's params; an empty string means it has not run yet.
            if (this.m_Ridic.Params.GetString(this.ReportID + a.q.a()) == string.Empty)
            {
                r9XX.FirstInitText(this.m_Info, this.m_Kontrola, this.m_Uzivatel, new string[] { a.q.e(), a.q.b(), a.q.g() }, ref this.m_UzivatelChanged);

                // Writing a non-empty value here makes the test above fail on later calls. The
                // same a.q.h() value also serves as the "checked" value tested in UpdateReport.
                this.m_Ridic.Params.SetString(this.ReportID + a.q.a(), a.q.h());
            }

            // The template is reloaded on every MakeReport, so each new run starts from the
            // resource and not from a previously filled copy.
            LoadTemplate();
            UpdateReport();
        }


        public void UpdateReport()
        {
            if (this.m_UzivatelChanged)
            {
                r9XX.UpdateUser(this.m_Info, ref this.m_Uzivatel, ref this.m_UzivatelChanged);
            }
            // UpdateReport runs after every click, so the pages are cleared first to keep content
            // from the last drawing from piling up.
            this.Pages.ClearDocument();
            this.AddBlock(a.q.i());



            FillKontrola();
            FillRidic();

            // The a.q.c() param is toggled by XCheck in ActiveItemClicked; when it equals a.q.h(),
            // the checkbox is set and both approval items are drawn black, otherwise they are made
            // transparent.
            if (this.m_Ridic.Params.GetString(a.q.c()) == a.q.h())
            {
                SetValue(a.q.d(), a.q.f(), true);

                //odsouhlaseni radice ano
                SetValue(a.q.j(), a.q.u(), Color.Black);

                //odsouhlaseni uzivatel ano
                SetValue(a.q.bb(), a.q.u(), Color.Black);
            }
            else
            {
                SetValue(a.q.d(), a.q.f(), false);

                //odsouhlaseni radice ne
                SetValue(a.q.j(), a.q.u(), Color.Transparent);

                //odsouhlaseni uzivatel ne
                SetValue(a.q.bb(), a.q.u(), Color.Transparent);
            }
        }

        private void FillKontrola()
        {
            rXXX.SetValue(this, this.m_Ridic, a.q.r());
            rXXX.SetValue(this, this.m_Ridic, a.q.s());
            r9XX.SetValue(this, a.q.t(), new string[] { this.m_Kontrola.FRM_NAZEV, this.m_Kontrola.FRM_ULICE, this.m_Kontrola.FRM_MESTO, this.m_Kontrola.FRM_PSC, this.m_Kontrola.FRM_STAT_STR });
            // Zero counts as "not entered": a stored 0 shows an empty field, while a value such as
            // 12.5 is written through SetValueDouble using the a.q.aa() format.
            if (this.m_Ridic.Params.GetDouble(a.q.v()) != 0)
                rXXX.SetValueDouble(this, this.m_Ridic, a.q.v(), a.q.aa());
            else
                SetValue(a.q.v(), a.q.w(), string.Empty);
            rXXX.SetValue(this, this.m_Ridic, a.q.x());
            SetValue(a.q.y(), a.q.w(), this.m_Kontrola.MISTO_KONTROLY);
            // DateTime.MinValue means no date is stored. The control's CAS, converted to local
            // time, fills both fields, and the a.q.aw flag is false. A stored date is formatted as
            // it is, without a local-time conversion.
            if (this.m_Ridic.Params.GetDateTime(a.q.z()) == DateTime.MinValue)
            {
                SetValue(a.q.cc(), a.q.w(), m_Kontrola.CAS.ToLocalTime().ToString(a.q.ab()));
                SetValue(a.q.z(), a.q.w(), m_Kontrola.CAS.ToLocalTime().ToString(a.q.dd()));
                SetValue(a.q.aw(), a.q.ac(), false);
            }
            else
            {
                SetValue(a.q.cc(), a.q.w(), this.m_Ridic.Params.GetDateTime(a.q.z()).ToString(a.q.ab()));
                SetValue(a.q.z(), a.q.w(), this.m_Ridic.Params.GetDateTime(a.q.z()).ToString(a.q.dd()));
                SetValue(a.q.aw(), a.q.ac(), true);
            }
            // Unlike the date above, this one has no fallback and stays blank until set.
            if (this.m_Ridic.Params.GetDateTime(a.q.ad()) == DateTime.MinValue)
            {
                SetValue(a.q.ad(), a.q.w(), string.Empty);
                SetValue(a.q.ax(), a.q.ac(), false);
            }
            else
            {
                SetValue(a.q.ad(), a.q.w(), this.m_Ridic.Params.GetDateTime(a.q.ad()).ToString(a.q.ab()));
                SetValue(a.q.ax(), a.q.ac(), true);
            }
            SetValue(a.q.e(), a.q.w(), this.m_Ridic.Params.GetString(a.q.e()));
            r9XX.SetValue(this, this.m_Uzivatel, a.q.ba());
            r9XX.UserSet(this, this.m_Uzivatel);
        }

        private void FillRidic()
        {
            if (this.m_Ridic != null)
            {
                // First name, surname and the extra name part are joined with the a.q.af()
                // separator between each pair.
                SetValue(a.q.ce(), a.q.w(), this.m_Ridic.JMENO + a.q.af() + this.m_Ridic.PRIJMENI + a.q.af() + this.m_Ridic.PRIPIS);
                r9XX.SetValueTable(this, a.q.cd(), new string[] { this.m_Ridic.MESTO, this.m_Ridic.PSC, this.m_Ridic.ULICE });
                r9XX.SetValueTable(this, a.q.bf(), this.m_Ridic.DATNAROZ);
            }
            else
            {
                // With no driver, the same three items are blanked so no values from an earlier
                // drawing stay behind.
                SetValue(a.q.ce(), a.q.w(), string.Empty);
                SetValue(a.q.cd(), a.q.w(), string.Empty);
                SetValue(a.q.bf(), a.q.w(), string.Empty);
            }
        }


        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            #region overeni správy závodu
            // Each test below is a separate if, not else-if, and Name and LockID are checked
            // apart, so one click can set off several branches.
            if (item.Name == a.q.ce() || item.Name == a.q.bf() || item.Name == a.q.cd() || item.Name == a.q.ak())
            {
                this.DoReportEvent(a.q.dh(), null);
            }

            if (item.Name == a.q.t())
            {
                this.DoReportEvent(a.q.dj(), null);
            }

            if (item.Name == a.q.y())
            {
                this.DoReportEvent(a.q.de(), null);
            }

            if (item.Name == a.q.cb())
            {
                this.DoReportEvent(a.q.dg(), null);
            }
            #endregion

            if (item.Name == a.q.r())
                rXXX.XText(m_Ridic, item.Name);

            if (item.Name == a.q.s())
                rXXX.XText(m_Ridic, item.Name);

            if (item.Name == a.q.v())
                rXXX.XTextToDouble(this.m_Ridic, item.Name);

            if (item.Name == a.q.al())
                rXXX.XText(m_Ridic, item.Name);


            if (item.Name == a.q.x())
                rXXX.XText(m_Ridic, item.Name);

            // Appends a text to the a.q.x() param: a.q.an() when text is already there, a.q.ao()
            // when it is empty. From empty, the stored value becomes just a.q.ao().
            if (item.Name == a.q.am())
            {
                System.Text.StringBuilder x = new System.Text.StringBuilder();
                x.Append(this.m_Ridic.Params.GetString(a.q.x()));
                if (x.Length > 0)
                    x.Append(a.q.an());
                else
                    x.Append(a.q.ao());

                this.m_Ridic.Params.SetString(a.q.x(), x.ToString());
            }

            if (item.Name == a.q.ap())
            {
                System.Text.StringBuilder x = new System.Text.StringBuilder();
                x.Append(this.m_Ridic.Params.GetString(a.q.x()));
                if (x.Length > 0)
                    x.Append(a.q.aq());
                else
                    x.Append(a.q.ar());

                this.m_Ridic.Params.SetString(a.q.x(), x.ToString());
            }

            if (item.Name == a.q.at())
            {
                System.Text.StringBuilder x = new System.Text.StringBuilder();
                x.Append(this.m_Ridic.Params.GetString(a.q.x()));
                if (x.Length > 0)
                    x.Append(a.q.ai());
                else
                    x.Append(a.q.ah());

                this.m_Ridic.Params.SetString(a.q.x(), x.ToString());
            }

            if (item.Name == a.q.@as())
            {
                TG_MESSAGE.Show(a.q.p(), a.q.tt(), a.q.br());
            }

            if (item.Name == a.q.au())
            {
                TG_MESSAGE.Show(a.q.av(), a.q.ay(), a.q.br());
            }

            if (item.Name == a.q.ag())
            {
                TG_MESSAGE.Show(a.q.az(), a.q.ae(), a.q.br());
            }

            if (item.Name == a.q.aj()) //aktualní datum a cas najetí 
            {
                // A later click on an item whose LockID is a.q.z() goes through XDate instead.
                this.m_Ridic.Params.SetDateTime(a.q.z(), DateTime.Now);
            }
            if (item.LockID == a.q.z())
                rXXX.XDate(this.m_Ridic, a.q.z(), a.q.bg());

            // After the date is cleared, FillKontrola falls back to the control's own time for
            // both fields.
            if (item.Name == a.q.aw())
                rXXX.XDateClear(this.m_Ridic, a.q.z());

            if (item.Name == a.q.bi())
                this.m_Ridic.Params.SetDateTime(a.q.ad(), DateTime.Now);
            if (item.LockID == a.q.ad())
                rXXX.XDate(this.m_Ridic, a.q.ad(), a.q.bh());

            if (item.Name == a.q.ax())
                rXXX.XDateClear(this.m_Ridic, a.q.ad());
            if (item.Name == a.q.e())
                rXXX.XText(m_Ridic, item.Name);
            // User-field edits go through m_Info and the change flag, so the UpdateReport call
            // below can save them via r9XX.UpdateUser.
            if (item.Name == a.q.ba())
                rXXX.XTextDB(m_Info, m_Uzivatel, item.Name, ref m_UzivatelChanged);
            if (item.Name == a.q.bd())
                rXXX.XTextDB(m_Info, m_Uzivatel, a.q.g(), ref m_UzivatelChanged);
            if (item.Name == a.q.be())
                r9XX.ItemDeleteDB(m_Info, m_Uzivatel, a.q.g(), ref m_UzivatelChanged);
            if (item.Name == a.q.c())
                rXXX.XCheck(m_Ridic, item.Name);
            // Runs for every click, even on names that match no branch, so the drawing always
            // reflects the current params and user.
            UpdateReport();
        }
        #endregion
    }
}
