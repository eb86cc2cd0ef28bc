/*
 * Builds a report document for one control record (KON). MakeReport takes the AppInfo and Kontrola
 * parameters, loads the user and the control's drivers, fills report-specific parameters on first
 * use, reads five images and then renders. DoUpdateReport rebuilds every block from scratch:
 * header texts and images, company data, messages gathered from each driver's data inside that
 * driver's time window, and the closing blocks. ActiveItemClicked passes clicks on report items to
 * edit, file, date or combo helpers and then refreshes, either fully or through UpdateReportSmall,
 * which rewrites values in blocks that already exist without reloading driver data. The USERUP and
 * KONUP flags, which those helpers set through ref arguments, tell the next refresh whether to
 * update the user and re-read the images.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using lornerex.Libs.Report;
using lornerex.DBII;

using lornerex.Welmerio;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
    public class r818OZNNALL : milaBexReport
    {

        /// <summary>
        /// Shows progress while the driver loop runs. UpdateReport hides it in a finally block, so
        /// it closes when rendering throws and when the user cancels.
        /// </summary>
        TG_WAIT WAIT = new TG_WAIT();

        AetrMessages MESS = new AetrMessages();

        /// <summary>
        /// KON and INF are taken from the report parameters in MakeReport. Every other method
        /// dereferences them without a null check, so MakeReport must run before any refresh or
        /// click handling.
        /// </summary>
        bbKONTROLA KON;
        bbDBAppInfo INF;
        bbKONTROLAUZIVATEL USER;
        /// <summary>
        /// Set through ref arguments by the r9XX and rXXX helpers. When it is true, the next
        /// DoUpdateReport or UpdateReportSmall first calls r9XX.UpdateUser with it.
        /// </summary>
        bool USERUP = false;
        /// <summary>
        /// Loaded once in MakeReport by KON.ID_KONTROLA. Every full refresh iterates it, and
        /// GetDrivers joins its names.
        /// </summary>
        bbKONTROLARIDICI[] RIDS;

        /// <summary>
        /// RESULTS, LN and LNS are filled by ref in rXXX.PrepareNorms for each driver. This class
        /// never clears them, so they carry their contents from one refresh to the next.
        /// </summary>
        AetrResults RESULTS = new AetrResults();
        AetrResult LN;
        AetrResults LNS = new AetrResults();
        /// <summary>
        /// Hold the earliest driver start and the latest driver end, widened by xArKT. They begin
        /// at DateTime.MinValue and DoUpdateReport does not reset them, so repeated refreshes keep
        /// extending the same range.
        /// </summary>
        DateTime CAS_ST_MIN = DateTime.MinValue;
        DateTime CAS_EN_MAX = DateTime.MinValue;

        /// <summary>
        /// Set by the image and file helpers through ref. When it is true, DoUpdateReport re-reads
        /// the five images before rendering.
        /// </summary>
        bool KONUP = false;
        


        public r818OZNNALL()
        {

        }

        /// <summary>
        /// Loads the template. The parameterless constructor does not, but MakeReport calls xLoad
        /// either way before it renders.
        /// </summary>
        public r818OZNNALL(lornerex.App.bbLng lng)
        {
            xLoad();
        }

        private void xLoad()
        {
            // Loads the template from a resource and localizes it for this type. MakeReport calls
            // this again, so each build starts from a freshly loaded template.
            Template = bbReportItemDocument.LoadFromResource(Tags.t000_template);
            Template.Localize(GetType(), null);
        }


        #region BB_REPORT

        public override string ReportID
        {
            get { return Tags.t417; }
        }

        public override string ReportName
        {
            get { return REPLNG.r818OZNNALL; }
        }

        public override string ReportDescription
        {
            get { return Tags.t417_des; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { Tags.t010_standard }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return Resources.t008_r005_ozn_25; }
        }

        /// <summary>
        /// Only the language equal to Tags.t001_cs is enabled. Any other value returns false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == Tags.t001_cs;
        }

        /// <summary>
        /// MakeReport reads exactly these two entries, Info and Kontrola, from the parameters it
        /// receives.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] {milaBexReportParams.ReportParamType.AppInfo,
                                                                           milaBexReportParams.ReportParamType.Kontrola };
            }
        }

        /// <summary>
        /// The order matters: the user and drivers are loaded first, then the first-use setup that
        /// depends on USER runs, then the images are read from USER, and only then is the report
        /// rendered.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            INF = reportparams.Info;
            KON = reportparams.Kontrola;



            // The commander is disposed when this block ends. The initialization helpers below
            // receive INF and do not use this connection.
            using (bbDBCommander DBX = INF.Database.CreateCommander())
            {
                USER = r9XX.LoadUser(DBX, KON);
                RIDS = bbKONTROLARIDICI.Load(DBX, KON.ID_KONTROLA);
            }

            // An empty value under ReportID + t510_pocet means this control has not been set up
            // for this report. After setup it is set to Tags.t997, so later MakeReport calls skip
            // the whole block.
            if (KON.Params.GetString(ReportID + Tags.t510_pocet) == string.Empty)
            {
                r9XX.FirstInitText(INF, KON, USER, new string[] { Tags.t691_text1, Tags.t511_text1 }, ref USERUP);
                r9XX.FirstInit(INF, KON, USER,
                               new string[] { Tags.t510_text1, Tags.t513_text1, Tags.t514_text1, Tags.t687, Tags.t931, Tags.t531_proplatek },
                               new string[] { Tags.t518_img1, Tags.t520_img1, Tags.t521_img1, Tags.t522_img1 },
                               ref USERUP, ref KONUP);

                r9XX.FirstInitText(INF, KON, new string[] { ReportID + Tags.t508_1, ReportID + Tags.t618_1 });

                KON.Params.SetString(ReportID + Tags.t510_pocet, Tags.t997);
                // Defaults the date only when none is stored, so a date the user already chose is
                // kept. The default is the control time KON.CAS converted to local time.
                if (KON.Params.GetDateTime(ReportID + Tags.t512_1) == DateTime.MinValue)
                {
                    KON.Params.SetDateTime(ReportID + Tags.t512_1, KON.CAS.ToLocalTime());
                }
            }



            // The images are read here. DoUpdateReport reloads all five images when KONUP is
            // set.
            giS = r9XX.GetImageBlob(USER, Tags.t518_img1, ref KONUP);
            giG = r9XX.GetImageBlob(USER, Tags.t520_img1, ref KONUP);
            giD = r9XX.GetImageBlob(USER, Tags.t521_img1, ref KONUP);
            giP = r9XX.GetImageBlob(USER, Tags.t522_img1, ref KONUP);
            giX = r9XX.GetImageBlob(USER, Tags.t690_img1, ref KONUP);

            xLoad();
            UpdateReport();

        }

        /// <summary>
        /// Wraps DoUpdateReport so that WAIT is hidden on every exit path, including an early
        /// return after cancellation.
        /// </summary>
        public void UpdateReport()
        {
            try
            {
                DoUpdateReport();

            }
            finally
            {

                WAIT.Hide();
            }
        }


        /// <summary>
        /// Rebuilds the whole document on each call. It reloads every driver's data from the
        /// database, so it costs far more than UpdateReportSmall.
        /// </summary>
        public void DoUpdateReport()
        {

            if (USERUP)
            {
                r9XX.UpdateUser(INF, ref USER, ref USERUP);
            }

            if (KONUP)
            {
                giS = r9XX.GetImageBlob(USER, Tags.t518_img1, ref KONUP);
                giG = r9XX.GetImageBlob(USER, Tags.t520_img1, ref KONUP);
                giD = r9XX.GetImageBlob(USER, Tags.t521_img1, ref KONUP);
                giP = r9XX.GetImageBlob(USER, Tags.t522_img1, ref KONUP);
                giX = r9XX.GetImageBlob(USER, Tags.t690_img1, ref KONUP);
            }

            // Clears the document first, because every block below is appended with AddBlock.
            // Without this, a refresh would duplicate the pages.
            Pages.ClearDocument();
            AddBlock(Tags.t929);
            r9XX.SetValue(this, USER, new string[] { Tags.t510_text1, Tags.t513_text1, Tags.t514_text1 });


            // Each image decides whether its paired delete item is shown. A click on t551_img1
            // passes t518_img1, whose image is giS, to r9XX.XFileDel. So a null image hides the
            // item that would remove it.
            if (giS == null)
            {
                SetValue(Tags.t551_img1, Tags.t550_vis, false);
            }
            else
            {
                SetValue(Tags.t551_img1, Tags.t550_vis, true);
            }

            if (giG == null)
            {
                SetValue(Tags.t552_img1, Tags.t550_vis, false);
            }
            else
            {
                SetValue(Tags.t552_img1, Tags.t550_vis, true);
            }

            if (giD == null)
            {
                SetValue(Tags.t553_img1, Tags.t550_vis, false);
            }
            else
            {
                SetValue(Tags.t553_img1, Tags.t550_vis, true);
            }



            AddBlock(Tags.t686);

            AetrMessages mess = new AetrMessages();
            AetrMessages umess = new AetrMessages();

            string FrmGrp = rXXX.FindGroup(ReportID, KON);
            string norms = KON.Params.GetString(ReportID + Tags.t612_1);
            // Choosing REPLNG.normall is stored the same way as no selection. An empty norms
            // string then makes the messages come from RESULTS instead of LN.
            if (norms == REPLNG.normall) norms = string.Empty;

            int zz = 0;

            using (bbDBCommander DBX = INF.Database.CreateCommander())
            {

                foreach (bbKONTROLARIDICI RID in RIDS)
                {
                    // Reports progress as driver zz out of RIDS.Length. zz is incremented after
                    // the call, so the first driver logs index 0.
                    WAIT.Log(RID.STR_RIDIC, 0, RIDS.Length, zz++);
                    WAIT.StornoEnable();
                    // Cancelling returns at once. The document then holds only the blocks added so
                    // far, and none of the company, message or final blocks.
                    if (WAIT.STORNO) return;
                    bbDataIVRidic DIV = new bbDataIVRidic();
                    // Loads the driver's data only for that driver's own window, from CAS_OD to
                    // CAS_DO, in this control.
                    DIV.Load(DBX, RID.CAS_OD, RID.CAS_DO, RID.ID_RIDICI, KON.ID_KONTROLA);

                    if (DIV != null)
                    {

                        if (DIV.Aetr != null)
                        {
                            bbAETR_NOPRINT.SynchronizeFromDB(DBX, RID.ID_RIDICI, KON.ID_KONTROLA, DIV.Aetr.Messages);
                        }


                        // Widens the overall date range that is shown later in t511_ictext and
                        // t512_ictext.
                        xArKT(ref CAS_ST_MIN, ref CAS_EN_MAX, RID);

                        // Once the norms are prepared, messages in the driver's window are merged
                        // into mess. They come from LN when a norm is selected and from RESULTS
                        // otherwise. mess and umess are created fresh on each refresh, so they
                        // never carry items from an earlier one.
                        rXXX.PrepareNorms(this, norms, FrmGrp, ref LN, ref RESULTS, DIV, KON, ref LNS);
                        if (norms != string.Empty)
                        {
                            rXXX.GetMessOnce(LN, RID.CAS_OD, RID.CAS_DO, ref mess);
                        }
                        else
                        {
                            rXXX.GetMessOnce(RESULTS, RID.CAS_OD, RID.CAS_DO, ref mess);
                        }


                        // User messages come from DIV.Aetr whatever the norm selection is, and are
                        // collected separately in umess.
                        rXXX.GetMessOnceUser(DIV.Aetr, RID.CAS_OD, RID.CAS_DO, ref umess);
                    }
                }
            }

            // The norm item is visible only when more than one norm set was collected. For
            // example, LNS.Count of 1 hides it.
            if (LNS.Count > 1)
            {
                SetValue(ReportID + Tags.t612_1, Tags.t550_vis, true);

            }
            else
            {
                SetValue(ReportID + Tags.t612_1, Tags.t550_vis, false);
            }
            if (norms != string.Empty)
            {
                SetValue(ReportID + Tags.t612_1, Tags.t517_text1, norms);
            }
            else
            {
                SetValue(ReportID + Tags.t612_1, Tags.t517_text1, rXXX.GetNormsDescription(LNS));
            }


            SetValue(Tags.t520_text1, Tags.t517_text1, KON.FRM_NAZEV);
            SetValue(Tags.t693_text1, Tags.t517_text1, KON.FRM_PSC + Tags.Space + KON.FRM_MESTO + Tags.Space + KON.FRM_ULICE + Tags.Space + KON.FRM_STAT);
            SetValue(Tags.t690_text1, Tags.t517_text1, KON.FRM_ICO_NOGUID);

            // Without a Eurolicence, the text stored under t692_text1 is shown and forced visible.
            // Otherwise the licence value goes through r9XX.SetValueTable.
            if (KON.FRM_EUROLICENCE == string.Empty)
            {
                SetValue(Tags.t630_tabtext1, Tags.t517_text1, KON.Params.GetString(Tags.t692_text1));
                SetValue(Tags.t630_tabtext1, Tags.t550_vis, true);
            }
            else
            {
                r9XX.SetValueTable(this, Tags.t630_tabtext1, KON.FRM_EUROLICENCE);
            }

            r9XX.SetValueTable(this, Tags.t591_eurocode, KON.FRM_STAT);
            SetValue(Tags.t615_text1, Tags.t517_text1, KON.CJ);
            r9XX.SetValue(this, USER, Tags.t931);


            rXXX.SetValue(this, KON, Tags.t593_proplatek);
            rXXX.SetValue(this, KON, Tags.t602_predpis);
            rXXX.SetValue(this, KON, Tags.t601_uhrada);

            r9XX.SetValue(this, KON, new string[] { Tags.t607_1 });
            r9XX.SetValueDateTime(this, KON, Tags.t619_dat);
            r9XX.SetValueDateTime(this, KON, ReportID + Tags.t512_1);


            // A stored date equal to DateTime.MinValue means none was set, so the control time
            // KON.CAS is shown and t663_dat is hidden. A click on t663_dat clears t661_datum, so
            // it is shown only when a stored date exists.
            if (KON.Params.GetDateTime(Tags.t661_datum) == DateTime.MinValue)
            {
                SetValue(Tags.t661_cas, Tags.t517_text1, KON.CAS.ToLocalTime().ToString(Tags.t662_cas));
                SetValue(Tags.t661_datum, Tags.t517_text1, KON.CAS.ToLocalTime().ToString(Tags.t664_datfmt));
                SetValue(Tags.t663_dat, Tags.t550_vis, false);
            }
            else
            {
                SetValue(Tags.t661_cas, Tags.t517_text1, KON.Params.GetDateTime(Tags.t661_datum).ToString(Tags.t662_cas));
                SetValue(Tags.t661_datum, Tags.t517_text1, KON.Params.GetDateTime(Tags.t661_datum).ToString(Tags.t664_datfmt));
                SetValue(Tags.t663_dat, Tags.t550_vis, true);
            }

            SetValue(Tags.t633_misto, Tags.t517_text1, KON.MISTO_KONTROLY);


            // Shows the overall driver range in local time. With no drivers, both values keep
            // their previous contents, DateTime.MinValue on the first build.
            SetValue(Tags.t511_ictext, Tags.t517_text1, CAS_ST_MIN.ToLocalTime().ToShortDateString());
            SetValue(Tags.t512_ictext, Tags.t517_text1, CAS_EN_MAX.ToLocalTime().ToShortDateString());

            // The contact flag compares against Tags.t997. Only in that case is the extra block
            // added, listing every driver's name.
            if (KON.Params.GetString(ReportID + Tags.t650_kontaktovaniridice) == Tags.t997)
            {
                SetValue(ReportID + Tags.t650_kontaktovaniridice, Tags.t517_text1, Tags.t651_kontaktovan);
                AddBlock(Tags.t650_kontaktovaniridice);
                string drivers = string.Empty;
                drivers = GetDrivers(RIDS);
                SetValue(Tags.t837_datatext1, Tags.t517_text1, drivers);
            }
            else
            {
                SetValue(ReportID + Tags.t650_kontaktovaniridice, Tags.t517_text1, Tags.t660_bezkontaktu);
            }

            // Both lists are sorted by Tags.t700, and each message gets its own t928 block.
            // Messages from the norms come first, then the user messages.
            Array ARR = rXXX.Sort(mess, Tags.t700, true);
            Array UA = rXXX.Sort(umess, Tags.t700, true);
            foreach (AetrMessage MS in ARR)
            {
                AddBlock(Tags.t928);
 
                SetValue(Tags.t610_details, Tags.t517_text1, rXXX.StrMess(MS));
            }
            foreach (AetrMessage MS in UA)
            {
                AddBlock(Tags.t928);

                SetValue(Tags.t610_details, Tags.t517_text1, rXXX.StrMess(MS));
            }


            AddBlock(Tags.t715);
            SetValue(ReportID + Tags.t715, Tags.t517_text1, KON.Params.GetString(ReportID + Tags.t715));


            // t588_fin is written only when the user has a non-empty value for it, so an empty
            // value leaves the template's content in place.
            AddBlock(Tags.t586_final);
            if (USER.Params.GetString(Tags.t588_fin) != string.Empty)
            {
                r9XX.SetValue(this, USER, Tags.t588_fin);
            }


            r9XX.SetValue(this, KON, ReportID + Tags.t618_1);

            r9XX.UserSet(this, USER);

            r9XX.SetValue(this, USER, Tags.t592_final);

            AddBlock(Tags.t930);
            r9XX.SetValue(this, USER, Tags.t687);




            // The giP and giX delete items are set after block t930 is added, unlike the first
            // three, which follow block t929.
            if (giP == null)
            {
                SetValue(Tags.t554_img1, Tags.t550_vis, false);
            }
            else
            {
                SetValue(Tags.t554_img1, Tags.t550_vis, true);
            }

            if (giX == null)
            {
                SetValue(Tags.t688_img1, Tags.t550_vis, false);
            }
            else
            {
                SetValue(Tags.t688_img1, Tags.t550_vis, true);
            }


        }

        /// <summary>
        /// Rewrites values in blocks that a full build has already added, selecting each with
        /// SelectBlock instead of AddBlock. It depends on a prior DoUpdateReport. It does not
        /// reload images or driver data, and it leaves the messages untouched.
        /// </summary>
        public void UpdateReportSmall()
        {

            if (USERUP)
            {
                r9XX.UpdateUser(INF, ref USER, ref USERUP);
            }

            SelectBlock(Tags.t686);

            SetValue(Tags.t520_text1, Tags.t517_text1, KON.FRM_NAZEV);
            SetValue(Tags.t693_text1, Tags.t517_text1, KON.FRM_PSC + Tags.Space + KON.FRM_MESTO + Tags.Space + KON.FRM_ULICE + Tags.Space + KON.FRM_STAT);
            SetValue(Tags.t690_text1, Tags.t517_text1, KON.FRM_ICO_NOGUID);

            if (KON.FRM_EUROLICENCE == string.Empty)
            {
                SetValue(Tags.t630_tabtext1, Tags.t517_text1, KON.Params.GetString(Tags.t692_text1));
                SetValue(Tags.t630_tabtext1, Tags.t550_vis, true);
            }
            else
            {
                r9XX.SetValueTable(this, Tags.t630_tabtext1, KON.FRM_EUROLICENCE);
            }

            r9XX.SetValueTable(this, Tags.t591_eurocode, KON.FRM_STAT);
 

            SetValue(Tags.t615_text1, Tags.t517_text1, KON.CJ);
            r9XX.SetValue(this, USER, Tags.t931);


            r9XX.SetValue(this, KON, new string[] { Tags.t607_1 });
            r9XX.SetValueDateTime(this, KON, Tags.t619_dat);
            r9XX.SetValueDateTime(this, KON, ReportID + Tags.t512_1);


            if (KON.Params.GetDateTime(Tags.t661_datum) == DateTime.MinValue)
            {
                SetValue(Tags.t661_cas, Tags.t517_text1, KON.CAS.ToLocalTime().ToString(Tags.t662_cas));
                SetValue(Tags.t661_datum, Tags.t517_text1, KON.CAS.ToLocalTime().ToString(Tags.t664_datfmt));
                SetValue(Tags.t663_dat, Tags.t550_vis, false);
            }
            else
            {
                SetValue(Tags.t661_cas, Tags.t517_text1, KON.Params.GetDateTime(Tags.t661_datum).ToString(Tags.t662_cas));
                SetValue(Tags.t661_datum, Tags.t517_text1, KON.Params.GetDateTime(Tags.t661_datum).ToString(Tags.t664_datfmt));
                SetValue(Tags.t663_dat, Tags.t550_vis, true);
            }

            SetValue(Tags.t633_misto, Tags.t517_text1, KON.MISTO_KONTROLY);



            SelectBlock(Tags.t715);
            SetValue(ReportID + Tags.t715, Tags.t517_text1, KON.Params.GetString(ReportID + Tags.t715));


            SelectBlock(Tags.t586_final);
            if (USER.Params.GetString(Tags.t588_fin) != string.Empty)
            {
                r9XX.SetValue(this, USER, Tags.t588_fin);
            }


            r9XX.SetValue(this, KON, ReportID + Tags.t618_1);

            r9XX.UserSet(this, USER);

            r9XX.SetValue(this, USER, Tags.t592_final);

        }

        /// <summary>
        /// Joins the STR_RIDIC names with Tags.Space, for example "A" and "B" give "A" + Space +
        /// "B". An empty list returns string.Empty. Each element is cast to bbKONTROLARIDICI, so an
        /// element of another type throws InvalidCastException.
        /// </summary>
        public string GetDrivers(object[] dlist)
        {

            string str = string.Empty;

            foreach (bbKONTROLARIDICI RID in dlist)
            {
                // Empty str marks the first name, so no separator goes before it. If the first
                // name is itself empty, the next name also gets no separator.
                if (str == string.Empty)
                {
                    str = RID.STR_RIDIC;
                }
                else
                {
                    str = str + Tags.Space + RID.STR_RIDIC;
                }
            }
            return str;
        }


        #endregion

        /// <summary>
        /// Images handed to the renderer by GetImage. They are replaced by r9XX.GetImageBlob and by
        /// r9XX.XFileDB through ref. A null value hides the matching delete item.
        /// </summary>
        System.Drawing.Image giS;
        System.Drawing.Image giG;
        System.Drawing.Image giD;
        System.Drawing.Image giP;
        System.Drawing.Image giX;

        /// <summary>
        /// Maps each of the five image names to its field. Any other name returns null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {

            if (name == Tags.t518_img1)
            {
                return giS;
            }
            if (name == Tags.t520_img1)
            {
                return giG;
            }
            if (name == Tags.t521_img1)
            {
                return giD;
            }
            if (name == Tags.t522_img1)
            {
                return giP;
            }
            if (name == Tags.t690_img1)
            {
                return giX;
            }
            return null;
        }

        /// <summary>
        /// Set by a few click branches to ask for the small refresh. ActiveItemClicked resets it
        /// before calling UpdateReportSmall, so it never stays set into the next click.
        /// </summary>
        private bool setcofinforma = false;

        /// <summary>
        /// The checks are independent ifs without else, so every branch whose name matches runs.
        /// Every click then ends in exactly one refresh, small or full.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // These two items raise report events instead of editing anything locally.
            if (item.Name == Tags.t520_text1 || item.Name == Tags.t630_tabtext1)
            {
                DoReportEvent(Tags.t632_REVENT_usrlice, null);
            }

            if (item.Name == Tags.t633_misto)
            {
                DoReportEvent(Tags.t637_REVENT_misto, null);
            }

            // The image items pass their own field by ref, so the new image is in place before the
            // refresh below.
            if (item.Name == Tags.t518_img1)
            {
                r9XX.XFileDB(INF, USER, item.Name, ref giS, ref USERUP, ref KONUP);
            }
            if (item.Name == Tags.t520_img1)
            {
                r9XX.XFileDB(INF, USER, item.Name, ref giG, ref USERUP, ref KONUP);
            }
            if (item.Name == Tags.t521_img1)
            {
                r9XX.XFileDB(INF, USER, item.Name, ref giD, ref USERUP, ref KONUP);
            }
            if (item.Name == Tags.t522_img1)
            {
                r9XX.XFileDB(INF, USER, item.Name, ref giP, ref USERUP, ref KONUP);
            }
            if (item.Name == Tags.t690_img1)
            {
                r9XX.XFileDB(INF, USER, item.Name, ref giX, ref USERUP, ref KONUP);
            }
            // Each delete item passes the name of its paired image, not its own name: t551 pairs
            // with t518, t552 with t520, t553 with t521, t554 with t522, and t688 with t690.
            if (item.Name == Tags.t551_img1)
            {
                r9XX.XFileDel(INF, USER, Tags.t518_img1, ref KONUP, ref USERUP);
            }
            if (item.Name == Tags.t552_img1)
            {
                r9XX.XFileDel(INF, USER, Tags.t520_img1, ref KONUP, ref USERUP);
            }
            if (item.Name == Tags.t553_img1)
            {
                r9XX.XFileDel(INF, USER, Tags.t521_img1, ref KONUP, ref USERUP);
            }
            if (item.Name == Tags.t554_img1)
            {
                r9XX.XFileDel(INF, USER, Tags.t522_img1, ref KONUP, ref USERUP);
            }
            if (item.Name == Tags.t688_img1)
            {
                r9XX.XFileDel(INF, USER, Tags.t690_img1, ref KONUP, ref USERUP);
            }
            // XTextDB edits values stored on USER and sets USERUP. XText, used further down, edits
            // values in KON.Params instead.
            if (item.Name == Tags.t510_text1)
            {
                rXXX.XTextDB(INF, USER, item.Name, ref USERUP);
            }
            if (item.Name == Tags.t513_text1)
            {
                rXXX.XTextDB(INF, USER, item.Name, ref USERUP);
            }
            if (item.Name == Tags.t514_text1)
            {
                rXXX.XTextDB(INF, USER, item.Name, ref USERUP);
            }
            if (item.Name == Tags.t687)
            {
                rXXX.XTextDB(INF, USER, item.Name, ref USERUP);
            }
            // Stores the current local time as t661_datum. The default display uses KON.CAS
            // converted to local time.
            if (item.Name == Tags.t518_img1t)
            {
                KON.Params.SetDateTime(Tags.t661_datum, DateTime.Now);
            }
            // This branch matches on LockID rather than Name, so it fires for any item locked to
            // t661_datum.
            if (item.LockID == Tags.t661_datum)
            {
                r9XX.XDate(KON, item.LockID, Tags.t665_xdatecas);
            }
            if (item.Name == Tags.t663_dat)
            {
                r9XX.XDateClear(KON, Tags.t661_datum);
            }
            if (item.Name == Tags.t931)
            {
                rXXX.XTextDB(INF, USER, item.Name, ref USERUP);
            }
            if (item.Name == ReportID + Tags.t508_1)
            {
                rXXX.XText(KON, item.Name);
            }
            if (item.Name == ReportID + Tags.t594_cof)
            {
                rXXX.XText(KON, item.Name);
            }
            if (item.Name == ReportID + Tags.t600_cof)
            {
                rXXX.XText(KON, item.Name);
            }
            if (item.Name == Tags.t607_dat)
            {
                r9XX.XDate(KON, item.Name);
            }

            if (item.Name == Tags.t603_txt)
            {
                rXXX.XText(KON, item.Name);
            }

            if (item.Name == Tags.t607_1)
            {
                rXXX.XText(KON, item.Name);
            }
            if (item.Name == Tags.t619_dat)
            {
                r9XX.XDate(KON, item.Name);
            }
            if (item.Name == ReportID + Tags.t650_kontaktovaniridice)
            {
                rXXX.XCheck(KON, ReportID + Tags.t650_kontaktovaniridice);
            }
            if (item.Name == Tags.t591_eurocode)
            {
                rXXX.XText(KON, item.Name);
            }
            if (item.Name == Tags.t588_fin)
            {
                rXXX.XTextDB(INF, USER, item.Name, ref USERUP);
            }
            if (item.Name == Tags.t618_txt)
            {
                rXXX.XText(KON, item.Name);
                setcofinforma = true;
            }
            if (item.Name == Tags.t592_final)
            {
                rXXX.XTextDB(INF, USER, item.Name, ref USERUP);
                setcofinforma = true;
            }

            // These two items act on Tags.t691_text1 instead of their own names. They then take
            // the small refresh.
            if (item.Name == Tags.t724_txt)
            {
                rXXX.XTextDB(INF, USER, Tags.t691_text1, ref USERUP);
                setcofinforma = true;
            }

            if (item.Name == Tags.t928_mzd)
            {
                r9XX.ItemDeleteDB(INF, USER, Tags.t691_text1, ref USERUP); 
                setcofinforma = true;
            }


            // The combo list is built from LNS, which stays empty until a full refresh has run the
            // driver loop.
            if (item.Name == Tags.t613_normcombo)
            {

                r9XX.XCombo(KON, Tags.t614_normsel, rXXX.GetNormsList(ReportID, LNS));
            }

            if (setcofinforma)
            {
                setcofinforma = false;
                UpdateReportSmall();
                return;
            }


            // All other clicks, including ones that match no branch, rebuild the whole document,
            // which reloads every driver's data.
            UpdateReport();
        }






        /// <summary>
        /// Widens the range to cover this driver. An end still equal to xBasePerDay.DefTime is
        /// first replaced by the driver's value. For example, with drivers spanning T3 to T5 and
        /// then T1 to T4, the range ends as T1 to T5.
        /// </summary>
        private void xArKT(ref DateTime datemin, ref DateTime datemax, bbKONTROLARIDICI RIDIC)
        {
            if (datemin == xBasePerDay.DefTime)
            {
                datemin = RIDIC.CAS_OD;
            }
            if (datemax == xBasePerDay.DefTime)
            {
                datemax = RIDIC.CAS_DO;
            }
            if (datemin > RIDIC.CAS_OD)
            {
                datemin = RIDIC.CAS_OD;
            }
            if (datemax < RIDIC.CAS_DO)
            {
                datemax = RIDIC.CAS_DO;
            }
        }


    }
}
