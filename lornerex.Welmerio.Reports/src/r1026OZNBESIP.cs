/*
 * Builds an interactive report from one driver check. MakeReport takes the app info, the check and
 * the checked driver from the parameters. It loads the worker, driver, car and trailer records
 * through one database commander, seeds first-use parameters, and then calls UpdateReport.
 * UpdateReport reloads whatever the flags and IDs ask for, clears the pages and rebuilds every
 * block in a fixed order, with P1 to P5 filling values between the blocks. ActiveItemClicked maps
 * each clicked item to an editor, an outside report event or a flag, and then rebuilds the report
 * unless a help item was handled.
 */
using lornerex.DBII;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;

namespace lornerex.Welmerio.Reports
{
    public class r1026OZNBESIP : milaBexReport
    {
        private bbDBAppInfo _info;
        private bbKONTROLA _kontrola;
        private bbKONTROLARIDICI _kontrolaridici;
        private bbRIDIC _rid;
        /// <summary>
        /// Set when a driver field is clicked, so the next UpdateReport reloads _rid from the
        /// database by the driver check's ID_RIDICI.
        /// </summary>
        private bool _rid_load = false;

        private bbKONTROLAVOZIDLA _kvozidlo;
        private bbKONTROLAVOZIDLA _kprives;

        private bbKONTROLAUZIVATEL _kpracovnik;
        /// <summary>
        /// Passed by ref into the worker editing helpers. When it is true, UpdateReport calls
        /// r9XX.UpdateUser, which receives the same flag by ref.
        /// </summary>
        private bool _update_db = false;

        /// <summary>
        /// _update_car and _update_trailer are raised by clicks on the vehicle and trailer items
        /// and passed by ref to r9XX.UpdateCar and r9XX.UpdateTrailer.
        /// </summary>
        private bool _update_car = false;
        private bool _update_trailer = false;
        /// <summary>
        /// Passed by ref to rXXX.XHelp. When it comes back true, the click skips the rebuild and
        /// the flag is cleared.
        /// </summary>
        private bool _help = false;

        /// <summary>
        /// IDs of the car and trailer rows currently loaded. UpdateReport compares them with
        /// ID_KVOZIDLO and ID_KPRIVES to notice that the check now points at a different vehicle.
        /// </summary>
        private long _id_vozidlo = 0;
        private long _id_prives = 0;

        /// <summary>
        /// Leaves Template unset; MakeReport loads it before the first build.
        /// </summary>
        public r1026OZNBESIP() : base()
        {

        }

        /// <summary>
        /// Loads and localizes the template at construction.
        /// </summary>
        public r1026OZNBESIP(bbLng lng) : base()
        {
            makeTemplate();
        }

        /// <summary>
        /// Loads the template from resources and localizes it for this type. Each call replaces the
        /// previous Template.
        /// </summary>
        private void makeTemplate()
        {
            this.Template = bbReportItemDocument.LoadFromResource(Resources.r1026OZNBESIP);
            this.Template.Localize(this.GetType());
        }

        public override string ReportID => R1026OZN.rID;
        public override string ReportName => REPLNG.r1026OZNPRT;
        public override string ReportDescription => R1026OZN.REPORTPICE;


        public override milaBexReportGroupInfo ReportGroup => new grpPCR();

        public override string[] WorkGroups 
            => new string[] { R1026OZN.SCVB };

        public override System.Drawing.Image? ReportIcon => Resources.Zadost;

        /// <summary>
        /// Only the LNG_CS language is enabled for this report.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == R1026OZN.LNG_CS;
        }

