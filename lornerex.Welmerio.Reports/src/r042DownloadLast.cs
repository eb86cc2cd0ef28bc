/*
 * Lists, for each driver card and each vehicle, the most recent download found in the chosen
 * interval. The results are merged into one list ordered from oldest download to newest, with the
 * days elapsed since each. Two flags choose whether cards, vehicles or both are scanned; clicking
 * their headings flips them, never leaves both off, and rebuilds. Scanning reports progress
 * through a wait dialog that can cancel the loop, and UpdateReport hides that dialog even when the
 * build throws. MakeReport must run first, because it supplies the application context and
 * interval that the build reads.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report karet a vozidel se stáhnutými daty k zadanému datu.
    /// </summary>		
    public class r042DownloadLast : milaBexReport
    {
        private bbDBAppInfo _info;
        /// <summary>
        /// Report interval, left at MinValue until MakeReport sets it.
        /// </summary>
        private DateTime _od = DateTime.MinValue;
        private DateTime _do = DateTime.MinValue;
        /// <summary>
        /// Both flags start on; ActiveItemClicked keeps at least one of them on.
        /// </summary>
        bool _card = true;
        bool _vozidlo = true;
        /// <summary>
        /// Per-build result lists, cleared at the start of each build so that rebuilds after clicks
        /// do not pile up entries.
        /// </summary>
        List<bbDigitachImportII> _listCard = new List<bbDigitachImportII>();
        List<bbDigitachImportII> _listVozidlo = new List<bbDigitachImportII>();
        List<bbDigitachImportII> _list = new List<bbDigitachImportII>();
        /// <summary>
        /// Progress and cancel dialog shared by both scanning loops.
        /// </summary>
        TG_WAIT _wait = new TG_WAIT();

        /// <summary>
        /// The language argument is not used; only the template is loaded.
        /// </summary>
        public r042DownloadLast(bbLng lng)
        {
            LoadTemplate();
        }


        /// <summary>
        /// Leaves the template unset; MakeReport loads it before building.
        /// </summary>
        public r042DownloadLast()
        {
        }

        private void LoadTemplate()
        {
            // Vytáhneme report template app. na základě známá typu reportu
            this.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췸());
            this.Template.Localize(this.GetType(), null);
        }

        #region IWelmerioReport Members
        public override string ReportID
        {
            get { return a.bm.춲췳(); }
        }
        public override string ReportName
        {
            get
            {
                return REPLNG.r042DownloadLast;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return REPLNG.GRP_Summary;
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpSummary();
            }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { a.bm.췂췹(), a.bm.췂춖() }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return global::춧.춌.춡();
            }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] {milaBexReportParams.ReportParamType.AppInfo,
				milaBexReportParams.ReportParamType.Interval};
            }
        }
        #endregion


        public override void MakeReport(milaBexReportParams reportparams)
        {
            _info = reportparams.Info;

            _od = reportparams.CAS_OD;
            _do = reportparams.CAS_DO;

            LoadTemplate();

            // Vytvoříme report
            UpdateReport();
        }

        /// <summary>
        /// The finally block closes the wait dialog even if building throws.
        /// </summary>
        public void UpdateReport()
        {
            try
            {
                DoUpdateReport();
            }
            finally
            {
                _wait.Hide();
            }
        }

        public void DoUpdateReport()
        {
            this.Pages.ClearDocument();

            _listCard.Clear();
            _listVozidlo.Clear();
            _list.Clear();

            // Otvoři nový commander
            using (bbDBCommander c = _info.Database.CreateCommander())
            {
                this.AddBlock(a.bm.춺춹());

                // Získání informací pro hlavičku a patičku
                rXXX.HeadService(this, _info, LicenseInfo.MULTILICENSE);
                // Zpracování hlavní jména zprávy 
                this.SetValue(a.bm.췰췕(), a.bm.췥(), _info.Uzivatel.STR_UZIVATEL);

                Fmt.SetReportInterval(this, _od, _do);
                this.AddBlock(a.bm.췂췮());

                // A switched-off section keeps its heading, shown grey and red, so the user can
                // click it to switch the section back on.
                if (!_card)
                {
                    //zmena barvy nadpisu pokud neni zvoleno
                    this.SetValue(a.bm.춲춫(), a.bm.춺췹(), Color.LightGray);
                    this.SetValue(a.bm.춲춫(), a.bm.췰췅(), Color.Red);
                }
                if (!_vozidlo)
                {
                    //zmena barvy nadpisu pokud neni zvoleno
                    this.SetValue(a.bm.춲츅(), a.bm.춺췹(), Color.LightGray);
                    this.SetValue(a.bm.춲츅(), a.bm.췰췅(), Color.Red);
                }


                rXXX.FootService(this, _info);

                // načteme karty v dané skupině
                object[] driverlist = bbRIDIC.Load(c, _info, false);
                object[] carlist = bbVOZIDLO.Load(c, _info, false, -1);


                int _current = 0;
                if (_card == true)
                {
                    foreach (bbRIDIC driver in driverlist)
                    {
                        // The counter advances before the cancel check. Cancelling stops at this
                        // driver, and the report is still built from the entries found so far.
                        _wait.Log(driver.STR_RIDIC, 0, driverlist.Length, ++_current);
                        if (_wait.STORNO)
                        {
                            break;
                        }

                        bbDataIVRidic _data = new bbDataIVRidic();
                        _data = rXXX.GetDriverDataIV(_info, _od, _do, driver.ID_RIDICI);

                        bbDataIVImports _imports = new bbDataIVImports();
                        DateTime dt = DateTime.MinValue;

                        bbDataIVImport itemImport = null;

                        // The strict comparison keeps the first of equal timestamps and never
                        // picks an import stamped exactly MinValue. A driver with no card reads in
                        // the interval adds nothing.
                        foreach (bbDataIVImport item in _data.VycteniKaret.Items)
                        {
                            if (item.CasStazeni > dt)
                            {
                                itemImport = item;
                                dt = item.CasStazeni;
                            }
                        }
                        if (itemImport != null)
                            _listCard.Add(itemImport.GetImport());
                    }
                }

                if (_vozidlo == true)
                {
                    // The counter restarts so the second progress line counts vehicles from 1.
                    _current = 0;
                    foreach (bbVOZIDLO vehicle in carlist)
                    {
                        _wait.Log2(vehicle.SPZ, 0, carlist.Length, ++_current);
                        if (_wait.STORNO)
                        {
                            break;
                        }

                        bbDataIVVozidlo _data = new bbDataIVVozidlo();
                        _data = rXXX.GetCarDataIV(_info, _od, _do, vehicle.ID_VOZIDLA);

                        DateTime dt = DateTime.MinValue;
                        bbDigitachImportII itemImport = null;
                        foreach (bbDigitachImportII item in _data.VycteniVozidel)
                        {
                            if (item.DataRange.CasStazeni > dt)
                            {
                                itemImport = item;
                                dt = item.DataRange.CasStazeni;
                            }
                        }
                        if (itemImport != null)
                            _listVozidlo.Add(itemImport);
                    }
                }

                //spojeni obsahu
                if (_card == true)
                {
                    foreach (bbDigitachImportII item in _listCard)
                    {
                        _list.Add(item);
                    }
                }

                if (_vozidlo == true)
                {
                    foreach (bbDigitachImportII item in _listVozidlo)
                    {
                        _list.Add(item);
                    }
                }

                //zoradeni podle posledniho stazeni
                _list.Sort(delegate (bbDigitachImportII x, bbDigitachImportII y) { return x.DataRange.CasStazeni.CompareTo(y.DataRange.CasStazeni); });

                foreach (bbDigitachImportII item in _list)
                {
                    this.AddBlock(a.bm.춍());
                    // Card entries look the driver up again by card identity within the user's web
                    // group, to add the note and personal number. When no driver is found, only
                    // the name is shown and the personal number stays unset.
                    if (item.Zdroj.DataKarty != null)
                    {
                        bbRIDIC _curDriver = bbRIDIC.LoadByIDENT(c, item.Ridic.DBRidic.IDENT, _info.Uzivatel.ID_WEBGROUP);
                        if (_curDriver != null)
                            this.SetValue(a.bm.춺춟(), a.bm.췥(), item.Ridic.DBRidic.STR_RIDIC + a.bm.췧춾() + _curDriver.PRIPIS);
                        else
                            this.SetValue(a.bm.춺춟(), a.bm.췥(), item.Ridic.DBRidic.STR_RIDIC);

                        if (_curDriver != null)
                            this.SetValue(a.bm.춲춌(), a.bm.췥(), _curDriver.OSOBNICISLO);

                        this.SetValue(a.bm.췰췶(), a.bm.췥(), item.Ridic.DBRidic.CISLOKARTY);
                    }

                    // An entry can carry card data, vehicle data or both, and each part that is
                    // present fills its own columns.
                    if (item.Zdroj.DataVozidla != null)
                    {
                        this.SetValue(a.bm.췖췈(), a.bm.췥(), item.Vozidlo.DBVozidlo.SPZ);
                    }

                    this.SetValue(a.bm.춲췥(), a.bm.췥(), item.DataRange.CasStazeni.ToShortDateString());
                    // Days are counted from midnight today, so fractions appear. A download made
                    // 36 hours before midnight gives 1.5, and one made earlier today gives a
                    // negative value, before formatting.
                    this.SetValue(a.bm.춲춺(), a.bm.췥(), (DateTime.Today - item.DataRange.CasStazeni).TotalDays.ToString(a.bm.춲췖()));
                }
            }
        }

        public override System.Drawing.Image GetImage(string name)
        {
            if (name == a.bm.춺춭())
                return global::춧.춌.췽();
            return null;
        }

        /// <summary>
        /// Every click rebuilds the report, including a click that only opened the text editor.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == a.bm.춺춏())
            {
                ReportHelper.EditTextParam(_info, item.Name);
            }

            // Turning cards off while vehicles are off forces vehicles on. For example, with cards
            // on and vehicles off, clicking cards turns cards off and vehicles on, so something is
            // always listed.
            if (item.Name == a.bm.춲춫())
            {
                _card = !_card;
                if (_card == false && _vozidlo == false)
                {
                    _vozidlo = true;
                }
            }

            if (item.Name == a.bm.춲츅())
            {
                _vozidlo = !_vozidlo;
                if (_vozidlo == false && _card == false)
                {
                    _card = true;
                }
            }
            UpdateReport();
        }

    }
}
