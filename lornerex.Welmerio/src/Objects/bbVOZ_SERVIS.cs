/*
 * Stores service and maintenance entries per vehicle: a date, an odometer reading and free text of
 * up to 1024 ASCII characters. AllreadyExists detects a stored duplicate of an entry, and Load
 * lists all entries for one vehicle.
 */
using System;
using System.ComponentModel;
using lornerex.DBII;
using lornerex.Libs.DataModel;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Tabulka provedených service a údržby na vozidlech.
    /// </summary>
    [bbDBTable("VOZ_SERVIS")]
    [bbDBExportFullMarked()]
    public class bbVOZ_SERVIS : bbTABLE_BASE, IbbDBIIImportable
    {
        [bbDBFieldIdentity()]
        [Category("ID")]
        public long ID_VOZ_SERVIS { get; set; }

        [bbDBFieldReference("VOZIDLA", "", "ID_VOZIDLA", "FK_VOZSERVIS_VOZIDLA", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Vozidlo")]
        [Category("ID")]
        public long ID_VOZIDLA { get; set; }

        [bbDBFieldValue(true)]
        [bbDMCaption("Čas")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [Category("Main")]
        public DateTime DAT_SERVIS { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Kept as long here, while bbVOZ_KM stores its reading as int.
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("Stav tachometru")]
        public long STAV_TACHO { get; set; } = 0;

        [bbDBFieldValue(1024, bbDBStringType.STRING_ASCII, true)] //Zde s vyšším počtem znaků, protože je toto v textové oblasti.
        [bbDMCaption("Informace")]
        [bbDMValueSizeAttibute(1024)]
        [Category("Main")]
        public string INFORMACE { get; set; } = string.Empty;

        /// <summary>
        /// A duplicate must match the vehicle, DAT_SERVIS and the entire INFORMACE text. STAV_TACHO
        /// is not compared, and any change to the text makes the entry count as new.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams dbsp = new bbDBSelectParams(false, false);
            dbsp.Condition.AndEqualsRef(ObjectStrings.VehicleIdColumn(), ID_VOZIDLA);
            dbsp.Condition.AndEquals(ObjectStrings.ServiceDateColumn(), DAT_SERVIS);
            dbsp.Condition.AndEquals(ObjectStrings.InfoColumn(), INFORMACE);
            return cmd.SelectFirst<bbVOZ_SERVIS>(dbsp);
        }

        /// <summary>
        /// Returns every entry for the given vehicle, with no date or text filter.
        /// </summary>
        public static bbVOZ_SERVIS[] Load(bbDBCommander cmd, long ID_VOZIDLA)
        {
            bbDBSelectParams dbsp = new bbDBSelectParams(false, true);
            dbsp.Condition.AndEqualsRef(ObjectStrings.VehicleIdColumn(), ID_VOZIDLA);
            return cmd.Select<bbVOZ_SERVIS>(dbsp);
        }

    }
}