        /// <summary>
        /// The parameters MakeReport reads: the app info, the check and the checked driver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[]? RequiredParams
        {
            get
            {
                return
                    [
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici
                    ];
            }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            this._kontrola = reportparams.Kontrola;
            this._info = reportparams.Info;
            this._kontrolaridici = reportparams.KontrolaRidici;

            // One commander, disposed at the end of the block, serves all four loads. LoadCar and
            // LoadTrailer receive _id_vozidlo and _id_prives by ref, and UpdateReport later
            // compares them with the check's current IDs.
            using (bbDBCommander com = this._info.Database.CreateCommander())
            {
                _kpracovnik = r9XX.LoadUser(com,_kontrola);
                // Loads the driver of the current driver check. Later reloads go through _rid_load in
                // UpdateReport.
                _rid = bbRIDIC.LoadByID(com, _kontrolaridici.ID_RIDICI);
                this._kvozidlo = r9XX.LoadCar(com,_kontrolaridici, ref _id_vozidlo);
                this._kprives = r9XX.LoadTrailer(com,_kontrolaridici, ref _id_prives);
            }

            // An empty value under ReportID plus ReportName marks the first time this report is
            // made for this driver check. The marker is then set to LNG_CS, so the block runs
            // once. ZADANO defaults to the check time in local time only if it still holds
            // DateTime.MinValue.
            if (this._kontrolaridici.Params.GetString(this.ReportID + R1026OZN.ReportName) == string.Empty)
            {
                _kontrolaridici.Params.SetString(this.ReportID + R1026OZN.ReportName, R1026OZN.LNG_CS);
                if (_kontrolaridici.Params.GetDateTime(R1026OZN.ZADANO) == DateTime.MinValue)
                {
                    _kontrolaridici.Params.SetDateTime(R1026OZN.ZADANO, _kontrola.CAS.ToLocalTime());
                }
            }

            // The template is loaded again before the first build, even when the language
            // constructor already loaded it.
            this.makeTemplate();
            UpdateReport();
        }

        /// <summary>
        /// Called at the end of MakeReport and after each click. It first syncs the loaded records
        /// with the flags and IDs, then rebuilds the whole document from scratch.
        /// </summary>
        public void UpdateReport()
        {
            if (this._rid_load == true)
            {
                using (bbDBCommander com = _info.Database.CreateCommander())
                {
                    _rid = bbRIDIC.LoadByID(com, this._kontrolaridici.ID_RIDICI);
                }
            }

            if (this._update_db)
            {
                r9XX.UpdateUser(this._info, ref this._kpracovnik, ref this._update_db);
            }

            // A changed ID on the check means another vehicle was picked, so UpdateCar gets the
            // record, the stored ID and the flag by ref. The following test reads _update_car and
            // _kvozidlo after this call has had a chance to change them.
            if (this._id_vozidlo != this._kontrolaridici.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(this._info,_kontrolaridici, ref this._kvozidlo, ref this._id_vozidlo, ref this._update_car);
            }

            if (this._update_car == true && this._kvozidlo != null)
            {
                r9XX.UpdateCar(this._info, _kontrolaridici, ref this._kvozidlo, ref this._id_vozidlo, ref this._update_car);
            }


            // The same two-step check is done for the trailer, using ID_KPRIVES and
            // _update_trailer.
            if (this._id_prives != this._kontrolaridici.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(this._info,_kontrolaridici, ref this._kprives, ref this._id_prives, ref this._update_trailer);
            }

            if (this._update_trailer == true && this._kprives != null)
            {
                r9XX.UpdateTrailer(this._info,_kontrolaridici, ref this._kprives, ref this._id_prives, ref this._update_trailer);
            }


            // Blocks are added in page order, with the P methods setting values between them. Keep
            // a new value's setter after the AddBlock it follows.
            this.Pages.ClearDocument();

            this.AddBlock(R1026OZN.PAGE);
            P1();
            this.AddBlock(R1026OZN.HEADER1);
            P2();
            P3();
            P4();
            P5();
            this.AddBlock(R1026OZN.HEADER2);
            // VELIP12 is written only when it holds text, so an empty entry sets nothing here.
            if (this._kontrolaridici.Params.GetString(R1026OZN.VELIP12) != string.Empty)
            {
                this.SetValue(R1026OZN.VELIP12, R1026OZN.TEXT,
                    _kontrolaridici.Params.GetString(R1026OZN.VELIP12));
            }
            rXXX.SetValue(this,this._kontrolaridici, R1026OZN.VELIP4);
            this.AddBlock(R1026OZN.PAGEFOOT);


            // The worker fields are set last, after the page footer block.
            r9XX.UserSet(this, this._kpracovnik);
            r9XX.SetValue(this, this._kpracovnik, [R1026OZN.POZNAMKA2]);
        }

