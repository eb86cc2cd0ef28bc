/*
 * Collects timing for each query. Queries are grouped by a normalised text with parameter names
 * removed, and each group keeps a call count and a total in milliseconds. StartQuery finds or
 * registers the group and returns a timer; disposing the timer adds the elapsed time and one call.
 * When bbDB.QuerySTATISTICS is false the timer holds no query, so disposing it records nothing. A
 * timer that is never disposed also records nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace lornerex.DBII
{
    public class bbDBStatisticsQuery
    {
        public string NormQuery { get { return this.normQuery; } set { this.normQuery = value; } }
        public string Query { get { return this.query; } set { this.query = value; } }

        private long count;
        public long Count { get { return count; } set { count = value; } }
        private long timems;
        public long Timems { get { return timems; } set { timems = value; } }
        /// <summary>
        /// Integer division truncates: 1000 ms over 3 calls gives 333. Zero calls give 0, which
        /// avoids dividing by zero.
        /// </summary>
        public long TimemsAvg
        {
            get
            {
                if (count > 0)
                {
                    return (timems / count);
                }
                else
                {
                    return 0;
                }
            }
        }

        private string normQuery = d.dp.퀣();
        private string query = d.dp.퀣();
    }

    public class bbDBStatisticsQueryTimer : IDisposable
    {
        private DateTime startTime = DateTime.MinValue;
        private bool disposed = false;
        private bbDBStatisticsQuery query = null;

        public bbDBStatisticsQueryTimer(bbDBStatisticsQuery query)
        {
            this.query = query;
            this.startTime = DateTime.Now;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag, together with clearing query after recording, stops a second Dispose
        /// call from counting the same run twice.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (this.query != null)
                    {
                        // The elapsed time is measured with DateTime.Now, and the cast drops any
                        // fraction, so 12.7 ms adds 12.
                        var diff = DateTime.Now - this.startTime;
                        this.query.Timems += (long)diff.TotalMilliseconds;
                        this.query.Count++;
                        this.query = null;
                    }
                }
                disposed = true;
            }
        }
    }

    public class bbDBStatistics
    {
        public List<bbDBStatisticsQuery> Queries = new List<bbDBStatisticsQuery>();

        public string NormQuery(string query)
        {
            var bld = new StringBuilder();
            var paraminside = false;
            foreach (var ch in query)
            {
                if (System.Char.IsSeparator(ch))
                {
                    paraminside = false;
                }
                if (ch == '\n' || ch == '\n')
                {
                    bld.Append(d.dp.퀪퀅());
                }
                else
                {
                    if (paraminside == false)
                    {
                        bld.Append(ch);
                    }
                    if (ch == '#' || ch == '@') // @ for SQL server parameters
                    {
                        paraminside = true;
                    }
                }
            }
            return bld.ToString();
        }

        /// <summary>
        /// Searches every registered query in turn. The first raw text seen for a normalised form
        /// is the one kept as Query.
        /// </summary>
        public bbDBStatisticsQuery FindOrRegisterQuery(string query)
        {
            var normquery = this.NormQuery(query);
            foreach (var q in Queries)
            {
                if (q.NormQuery == normquery)
                {
                    return q;
                }
            }
            var nq = new bbDBStatisticsQuery();
            nq.NormQuery = normquery;
            nq.Query = query;
            this.Queries.Add(nq);
            return nq;
        }

        public bbDBStatisticsQueryTimer StartQuery(string query)
        {
            // The timer is built with no query, so callers can dispose it the same way whether or
            // not statistics are enabled.
            if (bbDB.QuerySTATISTICS == false)
            {
                return new bbDBStatisticsQueryTimer(null);
            }
            var nq = this.FindOrRegisterQuery(query);
            return new bbDBStatisticsQueryTimer(nq);
        }
    }
}
