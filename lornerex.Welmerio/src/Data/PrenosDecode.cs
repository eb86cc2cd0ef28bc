/*
 * Parses a transfer text into documents, a version string and a list of per-norm results, and
 * answers questions about them. The constructor splits the input at separators and hands each
 * section to PrenosDoklady or PrenosResult to parse. getDate is the shared parser for the
 * ten-character timestamps used throughout the format. The query members then scan the parsed
 * results for the overall time span, all messages, and the item or message covering a given
 * moment.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.Data
{
    public class PrenosDecode
    {
        private string _Version;
        private PrenosDoklady _Doklady;
        /// <summary>
        /// Reads five two-digit fields in the order year, month, day, hour, minute. Years 80 to 99
        /// map to the 1900s and every other value to the 2000s, so 85 becomes 1985 and 30 becomes
        /// 2030. Non-numeric fields throw from Convert.ToInt32, and impossible dates throw from the
        /// DateTime constructor.
        /// </summary>
        public static DateTime getDate(String value)
        {
            Reader r = new Reader(value);
            int year = Convert.ToInt32(r.Read(2));
            if (year >= 80 && year <= 99)
            {
                year = year + 1900;
            }
            else
            {
                year = year + 2000;
            }
            int month = Convert.ToInt32(r.Read(2));
            int day = Convert.ToInt32(r.Read(2));
            int hour = Convert.ToInt32(r.Read(2));
            int minute = Convert.ToInt32(r.Read(2));
            return new DateTime(year, month, day, hour, minute, 0);
        }
        public String Version
        {
            get { return _Version; }
        }

        public PrenosDoklady Doklady
        {
            get { return _Doklady; }
            set { _Doklady = value; }
        }
        public List<PrenosResult> prenosResults = new List<PrenosResult>();
        public PrenosDecode()
        {

        }
        public PrenosDecode(string input)
        {
            Reader r = new Reader(input);
            // Everything before the first file-part separator is skipped.
            r.ReadToSeparator(PrenosFileLNG.strSeparatorFilePart);
            Doklady = new PrenosDoklady(r.ReadToSeparator(PrenosFileLNG.strSeparatorDokladsPart));
            // The version text ends at the first result separator, which also opens the first
            // result.
            _Version = r.ReadToSeparator(PrenosFileLNG.strSeparatorResultPart);
            // Each following result runs to the next result separator or to the end of the input.
            while (!r.EOF)
            {
                PrenosResult item = new PrenosResult(r.ReadToSeparator(PrenosFileLNG.strSeparatorResultPart));
                this.prenosResults.Add(item);
            }
        }
        /// <summary>
        /// Earliest start among all results. A result without items reports DateTime.MaxValue and
        /// so never wins, and with no items anywhere the value falls back to one day before now.
        /// </summary>
        public DateTime CAS_OD
        {
            get
            {
                DateTime value = DateTime.MaxValue;
                foreach (PrenosResult item in this.prenosResults)
                {
                    if (value > item.CAS_OD)
                    {
                        value = item.CAS_OD;
                    }
                }
                if (value == DateTime.MaxValue)
                {
                    value = DateTime.Now.AddDays(-1);
                }
                return value;
            }
        }
        /// <summary>
        /// Latest end among all results, ignoring the DateTime.MinValue reported by empty results;
        /// with no items anywhere it falls back to one day after now.
        /// </summary>
        public DateTime CAS_DO
        {
            get
            {
                DateTime value = DateTime.MinValue;
                foreach (PrenosResult item in this.prenosResults)
                {
                    if (value < item.CAS_DO)
                    {
                        value = item.CAS_DO;
                    }
                }
                if (value == DateTime.MinValue)
                {
                    value = DateTime.Now.AddDays(+1);
                }
                return value;
            }
        }
        /// <summary>
        /// Builds a new list on each call, concatenating the messages in result order.
        /// </summary>
        public List<PrenosMessage> Messages
        {
            get
            {
                List<PrenosMessage> value = new List<PrenosMessage>();
                foreach (PrenosResult item in this.prenosResults)
                {
                    value.AddRange(item.messages);
                }
                return value;
            }
        }
        /// <summary>
        /// vrati polozku, ktera plati v dany cas
        /// </summary>
        public PrenosItem GetItemByTime(DateTime CAS)
        {
            // The first item whose half-open span from CAS up to CAS_DO contains the time wins,
            // searching results in order. The last item of each result ends at its own CAS and so
            // never matches. Returns null when nothing matches.
            foreach (PrenosResult result in this.prenosResults)
            {
                foreach (PrenosItem item in result.items)
                {
                    if ((CAS >= item.CAS) && (CAS < item.CAS_DO))
                    {
                        return item;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// The same half-open search over messages, using CAS_OD and CAS_DO; returns null when no
        /// message covers the time.
        /// </summary>
        public PrenosMessage GetErrorByTime(DateTime CAS)
        {
            foreach (PrenosResult result in this.prenosResults)
            {
                foreach (PrenosMessage item in result.messages)
                {
                    if ((CAS >= item.CAS_OD) && (CAS < item.CAS_DO))
                    {
                        return item;
                    }
                }
            }
            return null;
        }
    }
}
