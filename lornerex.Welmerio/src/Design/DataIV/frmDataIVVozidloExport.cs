/*
 * Defines a modal dialog where the user picks a time range in two text boxes and ticks three
 * checkboxes, all checked by default, plus four small wrappers that each hold a vehicle unit
 * record and a timestamp copied from it. The form only gathers choices: OK and Storno set
 * DialogResult and close, and the caller reads the public controls afterwards. The text boxes are
 * not parsed or checked here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Welmerio.Design.DataIV;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Design.DataIV
{
    /// <summary>
    /// Casod is copied from the record once, in the constructor, so it is not updated if Rec is
    /// replaced later.
    /// </summary>
    public class VVStazeni
    {
        /// <summary>
        /// The MinValue default is always overwritten, because the only constructor sets it.
        /// </summary>
        public DateTime Casod { get; set; } = DateTime.MinValue;
        private ValbevoVuDownloadActivityData_G2 rec;

        public ValbevoVuDownloadActivityData_G2 Rec { get => rec; set => rec = value; }

        public VVStazeni(ValbevoVuDownloadActivityData_G2 rec)
        { 
            // Reading rec.DownloadingTime before anything else means a null rec throws before Rec
            // is assigned.
            this.Casod = rec.DownloadingTime.Value;
            this.Rec = rec;
        }
    }
    /// <summary>
    /// As in VVStazeni, Casod is copied from LockInTime once, in the constructor.
    /// </summary>
    public class VVFirma
    {
        public DateTime Casod { get; set; } = DateTime.MinValue;
        private ValbevoVuCompanyLocksRecord_G2 rec;

        public ValbevoVuCompanyLocksRecord_G2 Rec { get => rec; set => rec = value; }

        public VVFirma(ValbevoVuCompanyLocksRecord_G2 rec)
        {
            this.Casod = rec.LockInTime.Value;
            this.Rec = rec;
        }
    }

    /// <summary>
    /// Oldtime is taken from DownloadPeriodBeginTime once, so replacing Rec later leaves it
    /// unchanged.
    /// </summary>
    public class VVKontrola
    {
        public DateTime Oldtime { get; set; } = DateTime.MinValue;
        private ValbevoVuControlActivityRecord_G2 rec;

        public ValbevoVuControlActivityRecord_G2 Rec { get => rec; set => rec = value; }

        public VVKontrola(ValbevoVuControlActivityRecord_G2 rec)
        {
            this.Oldtime = rec.DownloadPeriodBeginTime.Value;
            this.Rec = rec;
        }
    }

    public class VVKalibrace
    {
        public DateTime Oldtime { get; set; } = DateTime.MinValue;
        private ValbevoVuCalibrationRecord_G2_2 rec;

        public ValbevoVuCalibrationRecord_G2_2 Rec { get => rec; set => rec = value; }

        /// <summary>
        /// The G2 record is converted to G2_2 so both constructors store the same Rec type. Oldtime
        /// is read from the source record before the conversion.
        /// </summary>
        public VVKalibrace(ValbevoVuCalibrationRecord_G2 rec)
        {
            this.Oldtime = rec.OldTimeValue.Value;
            this.Rec = ValbevoVuCalibrationRecord_G2_2.FromG2(rec);
        }
        public VVKalibrace(ValbevoVuCalibrationRecord_G2_2 rec)
        {
            this.Oldtime = rec.OldTimeValue.Value;
            this.Rec = rec;
        }
    }

    public class frmDataIVVozidloExport : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Button button1;
        private Button button2;
        /// <summary>
        /// These controls are public so the chosen range and content can be read from outside the
        /// form.
        /// </summary>
        public CheckBox eUdalosti;
        public TextBox eCAS_OD;
        public TextBox eCAS_DO;
        public CheckBox eRychlosti;
        public CheckBox eTechnicka;

        public frmDataIVVozidloExport(bbLng lng)
        {
            InitializeComponent();
            // Localize runs after InitializeComponent so that the controls it changes already
            // exist. Both constructors localize with bbApp.Lng.
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);
        }
        public frmDataIVVozidloExport()
        {
            InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);
        }
        /// <summary>
        /// OK has no DialogResult set in the designer, so it is set here. Storno's Cancel is also
        /// set on the button itself and through CancelButton.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; base.Dispose handles the child
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout defers layout while the controls are configured, and ResumeLayout with
        /// PerformLayout applies it once at the end. AcceptButton and CancelButton map Enter and
        /// Esc to OK and Storno.
        /// </summary>
        private void InitializeComponent()
        {
            eUdalosti = new CheckBox();
            eCAS_OD = new TextBox();
            eCAS_DO = new TextBox();
            label1 = new Label();
            eRychlosti = new CheckBox();
            eTechnicka = new CheckBox();
            button1 = new Button();
            button2 = new Button();
            SuspendLayout();
            // 
            // eUdalosti
            // 
            eUdalosti.AutoSize = true;
            eUdalosti.Checked = true;
            eUdalosti.CheckState = CheckState.Checked;
            eUdalosti.Location = new Point(25, 77);
            eUdalosti.Name = "eUdalosti";
            eUdalosti.Size = new Size(114, 17);
            eUdalosti.TabIndex = 0;
            eUdalosti.Text = "Události a poruchy";
            eUdalosti.UseVisualStyleBackColor = true;
            // 
            // eCAS_OD
            // 
            eCAS_OD.Location = new Point(25, 40);
            eCAS_OD.Name = "eCAS_OD";
            eCAS_OD.Size = new Size(100, 20);
            eCAS_OD.TabIndex = 1;
            // 
            // eCAS_DO
            // 
            eCAS_DO.Location = new Point(131, 40);
            eCAS_DO.Name = "eCAS_DO";
            eCAS_DO.Size = new Size(100, 20);
            eCAS_DO.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(22, 24);
            label1.Name = "label1";
            label1.Size = new Size(77, 13);
            label1.TabIndex = 3;
            label1.Text = "Čas od - do";
            // 
            // eRychlosti
            // 
            eRychlosti.AutoSize = true;
            eRychlosti.Checked = true;
            eRychlosti.CheckState = CheckState.Checked;
            eRychlosti.Location = new Point(25, 100);
            eRychlosti.Name = "eRychlosti";
            eRychlosti.Size = new Size(87, 17);
            eRychlosti.TabIndex = 4;
            eRychlosti.Text = "Rychlosti";
            eRychlosti.UseVisualStyleBackColor = true;
            // 
            // eTechnicka
            // 
            eTechnicka.AutoSize = true;
            eTechnicka.Checked = true;
            eTechnicka.CheckState = CheckState.Checked;
            eTechnicka.Location = new Point(25, 123);
            eTechnicka.Name = "eTechnicka";
            eTechnicka.Size = new Size(101, 17);
            eTechnicka.TabIndex = 5;
            eTechnicka.Text = "Technická data";
            eTechnicka.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            button1.Location = new Point(254, 198);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 6;
            button1.Text = "OK";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // button2
            // 
            button2.DialogResult = DialogResult.Cancel;
            button2.Location = new Point(173, 198);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 7;
            button2.Text = "Storno";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(button2_Click);
            // 
            // frmDataIVVozidloExport
            // 
            AcceptButton = button1;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button2;
            ClientSize = new Size(341, 233);
            Controls.Add(button2);
            Controls.Add(button1);
            Controls.Add(eTechnicka);
            Controls.Add(eRychlosti);
            Controls.Add(label1);
            Controls.Add(eCAS_DO);
            Controls.Add(eCAS_OD);
            Controls.Add(eUdalosti);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "frmDataIVVozidloExport";
            Text = "Export dat vozidla";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
