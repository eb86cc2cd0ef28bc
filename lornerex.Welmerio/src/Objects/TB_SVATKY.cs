/*
 * Maps one row of the SVATKY table to a date entry with year, month, day, name and language, tied
 * to a company and a web group. AllreadyExists looks up a row with the same year, month, day,
 * company and web group. Insert refuses any such match, Update refuses only a match with a
 * different ID_SVATKY, and FindOrCreate inserts only when nothing matches. bbSVATKYList fills
 * itself through the static Load and then answers JeSvatek by scanning its entries in memory,
 * where ROK 0 makes an entry recur every year.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace lornerex.Welmerio.Objects
{
    [bbDBExportFullMarked]
    [bbDBTable("SVATKY")]
    public class bbSVATEK : bbTABLE_BASE, IbbDBIIImportable
    {
        #region Constants
        /// <summary>
        /// Returned by STR_FIRMA and STR_VYCHOZI in place of a company name when ID_FIRMY is 0.
        /// </summary>
        public static bbL strBezVybraneFirmy = new bbL("<<SVATKY_359>>Без выбранной компании", bbNetContext.DIN);
        /// <summary>
        /// Message of the exception that Insert and Update throw when AllreadyExists finds a
        /// clashing row.
        /// </summary>
        public static bbL strTentoSvatekJizExistuje = new bbL("<<SVATKY_0_6>>У этого Святого профайла уже есть", bbNetContext.DIN);
        #endregion

        /// <summary>
        /// Returns the first row with this object's ROK, MESIC, DEN, ID_FIRMY and ID_WEBGROUP;
        /// callers treat null, or anything not a bbSVATEK, as no match. NAZEV and LANG take no
        /// part, so two names on the same day for the same company clash. ROK is compared as is, so
        /// a yearly entry (ROK 0) and one for a given year on the same day do not clash.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, false);
            p.Condition.AndEquals("ROK", ROK);
            p.Condition.AndEquals("MESIC", MESIC);
            p.Condition.AndEquals("DEN", DEN);
            p.Condition.AndEqualsRef("ID_FIRMY", ID_FIRMY);
            p.Condition.AndEqualsRef("ID_WEBGROUP", ID_WEBGROUP);

            return cmd.SelectFirst<bbSVATEK>(p);
        }

        #region Datove prvky
        private long ff_ID_SVATKY;
        [bbDBFieldIdentity]
        public long ID_SVATKY
        {
            get { return ff_ID_SVATKY; }
            set { ff_ID_SVATKY = value; }
        }

        private long ff_ID_FIRMY;
        [bbDBFieldReference("FIRMY", "", "ID_FIRMY", "FK_SVATEK_FIRMY", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
        public long ID_FIRMY
        {
            get { return ff_ID_FIRMY; }
            set { ff_ID_FIRMY = value; }
        }

        private long ff_ID_WEBGROUP;
        [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_SVATEK_WEBGROUP", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
        public long ID_WEBGROUP
        {
            get { return ff_ID_WEBGROUP; }
            set { ff_ID_WEBGROUP = value; }
        }

        /// <summary>
        /// Month number 1 to 12; STR_MESIC reads month names at index MESIC - 1.
        /// </summary>
        private int ff_MESIC;
        [bbDBFieldValue(true)]
        [bbDMCaption("Měsíc")]
        public int MESIC
        {
            get { return ff_MESIC; }
            set { ff_MESIC = value; }
        }

        private int ff_DEN;
        [bbDBFieldValue(true)]
        [bbDMCaption("Den")]
        public int DEN
        {
            get { return ff_DEN; }
            set { ff_DEN = value; }
        }

        /// <summary>
        /// 0 marks an entry that JeSvatek matches in every year.
        /// </summary>
        private int ff_ROK;
        [bbDBFieldValue(true)]
        [bbDMCaption("Rok")]
        public int ROK
        {
            get { return ff_ROK; }
            set { ff_ROK = value; }
        }

        private string ff_NAZEV = string.Empty;
        [bbDBFieldValue(128)]
        [bbDMCaption("Název")]
        public string NAZEV
        {
            get { return ff_NAZEV; }
            set { ff_NAZEV = value; }
        }

        private string ff_LANG = string.Empty;
        [bbDBFieldValue(3)]
        public string LANG
        {
            get { return ff_LANG; }
            set { ff_LANG = value; }
        }



        #endregion



        [bbDMCaption("Měsíc")]
        public string STR_MESIC
        {
            get
            {
                try
                {
                    // MESIC 3 gives index 2, the third month name of the current culture; MESIC 0
                    // gives index -1 and throws, which the catch turns into the fallback text.
                    return CultureInfo.CurrentCulture.DateTimeFormat.MonthNames[MESIC - 1];
                }
                catch
                {
                    // Any failure returns this fixed text, so the getter itself never throws.
                    return "<<SVATKY_0_5>>Непонятное время";
                }
            }
        }


        private string ff_STR_FIRMA = bbNetContext.DIN;
        [bbDBJoinedField("FIRMY", "NAZEV")]
        [bbDMCaption("Firma")]
        public string STR_FIRMA
        {
            get
            {
                // ID_FIRMY 0 means no company, so the joined FIRMY name is replaced by
                // strBezVybraneFirmy.
                if (this.ID_FIRMY != 0)
                {
                    return ff_STR_FIRMA;
                }
                else
                {
                    return strBezVybraneFirmy;
                }
            }
            set { ff_STR_FIRMA = value; }
        }

        public static string STR_VYCHOZI
        {
            get
            {
                return strBezVybraneFirmy;
            }
        }

        /// <summary>
        /// Unlike Insert, this never throws on a duplicate: when AllreadyExists returns a bbSVATEK,
        /// the existing row is left unchanged and nothing is written.
        /// </summary>
        public void FindOrCreate(bbDBCommander cmd)
        {
            object o = AllreadyExists(cmd);

            if (!(o is bbSVATEK))
            {
                cmd.Insert(this, bbDBUpdateMode.Ignore);
            }
        }

        public static bbSVATEK LoadByID(bbDBCommander cmd, long ID_SVATKY)
        {
            return cmd.SelectFirst<bbSVATEK>(ID_SVATKY, true, true);
        }

        /// <summary>
        /// Only a positive ID_FIRMY adds the company filter, so a negative value behaves like 0 and
        /// returns every entry of the web group.
        /// </summary>
        public static object[] Load(bbDBCommander cmd, long ID_FIRMY, long ID_WEBGROUP)
        {
            bbDBSelectParams p = new bbDBSelectParams(
                        false,
                        true);
            // With a company given, the holidays of other companies are left out; those without a
            // company stay. ID_FIRMY 0 returns every holiday of the web group.
            if (ID_FIRMY > 0)
            {
                // Grouping the two alternatives keeps the later AND over both; company 5 in group
                // 2 gives (ID_FIRMY = 5 OR ID_FIRMY = 0) AND ID_WEBGROUP = 2.
                bbDBSQLCondition firma = new bbDBSQLCondition();
                firma.OrEqualsRef("ID_FIRMY", ID_FIRMY);
                firma.OrEqualsRef("ID_FIRMY", 0L);
                p.Condition.AndCondition(firma);
            }
            p.Condition.AndEqualsRef("ID_WEBGROUP", ID_WEBGROUP);

            return cmd.Select<bbSVATEK>(p, -1);
        }

        /// <summary>
        /// Insert object dat do DB
        /// </summary>
        /// <param name="cmd">comandobjekt db</param>
        public void Insert(bbDBCommander cmd)
        {
            // Any existing row with the same date, company and web group blocks the insert, even
            // one that is this very object.
            if (AllreadyExists(cmd) != null)
            {
                throw new Exception(strTentoSvatekJizExistuje);
            }
            cmd.Insert(this, bbDBUpdateMode.Ignore);
        }

        /// <summary>
        /// Update object dat do db
        /// </summary>
        /// <param name="cmd">comandobjekt db</param>
        public void Update(bbDBCommander cmd)
        {
            object o = AllreadyExists(cmd);
            bbSVATEK t = o as bbSVATEK;
            // A match with the same ID_SVATKY is this row itself, so saving without a key change
            // passes; a match with another ID means the new key collides.
            if (t != null && t.ID_SVATKY != ID_SVATKY)
            {
                throw new Exception(strTentoSvatekJizExistuje);
            }
            cmd.Update(this, true, bbDBUpdateMode.Ignore);
        }

        /// <summary>
        /// Odstranoeni dat objektu
        /// </summary>
        /// <param name="cmd">comandobjekt db</param>
        public void Delete(bbDBCommander cmd, bool Cascade)
        {
            cmd.Delete(this);
        }
    }

    /// <summary>
    /// In-memory set of entries filled by Load and queried by JeSvatek.
    /// </summary>
    public class bbSVATKYList : List<bbSVATEK>
    {
        public void Load(bbDBCommander cmd, long ID_FIRMY, long ID_WEBGROUP)
        {
            // Clearing first makes a repeated Load replace the contents instead of appending.
            this.Clear();
            object[] d = bbSVATEK.Load(cmd, ID_FIRMY, ID_WEBGROUP);
            foreach (bbSVATEK l in d)
            {
                this.Add(l);
            }
        }

        /// <summary>
        /// True when some entry has Datum's month and day and either Datum's year or ROK 0; an
        /// entry ROK 0, MESIC 5, DEN 1 matches 1 May of any year, while ROK set to a year matches
        /// only that year. Time of day is ignored, an empty list returns false, and the scan stops
        /// at the first match.
        /// </summary>
        public bool JeSvatek(DateTime Datum)
        {
            bool ToJe = false;
            foreach (bbSVATEK l in this)
            {
                if (l.ROK == Datum.Year || l.ROK == 0)
                {
                    if (l.MESIC == Datum.Month && l.DEN == Datum.Day)
                    {
                        ToJe = true;
                        break;
                    }
                }
            }
            return ToJe;
        }
    }
}
