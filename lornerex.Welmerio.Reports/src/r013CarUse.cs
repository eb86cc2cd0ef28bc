	/*
	 * Builds a usage report for one vehicle over a time interval. MakeReport loads the vehicle and
	 * its data blocks into fields, and UpdateReport then rebuilds the whole document from those
	 * fields. Data blocks and card-in-vehicle records from the vehicle's imports are merged into
	 * one sorted list without duplicates. Each entry becomes either a driver row or an odometer
	 * row that shows distance, gaps and highlighted anomalies. When nothing overlaps the interval,
	 * the report lists the imports' Tachometr items instead; clicking the comment or UTC items
	 * changes a setting and rebuilds the report.
	 */
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using lornerex.App;
	using lornerex.Libs;
	using lornerex.Welmerio;
	using lornerex.Welmerio.Bussiness;
	using lornerex.Welmerio.Data;
	using lornerex.Welmerio.Digitach;
	using lornerex.DBII;
	using lornerex.Welmerio.Objects;

	using lornerex.Libs.Report;

	namespace lornerex.Welmerio.Reports
	{
		public class r013CarUse : milaBexReport
		{
			private bbDataIVVozidlo m_DataCar = new bbDataIVVozidlo();
			private bbDBAppInfo m_info;
			private bool m_UTC = false;
			private bbDATABLOCK[] m_blocks;
			private long m_LastOdo = 0;
			private DateTime m_datetrue = DateTime.MinValue;
			private DateTime m_dateato = DateTime.MinValue;
			private long m_NoCarID = 0;
			private bbVOZIDLO m_car = new bbVOZIDLO();
			private List<IWRecord> m_all = new List<IWRecord>();
			private long m_final = 0;
			private bool m_iftacho = false;
			private long m_firstodo = 0;


			public r013CarUse() : base()
			{ }

			/// <summary>
			/// Loads the template at once, while the parameterless constructor leaves Template
			/// unset until MakeReport runs.
			/// </summary>
			public r013CarUse(bbLng lng) : base()
			{
				InitTemplate();
			}

			/// <summary>
			/// Runs again on each MakeReport call, so every run starts from a freshly loaded and
			/// localized template.
			/// </summary>
			private void InitTemplate()
			{
				this.Template = bbReportItemDocument.LoadFromResource(ResPaths.Templates.rCarUse);
				Template.Localize(this.GetType(), null);
			}

			public override string ReportID { get { return RepPochParams.r955CarUse; } }
			public override string ReportName { get { return REPLNG.r955CarUse; } }

			public override string ReportDescription { get { return REPLNG.GRP_Car; } }
			public override milaBexReportGroupInfo ReportGroup { get { return new grpCar(); } }
			public override string[] WorkGroups { get { return [RepPochParams.GroupSharpRep, RepPochParams.GroupExtra]; } }
			public override Image ReportIcon { get { return Resources.Reports.CarUse; } }

			public override milaBexReportParams.ReportParamType[] RequiredParams
			{
				get
				{
					return new milaBexReportParams.ReportParamType[]{
					 milaBexReportParams.ReportParamType.AppInfo,
					 milaBexReportParams.ReportParamType.Interval,
					 milaBexReportParams.ReportParamType.Vozidlo,
					 milaBexReportParams.ReportParamType.DataVozidlo};
				}
			}

			/// <summary>
			/// Stores the parameters in fields that UpdateReport reads later. The commander is
			/// disposed before rendering, so UpdateReport works only from the loaded m_car,
			/// m_blocks and m_DataCar. If no vehicle is found, a message is shown and nothing is
			/// rendered, although m_blocks has already been loaded.
			/// </summary>
			public override void MakeReport(milaBexReportParams reportparams)
			{
				m_info = reportparams.Info;
				m_datetrue = reportparams.CAS_OD;
				m_dateato = reportparams.CAS_DO;
				m_NoCarID = reportparams.ID_VOZIDLA;
				m_DataCar = reportparams.DataCar;
				using (bbDBCommander c = m_info.Database.CreateCommander())
				{
					m_car = bbVOZIDLO.LoadByID(c, reportparams.ID_VOZIDLA);
					m_blocks = bbDATABLOCK.LoadVozidlo(c, m_datetrue, m_dateato, m_NoCarID, 0, new string[] { RepPochParams.CAT_VOZIDLO, RepPochParams.CAT_RIDIC });
				}
				if (m_car == null)
				{
					MessageBox.Show(REPLNG.NoCar, REPLNG.CaptionNoCar);
					return;
				}

				this.InitTemplate();
				UpdateReport();
			}

			/// <summary>
			/// Requires MakeReport to have filled m_info, m_car and m_blocks first. Each call
			/// rebuilds from scratch, so clearing the document and m_all keeps rows from doubling
			/// on repeated calls.
			/// </summary>
			public void UpdateReport()
			{
				// предварительно очищаем документ
				Pages.ClearDocument();
				m_all.Clear();
				// добавляем шапку
				AddBlock(RepPochParams.IW_HEADER);

				// Заполняем данными, полученными от отчета
				rXXX.HeadService(this, this.m_info, Libs.License.LicenseInfo.MULTILICENSE);
				SetValue(RepPochParams.IW_USER, RepPochParams.TEXT, m_info.Uzivatel.STR_UZIVATEL);

				// The time mode comes from a saved parameter keyed by ReportID, and m_UTC then
				// drives every date formatted below.
				if (REPParams.GetParam(this.ReportID + RepPochParams.REPORT_P_TIME) == RepPochParams.PAR_UTC)
				{
					m_UTC = true;
					SetValue(RepPochParams.IW_UTC, RepPochParams.TEXT, REPLNG.strUTCtime);
				}
				else
				{
					m_UTC = false;
					SetValue(RepPochParams.IW_UTC, RepPochParams.TEXT, REPLNG.strLOCALtime);
				}

				Fmt.SetReportInterval(this, m_datetrue, m_dateato, m_UTC);
				SetValue(RepPochParams.IW_LPN, RepPochParams.TEXT, m_car.SPZ);
				SetValue(RepPochParams.IW_VIN, RepPochParams.TEXT, m_car.VYRCISVIN + "     " + m_car.STR_STATEVID);
				AddBlock(RepPochParams.IW_DATA);
				rXXX.FootService(this, m_info);

				// Keeps any block that overlaps the interval: it must start before the interval
				// end and finish after the interval start. For example, a block from 08:00 to
				// 10:00 is kept for an interval from 09:00 to 17:00. FindItem skips entries
				// already in m_all.
				foreach (bbDATABLOCK b in m_blocks)
				{
					if (b.CAS_OD < m_dateato && b.CAS_DO > m_datetrue && rXXX.FindItem(m_all, b) == null) { m_all.Add(new IWRecord(b)); }
				}
				foreach (bbDigitachImportII imp in m_DataCar.VycteniVozidel)
				{
					foreach (bbDigitachKartaVeVozidle k in imp.Ridici.KartyVeVozidle)
					{
						// Card records use the same overlap test, with insertion and withdrawal
						// times as the bounds.
						if (k.IWRecord.CardInsertionTime.Value < m_dateato && k.IWRecord.CardWithdrawalTime.Value > m_datetrue && rXXX.FindItem(m_all, k) == null) { m_all.Add(new IWRecord(k)); }
					}
				}
				// The order from IWRecord's comparison matters, because the gap logic compares
				// each record with the running odometer value built from the records before it.
				m_all.Sort();
				if (m_all.Count > RepPochParams.ConstZero)
				{
					// Seeding with the first record's end means that record matches m_LastOdo, so
					// it never produces a gap row.
					m_LastOdo = m_all[RepPochParams.ConstZero].OdoEnd;
					m_firstodo = m_all[RepPochParams.ConstZero].OdoStart;
					foreach (IWRecord w in m_all)
					{
						// Reset on every row so the speed check at the bottom applies only to an
						// odometer row with a valid distance.
						m_final = RepPochParams.ConstZero;
						// Driver rows show no distance and leave m_LastOdo and m_iftacho
						// unchanged.
						if (w.Slot == RepPochParams.SlotDriver)
						{
							// данные о водителе

							AddBlock(RepPochParams.IW_DriverItem);
							SetValue(RepPochParams.IW_RangeVal, RepPochParams.TEXT, string.Empty);
						}
						else
						{
							// данные об одометре
							if (m_LastOdo != w.OdoStart && m_LastOdo != w.OdoEnd)
							{
								if (w.Slot == RepPochParams.SlotOdo || w.Type == RepPochParams.TachoSoloItem)
								{
									if (m_LastOdo < w.OdoStart)
									{
										AddBlock(RepPochParams.IW_NOData);
										m_iftacho = false;
										SetValue(RepPochParams.IW_RangeNoVal, RepPochParams.TEXT, (w.OdoStart - m_LastOdo).ToString() + "   " + REPLNG.KM);
									}
									else
									{
										m_iftacho = true;
									}
								}
							}
							AddBlock(RepPochParams.IW_ROW);

							// A distance is computed only when both readings are positive. If the
							// start is greater than the end, the row shows FAIL with the
							// difference on red and m_final stays zero.
							if (w.OdoStart > RepPochParams.ConstZero && w.OdoEnd > RepPochParams.ConstZero)
							{
								if (w.OdoStart > w.OdoEnd)
								{
									SetValue(RepPochParams.IW_RangeVal, RepPochParams.TEXT, REPLNG.FAIL + (w.OdoStart - w.OdoEnd).ToString() + "   " + REPLNG.KM);
									SetValue(RepPochParams.IW_RangeVal, RepPochParams.BG_COLOR, Color.Red);
									m_final = RepPochParams.ConstZero;
								}
								else
								{
									m_final = w.OdoEnd - w.OdoStart;
									SetValue(RepPochParams.IW_RangeVal, RepPochParams.TEXT, m_final.ToString() + "   " + REPLNG.KM);
								}
							}
							else
							{
								SetValue(RepPochParams.IW_RangeVal, RepPochParams.TEXT, REPLNG.Empty);
							}


							// Takes the highest of the three values, so m_LastOdo never decreases
							// across rows.
							m_LastOdo = rXXX.GetHigest([m_LastOdo, w.OdoStart, w.OdoEnd]);
						}
						SetValue(RepPochParams.IW_TIMEOD, RepPochParams.TEXT, rXXX.DateFinal(w.CAS_OD, m_UTC).ToString());
						SetValue(RepPochParams.IW_TIMEDO, RepPochParams.TEXT, rXXX.DateFinal(w.CAS_DO, m_UTC).ToString());
						SetValue(RepPochParams.IW_FNAME, RepPochParams.TEXT, w.Driver);

						if (w.Type == RepPochParams.TachoSoloItem)
						{
							SetValue(RepPochParams.IW_CARD, RepPochParams.TEXT, REPLNG.NoCardInTacho);
						}
						else
						{
							SetValue(RepPochParams.IW_CARD, RepPochParams.TEXT, w.DriverCard);
						}

						if (w.OdoStart > RepPochParams.ConstZero)
						{
							SetValue(RepPochParams.IW_ODOBEG, RepPochParams.TEXT, w.OdoStart.ToString());
						}
						else
						{
							SetValue(RepPochParams.IW_ODOBEG, RepPochParams.TEXT, REPLNG.Empty);
						}

						if (w.OdoEnd > RepPochParams.ConstZero)
						{
							SetValue(RepPochParams.IW_ODOEND, RepPochParams.TEXT, w.OdoEnd.ToString());
						}
						else
						{
							SetValue(RepPochParams.IW_ODOEND, RepPochParams.TEXT, REPLNG.Empty);
						}
						SetValue(RepPochParams.IW_RANGE, RepPochParams.TEXT, (w.CAS_DO - w.CAS_OD).ToString());

						// Cleared after use so the dark orange mark stays on the row that raised
						// it.
						if (m_iftacho)
						{
							SetValue(RepPochParams.IW_ODOBEG, RepPochParams.BG_COLOR, Color.DarkOrange);
							m_iftacho = false;
						}

						// Average speed is the distance over the duration in hours. For example,
						// 300 km over 2 hours gives 150, which is above 100 and colours the cell
						// OrangeRed. A zero duration divides by 0.0, gives infinity and is also
						// highlighted.
						if (m_final > RepPochParams.ConstZero)
						{
							if ((m_final / (w.CAS_DO - w.CAS_OD).TotalHours) > 100d)
							{
								SetValue(RepPochParams.IW_RangeVal, RepPochParams.BG_COLOR, Color.OrangeRed);
							}
						}


					}
				}
				else
				{
					// The fallback uses strict bounds, so readings exactly at the interval's start
					// or end are excluded. Exists removes duplicates across imports, the list is
					// not sorted, and each reading becomes a row with only its time, a label and
					// the reading.
					List<bbDigitachTachometrItem> dtachall = new List<bbDigitachTachometrItem>();
					foreach (bbDigitachImportII imp in m_DataCar.VycteniVozidel)
					{
						foreach (bbDigitachTachometrItem d in imp.Tachometr.Items)
						{
							if (d.Cas < m_dateato && d.Cas > m_datetrue && rXXX.Exists(d, dtachall) == false)
							{
								dtachall.Add(d);
							}
						}
					}
					if (dtachall.Count > RepPochParams.ConstZero)
					{
						foreach (bbDigitachTachometrItem c in dtachall)
						{
							AddBlock(RepPochParams.IW_ROW);
							SetValue(RepPochParams.IW_TIMEOD, RepPochParams.TEXT, rXXX.DateFinal(c.Cas, m_UTC).ToString());
							SetValue(RepPochParams.IW_TIMEDO, RepPochParams.TEXT, string.Empty);
							SetValue(RepPochParams.IW_FNAME, RepPochParams.TEXT, REPLNG.StavTacho);
							SetValue(RepPochParams.IW_CARD, RepPochParams.TEXT, string.Empty);
							SetValue(RepPochParams.IW_ODOBEG, RepPochParams.TEXT, c.StavTachometru.ToString());
							SetValue(RepPochParams.IW_ODOEND, RepPochParams.TEXT, string.Empty);
							SetValue(RepPochParams.IW_RANGE, RepPochParams.TEXT, string.Empty);
							SetValue(RepPochParams.IW_RangeVal, RepPochParams.TEXT, string.Empty);
						}
					}
				}
			}

			/// <summary>
			/// Supplies the logo only for the logo item and returns null for every other name.
			/// </summary>
			public override Image GetImage(string name)
			{
				if (name == RepPochParams.IW_LOGO)
				{
					return Resources.IRevis.Logo21;
				}
				return null;
			}

			/// <summary>
			/// Every click rebuilds the report, including clicks on other items. A changed UTC
			/// setting takes effect because UpdateReport reads the parameter again.
			/// </summary>
			public override void ActiveItemClicked(bbReportItem item, Object userParams)
			{
				if (item.Name == RepPochParams.IW_COMMENT)
				{
					rXXX.XText(this.m_info, item.Name);
				}
				if (item.Name == RepPochParams.IW_UTC)
				{
					r9XX.XComboUTC(this.m_info, this.ReportID);
				}
				UpdateReport();
			}
		}
	}
