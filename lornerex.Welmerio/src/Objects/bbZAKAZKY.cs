/*
 * Maps a transport order row in ZAKAZKY, linked to a vehicle, a company and a web group, with its
 * time window, price, currency, status and driven kilometres. Status and kilometres are not
 * entered by hand; CheckState derives them from the order's stops in bbZAKAZKY_DATA, whose insert,
 * update and delete helpers call CheckStateByID after each write. STAV holds a stop type code:
 * TYP_VYKLADKA once every stop is complete, TYP_NAKLADKA otherwise. STAV_IMG and STAV_STR render
 * that code, Load filters orders by vehicle, company and time, and CompareTo sorts them by start
 * time.
 */
using System;
using System.Linq;
using lornerex.Libs.DataModel;
using lornerex.DBII;
using System.Windows.Forms;
using lornerex.Welmerio.Core;
using System.Drawing;
using lornerex.App;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("ZAKAZKY")]
    public partial class bbZAKAZKY : bbTABLE_BASE, IbbDBIIImportable, IComparable<bbZAKAZKY>
    {
        public object AllreadyExists(bbDBCommander cmd)
        {
            throw new Exception("For easy importing Database ");
        }
        #region Constructor

        #endregion

        #region Identities properties
        [bbDBFieldIdentity()]
        [System.ComponentModel.Category("ID")]
        public long ID_ZAKAZKY { get; set; } = 0;

        /// <summary>
        /// Required vehicle reference; the vehicle's SPZ also reaches STR_VOZIDLO through the
        /// VOZIDLA join.
        /// </summary>
        [bbDBFieldReference("VOZIDLA", "", "ID_VOZIDLA", "FK_ZAKAZKY_VOZIDLO")]
        [bbDMReference(typeof(bbVOZIDLO), "ID_VOZIDLA")]
        [bbDMCaption("Vozidlo")]
        [bbDMMeasureValue("SPZ11223344")]
        [bbDMEnableNull(false)]
        [System.ComponentModel.Category("ID")]
        public long ID_VOZIDLA { get; set; } = 0;

        /// <summary>
        /// Required company reference; the company's NAZEV reaches STR_FIRMA through the FIRMY
        /// join.
        /// </summary>
        [bbDBFieldReference("FIRMY", "", "ID_FIRMY", "FK_ZAKAZKY_FIRMY")]
        [bbDMReference(typeof(bbFIRMA), "ID_FIRMY")]
        [bbDMCaption("Firma")]
        [bbDMEnableNull(false)]
        [bbDMMeasureValue("Hubertova prvni dopravni s.r.o.")]
        [System.ComponentModel.Category("ID")]
        public long ID_FIRMY { get; set; } = 0;

        [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_ZAKAZKY_WEBGROUP")]
        [System.ComponentModel.Category("ID")]
        public long ID_WEBGROUP { get; set; } = 0;
        #endregion

        #region Fields

        /// <summary>
        /// Order start; the DateTime.MinValue default lies below the allowed 1990-01-01 lower
        /// bound, so it marks an unset value.
        /// </summary>
        [bbDBFieldValue()]
        [bbDMCaption("Čas od")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [System.ComponentModel.Category("Main")]
        public DateTime CAS_OD { get; set; } = DateTime.MinValue;

        [bbDBFieldValue()]
        [bbDMCaption("Čas do")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [System.ComponentModel.Category("Main")]
        public DateTime CAS_DO { get; set; } = DateTime.MinValue;

        [bbDBFieldValue(20, bbDBStringType.CHAR_ASCII)]
        [bbDMCaption("Číslo zakázky")]
        [bbDMMeasureValue("zakázka ZAK0001/2011")]
        [bbDMValueSizeAttibute(20)]
        [System.ComponentModel.Category("Main")]
        public string CISLOZAK { get; set; } = string.Empty;

        [bbDBFieldValue(50, bbDBStringType.CHAR_ASCII)]
        [bbDMCaption("Poznámka/Kontakt")]
        [bbDMMeasureValue("zakázka na převoz zákazníka z Prahy do Řecka (ostrov Kos)")]
        [bbDMValueSizeAttibute(50)]
        [System.ComponentModel.Category("Main")]
        public string POZNAMKA { get; set; } = string.Empty;

        [bbDBFieldValue()]
        [bbDMCaption("Cena")]
        [bbDMMeasureValue("999 9999,50")]
        [bbDMFormat("F")]
        [System.ComponentModel.Category("Main")]
        public double CENA { get; set; } = 0;

        [bbDBFieldValue()]
        [bbDMCaption("Cena/km")]
        [bbDMMeasureValue("999 9999,50")]
        [bbDMFormat("F")]
        public double CENA_KM { get; set; } = 0;

        /// <summary>
        /// Three-letter currency code, CZK by default, with its choices supplied by
        /// bbDM_MENA_COMBO.
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.CHAR_ASCII)]
        [bbDMCaption("Měna")]
        [bbDMMeasureValue("Kč")]
        [bbDMValueSizeAttibute(3)]
        [bbDM_MENA_COMBO()]
        public string MENA { get; set; } = bbL.CZK.KOD;

        /// <summary>
        /// Holds a stop type code as the order status, so a new order starts as TYP_NAKLADKA, the
        /// incomplete state, until CheckState runs.
        /// </summary>
        [bbDBFieldValue(1, bbDBStringType.CHAR)]
        [bbDMCaption("Stav zakázky")]
        [bbDMMeasureValue("Ukončená zakázka")]
        [bbDMValueSizeAttibute(1)]
        [System.ComponentModel.Category("Main")]
        [bbDM_ZakazkyStavy()]
        public string STAV { get; set; } = bbZAKAZKY_DATA.TYP_NAKLADKA;

        /// <summary>
        /// CheckState writes this as the span between the lowest and highest positive stop
        /// readings; when no stop has a positive reading, the existing value stays.
        /// </summary>
        [bbDBFieldValue()]
        [bbDMCaption("Počet ujetých kilometrů")]
        [bbDMMeasureValue("0123456789012")]
        [bbDMEnableNull(true, -1)]
        [System.ComponentModel.Category("Main")]
        public int KM { get; set; } = 0;

        [bbDBJoinedField("VOZIDLA", "SPZ")]
        [bbDMCaption("Vozidlo")]
        [bbDMMeasureValue("01234567890")]
        [System.ComponentModel.Category("ID")]
        public string STR_VOZIDLO { get; set; } = string.Empty;

        [bbDBJoinedField("FIRMY", "NAZEV")]
        [bbDMCaption("Firma")]
        [bbDMMeasureValue("Transport firma s.r.o.")]
        public string STR_FIRMA { get; set; } = string.Empty;

        /// <summary>
        /// Shows cancelledv2 for a complete order (TYP_VYKLADKA) and checkmarkv2 for every other
        /// value, including empty.
        /// </summary>
        public Image STAV_IMG
        {
            get
            {
                if (STAV == bbZAKAZKY_DATA.TYP_VYKLADKA)
                    return global::lornerex.Welmerio.Objects.Properties.bbZAKAZKY_IMG.cancelledv2;
                else
                    return global::lornerex.Welmerio.Objects.Properties.bbZAKAZKY_IMG.checkmarkv2;
            }
        }

        /// <summary>
        /// Any code other than TYP_VYKLADKA, including null or empty, falls through to the
        /// strNakladka text.
        /// </summary>
        public static string GET_STR_STAV(string kod)
        {
            if (kod == bbZAKAZKY_DATA.TYP_VYKLADKA)
                return bbZAKAZKY_DATA.strVykladka.STR;
            else
                return bbZAKAZKY_DATA.strNakladka.STR;
        }

        [bbDMCaption("Stav zakázky")]
        [bbDMMeasureValue("Ukončená zakázka")]
        [System.ComponentModel.Category("Main")]
        public string STAV_STR
        {
            get
            {
                return bbZAKAZKY.GET_STR_STAV(this.STAV);
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Returns the first row with this ID; CheckStateByID treats a null result as a missing
        /// order.
        /// </summary>
        public static bbZAKAZKY LoadByID(bbDBCommander cmd, long ID_ZAKAZKY)
        {
            bbDBSelectParams sp = new bbDBSelectParams();
            sp.Condition.AndEqualsRef("ID_ZAKAZKY", ID_ZAKAZKY);
            return cmd.SelectFirst<bbZAKAZKY>(sp);
        }

        /// <summary>
        /// Each filter is optional: a zero ID or a CAS_OD equal to DateTime.MinValue adds no
        /// condition. For example, Load(cmd, 0, 5, DateTime.MinValue, x) returns every order of
        /// company 5 whatever x is, because CAS_DO is used only inside the interval condition.
        /// </summary>
        public static bbZAKAZKY[] Load(bbDBCommander cmd, long ID_VOZIDLA, long ID_FIRMY, DateTime CAS_OD, DateTime CAS_DO)
        {
            bbDBSelectParams sp = new bbDBSelectParams(false, true);

            if ((ID_VOZIDLA != 0))
                sp.Condition.AndEqualsRef("ID_VOZIDLA", ID_VOZIDLA);

            if ((ID_FIRMY != 0))
                sp.Condition.AndEqualsRef("ID_FIRMY", ID_FIRMY);

            // The interval condition is added only when a start is given, and CAS_DO is then
            // passed exactly as received.
            if (CAS_OD > DateTime.MinValue)
                sp.Condition.AndCondition(
                    bbDBSQLCondition.CreateIntervalCondition(
                        "CAS_OD", CAS_OD,
                        "CAS_DO", CAS_DO));

            return cmd.Select<bbZAKAZKY>(sp);
        }

        public void Insert(bbDBCommander cmd)
        {
            cmd.Insert(this, bbDBUpdateMode.Ignore);
        }

        /// <summary>
        /// Used by the stop helpers: it reloads the order so CheckState works on stored values, and
        /// does nothing when the ID matches no row.
        /// </summary>
        public static void CheckStateByID(bbDBCommander cmd, long ID_ZAKAZKY)
        {
            bbZAKAZKY z = bbZAKAZKY.LoadByID(cmd, ID_ZAKAZKY);
            if (z != null)
            {
                z.CheckState(cmd);
            }
        }

        // Kontrola stavu zakázky - spočítá ujeté kilometry a ověří vstupní data
        public void CheckState(bbDBCommander cmd)
        {
            bbZAKAZKY_DATA[] pArr = bbZAKAZKY_DATA.Load(cmd, this.ID_ZAKAZKY);
            // minKM and maxKM start at opposite extremes so the first positive reading sets both.
            int minKM = int.MaxValue;
            int maxKM = int.MinValue;
            bool everythingValid = true;
            // Example: readings of 12000, 12150 and 0 give minKM 12000 and maxKM 12150, so KM
            // becomes 150, but the zero reading leaves the order incomplete. Non-positive readings
            // are skipped for the span yet still count as missing.
            foreach (var p in pArr)
            {
                // Kontrola kilometrů
                if ((p.STAV_KM > 0) && (p.STAV_KM < minKM))
                    minKM = p.STAV_KM;

                if ((p.STAV_KM > 0) && (p.STAV_KM > maxKM))
                    maxKM = p.STAV_KM;

                // Pokud někde chybí stav km nebo skutečný čas, zakázka není kompletní
                if ((p.STAV_KM <= 0) || (p.CAS_SKUT <= new DateTime(1990, 1, 1)))
                {
                    // A stop with no positive reading, or with an actual time on or before 1990-01-01
                    // (including the DateTime.MinValue default), makes the order incomplete.
                    everythingValid = false;
                }
            }

            // minKM below int.MaxValue means at least one positive reading was seen, so maxKM is
            // set as well; a single reading gives KM 0.
            if (minKM < int.MaxValue)
                this.KM = maxKM - minKM;

            // Pokud je vše OK, zakázka je odsatvovaná, jinak zůstane neodstavovaná
            if (everythingValid)
            {
                // everythingValid starts as true, so an order with an empty stop list is also
                // marked TYP_VYKLADKA.
                this.STAV = bbZAKAZKY_DATA.TYP_VYKLADKA;
            }
            else
            {
                this.STAV = bbZAKAZKY_DATA.TYP_NAKLADKA;
            }

            // Writes the recomputed KM and STAV back to this order's row.
            cmd.Update(this, true, bbDBUpdateMode.Ignore);
        }

        // For sorting
        public int CompareTo(bbZAKAZKY other)
        {
            // Compares by CAS_OD only; other must not be null because its property is read
            // directly.
            return this.CAS_OD.CompareTo(other.CAS_OD);
        }
        #endregion
    }
}
