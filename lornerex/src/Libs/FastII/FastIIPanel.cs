/*
 * A panel that, when FastLayout is on, hands child layout to a FastIIHorizontalLayout and takes
 * its own height from that layout's height. It can also push that height onto its parent form's
 * client area. Value, validation and update calls go to the FastII helpers for its children.
 * Value-changed, action and validation notifications reach subscribers through three events whose
 * delegate fields are swapped without locks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;

namespace lornerex.Libs.FastII;

[ToolboxBitmap("bb.Libs.FastII.FastIIPanel.bmp")]
[Designer(typeof(FastControlDesigner))]
public class FastIIPanel: Panel, IFastIIDataObject
{
    /// <summary>
    /// OnLayout reads this engine's Height right after base.OnLayout has run it as the panel's
    /// layout engine.
    /// </summary>
    private FastIIHorizontalLayout FragementLayout = new FastIIHorizontalLayout();

    /// <summary>
    /// Starts as an empty delegate so ValueChanged can invoke it with no null check; the two fields
    /// below work the same way.
    /// </summary>
    private FastIIValueChanged FOnFastValueChanged = delegate { };

    private FastIIActionInvoked FOnFastActionInvoked = delegate { };

    private FastIIValidationChanged FOnFastValidationChanged = delegate { };

    private IContainer components;

    /// <summary>
    /// When true, FApplyParentFormSize resizes the parent form's client height to fit this panel.
    /// </summary>
    private bool FUpdateParentWindowHeight;

    private bool FFastLayout = true;

    public FastIIPanel()
    {
        InitializeComponent();
        ParentChanged += new EventHandler(PanelParentChanged);
    }

    [Category("Layout")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool UpdateParentWindowClientHeight
    {
        get
        {
            return FUpdateParentWindowHeight;
        }
        set
        {
            FUpdateParentWindowHeight = value;
        }
    }

    /// <summary>
    /// Only a Form parent is hooked; any other parent leaves the panel without the resize-end
    /// follow-up.
    /// </summary>
    private void PanelParentChanged(object sender, EventArgs e)
    {
        if (base.Parent is Form)
        {
            (base.Parent as Form).ResizeEnd += new EventHandler(ParentFormResizeEnd);
        }
    }

    private void ParentFormResizeEnd(object sender, EventArgs e)
    {
        FApplyParentFormSize();
    }

    /// <summary>
    /// Keeps the form width and sets the client height to the panel height plus the form's vertical
    /// padding; e.g. a 200 pixel panel in a form with 6 top and 4 bottom padding gives 210. Does
    /// nothing when hidden, when the flag is off or when the parent is not a Form.
    /// </summary>
    private void FApplyParentFormSize()
    {
        if (base.Visible && FUpdateParentWindowHeight && base.Parent is Form)
        {
            Form form = base.Parent as Form;
            form.ClientSize = new Size(form.ClientSize.Width, base.Height + form.Padding.Vertical);
        }
    }

    [Category("Layout")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool FastLayout
    {
        get
        {
            return FFastLayout;
        }
        set
        {
            // The parent is asked to lay out because the switch of engine can change this panel's
            // height; with no parent the panel lays out itself.
            FFastLayout = value;
            if (base.Parent != null)
            {
                base.Parent.PerformLayout();
            }
            else
            {
                base.PerformLayout();
            }
        }
    }

    protected override void OnLayout(LayoutEventArgs levent)
    {
        base.OnLayout(levent);
        // In standard layout the height stays as set by the user.
        if (!FFastLayout)
        {
            return;
        }
        int height = FragementLayout.Height;
        // A layout height below 16, such as 10, becomes 16.
        if (height < 16)
        {
            height = 16;
        }
        // Setting Height starts another layout pass; the comparison keeps that pass from resizing
        // and updating the form again.
        if (base.Height != height)
        {
            base.Height = height;
            FApplyParentFormSize();
        }
    }

    public override LayoutEngine LayoutEngine
    {
        get
        {
            if (!FFastLayout)
            {
                return base.LayoutEngine;
            }
            // Copied every time the engine is handed out, so it follows the panel's current design
            // state.
            FragementLayout.DesignMode = base.DesignMode;
            return FragementLayout;
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        // Outside the designer nothing is drawn beyond the base panel.
        if (!base.DesignMode)
        {
            return;
        }
        using Pen pen = new Pen(SystemColors.ControlDark);
        pen.DashStyle = DashStyle.Dot;
        // Width - 1 and Height - 1 keep the dotted border's right and bottom edges inside the
        // client area.
        e.Graphics.DrawRectangle(pen, 0, 0, base.Width - 1, base.Height - 1);
        if (FFastLayout)
        {
            e.Graphics.DrawString("Column Layout", Font, SystemBrushes.ControlDark, 4f, 4f);
        }
        else
        {
            e.Graphics.DrawString("Standart Layout", Font, SystemBrushes.ControlDark, 4f, 4f);
        }
    }

    /// <summary>
    /// Hands this panel and DataObject to FastII.UpdateChildControlsValues; SetValues below does
    /// the same with the set helper.
    /// </summary>
    public void UpdateValues(object DataObject)
    {
        FastII.UpdateChildControlsValues(this, DataObject);
    }

    public void SetValues(object DataObject)
    {
        FastII.SetChildControlsValues(this, DataObject);
    }

    [Category(".FastII")]
    public event FastIIValueChanged OnValueChanged
    {
        add
        {
            // Compare-and-swap loop: combine with the current list and retry if another thread
            // replaced the field in between, so no handler is lost without a lock. Each remove
            // accessor and the two other events repeat this pattern, the removes with
            // Delegate.Remove.
            FastIIValueChanged exchangedHandler = FOnFastValueChanged;
            FastIIValueChanged originalHandler;
            do
            {
                originalHandler = exchangedHandler;
                FastIIValueChanged newHandler = (FastIIValueChanged)Delegate.Combine(originalHandler, value);
                exchangedHandler = System.Threading.Interlocked.CompareExchange(ref FOnFastValueChanged, newHandler, originalHandler);
            }
            while (exchangedHandler != originalHandler);
        }
        remove
        {
            FastIIValueChanged exchangedHandler = FOnFastValueChanged;
            FastIIValueChanged originalHandler;
            do
            {
                originalHandler = exchangedHandler;
                FastIIValueChanged newHandler = (FastIIValueChanged)Delegate.Remove(originalHandler, value);
                exchangedHandler = System.Threading.Interlocked.CompareExchange(ref FOnFastValueChanged, newHandler, originalHandler);
            }
            while (exchangedHandler != originalHandler);
        }
    }

    [Category(".FastII")]
    public event FastIIActionInvoked OnActionInvoked
    {
        add
        {
            FastIIActionInvoked exchangedHandler = FOnFastActionInvoked;
            FastIIActionInvoked originalHandler;
            do
            {
                originalHandler = exchangedHandler;
                FastIIActionInvoked newHandler = (FastIIActionInvoked)Delegate.Combine(originalHandler, value);
                exchangedHandler = System.Threading.Interlocked.CompareExchange(ref FOnFastActionInvoked, newHandler, originalHandler);
            }
            while (exchangedHandler != originalHandler);
        }
        remove
        {
            FastIIActionInvoked exchangedHandler = FOnFastActionInvoked;
            FastIIActionInvoked originalHandler;
            do
            {
                originalHandler = exchangedHandler;
                FastIIActionInvoked newHandler = (FastIIActionInvoked)Delegate.Remove(originalHandler, value);
                exchangedHandler = System.Threading.Interlocked.CompareExchange(ref FOnFastActionInvoked, newHandler, originalHandler);
            }
            while (exchangedHandler != originalHandler);
        }
    }

    [Category(".FastII")]
    public event FastIIValidationChanged OnValidationChanged
    {
        add
        {
            FastIIValidationChanged exchangedHandler = FOnFastValidationChanged;
            FastIIValidationChanged originalHandler;
            do
            {
                originalHandler = exchangedHandler;
                FastIIValidationChanged newHandler = (FastIIValidationChanged)Delegate.Combine(originalHandler, value);
                exchangedHandler = System.Threading.Interlocked.CompareExchange(ref FOnFastValidationChanged, newHandler, originalHandler);
            }
            while (exchangedHandler != originalHandler);
        }
        remove
        {
            FastIIValidationChanged exchangedHandler = FOnFastValidationChanged;
            FastIIValidationChanged originalHandler;
            do
            {
                originalHandler = exchangedHandler;
                FastIIValidationChanged newHandler = (FastIIValidationChanged)Delegate.Remove(originalHandler, value);
                exchangedHandler = System.Threading.Interlocked.CompareExchange(ref FOnFastValidationChanged, newHandler, originalHandler);
            }
            while (exchangedHandler != originalHandler);
        }
    }

    /// <summary>
    /// Raises OnValueChanged with the sender and value passed through as given.
    /// </summary>
    public void ValueChanged(object Sender, object Value)
    {
        FOnFastValueChanged(Sender, Value);
    }

    public void ActionInvoked(object Sender, string ActionID, object Params)
    {
        FOnFastActionInvoked(Sender, ActionID, Params);
    }

    /// <summary>
    /// The result comes from FastII.ValidateChildControls over this panel; derived panels can
    /// override it.
    /// </summary>
    public virtual bool ValidateValue(bool DeepValidation)
    {
        return FastII.ValidateChildControls(this, DeepValidation);
    }

    /// <summary>
    /// Subscribers receive this panel as the sender, not the Sender argument.
    /// </summary>
    public void ValidationChanged(object Sender)
    {
        FOnFastValidationChanged(this);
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
        SuspendLayout();
        base.Name = "FastIIPanel";
        base.Size = new Size(399, 150);
        ResumeLayout(false);
    }
}
