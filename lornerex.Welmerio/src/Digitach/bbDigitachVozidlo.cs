/*
 * Represents one vehicle during an import as a wrapper around a bbVOZIDLO row. Load fills it from
 * a vehicle unit download: the G1, G2 and G2_2 blocks are applied in that order, so the last one
 * present wins for identity and calibration date. Save looks for an existing row by registration,
 * then by VIN, within the web group. A new vehicle is inserted or not depending on dkeymode, the
 * licence limit and insertAll. An existing row is only moved forward, and DBVozidlo then refers to
 * that row.
 */
using System;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Digitach
{
	public class bbDigitachVozidlo
	{
		public bbVOZIDLO DBVozidlo = new bbVOZIDLO();

		public bool TestovatMagnet = true;

		/// <summary>
		/// Unknown is created on first access and then shared. Its registration is the same
		/// a.cz.닋뉾() value that bbDigitachVozidla.Save skips.
		/// </summary>
		private static bbDigitachVozidlo unknown;

		public static bbDigitachVozidlo Unknown
		{
			get
			{
				if (unknown != null)
				{
					return unknown;
				}
				unknown = new bbDigitachVozidlo();
				unknown.DBVozidlo.SPZ = a.cz.닋뉾();
				return unknown;
			}
		}

		public void Load(bbDigitachImportII import, ValbevoDDPData data)
		{
			if (data.VuOverview == null && data.VuOverview_G2 == null && data.VuOverview_G2_2 == null)
			{
				// A download without any overview block cannot identify a vehicle, so loading
				// stops here.
				throw new Exception(a.cz.늴뉹());
			}
			// Replaces the whole row object, so values set earlier, including VISIBLE_BOOL, are
			// discarded.
			DBVozidlo = new bbVOZIDLO();
			if (data.VuOverview != null)
			{
				DBVozidlo.SPZ = data.VuOverview.VehicleRegistrationIdentification.VehicleRegistrationNumber.Value;
				DBVozidlo.STATEVID = data.VuOverview.VehicleRegistrationIdentification.VehicleRegistrationNation.ToStateCode();
				DBVozidlo.VYRCISVIN = data.VuOverview.VehicleIdentificationNumber.Value;
				DBVozidlo.TACHOGRAF = a.cz.늦();
			}
			if (data.VuOverview_G2 != null)
			{
				DBVozidlo.SPZ = data.VuOverview_G2.VehicleRegistrationNumberRecordArray.First.Value;
				// The G2 overview supplies no nation here, so the state is set to a.cz.늍(), even
				// if a G1 block set it just before.
				DBVozidlo.STATEVID = a.cz.늍();
				DBVozidlo.VYRCISVIN = data.VuOverview_G2.VehicleIdentificationNumberRecordArray.First.Value;
				DBVozidlo.TACHOGRAF = a.cz.뉬();
			}
			if (data.VuOverview_G2_2 != null)
			{
				DBVozidlo.SPZ = data.VuOverview_G2_2.VehicleRegistrationNumberRecordArray.First.VehicleRegistrationNumber.Value;
				DBVozidlo.STATEVID = data.VuOverview_G2_2.VehicleRegistrationNumberRecordArray.First.VehicleRegistrationNation.ToStateCode();
				DBVozidlo.VYRCISVIN = data.VuOverview_G2_2.VehicleIdentificationNumberRecordArray.First.Value;
				DBVozidlo.TACHOGRAF = a.cz.닌늺();
			}
			// The read date comes from the import's data range, not from the download blocks.
			DBVozidlo.DAT_VYCTENI = import.DataRange.CasStazeni;
			if (data.VuTechnicalData != null && data.VuTechnicalData.VuCalibrationData.LastCalibration != null)
			{
				DBVozidlo.DAT_KALIBRACE = data.VuTechnicalData.VuCalibrationData.LastCalibration.NextCalibrationDate.Value;
			}
			if (data.VuTechnicalData_G2 != null && data.VuTechnicalData_G2.VuCalibrationRecordArray.LastCalibration != null)
			{
				DBVozidlo.DAT_KALIBRACE = data.VuTechnicalData_G2.VuCalibrationRecordArray.LastCalibration.NextCalibrationDate.Value;
			}
			if (data.VuTechnicalData_G2_2 != null && data.VuTechnicalData_G2_2.VuCalibrationRecordArray.LastCalibration != null)
			{
				DBVozidlo.DAT_KALIBRACE = data.VuTechnicalData_G2_2.VuCalibrationRecordArray.LastCalibration.NextCalibrationDate.Value;
			}
			// Same fallback as bbDigitachVozidla.LoadVozidlo: a blank registration is replaced by
			// the VIN, or by the a.cz.닋뉾() value when the VIN is blank too.
			if (!(DBVozidlo.SPZ.Trim() == a.cz.늍()))
			{
				return;
			}
			if (DBVozidlo.VYRCISVIN.Trim() != a.cz.늍())
			{
				DBVozidlo.SPZ = DBVozidlo.VYRCISVIN;
			}
			else
			{
				DBVozidlo.SPZ = a.cz.닋뉾();
			}
		}

		/// <summary>
		/// A negative limit forbids any insert, and a limit of 0 allows all. A positive limit
		/// allows an insert only while the group's count is below it and the user picks the first
		/// button. Example: with a limit of 5, a count of 5 returns false without asking, and a
		/// count of 4 shows the prompt naming registration d and VIN e.
		/// </summary>
		private bool CanInsertVozidlo(bbDBCommander b, long c, string d, string e)
		{
			if (bbLicense.Limit < 0)
			{
				return false;
			}
			return bbLicense.Limit == 0 || ((bbVOZIDLO.Count(b, c) >= bbLicense.Limit) ? false : (TG_MESSAGE.Show(bbDigitachImportLNG.strLimitVozidel, (string)bbDigitachImportLNG.strPřejeteSiUlozitVozidlo + a.cz.닌늣() + d + a.cz.늰늯() + e + a.cz.닌늯(), bbDigitachImportLNG.strAno, bbDigitachImportLNG.strNe) == 0));
		}

		/// <summary>
		/// Searches by registration first, then by VIN, within web group c. A null argument, or one
		/// that equals a.cz.늍() after trimming, is skipped.
		/// </summary>
		private bbVOZIDLO FindExisting(bbDBCommander b, long c, string d, string e)
		{
			if (d != null && d.Trim() != a.cz.늍())
			{
				bbVOZIDLO bbVOZIDLO = bbVOZIDLO.LoadBySPZ(b, d, c);
				if (bbVOZIDLO != null)
				{
					return bbVOZIDLO;
				}
			}
			if (e != null && e.Trim() != a.cz.늍())
			{
				bbVOZIDLO bbVOZIDLO2 = bbVOZIDLO.LoadByVIN(b, e, c);
				if (bbVOZIDLO2 != null)
				{
					return bbVOZIDLO2;
				}
			}
			return null;
		}

		public void Save(bbDBCommander cmd, bbDigitachImportII import, long ID_SKUPINA, long ID_WEBGROUP, bool dkeymode, bool insertAll)
		{
			DBVozidlo.ID_WEBGROUP = ID_WEBGROUP;
			bbVOZIDLO bbVOZIDLO = FindExisting(cmd, ID_WEBGROUP, DBVozidlo.SPZ, DBVozidlo.VYRCISVIN);
			if (bbVOZIDLO == null)
			{
				// The odometer is the highest collected reading for this object, or -1 when it has
				// none.
				DBVozidlo.STAV_TACHO = import.Tachometr.MaxValue(this);
				if (dkeymode)
				{
					if (!this.CanInsertVozidlo(cmd, ID_WEBGROUP, DBVozidlo.SPZ, DBVozidlo.VYRCISVIN))
					{
						throw new Exception(bbDigitachImportLNG.strNeniMistoProUlozeniVozidla);
					}
					DBVozidlo.Insert(cmd, ID_SKUPINA);
				}
				else if (bbLicense.Limit == 0 && insertAll)
				{
					DBVozidlo.Insert(cmd, ID_SKUPINA);
				}
				else
				{
					// A vehicle that is not inserted gets ID_VOZIDLA 0 instead of a row id.
					DBVozidlo.ID_VOZIDLA = 0L;
				}
				return;
			}
			// The registration changes only when the new one is non-blank and no other row in the
			// group already has it. The VIN rule below works the same way.
			if (bbVOZIDLO.SPZ != DBVozidlo.SPZ && DBVozidlo.SPZ != null && DBVozidlo.SPZ.Trim() != a.cz.늍() && bbVOZIDLO.LoadBySPZ(cmd, DBVozidlo.SPZ, ID_WEBGROUP) == null)
			{
				bbVOZIDLO.SPZ = DBVozidlo.SPZ;
			}
			if (bbVOZIDLO.VYRCISVIN != DBVozidlo.VYRCISVIN && DBVozidlo.VYRCISVIN != null && DBVozidlo.VYRCISVIN.Trim() != a.cz.늍() && bbVOZIDLO.LoadByVIN(cmd, DBVozidlo.VYRCISVIN, ID_WEBGROUP) == null)
			{
				bbVOZIDLO.VYRCISVIN = DBVozidlo.VYRCISVIN;
			}
			if (bbVOZIDLO.TACHOGRAF != DBVozidlo.TACHOGRAF)
			{
				bbVOZIDLO.TACHOGRAF = DBVozidlo.TACHOGRAF;
			}
			// The odometer, read date and calibration date are only ever raised, so an older
			// download cannot move the stored row backwards.
			if (bbVOZIDLO.STAV_TACHO < import.Tachometr.MaxValue(this))
			{
				bbVOZIDLO.STAV_TACHO = import.Tachometr.MaxValue(this);
			}
			if (bbVOZIDLO.DAT_VYCTENI < DBVozidlo.DAT_VYCTENI)
			{
				bbVOZIDLO.DAT_VYCTENI = DBVozidlo.DAT_VYCTENI;
			}
			if (bbVOZIDLO.DAT_KALIBRACE < DBVozidlo.DAT_KALIBRACE)
			{
				bbVOZIDLO.DAT_KALIBRACE = DBVozidlo.DAT_KALIBRACE;
			}
			if (DBVozidlo.VISIBLE_BOOL)
			{
				bbVOZIDLO.VISIBLE_BOOL = true;
			}
			bbVOZIDLO.Update(cmd);
			// From here on the object refers to the stored row, so later code uses its id and
			// merged values.
			DBVozidlo = bbVOZIDLO;
		}
	}
}
