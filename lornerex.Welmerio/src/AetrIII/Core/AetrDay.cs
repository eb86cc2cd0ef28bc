/*
 * Represents one day of a result, from AetrStart to AetrEnd, and holds rest and driving totals
 * that callers write into plain properties. Its computed members read the owning AetrResult: items
 * through FResult.Items, neighbouring days through FResult.Days, and TODS entries through
 * FResult.TODS. NastavDOD stores the rest-block set, and AetrDODStart, AetrTODStart,
 * MainTODLength, HasTOD and VypocitejProdlouzeniRizeni are all derived from it. Call NastavDOD
 * before VypocitejProdlouzeniRizeni, or the calculation uses the default block set. NextDay,
 * PrevDay and the Sum24/25/30 windows need the day to be in FResult.Days.
 */
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Core
{
	// prace v jednom dni
	public class AetrDay
	{
		/// <summary>
		/// Owning result; every lookup of items, neighbouring days and TODS entries goes through
		/// it.
		/// </summary>
		private AetrResult FResult;

		private DateTime FAetrStart = DateTime.MinValue;
		/// <summary>
		/// Stays MinValue until assigned, because the constructor sets only the start.
		/// </summary>
		private DateTime FAetrEnd = DateTime.MinValue;

		private bool FOsadka = false;
		private bool FNepravidelna = false;
		private bool FZkraceny = false;
		private bool FAetrEndIsDODStart = false;

		private double FDelenyOdpocinek = 0.0;
		private double FDelenyOdpocinek24 = 0.0;
		private double FHlavniOdpocinek24 = 0.0;
		private double FOdpocinek = 0.0;
		private double FOdpocinek24 = 0.0;
		private double FOdpocinek25 = 0.0;
		private double FOdpocinek30 = 0.0;
		private double FRizeni = 0.0;
		private double FProdlouzeniRizeniDojezd = 0.0;
		private double FRizeniBezTrajektu = 0.0;

		/// <summary>
		/// Starts as a fresh instance, so the derived start properties never see null until
		/// NastavDOD replaces it.
		/// </summary>
		private AetrDayDODs FDODs = new AetrDayDODs();

		public AetrDay(AetrResult result, DateTime dayStart)
		{
			FResult = result;

			AetrStart = dayStart;
		}

        /// <summary>
        /// Copies only the start, end, Osadka, Nepravidelna, Odpocinek, Odpocinek24, Odpocinek30,
        /// Rizeni and RizeniBezTrajektu. The DOD blocks, Zkraceny and the other totals keep the
        /// target's own values.
        /// </summary>
        public void Assign(AetrDay day)
        {
            AetrStart = day.AetrStart;
            AetrEnd = day.AetrEnd;
            Osadka = day.Osadka;
            Nepravidelna = day.Nepravidelna;
            Odpocinek = day.Odpocinek;
            Odpocinek24 = day.Odpocinek24;
            Odpocinek30 = day.Odpocinek30;
            Rizeni = day.Rizeni;
            RizeniBezTrajektu = day.RizeniBezTrajektu;
        }
        /// <summary>
        /// The copy is bound to the given result, so its NextDay, IsLastDay and Sum calls look
        /// inside that result's Days and Items.
        /// </summary>
        public AetrDay Clone(AetrResult result)
        {
            AetrDay day = new AetrDay(result, AetrStart);
            day.Assign(this);
            return day;
        }

        public DateTime AetrStart
		{
			get => FAetrStart;
			set => FAetrStart = value;
		}
		public DateTime AetrEnd
		{
			get => FAetrEnd;
			set => FAetrEnd = value;
		}
		public DateTime AetrEndOr24Hours
		{
			// On the last day of the list the result is AetrStart plus 24 hours, whatever AetrEnd
			// holds. Example: a last day starting at 06:00 gives 06:00 of the following day.
			get
			{
				if (IsLastDay)
					return FAetrStart.AddHours(24);

				return FAetrEnd;
			}
		}

		public bool Osadka
		{
			get => FOsadka;
			set => FOsadka = value;
		}
		public bool Nepravidelna 
		{
			get => FNepravidelna;
			set => FNepravidelna = value;
		}
		public bool Zkraceny 
		{ 
			get => FZkraceny;
			set => FZkraceny = value; 
		}
		public bool AetrEndIsDODStart 
		{
			get => FAetrEndIsDODStart;
			set => FAetrEndIsDODStart = value;
		}

		public double DelenyOdpocinek
		{
			get => FDelenyOdpocinek;
			set => FDelenyOdpocinek = value;
		}
		public double DelenyOdpocinek24 
		{
			get => FDelenyOdpocinek24;
			set => FDelenyOdpocinek24 = value;
		}
		public double HlavniOdpocinek24
		{
			get => FHlavniOdpocinek24;
			set => FHlavniOdpocinek24 = value;
		}
		public double Odpocinek
		{
			get => FOdpocinek;
			set => FOdpocinek = value;
		}
		/// <summary>
		/// Minutes from AetrStart to the start of the last rest block. With no block this equals
		/// the whole day length.
		/// </summary>
		public double DelkaDoOdpocinku => (AetrDODStart - AetrStart).TotalMinutes;
		public double Odpocinek24 
		{ 
			get => FOdpocinek24;
			set => FOdpocinek24 = value;
		}
		public double Odpocinek25 
		{ 
			get => FOdpocinek25;
			set => FOdpocinek25 = value;
		}
		public double Odpocinek30 
		{
			get => FOdpocinek30;
			set => FOdpocinek30 = value;
		}
		public double Rizeni
		{
			get => FRizeni;
			set => FRizeni = value;
		}
		public double ProdlouzeniRizeniDojezd
		{
			get => FProdlouzeniRizeniDojezd;
			set => FProdlouzeniRizeniDojezd = value;
		}
		public double RizeniBezTrajektu
		{
			get => FRizeniBezTrajektu;
			set => FRizeniBezTrajektu = value;
		}

		/// <summary>
		/// Resets the value to 0 and leaves it at 0 when no TODS entry overlaps DODInterval or no
		/// driving item exists. Otherwise it finds the last driving item and looks for a pause of
		/// at least 30 minutes that ends 60 to 120 minutes before that item ends. The result is 60
		/// when the longest block is under 45*60 minutes, 120 when the pause is found, and 60
		/// otherwise. Example: driving ends 18:00 and a 40-minute pause ends 16:30, with a block of
		/// 2700 minutes, which gives 120.
		/// </summary>
		public void VypocitejProdlouzeniRizeni()
		{
			ProdlouzeniRizeniDojezd = 0.0;
			if (!HasTOD)
				return;

			var tod = MainTODLength;
			// Without a longest block, MainTODLength is 0 and falls back to 45*60. That value
			// fails the shorter-block test below, so the result depends on the pause search.
			if (tod <= 0.0)
				tod = 45 * 60;

			var items = FResult.Items.GetInterval(AetrStart, AetrEnd);

			AetrItem lastTodEnd = null;
			// The last match in interval order wins, so todEnd is the end of the final driving
			// item of the day.
			foreach (AetrItem item in items)
			{
				if (item.Typ == AetrAnalyzer.TYP_JIZ)
					lastTodEnd = item;
			}

			if (lastTodEnd == null)
				return;
			var todEnd = lastTodEnd.TimeEnd;
			var objedZacatek = todEnd.AddMinutes(-120);
			var objedKonec = todEnd.AddMinutes(-60);

			var isObidAt = false;
			foreach (AetrItem item in items)
			{
				if (item.Typ != AetrAnalyzer.TYP_PAU)
					continue;
				if (item.TimeLength.TotalMinutes < 30)
					continue;
				var itemTime = item.TimeEnd;
				// Both window ends are inclusive: a pause ending exactly 120 or 60 minutes before
				// todEnd counts.
				if ((itemTime >= objedZacatek) && (itemTime <= objedKonec))
				{
					isObidAt = true;
					break;
				}
			}

			if (tod < 45 * 60)
			{
				ProdlouzeniRizeniDojezd = 60;
				return;
			}

			if (isObidAt)
			{
				ProdlouzeniRizeniDojezd = 120;
				return;
			}

			ProdlouzeniRizeniDojezd = 60;
		}

		// bloky DOD urcene dodatecne podle filtru
		public AetrDayDODs DenniOdpocinek => FDODs;

		/// <summary>
		/// Every item in the given blocks is typed as rest (TYP_PAU) before the set is stored.
		/// DelenyOdpocinek changes only for a split set, where it takes the whole minutes of the
		/// chronologically first block.
		/// </summary>
		public void NastavDOD(AetrDayDODs dods)
		{
			foreach (var o in dods.Items)
				foreach (var oo in o.Items)
					oo.Item.Typ = AetrAnalyzer.TYP_PAU;
			// Replacing the set changes what AetrDODStart, AetrTODStart, MainTODLength and HasTOD
			// return from now on.
			FDODs = dods;
            if (dods.Deleny)
                DelenyOdpocinek = dods.PrvniPodleCasu.FullMinuteLength;
        }

		public DateTime AetrDODStart
		{
			get
			{
				// Without a last block the start falls back to AetrEnd, which makes DODInterval
				// and MainDODLength zero-length.
				if (FDODs == null)
					return AetrEnd;

				var dod = FDODs.PosledniPodleCasu;
				if (FDODs.PosledniPodleCasu == null)
					return AetrEnd;

				return dod.TimeStart;
			}
		}

		public DateTime AetrTODStart
		{
			get
			{
				// Uses the longest block, not the last one, so it can differ from AetrDODStart.
				if (FDODs == null)
					return AetrEnd;

				var dod = FDODs.Nejdelsi;
				if (dod == null)
					return AetrEnd;

				return dod.TimeStart;
			}
		}
		public AetrInterval DODInterval => new AetrInterval(AetrDODStart, AetrEnd);
		public AetrInterval TODInterval => new AetrInterval(AetrTODStart, AetrEnd);
		public double MainTODLength
		{
			get
			{
				// Returns whole minutes of the longest block, or 0 when there is none.
				if (FDODs == null || FDODs.Nejdelsi == null)
					return 0.0;
				return FDODs.Nejdelsi.FullMinuteLength;
			}
		}
		/// <summary>
		/// Minutes from the last block's start to AetrEnd, or 0 without blocks.
		/// </summary>
		public double MainDODLength => (AetrEnd - AetrDODStart).TotalMinutes;
		public bool HasTOD
		{
			get
			{
				// Scans every TODS entry of the result and stops at the first one that intersects
				// the day's DOD interval.
				var dodInterval = DODInterval;
                foreach (var tod in FResult.TODS.Items)
                {
                    if (dodInterval.Intersects(tod.CAS_OD, tod.CAS_DO))
                        return true;
				}
				return false;
			}
        }
        /// <summary>
        /// True for every day except the last in Days. A day missing from a non-empty list gets
        /// index -1 and therefore also counts as valid.
        /// </summary>
        public bool ValidDODLength => FResult.Days.IndexOf(this) < FResult.Days.Count - 1;

        // doby
        public AetrDay NextDay
        {
            get
            {
                // Each access is a linear IndexOf over Days and throws when the day is not in the
                // list. Returns null for the last day.
                int index = FResult.Days.IndexOf(this);
                if (index == -1)
                    throw new Exception("Pokus o získání dne, který nepatří do kolekce.");

                if (index + 1 < FResult.Days.Count)
                    return FResult.Days[index + 1];

                return null;
            }
        }
        public AetrDay PrevDay
        {
            get
            {
                // Throws when the day is not in Days and returns null for the first day.
                int index = FResult.Days.IndexOf(this);
                if (index == -1)
                    throw new Exception("Pokus o získání dne, který nepatří do kolekce.");

                if (index > 0)
                    return FResult.Days[index - 1];

                return null;
            }
        }
        /// <summary>
        /// Compares by reference and is false for an empty list.
        /// </summary>
        public bool IsLastDay => (FResult.Days.Count > 0) && (FResult.Days[FResult.Days.Count - 1] == this);
        public bool IsFirstDay => (FResult.Days.Count > 0) && (FResult.Days[0] == this);

        // casy v dobe
        public double Sum(params string[] groups)
		{
			// Sums the given groups over the closed day range AetrStart to AetrEnd, passing
			// TYP_JIZ to Items.Sum.
			return FResult.Items.Sum(AetrStart, AetrEnd, groups, AetrAnalyzer.TYP_JIZ);
		}

		public double Sum24(params string[] groups)
		{
			// The window ends at AetrStart plus 24 hours, or earlier if the next day starts first.
			// Example: a start at 06:00 with the next day at 04:00 gives a 22-hour window.
			DateTime dayEnd = AetrStart.AddHours(24);
			if (NextDay != null)
				if (NextDay.AetrStart < dayEnd)
					dayEnd = NextDay.AetrStart;

			return FResult.Items.Sum(AetrStart, dayEnd, groups, AetrAnalyzer.TYP_JIZ);
		}
		public double Sum25(params string[] groups)
		{
			// Same capping as Sum24, with a 25-hour limit.
			DateTime dayEnd = AetrStart.AddHours(25);
			if (NextDay != null)
				if (NextDay.AetrStart < dayEnd)
					dayEnd = NextDay.AetrStart;
			return FResult.Items.Sum(AetrStart, dayEnd, groups, AetrAnalyzer.TYP_JIZ);
		}
		public double Sum30(params string[] groups)
		{
			// Same capping as Sum24, with a 30-hour limit.
			DateTime dayEnd = AetrStart.AddHours(30);
			if (NextDay != null)
				if (NextDay.AetrStart < dayEnd)
					dayEnd = NextDay.AetrStart;
			return FResult.Items.Sum(AetrStart, dayEnd, groups, AetrAnalyzer.TYP_JIZ);
		}
		
		public double DDRStrictMinuteLength()
		{			
			// Adds the PAU, SLU, PRA and JIZ groups over the full day range.
			return Sum(new string[]{AetrAnalyzer.TYP_PAU,
											   AetrAnalyzer.TYP_SLU,
											   AetrAnalyzer.TYP_PRA,
											   AetrAnalyzer.TYP_JIZ});
		}
	}
}
