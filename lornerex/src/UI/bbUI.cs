using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Threading;
using System.Threading.Tasks;

namespace lornerex.UI
{
    /// <summary>
    /// Holds the root window and the list of registered default dialogs. Window, dialog and tree
    /// calls throw while AppWindow is null.
    /// </summary>
    public class bbUI 
    {
        UITaskSynchronization _uitask;



        /// <summary>
        /// Initialize a new instance of UI framework with passed root window
        /// </summary>
        /// <param name="appWindow">Aplication root window</param>
        public bbUI(IbbUIManager appWindow)
        {
            // Created here, so the scheduler comes from the synchronization context of the thread
            // that constructs bbUI. Construct it on the UI thread.
            _uitask = new UITaskSynchronization();
            _appWindow = appWindow;
        }

        IbbUIManager _appWindow;
        List<_DefaultDialog> _defaultDialogs = new List<_DefaultDialog>();

        /// <summary>
        /// Application root UI window
        /// </summary>
        public IbbUIManager AppWindow { get => _appWindow; set => _appWindow = value; }

        #region Simple window

        /// <summary>
        /// Show passed window as per subwindow of application root window. The internal method IbbUI.WindowInitialize is was calling.
        /// </summary>
        /// <param name="window">Window to be showed in hierarchy of AppWindow.</param>
        /// <param name="prms">Optional creation parameters. IbbUIWindowParams or descendant.</param>
        /// <exception cref="Exception"></exception>
        public void ShowWindow(IbbUIWindow window, bbUIWindowParams prms = null)
        {
            // Checked before WindowInitialize, so a missing root window leaves the passed window
            // untouched.
            if (_appWindow is null)
                throw new Exception("Aplication root window IbbUIWindow cannot by null");

            // The window is initialized with prms before the root window shows it. prms may be
            // null here.
            window.WindowInitialize(prms);
            _appWindow.ShowWindow(window, prms);
        }

        /// <summary>
        /// Close passed window of UI
        /// </summary>
        /// <param name="window">Window to close</param>
        public void CloseWindow(IbbUIWindow window)
        {
            if (_appWindow == null)
                throw new Exception("Aplication root window IbbUIWindow cannot by null");

            _appWindow.CloseWindow(window);
        }

        #endregion

        #region Dialog

        /// <summary>
        ///  Call show and work with passed existing modal dialog. Wait for response or closing of dialog.
        /// </summary>
        /// <param name="dlg">Modal dialog for showing.</param>
        /// <param name="prms">Optional creation parameters. IbbUIWindowParams or descendant.</param>
        /// <returns>Dialog result. bUIDialogResultII or descendant</returns>
        public async Task<bbUIDialogResultII> ShowDialog(IbbUIDialogII dlg, bbUIWindowParams prms = null)
        {

            // Set only by the inner lambda, after the dialog has been closed.
            bbUIDialogResultII result = null;

            // Only params created here are forced to IsDialog = true. Params passed in are used as
            // they are.
            if (prms is null)
                prms = new bbUIWindowParams() { IsDialog = true };

            // Show, wait and close run on the UI scheduler. Unwrap makes this await wait for the
            // whole async lambda, not only its start; without it, result could still be null on
            // return. StartNew rejects a null scheduler, so UITaskContext must be set.
            await Task.Factory.StartNew(async () =>
            {
                ShowWindow(dlg, prms);
                // The await frees the UI thread while a pool thread blocks until Accept or Cancel.
                await dlg.DialogResult.WaitForResult();
                CloseWindow(dlg);
                result = dlg.DialogResult;
            }, CancellationToken.None, TaskCreationOptions.LongRunning, _uitask.UITaskContext).Unwrap();

            return result;
        }


        /// <summary>
        /// Shows a new instance of the dialog registered (RegDefaultDialog) for the result type
        /// TResult and returns its result.
        /// </summary>
        public async Task<TResult> ShowDefaultDialog<TResult>(bbUIWindowParams prms = null) where TResult : bbUIDialogResultII
        {
            var ddlg = _GetDefDialog(typeof(TResult));
            if (ddlg == null)
                throw new Exception("ShowDefaultDialog: no dialog is registered for " + typeof(TResult).ToString());
            var dlg = (IbbUIDialogII)Activator.CreateInstance(ddlg.DialogType);
            if (prms != null)
                prms.IsDialog = true;
            return (TResult)await ShowDialog(dlg, prms);
        }

        /// <summary>
        /// Searches from the end, so the most recently registered matching pair wins. Returns null
        /// when none matches.
        /// </summary>
        _DefaultDialog _GetDefDialog(Type dlgType, Type dlgResultType)
        {
            for(int i = _defaultDialogs.Count - 1; i >= 0; i--)
            {
                var ddlg = _defaultDialogs[i];
                if (ddlg.DialogType == dlgType && ddlg.DialogResultType == dlgResultType)
                    return ddlg;
            }

            return null;
        }


