/*
 * Pairs a string identifier with an AetrIntervals collection; both are plain get/set properties
 * with no checks, so either may be null.
 */
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.Reports
{
    public class ObjectIntervals
    {
        private string ident;
        private AetrIntervals intervals;

        public string Ident
        {
            get { return ident; }
            set { ident = value; }
        }
        public AetrIntervals Intervals
        {
            get { return intervals; }
            set { intervals = value; }
        }
    }
}