        /// <summary>
        /// Fills the first block: the worker's JMENOVOZ, the case number CJ from the check, and
        /// PLO1 and ZADANO from the check parameters, with ZADANO shown as a short date.
        /// </summary>
        private void P1()
        {
            r9XX.SetValue(this, this._kpracovnik, R1026OZN.JMENOVOZ);
            SetValue(R1026OZN.HLAVNIKEY, R1026OZN.TEXT, _kontrola.CJ);
            r9XX.SetValue(this, this._kontrolaridici, [R1026OZN.PLO1, R1026OZN.ZADANO]);
            rXXX.SetValue(this, this._kontrolaridici, R1026OZN.PLO1);
            rXXX.SetValueDateShort(this, this._kontrolaridici, R1026OZN.ZADANO);
        }

        private void P2()
        {

            // RIDIC gets one of two fixed texts chosen by DUVTOVTP: DUVODSEKTPOS when it equals
            // DTPEXP, and DUVODSEKTPNEG for any other non-empty value. When DUVTOVTP is empty,
            // neither it nor RIDIC is set.
            if (_kontrolaridici.Params.GetString(R1026OZN.DUVTOVTP) != string.Empty)
            {
                r9XX.SetValue(this, this._kontrolaridici,R1026OZN.DUVTOVTP);
                if (_kontrolaridici.Params.GetString(R1026OZN.DUVTOVTP) == R1026OZN.DTPEXP)
                {
                    this.SetValue(R1026OZN.RIDIC, R1026OZN.TEXT, R1026OZN.DUVODSEKTPOS);
                }
                else
                {
                    this.SetValue(R1026OZN.RIDIC, R1026OZN.TEXT, R1026OZN.DUVODSEKTPNEG);
                }
            }

            // An unset VELIP11 (DateTime.MinValue) falls back to the check time in local long date
            // and time, with VELIP11CB inactive. Once a date is stored, it is shown instead and
            // VELIP11CB is active. Clicking VELIP11CB clears the date, bringing back the fallback.
            if (_kontrolaridici.Params.GetDateTime(R1026OZN.VELIP11) == DateTime.MinValue)
            {
                this.SetValue(R1026OZN.VELIP11, R1026OZN.TEXT,
                    _kontrola.CAS.ToLocalTime().ToString(Fmt.FormatLongDateAndTime));
                SetValue(R1026OZN.VELIP11CB, R1026OZN.ACTIVE_TRUE, false);
            }
            else
            {
                this.SetValue(R1026OZN.VELIP11, R1026OZN.TEXT,
                    _kontrolaridici.Params.GetDateTime(R1026OZN.VELIP11)
                        .ToString(Fmt.FormatLongDateAndTime));
                SetValue(R1026OZN.VELIP11CB, R1026OZN.ACTIVE_TRUE, true);
            }


            this.SetValue(R1026OZN.VELIP7, R1026OZN.TEXT, _kontrola.MISTO_KONTROLY);
            rXXX.SetValue(this, this._kontrolaridici, [R1026OZN.VELIP13, R1026OZN.VELIP10]);
            rXXX.SetValueNoEmpty(this, this._kontrolaridici,
                [R1026OZN.VELIP5, R1026OZN.VELIP6, R1026OZN.VELIP2]);
            rXXX.SetValueNoEmpty(this, this._kontrolaridici, [R1026OZN.VELIP3, R1026OZN.VELIP9]);


        }

