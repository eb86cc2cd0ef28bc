using System.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks.Sources;
using System;

namespace lornerex.UI
{
    /// <summary>
    /// Basic set of required parameters for creation UI window.
    /// Application can pass value.
    /// </summary>
    public class bbUIWindowParams
    {
        /// <summary>
        /// False unless set. ShowDialog sets it only on params it creates itself.
        /// </summary>
        bool _isDialog = false;

        /// <summary>
        /// is passed window created as modal dialog? (need of passed information and flag the dialog)
        /// </summary>
        public bool IsDialog { get => _isDialog; set => _isDialog = value; }
    }
    
    /// <summary>
    /// Return modal dialog result
    /// If all OK it has result value
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class bbUIDialogResultII<T> : bbUIDialogResultII
    {
        T _cancelDefaultValue;
        T _value;

        /// <summary>
        /// Returns the cancel default unless Accept was called, whatever was stored. For example, a
        /// bbUIQuestionDialogResult that was not accepted gives bbUIDialogResultKey.none.
        /// </summary>
        public T Value { get => IsAccepted ? _value : _cancelDefaultValue; set => _value = value; }

        public bbUIDialogResultII(T cancelDefaultValue)
        {
            _cancelDefaultValue = cancelDefaultValue;
        }
    }


    /// <summary>
    /// Return modal dialog result
    /// If all OK it has result
    /// </summary>
    public class bbUIDialogResultII
    {
        bool _isWaiting = false;
        bool _IsAccepted = false;
        /// <summary>
        /// An AutoResetEvent stays signalled until one wait consumes it. Accept or Cancel called
        /// before WaitForResult still lets the wait return at once.
        /// </summary>
        AutoResetEvent _waitSet = new AutoResetEvent(false);

        public bool IsWaiting { get => _isWaiting; }
        public bool IsAccepted { get => _IsAccepted; }

        /// <summary>
        /// Blocks the calling thread until Accept or Cancel signals.
        /// </summary>
        void _Wait()
        {
            _isWaiting = true;
            _waitSet.WaitOne();
            _isWaiting = false;
        }

        /// <summary>
        /// Is call from dialog presentation internal code
        /// </summary>
        public void Accept()
        {
            // The flag is written before Set, so the released waiter reads the final value.
            _IsAccepted = true;
            _waitSet.Set();
        }

        /// <summary>
        /// Is call from dialog presentation internal code.
        /// </summary>
        public void Cancel()
        {
            // Cancel resets the flag, so calling it after Accept turns the result back to not
            // accepted.
            _IsAccepted = false;
            _waitSet.Set();
        }

        public async Task WaitForResult()
        {
            // The blocking wait runs on a pool thread, so the awaiting thread stays free.
            await Task.Run(_Wait);
        }

    }

    #region Simple dialogs

    public class bbUIQuestionDialogParams : bbUIWindowParams
    {
        string _caption = "Question";
        string _question = "???";
        string _but1 = "Cancel";
        string _but2 = "OK";

        public string Caption { get => _caption; set => _caption = value; }
        public string Question { get => _question; set => _question = value; }
        public string But1 { get => _but1; set => _but1 = value; }
        public string But2 { get => _but2; set => _but2 = value; }
    }

    public class bbUIQuestionDialogResult : bbUIDialogResultII<bbUIDialogResultKey>
    {
        /// <summary>
        /// A cancelled or unanswered question reads as bbUIDialogResultKey.none.
        /// </summary>
        public bbUIQuestionDialogResult() : base(bbUIDialogResultKey.none) { }
    }

    #endregion
}
