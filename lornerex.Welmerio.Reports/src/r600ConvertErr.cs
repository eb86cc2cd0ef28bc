/*
 * Lists the entries of a semicolon-separated text stored in a blob parameter of a control, one row
 * per entry, under a header block and the shared footer. The override properties describe the
 * report to its host: ID, name, description, group, work group, icon and the one enabled language.
 * The host must supply app info and a control, after which MakeReport loads the template and
 * UpdateReport writes the rows.
 */
using System;
using System.Drawing;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.Report;
using a;


namespace lornerex.Welmerio.Reports
{
    public class r600ConvertErr : milaBexReport
    {
        bbKONTROLA mKONTROLA;
        lornerex.Welmerio.Bussiness.bbDBAppInfo mINFO;

        public r600ConvertErr()
        {            
        }

        public override string ReportID { get => a.bm.NAq(); }
        public override string ReportName { get => REPLNG.str600; }
        public override string ReportDescription { get => a.bm.Zmr(); }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpPrehled();
            }
        }

        public override string[] WorkGroups { get => new[] { a.bm.Zmr() }; }

        public override Image ReportIcon { get => Properties.Resources.FORMHEADER; }

        /// <summary>
        /// The report is enabled for only the single language code compared here.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == a.bm.J02();           
        }

        /// <summary>
        /// The host must provide both of these before calling MakeReport.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                   
                };
            }
        }

        /// <summary>
        /// Both parameters are stored before the template is loaded because UpdateReport reads the
        /// control's parameters.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            mINFO = reportparams.Info;
            mKONTROLA = reportparams.Kontrola;

            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Properties.Resources.R600CDRError);
            Template.Localize(this.GetType(), null);  
            UpdateReport();            
        }

        /// <summary>
        /// Pages are not cleared here, so this relies on running once right after the fresh
        /// template load in MakeReport.
        /// </summary>
        public void UpdateReport()
        {
            
            this.AddBlock(bm.c9N());      
            
            r9XX.FootService(this);

            // Split keeps empty entries: an empty blob gives one empty row, and "x;;y" gives three
            // rows with an empty one in the middle.
            string[] errors = mKONTROLA.Params.GetBlobText(bm.NAb()).Split(';');

            foreach(string str in errors)
            {
                this.AddBlock(bm.Nsd());
                this.SetValue(bm.NAp(), bm.VI8(), str);
            }
        }

        public override Image GetImage(string name)
        {
            if (name == bm.c9p())
                return (System.Drawing.Image)Properties.Resources.FORMHEADER.Clone();
            return null;
        }
    }
}
