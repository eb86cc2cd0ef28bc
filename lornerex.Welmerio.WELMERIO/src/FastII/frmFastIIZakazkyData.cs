/*
 * Shows the data records of one order in a FastIIDatagrid and connects the grid's load, create,
 * insert, update and delete events to bbZAKAZKY_DATA methods, each run on a new database
 * commander. The constructor that is called decides how the grid starts: browsing the order's
 * records, opening one record for update, or inserting a new record prefilled from default values.
 * The constructors set info and ID_ZAKAZKY before the grid is initialized, and the handlers read
 * these fields later. Toolbar actions are handed to FRM_FastII.CommonAction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    /// <summary>
    /// Lists and edits the data records of one order (ID_ZAKAZKY). Each grid event opens its own
    /// commander and disposes it before returning.
    /// </summary>
    public class frmFastIIZakazkyData : Form
    {
        #region Decalarations -----------------------------------------------------------------------------------------

        /// <summary>
        /// Every handler that touches the database dereferences info.Database, so info must be set
        /// before the grid loads or saves anything.
        /// </summary>
        public lornerex.Welmerio.Bussiness.bbDBAppInfo info;
        /// <summary>
        /// The order whose records are loaded and which each new record receives; it stays 0 until
        /// a constructor assigns it.
        /// </summary>
        public Int64 ID_ZAKAZKY = 0;

        private System.ComponentModel.IContainer components;
        private FastIIDatagrid UserGrid;
        private FastIICollapsePanel UserGridHeader;
        private ctrlFastIIDatetime ctrlFastIIDatetime1;
        private ctrlFastIIDatetime ctrlFastIIDatetime3;
        private ctrlFastIIReference ctrlFastIIReference1;
        private ctrlFastIICombo ctrlFastIICombo1;
        private ctrlFastIIText ctrlFastIIText1;
        private ctrlFastIINum ctrlFastIINum1;

        #endregion

        /// <summary>
        /// Null when nothing is selected or the selection is not a bbZAKAZKY_DATA.
        /// </summary>
        public bbZAKAZKY_DATA ZakazkaData
        {
            get
            {
                if (UserGrid.SelectedObject == null)
                {
                    return null;
                }

                return UserGrid.SelectedObject as bbZAKAZKY_DATA;
            }
        }

        /// <summary>
        /// Builds and localizes the controls only; info and ID_ZAKAZKY keep their defaults and
        /// UserGrid.Initialize is not called.
        /// </summary>
        public frmFastIIZakazkyData(bbLng lng)
        {
            this.InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        /// <summary>
        /// Browse form: OnLoadData is wired to UserGrid_OnLoadData, which supplies the records of
        /// ID_ZAKAZKY.
        /// </summary>
        public frmFastIIZakazkyData(
            bbDBAppInfo info,
            Int64 ID_ZAKAZKY)
        {
            this.info = info;
            this.ID_ZAKAZKY = ID_ZAKAZKY;

            this.InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);

            // The state must be set before Initialize, which starts the grid in that state.
            UserGrid.State = FastIIDatagrid.FormWinState.Look;
            UserGrid.Initialize();
        }

        /// <summary>
        /// Edit form: selects one record by ID_ZAKAZKY_DATA, and also keeps ID_ZAKAZKY so that
        /// loads and new records stay on the same order.
        /// </summary>
        public frmFastIIZakazkyData(bbDBAppInfo info, Int64 ID_ZAKAZKY, Int64 ID_ZAKAZKY_DATA)
        {
            this.info = info;
            this.ID_ZAKAZKY = ID_ZAKAZKY;

            this.InitializeComponent();
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // The record is loaded before Initialize so that the grid opens on it. The
                // commander is disposed first.
                UserGrid.SelectedObject = bbZAKAZKY_DATA.LoadByID(cmd, ID_ZAKAZKY_DATA);
            }

            // InitializeComponent sets StartMode and State to Look, so both must be overwritten
            // here, after it runs and before Initialize.
            UserGrid.StartMode = FastIIDatagrid.FormStartMode.UpdateRecord;

            UserGrid.State = FastIIDatagrid.FormWinState.Update;
            UserGrid.Initialize();
        }

        #region Add form
        public frmFastIIZakazkyData(bbDBAppInfo info, bbZAKAZKY_DATA defaultValues)
        {
            this.info = info;
            // Must run before UserGrid_OnCreateNewObject, which copies this ID into the new
            // record. defaultValues must not be null.
            ID_ZAKAZKY = defaultValues.ID_ZAKAZKY;
            this.InitializeComponent();
            UserGrid.StartMode = FastIIDatagrid.FormStartMode.InsertRecord;
            UserGrid.State = FastIIDatagrid.FormWinState.Insert;

            // Calling the grid's own create handler gives this record the same ID_ZAKAZKY setup as
            // a record created from the grid.
            UserGrid_OnCreateNewObject(out object newObject);
            UserGrid.SelectedObject = newObject;

            // Defaults go into the edit panel only after the new object is selected, and before
            // Initialize.
            UserGrid.EditPanel.UpdateValues(defaultValues);
            UserGrid.Initialize();
        }
        #endregion

        /// <summary>
        /// pObjects is assigned inside the using block, so the commander is disposed even if Load
        /// throws, and the exception reaches the grid.
        /// </summary>
        private void UserGrid_OnLoadData(out object[] pObjects)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // Only records of the current order are loaded.
                pObjects = bbZAKAZKY_DATA.Load(cmd, ID_ZAKAZKY);
            }
        }

        private void UserGrid_OnInsertNewObject(object pObject)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // The grid must pass a bbZAKAZKY_DATA, or obj is null. The same holds for delete
                // and update.
                bbZAKAZKY_DATA obj = pObject as bbZAKAZKY_DATA;
                // Each write opens its own commander and closes it when the call returns, so no
                // connection state is shared between grid events.
                obj.Insert(cmd);
            }
        }

        /// <summary>
        /// No database access here; the object is only saved later, when the grid raises
        /// OnInsertNewObject.
        /// </summary>
        private void UserGrid_OnCreateNewObject(out object pObject)
        {
            bbZAKAZKY_DATA obj = new bbZAKAZKY_DATA();
            // On the add form this is the order ID taken from defaultValues.
            obj.ID_ZAKAZKY = this.ID_ZAKAZKY;
            pObject = obj;
        }
        
        private void UserGrid_OnDeleteObject(object pObject)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                bbZAKAZKY_DATA obj = pObject as bbZAKAZKY_DATA;
                obj.Delete(cmd);
            }
        }

        private void UserGrid_OnUpdateObject(object pObject)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                bbZAKAZKY_DATA obj = pObject as bbZAKAZKY_DATA;
                obj.Update(cmd);
            }
        }        

        /// <summary>
        /// Only info is passed on, not ID_ZAKAZKY, so the shared handler does not know which order
        /// this form shows.
        /// </summary>
        private void UserGrid_OnActionInvoked(object pSender, string pActionName, object pActionParam)
        {
            // Toolbar actions go to the shared handler with this form's database info.
            FRM_FastII.CommonAction(info, pSender, pActionName, pActionParam);
        }                       

        #region Destructor and Component Designer generated code
        /// <summary>
        /// Only the designer container is disposed here; base.Dispose releases the child controls
        /// added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with five list columns and six edit controls, each bound to a
        /// bbZAKAZKY_DATA property by name, and wires the six grid events to this form's handlers.
        /// Layout stays suspended until the end, so all sizes and positions are applied in one
        /// pass.
        /// </summary>
        private void InitializeComponent()
        {
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn4 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn5 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFastIIZakazkyData));
            this.UserGrid = new FastIIDatagrid();
            this.UserGridHeader = new FastIICollapsePanel();
            this.ctrlFastIIDatetime1 = new ctrlFastIIDatetime();
            this.ctrlFastIICombo1 = new ctrlFastIICombo();
            this.ctrlFastIIReference1 = new ctrlFastIIReference();
            this.ctrlFastIIDatetime3 = new ctrlFastIIDatetime();
            this.ctrlFastIINum1 = new ctrlFastIINum();
            this.ctrlFastIIText1 = new ctrlFastIIText();
            this.UserGrid.EditPanel.SuspendLayout();
            this.UserGrid.SuspendLayout();
            this.UserGridHeader.Panel.SuspendLayout();
            this.UserGridHeader.SuspendLayout();
            this.SuspendLayout();
            this.UserGrid.BackColor = SystemColors.Window;
            this.UserGrid.DataMode = lornerex.Libs.FastII.FastIIDatagrid.FormDataMode.LoadFull;
            this.UserGrid.Dock = DockStyle.Fill;
            this.UserGrid.DynamicSearch = true;
            this.UserGrid.EditPanel.AutoScroll = true;
            this.UserGrid.EditPanel.Controls.Add(this.UserGridHeader);
            this.UserGrid.EditPanel.Dock = DockStyle.Fill;
            this.UserGrid.EditPanel.FastLayout = false;
            this.UserGrid.EditPanel.Location = new Point(24, 82);
            this.UserGrid.EditPanel.Name = "EditPanel";
            this.UserGrid.EditPanel.Size = new Size(1298, 370);
            this.UserGrid.EditPanel.TabIndex = 6;
            this.UserGrid.EditPanel.UpdateParentWindowClientHeight = false;
            this.UserGrid.EditPanel.Visible = false;
            this.UserGrid.Filter.Dock = DockStyle.Top;
            this.UserGrid.Filter.FastLayout = true;
            this.UserGrid.Filter.Location = new Point(0, 52);
            this.UserGrid.Filter.Name = "Filter";
            this.UserGrid.Filter.Padding = new Padding(8);
            this.UserGrid.Filter.Size = new Size(865, 16);
            this.UserGrid.Filter.TabIndex = 2;
            this.UserGrid.Filter.UpdateParentWindowClientHeight = false;
            this.UserGrid.Location = new Point(0, 0);
            this.UserGrid.Margin = new Padding(6, 8, 6, 8);
            this.UserGrid.MaxRowCout = 1000;
            this.UserGrid.Name = "UserGrid";
            this.UserGrid.Padding = new Padding(24, 25, 24, 25);
            this.UserGrid.PreviewPanel.BackColor = SystemColors.Window;
            this.UserGrid.PreviewPanel.Dock = DockStyle.Bottom;
            this.UserGrid.PreviewPanel.FastLayout = false;
            this.UserGrid.PreviewPanel.Location = new Point(16, 227);
            this.UserGrid.PreviewPanel.Name = "PreviewPanel";
            this.UserGrid.PreviewPanel.Size = new Size(865, 50);
            this.UserGrid.PreviewPanel.TabIndex = 5;
            this.UserGrid.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.UserGrid.PrimaryFilterPropertyName = "CAPTION";
            this.UserGrid.Size = new Size(1346, 526);
            this.UserGrid.StartMode = lornerex.Libs.FastII.FastIIDatagrid.FormStartMode.Look;
            this.UserGrid.State = lornerex.Libs.FastII.FastIIDatagrid.FormWinState.Look;
            this.UserGrid.TabIndex = 0;
            this.UserGrid.Tools.Location = new Point(24, 25);
            this.UserGrid.Tools.Name = "Tools";
            this.UserGrid.Tools.Size = new Size(1298, 32);
            this.UserGrid.Tools.TabIndex = 0;
            this.UserGrid.Tree.BackColor = SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = "WELMERIO.Objects.bbZAKAZKY_DATA";
            fastTreeListHeaderColumn1.DataConnection.PropertyName = "KOD_WELMERIO";
            fastTreeListHeaderColumn1.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = "WELMERIO.Objects.bbZAKAZKY_DATA";
            fastTreeListHeaderColumn2.DataConnection.PropertyName = "DATUM_SCHVALENI";
            fastTreeListHeaderColumn2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = "WELMERIO.Objects.bbZAKAZKY_DATA";
            fastTreeListHeaderColumn3.DataConnection.PropertyName = "NAZEV";
            fastTreeListHeaderColumn3.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn4.DataConnection.FullTypeName = "WELMERIO.Objects.bbZAKAZKY_DATA";
            fastTreeListHeaderColumn4.DataConnection.PropertyName = "NAZEV";
            fastTreeListHeaderColumn4.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn5.DataConnection.FullTypeName = "WELMERIO.Objects.bbZAKAZKY_DATA";
            fastTreeListHeaderColumn5.DataConnection.PropertyName = "KLICOVA_SLOVA";
            fastTreeListHeaderColumn5.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.UserGrid.Tree.Columns = new FastTreeListHeaderColumn[] {
            fastTreeListHeaderColumn1,
            fastTreeListHeaderColumn2,
            fastTreeListHeaderColumn3,
            fastTreeListHeaderColumn4,
            fastTreeListHeaderColumn5};
            this.UserGrid.Tree.Dock = DockStyle.Fill;
            this.UserGrid.Tree.DoubleClickedRow = false;
            this.UserGrid.Tree.Location = new Point(16, 73);
            this.UserGrid.Tree.Name = "Tree";
            this.UserGrid.Tree.RowHeight = 16;
            this.UserGrid.Tree.SelectedIndex = 0;
            this.UserGrid.Tree.Size = new Size(865, 83);
            this.UserGrid.Tree.TabIndex = 8;
            this.UserGrid.Tree.UseFilter = true;
            this.UserGrid.OnLoadData += new lornerex.Libs.FastII.FastIIDatagrid.LoadData(this.UserGrid_OnLoadData);
            this.UserGrid.OnCreateNewObject += new lornerex.Libs.FastII.FastIIDatagrid.CreateNewObject(this.UserGrid_OnCreateNewObject);
            this.UserGrid.OnInsertNewObject += new lornerex.Libs.FastII.FastIIDatagrid.InsertNewObject(this.UserGrid_OnInsertNewObject);
            this.UserGrid.OnUpdateObject += new lornerex.Libs.FastII.FastIIDatagrid.UpdateObject(this.UserGrid_OnUpdateObject);
            this.UserGrid.OnDeleteObject += new lornerex.Libs.FastII.FastIIDatagrid.DeleteObject(this.UserGrid_OnDeleteObject);
            this.UserGrid.OnActionInvoked += new lornerex.Libs.FastII.FastIIActionInvoked(this.UserGrid_OnActionInvoked);
            this.UserGridHeader.Dock = DockStyle.Top;
            this.UserGridHeader.Header.Font = new Font("Microsoft Sans Serif", 9F);
            this.UserGridHeader.Header.Image = (Image)resources.GetObject("UserGridHeader.Header.Image");
            this.UserGridHeader.Header.Name = "Header";
            this.UserGridHeader.Header.TabIndex = 0;
            this.UserGridHeader.Header.Text = "Zakázka_UserGridHeader";
            this.UserGridHeader.Header.ValidationImage = (Image)resources.GetObject("Header1.ValidationImage");
            this.UserGridHeader.LastOpenedHeight = 200;
            this.UserGridHeader.Location = new Point(0, 0);
            this.UserGridHeader.Margin = new Padding(4, 5, 4, 5);
            this.UserGridHeader.Name = "UserGridHeader";
            this.UserGridHeader.Panel.Controls.Add(this.ctrlFastIIDatetime1);
            this.UserGridHeader.Panel.Controls.Add(this.ctrlFastIICombo1);
            this.UserGridHeader.Panel.Controls.Add(this.ctrlFastIIReference1);
            this.UserGridHeader.Panel.Controls.Add(this.ctrlFastIIDatetime3);
            this.UserGridHeader.Panel.Controls.Add(this.ctrlFastIINum1);
            this.UserGridHeader.Panel.Controls.Add(this.ctrlFastIIText1);
            this.UserGridHeader.Panel.Dock = DockStyle.Top;
            this.UserGridHeader.Panel.FastLayout = true;
            this.UserGridHeader.Panel.Location = new Point(0, 52);
            this.UserGridHeader.Panel.Name = "Panel";
            this.UserGridHeader.Panel.Padding = new Padding(8);
            this.UserGridHeader.Panel.Size = new Size(1298, 120);
            this.UserGridHeader.Panel.TabIndex = 2;
            this.UserGridHeader.Panel.UpdateParentWindowClientHeight = false;
            this.UserGridHeader.Size = new Size(1298, 175);
            this.UserGridHeader.TabIndex = 0;
            this.ctrlFastIIDatetime1.DataConnection.FullTypeName = "WELMERIO.Objects.bbZAKAZKY_DATA";
            this.ctrlFastIIDatetime1.DataConnection.PropertyName = "KOD_WELMERIO";
            this.ctrlFastIIDatetime1.Location = new Point(10, 10);
            this.ctrlFastIIDatetime1.Name = "ctrlFastIIDatetime1";
            this.ctrlFastIIDatetime1.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime1.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime1.Size = new Size(141, 47);
            this.ctrlFastIIDatetime1.TabIndex = 0;
            this.ctrlFastIIDatetime1.ValidationState = true;
            this.ctrlFastIIDatetime1.Value = new DateTime(1989, 12, 31, 23, 0, 0, 0);
            this.ctrlFastIICombo1.DataConnection.FullTypeName = "WELMERIO.Objects.bbZAKAZKY_DATA";
            this.ctrlFastIICombo1.DataConnection.PropertyName = "STAV";
            this.ctrlFastIICombo1.Location = new Point(155, 10);
            this.ctrlFastIICombo1.Name = "ctrlFastIICombo1";
            this.ctrlFastIICombo1.Size = new Size(145, 49);
            this.ctrlFastIICombo1.TabIndex = 3;
            this.ctrlFastIICombo1.ValidationState = true;
            this.ctrlFastIIReference1.DataConnection.FullTypeName = "WELMERIO.Objects.bbZAKAZKY_DATA";
            this.ctrlFastIIReference1.DataConnection.PropertyName = "ID_ZAKAZNIKA";
            this.ctrlFastIIReference1.DataConnection.RefCaptionPropertyName = "NAZEV";
            this.ctrlFastIIReference1.Key = 0L;
            this.ctrlFastIIReference1.Location = new Point(304, 10);
            this.ctrlFastIIReference1.Name = "ctrlFastIIReference1";
            this.ctrlFastIIReference1.Size = new Size(165, 47);
            this.ctrlFastIIReference1.TabIndex = 2;
            this.ctrlFastIIReference1.ValidationState = true;
            this.ctrlFastIIReference1.ValueLong = 0L;
            this.ctrlFastIIDatetime3.DataConnection.FullTypeName = "WELMERIO.Objects.bbZAKAZKY_DATA";
            this.ctrlFastIIDatetime3.DataConnection.PropertyName = "DATUM_SCHVALENI";
            this.ctrlFastIIDatetime3.Location = new Point(473, 10);
            this.ctrlFastIIDatetime3.Name = "ctrlFastIIDatetime3";
            this.ctrlFastIIDatetime3.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime3.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ctrlFastIIDatetime3.Size = new Size(141, 47);
            this.ctrlFastIIDatetime3.TabIndex = 1;
            this.ctrlFastIIDatetime3.ValidationState = true;
            this.ctrlFastIIDatetime3.Value = new DateTime(1989, 12, 31, 23, 0, 0, 0);
            this.ctrlFastIINum1.DataConnection.FullTypeName = "WELMERIO.Objects.bbZAKAZKY_DATA";
            this.ctrlFastIINum1.DataConnection.PropertyName = "ZAPISOVAT_BIT";
            this.ctrlFastIINum1.LineEnd = true;
            this.ctrlFastIINum1.Location = new Point(618, 10);
            this.ctrlFastIINum1.Name = "ctrlFastIINum1";
            this.ctrlFastIINum1.Size = new Size(117, 47);
            this.ctrlFastIINum1.TabIndex = 5;
            this.ctrlFastIINum1.ValidationState = true;
            this.ctrlFastIINum1.Value = -1D;
            this.ctrlFastIIText1.AutoWidth = true;
            this.ctrlFastIIText1.DataConnection.FullTypeName = "WELMERIO.Objects.bbZAKAZKY_DATA";
            this.ctrlFastIIText1.DataConnection.PropertyName = "KLICOVA_SLOVA";
            this.ctrlFastIIText1.Location = new Point(10, 63);
            this.ctrlFastIIText1.Name = "ctrlFastIIText1";
            this.ctrlFastIIText1.Size = new Size(1278, 47);
            this.ctrlFastIIText1.TabIndex = 4;
            this.ctrlFastIIText1.ValidationState = true;
            this.ctrlFastIIText1.Value = "";
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1346, 526);
            this.Controls.Add(this.UserGrid);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "frmFastIIZakazkyData";
            this.Text = "ZAKÁZKY_DATA.GRID";
            this.UserGrid.EditPanel.ResumeLayout(false);
            this.UserGrid.ResumeLayout(false);
            this.UserGrid.PerformLayout();
            this.UserGridHeader.Panel.ResumeLayout(false);
            this.UserGridHeader.Panel.PerformLayout();
            this.UserGridHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
