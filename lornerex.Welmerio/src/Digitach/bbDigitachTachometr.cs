/*
 * Collects odometer readings, each tied to a vehicle and a time, from vehicle unit downloads and
 * from the vehicle-usage records on driver and workshop cards. Every reading must first pass
 * bbDigitachDataRange.CheckTime. A repeat with the same vehicle object, time and value is stored
 * once. Registration numbers are resolved through import.Vozidla.LoadVozidlo, so readings for one
 * registration share one vehicle object and can be matched by reference. FindValue and MaxValue
 * then query readings per vehicle and return -1 when nothing matches.
 */
using System;
using System.Collections.Generic;
using lornerex.App;

namespace lornerex.Welmerio.Digitach
{
	public class bbDigitachTachometr
	{
		public List<bbDigitachTachometrItem> Items = new List<bbDigitachTachometrItem>();

		/// <summary>
		/// Scans all items for an exact duplicate and appends only when none is found. Vehicles are
		/// compared by reference, so two distinct objects with the same registration count as
		/// different vehicles.
		/// </summary>
		private void AddItem(bbDigitachImportII import, bbDigitachVozidlo vozidlo, DateTime cas, int stavTachometru)
		{
			if (!bbDigitachDataRange.CheckTime(cas))
			{
				return;
			}
			int index = 0;
			while (true)
			{
				if (index < Items.Count)
				{
					bbDigitachTachometrItem bbDigitachTachometrItem = Items[index];
					if (bbDigitachTachometrItem.Cas == cas && bbDigitachTachometrItem.StavTachometru == stavTachometru && object.ReferenceEquals(bbDigitachTachometrItem.Vozidlo, vozidlo))
					{
						break;
					}
					index++;
					continue;
				}
				bbDigitachTachometrItem bbDigitachTachometrItem2 = new bbDigitachTachometrItem();
				bbDigitachTachometrItem2.Vozidlo = vozidlo;
				bbDigitachTachometrItem2.Cas = cas;
				bbDigitachTachometrItem2.StavTachometru = stavTachometru;
				Items.Add(bbDigitachTachometrItem2);
				break;
			}
		}

		private void AddItem(bbDigitachImportII import, string spz, DateTime cas, int stavTachometru)
		{
			if (!bbDigitachDataRange.CheckTime(cas))
			{
				return;
			}
			// Vehicles first met through an odometer reading are requested with visible false. An
			// existing vehicle keeps its visibility, because LoadVozidlo only ever raises it.
			bbDigitachVozidlo bbDigitachVozidlo = import.Vozidla.LoadVozidlo(spz, a.cz.늍(), a.cz.늍(), visible: false);
			this.AddItem(import, bbDigitachVozidlo, cas, stavTachometru);
		}

		/// <summary>
		/// Returns the first reading for this vehicle whose time lies within one minute of cas,
		/// bounds included. For example, an item at 10:00:00 matches any cas from 09:59:00 to
		/// 10:01:00. When several items match, list order decides.
		/// </summary>
		public int FindValue(bbDigitachVozidlo vozidlo, DateTime cas)
		{
			for (int i = 0; i < Items.Count; i++)
			{
				bbDigitachTachometrItem bbDigitachTachometrItem = Items[i];
				if (object.ReferenceEquals(bbDigitachTachometrItem.Vozidlo, vozidlo) && !(cas < bbDigitachTachometrItem.Cas.AddMinutes(-1.0)) && !(cas > bbDigitachTachometrItem.Cas.AddMinutes(1.0)))
				{
					return bbDigitachTachometrItem.StavTachometru;
				}
			}
			return -1;
		}

		/// <summary>
		/// Starts at -1, so a vehicle with no readings, or with only readings of -1 or below, gives
		/// -1.
		/// </summary>
		public int MaxValue(bbDigitachVozidlo vozidlo)
		{
			int max = -1;
			for (int i = 0; i < Items.Count; i++)
			{
				bbDigitachTachometrItem bbDigitachTachometrItem = Items[i];
				if (object.ReferenceEquals(bbDigitachTachometrItem.Vozidlo, vozidlo) && bbDigitachTachometrItem.StavTachometru > max)
				{
					max = bbDigitachTachometrItem.StavTachometru;
				}
			}
			return max;
		}

