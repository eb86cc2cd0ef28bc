/*
 * Builds a printed report of one driver's activities over a check interval, from the parameters
 * passed to MakeReport. MakeReport loads the user and the vehicle data blocks, then UpdateReport
 * runs DoUpdateReport to rebuild the whole document. The rebuild writes header values and merges
 * vehicle insertion and removal events from data blocks and card blocks into odoItems. For each
 * rule interval it then emits activity rows, with rule headers, day headers, documents, odometer
 * events and optional messages placed between them, and it ends with a daily chart.
 * ActiveItemClicked changes options or user texts on a click and rebuilds unless a helper marks
 * the click handled. Options live in kontrolaRidici.Params, keyed by ReportID plus a suffix, so
 * they survive each rebuild.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Design;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report over one driver within one check; state in the fields below is reused across
    /// rebuilds, so DoUpdateReport resets what would otherwise accumulate.
    /// </summary>
    public class r907AKT : milaBexReport
	{
		private bbDBAppInfo appInfo;
		/// <summary>
		/// Shared wait form: DoUpdateReport calls StornoEnable on it at the start, and UpdateReport
		/// hides it after every rebuild.
		/// </summary>
		private TG_WAIT waitForm = new TG_WAIT();

		private bbKONTROLA kontrola;
		private bbKONTROLARIDICI kontrolaRidici;
		/// <summary>
		/// MakeReport assigns the same DataDriver value to both dataRidic and dataDriver; dataRidic
		/// feeds the rows and dataDriver feeds the final chart.
		/// </summary>
		private bbDataIVRidic dataRidic;
		/// <summary>
		/// Filled only on the last row of an activity when the matching option is on, printed below
		/// that row, then cleared.
		/// </summary>
		private List<AetrMessage> messages = new List<AetrMessage>();
		private List<AetrMessage> extendedMessages = new List<AetrMessage>();
		private bbKONTROLAUZIVATEL user;
        private bbDataIVRidic dataDriver = new bbDataIVRidic();
        /// <summary>
        /// Set through ref by the r9XX and rXXX helpers; DoUpdateReport reacts to it by calling
        /// UpdateUser before rendering.
        /// </summary>
        private bool userChanged;
		/// <summary>
		/// Set through ref by XSet or XHelp in ActiveItemClicked; when true the click skips the
		/// rebuild and the flag is reset.
		/// </summary>
		private bool handled;
		/// <summary>
		/// Insertion and removal events from vehicle data blocks and card blocks; cleared at the
		/// start of every rebuild and sorted before use.
		/// </summary>
		private List<OdoItem> odoItems = new List<OdoItem>();
		private bbDATABLOCK[] datablocks;
		/// <summary>
		/// Vehicle written into each activity row; emptied by a removal event and set by an
		/// insertion event.
		/// </summary>
		private string currentCar = string.Empty;

        /// <summary>
        /// Chosen from the report params on each rebuild and passed to every DateFinal call, so all
        /// printed times follow one mode.
        /// </summary>
        protected bool utc = false;
        private bool showMessages = false;
        private bool showExtendedMessages = false;
        /// <summary>
        /// Leaves Template unset; MakeReport loads it before anything is rendered.
        /// </summary>
        public r907AKT()
        {
        }

        /// <summary>
        /// Loads the template at once; MakeReport loads it again before rendering.
        /// </summary>
        public r907AKT(bbLng lng)
		{
			LoadTemplate();
		}
		/// <summary>
		/// Loading replaces Template with a fresh copy from the embedded resource, then localizes
		/// it for this report type.
		/// </summary>
		private void LoadTemplate()
		{
			Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧췷());
			Template.Localize(GetType());
		}
		/// <summary>
		/// Also the prefix of every option key read from or written to kontrolaRidici.Params.
		/// </summary>
		public override string ReportID
		{
			get
			{
				return a.bm.춽춾();
			}
		}
		public override string ReportName
		{
			get
			{
				return REPLNG.str907aktivityridice;
				
			}
		}
		public override string ReportDescription
		{
			get
			{
				return a.bm.췧춚();
			}
		}
		public override milaBexReportGroupInfo ReportGroup
		{
			get
			{
				return new grpOther();
			}
		}
		public override string[] WorkGroups
		{
			get
			{
				return new string[] { a.bm.췉춰() };
			}
		}
		public override Image ReportIcon
		{
			get
			{
				return global::춧.춌.춆();
			}
		}
		/// <summary>
		/// MakeReport reads exactly these four values from the params it gets.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[]
				{
					milaBexReportParams.ReportParamType.AppInfo,
					milaBexReportParams.ReportParamType.Kontrola,
					milaBexReportParams.ReportParamType.KontrolaRidici,
					milaBexReportParams.ReportParamType.DataRidic
				};
			}
		}
		/// <summary>
		/// Stores the parameters, loads data, runs one-time text setup, then renders; it must run
		/// before UpdateReport, which relies on the fields set here.
		/// </summary>
		public override void MakeReport(milaBexReportParams reportparams)
		{
			this.appInfo = reportparams.Info;
			this.kontrola = reportparams.Kontrola;
			this.kontrolaRidici = reportparams.KontrolaRidici;
            this.dataDriver = reportparams.DataDriver;

            dataRidic = reportparams.DataDriver;


			// One commander serves both loads and is disposed before rendering starts.
			using (bbDBCommander bbDBCommander = this.appInfo.Database.CreateCommander())
			{
				this.user = r9XX.LoadUser(bbDBCommander, this.kontrola);
				this.datablocks = bbDATABLOCK.LoadRidic(bbDBCommander, this.kontrolaRidici.CAS_OD, this.kontrolaRidici.CAS_DO, this.kontrolaRidici.ID_RIDICI, this.kontrola.ID_KONTROLA, new string[]
				{
					a.bm.췧(),
					a.bm.췝췇()
				});
			}
			// An empty marker option means this check has not been initialised yet; the text setup
			// then runs, and writing the marker keeps it from running again.
			if (this.kontrolaRidici.Params.GetString(this.ReportID + a.bm.춲췦()) == string.Empty)
			{
				r9XX.FirstInitText(this.appInfo, this.kontrola, this.user, new string[]
				{
					a.bm.췗춦(),
					a.bm.췰축()
				}, ref this.userChanged);
				this.kontrolaRidici.Params.SetString(this.ReportID + a.bm.춲췦(), a.bm.춐());
			}
			// Reloading the template discards any previous document layout before the rebuild.
			this.LoadTemplate();
			this.UpdateReport();
		}
		/// <summary>
		/// The finally block hides the wait form even when the rebuild throws.
		/// </summary>
		public void UpdateReport()
		{
            try
			{
				this.DoUpdateReport();
			}
			finally
			{
				this.waitForm.Hide();
			}
		}

		/// <summary>
		/// Rebuilds the document from scratch in a fixed order: header, options, odometer events,
		/// rule and day headers, activity rows, chart.
		/// </summary>
		public void DoUpdateReport()
		{
			rXXX.TestExpiredGroup(this);
			this.waitForm.StornoEnable();
			// Without this clear, each rebuild would append the same events again.
			this.odoItems.Clear();
			if (this.userChanged)
			{
				r9XX.UpdateUser(this.appInfo, ref this.user, ref this.userChanged);
			}
			// The page is emptied so blocks are added to a blank document.
			base.Pages.ClearDocument();
			base.AddBlock(a.bm.춺춹());

			// UTC mode is on only when the stored option equals the same fixed value that the
			// marker uses; any other value, including empty, means local time.
			if (this.kontrolaRidici.Params.GetString(this.ReportID + a.bm.춫춲()) == a.bm.춐())
			{
				this.utc = true;
				SetValue(a.bm.췖춷(), a.bm.췥(), REPLNG.strUTCtime);
			}
			else
			{
				this.utc = false;
                SetValue(a.bm.췖춷(), a.bm.췥(), REPLNG.strLOCALtime);
            }


			SetValue(a.bm.췗췁(), a.bm.췥(), this.kontrola.CJ);
			r9XX.UserSet(this, this.user);
			r9XX.SetValue(this, this.user, a.bm.췰축());
			SetValue(a.bm.췏(), a.bm.췥(), this.kontrola.FRM_NAZEV);
			SetValue(a.bm.축(), a.bm.췥(), this.kontrolaRidici.STR_RIDIC);
			SetValue(a.bm.췖췑(), a.bm.췥(), this.kontrolaRidici.CISLOKARTY);
            // The interval is shown in the same time mode used for all rows.
            Fmt.SetReportInterval(this, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO, this.utc);
            base.AddBlock(a.bm.췝춴());
			// The two message options follow the same rule as the UTC option and also set their
			// checkbox items in the header.
			if (this.kontrolaRidici.Params.GetString(this.ReportID + a.bm.춺춧()) == a.bm.춐())
			{
				this.showMessages = true;
				SetValue(a.bm.췷췉(), a.bm.췥(), a.bm.춐());
			}
			else
			{
				this.showMessages = false;
				SetValue(a.bm.췷췉(), a.bm.췥(), string.Empty);
			}
			if (this.kontrolaRidici.Params.GetString(this.ReportID + a.bm.췗춝()) == a.bm.춐())
			{
				this.showExtendedMessages = true;
				SetValue(a.bm.췷췻(), a.bm.췥(), a.bm.춐());
			}
			else
			{
				this.showExtendedMessages = false;
				SetValue(a.bm.췷췻(), a.bm.췥(), string.Empty);
			}


            // Every vehicle data block yields two events, an insertion at its start with TACHSTART
            // and a removal at its end with TACHKONEC, both tagged with the data-block source.
            bbDATABLOCK[] blocks = this.datablocks;
            for (int i = 0; i < blocks.Length; i++)
			{
				bbDATABLOCK bbDATABLOCK = blocks[i];
                odoItems.Add(new OdoItem(bbDATABLOCK.TACHSTART, bbDATABLOCK.STR_VOZIDLO, bbDATABLOCK.CAS_OD, a.bm.췑춏(), a.bm.췳츂()));
                odoItems.Add(new OdoItem(bbDATABLOCK.TACHKONEC, bbDATABLOCK.STR_VOZIDLO, bbDATABLOCK.CAS_DO, a.bm.췑춏(), a.bm.췝췱()));
                
            }
            base.AddBlock(a.bm.췂췮());
			rXXX.FootService(this, this.appInfo);
			List<bbDigitachImportII> list = new List<bbDigitachImportII>();
			List<bbDataIVDatablockII> cardBlocks = new List<bbDataIVDatablockII>();
			// Card blocks are kept only if they overlap the check interval, had the card inserted,
			// and are not yet in cardBlocks. The FindItem test stops the repeated pass per readout from
			// adding duplicates. With no card readouts, cardBlocks stays empty.
			foreach (bbDataIVImport current in this.dataRidic.VycteniKaret.Items)
			{
				list.Add(current.GetImport());
			}
			foreach (bbDigitachImportII import in list)
			{
				foreach (bbDataIVDatablockII block in this.dataRidic.DatablocksII.Sloucene)
				{
					if (block.CAS_OD < this.kontrolaRidici.CAS_DO && block.CAS_DO > this.kontrolaRidici.CAS_OD && block.KartaVlozena && rXXX.FindItem(block, cardBlocks) == null)
					{
						cardBlocks.Add(block);
					}
				}
			}
			// Both lists are sorted so the pairing below walks card blocks in order.
			this.odoItems.Sort();
			cardBlocks.Sort();
			// odoItem carries the previous card block's end (vehicle, TACHEND, CAS_DO) and stays
			// with a null Type until the first block. Example: block A of car X from 8:00 to 10:00
			// with odometer 100 to 150, then block B of car X starting at 10:00 with TACHSTART
			// 150. A adds an insertion at 8:00 with 100; B matches the carried end, so a single
			// event of a third type is added at 10:00 instead of a removal plus an insertion.
			OdoItem odoItem = new OdoItem();
            foreach (bbDataIVDatablockII datablock in cardBlocks)
            {
                if (odoItem.Type != null)
                {
                    if (odoItem.Car == datablock.STR_Vozidlo && odoItem.Odo == datablock.TACHSTART && odoItem.Time == datablock.CAS_OD)
                    {
                        odoItems.Add(new OdoItem(odoItem.Odo, odoItem.Car, datablock.CAS_OD, a.bm.춧(), a.bm.췊췲()));
                    }
                    else
                    {
                        // The vehicle, odometer or time did not continue, so the previous block's
                        // removal and this block's insertion are both recorded.
                        odoItems.Add(new OdoItem(odoItem.Odo, odoItem.Car, odoItem.Time, a.bm.춧(), odoItem.Type));
                        odoItems.Add(new OdoItem(datablock.TACHSTART, datablock.STR_Vozidlo, datablock.CAS_OD, a.bm.춧(), a.bm.췳츂()));
                    }
                }
                else
                {
                    odoItems.Add(new OdoItem(datablock.TACHSTART, datablock.STR_Vozidlo, datablock.CAS_OD, a.bm.춧(), a.bm.췳츂()));
                }
                odoItem.Car = datablock.STR_Vozidlo;
                odoItem.Odo = datablock.TACHEND;
                odoItem.Source = a.bm.춧();
                odoItem.Time = datablock.CAS_DO;
                odoItem.Type = a.bm.췝췱();
            }
            // Closes the last card block with its removal; with no card blocks nothing is added.
            if (odoItem.Type != null)
            {
                odoItems.Add(new OdoItem(odoItem.Odo, odoItem.Car, odoItem.Time, a.bm.춧(), odoItem.Type));
            }
            // Sorted again because the card-block events were appended after the earlier sort.
            odoItems.Sort();
			List<NormInterval> intervals = rXXX.GetNormInterval(this.kontrolaRidici.CAS_OD, this.kontrolaRidici.CAS_DO, this.dataRidic, a.bm.췟춐());
			// Finds the latest rule change in the named group that is strictly before the check
			// start. Example: changes on days 1, 10 and 20 with the check starting on day 15 give
			// day 10; if no change is earlier, CAS_OD stays MinValue and no opening rule block is
			// printed.
			NormInterval startNorm = new NormInterval(DateTime.MinValue, this.kontrolaRidici.CAS_OD, string.Empty);
			foreach (AetrNormySkupina normGroup in this.dataRidic.Aetr.NormyRidice.Groups)
			{
				if (normGroup.Group.Name == a.bm.췟춐())
				{
					foreach (AetrNormySkupinaZmena change in normGroup.NormyMerged.Items)
					{
						if (change.Cas < this.kontrolaRidici.CAS_OD && change.Cas > startNorm.CAS_OD)
						{
							startNorm.CAS_OD = change.Cas;
							startNorm.NormKod = change.Norma.Name;
							startNorm.GROUP = change.Norma.Description;
						}
					}
				}
			}
			string lastNorm = string.Empty;
			DateTime t = this.kontrolaRidici.CAS_OD;
			if (startNorm.CAS_OD != DateTime.MinValue)
			{
				base.AddBlock(a.bm.췎춆());
				SetValue(a.bm.춺췦(), a.bm.췥(), Fmt.DayName(rXXX.DateFinal(startNorm.CAS_OD, this.utc).DayOfWeek).ToString());
				SetValue(a.bm.췖췻(), a.bm.췥(), rXXX.DateFinal(startNorm.CAS_OD, this.utc).ToString());
				SetValue(a.bm.췎춆(), a.bm.췥(), startNorm.GROUP);
				// lastNorm remembers the rule last printed. The loop below adds a rule block only when
				// an interval's NormKod differs from it.
				lastNorm = startNorm.GROUP;
			}
			// When the earliest odometer event precedes the check, it is printed greyed in DimGray
			// as the state the check starts in, and currentCar is set from it.
			if (this.odoItems.Count > 0 && this.odoItems[0].Time < this.kontrolaRidici.CAS_OD)
			{
				if (this.odoItems[0].Type == a.bm.췳츂())
				{
					base.AddBlock(a.bm.췷춠());
					this.currentCar = this.odoItems[0].Car;
					if (this.odoItems[0].Source == a.bm.췑춏())
					{
						SetValue(a.bm.췧췔(), a.bm.췥(), a.bm.췷춏());
					}
					else
					{
						SetValue(a.bm.췧췔(), a.bm.췥(), a.bm.췷춱());
					}
				}
				if (this.odoItems[0].Type == a.bm.췝췱())
				{
					base.AddBlock(a.bm.췷춠());
					currentCar = string.Empty;
					if (odoItems[0].Source == a.bm.췑춏())
					{
						SetValue(a.bm.췧췔(), a.bm.췥(), a.bm.췷췕());
					}
					else
					{
						SetValue(a.bm.췧췔(), a.bm.췥(), a.bm.췷췵());
					}
				}
				SetValue(a.bm.췺(), a.bm.췥(), rXXX.DateFinal(this.odoItems[0].Time, this.utc).ToString());
				SetValue(a.bm.췰췢(), a.bm.췥(), this.odoItems[0].Car);
				SetValue(a.bm.춌춽(), a.bm.췥(), this.odoItems[0].Odo.ToString() + a.bm.췰췽());
				SetValue(a.bm.췺(), a.bm.춺췹(), Color.DimGray);
			}
			// t tracks the day of the last day header; this first header is for the check start.
			base.AddBlock(a.bm.춺췋());
			SetValue(a.bm.춺췦(), a.bm.췥(), Fmt.DayName(rXXX.DateFinal(this.kontrolaRidici.CAS_OD, this.utc).DayOfWeek).ToString());
			SetValue(a.bm.췖췻(), a.bm.췥(), rXXX.DateFinal(this.kontrolaRidici.CAS_OD, this.utc).ToShortDateString());
			// With no prior insertion, the vehicle comes from the card block found by GetRZ at the
			// check start.
			if (this.currentCar == string.Empty)
			{
				this.currentCar = rXXX.GetRZ(cardBlocks, this.kontrolaRidici.CAS_OD);
			}
			// Intervals without an activity result from GetActResult are skipped, and so are their
			// rows.
			foreach (NormInterval interval in intervals)
			{
				bool useAttributeDescription = false;
				// When the code contains the fixed marker, the rule header shows the first
				// attribute's description instead of the rule's own.
				if (interval.NormKod.Contains(a.bm.췜()))
				{
					useAttributeDescription = true;
				}
				AetrResult actResult = rXXX.GetActResult(interval.NormKod, a.bm.췟춐(), this.dataRidic);
				if (actResult != null)
				{
					// A rule block is printed only when the code changes, so consecutive intervals
					// under the same rule share one header.
					if (lastNorm != interval.NormKod)
					{
						base.AddBlock(a.bm.췎춆());
						SetValue(a.bm.춺췦(), a.bm.췥(), Fmt.DayName(rXXX.DateFinal(interval.CAS_OD, this.utc).DayOfWeek).ToString());
						SetValue(a.bm.췖췻(), a.bm.췥(), rXXX.DateFinal(interval.CAS_OD, this.utc).ToShortDateString() + a.bm.췧춾() + rXXX.DateFinal(interval.CAS_OD, this.utc).ToShortTimeString());
						if (useAttributeDescription)
						{
							SetValue(a.bm.췎춆(), a.bm.췥(), actResult.Norma.Attributes[0].Description);
						}
						else
						{
							SetValue(a.bm.췎춆(), a.bm.췥(), actResult.Norma.Description);
						}
						lastNorm = interval.NormKod;
					}
					// resultItems are the activities to print; fullItems come from ItemsFull and
					// fill the second column.
					List<AetrItem> resultItems = rXXX.GetItem(interval.CAS_OD, interval.CAS_DO, actResult.Items);
					List<AetrItem> fullItems = rXXX.GetItem(interval.CAS_OD, interval.CAS_DO, this.dataRidic.Aetr.ItemsFull);
					bool noFullItem = false;
					DateTime dateTime = DateTime.MinValue;
					DateTime activityEnd = DateTime.MinValue;
					bool cardRemoved = false;
					foreach (AetrItem resultItem in resultItems)
					{
						// An activity that starts before or ends after the interval is clipped
						// through GetHighDate and GetLowDate against the interval bounds before
						// rows are cut.
						if (resultItem.Time < interval.CAS_OD)
						{
							dateTime = rXXX.GetHighDate(resultItem.Time, interval.CAS_OD);
						}
						else
						{
							dateTime = resultItem.Time;
						}
                        if (resultItem.TimeEnd > interval.CAS_DO)
                        {
                            activityEnd = rXXX.GetLowDate(interval.CAS_DO, resultItem.TimeEnd);
                        }
                        else
                        {
                            activityEnd = resultItem.TimeEnd;
                        }
						// Each pass prints one row from dateTime to lowDate and then moves
						// dateTime to lowDate; the row end is narrowed in turn by the full item's
						// end, a nearby document and the next odometer event.
						while (dateTime < activityEnd)
						{
							// noFullItem marks that no full item covers this moment. The activity then
							// stands in for aetrItem, and the second column gets placeholders
							// instead of its own times.
							AetrItem aetrItem = rXXX.FindItem(dateTime, fullItems);
							if (aetrItem == null)
							{
								aetrItem = resultItem;
								noFullItem = true;
							}
							else
							{
								noFullItem = false;
							}
							DateTime lowDate = rXXX.GetLowDate(activityEnd, aetrItem.TimeEnd);
							// Documents from FindDoklads that began before this moment are printed
							// first, ahead of removals, the day header and insertions; those
							// starting exactly now are printed after insertions.
							List<bbDOKLAD> doklady = rXXX.FindDoklads(dateTime, this.dataRidic.Doklady.Items);
							if (doklady.Count > 0)
							{
								foreach (bbDOKLAD doklad in doklady)
								{
									if (doklad.CAS_OD < dateTime)
									{
										base.AddBlock(a.bm.췝췏());
										SetValue(a.bm.췝축(), a.bm.췥(), rXXX.DateFinal(doklad.CAS_OD, this.utc).ToString());
										SetValue(a.bm.췧췔(), a.bm.췥(), doklad.TYP_STR);
										SetValue(a.bm.췖췬(), a.bm.췥(), rXXX.DateFinal(doklad.CAS_DO, this.utc).ToString());
									}
								}
							}
							List<OdoItem> odoItemsAtTime = rXXX.FindItemsByTime(this.odoItems, dateTime);
							
							if (odoItemsAtTime.Count > 0)
							{

								foreach (OdoItem odoEvent in odoItemsAtTime)
								{
									// A removal clears the current vehicle and sets cardRemoved, so
									// following rows show the second column as unknown until an
									// insertion.
									if (odoEvent.Type == a.bm.췝췱() )
                                    {
										
										base.AddBlock(a.bm.췷춠());
                                        SetValue(a.bm.췺(), a.bm.췥(), rXXX.DateFinal(odoEvent.Time, this.utc).ToString());
                                        SetValue(a.bm.췰췢(), a.bm.췥(), odoEvent.Car);
                                        SetValue(a.bm.춌춽(), a.bm.췥(), odoEvent.Odo.ToString() + a.bm.췰췽());
                                        currentCar = string.Empty;
                                        cardRemoved = true;
                                        if (odoEvent.Source == a.bm.췑춏())
                                        {
                                            SetValue(a.bm.췧췔(), a.bm.췥(), REPLNG.vyjmutikolecka);
                                        }
                                        else
                                        {
                                            SetValue(a.bm.췧췔(), a.bm.췥(), REPLNG.vyjmutikarty);
                                        }
                                    }
								}
							}
							// Only the day of year is compared; when it differs from t's, a day
							// header is added and t moves on.
							if (rXXX.DateFinal(dateTime, this.utc).DayOfYear != rXXX.DateFinal(t, this.utc).DayOfYear)
							{
								base.AddBlock(a.bm.춺췋());
                                SetValue(a.bm.춺췦(), a.bm.췥(), Fmt.DayName(rXXX.DateFinal(dateTime, this.utc).DayOfWeek).ToString());
								SetValue(a.bm.췖췻(), a.bm.췥(), rXXX.DateFinal(dateTime, this.utc).ToShortDateString());
								t = dateTime;
							}
							if (odoItemsAtTime.Count > 0)
							{
								foreach (OdoItem odoEvent in odoItemsAtTime)
								{
                                    if (odoEvent.Type == a.bm.췳츂() )
                                    {
										base.AddBlock(a.bm.췷춠());
                                        SetValue(a.bm.췺(), a.bm.췥(), rXXX.DateFinal(odoEvent.Time, this.utc).ToString());
                                        SetValue(a.bm.춌춽(), a.bm.췥(), odoEvent.Odo.ToString() + a.bm.췰췽());
                                        SetValue(a.bm.췰췢(), a.bm.췥(), odoEvent.Car);
                                        currentCar = odoEvent.Car;
                                        cardRemoved = false;
                                        if (odoEvent.Source == a.bm.췑춏())
                                        {
                                            SetValue(a.bm.췧췔(), a.bm.췥(), REPLNG.vlozenikolecka);
                                        }
                                        else
                                        {
                                            SetValue(a.bm.췧췔(), a.bm.췥(), REPLNG.vlozenikarty);
                                        }
                                    }
								}
							}
							if (doklady.Count > 0)
							{
								foreach (bbDOKLAD doklad in doklady)
								{
									// A document whose start equals its end gets its own block
									// type; otherwise the ranged block is used.
									if (doklad.CAS_OD == dateTime)
									{
										if (doklad.CAS_OD == doklad.CAS_DO)
										{
											base.AddBlock(a.bm.췰췰());
										}
										else
										{
											base.AddBlock(a.bm.췝췔());
										}
										SetValue(a.bm.췝축(), a.bm.췥(), rXXX.DateFinal(doklad.CAS_OD, this.utc).ToString());
										SetValue(a.bm.췧췔(), a.bm.췥(), doklad.TYP_STR);
										SetValue(a.bm.췖췬(), a.bm.췥(), rXXX.DateFinal(doklad.CAS_DO, this.utc).ToString());
									}
								}
							}
							// Both candidates start at lowDate, and each is replaced only by a
							// document bound strictly inside the row. Example: row 8:00 to 9:00
							// with a document from 8:30 to 11:00 gives 8:30 and 9:00, because
							// 11:00 is outside; GetLowDate then decides the row end.
							bbDOKLAD nearDoklad = rXXX.GetNearDoklad(dateTime, lowDate, this.dataRidic.Doklady.Items);
							if (nearDoklad != null)
							{
								DateTime startCandidate = lowDate;
								DateTime endCandidate = lowDate;
								if (nearDoklad.CAS_OD > dateTime && nearDoklad.CAS_OD < lowDate)
								{
									startCandidate = nearDoklad.CAS_OD;
								}
								if (nearDoklad.CAS_DO > dateTime && nearDoklad.CAS_DO < lowDate)
								{
									endCandidate = nearDoklad.CAS_DO;
								}
								lowDate = rXXX.GetLowDate(startCandidate, endCandidate);
							}
							// The next odometer event after dateTime also bounds the row end, so
							// insertions and removals print at their own moment.
							OdoItem nextOdo = rXXX.FindNextItem(this.odoItems, dateTime);
							if (nextOdo != null)
							{
								lowDate = rXXX.GetLowDate(lowDate, nextOdo.Time);
							}
							// The six time cells get a filler value first and are overwritten only
							// where this row starts or ends an activity or full item.
							base.AddBlock(a.bm.춍());
							SetValue(a.bm.췖췈(), a.bm.췥(), this.currentCar);
							SetValue(a.bm.췝춽(), a.bm.췥(), a.bm.췖췣());
							SetValue(a.bm.췝췭(), a.bm.췥(), a.bm.췖췣());
							SetValue(a.bm.췝춶(), a.bm.췥(), a.bm.췖췣());
							SetValue(a.bm.췝춣(), a.bm.췥(), a.bm.췖췣());
							SetValue(a.bm.췝춤(), a.bm.췥(), a.bm.췖췣());
							SetValue(a.bm.췝춆(), a.bm.췥(), a.bm.췖췣());
							SetValue(a.bm.췝춡(), a.bm.췥(), Fmt.TypCinnosti(resultItem.Typ));
							SetValue(a.bm.췝췽(), a.bm.췖춉(), resultItem.Typ);
							SetValue(a.bm.췝췡(), a.bm.췖춉(), Fmt.GetIconcrew(resultItem.Osadka));
							SetValue(a.bm.췝췄(), a.bm.췥(), Fmt.TypCinnosti(resultItem.Typ));
							SetValue(a.bm.췝췄(), a.bm.춺췫(), Colors.ActivityToColor(resultItem.Typ));
							// For the matched activity type, when dateTime falls in the result's
							// TODS intervals, the state cell is recoloured CornflowerBlue and
							// shows REPLNG.TOD.
							if (resultItem.Typ == a.bm.췓췦() && actResult.TODS.InsideIntervals(dateTime))
							{
								SetValue(a.bm.췝췄(), a.bm.춺췫(), Color.CornflowerBlue);
								SetValue(a.bm.췝췄(), a.bm.췥(), REPLNG.TOD);
							}
							// The second column is filled only when a full item covers this
							// moment; a manual item swaps its icon, and an unknown item or a
							// removed card shows UNK.
							if (!noFullItem)
							{
								SetValue(a.bm.췝춷(), a.bm.췖춉(), aetrItem.Typ);
								SetValue(a.bm.췝췹(), a.bm.췖춉(), Fmt.GetIconcrew(aetrItem.Osadka));
								SetValue(a.bm.췝춖(), a.bm.췥(), Fmt.TypCinnosti(aetrItem.Typ));
								if (aetrItem.Manual)
								{
									SetValue(a.bm.췝췹(), a.bm.췖춉(), a.bm.췝췟());
								}
								if (aetrItem.Unknown || cardRemoved)
								{
									SetValue(a.bm.췝춷(), a.bm.췖춉(), a.bm.췓춢());
									SetValue(a.bm.췝춖(), a.bm.췥(), REPLNG.UNK);
								}
							}
							// Start times appear only on the row that begins the activity or full
							// item, so an activity split over several rows shows its start once.
							if (dateTime == resultItem.Time)
							{
								SetValue(a.bm.췝춽(), a.bm.췥(), rXXX.DateFinal(resultItem.Time, this.utc).ToString(a.bm.췎()));
							}
							if (dateTime == aetrItem.Time && !noFullItem)
							{
								SetValue(a.bm.췝춣(), a.bm.췥(), rXXX.DateFinal(aetrItem.Time, this.utc).ToString(a.bm.췎()));
							}
							// End time and length appear only on the row that ends the activity;
							// the messages for the whole activity are fetched here too.
							if (lowDate == resultItem.TimeEnd)
							{
								SetValue(a.bm.췝췭(), a.bm.췥(), rXXX.DateFinal(resultItem.TimeEnd, this.utc).ToString(a.bm.췎()));
								SetValue(a.bm.췝춶(), a.bm.췥(), resultItem.TimeLength.ToString());
                                if (this.showMessages)
                                {
                                    this.messages = r9XX.GetMessages(actResult.Messages.GetMessages(resultItem.Time, resultItem.TimeEnd), AetrMessage.AetrMessageType.MSG);
                                }
                                if (this.showExtendedMessages)
                                {
                                    this.extendedMessages = r9XX.GetMessages(actResult.Messages.GetMessages(resultItem.Time, resultItem.TimeEnd), AetrMessage.AetrMessageType.ROZSIRIT);
                                }
                            }
							// With no full item, the second column's start, end and length cells
							// get a second filler value.
							if (lowDate == aetrItem.TimeEnd && !noFullItem)
							{
								SetValue(a.bm.췝춤(), a.bm.췥(), rXXX.DateFinal(aetrItem.TimeEnd, this.utc).ToString(a.bm.췎()));
								SetValue(a.bm.췝춆(), a.bm.췥(), aetrItem.TimeLength.ToString());
							}
							else if (noFullItem)
							{
								SetValue(a.bm.췝춣(), a.bm.췥(), a.bm.췎출());
								SetValue(a.bm.췝춤(), a.bm.췥(), a.bm.췎출());
								SetValue(a.bm.췝춆(), a.bm.췥(), a.bm.췎출());
							}
							// Messages are printed under the last row of their activity and then
							// cleared so later rows don't repeat them.
							if (this.extendedMessages.Count > 0)
							{
								foreach (AetrMessage extendedMessage in this.extendedMessages)
								{
									base.AddBlock(a.bm.췗춝());
									SetValue(a.bm.췝췑(), a.bm.췥(), string.Concat(new string[]
									{
										extendedMessage.Text,
										a.bm.췍(),
										extendedMessage.Zakon,
										a.bm.췧춵(),
										rXXX.DateFinal(extendedMessage.CAS_OD, this.utc).ToShortDateString(),
										a.bm.췧춾(),
										rXXX.DateFinal(extendedMessage.CAS_OD, this.utc).ToShortTimeString(),
										a.bm.춫(),
										rXXX.DateFinal(extendedMessage.CAS_DO, this.utc).ToShortDateString(),
										a.bm.췧춾(),
										rXXX.DateFinal(extendedMessage.CAS_DO, this.utc).ToShortTimeString(),
										a.bm.췜춺()
									}));
								}
								this.extendedMessages.Clear();
							}
							if (this.messages.Count > 0)
							{
								foreach (AetrMessage message in this.messages)
								{
									base.AddBlock(a.bm.춺춧());
									SetValue(a.bm.췝췑(), a.bm.췥(), string.Concat(new string[]
									{
										message.Text,
										a.bm.췍(),
										message.Zakon,
										a.bm.췧춵(),
										rXXX.DateFinal(message.CAS_OD, this.utc).ToShortDateString(),
										a.bm.췧춾(),
										rXXX.DateFinal(message.CAS_OD, this.utc).ToShortTimeString(),
										a.bm.춫(),
										rXXX.DateFinal(message.CAS_DO, this.utc).ToShortDateString(),
										a.bm.췧춾(),
										rXXX.DateFinal(message.CAS_DO, this.utc).ToShortTimeString(),
										a.bm.췜춺()
									}));
								}
								this.messages.Clear();
							}
							// The next row starts where this one ended.
							dateTime = lowDate;
						}
					}
				}
			}
			// The chart covers the calendar day of the check start, from midnight to the next
			// midnight (a check starting at 14:30 is charted from 00:00 to 24:00 that day), using
			// every full item of dataDriver.
			bbGFXConsumptionsArea gFX = new bbGFXConsumptionsArea(base.Graphics, Theme.BACKGROUND_AETR, 22);
			try
			{
				// Any exception while filling the chart is caught and ignored, so the rest of the
				// report still shows.
				gFX.Fill(a.bm.췧출(), new DateTime(kontrolaRidici.CAS_OD.Year, kontrolaRidici.CAS_OD.Month, kontrolaRidici.CAS_OD.Day, 0, 0, 0), new DateTime(kontrolaRidici.CAS_OD.Year, kontrolaRidici.CAS_OD.Month, kontrolaRidici.CAS_OD.Day, 0, 0, 0).AddDays(1.0), base.GetAreaRect(), GFX_DATA.ConvertItems(dataDriver.Aetr.ItemsFull));
			}
			catch
			{
			}
		}
		/// <summary>
		/// Maps template image names to embedded images and returns null for any other name; three
		/// names share one image and two others share another.
		/// </summary>
		public override Image GetImage(string name)
		{
			if (name == a.bm.췧춟())
			{
				return global::춧.춌.춻();
			}
			if (name == a.bm.췧췯())
			{
				return global::춧.춌.췇();
			}
			if (name == a.bm.췧출())
			{
				return global::춧.춌.춴();
			}
			if (name == a.bm.췓췮())
			{
				return global::춧.춌.춳();
			}
			if (name == a.bm.췓췦())
			{
				return global::춧.춌.춳();
			}
			if (name == a.bm.췓춝())
			{
				return global::춧.춌.춳();
			}
			if (name == a.bm.췓춢())
			{
				return global::춧.춌.췆();
			}
			if (name == a.bm.췝췟())
			{
				return global::춧.춌.췎();
			}
			if (name == a.bm.춺춭())
			{
				return global::춧.춌.췽();
			}
			if (name == a.bm.췜춧())
			{
				return global::춧.춌.췰();
			}
			if (name == a.bm.췜췧())
			{
				return global::춧.춌.췊();
			}
			if (name == a.bm.췝춎())
            {
                return global::춧.춌.춣();
            }
			if (name == a.bm.췝췌())
			{
                return global::춧.춌.축();
            }
			if (name == a.bm.췝춚())
			{
				return global::춧.춌.춽();
			}
			if (name == a.bm.췝츄())
			{
				return global::춧.춌.췔();
			}
			if (name == a.bm.췝췢())
			{
				return global::춧.춌.춶();
			}
			if (name == a.bm.췝췶())
			{
				return global::춧.춌.춤();
			}
			if (name == a.bm.췝춼())
			{
				return global::춧.춌.췭();
			}
			if (name == a.bm.췝췸())
			{
				return global::춧.춌.축();
			}
			return null;
		}
		/// <summary>
		/// Shows the combo dialog for option d and stores its NUM value only when the dialog
		/// returns OK; a cancel leaves the option unchanged.
		/// </summary>
		private void SelectComboValue(bbKONTROLARIDICI c, string d)
		{
			using (frmReportCombo frmReportCombo = new frmReportCombo(d))
			{
				if (frmReportCombo.ShowDialog() == DialogResult.OK)
				{
					c.Params.SetString(d, frmReportCombo.NUM);
				}
			}
		}
		/// <summary>
		/// Each branch compares the clicked item's name with a fixed key and changes options, user
		/// texts or raises a report event; the XCheck and XDate branches toggle options that
		/// DoUpdateReport reads back.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == a.bm.췏())
			{
				base.DoReportEvent(a.bm.춯충(), null);
			}
			if (item.Name == a.bm.췗췁())
			{
				base.DoReportEvent(a.bm.춯췀(), null);
			}
			if (item.Name == a.bm.췰축())
			{
				rXXX.XTextDB(this.appInfo, this.user, a.bm.췰축(), ref this.userChanged);
			}
			if (item.Name == a.bm.췰췕())
			{
				rXXX.XTextDB(this.appInfo, this.user, a.bm.췗춦(), ref this.userChanged);
			}
			if (item.Name == a.bm.췱춻())
			{
				r9XX.ItemDeleteDB(this.appInfo, this.user, a.bm.췗춦(), ref this.userChanged);
			}
			if (item.Name == a.bm.췷췉())
			{
				rXXX.XCheck(this.kontrolaRidici, item.Name);
			}
			if (item.Name == a.bm.췷췻())
			{
				rXXX.XCheck(this.kontrolaRidici, item.Name);
			}
			if (item.Name == a.bm.췷춹())
			{
				this.SelectComboValue(this.kontrolaRidici, a.bm.춫췹());
			}
			if (item.Name == a.bm.췷춒())
			{
				rXXX.XCheck(this.kontrolaRidici, item.Name);
			}
			if (item.Name == a.bm.췷춘())
			{
				rXXX.XCheck(this.kontrolaRidici, item.Name);
			}
			if (item.Name == a.bm.췷춐())
			{
				rXXX.XCheck(this.kontrolaRidici, item.Name);
			}
			if (item.Name == a.bm.췷춵())
			{
				rXXX.XCheck(this.kontrolaRidici, item.Name);
			}
			if (item.Name == a.bm.췷츃())
			{
				r9XX.XDate(this.kontrolaRidici, item.Name);
			}
			if (item.Name == a.bm.췷췷())
			{
				r9XX.XDate(this.kontrolaRidici, item.Name);
			}
			if (item.Name == a.bm.췘췉())
			{
				rXXX.XSet(new string[]
				{
					a.bm.춫췴()
				}, ref this.handled);
			}
			if (item.Name == a.bm.췰춬())
			{
				rXXX.XHelp(a.bm.췥췉(), ref this.handled);
			}
			// Any click not marked handled rebuilds the whole report; a handled click only resets
			// the flag, ready for the next one.
			if (!this.handled)
			{
				this.UpdateReport();
				return;
			}
            this.handled = false;
        }
    }
}
