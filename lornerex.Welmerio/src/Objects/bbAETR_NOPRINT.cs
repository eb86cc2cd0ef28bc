/*
 * Keeps, for each ID_RIDICI and ID_KONTROLA pair, the AetrMessage entries flagged as not
 * printable, one row per KOD plus CAS_OD/CAS_DO interval. The synchronize methods move the
 * Printable flag between an AetrMessages collection and these rows. SynchronizeFromDB applies the
 * stored rows to the messages. SynchronizeToDB and SynchronizeMessageToDB write the messages'
 * flags back. Insert and Delete both build a probe object and look it up through AllreadyExists,
 * so a row is inserted only when no identical row exists and deleted only when one is found.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("AETR_NOPRINT")]
    public class bbAETR_NOPRINT : bbTABLE_BASE, IbbDBIIImportable
    {
        public bool REMOVE;

        /// <summary>
        /// Matches on all five key columns, so a row is found only when ID_RIDICI, ID_KONTROLA, KOD
        /// and both interval ends are identical; callers treat any result that is not a
        /// bbAETR_NOPRINT as no match.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams p = new(false, false);
            p.Condition.AndEqualsRef(TableFields.AETR_NOPRINT.ID_RIDICI, this.ID_RIDICI);
            p.Condition.AndEqualsRef(TableFields.AETR_NOPRINT.ID_KONTROLA, this.ID_KONTROLA);
            p.Condition.AndEquals(TableFields.AETR_NOPRINT.KOD, this.KOD);
            p.Condition.AndEquals(TableFields.AETR_NOPRINT.CAS_OD, this.CAS_OD);
            p.Condition.AndEquals(TableFields.AETR_NOPRINT.CAS_DO, this.CAS_DO);
            return cmd.SelectFirst<bbAETR_NOPRINT>(p);
        }

        [bbDBFieldIdentity]
        public long ID_AETR_NOPRINT { get; set; }
        [bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_ARTENOPRINT_RIDICI", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.SetNull)]
        public long ID_RIDICI { get; set; }
        [bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_AETRNOPRINT_KONTROLA", bbDBSQLJoinType.InnerJoin, true, bbDBCascadeDeleteMode.SetNull)]
        public long ID_KONTROLA { get; set; }
        [bbDBFieldValue(200, bbDBStringType.STRING_ASCII, false)]
        public string KOD { get; set; } = string.Empty;
        [bbDBFieldValue(true)]
        public DateTime CAS_OD { get; set; } = DateTime.MinValue;
        [bbDBFieldValue(true)]
        public DateTime CAS_DO { get; set; } = DateTime.MinValue;

        /// <summary>
        /// ID_KONTROLA is always filtered, and the other filters are added only when their argument
        /// is set: ID_RIDICI above zero, KOD non-empty, or CAS_OD after DateTime.MinValue, in which
        /// case the stored CAS_OD must lie in [CAS_OD, CAS_DO). With an empty KOD and MinValue
        /// dates, as the synchronize methods pass, it returns every row of the ID_KONTROLA,
        /// narrowed to ID_RIDICI when that is above zero.
        /// </summary>
        public static bbAETR_NOPRINT[] Load(bbDBCommander cmd, long ID_KONTROLA, long ID_RIDICI, string KOD, DateTime CAS_OD, DateTime CAS_DO)
        {
            bbDBSelectParams p = new(false, true);
            p.Condition.AndEqualsRef(TableFields.AETR_NOPRINT.ID_KONTROLA, ID_KONTROLA);
            if (ID_RIDICI > 0)
                p.Condition.AndEqualsRef(TableFields.AETR_NOPRINT.ID_RIDICI, ID_RIDICI);
            if (KOD != string.Empty)
                p.Condition.AndEquals(TableFields.AETR_NOPRINT.KOD, KOD);
            if (CAS_OD > DateTime.MinValue)
            {
                p.Condition.AndGreaterEquals(TableFields.AETR_NOPRINT.CAS_OD, CAS_OD);
                p.Condition.AndLower(TableFields.AETR_NOPRINT.CAS_OD, CAS_DO);
            }
            return cmd.Select<bbAETR_NOPRINT>(p);
        }

        public static void Insert(bbDBCommander cmd, long ID_KONTROLA, long ID_RIDICI, string KOD, DateTime CAS_OD, DateTime CAS_DO)
        {
            bbAETR_NOPRINT item = new();
            item.ID_KONTROLA = ID_KONTROLA;
            item.ID_RIDICI = ID_RIDICI;
            item.KOD = KOD;
            item.CAS_OD = CAS_OD;
            item.CAS_DO = CAS_DO;
            // Skipping the insert when an identical row exists keeps repeated synchronizations
            // from creating duplicate rows.
            if (item.AllreadyExists(cmd) is not bbAETR_NOPRINT)
                cmd.Insert(item);
        }

        public static void Delete(bbDBCommander cmd, long ID_KONTROLA, long ID_RIDICI, string KOD, DateTime CAS_OD, DateTime CAS_DO)
        {
            bbAETR_NOPRINT item = new();
            item.ID_KONTROLA = ID_KONTROLA;
            item.ID_RIDICI = ID_RIDICI;
            item.KOD = KOD;
            item.CAS_OD = CAS_OD;
            item.CAS_DO = CAS_DO;
            // The probe is replaced by the stored row, so the delete works on the row read from
            // the table rather than on the probe, whose ID_AETR_NOPRINT was never set.
            item = item.AllreadyExists(cmd) as bbAETR_NOPRINT;
            if (item is not null)
                cmd.Delete(item);
        }

        public static void SynchronizeFromDB(bbDBCommander cmd, long ID_RIDICI, long ID_KONTROLA, AetrMessages msgs)
        {
            // Every message starts as printable, so only messages with a matching stored row end
            // up not printable.
            foreach (AetrMessage item in msgs)
                item.Printable = true;
            var list = bbAETR_NOPRINT.Load(cmd, ID_KONTROLA, ID_RIDICI, string.Empty, DateTime.MinValue, DateTime.MinValue);
            if (list is not null)
            {
                foreach (var item in list)
                {
                    // A row whose KOD and interval no longer match any message is stale and gets
                    // deleted instead of applied.
                    AetrMessage msg = msgs.FindByIDAndInterval(item.KOD, item.CAS_OD, item.CAS_DO);
                    if (msg is not null)
                        msg.Printable = false;
                    else
                        bbAETR_NOPRINT.Delete(cmd, ID_KONTROLA, ID_RIDICI, item.KOD, item.CAS_OD, item.CAS_DO);
                }
            }
        }

        public static void SynchronizeToDB(bbDBCommander cmd, long ID_RIDICI, long ID_KONTROLA, AetrMessages msgs)
        {
            var list = bbAETR_NOPRINT.Load(cmd, ID_KONTROLA, ID_RIDICI, string.Empty, DateTime.MinValue, DateTime.MinValue);
            if (list is null)
                return;
            foreach (var item in list)
            {
                AetrMessage msg = msgs.FindByIDAndInterval(item.KOD, item.CAS_OD, item.CAS_DO);
                // Rows for messages that are gone or printable again are removed first.
                if (msg is null || msg.Printable is true)
                    bbAETR_NOPRINT.Delete(cmd, ID_KONTROLA, ID_RIDICI, item.KOD, item.CAS_OD, item.CAS_DO);
            }
            // Each non-printable message is then inserted, and Insert skips the ones already
            // stored, so the table ends up mirroring the flags.
            foreach (var item in msgs)
                if (item.Printable is false)
                    bbAETR_NOPRINT.Insert(cmd, ID_KONTROLA, ID_RIDICI, item.ID, item.CAS_OD, item.CAS_DO);
        }

        public static void SynchronizeMessageToDB(bbDBCommander cmd, long ID_RIDICI, long ID_KONTROLA, AetrMessage msg)
        {
            // Single-message form of SynchronizeToDB: false inserts the row and true deletes it,
            // and each does nothing when the row is already in the wanted state.
            if (msg.Printable is false)
                bbAETR_NOPRINT.Insert(cmd, ID_KONTROLA, ID_RIDICI, msg.ID, msg.CAS_OD, msg.CAS_DO);
            else
                bbAETR_NOPRINT.Delete(cmd, ID_KONTROLA, ID_RIDICI, msg.ID, msg.CAS_OD, msg.CAS_DO);
        }
        public static bbVersionText v001 = new bbVersionText(AplikaceTextu.TV001, AplikaceTextu.TV002);
    }
}
