/*
 * Parses one result section of a transfer and answers time-range queries over it. The constructor
 * reads the norm header and cuts the rest into five sections. It parses each with a fresh reader:
 * activity items, safe breaks, TODs, compensations with nested placements, and messages.
 * PrepareItems then sorts the items and chains their end times, which CAS_OD, CAS_DO, SumItems and
 * PrenosDecode.GetItemByTime rely on. SumInterval and SumItems total, in minutes, how much of the
 * items of one type falls inside a given window.
 */
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Data
{
    public class PrenosResult
    {
        /// <summary>
        /// Severity levels carried by messages, matching the digits 0 to 3 in the text.
        /// </summary>
        public enum PrenosMessageZavaznost
        {
            Zadne = 0,
            Mirne = 1,
            Zavazne = 2,
            VelmiZavazne = 3
        }
        /// <summary>
        /// Sorts the items by their default ordering and sets each item's CAS_DO to the next item's
        /// CAS. For example, items at 8:00, 9:30 and 11:00 end at 9:30, 11:00 and 11:00, so the
        /// last one spans no time. With zero or one item the loop does not run, and a lone item's
        /// CAS_DO is left as constructed.
        /// </summary>
        public void PrepareItems()
        {
            items.Sort();
            for (int i = 0; i < items.Count - 1; i++)
            {
                PrenosItem item = items[i]; 
                PrenosItem next = items[i + 1];
                item.CAS_DO = next.CAS;
                next.CAS_DO = next.CAS;
            }

        }
        public string norma = string.Empty;
        public string description = string.Empty;
        public string groupDescription = string.Empty;
        public List<PrenosItem> items = new List<PrenosItem>();
        public List<PrenosMessage> messages = new List<PrenosMessage>();
        public List<PrenosBePrestavka> bePrestavky = new List<PrenosBePrestavka>();
        public List<PrenosTod> tods = new List<PrenosTod>();
        public List<PrenosNahrada> nahrady = new List<PrenosNahrada>();
        public PrenosResult(string input)
        {
            Reader r = new Reader(input);
            norma = r.ReadToSeparator(PrenosFileLNG.strSeparatorNextPart);
            description = r.ReadToSeparator(PrenosFileLNG.strSeparatorNextPart);
            groupDescription = r.ReadToSeparator(PrenosEncodeLNG.strSeparatorResultPart);
            // The five sections follow in a fixed order, each ended by the result separator.
            string physCounts = r.ReadToSeparator(PrenosResultLNG.strSeparatorResultPart);
            string bePrestavkyPart = r.ReadToSeparator(PrenosResultLNG.strSeparatorResultPart);
            string todsPart = r.ReadToSeparator(PrenosResultLNG.strSeparatorResultPart);
            string nahradyPart = r.ReadToSeparator(PrenosResultLNG.strSeparatorResultPart);
            string messagesPart = r.ReadToSeparator(PrenosResultLNG.strSeparatorResultPart);
            //Prepare physics
            r = new Reader(physCounts);
            // Section version prefixes are skipped unread; their length is one character here, for
            // TODs, compensations and placements, and two for safe breaks and messages.
            r.Read(1); //Version 
            int COUNT = Convert.ToInt32(r.ReadToSeparator(PrenosResultLNG.strSeparatorPartStart));
            for (int i = 0; i < COUNT; i++)
            {
                // An item is a type character, a ten-character timestamp and a flag that is true
                // only for 'A'.
                char TYP = r.ReadChar();
                DateTime CAS = PrenosDecode.getDate(r.Read(10));
                bool Osadka = false;
                if (r.ReadChar() == 'A')
                    Osadka = true;
                PrenosItem item = new PrenosItem(TYP, CAS, Osadka);
                this.items.Add(item);
            }
            // Items carry no end time in the text, so end times are derived here right after the
            // items are read.
            PrepareItems();
            //bezpecne prestavky
            r = new Reader(bePrestavkyPart);
            r.Read(2); //Version 
            COUNT = Convert.ToInt32(r.ReadToSeparator(PrenosResultLNG.strSeparatorPartStart));
            for (int i = 0; i < COUNT; i++)
            {
                DateTime CAS_OD = PrenosDecode.getDate(r.Read(10));
                DateTime CAS_DO = PrenosDecode.getDate(r.Read(10));

                PrenosBePrestavka item = new PrenosBePrestavka(CAS_OD, CAS_DO);
                this.bePrestavky.Add(item);
            }
            //todsPart
            r = new Reader(todsPart);
            r.Read(1); //Version 
            COUNT = Convert.ToInt32(r.ReadToSeparator(PrenosResultLNG.strSeparatorPartStart));
            for (int i = 0; i < COUNT; i++)
            {
                DateTime CAS_OD = PrenosDecode.getDate(r.Read(10));
                DateTime CAS_DO = PrenosDecode.getDate(r.Read(10));
                bool isWeekTOD = false;
                if (r.ReadChar() == 'A')
                {
                    isWeekTOD = true;
                }
                PrenosTod item = new PrenosTod(CAS_OD, CAS_DO, isWeekTOD);
                this.tods.Add(item);
            }
            //nahradyPart
            r = new Reader(nahradyPart);
            r.Read(1); //Version 
            COUNT = Convert.ToInt32(r.ReadToSeparator(PrenosResultLNG.strSeparatorPartStart));
            for (int i = 0; i < COUNT; i++)
            {
                DateTime CAS_OD = PrenosDecode.getDate(r.Read(10));
                DateTime CAS_DO = PrenosDecode.getDate(r.Read(10));
                bool nahrazenoVse = false;
                if (r.ReadChar() == 'A')
                {
                    nahrazenoVse = true;
                }
                PrenosNahrada item = new PrenosNahrada(CAS_OD, CAS_DO, nahrazenoVse);

                // Each compensation is followed, in the same reader, by its own versioned
                // placement count and placements.
                r.Read(1); //Version 
                int COUNT2 = Convert.ToInt32(r.ReadToSeparator(PrenosResultLNG.strSeparatorPartStart));
                for (int j = 0; j < COUNT2; j++)
                {
                    DateTime umisteniCasOd = PrenosDecode.getDate(r.Read(10));
                    DateTime umisteniCasDo = PrenosDecode.getDate(r.Read(10));
                    PrenosUmisteni itemUmisteni = new PrenosUmisteni(umisteniCasOd, umisteniCasDo);
                    item.Umistenis.Add(itemUmisteni);
                }
                this.nahrady.Add(item);
            }

            //messagesPart
            r = new Reader(messagesPart);
            r.Read(2); //Version 
            // Messages carry no count, so they are read until the section text ends; each one gets
            // this result's norm and descriptions attached.
            while (!r.EOF)
            {
                DateTime CAS_OD = PrenosDecode.getDate(r.Read(10));
                DateTime CAS_DO = PrenosDecode.getDate(r.Read(10));
                string MESSAGE = r.ReadToSeparator(PrenosFileLNG.strSeparatorNextPart);
                PrenosMessageZavaznost zavaznost = getZavaznost(r.ReadChar());
                PrenosMessage item = new PrenosMessage(this.norma, this.description, groupDescription, CAS_OD, CAS_DO, MESSAGE, zavaznost);
                this.messages.Add(item);
            }
        }
        /// <summary>
        /// Unknown severity characters map to Zadne, the same as '0'.
        /// </summary>
        private PrenosMessageZavaznost getZavaznost(char pZavaznost)
        {
            switch (pZavaznost)
            {
                case '0':
                    return PrenosMessageZavaznost.Zadne;
                case '1':
                    return PrenosMessageZavaznost.Mirne;
                case '2':
                    return PrenosMessageZavaznost.Zavazne;
                case '3':
                    return PrenosMessageZavaznost.VelmiZavazne;
                default:
                    return PrenosMessageZavaznost.Zadne;
            }
        }
        /// <summary>
        /// Start of the first sorted item. An empty result gives DateTime.MaxValue, which
        /// PrenosDecode.CAS_OD ignores.
        /// </summary>
        public DateTime CAS_OD
        {
            get
            {
                if (items.Count > 0)
                {
                    return items[0].CAS;
                }
                return DateTime.MaxValue;
            }
        }
        /// <summary>
        /// Start of the last sorted item. An empty result gives DateTime.MinValue, which
        /// PrenosDecode.CAS_DO ignores.
        /// </summary>
        public DateTime CAS_DO
        {
            get
            {
                if (items.Count > 0)
                {
                    return items[items.Count - 1].CAS;
                }
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// Returns the minutes of the interval from iCAS_OD to iCAS_DO that lie inside the window
        /// from CAS_OD to CAS_DO. For example, window 8:00 to 12:00 and interval 7:00 to 9:30 are
        /// clipped to 8:00 to 9:30, giving 90. Intervals entirely outside, or only touching an edge
        /// of the window, give 0.
        /// </summary>
        public double SumInterval(DateTime CAS_OD, DateTime CAS_DO, DateTime iCAS_OD, DateTime iCAS_DO)
        {
            if (iCAS_DO <= CAS_OD)
            {
                return 0;
            }
            if (iCAS_OD >= CAS_DO)
            {
                return 0;
            }
            if (iCAS_OD < CAS_OD)
            {
                iCAS_OD = CAS_OD;
            }
            if (iCAS_DO > CAS_DO)
            {
                iCAS_DO = CAS_DO;
            }
            return iCAS_DO.Subtract(iCAS_OD).TotalMinutes;
        }
        /// <summary>
        /// Adds the in-window minutes of every item whose TYP equals TYP, using the end times set
        /// by PrepareItems; the last item spans no time and adds 0.
        /// </summary>
        public double SumItems(DateTime CAS_OD, DateTime CAS_DO, string TYP)
        {
            double sum = 0;
            foreach (PrenosItem item in this.items)
            {
                if (item.TYP == TYP)
                {
                    sum = sum + SumInterval(CAS_OD, CAS_DO, item.CAS, item.CAS_DO);
                }
            }
            return sum;
        }
    }
}
