/*
 * Builds a per-driver report of conflicts in a time interval, drawn from the driver's documents
 * and AETR activity data. MakeReport loads the driver, the activity data and the documents through
 * one database commander and then calls UpdateReport. UpdateReport draws the header and walks the
 * documents sorted by start time. A document that overlaps the one just before it gets an
 * OMYL_EVENT row with the overlapping edges highlighted. A document whose type is in the error set
 * for the PLAN, REFIN or SLUSBA kind gets a CHYBA row when that kind has a positive sum inside its
 * span. Clicks re-run UpdateReport on the loaded data without reloading it.
 */
using lornerex.App;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Objects;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public class r033DokladErrRid : milaBexReport
    {
        private bbDBAppInfo info;
        private long id_ridic;
        private bbRIDIC ridic;
        /// <summary>
        /// Passed by reference to XSet when the ITEST item is clicked; ActiveItemClicked then reads
        /// it and clears it.
        /// </summary>
        private bool iTest;
        /// <summary>
        /// Filled by the Load call in MakeReport; UpdateReport reads its CAS_OD, CAS_DO and Aetr
        /// items.
        /// </summary>
        private bbDataIVRidic data = new bbDataIVRidic();
        private object[] doklady;
        /// <summary>
        /// Error-set keys, each formed as a document TYP followed by a kind suffix; refreshed at
        /// every UpdateReport.
        /// </summary>
        private List<string> eventsDoklad = new List<string>();
        /// <summary>
        /// Per-document flags set in the UpdateReport loop and read by Error, so Error must run
        /// after they are set for the same document.
        /// </summary>
        private bool hasPlan;
        private bool hasRef;
        private bool hasSlu;

        /// <summary>
        /// Hold the requested interval after MakeReport, but UpdateReport overwrites them with each
        /// flagged document's clipped span; UpdateReport takes the report interval from data.CAS_OD
        /// and data.CAS_DO, not from these.
        /// </summary>
        private DateTime begin = DateTime.MinValue;
        private DateTime end = DateTime.MinValue;

        public r033DokladErrRid() { }

        public r033DokladErrRid(bbLng lng)
        {
            InitReport();
        }
        private void InitReport()
        {
            Template = bbReportItemDocument.LoadFromResource(rNamesTag.r033);
            Template.Localize(GetType());
        }
        
        public override string ReportID
        {
            get { return Names.r033ID(); }
        }
        
        public override string ReportName
        {
            get { return REPLNG.r033; }
        }

        public override string ReportDescription 
        {
            get { return Names.STRDESCRIPTION(); }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get {return new grpErr(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { Names.OSTRA(), Names.MESTO(), Names.RIDIC() }; }
        }

        public override Image ReportIcon
        {
            get { return ZdrojeIkon.FormLngReport16; }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get {
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval,
                    milaBexReportParams.ReportParamType.Ridic,
                    milaBexReportParams.ReportParamType.DataRidic
                }; 
            }
        }

        /// <summary>
        /// Returns without building when no data is given; otherwise copies the interval and driver
        /// ID from data into fresh parameters and builds.
        /// </summary>
        public r033DokladErrRid(bbDBAppInfo info, bbDataIVRidic data) 
        {
            if( data == null ) return;

            milaBexReportParams rparams = new milaBexReportParams(info);
            rparams.DataDriver = data;
            rparams.Info = info;
            rparams.CAS_OD = data.CAS_OD;
            rparams.CAS_DO = data.CAS_DO;
            rparams.ID_RIDICI = data.Ridic.ID_RIDICI;

            MakeReport(rparams);
        }
        
        public r033DokladErrRid(bbDBAppInfo info, DateTime casod, DateTime casdo, long id_ridic)
        {
            milaBexReportParams rparams = new milaBexReportParams(info);
            // Driver data for the interval is fetched here and placed in the parameters before
            // building.
            rparams.DataDriver = rXXX.GetDriverDataIV(info, casod, casdo, id_ridic);
            rparams.CAS_OD = casod;
            rparams.CAS_DO = casdo;
            rparams.ID_RIDICI = id_ridic;
            if( data == null) return;

            MakeReport(rparams);
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            // MakeReport reads only Info, ID_RIDICI, CAS_OD and CAS_DO from the parameters and
            // loads everything else itself.
            info = reportparams.Info;
            id_ridic = reportparams.ID_RIDICI;
            begin = reportparams.CAS_OD;
            end = reportparams.CAS_DO;

            // The template is loaded only here; UpdateReport clears the pages but reuses this
            // template on later rebuilds.
            InitReport();

            // The commander is disposed at the end of the using block, after all three loads;
            // UpdateReport works only on what was loaded here.
            using (var cmd=info.Database.CreateCommander())
            {
                ridic = bbRIDIC.LoadByID(cmd, id_ridic);
                data.Load(cmd, begin, end, id_ridic, 0);
                doklady = bbDOKLAD.Load(cmd, info, begin, end, id_ridic, string.Empty, 0, 0);
            }

            UpdateReport();
        }

        public void UpdateReport()
        {
            this.Pages.ClearDocument();

            //в документ добавили блок с именем Page1
            //этот блок описан в XML
            AddBlock(Names.PAGE1());

            {
                rXXX.HeadService(this, info, LicenseInfo.MULTILICENSE);
                // The printed interval comes from the loaded data, not from the parameters.
                Fmt.SetReportInterval(this, data.CAS_OD, data.CAS_DO);
                SetValue(Names.JMENO(), Names.TEXT(), ridic.STR_RIDIC);
                SetValue(Names.ZASERKA(), Names.TEXT(), ridic.CISLOKARTY);
                ReportHelper.SetParamValue(this, info, Names.IDRIDIC());
                rXXX.FootService(this, info);
            }

            // Sorting by CAS_OD lets the loop compare each document only with the one before it.
            bbPropertyComparer comparer = new bbPropertyComparer(Names.CAS_OD(), true);
            doklady = comparer.SortArray( doklady );
          
            // MinValue marks that there is no previous document yet, so the first document is
            // never reported as overlapping.
            DateTime prevCasOd = DateTime.MinValue;
            DateTime prevCasDo = DateTime.MinValue;
            string prevTypStr = string.Empty;
            
            eventsDoklad = bbReport.GetErrorSet();
            foreach (bbDOKLAD doklad in doklady)
            {
                // Two spans overlap when each starts strictly before the other ends: previous
                // 8:00–10:00 and this 9:00–11:00 overlap, while this 10:00–11:00 does not. Only
                // the immediately preceding document is checked. After 8:00–12:00 and 9:00–10:00,
                // a document at 11:00–11:30 is compared only with 9:00–10:00 and is not reported.
                if( prevCasOd != DateTime.MinValue && prevCasDo != DateTime.MinValue && doklad.CAS_OD < prevCasDo && doklad.CAS_DO > prevCasOd)
                {
                    AddBlock(Names.OMYL_EVENT());

                    SetValue(Names.POCATEK_DOKLADU(), Names.TEXT(), prevCasOd.ToString(Names.TIMEFORMAT()));
                    SetValue(Names.TYP_DOKLADU(), Names.TEXT(), prevTypStr);
                    SetValue(Names.KONEC_DOKLADU(), Names.TEXT(), prevCasDo.ToString(Names.TIMEFORMAT()));
                    SetValue(Names.POCATEK_UDALOSTI(), Names.TEXT(), doklad.CAS_OD.ToString(Names.TIMEFORMAT()));
                    SetValue(Names.TYP_UDALOST(), Names.TEXT(), doklad.TYP_STR);
                    SetValue(Names.KONEC_UDALOSTI(), Names.TEXT(), doklad.CAS_DO.ToString(Names.TIMEFORMAT()));
                    // The conflict length is the earlier of the two ends minus this document's
                    // start; for 8:00–10:00 followed by 9:00–11:00 it is 10:00 − 9:00 = 1:00.
                    SetValue(Names.DOBA_PROTIREC(), Names.TEXT(), Fmt.DateTimeToHMString((doklad.CAS_DO < prevCasDo ? doklad.CAS_DO : prevCasDo) - doklad.CAS_OD));

                    // The start that opens the overlap is marked red and bold: this document's
                    // when it starts later, otherwise the previous one's.
                    if (doklad.CAS_OD > prevCasOd)
                    {
                        SetValue(Names.POCATEK_UDALOSTI(), Names.COLORTEXT(), Color.Red);
                        SetValue(Names.POCATEK_UDALOSTI(),Names.FONTSTYLE(), Names.BOLD());
                    }
                    else
                    {
                        SetValue(Names.POCATEK_DOKLADU(), Names.COLORTEXT(), Color.Red);
                        SetValue(Names.POCATEK_DOKLADU(), Names.FONTSTYLE(), Names.BOLD());
                    }
                    // Likewise the end that closes the overlap is marked: this document's when it
                    // ends first, otherwise the previous one's.
                    if (doklad.CAS_DO < prevCasDo)
                    {
                        SetValue(Names.KONEC_DOKLADU(), Names.FORMAT(), Names.PLAIN());
                        SetValue(Names.KONEC_UDALOSTI(), Names.COLORTEXT(), Color.Red);
                        SetValue(Names.KONEC_UDALOSTI(), Names.FONTSTYLE(), Names.BOLD());
                    }
                    else
                    {
                        SetValue(Names.KONEC_DOKLADU(), Names.COLORTEXT(), Color.Red);
                        SetValue(Names.KONEC_DOKLADU(), Names.FONTSTYLE(), Names.BOLD());
                    }
                }

                // The previous values advance on every document, whether or not it overlapped.
                prevCasOd = doklad.CAS_OD;
                prevCasDo = doklad.CAS_DO;
                prevTypStr = doklad.TYP_STR;


                // Each flag tells whether this document's type is listed in the error set for that
                // kind of activity.
                if( eventsDoklad.Contains( doklad.TYP + Names.PLAN() ) )
                {
                    hasPlan = true;                    
                }
                else
                {
                    hasPlan = false;
                }
                if( eventsDoklad.Contains(doklad.TYP + Names.REFIN() ) )
                {
                    hasRef = true;
                }
                else
                {
                    hasRef = false;
                }
                if( eventsDoklad.Contains(doklad.TYP + Names.SLUSBA() ) )
                {
                    hasSlu = true;
                }
                else
                {
                    hasSlu = false;
                }

                if( hasPlan || hasRef || hasSlu )
                {                   
                    // Clips the document span to the data interval. For data 0:00–24:00 and a
                    // document from 22:00 to 02:00 the next day, this gives begin 22:00 and end
                    // 24:00.
                    if( data.CAS_OD < doklad.CAS_OD)
                    {
                        begin = doklad.CAS_OD;
                    }
                    else
                    {
                        begin = data.CAS_OD;
                    }
                    if(data.CAS_DO > doklad.CAS_DO)
                    {
                        end = doklad.CAS_DO;
                    }
                    else
                    {
                        end = data.CAS_DO;
                    }

                    // All three sums are taken for the clipped span even when only one flag is
                    // set, because the row prints all three.
                    double planSum = data.Aetr.Items.Sum(begin, end, new string[] { Names.PLAN() }, Names.STRDESCRIPTION());

                    double refSum = data.Aetr.Items.Sum(begin, end, new string[] { Names.REFIN() }, Names.STRDESCRIPTION());

                    double sluSum = data.Aetr.Items.Sum(begin, end, new string[] { Names.SLUSBA() }, Names.STRDESCRIPTION());

                    // A row appears only when a flagged kind actually has activity, so a listed
                    // type whose sum is zero adds nothing.
                    if (hasPlan && planSum > 0 || hasRef && refSum > 0 || hasSlu && sluSum > 0)
                    {                       
                        AddBlock(Names.CHYBA());                       

                        // The document times in this row are converted to local time before
                        // formatting.
                        SetValue(Names.POCATEK_CESTY(), Names.TEXT(), doklad.CAS_OD.ToLocalTime().ToString(Names.TIMEFORMAT()));
                        SetValue(Names.TYP_CESTA(), Names.TEXT(), doklad.TYP_STR);
                        SetValue(Names.KONEC_CESTY(), Names.TEXT(), doklad.CAS_DO.ToLocalTime().ToString(Names.TIMEFORMAT()));
                        SetValue(Names.PLAN_VALUE(), Names.TEXT(), Fmt.DateTimeToHMString((planSum)));
                        SetValue(Names.REF_VALUE(), Names.TEXT(), Fmt.DateTimeToHMString((refSum)));
                        SetValue(Names.SLU_VALUE(), Names.TEXT(), Fmt.DateTimeToHMString((sluSum)));
                        // Error uses this document's flags, set above, to mark the offending sums.
                        Error(planSum, refSum, sluSum);
                        
                        // Time ranges are listed only when the IDRIDIC parameter is not empty.
                        if(REPParams.GetParam(Names.IDRIDIC()) != string.Empty)
                        {
                            // The three lists below all scan these same items for the clipped
                            // span.
                            AetrItems items = data.Aetr.Items.GetInterval(begin, end);

                            if (hasPlan && planSum > 0)
                            {
                                StringBuilder planTimeLimits = new StringBuilder();

                                AddBlock(Names.TIMELIMITS());
                                SetValue(Names.NADPIS_MIST(), Names.TEXT(), REPLNG.strJIZ);

                                foreach (AetrItem item in items)
                                {
                                    // When the first item starts after begin and its predecessor
                                    // is a PLAN item, that predecessor ran into the span, so begin
                                    // up to the predecessor's end is listed first.
                                    if( item == items[0] && item.Time > begin && (item.Prev != null && item.Prev.Typ == Names.PLAN()))
                                    {
                                        LimitStrBuilder(planTimeLimits, begin, item.Prev.TimeEnd);
                                    }

                                    // Each PLAN item is listed from its start to its end, cut at
                                    // end when it runs past the span.
                                    if (item.Typ == Names.PLAN())
                                    {
                                        if (end < item.TimeEnd)
                                        {
                                            LimitStrBuilder(planTimeLimits, item.Time, end);
                                        }
                                        else
                                        {
                                            LimitStrBuilder(planTimeLimits, item.Time, item.TimeEnd);
                                        }
                                    }  
                                }
                                SetValue(Names.RICHTEXT_MIST(), Names.TEXT(), planTimeLimits.ToString());
                            }
                            if (hasRef && refSum > 0)
                            {
                                StringBuilder refTimeLimits = new StringBuilder();

                                AddBlock(Names.TIMELIMITS());
                                SetValue(Names.NADPIS_MIST(), Names.TEXT(), REPLNG.strPRA);

                                foreach (AetrItem item in items)
                                {
                                    // Same rule as for PLAN, applied to REFIN items.
                                    if (item == items[0] && item.Time > begin && (item.Prev != null && item.Prev.Typ == Names.REFIN()))
                                    {
                                        LimitStrBuilder(refTimeLimits, begin, item.Prev.TimeEnd);
                                    }

                                    if( item.Typ == Names.REFIN())
                                    {
                                        if (end < item.TimeEnd)
                                        {
                                            LimitStrBuilder(refTimeLimits, item.Time, end);
                                        }
                                        else
                                        {
                                            LimitStrBuilder(refTimeLimits, item.Time, item.TimeEnd);
                                        }
                                    }
                                }
                                SetValue(Names.RICHTEXT_MIST(),Names.TEXT(), refTimeLimits.ToString());
                            }
                            if(hasSlu && sluSum > 0)
                            {
                                StringBuilder sluTimeLimits = new StringBuilder();

                                AddBlock(Names.TIMELIMITS());
                                SetValue(Names.NADPIS_MIST(), Names.TEXT(), REPLNG.strSLU);

                                foreach (AetrItem item in items)
                                {
                                    // Same rule as for PLAN, applied to SLUSBA items.
                                    if (item == items[0] && item.Time > begin && (item.Prev != null && item.Prev.Typ == Names.SLUSBA()))
                                    {
                                        LimitStrBuilder(sluTimeLimits, begin, item.Prev.TimeEnd);
                                    }

                                    if ( item.Typ == Names.SLUSBA())
                                    {
                                        if (end < item.TimeEnd)
                                        {
                                            LimitStrBuilder(sluTimeLimits, item.Time, end);
                                        }
                                        else
                                        {
                                            LimitStrBuilder(sluTimeLimits, item.Time, item.TimeEnd);
                                        }
                                    }
                                }
                                SetValue(Names.RICHTEXT_MIST(), Names.TEXT(), sluTimeLimits.ToString());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one 'start, separator, end' range in local time, with NEWLINE before it unless
        /// the builder is empty. Two calls give the first range, a NEWLINE, then the second. It
        /// returns the same builder, which the callers ignore.
        /// </summary>
        private StringBuilder LimitStrBuilder(StringBuilder sb, DateTime casod, DateTime casdo)
        {

            if (sb.Length > 0)
            {
                sb.Append(Names.NEWLINE() + casod.ToLocalTime().ToString(Names.REPTFORMAT()) + Names.INTERVAL_SEP() + casdo.ToLocalTime().ToString(Names.REPTFORMAT()));
            }
            else
            {
                sb.Append(casod.ToLocalTime().ToString(Names.REPTFORMAT()) + Names.INTERVAL_SEP() + casdo.ToLocalTime().ToString(Names.REPTFORMAT()));
            }
            return sb;
        }

        /// <summary>
        /// Marks red and bold each sum whose flag is set and whose value is positive, the same test
        /// that chose the CHYBA row and the range lists.
        /// </summary>
        private void Error(double planSum, double refSum, double sluSum)
        {
            if (hasPlan && planSum > 0)                
            {
                SetValue(Names.PLAN_VALUE(), Names.COLORTEXT(), Color.Red);
                SetValue(Names.PLAN_VALUE(), Names.FONTSTYLE(), Names.BOLD());
            }
            if( hasRef && refSum > 0)
            {
                SetValue(Names.REF_VALUE(), Names.COLORTEXT(), Color.Red);
                SetValue(Names.REF_VALUE(), Names.FONTSTYLE(), Names.BOLD());
            }
            if( hasSlu && sluSum > 0)
            {
                SetValue(Names.SLU_VALUE(), Names.COLORTEXT(), Color.Red);
                SetValue(Names.SLU_VALUE(), Names.FONTSTYLE(), Names.BOLD());
            }
        }

        public override Image GetImage(string name)
        {
            // Supplies an icon only for the BROWSER item; every other name gets null.
            if (name == Names.BROWSER())
            {
                return ZdrojeIkon.LNG;
            }
            return null;
        }

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == Names.BROWSER2())
            {
                rHelper.LngFileBrowser(info, item.Name);
            }
            if (item.Name == Names.IDRIDIC())
            {
                rHelper.LngFileBrowser(info, item.Name);
            }
            if (item.Name == Names.ITEST())
            {
                // iTest is passed by reference so XSet can set it.
                rXXX.XSet(new string[] { Names.STRNONE(), Names.WARNaVAROVANi() }, ref iTest);
            }

            // When XSet leaves iTest true, this click skips the rebuild and the flag is
            // reset for the next one.
            if (!iTest)
            {
                // Rebuilds only from the driver, data and documents already loaded; nothing is
                // read from the database again.
                UpdateReport();
            }
            else
            {
                iTest = false;
            }
        }
    }
}
