/*
 * Edits driver norms for one or more drivers at a single start date or over a date interval. The
 * full constructor stores the context, rebuilds one norm panel per user-visible group, shows the
 * first driver and loads the norms in force into the panels. Changing the start date or the norm
 * group reloads them through UpdateValues. On save, the user confirms when several drivers are
 * selected. One record is then written per driver per group panel, and the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Libs.FastII;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.WELMERIO.Ctrls;

using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.WELMERIO
{
    public class frmNormyRidicuEdit : Form
    {
		/// <summary>
		/// Source of the database for every commander the form opens.
		/// </summary>
		bbDBAppInfo m_Info;
        /// <summary>
        /// Passed unchanged to every load and insert, so all rows read or written belong to this
        /// one value.
        /// </summary>
        long m_ID_KONTROLA;
        /// <summary>
        /// Fixed by the constructor. It decides whether the end date is shown and whether saving
        /// calls InsertTime or InsertInterval.
        /// </summary>
        bool m_InsertInterval = false;
        /// <summary>
        /// Every ID here is written on save, while the form shows only the first.
        /// </summary>
        long[] m_ID_RIDICI_ARR;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panMezera;
        private System.Windows.Forms.ToolStrip toolStrip;
        public System.Windows.Forms.ToolStripButton butAccept;
        public System.Windows.Forms.ToolStripButton butZrusit;
        public System.Windows.Forms.ToolStripSeparator sepSearch;
        private FastIICollapsePanel panNormaSkupiny;
        private frmNormaRidice frmNormaRidice1;
        private frmNormaRidice frmNormaRidice2;
        private frmNormaRidice frmNormaRidice3;
        private FastIICollapsePanel panRidic;
        private ctrlFastIIReference eID_RIDIC;
        private ctrlFastIIDatetime eCAS;
        private ctrlFastIIDatetime eCAS_DO;
        private ctrlFastIICombo eNORMA_SKUPINA;

        /// <summary>
        /// Texts used only by the confirmation shown when more than one driver is selected.
        /// </summary>
        public static bbL strAno = new bbL("Ano", "");
        public static bbL strJeVybranoVizeRidicu = new bbL("Je vybráno více řidičů", "");
        public static bbL strNe = new bbL("Ne", "");
        public static bbL strSkutecneChcetePokracovat = new bbL("Skutečně chcete pokračovat?", "");
        public static bbL strUpozorneni = new bbL("Upozornění", "");

		/// <summary>
		/// Sets none of the data fields and takes the language from bbApp.Lng. It only builds and
		/// localizes the layout.
		/// </summary>
		public frmNormyRidicuEdit(bbLng lng)
		{
			InitializeComponent();
			bbLocalizationWinForms.Localize(bbApp.Lng, this);
		}

        public frmNormyRidicuEdit(bbDBAppInfo info, long[] ID_RIDICI_ARR, long ID_KONTROLA, DateTime CAS, DateTime CAS_DO, string SKUPINA, bool InsertInterval)
		{
			// Fields are set before the controls are filled, because the value-changed handlers
			// call UpdateValues, which reads m_Info and m_ID_KONTROLA.
			m_Info = info;
			m_ID_KONTROLA = ID_KONTROLA;
			m_InsertInterval = InsertInterval;
			m_ID_RIDICI_ARR = ID_RIDICI_ARR;

			InitializeComponent();
			bbLocalizationWinForms.Localize(bbApp.Lng, this);
			// Runs before any input value is set, so any UpdateValues triggered below works on
			// real group panels.
			UpdateSkupiny();
			using (bbDBCommander cmd = info.Database.CreateCommander())
			{
				// Requires at least one driver ID; an empty array throws here. Only the first
				// driver is shown, and only that driver's norms are loaded for display.
				bbRIDIC ridic = bbRIDIC.LoadByID(cmd, ID_RIDICI_ARR[0]);
				// UpdateValues reads eID_RIDIC.ValueLong, so this choice decides whose norms are
				// displayed.
				this.eID_RIDIC.UpdateValues(ridic);
				this.eID_RIDIC.Enabled = false;
			}
			this.eCAS.Value = CAS;
            this.eCAS_DO.Value = CAS_DO;
            this.eCAS_DO.Visible = InsertInterval;
            // The main group is shown in the combo under its configured default name rather than
            // its internal name.
            if (SKUPINA == AetrManager.GroupMain.Name)
			{
				SKUPINA = AetrSettings.Instance.FormNormyRidicu.GroupMainDefaultName;
			}
			this.eNORMA_SKUPINA.SetControlValue(SKUPINA, null, null);
            // In single-date mode the end date is hidden and kept equal to the start date.
            if (!InsertInterval)
            {
                this.eCAS_DO.Value = this.eCAS.Value;
            }
			// Final explicit reload once driver, dates and group are all in place.
			UpdateValues();
		}
		/// <summary>
		/// Opens one commander shared by all panels. Each lookup uses only the start date, and the
		/// end date plays no part in what is shown.
		/// </summary>
		public void UpdateValues()
		{
            using (bbDBCommander cmd = m_Info.Database.CreateCommander())
            {
                // The foreach casts every child to frmNormaRidice, which holds because
                // UpdateSkupiny adds only that type.
                foreach (frmNormaRidice panel in this.panNormaSkupiny.Panel.Controls)
                {
                    AetrNormaGroup nms = panel.Group;

                    // Loads the norm in force at the start date for this panel's group, within the
                    // chosen norm group.
                    bbNORMY_RIDICU nr = bbNORMY_RIDICU.LoadTime(cmd, this.eCAS.Value, this.eID_RIDIC.ValueLong, m_ID_KONTROLA, this.eNORMA_SKUPINA.Value as string, nms.Name);
                    if (nr != null)
                    {
                        // Fills the panel's norm code and time zone from the loaded record.
                        panel.panData.UpdateValues(nr);
                    }
                    else
                    {
                        // With no norm in force, the code is cleared and the time zone resets to
                        // the local one.
                        panel.eKOD_NORMY.SetControlValue(null, null, null);
                        panel.eCASOVE_PASMO.SetControlValue(TimeZoneInfo.Local.Id, null, null);
                    }
                }
            }
		}
		/// <summary>
		/// Hidden groups get no panel, so they are never loaded or saved. Example: for Groups A, B,
		/// C with B hidden, i=2 adds C, then i=0 adds A, so A is shown above C.
		/// </summary>
		public void UpdateSkupiny()
		{
			// Dispose removes a control from its parent, so index 0 is disposed until the
			// collection is empty. This also drops the three designer placeholders, whose Group is
			// null and would break UpdateValues.
			while (this.panNormaSkupiny.Panel.Controls.Count > 0)
			{
				this.panNormaSkupiny.Panel.Controls[0].Dispose();
			}
			// Groups are added last to first because, with Dock Top, the panel added last sits at
			// the top. This puts Groups[0] first on screen, matching the designer layout where the
			// last added placeholder is at the top.
			for (Int32 i = AetrManager.Groups.Count - 1; i >= 0; i--)
			{
				AetrNormaGroup nms = AetrManager.Groups[i];
				if (nms.UserVisible)
				{
					frmNormaRidice panel = new frmNormaRidice()
					{
						Parent = this.panNormaSkupiny.Panel,
						Dock = DockStyle.Top,
						Group = nms,
					};
					// Each panel is labelled with its group's description, starts in the local
					// time zone and receives the database context.
					panel.eNORMA_SKUPINA.Caption.Caption = nms.Description;
					panel.eCASOVE_PASMO.SetControlValue(TimeZoneInfo.Local.Id, null, null);
					panel.Info = m_Info;
					panel.Show();
				}
			}
		}

        /// <summary>
        /// The start date and the norm group from the combo are the same for every row; the norm
        /// code, time zone and group name come from each panel.
        /// </summary>
        void InsertUpdateNormaTime()
        {
            using (bbDBCommander cmd = m_Info.Database.CreateCommander())
            {
                // One row is written per driver per group panel, so 3 drivers and 2 panels make 6
                // calls. An unselected norm code is passed as null.
                foreach (Int64 id in m_ID_RIDICI_ARR)
                {
                    foreach (frmNormaRidice panel in this.panNormaSkupiny.Panel.Controls)
                    {
                        AetrNormaGroup nms = panel.Group;
                        string eKOD_NORMY = panel.eKOD_NORMY.Key as string;
                        string eCASOVE_PASMO = panel.eCASOVE_PASMO.Value as string;
                        bbNORMY_RIDICU.InsertTime(cmd, eCAS.Value, id, m_ID_KONTROLA, eKOD_NORMY, eNORMA_SKUPINA.Value as string, nms.Name, eCASOVE_PASMO);
                    }
                }
            }
        }

        /// <summary>
        /// Same driver and panel loop as InsertUpdateNormaTime, but each call carries both the
        /// start and end dates.
        /// </summary>
        void InsertNormaInterval()
        {
            using (bbDBCommander cmd = m_Info.Database.CreateCommander())
            {
                foreach (Int64 id in m_ID_RIDICI_ARR)
                {
                    foreach (frmNormaRidice panel in this.panNormaSkupiny.Panel.Controls)
                    {
                        AetrNormaGroup nms = panel.Group;
                        string eKOD_NORMY = panel.eKOD_NORMY.Key as string;
                        string eCASOVE_PASMO = panel.eCASOVE_PASMO.Value as string;
                        bbNORMY_RIDICU.InsertInterval(cmd, eCAS.Value, eCAS_DO.Value, id, m_ID_KONTROLA, eKOD_NORMY, eNORMA_SKUPINA.Value as string, nms.Name, eCASOVE_PASMO);
                    }
                }
            }
        }

        void butAccept_Click(Object sender, EventArgs e)
        {
            // A single driver is saved without asking; only Yes continues for several.
            if(m_ID_RIDICI_ARR.Length > 1)
            {
                // Builds a message such as "Je vybráno více řidičů 3." followed by the question on
                // a new line.
                if (TG_MESSAGE.Show(strUpozorneni, strJeVybranoVizeRidicu + " " + m_ID_RIDICI_ARR.Length.ToString() + ".\n" + strSkutecneChcetePokracovat, strAno, strNe, null) != TG_MESSAGE.TG_MESSAGE_RESULT.Yes)
                {
                    return;
                }
            }
            // The mode comes from the constructor flag, not from whether the two dates differ.
            if (!m_InsertInterval)
            {
                InsertUpdateNormaTime();
            }
            else
            {
                InsertNormaInterval();
            }
            // Reached only after saving, so an exception while saving leaves the dialog open.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Writes nothing; the caller sees Cancel.
        /// </summary>
        private void butZrusit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
		/// <summary>
		/// Wired to eCAS and eNORMA_SKUPINA only, so editing the end date does not reload the
		/// panels.
		/// </summary>
		private void Input_OnValueChanged(object sender, object value)
		{
			UpdateValues();
		}

        /// <summary>
        /// Disposes only the designer component container; child controls are disposed by the base
        /// Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The placeholders added here are replaced at run time. The form's
        /// controls are added Fill first and toolStrip last, so docking puts the toolbar at the
        /// top, then the spacer and driver panel, and the norm panel takes the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNormyRidicuEdit));
            this.panNormaSkupiny = new FastIICollapsePanel();
            this.frmNormaRidice1 = new frmNormaRidice();
            this.frmNormaRidice2 = new frmNormaRidice();
            this.frmNormaRidice3 = new frmNormaRidice();
            this.panRidic = new FastIICollapsePanel();
            this.eCAS = new ctrlFastIIDatetime();
            this.eCAS_DO = new ctrlFastIIDatetime();
            this.eNORMA_SKUPINA = new ctrlFastIICombo();
            this.eID_RIDIC = new ctrlFastIIReference();
            this.panMezera = new System.Windows.Forms.Panel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.butAccept = new System.Windows.Forms.ToolStripButton();
            this.butZrusit = new System.Windows.Forms.ToolStripButton();
            this.sepSearch = new System.Windows.Forms.ToolStripSeparator();
            this.panNormaSkupiny.Panel.SuspendLayout();
            this.panNormaSkupiny.SuspendLayout();
            this.panRidic.Panel.SuspendLayout();
            this.panRidic.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panNormaSkupiny
            // 
            this.panNormaSkupiny.CloseOtherPanels = false;
            this.panNormaSkupiny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panNormaSkupiny.Header.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.panNormaSkupiny.Header.Image = ((System.Drawing.Image)(resources.GetObject("panNormaSkupiny.Header.Image")));
            this.panNormaSkupiny.Header.Name = "Header";
            this.panNormaSkupiny.Header.TabIndex = 0;
            this.panNormaSkupiny.Header.TabStop = false;
            this.panNormaSkupiny.Header.Text = "Normy";
            this.panNormaSkupiny.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("panNormaSkupiny.Header.ValidationImage")));
            this.panNormaSkupiny.LastOpenedHeight = 200;
            this.panNormaSkupiny.Location = new System.Drawing.Point(10, 146);
            this.panNormaSkupiny.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panNormaSkupiny.Name = "panNormaSkupiny";
            this.panNormaSkupiny.Panel.AutoScroll = true;
            this.panNormaSkupiny.Panel.BackColor = System.Drawing.SystemColors.Window;
            this.panNormaSkupiny.Panel.Controls.Add(this.frmNormaRidice1);
            this.panNormaSkupiny.Panel.Controls.Add(this.frmNormaRidice2);
            this.panNormaSkupiny.Panel.Controls.Add(this.frmNormaRidice3);
            this.panNormaSkupiny.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panNormaSkupiny.Panel.FastLayout = false;
            this.panNormaSkupiny.Panel.Location = new System.Drawing.Point(0, 34);
            this.panNormaSkupiny.Panel.Name = "Panel";
            this.panNormaSkupiny.Panel.Padding = new System.Windows.Forms.Padding(10);
            this.panNormaSkupiny.Panel.Size = new System.Drawing.Size(801, 371);
            this.panNormaSkupiny.Panel.TabIndex = 2;
            this.panNormaSkupiny.Panel.UpdateParentWindowClientHeight = false;
            this.panNormaSkupiny.Size = new System.Drawing.Size(801, 408);
            this.panNormaSkupiny.TabIndex = 23;
            // 
            // frmNormaRidice1
            // 
            this.frmNormaRidice1.BackColor = System.Drawing.SystemColors.Window;
            this.frmNormaRidice1.Dock = System.Windows.Forms.DockStyle.Top;
            this.frmNormaRidice1.Group = null;
            this.frmNormaRidice1.Info = null;
            this.frmNormaRidice1.Location = new System.Drawing.Point(10, 174);
            this.frmNormaRidice1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.frmNormaRidice1.Name = "frmNormaRidice1";
            this.frmNormaRidice1.Size = new System.Drawing.Size(781, 82);
            this.frmNormaRidice1.TabIndex = 2;
            // 
            // frmNormaRidice2
            // 
            this.frmNormaRidice2.BackColor = System.Drawing.SystemColors.Window;
            this.frmNormaRidice2.Dock = System.Windows.Forms.DockStyle.Top;
            this.frmNormaRidice2.Group = null;
            this.frmNormaRidice2.Info = null;
            this.frmNormaRidice2.Location = new System.Drawing.Point(10, 92);
            this.frmNormaRidice2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.frmNormaRidice2.Name = "frmNormaRidice2";
            this.frmNormaRidice2.Size = new System.Drawing.Size(781, 82);
            this.frmNormaRidice2.TabIndex = 1;
            // 
            // frmNormaRidice3
            // 
            this.frmNormaRidice3.BackColor = System.Drawing.SystemColors.Window;
            this.frmNormaRidice3.Dock = System.Windows.Forms.DockStyle.Top;
            this.frmNormaRidice3.Group = null;
            this.frmNormaRidice3.Info = null;
            this.frmNormaRidice3.Location = new System.Drawing.Point(10, 10);
            this.frmNormaRidice3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.frmNormaRidice3.Name = "frmNormaRidice3";
            this.frmNormaRidice3.Size = new System.Drawing.Size(781, 82);
            this.frmNormaRidice3.TabIndex = 0;
            // 
            // panRidic
            // 
            this.panRidic.CloseOtherPanels = false;
            this.panRidic.Dock = System.Windows.Forms.DockStyle.Top;
            this.panRidic.Header.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.panRidic.Header.Image = ((System.Drawing.Image)(resources.GetObject("panRidic.Header.Image")));
            this.panRidic.Header.Name = "Header";
            this.panRidic.Header.ShowValidationImage = true;
            this.panRidic.Header.TabIndex = 0;
            this.panRidic.Header.TabStop = false;
            this.panRidic.Header.Text = "Řidič";
            this.panRidic.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("panRidic.Header.ValidationImage")));
            this.panRidic.LastOpenedHeight = 200;
            this.panRidic.Location = new System.Drawing.Point(10, 49);
            this.panRidic.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panRidic.Name = "panRidic";
            this.panRidic.Panel.BackColor = System.Drawing.SystemColors.Window;
            this.panRidic.Panel.Controls.Add(this.eCAS);
            this.panRidic.Panel.Controls.Add(this.eCAS_DO);
            this.panRidic.Panel.Controls.Add(this.eNORMA_SKUPINA);
            this.panRidic.Panel.Controls.Add(this.eID_RIDIC);
            this.panRidic.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panRidic.Panel.FastLayout = true;
            this.panRidic.Panel.Location = new System.Drawing.Point(0, 34);
            this.panRidic.Panel.Name = "Panel";
            this.panRidic.Panel.Padding = new System.Windows.Forms.Padding(10);
            this.panRidic.Panel.Size = new System.Drawing.Size(801, 60);
            this.panRidic.Panel.TabIndex = 2;
            this.panRidic.Panel.UpdateParentWindowClientHeight = false;
            this.panRidic.Size = new System.Drawing.Size(801, 97);
            this.panRidic.TabIndex = 24;
            // 
            // eCAS
            // 
            this.eCAS.Caption.Caption = "Od";
            this.eCAS.Caption.Used = true;
            this.eCAS.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbNORMY_RIDICU";
            this.eCAS.DataConnection.PropertyName = "CAS";
            this.eCAS.Localize.Localize = true;
            this.eCAS.Localize.Used = true;
            this.eCAS.Location = new System.Drawing.Point(12, 12);
            this.eCAS.Name = "eCAS";
            this.eCAS.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.eCAS.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.eCAS.Size = new System.Drawing.Size(96, 36);
            this.eCAS.TabIndex = 6;
            this.eCAS.ValidationState = true;
            this.eCAS.Value = new System.DateTime(1989, 12, 31, 23, 0, 0, 0);
            this.eCAS.OnValueChanged += new FastIIValueChanged(this.Input_OnValueChanged);
            // 
            // eCAS_DO
            // 
            this.eCAS_DO.Caption.Caption = "Do";
            this.eCAS_DO.Caption.Used = true;
            this.eCAS_DO.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbNORMY_RIDICU";
            this.eCAS_DO.DataConnection.PropertyName = "CAS";
            this.eCAS_DO.Localize.Localize = true;
            this.eCAS_DO.Localize.Used = true;
            this.eCAS_DO.Location = new System.Drawing.Point(112, 12);
            this.eCAS_DO.Name = "eCAS_DO";
            this.eCAS_DO.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.eCAS_DO.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.eCAS_DO.Size = new System.Drawing.Size(96, 36);
            this.eCAS_DO.TabIndex = 7;
            this.eCAS_DO.ValidationState = true;
            this.eCAS_DO.Value = new System.DateTime(1989, 12, 31, 23, 0, 0, 0);
            // 
            // eNORMA_SKUPINA
            // 
            this.eNORMA_SKUPINA.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbNORMY_RIDICU";
            this.eNORMA_SKUPINA.DataConnection.PropertyName = "NORMA_SKUPINA";
            this.eNORMA_SKUPINA.DataConnection.RefCaptionPropertyName = "NAZEV";
            this.eNORMA_SKUPINA.Location = new System.Drawing.Point(212, 12);
            this.eNORMA_SKUPINA.Name = "eNORMA_SKUPINA";
            this.eNORMA_SKUPINA.Size = new System.Drawing.Size(93, 35);
            this.eNORMA_SKUPINA.TabIndex = 8;
            this.eNORMA_SKUPINA.ValidationState = true;
            this.eNORMA_SKUPINA.OnValueChanged += new FastIIValueChanged(this.Input_OnValueChanged);
            // 
            // eID_RIDIC
            // 
            this.eID_RIDIC.AutoWidth = true;
            this.eID_RIDIC.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbNORMY_RIDICU";
            this.eID_RIDIC.DataConnection.PropertyName = "ID_RIDIC";
            this.eID_RIDIC.DataConnection.RefCaptionPropertyName = "JMENO";
            this.eID_RIDIC.Key = 0L;
            this.eID_RIDIC.Location = new System.Drawing.Point(309, 12);
            this.eID_RIDIC.Name = "eID_RIDIC";
            this.eID_RIDIC.ReadOnly = true;
            this.eID_RIDIC.Size = new System.Drawing.Size(480, 36);
            this.eID_RIDIC.TabIndex = 4;
            this.eID_RIDIC.ValidationState = true;
            this.eID_RIDIC.ValueLong = 0L;
            // 
            // panMezera
            // 
            this.panMezera.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMezera.Location = new System.Drawing.Point(10, 41);
            this.panMezera.Name = "panMezera";
            this.panMezera.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
            this.panMezera.Size = new System.Drawing.Size(801, 8);
            this.panMezera.TabIndex = 20;
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butAccept,
            this.butZrusit,
            this.sepSearch});
            this.toolStrip.Location = new System.Drawing.Point(10, 10);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(801, 31);
            this.toolStrip.TabIndex = 19;
            // 
            // butAccept
            // 
            this.butAccept.AutoToolTip = false;
            this.butAccept.Image = ((System.Drawing.Image)(resources.GetObject("butAccept.Image")));
            this.butAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butAccept.Name = "butAccept";
            this.butAccept.Size = new System.Drawing.Size(95, 28);
            this.butAccept.Text = "Uložit";
            this.butAccept.Click += new System.EventHandler(this.butAccept_Click);
            // 
            // butZrusit
            // 
            this.butZrusit.AutoToolTip = false;
            this.butZrusit.Image = ((System.Drawing.Image)(resources.GetObject("butZrusit.Image")));
            this.butZrusit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butZrusit.Name = "butZrusit";
            this.butZrusit.Size = new System.Drawing.Size(65, 28);
            this.butZrusit.Text = "Zrušit";
            this.butZrusit.Click += new System.EventHandler(this.butZrusit_Click);
            // 
            // sepSearch
            // 
            this.sepSearch.Name = "sepSearch";
            this.sepSearch.Size = new System.Drawing.Size(6, 31);
            // 
            // frmNormyRidicuEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(821, 564);
            this.Controls.Add(this.panNormaSkupiny);
            this.Controls.Add(this.panRidic);
            this.Controls.Add(this.panMezera);
            this.Controls.Add(this.toolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmNormyRidicuEdit";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Normy řidiče";
            this.panNormaSkupiny.Panel.ResumeLayout(false);
            this.panNormaSkupiny.ResumeLayout(false);
            this.panRidic.Panel.ResumeLayout(false);
            this.panRidic.Panel.PerformLayout();
            this.panRidic.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
