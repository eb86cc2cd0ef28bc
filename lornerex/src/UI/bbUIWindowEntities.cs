using System.Windows.Forms;

namespace lornerex.UI
{
    public interface IbbUIWindow
    {
        void WindowInitialize(bbUIWindowParams prms);
    }

    public interface IbbUIDialogII : IbbUIWindow
    {
        /// <summary>
        /// Read-only here, so callers can only read the result that the dialog itself sets.
        /// </summary>
        bbUIDialogResultII DialogResult { get; }
    }

    public interface IbbUIEvent
    {
        void OnUIEvent(object sender, bbUIEvent e);
    }

    public interface IbbUIManager
    {
        void ShowWindow(IbbUIWindow window, bbUIWindowParams prms = null);
        /// <summary>
        /// A call without an argument passes null; what null selects is decided by the
        /// implementation.
        /// </summary>
        void CloseWindow(IbbUIWindow window = null);
        IbbUITreeHelper TreeHelper { get; }
    }

    /// <summary>
    /// Look is 0, so default(bbUIStartMode) matches the documented default mode.
    /// </summary>
    public enum bbUIStartMode
    {
        /// <summary>
        /// Default mode.
        /// Set all controls to edit mode that can be edited and UpdateRecord is true, else set all controls to Look mode.
        /// </summary>
        Look,

        /// <summary>
        /// Set all controls to edit mode, UpdateRecord is forced to true.
        /// </summary>
        UpdateRecord,

        /// <summary>
        /// Set all controls to edit mode if UpdateRecord is set, else set controls to Select mode.
        /// </summary>
        InsertRecord,

        /// <summary>
        /// Runs a real-time search in database using a list of included controls. Controls are initially set to Look mode.
        /// </summary>
        SelectOrInsert
    }

    /// <summary>
    /// none is 0, so an unset result key reads as none; but1 to but4 are 1 to 4.
    /// </summary>
    public enum bbUIDialogResultKey
    {
        none,
        but1,
        but2,
        but3,
        but4
    }
}
