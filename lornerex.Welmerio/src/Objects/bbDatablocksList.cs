/*
 * Typed ArrayList of datablocks with lookup by driver ID and exact start time, and filtering to
 * the blocks lying wholly inside one day.
 */
using System;
using System.Collections;

namespace lornerex.Welmerio.Objects
{
	public class bbDatablocksList : ArrayList
	{
		/// <summary>
		/// Entries of any other type read as null because of the as cast.
		/// </summary>
		public new bbDATABLOCK this[int index]
		{
			get
			{
				return base[index] as bbDATABLOCK;
			}
			set
			{
				base[index] = value;
			}
		}

		public bbDATABLOCK FindByCASRidic(long ID_RIDICI, DateTime CAS_OD)
		{
			foreach (bbDATABLOCK DB in this)
			{
				if ((DB.ID_RIDICI == ID_RIDICI) && (DB.CAS_OD == CAS_OD))
					return DB;
			}

			return null;
		}

		public bbDatablocksList GetDayDatablocks(DateTime day)
		{
			DateTime from = bbDateTime.StartOfTheDay(day);
			DateTime to = from.AddDays(1);

			bbDatablocksList ret = new bbDatablocksList();

			foreach (bbDATABLOCK DB in this)
			{
				// Only blocks wholly inside the day are kept, so a block crossing midnight falls
				// in neither day.
				if ((DB.CAS_OD >= from) && (DB.CAS_DO <= to))
					ret.Add(DB);
			}

			return ret;
		}
	}
}
