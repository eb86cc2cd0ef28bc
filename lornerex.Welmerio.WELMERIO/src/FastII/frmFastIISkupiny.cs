/*
 * Manages groups (bbSKUPINA). The FastIIDatagrid on the left loads the groups for the current
 * user's ID_WEBGROUP and passes create, insert, update and delete back to handlers here, each of
 * which opens its own commander from info. When the grid updates its controls, the group in
 * Skupina drives reloads of the rights, drivers, vehicles and inherited-group lists on the tabs.
 * Add buttons open picker dialogs, one of them a second copy of this form, and apply each picked
 * item to each selected group. Remove buttons do the same with the rows selected in a child list.
 * Every handler reads the shared info field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using lornerex.Libs.FastII;
using lornerex.App;
using lornerex.IO;
using lornerex.DBII;

using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    /// <summary>
    /// Window class for the group editor. It works as the full editor and, with hideRights set, as
    /// a group picker whose selection callers read through Skupiny.
    /// </summary>
    public class frmFastIISkupiny : Form
    {
        /// <summary>
        /// This overload builds and localizes the controls without assigning info or calling
        /// gridSkupiny.Initialize().
        /// </summary>
        public frmFastIISkupiny(bbLng lng)
        {
            // Builds and wires the same controls as the other constructor. Afterwards the grid
            // keeps the StartMode and State set in InitializeComponent_FastII, and the nine edit
            // buttons keep their default enabled state.
            InitializeComponent_FastII();

            // Localization runs after the controls are created, so they exist when it is given the
            // form.
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        /// <summary>
        /// Database and user context for the form. Every loader and handler builds its commander
        /// from info.Database, OnLoadData reads info.Uzivatel, and the nested picker receives the
        /// same instance.
        /// </summary>
        public bbDBAppInfo info;
        /// <summary>
        /// Full editor when hideRights is false, picker when it is true. The steps inside run in a
        /// fixed order: info, controls, localization, grid modes and rights, Initialize, button
        /// states, and last the picker layout.
        /// </summary>
        public frmFastIISkupiny(bbDBAppInfo info, bool hideRights = false)
        {
            // Assigned before anything else, so the handlers wired in InitializeComponent_FastII
            // and the grid's Initialize call can already reach the database through it.
            this.info=info;
            InitializeComponent_FastII();

            bbLocalizationWinForms.Localize(bbApp.Lng, this);

            // Look is used for both the start mode and the current state. These are the same
            // values the designer code gave the grid, set again here just before Initialize.
            gridSkupiny.StartMode = FastIIDatagrid.FormStartMode.Look;
            gridSkupiny.State = FastIIDatagrid.FormWinState.Look;
            // Edit rights come from bbPRAVA.PravoNaAdministraci. Without them the grid is
            // read-only, and the add/remove buttons for drivers, vehicles, rights and inherited
            // groups and the inheritance update are disabled below.
            gridSkupiny.ReadOnly = !bbPRAVA.PravoNaAdministraci(info);

            // Initialize runs after StartMode, State and ReadOnly are set. The button states are
            // read from gridSkupiny.ReadOnly after it, so they follow whatever value the grid
            // holds once initialized.
            gridSkupiny.Initialize();

            // Nine buttons take the same value: both buttons of each of the four child lists, plus
            // the inheritance update on the grid's tool strip. With ReadOnly true all nine are
            // disabled; with false all nine are enabled.
            btnRidiciNew.Enabled=!gridSkupiny.ReadOnly;
            btnRidiciDel.Enabled = !gridSkupiny.ReadOnly;

            btnVozidlaNew.Enabled = !gridSkupiny.ReadOnly;
            btnVozidlaDel.Enabled = !gridSkupiny.ReadOnly;

            btnPravaNew.Enabled = !gridSkupiny.ReadOnly;
            btnPravaDel.Enabled = !gridSkupiny.ReadOnly;

            btnInheritNew.Enabled = !gridSkupiny.ReadOnly;
            btnInheritDel.Enabled = !gridSkupiny.ReadOnly;
            btnUpdateInheritence.Enabled = !gridSkupiny.ReadOnly;


            // Picker mode, used when PridejInheritniSkupinu_Click opens this form. The member and
            // inheritance tabs are hidden, the client area is narrowed to the grid's width, and
            // the grid then fills it.
            if (hideRights == true)
            {
                // Hiding the tab control leaves the grid and its own tool strip as the only
                // visible content of the window.
                tabControl.Visible = false;
                // This runs while the grid is still docked left, so Width is the grid's own width
                // (433 with the designer layout), not the window's. If the Dock line moves above
                // this one, the width read here changes.
                ClientSize = new System.Drawing.Size(gridSkupiny.Width, ClientSize.Height);
                // Switching to Fill after the resize lets the grid follow later window resizing
                // instead of staying at its fixed left-docked width.
                gridSkupiny.Dock = System.Windows.Forms.DockStyle.Fill;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the components container only when disposing is true. base.Dispose then
        /// releases the form, and WinForms also disposes the child controls held in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets its layout, binds the list columns and edit fields to object
        /// properties by name, and subscribes all event handlers. Both constructors call it once,
        /// before localization.
        /// </summary>
        private void InitializeComponent_FastII()
        {
            // The ten column objects are locals. They stay alive only through the Columns arrays
            // they are placed in further down.
            FastTreeListHeaderColumn colSkupinaNazev = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn colSkupinaPopis = new FastTreeListHeaderColumn();
            // Reads the resources embedded for this form type. Captions, images, the info text and
            // the icon are looked up by keys such as "ars.Header.Text", and a key that is not
            // found yields null.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFastIISkupiny));
            FastTreeListHeaderColumn colRidiciNazev = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn colRidiciPrijmeni = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn colRidiciMeasure = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn colVozidlaNazev = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn colVozidlaMeasure = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn colPravaPrijmeni = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn colInheritNazev = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn colInheritPopis = new FastTreeListHeaderColumn();
            // All controls are created in one pass before any property is set, so each container
            // can add children that already exist.
            gridSkupiny = new FastIIDatagrid();
            collapseSkupina = new FastIICollapsePanel();
            txtNazev = new ctrlFastIIText();
            txtPopis = new ctrlFastIIText();
            panelRidici = new Panel();
            treeRidici = new FastIITreeList();
            panelRidiciHeader = new Panel();
            btnRidiciNew = new Button();
            btnRidiciDel = new Button();
            lblRidici = new Label();
            tabControl = new TabControl();
            tabPageClenove = new TabPage();
            splitterVozidla = new Splitter();
            panelVozidla = new Panel();
            treeVozidla = new FastIITreeList();
            panelVozidlaHeader = new Panel();
            btnVozidlaNew = new Button();
            btnVozidlaDel = new Button();
            lblVozidla = new Label();
            splitterPrava = new Splitter();
            panelPrava = new Panel();
            treePrava = new FastIITreeList();
            panelPravaHeader = new Panel();
            btnPravaNew = new Button();
            btnPravaDel = new Button();
            lblPrava = new Label();
            tabPageInherit = new TabPage();
            treeInherit = new FastIITreeList();
            panelInheritHeader = new Panel();
            btnInheritNew = new Button();
            btnInheritDel = new Button();
            lblInherit = new Label();
            panelInfo = new Panel();
            txtInfo = new TextBox();
            // These two tool strip items are not placed on the form directly. They are appended to
            // the grid's own Tools strip further down.
            toolStripSeparator1 = new ToolStripSeparator();
            btnUpdateInheritence = new ToolStripButton();

            // Layout is suspended for every container being built, so docking is worked out once
            // at the end. Each SuspendLayout here has a matching ResumeLayout below, and the two
            // must stay in pairs.
            gridSkupiny.EditPanel.SuspendLayout();
            gridSkupiny.SuspendLayout();
            collapseSkupina.Panel.SuspendLayout();
            collapseSkupina.SuspendLayout();
            panelRidici.SuspendLayout();
            panelRidiciHeader.SuspendLayout();
            tabControl.SuspendLayout();
            tabPageClenove.SuspendLayout();
            panelVozidla.SuspendLayout();
            panelVozidlaHeader.SuspendLayout();
            panelPrava.SuspendLayout();
            panelPravaHeader.SuspendLayout();
            tabPageInherit.SuspendLayout();
            panelInheritHeader.SuspendLayout();
            panelInfo.SuspendLayout();
            // The form itself is the last container suspended, and its ResumeLayout is the last
            // call of this method.
            SuspendLayout();
            
            // 
            // gridSkupiny
            // 
            gridSkupiny.BackColor = System.Drawing.SystemColors.Window;
            // The grid's rows and edits go through the handlers wired at the end of this block:
            // load, create, insert, update, delete, controls updated and actions.
            gridSkupiny.DataMode = FastIIDatagrid.FormDataMode.LoadFull;
            // Docked left at a fixed width of 433. The picker-mode code in the constructor reads
            // this width before it switches the grid to Fill.
            gridSkupiny.Dock = DockStyle.Left;
            gridSkupiny.DynamicSearch = true;
            // 
            // gridSkupiny.EditPanel
            // 
            gridSkupiny.EditPanel.AutoScroll = true;
            // The collapse panel holding txtNazev and txtPopis is the edit panel's only child, so
            // these two fields make up the whole edit form for a group.
            gridSkupiny.EditPanel.Controls.Add(collapseSkupina);
            gridSkupiny.EditPanel.Dock = DockStyle.Fill;
            gridSkupiny.EditPanel.FastLayout = false;
            gridSkupiny.EditPanel.Location = new System.Drawing.Point(16, 57);
            // Sub-control names are the grid's Name "arr" plus a suffix, the same naming that the
            // resource keys in this method follow.
            gridSkupiny.EditPanel.Name = "arr.EditPanel";
            gridSkupiny.EditPanel.Size = new System.Drawing.Size(401, 449);
            gridSkupiny.EditPanel.TabIndex = 6;
            gridSkupiny.EditPanel.UpdateParentWindowClientHeight = false;
            // The edit panel starts hidden.
            gridSkupiny.EditPanel.Visible = false;
            // 
            // gridSkupiny.Filter
            // 
            gridSkupiny.Filter.Dock = DockStyle.Top;
            gridSkupiny.Filter.FastLayout = true;
            gridSkupiny.Filter.Location = new System.Drawing.Point(0, 34);
            gridSkupiny.Filter.Name = "arr.Filter";
            gridSkupiny.Filter.Padding = new Padding(8);
            gridSkupiny.Filter.Size = new System.Drawing.Size(401, 16);
            gridSkupiny.Filter.TabIndex = 2;
            gridSkupiny.Filter.UpdateParentWindowClientHeight = false;
            // The grid sits at the form's padding corner (10, 10). Its own padding of 16 is why
            // Tools, Tree and the panels start at x = 16.
            gridSkupiny.Location = new System.Drawing.Point(10, 10);
            gridSkupiny.Margin = new Padding(4, 5, 4, 5);
            gridSkupiny.Name = "arr";
            gridSkupiny.Padding = new Padding(16);

            // 
            // gridSkupiny.PreviewPanel
            // 
            gridSkupiny.PreviewPanel.BackColor = System.Drawing.SystemColors.Window;
            gridSkupiny.PreviewPanel.Dock = DockStyle.Bottom;
            gridSkupiny.PreviewPanel.FastLayout = false;
            gridSkupiny.PreviewPanel.Location = new System.Drawing.Point(16, 407);
            gridSkupiny.PreviewPanel.Name = "arr.PreviewPanel";
            gridSkupiny.PreviewPanel.Size = new System.Drawing.Size(401, 79);
            gridSkupiny.PreviewPanel.TabIndex = 5;
            gridSkupiny.PreviewPanel.UpdateParentWindowClientHeight = false;
            // Matches the PropertyName used by colSkupinaNazev and txtNazev.
            gridSkupiny.PrimaryFilterPropertyName = "NAZEV_SKUPINA";
            // 534 is the form's client height 554 minus twice its padding of 10.
            gridSkupiny.Size = new System.Drawing.Size(433, 534);
            gridSkupiny.StartMode = FastIIDatagrid.FormStartMode.Look;
            gridSkupiny.State = FastIIDatagrid.FormWinState.Look;
            gridSkupiny.TabIndex = 0;
            // 
            // gridSkupiny.Tools
            // 
            gridSkupiny.Tools.Items.AddRange(new ToolStripItem[] { toolStripSeparator1, btnUpdateInheritence });
            gridSkupiny.Tools.Location = new System.Drawing.Point(16, 16);
            gridSkupiny.Tools.Name = "arr.Tools";
            gridSkupiny.Tools.Size = new System.Drawing.Size(401, 25);
            gridSkupiny.Tools.TabIndex = 0;
            // 
            // gridSkupiny.Tree
            // 
            gridSkupiny.Tree.BackColor = System.Drawing.SystemColors.InactiveBorder;
            colSkupinaNazev.Autosize = true;
            // Columns and fields bind by type and property names held in strings, which the
            // compiler does not check. Renaming bbSKUPINA or its properties requires changing
            // these strings as well.
            colSkupinaNazev.DataConnection.FullTypeName = "lornerex.Libs.Sys.bbSKUPINA";
            colSkupinaNazev.DataConnection.PropertyName = "NAZEV_SKUPINA";
            colSkupinaNazev.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            colSkupinaPopis.Autosize = true;
            colSkupinaPopis.DataConnection.FullTypeName = "lornerex.Libs.Sys.bbSKUPINA";
            colSkupinaPopis.DataConnection.PropertyName = "POPIS";
            colSkupinaPopis.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            // Two columns, name then description. Each takes its value from the property named in
            // its DataConnection.
            gridSkupiny.Tree.Columns = new FastTreeListHeaderColumn[] { colSkupinaNazev, colSkupinaPopis };
            gridSkupiny.Tree.Dock = DockStyle.Fill;
            gridSkupiny.Tree.DoubleClickedRow = false;
            gridSkupiny.Tree.Location = new System.Drawing.Point(16, 57);
            gridSkupiny.Tree.Name = "arr.Tree";
            // Rows are 16 pixels high, the same as in the four child lists.
            gridSkupiny.Tree.RowHeight = 16;
            gridSkupiny.Tree.SelectedIndex = 0;
            gridSkupiny.Tree.Size = new System.Drawing.Size(401, 297);
            gridSkupiny.Tree.TabIndex = 8;
            gridSkupiny.Tree.UseFilter = true;
            gridSkupiny.OnLoadData += gridSkupiny_OnLoadData;
            gridSkupiny.OnCreateNewObject += gridSkupiny_OnCreateNewObject;
            gridSkupiny.OnInsertNewObject += gridSkupiny_OnInsertNewObject;
            gridSkupiny.OnUpdateObject += gridSkupiny_OnUpdateObject;
            gridSkupiny.OnDeleteObject += gridSkupiny_OnDeleteObject;
            // ControlsUpdated is the only event that reloads the child lists. The other grid
            // handlers work only on the grid's own group objects.
            gridSkupiny.ControlsUpdated += gridSkupiny_ControlsUpdated;
            gridSkupiny.OnActionInvoked += gridSkupiny_OnActionInvoked;
            // 
            // collapseSkupina
            // 
            collapseSkupina.Dock = DockStyle.Top;
            collapseSkupina.Header.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            // Resource keys start with the control's Name, here "ars". Changing a Name without
            // renaming its resource entries breaks these lookups.
            collapseSkupina.Header.Image = ((System.Drawing.Image)(resources.GetObject("ars.Header.Image")));
            collapseSkupina.Header.Name = "ars.Header";
            collapseSkupina.Header.TabIndex = 0;
            collapseSkupina.Header.Text = resources.GetString("ars.Header.Text");
            collapseSkupina.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("ars.Header.ValidationImage")));
            collapseSkupina.LastOpenedHeight = 200;
            collapseSkupina.Location = new System.Drawing.Point(0, 0);
            collapseSkupina.Margin = new Padding(4, 5, 4, 5);
            collapseSkupina.Name = "ars";
            // 
            // collapseSkupina.Panel
            // 
            collapseSkupina.Panel.Controls.Add(txtNazev);
            collapseSkupina.Panel.Controls.Add(txtPopis);
            collapseSkupina.Panel.Dock = DockStyle.Top;
            collapseSkupina.Panel.FastLayout = true;
            collapseSkupina.Panel.Location = new System.Drawing.Point(0, 34);
            collapseSkupina.Panel.Name = "ars.Panel";
            collapseSkupina.Panel.Padding = new Padding(8);
            collapseSkupina.Panel.Size = new System.Drawing.Size(401, 92);
            collapseSkupina.Panel.TabIndex = 2;
            collapseSkupina.Panel.UpdateParentWindowClientHeight = false;
            collapseSkupina.Size = new System.Drawing.Size(401, 129);
            collapseSkupina.TabIndex = 0;
            // 
            // txtNazev
            // 
            txtNazev.AutoWidth = true;
            txtNazev.DataConnection.FullTypeName = "lornerex.Libs.Sys.bbSKUPINA";
            txtNazev.DataConnection.PropertyName = "NAZEV_SKUPINA";
            txtNazev.Location = new System.Drawing.Point(10, 10);
            txtNazev.Name = "art";
            // At x = 10 and 381 wide, the field leaves 10 pixels on each side of the 401-wide
            // panel. txtPopis uses the same width.
            txtNazev.Size = new System.Drawing.Size(381, 34);
            txtNazev.TabIndex = 12;
            txtNazev.ValidationState = true;
            txtNazev.Value = "";
            // 
            // txtPopis
            // 
            txtPopis.AutoWidth = true;
            txtPopis.DataConnection.FullTypeName = "lornerex.Libs.Sys.bbSKUPINA";
            txtPopis.DataConnection.PropertyName = "POPIS";
            txtPopis.LineEnd = true;
            txtPopis.LineStart = true;
            txtPopis.Location = new System.Drawing.Point(10, 48);
            txtPopis.Name = "aru";
            txtPopis.Size = new System.Drawing.Size(381, 34);
            txtPopis.TabIndex = 13;
            txtPopis.ValidationState = true;
            txtPopis.Value = "";

            //
            // panelRidici
            // 
            panelRidici.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(250)))), ((int)(((byte)(238)))));
            // The tree (Fill) is added before its header (Top), so the header docks first and the
            // tree starts below it at y = 26.
            panelRidici.Controls.Add(treeRidici);
            panelRidici.Controls.Add(panelRidiciHeader);
            // Fill: this panel takes whatever space the vehicles and rights panels leave on the
            // members page.
            panelRidici.Dock = DockStyle.Fill;
            panelRidici.Location = new System.Drawing.Point(10, 10);
            panelRidici.Margin = new Padding(2);
            panelRidici.Name = "arv";
            panelRidici.Size = new System.Drawing.Size(353, 273);
            panelRidici.TabIndex = 5;

            // 
            // treeRidici
            // 
            treeRidici.BackColor = System.Drawing.SystemColors.InactiveBorder;
            // The drivers columns name their type as "bbSKUPINA_RIDICI" without a namespace,
            // unlike the group columns, which use "lornerex.Libs.Sys.bbSKUPINA".
            colRidiciNazev.DataConnection.FullTypeName = "bbSKUPINA_RIDICI";
            colRidiciNazev.DataConnection.PropertyName = "NAZEV_RIDICI";
            colRidiciNazev.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            colRidiciPrijmeni.Autosize = true;
            colRidiciPrijmeni.DataConnection.FullTypeName = "bbSKUPINA_RIDICI";
            colRidiciPrijmeni.DataConnection.PropertyName = "PRIJMENI";
            colRidiciPrijmeni.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            // Caption.Used is set on both unbound measure columns, this one and colVozidlaMeasure.
            colRidiciMeasure.Caption.Used = true;
            colRidiciMeasure.DataConnection.FullTypeName = "bbSKUPINA_RIDICI";
            // No property is bound to this column; with MeasureValue used, it shows the "[SPZ]"
            // template instead. The vehicles measure column follows the same pattern.
            colRidiciMeasure.DataConnection.PropertyName = null;
            colRidiciMeasure.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            colRidiciMeasure.MeasureValue.MeasureValue = "[SPZ]";
            colRidiciMeasure.MeasureValue.Used = true;
            // Three columns: name, surname and the unbound [SPZ] column.
            treeRidici.Columns = new FastTreeListHeaderColumn[] { colRidiciNazev, colRidiciPrijmeni, colRidiciMeasure };
            treeRidici.Dock = DockStyle.Fill;
            treeRidici.DoubleClickedRow = false;
            // y = 26 is the height of panelRidiciHeader, and the height 247 is the panel's 273
            // minus those 26.
            treeRidici.Location = new System.Drawing.Point(0, 26);
            treeRidici.Margin = new Padding(13);
            treeRidici.Name = "asa";
            treeRidici.RowHeight = 16;
            treeRidici.SelectedIndex = 0;
            treeRidici.Size = new System.Drawing.Size(353, 247);
            treeRidici.TabIndex = 1;
            treeRidici.UseFilter = true;
            //
            // panelRidiciHeader
            // 
            panelRidiciHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(219)))), ((int)(((byte)(77)))));
            // Both buttons dock right, and the last one added docks first. btnRidiciDel therefore
            // sits at the edge (x = 353 - 21 = 332), with btnRidiciNew to its left at 311. The
            // vehicles and rights headers use the same order: 160/139 and 520/499.
            panelRidiciHeader.Controls.Add(btnRidiciNew);
            panelRidiciHeader.Controls.Add(btnRidiciDel);
            panelRidiciHeader.Controls.Add(lblRidici);
            panelRidiciHeader.Dock = DockStyle.Top;
            panelRidiciHeader.Location = new System.Drawing.Point(0, 0);
            panelRidiciHeader.Margin = new Padding(2);
            panelRidiciHeader.Name = "arw";
            // 26 high, the same as each header button, so the buttons span the full header height.
            panelRidiciHeader.Size = new System.Drawing.Size(353, 26);
            panelRidiciHeader.TabIndex = 0;

            //
            // btnRidiciNew
            // 
            btnRidiciNew.Dock = DockStyle.Right;
            btnRidiciNew.FlatAppearance.BorderColor = System.Drawing.Color.White;
            btnRidiciNew.FlatAppearance.BorderSize = 0;
            btnRidiciNew.FlatStyle = FlatStyle.Flat;
            // The new and delete buttons in every header take their images from Resources.bbIcon,
            // not from the form's resource file.
            btnRidiciNew.Image = ((System.Drawing.Image)(Resources.bbIcon.bbColoredIcon_NewRed));
            btnRidiciNew.Location = new System.Drawing.Point(311, 0);
            btnRidiciNew.Margin = new Padding(2);
            btnRidiciNew.Name = "arx";
            btnRidiciNew.Size = new System.Drawing.Size(21, 26);
            btnRidiciNew.TabIndex = 2;
            btnRidiciNew.UseVisualStyleBackColor = true;
            // Wired here. The constructor then sets Enabled from the grid's ReadOnly, and a
            // disabled button raises no Click.
            btnRidiciNew.Click += Rizidicenew_Click;
            // 
            // btnRidiciDel
            // 
            btnRidiciDel.Dock = DockStyle.Right;
            btnRidiciDel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            btnRidiciDel.FlatAppearance.BorderSize = 0;
            btnRidiciDel.FlatStyle = FlatStyle.Flat;
            btnRidiciDel.Image = ((System.Drawing.Image)(Resources.bbIcon.bbColoredIcon_Delete));
            btnRidiciDel.Location = new System.Drawing.Point(332, 0);
            btnRidiciDel.Margin = new Padding(2);
            btnRidiciDel.Name = "ary";
            btnRidiciDel.Size = new System.Drawing.Size(21, 26);
            btnRidiciDel.TabIndex = 1;
            btnRidiciDel.UseVisualStyleBackColor = true;
            btnRidiciDel.Click += Ridicidel_Click;
            // 
            // lblRidici
            // 
            lblRidici.AutoSize = true;
            lblRidici.ForeColor = System.Drawing.Color.White;
            lblRidici.Location = new System.Drawing.Point(7, 6);
            lblRidici.Margin = new Padding(2, 0, 2, 0);
            lblRidici.Name = "arz";
            lblRidici.Size = new System.Drawing.Size(33, 13);
            lblRidici.TabIndex = 0;
            lblRidici.Text = resources.GetString("arz.Text");
            // 
            // tabControl
            // 
            tabControl.Controls.Add(tabPageClenove);
            tabControl.Controls.Add(tabPageInherit);
            tabControl.Dock = DockStyle.Fill;
            // x = 443 is the grid's 433 plus the form padding of 10. 443 + 569 = 1012, which is
            // the client width 1022 minus the right padding.
            tabControl.Location = new System.Drawing.Point(443, 10);
            tabControl.Name = "asb";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(569, 534);
            tabControl.TabIndex = 6;
            // 
            // tabPageClenove
            // 
            tabPageClenove.Controls.Add(panelRidici);
            tabPageClenove.Controls.Add(splitterVozidla);
            tabPageClenove.Controls.Add(panelVozidla);
            tabPageClenove.Controls.Add(splitterPrava);
            tabPageClenove.Controls.Add(panelPrava);
            tabPageClenove.Location = new System.Drawing.Point(4, 22);
            tabPageClenove.Name = "asc";
            tabPageClenove.Padding = new Padding(10);
            // Worked sizes: the page is 561x508 with padding 10, which leaves 541x488. The rights
            // strip takes 209 plus 6 for its splitter, leaving 273 for the upper row. In that row
            // the vehicles take 181 plus 7 for their splitter, and the drivers get 541 - 188 =
            // 353.
            tabPageClenove.Size = new System.Drawing.Size(561, 508);
            tabPageClenove.TabIndex = 0;
            tabPageClenove.Text = resources.GetString("asc.Text");
            tabPageClenove.UseVisualStyleBackColor = true;

            // 
            // splitterVozidla
            // 
            splitterVozidla.BackColor = System.Drawing.Color.White;
            splitterVozidla.Dock = DockStyle.Right;
            // x = 363 is the page padding 10 plus the drivers width 353. panelVozidla then starts
            // at 363 + 7 = 370 and ends at 551, the page width 561 less its padding.
            splitterVozidla.Location = new System.Drawing.Point(363, 10);
            splitterVozidla.Margin = new Padding(2);
            splitterVozidla.Name = "asd";
            splitterVozidla.Size = new System.Drawing.Size(7, 273);
            splitterVozidla.TabIndex = 9;
            // TabStop false keeps keyboard focus off the splitter; both splitters set it.
            splitterVozidla.TabStop = false;
            // 
            // panelVozidla
            // 
            panelVozidla.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(250)))), ((int)(((byte)(238)))));
            panelVozidla.Controls.Add(treeVozidla);
            panelVozidla.Controls.Add(panelVozidlaHeader);
            // Docked right and docked before splitterVozidla. Dragging that splitter therefore
            // resizes the vehicles panel, and the drivers panel takes the rest.
            panelVozidla.Dock = DockStyle.Right;
            panelVozidla.Location = new System.Drawing.Point(370, 10);
            panelVozidla.Margin = new Padding(2);
            panelVozidla.Name = "ase";
            panelVozidla.Size = new System.Drawing.Size(181, 273);
            panelVozidla.TabIndex = 8;
            // 
            // treeVozidla
            // 
            treeVozidla.BackColor = System.Drawing.SystemColors.InactiveBorder;
            colVozidlaNazev.Autosize = true;
            colVozidlaNazev.DataConnection.FullTypeName = "bbSKUPINA_VOZIDLA";
            colVozidlaNazev.DataConnection.PropertyName = "NAZEV_VOZIDLO";
            colVozidlaNazev.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            colVozidlaMeasure.Caption.Used = true;
            colVozidlaMeasure.DataConnection.FullTypeName = "bbSKUPINA_VOZIDLA";
            colVozidlaMeasure.DataConnection.PropertyName = null;
            colVozidlaMeasure.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            colVozidlaMeasure.MeasureValue.MeasureValue = "[SPZ]";
            colVozidlaMeasure.MeasureValue.Used = true;
            // Two columns: the vehicle name and the unbound [SPZ] column.
            treeVozidla.Columns = new FastTreeListHeaderColumn[] { colVozidlaNazev, colVozidlaMeasure };
            treeVozidla.Dock = DockStyle.Fill;
            treeVozidla.DoubleClickedRow = false;
            treeVozidla.Location = new System.Drawing.Point(0, 26);
            treeVozidla.Margin = new Padding(13);
            treeVozidla.Name = "asf";
            treeVozidla.RowHeight = 16;
            treeVozidla.SelectedIndex = 0;
            // 247 = 273 - 26, the same height as the drivers tree.
            treeVozidla.Size = new System.Drawing.Size(181, 247);
            treeVozidla.TabIndex = 2;
            treeVozidla.UseFilter = true;
            // 
            // panelVozidlaHeader
            // 
            panelVozidlaHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(219)))), ((int)(((byte)(77)))));
            panelVozidlaHeader.Controls.Add(btnVozidlaNew);
            panelVozidlaHeader.Controls.Add(btnVozidlaDel);
            panelVozidlaHeader.Controls.Add(lblVozidla);
            panelVozidlaHeader.Dock = DockStyle.Top;
            panelVozidlaHeader.Location = new System.Drawing.Point(0, 0);
            panelVozidlaHeader.Margin = new Padding(2);
            panelVozidlaHeader.Name = "asg";
            panelVozidlaHeader.Size = new System.Drawing.Size(181, 26);
            panelVozidlaHeader.TabIndex = 1;
            // 
            // btnVozidlaNew
            // 
            btnVozidlaNew.Dock = DockStyle.Right;
            btnVozidlaNew.FlatAppearance.BorderColor = System.Drawing.Color.White;
            btnVozidlaNew.FlatAppearance.BorderSize = 0;
            btnVozidlaNew.FlatStyle = FlatStyle.Flat;
            btnVozidlaNew.Image = ((System.Drawing.Image)(Resources.bbIcon.bbColoredIcon_NewRed));
            btnVozidlaNew.Location = new System.Drawing.Point(139, 0);
            btnVozidlaNew.Margin = new Padding(2);
            btnVozidlaNew.Name = "ash";
            btnVozidlaNew.Size = new System.Drawing.Size(21, 26);
            btnVozidlaNew.TabIndex = 2;
            btnVozidlaNew.UseVisualStyleBackColor = true;
            btnVozidlaNew.Click += Rivozidlonew_Click;
            // 
            // btnVozidlaDel
            // 
            btnVozidlaDel.Dock = DockStyle.Right;
            btnVozidlaDel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            btnVozidlaDel.FlatAppearance.BorderSize = 0;
            btnVozidlaDel.FlatStyle = FlatStyle.Flat;
            btnVozidlaDel.Image = ((System.Drawing.Image)(Resources.bbIcon.bbColoredIcon_Delete));
            btnVozidlaDel.Location = new System.Drawing.Point(160, 0);
            btnVozidlaDel.Margin = new Padding(2);
            btnVozidlaDel.Name = "asi";
            btnVozidlaDel.Size = new System.Drawing.Size(21, 26);
            btnVozidlaDel.TabIndex = 1;
            btnVozidlaDel.UseVisualStyleBackColor = true;
            btnVozidlaDel.Click += Rivozidladel_Click;
            // 
            // lblVozidla
            // 
            lblVozidla.AutoSize = true;
            lblVozidla.ForeColor = System.Drawing.Color.White;
            lblVozidla.Location = new System.Drawing.Point(7, 6);
            lblVozidla.Margin = new Padding(2, 0, 2, 0);
            lblVozidla.Name = "asj";
            lblVozidla.Size = new System.Drawing.Size(41, 13);
            lblVozidla.TabIndex = 0;
            lblVozidla.Text = resources.GetString("asj.Text");
            //
            // splitterPrava
            // 
            splitterPrava.BackColor = System.Drawing.Color.White;
            splitterPrava.Dock = DockStyle.Bottom;
            // y = 283 is the page padding 10 plus the upper row's 273. panelPrava follows at 283 +
            // 6 = 289 and ends at 498, the page height 508 less its padding.
            splitterPrava.Location = new System.Drawing.Point(10, 283);
            splitterPrava.Margin = new Padding(2);
            splitterPrava.Name = "ask";
            splitterPrava.Size = new System.Drawing.Size(541, 6);
            splitterPrava.TabIndex = 7;
            splitterPrava.TabStop = false;
            // 
            // panelPrava
            // 
            panelPrava.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(250)))), ((int)(((byte)(238)))));
            panelPrava.Controls.Add(treePrava);
            panelPrava.Controls.Add(panelPravaHeader);
            // Docked bottom with a height of 209. Dragging splitterPrava resizes this panel, and
            // the drivers and vehicles row takes the remaining height.
            panelPrava.Dock = DockStyle.Bottom;
            panelPrava.Location = new System.Drawing.Point(10, 289);
            panelPrava.Margin = new Padding(2);
            panelPrava.Name = "asl";
            panelPrava.Size = new System.Drawing.Size(541, 209);
            panelPrava.TabIndex = 6;
            // 
            // treePrava
            // 
            treePrava.BackColor = System.Drawing.SystemColors.InactiveBorder;
            colPravaPrijmeni.Autosize = true;
            // A single column, bound by the type name "bbSKUPINA_RIDI_POL" and its
            // PRIJMENI_RIDIC_POL property.
            colPravaPrijmeni.DataConnection.FullTypeName = "bbSKUPINA_RIDI_POL";
            colPravaPrijmeni.DataConnection.PropertyName = "PRIJMENI_RIDIC_POL";
            colPravaPrijmeni.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            treePrava.Columns = new FastTreeListHeaderColumn[] { colPravaPrijmeni };
            treePrava.Dock = DockStyle.Fill;
            treePrava.DoubleClickedRow = false;
            treePrava.Location = new System.Drawing.Point(0, 26);
            treePrava.Margin = new Padding(13);
            treePrava.Name = "asm";
            treePrava.RowHeight = 16;
            treePrava.SelectedIndex = 0;
            // 183 = 209 - 26, the panel height minus its header.
            treePrava.Size = new System.Drawing.Size(541, 183);
            treePrava.TabIndex = 2;
            // Unlike the other lists, the rights list is built without a filter.
            treePrava.UseFilter = false;
            // 
            // panelPravaHeader
            // 
            panelPravaHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(219)))), ((int)(((byte)(77)))));
            panelPravaHeader.Controls.Add(btnPravaNew);
            panelPravaHeader.Controls.Add(btnPravaDel);
            // The button positions here, 499 and 520, match the inheritance header, which is also
            // 541 wide.
            panelPravaHeader.Controls.Add(lblPrava);
            panelPravaHeader.Dock = DockStyle.Top;
            panelPravaHeader.Location = new System.Drawing.Point(0, 0);
            panelPravaHeader.Margin = new Padding(2);
            panelPravaHeader.Name = "asn";
            panelPravaHeader.Size = new System.Drawing.Size(541, 26);
            panelPravaHeader.TabIndex = 1;
            // 
            // btnPravaNew
            // 
            btnPravaNew.Dock = DockStyle.Right;
            btnPravaNew.FlatAppearance.BorderColor = System.Drawing.Color.White;
            btnPravaNew.FlatAppearance.BorderSize = 0;
            btnPravaNew.FlatStyle = FlatStyle.Flat;
            btnPravaNew.Image = ((System.Drawing.Image)(Resources.bbIcon.bbColoredIcon_NewRed));
            btnPravaNew.Location = new System.Drawing.Point(499, 0);
            btnPravaNew.Margin = new Padding(2);
            btnPravaNew.Name = "aso";
            btnPravaNew.Size = new System.Drawing.Size(21, 26);
            btnPravaNew.TabIndex = 2;
            btnPravaNew.UseVisualStyleBackColor = true;
            btnPravaNew.Click += rmskupinyprava_Click;
            // 
            // btnPravaDel
            // 
            btnPravaDel.Dock = DockStyle.Right;
            btnPravaDel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            btnPravaDel.FlatAppearance.BorderSize = 0;
            btnPravaDel.FlatStyle = FlatStyle.Flat;
            btnPravaDel.Image = ((System.Drawing.Image)(Resources.bbIcon.bbColoredIcon_Delete));
            btnPravaDel.Location = new System.Drawing.Point(520, 0);
            btnPravaDel.Margin = new Padding(2);
            btnPravaDel.Name = "asp";
            btnPravaDel.Size = new System.Drawing.Size(21, 26);
            btnPravaDel.TabIndex = 1;
            btnPravaDel.UseVisualStyleBackColor = true;
            btnPravaDel.Click += Rmskupinypravadel_Click;
            // 
            // lblPrava
            // 
            lblPrava.AutoSize = true;
            lblPrava.ForeColor = System.Drawing.Color.White;
            lblPrava.Location = new System.Drawing.Point(7, 6);
            lblPrava.Margin = new Padding(2, 0, 2, 0);
            lblPrava.Name = "asq";
            lblPrava.Size = new System.Drawing.Size(35, 13);
            lblPrava.TabIndex = 0;
            // Uses the "asc.Text" resource key, the same one as the caption of tabPageClenove.
            lblPrava.Text = resources.GetString("asc.Text");
            // 
            // tabPageInherit
            // 
            tabPageInherit.Controls.Add(treeInherit);
            tabPageInherit.Controls.Add(panelInheritHeader);
            tabPageInherit.Controls.Add(panelInfo);
            tabPageInherit.Location = new System.Drawing.Point(4, 22);
            tabPageInherit.Name = "asr";
            tabPageInherit.Padding = new Padding(10);
            tabPageInherit.Size = new System.Drawing.Size(561, 508);
            tabPageInherit.TabIndex = 1;
            tabPageInherit.Text = resources.GetString("asr.Text");
            tabPageInherit.UseVisualStyleBackColor = true;
            // 
            // treeInherit
            // 
            treeInherit.BackColor = System.Drawing.SystemColors.InactiveBorder;
            colInheritNazev.DataConnection.FullTypeName = "lornerex.Libs.Sys.bbSKUPINA";
            colInheritNazev.DataConnection.PropertyName = "NAZEV_SKUPINA";
            colInheritNazev.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            // The name column also has MeasureValue set, with the "[ROLE]" template; the
            // description column has none.
            colInheritNazev.MeasureValue.MeasureValue = "[ROLE]";
            colInheritNazev.MeasureValue.Used = true;
            colInheritPopis.Autosize = true;
            colInheritPopis.DataConnection.FullTypeName = "lornerex.Libs.Sys.bbSKUPINA";
            colInheritPopis.DataConnection.PropertyName = "POPIS";
            colInheritPopis.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            // The columns are bound to bbSKUPINA, the same type that
            // SebtidejInheritniSkupinu_Click asks this tree for.
            treeInherit.Columns = new FastTreeListHeaderColumn[] { colInheritNazev, colInheritPopis };
            treeInherit.Dock = DockStyle.Fill;
            treeInherit.DoubleClickedRow = false;
            treeInherit.Location = new System.Drawing.Point(10, 36);
            treeInherit.Margin = new Padding(13);
            treeInherit.Name = "ass";
            treeInherit.RowHeight = 16;
            treeInherit.SelectedIndex = 0;
            treeInherit.Size = new System.Drawing.Size(541, 409);
            treeInherit.TabIndex = 2;
            treeInherit.UseFilter = true;
            // 
            // panelInheritHeader
            // 
            panelInheritHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(219)))), ((int)(((byte)(77)))));
            panelInheritHeader.Controls.Add(btnInheritNew);
            panelInheritHeader.Controls.Add(btnInheritDel);
            panelInheritHeader.Controls.Add(lblInherit);
            panelInheritHeader.Dock = DockStyle.Top;
            panelInheritHeader.Location = new System.Drawing.Point(10, 10);
            panelInheritHeader.Margin = new Padding(2);
            panelInheritHeader.Name = "ast";
            panelInheritHeader.Size = new System.Drawing.Size(541, 26);
            panelInheritHeader.TabIndex = 1;
            // 
            // btnInheritNew
            // 
            btnInheritNew.Dock = DockStyle.Right;
            btnInheritNew.FlatAppearance.BorderColor = System.Drawing.Color.White;
            btnInheritNew.FlatAppearance.BorderSize = 0;
            btnInheritNew.FlatStyle = FlatStyle.Flat;
            btnInheritNew.Image = ((System.Drawing.Image)(Resources.bbIcon.bbColoredIcon_NewRed));
            btnInheritNew.Location = new System.Drawing.Point(499, 0);
            btnInheritNew.Margin = new Padding(2);
            btnInheritNew.Name = "asu";
            btnInheritNew.Size = new System.Drawing.Size(21, 26);
            btnInheritNew.TabIndex = 2;
            btnInheritNew.UseVisualStyleBackColor = true;
            // Opens a second copy of this form in picker mode; see PridejInheritniSkupinu_Click.
            btnInheritNew.Click += PridejInheritniSkupinu_Click;
            // 
            // btnInheritDel
            // 
            btnInheritDel.Dock = DockStyle.Right;
            btnInheritDel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            btnInheritDel.FlatAppearance.BorderSize = 0;
            btnInheritDel.FlatStyle = FlatStyle.Flat;
            btnInheritDel.Image = ((System.Drawing.Image)(Resources.bbIcon.bbColoredIcon_Delete));
            btnInheritDel.Location = new System.Drawing.Point(520, 0);
            btnInheritDel.Margin = new Padding(2);
            btnInheritDel.Name = "asv";
            btnInheritDel.Size = new System.Drawing.Size(21, 26);
            btnInheritDel.TabIndex = 1;
            btnInheritDel.UseVisualStyleBackColor = true;
            btnInheritDel.Click += SebtidejInheritniSkupinu_Click;
            // 
            // lblInherit
            // 
            lblInherit.AutoSize = true;
            lblInherit.ForeColor = System.Drawing.Color.White;
            lblInherit.Location = new System.Drawing.Point(7, 6);
            lblInherit.Margin = new Padding(2, 0, 2, 0);
            lblInherit.Name = "asw";
            lblInherit.Size = new System.Drawing.Size(211, 13);
            lblInherit.TabIndex = 0;
            lblInherit.Text = resources.GetString("asw.Text");
            // 
            // panelInfo
            // 
            panelInfo.BackColor = System.Drawing.Color.LemonChiffon;
            panelInfo.Controls.Add(txtInfo);
            panelInfo.Dock = DockStyle.Bottom;
            panelInfo.Location = new System.Drawing.Point(10, 445);
            panelInfo.Name = "asx";
            panelInfo.Padding = new Padding(10);
            panelInfo.Size = new System.Drawing.Size(541, 53);
            panelInfo.TabIndex = 4;
            // 
            // txtInfo
            // 
            txtInfo.BackColor = System.Drawing.Color.LemonChiffon;
            txtInfo.BorderStyle = BorderStyle.None;
            txtInfo.Dock = DockStyle.Fill;
            txtInfo.Location = new System.Drawing.Point(10, 10);
            // Docked Fill inside the 10-pixel padding: 541 - 20 = 521 wide and 53 - 20 = 33 high.
            txtInfo.Multiline = true;
            txtInfo.Name = "asy";
            txtInfo.ReadOnly = true;
            // The info text is read-only and takes its text from resources.
            txtInfo.Size = new System.Drawing.Size(521, 33);
            txtInfo.TabIndex = 4;
            txtInfo.Text = resources.GetString("asy.Text");
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnUpdateInheritence
            // 
            btnUpdateInheritence.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnUpdateInheritence.Image = Resources.bbIcon.bbColoredIcon_Refresh;
            // Magenta pixels in the icon are drawn transparent.
            btnUpdateInheritence.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnUpdateInheritence.Name = "ata";
            btnUpdateInheritence.Size = new System.Drawing.Size(23, 22);
            btnUpdateInheritence.Text = resources.GetString("ata.Text");
            btnUpdateInheritence.ToolTipText = resources.GetString("ata.ToolTipText");
            btnUpdateInheritence.Click += btnUpdateInheritence_Click;
            // 
            // frmFastIISkupiny
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(1022, 554);
            // tabControl is added before gridSkupiny, so the grid docks left first and the tab
            // control fills the rest. The form is 1022 wide; minus 2 x 10 padding that leaves
            // 1002. The grid takes 433 and the tabs 569, starting at x = 10 + 433 = 443.
            Controls.Add(tabControl);
            Controls.Add(gridSkupiny);
            // The form icon is stored under the key "$this.Icon", the key used for the form
            // itself.
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "FRM_Fast";
            Padding = new Padding(10);
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SKUPINY";
            // Resumed roughly in the order they were suspended. ResumeLayout(false) turns layout
            // back on without running it, and PerformLayout then lays out the containers that get
            // that call, mostly the headers with auto-sized labels.
            gridSkupiny.EditPanel.ResumeLayout(false);
            gridSkupiny.ResumeLayout(false);
            gridSkupiny.PerformLayout();
            collapseSkupina.Panel.ResumeLayout(false);
            collapseSkupina.Panel.PerformLayout();
            collapseSkupina.ResumeLayout(false);
            panelRidici.ResumeLayout(false);
            panelRidiciHeader.ResumeLayout(false);
            panelRidiciHeader.PerformLayout();
            tabControl.ResumeLayout(false);
            tabPageClenove.ResumeLayout(false);
            panelVozidla.ResumeLayout(false);
            panelVozidlaHeader.ResumeLayout(false);
            panelVozidlaHeader.PerformLayout();
            panelPrava.ResumeLayout(false);
            panelPravaHeader.ResumeLayout(false);
            panelPravaHeader.PerformLayout();
            tabPageInherit.ResumeLayout(false);
            panelInheritHeader.ResumeLayout(false);
            panelInheritHeader.PerformLayout();
            panelInfo.ResumeLayout(false);
            panelInfo.PerformLayout();
            // The form's own layout is resumed last, so the docking of the grid and the tab
            // control is worked out after all children are ready.
            ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Every read goes back to gridSkupiny.SelectedObject, so each loader sees the selection at
        /// the moment it runs. A loader reads it twice: once for the null check and once for the
        /// ID.
        /// </summary>
        public bbSKUPINA Skupina
        {
            // Returns the selected grid object as a group. It is null when nothing is selected or
            // when the object is not a bbSKUPINA. The child lists show only this one group, while
            // the add and remove handlers act on every selected group.
            get { return (gridSkupiny.SelectedObject == null) ? null : gridSkupiny.SelectedObject as bbSKUPINA; }
        }

        #region FastIIDatagrid

        /// <summary>
        /// All selected groups. After the nested picker in PridejInheritniSkupinu_Click closes, its
        /// selection is read through this property.
        /// </summary>
        public List<bbSKUPINA> Skupiny
        {
            get
            {
                // Returns a fresh list on every read. The inner foreach in
                // PridejInheritniSkupinu_Click reads it once per selected group here, so with 2
                // groups selected it is read twice.
                return gridSkupiny.GetSelectedObjects<bbSKUPINA>();
            }
        }

        /// <summary>
        /// Runs when the grid's controls are updated and reloads all four child lists for the group
        /// in Skupina. When no group is selected, each loader returns at once and the lists keep
        /// the rows they already held.
        /// </summary>
        private void gridSkupiny_ControlsUpdated(object sender, EventArgs e)
        {
            // Loads rights first, then drivers, vehicles and inherited groups; none of the loads
            // depends on another. In picker mode the tabs are hidden, but all four loads still
            // run.
            Load_GridSkupiny();

            UpdateRidici();
            UpdateVozidla();
            UpdateSkupiny();
        }
        /// <summary>
        /// Fills the rights list for the group in Skupina. It also serves as the refresh after
        /// rights are added or removed.
        /// </summary>
        private void Load_GridSkupiny()
        {
            if (Skupina == null) return;

            // Each loader opens and disposes its own commander, so one selection change opens four
            // commanders in turn.
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // Loaded by group ID; the result is passed to the tree as plain objects.
                object[] skupinaPrava = bbSKUPINA_PRAVA.Load(cmd, Skupina.ID_SKUPINA);

                // FromObjects hands over the rows and PrepareRows then builds them for display.
                // All four loaders call the two in this order.
                treePrava.FromObjects(skupinaPrava);
                treePrava.PrepareRows();
            }
        }
        /// <summary>
        /// Public, and within this class called from ControlsUpdated, both drivers handlers and
        /// btnUpdateInheritence_Click.
        /// </summary>
        public void UpdateRidici ()
        {
            if (Skupina == null) return;
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // Unlike the other three loaders, this one receives a typed bbSKUPINA_RIDICI
                // array.
                bbSKUPINA_RIDICI[] rids = bbSKUPINA_RIDICI.Load(cmd, Skupina.ID_SKUPINA);
                treeRidici.FromObjects(rids);
                treeRidici.PrepareRows();
            }
        }
        /// <summary>
        /// Reloads the vehicles of the group in Skupina. It runs after vehicle changes and after
        /// the inheritance update.
        /// </summary>
        public void UpdateVozidla()
        {
            if (Skupina == null) return;
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                object[] vozs = bbSKUPINA_VOZIDLA.Load(cmd, Skupina.ID_SKUPINA);

                treeVozidla.FromObjects(vozs);
                treeVozidla.PrepareRows();
            }
        }
        /// <summary>
        /// Reloads the inherited groups of the group in Skupina. Within this class it is called
        /// from ControlsUpdated and the two inheritance handlers.
        /// </summary>
        public void UpdateSkupiny()
        {
            if (Skupina == null) return;
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                object[] skupSub = bbSKUPINA_INHERIT.Load(cmd, Skupina.ID_SKUPINA);

                treeInherit.FromObjects(skupSub);
                treeInherit.PrepareRows();
            }
        }

        /// <summary>
        /// Supplies a blank bbSKUPINA when the grid starts a new record.
        /// </summary>
        private void gridSkupiny_OnCreateNewObject(out object obj)
        {
            // The new object holds only what the bbSKUPINA constructor gives it. txtNazev and
            // txtPopis are bound to its NAZEV_SKUPINA and POPIS.
            obj = new bbSKUPINA();
        }
        /// <summary>
        /// The current user's ID_WEBGROUP is passed to the load.
        /// </summary>
        private void gridSkupiny_OnLoadData(out object[] obj)
        {
            // Load is not wrapped in a try, so an exception from it leaves this handler and
            // reaches whatever raised the event.
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                obj = bbSKUPINA.Load(cmd, info.Uzivatel.ID_WEBGROUP);
            }
        }
        /// <summary>
        /// The delete, insert and update handlers each open their own commander, which is disposed
        /// when the call ends.
        /// </summary>
        private void gridSkupiny_OnDeleteObject(object obj)
        {
            // Each of the three handlers converts the grid object with as and calls the group's
            // own Delete, Insert or Update. None of them catches exceptions.
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                (obj as bbSKUPINA).Delete(cmd);
            }
        }

        private void gridSkupiny_OnInsertNewObject(object obj)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                (obj as bbSKUPINA).Insert(cmd);
            }
        }
        private void gridSkupiny_OnUpdateObject(object obj)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                (obj as bbSKUPINA).Update(cmd);
            }
        }

        #endregion

        /// <summary>
        /// Grid actions are passed on unchanged, together with info, to the shared
        /// FRM_FastII.CommonAction.
        /// </summary>
        private void gridSkupiny_OnActionInvoked(object sender, string action, object parameter)
        {
            // sender, action and parameter are passed on exactly as received.
            FRM_FastII.CommonAction(info, sender, action, parameter);
        }

        /// <summary>
        /// Adds every driver picked in the dialog to every selected group, one PridejRidice call
        /// per pair: 2 groups and 3 drivers make 6 calls. The first exception ends both loops and
        /// is shown as a message. Calls already made before it are not undone here.
        /// </summary>
        private void Rizidicenew_Click(object sender, EventArgs e)
        {
            // The dialog is used only inside this using block, so frm.Ridici is read before the
            // dialog is disposed.
            using (frmFastIIRidici frm = new frmFastIIRidici(info,false))
            {
                // Shown as a modal dialog owned by this form; only an OK result leads to changes.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // One commander is shared by all the PridejRidice calls of this click.
                        using (bbDBCommander cmd = info.Database.CreateCommander())
                        {
                            // The outer list comes from the grid selection, not from Skupina. With
                            // no group selected the loops do nothing and only the refresh runs.
                            foreach (bbSKUPINA itm in gridSkupiny.GetSelectedObjects<bbSKUPINA>())
                            {
                                foreach (bbRIDIC rid in frm.Ridici)
                                {
                                    bbSKUPINA_RIDICI.PridejRidice(cmd, itm.ID_SKUPINA, rid.ID_RIDICI, false);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the exception's message text is shown to the user.
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                }
            }
            // Runs whether the dialog was confirmed, cancelled or failed. It shows only the
            // drivers of the first selected group, even when several groups were changed.
            UpdateRidici();
        }
        /// <summary>
        /// The selected drivers are read once, before any call. Each one is removed from every
        /// selected group with one OdeberRidice call per pair. With nothing selected in either
        /// list, no call is made and only the refresh runs.
        /// </summary>
        private void Ridicidel_Click(object sender, EventArgs e)
        {
            // Read from the drivers tree, which shows one group. Their driver IDs are still
            // removed from every group selected in the grid.
            List<bbSKUPINA_RIDICI> rids = treeRidici.GetSelectedObjects<bbSKUPINA_RIDICI>();

            try
            {
                using (bbDBCommander cmd = info.Database.CreateCommander())
                {
                    foreach (bbSKUPINA itm in gridSkupiny.GetSelectedObjects<bbSKUPINA>())
                    {
                        foreach (bbSKUPINA_RIDICI rid in rids)
                        {
                            bbSKUPINA_RIDICI.OdeberRidice(cmd, itm.ID_SKUPINA, rid.ID_RIDICI);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            UpdateRidici();
        }
        /// <summary>
        /// Same pattern as the drivers: each picked vehicle goes to each selected group. The
        /// vehicles list is refreshed even when the dialog is cancelled.
        /// </summary>
        private void Rivozidlonew_Click(object sender, EventArgs e)
        {
            // Same shape as Rizidicenew_Click: frm.Vozidla is read inside the using block, and one
            // commander serves all PridejVozidlo calls.
            using (frmFastIIVozidla frm = new frmFastIIVozidla(info, false))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        using (bbDBCommander cmd = info.Database.CreateCommander())
                        {
                            foreach (bbSKUPINA itm in gridSkupiny.GetSelectedObjects<bbSKUPINA>())
                            {
                                foreach (bbVOZIDLO voz in frm.Vozidla)
                                {
                                    bbSKUPINA_VOZIDLA.PridejVozidlo(cmd, itm.ID_SKUPINA, voz.ID_VOZIDLA, false);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                }
            }
            // Refreshes only the vehicles of the group in Skupina, even when several groups were
            // changed.
            UpdateVozidla();
        }
        /// <summary>
        /// Removes each selected vehicle from every selected group. The first exception stops the
        /// remaining calls.
        /// </summary>
        private void Rivozidladel_Click(object sender, EventArgs e)
        {
            // The vehicle rows are read from treeVozidla first; each ID_VOZIDLA is then removed
            // from each selected group.
            List<bbSKUPINA_VOZIDLA> vozs = treeVozidla.GetSelectedObjects<bbSKUPINA_VOZIDLA>();
            try
            {
                using (bbDBCommander cmd = info.Database.CreateCommander())
                {
                    foreach (bbSKUPINA itm in gridSkupiny.GetSelectedObjects<bbSKUPINA>())
                    {
                        foreach (bbSKUPINA_VOZIDLA voz in vozs)
                        {
                            bbSKUPINA_VOZIDLA.OdeberVozidlo(cmd, itm.ID_SKUPINA, voz.ID_VOZIDLA);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            // Runs after success and after an error alike.
            UpdateVozidla();
        }
        
        /// <summary>
        /// Adds each picked right to each selected group. The rights list is then reloaded through
        /// Load_GridSkupiny, whatever the dialog result.
        /// </summary>
        private void rmskupinyprava_Click(object sender, EventArgs e)
        {
            // The rights dialog takes only info, and its picks are read through SelectedObjects
            // inside the using block.
            using (frmFastIIPrava frm = new frmFastIIPrava(info))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        using (bbDBCommander cmd = info.Database.CreateCommander())
                        {
                            foreach (bbSKUPINA itm in gridSkupiny.GetSelectedObjects<bbSKUPINA>())
                            {
                                foreach (bbPRAVA pra in frm.SelectedObjects)
                                {
                                    // One PridejPravo call per group and right: 3 groups and 2
                                    // rights make 6 calls on one commander.
                                    bbSKUPINA_PRAVA.PridejPravo(cmd, itm.ID_SKUPINA, pra.ID_PRAVA);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                }
            }
            Load_GridSkupiny();
        }
        /// <summary>
        /// Removes each selected right from every selected group. The rights list is reloaded
        /// afterwards, even after an error.
        /// </summary>
        private void Rmskupinypravadel_Click(object sender, EventArgs e)
        {
            // The selected rows of the rights tree, read as bbPRAVA before the commander opens.
            List<bbPRAVA> prava = treePrava.GetSelectedObjects<bbPRAVA>();
            try
            {
                using (bbDBCommander cmd = info.Database.CreateCommander())
                {
                    foreach (bbSKUPINA itm in gridSkupiny.GetSelectedObjects<bbSKUPINA>())
                    {
                        foreach (bbPRAVA pra in prava)
                        {
                            bbSKUPINA_PRAVA.OdeberPravo(cmd, itm.ID_SKUPINA, pra.ID_PRAVA);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            Load_GridSkupiny();
        }

        /// <summary>
        /// Opens a second instance of this form in picker mode. The groups chosen there become
        /// inherited groups of every selected group here. It is given the same info, so the nested
        /// grid loads the same groups and has the same read-only state.
        /// </summary>
        private void PridejInheritniSkupinu_Click (object sender, EventArgs e)
        {
            // The true argument selects picker mode. The nested form is disposed when this block
            // ends, after its Skupiny has been read.
            using (frmFastIISkupiny frm = new frmFastIISkupiny(info,true))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        using (bbDBCommander cmd = info.Database.CreateCommander())
                        {
                            foreach (bbSKUPINA itm in gridSkupiny.GetSelectedObjects<bbSKUPINA>())
                            {
                                foreach (bbSKUPINA skup in frm.Skupiny)
                                {
                                    // One PridejSkupinu call per pair of a group selected here and
                                    // a group picked in the dialog.
                                    bbSKUPINA_INHERIT.PridejSkupinu(cmd, itm.ID_SKUPINA, skup.ID_SKUPINA);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                }
            }
            // Refreshes only the inherited-group list, for the group in Skupina.
            UpdateSkupiny();
        }
        /// <summary>
        /// Removes each selected inherited group from every selected group, one OdeberSkupinu call
        /// per pair.
        /// </summary>
        private void SebtidejInheritniSkupinu_Click (object sender, EventArgs e)
        {
            // Read as bbSKUPINA, the type the treeInherit columns are bound to.
            List<bbSKUPINA> skups = treeInherit.GetSelectedObjects<bbSKUPINA>();

            try
            {
                using (bbDBCommander cmd = info.Database.CreateCommander())
                {
                    foreach (bbSKUPINA itm in gridSkupiny.GetSelectedObjects<bbSKUPINA>())
                    {
                        foreach (bbSKUPINA skup in skups) 
                        {
                            bbSKUPINA_INHERIT.OdeberSkupinu(cmd, itm.ID_SKUPINA, skup.ID_SKUPINA);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            // Runs after success and after an error alike.
            UpdateSkupiny();
        }

        /// <summary>
        /// Calls UpdateInheritence once for each selected group. Only the drivers and vehicles
        /// lists are refreshed afterwards; the rights and inherited-group lists are not.
        /// </summary>
        private void btnUpdateInheritence_Click (object sender, EventArgs e)
        {
            try
            {
                using (bbDBCommander cmd = info.Database.CreateCommander())
                {
                    foreach (bbSKUPINA itm in gridSkupiny.GetSelectedObjects<bbSKUPINA>())
                    {
                        // One call per selected group, with no dialog; all the calls share one
                        // commander.
                        bbSKUPINA.UpdateInheritence(cmd, itm.ID_SKUPINA);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }            
            UpdateRidici();
            UpdateVozidla();
        }

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The group list. Its selection provides Skupina and Skupiny and is the set of target
        /// groups for every add, remove and update handler.
        /// </summary>
        private FastIIDatagrid gridSkupiny;
        private FastIICollapsePanel collapseSkupina;
        private ctrlFastIIText txtNazev;
        private ctrlFastIIText txtPopis;
        private Panel panelRidici;
        private Panel panelRidiciHeader;
        private Button btnRidiciNew;
        private Button btnRidiciDel;
        private Label lblRidici;
        /// <summary>
        /// Drivers of the group in Skupina; its selected rows feed Ridicidel_Click.
        /// </summary>
        private FastIITreeList treeRidici;
        /// <summary>
        /// Holds both tab pages and is hidden in picker mode.
        /// </summary>
        private TabControl tabControl;
        private TabPage tabPageClenove;
        private Splitter splitterVozidla;
        private Panel panelVozidla;
        /// <summary>
        /// Vehicles of the group in Skupina; its selected rows feed Rivozidladel_Click.
        /// </summary>
        private FastIITreeList treeVozidla;
        private Panel panelVozidlaHeader;
        private Button btnVozidlaNew;
        private Button btnVozidlaDel;
        private Label lblVozidla;
        private Splitter splitterPrava;
        private Panel panelPrava;
        /// <summary>
        /// Rights of the group in Skupina, filled by Load_GridSkupiny; its selected rows feed
        /// Rmskupinypravadel_Click.
        /// </summary>
        private FastIITreeList treePrava;
        private Panel panelPravaHeader;
        private Button btnPravaNew;
        private Button btnPravaDel;
        private Label lblPrava;
        private TabPage tabPageInherit;
        /// <summary>
        /// Inherited groups of the group in Skupina; its selected rows feed
        /// SebtidejInheritniSkupinu_Click.
        /// </summary>
        private FastIITreeList treeInherit;
        private Panel panelInheritHeader;
        private Button btnInheritNew;
        private Button btnInheritDel;
        private Label lblInherit;
        private Panel panelInfo;
        /// <summary>
        /// Read-only note on the inheritance page, with its text taken from "asy.Text".
        /// </summary>
        private TextBox txtInfo;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Sits on gridSkupiny.Tools rather than in a tab, so it stays visible when picker mode
        /// hides the tab control.
        /// </summary>
        private ToolStripButton btnUpdateInheritence;
    }
}
