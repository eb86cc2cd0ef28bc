/*
 * Stores odometer readings per vehicle and time. ZDROJ is a one-character code for where each
 * reading came from, exposed through the Zdroj enum. Write builds a reading with the five-argument
 * constructor, asks AllreadyExists for a stored row with the same vehicle and time, and inserts
 * only if none exists. Load returns one vehicle's readings, optionally limited to a closed time
 * range.
 */
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System.ComponentModel;
using System;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Tabulka stavů tachometru vozidel.
    /// </summary>
	[bbDBTable("VOZ_KM")]	
	public class bbVOZ_KM : bbTABLE_BASE, IbbDBIIImportable
	{

        // Rozlišení zdroje.
        public enum ZdrojKM { karta, vozidlo, rucne }
        public ZdrojKM Zdroj
        {
            get
            {
                // Unknown codes, including the empty default, read as karta, so a fresh object
                // reports karta before anything is assigned.
                if (ZDROJ == ObjectStrings.SourceCardCode()) { return ZdrojKM.karta; }
                else if (ZDROJ == ObjectStrings.SourceVehicleCode()) { return ZdrojKM.vozidlo; }
                else if (ZDROJ == ObjectStrings.SourceManualCode()) { return ZdrojKM.rucne; }
                return ZdrojKM.karta; //by default
            }
            set
            {
                // These are separate ifs with no else, so an enum value outside the three named
                // ones leaves ZDROJ unchanged.
                if(value == ZdrojKM.karta) { ZDROJ = ObjectStrings.SourceCardCode(); }
                if(value == ZdrojKM.vozidlo) { ZDROJ = ObjectStrings.SourceVehicleCode(); }
                if(value == ZdrojKM.rucne) { ZDROJ = ObjectStrings.SourceManualCode(); }
            }
        }

        [bbDBFieldIdentity()]
        [Category("ID")]
        public long ID_VOZ_KM { get; set; }

		[bbDBFieldReference("VOZIDLA", "", "ID_VOZIDLA", "FK_VOZKM_VOZIDLA", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Vozidlo")]
        [Category("ID")]
        public long ID_VOZIDLA { get; set; }

		[bbDBFieldReference("DKEYDATA", "", "ID_DKEYDATA", "FK_VOZKM_DKEYDATA", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
		[Category("ID")]
		public long ID_DKEYDATA { get; set; }


        [bbDBFieldValue(true)]
        [bbDMCaption("Čas")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
		[bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [Category("Main")]
		public DateTime CAS { get; set; } = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [bbDMCaption("Stav tachometru")]
        [Category("Main")]
        public int STAV_KM { get; set; }

        [bbDBFieldValue(1, bbDBStringType.CHAR, true)]
        [bbDMCaption("Zdroj dat")]
        [bbDMValueSizeAttibute(1)]
        [Category("Main")]		
        public string ZDROJ { get; set; } = string.Empty;


        /// <summary>
        /// Keyed only on vehicle and CAS. A second reading at the same moment with another STAV_KM
        /// or source is treated as already stored and skipped by Write.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams dbsp = new bbDBSelectParams(false, false);
            dbsp.Condition.AndEqualsRef(ObjectStrings.VehicleIdColumn(), ID_VOZIDLA);
            dbsp.Condition.AndEquals(ObjectStrings.TimeColumn(), CAS);
            return cmd.SelectFirst<bbVOZ_KM>(dbsp);
        }


        // 💽 ZÁPIS DO DB
        public static void Write(bbDBCommander cmd, long ID_VOZIDLA, DateTime CAS, int STAV_KM, ZdrojKM ZDROJ, long ID_DKEYDATA)
        {
            bbVOZ_KM vkm = new bbVOZ_KM(ID_VOZIDLA, CAS, STAV_KM, ZDROJ, ID_DKEYDATA);
            // Pokud již je zapsáno, nezapisuji.
            if (vkm.AllreadyExists(cmd) == null)
            {
                cmd.Insert(vkm);
            }
        }


        // 📂📃 ČTENÍ Z DB
        public static bbVOZ_KM[] Load(bbDBCommander cmd, long ID_VOZIDLA, DateTime CAS_OD, DateTime CAS_DO)
        {
            bbDBSelectParams dbsp = new bbDBSelectParams(false, true);
            // The vehicle filter is always applied, even for zero, unlike bbVOZ_KARTY.Load, which
            // drops the filter for a zero id.
            dbsp.Condition.AndEquals(ObjectStrings.VehicleIdColumn(), ID_VOZIDLA);
            // The range is used only when CAS_DO is set, and then both ends are inclusive. CAS_OD
            // 1.1. 00:00 with CAS_DO 31.1. 23:59 keeps readings taken at exactly those instants.
            // If CAS_OD is MinValue, only the upper bound effectively limits the result.
            if(CAS_DO > DateTime.MinValue)
            {
                dbsp.Condition.AndGreaterEquals(ObjectStrings.TimeColumn(), CAS_OD);
                dbsp.Condition.AndLowerEquals(ObjectStrings.TimeColumn(), CAS_DO);
            }
            return cmd.Select<bbVOZ_KM>(dbsp);
        }

        /// <summary>
        /// Declaring the five-argument constructor removes the implicit parameterless one, so this
        /// keeps new bbVOZ_KM() available.
        /// </summary>
        public bbVOZ_KM() { }

        public bbVOZ_KM(long ID_VOZIDLA, System.DateTime CAS, int STAV_KM, ZdrojKM ZDROJ, long ID_DKEYDATA)
        {
            this.ID_VOZIDLA = ID_VOZIDLA;
            this.ID_DKEYDATA = ID_DKEYDATA;
            this.CAS = CAS;
            this.STAV_KM = STAV_KM;
            // Goes through Zdroj so the enum is stored in ZDROJ as its one-character code.
            this.Zdroj = ZDROJ;
        }
    }
}
