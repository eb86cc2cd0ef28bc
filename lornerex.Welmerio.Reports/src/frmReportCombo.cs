/*
 * Shows a borderless popup with one drop-down list placed beside the mouse pointer and returns the
 * user's pick. Each constructor fills the list in one of three ways: from a string array, from a
 * lookup code resolved by LoadCBItems, or from a list of data objects. It then sizes the drop-down
 * with CalculateDropDownWidth and positions the form. The list opens on Shown, and a mouse
 * selection, or Enter after keyboard navigation, runs Make, which copies the choice into the
 * public fields and sets DialogResult to OK. Escape closes the form without that result.
 */
using System.Windows.Forms;
namespace lornerex.Welmerio.Reports
{

    public partial class frmReportCombo : Form
    {
        /// <summary>
        /// These are the results the caller reads once the form closes: TAG from the combo's Tag,
        /// ITEM as the selected item's ToString text, and NUM as its zero-based index in text form.
        /// They keep their initial values when no choice is made.
        /// </summary>
        public object TAG = null;
        public string ITEM = string.Empty;
        public string NUM = string.Empty;
        public string KOD = string.Empty;

        /// <summary>
        /// Any key press in the combo sets this, so the selection changes caused by arrow keys do
        /// not commit. Only Enter clears it, so after some other key, a later selection change
        /// commits only through Enter.
        /// </summary>
        bool bTabSelect = false;

        public frmReportCombo(string name, string[] items)
        {
            InitializeComponent();

            this.comboBox1.Items.AddRange(items);
            // DropDownList lets the user pick only listed entries and not type free text, so
            // SelectedItem is always one of the added items or null.
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;

            // Replaces the designer's fixed width of 300 with the widest item's measured width, so
            // short lists get a narrow drop-down and long entries still fit.
            this.comboBox1.DropDownWidth = CalculateDropDownWidth(comboBox1, items);

            // This step needs the size that InitializeComponent applied from resources, so it must
            // come after that call. The form's right edge lands 10 pixels right of the pointer and
            // its vertical middle on the pointer's height: a pointer at (50, 300) and a 200 by 24
            // form give x = 50 - 200 + 10 = -140 and y = 300 - 12 = 288.
            int x = System.Windows.Forms.Control.MousePosition.X - this.Size.Width + 10;
            int y = System.Windows.Forms.Control.MousePosition.Y - this.Size.Height / 2;

            // Only the left and top screen edges are clamped, so the example above ends at (0,
            // 288).
            if (x < 0) x = 0; if (y < 0) y = 0;
            this.SetDesktopLocation(x, y);
        }
        public frmReportCombo(string[] items)
        {
            InitializeComponent();

            this.comboBox1.Items.AddRange(items);
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;

            this.comboBox1.DropDownWidth = CalculateDropDownWidth(comboBox1, items);

            int x = System.Windows.Forms.Control.MousePosition.X - this.Size.Width + 10;
            int y = System.Windows.Forms.Control.MousePosition.Y - this.Size.Height / 2;

            if (x < 0) x = 0; if (y < 0) y = 0;
            this.SetDesktopLocation(x, y);
        }
        public frmReportCombo(string universalname)
        {
            InitializeComponent();

            // A null or unrecognised code gives an empty array, which leaves the list empty and
            // gives a drop-down width of 1.
            string[] items = LoadCBItems(universalname);

            this.comboBox1.Items.AddRange(items);
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;

            this.comboBox1.DropDownWidth = CalculateDropDownWidth(comboBox1, items);

            int x = System.Windows.Forms.Control.MousePosition.X - this.Size.Width + 10;
            int y = System.Windows.Forms.Control.MousePosition.Y - this.Size.Height / 2;

            if (x < 0) x = 0; if (y < 0) y = 0;
            this.SetDesktopLocation(x, y);
        }
        public frmReportCombo(string name, string kod)
        {
            InitializeComponent();

            // kod picks the list through LoadCBItems exactly as universalname does in the
            // constructor above.
            string[] items = LoadCBItems(kod);

            this.comboBox1.Items.AddRange(items);
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;

            this.comboBox1.DropDownWidth = CalculateDropDownWidth(comboBox1, items);

            int x = System.Windows.Forms.Control.MousePosition.X - this.Size.Width + 10;
            int y = System.Windows.Forms.Control.MousePosition.Y - this.Size.Height / 2;

            if (x < 0) x = 0; if (y < 0) y = 0;
            this.SetDesktopLocation(x, y);
        }

