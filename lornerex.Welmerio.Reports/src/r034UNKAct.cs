/*
 * Builds a report of one driver's intervals of unknown activity, taken from the data object's
 * DobaNeznamaBezDokladu list, and checks the database for documents that cover each interval.
 * MakeReport stores the time window and driver id, whether the report framework calls it or the
 * parameter constructors do. It then loads the driver and the activity with three extra months of
 * history, and UpdateReport with DoItems rebuilds the whole page from those fields. Rows without a
 * document are clickable: ActiveItemClicked opens a dialog that can insert a new document and then
 * rebuilds the page, which queries documents again for every interval. The fields set by
 * MakeReport are shared by every later rebuild.
 */
using lornerex.App;
using lornerex.Calc;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Forms;
using lornerex.Libs.Report;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Img = Resources.R034;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report of unknown driver activity without documents
    /// </summary>
    public class r034UNKAct : milaBexReport
    {
        /// <summary>
        /// Holds the driver activity that MakeReport loads; DoItems reads its interval list, its
        /// driver and LAST_DRIVER_DATA. The same instance is reused and refilled on each MakeReport
        /// call.
        /// </summary>
        private lornerex.Welmerio.Data.bbDataIVRidic data = new lornerex.Welmerio.Data.bbDataIVRidic();
        #region Protected members

        // Work data
        private lornerex.Welmerio.Bussiness.bbDBAppInfo db_info;
        /// <summary>
        /// Report window start and end, copied from the parameters in MakeReport; DoItems keeps
        /// only intervals that overlap this window.
        /// </summary>
        private DateTime casOd = DateTime.MinValue;
        private DateTime casDo = DateTime.MinValue;
        /// <summary>
        /// Driver id used to load both the driver record and the activity data.
        /// </summary>
        private long id_ridic = 0;
        /// <summary>
        /// Driver record: MakeReport loads it from id_ridic and DoItems reloads it from the data's
        /// own driver id. DoDocumentByDriver passes it to the selection dialog, to the new document
        /// and to the duplicate message.
        /// </summary>
        private bbRIDIC ridic;

        // Create report when update doc(s)
        private bool old_call = false; 
        #endregion

        /// <summary>
        /// Leaves the template unloaded; MakeReport loads it before building.
        /// </summary>
        public r034UNKAct() : base()
        {
        }

        /// <summary>
        /// Loads the template only, without building any content.
        /// </summary>
        public r034UNKAct(lornerex.App.bbLng lng) : base()
        {
            LoadTemplate();
        }

        private void LoadTemplate()
        {
            // Each call replaces Template with a fresh copy from the resource and localizes it for
            // this report type, so every build starts from an unmodified layout.
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Img.r034_unk_);
            // Localize
            Template.Localize(GetType());
        }

        /// <summary>
        /// Return report identifier
        /// </summary>
        public override string ReportID
        {
            get
            {
                return (milaBexReportInfo.r034UNKActID);
            }

        }

        /// <summary>
        /// Return report name
        /// MUST BE EXISTS!!!
        /// Call ReportManager.ColectReports
        /// </summary>
        public override string ReportName
        {
            get
            {
                // The language entry is cast to string for the report list.
                return (string)REPLNG.r034;
            }
        }

        /// <summary>
        /// Return report description
        /// MUST BE EXISTS!!!
        /// Call ReportManager.ColectReports
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return (milaBexReportInfo.r034UNKActDescription);
            }
        }

        /// <summary>
        /// Return report group info. If report group info is null, grpNone used.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpErr();
            }
        }

        /// <summary>
        /// Return report workgroup list
        /// </summary>
        public override string[] WorkGroups
        {
            get
            {
                // The report is offered in these three workgroups.
                return new string[] { 
                    milaBexReport.WorkgroupDrive,
                    milaBexReport.WorkgroupTDImages,
                    milaBexReport.WorkgroupNotTDImages
                    };
            }
        }

        /// <summary>
        /// Return report icon
        /// </summary>
        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return Img.Welmerio32;
            }
        }

        /// <summary>
        /// Return required parameter types
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // The framework is asked for these four parameter kinds; MakeReport reads Info,
                // CAS_OD, CAS_DO and ID_RIDICI from them.
                return new milaBexReportParams.ReportParamType[] { 
                    milaBexReportParams.ReportParamType.AppInfo, 
                    milaBexReportParams.ReportParamType.Interval, 
                    milaBexReportParams.ReportParamType.Ridic,
                    milaBexReportParams.ReportParamType.DataRidic
                    };
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="data"></param>
        public r034UNKAct(bbDBAppInfo info, bbDataIVRidic data) : base()
        {
            // Builds parameters from an already loaded data object. When data is null the driver
            // id becomes 0 and the constructor returns before MakeReport, leaving a report with no
            // template and no content.
            milaBexReportParams param=new milaBexReportParams(info);
            param.DataDriver=data;
            param.ID_RIDICI = data?.Ridic.ID_RIDICI ?? 0;
            if (data == null)
                return;
            // MakeReport as shown reads only Info, CAS_OD, CAS_DO and ID_RIDICI, so the activity
            // passed in DataDriver is not reused; MakeReport loads the activity again into its own
            // field.
            param.CAS_OD = data.CAS_OD;
            param.CAS_DO = data.CAS_DO;
            MakeReport(param);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="casod"></param>
        /// <param name="casdo"></param>
        /// <param name="id_ridic"></param>
        public r034UNKAct(bbDBAppInfo info, DateTime casod, DateTime casdo, long id_ridic) : base()
        {
            // Builds parameters from a window and a driver id and hands them to MakeReport.
            milaBexReportParams param=new milaBexReportParams(info);
            param.CAS_OD=casod;
            param.CAS_DO=casdo;
            param.ID_RIDICI = id_ridic;
            if (data == null)
                return;
            MakeReport(param);
        }

        /// <summary>
        /// Create report
        /// </summary>
        /// <param name="reportparams"></param>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // Stores the parameters in fields so that rebuilds started from ActiveItemClicked use
            // the same window and driver.
            casOd = reportparams.CAS_OD;
            casDo = reportparams.CAS_DO;
            db_info= reportparams.Info;
            id_ridic = reportparams.ID_RIDICI;

            // The template is loaded before the database reads, so even the early return below
            // leaves the layout in place, just without content.
            LoadTemplate();
            // One commander serves both reads and is disposed before the page is built; DoItems
            // opens its own.
            using (bbDBCommander c = db_info.Database.CreateCommander())
            {
                ridic = bbRIDIC.LoadByID(c, id_ridic);
                // Activity is loaded from three months before the window start. For example, a
                // window starting 1 April loads from 1 January, so intervals that began before the
                // window are in the list and can still pass the overlap test in DoItems.
                data.Load(c, casOd.AddMonths(-3), casDo, id_ridic, 0);
            }
            // If no driver matches the id, nothing is drawn and the document stays empty.
            if (ridic == null)
                return;
            UpdateReport();
        }

        /// <summary>
        /// Update report
        /// </summary>
        public void UpdateReport()
        {
            // itemy
            DoItems();
        }

        /// <summary>
        /// Do report items
        /// </summary>
        private void DoItems()
        {
            // Clear block list and names
            Pages.ClearDocument();

            // Static variables
            string s = string.Empty;

            // Variables
            List<bbDataInterval<DateTime, string>> items;
            object[] result;

#region HEAD
            AddBlock(r034UNKActBlocks.Head);
            // Fills the header block with the service data, then sets the report window shown in
            // it.
            rXXX.HeadService(this, db_info, lornerex.Libs.License.LicenseInfo.MULTILICENSE);

            Fmt.SetReportInterval(this, casOd, casDo);
#endregion
#region DATA
            using (bbDBCommander c = db_info.Database.CreateCommander())
            {
                // The driver is reloaded from the driver id stored in the loaded data, not from
                // id_ridic, and its name and card number go into the header.
                ridic = bbRIDIC.LoadByID(c, data.Ridic.ID_RIDICI);
                SetValue(r034UNKActNames.Ridic, r035JizCardOutNames.TxtLabel, ridic.STR_RIDIC);
                SetValue(r034UNKActNames.CardNum, r035JizCardOutNames.TxtLabel, ridic.CISLOKARTY);

                #region FOOT
                rXXX.FootService(this, db_info);
                #endregion

                // Read activity from data and find driving without doc
                items = data.DobaNeznamaBezDokladu.Items;
                // Sorts in place the list owned by data, so rows follow the order in which
                // bbDataInterval compares. The list stays sorted for later rebuilds.
                items.Sort();
                foreach (bbDataInterval<DateTime, string> itd in items)
                {
                    // Keeps intervals that overlap the window and have nonzero length. Example
                    // with a window from 1 April 00:00 to 30 April 00:00: an interval from 31
                    // March 22:00 to 1 April 02:00 passes, since it begins before the end and ends
                    // after the start. One ending exactly at 1 April 00:00 does not pass.
                    if (itd.Begin < casDo && itd.End > casOd && itd.Begin != itd.End)
                    {
                        // Intervals shorter than the configured minimum, in minutes, are skipped;
                        // with a minimum of 15, a 10 minute interval gives no row.
                        if ((itd.End - itd.Begin).TotalMinutes < bbReport.GetntUKNIdTrain())
                            continue;

                        // Forward interval
                        if (itd.Begin < itd.End)
                        {
                            // Load Doc for ridc
                            result = bbDOKLAD.Load(c, db_info, itd.Begin, itd.End, data.Ridic.ID_RIDICI, String.Empty, 0, 0);

                            // Has doc
                            if (result.Length > 0)
                            {
                                // Covered interval: the row shows local start, end and length,
                                // plus the type of the first document returned. When more
                                // documents came back, it adds a remark with the count of the
                                // others; for example, three documents give the first type and
                                // anotherDocs followed by 2.
                                AddBlock(r034UNKActBlocks.DriveWDoc);
                                // Times
                                SetValue(r034UNKActNames.TimeFrom, r035JizCardOutNames.TxtLabel, itd.Begin.ToLocalTime().ToShortDateString() + Fmt.TimeDivider + itd.Begin.ToLocalTime().ToShortTimeString());
                                SetValue(r034UNKActNames.TimeTo, r035JizCardOutNames.TxtLabel, itd.End.ToLocalTime().ToShortDateString() + Fmt.TimeDivider + itd.End.ToLocalTime().ToShortTimeString());
                                SetValue(r034UNKActNames.Lenght, r035JizCardOutNames.TxtLabel, Fmt.DateTimeToDayHHodMinString(itd.End - itd.Begin));

                                // Doc type
                                SetValue(r034UNKActNames.Doc, r035JizCardOutNames.TxtLabel, ((bbDOKLAD)result[0]).TYP_STR);
                                // Is any other doc?
                                if (result.Length > 1)
                                    SetValue(r034UNKActNames.Remark, r035JizCardOutNames.TxtLabel, REPLNG.anotherDocs + (result.Length - 1));
                                else
                                    SetValue(r034UNKActNames.Remark, r035JizCardOutNames.TxtLabel, string.Empty);
                            }
                            else
                            {
                                // Not doc
                                AddBlock(r034UNKActBlocks.DriveWOutDoc);
                                // Times
                                SetValue(r034UNKActNames.TimeFrom, r035JizCardOutNames.TxtLabel, itd.Begin.ToLocalTime().ToShortDateString() + Fmt.TimeDivider + itd.Begin.ToLocalTime().ToShortTimeString());
                                // This uncovered row is the DriveWOutDoc block that
                                // ActiveItemClicked reacts to by offering a new document.
                                SetValue(r034UNKActNames.TimeTo, r035JizCardOutNames.TxtLabel, itd.End.ToLocalTime().ToShortDateString() + Fmt.TimeDivider + itd.End.ToLocalTime().ToShortTimeString());
                                // The from-to text set next uses Begin and End without
                                // ToLocalTime, unlike the TimeFrom and TimeTo fields above.
                                SetValue(r034UNKActNames.Lenght, r035JizCardOutNames.TxtLabel, Fmt.DateTimeToDayHHodMinString(itd.End - itd.Begin));

                                //from - to
                                SetValue(r034UNKActNames.DriveWOutDoc, r034UNKActNames.OutDocRemark, itd.Begin.ToShortDateString() + Fmt.TimeDivider + itd.Begin.ToShortTimeString() + REPLNG.tofrom + itd.End.ToShortDateString() + Fmt.TimeDivider + itd.End.ToShortTimeString());

                                // Intervals starting at or after the data's LAST_DRIVER_DATA get
                                // Interpol set to false on the DriveWOutDoc item. Earlier ones
                                // keep it and get a white foreground on Line instead.
                                if (itd.Begin >= data.LAST_DRIVER_DATA)
                                {
                                    SetValue(r034UNKActNames.DriveWOutDoc, r034UNKActNames.Interpol, false);
                                }
                                else
                                {
                                    SetValue(r034UNKActNames.Line, r035JizCardOutNames.FgColor, System.Drawing.Color.White);
                                }
                            }
                        }
                        else if (s == string.Empty)
                        {
                            // Reversed interval
                            AddBlock(r034UNKActBlocks.OutActivity);

                            // Times
                            SetValue(r034UNKActNames.TimeFrom, r035JizCardOutNames.TxtLabel, itd.Begin.ToLocalTime().ToShortDateString() + Fmt.TimeDivider + itd.Begin.ToLocalTime().ToShortTimeString());
                            // Same start, end and length fields as the other branches, in local
                            // time.
                            SetValue(r034UNKActNames.TimeTo, r035JizCardOutNames.TxtLabel, itd.End.ToLocalTime().ToShortDateString() + Fmt.TimeDivider + itd.End.ToLocalTime().ToShortTimeString());
                            SetValue(r034UNKActNames.Lenght, r035JizCardOutNames.TxtLabel, Fmt.DateTimeToDayHHodMinString(itd.End - itd.Begin));
                        }
                    }
                }

                // Returning inside using still disposes the commander.
                return;
            }
            #endregion

        }

        /// <summary>
        /// Return image from resource by name
        /// <para>Button images has name with strButton_ prefix</para>
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override System.Drawing.Image GetImage(string name)
        {
            // Maps each of the four active buttons to its icon; any other name gets null.
            if (name == r034UNKActNames.ActiveButton1)
                return (Img.refresh_s);
            if (name == r034UNKActNames.ActiveButton2)
                return (Img.print);
            if (name == r034UNKActNames.ActiveButton3)
                return (Img.export);
            if (name == r034UNKActNames.ActiveButton4)
                return (Img.add_large);
            return null;
        }

        /// <summary>
        /// Load Driver activities and create dokument
        /// </summary>
        private void DoDocumentByDriver(lornerex.Libs.Report.bbReportItem item)
        {
            // The dialog is seeded with the default remark, the date range decoded from the
            // clicked row's LockID and the current driver. Nothing happens unless it is closed
            // with OK.
            using (frmREPSelect f = new frmREPSelect(db_info, REPLNG.DefaultRemark, ReportTools.MakeDateFromId(item.LockID), ReportTools.MakeDateToFromId(item.LockID), ridic))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    bbDOKLAD d = f.doklad;
                    // The chosen document is completed with application and driver data before the
                    // rights and duplicate checks.
                    d = ReportHelper.FillDocument(db_info, d, ridic);
                    using (bbDBCommander c = db_info.Database.CreateCommander())
                    {
                        // Without edit rights a message is shown and nothing is written.
                        if (bbPRAVA.PravoEditaceDokladu(db_info))
                        {
                            // A null result from AllreadyExists means no matching document exists,
                            // so the new one is inserted. Otherwise the user is told it exists,
                            // with the driver's name appended.
                            if (d.AllreadyExists(c) == null)
                            {
                                c.Insert(d);
                                // The insert confirmation and the preview below each depend on
                                // their own stored setting.
                                if (bbReport.GetmtUKNInsert())
                                {
                                    TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.dokladinsert, r100DokladLNG.OK);
                                }
                                // Show other doc?
                                if (bbReport.GetchbUKNprint())
                                {
                                    // Previews the inserted document as an r100Doklad report,
                                    // using the temporary CSV file path from bbStorage.
                                    using (lornerex.Libs.Report.frmbbReportPreview fp = new Libs.Report.frmbbReportPreview(new r100Doklad(db_info, d), bbStorage.TemporaryCSVFile))
                                    {
                                        fp.ShowDialog();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.dokladexist + Fmt.TimeDivider + ridic.STR_RIDIC, r100DokladLNG.OK);
                                return;
                            }
                        }
                        else
                        {
                            TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.prava, r100DokladLNG.OK);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for all active items
        /// </summary>
        /// <param name="item"></param>
        /// <param name="userParams"></param>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            // Each name is tested separately, and the page is rebuilt afterwards unless old_call
            // was set.
            if (item.Name == r035JizCardOutNames.FirmName)
            {
                // Edit text
                ReportHelper.EditTextParam(db_info, item.Name);
            }
            // Flips the stored parameter of the third button.
            if (item.Name == r034UNKActNames.ActiveButton3)
            {
                ReportHelper.ToggleParam(db_info, r034UNKActNames.ActiveButton3);
            }
            if (item.Name == r034UNKActNames.ActiveButton2)
            {
                // XSet can set old_call through ref. When it does, the rebuild at the end
                // of this handler is skipped once and the flag is cleared.
                rXXX.XSet(db_info, a.bm.춫췦(), ref old_call);
            }
            // A click on an uncovered row runs the document dialog. The rebuild below then queries
            // documents again, so a newly inserted document that the query returns for that
            // interval turns the row into a covered one.
            if (item.Name == r034UNKActNames.DriveWOutDoc)
            {
                DoDocumentByDriver(item);
            }
            // Need import
            if (!old_call)
            {
                // And update
                UpdateReport();
            }
            else
                old_call = false;
        }
    }
}