		public void Load(bbDigitachImportII import, ValbevoDDPData data)
		{
			// Every reading from the download is tied to the registration of import.Vozidlo, not
			// to a registration taken from the records.
			string sPZ = import.Vozidlo.DBVozidlo.SPZ;
			foreach (ValbevoDDP_030_VuActivities vuActivity in data.VuActivities)
			{
				// The midnight value is stamped one day after TimeReal, without truncating to the
				// start of the day. Only that shifted time is checked, in AddItem.
				this.AddItem(import, sPZ, vuActivity.TimeReal.Value.AddDays(1.0), (int)vuActivity.OdometerValueMidnight.Value);
				foreach (ValbevoVuCardIWRecord vuCardIWRecord in vuActivity.VuCardIWData.VuCardIWRecords)
				{
					this.AddItem(import, sPZ, vuCardIWRecord.CardInsertionTime.Value, (int)vuCardIWRecord.VehicleOdometerValueAtInsertion.Value);
					this.AddItem(import, sPZ, vuCardIWRecord.CardWithdrawalTime.Value, (int)vuCardIWRecord.VehicleOdometerValueAtWithDrawal.Value);
				}
			}
			foreach (ValbevoDDP_030_VuActivities_G2 vuActivity_G in data.VuActivities_G2)
			{
				DateTime dateTime = vuActivity_G.DateOfDayDownloadedRecordArray.First.Value;
				// Unlike the G1 loop, the day's own date is checked before shifting. A day that
				// fails the check also skips all of its card insertion records.
				if (bbDigitachDataRange.CheckTime(dateTime))
				{
					// The day is truncated and moved forward, so a day dated at 14:30 yields a
					// reading at 00:00 of the next day.
					dateTime = bbDateTime.StartOfTheDay(dateTime).AddDays(1.0);
					this.AddItem(import, sPZ, dateTime, (int)vuActivity_G.OdometerValueMidnightRecordArray.First.Value);
					foreach (ValbevoVuCardIWRecord_G2 record in vuActivity_G.VuCardIWRecordArray.Records)
					{
						this.AddItem(import, sPZ, record.CardInsertionTime.Value, (int)record.VehicleOdometerValueAtInsertion.Value);
						this.AddItem(import, sPZ, record.CardWithdrawalTime.Value, (int)record.VehicleOdometerValueAtWithDrawal.Value);
					}
				}
			}
			foreach (ValbevoDDP_030_VuActivities_G2_2 vuActivity_G2_2 in data.VuActivities_G2_2)
			{
				DateTime dateTime = vuActivity_G2_2.DateOfDayDownloadedRecordArray.First.Value;
				// Same rules as the G2 loop: when the day's date fails the check, its midnight
				// value and its insertion records are all skipped.
				if (!bbDigitachDataRange.CheckTime(dateTime))
				{
					continue;
				}
				dateTime = bbDateTime.StartOfTheDay(dateTime).AddDays(1.0);
				this.AddItem(import, sPZ, dateTime, (int)vuActivity_G2_2.OdometerValueMidnightRecordArray.First.Value);
				foreach (ValbevoVuCardIWRecord_G2 record2 in vuActivity_G2_2.VuCardIWRecordArray.Records)
				{
					this.AddItem(import, sPZ, record2.CardInsertionTime.Value, (int)record2.VehicleOdometerValueAtInsertion.Value);
					this.AddItem(import, sPZ, record2.CardWithdrawalTime.Value, (int)record2.VehicleOdometerValueAtWithDrawal.Value);
				}
			}
		}

		/// <summary>
		/// Each card vehicle record yields two readings: first use with the starting odometer, and
		/// last use with the ending odometer. Both are keyed by the record's registration number.
		/// </summary>
		private void AddItem(bbDigitachImportII import, ValbevoCardVehicleRecord_G2 record)
		{
			this.AddItem(import, record.VehicleRegistration.VehicleRegistrationNumber.Value, record.VehicleFirstUse.Value, (int)record.VehicleOdometerBegin.Value);
			this.AddItem(import, record.VehicleRegistration.VehicleRegistrationNumber.Value, record.VehicleLastUse.Value, (int)record.VehicleOdometerEnd.Value);
		}

		public void Load(bbDigitachImportII import, Digitach.CardII.dtCardII_DriverCard card)
		{
			if (card.G1 != null)
			{
				foreach (ValbevoCardVehicleRecord cardVehicleRecord in card.G1.EF_Vehicles_Used.CardVehiclesUsed.CardVehicleRecords)
				{
					// G1 records are converted with From_G1, so both generations pass through the
					// same G2-shaped path.
					this.AddItem(import, ValbevoCardVehicleRecord_G2.From_G1(cardVehicleRecord));
				}
			}
			// The G2 block is processed on its own, whether or not a G1 block exists.
			if (card.G2 == null)
			{
				return;
			}
			foreach (ValbevoCardVehicleRecord_G2 cardVehicleRecord2 in card.G2.EF_Vehicles_Used.CardVehiclesUsed.CardVehicleRecords)
			{
				this.AddItem(import, cardVehicleRecord2);
			}
		}

		public void Load(bbDigitachImportII import, Digitach.CardII.dtCardII_WorkshopCard_G1 data)
		{
			foreach (ValbevoCardVehicleRecord cardVehicleRecord in data.EF_Vehicles_Used.CardVehiclesUsed.CardVehicleRecords)
			{
				this.AddItem(import, ValbevoCardVehicleRecord_G2.From_G1(cardVehicleRecord));
			}
		}
	}
}
