/*
 * Shows a modal dialog with one date picker and hands the chosen day back to the caller through
 * public fields. Each constructor first calls Init to build the controls. It then seeds the picker
 * from a DateTime or a string, and for the type values "date1" and "date2" it switches the
 * picker's display formats. Pressing OK, by button or Enter, runs GetDate. GetDate copies the raw
 * picker value into date, builds the text DATE through GetOut, and sets DialogResult to close the
 * form. Cancel closes without touching date or DATE, so they keep their initial MinValue and empty
 * values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs.DB.Ctrls;

namespace lornerex.Welmerio.Reports
{
    public class frmReportDate : Form
    {
        /// <summary>
        /// Day offset that only GetOut applies, when it builds the text result. Constructors that
        /// do not take it leave it at 0.
        /// </summary>
        private int add;
        private IContainer components = null;
        private Button btnOK;
        private Button btnCancel;
        private bbDBDateTextBox eDat;
        /// <summary>
        /// Text result filled by GetDate; its format depends on type (see GetOut).
        /// </summary>
        public string DATE = string.Empty;
        /// <summary>
        /// Raw picker value at OK time, without the add offset, so it can differ from the day
        /// written in DATE.
        /// </summary>
        public DateTime date = DateTime.MinValue;
        /// <summary>
        /// Chooses the picker format in the constructors and the output format in GetOut. When
        /// empty, GetOut gives a short date and ignores add.
        /// </summary>
        private string type = string.Empty;
        /// <summary>
        /// Builds the controls and localizes them with the application-wide bbApp.Lng. The picker
        /// keeps whatever value Init leaves in it.
        /// </summary>
        public frmReportDate(bbLng lng)
        {
            this.Init();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }
        /// <summary>
        /// Seeds the picker with olddate, or with the current time when olddate is MinValue. It
        /// also stores the offset and applies the format for type. Unlike the other DateTime
        /// overloads, this one does not wrap the Value assignment in try/catch, so an exception
        /// from the control reaches the caller.
        /// </summary>
        public frmReportDate(DateTime olddate, string type, int add)
        {
            this.type = type;
            this.add = add;
            this.Init();
            if (olddate == DateTime.MinValue)
                olddate = DateTime.Now;
            this.eDat.Value = olddate;
            // date1 shows day, month name, year and hours:minutes in the picker.
            if (type == "date1")
            {
                this.eDat.CustomFormat = "dd. MMMM yyyy HH:mm";
                this.eDat.DBCustomFormat = "10. 06. 2005 01:08:00";
            }
            // Only date2 goes on past this check. It shows the date without time and uses the same
            // pattern for DBCustomFormat. Any other type keeps the formats set in Init.
            if (!(type == "date2"))
                return;
            this.eDat.CustomFormat = "dd. MMMM yyyy";
            this.eDat.DBCustomFormat = this.eDat.CustomFormat;
        }
        public frmReportDate(DateTime olddate, string type)
        {
            this.type = type;
            this.Init();
            if (olddate == DateTime.MinValue)
                olddate = DateTime.Now;
            // A value the control rejects is ignored, and the picker keeps its earlier value.
            try
            {
                this.eDat.Value = olddate;
            }
            catch
            {
            }
            if (type == "date1")
            {
                this.eDat.CustomFormat = "dd. MMMM yyyy HH:mm";
                this.eDat.DBCustomFormat = "10. 06. 2005 01:08:00";
            }
            if (!(type == "date2"))
                return;
            this.eDat.CustomFormat = "dd. MMMM yyyy";
            this.eDat.DBCustomFormat = this.eDat.CustomFormat;
        }
        /// <summary>
        /// Stores an offset but leaves type empty, so GetOut returns an unshifted short date and
        /// the offset has no effect on DATE.
        /// </summary>
        public frmReportDate(DateTime olddate, int add)
        {
            this.add = add;
            this.Init();
            if (olddate == DateTime.MinValue)
                olddate = DateTime.Now;
            try
            {
                this.eDat.Value = olddate;
            }
            catch
            {
            }
        }
        public frmReportDate(DateTime olddate)
        {
            this.Init();
            if (olddate == DateTime.MinValue)
                olddate = DateTime.Now;
            try
            {
                this.eDat.Value = olddate;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Parses olddate with Fmt.ConvertStringToDate. If that throws, or the picker rejects the
        /// result, the picker keeps the value from Init. type stays empty, so GetOut returns a
        /// short date.
        /// </summary>
        public frmReportDate(string olddate)
        {
            this.Init();
            try
            {
                this.eDat.Value = Fmt.ConvertStringToDate(olddate);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same as the string overload above, plus the format switch for date1 and date2.
        /// </summary>
        public frmReportDate(string olddate, string type)
        {
            this.Init();
            this.type = type;
            try
            {
                this.eDat.Value = Fmt.ConvertStringToDate(olddate);
            }
            catch
            {
            }
            if (type == "date1")
            {
                this.eDat.CustomFormat = "dd. MMMM yyyy HH:mm";
                this.eDat.DBCustomFormat = "10. 06. 2005 01:08:00";
            }
            if (!(type == "date2"))
                return;
            this.eDat.CustomFormat = "dd. MMMM yyyy";
            this.eDat.DBCustomFormat = this.eDat.CustomFormat;
        }
        /// <summary>
        /// Order matters here. date and DATE are filled before DialogResult is set, because setting
        /// DialogResult closes a form shown with ShowDialog, and the caller reads the fields
        /// afterwards.
        /// </summary>
        public void GetDate()
        {
            this.date = this.eDat.Value;
            this.DATE = this.GetOut();
            this.DialogResult = DialogResult.OK;
        }
        private void bbBtnOK_Click(object sender, EventArgs e) => this.GetDate();
        /// <summary>
        /// With an empty type the offset is ignored. Example: with type date2 and add 2, the picked
        /// value moves two days forward and is written as day, month name and year. With date1 or
        /// any other non-empty type, the shifted value goes through DateTime.ToString with the
        /// current culture and includes the time.
        /// </summary>
        private string GetOut()
        {
            if (this.type == string.Empty)
                return this.eDat.Value.ToShortDateString();
            DateTime dateTime = this.eDat.Value.AddDays(this.add);
            if (this.type == "date2")
                return dateTime.ToString("dd. MMMM yyyy");
            return dateTime.ToString();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the picker and both buttons, taking layout and texts from the form's resources.
        /// </summary>
        private void Init()
        {
            var componentResourceManager = new ComponentResourceManager(typeof(frmReportDate));
            this.eDat = new bbDBDateTextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.eDat.ConvertToUTC = false;
            componentResourceManager.ApplyResources(this.eDat, "eDAT");
            this.eDat.DBProperty = "DAT";
            // The constructors' CustomFormat patterns rely on this Custom format setting.
            this.eDat.Format = DateTimePickerFormat.Custom;
            this.eDat.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.eDat.Name = "eDAT";
            this.eDat.NullValue = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            componentResourceManager.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // OK has no DialogResult of its own; the form closes in GetDate, after the result
            // fields are set.
            this.btnOK.Click += new EventHandler(this.bbBtnOK_Click);
            // Cancel closes the form through its DialogResult, leaving date and DATE untouched.
            this.btnCancel.DialogResult = DialogResult.Cancel;
            componentResourceManager.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            // With no control box, the dialog closes only through OK or Cancel, or their keys:
            // Enter via AcceptButton and Esc via CancelButton.
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.eDat);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "frmReportDate";
            this.ResumeLayout(false);
        }
    }
}
