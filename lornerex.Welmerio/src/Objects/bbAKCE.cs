/*
 * Maps AKCE rows, each tied to a UZIVATEL row and a time CAS with a NAZEV and optional POZNAMKA.
 * The user's JMENO, PRIJMENI and PRIPIS are pulled in through the join for display.
 */
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("AKCE")]
    [bbDBUpperExport]
    public class bbAKCE : bbTABLE_BASE, IbbDBIIImportable
    {
        /// <summary>
        /// Two records count as the same when ID_UZIVATEL and CAS are equal; NAZEV and POZNAMKA are
        /// not compared.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams p = new(false, false);
            p.Condition.AndEqualsRef(TableFields.AKCE.ID_UZIVATEL, this.ID_UZIVATEL);
            p.Condition.AndEquals(TableFields.AKCE.CAS, this.CAS);
            return cmd.SelectFirst<bbAKCE>(p);
        }

        [bbDBFieldIdentity]
        public long ID_AKCE { get; set; }
        [bbDBFieldReference("UZIVATEL", "", "ID_UZIVATEL", "FK_AKCE_UZIVATEL", bbDBSQLJoinType.InnerJoin)]
        public long ID_UZIVATEL { get; set; }
        [bbDBFieldValue(true)]
        public DateTime CAS { get; set; } = DateTime.MinValue;
        [bbDBFieldValue(512, bbDBStringType.STRING_ASCII, false)]
        public string NAZEV { get; set; } = string.Empty;
        [bbDBFieldValue(512, bbDBStringType.STRING_ASCII, true)]
        public string POZNAMKA { get; set; } = string.Empty;
        [bbDBJoinedField("UZIVATEL", "JMENO")]
        public string UZIVATEL_JMENO { get; set; } = string.Empty;
        [bbDBJoinedField("UZIVATEL", "PRIJMENI")]
        public string UZIVATEL_PRIJMENI { get; set; } = string.Empty;
        [bbDBJoinedField("UZIVATEL", "PRIPIS")]
        public string UZIVATEL_PRIPIS { get; set; } = string.Empty;
        /// <summary>
        /// Joins PRIJMENI, JMENO and PRIPIS with single spaces, so "A", "B" and an empty PRIPIS
        /// give "A B " with a trailing space; the setter writes only UZIVATEL_PRIJMENI.
        /// </summary>
        public string STR_UZIVATEL { get => UZIVATEL_PRIJMENI + " " + UZIVATEL_JMENO + " " + UZIVATEL_PRIPIS; set => UZIVATEL_PRIJMENI = value; }
    }
}
