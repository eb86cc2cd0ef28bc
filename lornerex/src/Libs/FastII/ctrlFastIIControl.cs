/*
 * Abstract base for a data-bound field made of a caption label, one editor control supplied by a
 * derived class, a units label and a row of action buttons, all placed by a small vertical and
 * horizontal layout tree. Values move between a target object and the editor through the data
 * connection: UpdateValues loads into the editor, SetValues writes back, and _LastValue is the
 * baseline for deciding when a value-changed notification is raised. Derived classes supply the
 * editor, its sizing, positioning, value access, validation and styling through abstract members.
 * Setters that affect appearance call CalculateLayout, which either sizes the control to its
 * content under a FastIILayout parent or fits the content into the current bounds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using lornerex.Libs.FastII.Layman;
using lornerex.Libs.DataModel;
using System.Reflection;
using System.ComponentModel;

namespace lornerex.Libs.FastII
{
    [Designer(typeof(FastControlDesigner))]
    public abstract class ctrlFastIIControl : Control, IFastIIDataObject
    {
        #region Control and vars

        protected Label CaptionLabel;
        protected Label UnitLabel;
        /// <summary>
        /// The editor created by CreateAndInitializeControl. The layout pass returns an empty size
        /// while it is null.
        /// </summary>
        public Control Ctrl;
        private bool _readOnly = false;
        private bool _noSetValueDisplayOnly = false;
        private bool _valueTextChangeEvent = false;
        private bbDataConnection _DataConnection = null;
        /// <summary>
        /// The last value loaded from the target or accepted from the editor. SameValue compares
        /// new values against it to decide whether a value-changed notification is due.
        /// </summary>
        private Object _LastValue = null;
        /// <summary>
        /// Set for the whole of UpdateValues, including its early return on a null target, and
        /// readable by derived classes.
        /// </summary>
        protected bool Updating = false;

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here. The data-model properties must exist before Caption and Units are
        /// read for the labels, and Ctrl must exist before its initial value is read. Layout calls
        /// made through setters during construction return early because Parent is still null.
        /// </summary>
        public ctrlFastIIControl()
        {
            InitializeDMProperties();
            DataConnection = new bbDataConnection();
            Ctrl = CreateAndInitializeControl(this);
            Object x;
            // The editor's initial value, read with no target object, becomes the baseline.
            _LastValue = GetControlValue(null, out x);
            // Layout is suspended while the three child controls are added, so they are arranged
            // once at ResumeLayout.
            this.SuspendLayout();
            CaptionLabel = new Label();
            CaptionLabel.ForeColor = FastIIColors.ControlCaptionColor;
            CaptionLabel.Parent = this;
            CaptionLabel.AutoSize = true;
            CaptionLabel.Text = Caption.CaptionVALUE;
            Controls.Add(CaptionLabel);
            Ctrl.Parent = this;
            Controls.Add(Ctrl);
            UnitLabel = new Label();
            UnitLabel.Parent = this;
            UnitLabel.AutoSize = true;
            UnitLabel.Text = Units.VALUE;
            Controls.Add(UnitLabel);
            this.ResumeLayout();
        }

        #endregion

        /// <summary>
        /// One tooltip component serves all action buttons. CheckButtons clears it and fills it
        /// again.
        /// </summary>
        public ToolTip ToolTip = new ToolTip();

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // With StandardClick turned off, this control itself stops raising Click for mouse
            // clicks. The action buttons raise their own Click events.
            SetStyle(ControlStyles.StandardClick, false);
        }

        #region Abstract and virtual functions

        /// <summary>
        /// Contract for derived classes: CreateAndInitializeControl builds the editor once, from
        /// the constructor. GetControlDefaultSize gives the size the layout reserves for it, and
        /// SetControlPosition receives the rectangle the layout computed. GetControlValue must
        /// accept a null target, as the constructor passes one. UpdateStyle runs at the start of
        /// every layout pass.
        /// </summary>
        public abstract bool ValidateValue(bool DeepValidation);
        public abstract Control CreateAndInitializeControl(Control parent);
        public abstract Size GetControlDefaultSize(Control ctrl);
        public abstract void SetControlPosition(int x, int y, int width, int height);
        public abstract void SetControlValue(Object value, Object refCaptionValue, Object TargetObject,  bool checkValueChanged = false);
        public abstract Object GetControlValue(Object TargetObject, out Object refCaptionValue);
        public abstract void UpdateStyle();

        #endregion

        #region Action buttons

        /// <summary>
        /// By default the action is forwarded to the FastII dispatcher with this control as both
        /// owner and sender. The method is virtual, so an override can handle an ID itself.
        /// </summary>
        public virtual void ActionClick(string ID_ACTION, ctrlFastIIControl sender, Object Params)
        {
            FastII.InvokeActionInvoked(this, sender, ID_ACTION, Params);
        }

        protected void RefButton_Click(object sender, EventArgs e)
        {
            // The Tag holds the action ID assigned in CheckButtons. A Tag that is not a string
            // gives a null ID.
            string id_action = (sender as Button).Tag as string;
            ActionClick(id_action, this, null);
        }

        #endregion

        #region Properties

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _readOnly; }
            // The re-layout also re-runs CheckButtons, which enables or disables every action
            // button from this flag.
            set
            {
                _readOnly = value;
                CalculateLayout();
            }
        }

        /// <summary>
        /// When true, SetValues returns without touching the target, so the control only displays
        /// values.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool NoSetValueDisplayOnly
        {
            get { return _noSetValueDisplayOnly; }
            set { _noSetValueDisplayOnly = value; }
        }

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ValueTextChangeEvent
        {
            get { return _valueTextChangeEvent; }
            set { _valueTextChangeEvent = value; }
        }

        [Category("Data")]
        [Editor(typeof(UIDataConnectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public bbDataConnection DataConnection
        {
            get { return _DataConnection; }
            // The new connection's change event is wired to DataConnectionChanged. That handler is
            // then run once for the current settings before the layout is redone.
            set
            {
                _DataConnection = value;
                _DataConnection.DataConnectionChanged += new bbDataConnection.OnDataConnectionChanged(DataConnectionChanged);
                DataConnectionChanged();
                CalculateLayout();
            }
        }

        /// <summary>
        /// Hook for derived classes. It runs on each connection change and whenever a connection is
        /// assigned, including from the constructor.
        /// </summary>
        protected virtual void DataConnectionChanged()
        {

        }

        #endregion

        #region Functions

        /// <summary>
        /// Two nulls count as equal and a single null as different. For comparable values CompareTo
        /// decides; if it throws, as Int32.CompareTo does for a boxed long, the exception is
        /// swallowed and the string forms are compared. So 5 and 5L count as equal through "5" ==
        /// "5". Values that are not comparable are also compared by ToString.
        /// </summary>
        protected bool SameValue(Object value1, Object value2)
        {
            try
            {
                if (value1 == null && value2 == null) return true;
                if (value1 == null) return false;
                if (value2 == null) return false;
                if ((value1 is IComparable) && (value2 is IComparable))
                {
                    return ((value1 as IComparable).CompareTo(value2) == 0);
                }
            }
            catch
            {
            }
            return (value1.ToString() == value2.ToString());
        }

        /// <summary>
        /// Only a value that passes ValidateValue becomes the new baseline; an invalid value leaves
        /// _LastValue unchanged. The baseline moves whenever the value is valid and different, but
        /// the notification is raised only when checkValueChanged is true.
        /// </summary>
        protected void UpdateLastValue(bool deepValidation, Object value, bool checkValueChanged)
        {
            if (ValidateValue(deepValidation))
            {
                if (SameValue(value, _LastValue)) return;
                _LastValue = value;
                if (checkValueChanged)
                {
                    FastII.InvokeValueChanged(this, this, value);
                }
            }
        }

        /// <summary>
        /// Unlike UpdateLastValue this skips validation: any value that differs becomes the
        /// baseline and raises the notification.
        /// </summary>
        protected void CheckValueChanged(Object Value)
        {
            if (!SameValue(Value, _LastValue))
            {
                _LastValue = Value;
                FastII.InvokeValueChanged(this, this, Value);
            }
        }

        /// <summary>
        /// Loads the target's value into the editor. Updating is reset in finally, so it clears
        /// even on the null early return or if a data-connection call throws.
        /// </summary>
        public void UpdateValues(Object TargetObj)
        {
            try
            {
                Updating = true;
                if (TargetObj == null) return;
                Object value = null;
                Object refValue = null;
                // The reference value is read before the main value, and both come from the data
                // connection.
                DataConnection.GetRefObjectValue(TargetObj, out refValue);
                DataConnection.GetObjectValue(TargetObj, out value);
                // The loaded value becomes the baseline before the editor is set, so later
                // comparisons treat it as unchanged. SetControlValue is called with its default of
                // no change check.
                _LastValue = value;
                SetControlValue(value, refValue, TargetObj);
            }
            finally
            {
                Updating = false;
            }
        }

        /// <summary>
        /// Writes the editor's value back to the target. The reference caption value is written
        /// only when the connection names a reference caption property; with an empty name only the
        /// value is stored.
        /// </summary>
        public void SetValues(object TargetObj)
        {
            if (TargetObj == null) return;
            if (NoSetValueDisplayOnly) return;

            Object refValue;
            Object value = GetControlValue(TargetObj, out refValue);

            DataConnection.SetObjectValue(TargetObj, value);
            if (DataConnection.RefCaptionPropertyName != "")
            {
                DataConnection.SetRefObjectValue(TargetObj, refValue);
            }
        }

        /// <summary>
        /// Each data-model property gets two callbacks: one that fetches the bound property's
        /// metadata from the data connection, and one that re-lays out the control when the
        /// property changes. This runs before DataConnection is assigned, so the metadata callback
        /// would find no connection if it were called during this method.
        /// </summary>
        protected virtual void InitializeDMProperties()
        {
            _Caption = new DMCaptionProperty(DMPropertyGetDataPropertyInfo, DMPropertyValueChanged);
            _MeasureValue = new DMMeasureValueProperty(DMPropertyGetDataPropertyInfo, DMPropertyValueChanged);
            _Format = new DMFormatProperty(DMPropertyGetDataPropertyInfo, DMPropertyValueChanged);
            _ValueSize = new DMValueSizeProperty(DMPropertyGetDataPropertyInfo, DMPropertyValueChanged);
            _EnableNull = new DMEnableNullProperty(DMPropertyGetDataPropertyInfo, DMPropertyValueChanged);
            _Units = new DMUnitsProperty(DMPropertyGetDataPropertyInfo, DMPropertyValueChanged);
            _Reference = new DMReferenceProperty(DMPropertyGetDataPropertyInfo, DMPropertyValueChanged);
        }
        #endregion

        #region Events

        /// <summary>
        /// The events start with empty delegates, so raising them never needs a null check.
        /// </summary>
        [Category(".FastII")]
        public event FastIIValueChanged OnValueChanged = delegate { };

        [Category(".FastII")]
        public event FastIIActionInvoked OnActionInvoked = delegate { };

        [Category(".FastII")]
        public event FastIIValidationChanged OnValidationChanged = delegate { };

        /// <summary>
        /// Public entry points that raise the three events with the given sender and arguments.
        /// </summary>
        public void ValueChanged(Object Sender, Object Value)
        {
            OnValueChanged(Sender, Value);
        }

        public void ActionInvoked(Object Sender, string ActionID, Object Params)
        {
            OnActionInvoked(Sender, ActionID, Params);
        }

        public void ValidationChanged(Object Sender)
        {
            OnValidationChanged(Sender);
        }

        /// <summary>
        /// Null means the state has never been set, and the getter reports that as valid.
        /// </summary>
        private bool? _ValidationState = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
        public bool ValidationState
        {
            get
            {
                return (!_ValidationState.HasValue || _ValidationState.Value);
            }
            set
            {
                // The first assignment always notifies, even of true, because nothing is stored
                // yet; later assignments notify only on a real change. For example, unset then
                // true notifies, true again does nothing, and false then notifies.
                if (!_ValidationState.HasValue || _ValidationState.Value != value)
                {
                    _ValidationState = value;
                    FastII.InvokeValidationChanged(this, this);
                }
            }
        }
        #endregion

        #region DataModel properties

        protected void DMPropertyValueChanged(Object Sender)
        {
            CalculateLayout();
        }

        /// <summary>
        /// Handed to every data-model property so that it can look up the bound member through the
        /// current DataConnection.
        /// </summary>
        protected PropertyInfo DMPropertyGetDataPropertyInfo()
        {
            return DataConnection.GetPropertyInfo();
        }

        protected DMCaptionProperty _Caption;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [Category("DataModel")]
        public DMCaptionProperty Caption
        {
            get { return _Caption; }
        }

        protected DMMeasureValueProperty _MeasureValue;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [Category("DataModel")]
        public DMMeasureValueProperty MeasureValue
        {
            get { return _MeasureValue; }
        }

        protected DMFormatProperty _Format;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [Category("DataModel")]
        public DMFormatProperty Format
        {
            get { return _Format; }
        }

        protected DMUnitsProperty _Units;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [Category("DataModel")]
        public DMUnitsProperty Units
        {
            get { return _Units; }
        }


        protected DMValueSizeProperty _ValueSize;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [Category("DataModel")]
        public DMValueSizeProperty ValueSize
        {
            get { return _ValueSize; }
        }

        protected DMEnableNullProperty _EnableNull;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [Category("DataModel")]
        public DMEnableNullProperty EnableNull
        {
            get { return _EnableNull; }
        }

        protected DMReferenceProperty _Reference;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [Category("DataModel")]
        public DMReferenceProperty Reference
        {
            get { return _Reference; }
        }

        #endregion

        #region Layout

        #region Properties
        private bbLmItem.bbLmItemPositionMode _PositionMode = bbLmItem.bbLmItemPositionMode.Normal;

        [Category("Layout")]
        [DefaultValue(bbLmItem.bbLmItemPositionMode.Normal)]
        public bbLmItem.bbLmItemPositionMode PositionMode
        {
            get { return _PositionMode; }
            set
            {
                _PositionMode = value;
                CalculateLayout();
            }
        }

        private bool _AutoWidth = false;

        [Category("Layout")]
        [DefaultValue(false)]
        public bool AutoWidth
        {
            get { return _AutoWidth; }
            set
            {
                _AutoWidth = value;
                CalculateLayout();                
                // These flags are read by the parent's layout. So besides recalculating this
                // control, each setter asks the parent to lay out its children again.
                if (this.Parent != null) this.Parent.PerformLayout();
            }
        }

        private bool _BlockStart = false;

        [Category("Layout")]
        [DefaultValue(false)]
        public bool BlockStart
        {
            get { return _BlockStart; }
            set
            {
                _BlockStart = value;
                CalculateLayout();
                if (this.Parent != null) this.Parent.PerformLayout();
            }
        }

        private bool _LineStart = false;

        [Category("Layout")]
        [DefaultValue(false)]
        public bool LineStart
        {
            get { return _LineStart; }
            set
            {
                _LineStart = value;
                CalculateLayout();
                if (this.Parent != null) this.Parent.PerformLayout();
            }
        }

        private bool _LineEnd = false;

        [Category("Layout")]
        [DefaultValue(false)]
        public bool LineEnd
        {
            get { return _LineEnd; }
            set
            {
                _LineEnd = value;
                CalculateLayout();
                if (this.Parent != null) this.Parent.PerformLayout();
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Builds a fresh layout tree on every call. A vertical layout holds the caption on its own
        /// line, then a horizontal row as tall as the editor's default height. That row contains
        /// the editor (stretched by AutoWidth), the units label and one 24x24 item per action
        /// button. When calculateSizes is true, the passed position and size are replaced with the
        /// origin and a 16 by 16 area, so the size comes from the content. Returns the size the
        /// vertical layout ends up with.
        /// </summary>
        protected Size CalculateLayout(bool placeControls, bool calculateSizes, int x, int y, int width, int height)
        {
            // Before the editor exists there is nothing to lay out.
            if (this.Ctrl == null) return new Size(0, 0);
            // Style and buttons are refreshed first, so the buttons iterated below match the
            // visible actions.
            UpdateStyle();
            CheckButtons();
            Size refSize = GetControlDefaultSize(Ctrl);
            if (calculateSizes)
            {
                x = 0;
                y = 0;
                width = 16;
                height = 16;
            }
            bbLmVerLayout MainLayout = new bbLmVerLayout(width);
            bbLmHorLayout ActionLayout = new bbLmHorLayout(refSize.Height);
            // Label texts are refreshed from the data-model properties before their sizes are
            // read, so the measured items reflect the current text.
            CaptionLabel.Text = Caption.CaptionVALUE;
            bbLmItem CaptionItem = new bbLmItem(CaptionLabel.Width, CaptionLabel.Height, CaptionLabel);
            CaptionItem.LineEnd = true;
            CaptionItem.HorizontalAlign = bbLmItem.bbLmItemAlignMode.Start;
            CaptionItem.Margin.Bottom = 1;
            MainLayout.AddItem(CaptionItem);
            ActionLayout.AutoWidth = true;
            MainLayout.AddItem(ActionLayout);
            bbLmItem RefItem = new bbLmItem(refSize.Width, refSize.Height, Ctrl);
            RefItem.Margin.Right = 2;
            RefItem.LineEnd =true;
            RefItem.AutoWidth = true;
            RefItem.VerticalAlign = bbLmItem.bbLmItemAlignMode.Middle;
            ActionLayout.AddItem(RefItem);
            UnitLabel.Text = Units.VALUE;
            bbLmItem UnitItem = new bbLmItem(UnitLabel.Width, UnitLabel.Height, UnitLabel);
            UnitItem.LineEnd = true;
            UnitItem.VerticalAlign = bbLmItem.bbLmItemAlignMode.Middle;
            ActionLayout.AddItem(UnitItem);
            foreach (Button btn in ActionButtons)
            {
                bbLmItem BtnItem = new bbLmItem(24, 24, btn);
                BtnItem.VerticalAlign = bbLmItem.bbLmItemAlignMode.Middle;
                ActionLayout.AddItem(BtnItem);
            }

            // Positions are computed from the given origin. After this call every item holds an
            // absolute rectangle.
            MainLayout.CalculateLayout(x, y);
            // With placeControls false only the size is measured, and no child is moved.
            if (placeControls)
            {
                if (CaptionItem != null)
                {
                    CaptionLabel.Left = CaptionItem.AbsolutePosition.X;
                    CaptionLabel.Top = CaptionItem.AbsolutePosition.Y;
                    CaptionLabel.Show();
                }
                this.SetControlPosition(RefItem.AbsolutePosition.X, RefItem.AbsolutePosition.Y, RefItem.AbsolutePosition.Width, RefItem.AbsolutePosition.Height);
                Ctrl.Show();
                if (UnitItem != null)
                {
                    UnitLabel.Left = UnitItem.AbsolutePosition.X;
                    UnitLabel.Top = UnitItem.AbsolutePosition.Y;
                    UnitLabel.Show();
                }

                foreach (Button btn in ActionButtons)
                {                    
                    // Each button's item is looked up again by its control reference, because the
                    // items created above were not kept.
                    bbLmItem BtnItem = MainLayout.FindByRefObject(btn);
                    btn.Left = BtnItem.AbsolutePosition.X;
                    btn.Top = BtnItem.AbsolutePosition.Y;
                    btn.Width = BtnItem.AbsolutePosition.Width;
                    btn.Height = BtnItem.AbsolutePosition.Height;
                    btn.Show();
                }
            }
            return new Size(MainLayout.AbsolutePosition.Width, MainLayout.AbsolutePosition.Height);
        }

        /// <summary>
        /// Measures the content only; nothing is moved.
        /// </summary>
        public Size GetMinSize()
        {
            return CalculateLayout(false, true, 0, 0, 16, 16);
        }

        /// <summary>
        /// The content is laid out from the control's own origin (0,0), because the children are
        /// positioned inside this control. The control keeps the given width and takes the height
        /// the layout needs.
        /// </summary>
        public void PlaceControl(int x, int y, int width, int height)
        {
            Size refSize = CalculateLayout(true, false, 0, 0, width, height);
            this.SetBounds(x, y, width, refSize.Height);
        }

        #endregion

        #region New Control
        private bool _autoSize = true;

        [Browsable(true)]
        [DefaultValue(true)]
        [Category("Layout")]
        public override bool AutoSize
        {
            get { return _autoSize; }
            set 
            { 
                _autoSize = value;
                CalculateLayout();
            }
        }


        /// <summary>
        /// With no parent nothing happens. Under a FastIILayout parent the control grows or shrinks
        /// to exactly its content. Otherwise the content is fitted into the current bounds and the
        /// height is adjusted.
        /// </summary>
        public void CalculateLayout()
        {

            if (Parent == null) return;
            if (Parent.LayoutEngine is FastIILayout)
            {
                Size refSize = CalculateLayout(true, true, 0, 0, 16, 16);
                this.Width = refSize.Width;
                this.Height = refSize.Height;                
            }
            else
            {
                PlaceControl(this.Left, this.Top, this.Width, this.Height);
            }
        }

        private bool _resizing = false;
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Under FastIILayout the size comes from CalculateLayout, so a resize does not
            // re-place the children here.
            if (Parent != null && (Parent.LayoutEngine is FastIILayout)) return;
            if (_resizing) return;
            try
            {
                PlaceControl(this.Left, this.Top, this.Width, this.Height);
                
            }
            finally
            {
                _resizing = false;
            }
        }

        /// <summary>
        /// Walks the Parent links upward and returns the first Form. It returns null if the chain
        /// ends without one; forChild itself is never returned, even if it is a Form.
        /// </summary>
        public static Form FindParentForm(Control forChild)
        {
            if (forChild.Parent == null) return null;
            if (forChild.Parent is Form) return forChild.Parent as Form;
            return FindParentForm(forChild.Parent);
        }

        #endregion

        #endregion

        #region Buttons

        /// <summary>
        /// The buttons currently created, in the order of DefaultActions then Actions. CheckButtons
        /// keeps them in step with the visible actions.
        /// </summary>
        protected List<Button> ActionButtons = new List<Button>();

        /// <summary>
        /// Actions a derived class can fill, shown ahead of the designer-edited Actions list.
        /// </summary>
        protected List<ctrlFastActionItem> DefaultActions = new List<ctrlFastActionItem>();
        private List<ctrlFastActionItem> _Actions = new List<ctrlFastActionItem>();


        /// <summary>
        /// Edited in the designer through ctrlListEditor, which re-lays out the control when the
        /// dialog closes. Replacing the whole list also re-lays out.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof(ctrlListEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<ctrlFastActionItem> Actions
        {
            get { return _Actions; }
            set 
            {
                _Actions = value;
                CalculateLayout();
            }
        }

        /// <summary>
        /// Counts the visible items in both lists, which is the number of buttons needed.
        /// </summary>
        private int ActionCount
        {
            get
            {
                int result = 0;
                foreach (ctrlFastActionItem item in DefaultActions)
                {
                    if (item.Visible) result++;
                }
                foreach (ctrlFastActionItem item in Actions)
                {
                    if (item.Visible) result++;
                }
                return result;
            }
        }

        /// <summary>
        /// Matches the button count to ActionCount by removing and disposing surplus buttons from
        /// the front or adding new ones. It then reassigns every button's ID, image and tooltip in
        /// order. For example, defaults [A visible, B hidden] and actions [C, D] give three
        /// buttons: 0 for A, 1 for C and 2 for D.
        /// </summary>
        private void CheckButtons()
        {

            int cnt = ActionCount;

            while (ActionButtons.Count > cnt)
            {
                this.Controls.Remove(ActionButtons[0]);
                ActionButtons[0].Dispose();
                ActionButtons.RemoveAt(0);
            }

            while (ActionButtons.Count < cnt)
            {
                Button newBtn = new Button();
                newBtn.Parent = this;
                newBtn.Click += new EventHandler(RefButton_Click);
                newBtn.ImageAlign = ContentAlignment.MiddleCenter;
                // Enabled follows ReadOnly; every button is refreshed again below.
                newBtn.Enabled = !ReadOnly;
                this.Controls.Add(newBtn);
                ActionButtons.Add(newBtn);
            }

            foreach (Button btn in ActionButtons)
            {
                btn.Enabled = !ReadOnly;
            }

            int idx = 0;

            // All tooltips are cleared before reassignment, so a button reused for a different
            // action keeps no old caption.
            ToolTip.RemoveAll();
            foreach (ctrlFastActionItem item in DefaultActions)
            {
                if (!item.Visible) continue;
                ActionButtons[idx].Tag = item.ID;
                ActionButtons[idx].Image = item.Image;
                ActionButtons[idx].Show();
                ToolTip.SetToolTip(ActionButtons[idx], item.Caption);
                idx++;
            }

            // The index continues from where the defaults stopped, so the two loops together fill
            // exactly the buttons created above.
            foreach (ctrlFastActionItem item in Actions)
            {
                if (!item.Visible) continue;
                ActionButtons[idx].Tag = item.ID;
                ActionButtons[idx].Image = item.Image;
                ActionButtons[idx].Show();
                ToolTip.SetToolTip(ActionButtons[idx], item.Caption);
                idx++;
            }

        }

        #endregion

    }
}
