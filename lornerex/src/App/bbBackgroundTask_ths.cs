/*
 * Runs the abstract Work method once on the thread pool and keeps its task and any exception
 * behind one lock. The instance's own progress object reports the start, any error and the end.
 * Run starts T, which records and reports an exception but swallows it. RunAsync starts T2, which
 * also rethrows, so the returned task faults. Both clear MainTask in finally, so once Work ends
 * the object looks not started again and can be run again.
 */
using d;
using System;
using System.Threading.Tasks;

namespace lornerex.App
{
    public abstract class bbBackgroundTask_ths
    {
        /// <summary>
        /// Run and RunAsync hold this lock while they start and store the task. The finally of T or
        /// T2 clears MainTask through the locked setter, so it cannot clear the task before it has
        /// been stored.
        /// </summary>
        private object objLock = new object();
        protected abstract Task Work();
        private Task Task;
        public Task MainTask
        {
            get
            {
                lock (objLock)
                {
                    return Task;
                }
            }
            private set
            {
                lock (objLock)
                {
                    Task = value;
                }
            }
        }

        private Exception _TaskException;
        public Exception TaskException
        {
            get
            {
                lock (objLock)
                {
                    return _TaskException;
                }
            }
            private set
            {
                lock (objLock)
                {
                    _TaskException = value;
                }
            }
        }

        private bbAppProgress_ths _Progress;
        public bbAppProgress_ths Progress { get { return _Progress; } }

		public bbBackgroundTask_ths(string name, bbAppProgress_ths parentProgress = null)
        {
            _Progress = new bbAppProgress_ths(name, parentProgress);
        }

		public bool IsNotStarted
        {
            get
            {
                return MainTask == null;
            }
        }
        public bool IsCanceled
        {
            get
            {
                return _Progress.CancelRequest;
            }
        }

        public bool IsTerminated
        {
            get
            {
                lock (objLock)
                {
                    // MainTask is null both before a start and after T or T2 finishes, so the null
                    // test covers both of those cases.
                    return MainTask == null || MainTask.IsCanceled || MainTask.IsCompleted || MainTask.IsFaulted;
                }
            }
        }
        public bool IsRunning
        {
            get
            {
                return !IsTerminated;
            }
        }
        public bool IsFailed
        {
            get
            {
                return (TaskException != null);
            }
        }

        /// <summary>
        /// Only raises the flag that IsCanceled reads. Nothing here interrupts Work.
        /// </summary>
        public void Cancel()
        {
            _Progress.CancelRequest = true;
        }

        public void Run()
        {
            lock (objLock)
            {
                // Starting while a task is stored throws. After the task has finished and cleared
                // MainTask, a new start is allowed.
                if (MainTask != null)
                    throw new Exception(dp.큌큋());
                MainTask = Task.Run(T);
            }
        }

        public Task RunAsync()
        {
            lock (objLock)
            {
                if (MainTask != null)
                    throw new Exception(dp.큌큋());
                MainTask = Task.Run(T2);
                return MainTask;
            }
        }


        private async Task T()
        {
            try
            {
                Progress.WriteBegin(dp.큅퀜(), ConsoleColor.DarkMagenta);
                await Work();
            }
            catch (Exception ex)
            {
                TaskException = ex;
                Progress.WriteError(ex.Message, null, ConsoleColor.Red);
            }
            finally
            {
                Progress.WriteEnd(dp.큅퀐(), ConsoleColor.DarkMagenta);
                MainTask = null;
            }
        }

        /// <summary>
        /// Same steps as T, but it rethrows, so the task returned by RunAsync faults with the
        /// exception from Work.
        /// </summary>
        private async Task T2()
        {
            try
            {
                Progress.WriteBegin(dp.큅퀜(), ConsoleColor.DarkMagenta);
                await Work();
            }
            catch (Exception ex)
            {
                TaskException = ex;
                Progress.WriteError(ex.Message, null, ConsoleColor.Red);
                throw;
            }
            finally
            {
                Progress.WriteEnd(dp.큅퀐(), ConsoleColor.DarkMagenta);
                MainTask = null;
            }
        }
    }
}
