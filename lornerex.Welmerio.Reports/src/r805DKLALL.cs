/*
 * Builds report 805, which checks each driver of an inspection for documents whose type is listed
 * in the report's error set and that overlap recorded driving, work or service time. For every
 * driver the documents in the driver's loaded data are tested against the error set; each flagged
 * document's period is clipped to the driver's period, activity time inside it is summed, and a
 * document block is added only when a flagged activity has a positive sum. Non-zero sums are
 * highlighted, and when the details option is set each flagged activity also gets a line of
 * clipped time ranges. Clicks either open an editor and rebuild, or set skipUpdate to leave the
 * document as it is.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using Libs = lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.DBII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.App;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// 805 DOKLADU 
	/// </summary>	
	public class r805DKLALL : milaBexReport
	{
		bbDBAppInfo appInfo;
		bbKONTROLA inspection;
		bbKONTROLAUZIVATEL user;
		bool userChanged;

		/// <summary>
		/// Set through ref by the settings, help and info actions; ActiveItemClicked clears it and
		/// skips the rebuild when it is true.
		/// </summary>
		bool skipUpdate;
		/// <summary>
		/// Per-document flags, overwritten for every document in the loop and read afterwards by
		/// MarkSums, so they only describe the document being processed at that moment.
		/// </summary>
		bool hasDriving;
		bool hasWork;
		bool hasService;

		/// <summary>
		/// Entries are document type plus an activity code; DoUpdateReport reloads the list from
		/// bbReport.GetErrorSet on each rebuild.
		/// </summary>
		List<string> documentTypes = new List<string>();

		/// <summary>
		/// Intersection of the current driver's period with the current document's period,
		/// recomputed for each flagged document.
		/// </summary>
		DateTime intervalFrom = DateTime.MinValue;
		DateTime intervalTo = DateTime.MinValue;

		TG_WAIT wait = new TG_WAIT();
		
		#region LANGUAGE SETUP
		public r805DKLALL()
		{

		}

		public r805DKLALL(bbLng lng)
		{
			this.LoadTemplate();
		}
		void LoadTemplate()
		{
			Template = bbReportItemDocument.LoadFromResource(global::ReportHelpers.Templates.Report805());
			Template.Localize(GetType(), null);
		}

		#endregion

		public override string ReportID
		{
			get
			{
				return "805";
			}
		}
		public override string ReportName
		{
			get
			{
				return (string)REPLNG.str933kontrolaprekryvudokladu; 
			}
		}
		public override string ReportDescription
		{
			get
			{
				return ReportTexts.Keys.Description805();
			}
		}
		public override milaBexReportGroupInfo ReportGroup
		{
			get
			{
				return new grpKontrolaVsechRidicu();
			}
		}
		public override string[] WorkGroups
		{
			get
			{
				return new string[] { ReportTexts.Keys.WorkGroup() };
			}
		}

		public override Image ReportIcon
		{
			get
			{
				return global::ReportHelpers.Icons.Report();
			}
		}

		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[] {milaBexReportParams.ReportParamType.AppInfo,
																  milaBexReportParams.ReportParamType.Kontrola };
			}
		}

		/// <summary>
		/// Loads only the user here; drivers and their data are read again on every rebuild inside
		/// DoUpdateReport.
		/// </summary>
		public override void MakeReport(milaBexReportParams reportparams)
		{
			appInfo = reportparams.Info;
			inspection = reportparams.Kontrola;

			using (bbDBCommander c = appInfo.Database.CreateCommander())
			{
				user = r9XX.LoadUser(c, inspection);
			}

			LoadTemplate();

			UpdateReport();

		}

		/// <summary>
		/// The finally hides the progress window after a cancel, a normal end or an exception.
		/// </summary>
		public void UpdateReport()
		{
			try
			{
				DoUpdateReport();
			}
			finally
			{
				wait.Hide();
			}
		}

		/// <summary>
		/// Rebuilds the header, then adds one driver block per inspection driver, followed by a
		/// document block and optional detail blocks for each flagged document.
		/// </summary>
		public void DoUpdateReport()
		{
			documentTypes = bbReport.GetErrorSet();

			// Pending user edits are written before the header reads user values.
			if (userChanged)
			{
				r9XX.UpdateUser(appInfo, ref user, ref userChanged);
			}

			Pages.ClearDocument();

			AddBlock(ReportTexts.Keys.HeaderBlock());
			r9XX.SetValue(this, user, ReportTexts.Keys.UserPosition());
			SetValue(ReportTexts.Keys.CjItem(), ReportTexts.Keys.TextProperty(), inspection.CJ);

			SetValue(ReportTexts.Keys.FirmNameItem(), ReportTexts.Keys.TextProperty(), inspection.FRM_NAZEV);
			// When no user name is stored in the user's Params, STR_KONTROLAKONTROLAUZIVATEL is
			// shown instead.
			if (user.Params.GetString(ReportTexts.Keys.UserName()) == string.Empty)
			{
				SetValue(ReportTexts.Keys.UserNameItem(), ReportTexts.Keys.TextProperty(), user.STR_KONTROLAKONTROLAUZIVATEL);
			}
			else
			{
				SetValue(ReportTexts.Keys.UserNameItem(), ReportTexts.Keys.TextProperty(), user.Params.GetString(ReportTexts.Keys.UserName()));
			}
			r9XX.SetValue(this, inspection, ReportTexts.Keys.DetailsKey());

			rXXX.FootService(this, appInfo);

			using (bbDBCommander c = appInfo.Database.CreateCommander())
			{
				int i = 0;
				object[] d = bbKONTROLARIDICI.Load(c, inspection.ID_KONTROLA);

				foreach (bbKONTROLARIDICI e in d)
				{
					wait.Log(e.STR_RIDIC, 0, d.Length, i++);

					// Returning on cancel leaves the document built up to the previous driver.
					wait.StornoEnable();
					if (wait.STORNO)
					{
						return;
					}

					AddBlock(ReportTexts.Keys.DriverBlock());
					SetValue(ReportTexts.Keys.DriverNameItem(), ReportTexts.Keys.TextProperty(), e.STR_RIDIC);
					SetValue(ReportTexts.Keys.CardNumberItem(), ReportTexts.Keys.TextProperty(), e.CISLOKARTY);


					// Sets the report interval to this driver's period before the driver's data is
					// loaded.
					Fmt.SetReportInterval(this, e.CAS_OD, e.CAS_DO);

					bbDataIVRidic h = new bbDataIVRidic();
					h.Load(c, e.CAS_OD, e.CAS_DO, e.ID_RIDICI, inspection.ID_KONTROLA);

					foreach (bbDOKLAD f in h.Doklady.Items)
					{
						// A document is flagged for an activity when its type joined with that
						// activity's code is in the error set; the three checks are independent,
						// so one document can be flagged for several activities.
						if (documentTypes.Contains(f.TYP + ReportTexts.Keys.DrivingCode()))
						{
							hasDriving = true;
						}
						else
						{
							hasDriving = false;
						}

						if (documentTypes.Contains(f.TYP + ReportTexts.Keys.WorkCode()))
						{
							hasWork = true;
						}
						else
						{
							hasWork = false;
						}

						if (documentTypes.Contains(f.TYP + ReportTexts.Keys.ServiceCode()))
						{
							hasService = true;
						}
						else
						{
							hasService = false;
						}

						if (hasDriving || hasWork || hasService)
						{
							// Takes the later start and the earlier end; e.g. driver 08:00 to
							// 18:00 and document 10:00 to 20:00 give 10:00 to 18:00.
							if (e.CAS_OD < f.CAS_OD)
							{
								intervalFrom = f.CAS_OD;
							}
							else
							{
								intervalFrom = e.CAS_OD;
							}

							if (e.CAS_DO > f.CAS_DO)
							{
								intervalTo = f.CAS_DO;
							}
							else
							{
								intervalTo = e.CAS_DO;
							}

							// All three sums are computed over the clipped interval, but the test
							// below uses only those for flagged activities, so an unflagged
							// activity with time never adds a block on its own.
							double suma = h.Aetr.ItemsFull.Sum(intervalFrom, intervalTo, new String[] { ReportTexts.Keys.DrivingCode() }, ReportTexts.Keys.Description805());
							double sumb = h.Aetr.ItemsFull.Sum(intervalFrom, intervalTo, new String[] { ReportTexts.Keys.WorkCode() }, ReportTexts.Keys.Description805());
							double sumc = h.Aetr.ItemsFull.Sum(intervalFrom, intervalTo, new String[] { ReportTexts.Keys.ServiceCode() }, ReportTexts.Keys.Description805());

							if ((hasDriving && suma > 0) || (hasWork && sumb > 0) || (hasService && sumc > 0))
							{
								AddBlock(ReportTexts.Keys.DocumentBlock());
								SetValue(ReportTexts.Keys.DocumentFromItem(), ReportTexts.Keys.TextProperty(), f.CAS_OD.ToLocalTime().ToString(ReportTexts.Keys.DateTimeFormat()));
								SetValue(ReportTexts.Keys.DocumentTypeItem(), ReportTexts.Keys.TextProperty(), f.TYP_STR);
								SetValue(ReportTexts.Keys.DocumentToItem(), ReportTexts.Keys.TextProperty(), f.CAS_DO.ToLocalTime().ToString(ReportTexts.Keys.DateTimeFormat()));

								SetValue(ReportTexts.Keys.DrivingSumItem(), ReportTexts.Keys.TextProperty(), Fmt.DateTimeToHMString(suma));
								SetValue(ReportTexts.Keys.WorkSumItem(), ReportTexts.Keys.TextProperty(), Fmt.DateTimeToHMString(sumb));
								SetValue(ReportTexts.Keys.ServiceSumItem(), ReportTexts.Keys.TextProperty(), Fmt.DateTimeToHMString(sumc));

								// Must run while hasDriving, hasWork and hasService still hold
								// this document's flags; only flagged sums above zero turn red
								// with the highlight style.
								MarkSums(suma, sumb, sumc);

								// Details are added only while the details option is stored as
								// non-empty on the inspection.
								if (inspection.Params.GetString(ReportTexts.Keys.DetailsKey()) != string.Empty)
								{
									if (hasDriving && suma > 0)
									{
										StringBuilder text = new StringBuilder();
										AddBlock(ReportTexts.Keys.DetailBlock());
										SetValue(ReportTexts.Keys.DetailTypeItem(), ReportTexts.Keys.TextProperty(), (string)REPLNG.strJIZ);
										// Each detail text lists the ranges of one activity type
										// inside the clipped interval, joined by AppendInterval.
										AetrItems items = h.Aetr.ItemsFull.GetInterval(intervalFrom, intervalTo);

										foreach (AetrItem ai in items)
										{
											// When the first item starts after intervalFrom and
											// its predecessor is the same activity, that
											// predecessor's part from intervalFrom to its end is
											// listed first, so activity already running at the
											// interval start is not lost.
											if (ai == items[0]
													&& ai.Time > intervalFrom
													&& ai.Prev != null
													&& ai.Prev.Typ == ReportTexts.Keys.DrivingCode())
											{
												AppendInterval(text, intervalFrom, ai.Prev.TimeEnd);
											}

											if (ai.Typ == ReportTexts.Keys.DrivingCode())
											{
												// Ranges that run past intervalTo are cut at
												// intervalTo; e.g. an item 17:00 to 19:00 with
												// intervalTo 18:00 is listed as 17:00 to 18:00.
												if (intervalTo < ai.TimeEnd)
												{
													AppendInterval(text, ai.Time, intervalTo);
												}
												else
												{
													AppendInterval(text, ai.Time, ai.TimeEnd);
												}
											}
										}
										SetValue(ReportTexts.Keys.DetailTextItem(), ReportTexts.Keys.TextProperty(), text.ToString());
									}

									// Same range listing as for driving, for work items.
									if (hasWork && sumb > 0)
									{
										StringBuilder text = new StringBuilder();
										AddBlock(ReportTexts.Keys.DetailBlock());
										SetValue(ReportTexts.Keys.DetailTypeItem(), ReportTexts.Keys.TextProperty(), (string)REPLNG.strPRA);
										AetrItems items = h.Aetr.ItemsFull.GetInterval(intervalFrom, intervalTo);

										foreach (AetrItem ai in items)
										{
											if (ai == items[0]
													&& ai.Time > intervalFrom
													&& ai.Prev != null
													&& ai.Prev.Typ == ReportTexts.Keys.WorkCode())
											{
												AppendInterval(text, intervalFrom, ai.Prev.TimeEnd);
											}

											if (ai.Typ == ReportTexts.Keys.WorkCode())
											{
												if (intervalTo < ai.TimeEnd)
												{
													AppendInterval(text, ai.Time, intervalTo);
												}
												else
												{
													AppendInterval(text, ai.Time, ai.TimeEnd);
												}
											}
										}
										SetValue(ReportTexts.Keys.DetailTextItem(), ReportTexts.Keys.TextProperty(), text.ToString());
									}

									// Same range listing again, for service items.
									if (hasService && sumc > 0)
									{
										StringBuilder text = new StringBuilder();

										AddBlock(ReportTexts.Keys.DetailBlock());
										SetValue(ReportTexts.Keys.DetailTypeItem(), ReportTexts.Keys.TextProperty(), (string)REPLNG.strSLU);
										AetrItems items = h.Aetr.ItemsFull.GetInterval(intervalFrom, intervalTo);

										foreach (AetrItem ai in items)
										{
											if (ai == items[0]
													&& ai.Time > intervalFrom
													&& ai.Prev != null
													&& ai.Prev.Typ == ReportTexts.Keys.ServiceCode())
											{
												AppendInterval(text, intervalFrom, ai.Prev.TimeEnd);
											}

											if (ai.Typ == ReportTexts.Keys.ServiceCode())
											{
												if (intervalTo < ai.TimeEnd)
												{
													AppendInterval(text, ai.Time, intervalTo);
												}
												else
												{
													AppendInterval(text, ai.Time, ai.TimeEnd);
												}
											}
										}

										SetValue(ReportTexts.Keys.DetailTextItem(), ReportTexts.Keys.TextProperty(), text.ToString());
									}

								}

							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Appends start and stop in local time joined by the range separator, with the list
		/// separator before every range after the first, and returns the same builder.
		/// </summary>
		StringBuilder AppendInterval(StringBuilder text, DateTime start, DateTime stop)
		{
			if (text.Length > 0)
			{
				text.Append(ReportTexts.Keys.Separator() + start.ToLocalTime().ToString(ReportTexts.Keys.TimeFormat()) + ReportTexts.Keys.RangeSeparator() + stop.ToLocalTime().ToString(ReportTexts.Keys.TimeFormat()));
			}
			else
			{
				text.Append(start.ToLocalTime().ToString(ReportTexts.Keys.TimeFormat()) + ReportTexts.Keys.RangeSeparator() + stop.ToLocalTime().ToString(ReportTexts.Keys.TimeFormat()));
			}

			return text;
		}

		void MarkSums(double suma, double sumb, double sumc)
		{
			if (hasDriving && suma > 0)
			{
				SetValue(ReportTexts.Keys.DrivingSumItem(), ReportTexts.Keys.TextColorProperty(), Color.Red);
				SetValue(ReportTexts.Keys.DrivingSumItem(), ReportTexts.Keys.StyleProperty(), ReportTexts.Keys.HighlightStyle());
			}

			if (hasWork && sumb > 0)
			{
				SetValue(ReportTexts.Keys.WorkSumItem(), ReportTexts.Keys.TextColorProperty(), Color.Red);
				SetValue(ReportTexts.Keys.WorkSumItem(), ReportTexts.Keys.StyleProperty(), ReportTexts.Keys.HighlightStyle());
			}

			if (hasService && sumc > 0)
			{
				SetValue(ReportTexts.Keys.ServiceSumItem(), ReportTexts.Keys.TextColorProperty(), Color.Red);
				SetValue(ReportTexts.Keys.ServiceSumItem(), ReportTexts.Keys.StyleProperty(), ReportTexts.Keys.HighlightStyle());
			}
		}

		/// <summary>
		/// Only the help image name is served; any other name returns null.
		/// </summary>
		public override Image GetImage(string name)
		{
			if (name == ReportTexts.Keys.HelpImageName())
			{
				return global::ReportHelpers.Icons.Help();
			}

			return null;
		}

		/// <summary>
		/// Setting, help and info actions can set skipUpdate; every other click, matched or not,
		/// ends in a full rebuild.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == ReportTexts.Keys.UserPosition())
			{
				rXXX.XTextDB(appInfo, user, ReportTexts.Keys.UserPosition(), ref userChanged);
			}

			if (item.Name == ReportTexts.Keys.DetailsKey())
			{
				rXXX.XCheck(inspection, item.Name);
			}

			if (item.Name == ReportTexts.Keys.SettingsItem())
			{
				rXXX.XSet(ReportTexts.Keys.SettingsKey(), ref skipUpdate);
			}

			if (item.Name == ReportTexts.Keys.HelpItem())
			{
				rXXX.XHelp(ReportTexts.Keys.HelpTopic(), ref skipUpdate);
			}

			if (item.Name == ReportTexts.Keys.InfoItem())
			{
				rXXX.XHelp(ReportTexts.Keys.InfoTopic(), ref skipUpdate);
			}

			// The flag is cleared before returning so the next click is not skipped as well.
			if (skipUpdate)
			{
				skipUpdate = false;
				return;
			}
			UpdateReport();
		}
	}
}