        private void P3()
        {
            // Fills the driver table from the driver check. These items are the ones whose click
            // asks for driver data and a reload of _rid.
            r9XX.SetValueTable(this, R1026OZN.JMENORIDICE, this._kontrolaridici.JMENO);
            this.SetValue(R1026OZN.PRIJMENIRIDICE, R1026OZN.TEXT, this._kontrolaridici.PRIJMENI);

            // RC shows the driver record's RODNECISLO when it is non-empty, otherwise the check's
            // DATNAROZ passed through Fmt.NearStartOfTheDay. _rid comes from MakeReport or from a
            // reload after a driver field click.
            if (this._rid.RODNECISLO != string.Empty)
            {
                r9XX.SetValueTable(this, R1026OZN.RC, this._rid.RODNECISLO);
            }
            else
            {
                r9XX.SetValueTable(this, R1026OZN.RC, Fmt.NearStartOfTheDay(this._kontrolaridici.DATNAROZ));
            }

            // The address is passed as street, city and PSC, in that order.
            r9XX.SetValueTable(this, R1026OZN.ADRESA, [
                this._kontrolaridici.ULICE,
                this._kontrolaridici.MESTO,
                this._kontrolaridici.PSC
            ]);
            r9XX.SetValueTable(this, R1026OZN.DOKLADYOP, this._kontrolaridici.CISLO_OP);
            r9XX.SetValueTable(this, R1026OZN.DOKLADYRP, this._kontrolaridici.CISLO_RP);
            r9XX.SetValueTable(this, R1026OZN.TELEFON, this._kontrolaridici.TELEFON);

            r9XX.SetValue(this, this._kontrolaridici, [R1026OZN.ORGANIZACE,R1026OZN.ZASTUPCE,R1026OZN.PROKURISTAX]);
        }

        private void P4()
        {

            // The vehicle shows as DRUH, the DISP separator and SPZ joined together. With no
            // vehicle loaded, the item is set empty instead.
            if (_kvozidlo != null)
            {
                this.SetValue(R1026OZN.VOZIDLO_P2, R1026OZN.TEXT, _kvozidlo.DRUH + R1026OZN.DISP + _kvozidlo.SPZ);
            }
            else
            {
                r9XX.SetValueEmpty(this, [R1026OZN.VOZIDLO_P2]);
            }
        }

        private void P5()
        {
            // Same pattern as P4, for the trailer record.
            if (_kprives != null)
            {
                this.SetValue(R1026OZN.PRIVESVOZIDLA, R1026OZN.TEXT, _kprives.DRUH + R1026OZN.DISP + _kprives.SPZ);
            }
            else
            {
                r9XX.SetValueEmpty(this, [R1026OZN.PRIVESVOZIDLA]);
            }
        }

