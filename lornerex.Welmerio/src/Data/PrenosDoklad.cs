/*
 * Holds one document entry parsed from a transfer: a start time, an end time and a text, each of
 * which can be changed after construction.
 */
using System;

namespace lornerex.Welmerio.Data
{
    public class PrenosDoklad
    {
        private DateTime _CAS_OD;
        private DateTime _CAS_DO;
        private String _TEXT;
        public DateTime Cas_od
        {
            get { return _CAS_OD; }
            set { _CAS_OD = value; }
        }
        public DateTime Cas_do
        {
            get { return _CAS_DO; }
            set { _CAS_DO = value; }
        }
        public String Text
        {
            get { return _TEXT; }
            set { _TEXT = value; }
        }
        public PrenosDoklad(DateTime cas_od, DateTime cas_do, string text)
        {
            _CAS_OD = cas_od;
            _CAS_DO = cas_do;
            _TEXT = text;
        }
    }
}
