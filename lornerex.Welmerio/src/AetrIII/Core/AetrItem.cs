/*
 * AetrSum accumulates values per named group as AetrSumValue entries in an ArrayList. It also has
 * km and driving-time fields that the shown methods never write. AetrItem extends a timeline item
 * with km, flags and info text. It adds typed navigation inside its parent list: neighbours, first
 * and last items, and a search for the next or previous item of a given type. It derives a speed
 * from km over its length and uses that speed to prorate km into a span.
 */
using lornerex.Welmerio.AetrIII.Libs;
using System.Collections;

namespace lornerex.Welmerio.AetrIII.Core
{
    // soucty casu podle typu
    public class AetrSumValue
    {
        public double Value;
        public string Group = string.Empty;
    }

    // soucet casu podle skupin
    public class AetrSum : ArrayList
    {
        public double JizSluKm;
        public double JizKm;
        public double SluKm;

        public TimeSpan JizSluDrivingTime;
        public TimeSpan JizDrivingTime;
        public TimeSpan SluDrivingTime;

        /// <summary>
        /// Stored only; the shown methods do not read it.
        /// </summary>
        public string DefaultGroup = string.Empty;

        public AetrSum(string defaultgroup)
        {
            DefaultGroup = defaultgroup;
        }

        /// <summary>
        /// Missing groups add nothing, and a name listed twice is counted twice. Example: groups A
        /// and A with A worth 5 give 10.
        /// </summary>
        public double Sum(string[] groups)
        {
            double result = 0;
            for (int i = 0; i < groups.Length; i++)
            {
                var v = FindByName(groups[i]);
                if (v != null)
                    result += v.Value;
            }
            return result;
        }

        public AetrSumValue FindByName(string group)
        {
            // A linear scan that returns the first entry with the given name.
            foreach (AetrSumValue value in this)
                if (value.Group == group)
                    return value;
            return null;
        }

        public void Add(string group, double value)
        {
            // Creates a zero entry on first use of a name and then adds the value. Negative values
            // reduce the total.
            var v = FindByName(group);
            if (v == null)
            {
                v = new AetrSumValue();
                v.Group = group;
                v.Value = 0;
                Add(v);
            }
            v.Value += value;
        }
    }

    public partial class AetrItem : AetrTimeLineItem
    {
        private DateTime FOrderTime = DateTime.MinValue;

        public AetrItem Clone(AetrItems items)
        {
            // Copies the item with MemberwiseClone and points it at the given list. Clone does not
            // add the copy to that list.
            var result = MemberwiseClone() as AetrItem;
            result.parentList = items;
            result.Typ = (string)Typ.Clone();
            return result;
        }
        public DateTime OrderTime => FOrderTime;

        public double Km 
		{ 
			get => FKm;
			set => FKm = value; 
		}
		public bool Osadka 
		{ 
			get => FOsadka;
			set => FOsadka = value;
		}
		public bool Manual 
		{ 
			get => FManual;
			set => FManual = value; 
		}
		public bool Unknown 
		{ 
			get => FUnknown; 
			set => FUnknown = value; 
		}
		public bool IgnorujTrajekt 
		{ 
			get => FIgnorujTrajekt;
			set => FIgnorujTrajekt = value; 
		}
		public string Info
		{
			get => FInfo;
			set => FInfo = value; 
		}
        public double DoPrestavky
        {
			get => FDoPrestavky;
			set => FDoPrestavky = value; 
		}
		public bool DenniOdpocinek
		{
			get => FDenniOdpocinek;
			set => FDenniOdpocinek = value;
		}

		public override string ToString()
		{
			// Joins Time, Typ, Osadka and MinuteLength, separated by single spaces.
			return Time.ToString() +
						  " " +
						  Typ +
						  " " +
						  Osadka.ToString() +
						  " " +
					  MinuteLength.ToString();
		}
		
		private double FKm = 0;
		private bool FOsadka = false;
		private bool FManual = false;
		private bool FUnknown = false;
		private bool FIgnorujTrajekt = false;
		private string FInfo = AetrAnalyzer.TYP_X;
		private double FDoPrestavky = 0;
		private bool FDenniOdpocinek = false;
		
		public AetrItem(AetrItems items, DateTime time, DateTime orderTime, string typ, bool osadka, bool manual, bool unk, double km) : base(items, time, typ)
		{
			// Only this constructor sets the order time; the other leaves it at MinValue.
			FOrderTime = orderTime;
			FOsadka = osadka;
			FManual = manual;
			FUnknown = unk;
			FKm = km;
		}

		/// <summary>
		/// Creates an item with MinValue time and an empty type.
		/// </summary>
		public AetrItem(AetrItems items) : base(items, System.DateTime.MinValue, string.Empty)
		{ }

		// prvni item
		public AetrItem FirstItem
		{
			get
			{
				// Returns null for an empty list, or when the first element is not an AetrItem.
				if (parentList.Count == 0)
					return null;
				return parentList[0] as AetrItem;
			}
		}
		// posledni item
		public AetrItem LastItem
		{
			get
			{
				// Returns null for an empty list, or when the last element is not an AetrItem.
				if (parentList.Count == 0)
					return null;
				return parentList[parentList.Count - 1] as AetrItem;
			}
		}
		// dalsi item
		public new AetrItem Next => base.Next as AetrItem;
		// dalsi item daneho typu
		public AetrItem NextType(string TYP)
		{
			// The search starts at the neighbour, so the item itself never matches. It returns
			// null when no later item has that type.
			AetrItem result = Next;
			while ((result != null) && (result.Typ != TYP))
			{
				result = result.Next;
			}
			return result;
		}
		// predchozi item
		public new AetrItem Prev => base.Prev as AetrItem;

        // predchozi item daneho typu
        public AetrItem PrevType(string TYP)
		{
			// The search starts at the previous item and returns null when no earlier item has
			// that type.
			AetrItem result = Prev;
			while ((result != null) && (result.Typ != TYP))
			{
				result = result.Prev;
			}
			return result;
		}
		// rychlost
		public double Rychlost
		{
			get
			{
				// Km per hour over the item's length. A zero or negative length gives 0 rather
				// than dividing. Example: 30 km in 30 minutes gives 60.
				var h = TimeLength.TotalHours;
				if ( h > 0 )
					return Km / h;
				return 0;
			}
		}

		public double KmIn(TimeSpan span)
		{
			// Prorates linearly. Example: 60 km/h over 15 minutes gives 15 km.
			return Rychlost * span.TotalHours;

		}

		public double KmIn(DateTime datestart /*CAS_OD*/, DateTime dateend /*CAS_DO*/)
		{
			// Converts the span that LengthIn returns for the given range into km at the item's
			// speed.
			return KmIn(LengthIn(datestart, dateend));
		}
	}
}