        /// <summary>
        /// Each if tests item.Name independently, so a click runs every branch whose name matches.
        /// Most branches raise a report event, set a reload flag, or open an editor on one
        /// parameter of the driver check or the worker record.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == R1026OZN.JMENORIDICE || item.Name == R1026OZN.PRIJMENIRIDICE ||
                item.Name == R1026OZN.ADRESA ||
                item.Name == R1026OZN.DOKLADYOP ||
                item.Name == R1026OZN.DOKLADYRP ||
                item.Name == R1026OZN.RC ||
                item.Name == R1026OZN.TELEFON
               )
            {
                // The flag is set before the closing UpdateReport, so that rebuild reloads _rid
                // and shows driver data changed through the event.
                this.DoReportEvent(REPLNG.OZNDATARIDIC, null);
                _rid_load = true;
            }

            if (item.Name == R1026OZN.VOZIDLO_P2)
            {
                this.DoReportEvent(REPLNG.SELCAROZN, null);
                // UpdateReport reads this flag together with _kvozidlo to refresh the vehicle; the
                // trailer branch below works the same way.
                this._update_car = true;
            }

            if (item.Name == R1026OZN.PRIVESVOZIDLA)
            {
                this.DoReportEvent(REPLNG.SELTRAILEROZN, null);
                this._update_trailer = true;
            }

            if (item.Name == R1026OZN.VELIP7)
            {
                this.DoReportEvent(REPLNG.DATAKONTROLA, null);
            }

            if (item.Name == R1026OZN.HLAVNIKEY)
            {
                this.DoReportEvent(REPLNG.DATACJ, null);
            }


            // JMENOVOZ, POZNAMKA2 and the JMENOXX item edit values on the worker record rather
            // than on the driver check. They pass _update_db by ref, so UpdateReport can call
            // r9XX.UpdateUser on the next pass.
            if (item.Name == R1026OZN.JMENOVOZ)
            {
                rXXX.XTextDB(this._info, this._kpracovnik, item.Name, ref this._update_db);
            }

            if (item.Name == R1026OZN.VELIP11)
            {
                r9XX.XDate(_kontrolaridici, R1026OZN.VELIP11, R1027.FormatTextTimeOnly);
            }

            // VELIP12DT stores the current time under VELIP11, which P2 then shows with VELIP11CB
            // active.
            if (item.Name == R1026OZN.VELIP12DT)
            {
                _kontrolaridici.Params.SetDateTime(R1026OZN.VELIP11, DateTime.Now);
            }

            if (item.Name == R1026OZN.VELIP11CB)
            {
                r9XX.XDateClear(_kontrolaridici, R1026OZN.VELIP11);
            }

            if (item.Name == R1026OZN.DUVTOVTP)
            {
                r9XX.XCombo(_kontrolaridici, item.Name);
            }

            // RIDIC opens a combo on NADUVODU, with the two choices NADUVODU1 and NADUVODU2,
            // rather than on RIDIC itself.
            if (item.Name == R1026OZN.RIDIC)
            {
                rXXX.XCombo(_kontrolaridici, R1026OZN.NADUVODU,
                    [R1026OZN.NADUVODU1, R1026OZN.NADUVODU2]);
            }

            if (item.Name == R1026OZN.PLO1)
            {
                rXXX.XText(_kontrolaridici, item.Name);
            }

            if (item.Name == R1026OZN.ZADANO)
            {
                r9XX.XDate(_kontrolaridici, item.Name);
            }


            if (item.Name == R1026OZN.ORGANIZACE)
            {
                rXXX.XText(_kontrolaridici, item.Name);
            }

            if (item.Name == R1026OZN.VELIP5)
            {
                rXXX.XText(_kontrolaridici, item.Name);
            }

            if (item.Name == R1026OZN.VELIP13)
            {
                rXXX.XText(_kontrolaridici, item.Name);
            }

            if (item.Name == R1026OZN.ZASTUPCE)
            {
                rXXX.XText(_kontrolaridici, item.Name);
            }

            if (item.Name == R1026OZN.VELIP3)
            {
                rXXX.XText(_kontrolaridici, item.Name);
            }

            if (item.Name == R1026OZN.PROKURISTAX)
            {
                rXXX.XText(_kontrolaridici, item.Name);
            }

            if (item.Name == R1026OZN.VELIP2)
            {
                rXXX.XText(_kontrolaridici, item.Name);
            }

            if (item.Name == R1026OZN.VELIP9)
            {
                rXXX.XText(_kontrolaridici, item.Name);
            }

            if (item.Name == R1026OZN.VELIP10)
            {
                rXXX.XText(_kontrolaridici, item.Name);
            }

            if (item.Name == R1026OZN.VELIP6)
            {
                rXXX.XText(_kontrolaridici, item.Name);
            }

            if (item.Name == R1026OZN.VELIP12)
            {
                rXXX.XText(_kontrolaridici, item.Name);
            }


            // JMENOXX edits POZNAMKA1 on the worker record, and POZNAMKAXX deletes it.
            if (item.Name == R1026OZN.JMENOXX)
            {
                rXXX.XTextDB(this._info, this._kpracovnik, R1026OZN.POZNAMKA1, ref this._update_db);
            }

            if (item.Name == R1026OZN.POZNAMKAXX)
            {
                r9XX.ItemDeleteDB(this._info, this._kpracovnik, R1026OZN.POZNAMKA1, ref this._update_db);
            }

            if (item.Name == R1026OZN.VELIP4)
            {
                rXXX.XText(_kontrolaridici, item.Name);
            }

            if (item.Name == R1026OZN.POZNAMKA2)
            {
                rXXX.XTextDB(this._info, this._kpracovnik, item.Name, ref this._update_db);
            }

            // XHelp may set _help through ref.
            if (item.Name == R1026OZN.HELP)
            {
                rXXX.XHelp(R1028.PAGE, ref this._help);
            }

            // A handled help click skips the rebuild and resets the flag for the next click. Any
            // other click, including one no branch matches, rebuilds the report.
            if (!_help)
            {
                this.UpdateReport();
            }
            else
            {
                _help = false;
            }
        }

    }
}
