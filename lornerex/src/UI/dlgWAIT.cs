/*
 * Modal wait dialog that runs a Task and shows its log messages until the task finishes. The
 * constructor starts a task that has not been started yet, routes log messages filtered to the
 * given progress source into OnMonitor, and starts a timer. Timer_Tick polls the task; once it is
 * complete, it reports any failure and reveals the OK button. Until then FormClosing cancels every
 * close attempt, so the dialog can be dismissed only after the task ends.
 */
using lornerex.App;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace lornerex.UI
{
    public partial class dlgWAIT : Form
    {
        public static bbVersionText v001 = new bbVersionText("2026.07.02.", "최초");

        Task Task;
        bbAppProgress_ths Progress_ths;
        bbAppLogUIListener Listener;
        private bool IsDoing = true;

        public dlgWAIT(Task task, bbAppProgress_ths progress = null)
        {
            InitializeComponent();
            Task = task;

            Progress_ths = progress;
            
            ProgressBar_Value.Visible = false;
            btnOK.Visible = false;
            Listener = new bbAppLogUIListener(
                OnMonitor
            );
            Listener.Filter.SetSource(progress);

            // Only a cold task, created but not started, is started here; a running or finished
            // task is left as it is.
            if (task.Status == TaskStatus.Created)
                task.Start();


            Timer.Start();
        }

        public void OnMonitor(bbAppLogMessage msg)
        {
            lbl_progress_message.Text = msg.Message;

            string _MemoText;
            _MemoText = msg.ToString()
                                    + Environment.NewLine
                                    + Memo.Text;

            // Newest messages are prepended, so cutting at 65535 characters drops the oldest lines
            // at the end.
            if (_MemoText.Length > 65535)
                _MemoText = _MemoText.Substring(0, 65535);

            Memo.Text = _MemoText;

            

            if (msg.MessageType == bbAppLogMessage.enType.progress)
            {
                ProgressBar_Value.Visible = true;
                ProgressBar_Value.Value = (int)msg.Value;
            }

            this.Refresh();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // The designer leaves the timer's Interval at its default, so completion is checked
            // every 100 ms; IsCompleted is true for success, failure and cancellation alike.
            if (Task.IsCompleted == true)
            {
                IsDoing = false;

                if (Task.Exception != null)
                {
                    string _MemoText = "--ERROR--" + Task.Exception.InnerException.Message
                                     + Environment.NewLine
                                     + Memo.Text;
                    Memo.Text = _MemoText;

                }
                

                Timer.Stop();
                btnOK.Visible = true;
            }
        }
        private void btn_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }


        private void dlgWAIT_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsDoing == true)
                e.Cancel = true;  
        }

    }
}