        /// <summary>
        /// Compares only DialogResultType with the passed type, newest registration first. Returns
        /// null when none matches.
        /// </summary>
        _DefaultDialog _GetDefDialog(Type dlgType)
        {
            for (int i = _defaultDialogs.Count - 1; i >= 0; i--)
            {
                var ddlg = _defaultDialogs[i];
                if (ddlg.DialogResultType == dlgType)
                    return ddlg;
            }

            return null;
        }

        /// <summary>
        /// Register default set implementations of dialog of passed type and dialog result of passed type.
        /// When is required for first or last time this dialog type is called as an dialog with result type with DialogResulyType is this registered dialog used as instance of dialog
        /// </summary>
        /// <param name="dialogType"></param>
        /// <param name="dialogResultType"></param>
        /// <exception cref="Exception"></exception>
        public void RegDefaultDialog(Type dialogType, Type dialogResultType)
        {

            // IsAssignableFrom also accepts the IbbUIDialogII interface itself, not only
            // implementing types.
            if (!typeof(IbbUIDialogII).IsAssignableFrom(dialogType))
                throw new Exception("RegDefaultDialog: dialogType " + dialogType.ToString()+ " is not missingimplementation of "+typeof(IbbUIDialogII)?.ToString() + " ! This class/interface is need for abstract dialog call and dialog default implementation.");

            // IsSubclassOf is strict: bbUIDialogResultII itself is rejected and only descendants
            // pass.
            if (!dialogResultType.IsSubclassOf(typeof(bbUIDialogResultII)))
                throw new Exception("RegDefaultDialog: dialogResultType " + dialogResultType.ToString() + " is not missing subclass of "+typeof(bbUIDialogResultII)?.ToString() + " ! This class/interface is need for abstract dialog call and dialog default implementation.");

            _DefaultDialog ddlg = new();
            ddlg.DialogType = dialogType;
            ddlg.DialogResultType = dialogResultType;

            // Duplicates are not checked, so the same pair can be registered more than once.
            _defaultDialogs.Add(ddlg);
        }

        /// <summary>
        /// Registret default implementation of dialog o passed type and dialog resukt of passed type was removed
        /// </summary>
        /// <param name="dialogType"></param>
        /// <param name="dialogResultType"></param>
        public void UnRegDefaultDialog(Type dialogType,  Type dialogResultType) {

            // Removes only the newest matching entry. Each duplicate registration needs its own
            // unregister call.
            var ddlg =_GetDefDialog(dialogType, dialogResultType);
            if(ddlg != null)
                _defaultDialogs.Remove(ddlg);
        }

        #endregion

        #region TreeHelper

        /// <summary>
        /// Gets the tree helper of main window.
        /// </summary>
        /// <exception cref="Exception"></exception>
        public IbbUITreeHelper TreeHelper
        {
            get
            {
                // TreeHelper is read from the root window on every access, so replacing AppWindow
                // changes it too.
                if (_appWindow is null)
                    throw new Exception("Aplication root window cannot by null");

                return _appWindow.TreeHelper;
            }
        }

        #endregion

        #region UITaskSynchronization
        /// <summary>
        /// Keeps a TaskScheduler bound to the UI synchronization context, so work can be posted
        /// back to the UI thread.
        /// </summary>
        public class UITaskSynchronization
        {
            TaskScheduler _uiTaskContext;

            public TaskScheduler UITaskContext { get => _uiTaskContext; }

            public UITaskSynchronization()
            {
                // The thread that calls the constructor decides which context is captured.
                Update();
            }

            /// <summary>
            /// Can be called again later on the UI thread to capture a context that did not exist
            /// at construction.
            /// </summary>
            public void Update()
            {
                try
                {
                    // FromCurrentSynchronizationContext throws when the current thread has no
                    // synchronization context. The catch then leaves the scheduler null.
                    _uiTaskContext = TaskScheduler.FromCurrentSynchronizationContext();
                }
                catch (Exception)
                {
                    // This is not ok but for other UI framework what than class System.Threading.Thread working on constructor and not recalling by Wisfows Form Opened event.
                    _uiTaskContext = null;
                }
            }

            /// <summary>
            /// StartNew throws on a null scheduler, so this works only after a successful Update.
            /// On a UI scheduler the action runs on the UI thread.
            /// </summary>
            public Task Synchronize(Action a)
            {
                return Task.Factory.StartNew(
                a, CancellationToken.None, TaskCreationOptions.LongRunning, _uiTaskContext);
            }
        }
        #endregion

        /// <summary>
        /// Stores only the type pair, never a dialog instance.
        /// </summary>
        class _DefaultDialog
        {
            Type _dlgType;
            Type _dlgResultType;

            #region Properties
            public Type DialogType { get => _dlgType; set => _dlgType = value; }
            public Type DialogResultType { get => _dlgResultType; set => _dlgResultType = value; }
            #endregion
        }


    }
}
