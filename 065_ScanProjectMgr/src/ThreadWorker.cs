using System.ComponentModel;
using System.Reflection;

namespace ScanProjectMgr
{
    /// <summary>
    /// Work that runs on a thread of its own, reports its progress and can be cancelled from
    /// another thread.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public abstract class ThreadWorker
    {
        private volatile bool _Cancel;

        protected ThreadWorker(bool showProgressInHost)
        {
            ShowProgressInHost = showProgressInHost;
        }

        /// <summary>
        /// Raised as the work goes on, with the percentage done and the name of the current item.
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// When set and the host is a window (ISynchronizeInvoke), progress is raised on the host's
        /// thread.
        /// </summary>
        public bool ShowProgressInHost { get; private set; }

        protected object Host { get; set; }

        public void SetCancel(bool cancel)
        {
            _Cancel = cancel;
        }

        public bool IsCanceled()
        {
            return _Cancel;
        }

        /// <summary>
        /// Does the work on the calling thread and returns when it is done or cancelled.
        /// </summary>
        public abstract void Run();

        protected void ReportProgress(int percent, object userState)
        {
            ProgressChangedEventHandler handler = ProgressChanged;
            if (handler == null)
            {
                return;
            }
            ProgressChangedEventArgs args = new ProgressChangedEventArgs(percent, userState);
            ISynchronizeInvoke synchronizer = Host as ISynchronizeInvoke;
            if (ShowProgressInHost && synchronizer != null && synchronizer.InvokeRequired)
            {
                synchronizer.BeginInvoke(handler, new object[] { this, args });
            }
            else
            {
                handler(this, args);
            }
        }
    }
}
