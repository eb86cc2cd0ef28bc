/*
 * Holds a time range, a type enum, an info-type string, text, and flags for norm change and graph
 * visibility. The constructor passes both ends through bbDateTime.StartOfTheMinute. For RezimOut
 * it widens a range whose ends are then equal by one minute, so such a record never has zero
 * length.
 */
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Core
{
	public class AetrDoklad: ICloneable
	{
		public enum AetrDokladType
		{
			None,
			RezimOut,
			Trajekt,
			TrajektStorno,
			CinnostNepodlehajiciNormam,
			NoTOD,
			ProdlouzenyDojezd,
			PO,
			ImportNoremDat,
			OpravaServise
		};

		/// <summary>
		/// The setters assign directly and skip the constructor's minute adjustment and the
		/// RezimOut widening.
		/// </summary>
		public DateTime CAS_OD
		{
			get => FCAS_OD;
			set => FCAS_OD = value;
		}
		public DateTime CAS_DO
		{
			get => FCAS_DO;
			set => FCAS_DO = value;
		}
		public AetrDokladType TYPE
		{
			get => FType;
			set => FType = value;
		}
		public string InfoType 
		{ 
			get => FInfoType;
			set => FInfoType = value; 
		}

		public string TEXT
		{
			get => FTEXT;
			set => FTEXT = value;
		}
		public bool ZmenaNormy
		{
			get => FZmenaNormy;
			set => FZmenaNormy = value;
		}
		public bool GraphVisible
		{
			get => FGraphVisible;
			set => FGraphVisible = value;
		}

        /// <summary>
        /// All fields are value types or strings, so the copy shares no mutable state with the
        /// source.
        /// </summary>
        public object Clone()
        {
            //MemberwiseClone returns a shallow copy, so this one is fine for this class.
            return this.MemberwiseClone() as AetrDoklad;
        }

		private DateTime FCAS_OD = DateTime.MinValue;
		private DateTime FCAS_DO = DateTime.MinValue;
        private AetrDokladType FType = AetrDokladType.None;
        /// <summary>
        /// Defaults to TYP_X when no info type is given.
        /// </summary>
        private string FInfoType = AetrAnalyzer.TYP_X;
        private string FTEXT = string.Empty;
		private bool FZmenaNormy = false;
		/// <summary>
		/// Records are visible in the graph unless cleared.
		/// </summary>
		private bool FGraphVisible = true;

        public AetrDoklad(DateTime CAS_OD, DateTime CAS_DO, AetrDokladType type, string infoTYPE, string TEXT)
        {
            this.CAS_OD = bbDateTime.StartOfTheMinute(CAS_OD);
            this.CAS_DO = bbDateTime.StartOfTheMinute(CAS_DO);

            // Example: two ends that both map to 10:15 become 10:15 to 10:16.
            if ((type == AetrDoklad.AetrDokladType.RezimOut) && (this.CAS_OD == this.CAS_DO))
                this.CAS_DO = this.CAS_OD.AddMinutes(1);

            TYPE = type;
            this.TEXT = TEXT;
            InfoType = infoTYPE;
        }
    }
}
