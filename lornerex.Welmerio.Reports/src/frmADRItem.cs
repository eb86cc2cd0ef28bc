/*
 * Dialog for editing one ADR line: a UN number, packing group, count and unit. Both text boxes are
 * parsed as integers when they lose focus and again on Save, with bad input shown in yellow. On
 * success the parsed and selected values are left in the public fields and DialogResult is set to
 * OK for the caller to read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.Welmerio.Reports;

namespace lornerex.Welmerio.Reports
{
    public partial class frmADRItem : Form
    {
        /// <summary>
        /// Record whether the last parse of each box succeeded; both must be true for Save to close
        /// the dialog.
        /// </summary>
        bool UNSet;
        bool AmountSet;

        /// <summary>
        /// Results for the caller, valid after DialogResult.OK; a failed parse keeps the previous
        /// number, because int.Parse throws before the assignment.
        /// </summary>
        public int UNNumber;
        public string Pack;
        public int Many;
        public string Unit;

        public frmADRItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only fills the controls; the flags stay false until a box loses focus or Save parses the
        /// text again.
        /// </summary>
        public frmADRItem(ADRItem i)
        {
            InitializeComponent();
            txtUN.Text = i.UN.ToString();
            cmbObalsk.Text = i.obalsk;
            txtPocet.Text = i.amount.ToString();
            cmbUnit.Text = i.unit;
        }


        public frmADRItem(int UN, string obalsk, int amount, string unit)
        {
            InitializeComponent();
            txtUN.Text = UN.ToString();
            cmbObalsk.Text = obalsk;
            txtPocet.Text = amount.ToString();
            cmbUnit.Text = unit;
        }

        public frmADRItem(bbLng lng)
        {
            InitializeComponent();

            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        private void txtUN_Leave(object sender, EventArgs e)
        {
            checkUN();
        }

        private void checkUN()
        {
            if (txtUN.Text != string.Empty)
                try
                {
                    // int.Parse uses the current culture, and any exception it throws, including
                    // overflow for values beyond int range, ends up in the catch.
                    UNNumber = int.Parse(txtUN.Text);
                    txtUN.BackColor = SystemColors.Window;
                    UNSet = true;
                    if(AmountSet) btnSave.Enabled = true;
                }
                catch
                {
                    txtUN.BackColor = Color.Yellow;
                    UNSet = false;
                    btnSave.Enabled = false;
                }
            else
            {
                // An emptied box turns Save off but keeps whatever background colour it last had.
                UNSet = false;
                btnSave.Enabled = false;
            }
        }

        private void checkAmount()
        {
            if (txtPocet.Text != string.Empty)
                try
                {
                    Many = int.Parse(txtPocet.Text);
                    txtPocet.BackColor = SystemColors.Window;
                    AmountSet = true;
                    // Unlike checkUN, this enables Save without looking at UNSet; btnSave_Click
                    // still requires both flags before it closes the dialog.
                    btnSave.Enabled = true;
                }
                catch
                {
                    txtPocet.BackColor = Color.Yellow;
                    AmountSet = false;
                    btnSave.Enabled = false;
                }
            else
            {
                AmountSet = false;
                btnSave.Enabled = false;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Both fields are parsed again here, so the stored numbers match the typed text.
            // Setting DialogResult closes the modal dialog; if a check
            // fails, the dialog stays open.
            checkUN();
            checkAmount();

            if (UNSet && AmountSet)
            {
                Pack = cmbObalsk.Text;
                Unit = cmbUnit.Text;
                DialogResult = DialogResult.OK;
            }

        }

        private void txtPocet_Leave(object sender, EventArgs e)
        {
            checkAmount();
        }

    }
}
