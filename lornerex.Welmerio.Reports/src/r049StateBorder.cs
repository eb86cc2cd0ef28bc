/*
 * Builds a report of the points inside the chosen period where the brush code of consecutive
 * intervals in iVData.Staty switches to another code, and shows for each switch whether stored
 * user messages of type n_165_msg_NebylVlozenSymbolZemeDigi cover it. MakeReport loads the driver
 * and interval data once, and UpdateReport rebuilds the whole page from that cached data without
 * touching the database. Clicks on active items can insert or delete stored messages, reload
 * iVData and raise RECALCULATEREPORT. ActiveItemClicked then runs UpdateReport again, so the page
 * always reflects the reloaded data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using lornerex.App;
using lornerex.Calc;
using lornerex.DBII;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports.Properties;

namespace lornerex.Welmerio.Reports
{
    public class r049StateBorder : milaBexReport
    {
        /// <summary>
        /// Holds the driver's loaded intervals and messages. Every method that changes stored
        /// messages reloads it, so the next UpdateReport sees the change.
        /// </summary>
        private bbDataIVRidic iVData = new bbDataIVRidic();

        /// <summary>
        /// Stays at MinValue until MakeReport copies the requested period in, together with dtTo.
        /// </summary>
        private DateTime dtFrom = DateTime.MinValue;

        private DateTime dtTo = DateTime.MinValue;

        private bbDBAppInfo dbinfo;

        private bbRIDIC ridic;

        private long driverID;

        private bool secto;

        private List<StatePD> lstState = new List<StatePD>();

        private List<AetrDay> lstAetrDays = new List<AetrDay>();

        private List<ValbevoPlaceRecord> lstPlace = new List<ValbevoPlaceRecord>();

        private List<ValbevoPlaceRecord_G2> lstPlaceG2 = new List<ValbevoPlaceRecord_G2>();

        /// <summary>
        /// Holds one entry per detected switch, built from the previous and next brush codes.
        /// UpdateReport clears it first, so repeated runs do not add duplicates.
        /// </summary>
        private List<NormInterval> lstStateChanges = new List<NormInterval>();

        private List<NormInterval> lstMessMissingEet2 = new List<NormInterval>();

        /// <summary>
        /// Refilled by each UpdateReport with only those intervals that lie wholly inside the
        /// period.
        /// </summary>
        private List<NormInterval> lstStateIntervals = new List<NormInterval>();

        private List<NormInterval> lstWrongInsertEET2 = new List<NormInterval>();

        private XmlDocument xmlReportDoc = new XmlDocument();

        public r049StateBorder()
        {
        }

        /// <summary>
        /// Loads the template at once, while the parameterless constructor leaves Template unset
        /// until MakeReport runs.
        /// </summary>
        public r049StateBorder(bbLng lng)
        {
            InitTemplate();
        }

        /// <summary>
        /// Loads the Rep049 template from resources and localizes it for this report type.
        /// MakeReport calls it again so that each generation starts from a fresh template.
        /// </summary>
        private void InitTemplate()
        {
            base.Template = bbReportItemDocument.LoadFromResource(Resources.Rep049_StateBorder);
            base.Template.Localize(base.GetType(), null);
        }

        public override string ReportID => "049";

        public override string ReportName => REPLNG.r049StateBorder;

        public override string ReportDescription => "";

        public override milaBexReportGroupInfo ReportGroup => new grpErr();

        public override string[] WorkGroups => new string[3] { "11", "12", "13" };

        public override Image ReportIcon => Resources.imgReport_049_statni_hranice;

        /// <summary>
        /// These are the four inputs MakeReport reads: Info, the CAS_OD/CAS_DO period and
        /// ID_RIDICI.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[4]
        {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Interval,
            milaBexReportParams.ReportParamType.Ridic,
            milaBexReportParams.ReportParamType.DataRidic
        };

        /// <summary>
        /// Copies the parameters into fields and loads the driver and interval data inside one
        /// commander scope, which is disposed before rendering.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            dbinfo = reportparams.Info;
            dtFrom = reportparams.CAS_OD;
            dtTo = reportparams.CAS_DO;
            driverID = reportparams.ID_RIDICI;
            using (bbDBCommander dB = reportparams.Info.Database.CreateCommander())
            {
                ridic = bbRIDIC.LoadByID(dB, reportparams.ID_RIDICI);
                iVData.Load(dB, dtFrom, dtTo, driverID, 0L);
            }
            // UpdateReport dereferences ridic for the name and card number, so nothing is rendered
            // when no driver was found.
            if (ridic != null)
            {
                InitTemplate();
                UpdateReport();
            }
        }

        /// <summary>
        /// Rebuilds the page from the fields only. MakeReport calls it, and so does every click in
        /// ActiveItemClicked.
        /// </summary>
        public void UpdateReport()
        {
            base.Pages.ClearDocument();
            lstStateIntervals.Clear();
            lstMessMissingEet2.Clear();
            lstState.Clear();
            lstStateChanges.Clear();
            AddBlock("hlavicka");
            rXXX.HeadService(this, dbinfo, LicenseInfo.MULTILICENSE);
            Fmt.SetReportInterval(this, dtFrom, dtTo);
            SetValue("operator.Nazev", "InnerText", dbinfo.Uzivatel.STR_UZIVATEL);
            SetValue("driver.Name", "InnerText", ridic.STR_RIDIC);
            SetValue("driver.Number", "InnerText", ridic.CISLOKARTY);
            AddBlock("pata");
            rXXX.FootService(this, dbinfo);
            // An interval that starts before dtFrom or ends after dtTo is skipped here rather than
            // clipped.
            foreach (bbDataInterval<DateTime, string> item in iVData.Staty.Items)
            {
                if (item.Begin >= dtFrom && item.End <= dtTo)
                {
                    lstStateIntervals.Add(new NormInterval(item.Begin, item.End, item.Brush));
                }
            }
            // With no country interval no change is found. Consecutive intervals with the same brush
            // are merged into one run, and dtEndTemp holds the end of the current run.
            DateTime dtEndTemp = iVData.Staty.Items.Count > 0 ? iVData.Staty.Items[0].End : DateTime.MinValue;
            string strBrush = iVData.Staty.Items.Count > 0 ? iVData.Staty.Items[0].Brush.ToString() : string.Empty;
            // Starts at index 1 because item 0 seeds the first run. For example, brushes A, A, B
            // extend the run to item 1's End, and item 2 then yields a change from item 1's End to
            // item 2's Begin, from A to B.
            for (int i = 1; i < iVData.Staty.Items.Count; i++)
            {
                if (iVData.Staty.Items[i].Brush != strBrush)
                {
                    // A change is recorded only when rXXX.IsNb returns false for the pair, the run
                    // ended before dtTo and the next interval begins after dtFrom. Either way, a
                    // new run starts at the new brush.
                    if (!rXXX.IsNb(strBrush, iVData.Staty.Items[i].Brush) && dtEndTemp < dtTo && iVData.Staty.Items[i].Begin > dtFrom)
                    {
                        lstStateChanges.Add(new NormInterval(dtEndTemp, iVData.Staty.Items[i].Begin, strBrush, iVData.Staty.Items[i].Brush));
                    }
                    dtEndTemp = iVData.Staty.Items[i].End;
                    strBrush = iVData.Staty.Items[i].Brush;
                    continue;
                }
                // A matching brush only extends the run, so a gap between two intervals with the
                // same brush is never reported.
                dtEndTemp = iVData.Staty.Items[i].End;
            }
            // With no switches, only the odcZemeNeni block is added.
            if (lstStateChanges.Count > 0)
            {
                List<AetrMessage> missingSymbolMessages = new List<AetrMessage>();
                foreach (AetrMessage userMessage in iVData.Aetr.UserMessages)
                {
                    // The exact-type comparison leaves out any subclass of this message type.
                    if (userMessage.GetType() == typeof(n_165_msg_NebylVlozenSymbolZemeDigi))
                    {
                        missingSymbolMessages.Add(userMessage);
                    }
                }
                foreach (NormInterval stateChange in lstStateChanges)
                {
                    // Picks the collected messages that rXXX.GetMessInInterval matches to this
                    // switch's CAS_OD–CAS_DO span.
                    List<AetrMessage> messInInterval = rXXX.GetMessInInterval(missingSymbolMessages, stateChange.CAS_OD, stateChange.CAS_DO);
                    AddBlock("Odchylkazeme");
                    SetValue("MissingMess.CAS_OD_Date", "InnerText", stateChange.CAS_OD.ToLocalTime().ToString());
                    // The code NB is shown as the REPLNG.Zbyteksveta text instead of a
                    // bbSTAT.STR_STAT lookup. The second code is handled the same way below.
                    if (stateChange.GROUP == "NB")
                    {
                        SetValue("MissingMess.NormKod_First", "InnerText", REPLNG.Zbyteksveta);
                    }
                    else
                    {
                        SetValue("MissingMess.NormKod_First", "InnerText", bbSTAT.STR_STAT(stateChange.GROUP));
                    }
                    SetValue("MissingMess.CAS_DO_Date", "InnerText", stateChange.CAS_DO.ToLocalTime().ToString());
                    if (stateChange.NormKod == "NB")
                    {
                        SetValue("MissingMess.NormKod_Second", "InnerText", REPLNG.Zbyteksveta);
                    }
                    else
                    {
                        SetValue("MissingMess.NormKod_Second", "InnerText", bbSTAT.STR_STAT(stateChange.NormKod));
                    }
                    // Uses the unconverted times in the "date time - date time" form that Pridatpm
                    // looks for in a clicked item's LockID.
                    SetValue("MissingMess", "CAS_OD_CAS_DO", stateChange.CAS_OD.ToShortDateString() + " " + stateChange.CAS_OD.ToShortTimeString() + " - " + stateChange.CAS_DO.ToShortDateString() + " " + stateChange.CAS_DO.ToShortTimeString());
                    if (messInInterval.Count > 0)
                    {
                        // IsOnTime is false whenever at least one message covers the switch. Each
                        // of those messages then gets its own EETRestr_Message block before the
                        // group is closed.
                        SetValue("MissingMess", "IsOnTime", false);
                        foreach (AetrMessage message in messInInterval)
                        {
                            AddBlock("EETRestr_Message");
                            SetValue("MissingMess.CAS_OD_Date", "InnerText", message.CAS_OD.ToLocalTime().ToShortDateString() + " " + message.CAS_OD.ToLocalTime().ToShortTimeString());
                            SetValue("MissingMess.CAS_DO_Date", "InnerText", message.CAS_DO.ToLocalTime().ToShortDateString() + " " + message.CAS_DO.ToLocalTime().ToShortTimeString());
                            SetValue("EETRestr.ZakonClanekOdstavecPoruseni", "InnerText", message.ZakonClanekOdstavecPoruseni);
                            // Stores the message's own interval on PomUMAdd, whose click runs
                            // Pridatpm.
                            SetValue("PomUMAdd", "CAS_OD_CAS_DO", message.CAS_OD.ToShortDateString() + " " + message.CAS_OD.ToShortTimeString() + " - " + message.CAS_DO.ToShortDateString() + " " + message.CAS_DO.ToShortTimeString());
                        }
                        AddBlock("/Odchylkazeme");
                    }
                    else
                    {
                        // With no covering message, IsOnTime is true and the switch's own interval
                        // is written again before the group is closed.
                        SetValue("MissingMess", "IsOnTime", true);
                        SetValue("MissingMess", "CAS_OD_CAS_DO", stateChange.CAS_OD.ToShortDateString() + " " + stateChange.CAS_OD.ToShortTimeString() + " - " + stateChange.CAS_DO.ToShortDateString() + " " + stateChange.CAS_DO.ToShortTimeString());
                        AddBlock("/Odchylkazeme");
                    }
                }
            }
            else
            {
                AddBlock("odcZemeNeni");
            }
        }

        /// <summary>
        /// Only the name logoA4 resolves to an image; any other name returns null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == "logoA4")
            {
                return Resources.ok;
            }
            return null;
        }

        /// <summary>
        /// Reads an interval from LockID by splitting on ';' and then ','. In a piece containing "
        /// - ", the text before the first '-' becomes the start and the text after it becomes the
        /// end, and the last such piece wins. If no piece matches, both times stay MinValue.
        /// </summary>
        private void Pridatpm(bbReportItem item)
        {
            NormInterval normInterval = new NormInterval(DateTime.MinValue, DateTime.MinValue, string.Empty);
            foreach (string part in item.LockID.Split(';'))
            {
                foreach (string text in part.Split(','))
                {
                    if (text.Trim().Contains(" - "))
                    {
                        normInterval.CAS_OD = Fmt.ConvertStringToDate(text.Remove(text.IndexOf('-')));
                        normInterval.CAS_DO = Fmt.ConvertStringToDate(text.Remove(0, text.IndexOf('-') + 1));
                    }
                }
            }
            // Nothing is deleted, reloaded or recalculated unless a message of this type matches
            // the parsed interval.
            AetrMessage messByIntervalType = rXXX.GetMessByIntervalType(normInterval.CAS_OD, normInterval.CAS_DO, typeof(n_165_msg_NebylVlozenSymbolZemeDigi), iVData);
            if (messByIntervalType != null)
            {
                using (bbDBCommander dB = dbinfo.Database.CreateCommander())
                {
                    bbAETRMSG[] storedMessages = bbAETRMSG.Load(dB, 0L, iVData.Ridic.ID_RIDICI, dtFrom, dtTo);
                    // Starts as an unsaved instance, so the delete below runs only when a stored
                    // match with a non-zero ID_AETRMSG replaced it.
                    bbAETRMSG toDelete = new bbAETRMSG();
                    foreach (bbAETRMSG stored in storedMessages)
                    {
                        // A stored message matches on its text and on exactly the same CAS_OD and
                        // CAS_DO, and the first match ends the search.
                        if (stored.TEXT == messByIntervalType.UserText && stored.CAS_OD == messByIntervalType.CAS_OD && stored.CAS_DO == messByIntervalType.CAS_DO)
                        {
                            toDelete = stored;
                            break;
                        }
                    }
                    if (toDelete.ID_AETRMSG != 0)
                    {
                        dB.Delete(toDelete);
                    }
                    // Reloads iVData inside the same commander so the deleted message no longer
                    // appears.
                    iVData.Load(dB, dtFrom, dtTo, driverID, 0L);
                }
                DoReportEvent("RECALCULATEREPORT", null);
            }
        }

        /// <summary>
        /// Creates a stored user message of this type for the interval encoded in LockID. Its
        /// CAS_DO is one minute after the parsed end.
        /// </summary>
        private void PridatpmNeniChybaEET_Click(bbReportItem item)
        {
            DateTime dT_OD = ReportTools.MakeDateFromId(item.LockID);
            DateTime dT_DO = ReportTools.MakeDateToFromId(item.LockID);
            AetrMessage userMessage = rXXX.GetUMsgByType(typeof(n_165_msg_NebylVlozenSymbolZemeDigi));
            if (userMessage != null)
            {
                bbAETRMSG msg = new bbAETRMSG();
                msg.KOD = userMessage.ID;
                msg.TEXT = userMessage.Text;
                msg.CAS_OD = dT_OD;
                msg.CAS_DO = dT_DO.AddMinutes(1.0);
                msg.ID_RIDICI = driverID;
                msg.ID_UZIVATEL = dbinfo.Uzivatel.ID_UZIVATEL;
                using (bbDBCommander dB = dbinfo.Database.CreateCommander())
                {
                    // Inserts only when AllreadyExists returns null, so repeated clicks do not
                    // store duplicates.
                    if (msg.AllreadyExists(dB) == null)
                    {
                        msg.Insert(dB);
                    }
                    iVData.Load(dB, dtFrom, dtTo, driverID, 0L);
                }
            }
            // Raised even when no message type was found and nothing changed.
            DoReportEvent("RECALCULATEREPORT", null);
        }

        /// <summary>
        /// The checks on item.Name are independent ifs rather than else-ifs. UpdateReport runs
        /// after any click, including one on an item with no handler.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == "XText")
            {
                ReportHelper.EditTextParam(dbinfo, item.Name);
            }
            if (item.Name == "XUTClocal")
            {
                r9XX.XComboUTC(dbinfo, ReportID);
            }
            if (item.Name == "PomUMAdd")
            {
                Pridatpm(item);
            }
            if (item.Name == "MissingMess")
            {
                PridatpmNeniChybaEET_Click(item);
            }
            UpdateReport();
        }
    }
}
