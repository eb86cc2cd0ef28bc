/*
 * Builds a report of a driver's changes between states. UpdateReport walks the driver's state
 * records in time order and turns each change of code into an interval within the control period.
 * It lists each such interval with the stored messages of one type that fall near it. MakeReport
 * takes the parameters, loads the template and user settings, runs one-time text setup, then calls
 * UpdateReport; the fields it fills are read by the other methods. ActiveItemClicked routes clicks
 * to editing helpers, to AddMessage, which stores a message for an interval, or to Jams, which
 * deletes one, then rebuilds unless a print was just requested. Interval and message times travel
 * between rendered items and these handlers as text in each item's lock ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using lornerex.App;
using lornerex.Calc;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports.Properties;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report page driven through the milaBexReport overrides. MakeReport must run before
    /// UpdateReport or any click handler, since they dereference the fields it assigns.
    /// </summary>
    public class r1051StateBorder : milaBexReport
    {
        private List<StatePD> states = new List<StatePD>();
        /// <summary>
        /// Bounds of the control period, copied from kontrolaRidici at the start of each
        /// UpdateReport. A state change is kept only if its gap starts before to and ends after
        /// from.
        /// </summary>
        private DateTime from = DateTime.MinValue;
        private DateTime to = DateTime.MinValue;
        private List<Digitach.ValbevoPlaceRecord> placeRecords = new List<Digitach.ValbevoPlaceRecord>();
        private List<Digitach.ValbevoPlaceRecord_G2> placeRecordsG2 = new List<Digitach.ValbevoPlaceRecord_G2>();
        /// <summary>
        /// State-change intervals found by the last UpdateReport; cleared and refilled on every
        /// rebuild.
        /// </summary>
        private List<NormInterval> intervals = new List<NormInterval>();

        public r1051StateBorder()
        {

        }

        /// <summary>
        /// Loads the template at construction; MakeReport loads it again, so a report built with
        /// the parameterless constructor gets its template there.
        /// </summary>
        public r1051StateBorder(bbLng lng)
        {
            Resind();
        }

        private void Resind()
        {
            // Loads the layout stored as a resource for this type and localizes it; called on
            // every MakeReport so each run starts from a fresh template.
            this.Template = bbReportItemDocument.LoadFromResource(typeof(r1051StateBorder));
            this.Template.Localize(this.GetType());
        }

        public override string ReportID
        {
            get { return Str.ReportId(); }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.r049StateBorder;
            }
        }

        public override string ReportDescription
        {
            get { return String.Empty; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpOther();
            }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[] { Str.WorkGroup() };
            }
        }

        public override Image ReportIcon
        {
            get
            {
                return Resources.r1051StateBorder;
            }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // The four parameter kinds MakeReport reads into info, kontrola, kontrolaRidici
                // and dataRidic; each is dereferenced without a null check, so all must be
                // supplied.
                return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic };
            }
        }

        private bbDBAppInfo info;
        private bbKONTROLA kontrola;
        private bbKONTROLARIDICI kontrolaRidici;
        private bbDataIVRidic dataRidic;
        private bbKONTROLAUZIVATEL user;
        /// <summary>
        /// changed is passed by ref to the text, delete and checkbox helpers; when set, the next
        /// UpdateReport calls r9XX.UpdateUser before rendering.
        /// </summary>
        private bool changed; private object[] args;
        /// <summary>
        /// Set through rXXX.XSet on a print click and cleared at the end of ActiveItemClicked.
        /// </summary>
        private bool printing;
        /// <summary>
        /// Whether times are shown in UTC; re-read from the driver's Params on every rebuild and
        /// passed to each DateFinal call.
        /// </summary>
        private bool utc;

        public override void MakeReport(milaBexReportParams reportparams)
        {
            //parametry
            info = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrolaRidici = reportparams.KontrolaRidici;
            dataRidic = reportparams.DataDriver;

            //inicializace
            Resind();

            // The user record is loaded before the first-time setup below, which needs it.
            using (bbDBCommander c = info.Database.CreateCommander())
            {
                user = r9XX.LoadUser(c, kontrola);
            }

            // First-time setup runs only while this report's init key is empty in the driver's
            // Params; setting it to the on flag afterwards makes later calls skip it.
            if (kontrolaRidici.Params.GetString(ReportID + Str.InitKeySuffix()) == String.Empty)
            {
                r9XX.FirstInitText(info, kontrola, user, new string[] { Str.NoteItem(), Str.UserTextItem(), Str.FirstTextItem(), Str.SecondTextItem(), ReportID + Str.CheckSuffix() }, ref changed);
                kontrolaRidici.Params.SetString(ReportID + Str.InitKeySuffix(), Str.FlagOn());
            }

            UpdateReport();
        }

        public void UpdateReport()
        {
            // Clears pages and lists so a rebuild does not add to the previous output.
            this.Pages.ClearDocument();
            states.Clear();
            intervals.Clear();
            from = kontrolaRidici.CAS_OD;
            to = kontrolaRidici.CAS_DO;

            // Settings changed by a click handler are written back before they are used below.
            if (changed)
            {
                r9XX.UpdateUser(info, ref user, ref changed);
            }

            //ZJISTI JAKE HLAVICE PR O TISK PROTOKOLU
            if (GlobalApp.ShowProtocolNote())
            {
                AddBlock(Str.HeaderBlock());

                // A non-empty note is shown in black after its prefix; an empty one keeps the item
                // in the layout with placeholder text drawn in white.
                if (rXXX.GetString(kontrolaRidici, ReportID + Str.ProtocolNoteSuffix()) != String.Empty)
                {
                    this.SetValue(ReportID + Str.ProtocolNoteSuffix(), Str.ColorProperty(), Color.Black);
                    this.SetValue(ReportID + Str.ProtocolNoteSuffix(), Str.TextProperty(), Str.ProtocolNotePrefix() + rXXX.GetString(kontrolaRidici, ReportID + Str.ProtocolNoteSuffix()));
                }
                else
                {
                    this.SetValue(ReportID + Str.ProtocolNoteSuffix(), Str.ColorProperty(), Color.White);
                    this.SetValue(ReportID + Str.ProtocolNoteSuffix(), Str.TextProperty(), Str.EmptyProtocolNote());
                }
            }
            else
            {
                AddBlock(Str.PlainHeaderBlock());
            }

            //nastavovani
            SetValue(Str.CjItem(), Str.TextProperty(), kontrola.CJ);
            r9XX.SetValue(this, user, Str.UserTextItem());
            r9XX.UserSet(this, user);
            this.SetValue(Str.CompanyItem(), Str.TextProperty(), kontrola.FRM_NAZEV);

            if (kontrolaRidici != null)
            {
                this.SetValue(Str.DriverItem(), Str.TextProperty(), kontrolaRidici.STR_RIDIC);
                this.SetValue(Str.CardNumberItem(), Str.TextProperty(), kontrolaRidici.CISLOKARTY);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { Str.DriverItem(), Str.CardNumberItem() });
            }

            // The UTC choice is stored per report ID in the driver's Params and also labels the
            // time-zone item.
            if (kontrolaRidici.Params.GetString(ReportID + Str.UtcKeySuffix()) == Str.FlagOn())
            {
                utc = true;
                this.SetValue(Str.TimeZoneItem(), Str.TextProperty(), REPLNG.strUTCtime);
            }
            else
            {
                utc = false;
                this.SetValue(Str.TimeZoneItem(), Str.TextProperty(), REPLNG.strLOCALtime);
            }

            // The period is printed with the same utc choice used for the table times.
            Fmt.SetReportInterval(this, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO, utc);
            rXXX.SetValue(this, user, ReportID + Str.CheckSuffix());

            this.AddBlock(Str.TableHeadBlock());
            rXXX.FootService(this, info);

            // Without any state records, only the no-data block follows the table head.
            if (dataRidic.Staty.Items.Count > 0)
            {
                // begin holds the end of the current run of records sharing one brush code, and
                // brush holds that code. Example: records X 1:00–2:00, X 2:00–3:00, Y 3:30–4:00
                // give begin 3:00 after the second record; on the third, the change X to Y yields
                // an interval 3:00–3:30 from X to Y, after which begin becomes 4:00 and brush Y.
                DateTime begin = dataRidic.Staty.Items[0].End;
                string brush = dataRidic.Staty.Items[0].Brush.ToString();

                for (int i = 1; i < dataRidic.Staty.Items.Count; i++)
                {
                    if (dataRidic.Staty.Items[i].Brush != brush)
                    {
                        // A change is kept only when rXXX.IsNb returns false for the pair and the
                        // gap overlaps the control period, starting before to and ending after
                        // from.
                        if (!rXXX.IsNb(brush, dataRidic.Staty.Items[i].Brush) && begin < to && dataRidic.Staty.Items[i].Begin > from)
                        {
                            intervals.Add(new NormInterval(begin, dataRidic.Staty.Items[i].Begin, brush, dataRidic.Staty.Items[i].Brush));
                        }

                        // Whether or not the change was kept, the new run starts from this record,
                        // so the next gap is measured from its end.
                        begin = dataRidic.Staty.Items[i].End;
                        brush = dataRidic.Staty.Items[i].Brush;
                    }
                    else
                    {
                        begin = dataRidic.Staty.Items[i].End;
                    }
                }

                // When no change was kept, the no-crossing block replaces the table rows.
                if (intervals.Count > 0)
                {
                    // User messages of type n_165_msg_NebylVlozenSymbolZemeDigi are collected
                    // once, before the interval loop.
                    List<AetrMessage> askey = new List<AetrMessage>();
                    foreach (AetrMessage item in dataRidic.Aetr.UserMessages)
                    {
                        if (item.GetType() == typeof(n_165_msg_NebylVlozenSymbolZemeDigi)) askey.Add(item);
                    }

                    foreach (NormInterval item in intervals)
                    {
                        // Messages are matched in a window widened by 10 minutes on each side; an
                        // interval 3:00–3:30 takes those rXXX.GetMessInInterval finds between 2:50
                        // and 3:40.
                        List<AetrMessage> zmteaz = rXXX.GetMessInInterval(askey, item.CAS_OD.AddMinutes(-10), item.CAS_DO.AddMinutes(10));
                        AddBlock(Str.IntervalBlock());
                        SetValue(Str.BeginItem(), Str.TextProperty(), rXXX.DateFinal(item.CAS_OD, utc).ToString());

                        // GROUP is shown as the state left and NormKod as the state entered; the
                        // code returned by Str.RestOfWorldCode gets its own text instead of a
                        // state name.
                        if (item.GROUP == Str.RestOfWorldCode())
                        {
                            SetValue(Str.StateFromItem(), Str.TextProperty(), REPLNG.Zbyteksveta);
                        }
                        else
                        {
                            SetValue(Str.StateFromItem(), Str.TextProperty(), bbSTAT.STR_STAT(item.GROUP));
                        }

                        SetValue(Str.EndItem(), Str.TextProperty(), rXXX.DateFinal(item.CAS_DO, utc).ToString());

                        if (item.NormKod == Str.RestOfWorldCode())
                        {
                            SetValue(Str.StateToItem(), Str.TextProperty(), REPLNG.Zbyteksveta);
                        }
                        else
                        {
                            SetValue(Str.StateToItem(), Str.TextProperty(), bbSTAT.STR_STAT(item.NormKod));
                        }

                        // The add button carries the interval widened by one minute on each side
                        // as date and time text; AddMessage reads both bounds back from this lock
                        // ID.
                        SetValue(Str.AddMessageItem(), Str.LockIdProperty(), item.CAS_OD.AddMinutes(-1).ToShortDateString() + Str.DateTimeSeparator() + item.CAS_OD.AddMinutes(-1).ToShortTimeString() + Str.RangeSeparator() + item.CAS_DO.AddMinutes(1).ToShortDateString() + Str.DateTimeSeparator() + item.CAS_DO.AddMinutes(1).ToShortTimeString());

                        // With matching messages the add button is hidden and each message gets
                        // its own block with a delete button; otherwise the button is shown.
                        if (zmteaz.Count > 0)
                        {
                            SetValue(Str.AddMessageItem(), Str.VisibleProperty(), false);
                            foreach (AetrMessage itemr in zmteaz)
                            {
                                AddBlock(Str.MessageBlock());
                                // Displayed times go through DateFinal with the utc choice, while
                                // the delete button's lock ID holds the unconverted times that
                                // Jams parses back.
                                SetValue(Str.BeginItem(), Str.TextProperty(), rXXX.DateFinal(itemr.CAS_OD, utc).ToShortDateString() + Str.DateTimeSeparator() + rXXX.DateFinal(itemr.CAS_OD, utc).ToShortTimeString());
                                SetValue(Str.EndItem(), Str.TextProperty(), rXXX.DateFinal(itemr.CAS_DO, utc).ToShortDateString() + Str.DateTimeSeparator() + rXXX.DateFinal(itemr.CAS_DO, utc).ToShortTimeString());
                                SetValue(Str.RuleItem(), Str.TextProperty(), itemr.ZakonClanekOdstavecPoruseni);
                                SetValue(Str.DeleteMessageItem(), Str.LockIdProperty(), itemr.CAS_OD.ToShortDateString() + Str.DateTimeSeparator() + itemr.CAS_OD.ToShortTimeString() + Str.RangeSeparator() + itemr.CAS_DO.ToShortDateString() + Str.DateTimeSeparator() + itemr.CAS_DO.ToShortTimeString());
                            }
                            AddBlock(Str.IntervalEndBlock());
                        }
                        else
                        {
                            SetValue(Str.AddMessageItem(), Str.VisibleProperty(), true);
                            SetValue(Str.AddMessageItem(), Str.LockIdProperty(), item.CAS_OD.AddMinutes(-1).ToShortDateString() + Str.DateTimeSeparator() + item.CAS_OD.AddMinutes(-1).ToShortTimeString() + Str.RangeSeparator() + item.CAS_DO.AddMinutes(1).ToShortDateString() + Str.DateTimeSeparator() + item.CAS_DO.AddMinutes(1).ToShortTimeString());
                            AddBlock(Str.IntervalEndBlock());
                        }
                    }
                }
                else
                {
                    AddBlock(Str.NoCrossingBlock());
                }
            }
            else
            {
                AddBlock(Str.NoDataBlock());
            }

            r9XX.UserSet(this, user);
        }

        public override Image GetImage(string name)
        {
            // Only the stamp image is served; any other name gets null.
            if (name == Str.StampImage()) return Resources.r108StateBorder;

            return null;
        }

        /// <summary>
        /// Removes the stored message behind a delete button: it parses the times from the lock ID,
        /// finds the in-memory message of type n_165_msg_NebylVlozenSymbolZemeDigi for them,
        /// deletes the database record with the same text and times, reloads driver data and raises
        /// a refresh event.
        /// </summary>
        private void Jams(bbReportItem item)
        {
            NormInterval c = new NormInterval(DateTime.MinValue, DateTime.MinValue, String.Empty);

            // The lock ID is split into sections by ';' and ','; every part containing the range
            // separator sets both bounds, so the last such part wins. The text before the first
            // '-' becomes the start and the text after it the end.
            string[] sections = item.LockID.Split(';');
            foreach (string section in sections)
            {
                string[] parts = section.Split(',');
                foreach (string part in parts)
                {
                    if (part.Trim().Contains(Str.RangeSeparator()))
                    {
                        c.CAS_OD = Fmt.ConvertStringToDate(part.Remove(part.IndexOf('-')));
                        c.CAS_DO = Fmt.ConvertStringToDate(part.Remove(0, part.IndexOf('-') + 1));
                    }
                }
            }

            // Nothing is deleted, reloaded or refreshed when rXXX.GetMessByIntervalType finds no
            // message for the parsed interval.
            AetrMessage d = rXXX.GetMessByIntervalType(c.CAS_OD, c.CAS_DO, typeof(n_165_msg_NebylVlozenSymbolZemeDigi), dataRidic);
            if (d != null)
            {
                using (bbDBCommander con = info.Database.CreateCommander())
                {
                    // Records are loaded for the inspection's own period, kontrola.CAS_OD to
                    // CAS_DO, and matched on text and exact start and end.
                    bbAETRMSG[] msgs = bbAETRMSG.Load(con, kontrola.ID_KONTROLA, dataRidic.Ridic.ID_RIDICI, kontrola.CAS_OD, kontrola.CAS_DO);
                    bbAETRMSG msg = new bbAETRMSG();

                    foreach (bbAETRMSG m in msgs)
                    {
                        if (m.TEXT == d.UserText && m.CAS_OD == d.CAS_OD && m.CAS_DO == d.CAS_DO)
                        {
                            msg = m;
                            break;
                        }
                    }

                    // When nothing matched, msg is still the fresh instance; deletion happens only
                    // for a record whose ID_AETRMSG is nonzero.
                    if (msg.ID_AETRMSG != 0)
                    {
                        con.Delete(msg);
                    }

                    // Driver data is reloaded so the following rebuild works from the database
                    // state after the deletion.
                    dataRidic.Load(con, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO, kontrolaRidici.ID_RIDICI, kontrola.ID_KONTROLA);
                }

                DoReportEvent(Str.RefreshEvent(), null);
            }
        }

        /// <summary>
        /// Stores a message of type n_165_msg_NebylVlozenSymbolZemeDigi for the interval in the add
        /// button's lock ID, bounds already widened by a minute, with the driver, inspection and
        /// user IDs, then reloads driver data. The refresh event is raised even when
        /// rXXX.GetUMsgByType returns null.
        /// </summary>
        private void AddMessage(bbReportItem item)
        {
            DateTime c = ReportTools.MakeDateFromId(item.LockID); //dolni
            DateTime d = ReportTools.MakeDateToFromId(item.LockID); //horni
            AetrMessage h = rXXX.GetUMsgByType(typeof(n_165_msg_NebylVlozenSymbolZemeDigi));

            if (h != null)
            {
                bbAETRMSG i = new bbAETRMSG(); //aetrukova zprava
                i.KOD = h.ID;
                i.TEXT = h.Text;
                i.CAS_OD = c;
                i.CAS_DO = d;
                i.ID_RIDICI = kontrolaRidici.ID_RIDICI;
                i.ID_KONTROLA = kontrola.ID_KONTROLA;
                i.ID_UZIVATEL = user.ID_UZIVATEL;

                using (bbDBCommander con = info.Database.CreateCommander())
                {
                    // An insert happens only when AllreadyExists returns null, so a second click
                    // on the same interval adds no duplicate.
                    if (i.AllreadyExists(con) == null) //neexistuje, pak insert
                    {
                        i.Insert(con);
                    }

                    dataRidic.Load(con, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO, kontrolaRidici.ID_RIDICI, kontrola.ID_KONTROLA);
                }
            }

            DoReportEvent(Str.RefreshEvent(), null);
        }

        /// <summary>
        /// Each click is checked against every item name in turn rather than with else-if; the add
        /// and delete handlers raise their own refresh event before the report is rebuilt below.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == Str.UserTextItem())
            {
                rXXX.XTextDB(info, user, Str.UserTextItem(), ref changed);
            }

            if (item.Name == Str.NoteEditItem())
            {
                rXXX.XTextDB(info, user, Str.NoteItem(), ref changed);
            }

            if (item.Name == Str.NoteDeleteItem())
            {
                r9XX.ItemDeleteDB(info, user, Str.NoteItem(), ref changed);
            }

            if (item.Name == Str.TimeZoneItem())
            {
                // Passes the driver record and report ID to r9XX.XComboUTC; UpdateReport reads the
                // UTC flag from that record's Params on the rebuild.
                r9XX.XComboUTC(kontrolaRidici, ReportID);
            }

            if (item.Name == Str.PrintItem()) //tisk
            {
                rXXX.XSet(Str.PrintKey(), ref printing);
            }

            if (item.Name == ReportID + Str.ProtocolNoteSuffix())
            {
                // rXXX.XText gets the driver record and the item name, which is the same key
                // UpdateReport passes to rXXX.GetString for the protocol note.
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == Str.DeleteMessageItem())
            {
                Jams(item);
            }

            if (item.Name == Str.AddMessageItem())
            {
                AddMessage(item);
            }

            if (item.Name == ReportID + Str.CheckSuffix())
            {
                // The checkbox key is this report's ID plus the check suffix, the same item
                // rXXX.SetValue fills during each rebuild.
                r9XX.XCheckDB(info, user, item.Name, ref changed);
            }

            if (item.Name == Str.FirstTextItem())
            {
                rXXX.XTextDB(info, user, item.Name, ref changed);
            }

            if (item.Name == Str.SecondTextItem())
            {
                rXXX.XTextDB(info, user, item.Name, ref changed);
            }

            if (item.Name == Str.FirstTextDeleteItem()) //vymazat prvek
            {
                r9XX.ItemDeleteDB(info, user, Str.FirstTextItem(), ref changed);
            }

            if (item.Name == Str.SecondTextDeleteItem()) //vymazat prvek
            {
                r9XX.ItemDeleteDB(info, user, Str.SecondTextItem(), ref changed);
            }

            // Every click rebuilds the report, except right after printing. rXXX.XSet sets
            // `printing`, and the flag is cleared here so that only the next rebuild is skipped.
            if (!printing)
            {
                UpdateReport();
            }
            else
            {
                printing = false;
            }
        }
    }
}