        public frmReportCombo(List<bvSnapshot> list)
        {
            InitializeComponent();

            List<string> items = new List<string>();

            foreach (bvSnapshot d in list)
            {
                // The width is measured on description, separator and note joined together, but
                // the combo stores the snapshot object itself and shows its ToString. ITEM in Make
                // is therefore that ToString result and not this joined text.
                items.Add(d.Snap.POPIS + ReportStrings.SnapshotSeparator() + d.Snap.POZNAMKA);
                this.comboBox1.Items.Add(d);
            }

            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.DropDownWidth = CalculateDropDownWidth(comboBox1, items.ToArray());

            int x = System.Windows.Forms.Control.MousePosition.X - this.Size.Width + 10;
            int y = System.Windows.Forms.Control.MousePosition.Y - this.Size.Height / 2;

            if (x < 0) x = 0; if (y < 0) y = 0;
            this.SetDesktopLocation(x, y);
        }

        public frmReportCombo(List<XVehicleMarkType> list)
        {
            InitializeComponent();

            List<string> items = new List<string>();

            foreach (XVehicleMarkType d in list)
            {
                // The combo holds only the type strings, so ITEM comes back as the type text and
                // the objects themselves are not kept.
                items.Add(d.type);
                this.comboBox1.Items.Add(d.type);
            }

            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.DropDownWidth = CalculateDropDownWidth(comboBox1, items.ToArray());

            int x = System.Windows.Forms.Control.MousePosition.X - this.Size.Width + 10;
            int y = System.Windows.Forms.Control.MousePosition.Y - this.Size.Height / 2;

            if (x < 0) x = 0; if (y < 0) y = 0;
            this.SetDesktopLocation(x, y);
        }

        public frmReportCombo(List<XVehicleMark> list)
        {
            InitializeComponent();

            List<string> items = new List<string>();

            foreach (XVehicleMark d in list)
            {
                items.Add(d.name);
                this.comboBox1.Items.Add(d.name);
            }

            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.DropDownWidth = CalculateDropDownWidth(comboBox1, items.ToArray());

            int x = System.Windows.Forms.Control.MousePosition.X - this.Size.Width + 10;
            int y = System.Windows.Forms.Control.MousePosition.Y - this.Size.Height / 2;

            if (x < 0) x = 0; if (y < 0) y = 0;
            this.SetDesktopLocation(x, y);
        }

