/*
 * Offers a borderless pick list of names with a text box above it that filters the list as the
 * user types. The full set of names stays in lst_Const, and each text change rebuilds the combo's
 * items from the names that contain the typed text, then reopens the list. A mouse click, a
 * selection change or Enter runs Make, which stores the choice in the public fields and sets
 * DialogResult to OK.
 */
using System.Windows.Forms;
namespace lornerex.Welmerio.Reports
{
    public partial class frmReportComboFilt : Form
    {
        public object TAG = null;
        public string ITEM = string.Empty;
        public string NUM = string.Empty;
        public string KOD = string.Empty;

        bool bTabSelect = false;

        /// <summary>
        /// lst_Const gets every name in the constructor and is only read afterwards. lst_Temp is
        /// rebuilt on each filter pass.
        /// </summary>
        private List<string> lst_Const = [];
        private List<string> lst_Temp = [];

        public frmReportComboFilt(List<XVehicleType> list)
        {
            InitializeComponent();

            this.textBox1.Clear();

            foreach (XVehicleType d in list)
            {
                lst_Const.Add(d.name);
                this.comboBox1.Items.Add(d.name);
            }

            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.DropDownWidth = CalculateDropDownWidth(comboBox1, lst_Const.ToArray());

            int x = System.Windows.Forms.Control.MousePosition.X - this.Size.Width + 10;
            int y = System.Windows.Forms.Control.MousePosition.Y - this.Size.Height / 2;

            if (x < 0) x = 0; if (y < 0) y = 0;
            this.SetDesktopLocation(x, y);
        }
        public frmReportComboFilt(List<XVehicleCategory> list)
        {
            InitializeComponent();

            this.textBox1.Clear();

            foreach (XVehicleCategory d in list)
            {
                lst_Const.Add(d.name);
                this.comboBox1.Items.Add(d.name);
            }

            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.DropDownWidth = CalculateDropDownWidth(comboBox1, lst_Const.ToArray());

            int x = System.Windows.Forms.Control.MousePosition.X - this.Size.Width + 10;
            int y = System.Windows.Forms.Control.MousePosition.Y - this.Size.Height / 2;

            if (x < 0) x = 0; if (y < 0) y = 0;
            this.SetDesktopLocation(x, y);
        }
        public frmReportComboFilt(List<XVehicleMarkType> list)
        {
            InitializeComponent();

            this.textBox1.Clear();

            foreach (XVehicleMarkType d in list)
            {
                lst_Const.Add(d.type);
                this.comboBox1.Items.Add(d.type);
            }

            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.DropDownWidth = CalculateDropDownWidth(comboBox1, lst_Const.ToArray());

            int x = System.Windows.Forms.Control.MousePosition.X - this.Size.Width + 10;
            int y = System.Windows.Forms.Control.MousePosition.Y - this.Size.Height / 2;

            if (x < 0) x = 0; if (y < 0) y = 0;
            this.SetDesktopLocation(x, y);
        }

        public frmReportComboFilt(List<XVehicleMark> list)
        {
            InitializeComponent();

            this.textBox1.Clear();

            foreach (XVehicleMark d in list)
            {
                lst_Const.Add(d.name);
                this.comboBox1.Items.Add(d.name);
            }

            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.DropDownWidth = CalculateDropDownWidth(comboBox1, lst_Const.ToArray());

            int x = System.Windows.Forms.Control.MousePosition.X - this.Size.Width + 10;
            int y = System.Windows.Forms.Control.MousePosition.Y - this.Size.Height / 2;

            if (x < 0) x = 0; if (y < 0) y = 0;
            this.SetDesktopLocation(x, y);
        }


        /// <summary>
        /// Width in pixels of the widest string in the combo font, truncated. An empty list gives
        /// 1, the least width the combo takes.
        /// </summary>
        int CalculateDropDownWidth(System.Windows.Forms.ComboBox comboBox, string[] list)
        {
            System.Drawing.Graphics g = comboBox.CreateGraphics();
            System.Drawing.Font font = comboBox.Font;
            int maxWidth = 0;
            foreach (string column in list)
            {
                int width = (int)g.MeasureString(column, font).Width;
                if (width > maxWidth)
                    maxWidth = width;
            }
            return System.Math.Max(1, maxWidth);
        }


        private void Make()
        {
            if (this.comboBox1.SelectedItem == null) return;


            if (this.comboBox1.Tag != null)
                this.TAG = this.comboBox1.Tag;

            this.NUM = this.comboBox1.SelectedIndex.ToString();
            this.ITEM = this.comboBox1.SelectedItem.ToString();


            this.DialogResult = DialogResult.OK;
        }


        #region ControlEvent
        /// <summary>
        /// Filtering uses case-sensitive Contains against text that the box upper-cases as it is
        /// typed. Typing "ab" gives "AB", which matches "SCAB" but not "Scab", and empty text
        /// matches every name, which restores the full list.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            lst_Temp.Clear();
            foreach (string i in lst_Const) if (i.Contains(textBox1.Text)) lst_Temp.Add(i);
            // Clearing the items drops the selection, and NUM in Make then counts positions in the
            // filtered list, not in lst_Const.
            comboBox1.Items.Clear();
            foreach (string i in lst_Temp) comboBox1.Items.Add(i);
            // DropDownWidth is not measured again here, so it stays fitted to the full list.
            comboBox1.DroppedDown = true;

        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped after keyboard navigation until Enter is pressed, as set up in
            // comboBox1_KeyDown.
            if (bTabSelect) return;
            this.Make();
        }

        private void comboBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key sets the flag, so arrow-key selection changes do not commit; Enter clears it
            // and commits.
            bTabSelect = true;
            if (e.KeyCode == Keys.Enter)
            {
                bTabSelect = false;
                this.Make();
            };
            if (e.KeyCode == Keys.Escape)
            {
                if (this.comboBox1.DroppedDown)
                    this.Close();
                else
                    this.comboBox1.DroppedDown = false;
            }
        }

        /// <summary>
        /// KeyPreview is not set on this form, so this runs only for keys the form itself receives
        /// and not for those sent to the text box or the combo.
        /// </summary>
        private void frmReportCombo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) this.Close();
        }

        private void frmReportComboFilt_Shown(object sender, EventArgs e)
        {
            this.comboBox1.DroppedDown = true;
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Down arrow hands control from the filter box to the open list, so further arrow keys
            // move through the matches.
            if (e.KeyCode == Keys.Down)
            {
                this.comboBox1.DroppedDown = true;
                this.comboBox1.Focus();

            }
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void comboBox1_TabIndexChanged(object sender, EventArgs e)
        {
            // Reopens the list whenever the combo's tab index changes.
            this.comboBox1.DroppedDown = true;
        }

        private void comboBox1_TabStopChanged(object sender, EventArgs e)
        {
            this.comboBox1.DroppedDown = true;
        }

        private void comboBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // A click commits only while no key has been pressed in the combo since the last
            // Enter. A click with nothing selected does nothing, because Make checks the selection
            // first.
            if (!bTabSelect) this.Make();

        }

        private void comboBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // The pointer passing over the combo takes focus from the filter box, so keys pressed
            // afterwards go to the combo and not to the text box.
            this.comboBox1.Focus();
        }


        #endregion


    }
}
