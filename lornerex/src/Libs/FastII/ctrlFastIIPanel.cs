/*
 * Hosts a FastIIPanel inside a FastII layout, sized by ControlWidth and ControlHeight, with a
 * designer that exposes the inner panel for editing at design time. Like the group control, it
 * holds no value: sets and gets forward to handlers attached through OnSetControlValue and
 * OnGetControlValue. With no handler attached, a set does nothing and a get yields null.
 * Validation comes from the inner panel. Changing either size asks the parent to lay out again,
 * and that layout picks up the new size through GetControlDefaultSize.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace lornerex.Libs.FastII
{
    [ToolboxBitmap("lornerex.Libs.FastII.ctrlFastIIPanel.bmp")]
    [Designer(typeof(UserFastPanelDesigner))]
    public class ctrlFastIIPanel : ctrlFastIIControl
    {
        private int _ControlHeight = 128;

        [Category("Layout")]
        [DefaultValue(128)]
        public int ControlHeight
        {
            get { return _ControlHeight; }
            set
            {
                // With no parent, the new height is only stored until the next layout reads it.
                _ControlHeight = value;
                if (Parent != null) Parent.PerformLayout();
            }
        }

        private int _ControlWidth = 128;

        [Category("Layout")]
        [DefaultValue(128)]
        public int ControlWidth
        {
            get { return _ControlWidth; }
            set
            {
                // With no parent, the new width is only stored until the next layout reads it.
                _ControlWidth = value;
                if (Parent != null) Parent.PerformLayout();
            }
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FastIIPanel Panel
        {
            // Null until the inner control has been created.
            get { return Ctrl as FastIIPanel; }
        }

        public override Control CreateAndInitializeControl(Control parent)
        {
            FastIIPanel gr = new FastIIPanel();
            gr.FastLayout = false;
            return gr;
        }

        public override void UpdateStyle()
        {

        }

        public override System.Drawing.Size GetControlDefaultSize(Control ctrl)
        {
            return new System.Drawing.Size(ControlWidth, ControlHeight);
        }

        public override void SetControlPosition(int x, int y, int width, int height)
        {
            Ctrl.SetBounds(x, y, width, height);
        }

        /// <summary>
        /// Handler lists behind the custom event accessors below; each is null while nothing is
        /// attached.
        /// </summary>
        private FastIIOnSetControlValue _OnSetControlValue = null;
        
        private FastIIOnGetControlValue _OnGetControlValue = null;

        [Category(".FastII")]
        public event FastIIOnSetControlValue OnSetControlValue
        {
            // Combine and Remove keep every subscriber in one list; removing an absent handler
            // leaves the list unchanged.
            add { _OnSetControlValue = (FastIIOnSetControlValue)Delegate.Combine(_OnSetControlValue, value); }
            remove { _OnSetControlValue = (FastIIOnSetControlValue)Delegate.Remove(_OnSetControlValue, value); }
        }

        [Category(".FastII")]
        public event FastIIOnGetControlValue OnGetControlValue
        {
            add { _OnGetControlValue = (FastIIOnGetControlValue)Delegate.Combine(_OnGetControlValue, value); }
            remove { _OnGetControlValue = (FastIIOnGetControlValue)Delegate.Remove(_OnGetControlValue, value); }
        }

        public override void SetControlValue(object value, object refCaptionValue, object TargetObject, bool checkValueChanged)
        {
            // checkValueChanged is ignored; only value, caption and target reach the handler.
            if (_OnSetControlValue != null)
            {
                _OnSetControlValue(value, refCaptionValue, TargetObject);
            }
        }

        public override object GetControlValue(object TargetObject, out object refCaptionValue)
        {
            if (_OnGetControlValue != null)
            {
                // With several subscribers, the return value and caption come from the last one
                // invoked.
                return _OnGetControlValue(TargetObject, out refCaptionValue);
            }

            refCaptionValue = null;
            return null;
        }

        public override bool ValidateValue(bool DeepValidation)
        {
            // Validation state comes entirely from the child panel.
            return (Ctrl as FastIIPanel).ValidateValue(DeepValidation);
        }
    }

    /// <summary>
    /// After base initialisation, exposes the control's inner Panel as a design-mode child under
    /// the name from d.dp.Strings(43), so the panel's contents can be edited in the designer.
    /// </summary>
    public class UserFastPanelDesigner : ParentControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            if (Control is ctrlFastIIPanel)
            {
                EnableDesignMode((Control as ctrlFastIIPanel).Panel, d.dp.Strings(43));
            }
        }
    }
}
