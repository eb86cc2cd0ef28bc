/*
 * Holds the record types that report code uses to collect and order timed data: place and EF
 * entries, odometer readings, a chain of car activity intervals, overspeed entries and a
 * per-driver action list kept as a delimited string. Most of these types order by their start
 * time, through IComparable, IComparer or a static Comp method. The static GetRecord helpers keep
 * entries whose time is after the start and up to and including the end, and return them in a new
 * sorted list. bbCarItems stays sorted and rebuilds the links between its items on each of its own
 * Add calls. bbUNKact round-trips its list through one driver's Params string: Save writes it and
 * Load parses it back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using lornerex.Calc;
using lornerex.DBII;
using lornerex.IO;
using lornerex.Libs.Report;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
	public partial class PlaceRecord : IComparable
	{
		private DateTime _time;
		public DateTime Time
		{
			get { return _time; }
			set { _time = value; }
		}
		private string _type;
		public string Type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _odo;
		public int Odo
		{
			get { return _odo; }
			set { _odo = value; }
		}
		private string _country;
		public string Country
		{
			get { return _country; }
			set { _country = value; }
		}
		public PlaceRecord(DateTime time, string type, int odo, string country)
		{
			this.Time = time;
			this.Type = type;
			this.Odo = odo;
			this.Country = country;
		}
		/// <summary>
		/// Orders by Time alone, so two records with equal Time compare as 0; List.Sort is not
		/// stable, so their relative order after sorting is not fixed.
		/// </summary>
		public int CompareTo(Object obj)
		{
			return DateTime.Compare(this.Time,
				((PlaceRecord)obj).Time);
		}
		/// <summary>
		/// The window is open at the start and closed at the end (casod &lt; Time &lt;= casdo).
		/// With a window of 08:00–10:00, a record at 10:00 is kept and one at 08:00 is dropped. The
		/// input list is not changed.
		/// </summary>
		public static List<PlaceRecord> GetRecord(List<PlaceRecord> places, DateTime casod, DateTime casdo)
		{
			List<PlaceRecord> l = new List<PlaceRecord>();
			foreach (PlaceRecord p in places)
			{
				if (p.Time > casod && p.Time <= casdo)
				{
					l.Add(p);
				}
			}
			l.Sort();
			return l;
		}
	}
	/// <summary>
	/// Inherits the Time ordering and the window filter from PlaceRecord and only adds Card.
	/// </summary>
	public class PlaceRecordCar : PlaceRecord
	{
		private string _card;
		public string Card
		{
			get { return _card; }
			set { _card = value; }
		}
		public PlaceRecordCar(DateTime time,string type, int odo, string country, string card)
			: base(time, type, odo, country)
		{
			this.Card = card;
		}
	}
	public class EFRecord : IComparable
	{
		private DateTime _timefrom;
		public DateTime Timefrom
		{
			get { return _timefrom; }
			set { _timefrom = value; }
		}
		private DateTime _timeto;
		public DateTime Timeto
		{
			get { return _timeto; }
			set { _timeto = value; }
		}
		private string _text;
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}
		public EFRecord(DateTime timefrom, DateTime timeto, string text)
		{
			this.Timefrom = timefrom;
			this.Timeto = timeto;
			this.Text = text;
		}
		/// <summary>
		/// Only Timefrom takes part in the ordering; Timeto is ignored.
		/// </summary>
		public int CompareTo(Object obj)
		{
			return DateTime.Compare(this.Timefrom,
				((EFRecord)obj).Timefrom);
		}
	}
	public class EFRecordCard : EFRecord
	{
		private string _car;
		public string Car
		{
			get { return _car; }
			set { _car = value; }
		}
		public EFRecordCard(DateTime timefrom, DateTime timeto, string text, string car)
			: base(timefrom, timeto, text)
		{
			this.Car = car;
		}
		/// <summary>
		/// Uses the same open-start, closed-end window, tested on Timefrom only. An entry that
		/// starts before casod is left out even if it is still running inside the window.
		/// </summary>
		public static List<EFRecordCard> GetRecord(List<EFRecordCard> ef, DateTime casod, DateTime casdo)
		{
			List<EFRecordCard> l = new List<EFRecordCard>();
			foreach (EFRecordCard e in ef)
			{
				if (e.Timefrom > casod && e.Timefrom <= casdo)
				{
					l.Add(e);
				}
			}
			l.Sort();
			return l;
		}
	}
	/// <summary>
	/// An odometer reading stamped with Date. Compare (for IComparer) and Comp (for a Comparison
	/// delegate) both order by Date alone, and both expect every argument to be a bbRepOdoItem.
	/// </summary>
	public class bbRepOdoItem : IComparer
	{
		private DateTime d_datumcas = DateTime.MinValue;
		public DateTime Date 
		{
			get { return d_datumcas; }
			set { d_datumcas = value; }
		}
		private UInt32 d_odo = 0;
		public UInt32 Odo 
		{
			get { return d_odo; }
			set { d_odo = value; }
		}
		private string d_spz = string.Empty;
		public string Spz 
		{
			get { return d_spz; }
			set { d_spz = value; }
		}
		private string d_cardnumber = string.Empty;
		public string Cardnumber	
		{
			get { return d_cardnumber; }
			set { d_cardnumber = value; }
		}
		private string d_slot = string.Empty;
		public string Slot 
		{
			get { return d_slot; }
			set { d_slot = value; }
		}
		private string d_source = string.Empty;
		public string Source
		{
			get { return d_source; }
			set { d_source = value; }
		}
		public bbRepOdoItem()
		{

		}
		/// <summary>
		/// The int is cast to uint in the default unchecked context, so a negative value wraps: -1
		/// becomes 4294967295, and AddItem later rejects it.
		/// </summary>
		public bbRepOdoItem(DateTime date, int odo, string spz, string cardnumber, string slot, string source)
		{
			d_datumcas = date;
			d_odo = (uint)odo;
			d_spz = spz;
			d_cardnumber = cardnumber;
			d_slot = slot;
			d_source = source;
		}
		public bbRepOdoItem(DateTime date, UInt32 odo, string spz, string cardnumber, string slot, string source)
		{
			d_datumcas = date;
			d_odo = odo;
			d_spz = spz;
			d_cardnumber = cardnumber;
			d_slot = slot;
			d_source = source;
		}
		public int Compare(object x, object y)
		{
			return (x as bbRepOdoItem).Date.CompareTo((y as bbRepOdoItem).Date);
		}
		public static int Comp(bbRepOdoItem x, bbRepOdoItem y)
		{
			return x.Date.CompareTo(y.Date);
		}
		/// <summary>
		/// Adds the item only when Odo is between 1 and 15999999 and no existing item has the same
		/// Date and Odo. For example, Odo 0 or 16000000 leaves the list as it was. The same list
		/// instance is changed in place and then returned.
		/// </summary>
		public static List<bbRepOdoItem> AddItem(List<bbRepOdoItem> list, bbRepOdoItem item)
		{
			if (item.Odo > 0 && item.Odo < 16000000)
			{
				if (isLoadData(item, list) == null)
				{
					list.Add(item);
				}
				return list;
			}
			else
			{
				return list;
			}
		}
		/// <summary>
		/// A linear scan that returns the first item matching both Date and Odo exactly. A reading
		/// with the same Date but a different Odo counts as new. Because each AddItem call scans
		/// the whole list, adding n items costs n² comparisons.
		/// </summary>
		private static bbRepOdoItem isLoadData(bbRepOdoItem compare, List<bbRepOdoItem> a)
		{
			foreach (bbRepOdoItem i in a)
			{
				if (i.d_datumcas == compare.d_datumcas && i.d_odo == compare.d_odo)
				{
					return i;
				}
			}
			return null;
		}
	}
	/// <summary>
	/// One activity interval that starts at Cas_od. The constructor leaves Cas_do, Length, NEXT and
	/// PREV unset; bbCarItems.SetValues fills them in.
	/// </summary>
	public class bbCarItem : IComparable
	{
		private DateTime d_cas_od = DateTime.MinValue;
		public DateTime Cas_od
		{
			get { return d_cas_od; }
			set { d_cas_od = value; }
		}
		private DateTime d_cas_do = DateTime.MinValue;
		public DateTime Cas_do
		{
			get { return d_cas_do; }
			set { d_cas_do = value; }
		}
		private double d_length = 0;
		public double Length
		{
			get { return d_length; }
			set { d_length = value; }
		}
		private string d_type = string.Empty;
		public string Type
		{
			get { return d_type; }
			set { d_type = value; }
		}
		private bool d_card = false;
		public bool Card
		{
			get { return d_card; }
			set { d_card = value; }
		}
		private bbCarItem d_next = null;
		public bbCarItem NEXT
		{
			get { return d_next; }
			set { d_next = value; }
		}
		private bbCarItem d_prev = null;
		public bbCarItem PREV
		{
			get { return d_prev; }
			set { d_prev = value; }
		}
		public bbCarItem(DateTime cas_od, string typ, bool card)
		{
			this.Cas_od = cas_od;
			this.Type = typ;
			this.Card = card;
		}
		public int CompareTo(Object obj)
		{
			return this.Cas_od.CompareTo(((bbCarItem)obj).Cas_od);
		}
	}
	/// <summary>
	/// Only the Add overload below sorts the items and relinks them. Items placed through other
	/// ArrayList members keep stale Cas_do, Length and links until the next typed Add. The indexer
	/// returns null for an element that is not a bbCarItem.
	/// </summary>
	public class bbCarItems : ArrayList
	{
		public new bbCarItem this[int index]
		{
			get { return base[index] as bbCarItem; }
			set { base[index] = value; }
		}
		/// <summary>
		/// Each call sorts the whole list with bbCarItem.CompareTo (by Cas_od) and then recomputes
		/// every link and length, so n adds cost n full sorts.
		/// </summary>
		public void Add(bbCarItem i)
		{
			base.Add(i);
			base.Sort();
			this.SetValues();
		}
		/// <summary>
		/// Walks the sorted items once. Each item takes its end time and NEXT from the following
		/// item and its PREV from the preceding one.
		/// </summary>
		private void SetValues()
		{
			for (int i = 0; i < base.Count; i++)
			{
				bbCarItem o = (bbCarItem)base[i];
				// Each item is closed at the start of the item after it. The last item keeps
				// Cas_do at MinValue and
				// Length 0. Length is in minutes: 08:00 to 09:30 gives 90.
				if (i + 1 < base.Count)
				{
					((bbCarItem)base[i]).Cas_do = ((bbCarItem)base[i + 1]).Cas_od;
					((bbCarItem)base[i]).NEXT = ((bbCarItem)base[i + 1]); 
					((bbCarItem)base[i]).Length = (o.Cas_do - o.Cas_od).TotalMinutes;
				}
				// PREV is assigned only from index 1 onward; the item at index 0 is not touched
				// here.
				if (i > 0)
				{
					((bbCarItem)base[i]).PREV = ((bbCarItem)base[i - 1]);
				}
			}
		}
		/// <summary>
		/// Adds up the Length of the items whose Type matches exactly and that lie inside [casod,
		/// casdo], with both ends inclusive. For example, items 08:00–09:30 and 09:30–10:00 of the
		/// same type, summed over 08:00–10:00, give 90 + 30 = 120. The last item has Cas_do at
		/// MinValue and Length 0, so it passes the end test but adds nothing.
		/// </summary>
		public double Sum(DateTime casod, DateTime casdo, string type)
		{
			double sum = 0;
			for (int i = 0; i < this.Count; i++)
			{
				if (this[i].Type == type &&
					this[i].Cas_od >= casod &&
					this[i].Cas_do <= casdo)
				{
					sum += this[i].Length;
				}
			}
			return sum;
		}
	}
	/// <summary>
	/// One overspeed interval with average and maximum speed. Compare, Comp and the sort delegate
	/// in Load all order by Cas_od.
	/// </summary>
	public class RepOverspeed : IComparer
	{
		private string _typ = string.Empty;
		private DateTime _cas_od = DateTime.MinValue;
		private DateTime _cas_do = DateTime.MinValue;
		private TimeSpan _period = TimeSpan.Zero;
		private double _avg = 0;
		private double _max = 0;
		private string _ridic = string.Empty;
		private string _vozidlo = string.Empty;
		private string _duvod = string.Empty;

		public string Typ
		{
			get { return _typ; }
			set { _typ = value; }
		}
		public DateTime Cas_od
		{
			get { return _cas_od; }
			set { _cas_od = value; }
		}
		public DateTime Cas_do
		{
			get { return _cas_do; }
			set { _cas_do = value; }
		}
		/// <summary>
		/// Worked out from Cas_od and Cas_do on each read, so it always matches the current times;
		/// for example, 10:00 to 10:05 gives 5 minutes.
		/// </summary>
		public TimeSpan Delka
		{
			get { return Cas_do - Cas_od; }
		}
		public double AVG
		{
			get { return _avg; }
			set { _avg = value; }
		}
		public double MAX
		{
			get { return _max; }
			set { _max = value; }
		}
		public string Ridic
		{
			get { return _ridic; }
			set { _ridic = value; }
		}
		public string Vozidlo
		{
			get { return _vozidlo; }
			set { _vozidlo = value; }
		}
		public string Duvod
		{
			get { return _duvod; }
			set { _duvod = value; }
		}		
		public RepOverspeed(string typ, DateTime cas_od, DateTime cas_do, double avg, double max, string ridic, string vozidlo, string duvod)
		{
			this._typ = typ;
			this._cas_od = cas_od;
			this._cas_do = cas_do;
			this._avg = avg;
			this._max = max;
			this._ridic = ridic;
			this._vozidlo = vozidlo;
			this._duvod = duvod;
		}
		public RepOverspeed()
		{
		}
		/// <summary>
		/// Every element of digi must be a bbKEYOVERSPEED, because the foreach casts each one. All
		/// entries are tagged rXXX.CDigitachOverspeed and kept in input order, with no time filter
		/// and no sort.
		/// </summary>
		public static List<RepOverspeed> Load(object[] digi)
		{
			List<RepOverspeed> l = new List<RepOverspeed>();
			foreach (bbKEYOVERSPEED i in digi)
			{
				RepOverspeed item = new RepOverspeed(rXXX.CDigitachOverspeed, i.CAS_OD, i.CAS_DO, i.AVERAGE_SPEED, i.MAX_SPEED, i.STR_RIDIC, i.STR_VOZIDLO, i.STR_DUVOD);
				l.Add(item);
			}
			return l;
		}
		/// <summary>
		/// Merges two sources. All items in data.PrekroceniRychlosti go in unfiltered. Edited
		/// overspeeds from each Kotoucky datablock are loaded through cmd and filtered by the
		/// window. The merged list is then sorted by start time.
		/// </summary>
		public static List<RepOverspeed> Load(bbDBCommander cmd, bbDataIVRidic data, DateTime casod, DateTime casdo)
		{
			List<RepOverspeed> l = new List<RepOverspeed>();
			foreach (bbDigitachOverspeed o in data.PrekroceniRychlosti.Items)
			{
				RepOverspeed item = new RepOverspeed(rXXX.CDigitachOverspeed, o.CasVzniku, o.CasKonce, o.PrumernaRychlost, o.MaximalniRychlost, o.Ridic.DBRidic.STR_RIDIC, o.Vozidlo.DBVozidlo.SPZ, o.Pricina.Value.ToString());
				l.Add(item);
			}
			foreach (bbDataIVDatablockII d in data.DatablocksII.Kotoucky)
			{
				bbDATABLOCK_KOT KOT = bbDATABLOCK_KOT.Load_KOT(cmd, d.ID_DATABLOCK);
				KOT.LoadKotData(cmd);
				// Edited overspeeds are read only from datablocks whose PREKROCENI is above 0.
				if (KOT.PREKROCENI > 0)
				{
					foreach (bbDATABLOCK_KOT_EDIT_OVERSPEED o in KOT.EDIT.GetOverspeeds())
					{
						// Filters on the end time and excludes both bounds. With a window of
						// 08:00–10:00, an edit from 07:50 to 08:10 is kept, and one ending exactly
						// at 10:00 is dropped.
						if (o.CAS_DO > casod && o.CAS_DO < casdo)
						{
							RepOverspeed item = new RepOverspeed(rXXX.CCardOverspeed, o.CAS_OD, o.CAS_DO, o.AVG, o.MAX, KOT.STR_RIDIC, KOT.STR_VOZIDLO, string.Empty);
							l.Add(item);
						}
					}
				}
			}
			// Sorts the combined list so entries from both sources interleave by Cas_od; entries
			// with equal start times have no fixed order.
			l.Sort(delegate(RepOverspeed x, RepOverspeed y) { return x._cas_od.CompareTo(y._cas_od); });
			return l;
		}
		/// <summary>
		/// Returns -1, 0 or 1 explicitly, giving the same order as Comp and the sort delegate in
		/// Load.
		/// </summary>
		public int Compare(object x, object y)
		{
			DateTime tx = (x as RepOverspeed)._cas_od;
			DateTime ty = (y as RepOverspeed)._cas_od;
			if (tx > ty)
			{
				return 1;
			}
			else if (tx < ty)
			{
				return -1;
			}
			return 0;
		}
		public static int Comp(RepOverspeed x, RepOverspeed y)
		{
			return x.Cas_od.CompareTo(y.Cas_od);
		}
	}
	public partial class bbUNKact
	{
		private DateTime _casod = DateTime.MinValue;
		public DateTime Casod
		{
			get { return _casod; }
			set { _casod = value; }
		}
		private DateTime _casdo = DateTime.MinValue;
		public DateTime Casdo
		{
			get { return _casdo; }
			set { _casdo = value; }
		}
		private string _typ = string.Empty;
		public string Typ
		{
			get { return _typ; }
			set { _typ = value; }
		}
		private string _text = string.Empty;
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}
		public bbUNKact(DateTime casod, DateTime casdo, string typ)
		{
			this._casod = casod;
			this._casdo = casdo;
			this._typ = typ;
		}
		public bbUNKact(DateTime casod, DateTime casdo, string typ, string text)
		{
			this._casod = casod;
			this._casdo = casdo;
			this._typ = typ;
			this._text = text;
		}
		/// <summary>
		/// Returns the first proof whose CAS_OD and CAS_DO both equal the interval's bounds
		/// exactly, or null if none does. Every element of proofs must be a bbDOKLAD.
		/// </summary>
		public static bbDOKLAD FindD(AetrInterval i, object[] proofs)
		{
			foreach (bbDOKLAD doc in proofs)
			{
				if (i.CAS_OD == doc.CAS_OD && i.CAS_DO == doc.CAS_DO)
				{
					return doc;
				}
			}
			return null;
		}
		/// <summary>
		/// Uses the same exact-match rule as the AetrInterval overload, applied to Begin and End.
		/// </summary>
		public static bbDOKLAD FindD(bbDataInterval<DateTime, string> i, object[] proofs)
		{
			foreach (bbDOKLAD doc in proofs)
			{
				if (i.Begin == doc.CAS_OD && i.End == doc.CAS_DO)
				{
					return doc;
				}
			}
			return null;
		}
		public static AetrMessages GetMsgs(bbKONTROLARIDICI selectdriver)
		{
			AetrMessages messages = new AetrMessages();
			foreach (AetrMessage m in AetrManager.SeznamManualnichPoruseni(selectdriver.CAS_DO))
			{

			}
			return messages;
		}
		/// <summary>
		/// Follows the same parsing steps as Load, so for the same arguments it returns the same
		/// list.
		/// </summary>
		public static List<bbUNKact> LoadUData(bbKONTROLARIDICI selectdriver, long id_driver)
		{
			List<bbUNKact> actions = new List<bbUNKact>();
			DateTime casod = DateTime.MinValue;
			DateTime casdo = DateTime.MinValue;
			string typ = string.Empty;
			string factscstring = selectdriver.Params.GetString(kRidic + id_driver.ToString());
			if (factscstring == string.Empty)
			{
				return actions;
			}
			foreach (string part in factscstring.Split(';'))
			{
				foreach (string parts in part.Split(','))
				{
					if (parts.Trim().Contains(kCAS))
					{
						casod = Fmt.ConvertStringToDate(parts.Remove(parts.IndexOf('-')));
						casdo = Fmt.ConvertStringToDate(parts.Remove(0, parts.IndexOf('-') + 1));
					}
					else
					{
						typ = parts.Trim();
					}
				}
				actions.Add(new bbUNKact(casod, casdo, typ));
			}
			return actions;
		}
		/// <summary>
		/// Reads the string stored under kRidic plus the driver id; an empty string gives an empty
		/// list. Entries are separated by ';' and fields by ','. A field containing kCAS supplies
		/// the dates; any other field supplies the type. casod, casdo and typ carry over from one
		/// entry to the next, so an entry that lacks a field reuses the previous entry's value.
		/// </summary>
		public static List<bbUNKact> Load(bbKONTROLARIDICI selectdriver, long id_driver)
		{
			List<bbUNKact> actions = new List<bbUNKact>();
			DateTime casod = DateTime.MinValue;
			DateTime casdo = DateTime.MinValue;
			string typ = string.Empty;
			string factscstring = selectdriver.Params.GetString(kRidic + id_driver.ToString());
			if (factscstring == string.Empty)
			{
				return actions;
			}
			foreach (string part in factscstring.Split(';'))
			{
				foreach (string parts in part.Split(','))
				{
					if (parts.Trim().Contains(kCAS))
					{
						// The start date is the text before the first '-', and the end date is the
						// text after it; neither part is trimmed before it is converted.
						casod = Fmt.ConvertStringToDate(parts.Remove(parts.IndexOf('-')));
						casdo = Fmt.ConvertStringToDate(parts.Remove(0, parts.IndexOf('-') + 1));
					}
					else
					{
						typ = parts.Trim();
					}
				}
				// One action is added for each ';' entry, whether or not that entry set every
				// field.
				actions.Add(new bbUNKact(casod, casdo, typ));
			}
			return actions;
		}
		/// <summary>
		/// Joins the intervals of the actions whose Typ equals kActDrivAct, each as "start - end"
		/// in local time, with "; " between them. The driver is chosen by selectdriver.ID_RIDICI.
		/// </summary>
		public static string LoadErr(bbKONTROLARIDICI selectdriver)
		{
			StringBuilder o = new StringBuilder();
			List<bbUNKact> f = bbUNKact.Load(selectdriver, selectdriver.ID_RIDICI);
			foreach (bbUNKact p in f)
			{
				if (p.Typ == kActDrivAct)
				{
					// Any earlier entry makes the length well above 1, so every interval after the
					// first is preceded by "; ".
					if (o.Length > 1)
					{
						o.Append("; " + p.Casod.ToLocalTime().ToString(AetrMessage.DATE_TIME_FORMAT) + " - " +
						p.Casdo.ToLocalTime().ToString(AetrMessage.DATE_TIME_FORMAT));
					}
					else
					{
						o.Append(p.Casod.ToLocalTime().ToString(AetrMessage.DATE_TIME_FORMAT) + " - " +
						p.Casdo.ToLocalTime().ToString(AetrMessage.DATE_TIME_FORMAT));
					}
				}
			}
			return o.ToString();
		}
		/// <summary>
		/// Drops the actions whose Typ is empty. Each remaining action is written as start, kCAS,
		/// end, ',' and Typ, with ';' between actions, and the result overwrites the driver's
		/// Params entry. An empty list stores an empty string, which Load reads back as no actions.
		/// </summary>
		public static void Save(bbKONTROLARIDICI selectdriver, List<bbUNKact> list, long id_driver)
		{
			List<bbUNKact> a = new List<bbUNKact>();
			foreach (bbUNKact i in list)
			{
				if (i.Typ != string.Empty)
				{
					a.Add(i);
				}
			}
			StringBuilder actions = new StringBuilder();
			foreach (bbUNKact fact in a)
			{
				if (actions.Length == 0)
				{
					// The first entry gets no leading ';', so the stored string never starts with
					// a separator.
					actions.Append(fact.Casod.ToString(AetrInterval.DATE_TIME_FORMAT) + kCAS +
					fact.Casdo.ToString(AetrInterval.DATE_TIME_FORMAT) + ',' +
					fact.Typ);
				}
				else
				{
					actions.Append(';' + fact.Casod.ToString(AetrInterval.DATE_TIME_FORMAT) + kCAS +
						fact.Casdo.ToString(AetrInterval.DATE_TIME_FORMAT) + ',' +
						fact.Typ);
				}
			}
			selectdriver.Params.SetString(kRidic + id_driver.ToString(), actions.ToString());
		}
	}
}
