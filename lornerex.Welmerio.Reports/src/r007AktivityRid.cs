/*
 * Builds a printable driver activity report for one driver and one time range. The report lists
 * computed rule-based activity next to the activity recorded on the driver card, with card
 * insertions and removals, documents, day and norm headers, and optional messages. MakeReport
 * loads the driver, the driver's data and the database blocks for the range, then calls
 * UpdateReport. UpdateReport rebuilds every page from that loaded state, and ActiveItemClicked
 * calls it again after a parameter is changed. During a rebuild, insert and eject events are
 * collected into odoItems, and the computed activity items are then walked row by row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Design;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
namespace lornerex.Welmerio.Reports {
    /// <summary>
    /// Report fields are filled by MakeReport and read by every later rebuild, so UpdateReport and
    /// ActiveItemClicked need MakeReport to have run first.
    /// </summary>
    public class r007AktivityRid : milaBexReport {
        bbDBAppInfo appInfo;
        long idRidic;
        bbRIDIC ridic;
        bbDATABLOCK[] datablocks;
        /// <summary>
        /// Holds the driver's loaded data for casOd to casDo: card readouts, merged card blocks,
        /// computed results, norms and documents.
        /// </summary>
        bbDataIVRidic dataRidic = new bbDataIVRidic();
        /// <summary>
        /// These three flags are set again from the stored report parameters at the start of each
        /// rebuild, so their values do not carry over between rebuilds.
        /// </summary>
        bool utcTime;
        bool showMessages;
        bool showWarnings;
        TG_WAIT waitForm = new TG_WAIT();                 //okno pro storno
        bbDataIVRidic dataRidicExtra = new bbDataIVRidic();
        AetrResults aetrResults = new AetrResults();
        /// <summary>
        /// Insert and eject events from the database blocks and from the card blocks. The list is
        /// cleared at the start of each rebuild and sorted before the rows are printed.
        /// </summary>
        List<OdoItem> odoItems = new List<OdoItem>();
        /// <summary>
        /// Vehicle shown in each activity row. An insert event sets it, an eject event blanks it,
        /// and each rebuild resets it.
        /// </summary>
        string currentVehicle = string.Empty;
        /// <summary>
        /// The start and end of the range are set to the current time here and are overwritten by
        /// MakeReport from the report parameters.
        /// </summary>
        DateTime casDo = DateTime.Now;                 //konec rozsahu v utc
        DateTime casOd = DateTime.Now;                 //zacatek rozsahu v utc
        /// <summary>
        /// These lists are filled at the row where a computed activity ends and emptied after they
        /// are printed below that row.
        /// </summary>
        List<AetrMessage> messages = new List<AetrMessage>();
        List<AetrMessage> warnings = new List<AetrMessage>();
        public r007AktivityRid() { }
        /// <summary>
        /// This constructor loads the template at once. The parameterless one leaves Template unset
        /// until MakeReport calls AddLayout.
        /// </summary>
        public r007AktivityRid(bbLng lng)        { AddLayout(); }
        /// <summary>
        /// Reloads the template from resources and localizes it, so each call starts from a fresh
        /// layout.
        /// </summary>
        void AddLayout() {
            Template = bbReportItemDocument.LoadFromResource(ReportTemplates.ActivityReport());
            Template.Localize(GetType());
        }
        public override string ReportID { get { return Texts.ReportId(); } }
        public override string ReportName { get { return REPLNG.r007; } }
        public override string ReportDescription { get { return REPLNG.LOC_vykazy_ridice; } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpErr(); } }
        public override string[] WorkGroups { get { return new[] { Texts.WorkGroup1(), Texts.WorkGroup2(), Texts.WorkGroup3() }; } }
        public override Image ReportIcon { get { return ReportImages.ReportIcon(); } }
        /// <summary>
        /// MakeReport reads exactly these parameters: Info, CAS_OD, CAS_DO and ID_RIDICI.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams {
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
        /// Loads the data with one database commander, which is disposed before any layout work
        /// begins. The template is then reloaded and the report is built.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams) {
            appInfo = reportparams.Info;
            casOd = reportparams.CAS_OD;
            casDo = reportparams.CAS_DO;
            idRidic = reportparams.ID_RIDICI;
            using (bbDBCommander c = appInfo.Database.CreateCommander()) {
                ridic = bbRIDIC.LoadByID(c, reportparams.ID_RIDICI);
                dataRidic.Load(c, casOd, casDo, reportparams.ID_RIDICI, 0);
                // Only database blocks of the two listed block types are loaded; they become
                // insert and eject events in the rebuild.
                datablocks = bbDATABLOCK.LoadRidic(c, casOd, casDo, idRidic, 0, new[] { Texts.BlockType1(), Texts.BlockType2() });
            }
            AddLayout();
            UpdateReport();
        }

        /// <summary>
        /// The wait form is hidden even when the rebuild throws, so a failed rebuild does not leave
        /// it on screen.
        /// </summary>
        public void UpdateReport() {
            try {
                DoUpdateReport();
            }
            finally {
                waitForm.Hide();
            }
        }

        /// <summary>
        /// Clears the document and the per-rebuild state, then writes the header and parameter
        /// blocks. It collects insert and eject events, prints the norm that applies before the
        /// range, and then walks each norm interval, splitting the computed activity into rows at
        /// card-activity ends, document boundaries and odometer events.
        /// </summary>
        public void DoUpdateReport() {
            waitForm.StornoEnable();
            Pages.ClearDocument();
            odoItems.Clear();
            currentVehicle = string.Empty;
            //报表布局
            AddBlock(Texts.BlockHeader());
            rXXX.HeadService(this, appInfo, LicenseInfo.MULTILICENSE);
            SetValue(Texts.FieldPrint(), Texts.PropText(), appInfo.Uzivatel.STR_UZIVATEL);

            // The time zone choice is stored under ReportID plus a suffix. The resulting utcTime
            // flag is passed to every rXXX.DateFinal call below, so all printed dates follow it.
            if (REPParams.GetParam(ReportID + Texts.ParamUtc()) == Texts.ValueOn()) {
                utcTime = true;
                SetValue(Texts.FieldTimeZone(), Texts.PropText(), REPLNG.strUTCtime);
            }
            else {
                utcTime = false;
                SetValue(Texts.FieldTimeZone(), Texts.PropText(), REPLNG.strLOCALtime);
            }
            Fmt.SetReportInterval(this, casOd, casDo, utcTime);
            SetValue(Texts.FieldDriver(), Texts.PropText(), ridic.STR_RIDIC);
            SetValue(Texts.FieldCard(), Texts.PropText(), ridic.CISLOKARTY);
            AddBlock(Texts.BlockParams());
            // The messages and warnings switches are read the same way. Their fields show the on
            // value or an empty string.
            if (REPParams.GetParam(ReportID + Texts.Messages()) == Texts.ValueOn()) {
                showMessages = true;
                SetValue(Texts.FieldMessages(), Texts.PropText(), Texts.ValueOn());
            }
            else {
                showMessages = false;
                SetValue(Texts.FieldMessages(), Texts.PropText(), string.Empty);
            }
            if (REPParams.GetParam(ReportID + Texts.Warnings()) == Texts.ValueOn()) {
                showWarnings = true;
                SetValue(Texts.FieldWarnings(), Texts.PropText(), Texts.ValueOn());
            }
            else {
                showWarnings = false;
                SetValue(Texts.FieldWarnings(), Texts.PropText(), string.Empty);
            }
            AddBlock(Texts.BlockTableHeader());
            rXXX.FootService(this, appInfo);
            OdoItem lastBlock = new OdoItem();
            List<NormInterval> intervals = new List<NormInterval>();
            NormInterval startNorm = new NormInterval(DateTime.MinValue, casOd, string.Empty);
            string lastNorm = string.Empty;
            DateTime dayStart = casOd;
            //1、查询工作block，odo。
            foreach (bbDATABLOCK item in datablocks) {
                // Each database block yields two events: an insert at its start time with the
                // start odometer, and an eject at its end time with the end odometer.
                odoItems.Add(new OdoItem(item.TACHSTART, item.STR_VOZIDLO, item.CAS_OD, Texts.SourceDatabase(), Texts.TypeInsert()));
                odoItems.Add(new OdoItem(item.TACHKONEC, item.STR_VOZIDLO, item.CAS_DO, Texts.SourceDatabase(), Texts.TypeEject()));
            }
            
            //2、查询Odo（Aetr）
            //导入表现列表
            List<bbDigitachImportII> imports = new List<bbDigitachImportII>();
            //block列表
            List<bbDataIVDatablockII> blocks = new List<bbDataIVDatablockII>();
            // The blocks gathered below come from the merged card blocks, not from the import
            // objects. If there are no card readouts, the outer loop never runs and no card events
            // are produced.
            foreach (bbDataIVImport item in dataRidic.VycteniKaret.Items) {
                imports.Add(item.GetImport());
            }
            //分解数据块
            foreach (bbDigitachImportII item in imports) {
                foreach (bbDataIVDatablockII block in dataRidic.DatablocksII.Sloucene) {
                    // A block is kept only when it overlaps the range (it starts before casDo and
                    // ends after casOd), the card was inserted, and rXXX.FindItem finds no match
                    // for it among the blocks already kept.
                    if (block.CAS_OD < casDo && block.CAS_DO > casOd && block.KartaVlozena == true && rXXX.FindItem(block, blocks) == null) {
                        blocks.Add(block);
                    }
                }
            }
            // The card blocks are sorted so that the loop below can compare each block with the
            // one before it.
            blocks.Sort();
            lastBlock = new OdoItem();
            // lastBlock keeps the vehicle, end odometer and end time of the previous block, and
            // its pending eject. While lastBlock's Type is null, no block has been seen yet.
            foreach (bbDataIVDatablockII item in blocks) {
                if (lastBlock.Type != null) {
                    // Example: block A in vehicle X from 10:00 to 12:00 with odometer 100 to 150,
                    // followed by block B in X starting at 12:00 with odometer 150. The two join,
                    // so A's pending eject is dropped and only a crew insert is added at 12:00. If
                    // B were in vehicle Y, A's eject and B's insert would both be added instead.
                    if (lastBlock.Car == item.STR_Vozidlo && lastBlock.Odo == item.TACHSTART && lastBlock.Time == item.CAS_OD)
                        //相同块插入			
                        odoItems.Add(new OdoItem(lastBlock.Odo, lastBlock.Car, item.CAS_OD, Texts.SourceCard(), Texts.TypeInsertCrew()));
                    else 
                    {
                        //不同块插入
                        odoItems.Add(new OdoItem(lastBlock.Odo, lastBlock.Car, lastBlock.Time, Texts.SourceCard(), lastBlock.Type));
                        odoItems.Add(new OdoItem(item.TACHSTART, item.STR_Vozidlo, item.CAS_OD, Texts.SourceCard(), Texts.TypeInsert()));
                    }
                }
                else {
                    odoItems.Add(new OdoItem(item.TACHSTART, item.STR_Vozidlo, item.CAS_OD, Texts.SourceCard(), Texts.TypeInsert()));
                }

                // The pending eject now refers to the current block, and it is written only when
                // the next block does not continue this one.
                lastBlock.Car = item.STR_Vozidlo;
                lastBlock.Odo = item.TACHEND;
                lastBlock.Source = Texts.SourceCard();
                lastBlock.Time = item.CAS_DO;
                lastBlock.Type = Texts.TypeEject();
            }
            // The last block's pending eject has no following block to trigger it, so it is
            // written here.
            if (lastBlock.Type != null) {
                odoItems.Add(new OdoItem(lastBlock.Odo, lastBlock.Car, lastBlock.Time, Texts.SourceCard(), lastBlock.Type));
            }
            // Sorted so that the per-time lookups in the row loop see the events in the order
            // OdoItem defines.
            odoItems.Sort();
            //3、查询活动
            intervals = rXXX.GetNormInterval(casOd, casDo, dataRidic, Texts.NormGroup());
            startNorm = new NormInterval(DateTime.MinValue, casOd, string.Empty);
            // This loop finds the latest change in the named norm group that lies strictly before
            // casOd. Its time, name and description become the norm in force when the range opens.
            foreach (AetrNormySkupina item in dataRidic.Aetr.NormyRidice.Groups) {
                if (item.Group.Name == Texts.NormGroup()) {
                    foreach (AetrNormySkupinaZmena change in item.NormyMerged.Items) {
                        if (change.Cas < casOd && change.Cas > startNorm.CAS_OD) {
                            startNorm.CAS_OD = change.Cas;
                            startNorm.NormKod = change.Norma.Name;
                            startNorm.GROUP = change.Norma.Description;
                        }
                    }
                }
            }
            lastNorm = string.Empty;
            dayStart = casOd;
            // startNorm.CAS_OD still equals DateTime.MinValue when no change before the range was
            // found. In that case no opening norm header is printed and lastNorm stays empty.
            if (startNorm.CAS_OD != DateTime.MinValue) {
                AddBlock(Texts.Norm());
                SetValue(Texts.FieldDay(), Texts.PropText(), Fmt.DayName(rXXX.DateFinal(startNorm.CAS_OD, utcTime).DayOfWeek));
                SetValue(Texts.FieldDate(), Texts.PropText(), rXXX.DateFinal(startNorm.CAS_OD, utcTime).ToString(Texts.FormatDate()));
                SetValue(Texts.Norm(), Texts.PropText(), startNorm.GROUP);
                lastNorm = startNorm.GROUP;
            }
            AddBlock(Texts.BlockDay());
            SetValue(Texts.FieldDay(), Texts.PropText(), Fmt.DayName(rXXX.DateFinal(casOd, utcTime).DayOfWeek));
            SetValue(Texts.FieldDate(), Texts.PropText(), rXXX.DateFinal(casOd, utcTime).ToString(Texts.FormatDate()));
            // currentVehicle was reset at the start of the rebuild, so it is seeded here from the
            // card blocks at casOd.
            if (currentVehicle == string.Empty) 
                currentVehicle = rXXX.GetRZ(blocks, casOd);
            foreach (NormInterval item in intervals) {
                // An interval for which rXXX.GetActResult returns null is skipped entirely, with
                // no norm header and no rows.
                AetrResult rs = rXXX.GetActResult(item.NormKod, Texts.NormGroup(), dataRidic);
                if (rs != null) {
                    // A norm header is printed only when the interval's norm code differs from
                    // lastNorm, so consecutive intervals with the same norm share one header.
                    if (lastNorm != item.NormKod) {
                        AddBlock(Texts.Norm());
                        SetValue(Texts.FieldDay(), Texts.PropText(), Fmt.DayName(rXXX.DateFinal(item.CAS_OD, utcTime).DayOfWeek));
                        SetValue(Texts.FieldDate(), Texts.PropText(), rXXX.DateFinal(item.CAS_OD, utcTime).ToString(Texts.FormatDate()));
                        SetValue(Texts.Norm(), Texts.PropText(), rs.Norma.Description);
                        lastNorm = item.NormKod;
                    }
                    // resultItems holds the computed activity for this interval. items holds the
                    // card-recorded activity for the same span, and each row looks up its card
                    // counterpart there.
                    List<AetrItem> resultItems = rXXX.GetItem(item.CAS_OD, item.CAS_DO, rs.Items);
                    List<AetrItem> items = rXXX.GetItem(item.CAS_OD, item.CAS_DO, dataRidic.Aetr.ItemsFull);
                    bool noCardActivity = false;
                    DateTime time = DateTime.MinValue;
                    DateTime timeEnd = DateTime.MinValue;
                    bool cardRemoved = false;
                    //打印一个Item
                    foreach (AetrItem resultItem in resultItems) {
                        // Each computed item is clipped to the interval bounds through
                        // rXXX.GetHighDate and rXXX.GetLowDate when it extends past them, so no
                        // row is printed outside the interval.
                        if (resultItem.Time < item.CAS_OD) {
                            time = rXXX.GetHighDate(resultItem.Time, item.CAS_OD);
                        }
                        else {
                            time = resultItem.Time;
                        }
                        if (resultItem.TimeEnd > item.CAS_DO) {
                            timeEnd = rXXX.GetLowDate(item.CAS_DO, resultItem.TimeEnd);
                        }
                        else {
                            timeEnd = resultItem.TimeEnd;
                        }

                        // Each pass prints one row from time to rowEnd and then moves time up to
                        // rowEnd. One computed item can therefore span several rows whenever the
                        // card activity, a document or an odometer event changes inside it.
                        while (time < timeEnd) {
                            List<bbDOKLAD> list = rXXX.FindDoklads(time, dataRidic.Doklady.Items);
                            AetrItem cardItem = rXXX.FindItem(time, items);
                            // With no card activity at this time, the computed activity stands in
                            // for it. noCardActivity makes the card columns show NoValue.
                            if (cardItem == null) {
                                cardItem = resultItem;
                                noCardActivity = true;
                            }
                            else {
                                noCardActivity = false;
                            }
                            // The row ends where the clipped computed item or the matching card
                            // item ends, whichever rXXX.GetLowDate gives.
                            DateTime rowEnd = rXXX.GetLowDate(timeEnd, cardItem.TimeEnd);
                            if (rowEnd <= time)
                                continue;
                            // Documents that started before this moment and are returned by
                            // rXXX.FindDoklads are printed as still open, ahead of the row.
                            if (list.Count > 0) {
                                foreach (bbDOKLAD doklad in list) {
                                    if (doklad.CAS_OD < time) {
                                        AddBlock(Texts.BlockDocumentOpen());
                                        SetValue(Texts.FieldDocumentFrom(), Texts.PropText(), rXXX.DateFinal(doklad.CAS_OD, utcTime).ToString(Texts.FormatDate()));
                                        SetValue(Texts.FieldType(), Texts.PropText(), doklad.TYP_STR);
                                        SetValue(Texts.FieldDocumentTo(), Texts.PropText(), rXXX.DateFinal(doklad.CAS_DO, utcTime).ToString(Texts.FormatDate()));
                                    }
                                }
                            }
                            // Eject events at this moment are printed before the day header and
                            // insert events after it, so a removal appears on the earlier day and
                            // an insertion on the new one.
                            List<OdoItem> odoItemsAtTime = rXXX.FindItemsByTime(odoItems, time);
                            if (odoItemsAtTime.Count > 0) {
                                foreach (OdoItem odoItem in odoItemsAtTime) {
                                    if (odoItem.Type == Texts.TypeEject()) {
                                        AddBlock(Texts.BlockCard());
                                        SetValue(Texts.FieldCardTime(), Texts.PropText(), rXXX.DateFinal(odoItem.Time, utcTime).ToString(Texts.FormatDate()));
                                        SetValue(Texts.FieldVehicle(), Texts.PropText(), odoItem.Car);
                                        SetValue(Texts.FieldOdometer(), Texts.PropText(), odoItem.Odo + Texts.KmSuffix());
                                        // After a removal, the vehicle column stays blank and
                                        // cardRemoved marks the card activity as unknown until the next
                                        // insertion.
                                        currentVehicle = string.Empty;
                                        cardRemoved = true;
                                        if (odoItem.Source == Texts.SourceDatabase()) {
                                            // An eject from the database is labelled as a wheel
                                            // removal, and one from the card as a card removal.
                                            SetValue(Texts.FieldType(), Texts.PropText(), REPLNG.vyjmutikolecka);
                                        }
                                        else {
                                            SetValue(Texts.FieldType(), Texts.PropText(), REPLNG.vyjmutikarty);
                                        }
                                    }
                                }
                            }
                            // A day header is added only when the shown day of year changes from
                            // the last header.
                            if (rXXX.DateFinal(time, utcTime).DayOfYear != rXXX.DateFinal(dayStart, utcTime).DayOfYear) {
                                AddBlock(Texts.BlockDay());
                                SetValue(Texts.FieldDay(), Texts.PropText(), Fmt.DayName(rXXX.DateFinal(time, utcTime).DayOfWeek));
                                SetValue(Texts.FieldDate(), Texts.PropText(), rXXX.DateFinal(time, utcTime).ToString(Texts.FormatDate()));
                                // dayStart moves only when a new day header is printed. The next
                                // comparison is therefore against the last header, not against the
                                // previous row.
                                dayStart = time;
                            }
                            if (odoItemsAtTime.Count > 0) {
                                foreach (OdoItem odoItem in odoItemsAtTime) {
                                    if (odoItem.Type == Texts.TypeInsert()) {
                                        AddBlock(Texts.BlockCard());
                                        SetValue(Texts.FieldCardTime(), Texts.PropText(), rXXX.DateFinal(odoItem.Time, utcTime).ToString(Texts.FormatDate()));
                                        SetValue(Texts.FieldOdometer(), Texts.PropText(), odoItem.Odo + Texts.KmSuffix());
                                        SetValue(Texts.FieldVehicle(), Texts.PropText(), odoItem.Car);
                                        // The inserted vehicle is shown in the following rows. The
                                        // card activity stops being marked unknown because of a
                                        // removal.
                                        currentVehicle = odoItem.Car;
                                        cardRemoved = false;
                                        if (odoItem.Source == Texts.SourceDatabase()) {
                                            SetValue(Texts.FieldType(), Texts.PropText(), REPLNG.vlozenikolecka);
                                        }
                                        else {
                                            SetValue(Texts.FieldType(), Texts.PropText(), REPLNG.vlozenikarty);
                                        }
                                    }
                                }
                            }
                            if (list.Count > 0) {
                                foreach (bbDOKLAD doklad in list) {
                                    // A document that starts exactly at this moment is printed as
                                    // a point block when its start equals its end, and as an
                                    // interval block otherwise.
                                    if (doklad.CAS_OD == time) {
                                        if (doklad.CAS_OD == doklad.CAS_DO) {
                                            AddBlock(Texts.BlockDocumentPoint());
                                        }
                                        else {
                                            AddBlock(Texts.BlockDocumentInterval());
                                        }
                                        SetValue(Texts.FieldDocumentFrom(), Texts.PropText(), rXXX.DateFinal(doklad.CAS_OD, utcTime).ToString(Texts.FormatDate()));
                                        SetValue(Texts.FieldType(), Texts.PropText(), doklad.TYP_STR);
                                        SetValue(Texts.FieldDocumentTo(), Texts.PropText(), rXXX.DateFinal(doklad.CAS_DO, utcTime).ToString(Texts.FormatDate()));
                                    }
                                }
                            }
                            // A nearby document can cut the row short. Example: the row runs from
                            // 08:00 to 10:00 and a document runs from 09:00 to 09:30; then cas is
                            // 09:00, endCandidate is 09:30, and rowEnd becomes rXXX.GetLowDate of
                            // the two. Document bounds outside the row leave cas or endCandidate
                            // at the old rowEnd.
                            bbDOKLAD nearDoklad = rXXX.GetNearDoklad(time, rowEnd, dataRidic.Doklady.Items);
                            if (nearDoklad != null) {
                                DateTime cas = rowEnd;
                                DateTime endCandidate = rowEnd;
                                if (nearDoklad.CAS_OD > time && nearDoklad.CAS_OD < rowEnd) {
                                    cas = nearDoklad.CAS_OD;
                                }
                                if (nearDoklad.CAS_DO > time && nearDoklad.CAS_DO < rowEnd) {
                                    endCandidate = nearDoklad.CAS_DO;
                                }
                                rowEnd = rXXX.GetLowDate(cas, endCandidate);
                            }
                            //最近的odo 时间作为源
                            OdoItem nextOdo = rXXX.FindNextItem(odoItems, time);
                            if (nextOdo != null) {
                                rowEnd = rXXX.GetLowDate(rowEnd, nextOdo.Time);
                            }

                            AddBlock(Texts.BlockActivity());
                            // Every row starts with its time columns set to the empty value.
                            // Start, end and length are filled in only on the rows where the
                            // computed or card item actually begins or ends.
                            SetValue(Texts.FieldActivityVehicle(), Texts.PropText(), currentVehicle);
                            SetValue(Texts.FieldStart(), Texts.PropText(), Texts.EmptyValue());
                            SetValue(Texts.FieldEnd(), Texts.PropText(), Texts.EmptyValue());
                            SetValue(Texts.FieldLength(), Texts.PropText(), Texts.EmptyValue());
                            SetValue(Texts.FieldCardStart(), Texts.PropText(), Texts.EmptyValue());
                            SetValue(Texts.FieldCardEnd(), Texts.PropText(), Texts.EmptyValue());
                            SetValue(Texts.FieldCardLength(), Texts.PropText(), Texts.EmptyValue());
                            SetValue(Texts.FieldActivity(), Texts.PropText(), Fmt.TypCinnosti(resultItem.Typ));
                            SetValue(Texts.FieldActivityIcon(), Texts.PropImage(), resultItem.Typ);
                            SetValue(Texts.FieldCrewIcon(), Texts.PropImage(), Fmt.GetIconcrew(resultItem.Osadka));
                            SetValue(Texts.FieldResult(), Texts.PropText(), Fmt.TypCinnosti(resultItem.Typ));
                            SetValue(Texts.FieldResult(), Texts.PropBackColor(), Colors.ActivityToColor(resultItem.Typ));
                            // An activity of the second type that falls inside the result's TODS
                            // intervals overrides the colour and text set on the line above.
                            if (resultItem.Typ == Texts.ActivityType2() && rs.TODS.InsideIntervals(time)) {
                                SetValue(Texts.FieldResult(), Texts.PropBackColor(), Color.CornflowerBlue);
                                SetValue(Texts.FieldResult(), Texts.PropText(), REPLNG.TOD);
                            }
                            // The card columns are filled only when real card activity was found.
                            // The manual icon then replaces the crew icon, and an unknown item or
                            // a removed card replaces the activity icon and text with the warning.
                            if (!noCardActivity) {
                                SetValue(Texts.FieldCardActivityIcon(), Texts.PropImage(), cardItem.Typ);
                                SetValue(Texts.FieldCardCrewIcon(), Texts.PropImage(), Fmt.GetIconcrew(cardItem.Osadka));
                                SetValue(Texts.FieldCardActivity(), Texts.PropText(), Fmt.TypCinnosti(cardItem.Typ));
                                if (cardItem.Manual) {
                                    SetValue(Texts.FieldCardCrewIcon(), Texts.PropImage(), Texts.IconManual());
                                }
                                if (cardItem.Unknown || cardRemoved) {
                                    SetValue(Texts.FieldCardActivityIcon(), Texts.PropImage(), Texts.IconWarning());
                                    SetValue(Texts.FieldCardActivity(), Texts.PropText(), REPLNG.UNK);
                                }
                            }
                            // A start time is shown only on the first row of a split item. The end
                            // time and the length are shown only on the row whose rowEnd reaches
                            // the item's end.
                            if (time == resultItem.Time) {
                                SetValue(Texts.FieldStart(), Texts.PropText(), rXXX.DateFinal(resultItem.Time, utcTime).ToString(Texts.FormatTime()));
                            }
                            if (time == cardItem.Time && !noCardActivity) {
                                SetValue(Texts.FieldCardStart(), Texts.PropText(), rXXX.DateFinal(cardItem.Time, utcTime).ToString(Texts.FormatTime()));
                            }
                            if (rowEnd == resultItem.TimeEnd) {
                                SetValue(Texts.FieldEnd(), Texts.PropText(), rXXX.DateFinal(resultItem.TimeEnd, utcTime).ToString(Texts.FormatTime()));
                                SetValue(Texts.FieldLength(), Texts.PropText(), resultItem.TimeLength.ToString());
                                // The message lists are filled for the whole computed item, only
                                // on its final row, so each message is printed once per item.
                                if (showMessages) {
                                    messages = r9XX.GetMessages(rs.Messages.GetMessages(resultItem.Time, resultItem.TimeEnd), AetrMessage.AetrMessageType.Warning);
                                }
                                if (showWarnings) {
                                    warnings = r9XX.GetMessages(rs.Messages.GetMessages(resultItem.Time, resultItem.TimeEnd), AetrMessage.AetrMessageType.work);
                                }
                            }
                            if (rowEnd == cardItem.TimeEnd && !noCardActivity) {
                                SetValue(Texts.FieldCardEnd(), Texts.PropText(), rXXX.DateFinal(cardItem.TimeEnd, utcTime).ToString(Texts.FormatTime()));
                                SetValue(Texts.FieldCardLength(), Texts.PropText(), cardItem.TimeLength.ToString());
                            }
                            // When no card activity was found, all three card time columns show
                            // the no-value text instead of being left empty.
                            if (noCardActivity) {
                                SetValue(Texts.FieldCardStart(), Texts.PropText(), Texts.NoValue());
                                SetValue(Texts.FieldCardEnd(), Texts.PropText(), Texts.NoValue());
                                SetValue(Texts.FieldCardLength(), Texts.PropText(), Texts.NoValue());
                            }
                            // Warnings, then messages, are printed as separate blocks after the
                            // row and are then cleared, so they do not appear again under later
                            // rows.
                            if (warnings.Count > 0) {
                                foreach (AetrMessage warning in warnings) {
                                    AddBlock(Texts.Warnings());
                                    SetValue(Texts.FieldMessageText(), Texts.PropText(), warning.Text + Texts.MsgLaw() + warning.Zakon + Texts.MsgFrom() + rXXX.DateFinal(warning.CAS_OD, utcTime).ToShortDateString() + Texts.MsgAt() + rXXX.DateFinal(warning.CAS_OD, utcTime).ToShortTimeString() + Texts.MsgTo() + rXXX.DateFinal(warning.CAS_DO, utcTime).ToShortDateString() + Texts.MsgAt() + rXXX.DateFinal(warning.CAS_DO, utcTime).ToShortTimeString() + Texts.MsgEnd());
                                }
                                warnings.Clear();
                            }
                            if (messages.Count > 0) {
                                foreach (AetrMessage message in messages) {
                                    AddBlock(Texts.Messages());
                                    SetValue(Texts.FieldMessageText(), Texts.PropText(), message.Text + Texts.MsgLaw() + message.Zakon + Texts.MsgFrom() + rXXX.DateFinal(message.CAS_OD, utcTime).ToShortDateString() + Texts.MsgAt() + rXXX.DateFinal(message.CAS_OD, utcTime).ToShortTimeString() + Texts.MsgTo() + rXXX.DateFinal(message.CAS_DO, utcTime).ToShortDateString() + Texts.MsgAt() + rXXX.DateFinal(message.CAS_DO, utcTime).ToShortTimeString() + Texts.MsgEnd());
                                }
                                messages.Clear();
                            }
                            // The next row starts where this one ended.
                            time = rowEnd;
                        }
                    }
                }
            }
        }
        //显示ACT图片    
        public override Image GetImage(string name) {
            if (name == Texts.IconKey01())
                return ReportImages.Image01();
            if (name == Texts.IconKey02())
                return ReportImages.Image02();
            if (name == Texts.IconKey03())
                return ReportImages.Image03();
            if (name == Texts.ActivityType1())
                return ReportImages.Activity();
            if (name == Texts.ActivityType2())
                return ReportImages.Activity();
            if (name == Texts.ActivityType3())
                return ReportImages.Activity();
            if (name == Texts.IconWarning())
                return ReportImages.Warning();
            if (name == Texts.IconManual())
                return ReportImages.Manual();
            if (name == Texts.IconKey09())
                return ReportImages.Image09();
            if (name == Texts.IconKey10())
                return ReportImages.Image10();
            if (name == Texts.IconKey11())
                return ReportImages.Image11();
            if (name == Texts.IconKey12())
                return ReportImages.Image12();
            if (name == Texts.IconKey13())
                return ReportImages.Image13();
            if (name == Texts.IconKey14())
                return ReportImages.Image14();
            if (name == Texts.IconKey15())
                return ReportImages.Image15();
            if (name == Texts.IconKey16())
                return ReportImages.Image16();
            if (name == Texts.IconKey17())
                return ReportImages.Image17();
            if (name == Texts.IconKey18())
                return ReportImages.Image18();
            if (name == Texts.IconKey19())
                return ReportImages.Image13();
            return null;
        }

        /// <summary>
        /// Opens the editor for the clicked item's parameter: the driver, the time zone, or the
        /// messages and warnings switches. It then rebuilds the report from the data already
        /// loaded, for any clicked item.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams) {
            if (item.Name == Texts.ItemDriver()) {
                ReportDialogs.XRidic(appInfo, item.Name);
            }

            if (item.Name == Texts.FieldTimeZone()) {
                r9XX.XComboUTC(appInfo, ReportID);
            }
            if (item.Name == Texts.FieldMessages()) {
                ReportHelper.SelectComboParam(appInfo, item.Name);
            }
            if (item.Name == Texts.FieldWarnings()) {
                ReportHelper.SelectComboParam(appInfo, item.Name);
            }

            UpdateReport();
        }
}

}
