/*
 * A design-time designer for FastII controls. It keeps the container behaviour of the
 * parent-control designer but removes a fixed set of inherited appearance, text and scrolling
 * properties from the property grid.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace lornerex.Libs.FastII
{
    public class FastControlDesigner : System.Windows.Forms.Design.ParentControlDesigner
    {
        public FastControlDesigner()
            : base()
        {
        }

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
        }

        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            // Base filtering runs first so that the removals below act on the full property set.
            // Removing a name that is not in the dictionary does nothing.
            base.PreFilterProperties(properties);
            properties.Remove("Font");
            properties.Remove("Text");
            properties.Remove("AutoScroll");
            properties.Remove("BackColor");
            properties.Remove("BackgroundImage");
            properties.Remove("ForeColor");
            properties.Remove("ImeMode");
            properties.Remove("Padding");
            properties.Remove("UserGenerateContextMenu");
        }

    }
}
