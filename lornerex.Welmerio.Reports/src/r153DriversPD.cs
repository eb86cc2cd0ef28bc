/*
 * Builds a per-driver work-time sheet for one firm or for all firms. For each driver it splits the
 * interval at local day starts and at the ends of the active work and night norm intervals, sums
 * the N1, N2 and N3 activity codes plus document entries for each piece, prints a row per piece
 * and ends with a totals block. MakeReport stores the app info, interval and firm id, loads the
 * template and calls UpdateReport, which wraps DoUpdateReport so the wait indicator is hidden
 * however the build ends. Per driver, data come from GetDriverDataIV and norm intervals from
 * GetNormInterval; all counters are locals, reset per driver.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.App;
using lornerex.Libs.Utils;
using lornerex.DBII;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// Reports  -> Drivers
	///  
	/// </summary>
	public class r153DriversPD : milaBexReport
	{
		public r153DriversPD() { }
		/// <summary>
		/// Only this overload loads the template here; the parameterless one leaves that to
		/// MakeReport.
		/// </summary>
		public r153DriversPD(bbLng lng) { this.InicializeComponents(); }

		private lornerex.Welmerio.Bussiness.bbDBAppInfo CBO;
		private bool OLD_shiftpression = false;
		private TG_WAIT wait = new TG_WAIT();

		private bbDataIVRidic DRV = new bbDataIVRidic();
		private milaBexReportParams reportParams = new milaBexReportParams();
		private DateTime dateFrom = DateTime.MinValue;
		private DateTime dateTo = DateTime.MinValue;
		/// <summary>
		/// Zero means every firm; any other value limits the drivers to that firm and must match a
		/// stored firm.
		/// </summary>
		private long id_firma = 0;
		private bbFIRMA firma = null;
		/// <summary>
		/// Replaced on each interval pass; holds the night pieces that the night sums are
		/// restricted to.
		/// </summary>
		private AetrIntervals NightInterval = new AetrIntervals();

		private void InicializeComponents()
		{
			this.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(p74_report_150_header.ResourceManager);
			this.Template.Localize(this.GetType());                   // lokalizovat vse co je tam v  { }
		}

		// ID reportu
		public override string ReportID { get { return (string)REPLNG.r153DriversPD; } }

		// Jmeno reportu
		public override string ReportName { get { return (string)REPLNG.r153DriversPD; } }

		// Popis reportu
		public override string ReportDescription { get { return string.Empty; } }

		// Skupina reportu
		public override milaBexReportGroupInfo ReportGroup { get { return new grpDrivers(); } }

		// Pracovni skupiny 
		public override string[] WorkGroups { get { return new string[] { (string)REPLNG.WKG_ADMINS, (string)REPLNG.WKG_FIRM }; } }

		// Ikona reportu
		public override Image ReportIcon { get { return p75_report_150_image.r153DriversPD; } }

		// Potrebne parametry
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[]
							{
					milaBexReportParams.ReportParamType.AppInfo,
					milaBexReportParams.ReportParamType.Interval,
					milaBexReportParams.ReportParamType.Firma,
							};
			}
		}

		// Vyxtupni body reportu
		public override void MakeReport(milaBexReportParams reportparams)
		{
			CBO = reportparams.Info;                                                // Load params
			dateFrom = reportparams.CAS_OD;
			dateTo = reportparams.CAS_DO;
			id_firma = reportparams.ID_FIRMY;

			this.InicializeComponents();                                            // Load components

			UpdateReport();
		}

		// aktualizace reportu
		public void UpdateReport()
		{
			// The finally hides the wait indicator after a normal end, an early return (missing
			// firm or cancel) or an exception.
			try
			{ DoUpdateReport(); }
			finally
			{ wait.Hide(); }
		}

		public void DoUpdateReport()
		{
			wait.StornoEnable();                                                    // I can ignore wait indicator
			Pages.ClearDocument();                                                  // Clear old pages

			// One commander serves the firm lookup and the driver load and is disposed when the
			// build ends.
			using (bbDBCommander CMD = CBO.Database.CreateCommander())
			{
				if (id_firma != 0)
				{
					firma = bbFIRMA.LoadByID(CMD, id_firma);                            // firm manager
					// A non-zero firm id that loads nothing shows a message and stops before the
					// header, leaving the cleared document empty.
					if (firma == null)
					{
						MessageBox.Show((string)REPLNG.NoFirm, (string)REPLNG.CaptionNoFirm);
						return;
					}
				}


				AddBlock(REPLNM.Header);                                                // Header
				rXXX.HeadService(this, CBO, LicenseInfo.MULTILICENSE);

				SetValue(REPLNM.informer, REPLNM.strValue, CBO.Uzivatel.STR_UZIVATEL);  // date insert
				Fmt.SetReportInterval(this, dateFrom, dateTo);                          // Interval
				rXXX.SetValue(this, CBO, ReportID + REPLNM.OnlyAut);                    // display only auto drivers
				SetValue(REPLNM.Logo, REPLNM.strValue, (string)REPLNG.r151SystemName);

				rXXX.FootServicePD(this, CBO);                                          // insert bottom

				// Drivers are loaded and ordered by the display-name property before filtering, so
				// the pages follow that order.
				object[] objs = bbRIDIC.Load(CMD, CBO, false);                          // all drivers
				objs = new bbPropertyComparer(REPLNM.strDisplayname, true).SortArray(objs);

				int peakfor = 0;
				// DriverCountbyFirm narrows the list and its count is the progress total; the
				// check below filters again by firm, and an id of 0 lets every driver pass.
				List<bbRIDIC> DriverCount = rXXX.DriverCountbyFirm(objs, id_firma);
				foreach (bbRIDIC item in DriverCount)
				{
					if (id_firma == 0 || id_firma == item.ID_FIRMY)
					{
						// The progress counter rises per processed driver; a cancel request
						// returns and keeps the pages built so far.
						wait.Log(item.STR_RIDIC, 0, DriverCount.Count, ++peakfor);              // wait
						if (wait.STORNO) return;

						bbDataIVRidic DRV = new bbDataIVRidic();                                //  <--------------------------------- 1.
						// Per-driver data for the whole interval; every sum, holiday check and
						// norm lookup below reads from it.
						DRV = rXXX.GetDriverDataIV(CBO, dateFrom, dateTo, item.ID_RIDICI);

						AddBlock(REPLNM.DriverName);                                            // -------------------- driver
						SetValue(REPLNM.DriverName, REPLNM.strValue, item.STR_RIDIC);
						SetValue(REPLNM.DriverCARDNO, REPLNM.strValue, item.CISLOKARTY);
						SetValue(REPLNM.DriverNum, REPLNM.strValue, item.OSOBNICISLO);
						SetValue(REPLNM.BORN, REPLNM.strValue, item.DATNAROZ.ToString(REPLNM.ShortDateFormat));

						AddBlock(REPLNM.Days);                                                  // next page !!

						DateTime cursorFrom = dateFrom;
						DateTime cursorTo = dateTo;

						// Names ending in Day hold one interval pass; names ending in Sum
						// accumulate over printed rows for the totals block.
						double PD_Day = 0;              // prace celkem za interval
						double PP_Sum = 0;              // souhrny
						double PN_Sum = 0;
						double PD_DP_Sum = 0;
						double PK_Sum = 0;
						double PVA_Day = 0;             // svatek
						double PVA_Sum = 0;
						double PVD_Sum = 0;
						double PVK_Sum = 0;
						double PD_Sum = 0;
						double PO_DP_Sum = 0;
						double PVW_Sum = 0;
						double PVS_Sum = 0;
						double PVN_Sum = 0;
						double PO_DP_Day = 0;           // noc celkem
						double PP_Day = 0;
						double PN_Day = 0;
						double PD_DP_Day = 0;
						double PK_Day = 0;              // prace bez prestavek
						double PVW_Day = 0;             // vikend
						double PVS_Day = 0;             // sobota
						double PVN_Day = 0;             // nedele
						double PVK_Day = 0;             // bonus
						double PVD_Day = 0;             // bonus

						double PN1_Night = 0;           // nocni casti
						double PN2_Night = 0;
						double PN3_Night = 0;
						double JY_DP_Day = 0;           // nocni aktivita

						// Counts passes whose total T3 is above zero, so a day split by a norm
						// change can add more than one.
						int PD_Days = 0;
						Color NT_Color = Color.Black;
						Color PN_Color = Color.Black;

						// Two lists over the whole range, one for the work norm (pracnorma) and
						// one for the night norm (nmis); FindInterval picks from each the entry
						// covering the cursor.
						List<NormInterval> norm = rXXX.GetNormInterval(dateFrom, dateTo, DRV, REPLNM.pracnorma);        // NT norma for day ! 
						List<NormInterval> norm2 = rXXX.GetNormInterval(dateFrom, dateTo, DRV, REPLNM.nmis);            // NT norma for day ! 

						// Names of the norms last printed in a BlkPerson heading, empty meaning
						// none; comparing against them prints a heading only when a norm changes.
						string prace = string.Empty;                                            // aktualni NT norma
						string prace2 = string.Empty;                                           // aktualni NT norma

						DateTime dx = cursorFrom;
						// The outer loop walks local days: each pass converts the cursor to local
						// time, moves one day on, takes the start of that day, converts back to
						// UTC and caps the result at dateTo.
						while (cursorFrom < cursorTo)   // LOCAL DAY
						{
							// .....................                        DEN
							dx = cursorFrom.ToLocalTime();                                      // 1 interval one day
							dx = dx.AddDays(1);                                                 // date decode - from local
							dx = bbDateTime.StartOfTheDay(dx);
							DateTime cmpDateTo = dx.ToUniversalTime();                          // Da back to UTC

							cmpDateTo = reportpomoci.Min(dateTo, cmpDateTo);                    // insert lower time

							// The inner loop splits the day wherever a norm interval ends;
							// cursorFrom moves to DTO at the end of each pass, and the loop ends
							// once it reaches cmpDateTo.
							while (cursorFrom < cmpDateTo) // -------------------------- INTERVAL
							{
								// Reset per pass so flags, colours, bonuses and weekend or holiday
								// shares of the previous piece do not carry into this one.
								PK_Day = 0;
								PN2_Night = 0;
								JY_DP_Day = 0;
								PVW_Day = 0;
								PVS_Day = 0;
								PVN_Day = 0;
								PVA_Day = 0;
								NT_Color = Color.Black;
								PN_Color = Color.Black;
								PVK_Day = 0;
								PVD_Day = 0;

								// ------------------
								NormInterval inf = reportpomoci.FindInterval(cursorFrom, norm);           // one day find result
								NormInterval inf2 = reportpomoci.FindInterval(cursorFrom, norm2);

								AetrResult ANY = rXXX.GetActResult(inf.NormKod, REPLNM.pracnorma, DRV);        // Norm active interval
								AetrResult NTA = rXXX.GetActResult(inf2.NormKod, REPLNM.nmis, DRV);

								// aktualni texty ----------------------
								if ((ANY != null && prace != ANY.Norma.Name) || (prace != string.Empty && ANY == null)
									|| (NTA != null && prace2 != NTA.Norma.Name) || (prace2 != string.Empty && NTA == null))
								{
									AddBlock(REPLNM.BlkPerson);
									// A piece starting exactly at local midnight prints as a plain
									// date; one starting during the day prints with the
									// ShortDateFormatCenter format.
									if (cursorFrom.ToLocalTime().TimeOfDay.TotalSeconds == 0) SetValue(REPLNM.clDate, REPLNM.strValue, cursorFrom.ToLocalTime().Date.ToShortDateString());
									else SetValue(REPLNM.clDate, REPLNM.strValue, cursorFrom.ToLocalTime().ToString(REPLNM.ShortDateFormatCenter));

									if (ANY != null)
									{
										SetValue(REPLNM.cPrace, REPLNM.strValue, REPLNM.strn + (string)REPLNG.strprace + REPLNM.str2 + ANY.Norma.Description);
										prace = ANY.Norma.Name;
									}
									else
									{
										SetValue(REPLNM.cPrace, REPLNM.strValue, REPLNM.strn + (string)REPLNG.strprace + REPLNM.str3);
										prace = string.Empty;
									}
									if (NTA != null)
									{
										// With night shifts defined, the heading shows the local
										// from and to times of the first shift; otherwise it shows
										// only the norm description.
										if (NTA.NocniSmeny.Items.Count > 0)
										{
											SetValue(REPLNM.cPrace2, REPLNM.strValue, REPLNM.strn + (string)REPLNG.strpracdoba + REPLNM.str2
												+ NTA.Norma.Description + REPLNM.str4 + NTA.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(REPLNM.TimeFormat) + REPLNM.strTOTIME + NTA.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(REPLNM.TimeFormat) + REPLNM.strr1);
										}
										else
										{
											SetValue(REPLNM.cPrace2, REPLNM.strValue, NTA.Norma.Description);
										}

										prace2 = NTA.Norma.Name;
									}
									else
									{
										// Without a night norm the heading gets the no-activity
										// text, and its cell is drawn in grey.
										SetValue(REPLNM.cPrace2, REPLNM.strValue, REPLNM.strn + (string)REPLNG.strpracdoba + REPLNM.str5 + (string)REPLNG.r150NoronNoActivity + REPLNM.strr1);
										SetValue(REPLNM.cPrace2, REPLNM.bcPen, Color.DimGray);
										prace2 = string.Empty;
									}
								}

								// The piece ends at the earliest of day end and both norm interval
								// ends; e.g. day end 23:00, work norm ending 14:00 and night norm
								// ending 18:00 give DTO 14:00, so the next pass starts at 14:00
								// under the next work norm.
								DateTime DTO = reportpomoci.Min(cmpDateTo, inf.CAS_DO, inf2.CAS_DO);     // Find interval end

								NightInterval.Clear();
								// PVD and PVK come from Doklady for the same piece and are taken
								// in every branch.
								PVD_Day = DRV.Doklady.Sum(REPLNM.norm_full, cursorFrom, DTO);             // bonus
								PVK_Day = DRV.Doklady.Sum(REPLNM.norm_pp, cursorFrom, DTO);               // bonus

								// Norm branch: the sums come from the norm result ANY and PK_Day
								// from its break data via SumBezDOD; the nok_norm norm takes the
								// raw-data branch instead.
								if (ANY != null && ANY.Norma.Name != REPLNM.nok_norm)
								{
									PP_Day = ANY.Items.Sum(cursorFrom, DTO, new string[] { REPLNM.N1 }, REPLNM.aetrSum);
									PN_Day = ANY.Items.Sum(cursorFrom, DTO, new string[] { REPLNM.N2 }, REPLNM.aetrSum);
									PD_DP_Day = ANY.Items.Sum(cursorFrom, DTO, new string[] { REPLNM.N3 }, REPLNM.aetrSum);
									PK_Day = ANY.BePrestavky.SumBezDOD(cursorFrom, DTO);

									// NOCNI INTERVALY !!!
									if (NTA != null && NTA.Norma.Name != REPLNM.nok_night)
									{
										NightInterval = rXXX.GetNightInterval(cursorFrom, DTO, NTA.NocniSmeny.Items);
										PN2_Night = rXXX.GetIntervalsSum(NTA, cursorFrom, DTO, new string[] { REPLNM.N2 }, NightInterval);
										PN3_Night = rXXX.GetIntervalsSum(ANY, cursorFrom, DTO, new string[] { REPLNM.N3 }, NightInterval);
										JY_DP_Day = bbReport.GetBP(ANY, NightInterval);
										bbReport.GetDuty(ref PO_DP_Day, PN2_Night, PN3_Night, JY_DP_Day);
									}
									else  // DEN  - PROSTE
									{
										NightInterval = r9XX.NoNight(cursorFrom, DTO);
										PN1_Night = rXXX.GetIntervalsSum(ANY, cursorFrom, DTO, new string[] { REPLNM.N1 }, NightInterval);
										PN2_Night = rXXX.GetIntervalsSum(ANY, cursorFrom, DTO, new string[] { REPLNM.N2 }, NightInterval);
										PN3_Night = rXXX.GetIntervalsSum(ANY, cursorFrom, DTO, new string[] { REPLNM.N3 }, NightInterval);
										JY_DP_Day = bbReport.GetBP(ANY, NightInterval);
										PN_Color = Color.DimGray;
										bbReport.GetDuty(ref PO_DP_Day, PN1_Night, PN2_Night, PN3_Night, JY_DP_Day);
									}
								}
								else  // bez normy - primo z dat
								{
									// Without a usable norm the raw Aetr items are summed, PK_Day
									// is zero with its cell in red, and JY_DP_Day stays zero in
									// both sub-branches.
									PP_Day = DRV.Aetr.Items.Sum(cursorFrom, DTO, new string[] { REPLNM.N1 }, REPLNM.aetrSum);
									PN_Day = DRV.Aetr.Items.Sum(cursorFrom, DTO, new string[] { REPLNM.N2 }, REPLNM.aetrSum);
									PD_DP_Day = DRV.Aetr.Items.Sum(cursorFrom, DTO, new string[] { REPLNM.N3 }, REPLNM.aetrSum);
									NT_Color = Color.Red;
									PK_Day = 0;

									if (NTA != null && NTA.Norma.Name != REPLNM.nok_night)
									{
										NightInterval = rXXX.GetNightInterval(cursorFrom, DTO, NTA.NocniSmeny.Items);
										PN2_Night = rXXX.GetIntervalsSum(NTA, cursorFrom, DTO, new string[] { REPLNM.N2 }, NightInterval);
										PN3_Night = rXXX.GetIntervalsSum(DRV, cursorFrom, DTO, new string[] { REPLNM.N3 }, NightInterval);
										JY_DP_Day = 0;
										bbReport.GetDuty(ref PO_DP_Day, PN2_Night, PN3_Night, JY_DP_Day);
									}
									else
									{
										PN_Color = Color.DimGray;
										NightInterval = r9XX.NoNight(cursorFrom, DTO);
										PN1_Night = rXXX.GetIntervalsSum(DRV, cursorFrom, DTO, new string[] { REPLNM.N1 }, NightInterval);
										PN2_Night = rXXX.GetIntervalsSum(DRV, cursorFrom, DTO, new string[] { REPLNM.N2 }, NightInterval);
										PN3_Night = rXXX.GetIntervalsSum(DRV, cursorFrom, DTO, new string[] { REPLNM.N3 }, NightInterval);
										JY_DP_Day = 0;
										bbReport.GetDuty(ref PO_DP_Day, PN1_Night, PN2_Night, PN3_Night, JY_DP_Day);
									}
								}
								// PD_Day is built by GetDuty from the three sums and PK_Day; it is
								// the piece total used for the total column and for the holiday
								// and weekend shares.
								bbReport.GetDuty(ref PD_Day, PP_Day, PN_Day, PD_DP_Day, PK_Day);

								// T3 decides whether the piece counts; e.g. N1, N2 and N3 all 0
								// with a Doklady bonus of 0.5 gives T3 0.5, so the piece adds one
								// to PD_Days and is printed.
								double T3 = PP_Day + PN_Day + PD_DP_Day + PVD_Day + PVK_Day;

								if (T3 > 0)
								{
									PD_Days += 1;
								}

								// Pieces with nothing recorded are still printed when the OnlyAut
								// setting holds any non-empty value.
								if (T3 > 0 || REPParams.GetParam(ReportID + REPLNM.OnlyAut) != string.Empty)
								{
									AddBlock(REPLNM.BlkData);                                               // line

									SetValue(REPLNM.clWeek, REPLNM.strValue, Fmt.ShortDayName(cursorFrom.ToLocalTime().DayOfWeek));

									if (cursorFrom.ToLocalTime().TimeOfDay.TotalSeconds == 0) SetValue(REPLNM.clDate, REPLNM.strValue, cursorFrom.ToLocalTime().Date.ToShortDateString());
									else SetValue(REPLNM.clDate, REPLNM.strValue, cursorFrom.ToLocalTime().ToString(REPLNM.ShortDateFormatCenter));

									// A holiday copies the piece total into PVA_Day and marks the
									// week and date cells with the holiday class and orange.
									if (DRV.Svatky.JeSvatek(cursorFrom.ToLocalTime()))             // pokud je svatek
									{
										PVA_Day = PD_Day;
										SetValue(REPLNM.clWeek, REPLNM.bcPen, Color.Orange);
										SetValue(REPLNM.clWeek, REPLNM.masterClass, REPLNM.ClassSVATEK);
										SetValue(REPLNM.clDate, REPLNM.bcPen, Color.Orange);
										SetValue(REPLNM.clDate, REPLNM.masterClass, REPLNM.ClassSVATEK);
									}

									// Saturday goes to PVS and Sunday to PVN, both also to PVW; a
									// holiday that falls on a weekend day is counted in both the
									// holiday and weekend totals.
									if (cursorFrom.ToLocalTime().DayOfWeek == DayOfWeek.Saturday ||
										cursorFrom.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
									{
										if (cursorFrom.ToLocalTime().DayOfWeek == DayOfWeek.Saturday) PVS_Day = PD_Day;
										else PVN_Day = PD_Day;
										PVW_Day = PD_Day;
										SetValue(REPLNM.clWeek, REPLNM.masterClass, REPLNM.ClassSVATEK);
										SetValue(REPLNM.clDate, REPLNM.masterClass, REPLNM.ClassSVATEK);
										SetValue(REPLNM.clWeek, REPLNM.bcPen, Color.SkyBlue);
										SetValue(REPLNM.clDate, REPLNM.bcPen, Color.SkyBlue);
									}

									// Rows use bbReport.GetDatUnitHodMin, while the totals below use GetSumUnitHodMin.
									SetValue(REPLNM.cPD, REPLNM.strValue, bbReport.GetDatUnitHodMin(PP_Day));
									SetValue(REPLNM.cPP, REPLNM.strValue, bbReport.GetDatUnitHodMin(PN_Day));
									SetValue(REPLNM.cPD_DP, REPLNM.strValue, bbReport.GetDatUnitHodMin(PD_DP_Day));
									SetValue(REPLNM.cJZ_DP, REPLNM.strValue, bbReport.GetDatUnitHodMin(PK_Day));
									SetValue(REPLNM.cJZ_DP, REPLNM.bcPen, NT_Color);
									SetValue(REPLNM.cPVD, REPLNM.strValue, bbReport.GetDatUnitHodMin(PVD_Day));
									SetValue(REPLNM.cPVK, REPLNM.strValue, bbReport.GetDatUnitHodMin(PVK_Day));
									SetValue(REPLNM.cPO_DP, REPLNM.strValue, bbReport.GetDatUnitHodMin(PO_DP_Day));
									SetValue(REPLNM.cPO_DP, REPLNM.bcPen, PN_Color);
									SetValue(REPLNM.cPS, REPLNM.strValue, bbReport.GetDatUnitHodMin(PD_Day));

									// Totals grow only for printed rows, so empty pieces left out
									// by the check above add nothing.
									PP_Sum += PP_Day;
									PN_Sum += PN_Day;
									PD_DP_Sum += PD_DP_Day;
									PK_Sum += PK_Day;
									PO_DP_Sum += PO_DP_Day;
									PVA_Sum += PVA_Day;
									PVW_Sum += PVW_Day;
									PVS_Sum += PVS_Day;
									PVN_Sum += PVN_Day;
									PVD_Sum += PVD_Day;
									PVK_Sum += PVK_Day;
									PD_Sum += PD_Day;
								}

								// Moving the cursor to DTO starts the next piece where this one
								// ended.
								cursorFrom = DTO;
							} // while Interval
						} // while local

						// bottom line table

						AddBlock(REPLNM.Bottom);
						// One totals block per driver after all pieces; its last cell shows the
						// PD_Days count rather than a duration.
						SetValue(REPLNM.cPSM, REPLNM.strValue, (string)REPLNG.strTotal);
						SetValue(REPLNM.cPPP, REPLNM.strValue, bbReport.GetSumUnitHodMin(PP_Sum));
						SetValue(REPLNM.cDPPD, REPLNM.strValue, bbReport.GetSumUnitHodMin(PN_Sum));
						SetValue(REPLNM.cDPPP, REPLNM.strValue, bbReport.GetSumUnitHodMin(PD_DP_Sum));
						SetValue(REPLNM.cDPJY, REPLNM.strValue, bbReport.GetSumUnitHodMin(PK_Sum));
						SetValue(REPLNM.cDPPO, REPLNM.strValue, bbReport.GetSumUnitHodMin(PO_DP_Sum));
						SetValue(REPLNM.cSumPVD, REPLNM.strValue, bbReport.GetSumUnitHodMin(PVD_Sum));
						SetValue(REPLNM.cSumPVK, REPLNM.strValue, bbReport.GetSumUnitHodMin(PVK_Sum));
						SetValue(REPLNM.cSumPS, REPLNM.strValue, bbReport.GetSumUnitHodMin(PD_Sum));
						SetValue(REPLNM.cPVA, REPLNM.strValue, bbReport.GetSumUnitHodMin(PVA_Sum));
						SetValue(REPLNM.cPVW, REPLNM.strValue, bbReport.GetSumUnitHodMin(PVW_Sum));
						SetValue(REPLNM.cPVSO, REPLNM.strValue, bbReport.GetSumUnitHodMin(PVS_Sum));
						SetValue(REPLNM.cPVNE, REPLNM.strValue, bbReport.GetSumUnitHodMin(PVN_Sum));
						SetValue(REPLNM.cDPA, REPLNM.strValue, PD_Days.ToString());
					}
				}
			}
		}

		// Geter image 
		public override Image GetImage(string name)
		{
			if (name == REPLNM.prt_pic) return p75_report_150_image.prt_pic;
			return null;
		}

		// active click
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == REPLNM.head_pic) rXXX.XText(CBO, item.Name);           // Insert text
			// XSet and XHelp take OLD_shiftpression by reference; when they set it, the rebuild
			// below is skipped once and the flag is cleared.
			if (item.Name == REPLNM.lblOnlyAut) rXXX.XCheck(CBO, item.Name);               // Change getchange
			if (item.Name == REPLNM.lblInfo) rXXX.XSet(new string[] {
																REPLNM.strDriverName,
																REPLNM.personal_code,
																REPLNM.strCompany,
																REPLNM.strDate
															}, ref OLD_shiftpression);       // only set info positions
			if (item.Name == REPLNM.right_pic) rXXX.XHelp(REPLNM.strTrueRel, ref OLD_shiftpression);       // True relation
			if (item.Name == REPLNM.left_pic) rXXX.XHelp(REPLNM.strFalseRel, ref OLD_shiftpression);       // False relation

			// molzni zmenu parametru
			if (!OLD_shiftpression)
			{
				// A false flag rebuilds the whole report so the changed text, check box or info
				// positions show.
				this.UpdateReport();
			}
			else
			{
				OLD_shiftpression = false;
			}
		}
	} // class
} // mm
