/*
 * Describes the action buttons a FastII control can show: a caption used as the tooltip, an ID,
 * visibility and an image. Also supplies a collection editor that re-lays out the owning control
 * once the designer has finished editing its list.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using lornerex.Libs.FastII;
using System.Drawing;

namespace lornerex.Libs.FastII
{
    public class ctrlFastActionItem
    {
        private string _Caption = "";

        [Localizable(true)]
        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }

        /// <summary>
        /// The ID is stored in the button's Tag and is handed back as the action ID when the button
        /// is clicked.
        /// </summary>
        private string _ID = "";

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private bool _Visible = true;

        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

        private Image _Image;

        public Image Image
        {
            get { return _Image; }
            set { _Image = value; }
        }
    }

    public class ctrlListEditor : CollectionEditor
    {
        public ctrlListEditor(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// The base dialog edits the list first. Only when the edited instance is a FastII control
        /// is its layout recalculated, so added, removed or hidden actions get their buttons
        /// rebuilt.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object result = base.EditValue(context, provider, value);
            if (context.Instance is ctrlFastIIControl)
            {
                (context.Instance as ctrlFastIIControl).CalculateLayout();
            }
            return result;
        }
    }
}
