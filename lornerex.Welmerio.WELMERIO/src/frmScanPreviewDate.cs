/*
 * A modal date prompt. The caller passes a date, shows the dialog and, on DialogResult.OK, reads
 * Date. Enter and Escape press OK and Cancel through AcceptButton and CancelButton.
 */
using System;
using System.Windows.Forms;
using lornerex.App;

namespace lornerex.Welmerio.WELMERIO
{
    /// <summary>
    /// Datum jednoho kotoucku ve skenu (frmScanPreview): vyber data, OK / Zrusit.
    /// Nezadane datum (DateTime.MinValue) zacina dnesnim dnem.
    /// </summary>
    public class frmScanPreviewDate : Form
    {
        public static bbL strDatum = new bbL("Datum kotoučku", "*");
        public static bbL strOK = new bbL("OK", "*");
        public static bbL strZrusit = new bbL("Zrušit", "*");

        private DateTimePicker dtpDate;
        private Button butOK;
        private Button butCancel;

        public DateTime Date => dtpDate.Value.Date;

        public frmScanPreviewDate(DateTime date)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            // Any date outside the picker's range falls back to today, not only MinValue, because
            // assigning it to Value would throw.
            dtpDate.Value = date < dtpDate.MinDate || date > dtpDate.MaxDate ? DateTime.Today : date;
        }

        private void InitializeComponent()
        {
            dtpDate = new DateTimePicker();
            butOK = new Button();
            butCancel = new Button();
            SuspendLayout();
            dtpDate.Format = DateTimePickerFormat.Short;
            dtpDate.Location = new System.Drawing.Point(12, 12);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new System.Drawing.Size(200, 20);
            butOK.DialogResult = DialogResult.OK;
            butOK.Location = new System.Drawing.Point(12, 44);
            butOK.Name = "butOK";
            butOK.Size = new System.Drawing.Size(95, 25);
            butOK.Text = strOK;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new System.Drawing.Point(117, 44);
            butCancel.Name = "butCancel";
            butCancel.Size = new System.Drawing.Size(95, 25);
            butCancel.Text = strZrusit;
            AcceptButton = butOK;
            CancelButton = butCancel;
            ClientSize = new System.Drawing.Size(224, 81);
            Controls.Add(dtpDate);
            Controls.Add(butOK);
            Controls.Add(butCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmScanPreviewDate";
            StartPosition = FormStartPosition.CenterParent;
            Text = strDatum;
            ResumeLayout(false);
        }
    }
}
