/*
 * Maps one vehicle activity record to the VOZ_DATA table. Each record links a vehicle, an optional
 * driver and a DKEYDATA row, and holds a timestamp, a three-character activity code and a
 * one-character slot. Its only logic, AllreadyExists, looks up a stored row with the same vehicle,
 * time and slot. This lets an importer tell whether the record is already present.
 */
using System;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System.ComponentModel;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("VOZ_DATA")]	
	public class bbVOZ_DATA : bbTABLE_BASE, IbbDBIIImportable
	{
        [bbDBFieldIdentity()]
        [Category("ID")]
        public long ID_VOZ_DATA { get; set; }

		[bbDBFieldReference("DKEYDATA", "", "ID_DKEYDATA", "FK_VOZDATA_DKEYDATA", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
		[Category("ID")]
		public long ID_DKEYDATA { get; set; }

		[bbDBFieldReference("VOZIDLA", "", "ID_VOZIDLA", "FK_VOZDATA_VOZIDLA", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Vozidlo")]
        [Category("ID")]
        public long ID_VOZIDLA { get; set; }

		[bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_VOZDATA_RIDICI", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [Category("ID")]
        public long ID_RIDICI { get; set; }

        [bbDBFieldValue(true)]
        [bbDMCaption("Čas")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
		[bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [Category("Main")]		
        public DateTime CAS { get; set; } = DateTime.MinValue;

        [bbDBFieldValue(3, bbDBStringType.CHAR, true)]
        [bbDMCaption("Aktivita")]
        [bbDMValueSizeAttibute(3)]
        [Category("Main")]		
        public string AKTIVITA { get; set; } = string.Empty;

        [bbDBFieldValue(1, bbDBStringType.CHAR, true)]
        [bbDMCaption("Slot")]
        [bbDMValueSizeAttibute(1)]
        [Category("Main")]		
        public string SLOT { get; set; } = string.Empty;

        /// <summary>
        /// Builds a condition on vehicle, CAS and SLOT and returns the first matching row. The
        /// Write methods of the sibling tables treat a null result as no match. Driver, AKTIVITA
        /// and ID_DKEYDATA are not compared, so a record that differs only in its activity code
        /// counts as already existing.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams dbsp = new bbDBSelectParams(false, false);
            dbsp.Condition.AndEqualsRef(ObjectStrings.VehicleIdColumn(), ID_VOZIDLA);
            dbsp.Condition.AndEquals(ObjectStrings.TimeColumn(), CAS);
            dbsp.Condition.AndEquals(ObjectStrings.SlotColumn(), SLOT);
            return cmd.SelectFirst<bbVOZ_DATA>(dbsp);
        }

    }
}
