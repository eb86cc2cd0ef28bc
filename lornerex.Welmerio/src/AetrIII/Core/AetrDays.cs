/*
 * A list of days in stored order, with neighbour lookup and time-based searches. Every search is a
 * linear scan.
 */
namespace lornerex.Welmerio.AetrIII.Core
{
	// kolekce dnu
	public class AetrDays : List<AetrDay>
	{
		/// <summary>
		/// Throws when the day is not in the list, and returns null for the last day.
		/// </summary>
		public AetrDay Next(AetrDay Day)
		{
			var iDay = IndexOf(Day);
			if (iDay == -1)
				throw new Exception("Pokus o získání dne, který nepatří do kolekce.");

			if (iDay < Count - 1)
				return this[iDay + 1];

			return null;
		}

		public AetrDay Prev(AetrDay Day)
		{
			// Throws when the day is not in the list, and returns null for the first day.
			var iDay = IndexOf(Day);
			if (iDay == -1)
				throw new Exception("Pokus o získání dne, který nepatří do kolekce.");

			if (iDay > 0)
				return this[iDay - 1];

			return null;
		}

		public AetrDay LastDay
		{
			get
			{
				// Returns null for an empty list.
				if (Count > 0)
					return this[Count - 1];

				return null;
			}
		}
		// nalezeni dne podle casu
		public AetrDay FindDay(DateTime CAS)
		{
			// Both bounds are inclusive, so a time equal to one day's end and the next day's start
			// returns the earlier day.
			foreach (AetrDay i in this)
			{
				if ((CAS >= i.AetrStart) && (CAS <= i.AetrEnd))
					return i;
			}

			return null;
		}
		// vraceni dni podle CAS_OD a CAS_DO
		public AetrDay[] GetDays(DateTime CAS_OD, DateTime CAS_DO)
		{
			// Selects days by start time only, using the half-open range CAS_OD to CAS_DO.
			var result = new List<AetrDay>();
			foreach (AetrDay i in this)
			{
				if ((i.AetrStart >= CAS_OD) && (i.AetrStart < CAS_DO))
					result.Add(i);
			}

			return result.ToArray();
		}

		/// <summary>
		/// Same half-open test on AetrDODStart, which falls back to AetrEnd for days without rest
		/// blocks.
		/// </summary>
		public AetrDay[] GetDaysByDDREnd(DateTime CAS_OD, DateTime CAS_DO)
		{
			var result = new List<AetrDay>();
			foreach (AetrDay i in this)
			{
				if ((i.AetrDODStart >= CAS_OD) && (i.AetrDODStart < CAS_DO))
					result.Add(i);
			}

			return result.ToArray();
		}
	}
}
