
/*
 * Builds a per-driver paginated report over the interval casOd–casDo, optionally limited to one
 * company through idFirmy. MakeReport copies its inputs into fields, reloads the template and
 * calls UpdateReport, which renders through DoUpdateReport and always hides the wait form
 * afterwards. For each matching driver, DoUpdateReport gathers AetrDay records from the driver's
 * norm results and walks each day in sub-intervals cut at norm-interval boundaries. It emits a
 * header row whenever the active norm changes, a value row for each sub-interval with activity,
 * and a totals block for the driver. ActiveItemClicked re-renders after template clicks unless a
 * handler sets skipUpdate.
 */
namespace lornerex.Welmerio.Reports {
	public class r156DriversPDWP : milaBexReport {
		/// <summary>
		/// Set by MakeReport and read by DoUpdateReport and the click handlers, so MakeReport must
		/// run before any rendering.
		/// </summary>
		lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo;
		/// <summary>
		/// Set through ref by the XSet and XHelp handlers in ActiveItemClicked to suppress one
		/// re-render; reset to false after it is consumed.
		/// </summary>
		bool skipUpdate;
		/// <summary>
		/// Zero means all companies: the company lookup is skipped and every driver passes the
		/// filter.
		/// </summary>
		long idFirmy;
		System.DateTime casOd = System.DateTime.MinValue;
		System.DateTime casDo = System.DateTime.MinValue;
		lornerex.Welmerio.Objects.bbFIRMA firma;
		global::lornerex.Welmerio.Forms.TG_WAIT waitForm = new global::lornerex.Welmerio.Forms.TG_WAIT();
		global::lornerex.Welmerio.Data.bbDataIVRidic ridicData = new global::lornerex.Welmerio.Data.bbDataIVRidic();
		milaBexReportParams reportParams = new milaBexReportParams();
		/// <summary>
		/// Reused for every row: cleared first, then replaced by the night-shift intervals or by a
		/// single interval covering the whole row.
		/// </summary>
		global::lornerex.Welmerio.AetrIII.Libs.AetrIntervals nightIntervals = new global::lornerex.Welmerio.AetrIII.Libs.AetrIntervals();
		public r156DriversPDWP() {
		}
		/// <summary>
		/// Loads the template immediately, so the report can be shown before MakeReport runs.
		/// </summary>
		public r156DriversPDWP(global::lornerex.App.bbLng lng) {
			LoadTemplate();
		}
		/// <summary>
		/// Loads the template document from an embedded resource and localizes it for this report
		/// type; MakeReport calls it again, so each run starts from a fresh template.
		/// </summary>
		void LoadTemplate() {
			Template = global::lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(global::춧.췇.췧췊());
			Template.Localize(GetType(), null);
		}
		public override string ReportID {
			get {
				return global::a.bm.춘춉();
			}
		}
		public override string ReportName {
			get {
				return REPLNG.r156DriversPDWP;
			}
		}
		public override string ReportDescription {
			get {
				return string.Empty;
			}
		}
		public override milaBexReportGroupInfo ReportGroup {
			get {
				return new grpDrivers();
			}
		}
		public override string[] WorkGroups {
			get {
				return [global::a.bm.췂췹(), global::a.bm.췂춖()];
			}
		}
		public override System.Drawing.Image ReportIcon {
			get {
				return global::춧.춌.췥();
			}
		}
		/// <summary>
		/// These three parameter kinds supply the app info, the CAS_OD/CAS_DO interval and ID_FIRMY
		/// that MakeReport reads.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams {
			get {
				return [milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Firma];
			}
		}
		/// <summary>
		/// The fields must be assigned before UpdateReport, because DoUpdateReport reads them
		/// rather than taking parameters.
		/// </summary>
		public override void MakeReport(milaBexReportParams reportparams) {
			appInfo = reportparams.Info;
			casOd = reportparams.CAS_OD;
			casDo = reportparams.CAS_DO;
			idFirmy = reportparams.ID_FIRMY;
			LoadTemplate();
			UpdateReport();
		}
		/// <summary>
		/// The finally block hides the wait form whether rendering finishes, returns early on
		/// cancel or a missing company, or throws.
		/// </summary>
		public void UpdateReport() {
			try {
				DoUpdateReport();
			} finally {
				waitForm.Hide();
			}
		}
		/// <summary>
		/// Clears the existing pages first, so a re-render after a click replaces the content
		/// instead of appending to it.
		/// </summary>
		public void DoUpdateReport() {
			waitForm.StornoEnable();
			base.Pages.ClearDocument();
			// An empty value decides below whether drivers without any day records still get a
			// name/card block.
			string str_faze = REPParams.GetParam(global::a.bm.춘췬());
			using(global::lornerex.DBII.bbDBCommander dbco = appInfo.Database.CreateCommander()) {
				// With a nonzero id that fails to load, a message box is shown and the method
				// returns, leaving only the cleared document.
				if (idFirmy != 0) {
					firma = global::lornerex.Welmerio.Objects.bbFIRMA.LoadByID(dbco, idFirmy);
					if(firma == null) {
						System.Windows.Forms.MessageBox.Show(REPLNG.NoFirm, REPLNG.CaptionNoFirm);
						return;
					}
				}
				// The report header and footer are written once, before any driver section.
				AddBlock(global::a.bm.춺춹());
				rXXX.HeadService(this, appInfo, global::lornerex.Libs.License.LicenseInfo.MULTILICENSE);
				SetValue(global::a.bm.췰췕(), global::a.bm.췥(), appInfo.Uzivatel.STR_UZIVATEL);
				Fmt.SetReportInterval(this, casOd, casDo);
				SetValue(global::a.bm.춘췬(), global::a.bm.췥(), str_faze);
				SetValue(global::a.bm.췂췌(), global::a.bm.췥(), global::춧.췾.췍());
				rXXX.FootServicePD(this, appInfo);
				object[] objs = [.. lornerex.Welmerio.Objects.bbRIDIC.Load(dbco, appInfo, false)];
				objs = new global::lornerex.Libs.Utils.bbPropertyComparer(global::a.bm.췝췞(), true).SortArray(objs);
				int i = 0;
				// The Count of this collection is the progress total; the loop below still checks
				// the company id for each driver.
				var driverCount = rXXX.DriverCountbyFirm(objs, idFirmy);
				foreach(lornerex.Welmerio.Objects.bbRIDIC ridic in driverCount) {
					if ((idFirmy == 0 || idFirmy == ridic.ID_FIRMY)) { 
						// The counter i increases only for drivers that pass the filter; a cancel
						// returns at once and keeps the pages already rendered.
						waitForm.Log(ridic.STR_RIDIC, 0, driverCount.Count, ++i);
						if (waitForm.STORNO) return;
						lornerex.Welmerio.Data.bbDataIVRidic ridicIV = new lornerex.Welmerio.Data.bbDataIVRidic();
						ridicIV = rXXX.GetDriverDataIV(appInfo, casOd, casDo, ridic.ID_RIDICI);
						System.Collections.Generic.List<lornerex.Welmerio.AetrIII.Core.AetrDay> aetrDays = [];
						// Totals are per driver and start at zero for each driver; min is passed
						// by ref to GetDuty in every row.
						double sumbyrow, sumbyPage=0, sumChariot=0,sumIndustrial = 0, sumSpecial = 0, sumChariotSpecial = 0, sumSpecialTotal = 0, sumBusy = 0, sumNight = 0, sumSaturday = 0, sumSunday = 0, sumHolidy = 0, min = 0;
						double holidayRow, saturdayRow, sundayRow, specialRow;
						System.Drawing.Color color = System.Drawing.Color.Black;
						System.Drawing.Color coloraetrnigth = System.Drawing.Color.Black;
						System.DateTime cas_od = casOd;
						System.DateTime cas_do = casDo;
						System.DateTime timeFrom = rXXX.GetTimeFrom(cas_od, cas_do, ridicIV);
						System.DateTime timeTo = rXXX.GetTimeTo(cas_od, cas_do, ridicIV);
						// Two separate norm-interval lists are built, one for each norm kind key;
						// each row looks up its interval in both lists.
						System.Collections.Generic.List<NormInterval> normsInterval =
							rXXX.GetNormInterval(timeFrom, timeTo, ridicIV, global::a.bm.췟춐());
						System.Collections.Generic.List<NormInterval> normsIntervalAvg =
							rXXX.GetNormInterval(timeFrom, timeTo, ridicIV, global::a.bm.췰춇());
						string actnormname = string.Empty;
						string actnormnameaetr = string.Empty;
						// Collects the days of every norm result that start in [timeFrom, timeTo);
						// the ExistsAetrDay predicate stops a day reached through several
						// intervals from being added twice.
						foreach(NormInterval normInterval in normsInterval) {
							lornerex.Welmerio.AetrIII.Core.AetrResult normres = rXXX.GetActResult(normInterval.NormKod, global::a.bm.췟춐(), ridicIV);
							if (normres != null) {
								foreach(lornerex.Welmerio.AetrIII.Core.AetrDay aetr in normres.Days) {
									if (aetr.AetrStart >= timeFrom && aetr.AetrStart < timeTo) {
										if (!aetrDays.Exists(rXXX.ExistsAetrDay(aetr))) {
											aetrDays.Add(aetr);
										}
									}
								}
							}
						}
						// A driver with no days gets only a name/card block, and only when
						// str_faze is empty; otherwise the driver is left out.
						if (aetrDays.Count == 0) {
							if (str_faze == string.Empty) {
								AddBlock(global::a.bm.춺춟());
								SetValue(global::a.bm.춺춟(), global::a.bm.췥(), ridic.STR_RIDIC);
								SetValue(global::a.bm.췝췫(), global::a.bm.췥(), ridic.CISLOKARTY);
								AddBlock(global::a.bm.췎췲());
							}
						} else {
							// Days are collected interval by interval, so they are sorted by start
							// time before rendering.
							aetrDays.Sort((c, d) => c.AetrStart.CompareTo(d.AetrStart));
							AddBlock(global::a.bm.춺춟());
							SetValue(global::a.bm.춺춟(), global::a.bm.췥(), ridic.STR_RIDIC);
							SetValue(global::a.bm.췝췫(), global::a.bm.췥(), ridic.CISLOKARTY);
							AddBlock(global::a.bm.췂췮());
							// Each day has two phases: [AetrStart, AetrDODStart) produces value
							// rows, and the span from AetrDODStart to GetLowDate(AetrEnd, casDo)
							// only updates norm headers.
							foreach(lornerex.Welmerio.AetrIII.Core.AetrDay aetrday in aetrDays) {
								System.DateTime index = aetrday.AetrStart;
								// Each step ends at uppindex, the earliest of the day boundary and
								// both intervals' CAS_DO. Example: start 06:00, DOD start 18:00,
								// norm ending 10:00 and second norm ending 14:00 give the rows
								// 06–10, 10–14 and 14–18.
								while(index < aetrday.AetrDODStart) {
									// Per-row holiday and weekend shares and the colors reset
									// every step; a row that is neither keeps 0 and black.
									holidayRow = 0;
									saturdayRow = 0;
									sundayRow = 0;
									specialRow = 0;
									color = System.Drawing.Color.Black;
									coloraetrnigth = System.Drawing.Color.Black;
									NormInterval normInterval = reportpomoci.FindInterval(index, normsInterval);
									NormInterval normIntervalavg = reportpomoci.FindInterval(index, normsIntervalAvg);
									lornerex.Welmerio.AetrIII.Core.AetrResult normres = rXXX.GetActResult(normInterval.NormKod, global::a.bm.췟춐(), ridicIV);
									lornerex.Welmerio.AetrIII.Core.AetrResult normresavg = rXXX.GetActResult(normIntervalavg.NormKod, global::a.bm.췰춇(), ridicIV);
                                    // A header is emitted when either norm's name differs from the
                                    // last one printed, or when a norm disappears after one was
                                    // printed. actnormname and actnormnameaetr persist across
                                    // days, so a norm that continues into the next day prints no
                                    // new header.
                                    if (normres != null && actnormname != normres.Norma.Name ||
										(actnormname != string.Empty && normres == null ||
										(normresavg != null && actnormnameaetr != normresavg.Norma.Name) ||
										actnormnameaetr != string.Empty && normresavg == null)) {
										AddBlock(global::a.bm.췂춚());
										// At local midnight only the date is shown; otherwise the
										// date and time are shown with the given format.
										if (index.ToLocalTime().TimeOfDay.TotalSeconds == 0)
											SetValue(global::a.bm.췖췻(), global::a.bm.췥(), index.ToLocalTime().Date.ToShortDateString());
										else
											SetValue(global::a.bm.췖췻(), global::a.bm.췥(), index.ToLocalTime().ToString(global::a.bm.췳()));
										if (normres != null) {
											SetValue(global::a.bm.췂츄(), global::a.bm.췥(), $"{a.bm.췂췢()}{REPLNG.strprace}{a.bm.춺춪()}{normres.Norma.Description}");
											actnormname = normres.Norma.Name;
										} else {
											SetValue(global::a.bm.췂츄(), global::a.bm.췥(), $"{a.bm.췂췢()}{REPLNG.strprace}{a.bm.췂췶()}");
											actnormname = string.Empty;
										}
                                        if (normresavg != null) {
											// When the second norm has night shifts, the label
											// adds the local CAS_OD–CAS_DO of the first shift
											// only.
											if (normresavg.NocniSmeny.Items.Count > 0) {
												SetValue(global::a.bm.췂춼(), global::a.bm.췥(), $"{a.bm.췂췢()}{REPLNG.strpracdoba}{a.bm.춺춪()}{normresavg.Norma.Description}{a.bm.췧춵()}{normresavg.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(global::a.bm.췎())}{a.bm.춫()}{normresavg.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(global::a.bm.췎())}{a.bm.췧츃()}");
											} else {
												SetValue(global::a.bm.췂춼(), global::a.bm.췥(), normresavg.Norma.Description);
											}
											actnormnameaetr = normresavg.Norma.Name;
										} else {
											// Without a second norm result, the label is written
											// in dim gray and the remembered name is cleared, so a
											// later norm prints a header again.
											SetValue(global::a.bm.췂춼(), global::a.bm.췥(), $"{a.bm.췂췢()}{REPLNG.strpracdoba}{a.bm.췂췸()}{춧.췾.춌()}{a.bm.췧츃()}");
											SetValue(global::a.bm.췂춼(), global::a.bm.춺췹(), System.Drawing.Color.DimGray);
											actnormnameaetr = string.Empty;
										}
									}
									System.DateTime uppindex = reportpomoci.Min(new System.DateTime[] { aetrday.AetrDODStart, normInterval.CAS_DO, normIntervalavg.CAS_DO });
									nightIntervals.Clear();
									double busy, night, nightindustrial;
									// A usable main norm gives sums from its own items and a
									// break-adjusted sumbyrow. Otherwise the raw ridicIV.Aetr
									// items are summed, sumbyrow is 0 and the value is marked red.
									if (normres != null && normres.Norma.Name != global::a.bm.췰춮()) {
										// busy, night and nightindustrial are each the sum over
										// [index, uppindex) of items matching one activity key.
										busy = normres.Items.Sum(index, uppindex, [global::a.bm.췧춟()], global::a.bm.췧춚());
										night = normres.Items.Sum(index, uppindex, [global::a.bm.췧췯()], global::a.bm.췧춚());
										nightindustrial = normres.Items.Sum(index, uppindex, [global::a.bm.췧출()], global::a.bm.췧춚());
										sumbyrow = normres.BePrestavky.SumBezDOD(index, uppindex);
										// When the second norm is usable, the night intervals come
										// from its NocniSmeny and GetDuty receives three values.
										// Otherwise the whole row counts as one interval, GetDuty
										// receives four values and the cell is dimmed.
										if (normresavg != null && normresavg.Norma.Name != global::a.bm.췰췚()) {
											nightIntervals = rXXX.GetNightInterval(index, uppindex, normresavg.NocniSmeny.Items);
											var min1 = rXXX.GetIntervalsSum(normresavg, index, uppindex, [global::a.bm.췧췯()], nightIntervals);
											var min2 = rXXX.GetIntervalsSum(normres, index, uppindex, [global::a.bm.췧출()], nightIntervals);
											var min3 = bbReport.GetBP(normres, nightIntervals);
											bbReport.GetDuty(ref min, min1, min2, min3);
										} else {
											nightIntervals = new lornerex.Welmerio.AetrIII.Libs.AetrIntervals(index, uppindex);
											var min0 = rXXX.GetIntervalsSum(normres, index, uppindex, [global::a.bm.췧춟()], nightIntervals);
											var min1 = rXXX.GetIntervalsSum(normres, index, uppindex, [global::a.bm.췧췯()], nightIntervals);
											var min2 = rXXX.GetIntervalsSum(normres, index, uppindex, [global::a.bm.췧출()], nightIntervals);
											var min3 = bbReport.GetBP(normres, nightIntervals);
											coloraetrnigth = System.Drawing.Color.DimGray;
											bbReport.GetDuty(ref min, min0, min1, min2, min3);
										}
									} else {
										busy = ridicIV.Aetr.Items.Sum(index, uppindex, [global::a.bm.췧춟()], global::a.bm.췧춚());
										night = ridicIV.Aetr.Items.Sum(index, uppindex, [global::a.bm.췧췯()], global::a.bm.췧춚());
										nightindustrial = ridicIV.Aetr.Items.Sum(index, uppindex, [global::a.bm.췧출()], global::a.bm.췧춚());
										color = System.Drawing.Color.Red;
										sumbyrow = 0;
										if (normresavg != null && normresavg.Norma.Name != global::a.bm.췰췚()) {
											nightIntervals = rXXX.GetNightInterval(index, uppindex, normresavg.NocniSmeny.Items);
											var min1 = rXXX.GetIntervalsSum(normresavg, index, uppindex, [global::a.bm.췧췯()], nightIntervals);
											var min2 = rXXX.GetIntervalsSum(ridicIV, index, uppindex, [global::a.bm.췧출()], nightIntervals);
											var min3 = 0d;
											bbReport.GetDuty(ref min, min1, min2, min3);
										} else {
											coloraetrnigth = System.Drawing.Color.DimGray;
											nightIntervals = new lornerex.Welmerio.AetrIII.Libs.AetrIntervals(index, uppindex);
											var min0 = rXXX.GetIntervalsSum(ridicIV, index, uppindex, [global::a.bm.췧춟()], nightIntervals);
											var min1 = rXXX.GetIntervalsSum(ridicIV, index, uppindex, [global::a.bm.췧췯()], nightIntervals);
											var min2 = rXXX.GetIntervalsSum(ridicIV, index, uppindex, [global::a.bm.췧출()], nightIntervals);
											var min3 = 0d;
											bbReport.GetDuty(ref min, min0, min1, min2, min3);
										}
									}
									// sumbyPage is updated by ref from the four row values before
									// the check below, so it changes even for rows that are not
									// printed.
									bbReport.GetDuty(ref sumbyPage, busy, night, nightindustrial, sumbyrow);
									// Rows are written and totals accumulated only when some
									// activity is present; index still advances for empty
									// sub-intervals.
									if (busy + night + nightindustrial > 0) {
										AddBlock(global::a.bm.췧춎());
										SetValue(global::a.bm.췂췦(), global::a.bm.췥(), index.ToLocalTime().ToString(global::a.bm.췳()));
										SetValue(global::a.bm.췂춝(), global::a.bm.췥(), uppindex.ToLocalTime().ToString(global::a.bm.췳()));
										// Holiday and weekday are tested on the local time of the
										// row start. A Saturday holiday is first colored orange
										// and then SkyBlue, and sumbyPage goes into both the
										// holiday and the Saturday shares.
										if (ridicIV.Svatky.JeSvatek(index.ToLocalTime()))
										{
											holidayRow = sumbyPage;
											SetValue(global::a.bm.췂췦(), global::a.bm.춺췹(), System.Drawing.Color.Orange);
											SetValue(global::a.bm.췂췦(), global::a.bm.췰춢(), global::a.bm.췂춥());
											SetValue(global::a.bm.췂춝(), global::a.bm.춺췹(), System.Drawing.Color.Orange);
											SetValue(global::a.bm.췂춝(), global::a.bm.췰춢(), global::a.bm.췂춥());
										}
										// Only Saturday and Sunday feed specialRow; a weekday
										// holiday adds to sumHolidy but not to sumSpecialTotal.
										if (index.ToLocalTime().DayOfWeek == System.DayOfWeek.Saturday) {
											saturdayRow = sumbyPage;
											specialRow = sumbyPage;
											SetValue(global::a.bm.췂췦(), global::a.bm.췰춢(), global::a.bm.췂춥());
											SetValue(global::a.bm.췂춝(), global::a.bm.췰춢(), global::a.bm.췂춥());
											SetValue(global::a.bm.췂췦(), global::a.bm.춺췹(), System.Drawing.Color.SkyBlue);
											SetValue(global::a.bm.췂춝(), global::a.bm.춺췹(), System.Drawing.Color.SkyBlue);
										}
										if (index.ToLocalTime().DayOfWeek == System.DayOfWeek.Sunday) {
											sundayRow = sumbyPage;
											specialRow = sumbyPage;
											SetValue(global::a.bm.췂췦(), global::a.bm.췰춢(), global::a.bm.췂춥());
											SetValue(global::a.bm.췂춝(), global::a.bm.췰춢(), global::a.bm.췂춥());
											SetValue(global::a.bm.췂췦(), global::a.bm.춺췹(), System.Drawing.Color.SkyBlue);
											SetValue(global::a.bm.췂춝(), global::a.bm.춺췹(), System.Drawing.Color.SkyBlue);
										}
										// Every value cell, including min and sumbyPage, is
										// formatted with GetDatUnitHodMin; the totals block uses
										// GetSumUnitHodMin.
										SetValue(global::a.bm.츅춷(), global::a.bm.췥(), bbReport.GetDatUnitHodMin(busy));
										SetValue(global::a.bm.츅췡(), global::a.bm.췥(), bbReport.GetDatUnitHodMin(night));
										SetValue(global::a.bm.츅춡(), global::a.bm.췥(), bbReport.GetDatUnitHodMin(nightindustrial));
										SetValue(global::a.bm.츅춤(), global::a.bm.췥(), bbReport.GetDatUnitHodMin(sumbyrow));
										SetValue(global::a.bm.츅춤(), global::a.bm.춺췹(), color);
										SetValue(global::a.bm.췂췞(), global::a.bm.췥(), bbReport.GetDatUnitHodMin(min));
										SetValue(global::a.bm.췂췞(), global::a.bm.춺췹(), coloraetrnigth);
										SetValue(global::a.bm.췂췯(), global::a.bm.췥(), bbReport.GetDatUnitHodMin(sumbyPage));
										// The running totals add only the values of printed rows;
										// they are written in the per-driver totals block.
										sumChariot += busy;
										sumIndustrial += night;
										sumSpecial += nightindustrial;
										sumChariotSpecial += sumbyrow;
										sumNight += min;
										sumHolidy += holidayRow;
										sumSpecialTotal += specialRow;
										sumSaturday += saturdayRow;
										sumSunday += sundayRow;
										sumBusy += sumbyPage;
									}
									index = uppindex;
								}
								// This second phase emits no value rows. It keeps actnormname and
								// actnormnameaetr current, so norm changes inside this span still
								// produce headers.
								System.DateTime index1 = aetrday.AetrDODStart;
								System.DateTime normLow = rXXX.GetLowDate(aetrday.AetrEnd, casDo);
								while(index1 < normLow) {
									NormInterval normInterval = reportpomoci.FindInterval(index1, normsInterval);
									NormInterval normIntervalavg = reportpomoci.FindInterval(index1, normsIntervalAvg);
									lornerex.Welmerio.AetrIII.Core.AetrResult normres = rXXX.GetActResult(normInterval.NormKod, global::a.bm.췟춐(), ridicIV);
									lornerex.Welmerio.AetrIII.Core.AetrResult normresavg = rXXX.GetActResult(normIntervalavg.NormKod, global::a.bm.췰춇(), ridicIV);
                                    if (normres != null && actnormname != normres.Norma.Name ||
										(actnormname != string.Empty && normres == null ||
										(normresavg != null && actnormnameaetr != normresavg.Norma.Name) ||
										actnormnameaetr != string.Empty && normresavg == null)) {
										AddBlock(global::a.bm.췂춚());
										if (index1.ToLocalTime().TimeOfDay.TotalSeconds == 0)
											SetValue(global::a.bm.췖췻(), global::a.bm.췥(), index1.ToLocalTime().Date.ToShortDateString());
										else
											SetValue(global::a.bm.췖췻(), global::a.bm.췥(), index1.ToLocalTime().ToString(global::a.bm.췳()));
										if (normres != null) {
											SetValue(global::a.bm.췂츄(), global::a.bm.췥(), $"{a.bm.췂췢()}{REPLNG.strprace}{a.bm.춺춪()}{normres.Norma.Description}");
											actnormname = normres.Norma.Name;
										} else {
											SetValue(global::a.bm.췂츄(), global::a.bm.췥(), $"{a.bm.췂췢()}{REPLNG.strprace}{a.bm.췂췶()}");
											actnormname = string.Empty;
										}
										if (normresavg != null) {
											if (normresavg.NocniSmeny.Items.Count > 0) {
												SetValue(global::a.bm.췂춼(), global::a.bm.췥(), $"{a.bm.췂췢()}{REPLNG.strpracdoba}{a.bm.춺춪()}{normresavg.Norma.Description}{a.bm.췧춵()}{normresavg.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(global::a.bm.췎())}{a.bm.춫()}{normresavg.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(global::a.bm.췎())}{a.bm.췧츃()}");
											} else {
												SetValue(global::a.bm.췂춼(), global::a.bm.췥(), normresavg.Norma.Description);
											}
											actnormnameaetr = normresavg.Norma.Name;
										} else {
											SetValue(global::a.bm.췂춼(), global::a.bm.췥(), $"{a.bm.췂췢()}{REPLNG.strpracdoba}{a.bm.췂췸()}{춧.췾.춌()}{a.bm.췧츃()}");
											SetValue(global::a.bm.췂춼(), global::a.bm.춺췹(), System.Drawing.Color.DimGray);
											actnormnameaetr = string.Empty;
										}
									}
									// Steps to the earliest of normLow and both intervals' ends,
									// as the first phase does with uppindex.
									index1 = reportpomoci.Min(new System.DateTime[] { normLow, normInterval.CAS_DO, normIntervalavg.CAS_DO });
								}
							}
							// The totals block is written once per driver with days, after all of
							// that driver's days.
							AddBlock(global::a.bm.춻췕());
							SetValue(global::a.bm.췂출(), global::a.bm.췥(), global::춧.췾.췳());
							SetValue(global::a.bm.췂췁(), global::a.bm.췥(), bbReport.GetSumUnitHodMin(sumChariot));
							SetValue(global::a.bm.췂춨(), global::a.bm.췥(), bbReport.GetSumUnitHodMin(sumIndustrial));
							SetValue(global::a.bm.췂츀(), global::a.bm.췥(), bbReport.GetSumUnitHodMin(sumSpecial));
							SetValue(global::a.bm.췂췠(), global::a.bm.췥(), bbReport.GetSumUnitHodMin(sumChariotSpecial));
							SetValue(global::a.bm.췂춇(), global::a.bm.췥(), bbReport.GetSumUnitHodMin(sumNight));
							SetValue(global::a.bm.췂츂(), global::a.bm.췥(), bbReport.GetSumUnitHodMin(sumSpecialTotal));
							SetValue(global::a.bm.췂췒(), global::a.bm.췥(), bbReport.GetSumUnitHodMin(sumSaturday));
							SetValue(global::a.bm.췂춊(), global::a.bm.췥(), bbReport.GetSumUnitHodMin(sumSunday));
							SetValue(global::a.bm.췂춛(), global::a.bm.췥(), bbReport.GetSumUnitHodMin(sumHolidy));
							SetValue(global::a.bm.췂춾(), global::a.bm.췥(), bbReport.GetSumUnitHodMin(sumBusy));
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns an image only for the one name the template asks for; any other name gives null.
		/// </summary>
		public override System.Drawing.Image GetImage(string name) {
			if (name == global::a.bm.춺춭()) {
				return global::춧.춌.췽();
			}
			return null;
		}
		/// <summary>
		/// Handlers are chosen by the name of the clicked item. XSet and XHelp can set skipUpdate
		/// through ref to skip the re-render; the XText handlers have no such flag, so their clicks
		/// always re-render.
		/// </summary>
		public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams) {
			if (item.Name == global::a.bm.춺춏()) {
				rXXX.XText(appInfo, item.Name);
			}
			if (item.Name == global::a.bm.춺춙()) {
				rXXX.XSet(new[] { global::a.bm.춫췵(), global::a.bm.춫춹(), global::a.bm.춫춘(), global::a.bm.춫췫() }, ref skipUpdate);
			}
			if (item.Name == global::a.bm.춘췬()) {
				rXXX.XText(appInfo, item.Name);
			}
			if (item.Name == global::a.bm.췂춦()) {
				rXXX.XHelp(global::a.bm.췥춾(), ref skipUpdate);
			}
			if (item.Name == global::a.bm.췂췂()) {
				rXXX.XHelp(global::a.bm.췥춛(), ref skipUpdate);
			}
			if (!skipUpdate)
				UpdateReport();
			else
				skipUpdate = false;
		}
	}
}
