using System;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Data;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Třída reprezentuje reporte evidence řidičů na základě aktivity.
    /// </summary>
    public class r010EvidAktivRid : milaBexReport
    {
        /// <summary>
        /// Dialog zobrazující zprávy načítání.
        /// </summary>
        private TG_WAIT wait = new TG_WAIT();
        /// <summary>
        /// Informace o programu.
        /// </summary>
        private bbDBAppInfo appInfo;
        /// <summary>
        /// Datum a čas občátku.       
        /// </summary>
        private DateTime casOd = DateTime.Today;
        /// <summary>
        /// Datum a čas konce.
        /// </summary>
        private DateTime casDo = DateTime.Today;
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public r010EvidAktivRid()
        {

        }
        /// <summary>
        /// Vytvoření reportu.
        /// </summary>
        /// <param name="lng">Reference objektu pro lokalizaci.</param>
        public r010EvidAktivRid(bbLng lng)
        {
            this.CreateReport();
        }
        /// <summary>
        /// Načte šablonu reportu.
        /// </summary>
        private void CreateReport()
        {
            this.Template = global::lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(My.Resources.Resources.rep010);
            this.Template.Localize(this.GetType());
        }
        /// <summary>
        /// Vrací ID reportu.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return a.bm.췝춛();
            }
        }
        /// <summary>
        /// Vrací název reportu.
        /// </summary>
        public override string ReportName
        {
            get
            {
                return REPLNG.r010;
            }
        }
        /// <summary>
        /// Vrací popis sestavy.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return REPLNG.GRP_Summary;
            }
        }
        /// <summary>
        /// Vrací skupinu, do které sestava patří.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpSummary();
            }
        }
        /// <summary>
        /// Vrací pracovní skupiny, ve kterých se sestava zobrazuje,
        /// </summary>
        public override string[] WorkGroups
        {
            get
            {
                return new string[] { a.bm.췂췹(), a.bm.췂춖() };
            }
        }
        /// <summary>
        /// Vrací ikonu skupiny, do které sestava patří.
        /// </summary>
        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return global::lornerex.Welmerio.Reports.My.Resources.Resources.absence;
            }
        }
        /// <summary>
        /// Vrací seznam parametrů důležitých pro vytvoření reportu.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // The report needs program information and a time interval.
                milaBexReportParams.ReportParamType[] ch = new milaBexReportParams.ReportParamType[2];
                ch[0] = milaBexReportParams.ReportParamType.AppInfo;
                ch[1] = milaBexReportParams.ReportParamType.Interval;
                return ch;
            }
        }
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="info">Informace o programu.</param>
        /// <param name="casod">Čas začátku.</param>
        /// <param name="casdo">Čas konce.</param>
        public r010EvidAktivRid(bbDBAppInfo info, DateTime casod, DateTime casdo)
        {
            // Builds the report at once for the given interval.
            milaBexReportParams param = new milaBexReportParams(info);
            param.CAS_OD = casod;
            param.CAS_DO = casdo;
            this.MakeReport(param);
        }
        /// <summary>
        /// Aktualizuje report.
        /// </summary>
        public void UpdateReport()
        {
            // The wait dialog is hidden whether building finishes, is cancelled or throws.
            try
            {
                this.DoUpdateReport();
            }
            finally
            {
                this.wait.Hide();
            }
        }
        /// <summary>
        /// Vytvoření sestavy.
        /// </summary>
        /// <param name="reportparams">Parametry reportu, předáno z metody RequestUIReportDialogue.</param>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // Cancelling is enabled before the driver loop, which checks it on every driver.
            this.wait.StornoEnable();

            this.appInfo = reportparams.Info;
            this.casOd = reportparams.CAS_OD;
            this.casDo = reportparams.CAS_DO;

            this.CreateReport();
            this.UpdateReport();
        }
        /// <summary>
        /// Aktualizace reportu.
        /// </summary>
        public void DoUpdateReport()
        {
            this.Pages.ClearDocument();

            using (bbDBCommander c = this.appInfo.Database.CreateCommander())
            {
                this.AddBlock(a.bm.춺춹());
                rXXX.HeadService(this, this.appInfo, lornerex.Libs.License.LicenseInfo.MULTILICENSE);
                Fmt.SetReportInterval(this, this.casOd, this.casDo);
                rXXX.FootService(this, appInfo);

                // These are assigned afresh for each driver. Nothing accumulates across drivers.
                double sum1 = 0;
                double sum2 = 0;
                double sum3 = 0;

                bbPropertyComparer comparer = new bbPropertyComparer();
                comparer.Add(a.bm.췝췞(), true);

                Object[] rcd = bbRIDIC.Load(c, appInfo, false);
                Object[] arr = comparer.SortArray(rcd);
                int i = 0;
                foreach (bbRIDIC r in arr)
                {
                    // Progress shows the driver name and a 1-based position out of the total
                    // driver count.
                    this.wait.Log(r.STR_RIDIC, 0, arr.Length, ++i);
                    // A cancel stops the loop and keeps the rows already added. UpdateReport still
                    // hides the dialog.
                    if (wait.STORNO) { return; }

                    bbDataIVRidic data = new bbDataIVRidic();
                    data.Load(c, this.casOd, this.casDo, r.ID_RIDICI, 0);

                    // The range runs from the start of casOd's local day to casDo in local time
                    // minus one day. For example, 3 March 14:00 and 10 March 00:00 give 3 March
                    // 00:00 to 9 March 00:00.
                    DateTime rcd1 = bbDateTime.StartOfTheDay(this.casOd.ToLocalTime());
                    DateTime rcd2 = this.casDo.ToLocalTime().AddDays(-1);

                    // Each sum covers one activity type over that range.
                    sum1 = data.Aetr.Items.SumLocal(rcd1, rcd2, new string[] { a.bm.췧춟() }, a.bm.췧춚());
                    sum2 = data.Aetr.Items.SumLocal(rcd1, rcd2, new string[] { a.bm.췧췯() }, a.bm.췧춚());
                    sum3 = data.Aetr.Items.SumLocal(rcd1, rcd2, new string[] { a.bm.췧출() }, a.bm.췧춚());

                    // Only drivers with a positive total across the three types are listed. If no
                    // driver qualifies, the report has header and footer only.
                    if ((sum1 + sum2 + sum3) > 0)
                    {
                        this.AddBlock(a.bm.췧춎());
                        this.SetValue(a.bm.췝츂(), a.bm.췥(), r.STR_RIDIC);
                        this.SetValue(a.bm.췎춶(), a.bm.췥(), r.CISLOKARTY);
                        this.SetValue(a.bm.췗(), a.bm.췥(), r.STR_VOZIDLO);
                        this.SetValue(a.bm.췖춸(), a.bm.췥(), r.TELEFON);
                    }
                }
            }
        }
        /// <summary>
        /// Vrátí obrázek pro report.
        /// </summary>
        /// <param name="name">Název parametru.</param>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == a.bm.춺춭())
                return global::lornerex.Welmerio.Reports.My.Resources.Resources.pro64;

            return null;
        }
        /// <summary>
        /// Změní načítací text.
        /// </summary>
        /// <param name="name">Název přísluného parametru pro uložení do konfiguračního souboru.</param>
        public void XText(string name)
        {
            using (frmbbReportEditText c = new frmbbReportEditText(REPParams.GetParam(name)))
            {
                if (c.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    REPParams.SetParam(name, c.TEXT);
                }
            }
        }
        /// <summary>
        /// Zpravuje událost kliknutí na položku reportu.
        /// </summary>
        /// <param name="item">Stisknutá položka.</param>
        /// <param name="userParams">Uživatelské parametry.</param>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == a.bm.춺춏())
                this.XText(item.Name);

            // Every click rebuilds the report, even when the text dialog was cancelled.
            this.UpdateReport();
        }
    }
}
