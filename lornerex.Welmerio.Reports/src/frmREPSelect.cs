/*
 * Builds a dialog with a two-column table of labelled inputs, one row for each report parameter
 * that is requested and that prms does not hold yet, and on OK copies the choices into the public
 * fields and back into prms. The constructors set the starting values and then call Build. Build
 * decides which controls exist. Accept reads only the controls that exist, so a null control means
 * the value was not asked for and its field keeps its starting value. The document constructors
 * leave prms null, so Accept also creates a bbDOKLAD from the type and note rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports.Dialogs;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Dialog asking for the report parameters that are still missing (interval, driver, vehicle,
    /// company, user), or for a new document of a driver (the doclad constructors). On OK the
    /// values are in CASOD/CASDO, id_driver, id_car, id_company, id_user and doklad, and are
    /// written back into the given milaBexReportParams.
    /// </summary>
    public class frmREPSelect : Form
    {
        /// <summary>
        /// Every constructor overwrites CASOD and CASDO. In the prms constructor, MinValue marks an
        /// interval that was not given.
        /// </summary>
        public DateTime CASOD = DateTime.MinValue;
        public DateTime CASDO = DateTime.MinValue;
        public long id_driver = 0;
        public long id_car = 0;
        public long id_company = 0;
        public long id_user = 0;
        public bbDOKLAD doklad = null;

        private readonly bbDBAppInfo info;
        private readonly milaBexReportParams prms;
        private readonly milaBexReportParams.ReportParamType[] requested;
        private readonly bool exactInterval;
        /// <summary>
        /// docDriver is nonzero only through the document constructors. It suppresses the driver
        /// combo, so the document's driver cannot be changed in the dialog.
        /// </summary>
        private readonly long docDriver;
        private readonly long docKontrola;

        /// <summary>
        /// AddRow increments RowCount, so each new row goes below the last one and the buttons end
        /// up in the row after all inputs.
        /// </summary>
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
        public DateTimePicker dtOD;
        public DateTimePicker dtDO;
        public ComboBox cmbRidic;
        public ComboBox cmbVozidlo;
        public ComboBox cmbFirma;
        public ComboBox cmbUzivatel;
        public ComboBox cmbTyp;
        public TextBox txtPoznamka;
        public Button btnOK;
        public Button btnCancel;

        /// <summary>
        /// Asks for the requested parameters that prms does not hold yet (prms may be null: then
        /// all requested ones are asked for).
        /// </summary>
        public frmREPSelect(bbDBAppInfo info, milaBexReportParams prms, params milaBexReportParams.ReportParamType[] requested)
            : this(info, prms, requested, null, DateTime.MinValue, DateTime.MinValue, false)
        { }

        /// <summary>
        /// As above with a caption and a preset interval; exactinterval keeps the times of day.
        /// </summary>
        public frmREPSelect(bbDBAppInfo info, milaBexReportParams prms, milaBexReportParams.ReportParamType[] requested, string caption, DateTime casod, DateTime casdo, bool exactinterval)
        {
            this.info = info;
            this.prms = prms;
            // A null requested array becomes empty, so Asks and Contains do not throw. Nothing is
            // then asked for and only the buttons are shown.
            this.requested = requested ?? new milaBexReportParams.ReportParamType[0];
            this.exactInterval = exactinterval;
            // The order of precedence is the explicit argument, then prms, then a default. With no
            // casod and no prms interval on 15 March, CASOD becomes 15 February 00:00 and CASDO
            // becomes 16 March 00:00, so today is included.
            this.CASOD = casod != DateTime.MinValue ? casod : prms != null && prms.CAS_OD != DateTime.MinValue ? prms.CAS_OD : DateTime.Today.AddMonths(-1);
            this.CASDO = casdo != DateTime.MinValue ? casdo : prms != null && prms.CAS_DO != DateTime.MinValue ? prms.CAS_DO : DateTime.Today.AddDays(1);
            // Copying the ids from prms lets the combos preselect the current values. Without prms
            // they stay 0.
            if (prms != null)
            {
                this.id_driver = prms.ID_RIDICI;
                this.id_car = prms.ID_VOZIDLA;
                this.id_company = prms.ID_FIRMY;
                this.id_user = prms.ID_USER;
            }
            this.Build(caption);
        }

        /// <summary>
        /// New document for a driver of a check, over the interval casod..casdo.
        /// </summary>
        public frmREPSelect(bbDBAppInfo info, string caption, DateTime casod, DateTime casdo, bbKONTROLARIDICI ridic, bool exactinterval)
            : this(info, caption, casod, casdo, ridic?.ID_RIDICI ?? 0, ridic?.ID_KONTROLA ?? 0, exactinterval)
        { }

        /// <summary>
        /// New document for a driver, over the interval casod..casdo.
        /// </summary>
        public frmREPSelect(bbDBAppInfo info, string caption, DateTime casod, DateTime casdo, bbRIDIC ridic)
            : this(info, caption, casod, casdo, ridic?.ID_RIDICI ?? 0, 0, true)
        { }

        /// <summary>
        /// prms stays null here, so Build adds the document rows and Accept writes nothing back
        /// into a parameter object.
        /// </summary>
        private frmREPSelect(bbDBAppInfo info, string caption, DateTime casod, DateTime casdo, long id_ridici, long id_kontrola, bool exactinterval)
        {
            this.info = info;
            this.requested = new[] { milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Doklad };
            this.exactInterval = exactinterval;
            this.CASOD = casod;
            this.CASDO = casdo;
            // With a null driver, docDriver is 0 but no driver combo appears either, because only
            // Interval and Doklad are requested.
            this.id_driver = this.docDriver = id_ridici;
            this.docKontrola = id_kontrola;
            this.Build(caption);
        }

        /// <summary>A parameter is asked for when it is requested and prms does not hold it yet.</summary>
        private bool Asks(params milaBexReportParams.ReportParamType[] types)
        {
            // True when any one of the given types is requested and prms is null or
            // prms.CheckParam returns false for it. An empty argument list gives false.
            return types.Any(t => this.requested.Contains(t) && (this.prms == null || !this.prms.CheckParam(t)));
        }

        private void Build(string caption)
        {
            this.SuspendLayout();
            this.Text = caption ?? string.Empty;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // The interval pickers are also built when driver data or vehicle data is asked for,
            // not only when Interval is.
            if (this.Asks(milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.DataRidic, milaBexReportParams.ReportParamType.DataVozidlo))
            {
                string format = this.exactInterval ? "dd.MM.yyyy HH:mm" : "dd.MM.yyyy";
                // Clamp keeps DateTimePicker.Value from throwing on out-of-range dates, such as
                // the MinValue that the document constructors may pass on.
                this.dtOD = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = format, Value = Clamp(this.CASOD) };
                this.dtDO = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = format, Value = Clamp(this.CASDO) };
                this.AddRow(SelectLanguageResources.Text1(), this.dtOD);
                this.AddRow(SelectLanguageResources.Text2(), this.dtDO);
            }
            // The driver combo is skipped when a document driver is fixed, even if driver data is
            // requested.
            if (this.docDriver == 0 && this.Asks(milaBexReportParams.ReportParamType.Ridic, milaBexReportParams.ReportParamType.DataRidic))
                this.cmbRidic = this.AddCombo(SelectLanguageResources.Text3(), c => bbRIDIC.Load(c, this.info, false), r => r.ID_RIDICI, this.id_driver);
            if (this.Asks(milaBexReportParams.ReportParamType.Vozidlo, milaBexReportParams.ReportParamType.DataVozidlo))
                this.cmbVozidlo = this.AddCombo(SelectLanguageResources.Text4(), c => bbVOZIDLO.Load(c, this.info, false), v => v.ID_VOZIDLA, this.id_car);
            // Companies and users are loaded for the current user's web group. WebGroup is 0 when
            // info or its user is missing. OfType keeps only the bbFIRMA rows.
            if (this.Asks(milaBexReportParams.ReportParamType.Firma))
                this.cmbFirma = this.AddCombo(SelectLanguageResources.Text5(), c => bbFIRMA.Load(c, this.WebGroup).OfType<bbFIRMA>().ToArray(), f => f.ID_FIRMY, this.id_company);
            if (this.Asks(milaBexReportParams.ReportParamType.User))
                this.cmbUzivatel = this.AddCombo(SelectLanguageResources.Text6(), c => bbUZIVATEL.Load(c, this.WebGroup, false), u => u.ID_UZIVATEL, this.id_user);
            // The type and note rows are built only without prms, which covers the document
            // constructors and the prms constructor when it is called with null prms and Doklad
            // requested.
            if (this.requested.Contains(milaBexReportParams.ReportParamType.Doklad) && this.prms == null)
            {
                var types = new List<lornerex.Libs.DataModel.bbDMComboValue>();
                new bbDMDokladTypCombo().GetComboValues(types);
                this.cmbTyp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
                this.cmbTyp.Items.AddRange(types.ToArray());
                // The first type is preselected so Accept gets a key unless the list is empty.
                if (this.cmbTyp.Items.Count > 0)
                    this.cmbTyp.SelectedIndex = 0;
                this.AddRow(SelectLanguageResources.Text7(), this.cmbTyp);
                this.txtPoznamka = new TextBox { Width = 260 };
                this.AddRow(SelectLanguageResources.Text8(), this.txtPoznamka);
            }

            // The button captions are the enum names "OK" and "Cancel". The Click handler runs
            // Accept before ShowDialog returns with the button's DialogResult.
            this.btnOK = new Button { Text = nameof(DialogResult.OK), DialogResult = DialogResult.OK };
            this.btnCancel = new Button { Text = nameof(DialogResult.Cancel), DialogResult = DialogResult.Cancel };
            this.btnOK.Click += (s, e) => this.Accept();
            // Right-to-left flow with Cancel added first puts Cancel at the far right and OK to
            // its left.
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            buttons.Controls.Add(this.btnCancel);
            buttons.Controls.Add(this.btnOK);
            this.table.Controls.Add(buttons, 0, this.table.RowCount);
            this.table.SetColumnSpan(buttons, 2);
            // Enter clicks OK, so Accept runs, and Escape maps to Cancel.
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.table);
            // Passing true performs the pending layout now, so AutoSize fits the dialog to the
            // rows that were built.
            this.ResumeLayout(true);
        }

        private long WebGroup => this.info?.Uzivatel?.ID_WEBGROUP ?? 0;

        /// <summary>
        /// Limits a date to the range DateTimePicker accepts: lower values become MinimumDateTime,
        /// higher values become MaximumDateTime, and others are returned unchanged.
        /// </summary>
        private static DateTime Clamp(DateTime value)
        {
            if (value < DateTimePicker.MinimumDateTime) return DateTimePicker.MinimumDateTime;
            if (value > DateTimePicker.MaximumDateTime) return DateTimePicker.MaximumDateTime;
            return value;
        }

        private void AddRow(string label, Control control)
        {
            // The post-increment returns the old count as this row's index and reserves the next
            // one.
            int row = this.table.RowCount++;
            this.table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            this.table.Controls.Add(control, 1, row);
        }

        /// <summary>
        /// A list of rows loaded from the database (none without a database), the row with the
        /// given id selected.
        /// </summary>
        private ComboBox AddCombo<T>(string label, Func<bbDBCommander, T[]> load, Func<T, long> id, long selected)
        {
            // Tag holds an untyped id getter so SelectedId can read the id of a T row without
            // knowing T.
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260, Tag = (Func<object, long>)(o => id((T)o)) };
            // Without info or a database the combo stays empty. Its SelectedItem is then null and
            // SelectedId keeps the starting id.
            if (this.info?.Database != null)
            {
                // The commander is disposed once loading ends. The loaded rows stay in the combo.
                using (bbDBCommander c = this.info.Database.CreateCommander())
                    foreach (T row in load(c) ?? new T[0])
                    {
                        combo.Items.Add(row);
                        // If no row has the given id, nothing is selected. If several rows share
                        // it, the last one ends up selected.
                        if (id(row) == selected)
                            combo.SelectedItem = row;
                    }
            }
            this.AddRow(label, combo);
            return combo;
        }

        /// <summary>
        /// Returns current when the combo was never built or nothing is selected. Otherwise it
        /// returns the id of the selected row through the getter in Tag.
        /// </summary>
        private static long SelectedId(ComboBox combo, long current)
        {
            if (combo == null || combo.SelectedItem == null)
                return current;
            return ((Func<object, long>)combo.Tag)(combo.SelectedItem);
        }

        /// <summary>
        /// Takes the values from the controls, fills doklad when one is asked for and writes the
        /// asked values into the parameters.
        /// </summary>
        public void Accept()
        {
            // dtDO is created together with dtOD, so checking dtOD covers both pickers.
            if (this.dtOD != null)
            {
                // With dates only, a From of 1.3. and a To of 31.3. become 1.3. 00:00 and 1.4.
                // 00:00.
                this.CASOD = this.exactInterval ? this.dtOD.Value : this.dtOD.Value.Date;
                // Without times the end day counts whole.
                this.CASDO = this.exactInterval ? this.dtDO.Value : this.dtDO.Value.Date.AddDays(1);
            }
            // Each id changes only if its combo exists and has a selection.
            this.id_driver = SelectedId(this.cmbRidic, this.id_driver);
            this.id_car = SelectedId(this.cmbVozidlo, this.id_car);
            this.id_company = SelectedId(this.cmbFirma, this.id_company);
            this.id_user = SelectedId(this.cmbUzivatel, this.id_user);

            // txtPoznamka is created in the same branch as cmbTyp, so it exists here.
            if (this.cmbTyp != null)
            {
                // TYP is empty when no type is selected or its key is not a string. ID_KONTROLA
                // stays 0 for the plain driver constructor, and ID_UZIVATEL is 0 without a
                // logged-in user.
                this.doklad = new bbDOKLAD
                {
                    TYP = (this.cmbTyp.SelectedItem as lornerex.Libs.DataModel.bbDMComboValue)?.Key as string ?? string.Empty,
                    CAS_OD = this.CASOD,
                    CAS_DO = this.CASDO,
                    ID_RIDICI = this.id_driver,
                    ID_KONTROLA = this.docKontrola,
                    ID_UZIVATEL = this.info?.Uzivatel?.ID_UZIVATEL ?? 0,
                    POZNAMKA = this.txtPoznamka.Text,
                    DAT_VYTVORENI = DateTime.Now
                };
            }

            // Without prms, the results are left only in the public fields and doklad.
            if (this.prms == null)
                return;
            // Only values that had a control are written, so parameters that prms already held are
            // left unchanged.
            if (this.dtOD != null)
            {
                this.prms.CAS_OD = this.CASOD;
                this.prms.CAS_DO = this.CASDO;
            }
            if (this.cmbRidic != null) this.prms.ID_RIDICI = this.id_driver;
            if (this.cmbVozidlo != null) this.prms.ID_VOZIDLA = this.id_car;
            if (this.cmbFirma != null) this.prms.ID_FIRMY = this.id_company;
            if (this.cmbUzivatel != null) this.prms.ID_USER = this.id_user;
        }
    }
}
