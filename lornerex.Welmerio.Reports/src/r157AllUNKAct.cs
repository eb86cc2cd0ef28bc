/*
 * Builds a report of drivers whose unknown intervals (the DobaNeznamaBezDokladu collection) fall
 * inside the chosen period. MakeReport copies the period, firm filter and database context into
 * fields, reloads the template and calls UpdateReport, which runs DoUpdateReport and hides the
 * shared progress dialog even if the run ends early. DoUpdateReport writes the header from three
 * stored switches, then for each driver fetches data starting three months before the period. It
 * keeps overlapping intervals above a minute threshold, splits them by the driver's
 * LAST_DRIVER_DATA and prints them as rows. Clicks on header items change stored parameters
 * through rXXX helpers and usually trigger a rebuild.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;


using lornerex.App;

using lornerex.DBII;

using lornerex.Libs.Report;

using lornerex.Libs;


using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;

using lornerex.Welmerio.AetrIII.Libs;

using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Bussiness;

using lornerex.Libs.Report;

using lornerex.Libs.Utils;

namespace lornerex.Welmerio.Reports
{
    public class r157AllUNKAct : milaBexReport
    {

        /// <summary>
        /// Progress dialog shared by every rebuild; its STORNO flag lets the user stop the driver
        /// loop, and UpdateReport hides it in a finally block after each run.
        /// </summary>
        TG_WAIT wait = new TG_WAIT();

        //Parametry

        private DateTime cas_od = System.DateTime.Today.AddDays(0);
        /// <summary>
        /// Report period; both default to today until MakeReport copies the requested interval, and
        /// cas_do is also the cap applied to the end of every listed interval.
        /// </summary>
        private DateTime cas_do = System.DateTime.Today.AddDays(0);

        /// <summary>
        /// Database and application context taken from the report parameters; every query and rXXX
        /// helper call uses it, so MakeReport must run before UpdateReport or ActiveItemClicked.
        /// </summary>
        bbDBAppInfo info;

        /// <summary>
        /// Firm filter: zero means every driver, a nonzero id must match an existing firm or the
        /// rebuild stops after a message box.
        /// </summary>
        long nIDFIRM;
        bbFIRMA firma;

        bool st_Special;
        /// <summary>
        /// Passed by reference to rXXX.XSet and set after the value1 click has already rebuilt the
        /// report, so the closing refresh in ActiveItemClicked is skipped exactly once and the flag
        /// is cleared again.
        /// </summary>
        bool fl_openism = false;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public r157AllUNKAct() : base()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public r157AllUNKAct(bbLng lng) : base()
        {
            // Vyplnim data sestavy
            Init_ReportData();
        }

        // Vyplni data sestavy
        void Init_ReportData()
        {
            // The template is reloaded on every MakeReport, so the blocks DoUpdateReport adds
            // start from the resource layout; Localize then translates its texts for this report
            // type.
            Template = bbReportItemDocument.LoadFromResource(e01UNKm.USK00024157);
            Template.Localize(this.GetType());
        }


        /// <summary>
        /// Hlavni identifikace sestavy
        /// </summary>
        public override string ReportID
        {
            get { return FormNames.r157ridicinonhaveelementsdocument; }
        }

        /// <summary>
        /// Nazev sestavy
        /// </summary>
        public override string ReportName
        {
            get
            {
                return REPLNG.r157AllUNKAct;
            }
        }
        /// <summary>
        /// Popis sestavy
        /// </summary>
        public override string ReportDescription
        {
            get { return REPLNG.GRP_AllDrivers; }
        }
        /// <summary>
        /// Kategorie sestavy
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpDrivers(); }
        }

        /// <summary>
        /// Pripojene funkce (pro nastaveni prav je nutno dat do reportu i do funkce a nahodit konstrintu v bbFUNCs)
        /// </summary>
        public override string[] WorkGroups
        {
            get { return new string[] { FunctionNames.DRIVERS, FunctionNames.DRIVER }; }
        }
        /// <summary>
        /// Ikona
        /// </summary>
        public override System.Drawing.Image ReportIcon
        {
            get { return milaBex.Bussiness.milaBexIcons.ClockWatch16; }
        }

        /// <summary>
        /// Pozadovane parametry
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // MakeReport reads exactly what these three provide: Info, CAS_OD with CAS_DO, and
                // ID_FIRMY.
                return new milaBexReportParams.ReportParamType[]
                {
					milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval,
                    milaBexReportParams.ReportParamType.Firma
                };
            }
        }
        /// <summary>
        /// Zadavaci parametry sestavy
        /// </summary>
        /// <param name="reportparams"></param>
        public override void MakeReport(milaBexReportParams reportparams)
        {

            // Inicializujem spojeni s DB
            this.info = reportparams.Info;

            // Prenesu parametry sestavy
            cas_od = reportparams.CAS_OD;
            cas_do = reportparams.CAS_DO;
            nIDFIRM = reportparams.ID_FIRMY;

            // Vyplnim data sestavy
            Init_ReportData();

            // Pridam data do sestavy .....
            UpdateReport();
        }

        /// <summary>
        /// Aktualizuj report
        /// </summary>
        public void UpdateReport()
        {
            // The finally hides the progress dialog also when DoUpdateReport returns early for a
            // missing firm or a cancel, or throws.
            try
            {
                DoUpdateReport();
            }
            finally
            {
                wait.Hide();
            }
        }

        public void DoUpdateReport()
        {
            wait.StornoEnable();

            // Clears earlier output so each rebuild after a click replaces the document instead of
            // appending blocks to it.
            this.Pages.ClearDocument();

            st_Special = milaBex.Welmerio.WelmerioAdapter.IsSt_speciall();

            // Three stored switches. ACTIVITY0 only fills its header field; ACTIVITY1 and
            // ACTIVITY2 also decide below which drivers and intervals are printed, with an empty
            // string as the unset state those tests check.
            string ACTIVITY0 = REPParams.GetParam(FormNames.r157ridicinonhaveelementsdocumentstav1);
            string ACTIVITY1 = REPParams.GetParam(FormNames.r157ridicinonhaveelementsdocumentstav2);
            string ACTIVITY2 = REPParams.GetParam(FormNames.r157ridicinonhaveelementsdocumentstav3);

            //Parametry k dotazovani
            using (bbDBCommander command = this.info.Database.CreateCommander())
            {        
                if (nIDFIRM != 0)
                {
                    // Only a nonzero firm id is validated; an id with no matching firm leaves the
                    // document cleared and empty.
                    firma = bbFIRMA.LoadByID(command, nIDFIRM);

                    if (firma == null)
                    {
                        MessageBox.Show(REPLNG.NoFirm, REPLNG.CaptionNoFirm);
                        return;
                    }
                }
                // ZACATEK SESTAVY
                this.AddBlock(FormNames.r157ridicinonhaveelementsdocumentblocksection1);

                // Rozmer sestav v prepoctu na strany A4 --------
                rXXX.HeadService(this, this.info, lornerex.Libs.License.LicenseInfo.MULTILICENSE);


                //  OBDOBI ---------
                Fmt.SetReportInterval(this, cas_od, cas_do);

                //Podminky
                this.SetValue(FormNames.r157ridicinonhaveelementsdocumentdoba1, FormNames.r157ridicinonhaveelementsdocumenttextvalue1, ACTIVITY0);
                this.SetValue(FormNames.r157ridicinonhaveelementsdocumentdoba3, FormNames.r157ridicinonhaveelementsdocumenttextvalue1, ACTIVITY1);
                this.SetValue(FormNames.r157ridicinonhaveelementsdocumentzdrojinf, FormNames.r157ridicinonhaveelementsdocumenttextvalue1, ACTIVITY2);

                // Pata sestavy
                rXXX.FootService(this, this.info);


                // Vypis vsech ridicu s tachografem
                object[] drivers;
                object[] dokls;

                drivers = bbRIDIC.Load(command, this.info, false);
                // Drivers are sorted by STR_RIDIC so rows follow the driver name order.
                drivers = new bbPropertyComparer(BizNames.STR_RIDIC, true).SortArray(drivers);
                int cursor = 0;

                // The filtered collection only supplies the total for the progress counter; the
                // loop still applies the firm test itself.
                var driversarray = rXXX.DriverCountbyFirm(drivers, nIDFIRM);

                foreach (bbRIDIC driver in driversarray)
                        {
                            if (nIDFIRM != 0)
                            {
                                if (nIDFIRM != driver.ID_FIRMY)
                                {
                                    continue;
                                }
                            }
                            wait.Log(driver.STR_RIDIC, 0, driversarray.Count, ++cursor);

                            // Cancelling returns at once; rows already added for earlier drivers
                            // stay in the document.
                            if (wait.STORNO)
                            {
                                return;
                            }

                            List<AetrInterval> intervalEAETRNaleznaActivity = new List<AetrInterval>();
                            List<AetrInterval> intervalDriver = new List<AetrInterval>();


                            bbDataIVRidic data = new bbDataIVRidic();
                            // Data starts three months before cas_od so unknown intervals that
                            // began before the period are still returned; the overlap test below
                            // drops anything outside the period.
                            data = rXXX.GetDriverDataIV(info, cas_od.AddMonths(-3), cas_do, driver.ID_RIDICI);

                            List<AetrInterval> aetrintervalUNK = new List<AetrInterval>();

                            foreach (var interval in data.DobaNeznamaBezDokladu.Items)
                            {
                                aetrintervalUNK.Add(new AetrInterval(interval.Begin, interval.End));
                            }

                            foreach (var interval in aetrintervalUNK) 
                            {
                                // Strict overlap test: an interval ending exactly at cas_od or
                                // starting exactly at cas_do is ignored. Example: period
                                // 08:00-18:00 and interval 17:30-19:00 overlap, and the 90-minute
                                // length is checked against the threshold from WelmerioAdapter.
                                if (interval.CAS_OD < cas_do && interval.CAS_DO > cas_od)
                                {
                                    //Vynechat doby kratsi jak 10 minut
                                    if ((interval.CAS_DO - interval.CAS_OD).TotalMinutes > milaBex.Welmerio.WelmerioAdapter.TimeSpaceunString10())
                                    {
                                        // Documents inside the interval only label it: the first
                                        // one's TYP_STR becomes GROUP, later ones are ignored, and
                                        // when there are none GROUP keeps its previous value.
                                        dokls = bbDOKLAD.Load(command, this.info, interval.CAS_OD, interval.CAS_DO, data.Ridic.ID_RIDICI, string.Empty, 0, 0);
                                        object[] objects = dokls;

                                        if (objects.Length > 0)
                                        {
                                            interval.GROUP = (objects[0] as bbDOKLAD).TYP_STR;
                                        }

                                        //Neuvažuju aktivity pro smazání.
                                        if (interval.CAS_OD < interval.CAS_DO)
                                        {

                                            // Only the end is clipped to cas_do; a start before
                                            // cas_od is kept. In the example the row shows
                                            // 17:30-18:00 and a 30-minute duration, although the
                                            // length test above used the unclipped 90 minutes.
                                            if (interval.CAS_DO > cas_do)
                                            {
                                                interval.CAS_DO = cas_do;
                                            }

                                            // Intervals starting at or after the driver's
                                            // LAST_DRIVER_DATA go to intervalDriver, earlier ones
                                            // to intervalEAETRNaleznaActivity; the two lists are
                                            // printed under different switch conditions.
                                            if (interval.CAS_OD >= data.LAST_DRIVER_DATA)
                                            {
                                                intervalDriver.Add(interval);
                                            }
                                            else
                                            {
                                                intervalEAETRNaleznaActivity.Add(interval);
                                            }
                                        }
                                    }
                                }
                            }

                            // Mam data k vypsani
                            if (ACTIVITY2 == string.Empty ||          // Vsechny
                                intervalEAETRNaleznaActivity.Count > 0 ||        // Karta
                                (ACTIVITY1 == string.Empty &&   // Driver neni
                                intervalDriver.Count > 0))     // jeho karta ma
                            {
                                // Vyplnim data ridice
                                this.AddBlock(FormNames.r157ridicinonhaveelementsdocumentblocksection3);
                                // Reached only when ACTIVITY2 is empty, when
                                // intervalEAETRNaleznaActivity has entries, or when ACTIVITY1 is
                                // empty and intervalDriver has entries; otherwise the driver gets
                                // no header and no rows.
                                this.SetValue(FormNames.r157ridicinonhaveelementsdocumentring1Name1, FormNames.r157ridicinonhaveelementsdocumenttextvalue1, driver.STR_RIDIC);
                                // The card number sits next to the driver name in the same header
                                // block.
                                this.SetValue(FormNames.r157ridicinonhaveelementsdocumentstav21, FormNames.r157ridicinonhaveelementsdocumenttextvalue1, driver.CISLOKARTY);
                                //Vypsání aplikacednich dat
                                foreach (var interval in intervalEAETRNaleznaActivity)
                                {
                                    this.AddBlock(FormNames.r157ridicinonhaveelementsdocumentvnitrni3);

                                    // From and till use local time, while the notification field
                                    // below is built from the stored values without ToLocalTime.
                                    this.SetValue(FormNames.r157ridicinonhaveelementsdocumentfrom1, FormNames.r157ridicinonhaveelementsdocumenttextvalue1, interval.CAS_OD.ToLocalTime().ToShortDateString() + " " + interval.CAS_OD.ToLocalTime().ToShortTimeString());
                                    this.SetValue(FormNames.r157ridicinonhaveelementsdocumenttill1, FormNames.r157ridicinonhaveelementsdocumenttextvalue1, interval.CAS_DO.ToLocalTime().ToShortDateString() + " " + interval.CAS_DO.ToLocalTime().ToShortTimeString());

                                    // Duration is taken after clipping, so it never runs past
                                    // cas_do.
                                    this.SetValue(FormNames.r157ridicinonhaveelementsdocumentduration1, FormNames.r157ridicinonhaveelementsdocumenttextvalue1, Fmt.DateTimeToDayHHodMinString(interval.CAS_DO - interval.CAS_OD));
                                    this.SetValue(FormNames.r157ridicinonhaveelementsdocumentnotification1, FormNames.r157ridicinonhaveelementsdocumencolorvludValue1Color1, interval.CAS_OD.ToShortDateString() + " " + interval.CAS_OD.ToShortTimeString() +"-" + interval.CAS_DO.ToShortDateString() + " " + interval.CAS_DO.ToShortTimeString());
                                    // When GROUP is empty a fixed FormNames text fills the type
                                    // column instead of a document type.
                                    if(interval.GROUP != string.Empty)
                                    {
                                        this.SetValue(FormNames.r157ridicinonhaveelementsdocumentrecovertype1, FormNames.r157ridicinonhaveelementsdocumenttextvalue1, interval.GROUP);
                                    }
                                    else
                                    {
                                        this.SetValue(FormNames.r157ridicinonhaveelementsdocumentrecovertype1, FormNames.r157ridicinonhaveelementsdocumenttextvalue1, FormNames.r157ridicinonhaveelementsdocumentravashko1);
                                    }
                                }



                                // Driver neni, jeho karta ma
                                if (ACTIVITY1 == string.Empty &&
                                    intervalDriver.Count > 0)
                                {
                                    // Pridam data do sestavy
                                    foreach (var interval in intervalDriver)
                                    {
                                        // intervalDriver rows use the same block but never set the
                                        // type column, so no document label appears for them.
                                        this.AddBlock(FormNames.r157ridicinonhaveelementsdocumentvnitrni3);

                                        this.SetValue(FormNames.r157ridicinonhaveelementsdocumentfrom1, FormNames.r157ridicinonhaveelementsdocumenttextvalue1, interval.CAS_OD.ToLocalTime().ToShortDateString() + " " + interval.CAS_OD.ToLocalTime().ToShortTimeString());
                                        this.SetValue(FormNames.r157ridicinonhaveelementsdocumenttill1, FormNames.r157ridicinonhaveelementsdocumenttextvalue1, interval.CAS_DO.ToLocalTime().ToShortDateString() + " " + interval.CAS_DO.ToLocalTime().ToShortTimeString());

                                        this.SetValue(FormNames.r157ridicinonhaveelementsdocumentduration1, FormNames.r157ridicinonhaveelementsdocumenttextvalue1, Fmt.DateTimeToDayHHodMinString(interval.CAS_DO - interval.CAS_OD));
                                        this.SetValue(FormNames.r157ridicinonhaveelementsdocumentnotification1, FormNames.r157ridicinonhaveelementsdocumencolorvludValue1Color1, interval.CAS_OD.ToShortDateString() + " " + interval.CAS_OD.ToShortTimeString() + "-" + interval.CAS_DO.ToShortDateString() + " " + interval.CAS_DO.ToShortTimeString());
                                    }
                                }
                            }
                        }
                // Konec tady
                return;
            }
        }

        /// <summary>
        /// Poskytne obrazy pro sestavu
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override System.Drawing.Image GetImage(string name)
        {
            // Supplies the logo only for the template's image name; any other name gets null.
            if (name == FormNames.imageWelmerio50) return e01UNKm.WelmerioLogo40;
            return null;
        }

        /// <summary>
        /// Zachyceni kliknuti na polozku v sestave
        /// </summary>
        /// <param name="item"></param>
        /// <param name="userParams"></param>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Each header item maps to a stored parameter; changes made here take effect when
            // DoUpdateReport reads REPParams on the next rebuild.
            if (item.Name == FormNames.r157ridicinonhaveelementsdocumenttext1)
            {
                rXXX.XText(info, item.Name);
            }
            if (item.Name == FormNames.r157ridicinonhaveelementsdocumentdoba1)
            {
                rXXX.XCheck(info, FormNames.r157ridicinonhaveelementsdocumentstav1);
            }
            if (item.Name == FormNames.r157ridicinonhaveelementsdocumentdoba3)
            {
                rXXX.XCheck(info, FormNames.r157ridicinonhaveelementsdocumentstav2);
            }
            if (item.Name == FormNames.r157ridicinonhaveelementsdocumentzdrojinf)
            {
                rXXX.XCheck(info, FormNames.r157ridicinonhaveelementsdocumentstav3);
            }
            if (item.Name == FormNames.r157ridicinonhaveelementsdocumentstav4)
            {
                // A nonzero LockID is passed to r034UNKAct with the current period and shown in a
                // modal preview; zero shows only a message.
                if (Convert.ToInt64(item.LockID) != 0)
                {
                    using (frmbbReportPreview subfrm = new frmbbReportPreview(new r034UNKAct(info, cas_od, cas_do, Convert.ToInt64(item.LockID)), bbStorage.TemporaryCSVFile))
                    {
                        subfrm.ShowDialog();
                    }
                }
                else
                {
                    // Hlaska na nevybraneho ridice
                    TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.iddrivererr, r100DokladLNG.OK, null);
                }
            }
            if (item.Name == FormNames.r157ridicinonhaveelementsdocumentvalue1)
            {
                // XSet receives fl_openism by reference; the report is rebuilt here and the flag
                // is then set so the closing refresh below does not run again.
                rXXX.XSet(info, new string[] { FormNames.r157ridicinonhaveelementsdocumentstav5, FormNames.r157ridicinonhaveelementsdocumentstav6 }, ref fl_openism);
                UpdateReport();
                fl_openism = true;
            }
            if (item.Name == FormNames.r157ridicinonhaveelementsdocumentall1)
            {
                UpdateReport();
            }
            // Musi se aktualizovat jenom jednou po zavreni formulare - nahorazeni checkboxu 
            if (fl_openism)
            {
                // Consumes the one-shot flag from the value1 branch; every other click reaches the
                // else and rebuilds, including all1, which already rebuilt above.
                fl_openism = false;
            }
            else
            {
                UpdateReport();     // Aktualizace po kazdem kliku
            }
        }
    }
}
