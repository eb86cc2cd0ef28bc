/*
 * Static lookup and helper routines for the report class. They collect driver-slot card sessions
 * from vehicle readouts and pair neighbouring sessions into gap records. They also search odometer
 * and tachometer lists by time, draw the speed graph, turn tunnel and ferry specific conditions
 * into intervals, map data-source codes to display text, and read favourite-group and result
 * settings. Most helpers are linear scans that compare times plus a driver, car or slot field, and
 * are used to skip duplicates while a list is built. Several odometer lookups sort the caller's
 * list in place, so the list's order after a call depends on which lookup ran last.
 */
using lornerex.Libs.Graphics;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Text;

namespace lornerex.Welmerio.Reports
{
	public partial class rXXX : bbReport
	{
		#region ****************************Get list from cards********************************

		/*----------------------------------------------------------------------------------------
		Function name	: rXXX::GetList
		Arguments		: bbDataIVVozidlo data. timefrom, timeto - interval
		Description		: Vrací seznam zasunutí a vyjmutí karet ve slotu řidiče v zadaném intervalu
						  ze všech vyčtení vozidla
		Revisions		: 24.4.2015
----------------------------------------------------------------------------------------*/
		public static List<IWRecord> GetList(bbDataIVVozidlo datacar, DateTime timefrom, DateTime timeto) {
			// Walks every card session of every readout of the vehicle and keeps only driver-slot
			// sessions that overlap the interval. For example, with an interval of 8:00–10:00, a
			// card from 7:00 to 8:00 is dropped because its withdrawal is not after the start.
			List<IWRecord> list = new List<IWRecord>();
			foreach (bbDigitachImportII imp in datacar.VycteniVozidel) {
				foreach (bbDigitachKartaVeVozidle k in imp.Ridici.KartyVeVozidle) {
					if (k.IWRecord.CardSlotNumber.Value != ValbevoCardSlotNumberValue.VALBEVO_CSN_DRIVER_SLOT) {
						continue;
					}
					// Overlap is strict at both ends: insertion must be before timeto and
					// withdrawal after timefrom.
					if (k.IWRecord.CardInsertionTime.Value >= timeto) {
						continue;
					}
					if (k.IWRecord.CardWithdrawalTime.Value <= timefrom) {
						continue;
					}
					// A non-null result means an equal entry is already in the list, so a session
					// held in more than one readout is added once.
					if (FindItem(k, list) != null) {
						continue;
					}
					list.Add(new IWRecord(k));
				}
			}
			return list;
		}

		/// <summary>
		/// Matches on start time, end time and driver name; returns the stored record or null.
		/// </summary>
		public static IWRecord FindItem(List<IWRecord> list, bbDATABLOCK d) {
			foreach (IWRecord r in list) {
				if (r.CAS_OD == d.CAS_OD && r.CAS_DO == d.CAS_DO && r.Driver == d.STR_RIDIC)
					return r;
			}
			return null;
		}
		/// <summary>
		/// The slot is compared as label text produced by ReturnSlot, so IWRecord.Slot must hold
		/// the same label for a match.
		/// </summary>
		public static IWRecord FindItem(List<IWRecord> list, bbDigitachKartaVeVozidle k) {
			foreach (IWRecord r in list) {
				if (r.CAS_OD == k.IWRecord.CardInsertionTime.Value && r.CAS_DO == k.IWRecord.CardWithdrawalTime.Value && r.Slot == rXXX.ReturnSlot(k.IWRecord.CardSlotNumber.Value)) {
					return r;
				}

			}
			return null;
		}
		/// <summary>
		/// Matches on first use, last use and registration number of the card's vehicle record.
		/// </summary>
		public static IWRecord FindItem(List<IWRecord> list, ValbevoCardVehicleRecord v) {
			foreach (IWRecord r in list) {
				if (r.CAS_OD == v.VehicleFirstUse.Value && r.CAS_DO == v.VehicleLastUse.Value && r.Car == v.VehicleRegistration.VehicleRegistrationNumber.Value) {
					return r;
				}

			}
			return null;
		}

		/// <summary>
		/// Any slot value other than driver or co-driver yields the car label.
		/// </summary>
		public static string ReturnSlot(ValbevoCardSlotNumberValue s) {
			if (s == ValbevoCardSlotNumberValue.VALBEVO_CSN_DRIVER_SLOT)
				return REPLNG.SlotDriver;
			if (s == ValbevoCardSlotNumberValue.VALBEVO_CSN_CODRIVER_SLOT)
				return REPLNG.SlotCoDriver;
			return REPLNG.SlotCar;
		}

