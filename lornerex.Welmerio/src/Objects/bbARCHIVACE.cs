/*
 * Records a status string per day for each ID_WEBGROUP, keyed by the integer day code in ASEG.
 * SetDay inserts or updates the STAV of one day, and GetDay reads it back, reporting "?" when no
 * row exists. Load lists a group's rows by TYP. Unlike the other table classes shown, it has no
 * AllreadyExists; the group-and-day lookup is written out in both SetDay and GetDay.
 */
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    //  tabulka pro ukládání, jaké dny je potøeba archivovat
    [bbDBTable("ARCHIVACE")]
    public class bbARCHIVACE
    {
        [bbDBFieldIdentity]
        public long ID_ARCHIVACE { get; set; }
        [bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_ARCHIVACE_RIDICI", bbDBSQLJoinType.InnerJoin, true)]
        public long ID_RIDICI { get; set; }
        [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_ARCHIVACE_WEBGROUP", bbDBSQLJoinType.InnerJoin)]
        public long ID_WEBGROUP { get; set; }

        [bbDBFieldValue(false)]
        public int ASEG { get; set; }

        [bbDBFieldValue(10, bbDBStringType.STRING_ASCII, false)]
        public string TYP { get; set; } = string.Empty;

        [bbDBFieldValue(1, bbDBStringType.STRING, false)]
        public string STAV { get; set; } = string.Empty;

        public static bbARCHIVACE[] Load(bbDBCommander cmd, long ID_WEBGROUP, string typ)
        {
            bbDBSelectParams p = new(false, true);
            p.Condition.AndEqualsRef(TableFields.ARCHIVACE.ID_WEBGROUP, ID_WEBGROUP);
            p.Condition.AndEquals(TableFields.ARCHIVACE.TYP, typ);
            return cmd.Select<bbARCHIVACE>(p);
        }

        /// <summary>
        /// Packs the date into decimal digits: the year times 10000, plus the month times 100, plus
        /// the day. Month 3 and day 7 add 307, so codes compare in calendar order as plain
        /// integers. The time of day is dropped.
        /// </summary>
        public static int MakeSegment(DateTime d)
        {
            return d.Year * 10000 + d.Month * 100 + d.Day;
        }

        public static void SetDay(bbDBCommander cmd, long ID_WEBGROUP, DateTime day, string stav)
        {
            int seg = MakeSegment(day);
            bbDBSelectParams p = new(false, true);
            p.Condition.AndEqualsRef(TableFields.ARCHIVACE.ID_WEBGROUP, ID_WEBGROUP);
            // The lookup ignores ID_RIDICI and TYP, so the first row for the group and day is the
            // one that gets updated.
            p.Condition.AndEquals(TableFields.ARCHIVACE.ASEG, seg);
            var item = cmd.SelectFirst<bbARCHIVACE>(p);
            if (item is null)
            {
                // New rows get ID_RIDICI 0 and keep the default empty TYP.
                item = new bbARCHIVACE() { ID_WEBGROUP = ID_WEBGROUP, ID_RIDICI = 0, ASEG = seg, STAV = stav };
                cmd.Insert(item);
                return;
            }
            item.STAV = stav;
            cmd.Update(item, true);
        }

        public static string GetDay(bbDBCommander cmd, long ID_WEBGROUP, DateTime day)
        {
            int seg = MakeSegment(day);
            bbDBSelectParams p = new(false, true);
            p.Condition.AndEqualsRef(TableFields.ARCHIVACE.ID_WEBGROUP, ID_WEBGROUP);
            p.Condition.AndEquals(TableFields.ARCHIVACE.ASEG, seg);
            var item = cmd.SelectFirst<bbARCHIVACE>(p);
            // A day with no stored row reports "?" instead of a STAV.
            if (item is null)
                return "?";
            return item.STAV;
        }

        public void Delete(bbDBCommander cmd, bool Cascade)
        {
            cmd.Delete(this);
        }

        public static void Reset(bbDBCommander cmd)
        {
            cmd.Delete<bbARCHIVACE>(null);
        }
    }
}
