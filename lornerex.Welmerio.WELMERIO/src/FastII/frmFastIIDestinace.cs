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
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
            grid.State = FastIIDatagrid.FormWinState.Look;
            grid.Initialize();
        }

        /// <summary>
        /// Loads only entries of the current user's ID_WEBGROUP. Each handler opens its own
        /// commander and disposes it when the call ends.
        /// </summary>
        private void LoadDestinace(out object[] i)
        {
            using (bbDBCommander s = info.Database.CreateCommander())
            {
                object[] t = bbDESTINACE.Load(s, info.Uzivatel.ID_WEBGROUP);
                i = t;
            }
        }

        private void InsertDestinace(object i)
        {
            using (bbDBCommander s = info.Database.CreateCommander())
            {
                s.Insert(i);
            }
        }

        private void CreateDestinace(out object i)
        {
            bbDESTINACE s = new bbDESTINACE();
            // The new entry gets the same ID_WEBGROUP, so it matches the load filter.
            s.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
            i = s;
        }

        private void DeleteDestinace(object i)
        {
            using (bbDBCommander s = info.Database.CreateCommander())
            {
                s.DeleteCascade(i);
            }
        }

        private void UpdateDestinace(object i)
        {
            using (bbDBCommander s = info.Database.CreateCommander())
            {
                s.Update(i, true, bbDBUpdateMode.MarkDatChange);
            }
        }

        /// <summary>
        /// Actions other than add, edit and delete go to the shared handler, with info passed
        /// along.
        /// </summary>
        private void InvokeAction(object i, string s, object t)
        {
            FRM_FastII.CommonAction(info, i, s, t);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            ((Control)grid.EditPanel).SuspendLayout();
            ((Control)grid.PreviewPanel).SuspendLayout();
            ((Control)grid).SuspendLayout();
            ((Control)editCollapsePanel.Panel).SuspendLayout();
            ((Control)editCollapsePanel).SuspendLayout();
            ((Control)previewCollapsePanel.Panel).SuspendLayout();
            ((Control)previewCollapsePanel).SuspendLayout();
            SuspendLayout();
            ((Control)grid).BackColor = SystemColors.Window;
            grid.DataMode = FastIIDatagrid.FormDataMode.LoadFull;
            ((Control)grid).Dock = DockStyle.Fill;
            grid.DynamicSearch = true;
            ((ScrollableControl)grid.EditPanel).AutoScroll = true;
            ((Control)grid.EditPanel).Controls.Add((Control)editCollapsePanel);
            ((Control)grid.EditPanel).Dock = DockStyle.Fill;
            grid.EditPanel.FastLayout = false;
            ((Control)grid.EditPanel).Location = new Point(16, 73);
            ((Control)grid.EditPanel).Name = StringTable.EditPanelName();
            ((Control)grid.EditPanel).Size = new Size(729, 449);
            ((Control)grid.EditPanel).TabIndex = 6;
            grid.EditPanel.UpdateParentWindowClientHeight = false;
            ((Control)grid.EditPanel).Visible = false;
            ((Control)grid.Filter).Dock = DockStyle.Top;
            grid.Filter.FastLayout = true;
            ((Control)grid.Filter).Location = new Point(0, 52);
            ((Control)grid.Filter).Name = StringTable.FilterName();
            ((Control)grid.Filter).Padding = new Padding(8);
            ((Control)grid.Filter).Size = new Size(1094, 16);
            ((Control)grid.Filter).TabIndex = 2;
            grid.Filter.UpdateParentWindowClientHeight = false;
            ((Control)grid).Location = new Point(0, 0);
            ((Control)grid).Margin = new Padding(6, 8, 6, 8);
            grid.MaxRowCout = 0;
            ((Control)grid).Name = StringTable.GridName();
            ((Control)grid).Padding = new Padding(24, 25, 24, 25);
            ((Control)grid.PreviewPanel).BackColor = SystemColors.Window;
            ((Control)grid.PreviewPanel).Controls.Add((Control)previewCollapsePanel);
            ((Control)grid.PreviewPanel).Dock = DockStyle.Bottom;
            grid.PreviewPanel.FastLayout = false;
            ((Control)grid.PreviewPanel).Location = new Point(24, 531);
            ((Control)grid.PreviewPanel).Name = StringTable.PreviewPanelName();
            ((Control)grid.PreviewPanel).Size = new Size(1094, 298);
            ((Control)grid.PreviewPanel).TabIndex = 5;
            grid.PreviewPanel.UpdateParentWindowClientHeight = false;
            grid.PrimaryFilterPropertyName = StringTable.PropertyName1();
            ((Control)grid).Size = new Size(1142, 903);
            grid.StartMode = FastIIDatagrid.FormStartMode.Look;
            grid.State = FastIIDatagrid.FormWinState.Look;
            ((Control)grid).TabIndex = 0;
            ((Control)grid.Tools).Location = new Point(24, 25);
            ((Control)grid.Tools).Name = StringTable.ToolsName();
            ((Control)grid.Tools).Size = new Size(1094, 32);
            ((Control)grid.Tools).TabIndex = 0;
            ((Control)grid.Tree).BackColor = SystemColors.InactiveBorder;
            fastTreeListHeaderColumn.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            fastTreeListHeaderColumn.DataConnection.PropertyName = StringTable.PropertyName1();
            fastTreeListHeaderColumn.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.Autosize = true;
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            fastTreeListHeaderColumn2.DataConnection.PropertyName = StringTable.PropertyName2();
            fastTreeListHeaderColumn2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            grid.Tree.Columns = new FastTreeListHeaderColumn[2] { fastTreeListHeaderColumn, fastTreeListHeaderColumn2 };
            ((Control)grid.Tree).Dock = DockStyle.Fill;
            grid.Tree.DoubleClickedRow = false;
            ((Control)grid.Tree).Location = new Point(24, 82);
            ((Control)grid.Tree).Name = StringTable.TreeName();
            grid.Tree.RowHeight = 16;
            grid.Tree.SelectedIndex = 0;
            ((Control)grid.Tree).Size = new Size(1094, 378);
            ((Control)grid.Tree).TabIndex = 8;
            grid.Tree.UseFilter = true;
            grid.OnLoadData += LoadDestinace;
            grid.OnCreateNewObject += CreateDestinace;
            grid.OnInsertNewObject += InsertDestinace;
            grid.OnUpdateObject += UpdateDestinace;
            grid.OnDeleteObject += DeleteDestinace;
            grid.OnActionInvoked += InvokeAction;
            ((Control)editCollapsePanel).Dock = DockStyle.Top;
            ((Control)editCollapsePanel.Header).Font = new Font(StringTable.FontName(), 9f);
            editCollapsePanel.Header.Image = (Image)componentResourceManager.GetObject(StringTable.EditHeaderImageKey());
            ((Control)editCollapsePanel.Header).Name = StringTable.HeaderName();
            ((Control)editCollapsePanel.Header).TabIndex = 0;
            ((Control)editCollapsePanel.Header).Text = StringTable.EditHeaderText();
            editCollapsePanel.Header.ValidationImage = (Image)componentResourceManager.GetObject(StringTable.EditHeaderValidationImageKey());
            editCollapsePanel.LastOpenedHeight = 200;
            ((Control)editCollapsePanel).Location = new Point(0, 0);
            ((Control)editCollapsePanel).Margin = new Padding(4, 5, 4, 5);
            ((Control)editCollapsePanel).Name = StringTable.EditCollapsePanelName();
            ((Control)editCollapsePanel.Panel).Controls.Add((Control)editText1);
            ((Control)editCollapsePanel.Panel).Controls.Add((Control)editText2);
            ((Control)editCollapsePanel.Panel).Controls.Add((Control)editGroup1);
            ((Control)editCollapsePanel.Panel).Controls.Add((Control)editText3);
            ((Control)editCollapsePanel.Panel).Controls.Add((Control)editText4);
            ((Control)editCollapsePanel.Panel).Controls.Add((Control)editText5);
            ((Control)editCollapsePanel.Panel).Controls.Add((Control)editReference);
            ((Control)editCollapsePanel.Panel).Controls.Add((Control)editGroup2);
            ((Control)editCollapsePanel.Panel).Controls.Add((Control)editCombo);
            ((Control)editCollapsePanel.Panel).Controls.Add((Control)editNum1);
            ((Control)editCollapsePanel.Panel).Controls.Add((Control)editNum2);
            ((Control)editCollapsePanel.Panel).Dock = DockStyle.Top;
            editCollapsePanel.Panel.FastLayout = true;
            ((Control)editCollapsePanel.Panel).Location = new Point(0, 52);
            ((Control)editCollapsePanel.Panel).Name = StringTable.PanelName();
            ((Control)editCollapsePanel.Panel).Padding = new Padding(8);
            ((Control)editCollapsePanel.Panel).Size = new Size(729, 16);
            ((Control)editCollapsePanel.Panel).TabIndex = 2;
            editCollapsePanel.Panel.UpdateParentWindowClientHeight = false;
            ((Control)editCollapsePanel).Size = new Size(729, 55);
            ((Control)editCollapsePanel).TabIndex = 0;
            ((ctrlFastIIControl)editText1).DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            ((ctrlFastIIControl)editText1).DataConnection.PropertyName = StringTable.PropertyName1();
            ((Control)editText1).Location = new Point(10, 10);
            ((Control)editText1).Name = StringTable.EditText1Name();
            ((Control)editText1).Size = new Size(174, 47);
            ((Control)editText1).TabIndex = 0;
            ((ctrlFastIIControl)editText1).ValidationState = true;
            editText1.Value = StringTable.EmptyValue();
            ((ctrlFastIIControl)editText2).AutoWidth = true;
            ((ctrlFastIIControl)editText2).DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            ((ctrlFastIIControl)editText2).DataConnection.PropertyName = StringTable.PropertyName3();
            ((ctrlFastIIControl)editText2).LineEnd = true;
            ((Control)editText2).Location = new Point(188, 10);
            ((Control)editText2).Name = StringTable.EditText2Name();
            ((Control)editText2).Size = new Size(531, 47);
            ((Control)editText2).TabIndex = 1;
            ((ctrlFastIIControl)editText2).ValidationState = true;
            editText2.Value = StringTable.EmptyValue();
            ((ctrlFastIIControl)editGroup1).AutoWidth = true;
            ((ctrlFastIIControl)editGroup1).Caption.Caption = StringTable.EditGroup1Caption();
            ((DMProperty)((ctrlFastIIControl)editGroup1).Caption).Used = true;
            ((Control)editGroup1).Font = new Font(StringTable.FontName(), 9f);
            ((ctrlFastIIControl)editGroup1).LineEnd = true;
            ((ctrlFastIIControl)editGroup1).LineStart = true;
            ((Control)editGroup1).Location = new Point(10, 48);
            ((Control)editGroup1).Name = StringTable.EditGroup1Name();
            ((Control)editGroup1).Size = new Size(709, 41);
            ((Control)editGroup1).TabIndex = 2;
            ((ctrlFastIIControl)editGroup1).ValidationState = true;
            ((ctrlFastIIControl)editText3).DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            ((ctrlFastIIControl)editText3).DataConnection.PropertyName = StringTable.PropertyName4();
            ((Control)editText3).Location = new Point(10, 78);
            ((Control)editText3).Name = StringTable.EditText3Name();
            ((Control)editText3).Size = new Size(137, 47);
            ((Control)editText3).TabIndex = 3;
            ((ctrlFastIIControl)editText3).ValidationState = true;
            editText3.Value = StringTable.EmptyValue();
            ((ctrlFastIIControl)editText4).DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            ((ctrlFastIIControl)editText4).DataConnection.PropertyName = StringTable.PropertyName5();
            ((Control)editText4).Location = new Point(151, 78);
            ((Control)editText4).Name = StringTable.EditText4Name();
            ((Control)editText4).Size = new Size(151, 47);
            ((Control)editText4).TabIndex = 4;
            ((ctrlFastIIControl)editText4).ValidationState = true;
            editText4.Value = StringTable.EmptyValue();
            ((ctrlFastIIControl)editText5).DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            ((ctrlFastIIControl)editText5).DataConnection.PropertyName = StringTable.PropertyName6();
            ((Control)editText5).Location = new Point(306, 78);
            ((Control)editText5).Name = StringTable.EditText5Name();
            ((Control)editText5).Size = new Size(47, 47);
            ((Control)editText5).TabIndex = 5;
            ((ctrlFastIIControl)editText5).ValidationState = true;
            editText5.Value = StringTable.EmptyValue();
            ((ctrlFastIIControl)editReference).AutoWidth = true;
            ((ctrlFastIIControl)editReference).DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            ((ctrlFastIIControl)editReference).DataConnection.PropertyName = StringTable.PropertyName7();
            ((ctrlFastIIControl)editReference).DataConnection.RefCaptionPropertyName = StringTable.RefCaptionPropertyName();
            editReference.Key = null;
            ((ctrlFastIIControl)editReference).LineEnd = true;
            ((Control)editReference).Location = new Point(357, 78);
            ((Control)editReference).Name = StringTable.EditReferenceName();
            ((Control)editReference).Size = new Size(362, 47);
            ((Control)editReference).TabIndex = 6;
            ((ctrlFastIIControl)editReference).ValidationState = true;
            editReference.ValueLong = 0L;
            ((ctrlFastIIControl)editGroup2).AutoWidth = true;
            ((ctrlFastIIControl)editGroup2).Caption.Caption = StringTable.EditGroup2Caption();
            ((DMProperty)((ctrlFastIIControl)editGroup2).Caption).Used = true;
            ((Control)editGroup2).Font = new Font(StringTable.FontName(), 9f);
            ((ctrlFastIIControl)editGroup2).LineEnd = true;
            ((ctrlFastIIControl)editGroup2).LineStart = true;
            ((Control)editGroup2).Location = new Point(10, 118);
            ((Control)editGroup2).Name = StringTable.EditGroup2Name();
            ((Control)editGroup2).Size = new Size(709, 41);
            ((Control)editGroup2).TabIndex = 7;
            ((ctrlFastIIControl)editGroup2).ValidationState = true;
            ((ctrlFastIIControl)editCombo).DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            ((ctrlFastIIControl)editCombo).DataConnection.PropertyName = StringTable.PropertyName8();
            ((Control)editCombo).Location = new Point(10, 148);
            ((Control)editCombo).Name = StringTable.EditComboName();
            ((Control)editCombo).Size = new Size(157, 49);
            ((Control)editCombo).TabIndex = 8;
            ((ctrlFastIIControl)editCombo).ValidationState = true;
            ((ctrlFastIIControl)editNum1).DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            ((ctrlFastIIControl)editNum1).DataConnection.PropertyName = StringTable.PropertyName9();
            ((Control)editNum1).Location = new Point(171, 148);
            ((Control)editNum1).Name = StringTable.EditNum1Name();
            ((Control)editNum1).Size = new Size(87, 47);
            ((Control)editNum1).TabIndex = 9;
            ((ctrlFastIIControl)editNum1).ValidationState = true;
            editNum1.Value = 0.0;
            ((ctrlFastIIControl)editNum2).DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            ((ctrlFastIIControl)editNum2).DataConnection.PropertyName = StringTable.PropertyName10();
            ((Control)editNum2).Location = new Point(262, 148);
            ((Control)editNum2).Name = StringTable.EditNum2Name();
            ((Control)editNum2).Size = new Size(90, 47);
            ((Control)editNum2).TabIndex = 10;
            ((ctrlFastIIControl)editNum2).ValidationState = true;
            editNum2.Value = 0.0;
            ((Control)previewCollapsePanel).Dock = DockStyle.Top;
            ((Control)previewCollapsePanel.Header).Font = new Font(StringTable.FontName(), 9f);
            previewCollapsePanel.Header.Image = (Image)componentResourceManager.GetObject(StringTable.PreviewHeaderImageKey());
            ((Control)previewCollapsePanel.Header).Name = StringTable.HeaderName();
            ((Control)previewCollapsePanel.Header).TabIndex = 0;
            ((Control)previewCollapsePanel.Header).Text = StringTable.PreviewHeaderText();
            previewCollapsePanel.Header.ValidationImage = (Image)componentResourceManager.GetObject(StringTable.PreviewHeaderValidationImageKey());
            previewCollapsePanel.LastOpenedHeight = 200;
            ((Control)previewCollapsePanel).Location = new Point(0, 0);
            ((Control)previewCollapsePanel).Margin = new Padding(4, 5, 4, 5);
            ((Control)previewCollapsePanel).Name = StringTable.PreviewCollapsePanelName();
            ((Control)previewCollapsePanel.Panel).Controls.Add((Control)previewText1);
            ((Control)previewCollapsePanel.Panel).Controls.Add((Control)previewText2);
            ((Control)previewCollapsePanel.Panel).Controls.Add((Control)previewText3);
            ((Control)previewCollapsePanel.Panel).Dock = DockStyle.Top;
            previewCollapsePanel.Panel.FastLayout = true;
            ((Control)previewCollapsePanel.Panel).Location = new Point(0, 52);
            ((Control)previewCollapsePanel.Panel).Name = StringTable.PanelName();
            ((Control)previewCollapsePanel.Panel).Padding = new Padding(8);
            ((Control)previewCollapsePanel.Panel).Size = new Size(1094, 118);
            ((Control)previewCollapsePanel.Panel).TabIndex = 2;
            previewCollapsePanel.Panel.UpdateParentWindowClientHeight = false;
            ((Control)previewCollapsePanel).Size = new Size(1094, 173);
            ((Control)previewCollapsePanel).TabIndex = 0;
            previewCollapsePanel.UpdateParentSize = true;
            ((ctrlFastIIControl)previewText1).DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            ((ctrlFastIIControl)previewText1).DataConnection.PropertyName = StringTable.PropertyName1();
            ((Control)previewText1).Location = new Point(10, 10);
            ((Control)previewText1).Name = StringTable.PreviewText1Name();
            ((Control)previewText1).Size = new Size(104, 47);
            ((Control)previewText1).TabIndex = 0;
            ((ctrlFastIIControl)previewText1).ValidationState = true;
            previewText1.Value = StringTable.EmptyValue();
            ((ctrlFastIIControl)previewText2).AutoWidth = true;
            ((ctrlFastIIControl)previewText2).DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            ((ctrlFastIIControl)previewText2).DataConnection.PropertyName = StringTable.PropertyName2();
            ((ctrlFastIIControl)previewText2).LineEnd = true;
            ((Control)previewText2).Location = new Point(118, 10);
            ((Control)previewText2).Name = StringTable.PreviewText2Name();
            ((Control)previewText2).Size = new Size(966, 47);
            ((Control)previewText2).TabIndex = 1;
            ((ctrlFastIIControl)previewText2).ValidationState = true;
            previewText2.Value = StringTable.EmptyValue();
            ((ctrlFastIIControl)previewText3).AutoWidth = true;
            ((ctrlFastIIControl)previewText3).DataConnection.FullTypeName = StringTable.DestinaceTypeName();
            ((ctrlFastIIControl)previewText3).DataConnection.PropertyName = StringTable.PropertyName3();
            ((Control)previewText3).Location = new Point(10, 61);
            ((Control)previewText3).Name = StringTable.PreviewText3Name();
            ((Control)previewText3).Size = new Size(1074, 47);
            ((Control)previewText3).TabIndex = 2;
            ((ctrlFastIIControl)previewText3).ValidationState = true;
            previewText3.Value = StringTable.EmptyValue();
            base.AutoScaleDimensions = new SizeF(9f, 20f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(1142, 903);
            base.Controls.Add((Control)grid);
            base.Icon = (Icon)componentResourceManager.GetObject(StringTable.IconKey());
            base.Margin = new Padding(4, 5, 4, 5);
            base.Name = StringTable.FormName();
            Text = StringTable.FormText();
            ((Control)grid.EditPanel).ResumeLayout(false);
            ((Control)grid.PreviewPanel).ResumeLayout(false);
            ((Control)grid).ResumeLayout(false);
            ((Control)grid).PerformLayout();
            ((Control)editCollapsePanel.Panel).ResumeLayout(false);
            ((Control)editCollapsePanel.Panel).PerformLayout();
            ((Control)editCollapsePanel).ResumeLayout(false);
            ((Control)previewCollapsePanel.Panel).ResumeLayout(false);
            ((Control)previewCollapsePanel.Panel).PerformLayout();
            ((Control)previewCollapsePanel).ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