		#endregion
		/// <summary>
		/// Returns the registration of the first vehicle whose interval contains the time,
		/// inclusive at both ends, or an empty string. A time equal to one vehicle's end and the
		/// next one's start resolves to whichever comes first in the list.
		/// </summary>
		public static string GetRZ(List<AetrVehicle> list, DateTime time) {
			foreach (AetrVehicle v in list) {
				if (v.CAS_OD <= time && v.CAS_DO >= time)
					return v.RZ;
			}
			return string.Empty;
		}
		#region ******************************Operations with WIRecord*********************

		/// <summary>
		/// Builds one gap record for each pair of neighbouring sessions, taken by index, so the
		/// input must already be in time order. The last session has no successor and is skipped. A
		/// list with zero or one item gives an empty result.
		/// </summary>
		public static List<WIRecord> GetList(List<IWRecord> iwrec, DateTime timefrom, DateTime timeto) {
			List<WIRecord> res = new List<WIRecord>();
			for (int i = 0; i < iwrec.Count - 1; i++) // pøeskoèím poslední pokud nemá páreèek
			{
				// This temporary record is filled only for the duplicate check. The record that is
				// added is built by the WIRecord constructor from the two sessions.
				WIRecord record = new WIRecord();
				// The gap runs from the earlier withdrawal to the next insertion. For example, a
				// card out at 10:00 and the next card in at 10:30 gives 10:00–10:30.
				record.CAS_OD = iwrec[i].CAS_DO;
				record.DriverWDC = iwrec[i].Driver;
				record.DriverCardWDC = iwrec[i].DriverCard;
				record.OdoWDC = iwrec[i].OdoEnd;
				record.SlotWDC = iwrec[i].Slot;

				record.CAS_DO = iwrec[i + 1].CAS_OD;
				record.DriverCardInC = iwrec[i + 1].DriverCard;
				record.DriverInC = iwrec[i + 1].Driver;
				record.OdoInC = iwrec[i + 1].OdoStart;
				record.SlotInC = iwrec[i + 1].Slot;
				if (ExistsWIRecord(res, record))
					continue;
				res.Add(new WIRecord(iwrec[i], iwrec[i + 1]));
			}
			return res;
		}

