/*
 * Wraps a system-styled WinForms Button as a FastII control that carries no data value. It
 * forwards clicks as OnButtonClick, exposes the button caption, and can register itself as its
 * form's accept or cancel button. The accept and cancel flags are only stored when set; they reach
 * the form when UpdateStyle runs while the control sits on a form. Value get and set do nothing,
 * validation always passes, and the default width is measured from the MeasureValue text.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;

//*************************************************************************
namespace lornerex.Libs.FastII
    //*************************************************************************
{
    //*************************************************************************
    [ToolboxBitmap("lornerex.Libs.FastII.ctrlFastIIButton.bmp")]
    public class ctrlFastIIButton : ctrlFastIIControl
        //*************************************************************************
    {
        //============================================================
        [Category(".FastII")]
        public event EventHandler OnButtonClick;
        //****************************************************
        public override Control CreateAndInitializeControl(Control parent)
            //****************************************************
        {
            Button rcb = new Button();
            rcb.FlatStyle = FlatStyle.System;
            rcb.Click += new EventHandler(ctrlFastIIButton_Click);
            return rcb;
        }
        //============================================================
        [Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ButtonText
            //============================================================
        {
            get
            {
                // ButtonText passes straight through to the inner Button's Text, so Ctrl must
                // exist before it is read or written.
                return ((Button)Ctrl).Text;
            }
            set { ((Button)Ctrl).Text = value; }
        }
        //============================================================
        [Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsAcceptButton
            //============================================================
        {
            get
            {
                return myAcceptButton;
            }
            // Only stores the flag; nothing changes on the form until UpdateStyle is called.
            set { myAcceptButton = value; }
        }
        //============================================================
        [Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsCancelButton
            //============================================================
        {
            get
            {
                return myCancelButton;
            }
            // Like IsAcceptButton, this takes effect only in UpdateStyle.
            set { myCancelButton = value; }
        }
        bool myAcceptButton = false;
        bool myCancelButton = false;
        //========================================================================
        private void ctrlFastIIButton_Click(object sender, EventArgs e)
            //========================================================================
        {
            // Raised with the wrapper as sender, not the inner Button, so handlers receive the
            // ctrlFastIIButton; with no subscribers the click is dropped.
            if (OnButtonClick != null)
            {
                OnButtonClick(this, e);
            }
        }
        //============================================================
        public override void UpdateStyle()
            //============================================================
        {
            // FindForm gives null while the control is not on a form, and then nothing is
            // registered; a later UpdateStyle call can still do it. Clearing a flag does not
            // remove the button from the form's AcceptButton or CancelButton.
            if ((myAcceptButton) || (IsCancelButton))
            {
                Form form = FindForm();
                if (form != null)
                {
                    // If both flags are set, the same button becomes both the accept and the
                    // cancel button.
                    if (myAcceptButton)
                    {
                        form.AcceptButton = (Button)Ctrl;
                    }
                    if (myCancelButton)
                    {
                        form.CancelButton = (Button)Ctrl; ;
                    }
                }
            }
        }
        //****************************************************		
        public override Size GetControlDefaultSize(Control ctrl)
            //****************************************************
        {
            Button rcb = ctrl as Button;

            // Fallback width of 100 pixels when MeasureValue gives no text.
            int l = 100;

            string t = this.MeasureValue.MeasureValueVALUE;

            if ((t != null) && (t != ""))
            {
                using (System.Drawing.Graphics g = rcb.CreateGraphics())
                {
                    // Measures the text plus one trailing space in the button's font and truncates
                    // to whole pixels; for example, a measured 73.6 becomes 73.
                    SizeF sz = g.MeasureString(t + " ", rcb.Font);
                    l = (int)sz.Width;
                }
            }
            // Height always comes from the button; only the width is measured.
            return new Size(l, rcb.Height);
        }
        //*************************************************************************
        public override void SetControlPosition(int x, int y, int width, int height)
            //*************************************************************************
        {
            Ctrl.SetBounds(x, y, width, height);
        }
        //****************************************************
        public override bool ValidateValue(bool DeepValidation)
            //****************************************************
        {
            // A button holds no value, so it never reports itself invalid.
            return true;
        }
        //*************************************************************************
        public override void SetControlValue(object value,
                                             object refCaptionValue,
                                             object TargetObject,
                                             bool checkValueChanged)
                                             //*************************************************************************
        {
        }
        //****************************************************
        public override object GetControlValue(object TargetObject, out object refCaptionValue)
            //****************************************************
        {
            refCaptionValue = null;
            // No value and no caption value are ever returned; SetControlValue above likewise
            // ignores its input.
            return null;
        }
    }
}
