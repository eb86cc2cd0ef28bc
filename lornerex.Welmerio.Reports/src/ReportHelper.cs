/*
 * Static helpers fill report fields and edit the report parameters that drive them. Parameter
 * values live in the shared REPParams store, or in a control's Params for the control overloads.
 * The dialog helpers write to that store only when the user confirms with OK, and the
 * Set/Clear/Mark helpers later copy stored values into bbReport fields with SetValue. Another
 * group chooses AETR results by a stored description and clips time intervals to a window, so that
 * reports show only the part of each interval inside the requested range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Libs.Report;

namespace lornerex.Welmerio.Reports
{
	internal partial class ReportHelper : bbReport
	{
		public static void AddHeader(bbReport report)
		{
			// Adds a block, then sets today's date on it as a long date string in the current
			// culture's format.
			report.AddBlock(a.bm.춺춣());
			report.SetValue(a.bm.춺춤(), a.bm.췥(), DateTime.Today.ToLongDateString());
		}

		public static void AddControlHeader(milaBexReport report, lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL control)
		{
			// Each of the two control parameters is handled the same way. When the parameter is
			// non-empty, its text is copied into the report and a paired boolean field is set
			// true. When it is empty, only the paired field is set, to false, so the block can
			// hide that line.
			report.AddBlock(a.bm.춺춆());
            if (control.Params.GetString(a.bm.춺춡()) != string.Empty)
            {
                report.SetValue(a.bm.춺춡(), a.bm.췥(), control.Params.GetString(a.bm.춺춡()));
                report.SetValue(a.bm.춺췽(), a.bm.췊(), true);
            }
            else
            {
                report.SetValue(a.bm.춺췽(), a.bm.췊(), false);
            }

            if (control.Params.GetString(a.bm.춺췡()) != string.Empty)
            {
                report.SetValue(a.bm.춺췡(), a.bm.췥(), control.Params.GetString(a.bm.춺췡()));
                report.SetValue(a.bm.춺췄(), a.bm.췊(), true);
            }
            else
            {
                report.SetValue(a.bm.춺췄(), a.bm.췊(), false);
            }
        }

        public static void AddControlHeaderIfEnabled(milaBexReport report, lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL control)
        {
            // The enabling key is the report's own ReportID followed by a fixed suffix, so each
            // report can be switched on separately for the same control.
            if (control.Params.GetString(report.ReportID + a.bm.춺춷()) != string.Empty)
            {
                AddControlHeader(report, control);
            }
        }

        public static void SetParamValue(bbReport report, lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo, string name)
		{
			// Copies the stored parameter value into the report field of the same name, so the
			// parameter name and the field name must match.
			report.SetValue(name, a.bm.췥(), REPParams.GetParam(name));
		}

		public static void ClearValue(bbReport report, string name)
		{
			report.SetValue(name, a.bm.췥(), string.Empty);
		}

		public static void ClearValues(bbReport report, string[] names)
		{
			// Blanks every named field. An empty array leaves the report unchanged.
			foreach (string item in names)
			{
				report.SetValue(item, a.bm.췥(), string.Empty);
			}
		}

		public static void SetJoinedValue(bbReport report, string name, string[] parts)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			// Empty parts are skipped and the separator goes only between non-empty parts. For
			// example, parts {"A", "", "B"} give "A", the separator, then "B", with no doubled
			// separator and none at the ends.
			foreach (string part in parts)
			{
				if (part != string.Empty)
				{
					if (stringBuilder.Length == 0)
					{
						stringBuilder.Append(part);
					}
					else
					{
						stringBuilder.Append(a.bm.췍());
						stringBuilder.Append(part);
					}
				}
			}

			// When every part is empty, the field is still written as an empty string, so an older
			// value never remains.
			if (stringBuilder.Length > 0)
			{
                report.SetValue(name, a.bm.췥(), stringBuilder.ToString());
			}
			else
			{
                report.SetValue(name, a.bm.췥(), string.Empty);
			}

		}

		public static void SetParamValues(bbReport report, lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo, params string[] names)
		{
			foreach (string name in names)
			{
				report.SetValue(name, a.bm.췥(), REPParams.GetParam(name));
			}
		}

		public static void MarkIfEmpty(bbReport report, string name)
		{
			// Only an exactly empty value counts as missing. The field then gets the placeholder
			// text from r000HLPLNG and its colour attribute is set to red.
			if (report.GetValue(name, a.bm.췥()) == string.Empty)
			{
				report.SetValue(name, a.bm.췥(), r000HLPLNG.strpolozkavyplnena);
				report.SetValue(name, a.bm.춺췹(), Color.Red);
			}
		}

		public static void MarkIfEmpty(bbReport report, string[] names)
		{
			foreach (string name in names)
			{
				// The result of this read is not used; only the empty check below decides whether
				// the field is marked.
				report.GetValue(name, a.bm.춺췹());
				if (report.GetValue(name, a.bm.췥()) == string.Empty)
				{
					report.SetValue(name, a.bm.췥(), r000HLPLNG.strpolozkavyplnena);
					report.SetValue(name, a.bm.춺췹(), Color.Red);
				}
			}
		}

		public static void SetEmptyFlag(bbReport report, string name)
		{
			// Always writes the flag: true when the field's text is empty, false otherwise.
			if (report.GetValue(name, a.bm.췥()) == string.Empty)
			{
				report.SetValue(name, a.bm.췊(), true);
			}
			else
			{
				report.SetValue(name, a.bm.췊(), false);
			}
		}

		public static void SetEmptyFlag(bbReport report, string[] names)
		{
			foreach (string name in names)
			{
				// Same rule as the single-name overload, applied to each name in turn.
				if (report.GetValue(name, a.bm.췥()) == string.Empty)
				{
					report.SetValue(name, a.bm.췊(), true);
				}
				else
				{
					report.SetValue(name, a.bm.췊(), false);
				}
			}
		}

		public static void SetDateValue(bbReport report, string name, DateTime date, bool isLocal)
		{
			// When isLocal is true, the date is formatted as given. Otherwise ToLocalTime converts
			// it first. A DateTime whose Kind is already Local is returned unchanged by
			// ToLocalTime, and one with Kind Unspecified is treated as UTC.
			if (isLocal)
			{
				report.SetValue(name, a.bm.췥(), date.ToString(a.bm.췳()));
			}
			else
			{
				report.SetValue(name, a.bm.췥(), date.ToLocalTime().ToString(a.bm.췳()));
			}
		}

		public static void SetDateValue2(bbReport report, string name, DateTime date, bool isLocal)
		{
			// Same local or convert rule as SetDateValue, but with a different format string.
			if (isLocal)
			{
				report.SetValue(name, a.bm.췥(), date.ToString(a.bm.췰()));
			}
			else
			{
				report.SetValue(name, a.bm.췥(), date.ToLocalTime().ToString(a.bm.췰()));
			}
		}

		public static void SetDateValue3(bbReport report, string name, DateTime date, bool isLocal)
		{
			// Same local or convert rule again, with a third format string.
			if (isLocal)
			{
				report.SetValue(name, a.bm.췥(), date.ToString(a.bm.춺춖()));
			}
			else
			{
				report.SetValue(name, a.bm.췥(), date.ToLocalTime().ToString(a.bm.춺춖()));
			}
		}

		public static void ToggleParam(lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo, string name)
		{
			// Flips the parameter between one fixed marker value and empty. Any other stored text
			// is treated as "off", so the first toggle sets it to the marker.
			if (REPParams.GetParam(name) == a.bm.춐())
			{
				REPParams.SetParam(name, string.Empty);
			}
			else
			{
				REPParams.SetParam(name, a.bm.춐());
			}
		}

		public static void EditTextParam(lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo, string name)
		{
			using frmbbReportEditText frmbbReportEditText = new frmbbReportEditText(REPParams.GetParam(name));
			// The edit dialog starts with the current value. Cancelling leaves the stored
			// parameter as it was.
			if (frmbbReportEditText.ShowDialog() == DialogResult.OK)
			{
				REPParams.SetParam(name, frmbbReportEditText.TEXT);
			}
		}

		public static void EditDateParam(lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo, string name)
		{
			using frmReportDate frmReportDate = new frmReportDate(REPParams.GetParam(name));
			// The date dialog gets the current stored text. On OK, its DATE result replaces the
			// stored value.
			if (frmReportDate.ShowDialog() == DialogResult.OK)
			{
				REPParams.SetParam(name, frmReportDate.DATE);
			}
		}

		public static void SelectComboParam(lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo, string name, string source, bool storeNumber)
		{
			using frmReportCombo frmReportCombo = new frmReportCombo(name, source);
			frmReportCombo.Visible = false;
			// storeNumber chooses whether the stored value is the selection's NUM or its ITEM
			// text. Nothing is written unless the user confirms.
			if (frmReportCombo.ShowDialog() == DialogResult.OK)
			{
				if (storeNumber)
				{
					REPParams.SetParam(name, frmReportCombo.NUM);
				}
				else
				{
					REPParams.SetParam(name, frmReportCombo.ITEM);
				}
			}
		}

		public static void SelectComboParam(lornerex.Welmerio.Objects.bbKONTROLA control, string name, string source, bool storeNumber)
		{
			using frmReportCombo frmReportCombo = new frmReportCombo(name, source);
			frmReportCombo.Visible = false;
			// Same as the overload above, but the choice is written to the control's own Params
			// instead of the shared REPParams store.
			if (frmReportCombo.ShowDialog() == DialogResult.OK)
			{
				if (storeNumber)
				{
					control.Params.SetString(name, frmReportCombo.NUM);
				}
				else
				{
					control.Params.SetString(name, frmReportCombo.ITEM);
				}
			}
		}

		public static void SelectListParam(lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo, string name, List<string> items)
		{
			using frmReportCombo frmReportCombo = new frmReportCombo(name, [.. items]);
			if (frmReportCombo.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			// Choosing one fixed entry is stored as an empty parameter rather than as its text.
			// Other entries are stored as shown.
			if (frmReportCombo.ITEM != a.bm.춺췟())
			{
				REPParams.SetParam(name, frmReportCombo.ITEM);
			}
			else
			{
				REPParams.SetParam(name, string.Empty);
			}
		}

		public static void SelectComboParam(lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo, string name)
		{
			using frmReportCombo frmReportCombo = new frmReportCombo(name);
			frmReportCombo.Visible = false;
			// The dialog is built from the name alone, and the chosen ITEM text is stored on OK.
			if (frmReportCombo.ShowDialog() == DialogResult.OK)
			{
				REPParams.SetParam(name, frmReportCombo.ITEM);
			}
		}

		public static void SelectFileParam(lornerex.Welmerio.Objects.bbKONTROLA control, string name)
		{
			using OpenFileDialog openFileDialog = new OpenFileDialog
			{
				Filter = a.bm.춺췑()
			};
			// On OK, the full path of the chosen file is stored on the control through
			// SetParamOld.
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				control.SetParamOld(name, openFileDialog.FileName);
			}
		}

		public static void ShowConfig(string reportId, ref bool cancelled)
		{
			using frmReportConfig frmReportConfig = new frmReportConfig(reportId);
			DialogResult dialogResult = frmReportConfig.ShowDialog();
			// Cancel sets cancelled to true, but no result sets it back to false. The caller must
			// set it to false before the call and can pass the same flag through several dialogs.
			// The using statement disposes the form after the explicit Close.
			if (dialogResult == DialogResult.Cancel)
			{
				cancelled = true;
				frmReportConfig.Close();
			}

			if (dialogResult == DialogResult.OK)
			{
				frmReportConfig.Close();
			}
		}

		public static void ShowConfig(string[] reportIds, ref bool cancelled)
		{
			using frmReportConfig frmReportConfig = new frmReportConfig(reportIds);
			DialogResult dialogResult = frmReportConfig.ShowDialog();
			// Same cancel rule as the single-ID overload, with several report IDs configured in
			// one dialog.
			if (dialogResult == DialogResult.Cancel)
			{
				cancelled = true;
				frmReportConfig.Close();
			}

			if (dialogResult == DialogResult.OK)
			{
				frmReportConfig.Close();
			}
		}

		public static void ShowConfig(lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo, string[] reportIds, ref bool cancelled)
		{
			using frmReportConfig frmReportConfig = new frmReportConfig(appInfo, reportIds);
			DialogResult dialogResult = frmReportConfig.ShowDialog();
			// Same cancel rule, with the form also receiving appInfo.
			if (dialogResult == DialogResult.Cancel)
			{
				cancelled = true;
				frmReportConfig.Close();
			}

			if (dialogResult == DialogResult.OK)
			{
				frmReportConfig.Close();
			}
		}

		public static void ShowConfig(lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo, string reportId, ref bool cancelled)
		{
			using frmReportConfig frmReportConfig = new frmReportConfig(appInfo, reportId);
			DialogResult dialogResult = frmReportConfig.ShowDialog();
			// Same cancel rule, for one report ID together with appInfo.
			if (dialogResult == DialogResult.Cancel)
			{
				cancelled = true;
				frmReportConfig.Close();
			}

			if (dialogResult == DialogResult.OK)
			{
				frmReportConfig.Close();
			}
		}

		public static System.Text.StringBuilder AppendLocalRange(System.Text.StringBuilder builder, DateTime from, DateTime to)
		{
			// Puts the separator before the new range only when the builder already has text. Both
			// ends are converted to local time and joined by a second separator. The same builder
			// is returned so that calls can be chained.
			if (builder.Length > 0)
			{
				builder.Append(a.bm.췍() + from.ToLocalTime().ToString(a.bm.춺춎()) + a.bm.춫() + to.ToLocalTime().ToString(a.bm.춺춎()));
			}
			else
			{
				builder.Append(from.ToLocalTime().ToString(a.bm.춺춎()) + a.bm.춫() + to.ToLocalTime().ToString(a.bm.춺춎()));
			}

			return builder;
		}

		public static System.Text.StringBuilder AppendLocalDate(System.Text.StringBuilder builder, DateTime date)
		{
			// Same leading-separator rule as AppendLocalRange, for one date converted to local
			// time.
			if (builder.Length > 0)
			{
				builder.Append(a.bm.췍() + date.ToLocalTime().ToString(a.bm.춺췌()));
			}
			else
			{
				builder.Append(date.ToLocalTime().ToString(a.bm.춺췌()));
			}

			return builder;
		}

		public static System.Text.StringBuilder AppendLocalEnd(System.Text.StringBuilder builder, DateTime date)
		{
			// Always appends the range separator and the end date, with no check for an empty
			// builder, so it is meant to follow an appended start date.
			builder.Append(a.bm.춫() + date.ToLocalTime().ToString(a.bm.춺춚()));
			return builder;
		}

		public static System.Text.StringBuilder AppendDate(System.Text.StringBuilder builder, DateTime date)
		{
			// Like AppendLocalDate, but the date is formatted without ToLocalTime.
			if (builder.Length > 0)
			{
				builder.Append(a.bm.췍() + date.ToString(a.bm.춺췌()));
			}
			else
			{
				builder.Append(date.ToString(a.bm.춺췌()));
			}

			return builder;
		}

		public static void AppendEnd(System.Text.StringBuilder builder, DateTime date)
		{
			// Like AppendLocalEnd without the local conversion. It does not return the builder.
			builder.Append(a.bm.춫() + date.ToString(a.bm.춺춚()));
		}

		public static lornerex.Welmerio.Objects.bbDOKLAD FillDocument(lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo, lornerex.Welmerio.Objects.bbDOKLAD document, lornerex.Welmerio.Objects.bbRIDIC driver)
		{
			// Changes the document passed in and returns that same instance: the driver's ID and
			// the current user's user and web-group IDs are copied onto it.
			document.ID_RIDICI = driver.ID_RIDICI;
			document.ID_UZIVATEL = appInfo.Uzivatel.ID_UZIVATEL;
			document.ID_WEBGROUP = appInfo.Uzivatel.ID_WEBGROUP;
			return document;
		}

		public static DateTime GetRangeStart(string range)
		{
			// Splits on every '-', so the dates themselves must not contain '-'. The text before
			// the first '-' is trimmed and parsed, with DateTime.MinValue passed as the fallback
			// argument.
			return Fmt.ConvertStringToDate(range.Split('-')[0].Trim(), DateTime.MinValue);
		}

		public static DateTime GetRangeEnd(string range)
		{
			// Takes the text after the first '-'. A range with no '-' makes index 1 fall outside
			// the split array and throws IndexOutOfRangeException.
			return Fmt.ConvertStringToDate(range.Split('-')[1].Trim(), DateTime.MinValue);
		}

		public static lornerex.Welmerio.AetrIII.Core.AetrResults FilterResults(string prefix, lornerex.Welmerio.AetrIII.Core.AetrResults results, lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo)
		{
			// The method always returns a new collection, never the input. An empty stored choice
			// copies every result.
			lornerex.Welmerio.AetrIII.Core.AetrResults aetrResults = new lornerex.Welmerio.AetrIII.Core.AetrResults();
			string param = REPParams.GetParam(prefix + a.bm.춺츄());
			if (param == string.Empty)
			{
				foreach (lornerex.Welmerio.AetrIII.Core.AetrResult item in results)
				{
					aetrResults.Add(item);
				}
			    return aetrResults;
			}

			// A stored description selects only the first result whose Norma.Description matches
			// it exactly, returned as a one-item collection.
			foreach (lornerex.Welmerio.AetrIII.Core.AetrResult result in results)
			{
				if (result.Norma.Description == param)
				{
					aetrResults.Add(result);
					return aetrResults;
				}
			}

			// When the stored description matches no result, the stored choice is cleared and all
			// results are returned, so the next call starts without a filter.
			REPParams.SetParam(prefix + a.bm.춺츄(), string.Empty);
			foreach (lornerex.Welmerio.AetrIII.Core.AetrResult result in results)
			{
				aetrResults.Add(result);
			}

			return aetrResults;
		}

		public static lornerex.Welmerio.AetrIII.Core.AetrResult SelectResult(string prefix, lornerex.Welmerio.AetrIII.Core.AetrResults results, lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo)
		{
			string param = REPParams.GetParam(prefix + a.bm.춺츄());
			if (param == string.Empty)
			{
				// Needs at least one result, because results[0] is read. With no stored choice,
				// the first result is picked and its description is stored as the new choice.
				lornerex.Welmerio.AetrIII.Core.AetrResult result = results[0];
				REPParams.SetParam(prefix + a.bm.춺츄(), results[0].Norma.Description);
				return result;
			}

			foreach (lornerex.Welmerio.AetrIII.Core.AetrResult item in results)
			{
				if (item.Norma.Description == param)
				{
					return item;
				}
			}

			// A stored description that matches nothing is replaced by the first result's
			// description, and that first result is returned.
			REPParams.SetParam(prefix + a.bm.춺츄(), results[0].Norma.Description);
			return results[0];
		}

		private static void SetResultsValue(bbReport report, lornerex.Welmerio.AetrIII.Core.AetrResults results, string name, string caption)
		{
			// The paired boolean field is always set true. With more than one result, the text is
			// the caption, a fixed joiner, and all descriptions separated. Otherwise results[0] is
			// read, so an empty collection throws.
			report.SetValue(name, a.bm.췊(), true);
			if (results.Count > 1)
			{
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				foreach (lornerex.Welmerio.AetrIII.Core.AetrResult item in results)
				{
					if (stringBuilder.Length > 0)
					{
						stringBuilder.Append(a.bm.췍() + item.Norma.Description);
					}
					else
					{
						stringBuilder.Append(item.Norma.Description);
					}
				}

				report.SetValue(name, a.bm.췥(), caption + a.bm.췧춾() + stringBuilder.ToString());
			}
			else
			{
				report.SetValue(name, a.bm.췥(), caption + a.bm.췧춾() + results[0].Norma.Description);
			}
		}

		public static List<lornerex.Welmerio.AetrIII.Libs.AetrInterval> ClipIntervals(List<lornerex.Welmerio.AetrIII.Libs.AetrInterval> intervals, DateTime from, DateTime to)
		{
			List<lornerex.Welmerio.AetrIII.Libs.AetrInterval> list = new List<lornerex.Welmerio.AetrIII.Libs.AetrInterval>();
			foreach (lornerex.Welmerio.AetrIII.Libs.AetrInterval item in intervals)
			{
				// Case 1: the interval ends strictly inside (from, to). Its start is clamped up to
				// from. For example, window 08:00–12:00 and interval 06:00–09:00 give 08:00–09:00.
				if (item.CAS_DO > from && item.CAS_DO < to)
				{
					lornerex.Welmerio.AetrIII.Libs.AetrInterval aetrInterval = new lornerex.Welmerio.AetrIII.Libs.AetrInterval(DateTime.MinValue, DateTime.MinValue);
					aetrInterval.CAS_DO = item.CAS_DO;
					if (item.CAS_OD >= from)
					{
						aetrInterval.CAS_OD = item.CAS_OD;
					}
					else
					{
						aetrInterval.CAS_OD = from;
					}

					// Pieces with either end still at DateTime.MinValue are dropped, so unset
					// times never reach the result.
					if (aetrInterval.CAS_OD > DateTime.MinValue && aetrInterval.CAS_DO > DateTime.MinValue)
					{
						list.Add(aetrInterval);
					}

					continue;
				}

				// Case 2: the interval starts strictly inside the window and did not end inside
				// it. Its end is clamped down to to. For example, 11:00–14:00 becomes 11:00–12:00.
				if (item.CAS_OD > from && item.CAS_OD < to)
				{
					lornerex.Welmerio.AetrIII.Libs.AetrInterval clippedInterval = new lornerex.Welmerio.AetrIII.Libs.AetrInterval(DateTime.MinValue, DateTime.MinValue);
					clippedInterval.CAS_OD = item.CAS_OD;
					if (item.CAS_DO <= to)
					{
						clippedInterval.CAS_DO = item.CAS_DO;
					}
					else
					{
						clippedInterval.CAS_DO = to;
					}

					if (clippedInterval.CAS_OD > DateTime.MinValue && clippedInterval.CAS_DO > DateTime.MinValue)
					{
						list.Add(clippedInterval);
					}
				}
				else if (item.CAS_OD <= from && item.CAS_DO >= to && from > DateTime.MinValue && to > DateTime.MinValue)
				{
					list.Add(new lornerex.Welmerio.AetrIII.Libs.AetrInterval(from, to));
				}
			}

			return list;
		}

		public static lornerex.Welmerio.AetrIII.Libs.AetrIntervals ClipToIntervals(List<lornerex.Welmerio.AetrIII.Libs.AetrInterval> intervals, DateTime from, DateTime to)
		{
			// Clips with ClipIntervals and then loads each piece into an AetrIntervals collection
			// in the same order.
			lornerex.Welmerio.AetrIII.Libs.AetrIntervals aetrIntervals = new lornerex.Welmerio.AetrIII.Libs.AetrIntervals();
			foreach (lornerex.Welmerio.AetrIII.Libs.AetrInterval item in ClipIntervals(intervals, from, to))
			{
				aetrIntervals.AddInterval(item);
			}

			return aetrIntervals;
		}

		public static List<lornerex.Welmerio.AetrIII.Libs.AetrInterval> ClipIntervalsUniversal(List<lornerex.Welmerio.AetrIII.Libs.AetrInterval> intervals, DateTime from, DateTime to)
		{
			List<lornerex.Welmerio.AetrIII.Libs.AetrInterval> list = new List<lornerex.Welmerio.AetrIII.Libs.AetrInterval>();
			List<lornerex.Welmerio.AetrIII.Libs.AetrInterval> universalIntervals = new List<lornerex.Welmerio.AetrIII.Libs.AetrInterval>();
			foreach (lornerex.Welmerio.AetrIII.Libs.AetrInterval item in intervals)
			{
				// Only the interval ends are converted with ToUniversalTime; from and to are
				// compared as given, so the caller should pass them in UTC. The input intervals
				// are not changed.
				universalIntervals.Add(new lornerex.Welmerio.AetrIII.Libs.AetrInterval(item.CAS_OD.ToUniversalTime(), item.CAS_DO.ToUniversalTime()));
			}

			foreach (lornerex.Welmerio.AetrIII.Libs.AetrInterval interval in universalIntervals)
			{
				// The clipping rules and examples are the same as in ClipIntervals, applied to the
				// converted copies.
				if (interval.CAS_DO > from && interval.CAS_DO < to)
				{
					lornerex.Welmerio.AetrIII.Libs.AetrInterval aetrInterval = new lornerex.Welmerio.AetrIII.Libs.AetrInterval(DateTime.MinValue, DateTime.MinValue);
					aetrInterval.CAS_DO = interval.CAS_DO;
					if (interval.CAS_OD >= from)
					{
						aetrInterval.CAS_OD = interval.CAS_OD;
					}
					else
					{
						aetrInterval.CAS_OD = from;
					}

					if (aetrInterval.CAS_OD > DateTime.MinValue && aetrInterval.CAS_DO > DateTime.MinValue)
					{
						list.Add(aetrInterval);
					}

					continue;
				}

				// As in ClipIntervals, a start strictly inside the window keeps its start and has
				// its end clamped to to.
				if (interval.CAS_OD > from && interval.CAS_OD < to)
				{
					lornerex.Welmerio.AetrIII.Libs.AetrInterval clippedInterval = new lornerex.Welmerio.AetrIII.Libs.AetrInterval(DateTime.MinValue, DateTime.MinValue);
					clippedInterval.CAS_OD = interval.CAS_OD;
					if (interval.CAS_DO <= to)
					{
						clippedInterval.CAS_DO = interval.CAS_DO;
					}
					else
					{
						clippedInterval.CAS_DO = to;
					}

					if (clippedInterval.CAS_OD > DateTime.MinValue && clippedInterval.CAS_DO > DateTime.MinValue)
					{
						list.Add(clippedInterval);
					}
				}
				else if (interval.CAS_OD <= from && interval.CAS_DO >= to && from > DateTime.MinValue && to > DateTime.MinValue)
				{
					list.Add(new lornerex.Welmerio.AetrIII.Libs.AetrInterval(from, to));
				}
			}

			return list;
		}

		public static List<lornerex.Welmerio.AetrIII.Libs.AetrInterval> CombineIntervals(DateTime from, DateTime to, List<lornerex.Welmerio.AetrIII.Libs.AetrInterval> intervals, List<lornerex.Welmerio.AetrIII.Libs.AetrInterval> others)
		{
			// The list starts empty and the loop body adds nothing, so the returned list is always
			// empty whatever is passed in.
			List<lornerex.Welmerio.AetrIII.Libs.AetrInterval> list = new List<lornerex.Welmerio.AetrIII.Libs.AetrInterval>();
			foreach (lornerex.Welmerio.AetrIII.Libs.AetrInterval item in intervals)
			{
			}

			return list;
		}
	}
}
