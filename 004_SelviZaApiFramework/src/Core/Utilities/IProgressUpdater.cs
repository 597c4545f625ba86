namespace SelviZa.ApiFramework.Core.Utilities
{
    /// <summary>
    /// Callbacks to allow a remote implementation to report progress in the background.
    /// </summary>
    public interface IProgressUpdater
    {
        /// <summary>
        /// Raise a fraction-done progress event.
        /// </summary>
        /// <param name="fractionDone">Progress (0.0 - 1.0).</param>
        void SetFractionDone(float fractionDone);

        /// <summary>
        /// Tell connected frontend that a background process has successfully completed.
        /// </summary>
        /// <param name="result">
        /// Remote result to be translated back to the frontend.
        /// </param>
        void SetDone(object result);

        /// <summary>
        /// Tell connected frontend that a background process has failed.
        /// </summary>
        void SetFailed(System.Exception result);
    }
}
