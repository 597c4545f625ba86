namespace SelviZa.ApiFramework.Core.Utilities
{
    /// <summary>
    /// Progress monitor for remote execution.
    /// </summary>
    public interface IRemoteProgressMonitor : IRemoteCloseable
    {
        /// <summary>
        /// Gets the most recent state.
        /// </summary>
        NVProgressState State { get; }

        /// <summary>
        /// Gets the most recent state.
        /// </summary>
        /// <param name="lastState">State the caller has received on a previous poll.</param>
        /// <param name="waitInMilliseconds">Max time to wait for an update.</param>
        NVProgressState GetState(NVProgressState lastState, int waitInMilliseconds);

        /// <summary>
        /// Cancel the remote process.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Retrieve the result of the remote process.
        /// </summary>
        object GetResult();
    }
}
