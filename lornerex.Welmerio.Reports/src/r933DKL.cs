/*
 * Builds a report of the driver's documents whose type, joined with one of three suffixes, is in
 * the set from bbReport.GetErrorSet and whose overlap with the control period holds a positive
 * AETR sum for a flagged kind. MakeReport copies the four required parameters into fields, loads
 * the user record, runs one-time text setup and the template, then calls UpdateReport.
 * ActiveItemClicked later edits settings and calls UpdateReport again. UpdateReport clears and
 * rebuilds every page, writing per qualifying document a row with three summed times, highlighting
 * from HighlightTimes and, when a parameter is set, interval lists built by AppendInterval.
 * MakeReport must run first, since the other members read the fields it fills.
 */
namespace lornerex.Welmerio.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using lornerex.App;
    using lornerex.DBII;
    using lornerex.Libs.Report;
    using lornerex.Welmerio.AetrIII.Core;
    using lornerex.Welmerio.AetrIII.Libs;
    using lornerex.Welmerio.Bussiness;
    using lornerex.Welmerio.Data;
    using lornerex.Welmerio.Objects;

    public class r933DKL : milaBexReport
    {
        /// <summary>
        /// Application and database context; its Database creates the commander for loading the
        /// user record, and it is passed to the helpers that save user settings.
        /// </summary>
        private bbDBAppInfo m_info;
        /// <summary>
        /// Control-driver record: supplies the control period CAS_OD/CAS_DO, the driver and card
        /// header values, and the Params store holding the first-run marker and the detail switch.
        /// </summary>
        private bbKONTROLARIDICI m_kontrola_ridici;
        private bbKONTROLAUZIVATEL m_kontrola_uzivatel;
        /// <summary>
        /// Set by reference in r9XX.FirstInitText, rXXX.XTextDB and r9XX.ItemDeleteDB; UpdateReport
        /// passes it to r9XX.UpdateUser when true, before rendering.
        /// </summary>
        private bool m_kontrola_uzivatel_changed;
        private bbKONTROLA m_kontrola;
        /// <summary>
        /// Set through a ref argument by rXXX.XSet or rXXX.XHelp to stop ActiveItemClicked from
        /// rebuilding after that click; cleared again at the end of ActiveItemClicked.
        /// </summary>
        private bool m_skipUpdate;
        /// <summary>
        /// These three flags describe the document currently handled in UpdateReport's loop; they
        /// are fields because HighlightTimes reads them without receiving them as arguments.
        /// </summary>
        private bool bDKLContainActivity = false;
        private bool bDKLContainWork;
        private bool bDKLContainService;
        /// <summary>
        /// Default instance until MakeReport replaces it with the parameter's driver data, whose
        /// documents and AETR timeline drive the loop.
        /// </summary>
        private bbDataIVRidic driver_data = new bbDataIVRidic();
        /// <summary>
        /// Replaced by bbReport.GetErrorSet() on every UpdateReport; a document is flagged for a
        /// kind when its TYP plus that kind's suffix is a member.
        /// </summary>
        private List<string> dokladyWithActivity = new List<string>();
        /// <summary>
        /// Current comparison window: MakeReport starts it at the control period, and the document
        /// loop narrows it to each document's overlap with that period.
        /// </summary>
        private DateTime _tmpOd = DateTime.MinValue;
        private DateTime _tmpDo = DateTime.MinValue;

        public r933DKL()
        {
        }

        /// <summary>
        /// Loads the template at construction; the parameterless constructor leaves Template unset
        /// until MakeReport calls LoadTemplate.
        /// </summary>
        public r933DKL(bbLng lng)
        {
            this.LoadTemplate();
        }

        /// <summary>
        /// Reads the layout from the embedded word_r933DKL.DATA resource and localises it for the
        /// runtime type, replacing any template loaded before.
        /// </summary>
        private void LoadTemplate()
        {
            this.Template = bbReportItemDocument.LoadFromResource(word_r933DKL.DATA);
            this.Template.Localize(base.GetType(), null);
        }

        public override string ReportID
        {
            get
            {
                return a.bm.췮췬();
            }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.str933kontrolaprekryvudokladu;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return a.bm.췧춚();
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpOther();
            }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[] { a.bm.췉춰() };
            }
        }

        public override Image ReportIcon
        {
            get
            {
                return imageholder.r933DKL;
            }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic };
            }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            m_info = reportparams.Info;
            m_kontrola = reportparams.Kontrola;
            m_kontrola_ridici = reportparams.KontrolaRidici;
            driver_data = reportparams.DataDriver;
            _tmpOd = m_kontrola_ridici.CAS_OD;
            _tmpDo = m_kontrola_ridici.CAS_DO;
            using (bbDBCommander bbDBCommander1 = m_info.Database.CreateCommander())
            {
                m_kontrola_uzivatel = r9XX.LoadUser(bbDBCommander1, m_kontrola);
            }
            // First-run guard keyed by this report's ID plus a fixed suffix in the control-driver
            // parameters: while that value reads back empty, default texts for two user keys are
            // created and a marker is written under the same key.
            if (m_kontrola_ridici.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
            {
                r9XX.FirstInitText(m_info, m_kontrola, m_kontrola_uzivatel, new string[] { a.bm.췗춦(), a.bm.췰축() }, ref m_kontrola_uzivatel_changed);
                m_kontrola_ridici.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
            }
            // Loaded here as well, so an instance from the parameterless constructor still has a
            // template before rendering.
            this.LoadTemplate();
            this.UpdateReport();
        }

        public void UpdateReport()
        {
            rXXX.TestExpiredGroup(this);
            // Each call starts from an empty document, so repeated calls from ActiveItemClicked
            // replace the output instead of appending to it.
            this.Pages.ClearDocument();
            // Pending user edits are saved before the header is rendered; the flag goes by
            // reference so r9XX.UpdateUser can change it.
            if (m_kontrola_uzivatel_changed)
            {
                r9XX.UpdateUser(m_info, ref m_kontrola_uzivatel, ref m_kontrola_uzivatel_changed);
            }
            dokladyWithActivity = bbReport.GetErrorSet();
            this.AddBlock(a.bm.춺춹());
            this.SetValue(a.bm.췗췁(), a.bm.췥(), m_kontrola.CJ);
            r9XX.UserSet(this, m_kontrola_uzivatel);
            r9XX.SetValue(this, m_kontrola_uzivatel, a.bm.췰축());
            this.SetValue(a.bm.췏(), a.bm.췥(), m_kontrola.FRM_NAZEV);
            Fmt.SetReportInterval(this, m_kontrola_ridici.CAS_OD, m_kontrola_ridici.CAS_DO);
            if (m_kontrola_ridici != null)
            {
                this.SetValue(a.bm.축(), a.bm.췥(), m_kontrola_ridici.STR_RIDIC);
                this.SetValue(a.bm.췎춶(), a.bm.췥(), m_kontrola_ridici.CISLOKARTY);
            }
            else
            {
                this.SetValue(a.bm.축(), a.bm.췥(), string.Empty);
                this.SetValue(a.bm.췎춶(), a.bm.췥(), string.Empty);
            }
            r9XX.SetValue(this, m_kontrola_ridici, a.bm.츃춱());
            rXXX.FootService(this, m_info);

            // Per document: derive three flags, narrow the window, sum AETR time of the three
            // kinds in it, and emit a row only when a flagged kind has a positive sum.
            foreach (bbDOKLAD dkl in driver_data.Doklady.Items)
            {
                // Flags are recomputed for every document, so nothing carries over from the
                // previous one; each lookup uses the same suffix that later serves as the AETR
                // type filter for that kind.
                if (dokladyWithActivity.Contains(dkl.TYP + a.bm.췧춟())) { bDKLContainActivity = true; }
                else { bDKLContainActivity = false; }
                if (dokladyWithActivity.Contains(dkl.TYP + a.bm.췧췯())) { bDKLContainWork = true; }
                else { bDKLContainWork = false; }
                if (dokladyWithActivity.Contains(dkl.TYP + a.bm.췧출())) { bDKLContainService = true; }
                else { bDKLContainService = false; }
                if (bDKLContainActivity || bDKLContainWork || bDKLContainService)
                {
                    // The window is the intersection of control period and document period, the
                    // later start and the earlier end. Example: control 08:00–20:00 with document
                    // 06:00–12:00 gives 08:00–12:00.
                    if (m_kontrola_ridici.CAS_OD < dkl.CAS_OD)
                    {
                        _tmpOd = dkl.CAS_OD;
                    }
                    else
                    {
                        _tmpOd = m_kontrola_ridici.CAS_OD;
                    }
                    if (m_kontrola_ridici.CAS_DO > dkl.CAS_DO)
                    {
                        _tmpDo = dkl.CAS_DO;
                    }
                    else
                    {
                        _tmpDo = m_kontrola_ridici.CAS_DO;
                    }
                    // Each sum counts only ItemsFull entries of one type inside the window; the
                    // results are shown through Fmt.DateTimeToHMString.
                    double jiz = driver_data.Aetr.ItemsFull.Sum(_tmpOd, _tmpDo, new string[] { a.bm.췧춟() }, a.bm.췧춚());
                    double pra = driver_data.Aetr.ItemsFull.Sum(_tmpOd, _tmpDo, new string[] { a.bm.췧췯() }, a.bm.췧춚());
                    double slu = driver_data.Aetr.ItemsFull.Sum(_tmpOd, _tmpDo, new string[] { a.bm.췧출() }, a.bm.췧춚());
                    // && binds tighter than ||, so a row needs a flagged kind with its own
                    // positive sum. Example: bDKLContainActivity true with jiz 0 and
                    // bDKLContainWork false with pra 3 give no row.
                    if (bDKLContainActivity && jiz > 0 || bDKLContainWork && pra > 0 || bDKLContainService && slu > 0)
                    {
                        this.AddBlock(a.bm.췭췅());
                        this.SetValue(a.bm.춺춢(), a.bm.췥(), dkl.CAS_OD.ToLocalTime().ToString(a.bm.췳()));
                        this.SetValue(a.bm.췎춾(), a.bm.췥(), dkl.TYP_STR);
                        this.SetValue(a.bm.춺춍(), a.bm.췥(), dkl.CAS_DO.ToLocalTime().ToString(a.bm.췳()));
                        this.SetValue(a.bm.츅춷(), a.bm.췥(), Fmt.DateTimeToHMString(jiz));
                        this.SetValue(a.bm.츅췡(), a.bm.췥(), Fmt.DateTimeToHMString(pra));
                        this.SetValue(a.bm.츅춡(), a.bm.췥(), Fmt.DateTimeToHMString(slu));
                        // Called after the three times are set, so the styling applies to the
                        // cells written for this row.
                        HighlightTimes(jiz, pra, slu);
                        // Detail rows appear only while the control-driver parameter under the
                        // same key that ActiveItemClicked passes to rXXX.XCheck is non-empty.
                        if (m_kontrola_ridici.Params.GetString(a.bm.츃춱()) != string.Empty)
                        {
                            if (bDKLContainActivity && jiz > 0)
                            {
                                // One builder per kind gathers all intervals of that kind into a
                                // single text value of the detail block.
                                StringBuilder item = new StringBuilder();
                                this.AddBlock(a.bm.췖춠());
                                this.SetValue(a.bm.췘춗(), a.bm.췥(), REPLNG.strJIZ);
                                AetrItems items = driver_data.Aetr.ItemsFull.GetInterval(_tmpOd, _tmpDo);
                                foreach (AetrItem i in items)
                                {
                                    AetrTimeLineItem line = i;
                                    // When the first returned item starts after the window start
                                    // and its predecessor has the same kind, the span from the
                                    // window start to the predecessor's end is listed first, so
                                    // time running into the window is kept.
                                    if (ReferenceEquals(i, items[0]) && line.Time > _tmpOd && i.Prev != null && i.Prev.Typ == a.bm.췧춟())
                                    {
                                        this.AppendInterval(item, _tmpOd, i.Prev.TimeEnd);
                                    }
                                    if (line.Typ == a.bm.췧춟())
                                    {
                                        // Only the end is clipped to the window; the start of a
                                        // listed item is taken as it is.
                                        if (_tmpDo < line.TimeEnd)
                                        {
                                            this.AppendInterval(item, line.Time, _tmpDo);
                                        }
                                        else
                                        {
                                            this.AppendInterval(item, line.Time, line.TimeEnd);
                                        }
                                    }
                                }
                                this.SetValue(a.bm.췖췡(), a.bm.췥(), item.ToString());
                            }
                            // Same procedure as above for the second kind and its sum pra.
                            if (bDKLContainWork && pra > 0)
                            {
                                StringBuilder item = new StringBuilder();
                                this.AddBlock(a.bm.췖춠());
                                this.SetValue(a.bm.췘춗(), a.bm.췥(), REPLNG.strPRA);
                                AetrItems items = driver_data.Aetr.ItemsFull.GetInterval(_tmpOd, _tmpDo);
                                foreach (AetrItem i in items)
                                {
                                    AetrTimeLineItem line = i;
                                    if (ReferenceEquals(i, items[0]) && line.Time > _tmpOd && i.Prev != null && i.Prev.Typ == a.bm.췧췯())
                                    {
                                        this.AppendInterval(item, _tmpOd, i.Prev.TimeEnd);
                                    }
                                    if (line.Typ == a.bm.췧췯())
                                    {
                                        if (_tmpDo < line.TimeEnd)
                                        {
                                            this.AppendInterval(item, line.Time, _tmpDo);
                                        }
                                        else
                                        {
                                            this.AppendInterval(item, line.Time, line.TimeEnd);
                                        }
                                    }
                                }
                                this.SetValue(a.bm.췖췡(), a.bm.췥(), item.ToString());
                            }
                            // Same procedure again for the third kind and its sum slu.
                            if (bDKLContainService && slu > 0)
                            {
                                StringBuilder item = new StringBuilder();
                                this.AddBlock(a.bm.췖춠());
                                this.SetValue(a.bm.췘춗(), a.bm.췥(), REPLNG.strSLU);
                                AetrItems items = driver_data.Aetr.ItemsFull.GetInterval(_tmpOd, _tmpDo);
                                foreach (AetrItem i in items)
                                {
                                    AetrTimeLineItem line = i;
                                    if (ReferenceEquals(i, items[0]) && line.Time > _tmpOd && i.Prev != null && i.Prev.Typ == a.bm.췧출())
                                    {
                                        this.AppendInterval(item, _tmpOd, i.Prev.TimeEnd);
                                    }
                                    if (line.Typ == a.bm.췧출())
                                    {
                                        if (_tmpDo < line.TimeEnd)
                                        {
                                            this.AppendInterval(item, line.Time, _tmpDo);
                                        }
                                        else
                                        {
                                            this.AppendInterval(item, line.Time, line.TimeEnd);
                                        }
                                    }
                                }
                                this.SetValue(a.bm.췖췡(), a.bm.췥(), item.ToString());
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Appends one from-to pair in local time, each side formatted dd.MM.yyyy HH:mm and joined
        /// by a hyphen; every pair after the first is preceded by a comma and space. Returns the
        /// same builder.
        /// </summary>
        private StringBuilder AppendInterval(StringBuilder item, DateTime from, DateTime to)
        {
            if (item.Length > 0)
            {
                item.Append(", " + from.ToLocalTime().ToString("dd.MM.yyyy HH:mm") + "-" + to.ToLocalTime().ToString("dd.MM.yyyy HH:mm"));
            }
            else
            {
                item.Append(from.ToLocalTime().ToString("dd.MM.yyyy HH:mm") + "-" + to.ToLocalTime().ToString("dd.MM.yyyy HH:mm"));
            }
            return item;
        }
        /// <summary>
        /// A time cell is styled only when its kind is flagged for the current document in the
        /// fields and its sum is positive; it then gets a red colour and a second style value.
        /// </summary>
        private void HighlightTimes(double jiz, double pra, double slu)
        {
            if (bDKLContainActivity && jiz > 0)
            {
                this.SetValue(a.bm.츅춷(), a.bm.춺췹(), Color.Red);
                this.SetValue(a.bm.츅춷(), a.bm.췰춢(), a.bm.췂춥());
            }
            if (bDKLContainWork && pra > 0)
            {
                this.SetValue(a.bm.츅췡(), a.bm.춺췹(), Color.Red);
                this.SetValue(a.bm.츅췡(), a.bm.췰춢(), a.bm.췂춥());
            }
            if (bDKLContainService && slu > 0)
            {
                this.SetValue(a.bm.츅춡(), a.bm.춺췹(), Color.Red);
                this.SetValue(a.bm.츅춡(), a.bm.췰춢(), a.bm.췂춥());
            }
        }

        /// <summary>
        /// Supplies one named image to the template; every other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == a.bm.춺춭())
            {
                return imageholder.Externi_UCEL;
            }
            return null;
        }

        /// <summary>
        /// The checks are separate ifs, not else-if; afterwards the report is rebuilt unless an
        /// action set m_skipUpdate, in which case the flag is only cleared so the next click
        /// rebuilds again.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == a.bm.췰축())
            {
                rXXX.XTextDB(m_info, m_kontrola_uzivatel, a.bm.췰축(), ref m_kontrola_uzivatel_changed);
            }
            // This item edits the user text stored under the other key that FirstInitText set up,
            // so item name and stored key differ.
            if (item.Name == a.bm.췰췕())
            {
                rXXX.XTextDB(m_info, m_kontrola_uzivatel, a.bm.췗춦(), ref m_kontrola_uzivatel_changed);
            }
            if (item.Name == a.bm.췱춻())
            {
                r9XX.ItemDeleteDB(m_info, m_kontrola_uzivatel, a.bm.췗춦(), ref m_kontrola_uzivatel_changed);
            }
            if (item.Name == a.bm.츃춱())
            {
                // Toggles the same control-driver parameter that gates the detail rows in
                // UpdateReport.
                rXXX.XCheck(m_kontrola_ridici, item.Name);
            }
            if (item.Name == a.bm.춺춙())
            {
                rXXX.XSet(a.bm.춫췷(), ref m_skipUpdate);
            }
            if (item.Name == a.bm.췰춬())
            {
                rXXX.XHelp(a.bm.췥췉(), ref m_skipUpdate);
            }
            if (!m_skipUpdate)
            {
                this.UpdateReport();
                return;
            }
            m_skipUpdate = false;
        }
    }
}
