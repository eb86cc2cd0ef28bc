/*
 * Runs as a background task that polls PC/SC once a second and keeps one bbgCardReaderInfo per
 * reader name ever seen, so other code can ask which readers and cards are present. Each poll
 * marks every entry unrefreshed, refreshes each reader the context lists, and then reports
 * unlisted entries as having lost their card and their reader. When a card first appears, it is
 * opened through bbSmartCard, its identification files and tachograph card type are read, and an
 * insertion action carrying a bbgCardInsertInfo goes to Progress. List membership and the query
 * methods use refresh_lock, while the per-reader refresh and its card reads run without holding
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using lornerex.Welmerio.Digitach;
using PCSC;

namespace lornerex.Welmerio.Services
{
    public class bbgCards_ths : App.bbBackgroundTask_ths
    {
        public static App.bbVersionText v002 = new App.bbVersionText(a.cz.닌늮(), a.cz.닌늙());
        public static App.bbVersionText v001 = new App.bbVersionText(a.cz.늰뉾(), a.cz.닌늓());

        private object refresh_lock = new object();
        /// <summary>
        /// Entries are only added, never removed here; a vanished reader just has ReaderPresent
        /// cleared, and its entry is reused if the same name returns.
        /// </summary>
        private List<bbgCardReaderInfo> readers = new List<bbgCardReaderInfo>();
        public bbgCards_ths()
        : base(a.cz.닌늒(),null)
        {
        }
        
        private bbgCardReaderInfo GetReaderInfo(string readerName)
        {
            // Matches the exact reader name and creates the entry on first sight, so each name has
            // at most one entry.
            lock(refresh_lock)
            {
                foreach (bbgCardReaderInfo r in readers)
                {
                    if (r.CardReaderName == readerName)
                        return r;
                }
                bbgCardReaderInfo r2 = new bbgCardReaderInfo(readerName);
                readers.Add(r2);
                return r2;
            }
        }
        public List<bbgCardReader> GetReaders()
        {
            lock (refresh_lock)
            {
                // Returns new snapshot objects for present readers only, so callers never hold the
                // live entries.
                List<bbgCardReader> list = new List<bbgCardReader>();
                foreach (bbgCardReaderInfo r in readers)
                {
                    if (r.ReaderPresent)
                        list.Add(new bbgCardReader(r.CardReaderName, r.CardType, r.CardChipIdentification.SerialNumber));
                }
                return list;
            }
        }

        private void Refresh(bbgCardReaderInfo r)
        {
            try
            {
                // A reader seen for the first time, or again after being marked absent, starts
                // with no card and is reported as attached.
                if (!r.ReaderPresent)
                {
                    r.ReaderPresent = true;
                    r.CardType = bbgCardType.None;
                    r.CardIccIdentification = new ValbevoCardIccIdentification();
                    r.CardChipIdentification = new ValbevoCardChipIdentification();
                    Progress.WriteMessage(r.CardReaderName + a.cz.닌닎(), ConsoleColor.White);
                    Progress.WriteAction(a.cz.닌늏(), r.CardReaderName, null, ConsoleColor.DarkGreen);
                }
                // The status comes from the shared context without connecting to the reader.
                SCardReaderState state = bbSmartCard.GetReaderStatus(r.CardReaderName);

                // An empty slot clears a previously known card and reports the removal once; later
                // polls of the empty reader do nothing.
                if (state.IsEvent(SCRState.Empty))
                {
                    if (r.CardType != bbgCardType.None)
                    {
                        r.CardType = bbgCardType.None;
                        r.CardIccIdentification = new ValbevoCardIccIdentification();
                        r.CardChipIdentification = new ValbevoCardChipIdentification();
                        Progress.WriteMessage(r.CardReaderName + a.cz.닌닑(), ConsoleColor.White);
                        Progress.WriteAction(a.cz.닌닉(), r.CardReaderName, null, ConsoleColor.DarkGreen);
                    }
                    return;
                }
                // While the card is held by another party or cannot be used, this poll leaves the
                // entry unchanged, so detection is retried on the next poll.
                if (state.IsEvent(SCRState.Exclusive) ||
                    state.IsEvent(SCRState.InUse) ||
                    state.IsEvent(SCRState.Mute) ||
                    state.IsEvent(SCRState.Unavailable))
                {
                    return;
                }
                // A card is read only while CardType is None, that is, once per insertion.
                if (state.IsEvent(SCRState.Present) && (r.CardType == bbgCardType.None))
                {
                    // Disposing at the end of the block disconnects with a card reset, also when
                    // an exception leaves it.
                    using (bbSmartCard card = new bbSmartCard(r.CardReaderName))
                    {
                        // Unknown is set before any read, so if a later step throws, the entry
                        // stays Unknown and the card is not read again until it is removed.
                        r.CardType = bbgCardType.Unknown;
                        r.CardIccIdentification = new ValbevoCardIccIdentification();
                        r.CardChipIdentification = new ValbevoCardChipIdentification();
                        // The identification reads have their own try, so a failure there still
                        // lets card-type detection run.
                        try
                        {
                            using (MemoryStream m = new MemoryStream())
                            {
                                // EF 0002 (25 bytes) feeds the ICC identification and EF 0005 (8
                                // bytes) feeds the chip identification; each stream is rewound
                                // before parsing.
                                card.SelectFile(0x0002);
                                card.Read(25, m);
                                m.Position = 0;
                                r.CardIccIdentification.LoadFromStream(m);
                            }
                            using (MemoryStream m2 = new MemoryStream())
                            {
                                card.SelectFile(0x0005);
                                card.Read(8, m2);
                                m2.Position = 0;
                                r.CardChipIdentification.LoadFromStream(m2);
                            }
                        }
                        catch
                        { }
                        // GetCardType reads EF 0501 inside this directory, so the directory is
                        // selected first; a failure here goes to the outer catch and is reported
                        // as an error.
                        card.SelectDF(ValbevoCardReader.DF_Tachograph);
                        ValbevoEquipmentTypeValue e = card.GetCardType();
                        // Only these five equipment types map to a bbgCardType; any other value
                        // leaves Unknown.
                        if (e == ValbevoEquipmentTypeValue.dtetDriverCard)
                            r.CardType = bbgCardType.DriverCard;
                        if (e == ValbevoEquipmentTypeValue.dtetWorkshopCard)
                            r.CardType = bbgCardType.WorkshopCard;
                        if (e == ValbevoEquipmentTypeValue.dtetControlCard)
                            r.CardType = bbgCardType.ControlCard;
                        if (e == ValbevoEquipmentTypeValue.dtetCompanyCard)
                            r.CardType = bbgCardType.CompanyCard;
                        if (e == ValbevoEquipmentTypeValue.dtetManufactoringCard)
                            r.CardType = bbgCardType.ManufactoringCard;

                        Progress.WriteMessage(r.CardReaderName + a.cz.닌뉪() + r.CardChipIdentification.SerialNumber + a.cz.닌늣() + r.CardType.ToString(), ConsoleColor.White);
                        // The insert info carries the raw equipment type e rather than the mapped
                        // CardType, plus the same identification objects the entry holds.
                        bbgCardInsertInfo i = new bbgCardInsertInfo();
                        i.CardReaderName = r.CardReaderName;
                        i.CardType = e;
                        i.CardIccIdentification = r.CardIccIdentification;
                        i.CardChipIdentification = r.CardChipIdentification;
                        Progress.WriteAction(a.cz.닌늂(), i, null, ConsoleColor.DarkGreen);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported and swallowed, so one failing reader does not stop the poll
                // of the others.
                Progress.WriteError(ex.Message, null, ConsoleColor.Red);
            }
        }

        private void Refresh()
        {
            // First phase: every entry is marked unrefreshed under the lock.
            lock (refresh_lock)
            {
                foreach (bbgCardReaderInfo r in readers)
                    r.Refreshed = false;
            };

            // Second phase runs without the lock: each listed reader is fetched or created, marked
            // refreshed and updated, which may include card I/O.
            string[]? readerNames = bbSmartCard.GetReaders();
            if (readerNames != null)
            {
                foreach (string n in readerNames)
                {
                    bbgCardReaderInfo r = GetReaderInfo(n);
                    r.Refreshed = true;
                    Refresh(r);
                }
            }

            // Third phase: unlisted entries first lose their card, then their presence, and each
            // change is reported once because the flags are checked before reporting.
            lock (refresh_lock)
            {
                foreach (bbgCardReaderInfo r in readers)
                {
                    if (!r.Refreshed)
                    {
                        if (r.CardType != bbgCardType.None)
                        {
                            r.CardType = bbgCardType.None;
                            r.CardChipIdentification = new ValbevoCardChipIdentification();
                            r.CardIccIdentification = new ValbevoCardIccIdentification();
                            Progress.WriteMessage(r.CardReaderName + a.cz.닌닒(), ConsoleColor.White);
                            Progress.WriteAction(a.cz.닌닉(), r.CardReaderName, null, ConsoleColor.DarkGreen);
                        }
                        if (r.ReaderPresent)
                        {
                            r.ReaderPresent = false;
                            Progress.WriteMessage(r.CardReaderName + a.cz.닌뉮(), ConsoleColor.White);
                            Progress.WriteAction(a.cz.닌늷(), r.CardReaderName, null, ConsoleColor.DarkGreen);
                        }
                    }
                }
            }
        }

        protected override async Task Work()
        {
            Progress.WriteBegin(a.cz.뉪뉴(), ConsoleColor.DarkMagenta);
            // Polls until cancellation is requested; an exception from a whole poll is reported,
            // and the loop carries on after the one-second delay.
            while (!Progress.CancelRequest)
            {
                try
                {
                    Refresh();
                }
                catch (Exception exc)
                {
                    Progress.WriteError(a.cz.뉪닗() + exc.Message, null, ConsoleColor.Red);
                }

                await Task.Delay(1000);
            }
            Progress.WriteEnd(a.cz.뉪늵(), ConsoleColor.DarkMagenta);
        }

        public string? GetCompanyCardReaderName(string card_chip_sn)
        {
            // Returns the first reader holding a company card with the given chip serial, or null
            // if none matches.
            lock (refresh_lock)
            {
                foreach (bbgCardReaderInfo r in readers)
                {
                    if ((r.CardType == bbgCardType.CompanyCard) && (r.CardChipIdentification.SerialNumber == card_chip_sn))
                        return r.CardReaderName;
                }
                return null;
            }
        }

        public string? GetFirstCompanyCardReaderName()
        {
            // List order is the order in which readers were first seen, so that order decides
            // which company card reader is returned.
            lock (refresh_lock)
            {
                foreach (bbgCardReaderInfo r in readers)
                {
                    if (r.CardType == bbgCardType.CompanyCard)
                        return r.CardReaderName;
                }
                return null;
            }
        }

        public string GetCardsInfo()
        {
            // Builds one line per known reader, absent ones included, with its presence, card type
            // and chip serial.
            lock(refresh_lock)
            {
                string s = a.cz.닌늃() + Environment.NewLine;
                foreach (bbgCardReaderInfo r in readers)
                {
                    s = s + a.cz.닌늨() + r.CardReaderName + a.cz.닌닢() + r.ReaderPresent.ToString() + a.cz.닌닅() + r.CardType.ToString() + a.cz.닌늧() + r.CardChipIdentification.SerialNumber + Environment.NewLine;
                }
                    return s;
            }
        }

    }
}
