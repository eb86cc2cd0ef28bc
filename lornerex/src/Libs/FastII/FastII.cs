using System.Windows.Forms;

namespace lornerex.Libs.FastII
{
    /// <summary>
    /// Helpers shared by the FastII containers and fields: passing a data object down to the child
    /// fields, and reporting a field's change, validation or action up to the containers it sits
    /// in. typeof(FastII) handed to bbApp.InitializeDesktop also registers the library's assembly.
    /// </summary>
    public static class FastII
    {
        /// <summary>
        /// Children that are FastII objects handle the call themselves; plain containers (GroupBox,
        /// Panel, TabPage...) are searched further.
        /// </summary>
        private static void ForEachChild(Control parent, System.Action<IFastIIDataObject> action)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is IFastIIDataObject o)
                    action(o);
                else
                    ForEachChild(c, action);
            }
        }

        public static void UpdateChildControlsValues(Control parent, object DataObject)
        {
            ForEachChild(parent, o => o.UpdateValues(DataObject));
        }

        public static void SetChildControlsValues(Control parent, object DataObject)
        {
            ForEachChild(parent, o => o.SetValues(DataObject));
        }

        /// <summary>
        /// Every child is validated (so each shows its own state); the result is true only when all
        /// are valid.
        /// </summary>
        public static bool ValidateChildControls(Control parent, bool DeepValidation)
        {
            bool valid = true;
            ForEachChild(parent, o => { if (!o.ValidateValue(DeepValidation)) valid = false; });
            return valid;
        }

        /// <summary>
        /// Reports to the control itself (its own events), then to every FastII container it sits
        /// in, innermost first.
        /// </summary>
        private static void ForEachContainer(Control control, System.Action<IFastIIDataObject> action)
        {
            for (Control p = control; p != null; p = p.Parent)
                if (p is IFastIIDataObject o)
                    action(o);
        }

        public static void InvokeValueChanged(Control control, object Sender, object Value)
        {
            ForEachContainer(control, o => o.ValueChanged(Sender, Value));
        }

        public static void InvokeValidationChanged(Control control, object Sender)
        {
            ForEachContainer(control, o => o.ValidationChanged(Sender));
        }

        public static void InvokeActionInvoked(Control control, object Sender, string ActionID, object Params)
        {
            ForEachContainer(control, o => o.ActionInvoked(Sender, ActionID, Params));
        }
    }
}
