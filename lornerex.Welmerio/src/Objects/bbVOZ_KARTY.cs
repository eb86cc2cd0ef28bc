/*
 * Stores intervals during which a driver's card sat in one of a vehicle's slots, from CAS_OD to
 * CAS_DO, with SLOT as a one-character code. Slot and Slot_STR translate that code to an enum and
 * to localized text. The joined RIDICI name columns feed the combined STR_RIDIC. Write builds a
 * row, asks AllreadyExists for a match on vehicle, start time and slot, and inserts only when
 * nothing is found. Load assembles an optional filter and returns all matching rows.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;

namespace lornerex.Welmerio.Objects
{
    // Evidence karet.
	[bbDBTable("VOZ_KARTY")]	
	public class bbVOZ_KARTY : bbTABLE_BASE, IbbDBIIImportable
	{
        // Rozlišení slotu.
        public static bbL strSlotRidice = new bbL(ObjectStrings.SlotDriverText(), ObjectStrings.AnySlot());  //strSlotRidice
        public static bbL strSlotOsadky = new bbL(ObjectStrings.SlotCodriverText(), ObjectStrings.AnySlot());  //strSlotOsadky

        // Možnosti slotu.
        public enum SlotType { Driver = 0, Codriver = 1};

        [bbDBFieldIdentity()]
        [Category("ID")]
        public long ID_VOZ_KARTY { get; set; }

		[bbDBFieldReference("DKEYDATA", "", "ID_DKEYDATA", "FK_VOZKARTY_DKEYDATA", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
		[Category("ID")]
		public long ID_DKEYDATA { get; set; }

		[bbDBFieldReference("VOZIDLA", "", "ID_VOZIDLA", "FK_VOZKARTY_VOZIDLA", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Vozidlo")]
        [bbDMMeasureValue("SPZ11223344")]
        [Category("ID")]
        public long ID_VOZIDLA { get; set; }

		[bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_VOZKARTY_RIDICI", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [Category("ID")]
        public long ID_RIDICI { get; set; }

        [bbDBFieldValue(true)]
        [bbDMCaption("Karta vložena")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
		[bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [Category("Main")]
        public DateTime CAS_OD { get; set; } = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [bbDMCaption("Karta vyjmuta")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
		[bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [Category("Main")]
        public DateTime CAS_DO { get; set; } = DateTime.MinValue;

        [bbDBFieldValue(1, bbDBStringType.CHAR, true)]
        [bbDMCaption("Slot")]
        [bbDMValueSizeAttibute(1)]
        [Category("Main")]		
        public string SLOT { get; set; } = string.Empty;

        // Pseudosloupec pro slot s rozlišením DB hodnoty a u zobrazení lokalizací pro uživatelskou plochu.
        public SlotType Slot
        {
            get 
			{
                // Only the exact driver code yields Driver. Every other value, including the empty
                // default of a fresh object, reads as Codriver.
                if (SLOT == ObjectStrings.SlotDriverCode()) { return SlotType.Driver; } else { return SlotType.Codriver; }
            }
            set
            {
                // Any value other than Driver stores the codriver code, so this setter only ever
                // writes one of two codes.
                if (value == SlotType.Driver) { SLOT = ObjectStrings.SlotDriverCode(); } else {SLOT = ObjectStrings.SlotCodriverCode();}
            }
        }

        // Pseudosloupec pro sloupec SLOT v podobě DB hodnoty, ale zobrazený už lokalizovaně.
        public string Slot_STR
        {
            get
            {
                // The property type is string, so the shared bbL labels are converted when
                // returned.
                if (Slot == SlotType.Driver){return strSlotRidice;}else{return strSlotOsadky;}
            }
        }

        [bbDBJoinedField("RIDICI", "JMENO")]
        public string RIDIC_JMENO { get; set; } = string.Empty;

        [bbDBJoinedField("RIDICI", "PRIJMENI")]
        public string RIDIC_PRIJMENI { get; set; } = string.Empty;

        [bbDBJoinedField("RIDICI", "PRIPIS")]
        public string RIDIC_PRIPIS { get; set; } = string.Empty;

        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [Category("ID")]
        public string STR_RIDIC
        {
            get
            {
                // Always joins all three parts with the separator, even when some are empty. For
                // example, surname X, first name Y and an empty note give X, separator, Y,
                // separator.
                return RIDIC_PRIJMENI + ObjectStrings.NameSeparator() + RIDIC_JMENO + ObjectStrings.NameSeparator() + RIDIC_PRIPIS;
            }

            set
            {
                // Only the surname is set. Assigning "A" and reading back gives "A" followed by
                // separators and whatever first name and note were loaded.
                RIDIC_PRIJMENI = value;
            }
        }

        /// <summary>
        /// The duplicate key is vehicle, CAS_OD and SLOT. Driver, CAS_DO and DKEYDATA are ignored,
        /// so the same insertion recorded again with a different removal time is not stored a
        /// second time.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams dbsp = new bbDBSelectParams(false, false);
            dbsp.Condition.AndEqualsRef(ObjectStrings.VehicleIdColumn(), ID_VOZIDLA);
            dbsp.Condition.AndEquals(ObjectStrings.CardInsertedColumn(), CAS_OD);
            dbsp.Condition.AndEquals(ObjectStrings.SlotColumn(), SLOT);
            return cmd.SelectFirst<bbVOZ_KARTY>(dbsp);
        }


        // ZÁPIS DO DB
        public static void Write(bbDBCommander cmd, long ID_VOZIDLA, long ID_RIDICI, DateTime CAS_OD, DateTime CAS_DO, SlotType Slot, long id_dkeydata)
        {
            bbVOZ_KARTY vk = new bbVOZ_KARTY();
            vk.ID_VOZIDLA = ID_VOZIDLA; vk.ID_RIDICI = ID_RIDICI; vk.ID_DKEYDATA = id_dkeydata;
            // Slot is assigned through the property, so SLOT already holds the stored code when
            // AllreadyExists compares it.
            vk.CAS_OD = CAS_OD; vk.CAS_DO = CAS_DO; vk.Slot = Slot;
            // Zkontroluju, zda už není uložen a pokud ano, nezapisuji.
            if (vk.AllreadyExists(cmd) == null)
            {
                cmd.Insert(vk);
            }
        }


        // ČTENÍ Z DB
        public static bbVOZ_KARTY[] Load(bbDBCommander cmd, long ID_VOZIDLA, long ID_RIDICI, DateTime CAS_OD, DateTime CAS_DO, string slot)
        {

            bbDBSelectParams dbsp = new bbDBSelectParams(false, true);

            // Zero ids and a MinValue CAS_OD each mean no filter on that column. Load(cmd, 0, 0,
            // DateTime.MinValue, any, AnySlot) therefore applies no conditions at all.
            if (ID_VOZIDLA != 0) { dbsp.Condition.AndEquals(ObjectStrings.VehicleIdColumn(), ID_VOZIDLA); }
            if (ID_RIDICI != 0) { dbsp.Condition.AndEquals(ObjectStrings.DriverIdColumn(), ID_RIDICI); }
            if (CAS_OD > DateTime.MinValue)
            {
                // The interval condition uses both CAS_OD and CAS_DO and is added whenever CAS_OD
                // is set, whatever CAS_DO holds.
                dbsp.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(ObjectStrings.CardInsertedColumn(), CAS_OD, ObjectStrings.CardRemovedColumn(), CAS_DO));
            }
            // Passing the AnySlot value skips the slot filter. Any other string is compared with
            // SLOT as given, without translation through SlotType.
            if (slot != ObjectStrings.AnySlot())
            {
                dbsp.Condition.AndEquals(ObjectStrings.SlotColumn(), slot);
            }

            return cmd.Select<bbVOZ_KARTY>(dbsp);
        }

    }
}
