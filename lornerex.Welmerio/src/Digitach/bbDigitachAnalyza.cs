/*
 * Runs a set of checks over the data held in a ValbevoDDPData and a bbDigitachImportII. Analyze
 * copies the data's own messages, splits activity changes into two lists by slot, then adds
 * messages for abrupt speed changes, suspicious card use and periods without calibration. All
 * findings collect in Messages, while Ridic, Osadka and BezKalibrace remain available to callers
 * afterwards. The lookups in bbDigitachAnalyzaItems scan their list from the start, and several
 * give meaningful answers only once it is sorted, which LoadActivities and Merge do. The card
 * checks first fold every insertion record into one entry per card, then compare those entries
 * pairwise.
 */
using lornerex;
using lornerex.App;
using lornerex.Calc;
using lornerex.Classes;
using lornerex.Welmerio;
using lornerex.Welmerio.Digitach.CardII;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// Holds one slot's activity changes and answers time-based lookups by linear scan. Aktivity is
    /// filled directly, so it must be sorted before the order-dependent finders are used.
    /// </summary>
    public class bbDigitachAnalyzaItems
    {
        public List<lornerex.Welmerio.Digitach.ValbevoActivityChangeInfo> Aktivity = new List<ValbevoActivityChangeInfo>();

        /// <summary>
        /// Exact match on Cas: returns the first entry with that time, or null when there is none,
        /// including for an empty list.
        /// </summary>
        public ValbevoActivityChangeInfo FindByTime(DateTime time)
        {
            foreach (ValbevoActivityChangeInfo info in this.Aktivity)
            {
                if (info.Cas == time)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the change in effect at time, meaning the last entry whose Cas is not after
        /// time. The loop stops at the first later entry, so this holds only for a list in
        /// ascending Cas order. Example: changes at 08:00, 09:30 and 11:00 with time 10:15 give the
        /// 09:30 entry; a time before 08:00, or an empty list, gives null.
        /// </summary>
        public ValbevoActivityChangeInfo FindForTime(DateTime time)
        {
            ValbevoActivityChangeInfo info = null;
            foreach (ValbevoActivityChangeInfo change in this.Aktivity)
            {
                if (change.Cas > time)
                {
                    return info;
                }
                info = change;
            }
            return info;
        }

        /// <summary>
        /// Returns the first entry at or after time, so an entry exactly at time counts; null if
        /// there is none.
        /// </summary>
        public ValbevoActivityChangeInfo FindNextForTime(DateTime time)
        {
            foreach (ValbevoActivityChangeInfo info in this.Aktivity)
            {
                if (info.Cas >= time)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Works like FindNextForTime but skips entries whose Cinnost equals cinnost.
        /// </summary>
        public ValbevoActivityChangeInfo FindNextForTimeNotType(DateTime time, ValbevoActivityChangeInfoCinnost cinnost)
        {
            foreach (ValbevoActivityChangeInfo info in this.Aktivity)
            {
                if ((info.Cas >= time) && (info.Cinnost != cinnost))
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks back from info and returns the first entry whose immediate predecessor has Cinnost
        /// equal to cinnost. Returns null when info is absent or is the first element, and returns
        /// the first element when no earlier entry matches. Example: types A, B, C, D with info at
        /// D and cinnost B give the C entry.
        /// </summary>
        public ValbevoActivityChangeInfo FindPrevOfNotType(ValbevoActivityChangeInfo info, ValbevoActivityChangeInfoCinnost cinnost)
        {

            int i = Aktivity.IndexOf(info);
            if (i <= 0) return null;
            while(i > 0)
            {
                if (Aktivity[i-1].Cinnost == cinnost) return Aktivity[i];
                i--;
            }
            return Aktivity[0];
        }

        /// <summary>
        /// Returns the first entry whose window contains time. The window starts
        /// prevMinutesTolerance minutes before Cas and ends nextMinutesTolerance minutes after it,
        /// and both ends are inclusive. Example: with Cas at 10:00 and tolerances 5 and 2, any time
        /// from 09:55 to 10:02 matches.
        /// </summary>
        public ValbevoActivityChangeInfo FindByTime(DateTime time, int prevMinutesTolerance, int nextMinutesTolerance)
        {
            foreach (ValbevoActivityChangeInfo info in this.Aktivity)
            {
                if ((time >= info.Cas.AddMinutes(-prevMinutesTolerance)) && (time <= info.Cas.AddMinutes(nextMinutesTolerance)))
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the neighbour by list position, so sorting changes the answer. Returns null when i
        /// is not in the list or is its last element.
        /// </summary>
        public ValbevoActivityChangeInfo FindNext(ValbevoActivityChangeInfo i)
        {
            int index = this.Aktivity.IndexOf(i);
            if (index == -1)
            {
                return null;
            }
            if (index == (this.Aktivity.Count - 1))
            {
                return null;
            }
            return this.Aktivity[index + 1];
        }

        /// <summary>
        /// True if any change within one minute either side of time, inclusive, has Cinnost
        /// dtacRizeni or dtacOdpocinek. Other activity types in that window are ignored.
        /// </summary>
        public bool ZacatekNeboKonecRizeni(DateTime time)
        {
            DateTime windowStart = time.AddMinutes(-1.0);
            DateTime windowEnd = time.AddMinutes(1.0);
            foreach (ValbevoActivityChangeInfo info in this.Aktivity)
            {
                if ((info.Cas >= windowStart) && (info.Cas <= windowEnd))
                {
                    if ((info.Cinnost == ValbevoActivityChangeInfoCinnost.dtacRizeni) || (info.Cinnost == ValbevoActivityChangeInfoCinnost.dtacOdpocinek))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Adds entries from items whose Cas lies in [CAS_OD, CAS_DO], both ends inclusive, and
        /// whose exact time is not yet present. The presence check also sees entries added earlier
        /// in this same loop, so only the first of several same-time entries in items is taken. The
        /// same objects are added to this list.
        /// </summary>
        public void Merge(bbDigitachAnalyzaItems items, DateTime CAS_OD, DateTime CAS_DO)
        {
            foreach (ValbevoActivityChangeInfo info in items.Aktivity)
            {
                if (((info.Cas >= CAS_OD) && (info.Cas <= CAS_DO)) && (this.FindByTime(info.Cas) == null))
                {
                    this.Aktivity.Add(info);
                }
            }
            // Restores the order that FindForTime and FindNext depend on, because new entries were
            // appended at the end.
            this.Aktivity.Sort();
        }
    }

    /// <summary>
    /// Holds the result for one analysis. Every Analyze call appends to Messages and to both
    /// activity lists without clearing them.
    /// </summary>
    public class bbDigitachAnalyza
    {
        /// <summary>
        /// Changes whose slot is dtaRidic.
        /// </summary>
        public bbDigitachAnalyzaItems Ridic = new bbDigitachAnalyzaItems();
        /// <summary>
        /// Changes from every other slot value.
        /// </summary>
        public bbDigitachAnalyzaItems Osadka = new bbDigitachAnalyzaItems();
        /// <summary>
        /// Messages copied from the data and messages produced by the checks, in the order they are
        /// added.
        /// </summary>
        public bbMessages<bbDigitachMessage> Messages = new bbMessages<bbDigitachMessage>();
        public static bbVersionText ver000 = new bbVersionText("∓είϓ(∓φΥ+++ρε)+++αρε+++δαα+++Ρ¿+++ακ+++$ομ+++ακτ+++συρ+++Π«+++ἠτ+++συμ+++ὠτ+++συμ+++ὠτ+++συμ+++ὠ ∓,-,-ο∓,=%-ὠ,-.-È,+,+ά,-,3,+ά,-,3,+ά,-,3,+ά,-,3", "∓èÍ∓èÆ∓èÆ∓èÆ∓èÆ∓èÆ∓èÆ");
        public static bbVersionText ver001 = new bbVersionText("∓ïŠ∓ïŒ∓ïŒ∓ïŒ∓ïŒ∓ïŒ∓ïŒ∓ïŒ∓ïŒ∓ïŒ", "∓αÉ∓αÉ∓αÉ∓αÉ∓αÉ∓αÉ∓αÉ");
        public static bbVersionText ver002 = new bbVersionText("∓και+++ββ+++μου+++νou+++τ(∓,+ὠ∓,,¹∓,,¹∓,,¹∓,,¹∓,,¹∓,,¹∓,,¹∓,,¹∓,,¹", "∓αÃ∓αÃ∓αÃ∓αÃ∓αÃ∓αÃ∓αÃ");
        public static bbVersionText ver003 = new bbVersionText("∓σβ+++βββ+++ββδτδ+++ἰτ+++συρ∓,~∓,~∓,~∓,~∓,~∓,~∓,~", "∓αÂ∓αÂ∓αÂ∓αÂ∓αÂ∓αÂ∓αÂ");
        public static bbL strVarovaniPouzitiStarsiKarty = new bbL("∓βϔ∓βϔ∓βϔ∓βϔ∓βϔ+++(Ϙ+++ἠτ+++συμ∓šβ∓šβ∓šβ∓šβ∓šβ∓šβ", "");
        public static bbL strVarovaniDveRuzneKarty = new bbL("∓ϘϜ∓ϘϜ∓ϘϜ∓ϘϜ+++ϔ∓š∓š∓š∓š∓š∓š", "");
        public static bbL strVozidlo = new bbL("∓αªς+++*+++α∓šªς", "");

        /// <summary>
        /// Copies the data's messages first, then loads the activities, then runs the three checks,
        /// which append their findings. The value passed to the checks as spz is read through
        /// import.Vozidlo.DBVozidlo, so that chain must be set.
        /// </summary>
        public void Analyze(bbDigitachImportII import, ValbevoDDPData data)
        {
            foreach (ValbevoDDP_Message message in data.Messages.Items)
            {
                // Copied messages get empty strings in the two positions where the checks pass a
                // driver identification and spz.
                this.Messages.Add(new bbDigitachMessage(message.Type, message.Time, message.TimeEnd, "", "", message.Text));
            }
            this.LoadActivities(data);
            this.CheckAcceleration(import, import.Vozidlo.DBVozidlo.SPZ);
            this.CheckCards(data, import.Vozidlo.DBVozidlo.SPZ);

            this.CheckCalibration(import, import.Vozidlo.DBVozidlo.SPZ);
        }

        /// <summary>
        /// Reports each speed sample whose accel magnitude exceeds 15, whether positive or
        /// negative; a value of exactly 15 passes. Each message spans one minute either side of the
        /// sample time and includes the accel value.
        /// </summary>
        private void CheckAcceleration(bbDigitachImportII import, string spz)
        {
            foreach (bbDigitachSpeed speed in import.Rychlosti.Items)
            {
                if (Math.Abs(speed.accel) > 15f)
                {
                    Messages.Add(
                        new bbDigitachMessage(
                            lornerex.Classes.bbMessage.enType.error,
                            speed.time.AddMinutes(-1),
                            speed.time.AddMinutes(1),
                            "",
                            spz,
                            (string)bbDigitachAnalyzaLNG.strPrepinac + "∓∓+++»¡+++°*+++1.0+++ἰ+++->+++ºÆ+++·ÆØ∓∓+++»++++" + speed.accel + "∓∓+++»+++»+++µ"
                            )
                   );
                }
            }
        }

        /// <summary>
        /// Gathers activity changes from all three record sets, skipping any set that is null.
        /// Entries with slot dtaRidic go to Ridic and every other slot goes to Osadka. Both lists
        /// are sorted at the end so that the order-dependent lookups work.
        /// </summary>
        private void LoadActivities(ValbevoDDPData data)
        {
            if (data.VuActivities != null)
            {
                foreach (ValbevoDDP_030_VuActivities vu in data.VuActivities)
                {
                    foreach (ValbevoActivityChangeInfo information in vu.VuActivityDailyData.ActivityChangeInfos)
                    {
                        if (information.Slot == ValbevoActivityChangeInfoSlot.dtaRidic)
                        {
                            this.Ridic.Aktivity.Add(information);
                        }
                        else
                        {
                            this.Osadka.Aktivity.Add(information);
                        }
                    }
                }
            }
            if (data.VuActivities_G2 != null)
            {
                foreach (ValbevoDDP_030_VuActivities_G2 vuG2 in data.VuActivities_G2)
                {
                    foreach (ValbevoActivityChangeInfo information in vuG2.VuActivityDailyRecordArray.Records)
                    {
                        if (information.Slot == ValbevoActivityChangeInfoSlot.dtaRidic)
                        {
                            this.Ridic.Aktivity.Add(information);
                        }
                        else
                        {
                            this.Osadka.Aktivity.Add(information);
                        }
                    }
                }
            }
            if (data.VuActivities_G2_2 != null)
            {
                foreach (ValbevoDDP_030_VuActivities_G2_2 vuG2_2 in data.VuActivities_G2_2)
                {
                    foreach (ValbevoActivityChangeInfo information in vuG2_2.VuActivityDailyRecordArray.Records)
                    {
                        if (information.Slot == ValbevoActivityChangeInfoSlot.dtaRidic)
                        {
                            this.Ridic.Aktivity.Add(information);
                        }
                        else
                        {
                            this.Osadka.Aktivity.Add(information);
                        }
                    }
                }
            }
            this.Ridic.Aktivity.Sort();
            this.Osadka.Aktivity.Sort();
        }

        /// <summary>
        /// Makes two passes over the same insertion records from all three record sets. The first
        /// pass folds them into one CardInfo per card and flags cards that share a holder name but
        /// have different driver identifications. The second pass flags sessions in which a
        /// driver's older card was used after a newer card of that driver had already appeared.
        /// </summary>
        private void CheckCards(ValbevoDDPData data, string spz)
        {
            bbDigitachAnalyza.CardInfoList list = new bbDigitachAnalyza.CardInfoList();
            foreach (ValbevoDDP_030_VuActivities vu in data.VuActivities)
            {
                foreach (ValbevoVuCardIWRecord iwRecord in vu.VuCardIWData.VuCardIWRecords)
                {
                    list.AddRecord(ValbevoVuCardIWRecord_G2.FromG1(iwRecord));
                }
            }
            foreach (ValbevoDDP_030_VuActivities_G2 vuG2 in data.VuActivities_G2)
            {
                foreach (ValbevoVuCardIWRecord_G2 iwRecord in vuG2.VuCardIWRecordArray.Records)
                {
                    list.AddRecord(iwRecord);
                }
            }
            foreach (ValbevoDDP_030_VuActivities_G2_2 vuG2_2 in data.VuActivities_G2_2)
            {
                foreach (ValbevoVuCardIWRecord_G2 iwRecord in vuG2_2.VuCardIWRecordArray.Records)
                {
                    list.AddRecord(iwRecord);
                }
            }
            // Every ordered pair is tested, so a mismatched pair gives one warning from each
            // card's side. Each warning runs for one day from that card's latest insertion day.
            for (int i = 0; i < list.Count; i++)
            {
                bbDigitachAnalyza.CardInfo card = list[i];
                for (int k = 0; k < list.Count; k++)
                {
                    bbDigitachAnalyza.CardInfo other = list[k];
                    if ((card.driverIdentification != other.driverIdentification) && (card.holderName == other.holderName))
                    {
                        Messages.Add(new bbDigitachMessage(lornerex.Classes.bbMessage.enType.warning, card.insertedTime, card.insertedTime.AddDays(1.0), card.driverIdentification, spz, (string)bbDigitachAnalyza.strVarovaniDveRuzneKarty + Chs.time + other.ToString() + Chs.time + (string)bbDigitachAnalyza.strVozidlo + Chs.spec + spz));
                    }
                }
            }

            // Gathers the records again without the date filter in AddRecord. Because of that,
            // Find returns null for an out-of-range record unless the same card also has records
            // in range, and those records are skipped.
            List<ValbevoVuCardIWRecord_G2> iwRecords = new List<ValbevoVuCardIWRecord_G2>();
            foreach (ValbevoDDP_030_VuActivities vu in data.VuActivities)
            {
                foreach (ValbevoVuCardIWRecord iwRecord in vu.VuCardIWData.VuCardIWRecords)
                {
                    iwRecords.Add(ValbevoVuCardIWRecord_G2.FromG1(iwRecord));
                }
            }
            foreach (ValbevoDDP_030_VuActivities_G2 vuG2 in data.VuActivities_G2)
            {
                foreach (ValbevoVuCardIWRecord_G2 iwRecord in vuG2.VuCardIWRecordArray.Records)
                {
                    iwRecords.Add(iwRecord);
                }
            }
            foreach (ValbevoDDP_030_VuActivities_G2_2 vuG2_2 in data.VuActivities_G2_2)
            {
                foreach (ValbevoVuCardIWRecord_G2 iwRecord in vuG2_2.VuCardIWRecordArray.Records)
                {
                    iwRecords.Add(iwRecord);
                }
            }
            foreach (ValbevoVuCardIWRecord_G2 record in iwRecords)
            {
                bbDigitachAnalyza.CardInfo card = list.Find(record);
                if (card != null)
                {
                    foreach (bbDigitachAnalyza.CardInfo other in list)
                    {
                        // Reports a session with card when another card has the same driver
                        // identification, card is older by IsOlderThan, and the other card's
                        // earliest insertion day began before this session's insertion. Example:
                        // if the newer card was first seen on day D, any session with the older
                        // card starting after midnight of D is reported, spanning that session's
                        // insertion and withdrawal times.
                        if ((other != card) && ((card.driverIdentification == other.driverIdentification) && (card.IsOlderThan(other) && (record.CardInsertionTime.Value > other.minOfInsertedTime))))
                        {
                            Messages.Add(new bbDigitachMessage(lornerex.Classes.bbMessage.enType.error, record.CardInsertionTime.Value, record.CardWithdrawalTime.Value, card.driverIdentification, spz, (string)bbDigitachAnalyza.strVarovaniPouzitiStarsiKarty + card.ToString() + Chs.time + other.ToString() + Chs.time + (string)bbDigitachAnalyza.strVozidlo + Chs.spec + spz));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the whole span, from the earliest of the data start and every calibration's old
        /// time up to the data end, with brush 0. Then adds each calibration's span, from its old
        /// time to its next calibration date, with brush 1. Every resulting interval that still has
        /// brush 0 becomes an error message.
        /// </summary>
        private void CheckCalibration(bbDigitachImportII import, string spz)
        {
            // Lowered below to the earliest calibration old time, so the bounds given to
            // bbDataIntervals start no later than any span added afterwards.
            DateTime cAS_OD = import.DataRange.CAS_OD;
            foreach (bbDigitachCalibration calibration in import.Kalibrace.Items)
            {
                if (calibration.Data.OldTimeValue.Value < cAS_OD)
                {
                    cAS_OD = calibration.Data.OldTimeValue.Value;
                }
            }
            this.BezKalibrace = new bbDataIntervals<DateTime, int>(cAS_OD, import.DataRange.CAS_DO);
            this.BezKalibrace.Add(cAS_OD, import.DataRange.CAS_DO, 0);
            foreach (bbDigitachCalibration calibration2 in import.Kalibrace.Items)
            {
                this.BezKalibrace.Add(calibration2.Data.OldTimeValue.Value, calibration2.Data.NextCalibrationDate.Value, 1);
            }
            foreach (bbDataInterval<DateTime, int> interval in this.BezKalibrace.Items)
            {
                if (interval.Brush == 0)
                {
                    this.Messages.Add(new bbDigitachMessage(bbMessage.enType.error, interval.Begin, interval.End, "", spz, bbDigitachAnalyzaLNG.strBezKalibrace));
                }
            }
        }

        /// <summary>
        /// Null until CheckCalibration runs; after that it holds the coverage intervals built
        /// there.
        /// </summary>
        public bbDataIntervals<DateTime, int> BezKalibrace;

        /// <summary>
        /// Represents one card as seen across its insertion records. minOfInsertedTime and
        /// insertedTime are the earliest and latest insertion days, each cut to the start of the
        /// day.
        /// </summary>
        private class CardInfo
        {
            public string holderName = "";
            public string driverIdentification = "";
            public string cardNumber = "";
            public int generation = 1;
            public DateTime validTo = DateTime.MinValue;
            public DateTime minOfInsertedTime = DateTime.MaxValue;
            public DateTime insertedTime = DateTime.MinValue;
            public char cardRenewalIndex = '0';
            public char cardReplacementIndex = '0';

            /// <summary>
            /// Decides which of two cards is older. An earlier validTo gives true at once, but a
            /// later validTo does not give false: a lower renewal index, or an equal renewal index
            /// with a lower replacement index, still counts as older. Example: equal renewal
            /// indexes '1' and '1' with replacement indexes '0' and '2' give true.
            /// </summary>
            public bool IsOlderThan(bbDigitachAnalyza.CardInfo i)
            {
                if (validTo < i.validTo)
                {
                    return true;
                }
                if (cardRenewalIndex < i.cardRenewalIndex)
                {
                    return true;
                }
                if ((cardRenewalIndex == i.cardRenewalIndex) && (cardReplacementIndex < i.cardReplacementIndex))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Holder name and card number separated by Chs.time, as placed inside the warning
            /// texts.
            /// </summary>
            public override string ToString()
            {
                return this.holderName + Chs.time + " " + this.cardNumber + Chs.time;
            }
        }

        /// <summary>
        /// Find matches on holder name, driver identification, generation and card number together,
        /// so the same number under another generation gives a separate entry.
        /// </summary>
        private class CardInfoList : List<bbDigitachAnalyza.CardInfo>
        {
            public bbDigitachAnalyza.CardInfo Find(ValbevoVuCardIWRecord_G2 record)
            {
                foreach (bbDigitachAnalyza.CardInfo card in this)
                {
                    if ((card.holderName == record.CardHolderName.ToString()) && (card.driverIdentification == record.FullCardNumberAndGeneration.FullCardNumber.CardNumber.DriverIdentification) && (card.generation == record.FullCardNumberAndGeneration.Generation.Value) && (card.cardNumber == record.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString()))
                    {
                        return card;
                    }
                }
                return null;
            }

            public void AddRecord(ValbevoVuCardIWRecord_G2 record)
            {
                // Uses the insertion day; a record whose day falls outside the two fixed year
                // bounds is ignored entirely, so it neither creates nor widens a card.
                DateTime time = bbDateTime.StartOfTheDay(record.CardInsertionTime.Value);
                if ((time < new DateTime(0x7cf, 1, 1)) || (time > new DateTime(0x834, 1, 1)))
                {
                    return;
                }
                bbDigitachAnalyza.CardInfo card = this.Find(record);
                if (card == null)
                {
                    // A new card takes its identity, indexes and expiry from this first record.
                    // Later records for the same card only widen the insertion-day range, so their
                    // expiry and indexes are never read.
                    card = new bbDigitachAnalyza.CardInfo();
                    card.holderName = record.CardHolderName.ToString();
                    card.driverIdentification = record.FullCardNumberAndGeneration.FullCardNumber.CardNumber.DriverIdentification;
                    card.generation = record.FullCardNumberAndGeneration.Generation.Value;
                    card.cardNumber = record.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString();
                    card.cardRenewalIndex = record.FullCardNumberAndGeneration.FullCardNumber.CardNumber.CardRenewalIndex.Value;
                    card.cardReplacementIndex = record.FullCardNumberAndGeneration.FullCardNumber.CardNumber.CardReplacementIndex.Value;
                    card.validTo = record.CardExpiryDate.Value;
                    card.minOfInsertedTime = time;
                    card.insertedTime = time;
                    this.Add(card);
                }
                else
                {
                    if (card.minOfInsertedTime > time)
                    {
                        card.minOfInsertedTime = time;
                    }
                    if (card.insertedTime < time)
                    {
                        card.insertedTime = time;
                    }
                }
            }
        }
    }
}
