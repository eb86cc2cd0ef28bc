/*
 * Keeps the import's vehicles, identified by registration text, and the vehicle-usage intervals
 * read from cards. LoadVozidlo is where vehicles are found or created: it fills a missing VIN or
 * state on an existing entry and can only raise visibility. Card vehicle records of both
 * generations are converted to the G2 shape, filtered by time, merged when identical, and linked
 * to a vehicle. SparujVlozeniDoVozidla later picks the interval that best fits a card insertion
 * period. Save writes every vehicle except the one whose registration is the a.cz.닋뉾() value.
 */
using System;
using System.Collections.Generic;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Digitach
{
	public class bbDigitachVozidla
	{
		public List<bbDigitachVozidlo> Items = new List<bbDigitachVozidlo>();

		public List<bbDigitachVozidloNaKarte> VozidlaNaKarte = new List<bbDigitachVozidloNaKarte>();

		/// <summary>
		/// Uses exact string equality on SPZ and returns the first match, or null.
		/// </summary>
		public bbDigitachVozidlo FindByRZ(string RZ)
		{
			for (int i = 0; i < Items.Count; i++)
			{
				bbDigitachVozidlo bbDigitachVozidlo = Items[i];
				if (bbDigitachVozidlo.DBVozidlo.SPZ == RZ)
				{
					return bbDigitachVozidlo;
				}
			}
			return null;
		}

		public bbDigitachVozidlo LoadVozidlo(string rz, string vin, string stat, bool visible)
		{
			// When the registration, trimmed, equals a.cz.늍(), the VIN becomes the registration.
			// When the VIN also equals it, the a.cz.닋뉾() value is used instead, so all such
			// vehicles collapse into one entry that Save skips.
			if (rz.Trim() == a.cz.늍())
			{
				if (vin.Trim() != a.cz.늍())
				{
					rz = vin;
				}
				else
				{
					rz = a.cz.닋뉾();
				}
			}
			if (stat != null)
			{
				stat = stat.Trim();
			}
			bbDigitachVozidlo bbDigitachVozidlo = FindByRZ(rz);
			if (bbDigitachVozidlo != null)
			{
				// On an existing entry, VIN and state are overwritten only while they still equal
				// a.cz.늍(). Values already set are kept.
				if (bbDigitachVozidlo.DBVozidlo.VYRCISVIN == a.cz.늍())
				{
					bbDigitachVozidlo.DBVozidlo.VYRCISVIN = vin;
				}
				if (bbDigitachVozidlo.DBVozidlo.STATEVID == a.cz.늍())
				{
					bbDigitachVozidlo.DBVozidlo.STATEVID = stat;
				}
				// Visibility can only be raised here. A false argument never hides a vehicle that
				// is already visible.
				if (visible)
				{
					bbDigitachVozidlo.DBVozidlo.VISIBLE_BOOL = true;
				}
				return bbDigitachVozidlo;
			}
			bbDigitachVozidlo = new bbDigitachVozidlo();
			bbDigitachVozidlo.DBVozidlo.SPZ = rz;
			bbDigitachVozidlo.DBVozidlo.VYRCISVIN = vin;
			bbDigitachVozidlo.DBVozidlo.VISIBLE_BOOL = visible;
			bbDigitachVozidlo.DBVozidlo.STATEVID = stat;
			Items.Add(bbDigitachVozidlo);
			return bbDigitachVozidlo;
		}

		public bbDigitachVozidlo LoadVozidlo(ValbevoVehicleRegistrationIdentification identification, bool visible)
		{
			return LoadVozidlo(identification.VehicleRegistrationNumber.Value, a.cz.늍(), identification.VehicleRegistrationNation.ToStateCode(), visible);
		}

		/// <summary>
		/// A candidate qualifies only if it covers the period with a one-minute margin: CAS_OD no
		/// earlier than first use minus one minute, and CAS_DO no later than last use plus one
		/// minute. Its score is the smaller of the two absolute gaps in seconds, and the lowest
		/// score wins, the earlier one on ties. Example: usage 08:00–12:00 and insertion
		/// 08:00:30–11:00 give gaps of 30 s and 3600 s, so the score is 30. Returns null when
		/// nothing qualifies.
		/// </summary>
		public bbDigitachVozidloNaKarte SparujVlozeniDoVozidla(DateTime CAS_OD, DateTime CAS_DO)
		{
			bbDigitachVozidloNaKarte result = null;
			double minDiff = double.MaxValue;
			for (int i = 0; i < VozidlaNaKarte.Count; i++)
			{
				bbDigitachVozidloNaKarte candidate = VozidlaNaKarte[i];
				if (!(CAS_OD < candidate.Data.VehicleFirstUse.Value.AddMinutes(-1.0)) && !(CAS_DO > candidate.Data.VehicleLastUse.Value.AddMinutes(1.0)))
				{
					double diff = 0.0;
					TimeSpan firstUseDiff = (CAS_OD - candidate.Data.VehicleFirstUse.Value).Duration();
					TimeSpan lastUseDiff = (CAS_DO - candidate.Data.VehicleLastUse.Value).Duration();
					if (firstUseDiff < lastUseDiff)
					{
						diff = firstUseDiff.TotalSeconds;
					}
					else
					{
						diff = lastUseDiff.TotalSeconds;
					}
					if (diff < minDiff)
					{
						minDiff = diff;
						result = candidate;
					}
				}
			}
			return result;
		}

		public void Load(bbDigitachImportII import, ValbevoDDPData data)
		{
			// Always appends a new entry built from the download's overview. No lookup by
			// registration is done on this path.
			bbDigitachVozidlo bbDigitachVozidlo = new bbDigitachVozidlo();
			bbDigitachVozidlo.Load(import, data);
			Items.Add(bbDigitachVozidlo);
		}

		/// <summary>
		/// A record whose first use fails the range check is dropped. A record whose last use fails
		/// it keeps its start, and its end is changed on the passed record itself.
		/// </summary>
		private void AddVozidloNaKarte(ValbevoCardVehicleRecord_G2 vehicleRecord)
		{
			if (!bbDigitachDataRange.CheckTime(vehicleRecord.VehicleFirstUse.Value))
			{
				return;
			}
			if (!bbDigitachDataRange.CheckTime(vehicleRecord.VehicleLastUse.Value))
			{
				// The fixed late date keeps the usage interval open at its end, so
				// SparujVlozeniDoVozidla still accepts insertions that run past the real data.
				vehicleRecord.VehicleLastUse.Value = new DateTime(2100, 1, 1);
			}
			int index = 0;
			while (true)
			{
				if (index < VozidlaNaKarte.Count)
				{
					bbDigitachVozidloNaKarte existing = VozidlaNaKarte[index];
					// Records are the same only when odometer start and end, first and last use,
					// nation and registration number all match. The stored record then takes the
					// VIN of the newer record.
					if (existing.Data.VehicleOdometerBegin.Value == vehicleRecord.VehicleOdometerBegin.Value && existing.Data.VehicleOdometerEnd.Value == vehicleRecord.VehicleOdometerEnd.Value && existing.Data.VehicleFirstUse.Value == vehicleRecord.VehicleFirstUse.Value && existing.Data.VehicleLastUse.Value == vehicleRecord.VehicleLastUse.Value && existing.Data.VehicleRegistration.VehicleRegistrationNation.Value == vehicleRecord.VehicleRegistration.VehicleRegistrationNation.Value && existing.Data.VehicleRegistration.VehicleRegistrationNumber.Value == vehicleRecord.VehicleRegistration.VehicleRegistrationNumber.Value)
					{
						existing.Data.VehicleIdentificationNumber = vehicleRecord.VehicleIdentificationNumber;
						break;
					}
					index++;
					continue;
				}
				bbDigitachVozidloNaKarte added = new bbDigitachVozidloNaKarte();
				added.Data = vehicleRecord;
				// Card records link to their vehicle by registration and nation only, passing
				// string.Empty as the VIN, and they never make the vehicle visible.
				added.Vozidlo = LoadVozidlo(vehicleRecord.VehicleRegistration.VehicleRegistrationNumber.Value, string.Empty, vehicleRecord.VehicleRegistration.VehicleRegistrationNation.ToStateCode(), visible: false);
				VozidlaNaKarte.Add(added);
				break;
			}
		}

		private void AddVozidloNaKarte(ValbevoCardVehiclesUsed vehiclesUsed)
		{
			foreach (ValbevoCardVehicleRecord cardVehicleRecord in vehiclesUsed.CardVehicleRecords)
			{
				this.AddVozidloNaKarte(ValbevoCardVehicleRecord_G2.From_G1(cardVehicleRecord));
			}
		}

		private void AddVozidloNaKarte(ValbevoCardVehiclesUsed_G2 vehiclesUsed)
		{
			foreach (ValbevoCardVehicleRecord_G2 cardVehicleRecord in vehiclesUsed.CardVehicleRecords)
			{
				this.AddVozidloNaKarte(cardVehicleRecord);
			}
		}

		public void Load(bbDigitachImportII import, Digitach.CardII.dtCardII_DriverCard card)
		{
			if (card.G1 != null)
			{
				this.AddVozidloNaKarte(card.G1.EF_Vehicles_Used.CardVehiclesUsed);
			}
			if (card.G2 != null)
			{
				this.AddVozidloNaKarte(card.G2.EF_Vehicles_Used.CardVehiclesUsed);
			}
		}

		public void Load(bbDigitachImportII import, Digitach.CardII.dtCardII_WorkshopCard_G1 data)
		{
			this.AddVozidloNaKarte(data.EF_Vehicles_Used.CardVehiclesUsed);
		}

		public void Save(bbDBCommander cmd, bbDigitachImportII import, long ID_SKUPINA, long ID_WEBGROUP, bool dkeymode, bool insertAll)
		{
			foreach (bbDigitachVozidlo item in Items)
			{
				// The shared a.cz.닋뉾() registration stands for a vehicle with neither plate nor
				// VIN. That entry is never saved.
				if (item.DBVozidlo.SPZ != a.cz.닋뉾())
				{
					item.Save(cmd, import, ID_SKUPINA, ID_WEBGROUP, dkeymode, insertAll);
				}
			}
		}
	}
}
