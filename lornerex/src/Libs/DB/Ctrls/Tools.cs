using System.Windows.Forms;

namespace lornerex.Libs.DB.Ctrls
{
    /// <summary>
    /// Fills or reads back every data control (IbbDBControl) under a form or container, at any depth.
    /// </summary>
    public static class Tools
    {
        /// <summary>Shows the values of obj in the data controls under parent.</summary>
        public static void DBControlsUpdateValue(Control parent, object obj)
        {
            foreach (Control c in parent.Controls)
            {
                (c as IbbDBControl)?.DataObjectUpdateValue(obj);
                DBControlsUpdateValue(c, obj);
            }
        }

        /// <summary>Writes the values of the data controls under parent into obj.</summary>
        public static void DBControlsSetValue(Control parent, object obj)
        {
            foreach (Control c in parent.Controls)
            {
                (c as IbbDBControl)?.DataObjectSetValue(obj);
                DBControlsSetValue(c, obj);
            }
        }
    }
}
