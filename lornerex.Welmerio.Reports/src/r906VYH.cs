/*
 * Builds a driver control report from database records and norm evaluation results, and rebuilds
 * it whenever the user clicks an active item. MakeReport loads the user, car, trailer and
 * snapshots through one database commander and seeds default text parameters on first use. It then
 * reloads the template and calls UpdateReport, which redraws every block from the fields
 * MakeReport filled and from the options stored in the driver control's Params. ActiveItemClicked
 * changes those options or the view fields and then calls UpdateReport again. MakeReport must
 * therefore run first, because UpdateReport and the click handler dereference kru, info and
 * dataRidic, which MakeReport assigns.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.Data;
using System.Drawing;
using System.Text;
using lornerex.DBII;
using lornerex.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.App;
using System.Linq;

namespace lornerex.Welmerio.Reports
{
    [bbLngLevelEVERAttribute]
    public class r906VYH : milaBexReport
    {


        /// <summary>
        /// ReportName returns this value as a string, so bbL must convert to string.
        /// </summary>
        public static bbL str906vyhodnoceninorem = new bbL(
 r906.b.str906_vyhodnoceninorem_06_07_19, r906.r906_reportdescription()
);

        #region r906
        /// <summary>
        /// Replaced by reportparams.DataDriver in MakeReport; until then it is an empty instance.
        /// </summary>
        bbDataIVRidic dataRidic = new bbDataIVRidic();
        bbKONTROLA kon;
        /// <summary>
        /// Its Params is the store for every report option: UpdateReport reads the options from it
        /// and the click handlers write them, so changes persist between rebuilds.
        /// </summary>
        bbKONTROLARIDICI kru;

        bbKONTROLAVOZIDLA car;

        /// <summary>
        /// Holds the id the current car was loaded for; UpdateReport compares it with
        /// kru.ID_KVOZIDLO to detect a vehicle change.
        /// </summary>
        long carID;
        /// <summary>
        /// Set by a click on the car registration item and read by the next UpdateReport to reload
        /// the car.
        /// </summary>
        bool carChanged = false;

        long trailerID;
        bool trailerChanged = false;

        bbKONTROLAVOZIDLA trailer;
        bbKONTROLAUZIVATEL kuzi;

        bbDBAppInfo info;

        /// <summary>
        /// Flipped by each of the three description buttons and passed with mist to rXXX.Sort.
        /// Clicking two different buttons in turn flips it twice, which leaves it at its old value
        /// while mist still changes.
        /// </summary>
        bool altext;
        /// <summary>
        /// Set through ref by rXXX.XSet or rXXX.XHelp to stop the rebuild at the end of
        /// ActiveItemClicked, which then clears it again.
        /// </summary>
        bool skipUpdate;
        /// <summary>
        /// Only ever set to true in this class, so once one rebuild sets it, later rebuilds of the
        /// same instance keep adding the BTXT block.
        /// </summary>
        bool normalGroup;
        /// <summary>
        /// Filled through ref by rXXX.PrepareNorms; whether it is null picks the message layout in
        /// UpdateReport.
        /// </summary>
        AetrResult mainRes;
        /// <summary>
        /// Each loaded row is wrapped into a bvSnapshot while the commander is still open.
        /// </summary>
        bbSNAPSHOTS[] snapshots;

        List<bvSnapshot> snapshotList = new List<bvSnapshot>();

        public r906VYH() { }
        /// <summary>
        /// Loads the template at once; MakeReport loads it again anyway.
        /// </summary>
        public r906VYH(bbLng lng)
            : base()
        {
            LoadReport();
        }

        /// <summary>
        /// Replaces Template with a fresh copy from the resource and localizes it to the current
        /// language, so each caller starts from an unmodified template.
        /// </summary>
        void LoadReport()
        {
            base.Template = bbReportItemDocument.LoadFromResource(Res.r906());
            base.Template.Localize(this.GetType(), null);
        }

        public override string ReportID { get { return r906.ReportID(); } }

        public override string ReportName
        {
            get { return str906vyhodnoceninorem; }
        }

        public override string ReportDescription
        {
            get { return r906.r906_reportdescription(); }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            // A new group object is created on each read.
            get { return new grpKontrolaRidice(); }
        }

        public override string[] WorkGroups { get { return new string[] { r906.b.projekt_gps_rx }; } }

        public override System.Drawing.Image ReportIcon { get { return ReportImages.Icon906(); } }

        /// <summary>
        /// Lists the four inputs MakeReport reads from reportparams: Info, Kontrola, KontrolaRidici
        /// and DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                    milaBexReportParams.ReportParamType.DataRidic
                };
            }
        }

        /// <summary>
        /// Filled through ref by rXXX.PrepareNorms in each UpdateReport.
        /// </summary>
        AetrResults aetr = new AetrResults();
        AetrMessages infos = new AetrMessages();
        Bitmap image;

        List<AetrMessages> mess = new List<AetrMessages>();
        /// <summary>
        /// Rebuilt in each UpdateReport and handed to rXXX.XTimeZone when the time zone item is
        /// clicked.
        /// </summary>
        List<TimeZoneInfo> zonelist = new List<TimeZoneInfo>();
        List<string> dumpList = new List<string>();
        List<Image> imgs = new List<Image>();
        /// <summary>
        /// Holds the time zone id stored in Params and is passed to every date and interval format
        /// call.
        /// </summary>
        string dump = string.Empty;
        string mist = string.Empty;
        /// <summary>
        /// Passed through ref to the text database helpers; UpdateReport refreshes the user only
        /// while it is true.
        /// </summary>
        bool ok;
        /// <summary>
        /// Starts true and is flipped by a click on fgsMessages. UpdateReport also forces it to
        /// false when a main result exists but the user message caption is empty, and it stays
        /// false until clicked again.
        /// </summary>
        bool workscheduleDetail = true;

        public override void MakeReport(milaBexReportParams reportparams)
        {
            info = reportparams.Info;
            kon = reportparams.Kontrola;
            kru = reportparams.KontrolaRidici;
            dataRidic = reportparams.DataDriver;

            // The commander is disposed when this block ends, so all database loads happen inside
            // it.
            using (bbDBCommander con = info.Database.CreateCommander())
            {
                kuzi = r9XX.LoadUser(con, kon);

                // carID and trailerID are passed by ref and record which records were loaded,
                // which UpdateReport later compares against.
                car = r9XX.LoadCar(con, kru, ref carID);
                trailer = r9XX.LoadTrailer(con, kru, ref trailerID);

                snapshots = bbSNAPSHOTS.Load(con, 0, kon.ID_KONTROLA, kru.ID_RIDICI, 0);
                foreach (var req in snapshots)
                {
                    snapshotList.Add(new bvSnapshot(con, req));
                }

                // The text parameter is empty only before the first run for this driver control.
                // The branch seeds the text entries and then writes a non-empty value, so it runs
                // only once.
                if (kru.Params.GetString(ReportID + r906.b.param_txt) == string.Empty)
                {
                    r9XX.FirstInitText(info, kon, kuzi,
                    [r906.OkoliTextDB, r906.CHL2TextDB, r906.StanovistePoTextDB, r906.StanovisteKTextDB],
                    ref ok);
                    kru.Params.SetString(ReportID + r906.b.param_txt, r906.HodnoceniRidice_8595);
                }

            }

            // Reloads the template after the database work so that UpdateReport starts from a
            // clean document.
            LoadReport();

            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole document; called after MakeReport and after every click unless
        /// skipUpdate is set.
        /// </summary>
        public void UpdateReport()
        {
            rXXX.TestExpiredGroup(this);

            if (ok) r9XX.UpdateUser(info, ref kuzi, ref ok);

            // A car is reloaded in two cases: the selected vehicle id differs from carID, or a
            // click set carChanged and a car is loaded. The trailer uses the same pair of tests
            // below.
            if (carID != kru.ID_KVOZIDLO) { r9XX.UpdateCar(info, kru, ref car, ref carID, ref carChanged); }

            if (carChanged && car != null) { r9XX.UpdateCar(info, kru, ref car, ref carID, ref carChanged); }

            if (trailerID != kru.ID_KPRIVES) { r9XX.UpdateTrailer(info, kru, ref trailer, ref trailerID, ref trailerChanged); }

            if (trailerChanged && trailer != null) { r9XX.UpdateTrailer(info, kru, ref trailer, ref trailerID, ref trailerChanged); }

            // Clears the pages and zone list so that each rebuild adds blocks to an empty document
            // instead of appending to the last one.
            Pages.ClearDocument();
            zonelist.Clear();

            // The display switches are read fresh from Params on each pass, so a click that
            // toggles an option takes effect in the rebuild it triggers.
            bool detail = rXXX.GetBool(kru.Params.GetString(r906.Debug906));
            bool xtremes = rXXX.GetBool(kru, r906.XTENDED906);
            bool diagnosis = rXXX.GetBool(kru.Params.GetString(r906.KomentareTG));
            bool onlyOver = rXXX.GetBool(kru.Params.GetString(r906.EmptyItems));
            bool normFix = rXXX.GetBool(kru.Params.GetString(r906.NorFix));
            // Saves the application's current language so it can be restored at the end. A
            // non-empty stored language overrides it for this pass only.
            string culture = bbApp.Lng.LOC_CODE_CURRENT;
            string lang = kru.Params.GetString(ReportID + r906.Langs);
            if (lang != string.Empty)
            {
                bbApp.Lng.LOC_CODE_CURRENT = lang;
            }
            // Localizes again so the template text follows the language chosen just above.
            Template.Localize(this.GetType(), null);
            AddBlock(r906.BHEADERLINEA);

            r9XX.SetValue(this, kuzi, r906.CHL2TextDB);
            r9XX.UpdateLang(this, 21, lang, bbApp.Lng.LANGUAGES);


            // On first use the machine's local time zone id is stored, so later passes and the
            // formatting calls always get a non-empty id.
            if (kru.Params.GetString(ReportID + r906.b.TimeZone) == string.Empty)
            {
                kru.Params.SetString(ReportID + r906.b.TimeZone, TimeZoneInfo.Local.Id);
            }
            dump = kru.Params.GetString(ReportID + r906.b.TimeZone);
            SetValue(r906.TimeZone, r906.LINE2, rXXX.TimeZoneFinal(rXXX.GetTimeZone(dump)));
            Fmt.SetReportInterval(this, kru.CAS_OD, kru.CAS_DO, lang, dump);
            r906.UpdateKon(this, kon, kru, kuzi, car, trailer);


            // After adding each optional vehicle block, the header block is selected again, so the
            // steps that follow start from the header whether or not a car or trailer exists.
            if (car != null)
            {
                AddBlock(r906.BVOZIDLO);
                SetValue(r906.SPZKVOZIDLA, r906.LINE2, car.SPZ);
                SelectBlock(r906.BHEADERLINEA);
            }

            if (trailer != null)
            {
                AddBlock(r906.BPRIVES);
                SetValue(r906.SPZPRIVESU, r906.LINE2, trailer.SPZ);
                SelectBlock(r906.BHEADERLINEA);
            }

            rXXX.PrepareNorms(this, dataRidic, kru, ref mainRes, ref aetr);

            // The main result is checked by comparing its description with the description of the
            // normal group. Otherwise any result whose norm name equals the normal group sets the
            // flag.
            if (mainRes != null && mainRes.Norma.Description == AetrManager.NormaDescription(r906.NormalniSkupina))
            {
                normalGroup = true;
            }
            else
            {
                foreach (AetrResult ar in aetr)
                {
                    if (ar.Norma.Name == r906.NormalniSkupina)
                    {
                        normalGroup = true;
                        break;
                    }
                }
            }

            // Collects each distinct time zone of the configuration changes in the interval;
            // Contains keeps duplicates out.
            foreach (AetrNormySkupinaZmena config in rXXX.GetConfigList(dataRidic.Aetr, kru.CAS_OD, kru.CAS_DO))
            {
                if (!zonelist.Contains(config.TimeZone)) { zonelist.Add(config.TimeZone); }
            }

            SetValue(r906.AreGroups, r906.CONDITIONAL, rXXX.AreGroups(this, dataRidic));
            SetValue(r906.AreGroups, r906.LINE2, REPLNG.GroupsRes + r906._ + rXXX.GetGroupDescription(this, dataRidic.Aetr.Results, kru));

            if (aetr.Count > 0)
            {
                SetValue(r906.HodnoceniNorem, r906.CONDITIONAL, true);
            }
            else
            {
                SetValue(r906.HodnoceniNorem, r906.CONDITIONAL, false);
            }
            // The caption has three cases: the main result's norm, the only result, or a combined
            // description of all results. With exactly one result and no main result, the
            // section's conditional flag set just above is switched back to false.
            if (mainRes != null)
            {
                SetValue(r906.HodnoceniNorem, r906.LINE2, REPLNG.Caption906 + r906.__2 + mainRes.Norma.Description);
            }
            else if (aetr.Count == 1)
            {
                SetValue(r906.HodnoceniNorem, r906.CONDITIONAL, false);
                SetValue(r906.HodnoceniNorem, r906.LINE2, REPLNG.Caption906 + r906.__2 + aetr[0].Norma.Description);
            }
            else
            {
                SetValue(r906.HodnoceniNorem, r906.LINE2, REPLNG.Caption906 + r906.__2 + rXXX.GetNormsDescription(aetr));
            }

            AddBlock(r906.BHODNOCENINORMA);

            // Copies the current state of these options into their items on the form.
            r9XX.SetValue(this, kru,
            [
              r906.NorFixTimeIndent,
              r906.MapUpdateTimeIndent,
              r906.Debug906,
              r906.XTENDED906,
              r906.KomentareTG,
              r906.EmptyItems,
              r906.FixNauture,
              r906.NorTime,
              r906.AllowDay,
              r906.Maps,
              r906.Diagnostika
            ]);

            // With diagnosis on, the NorFix item is shown in red with its own value; otherwise it
            // is emptied, hidden and shown in pink.
            if (diagnosis)
            {
                SetValue(r906.NorFix, r906.CONDITIONAL, true);
                SetValue(r906.NorFix, r906.BACKCOL, Color.Red);
                SetValue(r906.ColDa, r906.BACKCOL, Color.Gray);
                rXXX.SetValue(this, kru, r906.NorFix);
            }
            else
            {
                SetValue(r906.NorFix, r906.LINE2, string.Empty);
                SetValue(r906.NorFix, r906.CONDITIONAL, false);
                SetValue(r906.NorFix, r906.BACKCOL, Color.Pink);
                SetValue(r906.ColDa, r906.BACKCOL, Color.LightGray);
            }

            // Any non-empty Maps value adds one BMAPCHANGE block for each configuration change in
            // the interval, between BPRIVESU and BMAPSEND.
            if (kru.Params.GetString(r906.Maps) != string.Empty)
            {
                AddBlock(r906.BPRIVESU);
                foreach (AetrNormySkupinaZmena config in rXXX.GetConfigList(dataRidic.Aetr, kru.CAS_OD, kru.CAS_DO))
                {
                    AddBlock(r906.BMAPCHANGE);
                    SetValue(r906.MapChangeTime, r906.LINE2, Fmt.ToShortDateTimeString(config.Cas, dump));
                    SetValue(r906.MapDesc, r906.LINE2, config.Norma.Description + r906.__3 + config.Norma.Group.Description + r906.__1);
                    SetValue(r906.MapDesc1, r906.LINE2, config.TimeZoneID);
                }

                AddBlock(r906.BMAPSEND);
            }


            rXXX.FootService(this, info);


            if (normalGroup) AddBlock(r906.BTXT);
            AddBlock(r906.BMESSTABLE);

            // These colors follow workscheduleDetail as it was before the caption check below,
            // which can still hide the table when the caption is empty.
            if (workscheduleDetail)
            {
                SetValue(r906.fgsMessages, r906.FORECOL, Color.YellowGreen);
                SetValue(r906.fgsMessages, r906.BACKCOL, Color.Black);
            }
            else
            {
                SetValue(r906.fgsMessages, r906.BACKCOL, Color.White);
            }

            // The caption of the user message section; an empty string means there is no user
            // message section to show.
            string head = rXXX.GetUserMessCaption(dataRidic, rXXX.GetBool(kru.Params.GetString(r906.NorFixTimeIndent)), rXXX.GetBool(kru.Params.GetString(r906.MapUpdateTimeIndent)));

            // Four layouts are possible. With a main result, either one merged list of result and
            // user messages, or the result list followed by a separate user message section.
            // Without one, either a section for each result followed by the user section, or all
            // results and user messages merged into one sorted list.
            if (mainRes != null)
            {

                if (head.Length == 0)
                {
                    workscheduleDetail = false;
                    SetValue(r906.BMESSTABLE, r906.fgsMessages, r906.BACKCOL, Color.Transparent);
                    SetValue(r906.BMESSTABLE, r906.fgsMessages, r906.CONDITIONAL, false);
                }

                if (!workscheduleDetail)
                {
                    // User messages are added into the same collection as the main result's
                    // messages before sorting, so both appear in one ordered table.
                    var tempmess = rXXX.AddResultMess(mainRes.Messages, kru.CAS_OD, kru.CAS_DO, detail, xtremes, diagnosis, onlyOver);
                    rXXX.AddUserMess(tempmess, dataRidic.Aetr.UserMessages, kru.CAS_OD, kru.CAS_DO, rXXX.GetBool(kru, r906.NorFixTimeIndent), rXXX.GetBool(kru, r906.MapUpdateTimeIndent));
                    var sortedMessages = rXXX.Sort(tempmess, mist, altext);

                    r906.WriteMessNew(this, sortedMessages, kru, dataRidic, lang, dump, detail, diagnosis, normFix);
                }
                else
                {
                    var sortedMessages = rXXX.Sort(rXXX.AddResultMess(mainRes.Messages, kru.CAS_OD, kru.CAS_DO, detail, xtremes, diagnosis, onlyOver), mist, altext);
                    r906.WriteMessNew(this, sortedMessages, kru, dataRidic, lang, dump, detail, diagnosis, normFix);

                    if (head.Length > 0)
                    {
                        AddBlock(r906.BNORMAHEAD);
                        SetValue(r906.ResNorBlockHead, r906.LINE2, head);
                        AetrMessages tempmess = new AetrMessages();
                        rXXX.AddUserMess(tempmess, dataRidic.Aetr.UserMessages, kru.CAS_OD, kru.CAS_DO, rXXX.GetBool(kru, r906.NorFixTimeIndent), rXXX.GetBool(kru, r906.MapUpdateTimeIndent));
                        r906.WriteMessNew(this, rXXX.Sort(tempmess, mist, altext), kru, dataRidic, lang, dump, detail, diagnosis, normFix);
                    }
                }
            }
            else
            {
                // For example, with two results and a non-empty caption, this writes three
                // BNORMAHEAD sections: one for each norm and one for the user messages.
                if (workscheduleDetail)
                {
                    foreach (AetrResult ar in aetr)
                    {
                        AddBlock(r906.BNORMAHEAD);
                        SetValue(r906.ResNorBlockHead, r906.LINE2, ar.Norma.Description);
                        r906.WriteMessNew(this, rXXX.Sort(rXXX.AddResultMess(ar.Messages, kru.CAS_OD, kru.CAS_DO, detail, xtremes, diagnosis, onlyOver), mist, altext), kru, dataRidic, lang, dump, detail, diagnosis, normFix);
                    }

                    if (head.Length > 0)
                    {
                        AddBlock(r906.BNORMAHEAD);
                        SetValue(r906.ResNorBlockHead, r906.LINE2, head);
                        AetrMessages tempmess = new AetrMessages();
                        rXXX.AddUserMess(tempmess, dataRidic.Aetr.UserMessages, kru.CAS_OD, kru.CAS_DO, rXXX.GetBool(kru, r906.NorFixTimeIndent), rXXX.GetBool(kru, r906.MapUpdateTimeIndent));
                        var sortedMessages = rXXX.Sort(tempmess, mist, altext);
                        r906.WriteMessNew(this, sortedMessages, kru, dataRidic, lang, dump, detail, diagnosis, normFix);
                    }
                }
                else
                {
                    // Messages from every result are copied into one collection so the user
                    // messages and a single sort cover them all.
                    var mergedMessages = new AetrMessages();

                    foreach (AetrResult ar in aetr)
                    {

                        foreach (AetrMessage m in rXXX.AddResultMess(ar.Messages, kru.CAS_OD, kru.CAS_DO, detail, xtremes, diagnosis, onlyOver))
                        {
                            mergedMessages.Add(m);
                        }
                    }
                    rXXX.AddUserMess(mergedMessages, dataRidic.Aetr.UserMessages, kru.CAS_OD, kru.CAS_DO, rXXX.GetBool(kru, r906.NorFixTimeIndent), rXXX.GetBool(kru, r906.MapUpdateTimeIndent));


                    var sortedMessages = rXXX.Sort(mergedMessages, mist, altext);
                    r906.WriteMessNew(this, sortedMessages, kru, dataRidic, lang, dump, detail, diagnosis, normFix);
                }
            }

            // The optional sections that follow appear only when their Params value is non-empty;
            // an empty value leaves them out.
            if (kru.Params.GetString(r906.FixNauture) != string.Empty)
            {
                r906.UpdateFixs(this, kru, dataRidic, dump);
            }

            if (kru.Params.GetString(r906.Diagnostika) != string.Empty)
            {
                AddBlock(r906.BPUV);
                r9XX.SetValue(this, kru, [r906.SatelitInfo, r906.FaultInfo]);
            }

            if (kru.Params.GetString(r906.NorTime) != string.Empty)
            {
                AddBlock(r906.BRECONSTRUCT);
                r9XX.SetValue(this, kru, r906.IndoorWifiInfo);
            }



            r9XX.UserSet(
                this
                ,
                kuzi
            );

            // Restores the language saved at the start of the pass.
            bbApp.Lng.LOC_CODE_CURRENT = culture;

        }

        public void SetImage(Bitmap img)
        {
            image = img;
        }

        /// <summary>
        /// Maps an image item name to a fixed image; names that match nothing return null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == r9XX.AlarmSatelit) return AlarmImages.Signal();
            if (name == r9XX.AlarmPUV) return AlarmImages.Pvu();
            if (name == r9XX.AlarmNavigace) return AlarmImages.GpsNok();
            if (name == r9XX.AlarmIndoor) return AlarmImages.Indoor();
            if (name == r9XX.AlarmOutdoor) return ReportImages.Outdoor();
            if (name == r906.ImageMS95) return ReportImages.Ms9514();
            // Any name of at least three characters that starts with r906.SPE carries a decimal
            // index after the prefix, e.g. SPE followed by "2" returns imgs[2], or null when imgs
            // holds no image at that index. A shorter name makes Remove(3) throw, and a
            // non-numeric suffix makes Convert.ToInt16 throw.
            if (name.Remove(3) == r906.SPE && Convert.ToInt16(name.Substring(3)) < imgs.Count) { return imgs[Convert.ToInt16(name.Substring(3))]; }

            return null;
        }

        /// <summary>
        /// Each condition is checked on its own without else, so an item matching several names
        /// runs every matching branch before the rebuild at the end.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == r9XX.button2)
            {

                this.DoReportEvent(r906XML.REPORT_PARAMS_CHANGED);

            }

            // For an item locked to the language list, its header value is stored as the report
            // language; XLANG stores an empty value, which makes UpdateReport keep the
            // application's language.
            if (item.LockID == r906.Langs)
            {
                r9XX.XLang(kru, ReportID + r906.Langs, this.GetValue(r906.BHEADERLINEA, item.Name, r906.LINE2));
            }

            if (item.Name == r906.XLANG)
            {
                r9XX.XLang(kru, ReportID + r906.Langs, string.Empty);
            }

            if (item.Name == r9XX.button)
            {
                DoReportEvent(r906XML.REPORT_EDIT_GRAPH);
            }

            if (item.Name == r9XX._alarm)
            {
                DoReportEvent(r906XML.EVENT_VZ);
            }

            // Raises the event and marks the car as changed, so the rebuild at the end reloads it
            // if one is loaded.
            if (item.Name == r906.SPZKVOZIDLA)
            {
                DoReportEvent(r906XML.REPORT_EXTERNAL_ARGUMENTS_CAR);

                carChanged = true;
            }

            if (item.Name == r906.SPZPRIVESU)
            {
                DoReportEvent(r906XML.REPORT_EXTERNAL_ARGUMENTS_TRAILER);

                trailerChanged = true;
            }

            // The item name is the Params key that rXXX.XCheck receives. These are the same keys
            // UpdateReport reads, so the change appears in the rebuild this click triggers.
            if (item.Name == r906.KomentareTG)
            {
                rXXX.XCheck(kru, item.Name);
            }

            if (item.Name == r906.EmptyItems)
            {
                rXXX.XCheck(kru, item.Name);
            }

            if (item.Name == r906.NorFix)
            {
                rXXX.XCheck(kru, item.Name);
            }

            if (item.Name == r906.Debug906)
            {
                rXXX.XCheck(kru, item.Name);
            }

            if (item.Name == r906.NorFixTimeIndent)
            {
                rXXX.XCheck(kru, item.Name);
            }

            if (item.Name == r906.MapUpdateTimeIndent)
            {
                rXXX.XCheck(kru, item.Name);
            }

            if (item.Name == r906.XTENDED906)
            {
                rXXX.XCheck(kru, item.Name);
            }

            if (item.Name == r906.FixNauture)
            {
                rXXX.XCheck(kru, item.Name);
            }

            if (item.Name == r906.NorTime)
            {
                rXXX.XCheck(kru, item.Name);
            }

            // Option1 and Option2 are written through rXXX.XCheck but are not read by
            // UpdateReport.
            if (item.Name == r906.Option1)
            {
                rXXX.XCheck(kru, item.Name);
            }

            if (item.Name == r906.AllowDay)
            {
                rXXX.XCheck(kru, item.Name);
            }

            if (item.Name == r906.Maps)
            {
                rXXX.XCheck(kru, item.Name);
            }

            if (item.Name == r906.Option2)
            {
                rXXX.XCheck(kru, item.Name);
            }

            if (item.Name == r906.Diagnostika)
            {
                rXXX.XCheck(kru, item.Name);
            }

            // Uses the zone list gathered in the last UpdateReport.
            if (item.LockID == r906.b.TimeZone)
            {

                rXXX.XTimeZone(kru, ReportID, zonelist);

            }

            if (item.Name == r9XX.BTNstored)
            {
                rXXX.XSet([r906.Stored], ref skipUpdate);
            }

            if (item.Name == r906.fgsMessages)
            {
                workscheduleDetail = !workscheduleDetail;
            }

            // The three description buttons pick which text Sort orders by through mist, and each
            // click also flips altext.
            if (item.Name == r906.fgsMessagesDesc)
            {
                mist = r906.StandardInfo;
                altext = !altext;
            }

            if (item.Name == r906.fgsMessagesLocalDesc)
            {
                mist = r906.ALT;

                altext = !altext;
            }

            if (item.Name == r906.fgsMessagesTextOnly)
            {
                mist = r906.LINE2;
                altext = !altext;
            }

            if (item.Name == r906.AreGroups)
            {
                rXXX.XGroupResult(ReportID, kru);
            }

            // The combo choices come from mainRes and aetr as the last UpdateReport left them.
            if (item.Name == r906.HodnoceniNorem)
            {
                r9XX.XCombo(kru, ReportID + r906.CBMainNormResult, rXXX.GetNormsList(ReportID, mainRes, aetr));
            }



            // The text database helpers update ok through ref, which decides whether the next
            // rebuild refreshes the user.
            if (item.Name == r906.StanovistePoTextDB)
            {
                rXXX.XTextDB(info, kuzi, item.Name, ref ok);
            }

            if (item.Name == r906.StanovisteKTextDB)
            {
                rXXX.XTextDB(info, kuzi, item.Name, ref ok);
            }

            if (item.Name == r906.DeleteStanovistePO)
            {
                r9XX.ItemDeleteDB(info, kuzi, r906.StanovistePoTextDB, ref ok);
            }

            if (item.Name == r906.DeleteStanovisteK)
            {
                r9XX.ItemDeleteDB(info, kuzi, r906.StanovisteKTextDB, ref ok);
            }


            if (item.Name == r906.EditOkoli)
            {
                rXXX.XTextDB(info, kuzi, r906.OkoliTextDB, ref ok);
            }

            if (item.Name == r906.DeleteOkoli)
            {
                r9XX.ItemDeleteDB(info, kuzi, r906.OkoliTextDB, ref ok);
            }

            if (item.Name == r906.CHL2TextDB)
            {
                rXXX.XTextDB(info, kuzi, r906.CHL2TextDB, ref ok);
            }


            if (item.Name == r906.IndoorWifiInfo)
            {
                rXXX.XText(kru, item.Name);
            }


            if (item.Name == r906.SatelitInfo || item.Name == r906.FaultInfo)
            {
                rXXX.XText(kru, item.Name);
            }

            // Help calls can set skipUpdate through ref to prevent the rebuild below.
            if (item.Name == r906.Pomoc)
            {
                rXXX.XHelp(r906.CZbeta1, ref skipUpdate);
            }

            if (item.Name == r906.gitlab)
            {
                rXXX.XHelp(item.Name, ref skipUpdate);
            }


            // Rebuilds the report unless a handler asked to skip, and resets the flag so the next
            // click rebuilds again.
            if (!skipUpdate)
            {
                UpdateReport();
            }
            else
            {
                skipUpdate = false;
            }

        }

        #endregion r906    
    }
}
