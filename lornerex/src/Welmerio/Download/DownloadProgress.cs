/*
 * Holds the byte counts and display counters of one download and turns them into whole percentages
 * and a caption line.
 */
using System;
namespace lornerex.Welmerio.Download
{
    class DownloadProgress
    {
        public long TotalBytes;
        public long DownloadedBytes;
        public long DisplayTotal;
        public long DisplayDone;
        public bool Completed;
        public string Caption = d.dp.큤쿰();
        public DateTime Timestamp = DateTime.MinValue;

        public int DownloadPercent()
        {
            // A total of zero or less counts as finished, which also avoids dividing by zero.
            // Otherwise the share is truncated, so 999 of 1000 gives 99.
            if (TotalBytes <= 0) return 100;
            return (int)(((double)DownloadedBytes / TotalBytes) * 100);
        }
        public int DisplayPercent()
        {
            if (DisplayTotal <= 0) return 100;
            return (int)(((double)this.DisplayDone / DisplayTotal) * 100);
        }
        public string GetText()
        {
            // The caption is followed by the done and total counts, joined by fixed separators.
            return this.Caption + d.dp.퀪퀃() + this.DisplayDone.ToString() + d.dp.쿸() + this.DisplayTotal.ToString()+ d.dp.퀦큊();
        }

    }
}
