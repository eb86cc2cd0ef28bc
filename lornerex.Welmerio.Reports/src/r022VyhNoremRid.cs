/*
 * Builds a report that lists, for each record loaded by bbRIDIC.Load, the norm-evaluation messages
 * of a date interval, plus optional time-zone, fix, instruction and totals sections. MakeReport
 * copies the caller's parameters into fields, reloads the template and calls UpdateReport, which
 * runs DoUpdateReport and then hides the wait window. DoUpdateReport reads the stored option flags
 * and writes the head, options and foot blocks. It then walks the sorted records, merging filtered
 * messages to decide which ones get a section. ActiveItemClicked changes stored options or the
 * shared sort state, then rebuilds the whole document unless help was just opened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Libs.License;

using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Design;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.Forms;

using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
	public class r022VyhNoremRid : milaBexReport
	{
		/// <summary>
		/// Set only by MakeReport; DoUpdateReport and ActiveItemClicked both use it, so MakeReport
		/// must run before either.
		/// </summary>
		private bbDBAppInfo info;
		/// <summary>
		/// Shared progress window: DoUpdateReport enables cancelling and logs each record, and
		/// UpdateReport hides it when the run ends.
		/// </summary>
		private TG_WAIT wait = new TG_WAIT();
		/// <summary>
		/// Zero means no filter by firm; any other value keeps only records whose ID_FIRMY matches.
		/// </summary>
		private long idFirmy = 0;
		/// <summary>
		/// Set through a ref argument by rXXX.XHelp; while true, the next click skips the rebuild
		/// once.
		/// </summary>
		private bool helpOpened = false;

		/// <summary>
		/// Interval bounds used by every message filter, which keeps CAS_DO values after casOd and
		/// up to and including casDo.
		/// </summary>
		private DateTime casOd = System.DateTime.Today;
		private DateTime casDo = System.DateTime.Today;
		private bbDataIV data = new bbDataIV();

		/// <summary>
		/// Sort state shared by every message list passed to rXXX.Sort; it survives rebuilds
		/// because only ActiveItemClicked changes it.
		/// </summary>
		private string sortColumn = string.Empty;
		private bool sortAscending = true;

		public r022VyhNoremRid()
		{
		}

		/// <summary>
		/// Loads the template at once, whereas the parameterless constructor leaves Template unset
		/// until MakeReport runs.
		/// </summary>
		public r022VyhNoremRid(bbLng lng)
		{
			InitTemplate();
		}

		/// <summary>
		/// Called again from MakeReport, so every run starts from a freshly loaded and localized
		/// layout.
		/// </summary>
		private void InitTemplate()
		{
			Template = bbReportItemDocument.LoadFromResource(new GenericResourceID().RZRID02_01);
			Template.Localize(this.GetType());
		}

		#region ReportInfo interface

		public override string ReportID
		{
			get
			{
				return new STR_GENERIC().RZRID;
			}
		}

		public override string ReportName
		{
			get
			{
				return REPLNG.r022;
			}
		}

		public override string ReportDescription
		{
			get
			{
				return REPLNG.GRP_AllDrivers;
			}
		}

		public override milaBexReportGroupInfo ReportGroup
		{
			get
			{
				return new grpDrivers();
			}
		}

		public override string[] WorkGroups
		{
			get
			{
				string[] workGroups = new string[2];
				workGroups[0] = new GenericGroupID().REPIO1;
				workGroups[1] = new GenericGroupID().REPIO2;
				return workGroups;
			}
		}
		public override Image ReportIcon
		{
			get
			{
				return BitmapResources.irc_histogram;
			}
		}

		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				// The three entries match what MakeReport reads: Info, the CAS_OD/CAS_DO interval
				// and ID_FIRMY.
				milaBexReportParams.ReportParamType[] requiredParams = new milaBexReportParams.ReportParamType[3];
				requiredParams[0] = milaBexReportParams.ReportParamType.AppInfo;
				requiredParams[1] = milaBexReportParams.ReportParamType.Interval;
				requiredParams[2] = milaBexReportParams.ReportParamType.Firma;
				return requiredParams;
			}
		}

		public override void MakeReport(milaBexReportParams reportparams)
		{
			// Everything DoUpdateReport uses comes from these fields, so they are copied before
			// the template is reloaded and the report built.
			info = reportparams.Info;
			casOd = reportparams.CAS_OD;
			casDo = reportparams.CAS_DO;
			idFirmy = reportparams.ID_FIRMY;
			data = reportparams.DATA;

			InitTemplate();
			UpdateReport();
		}

		public void UpdateReport()
		{
			// The finally hides the wait window even when DoUpdateReport returns early on cancel
			// or throws.
			try
			{
				DoUpdateReport();
			}
			finally
			{
				wait.Hide();
			}
		}
		public void DoUpdateReport()
		{
			// Cancelling must be enabled before the loop, because each record checks wait.STORNO.
			wait.StornoEnable();

			// Clearing first keeps a rebuild started from ActiveItemClicked from appending to the
			// previous output.
			Pages.ClearDocument();
			object[] drivers = null;

			// blhistory, blempty, blcomb and blorder come from REPParams, while blbezdne uses the
			// overload taking info; all five are read once and reused for every record.
			bool blhistory = rXXX.GetBool(REPParams.GetParam(ReportID + new DbParams().DBDAYSOFF));
			bool blbezdne = rXXX.GetBool(info, ReportID + new DbParams().DBEMPTYITEMS);
			bool blempty = rXXX.GetBool(REPParams.GetParam(ReportID + new DbParams().DBFINDRESULT));
			bool blcomb = rXXX.GetBool(REPParams.GetParam(ReportID + new DbParams().DBCOMB));
			bool blorder = rXXX.GetBool(REPParams.GetParam(ReportID + new DbParams().DBORDER));

			using (bbDBCommander cmd = info.Database.CreateCommander())
			{
				// Blocks are appended in call order, so the head, options and foot blocks always
				// come before any per-record section.
				AddBlock(new blo014().BLOKEY);
				rXXX.HeadService(this, info, LicenseInfo.MULTILICENSE);
				Fmt.SetReportInterval(this, casOd, casDo);

				SetValue(new DbParams().DBGROUPRESULT, new DbParams().DBVISIBLE, true);
				SetValue(new DbParams().DBGROUPRESULT, new DbParams().DBTEXT, REPLNG.GroupsRes + new DbParams().DBSPACE + rXXX.GetGroupDescription(this, info));

				AddBlock(new blo014().BLODOC);
				// Copies the stored option values into the option controls of the options block,
				// so the checkboxes show the current settings.
				rXXX.SetValue(this, info, new string[] { ReportID + new DbParams().DBDAYSOFF, ReportID + new DbParams().DBFINDRESULT, ReportID + new DbParams().DBORDER, ReportID + new DbParams().DBUSER, ReportID + new DbParams().DBSYSTEM, ReportID + new DbParams().DBEMPTYITEMS, ReportID + new DbParams().DBTIMEZONE, ReportID + new DbParams().DBFIXER, ReportID + new DbParams().DBCONFIRM, ReportID + new DbParams().DBTOTALSVIEW, ReportID + new DbParams().DBOPERATORS, ReportID + new DbParams().DBINSTRUCT, ReportID + new DbParams().DBMIMOPRAC });
				rXXX.SetValue(this, info, ReportID + new DbParams().DBROUNDING);
				// When the find-result option is on, the find text is shown in red and filled in;
				// otherwise it is emptied, hidden and shown in paler colours.
				if (blempty)
				{
					SetValue(new DbParams().DBFINDTEXT, new DbParams().DBVISIBLE, true);
					SetValue(new DbParams().DBFINDTEXT, new DbParams().DBCOLOR, Color.Red);
					SetValue(new DbParams().DBFINDLABEL, new DbParams().DBCOLOR, Color.Gray);
					rXXX.SetValue(this, info, new DbParams().DBFINDTEXT);
				}
				else
				{
					SetValue(new DbParams().DBFINDTEXT, new DbParams().DBTEXT, string.Empty);
					SetValue(new DbParams().DBFINDTEXT, new DbParams().DBVISIBLE, false);
					SetValue(new DbParams().DBFINDTEXT, new DbParams().DBCOLOR, Color.Pink);
					SetValue(new DbParams().DBFINDLABEL, new DbParams().DBCOLOR, Color.LightGray);
				}
				AddBlock(new blo014().BLOFOOT);
				rXXX.FootService(this, info);
				// Records are sorted by their DBSTR property in ascending order before the loop,
				// so output order and progress both follow that order.
				bbPropertyComparer bbPropertyComparer = new bbPropertyComparer(new DbParams().DBSTR, true);
				int index;
				drivers = bbRIDIC.Load(cmd, info, false);
				drivers = bbPropertyComparer.SortArray(drivers);
				index = 0;

				foreach (bbRIDIC bbRIDIC in drivers)
				{
					// The filter runs before index++, so progress only advances for kept records
					// while the total stays drivers.Length; with 10 records and 3 kept, the last
					// log reports index 2 of 10.
					if (bbRIDIC.ID_FIRMY != idFirmy && idFirmy != 0L)
						continue;

					AetrResults results = new AetrResults();
					wait.Log(bbRIDIC.STR_RIDIC, 0, drivers.Length, index++);

					// A cancel returns at once and leaves the sections written so far in the
					// document.
					if (wait.STORNO)
						return;

					bbDataIVRidic ivdata = new bbDataIVRidic();
					ivdata.Load(cmd, casOd, casDo, bbRIDIC.ID_RIDICI, 0L);

					if (ivdata != null)
					{
						// PrepareNorms fills results through its ref argument with the norm
						// evaluations for this record's data.
						rXXX.PrepareNorms(this, ivdata, info, ref results);

						List<AetrMessage> mergedMessages = new List<AetrMessage>();
						if (results != null)
						{
							// The merged list only decides whether this record gets a section; the
							// messages actually printed are filtered again further down.
							mergedMessages = Merge(results, ivdata.Aetr.UserMessages, casOd, casDo, blhistory, rXXX.GetBool(REPParams.GetParam(ReportID + new DbParams().DBUSER)), rXXX.GetBool(REPParams.GetParam(ReportID + new DbParams().DBSYSTEM)), blbezdne);
						}
						// A section is written when any merged message exists, or when the
						// rounding parameter is empty. With that parameter empty, every kept
						// record is printed, even one with no messages.
						if (mergedMessages.Count != 0 || REPParams.GetParam(ReportID + new DbParams().DBROUNDING) == string.Empty)
						{
							AddBlock(new blo014().BLORID);
							SetValue(new STR_GENERIC().INICIALY, new DbParams().DBTEXT, bbRIDIC.STR_RIDIC);
							SetValue(new DbParams().PRCISLO, new DbParams().DBTEXT, bbRIDIC.CISLOKARTY);
							// The time-zone section puts one BLOZMD row per configuration change
							// in the interval between BLOTMZ and BLO_TZ, each time converted to
							// local time.
							if (REPParams.GetParam(ReportID + new DbParams().DBTIMEZONE) != string.Empty)
							{
								AddBlock(new blo014().BLOTMZ);
								List<AetrNormySkupinaZmena> arSettings = rXXX.GetConfigList(ivdata.Aetr, casOd, casDo);

								foreach (AetrNormySkupinaZmena item in arSettings)
								{
									AddBlock(new blo014().BLOZMD);
									SetValue(new DbParams().DATUM, new DbParams().DBTEXT, item.Cas.ToLocalTime().ToString(new DbParams().DBDATEE));
									SetValue(new DbParams().NORMA, new DbParams().DBTEXT, item.Norma.Description + new DbParams().DBTXTT + item.Norma.Group.Description + new DbParams().DBSPAC);
									SetValue(new DbParams().TIMEZONEID, new DbParams().DBTEXT, item.TimeZoneID);
								}
								AddBlock(new blo014().BLO_TZ);
							}
							if (results != null)
							{
								// Each norm result gets a heading row. Its messages are then
								// filtered by AddResultMess with the report flags, ordered by the
								// shared sort state and written by r906.WriteMessNew.
								foreach (AetrResult item in results)
								{
									AddBlock(new blo014().BLOVFX);
									SetValue(new DbParams().DBMSG, new DbParams().DBTEXT, item.Norma.Description);
									Array sortedMessages = rXXX.Sort(rXXX.AddResultMess(item.Messages, casOd, casDo, blhistory, blbezdne, blempty, blorder), sortColumn, sortAscending);
									r906.WriteMessNew(this, sortedMessages, REPParams.GetParam(ReportID + new DbParams().DBCONFIRM), casOd, casDo, blhistory, blempty, blcomb);
								}
							}

							// An empty description skips the user/system block entirely.
							string userDescription = rXXX.GetUserDescription(rXXX.GetBool(REPParams.GetParam(ReportID + new DbParams().DBUSER)), rXXX.GetBool(REPParams.GetParam(ReportID + new DbParams().DBSYSTEM)));

							if (userDescription.Length > 0)
							{
								AddBlock(new blo014().BLOVFX);
								SetValue(new DbParams().DBMSG, new DbParams().DBTEXT, userDescription);
								AetrMessages list = new AetrMessages();

								// Here the user/system flags are read through the info overload,
								// whereas the merge above used REPParams.
								rXXX.AddUserMess(list, ivdata.Aetr.UserMessages, casOd, casDo, rXXX.GetBool(info, ReportID + new DbParams().DBUSER), rXXX.GetBool(info, ReportID + new DbParams().DBSYSTEM));

								Array sortedMessages = rXXX.Sort(list, sortColumn, sortAscending);
								r906.WriteMessNew(this, sortedMessages, REPParams.GetParam(ReportID + new DbParams().DBCONFIRM), casOd, casDo, blhistory, blempty, blcomb);
							}

							// Only fixes whose start lies from ivdata.CAS_OD inclusive to
							// ivdata.CAS_DO exclusive, both in local time, are listed. Each row
							// shows the previous and new activity with their colours, the time
							// span, the OPRAVIL value and CAS_OPRAVY.
							if (REPParams.GetParam(ReportID + new DbParams().DBFIXER) == new DbParams().DBTRUE)
							{
								foreach (AetrFix item in ivdata.Aetr.Fix)
								{
									if (item.CAS_OD >= ivdata.CAS_OD.ToLocalTime() && item.CAS_OD < ivdata.CAS_DO.ToLocalTime())
									{
										AddBlock(new blo014().BLOFIX);
										SetValue(new DbParams().TYPPRED, new DbParams().KOD, item.TYP_PRED);
										SetValue(new DbParams().TYPPREDCOLOR, new DbParams().BACKCOLOR, Colors.ActivityToColor(item.TYP_PRED));

										SetValue(new DbParams().TYPNEW, new DbParams().KOD, item.TYP);
										SetValue(new DbParams().DBLTEXT, new DbParams().BACKCOLOR, Colors.ActivityToColor(item.TYP));

										SetValue(new DbParams().DBPOCATEK, new DbParams().DBTEXT, item.CAS_OD.ToShortDateString() + new DbParams().DBSPC + item.CAS_OD.ToShortTimeString());
										SetValue(new DbParams().DBKONEC, new DbParams().DBTEXT, item.CAS_DO.ToShortDateString() + new DbParams().DBSPC + item.CAS_DO.ToShortTimeString());

										SetValue(new DbParams().DBOPRAVIL, new DbParams().DBTEXT, item.OPRAVIL);
										SetValue(new DbParams().DATUM, new DbParams().DBTEXT, item.CAS_OPRAVY.ToShortDateString() + new DbParams().DBSPC + item.CAS_OPRAVY.ToShortTimeString());
									}
								}
							}
							// Title and text fall back to the localized default captions when
							// their stored parameters are empty.
							if (REPParams.GetParam(ReportID + new DbParams().DBINSTRUCT) == new DbParams().DBTRUE)
							{
								AddBlock(new blo014().BLOPRC);
								if (REPParams.GetParam(new DbParams().DBTITLE) == string.Empty)
								{
									SetValue(new DbParams().DBTITLE, new DbParams().DBTEXT, REPLNG.init014captioninstruction);
								}
								else
								{
									SetValue(new DbParams().DBTITLE, new DbParams().DBTEXT, REPParams.GetParam(new DbParams().DBTITLE));
								}
								if (REPParams.GetParam(new DbParams().DBPT) == string.Empty)
								{
									SetValue(new DbParams().DBPT, new DbParams().DBTEXT, REPLNG.init014textinstruction);
								}
								else
								{
									SetValue(new DbParams().DBPT, new DbParams().DBTEXT, REPParams.GetParam(new DbParams().DBPT));
								}
							}
							// These optional blocks are added under the parameter name itself as
							// the block key.
							if (REPParams.GetParam(ReportID + new DbParams().DBTOTALSVIEW) == new DbParams().DBTRUE)
							{
								AddBlock(new DbParams().DBTOTALSVIEW);
								SetValue(new DbParams().PRAC1FIXER, new DbParams().DBTEXT, REPParams.GetParam(new DbParams().PRAC1FIXER));
							}
							if (REPParams.GetParam(ReportID + new DbParams().DBOPERATORS) == new DbParams().DBTRUE)
							{
								AddBlock(new DbParams().DBOPERATORS);
								SetValue(new DbParams().PRAC2FIXER, new DbParams().DBTEXT, REPParams.GetParam(new DbParams().PRAC2FIXER));
							}
							if (REPParams.GetParam(ReportID + new DbParams().DBMIMOPRAC) == new DbParams().DBTRUE)
							{
								AddBlock(new DbParams().DBMIMOPRAC);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Result messages come first, in result order, followed by user messages and then system
		/// messages; duplicates are not removed.
		/// </summary>
		private List<AetrMessage> Merge(AetrResults results, AetrMessages mess, DateTime d1, DateTime d2, bool history, bool bluser, bool blsystem, bool blempty)
		{
			List<AetrMessage> list = new List<AetrMessage>();
			foreach (AetrResult result in results)
			{
				foreach (AetrMessage item in Filter(result.Messages, d1, d2, history, blempty))
				{
					list.Add(item);
				}
			}
			foreach (AetrMessage item in FilterUserMessages(mess, d1, d2, bluser, blsystem))
			{
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// With history on, every in-interval printable message is kept except those of type ok,
		/// user or system. With it off, the call goes to the overload below, which keeps only
		/// activity messages. For both, blempty also drops the message with the void-table ID.
		/// </summary>
		private List<AetrMessage> Filter(AetrMessages list, DateTime d1, DateTime d2, bool history, bool blempty)
		{
			List<AetrMessage> filtered = new List<AetrMessage>();
			if (history)
			{
				foreach (AetrMessage item in list)
				{
					if (item.CAS_DO > d1 && item.CAS_DO <= d2 && item.Printable && item.Type != AetrMessage.AetrMessageType.ok && item.Type != AetrMessage.AetrMessageType.user && item.Type != AetrMessage.AetrMessageType.system && (!blempty || !(item.ID == new GenericItemID().RZRIDITVOIDTABLE)))
					{
						filtered.Add(item);
					}
				}
				return filtered;
			}
			return Filter(list, d1, d2, blempty);
		}

		private List<AetrMessage> Filter(AetrMessages list, DateTime d1, DateTime d2, bool blempty)
		{
			List<AetrMessage> filtered = new List<AetrMessage>();
			foreach (AetrMessage item in list)
			{
				if (item.CAS_DO > d1 && item.CAS_DO <= d2 && item.Printable && item.Type == AetrMessage.AetrMessageType.activity && (!blempty || !(item.ID == new GenericItemID().RZRIDITVOIDTABLE)))
				{
					filtered.Add(item);
				}
			}
			return filtered;
		}

		/// <summary>
		/// The two passes add all user messages before any system message. If both flags are false,
		/// the result is empty.
		/// </summary>
		private List<AetrMessage> FilterUserMessages(AetrMessages list, DateTime d1, DateTime d2, bool bluser, bool blsystem)
		{
			List<AetrMessage> filtered = new List<AetrMessage>();
			if (bluser)
			{
				foreach (AetrMessage item in list)
				{
					if (item.Type == AetrMessage.AetrMessageType.user && item.Printable && item.CAS_DO > d1 && item.CAS_DO <= d2)
					{
						filtered.Add(item);
					}
				}
			}
			if (blsystem)
			{
				foreach (AetrMessage item in list)
				{
					if (item.Type == AetrMessage.AetrMessageType.system && item.Printable && item.CAS_DO > d1 && item.CAS_DO <= d2)
					{
						filtered.Add(item);
					}
				}
			}
			return filtered;
		}

		#endregion

		#region Image

		/// <summary>
		/// Maps the named toolbar items to icons; any other name gets null.
		/// </summary>
		public override Image GetImage(string name)
		{
			if (name == new DbParams().DBUP)
				return BitmapResources.irc_arrow_up;
			if (name == new DbParams().DBLOGDOWN)
				return BitmapResources.irc_arrow_down;
			if (name == new DbParams().DBREFRESH_B)
				return BitmapResources.irc_refresh_b;
			if (name == new DbParams().DBSIMPLE)
				return BitmapResources.irc_arrow_refresh;
			if (name == new DbParams().DBSETPRN)
				return BitmapResources.irc_printer;
			return null;
		}

		/// <summary>
		/// Each name is tested in turn without else, so every test runs. Text items go to
		/// rXXX.XText, option items go to rXXX.XCheck, and the group item goes to
		/// rXXX.XGroupResult; a rebuild then reads the new stored values.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == new DbParams().DBMATENI)
			{
				rXXX.XText(info, item.Name);
			}
			if (item.Name == new DbParams().PRAC1FIXER)
			{
				rXXX.XText(info, item.Name);
			}
			if (item.Name == new DbParams().PRAC2FIXER)
			{
				rXXX.XText(info, item.Name);
			}
			if (item.Name == new DbParams().DBTITLE)
			{
				rXXX.XText(info, item.Name);
			}
			if (item.Name == new DbParams().DBPT)
			{
				rXXX.XText(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBORDER)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBDAYSOFF)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBEMPTYITEMS)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBFIXER)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBSYSTEM)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBUSER)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBCOMB)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBTIMEZONE)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBROUNDING)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBFINDRESULT)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBCONFIRM)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBTOTALSVIEW)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBOPERATORS)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBMIMOPRAC)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == ReportID + new DbParams().DBINSTRUCT)
			{
				rXXX.XCheck(info, item.Name);
			}
			if (item.Name == new DbParams().DBGROUPRESULT)
			{
				rXXX.XGroupResult(ReportID, info);
			}
			// Each sort header sets its column and flips the direction. Switching from one column
			// to another also flips the direction rather than resetting it to ascending.
			if (item.Name == new DbParams().DBSTREAL)
			{
				sortColumn = new DbParams().SORTTIME;
				sortAscending = !sortAscending;
			}
			if (item.Name == new DbParams().HFILTER)
			{
				sortColumn = new DbParams().NJM;
				sortAscending = !sortAscending;
			}
			if (item.Name == new DbParams().CASOVECLSLOT)
			{
				sortColumn = new DbParams().DBTEXT;
				sortAscending = !sortAscending;
			}
			if (item.Name == new DbParams().DBQUESTION)
			{
				// XHelp sets helpOpened through ref, and this suppresses the rebuild that follows.
				rXXX.XHelp(new GenericFilenameID().rzrid022, ref helpOpened);
			}
			// Any click, even one matching no name above, rebuilds the report unless help was
			// opened. In that case the flag is reset, so the next click rebuilds as usual.
			if (!helpOpened)
			{
				UpdateReport();
				return;
			}
			helpOpened = false;
		}
		#endregion
	}
}