        /// <summary>
        /// Maps a lookup code to its fixed list of choices. The switch on length only narrows which
        /// codes are compared, so a new code must go under the case that matches its own length or
        /// it will never match. A null or unmatched code falls through to an empty array, and each
        /// match returns a new array.
        /// </summary>
        private string[] LoadCBItems(string cbname)
        {
            if (cbname != null)
                switch (cbname.Length)
                {
                    case 5:
                        if (cbname == ReportStrings.CurrencyCode()) return new string[] { ReportStrings.Original(), ReportStrings.Equivalent() };
                        if (cbname == ReportStrings.SalesTypeCode()) return new string[] { ReportStrings.SalesType1(), ReportStrings.SalesType2() };
                        if (cbname == ReportStrings.PrintModeCode()) return new string[] { ReportStrings.PrintMode1(), ReportStrings.PrintMode2() };
                        if (cbname == ReportStrings.SourceCode()) return new string[] { ReportStrings.Source1(), ReportStrings.Source2() };
                        break;
                    case 8:
                        if (cbname == ReportStrings.CurrencyListCode())
                        {
                            // This is the only code whose choices come from data: the combo values
                            // that GetComboValues puts into values, turned into their key strings
                            // in list order.
                            List<lornerex.Libs.DataModel.bbDMComboValue> values = new List<lornerex.Libs.DataModel.bbDMComboValue>();
                            new lornerex.Welmerio.Objects.bbDM_MENA_COMBO().GetComboValues(values);
                            List<string> codes = new List<string>();
                            foreach (lornerex.Libs.DataModel.bbDMComboValue value in values)
                                codes.Add(value.Key.ToString());
                            return codes.ToArray();
                        }
                        if (cbname == ReportStrings.VykazTimeCode()) return new string[] { (string)REPLNG.strvykazvlocalcase, (string)REPLNG.strvykazvutccase };
                        break;
                    case 10:
                        if (cbname == ReportStrings.FilterDriverCode()) return new string[] { ReportStrings.FilterAll(), ReportStrings.FilterDriver() };
                        if (cbname == ReportStrings.OrderCode()) return new string[] { ReportStrings.Order1(), ReportStrings.Order2() };
                        if (cbname == ReportStrings.UnitCode()) return new string[] { ReportStrings.Unit1(), ReportStrings.Unit2() };
                        break;
                    case 11:
                        if (cbname == ReportStrings.TrailerTypeCode()) return new string[] { (string)REPLNG.cbtrailertypenaves, (string)REPLNG.cbtrailertypeprives };
                        if (cbname == ReportStrings.DriverModeCode()) return new string[] { ReportStrings.DriverMode1(), ReportStrings.DriverMode2() };
                        if (cbname == ReportStrings.GroupModeCode()) return new string[] { ReportStrings.GroupMode1(), ReportStrings.GroupMode2() };
                        if (cbname == ReportStrings.NormListCode()) return new string[] { (string)REPLNG.r906normlistnorm, (string)REPLNG.r906normlisttime };
                        if (cbname == ReportStrings.NormListAltCode()) return new string[] { (string)REPLNG.r906normlistnorm, (string)REPLNG.r906normlisttime };
                        if (cbname == ReportStrings.RangeCode()) return new string[] { ReportStrings.Range1(), ReportStrings.Range2() };
                        break;
                    case 12:
                        if (cbname == ReportStrings.FilterGroupCode()) return new string[] { ReportStrings.FilterAll(), ReportStrings.FilterGroup() };
                        if (cbname == ReportStrings.DisplayCode()) return new string[] { ReportStrings.Display1(), ReportStrings.Display2() };
                        if (cbname == ReportStrings.OutputCode()) return new string[] { ReportStrings.Output1(), ReportStrings.Output2() };
                        break;
                    case 13:
                        if (cbname == ReportStrings.OfficeTypeCode()) return new string[] { (string)REPLNG.cbofficetypemestskyurad, (string)REPLNG.cbofficetypemagistrat };
                        if (cbname == ReportStrings.OfficeTypeFullCode()) return new string[] { (string)REPLNG.cbofficetypemestskyurad, (string)REPLNG.cbofficetypemagistrat, (string)REPLNG.cbofficetypecelniurad };
                        if (cbname == ReportStrings.CheckScopeFullCode()) return new string[] { (string)REPLNG.User, (string)REPLNG.Center, (string)REPLNG.AllChecks };
                        if (cbname == ReportStrings.SortCode()) return new string[] { ReportStrings.Sort1(), ReportStrings.Sort2() };
                        if (cbname == ReportStrings.FilterVehicleCode()) return new string[] { ReportStrings.FilterAll(), ReportStrings.FilterVehicle() };
                        break;
                    case 14:
                        if (cbname == ReportStrings.OfficeTypeCityCode()) return new string[] { (string)REPLNG.cbofficetypemestskyurad, (string)REPLNG.cbofficetypemagistrat };
                        break;
                    case 15:
                        if (cbname == ReportStrings.OfficeTypeCustomsCode()) return new string[] { (string)REPLNG.cbofficetypemestskyurad, (string)REPLNG.cbofficetypemagistrat };
                        break;
                    case 16:
                        if (cbname == ReportStrings.FilterVehicleLongCode()) return new string[] { ReportStrings.FilterAll(), ReportStrings.FilterVehicle() };
                        if (cbname == ReportStrings.CheckScopeCode()) return new string[] { (string)REPLNG.User, (string)REPLNG.Center };
                        break;
                    case 18:
                        if (cbname == ReportStrings.TrailerKindCode()) return new string[] { ReportStrings.TrailerKind1(), ReportStrings.TrailerKind2() };
                        break;
                    case 2:
                        if (cbname == ReportStrings.CurrencyShortCode()) return new string[] { ReportStrings.Original(), ReportStrings.Equivalent() };

                        break;
                    case 4:
                        if (cbname == ReportStrings.SalesTypeShortCode()) return new string[] { ReportStrings.SalesType1(), ReportStrings.SalesType2() };
                        if (cbname == ReportStrings.SignalCode()) return new string[] { ReportStrings.Signal1(), ReportStrings.Signal2() };
                        break;
                    case 6:
                        if (cbname == ReportStrings.VykazTimeShortCode()) return new string[] { (string)REPLNG.strvykazvlocalcase, (string)REPLNG.strvykazvutccase };
                        if (cbname == ReportStrings.DetailCode()) return new string[] { ReportStrings.Detail1(), ReportStrings.Detail2() };
                        break;
                    case 9:
                        if (cbname == ReportStrings.StateTypeCode()) return new string[] { ReportStrings.StateTerm(), ReportStrings.StateReceived(), ReportStrings.StateDeleted() };
                        break;
                    case 3:
                        if (cbname == ReportStrings.TimeZoneCode()) return new string[] { (string)REPLNG.strLOCAL, (string)REPLNG.strUTC };
                        break;
                }
            return new string[0];
        }
        /// <summary>
        /// Returns the pixel width of the widest string in the combo's font, cut to an int. Widths
        /// of 84.2 and 129.7 give 129. An empty array gives 1, the least width the combo takes.
        /// </summary>
        int CalculateDropDownWidth(System.Windows.Forms.ComboBox comboBox, string[] list)
        {
            System.Drawing.Graphics g = comboBox.CreateGraphics();
            // The font is read after InitializeComponent has applied resources, so the measurement
            // matches the font the list draws with.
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

        /// <summary>
        /// Commits the current selection. With nothing selected it returns before touching any
        /// field, so DialogResult stays unset and the form stays open. Picking the third item sets
        /// NUM to "2".
        /// </summary>
        private void Make()
        {
            if (this.comboBox1.SelectedItem == null) return;


            // TAG is overwritten only when the combo carries a Tag; otherwise it keeps its earlier
            // value, which is null by default.
            if (this.comboBox1.Tag != null)
                this.TAG = this.comboBox1.Tag;

            this.NUM = this.comboBox1.SelectedIndex.ToString();
            this.ITEM = this.comboBox1.SelectedItem.ToString();


            // On a form opened with ShowDialog, setting DialogResult also closes it.
            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Mouse picks arrive here with the flag clear and commit at once. Selection moves caused
        /// by the keyboard are ignored until Enter.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bTabSelect) return;
            this.Make();
        }

        private void comboBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // The flag is set before the key is checked, so the selection change this same arrow
            // key raises is skipped.
            bTabSelect = true;
            if (e.KeyCode == Keys.Enter)
            {
                // The flag is cleared before Make so that later mouse picks commit again.
                bTabSelect = false;
                this.Make();
            }
        }

        private void frmReportCombo_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this sees Escape even while the combo has focus, and closing
            // this way leaves DialogResult at something other than OK.
            if (e.KeyCode == Keys.Escape) this.Close();
        }



        private void frmReportCombo_Shown(object sender, EventArgs e)
        {
            // Opens the list as soon as the form appears, so the user can pick without first
            // clicking the combo.
            this.comboBox1.DroppedDown = true;
        }





    }


}
