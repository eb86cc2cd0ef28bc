/*
 * Builds an interactive report for a driver check whose wording switches on the DUVTOVTP
 * parameter. When it equals DTPEXP, the report uses PROKAZOP, DUVODZADR3, the DONE block and
 * PAGEFOOTDOVEZA; otherwise it uses the other texts and blocks. MakeReport loads the worker, car
 * and trailer records, seeds worker texts on first use and calls UpdateReport. UpdateReport
 * recomputes the variant, refreshes the worker and car, and rebuilds every block.
 * ActiveItemClicked turns clicks into report events, flags or edits of check and worker
 * parameters, then rebuilds unless help was shown.
 */
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.DBII;
using lornerex.Welmerio.Core;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
    public class r1027ZabrJizTP : milaBexReport
    {

        private bbKONTROLA _kontrola;
        private bbDBAppInfo _dbdata;
        private bbKONTROLARIDICI _krd;
        /// <summary>
        /// Nullable; P0 and the car checks in UpdateReport handle a missing vehicle.
        /// </summary>
        private bbKONTROLAVOZIDLA? _kvozidlo;
        private bbKONTROLAVOZIDLA? _kprives;
        private bbKONTROLAUZIVATEL _kpracovnik;
        /// <summary>
        /// Raised by vehicle clicks and passed by ref to r9XX.UpdateCar.
        /// </summary>
        private bool _update_car = false;
        private bool _update_db = false;
        /// <summary>
        /// ID of the loaded car row, compared with ID_KVOZIDLO in UpdateReport.
        /// </summary>
        private long _id_vozidlo = 0;
        private long _id_prives = 0;
        private bool _help = false;
        /// <summary>
        /// Recomputed at the start of every UpdateReport from DUVTOVTP. It is true only when
        /// DUVTOVTP equals DTPEXP.
        /// </summary>
        private bool _bylozadrzen = false;
        
        /// <summary>
        /// Set to empty by the TYPNONE item and to POLICIST by TYPPOLICIST.
        /// </summary>
        private string _typ = string.Empty;
        
        public r1027ZabrJizTP() : base()
        {

        }

        /// <summary>
        /// Loads and localizes the template at construction.
        /// </summary>
        public r1027ZabrJizTP(bbLng lng) : base()
        {
            makeTemplate();
        }

        private void makeTemplate()
        {
            this.Template = bbReportItemDocument.LoadFromResource(Resources.r1027ZabrJizTP);
            this.Template.Localize(this.GetType());
        }


        public override string ReportID => R1027.rID;
        public override string ReportName => REPLNG.r1027ZabrJizTP;
        public override string ReportDescription => R1027.REPORTPICE;


        public override milaBexReportGroupInfo ReportGroup => new grpExpired();

        public override string[] WorkGroups 
            => new string[] { R1027.SCVB };

        public override System.Drawing.Image? ReportIcon => Resources.Zadost;

        protected override bool LanguageEnabledCode(string language)
        {
            return language == R1027.LNG_CS;
        }

        public override milaBexReportParams.ReportParamType[]? RequiredParams => 
            [milaBexReportParams.ReportParamType.AppInfo,
             milaBexReportParams.ReportParamType.Kontrola,
             milaBexReportParams.ReportParamType.KontrolaRidici];
        
        /// <summary>
        /// Stores the three required parameters, loads the records, seeds the worker texts once per
        /// driver check, then reloads the template and builds the pages.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            _dbdata = reportparams.Info;
            _kontrola = reportparams.Kontrola;
            _krd = reportparams.KontrolaRidici;

            // One commander serves the worker, car and trailer loads. The car and trailer IDs come
            // back by ref.
            using (bbDBCommander com = this._dbdata.Database.CreateCommander())
            {
                _kpracovnik = r9XX.LoadUser(com,_kontrola);
                _kvozidlo = r9XX.LoadCar(com,_krd, ref _id_vozidlo);
                _kprives = r9XX.LoadTrailer(com,_krd, ref _id_prives);
            }


            // An empty marker means first use for this driver check. FirstInitText gets the worker
            // text keys INSTE, JMENOINST and JMENOVOZ and may raise _update_db. The marker is then
            // set, so this runs once.
            if (this._krd.Params.GetString(ReportID + R1027.ReportName) == string.Empty)
            {
                r9XX.FirstInitText(this._dbdata, this._kontrola,this._kpracovnik,
                    [R1028.INSTE,R1028.JMENOINST,R1027.JMENOVOZ],ref this._update_db);
                this._krd.Params.SetString(ReportID + R1027.ReportName, R1027.LNG_CS);
            }

            // The template is reloaded before the first build.
            this.makeTemplate();
            UpdateReport();

        }

        /// <summary>
        /// Called at the end of MakeReport and after each click. It always clears the pages and
        /// rebuilds everything.
        /// </summary>
        public void UpdateReport()
        {
            this.Pages.ClearDocument();
            rXXX.TestExpiredGroup(this);
            // Example: DUVTOVTP equal to DTPEXP gives true, which selects PROKAZOP and DUVODZADR3
            // below, the DONE block with VELIZ4, and PAGEFOOTDOVEZA. Any other value, empty
            // included, gives PROKAZZAP, DUVODZADR2, NDONE with VELIZ1 and VELIZ2, and PAGEFOOT.
            if (this._krd.Params.GetString(R1027.DUVTOVTP) == R1027.DTPEXP)
            {
                _bylozadrzen = true;
            }
            else
            {
                _bylozadrzen = false;
            }

            // The worker and car refreshes run before the blocks are built, so new values appear
            // in this pass.
            if (this._update_db)
            {
                r9XX.UpdateUser(this._dbdata, ref this._kpracovnik, ref this._update_db);
            }

            // A changed ID_KVOZIDLO means another vehicle was picked. The next test reads
            // _update_car and _kvozidlo after this call may have changed them by ref.
            if (this._id_vozidlo != this._krd.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(this._dbdata,_krd, ref this._kvozidlo, ref this._id_vozidlo, ref this._update_car);
            }

            if (this._update_car == true && this._kvozidlo != null)
            {
                r9XX.UpdateCar(this._dbdata, _krd, ref this._kvozidlo, ref this._id_vozidlo, ref this._update_car);
            }

            this.AddBlock(R1027.HEADER1);
            // The header reads JMENOVOZHEAD from the worker parameters and the case number CJ from
            // the check.
            this.SetValue(R1027.JMENOVOZHEAD, R1027.TEXT, _kpracovnik.Params.GetString(R1027.JMENOVOZHEAD));
            this.SetValue(R1027.PLO1HEAD, R1027.TEXT, _kontrola.CJ);
            P0();
            if (_bylozadrzen)
            {
                this.SetValue(R1027.PROKAZON, R1027.TEXT, R1027.PROKAZOP);
                this.SetValue(R1027.DUVODZADR, R1027.TEXT, R1027.DUVODZADR3);    
            }
            else
            {
                this.SetValue(R1027.PROKAZON, R1027.TEXT, R1027.PROKAZZAP);
                this.SetValue(R1027.DUVODZADR, R1027.TEXT, R1027.DUVODZADR2);
            }

            r9XX.SetValueDouble(this,_krd,R1027.VAHA_KVOZU);
            r9XX.SetValue(this,_krd, R1027.VELIZ3);
            if (_bylozadrzen)
            {
                this.AddBlock(R1027.DONE);
                rXXX.SetValueNoEmpty(this,_krd,R1027.VELIZ4);
            }
            else
            {
                this.AddBlock(R1027.NDONE);
                // VELIZ1 is filled by LokalitaSet from the driver check and the check. The
                // NOHASMESTO item clears it.
                r9XX.LokalitaSet(this,R1027.VELIZ1,this._krd,this._kontrola);
                rXXX.SetValue(this,_krd,R1027.VELIZ2);
            }
            
            // VELIZ5 holds one date-time split over two items: its short date in VELIZ5 and its
            // short time in VELIZ6, with VELIZ5CB active. DateTime.MinValue counts as unset and
            // empties both items.
            if (this._krd.Params.GetDateTime(R1027.VELIZ5) != DateTime.MinValue)
            {
                this.SetValue(R1027.VELIZ5, R1027.TEXT, this._krd.Params.GetDateTime(R1027.VELIZ5).ToShortDateString());
                this.SetValue(R1027.VELIZ6, R1027.TEXT, this._krd.Params.GetDateTime(R1027.VELIZ5).ToShortTimeString());
                this.SetValue(R1027.VELIZ5CB, R1027.ACTIVE_TRUE, true);
            }
            else
            {
                r9XX.SetValueEmpty(this,[R1027.VELIZ5,R1027.VELIZ6]);
                this.SetValue(R1027.VELIZ5CB, R1027.ACTIVE_TRUE, false);
            }
            rXXX.SetValue(this,_krd,R1027.DOVEZA);
            this.AddBlock(R1027.FOOTER);

            r9XX.UserSet(this, this._kpracovnik);
            r9XX.SetValue(this, _kpracovnik, [R1028.INSTE]);
            
            if (_bylozadrzen)
            {
                this.AddBlock(R1027.PAGEFOOTDOVEZA);
            }
            else
            {
                this.AddBlock(R1027.PAGEFOOT);
            }

            // VELIZ7 is split the same way into VELIZ7 and VELIZ8, after the page footer block.
            if (this._krd.Params.GetDateTime(R1027.VELIZ7) != DateTime.MinValue)
            {
                this.SetValue(R1027.VELIZ7, R1027.TEXT, this._krd.Params.GetDateTime(R1027.VELIZ7).ToShortDateString());
                this.SetValue(R1027.VELIZ8, R1027.TEXT, this._krd.Params.GetDateTime(R1027.VELIZ7).ToShortTimeString());
                this.SetValue(R1027.VELIZ7CB, R1027.ACTIVE_TRUE, true);
            }
            else
            {
                r9XX.SetValueEmpty(this,[R1027.VELIZ7,R1027.VELIZ8]);
                this.SetValue(R1027.VELIZ7CB, R1027.ACTIVE_TRUE, false);
            }
        }
        

        /// <summary>
        /// Fills the driver and vehicle part: name, DATNAROZ in RC, and the address with street,
        /// city, PSC and country. It also sets the plate in TP and make and type in VOZIDLODET.
        /// Without a vehicle, TP is emptied and VOZIDLODET deactivated.
        /// </summary>
        private void P0()
        {
            this.SetValue(R1027.JMENO, R1027.TEXT,this._krd.JMENO);
            this.SetValue(R1027.PRIJMENI, R1027.TEXT,this._krd.PRIJMENI);
            r9XX.SetValueTable(this, R1027.RC,this._krd.DATNAROZ);
            r9XX.SetValueTable(this, R1027.ADREDSA,[this._krd.ULICE,this._krd.MESTO,this._krd.PSC,this._krd.STR_STAT]);
            if (this._kvozidlo != null)
            {
                this.SetValue(R1027.TP, R1027.TEXT, this._kvozidlo.SPZ);
                r9XX.SetValueTable(this, R1027.VOZIDLODET, [this._kvozidlo.ZNACKA,this._kvozidlo.TYP]);
            }
            else
            {
                this.SetValue(R1027.TP, R1027.TEXT, string.Empty);
                r9XX.SetValueDeActive(this,[R1027.VOZIDLODET]);
            }

        }


        /// <summary>
        /// Each if tests item.Name independently, and every branch only records an edit, a flag or
        /// an event. The rebuild at the end shows the result.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {

            if (item.Name == R1027.TYPNONE)
            {
                this._typ = string.Empty;
            }

            if (item.Name == R1027.TYPPOLICIST)
            {
                this._typ = R1027.POLICIST;
            }

            // Driver items only raise the event; unlike the driver check data, nothing here is
            // reloaded.
            if (item.Name == R1027.PROKAZONASTAVIT || item.Name == R1027.RC || item.Name == R1027.ADREDSA)
            {
                this.DoReportEvent(REPLNG.OZNDATARIDIC, null);
            }

            if (item.Name == R1027.TP || item.Name == R1027.VOZIDLODET)
            {
                this.DoReportEvent(REPLNG.SELCAROZN, null);
                this._update_car = true;
            }

            if (item.Name == R1027.VOZIDLO || item.Name == R1027.VOZIDLOP)
            {
                this.DoReportEvent(REPLNG.DATAVOZIDLA, null);
            }

            if (item.Name == R1027.MISTOKONTROLY)
            {
                this.DoReportEvent(REPLNG.DATAKONTROLA, null);
            }

            if (item.Name == R1027.PLO1HEAD)
            {
                this.DoReportEvent(REPLNG.DATACJ, null);
            }

            if (item.Name == R1027.JMENOVOZHEAD)
            {
                rXXX.XTextDB(this._dbdata, this._kpracovnik, item.Name, ref this._update_db);
            }

            // Three items edit the same DUVTOVTP combo, whose value picks the variant on the next
            // UpdateReport.
            if (item.Name == R1027.PROKAZON || item.Name == R1027.DUVODZADR || item.Name == R1027.ZADRZENCOMBO)
            {
                r9XX.XCombo(_krd, R1027.DUVTOVTP);
            }


            // VAHA_KVOZU is edited as a number and shown through SetValueDouble.
            if (item.Name == R1027.VAHA_KVOZU)
            {
                r9XX.XNumeric(_krd, item.Name);
            }

            if (item.Name == R1027.VELIZ3)
            {
                rXXX.XText(_krd, item.Name);
            }

            if (item.Name == R1027.VELIZ1)
            {
                rXXX.XText(_krd, item.Name);
            }

            if (item.Name == R1027.NOHASMESTO)
            {
                r9XX.LokalitaClear(_krd, R1027.VELIZ1);
            }

            if (item.Name == R1027.VELIZ4)
            {
                rXXX.XText(_krd, item.Name);
            }

            if (item.Name == R1027.VELIZ2)
            {
                rXXX.XText(_krd, item.Name);
            }

            if (item.Name == R1027.DOVEZA)
            {
                rXXX.XText(_krd, item.Name);
            }

            if (item.Name == R1027.KONTAKT)
            {
                rXXX.XText(_krd, item.Name);
            }

            if (item.Name == R1028.INSTE)
            {
                rXXX.XTextDB(this._dbdata, this._kpracovnik, item.Name, ref this._update_db);
            }

            if (item.Name == R1028.JMENOINST)
            {
                rXXX.XTextDB(this._dbdata, this._kpracovnik, item.Name, ref this._update_db);
            }

            // Storing DateTime.MinValue clears VELIZ5, which UpdateReport treats as unset, and the
            // NOW item stores the current time. VELIZ9 and VELIZ7 follow the same pattern.
            if (item.Name == R1027.VELIZ5CB)
            {
                this._krd.Params.SetDateTime(R1027.VELIZ5, DateTime.MinValue);
            }

            if (item.Name == R1027.VELIZ5CBNOW)
            {
                this._krd.Params.SetDateTime(R1027.VELIZ5, DateTime.Now);
            }

            // Clicking either the date item or the time item edits the single VELIZ5 value with
            // the time format.
            if (item.Name == R1027.VELIZ5 || item.Name == R1027.VELIZ6)
            {
                r9XX.XDate(_krd, R1027.VELIZ5, R1027.FormatTextTimeOnly);
            }

            if (item.Name == R1027.VELIZ9CBNOW)
            {
                this._krd.Params.SetDateTime(R1027.VELIZ9, DateTime.Now);
            }

            if (item.Name == R1027.VELIZ9CB)
            {
                this._krd.Params.SetDateTime(R1027.VELIZ9, DateTime.MinValue);
            }

            if (item.Name == R1027.VELIZ9)
            {
                // VELIZ9 is edited with the date-only format, unlike VELIZ5 and VELIZ7.
                r9XX.XDate(_krd, R1027.VELIZ9, R1027.FormatTextDateOnly);
            }

            if (item.Name == R1027.VELIZ7CB)
            {
                this._krd.Params.SetDateTime(R1027.VELIZ7, DateTime.MinValue);
            }

            if (item.Name == R1027.VELIZ7CBNOW)
            {
                this._krd.Params.SetDateTime(R1027.VELIZ7, DateTime.Now);
            }

            if (item.Name == R1027.VELIZ7 || item.Name == R1027.VELIZ8)
            {
                r9XX.XDate(_krd, R1027.VELIZ7, R1027.FormatTextTimeOnly);
            }


            // JMENOXX1 edits JMENOVOZ on the worker record, and POZNAMKAXX1 deletes it; both
            // update _update_db by ref.
            if (item.Name == R1027.JMENOXX1)
            {
                rXXX.XTextDB(this._dbdata, this._kpracovnik, R1027.JMENOVOZ, ref this._update_db);
            }

            if (item.Name == R1027.POZNAMKAXX1)
            {
                r9XX.ItemDeleteDB(this._dbdata, this._kpracovnik, R1027.JMENOVOZ, ref this._update_db);
            }

            // HELP1 and HELP open different help pages. An item whose LockID equals HELPLOCK
            // passes that LockID as the page.
            if (item.Name == R1027.HELP1)
            {
                rXXX.XHelp(R1027.PAGE,ref this._help);
            }

            if (item.Name == R1027.HELP)
            {
                rXXX.XHelp(R1028.PAGE,ref this._help);
            }
            
            if (item.LockID == R1027.HELPLOCK)
            {
                rXXX.XHelp(item.LockID,ref this._help);
            }

            // Help clicks skip the rebuild and reset _help; all other clicks end with
            // UpdateReport.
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