		/// <summary>
		/// Two gaps are equal when both times, both drivers and the car match.
		/// </summary>
		static bool ExistsWIRecord(List<WIRecord> list, WIRecord record) {
			foreach (WIRecord w in list) {
				if (w.CAS_OD == record.CAS_OD && w.CAS_DO == record.CAS_DO && w.DriverWDC == record.DriverWDC && w.DriverInC == record.DriverInC && w.Car == record.Car)
					return true;
			}
			return false;
		}
		#endregion
		/// <summary>
		/// Equality here is same odometer value, same time and same car.
		/// </summary>
		public static bool Exists(OdoItem o, List<OdoItem> list) {
			foreach (OdoItem item in list) {
				if (item.Odo == o.Odo && item.Time == o.Time && item.Car == o.Car)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Uses the same three-field match as Exists, but returns the stored instance instead of a
		/// flag.
		/// </summary>
		public static OdoItem FindItem(List<OdoItem> list, OdoItem item) {
			foreach (OdoItem it in list) {
				if (it.Time == item.Time && it.Odo == item.Odo && it.Car == item.Car)
					return it;
			}
			return null;
		}

		/// <summary>
		/// Collects every item at exactly this time; the result is empty when none match.
		/// </summary>
		public static List<OdoItem> FindItemsByTime(List<OdoItem> list, DateTime time) {
			List<OdoItem> res = new List<OdoItem>();
			foreach (OdoItem it in list) {
				if (it.Time == time)
					res.Add(it);
			}
			return res;
		}
		/// <summary>
		/// Sorts the caller's list in place using OdoItem's own ordering, then returns the first
		/// item strictly after the time. FindItemNext below differs only by also accepting an equal
		/// time.
		/// </summary>
		public static OdoItem FindNextItem(List<OdoItem> list, DateTime casod) {
			list.Sort();
			foreach (OdoItem o in list) {
				if (o.Time > casod)
					return o;
			}
			return null;
		}
		public static OdoItem FindItemNext(List<OdoItem> list, DateTime casod) {
			list.Sort();
			foreach (OdoItem o in list) {
				if (o.Time >= casod)
					return o;
			}
			return null;
		}
		/// <summary>
		/// Sorts and then reverses the caller's list, leaving it in descending order afterwards. It
		/// returns the first item at or before the time in that order.
		/// </summary>
		public static OdoItem FindItemPrevious(List<OdoItem> list, DateTime casod) {
			list.Sort();
			list.Reverse();
			foreach (OdoItem o in list) {
				if (o.Time <= casod)
					return o;
			}
			return null;
		}


		#region ******************************Zmìna tachometru*********************

		/*----------------------------------------------------------------------------------------
	Function name	: Exists
	Arguments		: bbDigitachTachometrItem, list
	Returns			: Is bbDigitachTachometrItem in list
----------------------------------------------------------------------------------------*/
		public static bool Exists(bbDigitachTachometrItem t, List<bbDigitachTachometrItem> list) {
			// Vehicles are compared by the SPZ of their database record, together with time and
			// odometer state.
			foreach (bbDigitachTachometrItem i in list) {
				if (t.Cas == i.Cas && t.StavTachometru == i.StavTachometru && t.Vozidlo.DBVozidlo.SPZ == i.Vozidlo.DBVozidlo.SPZ)
					return true;

			}
			return false;
		}

		/// <summary>
		/// Does not sort, so the result is the first item in the list's current order with a time
		/// at or after the given time.
		/// </summary>
		public static bbDigitachTachometrItem FindItemNext(List<bbDigitachTachometrItem> list, DateTime time) {
			foreach (bbDigitachTachometrItem i in list) {
				if (i.Cas >= time)
					return i;
			}
			return null;
		}

		/// <summary>
		/// Picks the latest time not after the given time, whatever the list order. When times are
		/// equal, the earlier list entry is kept.
		/// </summary>
		public static bbDigitachTachometrItem FindItemPrevious(List<bbDigitachTachometrItem> list, DateTime time) {
			bbDigitachTachometrItem res = null;
			foreach (bbDigitachTachometrItem i in list) {
				if (i.Cas <= time && (res == null || i.Cas > res.Cas))
					res = i;
			}
			return res;
		}

		#endregion
		/// <summary>
		/// Clears the graph and builds a fixed speed scale from 0 to 120 in steps of 10, using
		/// localized labels. Bottom-axis labels are added later, one per sample.
		/// </summary>
		public static void PrepareGraph(Graph graph) {
			graph.Reset();
			graph.LeftAxis.AxistWidth = 0.5f;
			graph.LeftAxis.Invert = true;
			graph.LeftAxis.Add(new GraphAxisValue(0, REPLNG.graphSpeed0));
			graph.LeftAxis.Add(new GraphAxisValue(10, REPLNG.graphSpeed10));
			graph.LeftAxis.Add(new GraphAxisValue(20, REPLNG.graphSpeed20));
			graph.LeftAxis.Add(new GraphAxisValue(30, REPLNG.graphSpeed30));
			graph.LeftAxis.Add(new GraphAxisValue(40, REPLNG.graphSpeed40));
			graph.LeftAxis.Add(new GraphAxisValue(50, REPLNG.graphSpeed50));
			graph.LeftAxis.Add(new GraphAxisValue(60, REPLNG.graphSpeed60));
			graph.LeftAxis.Add(new GraphAxisValue(70, REPLNG.graphSpeed70));
			graph.LeftAxis.Add(new GraphAxisValue(80, REPLNG.graphSpeed80));
			graph.LeftAxis.Add(new GraphAxisValue(90, REPLNG.graphSpeed90));
			graph.LeftAxis.Add(new GraphAxisValue(100, REPLNG.graphSpeed100));
			graph.LeftAxis.Add(new GraphAxisValue(110, REPLNG.graphSpeed110));
			graph.LeftAxis.Add(new GraphAxisValue(120, REPLNG.graphSpeed120));
			graph.BottomAxis.AxistWidth = 0.5f;
			graph.BottomAxis.VertText = true;

		}

		/// <summary>
		/// The finally block hides the wait window even when drawing throws.
		/// </summary>
		public static void GraphInterval(milaBexReport rep, DateTime CAS_OD, DateTime CAS_DO, bbDataIVVozidlo datacar, TG_WAIT wait, bool utc) {
			try {
				DoGraphInterval(rep, CAS_OD, CAS_DO, datacar, wait, utc);
			}
			finally {
				wait.Hide();
			}
		}
		public static void DoGraphInterval(milaBexReport rep, DateTime CAS_OD, DateTime CAS_DO, bbDataIVVozidlo datacar, TG_WAIT wait, bool utc) {
			// Advances the shared fcc counter before logging progress against the total number of
			// speed samples.
			wait.Log(REPLNG.GraphSpeed, 0, datacar.Rychlosti.Items.Count, ++fcc);
			rep.AddBlock(REPFORM.GraphSpeed);
			// The block must be added before its graph item can be fetched by name. The as cast
			// gives null when the item is not a graph item.
			bbReportItemGraph graph = rep.GetItem("GraphSpeed") as bbReportItemGraph;
			Graph g = graph.Graph;
			Fmt.SetGrafReportInterval(rep, CAS_OD, CAS_DO, utc);
			rXXX.PrepareGraph(g);

			foreach (bbDigitachSpeed r in datacar.Rychlosti.Items) {
				// Both ends of the interval are inclusive. Each sample adds both a bottom-axis
				// label, with the time in local or UTC form, and a plotted value.
				if (r.time >= CAS_OD && r.time <= CAS_DO) {
					g.BottomAxis.Add(new GraphAxisValue(r.time, DateFinal(r.time, utc).ToString(REPFORM.DateTimeReportSecond)));
					g.AddValue(REPFORM.ModelSpeed, r.time, r.value);
				}
			}
			// Prepare runs only after all axis values and points are added, and the image is
			// created from the prepared graph.
			g.Prepare();
			graph.CreateImage();
		}

		/// <summary>
		/// Returns true when the exact string, compared ordinally, is in the list.
		/// </summary>
		public static bool FindItem(List<string> list, string guid) {
			foreach (string s in list)
			{
				if (s == guid)
					return true;
			}
			return false; 
		}

		#region ***************************Parse note*************************************
		/// <summary>
		/// Sets NormKod only for a positive ID_RIDICI; otherwise an empty interval is returned.
		/// </summary>
		public NormInterval NoteParse(bbSNAPSHOTS s) {
			NormInterval ni = new NormInterval();
			if (s.ID_RIDICI > 0)
				ni.NormKod = s.ID_RIDICI.ToString();
			return ni;
		}
		#endregion

		/// <summary>
		/// These overloads take the multi-license choice from the current license.
		/// </summary>
		public static void HeadService(milaBexReport rep, bbDBAppInfo info) => HeadService(rep, info, LicenseInfo.MULTILICENSE);
		public static void HeadService(bbReport rep, bbDBAppInfo info) => HeadService(rep, info, LicenseInfo.MULTILICENSE);

		/// <summary>
		/// With multiple licenses, the firm name comes from the stored head-service parameter, or
		/// the default firm name when that parameter is empty. With a single license, the licensed
		/// firm name is used and the field is hidden.
		/// </summary>
		public static void HeadService(milaBexReport rep, bbDBAppInfo info, bool multilicense) {
			if (multilicense) {
				if (REPParams.GetParam(Repnames.REPKEY_HEADSERVICE) == string.Empty)
					rep.SetValue(Repnames.REPKEY_HEADSERVICE, Repnames.REPKEY_REPFILE_FIRMNAME, REPLNG.initFirmName);
				else
					rep.SetValue(Repnames.REPKEY_HEADSERVICE, Repnames.REPKEY_REPFILE_FIRMNAME, REPParams.GetParam(Repnames.REPKEY_HEADSERVICE));
			}
			else {
				rep.SetValue(Repnames.REPKEY_HEADSERVICE, Repnames.REPKEY_REPFILE_FIRMNAME, LicenseInfo.FIRMA);
				rep.SetValue(Repnames.REPKEY_HEADSERVICE, Repnames.REPKEY_REPFILEVISIBLE_FIRMNAME, false);
			}
		}
		public static void HeadService(bbReport rep, bbDBAppInfo info, bool multilicense) {
			if (multilicense) {
				if (REPParams.GetParam(Repnames.REPKEY_HEADSERVICE) == string.Empty)
					rep.SetValue(Repnames.REPKEY_HEADSERVICE, Repnames.REPKEY_REPFILE_FIRMNAME, REPLNG.initFirmName);
				else
					rep.SetValue(Repnames.REPKEY_HEADSERVICE, Repnames.REPKEY_REPFILE_FIRMNAME, REPParams.GetParam(Repnames.REPKEY_HEADSERVICE));
			}
			else {
				rep.SetValue(Repnames.REPKEY_HEADSERVICE, Repnames.REPKEY_REPFILE_FIRMNAME, LicenseInfo.FIRMA);
				rep.SetValue(Repnames.REPKEY_HEADSERVICE, Repnames.REPKEY_REPFILEVISIBLE_FIRMNAME, false);
			}
		}

		/// <summary>
		/// Works in two passes. First it gathers specific-condition records from all three activity
		/// formats of every readout, dropping repeats with the same entry time and type. Then it
		/// walks them in collection order, meaning readout order and then record order, without
		/// sorting, to pair starts with ends.
		/// </summary>
		public static List<NormInterval> GetSpecificsCar(List<bbDigitachImportII> list) {
			List<NormInterval> res = new List<NormInterval>();
			List<ValbevoSpecificConditionRecord> allrecords = new List<ValbevoSpecificConditionRecord>();
			foreach(bbDigitachImportII imp in list) {
				if (imp.Zdroj.DataVozidla.VuActivities.Count > 0) {
					foreach(ValbevoDDP_030_VuActivities i in imp.Zdroj.DataVozidla.VuActivities) {
						foreach (ValbevoSpecificConditionRecord rec in i.VuSpecificConditionData.SpecificConditionRecords) {
							if (Exists(allrecords, rec.EntryTime.Value, rec.SpecificConditionType.ToString()))
								continue;
							allrecords.Add(rec);
						}
					}
				}
				if (imp.Zdroj.DataVozidla.VuActivities_G2.Count > 0) {
					foreach (ValbevoDDP_030_VuActivities_G2 i in imp.Zdroj.DataVozidla.VuActivities_G2) {
						foreach (ValbevoSpecificConditionRecord rec in i.VuSpecificConditionRecordArray.Records) {
							if (Exists(allrecords, rec.EntryTime.Value, rec.SpecificConditionType.ToString()))
								continue;
							allrecords.Add(rec);
						}
					}
				}
				if (imp.Zdroj.DataVozidla.VuActivities_G2_2.Count > 0) {
					foreach (ValbevoDDP_030_VuActivities_G2_2 i in imp.Zdroj.DataVozidla.VuActivities_G2_2) {
						foreach (ValbevoSpecificConditionRecord rec in i.VuSpecificConditionRecordArray.Records) {
							if (Exists(allrecords, rec.EntryTime.Value, rec.SpecificConditionType.ToString()))
								continue;
							allrecords.Add(rec);
						}
					}
				}
			}
			// The od builder holds the type text of the open start record and d holds the type
			// text of the closing record. The _od and _do variables hold the matching times.
			bool isFerry = false;
			bool isTunnel = false;
			NormInterval summary = new NormInterval();
			DateTime _od = DateTime.MinValue;
			DateTime _do = DateTime.MinValue;
			StringBuilder od = new StringBuilder();
			StringBuilder d = new StringBuilder();
			foreach (ValbevoSpecificConditionRecord record in allrecords) {
				// While a tunnel is open, OUT_OF_SCOPE closes it into an interval marked as a
				// tunnel sign. A second TUNNEL instead records the open one as a zero-length
				// interval with no end type, then reopens at the new record's time.
				if (isTunnel) {
					if (od.ToString() == ValbevoSpecificConditionType.TUNNEL.ToString()) {
						if (record.SpecificConditionType == ValbevoSpecificConditionType.OUT_OF_SCOPE) {
							_do = record.EntryTime.Value;
							d.Append(record.SpecificConditionType.ToString());
							isTunnel = false;
							res.Add(new NormInterval(_od, _do, od.ToString(), d.ToString(), REPSPECIFICS.SigTunnel));
							od.Clear();
							d.Clear();
						}

						if (record.SpecificConditionType == ValbevoSpecificConditionType.TUNNEL) {
							res.Add(new NormInterval(_od, _od, od.ToString(), string.Empty));
							od.Clear();
							_od = record.EntryTime.Value;
							od.Append(record.SpecificConditionType.ToString());
						}
					}
				}
				// An open ferry is closed only by FERRY_TRAIN_END, which produces an interval
				// marked as ferry.
				if (isFerry) {
					if (od.ToString() == ValbevoSpecificConditionType.FERRY_TRAIN.ToString() && record.SpecificConditionType == ValbevoSpecificConditionType.FERRY_TRAIN_END) {
						_do = record.EntryTime.Value;
						d.Append(record.SpecificConditionType.ToString());
						isFerry = false;
						res.Add(new NormInterval(_od, _do, od.ToString(), d.ToString(), REPSPECIFICS.Ferry));
						od.Clear();
						d.Clear();
					}
				}
				// These checks run after the closing checks, so a record that closes an interval
				// in the same pass is not also treated as a new start.
				if (!isTunnel && record.SpecificConditionType == ValbevoSpecificConditionType.TUNNEL) {
					_od = record.EntryTime.Value;
					od.Append(record.SpecificConditionType.ToString());
					isTunnel = true;
				}
				if (!isFerry && record.SpecificConditionType == ValbevoSpecificConditionType.FERRY_TRAIN) {
					_od = record.EntryTime.Value;
					od.Append(record.SpecificConditionType.ToString());
					isFerry = true;
				}

			}
			return res;
		}

		/// <summary>
		/// Deduplication key: entry time plus the type's text.
		/// </summary>
		static bool Exists(List<ValbevoSpecificConditionRecord> records, DateTime time, string type) {
			foreach (ValbevoSpecificConditionRecord r in records) {
				if (time == r.EntryTime.Value && type == r.SpecificConditionType.ToString())
					return true;
			}
			return false;
		}
		public static List<NormInterval> GetSpecifics(bbDigitachImportII i) {
			return new List<NormInterval>();
		}

		/// <summary>
		/// Returns the first interval whose start time and NormKod both match, or null.
		/// </summary>
		public static NormInterval FindItem(DateTime time, string type, List<NormInterval> list) {
			foreach (NormInterval i in list) {
				if (time == i.CAS_OD && type == i.NormKod)
					return i;
			}
			return null;
		}

		/// <summary>
		/// Tunnel intervals are copied through unchanged. A ferry start opens an interval ending at
		/// DateTime.MaxValue. A later ferry end sets the end of the most recently added interval.
		/// An end with nothing opened before it gets an interval starting at DateTime.MinValue. The
		/// flag named isTunnel is what tracks the open ferry.
		/// </summary>
		public static List<NormInterval> CreateDoklads(List<NormInterval> specifics) {
			List<NormInterval> res = new List<NormInterval>();
			bool isTunnel = false;
			NormInterval item = new NormInterval();
			foreach (NormInterval i in specifics) {
				if (i.GROUP == ValbevoSpecificConditionType.TUNNEL.ToString())
					res.Add(i);
				else if (i.GROUP == ValbevoSpecificConditionType.FERRY_TRAIN.ToString()) {
					res.Add(new NormInterval(i.CAS_OD, DateTime.MaxValue, i.NormKod));
					isTunnel = true;
				}
				else if (i.GROUP == ValbevoSpecificConditionType.FERRY_TRAIN_END.ToString()) {
					if (isTunnel)
						res[res.Count - 1].CAS_DO = i.CAS_OD;
					else {
						res.Add(new NormInterval(DateTime.MinValue, i.CAS_OD, i.GROUP, i.NormKod, string.Empty));
						isTunnel = false;
					}
				}
			}
			return res;
		}
		/// <summary>
		/// Returns the name of the first driver whose card number matches, or the no-value text.
		/// </summary>
		public static string GetDriverByCardNumber(string numbercard, bbDigitachImportII i) {
			foreach (bbDigitachRidic r in i.Ridici.Items) {
				if (r.DBRidic.CISLOKARTY == numbercard)
					return r.DBRidic.STR_RIDIC;
			}
			return REPLNG.NoValue;
		}

		/// <summary>
		/// Combines two source codes into one. kod2 must be non-empty because its first character
		/// is read, and any kod2 starting with 'A' is handled as IRA. The checks run in order: an
		/// IRN kod1 returns kod2, then an IRX kod2 returns IRX. After that, an IRX kod1 with an IRC
		/// kod2 gives IRC, an IRX kod1 with an A-code gives kod2, and every other case gives kod1,
		/// the sSlash separator and kod2.
		/// </summary>
		public static string DataLoadGetType(string kod1, string kod2) {
			string res = string.Empty;
			string ir;
			if (kod2[0] == 'A')
				ir = VALBEVO_REC_TYPES.IRA;
			else
				ir = kod2;
			if (kod1 == VALBEVO_REC_TYPES.IRN)
				return kod2;
			if (kod2 == VALBEVO_REC_TYPES.IRX)
				return VALBEVO_REC_TYPES.IRX;

			switch (ir) {
				case VALBEVO_REC_TYPES.IRC:
					if (kod1 == VALBEVO_REC_TYPES.IRX)
						return VALBEVO_REC_TYPES.IRC;
					return kod1 + REPLNG.sSlash + kod2;
				case VALBEVO_REC_TYPES.IRA:
					if (kod1 == VALBEVO_REC_TYPES.IRX)
						return kod2;
					return kod1 + REPLNG.sSlash + kod2;
				default:
					return kod1 + REPLNG.sSlash + kod2;
			}
		}

		/// <summary>
		/// IRU is shown as the driver method when a driver method text exists and ShowShorcut is
		/// true. ISA and ITR return the organization or driver method text. Known codes map to
		/// localized labels, and an unknown code is returned unchanged.
		/// </summary>
		public static string GetTypeDataLoad(string kod) {
			string org = gData.DPokus.OrganizationMethod();
			string driv = gData.DPokus.DriversMethod();
			if (kod == VALBEVO_REC_TYPES.IRU && driv != string.Empty && gData.DPokus.ShowShorcut())
				kod = VALBEVO_REC_TYPES.ITR;
			switch (kod) {
				case VALBEVO_REC_TYPES.IRA:
					return REPLNG.r941_doklad;
				case VALBEVO_REC_TYPES.IRD:
					return REPLNG.r941_kartaridice;
				case VALBEVO_REC_TYPES.IRV:
					return REPLNG.r941_datazvozidla;
				case VALBEVO_REC_TYPES.IRU:
					return REPLNG.r941_doba_neznama;
				case VALBEVO_REC_TYPES.IRC:
					return REPLNG.r941_kolecko;
				case VALBEVO_REC_TYPES.IRH:
					return REPLNG.r941_rucne;
				case VALBEVO_REC_TYPES.IR:
					return REPLNG.r941_zadnadata;
				case VALBEVO_REC_TYPES.ISA:
					return org;
				case VALBEVO_REC_TYPES.ITR:
					return driv;
			}
			return kod;
		}

		/// <summary>
		/// Reports whether any control text slot is filled: 9 slots for R821 and R911, 11 for every
		/// other report. For example, R911 checks indices 0 to 8. R942 reads general keys without
		/// the report prefix, and the method returns true at the first non-empty text.
		/// </summary>
		public static bool DoneTSK(bbKONTROLAVOZIDLA c, string repid) {
			int slotCount = 0;
			if (repid == Rep.R821 || repid == Rep.R911)
				slotCount = 9;
			else
				slotCount = 11;

			if (repid == Rep.R942) {
				for (int i = 0; i < slotCount; i++) {
					if (c.Params.GetString(Repnames.REPKEY_GENERAL_CONTROL_TSKTEXT + i.ToString()) != string.Empty)
						return true;
				}
				return false;
			}
			for (int i = 0; i < slotCount; i++) {
				if (c.Params.GetString(repid + Repnames.REPKEY_CONTROL_TSKTEXT + i.ToString()) != string.Empty)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Writes each pair as key, SEP_1, value and SEP_2, so the output ends with SEP_2, and an
		/// empty dictionary gives an empty string. GetTSKUserText reads this format back.
		/// </summary>
		public static string GetStringTSKUserText(Dictionary<string, string> TSKUserText) {
			List<string> list = new List<string>();
			foreach (KeyValuePair<string, string> item in TSKUserText) {
				list.Add(item.Key + Repnames.TSK_USER_TEXT_SEP_1 + item.Value);
			}
			StringBuilder sb = new StringBuilder();
			foreach (string i in list) {
				sb.Append(i + Repnames.TSK_USER_TEXT_SEP_2);
			}
			return sb.ToString();
		}

		/// <summary>
		/// An empty input gives an empty dictionary. Each entry must split into at least a key and
		/// a value, and Dictionary.Add throws on a repeated key.
		/// </summary>
		public static Dictionary<string, string> GetTSKUserText(string errusertext) {
			Dictionary<string, string> res = new Dictionary<string, string>();
			List<string> param = new List<string>();
			if (errusertext != string.Empty)
				param = gData.Parser.ParseDataToList(errusertext, Repnames.TSK_USER_TEXT_SEP_2);
			foreach (string s in param) {
				List<string> item = gData.Parser.ParseDataToList(s, Repnames.TSK_USER_TEXT_SEP_1);
				res.Add(item[0], item[1]);
			}
			return res;
		}

		/// <summary>
		/// A user-supplied text for the code takes precedence over the error's default text.
		/// </summary>
		public static string GetTSKTextByCode(string code, Dictionary<string, string> ErrUserText, STKErr e) {
			if (ErrUserText.ContainsKey(code)) {
				return ErrUserText[code];
			}
			return e.Text;
		}

		#region *************************Favorit group**************************************
		#region **************************New method***************************************
		/// <summary>
		/// When no permitted group is fixed for the report, this falls back to the favourite-group
		/// parameter stored on the driver control, read without a report prefix.
		/// </summary>
		static string PermitGroup(string reportid, bbKONTROLARIDICI kontrola) {
			if (PermitGroup(reportid) == string.Empty) {
				return kontrola.Params.GetString(Repnames.REPKEY_REPFILE_FAVOURITEGROUP);
			}
			return PermitGroup(reportid);
		}

		/// <summary>
		/// Same fallback as PermitGroup, but the vehicle-control parameter key is prefixed with the
		/// report id.
		/// </summary>
		public static string FindGroup(string reportid, bbKONTROLA kontrola) {
			if (PermitGroup(reportid) == string.Empty) {
				return kontrola.Params.GetString(reportid + Repnames.REPKEY_REPFILE_FAVOURITEGROUP);
			}
			return PermitGroup(reportid);
		}
		#endregion

		#region ***************************Staré*****************************************
		/// <summary>
		/// Falls back to the global report parameters, using a key prefixed with the report id.
		/// </summary>
		static string PermitGroup(string reportid, bbDBAppInfo info) {
			if (PermitGroup(reportid) == string.Empty) {
				return REPParams.GetParam(reportid + Repnames.REPKEY_REPFILE_FAVOURITEGROUP);
			}
			return PermitGroup(reportid);
		}

		/// <summary>
		/// Reads the preferred norm description for the report from the control. With none set, or
		/// with no matching description, the single result is returned when there is exactly one,
		/// and null otherwise.
		/// </summary>
		static AetrResult GetResult(milaBexReport rep, bbKONTROLARIDICI kontrola, AetrResults results, string name) {
			string result = kontrola.Params.GetString(rep.ReportID + Rp._FAVOURITE_NORMFORRESULT);
			if (result == string.Empty) {
				if (results.Count == 1)
					return results[0];
				return null;
			}
			foreach (AetrResult r in results) {
				if (r.Norma.Description == result)
					return r;
			}
			if (results.Count == 1)
				return results[0];

			return null;
		}
		/// <summary>
		/// Matches only by norm description, with no single-result fallback; an empty norm gives
		/// null.
		/// </summary>
		static AetrResult GetResult(string norm, string code, AetrResults results) {
			if (norm == string.Empty)
				return null;
			foreach (AetrResult r in results) {
				if (r.Norma.Description == norm)
					return r;
			}
			return null;
		}
		/// <summary>
		/// Same selection as the control-based overload, but the preferred norm is read from the
		/// global report parameters.
		/// </summary>
		static AetrResult GetResult(milaBexReport rep, bbDBAppInfo info, AetrResults results, string name) {
			string result = REPParams.GetParam(rep.ReportID + Rp._FAVOURITE_NORMFORRESULT);
			if (result == string.Empty) {
				if (results.Count == 1)
					return results[0];
				return null;
			}
			foreach (AetrResult r in results) {
				if (r.Norma.Description == result)
					return r;
			}
			if (results.Count == 1)
				return results[0];

			return null;
		}

		/// <summary>
		/// Keeps every result except the excluded instance, filtered by location code when one is
		/// given.
		/// </summary>
		static AetrResults ParseResults(string loccode, string name, AetrResults results, AetrResult exclude) {
			AetrResults list = new AetrResults();
			foreach (AetrResult r in results) {
				if (ExistsResult(r, loccode, exclude))
					list.Add(r);
			}
			return list;
		}
		/// <summary>
		/// Moves the first result of a non-empty list into result and removes it from the list.
		/// </summary>
		static void ParseResult(ref AetrResult result, ref AetrResults list) {
			result = list[0];
			list.Remove(list[0]);
		}

		/// <summary>
		/// Exclusion is by reference. An empty loccode accepts every norm location.
		/// </summary>
		static bool ExistsResult(AetrResult r, string loccode, AetrResult exclude) {
			if (r != exclude) {
				if (loccode == string.Empty || loccode == r.Norma.LocCode)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Wraps the norm named by the real-time text, or the first norm when no norm has that
		/// name.
		/// </summary>
		static AetrResult NoResult() {
			return new AetrResult(FindNorma(REPLNG.textRealTime));
		}

		static AetrNorma FindNorma(string name) {
			foreach (AetrNorma n in AetrManager.Normy) {
				if (n.Name == name)
					return n;
			}
			return FirstNorma();
		}
		/// <summary>
		/// Requires at least one norm in AetrManager.Normy.
		/// </summary>
		static AetrNorma FirstNorma() {
			return AetrManager.Normy[0];
		}
		#endregion

		#endregion
	}
}
