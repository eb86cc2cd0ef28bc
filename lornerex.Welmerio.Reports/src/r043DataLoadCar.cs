/*
 * Shows the report interval for one vehicle, split into consecutive pieces labelled by data
 * coverage. The build starts from one piece covering the whole interval, overlays runs of
 * consecutive days that have downloaded vehicle activity, then overlays the stored data blocks. It
 * then lists each piece with its start, end, type text and, for some codes, a colour. MakeReport
 * must run first, since it loads the vehicle, its data blocks and the downloaded vehicle data the
 * build reads. Clicks rerun the build unless a helper asks to skip one rebuild, and times are
 * shown in UTC or local time according to a stored parameter.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public class r043DataLoadCar : milaBexReport
    {
        bbDBAppInfo _info = null;
        /// <summary>
        /// Replaced by the database lookup in MakeReport, and becomes null when no vehicle matches
        /// the id.
        /// </summary>
        bbVOZIDLO _vozidlo = new bbVOZIDLO();
        Int64 _idVozidla = 0;
        bbDataIVVozidlo _dataCar = new bbDataIVVozidlo();
        /// <summary>
        /// Loaded only when the vehicle lookup succeeds.
        /// </summary>
        bbDATABLOCK[] _dataBlocks = null;
        DateTime _od = DateTime.MinValue;
        DateTime _do = DateTime.MinValue;
        /// <summary>
        /// Set by rXXX.XSet through ref to suppress the next rebuild; ActiveItemClicked clears it
        /// after skipping once.
        /// </summary>
        bool _skipUpdate = false;
        /// <summary>
        /// Chosen on each build from a stored parameter and passed to the interval and time
        /// formatting calls.
        /// </summary>
        bool _utc = false;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public r043DataLoadCar()
        {
        }

        /// <summary>
        /// The language argument is not used; only the template is loaded.
        /// </summary>
        public r043DataLoadCar(bbLng lng)
        {
            LoadTemplate();
        }

        private void LoadTemplate()
        {
            // Vytáhneme report template app. na základě známá typu reportu
            this.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.춥());
            this.Template.Localize(this.GetType(), null);
        }

        #region IWelmerioReport Members
        public override string ReportID
        {
            get { return a.bm.춲췰(); }
        }
        public override string ReportName
        {
            get { return REPLNG.r980DataLoadCar; }
        }

        public override string ReportDescription
        {
            get { return a.bm.췧춚(); }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpCar();
            }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { a.bm.췂췹(), a.bm.췂춖() }; }
        }

        /// <summary>
        /// Only one language code enables this report.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return (language == a.bm.췳춟());
        }



        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return global::춧.춌.췄();
            }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] {milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Vozidlo, milaBexReportParams.ReportParamType.DataVozidlo };
            }
        }
        #endregion

        public override void MakeReport(milaBexReportParams reportparams)
        {
            _info = reportparams.Info;
            _od = reportparams.CAS_OD;
            _do = reportparams.CAS_DO;
            _idVozidla = reportparams.ID_VOZIDLA;
            _dataCar = reportparams.DataCar;

            using (bbDBCommander c = _info.Database.CreateCommander())
            {
                // The id comes from the parameters, so a missing record leaves the vehicle null
                // and the data blocks unloaded.
                _vozidlo = bbVOZIDLO.LoadByID(c, reportparams.ID_VOZIDLA);

                // Do datových bloků se nepřebírají prakticky nikdy záznamy z jiných vozidel, takže zde je omezující podmínka
                if (_vozidlo != null)
                    _dataBlocks = bbDATABLOCK.Load(c, _info, _info.Uzivatel.ID_WEBGROUP, _od, _do, 0, _vozidlo.ID_VOZIDLA, 0, "");
            }

            // With a nonzero id but no matching vehicle, the user gets a message and nothing is
            // built, so the page keeps its previous content.
            if (_idVozidla != 0)
            {
                if (_vozidlo == null)
                {
                    MessageBox.Show(REPLNG.NoCar, REPLNG.CaptionNoCar, MessageBoxButtons.OK);
                    return;
                }
            }

            // The template is reloaded on each call so that a new parameter set starts from a
            // fresh template.
            LoadTemplate();

            // Vytvoříme report
            UpdateReport();
        }

        public void UpdateReport()
        {
            // Clears earlier pages so each rebuild replaces the report.
            this.Pages.ClearDocument();

            this.AddBlock(a.bm.춺춹());

            // Získaní informací pro hlavičku a patičku
            rXXX.HeadService(this, _info, lornerex.Libs.License.LicenseInfo.MULTILICENSE);

            // Zpracování hlavní jména zprávy 
            this.SetValue(a.bm.췰췕(), a.bm.췥(), _info.Uzivatel.STR_UZIVATEL);

            // Lokálně
            if (REPParams.GetParam(ReportID + a.bm.춫춲()) == a.bm.춐())
            {
                _utc = true;
                this.SetValue(a.bm.췖춷(), a.bm.췥(), REPLNG.strUTCtime);
            }
            else
            {
                _utc = false;
                this.SetValue(a.bm.췖춷(), a.bm.췥(), REPLNG.strLOCALtime);
            }

            Fmt.SetReportInterval(this, _od, _do, _utc);

            this.SetValue(a.bm.췗(), a.bm.췥(), _vozidlo.SPZ);
            this.SetValue(a.bm.췖춥(), a.bm.췥(), _vozidlo.VYRCISVIN + a.bm.췍() + _vozidlo.STR_STATEVID);


            rXXX.FootService(this, _info);

            List<NormInterval> _normReport = new List<NormInterval>();
            // The starting piece covers the whole interval under one code, which the later merges
            // refine wherever data exists.
            _normReport.Add(new NormInterval(_od, _do, a.bm.췖춦()));

            List<NormInterval> _normDataVehicle = new List<NormInterval>();

            List<DateTime> _tempDT = new List<DateTime>();


            // For each import only the first non-empty activity list is used, checked in
            // generation order. The first-generation list adds its record times as they are, while
            // the two later lists add the dates of their records, skipping values already
            // collected.
            foreach (bbDigitachImportII item in _dataCar.VycteniVozidel)
            {
                if (item.Zdroj.DataVozidla.VuActivities.Count > 0)
                {
                    foreach (ValbevoDDP_030_VuActivities element in item.Zdroj.DataVozidla.VuActivities)
                    {
                        if (!_tempDT.Contains(element.TimeReal.Value))
                        {
                            _tempDT.Add(element.TimeReal.Value);
                        }
                    }
                }
                else if (item.Zdroj.DataVozidla.VuActivities_G2.Count > 0)
                {
                    foreach (ValbevoDDP_030_VuActivities_G2 element in item.Zdroj.DataVozidla.VuActivities_G2)
                    {
                        if (!_tempDT.Contains(element.DateOfDayDownloadedRecordArray.First.Value.Date))
                        {
                            _tempDT.Add(element.DateOfDayDownloadedRecordArray.First.Value.Date);
                        }
                    }
                }
                else if (item.Zdroj.DataVozidla.VuActivities_G2_2.Count > 0)
                {
                    foreach (ValbevoDDP_030_VuActivities_G2_2 element in item.Zdroj.DataVozidla.VuActivities_G2_2)
                    {
                        if (!_tempDT.Contains(element.DateOfDayDownloadedRecordArray.First.Value.Date))
                        {
                            _tempDT.Add(element.DateOfDayDownloadedRecordArray.First.Value.Date);
                        }
                    }
                }
            }

            // Sorting is needed by the run detection below, which compares each value with the day
            // after the previous one.
            _tempDT.Sort();

            // Example with days d, d+1 and d+3: after d and d+1 the end moves to d+2. Then d+3
            // differs, so the piece d to d+2 is stored and a new run starts with end d+4, which is
            // stored after the loop. Each run ends on the day after its last covered day.
            if (_tempDT.Count > 0)
            {
                DateTime _date = _tempDT[0].Date;
                DateTime _dateTemp = _tempDT[0];

                foreach (DateTime item in _tempDT)
                {
                    if (_dateTemp == item)
                    {
                        _dateTemp = _dateTemp.AddDays(1);
                    }
                    else
                    {
                        _normDataVehicle.Add(new NormInterval(_date, _dateTemp, a.bm.췑췲()));
                        _date = item;
                        _dateTemp = _date.AddDays(1);
                    }
                }
                _normDataVehicle.Add(new NormInterval(_date, _dateTemp, a.bm.췑췲()));
            }

            _normDataVehicle.Sort();

            // The prepared pieces are merged into the report only when there are any; an empty
            // result leaves the earlier pieces unchanged.
            List<NormInterval> _normLongestDay = rXXX.NIntervalPrepare(_od, _do, _normDataVehicle);

            if (_normLongestDay.Count > 0)
                _normReport = rXXX.NIntervalMerge(_od, _do, _normReport, _normLongestDay);


            //Vstup dat
            _normDataVehicle.Clear();
            foreach (bbDATABLOCK item in _dataBlocks)
            {
                // When this check holds, blocks of one TYP get their own code; otherwise every
                // block gets the common code.
                if (global::춧.췾.췑())
                {
                    if (item.TYP == a.bm.췝췇())
                    {
                        _normDataVehicle.Add(new NormInterval(item.CAS_OD, item.CAS_DO, a.bm.췟췛()));
                    }
                    else
                    {
                        _normDataVehicle.Add(new NormInterval(item.CAS_OD, item.CAS_DO, a.bm.췑춏()));
                    }
                }
                else
                {
                    _normDataVehicle.Add(new NormInterval(item.CAS_OD, item.CAS_DO, a.bm.췑춏()));
                }
            }

            // The data-block pieces are merged after the download coverage, and only when there
            // are any.
            List<NormInterval> _normReportData = rXXX.NIntervalPrepare(_od, _do, _normDataVehicle);

            if (_normReportData.Count > 0)
                _normReport = rXXX.NIntervalMerge(_od, _do, _normReport, _normReportData);

            // When this check holds, two codes are relabelled to a third before display. One of
            // them would otherwise be shown brown, so its pieces turn red, because the new code
            // falls in the red branch below.
            if (global::춧.췾.춖())
            {
                foreach (NormInterval item in _normReport)
                {
                    if (item.NormKod == a.bm.췖췃() || item.NormKod == a.bm.췖춦())
                    {
                        item.NormKod = a.bm.췑춱();
                    }
                }
            }

            // When there are no pieces, a separate block is shown instead of the table.
            if (_normReport.Count > 0)
            {
                this.AddBlock(a.bm.췂췮());
                foreach (NormInterval item in _normReport)
                {
                    this.AddBlock(a.bm.췘췘());
                    this.SetValue(a.bm.췝췩(), a.bm.췥(), Fmt.ToShortDateTimeString(item.CAS_OD, _utc));
                    this.SetValue(a.bm.췝췴(), a.bm.췥(), Fmt.ToShortDateTimeString(item.CAS_DO, _utc));
                    this.SetValue(a.bm.췧췔(), a.bm.췥(), rXXX.GetTypeDataLoad(item.NormKod));
                    // One code is shown brown and two others red; all other codes keep the
                    // template colours.
                    if (item.NormKod == a.bm.췖췃())
                    {
                        this.SetValue(a.bm.췝췩(), a.bm.춺췹(), System.Drawing.Color.SaddleBrown);
                        this.SetValue(a.bm.췝췴(), a.bm.춺췹(), System.Drawing.Color.SaddleBrown);
                        this.SetValue(a.bm.췧췔(), a.bm.춺췹(), System.Drawing.Color.SaddleBrown);
                    }
                    //Normy nejsou v pořádku
                    if (item.NormKod == a.bm.췖춦()
                        || item.NormKod == a.bm.췑춱())
                    {
                        this.SetValue(a.bm.췝췩(), a.bm.춺췹(), System.Drawing.Color.Red);
                        this.SetValue(a.bm.췝췴(), a.bm.춺췹(), System.Drawing.Color.Red);
                        this.SetValue(a.bm.췧췔(), a.bm.춺췹(), System.Drawing.Color.Red);
                    }
                }
            }
            else
            {
                this.AddBlock(a.bm.췎췲());
            }
        }

        public override System.Drawing.Image GetImage(string name)
        {
            if (name == a.bm.춺춭())
                return global::춧.춌.췽();
            return null;
        }

        /// <summary>
        /// Each matching item runs its action. The report is then rebuilt unless XSet asked to
        /// skip, in which case the flag is reset so the next click rebuilds again.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == a.bm.춺춏())
            {
                rXXX.XText(_info, item.Name);
            }
            if (item.Name == a.bm.춺춙())
            {
                rXXX.XSet(new string[] { a.bm.춫췋() }, ref _skipUpdate);
            }
            if (item.Name == a.bm.췘췉())
            {
                rXXX.XSet(new string[] { a.bm.춫췴() }, ref _skipUpdate);
            }
            if (item.Name == a.bm.췖춷())
            {
                // The combo gets this report's id, the same prefix UpdateReport uses when it reads
                // the time mode.
                r9XX.XComboUTC(_info, ReportID);
            }

            if (!_skipUpdate)
                UpdateReport();
            else
                _skipUpdate = false;
        }
    }
}
