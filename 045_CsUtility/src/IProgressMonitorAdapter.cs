using System;

namespace CsUtility
{
    /// <summary>
    /// Interface used by the Details window to report back to the command
    /// </summary>
    public interface IProgressMonitorAdapter
    {
        /// <summary>
        /// Messages and progress from long work pass through this interface. IsCancelled is polled
        /// so that the work can stop early.
        /// </summary>
        void SetMessage(String msg);
        /// <summary>
        /// This value is a fraction of the work done.
        /// </summary>
        void SetFractionDone(float fractionDone);
        bool IsCancelled();
    }
}
