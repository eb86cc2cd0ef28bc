/*
 * Named filters build an AetrFilterResult from an Aetr. AetrFilters returns a cached result by
 * name, or else builds one from the matching prototype in AetrManager.Filters. The base class
 * builds night-shift intervals: for each day around a range it looks up the local time zone from
 * the driver norms, asks a virtual method for the local window, converts it to UTC and adds it.
 * AetrFilterPrace applies this to the AGPrace group result and then calls its Prepare hook.
 */
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy;

namespace lornerex.Welmerio.AetrIII.Core
{
    public abstract class AetrFilter
    {
        public abstract string Name { get; }
        public abstract string Description { get; }
        public abstract AetrFilterResult Build(Aetr aetr);

        /// <summary>
        /// Returns before clearing when either date is before 1990-01-01, so earlier night shifts
        /// stay in place. Otherwise the loop steps one day at a time from cas_od minus 7 days while
        /// the value is below cas_do plus 7 days. Example: 10 Mar 08:00 to 12 Mar 08:00 covers 3
        /// Mar 08:00 through 18 Mar 08:00, which is 16 days.
        /// </summary>
        protected void BuildNocniSmeny(Aetr aetr, AetrFilterResult result, string groupName, DateTime cas_od, DateTime cas_do)
        {
            if (cas_od < new DateTime(1990, 1, 1))
                return;
            if (cas_do < new DateTime(1990, 1, 1))
                return;

            result.NocniSmeny.Clear();

            for (var localDayStart = cas_od.AddDays(-7); localDayStart < cas_do.AddDays(7); localDayStart = localDayStart.AddDays(1))
            {
                // The zone is resolved for each day, so a zone change inside the range takes
                // effect from that day on.
                var localTimeZone = aetr.NormyRidice.TimeZone(groupName, AetrUtils.StartOfTheDay(localDayStart));
                var dayStartInLocatlrizeni = AetrUtils.StartOfTheDayLocal(localDayStart, localTimeZone);

                if (VratIntervalNocniSmenyVLokalnimCase(dayStartInLocatlrizeni, out var nightShiftLocalCasOd, out var nightShiftLocalCasDo))
                {
                    var nightShiftCasOd = TimeZoneInfo.ConvertTimeToUtc(nightShiftLocalCasOd, localTimeZone);
                    var nightShiftCasDo = TimeZoneInfo.ConvertTimeToUtc(nightShiftLocalCasDo, localTimeZone);
                    result.NocniSmeny.AddInterval(new AetrInterval(nightShiftCasOd, nightShiftCasDo));
                }
            }
        }

        /// <summary>
        /// The default window runs from 22:00 of the previous local day to 06:00 of the given day.
        /// Example: 5 Mar gives 4 Mar 22:00 to 5 Mar 06:00. Returning false would skip that day.
        /// </summary>
        protected virtual bool VratIntervalNocniSmenyVLokalnimCase(DateTime localDayStart, out DateTime localCAS_OD, out DateTime localCAS_DO)
        {
            // standardní noční práce mezi 22:00 a 06:00
            localCAS_OD = localDayStart.AddDays(-1);
            localCAS_OD = new DateTime(localCAS_OD.Year, localCAS_OD.Month, localCAS_OD.Day, 22, 0, 0);
            localCAS_DO = localDayStart;
            localCAS_DO = new DateTime(localCAS_DO.Year, localCAS_DO.Month, localCAS_DO.Day, 6, 0, 0);
            return true;
        }
    }

	public class AetrFilterResult
	{
		public AetrFilter Filter => FFilter;

		public AetrItems Items 
		{
			get => FItems;
			set => FItems = value; 
		}
		public AetrNocniSmeny NocniSmeny 
		{ 
			get => FNocniSmeny;
			set => FNocniSmeny = value;
		}

        private AetrFilter FFilter;
        private AetrItems FItems = new AetrItems();
        private AetrNocniSmeny FNocniSmeny = new AetrNocniSmeny();

        public AetrFilterResult(AetrFilter filter)
		{
			FFilter = filter;
		}
	}

	public class AetrFilters
	{
		public List<AetrFilterResult> Items => FItems;
		/// <summary>
		/// The cache is checked first. On a miss, a new result is built on every call unless
		/// addToFilters stores it. An unknown name throws when raiseException is set and otherwise
		/// yields null.
		/// </summary>
		public AetrFilterResult GetFilter(string name, bool addToFilters = false, bool raiseException = false)
		{
			foreach (var filter in FItems)
			{
				var fName = filter.Filter.Name;
				if (fName == name)
					return filter;
			}

			foreach (var filter in AetrManager.Filters)
			{
				var fName = filter.Name;
				if (fName == name)
				{
					var result = filter.Build(FAetr);
					if (addToFilters)
						FItems.Add(result);
					return result;
				}
			}

			if (raiseException)
				throw new Exception("Nemohu najit filtr." + name);

			return null;
		}
		private Aetr FAetr;
        private List<AetrFilterResult> FItems = new List<AetrFilterResult>();

        public AetrFilters(Aetr aetr)
		{
			FAetr = aetr;
		}
	}

	// Filtr prace, noci svatky, apod.
	public abstract class AetrFilterPrace : AetrFilter
	{
		/// <summary>
		/// The default does nothing. Build calls it after the night shifts are in place, passing
		/// the AGPrace group result.
		/// </summary>
		public virtual void Prepare(Aetr aetr, AetrResult resultPrace, AetrFilterResult res)
		{
		}

        protected override bool VratIntervalNocniSmenyVLokalnimCase(DateTime localDayStart, out DateTime localCAS_OD, out DateTime localCAS_DO)
        {
            // pro práci se používá ještě standardní noční práce mezi 22:00 a 06:00

            localCAS_OD = localDayStart.AddDays(-1);
            localCAS_OD = new DateTime(localCAS_OD.Year, localCAS_OD.Month, localCAS_OD.Day, 22, 0, 0);
            localCAS_DO = localDayStart;
            localCAS_DO = new DateTime(localCAS_DO.Year, localCAS_DO.Month, localCAS_DO.Day, 6, 0, 0);
            return true;
        }

		public override AetrFilterResult Build(Aetr aetr)
		{
			var result = new AetrFilterResult(this);

			AetrNormaGroup norma = new AGPrace();
			var aetrNormaGroup = aetr.Results.FindGroupResult(norma);
			// Without an AGPrace group result the filter returns its default empty Items and
			// NocniSmeny.
			if (aetrNormaGroup == null)
			{
				return result;
			}
            // The night-shift range follows the first and last times of the group's items.
            BuildNocniSmeny(aetr, result, norma.Name, aetrNormaGroup.GroupResult.Items.CAS_OD, aetrNormaGroup.GroupResult.Items.CAS_DO);

			Prepare(aetr, aetrNormaGroup.GroupResult, result);

			return result;
		}
	}
}
