/*
 * Lets the user pick a time interval with two date pickers, a start and an end, kept inside bounds
 * given by the caller. The main constructor seeds the pickers from strings and stores the bounds.
 * If parsing fails, it shows the full range, with the end one minute before the upper bound. On
 * OK, GetDate clamps both pickers into the bounds, resets them to the full range if the start
 * falls after the end, and publishes them as strings in CAS_OD and CAS_DO. Cancel also ends with
 * OK, but publishes the full range.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
    public class frmReportInterval : Form
    {
        private IContainer components = null;
        private Label lblCompanyLicence;
        private Label lblZPG;
        private Button btnOK;
        private Button btnCancel;
        private HelpProvider bbHPInterval;
        public DateTimePicker eCAS_OD;
        public DateTimePicker eCAS_DO;
        public string CAS_OD = string.Empty;
        public string CAS_DO = string.Empty;
        /// <summary>
        /// Bounds stored as given. Every comparison converts them with ToLocalTime, which treats a
        /// value of unspecified kind as UTC. A maximum left at MinValue turns off the upper-bound
        /// checks in GetDate.
        /// </summary>
        private DateTime minimum = DateTime.MinValue;
        private DateTime maximum = DateTime.MinValue;

        /// <summary>
        /// Leaves both bounds at MinValue, so GetDate enforces no upper limit for this overload.
        /// </summary>
        public frmReportInterval(bbLng lng)
        {
            this.Init();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }

        public frmReportInterval(string casod, string casdo, DateTime k_casod, DateTime k_casdo)
        {
            this.Init();
            // Convert.ToDateTime parses with the current culture. If either string fails, both
            // pickers are reset, including one that parsed.
            try
            {
                this.eCAS_OD.Value = Convert.ToDateTime(casod);
                this.eCAS_DO.Value = Convert.ToDateTime(casdo);
            }
            catch
            {
                this.eCAS_OD.Value = k_casod.ToLocalTime();
                // The end is shown one minute before the upper bound. Example: an upper bound of
                // 16:00 displays as 15:59, so the picked end stays inside the bound.
                this.eCAS_DO.Value = k_casdo.AddMinutes(-1.0).ToLocalTime();
            }
            this.minimum = k_casod;
            this.maximum = k_casdo;
        }

        /// <summary>
        /// Example with bounds 08:00 and 16:00: the user picks 15:00 to 10:00. The end passes the
        /// 15:59 cap, but the start is after the end, so both reset to 08:00 and 15:59. The strings
        /// are written last, so CAS_OD and CAS_DO always reflect the clamped pickers.
        /// </summary>
        public void GetDate()
        {
            // The lower bound is applied even when minimum is MinValue.
            if (this.eCAS_OD.Value < this.minimum.ToLocalTime())
                this.eCAS_OD.Value = this.minimum.ToLocalTime();
            if (this.maximum != DateTime.MinValue && this.eCAS_DO.Value > this.maximum.ToLocalTime().AddMinutes(-1.0))
                this.eCAS_DO.Value = this.maximum.ToLocalTime().AddMinutes(-1.0);
            if (this.maximum != DateTime.MinValue && this.eCAS_OD.Value > this.eCAS_DO.Value)
            {
                this.eCAS_OD.Value = this.minimum.ToLocalTime();
                this.eCAS_DO.Value = this.maximum.AddMinutes(-1.0).ToLocalTime();
            }
            // ToString uses the current culture's date and time format; a caller must parse it
            // back the same way.
            this.CAS_OD = this.eCAS_OD.Value.ToString();
            this.CAS_DO = this.eCAS_DO.Value.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.GetDate();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Ignores the pickers and publishes the full bounded range. The end is one minute before
        /// the upper bound, matching the constructor's fallback.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.CAS_OD = this.minimum.ToLocalTime().ToString();
            this.CAS_DO = this.maximum.ToLocalTime().AddMinutes(-1.0).ToString();
            // Sets OK even here, so a caller that checks for OK receives the full range rather
            // than the user's edits.
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both pickers, their labels, the buttons and a help provider, taking layout and
        /// texts from the form's resources.
        /// </summary>
        private void Init()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmReportInterval));
            this.eCAS_OD = new DateTimePicker();
            this.lblCompanyLicence = new Label();
            this.eCAS_DO = new DateTimePicker();
            this.lblZPG = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.bbHPInterval = new HelpProvider();
            this.SuspendLayout();
            componentResourceManager.ApplyResources(this.eCAS_OD, "eCAS_OD");
            this.eCAS_OD.Format = DateTimePickerFormat.Custom;
            // Only the start picker gets an explicit lower limit; the end picker keeps the
            // control's default.
            this.eCAS_OD.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.eCAS_OD.Name = "eCAS_OD";
            componentResourceManager.ApplyResources(this.lblCompanyLicence, "lblCompanyLicence");
            this.lblCompanyLicence.Name = "lblCompanyLicence";
            componentResourceManager.ApplyResources(this.eCAS_DO, "eCAS_DO");
            this.eCAS_DO.Format = DateTimePickerFormat.Custom;
            this.eCAS_DO.Name = "eCAS_DO";
            componentResourceManager.ApplyResources(this.lblZPG, "lblZPG");
            this.lblZPG.Name = "lblZPG";
            // btnOK's own DialogResult and its Click handler both produce OK.
            this.btnOK.DialogResult = DialogResult.OK;
            componentResourceManager.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            componentResourceManager.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            componentResourceManager.ApplyResources(this.bbHPInterval, "bbHPInterval");
            this.AcceptButton = this.btnOK;
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblZPG);
            this.Controls.Add(this.lblCompanyLicence);
            this.Controls.Add(this.eCAS_DO);
            this.Controls.Add(this.eCAS_OD);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // The help keyword, navigator, text and visibility come from resources. The casts need
            // those entries to hold a HelpNavigator and a bool.
            this.bbHPInterval.SetHelpKeyword(this, componentResourceManager.GetString("bbHPInterval.HelpKeyword"));
            this.bbHPInterval.SetHelpNavigator(this, (HelpNavigator)componentResourceManager.GetObject("bbHPInterval.HelpNavigator"));
            this.bbHPInterval.SetHelpString(this, componentResourceManager.GetString("bbHPInterval.HelpString"));
            this.Name = "frmReportInterval";
            this.bbHPInterval.SetShowHelp(this, (bool)componentResourceManager.GetObject("bbHPInterval.ShowHelp"));
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
