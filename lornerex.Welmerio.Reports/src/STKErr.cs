/*
 * Holds one error entry with a code, text, relevance, type and parent page, and sorts entries by
 * code. The four-argument constructor gives the entry the OK type. The two-argument constructor
 * gives it the error type and leaves relevance and parent page null.
 */
using System;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// STKErr
    /// Card error description record for broker.
    /// </summary>
    public class STKErr: IComparable<STKErr>
    {
        private string kod;
        private string text;
        private string relevance;
        private string type;
        private string page;

        public string Kod {
            get { return kod; }
            set { kod = value; }
        }
        public string Text {
            get { return text; }
            set { text = value; }
        }
        /// <summary>
        /// Error value for the grid display
        /// </summary>
        public string Relevance {
            get { return relevance; }
            set { relevance = value; }
        }
        public string Type {
            get { return type; }
            set { type = value; }
        }
        public string PageParent {//card page parent
            get { return page; }
            set { page = value; }
        }

        public STKErr(string Kod, string Text, string Relevance, string PageParent)
        {
            this.Kod = Kod;
            this.Text = Text;
            this.Relevance = Relevance;
            this.Type = Reports.bm.sSTK_OK;
            this.PageParent = PageParent;
        }
        public STKErr(string Kod, string Text)
        {
            this.Kod = Kod;
            this.Text = Text;
            Type = Reports.bm.sError;
        }
        /// <summary>
        /// Orders entries by Kod using culture-sensitive string comparison. A null Kod on this
        /// entry throws, and so does a null x. A null Kod on x makes this entry sort after it.
        /// </summary>
        public int CompareTo(STKErr x)
        {
            return (Kod.CompareTo(x.Kod));
        }

    }//eof STKError
}
