/*
 * Shows a borderless pick-list form next to the mouse pointer and hands the chosen entry back
 * through public fields. Each constructor fills the combo box from a different source: a string
 * array, a code looked up by loadcodograd, snapshots, or vehicle-mark lists. It then sizes the
 * drop-down to the widest text and places the form. When the form is shown, the list drops down at
 * once; a mouse pick or Enter runs OnCBIndexChanged, which stores the index and text and sets
 * DialogResult to OK, while Esc closes the form. Typing in the search box rebuilds the list from
 * the items field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using RLib = lornerex.Libs.DataModel;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio;

namespace lornerex.Welmerio.Reports
{
    public partial class frmReportComboFilter : Form
    {
        /// <summary>
        /// Copied from cmb.Tag on selection, but only when that tag is not null; otherwise it keeps
        /// whatever a caller assigned.
        /// </summary>
        public object TAG;

        /// <summary>
        /// Source list for OnSearch. Only the XVehicleMarkType and XVehicleMark constructors fill
        /// it; in the others a parameter of the same name hides it, so this field stays empty
        /// there.
        /// </summary>
        private List<String> items = new List<String>();
        /// <summary>
        /// Results read by the caller after the dialog closes: ITEM is the selected item's ToString
        /// text and NUM is its zero-based index as a string, both empty until a selection is
        /// committed.
        /// </summary>
        public String ITEM = string.Empty;
        public String NUM = string.Empty;
        public String KOD = string.Empty;

        /// <summary>
        /// Set by any key pressed in the combo box and cleared by Enter; while it is true,
        /// SelectedIndexChanged does not commit, so stepping through entries with arrow keys
        /// doesn't close the form.
        /// </summary>
        private bool ENTERDOWN = false;

        /// <summary>
        /// Filtered copy of items, cleared and refilled on each search.
        /// </summary>
        private List<String> cmbitems = new List<string>();
        private List<String> found = new List<string>();
        public frmReportComboFilter(String name, string[] items)
        {
            InitializeComponent();
          
            this.cmb.Items.AddRange(items);
            this.cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb.DropDownWidth = calculateMaxWidth(cmb, items);

            // Puts the form's right edge 10 pixels past the pointer and centres it vertically on
            // it, then clamps negative coordinates to 0; e.g. a pointer at (50, 40) with a 200 x
            // 30 form gives X = -140, clamped to 0, and Y = 25.
            int X = MousePosition.X - Size.Width + 10;
            int Y = MousePosition.Y - Size.Height / 2;
            if (X < 0) { X = 0; }
            if (Y < 0) { Y = 0; }
            SetDesktopLocation(X, Y);
        }
        public frmReportComboFilter(string[] items)
        {
            InitializeComponent();
           
            this.cmb.Items.AddRange(items);
            this.cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb.DropDownWidth = calculateMaxWidth(cmb, items);

            int X = MousePosition.X - Size.Width + 10;
            int Y = MousePosition.Y - Size.Height / 2;
            if (X < 0) { X = 0; }
            if (Y < 0) { Y = 0; }
            SetDesktopLocation(X, Y);
        }
        public frmReportComboFilter(String universalname)
        {
            InitializeComponent();
            // loadcodograd returns an empty array for an unknown code, which leaves the list empty
            // and the drop-down width at 1.
            string[] items = loadcodograd(universalname);
            this.cmb.Items.AddRange(items);
            this.cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb.DropDownWidth = calculateMaxWidth(cmb, items);

            int X = MousePosition.X - Size.Width + 10;
            int Y = MousePosition.Y - Size.Height / 2;
            if (X < 0) { X = 0; }
            if (Y < 0) { Y = 0; }
            SetDesktopLocation(X, Y);
        }
        public frmReportComboFilter(String name, String kod)
        {
            InitializeComponent();
            string[] items = loadcodograd(kod);
            this.cmb.Items.AddRange(items);
            this.cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb.DropDownWidth = calculateMaxWidth(cmb, items);

            int X = MousePosition.X - Size.Width + 10;
            int Y = MousePosition.Y - Size.Height / 2;
            if (X < 0) { X = 0; }
            if (Y < 0) { Y = 0; }
            SetDesktopLocation(X, Y);
        }
        public frmReportComboFilter(List<bvSnapshot> list)
        {
            InitializeComponent();

            List<String> items = new List<String>();
            foreach (bvSnapshot snap in list)
            {
                // The combo box holds the snapshot objects themselves, so the displayed and
                // returned text comes from their ToString, while the width is measured from POPIS
                // and POZNAMKA joined by REPLNG.SPLIT.
                items.Add(snap.Snap.POPIS + REPLNG.SPLIT + snap.Snap.POZNAMKA);
                this.cmb.Items.Add(snap);
            }
            this.cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb.DropDownWidth = calculateMaxWidth(cmb, items.ToArray());

            int X = MousePosition.X - Size.Width + 10;
            int Y = MousePosition.Y - Size.Height / 2;
            if (X < 0) { X = 0; }
            if (Y < 0) { Y = 0; }
            SetDesktopLocation(X, Y);
        }
        public frmReportComboFilter(List<XVehicleMarkType> list)
        {
            InitializeComponent();

            txtSearch.Clear();

            foreach (XVehicleMarkType type in list)
            {
                items.Add(type.type);
                this.cmb.Items.Add(type.type);
            }
            this.cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb.DropDownWidth = calculateMaxWidth(cmb, items.ToArray());

            int X = MousePosition.X - Size.Width + 10;
            int Y = MousePosition.Y - Size.Height / 2;
            if (X < 0) { X = 0; }
            if (Y < 0) { Y = 0; }
            SetDesktopLocation(X, Y);
        }
        public frmReportComboFilter(List<XVehicleMark> list)
        {
            InitializeComponent();
            txtSearch.Clear();

            foreach (XVehicleMark mark in list)
            {
                items.Add(mark.name);
                this.cmb.Items.Add(mark.name);
            }
            // Unlike the other constructors, this one leaves the list editable with DropDown;
            // OnSearch switches it back to DropDownList.
            this.cmb.DropDownStyle = ComboBoxStyle.DropDown;
            this.cmb.DropDownWidth = calculateMaxWidth(cmb, items.ToArray());

            int X = MousePosition.X - Size.Width + 10;
            int Y = MousePosition.Y - Size.Height / 2;
            if (X < 0) { X = 0; }
            if (Y < 0) { Y = 0; }
            SetDesktopLocation(X, Y);
        }
        /// <summary>
        /// Maps a filter code to its fixed list of choices by testing each known code in turn and
        /// returning on the first match; a null or unmatched code gives an empty array. Several
        /// tests compare against only the leading characters of a REPLNG string, so the code must
        /// equal exactly that prefix, and Substring throws ArgumentOutOfRangeException if that
        /// string is shorter than the length taken.
        /// </summary>
        private string[] loadcodograd(string kod)
        {
            if (kod != null)
            {
                if (kod == REPLNG.strDATE.Substring(0, 11)) { return new string[] { REPLNG.strvykazvlocalcase, REPLNG.strvykazvutccase }; }
                if (kod == REPLNG.BACFACILITYTRAILERTYPE.Substring(0, 8)) { return new string[] { REPLNG.cbtrailertypenaves, REPLNG.cbtrailertypeprives }; }
                if (kod == REPLNG.BACPARKCONTROLLEROWNER.Substring(0, 13)) { return new string[] { REPLNG.cbofficetypemestskyurad, REPLNG.cbofficetypemagistrat }; }
                if (kod == REPLNG.BACPARKFLEETCONTROLLERTYPE.Substring(0, 13)) { return new string[] { REPLNG.cbofficetypemestskyurad, REPLNG.cbofficetypemagistrat, REPLNG.cbofficetypecelniurad }; }
                if (kod == REPLNG.BACPARKAUTHORITY) { return new string[] { REPLNG.cbofficetypemestskyurad, REPLNG.cbofficetypemagistrat }; }
                if (kod == REPLNG.U_NAMED_GROUP.Substring(0, 9)) { return new string[] { REPLNG.BUNEKZNAKNAS, REPLNG.BUNEKZNAKPRI }; }
                if (kod == REPLNG.Z_Status.Substring(0, 10)) { return new string[] { REPLNG.U_ZN_COMPLIANT, REPLNG.U_ZN_NOT_COMPLIANT }; }
                if (kod == REPLNG.P_PLCDOMIC.Substring(0, 7)) { return new string[] { REPLNG.P_PLATE_REG_FOREIGN, REPLNG.P_PLATE_REG_CZ }; }
                if (kod == REPLNG.T_VEHTYPE.Substring(0, 7)) { return new string[] { REPLNG.T_VEHTYPE_NORMAL, REPLNG.T_VEHTYPE_TRAILER }; }
                if (kod == REPLNG.P_CBVOZIDLO.Substring(0, 9)) { return new string[] { REPLNG.P_VEHTYPE_SOLO, REPLNG.P_VEHTYPE_TRAILER, REPLNG.P_VEHTYPE_SEMITRAILER }; }
                if (kod == REPLNG.H_VEHTYPE.Substring(0, 9)) { return new string[] { REPLNG.H_VEHTYPE_CARGO, REPLNG.H_VEHTYPE_PASSENGER }; }
                if (kod == REPLNG.R906NORMLIST) { return new string[] { REPLNG.r906normlistnorm, REPLNG.r906normlisttime }; }
                if (kod == REPLNG.R906NORMLISTOLD) { return new string[] { REPLNG.r906normlistnorm, REPLNG.r906normlisttime }; }
                if (kod == REPLNG.strDATEZONE) { return new string[] { REPLNG.strvykazvlocalcase, REPLNG.strvykazvutccase }; }
                if (kod == REPLNG.strTIMEZONE) { return new string[] { REPLNG.strLOCAL, REPLNG.strUTC }; }
                if (kod == REPLNG.UNIVERSAL_EXPORT_MENA)
                {
                    // The currency list is built at call time from the keys that bbDM_MENA_COMBO
                    // puts into the values list, in that list's order.
                    List<RLib.bbDMComboValue> values = new List<RLib.bbDMComboValue>();
                    new bbDM_MENA_COMBO().GetComboValues(values);
                    List<string> mena = new List<string>();
                    foreach (RLib.bbDMComboValue value in values)
                    {
                        mena.Add(value.Key.ToString());
                    }
                    return mena.ToArray();
                }
                if (kod == REPLNG.VEHICLEMARKTYPE) { return new string[] { REPLNG.VEHICLEMARKUNIVERSAL, REPLNG.VEHICLEMARKUSER }; }
                if (kod == REPLNG.DEALERTYPE) { return new string[] { REPLNG.FriendDealer, REPLNG.EnemyDealer }; }
                if (kod == REPLNG.CMBEMAILTYPE) { return new string[] { REPLNG.PersonalEmail, REPLNG.WorkEmail }; }
                if (kod == REPLNG.PERSON) { return new string[] { REPLNG.Male, REPLNG.Female }; }
                if (kod == REPLNG.REFERENCETABLE) { return new string[] { REPLNG.User, REPLNG.Center }; }
                if (kod == REPLNG.REFERENCETABLECHECK) { return new string[] { REPLNG.User, REPLNG.Center, REPLNG.AllChecks }; }
            }
            return new string[0];
        }
        /// <summary>
        /// Returns the widest text width in whole pixels, truncated. An empty array gives 1.
        /// </summary>
        private int calculateMaxWidth(ComboBox myComboBox, string[] items)
        {
            // calculate the width in pixels of the widest string
            Graphics myGraphics = myComboBox.CreateGraphics();
            Font myFont = myComboBox.Font;
            int pom1 = 0;
            int pom2 = 0;
            foreach (string xxxx in items)
            {
                // MeasureString returns a float and the cast drops the fraction, e.g. widths of
                // 87.6 and 120.3 give 87 and 120, so 120 is returned.
                pom2 = (int)myGraphics.MeasureString(xxxx, myFont).Width;
                if (pom2 > pom1) { pom1 = pom2; }
            }
            // Math.Max also gives 1 when every string measures under one pixel, such as when all
            // strings are empty.
            return Math.Max(1, pom1);
        }
        /// <summary>
        /// Maps BULTRAILER to bullowloader and BULSEMITRAILER to bulsidewindow; any other value,
        /// null included, falls through to bulshuttertilt.
        /// </summary>
        private string valuecheck(string check)
        {
            if (check == REPLNG.BULTRAILER) { return REPLNG.bullowloader; }
            if (check == REPLNG.BULSEMITRAILER) { return REPLNG.bulsidewindow; }
            return REPLNG.bulshuttertilt;
        }
        /// <summary>
        /// Commits the current selection, and does nothing when no item is selected, such as after
        /// a search has emptied the list. Setting DialogResult closes the form when it was opened
        /// with ShowDialog.
        /// </summary>
        private void OnCBIndexChanged()
        {
            if (cmb.SelectedItem != null)
            {
                //Kvůli návratové hodnotě dialogu && TAG u filtrovaných polí
                if (cmb.Tag != null) { TAG = cmb.Tag; }
                // NUM is the index within the list as currently shown, so after a search it counts
                // among the filtered entries, not the original ones.
                NUM = cmb.SelectedIndex.ToString();
                ITEM = cmb.SelectedItem.ToString();
                //Successful selected combobox item
                DialogResult = DialogResult.OK;
            }
        }
        private void OnClick(object sender, EventArgs e)
        {
            // Wired to SelectedIndexChanged; mouse picks commit only while no non-Enter key has
            // been pressed since the last Enter.
            if (ENTERDOWN == false) { OnCBIndexChanged(); }
        }
        private void OnShown(object sender, EventArgs e)
        {
            //Opening of ComboBox - Dropdown closes with click event
            cmb.DroppedDown = true;
        }
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            //Stupid behavior - click event - because of some reason is raisen after enter event ... it is problem
            ENTERDOWN = true;
            // Enter commits the current entry even if the index did not change, and clearing the
            // flag lets later mouse picks commit again.
            if (e.KeyCode == Keys.Enter)
            {
                ENTERDOWN = false;
                OnCBIndexChanged();
            }
        }
        private void OnESCDown(object sender, KeyEventArgs e)
        {
            // KeyPreview makes the form see Esc before the focused control. Closing this way
            // leaves ITEM and NUM unchanged, and a form opened with ShowDialog then reports
            // DialogResult.Cancel.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
        /// <summary>
        /// Rebuilds the list from the items field, keeping the entries that contain the search
        /// text. The box forces upper case and Contains is case-sensitive, so typing "ab" finds
        /// "CAB 12" but not "cab 12"; an empty box matches every entry.
        /// </summary>
        private void OnSearch(object sender, EventArgs e)
        {
            cmbitems.Clear();
            foreach (string ite in items)
            {
                if (ite.Contains(this.txtSearch.Text))
                {
                    cmbitems.Add(ite);
                }
            }
            this.cmb.Items.Clear();
            foreach(string it in cmbitems)
            {
                this.cmb.Items.Add(it);
            }
            this.cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            // The width is measured on the full items list, not the filtered one, so the drop-down
            // keeps the same width while filtering.
            this.cmb.DropDownWidth = this.calculateMaxWidth(cmb, items.ToArray());
        }
    }
}
