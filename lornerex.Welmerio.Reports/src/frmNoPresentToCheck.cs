/*
 * Lets the user edit a check record's list of work-day entries, each a single date or a from-to
 * interval, together with a header text for the printed report. The constructor splits the
 * record's stored work-day parameter into workDays, which is the working copy, and the list view
 * is rebuilt from that list after every change. The add and edit actions open the condition panel
 * in day or interval mode by setting byEvidenceDate, and for edits also editMode and editIndex.
 * The apply button then writes one entry into workDays from the pickers. Nothing reaches the
 * record until the confirm action joins workDays and stores it with the header, which it also
 * saves as the user default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
	public class frmNoPresentToCheck : Form
	{
		/// <summary>
		/// Record being edited; its parameters hold the work days and header, and its CAS value
		/// seeds the pickers when an entry is added.
		/// </summary>
		private bbKONTROLA kontrola;

		/// <summary>
		/// Working copy of the entries in display order; editIndex and the list view both refer to
		/// positions in this list.
		/// </summary>
		private List<string> workDays = new List<string>();

		/// <summary>
		/// True when the panel is in single-day mode, which decides which pickers
		/// ApplyCondition_Click reads.
		/// </summary>
		private bool byEvidenceDate;

		private bool editMode;

		/// <summary>
		/// Position in workDays replaced by the next apply; meaningful only while editMode is true.
		/// </summary>
		private int editIndex;

		private IContainer components;

		private ToolStrip toolStrip;

		private ToolStripButton tsbFilter;

		private ToolStripSeparator toolStripSeparator2;

		private GroupBox gbHeader;

		private GroupBox gbWorkDates;

		private ListView lvWorkDays;

		private ColumnHeader chWorkDay;

		private GroupBox gbCondition;

		private GroupBox gbByEvidenceDate;

		private GroupBox gbByDateInterval;

		private DateTimePicker tpDateEvidence;

		private DateTimePicker tpDateTo;

		private DateTimePicker tpDateFrom;

		private Button btnZrusit;

		private Button btnDatulozat;

		private ToolStripButton tsbOK;

		private ToolStripButton tsbClose;

		private Label label2;

		private Label label1;

		private ToolStripButton tsbzClear;

		private ToolStripButton tsbRefresh;

		private CheckBox checkDate;

		private TextBox tbHeader;

		private Label label4;

		private Button btnToRightDate;

		private Button btnToLeftDate;

		private Label label3;

		public frmNoPresentToCheck(bbKONTROLA k)
		{
			// The controls must exist before the header text and the list are filled.
			InitializeComponent();
			kontrola = k;
			LoadHeaderText();
			LoadWorkDays(k);
			// The condition panel stays disabled until an add or edit action picks a mode.
			gbCondition.Enabled = false;
		}

		private void LoadHeaderText()
		{
			// A header stored on the check record wins. Otherwise the user-level default is shown.
			if (kontrola.GetParamOld(ReportStrings.HeaderTextParam()) != string.Empty)
			{
				tbHeader.Text = kontrola.GetParamOld(ReportStrings.HeaderTextParam());
			}
			else
			{
				// Used when the record has no header of its own, so an empty record header falls
				// back to the user setting.
				tbHeader.Text = REPParams.REPSET_FrmNoPresentToCheck_usertext.GetValue(string.Empty);
			}
		}

		/// <summary>
		/// Only the user-level default is set here. The record gets the header in StoreWorkDays.
		/// </summary>
		private void SaveHeaderText()
		{
			REPParams.REPSET_FrmNoPresentToCheck_usertext.Value_USER = tbHeader.Text;
		}

		private void LoadWorkDays(bbKONTROLA c)
		{
			ParseWorkDays(c.GetParamOld(ReportStrings.WorkDaysParam()));
			lvWorkDays.BeginUpdate();
			try
			{
				// Also removes the placeholder item that InitializeComponent adds.
				lvWorkDays.Items.Clear();
				foreach (string item in workDays)
				{
					ListViewItem value = new ListViewItem(item);
					value.Text = item;
					lvWorkDays.Items.Add(value);
				}
			}
			finally
			{
				lvWorkDays.EndUpdate();
			}
		}

		/// <summary>
		/// Rebuilds the list view from workDays without reading the record again; every change to
		/// workDays goes through here.
		/// </summary>
		private void RefreshWorkDays()
		{
			lvWorkDays.BeginUpdate();
			try
			{
				lvWorkDays.Items.Clear();
				foreach (string item in workDays)
				{
					ListViewItem value = new ListViewItem(item);
					value.Text = item;
					lvWorkDays.Items.Add(value);
				}
			}
			finally
			{
				lvWorkDays.EndUpdate();
			}
		}

		/// <summary>
		/// Appends to workDays without clearing it, and only the constructor path calls it. Pieces
		/// between ';' are trimmed and empty ones are dropped, so " a ; ;b" gives "a" and "b".
		/// </summary>
		private void ParseWorkDays(string c)
		{
			string text = string.Empty;
			foreach (char c2 in c)
			{
				if (c2 == ';')
				{
					text = text.Trim();
					if (text != string.Empty)
					{
						workDays.Add(text);
					}
					text = string.Empty;
				}
				else
				{
					text += c2;
				}
			}
			text = text.Trim();
			if (text != string.Empty)
			{
				workDays.Add(text);
			}
		}

		private void StoreWorkDays(bbKONTROLA c)
		{
			string text = string.Empty;
			foreach (string item in workDays)
			{
				// Parsed pieces and added dates are never empty, so an empty text means nothing
				// has been joined yet. An empty list stores an empty string.
				if (text == string.Empty)
				{
					text = item;
					continue;
				}
				text += ReportStrings.WorkDaysSeparator();
				text += item;
			}
			kontrola.SetParamOld(ReportStrings.WorkDaysParam(), text);
			kontrola.SetParamOld(ReportStrings.HeaderTextParam(), tbHeader.Text);
		}

		/// <summary>
		/// Used by the interval add action and by editing an interval; withTime picks the picker
		/// format through SetTimeFormat.
		/// </summary>
		private void SetDateInterval(bool withTime, DateTime from, DateTime to)
		{
			// Setting Checked raises CheckedChanged only when the value changes, so the explicit
			// SetTimeFormat call covers the unchanged case.
			checkDate.Checked = withTime;
			SetTimeFormat(withTime);
			tpDateFrom.Value = from;
			tpDateTo.Value = to;
			tpDateFrom.Update();
			tpDateTo.Update();
		}

		private void SetEvidenceDate(DateTime c)
		{
			tpDateEvidence.Value = c;
			tpDateEvidence.Update();
		}

		private void SetTimeFormat(bool withTime)
		{
			if (withTime)
			{
				tpDateFrom.CustomFormat = ReportStrings.DateTimeFormat();
				tpDateTo.CustomFormat = ReportStrings.DateTimeFormat();
			}
			else
			{
				// In date-only mode the pickers show day, month and year, so any time part the
				// pickers hold is not shown.
				tpDateFrom.CustomFormat = "dd.MM.yyyy";
				tpDateTo.CustomFormat = "dd.MM.yyyy";
			}
		}

		private bool HasTime(string c)
		{
			// An entry counts as timed when it contains the time marker; editing uses this to
			// restore the checkbox.
			if (c.Contains(ReportStrings.TimeMarker()))
			{
				return true;
			}
			return false;
		}

		private string GetIntervalStart(string c)
		{
			// Splits at the first dash. "a - b" gives start "a" after trimming.
			return c.Remove(IndexOfDash(c)).Trim();
		}

		private string GetIntervalEnd(string c)
		{
			return c.Remove(0, IndexOfDash(c) + 1).Trim();
		}

		/// <summary>
		/// Returns the position of the first '-', or 0 when there is none. For "a-b" this is 1,
		/// which gives start "a" and end "b".
		/// </summary>
		private int IndexOfDash(string c)
		{
			char[] chars = c.ToCharArray();
			for (int i = 0; i < chars.Length; i++)
			{
				if (chars[i] == '-')
				{
					return i;
				}
			}
			return 0;
		}

		/// <summary>
		/// Wired to the toolbar button named tsbRefresh. It opens the panel in day mode for a new
		/// entry, preset to the record's CAS.
		/// </summary>
		private void AddDay_Click(object c, EventArgs d)
		{
			editMode = false;
			byEvidenceDate = true;
			gbCondition.Enabled = true;
			gbByEvidenceDate.Enabled = true;
			gbByDateInterval.Enabled = false;
			tpDateEvidence.Value = kontrola.CAS;
		}

		/// <summary>
		/// Wired to the toolbar button named tsbzClear. It opens a new interval with both ends at
		/// CAS and without times.
		/// </summary>
		private void AddInterval_Click(object c, EventArgs d)
		{
			editMode = false;
			byEvidenceDate = false;
			gbCondition.Enabled = true;
			gbByEvidenceDate.Enabled = false;
			gbByDateInterval.Enabled = true;
			SetDateInterval(withTime: false, kontrola.CAS, kontrola.CAS);
		}

		private void checkDate_CheckedChanged(object c, EventArgs d)
		{
			SetTimeFormat(checkDate.Checked);
		}

		/// <summary>
		/// byEvidenceDate means a single day. Otherwise an interval is built, with times only when
		/// checkDate is ticked. In edit mode the entry at editIndex is replaced instead of
		/// appended.
		/// </summary>
		private void ApplyCondition_Click(object c, EventArgs d)
		{
			if (byEvidenceDate)
			{
				if (!editMode)
				{
					// ToShortDateString follows the current culture, so the stored text depends on
					// the machine's date settings.
					workDays.Add(tpDateEvidence.Value.ToShortDateString());
				}
				else
				{
					workDays[editIndex] = tpDateEvidence.Value.ToShortDateString();
				}
			}
			else if (checkDate.Checked)
			{
				if (!editMode)
				{
					workDays.Add(tpDateFrom.Value.ToString(ReportStrings.DateTimeFormat()) + ReportStrings.IntervalSeparator() + tpDateTo.Value.ToString(ReportStrings.DateTimeFormat()));
				}
				else
				{
					workDays[editIndex] = tpDateFrom.Value.ToString(ReportStrings.DateTimeFormat()) + ReportStrings.IntervalSeparator() + tpDateTo.Value.ToString(ReportStrings.DateTimeFormat());
				}
			}
			else if (!editMode)
			{
				workDays.Add(tpDateFrom.Value.ToShortDateString() + ReportStrings.IntervalSeparator() + tpDateTo.Value.ToShortDateString());
			}
			else
			{
				workDays[editIndex] = tpDateFrom.Value.ToShortDateString() + ReportStrings.IntervalSeparator() + tpDateTo.Value.ToShortDateString();
			}
			// Leaving edit mode here keeps the next apply from overwriting the same entry.
			editMode = false;
			editIndex = 0;
			RefreshWorkDays();
			gbCondition.Enabled = false;
		}

		/// <summary>
		/// Wired to the toolbar button named tsbFilter. It saves the header default first, then
		/// writes the list and header to the record, and then reports OK to the caller.
		/// </summary>
		private void Confirm_Click(object c, EventArgs d)
		{
			SaveHeaderText();
			StoreWorkDays(kontrola);
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Wired to the toolbar button named tsbOK. With no selection or no matching text, editMode
		/// stays false and the panel is left as it was.
		/// </summary>
		private void EditSelected_Click(object c, EventArgs d)
		{
			editIndex = 0;
			editMode = false;
			foreach (ListViewItem item in lvWorkDays.Items)
			{
				if (!item.Selected)
				{
					continue;
				}
				// Entries are matched by their text, so the first equal string in workDays is the
				// one edited. editIndex counts the entries before that match.
				foreach (string workDay in workDays)
				{
					if (workDay == item.Text)
					{
						editMode = true;
						// An entry with the interval marker is split at its dash. Both ends are
						// parsed and the entry is loaded into the interval pickers.
						if (workDay.Contains(ReportStrings.IntervalMarker()))
						{
							SetDateInterval(HasTime(item.Text), Fmt.ConvertStringToDate(GetIntervalStart(workDay)), Fmt.ConvertStringToDate(GetIntervalEnd(workDay)));
							gbCondition.Enabled = true;
							gbByEvidenceDate.Enabled = false;
							gbByDateInterval.Enabled = true;
							byEvidenceDate = false;
							break;
						}
						SetEvidenceDate(Fmt.ConvertStringToDate(workDay));
						gbCondition.Enabled = true;
						gbByEvidenceDate.Enabled = true;
						gbByDateInterval.Enabled = false;
						byEvidenceDate = true;
						break;
					}
					// Counts the non-matching entries, so a match at the third position leaves
					// editIndex at 2.
					editIndex++;
				}
				// Only the first selected item is handled, and the list allows a single selection.
				break;
			}
		}

		/// <summary>
		/// Wired to the toolbar button named tsbClose. It removes the first entry equal to the
		/// selected text.
		/// </summary>
		private void RemoveSelected_Click(object c, EventArgs d)
		{
			foreach (ListViewItem item in lvWorkDays.Items)
			{
				if (!item.Selected)
				{
					continue;
				}
				// Returns right after Remove, because continuing the foreach over a changed
				// workDays would throw. Only the first equal string is removed.
				foreach (string workDay in workDays)
				{
					if (workDay == item.Text)
					{
						workDays.Remove(workDay);
						RefreshWorkDays();
						return;
					}
				}
			}
		}

		/// <summary>
		/// Closes the panel without touching workDays, so the list keeps its last applied state.
		/// </summary>
		private void CancelCondition_Click(object c, EventArgs d)
		{
			editMode = false;
			editIndex = 0;
			gbCondition.Enabled = false;
		}

		/// <summary>
		/// Copies the single day to both ends of the interval and switches to interval mode.
		/// Outside day mode this does nothing.
		/// </summary>
		private void btnToRightDate_Click(object c, EventArgs d)
		{
			if (byEvidenceDate)
			{
				tpDateFrom.Value = tpDateEvidence.Value;
				tpDateTo.Value = tpDateEvidence.Value;
				gbByEvidenceDate.Enabled = false;
				gbByDateInterval.Enabled = true;
				byEvidenceDate = false;
			}
		}

		/// <summary>
		/// Only the From value is copied to the single-day picker, and the To value is ignored.
		/// </summary>
		private void btnToLeftDate_Click(object c, EventArgs d)
		{
			if (!byEvidenceDate)
			{
				tpDateEvidence.Value = tpDateFrom.Value;
				gbByEvidenceDate.Enabled = true;
				gbByDateInterval.Enabled = false;
				byEvidenceDate = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up the controls and wires their handlers. The list item added here is removed when
		/// LoadWorkDays clears the list.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmNoPresentToCheck));
			ListViewItem listViewItem = new ListViewItem(ReportStrings.WorkDayItemText());
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.tsbFilter = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
			this.tsbzClear = new System.Windows.Forms.ToolStripButton();
			this.tsbOK = new System.Windows.Forms.ToolStripButton();
			this.tsbClose = new System.Windows.Forms.ToolStripButton();
			this.gbHeader = new System.Windows.Forms.GroupBox();
			this.tbHeader = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.gbWorkDates = new System.Windows.Forms.GroupBox();
			this.lvWorkDays = new System.Windows.Forms.ListView();
			this.chWorkDay = new System.Windows.Forms.ColumnHeader();
			this.gbCondition = new System.Windows.Forms.GroupBox();
			this.btnToLeftDate = new System.Windows.Forms.Button();
			this.btnToRightDate = new System.Windows.Forms.Button();
			this.btnZrusit = new System.Windows.Forms.Button();
			this.btnDatulozat = new System.Windows.Forms.Button();
			this.gbByDateInterval = new System.Windows.Forms.GroupBox();
			this.checkDate = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tpDateTo = new System.Windows.Forms.DateTimePicker();
			this.tpDateFrom = new System.Windows.Forms.DateTimePicker();
			this.gbByEvidenceDate = new System.Windows.Forms.GroupBox();
			this.tpDateEvidence = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.toolStrip.SuspendLayout();
			this.gbHeader.SuspendLayout();
			this.gbWorkDates.SuspendLayout();
			this.gbCondition.SuspendLayout();
			this.gbByDateInterval.SuspendLayout();
			this.gbByEvidenceDate.SuspendLayout();
			base.SuspendLayout();
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[6] { this.tsbFilter, this.toolStripSeparator2, this.tsbRefresh, this.tsbzClear, this.tsbOK, this.tsbClose });
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip1";
			this.toolStrip.Size = new System.Drawing.Size(729, 25);
			this.toolStrip.TabIndex = 0;
			this.toolStrip.Text = "toolStrip1";
			this.tsbFilter.Image = (System.Drawing.Image)componentResourceManager.GetObject(ReportStrings.FilterImage());
			this.tsbFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbFilter.Name = "tsbFilter";
			this.tsbFilter.Size = new System.Drawing.Size(82, 22);
			this.tsbFilter.Text = "Filtrovat";
			this.tsbFilter.Click += new System.EventHandler(Confirm_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			this.tsbRefresh.Image = (System.Drawing.Image)componentResourceManager.GetObject(ReportStrings.RefreshImage());
			this.tsbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbRefresh.Name = "tsbRefresh";
			this.tsbRefresh.Size = new System.Drawing.Size(73, 22);
			this.tsbRefresh.Text = "Obnovit";
			this.tsbRefresh.Click += new System.EventHandler(AddDay_Click);
			this.tsbzClear.Image = (System.Drawing.Image)componentResourceManager.GetObject(ReportStrings.ClearImage());
			this.tsbzClear.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbzClear.Name = "tsbzClear";
			this.tsbzClear.Size = new System.Drawing.Size(90, 22);
			this.tsbzClear.Text = "Vyčistit sestavu";
			this.tsbzClear.Click += new System.EventHandler(AddInterval_Click);
			this.tsbOK.Image = (System.Drawing.Image)componentResourceManager.GetObject(ReportStrings.OkImage());
			this.tsbOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOK.Name = "tsbOK";
			this.tsbOK.Size = new System.Drawing.Size(62, 22);
			this.tsbOK.Text = "OK";
			this.tsbOK.Click += new System.EventHandler(EditSelected_Click);
			this.tsbClose.Image = (System.Drawing.Image)componentResourceManager.GetObject(ReportStrings.CloseImage());
			this.tsbClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbClose.Name = "tsbClose";
			this.tsbClose.Size = new System.Drawing.Size(72, 22);
			this.tsbClose.Text = "Storno";
			this.tsbClose.Click += new System.EventHandler(RemoveSelected_Click);
			this.gbHeader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.gbHeader.Controls.Add(this.label3);
			this.gbHeader.Controls.Add(this.tbHeader);
			this.gbHeader.Controls.Add(this.label4);
			this.gbHeader.Location = new System.Drawing.Point(13, 40);
			this.gbHeader.Name = "gbHeader";
			this.gbHeader.Size = new System.Drawing.Size(704, 130);
			this.gbHeader.TabIndex = 1;
			this.gbHeader.TabStop = false;
			this.gbHeader.Text = "Hlavička tiskové sestavy";
			this.tbHeader.AcceptsReturn = true;
			this.tbHeader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tbHeader.Location = new System.Drawing.Point(124, 45);
			this.tbHeader.Name = "tbHeader";
			this.tbHeader.Size = new System.Drawing.Size(547, 20);
			this.tbHeader.TabIndex = 3;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(33, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(84, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "Uživatelský text";
			this.gbWorkDates.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.gbWorkDates.Controls.Add(this.lvWorkDays);
			this.gbWorkDates.Location = new System.Drawing.Point(13, 190);
			this.gbWorkDates.Name = "gbWorkDates";
			this.gbWorkDates.Size = new System.Drawing.Size(704, 177);
			this.gbWorkDates.TabIndex = 2;
			this.gbWorkDates.TabStop = false;
			this.gbWorkDates.Text = "Pracovní dny";
			this.lvWorkDays.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lvWorkDays.Columns.AddRange(new System.Windows.Forms.ColumnHeader[1] { this.chWorkDay });
			this.lvWorkDays.FullRowSelect = true;
			this.lvWorkDays.GridLines = true;
			listViewItem.StateImageIndex = 0;
			this.lvWorkDays.Items.AddRange(new System.Windows.Forms.ListViewItem[1] { listViewItem });
			this.lvWorkDays.Location = new System.Drawing.Point(3, 16);
			this.lvWorkDays.MultiSelect = false;
			this.lvWorkDays.Name = "lvWorkDays";
			this.lvWorkDays.Size = new System.Drawing.Size(695, 155);
			this.lvWorkDays.TabIndex = 0;
			this.lvWorkDays.UseCompatibleStateImageBehavior = false;
			this.lvWorkDays.View = System.Windows.Forms.View.Details;
			this.chWorkDay.Text = "Dle data evidence";
			this.chWorkDay.Width = 688;
			this.gbCondition.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.gbCondition.Controls.Add(this.btnToLeftDate);
			this.gbCondition.Controls.Add(this.btnToRightDate);
			this.gbCondition.Controls.Add(this.btnZrusit);
			this.gbCondition.Controls.Add(this.btnDatulozat);
			this.gbCondition.Controls.Add(this.gbByDateInterval);
			this.gbCondition.Controls.Add(this.gbByEvidenceDate);
			this.gbCondition.Location = new System.Drawing.Point(13, 382);
			this.gbCondition.Name = "gbCondition";
			this.gbCondition.Size = new System.Drawing.Size(704, 159);
			this.gbCondition.TabIndex = 3;
			this.gbCondition.TabStop = false;
			this.gbCondition.Text = "Podmínka úpravy datumu";
			this.btnToLeftDate.Image = (System.Drawing.Image)componentResourceManager.GetObject(ReportStrings.ToLeftImage());
			this.btnToLeftDate.Location = new System.Drawing.Point(225, 73);
			this.btnToLeftDate.Name = "btnToLeftDate";
			this.btnToLeftDate.Size = new System.Drawing.Size(25, 23);
			this.btnToLeftDate.TabIndex = 10;
			this.btnToLeftDate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnToLeftDate.UseVisualStyleBackColor = true;
			this.btnToLeftDate.Click += new System.EventHandler(btnToLeftDate_Click);
			this.btnToRightDate.Image = (System.Drawing.Image)componentResourceManager.GetObject(ReportStrings.ToRightImage());
			this.btnToRightDate.Location = new System.Drawing.Point(225, 35);
			this.btnToRightDate.Name = "btnToRightDate";
			this.btnToRightDate.Size = new System.Drawing.Size(25, 23);
			this.btnToRightDate.TabIndex = 9;
			this.btnToRightDate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnToRightDate.UseVisualStyleBackColor = true;
			this.btnToRightDate.Click += new System.EventHandler(btnToRightDate_Click);
			this.btnZrusit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnZrusit.Location = new System.Drawing.Point(534, 130);
			this.btnZrusit.Name = "btnZrusit";
			this.btnZrusit.Size = new System.Drawing.Size(75, 23);
			this.btnZrusit.TabIndex = 8;
			this.btnZrusit.Text = "Zrušit";
			this.btnZrusit.UseVisualStyleBackColor = true;
			this.btnZrusit.Click += new System.EventHandler(CancelCondition_Click);
			this.btnDatulozat.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnDatulozat.Location = new System.Drawing.Point(615, 130);
			this.btnDatulozat.Name = "btnDatulozat";
			this.btnDatulozat.Size = new System.Drawing.Size(75, 23);
			this.btnDatulozat.TabIndex = 6;
			this.btnDatulozat.Text = "Přidat";
			this.btnDatulozat.UseVisualStyleBackColor = true;
			this.btnDatulozat.Click += new System.EventHandler(ApplyCondition_Click);
			this.gbByDateInterval.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.gbByDateInterval.Controls.Add(this.checkDate);
			this.gbByDateInterval.Controls.Add(this.label1);
			this.gbByDateInterval.Controls.Add(this.label2);
			this.gbByDateInterval.Controls.Add(this.tpDateTo);
			this.gbByDateInterval.Controls.Add(this.tpDateFrom);
			this.gbByDateInterval.Location = new System.Drawing.Point(257, 20);
			this.gbByDateInterval.Name = "gbByDateInterval";
			this.gbByDateInterval.Size = new System.Drawing.Size(433, 104);
			this.gbByDateInterval.TabIndex = 5;
			this.gbByDateInterval.TabStop = false;
			this.gbByDateInterval.Text = "Dle matriky";
			this.checkDate.AutoSize = true;
			this.checkDate.Location = new System.Drawing.Point(6, 71);
			this.checkDate.Name = "checkDate";
			this.checkDate.Size = new System.Drawing.Size(137, 17);
			this.checkDate.TabIndex = 5;
			this.checkDate.Text = "Časové období úpravy";
			this.checkDate.UseVisualStyleBackColor = true;
			this.checkDate.CheckedChanged += new System.EventHandler(checkDate_CheckedChanged);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(214, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(19, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Do";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(19, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Od";
			this.tpDateTo.CustomFormat = "dd.MM.yyyy";
			this.tpDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.tpDateTo.Location = new System.Drawing.Point(214, 36);
			this.tpDateTo.Name = "tpDateTo";
			this.tpDateTo.Size = new System.Drawing.Size(200, 20);
			this.tpDateTo.TabIndex = 2;
			this.tpDateFrom.CustomFormat = "dd.MM.yyyy";
			this.tpDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.tpDateFrom.Location = new System.Drawing.Point(6, 36);
			this.tpDateFrom.Name = "tpDateFrom";
			this.tpDateFrom.Size = new System.Drawing.Size(200, 20);
			this.tpDateFrom.TabIndex = 1;
			this.gbByEvidenceDate.Controls.Add(this.tpDateEvidence);
			this.gbByEvidenceDate.Location = new System.Drawing.Point(6, 19);
			this.gbByEvidenceDate.Name = "gbByEvidenceDate";
			this.gbByEvidenceDate.Size = new System.Drawing.Size(213, 105);
			this.gbByEvidenceDate.TabIndex = 4;
			this.gbByEvidenceDate.TabStop = false;
			this.gbByEvidenceDate.Text = "Dle data evidence";
			this.tpDateEvidence.Location = new System.Drawing.Point(0, 37);
			this.tpDateEvidence.Name = "tpDateEvidence";
			this.tpDateEvidence.Size = new System.Drawing.Size(200, 20);
			this.tpDateEvidence.TabIndex = 0;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(33, 29);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(381, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "(pokud zde není uveden text, tiskne se výchozí hlavička)";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(729, 553);
			base.Controls.Add(this.gbCondition);
			base.Controls.Add(this.gbWorkDates);
			base.Controls.Add(this.gbHeader);
			base.Controls.Add(this.toolStrip);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(ReportStrings.FormIcon());
			base.Name = ReportStrings.FormName();
			this.Text = ReportStrings.FormText();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.gbHeader.ResumeLayout(false);
			this.gbHeader.PerformLayout();
			this.gbWorkDates.ResumeLayout(false);
			this.gbCondition.ResumeLayout(false);
			this.gbByDateInterval.ResumeLayout(false);
			this.gbByDateInterval.PerformLayout();
			this.gbByEvidenceDate.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
