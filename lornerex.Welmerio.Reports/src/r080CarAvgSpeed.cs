/*
 * Builds a vehicle odometer report from a digital tachograph import and its VU activity data.
 * MakeReport writes a header from the vehicle record and the report parameters, then gathers card
 * insertion and withdrawal records into one list. Depending on two checkbox parameters, it also
 * adds midnight odometer entries and place entries. It sorts the list and writes one record block
 * per entry. Between consecutive entries it writes the distance driven and any events, faults and
 * overspeeds lying wholly in that gap. Clicking an active header item toggles or edits a parameter
 * and rebuilds the whole report.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
    public partial class r080CarAvgSpeed : bbReport
    {
        #region Internal fields
        bbDBAppInfo info;
        bbDigitachImportII import;
        ValbevoDDPData data;

        /// <summary>
        /// Date of the previously written entry; MinValue means no entry has been written yet, so
        /// no gap section precedes the first record.
        /// </summary>
        DateTime dt = DateTime.MinValue;
        /// <summary>
        /// Odometer of the previously written entry, used to compute the distance shown for the
        /// next gap.
        /// </summary>
        uint tmpodo;
        bool karta = false;
        bool misto = false;
        /// <summary>
        /// True when the previously written entry was a card withdrawal; it makes a later non-zero
        /// gap distance show in red.
        /// </summary>
        bool hasdriver = false;

        List<bbDATA> pril = new List<bbDATA>();
        List<bbDATA> jine = new List<bbDATA>();
        List<bbDATA> fakt = new List<bbDATA>();
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the report immediately, but only when an import with a vehicle is given;
        /// otherwise the instance carries no content. MakeReport also reads data.VuActivities and
        /// import's event, fault and overspeed lists, so these must be set.
        /// </summary>
        public r080CarAvgSpeed(bbDBAppInfo info, bbDigitachImportII import, ValbevoDDPData data)
        {
            this.info = info;
            this.import = import;
            this.data = data;

            if (import == null)
                return;

            if (import.Vozidlo == null)
                return;

            MakeReport();
        }

        /// <summary>
        /// Creates an instance that only loads the localized template and generates no report
        /// content.
        /// </summary>
        public r080CarAvgSpeed(bbLng lng)
        {
            MakeTemplate();
        }
        #endregion

        #region Making report
        private void MakeTemplate()
        {
            // The template is reloaded from the resource and localized for the runtime type every
            // time MakeReport runs.
            Template = bbReportItemDocument.LoadFromResource(r9XX.RS_TPL);
            Template.Localize(GetType());
        }

        private void MakeReport()
        {
            // Clears output from an earlier run, since ActiveItemClicked calls MakeReport again on
            // the same instance. The dt and hasdriver state is reset for the same reason.
            Pages.ClearDocument();
            dt = DateTime.MinValue;
            hasdriver = false;

            this.MakeTemplate();

            bbVOZIDLO vozidlo = import.Vozidlo.DBVozidlo;

            base.AddBlock(r082.HeaderCard);
            base.SetValue(r082.FIRMA, DA_, REPParams.GetParam(r082.FIRMA));
            base.SetValue(r082.SPZFIRMA, DA_, string.Empty);
            base.SetValue(r082.SPZ, DA_, vozidlo.SPZ);
            base.SetValue(r082.VIN, DA_, vozidlo.VYRCISVIN);
            base.SetValue(r082.TACHO, DA_, vozidlo.STATEVID);

            // A parameter counts as checked when it is non-empty; XCheck toggles it between
            // r082.XCHECK and the empty string.
            if (REPParams.GetParam(r082.RIDIC) == string.Empty) { karta = false; }
            else{ karta = true; }
            if (REPParams.GetParam(r082.MISTO) == string.Empty) { misto = false; }
            else { misto = true; }

            if (karta) { base.SetValue(r082.RIDIC, DA_, r082.XCHECK); }
            else{ base.SetValue(r082.RIDIC, DA_, string.Empty); }
            if (misto) { base.SetValue(r082.MISTO, DA_, r082.XCHECK); }
            else{ base.SetValue(r082.MISTO, DA_, string.Empty); }

            r9XX.FootService(this);

            List<bbRepOdoItem> orderedlist = new List<bbRepOdoItem>();

            List<bbCarItem> karta_seq = new List<bbCarItem>();
            

            List<bbDATA> casy = new List<bbDATA>();

            foreach (var datablock in import.Aktivity.SlotRidice.Databloky)
            {
            }

            #region Create OSC1
            karta_seq = new List<bbCarItem>();
            for (int i = 0; i < data.VuActivities.Count; i++)
            {
                object record = data.VuActivities[i];
                if (record is ValbevoDDP_030_VuActivities)
                {
                    ValbevoDDP_030_VuActivities vua = record as ValbevoDDP_030_VuActivities;
                    foreach (var change in vua.VuActivityDailyData.ActivityChangeInfos)
                    {
                        karta_seq.Add(new bbCarItem(change.Cas, change.CinnostrKOD, change.KartaVlozena));
                    }
                    foreach (var cardRecord in vua.VuCardIWData.VuCardIWRecords)
                    {
                        // Each card record yields two entries: one at insertion time with the
                        // insertion odometer and one at withdrawal time with the withdrawal
                        // odometer. Both are labelled with the holder's surname, first name and
                        // card identification joined by r082 separators. AddItem's result is
                        // assigned back, so the returned list is the one used from here on.
                        orderedlist = bbRepOdoItem.AddItem(orderedlist,
                            new bbRepOdoItem(cardRecord.CardInsertionTime.Value,
                                        cardRecord.VehicleOdometerValueAtInsertion.Value,
                                        string.Empty,
                                        cardRecord.CardHolderName.HolderSurname.Name + r082.OddelovacRidice + cardRecord.CardHolderName.HolderFirstName.Name + r082.OddelovacKarty + cardRecord.FullCardNumber.CardNumber.DriverIdentification + r082.OddelovacSlot,
                                        Fslot(cardRecord.CardSlotNumber.Value.ToString()),
                                        r082.RIDIC_VLOZKARTU));
                        orderedlist = bbRepOdoItem.AddItem(orderedlist,
                            new bbRepOdoItem(cardRecord.CardWithdrawalTime.Value,
                                        cardRecord.VehicleOdometerValueAtWithDrawal.Value,
                                        string.Empty,
                                        cardRecord.CardHolderName.HolderSurname.Name + r082.OddelovacRidice + cardRecord.CardHolderName.HolderFirstName.Name + r082.OddelovacKarty + cardRecord.FullCardNumber.CardNumber.DriverIdentification + r082.OddelovacSlot,
                                        Fslot(cardRecord.CardSlotNumber.Value.ToString()),
                                        r082.RIDIC_VYTAHKARTY));
                    }
                    // With the card option checked, each activity day also contributes an entry
                    // for its midnight odometer, timestamped one day after the day's TimeReal.
                    if (karta == true)
                    {
                        orderedlist = bbRepOdoItem.AddItem(orderedlist,
                            new bbRepOdoItem(vua.TimeReal.Value.AddDays(1),
                                        vua.OdometerValueMidnight.Value,
                                        string.Empty,
                                        string.Empty,
                                        string.Empty,
                                        r082.M0_KARTY));
                    }


                    // With the place option checked, each daily work period place record adds an
                    // entry at its entry time and odometer. Its source text comes from F.
                    if (misto == true)
                    {
                        foreach (ValbevoVuPlaceDailyWorkPeriodRecord workPeriodRecord in vua.VuPlaceDailyWorkPeriodData.VuPlaceDailyWorkPeriodRecords)
                        {
                            orderedlist = bbRepOdoItem.AddItem(orderedlist, new bbRepOdoItem(workPeriodRecord.PlaceRecord.EntryTime.Value, workPeriodRecord.PlaceRecord.VehicleOdometerValue.Value, string.Empty, workPeriodRecord.FullCardNumber.CardNumber.DriverIdentification, string.Empty, F(workPeriodRecord.PlaceRecord.EntryTypeDailyWorkPeriod.Value.ToString())));
                        }
                    }
                }
            }
            #endregion

            // If the comparer throws, the exception is discarded and entries are written in
            // whatever order the list then holds.
            try
            {
                orderedlist.Sort(bbRepOdoItem.Comp);
            }
            catch (Exception)
            {
            }

            casy.Sort();

            base.AddBlock(r082.BeginSpeedRecord);

            foreach (bbRepOdoItem dte in orderedlist)
            {
                // The gap section is written only from the second entry onwards, after dt has been
                // set by the previous iteration.
                if (dt > DateTime.MinValue)
                {
                    base.AddBlock(r082.EventsChangeInfo);

                    if (tmpodo > 0) 
                    { 
                        // Example: previous odometer 1200 and current 1250 give "50" followed by
                        // r082.OHM.
                        base.SetValue(r082.DISTANCE, DA_, (dte.Odo - tmpodo).ToString() + r082.OHM);
                        // Shown in red when the previous entry was a card withdrawal and the
                        // odometer still advanced before this entry.
                        if (hasdriver && (dte.Odo - tmpodo) > 0)
                        {
                            base.SetValue(r082.DISTANCE, FA_, Color.Red);
                        }
                    }

                    #region Udalosti
                    foreach (bbDigitachEvent item in import.Udalosti.Items)
                    {
                        // An event is listed only if it starts at or after the previous entry and
                        // ends strictly before this one. Events spanning an entry boundary, or
                        // occurring before the first entry, are not listed. Faults and overspeeds
                        // below use the same rule.
                        if (item.CasVzniku >= dt && item.CasKonce < dte.Date)
                        {
                            base.AddBlock(r082.x_Event);
                            base.SetValue(r082.BEGIN, DA_, item.CasVzniku.ToLocalTime().ToString());
                            base.SetValue(r082.END, DA_, item.CasKonce.ToLocalTime().ToString());
                            base.SetValue(r082.LEN, DA_, Fmt.DateTimeToHMSString(item.CasKonce - item.CasVzniku));
                            base.SetValue(r082.TYP, DA_, item.Typ.ToClassString() + r082.OddelovacRidice + item.Typ.ToDetailString());
                            base.SetValue(r082.DESC, DA_, item.Pricina.ToString());
                        }
                    }
                    #endregion

                    #region Poruchy
                    foreach (bbDigitachFault item in import.Poruchy.Items)
                    {
                        if (item.CasVzniku >= dt && item.CasKonce < dte.Date)
                        {
                            base.AddBlock(r082.x_Fault);
                            base.SetValue(r082.BEGIN, DA_, item.CasVzniku.ToLocalTime().ToString());
                            base.SetValue(r082.END, DA_, item.CasKonce.ToLocalTime().ToString());
                            base.SetValue(r082.LEN, DA_, Fmt.DateTimeToHMSString(item.CasKonce - item.CasVzniku));
                            base.SetValue(r082.TYP, DA_, item.Typ.ToClassString() + r082.OddelovacRidice + item.Typ.ToDetailString());
                            base.SetValue(r082.DESC, DA_, item.Pricina.ToString());
                        }
                    }
                    #endregion

                    #region Prekroceni
                    foreach (bbDigitachOverspeed item in import.PrekroceniRychlosti.Items)
                    {
                        if (item.CasVzniku >= dt && item.CasKonce < dte.Date)
                        {
                            base.AddBlock(r082.x_Speed);
                            base.SetValue(r082.BEGIN, DA_, item.CasVzniku.ToLocalTime().ToString());
                            base.SetValue(r082.END, DA_, item.CasKonce.ToLocalTime().ToString());
                            base.SetValue(r082.LEN, DA_, Fmt.DateTimeToHMSString(item.CasKonce - item.CasVzniku));
                            base.SetValue(r082.SPEED, DA_, item.PrumernaRychlost.ToString() + r082.KMH);
                            base.SetValue(r082.MAXSPEED, DA_, item.MaximalniRychlost.ToString() + r082.KMH);
                            base.SetValue(r082.DRIVER, DA_, item.Ridic.DBRidic.STR_RIDIC);
                            base.SetValue(r082.DESC, DA_, item.Typ.ToClassString() + r082.OddelovacRidice + item.Typ.ToDetailString() + r082.OddelovacRidice + item.Pricina.ToString());
                        }
                    }
                    #endregion
                }
                base.AddBlock(r082.RecordBegin);
                base.SetValue(r082.DATE, DA_, dte.Date.ToLocalTime().ToString());
                base.SetValue(r082.RECORD_SPZ, DA_, dte.Spz);
                base.SetValue(r082.DIST, DA_, dte.Odo.ToString());
                base.SetValue(r082.CARD, DA_, dte.Cardnumber);
                base.SetValue(r082.SLOT, DA_, dte.Slot);
                base.SetValue(r082.SOURCE, DA_, dte.Source);

                // Only a withdrawal entry sets the flag, so only the gap directly after a
                // withdrawal can be coloured red.
                if (dte.Source == r082.RIDIC_VYTAHKARTY) { hasdriver = true; }
                else { hasdriver = false; }

                dt = dte.Date;
                tmpodo = dte.Odo; ;
            }

            // The closing block reports the total number of entries written.
            base.AddBlock(r082.EndSpeedRecord);
            base.SetValue(r082.COUNT, DA_, orderedlist.Count.ToString());
        }
        #endregion

        #region Functions
        /// <summary>
        /// Writes one pause block with start and end time per item; an empty list produces no
        /// output.
        /// </summary>
        private void ShowBlocks(List<bbDATA> data)
        {
            if (data.Count > 0)
            {
                foreach (bbDATA item in data)
                {
                    base.AddBlock(r082.x_Pauza);
                    base.SetValue(r082.BEGIN, DA_, item.CAS.ToString());
                    base.SetValue(r082.END, DA_, item.CAS_DO.ToString());
                }
            }
        }

        /// <summary>
        /// Sums intervals that open at a card-inserted change with activity Pohotovost whose time
        /// lies in [begin, till). Each interval closes at the next card-inserted slot 1 change with
        /// a different activity. A further Pohotovost change before closing moves the start later.
        /// An interval still open after the last change adds nothing. Example: Pohotovost at 10:00,
        /// then a slot 1 driving change at 10:30, adds 30 minutes.
        /// </summary>
        private TimeSpan GetDailyDrivingTime(DateTime begin, DateTime till, ValbevoDDPData data)
        {
            TimeSpan ret = new TimeSpan();
            bool chb = false;
            DateTime b = DateTime.MinValue; DateTime e = DateTime.MinValue;

            #region Load OSC
            for (int i = 0; i < data.VuActivities.Count; i++)
            {
                object record = data.VuActivities[i];
                if (record is ValbevoDDP_030_VuActivities)
                {
                    List<ValbevoActivityChangeInfo> seq = (record as ValbevoDDP_030_VuActivities).VuActivityDailyData.ActivityChangeInfos;
                    foreach (ValbevoActivityChangeInfo change in seq)
                    {
                        if (change.KartaVlozena)
                        {
                            /** Chb == True; Konec Pauzy **/
                            if ((chb == true) && (change.Slot == ValbevoActivityChangeInfoSlot.Slot1) && (change.Cinnost != ValbevoActivityChangeInfoCinnost.Pohotovost))
                            {
                                e = change.Cas;
                                ret += (e - b);
                                chb = false;
                            }

                            /** Zacatek Pauzy **/
                            if ((change.Cas >= begin) && (change.Cas < till) && (change.Cinnost == ValbevoActivityChangeInfoCinnost.Pohotovost))
                            {
                                b = change.Cas;
                                chb = true;
                            }
                        }
                    }
                }
            }
            #endregion

            return ret;
        }

        /// <summary>
        /// Sums the PAUZA items clipped to [begin, till]. The four cases are mutually exclusive,
        /// and items wholly outside the range add nothing. The three lists are cleared first and
        /// then receive the items that start before begin, end after till, or do both. Example:
        /// with the range 00:00–24:00, a pause from 22:00 to 02:00 the next day adds 2 hours and
        /// goes into chb2.
        /// </summary>
        private TimeSpan GetPauzaCelkova(DateTime begin, DateTime till, List<bbDATA> data, ref List<bbDATA> chb, ref List<bbDATA> chb2, ref List<bbDATA> chb3)
        {
            TimeSpan ret = new TimeSpan();

            chb.Clear();
            chb2.Clear();
            chb3.Clear();

            foreach (bbDATA item in data)
            {
                if (item.TYP == r082.PAUZA)
                {
                    /** Time is completly inside the day **/
                    if (item.CAS >= begin && item.CAS_DO <= till)
                    {
                        ret += (item.CAS_DO - item.CAS);
                    }

                    /** Time was started in previous day **/
                    if (item.CAS < begin && item.CAS_DO > begin && item.CAS_DO <= till)
                    {
                        ret += item.CAS_DO - begin;
                        chb.Add(item);
                    }

                    /** Time ended in next day **/
                    if (item.CAS < till && item.CAS >= begin && item.CAS_DO > till)
                    {
                        ret += till - item.CAS;
                        chb2.Add(item);
                    }

                    /** Time was started previous day and ended in next day **/
                    if (item.CAS < begin && item.CAS_DO > till)
                    {
                        ret += till - begin;
                        chb3.Add(item);
                    }
                }
            }

            return ret;
        }

        /** For Misto Creates Sequence Of Changes **/
        private List<bbDATA> Seq(List<bbDATA> data)
        {
            // Keeps each element whose TYP differs from that of the element examined before it.
            // The first element examined is compared against a freshly constructed bbDATA.
            bbDATA prev = new bbDATA();
            List<bbDATA> ret = new List<bbDATA>();
            for (int i = 1; i < data.Count; i++)
            {
                if (prev != null)
                {
                    if (data[i].TYP != prev.TYP) { ret.Add(data[i]); }
                }
                else { ret.Add(data[i]); }
                prev = data[i];
            }

            return ret;
        }

        /// <summary>
        /// Maps the place entry type codes "S0" and "N0" to fixed display labels, the second ending
        /// with a newline; any other value is returned unchanged.
        /// </summary>
        private string F(string input)
        {
            if (input == "S0") { return "Záloha vynechána"; }
            if (input == "N0") { return "Neplatná záloha" + "\n"; }
            return input;
        }

        /// <summary>
        /// Maps slot numbers "0" and "1" to display labels for the first and second slot; other
        /// values pass through.
        /// </summary>
        private string Fslot(string input)
        {
            if (input == "0") { return "První slot"; }
            if (input == "1") { return "Druhý slot"; }
            return input;
        }
        #endregion

        #region IBBReportService
        public override Image GetImage(string name)
        {
            // Supplies the checkmark image for the template item named r082.IMAGE_XCHECK and null
            // for any other name.
            if (name == r082.IMAGE_XCHECK) { return Resources.xcheck(); }
            return null;
        }

        public void XCheck(string name)
        {
            if (REPParams.GetParam(name) == r082.XCHECK)
            {
                REPParams.SetParam(name, string.Empty);
            }
            else
            {
                REPParams.SetParam(name, r082.XCHECK);
            }
        }

        public void XText(string name)
        {
            string code = REPParams.GetParam(name);
            // Opens an edit dialog prefilled with the current parameter value and stores the new
            // text only when the dialog returns OK.
            using (frmbbReportEditText frm = new frmbbReportEditText(code))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    REPParams.SetParam(name, frm.TEXT);
                }
            }
        }

        /// <summary>
        /// Toggles the checkbox parameters or edits the text parameters, then rebuilds the report
        /// on every click, including clicks on other items.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == r082.RIDIC) { XCheck(item.Name); }
            if (item.Name == r082.MISTO) { XCheck(item.Name); }
            if (item.Name == r082.FIRMA) { XText(item.Name); }
            if (item.Name == r082.SPZFIRMA) { XText(item.Name); }

            MakeReport();
        }
        #endregion
    }
}
