/*
 * For one driver and a chosen interval, the report writes one row per AETR day, comparing the
 * day's start and its AetrDODStart with place entries from driver cards and vehicle shifts.
 * MakeReport stores the parameters and loads the driver and their data; UpdateReport then rebuilds
 * everything from that state. It gathers the AETR days and the G1 and G2 card place records, turns
 * them into StatePD entries, merges in the vehicle shifts, and fills unknown plates from AETR
 * vehicle intervals. Each day's candidates come from ComputeParam. ActiveItemClicked reruns
 * UpdateReport, so MakeReport must have run first or m_info, m_ridic and m_data are unset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{

	public class r051WPState : milaBexReport
	{
		/// <summary>
		/// Holds AETR days whose AetrStart falls in [f_start, f_ended), each kept once and sorted
		/// by AetrStart; each one becomes a report row.
		/// </summary>
		private List<AetrDay> aetrDays = new List<AetrDay>();
		private AetrIntervals aetrIntervals = new AetrIntervals();
		private bbDBAppInfo m_info;
		private bbRIDIC m_ridic;
		private long m_id_ridici;
		/// <summary>
		/// Both bounds stay DateTime.MinValue until MakeReport copies them from the parameters.
		/// </summary>
		private DateTime m_estart = DateTime.MinValue;
		private DateTime m_eeend = DateTime.MinValue;
		private bbDataIVRidic m_data = new bbDataIVRidic();
		private string mConfErrors = string.Empty;
		/// <summary>
		/// Set through ref by the rXXX help and settings calls in ActiveItemClicked; when true,
		/// that click skips the rebuild and the flag is reset.
		/// </summary>
		private bool m_HELP;

		/// <summary>
		/// Merged time line of card place entries and vehicle shifts, each carrying time, type,
		/// state, region, plate and odometer.
		/// </summary>
		private List<StatePD> listStatePD = new List<StatePD>();

		private List<ValbevoPlaceRecord> aTdtps = new List<ValbevoPlaceRecord>();
		private List<ValbevoPlaceRecord_G2> aValbevoG2s = new List<ValbevoPlaceRecord_G2>();


		public r051WPState() : base()
		{
		}

		/// <summary>
		/// The lng argument is not read; this constructor only loads the template, and MakeReport
		/// loads it again either way.
		/// </summary>
		public r051WPState(lornerex.App.bbLng lng)
		{
			Setting_Report();
		}

		private void Setting_Report()
		{
			// The template comes from an embedded XML resource and is then localized for this
			// report's type.
			base.Template = bbReportItemDocument.LoadFromResource(Properties.Resources.XML_r051WPState);
			base.Template.Localize(this.GetType());
		}

		public override string ReportID 
		{
			get { return lornerex.Welmerio.Reports.bmReports.r051WPState; }
		}

		public override string ReportName 
		{
			get { return REPLNG.r051WPState; }
		}

		public override string ReportDescription 
		{
			get { return REPLNG.LOC_vykazy_ridice; }
		}

		public override milaBexReportGroupInfo ReportGroup 
		{
			get { return new grpErr(); }
		}

		public override string[] WorkGroups
		{ 
			get { return new string[] { bmWorkGroup.Information, bmWorkGroup.Drivers, bmWorkGroup.Data };
			}
		}

		public override Image ReportIcon
		{
			get { return Properties.Resources.IC_r051WPState; }
		}

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get 
            { 
				return new milaBexReportParams.ReportParamType[] 
				{ 
					milaBexReportParams.ReportParamType.AppInfo, 
					milaBexReportParams.ReportParamType.Interval, 
					milaBexReportParams.ReportParamType.Ridic,
                    milaBexReportParams.ReportParamType.DataRidic
                }; 
			}
        }

		public override void MakeReport(milaBexReportParams reportparams)
		{
			m_info = reportparams.Info;
            m_estart = reportparams.CAS_OD;
            m_eeend = reportparams.CAS_DO;
            m_id_ridici = reportparams.ID_RIDICI;
			using (bbDBCommander c = reportparams.Info.Database.CreateCommander())
			{
                // The driver and their data for the interval are loaded through one commander,
                // which is disposed before any output is written.
                m_ridic = bbRIDIC.LoadByID(c, reportparams.ID_RIDICI);
				m_data.Load(c, m_estart, m_eeend, m_id_ridici, 0);
			}
			// With no driver found, the method returns before the template is loaded, so nothing
			// is rendered.
			if (m_ridic == null) return;
            Setting_Report();
			UpdateReport();
		}

        /// <summary>
        /// This also runs again after a click in the report. aetrDays, aTdtps, aValbevoG2s and
        /// listStatePD are rebuilt on each call; the existence checks below hold back repeats
        /// within one call.
        /// </summary>
        public void UpdateReport()
        {
			this.Pages.ClearDocument();
			aetrDays.Clear();
			aTdtps.Clear();
			aValbevoG2s.Clear();
			listStatePD.Clear();
			this.AddBlock(GetElementName.ELEMENT_HEADER);
            rXXX.HeadService(this, m_info);
            Fmt.SetReportInterval(this, m_estart, m_eeend);
            this.SetValue(GetElementName.ID_USER, GetAttributName.ATTR_VALUE, m_info.Uzivatel.STR_UZIVATEL);
            this.SetValue(GetElementName.RIDIC, GetAttributName.ATTR_VALUE, m_ridic.STR_RIDIC);
            this.SetValue(GetElementName.CARD_NUMBER, GetAttributName.ATTR_VALUE, m_ridic.CISLOKARTY);
			this.AddBlock(GetElementName.ELEMENT_US);
            this.SetValue(GetElementName.VER, GetAttributName.ATTR_VALUE, lornerex.App.bbApp.Version.Current.Version.ToString());
            rXXX.FootService(this, m_info);
			this.AddBlock(GetElementName.ELEMENT_DETAIL);

			DateTime estart = m_estart;
			DateTime eeend = m_eeend;

			// These bounds only filter AETR days; the card and shift filters below use the raw
			// m_estart and m_eeend instead.
			DateTime f_start = rXXX.GetTimeFrom(estart, eeend, m_data);
			DateTime f_ended = rXXX.GetTimeTo(estart, eeend, m_data);

			List<NormInterval> normIntervals = rXXX.GetNormInterval(f_start, f_ended, m_data, bmNormType.AETR);

			List<NormInterval> normIntervalsCards = rXXX.GetNormInterval(f_start, f_ended, m_data, bmNormType.IW); ;

			foreach (NormInterval ni in normIntervals)
			{
				AetrResult aetrResult = rXXX.GetActResult(ni.NormKod, bmNormType.AETR, m_data);
				if (aetrResult != null)
				{
					foreach (AetrDay ad in aetrResult.Days)
					{
						// Half-open window: a day starting exactly at f_ended is left out.
						if (ad.AetrStart >= f_start && ad.AetrStart < f_ended)
						{
							// Norm intervals can return the same day more than once; the
							// rXXX.ExistsAetrDay predicate keeps a single copy.
							if (!aetrDays.Exists(rXXX.ExistsAetrDay(ad)))
							{
								aetrDays.Add(ad);
							}
						}
					}
				}
			}

			// With no AETR day there is nothing to compare, so only the info block is written and
			// card and shift data are never read.
			if (aetrDays.Count == 0)
			{
				AddBlock(GetElementName.ELEMENT_INFO);
				return;
			}
			aetrDays.Sort((first, second) => first.AetrStart.CompareTo(second.AetrStart));

			foreach (bbDataIVImport dt in m_data.VycteniKaret.Items)
			{
				// Only driver-card imports count. G1 and G2 are checked separately because a card
				// can carry both.
				if (dt.GetImport().Zdroj.DataKarty is dtCardII_DriverCard)
				{
					dtCardII_DriverCard cardDriver = dt.GetImport().Zdroj.DataKarty as dtCardII_DriverCard;
					if (cardDriver.G1 != null)
					{
						foreach (ValbevoPlaceRecord tdtp in cardDriver.G1.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
						{
							// Unlike the day filter, both ends are inclusive here.
							if (tdtp.EntryTime.Value >= m_estart && (tdtp.EntryTime.Value <= m_eeend))
							{
								// This stops a record from being added twice when the same card
								// was read in more than one import.
								if (!aTdtps.Contains(tdtp))
								{
									aTdtps.Add(tdtp);
								}
							}
						}
					}
					if (cardDriver.G2 != null)
					{
						foreach (ValbevoPlaceRecord_G2 tdtp in cardDriver.G2.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
						{
							if (tdtp.EntryTime.Value >= m_estart && (tdtp.EntryTime.Value <= m_eeend))
							{
								if (!aValbevoG2s.Contains(tdtp))
								{
									aValbevoG2s.Add(tdtp);
								}
							}
						}
					}
				}
			}

			if (aTdtps.Count > 0)
			{
				foreach (ValbevoPlaceRecord tdtp in aTdtps)
				{
					// G1 and G2 records go into one list. The plate stays CAR_UNKNOWN and the
					// odometer 0 until the shift merge or the AETR vehicle lookup fills them in.
					if (!rXXX.Exists(tdtp, listStatePD))
					{
						listStatePD.Add(new StatePD(
							tdtp.EntryTime.Value,
							tdtp.EntryTypeDailyWorkPeriod.ToString(),
							tdtp.DailyWorkPeriodCountry.ToStateCode(),
							rXXX.GetRegion(tdtp.DailyWorkPeriodRegion.ToRegionCode()),
							GetElementName.CAR_UNKNOWN,
							0,
							string.Empty,
							string.Empty
							)//StatePD
						);
					}
				}
			}

			if (aValbevoG2s.Count > 0)
			{
				foreach (ValbevoPlaceRecord_G2 tdtp in aValbevoG2s)
				{
					if (!rXXX.Exists(tdtp, listStatePD))
					{
						listStatePD.Add(new StatePD(
							tdtp.EntryTime.Value,
							tdtp.EntryTypeDailyWorkPeriod.ToString(),
							tdtp.DailyWorkPeriodCountry.ToStateCode(),
							rXXX.GetRegion(tdtp.DailyWorkPeriodRegion.ToRegionCode()),
							GetElementName.CAR_UNKNOWN,
							0,
							string.Empty,
							string.Empty
							)//StatePD
						);
					}
				}
			}

			// Sorting with no argument relies on StatePD's default comparison.
			listStatePD.Sort();

			foreach (bbDigitachImportII dt in m_data.VycteniVozidel)
			{
				foreach (bbDigitachSmena ds in dt.Smeny.Items)
				{
					// A shift belongs to the driver when the name strings match; no ID is
					// compared.
					if (ds.Ridic.DBRidic.STR_RIDIC == m_data.Ridic.STR_RIDIC)
					{
						if (ds.Cas >= m_estart && ds.Cas <= m_eeend)
						{
							// An entry at the same time as the shift takes the shift's odometer
							// and plate. Otherwise the shift is added as its own entry if
							// rXXX.Exists finds no match. This loop only runs over existing
							// entries, so with an empty list the shift is added directly.
							if (listStatePD.Count == 0)
							{
								listStatePD.Add(new StatePD(
									ds.Cas,
									ds.Typ.ToString(),
									ds.Stat.ToStateCode(),
									ds.Region.ToRegionCode(),
									dt.Vozidlo.DBVozidlo.SPZ,
									ds.Tachometr,
									GetElementName.CARD_BUSINESS,
									string.Empty
									));
							}
							// The break after each Add matters: adding to listStatePD while
							// enumerating it would make the next iteration throw
							// InvalidOperationException.
							foreach (StatePD ffs in listStatePD)
							{
								if (ds.Cas == ffs.Time)
								{
									ffs.Odo = ds.Tachometr;
									ffs.Car = dt.Vozidlo.DBVozidlo.SPZ;
									break;
								}
								else
								{
									if (!rXXX.Exists(ds, listStatePD))
									{
										listStatePD.Add(new StatePD(
											ds.Cas,
											ds.Typ.ToString(),
											ds.Stat.ToStateCode(),
											ds.Region.ToRegionCode(),
											dt.Vozidlo.DBVozidlo.SPZ,
											ds.Tachometr,
											GetElementName.CARD_BUSINESS,
											string.Empty
											));
										break;
									}
								}
							}
						}
					}
				}
			}

			// The list is sorted again because shifts were appended at its end.
			listStatePD.Sort();

			foreach (var item in listStatePD)
			{
				// An entry still marked CAR_UNKNOWN takes the plate of the first AETR vehicle
				// interval that contains its time. The end is widened by 59 seconds, so an
				// interval ending at 10:15:00 also matches an entry at 10:15:59.
				if (item.Car == GetElementName.CAR_UNKNOWN)
				{
					foreach (AetrVehicle aetrv in m_data.Aetr.Vozidla)
					{
						if ((item.Time >= aetrv.CAS_OD) && (item.Time <= aetrv.CAS_DO.AddSeconds(59)))
						{
							item.Car = aetrv.RZ;
							break;
						}
					}
				}
			}

			List<StatePD> uaS = new List<StatePD>();
			List<StatePD> uaF = new List<StatePD>();

			foreach (AetrDay ad in aetrDays)
			{
				uaS.Clear();
				uaF.Clear();

				AddBlock(GetElementName.ELEMENT_ITEM);
				this.SetValue(GetElementName.ATTR_DATA_AETR_OD, GetAttributName.ATTR_VALUE, ad.AetrStart.ToLocalTime().ToString());
				this.SetValue(GetElementName.ATTR_DATA_AETR_DO, GetAttributName.ATTR_VALUE, ad.AetrDODStart.ToLocalTime().ToString());

				// Start candidates are begin-type entries within 180 minutes of AetrStart; end
				// candidates are finish-type entries within 180 minutes of AetrDODStart.
				uaS = ComputeParam(ad.AetrStart, listStatePD, GetAttributName.ATTR_NORM_START);
				uaF = ComputeParam(ad.AetrDODStart, listStatePD, GetAttributName.ATTR_NORM_END);

				// With no candidate, the cell shows the not-found text in red and the other-items
				// counter is hidden.
				if (uaS.Count == 0)
				{
					this.SetValue(GetElementName.ATTR_NORM_START, GetAttributName.ATTR_VALUE, REPLNG.nenalezen);
					this.SetValue(GetElementName.ATTR_NORM_START, GetAttributName.ATTR_COLOR, Color.Red);
					this.SetValue(GetElementName.ATTR_NORM_N_N, GetAttributName.ATTR_VALUE, string.Empty);
					this.SetValue(GetElementName.ATTR_NORM_N_N, GetAttributName.ATTR_VISIBLE, false);
				}
				else
				{
					TimeSpan ts = new TimeSpan();
					if (uaS.Count == 1)
					{
						this.SetValue(GetElementName.ATTR_NORM_START, GetAttributName.ATTR_VALUE, uaS[0].Time.ToLocalTime().ToString());
						this.SetValue(GetElementName.ATTR_NORM_START, GetAttributName.ATTR_COLOR, Color.Black);

						// The difference is shown only when it is more than one hour either way.
						// For AetrStart 06:00, an entry at 07:30 gives +01:30, while one at 06:45
						// shows nothing.
						ts = uaS[0].Time - ad.AetrStart;
						if ((ts > new TimeSpan(1, 0, 0)) || (ts < new TimeSpan(-1, 0, 0)))
						{
							// TimeSpan custom formats never output a sign, so the plus or minus
							// text is put in front of the format.
							string ss = string.Concat((ts<TimeSpan.Zero ? REPLNG.minus : REPLNG.plus), REPLNG.formatTime);
							this.SetValue(GetElementName.ATTR_NORM_ROZDIL, GetAttributName.ATTR_VALUE, ts.ToString(ss));
						}

						this.SetValue(GetElementName.ATTR_NORM_N_N, GetAttributName.ATTR_VALUE, string.Empty);
						this.SetValue(GetElementName.ATTR_NORM_N_N, GetAttributName.ATTR_VISIBLE, false);
					}
					else if (uaS.Count > 1)
					{
						// The counter shows how many candidates are not displayed; with 3
						// candidates it reads otherItems followed by 2.
						this.SetValue(GetElementName.ATTR_NORM_N_N, GetAttributName.ATTR_VALUE, REPLNG.otherItems + (uaS.Count-1).ToString());
						this.SetValue(GetElementName.ATTR_NORM_N_N, GetAttributName.ATTR_VISIBLE, true);

						StatePD close = uaS[0];

						// The closest candidate is chosen by absolute distance. With strict
						// less-than, a tie keeps the earlier entry in the sorted list.
						foreach (StatePD x in uaS)
						{
							if ((x.Time - ad.AetrStart).Duration() < (close.Time - ad.AetrStart).Duration())
							{
								close = x;
							}
						}
						this.SetValue(GetElementName.ATTR_NORM_START, GetAttributName.ATTR_VALUE, close.Time.ToLocalTime().ToString());
						this.SetValue(GetElementName.ATTR_NORM_START, GetAttributName.ATTR_COLOR, Color.Black);

						ts = close.Time - ad.AetrStart;
						if ((ts > new TimeSpan(1, 0, 0)) || (ts < new TimeSpan(-1, 0, 0)))
						{
							string ss = string.Concat((ts < TimeSpan.Zero ? REPLNG.minus : REPLNG.plus), REPLNG.formatTime);
							this.SetValue(GetElementName.ATTR_NORM_ROZDIL, GetAttributName.ATTR_VALUE, ts.ToString(ss));
						}
					}
				}



				if (uaF.Count == 0)
				{
					this.SetValue(GetElementName.ATTR_NORM_END, GetAttributName.ATTR_VALUE, REPLNG.nenalezen);
					this.SetValue(GetElementName.ATTR_NORM_END, GetAttributName.ATTR_COLOR, Color.Red);
					this.SetValue(GetElementName.ATTR_NORM_D_N, GetAttributName.ATTR_VALUE, string.Empty);
					this.SetValue(GetElementName.ATTR_NORM_D_N, GetAttributName.ATTR_VISIBLE, false);
				}
				else
				{
					TimeSpan ts = new TimeSpan();
					if (uaF.Count == 1)
					{
						this.SetValue(GetElementName.ATTR_NORM_END, GetAttributName.ATTR_VALUE, uaF[0].Time.ToLocalTime().ToString());
						this.SetValue(GetElementName.ATTR_NORM_END, GetAttributName.ATTR_COLOR, Color.Black);

						// The end difference is subtracted the other way round: AetrDODStart minus
						// the entry time. An entry after AetrDODStart therefore gives a minus
						// value.
						ts = ad.AetrDODStart - uaF[0].Time;
						if ((ts > new TimeSpan(1, 0, 0)) || (ts < new TimeSpan(-1, 0, 0)))
						{
							string ss = string.Concat((ts < TimeSpan.Zero ? REPLNG.minus : REPLNG.plus), REPLNG.formatTime);
							this.SetValue(GetElementName.ATTR_DODT_ROZDIL, GetAttributName.ATTR_VALUE, ts.ToString(ss));
						}

						this.SetValue(GetElementName.ATTR_NORM_D_N, GetAttributName.ATTR_VALUE, string.Empty);
						this.SetValue(GetElementName.ATTR_NORM_D_N, GetAttributName.ATTR_VISIBLE, false);
					}
					else if (uaF.Count > 1)
					{
						this.SetValue(GetElementName.ATTR_NORM_D_N, GetAttributName.ATTR_VALUE, REPLNG.otherItems + (uaF.Count-1).ToString());
						this.SetValue(GetElementName.ATTR_NORM_D_N, GetAttributName.ATTR_VISIBLE, true);

						StatePD close = uaF[0];
						foreach (StatePD x in uaF)
						{
							if ((x.Time - ad.AetrDODStart).Duration() < (close.Time - ad.AetrDODStart).Duration())
							{
								close = x;
							}
						}

						this.SetValue(GetElementName.ATTR_NORM_END, GetAttributName.ATTR_VALUE, close.Time.ToLocalTime().ToString());
						this.SetValue(GetElementName.ATTR_NORM_END, GetAttributName.ATTR_COLOR, Color.Black);

						ts = ad.AetrDODStart - close.Time;
						if ((ts > new TimeSpan(1, 0, 0)) || (ts < new TimeSpan(-1, 0, 0)))
						{
							string ss = string.Concat((ts < TimeSpan.Zero ? REPLNG.minus : REPLNG.plus), REPLNG.formatTime);
							this.SetValue(GetElementName.ATTR_DODT_ROZDIL, GetAttributName.ATTR_VALUE, ts.ToString(ss));
						}

						// The hint lists the times of the other end candidates, skipping any entry
						// with the same time as the one shown.
						StringBuilder sb = new StringBuilder();
						foreach (StatePD sde in uaF)
						{
							if (sde.Time != close.Time)
							{
								if (sb.Length > 0)
								{
									sb.AppendLine(REPLNG.blanc + sde.Time.ToLocalTime().ToString());
								}
								else
								{
									sb.Append(sde.Time.ToLocalTime().ToString());
								}
							}
						}

						this.SetValue(GetElementName.ATTR_NORM_D_N, GetAttributName.ATTR_HINT, sb.ToString());
					}
				}
			}
		}

		public override Image GetImage(string name)
		{
			// Only ATTR_NORM_ICO gets an image; every other name returns null.
			if (name == GetElementName.ATTR_NORM_ICO)
			{
				return Properties.Resources.ic_ok_032;
			}
			return null;
		}

		/// <summary>
		/// The window is inclusive at ±180 minutes, so a time of 08:00 covers 05:00 to 11:00. A
		/// kind other than ATTR_NORM_START or ATTR_NORM_END returns an empty list.
		/// </summary>
		private List<StatePD> ComputeParam(DateTime time, List<StatePD> items, string kind)
		{
			
			List<StatePD> result = new List<StatePD>();
			foreach (var item in items)
			{
				if ((item.Time >= time.AddMinutes(-180)) && (item.Time <= time.AddMinutes(180)))
				{
					if (kind == GetAttributName.ATTR_NORM_START)
					{
						// Types are matched as strings, because StatePD stores the record type as
						// produced by ToString.
						if ((item.Type == REPLNG.VALBEVO_P_BEGIN) || (item.Type == REPLNG.VALBEVO_P_2B_COUNT))
						{
							result.Add(item);
						}
					}
					if (kind == GetAttributName.ATTR_NORM_END)
					{
						if ((item.Type == REPLNG.VALBEVO_P_FINAT) || (item.Type == REPLNG.VALBEVO_P_2B_FINAT))
						{
							result.Add(item);
						}
					}
				}
			}
			return result;
		}

		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			// The names are checked one after another with no else, so every matching branch runs.
			if (item.Name == GetElementName.ATTR_NORM_ICO)
			{
				rXXX.XText(m_info, item.Name);
			}

			if (item.Name == GetElementName.ATTR_W_ICO)
			{
				rXXX.XSet(new string[] { SettingsCategories.LAST_CATEGORY, SettingsCategories.GroupGlobal, SettingsCategories.GroupDIC, SettingsCategories.GroupTACHA }, ref m_HELP);
			}

			if (item.Name == GetElementName.ATTR_HELP)
			{
				rXXX.XHelp(REPLNG.LOC_calendar_link, ref m_HELP);
			}

			if (item.Name == GetElementName.ATTR_UZIV)
			{
				rXXX.XHelp(REPLNG.LOC_idUser_help, ref m_HELP);
			}

			// A plain click rebuilds the whole report. A help or settings call that set m_HELP
			// only clears the flag, leaving the current output in place.
			if (!m_HELP) UpdateReport(); else m_HELP = false;
		}
	}
}
