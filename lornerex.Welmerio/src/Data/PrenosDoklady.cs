/*
 * Parses the document section of a transfer into Seznam: a count, then that many entries, each
 * made of two timestamps and a text ending at the next-part separator.
 */
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Data
{
    public class PrenosDoklady
    {
        public List<PrenosDoklad> Seznam
        {
            get { return _SEZNAM; }
            set { _SEZNAM = value; }
        }
        private List<PrenosDoklad> _SEZNAM = new List<PrenosDoklad>();
        public PrenosDoklady(string input)
        {
            Reader r = new Reader(input);
            // A count of zero yields an empty list; non-numeric count text throws from
            // Convert.ToInt32.
            int COUNT = Convert.ToInt32(r.ReadToSeparator(DBDataPrenosLNG.strSeparatorPartStart));
            for (int i = 0; i < COUNT; i++)
            {
                // Start and end are fixed ten-character fields with no separator between them.
                DateTime CAS_OD = PrenosDecode.getDate(r.Read(10));
                DateTime CAS_DO = PrenosDecode.getDate(r.Read(10));
                string TEXT = r.ReadToSeparator(PrenosFileLNG.strSeparatorNextPart);
                PrenosDoklad item = new PrenosDoklad(CAS_OD, CAS_DO, TEXT);
                this._SEZNAM.Add(item);
            }
        }
    }
}
