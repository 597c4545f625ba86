using SelviZa.ApiFramework.Core;

namespace CsUtility
{
    /// <summary>
    /// Passes the progress of an engine progress monitor on to an <see cref="IProgressMonitorAdapter"/>,
    /// and cancels the monitored work when the adapter is cancelled.
    /// </summary>
    public class ProgressMonitorCallback
    {
        private readonly IProgressMonitorAdapter _Adapter;

        public ProgressMonitorCallback(IProgressMonitorAdapter adapter)
        {
            _Adapter = adapter;
        }

        /// <summary>
        /// Called by the monitor whenever its state or progress changes.
        /// </summary>
        public void Callback(IVProgressMonitor monitor)
        {
            _Adapter.SetFractionDone(monitor.GetFractionDone());
            if (_Adapter.IsCancelled())
            {
                monitor.Cancel();
            }
        }
    }
}
