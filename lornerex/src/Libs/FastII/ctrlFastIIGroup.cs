/*
 * Acts as a full-width caption bar in a FastII layout. It creates a FastIIPanel tinted with the
 * inactive-caption colour, switches its own font to the system caption font, and marks itself to
 * start and end a line with automatic width. It holds no value: SetControlValue and
 * GetControlValue forward to handlers attached through OnSetControlValue and OnGetControlValue.
 * With no handler attached, a set does nothing and a get yields null. Validation is delegated
 * entirely to the inner panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace lornerex.Libs.FastII
{
    [ToolboxBitmap("lornerex.Libs.FastII.ctrlFastIIGroup.bmp")]
    public class ctrlFastIIGroup : ctrlFastIIControl
    {
        /// <summary>
        /// Handler lists behind the custom event accessors; each stays null while no handler is
        /// attached.
        /// </summary>
        private FastIIOnSetControlValue _OnSetControlValue = null;
        
        private FastIIOnGetControlValue _OnGetControlValue = null;
        
        public override Control CreateAndInitializeControl(Control parent)
        {
            this.Font = SystemFonts.CaptionFont;

            FastIIPanel p = new FastIIPanel();
            p.FastLayout = false;
            p.BackColor = FastIIColors.InactiveCaptionColor(FastIIColors.Style.NormalOne);

            this.LineStart = true;
            this.LineEnd = true;
            this.AutoWidth = true;

            return p;
        }

        public override void UpdateStyle()
        {
            
        }

        public override System.Drawing.Size GetControlDefaultSize(Control ctrl)
        {
            // Default size is fixed at 128 by 4 regardless of content.
            return new System.Drawing.Size(128, 4);
        }

        public override void SetControlPosition(int x, int y, int width, int height)
        {
            Ctrl.SetBounds(x, y, width, height);
        }

        [Category(".FastII")]
        public event FastIIOnSetControlValue OnSetControlValue
        {
            // Delegate.Combine and Delegate.Remove keep every subscriber in one list; removing a
            // handler that is not in the list leaves the list unchanged.
            add { _OnSetControlValue = (FastIIOnSetControlValue)Delegate.Combine(_OnSetControlValue, value); }
            remove { _OnSetControlValue = (FastIIOnSetControlValue)Delegate.Remove(_OnSetControlValue, value); }
        }

        [Category(".FastII")]
        public event FastIIOnGetControlValue OnGetControlValue
        {
            add { _OnGetControlValue = (FastIIOnGetControlValue)Delegate.Combine(_OnGetControlValue, value); }
            remove { _OnGetControlValue = (FastIIOnGetControlValue)Delegate.Remove(_OnGetControlValue, value); }
        }

        /// <summary>
        /// checkValueChanged is not passed on to the handler.
        /// </summary>
        public override void SetControlValue(object value, object refCaptionValue, object TargetObject, bool checkValueChanged)
        {
            if (_OnSetControlValue != null)
            {
                _OnSetControlValue(value, refCaptionValue, TargetObject);
            }
        }

        public override object GetControlValue(object TargetObject, out object refCaptionValue)
        {
            if (_OnGetControlValue != null)
            {
                // With several subscribers, the caller gets the return value and caption from the
                // last one invoked.
                return _OnGetControlValue(TargetObject, out refCaptionValue);
            }

            refCaptionValue = null;
            return null;
        }

        public override bool ValidateValue(bool DeepValidation)
        {
            return (Ctrl as FastIIPanel).ValidateValue(DeepValidation);
        }

    }
}
