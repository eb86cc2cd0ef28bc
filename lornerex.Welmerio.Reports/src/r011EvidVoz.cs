/*
 * Builds a vehicle list report. MakeReport loads the vehicles once through a database commander,
 * loads the template and calls UpdateReport. UpdateReport clears the pages, adds the header and
 * footer blocks, sorts the stored vehicles, writes one item block per vehicle and ends with a
 * count block. Clicking a column header stores a sort column and flips the sort direction, then
 * UpdateReport redraws from the array already in memory without reading the database again.
 */
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System.Drawing;

namespace lornerex.Welmerio.Reports {
    public partial class r011EvidVoz : milaBexReport {
        /// <summary>
        /// Set by MakeReport and read by UpdateReport for the header and footer services, so
        /// UpdateReport needs MakeReport to have run first.
        /// </summary>
        private bbDBAppInfo info;
        /// <summary>
        /// Vehicles loaded by MakeReport; each UpdateReport replaces the array with the sorted
        /// result, so the next sort starts from that order.
        /// </summary>
        private object[] Rovozidla ;
        /// <summary>
        /// Property name passed to the comparer; it stays empty until the first UpdateReport sets
        /// it to the IO.r011_SPZ() column.
        /// </summary>
        private string Orderby = string.Empty;
        /// <summary>
        /// Direction flag passed to the comparer with Orderby. Every header click inverts it, also
        /// when a different column is picked, so the first click after start turns it false.
        /// </summary>
        private bool OrderAZ = true;

        public r011EvidVoz() { }

        /// <summary>
        /// Loads only the template; the vehicle data comes later through MakeReport.
        /// </summary>
        public r011EvidVoz(lornerex.App.bbLng lng) :
            base() {
            
            MakeTemplate();
        }

        private void MakeTemplate() {
            base.Template = bbReportItemDocument.LoadFromResource(Welmerio.Reports.Res.r011EvidVoz);
            base.Template.Localize(GetType());
        }

        public override string ReportID {
            get { return IO.r011ID(); }
        }

        public override string ReportName {
            get { return (string)REPLNG.r011; }
        }

        public override string ReportDescription {
            get { return (string)REPLNG.GRP_Summary; }
        }

        public override milaBexReportGroupInfo ReportGroup {
            get { return new grpSummary(); }
        }

        public override string[] WorkGroups {
            get { return new string[] { IO.grpOperator(), IO.grpLeader() }; }
        }

        public override Image ReportIcon {
            get { return Welmerio.Reports.Res.paper; }
        }

        /// <summary>
        /// Only the application info is needed, since the report lists all vehicles without an
        /// interval or firm filter.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams {
            get {
                return new milaBexReportParams.ReportParamType[] { 
                    milaBexReportParams.ReportParamType.AppInfo
                };
            }
        }

        /// <summary>
        /// Wraps info in a parameter object and runs MakeReport at once, so the report is complete
        /// when construction returns.
        /// </summary>
        public r011EvidVoz(bbDBAppInfo info) {
            milaBexReportParams reportparams = new milaBexReportParams(info);

            MakeReport(reportparams);
        }

        public override void MakeReport(milaBexReportParams reportparams) {
            info = reportparams.Info;                    

            using (lornerex.DBII.bbDBCommander cmd = info.Database.CreateCommander()) { 
                Rovozidla = bbVOZIDLO.Load(cmd, reportparams.Info, false,-1);             
            }
            MakeTemplate();
            UpdateReport();
        }

        public void UpdateReport() {
            base.Pages.ClearDocument();
            base.AddBlock(IO.InitPage());

            rXXX.HeadService(this, info, LicenseInfo.MULTILICENSE);

            base.AddBlock(IO.FootPage());
            rXXX.FootService(this, info);

            // The comparer is rebuilt on each update from the current Orderby and OrderAZ values.
            bbPropertyComparer comparer = new bbPropertyComparer();
            if (Orderby == string.Empty)
                Orderby = IO.r011_SPZ();
            comparer.Add(Orderby, OrderAZ);
            Rovozidla = comparer.SortArray(Rovozidla);

            // Counts the rows written; three vehicles give the text "3" in the statistics block.
            double pocet = 0;
            foreach (bbVOZIDLO v in Rovozidla) {
                base.AddBlock(IO.VozidloItem());
                base.SetValue(IO.bbTB011VozFirmaRidic(), IO.POPIS(), v.SPZ);
                base.SetValue(IO.bbTB011VozFirmaRidici(), IO.POPIS(), v.ZNACKA);
                base.SetValue(IO.bbTB011VozFirmaVozici(), IO.POPIS(), v.STR_FIRMA);
                base.SetValue(IO.bbTB011VozFirmaFirma(), IO.POPIS(), v.VYRCISVIN);
                base.SetValue(IO.bbTB011VozFirmaPoznamky(), IO.POPIS(), v.POZNAMKA);
                pocet++;
            }

            base.AddBlock(IO.STATISTIKATISK());
            base.SetValue(IO.STATISTIKAPOCET(), IO.POPIS(), pocet.ToString());            
        }

        /// <summary>
        /// Supplies only the one named picture resource; any other name gets null.
        /// </summary>
        public override Image GetImage(string name) {
            if (name == IO.SNAME_PICTURE_WELMERIO()) return Welmerio.Reports.Res.WELMERIO_RYBA_HVEZDY;
            return null;
        }

        #region PARAM

        /// <summary>
        /// Opens the edit dialog with the parameter's stored text and writes the edited text back
        /// only when the dialog returns OK.
        /// </summary>
        public void XText(string name) {
            using (frmbbReportEditText frm = new frmbbReportEditText(REPParams.GetParam(name))) {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    REPParams.SetParam(name, frm.TEXT);
                }
            }
        }

        #endregion

        /// <summary>
        /// Every click, matched or not, ends in UpdateReport, so the report is redrawn after each
        /// click.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams) {
            if (item.Name == IO.SNAME_PIC_XTEXTREP()) XText(item.Name);

            if (item.Name == IO.bbTB011HeadSPZ()) { Orderby = IO.r011_SPZ(); OrderAZ = !OrderAZ; }
            if (item.Name == IO.bbTB011HeadZnacka()) { Orderby = IO.r011_ZNACKA(); OrderAZ = !OrderAZ; }
            if (item.Name == IO.bbTB011HeadFirma()) { Orderby = IO.r011_STR_FIRMA(); OrderAZ = !OrderAZ; }

            UpdateReport();
        }
    }
}
