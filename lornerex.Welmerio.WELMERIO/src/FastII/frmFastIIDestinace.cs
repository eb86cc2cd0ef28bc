/*
 * Shows bbDESTINACE entries in a FastIIDatagrid, with a preview panel and an edit panel whose
 * controls bind to entry properties through DataConnection. The grid does not touch the database
 * itself: InitializeComponent subscribes the form's handlers to the grid's load, create, insert,
 * update, delete and action events, and the grid calls them as the user works. Each database
 * handler opens its own commander from info.Database for a single call. With the bbDBAppInfo
 * constructor, the grid is set to the Look state and initialized after layout and localization.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    public class frmFastIIDestinace : Form
    {
        /// <summary>
        /// Every data handler and InvokeAction read this field. The bbLng constructor leaves it
        /// null, so those handlers need the bbDBAppInfo constructor.
        /// </summary>
        public bbDBAppInfo info;

        private IContainer components;

        private FastIIDatagrid grid;

        private FastIICollapsePanel previewCollapsePanel;

        private FastIICollapsePanel editCollapsePanel;

        private ctrlFastIIText previewText1;

        private ctrlFastIIText previewText2;

        private ctrlFastIIText previewText3;

        private ctrlFastIIText editText1;

        private ctrlFastIIText editText2;

        private ctrlFastIIGroup editGroup1;

        private ctrlFastIIText editText3;

        private ctrlFastIIText editText4;

        private ctrlFastIIText editText5;

        private ctrlFastIIReference editReference;

        private ctrlFastIIGroup editGroup2;

        private ctrlFastIICombo editCombo;

        private ctrlFastIINum editNum1;

        private ctrlFastIINum editNum2;

        public bbDESTINACE Destinace
        {
            get
            {
                // Returns null both when nothing is selected and when the selected object is not a
                // bbDESTINACE.
                if (grid.SelectedObject == null)
                {
                    return null;
                }
                return grid.SelectedObject as bbDESTINACE;
            }
        }

        /// <summary>
        /// This constructor leaves info unset and never calls grid.Initialize, so only localization
        /// runs.
        /// </summary>
        public frmFastIIDestinace(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(lng, this, null);
        }

        public frmFastIIDestinace(bbDBAppInfo info)
        {
            // Set before InitializeComponent and grid.Initialize, because the grid handlers wired
            // there read info.Database and info.Uzivatel.
            this.info = info;
            InitializeComponent();
            // This call uses the application-wide bbApp.Lng rather than a passed language. It runs
            // after InitializeComponent because it localizes the controls created there.
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
            grid.State = FastIIDatagrid.FormWinState.Look;
            // Initialize comes last, after State is set to Look; InitializeComponent had already
            // assigned the same State and a Look StartMode.
            grid.Initialize();
        }

        /// <summary>
        /// Loads only entries of the current user's ID_WEBGROUP. Each handler opens its own
        /// commander and disposes it when the call ends.
        /// </summary>
        private void LoadDestinace(out object[] data)
        {
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                // The loaded array goes back to the grid through the out parameter. The commander
                // is disposed before the grid uses the array, so the entries must not depend on an
                // open commander.
                data = bbDESTINACE.Load(commander, info.Uzivatel.ID_WEBGROUP);
            }
        }

        private void InsertDestinace(object newObject)
        {
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                // When the grid inserts the object that CreateDestinace built, that object already
                // carries the user's ID_WEBGROUP.
                commander.Insert(newObject);
            }
        }

        private void CreateDestinace(out object newObject)
        {
            bbDESTINACE destinace = new bbDESTINACE();
            // The new entry gets the same ID_WEBGROUP, so it matches the load filter.
            destinace.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
            newObject = destinace;
        }

        private void DeleteDestinace(object deletedObject)
        {
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                commander.DeleteCascade(deletedObject);
            }
        }

        private void UpdateDestinace(object updatedObject)
        {
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                // The edited object arrives as a plain object and is passed on uncast. The update
                // uses the true flag and MarkDatChange mode.
                commander.Update(updatedObject, true, bbDBUpdateMode.MarkDatChange);
            }
        }

        /// <summary>
        /// Actions other than add, edit and delete go to the shared handler, with info passed
        /// along.
        /// </summary>
        private void InvokeAction(object sender, string action, object data)
        {
            FRM_FastII.CommonAction(info, sender, action, data);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the grid, its panels and both collapse panels first, then resumed
        /// at the end, so the many size and location settings are applied in one pass. Each edit
        /// and preview field binds to the bbDESTINACE type name with a property name taken from
        /// StringTable.
        /// </summary>
        private void InitializeComponent()
        {
            FastTreeListHeaderColumn fastTreeListHeaderColumn = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new FastTreeListHeaderColumn();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmFastIIDestinace));
            grid = new FastIIDatagrid();
            editCollapsePanel = new FastIICollapsePanel();
            editText1 = new ctrlFastIIText();
            editText2 = new ctrlFastIIText();
            editGroup1 = new ctrlFastIIGroup();
            editText3 = new ctrlFastIIText();
            editText4 = new ctrlFastIIText();
            editText5 = new ctrlFastIIText();
            editReference = new ctrlFastIIReference();
            editGroup2 = new ctrlFastIIGroup();
            editCombo = new ctrlFastIICombo();
            editNum1 = new ctrlFastIINum();
            editNum2 = new ctrlFastIINum();
            previewCollapsePanel = new FastIICollapsePanel();
            previewText1 = new ctrlFastIIText();
            previewText2 = new ctrlFastIIText();
            previewText3 = new ctrlFastIIText();
            grid.EditPanel.SuspendLayout();
            grid.PreviewPanel.SuspendLayout();
            grid.SuspendLayout();
            editCollapsePanel.Panel.SuspendLayout();
            editCollapsePanel.SuspendLayout();
            previewCollapsePanel.Panel.SuspendLayout();
            previewCollapsePanel.SuspendLayout();
            SuspendLayout();
            grid.BackColor = SystemColors.Window;
            grid.DataMode = FastIIDatagrid.FormDataMode.LoadFull;
            grid.Dock = DockStyle.Fill;
            grid.DynamicSearch = true;
            grid.EditPanel.AutoScroll = true;
            grid.EditPanel.Controls.Add(editCollapsePanel);
            grid.EditPanel.Dock = DockStyle.Fill;
            grid.EditPanel.FastLayout = false;
            grid.EditPanel.Location = new Point(16, 73);
            grid.EditPanel.Name = StringTable.EditPanelName();
            grid.EditPanel.Size = new Size(729, 449);
            grid.EditPanel.TabIndex = 6;
            grid.EditPanel.UpdateParentWindowClientHeight = false;
            grid.EditPanel.Visible = false;
            grid.Filter.Dock = DockStyle.Top;
            grid.Filter.FastLayout = true;
            grid.Filter.Location = new Point(0, 52);
            grid.Filter.Name = StringTable.FilterName();
            grid.Filter.Padding = new Padding(8);
            grid.Filter.Size = new Size(1094, 16);
            grid.Filter.TabIndex = 2;
            grid.Filter.UpdateParentWindowClientHeight = false;
            grid.Location = new Point(0, 0);
            grid.Margin = new Padding(6, 8, 6, 8);
            grid.MaxRowCout = 0;
            grid.Name = StringTable.GridName();
            grid.Padding = new Padding(24, 25, 24, 25);
            grid.PreviewPanel.BackColor = SystemColors.Window;
            grid.PreviewPanel.Controls.Add(previewCollapsePanel);
            grid.PreviewPanel.Dock = DockStyle.Bottom;
            grid.PreviewPanel.FastLayout = false;
            grid.PreviewPanel.Location = new Point(24, 531);
            grid.PreviewPanel.Name = StringTable.PreviewPanelName();
            grid.PreviewPanel.Size = new Size(1094, 298);
            grid.PreviewPanel.TabIndex = 5;
            grid.PreviewPanel.UpdateParentWindowClientHeight = false;
            grid.PrimaryFilterPropertyName = StringTable.PropertyName1();
            grid.Size = new Size(1142, 903);
            grid.StartMode = FastIIDatagrid.FormStartMode.Look;
            grid.State = FastIIDatagrid.FormWinState.Look;
            grid.TabIndex = 0;
            grid.Tools.Location = new Point(24, 25);
            grid.Tools.Name = StringTable.ToolsName();
            grid.Tools.Size = new Size(1094, 32);
            grid.Tools.TabIndex = 0;
            grid.Tree.BackColor = SystemColors.InactiveBorder;
            fastTreeListHeaderColumn.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            fastTreeListHeaderColumn.DataConnection.PropertyName = StringTable.PropertyName1();
            fastTreeListHeaderColumn.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.Autosize = true;
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            fastTreeListHeaderColumn2.DataConnection.PropertyName = StringTable.PropertyName2();
            fastTreeListHeaderColumn2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            grid.Tree.Columns = new FastTreeListHeaderColumn[2] { fastTreeListHeaderColumn, fastTreeListHeaderColumn2 };
            grid.Tree.Dock = DockStyle.Fill;
            grid.Tree.DoubleClickedRow = false;
            grid.Tree.Location = new Point(24, 82);
            grid.Tree.Name = StringTable.TreeName();
            grid.Tree.RowHeight = 16;
            grid.Tree.SelectedIndex = 0;
            grid.Tree.Size = new Size(1094, 378);
            grid.Tree.TabIndex = 8;
            grid.Tree.UseFilter = true;
            grid.OnLoadData += LoadDestinace;
            grid.OnCreateNewObject += CreateDestinace;
            grid.OnInsertNewObject += InsertDestinace;
            grid.OnUpdateObject += UpdateDestinace;
            grid.OnDeleteObject += DeleteDestinace;
            grid.OnActionInvoked += InvokeAction;
            editCollapsePanel.Dock = DockStyle.Top;
            editCollapsePanel.Header.Font = new Font(StringTable.FontName(), 9f);
            editCollapsePanel.Header.Image = (Image)componentResourceManager.GetObject(StringTable.EditHeaderImageKey());
            editCollapsePanel.Header.Name = StringTable.HeaderName();
            editCollapsePanel.Header.TabIndex = 0;
            editCollapsePanel.Header.Text = StringTable.EditHeaderText();
            editCollapsePanel.Header.ValidationImage = (Image)componentResourceManager.GetObject(StringTable.EditHeaderValidationImageKey());
            editCollapsePanel.LastOpenedHeight = 200;
            editCollapsePanel.Location = new Point(0, 0);
            editCollapsePanel.Margin = new Padding(4, 5, 4, 5);
            editCollapsePanel.Name = StringTable.EditCollapsePanelName();
            editCollapsePanel.Panel.Controls.Add(editText1);
            editCollapsePanel.Panel.Controls.Add(editText2);
            editCollapsePanel.Panel.Controls.Add(editGroup1);
            editCollapsePanel.Panel.Controls.Add(editText3);
            editCollapsePanel.Panel.Controls.Add(editText4);
            editCollapsePanel.Panel.Controls.Add(editText5);
            editCollapsePanel.Panel.Controls.Add(editReference);
            editCollapsePanel.Panel.Controls.Add(editGroup2);
            editCollapsePanel.Panel.Controls.Add(editCombo);
            editCollapsePanel.Panel.Controls.Add(editNum1);
            editCollapsePanel.Panel.Controls.Add(editNum2);
            editCollapsePanel.Panel.Dock = DockStyle.Top;
            editCollapsePanel.Panel.FastLayout = true;
            editCollapsePanel.Panel.Location = new Point(0, 52);
            editCollapsePanel.Panel.Name = StringTable.PanelName();
            editCollapsePanel.Panel.Padding = new Padding(8);
            editCollapsePanel.Panel.Size = new Size(729, 16);
            editCollapsePanel.Panel.TabIndex = 2;
            editCollapsePanel.Panel.UpdateParentWindowClientHeight = false;
            editCollapsePanel.Size = new Size(729, 55);
            editCollapsePanel.TabIndex = 0;
            editText1.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            editText1.DataConnection.PropertyName = StringTable.PropertyName1();
            editText1.Location = new Point(10, 10);
            editText1.Name = StringTable.EditText1Name();
            editText1.Size = new Size(174, 47);
            editText1.TabIndex = 0;
            editText1.ValidationState = true;
            editText1.Value = StringTable.EmptyValue();
            editText2.AutoWidth = true;
            editText2.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            editText2.DataConnection.PropertyName = StringTable.PropertyName3();
            editText2.LineEnd = true;
            editText2.Location = new Point(188, 10);
            editText2.Name = StringTable.EditText2Name();
            editText2.Size = new Size(531, 47);
            editText2.TabIndex = 1;
            editText2.ValidationState = true;
            editText2.Value = StringTable.EmptyValue();
            editGroup1.AutoWidth = true;
            editGroup1.Caption.Caption = StringTable.EditGroup1Caption();
            editGroup1.Caption.Used = true;
            editGroup1.Font = new Font(StringTable.FontName(), 9f);
            editGroup1.LineEnd = true;
            editGroup1.LineStart = true;
            editGroup1.Location = new Point(10, 48);
            editGroup1.Name = StringTable.EditGroup1Name();
            editGroup1.Size = new Size(709, 41);
            editGroup1.TabIndex = 2;
            editGroup1.ValidationState = true;
            editText3.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            editText3.DataConnection.PropertyName = StringTable.PropertyName4();
            editText3.Location = new Point(10, 78);
            editText3.Name = StringTable.EditText3Name();
            editText3.Size = new Size(137, 47);
            editText3.TabIndex = 3;
            editText3.ValidationState = true;
            editText3.Value = StringTable.EmptyValue();
            editText4.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            editText4.DataConnection.PropertyName = StringTable.PropertyName5();
            editText4.Location = new Point(151, 78);
            editText4.Name = StringTable.EditText4Name();
            editText4.Size = new Size(151, 47);
            editText4.TabIndex = 4;
            editText4.ValidationState = true;
            editText4.Value = StringTable.EmptyValue();
            editText5.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            editText5.DataConnection.PropertyName = StringTable.PropertyName6();
            editText5.Location = new Point(306, 78);
            editText5.Name = StringTable.EditText5Name();
            editText5.Size = new Size(47, 47);
            editText5.TabIndex = 5;
            editText5.ValidationState = true;
            editText5.Value = StringTable.EmptyValue();
            editReference.AutoWidth = true;
            editReference.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            editReference.DataConnection.PropertyName = StringTable.PropertyName7();
            editReference.DataConnection.RefCaptionPropertyName = StringTable.RefCaptionPropertyName();
            editReference.Key = null;
            editReference.LineEnd = true;
            editReference.Location = new Point(357, 78);
            editReference.Name = StringTable.EditReferenceName();
            editReference.Size = new Size(362, 47);
            editReference.TabIndex = 6;
            editReference.ValidationState = true;
            editReference.ValueLong = 0L;
            editGroup2.AutoWidth = true;
            editGroup2.Caption.Caption = StringTable.EditGroup2Caption();
            editGroup2.Caption.Used = true;
            editGroup2.Font = new Font(StringTable.FontName(), 9f);
            editGroup2.LineEnd = true;
            editGroup2.LineStart = true;
            editGroup2.Location = new Point(10, 118);
            editGroup2.Name = StringTable.EditGroup2Name();
            editGroup2.Size = new Size(709, 41);
            editGroup2.TabIndex = 7;
            editGroup2.ValidationState = true;
            editCombo.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            editCombo.DataConnection.PropertyName = StringTable.PropertyName8();
            editCombo.Location = new Point(10, 148);
            editCombo.Name = StringTable.EditComboName();
            editCombo.Size = new Size(157, 49);
            editCombo.TabIndex = 8;
            editCombo.ValidationState = true;
            editNum1.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            editNum1.DataConnection.PropertyName = StringTable.PropertyName9();
            editNum1.Location = new Point(171, 148);
            editNum1.Name = StringTable.EditNum1Name();
            editNum1.Size = new Size(87, 47);
            editNum1.TabIndex = 9;
            editNum1.ValidationState = true;
            editNum1.Value = 0.0;
            editNum2.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            editNum2.DataConnection.PropertyName = StringTable.PropertyName10();
            editNum2.Location = new Point(262, 148);
            editNum2.Name = StringTable.EditNum2Name();
            editNum2.Size = new Size(90, 47);
            editNum2.TabIndex = 10;
            editNum2.ValidationState = true;
            editNum2.Value = 0.0;
            previewCollapsePanel.Dock = DockStyle.Top;
            previewCollapsePanel.Header.Font = new Font(StringTable.FontName(), 9f);
            previewCollapsePanel.Header.Image = (Image)componentResourceManager.GetObject(StringTable.PreviewHeaderImageKey());
            previewCollapsePanel.Header.Name = StringTable.HeaderName();
            previewCollapsePanel.Header.TabIndex = 0;
            previewCollapsePanel.Header.Text = StringTable.PreviewHeaderText();
            previewCollapsePanel.Header.ValidationImage = (Image)componentResourceManager.GetObject(StringTable.PreviewHeaderValidationImageKey());
            previewCollapsePanel.LastOpenedHeight = 200;
            previewCollapsePanel.Location = new Point(0, 0);
            previewCollapsePanel.Margin = new Padding(4, 5, 4, 5);
            previewCollapsePanel.Name = StringTable.PreviewCollapsePanelName();
            previewCollapsePanel.Panel.Controls.Add(previewText1);
            previewCollapsePanel.Panel.Controls.Add(previewText2);
            previewCollapsePanel.Panel.Controls.Add(previewText3);
            previewCollapsePanel.Panel.Dock = DockStyle.Top;
            previewCollapsePanel.Panel.FastLayout = true;
            previewCollapsePanel.Panel.Location = new Point(0, 52);
            previewCollapsePanel.Panel.Name = StringTable.PanelName();
            previewCollapsePanel.Panel.Padding = new Padding(8);
            previewCollapsePanel.Panel.Size = new Size(1094, 118);
            previewCollapsePanel.Panel.TabIndex = 2;
            previewCollapsePanel.Panel.UpdateParentWindowClientHeight = false;
            previewCollapsePanel.Size = new Size(1094, 173);
            previewCollapsePanel.TabIndex = 0;
            previewCollapsePanel.UpdateParentSize = true;
            previewText1.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            previewText1.DataConnection.PropertyName = StringTable.PropertyName1();
            previewText1.Location = new Point(10, 10);
            previewText1.Name = StringTable.PreviewText1Name();
            previewText1.Size = new Size(104, 47);
            previewText1.TabIndex = 0;
            previewText1.ValidationState = true;
            previewText1.Value = StringTable.EmptyValue();
            previewText2.AutoWidth = true;
            previewText2.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            previewText2.DataConnection.PropertyName = StringTable.PropertyName2();
            previewText2.LineEnd = true;
            previewText2.Location = new Point(118, 10);
            previewText2.Name = StringTable.PreviewText2Name();
            previewText2.Size = new Size(966, 47);
            previewText2.TabIndex = 1;
            previewText2.ValidationState = true;
            previewText2.Value = StringTable.EmptyValue();
            previewText3.AutoWidth = true;
            previewText3.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            previewText3.DataConnection.PropertyName = StringTable.PropertyName3();
            previewText3.Location = new Point(10, 61);
            previewText3.Name = StringTable.PreviewText3Name();
            previewText3.Size = new Size(1074, 47);
            previewText3.TabIndex = 2;
            previewText3.ValidationState = true;
            previewText3.Value = StringTable.EmptyValue();
            base.AutoScaleDimensions = new SizeF(9f, 20f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(1142, 903);
            base.Controls.Add(grid);
            base.Icon = (Icon)componentResourceManager.GetObject(StringTable.IconKey());
            base.Margin = new Padding(4, 5, 4, 5);
            base.Name = StringTable.FormName();
            Text = StringTable.FormText();
            grid.EditPanel.ResumeLayout(false);
            grid.PreviewPanel.ResumeLayout(false);
            grid.ResumeLayout(false);
            grid.PerformLayout();
            editCollapsePanel.Panel.ResumeLayout(false);
            editCollapsePanel.Panel.PerformLayout();
            editCollapsePanel.ResumeLayout(false);
            previewCollapsePanel.Panel.ResumeLayout(false);
            previewCollapsePanel.Panel.PerformLayout();
            previewCollapsePanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
