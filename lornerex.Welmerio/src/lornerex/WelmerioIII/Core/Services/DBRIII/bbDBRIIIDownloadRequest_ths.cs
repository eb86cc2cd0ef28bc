/*
 * Holds one pending download request, either a manual request object or a period range with
 * card-slot flags, behind a single lock. Every property reads or writes its field under syncRoot.
 * Clear resets everything at once. IsEmpty, IsCardRequest and ToString are derived from the
 * current fields. A non-null manual request takes precedence over the period and slot fields.
 */
using System.Collections.Generic;
using System.Linq;
using lornerex.App;
using lornerex.Welmerio.Objects;
using Renci.SshNet;
using lornerex.DBII;
using System.Net.Http;
using System.Text.Json;
using System.Security.Authentication;
using System.Windows.Forms;
using System.Text;
using System.Windows;

namespace lornerex.WelmerioIII.Core.Services.DBRIII
{
    public class bbDBRIIIDownloadRequest_ths
    {
        private object syncRoot = new object();
        private bbDBRIIIManualDownloadRequest manualRequest;
        private int periodStart;
        private int periodEnd;
        private bool slot1;
        private bool slot2;

        public bbDBRIIIManualDownloadRequest ManualRequest
        {
            get { lock (syncRoot) { return manualRequest; } }
            set { lock (syncRoot) { manualRequest = value; } }
        }

        public int PeriodStart { get { lock (syncRoot) { return periodStart; } } set { lock (syncRoot) { periodStart = value; } } }
        public int PeriodEnd { get { lock (syncRoot) { return periodEnd; } } set { lock (syncRoot) { periodEnd = value; } } }

        public bool Slot1 { get { lock (syncRoot) { return slot1; } } set { lock (syncRoot) { slot1 = value; } } }
        public void Clear()
        {
            lock (syncRoot)
            {
                periodStart = 0;
                periodEnd = 0;
                slot1 = false;
                slot2 = false;
                manualRequest = null;
            }
        }

        public bool Slot2 { get { lock (syncRoot) { return slot2; } } set { lock (syncRoot) { slot2 = value; } } }

        public bool IsEmpty
        {
            get
            {
                // The ManualRequest getter takes the lock on its own, so a manual request makes
                // the request non-empty whatever the period and slot values are.
                if (ManualRequest != null)
                    return false;

                lock (syncRoot)
                {
                    // PeriodEnd is not checked here, so PeriodStart 0 with PeriodEnd 5 and no
                    // slots still counts as empty.
                    return (((periodStart <= 0) && !slot1 && !slot2));
                }
            }
        }

        public bool IsCardRequest { get { lock (syncRoot) { return (slot1 || slot2); } } }
        public bool IsManualRequest { get { return (ManualRequest != null); } }

        public override string ToString()
        {
            lock (syncRoot)
            {
                // IsEmpty and IsManualRequest lock syncRoot again, which Monitor allows on the
                // same thread. The empty check runs first, then a manual request returns its fixed
                // text before any period or slot parts are built.
                if (IsEmpty)
                    return a.cz.닟();

                if (IsManualRequest)
                    return a.cz.뉶();

                StringBuilder sb = new StringBuilder();
                if (periodStart > 0)
                {
                    sb.Append(a.cz.닠());
                    sb.Append(periodStart);
                    // The end is shown only when it is past the start. Start 3 with end 5 appends
                    // both numbers; end 3 or 0 shows only 3.
                    if (periodEnd > periodStart)
                    {
                        sb.Append(a.cz.닙());
                        sb.Append(periodEnd);
                    }
                }

                if (slot1)
                {
                    // A space goes in only when text is already present, so a slots-only request
                    // has no leading space.
                    if (sb.Length > 0)
                        sb.Append(' ');
                    sb.Append(a.cz.늶());
                }

                if (slot2)
                {
                    if (sb.Length > 0)
                        sb.Append(' ');
                    sb.Append(a.cz.뉰());
                }

                return sb.ToString();
            }
        }
    }
}
