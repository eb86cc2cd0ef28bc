/*
 * Shows card records of type bbKKARTY in a FastIIDatagrid and lets the user browse, add, edit,
 * delete and print them. ___Init builds the controls and hooks the private ___ handlers to the
 * grid's events, so the grid calls back into this form to load, create, insert, update, delete and
 * print records. The data handlers read the shared info field for the database and the user's
 * ID_WEBGROUP, and each one opens its own commander for a single operation. The constructor chosen
 * sets the start mode: the info-only one opens in browse mode, and the chip-id one opens straight
 * into inserting a record prefilled with that chip id. A toolbar button opens the reader dialog
 * and then reloads the grid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Reports;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    /// <summary>
    /// C# source code of FastII form-frmKKarty
    /// </summary>
    public class frmFastIIKkarty : Form
    {
        //====================================================================
        // Properties -> Public - KKARTA 
        //====================================================================
        /// <summary>
        /// Get selected bbKKARTA object
        /// </summary>
        public lornerex.Welmerio.Objects.bbKKARTY KKarta
        {
            // If nothing is selected, null is returned at once. Otherwise the as cast gives the
            // selection typed as bbKKARTY, or null if the grid holds an object of another type.
            get
            {
                if (datagrid.SelectedObject == null)
                {
                    return null;
                }
                return datagrid.SelectedObject as lornerex.Welmerio.Objects.bbKKARTY;
            }
        }

        //====================================================================
        // Properties -> Public - Database application info
        //====================================================================
        /// <summary>
        /// Application and database info
        /// </summary>
        public bbDBAppInfo info;
        /// <summary>
        /// Chip id
        /// </summary>
        public string CHIPID = "";
        //====================================================================
        // Constructor -> Public - initializator
        //====================================================================
        /// <summary>
        /// Creates new instance of INIT.
        /// </summary>
        public frmFastIIKkarty(bbLng lng)
        {
            // This constructor only builds and localizes the controls. It sets neither info nor
            // the grid's state, and it never calls datagrid.Initialize.
            ___Init();
            // Localization runs after ___Init because the controls it translates must already
            // exist. It uses the application-wide bbApp.Lng.
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }
        /// <summary>
        /// Creates new instance of INIT in browse mode.
        /// </summary>
        public frmFastIIKkarty(bbDBAppInfo info)
        {
            // Setup database info
            this.info = info;

            // info is assigned first because the data handlers hooked up in ___Init read
            // info.Database and info.Uzivatel whenever the grid calls them.
            ___Init();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);

            // Open browse mode
            datagrid.State = Libs.FastII.FastIIDatagrid.FormWinState.Look;
            // Initialize is called only after State is set to Look, so the grid starts in browse
            // mode.
            datagrid.Initialize();

        }
        /// <summary>
        /// Creates new instance of INIT in browse mode - with CHIP ID
        /// </summary>
        public frmFastIIKkarty(bbDBAppInfo info, string chipid)
        {
            // Setup database info
            this.info = info;
            // CHIPID is stored before any record exists, because ___CreateNewObject copies it into
            // the new card's CIPID.
            this.CHIPID = chipid;

            ___Init();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);

            // Open browse mode - add new
            datagrid.StartMode = Libs.FastII.FastIIDatagrid.FormStartMode.InsertRecord;
            // StartMode and State are both set to insert before Initialize, so the grid opens on a
            // new record and not on the list.
            datagrid.State = Libs.FastII.FastIIDatagrid.FormWinState.Insert;

            // The new record is built by the same handler the grid uses for OnCreateNewObject, so
            // it gets the same defaults: the chip id and the user's group.
            object obj;
            ___CreateNewObject(out obj);
            // The object becomes the selection before Initialize runs, so the grid starts with it
            // as the record being inserted.
            datagrid.SelectedObject = obj;

            datagrid.Initialize();
            // Called after Initialize so the edit panel controls exist. It copies the new object's
            // values, such as CIPID, into the fields.
            datagrid.EditPanel.UpdateValues(obj);
        }

        //====================================================================
        // Method : Protected - setup data grid values
        //====================================================================
        /// <summary>
        /// <c>FastIIDatagrid</c> event handler where are set data values from source and set their values.
        /// </summary>
        /// <param name="Items">Datagrid set his Items on this var</param>
        private void ___LoadData(out object[] Items)
        {
            // The commander is created per call and disposed by the using block when the load
            // finishes, even if Load throws.
            using (var cmd = info.Database.CreateCommander())
            {
                // Only cards of the logged-in user's ID_WEBGROUP are loaded. The returned array
                // goes back to the grid through the out parameter as its full item list, since
                // DataMode is LoadFull.
                Items = lornerex.Welmerio.Objects.bbKKARTY.Load(cmd, info.Uzivatel.ID_WEBGROUP);
            }
        }
        /// <summary>
        /// <c>FastIIDatagrid</c> event handler where is set data method for inserting a new object in database.
        /// </summary>
        /// <param name="obj">New object</param>
        private void ___InsertNewObject(object obj)
        {
            using (var cmd = info.Database.CreateCommander())
            {
                // bbDBUpdateMode.MarkDatChange is passed here, and the update handler passes the
                // same mode.
                cmd.Insert(obj, bbDBUpdateMode.MarkDatChange);
            }
        }
        /// <summary>
        /// <c>FastIIDatagrid</c> event handler where is set data method for adding a new object into Items list.
        /// </summary>
        /// <param name="obj">New object</param>
        private void ___CreateNewObject(out object obj)
        {
            // Each new card starts with CIPID set to CHIPID and ID_WEBGROUP set to the user's
            // group. This puts it in the same group that ___LoadData filters on. CHIPID is an
            // empty string unless the chip-id constructor set it.
            var _item = new lornerex.Welmerio.Objects.bbKKARTY();
            _item.CIPID = CHIPID;
            _item.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
            obj = _item;
        }
        /// <summary>
        /// <c>FastIIDatagrid</c> event handler where is set data method for deleting a object.
        /// </summary>
        /// <param name="obj">New object</param>
        private void ___DeleteObject(object obj)
        {
            using (var cmd = info.Database.CreateCommander())
            {
                // DeleteCascade is used rather than a plain delete, so the commander also handles
                // records that depend on this card.
                cmd.DeleteCascade(obj);
            }
        }
        /// <summary>
        /// <c>FastIIDatagrid</c> event handler where is set data method for updating a existed object.
        /// </summary>
        /// <param name="obj">New object</param>
        private void ___UpdateObject(object obj)
        {
            // The commander is scoped to this one update and disposed when it finishes.
            using (var cmd = info.Database.CreateCommander())
            {
                // The second argument is passed as true, with the same mode used for insert.
                cmd.Update(obj, true, bbDBUpdateMode.MarkDatChange);
            }
        }
        /// <summary>
        /// <c>FastIIDatagrid</c> event handler invoked when component invoked custom action.
        /// </summary>
        /// <param name="action">Invoked action</param>
        /// <param name="button_name">Name of the invoking button</param>
        /// <param name="grid">Invoking component</param>
        private void ___OnActionInvoked(object action, string button_name, object grid)
        {
            // Custom toolbar actions are forwarded to the shared FRM_FastII.CommonAction together
            // with this form's info.
            FRM_FastII.CommonAction(info, action, button_name, grid);
        }
        /// <summary>
        /// Manually refresh data after reader window close
        /// </summary>
        private void ___butCardmanOffline_Click(object sender, EventArgs e)
        {

            // The reader dialog is shown modally and disposed by the using block once it closes.
            using (var dlg = new frmVycteniKartyII(info,
                0L, false, false, true))
            {
                dlg.ShowDialog(this);
            }

            // ShowDialog blocks, so this refresh runs only after the reader dialog has closed.
            // Anything it stored then shows up in the list.
            datagrid.RefreshData(false);

        }
        /// <summary>
        /// <c>FastIIDatagrid</c> event handler for events when component state was changed.
        /// </summary>
        /// <param name="prevState">Previous component state</param>
        private void ___OnStateChanged(Libs.FastII.FastIIDatagrid.FormWinState prevState)
        {
            // The reader button is shown only while the grid is in Look state and hidden in every
            // other state, such as insert or edit.
            butCardmanOffline.Visible = (datagrid.State == Libs.FastII.FastIIDatagrid.FormWinState.Look);
            // The grid's own New button is hidden on every state change, whatever the new state
            // is.
            datagrid.butNew.Visible = (false);

        }
        /// <summary>
        /// <c>FastIIDatagrid</c> event handler for print (export) list of data items
        /// </summary>
        /// <param name="items"></param>
        private void ___OnPrintList(object[] items)
        {
            // The list report receives exactly the items the grid passes in.
            // bbStorage.TemporaryCSVFile is given to the preview as its file argument.
            var r = new r207KCardList(info, items);
            using (var dlg = new frmbbReportPreview(r, bbStorage.TemporaryCSVFile))
            {
                dlg.ShowDialog(this);
            }
        }
        /// <summary>
        /// <c>FastIIDatagrid</c> event handler for print (export) selected object item
        /// </summary>
        /// <param name="obj">Selected object</param>
        private void ___OnPrintObject(object obj)
        {
            // The as cast passes null to the report if the grid hands over an object that is not a
            // bbKKARTY.
            var r = new r206KCard(info, obj as lornerex.Welmerio.Objects.bbKKARTY);
            using (var dlg = new frmbbReportPreview(r, bbStorage.TemporaryCSVFile))
            {
                dlg.ShowDialog(this);
            }
        }
        //====================================================================
        // Code -> Form Code [ FastII-Form ]
        //====================================================================        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only when managed resources are released and it
            // exists. base.Dispose always runs afterwards.
            if (disposing && (anh != null))
            {
                anh.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called automatically by Fast-form
        /// </summary>
        private void ___Init()
        {
            // ___Init builds the whole control tree. Every constructor calls it before the grid is
            // used or localized, so the event handlers are always connected first.
            lornerex.Libs.FastII.FastTreeListHeaderColumn col1 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn col2 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIIKkarty));
            datagrid = new lornerex.Libs.FastII.FastIIDatagrid();
            fastIICollapsePanel1 = new lornerex.Libs.FastII.FastIICollapsePanel();
            ctrlFastIIText2 = new lornerex.Libs.FastII.ctrlFastIIText();
            ctrlFastIIText3 = new lornerex.Libs.FastII.ctrlFastIIText();
            ctrlFastIIText4 = new lornerex.Libs.FastII.ctrlFastIIText();
            ctrlFastIIText6 = new lornerex.Libs.FastII.ctrlFastIIText();
            ctrlFastIIText7 = new lornerex.Libs.FastII.ctrlFastIIText();
            toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            butCardmanOffline = new System.Windows.Forms.ToolStripButton();
            // Layout is suspended on each nested container while its properties are set, and
            // resumed at the end of this method.
            datagrid.EditPanel.SuspendLayout();
            datagrid.SuspendLayout();
            fastIICollapsePanel1.Panel.SuspendLayout();
            fastIICollapsePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // datagrid
            // 
            datagrid.BackColor = System.Drawing.SystemColors.Window;
            // LoadFull fits ___LoadData, which returns every card of the user's group in one
            // array.
            datagrid.DataMode = lornerex.Libs.FastII.FastIIDatagrid.FormDataMode.LoadFull;
            datagrid.Dock = System.Windows.Forms.DockStyle.Fill;
            datagrid.DynamicSearch = true;
            // 
            // datagrid.EditPanel
            // 
            datagrid.EditPanel.AutoScroll = true;
            // The edit panel holds a collapse panel with five text fields for editing a single
            // card.
            datagrid.EditPanel.Controls.Add(fastIICollapsePanel1);
            datagrid.EditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            datagrid.EditPanel.FastLayout = false;
            datagrid.EditPanel.Location = new System.Drawing.Point(16, 73);
            datagrid.EditPanel.Name = "EditPanel";
            datagrid.EditPanel.Size = new System.Drawing.Size(772, 449);
            datagrid.EditPanel.TabIndex = 6;
            datagrid.EditPanel.UpdateParentWindowClientHeight = false;
            // The edit panel starts hidden.
            datagrid.EditPanel.Visible = false;
            // 
            // datagrid.Filter
            // 
            datagrid.Filter.Dock = System.Windows.Forms.DockStyle.Top;
            datagrid.Filter.FastLayout = true;
            datagrid.Filter.Location = new System.Drawing.Point(0, 52);
            datagrid.Filter.Name = "Filter";
            datagrid.Filter.Padding = new System.Windows.Forms.Padding(8);
            datagrid.Filter.Size = new System.Drawing.Size(1158, 16);
            datagrid.Filter.TabIndex = 2;
            datagrid.Filter.UpdateParentWindowClientHeight = false;
            datagrid.Location = new System.Drawing.Point(0, 0);
            datagrid.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            // MaxRowCout caps the list at 1000 rows.
            datagrid.MaxRowCout = 1000;
            datagrid.Name = "datagrid";
            datagrid.Padding = new System.Windows.Forms.Padding(24, 25, 24, 25);
            // 
            // datagrid.PreviewPanel
            // 
            datagrid.PreviewPanel.BackColor = System.Drawing.SystemColors.Window;
            datagrid.PreviewPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            datagrid.PreviewPanel.FastLayout = false;
            datagrid.PreviewPanel.Location = new System.Drawing.Point(24, 531);
            datagrid.PreviewPanel.Name = "PreviewPanel";
            datagrid.PreviewPanel.Size = new System.Drawing.Size(1158, 298);
            datagrid.PreviewPanel.TabIndex = 5;
            datagrid.PreviewPanel.UpdateParentWindowClientHeight = false;
            // The grid's primary filter works on the COMMENT property.
            datagrid.PrimaryFilterPropertyName = "COMMENT";
            datagrid.Size = new System.Drawing.Size(1206, 903);
            datagrid.StartMode = lornerex.Libs.FastII.FastIIDatagrid.FormStartMode.Look;
            datagrid.State = lornerex.Libs.FastII.FastIIDatagrid.FormWinState.Look;
            datagrid.TabIndex = 0;
            // The separator and the reader button are added to the grid's own toolbar, after its
            // built-in tools.
            datagrid.Tools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripSeparator9, butCardmanOffline });
            datagrid.Tools.Location = new System.Drawing.Point(24, 25);
            datagrid.Tools.Name = "Tools";
            datagrid.Tools.Size = new System.Drawing.Size(1158, 32);
            datagrid.Tools.TabIndex = 0;
            // 
            // datagrid.Tree
            // 
            datagrid.Tree.BackColor = System.Drawing.SystemColors.InactiveBorder;
            // Columns bind by type name and property name given as strings. These strings must
            // match bbKKARTY's members for the values to appear.
            col1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbKKARTY";
            col1.DataConnection.PropertyName = "KID";
            col1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            col2.Autosize = true;
            col2.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbKKARTY";
            col2.DataConnection.PropertyName = "NAME";
            col2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            // The list shows two columns, KID and NAME. Only NAME sizes itself automatically.
            datagrid.Tree.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[] { col1, col2 };
            datagrid.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            datagrid.Tree.DoubleClickedRow = false;
            datagrid.Tree.Location = new System.Drawing.Point(24, 82);
            datagrid.Tree.Name = "Tree";
            datagrid.Tree.RowHeight = 16;
            datagrid.Tree.SelectedIndex = 0;
            datagrid.Tree.Size = new System.Drawing.Size(1158, 378);
            datagrid.Tree.TabIndex = 8;
            datagrid.Tree.UseFilter = true;
            // Every grid callback is connected here. The constructors call Initialize and
            // ___CreateNewObject only after ___Init has run.
            datagrid.OnStateChanged += ___OnStateChanged;
            datagrid.OnLoadData += ___LoadData;
            datagrid.OnCreateNewObject += ___CreateNewObject;
            datagrid.OnInsertNewObject += ___InsertNewObject;
            datagrid.OnUpdateObject += ___UpdateObject;
            datagrid.OnDeleteObject += ___DeleteObject;
            datagrid.OnPrintList += ___OnPrintList;
            datagrid.OnPrintObject += ___OnPrintObject;
            datagrid.OnActionInvoked += ___OnActionInvoked;
            // 
            // fastIICollapsePanel1
            // 
            fastIICollapsePanel1.Dock = System.Windows.Forms.DockStyle.Top;
            fastIICollapsePanel1.Header.Font = new System.Drawing.Font("Segoe UI", 9F);
            // The header images are read from the form's resource file by key, and they must exist
            // there.
            fastIICollapsePanel1.Header.Image = (System.Drawing.Image)resources.GetObject("fastIICollapsePanel1.Header.Image");
            fastIICollapsePanel1.Header.Name = "Header";
            fastIICollapsePanel1.Header.TabIndex = 0;
            fastIICollapsePanel1.Header.TabStop = false;
            fastIICollapsePanel1.Header.Text = "Paragraph";
            fastIICollapsePanel1.Header.ValidationImage = (System.Drawing.Image)resources.GetObject("fastIICollapsePanel1.Header.ValidationImage");
            fastIICollapsePanel1.LastOpenedHeight = 200;
            fastIICollapsePanel1.Location = new System.Drawing.Point(0, 0);
            fastIICollapsePanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            fastIICollapsePanel1.Name = "fastIICollapsePanel1";
            // 
            // fastIICollapsePanel1.Panel
            // 
            fastIICollapsePanel1.Panel.Controls.Add(ctrlFastIIText2);
            fastIICollapsePanel1.Panel.Controls.Add(ctrlFastIIText3);
            fastIICollapsePanel1.Panel.Controls.Add(ctrlFastIIText4);
            fastIICollapsePanel1.Panel.Controls.Add(ctrlFastIIText6);
            fastIICollapsePanel1.Panel.Controls.Add(ctrlFastIIText7);
            fastIICollapsePanel1.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            fastIICollapsePanel1.Panel.FastLayout = true;
            fastIICollapsePanel1.Panel.Location = new System.Drawing.Point(0, 52);
            fastIICollapsePanel1.Panel.Name = "Panel";
            fastIICollapsePanel1.Panel.Padding = new System.Windows.Forms.Padding(8);
            fastIICollapsePanel1.Panel.Size = new System.Drawing.Size(772, 16);
            fastIICollapsePanel1.Panel.TabIndex = 2;
            fastIICollapsePanel1.Panel.UpdateParentWindowClientHeight = false;
            fastIICollapsePanel1.Size = new System.Drawing.Size(772, 71);
            fastIICollapsePanel1.TabIndex = 0;
            // 
            // ctrlFastIIText2
            // 
            ctrlFastIIText2.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbKKARTY";
            // This field shows the CIPID copied from CHIPID when a record is opened through the
            // chip-id constructor.
            ctrlFastIIText2.DataConnection.PropertyName = "CIPID";
            ctrlFastIIText2.LineEnd = true;
            ctrlFastIIText2.Location = new System.Drawing.Point(2, 2);
            ctrlFastIIText2.Name = "ctrlFastIIText1";
            ctrlFastIIText2.Size = new System.Drawing.Size(104, 47);
            ctrlFastIIText2.TabIndex = 0;
            ctrlFastIIText2.ValidationState = true;
            ctrlFastIIText2.Value = "";
            // 
            // ctrlFastIIText3
            // 
            ctrlFastIIText3.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbKKARTY";
            ctrlFastIIText3.DataConnection.PropertyName = "KID";
            ctrlFastIIText3.Location = new System.Drawing.Point(2, 53);
            ctrlFastIIText3.Name = "ctrlFastIIText3";
            ctrlFastIIText3.Size = new System.Drawing.Size(104, 47);
            ctrlFastIIText3.TabIndex = 1;
            ctrlFastIIText3.ValidationState = true;
            ctrlFastIIText3.Value = "";
            // 
            // ctrlFastIIText4
            // 
            ctrlFastIIText4.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbKKARTY";
            ctrlFastIIText4.DataConnection.PropertyName = "CARD";
            ctrlFastIIText4.Location = new System.Drawing.Point(2, 104);
            ctrlFastIIText4.Name = "ctrlFastIIText4";
            ctrlFastIIText4.Size = new System.Drawing.Size(104, 47);
            ctrlFastIIText4.TabIndex = 2;
            ctrlFastIIText4.ValidationState = true;
            ctrlFastIIText4.Value = "";
            // 
            // ctrlFastIIText6
            // 
            ctrlFastIIText6.AutoWidth = true;
            ctrlFastIIText6.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbKKARTY";
            ctrlFastIIText6.DataConnection.PropertyName = "NAME";
            ctrlFastIIText6.LineEnd = true;
            ctrlFastIIText6.LineStart = true;
            ctrlFastIIText6.Location = new System.Drawing.Point(2, 155);
            ctrlFastIIText6.Name = "ctrlFastIIText6";
            ctrlFastIIText6.Size = new System.Drawing.Size(196, 47);
            ctrlFastIIText6.TabIndex = 3;
            ctrlFastIIText6.ValidationState = true;
            ctrlFastIIText6.Value = "";
            // 
            // ctrlFastIIText7
            // 
            ctrlFastIIText7.AutoWidth = true;
            ctrlFastIIText7.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbKKARTY";
            ctrlFastIIText7.DataConnection.PropertyName = "COMMENT";
            ctrlFastIIText7.Location = new System.Drawing.Point(2, 206);
            ctrlFastIIText7.Name = "ctrlFastIIText7";
            ctrlFastIIText7.Size = new System.Drawing.Size(196, 47);
            ctrlFastIIText7.TabIndex = 4;
            ctrlFastIIText7.ValidationState = true;
            ctrlFastIIText7.Value = "";
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new System.Drawing.Size(6, 32);
            // 
            // butCardmanOffline
            // 
            butCardmanOffline.Image = (System.Drawing.Image)resources.GetObject("butCardmanOffline.Image");
            butCardmanOffline.ImageTransparentColor = System.Drawing.Color.Magenta;
            butCardmanOffline.Name = "butCardmanOffline";
            butCardmanOffline.Size = new System.Drawing.Size(229, 29);
            butCardmanOffline.Text = "Načíst data z čtečky";
            // Clicking this button runs the reader dialog and then reloads the list.
            butCardmanOffline.Click += ___butCardmanOffline_Click;
            // 
            // frmFastIIKkarty
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1206, 903);
            // The grid is the form's only top-level control and fills the whole client area.
            Controls.Add(datagrid);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            Name = "frmFastIIKkarty";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "KKarta";
            // Layout is resumed on the containers suspended earlier, and the grid and the panels
            // recalculate their layout.
            datagrid.EditPanel.ResumeLayout(false);
            datagrid.ResumeLayout(false);
            datagrid.PerformLayout();
            fastIICollapsePanel1.Panel.ResumeLayout(false);
            fastIICollapsePanel1.Panel.PerformLayout();
            fastIICollapsePanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
        /// <summary>
        /// Container for components. Dispose releases it if it is not null.
        /// </summary>
        private IContainer anh = null;
        /// <summary>
        /// The central grid. Its State, StartMode and SelectedObject are set by the constructors,
        /// and it drives every data handler.
        /// </summary>
        private lornerex.Libs.FastII.FastIIDatagrid datagrid;
        private lornerex.Libs.FastII.FastIICollapsePanel fastIICollapsePanel1;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText2;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText3;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText4;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText6;
        private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText7;
        private System.Windows.Forms.ToolStripButton butCardmanOffline;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        //====================================================================
        // End-Code
        //====================================================================
    }
}
